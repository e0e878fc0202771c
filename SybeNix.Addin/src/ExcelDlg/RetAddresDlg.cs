/*
 * Shows a small always-on-top dialog that tracks the user's Excel selection and reports its
 * address back to the caller. The constructor hooks the application's selection-change event, so
 * each new selection rewrites the read-only text box. OK passes the text box contents to
 * `stringEvent`, and Cancel raises `cancelEventHandler`; both hide the form rather than close it.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    public class RetAddresDlg : Form
    {
        protected Excel.Application _excelApp;
        public stringEventHandler stringEvent;
        public CalceEventHandler cancelEventHandler;
        private System.ComponentModel.IContainer components;
        private Label label_txt;
        protected TextBox textBox1;
        private Button okBtn;
        private Button cancelBtn;

        public RetAddresDlg(Excel.Application excelApp)
        {
            InitializeComponent();
            _excelApp = excelApp;
            // The subscription is made once, here, so the text box follows every selection change
            // while this instance exists, including while it is hidden.
            _excelApp.SheetSelectionChange += SheetSelectionChange;
        }

        private void RetAddresDlg_Load(object sender, EventArgs e)
        {
            // Keeps the dialog above other windows so it stays visible while the user clicks cells
            // in the workbook.
            TopMost = true;
        }

        private void SheetSelectionChange(object Sh, Excel.Range Target)
        {
            // Both absolute flags are set, so selecting B3 gives "$B$3" and dragging over A1 to C4
            // gives "$A$1:$C$4".
            textBox1.Text = Target.Address[1, 1, Excel.XlReferenceStyle.xlA1];
        }

        internal void SetTitle(string str)
        {
            this.Text = str;
        }

        internal void SetTxt(string str)
        {
            label_txt.Text = str;
        }


        private void okBtn_Click(object sender, EventArgs e)
        {
            var strText = textBox1.Text;
            // The caller must attach a handler to receive the address; with none attached, OK only
            // hides the dialog.
            stringEvent?.Invoke(strText);
            // Hiding keeps the instance alive, so it can be shown again without rebuilding it.
            this.Hide();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            cancelEventHandler?.Invoke();
            this.Hide();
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
            this.label_txt.Text = "请选择存放结果的区域(只选一个单元格即可)";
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
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // RetAddresDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 112);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label_txt);
            this.Name = "RetAddresDlg";
            this.Text = "确定目标地址";
            this.Load += new EventHandler(this.RetAddresDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public delegate void stringEventHandler(string str);

        public delegate void CalceEventHandler();
    }
}
