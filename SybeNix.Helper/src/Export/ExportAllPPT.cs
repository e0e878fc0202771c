/*
 * Replaces slides with flat pictures in a copy of the active presentation. The chosen slides are
 * ordered and rendered to PNG files in the temp folder, each named by its SlideID. The
 * presentation is then saved under the export path and reopened without a window, and slides
 * outside the selection are deleted. Masters, layouts and slides are stripped of shapes, and each
 * remaining slide's background is filled with its PNG, which is then deleted.
 */
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Module;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SybeNix.Helper.Export
{ 
    //导出所有
    internal class ExportAllPpt : SlideBases
    {
        /// <summary>
        /// Set from the active presentation's page setup in AllPPTClick before priPic reads it, so
        /// its value is 0 until that call.
        /// </summary>
        private int width;
        private int Hight;
        private Microsoft.Office.Interop.PowerPoint.Application _app = null;
        /// <summary>
        /// Kept so priExportFile can read the export path after AllPPTClick hands over control.
        /// </summary>
        internal ExportAllPPTModel _allPptParam;
        internal ExportAllPpt() 
        {
            width = 0;
            Hight = 0;
        }
        internal void AllPPTClick(Microsoft.Office.Interop.PowerPoint.Application app,ExportAllPPTModel exportAllPptParam)
        {
            _allPptParam = exportAllPptParam;
            _app = app;
            width = (int)app.ActivePresentation.PageSetup.SlideWidth;
            Hight = (int)app.ActivePresentation.PageSetup.SlideHeight;
            List<Slide> Lists = new List<Slide>();
            IEnumerable<Slide> Slides = null;
            Slides = GetSlideRange(app, exportAllPptParam);
             // Orders by SlideIndex so the PNGs are exported in slide order, whatever order
             // GetSlideRange returned.
             Lists = Slides.OrderBy(x => x.SlideIndex).ToList();
            try
            {
                priExportFile(Lists);
            }
            catch (System.Exception e) 
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e,"priExportFile 异常");
            }
        }
        //获取图片导出
        private List<string> priPic(List<Slide> slides)
        {
            string TempDir = Common.AppConfig.TempFolder;
            List<string> FilePath = new List<string>();
            for (int i = 0, count = slides.Count; i < count; i++)
            {
                var slide = slides[i];
                // The file name is the SlideID so priExportFile can parse it back, e.g. SlideID
                // 257 gives "257.png".
                var sPath = System.IO.Path.Combine(TempDir, string.Format("{0}.png",slide.SlideID));
                FilePath.Add(sPath);
                // Renders at twice the slide size, e.g. a 960 by 540 slide becomes a 1920 by 1080
                // PNG.
                slide.Export(sPath, "PNG", width * 2, Hight * 2);
            }
            return FilePath;
        }
        //导出插入图片到文档
        private void priExportFile(List<Slide> lists) 
        {
            List<string> list = priPic(lists);
            // SaveCopyAs writes the copy without changing the path of the open presentation, so
            // only the reopened copy is edited.
            _app.ActivePresentation.SaveCopyAs(_allPptParam.StrExportPath, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation, Microsoft.Office.Core.MsoTriState.msoFalse);
            var localDoc = _app.Presentations.Open(_allPptParam.StrExportPath, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse);
            List<Slide> slides = new List<Slide>();
            foreach (Slide slide in localDoc.Slides)
            {
                slides.Add(slide);
            }
            // The SlideIndex values come from the original presentation; they match the copy
            // because the copy keeps the same slide order.
            var index = new List<int>();
            foreach (var item in lists) 
            {
                index.Add(item.SlideIndex);
            }
            // Deleting from the end keeps the SlideIndex of the earlier slides, which are still to
            // be checked, unchanged.
            for (var i = slides.Count - 1; i >= 0; i--)
            {
                if (index.Contains(slides[i].SlideIndex))
                {
                    continue;
                }
                slides[i].Delete();
            }
            // Shapes on masters and layouts are cleared so that nothing from the design is drawn
            // over the background picture.
            foreach (Microsoft.Office.Interop.PowerPoint.Design design in localDoc.Designs.OfType<Microsoft.Office.Interop.PowerPoint.Design>())
            {
                var master = design.SlideMaster;
                master.Shapes.Range().Delete();
                foreach (CustomLayout customLayout in master.CustomLayouts.OfType<CustomLayout>())
                {
                    customLayout.Shapes.Range().Delete();
                }
            }
            foreach (Slide slide in localDoc.Slides.OfType<Slide>())
            {
                slide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                slide.DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoFalse;
                // After this, each slide shows only its background, which the loop below sets to
                // the picture.
                slide.Shapes.Range().Delete();
            }
            var cout = list.Count;
            for (var i = 0; i < cout; i++)
            {
                var file = list[i];
                // PNG names that do not parse as an integer SlideID are skipped, and their files
                // are not deleted.
                if (!int.TryParse(System.IO.Path.GetFileNameWithoutExtension(file), out var SlideID))
                {
                    continue;
                }
                // Relies on the saved copy keeping the SlideID values of the original slides.
                var slide = localDoc.Slides.FindBySlideID(SlideID);
                if (slide == null)
                {
                    continue;
                }
                var fill = slide.Background.Fill;
                fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                fill.UserPicture(file);
                try
                {
                    // A failed delete is only logged, so the remaining slides still get their
                    // backgrounds.
                    Common.FileCommon.DelFile(file);
                }
                catch (System.Exception e) 
                {
                    SybeNix.Common.LoggerCommon.Instance.Error(e, "删除文件失败");
                }
            }
            // Saves the copy in place and closes it; the original presentation stays open as the
            // active one.
            localDoc.Save();
            localDoc.Close();
        }
    }
}
