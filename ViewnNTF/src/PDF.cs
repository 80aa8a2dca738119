/*
 * Shows PDF files in a form that hosts an ActiveX PDF reader control, using one of two layouts
 * that share the same reader instance. OpenPdf hides the split layout, moves the reader into the
 * full-size panel, opens one file and returns that panel. LoadFiles shows the split layout, moves
 * the reader into its right pane and fills the left tree through LoadTBPDFFiles from
 * PreviewFiles.xml in the startup folder. Each tree node that maps to a file keeps the file's full
 * path in ToolTipText, and selecting such a node opens that file in the reader. Before any open,
 * the file recorded in the reader's FileName is closed, and a failed open hands the file to the
 * system's associated program and asks the application to exit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using ZTBCommonLib;
using System.Diagnostics;

namespace ViewnNTF
{
    public partial class PDF : Form
    {
        /// <summary>
        /// Startup folder of the application; LoadFiles strips any trailing backslash from it on
        /// each call.
        /// </summary>
        string strAppPath = Application.StartupPath;
        /// <summary>
        /// 构造函数
        /// </summary>
        public PDF()
        {
            InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// 重写打开PDF文档的方法
        /// </summary>
        /// <param name="strfile">PDF文件路径</param>
        /// <returns></returns>
        public Panel OpenPdf(string strfile)
        {
            // The reader's FileName records what is open: when it is set, the current document is
            // closed and the record cleared before another file is loaded.
            if (!string.IsNullOrEmpty(this.PDFReader.FileName))
            {
                this.PDFReader.WebClose();
                this.PDFReader.FileName = string.Empty;
            }
            
            // Both containers are docked to Fill over the whole client area, so only one of them
            // is made visible at a time.
            this.split_PDF.Visible = false;
            this.PN_PDF.Visible = true;
            // Adding the reader to PN_PDF takes it out of the split's right pane, since a control
            // has only one parent; ShowWCP must therefore run before the open on every layout
            // switch.
            ShowWCP(PN_PDF);
            try
            {
                this.PDFReader.WebOpenLocalFile(strfile);
                // FileName is set only after the open succeeds, so a failed open leaves it empty
                // and the next open skips WebClose.
                this.PDFReader.FileName = strfile;
            }
            catch (Exception ex)
            {
                // On failure the user is told, the file is passed to the system program, and the
                // application is asked to exit; the method then returns null, so callers must
                // check for it.
                MessageBox.Show("应用程序出错：" + ex.Message + ",尝试使用系统程序打开文件，并尝试重启本程序！");
                UseSysProcess(strfile);
                Application.Exit();
                return null;
            }
            // Update forces any pending repaint of the reader and its panel to run now, so the
            // document shows before the caller continues.
            this.PDFReader.Update();
            this.PN_PDF.Update();
            this.Text = strfile;
            return this.PN_PDF;
        }
        /// <summary>
        /// Starts the file itself as the process, which relies on the default shell start to launch
        /// the program associated with its extension; any failure is only logged.
        /// </summary>
        void UseSysProcess(string strFile)
        {
            try
            {
                Process pUser = new Process();
                pUser.StartInfo.FileName = strFile;
                pUser.Start();
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
        }

        /// <summary>
        /// 界面关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PDF_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// Moves the reader into ctrlParent and reapplies its layout and display options, returning
        /// false only when no parent is given. Options the user changed in the reader are reset
        /// each time the layout switches.
        /// </summary>
        private bool ShowWCP(Control ctrlParent)
        {
            if (ctrlParent == null)
            {
                return false;
            }
            // The Contains check keeps the control from being added twice when the parent already
            // holds it.
            if (!ctrlParent.Controls.Contains(this.PDFReader))
            {
                ctrlParent.Controls.Add(this.PDFReader);
            }
            // Location and Size match the parent at once, and Dock = Fill keeps the control sized
            // to the parent after that.
            this.PDFReader.Location = new System.Drawing.Point(0, 0);
            this.PDFReader.Size = new System.Drawing.Size(ctrlParent.Width, ctrlParent.Height);
            this.PDFReader.Dock = DockStyle.Fill;
            this.PDFReader.ShowTitle = 0;
            this.PDFReader.ShowMenus = 1;
            this.PDFReader.ShowMarks = 1;
            this.PDFReader.Zoom = 100;
            this.PDFReader.DisplayMode = 3;            
            this.PDFReader.EnableTools("电子签章", 2);
            this.PDFReader.EnableTools("批量验证", 2);
            // Refresh repaints the parent at once, so the moved reader shows in its new place.
            ctrlParent.Refresh();
            return true;
        }
        /// <summary>
        /// Switches to the tree layout and rebuilds the tree for one folder. The root node is named
        /// after the last path segment without its extension, so C:\Bids\Project1 gives a root
        /// labelled Project1. Errors are logged, and any nodes already added are kept.
        /// </summary>
        public void LoadFiles(string strDir)
        {
            try
            {
                this.split_PDF.Visible = true;
                this.PN_PDF.Visible = false;
                ShowWCP(split_PDF.Panel2);
                // Clearing first keeps repeated calls from stacking several root nodes.
                treePDFFiles.Nodes.Clear();
                strAppPath = strAppPath.TrimEnd('\\');

                TreeNode node = treePDFFiles.Nodes.Add(Path.GetFileNameWithoutExtension(strDir));
                // bOnlyPDF is true here, so attachment entries that are not .pdf files are left
                // out.
                LoadTBPDFFiles(strDir, true,ref node);
                treePDFFiles.ExpandAll();
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
        }
        /// <summary>
        /// 根据目录加载文件
        /// </summary>
        /// <param name="strDir">目录</param>
        /// <param name="bOnlyPDF">是否仅pdf预览文件</param>
        /// <param name="pNode">父节点</param>
        public static void LoadTBPDFFiles(string strDir,bool bOnlyPDF,ref TreeNode pNode)
        {
            // With XmlResolver set to null, the reader does not fetch external DTDs or entities
            // referenced by the list file.
            XmlTextReader reader = new XmlTextReader(Application.StartupPath.TrimEnd('\\') + "\\PreviewFiles.xml");
            reader.XmlResolver = null;
            try
            {
                
                int count = 0;
                string strname = null;
                string strdata = null;
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        // Only start tags named Item (case-insensitive) are handled, and their
                        // nesting in the XML is ignored, so every node built here hangs under
                        // pNode.
                        if (reader.LocalName.Equals("Item", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                count = reader.AttributeCount;
                                for (int i = 0; i < count; i++)
                                {
                                    // MoveToAttribute(i) places the reader on each attribute in
                                    // turn, so LocalName and Value refer to that attribute until
                                    // the next Read.
                                    reader.MoveToAttribute(i);
                                    //节点名称
                                    if (reader.LocalName.Equals("nodetext", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strname = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("tiptext", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        //关联的文件名
                                        strdata = strDir + "\\" + reader.Value;
                                    }
                                }
                                // Example: strDir C:\Bid and tiptext a.pdf give C:\Bid\a.pdf, and
                                // if that file exists it becomes a leaf labelled by nodetext with
                                // that path as its tooltip.
                                if (File.Exists(strdata))
                                {
                                    pNode.Nodes.Add(strname).ToolTipText = strdata;
                                }
                                else
                                {
                                    // When the path is a folder, attachments are listed only if
                                    // TechFileTender.xml and the fixed attachment folder both
                                    // exist under strDir; the files come from that fixed folder,
                                    // not from strdata.
                                    if (Directory.Exists(strdata))
                                    {
                                        string strTFXml = strDir + "\\TechFileTender.xml";
                                        string strTFAttch = strDir + "\\施工组织设计附件";
                                        if (File.Exists(strTFXml) && Directory.Exists(strTFAttch))
                                        {
                                            // A null tooltip marks a grouping node, which
                                            // AfterSelect expands instead of trying to open.
                                            TreeNode trNode = pNode.Nodes.Add(strname);
                                            trNode.ToolTipText = null;
                                            string strAttAch = "";
                                            foreach (string item in Directory.GetFiles(strTFAttch))
                                            {
                                                strAttAch = strDir + "\\施工组织设计附件\\" + Path.GetFileName(item);
                                                // Extensions are compared in lower case, so with
                                                // bOnlyPDF a.PDF is kept and a.docx is skipped.
                                                if (bOnlyPDF && Path.GetExtension(item).ToLower() != ".pdf")
                                                {
                                                    continue;
                                                }
                                                trNode.Nodes.Add(Path.GetFileNameWithoutExtension(item)).ToolTipText = strAttAch;
                                            }
                                        }
                                    }
                                    // This branch runs whenever the path is not an existing file,
                                    // apart from the folder branch above, and it uses the folder
                                    // named by the label itself, strDir plus nodetext, rather than
                                    // tiptext.
                                    if (strname == "施工组织设计正文")
                                    {
                                        string strTF = strDir + "\\" +strname;
                                        if (Directory.Exists(strTF))
                                        {
                                            string strModelTF = strDir + "\\TechFile.xml";
                                            // This runs before TechFile.xml is checked, so it runs
                                            // even when that file is missing.
                                            FileImage.GetDir(strTF, true);
                                            if (File.Exists(strModelTF))
                                            {
                                                TreeNode trNode = pNode.Nodes.Add(strname);
                                                trNode.ToolTipText = null;
                                                //记载XML文件到内存中                                                
                                                XmlDocument TFDoc = new XmlDocument();
                                                // External resource resolution is turned off for
                                                // TechFile.xml as well.
                                                TFDoc.XmlResolver = null;
                                                TFDoc.Load(strModelTF);
                                                XmlNode TFlist = TFDoc.DocumentElement;
                                                if (TFlist != null)
                                                {
                                                    XmlNodeList nodeList = TFlist.ChildNodes;
                                                    string strNodeText = "";
                                                    string strFilePath = "";
                                                    foreach (XmlNode node in nodeList)
                                                    {
                                                        strNodeText = FileImage.GetNodeAttriValue(node, "nodetext");
                                                        // Only top-level children whose nodetext equals the
                                                        // fixed heading string are expanded; the root's
                                                        // other children add nothing.
                                                        if (!string.IsNullOrEmpty(strNodeText) && strNodeText.Equals("二、评分点说明"))
                                                        {
                                                            if (node.HasChildNodes)
                                                            {
                                                                int iCount = node.ChildNodes.Count;
                                                                for (int j = 0; j < iCount; j++)
                                                                {
                                                                    XmlNode xNode = node.ChildNodes.Item(j);
                                                                    if (XmlNodeType.Element == xNode.NodeType)
                                                                    {
                                                                        strNodeText = FileImage.GetNodeAttriValue(xNode, "nodetext");
                                                                        strFilePath = FileImage.GetNodeAttriValue(xNode, "tiptext");
                                                                        // j indexes every child node, so first and last are
                                                                        // by raw position. Those two map to the base name
                                                                        // plus t.pdf, and the others to base name plus .pdf.
                                                                        // Example: tiptext dir\sec1.doc gives
                                                                        // strTF\sec1t.pdf at index 0 and strTF\sec1.pdf at a
                                                                        // middle index.
                                                                        if (j == 0 || iCount-1==j)
                                                                        {
                                                                            strFilePath = strTF + "\\" + Path.GetFileNameWithoutExtension(strFilePath) + "t.pdf"; 
                                                                        }
                                                                        else
                                                                        {
                                                                            strFilePath = strTF + "\\" + Path.GetFileNameWithoutExtension(strFilePath) + ".pdf";
                                                                        }
                                                                        // A section whose PDF is missing is left out
                                                                        // together with all of its child entries.
                                                                        if (File.Exists(strFilePath))
                                                                        {
                                                                            TreeNode subNode = trNode.Nodes.Add(strNodeText);
                                                                            subNode.ToolTipText = strFilePath;
                                                                            XmlNodeList xNodeList = xNode.ChildNodes;
                                                                            foreach (XmlNode item in xNodeList)
                                                                            {
                                                                                // Child entries keep only the file name from tiptext
                                                                                // and are looked up directly in strTF. With bOnlyPDF
                                                                                // only .pdf files are added; otherwise every
                                                                                // existing file is added.
                                                                                strFilePath = FileImage.GetNodeAttriValue(item, "tiptext");
                                                                                strFilePath = strTF + "\\" + Path.GetFileName(strFilePath);
                                                                                if (File.Exists(strFilePath))
                                                                                {
                                                                                    if (bOnlyPDF && Path.GetExtension(strFilePath).ToLower() == ".pdf")
                                                                                    {
                                                                                        subNode.Nodes.Add(Path.GetFileNameWithoutExtension(strFilePath)).ToolTipText = strFilePath;
                                                                                    }
                                                                                    else if (!bOnlyPDF)
                                                                                    {
                                                                                        subNode.Nodes.Add(Path.GetFileNameWithoutExtension(strFilePath)).ToolTipText = strFilePath;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The reader is closed on both the normal and the exception path, so the list file
                // is released either way.
                reader.Close();
            }
            catch (Exception ex)
            {
                reader.Close();
                LogClass.ExceptionLog(ex);
            }
        }
        /// <summary>
        /// 打开当前选中的PDF文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treePDFFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node == null)
                {
                    return;
                }
                treePDFFiles.SelectedNode = e.Node;
                TreeNode current = e.Node;
                // Grouping nodes have an empty tooltip, so selecting one only expands it.
                if (string.IsNullOrEmpty(current.ToolTipText))
                {
                    current.Expand();
                    return;
                }
                string strFile = current.ToolTipText;
                // Same close-then-open order as OpenPdf, and FileName again records the file only
                // after a successful open.
                if (!string.IsNullOrEmpty(this.PDFReader.FileName))
                {
                    this.PDFReader.WebClose();
                    this.PDFReader.FileName = string.Empty;
                }
                try
                {
                    this.PDFReader.WebOpenLocalFile(strFile);
                    this.PDFReader.FileName = strFile;
                }
                catch (Exception ex)
                {
                    // This inner catch absorbs open failures, so the outer handler only logs
                    // errors from the other steps.
                    MessageBox.Show("应用程序出错：" + ex.Message + ",尝试使用系统程序打开文件，并尝试重启本程序！");
                    UseSysProcess(strFile);
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
        }
        /// <summary>
        /// 重绘文件节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Selected nodes are painted by hand with a fixed RGB fill over the node bounds and
            // white text in e.Bounds widened by 2 pixels on each side; all other nodes fall back
            // to default drawing.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(175, 202, 235));
                e.Graphics.FillRectangle(br, e.Node.Bounds);
                // The node's own font is used when one is set, otherwise the tree's font.
                var font = e.Node.NodeFont ?? ((TreeView)sender).Font;
                e.Graphics.DrawString(e.Node.Text, font, System.Drawing.Brushes.White, Rectangle.Inflate(e.Bounds, 2, 0));
            }
            else
            {
                e.DrawDefault = true;
            }

            // The focus outline is drawn after either branch, as a dotted black rectangle one
            // pixel narrower and shorter than the node bounds, so its right and bottom edges stay
            // inside them.
            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (var focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    Rectangle focusBounds = e.Node.Bounds;
                    focusBounds.Size = new Size(focusBounds.Width - 1,
                    focusBounds.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }
    }
}
