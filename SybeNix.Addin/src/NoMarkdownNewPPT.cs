using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyAddin;
using SybeNix.Common;
using SybeNix.Helper.Extend;
using SybeNix.Helper.Insert;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace SybeNix.Addin
{
    /// <summary>
    /// 新增加在PPT中插入文本后 => 插入图文批量导入
    /// </summary>
    internal class NoMarkdownNewPPT
    {
        /// <summary>
        /// Created by Insert0 or on the first InsertPic. m_index counts the slides added; the next
        /// one goes to position m_index+1.
        /// </summary>
        private PowerPoint.Presentation pptPresentation = null;
        private int m_index = 0;

        #region 插入
        /// <summary>
        /// 将模板页面的背景导出为图片，设置为新页面的背景
        /// </summary>
        private bool copySlideBg(PowerPoint.Slide toslide, PowerPoint.Slide fromSlide)
        {
            if (toslide == null || fromSlide == null)
            {
                return false;
            }
            try
            {
                PowerPoint.ShapeRange shapeRange = fromSlide.Background;
                foreach (PowerPoint.Shape shape in fromSlide.Shapes)
                {
                    shape.Delete();
                }

                if (shapeRange != null)
                {
                    string imgFileName = AppConfig.TempFolder + "\\" + DateTime.Now.Ticks + ".png";
                    fromSlide.Export(imgFileName, "png");
                    if (File.Exists(imgFileName))
                    {
                        toslide.DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoFalse;
                        toslide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        toslide.Background.Fill.UserPicture(imgFileName);
                        File.Delete(imgFileName);
                    }
                    return true;
                }
            }
            catch (Exception err)
            {
            }

            return false;
        }

        /// <summary>
        /// 删除一页幻灯片上所有的形状 -- 删除前台非用户要添加的元素
        /// </summary>
        private void DelShape(PowerPoint.Slide templateSlide)
        {
            int tryCount = 0;
            while (true)
            {
                foreach (PowerPoint.Shape shape in templateSlide.Shapes)
                {
                    shape.Delete();
                }

                if (templateSlide.Shapes.Count == 0 || tryCount > 2)
                {
                    break;
                }
                tryCount++;
            }
        }

        private string GenerateRandomString(int length)
        {
            Random random = new Random();
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", length)
                .Select(s => s[random.Next(s.Length)])
                .ToArray());
        }
        
        /// <summary>
        /// Appends the first slide of the template at strPathPic to the working deck, creating the
        /// deck if it does not exist yet. m_index only advances on success.
        /// </summary>
        internal void InsertPic(Application pptApp, string strPathPic)
        {
            PowerPoint.Presentation pptPresentation2 = null;

            //如果存在若干个页面，将模板文件默认到？页面的后面
            try
            {
                if (pptPresentation == null)
                {
                    pptPresentation = pptApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoFalse); 
                }

                //读取模板文件
                string path = strPathPic;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: Microsoft.Office.Core.MsoTriState.msoFalse);

                //读取模板文件  第一个页面  (推荐使用第一页页面，这样可以将幻灯片背景拷贝过去)
                PowerPoint.Slide templateSlide = pptPresentation2.Slides[1];

                //将新页面插入到当前的 PPt 里面
                PowerPoint.Slide slide = pptPresentation.Slides.Add(m_index + 1, PowerPoint.PpSlideLayout.ppLayoutBlank);

                //复制所有的形状到新页面里
                foreach (PowerPoint.Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);

                //这两个比较耗时哦
                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                m_index++;

                return;
            }
            catch (Exception err)
            {
                //3. 关闭文件
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                    pptPresentation2 = null;
                }
            }
        }

        /// <summary>
        /// Pastes strTxt through the clipboard onto the slide shown in the active window. When
        /// filepath does not exist, a blank slide is first added at the number of the last selected
        /// slide. The target is always re-read from the view, so the paste lands on whatever slide
        /// is displayed.
        /// </summary>
        internal void InsertComm(Application app , string strTxt , string filepath)
        {
            Clipboard.SetDataObject(strTxt);
            PowerPoint.Selection selection = app.ActiveWindow.Selection;
            PowerPoint.Slide slide = null;

            if (File.Exists(filepath) == true)
            {
                slide = app.ActiveWindow.GetViewSlide() as PowerPoint.Slide;
            }
            else
            {
                int index = selection.SlideRange[selection.SlideRange.Count].SlideNumber;
                slide = app.ActivePresentation.Slides.Add(index, PowerPoint.PpSlideLayout.ppLayoutBlank);
            }

            slide = app.ActiveWindow.GetViewSlide() as PowerPoint.Slide;
            if (slide == null)
            {
                return;
            }

            //如果是文本
            try
            {
                slide.Select();
                slide.Shapes.Paste();
            }
            catch (Exception ex)
            {
                // On a failed paste the clipboard is still cleared before returning.
                Clipboard.Clear();//剪切掉 Excel 的 range
                return;
            }

            //每一次选择页面对象过长，默认清空剪切板
            Clipboard.Clear();
        }

        /// <summary>
        /// Without "Slide 1:", the text is split at blank lines into at most 50 pages; for example
        /// "a\n\nb" gives "a" and "b". With the marker, it is cut before "Slide 2" up to "Slide
        /// 29", and the last piece keeps the remainder. Each non-empty piece gets a new template
        /// page, then a paste.
        /// </summary>
        internal void Insert(Application app, string str, string strPathPic)
        {
            string strTmp = "";
            int start = str.IndexOf("Slide 1:");

            if (start == -1)
            {
                // When "抱歉" appears, everything up to the first blank line of the whole text is
                // dropped, not just the part after that word.
                start = str.IndexOf("抱歉");
                if (start != -1)
                {
                    start = str.IndexOf("\n\n");
                    if (start != -1)
                    {
                        str = str.Substring(start + 2);
                    }
                }
                // Text beyond 50 blocks is never inserted.
                for (int niTmp = 0; niTmp < 50; niTmp++)
                {
                    start = str.IndexOf("\n\n");
                    if (start == -1)
                    {
                        if (str.Length > 0)
                        {
                            strTmp = str;
                        }
                    }
                    else
                    {
                        strTmp = str.Substring(0, start);
                        str = str.Substring(start + 2);
                    }
                    if (strTmp.Length > 0)
                    {
                        new MyAddin.OnePageInsert().InsertPPt(app, strPathPic, false);
                        this.InsertComm(app, strTmp,  strPathPic);
                        strTmp = "";
                    }
                    if (start == -1)
                    {
                        break;
                    }
                }
                return;
            }

            string page = "Slide ";
            for (int niTmp = 2; niTmp < 30; niTmp++)
            {
                string cur = page + niTmp.ToString();
                start = str.IndexOf(cur);
                if (start == -1)
                {
                    if (str.Length > 0)
                    {
                        strTmp = str;
                    }
                }
                else
                {
                    strTmp = str.Substring(0, start);
                    // The remainder keeps its "Slide n" marker, so that marker text starts the
                    // next page.
                    str = str.Substring(start);
                }

                if (strTmp.Length > 0)
                {
                    new MyAddin.OnePageInsert().InsertPPt(app, strPathPic, false);
                    this.InsertComm(app, strTmp, strPathPic);
                    strTmp = "";
                }
                if (start == -1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds a one-slide deck from the template and pastes strTxt, centred, into a 200×50 text
        /// box at (100,100). The deck is saved to a temporary file and reopened with a window, even
        /// after a failure. It always returns 0.
        /// </summary>
        internal int Insert0(Application pptApp, string strTxt,  string strPathPic)
        {
            int result = 0;
            PowerPoint.Presentation pptPresentation2 = null;

            try
            {
                pptPresentation = pptApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoFalse);
                m_index = 0;

                //读取模板文件
                string path = strPathPic;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: Microsoft.Office.Core.MsoTriState.msoFalse);

                //读取模板文件
                PowerPoint.Slide templateSlide = pptPresentation2.Slides[1];

                //将新页面插入到当前的 PPt 里面
                PowerPoint.Slide slide = pptPresentation.Slides.Add(m_index + 1, PowerPoint.PpSlideLayout.ppLayoutBlank);

                //复制所有的形状到新页面里
                foreach (PowerPoint.Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);

                //这两个比较耗时哦
                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                //将文本粘贴到新建的文本框中
                Clipboard.SetDataObject(strTxt);
                slide.Select();
                PowerPoint.Shape letter = slide.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, (float)100, (float)100, (float)200, (float)50);
                letter.TextFrame.TextRange.Paste();
                letter.TextFrame.TextRange.ParagraphFormat.Alignment = PowerPoint.PpParagraphAlignment.ppAlignCenter;
                Clipboard.Clear();


                m_index++;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                    pptPresentation2 = null;
                }
                m_index++;
            }

            string pptName = System.IO.Path.Combine(AppConfig.TempFolder, this.GenerateRandomString(16) + ".pptx");
            this.pptPresentation.SaveAs(pptName, PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
            pptApp.Presentations.Open(
                pptName,
                WithWindow: Microsoft.Office.Core.MsoTriState.msoTrue);
               

            return result;
        }

        /// <summary>
        /// Splits the text the same way as Insert, but starts its own PowerPoint instance and
        /// pastes each page through ClipboardInsert.InsertTxt.
        /// </summary>
        internal void ImportData(string str, string strPath)
        {
            bool flg = false;
            PowerPoint.Application pptApp = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"))) as PowerPoint.Application;
            string strTmp = "";

            int start = str.IndexOf("Slide 1:");

            if (start == -1)
            {
                start = str.IndexOf("抱歉");
                if (start != -1)
                {
                    start = str.IndexOf("\n\n");
                    if (start != -1)
                    {
                        str = str.Substring(start + 2);
                    }
                }
                for (int niTmp = 0; niTmp < 50; niTmp++)
                {
                    start = str.IndexOf("\n\n");
                    if (start == -1)
                    {
                        if (str.Length > 0)
                        {
                            strTmp = str;
                        }
                    }
                    else
                    {
                        strTmp = str.Substring(0, start);
                        str = str.Substring(start + 2);
                    }
                    if (strTmp.Length > 0)
                    {
                        new MyAddin.OnePageInsert().InsertPPt(pptApp, strPath, flg);
                        ClipboardInsert.InsertTxt(pptApp, strPath, strTmp);//粘贴带着格式
                        strTmp = "";
                    }
                    if (start == -1)
                    {
                        break;
                    }
                }
                return;
            }

            string page = "Slide ";
            for (int niTmp = 2; niTmp < 30; niTmp++)
            {
                string cur = page + niTmp.ToString();
                start = str.IndexOf(cur);
                if (start == -1)
                {
                    if (str.Length > 0)
                    {
                        strTmp = str;
                    }
                }
                else
                {
                    strTmp = str.Substring(0, start);
                    str = str.Substring(start);
                }

                if (strTmp.Length > 0)
                {
                    new MyAddin.OnePageInsert().InsertPPt(pptApp, strPath, flg);
                    ClipboardInsert.InsertTxt(pptApp, strPath, strTmp);//粘贴带着格式
                    strTmp = "";
                }
                if (start == -1)
                {
                    break;
                }
            }
        }
        #endregion
    }
}
