/*
 * Shows a fixed, top-most, screen-centred dialog with a stretched banner picture and a progress
 * bar that other code advances while a check runs. The constructor builds the controls first, then
 * loads the banner from the executable's Picture folder.
 */
using System.Windows.Forms;
using System.IO;

namespace JingJiBiao
{
    /// <summary>
    /// 检测所用的提示窗体
    /// </summary>
    public class FormChking : Form
    {
        /// <summary>
        /// Public so the checking code can set the bar directly.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.ComponentModel.IContainer components;

        public PictureBox pictureBox1;

        public FormChking()
        {
            // Must run before the image load below, since pictureBox1 is only created here;
            // otherwise assigning its Image would throw a NullReferenceException.
            InitializeComponent();

            string basePath = Path.GetDirectoryName(Application.ExecutablePath);
            // Resolved from the executable's folder, not the working directory. If the file is
            // missing, no picture is shown.
            string picutreFile = basePath + @"\Picture\MessageForm.bmp";
            if (File.Exists(picutreFile))
            {
                // Image.FromFile keeps the file locked while the image is in use.
                System.Drawing.Image image = System.Drawing.Image.FromFile(BelleTix.FuncLib.LocalPath(picutreFile));
                pictureBox1.Image = image;
            }
        }

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in this class, so it stays null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both controls between BeginInit/SuspendLayout and EndInit/ResumeLayout so layout
        /// is applied once at the end; a Step of 1 makes each PerformStep call advance the bar by
        /// one unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(55, 89);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(290, 20);
            this.progressBar1.Step = 1;
            this.progressBar1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(1, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(414, 66);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // FormChking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 130);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChking";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "招、投标文件检查";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }


    }
}
