using System;
using System.IO;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeHost
{
    /// <summary>One stand-in Office application and the user's actions on its documents.</summary>
    internal abstract class Host
    {
        internal abstract object Application { get; }
        internal abstract void Open(string path);
        internal abstract void New();
        internal abstract void Close();
        internal abstract void Save(string path);
        internal abstract void Select(string[] what);
        internal abstract void PrintState(TextWriter o);
        internal abstract void Quit();

        /// <summary>
        /// Case is ignored. An unknown name gives null, which the caller checks.
        /// </summary>
        internal static Host Create(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "powerpoint": return new PowerPointHost();
                case "word": return new WordHost();
                case "excel": return new ExcelHost();
            }
            return null;
        }
    }

    internal class PowerPointHost : Host
    {
        readonly PowerPoint.Application app = new PowerPoint.Application();

        internal override object Application => app;
        /// <summary>
        /// Relative paths are made absolute against this process's working directory before they
        /// reach the application.
        /// </summary>
        internal override void Open(string path) => app.Presentations.Open(Path.GetFullPath(path));
        internal override void New() => app.Presentations.Add();
        internal override void Close() => app.ActivePresentation.Close();

        internal override void Save(string path)
        {
            // Null saves in place under the current name. A path saves a copy under that name.
            if (path == null)
                app.ActivePresentation.Save();
            else
                app.ActivePresentation.SaveAs(Path.GetFullPath(path));
        }

        /// <summary>slides 1 2 | shapes Title Body (on the current slide) | text Title | none</summary>
        internal override void Select(string[] w)
        {
            PowerPoint.Selection sel = app.ActiveWindow.Selection;
            // An empty command gives kind "", which falls to the default case and throws.
            string kind = w.Length > 0 ? w[0] : "";
            string[] items = w.Skip(1).ToArray();
            // This is read for every kind, including "none", so it needs an active window whose
            // view shows a slide.
            PowerPoint.Slide slide = (PowerPoint.Slide)app.ActiveWindow.View.Slide;
            switch (kind)
            {
                // Every item must be a slide number. A non-number throws FormatException.
                case "slides": app.ActivePresentation.Slides.Range(items.Select(int.Parse).ToArray()).Select(); break;
                case "shapes": slide.Shapes.Range(items).Select(); break;
                // Only the first shape name is used. With no name given, this throws
                // IndexOutOfRangeException.
                case "text": slide.Shapes.Range(items[0]).TextFrame.TextRange.Select(); break;
                case "none": sel.Unselect(); break;
                default: throw new ArgumentException("select slides <n>.. | shapes <name>.. | text <shape> | none");
            }
        }

        internal override void PrintState(TextWriter o)
        {
            foreach (PowerPoint.Presentation p in app.Presentations)
            {
                // A trailing " *" marks a presentation with unsaved changes.
                o.WriteLine("presentation " + p.FullName + " (" + p.Slides.Count + " slides)" + (p.Saved == Microsoft.Office.Core.MsoTriState.msoTrue ? "" : " *"));
                foreach (PowerPoint.Slide s in p.Slides)
                {
                    o.WriteLine("  slide " + s.SlideIndex);
                    foreach (PowerPoint.Shape sh in s.Shapes)
                    {
                        // Shapes without a text frame print no text. Paragraph breaks show as " /
                        // ", so "Title\rSub" prints "Title / Sub".
                        string text = sh.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue ? sh.TextFrame.TextRange.Text : "";
                        o.WriteLine("    " + sh.Name + " [" + sh.Left + "," + sh.Top + " " + sh.Width + "x" + sh.Height + "] " + text.Replace("\r", " / "));
                    }
                }
            }
            // ActiveWindow is only read when a window is open.
            if (app.Windows.Count > 0)
                o.WriteLine("selection " + app.ActiveWindow.Selection.Type);
        }

        internal override void Quit() => app.Quit();
    }

    internal class WordHost : Host
    {
        readonly Word.Application app = new Word.Application();

        internal override object Application => app;
        internal override void Open(string path) => app.Documents.Open(Path.GetFullPath(path));
        internal override void New() => app.Documents.Add();
        internal override void Close() => app.ActiveDocument.Close();

        internal override void Save(string path)
        {
            if (path == null)
                app.ActiveDocument.Save();
            else
                app.ActiveDocument.SaveAs2(Path.GetFullPath(path));
        }

        /// <summary>paragraph 2 | none</summary>
        internal override void Select(string[] w)
        {
            // Word's Paragraphs collection is 1-based, so "paragraph 1" is the first paragraph.
            if (w.Length == 2 && w[0] == "paragraph")
                app.ActiveDocument.Paragraphs[int.Parse(w[1])].Range.Select();
            else if (w.Length == 1 && w[0] == "none")
                app.ActiveDocument.Range(0, 0).Select();
            else
                throw new ArgumentException("select paragraph <n> | none");
        }

        internal override void PrintState(TextWriter o)
        {
            foreach (Word.Document d in app.Documents)
            {
                o.WriteLine("document " + d.FullName + " (" + d.Paragraphs.Count + " paragraphs)");
                int i = 0;
                foreach (Word.Paragraph p in d.Paragraphs)
                    o.WriteLine("  " + (++i) + ": " + p.Range.Text.TrimEnd('\r'));
            }
            // Selection is only read while a document is open.
            if (app.Documents.Count > 0)
                o.WriteLine("selection \"" + app.Selection.Text + "\"");
        }

        internal override void Quit()
        {
            // ToList copies the documents first, because closing one changes the collection being
            // enumerated.
            foreach (Word.Document d in app.Documents.Cast<Word.Document>().ToList())
                d.Close();
        }
    }

    internal class ExcelHost : Host
    {
        readonly Excel.Application app = new Excel.Application();

        internal override object Application => app;
        internal override void Open(string path) => app.Workbooks.Open(Path.GetFullPath(path));
        internal override void New() => app.Workbooks.Add();
        internal override void Close() => app.ActiveWorkbook.Close();

        internal override void Save(string path)
        {
            if (path == null)
                app.ActiveWorkbook.Save();
            else
                app.ActiveWorkbook.SaveAs(Path.GetFullPath(path));
        }

        /// <summary>A1:B3 on the active sheet</summary>
        internal override void Select(string[] w)
        {
            // Exactly one word is needed, an address such as A1 or A1:B3.
            if (w.Length != 1)
                throw new ArgumentException("select <range such as A1:B3>");
            ((Excel.Worksheet)app.ActiveSheet).get_Range(w[0]).Select();
        }

        internal override void PrintState(TextWriter o)
        {
            foreach (Excel.Workbook b in app.Workbooks)
            {
                o.WriteLine("workbook " + b.FullName);
                foreach (Excel.Worksheet s in b.Worksheets)
                {
                    o.WriteLine("  sheet " + s.Name + " used " + s.UsedRange.get_Address());
                    // Only non-empty cells are printed. get_Address(false, false) gives "B3"
                    // rather than "$B$3".
                    foreach (Excel.Range c in s.UsedRange)
                        if (c.Value != null)
                            o.WriteLine("    " + c.get_Address(false, false) + " = " + c.Value);
                }
            }
            // The selection may be a chart or shape rather than a Range; then nothing is printed.
            Excel.Range sel = app.Selection as Excel.Range;
            if (sel != null)
                o.WriteLine("selection " + sel.get_Address());
        }

        internal override void Quit() => app.Quit();
    }
}
