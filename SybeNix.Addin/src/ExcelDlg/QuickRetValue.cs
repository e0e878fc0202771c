/*
 * Helpers that act on the current Excel selection through the Application stored by setExeclApp,
 * so that setter must be called before any other method. SetFunc removes regex matches from
 * constant cells. RemoveSpacesCell deletes blank cells, shifting their neighbours up or to the
 * left. PrintCurPage prints the active sheet.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        private Application _excelApp;

        /// <summary>
        /// Replaces the stored application only when a different instance is passed.
        /// </summary>
        internal void setExeclApp(Application excelApp)
        {
            if (_excelApp != excelApp)
                _excelApp = excelApp;
        }

        /// <summary>
        /// SetFunc - 批量删除选中单元格中与正则表达式匹配的内容
        /// </summary>
        /// <param name="str">正则表达式</param>
        internal void SetFunc(string str)
        {
            // If the selection is not a cell range, the cast yields null and the method returns
            // without changing anything.
            Range range = _excelApp.Selection as Range;
            if (range == null) return;

            int cRow = range.Rows.Count;
            int cCol = range.Columns.Count;
            int nCount = 0;

            // This first pass only counts non-empty cells. With one or none, a hint box is shown
            // and nothing is edited. For example, selecting A1:A3 where only A2 holds a value
            // gives nCount 1.
            for (int row = 1; row <= cRow; row++)
            {
                for (int col = 1; col <= cCol; col++)
                {
                    var cell = range.Cells[row, col] as Range;
                    if (cell != null && cell.Value != null && cell.Value.ToString() != "")
                        nCount++;
                }
            }
            if (nCount <= 1)
            {
                MessageBox.Show("请选择多个非空单元格后再执行工具", "友情提示");
                return;
            }
            // 关闭屏幕刷新
            _excelApp.ScreenUpdating = false;

            for (int row = 1; row <= cRow; row++)
            {
                for (int col = 1; col <= cCol; col++)
                {
                    var cell = range.Cells[row, col] as Range;
                    // Cells with formulas are skipped so the formula is not replaced by text.
                    // Every other non-empty cell is written back as a string with every match of
                    // str removed.
                    if (cell != null && cell.Value != null && cell.Value.ToString() != "" && !cell.HasFormula)
                        cell.Value = Regex.Replace(cell.Value.ToString(), str, "");
                }
            }

            // 打开屏幕刷新
            _excelApp.ScreenUpdating = true;
        }

        internal void RemoveSpacesCell(bool bUp)
        {
            Range range = _excelApp.Selection as Range;
            if (range == null) return;

            // The cell count of the selection caps the number of scan-and-delete passes, so a
            // 3-cell selection gets at most 3.
            int count = range.Count;
            bool bValue;

            do
            {
                bValue = false;

                // This scan stops at the first blank cell it finds. Only then does a deletion pass
                // run.
                foreach (Range cell in range)
                {
                    object objValue = cell.Value;
                    if (objValue == null || objValue.ToString() == "" ||
                        String.IsNullOrEmpty(objValue.ToString()))
                    {
                        bValue = true;
                        break;
                    }
                }

                if (bValue)
                {
                    // 关闭屏幕刷新
                    _excelApp.ScreenUpdating = false;
                    // Deleting a cell shifts neighbouring cells into its place. The outer loop
                    // therefore rescans and repeats until no blank cell is found or the pass limit
                    // is reached.
                    foreach (Range cell in range)
                    {
                        object objValue = cell.Value;
                        if (objValue == null || objValue.ToString() == "" ||
                            String.IsNullOrEmpty(objValue.ToString()))
                        {
                            if (bUp)
                                cell.Delete(XlDeleteShiftDirection.xlShiftUp);
                            else
                                cell.Delete(XlDeleteShiftDirection.xlShiftToLeft);
                        }
                    }
                    // 打开屏幕刷新
                    _excelApp.ScreenUpdating = true;
                }
                count--;
            } while (count > 0 && bValue);
        }

        /// <summary>
        /// 打印当前页面
        /// </summary>
        internal void PrintCurPage()
        {
            // Any failure while getting or printing the sheet, including a null curSheet, is
            // caught and ignored without a message.
            try
            {
                Worksheet curSheet = _excelApp.ActiveSheet as Worksheet;
                curSheet.PrintOut();
            }
            catch (Exception)
            {
            }
        }
    }
}
