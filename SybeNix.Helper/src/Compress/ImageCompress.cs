/*
 * Shrinks the pictures of the open PowerPoint presentation without touching the presentation
 * itself. It saves the presentation as an OpenXML copy and opens that copy with the Open XML SDK.
 * Each image part linked from its slides and from the layouts of its slide masters is decoded,
 * passed through ImageCommon.CompressImage and written back, and then the copy is saved.
 * Afterwards the folder part of the given path is handed to FileCommon.OpenFile. Failures are
 * logged and reported through updateNotify instead of being thrown.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using SybeNix.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SybeNix.Helper.Compress
{
    internal class ImageCompress
    {
        /// <summary>
        /// Subscribers receive a short status text; in this class it is raised only when
        /// compression fails, and with no subscriber nothing happens.
        /// </summary>
        internal delegate void TipNotify(string strTipInfo);
        internal static event TipNotify updateNotify;

        /// <summary>
        /// flag and size are passed unchanged to ImageCommon.CompressImage, defaulting to 80 and
        /// 300; path is the file name from which the copy's name is derived.
        /// </summary>
        internal static void CompressImg(Microsoft.Office.Interop.PowerPoint.Application app, string path, int flag = 80, int size = 300)
        {
            DocumentWindow win = app.ActiveWindow;
            Microsoft.Office.Interop.PowerPoint.SlideRange sideRange = win.Presentation.Slides.Range();

            Microsoft.Office.Interop.PowerPoint.Presentation activePresentation = app.ActivePresentation;
            // With empty file and extension parts GetFullName only derives a sibling name, e.g.
            // C:\a\deck.pptx becomes C:\a\deck副本.pptx when that file exists; otherwise path itself
            // is used.
            string copyPath = GetFullName(path, "", "");
            // Saving a copy leaves the live presentation untouched; every later edit goes to this
            // copy.
            activePresentation.SaveCopyAs(copyPath, PpSaveAsFileType.ppSaveAsOpenXMLPresentation);


            try
            {
                using (PresentationDocument presentationDocument = PresentationDocument.Open(copyPath, true))
                {
                    PresentationPart presentationPart = presentationDocument.PresentationPart;
                    DocumentFormat.OpenXml.Presentation.Presentation presentation = presentationPart.Presentation;
                    List<ImagePart> imageParts = new List<ImagePart>();
                    foreach (SlideId slideId in presentation.SlideIdList.OfType<SlideId>())
                    {
                        var slidePart = presentationPart.GetPartById(slideId.RelationshipId) as SlidePart;
                        imageParts.AddRange(slidePart.GetPartsOfType<ImagePart>());
                    }

                    foreach (SlideMasterId slideMasterId in presentation.SlideMasterIdList.OfType<SlideMasterId>())
                    {
                        var slidePart = presentationPart.GetPartById(slideMasterId.RelationshipId) as SlideMasterPart;
                        foreach (SlideLayoutId slideLayoutId in slidePart.SlideMaster.SlideLayoutIdList.OfType<SlideLayoutId>())
                        {
                            var layoutPart = slidePart.GetPartById(slideLayoutId.RelationshipId) as SlideLayoutPart;
                            imageParts.AddRange(layoutPart.GetPartsOfType<ImagePart>());
                        }
                    }

                    // A picture shared by several slides or layouts is a single part reached from
                    // each of them, so grouping by part URI re-encodes it once.
                    var imageGroups = imageParts.GroupBy(x => x.Uri.OriginalString).ToList();
                    var count = imageGroups.Count();
                    for (int i = 0; i < imageGroups.Count; i++)
                    {
                        var current = imageGroups[i].First();
                        // The two temporary files hold the decoded picture and the output of
                        // CompressImage, and are deleted once the part has been refilled.
                        var src = Path.GetTempFileName();
                        var tar = Path.GetTempFileName();
                        using (var stream = current.GetStream(FileMode.Open))
                        {
                            using (Bitmap bitmap = new Bitmap(stream))
                            {
                                bitmap.Save(src);
                            }
                        }

                        SybeNix.Common.ImageCommon.CompressImage(src, tar, flag, size, true);
                        using (var fs = new FileStream(tar, FileMode.Open))
                        {
                            // FeedData replaces the part's content with the compressed bytes while
                            // the part keeps its URI and relationships.
                            current.FeedData(fs);
                        }
                        System.IO.File.Delete(src);
                        System.IO.File.Delete(tar);
                    }
                    // Saves the presentation part's XML; the package itself, with the refilled
                    // image parts, is written when the using block disposes the document.
                    presentation.Save();
                    // The greedy pattern leaves in group 1 the text after the last backslash, and
                    // cutting that and the backslash off gives the folder, e.g. C:\a\deck.pptx (14
                    // characters) minus deck.pptx (9) and 1 is C:\a.
                    var parentPath = Regex.Match(path, @".+\\(.+)");
                    SybeNix.Common.FileCommon.OpenFile(path.Substring(0, path.Length - parentPath.Groups[1].Value.Length - 1));
                }
            }
            catch (Exception e)
            {
                SybeNix.Common.LoggerCommon.Instance.Error(e, $"图片压缩失败！");
                updateNotify?.Invoke("失败");

            }






        }
        /// <summary>
        /// Builds a target name: with fileName and extName both set it returns
        /// path\fileName副本.extName only if path\fileName.extName exists; otherwise path is taken as
        /// a full file name and, if that file exists, 副本 is inserted before its last dot; in all
        /// other cases path comes back unchanged.
        /// </summary>
        static string GetFullName(string path, string fileName, string extName)
        {
            if (!string.IsNullOrEmpty(fileName) && !string.IsNullOrEmpty(extName))
            {
                var targetPath = $@"{path}\{fileName}.{extName}";
                if (System.IO.File.Exists(targetPath))
                {
                    return $@"{path}\{fileName}副本.{extName}";
                }
            }
            else
            {
                if (System.IO.File.Exists(path))
                {
                    // exitName keeps the dot, e.g. .pptx, and name is everything before it.
                    var exitName = path.Substring(path.LastIndexOf('.'), path.Length - path.LastIndexOf('.'));
                    var name = path.Substring(0, path.LastIndexOf('.'));
                    return $"{name}副本{exitName}";
                }
            }
            return path;
        }
    }
}
