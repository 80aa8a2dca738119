/*
 * Shows a bill-of-quantities XML file as a tree of work units and, for the chosen unit, a grid of
 * header and detail rows in which detail rows can be ticked; the ticks are kept in a second XML
 * file. The constructor loads the selections file, then ShowQdToCzcTable loads the bill file,
 * fills the tree and selects its first node, which fills the grid through AfterSelect. SaveseledQd
 * writes the ticked rows of the unit on screen back to the selections file before each tree
 * selection change and on OK. strdwgcno and strdwgcmc name the unit currently in the grid and link
 * filling to saving.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using CzcTable;
using System.Drawing;
using System.Data;
using System.IO;

namespace BelleTix
{
    /// <summary>
    /// 查看其它标段清单
    /// </summary>
    public partial class SelQd : Form
    {
        #region 常量定义
      /// <summary>
        /// int类型常量
        /// </summary>
        public const int ITYPE_INT = 0;

        /// <summary>
        /// double类型常量
        /// </summary>
        public const int ITYPE_DOUBLE = 1;

        /// <summary>
        /// string类型常量
        /// </summary>
        public const int ITYPE_STRING = 2;

        /// <summary>
        /// bool类型常量
        /// </summary>
        public const int ITYPE_BOOL = 3;

        /// <summary>
        /// combox类型常量
        /// </summary>
        public const int ITYPE_COMBOX = 4;

        /// <summary>
        /// 图片类型常量
        /// </summary>
        public const int ITYPE_IMAGE = 5;

        /// <summary>
        /// 日期类型常量
        /// </summary>
        public const int ITYPE_DATE = 6;

        /// <summary>
        /// 货币类型常量
        /// </summary>
        public const int ITYPE_MONEY = 7;

        /// <summary>
        /// 加/减类型常量
        /// </summary>
        public const int ITYPE_UPDOWN = 8;

        /// <summary>
        /// 标题类型常量
        /// </summary>
        public const int ITYPE_CAPTION = 9;

        /// <summary>
        /// 列表框类型常量
        /// </summary>
        public const int ITYPE_LISTBOX = 10;

        /// <summary>
        /// 按钮类型常量
        /// </summary>
        public const int ITYPE_BUTTON = 11;

        #endregion
        
        #region 本地变量定义
        /// <summary>
        /// Navigator over xmd, created in ShowQdToCzcTable; DwgcTV_AfterSelect needs it to find the
        /// unit node, so the tree must only be used after ShowQdToCzcTable has run.
        /// </summary>
        private XPathNavigator xnav;
        private string strgclqdpath = "";//工程量清单path
        private string strseldqdpath = "";//选择的其它工程量清单path
        private System.Drawing.Color cellbackcolor = System.Drawing.Color.FromArgb(248, 248, 248);//淡灰色
        private System.Drawing.Color selbackcolor = System.Drawing.Color.FromArgb(77, 174, 251);//选择的其它工程量清单背景颜色

        /// <summary>
        /// Folder of the running executable; the window icon is looked up under its Picture
        /// subfolder.
        /// </summary>
        public string exepath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

        /// <summary>
        /// xmd holds the bill file and is only read; SelQdxmd holds the selections, is loaded once
        /// in initselqd and is rewritten to disk by every SaveseledQd.
        /// </summary>
        XmlDocument xmd = new XmlDocument();
        XmlDocument SelQdxmd = new XmlDocument();

        /// <summary>
        /// Number and name of the unit shown in the grid, set by DisplayDwgcQd. They still hold the
        /// outgoing unit when BeforeSelect saves, which is why saving before the switch records the
        /// right unit.
        /// </summary>
        private string strdwgcno = "";
        private string strdwgcmc = "";

        /// <summary>
        /// Starts false so the form cannot close until ShowQdToCzcTable finishes.
        /// </summary>
        private bool bcanclose;
        #endregion
        /// <summary>
        /// The style colours set here replace those from InitializeComponent, so they must come
        /// after it; both paths must be stored before initselqd reads strseldqdpath.
        /// </summary>
        public SelQd(string pstrgclqdpath,string pstrseldqdpath)
        {
            InitializeComponent();
            string iconpath = exepath + "\\Picture\\Caption.ico";
            if (System.IO.File.Exists(iconpath))    //图标文件存在的场合
            {
                Icon cIcon = new Icon(iconpath);
                this.Icon = cIcon;
            }

            this.Qdtable.ColumnHeadersDefaultCellStyle.BackColor = cellbackcolor;//淡灰色
            this.Qdtable.RowHeadersDefaultCellStyle.BackColor = cellbackcolor;//淡灰色
            this.Qdtable.DefaultCellStyle.SelectionBackColor = selbackcolor;

            strgclqdpath = pstrgclqdpath;
            strseldqdpath = pstrseldqdpath;
            this.PBar.Visible = false;//进度条栏的显示设定

            initselqd();

            this.MessageLB.Text = "";
        }
        /// <summary>
        /// Images 4 and 5 become the tree's normal and selected icons only when the list holds more
        /// than five images; otherwise the tree keeps its default indexes.
        /// </summary>
        public void SetImageList(ImageList ilist)
        {
            Qdtable.imagelist = ilist;
            DwgcTV.ImageList = ilist;
            if (ilist.Images.Count > 5)
            {
                DwgcTV.ImageIndex = 4;
                DwgcTV.SelectedImageIndex = 5;
            }
        }

        /// <summary>
        /// When the selections file does not exist, SelQdxmd stays empty and SaveseledQd later
        /// creates the SeledQd root. External references are not resolved because XmlResolver is
        /// null. A malformed file makes Load throw out of the constructor.
        /// </summary>
        private void initselqd()
        {
            if (!File.Exists(strseldqdpath))
            {
                return;
            }
            SelQdxmd.XmlResolver = null;
            SelQdxmd.Load(strseldqdpath);
            XmlElement root = SelQdxmd.DocumentElement;
            if (root == null)
            {
                root = SelQdxmd.CreateElement("SeledQd");
                SelQdxmd.AppendChild(root);
            }
        }

        /// <summary>
        /// Cancels every close, including the one caused by the buttons' DialogResult, while
        /// bcanclose is false.
        /// </summary>
        private void SelQd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!bcanclose)
            {
                e.Cancel = true;
            }
        }


        /// <summary>
        /// With no unit selected nothing is saved; the Yes DialogResult still closes the form once
        /// bcanclose is true.
        /// </summary>
        private void OKBt_Click(object sender, EventArgs e)
        {
            if (DwgcTV.SelectedNode == null)
            {
                return;
            }
            SaveseledQd();
        }

        /// <summary>
        /// Unit elements are Gcxx by default and Dwgcxx when Globalspace.Qdgf is the 2013 format. A
        /// load or parse error is shown in a message box and the method still returns true; only a
        /// null iterator gives false. bcanclose is set in finally, so the form becomes closable on
        /// every path.
        /// </summary>
        public bool ShowQdToCzcTable()
        {
            bcanclose = false;
            try
            {
                xmd.XmlResolver = null;
                xmd.Load(strgclqdpath);
                xnav = xmd.CreateNavigator();
                XPathNodeIterator xit = xnav.Evaluate("//Gcxx") as XPathNodeIterator;//2002版
                if (Globalspace.Qdgf == "2013清单")
                {
                    xit = xnav.Evaluate("//Dwgcxx") as XPathNodeIterator;
                }
                if (xit == null)
                {
                    return false;
                }
                while (xit.MoveNext())//显示单位工程信息
                {
                    XPathNavigator gcxxnav = xit.Current;
                    this.DisplayDwgcxx(gcxxnav);
                }
                // Setting SelectedNode raises BeforeSelect, which saves nothing because no node
                // was selected yet, then AfterSelect, which fills the grid.
                if (DwgcTV.Nodes.Count > 0)//选择第一项
                {
                    DwgcTV.SelectedNode = DwgcTV.Nodes[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                bcanclose = true;
            }
            return true;
        }

        /// <summary>
        /// The count of every QdBt and Qdmx under Qdxm sets both the progress maximum and the row
        /// count. Example: 3 QdBt with 4 Qdmx each plus 2 direct Qdmx gives ri = 17, so 19 rows and
        /// a bar running to 17. Children of Qdxm are then walked in document order, each QdBt
        /// followed by its own Qdmx; other element names are skipped. irow starts at -1 and each
        /// display call advances it by one.
        /// </summary>
        public void DisplayDwgcQd(XPathNavigator gcxxnode)
        {
            XPathNodeIterator nodes = gcxxnode.Evaluate(@"Qdxm/QdBt|Qdxm/Qdmx|Qdxm/QdBt/Qdmx") as XPathNodeIterator;

            int ri = 0;
            if (nodes != null)
            {
                ri = nodes.Count;
            }
            int irow = -1;

            Qdtable.SetAddandMinusPicture(2, 3);
            // The previous unit's rows are cleared before the table is resized for this unit.
            Qdtable.SetRows(0);
            this.Qdtable.Rows.Clear();
            this.PBar.Maximum = ri;
            this.PBar.Visible = true;
            // Starts at 1, or 0 when the unit has no rows, so the bar never starts above its
            // maximum.
            this.PBar.Value = Math.Min(1, ri);
            Qdtable.SetRows(ri + 2);

            // Must be set before any DisplayQdmx call, because DisplayQdmx looks up earlier ticks
            // by this unit number.
            strdwgcno = GetAttributeValue(gcxxnode, "Dwgcbh");
            strdwgcmc = GetAttributeValue(gcxxnode, "Dwgcmc");
            MessageLB.Text = "正在打开单位工程'" + strdwgcmc + "'...";
            Application.DoEvents();

            XPathNodeIterator nodesit = gcxxnode.Select("Qdxm/*");
            while (nodesit.MoveNext())
            {
                XPathNavigator nav = nodesit.Current;
                if (nav.LocalName == "QdBt")
                {
                    // Guards keep Value from passing Maximum in case the walk meets more rows than
                    // the count.
                    if (PBar.Value < PBar.Maximum)
                    {
                        PBar.Value = PBar.Value + 1;
                    }
                    this.DisplayQdbt(nav, ref irow);
                    Application.DoEvents();
                    XPathNodeIterator cit = nav.Select("Qdmx");
                    while (cit.MoveNext())
                    {
                        XPathNavigator cnav = cit.Current;
                        if (PBar.Value < PBar.Maximum)
                        {
                            PBar.Value = PBar.Value + 1;
                        }
                        this.DisplayQdmx(cnav, ref irow);
                    }
                }
                else if (nav.LocalName == "Qdmx")
                {
                    if (PBar.Value < PBar.Maximum)
                    {
                        PBar.Value = PBar.Value + 1;
                    }
                    this.DisplayQdmx(nav, ref irow);
                    Application.DoEvents();
                }
            }
            MessageLB.Text = "";
            this.PBar.Visible = false;
        }

        /// <summary>
        /// Adds one tree node per unit with text "number-name"; its Tag carries the same pair so
        /// AfterSelect can find the element again. Missing attributes give empty parts.
        /// </summary>
        public void DisplayDwgcxx(XPathNavigator Gcxx)
        {
            string dwgcbh = this.GetAttributeValue(Gcxx, "Dwgcbh");
            string dwgcmc = this.GetAttributeValue(Gcxx, "Dwgcmc");
            TreeNode tn = DwgcTV.Nodes.Add(dwgcbh + "-" + dwgcmc);
            gcinfo gk = new gcinfo();
            gk.strdwgcmc = dwgcmc;
            gk.strdwgcno = dwgcbh;
            tn.Tag = gk;
        }

        /// <summary>
        /// Header row: sequence in column 0 and name in column 2, all cells read-only. No checkbox
        /// is set, so SaveseledQd never saves it. When irow passes RowCount - 2 the table grows to
        /// irow + 10; for example RowCount 19 and irow 18 gives 17 &lt; 18, so SetRows(28).
        /// </summary>
        public void DisplayQdbt(XPathNavigator QdBt, ref int irow)
        {
            irow++;
            if (Qdtable.RowCount - 2 < irow)
            {
                Qdtable.SetRows(irow + ITYPE_LISTBOX);
            }
            string[] Qdbtatt = { "Xh", "Mc" };
            string[] Qdbtatv = new string[Qdbtatt.Length];
            for (int i = 0; i < Qdbtatt.Length; i++)
            {
                Qdbtatv[i] = GetAttributeValue(QdBt, Qdbtatt[i]);
            }
            for (int i = 0; i < Qdtable.ColumnCount; i++)
            {
                Qdtable.SetCellReadOnly(i, irow, true);
            }
            Qdtable.SetCellString(0, irow, Qdbtatv[0]);
            Qdtable.SetCellString(2, irow, Qdbtatv[1]);
        }

        /// <summary>
        /// Detail row: the six attributes fill columns 0 to 5 in array order and column 6 becomes a
        /// checkbox. The row starts ticked and coloured selbackcolor when the selections file holds
        /// an OtherQDDetail for this unit whose QingDanNo equals the row's Qdbm, the same column 1
        /// value SaveseledQd writes.
        /// </summary>
        public void DisplayQdmx(XPathNavigator Qdmx, ref int irow)
        {
            irow++;
            if (Qdtable.RowCount - 2 < irow)
            {
                Qdtable.SetRows(irow + ITYPE_LISTBOX);
            }
            string[] Qdmxatt = { "Xh", "Qdbm", "Mc", "Xmtz", "Dw", "Sl" };
            string[] Qdmxatv = new string[Qdmxatt.Length];
            for (int i = 0; i < Qdmxatt.Length; i++)
            {
                Qdmxatv[i] = GetAttributeValue(Qdmx, Qdmxatt[i]);
            }
            for (int i = 0; i < Qdtable.ColumnCount; i++)
            {
                Qdtable.SetCellReadOnly(i, irow, true);
            }
            for (int i = 0; i < Qdmxatt.Length; i++)
            {
                Qdtable.SetCellString(i, irow, Qdmxatv[i]);
            }

            Qdtable.SetCellType(6, irow, SelQd.ITYPE_BOOL);
            Qdtable.SetCellDisplaystring(6, irow, "选择", false);
            if (SelQdxmd.SelectSingleNode("SeledQd/Dwgc[@dwgcno='" + strdwgcno + "']/OtherQDDetail[@QingDanNo='" + Qdmxatv[1] + "']") != null)
            {
                Qdtable.SetCellChecked(6, irow, true);
                int colcount = Qdtable.ColumnCount;
                for (int i = 0; i < colcount; i++)
                {
                    Qdtable.SetCellDisAbleReadOnlyColor(i, irow, true);
                    Qdtable[i, irow].Style.BackColor = selbackcolor;
                }
            }
        }

        /// <summary>
        /// Reads the attribute without namespace; an absent attribute gives "".
        /// </summary>
        public string GetAttributeValue(XPathNavigator nav, string attrname)
        {
            string strv = nav.GetAttribute(attrname, "");
            if (strv != null)
            {
                return strv;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Finds or creates the Dwgc element of the unit on screen and rebuilds it from the grid. A
        /// row is saved only when column 6 is a checkbox, it is ticked and column 1 holds a code.
        /// The whole selections document is then written as UTF-8 to strseldqdpath.
        /// </summary>
        private void SaveseledQd()
        {
            MessageLB.Text = "正在保存在单位工程'" + strdwgcmc + "'中选择的信息...";
            Application.DoEvents();
            XmlElement dwgcel = SelQdxmd.SelectSingleNode("SeledQd/Dwgc[@dwgcno='" + strdwgcno + "']") as XmlElement;
            if (dwgcel == null)
            {
                XmlNode root = SelQdxmd.SelectSingleNode("SeledQd");
                if (root == null)
                {
                    root = SelQdxmd.CreateElement("SeledQd");
                    SelQdxmd.AppendChild(root);
                }
                dwgcel=SelQdxmd.CreateElement("Dwgc");
                root.AppendChild(dwgcel);
            }
            // RemoveAll drops children and attributes alike, so the element ends up with exactly
            // the rows ticked now and its attributes must be set again.
            dwgcel.RemoveAll();
            dwgcel.SetAttribute("dwgcno", strdwgcno);
            dwgcel.SetAttribute("dwgcmc", strdwgcmc);
            for (int i = 0; i < Qdtable.RowCount; i++)
            {
                int itype = Qdtable.GetCellType(6, i);
                if ((itype == SelQd.ITYPE_BOOL) && (Qdtable.GetCellChecked(6, i) == true) && (Qdtable.GetCellString(1, i) != "" && Qdtable.GetCellString(1, i) != null))
                {
                    XmlElement el = SelQdxmd.CreateElement("OtherQDDetail");
                    el.SetAttribute("dwgcno", strdwgcno);
                    el.SetAttribute("dwgcmc", strdwgcmc);
                    el.SetAttribute("QingDanNo", Qdtable.GetCellString(1, i));
                    dwgcel.AppendChild(el);
                }
            }

            System.Xml.XmlTextWriter textWriter = new System.Xml.XmlTextWriter(strseldqdpath, System.Text.Encoding.UTF8);
            SelQdxmd.Save(textWriter);
            textWriter.Close();
            MessageLB.Text = "";
        }

        /// <summary>
        /// The unit element is found again by its Dwgcbh value from the node's gcinfo Tag, using
        /// the same element name choice as ShowQdToCzcTable; the first match is shown.
        /// </summary>
        private void DwgcTV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = DwgcTV.SelectedNode;
            if (tn == null)
            {
                return;
            }
            if (tn.Tag != null)
            {
                gcinfo rk = tn.Tag as gcinfo;
                string xpath = "//Gcxx[@Dwgcbh='" + rk.strdwgcno + "']";
                if (Globalspace.Qdgf == "2013清单")
                {
                    xpath = "//Dwgcxx[@Dwgcbh='" + rk.strdwgcno + "']";
                }
                XPathNavigator gcxxnode = xnav.SelectSingleNode(xpath);
                this.DisplayDwgcQd(gcxxnode);
            }
        }

        /// <summary>
        /// The table has already changed the clicked cell, so the new state is copied to every
        /// other selected row that has a checkbox in that column. Ticking also paints each of those
        /// rows with selbackcolor; unticking only turns off their read-only colour flag.
        /// </summary>
        private void Qdtable_ONCzcCheckBoxClick(int col, int row)
        {
            int colcount = Qdtable.ColumnCount;
            if (Qdtable.GetCellChecked(col, row) == true)
            {
                foreach (DataGridViewRow rw in Qdtable.SelectedRows)
                {
                    int itype = Qdtable.GetCellType(col, rw.Index);
                    if (itype == ITYPE_BOOL)
                    {
                        if (row != rw.Index)
                        {
                            Qdtable.SetCellChecked(col, rw.Index, true);
                        }
                        for (int i = 0; i < colcount; i++)
                        {
                            Qdtable.SetCellDisAbleReadOnlyColor(i, rw.Index, true);
                            Qdtable[i, rw.Index].Style.BackColor = selbackcolor;
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow rw in Qdtable.SelectedRows)
                {
                    int itype = Qdtable.GetCellType(col, rw.Index);
                    if (itype == ITYPE_BOOL)
                    {
                        if (row != rw.Index)
                        {
                            Qdtable.SetCellChecked(col, rw.Index, false);
                        }
                        for (int i = 0; i < colcount; i++)
                        {
                            Qdtable.SetCellDisAbleReadOnlyColor(i, rw.Index, false);
                        }
                    }
                }
            }
        }

        private void Qdtable_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Runs before SelectedNode and strdwgcno change, so the outgoing unit's ticks are saved
        /// before the grid is refilled.
        /// </summary>
        private void DwgcTV_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (DwgcTV.SelectedNode == null)
            {
                return;
            }
            SaveseledQd();
        }

        private void statusStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void CancelBt_Click(object sender, EventArgs e)
        {
        }
    }
    /// <summary>
    /// Tag payload of each tree node: unit number and name from the bill file.
    /// </summary>
    class gcinfo
    {
        public string strdwgcno;
        public string strdwgcmc;
    }
}
