using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing.Printing;

using Microsoft.Office.Interop.Word;
using AxMxDrawXLib;

namespace BelleTix
{
    public partial class ZBMainForm : RibbonForm
    {
        #region 初始化
        /// <summary>
        /// Suspends layout and begins control init before setting properties, avoiding repeated
        /// relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZBMainForm));
            this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
            this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
            this.menuTab = new System.Windows.Forms.RibbonTab();
            this.operationPanel = new System.Windows.Forms.RibbonPanel();
            this.ribbonButton2 = new System.Windows.Forms.RibbonButton();
            this.nanjingRbButton = new System.Windows.Forms.RibbonButton();
            this.ribbonButton6 = new System.Windows.Forms.RibbonButton();
            this.CloseProjRbButton = new System.Windows.Forms.RibbonButton();
            this.SaveProjPanel = new System.Windows.Forms.RibbonPanel();
            this.SaveButton = new System.Windows.Forms.RibbonButton();
            this.CheckDogPanel = new System.Windows.Forms.RibbonPanel();
            this.CheckDogButton = new System.Windows.Forms.RibbonButton();
            this.ToolHelperPanel = new System.Windows.Forms.RibbonPanel();
            this.ToolHelperButton = new System.Windows.Forms.RibbonButton();
            this.HelpPanel = new System.Windows.Forms.RibbonPanel();
            this.HelpChmButton = new System.Windows.Forms.RibbonButton();
            this.projectInfoTab = new System.Windows.Forms.RibbonTab();
            this.xmgkPanel = new System.Windows.Forms.RibbonPanel();
            this.xmgkButton = new System.Windows.Forms.RibbonButton();
            this.pbbfPanel = new System.Windows.Forms.RibbonPanel();
            this.pbbfButton = new System.Windows.Forms.RibbonButton();
            this.zgscPanel = new System.Windows.Forms.RibbonPanel();
            this.zgscButton = new System.Windows.Forms.RibbonButton();
            this.zbwjbzPanel = new System.Windows.Forms.RibbonPanel();
            this.zbwjbzButton = new System.Windows.Forms.RibbonButton();
            this.Error1Panel = new System.Windows.Forms.RibbonPanel();
            this.Error1Button = new System.Windows.Forms.RibbonButton();
            this.ZbInfoTab = new System.Windows.Forms.RibbonTab();
            this.tuzhiPanel = new System.Windows.Forms.RibbonPanel();
            this.tuzhiButton = new System.Windows.Forms.RibbonButton();
            this.cnsPanel = new System.Windows.Forms.RibbonPanel();
            this.cnsButton = new System.Windows.Forms.RibbonButton();
            this.wtsPanel = new System.Windows.Forms.RibbonPanel();
            this.wtsButton = new System.Windows.Forms.RibbonButton();
            this.gclqdPanel = new System.Windows.Forms.RibbonPanel();
            this.gclqdButton = new System.Windows.Forms.RibbonButton();
            this.kzjPanel = new System.Windows.Forms.RibbonPanel();
            this.kzjButton = new System.Windows.Forms.RibbonButton();
            this.flszPanel = new System.Windows.Forms.RibbonPanel();
            this.flszButton = new System.Windows.Forms.RibbonButton();
            this.Error2Panel = new System.Windows.Forms.RibbonPanel();
            this.Error2Button = new System.Windows.Forms.RibbonButton();
            this.DaYiTab = new System.Windows.Forms.RibbonTab();
            this.dysmwjPanel = new System.Windows.Forms.RibbonPanel();
            this.dysmwjButton = new System.Windows.Forms.RibbonButton();
            this.MakeZbFileTab = new System.Windows.Forms.RibbonTab();
            this.zbwjjcPanel = new System.Windows.Forms.RibbonPanel();
            this.zbwjjcButton = new System.Windows.Forms.RibbonButton();
            this.zbwjqzPanel = new System.Windows.Forms.RibbonPanel();
            this.zbwjqzButton = new System.Windows.Forms.RibbonButton();
            this.sczbwjPanel = new System.Windows.Forms.RibbonPanel();
            this.sczbwjButton = new System.Windows.Forms.RibbonButton();
            this.shangchuanZbFilePanel = new System.Windows.Forms.RibbonPanel();
            this.shangchuanZbFileButton = new System.Windows.Forms.RibbonButton();
            this.Error4Panel = new System.Windows.Forms.RibbonPanel();
            this.Error4Button = new System.Windows.Forms.RibbonButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel14 = new System.Windows.Forms.Panel();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.KZJSMPanel = new System.Windows.Forms.Panel();
            this.button11 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.NHideLeftPB = new System.Windows.Forms.PictureBox();
            this.MainTreeView = new System.Windows.Forms.TreeView();
            this.ImListTable = new System.Windows.Forms.ImageList(this.components);
            this.OpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.NPopMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.NTVOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.NewWord = new System.Windows.Forms.ToolStripMenuItem();
            this.NPMAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.NPMDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.NPMAddDir = new System.Windows.Forms.ToolStripMenuItem();
            this.NPMAddHoldMulu = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MessageBar = new System.Windows.Forms.ToolStripProgressBar();
            this.MessageLB = new System.Windows.Forms.ToolStripStatusLabel();
            this.BiaoShuTVPopMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddClBt = new System.Windows.Forms.ToolStripMenuItem();
            this.Deletenode = new System.Windows.Forms.ToolStripMenuItem();
            this.New = new System.Windows.Forms.ToolStripMenuItem();
            this.BiaoShuAddFjBT = new System.Windows.Forms.ToolStripMenuItem();
            this.BiaoShuAddFjHoleDirBt = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.CreateBiaoShuToPDF = new System.Windows.Forms.ToolStripButton();
            this.ribbon1 = new System.Windows.Forms.Ribbon();
            this.MenuItem_NewProject = new System.Windows.Forms.RibbonOrbMenuItem();
            this.MenuItem_OpenProject = new System.Windows.Forms.RibbonOrbMenuItem();
            this.MenuItem_SaveProject = new System.Windows.Forms.RibbonOrbMenuItem();
            this.SaveAsrbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.RestoreProjrbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ReccentrbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.SettingRbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.HelpChmrbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
            this.HelpDocBt = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.ReInstallPrinter = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.TestEncryptLock = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.JYzxWebSite = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.LanbeLorWeb = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.OnlineService = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.RunViewnNTF = new System.Windows.Forms.RibbonDescriptionMenuItem();
            this.CloseProjrbMenuItem = new System.Windows.Forms.RibbonOrbMenuItem();
            this.ErrorButton = new System.Windows.Forms.RibbonButton();
            this.QQ1Button = new System.Windows.Forms.RibbonButton();
            this.QQ2Button = new System.Windows.Forms.RibbonButton();
            this.PhoneButton = new System.Windows.Forms.RibbonButton();
            this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.MainTab = new System.Windows.Forms.TabControl();
            this.CADTB = new System.Windows.Forms.TabPage();
            this.czcTable5 = new CzcTable.CzcTable();
            this.CADPanel = new System.Windows.Forms.Panel();
            this.MXCADViewer = new AxMxDrawXLib.AxMxDrawX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.TempCell = new AxCELL50Lib.AxCell();
            this.ZBTab = new System.Windows.Forms.TabPage();
            this.ZBMainTB = new System.Windows.Forms.TabControl();
            this.BiaoDuanInFoTB = new System.Windows.Forms.TabPage();
            this.ZBinfoTable = new CzcTable.CzcTable();
            this.col0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PBBFTB = new System.Windows.Forms.TabPage();
            this.DetailSettingPanel = new System.Windows.Forms.Panel();
            this.panel_Content = new System.Windows.Forms.Panel();
            this.panel_TbrType = new System.Windows.Forms.Panel();
            this.checkBox_YxTbr = new System.Windows.Forms.CheckBox();
            this.checkBox_AllTbr = new System.Windows.Forms.CheckBox();
            this.PBBFTable = new CzcTable.CzcTable();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SaveBack = new System.Windows.Forms.Button();
            this.JingJiTB = new System.Windows.Forms.TabPage();
            this.SWBMainTab = new System.Windows.Forms.TabControl();
            this.TBBJTab = new System.Windows.Forms.TabPage();
            this.TableLB1 = new System.Windows.Forms.TableLayoutPanel();
            this.JSGZGB = new System.Windows.Forms.GroupBox();
            this.YXLB14 = new System.Windows.Forms.Label();
            this.YXLB9 = new System.Windows.Forms.Label();
            this.YXLB13 = new System.Windows.Forms.Label();
            this.YXLB12 = new System.Windows.Forms.Label();
            this.MinLimitUd = new System.Windows.Forms.NumericUpDown();
            this.YXLB11 = new System.Windows.Forms.Label();
            this.YXLB10 = new System.Windows.Forms.Label();
            this.MinrateTB = new System.Windows.Forms.TextBox();
            this.Upmin = new System.Windows.Forms.NumericUpDown();
            this.Upmax = new System.Windows.Forms.NumericUpDown();
            this.YXLB8 = new System.Windows.Forms.Label();
            this.YXLB7 = new System.Windows.Forms.Label();
            this.YXLB2 = new System.Windows.Forms.Label();
            this.YXLB6 = new System.Windows.Forms.Label();
            this.YXLB5 = new System.Windows.Forms.Label();
            this.UD1 = new System.Windows.Forms.NumericUpDown();
            this.YXLB4 = new System.Windows.Forms.Label();
            this.YXLB3 = new System.Windows.Forms.Label();
            this.TB44 = new System.Windows.Forms.TextBox();
            this.Up3 = new System.Windows.Forms.NumericUpDown();
            this.Up2 = new System.Windows.Forms.NumericUpDown();
            this.YXLB1 = new System.Windows.Forms.Label();
            this.PFSZGB = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.YXLB15 = new System.Windows.Forms.Label();
            this.YXLB16 = new System.Windows.Forms.Label();
            this.TB46 = new System.Windows.Forms.TextBox();
            this.TB45 = new System.Windows.Forms.TextBox();
            this.GB1 = new System.Windows.Forms.GroupBox();
            this.JZLB = new System.Windows.Forms.Label();
            this.CB1 = new System.Windows.Forms.ComboBox();
            this.GSSMLB = new System.Windows.Forms.Label();
            this.TB43 = new System.Windows.Forms.TextBox();
            this.newTBBJTab = new System.Windows.Forms.TabPage();
            this.panel8 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pbjzjtzfs_cbx4 = new System.Windows.Forms.CheckBox();
            this.pbjzjtzfs_cbx3 = new System.Windows.Forms.CheckBox();
            this.pbjzjtzfs_cbx2 = new System.Windows.Forms.CheckBox();
            this.pbjzjtzfs_cbx1 = new System.Windows.Forms.CheckBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.txt_pcl3 = new System.Windows.Forms.TextBox();
            this.txt_pcl2 = new System.Windows.Forms.TextBox();
            this.panel_ff6 = new System.Windows.Forms.Panel();
            this.txt_gssm = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.panel_ff5 = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label73 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.ff5txt2 = new System.Windows.Forms.TextBox();
            this.ff5txt1 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.ff5gcszCbx = new System.Windows.Forms.ComboBox();
            this.panel_ff4 = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel22 = new System.Windows.Forms.Panel();
            this.ff4txt1 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.ff4gcszCbx = new System.Windows.Forms.ComboBox();
            this.panel_ff3 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.panel_ff2 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label65 = new System.Windows.Forms.Label();
            this.panel23 = new System.Windows.Forms.Panel();
            this.numericff2K2 = new System.Windows.Forms.NumericUpDown();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.panel_ff1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label76 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel_selcetallff = new System.Windows.Forms.Panel();
            this.checkBox_ff4 = new System.Windows.Forms.CheckBox();
            this.checkBox_ff3 = new System.Windows.Forms.CheckBox();
            this.checkBox_ff2 = new System.Windows.Forms.CheckBox();
            this.checkBox_ff1 = new System.Windows.Forms.CheckBox();
            this.label42 = new System.Windows.Forms.Label();
            this.cbb_jzjSelect = new System.Windows.Forms.ComboBox();
            this.panelfs = new System.Windows.Forms.Panel();
            this.label70 = new System.Windows.Forms.Label();
            this.panelfs_selectfs = new System.Windows.Forms.Panel();
            this.radio_fs3 = new System.Windows.Forms.RadioButton();
            this.radio_fs2 = new System.Windows.Forms.RadioButton();
            this.radio_fs1 = new System.Windows.Forms.RadioButton();
            this.HLXtab2 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.HLXMainTab = new System.Windows.Forms.TabControl();
            this.HLXtab = new System.Windows.Forms.TabPage();
            this.JingJiHLCell = new AxCELL50Lib.AxCell();
            this.Method1Tab = new System.Windows.Forms.TabPage();
            this.HLXTable1 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method2Tab = new System.Windows.Forms.TabPage();
            this.HLXTable2 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method3Tab = new System.Windows.Forms.TabPage();
            this.HLXTable3 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method4Tab = new System.Windows.Forms.TabPage();
            this.HLXTable4 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method5Tab = new System.Windows.Forms.TabPage();
            this.HLXTable5 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter7 = new System.Windows.Forms.Splitter();
            this.HLXTopPanel = new System.Windows.Forms.Panel();
            this.HLXremoveRowBt = new System.Windows.Forms.Button();
            this.HLXAddRowBt = new System.Windows.Forms.Button();
            this.splitter6 = new System.Windows.Forms.Splitter();
            this.SWBTopPanel = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.HLXzfTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SwbZfTB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PCZFLB = new System.Windows.Forms.Label();
            this.TB42 = new System.Windows.Forms.TextBox();
            this.BackBT = new System.Windows.Forms.Button();
            this.SGTB = new System.Windows.Forms.TabPage();
            this.SGLOTable = new System.Windows.Forms.TableLayoutPanel();
            this.SGPanel = new System.Windows.Forms.Panel();
            this.BackBT7 = new System.Windows.Forms.Button();
            this.TechPFLXCB = new System.Windows.Forms.ComboBox();
            this.TechPFLXZDCB = new System.Windows.Forms.ComboBox();
            this.Deletesgbt = new System.Windows.Forms.Button();
            this.Restoresgbt = new System.Windows.Forms.Button();
            this.LB3 = new System.Windows.Forms.Label();
            this.SGZJTB = new System.Windows.Forms.TextBox();
            this.LB4 = new System.Windows.Forms.Label();
            this.LB1 = new System.Windows.Forms.Label();
            this.LB2 = new System.Windows.Forms.Label();
            this.ShiGongHZCB = new System.Windows.Forms.ComboBox();
            this.SGContainer = new System.Windows.Forms.SplitContainer();
            this.ZDGB = new System.Windows.Forms.GroupBox();
            this.SGGLCell = new AxCELL50Lib.AxCell();
            this.ZHGB = new System.Windows.Forms.GroupBox();
            this.SGCell = new AxCELL50Lib.AxCell();
            this.ZHTB = new System.Windows.Forms.TabPage();
            this.XMGB = new System.Windows.Forms.GroupBox();
            this.ZHLayouttable = new System.Windows.Forms.TableLayoutPanel();
            this.ZHCell = new AxCELL50Lib.AxCell();
            this.XMPanel = new System.Windows.Forms.Panel();
            this.label75 = new System.Windows.Forms.Label();
            this.cdlsgcSelect = new System.Windows.Forms.ComboBox();
            this.button2 = new System.Windows.Forms.Button();
            this.XMLB1 = new System.Windows.Forms.Label();
            this.ZHFTB = new System.Windows.Forms.TextBox();
            this.label292 = new System.Windows.Forms.Label();
            this.DeleteZH = new System.Windows.Forms.Button();
            this.RestoreZH = new System.Windows.Forms.Button();
            this.AddZH = new System.Windows.Forms.Button();
            this.QTTB = new System.Windows.Forms.TabPage();
            this.QTGB = new System.Windows.Forms.GroupBox();
            this.QTTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.QtCell = new AxCELL50Lib.AxCell();
            this.QTPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.QTLB1 = new System.Windows.Forms.Label();
            this.QTLB2 = new System.Windows.Forms.Label();
            this.QtysTb = new System.Windows.Forms.TextBox();
            this.QtDeleteBt = new System.Windows.Forms.Button();
            this.QtRestoreBt = new System.Windows.Forms.Button();
            this.QtAddBt = new System.Windows.Forms.Button();
            this.ZGBT = new System.Windows.Forms.TabPage();
            this.panel18 = new System.Windows.Forms.Panel();
            this.ZGPSTable = new CzcTable.CzcTable();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.ZGPanel = new System.Windows.Forms.Panel();
            this.QTYQCB = new System.Windows.Forms.CheckBox();
            this.XinYuCB = new System.Windows.Forms.CheckBox();
            this.CaiWuCB = new System.Windows.Forms.CheckBox();
            this.ZBKZJPSTB = new System.Windows.Forms.TabPage();
            this.panel_zbkzjps = new System.Windows.Forms.Panel();
            this.BFPanel1 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.BFPanel3 = new System.Windows.Forms.Panel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.BFPanel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.K2TB = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.KZJBFCB = new System.Windows.Forms.ComboBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.splitter8 = new System.Windows.Forms.Splitter();
            this.TbbjzfTab = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.axCell1 = new AxCELL50Lib.AxCell();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.czcTable1 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.czcTable2 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.czcTable3 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.czcTable4 = new CzcTable.CzcTable();
            this.dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button6 = new System.Windows.Forms.Button();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.PBRWTJTB = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button7 = new System.Windows.Forms.Button();
            this.panel12 = new System.Windows.Forms.Panel();
            this.numericpbrwtj1 = new System.Windows.Forms.NumericUpDown();
            this.label55 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.PBRWFFSLTB = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.Pbrwffslcbx6 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx5 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx4 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx3 = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel20 = new System.Windows.Forms.Panel();
            this.label77 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.Pbrwffsltxt4 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.Pbrwffsltxt3 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.Pbrwffsltxt2 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.Pbrwffsltxt1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel16 = new System.Windows.Forms.Panel();
            this.button12 = new System.Windows.Forms.Button();
            this.Pbrwffslcbx_ff3 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx_ff2 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx_ff1 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx2 = new System.Windows.Forms.CheckBox();
            this.Pbrwffslcbx1 = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.pbrwradiobtn3 = new System.Windows.Forms.RadioButton();
            this.pbrwradiobtn2 = new System.Windows.Forms.RadioButton();
            this.pbrwradiobtn1 = new System.Windows.Forms.RadioButton();
            this.PDFTab = new System.Windows.Forms.TabPage();
            this.PDFReader = new AxiWebPDF.AxPDFReader();
            this.NBiaoShuTab = new System.Windows.Forms.TabPage();
            this.ContentTab = new System.Windows.Forms.SplitContainer();
            this.NBiaoShuTV = new System.Windows.Forms.TreeView();
            this.NBiaoShuMainTab = new System.Windows.Forms.TabControl();
            this.CellTB = new System.Windows.Forms.TabPage();
            this.previewPDFBtn = new System.Windows.Forms.Button();
            this.NBiaoShuCell = new AxCELL50Lib.AxCell();
            this.TBBZSMTB = new System.Windows.Forms.TabPage();
            this.TBGCRT = new System.Windows.Forms.RichTextBox();
            this.ZiNiHeTongTB = new System.Windows.Forms.TabPage();
            this.HTRT = new System.Windows.Forms.RichTextBox();
            this.WordTB = new System.Windows.Forms.TabPage();
            this.BiaoShuWordPanel = new System.Windows.Forms.Panel();
            this.ImportWordFileBtn = new System.Windows.Forms.Button();
            this.NPDFTB = new System.Windows.Forms.TabPage();
            this.NBiaoShuCAD = new System.Windows.Forms.TabPage();
            this.DefaultTB = new System.Windows.Forms.TabPage();
            this.PZCell = new AxCELL50Lib.AxCell();
            this.AddWordBt = new System.Windows.Forms.Button();
            this.SMRT = new System.Windows.Forms.RichTextBox();
            this.WordViewTab = new System.Windows.Forms.TabPage();
            this.WordForm = new AxDSOFramer.AxFramerControl();
            this.JingJiBiaoTab = new System.Windows.Forms.TabPage();
            this.GCLBZSMPanel = new System.Windows.Forms.Panel();
            this.splitter5 = new System.Windows.Forms.Splitter();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.btn_importSignature = new System.Windows.Forms.Button();
            this.gclqdNewWordButton = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.DeleteGclBt = new System.Windows.Forms.Button();
            this.JingJiBiaoTB = new System.Windows.Forms.TextBox();
            this.PreviewJingjiBiaoBt = new System.Windows.Forms.Button();
            this.ImportJingjibiaoBt = new System.Windows.Forms.Button();
            this.GCLLB = new System.Windows.Forms.Label();
            this.QTTab = new System.Windows.Forms.TabPage();
            this.panel19 = new System.Windows.Forms.Panel();
            this.QTCLTable = new System.Windows.Forms.DataGridView();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.QtClTopPanel = new System.Windows.Forms.Panel();
            this.DeleteQtClBt = new System.Windows.Forms.Button();
            this.ADDQtClBt = new System.Windows.Forms.Button();
            this.CheckTab = new System.Windows.Forms.TabPage();
            this.CheckResultTable = new CzcTable.CzcTable();
            this.XuHaoCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TuZhiMuluTB = new System.Windows.Forms.TabPage();
            this.TuZhiBrowser = new LCFileBrowser.FileBrowser();
            this.DYTB = new System.Windows.Forms.TabPage();
            this.DYContainer = new System.Windows.Forms.SplitContainer();
            this.DYCell = new AxCELL50Lib.AxCell();
            this.XTSJLB = new System.Windows.Forms.Label();
            this.splitContainer12 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.OldDYGB = new System.Windows.Forms.GroupBox();
            this.BCGB = new System.Windows.Forms.GroupBox();
            this.DYRT2 = new System.Windows.Forms.RichTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.KZJTAB = new System.Windows.Forms.TabPage();
            this.splitter10 = new System.Windows.Forms.Splitter();
            this.panel13 = new System.Windows.Forms.Panel();
            this.EditKZJSMbutton = new System.Windows.Forms.Button();
            this.DeleteKzjBt = new System.Windows.Forms.Button();
            this.ZBKZJTB = new System.Windows.Forms.TextBox();
            this.ZBKZJLB = new System.Windows.Forms.Label();
            this.PreviewKzjBt = new System.Windows.Forms.Button();
            this.ImportZBKZJBt = new System.Windows.Forms.Button();
            this.ZBFLTAB = new System.Windows.Forms.TabPage();
            this.panel15 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.GcxxTV = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.FeiLvCell = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.取费基数 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GFModel = new LCFileBrowser.FileBrowser();
            this.splitter11 = new System.Windows.Forms.Splitter();
            this.SignPDFTB = new System.Windows.Forms.TabPage();
            this.UploadZBFileTB = new System.Windows.Forms.TabPage();
            this.webBrowser_uploadZBFile = new System.Windows.Forms.WebBrowser();

            this.panel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NHideLeftPB)).BeginInit();
            this.NPopMenu.SuspendLayout();
            this.BiaoShuTVPopMenu.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.MainTab.SuspendLayout();
            this.CADTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.czcTable5)).BeginInit();
            this.CADPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MXCADViewer)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TempCell)).BeginInit();
            this.ZBTab.SuspendLayout();
            this.ZBMainTB.SuspendLayout();
            this.BiaoDuanInFoTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZBinfoTable)).BeginInit();
            this.PBBFTB.SuspendLayout();
            this.DetailSettingPanel.SuspendLayout();
            this.panel_TbrType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBBFTable)).BeginInit();
            this.JingJiTB.SuspendLayout();
            this.SWBMainTab.SuspendLayout();
            this.TBBJTab.SuspendLayout();
            this.TableLB1.SuspendLayout();
            this.JSGZGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MinLimitUd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Upmax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UD1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Up3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Up2)).BeginInit();
            this.PFSZGB.SuspendLayout();
            this.GB1.SuspendLayout();
            this.newTBBJTab.SuspendLayout();
            this.panel8.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel_ff6.SuspendLayout();
            this.panel_ff5.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel_ff4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel_ff3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel_ff2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericff2K2)).BeginInit();
            this.panel_ff1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel_selcetallff.SuspendLayout();
            this.panelfs.SuspendLayout();
            this.panelfs_selectfs.SuspendLayout();
            this.HLXtab2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.HLXMainTab.SuspendLayout();
            this.HLXtab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.JingJiHLCell)).BeginInit();
            this.Method1Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable1)).BeginInit();
            this.Method2Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable2)).BeginInit();
            this.Method3Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable3)).BeginInit();
            this.Method4Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable4)).BeginInit();
            this.Method5Tab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HLXTable5)).BeginInit();
            this.HLXTopPanel.SuspendLayout();
            this.SWBTopPanel.SuspendLayout();
            this.SGTB.SuspendLayout();
            this.SGLOTable.SuspendLayout();
            this.SGPanel.SuspendLayout();
            this.SGContainer.Panel2.SuspendLayout();
            this.SGContainer.SuspendLayout();
            this.ZDGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SGGLCell)).BeginInit();
            this.ZHGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SGCell)).BeginInit();
            this.ZHTB.SuspendLayout();
            this.XMGB.SuspendLayout();
            this.ZHLayouttable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZHCell)).BeginInit();
            this.XMPanel.SuspendLayout();
            this.QTTB.SuspendLayout();
            this.QTGB.SuspendLayout();
            this.QTTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QtCell)).BeginInit();
            this.QTPanel.SuspendLayout();
            this.ZGBT.SuspendLayout();
            this.panel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZGPSTable)).BeginInit();
            this.ZGPanel.SuspendLayout();
            this.ZBKZJPSTB.SuspendLayout();
            this.panel_zbkzjps.SuspendLayout();
            this.BFPanel1.SuspendLayout();
            this.BFPanel3.SuspendLayout();
            this.BFPanel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel10.SuspendLayout();
            this.TbbjzfTab.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axCell1)).BeginInit();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.czcTable1)).BeginInit();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.czcTable2)).BeginInit();
            this.tabPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.czcTable3)).BeginInit();
            this.tabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.czcTable4)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.PBRWTJTB.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericpbrwtj1)).BeginInit();
            this.PBRWFFSLTB.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel21.SuspendLayout();
            this.panel20.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.PDFTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDFReader)).BeginInit();
            this.NBiaoShuTab.SuspendLayout();
            this.ContentTab.Panel1.SuspendLayout();
            this.ContentTab.Panel2.SuspendLayout();
            this.ContentTab.SuspendLayout();
            this.NBiaoShuMainTab.SuspendLayout();
            this.CellTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NBiaoShuCell)).BeginInit();
            this.TBBZSMTB.SuspendLayout();
            this.ZiNiHeTongTB.SuspendLayout();
            this.WordTB.SuspendLayout();
            this.BiaoShuWordPanel.SuspendLayout();
            this.DefaultTB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PZCell)).BeginInit();
            this.WordViewTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WordForm)).BeginInit();
            this.JingJiBiaoTab.SuspendLayout();
            this.panel5.SuspendLayout();
            this.QTTab.SuspendLayout();
            this.panel19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QTCLTable)).BeginInit();
            this.QtClTopPanel.SuspendLayout();
            this.CheckTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckResultTable)).BeginInit();
            this.TuZhiMuluTB.SuspendLayout();
            this.DYTB.SuspendLayout();
            this.DYContainer.Panel1.SuspendLayout();
            this.DYContainer.Panel2.SuspendLayout();
            this.DYContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DYCell)).BeginInit();
            this.splitContainer12.Panel1.SuspendLayout();
            this.splitContainer12.Panel2.SuspendLayout();
            this.splitContainer12.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.BCGB.SuspendLayout();
            this.KZJTAB.SuspendLayout();
            this.panel13.SuspendLayout();
            this.ZBFLTAB.SuspendLayout();
            this.panel15.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FeiLvCell)).BeginInit();
            this.UploadZBFileTB.SuspendLayout();
            this.SuspendLayout();
            //
            // menuTab
            //
            this.menuTab.Panels.Add(this.operationPanel);
            this.menuTab.Panels.Add(this.SaveProjPanel);
            this.menuTab.Panels.Add(this.CheckDogPanel);
            this.menuTab.Panels.Add(this.ToolHelperPanel);
            this.menuTab.Panels.Add(this.HelpPanel);
            this.menuTab.Text = "开始";
            this.menuTab.ToolTip = "开始";
            //
            // projectInfoTab
            //
            this.projectInfoTab.Panels.Add(this.xmgkPanel);
            this.projectInfoTab.Panels.Add(this.pbbfPanel);
            this.projectInfoTab.Panels.Add(this.zgscPanel);
            this.projectInfoTab.Panels.Add(this.zbwjbzPanel);
            this.projectInfoTab.Panels.Add(this.Error1Panel);
            this.projectInfoTab.Text = "制作标书";
            this.projectInfoTab.ToolTip = "制作标书";
            //
            // operationPanel
            //
            this.operationPanel.ButtonMoreVisible = false;
            this.operationPanel.Items.Add(this.ribbonButton2);
            this.operationPanel.Items.Add(this.ribbonButton6);
            this.operationPanel.Items.Add(this.CloseProjRbButton);
            this.operationPanel.Text = "";
            //
            // ribbonButton2
            //
            this.ribbonButton2.DropDownItems.Add(this.nanjingRbButton);
            this.ribbonButton2.Image = global::BelleTix.Properties.Resources.新建工程;
            this.ribbonButton2.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Large;
            this.ribbonButton2.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton2.SmallImage")));
            this.ribbonButton2.Style = System.Windows.Forms.RibbonButtonStyle.SplitDropDown;
            this.ribbonButton2.Text = "新建";
            this.ribbonButton2.Click += new System.EventHandler(this.MenuItem_NewProject_Click);
            //
            // nanjingRbButton
            //
            this.nanjingRbButton.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Left;
            this.nanjingRbButton.Image = ((System.Drawing.Image)(resources.GetObject("nanjingRbButton.Image")));
            this.nanjingRbButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("nanjingRbButton.SmallImage")));
            this.nanjingRbButton.Text = "南京市建设工程交易中心";
            this.nanjingRbButton.Click += new System.EventHandler(this.MenuItem_NewProject_Click);
            //
            // ribbonButton6
            //
            this.ribbonButton6.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton6.Image")));
            this.ribbonButton6.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.ribbonButton6.SmallImage = global::BelleTix.Properties.Resources.open16;
            this.ribbonButton6.Text = "打开";
            this.ribbonButton6.Click += new System.EventHandler(this.MenuItem_OpenProject_Click);
            //
            // CloseProjRbButton
            //
            this.CloseProjRbButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseProjRbButton.Image")));
            this.CloseProjRbButton.MaxSizeMode = System.Windows.Forms.RibbonElementSizeMode.Compact;
            this.CloseProjRbButton.SmallImage = global::BelleTix.Properties.Resources.close16;
            this.CloseProjRbButton.Text = "关闭";
            this.CloseProjRbButton.Click += new System.EventHandler(this.CloseProjrbMenuItem_Click);
            //
            // SaveProjPanel
            //
            this.SaveProjPanel.ButtonMoreVisible = false;
            this.SaveProjPanel.Items.Add(this.SaveButton);
            this.SaveProjPanel.Text = "打开工程";
            //
            // SaveButton
            //
            this.SaveButton.Image = global::BelleTix.Properties.Resources.保存工程;
            this.SaveButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("SaveButton.SmallImage")));
            this.SaveButton.Text = "保存";
            this.SaveButton.TextAlignment = System.Windows.Forms.RibbonItem.RibbonItemTextAlignment.Center;
            this.SaveButton.ToolTip = "保存工程";
            this.SaveButton.Click += new System.EventHandler(this.MenuItem_SaveProject_Click);
            //
            // CheckDogPanel
            //
            this.CheckDogPanel.ButtonMoreVisible = false;
            this.CheckDogPanel.Items.Add(this.CheckDogButton);
            this.CheckDogPanel.Text = "检测CA锁";
            //
            // CheckDogButton
            //
            this.CheckDogButton.Image = global::BelleTix.Properties.Resources.检测CA锁;
            this.CheckDogButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("CheckDogButton.SmallImage")));
            this.CheckDogButton.Text = "检测CA锁";
            this.CheckDogButton.ToolTip = "检测CA锁";
            this.CheckDogButton.Click += new System.EventHandler(this.CheckDogButton_Click);
            //
            // ToolHelperPanel
            //
            this.ToolHelperPanel.ButtonMoreVisible = false;
            this.ToolHelperPanel.Items.Add(this.ToolHelperButton);
            this.ToolHelperPanel.Text = "工具助手";
            //
            // ToolHelperButton
            //
            this.ToolHelperButton.Image = global::BelleTix.Properties.Resources.工具助手;
            this.ToolHelperButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("ToolHelperButton.SmallImage")));
            this.ToolHelperButton.Text = "工具助手";
            this.ToolHelperButton.ToolTip = "工具助手";
            this.ToolHelperButton.Click += new System.EventHandler(this.ToolHelperButton_Click_1);
            //
            // HelpPanel
            //
            this.HelpPanel.ButtonMoreVisible = false;
            this.HelpPanel.Items.Add(this.HelpChmButton);
            this.HelpPanel.Text = "帮助文档";
            //
            // HelpChmButton
            //
            this.HelpChmButton.Image = global::BelleTix.Properties.Resources.帮助文档;
            this.HelpChmButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("HelpChmButton.SmallImage")));
            this.HelpChmButton.Text = "帮助文档";
            this.HelpChmButton.ToolTip = "帮助文档";
            this.HelpChmButton.Click += new System.EventHandler(this.HelpChmButton_Click);
            //
            // xmgkPanel
            //
            this.xmgkPanel.ButtonMoreVisible = false;
            this.xmgkPanel.Items.Add(this.xmgkButton);
            this.xmgkPanel.Text = "项目概况";
            //
            // xmgkButton
            //
            this.xmgkButton.Image = global::BelleTix.Properties.Resources.项目概况;
            this.xmgkButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("xmgkButton.SmallImage")));
            this.xmgkButton.Text = "项目概况";
            this.xmgkButton.ToolTip = "项目概况";
            this.xmgkButton.Click += new System.EventHandler(this.panel_xmgk_Click);
            //
            // pbbfPanel
            //
            this.pbbfPanel.ButtonMoreVisible = false;
            this.pbbfPanel.Items.Add(this.pbbfButton);
            this.pbbfPanel.Text = "评标办法";
            //
            // pbbfButton
            //
            this.pbbfButton.Image = global::BelleTix.Properties.Resources.评标办法;
            this.pbbfButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("pbbfButton.SmallImage")));
            this.pbbfButton.Text = "评标办法";
            this.pbbfButton.ToolTip = "评标办法";
            this.pbbfButton.Click += new System.EventHandler(this.panel_pbbf_Click);
            //
            // zgscPanel
            //
            this.zgscPanel.ButtonMoreVisible = false;
            this.zgscPanel.Items.Add(this.zgscButton);
            this.zgscPanel.Text = "资格审查";
            //
            // zgscButton
            //
            this.zgscButton.Image = global::BelleTix.Properties.Resources.资格审查;
            this.zgscButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("zgscButton.SmallImage")));
            this.zgscButton.Text = "资格审查";
            this.zgscButton.ToolTip = "资格审查";
            this.zgscButton.Click += new System.EventHandler(this.panel_zgsc_Click);
            //
            // zbwjbzPanel
            //
            this.zbwjbzPanel.ButtonMoreVisible = false;
            this.zbwjbzPanel.Items.Add(this.zbwjbzButton);
            this.zbwjbzPanel.Text = "招标文件编制";
            //
            // zbwjbzButton
            //
            this.zbwjbzButton.Image = global::BelleTix.Properties.Resources.招标文件编制;
            this.zbwjbzButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("zbwjbzButton.SmallImage")));
            this.zbwjbzButton.Text = "招标文件编制";
            this.zbwjbzButton.ToolTip = "招标文件编制";
            this.zbwjbzButton.Click += new System.EventHandler(this.panel_zbwjbz_Click);
            //
            // Error1Panel
            //
            this.Error1Panel.ButtonMoreVisible = false;
            this.Error1Panel.Items.Add(this.Error1Button);
            this.Error1Panel.Text = "错误列表";
            this.Error1Panel.Click += new System.EventHandler(this.ErrorButton_Click);
            //
            // Error1Button
            //
            this.Error1Button.Image = global::BelleTix.Properties.Resources.错误列表;
            this.Error1Button.SmallImage = ((System.Drawing.Image)(resources.GetObject("Error1Button.SmallImage")));
            this.Error1Button.Text = "错误列表";
            this.Error1Button.ToolTip = "错误列表";
            //
            // tuzhiPanel
            //
            this.tuzhiPanel.ButtonMoreVisible = false;
            this.tuzhiPanel.Items.Add(this.tuzhiButton);
            this.tuzhiPanel.Text = "工程设计图纸";
            //
            // tuzhiButton
            //
            this.tuzhiButton.Image = global::BelleTix.Properties.Resources.工程设计图纸;
            this.tuzhiButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("tuzhiButton.SmallImage")));
            this.tuzhiButton.Text = "工程设计图纸";
            this.tuzhiButton.ToolTip = "工程设计图纸";
            this.tuzhiButton.Click += new System.EventHandler(this.panel_drtz_Click);
            //
            // cnsPanel
            //
            this.cnsPanel.ButtonMoreVisible = false;
            this.cnsPanel.Items.Add(this.cnsButton);
            this.cnsPanel.Text = "投标承诺书";
            //
            // cnsButton
            //
            this.cnsButton.Image = global::BelleTix.Properties.Resources.投标承诺书;
            this.cnsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("cnsButton.SmallImage")));
            this.cnsButton.Text = "投标承诺书";
            this.cnsButton.ToolTip = "投标承诺书";
            this.cnsButton.Click += new System.EventHandler(this.panel_drtbcns_Click);
            //
            // wtsPanel
            //
            this.wtsPanel.ButtonMoreVisible = false;
            this.wtsPanel.Items.Add(this.wtsButton);
            this.wtsPanel.Text = "保证金委托书";
            //
            // wtsButton
            //
            this.wtsButton.Image = global::BelleTix.Properties.Resources.保证金委托书;
            this.wtsButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("wtsButton.SmallImage")));
            this.wtsButton.Text = "保证金委托书";
            this.wtsButton.ToolTip = "保证金委托书";
            this.wtsButton.Click += new System.EventHandler(this.panel_bzjwts_Click);
            //
            // gclqdPanel
            //
            this.gclqdPanel.ButtonMoreVisible = false;
            this.gclqdPanel.Items.Add(this.gclqdButton);
            this.gclqdPanel.Text = "工程量清单";
            //
            // gclqdButton
            //
            this.gclqdButton.Image = global::BelleTix.Properties.Resources.工程量清单;
            this.gclqdButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("gclqdButton.SmallImage")));
            this.gclqdButton.Text = "工程量清单";
            this.gclqdButton.ToolTip = "工程量清单";
            this.gclqdButton.Click += new System.EventHandler(this.panel_gclqd_Click);
            //
            // kzjPanel
            //
            this.kzjPanel.ButtonMoreVisible = false;
            this.kzjPanel.Items.Add(this.kzjButton);
            this.kzjPanel.Text = "招标控制价";
            //
            // kzjButton
            //
            this.kzjButton.Image = global::BelleTix.Properties.Resources.招标控制价;
            this.kzjButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("kzjButton.SmallImage")));
            this.kzjButton.Text = "招标控制价";
            this.kzjButton.ToolTip = "招标控制价";
            this.kzjButton.Click += new System.EventHandler(this.panel_zbkzj_Click);
            //
            // flszPanel
            //
            this.flszPanel.ButtonMoreVisible = false;
            this.flszPanel.Items.Add(this.flszButton);
            this.flszPanel.Text = "招标费率查看";
            //
            // flszButton
            //
            this.flszButton.Image = global::BelleTix.Properties.Resources.招标费率设置;
            this.flszButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("flszButton.SmallImage")));
            this.flszButton.Text = "招标费率查看";
            this.flszButton.ToolTip = "招标费率查看";
            this.flszButton.Click += new System.EventHandler(this.panel_zbflsz_Click);
            //
            // Error2Panel
            //
            this.Error2Panel.ButtonMoreVisible = false;
            this.Error2Panel.Items.Add(this.Error2Button);
            this.Error2Panel.Text = "错误列表";
            this.Error2Panel.Click += new System.EventHandler(this.ErrorButton_Click);
            //
            // Error2Button
            //
            this.Error2Button.Image = global::BelleTix.Properties.Resources.错误列表;
            this.Error2Button.SmallImage = ((System.Drawing.Image)(resources.GetObject("Error2Button.SmallImage")));
            this.Error2Button.Text = "错误列表";
            this.Error2Button.ToolTip = "错误列表";
            //
            // dysmwjPanel
            //
            this.dysmwjPanel.ButtonMoreVisible = false;
            this.dysmwjPanel.Items.Add(this.dysmwjButton);
            this.dysmwjPanel.Text = "答疑说明文件";
            //
            // dysmwjButton
            //
            this.dysmwjButton.Image = global::BelleTix.Properties.Resources.答疑说明文件;
            this.dysmwjButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("dysmwjButton.SmallImage")));
            this.dysmwjButton.Text = "答疑说明文件";
            this.dysmwjButton.ToolTip = "答疑说明文件";
            this.dysmwjButton.Click += new System.EventHandler(this.panel_dysmwj_Click);
            //
            // zbwjjcPanel
            //
            this.zbwjjcPanel.ButtonMoreVisible = false;
            this.zbwjjcPanel.Items.Add(this.zbwjjcButton);
            this.zbwjjcPanel.Text = "招标文件检查";
            //
            // zbwjjcButton
            //
            this.zbwjjcButton.Image = global::BelleTix.Properties.Resources.招标文件检查;
            this.zbwjjcButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("zbwjjcButton.SmallImage")));
            this.zbwjjcButton.Text = "招标文件检查";
            this.zbwjjcButton.ToolTip = "招标文件检查";
            this.zbwjjcButton.Click += new System.EventHandler(this.panel_zbwjjc_Click);
            //
            // zbwjqzPanel
            //
            this.zbwjqzPanel.ButtonMoreVisible = false;
            this.zbwjqzPanel.Items.Add(this.zbwjqzButton);
            this.zbwjqzPanel.Text = "招标文件签章";
            //
            // zbwjqzButton
            //
            this.zbwjqzButton.Image = global::BelleTix.Properties.Resources.招标文件签章;
            this.zbwjqzButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("zbwjqzButton.SmallImage")));
            this.zbwjqzButton.Text = "招标文件签章";
            this.zbwjqzButton.ToolTip = "招标文件签章";
            this.zbwjqzButton.Click += new System.EventHandler(this.panel_zbwjqz_Click);
            //
            // sczbwjPanel
            //
            this.sczbwjPanel.ButtonMoreVisible = false;
            this.sczbwjPanel.Items.Add(this.sczbwjButton);
            this.sczbwjPanel.Text = "生成招标文件";
            //
            // sczbwjButton
            //
            this.sczbwjButton.Image = global::BelleTix.Properties.Resources.生成招标文件;
            this.sczbwjButton.SmallImage = ((System.Drawing.Image)(resources.GetObject("sczbwjButton.SmallImage")));
            this.sczbwjButton.Text = "生成招标文件";
            this.sczbwjButton.ToolTip = "生成招标文件";
            this.sczbwjButton.Click += new System.EventHandler(this.panel_sczbwj_Click);
            //
            // shangchuanZbFilePanel
            //
            this.shangchuanZbFilePanel.ButtonMoreVisible = false;
            this.shangchuanZbFilePanel.Items.Add(this.shangchuanZbFileButton);
            this.shangchuanZbFilePanel.Text = "招标文件上传";
            //
            // MakeZbFileTab
            //
            this.MakeZbFileTab.Panels.Add(this.zbwjjcPanel);
            this.MakeZbFileTab.Panels.Add(this.zbwjqzPanel);
            this.MakeZbFileTab.Panels.Add(this.sczbwjPanel);
            this.MakeZbFileTab.Panels.Add(this.shangchuanZbFilePanel);
            this.MakeZbFileTab.Panels.Add(this.Error4Panel);
            this.MakeZbFileTab.Text = "检查与生成";
            this.MakeZbFileTab.ToolTip = "招标文件检查与生成";
            //
            // DaYiTab
            //
            this.DaYiTab.Panels.Add(this.dysmwjPanel);
            this.DaYiTab.Text = "答疑说明文件";
            this.DaYiTab.ToolTip = "答疑说明文件";
            //
            // ZbInfoTab
            //
            this.ZbInfoTab.Panels.Add(this.tuzhiPanel);
            this.ZbInfoTab.Panels.Add(this.cnsPanel);
            this.ZbInfoTab.Panels.Add(this.wtsPanel);
            this.ZbInfoTab.Panels.Add(this.gclqdPanel);
            this.ZbInfoTab.Panels.Add(this.kzjPanel);
            this.ZbInfoTab.Panels.Add(this.flszPanel);
            this.ZbInfoTab.Panels.Add(this.Error2Panel);
            this.ZbInfoTab.Text = "附件";
            this.ZbInfoTab.ToolTip = "招标文件附件";
            //
            // InitializeComponentPart2
            //
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
        #endregion
    }
}
