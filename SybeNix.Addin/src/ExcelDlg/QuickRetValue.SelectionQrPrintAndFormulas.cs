/*
 * Adds worksheet helpers to the partial add-in class. One helper widens a single clicked cell to
 * every used cell holding the same value. Another inverts a selection over the used range's filled
 * cells. A third turns each selected row into a QR picture pasted beside it. The others fit the
 * used range onto one printed page and clear selected constants while leaving formulas. The two
 * selection helpers scan UsedRange cell by cell, collect matches in a list and fold them into one
 * Range with Application.Union before a single Select, and most helpers turn ScreenUpdating off
 * while working and restore it on both the normal and the exception path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    internal partial class QuickRetValue
    {
        /// <summary>
        /// Reacts to a selection change. When exactly one cell is selected, it widens the selection
        /// to every used cell whose value equals that cell's value. Multi-cell selections,
        /// including the one this handler makes itself, return at once.
        /// </summary>
        private void _excelApp_SheetSelectionChange(object Sh, Range Target)
        {
            if (Target.Count != 1)
            {
                return;
            }
            try
            {
                _excelApp.ScreenUpdating = false;
                // Values are compared with Equals, so types must match as well: a cell holding the
                // number 5 does not match one holding the text "5". An empty clicked cell gives
                // null, which no non-null cell equals, so nothing is selected.
                object tarRng = Target.Value;
                Worksheet sheet = (Worksheet)_excelApp.ActiveSheet;
                Range usedRange = sheet.UsedRange;
                List<Range> rngList = new List<Range>();
                foreach (Range item in usedRange)
                {
                    if (item.Value != null && item.Value.Equals(tarRng))
                    {
                        rngList.Add(item);
                    }
                }
                if (rngList.Count > 0)
                {
                    Range rng = rngList[0];
                    // Seeds the union with the first match. The loop then unions that cell with
                    // itself, which leaves the range unchanged, and adds the rest. Union has
                    // thirty parameters through interop, and only two are used here.
                    Range unionRng = sheet.Range[rng, rng];
                    foreach (Range item in rngList)
                    {
                        unionRng = sheet.Application.Union(unionRng, item, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    unionRng.Select();
                }
                _excelApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                // Restores screen updating so that a COM failure during the scan does not leave
                // Excel's display frozen.
                _excelApp.ScreenUpdating = true;
                return;
            }

        }
        /// <summary>
        /// 反向选择。
        /// </summary>
        internal void RevereSelect()
        {
            Range userSelectedRng = _excelApp.Selection as Range;
            if (userSelectedRng == null)
                return;
            try
            {
                Worksheet sheet = _excelApp.ActiveSheet;
                Range usedRange = sheet.UsedRange;
                List<Range> rngList = new List<Range>();
                // Keeps each non-empty used cell whose Address string matches no cell of the
                // user's selection. The selection is walked again for every used cell, so the cost
                // grows with used cells times selected cells. Example: if A1:A3 are filled and A2
                // is selected, A1 and A3 end up selected.
                foreach (Range item in usedRange)
                {
                    if (item.Value != null)
                    {
                        bool flag = false;
                        foreach (Range itemUserSelected in userSelectedRng)
                        {
                            if (item.Address == itemUserSelected.Address)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            rngList.Add(item);
                        }
                    }
                }
                _excelApp.ScreenUpdating = false;
                // If every filled cell was already selected, the list is empty and the user's
                // selection stays as it was.
                if (rngList.Count > 0)
                {
                    Range rng = rngList[0];
                    Range unionRng = sheet.Range[rng, rng];
                    foreach (Range item in rngList)
                    {
                        unionRng = sheet.Application.Union(unionRng, item, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    unionRng.Select();
                }
                _excelApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                _excelApp.ScreenUpdating = true;
                return;
            }
        }
        /// <summary>
        /// 生成二维码。
        /// </summary>
        internal void SelectedBuild2dCode()
        {
            Range userSelectedRng = _excelApp.Selection as Range;
            if (userSelectedRng == null)
                return;
            string suffix = "";//可能需要添加的后缀。
            try
            {
                Worksheet sheet = _excelApp.ActiveSheet;
                int rowCount = userSelectedRng.Rows.Count;
                int columnCount = userSelectedRng.Columns.Count;
                _excelApp.ScreenUpdating = false;
                // Each selection row becomes one QR code. Its cells' values are joined left to
                // right with suffix after each value, so a row holding "AB" and 12 encodes "AB12".
                // Empty cells add nothing, because a null value concatenates as an empty string.
                for (int i = 1; i <= rowCount; i++)
                {
                    string str = "";
                    for (int j = 1; j <= columnCount; j++)
                    {
                        Range rng = userSelectedRng.Cells[i, j] as Range;
                        if (rng != null)
                        {
                            str += rng.Value + suffix;
                        }
                    }
                    // Cells is relative to the selection's top-left cell, so column columnCount +
                    // 1 is the cell just right of the selection. For B2:C3 the codes go to D2 and
                    // D3.
                    Range toRng = userSelectedRng.Cells[i, columnCount + 1] as Range;
                    setPicToCell(str, toRng);
                }
                _excelApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                _excelApp.ScreenUpdating = true;
                return;
            }
        }
        /// <summary>
        /// 把图片加入到单元格中。可以方便的迁移到其它office或wps 的二维码生成器加插件中。
        /// </summary>
        /// <param name="str2DCode">存储二维码的字符串</param>
        /// <param name="targetRange">要存储到的单元格</param>
        private void setPicToCell(string str2DCode, Range targetRange)
        {
            try
            {
                int padding = 0;//边距。
                BarcodeWriter barcodeWriter = new BarcodeWriter
                {
                    Format = BarcodeFormat.QR_CODE,
                    Options = new QrCodeEncodingOptions
                    {
                        CharacterSet = "UTF-8",
                        Height = 100,
                        Width = 100,
                        Margin = 0
                    }
                };
                // With Margin 0 the writer produces a 100 by 100 bitmap with no quiet zone around
                // the code.
                Bitmap bitmap = barcodeWriter.Write(str2DCode);
                MemoryStream tempMem = new MemoryStream();
                bitmap.Save(tempMem, ImageFormat.Png);
                Bitmap img = new Bitmap(tempMem);
                int width = img.Width;
                int height = img.Height;
                // Redraws the reloaded PNG onto a bitmap of the same size that is cleared to
                // white, so the pasted picture has a white background. Padding would offset the
                // code, but it is zero.
                Bitmap tempBmp = new Bitmap(width, height);
                Graphics gItemIMg = Graphics.FromImage(tempBmp);
                gItemIMg.Clear(Color.White);
                gItemIMg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//设置文字输出质量
                gItemIMg.DrawImage(img, padding, padding, img.Width, img.Height);
                Worksheet activeSheet = _excelApp.ActiveSheet;
                DataObject clipData = new DataObject(tempBmp);
                // Mono's clipboard keeps no Bitmap, so the picture goes as PNG as well (Excel pastes either).
                clipData.SetData("PNG", tempMem);
                // Passing true keeps the data on the clipboard after the call. Paste then places
                // the picture with its top-left corner at targetRange.
                Clipboard.SetDataObject(clipData, true);
                activeSheet.Paste(targetRange);
                // Sizes the cell to the picture: a 100-pixel image gives a column width of 100 /
                // 7.5 ≈ 13.3 and a row height of 100 / 1.3333 ≈ 75.
                float columnWidth = (float)(tempBmp.Width / 7.5);
                float rowHeight = (float)(tempBmp.Height / 1.3333);
                targetRange.RowHeight = rowHeight;
                targetRange.ColumnWidth = columnWidth;
            }
            catch (Exception)
            {
                // A failure for one cell is swallowed, so the caller's loop goes on with the next
                // row.
                return;
            }
        }

        #region 当前活动的工作表的页面优化。

        /// <summary>
        /// 在当前活动的工作表内对活动区域，行高，列宽，打印选项进行优化。
        /// </summary>
        internal void SignlePagePrintOpti()
        {
            try
            {
                Worksheet sheet = _excelApp.ActiveSheet;
                _excelApp.ScreenUpdating = false;
                //优化打印，强制在一页内打印已用区域。
                PageSetup pageSetup = sheet.PageSetup;
                // Zoom must be false for FitToPagesWide and FitToPagesTall to apply. With both set
                // to 1, the print area is scaled onto a single page.
                pageSetup.Zoom = false;
                pageSetup.FitToPagesWide = 1;
                pageSetup.FitToPagesTall = 1;
                // The print area takes UsedRange's address before AutoFit runs. AutoFit changes
                // widths and heights, not which cells are in use.
                sheet.PageSetup.PrintArea = sheet.UsedRange.Address;
                //自动调整大小。
                sheet.UsedRange.Columns.AutoFit();
                sheet.UsedRange.Rows.AutoFit();
                _excelApp.ScreenUpdating = true;
            }
            catch (Exception)
            {
                _excelApp.ScreenUpdating = true;
                return;
            }
        }

        #endregion

        /// <summary>
        /// 删除单元格，但保留公式。
        /// </summary>
        internal void DelCellKeepingFormula()
        {
            Range selectedRange = _excelApp.Selection as Range;
            if (selectedRange == null)
                return;
            try
            {
                foreach (Range item in selectedRange)
                {
                    // Only non-empty cells without a formula are cleared. Clear removes formatting
                    // as well as the value, while formula cells keep both.
                    if (item.Value != null)
                    {
                        //有公式则保留。
                        string formula = item.Formula;
                        if (!item.HasFormula)
                        {
                            item.Clear();
                        }
                    }
                }
            }
            catch (Exception)
            {
                //屏蔽一切Excel的异常操作。
            }
        }
    }
}
