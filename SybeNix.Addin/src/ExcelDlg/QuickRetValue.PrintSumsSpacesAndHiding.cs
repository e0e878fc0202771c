/*
 * Commands for an Excel add-in that act on the host application's current selection or its active
 * workbook's folder. One command prints every .xlsx file in that folder. Two commands write
 * subtotal and grand-total SUM formulas into the blank cells of a single selected column, one
 * scanning downward and one upward, and both first run the bTipInfo check. Other commands strip
 * spaces or invisible characters from cell text, and hide or unhide the selection's rows or
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.IO;
using System.Text.RegularExpressions;

namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        /// <summary>
        /// Prints each .xlsx file found beside the active workbook, using a second, hidden Excel
        /// instance so the user's own session is not touched.
        /// </summary>
        internal void BatchPrintExcel()
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            // The folder comes from the host instance (_excelApp), but the files are opened in the
            // new instance.
            string directoryPath = _excelApp.ActiveWorkbook.Path; // 设置Excel文件所在的目录 
            // Only the top folder is searched; subfolders are not.
            string[] excelFiles = Directory.GetFiles(directoryPath, "*.xlsx"); // 获取目录下所有的Excel文件 
            foreach (string file in excelFiles)
            {
                Workbook workbook = excelApp.Workbooks.Open(file); // 打开Excel文件 
                workbook.PrintOut(); // 打印Excel文件的所有工作表 
                // Passing false closes without saving and without a save prompt.
                workbook.Close(false); // 关闭Excel文件 
                // Each workbook's COM reference is released inside the loop so that the second
                // Excel process can exit after Quit.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook); // 释放工作簿对象
            }
            excelApp.Quit();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp); // 释放Excel应用程序对象
        }

        /// <summary>
        /// Converts a 1-based column number to its letters, e.g. 28: modulo 1 gives "B", dividend
        /// becomes 1, modulo 0 gives "A", result "AB". Zero or a negative number returns an empty
        /// string.
        /// </summary>
        private static string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber; // 被除数
            string columnName = String.Empty; // 列名 
            while (dividend > 0)
            {
                // Subtracting 1 first maps 1..26 to A..Z, since the letter system has no zero
                // digit; 26 gives "Z", not "A@".
                int modulo = (dividend - 1) % 26; // 获取列名对26的余数 
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }
            return columnName;
        }
        /// <summary>
        /// Walks the single selected column top to bottom. Rows 1-3 data, 4 blank, 5-6 data, 7 and
        /// 8 blank gives row 4 =SUM($A$1:$A$3), row 7 =SUM($A$5:$A$6) and row 8 =SUM($A$4,$A$7).
        /// </summary>
        internal void SpaceBatchDownSum()
        {
            if (!(_excelApp.Selection is Range oSelect))
            {
                return;
            }

            // Stops here if the selection has more than one column, or has data after its first
            // run of two blank cells.
            if (bTipInfo()) return;

            int rowCount = oSelect.Rows.Count;

            int colCount = oSelect.Columns.Count;

            // Absolute addresses of the subtotal cells written so far; they become the grand-total
            // arguments.
            List<string> SumList = new List<string>();

            List<int> rowIndexList = new List<int>();

            int sumRowY = 0;
            int sumRowY2 = 0;

            // True right after a subtotal is written, so a second blank in a row means the grand
            // total goes here.
            bool bFind2 = false;

            // Stays false until the first data cell, so blanks above the data are skipped.
            bool bFindSpace = false;

            for (int i = 1; i <= colCount; i++)
            {
                for (int j = 1; j <= rowCount; j++)
                {
                    // Cells[j, i] is relative to the selection, but label.Row and label.Column are
                    // sheet positions, so the formulas use sheet addresses.
                    if (oSelect.Cells[j, i] is Range label)
                    {
                        if (label.Value != null)
                        {
                            rowIndexList.Add(label.Row);

                            bFind2 = false;
                            bFindSpace = true;
                        }
                        else
                        {
                            if (bFind2)
                            {
                                //已计算结束 计算汇总结果 

                                string strSum = "";

                                int j1 = 0;

                                // Joins the addresses with commas and no trailing comma.
                                foreach (string item in SumList)
                                {
                                    j1++;

                                    if (j1 == SumList.Count)
                                    {
                                        strSum += item;
                                    }
                                    else
                                    {
                                        strSum = strSum + item + ",";
                                    }
                                }

                                label.Value = "=SUM(" + strSum + ")";

                                label.Interior.Color = ColorTranslator.ToOle(ColorTranslator.FromHtml("#FFFF0000"));
                                // The grand total ends the scan; any cells below are left as they
                                // are.
                                break;
                            }
                            else
                            {
                                if (bFindSpace)
                                {
                                    bFind2 = true;

                                    string colName = GetExcelColumnName(label.Column);

                                    if (rowIndexList.Count > 0)
                                    {
                                        sumRowY = rowIndexList[0];

                                        sumRowY2 = rowIndexList[rowIndexList.Count - 1];
                                    }

                                    // Builds an absolute range, e.g. column 1 with rows 5 and 6
                                    // gives "$A$5:$A$6".
                                    string strSum = string.Format("${0}${1}:${2}${3}", colName, sumRowY, colName, sumRowY2);

                                    label.Value = "=SUM(" + strSum + ")";

                                    label.Interior.Color = ColorTranslator.ToOle(ColorTranslator.FromHtml("#FFFF0000"));

                                    strSum = string.Format("${0}${1}", colName, label.Row);

                                    SumList.Add(strSum);

                                    // Clearing starts the next block's row list, so each subtotal
                                    // covers only the rows since the previous blank.
                                    rowIndexList.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SpaceBatchDownSum, scanning bottom to top so each subtotal lands in the blank
        /// above its block. Rows 1-2 blank, 3-4 data, 5 blank, 6-7 data gives row 5
        /// =SUM($A$7:$A$6), row 2 =SUM($A$4:$A$3) and row 1 =SUM($A$5,$A$2).
        /// </summary>
        internal void SpaceBatchUpSum()
        {
            if (!(_excelApp.Selection is Range oSelect))
            {
                return;
            }

            if (bTipInfo()) return;

            int rowCount = oSelect.Rows.Count;

            int colCount = oSelect.Columns.Count;

            List<string> SumList = new List<string>();

            List<int> rowIndexList = new List<int>();

            int sumRowY = 0;
            int sumRowY2 = 0;

            bool bFind2 = false;

            bool bFindSpace = false;

            for (int i = colCount; i >= 1; i--)
            {
                for (int j = rowCount; j >= 1; j--)
                {
                    if (oSelect.Cells[j, i] is Range label)
                    {
                        if (label.Value != null)
                        {
                            rowIndexList.Add(label.Row);

                            // Here bFindSpace means "the cell below was a subtotal" and bFind2
                            // means data has been seen; the meanings are swapped from the downward
                            // scan.
                            bFindSpace = false;

                            bFind2 = true;
                        }
                        else
                        {
                            if (bFind2)
                            {
                                // A blank directly above a subtotal cell takes the grand total.
                                if (bFindSpace)
                                {
                                    //已计算结束 计算汇总结果 

                                    string strSum = "";

                                    int j1 = 0;

                                    foreach (string item in SumList)
                                    {
                                        j1++;

                                        if (j1 == SumList.Count)
                                        {
                                            strSum += item;
                                        }
                                        else
                                        {
                                            strSum = strSum + item + ",";
                                        }
                                    }

                                    label.Value = "=SUM(" + strSum + ")";

                                    label.Interior.Color = ColorTranslator.ToOle(ColorTranslator.FromHtml("#FFFF0000"));

                                    break;
                                }
                                else
                                {
                                    bFindSpace = true;

                                    string colName = GetExcelColumnName(label.Column);

                                    if (rowIndexList.Count > 0)
                                    {
                                        // Rows were added bottom first, so the range is written
                                        // high-to-low, e.g. "$A$7:$A$6"; Excel treats it as the
                                        // same range.
                                        sumRowY = rowIndexList[0];

                                        sumRowY2 = rowIndexList[rowIndexList.Count - 1];
                                    }

                                    string strSum = string.Format("${0}${1}:${2}${3}", colName, sumRowY, colName, sumRowY2);

                                    label.Value = "=SUM(" + strSum + ")";

                                    label.Interior.Color = ColorTranslator.ToOle(ColorTranslator.FromHtml("#FFFF0000"));

                                    strSum = string.Format("${0}${1}", colName, label.Row);

                                    SumList.Add(strSum);

                                    rowIndexList.Clear();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true, after showing a message box where one applies, when the sum commands must
        /// not run: no range selected, more than one column, or data after the first run of two
        /// blank cells. Otherwise it returns false.
        /// </summary>
        internal bool bTipInfo()
        {
            if (!(_excelApp.Selection is Range oSelect))
            {
                return true;
            }

            int rowCount = oSelect.Rows.Count;

            int colCount = oSelect.Columns.Count;

            if (colCount > 1)
            {
                MessageBox.Show("只能选择一列", "友情提示");
                return true;
            }

            bool bFind = false;

            bool bFindSpace = false;

            int NotSpaceIndex = 0;

            for (int i = 1; i <= colCount; i++)
            {
                for (int j = 1; j <= rowCount; j++)
                {
                    if (oSelect.Cells[j, i] is Range label)
                    {
                        if (label.Value != null)
                        {
                            bFind = false;

                            bFindSpace = true;
                        }
                        else
                        {
                            // A second blank directly after a first one marks the end of the data;
                            // the scan stops there.
                            if (bFind)
                            {
                                //已计算结束 计算汇总结果 
                                break;
                            }
                            else
                            {
                                if (bFindSpace)
                                {
                                    // Remembers the selection-relative index of the most recent
                                    // blank that follows data; after a break it is the first of
                                    // the two blanks.
                                    NotSpaceIndex = j;

                                    bFind = true;
                                }
                            }
                        }
                    }
                }
            }

            // The second pass runs only if the first pass ended on a blank after data, i.e. at a
            // double blank or at a trailing blank.
            if (bFind)
            {
                bFindSpace = false;
                for (int i = 1; i <= colCount; i++)
                {
                    for (int j = 1; j <= rowCount; j++)
                    {
                        // Only cells after the recorded blank are checked; any data there means
                        // more blocks follow the double blank.
                        if (j > NotSpaceIndex)
                        {
                            if (oSelect.Cells[j, i] is Range label)
                            {
                                if (label.Value != null)
                                {
                                    // Logs the sheet row of each cell checked, for tracing.
                                    Trace.WriteLine(string.Format("行:{0} {1}", label.Row, (object)label.Value));
                                    bFindSpace = true;
                                    break;
                                }

                                Trace.WriteLine(string.Format("行:{0} {1}",label.Row, "null")); 
                            }
                        }
                    }
                }
                if (bFindSpace)
                {
                    MessageBox.Show("选区中存在多个连续的空白单元格，不宜使用工具", "友情提示");
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Deletes whitespace runs that have a non-space on both sides; leading and trailing runs
        /// stay. E.g. " a  b c " becomes " abc ".
        /// </summary>
        private string RemoveMiddleSpaces(string input)
        {
            string pattern = @"(?<=\S)\s+(?=\S)";
            string replacement = "";
            return Regex.Replace(input, pattern, replacement);
        }
        private static string RemoveInvisibleCharacters(string input)
        {
            // \p{C} matches Unicode "other" characters, such as control characters like tab and
            // line feed and format characters like zero-width space.
            string pattern = @"[\p{C}]";
            string replacement = "";
            return Regex.Replace(input, pattern, replacement);
        }

        /// <summary>
        /// Removes leading whitespace from each non-empty, non-formula cell in the selection.
        /// </summary>
        internal void DelStartSpace()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            // Empty cells are skipped so they are not written back as text, and formula cells so
            // their formulas stay. ToList takes the cells out of the enumeration before any of them
            // is written.
            oSelect.Cells.OfType<Range>().Where(cell => cell.Value != null && !cell.HasFormula)
                .ToList().ForEach(cell => cell.Value = cell.Value.ToString().TrimStart()); 
        }

        /// <summary>
        /// Same cell filter as DelStartSpace, applying RemoveMiddleSpaces instead.
        /// </summary>
        internal void DelMidSpace()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            oSelect.Cells.OfType<Range>().Where(cell => cell.Value != null && !cell.HasFormula)
                .ToList().ForEach(cell => cell.Value = RemoveMiddleSpaces(cell.Value.ToString()));
        }

        /// <summary>
        /// Same cell filter, removing trailing whitespace.
        /// </summary>
        internal void DelTailSpace()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            oSelect.Cells.OfType<Range>().Where(cell => cell.Value != null && !cell.HasFormula)
                .ToList().ForEach(cell => cell.Value = cell.Value.ToString().TrimEnd());           

        }

        /// <summary>
        /// Same cell filter, removing characters matched by RemoveInvisibleCharacters.
        /// </summary>
        internal void DelInvisibleCharacters()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            oSelect.Cells.OfType<Range>().Where(cell => cell.Value != null && !cell.HasFormula)
                .ToList().ForEach(cell => cell.Value= RemoveInvisibleCharacters(cell.Value.ToString()));

        }

        internal void HiddenSelRow()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            // Re-selects the same range, which also makes its sheet active.
            oSelect.Select();

            // Hides every row that the selection touches, even partly.
            oSelect.EntireRow.Hidden = true;
        }

        internal void DisAllRowHidden()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            // Unhides only the rows inside the selection, so the selection must span the hidden
            // rows (e.g. the rows on both sides) to reveal them.
            oSelect.Rows.Hidden = false; 
        }

        internal void HiddenSelCol()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            oSelect.Select();

            // Hides every column that the selection touches.
            oSelect.EntireColumn.Hidden = true; 
        }

        internal void DisAllColHidden()
        {
            if (!(_excelApp.Selection is Range oSelect)) return;

            // Unhides only the columns inside the selection.
            oSelect.Columns.Hidden = false;
        }
    }
}
