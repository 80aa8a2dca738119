using System.Drawing;
using System.Windows.Forms;

namespace ViewnNTF {
    public partial class BHMainForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BHMainForm));
            this.Menu_Main = new System.Windows.Forms.MenuStrip();
            this.Mbt_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Mbt_OpenNZF = new System.Windows.Forms.ToolStripMenuItem();
            this.Mbt_OpennNTF = new System.Windows.Forms.ToolStripMenuItem();
            this.Mbt_OpennNBF = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenCADToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBiaoHouFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.Mbt_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.Mbt_exit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNNTFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNBFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCADItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPDFItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileDialog_Open = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Tstrip_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.Menu_Main.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu_Main
            // 
            this.Menu_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Mbt_File,
            this.toolStripMenuItem1,
            this.menuNNTFItem,
            this.menuNBFItem,
            this.menuCADItem,
            this.menuPDFItem});
            this.Menu_Main.Location = new System.Drawing.Point(0, 0);
            this.Menu_Main.Name = "Menu_Main";
            this.Menu_Main.Size = new System.Drawing.Size(759, 25);
            this.Menu_Main.TabIndex = 2;
            this.Menu_Main.Text = "menuStrip1";
            // 
            // Mbt_File
            // 
            this.Mbt_File.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Mbt_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Mbt_OpenNZF,
            this.Mbt_OpennNTF,
            this.Mbt_OpennNBF,
            this.OpenCADToolStripMenuItem,
            this.OpenPDFToolStripMenuItem,
            this.menuBiaoHouFiles,
            this.Mbt_Close,
            this.Mbt_exit});
            this.Mbt_File.Name = "Mbt_File";
            this.Mbt_File.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.Mbt_File.Size = new System.Drawing.Size(58, 21);
            this.Mbt_File.Text = "文件(&F)";
            // 
            // Mbt_OpenNZF
            // 
            this.Mbt_OpenNZF.Name = "Mbt_OpenNZF";
            this.Mbt_OpenNZF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.Mbt_OpenNZF.Size = new System.Drawing.Size(274, 22);
            this.Mbt_OpenNZF.Text = "打开招标文件(*.NZF,*.NCF)";
            this.Mbt_OpenNZF.Click += new System.EventHandler(this.Mbt_OpenNZF_Click);
            // 
            // Mbt_OpennNTF
            // 
            this.Mbt_OpennNTF.Name = "Mbt_OpennNTF";
            this.Mbt_OpennNTF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.Mbt_OpennNTF.Size = new System.Drawing.Size(274, 22);
            this.Mbt_OpennNTF.Text = "打开投标未加密文件(*.nNTF)";
            this.Mbt_OpennNTF.Click += new System.EventHandler(this.Mbt_Open_Click);
            // 
            // Mbt_OpennNBF
            // 
            this.Mbt_OpennNBF.Name = "Mbt_OpennNBF";
            this.Mbt_OpennNBF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.Mbt_OpennNBF.Size = new System.Drawing.Size(274, 22);
            this.Mbt_OpennNBF.Text = "打开控制价文件(*.NBF)";
            this.Mbt_OpennNBF.Click += new System.EventHandler(this.Mbt_OpennNBF_Click);
            // 
            // OpenCADToolStripMenuItem
            // 
            this.OpenCADToolStripMenuItem.Name = "OpenCADToolStripMenuItem";
            this.OpenCADToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.OpenCADToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.OpenCADToolStripMenuItem.Text = "打开CAD文件(*.DWG)";
            this.OpenCADToolStripMenuItem.Click += new System.EventHandler(this.OpenCADToolStripMenuItem_Click);
            // 
            // OpenPDFToolStripMenuItem
            // 
            this.OpenPDFToolStripMenuItem.Name = "OpenPDFToolStripMenuItem";
            this.OpenPDFToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.OpenPDFToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.OpenPDFToolStripMenuItem.Text = "打开PDF文件(*.PDF)";
            this.OpenPDFToolStripMenuItem.Click += new System.EventHandler(this.OpenPDFToolStripMenuItem_Click);
            // 
            // menuBiaoHouFiles
            // 
            this.menuBiaoHouFiles.Name = "menuBiaoHouFiles";
            this.menuBiaoHouFiles.Size = new System.Drawing.Size(274, 22);
            this.menuBiaoHouFiles.Text = "预览全部标后数据(*.rar)";
            this.menuBiaoHouFiles.Click += new System.EventHandler(this.menuBiaoHouFiles_Click);
            // 
            // Mbt_Close
            // 
            this.Mbt_Close.Name = "Mbt_Close";
            this.Mbt_Close.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.Mbt_Close.Size = new System.Drawing.Size(274, 22);
            this.Mbt_Close.Text = "关闭当前工程";
            this.Mbt_Close.Click += new System.EventHandler(this.Mbt_Close_Click);
            // 
            // Mbt_exit
            // 
            this.Mbt_exit.Name = "Mbt_exit";
            this.Mbt_exit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.Mbt_exit.Size = new System.Drawing.Size(274, 22);
            this.Mbt_exit.Text = "退出";
            this.Mbt_exit.Click += new System.EventHandler(this.Mbt_exit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(128, 21);
            this.toolStripMenuItem1.Text = "浏览招标和答疑文件";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.Mbt_OpenNZF_Click);
            // 
            // menuNNTFItem
            // 
            this.menuNNTFItem.Name = "menuNNTFItem";
            this.menuNNTFItem.Size = new System.Drawing.Size(128, 21);
            this.menuNNTFItem.Text = "浏览投标未加密文件";
            this.menuNNTFItem.Click += new System.EventHandler(this.Mbt_Open_Click);
            // 
            // menuNBFItem
            // 
            this.menuNBFItem.Name = "menuNBFItem";
            this.menuNBFItem.Size = new System.Drawing.Size(104, 21);
            this.menuNBFItem.Text = "浏览控制价文件";
            this.menuNBFItem.Click += new System.EventHandler(this.Mbt_OpennNBF_Click);
            // 
            // menuCADItem
            // 
            this.menuCADItem.Name = "menuCADItem";
            this.menuCADItem.Size = new System.Drawing.Size(93, 21);
            this.menuCADItem.Text = "浏览CAD图纸";
            this.menuCADItem.Click += new System.EventHandler(this.OpenCADToolStripMenuItem_Click);
            // 
            // menuPDFItem
            // 
            this.menuPDFItem.Name = "menuPDFItem";
            this.menuPDFItem.Size = new System.Drawing.Size(90, 21);
            this.menuPDFItem.Text = "浏览PDF文件";
            this.menuPDFItem.Click += new System.EventHandler(this.OpenPDFToolStripMenuItem_Click);
            // 
            // FileDialog_Open
            // 
            this.FileDialog_Open.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tstrip_Message});
            this.statusStrip1.Location = new System.Drawing.Point(0, 534);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(759, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // Tstrip_Message
            // 
            this.Tstrip_Message.Name = "Tstrip_Message";
            this.Tstrip_Message.Size = new System.Drawing.Size(131, 17);
            this.Tstrip_Message.Text = "toolStripStatusLabel1";
            this.Tstrip_Message.Paint += new System.Windows.Forms.PaintEventHandler(this.Tstrip_Message_Paint);
            // 
            // BHMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 556);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.Menu_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.Menu_Main;
            this.Name = "BHMainForm";
            this.Text = "预览";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BHMainForm_FormClosed);
            this.Menu_Main.ResumeLayout(false);
            this.Menu_Main.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private MenuStrip Menu_Main;
        private ToolStripMenuItem Mbt_File;
        private ToolStripMenuItem Mbt_OpennNTF;
        private ToolStripMenuItem Mbt_Close;
        private OpenFileDialog FileDialog_Open;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel Tstrip_Message;
        private ToolStripMenuItem Mbt_OpenNZF;
        private ToolStripMenuItem Mbt_exit;
        private ToolStripMenuItem OpenPDFToolStripMenuItem;
        private ToolStripMenuItem OpenCADToolStripMenuItem;
        private ToolStripMenuItem Mbt_OpennNBF;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem menuNNTFItem;
        private ToolStripMenuItem menuNBFItem;
        private ToolStripMenuItem menuCADItem;
        private ToolStripMenuItem menuPDFItem;
        private ToolStripMenuItem menuBiaoHouFiles;
    }
}
