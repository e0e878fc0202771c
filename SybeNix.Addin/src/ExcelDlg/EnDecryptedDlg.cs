/*
 * Encrypts or restores the text of every non-empty cell in the current Excel selection, using a
 * password typed into a small fixed-size dialog. Clicking OK reads the mode radio buttons and the
 * colour checkbox, walks the selection cell by cell and writes back either the Base64 of the
 * AES/CTR ciphertext or the decoded plain text. The encrypt and decrypt helpers build the same
 * 16-byte key and IV, so text encrypted with a given password is restored only with that same
 * password. The dialog closes itself after a successful pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace SybeNix.Addin.ExcelDlg
{
    public class EnDecryptedDlg : Form
    {
        /// <summary>
        /// Excel instance whose Selection is read when OK is clicked.
        /// </summary>
        Microsoft.Office.Interop.Excel.Application _excelApp;
        private IContainer components = null;
        private GroupBox groupBox1;
        private RadioButton radioButton_De;
        private RadioButton radioButton_En;
        private TextBox textBox1;
        private TextBox txtbox_Key;
        private Label label1;
        private CheckBox checkBox1;
        private Button btn_OK;
        private Button btn_Cancel;

        public EnDecryptedDlg(Microsoft.Office.Interop.Excel.Application excelApp)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.textBox1.Text = "请指定密码(只能是8位)\r\n不能有汉字和标点";
            this._excelApp = excelApp;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string key = this.txtbox_Key.Text;
            // Eight ASCII characters appended to the fixed 8-character prefix make exactly 16
            // UTF-8 bytes, an AES-128 key; on a wrong length the dialog stays open.
            if (key.Length != 8)
            {
                MessageBox.Show("只能是8位数值或英文", "友情提示");
                return;
            }

            bool encrypted = false;
            if (this.radioButton_En.Checked)
            {
                encrypted = true;
            }

            bool needColor = false;
            if (this.checkBox1.Checked)
            {
                needColor = true;
            }

            // When the selection is not a cell range, such as a shape, nothing happens and the
            // dialog stays open.
            Microsoft.Office.Interop.Excel.Range range = _excelApp.Selection as Microsoft.Office.Interop.Excel.Range;
            if (range == null)
            {
                return;
            }
            var rows = range.Rows.Count;
            var cols = range.Columns.Count;


            // Cells are addressed 1-based relative to the range's top-left cell, so [1,1] is the
            // first selected cell wherever it sits.
            for (int row = 1; row <= rows; row++)
            {
                for (int col = 1; col <= cols; col++)
                {
                    Microsoft.Office.Interop.Excel.Range cell = range.Cells[row, col] as Microsoft.Office.Interop.Excel.Range;
                    // Empty cells are skipped, so blank cells never receive ciphertext.
                    if (cell != null && !(cell.Value == null || cell.Value.ToString() == ""))
                    {
                        // Value2 gives the raw value, so a date cell is processed as its
                        // serial-number text.
                        string strValue = cell.Value2.ToString();
                        if (encrypted)
                        {
                            cell.Value = this.EnCrypted(strValue, key);
                            // Highlighting applies only when encrypting; decrypting leaves any
                            // existing fill untouched.
                            if (needColor)
                            {
                                cell.Interior.Color = ColorTranslator.ToOle(Color.Yellow);
                            }
                        }
                        else
                        {
                            cell.Value = this.DeCrypted(strValue, key);
                        }
                    }
                }
            }
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With no padding in CTR mode, the ciphertext has as many bytes as the UTF-8 plain text.
        /// For example, "hello" gives 5 bytes, which become 8 Base64 characters.
        /// </summary>
        private string EnCrypted(string plainText, string strKey)
        {

            // 需要一个Key(自己约定)
            var key = "abcdefdf" + strKey;
            // 需要一个IV(自己约定)
            var iv = "abcdef0123456789";

            // Key = 16个字节, IV = 16个字节
            var keyBytes = Encoding.UTF8.GetBytes(key);
            var ivBytes = Encoding.UTF8.GetBytes(iv);

            var encoding = Encoding.UTF8;

            // 待加密字符串
            var plainTextBytes = encoding.GetBytes(plainText);

            // 1. 创建BouncyCastle Cipher实例
            //  加密算法模式 AES/CTR/NoPadding
            //  cipher/mode/padding
            //  CTR模式不需要Padding
            var cipher = CipherUtilities.GetCipher("AES/CTR/NoPadding");

            // 2. 初始化BouncyCastle Cipher
            // param1: true 加密, false 解密
            // param2: KeyParameter KeyParameter(byte[] key)
            // param3: IV
            cipher.Init(true, new ParametersWithIV(ParameterUtilities.CreateKeyParameter("AES", keyBytes), ivBytes));

            // 3. 加密
            // DoFinal获取加密之后的字节数组
            var cipherBytes = cipher.DoFinal(plainTextBytes);

            // 4. Base64 String
            return Convert.ToBase64String(cipherBytes);
        }

        /// <summary>
        /// Reverses EnCrypted by turning the Base64 text back into bytes and running the same key
        /// and IV through the cipher in decrypt mode.
        /// </summary>
        private string DeCrypted(string DeText, string strKey)
        {
            // 需要一个Key(自己约定)
            var key = "abcdefdf" + strKey;
            // 需要一个IV(自己约定)
            var iv = "abcdef0123456789";

            // Key = 16个字节, IV = 16个字节
            var keyBytes = Encoding.UTF8.GetBytes(key);
            var ivBytes = Encoding.UTF8.GetBytes(iv);

            // Base64 String to cipherText
            var mwenBytes = Convert.FromBase64String(DeText);

            // 1. CTR 模式加密无Padding
            var cipher = CipherUtilities.GetCipher("AES/CTR/NoPadding");

            // false 解密
            cipher.Init(false, new ParametersWithIV(ParameterUtilities.CreateKeyParameter("AES", keyBytes), ivBytes));

            var plainBytes = cipher.DoFinal(mwenBytes);

            // bytes to string
            try
            {
                // The decoder throws on invalid byte sequences instead of substituting characters.
                return new UTF8Encoding(false, true).GetString(plainBytes);
            }
            catch (DecoderFallbackException)
            {
                // Output that is not valid UTF-8, as a different password often produces, leaves
                // the cell's text unchanged.
                return DeText;
            }


        }

        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// Lays out the controls. Encrypt and cell colouring start selected, so OK encrypts and
        /// highlights unless the user changes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.radioButton_En = new RadioButton();
            this.radioButton_De = new RadioButton();
            this.textBox1 = new TextBox();
            this.txtbox_Key = new TextBox();
            this.label1 = new Label();
            this.checkBox1 = new CheckBox();
            this.btn_OK = new Button();
            this.btn_Cancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_De);
            this.groupBox1.Controls.Add(this.radioButton_En);
            this.groupBox1.Location = new Point(10, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(88, 76);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选项";
            // 
            // radioButton_En
            // 
            this.radioButton_En.AutoSize = true;
            this.radioButton_En.Checked = true;
            this.radioButton_En.Location = new Point(7, 21);
            this.radioButton_En.Name = "radioButton_En";
            this.radioButton_En.Size = new Size(71, 16);
            this.radioButton_En.TabIndex = 0;
            this.radioButton_En.TabStop = true;
            this.radioButton_En.Text = "加密文本";
            this.radioButton_En.UseVisualStyleBackColor = true;
            // 
            // radioButton_De
            // 
            this.radioButton_De.AutoSize = true;
            this.radioButton_De.Location = new Point(7, 44);
            this.radioButton_De.Name = "radioButton_De";
            this.radioButton_De.Size = new Size(71, 16);
            this.radioButton_De.TabIndex = 1;
            this.radioButton_De.Text = "还原文本";
            this.radioButton_De.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(105, 10);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(135, 37);
            this.textBox1.TabIndex = 1;
            // 
            // txtbox_Key
            // 
            this.txtbox_Key.Location = new Point(105, 56);
            this.txtbox_Key.Name = "txtbox_Key";
            this.txtbox_Key.PasswordChar = '*';
            this.txtbox_Key.Size = new Size(135, 21);
            this.txtbox_Key.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 85);
            this.label1.Name = "label1";
            this.label1.Size = new Size(233, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "不对有公式的单元格加密，避免破坏公式。";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = Color.Yellow;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = CheckState.Checked;
            this.checkBox1.ForeColor = SystemColors.WindowText;
            this.checkBox1.Location = new Point(10, 110);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(108, 16);
            this.checkBox1.TabIndex = 4;
            this.checkBox1.Text = "对保护区域着色";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new Point(131, 106);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(40, 23);
            this.btn_OK.TabIndex = 5;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new Point(188, 106);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new Size(52, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // EnDecryptedDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(252, 138);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtbox_Key);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.groupBox1);
            this.Name = "EnDecryptedDlg";
            this.Text = "对选区加密 解密";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
