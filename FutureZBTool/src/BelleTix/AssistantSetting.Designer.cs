namespace BelleTix
{
    partial class AssistantSetting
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
            this.ShowAssistantCB = new System.Windows.Forms.CheckBox();
            this.ThemeLabel = new System.Windows.Forms.Label();
            this.ThemeCB = new System.Windows.Forms.ComboBox();
            this.TransparentLabel = new System.Windows.Forms.Label();
            this.TransparentTrack = new System.Windows.Forms.TrackBar();
            this.OKBt = new System.Windows.Forms.Button();
            this.CancelBt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TransparentTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // ShowAssistantCB
            // 
            this.ShowAssistantCB.AutoSize = true;
            this.ShowAssistantCB.Location = new System.Drawing.Point(20, 20);
            this.ShowAssistantCB.Name = "ShowAssistantCB";
            this.ShowAssistantCB.Size = new System.Drawing.Size(96, 16);
            this.ShowAssistantCB.TabIndex = 0;
            this.ShowAssistantCB.Text = "弹出步骤框";
            this.ShowAssistantCB.UseVisualStyleBackColor = true;
            this.ShowAssistantCB.CheckedChanged += new System.EventHandler(this.ShowAssistantCB_CheckedChanged);
            // 
            // ThemeLabel
            // 
            this.ThemeLabel.AutoSize = true;
            this.ThemeLabel.Location = new System.Drawing.Point(20, 55);
            this.ThemeLabel.Name = "ThemeLabel";
            this.ThemeLabel.Size = new System.Drawing.Size(41, 12);
            this.ThemeLabel.TabIndex = 1;
            this.ThemeLabel.Text = "皮肤：";
            // 
            // ThemeCB
            // 
            this.ThemeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThemeCB.Location = new System.Drawing.Point(90, 51);
            this.ThemeCB.Name = "ThemeCB";
            this.ThemeCB.Size = new System.Drawing.Size(150, 20);
            this.ThemeCB.TabIndex = 2;
            // 
            // TransparentLabel
            // 
            this.TransparentLabel.AutoSize = true;
            this.TransparentLabel.Location = new System.Drawing.Point(20, 92);
            this.TransparentLabel.Name = "TransparentLabel";
            this.TransparentLabel.Size = new System.Drawing.Size(53, 12);
            this.TransparentLabel.TabIndex = 3;
            this.TransparentLabel.Text = "透明度：";
            // 
            // TransparentTrack
            // 
            this.TransparentTrack.Location = new System.Drawing.Point(90, 85);
            this.TransparentTrack.Maximum = 255;
            this.TransparentTrack.Name = "TransparentTrack";
            this.TransparentTrack.Size = new System.Drawing.Size(150, 45);
            this.TransparentTrack.TabIndex = 4;
            this.TransparentTrack.TickFrequency = 32;
            // 
            // OKBt
            // 
            this.OKBt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBt.Location = new System.Drawing.Point(84, 140);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 5;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            // 
            // CancelBt
            // 
            this.CancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBt.Location = new System.Drawing.Point(165, 140);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Size = new System.Drawing.Size(75, 23);
            this.CancelBt.TabIndex = 6;
            this.CancelBt.Text = "取消";
            this.CancelBt.UseVisualStyleBackColor = true;
            // 
            // AssistantSetting
            // 
            this.AcceptButton = this.OKBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBt;
            this.ClientSize = new System.Drawing.Size(262, 180);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.TransparentTrack);
            this.Controls.Add(this.TransparentLabel);
            this.Controls.Add(this.ThemeCB);
            this.Controls.Add(this.ThemeLabel);
            this.Controls.Add(this.ShowAssistantCB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssistantSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置";
            ((System.ComponentModel.ISupportInitialize)(this.TransparentTrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ShowAssistantCB;
        private System.Windows.Forms.Label ThemeLabel;
        private System.Windows.Forms.ComboBox ThemeCB;
        private System.Windows.Forms.Label TransparentLabel;
        private System.Windows.Forms.TrackBar TransparentTrack;
        private System.Windows.Forms.Button OKBt;
        private System.Windows.Forms.Button CancelBt;
    }
}
