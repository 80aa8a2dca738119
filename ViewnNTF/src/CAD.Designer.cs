namespace ViewnNTF
{
    partial class CAD
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(CAD));
            this.PN_CAD = new global::System.Windows.Forms.Panel();
            this.MXCADViewer = new global::AxMxDrawXLib.AxMxDrawX();
            this.PN_CAD.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.MXCADViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // PN_CAD
            // 
            this.PN_CAD.Controls.Add(this.MXCADViewer);
            this.PN_CAD.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.PN_CAD.Location = new global::System.Drawing.Point(0, 0);
            this.PN_CAD.Name = "PN_CAD";
            this.PN_CAD.Size = new global::System.Drawing.Size(605, 431);
            this.PN_CAD.TabIndex = 0;
            // 
            // MXCADViewer
            // 
            this.MXCADViewer.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.MXCADViewer.Enabled = true;
            this.MXCADViewer.Location = new global::System.Drawing.Point(0, 0);
            this.MXCADViewer.Name = "MXCADViewer";
            this.MXCADViewer.OcxState = ((global::System.Windows.Forms.AxHost.State)(resources.GetObject("MXCADViewer.OcxState")));
            this.MXCADViewer.Size = new global::System.Drawing.Size(605, 431);
            this.MXCADViewer.TabIndex = 0;
            // 
            // CAD
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(605, 431);
            this.Controls.Add(this.PN_CAD);
            this.Name = "CAD";
            this.ShowIcon = false;
            this.Text = "CAD";
            this.PN_CAD.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.MXCADViewer)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.Panel PN_CAD;
        private global::AxMxDrawXLib.AxMxDrawX MXCADViewer;
    }
}
