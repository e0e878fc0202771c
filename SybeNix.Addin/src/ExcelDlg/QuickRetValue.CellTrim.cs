using Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        #region private
        /// <summary>
        /// Removes leading spaces from the cell's value
        /// </summary>
        private static void TrimCellStart(Range cell)
        {
            // Only the space character is trimmed; tabs and other whitespace stay in place.
            cell.Value = cell.Value2.ToString().TrimStart(' ');
        }

        /// <summary>
        /// True when the cell has a value and that value is text
        /// </summary>
        private static bool IsTextCell(Range cell)
        {
            // Value2 returns dates and numbers as doubles, so only real text passes the string
            // check.
            return cell.Value != null && cell.Value2 is string;
        }

        /// <summary>
        /// Removes trailing spaces from the cell's value
        /// </summary>
        private static void TrimCellEnd(Range cell)
        {
            // Only the space character is trimmed; tabs and other whitespace stay in place.
            cell.Value = cell.Value2.ToString().TrimEnd(' ');
        }
        #endregion
    }
}
