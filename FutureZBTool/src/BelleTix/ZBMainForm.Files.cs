/*
 * Extends the main form with recent-file handling, PDF viewing, document-tree setup and
 * spreadsheet-control behaviour. The recent list lives in the recentfile field and in
 * openedfile.ini under exepath: SaveOpenedFileName writes it and LoadOpenedFile reads it back into
 * ribbon menu entries whose clicks reopen a project. One PDFReader control is shared: OpenPDF or
 * OpenPDFinSpecificPanel host it, and PDFReader.FileName records what is loaded. Each method that
 * loads a new file calls ClosePDF first, which saves and clears that name. BiaoShuType and
 * CurrentPjInfo.SavePath together build every per-document path. InitTongYongBiaoShu or InitMakeDy
 * set BiaoShuType before cells are loaded, and SaveMainTabState uses it to save and then clears
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AxCELL50Lib;
using ZTBCommonLib;
using System.Management;
using LCFileBrowser;
using PRINTERSETTINGSLib;
using Microsoft.Win32;


namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        #region 一些方法       

        /// <summary>
        /// Stripes the visible rows of the table by painting every cell's own style, so the stripe
        /// shows over any row-level default colour.
        /// </summary>
        private void ChangeRowsBackColor(CzcTable.CzcTable table)
        {
            Color c1 = System.Drawing.Color.White;
            Color c2 = System.Drawing.Color.FromArgb(229, 242, 248);
      
            DataGridViewRowCollection drc = table.Rows;
            // Counts visible rows only, so hidden rows do not break the alternation. The first
            // visible row gets i = 1 (odd, light blue), the second gets i = 2 (white), and so on.
            int i = 0;
            foreach (DataGridViewRow dr in drc)
            {
                if (dr.Visible)
                {
                    i++;
                    // The initial read of the row colour is always overwritten by one of the two
                    // stripe colours below.
                    Color rc = dr.DefaultCellStyle.BackColor;
                    if (i % 2 == 0)
                    {
                        rc = c1;
                    }
                    else
                    {
                        rc = c2;
                    }
                    foreach (DataGridViewCell ce in dr.Cells)
                    {
                        ce.Style.BackColor = rc;
                    }
                }
            }
        }    

      
        /// <summary>
        /// Registers a COM file by running regsvr32 with a hidden window. The path is wrapped in
        /// quotes so that paths containing spaces stay a single argument.
        /// </summary>
        public void Regsvr(string strfile)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = "regsvr32.exe";
            psi.Arguments = "\"" + strfile + "\"";
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            // Runs from the project's save folder, so a relative strfile is resolved against
            // CurrentPjInfo.SavePath.
            psi.WorkingDirectory = CurrentPjInfo.SavePath;
            Process downprocesss = new Process();
            downprocesss.StartInfo = psi;
            downprocesss.Start();
            // Blocks the calling (UI) thread until regsvr32 finishes.
            downprocesss.WaitForExit();
            downprocesss.Close();
        }
        #endregion
        /// <summary>
        /// Rebuilds the recent-files ribbon entries from openedfile.ini. recentfile is cleared
        /// first, so it ends up holding exactly the paths read from the file.
        /// </summary>
        public void LoadOpenedFile()
        {
            string xmlfile = exepath + "\\openedfile.ini";
            recentfile.Clear();
            // Entries are gathered into a separate list before removal, because removing items
            // from DropDownItems while enumerating it would invalidate the enumerator. Only items
            // tagged "recentfile" are removed, so fixed menu items stay.
            List<RibbonItem> ribbonitem1 = new List<RibbonItem>();
            foreach (RibbonItem rb in this.ReccentrbMenuItem.DropDownItems)
            {
                if (rb.Tag != null && (string)rb.Tag == "recentfile")
                {
                    ribbonitem1.Add(rb);
                }
            }

            foreach (RibbonItem rb in ribbonitem1)
            {
                this.ReccentrbMenuItem.DropDownItems.Remove(rb);
            }
            if (File.Exists(xmlfile))
            {
                XmlTextReader readxml = new XmlTextReader(xmlfile);
                try
                {
                    // Every text node in the file becomes an entry, whatever its element name. The
                    // filepath0..filepath4 names written by SaveOpenedFileName therefore do not
                    // matter here, and entries keep file order.
                    while (readxml.Read())
                    {

                        if (readxml.NodeType == XmlNodeType.Text)
                        {
                            this.recentfile.Add(readxml.Value);
                            RibbonDescriptionMenuItem ribbonItem = new RibbonDescriptionMenuItem();
                            this.ReccentrbMenuItem.DropDownItems.Add(ribbonItem);
                            ribbonItem.AltKey = null;
                            // The full path goes in Description because RecentFileClick reads it
                            // from there. Text only shows the file name, so two paths with the
                            // same file name look alike in the menu.
                            ribbonItem.Description = readxml.Value;
                            ribbonItem.DropDownArrowDirection = System.Windows.Forms.RibbonArrowDirection.Down;
                            ribbonItem.DropDownArrowSize = new System.Drawing.Size(5, 3);
                            ribbonItem.Style = System.Windows.Forms.RibbonButtonStyle.Normal;
                            ribbonItem.Tag = "recentfile";
                            ribbonItem.Text = Path.GetFileName(readxml.Value);
                            ribbonItem.ToolTip = null;
                            ribbonItem.ToolTipImage = null;
                            ribbonItem.ToolTipTitle = null;
                            ribbonItem.Click += new System.EventHandler(this.RecentFileClick);
                        }
                    }
                    readxml.Close();
                }
                catch
                {
                    readxml.Close();
                }
            }
        }

        /// <summary>
        /// Opens the project whose full path is stored in the clicked menu item's Description, then
        /// runs LoadAssit. opFlag is set before loading starts.
        /// </summary>
        public void RecentFileClick(object sender, EventArgs e)
        {
            this.opFlag = true;
            RibbonDescriptionMenuItem rb = sender as RibbonDescriptionMenuItem;
            ProjectManagement.LoadFromRarFile(this, rb.Description, true);
            LoadAssit();
        }

        /// <summary>
        /// Rewrites openedfile.ini from recentfile. The old file is deleted first, and at most the
        /// first five paths are kept.
        /// </summary>
        public void SaveOpenedFileName()
        {
            string xmlfile = exepath + "\\openedfile.ini";
            if (File.Exists(xmlfile))
            {
                File.Delete(xmlfile);
            }
            XmlTextWriter writexml = new XmlTextWriter(xmlfile, System.Text.Encoding.UTF8);
            try
            {
                writexml.WriteStartDocument();
                {
                    writexml.WriteStartElement("recentfile");
                    {
                        // The loop stops at five entries or at the end of the list. With 7 recent
                        // paths, only recentfile[0]..recentfile[4] are written, as
                        // filepath0..filepath4.
                        for (int i = 0; i < 5 && i < this.recentfile.Count; i++)
                        {
                            writexml.WriteElementString("filepath" + i.ToString(), this.recentfile[i]);
                        }

                    }
                    writexml.WriteEndElement();
                }
                writexml.WriteEndDocument(); 
            }
            catch
            {
            }
            writexml.Close();

            

        }

        /// <summary>
        /// Collects the children of every top-level node whose Text equals nodename into two
        /// index-aligned lists: node infos returned, and full file paths (SavePath + "\\" +
        /// ToolTipText) in output. icount ends as the number of children collected.
        /// </summary>
        List<BiaoShuNodeInfo> GetFileFromTreeView(string nodename, List<string> output, ref int icount)
        {
            List<BiaoShuNodeInfo> lswbobj = new List<BiaoShuNodeInfo>();
            icount = 0;
            output.Clear();

            for (int i = 0; i < this.MainTreeView.Nodes.Count; i++)
            {
                TreeNode tn = this.MainTreeView.Nodes[i];
                if (tn.Text == nodename)
                {
                    foreach (TreeNode node in tn.Nodes)
                    {
                        // A child without a Tag still gets a default placeholder, so lswbobj[k]
                        // and output[k] always describe the same child.
                        if (node.Tag == null)
                        {
                            // Both lists start empty and icount grows by one per child, so Insert
                            // at icount appends.
                            lswbobj.Insert(icount, default(BiaoShuNodeInfo));
                        }
                        else
                        {
                            BiaoShuNodeInfo wbobj = (BiaoShuNodeInfo)node.Tag;
                            lswbobj.Insert(icount, wbobj);
                        }
                        output.Insert(icount, CurrentPjInfo.SavePath + "\\" + node.ToolTipText);
                        icount = icount + 1;
                    }
                }
            }
            return lswbobj;

        }

        /// <summary>
        /// Looks up a node by Name (key), searching all levels, and checks only the first match. It
        /// returns -1 when the file of its first child is missing under SavePath, -2 when the node
        /// has no children, and -3 otherwise.
        /// </summary>
        public int CheckNodeFileExist(TreeView tv, string nodetxt)
        {
            TreeNode[] temptn = tv.Nodes.Find(nodetxt, true);
            if (temptn.Length > 0)
            {
                TreeNode parentnode = temptn[0];
                if (parentnode.Nodes.Count > 0)
                {
                    TreeNode subnode = parentnode.Nodes[0];
                    string subfile = this.CurrentPjInfo.SavePath + "\\" + subnode.ToolTipText;
                    if (!File.Exists(subfile))
                    {
                        return -1;
                    }
                }
                else
                {
                    return -2;
                }
            }
            return -3;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Shows MessageForm modally, so the main form is blocked until it closes.
            MessageForm messageform = new MessageForm();
            messageform.ShowDialog();
        }



        /// <summary>
        /// Lays out the main view for the tender-document mode. It removes the DaYiTab ribbon tab
        /// and, when flag is true, switches to the project-overview edit view.
        /// </summary>
        public void ShowZB(bool flag)
        {
            this.NHideLeftPB.Size = new Size(9, 57);
            // Centres the 57-pixel handle vertically in Panel2 using integer division. With a
            // panel height of 600, the top is 300 - 28 - 1 = 271.
            this.NHideLeftPB.Location = new Point(0, this.ContentTab.Panel2.Height / 2 - this.NHideLeftPB.Height / 2 - 1);
            this.MainTab.Dock = DockStyle.Fill;
            this.ribbon1.Tabs.Remove(this.DaYiTab);
            ShowArrow();
            if (flag)
                XMGKOP.To_XMGK_Edit(this);
        }

        /// <summary>
        /// ShowZB(true) removes DaYiTab, so this re-inserts it afterwards at ribbon position 3.
        /// Insert needs at least three tabs to remain after that removal.
        /// </summary>
        public void ShowDY()
        {
            ShowZB(true);

            if (!this.ribbon1.Tabs.Contains(this.DaYiTab))
            {
                this.ribbon1.Tabs.Insert(3, this.DaYiTab);
            }
            // ShowArrow runs again because the ribbon tabs changed after ShowZB's own call.
            ShowArrow();
        }



        /// <summary>
        /// Shows strfile in the shared PDF viewer inside the given panel. The extension check is
        /// case-insensitive (".PDF" passes), and a missing or non-PDF file gets a message and a
        /// false result.
        /// </summary>
        public bool OpenPDFinSpecificPanel(string strfile, Panel panel)
        {

            if (!File.Exists(strfile) || (Path.GetExtension(strfile).ToLower() != ".pdf"))
            {
                MessageBox.Show(strfile + "不存在或不是pdf格式");
                return false;
            }
            // The same file is already loaded, so the viewer is only moved into this panel without
            // reopening. The comparison is an exact string match, so the same path written
            // differently is reloaded.
            if (this.PDFReader.FileName == strfile)
            {
                panel.Controls.Add(this.PDFReader);
                this.PDFReader.Location = new Point(0, 0);
                // A fixed size is set before Dock = Fill, and docking then sizes the viewer to the
                // panel.
                this.PDFReader.Size = new Size(1000, 1000);
                this.PDFReader.Dock = DockStyle.Fill;
                this.PDFReader.Visible = true;
                return true;
            }
            // ClosePDF saves and closes the previous file and removes the PDF tabs. It must run
            // before the viewer is added to the new panel and opened.
            this.ClosePDF();
            panel.Controls.Add(this.PDFReader);
            this.PDFReader.Location = new Point(0, 0);
            this.PDFReader.Size = new Size(1000, 1000);
            this.PDFReader.Dock = DockStyle.Fill;
            this.PDFReader.Visible = true;
            try
            {
                this.PDFReader.WebOpenLocalFile(strfile);
            }
            catch (Exception ee)
            {
                Log.WriteLog("Error:", ee.Message);
                // When the open fails, the viewer is reset so that FileName will not match on the
                // next call. The file that failed to open is logged and left on disk.
                try
                {
                    this.PDFReader.WebClose();
                    this.PDFReader.FileName = string.Empty;
                }
                catch
                {

                }
                try
                {
                    if (File.Exists(strfile))
                    {
                        Log.WriteLog("Error:", strfile);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                return false;
            }
            // FileName is set only after a successful open, so a failed open never makes the
            // same-file shortcut above match.
            this.PDFReader.FileName = strfile;
            this.PDFReader.ShowMenus = 0;
            this.PDFReader.ShowMarks = 1;
            this.PDFReader.DisplayMode = 3;
            this.PDFReader.Update();

            return true;
        }

        /// <summary>
        /// Works like OpenPDFinSpecificPanel but hosts the viewer on PDFTab in MainTab, adding and
        /// selecting that tab. The same-file shortcut skips reloading and skips ShowCl.
        /// </summary>
        public bool OpenPDF(string strfile)
        {
            if (!File.Exists(strfile) || (Path.GetExtension(strfile).ToLower() != ".pdf"))
            {
                MessageBox.Show(strfile + "不存在或不是pdf格式");
                return false;
            }
            if (this.PDFReader.FileName == strfile)
            {
                if (!this.MainTab.Contains(this.PDFTab))
                {
                    this.MainTab.TabPages.Add(this.PDFTab);
                }
                this.MainTab.SelectedTab = this.PDFTab;
                this.PDFTab.Controls.Add(this.PDFReader);
                this.PDFReader.Location = new Point(0, 0);
                this.PDFReader.Size = new Size(1000, 1000);
                this.PDFReader.Dock = DockStyle.Fill;
                this.PDFReader.Visible = true;
                return true;
            }
            // ClosePDF removes PDFTab from MainTab, which is why the tab is checked and re-added
            // right after.
            this.ClosePDF();
            if (!this.MainTab.Contains(this.PDFTab))
            {
                this.MainTab.TabPages.Add(this.PDFTab);
            }
            this.MainTab.SelectedTab = this.PDFTab;
            this.PDFTab.Controls.Add(this.PDFReader);
            this.PDFReader.Location = new Point(0, 0);
            this.PDFReader.Size = new Size(1000, 1000);
            this.PDFReader.Dock = DockStyle.Fill;
            this.PDFReader.Visible = true;
            // ShowCl runs only on a fresh load, before the file is opened, so it also runs when
            // the open then fails.
            this.ShowCl();
            try
            {
                this.PDFReader.WebOpenLocalFile(strfile);
            }
            catch (Exception ee)
            {
                Log.WriteLog("Error:", ee.Message);
                try
                {
                    this.PDFReader.WebClose();
                    this.PDFReader.FileName = string.Empty;
                }
                catch
                {

                }
                try
                {
                    if (File.Exists(strfile))
                    {
                        Log.WriteLog("Error:", strfile);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                return false;
            }
            this.PDFReader.FileName = strfile;
            this.PDFReader.ShowMenus = 0;
            this.PDFReader.ShowMarks = 1;
            this.PDFReader.DisplayMode = 3;
            this.PDFReader.Update();

            return true;
        }

        /// <summary>
        /// Saves the loaded PDF back to its own path through the viewer, closes it and clears
        /// FileName. It then removes both PDF tab pages if present. Without a loaded file, only the
        /// tabs are removed.
        /// </summary>
        public void ClosePDF()
        {
            if (this.PDFReader.FileName != null && this.PDFReader.FileName != string.Empty)
            {
                this.PDFReader.WebSaveLocalFile(this.PDFReader.FileName);
                this.PDFReader.WebClose();
                this.PDFReader.FileName = string.Empty;
            }

            if (this.NBiaoShuMainTab.TabPages.Contains(this.NPDFTB))
            {
                this.NBiaoShuMainTab.TabPages.Remove(this.NPDFTB);
            }
            if (this.MainTab.Contains(this.PDFTab))
            {
                this.MainTab.TabPages.Remove(this.PDFTab);
            }


        }

        /// <summary>
        /// Closes any PDF first, so an open PDF is saved before the Q&amp;A view takes over. It
        /// then selects the DYTB page and hands the DYCell control to DY.InitMakeDY.
        /// </summary>
        public void InitMakeDy()
        {
            Log.WriteLog("INFO:", "Enter InitMakeDy");
            this.ClosePDF();

            // BiaoShuType is set before DY.InitMakeDY runs, so any paths built from it point to
            // the Q&A folder.
            this.BiaoShuType = "答疑说明";
            if (!this.MainTab.TabPages.Contains(this.DYTB))
            {
                this.MainTab.TabPages.Add(this.DYTB);
            }
            this.MainTab.SelectedTab = this.DYTB;
            DY.InitMakeDY(this, this.DYCell);
        }

        /// <summary>
        /// Returns null when the key is absent, because TryGetValue sets v to its default. A null
        /// dictionary or null key throws instead.
        /// </summary>
        Value GetValueFromDictionary(Dictionary<string, Value> vdic, string strkey)
        {
            Value v = null;

            vdic.TryGetValue(strkey, out v);

            return v;
        }

        /// <summary>
        /// Opens the general tender-document view for strtype. Its tree comes from
        /// SavePath\strtype\strtype(树).xml, which is seeded from the installed template under
        /// exepath\文字部分 on first use.
        /// </summary>
        public void InitTongYongBiaoShu(string strtype)
        {
            this.BiaoShuType = strtype;
            if (!this.MainTab.Contains(this.NBiaoShuTab))
            {
                this.MainTab.TabPages.Add(this.NBiaoShuTab);
            }
            this.MainTab.SelectedTab = this.NBiaoShuTab;
            // Gives the tree side one fifth of the split width; a 1000-pixel-wide ContentTab puts
            // the splitter at 200.
            this.ContentTab.SplitterDistance = this.ContentTab.Width / 5;
            string xmlfile = this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType + "\\" + this.BiaoShuType + "(树).xml";
            if (!Directory.Exists(this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType))
            {
                Directory.CreateDirectory(this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType);
            }
            string xmlfilebak = this.exepath + "\\文字部分\\" + this.BiaoShuType + "(树).xml";
            if (!File.Exists(xmlfile))
            {
                // The template is copied only when the project has no tree file yet, so edits
                // saved in the project copy are kept on later opens.
                if (File.Exists(xmlfilebak))
                {
                    System.IO.File.Copy(xmlfilebak, xmlfile, true);
                }
                else
                {
                    // Without a template the tab just added is removed again before the message
                    // and the early return, so no empty view is left.
                    if (this.MainTab.Contains(this.NBiaoShuTab))
                    {
                        this.MainTab.TabPages.Remove(this.NBiaoShuTab);
                    }
                    System.Windows.Forms.MessageBox.Show(xmlfilebak + "不存在,请卸载后重新安装！", strcaption);
                    return;
                }
            }
            FuncLib.LoadTreeViewFormXml(ref this.NBiaoShuTV, xmlfile);
            this.NBiaoShuTV.SelectedNode = this.NBiaoShuTV.TopNode;
            this.NBiaoShuTV.ExpandAll();
            // The else below belongs to the inner HeTongWenBen check. When PjType is "投标文件",
            // neither branch runs and the tree is left as loaded.
            if (CurrentPjInfo.PjType != "投标文件")
                if (zbinfo_obj.HeTongWenBen == "自拟文本")
                {
                    // Nodes.Find matches by Name (key), not Text, and searches all levels. Only
                    // the first match of each contract node is removed.
                    var node = NBiaoShuTV.Nodes.Find("建设工程施工合同", true);
                    if (node.Length > 0)
                    {
                        node[0].Remove();
                    }
                    node = NBiaoShuTV.Nodes.Find("建设工程施工合同(二)", true);
                    if (node.Length > 0)
                    {
                        node[0].Remove();
                    }
                }
                else
                {
                    var node = NBiaoShuTV.Nodes.Find("第三章  合同条款及格式", true);
                    if (node.Length > 0)
                    {
                        TreeNode tn = node[0];
                        // The node is inserted only when it is absent, so repeated calls do not
                        // duplicate it.
                        if (tn.Nodes.Find("建设工程施工合同", true).Length == 0)
                        {
                            TreeNode tnChild = tn.Nodes.Insert(0, "建设工程施工合同");
                            // Name is set explicitly because the Insert overload taking only text
                            // leaves it empty. Without a Name, the Find checks above and the
                            // removal branch would not see this node on a later call.
                            tnChild.Name = "建设工程施工合同";
                            tnChild.Tag = new BiaoShuNodeInfo { cellfile = "建设工程施工合同.cll", nodetype = "1", id = "11" };

                        }

                        if (tn.Nodes.Find("建设工程施工合同(二)", true).Length == 0)
                        {
                            // Insert at index 1 puts the second contract right after the first,
                            // which was placed at index 0.
                            TreeNode tnChild = tn.Nodes.Insert(1, "建设工程施工合同(二)");
                            tnChild.Name = "建设工程施工合同(二)";
                            tnChild.Tag = new BiaoShuNodeInfo { cellfile = "建设工程施工合同二.cll", nodetype = "1", id = "12" };
                        }
                    }
                }
        }


        /// <summary>
        /// Returns the filename attribute of the first element named "mianword" in the config XML.
        /// It returns "" when the file is missing, no such element exists or parsing fails, and
        /// null when the element lacks the attribute.
        /// </summary>
        public string GetCurrentMainWordFile(string strfile)
        {
            if (!File.Exists(strfile))
            {
                MessageBox.Show("配置xml不存在");
                return "";
            }

            XmlTextReader readxml = new XmlTextReader(strfile);
            try
            {
                while (readxml.Read())
                {
                    XmlNodeType nType = readxml.NodeType;
                    if (nType == XmlNodeType.Element && readxml.LocalName == "mianword")
                    {
                        return readxml.GetAttribute("filename");

                    }
                }

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
                return "";
            }
            return "";
        }

        /// <summary>
        /// Finds the first "node" element whose text attribute equals strnode and opens its cllfile
        /// in NBiaoShuCell. The project copy under SavePath\BiaoShuType is tried first, then the
        /// template under exepath\文字部分.
        /// </summary>
        public bool LoadCellFile(string strfile, string strnode)
        {
            if (!File.Exists(strfile))
            {
                MessageBox.Show("配置xml不存在");
                return false;
            }

            XmlTextReader readxml = new XmlTextReader(strfile);
            try
            {
                bool getit = false;
                // getit stops the scan after the first matching node, so later duplicates with the
                // same text are ignored.
                while (readxml.Read() && !getit)
                {
                    XmlNodeType nType = readxml.NodeType;
                    if ((nType == XmlNodeType.Element) && (readxml.LocalName == "node") && readxml.HasAttributes && (readxml.GetAttribute("text") == strnode))
                    {
                        // CellTB is added before the file opens, so the cell page appears even
                        // when neither file exists and only a message is shown.
                        if (!this.NBiaoShuMainTab.Contains(this.CellTB))
                        {
                            this.NBiaoShuMainTab.TabPages.Add(this.CellTB);
                        }
                        getit = true;
                        string wordfile = readxml.GetAttribute("wordfile");
                        string cllfile = readxml.GetAttribute("cllfile");
                        string tmpfilename = CurrentPjInfo.SavePath + "\\" + this.BiaoShuType + "\\" + cllfile;

                        string tmpfilenamebak = this.exepath + "\\文字部分\\" + cllfile;
                        if (File.Exists(tmpfilename))
                        {
                            this.NBiaoShuCell.OpenFile(tmpfilename, null);
                        }
                        else if (File.Exists(tmpfilenamebak))
                        {
                            this.NBiaoShuCell.OpenFile(tmpfilenamebak, null);
                        }
                        else
                        {
                            MessageBox.Show(tmpfilenamebak + "不存在");
                        }


                        // Hides the labels, horizontal scrollbar and sheet tabs, and sets a white
                        // background, every time a node is loaded.
                        this.NBiaoShuCell.ShowTopLabel(0, 0);
                        this.NBiaoShuCell.ShowSideLabel(0, 0);
                        this.NBiaoShuCell.ShowHScroll(0, 0);
                        this.NBiaoShuCell.ShowSheetLabel(0, 0);
                        this.NBiaoShuCell.WndBkColor = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(255, 255, 255));
                    }
                }

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
            readxml.Close();
            // Returns true whenever the config file exists, whether or not a node matched or the
            // open succeeded.
            return true;
        }

        



        /// <summary>
        /// Handles context-menu picks on a tender cell control by item id. Ids 1019 and 1020 insert
        /// or delete a row at the current row. Id 1022, added by BiaoShuCellMenuStart, deletes the
        /// current sheet. The other listed ids do nothing here.
        /// </summary>
        private void BiaoShuCellMenuCommand(object sender, AxCELL50Lib._DCell2000Events_MenuCommandEvent e)
        {
            AxCELL50Lib.AxCell tmpCell = sender as AxCELL50Lib.AxCell;

            switch (e.itemid)
            {
                case 1019://插入
                    BiaoShuInsertRow(tmpCell);
                    break;
                case 1020://删除
                    BiaoShuDeleteRow(tmpCell);
                    break;
                case 1018:
                    break;
                case 1021:
                    break;
                case 1022://删除
                    DeleteSheet(tmpCell);
                    break;
                case 1023://添加投标人                    
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Deletes the current sheet only when more than one sheet exists, so a workbook always
        /// keeps at least one sheet.
        /// </summary>
        public void DeleteSheet(AxCell Cell)
        {
            if (Cell.GetTotalSheets() != 1)
            {
                Cell.DeleteSheet(Cell.GetCurSheet(), 1);
            }
        }

        /// <summary>
        /// Adds context-menu items depending on e.section. Section 1 gets the add (1023) and delete
        /// (1022) items, section 5 gets only delete (1022), and other sections get nothing from
        /// this handler.
        /// </summary>
        private void BiaoShuCellMenuStart(object sender, AxCELL50Lib._DCell2000Events_MenuStartEvent e)
        {

            AxCELL50Lib.AxCell tmpCell = sender as AxCELL50Lib.AxCell;

            if (e.section == 1)
            {
                tmpCell.AddPopMenu(1023, "添加投标人(&A)", 0);
                tmpCell.AddPopMenu(1022, "删除该投标人(&D)", 0);

            }
            else if (e.section == 5)
            {
                tmpCell.AddPopMenu(1022, "删除(&D)", 0);
            }
        }


        /// <summary>
        /// Inserts one row at the current row and gives it the height of the row above. With the
        /// current row at 5, the new row 5 takes row 4's height.
        /// </summary>
        public bool BiaoShuInsertRow(AxCell Cell)
        {
            Cell.InsertRow(Cell.GetCurrentRow(), 1, 0);
            int tmpheight = Cell.GetRowHeight(0, Cell.GetCurrentRow() - 1, Cell.GetCurSheet());//获取行高
            Cell.SetRowHeight(0, tmpheight, Cell.GetCurrentRow(), Cell.GetCurSheet());
            return true;
        }

        /// <summary>
        /// Deletes one row at the current row of the current sheet.
        /// </summary>
        public bool BiaoShuDeleteRow(AxCell Cell)
        {
            Cell.DeleteRow(Cell.GetCurrentRow(), 1, Cell.GetCurSheet());
            return true;
        }


        /// <summary>
        /// Walks the XML and visits each attribute of elements named Zgps. The tree view argument
        /// is not used in this code.
        /// </summary>
        public void LoadZGXml(TreeView tv, string strfile)
        {
            XmlTextReader readxml = new XmlTextReader(strfile);
            while (readxml.Read())
            {
                XmlNodeType nType = readxml.NodeType;
                if (nType == XmlNodeType.Element && readxml.LocalName == "Zgps" && (readxml.HasAttributes))
                {
                    for (int i = 0; i < readxml.AttributeCount; i++)
                    {
                        // MoveToAttribute repositions the reader onto the i-th attribute, so
                        // LocalName and Value below refer to that attribute rather than to the
                        // element.
                        readxml.MoveToAttribute(i);
                        string psystrr = "";
                        if (readxml.LocalName == "Psys")
                        {
                            psystrr += readxml.Value;
                        }
                        else if (readxml.LocalName == "Psbz")
                        {
                        }

                    }
                }
            }
            readxml.Close();
        }


        /// <summary>
        /// Applies the tender-cell look to every sheet, then wires the context-menu handlers and
        /// editing options. The loop leaves the last sheet as the current one.
        /// </summary>
        public void BiaoShuSetCellStyle(AxCell Cell)
        {
            for (int i = 0; i < Cell.GetTotalSheets(); i++)
            {
                Cell.ShowTopLabel(0, i);
                Cell.ShowHScroll(1, i);
                Cell.ShowSideLabel(0, i);
                Cell.ShowSheetLabel(0, i);
                Cell.SetCurSheet(i);
            }
            // Handlers are removed before being added, so calling this more than once on the same
            // control leaves one subscription of each instead of firing twice. Removing a handler
            // that was never attached has no effect.
            Cell.MenuStart -= new AxCELL50Lib._DCell2000Events_MenuStartEventHandler(this.BiaoShuCellMenuStart);
            Cell.MenuCommand -= new AxCELL50Lib._DCell2000Events_MenuCommandEventHandler(this.BiaoShuCellMenuCommand);
            Cell.MenuStart += new AxCELL50Lib._DCell2000Events_MenuStartEventHandler(this.BiaoShuCellMenuStart);
            Cell.MenuCommand += new AxCELL50Lib._DCell2000Events_MenuCommandEventHandler(this.BiaoShuCellMenuCommand);
            Cell.WndBkColor = ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(255, 255, 255));
            Cell.CurCellMoveDir = 2;
            Cell.AllowDragdrop = false;
            Cell.ExtendPaste = 2;
            Cell.AllowDbClickSideLabel = false;
            Cell.AllowDbClickTopLabel = false;
        }


        /// <summary>
        /// Saves and tears down the current document view. CAD, PDF and Word are closed first, then
        /// the tree-bound cell and every cached cell with a path are saved, and finally all MainTab
        /// pages are cleared.
        /// </summary>
        public void SaveMainTabState()
        {
            this.SetXiTongmessage(0, "");
            this.CloseCAD(); 
            this.ClosePDF();
            this.CloseDoc();
            this.bSave = false;

            // The folder is created before saving so that CellLib.SaveNBiaoShuCell and the cached
            // saves have a place to write.
            if (!Directory.Exists(this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType))
            {
                Directory.CreateDirectory(this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType);
            }
            string treefile = this.CurrentPjInfo.SavePath + "\\" + this.BiaoShuType + "\\" + this.BiaoShuType + "(树).xml";

            CellLib.SaveNBiaoShuCell(this);

            // Only slots holding both a control and a non-empty path are saved and closed. The
            // path is cleared afterwards so the next call does not save that slot again.
            for (int i = 0; i < BiaoShucellarray.Length; i++)
            {
                if (BiaoShucellarray[i] != null)
                {
                    if (BiaoShucellpath[i] != null && BiaoShucellpath[i] != "")
                    {
                        BiaoShucellarray[i].SaveFile(BiaoShucellpath[i], 1);
                        BiaoShucellarray[i].closefile();
                        BiaoShucellpath[i] = "";
                    }
                }
            }

            // BiaoShuType is cleared only after all saves, because the save paths are built from
            // it.
            this.BiaoShuType = "";
            if (this.MainTab.Contains(this.NBiaoShuTab))
            {
                this.MainTab.TabPages.Remove(this.NBiaoShuTab);
            }
            this.NBiaoShuMainTab.TabPages.Clear();
            if (this.MainTab.Contains(this.ZBTab))
            {
                this.MainTab.TabPages.Remove(this.ZBTab);
            }

            this.MainTab.TabPages.Clear();
        }


        /// <summary>
        /// Removes the selected tab and keeps the pagenum counter in step with the tab count.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MainTab.TabPages.Remove(this.MainTab.SelectedTab);
            this.pagenum--;
        }
        /// <summary>
        /// Rearranges SGCell for the chosen scoring mode. W is the control width minus
        /// GetColWidth(1, 0, 0). 分档打分 shows columns 5-9, "直接打分" shows 3, 4 and 10, and any other
        /// text hides 3-9.
        /// </summary>
        public void TechPFLXCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.TechPFLXCB.Text == "分档打分")
            {
                SGCell.SetColHidden(3, 4);
                SGCell.SetColHidden(10, 10);
                SGCell.SetColUnhidden(5, 9);
                // Each row's column 9 gets input type 5 in the tiered mode only.
                for (var i = 0; i < SGCell.GetRows(0); i++)
                {
                    SGCell.SetCellInput(9, i, 0, 5);
                }
                // With W = 2100 in the tiered mode, columns 1 and 2 get 2100 * 6 / 21 = 600, and
                // columns 5-10 get (int)(2100 * 1.8) / 21 = 180 each. Column 10 is sized while
                // hidden.
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 6 / 21, 1, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 6 / 21, 2, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 5, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 6, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 7, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 8, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 9, 0);
                SGCell.SetColWidth(1, (int)((SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 1.8) / 21, 10, 0);
            }
            else if (this.TechPFLXCB.Text == "直接打分")
            {
                SGCell.SetColHidden(5, 9);
                SGCell.SetColUnhidden(3, 4);
                SGCell.SetColUnhidden(10, 10);
                // With W = 2100 in the direct mode, columns 1 and 2 get 800, and columns 3, 4 and
                // 10 get 2100 * 5 / 3 / 21 = 166 through integer division.
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 8 / 21, 1, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 8 / 21, 2, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 5 / 3 / 21, 3, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 5 / 3 / 21, 4, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) * 5 / 3 / 21, 10, 0);
            }
            else
            {
                SGCell.SetColHidden(3, 9);
                // In the fallback mode columns 1 and 2 split W evenly, 1050 each for W = 2100.
                // Column 10 keeps whatever hidden state an earlier mode left.
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) / 2, 1, 0);
                SGCell.SetColWidth(1, (SGCell.Width - SGCell.GetColWidth(1, 0, 0)) / 2, 2, 0);
            }
        }

        /// <summary>
        /// Returns the first node whose Name matches at any depth, or null when none does.
        /// </summary>
        public TreeNode GetTreeNode(TreeView tv, string strname)
        {
            TreeNode[] temptn = tv.Nodes.Find(strname, true);
            if (temptn.Length > 0)
            {
               return temptn[0];
            }
            return null; 
        }

        /// <summary>
        /// Re-runs the edit-finish handlers of the four scoring cells with null arguments, then
        /// refreshes the combo-dependent layout, the tab pages and the project-overview check. It
        /// always returns true.
        /// </summary>
        public bool LoadZBXML()
        {
            this.Cell9_EditFinish(this.SGCell, null);
            this.Cell11_EditFinish(this.ZHCell, null);
            this.Cell12_EditFinish(this.QtCell, null);
            this.Cell13_EditFinish(this.JingJiHLCell, null);

            CB1_SelectedIndexChanged(null, null);

            updateHLXPBBFTabPages();
            XMGKOP.IsCanOutFromXMGK(this, ZBinfoTable, false);

            return true;
        }

        /// <summary>
        /// Writes psbz into column 1 of ZGPSTable at row type + 31, so type "2" lands in row 33. A
        /// non-numeric type makes Int32.Parse throw.
        /// </summary>
        public bool AddRowToPsYqTable(string psys, string psbz, string type)
        {
            int type1 = Int32.Parse(type);
            this.ZGPSTable.SetCellString(1, type1 + 31, psbz);
            return true;
        }

        /// <summary>
        /// Checks every item whose index is a set bit of value, highest bit first. Items already
        /// checked stay checked.
        /// </summary>
        public void SetLBValue(CheckedListBox lb, string value)
        {
            int iTest = Convert.ToInt32(value);
            do
            {
                int iPow = 0;
                // Finds the first power of two greater than iTest. The decrement then gives the
                // highest set bit: for 5, the loop stops at 8 (iPow = 3), item 2 is checked and 4
                // is subtracted, then item 0 is checked for the remaining 1.
                for (iPow = 0; iTest >= Math.Pow(2, iPow); iPow++) ;
                if (--iPow >= 0)
                {
                    lb.SetItemChecked(iPow, true);
                }
                // For value 0, iPow ends at -1 and (int)Math.Pow(2, -1) is 0, so nothing is
                // checked and the loop exits.
                iTest -= (int)Math.Pow(2, iPow);
            }
            while (iTest > 0);
        }
    }
}
