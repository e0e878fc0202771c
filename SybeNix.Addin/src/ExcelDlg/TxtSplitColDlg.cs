/*
 * Splits the text in each selected Excel cell on one separator character and writes the pieces
 * into the cells to its right. The OK handler picks the separator from the check boxes and the
 * text box, passes it to `SplitCol`, then closes the dialog. `SplitCol` works on the active sheet
 * and turns screen updating off while it writes.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    public class TxtSplitColDlg : Form
    {
        private Excel.Application _excelApp;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private CheckBox checkBox_Tab;
        private CheckBox checkBox_Semicolon;
        private CheckBox checkBox_Comma;
        private CheckBox checkBox_Space;
        private CheckBox checkBox_Other;
        private TextBox textBox_spli;
        private Button btn_OK;
        private Button btn_Cancel;

        public TxtSplitColDlg(Excel.Application excelApp)
        {
            InitializeComponent();
            // The form is given a fixed border and its maximize and minimize buttons are disabled.
            Load += Form1_Load;

            //防止放大
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            //禁用最大化按钮
            this.MaximizeBox = false;
            //禁用最小化按钮
            this.MinimizeBox = false;
            _excelApp = excelApp;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            TopMost = true;
        }

        private void SplitCol(string strSysbol)
        {
            // If the selection is not a range, such as a selected shape, nothing is written.
            if (!(_excelApp.Selection is Excel.Range curRange))
            {
                return;
            }

            var curSheet = (Excel.Worksheet)_excelApp.ActiveSheet;
            // This avoids a redraw for each cell written.
            _excelApp.ScreenUpdating = false;

            try
            {
                foreach (Excel.Range cell in curRange.Cells)
                {
                    // Empty cells are skipped, and their neighbours are left as they are.
                    if (cell != null && cell.Value != null)
                    {
                        // Only the first character of the separator is used, so "ab" splits on 'a'
                        // alone.
                        var strArray = (cell.Value.ToString()).Split(new[] { strSysbol[0] });
                        // Output starts one column right and leaves the source cell unchanged: B2
                        // "x,y,z" split on ',' writes C2="x", D2="y", E2="z".
                        var colIndex = cell.Column + 1;
                        foreach (string str in strArray)
                        {
                            ((Excel.Range)curSheet.Cells[cell.Row, colIndex]).Value = str;
                            colIndex++;
                        }
                    }
                }
            }

            catch (Exception)
            {
            }

            // This comes after the catch, so screen updating is turned back on even when the loop
            // ends early.
            _excelApp.ScreenUpdating = true;
        }


        private void btn_OK_Click(object sender, EventArgs e)
        {
            var strSybol = textBox_spli.Text;
            // The boxes are checked in order and each checked one overwrites the last, so the last
            // checked wins, and "Other" overrides the rest. With none checked, the text box value
            // is used.
            if (checkBox_Tab.Checked == true)
            {
                strSybol = "\t";
            }

            if (checkBox_Semicolon.Checked == true)
            {
                strSybol = ";";
            }

            if (checkBox_Comma.Checked == true)
            {
                strSybol = ",";
            }

            if (checkBox_Space.Checked == true)
            {
                strSybol = " ";
            }

            if (checkBox_Other.Checked == true)
            {
                var strTxt = textBox_spli.Text;
                // With "Other" checked and the box empty, the method returns and the dialog stays
                // open.
                if (strTxt.Length == 0)
                {
                    return;
                }

                strSybol = strTxt;
            }

            SplitCol(strSybol);
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.checkBox_Tab = new CheckBox();
            this.checkBox_Semicolon = new CheckBox();
            this.checkBox_Comma = new CheckBox();
            this.checkBox_Space = new CheckBox();
            this.checkBox_Other = new CheckBox();
            this.textBox_spli = new TextBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_spli);
            this.groupBox1.Controls.Add(this.checkBox_Other);
            this.groupBox1.Controls.Add(this.checkBox_Space);
            this.groupBox1.Controls.Add(this.checkBox_Comma);
            this.groupBox1.Controls.Add(this.checkBox_Semicolon);
            this.groupBox1.Controls.Add(this.checkBox_Tab);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(137, 143);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "分隔符号";
            // 
            // checkBox_Tab
            // 
            this.checkBox_Tab.AutoSize = true;
            this.checkBox_Tab.Location = new System.Drawing.Point(10, 21);
            this.checkBox_Tab.Name = "checkBox_Tab";
            this.checkBox_Tab.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Tab.TabIndex = 0;
            this.checkBox_Tab.Text = "Tab 键";
            this.checkBox_Tab.UseVisualStyleBackColor = true;
            // 
            // checkBox_Semicolon
            // 
            this.checkBox_Semicolon.AutoSize = true;
            this.checkBox_Semicolon.Location = new System.Drawing.Point(10, 44);
            this.checkBox_Semicolon.Name = "checkBox_Semicolon";
            this.checkBox_Semicolon.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Semicolon.TabIndex = 1;
            this.checkBox_Semicolon.Text = "分号";
            this.checkBox_Semicolon.UseVisualStyleBackColor = true;
            // 
            // checkBox_Comma
            // 
            this.checkBox_Comma.AutoSize = true;
            this.checkBox_Comma.Location = new System.Drawing.Point(10, 66);
            this.checkBox_Comma.Name = "checkBox_Comma";
            this.checkBox_Comma.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Comma.TabIndex = 1;
            this.checkBox_Comma.Text = "逗号";
            this.checkBox_Comma.UseVisualStyleBackColor = true;
            // 
            // checkBox_Space
            // 
            this.checkBox_Space.AutoSize = true;
            this.checkBox_Space.Location = new System.Drawing.Point(10, 88);
            this.checkBox_Space.Name = "checkBox_Space";
            this.checkBox_Space.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Space.TabIndex = 1;
            this.checkBox_Space.Text = "空格";
            this.checkBox_Space.UseVisualStyleBackColor = true;
            // 
            // checkBox_Other
            // 
            this.checkBox_Other.AutoSize = true;
            this.checkBox_Other.Location = new System.Drawing.Point(10, 110);
            this.checkBox_Other.Name = "checkBox_Other";
            this.checkBox_Other.Size = new System.Drawing.Size(48, 16);
            this.checkBox_Other.TabIndex = 1;
            this.checkBox_Other.Text = "其他";
            this.checkBox_Other.UseVisualStyleBackColor = true;
            // 
            // textBox_spli
            // 
            this.textBox_spli.Location = new System.Drawing.Point(65, 108);
            this.textBox_spli.Name = "textBox_spli";
            this.textBox_spli.Size = new System.Drawing.Size(66, 21);
            this.textBox_spli.TabIndex = 2;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(40, 162);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(134, 161);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // TxtSplitColDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(234, 203);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox1);
            this.Name = "TxtSplitColDlg";
            this.Text = "文本分列";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
