namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        /// <summary>
        /// 标示相同单元格: while ticked, clicking a cell selects every used cell of the sheet that
        /// holds the same value.
        /// </summary>
        internal void IndicationEqualCell(bool bIndication)
        {
            // Detached first, so a second tick does not attach the handler twice.
            _excelApp.SheetSelectionChange -= _excelApp_SheetSelectionChange;
            if (bIndication)
            {
                _excelApp.SheetSelectionChange += _excelApp_SheetSelectionChange;
            }
        }
    }
}
