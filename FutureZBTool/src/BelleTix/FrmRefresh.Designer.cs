namespace BelleTix
{
    partial class FrmRefresh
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

        private void InitializeComponent()
        {
            this.MessageLabel = new System.Windows.Forms.Label();
            this.OKBt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(20, 20);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(380, 80);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "";
            // 
            // OKBt
            // 
            this.OKBt.Location = new System.Drawing.Point(163, 110);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(95, 28);
            this.OKBt.TabIndex = 1;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            this.OKBt.Click += new System.EventHandler(this.OKBt_Click);
            // 
            // FrmRefresh
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 150);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.MessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRefresh";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "在线检测";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button OKBt;
    }
}
