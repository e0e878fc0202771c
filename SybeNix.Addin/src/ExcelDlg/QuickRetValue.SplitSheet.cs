/*
 * Splits a block of columns on the active sheet into new sheets, one for each non-empty header
 * cell in the selection's first row. The sheets are added after the active sheet in header order
 * and named by the header text. Each new sheet gets the columns to the left of the selection,
 * copied row by row from the header row. It also gets one data column, placed at the selection's
 * own column index. Screen updating is off while this runs.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;

namespace SybeNix.Addin.ExcelDlg
{
    partial class QuickRetValue
    {
        /// <summary>
        /// 函数：
        ///     SplitWorksSheetHori();
        /// 功能：
        ///     窗口内拆分工作表（横向）
        /// </summary>     
        internal void SplitWorksSheetHori()
        {
            Range selectedRange = _excelApp.Selection as Range;
            if (selectedRange == null)
                return;

            int iNumCol = selectedRange.Column;
            // Columns, not cells, so a selection that takes in data rows scans only its own
            // header cells.
            int iNumSize = selectedRange.Columns.Count;
            int iFirstRow = selectedRange.Row;

            // Width of each split in columns. With 1, every sheet takes exactly one source column,
            // and the header scan and the column stepping below use the same step.
            int iSubWorkSheetSize = 1;


            Worksheet activeSheet = _excelApp.ActiveSheet;


            List<Worksheet> listWs = new List<Worksheet>();
            List<string> listColumnName = new List<string>();

            _excelApp.ScreenUpdating = false;

            Workbook workbook = _excelApp.ActiveWorkbook;
            try
            {
                Worksheet workSheet;

                for (int k = iNumCol; k < iNumCol + iNumSize; k += iSubWorkSheetSize)
                {
                    Range range = _excelApp.Cells[iFirstRow, k];
                    if (null != range.Value)
                    {
                        listColumnName.Add(range.Value2.ToString());
                    }
                }

                workSheet = (Worksheet)_excelApp.ActiveSheet;
                for (int i = 0; i < listColumnName.Count; i++)
                {
                    // Each sheet is added after the one made just before it, so sheet order
                    // follows header order. For example, headers in C2 and E2 with D2 empty give
                    // two sheets.
                    Worksheet newWs = (Worksheet)workbook.Worksheets.Add(
                         Type.Missing, workSheet, Type.Missing, Type.Missing);

                    // A name Excel rejects, such as a duplicate, throws and ends the loop, and the
                    // catch keeps the sheets made so far.
                    newWs.Name = listColumnName[i];
                    workSheet = newWs;

                    listWs.Add(newWs);
                }

            }
            catch (Exception)
            {
                // After a failure, updating is restored and the method goes on with whatever
                // sheets were created.
                _excelApp.ScreenUpdating = true;
            }

            // Adding sheets makes each new one active. Switching back matters because every later
            // read through _excelApp.Cells goes to the active sheet.
            activeSheet.Activate();

            int iCurrentCol = iNumCol;
            foreach (Worksheet ws in listWs)
            {
                // Caps the copy of the left-hand columns at 1000 rows. Setting count to 0 ends the
                // outer loop at the first empty cell in columns 1 to iNumCol - 1.
                int count = 1000;

                iFirstRow = selectedRange.Row;
                while (count > 0)
                {
                    for (int k = 1; k < iNumCol; k++)
                    {
                        var range = _excelApp.Cells[iFirstRow, k];
                        if (null != range.Value)
                        {
                            ws.Cells[iFirstRow, k] = range;
                        }
                        else
                        {
                            count = 0;
                            break;
                        }
                    }
                    iFirstRow++;

                    count--;

                }

                iFirstRow = selectedRange.Row;

                // Empty header cells made no sheet, so their columns are passed over.
                while (null == _excelApp.Cells[iFirstRow, iCurrentCol].Value)
                {
                    iCurrentCol++;
                }

                if (iSubWorkSheetSize >= 1)
                {
                    count = 1000;
                    // Unlike the loop above, an empty cell here ends only the current row, so all
                    // 1000 rows from the header row are visited. In the example, the second
                    // sheet's pass skips D and copies E2 down to E1001 into column C.
                    while (count > 0)
                    {
                        int k = iNumCol;

                        int iColWithEmpty = iCurrentCol;
                        for (int j = 1; j <= iSubWorkSheetSize; j++)
                        {
                            var range = _excelApp.Cells[iFirstRow, iColWithEmpty];
                            if (null == range.Value)
                            {
                                break;
                            }

                            ws.Cells[iFirstRow, k] = range;

                            k++;
                            iColWithEmpty++;
                        }

                        iFirstRow++;
                        count--;
                    }

                    // Moves to the next source column for the next sheet.
                    iCurrentCol += iSubWorkSheetSize;
                }
                else
                {
                    // Copies one column down from the header row into column iNumCol, stopping at
                    // the first empty cell.
                    while (true)
                    {
                        var range = _excelApp.Cells[iFirstRow, iCurrentCol];
                        if (null != range.Value)
                        {
                            ws.Cells[iFirstRow, iNumCol] = range;
                            iFirstRow++;
                        }
                        else
                        {
                            break;
                        }

                    }

                    iCurrentCol += 1;
                }

            }

            _excelApp.ScreenUpdating = true;
        }


        private void RemoveInvisibleCharacters(Range cell)
        {
            // Reads the cell as text, passes it through RemoveMiddleSpaces and writes the result
            // back. An empty cell makes ToString throw.
            cell.Value = RemoveMiddleSpaces(cell.Value.ToString());

        }

        private void RemoveMiddleSpaces(Range cell)
        {
            // Same pattern, but reads Value2, which gives dates as serial numbers and currency as
            // plain doubles, and applies RemoveInvisibleCharacters.
            cell.Value = RemoveInvisibleCharacters(cell.Value2.ToString());
        }
    }
}
