/*
 * Lets the user edit the fee and tax rate rows (Gfsj) and the site safety rates (Csxm1Mx elements
 * with Xmlb 1, 1.1, 1.2 or 1.3) of the project XML file named by strxml. On load the file is
 * copied to temp.xml in the same folder, a tree gets one node per project element with two child
 * nodes, and missing or empty Gfsj sections are filled from the GFSJ.xml template next to the
 * executable. Selecting a tree node reloads temp.xml and fills one of two grids that share the
 * same position. Before each selection change, Save writes the grid being left back into temp.xml
 * by way of temp1.xml. The OK button saves once more, copies temp.xml over strxml and deletes
 * temp.xml. Each project node keeps its XPath in ToolTipText, and both display and save read it
 * from there.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;

namespace BelleTix
{
    public partial class ChangeFeilv : Form
    {
        /// <summary>
        /// Replaces the designer icon with Picture\Caption.ico under the executable's folder when
        /// that file exists; otherwise the designer icon stays.
        /// </summary>
        public ChangeFeilv()
        {
            InitializeComponent();


            this.MaximizeBox = false;
            this.MinimizeBox = false;
            string filename = exepath + @"\Picture\Caption.ico";
            if (File.Exists(filename))
            {
                Icon testIcon = new Icon(filename);
                this.Icon = testIcon;

            }
        }
        /// <summary>
        /// strxml must be set before the form is shown; if it names no existing file, only
        /// ExpandAll runs and the tree stays empty.
        /// </summary>
        private void ChangeFeilv_Load(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(strxml))
            {
                // The working copy sits beside the project file, and the overwrite flag replaces
                // any temp.xml left behind earlier.
                tempxml = Path.GetDirectoryName(strxml) + "\\temp.xml";
                System.IO.File.Copy(strxml, tempxml, true);
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external resources such as a DTD are not fetched while the
                // document loads.
                xmldoc.XmlResolver = null;
                xmldoc.Load(tempxml);
                // Project elements are Gcxx by default, or Dwgcxx when Globalspace.Qdgf equals
                // "2013清单".
                XmlNodeList nl = xmldoc.SelectNodes("//Gcxx");
                if (Globalspace.Qdgf == "2013清单")
                {
                    nl = xmldoc.SelectNodes("//Dwgcxx");
                }
                foreach (XmlNode node in nl)
                {
                    // The display name comes from Gcmc, then from Dwgcmc, and "未知工程" is used when
                    // neither attribute exists.
                    XmlNode Gcmcattr = node.Attributes.GetNamedItem("Gcmc");
                    if (Gcmcattr == null)
                    {
                        Gcmcattr = node.Attributes.GetNamedItem("Dwgcmc");
                    }
                    XmlNode Dwgcbhattr = node.Attributes.GetNamedItem("Dwgcbh");
                    string nodename = "";
                    if (Gcmcattr != null)
                    {
                        nodename = Gcmcattr.Value;
                    }
                    else
                    {
                        nodename = "未知工程";
                    }
                    XmlTextWriter writer;
                    // Only elements with a Dwgcbh attribute get a tree node. Without it the
                    // element is skipped, but the document is still written below.
                    if (Dwgcbhattr != null)
                    {
                        nodename += Dwgcbhattr.Value;
                        // For example, Dwgcbh "01" gives "//Gcxx[@Dwgcbh='01']", and the code
                        // number is also appended to the node text.
                        string xpath = "//Gcxx[@Dwgcbh='" + Dwgcbhattr.Value + "']";
                        if (Globalspace.Qdgf == "2013清单")
                        {
                            xpath = "//Dwgcxx[@Dwgcbh='" + Dwgcbhattr.Value + "']";
                        }
                        // Because the expression starts with "//", the search runs from the
                        // document root and not only under node. If two elements share a Dwgcbh,
                        // the first one in document order is used.
                        XmlNode GfsjNode = node.SelectSingleNode(xpath + "//Gfsj");
                        TreeNode projectNode = this.GcxxTV.Nodes.Add(nodename);
                        // The XPath stored here is what AfterSelect, Save and their helpers read
                        // back from the parent node.
                        projectNode.ToolTipText = xpath;
                        projectNode.Nodes.Add("规费税金");
                        projectNode.Nodes.Add("现场安全文明施工");
                        // With no Gfsj at all, a deep copy of the template's Gfsj is imported into
                        // this document and inserted into node just before the Qdxm element.
                        if (GfsjNode == null)
                        {
                            string filename = exepath + @"\GFSJ.xml";
                            XmlDocument gfsjxml = new XmlDocument();
                            if (File.Exists(filename))
                            {
                                gfsjxml.Load(filename);
                                XmlNode importnode = gfsjxml.SelectSingleNode("//Gfsj");
                                XmlNode newnote = xmldoc.ImportNode(importnode, true);
                                XmlNode xmlQdxm = xmldoc.SelectSingleNode(xpath + "//Qdxm");
                                if (xmlQdxm != null)
                                {
                                    node.InsertBefore(newnote, xmlQdxm);
                                }
                                else
                                {
                                    MessageBox.Show("没有找到清单项目");
                                }
                            }
                            else
                            {
                                MessageBox.Show(filename + "不存在");
                            }

                        }
                        else 
                        {
                            // An existing Gfsj with no children is swapped for the template copy,
                            // and a filled one is left unchanged.
                            if (!GfsjNode.HasChildNodes)
                            {
                                string filename = exepath + @"\GFSJ.xml";
                                XmlDocument gfsjxml = new XmlDocument();
                                if (File.Exists(filename))
                                {
                                    gfsjxml.Load(filename);
                                    XmlNode importnode = gfsjxml.SelectSingleNode("//Gfsj");
                                    XmlNode newnote = xmldoc.ImportNode(importnode, true);
                                    node.ReplaceChild(newnote, GfsjNode);

                                }
                                else
                                {
                                    MessageBox.Show(filename + "不存在");
                                }  
                            }
                        }

                    }
                    // The whole document is rewritten to tempxml in UTF-8 after each project
                    // element, so the last write contains every insertion.
                    writer = new XmlTextWriter(tempxml, Encoding.UTF8);
                    xmldoc.Save(writer);
                    writer.Close();

                }
                // No node is selected yet, so the Save started by BeforeSelect returns at once,
                // and AfterSelect then shows the first project's Gfsj grid.
                if (this.GcxxTV.Nodes.Count > 0)
                {
                    this.GcxxTV.SelectedNode = this.GcxxTV.Nodes[0];
                }
            }
            this.GcxxTV.ExpandAll();
        }
        /// <summary>
        /// Full path of the project XML file, set by the caller; the OK button overwrites it.
        /// </summary>
        public string strxml = "";
        /// <summary>
        /// Working copy that every display and save step loads and writes, set in ChangeFeilv_Load.
        /// </summary>
        public string tempxml = "";
        /// <summary>
        /// Folder of the running executable; the icon and the GFSJ.xml template are looked up here.
        /// </summary>
        public string exepath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
        #region 工程信息
        /// <summary>
        /// Adds one FeiLvCell row per child of Gfsjnode. The attributes Xh, Mc, Qfjs, Jsjc, Je, Fl
        /// and Fyxlb map in that order to the seven grid columns, and a missing attribute gives an
        /// empty cell. The safety grid is hidden because both grids occupy the same place.
        /// </summary>
        public void DisplayGfsj(XmlNode Gfsjnode)
        {
            if (Gfsjnode == null) return;
            XmlNodeList nl = Gfsjnode.ChildNodes;
            FeiLvCell.MultiSelect = false;
            this.FeiLvCell.Rows.Clear();
            this.AqCell.Visible = false;
            this.FeiLvCell.Visible = true;
            foreach (XmlNode sbnode in nl)
            {
                XmlNode Xhattr = sbnode.Attributes.GetNamedItem("Xh");
                XmlNode Mcattr = sbnode.Attributes.GetNamedItem("Mc");
                XmlNode Qfjsattr = sbnode.Attributes.GetNamedItem("Qfjs");
                XmlNode Jsjcattr = sbnode.Attributes.GetNamedItem("Jsjc");
                XmlNode Jeattr = sbnode.Attributes.GetNamedItem("Je");
                XmlNode Flattr = sbnode.Attributes.GetNamedItem("Fl");
                XmlNode Fyxlbattr = sbnode.Attributes.GetNamedItem("Fyxlb");
                string xh = "";
                if (Xhattr != null)
                {
                    xh = Xhattr.Value;
                }
                string mc = "";
                if (Mcattr != null)
                {
                    mc = Mcattr.Value;
                }
                string qfjs = "";
                if (Qfjsattr != null)
                {
                    qfjs = Qfjsattr.Value;
                }
                string jsjc = "";
                if (Jsjcattr != null)
                {
                    jsjc = Jsjcattr.Value;
                }
                string je = "";
                if (Jeattr != null)
                {
                    je = Jeattr.Value;
                }
                string fl = "";
                if (Flattr != null)
                {
                    fl = Flattr.Value;
                }
                string fyxlb = "";
                if (Fyxlbattr != null)
                {
                    fyxlb = Fyxlbattr.Value;
                }
                string[] sb = { xh, mc, qfjs, jsjc, je, fl, fyxlb };
                this.FeiLvCell.Rows.Add(sb);
            }
        }
        #endregion
        #region 保存工程信息
        /// <summary>
        /// Builds a new Gfsj element from the grid rows and puts it in place of the old one in
        /// tempxml. Cells 0 to 6 follow the same order DisplayGfsj wrote them in, including hidden
        /// columns, so values the user cannot see come back unchanged.
        /// </summary>
        public void SaveGfsj(string xpath)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(tempxml);
            XmlNode nodegc = xmldoc.SelectSingleNode(xpath);
            XmlNode node1 = xmldoc.SelectSingleNode(xpath + "//Gfsj");
            XmlDocumentFragment xmldocf = xmldoc.CreateDocumentFragment();
            XmlElement gfsjelement = xmldoc.CreateElement("Gfsj");
            for (int i = 0; i < this.FeiLvCell.Rows.Count - 0; i++)
            {
                DataGridViewRow NewRow = this.FeiLvCell.Rows[i];

                // Rows whose first cell is blank are not written, so they disappear from the saved
                // Gfsj.
                if (NewRow != null && NewRow.Cells != null && NewRow.Cells.Count > 1 && NewRow.Cells[0] != null && NewRow.Cells[0].Value.ToString().Trim() != "")
                {
                    XmlElement gfsjmxelement = xmldoc.CreateElement("GfsjMx");
                    string xh = "";
                    if (NewRow.Cells[0] != null)
                    {
                        xh = NewRow.Cells[0].Value.ToString();
                    }
                    string mc = "";
                    if (NewRow.Cells[1] != null)
                    {
                        mc = NewRow.Cells[1].Value.ToString();
                    }
                    string qfjs = "";
                    if (NewRow.Cells[2] != null)
                    {
                        qfjs = NewRow.Cells[2].Value.ToString();
                    }
                    string jsjc = "";
                    if (NewRow.Cells[3] != null)
                    {
                        jsjc = NewRow.Cells[3].Value.ToString();
                    }
                    string je = "";
                    if (NewRow.Cells[4] != null)
                    {
                        je = NewRow.Cells[4].Value.ToString();
                    }
                    string fl = "";
                    if (NewRow.Cells[5] != null)
                    {
                        fl = NewRow.Cells[5].Value.ToString();
                    }
                    string fyxlb = "";
                    if (NewRow.Cells[6] != null)
                    {
                        fyxlb = NewRow.Cells[6].Value.ToString();
                    }
                    gfsjmxelement.SetAttribute("Xh", xh);
                    gfsjmxelement.SetAttribute("Mc", mc);
                    gfsjmxelement.SetAttribute("Qfjs", qfjs);
                    gfsjmxelement.SetAttribute("Jsjc", jsjc);
                    gfsjmxelement.SetAttribute("Je", je);
                    gfsjmxelement.SetAttribute("Fl", fl);
                    gfsjmxelement.SetAttribute("Fyxlb", fyxlb);
                    gfsjelement.AppendChild(gfsjmxelement);


                }
            }
            // If the project has no Gfsj yet, the new element goes before Qdxm. If there is no
            // Qdxm either, a message is shown, the rows are not stored, and the file is still
            // rewritten.
            if (node1 != null)
            {
                XmlElement ele = (XmlElement)node1;
                nodegc.ReplaceChild(gfsjelement, ele);
            }
            else
            {
                XmlNode xmlQdxm = xmldoc.SelectSingleNode(xpath + "//Qdxm");
                if (xmlQdxm != null)
                {
                    nodegc.InsertBefore(gfsjelement, xmlQdxm);

                }
                else
                {
                    MessageBox.Show("没有找到清单项目");
                }
            }
            // The document is written to temp1.xml first and then copied over tempxml.
            string filename1 = Path.GetDirectoryName(tempxml) + "\\temp1.xml";
            if (File.Exists(filename1))
            {
                File.Delete(filename1);
            }
            XmlTextWriter writer = new XmlTextWriter(filename1, Encoding.UTF8);
            xmldoc.Save(writer);
            writer.Close();
            if (File.Exists(filename1))
            {
                System.IO.File.Copy(filename1, tempxml, true);
            }

            TreeNode selnode = this.GcxxTV.SelectedNode;
        }
        #endregion

        private void Save_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The project node itself and its "规费税金" child both show the Gfsj grid, and the XPath is
        /// read from whichever of the two is the project node.
        /// </summary>
        private void GcxxTV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selnode = GcxxTV.SelectedNode;
            if (selnode == null)
            {
                return;
            }
            if (selnode.Text == "规费税金" || selnode.Parent == null)
            {
                string xpath = string.Empty;
                if (selnode.Parent != null)
                {
                    xpath = selnode.Parent.ToolTipText;
                }
                else
                {
                    xpath = selnode.ToolTipText;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(tempxml);
                XmlNode GfsjNode = xmldoc.SelectSingleNode(xpath + "//Gfsj");
                // The window title is replaced by "费率修改" followed by the selected node's text.
                this.Text = "费率修改" + selnode.Text;
                if (GfsjNode != null)
                {
                    DisplayGfsj(GfsjNode);
                }
                else
                {
                    // With no Gfsj in tempxml, the template rows are only shown. They reach the
                    // file when Save runs on the next selection change or when OK is clicked.
                    string filename = exepath + @"\GFSJ.xml";
                    XmlDocument gfsjxml = new XmlDocument();
                    if (File.Exists(filename))
                    {
                        gfsjxml.Load(filename);
                        XmlNode node1 = gfsjxml.SelectSingleNode("//Gfsj");
                        DisplayGfsj(node1);

                    }
                    else
                    {
                        MessageBox.Show(filename + "不存在");
                    }
                }
            }
            else if (selnode.Text == "现场安全文明施工")
            {
                // The safety grid gets the whole project element, and DisplayAqsg searches under
                // it.
                string gcxxpath = selnode.Parent.ToolTipText;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(tempxml);
                XmlNode GcxxNode = xmldoc.SelectSingleNode(gcxxpath);
                DisplayAqsg(GcxxNode);
            }

        }
        private void GcxxTV_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The OK button has DialogResult OK, so the form closes after this runs. The copy and the
        /// delete each have their own try, so the delete is still tried when the copy fails, and
        /// failures go only to BugTracking.LogException.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Save();
            if (File.Exists(tempxml))
            {
                try
                {
                    File.Copy(tempxml, strxml, true);

                }
                catch (Exception ex)
                {
                    BugTracking.LogException(ex);
                }
                try
                {
                    File.Delete(tempxml);
                }
                catch (Exception ex)
                {
                    BugTracking.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Uses the same node rules as GcxxTV_AfterSelect. It writes whichever grid belongs to the
        /// selected node into tempxml, and does nothing when no node is selected.
        /// </summary>
        public void Save()
        {
            TreeNode selnode = this.GcxxTV.SelectedNode;
            if (selnode == null)
            {
                return;
            }
            if (selnode.Text == "规费税金" || selnode.Parent == null)
            {
                string xpath = string.Empty;
                if (selnode.Parent != null)
                {
                    xpath = selnode.Parent.ToolTipText;
                }
                else
                {
                    xpath = selnode.ToolTipText;
                }
                SaveGfsj(xpath);
            }
            else if (selnode.Text == "现场安全文明施工")
            {
                string gcxxpath = selnode.Parent.ToolTipText;
                this.SaveAqsg(gcxxpath);
            }
        }

        /// <summary>
        /// During BeforeSelect the SelectedNode is still the node being left, so Save writes that
        /// node's grid to its own project before the next one loads.
        /// </summary>
        private void GcxxTV_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            Save();
        }
        #region 保存安全文明施工
        /// <summary>
        /// Changes only the Fl attribute of existing Csxm1Mx elements. For each row, the category
        /// in cell 3 picks the element, and the rate in cell 2 becomes its Fl. For example, the row
        /// ("1", name, "3.5", "1.2") sets Fl="3.5" on the first Csxm1Mx with Xmlb '1.2' under the
        /// project. Rows without a match are skipped, and the Xh and Mc cells are never written.
        /// </summary>
        public void SaveAqsg(string Gcxxpath)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.Load(tempxml);
                XmlNode nodegc = xmldoc.SelectSingleNode(Gcxxpath);
                foreach (DataGridViewRow NewRow in this.AqCell.Rows)
                {
                    string xh = "";
                    if (NewRow.Cells[0] != null)
                    {
                        xh = NewRow.Cells[0].Value.ToString();
                    }
                    string aqmc = "";
                    if (NewRow.Cells[1] != null)
                    {
                        aqmc = NewRow.Cells[1].Value.ToString();
                    }
                    string aqfl = "";
                    if (NewRow.Cells[2] != null)
                    {
                        aqfl = NewRow.Cells[2].Value.ToString();
                    }
                    string aqlb = "";
                    if (NewRow.Cells[3] != null)
                    {
                        aqlb = NewRow.Cells[3].Value.ToString();
                    }
                    XmlNode xmlcsfy = nodegc.SelectSingleNode(".//Csxm1Mx[@Xmlb='" + aqlb + "']");
                    if (xmlcsfy != null)
                    {
                        XmlNode flattr = xmlcsfy.Attributes.GetNamedItem("Fl");
                        if (flattr != null)
                        {
                            flattr.Value = aqfl;
                        }
                        else
                        {
                            // An element without Fl gets a new attribute, so every matched element
                            // carries the rate after saving.
                            XmlAttribute attr = xmldoc.CreateAttribute("Fl");
                            attr.Value = aqfl;
                            xmlcsfy.Attributes.Append(attr);
                        }

                    }
                }

                // Uses the same temp1.xml step as SaveGfsj, and any exception in this method is
                // logged, not shown.
                string filename1 = Path.GetDirectoryName(tempxml) + "\\temp1.xml";
                if (File.Exists(filename1))
                {
                    File.Delete(filename1);
                }
                XmlTextWriter writer = new XmlTextWriter(filename1, Encoding.UTF8);
                xmldoc.Save(writer);
                writer.Close();
                if (File.Exists(filename1))
                {
                    System.IO.File.Copy(filename1, tempxml, true);
                }
                TreeNode selnode = this.GcxxTV.SelectedNode;
            }
            catch (Exception ex)
            {
                BugTracking.LogException(ex);
            }
        }
        /// <summary>
        /// Lists every Csxm1Mx with Xmlb 1, 1.1, 1.2 or 1.3 below the project element, in document
        /// order, as rows of number, name, rate and category. The category cell is what SaveAqsg
        /// later uses to find each element again.
        /// </summary>
        public void DisplayAqsg(XmlNode Gcxxnode)
        {
            if (Gcxxnode == null) return;
            try
            {
                this.AqCell.Visible = true;
                this.FeiLvCell.Visible = false;
                XmlNodeList nl = Gcxxnode.SelectNodes(".//Csxm1Mx[@Xmlb='1']|.//Csxm1Mx[@Xmlb='1.1']|.//Csxm1Mx[@Xmlb='1.2']|.//Csxm1Mx[@Xmlb='1.3']");
                this.AqCell.MultiSelect = false;
                this.AqCell.Rows.Clear();
                foreach (XmlNode sbnode in nl)
                {
                    XmlNode Xhattr = sbnode.Attributes.GetNamedItem("Xh");
                    XmlNode Mcattr = sbnode.Attributes.GetNamedItem("Mc");
                    XmlNode Flattr = sbnode.Attributes.GetNamedItem("Fl");
                    XmlNode Xmlbattr = sbnode.Attributes.GetNamedItem("Xmlb");
                    string xh = "";
                    if (Xhattr != null)
                    {
                        xh = Xhattr.Value;
                    }
                    string mc = "";
                    if (Mcattr != null)
                    {
                        mc = Mcattr.Value;
                    }
                    string fl = "";
                    if (Flattr != null)
                    {
                        fl = Flattr.Value;
                    }
                    string lb = "";
                    if (Xmlbattr != null)
                    {
                        lb = Xmlbattr.Value;
                    }
                    string[] sb = { xh, mc, fl, lb };
                    this.AqCell.Rows.Add(sb);
                }
            }
            catch (Exception ex)
            {
                BugTracking.LogException(ex);
            }
        }
        #endregion

        private void button2_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 设置窗口背景颜色
        /// </summary>
        /// <param name="bcolor"></param>
        public void SetBackColor(Color bcolor)
        {
            this.BackColor = bcolor;
        }

        /// <summary>
        /// Turns the finished edit into a double with double.Parse under the current culture. Text
        /// that does not parse shows a message and leaves 0, and a negative value such as "-2" also
        /// becomes 0 with a warning. The cell then holds a double, so "3.5" is stored as 3.5. Any
        /// other exception is caught with no message.
        /// </summary>
        private void FeiLvCell_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string feilvstr = this.FeiLvCell[e.ColumnIndex, e.RowIndex].Value as string;
                double feilv = 0;
                try
                {
                    feilv = double.Parse(feilvstr);
                }
                catch
                {
                    MessageBox.Show("输入的：\"" + feilvstr + "\"不符合规范。", "网上招标制作工具");
                }
                if (feilv < 0)
                {
                    feilv = 0;
                    MessageBox.Show("费率不能为负数！", "网上招标制作工具");
                }
                this.FeiLvCell[e.ColumnIndex, e.RowIndex].Value = feilv;
            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Follows the same parse and clamp rules as FeiLvCell_CellEndEdit, for the safety rate
        /// grid whose values SaveAqsg writes to Fl.
        /// </summary>
        private void AqCell_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string feilvstr = this.AqCell[e.ColumnIndex, e.RowIndex].Value as string;
                double feilv = 0;
                try
                {
                    feilv = double.Parse(feilvstr);
                }
                catch 
                {
                    MessageBox.Show("输入的：\"" + feilvstr + "\"不符合规范。", "网上招标制作工具");

                }
                if (feilv < 0)
                {
                    feilv = 0;
                    MessageBox.Show("费率不能为负数！", "网上招标制作工具");
                }
                this.AqCell[e.ColumnIndex, e.RowIndex].Value = feilv;
            }
            catch (Exception ex)
            {

            }

        }

    }
}
