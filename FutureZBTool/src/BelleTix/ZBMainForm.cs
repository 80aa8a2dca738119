/*
 * Declares the main ribbon window's native entry points and the fields that hold its state and
 * user interface. Native functions are bound with DllImport from four libraries: UnRarDll.dll,
 * shell32, user32 and ZTWizard.dll, the last supplying the assistant-window calls. They are
 * static, so any code can call them without a form instance, and each library is loaded only when
 * one of its functions is first called. The other members are flags, counters, data objects and
 * controls: ribbon tabs, panels and buttons, several TabControls with their pages, grid tables,
 * ActiveX-hosted viewers and input boxes. Methods of ZBMainForm share these fields as instance
 * state, and the public ones let other classes read and change the controls and data directly.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace BelleTix
{
     
    public partial class ZBMainForm :System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Both string arguments are marshalled as null-terminated ANSI strings (LPStr) in the
        /// current system code page, and StdCall means the callee cleans the stack. The function
        /// returns void, so no status or error code comes back to managed code from this call.
        /// </summary>
        [DllImport("UnRarDll.dll", EntryPoint = "UnRarFile", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]

        public static extern void UnRarFile([In]
		[MarshalAs(UnmanagedType.LPStr)] string input, [In]
		[MarshalAs(UnmanagedType.LPStr)] string outputdir);
        /// <summary>
        /// No CharSet is given, so C# defaults to Ansi and the runtime resolves the name to
        /// ShellExecuteA. Each StringBuilder is passed as a writable ANSI buffer, and a null
        /// StringBuilder becomes a null pointer. Win32 reports success with a return value greater
        /// than 32. FsShowCmd takes a show-window constant such as 1 for SW_SHOWNORMAL.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);
        /// <summary>
        /// EntryPoint pins the ANSI variant SendMessageA, so lParam is marshalled as a pointer to a
        /// temporary ANSI copy that exists only for the duration of the call. The receiving window
        /// must not keep that pointer. Being private, this declaration is callable only from inside
        /// ZBMainForm.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, string lParam);


        #region 智能助手用到的DLL
        /// <summary>
        /// 打开助手
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Auto)]
        public static extern void OpenAssistant(string lpImageDir, string lpInfo, int iX, int iY);
        /// <summary>
        /// 关闭助手
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern void CloseAssistant();
        /// <summary>
        /// 换肤
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Auto)]
        public static extern void ChangedTheme(string lpImageDir);
        /// <summary>
        /// 改变信息
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern void ChangedInfo(string lpInfo);
        /// <summary>
        /// 获取按钮的返回值
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Auto)]
        public static extern int GetPressBtn();
        /// <summary>
        /// 设置返回值
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Auto)]
        public static extern int SetPressBtn(int iPressBtn);
        /// <summary>
        /// 获取返回信息
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern string GetPressMessage();
        /// <summary>
        /// 设置助手窗口的位置
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern void SetDlgPosition(int iX, int iY);
        /// <summary>
        /// 设置背景图片的透明度
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern void SetBakTransparent(int iTransparent);
        /// <summary>
        /// 获取背景图片的透明度
        /// </summary>
        [DllImport("ZTWizard.dll", CharSet = CharSet.Unicode)]
        public static extern int GetBakTransparent();
        #endregion 智能助手用到的DLL
       
    
    


        /// <summary>
        /// Public flags such as this one start false and can be set by any class that holds the
        /// form, so their value at any moment depends on every writer, not only this class.
        /// </summary>
        public bool btest = false;
        /// <summary>
        /// As an int field with no initializer it starts at 0 and keeps its value between method
        /// calls.
        /// </summary>
        private int itemcount;
        public bool _stepFlag = false;
        /// <summary>
        /// Stays null until code assigns a node, so readers must check for null before using it.
        /// </summary>
        public TreeNode cltreenode;
        public bool bMakeBiaoShu = false;
        /// <summary>
        /// Public DataLib slot with no initializer, so it is null until some code assigns an
        /// instance.
        /// </summary>
        public DataLib datalib;
        public bool bSave = false;
        /// <summary>
        /// Also null until assigned; any method that dereferences it before then throws
        /// NullReferenceException.
        /// </summary>
        public StateOfSys State_obj;
        /// <summary>
        /// With no access modifier this Start reference is private to the class.
        /// </summary>
        Start startpage;
        bool opFlag = false;
        bool bseted = false;
        private bool _closeAssistantFlag = false;
        private bool _panleVisiableFlag = false; 
        /// <summary>
        /// Counter that starts at 0. Because it is a field, its value survives from one call to the
        /// next, which a local variable's value would not.
        /// </summary>
        private int inTimer = 0;
        /// <summary>
        /// Both XmlNode fields start null. A stored node keeps its whole owning XmlDocument
        /// reachable through OwnerDocument for as long as the field holds it.
        /// </summary>
        private System.Xml.XmlNode node;
        private System.Xml.XmlNode nextNode;
        /// <summary>
        /// Public counter starting at 0. C# int arithmetic is unchecked by default, so incrementing
        /// past 2147483647 wraps to a negative value instead of throwing.
        /// </summary>
        public int errorCount = 0;
        private int i = 0;

        #region 菜单及按钮变量定义
        //打开菜单

        private RibbonOrbMenuItem MenuItem_NewProject;
        /// <summary>
        /// Orb-menu items are held as private fields so the form's code can reach them after
        /// construction.
        /// </summary>
        private RibbonOrbMenuItem MenuItem_OpenProject;
        private RibbonOrbMenuItem MenuItem_SaveProject;

        #endregion

        private RibbonButton SaveButton;
 
        /// <summary>
        /// Public ZBInfo reference, null until assigned.
        /// </summary>
        public ZBInfo zbinfo_obj;

        /// <summary>
        /// A separate private field from opFlag above; setting one leaves the other unchanged.
        /// </summary>
        bool _OpenFlag = false;

        /// <summary>
        /// Explicitly set to null, the value a reference field would have anyway. It is a DataLib
        /// slot independent of datalib, so assigning one field never changes what the other refers
        /// to.
        /// </summary>
        public DataLib backdatalib = null;

        /// <summary>
        /// Container for components that are not controls; it stays null until code assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Root ribbon control. It and the RibbonTab and RibbonPanel fields below are public, so
        /// code outside the form can add, remove or hide tabs and panels directly.
        /// </summary>
        public Ribbon ribbon1;
        public RibbonTab projectInfoTab;
        public RibbonPanel xmgkPanel;
        public RibbonPanel pbbfPanel;
        public RibbonPanel zgscPanel;
        public RibbonTab ZbInfoTab;
        public RibbonTab DaYiTab;
        public RibbonTab MakeZbFileTab;
        public RibbonPanel zbwjbzPanel;
        public RibbonPanel tuzhiPanel;
        public RibbonPanel cnsPanel;
        public RibbonPanel wtsPanel;
        public RibbonPanel gclqdPanel;
        public RibbonPanel kzjPanel;
        public RibbonPanel flszPanel;
        public RibbonPanel dysmwjPanel;
        public RibbonPanel zbwjjcPanel;
        public RibbonPanel zbwjqzPanel;
        public RibbonPanel sczbwjPanel;
        public RibbonPanel shangchuanZbFilePanel;
        /// <summary>
        /// Public PictureBox; its Image stays null until code or a property setting gives it one.
        /// </summary>
        public PictureBox NHideLeftPB;
        public Panel KZJSMPanel;
        private Button button11;
        private Label label11;
        public Panel panel14;
        public Button button9;
        public Button button8;
        /// <summary>
        /// A TreeNode belongs to at most one tree at a time, so a node taken from this tree must be
        /// removed before it can be added to another TreeView such as NBiaoShuTV.
        /// </summary>
        public TreeView MainTreeView;
        /// <summary>
        /// An ImageList supplies images by index or key to any control whose ImageList property
        /// points at it. ImListTable is private, while imageList1 is public.
        /// </summary>
        private ImageList ImListTable;
        public ImageList imageList1;
        /// <summary>
        /// ShowDialog returns DialogResult.OK only when the user confirms, so FileName should be
        /// read only after that result.
        /// </summary>
        public OpenFileDialog OpenDialog;
        public SaveFileDialog SaveDialog;
        /// <summary>
        /// Context-menu items act only while the menu is attached to a control through its
        /// ContextMenuStrip property or shown explicitly.
        /// </summary>
        public ContextMenuStrip NPopMenu;
        public ToolStripMenuItem NTVOpen;
        public ToolStripMenuItem NewWord;
        public ToolStripMenuItem NPMAdd;
        public ToolStripMenuItem NPMDelete;
        public ToolStripMenuItem NPMAddDir;
        public ToolStripMenuItem NPMAddHoldMulu;
        /// <summary>
        /// Setting MessageBar.Value outside its Minimum..Maximum range (0..100 by default) throws
        /// ArgumentOutOfRangeException, so callers should clamp the value before assigning it.
        /// </summary>
        public StatusStrip statusStrip1;
        public ToolStripProgressBar MessageBar;
        public ToolStripStatusLabel MessageLB;
        /// <summary>
        /// A second context menu with its own items. A ToolStripMenuItem lives in one menu's Items
        /// collection at a time, so it cannot be shared with NPopMenu.
        /// </summary>
        public ContextMenuStrip BiaoShuTVPopMenu;
        public ToolStripMenuItem AddClBt;
        public ToolStripMenuItem Deletenode;
        public ToolStripMenuItem New;
        public ToolStripMenuItem BiaoShuAddFjBT;
        public ToolStripMenuItem BiaoShuAddFjHoleDirBt;
        /// <summary>
        /// xmgkButton is the only button in this group declared public; its sibling buttons are
        /// private and reachable only from inside ZBMainForm.
        /// </summary>
        public RibbonButton xmgkButton;
        private RibbonButton pbbfButton;
        private RibbonButton zgscButton;
        private RibbonButton zbwjbzButton;
        private RibbonButton tuzhiButton;
        private RibbonButton cnsButton;
        private RibbonButton wtsButton;
        private RibbonButton gclqdButton;
        private RibbonButton kzjButton;
        private RibbonButton flszButton;
        private RibbonButton dysmwjButton;
        private RibbonButton zbwjjcButton;
        private RibbonButton zbwjqzButton;
        private RibbonButton sczbwjButton;
        private RibbonButton shangchuanZbFileButton;
        private RibbonButton ribbonButton1;
        /// <summary>
        /// Public tab, unlike most of the ribbon buttons and panels declared after it.
        /// </summary>
        public RibbonTab menuTab;
        private RibbonPanel SaveProjPanel;
        private RibbonButton QQ1Button;
        private RibbonButton QQ2Button;
        private RibbonButton PhoneButton;
        private RibbonPanel CheckDogPanel;
        private RibbonPanel HelpPanel;
        private RibbonButton ErrorButton;
        private RibbonButton CheckDogButton;
        private RibbonButton HelpChmButton;
        /// <summary>
        /// Orb-menu entries and separators, all private.
        /// </summary>
        private RibbonOrbMenuItem SaveAsrbMenuItem;
        private RibbonSeparator ribbonSeparator1;
        private RibbonOrbMenuItem RestoreProjrbMenuItem;
        private RibbonOrbMenuItem ReccentrbMenuItem;
        private RibbonSeparator ribbonSeparator2;
        private RibbonOrbMenuItem HelpChmrbMenuItem;
        private RibbonOrbMenuItem CloseProjrbMenuItem;
        private RibbonPanel ToolHelperPanel;
        private RibbonButton ToolHelperButton;
        public ToolStripButton toolStripButton3;
        public ToolStripButton CreateBiaoShuToPDF;
        private RibbonOrbMenuItem PriviewrbMenuItem;
        private RibbonPanel Error1Panel;
        private RibbonButton Error1Button;
        private RibbonButton ribbonButton2;
        private RibbonButton nanjingRbButton;
        private RibbonButton ribbonButton6;
        private RibbonButton CloseProjRbButton;
        private RibbonPanel operationPanel;
        private RibbonPanel Error2Panel;
        private RibbonButton Error2Button;
        private RibbonPanel Error4Panel;
        private RibbonButton Error4Button;
        private StatusStrip statusStrip2;
        private RibbonOrbMenuItem SettingRbMenuItem;
        private RibbonSeparator ribbonSeparator3;
        /// <summary>
        /// Description menu items display a title with descriptive text below it; all seven are
        /// private.
        /// </summary>
        private RibbonDescriptionMenuItem HelpDocBt;
        private RibbonDescriptionMenuItem ReInstallPrinter;
        private RibbonDescriptionMenuItem TestEncryptLock;
        private RibbonDescriptionMenuItem JYzxWebSite;
        private RibbonDescriptionMenuItem LanbeLorWeb;
        private RibbonDescriptionMenuItem OnlineService;
        private RibbonDescriptionMenuItem RunViewnNTF;
        /// <summary>
        /// ToolStripContainer supplies docking panels on each edge for tool strips around its
        /// central content area.
        /// </summary>
        private ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Among the TabControl fields are MainTab, ZBMainTB, SWBMainTab, HLXMainTab, tabControl1,
        /// tabControl2 and NBiaoShuMainTab. A TabPage has one parent at a time, so adding it to a
        /// second control's TabPages removes it from the first.
        /// </summary>
        public TabControl MainTab;
        public TabPage CADTB;
        private CzcTable.CzcTable czcTable5;
        public Panel CADPanel;
        /// <summary>
        /// Ax-prefixed types are Windows Forms hosts for ActiveX controls. They need the COM
        /// control registered on the machine and must be created on an STA thread, or creation
        /// fails.
        /// </summary>
        public AxMxDrawXLib.AxMxDrawX MXCADViewer;
        public Panel panel2;
        /// <summary>
        /// One of several AxCell fields (TempCell, JingJiHLCell, SGGLCell, SGCell, ZHCell, QtCell,
        /// axCell1, NBiaoShuCell, DYCell, PZCell). Each wraps its own ActiveX instance.
        /// </summary>
        public AxCELL50Lib.AxCell TempCell;
        public TabPage ZBTab;
        public TabControl ZBMainTB;
        public TabPage BiaoDuanInFoTB;
        /// <summary>
        /// CzcTable grids carry their own DataGridViewTextBoxColumn fields, which live in that
        /// grid's Columns collection.
        /// </summary>
        public CzcTable.CzcTable ZBinfoTable;
        private DataGridViewTextBoxColumn col0;
        private DataGridViewTextBoxColumn col2;
        public TabPage PBBFTB;
        private Panel DetailSettingPanel;
        private Panel panel_Content;
        private Panel panel_TbrType;
        public CheckBox checkBox_YxTbr;
        public CheckBox checkBox_AllTbr;
        /// <summary>
        /// Three column fields belong to this table; a DataGridViewColumn can belong to only one
        /// grid at a time.
        /// </summary>
        public CzcTable.CzcTable PBBFTable;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column5;
        public Button SaveBack;
        public TabPage JingJiTB;
        public TabControl SWBMainTab;
        public TabPage TBBJTab;
        public TableLayoutPanel TableLB1;
        public GroupBox JSGZGB;
        public Label YXLB14;
        public Label YXLB9;
        public Label YXLB13;
        public Label YXLB12;
        /// <summary>
        /// NumericUpDown values are decimal and held within Minimum..Maximum. Assigning Value
        /// outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        public NumericUpDown MinLimitUd;
        public Label YXLB11;
        public Label YXLB10;
        /// <summary>
        /// TextBox content is a string, so any numeric use needs parsing, and that can fail on
        /// empty or non-numeric text.
        /// </summary>
        public TextBox MinrateTB;
        public NumericUpDown Upmin;
        public NumericUpDown Upmax;
        public Label YXLB8;
        public Label YXLB7;
        public Label YXLB2;
        public Label YXLB6;
        public Label YXLB5;
        public NumericUpDown UD1;
        public Label YXLB4;
        public Label YXLB3;
        public TextBox TB44;
        public NumericUpDown Up3;
        public NumericUpDown Up2;
        public Label YXLB1;
        public GroupBox PFSZGB;
        public Label label46;
        public Label label39;
        public Label YXLB15;
        public Label YXLB16;
        public TextBox TB46;
        public TextBox TB45;
        public GroupBox GB1;
        public Label JZLB;
        /// <summary>
        /// A ComboBox's SelectedIndex is -1 when nothing is selected, and SelectedItem is then
        /// null.
        /// </summary>
        public ComboBox CB1;
        public Label GSSMLB;
        public TextBox TB43;
        private TabPage newTBBJTab;
        private Panel panel8;
        public GroupBox groupBox3;
        /// <summary>
        /// Four public checkboxes; each one's Checked state is independent of the others.
        /// </summary>
        public CheckBox pbjzjtzfs_cbx4;
        public CheckBox pbjzjtzfs_cbx3;
        public CheckBox pbjzjtzfs_cbx2;
        public CheckBox pbjzjtzfs_cbx1;
        private Label label74;
        private Label label6;
        private Label label43;
        public Label label40;
        public Label label41;
        public TextBox txt_pcl3;
        public TextBox txt_pcl2;
        private Panel panel_ff6;
        public TextBox txt_gssm;
        private Label label52;
        private Panel panel_ff5;
        private GroupBox groupBox8;
        private Label label9;
        private Panel panel24;
        private Label label73;
        private Label label69;
        public TextBox ff5txt2;
        public TextBox ff5txt1;
        private Label label66;
        private Label label67;
        private Label label68;
        public ComboBox ff5gcszCbx;
        private Panel panel_ff4;
        private GroupBox groupBox7;
        private Label label7;
        private Panel panel22;
        public TextBox ff4txt1;
        private Label label57;
        private Label label56;
        public ComboBox ff4gcszCbx;
        private Panel panel_ff3;
        private GroupBox groupBox6;
        private Label label58;
        private Panel panel_ff2;
        private GroupBox groupBox5;
        private Label label65;
        private Panel panel23;
        public NumericUpDown numericff2K2;
        private Label label63;
        private Label label64;
        private Panel panel_ff1;
        private GroupBox groupBox4;
        private Label label76;
        private Panel panel9;
        private Panel panel_selcetallff;
        /// <summary>
        /// checkBox_ff1 to checkBox_ff4 are public, so code outside the form can read or set which
        /// of them is ticked.
        /// </summary>
        public CheckBox checkBox_ff4;
        public CheckBox checkBox_ff3;
        public CheckBox checkBox_ff2;
        public CheckBox checkBox_ff1;
        public Label label42;
        public ComboBox cbb_jzjSelect;
        private Panel panelfs;
        public Label label70;
        private Panel panelfs_selectfs;
        /// <summary>
        /// With AutoCheck on, a RadioButton unchecks only the siblings in the same parent
        /// container, so these three exclude one another only while they share a parent.
        /// </summary>
        public RadioButton radio_fs3;
        public RadioButton radio_fs2;
        public RadioButton radio_fs1;
        public TabPage HLXtab2;
        public Panel panel6;
        public TabControl HLXMainTab;
        public TabPage HLXtab;
        public AxCELL50Lib.AxCell JingJiHLCell;
        public TabPage Method1Tab;
        /// <summary>
        /// HLXTable1 to HLXTable5 are parallel tables, one per Method tab, each with three column
        /// fields of its own. Because a column cannot be shared between grids, each table needs
        /// separate column objects.
        /// </summary>
        public CzcTable.CzcTable HLXTable1;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        public TabPage Method2Tab;
        public CzcTable.CzcTable HLXTable2;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        public TabPage Method3Tab;
        public CzcTable.CzcTable HLXTable3;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        public TabPage Method4Tab;
        public CzcTable.CzcTable HLXTable4;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        public TabPage Method5Tab;
        public CzcTable.CzcTable HLXTable5;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn31;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn32;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn33;
        /// <summary>
        /// A Splitter resizes the control docked immediately before it in z-order, so its position
        /// among siblings decides which panel it drags.
        /// </summary>
        public Splitter splitter7;
        public Panel HLXTopPanel;
        public Button HLXremoveRowBt;
        public Button HLXAddRowBt;
        public Splitter splitter6;
        public Panel SWBTopPanel;
        public Button button3;
        public TextBox HLXzfTB;
        public Label label2;
        public TextBox SwbZfTB;
        public Label label1;
        public Label PCZFLB;
        public TextBox TB42;
        public Button BackBT;
        public TabPage SGTB;
        public TableLayoutPanel SGLOTable;
        public Panel SGPanel;
        public Button BackBT7;
        public ComboBox TechPFLXCB;
        public ComboBox TechPFLXZDCB;
        public Button Deletesgbt;
        public Button Restoresgbt;
        public Label LB3;
        public TextBox SGZJTB;
        public Label LB4;
        public Label LB1;
        public Label LB2;
        public ComboBox ShiGongHZCB;
        /// <summary>
        /// A SplitContainer holds exactly two panels, Panel1 and Panel2, with a movable bar between
        /// them.
        /// </summary>
        public SplitContainer SGContainer;
        public GroupBox ZDGB;
        public AxCELL50Lib.AxCell SGGLCell;
        public GroupBox ZHGB;
        public AxCELL50Lib.AxCell SGCell;
        public TabPage ZHTB;
        public GroupBox XMGB;
        public TableLayoutPanel ZHLayouttable;
        public AxCELL50Lib.AxCell ZHCell;
        public Panel XMPanel;
        public Label label75;
        public ComboBox cdlsgcSelect;
        public Button button2;
        public Label XMLB1;
        public TextBox ZHFTB;
        public Label label292;
        public Button DeleteZH;
        public Button RestoreZH;
        public Button AddZH;
        public TabPage QTTB;
        public GroupBox QTGB;
        public TableLayoutPanel QTTableLayout;
        public AxCELL50Lib.AxCell QtCell;
        public Panel QTPanel;
        public Button button1;
        public Label QTLB1;
        public Label QTLB2;
        public TextBox QtysTb;
        public Button QtDeleteBt;
        public Button QtRestoreBt;
        public Button QtAddBt;
        public TabPage ZGBT;
        public Panel panel18;
        /// <summary>
        /// Two private column fields belong to this public table.
        /// </summary>
        public CzcTable.CzcTable ZGPSTable;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        public Splitter splitter1;
        public Panel ZGPanel;
        /// <summary>
        /// Three independent public checkboxes.
        /// </summary>
        public CheckBox QTYQCB;
        public CheckBox XinYuCB;
        public CheckBox CaiWuCB;
        public TabPage ZBKZJPSTB;
        private Panel panel_zbkzjps;
        public Panel BFPanel1;
        public TextBox textBox1;
        public Panel BFPanel3;
        public TextBox textBox3;
        public Panel BFPanel2;
        public Panel panel7;
        public Label label5;
        public TextBox K2TB;
        public Label label4;
        public TextBox textBox2;
        public Splitter splitter4;
        public Panel panel10;
        public Label label3;
        /// <summary>
        /// Reading SelectedItem while SelectedIndex is -1 gives null, so callers should check the
        /// index first.
        /// </summary>
        public ComboBox KZJBFCB;
        public Panel panel11;
        public Splitter splitter8;
        private TabPage TbbjzfTab;
        public TabControl tabControl1;
        public TabPage tabPage2;
        private TabPage tabPage3;
        public TabPage tabPage4;
        public Panel panel1;
        public TabControl tabControl2;
        public TabPage tabPage5;
        public AxCELL50Lib.AxCell axCell1;
        public TabPage tabPage6;
        /// <summary>
        /// czcTable1 to czcTable4 each own three public column fields, numbered 19 through 30.
        /// </summary>
        public CzcTable.CzcTable czcTable1;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        public TabPage tabPage7;
        public CzcTable.CzcTable czcTable2;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        public TabPage tabPage8;
        public CzcTable.CzcTable czcTable3;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        public TabPage tabPage9;
        public CzcTable.CzcTable czcTable4;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn28;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn29;
        public DataGridViewTextBoxColumn dataGridViewTextBoxColumn30;
        public Splitter splitter2;
        public Panel panel3;
        public Button button4;
        public Button button5;
        public Panel panel4;
        public Button button6;
        public TextBox textBox13;
        public Label label59;
        public TextBox textBox14;
        public Label label60;
        public Label label61;
        public TextBox textBox15;
        private TabPage PBRWTJTB;
        public GroupBox groupBox1;
        public Button button7;
        private Panel panel12;
        /// <summary>
        /// Holds a decimal value bounded by its Minimum and Maximum.
        /// </summary>
        public NumericUpDown numericpbrwtj1;
        private Label label55;
        private Label label54;
        private Label label53;
        private Label label38;
        private Label label17;
        private TabPage PBRWFFSLTB;
        public GroupBox groupBox2;
        private Panel panel21;
        public CheckBox Pbrwffslcbx6;
        public CheckBox Pbrwffslcbx5;
        public CheckBox Pbrwffslcbx4;
        public CheckBox Pbrwffslcbx3;
        private Label label16;
        private Panel panel20;
        private Label label77;
        private Label label51;
        private Label label37;
        public TextBox Pbrwffsltxt4;
        private Label label22;
        public TextBox Pbrwffsltxt3;
        private Label label21;
        public TextBox Pbrwffsltxt2;
        private Label label20;
        public TextBox Pbrwffsltxt1;
        private Label label19;
        private Label label18;
        private Label label15;
        private Panel panel16;
        public Button button12;
        /// <summary>
        /// Public checkboxes that can be read or set from outside the form.
        /// </summary>
        public CheckBox Pbrwffslcbx_ff3;
        public CheckBox Pbrwffslcbx_ff2;
        public CheckBox Pbrwffslcbx_ff1;
        public CheckBox Pbrwffslcbx2;
        public CheckBox Pbrwffslcbx1;
        public Label label14;
        private Panel panel17;
        /// <summary>
        /// Three radio buttons that exclude one another only within a shared parent.
        /// </summary>
        public RadioButton pbrwradiobtn3;
        public RadioButton pbrwradiobtn2;
        public RadioButton pbrwradiobtn1;
        public TabPage PDFTab;
        /// <summary>
        /// ActiveX PDF viewer; like the other Ax controls, it depends on a registered COM
        /// component.
        /// </summary>
        public AxiWebPDF.AxPDFReader PDFReader;
        public TabPage NBiaoShuTab;
        public SplitContainer ContentTab;
        /// <summary>
        /// Public tree shown beside NBiaoShuMainTab. It has its own node collection, separate from
        /// MainTreeView's.
        /// </summary>
        public TreeView NBiaoShuTV;
        public TabControl NBiaoShuMainTab;
        public TabPage CellTB;
        private Button previewPDFBtn;
        public AxCELL50Lib.AxCell NBiaoShuCell;
        public TabPage TBBZSMTB;
        /// <summary>
        /// RichTextBox Text returns plain text, and Rtf returns the formatted content.
        /// </summary>
        public RichTextBox TBGCRT;
        public TabPage ZiNiHeTongTB;
        public RichTextBox HTRT;
        public TabPage WordTB;
        private Panel BiaoShuWordPanel;
        private Button ImportWordFileBtn;
        public TabPage NPDFTB;
        public TabPage NBiaoShuCAD;
        public TabPage DefaultTB;
        public AxCELL50Lib.AxCell PZCell;
        public Button AddWordBt;
        public RichTextBox SMRT;
        public TabPage WordViewTab;
        /// <summary>
        /// ActiveX framer control hosted in a tab page; it needs the same STA thread and COM
        /// registration as the other Ax controls.
        /// </summary>
        public AxDSOFramer.AxFramerControl WordForm;
        public TabPage JingJiBiaoTab;
        public Panel GCLBZSMPanel;
        public Splitter splitter5;
        public Panel panel5;
        private Label label12;
        private Button btn_importSignature;
        private Button gclqdNewWordButton;
        private Button button10;
        private Label label8;
        public Button DeleteGclBt;
        public TextBox JingJiBiaoTB;
        public Button PreviewJingjiBiaoBt;
        public Button ImportJingjibiaoBt;
        public Label GCLLB;
        public TabPage QTTab;
        public Panel panel19;
        /// <summary>
        /// A plain DataGridView rather than a CzcTable. When AllowUserToAddRows is true, the last
        /// row is the new-row placeholder, so three data rows give Rows.Count of 4.
        /// </summary>
        public DataGridView QTCLTable;
        public DataGridViewTextBoxColumn Column3;
        public DataGridViewTextBoxColumn Column16;
        public Splitter splitter3;
        public Panel QtClTopPanel;
        public Button DeleteQtClBt;
        public Button ADDQtClBt;
        public TabPage CheckTab;
        /// <summary>
        /// Results grid with five private column fields.
        /// </summary>
        public CzcTable.CzcTable CheckResultTable;
        private DataGridViewTextBoxColumn XuHaoCol;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn NameCol;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column2;
        public TabPage TuZhiMuluTB;
        /// <summary>
        /// Public file-browser control hosted on its own tab page.
        /// </summary>
        public LCFileBrowser.FileBrowser TuZhiBrowser;
        public TabPage DYTB;
        public SplitContainer DYContainer;
        public AxCELL50Lib.AxCell DYCell;
        public Label XTSJLB;
        public SplitContainer splitContainer12;
        private SplitContainer splitContainer3;
        public GroupBox OldDYGB;
        public GroupBox BCGB;
        public RichTextBox DYRT2;
        public Label label13;
        public TabPage KZJTAB;
        public Splitter splitter10;
        public Panel panel13;
        private Button EditKZJSMbutton;
        public Button DeleteKzjBt;
        public TextBox ZBKZJTB;
        public Label ZBKZJLB;
        public Button PreviewKzjBt;
        public Button ImportZBKZJBt;
        public TabPage ZBFLTAB;
        public Panel panel15;
        public SplitContainer splitContainer1;
        public TreeView GcxxTV;
        public SplitContainer splitContainer2;
        /// <summary>
        /// Despite its name, this is a DataGridView, not an AxCell; it uses the private column
        /// fields that follow.
        /// </summary>
        public DataGridView FeiLvCell;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// A column field named with a non-ASCII identifier, which C# accepts as a valid name.
        /// </summary>
        private DataGridViewTextBoxColumn 取费基数;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        /// <summary>
        /// A second FileBrowser instance, separate from TuZhiBrowser.
        /// </summary>
        public LCFileBrowser.FileBrowser GFModel;
        public Splitter splitter11;
        /// <summary>
        /// Public tab page; it sits in whichever TabControl's collection it is added to.
        /// </summary>
        public TabPage SignPDFTB;
        private TabPage UploadZBFileTB;
        /// <summary>
        /// WebBrowser hosts the system's Internet Explorer engine and must be used from the UI
        /// thread that created it.
        /// </summary>
        private WebBrowser webBrowser_uploadZBFile;

    }
}
