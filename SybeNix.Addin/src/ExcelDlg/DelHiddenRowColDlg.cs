/*
 * Removes hidden rows, hidden columns or both from Excel, over a scope chosen in a small
 * fixed-size dialog. The OK handler turns the two check boxes into a mode code and the checked
 * radio button into one or more ranges. It passes each range to DelHiddenRowCol, which walks the
 * range from the last index back to the first and deletes the hidden rows or columns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SybeNix.Addin.ExcelDlg
{
    public class DelHiddenRowColDlg : Form
    {
        /// <summary>
        /// Excel instance given by the caller. Every selection, sheet and workbook the dialog works
        /// on is reached through it.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application _excelApp;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btn_OK;
        private Button btn_Cancel;
        private RadioButton rBtn_Opened_All_Sheet;
        private RadioButton rBtn_CurSheet;
        private RadioButton rBtn_CurTable;
        private RadioButton rBtn_Sel;
        private CheckBox checkBox_Col;
        private CheckBox checkBox_Row;

        public DelHiddenRowColDlg(Microsoft.Office.Interop.Excel.Application excelApp)
        {
            InitializeComponent();
            this.Load += new EventHandler(this.Form1_Load);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;//固定窗体大小  
            this.MaximizeBox = false;//隐藏最大化按钮
            this.MinimizeBox = false;//隐藏最小化按钮
            _excelApp = excelApp;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Keeps the dialog above the Excel window while it is shown.
            this.TopMost = true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Excel.Range range = null;
            // Mode code: 0 deletes nothing, 1 rows, 2 columns, 3 both. With both boxes ticked the
            // value goes 0, then 1, then 3.
            int nHidden = 0;
            if (checkBox_Row.Checked)
                nHidden = 1;
            if (checkBox_Col.Checked)
            {
                if (nHidden == 1)
                    nHidden = 3;
                else
                    nHidden = 2;
            }
            if (rBtn_Sel.Checked)
            {
                // The cast gives null when the selection is not a cell range, and the handler then
                // returns without closing the dialog.
                var cell = _excelApp.Selection as Microsoft.Office.Interop.Excel.Range;
                if (cell == null)
                    return;
                range = cell;
                DelHiddenRowCol(cell, nHidden);
            }
            if (rBtn_CurTable.Checked)
            {
                var sheet = (Microsoft.Office.Interop.Excel.Worksheet)_excelApp.ActiveSheet;
                if (sheet == null)
                    return;
                // UsedRange holds every row and column of the sheet that has content.
                range = sheet.UsedRange;
                DelHiddenRowCol(range, nHidden);
            }
            if (rBtn_CurSheet.Checked)
            {
                var book = _excelApp.ActiveWorkbook;
                if (book == null)
                    return;
                // This option covers every worksheet of the active workbook.
                foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in book.Worksheets)
                {
                    range = sheet.UsedRange;
                    DelHiddenRowCol(range, nHidden);
                }
            }
            if (rBtn_Opened_All_Sheet.Checked)
            {
                // Goes through every sheet of every open workbook, not only the active one.
                foreach (Microsoft.Office.Interop.Excel.Workbook book in _excelApp.Workbooks)
                {
                    foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in book.Worksheets)
                    {
                        range = sheet.UsedRange;
                        DelHiddenRowCol(range, nHidden);
                    }
                }
            }
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Indices are relative to the range, so for a used range starting at sheet row 3, Rows[1]
        /// is sheet row 3. Even so, the whole sheet row or column is deleted, not just the part
        /// inside the range.
        /// </summary>
        void DelHiddenRowCol(Microsoft.Office.Interop.Excel.Range range, int nHidden)
        {
            _excelApp.ScreenUpdating = false;
            if (nHidden == 1 || nHidden == 3)
            {

                // Counting down keeps the unvisited indices valid. Deleting row 4 of 5 shifts only
                // row 5, which was already checked.
                for (int i = range.Rows.Count; i >= 1; --i)
                {
                    try
                    {
                        if (range.Rows[i].Hidden)
                        {
                            range.Rows[i].EntireRow.Delete();
                        }
                    }
                    catch (Exception)
                    {
                        // A row that throws is skipped, and the loop goes on with the row before
                        // it.
                        continue;
                    }
                }
            }
            if (nHidden == 2 || nHidden == 3)
            {

                for (int j = range.Columns.Count; j >= 1; --j)
                {
                    try
                    {
                        if (range.Columns[j].Hidden)
                            range.Columns[j].EntireColumn.Delete();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            _excelApp.ScreenUpdating = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With the defaults set here (the active sheet's used range and columns only), pressing OK
        /// at once runs mode 2 on that sheet.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.rBtn_Sel = new RadioButton();
            this.rBtn_CurTable = new RadioButton();
            this.rBtn_CurSheet = new RadioButton();
            this.rBtn_Opened_All_Sheet = new RadioButton();
            this.checkBox_Col = new CheckBox();
            this.checkBox_Row = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rBtn_Opened_All_Sheet);
            this.groupBox1.Controls.Add(this.rBtn_CurSheet);
            this.groupBox1.Controls.Add(this.rBtn_CurTable);
            this.groupBox1.Controls.Add(this.rBtn_Sel);
            this.groupBox1.Location = new Point(11, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(363, 54);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "范围";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox_Row);
            this.groupBox2.Controls.Add(this.checkBox_Col);
            this.groupBox2.Location = new Point(12, 57);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(362, 74);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "删除选项";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(43, 147);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new Point(262, 147);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // rBtn_Sel
            // 
            this.rBtn_Sel.AutoSize = true;
            this.rBtn_Sel.Location = new Point(16, 25);
            this.rBtn_Sel.Name = "rBtn_Sel";
            this.rBtn_Sel.Size = new Size(47, 16);
            this.rBtn_Sel.TabIndex = 0;
            this.rBtn_Sel.Text = "选区";
            this.rBtn_Sel.UseVisualStyleBackColor = true;
            // 
            // rBtn_CurTable
            // 
            this.rBtn_CurTable.AutoSize = true;
            this.rBtn_CurTable.Checked = true;
            this.rBtn_CurTable.Location = new Point(75, 25);
            this.rBtn_CurTable.Name = "rBtn_CurTable";
            this.rBtn_CurTable.Size = new Size(59, 16);
            this.rBtn_CurTable.TabIndex = 0;
            this.rBtn_CurTable.TabStop = true;
            this.rBtn_CurTable.Text = "当前表";
            this.rBtn_CurTable.UseVisualStyleBackColor = true;
            // 
            // rBtn_CurSheet
            // 
            this.rBtn_CurSheet.AutoSize = true;
            this.rBtn_CurSheet.Location = new Point(140, 25);
            this.rBtn_CurSheet.Name = "rBtn_CurSheet";
            this.rBtn_CurSheet.Size = new Size(83, 16);
            this.rBtn_CurSheet.TabIndex = 0;
            this.rBtn_CurSheet.Text = "当前工作薄";
            this.rBtn_CurSheet.UseVisualStyleBackColor = true;
            // 
            // rBtn_Opened_All_Sheet
            // 
            this.rBtn_Opened_All_Sheet.AutoSize = true;
            this.rBtn_Opened_All_Sheet.Location = new Point(229, 25);
            this.rBtn_Opened_All_Sheet.Name = "rBtn_Opened_All_Sheet";
            this.rBtn_Opened_All_Sheet.Size = new Size(131, 16);
            this.rBtn_Opened_All_Sheet.TabIndex = 0;
            this.rBtn_Opened_All_Sheet.Text = "已打开的所有工作薄";
            this.rBtn_Opened_All_Sheet.UseVisualStyleBackColor = true;
            // 
            // checkBox_Col
            // 
            this.checkBox_Col.AutoSize = true;
            this.checkBox_Col.Checked = true;
            this.checkBox_Col.CheckState = CheckState.Checked;
            this.checkBox_Col.Location = new Point(228, 36);
            this.checkBox_Col.Name = "checkBox_Col";
            this.checkBox_Col.Size = new Size(60, 16);
            this.checkBox_Col.TabIndex = 1;
            this.checkBox_Col.Text = "隐藏列";
            this.checkBox_Col.UseVisualStyleBackColor = true;
            // 
            // checkBox_Row
            // 
            this.checkBox_Row.AutoSize = true;
            this.checkBox_Row.Location = new Point(46, 36);
            this.checkBox_Row.Name = "checkBox_Row";
            this.checkBox_Row.Size = new Size(60, 16);
            this.checkBox_Row.TabIndex = 1;
            this.checkBox_Row.Text = "隐藏行";
            this.checkBox_Row.UseVisualStyleBackColor = true;
            // 
            // DelHiddenRowColDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(383, 183);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "DelHiddenRowColDlg";
            this.Text = "删除隐藏行/列";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
