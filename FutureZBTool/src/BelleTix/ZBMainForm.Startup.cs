/*
 * Sets up the main window's startup state and the shared fields that the rest of the form works
 * with. The constructor turns on double-buffered painting and reports progress to the splash form
 * `startpage`. It then runs `init` and `initNumeric`, closes the splash, and opens a project
 * archive if the joined command-line arguments name an existing file. `init` creates the working
 * folders under `exepath` and loads `datalib` from the variable-library XML. It wires `zbinfo_obj`
 * to `datalib` and then runs `InitCell`, `initInveronment`, `InitPicture`, `InitBackColor`,
 * `InitMenuTabPanels` and `LoadTheme` in that order. `InitBackColor` reads its colour from
 * `datalib`, so `datalib` must already be built when it runs. `InitMenuTabPanels` hides the
 * project panels and menu items, while `AddMenuTabPanels` and `AddRibbonTabs` are the counterparts
 * that turn them back on and restore the three removed ribbon tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Management;
using System.IO;
using ZTBCommonLib;
using CzcTable;
using System.Net.Sockets;
using iTextSharp.text.pdf;
using System.Web.Services.Protocols;
using Money2Word;
using System.Drawing.Printing;
using System.Threading;
using System.Security.Cryptography;
using Encrypt.Messages;
using Encrypt.ClientPostManager;


namespace BelleTix
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        //存储评标办法相关信息的结构列表
        #region 投标文件格式中提取评标办法时的变量
        private NodeInfo[] NodesInfo = new NodeInfo[100];
        /// <summary>
        /// Scans all 100 slots in order and returns the first entry whose name equals the argument.
        /// When nothing matches it returns a newly constructed NodeInfo rather than null, so a
        /// caller cannot tell "not found" apart from an entry that has default values.
        /// </summary>
        public NodeInfo FindNodeInfoFromNodesInfo(string name)
        {
            for (int i = 0; i < 100; i++)
            {
                if (NodesInfo[i].name == name)
                {
                    return NodesInfo[i];
                }

            }
            return new NodeInfo();
        }
        #endregion
        private int pagenum = 2;

        #region 招标代理定义的变量
        string _stepName = "";                                //记录表页名称
        #endregion
        
        
        public bool isDisplayHelp = true;


        public string BiaoShuType = "";//标识是投标保证金还是履约担保
        public int ieditid = -1;


        public string wordformdoc = "";                                //文档主的各种变量。
        private PictureBox pictureBox1 = new PictureBox();               //主窗口的显示图片。

        //程序所在的目录，在程序初始化时设置，用户判断是否在光盘中运行。
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// init replaces this with a fresh instance and blanks its SavePath, PjType and
        /// RarProjectFile fields.
        /// </summary>
        public ProjectInfo CurrentPjInfo = new ProjectInfo();

        public List<string> recentfile = new List<string>();           //最近项目。

        #region 投标文件从HTML文件直接导入时的变量
        private Dictionary<string, BiaoShuNodeInfo> nodedictionary = new Dictionary<string, BiaoShuNodeInfo>();
        private Dictionary<string, string> CaptionDictionary = new Dictionary<string, string>();
        #endregion

        public string strshiyong = "(试用版)";

        //表页在内存中的序列对应1、标页2、差异表3、工联单
        public AxCELL50Lib.AxCell[] CellArray = new AxCELL50Lib.AxCell[20];
        public TreeView PdfTree = new TreeView();
        /// <summary>
        /// Has 10 slots, the same count as BiaoShucellpath, while CellArray and dirtyarray each
        /// have 20.
        /// </summary>
        public AxCELL50Lib.AxCell[] BiaoShucellarray = new AxCELL50Lib.AxCell[10];

        public string[] BiaoShucellpath = new string[10];
        /// <summary>
        /// Default light-blue background. InitBackColor overwrites it when the "BackColr" key holds
        /// three comma-separated parts, and then paints most panels, tab pages and grid backgrounds
        /// with it.
        /// </summary>
        public Color backcolor = Color.FromArgb(184, 208, 250);
        private bool[] dirtyarray = new bool[20];
        /// <summary>
        /// Created in the non-signalled state, so a wait on it blocks until something calls Set.
        /// </summary>
        private System.Threading.ManualResetEvent eventX = new System.Threading.ManualResetEvent(false);
        public CreatePDFInfo pdfInfo = new CreatePDFInfo();
        private Dictionary<string, MarkInfo> markdictionary = new Dictionary<string, MarkInfo>();
        /// <summary>
        /// Both message arrays start with five empty strings, so indexes 0 to 4 can be read before
        /// anything is written.
        /// </summary>
        private string[] MessageList = new string[5] { "", "", "", "", "" };
        private string[] ToolHelperMessageList = new string[5] { "", "", "", "", "" };

        /// <summary>
        /// 书签集合。
        /// </summary>
        private Dictionary<string, PdfOutline> outdictionary = new Dictionary<string, PdfOutline>();
        //发售文件设置相关操作的属性按钮。tab是可见性，button是Enable。
        private bool[] Btstate = new bool[19];

        /// <summary>
        /// initInveronment sets this back to 1 each time it runs.
        /// </summary>
        public int icurrentstep = 1;

        #region 界面变换
        /// <summary>
        /// Built from Application.StartupPath and not from exepath, so the drive-root trimming that
        /// the constructor applies to exepath does not affect this path.
        /// </summary>
        private string themeStr = Application.StartupPath + "\\Picture\\";
        private System.Windows.Forms.Timer threadTimer = new System.Windows.Forms.Timer();
        private int time = 500;

        string xmlPath = "";//HLX
        private string strThemeDir = "";//保存皮肤的文件夹
        bool bShowAssistant = true;
        int iTheme = 1;//保存当前主题
        Dictionary<RibbonColorPart, Panel> dicPanel = new Dictionary<RibbonColorPart, Panel>();

        public bool _focusState = true; // 保存焦点
        private int toolSubWidth = 280;
        #endregion
        /// <summary>
        /// The system state is set to CLOSED before InitializeComponent, so any handler fired while
        /// the designer code runs sees no open project. The splash form moves 25, then 35, then
        /// 100; the 45 to 95 steps are reported from inside init.
        /// </summary>
        public ZBMainForm(string[] arg, Start pstartpage)
        {
            State_obj = new StateOfSys();
            State_obj.CurrentState = SysState.CLOSED;
            startpage = pstartpage;
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make the form
            // paint through a back buffer. UpdateStyles then applies the changed styles to the
            // existing window.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            startpage.setvalue(25);
            startpage.setmessage("正在启动,请稍候．．．．．．");
            // Blocks the UI thread for 100 ms after the progress update. The same pause follows
            // each splash update in init.
            Thread.Sleep(100);
            // Reading Handle forces the native window handle to be created if it does not exist
            // yet. The handle is then stored in a static field of the Encrypt library.
            Encrypt.GlobalInformation.StaticVariables.intPtr = Handle;


            #region//屏蔽打印机
            bool is64Bit = false;
            string OsBit = null;
            // The check is a substring test on the formatted text. For example, "OSBits = Bit64"
            // contains "Bit64", so ReInstallPrinter is disabled on 64-bit systems and stays
            // enabled otherwise.
            OsBit = string.Format("OSBits = {0}", OSVersionInfo.OSBits);
            if (!string.IsNullOrEmpty(OsBit) && OsBit.Contains("Bit64"))
            {
                is64Bit = true;
            }
            if (is64Bit)
            {
                ReInstallPrinter.Enabled = false;
            }
            #endregion


            startpage.setvalue(35);
            startpage.setmessage("正在进行初始化控件．．．．．．");
            init();
            initNumeric();
            startpage.setvalue(100);
            // init has already run at this point, so its startpage != null checks held and its 45
            // to 95 progress steps appeared before this close.
            startpage.Close();
            string filename = "";
            // The arguments are joined with single spaces and trimmed, which rebuilds a path that
            // the shell split at its spaces. For example, {"D:\My", "Proj.rar"} becomes "D:\My
            // Proj.rar". With no arguments the name is "", File.Exists is false, and the state
            // stays CLOSED.
            foreach (string s in arg)
            {
                filename = filename + s + " ";
            }
            filename = filename.Trim();
            if (File.Exists(filename))
            {
                ProjectManagement.LoadFromRarFile(this, filename, true);
            }
            else
            {
                State_obj.CurrentState = SysState.CLOSED;
            }

            // When the program runs from a drive root such as "E:\", GetPathRoot returns the same
            // string. The trailing separator is then cut to give "E:", so that later joins like
            // exepath + "\\Log" produce a single backslash.
            if (Path.GetPathRoot(exepath) == exepath)
            {
                exepath = exepath.Substring(0, exepath.Length - 1);
            }
            // Once startpage is null, any later call to init skips every splash update.
            startpage.Dispose();
            startpage = null;
        }

        /// <summary>
        /// Shows the OpenProject dialog. If the result is anything other than OK, it disposes the
        /// dialog and returns "". On OK it copies the trial flag, sets the caption to MainCaption
        /// with the strshiyong suffix only when btest is true, and returns the unit name from the
        /// dialog.
        /// </summary>
        public string CheckLock()
        {
            OpenProject pOpenProject = new OpenProject();
            pOpenProject.SetBackColor(backcolor);
            pOpenProject.strcaption = strcaption;
            pOpenProject.Text = datalib.GetStringFromKey("OpenProjectCaption");
            pOpenProject.message = datalib.GetStringFromKey("OpenProjectMessage");
            pOpenProject.SetDwLB("招标代理");
            if (pOpenProject.ShowDialog() != DialogResult.OK)
            {
                pOpenProject.Dispose();
                return "";
            }
            btest = pOpenProject.btest;
            if (btest)
                strcaption = datalib.GetStringFromKey("MainCaption") + strshiyong;
            else
                strcaption = datalib.GetStringFromKey("MainCaption");
            return pOpenProject.GetUnitName();
        }

        public void init()//初始化
        {
            // The four working folders sit under exepath and are created only when missing, so an
            // existing folder and its files are left as they are.
            string tempdir = exepath + "\\temp";
            string projectdir = exepath + "\\工程文件";
            string previewdir = exepath + "\\Preview";
            string logdir = exepath + "\\Log";
            LogClass.Create();
            string[] dirarray = new string[]{tempdir,projectdir,previewdir,logdir};
	        for (int i =0;i<dirarray.Length;i++)
	        {
		        if (!Directory.Exists(dirarray[i]))
                {
                    Directory.CreateDirectory(dirarray[i]);
                }
	        }
       

            this.BackColor = Color.FromArgb(216, 230, 246);
            ChangeRibbonPanelHeight();
            // 聚焦状态
            _focusState = true;

            // Resets the project state, the cell file path and the current project info, so init
            // leaves the form with no open project.
            State_obj.CurrentState = SysState.CLOSED;
            CellLib.cellfilepath = "";
            LoadOpenedFile();
            CurrentPjInfo = new ProjectInfo();
            CurrentPjInfo.SavePath = "";
            CurrentPjInfo.PjType = "";
            CurrentPjInfo.RarProjectFile = "";
            JingJiBiaoTB.Text = "";
            ZBKZJTB.Text = "";
            string varcfgfile = exepath + "\\Model\\ZB\\变量库.xml";//存放变量对照关系。

            // The NewValueLoaded handler is attached before LoadValueDictionary runs, so values
            // raised during the load reach the form. zbinfo_obj is created first, but its
            // AddToDictionary event is wired only after datalib exists, because the handler
            // belongs to datalib.
            datalib = new DataLib(varcfgfile);
            zbinfo_obj = new ZBInfo();
            datalib.OnNewValueLoaded += new DataLib.NewValueLoaded(NewValueLoaded);
            datalib.LoadValueDictionary();

            zbinfo_obj.OnAddToDictionary += new ZBInfo.AddToDictionaryT(datalib.AddToDictionary);
            zbinfo_obj.Version = "4.0";
            // The caption comes from the loaded dictionary, which is why it is set only after
            // LoadValueDictionary. CheckLock may later add the trial suffix to it.
            strcaption = datalib.GetStringFromKey("MainCaption");
            this.Text = strcaption;
            if (startpage != null)
            {
                startpage.setmessage("正在初始化表格,请稍候．．．．．．");
                startpage.setvalue(45);
                Thread.Sleep(100);
            }
            InitCell();
            if (startpage != null)
            {
                startpage.setmessage("正在初始化按钮,请稍候．．．．．．");
                startpage.setvalue(55);
                Thread.Sleep(100);
            }
            initInveronment();
            if (startpage != null)
            {
                startpage.setmessage("正在加载图片,请稍候．．．．．．");
                startpage.setvalue(65);
                Thread.Sleep(100);
            }
            InitPicture();

            if (startpage != null)
            {
                startpage.setmessage("正在加载背景,请稍候．．．．．．");
                startpage.setvalue(75);
                Thread.Sleep(100);
            }

            InitBackColor();


            MainTreeView.Nodes.Clear();
            NBiaoShuTV.SelectedNode = null;//Mono 的 Clear 会把选中移到下一节点并触发 AfterSelect
            NBiaoShuTV.Nodes.Clear();
            ClearAllMessage();

            if (startpage != null)
            {
                startpage.setmessage("正在加载配置文件,请稍候．．．．．．");
                startpage.setvalue(85);
                Thread.Sleep(100);
            }

            // PZCell is opened from the configuration file and closed again when the file exists.
            // CellConfig.ReadCllInfoToclldictionary reads from PZCell whether or not the file was
            // found.
            string cellift = exepath + "\\招投标文字部分配置.cll";
            PZCell.Visible = false;
            if (File.Exists(cellift))
            {
                PZCell.OpenFile(cellift, null);
                PZCell.closefile();
            }
            CellConfig.ReadCllInfoToclldictionary(PZCell);


            if (startpage != null)
            {
                startpage.setvalue(95);
                Thread.Sleep(100);
            }
            _stepName = "";
            // With 5 tabs, RemoveRange(1, 4) leaves only tab 0. Any other count removes three tabs
            // starting at index 1, so a 4-tab ribbon also ends with only tab 0. AddRibbonTabs puts
            // the three project tabs back.
            if (ribbon1.Tabs.Count == 5)
            {
                ribbon1.Tabs.RemoveRange(1, 4);
            }
            else
            {
                ribbon1.Tabs.RemoveRange(1, 3);
            }
            // Runs after the tab trimming, so the ribbon shows only its first tab with the project
            // panels hidden until AddMenuTabPanels is called.
            InitMenuTabPanels();
            ff4gcszCbx.SelectedIndex = 0;
            ff5gcszCbx.SelectedIndex = 0;
            AddZH.Visible = false;
            DeleteZH.Visible = false;
            RestoreZH.Visible = false;
            cdlsgcSelect.Text = "";
            LoadTheme();
        }

        private void initNumeric()
        {
            // Routes the wheel events of these two controls to ForbidenMouseWheel, so scrolling
            // over them goes through that handler.
            numericff2K2.MouseWheel += new MouseEventHandler(ForbidenMouseWheel);
            ff4gcszCbx.MouseWheel += new MouseEventHandler(ForbidenMouseWheel);
            
        }
        /// <summary>
        /// 初始化菜单选项卡的控件
        /// </summary>
        private void InitMenuTabPanels()
        {
            // Disables and hides the same three panels, and disables the same three menu items,
            // that AddMenuTabPanels later enables.
            RibbonPanel[] ribbonPanelArray = new RibbonPanel[3] { SaveProjPanel, CheckDogPanel, ToolHelperPanel };
            for (int i = 0; i < ribbonPanelArray.Length; i++)
            {
                ribbonPanelArray[i].Enabled = false;
                ribbonPanelArray[i].Visible = false;
            }
            CloseProjRbButton.Enabled = false;
            SettingRbMenuItem.Enabled = false;
            CloseProjrbMenuItem.Enabled = false;
            MainTab.Refresh();


        }

        /// <summary>
        /// 启用菜单选项卡的控件
        /// </summary>
        public void AddMenuTabPanels()
        {
            RibbonPanel[] ribbonPanelArray = new RibbonPanel[3] { SaveProjPanel, CheckDogPanel, ToolHelperPanel };
            for (int i = 0; i < ribbonPanelArray.Length; i++)
            {
                ribbonPanelArray[i].Enabled = true;
                ribbonPanelArray[i].Visible = true;
            }
            CloseProjRbButton.Enabled = true;
            SettingRbMenuItem.Enabled = true;
            CloseProjrbMenuItem.Enabled = true;
        }

        /// <summary>
        /// 启用选项卡
        /// </summary>
        public void AddRibbonTabs()
        {
            // The Contains check keeps a repeated call from adding a tab twice. Missing tabs are
            // appended in the order project info, tender info, make file, and projectInfoTab is
            // made active.
            RibbonTab[] ribbonTabArray = new RibbonTab[3] { projectInfoTab, ZbInfoTab, MakeZbFileTab };
            for (int i = 0; i < ribbonTabArray.Length; i++)
            {
                if (!ribbon1.Tabs.Contains(ribbonTabArray[i]))
                {
                    ribbon1.Tabs.Add(ribbonTabArray[i]);
                }
            }
            ribbon1.ActiveTab = projectInfoTab;
        }
        /// <summary>
        /// Restores the interface fields to their defaults: calculation mode "1", step 1, empty
        /// traversal nodes and path, and fixed starting values in the combo boxes and text boxes.
        /// </summary>
        public void initInveronment()//用户对界面的初始化
        {
            Globalspace.jsfs = "1";
            icurrentstep = 1;
            CB1.SelectedIndex = 2;
            MainTreeView.Height = 0;
            JingJiBiaoTB.Text = "";
            ZBKZJTB.Text = "";
            HLXzfTB.Text = "0";
            SwbZfTB.Text = "0";
            // Sets the tab header size of both tab controls to 0 by 1 pixels. MainTab and ZBMainTB
            // also lose all their pages here.
            MainTab.ItemSize = new Size(0, 1);
            NBiaoShuMainTab.ItemSize = new Size(0, 1);
            node = null;
            _stepName = "";
            _stepFlag = false;
            nextNode = null;
            xmlPath = "";
          

           

            ShiGongHZCB.SelectedIndex = 0;
            txt_pcl2.Text = "0.9";
            txt_pcl3.Text = "0.6";
            K2TB.Text = "84";
            cbb_jzjSelect.SelectedIndex = 0;
            radio_fs1.Checked = true;


            MainTab.TabPages.Clear();
            TechPFLXZDCB.SelectedIndex = 0;

            KZJBFCB.SelectedIndex = 0;
            // The three panels share one location, so they overlap each other.
            BFPanel1.Location = new Point(50, 30);
            BFPanel2.Location = new Point(50, 30);
            BFPanel3.Location = new Point(50, 30);
            ZBMainTB.TabPages.Clear();

            PDFReader.EnableTools("打开文档", 2);
            PDFReader.EnableTools("保存文档,", 2);
            PDFReader.EnableTools("关闭文档;", 2);
            PDFReader.EnableTools("批量验证", 2);
            PDFReader.DisplayMode = 3;
            WordForm.Titlebar = false;
            WordForm.Menubar = false;
            SetMessageBar(0);
            TuZhiBrowser.AddFilesVisible = true;
            TuZhiBrowser.NewDirectoryVisible = true;
            // The Contains check stops NHideLeftPB from being added a second time when this method
            // runs again. BringToFront keeps it above the other controls in Panel2.
            if (!ContentTab.Panel2.Controls.Contains(NHideLeftPB))
            {
                ContentTab.Panel2.Controls.Add(this.NHideLeftPB);
            }
            NHideLeftPB.BringToFront();
            string ptempString = exepath + "\\Picture\\导入.png";
            if (File.Exists(ptempString))
            {
                Image timage = Image.FromFile(FuncLib.LocalPath(ptempString));
            }
        }
    
        /// <summary>
        /// Each image is loaded only if its file exists, and missing files are skipped silently.
        /// </summary>
        public void InitPicture()//初始化界面环境
        {
            string picString = exepath + "\\Picture\\MianPic.jpg";
            if (File.Exists(picString))
            {
                toolStripContainer1.ContentPanel.Controls.Add(pictureBox1);
                Image image1 = Image.FromFile(FuncLib.LocalPath(picString));
                pictureBox1.BackgroundImage = image1;
                pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
                pictureBox1.Dock = DockStyle.Fill;
            }

            picString = exepath + "\\Picture\\Caption.ico";
            if (File.Exists(picString))
            {
                Icon icon = new Icon(picString);
                this.Icon = icon;

            }

            // imageList1 indexes follow the order of the files that were found. For example, if
            // "right.png" is missing, "加1.png" takes index 1 and every later image moves down by
            // one.
            string[] hlzbcaption = new string[6] { "必填星号.png", "right.png", "加1.png", "减1.png", "树形2.png", "树形1.png" };

            imageList1.Images.Clear();
            for (int i = 0; i < hlzbcaption.Length; i++)
            {
                picString = exepath + "\\Picture\\" + hlzbcaption[i];

                if (System.IO.File.Exists(picString))
                {
                    Image image2 = Image.FromFile(FuncLib.LocalPath(picString));
                    imageList1.Images.Add(image2);
                }

            }
        }

        /// <summary>
        /// 主窗体界面中的一些颜色值的改变
        /// </summary>
        public void InitBackColor()
        {
            // The value must split into exactly three parts, such as "200,220,240", to replace
            // backcolor; any other count keeps the current colour. A non-numeric part makes
            // Convert.ToInt32 throw FormatException, and a number outside 0 to 255 makes
            // Color.FromArgb throw ArgumentException.
            string bc = datalib.GetStringFromKey("BackColr");
            if (bc != null)
            {
                string[] colorarray = bc.Split(',');
                if (colorarray.Length == 3)
                {
                    int red = 184;
                    int green = 208;
                    int blue = 250;
                    red = Convert.ToInt32(colorarray[0]);
                    green = Convert.ToInt32(colorarray[1]);
                    blue = Convert.ToInt32(colorarray[2]);
                    this.backcolor = Color.FromArgb(red, green, blue);
                }
            }
            // These fixed colours style the grids and status bar whatever the "BackColr" setting
            // holds. Only the panel and background fills below use backcolor.
            Color infogray = Color.FromArgb(248, 248, 248);//列名的颜色
            Color selectblue = Color.FromArgb(114, 197, 255);//选择框颜色 
            Color wgray = Color.FromArgb(212, 217, 223);//网格线颜色 
            Color statbgdcolor = Color.FromArgb(218, 226, 237);//状态栏背景色
            Color bbt = Color.FromArgb(240, 246, 251);
            #region//调整列表外观
            // Row height, header sizes, selection colour and full-row selection are set on
            // ZBinfoTable. PBBFTable and ZGPSTable get the same selection colour, full-row mode
            // and grid colour, and the HLX tables get only the header and selection colours.
            ZBinfoTable.RowTemplate.Height = 25;
            ZBinfoTable.RowHeadersWidth = 27;
            ZBinfoTable.ColumnHeadersHeight = 32;
            ZBinfoTable.RowTemplate.DefaultCellStyle.SelectionBackColor = selectblue;
            ZBinfoTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            statusStrip2.BackColor = statbgdcolor;
            PBBFTB.BackColor = bbt;
            ZBMainTB.BackColor = bbt;
            ZBinfoTable.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            ZBinfoTable.RowHeadersDefaultCellStyle.BackColor = bbt;
            ZBinfoTable.GridColor = wgray;

            PBBFTable.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            PBBFTable.RowHeadersDefaultCellStyle.BackColor = bbt;
            PBBFTable.DefaultCellStyle.SelectionBackColor = selectblue;
            PBBFTable.GridColor = wgray;
            PBBFTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            ZGPSTable.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            ZGPSTable.RowHeadersDefaultCellStyle.BackColor = bbt;
            ZGPSTable.DefaultCellStyle.SelectionBackColor = selectblue;
            ZGPSTable.GridColor = wgray;
            ZGPSTable.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            HLXTable1.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable1.RowHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable1.DefaultCellStyle.SelectionBackColor = selectblue;

            HLXTable2.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable2.RowHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable2.DefaultCellStyle.SelectionBackColor = selectblue;

            HLXTable3.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable3.RowHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable3.DefaultCellStyle.SelectionBackColor = selectblue;

            HLXTable4.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable4.RowHeadersDefaultCellStyle.BackColor = infogray;
            HLXTable4.DefaultCellStyle.SelectionBackColor = selectblue;

            #endregion

            #region//调整Tapage和容器背景色
            // These fills use backcolor, so they must run after the parsing above to pick up a
            // configured colour.
            JingJiTB.BackColor = backcolor;
            SGTB. BackColor =backcolor;
            ZHTB.BackColor = backcolor;
            QTTB.BackColor = backcolor;
            ZGBT.BackColor = backcolor;
            SGTB.BackColor =backcolor;
           
            ZBTab.BackColor = backcolor;
            ZBKZJPSTB.BackColor = backcolor;
            
            textBox1.BackColor = backcolor;
            textBox2.BackColor = backcolor;
            textBox3.BackColor = backcolor;
            BFPanel1.BackColor = backcolor;
            BFPanel2.BackColor = backcolor;
            BFPanel3.BackColor = backcolor;
            BiaoDuanInFoTB.BackColor = backcolor;
            DetailSettingPanel.BackColor = backcolor;
            PBBFTable.BackgroundColor = backcolor;
            ZGPSTable.BackgroundColor = backcolor;
            ZBTab.BackColor = this.backcolor;
            #endregion

            #region//其他界面颜色调整
            QtClTopPanel.BackColor = backcolor;
            QTCLTable.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            QTCLTable.RowHeadersDefaultCellStyle.BackColor = infogray;
            QTCLTable.DefaultCellStyle.SelectionBackColor = selectblue;

            CheckResultTable.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            CheckResultTable.RowHeadersDefaultCellStyle.BackColor = infogray;
            CheckResultTable.DefaultCellStyle.SelectionBackColor = selectblue;

            DYTB.BackColor = backcolor;
            DefaultTB.BackColor = backcolor;
            NBiaoShuTab.BackColor = backcolor;
            ContentTab.BackColor = backcolor;
            WordViewTab.BackColor = backcolor;
            SMRT.BackColor = backcolor;
            ZiNiHeTongTB.BackColor = backcolor;
            HTRT.BackColor = backcolor;
            TBBZSMTB.BackColor = backcolor;
            TBGCRT.BackColor = backcolor;
            TableLB1.BackColor = backcolor;

            SwbZfTB.BackColor = backcolor;
            TB42.BackColor = backcolor;
            HLXzfTB.BackColor = backcolor;
            HLXtab2.BackColor = backcolor;
            HLXTopPanel.BackColor = backcolor;
            panel14.BackColor = backcolor;
            
            #endregion

            ZBFLTAB.BackColor = backcolor;
            FeiLvCell.ColumnHeadersDefaultCellStyle.BackColor = infogray;
            FeiLvCell.RowHeadersDefaultCellStyle.BackColor = infogray;
            FeiLvCell.DefaultCellStyle.SelectionBackColor = selectblue;
        }

    }
}
