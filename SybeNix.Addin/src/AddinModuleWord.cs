/*
 * Drives Word through COM: it replaces the selection with text, pastes drawing data read from a
 * file, inserts pictures, creates documents from files and runs VBA taken from a fenced code
 * block. GetWordWH shrinks the pasted and inserted shapes so the longer side fits half of a
 * reference width. WordInsertTxtClp is the only method that sets m_mapti, the cache that
 * TestVbaCode reads and writes, so it has to run first for that cache to work. Most failures
 * become a false result, a log entry or a tip callback.
 */
using System;
using System.Collections.Generic;
using Microsoft.Vbe.Interop;
using SybeNix.Common;
using SybeNix.Helper;
using SybeNix.Module.Enum;
using SybeNix.Ipc;
using AddinExpress.WD;
using Word = Microsoft.Office.Interop.Word;
using System.Text.RegularExpressions;
namespace SybeNix.Addin
{
    public class AddinModuleWord
    {
        public delegate void TipDelegate(string name);

        /// <summary>
        /// Maps the document's full path plus "|ydModule2.Name" to the VBA source last loaded for
        /// that macro. It is the caller's dictionary handed in through WordInsertTxtClp, so cache
        /// writes land in the caller's dictionary.
        /// </summary>
        private Dictionary<string, string> m_mapti;
        /// <summary>
        /// TestVbaCode calls this with "1" when it fails before it holds the document's VBA
        /// project, and with "2" when it fails after that. When the field is null, no tip is sent.
        /// </summary>
        public TipDelegate m_TipDelegate;

        /// <summary>
        /// Scales a shape of size mw x mh so that its longer side is at most sw / 2, keeping the
        /// aspect ratio. A shape that already fits is returned at its original size. For example,
        /// sw 200 and a 400x200 shape give 100x50.
        /// </summary>
        private void GetWordWH(float sw,float sh,float mw,float mh,ref float nw,ref float nh)
        {
            // When the shape is wider than tall, only the width is checked against the cap.
            if (mw/mh>1)
            {
                if (mw/(sw/2)>1)
                {
                    nw = sw / 2;
                    nh = nw * (mh / mw);
                    return;
                }
                nw = mw;
                nh = mh;
                
            }
            else
            {
                // When the shape is square or taller, the height is capped at half of sw. For
                // example, a 300x600 shape with sw 612 gives 153x306.
                if (mh / (sw / 2) > 1)
                {
                    nh = sw / 2;
                    nw = nh * (mw / mh);
                    return;
                }
                nw = mw;
                nh = mh;
            }
        }

        /// <summary>
        /// Pulls VBA source from a fenced block in strComm and loads it into a standard module
        /// named ydModule2 in the active document. It then runs the first Sub found there as
        /// ydModule2.Name. It returns false only when there is no fenced block; otherwise it
        /// returns true, including after a failure that was reported through the tip.
        /// </summary>
        private bool TestVbaCode(Word.Application WordApp, string strComm)
        {
            bool isSub = false;
            bool isCall = false;
            string name;
            string content;
            try
            {
                name = "";
                content = "";
                // Singleline lets "." cross line breaks, so the group captures a multi-line block.
                // The vba pattern is tried first because "```vb" also matches the start of
                // "```vba".
                string pattern = "```vba(.*?)```";
                string pattern2 = "```vb(.*?)```";
                // Only the first Sub name is kept, and it becomes the macro that is run.
                string pattern3 = "Sub ([A-Za-z0-9]+)";
                Match match = Regex.Match(strComm, pattern, RegexOptions.Singleline);
                Match match2 = Regex.Match(strComm, pattern2, RegexOptions.Singleline);
                if (match.Success)
                {
                    content = match.Groups[1].Value;
                    Match match3 = Regex.Match(content, pattern3, RegexOptions.Singleline);
                    if (match3.Success)
                    {
                        name = match3.Groups[1].Value;
                    }
                    isSub = true;
                }
                else
                {
                    if (match2.Success)
                    {
                        content = match2.Groups[1].Value;
                        Match match4 = Regex.Match(content, pattern3, RegexOptions.Singleline);
                        if (match4.Success)
                        {
                            name = match4.Groups[1].Value;
                        }
                        isSub = true;
                    }
                }
                // With no fenced block there is nothing to run, and no tip is sent.
                if (!isSub)
                {
                    return false;
                }
                VBProject vbProject = WordApp.ActiveDocument.VBProject;
                // From this point on, any failure is reported with tip "2".
                isCall = true;
                string mkname = "ydModule2";
                VBComponent vbComponent = null;
                foreach (VBComponent vbComponent2 in vbProject.VBComponents)
                {
                    if (vbComponent2.Name == mkname)
                    {
                        vbComponent = vbComponent2;
                        break;
                    }
                }
                string call = mkname + "." + name;
                string key = WordApp.ActiveDocument.FullName + "|" + call;
                string cached;
                // When the module exists and the cached source for the same document and macro is
                // unchanged, the code is not rewritten and the existing macro is run again.
                if (vbComponent != null && this.m_mapti.TryGetValue(key, out cached) && cached == content)
                {
                    // Run takes the macro name plus thirty optional arguments. All of them are
                    // passed as missing, so the Sub receives no parameters.
                    WordApp.Run(call, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                else
                {
                    if (vbComponent == null)
                    {
                        vbComponent = vbProject.VBComponents.Add(vbext_ComponentType.vbext_ct_StdModule);
                        vbComponent.Name = mkname;
                        vbComponent.CodeModule.AddFromString(content);
                    }
                    else
                    {
                        // The procedure name is passed to AddinModuleExcel.RemoveProc before the
                        // new source is appended.
                        AddinModuleExcel.RemoveProc(vbComponent.CodeModule, name);
                        vbComponent.CodeModule.AddFromString(content);
                    }
                    WordApp.Run(call, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    try
                    {
                        // The source is cached only after Run returns. A macro that throws is
                        // therefore written into the module again on the next call.
                        this.m_mapti[key] = content;
                    }
                    catch (Exception)
                    {
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Here the failure came before the VBA project was obtained.
                if (!isCall)
                {

                    if (this.m_TipDelegate != null)
                    {
                        this.m_TipDelegate("1");
                    }
                    return true;
                }
                // isSub is always true once isCall has been set, so any later failure reports tip
                // "2". Both tip paths return true.
                if (isSub)
                {
                    if (this.m_TipDelegate != null)
                    {
                        this.m_TipDelegate("2");
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the caller's dictionary as the VBA cache, then replaces the current selection
        /// with strComm.
        /// </summary>
        public bool WordInsertTxtClp(Word.Application WordApp, ref Dictionary<string, string> mapti, string strComm)
        {
            this.m_mapti = mapti;
            try
            {
                // Assigning Range.Text overwrites the selected text. Errors are swallowed, and the
                // method always returns true.
                WordApp.Selection.Range.Text = strComm;
            }
            catch (Exception)
            {

            }

            return true;
        }

        /// <summary>
        /// 插入xml clp文件: pastes the file's drawing (GVML clipboard format) at the selection and
        /// fits the new pictures into a 100 (icon) or 300 point box.
        /// </summary>
        public bool WordInsertClp(Word.Application WordApp, string path, bool isIcon)
        {
            try
            {
                if (!System.IO.File.Exists(path))
                {
                    return false;
                }
                Word.Document doc = WordApp.ActiveDocument;
                // Snapshot of the inline shapes already in the document, used after the paste to
                // pick out the new ones.
                List<Word.InlineShape> oldShapes = new List<Word.InlineShape>();
                foreach (Word.InlineShape pic in doc.InlineShapes)
                {
                    oldShapes.Add(pic);
                }

                using (System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    System.Windows.Forms.Clipboard.Clear();
                    // Places the file's bytes on the clipboard under the "Art::GVML ClipFormat"
                    // name, which Selection.Paste below reads.
                    SybeNix.Helper.Copy.ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);

                    if (System.Windows.Forms.Clipboard.GetDataObject() != null)
                        WordApp.Selection.Paste();

                    foreach (Word.InlineShape pic in doc.InlineShapes)
                    {
                        if (!oldShapes.Contains(pic))
                        {
                            float nw = 0;
                            float nh = 0;
                            float box = isIcon ? 100 : 300;
                            // Doubling the box makes GetWordWH's half-width cap equal to the box.
                            // For example, an icon of 400x200 becomes 100x50, and a 600x900
                            // drawing in the 300 box becomes 200x300.
                            GetWordWH(box * 2, box * 2, pic.Width, pic.Height, ref nw, ref nh);
                            pic.Width = nw;
                            pic.Height = nh;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "Insert Resource Failed");
                return false;
            }
        }

        /// <summary>
        /// 插入图片: adds the picture as an inline shape at the selection (or at range) and keeps it
        /// within half the page width. A null argument takes Word's default.
        /// </summary>
        public bool WordInsertPicture(Word.Application WordApp, string picturePath, object linkToFile, object saveWithDocument, object range)
        {
            try
            {
                if (!System.IO.File.Exists(picturePath))
                {
                    return false;
                }
                Word.Document doc = WordApp.ActiveDocument;
                // Null arguments become Type.Missing, which means Word's default, or the current
                // selection range in the case of range.
                Word.InlineShape pic = doc.InlineShapes.AddPicture(picturePath, linkToFile ?? Type.Missing, saveWithDocument ?? Type.Missing, range ?? WordApp.Selection.Range);
                float nw = 0;
                float nh = 0;
                // The cap is half the page width. For example, on a 612-point-wide page an 800x400
                // picture becomes 306x153.
                GetWordWH(doc.PageSetup.PageWidth, doc.PageSetup.PageHeight, pic.Width, pic.Height, ref nw, ref nh);
                pic.Width = nw;
                pic.Height = nh;
                return true;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "Failed To Insert Picture");
                return false;
            }
        }

        /// <summary>
        /// Calls Documents.Add with the file as its first argument, which Word treats as a
        /// template, so a new document based on the file is created. Returns true only when Add
        /// succeeds. A missing file, another extension or an Add error gives false, and only errors
        /// outside Add are logged.
        /// </summary>
        public bool OpenWordFile(Word.Application WordApp, string path)
        {
            bool result;
            if (System.IO.File.Exists(path))
            {
                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                    // The lowercased extension only has to contain "doc", so .doc, .docx and, for
                    // example, .docm are all accepted.
                    if (fileInfo.Extension.ToLower().Contains("doc") || fileInfo.Extension.ToLower().Contains("docx"))
                    {
                        object fileName = fileInfo.FullName;
                        try
                        {
                            Word.Documents documents = WordApp.Documents;
                            object optional = Type.Missing;
                            object optional2 = Type.Missing;
                            object optional3 = Type.Missing;
                            documents.Add(ref fileName, ref optional, ref optional2, ref optional3);
                        }
                        catch (Exception)
                        {
                            result = false;
                            return result;
                        }
                        result = true;
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    LoggerCommon.Instance.Error(ex, "OpenWordFile");
                    result = false;
                    return result;
                }
            }
            result = false;
            return result;
        }


    }
}
