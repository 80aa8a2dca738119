using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Web;
using System.Text;
using System.Drawing;
using System.Xml.XPath;
using Microsoft.Win32;
using ZTBHelper;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Web.Security;
using System.Reflection;

namespace BelleTix
{
    public partial class XinXiKu : Form
    {
        /// <summary>
        /// Win32 shell call used only by XinXiTable_CellClick to open an attachment URL with the
        /// "open" verb; the int it returns is ignored there.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        /// <summary>
        /// Set by MakeXinXi when the ticked header row carries the "PMListInfo" type tag; the
        /// result fields below follow the same rule for their own tag. One MakeXinXi run replaces
        /// only the field whose tag it met and leaves the others as they were.
        /// </summary>
        public PMListInfo PmList;//项目经理信息
        public RyListInfo RyList;//企业人员信息
        public QyYejiList YjList;//企业业绩信息
        public QyZaiJianList ZjList;//企业在建信息
        public QyCaiWuYearList CwList;//企业财务报表
        public QyXinYuAttach XyList;//企业信誉信息

        /// <summary>
        /// Last ungrouped FileAttach handled by MakeXinXi's per-row branch; when several rows of a
        /// flat list are ticked it ends up holding the bottom-most one.
        /// </summary>
        public FileAttach tattach;

        //保存获得的文件信息
        public Dictionary<string, FileAttach> FileDictionary=new  Dictionary<string,FileAttach>();

        //下载不同类型文件用的url
        public Dictionary<string, string> LinkDictionary=new Dictionary<string,string>();

        //保存信息库的xml名值对
        public Dictionary<string, string> xmlfragmentDictionary = new Dictionary<string, string>();

        //表与信息库"类型"的对应关系
        public Dictionary<string, FileAttach> TableMapDictionary = new Dictionary<string, FileAttach>();

        /// <summary>
        /// wininet check used by ConnectToWebSwevice before it contacts the service; the
        /// connection-description flags written to the out parameter are not examined.
        /// </summary>
        [DllImport("wininet.dll")]
        static extern bool InternetGetConnectedState(
            out  Int32 connectionDescription, Int32 reservedValue);

        /// <summary>
        /// Root folder passed to the constructor; WebService.xml, WebServiceTemp.xml,
        /// NetBaseFragmentDictionary.xml and the 项目管理机构 subfolder are all built by appending a
        /// backslash path to it.
        /// </summary>
        private string workspace = "";//缓冲区

        /// <summary>
        /// Folder of the running executable, used only to look for Picture\Caption.ico as the
        /// dialog icon.
        /// </summary>
        public string exepath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

        /// <summary>
        /// Cleared by the Cancel button handler; nothing in this class gives it another value.
        /// </summary>
        public string ReturnMessage="";

        /// <summary>
        /// Record type name set by the caller before the form loads; FreshContent maps it to a
        /// combo index and, when it matches one of the six names tested there, locks the combo on
        /// that category.
        /// </summary>
        public string Strmatch = "";

        /// <summary>
        /// Chooses the element name for ticked QyYejiList attachments in MakeXinXi: "YJQK" or
        /// "YJZL". Any other value still adds those files to FileDictionary but writes no XML for
        /// them.
        /// </summary>
        public string Type="";

        /// <summary>
        /// In-memory copy of WebService.xml. It is created here, so it is never null; before any
        /// Load its SelectNodes queries return empty lists, which gives grids with column headers
        /// but no rows.
        /// </summary>
        private XmlDocument maindoc = new XmlDocument();

        /// <summary>
        /// Background for column and row headers, applied in the constructor.
        /// </summary>
        private Color cellbackcolor = Color.FromArgb(248, 248, 248);
        /// <summary>
        /// Highlight colour for the grid selection and, in XinXiTable_Paint, for every ticked row.
        /// </summary>
        private Color selbackcolor=Color.FromArgb(77,174,251);

        /// <summary>
        /// Caption for the no-network message box in ConnectToWebSwevice; empty unless the caller
        /// sets it.
        /// </summary>
        public string strcaption = "";

        /// <summary>
        /// Full path of the cached snapshot, set in the constructor from workspace; FreshContent
        /// returns early while this file is absent.
        /// </summary>
        public string WebServicexml = "";

        /// <summary>
        /// Link built by MakeXinXi from the ticked files' Row_ID values; it is also the key under
        /// which xmlnodestring is stored in xmlfragmentDictionary.
        /// </summary>
        public string PictureUrl = "";

        /// <summary>
        /// Concatenated OuterXml of every element MakeXinXi built for the ticked files, with no
        /// enclosing root; CombinXmlFragmentToNetBase wraps such values in a root element before
        /// parsing them.
        /// </summary>
        public string xmlnodestring = "";

        public int ifoundcount;

        /// <summary>
        /// Row where the next Search starts and, after a hit, the matched row; -1 means no search
        /// is active. XinXiTable_Paint paints this row yellow unless it is ticked.
        /// </summary>
        private int icurrentrow = -1;

        public int inum = 0;

        /// <summary>
        /// Builds the dialog for one workspace folder. The network fetch happens here only when no
        /// snapshot is cached, so opening the dialog can block on the web service the first time.
        /// </summary>
        public XinXiKu(string wspace)
        {
            // Assigned before anything else because LoadxmlDictory and the WebServicexml path
            // below both read it.
            workspace = wspace;
            InitializeComponent();
            // An icon file beside the executable overrides the one from the form resources;
            // without the file the resource icon stays.
            string imagefilepath = exepath + "\\Picture\\Caption.ico";
            if (System.IO.File.Exists(imagefilepath))
            {
                Icon ico = new Icon(imagefilepath);
                this.Icon = ico;
            }
            // Drops the two designer columns; every Show_ method builds its own column set, so the
            // grid stays empty until a category is selected.
            XinXiTable.Columns.Clear();
            PBar.Visible = false;
            // Loads the previously saved link/fragment pairs, so that WriteXmlDictory in MakeXinXi
            // rewrites the file with the old pairs kept instead of only the new one.
            LoadxmlDictory();
            WebServicexml = workspace + "\\WebService.xml";
            // Fetches only when no cache exists; a failed fetch shows a message and leaves the
            // file missing, and FreshContent then leaves the grid empty. The refresh button forces
            // a new fetch at any time.
            if (!System.IO.File.Exists(WebServicexml))
            {
                ConnectToWebSwevice();
            }
            XinXiTable.ColumnHeadersDefaultCellStyle.BackColor = cellbackcolor;
            XinXiTable.RowHeadersDefaultCellStyle.BackColor = cellbackcolor;
            XinXiTable.DefaultCellStyle.SelectionBackColor = selbackcolor;
            // The item order is the index contract used by XinXiCB_SelectedIndexChanged and
            // FreshContent: indexes 0 to 7 map to the Show_ calls in this order, so inserting or
            // reordering items changes which grid a selection builds.
            XinXiCB.Items.Add("企业基本信息");
            XinXiCB.Items.Add("项目经理资料");
            XinXiCB.Items.Add("企业人员资料");
            XinXiCB.Items.Add("企业业绩资料");
            XinXiCB.Items.Add("在建项目资料");
            XinXiCB.Items.Add("企业财务资料");
            XinXiCB.Items.Add("企业信誉资料");
            XinXiCB.Items.Add("其它要求资料");
            TopLevel = true;
        }

        #region 事件定义

        /// <summary>
        /// OK button handler. The button's DialogResult is OK, so the dialog closes after MakeXinXi
        /// returns, and the results remain in the public fields and dictionaries for the caller.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            MakeXinXi();
        }

        /// <summary>
        /// Each getter returns the field MakeXinXi last assigned for that record type; until a
        /// matching header row has been ticked and confirmed, the field keeps its default value.
        /// </summary>
        public RyListInfo GetRyList()
        {
            return RyList;
        }

        public PMListInfo GetPMListInfo()
        {
            return PmList;
        }

        public QyYejiList GetQyYejiList()
        {
            return YjList;
        }

        public QyZaiJianList GetQyZaiJianList()
        {
            return ZjList;
        }

        public QyCaiWuYearList GetQyCaiWuYearList()
        {
            return CwList;
        }


        /// <summary>
        /// Returns the device number that ConnectToWebSwevice uses to build its request. The Encryp
        /// helper is asked first; only when it gives null or an empty string is a COM type resolved
        /// through the LockCom lookup and its HD_GetDeviceID method invoked. If that type cannot be
        /// resolved, the null or empty first answer is returned unchanged.
        /// </summary>
        public string GetOpNo()
        {
            string aa = Encryp.GetOpNo();
            if (aa == null || aa == "")
            {
                System.Type type = Encrypt.Helper.LockCom.GetTypeFromProgID("HD_GETDEVID_JH.HDGetID");
                if (type != null)
                {
                    // The method is called by name through reflection with no arguments, and its
                    // return value is cast to string, so the component must return a string.
                    object obj = Activator.CreateInstance(type);
                    aa = (string)type.InvokeMember("HD_GetDeviceID", BindingFlags.InvokeMethod, null, obj, null);
                }
            }
            return aa;
        }  

        /// <summary>
        /// Fills xmlfragmentDictionary from the saved file: every pair element at any depth
        /// contributes its Key and Value attributes. A missing file leaves the dictionary
        /// untouched, pairs lacking either attribute are skipped, and a repeated key ends with the
        /// value of its last occurrence because AddToDictionary overwrites.
        /// </summary>
        public void LoadxmlDictory()
        {
            string xmlfile = workspace + "\\NetBaseFragmentDictionary.xml";
            if(!System.IO.File.Exists(xmlfile))return;
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(xmlfile);
            string strxpath = "//pair";
            foreach (XmlNode kv in xmldoc.SelectNodes(strxpath))
            {
                XmlNode key = kv.Attributes.GetNamedItem("Key");
                XmlNode value = kv.Attributes.GetNamedItem("Value");
                if (key != null && value != null)
                {
                    AddToDictionary(key.Value, value.Value);
                }
            }
        }

        /// <summary>
        /// Rewrites NetBaseFragmentDictionary.xml from the whole dictionary as root/pair elements
        /// with Key and Value attributes, the same shape LoadxmlDictory reads back. Entries loaded
        /// at start-up are written too, so they survive each save.
        /// </summary>
        public void WriteXmlDictory()
        {
            // The writer creates or truncates the file; Close flushes and releases it.
            System.Xml.XmlTextWriter writer = new XmlTextWriter(workspace + "\\NetBaseFragmentDictionary.xml", System.Text.Encoding.UTF8);
            //开始写documents文档
            writer.WriteStartDocument();
            //定义父元素
            writer.WriteStartElement("root");
            foreach (KeyValuePair<string, string> item in xmlfragmentDictionary)
            {
                writer.WriteStartElement("pair");
                writer.WriteAttributeString("Key", item.Key);
                writer.WriteAttributeString("Value", item.Value);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// Inserts or replaces the fragment stored under link. A null or empty key is ignored, so
        /// an empty link never becomes an entry; the value is stored as given, including an empty
        /// string.
        /// </summary>
        public void AddToDictionary(string link, string xmlstring)
        {
            if (link == null || link == "") return;
            if (xmlfragmentDictionary.ContainsKey(link))
            {
                xmlfragmentDictionary[link] = xmlstring;
            }
            else
            {
                xmlfragmentDictionary.Add(link, xmlstring);
            }
        }

        /// <summary>
        /// Returns the stored fragment, or an empty string for an unknown key, which lets
        /// CombinXmlFragmentToNetBase concatenate lookups without checking each one.
        /// </summary>
        public string GetFromDictionary(string key)
        {
            if (xmlfragmentDictionary.ContainsKey(key))
                return xmlfragmentDictionary[key];
            else
                return "";
        }

        /// <summary>
        /// Fetches the full company snapshot from the web service, caches it as WebService.xml and
        /// loads it into maindoc. Returns false after a message when there is no connection or when
        /// any step throws. The new data is written to WebServiceTemp.xml and parsed first, so the
        /// cache is only replaced after a complete write.
        /// </summary>
        public bool ConnectToWebSwevice()
        {
            
            string xmloutput = workspace + "\\WebServiceTemp.xml";
            int i = 0;
            // Reports whether any connection exists at all; the flags returned in i are not used.
            if (!InternetGetConnectedState(out i, 0))
            {
                System.Windows.Forms.MessageBox.Show("无网络连接，请检查网线是否插好！", this.strcaption);
                return false;
            }
            try
            {
            string opno = GetOpNo();
                // DoEvents between the blocking steps lets the form repaint and the progress timer
                // tick while button1_Click waits for this method.
                System.Windows.Forms.Application.DoEvents();
                // The credential is the device number wrapped between two fixed strings and hashed
                // by FormsAuthentication with MD5, which yields an uppercase hexadecimal string;
                // the raw device number is also passed to the service as a separate argument.
                string md_password = FormsAuthentication.HashPasswordForStoringInConfigFile("SALT_PREFIX" + opno + "SALT_SUFFIX", "MD5");
                WebReference.Service ass = new WebReference.Service();
                string value = ass.GetQyAllInfo(md_password, "未来", opno, "");
                System.Windows.Forms.Application.DoEvents();
                XmlTextWriter writer = new XmlTextWriter(xmloutput, Encoding.UTF8);
                XmlDocument doc = new XmlDocument();
                // Parsing the reply before saving means a reply that is not well-formed XML throws
                // here and goes to the catch, so WebService.xml is not replaced.
                doc.LoadXml(value);
                System.Windows.Forms.Application.DoEvents();
                doc.Save(writer);
                writer.Close();
                // The copy overwrites the cache, maindoc is reloaded from the copy, and the temp
                // file is removed afterwards.
                if (System.IO.File.Exists(xmloutput))
                {
                    System.IO.File.Copy(xmloutput, workspace + "\\WebService.xml", true);
                    maindoc.Load(workspace + "\\WebService.xml");
                    System.Windows.Forms.Application.DoEvents();
                    System.IO.File.Delete(xmloutput);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The message shows the temp file path followed directly by the exception text.
                System.Windows.Forms.MessageBox.Show(xmloutput + ex.Message);
                return false;
            }
        }

        //更新显示内容
        public void FreshContent()
        {
            // Reloads maindoc from the cached snapshot and chooses the category to show. Without
            // the file nothing changes, so the grid keeps whatever it showed before.
            if (!File.Exists(this.WebServicexml))
            {
                return;
            }
            maindoc.Load(WebServicexml);

            // The combo stays disabled when Strmatch names a category, so the user cannot switch
            // away from the caller's choice.
            XinXiCB.Enabled = false;
            // Resetting to -1 first makes the assignment below raise SelectedIndexChanged even
            // when the same index was already selected, so the grid is always rebuilt from the
            // reloaded maindoc; -1 itself matches no case in the handler.
            XinXiCB.SelectedIndex = -1;
            // Example: Strmatch "QyYejiList" selects index 3, which calls Show_QyYejiList, and
            // returns with the combo still disabled. An empty or unknown Strmatch falls through to
            // index 0 with the combo enabled; index 7 is never chosen here.
            if (this.Strmatch == "PMListInfo")
            {
                XinXiCB.SelectedIndex = 1;
                return;
            }
            else if (Strmatch == "RyListInfo")
            {
                XinXiCB.SelectedIndex = 2;
                return;
            }
            else if (Strmatch == "QyYejiList")
            {
                XinXiCB.SelectedIndex = 3;
                return;
            }
            else if (Strmatch == "QyZaiJianList")
            {
                XinXiCB.SelectedIndex = 4;
                return;
            }
            else if (Strmatch == "QyCaiWuYearList")
            {
                XinXiCB.SelectedIndex = 5;
                return;
            }
            else if (Strmatch == "QyXinYuAttach")
            {
                XinXiCB.SelectedIndex = 6;
                return;
            }
            // Only reached when Strmatch names none of the six types, so the user may switch
            // categories freely.
            XinXiCB.SelectedIndex = 0;
            XinXiCB.Enabled = true;
        }

        /// <summary>
        /// Refresh button: shows progress, forces a new fetch and rebuilds the grid. A false result
        /// from ConnectToWebSwevice stops here without reloading; an exception is shown and the
        /// code goes on to FreshContent, which reloads whatever snapshot file exists.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //连接获得云端数据更新本地xml文件
            Timer.Enabled = true;
            PBar.Visible = true;
            // Progress starts at 10 of 100 and Timer_Tick adds 1 per tick; with the designer's
            // 1000 ms interval a full bar takes 90 ticks.
            PBar.Maximum = 100;
            PBar.Value = 10;
            System.Windows.Forms.Application.DoEvents();
            try
            {
                if (!ConnectToWebSwevice())
                {
                    Timer.Enabled = false;
                    PBar.Visible = false;
                    return;
                }
            }catch(Exception ex)
            {
                // After an exception the timer stops here, the bar is hidden by the lines below,
                // and FreshContent still runs.
                Timer.Enabled = false;
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            Timer.Enabled = false;
            PBar.Visible = false;
            // Timer and bar are switched off before FreshContent, so the bar is hidden while the
            // grid is rebuilt.
            FreshContent();
        }

        /// <summary>
        /// FreshContent runs here rather than in the constructor, so a Strmatch assigned after
        /// construction and before the form is shown still decides the category.
        /// </summary>
        private void XinXiKu_Load(object sender, EventArgs e)
        {
            FreshContent();
        }

        /// <summary>
        /// Finds the record in WebService.xml whose child element named id has exactly the text
        /// value, and returns that record's outer XML; it returns an empty string if the file is
        /// missing or nothing matches. It reads the file again through XPathDocument instead of
        /// using maindoc.
        /// </summary>
        public string FindFromXml(string id, string value)
        {
            string xmlfilename = workspace + "\\WebService.xml";
            if (!File.Exists(xmlfilename))
            {
                return "";
            }
            XPathDocument doc = new XPathDocument(xmlfilename);
            XPathNavigator nav = doc.CreateNavigator();
            nav.MoveToRoot();
            nav.MoveToFirstChild();
            do
            {
                // Every node is visited in document order; only elements whose local name equals
                // id are tested, so any namespace prefix is ignored.
                if (nav.NodeType == XPathNodeType.Element && nav.LocalName == id)
                {
                    // Moves to the next node after the element, normally its text node, and
                    // compares that node's value exactly and case-sensitively with value.
                    nav.MoveToFollowing(XPathNodeType.All);
                    if (nav.Value == value)
                    {
                        // Two steps up from the text node: first to the id element, then to the
                        // record that contains it. Example: for
                        // <PMListInfo><PMGuid>g1</PMGuid>…</PMListInfo>, FindFromXml("PMGuid",
                        // "g1") returns the whole PMListInfo element.
                        nav.MoveToParent();
                        nav.MoveToParent();
                        return nav.OuterXml.ToString();
                    }
                }
            }
            while (nav.MoveToFollowing(XPathNodeType.All));
            return "";
        }
        
        /// <summary>
        /// Cancel button handler; the button's DialogResult and the form's CancelButton, which also
        /// answers Escape, close the dialog, so only ReturnMessage is reset here.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.ReturnMessage = "";
        }

        /// <summary>
        /// Builds the flat layout for category 0 from every QyXinYongAttach element: checkbox, name
        /// with type, date, button, and a hidden column holding the FileAttach. No row gets a Tag,
        /// so tick propagation in CellValueChanged does nothing and MakeXinXi handles each ticked
        /// row on its own.
        /// </summary>
        public void Show_QyXinYongAttach()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            // The // query matches the element at any depth in the snapshot, so nested occurrences
            // are listed too.
            XmlNodeList items = maindoc.SelectNodes("//QyXinYongAttach");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc1 = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            // Columns are added before their properties are set; all later code addresses cells by
            // index, so this array order is the layout contract (here 0 checkbox, 3 button, 4
            // hidden object).
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc,dgtc1, dgbc, dgtx });

            dgcc.HeaderText = "选  择";
            dgcc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcc.Name = "xzcol";
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 8;
            
            dgtc.HeaderText = "文件名";
            dgtc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc.Name = "xmcol1";
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 30;
            dgtc.ReadOnly = true;

            dgtc1.HeaderText = "入库时间";
            dgtc1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc1.Name = "xmcol2";
            dgtc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc1.FillWeight = 30;
            dgtc1.ReadOnly = true;

            dgbc.HeaderText = "全选";
            dgbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight =10;
            
            
            // Column 4 is hidden but still holds the FileAttach that CellClick and MakeXinXi read.
            dgtx.Visible = false;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = items.Item(i);
                // Each child element is optional; a missing one leaves that FileAttach property at
                // its default, and GetXMLNodeText returns null for an element with no content.
                FileAttach aaa = new FileAttach();
                XmlNode itemFileName = node.SelectSingleNode("FileName");
                if (itemFileName != null)
                {
                    aaa.FileName = GetXMLNodeText(itemFileName);
                }
                XmlNode itemFileGuid = node.SelectSingleNode("FileGuid");
                if (itemFileGuid != null)
                {
                    aaa.FileGuid = GetXMLNodeText(itemFileGuid);
                }
                XmlNode itemJSGC_FileType = node.SelectSingleNode("JSGC_FileType");
                if (itemJSGC_FileType != null)
                {
                    aaa.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                }
                XmlNode itemOutGuid = node.SelectSingleNode("OutGuid");
                if (itemOutGuid != null)
                {
                    aaa.OutGuid = GetXMLNodeText(itemOutGuid);
                }
                XmlNode itemOperateDate = node.SelectSingleNode("OperateDate");
                if (itemOperateDate != null)
                {
                    aaa.OperateDate = GetXMLNodeText(itemOperateDate);
                }
                XmlNode itemFile = node.SelectSingleNode("URL");
                if (itemFile != null)
                {
                    aaa.URL = GetXMLNodeText(itemFile);
                }
                XmlNode itemRow_ID = node.SelectSingleNode("Row_ID");
                if (itemRow_ID != null)
                {
                    aaa.Row_ID = GetXMLNodeText(itemRow_ID);
                }

                // This expression always equals Rows.Count: 0 for an empty grid and Rows.Count
                // otherwise, so each row is appended at the end and its index equals i. Example:
                // on the third record Rows.Count is 2, the row goes in at 2, and i is 2.
                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                // A false value rather than null lets Paint and MakeXinXi cast the checkbox value
                // to bool.
                XinXiTable.Rows[i].Cells[0].Value = false;
                // Example: FileName "a.pdf" with JSGC_FileType "T1" shows as "a.pdf(T1)"; a
                // missing type shows "a.pdf()".
                XinXiTable.Rows[i].Cells[1].Value = aaa.FileName + "(" + aaa.JSGC_FileType + ")";
                XinXiTable.Rows[i].Cells[2].Value = aaa.OperateDate;
                XinXiTable.Rows[i].Cells[3].Value = "查看";
                // The object itself is stored; XinXiTable_CellClick reads it from the column right
                // of the clicked button.
                XinXiTable.Rows[i].Cells[4].Value = aaa;
            }
        }

        /// <summary>
        /// Builds the grouped layout for project managers: for each PMListInfo a header row (name,
        /// ID number, button, object) followed by one row per PMAttach child holding its file. The
        /// header is marked by Tag 1 on column 0 and the type name on column 5, which
        /// CellValueChanged, CellClick and MakeXinXi use to tell groups apart.
        /// </summary>
        public void Show_PMListInfo()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            XmlNodeList items = maindoc.SelectNodes("//PMListInfo");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc, dgtc1, dgtx, dgbc,dgtx1 });

            dgcc.HeaderText = "选  择";
            dgcc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcc.Name = "xzcol";
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 15;

            dgtc.HeaderText = "姓名";
            dgtc.Name = "xmcol1";
            dgtc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 20;
            dgtc.ReadOnly = true;

            dgtc1.HeaderText = "身份证号";
            dgtc1.Name = "xmcol2";
            dgtc1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc1.FillWeight = 20;
            dgtc1.ReadOnly = true;

            dgtx.HeaderText = "附件名";
            dgtx.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtx.Name = "xmcol3";
            dgtx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtx.FillWeight = 20;
            dgtx.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 10;

            dgtx1.Visible = false;

            // index counts rows across both loops, because each record adds one header plus a
            // varying number of attachment rows. Example: two managers with 2 and 1 files give row
            // 0 header, rows 1-2 files, row 3 header, row 4 file.
            int index = 0;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                PMListInfo aaa = new PMListInfo();
                XmlNode itemPerson = node.SelectSingleNode("PMGuid");
                if (itemPerson != null)
                {
                    aaa.PMGuid = GetXMLNodeText(itemPerson);
                }
                XmlNode itemPMName = node.SelectSingleNode("PMName");
                if (itemPMName != null)
                {
                    aaa.PMName = GetXMLNodeText(itemPMName);
                }
                XmlNode itemPMIDCardNo = node.SelectSingleNode("PMIDCardNo");
                if (itemPMIDCardNo != null)
                {
                    aaa.PMIDCardNo = GetXMLNodeText(itemPMIDCardNo);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                XinXiTable.Rows[index].Cells[0].Value = false;
                // Only header rows carry a checkbox Tag; attachment rows leave it null, which is
                // how group boundaries are found.
                XinXiTable.Rows[index].Cells[0].Tag = 1;//行首
                XinXiTable.Rows[index].Cells[1].Value = aaa.PMName;
                XinXiTable.Rows[index].Cells[2].Value = aaa.PMIDCardNo;
                // The header's own attachment-name cell is blank; its button is labelled, but
                // CellClick ignores it because of the Tag set below.
                XinXiTable.Rows[index].Cells[3].Value = "";
                XinXiTable.Rows[index].Cells[4].Value = "查看";
                XinXiTable.Rows[index].Cells[5].Value = aaa;
                // A non-null Tag on the hidden cell tells MakeXinXi which type to cast the object
                // to, and makes CellClick skip this row's button so the record is never cast to
                // FileAttach.
                XinXiTable[5, index].Tag = "PMListInfo";
                index++;
                
                //子附件资料
                XmlNodeList attachs = node.SelectNodes("PMAttach");
                // Only direct PMAttach children of this record are read, in document order.
                for (int j = 0; j < attachs.Count; ++j)
                {
                    FileAttach pmAttach = new FileAttach();
                    XmlNode atitem = attachs.Item(j);
                    XmlNode itemFileName = atitem.SelectSingleNode("FileName");
                    if (itemFileName != null)
                    {
                        pmAttach.FileName = GetXMLNodeText(itemFileName);
                    }
                    XmlNode itemFileGuid = atitem.SelectSingleNode("FileGuid");
                    if (itemFileGuid != null)
                    {
                        pmAttach.FileGuid = GetXMLNodeText(itemFileGuid);
                    }
                    XmlNode itemJSGC_FileType = atitem.SelectSingleNode("JSGC_FileType");
                    if (itemJSGC_FileType != null)
                    {
                        pmAttach.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                    }
                    XmlNode itemOutGuid = atitem.SelectSingleNode("OutGuid");
                    if (itemOutGuid != null)
                    {
                        pmAttach.OutGuid = GetXMLNodeText(itemOutGuid);
                    }
                    XmlNode itemOperateDate = atitem.SelectSingleNode("OperateDate");
                    if (itemOperateDate != null)
                    {
                        pmAttach.OperateDate = GetXMLNodeText(itemOperateDate);
                    }
                    XmlNode itemFile = atitem.SelectSingleNode("URL");
                    if (itemFile != null)
                    {
                        pmAttach.URL = GetXMLNodeText(itemFile);
                    }
                    XmlNode itemRow_ID = atitem.SelectSingleNode("Row_ID");
                    if (itemRow_ID != null)
                    {
                        pmAttach.Row_ID = GetXMLNodeText(itemRow_ID);
                    }

                    int irow1 = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                    XinXiTable.Rows.Insert(irow1, 1);
                    XinXiTable.Rows[index].Cells[0].Value = false;
                    // Attachment rows leave name and ID blank, so they appear under their header
                    // row.
                    XinXiTable.Rows[index].Cells[1].Value = "";//行首
                    XinXiTable.Rows[index].Cells[2].Value = "";
                    XinXiTable.Rows[index].Cells[3].Value = pmAttach.FileName + "(" + pmAttach.JSGC_FileType + ")";
                    XinXiTable.Rows[index].Cells[4].Value = "查看";
                    // No Tag on this hidden cell marks it as a FileAttach for CellClick and
                    // MakeXinXi.
                    XinXiTable.Rows[index].Cells[5].Value = pmAttach;
                    index++;
                }
            }
        }

        /// <summary>
        /// Same grouped layout as Show_PMListInfo for staff records: PeopleName and Remark on the
        /// header row, RyAttach children as attachment rows, and type tag "RyListInfo" on column 5.
        /// </summary>
        public void Show_RyListInfo()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            XmlNodeList items = maindoc.SelectNodes("//RyListInfo");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc, dgtc1, dgtx, dgbc, dgtx1 });

            dgcc.HeaderText = "选  择";
            dgcc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcc.Name = "xzcol";
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 15;

            dgtc.HeaderText = "姓名";
            dgtc.Name = "xmcol1";
            dgtc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 20;
            dgtc.ReadOnly = true;

            dgtc1.HeaderText = "备注";
            dgtc1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc1.Name = "xmcol2";
            dgtc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc1.FillWeight = 20;
            dgtc1.ReadOnly = true;

            dgtx.HeaderText = "附件名";
            dgtx.Name = "xmcol3";
            dgtx.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtx.FillWeight = 20;
            dgtx.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 10;

            dgtx1.Visible = false;

            int index = 0;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                RyListInfo aaa = new RyListInfo();
                XmlNode itemPerson = node.SelectSingleNode("PeopleGuid");
                if (itemPerson != null)
                {
                    aaa.PeopleGuid=GetXMLNodeText(itemPerson);
                }
                XmlNode itemPMName = node.SelectSingleNode("PeopleName");
                if (itemPMName != null)
                {
                    aaa.PeopleName =GetXMLNodeText( itemPMName);
                }
                XmlNode itemPMIDCardNo = node.SelectSingleNode("Remark");
                if (itemPMIDCardNo != null)
                {
                    aaa.Remark = GetXMLNodeText(itemPMIDCardNo);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                XinXiTable.Rows[index].Cells[0].Value = false;
                XinXiTable.Rows[index].Cells[0].Tag = 1;//行首
                XinXiTable.Rows[index].Cells[1].Value = aaa.PeopleName;
                XinXiTable.Rows[index].Cells[2].Value = aaa.Remark;
                XinXiTable.Rows[index].Cells[3].Value = "";
                XinXiTable.Rows[index].Cells[4].Value = "查看";
                XinXiTable.Rows[index].Cells[5].Value = aaa;
                // Type tag for MakeXinXi's cast to RyListInfo; it also makes CellClick ignore this
                // row's button.
                XinXiTable[5, index].Tag = "RyListInfo";
                index++;
                //子附件资料
                XmlNodeList attachs = node.SelectNodes("RyAttach");
                // Each RyAttach child becomes one attachment row placed directly under its header.
                for (int j = 0; j < attachs.Count; ++j)
                {
                    FileAttach pmAttach = new FileAttach();
                    XmlNode atitem = attachs.Item(j);
                    XmlNode itemFileName = atitem.SelectSingleNode("FileName");
                    if (itemFileName != null)
                    {
                        pmAttach.FileName = GetXMLNodeText(itemFileName);
                    }
                    XmlNode itemFileGuid = atitem.SelectSingleNode("FileGuid");
                    if (itemFileGuid != null)
                    {
                        pmAttach.FileGuid = GetXMLNodeText(itemFileGuid);
                    }
                    XmlNode itemJSGC_FileType = atitem.SelectSingleNode("JSGC_FileType");
                    if (itemJSGC_FileType != null)
                    {
                        pmAttach.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                    }
                    XmlNode itemOutGuid = atitem.SelectSingleNode("OutGuid");
                    if (itemOutGuid != null)
                    {
                        pmAttach.OutGuid = GetXMLNodeText(itemOutGuid);
                    }
                    XmlNode itemOperateDate = atitem.SelectSingleNode("OperateDate");
                    if (itemOperateDate != null)
                    {
                        pmAttach.OperateDate = GetXMLNodeText(itemOperateDate);
                    }
                    XmlNode itemFile = atitem.SelectSingleNode("URL");
                    if (itemFile != null)
                    {
                        pmAttach.URL = GetXMLNodeText(itemFile);
                    }
                    XmlNode itemRow_ID = atitem.SelectSingleNode("Row_ID");
                    if (itemRow_ID != null)
                    {
                        pmAttach.Row_ID = GetXMLNodeText(itemRow_ID);
                    }

                    int irow1 = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                    XinXiTable.Rows.Insert(irow1, 1);
                    XinXiTable.Rows[index].Cells[0].Value = false;
                    XinXiTable.Rows[index].Cells[1].Value = "";
                    XinXiTable.Rows[index].Cells[2].Value = "";
                    XinXiTable.Rows[index].Cells[3].Value = pmAttach.FileName + "(" + pmAttach.JSGC_FileType + ")";
                    XinXiTable.Rows[index].Cells[4].Value = "查看";
                    XinXiTable.Rows[index].Cells[5].Value = pmAttach;
                    index++;
                }
            }
        }

        /// <summary>
        /// Grouped layout for performance records with eight columns: header rows show
        /// BiaoDuanName, JianSheDanWeiName, BiaoDuanMoney and ZhongBiaoDate, while attachment rows
        /// fill only the checkbox, file name (5), button (6) and object (7). The type tag
        /// "QyYejiList" sits on column 7 of each header.
        /// </summary>
        public void Show_QyYejiList()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            XmlNodeList items = maindoc.SelectNodes("//QyYejiList");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc3 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc, dgtc1, dgtc2, dgtc3, dgtx , dgbc,dgtx1});

            dgcc.HeaderText = "选  择";
            dgcc.Name = "xzcol";
            dgcc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 10;

            dgtc.HeaderText = "标段名称";
            dgtc.Name = "xmcol1";
            dgtc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 15;
            dgtc.ReadOnly = true;

            dgtc1.HeaderText = "建设单位";
            dgtc1.Name = "xmcol2";
            dgtc1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc1.FillWeight = 15;
            dgtc1.ReadOnly = true;

            dgtc2.HeaderText = "工程总造价";
            dgtc2.Name = "xmcol3";
            dgtc2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc2.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc2.FillWeight = 15;
            dgtc2.ReadOnly = true;

            dgtc3.HeaderText = "中标时间";
            dgtc3.Name = "xmcol4";
            dgtc3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc3.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc3.FillWeight = 15;
            dgtc3.ReadOnly = true;

            dgtx.HeaderText = "附件名";
            dgtx.Name = "xmcol4";
            dgtx.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtx.FillWeight = 15;
            dgtx.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 10;

            dgtx1.Visible = false;

            int index = 0;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                QyYejiList aaa = new QyYejiList();
                XmlNode itemPerson = node.SelectSingleNode("RowGuid");
                if (itemPerson != null)
                {
                    aaa.RowGuid = GetXMLNodeText(itemPerson);
                }
                XmlNode itemPMName = node.SelectSingleNode("PName");
                if (itemPMName != null)
                {
                    aaa.PName =GetXMLNodeText(itemPMName);
                }
                XmlNode itemPMIDCardNo = node.SelectSingleNode("BiaoDuanName");
                if (itemPMIDCardNo != null)
                {
                    aaa.BiaoDuanName = GetXMLNodeText(itemPMIDCardNo);
                }
                XmlNode itemBiaoDuanMoney = node.SelectSingleNode("BiaoDuanMoney");
                if (itemBiaoDuanMoney!=null)
                {
                    aaa.BiaoDuanMoney = GetXMLNodeText(itemBiaoDuanMoney);
                }
                XmlNode itemJianSheDanWeiName = node.SelectSingleNode("JianSheDanWeiName");
                if (itemJianSheDanWeiName != null)
                {
                    aaa.JianSheDanWeiName =GetXMLNodeText( itemJianSheDanWeiName);
                }
                XmlNode itemZhongBiaoDate = node.SelectSingleNode("ZhongBiaoDate");
                if (itemZhongBiaoDate != null)
                {
                    aaa.ZhongBiaoDate = GetXMLNodeText(itemZhongBiaoDate);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                XinXiTable.Rows[index].Cells[0].Value = false;
                XinXiTable.Rows[index].Cells[0].Tag = 1;//行首
                XinXiTable.Rows[index].Cells[1].Value = aaa.BiaoDuanName;
                XinXiTable.Rows[index].Cells[2].Value = aaa.JianSheDanWeiName;
                // Example: BiaoDuanMoney "1500000" shows as "1500000元"; a missing amount shows
                // just "元".
                XinXiTable.Rows[index].Cells[3].Value = aaa.BiaoDuanMoney + "元";
                XinXiTable.Rows[index].Cells[4].Value = aaa.ZhongBiaoDate;
                XinXiTable.Rows[index].Cells[5].Value = "";
                XinXiTable.Rows[index].Cells[6].Value = "查看";
                XinXiTable.Rows[index].Cells[7].Value = aaa;
                // The tag is on column 7 here because the button is column 6; MakeXinXi always
                // looks at the column after the first button.
                XinXiTable[7, index].Tag = "QyYejiList";
                index++;
                //子附件资料
                XmlNodeList attachs = node.SelectNodes("QyYeJiAttach");
                for (int j = 0; j < attachs.Count; ++j)
                {
                    FileAttach pmAttach = new FileAttach();
                    XmlNode atitem = attachs.Item(j);
                    XmlNode itemFileName = atitem.SelectSingleNode("FileName");
                    if (itemFileName != null)
                    {
                        pmAttach.FileName = GetXMLNodeText(itemFileName);
                    }
                    XmlNode itemFileGuid = atitem.SelectSingleNode("FileGuid");
                    if (itemFileGuid != null)
                    {
                        pmAttach.FileGuid = GetXMLNodeText(itemFileGuid);
                    }
                    XmlNode itemJSGC_FileType = atitem.SelectSingleNode("JSGC_FileType");
                    if (itemJSGC_FileType != null)
                    {
                        pmAttach.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                    }
                    XmlNode itemOutGuid = atitem.SelectSingleNode("OutGuid");
                    if (itemOutGuid != null)
                    {
                        pmAttach.OutGuid = GetXMLNodeText(itemOutGuid);
                    }
                    XmlNode itemOperateDate = atitem.SelectSingleNode("OperateDate");
                    if (itemOperateDate != null)
                    {
                        pmAttach.OperateDate = GetXMLNodeText(itemOperateDate);
                    }
                    XmlNode itemFile = atitem.SelectSingleNode("URL");
                    if (itemFile != null)
                    {
                        pmAttach.URL = GetXMLNodeText(itemFile);
                    }
                    XmlNode itemRow_ID = atitem.SelectSingleNode("Row_ID");
                    if (itemRow_ID != null)
                    {
                        pmAttach.Row_ID = GetXMLNodeText(itemRow_ID);
                    }

                    int irow1 = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                    XinXiTable.Rows.Insert(irow1, 1);
                    XinXiTable.Rows[index].Cells[0].Value = false;
                    // Attachment rows fill only columns 0 and 5-7; columns 1-4 stay null, which
                    // Search skips.
                    XinXiTable.Rows[index].Cells[5].Value = pmAttach.FileName + "(" + pmAttach.JSGC_FileType + ")";
                    XinXiTable.Rows[index].Cells[6].Value = "查看";
                    XinXiTable.Rows[index].Cells[7].Value = pmAttach;
                    index++;
                }
            }
        }

        /// <summary>
        /// Grouped layout for yearly financial records with five columns: header rows show Year in
        /// column 1 and hold the record with tag "QyCaiWuYearList" in column 4; attachment rows put
        /// the file name in 2, the button label in 3 and the FileAttach in 4.
        /// </summary>
        public void Show_QyCaiWuYearList()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            XmlNodeList items = maindoc.SelectNodes("//QyCaiWuYearList");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc,  dgtx, dgbc ,dgtx1});

            dgcc.HeaderText = "选  择";
            dgcc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgcc.Name = "xzcol";

            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 10;

            dgtc.HeaderText = "年份";
            dgtc.Name = "xmcol1";
            dgtc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 15;
            dgtc.ReadOnly = true;

            dgtx.HeaderText = "附件名";
            dgtx.Name = "xmcol4";
            dgtx.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgtx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtx.FillWeight = 15;
            dgtx.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 10;

            dgtx1.Visible = false;

            int index = 0;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                QyCaiWuYearList aaa = new QyCaiWuYearList();
                XmlNode itemPerson = node.SelectSingleNode("YearGuid");
                if (itemPerson != null)
                {
                    aaa.YearGuid = GetXMLNodeText(itemPerson);
                }
                XmlNode itemPMName = node.SelectSingleNode("Year");
                if (itemPMName != null)
                {
                    aaa.Year = GetXMLNodeText(itemPMName);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                XinXiTable.Rows[index].Cells[0].Value = false;
                XinXiTable.Rows[index].Cells[0].Tag = 1;//行首
                XinXiTable.Rows[index].Cells[1].Value = aaa.Year;
                // The header's name cell is blank and its button cell gets no label; the record
                // and its type tag go in column 4.
                XinXiTable.Rows[index].Cells[2].Value = "";
                XinXiTable.Rows[index].Cells[4].Value = aaa;
                XinXiTable[4, index].Tag = "QyCaiWuYearList";
                index++;
                //子附件资料
                XmlNodeList attachs = node.SelectNodes("QyCaiWuAttach");
                for (int j = 0; j < attachs.Count; ++j)
                {
                    FileAttach pmAttach = new FileAttach();
                    XmlNode atitem = attachs.Item(j);
                    XmlNode itemFileName = atitem.SelectSingleNode("FileName");
                    if (itemFileName != null)
                    {
                        pmAttach.FileName = GetXMLNodeText(itemFileName);
                    }
                    XmlNode itemFileGuid = atitem.SelectSingleNode("FileGuid");
                    if (itemFileGuid != null)
                    {
                        pmAttach.FileGuid = GetXMLNodeText(itemFileGuid);
                    }
                    XmlNode itemJSGC_FileType = atitem.SelectSingleNode("JSGC_FileType");
                    if (itemJSGC_FileType != null)
                    {
                        pmAttach.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                    }
                    XmlNode itemOutGuid = atitem.SelectSingleNode("OutGuid");
                    if (itemOutGuid != null)
                    {
                        pmAttach.OutGuid = GetXMLNodeText(itemOutGuid);
                    }
                    XmlNode itemOperateDate = atitem.SelectSingleNode("OperateDate");
                    if (itemOperateDate != null)
                    {
                        pmAttach.OperateDate = GetXMLNodeText(itemOperateDate);
                    }
                    XmlNode itemFile = atitem.SelectSingleNode("URL");
                    if (itemFile != null)
                    {
                        pmAttach.URL = GetXMLNodeText(itemFile);
                    }
                    XmlNode itemRow_ID = atitem.SelectSingleNode("Row_ID");
                    if (itemRow_ID != null)
                    {
                        pmAttach.Row_ID = GetXMLNodeText(itemRow_ID);
                    }

                    int irow1 = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                    XinXiTable.Rows.Insert(irow1, 1);
                    XinXiTable.Rows[index].Cells[0].Value = false;
                    // The name sits in column 2, directly before the button in 3, so MakeXinXi and
                    // CellClick find the FileAttach in 4.
                    XinXiTable.Rows[index].Cells[2].Value = pmAttach.FileName + "(" + pmAttach.JSGC_FileType + ")";
                    XinXiTable.Rows[index].Cells[3].Value = "查看";
                    XinXiTable.Rows[index].Cells[4].Value = pmAttach;
                    index++;
                }
            }
        }

        /// <summary>
        /// Flat layout for the two file-only categories; strtag is the XPath to list,
        /// "//QyXinYuAttach" for index 6 and "//QyQiTaYaoQiuAttach" for index 7. Columns are
        /// checkbox, name with type, button and hidden object, and as in Show_QyXinYongAttach no
        /// row is tagged, so each ticked row is handled alone.
        /// </summary>
        public void Show_QyXinYuAttach(string strtag)
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            // The XPath comes from the caller and matches at any depth in the snapshot.
            XmlNodeList items = maindoc.SelectNodes(strtag);
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc, dgbc,dgtx1 });

            dgcc.HeaderText = "选  择";
            dgcc.Name = "xzcol";
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 20;

            dgtc.HeaderText = "文件名";
            dgtc.Name = "xmcol1";
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 50;
            dgtc.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.Name = "xmcol3";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 20;
            dgtx1.Visible = false;

            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                FileAttach aaa = new FileAttach();
                XmlNode itemFileName = node.SelectSingleNode("FileName");
                if (itemFileName != null)
                {
                    aaa.FileName = GetXMLNodeText(itemFileName);
                }
                XmlNode itemFileGuid = node.SelectSingleNode("FileGuid");
                if (itemFileGuid != null)
                {
                    aaa.FileGuid = GetXMLNodeText(itemFileGuid);
                }
                XmlNode itemJSGC_FileType = node.SelectSingleNode("JSGC_FileType");
                if (itemJSGC_FileType != null)
                {
                    aaa.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                }
                XmlNode itemOutGuid = node.SelectSingleNode("OutGuid");
                if (itemOutGuid != null)
                {
                    aaa.OutGuid = GetXMLNodeText(itemOutGuid);
                }
                XmlNode itemOperateDate = node.SelectSingleNode("OperateDate");
                if (itemOperateDate != null)
                {
                    aaa.OperateDate = GetXMLNodeText(itemOperateDate);
                }
                XmlNode itemFile = node.SelectSingleNode("URL");
                if (itemFile != null)
                {
                    aaa.URL = GetXMLNodeText(itemFile);
                }
                XmlNode itemRow_ID = node.SelectSingleNode("Row_ID");
                if (itemRow_ID != null)
                {
                    aaa.Row_ID = GetXMLNodeText(itemRow_ID);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                // Rows are appended at the end, so row index i matches record i.
                XinXiTable.Rows[i].Cells[0].Value = false;
                XinXiTable.Rows[i].Cells[1].Value = aaa.FileName + "(" + aaa.JSGC_FileType + ")";
                XinXiTable.Rows[i].Cells[2].Value = "查看";
                // Hidden column 3 holds the FileAttach read by CellClick and MakeXinXi.
                XinXiTable.Rows[i].Cells[3].Value = aaa;
            }
        }

        /// <summary>
        /// Grouped layout for projects under construction: XMName and ReMark on header rows,
        /// QyZaiJianAttach children as attachment rows, and tag "QyZaiJianList" on column 5 of each
        /// header.
        /// </summary>
        public void Show_QyZaiJianList()
        {
            if (maindoc == null)
            {
                System.Windows.Forms.MessageBox.Show("没有信息库信息！");
                return;
            }
            XinXiTable.Rows.Clear();
            XinXiTable.Columns.Clear();
            XmlNodeList items = maindoc.SelectNodes("//QyZaiJianList");
            DataGridViewCheckBoxColumn dgcc = new DataGridViewCheckBoxColumn();
            DataGridViewTextBoxColumn dgtc = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtc1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn dgtx = new DataGridViewTextBoxColumn();
            DataGridViewButtonColumn dgbc = new DataGridViewButtonColumn();
            DataGridViewTextBoxColumn dgtx1 = new DataGridViewTextBoxColumn();
            XinXiTable.Columns.AddRange(new DataGridViewColumn[] { dgcc, dgtc, dgtc1, dgtx, dgbc ,dgtx1});

            dgcc.HeaderText = "选  择";
            dgcc.Name = "xzcol";
            dgcc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgcc.FillWeight = 15;

            dgtc.HeaderText = "项目名称";
            dgtc.Name = "xmcol1";
            dgtc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc.FillWeight = 20;
            dgtc.ReadOnly = true;

            dgtc1.HeaderText = "备注";
            dgtc1.Name = "xmcol2";
            dgtc1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtc1.FillWeight = 20;
            dgtc1.ReadOnly = true;

            dgtx.HeaderText = "附件名";
            dgtx.Name = "xmcol3";
            dgtx.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgtx.FillWeight = 20;
            dgtx.ReadOnly = true;

            dgbc.HeaderText = "查看";
            dgbc.Name = "xmcol4";
            dgbc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgbc.FillWeight = 20;
            dgtx1.Visible = false;

            int index = 0;
            for (int i = 0; i < items.Count; ++i)
            {
                XmlNode node = (XmlNode)items.Item(i);
                QyZaiJianList aaa = new QyZaiJianList();
                XmlNode itemPerson = node.SelectSingleNode("XMName");
                if (itemPerson != null)
                {
                    aaa.XMName = GetXMLNodeText(itemPerson);
                }
                XmlNode itemPMName = node.SelectSingleNode("XMGuid");
                if (itemPMName != null)
                {
                    aaa.XMGuid = GetXMLNodeText(itemPMName);
                }
                XmlNode itemPMIDCardNo = node.SelectSingleNode("ReMark");
                if (itemPMIDCardNo != null)
                {
                    aaa.ReMark = GetXMLNodeText(itemPMIDCardNo);
                }

                int irow = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                XinXiTable.Rows.Insert(irow, 1);
                XinXiTable.Rows[index].Cells[0].Value = false;
                XinXiTable.Rows[index].Cells[0].Tag = 1;//行首
                XinXiTable.Rows[index].Cells[1].Value = aaa.XMName;
                XinXiTable.Rows[index].Cells[2].Value = aaa.ReMark;
                XinXiTable.Rows[index].Cells[3].Value = "";
                XinXiTable.Rows[index].Cells[4].Value = "查看";
                XinXiTable.Rows[index].Cells[5].Value = aaa;
                XinXiTable[5, index].Tag = "QyZaiJianList";
                index++;
                //子附件资料
                XmlNodeList attachs = node.SelectNodes("QyZaiJianAttach");
                for (int j = 0; j < attachs.Count; ++j)
                {
                    FileAttach pmAttach = new FileAttach();
                    XmlNode atitem = attachs.Item(j);
                    XmlNode itemFileName = atitem.SelectSingleNode("FileName");
                    if (itemFileName != null)
                    {
                        pmAttach.FileName = GetXMLNodeText(itemFileName);
                    }
                    XmlNode itemFileGuid = atitem.SelectSingleNode("FileGuid");
                    if (itemFileGuid != null)
                    {
                        pmAttach.FileGuid = GetXMLNodeText(itemFileGuid);
                    }
                    XmlNode itemJSGC_FileType = atitem.SelectSingleNode("JSGC_FileType");
                    if (itemJSGC_FileType != null)
                    {
                        pmAttach.JSGC_FileType = GetXMLNodeText(itemJSGC_FileType);
                    }
                    XmlNode itemOutGuid = atitem.SelectSingleNode("OutGuid");
                    if (itemOutGuid != null)
                    {
                        pmAttach.OutGuid = GetXMLNodeText(itemOutGuid);
                    }
                    XmlNode itemOperateDate = atitem.SelectSingleNode("OperateDate");
                    if (itemOperateDate != null)
                    {
                        pmAttach.OperateDate = GetXMLNodeText(itemOperateDate);
                    }
                    XmlNode itemFile = atitem.SelectSingleNode("URL");
                    if (itemFile != null)
                    {
                        pmAttach.URL = GetXMLNodeText(itemFile);
                    }
                    XmlNode itemRow_ID = atitem.SelectSingleNode("Row_ID");
                    if (itemRow_ID != null)
                    {
                        pmAttach.Row_ID = GetXMLNodeText(itemRow_ID);
                    }

                    int irow1 = XinXiTable.Rows.Count - 1 < 0 ? 0 : XinXiTable.Rows.Count;
                    XinXiTable.Rows.Insert(irow1, 1);
                    XinXiTable.Rows[index].Cells[0].Value = false;
                    // Attachment rows leave columns 1 and 2 null and fill the name, button and
                    // object in columns 3-5.
                    XinXiTable.Rows[index].Cells[3].Value = pmAttach.FileName + "(" + pmAttach.JSGC_FileType + ")";
                    XinXiTable.Rows[index].Cells[4].Value = "查看";
                    XinXiTable.Rows[index].Cells[5].Value = pmAttach;
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns the Value of the node's first child: the text for an element like
        /// &lt;PMName&gt;Li&lt;/PMName&gt;, null for an empty element, and null as well when the
        /// first child is an element. Only the first child counts, so text split by a comment
        /// returns just the part before it.
        /// </summary>
        public string GetXMLNodeText(XmlNode node)
        {
            if(node.FirstChild!=null) return node.FirstChild.Value;
            return null;
        }

        #endregion

        /// <summary>
        /// Starts a new search from the top row with the text box contents.
        /// </summary>
        private void Find_Click(object sender, EventArgs e)
        {
            icurrentrow = 0;
            Search(InputTB.Text);
        }

        /// <summary>
        /// Advances the bar by one per tick until it is full, repainting the form on each tick.
        /// Ticks are only handled when the UI thread pumps messages, for example at the DoEvents
        /// calls in ConnectToWebSwevice; the timer keeps running after the bar is full until
        /// button1_Click disables it.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (PBar.Value < PBar.Maximum)
            {
                Application.DoEvents();
                this.Refresh();
                PBar.Value+=1;
            }
        }

        /// <summary>
        /// Builds the combined output document: each line of linkfile is used as a key into
        /// xmlfragmentDictionary, the matching fragments are concatenated inside a NetBaseZiLiao
        /// root and parsed, and nine element kinds are copied into a fresh NetBaseZiLiao document
        /// in fixed order, with an empty placeholder for any kind that is absent. A closing
        /// TBRInfor element takes PMGuid from the project-management file in the workspace. Returns
        /// false only when linkfile does not exist; fragments that are not well-formed make LoadXml
        /// throw.
        /// </summary>
        public bool CombinXmlFragmentToNetBase(string linkfile, string output)
        {
            if (!File.Exists(linkfile))
            {
                return false;
            }
            string mainstr = "<NetBaseZiLiao>";
            //输入Key得到value
            FileInfo myFileInfo = new FileInfo(linkfile);
            StreamReader sr = myFileInfo.OpenText();
            String input = null;
            // Each whole line is a key, such as a PictureUrl saved by MakeXinXi; unknown keys add
            // nothing, so a file of unknown lines yields only placeholders.
            while ((input = sr.ReadLine()) != null)
            {
                string aa = this.GetFromDictionary(input);
                mainstr += aa;
            }
            mainstr += "</NetBaseZiLiao>";
            XmlDocument xmldoc = new XmlDocument();
            // The wrapper root is needed because stored fragments are sibling elements without a
            // root. Example: two keys whose values are a CWZQ element and a ZCQK element parse as
            // one NetBaseZiLiao with two children.
            xmldoc.LoadXml(mainstr);
            XmlDocument outdoc = new XmlDocument();

            // The root is created unattached and added to outdoc only after all its children.
            XmlNode outmainnode = outdoc.CreateElement("NetBaseZiLiao");

            // Section order in the output is fixed: XMGLJGZC, XMJLZL, TBRJBQK, YJQK, SGCJQK, CWZQ,
            // ZCQK, QTQK, YJZL, then TBRInfor; within a section, matches keep their input order.
            XmlNodeList xmgljgzc = xmldoc.SelectNodes("//XMGLJGZC");
            if (xmgljgzc.Count > 0)
            {
                foreach (XmlNode xh in xmgljgzc)
                {
                    // Nodes from xmldoc must be imported into outdoc before they can be appended;
                    // the deep import copies attributes and children.
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                // Placeholder with the same element and attribute names MakeXinXi writes for staff
                // files, all empty, so the output always has at least one XMGLJGZC element.
                XmlNode xmgljgzc1 = outdoc.CreateElement("XMGLJGZC");
                XmlAttribute xm1 = outdoc.CreateAttribute("XM");
                XmlAttribute ry1 = outdoc.CreateAttribute("PeopleGuid");
                XmlAttribute zc1 = outdoc.CreateAttribute("ZC");
                XmlAttribute zw1 = outdoc.CreateAttribute("ZW");
                XmlNode zgzm1 = outdoc.CreateElement("ZGZM");
                XmlAttribute zlmc11 = outdoc.CreateAttribute("ZLMC");
                zgzm1.Attributes.Append(zlmc11);
                XmlNode guid11 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid11.Attributes.Append(guidone);
                xmgljgzc1.Attributes.Append(xm1);
                xmgljgzc1.Attributes.Append(ry1);
                xmgljgzc1.Attributes.Append(zw1);
                xmgljgzc1.Attributes.Append(zc1);
                zgzm1.AppendChild(guid11);
                xmgljgzc1.AppendChild(zgzm1);
                outmainnode.AppendChild(xmgljgzc1);
            }
            XmlNodeList xmjlzl = xmldoc.SelectNodes("//XMJLZL");
            if (xmjlzl.Count > 0)
            {
                foreach (XmlNode xh in xmjlzl)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                // Placeholder XMJLZL with an empty ZLMC and an empty Guid child, the same shape
                // MakeXinXi writes for project-manager files.
                XmlNode xmjlzl1 = outdoc.CreateElement("XMJLZL");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                XmlNode guid1 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid1.Attributes.Append(guidone);
                xmjlzl1.Attributes.Append(zlmc1);
                xmjlzl1.AppendChild(guid1);
                outmainnode.AppendChild(xmjlzl1);
            }

            XmlNodeList tbrjbqk = xmldoc.SelectNodes("//TBRJBQK");
            if (tbrjbqk.Count > 0)
            {
                foreach (XmlNode xh in tbrjbqk)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                XmlNode xmjlzl1 = outdoc.CreateElement("TBRJBQK");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                XmlNode guid1 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid1.Attributes.Append(guidone);
                xmjlzl1.Attributes.Append(zlmc1);
                xmjlzl1.AppendChild(guid1);
                outmainnode.AppendChild(xmjlzl1);
            }
            //业绩情况
            XmlNodeList ds1 = xmldoc.SelectNodes("//YJQK");
            if (ds1.Count > 0)
            {
                foreach (XmlNode xh in ds1)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }

            }
            else
            {
                // Same shape as the YJQK elements MakeXinXi writes, with empty XMMC, YeJiGuid and
                // PMName attributes and an XMZL/Guid child.
                XmlNode xmjlzl1 = outdoc.CreateElement("YJQK");
                XmlAttribute xmmc = outdoc.CreateAttribute("XMMC");
                XmlAttribute yjguid = outdoc.CreateAttribute("YeJiGuid");
                XmlAttribute PMName = outdoc.CreateAttribute("PMName");
                XmlNode guid1 = outdoc.CreateElement("XMZL");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                guid1.Attributes.Append(zlmc1);
                XmlNode guid11 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid11.Attributes.Append(guidone);
                xmjlzl1.Attributes.Append(xmmc);
                xmjlzl1.Attributes.Append(yjguid);
                xmjlzl1.Attributes.Append(PMName);
                guid1.AppendChild(guid11);
                xmjlzl1.AppendChild(guid1);
                outmainnode.AppendChild(xmjlzl1);
            }

            XmlNodeList sgcjqk = xmldoc.SelectNodes("//SGCJQK");
            if (sgcjqk.Count > 0)
            {
                foreach (XmlNode xh in sgcjqk)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }

            }
            else
            {
                // Placeholder SGCJQK matching what MakeXinXi writes for projects under
                // construction, with every attribute empty.
                XmlNode xmjlzl1 = outdoc.CreateElement("SGCJQK");
                XmlAttribute xmmc = outdoc.CreateAttribute("XMMC");
                XmlAttribute xmguid = outdoc.CreateAttribute("XMGuid");
                XmlNode guid1 = outdoc.CreateElement("XMZL");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                guid1.Attributes.Append(zlmc1);
                XmlNode guid11 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid11.Attributes.Append(guidone);
                xmjlzl1.Attributes.Append(xmmc);
                xmjlzl1.Attributes.Append(xmguid);
                guid1.AppendChild(guid11);
                xmjlzl1.AppendChild(guid1);
                outmainnode.AppendChild(xmjlzl1);
            }
            XmlNodeList cwzq = xmldoc.SelectNodes("//CWZQ");
            if (cwzq.Count > 0)
            {
                foreach (XmlNode xh in cwzq)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                // Placeholder CWZQ with an empty Year and an empty Guid child.
                XmlNode cwzq1 = outdoc.CreateElement("CWZQ");
                XmlAttribute year = outdoc.CreateAttribute("Year");
                XmlNode guid1 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid1.Attributes.Append(guidone);
                cwzq1.Attributes.Append(year);
                cwzq1.AppendChild(guid1);
                outmainnode.AppendChild(cwzq1);

            }

            XmlNodeList zcqk = xmldoc.SelectNodes("//ZCQK");
            if (zcqk.Count > 0)
            {
                foreach (XmlNode xh in zcqk)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                XmlNode zcqk1 = outdoc.CreateElement("ZCQK");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                XmlNode guid1 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid1.Attributes.Append(guidone);

                zcqk1.Attributes.Append(zlmc1);
                zcqk1.AppendChild(guid1);
                outmainnode.AppendChild(zcqk1);
            }
            XmlNodeList qtqk = xmldoc.SelectNodes("//QTQK");
            if (qtqk.Count > 0)
            {
                foreach (XmlNode xh in qtqk)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }
            }
            else
            {
                XmlNode zcqk1 = outdoc.CreateElement("QTQK");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                XmlNode guid1 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid1.Attributes.Append(guidone);
                zcqk1.Attributes.Append(zlmc1);
                zcqk1.AppendChild(guid1);
                outmainnode.AppendChild(zcqk1);
            }
            XmlNodeList yjzl = xmldoc.SelectNodes("//YJZL");
            if (yjzl.Count > 0)
            {
                foreach (XmlNode xh in yjzl)
                {
                    XmlNode newnode = outdoc.ImportNode(xh, true);
                    outmainnode.AppendChild(newnode);
                }

            }
            else
            {
                // YJZL placeholder mirrors YJQK; the two differ only in element name, which Type
                // chooses in MakeXinXi.
                XmlNode xmjlzl1 = outdoc.CreateElement("YJZL");
                XmlAttribute xmmc = outdoc.CreateAttribute("XMMC");
                XmlAttribute yjguid = outdoc.CreateAttribute("YeJiGuid");
                XmlAttribute PMName = outdoc.CreateAttribute("PMName");
                XmlNode guid1 = outdoc.CreateElement("XMZL");
                XmlAttribute zlmc1 = outdoc.CreateAttribute("ZLMC");
                guid1.Attributes.Append(zlmc1);
                XmlNode guid11 = outdoc.CreateElement("Guid");
                XmlAttribute guidone = outdoc.CreateAttribute("Guid");
                guid11.Attributes.Append(guidone);
                xmjlzl1.Attributes.Append(xmmc);
                xmjlzl1.Attributes.Append(yjguid);
                xmjlzl1.Attributes.Append(PMName);
                guid1.AppendChild(guid11);
                xmjlzl1.AppendChild(guid1);
                outmainnode.AppendChild(xmjlzl1);
            }

            //TBRInfor
            string filepath = workspace + "\\项目管理机构\\项目管理机构.xml";
            XmlDocument xmldoc2 = new XmlDocument();
            // Without this file xmldoc2 stays empty, the XMJL lookup returns null, and TBRInfor
            // gets an empty PMGuid.
            if (System.IO.File.Exists(filepath))
            {
                xmldoc2.Load(filepath);
            }
            // Only the first XMJL element anywhere in the file is used.
            XmlNode a1 = xmldoc2.SelectSingleNode("//XMJL");
            XmlNode a2 = null;
            if (a1 != null)
            {
                a2 = a1.Attributes.GetNamedItem("PMGuid");
            }
            XmlNode TBRInfor = outdoc.CreateElement("TBRInfor");
            XmlAttribute PMGuid = outdoc.CreateAttribute("PMGuid");
            if (a2 != null)
            {
                PMGuid.Value = a2.Value;
            }
            // DanWeiGuid is always written empty.
            XmlAttribute DanWeiGuid = outdoc.CreateAttribute("DanWeiGuid");
            TBRInfor.Attributes.Append(PMGuid);
            TBRInfor.Attributes.Append(DanWeiGuid);
            outmainnode.AppendChild(TBRInfor);
            outdoc.AppendChild(outmainnode);
            // The writer creates or overwrites output; no XML declaration is written, because
            // outdoc has none and WriteStartDocument is not called.
            XmlTextWriter writer = new XmlTextWriter(output, Encoding.UTF8);
            outdoc.WriteTo(writer);
            writer.Close();
            sr.Close();
            return true;
        }

        /// <summary>
        /// Opens an attachment when its button is clicked. The object sits in the column right of
        /// the button; attachment cells there have no Tag, while header cells carry a type name and
        /// are skipped, so header buttons do nothing. Example: in the project-manager grid a click
        /// on column 4 reads the FileAttach in column 5.
        /// </summary>
        private void XinXiTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The bounds check guarantees a column to the right exists; clicks on the column
            // header row (RowIndex -1) are ignored.
            if (e.RowIndex >= 0 && this.XinXiTable.CurrentCell != null && this.XinXiTable.CurrentCell.GetType()== typeof(DataGridViewButtonCell) && e.ColumnIndex + 1 < XinXiTable.Columns.Count)
            {
                if (XinXiTable[e.ColumnIndex + 1, e.RowIndex].Tag == null&& XinXiTable[e.ColumnIndex + 1, e.RowIndex].Value!=null)
                {
                    FileAttach aa = (FileAttach)XinXiTable[e.ColumnIndex + 1, e.RowIndex].Value;
                    Uri attachUri;
                    // Only absolute http or https URLs are passed to the shell; null, relative or
                    // other-scheme URLs are ignored without a message.
                    if (aa.URL != null && Uri.TryCreate(aa.URL, UriKind.Absolute, out attachUri)
                        && (attachUri.Scheme == Uri.UriSchemeHttp || attachUri.Scheme == Uri.UriSchemeHttps))
                    {
                        // Show command 1 is SW_SHOWNORMAL; the shell opens the URL with the
                        // default handler for its scheme, and the URL is also passed as the
                        // directory argument.
                        ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(aa.URL), new StringBuilder(""), new StringBuilder(aa.URL), 1);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid for the chosen category and discards any search position. Indexes
        /// follow the item order added in the constructor; -1, which FreshContent sets before
        /// picking an index, matches no case and leaves the grid as is.
        /// </summary>
        private void XinXiCB_SelectedIndexChanged(object sender, EventArgs e)
	    {
            icurrentrow = -1;
            switch (XinXiCB.SelectedIndex)
            {
                case 0:
                    {
                        Show_QyXinYongAttach();
                        break;
                    }
                case 1:
                    {
                        Show_PMListInfo();
                        break;
                    }
                case 2:
                    {
                        Show_RyListInfo();
                        break;
                    }
                case 3:
                    {
                        Show_QyYejiList();
                        break;
                    }
                case 4:
                    {
                        Show_QyZaiJianList();
                        break;
                    }
                case 5:
                    {
                        Show_QyCaiWuYearList();
                        break;
                    }
                case 6:
                    {
                        // Categories 6 and 7 share one flat layout and differ only in the XPath
                        // listed.
                        Show_QyXinYuAttach("//QyXinYuAttach");
                        break;
                    }
                case 7:
                    {
                        Show_QyXinYuAttach("//QyQiTaYaoQiuAttach");
                        break;
                    }
            }
        }

        private void XinXiCB_MouseClick(object sender, MouseEventArgs e)
        {
            XinXiCB.Focus();
        }

        /// <summary>
        /// Recomputes every row's background on each paint: ticked rows get selbackcolor, otherwise
        /// the current search row is yellow and the rest white. Column 0 is the checkbox in every
        /// layout and every Show_ method puts a bool there, so the cast holds.
        /// </summary>
        private void XinXiTable_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < XinXiTable.RowCount; ++i)
            {
                if (XinXiTable[0, i].Value != null && (bool)XinXiTable[0, i].Value)
                {
                    XinXiTable.Rows[i].DefaultCellStyle.BackColor = selbackcolor;
                }
                else
                {
                    if (i == icurrentrow)
                    {
                        XinXiTable.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        XinXiTable.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the ticked rows into the dialog's results. Rows are scanned top-down; a ticked
        /// header row stores its record in the matching result field, then that group's ticked
        /// attachment rows are added to FileDictionary and each appends an element to xmlnodestring
        /// named after the header's type, after which the scan stops. Ticked rows without a header
        /// Tag are handled one at a time, the element chosen by the substrings A0, B7 or B0 in
        /// JSGC_FileType. Finally the files are grouped into LinkDictionary, PictureUrl is built,
        /// and the pair is stored and saved.
        /// </summary>
        public void MakeXinXi()
        {
            // The outputs are reset so each OK press reflects only the current ticks; the result
            // fields such as PmList are not reset.
            xmlnodestring = "";
            FileDictionary.Clear();
            LinkDictionary.Clear();
            bool flag = false;
            for (int i = 0; i < XinXiTable.RowCount; ++i)
            {
                if (XinXiTable[0, i].Value != null&&(bool)XinXiTable[0, i].Value)
                {
                    // Columns are scanned up to the first button cell; stopping one short of the
                    // last column keeps j + 1 valid, and in every layout the cell after the button
                    // is the hidden object.
                    for (int j = 0; j < XinXiTable.ColumnCount - 1; ++j)
                    {
                        if (this.XinXiTable[j, i].GetType() == typeof(System.Windows.Forms.DataGridViewButtonCell))
                        {
                            //说明一个单元已经结束，开始另外一个单元
                            if (XinXiTable[0, i].Tag != null &&(int)XinXiTable[0, i].Tag==1 && XinXiTable[j + 1, i].Tag!=null)
                            {
                                // Only a header row reaches here: Tag 1 on its checkbox plus a
                                // type name on its object cell.
                                string dd = (string)XinXiTable[j + 1, i].Tag;
                                if (dd == "PMListInfo")
                                {
                                    this.PmList = (PMListInfo)XinXiTable[j + 1, i].Value;
                                }
                                else if (dd == "RyListInfo")
                                {
                                    this.RyList = (RyListInfo)XinXiTable[j + 1, i].Value;
                                }
                                else if (dd == "QyYejiList")
                                {
                                    this.YjList = (QyYejiList)XinXiTable[j + 1, i].Value;
                                }
                                else if (dd == "QyZaiJianList")
                                {
                                    this.ZjList = (QyZaiJianList)XinXiTable[j + 1, i].Value;
                                }
                                else if (dd == "QyCaiWuYearList")
                                {
                                    this.CwList = (QyCaiWuYearList)XinXiTable[j + 1, i].Value;
                                }
                                //寻找下个头部
                                int k = 0;
                                // Walks down from the header until the next header or the end of
                                // the grid, skipping unticked attachment rows. Example: a header
                                // at row 3 with files at 4 and 5 and the next header at 6 gives k
                                // = 4, 5, then stops at 6.
                                for (k = i + 1; k < XinXiTable.RowCount; ++k)
                                {
                                    if (XinXiTable[0, k].Tag != null && (int)XinXiTable[0, k].Tag == 1)
                                    {
                                        break;
                                    }
                                    if (XinXiTable[j + 1, k].Value != null && XinXiTable[0, k].Value!=null && (bool)XinXiTable[0, k].Value)
                                    {
                                        FileAttach bb = (FileAttach)XinXiTable[j + 1, k].Value;
                                        // FileGuid is the key; a second file with the same
                                        // FileGuid, or one with a null FileGuid, makes Add throw
                                        // and ends MakeXinXi there.
                                        FileDictionary.Add(bb.FileGuid, bb);
                                        //拼写xml
                                        if (dd == "PMListInfo")
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("XMJLZL");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            zlmc1.Value = bb.FileName;
                                            onenode.Attributes.Append(zlmc1);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if (dd == "RyListInfo")
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("XMGLJGZC");
                                            XmlAttribute xm = itemdoc.CreateAttribute("XM");
                                            // RyList was assigned from this group's header just
                                            // above, so the staff name and guid label every file
                                            // in the group.
                                            xm.Value = RyList.PeopleName;
                                            XmlAttribute ry = itemdoc.CreateAttribute("PeopleGuid");
                                            ry.Value = RyList.PeopleGuid;
                                            XmlAttribute zc = itemdoc.CreateAttribute("ZC");
                                            XmlAttribute zw = itemdoc.CreateAttribute("ZW");
                                            XmlNode zgzm = itemdoc.CreateElement("ZGZM");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            zlmc1.Value = bb.FileName;
                                            zgzm.Attributes.Append(zlmc1);
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            onenode.Attributes.Append(xm);
                                            onenode.Attributes.Append(ry);
                                            onenode.Attributes.Append(zc);
                                            onenode.Attributes.Append(zw);
                                            zgzm.AppendChild(guid1);
                                            onenode.AppendChild(zgzm);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if (dd == "QyYejiList")
                                        {
                                            // Type decides between the YJQK and YJZL element
                                            // names; both carry BiaoDuanName, RowGuid and PName
                                            // from the YjList header set above, and other Type
                                            // values add no XML.
                                            if (Type == "YJQK")
                                            {
                                                XmlDocument itemdoc = new XmlDocument();
                                                XmlNode onenode = itemdoc.CreateElement("YJQK");
                                                XmlAttribute xmmc = itemdoc.CreateAttribute("XMMC");
                                                xmmc.Value = YjList.BiaoDuanName;
                                                XmlAttribute yjguid = itemdoc.CreateAttribute("YeJiGuid");
                                                yjguid.Value = YjList.RowGuid;
                                                XmlAttribute PMName = itemdoc.CreateAttribute("PMName");
                                                PMName.Value = YjList.PName;
                                                XmlNode guid1 = itemdoc.CreateElement("XMZL");
                                                XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                                zlmc1.Value = bb.FileName;
                                                guid1.Attributes.Append(zlmc1);
                                                XmlNode guid11 = itemdoc.CreateElement("Guid");
                                                XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                                guidone.Value = bb.FileGuid;
                                                guid11.Attributes.Append(guidone);
                                                onenode.Attributes.Append(xmmc);
                                                onenode.Attributes.Append(yjguid);
                                                onenode.Attributes.Append(PMName);
                                                guid1.AppendChild(guid11);
                                                onenode.AppendChild(guid1);
                                                xmlnodestring += onenode.OuterXml;
                                            }
                                            else if (Type == "YJZL")
                                            {
                                                XmlDocument itemdoc = new XmlDocument();
                                                XmlNode onenode = itemdoc.CreateElement("YJZL");
                                                XmlAttribute xmmc = itemdoc.CreateAttribute("XMMC");
                                                xmmc.Value = YjList.BiaoDuanName;
                                                XmlAttribute yjguid = itemdoc.CreateAttribute("YeJiGuid");
                                                yjguid.Value = YjList.RowGuid;
                                                XmlAttribute PMName = itemdoc.CreateAttribute("PMName");
                                                PMName.Value = YjList.PName;
                                                XmlNode guid1 = itemdoc.CreateElement("XMZL");
                                                XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                                zlmc1.Value = bb.FileName;
                                                guid1.Attributes.Append(zlmc1);
                                                XmlNode guid11 = itemdoc.CreateElement("Guid");
                                                XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                                guidone.Value = bb.FileGuid;
                                                guid11.Attributes.Append(guidone);
                                                onenode.Attributes.Append(xmmc);
                                                onenode.Attributes.Append(yjguid);
                                                onenode.Attributes.Append(PMName);
                                                guid1.AppendChild(guid11);
                                                onenode.AppendChild(guid1);
                                                xmlnodestring += onenode.OuterXml;
                                            }
                                        }
                                        else if (dd == "QyZaiJianList")
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("SGCJQK");
                                            XmlAttribute xmmc = itemdoc.CreateAttribute("XMMC");
                                            // XMName and XMGuid come from the ZjList header
                                            // assigned above for this group.
                                            xmmc.Value = ZjList.XMName;
                                            XmlAttribute xmguid = itemdoc.CreateAttribute("XMGuid");
                                            xmguid.Value = ZjList.XMGuid;
                                            XmlNode guid1 = itemdoc.CreateElement("XMZL");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            zlmc1.Value = bb.FileName;
                                            guid1.Attributes.Append(zlmc1);
                                            XmlNode guid11 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid11.Attributes.Append(guidone);
                                            onenode.Attributes.Append(xmmc);
                                            onenode.Attributes.Append(xmguid);
                                            guid1.AppendChild(guid11);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if (dd == "QyCaiWuYearList")
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("CWZQ");
                                            XmlAttribute year = itemdoc.CreateAttribute("Year");
                                            // Year comes from the CwList header assigned above;
                                            // each file becomes its own CWZQ element.
                                            year.Value = CwList.Year;
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            onenode.Attributes.Append(year);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if(bb.JSGC_FileType.Contains("A0"))
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("TBRJBQK");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            zlmc1.Value = bb.FileName;
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            onenode.Attributes.Append(zlmc1);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if (bb.JSGC_FileType.Contains("B7"))
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("ZCQK");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            zlmc1.Value = bb.FileName;
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            onenode.Attributes.Append(zlmc1);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                        else if (bb.JSGC_FileType.Contains("B0"))
                                        {
                                            XmlDocument itemdoc = new XmlDocument();
                                            XmlNode onenode = itemdoc.CreateElement("QTQK");
                                            XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                            zlmc1.Value = bb.FileName;
                                            XmlNode guid1 = itemdoc.CreateElement("Guid");
                                            XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                            guidone.Value = bb.FileGuid;
                                            guid1.Attributes.Append(guidone);
                                            onenode.Attributes.Append(zlmc1);
                                            onenode.AppendChild(guid1);
                                            xmlnodestring += onenode.OuterXml;
                                        }
                                    }
                                }
                                // Setting i to the row before the next header and raising flag
                                // ends both loops, so only the first ticked group is processed;
                                // CellValueChanged normally keeps the ticks inside a single group
                                // anyway.
                                i = k - 1;
                                flag = true;
                                break;
                            }
                            else
                            {
                                // Ungrouped branch, reached by ticked rows of flat lists; ticking
                                // an attachment row in a grouped grid also ticks its header above,
                                // so the grouped branch normally meets it first.
                                if (XinXiTable[j + 1, i].Value != null)
                                {
                                    FileAttach bb = (FileAttach)XinXiTable[j + 1, i].Value;
                                    FileDictionary.Add(bb.FileGuid, bb);
                                    // A null type is treated as empty, so such a file still counts
                                    // in FileDictionary and LinkDictionary but adds no XML; the
                                    // tests run in the order A0, B7, B0 and the first match wins.
                                    if ((bb.JSGC_FileType ?? "").Contains("A0"))
                                    {
                                        XmlDocument itemdoc = new XmlDocument();
                                        XmlNode onenode = itemdoc.CreateElement("TBRJBQK");
                                        XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                        zlmc1.Value = bb.FileName;
                                        XmlNode guid1 = itemdoc.CreateElement("Guid");
                                        XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                        guidone.Value = bb.FileGuid;
                                        guid1.Attributes.Append(guidone);
                                        onenode.Attributes.Append(zlmc1);
                                        onenode.AppendChild(guid1);
                                        xmlnodestring += onenode.OuterXml;
                                    }
                                    else if ((bb.JSGC_FileType ?? "").Contains("B7"))
                                    {
                                        XmlDocument itemdoc = new XmlDocument();
                                        XmlNode onenode = itemdoc.CreateElement("ZCQK");
                                        XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                        zlmc1.Value = bb.FileName;
                                        XmlNode guid1 = itemdoc.CreateElement("Guid");
                                        XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                        guidone.Value = bb.FileGuid;
                                        guid1.Attributes.Append(guidone);
                                        onenode.Attributes.Append(zlmc1);
                                        onenode.AppendChild(guid1);
                                        xmlnodestring += onenode.OuterXml;
                                    }
                                    else if ((bb.JSGC_FileType ?? "").Contains("B0"))
                                    {
                                        XmlDocument itemdoc = new XmlDocument();
                                        XmlNode onenode = itemdoc.CreateElement("QTQK");
                                        XmlAttribute zlmc1 = itemdoc.CreateAttribute("ZLMC");
                                        zlmc1.Value = bb.FileName;
                                        XmlNode guid1 = itemdoc.CreateElement("Guid");
                                        XmlAttribute guidone = itemdoc.CreateAttribute("Guid");
                                        guidone.Value = bb.FileGuid;
                                        guid1.Attributes.Append(guidone);
                                        onenode.Attributes.Append(zlmc1);
                                        onenode.AppendChild(guid1);
                                        xmlnodestring += onenode.OuterXml;
                                    }
                                    this.tattach = bb;
                                }
                            }
                        }
                    }
                }
                // flag is only set by the grouped branch, so flat lists continue to the last row
                // and collect every ticked file.
                if (flag) break;
            }
            // Groups the collected files by the first two characters of JSGC_FileType, each key
            // mapped to its Row_ID values joined with trailing commas. Example: types "A01"
            // (Row_ID 5), "A03" (9) and "B71" (2) give A0 → "5,9," and B7 → "2,"; a null or empty
            // type is grouped under the empty key, while a one-character type makes Substring
            // throw.
            foreach (FileAttach vv in FileDictionary.Values)
            {
                string vva = vv.JSGC_FileType ?? "";
                if (vva != null && vva != "")
                {
                    vva = vva.Substring(0, 2);
                }
                string vvva = "";
                if (LinkDictionary.TryGetValue(vva, out vvva))
                {
                    LinkDictionary[vva] = vvva + vv.Row_ID+",";
                }
                else
                {
                    LinkDictionary.Add(vva, vv.Row_ID+",");
                }
            }
            // The base address ends with '?'; each group adds key=ids& with its trailing comma
            // removed, and the final character is cut afterwards. Continuing the example: base +
            // "A0=5,9&B7=2", in dictionary order. With no ticked files only the '?' is cut.
            string redirecturl = "Http://gcjy.njzwfw.gov.cn/EpointWebService/ShowZiLiao.aspx?";
            foreach (KeyValuePair<string, string> item in LinkDictionary)
            {
                redirecturl = redirecturl + item.Key + "=" + item.Value.Substring(0, item.Value.Length - 1) + "&";
            }
            
            redirecturl = redirecturl.Substring(0, redirecturl.Length - 1);
            PictureUrl = redirecturl;
            // The link becomes the key of the new pair, so ticking the same files again overwrites
            // the earlier fragment; WriteXmlDictory then saves every pair to disk.
            AddToDictionary(PictureUrl, xmlnodestring);
            WriteXmlDictory();
        }

        /// <summary>
        /// Finds the next row, from icurrentrow down, with a text cell containing strkey, scrolls
        /// to it and stores its index; at the end of the grid it resets icurrentrow to -1 and
        /// returns false. IndexOf here is culture-sensitive and case-sensitive, so an empty key
        /// matches the first row with any non-null text cell.
        /// </summary>
        public bool Search(string strkey)
        {
            for (int i = icurrentrow; i < XinXiTable.RowCount; ++i)
            {
                for (int j = 0; j < XinXiTable.ColumnCount; ++j)
                {
                    // Only text-box cells with a value are read; the break at the first button
                    // cell below stops the scan before the hidden column, whose text-box cells
                    // hold record objects that would fail the string cast.
                    if(XinXiTable[j,i].GetType()==typeof(DataGridViewTextBoxCell)&&XinXiTable[j,i].Value!=null){
                        string oo = (string)XinXiTable[j, i].Value;
                        if (oo != null && oo.IndexOf(strkey) >= 0)
                        {
                            // Scrolling puts the match at the top; the Refresh makes Paint colour
                            // icurrentrow yellow.
                            icurrentrow = i;
                            this.XinXiTable.FirstDisplayedScrollingRowIndex = i;
                            this.XinXiTable.Focus();
                            this.XinXiTable.Refresh();
                            return true;
                        }
                    }
                    if(XinXiTable[j,i].GetType()==typeof(DataGridViewButtonCell)){
                        break;
                    }
                }
            }
            // Resetting to -1 makes the next Next button or Return start again from row 0.
            icurrentrow = -1;
            return false;
        }

        /// <summary>
        /// Resumes one row below the last match; after a failed search icurrentrow is -1, so this
        /// restarts from row 0. Example: a hit at row 3 makes the next click search from row 4.
        /// </summary>
        private void NextStepBt_Click(object sender, EventArgs e)
        {
            icurrentrow++;
            Search(InputTB.Text);
        }

        /// <summary>
        /// Shared by the text box, grid and form. F2, or Return when no search is active, starts
        /// from the top; F3, or Return afterwards, continues below the last hit. Example: the first
        /// Return finds row 3, the second searches from row 4.
        /// </summary>
        private void XinXiTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2 ||(e.KeyCode== Keys.Return&&icurrentrow==-1))
            {
                icurrentrow = 0;
                Search(InputTB.Text);
                return;
            }
            if(e.KeyCode== Keys.F3||e.KeyCode == Keys.Return){
                icurrentrow++;
                Search(InputTB.Text);
            }
        }

        private void XinXiKu_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Commits a checkbox edit as soon as it is toggled, so CellValueChanged fires on the click
        /// itself rather than when the cell loses focus.
        /// </summary>
        private void XinXiTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.XinXiTable.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell))
            {
                XinXiTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Keeps ticks consistent with the group layout. Ticking a header unticks every other row
        /// in the grid and ticks its attachment rows down to the next header; unticking a header
        /// unticks everything; ticking an attachment ticks its header if needed. Unticking an
        /// attachment changes nothing else, and in flat lists, where no row has a Tag, each tick
        /// stays independent.
        /// </summary>
        private void XinXiTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the change to the cell the user is editing is handled; the assignments below
            // also raise this event for other rows, which fail this test, so they do not cascade.
            if (XinXiTable.CurrentCell != null && e.RowIndex == XinXiTable.CurrentCell.RowIndex && e.ColumnIndex == XinXiTable.CurrentCell.ColumnIndex && this.XinXiTable.CurrentCell.GetType() == typeof(DataGridViewCheckBoxCell))
            {
                if (XinXiTable.CurrentCell.Tag!=null && (int)XinXiTable.CurrentCell.Tag == 1)
                {
                    if (XinXiTable.CurrentCell.Value != null && (bool)XinXiTable.CurrentCell.Value == true)
                    {
                        for (int i = 0; i < XinXiTable.RowCount; ++i)
                        {
                            if (i != e.RowIndex)
                            {
                                // Clearing every other row includes other groups' headers and
                                // files, which limits the selection to one group.
                                XinXiTable[0, i].Value = false;
                            }
                        }

                        // Stops at the next row whose checkbox has a Tag, which only header rows
                        // have.
                        for (int j = e.RowIndex + 1; j < XinXiTable.RowCount; ++j)
                        {
                            if (XinXiTable[0, j].Tag != null)
                            {
                                break;
                            }
                            else
                            {
                                XinXiTable[0, j].Value = true;
                            }
                        }
                    }
                    else if(XinXiTable.CurrentCell.Value != null && (bool)XinXiTable.CurrentCell.Value == false)
                    {
                        for (int i = 0; i < XinXiTable.RowCount; ++i)
                        {
                            XinXiTable[0, i].Value = false;
                        }
                    }
                }
                else
                {
                    if (XinXiTable.CurrentCell.Value != null && (bool)XinXiTable.CurrentCell.Value == true)
                    {
                        // Walks up from the ticked row to the nearest header and ticks it if it is
                        // unticked; that change is not on the current cell, so it does not tick
                        // the header's other files.
                        for (int i = e.RowIndex; i >= 0; --i)
                        {
                            if (XinXiTable[0, i].Tag != null)
                            {
                                if (XinXiTable[0, i].Value != null && (bool)XinXiTable[0, i].Value == false)
                                {
                                        XinXiTable[0, i].Value = true;
                                        break;
                                }
                                if (XinXiTable[0, i].Value != null && (bool)XinXiTable[0, i].Value == true)
                                {
                                        break;
                                }
                            }

                        }
                    }
                }
            }
        }
    }
}
