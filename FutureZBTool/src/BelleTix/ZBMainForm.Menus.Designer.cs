using CzcTable;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MxDrawXLib;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Media;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Web;
using System.Windows.Forms;
using Document = Microsoft.Office.Interop.Word.Document;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf;



namespace BelleTix
{
    /// <summary>
    /// 创建招标文档主窗体
    /// </summary>
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Lays out the ribbon, tabs and grids. MainTab's ControlAdded and ControlRemoved handlers
        /// are attached after its fourteen pages are added, so those pages raise neither. Both
        /// grids share handlers, as do both checkboxes.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZBMainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Error4Panel.ButtonMoreVisible = false;
            this.Error4Panel.Items.Add(this.Error4Button);
            this.Error4Panel.Text = "错误列表";
            this.Error4Panel.Click += new System.EventHandler(ErrorButton_Click);
            //
            // Error4Button
            // 
            this.Error4Button.Image = BelleTix.Properties.Resources.错误列表;
            this.Error4Button.SmallImage = ((System.Drawing.Image)(resources.GetObject("Error4Button.SmallImage")));
            this.Error4Button.Text = "错误列表";
            this.Error4Button.ToolTip = "错误列表";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

            this.shangchuanZbFileButton.Image = BelleTix.Properties.Resources.招标文件上传;
            this.shangchuanZbFileButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("shangchuanZbFileButton.SmallImage")));
            this.shangchuanZbFileButton.Text = "招标文件上传";
            this.shangchuanZbFileButton.ToolTip = "招标文件上传";
            this.shangchuanZbFileButton.Click += new System.EventHandler(panel_zbwjsc_Click);

            panel14.Controls.Add(button9);
            panel14.Controls.Add(button8);
            panel14.Dock = System.Windows.Forms.DockStyle.Top;
            panel14.Location = new System.Drawing.Point(0, 0);
            panel14.Name = "panel14";
            panel14.Size = new System.Drawing.Size(1080, 45);
            panel14.TabIndex = 0;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(20, 11);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(101, 23);
            this.button9.TabIndex = 3;
            this.button9.Text = "保存为模板";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click_1);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(135, 11);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(140, 23);
            this.button8.TabIndex = 2;
            this.button8.Text = "应用到当前单位工程";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // KZJSMPanel
            // 
            this.KZJSMPanel.BackColor = System.Drawing.Color.White;
            this.KZJSMPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KZJSMPanel.Location = new System.Drawing.Point(0, 67);
            this.KZJSMPanel.Name = "KZJSMPanel";
            this.KZJSMPanel.Size = new System.Drawing.Size(1080, 333);
            this.KZJSMPanel.TabIndex = 2;

            this.NHideLeftPB.BackColor = System.Drawing.Color.Transparent;
            this.NHideLeftPB.Location = new System.Drawing.Point(6, 238);
            this.NHideLeftPB.Name = "NHideLeftPB";
            this.NHideLeftPB.Size = new System.Drawing.Size(15, 80);
            this.NHideLeftPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.NHideLeftPB.TabIndex = 25;
            this.NHideLeftPB.TabStop = false;
            this.NHideLeftPB.Visible = false;

            this.MainTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.MainTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainTreeView.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MainTreeView.Location = new System.Drawing.Point(442, 261);
            this.MainTreeView.Name = "MainTreeView";
            this.MainTreeView.ShowNodeToolTips = true;
            this.MainTreeView.Size = new System.Drawing.Size(169, 52);
            this.MainTreeView.TabIndex = 21;

            this.ImListTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImListTable.ImageStream")));
            this.ImListTable.TransparentColor = System.Drawing.Color.Transparent;
            this.ImListTable.Images.SetKeyName(0, "工程量清单2.png");
            this.ImListTable.Images.SetKeyName(1, "工程设计图纸2.png");
            this.ImListTable.Images.SetKeyName(2, "评标办法2.png");
            this.ImListTable.Images.SetKeyName(3, "生成招标文件2.png");
            this.ImListTable.Images.SetKeyName(4, "项目概况2.png");
            this.ImListTable.Images.SetKeyName(5, "招标费率设置2.png");
            this.ImListTable.Images.SetKeyName(6, "招标控制价2.png");
            this.ImListTable.Images.SetKeyName(7, "招标文件编制2.png");
            this.ImListTable.Images.SetKeyName(8, "招标文件检查2.png");
            this.ImListTable.Images.SetKeyName(9, "招标文件签章2.png");
            this.ImListTable.Images.SetKeyName(10, "招标文件上传2.png");
            this.ImListTable.Images.SetKeyName(11, "资格审查2.png");
            this.OpenDialog.FileName = "openFileDialog1";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(137, 40);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(93, 23);
            this.button11.TabIndex = 16;
            this.button11.Text = "导入word文件";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.ImportWordFileBtn_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 46);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(113, 12);
            this.label11.TabIndex = 15;
            this.label11.Text = "招标控制价总说明：";
            // 
            // NPopMenu
            // 
            this.NPopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NTVOpen,
            this.NewWord,
            this.NPMAdd,
            this.NPMDelete,
            this.NPMAddDir,
            this.NPMAddHoldMulu});
            this.NPopMenu.Name = "PopMenu";
            this.NPopMenu.Size = new System.Drawing.Size(173, 136);
            // 
            // NTVOpen
            // 
            this.NTVOpen.Name = "NTVOpen";
            this.NTVOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.NTVOpen.Size = new System.Drawing.Size(172, 22);
            this.NTVOpen.Text = "打开(&O)";
            // 
            // NewWord
            // 
            this.NewWord.Name = "NewWord";
            this.NewWord.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.NewWord.Size = new System.Drawing.Size(172, 22);
            this.NewWord.Text = "新建(&N)";
            // 
            // NPMAdd
            // 
            this.NPMAdd.Name = "NPMAdd";
            this.NPMAdd.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.NPMAdd.Size = new System.Drawing.Size(172, 22);
            this.NPMAdd.Text = "添加(&A)";
            // 
            // NPMDelete
            // 
            this.NPMDelete.Name = "NPMDelete";
            this.NPMDelete.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.NPMDelete.Size = new System.Drawing.Size(172, 22);
            this.NPMDelete.Text = "删除(&D)";
            // 
            // NPMAddDir
            // 
            this.NPMAddDir.Name = "NPMAddDir";
            this.NPMAddDir.Size = new System.Drawing.Size(172, 22);
            this.NPMAddDir.Text = "添加图纸目录";
            // 
            // NPMAddHoldMulu
            // 
            this.NPMAddHoldMulu.Name = "NPMAddHoldMulu";
            this.NPMAddHoldMulu.Size = new System.Drawing.Size(172, 22);
            this.NPMAddHoldMulu.Text = "导入整个图纸目录";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Location = new System.Drawing.Point(1, 553);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1028, 20);
            this.statusStrip1.TabIndex = 23;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // MessageBar
            // 
            this.MessageBar.Name = "MessageBar";
            this.MessageBar.Size = new System.Drawing.Size(300, 14);
            this.MessageBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // MessageLB
            // 
            this.MessageLB.Name = "MessageLB";
            this.MessageLB.Size = new System.Drawing.Size(56, 15);
            this.MessageLB.Text = "准备就绪";
            this.MessageLB.Visible = false;
            // 
            // BiaoShuTVPopMenu
            // 
            this.BiaoShuTVPopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddClBt,
            this.Deletenode,
            this.New,
            this.BiaoShuAddFjBT,
            this.BiaoShuAddFjHoleDirBt});
            this.BiaoShuTVPopMenu.Name = "PopMenu";
            this.BiaoShuTVPopMenu.Size = new System.Drawing.Size(221, 114);
            // 
            // AddClBt
            // 
            this.AddClBt.Name = "AddClBt";
            this.AddClBt.Size = new System.Drawing.Size(220, 22);
            this.AddClBt.Text = "添加";
            // 
            // Deletenode
            // 
            this.Deletenode.Name = "Deletenode";
            this.Deletenode.Size = new System.Drawing.Size(220, 22);
            this.Deletenode.Text = "删除";
            // 
            // New
            // 
            this.New.Name = "New";
            this.New.Size = new System.Drawing.Size(220, 22);
            this.New.Text = "新建";
            this.New.Visible = false;
            // 
            // BiaoShuAddFjBT
            // 
            this.BiaoShuAddFjBT.Name = "BiaoShuAddFjBT";
            this.BiaoShuAddFjBT.Size = new System.Drawing.Size(220, 22);
            this.BiaoShuAddFjBT.Text = "添加附件";
            // 
            // BiaoShuAddFjHoleDirBt
            // 
            this.BiaoShuAddFjHoleDirBt.Name = "BiaoShuAddFjHoleDirBt";
            this.BiaoShuAddFjHoleDirBt.Size = new System.Drawing.Size(220, 22);
            this.BiaoShuAddFjHoleDirBt.Text = "添加附件（整个目录添加）";
            // 
            // statusStrip2
            // 
            this.statusStrip2.Location = new System.Drawing.Point(1, 696);
            this.statusStrip2.MinimumSize = new System.Drawing.Size(0, 30);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(1121, 30);
            this.statusStrip2.TabIndex = 0;
            this.statusStrip2.Text = "statusStrip2";
            this.statusStrip2.Paint += new System.Windows.Forms.PaintEventHandler(this.statusStrip2_Paint);
            this.statusStrip2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.statusStrip2_MouseClick);
            this.statusStrip2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.statusStrip2_MouseMove);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Enabled = false;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(30, 40);
            // 
            // CreateBiaoShuToPDF
            // 
            this.CreateBiaoShuToPDF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CreateBiaoShuToPDF.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.CreateBiaoShuToPDF.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CreateBiaoShuToPDF.Name = "CreateBiaoShuToPDF";
            this.CreateBiaoShuToPDF.Size = new System.Drawing.Size(86, 40);
            this.CreateBiaoShuToPDF.Text = "保存并预览";
            this.CreateBiaoShuToPDF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CreateBiaoShuToPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.CreateBiaoShuToPDF.ToolTipText = "保存并预览";
            this.CreateBiaoShuToPDF.Visible = false;
            // 
            // ribbon1
            // 
            this.ribbon1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ribbon1.Font = new System.Drawing.Font("宋体", 9F);
            this.ribbon1.Location = new System.Drawing.Point(1, 1);
            this.ribbon1.Minimized = false;
            this.ribbon1.Name = "ribbon1";
            this.ribbon1.OrbDropDown.BorderRoundness = 8;
            this.ribbon1.OrbDropDown.Location = new System.Drawing.Point(0, 0);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.MenuItem_NewProject);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.MenuItem_OpenProject);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.MenuItem_SaveProject);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.SaveAsrbMenuItem);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator1);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.RestoreProjrbMenuItem);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ReccentrbMenuItem);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.ribbonSeparator2);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.SettingRbMenuItem);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.HelpChmrbMenuItem);
            this.ribbon1.OrbDropDown.MenuItems.Add(this.CloseProjrbMenuItem);
            this.ribbon1.OrbDropDown.Name = "";
            this.ribbon1.OrbDropDown.Size = new System.Drawing.Size(527, 474);
            this.ribbon1.OrbDropDown.TabIndex = 0;
            this.ribbon1.OrbDropDown.Opening += new System.ComponentModel.CancelEventHandler(this.ribbon1_OrbDropDown_Opening);
            this.ribbon1.OrbDropDown.Click += new System.EventHandler(this.ribbon1_OrbDropDown_Click);
            this.ribbon1.OrbImage = global::BelleTix.Properties.Resources.LOGO;
            this.ribbon1.PanelCaptionHeight = 0;
            this.ribbon1.QuickAcessToolbar.DropDownButtonVisible = false;
            this.ribbon1.QuickAcessToolbar.Enabled = false;
            this.ribbon1.QuickAcessToolbar.Visible = false;
            this.ribbon1.Size = new System.Drawing.Size(1121, 121);
            this.ribbon1.TabIndex = 0;
            this.ribbon1.Tabs.Add(this.menuTab);
            this.ribbon1.Tabs.Add(this.projectInfoTab);
            this.ribbon1.Tabs.Add(this.ZbInfoTab);
            this.ribbon1.Tabs.Add(this.DaYiTab);
            this.ribbon1.Tabs.Add(this.MakeZbFileTab);
            this.ribbon1.TabsMargin = new System.Windows.Forms.Padding(12, 26, 20, 0);
            this.ribbon1.Text = "ribbon1";
            this.ribbon1.ActiveTabChanged += new System.EventHandler(this.ribbon1_ActiveTabChanged);
            this.ribbon1.Click += new System.EventHandler(this.ribbon1_Click);
            this.ribbon1.Paint += new System.Windows.Forms.PaintEventHandler(this.ribbon1_Paint);
            // 
            // MenuItem_NewProject
            // 
            this.MenuItem_NewProject.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.MenuItem_NewProject.Image = global::BelleTix.Properties.Resources.新建工程;
            this.MenuItem_NewProject.SmallImage = global::BelleTix.Properties.Resources.新建工程;
            this.MenuItem_NewProject.Text = "新建";
            this.MenuItem_NewProject.Click += new System.EventHandler(this.MenuItem_NewProject_Click);
            // 
            // MenuItem_OpenProject
            // 
            this.MenuItem_OpenProject.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.MenuItem_OpenProject.Image = global::BelleTix.Properties.Resources.打开工程;
            this.MenuItem_OpenProject.SmallImage = global::BelleTix.Properties.Resources.打开工程;
            this.MenuItem_OpenProject.Text = "打开";
            this.MenuItem_OpenProject.Click += new System.EventHandler(this.MenuItem_OpenProject_Click);
            // 
            // MenuItem_SaveProject
            // 
            this.MenuItem_SaveProject.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.MenuItem_SaveProject.Image = global::BelleTix.Properties.Resources.保存工程;
            this.MenuItem_SaveProject.SmallImage = global::BelleTix.Properties.Resources.保存工程;
            this.MenuItem_SaveProject.Text = "保存";
            this.MenuItem_SaveProject.Click += new System.EventHandler(this.MenuItem_SaveProject_Click);
            // 
            // SaveAsrbMenuItem
            // 
            this.SaveAsrbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.SaveAsrbMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("SaveAsrbMenuItem.Image")));
            this.SaveAsrbMenuItem.SmallImage = ((System.Drawing.Image)(resources.GetObject("SaveAsrbMenuItem.SmallImage")));
            this.SaveAsrbMenuItem.Text = "另存为";
            this.SaveAsrbMenuItem.Click += new System.EventHandler(this.SaveAsrbMenuItem_Click);

            // 
            // RestoreProjrbMenuItem
            // 
            this.RestoreProjrbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.RestoreProjrbMenuItem.Image = global::BelleTix.Properties.Resources.恢复工程;
            this.RestoreProjrbMenuItem.SmallImage = global::BelleTix.Properties.Resources.恢复工程;
            this.RestoreProjrbMenuItem.Text = "恢复工程";
            this.RestoreProjrbMenuItem.Click += new System.EventHandler(this.RestoreProjrbMenuItem_Click);
            // 
            // ReccentrbMenuItem
            // 
            this.ReccentrbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.ReccentrbMenuItem.Image = global::BelleTix.Properties.Resources.最近打开工程;
            this.ReccentrbMenuItem.SmallImage = global::BelleTix.Properties.Resources.最近打开工程;
            this.ReccentrbMenuItem.Style = System.Windows.Forms.RibbonButtonStyle.SplitDropDown;
            this.ReccentrbMenuItem.Text = "最近打开的工程";
            // 
            // SettingRbMenuItem
            // 
            this.SettingRbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.SettingRbMenuItem.Image = global::BelleTix.Properties.Resources.视图;
            this.SettingRbMenuItem.SmallImage = global::BelleTix.Properties.Resources.视图;
            this.SettingRbMenuItem.Text = "设置";
            this.SettingRbMenuItem.Click += new System.EventHandler(this.PriviewrbMenuItem_Click);
            // 
            // HelpChmrbMenuItem
            // 
            this.HelpChmrbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.HelpChmrbMenuItem.DropDownItems.Add(this.ribbonSeparator3);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.HelpDocBt);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.ReInstallPrinter);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.TestEncryptLock);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.JYzxWebSite);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.LanbeLorWeb);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.OnlineService);
            this.HelpChmrbMenuItem.DropDownItems.Add(this.RunViewnNTF);
            this.HelpChmrbMenuItem.Image = global::BelleTix.Properties.Resources.帮助;
            this.HelpChmrbMenuItem.SmallImage = global::BelleTix.Properties.Resources.帮助;
            this.HelpChmrbMenuItem.Style = System.Windows.Forms.RibbonButtonStyle.SplitDropDown;
            this.HelpChmrbMenuItem.Text = "帮助";
            this.HelpChmrbMenuItem.Click += new System.EventHandler(this.HelpChmButton_Click);
            // 
            // ribbonSeparator3
            // 
            this.ribbonSeparator3.Text = "软件帮助信息";
            // 
            // HelpDocBt
            // 
            this.HelpDocBt.Description = "查看招标工具软件帮助文档";
            this.HelpDocBt.DescriptionBounds = new System.Drawing.Rectangle(30, 47, 315, 28);
            this.HelpDocBt.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.HelpDocBt.Image = ((System.Drawing.Image)(resources.GetObject("HelpDocBt.Image")));
            this.HelpDocBt.SmallImage = ((System.Drawing.Image)(resources.GetObject("HelpDocBt.SmallImage")));
            this.HelpDocBt.Text = "帮助文档";
            this.HelpDocBt.Click += new System.EventHandler(this.HelpChmButton_Click);
            // 
            // ReInstallPrinter
            // 
            this.ReInstallPrinter.Description = "重新安装虚拟打印机";
            this.ReInstallPrinter.DescriptionBounds = new System.Drawing.Rectangle(30, 100, 315, 28);
            this.ReInstallPrinter.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.ReInstallPrinter.Image = ((System.Drawing.Image)(resources.GetObject("ReInstallPrinter.Image")));
            this.ReInstallPrinter.SmallImage = ((System.Drawing.Image)(resources.GetObject("ReInstallPrinter.SmallImage")));
            this.ReInstallPrinter.Text = "重装虚拟打印机";
            this.ReInstallPrinter.Click += new System.EventHandler(this.ReInstallPrinter_Click);
            // 
            // TestEncryptLock
            // 
            this.TestEncryptLock.Description = "重新读取CA锁，更新招标单位信息";
            this.TestEncryptLock.DescriptionBounds = new System.Drawing.Rectangle(30, 153, 315, 28);
            this.TestEncryptLock.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.TestEncryptLock.Image = ((System.Drawing.Image)(resources.GetObject("TestEncryptLock.Image")));
            this.TestEncryptLock.SmallImage = ((System.Drawing.Image)(resources.GetObject("TestEncryptLock.SmallImage")));
            this.TestEncryptLock.Text = "检测CA锁";
            this.TestEncryptLock.Click += new System.EventHandler(this.CheckDogButton_Click);
            // 
            // JYzxWebSite
            // 
            this.JYzxWebSite.Description = "南京市建设工程信息网主页，便于查看最新发布的公告及上传下载相关文件等";
            this.JYzxWebSite.DescriptionBounds = new System.Drawing.Rectangle(30, 206, 315, 28);
            this.JYzxWebSite.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.JYzxWebSite.Image = ((System.Drawing.Image)(resources.GetObject("JYzxWebSite.Image")));
            this.JYzxWebSite.SmallImage = ((System.Drawing.Image)(resources.GetObject("JYzxWebSite.SmallImage")));
            this.JYzxWebSite.Text = "南京市建设工程信息网";
            this.JYzxWebSite.Click += new System.EventHandler(this.JYzxWebSite_Click);
            // 
            // LanbeLorWeb
            // 
            this.LanbeLorWeb.Description = "星河软件的主页，查看最新产品信息及公司动态";
            this.LanbeLorWeb.DescriptionBounds = new System.Drawing.Rectangle(30, 259, 315, 28);
            this.LanbeLorWeb.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.LanbeLorWeb.Image = ((System.Drawing.Image)(resources.GetObject("LanbeLorWeb.Image")));
            this.LanbeLorWeb.SmallImage = ((System.Drawing.Image)(resources.GetObject("LanbeLorWeb.SmallImage")));
            this.LanbeLorWeb.Text = "星河软件";
            this.LanbeLorWeb.Click += new System.EventHandler(this.LanbeLorWeb_Click);
            // 
            // OnlineService
            // 
            this.OnlineService.Description = "";
            this.OnlineService.DescriptionBounds = new System.Drawing.Rectangle(30, 312, 315, 28);
            this.OnlineService.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.OnlineService.Image = ((System.Drawing.Image)(resources.GetObject("OnlineService.Image")));
            this.OnlineService.SmallImage = ((System.Drawing.Image)(resources.GetObject("OnlineService.SmallImage")));
            this.OnlineService.Text = "";
            this.OnlineService.Visible = false;
            this.OnlineService.Click += new System.EventHandler(this.OnlineService_Click);
            // 
            // RunViewnNTF
            // 
            this.RunViewnNTF.Description = "预览招标生成的NZF文件及投标、控制价、PDF、CAD文件等";
            this.RunViewnNTF.DescriptionBounds = new System.Drawing.Rectangle(30, 365, 315, 28);
            this.RunViewnNTF.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.RunViewnNTF.Image = ((System.Drawing.Image)(resources.GetObject("RunViewnNTF.Image")));
            this.RunViewnNTF.SmallImage = ((System.Drawing.Image)(resources.GetObject("RunViewnNTF.SmallImage")));
            this.RunViewnNTF.Text = "文件预览";
            this.RunViewnNTF.ToolTip = "";
            this.RunViewnNTF.Value = "预览招标生成的NZF文件";
            this.RunViewnNTF.Click += new System.EventHandler(this.Mbt_Preview_Click);
            // 
            // CloseProjrbMenuItem
            // 
            this.CloseProjrbMenuItem.DropDownArrowDirection = global::System.Windows.Forms.RibbonArrowDirection.Left;
            this.CloseProjrbMenuItem.Image = global::BelleTix.Properties.Resources.关闭工程;
            this.CloseProjrbMenuItem.SmallImage = global::BelleTix.Properties.Resources.关闭工程;
            this.CloseProjrbMenuItem.Text = "关闭工程";
            this.CloseProjrbMenuItem.Click += new System.EventHandler(this.CloseProjrbMenuItem_Click);
            // 
            // ErrorButton
            // 
            this.ErrorButton.Image = ((System.Drawing.Image)(resources.GetObject("ErrorButton.Image")));
            this.ErrorButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("ErrorButton.SmallImage")));
            // 
            // QQ1Button
            // 
            this.QQ1Button.Image = ((System.Drawing.Image)(resources.GetObject("QQ1Button.Image")));
            this.QQ1Button.SmallImage = ((System.Drawing.Image)(resources.GetObject("QQ1Button.SmallImage")));
            // 
            // QQ2Button
            // 
            this.QQ2Button.Image = ((System.Drawing.Image)(resources.GetObject("QQ2Button.Image")));
            this.QQ2Button.SmallImage = ((System.Drawing.Image)(resources.GetObject("QQ2Button.SmallImage")));
            // 
            // PhoneButton
            // 
            this.PhoneButton.Image = ((System.Drawing.Image)(resources.GetObject("PhoneButton.Image")));
            this.PhoneButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("PhoneButton.SmallImage")));
            // 
            // ribbonButton1
            // 
            this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
            this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.MainTab);
            this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1121, 571);
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(1, 120);
            this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1121, 571);
            this.toolStripContainer1.TabIndex = 26;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanelVisible = false;
            // 
            // MainTab
            // 
            this.MainTab.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.MainTab.Controls.Add(this.CADTB);
            this.MainTab.Controls.Add(this.ZBTab);
            this.MainTab.Controls.Add(this.PDFTab);
            this.MainTab.Controls.Add(this.NBiaoShuTab);
            this.MainTab.Controls.Add(this.WordViewTab);
            this.MainTab.Controls.Add(this.JingJiBiaoTab);
            this.MainTab.Controls.Add(this.QTTab);
            this.MainTab.Controls.Add(this.CheckTab);
            this.MainTab.Controls.Add(this.TuZhiMuluTB);
            this.MainTab.Controls.Add(this.DYTB);
            this.MainTab.Controls.Add(this.KZJTAB);
            this.MainTab.Controls.Add(this.ZBFLTAB);
            this.MainTab.Controls.Add(this.SignPDFTB);
            this.MainTab.Controls.Add(this.UploadZBFileTB);
            this.MainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTab.Font = new System.Drawing.Font("宋体", 9F);
            this.MainTab.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MainTab.ItemSize = new System.Drawing.Size(40, 20);
            this.MainTab.Location = new System.Drawing.Point(0, 0);
            this.MainTab.Margin = new System.Windows.Forms.Padding(0);
            this.MainTab.Name = "MainTab";
            this.MainTab.Padding = new System.Drawing.Point(0, 0);
            this.MainTab.SelectedIndex = 0;
            this.MainTab.ShowToolTips = true;
            this.MainTab.Size = new System.Drawing.Size(1121, 571);
            this.MainTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.MainTab.TabIndex = 20;
            MainTab.ControlAdded += new System.Windows.Forms.ControlEventHandler(MainTab_ControlAdded);
            MainTab.ControlRemoved += new System.Windows.Forms.ControlEventHandler(MainTab_ControlRemoved);
            // 
            // CADTB
            // 
            this.CADTB.BackColor = System.Drawing.Color.Transparent;
            this.CADTB.Controls.Add(this.czcTable5);
            this.CADTB.Controls.Add(this.CADPanel);
            this.CADTB.Location = new System.Drawing.Point(4, 24);
            this.CADTB.Name = "CADTB";
            this.CADTB.Size = new System.Drawing.Size(1113, 543);
            this.CADTB.TabIndex = 1;
            this.CADTB.Text = "CADTB";
            this.CADTB.UseVisualStyleBackColor = true;
            // 
            // czcTable5
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.czcTable5.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.czcTable5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.czcTable5.Font = new System.Drawing.Font("宋体", 9F);
            this.czcTable5.Location = new System.Drawing.Point(8, 8);
            this.czcTable5.mFont = new System.Drawing.Font("宋体", 9F);
            this.czcTable5.Name = "czcTable5";
            this.czcTable5.p_Name = null;
            this.czcTable5.p_width = 0;
            this.czcTable5.RowTemplate.Height = 23;
            this.czcTable5.Size = new System.Drawing.Size(223, 184);
            this.czcTable5.TabIndex = 2;
            // 
            // CADPanel
            // 
            this.CADPanel.Controls.Add(this.MXCADViewer);
            this.CADPanel.Controls.Add(this.panel2);
            this.CADPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CADPanel.Location = new System.Drawing.Point(0, 0);
            this.CADPanel.Name = "CADPanel";
            this.CADPanel.Size = new System.Drawing.Size(1113, 543);
            this.CADPanel.TabIndex = 1;
            // 
            // MXCADViewer

            // 
            this.MXCADViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MXCADViewer.Enabled = true;
            this.MXCADViewer.Location = new System.Drawing.Point(0, 0);
            this.MXCADViewer.Name = "MXCADViewer";
            this.MXCADViewer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MXCADViewer.OcxState")));
            this.MXCADViewer.Size = new System.Drawing.Size(1113, 543);
            this.MXCADViewer.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.TempCell);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1113, 543);
            this.panel2.TabIndex = 3;
            // 
            // TempCell
            // 
            this.TempCell.Enabled = true;
            this.TempCell.Location = new System.Drawing.Point(346, 94);
            this.TempCell.Name = "TempCell";
            this.TempCell.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("TempCell.OcxState")));
            this.TempCell.Size = new System.Drawing.Size(197, 103);
            this.TempCell.TabIndex = 0;
            // 
            // ZBTab
            // 
            this.ZBTab.AutoScroll = true;
            this.ZBTab.BackColor = System.Drawing.Color.Transparent;
            this.ZBTab.Controls.Add(this.ZBMainTB);
            this.ZBTab.Font = new System.Drawing.Font("宋体", 9F);
            this.ZBTab.Location = new System.Drawing.Point(4, 24);
            this.ZBTab.Name = "ZBTab";
            this.ZBTab.Size = new System.Drawing.Size(1113, 543);
            this.ZBTab.TabIndex = 3;
            this.ZBTab.Text = "项目概况及评标办法";
            this.ZBTab.UseVisualStyleBackColor = true;
            // 
            // ZBMainTB
            // 
            this.ZBMainTB.Controls.Add(this.BiaoDuanInFoTB);
            this.ZBMainTB.Controls.Add(this.PBBFTB);
            this.ZBMainTB.Controls.Add(this.JingJiTB);
            this.ZBMainTB.Controls.Add(this.SGTB);
            this.ZBMainTB.Controls.Add(this.ZHTB);
            this.ZBMainTB.Controls.Add(this.QTTB);
            this.ZBMainTB.Controls.Add(this.ZGBT);
            this.ZBMainTB.Controls.Add(this.ZBKZJPSTB);
            this.ZBMainTB.Controls.Add(this.TbbjzfTab);
            this.ZBMainTB.Controls.Add(this.PBRWTJTB);
            this.ZBMainTB.Controls.Add(this.PBRWFFSLTB);
            this.ZBMainTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZBMainTB.Location = new System.Drawing.Point(0, 0);
            this.ZBMainTB.Margin = new System.Windows.Forms.Padding(0);
            this.ZBMainTB.Name = "ZBMainTB";
            this.ZBMainTB.SelectedIndex = 0;
            this.ZBMainTB.Size = new System.Drawing.Size(1113, 543);
            this.ZBMainTB.TabIndex = 120;
            // 
            // BiaoDuanInFoTB
            // 
            this.BiaoDuanInFoTB.AutoScroll = true;
            this.BiaoDuanInFoTB.BackColor = System.Drawing.Color.Transparent;
            this.BiaoDuanInFoTB.Controls.Add(this.ZBinfoTable);
            this.BiaoDuanInFoTB.Location = new System.Drawing.Point(4, 22);
            this.BiaoDuanInFoTB.Name = "BiaoDuanInFoTB";
            this.BiaoDuanInFoTB.Padding = new System.Windows.Forms.Padding(3);
            this.BiaoDuanInFoTB.Size = new System.Drawing.Size(1105, 517);
            this.BiaoDuanInFoTB.TabIndex = 0;
            this.BiaoDuanInFoTB.Text = "项目概况";
            this.BiaoDuanInFoTB.UseVisualStyleBackColor = true;
            // 
            // ZBinfoTable
            // 
            this.ZBinfoTable.AllowUserToDeleteRows = false;
            this.ZBinfoTable.AllowUserToResizeColumns = false;
            this.ZBinfoTable.AllowUserToResizeRows = false;
            this.ZBinfoTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ZBinfoTable.BackgroundColor = System.Drawing.Color.White;
            this.ZBinfoTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ZBinfoTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ZBinfoTable.ColumnHeadersHeight = 25;
            this.ZBinfoTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ZBinfoTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col0,
            this.col2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ZBinfoTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.ZBinfoTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZBinfoTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ZBinfoTable.EnableHeadersVisualStyles = false;
            this.ZBinfoTable.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZBinfoTable.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ZBinfoTable.imagelist = this.imageList1;
            this.ZBinfoTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ZBinfoTable.Location = new System.Drawing.Point(3, 3);
            this.ZBinfoTable.Margin = new System.Windows.Forms.Padding(0);
            this.ZBinfoTable.mFont = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZBinfoTable.MultiSelect = false;
            this.ZBinfoTable.Name = "ZBinfoTable";
            this.ZBinfoTable.p_Name = null;
            this.ZBinfoTable.p_width = 0;
            this.ZBinfoTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ZBinfoTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ZBinfoTable.RowHeadersWidth = 38;
            this.ZBinfoTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZBinfoTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            this.ZBinfoTable.RowTemplate.Height = 25;
            this.ZBinfoTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ZBinfoTable.Size = new System.Drawing.Size(1099, 511);
            this.ZBinfoTable.TabIndex = 92;
            this.ZBinfoTable.ONCzcAllowEdit += new CzcTable.CzcTable.AllowEdit(this.ZBinfoTable_ONCzcAllowEdit);
            this.ZBinfoTable.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ZBinfoTable_CellMouseClick);
            this.ZBinfoTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.ZBinfoTable_CellPainting);
            this.ZBinfoTable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ZBinfoTable_Validating);
            this.ZBinfoTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ZBinfoTable_CellValueChanged);
            this.ZBinfoTable.CurrentCellChanged += new System.EventHandler(this.ZBinfoTable_CurrentCellChanged);
            this.ZBinfoTable.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ZBinfoTable_CellMouseClick);
            this.ZBinfoTable.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ZBinfoTable_Scroll);
            this.ZBinfoTable.Paint += new System.Windows.Forms.PaintEventHandler(this.ZBinfoTable_Paint);
            this.ZBinfoTable.Resize += new System.EventHandler(this.ZBinfoTable_Resize);
            // 
            // col0
            // 
            this.col0.HeaderText = "项    目";
            this.col0.Name = "col0";
            this.col0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col2
            // 
            this.col2.FillWeight = 200F;
            this.col2.HeaderText = "内    容";
            this.col2.Name = "col2";
            this.col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PBBFTB
            // 
            this.PBBFTB.AutoScroll = true;
            this.PBBFTB.Controls.Add(this.DetailSettingPanel);
            this.PBBFTB.Controls.Add(this.PBBFTable);
            this.PBBFTB.Controls.Add(this.SaveBack);
            this.PBBFTB.Location = new System.Drawing.Point(4, 22);
            this.PBBFTB.Name = "PBBFTB";
            this.PBBFTB.Padding = new System.Windows.Forms.Padding(3);
            this.PBBFTB.Size = new System.Drawing.Size(1105, 517);
            this.PBBFTB.TabIndex = 1;
            this.PBBFTB.Text = "评标办法";
            this.PBBFTB.UseVisualStyleBackColor = true;
            // 
            // DetailSettingPanel
            // 
            this.DetailSettingPanel.AutoScroll = true;
            this.DetailSettingPanel.BackColor = System.Drawing.Color.White;
            this.DetailSettingPanel.Controls.Add(this.panel_Content);
            this.DetailSettingPanel.Controls.Add(this.panel_TbrType);
            this.DetailSettingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailSettingPanel.Location = new System.Drawing.Point(3, 94);
            this.DetailSettingPanel.Name = "DetailSettingPanel";
            this.DetailSettingPanel.Size = new System.Drawing.Size(1099, 420);
            this.DetailSettingPanel.TabIndex = 129;

            // 
            // panel_Content
            // 
            this.panel_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Content.Location = new System.Drawing.Point(0, 30);
            this.panel_Content.Name = "panel_Content";
            this.panel_Content.Size = new System.Drawing.Size(1099, 390);
            this.panel_Content.TabIndex = 3;
            // 
            // panel_TbrType
            // 
            this.panel_TbrType.Controls.Add(this.checkBox_YxTbr);
            this.panel_TbrType.Controls.Add(this.checkBox_AllTbr);
            this.panel_TbrType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_TbrType.Location = new System.Drawing.Point(0, 0);
            this.panel_TbrType.Name = "panel_TbrType";
            this.panel_TbrType.Size = new System.Drawing.Size(1099, 30);
            this.panel_TbrType.TabIndex = 2;
            this.panel_TbrType.Visible = false;
            // 
            // checkBox_YxTbr
            // 
            this.checkBox_YxTbr.AutoSize = true;
            this.checkBox_YxTbr.Location = new System.Drawing.Point(127, 7);
            this.checkBox_YxTbr.Name = "checkBox_YxTbr";
            this.checkBox_YxTbr.Size = new System.Drawing.Size(84, 16);
            this.checkBox_YxTbr.TabIndex = 0;
            this.checkBox_YxTbr.Text = "有效投标人";
            this.checkBox_YxTbr.UseVisualStyleBackColor = true;
            this.checkBox_YxTbr.CheckedChanged += new System.EventHandler(this.checkBox_YxTbr_CheckedChanged);
            // 
            // checkBox_AllTbr
            // 
            this.checkBox_AllTbr.AutoSize = true;
            this.checkBox_AllTbr.Checked = true;
            this.checkBox_AllTbr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AllTbr.Location = new System.Drawing.Point(35, 7);
            this.checkBox_AllTbr.Name = "checkBox_AllTbr";
            this.checkBox_AllTbr.Size = new System.Drawing.Size(84, 16);
            this.checkBox_AllTbr.TabIndex = 1;
            this.checkBox_AllTbr.Text = "所有投标人";
            this.checkBox_AllTbr.UseVisualStyleBackColor = true;
            this.checkBox_AllTbr.CheckedChanged += new System.EventHandler(this.checkBox_YxTbr_CheckedChanged);
            // 
            // PBBFTable
            // 
            this.PBBFTable.AllowUserToDeleteRows = false;
            this.PBBFTable.AllowUserToResizeColumns = false;
            this.PBBFTable.AllowUserToResizeRows = false;
            this.PBBFTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PBBFTable.BackgroundColor = System.Drawing.Color.White;
            this.PBBFTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBBFTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.PBBFTable.ColumnHeadersHeight = 25;
            this.PBBFTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PBBFTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column7,
            this.Column5});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PBBFTable.DefaultCellStyle = dataGridViewCellStyle5;
            this.PBBFTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.PBBFTable.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.PBBFTable.EnableHeadersVisualStyles = false;
            this.PBBFTable.Font = new System.Drawing.Font("宋体", 10F);
            this.PBBFTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.PBBFTable.Location = new System.Drawing.Point(3, 3);
            this.PBBFTable.mFont = new System.Drawing.Font("宋体", 10F);
            this.PBBFTable.MultiSelect = false;
            this.PBBFTable.Name = "PBBFTable";
            this.PBBFTable.p_Name = null;
            this.PBBFTable.p_width = 0;
            this.PBBFTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 10F);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PBBFTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.PBBFTable.RowHeadersWidth = 25;
            this.PBBFTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PBBFTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(197)))), ((int)(((byte)(255)))));
            this.PBBFTable.RowTemplate.Height = 25;
            this.PBBFTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PBBFTable.Size = new System.Drawing.Size(1099, 91);
            this.PBBFTable.TabIndex = 88;
            this.PBBFTable.ONCzcAllowEdit += new CzcTable.CzcTable.AllowEdit(this.ZBinfoTable_ONCzcAllowEdit);
            this.PBBFTable.ONCzcTableButtonClick += new CzcTable.CzcTable.ButtonClick(this.PBBFTable_ONCzcTableButtonClick);
            this.PBBFTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.ZBinfoTable_CellPainting);
            this.PBBFTable.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.PBBFTable_CellValidating);
            this.PBBFTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.PBBFTable_CellValueChanged);
            this.PBBFTable.CurrentCellChanged += new System.EventHandler(this.PBBFTable_CurrentCellChanged);
            this.PBBFTable.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ZBinfoTable_Scroll);
            this.PBBFTable.Paint += new System.Windows.Forms.PaintEventHandler(this.PBBFTable_Paint);
            this.PBBFTable.Resize += new System.EventHandler(this.ZBinfoTable_Resize);
            // 
            // Column4
            // 
            this.Column4.FillWeight = 100.0741F;
            this.Column4.HeaderText = "项    目";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.FillWeight = 207.6451F;
            this.Column7.HeaderText = "内    容";
            this.Column7.Name = "Column7";
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column5.FillWeight = 40F;
            this.Column5.HeaderText = "详细设置";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column5.Width = 113;
            // 
            // SaveBack
            // 
            this.SaveBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.SaveBack.Location = new System.Drawing.Point(1421, 642);
            this.SaveBack.Name = "SaveBack";
            this.SaveBack.Size = new System.Drawing.Size(84, 23);
            this.SaveBack.TabIndex = 128;
            this.SaveBack.Text = "保存并返回";
            this.SaveBack.UseVisualStyleBackColor = true;
            // 
            // JingJiTB
            // 
            this.JingJiTB.AutoScroll = true;
            this.JingJiTB.BackColor = System.Drawing.Color.Transparent;
            this.JingJiTB.Controls.Add(this.SWBMainTab);
            this.JingJiTB.Controls.Add(this.splitter6);
            this.JingJiTB.Controls.Add(this.SWBTopPanel);
            this.JingJiTB.Controls.Add(this.BackBT);
            this.JingJiTB.Font = new System.Drawing.Font("宋体", 9.5F);
            this.JingJiTB.Location = new System.Drawing.Point(4, 22);
            this.JingJiTB.Name = "JingJiTB";
            this.JingJiTB.Size = new System.Drawing.Size(1105, 517);
            this.JingJiTB.TabIndex = 2;
            this.JingJiTB.Text = "商务标评审办法";
            this.JingJiTB.UseVisualStyleBackColor = true;
            // 
            // SWBMainTab
            // 
            this.SWBMainTab.Controls.Add(this.TBBJTab);
            this.SWBMainTab.Controls.Add(this.newTBBJTab);
            this.SWBMainTab.Controls.Add(this.HLXtab2);
            this.SWBMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SWBMainTab.Location = new System.Drawing.Point(0, 62);
            this.SWBMainTab.Name = "SWBMainTab";
            this.SWBMainTab.SelectedIndex = 0;
            this.SWBMainTab.Size = new System.Drawing.Size(1105, 455);
            this.SWBMainTab.TabIndex = 84;



            // 
            // TBBJTab
            // 
            this.TBBJTab.BackColor = System.Drawing.Color.Transparent;
            this.TBBJTab.Controls.Add(this.TableLB1);
            this.TBBJTab.Location = new System.Drawing.Point(4, 23);
            this.TBBJTab.Name = "TBBJTab";
            this.TBBJTab.Padding = new System.Windows.Forms.Padding(3);
            this.TBBJTab.Size = new System.Drawing.Size(1097, 428);
            this.TBBJTab.TabIndex = 0;
            this.TBBJTab.Text = "偏差总分";
            this.TBBJTab.UseVisualStyleBackColor = true;
            // 
            // TableLB1
            // 
            this.TableLB1.AutoScroll = true;
            this.TableLB1.BackColor = System.Drawing.Color.Transparent;
            this.TableLB1.ColumnCount = 1;
            this.TableLB1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLB1.Controls.Add(this.JSGZGB, 0, 2);
            this.TableLB1.Controls.Add(this.PFSZGB, 0, 3);
            this.TableLB1.Controls.Add(this.GB1, 0, 1);
            this.TableLB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLB1.Location = new System.Drawing.Point(3, 3);
            this.TableLB1.Name = "TableLB1";
            this.TableLB1.RowCount = 5;
            this.TableLB1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0F));
            this.TableLB1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 32.92683F));
            this.TableLB1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.90253F));
            this.TableLB1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.24549F));
            this.TableLB1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.TableLB1.Size = new System.Drawing.Size(1091, 422);
            this.TableLB1.TabIndex = 81;
            // 
            // JSGZGB
            // 
            this.JSGZGB.Controls.Add(this.YXLB14);
            this.JSGZGB.Controls.Add(this.YXLB9);
            this.JSGZGB.Controls.Add(this.YXLB13);
            this.JSGZGB.Controls.Add(this.YXLB12);
            this.JSGZGB.Controls.Add(this.MinLimitUd);
            this.JSGZGB.Controls.Add(this.YXLB11);
            this.JSGZGB.Controls.Add(this.YXLB10);
            this.JSGZGB.Controls.Add(this.MinrateTB);
            this.JSGZGB.Controls.Add(this.Upmin);
            this.JSGZGB.Controls.Add(this.Upmax);
            this.JSGZGB.Controls.Add(this.YXLB8);
            this.JSGZGB.Controls.Add(this.YXLB7);
            this.JSGZGB.Controls.Add(this.YXLB2);
            this.JSGZGB.Controls.Add(this.YXLB6);
            this.JSGZGB.Controls.Add(this.YXLB5);
            this.JSGZGB.Controls.Add(this.UD1);
            this.JSGZGB.Controls.Add(this.YXLB4);
            this.JSGZGB.Controls.Add(this.YXLB3);
            this.JSGZGB.Controls.Add(this.TB44);
            this.JSGZGB.Controls.Add(this.Up3);
            this.JSGZGB.Controls.Add(this.Up2);
            this.JSGZGB.Controls.Add(this.YXLB1);
            this.JSGZGB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.JSGZGB.Location = new System.Drawing.Point(6, 144);
            this.JSGZGB.Margin = new System.Windows.Forms.Padding(6);
            this.JSGZGB.Name = "JSGZGB";
            this.JSGZGB.Size = new System.Drawing.Size(1079, 202);
            this.JSGZGB.TabIndex = 74;
            this.JSGZGB.TabStop = false;
            this.JSGZGB.Text = "平均值计算规则";
        }
    }
}
