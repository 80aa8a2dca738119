namespace LCFileBrowser
{
    partial class FileBrowser
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.northPanel = new System.Windows.Forms.Panel();
            this.lblPath = new System.Windows.Forms.Label();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.dirTree = new System.Windows.Forms.TreeView();
            this.rightSplit = new System.Windows.Forms.SplitContainer();
            this.fileList = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colSize = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.rightTopPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.btnNewDir = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pOpenFilePanel = new System.Windows.Forms.Panel();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.northPanel.SuspendLayout();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.rightSplit.Panel1.SuspendLayout();
            this.rightSplit.Panel2.SuspendLayout();
            this.rightSplit.SuspendLayout();
            this.rightTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // northPanel
            // 
            this.northPanel.Controls.Add(this.lblPath);
            this.northPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.northPanel.Height = 24;
            this.northPanel.Name = "northPanel";
            // 
            // lblPath
            // 
            this.lblPath.AutoEllipsis = true;
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPath.Name = "lblPath";
            this.lblPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // mainSplit
            // 
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplit.Location = new System.Drawing.Point(0, 24);
            this.mainSplit.Name = "mainSplit";
            this.mainSplit.Size = new System.Drawing.Size(600, 376);
            this.mainSplit.Panel1.Controls.Add(this.dirTree);
            this.mainSplit.Panel2.Controls.Add(this.rightSplit);
            this.mainSplit.Panel2.Controls.Add(this.rightTopPanel);
            this.mainSplit.SplitterDistance = 200;
            // 
            // dirTree
            // 
            this.dirTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dirTree.HideSelection = false;
            this.dirTree.ImageList = this.iconList;
            this.dirTree.Name = "dirTree";
            this.dirTree.ShowNodeToolTips = true;
            this.dirTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dirTree_AfterSelect);
            this.dirTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dirTree_NodeMouseDoubleClick);
            this.dirTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Browser_KeyDown);
            // 
            // rightSplit
            // 
            this.rightSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightSplit.Name = "rightSplit";
            this.rightSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.rightSplit.Panel1.Controls.Add(this.fileList);
            this.rightSplit.Panel2.Controls.Add(this.pOpenFilePanel);
            this.rightSplit.Panel2Collapsed = true;
            // 
            // fileList
            // 
            this.fileList.AllowDrop = true;
            this.fileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colType,
            this.colSize,
            this.colTime});
            this.fileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileList.FullRowSelect = true;
            this.fileList.HideSelection = false;
            this.fileList.LabelEdit = true;
            this.fileList.Name = "fileList";
            this.fileList.ShowItemToolTips = true;
            this.fileList.SmallImageList = this.iconList;
            this.fileList.View = System.Windows.Forms.View.Details;
            this.fileList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.fileList_ItemSelectionChanged);
            this.fileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fileList_MouseDoubleClick);
            this.fileList.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.fileList_BeforeLabelEdit);
            this.fileList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.fileList_AfterLabelEdit);
            this.fileList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Browser_KeyDown);
            this.fileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.fileList_DragEnter);
            this.fileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.fileList_DragDrop);
            // 
            // colName
            // 
            this.colName.Text = "名称";
            this.colName.Width = 260;
            // 
            // colType
            // 
            this.colType.Text = "类型";
            this.colType.Width = 80;
            // 
            // colSize
            // 
            this.colSize.Text = "大小";
            this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSize.Width = 90;
            // 
            // colTime
            // 
            this.colTime.Text = "修改时间";
            this.colTime.Width = 140;
            // 
            // rightTopPanel
            // 
            this.rightTopPanel.Controls.Add(this.btnUp);
            this.rightTopPanel.Controls.Add(this.btnAddFiles);
            this.rightTopPanel.Controls.Add(this.btnNewDir);
            this.rightTopPanel.Controls.Add(this.btnSubmit);
            this.rightTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.rightTopPanel.Height = 30;
            this.rightTopPanel.Name = "rightTopPanel";
            // 
            // btnUp
            // 
            this.btnUp.AutoSize = true;
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "上一级";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.AutoSize = true;
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Text = "添加文件";
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnNewDir
            // 
            this.btnNewDir.AutoSize = true;
            this.btnNewDir.Name = "btnNewDir";
            this.btnNewDir.Text = "新建文件夹";
            this.btnNewDir.Click += new System.EventHandler(this.btnNewDir_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.AutoSize = true;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Text = "确定";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // pOpenFilePanel
            // 
            this.pOpenFilePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pOpenFilePanel.Name = "pOpenFilePanel";
            // 
            // FileBrowser
            // 
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.northPanel);
            this.Name = "FileBrowser";
            this.Size = new System.Drawing.Size(600, 400);
            this.northPanel.ResumeLayout(false);
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.rightSplit.Panel1.ResumeLayout(false);
            this.rightSplit.Panel2.ResumeLayout(false);
            this.rightSplit.ResumeLayout(false);
            this.rightTopPanel.ResumeLayout(false);
            this.rightTopPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel northPanel;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.SplitContainer mainSplit;
        private System.Windows.Forms.TreeView dirTree;
        private System.Windows.Forms.SplitContainer rightSplit;
        private System.Windows.Forms.ListView fileList;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colSize;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.FlowLayoutPanel rightTopPanel;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.Button btnNewDir;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.ImageList iconList;
        /// <summary>
        /// 打开文件的面板：调用方把文件的显示控件放在其中
        /// </summary>
        public System.Windows.Forms.Panel pOpenFilePanel;
    }
}
