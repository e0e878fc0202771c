/*
 * Exports the chosen slides as separate image files and then opens the output folder.
 * ExportImgClick splits the chosen path into a base name, an extension and a directory, and writes
 * the directory back into the model. It then orders the slides and passes them to priAllSlides.
 * For selected-slide and non-hidden exports, it first tries to create a subfolder named after the
 * base name. Each image is named by the base name followed by the slide index, e.g.
 * "C:\out\deck.png" gives "C:\out\deck\deck3.png" for slide 3.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Module;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SybeNix.Helper.Export
{
    /// <summary>
    /// 导出图片
    /// </summary>
    internal class ExportPic : SlideBases
    {
        /// <summary>
        /// The caller's model is changed in place: after ExportImgClick its StrFilePath holds the
        /// output folder instead of the chosen file.
        /// </summary>
        internal ExportPicModel _exportPicParam = null;
        private string strExt;
        internal string strFileName;
        public ExportPic() : base()
        {
        }  
        /// <summary>
        /// 导出图片
        /// </summary>
        /// <param name="app"></param>
        /// <param name="exportPicParam"></param>
        internal void ExportImgClick(Microsoft.Office.Interop.PowerPoint.Application app, ExportPicModel exportPicParam)
        {
            Selection selection = app.ActiveWindow.Selection;
            _exportPicParam = exportPicParam;
            // The file name is taken first, because the next line overwrites StrFilePath with its
            // directory.
            strFileName = Path.GetFileName(_exportPicParam.StrFilePath);
            _exportPicParam.StrFilePath = Path.GetDirectoryName(_exportPicParam.StrFilePath);
            if (_exportPicParam.SlideSelectionType == Module.Enum.SlideSelectionTypeEnum.ExportSelectSlide
              || _exportPicParam.SlideSelectionType == Module.Enum.SlideSelectionTypeEnum.ExportNoHiddenSlide)
            {
                string SetargetFileName = "";
                // With no dot in the name, SetargetFileName stays empty and the subfolder path
                // ends in a separator.
                int ioutPut = strFileName.LastIndexOf(".");
                if (ioutPut != -1)
                {
                    SetargetFileName = strFileName.Substring(0, ioutPut);
                }
                var strOldPath = _exportPicParam.StrFilePath;
                _exportPicParam.StrFilePath = _exportPicParam.StrFilePath + "\\" + SetargetFileName;
                if (!FileCommon.CreateDir(_exportPicParam.StrFilePath))
                {
                    // If the subfolder cannot be created, images go to the folder of the chosen
                    // file.
                    _exportPicParam.StrFilePath = strOldPath;
                }
            }
            // Splits "deck.png" into strFileName "deck" and strExt "png"; without a dot, strExt
            // stays null.
            int inoutPut = strFileName.LastIndexOf(".");
            if (inoutPut != -1)
            {
                strExt = strFileName.Substring(inoutPut + 1);
                strFileName = strFileName.Substring(0, inoutPut);
            }
            List<Slide> Lists = new List<Slide>();
            IEnumerable<Slide> Slides = null;
            Slides = GetSlideRange(app, _exportPicParam);
            Lists = Slides.OrderBy(x => x.SlideIndex).ToList();

            try
            {
                priAllSlides(Lists);
            }
            catch (System.Exception e) 
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"priAllSlides 异常");
            }          
        }
        /// <summary>
        /// 导出一张图片
        /// </summary>
        /// <param name="slide"></param>
        private void ExpPic(Slide slide)
        {
            // The height is always 9/16 of the width, whatever the slide's own proportions, e.g.
            // width 1920 gives height 1080.
            int iHeight = (int)(_exportPicParam.IntWidth * 0.5625F);
            string newFileName = string.Format("{0}{1}.{2}", strFileName, slide.SlideIndex, strExt);
            var newFile = System.IO.Path.Combine(_exportPicParam.StrFilePath, newFileName);
            // strExt is used both as the file extension and as the filter name passed to
            // Slide.Export.
            slide.Export(newFile, strExt, _exportPicParam.IntWidth, iHeight);
        }

        /// <summary>
        /// 循环导出所有图片
        /// </summary>
        /// <param name="slides"></param>
        private void priAllSlides(List<Slide> slides)
        {
            foreach (var slide in slides)
            {
                if (_exportPicParam.SlideSelectionType == Module.Enum.SlideSelectionTypeEnum.ExportNoHiddenSlide)
                {
                    // In non-hidden mode, slides for which IsSlideDis returns false are skipped.
                    if (!_exportPicParam.IsSlideDis(slide))
                    {
                        continue;
                    }
                }
                ExpPic(slide);
            }
            // Runs only after every slide is exported; if an export throws, the folder is not
            // opened.
            FileCommon.OpenFile(_exportPicParam.StrFilePath);
        }
    }
}
