/*
 * Adds three in-place edits on the current Excel selection: payslip rows built from a one-row
 * header, gray shading of alternate rows, and stripping of line breaks, tabs and invisible spaces
 * from cell text. Each turns screen updating off during the edit and back on whether or not an
 * exception is thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        /// <summary>
        /// 生成工资条 (i-1)*2+2+i （非两行表头）
        /// </summary>
        internal void BuildPayCheck()
        {
            var rg = _excelApp.Selection as Range;

            if (rg == null)
                return;

            // The selection is the header row, so a multi-row selection is refused with a message,
            // and a single cell is skipped by the next check.
            if (rg.Rows.Count > 1)
            {
                MessageBox.Show("仅支持一行的标题栏 生成工资条", "友情提示");
                return;
            }

            if (rg != null && rg.Cells.Count > 1)
            {
                var rowCount = rg.Rows.Count;
                var columnCount = rg.Columns.Count;
                var firstRow = rg.Row;
                var firstColumn = rg.Column;

                Worksheet sheet = _excelApp.ActiveSheet;

                try
                {
                    // Stepping two rows skips the data row that stays under the original header
                    // and lands on the next data row. Example: header in row 1 and data in rows 2
                    // to 4 become header, data, blank, header copy, data, blank, header copy, data
                    // in rows 1 to 8, and the loop stops when row 10 is empty.
                    var addNum = 2;

                    _excelApp.ScreenUpdating = false;

                    while (true)
                    {
                        //跳转1行空行 
                        // row = row + 2 : 向下插入一新行，再下移一行
                        firstRow = firstRow + addNum;

                        Range currentRowRg = sheet.Rows[firstRow];

                        // 当前行(目标行)第一个单元格
                        Range currentRowcell = currentRowRg.Cells[1, firstColumn];

                        //如果当前单元格的值为空则退出循环 停止复制
                        var isEmpty = currentRowcell.Value == null;
                        // The loop ends at the first row whose cell under the header's first
                        // column is empty, so a blank key cell inside the data also stops it.
                        if (isEmpty)
                        {
                            break;
                        }

                        if (isEmpty || Convert.ToString(currentRowcell.Value) == "")
                        {
                            break;
                        }

                        //创建一个工作行
                        currentRowRg.RowHeight = 10;

                        //添加一行
                        currentRowRg.Insert(XlInsertShiftDirection.xlShiftDown, Type.Missing);
                        sheet.Rows.AutoFit();

                        //移动一行
                        firstRow += 1;

                        //创建工资单新工资行
                        Range newRgAddRef = sheet.Rows[firstRow];
                        // Both inserts happen above the same data row, pushing it down twice: the
                        // first leaves a spacer row, the second a row for the header copy.
                        newRgAddRef.Insert(XlInsertShiftDirection.xlShiftDown, Type.Missing);

                        //在新表头插入原表头
                        for (int i = 1; i <= columnCount; i++)
                        {
                            try
                            {
                                // Only values are copied, not formats or formulas; header cell i
                                // goes to column firstColumn + i - 1 so the copy lines up with the
                                // original header.
                                var value = rg.Cells[1, i].Value;
                                var pastePos = newRgAddRef.Cells[1, firstColumn + i - 1];
                                pastePos.Value = value;
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                    }

                    _excelApp.ScreenUpdating = true;
                }
                catch (Exception e)
                {
                    _excelApp.ScreenUpdating = true;
                }
            }
        }

        internal void SepRowIndication()
        {
            var select = _excelApp.Selection as Range;

            if (select == null)
                return;

            try
            {
                _excelApp.ScreenUpdating = false;

                for (var i = 1; i <= select.Rows.Count; i++)
                {
                    // Only the 1st, 3rd, 5th and later odd rows of the selection are shaded; even
                    // rows keep their existing fill.
                    if ((i % 2) != 0)
                    {
                        Range row = select.Rows[i];
                        // ColorTranslator.ToOle gives the OLE colour number that Excel's
                        // Interior.Color expects.
                        row.Interior.Color = ColorTranslator.ToOle(Color.LightGray);
                    }
                }

                _excelApp.ScreenUpdating = true;
            }
            catch (Exception e)
            {
                _excelApp.ScreenUpdating = true;
            }
        }

        /// <summary>
        /// 清除干扰符号
        /// </summary>
        internal void ClearInterferenceSymbol()
        {
            var select = _excelApp.Selection as Range;

            if (select == null)
                return;

            try
            {
                _excelApp.ScreenUpdating = false;

                // Removes carriage returns, line feeds, tabs, zero-width spaces and non-breaking
                // spaces; ordinary spaces are kept.
                foreach (Range cell in select.Cells)
                {
                    // Non-empty cells are written back as text, so numbers and dates become
                    // strings. Null values stay null, and formula cells keep their formulas.
                    if (!cell.HasFormula)
                        cell.Value = cell.Value?.ToString().Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace("\u200B", "")
                            .Replace("\u00A0", "");
                }

                _excelApp.ScreenUpdating = true;
            }
            catch (Exception e)
            {
                _excelApp.ScreenUpdating = true;
            }
        }
    }
}
