/*
 * Hosts a small always-on-top WinForms dialog over an Excel application that works on the values
 * in the current selection, comparing cells by their string form. SelectData counts how often each
 * value occurs. The user then picks a destination cell, whose address the selection-change handler
 * copies into the read-only text box. OK writes a two-column table of the distinct values and
 * their counts starting at that cell. NoColorFillRepeat and ClearRepeat act directly on the
 * selection: one fills repeated values with colours, the other blanks every repeat after a value's
 * first cell. All three rebuild the shared values and mapTemp fields from scratch, and closing
 * only hides the form, so one instance and its Excel event hook stay alive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    public class UniqueValueDlg : Form
    {
        Microsoft.Office.Interop.Excel.Application _excelApp;
        /// <summary>
        /// Distinct cell values as strings, in row-major order of first appearance; okBtn_Click
        /// writes them out in this order.
        /// </summary>
        List<string> values = new List<string>();
        /// <summary>
        /// Occurrence count per value string. SelectData and NoColorFillRepeat store full counts
        /// here, while ClearRepeat only marks values as seen with 1.
        /// </summary>
        Dictionary<string, int> mapTemp = new Dictionary<string, int>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Button cancelBtn;

        public UniqueValueDlg(Microsoft.Office.Interop.Excel.Application excelApp)
        {
            InitializeComponent();
            _excelApp = excelApp;
            // The text box follows every selection change in Excel for as long as the dialog
            // lives, hidden or not; this is how a destination address reaches the form before OK.
            _excelApp.SheetSelectionChange += SheetSelectionChange;
            Closing += Form1_Closing;
        }

        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding instead keeps this instance, its gathered data and
            // the Excel event subscription usable the next time it is shown.
            e.Cancel = true;
            Hide();
        }

        private void UniqueValueDlg_Load(object sender, EventArgs e)
        {
            TopMost = true;
        }

        /// <summary>
        /// Turns a 1-based column number into letters: 28 becomes nc 27, n0 1, n1 1, so one "A"
        /// prefix plus "B" gives "AB". An input below 1 makes n1 negative and the indexer throws.
        /// </summary>
        private string TestAConv(int nc)
        {
            var strChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            nc--;
            int n0 = nc / 26;
            int n1 = nc % 26;
            string s = "";
            for (var i = 0; i < n0; ++i)
            {
                s += "A";
            }
            char c = strChars[n1];
            s += c.ToString();
            return s;

        }

        private void SheetSelectionChange(object Sh, Microsoft.Office.Interop.Excel.Range Target)
        {
            // Shows the new selection's address in A1 style; okBtn_Click only checks that this
            // text is non-empty and then writes at the live selection, not at this string.
            textBox1.Text = Target.Address[Type.Missing, Type.Missing,
                Microsoft.Office.Interop.Excel.XlReferenceStyle.xlA1,
                Type.Missing, Type.Missing];
        }
        /// <summary>
        /// Makes two row-major passes over the selection. The first pass counts values and gives a
        /// value the next palette colour the moment it is seen a second time. The second pass
        /// paints every cell whose value got a colour, first occurrence included. For A, B, A, C,
        /// B, A is filled red and B green, while C keeps its fill.
        /// </summary>
        internal void NoColorFillRepeat()
        {
            Range objRange = _excelApp.Selection as Range;
            if (objRange == null)
            {
                return;
            }
            values.Clear();
            mapTemp.Clear();
            // Twenty fill colours in assignment order; once nIndex reaches the end of the list,
            // further repeated values get no colour and keep their fill.
            List<Color> objListColor = new List<Color>();
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#FF0000"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#01E601"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#0101E6"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#E6E601"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#E601E6"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#01E6E6"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#740101"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#740505"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741010"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741515"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741520"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741525"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741530"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741535"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741540"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741545"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741550"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741555"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741560"));
            objListColor.Add(System.Drawing.ColorTranslator.FromHtml("#741565"));



            Dictionary<string, Color> map = new Dictionary<string, Color>();
            int nRowCount = objRange.Rows.Count;
            int nColumnCount = objRange.Columns.Count;
            int nIndex = 0;
            for (int i = 1; i <= nRowCount; i++)
            {
                for (int j = 1; j <= nColumnCount; j++)
                {
                    Microsoft.Office.Interop.Excel.Range objRangeTemp = objRange.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
                    // Empty cells have a null Value and are skipped; other cells are keyed by
                    // ToString, so a number and text with the same digits count as one value.
                    if (objRangeTemp != null && objRangeTemp.Value != null)
                    {
                        if (mapTemp.ContainsKey(objRangeTemp.Value.ToString()))
                        {
                            mapTemp[objRangeTemp.Value.ToString()] += 1;
                            if (!map.ContainsKey(objRangeTemp.Value.ToString()) && nIndex < objListColor.Count)
                            {
                                map[objRangeTemp.Value.ToString()] = objListColor[nIndex];
                                nIndex++;
                            }
                        }
                        else
                        {
                            mapTemp[objRangeTemp.Value.ToString()] = 1;
                            values.Add(objRangeTemp.Value.ToString());
                        }
                    }
                }
            }


            // Painting needs a second pass because a value's earlier cells were visited before it
            // was known to repeat.
            for (int i = 1; i <= nRowCount; i++)
            {
                for (int j = 1; j <= nColumnCount; j++)
                {
                    Microsoft.Office.Interop.Excel.Range objRangeTemp = objRange.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
                    if (objRangeTemp != null)
                    {
                        if (objRangeTemp.Value != null)
                        {
                            if (map.ContainsKey(objRangeTemp.Value.ToString()))
                            {
                                // Excel's Interior.Color takes an OLE colour integer, hence ToOle.
                                objRangeTemp.Interior.Color = ColorTranslator.ToOle(map[objRangeTemp.Value.ToString()]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps each value's first cell in row-major order and sets every later cell with the same
        /// string form to an empty string; for A, B, A, A the last two cells become empty.
        /// </summary>
        internal void ClearRepeat()
        {
            Range objRange = _excelApp.Selection as Range;
            if (objRange == null)
            {
                return;
            }
            values.Clear();
            mapTemp.Clear();
            int nRowCount = objRange.Rows.Count;
            int nColumnCount = objRange.Columns.Count;
            for (int i = 1; i <= nRowCount; i++)
            {
                for (int j = 1; j <= nColumnCount; j++)
                {
                    Microsoft.Office.Interop.Excel.Range objRangeTemp = objRange.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
                    if (objRangeTemp != null && objRangeTemp.Value != null)
                    {
                        if (mapTemp.ContainsKey(objRangeTemp.Value.ToString()))
                        {
                            objRangeTemp.Value = "";
                        }
                        else
                        {
                            mapTemp[objRangeTemp.Value.ToString()] = 1;
                            values.Add(objRangeTemp.Value.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the current selection into values and mapTemp and clears the text box, so OK does
        /// nothing until the user selects a destination. Returns true, with state untouched, when
        /// the selection is not a cell range, and false after counting.
        /// </summary>
        internal bool SelectData()
        {
            Range objRange = _excelApp.Selection as Range;
            if (objRange == null)
            {
                return true;
            }
            values.Clear();
            mapTemp.Clear();
            textBox1.Text = "";
            int nRowCount = objRange.Rows.Count;
            int nColumnCount = objRange.Columns.Count;
            for (int i = 1; i <= nRowCount; i++)
            {
                for (int j = 1; j <= nColumnCount; j++)
                {
                    Microsoft.Office.Interop.Excel.Range objRangeTemp = objRange.Cells[i, j] as Microsoft.Office.Interop.Excel.Range;
                    if (objRangeTemp != null && objRangeTemp.Value != null)
                    {
                        if (mapTemp.ContainsKey(objRangeTemp.Value.ToString()))
                        {
                            mapTemp[objRangeTemp.Value.ToString()] += 1;
                        }
                        else
                        {
                            mapTemp[objRangeTemp.Value.ToString()] = 1;
                            values.Add(objRangeTemp.Value.ToString());
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the table at the top-left of the current selection. Row 1 holds two coloured,
        /// bordered header cells, then each entry of values gets a row with the value in column 1
        /// and its mapTemp count in column 2. Cells indexes relative to the selection and may run
        /// past it, so one selected cell is enough; with three distinct values the table fills rows
        /// 1 to 4 of two columns.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == "")
            {
                return;
            }
            Range objRange = _excelApp.Selection as Range;
            if (objRange == null)
            {
                return;
            }
            List<string> emgText = new List<string> { "数据", "次数" };
            for (int i = 1; i <= emgText.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Range objRangecCellTemp = objRange.Cells[1, i] as Microsoft.Office.Interop.Excel.Range;
                objRangecCellTemp.Value = emgText[i - 1];
                objRangecCellTemp.Interior.Color = ColorTranslator.ToOle(System.Drawing.ColorTranslator.FromHtml("#00B0F0"));
                objRangecCellTemp.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                objRangecCellTemp.Borders.Color = ColorTranslator.ToOle(Color.Black);
            }
            for (int i = 0; i < values.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Range objRangecCellTemp = objRange.Cells[i + 2, 1] as Microsoft.Office.Interop.Excel.Range;
                objRangecCellTemp.Value = values[i];
                objRangecCellTemp.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                objRangecCellTemp.Borders.Color = ColorTranslator.ToOle(Color.Black);
                Microsoft.Office.Interop.Excel.Range objRangecCellTemp1 = objRange.Cells[i + 2, 2] as Microsoft.Office.Interop.Excel.Range;
                // Every entry in values was added together with its mapTemp key, so this lookup
                // finds it.
                int nCount = mapTemp[values[i]];
                objRangecCellTemp1.Value = nCount;
                objRangecCellTemp1.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                objRangecCellTemp1.Borders.Color = ColorTranslator.ToOle(Color.Black);
            }
            // Hides rather than closes, keeping the instance reusable as the Closing handler does.
            Hide();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Releases designer components only on explicit disposal, then disposes the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label, the read-only address box and the two buttons, and wires their Click
        /// handlers and the form's Load handler, which sets TopMost.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择存放结果的区域(只选一个单元格即可)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(15, 44);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(243, 21);
            this.textBox1.TabIndex = 1;
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(98, 77);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "确定";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(179, 77);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // UniqueValueDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 112);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Name = "UniqueValueDlg";
            this.Text = "确定目标地址";
            this.Load += new System.EventHandler(this.UniqueValueDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
