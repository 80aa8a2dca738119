namespace ViewnNTF
{
    partial class PDF
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDF));
            this.split_PDF = new System.Windows.Forms.SplitContainer();
            this.treePDFFiles = new System.Windows.Forms.TreeView();
            this.PDFReader = new AxiWebPDF.AxPDFReader();
            this.PN_PDF = new System.Windows.Forms.Panel();
            this.split_PDF.Panel1.SuspendLayout();
            this.split_PDF.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDFReader)).BeginInit();
            this.split_PDF.SuspendLayout();
            this.PN_PDF.SuspendLayout();
            this.SuspendLayout();
            // 
            // split_PDF
            // 
            this.split_PDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split_PDF.Location = new System.Drawing.Point(0, 0);
            this.split_PDF.Name = "split_PDF";
            // 
            // split_PDF.Panel1
            // 
            this.split_PDF.Panel1.Controls.Add(this.treePDFFiles);
            // 
            // split_PDF.Panel2
            // 
            this.split_PDF.Panel2.Controls.Add(this.PDFReader);
            this.split_PDF.Size = new System.Drawing.Size(605, 431);
            this.split_PDF.SplitterDistance = 200;
            this.split_PDF.TabIndex = 0;
            // 
            // treePDFFiles
            // 
            this.treePDFFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePDFFiles.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treePDFFiles.HideSelection = false;
            this.treePDFFiles.Location = new System.Drawing.Point(0, 0);
            this.treePDFFiles.Name = "treePDFFiles";
            this.treePDFFiles.Size = new System.Drawing.Size(151, 431);
            this.treePDFFiles.TabIndex = 0;
            this.treePDFFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treePDFFiles_AfterSelect);
            this.treePDFFiles.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
            // 
            // PDFReader
            // 
            this.PDFReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PDFReader.Enabled = true;
            this.PDFReader.Location = new System.Drawing.Point(0, 0);
            this.PDFReader.Name = "PDFReader";
            this.PDFReader.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("PDFReader.OcxState")));
            this.PDFReader.Size = new System.Drawing.Size(460, 431);
            this.PDFReader.TabIndex = 0;
            // 
            // PN_PDF
            // 
            this.PN_PDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PN_PDF.Location = new System.Drawing.Point(0, 0);
            this.PN_PDF.Name = "PN_PDF";
            this.PN_PDF.Size = new System.Drawing.Size(605, 431);
            this.PN_PDF.TabIndex = 0;
            // 
            // PDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 431);
            this.Controls.Add(this.split_PDF);
            this.Controls.Add(this.PN_PDF);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PDF";
            this.ShowIcon = false;
            this.Text = "PDF";
            this.split_PDF.Panel1.ResumeLayout(false);
            this.split_PDF.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PDFReader)).EndInit();
            this.split_PDF.ResumeLayout(false);
            this.PN_PDF.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer split_PDF;
        private System.Windows.Forms.TreeView treePDFFiles;
        private AxiWebPDF.AxPDFReader PDFReader;
        private System.Windows.Forms.Panel PN_PDF;
    }
}
