/*
 * Lets the user view and edit the fee rates of each unit project in a bid XML file. ViewFeiLvTab
 * shows the tab and fills the tree through LoadJingjibiaoToTreeView, and each unit node keeps its
 * XPath in ToolTipText. DisplayDWGC later reads that XPath back, loads the file and fills the grid
 * through DisplayGfsj or DisplayAqsg. SaveGfsj and SaveAqsg read the grid back by fixed column
 * index, change the loaded document and write it over the same file. SaveToModel copies a unit's
 * rows into a template file, and Usemodel copies rates from such a template back into a unit. No
 * XmlDocument is kept between calls; each load or save opens the file again.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Windows.Forms;
using BelleTix;

namespace BelleTix
{
    /// <summary>
    ///费率调整模块
    /// </summary>
    public static class ChangeFL
    {
        /// <summary>
        /// 显示费率调整TAB标签页
        /// </summary>
        /// <param name="Mform"></param>
        public static void ViewFeiLvTab(ZBMainForm Mform)
        {            
            // The current tab state is saved before the selected tab is changed below.
            Mform.SaveMainTabState();
            // The fee tab is added only when it is missing, so repeated calls never add it twice.
            if (!Mform.MainTab.TabPages.Contains(Mform.ZBFLTAB))
            {
                Mform.MainTab.TabPages.Add(Mform.ZBFLTAB);
            }
            Mform.MainTab.SelectedTab = Mform.ZBFLTAB;
            // The template list below the rates shows the saved fee templates; the signing and
            // Q&A steps borrow the same browser, so it is put back and pointed at them here.
            if (!Mform.splitContainer2.Panel2.Controls.Contains(Mform.GFModel))
                Mform.splitContainer2.Panel2.Controls.Add(Mform.GFModel);
            // The browser is set to list only .xml files, one folder level deep, with its left
            // pane hidden, rooted at the Model\规费税金模板 folder under exepath.
            Mform.GFModel.AllowFileFilters = "*.xml";
            Mform.GFModel.DialogFilter = "模板文件(*.xml)|*.xml";
            Mform.GFModel.ReadOnly = false;
            Mform.GFModel.depthlimit = 1;
            Mform.GFModel.LeftVisible = false;
            Mform.GFModel.RootDirectory = Mform.exepath + "\\Model\\规费税金模板";
            Mform.GFModel.UpdateItem();
            // The bid file path is the project's SavePath joined with a relative name stored in
            // datalib under the key "ZBJingjibiaopath".
            string strxmlfile = Mform.CurrentPjInfo.SavePath + "\\"
                            + Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
            // If that file does not exist, LoadJingjibiaoToTreeView returns false and leaves the
            // tree as it was; that result is not checked, so the state below is still set.
            LoadJingjibiaoToTreeView(Mform.GcxxTV, strxmlfile);
            Mform.State_obj.CurrentState = SysState.ZBFL;
        }
        /// <summary>
        /// Fills the grid for a clicked tree node. A top-level unit node or its "规费税金" child shows
        /// the Gfsj rows, the "现场安全文明施工" child shows the safety rows, and any other node leaves the
        /// grid as it is. The XPath comes from the unit node's ToolTipText, which
        /// LoadJingjibiaoToTreeView sets. The method always returns true.
        /// </summary>
        public static bool DisplayDWGC(TreeNode node, string strxml, DataGridView FeiLvCell)
        {
            // A node with no parent is the unit node itself, so its own ToolTipText holds the
            // XPath; for the child node the parent's is used.
            if (node.Text == "规费税金" || node.Parent == null)
            {
                string strXpath = string.Empty;
                if (node.Parent != null)
                {
                    strXpath = node.Parent.ToolTipText;
                }
                else
                {
                    strXpath = node.ToolTipText;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                // The file is read again on every click, so the grid shows what was last saved;
                // grid edits that were not saved are dropped when the display method clears the
                // rows.
                xmldoc.Load(strxml);
                // With a tooltip of "//Gcxx[@Dwgcbh='01']" the query is
                // "//Gcxx[@Dwgcbh='01']//Gfsj", the first Gfsj anywhere below that unit; if there
                // is none, the grid is not touched.
                XmlNode GfsjNode = xmldoc.SelectSingleNode(strXpath + "//Gfsj");
                if (GfsjNode != null)
                {
                    DisplayGfsj(GfsjNode, FeiLvCell);
                }
            }
            else if (node.Text == "现场安全文明施工")
            {
                string strXpath1 = node.Parent.ToolTipText;
                XmlDocument xmldoc1 = new XmlDocument();
                xmldoc1.XmlResolver = null;
                xmldoc1.Load(strxml);
                // The unit element itself is passed, and DisplayAqsg searches below it.
                DisplayAqsg(xmldoc1.SelectSingleNode(strXpath1), FeiLvCell);
            }
            return true;
        }

        /// <summary>
        /// 使用模版批量更新费率
        /// </summary>
        /// <param name="gcxxpath">选择节点的XPath</param>
        /// <param name="strxml">招标经济标的XML地址</param>
        /// <param name="strmodel">模版XML文件地址</param>
        /// <returns></returns>
        public static bool Usemodel(string gcxxpath, string strxml, string strmodel)
        {
            // Rates are matched by key: Gfsj rows by Fyxlb against GfsjMx rows in the template,
            // and safety rows by Xmlb. Rows without a match keep their rate, and a missing Fl
            // attribute is created. The bid file is written only at the end.
            XmlDocument modelDoc = new XmlDocument();
            modelDoc.XmlResolver = null;
            modelDoc.Load(strmodel);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(strxml);
            XmlNode nodegcxx = xmldoc.SelectSingleNode(gcxxpath); //当前结点
            XmlNode gfsjnode = nodegcxx.SelectSingleNode(".//Gfsj");
            // If the unit has no Gfsj, false is returned before anything is changed or saved, so
            // the safety rates are not applied either.
            if (gfsjnode == null)
            {
                return false;
            }

            //更新规费
            XmlNodeList childs = gfsjnode.ChildNodes;
            for (int i = 0; i < childs.Count; i++)
            {
                XmlNode child = childs.Item(i);
                XmlNode fyxlb = child.Attributes.GetNamedItem("Fyxlb");
                XmlNode fl = child.Attributes.GetNamedItem("Fl");
                if (fyxlb != null)
                {
                    string strfyxlb = fyxlb.Value;
                    // For example, a row with Fyxlb '3' takes the Fl of the first template GfsjMx
                    // with Fyxlb='3', found anywhere in the template; if that Fl is '0.5', the
                    // row's Fl becomes '0.5'.
                    XmlNode NodeGl = modelDoc.SelectSingleNode("//GfsjMx[@Fyxlb='" + strfyxlb + "']");
                    if (NodeGl != null)
                    {
                        XmlNode gl = NodeGl.Attributes.GetNamedItem("Fl");
                        if (gl != null)
                        {
                            if (fl != null)
                            {
                                // The rate is copied as text, unchanged and unchecked.
                                fl.Value = gl.Value;
                            }
                            else
                            {
                                XmlAttribute Att = xmldoc.CreateAttribute("Fl");
                                Att.Value = gl.Value;
                                child.Attributes.Append(Att);
                            }
                        }
                    }
                }
            }

            //更新安全文明施工
            XmlNodeList NodeCsxm = modelDoc.SelectNodes("//Csxm1Mx");
            if (NodeCsxm == null)
            {
                return true;
            }
            // Template safety rows are read as Csxm1Mx under either setting, which is how
            // SaveToModel writes them; a row is applied only if it has both Xmlb and Fl.
            for (int i = 0; i < NodeCsxm.Count; i++)
            {
                XmlNode Modelchild = NodeCsxm.Item(i);
                XmlNode ModelXmlb = Modelchild.Attributes.GetNamedItem("Xmlb");
                XmlNode ModelFl = Modelchild.Attributes.GetNamedItem("Fl");
                if (ModelXmlb != null && ModelFl != null)
                {
                    string strXmlb = ModelXmlb.Value;
                    // The search is limited to the selected unit project, so other unit projects
                    // in the same bid file keep their rates. Under the 2013 rules the rows are
                    // ZjCsMx elements.
                    string strMxName = Globalspace.Qdgf == "2013清单" ? "ZjCsMx" : "Csxm1Mx";
                    // Only the first row in the unit with that Xmlb is changed; any later
                    // duplicates keep their rate.
                    XmlNode Csxm_nodegcxx = nodegcxx.SelectSingleNode(".//" + strMxName + "[@Xmlb='" + strXmlb + "']");
                    if (Csxm_nodegcxx != null)
                    {
                        XmlNode nodeFl = Csxm_nodegcxx.Attributes.GetNamedItem("Fl");
                        if (nodeFl != null)
                        {
                            nodeFl.Value = ModelFl.Value;
                        }
                        else
                        {
                            XmlAttribute xAtt = xmldoc.CreateAttribute("Fl");
                            xAtt.Value = ModelFl.Value;
                            Csxm_nodegcxx.Attributes.Append(xAtt);
                        }
                    }
                }
            }

            // The whole document is written back over the bid file in UTF-8 only after both
            // passes, so an exception in either pass leaves the file as it was.
            XmlTextWriter writer = new XmlTextWriter(strxml, Encoding.UTF8);
            xmldoc.Save(writer);
            writer.Close();
            return true;
        }

        /// <summary>
        /// 保存到系统模版文件中
        /// </summary>
        /// <param name="gcxxpath">选择节点的XPath</param>
        /// <param name="strxml">招标经济标的XML地址</param>
        /// <param name="strmodel">模版XML文件地址</param>
        /// <returns></returns>
        public static bool SaveToModel(string gcxxpath, string strxml, string strmodel)
        {
            // Writes the template that Usemodel reads: a Model element holding a copy of the
            // unit's first Gfsj, then an AQSG element with its Csxm1Mx rows. The bid file is
            // opened read-only through an XPathDocument, and the template file is overwritten. A
            // missing Gfsj or missing rows just leave that part out. The method always returns
            // true.
            XPathDocument xmldoc = new XPathDocument(strxml);
            XPathNavigator nav = xmldoc.CreateNavigator();
            //规费写入
            XmlTextWriter writer = new System.Xml.XmlTextWriter(strmodel, Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement("Model");
            XPathNavigator Gfsjnode = nav.SelectSingleNode(gcxxpath + "//Gfsj");
            if (Gfsjnode != null)
            {
                // Passing true to WriteNode copies the whole Gfsj subtree, default attributes
                // included.
                writer.WriteNode(Gfsjnode, true);
            }

            //文明施工费写入
            nav.MoveToRoot();                
            writer.WriteStartElement("AQSG");                
            // Only these four Xmlb values are saved, in this order, and each adds the first
            // matching Csxm1Mx in the unit.
            string[] strXmlblist = new string[] { "1", "1.1", "1.2", "1.3" };
            for (int i = 0; i < strXmlblist.Length; i++)
            {
                XPathNavigator Ag_Gfsjnode = nav.SelectSingleNode(gcxxpath + "//Csxm1Mx[@Xmlb='" + strXmlblist[i] + "']");
                if (Ag_Gfsjnode != null)
                {
                    writer.WriteNode(Ag_Gfsjnode, true);
                    nav.MoveToRoot();
                }
            }
            // The two WriteEndElement calls close AQSG and then Model, mirroring the order in
            // which they were opened.
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            // Closing the writer finishes the file and releases it, so it can be loaded again
            // later.
            writer.Close();
            return true;
        }
        /// <summary>
        /// Builds one top node for each unit that has a Dwgcbh, and gives each one the same two
        /// children. When the file is missing it returns false and leaves the tree untouched;
        /// otherwise the tree is cleared and rebuilt.
        /// </summary>
        public static bool LoadJingjibiaoToTreeView(TreeView GcxxTV, string strxml)
        {
            if (!System.IO.File.Exists(strxml))
            {
                return false;
            }
            GcxxTV.Nodes.Clear();
            XmlDocument xdoc1 = new XmlDocument();
            xdoc1.XmlResolver = null;
            xdoc1.Load(strxml);
            XmlNodeList NodeXMGC = xdoc1.SelectNodes("//Gcxx");//单位工程
            // Under the "2013清单" setting the units are Dwgcxx elements; otherwise they are Gcxx.
            if (Globalspace.Qdgf == "2013清单")
            {
                NodeXMGC = xdoc1.SelectNodes("//Dwgcxx");//单位工程
            }
            foreach (XmlNode nodeDWGC in NodeXMGC)
            {
                // The name is taken from Gcmc, then from Dwgcmc, and falls back to "未知工程" when
                // neither is present.
                XmlNode NodeGcmc = nodeDWGC.Attributes.GetNamedItem("Gcmc");
                if (NodeGcmc == null)
                {
                    NodeGcmc = nodeDWGC.Attributes.GetNamedItem("Dwgcmc");
                }
                XmlNode NodeDwgcbh = nodeDWGC.Attributes.GetNamedItem("Dwgcbh");
                string DWGCMC = "";
                if (NodeGcmc != null)
                {
                    DWGCMC = NodeGcmc.Value;
                }
                else
                {
                    DWGCMC = "未知工程";
                }

                // A unit with no Dwgcbh gets no tree node, because its XPath is keyed by that
                // number.
                if (NodeDwgcbh != null)
                {
                    // For example, Gcmc "A" with Dwgcbh "01" gives the label "A01".
                    DWGCMC += NodeDwgcbh.Value;
                    // This XPath searches the whole document, so two units with the same Dwgcbh
                    // would both resolve to the first one.
                    string gcxxpath = "//Gcxx[@Dwgcbh='" + NodeDwgcbh.Value + "']";
                    if (Globalspace.Qdgf == "2013清单")
                    {
                        gcxxpath = "//Dwgcxx[@Dwgcbh='" + NodeDwgcbh.Value + "']";
                    }
                    XmlNode NodeGfsj = nodeDWGC.SelectSingleNode(gcxxpath + "//Gfsj");
                   
                    TreeNode NodeDwgc = GcxxTV.Nodes.Add(DWGCMC);
                    // DisplayDWGC reads this XPath back from the tooltip to find the unit again.
                    NodeDwgc.ToolTipText = gcxxpath;
                    NodeDwgc.ImageIndex = 0;
                    
                    // DisplayDWGC compares against these two child texts literally, so they must
                    // stay exactly the same.
                    NodeDwgc.Nodes.Add("规费税金").ImageIndex = 2;
                    NodeDwgc.Nodes.Add("现场安全文明施工").ImageIndex = 2;
                                      

                }
            }
            if (GcxxTV.Nodes.Count > 0)
            {
                // Every top node has both children, so Nodes[0].Nodes[0] exists whenever there is
                // a top node; this selects the first unit's "规费税金" child.
                GcxxTV.SelectedNode = GcxxTV.Nodes[0].Nodes[0];
            }
            GcxxTV.ExpandAll();
            return true;
        }

        /// <summary>
        /// Adds one grid row for each child of Gfsj, in the column order Xh, Mc, Qfjs, Jsjc, Je,
        /// Fl, Fyxlb. SaveGfsj reads the same seven indexes back, so the grid needs these columns
        /// in this order. It returns false for a null node.
        /// </summary>
        public static bool DisplayGfsj(XmlNode Gfsjnode, DataGridView FeiLvCell)
        {
            if (Gfsjnode == null)
            {
                return false;
            }
            XmlNodeList GfsjMxNodes = Gfsjnode.ChildNodes;
            FeiLvCell.MultiSelect = false;
            // The rows are cleared first so that rows from an earlier node do not stay behind.
            FeiLvCell.Rows.Clear();
            FeiLvCell.Visible = true;
            foreach (XmlNode nodeGfsj in GfsjMxNodes)
            {
                // Any attribute that is missing becomes an empty string in its column.
                XmlNode NodeXh = nodeGfsj.Attributes.GetNamedItem("Xh");
                XmlNode NodeMc = nodeGfsj.Attributes.GetNamedItem("Mc");
                XmlNode NodeQfjs = nodeGfsj.Attributes.GetNamedItem("Qfjs");
                XmlNode NodeJsjc = nodeGfsj.Attributes.GetNamedItem("Jsjc");
                XmlNode NodeJe = nodeGfsj.Attributes.GetNamedItem("Je");
                XmlNode NodeFl = nodeGfsj.Attributes.GetNamedItem("Fl");
                XmlNode NodeFyxlb = nodeGfsj.Attributes.GetNamedItem("Fyxlb");

                string strXh = "";
                if (NodeXh != null)
                {
                    strXh = NodeXh.Value;
                }
                string strMc = "";
                if (NodeMc != null)
                {
                    strMc = NodeMc.Value;
                }
                string strQfjs = "";
                if (NodeQfjs != null)
                {
                    strQfjs = NodeQfjs.Value;
                }
                string strJsjc = "";
                if (NodeJsjc != null)
                {
                    strJsjc = NodeJsjc.Value;
                }
                string strJe = "";
                if (NodeJe != null)
                {
                    strJe = NodeJe.Value;
                }
                string strFl = "";
                if (NodeFl != null)
                {
                    strFl = NodeFl.Value;
                }
                string strFyxlb = "";
                if (NodeFyxlb != null)
                {
                    strFyxlb = NodeFyxlb.Value;
                }

                string[] strarrGfsj = new string[] {strXh, strMc, strQfjs, 
                                                    strJsjc, strJe, strFl, strFyxlb};
                FeiLvCell.Rows.Add(NewRow(FeiLvCell, strarrGfsj));
                // A row whose Mc is "合计" is added but hidden; it stays in Rows, so SaveGfsj still
                // writes it back.
                if (strMc == "合计")
                {
                    FeiLvCell.Rows[FeiLvCell.Rows.Count - 1].Visible = false;
                }

            }
            return true;
        }
        /// <summary>
        /// A row that holds its values before it joins the grid, as Rows.Add(values) gives on .NET:
        /// adding it raises no CellValueChanged for a half-filled row.
        /// </summary>
        private static DataGridViewRow NewRow(DataGridView grid, string[] values)
        {
            DataGridViewRow row = new DataGridViewRow();
            // CreateCells builds the cells from the grid's columns, so the grid must already have
            // its columns when this runs.
            row.CreateCells(grid, values);
            return row;
        }
        /// <summary>
        /// 得到所有规费信息保存
        /// </summary>
        /// <returns></returns>
        public static bool SaveGfsj(string strxml, string xpath, DataGridView FeiLvCell)
        {
            // Rebuilds the whole Gfsj element from the grid and puts it in place of the old one,
            // so rows deleted in the grid disappear from the file. Every attribute is written,
            // including empty ones.
            XmlDocument xdoc1 = new XmlDocument();
            xdoc1.XmlResolver = null;
            xdoc1.Load(strxml);
            // The old Gfsj has to be a direct child of this unit node for ReplaceChild, and the
            // new element is inserted into this node.
            XmlNode gcxx = xdoc1.SelectSingleNode(xpath);
            XmlNode gfsjnode = xdoc1.SelectSingleNode(xpath + "//Gfsj");
            xdoc1.CreateDocumentFragment();
            XmlElement gfsjmxnodes = xdoc1.CreateElement("Gfsj");
            for (int i = 0; i < FeiLvCell.Rows.Count; i++)
            {
                DataGridViewRow tdr = FeiLvCell.Rows[i];
                if (tdr != null && tdr.Cells != null && tdr.Cells.Count > 1)
                {
                    // Rows whose first cell is blank, such as the grid's empty new-row line, are
                    // skipped.
                    if (tdr.Cells[0] == null || Convert.ToString(tdr.Cells[0].Value).Trim() == "")
                    {
                        continue;
                    }
                    XmlElement nodeGfsj = xdoc1.CreateElement("GfsjMx");
                    string strXh = "";
                    if (tdr.Cells[0] != null)
                    {
                        strXh = Convert.ToString(tdr.Cells[0].Value);
                    }
                    string strMc = "";
                    if (tdr.Cells[1] != null)
                    {
                        strMc = Convert.ToString(tdr.Cells[1].Value);
                    }
                    string strQfjs = "";
                    if (tdr.Cells[2] != null)
                    {
                        strQfjs = Convert.ToString(tdr.Cells[2].Value);
                    }
                    string strJsjc = "";
                    if (tdr.Cells[3] != null)
                    {
                        strJsjc = Convert.ToString(tdr.Cells[3].Value);
                    }
                    string strJe = "";
                    if (tdr.Cells[4] != null)
                    {
                        strJe = Convert.ToString(tdr.Cells[4].Value);
                    }
                    string strFl = "";
                    if (tdr.Cells[5] != null)
                    {
                        strFl = Convert.ToString(tdr.Cells[5].Value);
                    }
                    string strFyxlb = "";
                    if (tdr.Cells[6] != null)
                    {
                        strFyxlb = Convert.ToString(tdr.Cells[6].Value);
                    }

                    nodeGfsj.SetAttribute("Xh", strXh);
                    nodeGfsj.SetAttribute("Mc", strMc);
                    nodeGfsj.SetAttribute("Qfjs", strQfjs);
                    nodeGfsj.SetAttribute("Jsjc", strJsjc);
                    nodeGfsj.SetAttribute("Je", strJe);
                    nodeGfsj.SetAttribute("Fl", strFl);
                    nodeGfsj.SetAttribute("Fyxlb", strFyxlb);
                    // Elements are appended in grid order, so the order of the grid rows becomes
                    // the order of the elements.
                    gfsjmxnodes.AppendChild(nodeGfsj);
                }
            }
            if (gfsjnode != null)
            {
                XmlElement xe = (XmlElement)gfsjnode;
                // The new element has no attributes of its own, so any attributes on the old Gfsj
                // element are not kept.
                gcxx.ReplaceChild(gfsjmxnodes, xe); //更新
            }
            else
            {
                //新建结点
                XmlNode qdxmnode = xdoc1.SelectSingleNode(xpath + "//Qdxm");
                if (qdxmnode != null)
                {
                    // When there is no Gfsj yet, the new one is placed just before the first Qdxm
                    // found under the unit.
                    gcxx.InsertBefore(gfsjmxnodes, qdxmnode);
                }
                else
                {
                    // The message is shown, but the file is still written below.
                    MessageBox.Show("没有找到清单项目");
                }
            }
            XmlTextWriter writer = new XmlTextWriter(strxml, Encoding.UTF8);
            xdoc1.Save(writer);
            writer.Close();
            return true;
        }
        /// <summary>
        /// Fills the same seven-column layout as DisplayGfsj: columns 2 to 4 are left blank, Fl
        /// goes in column 5 and Xmlb in column 6, which SaveAqsg uses as its lookup key. Errors are
        /// logged, and the method still returns true.
        /// </summary>
        public static bool DisplayAqsg(XmlNode Gcxxnode, DataGridView AqCell)
        {
            if (Gcxxnode == null)
            {
                return false;
            }
            try
            {
                // The union returns the matches in document order, not in the order the Xmlb
                // values are listed; under "2013清单" only three values are searched, on ZjCsMx.
                XmlNodeList AQSGMxNodes = Gcxxnode.SelectNodes(".//Csxm1Mx[@Xmlb='1']|.//Csxm1Mx[@Xmlb='1.1']|.//Csxm1Mx[@Xmlb='1.2']|.//Csxm1Mx[@Xmlb='1.3']");
                if (Globalspace.Qdgf == "2013清单")
                {
                    AQSGMxNodes = Gcxxnode.SelectNodes(".//ZjCsMx[@Xmlb='1']|.//ZjCsMx[@Xmlb='1.1']|.//ZjCsMx[@Xmlb='1.2']");
                }
                AqCell.MultiSelect = false;
                // The rows are cleared first so that rows from an earlier node do not stay behind.
                AqCell.Rows.Clear();               
                foreach (XmlNode nodeAQSG in AQSGMxNodes)
                {
                    XmlNode NodeXh = nodeAQSG.Attributes.GetNamedItem("Xh");
                    XmlNode NodeMc = nodeAQSG.Attributes.GetNamedItem("Mc");
                    XmlNode NodeFl = nodeAQSG.Attributes.GetNamedItem("Fl");
                    XmlNode NodeXmlb = nodeAQSG.Attributes.GetNamedItem("Xmlb");
                    
                    string strXh = "";
                    if (NodeXh != null)
                    {
                        strXh = NodeXh.Value;
                    }
                    string strMc = "";
                    if (NodeMc != null)
                    {
                        strMc = NodeMc.Value;
                    }
                    string strFl = "";
                    if (NodeFl != null)
                    {
                        strFl = NodeFl.Value;
                    }
                    string strXmlb = "";
                    if (NodeXmlb != null)
                    {
                        strXmlb = NodeXmlb.Value;
                    }

                    string[] strarrGfsj = new string[] { strXh, strMc, "", 
                                                    "", "", strFl, strXmlb};
                    AqCell.Rows.Add(NewRow(AqCell, strarrGfsj));
                }

               
            }
            catch (Exception ex)
            {
                BugTracking.LogException(ex);
            }
            return true;
        }
        /// <summary>
        /// 保存安全文明施工工程
        /// </summary>
        /// <param name="strxml"></param>
        /// <param name="Gcxxpath"></param>
        /// <param name="AqCell"></param>
        /// <returns></returns>
        public static bool SaveAqsg(string strxml, string Gcxxpath, DataGridView AqCell)
        {
            // Only the Fl column is written back; the other cells that are read are not stored. A
            // missing file is logged and gives false.
            if (!System.IO.File.Exists(strxml))
            {
                Log.WriteLog("ERROR", "未能找到：" + strxml);
                return false;
            }
            try
            {
                XmlDocument xdoc1 = new XmlDocument();
                xdoc1.XmlResolver = null;
                xdoc1.Load(strxml);
                XmlNode NodeGcxx = xdoc1.SelectSingleNode(Gcxxpath);
                // Each row, blank ones included, is looked up by the Xmlb in its column 6.
                foreach (DataGridViewRow tdr in AqCell.Rows)
                {
                    string strXh = "";
                    if (tdr.Cells[0] != null)
                    {
                        strXh = Convert.ToString(tdr.Cells[0].Value);
                    }
                    string strMc = "";
                    if (tdr.Cells[1] != null)
                    {
                        strMc = Convert.ToString(tdr.Cells[1].Value);
                    }
                    string strFl = "";
                    if (tdr.Cells[5] != null)
                    {
                        strFl = Convert.ToString(tdr.Cells[5].Value);
                    }
                    string strXmlb = "";
                    if (tdr.Cells[6] != null)
                    {
                        strXmlb = Convert.ToString(tdr.Cells[6].Value);
                    }

                    // Csxm1Mx elements are looked up, or ZjCsMx elements under the 2013 rules.
                    string strMxName = Globalspace.Qdgf == "2013清单" ? "ZjCsMx" : "Csxm1Mx";
                    // Only the first element in the unit with that Xmlb is updated; rows with no
                    // match change nothing.
                    XmlNode AQSgNode = NodeGcxx.SelectSingleNode(".//" + strMxName + "[@Xmlb='" + strXmlb + "']");

                    if (AQSgNode != null)
                    {
                        XmlNode Flnode = AQSgNode.Attributes.GetNamedItem("Fl");
                        if (Flnode != null)
                        {
                            Flnode.Value = strFl;
                        }
                        else
                        {
                            XmlAttribute Flatt = xdoc1.CreateAttribute("Fl");
                            Flatt.Value = strFl;
                            AQSgNode.Attributes.Append(Flatt);
                        }
                    }
                }

                // The file is written only after all rows are processed; an exception is logged,
                // the method returns false, and the file is left as it was.
                XmlTextWriter writer = new XmlTextWriter(strxml, Encoding.UTF8);
                xdoc1.Save(writer);
                writer.Close();
                return true;
            }
            catch (Exception e)
            {
                BugTracking.LogException(e);
                return false;
            }
        }
    }
}
