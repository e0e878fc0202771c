using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    /// <summary>
    /// 类型转换: turns the selected cells' values into text, or text that reads as a number into
    /// numbers. Closing only hides the dialog, so the one instance is shown again.
    /// </summary>
    public class ConvGenTxt : Form
    {
        private Excel.Application _excelApp;
        private IContainer components = null;
        private RadioButton radioToNumber;
        private RadioButton radioToText;
        private Button okBtn;
        private Button cancelBtn;

        public ConvGenTxt(Excel.Application excelApp)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            _excelApp = excelApp;
        }

        /// <summary>
        /// True when there is nothing to convert: no cell range is selected, or all its cells are
        /// blank.
        /// </summary>
        internal bool TipDlg()
        {
            // A selection that is not a cell range, such as a shape, gives null here.
            Excel.Range range = _excelApp.Selection as Excel.Range;
            if (range == null)
            {
                return true;
            }
            foreach (Excel.Range cell in range)
            {
                if (cell.Value != null && cell.Value.ToString() != "")
                {
                    return false;
                }
            }
            return true;
        }

        private void Convert(bool toText)
        {
            Excel.Range range = _excelApp.Selection as Excel.Range;
            if (range == null)
            {
                return;
            }
            // Screen updates are off during the loop, and finally turns them back on even if a
            // cell write throws.
            _excelApp.ScreenUpdating = false;
            try
            {
                foreach (Excel.Range cell in range)
                {
                    // Blank cells are skipped, so their number format is left as it was.
                    if (cell.Value == null || cell.Value.ToString() == "")
                    {
                        continue;
                    }
                    string text = cell.Value.ToString();
                    double number;
                    if (toText)
                    {
                        // The text format "@" is set before the value, so Excel keeps the value as
                        // text instead of reading it as a number again.
                        cell.NumberFormat = "@";
                        cell.Value = text;
                    }
                    else if (double.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    {
                        cell.NumberFormat = "General";
                        cell.Value = number;
                    }
                }
            }
            finally
            {
                _excelApp.ScreenUpdating = true;
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            Convert(radioToText.Checked);
            Hide();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void ConvGenTxt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is cancelled. Other close reasons let the form close and be
            // disposed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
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
            this.radioToNumber = new RadioButton();
            this.radioToText = new RadioButton();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // radioToNumber
            // 
            this.radioToNumber.AutoSize = true;
            this.radioToNumber.Checked = true;
            this.radioToNumber.Location = new System.Drawing.Point(20, 18);
            this.radioToNumber.Name = "radioToNumber";
            this.radioToNumber.TabIndex = 0;
            this.radioToNumber.TabStop = true;
            this.radioToNumber.Text = "文本转数值";
            // 
            // radioToText
            // 
            this.radioToText.AutoSize = true;
            this.radioToText.Location = new System.Drawing.Point(140, 18);
            this.radioToText.Name = "radioToText";
            this.radioToText.TabIndex = 1;
            this.radioToText.Text = "数值转文本";
            // 
            // okBtn
            // 
            this.okBtn.Location = new System.Drawing.Point(98, 55);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 2;
            this.okBtn.Text = "确定";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(179, 55);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // ConvGenTxt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 92);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.radioToText);
            this.Controls.Add(this.radioToNumber);
            this.Name = "ConvGenTxt";
            this.Text = "类型转换";
            this.FormClosing += new FormClosingEventHandler(this.ConvGenTxt_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
