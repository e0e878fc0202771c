using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    /// <summary>
    /// 指定区域: while it is shown, each selection in the sheet is written into its box as an
    /// absolute address. OK hands the address to stringEvent, Cancel raises CancelEvent; both hide
    /// the dialog so that it can be shown again.
    /// </summary>
    public class SpecifyAreaDlg : Form
    {
        private Excel.Application _excelApp;
        public stringEventHandler stringEvent;
        public CalceEventHandler CancelEvent;
        private System.ComponentModel.IContainer components = null;
        private Label label_txt;
        private TextBox textBox1;
        private Button okBtn;
        private Button cancelBtn;

        public SpecifyAreaDlg(Excel.Application excelApp)
        {
            InitializeComponent();
            _excelApp = excelApp;
            _excelApp.SheetSelectionChange += SheetSelectionChange;
        }

        /// <summary>
        /// Starts from the current selection.
        /// </summary>
        internal void InitData()
        {
            Excel.Range rng = _excelApp.Selection as Excel.Range;
            textBox1.Text = rng == null ? "" : rng.Address[1, 1, Excel.XlReferenceStyle.xlA1];
        }

        private void SpecifyAreaDlg_Load(object sender, EventArgs e)
        {
            TopMost = true;
        }

        private void SheetSelectionChange(object Sh, Excel.Range Target)
        {
            textBox1.Text = Target.Address[1, 1, Excel.XlReferenceStyle.xlA1];
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            stringEvent?.Invoke(textBox1.Text);
            this.Hide();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            CancelEvent?.Invoke();
            this.Hide();
        }

        private void SpecifyAreaDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the title bar counts as Cancel, and the dialog stays for the next use.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                cancelBtn_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _excelApp.SheetSelectionChange -= SheetSelectionChange;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_txt = new Label();
            this.textBox1 = new TextBox();
            this.okBtn = new Button();
            this.cancelBtn = new Button();
            this.SuspendLayout();
            // 
            // label_txt
            // 
            this.label_txt.AutoSize = true;
            this.label_txt.Location = new System.Drawing.Point(13, 17);
            this.label_txt.Name = "label_txt";
            this.label_txt.Size = new System.Drawing.Size(245, 12);
            this.label_txt.TabIndex = 0;
            this.label_txt.Text = "请选择区域";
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
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(179, 77);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // SpecifyAreaDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 112);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label_txt);
            this.Name = "SpecifyAreaDlg";
            this.Text = "指定区域";
            this.Load += new EventHandler(this.SpecifyAreaDlg_Load);
            this.FormClosing += new FormClosingEventHandler(this.SpecifyAreaDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public delegate void stringEventHandler(string str);

        public delegate void CalceEventHandler();
    }
}
