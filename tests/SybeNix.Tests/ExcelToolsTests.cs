using SybeNix.Addin.ExcelDlg;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Tests
{
    /// <summary>
    /// The Excel tools of the ribbon, each run through ExcelMgrRun.FuncRun as AppController runs a
    /// click, on a stand-in workbook; a dialog's work through its OK handler.
    /// </summary>
    public class ExcelToolsTests
    {
        private readonly Excel.Application app = new Excel.Application();
        private readonly ExcelMgrRun run = new ExcelMgrRun();

        public ExcelToolsTests()
        {
            app.Workbooks.Add();
            run.BindInitData();
        }

        private Excel.Worksheet Sheet => (Excel.Worksheet)app.ActiveSheet;

        private Excel.Range R(string address) => Sheet.get_Range(address);

        /// <summary>Fills cells from address: rows of values, each row a column array.</summary>
        private void Fill(string address, params object[][] rows)
        {
            Excel.Range first = R(address);
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null)
                        first.Cells[r + 1, c + 1].Value = rows[r][c];
        }

        private void Click(string selection, string id)
        {
            R(selection).Select();
            Assert.True(run.FuncRun(id, app));
        }

        private string Selected => ((Excel.Range)app.Selection).get_Address(false, false);

        /// <summary>Runs a test body on an STA thread of its own, as the host's UI thread runs the add-in.</summary>
        private static void Sta(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>The dialog a button opened, with its private controls and handlers at hand.</summary>
        private static T Dlg<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        private static void Set(Form form, string control, object value)
        {
            object c = form.GetType().GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            if (c is TextBox box) box.Text = (string)value; else if (c is CheckBox check) check.Checked = (bool)value; else ((RadioButton)c).Checked = (bool)value;
        }

        private static void Press(Form form, string handler)
        {
            // A handler may stand in a base dialog (SpecifyAreaDlg is a RetAddresDlg).
            Type type = form.GetType();
            while (type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            type.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Theory]
        [InlineData("rbtn_QuNumber", "苹果12kg", "苹果kg")]
        [InlineData("adxRBtn_DelStartSpace", "  a b ", "a b ")]
        [InlineData("adxRBtn_DelMidSpace", "  a  b ", "  ab ")]
        [InlineData("adxRBtn_DelTailSpace", "  a b ", "  a b")]
        [InlineData("adxRBtn_Del_InVisibleChar", "a\tb\u200Bc", "abc")]
        [InlineData("adxRBtn_ClearInterferenceSymbol", "a\r\nb\u00A0c", "abc")]
        public void TextToolsCleanTextAndGoOnPastNumbers(string id, string text, string expected)
        {
            Fill("A1", new object[] { 12.5 }, new object[] { text }, new object[] { "=A2" });
            Click("A1:A3", id);
            Assert.Equal(expected, R("A2").Value);
            // A formula cell keeps its formula.
            Assert.Equal("=A2", R("A3").Formula);
        }

        [Theory]
        [InlineData("rbtn_DelSpaces_Cell_Up", "c")]
        [InlineData("rbtn_DelSpaces_Cell", "b")]
        public void BlankCellsAreDeletedUpOrLeft(string id, string expected)
        {
            Fill("A1", new object[] { "a", "x" }, new object[] { null, "b" }, new object[] { "c", "y" });
            Click("A1:B3", id);
            Assert.Equal(expected, R("A2").Value);
        }

        [Fact]
        public void SubtotalsGoIntoTheBlanksInRed()
        {
            Fill("B1", new object[] { 1 }, new object[] { 2 }, new object[] { null }, new object[] { 3 }, new object[] { 4 });
            Click("B1:B7", "adxRBtn_SapceCell_Down");
            Assert.Equal("=SUM($B$1:$B$2)", R("B3").Formula);
            Assert.Equal("=SUM($B$3,$B$6)", R("B7").Formula);
            Assert.Equal(10.0, R("B7").Value);
            Assert.Equal(255.0, R("B6").Interior.Color);
            Fill("D2", new object[] { 1 }, new object[] { 2 }, new object[] { null }, new object[] { 3 });
            Click("D1:D5", "adxRBtn_SapceCell_Up");
            Assert.Equal("=SUM($D$5:$D$5)", R("D4").Formula);
            Assert.Equal("=SUM($D$3:$D$2)", R("D1").Formula);
        }

        [Fact]
        public void PrintAndOnePageFit()
        {
            Fill("A1", new object[] { "a", "bbbbbbbbbbbbbbbbbbbb" }, new object[] { 1, 2 });
            Click("A1", "adxRBtn_SinglePagePrintOpti");
            Assert.Equal<object>(false, Sheet.PageSetup.Zoom);
            Assert.Equal("$A$1:$B$2", Sheet.PageSetup.PrintArea);
            Assert.True(R("B1").ColumnWidth > 20);
            Click("A1", "rbtn_Print_current_Page");
            Assert.Equal(new[] { app.ActiveWorkbook.Name + "!Sheet1" }, app.Printed.ToArray());
        }

        [Fact]
        public void BatchPrintPrintsTheWorkbooksOfTheActiveWorkbooksFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "exceltools-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Fill("A1", new object[] { "a" });
            app.ActiveWorkbook.SaveAs(Path.Combine(dir, "one.xlsx"));
            TextWriter console = Console.Out;
            StringWriter printer = new StringWriter();
            Console.SetOut(printer);
            try
            {
                // The files print in a new (hidden) Excel; under Mono, ReleaseComObject then refuses the
                // stand-in's workbook, which is no COM object.
                Assert.Throws<ArgumentException>(() => Click("A1", "afxrBtn_BatchPrintFile"));
            }
            finally
            {
                Console.SetOut(console);
                Directory.Delete(dir, true);
            }
            Assert.StartsWith("printer: one.xlsx!Sheet1", printer.ToString());
        }

        [Fact]
        public void HiddenRowsAndColumnsInTheSelectionAreShown()
        {
            Sheet.Rows[2].Hidden = true;
            Sheet.Columns[2].Hidden = true;
            Sheet.Rows[5].Hidden = true;
            Click("A1:C3", "adxRBtn_DisHiddenRowCol");
            Assert.False(Sheet.Rows[2].Hidden);
            Assert.False(Sheet.Columns[2].Hidden);
            Assert.True(Sheet.Rows[5].Hidden);
        }

        [Fact]
        public void DatesBecomeLunarOrUnified()
        {
            Fill("A1", new object[] { new DateTime(2024, 2, 10) }, new object[] { "到期 2023/1/22" }, new object[] { 7 });
            Click("A1:A3", "adxRBtn_Gregorian_Conv_LunarCalendar");
            Assert.Equal("2024年1月1日", R("B1").Value);
            Assert.Equal("2023年1月1日", R("B2").Value);
            Assert.Null(R("B3").Value);
            Click("A1:A2", "adxRBtn_UnifiedDateConv");
            Assert.Equal("2024年2月10日", R("A1").Value);
            // The date is unified where it stands in the text.
            Assert.Equal("到期 2023年1月22日", R("A2").Value);
            // Date-shaped digits that are no date give no result, stay as they are, and the cells after them are still converted.
            Fill("A5", new object[] { "2023-13-40" }, new object[] { "2023/1/22" });
            Click("A5:A6", "adxRBtn_Gregorian_Conv_LunarCalendar");
            Assert.Equal(new object[] { null, "2023年1月1日" }, new object[] { R("B5").Value, R("B6").Value });
            Click("A5:A6", "adxRBtn_UnifiedDateConv");
            Assert.Equal(new object[] { "2023-13-40", "2023年1月22日" }, new object[] { R("A5").Value, R("A6").Value });
        }

        [Fact]
        public void PaySlipsAndBandedRows()
        {
            Fill("A1", new object[] { "姓名", 2024 }, new object[] { "张三", 5 }, new object[] { "李四", 6 });
            Click("A1:B1", "adxRBtn_Batch_Build_PayCheck");
            Assert.Equal(new object[] { "张三", null, "姓名", 2024.0, "李四", null }, new object[] { R("A2").Value, R("A3").Value, R("A4").Value, R("B4").Value, R("A5").Value, R("A6").Value });
            Click("A1:B3", "adxRBtn_SepRow_Indecation");
            Assert.Equal(13882323.0, R("B3").Interior.Color);
            Assert.Equal(16777215.0, R("B2").Interior.Color);
            // A header that starts right of column A: its own first column ends the run and takes the copies.
            Fill("E10", new object[] { "姓名", 2024 }, new object[] { "王五", 7 }, new object[] { "赵六", 8 });
            Click("E10:F10", "adxRBtn_Batch_Build_PayCheck");
            Assert.Equal(new object[] { "姓名", 2024.0, "赵六" }, new object[] { R("E13").Value, R("F13").Value, R("E14").Value });
        }

        [Fact]
        public void EqualCellMarkingFollowsTheCheckBox()
        {
            Fill("A1", new object[] { 5, "x" }, new object[] { "x", 5 });
            QuickRetValue quick = new QuickRetValue();
            quick.setExeclApp(app);
            quick.IndicationEqualCell(true);
            R("B1").Select();
            Assert.Equal("B1,A2", Selected);
            quick.IndicationEqualCell(false);
            R("A1").Select();
            Assert.Equal("A1", Selected);
        }

        [Fact]
        public void InvertSelectionAndDeleteKeepingFormulas()
        {
            Fill("A1", new object[] { 1, 2 }, new object[] { "=A1+B1", null });
            Click("A1", "adxRBtn_ReverseSelection");
            Assert.Equal("B1,A2", Selected);
            Click("A1:B2", "adxRBtn_DelCellKeepFormula");
            Assert.Null(R("A1").Value);
            Assert.Equal("=A1+B1", R("A2").Formula);
        }

        [Fact]
        public void QrCodesGoRightOfEachRow()
        {
            Sta(() =>
            {
                Fill("A1", new object[] { "a", 1 }, new object[] { "b", 2 });
                Click("A1:B2", "adxRBtn_SelCont2dCode");
                Assert.Equal(2, Sheet.Shapes.Count);
                Assert.True(R("C1").RowHeight > 15);
            });
        }

        [Fact]
        public void SplitSheetMakesASheetPerHeader()
        {
            Fill("A1", new object[] { "id", "名称", 2024 }, new object[] { 1, "a", 10 }, new object[] { 2, "b", 20 });
            Click("B1:C1", "adxRbtn_SplitWorksSheetHori");
            Excel.Worksheet year = app.ActiveWorkbook.Worksheets["2024"];
            Assert.Equal(new object[] { "id", 2024.0, 2.0, 20.0 }, new object[] { year.Cells[1, 1].Value, year.Cells[1, 2].Value, year.Cells[3, 1].Value, year.Cells[3, 2].Value });
            Assert.Equal("a", app.ActiveWorkbook.Worksheets["名称"].Cells[2, 2].Value);
            // Header and data rows selected, with an empty header between: a sheet for each filled header in the
            // selection, each with its own column, and none for the header right of it.
            app.Workbooks.Add();
            Fill("A1", new object[] { "id", "名称", null, 2025, "备注" }, new object[] { 1, "a", "-", 30, "x" });
            Click("B1:D2", "adxRbtn_SplitWorksSheetHori");
            Assert.Equal(3, app.ActiveWorkbook.Worksheets.Count);
            Assert.Equal(30.0, app.ActiveWorkbook.Worksheets["2025"].Cells[2, 2].Value);
        }

        [Fact]
        public void RepeatsAreCountedColouredAndCleared()
        {
            Sta(() =>
            {
                Fill("A1", new object[] { "x", 3 }, new object[] { "y", 3 }, new object[] { "x", null });
                Click("A1:B3", "adxRibbonButton_RepeatNum");
                R("D1").Select();
                Press(Dlg<UniqueValueDlg>(), "okBtn_Click");
                Assert.Equal(new object[] { "数据", "x", "3", "y" }, new object[] { R("D1").Value, R("D2").Value, R("D3").Value?.ToString(), R("D4").Value });
                Assert.Equal(new object[] { 2.0, 2.0, 1.0 }, new object[] { R("E2").Value, R("E3").Value, R("E4").Value });
                Click("A1:B3", "adxRibbonButton_NoColor_FillRepeat");
                Assert.Equal(255.0, R("B2").Interior.Color);
                Assert.Equal(R("A1").Interior.Color, R("A3").Interior.Color);
                Assert.NotEqual(R("A1").Interior.Color, R("B1").Interior.Color);
                Assert.Equal(16777215.0, R("A2").Interior.Color);
                Click("A1:B3", "adxRBtn_Clear_Repeat");
                Assert.Null(R("A3").Value);
                Assert.Null(R("B2").Value);
                Assert.Equal("x", R("A1").Value);
                Dlg<UniqueValueDlg>().Dispose();
            });
        }

        [Fact]
        public void EncryptThenDecryptTheSelection()
        {
            Sta(() =>
            {
                Fill("A1", new object[] { "秘密", 42 });
                Click("A1:B1", "adxRibbonButton_En_De");
                Set(Dlg<EnDecryptedDlg>(), "txtbox_Key", "abcd1234");
                Press(Dlg<EnDecryptedDlg>(), "btn_OK_Click");
                Assert.NotEqual("秘密", R("A1").Value);
                Assert.Equal(65535.0, R("B1").Interior.Color);
                Click("A1:B1", "adxRibbonButton_En_De");
                string secret = R("A1").Value;
                Set(Dlg<EnDecryptedDlg>(), "txtbox_Key", "wxyz9876");
                Set(Dlg<EnDecryptedDlg>(), "radioButton_De", true);
                Press(Dlg<EnDecryptedDlg>(), "btn_OK_Click");
                Assert.Equal(secret, R("A1").Value);
                Click("A1:B1", "adxRibbonButton_En_De");
                Set(Dlg<EnDecryptedDlg>(), "txtbox_Key", "abcd1234");
                Set(Dlg<EnDecryptedDlg>(), "radioButton_De", true);
                Press(Dlg<EnDecryptedDlg>(), "btn_OK_Click");
                Assert.Equal("秘密", R("A1").Value);
                Assert.Equal(42.0, R("B1").Value);
            });
        }

        [Fact]
        public void RandomNumbersFillThePickedArea()
        {
            Sta(() =>
            {
                Click("A1", "adxRBtn_Random_Number_Gen");
                RandomNumberGenDlg dlg = Dlg<RandomNumberGenDlg>();
                Press(dlg, "btnselRegion_Click");
                SpecifyAreaDlg picker = Dlg<SpecifyAreaDlg>();
                picker.Close();
                Assert.True(dlg.Visible);
                Press(dlg, "btnselRegion_Click");
                Assert.True(picker.Visible);
                R("B2:C4").Select();
                Press(picker, "okBtn_Click");
                Assert.Equal("$B$2:$C$4", ((TextBox)typeof(RandomNumberGenDlg).GetField("tBox_Address", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).Text);
                Set(dlg, "tBox_StartValue", "9");
                Set(dlg, "tBox_EndValue", "1");
                Press(dlg, "btn_OK_Click");
                Assert.True(dlg.Visible);
                Set(dlg, "tBox_StartValue", "1");
                Set(dlg, "tBox_EndValue", "100");
                Press(dlg, "btn_OK_Click");
                double[] values = Enumerable.Range(2, 3).SelectMany(r => new[] { (double)R("B" + r).Value, (double)R("C" + r).Value }).ToArray();
                Assert.Equal(6, values.Distinct().Count());
                Assert.All(values, v => Assert.InRange(v, 1, 99));
                picker.Dispose();
            });
        }

        [Fact]
        public void HiddenRowsAndColumnsAreDeletedFromTheSheet()
        {
            Sta(() =>
            {
                Fill("A1", new object[] { 1, 2, 3 }, new object[] { 4, 5, 6 }, new object[] { 7, 8, 9 });
                Sheet.Rows[2].Hidden = true;
                Sheet.Columns[3].Hidden = true;
                Click("A1", "adxRBtn_DelHiddenRowCol");
                Set(Dlg<DelHiddenRowColDlg>(), "checkBox_Row", true);
                Press(Dlg<DelHiddenRowColDlg>(), "btn_OK_Click");
                Assert.Equal("$A$1:$B$2", Sheet.UsedRange.get_Address());
                Assert.Equal(7.0, R("A2").Value);
                Assert.False(Sheet.Rows[2].Hidden);
            });
        }

        [Fact]
        public void TextIsSplitIntoColumns()
        {
            Sta(() =>
            {
                Fill("A1", new object[] { 12 }, new object[] { "a;b;c" });
                Click("A1:A2", "adxRBtn_TxtSplitCol");
                Set(Dlg<TxtSplitColDlg>(), "checkBox_Semicolon", true);
                Press(Dlg<TxtSplitColDlg>(), "btn_OK_Click");
                Assert.Equal(new object[] { 12.0, "a", "b", "c" }, new object[] { R("B1").Value, R("B2").Value, R("C2").Value, R("D2").Value });
            });
        }

        [Fact]
        public void TypeConversionTurnsTextIntoNumbers()
        {
            Sta(() =>
            {
                R("A1").NumberFormat = "@";
                Fill("A1", new object[] { "12" }, new object[] { "ab" });
                R("A1:A2").Select();
                ConvGenTxt dlg = new ConvGenTxt(app);
                Assert.False(dlg.TipDlg());
                Press(dlg, "okBtn_Click");
                Assert.Equal(12.0, R("A1").Value);
                Assert.Equal("ab", R("A2").Value);
                dlg.Dispose();
            });
        }
    }
}
