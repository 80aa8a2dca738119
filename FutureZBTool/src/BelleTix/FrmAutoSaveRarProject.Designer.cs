namespace BelleTix
{
    partial class FrmAutoSaveRarProject
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.MinutesLabel = new System.Windows.Forms.Label();
            this.MinutesUD = new System.Windows.Forms.NumericUpDown();
            this.OKBt = new System.Windows.Forms.Button();
            this.CancelBt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.MinutesUD)).BeginInit();
            this.SuspendLayout();
            // 
            // MinutesLabel
            // 
            this.MinutesLabel.AutoSize = true;
            this.MinutesLabel.Location = new System.Drawing.Point(20, 24);
            this.MinutesLabel.Name = "MinutesLabel";
            this.MinutesLabel.Size = new System.Drawing.Size(113, 12);
            this.MinutesLabel.TabIndex = 0;
            this.MinutesLabel.Text = "自动保存间隔（分钟）：";
            // 
            // MinutesUD
            // 
            this.MinutesUD.Location = new System.Drawing.Point(150, 20);
            this.MinutesUD.Maximum = new decimal(new int[] { 120, 0, 0, 0 });
            this.MinutesUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.MinutesUD.Name = "MinutesUD";
            this.MinutesUD.Size = new System.Drawing.Size(70, 21);
            this.MinutesUD.TabIndex = 1;
            this.MinutesUD.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // OKBt
            // 
            this.OKBt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBt.Location = new System.Drawing.Point(64, 60);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 2;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            // 
            // CancelBt
            // 
            this.CancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBt.Location = new System.Drawing.Point(145, 60);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Size = new System.Drawing.Size(75, 23);
            this.CancelBt.TabIndex = 3;
            this.CancelBt.Text = "取消";
            this.CancelBt.UseVisualStyleBackColor = true;
            // 
            // FrmAutoSaveRarProject
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBt;
            this.ClientSize = new System.Drawing.Size(240, 100);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.MinutesUD);
            this.Controls.Add(this.MinutesLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAutoSaveRarProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自动保存设置";
            ((System.ComponentModel.ISupportInitialize)(this.MinutesUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label MinutesLabel;
        private System.Windows.Forms.NumericUpDown MinutesUD;
        private System.Windows.Forms.Button OKBt;
        private System.Windows.Forms.Button CancelBt;
    }
}
