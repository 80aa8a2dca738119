namespace BelleTix
{
    partial class SelectGcType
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
            this.NewRB = new System.Windows.Forms.RadioButton();
            this.ContinueRB = new System.Windows.Forms.RadioButton();
            this.OKBt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // NewRB
            // 
            this.NewRB.AutoSize = true;
            this.NewRB.Location = new System.Drawing.Point(30, 20);
            this.NewRB.Name = "NewRB";
            this.NewRB.Size = new System.Drawing.Size(107, 16);
            this.NewRB.TabIndex = 0;
            this.NewRB.Text = "开始新一次答疑";
            this.NewRB.UseVisualStyleBackColor = true;
            // 
            // ContinueRB
            // 
            this.ContinueRB.AutoSize = true;
            this.ContinueRB.Checked = true;
            this.ContinueRB.Location = new System.Drawing.Point(30, 50);
            this.ContinueRB.Name = "ContinueRB";
            this.ContinueRB.Size = new System.Drawing.Size(119, 16);
            this.ContinueRB.TabIndex = 1;
            this.ContinueRB.TabStop = true;
            this.ContinueRB.Text = "继续编辑本次答疑";
            this.ContinueRB.UseVisualStyleBackColor = true;
            // 
            // OKBt
            // 
            this.OKBt.Location = new System.Drawing.Point(185, 85);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 2;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            this.OKBt.Click += new System.EventHandler(this.OKBt_Click);
            // 
            // SelectGcType
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 125);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.ContinueRB);
            this.Controls.Add(this.NewRB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectGcType";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton NewRB;
        private System.Windows.Forms.RadioButton ContinueRB;
        private System.Windows.Forms.Button OKBt;
    }
}
