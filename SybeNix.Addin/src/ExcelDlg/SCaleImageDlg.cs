/*
 * Resizes a batch of user-chosen image files by one factor picked from a drop-down and writes the
 * results into a ResizedImagessize folder on the desktop. The constructor fills the drop-down in
 * the same order as the Index array, so a selected position maps straight to a factor, with
 * position 9 (0.5) as the default. Closing is turned into hiding, so one instance can be shown
 * again and again; the select button also hides the form when it finishes or is cancelled.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace SybeNix.Addin.ExcelDlg
{
    public class SCaleImageDlg : Form
    {
        private IContainer components = null;
        private Label label1;
        private ComboBox comboxImgScale;
        private Button btnSel;

        /// <summary>
        /// Parallel to the combo items: the item at position n uses Index[n], so "70%" at position
        /// 7 gives 0.7.
        /// </summary>
        private double[] Index = { 2.5, 2, 1.8, 1.5, 1.2, 0.9, 0.8, 0.7, 0.6, 0.5, 0.4, 0.3, 0.2, 0.1 };
        public SCaleImageDlg()
        {
            InitializeComponent();
            Closing += Form1_Closing;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            this.comboxImgScale.Items.Add("2.5倍");
            this.comboxImgScale.Items.Add("2倍");
            this.comboxImgScale.Items.Add("1.8倍");
            this.comboxImgScale.Items.Add("1.5倍");
            this.comboxImgScale.Items.Add("1.2倍");
            this.comboxImgScale.Items.Add("90%");
            this.comboxImgScale.Items.Add("80%");
            this.comboxImgScale.Items.Add("70%");
            this.comboxImgScale.Items.Add("60%");
            this.comboxImgScale.Items.Add("50%");
            this.comboxImgScale.Items.Add("40%");
            this.comboxImgScale.Items.Add("30%");
            this.comboxImgScale.Items.Add("20%");
            this.comboxImgScale.Items.Add("10%");
            this.comboxImgScale.SelectedIndex = 9;
        }

        private void Form1_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the form and its chosen scale for the next Show.
            e.Cancel = true;
            this.Hide();
        }

        private void btnSel_Click(object sender, EventArgs e)
        {
            int index = this.comboxImgScale.SelectedIndex;
            double scaleVal = 0.5;
            // An index outside Index, such as -1 for typed text, keeps 0.5.
            if (index >= 0 && index < Index.Length)
            {
                scaleVal = Index[index];
            }
            // Files with the same name, even from different source folders, map to the same output
            // path.
            string outputFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "ResizedImagessize");
            OpenFileDialog ofDlg = new OpenFileDialog();
            ofDlg.Multiselect = true;
            // Any file is accepted; one that Image.FromFile cannot decode throws and ends the
            // loop, leaving earlier outputs in place.
            ofDlg.Filter = "Image Files (*)|*";
            if(ofDlg.ShowDialog() == DialogResult.OK)
            {
                // Create output folder if it doesn't exist
                if (!Directory.Exists(outputFolderPath))
                {
                    Directory.CreateDirectory(outputFolderPath);
                }
                foreach (string file in ofDlg.FileNames)
                {
                    Image newImage = Image.FromFile(file);

                    // Sizes are truncated: 1000x750 at 0.3 gives 300x225, while a tiny image at
                    // 0.1 can truncate to 0, which the Bitmap constructor rejects with an
                    // exception.
                    int newWidth = (int)(newImage.Width * scaleVal);
                    int newHeight = (int)(newImage.Height * scaleVal);

                    Image resizedImage = new Bitmap(newWidth, newHeight);

                    using (Graphics g = Graphics.FromImage(resizedImage))
                    {
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                        g.DrawImage(newImage, 0, 0, newWidth, newHeight);
                    }
                    string outputPath = Path.Combine(outputFolderPath, Path.GetFileName(file));
                    resizedImage.Save(outputPath);

                    // Disposing the source releases the lock Image.FromFile holds on its file.
                    resizedImage.Dispose();
                    newImage.Dispose();
                }
                // The folder was created above, so this check normally passes and Explorer opens
                // it.
                if (Directory.Exists(outputFolderPath))
                {
                    Process.Start("explorer.exe", outputFolderPath); // 使用文件资源管理器打开路径
                }
                MessageBox.Show(this, "转换完成", "友情提示");
            }
            // Runs whether or not any files were chosen.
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
            this.label1 = new Label();
            this.comboxImgScale = new ComboBox();
            this.btnSel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(83, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "将图片缩放到:";
            // 
            // comboxImgScale
            // 
            this.comboxImgScale.FormattingEnabled = true;
            this.comboxImgScale.Location = new Point(95, 13);
            this.comboxImgScale.Name = "comboxImgScale";
            this.comboxImgScale.Size = new Size(121, 20);
            this.comboxImgScale.TabIndex = 1;
            // 
            // btnSel
            // 
            this.btnSel.Location = new Point(222, 11);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new Size(75, 23);
            this.btnSel.TabIndex = 2;
            this.btnSel.Text = "选择图片";
            this.btnSel.UseVisualStyleBackColor = true;
            this.btnSel.Click += new EventHandler(this.btnSel_Click);
            // 
            // SCaleImageDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(316, 45);
            this.Controls.Add(this.btnSel);
            this.Controls.Add(this.comboxImgScale);
            this.Controls.Add(this.label1);
            this.Name = "SCaleImageDlg";
            this.Text = "批量缩放图片";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
