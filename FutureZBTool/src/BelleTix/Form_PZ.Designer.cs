namespace BelleTix
{
    partial class Form_PZ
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
            this.AutoZDCB = new System.Windows.Forms.CheckBox();
            this.OKBt = new System.Windows.Forms.Button();
            this.CancelBt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AutoZDCB
            // 
            this.AutoZDCB.AutoSize = true;
            this.AutoZDCB.Location = new System.Drawing.Point(20, 20);
            this.AutoZDCB.Name = "AutoZDCB";
            this.AutoZDCB.Size = new System.Drawing.Size(120, 16);
            this.AutoZDCB.TabIndex = 0;
            this.AutoZDCB.Text = "目录树自动折叠";
            this.AutoZDCB.UseVisualStyleBackColor = true;
            // 
            // OKBt
            // 
            this.OKBt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBt.Location = new System.Drawing.Point(64, 55);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 1;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            // 
            // CancelBt
            // 
            this.CancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBt.Location = new System.Drawing.Point(145, 55);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Size = new System.Drawing.Size(75, 23);
            this.CancelBt.TabIndex = 2;
            this.CancelBt.Text = "取消";
            this.CancelBt.UseVisualStyleBackColor = true;
            // 
            // Form_PZ
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBt;
            this.ClientSize = new System.Drawing.Size(240, 95);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.AutoZDCB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_PZ";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox AutoZDCB;
        private System.Windows.Forms.Button OKBt;
        private System.Windows.Forms.Button CancelBt;
    }
}
