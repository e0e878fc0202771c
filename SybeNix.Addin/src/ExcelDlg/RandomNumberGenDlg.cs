/*
 * Fills the currently selected Excel range with random integers drawn between a start and end
 * value typed into the form. The region button hides this form and shows a cached SpecifyAreaDlg;
 * that dialog's cancel event or its string event (handled by eq) brings this form back, and eq
 * copies the selection's address into the address box. OK reads the bounds and two options, writes
 * one value per cell of whatever is selected at that moment rather than the typed address, and
 * then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SybeNix.Addin.ExcelDlg
{
    public class RandomNumberGenDlg : Form
    {
        /// <summary>
        /// Excel application whose Selection is both the range OK writes into and the source of the
        /// address eq displays.
        /// </summary>
        private Excel.Application _excelApp;
        /// <summary>
        /// Created on the first region click and reused after that, so its event handlers are
        /// attached only once.
        /// </summary>
        private SpecifyAreaDlg _specifyAreaDlg = null;

        /// <summary>
        /// Created lazily on first use and kept for the form's lifetime, so later OK clicks
        /// continue the same sequence.
        /// </summary>
        private Random random;

        private IContainer components = null;
        private Label label1;
        private TextBox tBox_Address;
        private Label label2;
        private Label label3;
        private CheckBox checkBox_Zero;
        private TextBox tBox_StartValue;
        private TextBox tBox_EndValue;
        private CheckBox checkBox_Unique;
        private Button btn_Cancel;
        private Button btn_OK;
        private Button btnselRegion;

        public RandomNumberGenDlg(Excel.Application excelApp)
        {
            InitializeComponent();
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            _excelApp = excelApp;
        }

        private void btnselRegion_Click(object sender, EventArgs e)
        {
            // The form stays hidden while the user picks a range in Excel; it reappears through
            // CancelEvent or through eq.
            this.Hide();
            if (_specifyAreaDlg == null)
            {
                _specifyAreaDlg = new SpecifyAreaDlg(_excelApp);
                _specifyAreaDlg.CancelEvent += () =>
                {
                    this.Show();
                };
                _specifyAreaDlg.stringEvent += eq;
            }
            _specifyAreaDlg.InitData();
            _specifyAreaDlg.Show();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string startStr = this.tBox_StartValue.Text;
            string endStr = this.tBox_EndValue.Text;
            // An empty box leaves the form open and writes nothing.
            if (startStr.Length == 0 || endStr.Length == 0)
            {
                return;
            }
            bool bUnique = false;
            bUnique = this.checkBox_Unique.Checked;
            bool bZero = this.checkBox_Zero.Checked;
            int nStart = 0;
            int nEnd = 0;
            // Text that fails to parse leaves 0, so "abc" as the start value gives a range
            // beginning at 0.
            int.TryParse(startStr, out nStart);
            int.TryParse(endStr, out nEnd);
            // Reversed bounds abort without a message; equal bounds pass, and Random.Next then
            // returns that single value for every cell.
            if (nStart > nEnd)
            {
                return;
            }
            Excel.Range rngArea = _excelApp.Selection as Excel.Range;
            if (rngArea == null)
            {
                return;
            }
            // Holds only the numbers written during this click, so uniqueness does not carry over
            // between runs.
            Dictionary<int, int> numDic = new Dictionary<int, int>();
            int nRow = rngArea.Rows.Count;
            int nCol = rngArea.Columns.Count;
            // Walks row by row, left to right; Excel's Cells indices start at 1.
            for (int i = 1; i <= nRow; i++)
            {
                for (int j = 1; j <= nCol; j++)
                {
                    Excel.Range rngCell = rngArea.Cells[i, j] as Excel.Range;
                    if (rngCell == null)
                    {
                        continue;
                    }

                    if (random == null)
                    {
                        // The seed is the tick count cast to int.
                        random = new Random((int)DateTime.UtcNow.Ticks);
                    }

                    // The upper bound is exclusive: 60 and 200 give 60..199.
                    int number = random.Next(nStart, nEnd);
                    if (bUnique)
                    {
                        // Each cell gets up to 10 draws. With start 1 and end 3 only 1 and 2 can
                        // come out, so a third cell finds both taken and, after 10 colliding
                        // draws, gets the message text instead.
                        int k = 10;
                        for (; k > 0; k--)
                        {
                            if (!numDic.ContainsKey(number))
                            {
                                numDic[number] = 1;
                                rngCell.Value = number;
                                break;
                            }
                            number = random.Next(nStart, nEnd);
                        }
                        if (k <= 0)
                        {
                            rngCell.Value = "没有生成出来";
                        }
                        // The checkbox handler clears the zero option whenever unique is checked,
                        // so the two options never both apply.
                        continue;
                    }

                    if(bZero)
                    {
                        rngCell.Value = RemoveLastDigit(number);
                        continue;
                    }
                    rngCell.Value = number;
                }
            }
            this.Close();
        }

        /// <summary>
        /// Integer division truncates toward zero, so 137 gives 130 and -37 gives -30.
        /// </summary>
        private int RemoveLastDigit(int num)
        {
            return (num / 10) * 10;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unchecking unique also switches the zero-digit option on, not just enables it.
        /// </summary>
        private void checkBox_Unique_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_Unique.Checked)
            {
                this.checkBox_Zero.Checked = false;
                this.checkBox_Zero.Enabled = false;
            }
            else
            {
                this.checkBox_Zero.Checked = true;
                this.checkBox_Zero.Enabled = true;
            }
        }

        /// <summary>
        /// Handler for the area dialog's stringEvent; the string argument is ignored, the address
        /// comes from Excel's current selection, and the form stays hidden if that selection is not
        /// a range.
        /// </summary>
        private void eq(string str)
        {
            Excel.Range rng = this._excelApp.Selection as Excel.Range;
            if (rng == null)
            {
                return;
            }
            this.tBox_Address.Text = rng.get_AddressLocal();
            this.Show();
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
            this.label1 = new Label();
            this.tBox_Address = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.checkBox_Zero = new CheckBox();
            this.tBox_StartValue = new TextBox();
            this.tBox_EndValue = new TextBox();
            this.checkBox_Unique = new CheckBox();
            this.btn_Cancel = new Button();
            this.btn_OK = new Button();
            this.btnselRegion = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "存入区域:";
            // 
            // tBox_Address
            // 
            this.tBox_Address.Location = new Point(68, 5);
            this.tBox_Address.Name = "tBox_Address";
            this.tBox_Address.Size = new Size(79, 21);
            this.tBox_Address.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 44);
            this.label2.Name = "label2";
            this.label2.Size = new Size(47, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "起始值:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 69);
            this.label3.Name = "label3";
            this.label3.Size = new Size(47, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "终止值:";
            // 
            // checkBox_Zero
            // 
            this.checkBox_Zero.AutoSize = true;
            this.checkBox_Zero.Enabled = false;
            this.checkBox_Zero.Location = new Point(22, 97);
            this.checkBox_Zero.Name = "checkBox_Zero";
            this.checkBox_Zero.Size = new Size(66, 16);
            this.checkBox_Zero.TabIndex = 4;
            this.checkBox_Zero.Text = "个位为0";
            this.checkBox_Zero.UseVisualStyleBackColor = true;
            // 
            // tBox_StartValue
            // 
            this.tBox_StartValue.Location = new Point(68, 34);
            this.tBox_StartValue.Name = "tBox_StartValue";
            this.tBox_StartValue.Size = new Size(103, 21);
            this.tBox_StartValue.TabIndex = 5;
            this.tBox_StartValue.Text = "60";
            // 
            // tBox_EndValue
            // 
            this.tBox_EndValue.Location = new Point(68, 66);
            this.tBox_EndValue.Name = "tBox_EndValue";
            this.tBox_EndValue.Size = new Size(103, 21);
            this.tBox_EndValue.TabIndex = 6;
            this.tBox_EndValue.Text = "200";
            // 
            // checkBox_Unique
            // 
            this.checkBox_Unique.AutoSize = true;
            this.checkBox_Unique.Checked = true;
            this.checkBox_Unique.CheckState = CheckState.Checked;
            this.checkBox_Unique.Location = new Point(180, 9);
            this.checkBox_Unique.Name = "checkBox_Unique";
            this.checkBox_Unique.Size = new Size(60, 16);
            this.checkBox_Unique.TabIndex = 7;
            this.checkBox_Unique.Text = "不重复";
            this.checkBox_Unique.UseVisualStyleBackColor = true;
            this.checkBox_Unique.CheckedChanged += new EventHandler(this.checkBox_Unique_CheckedChanged);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new Point(180, 34);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(60, 23);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(180, 63);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(60, 23);
            this.btn_OK.TabIndex = 9;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btnselRegion
            // 
            this.btnselRegion.Location = new Point(148, 4);
            this.btnselRegion.Name = "btnselRegion";
            this.btnselRegion.Size = new Size(23, 23);
            this.btnselRegion.TabIndex = 10;
            this.btnselRegion.Text = "+";
            this.btnselRegion.UseVisualStyleBackColor = true;
            this.btnselRegion.Click += new EventHandler(this.btnselRegion_Click);
            // 
            // RandomNumberGenDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(249, 117);
            this.Controls.Add(this.btnselRegion);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.checkBox_Unique);
            this.Controls.Add(this.tBox_EndValue);
            this.Controls.Add(this.tBox_StartValue);
            this.Controls.Add(this.checkBox_Zero);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tBox_Address);
            this.Controls.Add(this.label1);
            this.Name = "RandomNumberGenDlg";
            this.Text = "随机数生成器";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
