/*
 * Inserts content into the active Excel workbook from an add-in. Clipboard-format files are pasted
 * as shapes, pictures are placed at the active cell, and files are used as templates for new
 * workbooks. Text is handled in one of two ways: a fenced VBA block is run as a macro, and
 * pipe-delimited rows are written to cells. GetWorkSheet picks the target sheet and GetExcelWH
 * shrinks oversized shapes and pictures. ExcelInsertTxtClp stores the caller's macro cache in
 * m_mapti before calling TestExcelSub, which reads it. Failures go to the logger, to m_TipDelegate
 * codes, or to a false return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vbe = Microsoft.Vbe;
using Office = Microsoft.Office;
using Excel = Microsoft.Office.Interop.Excel;
using AddinExpress.XL;
using SybeNix.Common;
using SybeNix.Event;
using SybeNix.Common.Native;
using SybeNix.Helper.Copy;

namespace SybeNix.Addin
{
    /// <summary>
    /// Excel 插入与打开操作
    /// </summary>
    public class AddinModuleExcel
    {
        /// <summary>
        /// Macro cache keyed by "module.Sub" call name, holding the code last added under that
        /// name; it points at the caller's dictionary, so entries outlive a single call.
        /// </summary>
        Dictionary<string, string> m_mapti = null;
        /// <summary>
        /// Optional callback; TestExcelSub invokes it with "1" or "2" on failure, and the
        /// null-conditional call makes it a no-op when unset.
        /// </summary>
        public AddinModuleWord.TipDelegate m_TipDelegate;
        /// <summary>
        /// 获取工作表
        /// </summary>
        /// <param name="ExcelApp"></param>
        /// <returns></returns>
        private Excel.Worksheet GetWorkSheet(Excel.Application ExcelApp)
        {
            // Falls back in order: the active sheet, then the first sheet of the active workbook,
            // then the first sheet of the first open workbook (Excel collections are 1-based).
            Excel.Worksheet workSheet = null;
            Excel.Workbook workBook = null;

            if (ExcelApp.ActiveSheet != null)
                workSheet = (Excel.Worksheet)ExcelApp.ActiveSheet;
            else
            {
                if (ExcelApp.ActiveWorkbook != null)
                    workBook = ExcelApp.ActiveWorkbook;
                else
                    workBook = ExcelApp.Workbooks[1];
                workSheet = (Excel.Worksheet)workBook.Worksheets[1];
            }
            return workSheet;
        }

        /// <summary>
        /// 插入xml clp文件
        /// </summary>
        /// <param name="ExcelApp"></param>
        /// <param name="path"></param>
        /// <param name="isIcon"></param>
        /// <returns></returns>
        public Boolean ExcelInsertClp(Excel.Application ExcelApp, string path, bool isIcon)
        {
            // IDs of shapes present before the paste, so the loop after the paste can pick out
            // only the newly added shapes.
            List<int> oldShapesId = new List<int>();
            try
            {
                if (File.Exists(path))
                {
                    Excel.Worksheet workSheet = GetWorkSheet(ExcelApp);

                    foreach (Excel.Shape pic in workSheet.Shapes)
                    {
                        if (!oldShapesId.Contains(pic.ID))
                            oldShapesId.Add(pic.ID);
                    }

                    using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        // Empties the clipboard through User32 first and falls back to
                        // Clipboard.Clear when that call reports failure.
                        bool isClean = User32.EmptyClipboard();
                        if(!isClean)
                            Clipboard.Clear();
                        // Puts the file's bytes on the clipboard under the named drawing format,
                        // so the worksheet paste creates shapes from them.
                        ClipboardGeneralCopy.SetClipboardData("Art::GVML ClipFormat", fileStream);

                        IDataObject m_idbj = Clipboard.GetDataObject();

                        if (m_idbj != null)
                            workSheet.Paste();

                        foreach (Excel.Shape pic in workSheet.Shapes)
                        {
                            // Every shape whose ID was not recorded before the paste is resized.
                            // Icons fit a 100 box and others a 300 box, so a 400x200 shape in the
                            // 300 box becomes 150x75.
                            if (!oldShapesId.Contains(pic.ID))
                            {
                                float nw = 0;
                                float nh = 0;

                                if (isIcon)
                                    GetExcelWH(100, 100, pic.Width, pic.Height, ref nw, ref nh);
                                else
                                    GetExcelWH(300, 300, pic.Width, pic.Height, ref nw, ref nh);

                                pic.Height = nh;
                                pic.Width = nw;
                            }
                        }
                    }
                    // Returns true once the file existed and no exception occurred, even if the
                    // paste added no shapes.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                // Any COM, file or clipboard exception is logged and reported as false.
                LoggerCommon.Instance.Error(e, "Insert Resource Failed");
                return false;
            }
        }

        /// <summary>Deletes the Sub name from the module, if it is there, so that new code under that name can be added.</summary>
        internal static void RemoveProc(Vbe.Interop.CodeModule cm, string name)
        {
            try
            {
                // Deletes the whole procedure, from its start line for its line count; any
                // exception, such as the name not existing, is swallowed, so a missing Sub is a
                // no-op.
                int start = cm.get_ProcStartLine(name, Vbe.Interop.vbext_ProcKind.vbext_pk_Proc);
                cm.DeleteLines(start, cm.get_ProcCountLines(name, Vbe.Interop.vbext_ProcKind.vbext_pk_Proc));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Treats the text as a macro when it holds a fenced code block. It takes the first "Sub
        /// Name" inside the block, makes sure module ydModule1 holds that code, and runs
        /// ydModule1.Name. It returns true whenever a block was found, and false otherwise, so the
        /// caller then parses the text as a table.
        /// </summary>
        bool TestExcelSub(Excel.Application ExcelApp, string strComm)
        {
            bool isSub = false;
            bool isCall = false;
            try
            {
                string name = "";
                string content = "";
                var re = "```vba(.*?)```";
                var vre = "```vb(.*?)```";
                var nameexp = "Sub ([A-Za-z0-9]+)";
                // The vba fence is tried before the vb fence because the vb pattern also matches a
                // vba block, which would leave a stray "a" at the start of the code. Singleline
                // lets the lazy match span lines up to the first closing fence.
                var v = System.Text.RegularExpressions.Regex.Match(strComm, re, System.Text.RegularExpressions.RegexOptions.Singleline);
                var v1 = System.Text.RegularExpressions.Regex.Match(strComm, vre, System.Text.RegularExpressions.RegexOptions.Singleline);
                if (v.Success)
                {
                    content = v.Groups[1].Value;
                    var group = System.Text.RegularExpressions.Regex.Match(content, nameexp, System.Text.RegularExpressions.RegexOptions.Singleline);
                    if (group.Success)
                    {
                        name = group.Groups[1].Value;
                    }
                    isSub = true;
                }
                else if (v1.Success)
                {
                    content = v1.Groups[1].Value;
                    var group = System.Text.RegularExpressions.Regex.Match(content, nameexp, System.Text.RegularExpressions.RegexOptions.Singleline);
                    if (group.Success)
                    {
                        name = group.Groups[1].Value;
                    }
                    isSub = true;
                }
                if (!isSub)
                    return false;
                // isCall is set only after the project is obtained. If reaching VBProject throws,
                // the catch sees only isSub and reports "1".
                var pj = ExcelApp.ActiveWorkbook.VBProject;
                isCall = true;
                string mkname = "ydModule1";
                Vbe.Interop.VBComponent tempmk = null;
                foreach (Vbe.Interop.VBComponent mk in pj.VBComponents)
                {
                    if (mk.Name == mkname)
                    {
                        tempmk = mk;
                        break;
                    }
                }
                var call = mkname + "." + name;
                // Cache hit: the same code was added earlier under this call name and the module
                // still exists, so the macro is run without being re-added.
                if (m_mapti.ContainsKey(call) && tempmk != null && m_mapti[call] == content)
                {
                    ExcelApp.Run(call);
                }
                else
                {
                    // A missing module is created and renamed. An existing module first loses any
                    // procedure of the same name, so re-adding does not leave two definitions of
                    // one Sub.
                    if (tempmk == null)
                    {
                        tempmk = pj.VBComponents.Add(Vbe.Interop.vbext_ComponentType.vbext_ct_StdModule);
                        tempmk.Name = mkname;
                        tempmk.CodeModule.AddFromString(content);
                    }
                    else
                    {
                        RemoveProc(tempmk.CodeModule, name);
                        tempmk.CodeModule.AddFromString(content);
                    }
                    ExcelApp.Run(call);
                    try
                    {
                        // The cache is updated only after Run returns. If the macro throws, the
                        // entry is not written, and the next call re-adds the code.
                        m_mapti[call] = content;
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception e)
            {
                // As in Word: "1" when the project could not be reached, "2" when the macro failed.
                if (isCall)
                {
                    // "2" means the macro could not be added or run; in both tip cases the text
                    // still counts as handled and true is returned.
                    m_TipDelegate?.Invoke("2");
                    return true;
                }
                else if (isSub)
                {
                    m_TipDelegate?.Invoke("1");
                    return true;
                }
            }
            // Reached only when an exception came before a code block was recognised.
            return false;
        }

        /// <summary>
        /// 插入文本
        /// </summary>
        /// <param name="ExcelApp"></param>
        /// <param name="mapti"></param>
        /// <param name="strComm"></param>
        /// <returns></returns>
        public Boolean ExcelInsertTxtClp(Excel.Application ExcelApp, ref Dictionary<string, string> mapti, string strComm)
        {
            try
            {
                // Shares the caller's dictionary object so that TestExcelSub's cache updates are
                // visible to the caller.
                m_mapti = mapti;
                //执行vba代码
                if (this.TestExcelSub(ExcelApp, strComm))
                    return true;

                //判断是不是表格行 |AA|BB|CC|\r\n
                string patternMenu = @"^\|(.+)\|$";//匹配以|开头和结尾的行
                //开始解析表格格式
                if (strComm.Contains("\r\n"))
                    strComm = strComm.Replace("\r\n", "\n");
                // CRLF is normalised to LF and the text is split, dropping blank lines, so each
                // entry is one candidate row.
                string[] strV = strComm.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                var isMulTi = false;
                int MaxCols = 1;
                int lineNo = 0;
                bool WithHeader = false;
                List<string[]> realItems = new List<string[]>();
                foreach (var vitem in strV)
                {
                    var nitem = vitem;
                    // A row must begin and end with a pipe; the captured inner text is split into
                    // cells.
                    var matchMeus = System.Text.RegularExpressions.Regex.Match(nitem, patternMenu);
                    if (matchMeus.Success)
                    {
                        lineNo++;
                        // A second table line containing "|--" is the header separator. It is
                        // skipped and flags the header, so "|A|B|", "|--|--|", "|1|2|" give two
                        // rows, [A,B] and [1,2], with a header.
                        if (lineNo == 2 && nitem.Contains("|--"))
                        {
                            WithHeader = true;
                        }
                        else
                        {
                            //拆分单元格
                            string[] newV = matchMeus.Groups[1].Value.Trim().Split('|').Select(c => c.Trim()).ToArray();
                            // Holds the cell count of the most recently parsed row, and this value
                            // sets the header width below.
                            MaxCols = newV.Count();
                            realItems.Add(newV);
                            isMulTi = true;
                        }
                    }
                }
                //实现插入表格数据
                Excel.Worksheet ActiveSheet = ExcelApp.ActiveWorkbook.ActiveSheet;
                // Cells[row, col] is relative to the selection's top-left cell and may reach past
                // the selection, so the table is written starting at that cell.
                Excel.Range rangeV = ExcelApp.ActiveWindow.Selection;
                int row = 1;
                int col = 1;
                foreach (var vitem in realItems)
                {
                    col = 1;
                    foreach (var citem in vitem)
                    {
                        rangeV.Cells[row, col] = citem;
                        col++;
                    }
                    row++;
                }
                if (WithHeader)
                {
                    // The header style covers the first written row, MaxCols cells wide: bold
                    // white text on light gray.
                    Excel.Range headRange = rangeV.Offset[0, 0].Resize[1, MaxCols];
                    headRange.Font.Bold = true;
                    headRange.Interior.Color = Excel.XlRgbColor.rgbLightGray;
                    headRange.Font.Color = Excel.XlRgbColor.rgbWhite;
                }
                // When no row matched, the table loop above wrote nothing, and the raw text is
                // pasted through the clipboard instead, which is then cleared.
                if (!isMulTi)
                {

                    Clipboard.SetDataObject(strComm);
                    Excel.Worksheet workSheet = GetWorkSheet(ExcelApp);
                    workSheet.Paste();
                    Clipboard.Clear();
                }
            }
            catch (Exception e)
            {

            }
            // Every path, including a caught exception, returns true.
            return true;
        }

        /// <summary>
        /// 插入图片
        /// </summary>
        /// <param name="ExcelApp"></param>
        /// <param name="picturePath"></param>
        /// <returns></returns>
        public Boolean ExcelInsertPicture(Excel.Application ExcelApp, string picturePath)
        {
            try
            {
                Excel.Worksheet workSheet = null;
                Excel.Range oRng = null;
                int Col = 1;
                int Row = 1;
                // With no active cell the picture is anchored at row 1, column 1 of the active
                // sheet.
                if (ExcelApp.ActiveCell != null)
                {
                    Col = ExcelApp.ActiveCell.Column;
                    Row = ExcelApp.ActiveCell.Row;
                }
                oRng = (Excel.Range)ExcelApp.Cells[Row, Col];
                if (File.Exists(picturePath))
                {
                    workSheet = GetWorkSheet(ExcelApp);
                    oRng.Select();
                    float pictureLeft = Convert.ToSingle(oRng.Left);
                    float pictureTop = Convert.ToSingle(oRng.Top);
                    float pictureWidth  = (float)0.0;
                    float pictureHeight = (float)0.0;

                    var fileInfo = new FileInfo(picturePath);
                    System.Windows.Size size;
                    // Extensions containing "svg" or "icon" get a fixed 100x100 size; other images
                    // are measured from the file.
                    if (fileInfo.Extension.ToLower().Contains("svg") || fileInfo.Extension.ToLower().Contains("icon"))
                    {
                        size = new System.Windows.Size(100, 100);
                    }
                    else
                    {
                        size = BitmapCommon.GetImageSizeFromFilePath(picturePath);
                    }
                    // Oversized images are scaled into a 300 box, so 1200x800 becomes 150x100,
                    // while 200x100 is kept as is.
                    GetExcelWH(300,300, (float)size.Width, (float)size.Height,ref pictureWidth,ref pictureHeight);

                    // LinkToFile false and SaveWithDocument true embed a copy of the image rather
                    // than linking to the path.
                    workSheet.Shapes.AddPicture(picturePath, Office.Core.MsoTriState.msoFalse, Office.Core.MsoTriState.msoTrue, pictureLeft, pictureTop, pictureWidth, pictureHeight);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                LoggerCommon.Instance.Error(e, "Failed To Insert Picture");
                return false;
            }
        }

        /// <summary>
        /// 以文件为模板新建工作簿
        /// </summary>
        /// <param name="ExcelApp"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public Boolean OpenExcelFile(Excel.Application ExcelApp, string path)
        {
            // Workbooks.Add with a path creates a new workbook based on the file instead of
            // opening the file itself.
            if (System.IO.File.Exists(path))
            {
                try
                {
                    var fileInfo = new FileInfo(path);
                    // Substring checks accept any extension containing "xls", such as .xls, .xlsx
                    // or .xlsm.
                    if (fileInfo.Extension.ToLower().Contains("xlsx") || fileInfo.Extension.ToLower().Contains("xls"))
                    {
                        try
                        {
                            // An exception from Add is swallowed, so true is returned once the
                            // extension check passes.
                            ExcelApp.Workbooks.Add(path);
                        }catch(Exception e) { }
                        return true;
                    }
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Scales an mw x mh size into an sw x sh box and returns it through nw and nh. Only the
        /// longer side is tested: when it exceeds the box it becomes half the box, and the other
        /// side keeps the aspect ratio. For example, 100x400 in a 300 box gives nh 150 and nw 37.5.
        /// Sizes already within the box are kept unchanged.
        /// </summary>
        public void GetExcelWH(float sw, float sh, float mw, float mh, ref float nw, ref float nh)
        {
            // A square has a ratio of exactly 1, so it takes the height branch.
            if (mw / mh > 1)
            {
                if (mw / sw > 1)
                {
                    nw = sw / 2;
                    nh = nw * (mh / mw);
                }
                else
                {
                    nw = mw;
                    nh = mh;
                }
            }
            else
            {
                if (mh / sh > 1)
                {
                    nh = sh / 2;
                    nw = nh * (mw / mh);
                }
                else
                {
                    nw = mw;
                    nh = mh;
                }
            }
        }
    }
}
