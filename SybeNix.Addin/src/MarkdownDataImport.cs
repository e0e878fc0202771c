/*
 * Turns Markdown text into a run of PowerPoint slides, each built from the first slide of a
 * template presentation. ImportMarkdownData converts the Markdown to HTML and builds a TreeNode
 * outline from the h1/h2/h3 lines and the text lines between them. It then calls the Insert
 * methods in order: title, directory, then section and content slides for each outline branch,
 * then a tail slide. Each Insert method opens its template without a window, pastes the template's
 * shapes onto a new blank slide, copies the background as an exported picture, fills named text
 * shapes and closes the template. Every Insert takes a slide position and returns the position of
 * the slide it added, so the next slide lands right after it.
 */
using HeyRed.MarkdownSharp;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using SybeNix.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;

namespace SybeNix.Addin
{
    class MarkdownDataImport
    {
        /// <summary>
        /// Full paths to the template presentations; each Insert method takes slide 1 of one of
        /// these as its model.
        /// </summary>
        string pathHomePage;
        string pathDirectoryPage;
        string pathSerialNumberPage;
        /// <summary>
        /// Content-page template used by Insert3, and also opened by Insert23.
        /// </summary>
        string patNumberContentPage;
        /// <summary>
        /// Variants for content lists of 2, 3, 4 and 5-or-more items; Insert23 picks one by item
        /// count and tests that the file exists, falling back to Insert3 when it does not.
        /// </summary>
        string patNumberContentPage2;
        string patNumberContentPage3;
        string patNumberContentPage4;
        string patNumberContentPage5;
        string pathTailPage;
        /// <summary>
        /// Must be set before any Insert call; it supplies the active window, the active
        /// presentation and Presentations.Open.
        /// </summary>
        internal Microsoft.Office.Interop.PowerPoint._Application pptApp = null;
        /// <summary>
        /// Sets the five base template paths; the numbered content-page variants are left as they
        /// are.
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
        /// Returns true when the Markdown, once converted to HTML, has at least one line holding an
        /// h1, h2 or h3 element; plain text with no headings gives false.
        /// </summary>
        internal static bool IsMarkdown3(String text)
        {
            bool ret = false;
            Markdown lMarkdown2 = new Markdown();
            string strMarkDown = lMarkdown2.Transform(text);
            using (var reader = new StringReader(strMarkDown))
            {
                string line;
                // Lazy patterns match a heading anywhere on the line, so a line like
                // "<h2>Plan</h2>" counts whatever else surrounds it.
                string pattern1 = "<h1>(.*?)</h1>";
                string pattern2 = "<h2>(.*?)</h2>";
                string pattern3 = "<h3>(.*?)</h3>";

                while ((line = reader.ReadLine()) != null)
                {
                    Regex.Replace(line, "<.*?>", String.Empty);

                    var math1 = Regex.Match(line, pattern1);
                    if (math1.Success == true)
                    {
                        ret = true;
                        continue;
                    }
                    var math2 = Regex.Match(line, pattern2);
                    if (math2.Success == true)
                    {
                        ret = true;
                        continue;
                    }
                    var math3 = Regex.Match(line, pattern3);
                    if (math3.Success == true)
                    {
                        ret = true;
                        continue;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gives toslide the look of fromSlide's background by exporting fromSlide as a PNG and
        /// setting it as toslide's background picture. Returns false for a null slide, a null
        /// Background or any exception, and true once the export step has run.
        /// </summary>
        bool copySlideBg(Slide toslide, Slide fromSlide)
        {
            if (toslide == null || fromSlide == null)
                return false;
            try
            {
                ShapeRange backshapes = fromSlide.Background;
                // Shapes are removed from the source first so the exported image carries only the
                // background; the shapes were already pasted onto the target slide and would
                // otherwise show twice.
                foreach (Shape s in fromSlide.Shapes)
                {
                    s.Delete();
                }
                if(backshapes != null)
                {
                    // The tick count makes each temporary file name distinct between calls.
                    string tfile = Path.Combine(AppConfig.TempFolder, $"{DateTime.Now.Ticks}.png");
                    fromSlide.Export(tfile, "png");
                    if(File.Exists(tfile))
                    {
                        // With master shapes and the master background switched off, the picture
                        // alone forms the target's background instead of stacking on the master's.
                        toslide.DisplayMasterShapes = Microsoft.Office.Core.MsoTriState.msoFalse;
                        toslide.FollowMasterBackground = Microsoft.Office.Core.MsoTriState.msoFalse;
                        toslide.Background.Fill.UserPicture(tfile);
                        File.Delete(tfile);
                    }
                    // Reached even when no PNG file was written, so true means the export was
                    // attempted.
                    return true;
                }
            }
            catch (Exception)
            {

            }
            return false;
        }

        /// <summary>
        /// Deletes the template slide's shapes in repeated passes until none remain, giving up
        /// after the fourth pass. It only alters the opened template, which the callers close
        /// without saving.
        /// </summary>
        void DelShape(Slide templateSlide)
        {

            int count = 0;
            while (true)
            {
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Delete();
                }
                // Trace: passes run with count 0, 1, 2 and 3; after the fourth pass 3 > 2 ends the
                // loop even if shapes remain.
                if (templateSlide.Shapes.Count == 0 || count > 2)
                    break;
                count++;
            }
        }

        /// <summary>
        /// Inserts the title slide from the home-page template and puts strTitle into its shape
        /// named Text0. Returns the new slide's position, which the later Insert calls use as their
        /// starting point.
        /// </summary>
        internal int Insert0(string strTitle)
        {
            int currIndex = 0;
            Selection sel = pptApp.ActiveWindow.Selection;
            try
            {
                // With slides selected, the new slide goes after the selected slide's number;
                // otherwise it goes after the last slide.
                if (sel.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
                {
                    currIndex = 0;
                    currIndex = pptApp.ActivePresentation.Slides.Count;
                }
                else
                {
                    currIndex = sel.SlideRange.SlideNumber;
                }
            }
            catch (Exception)
            {
                // Any failure while reading the selection falls back to appending at the end.
                currIndex = pptApp.ActivePresentation.Slides.Count;
            }
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = pathHomePage;
                // The three msoFalse values open the template writable, under its own name and
                // with no window.
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(currIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                // Each shape is moved through the clipboard one at a time, and the clipboard is
                // cleared after each paste.
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();

                    Clipboard.Clear();
                }
                // The template is emptied before copySlideBg exports it, so the exported PNG holds
                // only the background.
                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);

                // The shape deletions made on the template are never saved by this code; the file
                // on disk is left as it was.
                pptApp2.Close();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in newSlide.Shapes)
                {
                    // Only the first shape named Text0 is filled; an empty title keeps the
                    // template's own text.
                    if (shape.Name == "Text0")
                    {
                        TextRange textRange = shape.TextFrame.TextRange;
                        if (strTitle.Length > 0)
                        {
                            textRange.Text = strTitle;
                        }
                        break;
                    }
                }
                // Both branches add one, so the return value is the new slide's position: slide 3
                // selected gives a new slide at 4 and a return of 4; no slide selection with 10
                // slides gives 11.
                if (sel.Type != Microsoft.Office.Interop.PowerPoint.PpSelectionType.ppSelectionSlides)
                {
                    currIndex++;
                }
                else
                {
                    currIndex++;
                }
                return currIndex;
            }
            catch (Exception)
            {
                // On failure the unincremented position is returned, so later slides go right
                // after the original insertion point.
                if (pptApp2 != null)
                    pptApp2.Close();
            }

            return currIndex;
        }

        /// <summary>
        /// Inserts the directory slide after position nIndex and lists every conList entry as a
        /// bulleted paragraph in the shape named Text1. Returns nIndex + 1 whether or not the slide
        /// was built.
        /// </summary>
        internal int Insert1(List<string> conList, int nIndex)
        {
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = pathDirectoryPage;
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(nIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();
                    Clipboard.Clear();
                }
                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);
                pptApp2.Close();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in newSlide.Shapes)
                {
                    if (shape.Name == "Text1")
                    {
                        TextRange atr = shape.TextFrame.TextRange;
                        // Unnumbered bullets are set on the whole range before the entries are
                        // added.
                        atr.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
                        for (int nCount = 0; nCount < conList.Count; nCount++)
                        {
                            // Entry i goes after paragraph i + 1 followed by a carriage return,
                            // which PowerPoint treats as a paragraph break, so each entry becomes
                            // its own paragraph below the ones added before it.
                            atr.Paragraphs(nCount + 1).InsertAfter(conList[nCount] + Convert.ToChar(13));
                        }
                        break;
                    }
                }
                nIndex++;
                return nIndex;
            }
            catch (Exception)
            {
                if (pptApp2 != null)
                    pptApp2.Close();
                // The position still advances on failure, so the caller's chain of positions keeps
                // moving forward.
                nIndex++;
                return nIndex;
            }
        }

        /// <summary>
        /// Inserts a section slide after posIndex, putting the section number into each Text0 shape
        /// and the title into each Text1 shape. Unlike Insert0 there is no break, so every shape
        /// with a matching name is filled. Returns posIndex + 1 in every case.
        /// </summary>
        int Insert2(string index, string strTitle, int posIndex)
        {
            int nIndex = 0;
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = pathSerialNumberPage;
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(posIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();
                    Clipboard.Clear();
                }
                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);
                pptApp2.Close();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in newSlide.Shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        shape.TextFrame.TextRange.Text = index;
                    }
                    if (shape.Name == "Text1")
                    {
                        shape.TextFrame.TextRange.Text = strTitle;
                    }
                }
                nIndex = posIndex + 1;
            }
            catch (Exception)
            {
                if (pptApp2 != null)
                    pptApp2.Close();
                nIndex = posIndex + 1;
                return nIndex;
            }
            return nIndex;
        }

        /// <summary>
        /// Inserts a content slide from the base content template after posIndex. Text0 gets index,
        /// and each Text1 shape gets one bulleted paragraph per conList entry. Returns posIndex + 1
        /// in every case.
        /// </summary>
        int Insert3(string index, List<string> conList, int posIndex)
        {
            int nIndex = 0;
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = patNumberContentPage;
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(posIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();
                    Clipboard.Clear();
                }

                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);
                pptApp2.Close();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in newSlide.Shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        shape.TextFrame.TextRange.Text = index;

                    }
                    if (shape.Name == "Text1")
                    {
                        TextRange atr = shape.TextFrame.TextRange;
                        atr.ParagraphFormat.Bullet.Type = PpBulletType.ppBulletUnnumbered;
                        for (int nCount = 0; nCount < conList.Count; nCount++)
                        {
                            // Paragraph n is overwritten with entry n - 1 plus a line break, so
                            // the entries replace the template's paragraphs in order and the break
                            // opens the next paragraph for the next entry.
                            atr.Paragraphs(nCount + 1).Text = conList[nCount] + "\r\n";
                        }
                    }
                }
                nIndex = posIndex + 1;
            }
            catch (Exception)
            {
                if (pptApp2 != null)
                    pptApp2.Close();
                nIndex = posIndex + 1;
            }
            return nIndex;
        }

        /// <summary>
        /// Inserts a content slide for lists of two or more entries, writing them into the text
        /// items of the group shape named GroupSybeNix. Returns posIndex + 1, or whatever Insert3
        /// returns when it falls back.
        /// </summary>
        int Insert23(string index, List<string> conList, int posIndex)
        {
            int nIndex = 0;
            string connectFilePath = "";
            // Counts 0 and 1 match no branch, leave the path empty and so fall through to Insert3
            // below; 7 entries pick the 5-or-more variant.
            if (conList.Count == 2)
            {
                connectFilePath = patNumberContentPage2;
            }
            else if (conList.Count == 3)
            {
                connectFilePath = patNumberContentPage3;
            }
            else if (conList.Count == 4)
            {
                connectFilePath = patNumberContentPage4;
            }
            else if (conList.Count >= 5)
            {
                connectFilePath = patNumberContentPage5;
            }
            // Only the existence of the chosen variant decides between this method and Insert3.
            if (File.Exists(connectFilePath) == false)
                return Insert3(index, conList, posIndex);
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = patNumberContentPage;
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(posIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();
                    Clipboard.Clear();
                }
                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);
                pptApp2.Close();
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in newSlide.Shapes)
                {
                    if (shape.Name == "Text0")
                    {
                        shape.TextFrame.TextRange.Text = index;
                    }
                    // Only a group shape with this exact name is filled; a lone shape with the
                    // same name is skipped.
                    if (shape.Name == "GroupSybeNix" && shape.Type == MsoShapeType.msoGroup)
                    {
                        int nPos = 0;
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape shapeItem in shape.GroupItems)
                        {
                            if (shapeItem.HasTextFrame == MsoTriState.msoTrue)
                            {
                                TextFrame AudioText = shapeItem.TextFrame;
                                // Only text items that already hold text are filled, one entry
                                // each in group order; entries beyond the number of such items are
                                // not shown.
                                if (AudioText.HasText == MsoTriState.msoTrue)
                                {
                                    AudioText.TextRange.Text = conList[nPos];
                                    nPos++;
                                }
                            }
                        }
                    }
                }
                nIndex = posIndex + 1;
            }
            catch (Exception)
            {
                if (pptApp2 != null)
                    pptApp2.Close();
                nIndex = posIndex + 1;
            }
            return nIndex;
        }

        /// <summary>
        /// Inserts the tail-page template after nIndex. It fills no text and returns no position,
        /// so it is meant to come last.
        /// </summary>
        void InsertTail(int nIndex)
        {
            Presentation pptApp2 = null;
            try
            {
                Presentation pptApp1 = pptApp.ActivePresentation;
                string strFilePath = pathTailPage;
                pptApp2 = pptApp.Presentations.Open(strFilePath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                Slide templateSlide = pptApp2.Slides[1];
                Slide newSlide = pptApp1.Slides.Add(nIndex + 1, Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutBlank);
                foreach (Shape s in templateSlide.Shapes)
                {
                    s.Copy();
                    newSlide.Shapes.Paste();
                    Clipboard.Clear();
                }
                DelShape(templateSlide);
                copySlideBg(newSlide, templateSlide);

                pptApp2.Close();
                return;
            }
            catch (Exception)
            {
                if (pptApp2 != null)
                    pptApp2.Close();
            }
        }

        /// <summary>
        /// Builds an outline from the Markdown, then inserts the slides for it. Any exception
        /// during insertion is swallowed, so a failure stops the run and leaves the slides already
        /// added in place.
        /// </summary>
        public void ImportMarkdownData(string markdownText)
        {
            // Outline root: its children are the h2 headings, or h3 headings and text lines when
            // no h2 came before them; their children are h3 headings or text lines; an h3's
            // children are text lines.
            TreeNode treeNode = new TreeNode("Root");
            string frontTitle = "";
            List<string> conList = new List<string>();
            using (var reader = new StringReader(new Markdown().Transform(markdownText)))
            {
                string line;
                // Text lines seen since the last heading, waiting to be attached to the right node
                // once the next heading or the end of input shows where they belong.
                List<string> strPreTitleList = new List<string>();
                TreeNode parentNode1 = null;
                TreeNode parentNode2 = null;
                string pattern1 = "<h1>(.*?)</h1>";
                string pattern2 = "<h2>(.*?)</h2>";
                string pattern3 = "<h3>(.*?)</h3>";

                while ((line = reader.ReadLine()) != null)
                {
                    // The tag-free text is kept for node labels, while the raw line is matched
                    // against the heading patterns, so "<p>intro</p>" becomes "intro".
                    string strLine = Regex.Replace(line, "<.*?>", String.Empty);

                    var math1 = Regex.Match(line, pattern1);
                    if (math1.Success == true)
                    {
                        // A later h1 replaces an earlier one, so the last h1 in the document
                        // becomes the title.
                        frontTitle = strLine;
                        continue;
                    }
                    var math2 = Regex.Match(line, pattern2);
                    if (math2.Success == true)
                    {
                        // A new h2 closes the open h3: pending lines belong to that h3 as its
                        // text.
                        if (parentNode2 != null)
                        {
                            if (strPreTitleList.Count > 0)
                            {
                                for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                {
                                    TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                    parentNode2.Nodes.Add(preNode);
                                }
                                strPreTitleList.Clear();
                            }
                            parentNode2 = null;
                        }
                        // Pending lines go to the previous h2 only if it has no children yet,
                        // meaning no h3 came between that h2 and here.
                        if (parentNode1 != null)
                        {
                            if (parentNode1.Nodes.Count == 0 && strPreTitleList.Count > 0)
                            {
                                for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                {
                                    TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                    parentNode1.Nodes.Add(preNode);
                                }
                                strPreTitleList.Clear();
                            }
                        }
                        // The new h2 starts with no children, and parentNode1 now points at it for
                        // the h3 lines that follow.
                        TreeNode n = new TreeNode(strLine);
                        treeNode.Nodes.Add(n);
                        parentNode1 = n;
                        continue;
                    }
                    var math3 = Regex.Match(line, pattern3);
                    if (math3.Success == true)
                    {
                        TreeNode n3 = new TreeNode(strLine);
                        // Trace for "## A", "text1", "### A1", "x", "## B": text1 is pending when
                        // A1 arrives and A has no children, so text1 becomes A's first child and
                        // A1 its second; x then waits until "## B" attaches it under A1.
                        if (parentNode1 != null)
                        {
                            // Before the first h3 under an h2, pending lines become children of
                            // the h2, placed ahead of the h3.
                            if (parentNode1.Nodes.Count == 0)
                            {
                                if (strPreTitleList.Count > 0)
                                {
                                    for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                    {
                                        TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                        parentNode1.Nodes.Add(preNode);
                                    }
                                    strPreTitleList.Clear();
                                }
                                parentNode1.Nodes.Add(n3);
                                parentNode2 = n3;
                            }
                            else
                            {
                                // When the h2 already has children, an h3 has already been added
                                // under it, so pending lines belong to that earlier h3.
                                if (strPreTitleList.Count > 0)
                                {
                                    for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                    {
                                        TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                        parentNode2.Nodes.Add(preNode);
                                    }
                                    strPreTitleList.Clear();
                                }
                                parentNode1.Nodes.Add(n3);
                                parentNode2 = n3;
                            }
                        }
                        else
                        {
                            // With no h2 yet, the h3 is placed on the root itself and acts as the
                            // open h3 node.
                            TreeNode n2 = new TreeNode(strLine);
                            if (treeNode.Nodes.Count == 0)
                            {
                                if (strPreTitleList.Count > 0)
                                {
                                    for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                    {
                                        TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                        treeNode.Nodes.Add(preNode);
                                    }
                                    strPreTitleList.Clear();
                                }
                                treeNode.Nodes.Add(n2);
                                parentNode2 = n2;
                            }
                            else
                            {
                                if (strPreTitleList.Count > 0)
                                {
                                    for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                                    {
                                        TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                        parentNode2.Nodes.Add(preNode);
                                    }
                                    strPreTitleList.Clear();
                                }
                                treeNode.Nodes.Add(n2);
                                parentNode2 = n2;
                            }
                        }
                        continue;
                    }
                    // Tag-only lines such as "<ul>" strip to empty strings and are skipped.
                    if (strLine.Length > 0)
                    {
                        strPreTitleList.Add(strLine);
                    }
                }
                // Once input ends, the leftover pending lines go to the deepest open node: the
                // last h3, else the last h2, else the root.
                if (parentNode1 != null)
                {
                    if (parentNode2 != null)
                    {
                        if (strPreTitleList.Count > 0)
                        {
                            for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                            {
                                TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                                parentNode2.Nodes.Add(preNode);
                            }
                            strPreTitleList.Clear();
                        }
                        parentNode2 = null;
                    }
                    if (strPreTitleList.Count > 0)
                    {
                        for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                        {
                            TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                            parentNode1.Nodes.Add(preNode);
                        }
                        strPreTitleList.Clear();
                    }
                    parentNode1 = null;
                }
                else if (parentNode2 != null)
                {
                    if (strPreTitleList.Count > 0)
                    {
                        for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                        {
                            TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                            parentNode2.Nodes.Add(preNode);
                        }
                        strPreTitleList.Clear();
                    }
                    parentNode2 = null;
                }
                else
                {
                    if (strPreTitleList.Count > 0)
                    {
                        for (int nCount = 0; nCount < strPreTitleList.Count; nCount++)
                        {
                            TreeNode preNode = new TreeNode(strPreTitleList[nCount]);
                            treeNode.Nodes.Add(preNode);
                        }
                        strPreTitleList.Clear();
                    }
                }
            }
            int currPos;
            try
            {
                // The title slide always comes first, even when the outline is empty.
                currPos = Insert0(frontTitle);
                if (treeNode.Nodes.Count > 0)
                {
                    // The directory slide lists every top-level node, including ones with no
                    // children.
                    foreach (TreeNode p1 in treeNode.Nodes)
                    {
                        conList.Add(p1.Text);
                    }
                    if (conList.Count > 0)
                    {
                        currPos = Insert1(conList, currPos);
                    }
                    conList.Clear();

                    // Section numbers are "0" plus a counter: the first section is "01" and the
                    // tenth is "010". Only top-level nodes with children get a section and count
                    // toward the numbering.
                    int nNumber = 1;
                    for (int nCount = 0; nCount < treeNode.Nodes.Count; nCount ++)
                    {
                        TreeNode p1 = treeNode.Nodes[nCount];
                        if (p1.Nodes.Count > 0)
                        {
                            // Each Insert returns the position of the slide it just added, so the
                            // section slide follows the previous slide and the content slides
                            // follow it.
                            currPos = Insert2("0" + nNumber, p1.Text, currPos);
                            nNumber++;
                            conList.Clear();
                            foreach (TreeNode p2 in p1.Nodes)
                            {
                                conList.Add(p2.Text);
                            }
                            if (conList.Count > 0)
                            {
                                // A single child gets the base content slide with the section
                                // title in Text0; two or more go to the grouped layouts.
                                if(conList.Count == 1)
                                    currPos = Insert3(p1.Text, conList, currPos);
                                else
                                    currPos = Insert23(p1.Text, conList, currPos);
                            }
                            else
                            {
                                conList.Add(p1.Text);
                                currPos = Insert3("", conList, currPos);
                            }
                            conList.Clear();
                            // Each child that has its own children, such as an h3 with text lines
                            // below it, gets one more content slide for those lines; its Text0
                            // shows the top-level title, not the child's.
                            foreach (TreeNode p2 in p1.Nodes)
                            {
                                if (p2.Nodes.Count > 0)
                                {
                                    foreach (TreeNode p3 in p2.Nodes)
                                    {
                                        conList.Add(p3.Text);
                                    }
                                    if (conList.Count == 1)
                                        currPos = Insert3(p1.Text, conList, currPos);
                                    else
                                        currPos = Insert23(p1.Text, conList, currPos);
                                    conList.Clear();
                                }
                            }
                        }
                    }
                    // The tail slide is added only when the outline has at least one node.
                    InsertTail(currPos);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
