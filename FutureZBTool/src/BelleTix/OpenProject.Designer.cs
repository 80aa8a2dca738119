namespace BelleTix
{
    partial class OpenProject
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
            this.MessageLabel = new System.Windows.Forms.Label();
            this.DwLBLabel = new System.Windows.Forms.Label();
            this.UnitNameTB = new System.Windows.Forms.TextBox();
            this.StateLabel = new System.Windows.Forms.Label();
            this.RefreshBt = new System.Windows.Forms.Button();
            this.OKBt = new System.Windows.Forms.Button();
            this.CancelBt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(20, 15);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(390, 36);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "请插入CA锁，程序将从CA锁中读取单位信息。";
            // 
            // DwLBLabel
            // 
            this.DwLBLabel.AutoSize = true;
            this.DwLBLabel.Location = new System.Drawing.Point(20, 65);
            this.DwLBLabel.Name = "DwLBLabel";
            this.DwLBLabel.Size = new System.Drawing.Size(65, 12);
            this.DwLBLabel.TabIndex = 1;
            this.DwLBLabel.Text = "招标单位：";
            // 
            // UnitNameTB
            // 
            this.UnitNameTB.Location = new System.Drawing.Point(100, 61);
            this.UnitNameTB.Name = "UnitNameTB";
            this.UnitNameTB.ReadOnly = true;
            this.UnitNameTB.Size = new System.Drawing.Size(310, 21);
            this.UnitNameTB.TabIndex = 2;
            // 
            // StateLabel
            // 
            this.StateLabel.Location = new System.Drawing.Point(20, 95);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new System.Drawing.Size(390, 24);
            this.StateLabel.TabIndex = 3;
            // 
            // RefreshBt
            // 
            this.RefreshBt.Location = new System.Drawing.Point(20, 130);
            this.RefreshBt.Name = "RefreshBt";
            this.RefreshBt.Size = new System.Drawing.Size(75, 23);
            this.RefreshBt.TabIndex = 4;
            this.RefreshBt.Text = "重新检测";
            this.RefreshBt.UseVisualStyleBackColor = true;
            this.RefreshBt.Click += new System.EventHandler(this.RefreshBt_Click);
            // 
            // OKBt
            // 
            this.OKBt.Location = new System.Drawing.Point(254, 130);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 5;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            this.OKBt.Click += new System.EventHandler(this.OKBt_Click);
            // 
            // CancelBt
            // 
            this.CancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBt.Location = new System.Drawing.Point(335, 130);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Size = new System.Drawing.Size(75, 23);
            this.CancelBt.TabIndex = 6;
            this.CancelBt.Text = "取消";
            this.CancelBt.UseVisualStyleBackColor = true;
            this.CancelBt.Click += new System.EventHandler(this.CancelBt_Click);
            // 
            // OpenProject
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBt;
            this.ClientSize = new System.Drawing.Size(430, 170);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.RefreshBt);
            this.Controls.Add(this.StateLabel);
            this.Controls.Add(this.UnitNameTB);
            this.Controls.Add(this.DwLBLabel);
            this.Controls.Add(this.MessageLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenProject";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "检测CA锁";
            this.Load += new System.EventHandler(this.OpenProject_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Label DwLBLabel;
        private System.Windows.Forms.TextBox UnitNameTB;
        private System.Windows.Forms.Label StateLabel;
        private System.Windows.Forms.Button RefreshBt;
        private System.Windows.Forms.Button OKBt;
        private System.Windows.Forms.Button CancelBt;
    }
}
