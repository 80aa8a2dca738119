namespace testfuhe
{
    partial class frmCheck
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheck));
            this.panel2 = new System.Windows.Forms.Panel();
            this.cellErr = new AxCELL50Lib.AxCell();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnout = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnOK = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cellErr)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cellErr);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(901, 515);
            this.panel2.TabIndex = 11;
            // 
            // cellErr
            // 
            this.cellErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cellErr.Enabled = true;
            this.cellErr.Location = new System.Drawing.Point(0, 0);
            this.cellErr.Name = "cellErr";
            this.cellErr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cellErr.OcxState")));
            this.cellErr.Size = new System.Drawing.Size(901, 515);
            this.cellErr.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.btnout);
            this.panel3.Controls.Add(this.progressBar1);
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 517);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(901, 49);
            this.panel3.TabIndex = 12;
            // 
            // btnout
            // 
            this.btnout.Location = new System.Drawing.Point(784, 11);
            this.btnout.Name = "btnout";
            this.btnout.Size = new System.Drawing.Size(96, 29);
            this.btnout.TabIndex = 14;
            this.btnout.Text = "导    出";
            this.btnout.UseVisualStyleBackColor = true;
            this.btnout.Click += new System.EventHandler(this.btnout_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 21);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(562, 16);
            this.progressBar1.TabIndex = 13;
            this.progressBar1.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(666, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 29);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "确    定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 515);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(901, 2);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // frmCheck
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 566);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cellErr)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private AxCELL50Lib.AxCell cellErr;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnout;
        private System.Windows.Forms.SaveFileDialog saveDlg;
    }
}
