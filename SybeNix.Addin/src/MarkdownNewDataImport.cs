using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using HeyRed.MarkdownSharp;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using Application = Microsoft.Office.Interop.PowerPoint.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace SybeNix.Addin
{
    /// <summary>
    /// Markdown格式的文件批量导入到PPT中
    /// </summary>
    class MarkdownNewDataImport
    {
        /// <summary>
        /// One template file per slide kind. Only the first slide of each file is used.
        /// </summary>
        private string pathHomePage;
        private string pathDirectoryPage;
        private string pathSerialNumberPage;
        private string patNumberContentPage;
        private string pathTailPage;
        /// <summary>
        /// pptApp must be set before any Insert method runs. Insert0 creates pptPresentation, and
        /// every later Insert method adds its slide to that presentation.
        /// </summary>
        internal _Application pptApp;
        private Presentation pptPresentation;

        /// <summary>
        /// Stores the five template paths. This must run before ImportMarkdownData, because each
        /// Insert method opens its path directly.
        /// </summary>
        internal void SetPathData(string hPage, string hDirPage, string snPage, string ncPage, string tailPage)
        {
            pathHomePage = hPage;
            pathDirectoryPage = hDirPage;
            pathSerialNumberPage = snPage;
            patNumberContentPage = ncPage;
            pathTailPage = tailPage;
        }

        /// <summary>
        /// Returns true only if the COM class can be created and cast to the PowerPoint
        /// Application. The instance is quit straight away. Any exception gives false.
        /// </summary>
        internal bool IsInstOffice()
        {
            try
            {
                var type = Type.GetTypeFromCLSID(new Guid("91493441-5A91-11CF-8700-00AA0060263B"));
                var obj = Activator.CreateInstance(type);

                ((Application)obj).Quit();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// True if any line of the HTML that Markdown produces holds an h1, h2 or h3 element.
        /// Matching is done line by line, so a heading element split over two lines does not count.
        /// </summary>
        internal static bool IsMarkdown3(string text)
        {
            bool is_right = false;
            // 转换成HTML格式
            var md = new Markdown();
            string html = md.Transform(text);
            // 检查HTML格式中是否包含 <h1></h1> <h2></h2> <h3></h3>
            using (StringReader sr = new StringReader(html))
            {
                string strLine;
                string pattern0 = "<h1>(.*?)</h1>";
                string pattern1 = "<h2>(.*?)</h2>";
                string pattern2 = "<h3>(.*?)</h3>";

                while ((strLine = sr.ReadLine()) != null)
                {
                    // 去掉格式标记，获取文本
                    Regex.Replace(strLine, "<.*?>", "");
                    if (Regex.Match(strLine, pattern0).Success)
                    {
                        is_right = true;
                    }
                    else if (Regex.Match(strLine, pattern1).Success)
                    {
                        is_right = true;
                    }
                    else if (Regex.Match(strLine, pattern2).Success)
                    {
                        is_right = true;
                    }
                }
            }

            return is_right;
        }

        #region 插入  markdown
        /// <summary>
        /// Copies a template's background by exporting the whole slide as a PNG and using it as the
        /// picture fill of toslide. This destroys the shapes on fromSlide, so call it only after
        /// they have been copied. It returns false on null input or an exception, and true even
        /// when the export wrote no file.
        /// </summary>
        private bool copySlideBg(Slide toslide, Slide fromSlide)
        {
            if (toslide == null || fromSlide == null)
            {
                return false;
            }
            try
            {
                ShapeRange shapeRange = fromSlide.Background;
                // The shapes are removed first so that the exported picture holds only the
                // background.
                foreach (Shape shape in fromSlide.Shapes)
                {
                    shape.Delete();
                }

                if (shapeRange != null)
                {
                    // The file name comes from the tick count, so two calls in the same tick would
                    // use the same file.
                    string imgFileName = AppConfig.TempFolder + "\\" + DateTime.Now.Ticks + ".png";
                    fromSlide.Export(imgFileName, "png");
                    if (File.Exists(imgFileName))
                    {
                        // Master shapes and the master background are switched off, so the picture
                        // is the only background that shows.
                        toslide.DisplayMasterShapes = MsoTriState.msoFalse;
                        toslide.FollowMasterBackground = MsoTriState.msoFalse;
                        toslide.Background.Fill.UserPicture(imgFileName);
                        // The picture is loaded into the slide, so the temporary file can go right
                        // after.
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
        /// 删除一页幻灯片上所有的形状
        /// </summary>
        private void DelShape(Slide templateSlide)
        {
            // Repeats full deletion passes until the collection is empty. It stops after the
            // fourth pass even if shapes remain.
            int tryCount = 0;
            while (true)
            {
                foreach (Shape shape in templateSlide.Shapes)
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

        /// <summary>
        /// Creates a new hidden deck and puts the title template at slide 1, with strTitle in the
        /// shape named Text0. An empty title leaves the template text as it is. On failure it
        /// returns the slides the deck holds, so later slides still follow the last one.
        /// </summary>
        internal int Insert0(string strTitle)
        {
            int result = 0;
            Presentation pptPresentation2 = null;

            try
            {
                // Each import starts a new presentation and replaces any earlier reference.
                pptPresentation = pptApp.Presentations.Add(MsoTriState.msoFalse);

                // 读取模板文件
                string path = this.pathHomePage;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);

                // 读取模板文件  第一个页面  (推荐使用第一页页面，这样可以将幻灯片背景拷贝过去)
                Slide templateSlide = pptPresentation2.Slides[1];

                // 将新页面插入到当前的 PPt 里面
                Slide slide = pptPresentation.Slides.Add((result + 1), PpSlideLayout.ppLayoutBlank);

                // 复制所有的形状到新页面里
                foreach (Shape shape in templateSlide.Shapes)
                {
                    // Shapes go through the clipboard one at a time. Clearing after each paste
                    // stops template content from staying on the clipboard.
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                // The shapes must be gone before copySlideBg exports the slide. Otherwise they
                // would be baked into the background picture under the pasted copies.
                DelShape(templateSlide);

                // 这两个比较耗时哦
                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                // 定位到自己想要的形状上面，复制形状所有的文本到 Shape  自己的 形状上  Text0
                foreach (Shape shape in slide.Shapes)
                {
                    // Only the first shape named Text0 gets the title, so the template must name
                    // its title shape this way.
                    if (shape.Name == "Text0")
                    {
                        // 让自己的文本显示到形状上面
                        TextRange textRange = shape.TextFrame.TextRange;
                        if (strTitle.Length > 0)
                        {
                            textRange.Text = strTitle;
                        }
                        break;
                    }
                }

                result++;
                return result;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                }

                result = pptPresentation.Slides.Count;
            }

            return result;
        }

        /// <summary>
        /// 插入目录页面:TOC
        /// </summary>
        /// <param name="conList"></param>
        /// <param name="nIndex"></param>
        internal int Insert1(List<string> conList, int nIndex)
        {
            Presentation pptPresentation2 = null;

            try
            {
                // 读取模板文件
                string path = this.pathDirectoryPage;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);
                // 读取模板文件  第一个页面  (推荐使用第一页页面，这样可以将幻灯片背景拷贝过去)
                Slide templateSlide = pptPresentation2.Slides[1];
                // 将新页面插入到当前的 PPt 里面
                Slide slide = pptPresentation.Slides.Add(nIndex + 1, PpSlideLayout.ppLayoutBlank);
                // 复制所有的形状到新页面里
                foreach (Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);

                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                // 定位到自己想要的形状上面，复制形状所有的文本到 Shape  自己的 形状上  Text1
                foreach (Shape shape in slide.Shapes)
                {
                    if (shape.Name == "Text1")
                    {
                        // 让自己的文本显示到形状上面
                        TextRange textRange = shape.TextFrame.TextRange;
                        textRange.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
                        for (int niLine = 0; niLine < conList.Count; niLine++)
                        {
                            // Char 13 is PowerPoint's paragraph break. Each entry goes after
                            // paragraph niLine+1 and creates the paragraph the next entry will
                            // follow. For example, with two entries the first goes after paragraph
                            // 1 and the second after paragraph 2.
                            textRange.Paragraphs(niLine + 1).InsertAfter((conList[niLine]) + (Convert.ToChar(13).ToString()));
                        }
                        break;
                    }
                }

                nIndex++;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                }

                nIndex = pptPresentation.Slides.Count;
            }
            return nIndex;
        }

        /// <summary>
        /// 插入子标题的内容:TOC_con
        /// </summary>
        /// <param name="index"></param>
        /// <param name="strTitle"></param>
        /// <param name="posIndex"></param>
        private int Insert2(string index, string strTitle, int posIndex)
        {
            int result = 0;
            Presentation pptPresentation2 = null;

            try
            {
                //读取模板文件
                string path = this.pathSerialNumberPage;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);

                //读取模板文件  第一个页面  (推荐使用第一页页面，这样可以将幻灯片背景拷贝过去)
                Slide templateSlide = pptPresentation2.Slides[1];

                //将新页面插入到当前的 PPt 里面
                Slide slide = pptPresentation.Slides.Add(posIndex + 1, PpSlideLayout.ppLayoutBlank);

                //复制所有的形状到新页面里
                foreach (Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);

                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                // 定位到自己想要的形状上面，复制形状所有的文本到 Shape  自己的 形状上
                foreach (Shape shape in slide.Shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        // 让自己的文本显示到形状上面
                        shape.TextFrame.TextRange.Text = index;
                    }

                    if (shape.Name == "Text1")
                    {
                        // 让自己的文本显示到形状上面
                        shape.TextFrame.TextRange.Text = strTitle;
                    }
                }

                result = posIndex + 1;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                }

                result = pptPresentation.Slides.Count;
            }
            return result;
        }

        /// <summary>
        /// 插入子页面的内容
        /// </summary>
        /// <param name="conList"></param>
        /// <param name="posIndex"></param>
        private int Insert3(string index, List<string> conList, int posIndex)
        {
            int result = 0;
            Presentation pptPresentation2 = null;

            try
            {
                string path = this.patNumberContentPage;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);

                Slide templateSlide = pptPresentation2.Slides[1];

                Slide slide = pptPresentation.Slides.Add(posIndex + 1, PpSlideLayout.ppLayoutBlank);

                foreach (Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);

                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;

                foreach (Shape shape in slide.Shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        shape.TextFrame.TextRange.Text = index;
                    }
                    if (shape.Name == "Text1")
                    {
                        TextRange textRange = shape.TextFrame.TextRange;
                        textRange.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
                        for (int i = 0; i < conList.Count; i++)
                        {
                            // The trailing line break opens the paragraph that the next entry
                            // overwrites.
                            textRange.Paragraphs(i + 1).Text = conList[i] + "\r\n";
                        }
                    }
                }

                result = posIndex + 1;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                }
                result = pptPresentation.Slides.Count;
            }
            return result;
        }

        /// <summary>
        /// 插入结尾页
        /// </summary>
        /// <param name="nIndex"></param>
        private void InsertTail(int nIndex)
        {
            Presentation pptPresentation2 = null;

            try
            {
                //读取模板文件
                string path = this.pathTailPage;
                pptPresentation2 = pptApp.Presentations.Open(path, WithWindow: MsoTriState.msoFalse);
                //读取模板文件  第一个页面  (推荐使用第一页页面，这样可以将幻灯片背景拷贝过去)
                Slide templateSlide = pptPresentation2.Slides[1];
                //将新页面插入到当前的 PPt 里面
                Slide slide = pptPresentation.Slides.Add(nIndex + 1, PpSlideLayout.ppLayoutBlank);
                //复制所有的形状到新页面里
                foreach (Shape shape in templateSlide.Shapes)
                {
                    shape.Copy();
                    slide.Shapes.Paste();
                    Clipboard.Clear();
                }
                DelShape(templateSlide);

                copySlideBg(slide, templateSlide);

                pptPresentation2.Close();
                pptPresentation2 = null;
            }
            catch (Exception ex)
            {
                if (pptPresentation2 != null)
                {
                    pptPresentation2.Close();
                }
            }
        }

        /// <summary>
        /// Builds a tree from the headings. The h1 text becomes the title, and a later h1
        /// overwrites an earlier one. The root's children are h2 headings, plus h3 headings or text
        /// lines that come before any h2. An h2 holds h3 headings or text, and an h3 holds text.
        /// Slides are then built as: title, contents, and for each non-empty section a divider, an
        /// overview and one slide per h3 that has text, then the closing slide.
        /// </summary>
        public void ImportMarkdownData(string markdownText)
        {
            // 构造一棵树
            TreeNode trunk = new TreeNode("Root");
            // 存储标题
            string insertTitle = "";
            // html代码
            List<string> htmlCodes = new List<string>();

            // 转换成HTML格式
            var md = new Markdown();
            string html = md.Transform(markdownText);
            // ?.检查HTML格式中是否包含 <h1></h1> <h2></h2> <h3></h3>
            using (StringReader sr = new StringReader(html))
            {
                string strLine;
                List<string> tempText = new List<string>();
                TreeNode nodeOne = null;
                TreeNode nodeTwo = null;
                string pattern0 = "<h1>(.*?)</h1>";
                string pattern1 = "<h2>(.*?)</h2>";
                string pattern2 = "<h3>(.*?)</h3>";

                while ((strLine = sr.ReadLine()) != null)
                {
                    // 去掉格式标记，获取文本
                    string replaceText = Regex.Replace(strLine, "<.*?>", "");

                    if (Regex.Match(strLine, pattern0).Success)
                    {
                        insertTitle = replaceText;
                        continue;
                    }

                    // 二级标题 <h2></h2>
                    if (Regex.Match(strLine, pattern1).Success)
                    {
                        // 之前的页面的 <h3></h3>
                        if (nodeTwo != null)
                        {
                            if (tempText.Count > 0)
                            {
                                for (int i = 0; i < tempText.Count; i++)
                                {
                                    TreeNode newNode = new TreeNode(tempText[i]);
                                    nodeTwo.Nodes.Add(newNode);
                                }
                                tempText.Clear();
                            }
                            nodeTwo = null;
                        }

                        // 之前页面的 <h2></h2>
                        if (nodeOne != null && nodeOne.Nodes.Count == 0 && tempText.Count > 0)
                        {
                            for (int i = 0; i < tempText.Count; i++)
                            {
                                TreeNode newNode = new TreeNode(tempText[i]);
                                nodeOne.Nodes.Add(newNode);
                            }

                            tempText.Clear();
                        }
                        else if (nodeOne == null && tempText.Count > 0)
                        {
                            for (int i = 0; i < tempText.Count; i++)
                            {
                                TreeNode newNode = new TreeNode(tempText[i]);
                                trunk.Nodes.Add(newNode);
                            }

                            tempText.Clear();
                        }

                        TreeNode cur = new TreeNode(replaceText);
                        trunk.Nodes.Add(cur);
                        nodeOne = cur;
                        continue;
                    }

                    if (Regex.Match(strLine, pattern2).Success)
                    {
                        TreeNode cur = new TreeNode(replaceText);
                        if (nodeOne != null)
                        {
                            // For an h2 with no children yet, pending text becomes its own
                            // children ahead of this h3. Otherwise the pending text belongs to the
                            // previous h3.
                            if (nodeOne.Nodes.Count == 0)
                            {
                                if (tempText.Count > 0)
                                {
                                    for (int i = 0; i < tempText.Count; i++)
                                    {
                                        TreeNode newNode = new TreeNode(tempText[i]);
                                        nodeOne.Nodes.Add(newNode);
                                    }
                                    tempText.Clear();
                                }

                                nodeOne.Nodes.Add(cur);
                                nodeTwo = cur;
                            }
                            else
                            {
                                if (tempText.Count > 0)
                                {
                                    for (int i = 0; i < tempText.Count; i++)
                                    {
                                        TreeNode newNode = new TreeNode(tempText[i]);
                                        nodeTwo.Nodes.Add(newNode);
                                    }
                                    tempText.Clear();
                                }

                                nodeOne.Nodes.Add(cur);
                                nodeTwo = cur;
                            }
                        }
                        else
                        {
                            TreeNode cur1 = new TreeNode(replaceText);
                            if (trunk.Nodes.Count == 0)
                            {
                                if (tempText.Count > 0)
                                {
                                    for (int i = 0; i < tempText.Count; i++)
                                    {
                                        TreeNode newNode = new TreeNode(tempText[i]);
                                        trunk.Nodes.Add(newNode);
                                    }
                                    tempText.Clear();
                                }

                                trunk.Nodes.Add(cur1);
                                nodeTwo = cur1;
                            }
                            else
                            {
                                if (tempText.Count > 0)
                                {
                                    for (int i = 0; i < tempText.Count; i++)
                                    {
                                        TreeNode newNode = new TreeNode(tempText[i]);
                                        nodeTwo.Nodes.Add(newNode);
                                    }
                                    tempText.Clear();
                                }

                                trunk.Nodes.Add(cur1);
                                nodeTwo = cur1;
                            }
                        }
                        continue;
                    }

                    // Only non-empty lines are kept as pending text. The next heading, or the end
                    // of input, decides which node they belong to.
                    if (replaceText.Length > 0)
                    {
                        tempText.Add(replaceText);
                    }
                }

                // 最后一个子节点
                if (nodeOne != null)
                {
                    if (nodeTwo != null)
                    {
                        // 将 tempText 放在最后一个 h3的子节点上
                        if (tempText.Count > 0)
                        {
                            for (int i = 0; i < tempText.Count; i++)
                            {
                                TreeNode newNode = new TreeNode(tempText[i]);
                                nodeTwo.Nodes.Add(newNode);
                            }
                            tempText.Clear();
                        }
                        nodeTwo = null;
                    }

                    if (tempText.Count > 0)
                    {
                        for (int i = 0; i < tempText.Count; i++)
                        {
                            TreeNode newNode = new TreeNode(tempText[i]);
                            nodeOne.Nodes.Add(newNode);
                        }
                        tempText.Clear();
                    }

                    nodeOne = null;
                }
                else if (nodeTwo != null)
                {
                    // 将 tempText 放在最后一个 h3的子节点上
                    if (tempText.Count > 0)
                    {
                        for (int i = 0; i < tempText.Count; i++)
                        {
                            TreeNode newNode = new TreeNode(tempText[i]);
                            nodeTwo.Nodes.Add(newNode);
                        }
                        tempText.Clear();
                    }
                    nodeTwo = null;
                }
                else
                {
                    if (tempText.Count > 0)
                    {
                        for (int i = 0; i < tempText.Count; i++)
                        {
                            TreeNode newNode = new TreeNode(tempText[i]);
                            trunk.Nodes.Add(newNode);
                        }

                        tempText.Clear();
                    }
                }
            }

            // 插入到PPT中
            try
            {
                int iPageNum = Insert0(insertTitle);
                // With no nodes, only the title slide is produced: no contents slide and no
                // closing slide.
                if (trunk.Nodes.Count > 0)
                {
                    // Prepare the tables of content
                    foreach (TreeNode tmp in trunk.Nodes)
                    {
                        htmlCodes.Add(tmp.Text);
                    }

                    // Table of content : first time
                    if (htmlCodes.Count > 0)
                    {
                        iPageNum = Insert1(htmlCodes, iPageNum);
                    }
                    htmlCodes.Clear();

                    int tocIndex = 1;
                    // 4. Range each part
                    foreach (TreeNode tmp in trunk.Nodes)
                    {
                        // Top-level nodes without children, such as an empty h2 or a plain text
                        // line, appear only on the contents slide.
                        if (tmp.Nodes.Count == 0)
                            continue;

                        #region Insert index page

                        // Fill the title of the index page
                        iPageNum = Insert2("0" + tocIndex, tmp.Text, iPageNum);
                        tocIndex++;

                        // 3.4.2. Insert content page
                        foreach (TreeNode tmp2 in tmp.Nodes)
                        {
                            htmlCodes.Add(tmp2.Text);
                        }

                        // Insert : this page does not have contents
                        if (htmlCodes.Count > 0)
                        {
                            // Insert a value
                            iPageNum = Insert3(tmp.Text, htmlCodes, iPageNum);
                        }
                        else
                        {
                            htmlCodes.Add(tmp.Text);
                            iPageNum = Insert3("", htmlCodes, iPageNum);
                        }
                        htmlCodes.Clear();
                        #endregion

                        #region SubCategory
                        // Multiple three page
                        foreach (TreeNode tmp1 in tmp.Nodes)
                        {
                            if (tmp1.Nodes.Count == 0)
                                continue;

                            #region Page of subtitle
                            foreach (TreeNode tmp2 in tmp1.Nodes)
                            {
                                htmlCodes.Add(tmp2.Text);
                            }
                            iPageNum = Insert3(tmp1.Text, htmlCodes, iPageNum);
                            htmlCodes.Clear();
                            #endregion
                        }
                        #endregion
                    }

                    InsertTail(iPageNum);
                }

            }
            catch (Exception err)
            {
            }

            if (this.pptPresentation != null)
            {
                string tmpFileName = Path.Combine(AppConfig.TempFolder, this.GenerateRandomString(16) + ".pptx");
                // The hidden working deck is saved to a temporary file, then reopened with a
                // window so the user sees the result. The hidden copy stays open.
                this.pptPresentation.SaveAs(tmpFileName, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Microsoft.Office.Core.MsoTriState.msoTriStateMixed);
                this.pptApp.Presentations.Open(tmpFileName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
            }
        }
        #endregion

        #region 创建   勿动  扫盲
        /// <summary>
        /// A new Random per call is seeded from the clock, so two calls close together can return
        /// the same string.
        /// </summary>
        private string GenerateRandomString(int length)
        {
            Random random = new Random();
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", length)
                .Select(s => s[random.Next(s.Length)])
                .ToArray());
        }
        #endregion
    }
}
