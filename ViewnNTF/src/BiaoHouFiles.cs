/*
 * Previews post-bid data. OpenBiaoHouFile extracts an archive into a timestamped folder under
 * Preview and, following BiaoHouFiles.xml, adds treeFiles nodes whose Tag is a type string and
 * whose ToolTipText is a path. Selecting one of these nodes runs the matching Prew method, which
 * rebuilds treeChildFiles and, for tender and nNTF files, fills the XinXiTable grid, reusing
 * earlier extraction output when present. Selecting a treeChildFiles node goes through OpenFile,
 * which shows the grid, embeds a PDF or CAD viewer in splitChildContainer.Panel2, or passes the
 * file to the shell. docPBBG is loaded on open and read again by PrewPBBG.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using ViewBH;
using ZTBCommonLib;
using LCFileBrowser;
using CzcTable;

namespace ViewnNTF
{
    public partial class BiaoHouFiles : Form
    {
        /// <summary>
        /// Folder name and label for the tender preview. PrewZDFile sets it to 招标文件 or 答疑文件 before
        /// each preview, so derived files for the two kinds land in separate subfolders.
        /// </summary>
        private string strZDType = "招标文件";
        /// <summary>
        /// Program folder used to find BiaoHouFiles.xml, the Preview folder and the header image.
        /// The constructor strips any trailing backslash, so each appended "\..." part carries
        /// exactly one separator.
        /// </summary>
        private string strAppPath = Application.StartupPath;
        /// <summary>
        /// Holds the parsed BiaoHouFiles.xml after OpenBiaoHouFile. PrewPBBG walks it again later,
        /// so an evaluation-tool preview depends on an archive having been opened on this form
        /// first.
        /// </summary>
        private XmlDocument docPBBG = new XmlDocument();
        /// <summary>
        /// Scratch buffer that PreViewsovleZBFile fills with each attribute value before passing it
        /// by ref to FileImage.GetXmlValue; DisplayJbxx declares its own local of the same name
        /// instead.
        /// </summary>
        private string strTempValue = "";

        /// <summary>
        /// Sets the grid line colour, which the custom cell painters also use for their borders,
        /// and the column header height of 30 pixels.
        /// </summary>
        public BiaoHouFiles()
        {
            InitializeComponent();
            XinXiTable.GridColor = Color.FromArgb(212, 217, 223);
            XinXiTable.ColumnHeadersHeight = 30;
            strAppPath = strAppPath.TrimEnd(new char[] { '\\' });
        }
        #region 打开标后数据
        /// <summary>
        /// Returns false only for an empty name. Every other path, including one where an exception
        /// was logged, ends by setting the window title to the archive path and returning true. On
        /// success treeFiles holds one top-level node per configured entry whose folder held files.
        /// </summary>
        public bool OpenBiaoHouFile(string strBHFile)
        {
            try
            {
                if (string.IsNullOrEmpty(strBHFile))
                {
                    return false;
                }
                // Each open extracts into its own folder, named from the current time down to the
                // second, so earlier extractions are left in place beside it.
                string strTempDir = strAppPath + "\\Preview\\" + DateTime.Now.ToString("yyyyMMddHHmmss");
                FileImage.GetDir(strTempDir, true);

                // BHMainForm.PreviewFileInfo is updated at each stage as status text. The archive
                // is then passed to the native UnRarFile entry point, with strTempDir as the
                // output folder.
                BHMainForm.PreviewFileInfo = "正在解压标后数据......";
                UnRarFile(strBHFile, strTempDir);
                // If extraction produced any subfolder, the first one becomes the data root. An
                // archive that wraps everything in one top folder and one that does not are both
                // handled; with several subfolders only the first is used.
                string[] subdirs = Directory.GetDirectories(strTempDir);
                string strRealDir = strTempDir;
                if (subdirs.Length != 0)
                {
                    strRealDir = subdirs[0];
                }
                BHMainForm.PreviewFileInfo = "正在获取文件......";

                treeFiles.Nodes.Clear();
                // The config is reloaded on every open. Each child of its root describes one
                // section: nodetext is both the tree label and the subfolder name under
                // strRealDir, and type chooses the handler.
                docPBBG.Load(strAppPath + "\\BiaoHouFiles.xml");
                XmlNodeList childNodeLists = (XmlNodeList)docPBBG.DocumentElement.ChildNodes;
                int childNodeCnt = childNodeLists.Count;
                string strNodeText = "";
                string strType = "";
                // strNodeText and strType are declared outside the loop and never reset, so an
                // element that lacks one of the attributes reuses the value from the element
                // before it.
                for (int i = 0; i < childNodeCnt; i++)
                {
                    foreach (XmlAttribute curAttri in childNodeLists[i].Attributes)
                    {
                        if (curAttri.LocalName.Equals("nodetext", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strNodeText = curAttri.Value;
                        }
                        else if (curAttri.LocalName.Equals("type", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strType = curAttri.Value;
                        }
                    }
                    // Each Open method adds its section only if strRealDir\nodetext exists and
                    // contains files. A missing section leaves no node and is not reported.
                    if ("0" == strType || "1" == strType)//招标文件或答疑文件
                    {
                        OpenZDFile(strNodeText, strRealDir + "\\" + strNodeText, strType);
                    }
                    else if ("2" == strType)//控制价
                    {
                        OpenKZJFile(strNodeText, strRealDir + "\\" + strNodeText, strType);
                    }
                    else if ("3" == strType)//nntf
                    {
                        OpenNNTF(strNodeText, strRealDir + "\\" + strNodeText, strType);
                    }
                    else if ("4" == strType)//评标工具
                    {
                        OpenPBBG(strNodeText, strRealDir + "\\" + strNodeText, strType);
                        // Processing stops at the first type 4 entry; config elements after it are
                        // ignored.
                        break;
                    }
                }

                // When no section matched, the message is shown, but true is still returned below.
                if (treeFiles.Nodes.Count == 0)
                {
                    MessageBox.Show("打开的标后数据不符合已知的数据格式！", "未来招投标文件预览工具");
                }
                else
                {
                    // Setting SelectedNode raises treeFiles_AfterSelect, so the first file of the
                    // top section is previewed at once. If that section has no children, FirstNode
                    // is null and nothing is selected.
                    treeFiles.ExpandAll();
                    treeFiles.TopNode.Expand();
                    treeFiles.SelectedNode = treeFiles.TopNode.FirstNode;
                }
            }
            catch (Exception ex)
            {
                // Failures in extraction, config loading or the handlers are only logged; nodes
                // already added stay in the tree.
                LogClass.ExceptionLog(ex);
            }
            this.Text = strBHFile;
            return true;
        }
        /// <summary>
        /// 打开招标投标文件
        /// </summary>
        /// <param name="strZDNodeText"></param>
        /// <param name="strZDDir"></param>
        /// <returns></returns>
        public bool OpenZDFile(string strZDNodeText, string strZDDir, string strType)
        {
            if (!Directory.Exists(strZDDir))
            {
                return false;
            }

            string[] ZDFiles = Directory.GetFiles(strZDDir);
            if (ZDFiles.Length == 0)
            {
                return false;
            }

            // Only the first file found in the folder is listed; any others are ignored. The
            // category node gets no Tag, which treeFiles_AfterSelect treats as expand-only.
            string strZDFile = ZDFiles[0];
            TreeNode nodeFile = treeFiles.Nodes.Add(strZDNodeText).Nodes.Add(Path.GetFileNameWithoutExtension(strZDFile));
            // ToolTipText stores the full path that treeFiles_AfterSelect later hands to
            // PrewZDFile, and Tag carries the type string that picks the preview.
            nodeFile.ToolTipText = strZDFile;
            nodeFile.Tag = strType;//0,招标文件；1，答疑文件
            return true;
        }
        /// <summary>
        /// 预览招标文件
        /// </summary>
        /// <param name="strType"></param>
        /// <param name="strFile"></param>
        private void PrewZDFile(string strType, string strFile)
        {
            // A stale or missing path returns at once, leaving treeChildFiles and XinXiTable as
            // they were.
            if (!File.Exists(strFile))
            {
                return;
            }

            if ("0" == strType)//招标投标文件
            {
                strZDType = "招标文件";
            }
            else//答疑文件
            {
                strZDType = "答疑文件";
            }
            // Any exception from parsing, tree building or colouring is swallowed without logging,
            // so the preview may simply stay partly filled.
            try
            {
                // Derived files go into a subfolder named after strZDType, next to the source. For
                // D:\p\ZB\a.dat with type "1" this is D:\p\ZB\答疑文件, with PBZB.xml inside it.
                string strPreviewPath = (Path.GetDirectoryName(strFile)).TrimEnd(new char[] { '\\' }) + "\\" + strZDType;
                string strZBXmlFile = strPreviewPath + "\\PBZB.xml";
                if (!File.Exists(strZBXmlFile))//如果不存在xml文件则转换
                {
                    // ParserNZF fills strPreviewPath from the source file. PreviewFileInfo is
                    // passed by ref so the parser can update the status text. Because PBZB.xml's
                    // presence gates this call, a later selection of the same file skips parsing
                    // and reuses what is on disk.
                    ParserNZF.ParserNZBFile(strFile, strPreviewPath, ref BHMainForm.PreviewFileInfo);
                }
                // Rebuilds treeChildFiles and the XinXiTable rows from PBZB.xml. The copies and
                // decoded files it produces all go under strPreviewPath.
                PreViewsovleZBFile(strPreviewPath, strZBXmlFile, strZDType);
                // Selecting the top node raises treeChildFiles_AfterSelect, which hands that node
                // to OpenFile. Here that node is 招标文件信息, which is tagged for the info grid.
                if (treeChildFiles.Nodes.Count != 0)
                {
                    treeChildFiles.TopNode.Expand();
                    treeChildFiles.SelectedNode = treeChildFiles.TopNode;
                }
                Color color_white = Color.White;
                Color color_blue = Color.FromArgb(229, 242, 248);
                // Cell back colours alternate by row index: rows 0 and 2 are white, rows 1 and 3
                // light blue. This matches the stripe that PaintGridViewRowCell draws in the row
                // headers.
                foreach (DataGridViewRow curRow in XinXiTable.Rows)
                {
                    Color color_paint = curRow.DefaultCellStyle.BackColor;
                    if (curRow.Index % 2 == 0)
                    {
                        color_paint = color_white;
                    }
                    else
                    {
                        color_paint = color_blue;
                    }
                    foreach (DataGridViewCell curCell in curRow.Cells)
                    {
                        curCell.Style.BackColor = color_paint;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns false only when zbfile is missing, after showing a message; otherwise it returns
        /// true even if parsing stopped on an exception. Five fixed top nodes are added first, then
        /// the XML is streamed once. Each recognised element adds a child under one of those nodes,
        /// copies or writes a file under previewpath, or appends label/value rows to XinXiTable.
        /// </summary>
        public bool PreViewsovleZBFile(string previewpath, string zbfile, string strZDType)
        {
            if (!File.Exists(zbfile))
            {
                MessageBox.Show("导入的招标文件缺少xml文件");
                return false;
            }

            // The grid and the child tree are reset first, so rows from an earlier preview or from
            // DisplayJbxx don't mix with this file's rows.
            XinXiTable.Rows.Clear();
            treeChildFiles.SelectedNode = null;//Mono 的 Clear 会把选中移到下一节点并触发 AfterSelect
            treeChildFiles.Nodes.Clear();

            string strFilePath = previewpath + "\\";
            //节点信息基础结构
            NodeInfo curNodeInfo = new NodeInfo();
            //招标文件信息
            TreeNode zbInfoNode = treeChildFiles.Nodes.Add("招标文件信息");
            // OpenFile checks for FileLx -1 to show XinXiTable instead of opening a file, so
            // selecting this node displays the rows gathered below.
            curNodeInfo.FileLx = -1;
            zbInfoNode.Name = "招标文件信息";
            zbInfoNode.Tag = curNodeInfo;

            //评标标准及方法，格式统一为PDF。
            TreeNode nodepbbz = treeChildFiles.Nodes.Add("评标办法及审查方式");
            // The file name 评标办法.pdf in the preview folder is fixed. The node is added whether or
            // not that file exists, and FileLx 1 makes OpenFile open FilePathName.
            NodeInfo bajsInfo = new NodeInfo();
            bajsInfo.FileName = "评标办法.pdf";
            bajsInfo.FileLx = 1;
            bajsInfo.FilePathName = strFilePath + bajsInfo.FileName;
            nodepbbz.Name = "评标办法及审查方式";
            nodepbbz.Tag = bajsInfo;

            //招标文件附件，有的有，有的没有
            TreeNode nodeZBAttach = treeChildFiles.Nodes.Add("招标文件附件");
            // Each container node's Name equals its text because the handlers below find it with
            // Nodes.Find, which matches Name, not Text. If one is renamed without the other, the
            // lookup fails and children meant for that node are dropped.
            nodeZBAttach.Name = "招标文件附件";
            nodeZBAttach.Tag = null;

            //设计图纸，即CAD文件
            TreeNode nodeSJTZ = treeChildFiles.Nodes.Add("招标文件CAD附件");
            nodeSJTZ.Name = "招标文件CAD附件";
            nodeSJTZ.Tag = null;

            //承诺书PDF文件
            TreeNode cnsnode = treeChildFiles.Nodes.Add("承诺书");
            cnsnode.Name = "承诺书";
            cnsnode.Tag = null;

            // Passed as the keyword to FileImage's delete and decode helpers, for example 招标文件预览
            // for a tender file.
            string strKeyword = strZDType + "预览";

            // A forward-only reader streams the file. With XmlResolver set to null, no external
            // DTD or entity is fetched while reading.
            XmlTextReader xmlReader = new XmlTextReader(zbfile);
            xmlReader.XmlResolver = null;
            int iAttriCount = 0;
            string strCurCadDir = null;
            try
            {
                // Elements are matched by LocalName, ignoring case. Unlisted elements are passed
                // over, but Read still descends into them, so a listed element is found at any
                // depth.
                while (xmlReader.Read())
                {
                    XmlNodeType nType = xmlReader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (xmlReader.LocalName.Equals("ZBFile", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region ZBFile 招标附件
                            // Each ZBFile element describes one attachment; its attributes may
                            // come in any order, and unknown ones are ignored.
                            if (xmlReader.HasAttributes)
                            {
                                NodeInfo zbattachInfo = new NodeInfo();
                                iAttriCount = xmlReader.AttributeCount;
                                for (int i = 0; i < iAttriCount; i++)
                                {
                                    // MoveToAttribute leaves the reader on the attribute, so
                                    // LocalName and Value refer to that attribute. The outer Read
                                    // then continues with the node after the element.
                                    xmlReader.MoveToAttribute(i);
                                    strTempValue = xmlReader.Value;
                                    FileImage.GetXmlValue(ref strTempValue, false);
                                    if (xmlReader.LocalName.Equals("Xh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        zbattachInfo.FileXh = strTempValue;
                                    }
                                    else if (xmlReader.LocalName.Equals("FileName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        zbattachInfo.FileName = strTempValue;
                                    }
                                    else if (xmlReader.LocalName.Equals("FileLx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        zbattachInfo.FileLx = DataTypeConvert.ConvertToInt(strTempValue);
                                    }
                                    else if (xmlReader.LocalName.Equals("TenderLx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        zbattachInfo.TenderLx = DataTypeConvert.ConvertToInt(strTempValue);
                                    }
                                    else if (xmlReader.LocalName.Equals("TenderName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        zbattachInfo.TenderName = strTempValue;
                                    }
                                }
                                // Attachments whose TenderLx is 9, or that have no TenderName, get
                                // no node and no file handling.
                                if (9 != zbattachInfo.TenderLx && !string.IsNullOrEmpty(zbattachInfo.TenderName))
                                {
                                    if (string.IsNullOrEmpty(zbattachInfo.FileName))
                                    {
                                        zbattachInfo.FileName = zbattachInfo.TenderName;
                                    }
                                    // Only the last path segment of each name is kept, so a value
                                    // like sub\附件.pdf becomes 附件.pdf and is looked up directly
                                    // under strFilePath.
                                    zbattachInfo.FileName = Path.GetFileName(zbattachInfo.FileName);
                                    zbattachInfo.TenderName = Path.GetFileName(zbattachInfo.TenderName);
                                    if (!zbattachInfo.FileName.Equals(zbattachInfo.TenderName))
                                    {
                                        // The file is stored under its TenderName. If no file with
                                        // the FileName exists yet, the stored file is copied to
                                        // that name and the original removed, for example t01.pdf
                                        // becomes 附件.pdf. If the FileName file already exists,
                                        // both files are left alone.
                                        if (!File.Exists(strFilePath + zbattachInfo.FileName) && File.Exists(strFilePath + zbattachInfo.TenderName))
                                        {
                                            File.Copy(strFilePath + zbattachInfo.TenderName, strFilePath + zbattachInfo.FileName, true);
                                            zbattachInfo.FilePathName = strFilePath + zbattachInfo.FileName;
                                            FileImage.DelFileOrFolder(true, strFilePath + zbattachInfo.TenderName, null, strKeyword, false);
                                        }
                                    }
                                    // FilePathName is set from FileName whatever the copy outcome,
                                    // so the node may point to a file that is not there.
                                    zbattachInfo.FilePathName = strFilePath + zbattachInfo.FileName;
                                    TreeNode[] findnode = treeChildFiles.Nodes.Find("招标文件附件", false);
                                    if (findnode.Length != 0)
                                    {
                                        // The node text drops the extension. The tooltip holds the
                                        // full path, which OpenFile tries first when the node is
                                        // selected.
                                        TreeNode fjnode = findnode[0].Nodes.Add(Path.GetFileNameWithoutExtension(zbattachInfo.FileName));
                                        fjnode.Tag = zbattachInfo;
                                        fjnode.ToolTipText = zbattachInfo.FilePathName;
                                    }
                                }
                            }
                            #endregion
                        }

                        else if (xmlReader.LocalName.Equals("CNS", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 解析CNS
                            // GetAttribute with an empty namespace returns null for a missing
                            // attribute, and the IsNullOrEmpty checks below treat that like an
                            // empty value.
                            if (xmlReader.HasAttributes)
                            {
                                string strNo = "";
                                string strCNSFileName = "";
                                string strCurCNSpdfFile = "";
                                strNo = xmlReader.GetAttribute("NO", "");
                                strCNSFileName = xmlReader.GetAttribute("CNSFileName", "");
                                NodeInfo curcnsInfo = new NodeInfo();
                                curcnsInfo.FileXh = strNo;
                                curcnsInfo.FileName = strCNSFileName;
                                curcnsInfo.FileLx = 1;
                                // The file name falls back to 承诺书 + NO + .pdf when CNSFileName is
                                // missing or holds only backslashes and spaces; NO "3" gives
                                // 承诺书3.pdf. Otherwise a value like \sub\cns.pdf\ trims to
                                // sub\cns.pdf, and GetFileName leaves cns.pdf.
                                if (string.IsNullOrEmpty(curcnsInfo.FileName))//如果CNSFileName键值为空
                                {
                                    curcnsInfo.FileName = "承诺书" + curcnsInfo.FileXh + ".pdf";//自定义承诺书名称
                                }
                                else//CNSFileName键值非空
                                {
                                    curcnsInfo.FileName = curcnsInfo.FileName.Trim(new char[] { '\\' });//去除CNSFileName键值首尾的“\”符号
                                    curcnsInfo.FileName = curcnsInfo.FileName.Trim();//去除CNSFileName键值首尾的空格
                                    if (string.IsNullOrEmpty(curcnsInfo.FileName))//去首尾符号和空格后，CNSFileName键值为空
                                    {
                                        curcnsInfo.FileName = "承诺书" + curcnsInfo.FileXh + ".pdf";//自定义承诺书名称
                                    }
                                    else//去首尾符号和空格后，CNSFileName键值为非空
                                    {
                                        curcnsInfo.FileName = Path.GetFileName(curcnsInfo.FileName);//CNSFileName键值中取文件名
                                    }
                                }

                                // All commitment PDFs share the 承诺书 subfolder of the preview path,
                                // so two entries that resolve to the same file name target the
                                // same file.
                                string strcnsname = strFilePath + "承诺书";
                                FileImage.GetDir(strcnsname, true);//如果新建的目录已存在，可继续生成新文件。
                                strCurCNSpdfFile = strcnsname + "\\" + curcnsInfo.FileName;
                                curcnsInfo.FilePathName = strCurCNSpdfFile;
                                // Content may come inline as a CNSContent attribute or as a child
                                // element. A non-empty attribute wins, and no child element is
                                // looked for.
                                string strCNSContent = xmlReader.GetAttribute("CNSContent", "");
                                if (string.IsNullOrEmpty(strCNSContent))//无属性CNSContent
                                {
                                    // The reader is still on the CNS start tag, so one Read
                                    // reaches the next node. A text or whitespace node has an
                                    // empty LocalName, and then one more Read is tried.
                                    xmlReader.Read();//<CNSContent>
                                    if (string.IsNullOrEmpty(xmlReader.LocalName))//<CNSContent>与<![CDATA[ 之间可能存在空格
                                    {
                                        xmlReader.Read();
                                    }

                                    // The PDF is written and a node added only when the reader has
                                    // reached a CNSContent element. Any other layout leaves no
                                    // commitment entry for this CNS.
                                    if (xmlReader.LocalName.Equals("CNSContent", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        FileImage.ParseXmlBase64(xmlReader, "CNSContent", strCurCNSpdfFile, strKeyword);
                                        TreeNode[] findnode = treeChildFiles.Nodes.Find("承诺书", false);
                                        if (findnode.Length != 0)
                                        {
                                            TreeNode childnode = findnode[0].Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(curcnsInfo.FileName));
                                            childnode.Tag = curcnsInfo;
                                            childnode.ToolTipText = curcnsInfo.FilePathName;
                                        }
                                    }
                                }
                                else//有属性CNSContent
                                {
                                    // The attribute text goes to FileImage.ParseXmlBase64ByString
                                    // with the target path, and the node is then added under 承诺书.
                                    FileImage.ParseXmlBase64ByString(strCNSContent, strCurCNSpdfFile, strKeyword);
                                    TreeNode[] findnode = treeChildFiles.Nodes.Find("承诺书", false);
                                    if (findnode.Length != 0)
                                    {
                                        TreeNode childnode = findnode[0].Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(curcnsInfo.FileName));
                                        childnode.Tag = curcnsInfo;
                                        childnode.ToolTipText = curcnsInfo.FilePathName;
                                    }
                                }

                            }
                            #endregion
                        }

                        else if (xmlReader.LocalName.Equals("CADMuLu", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 解析CADMuLu
                            // A CADMuLu element opens a drawing folder, and the CADFile elements
                            // after it are filed into that folder.
                            if (xmlReader.HasAttributes)
                            {
                                NodeInfo cadMuluInfo = new NodeInfo();
                                cadMuluInfo.FileXh = xmlReader.GetAttribute("Xh", "");
                                cadMuluInfo.FileName = xmlReader.GetAttribute("MuLuName", "");
                                if (string.IsNullOrEmpty(cadMuluInfo.FileName))
                                {
                                    // Without a usable MuLuName, the folder is named 设计图纸 + Xh, so
                                    // Xh "2" gives 设计图纸2. A given name is cleaned up by the same
                                    // rules as the CNS file name above.
                                    cadMuluInfo.FileName = "设计图纸" + cadMuluInfo.FileXh;
                                }
                                else
                                {
                                    cadMuluInfo.FileName = cadMuluInfo.FileName.Trim(new char[] { '\\' });
                                    cadMuluInfo.FileName = cadMuluInfo.FileName.Trim();
                                    if (string.IsNullOrEmpty(cadMuluInfo.FileName))
                                    {
                                        cadMuluInfo.FileName = "设计图纸" + cadMuluInfo.FileXh;
                                    }
                                    else
                                    {
                                        cadMuluInfo.FileName = Path.GetFileName(cadMuluInfo.FileName);
                                    }
                                }
                                // strCurCadDir lives across loop iterations and is replaced by
                                // each CADMuLu, so every CADFile goes to the most recent folder. A
                                // CADFile that comes before any CADMuLu finds it null and is
                                // skipped.
                                strCurCadDir = strFilePath + cadMuluInfo.FileName;
                                TreeNode[] findcadnode = treeChildFiles.Nodes.Find("招标文件CAD附件", false);
                                if (findcadnode.Length != 0)
                                {
                                    TreeNode mulunode = findcadnode[0].Nodes.Add(cadMuluInfo.FileName);
                                    // Only these folder nodes get a Name, which lets the CADFile
                                    // branch find them by folder name. File nodes under them keep
                                    // an empty Name and never match.
                                    mulunode.Name = cadMuluInfo.FileName;
                                    mulunode.Tag = cadMuluInfo;
                                    mulunode.ToolTipText = strCurCadDir;
                                }
                                // The folder is created after its node is added; drawing files are
                                // copied into it as their CADFile elements arrive.
                                FileImage.GetDir(strCurCadDir, true);
                            }
                            #endregion
                        }

                        else if (xmlReader.LocalName.Equals("CADFile", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 解析CADFile
                            if (xmlReader.HasAttributes)
                            {
                                NodeInfo cadFileInfo = new NodeInfo();
                                // FileLx 2 lets OpenFile open the drawing through its FileLx
                                // 1-or-2 branch. TenderLx is preset to 3 and is not read from the
                                // attributes.
                                cadFileInfo.FileLx = 2;
                                cadFileInfo.TenderLx = 3;
                                iAttriCount = xmlReader.AttributeCount;
                                for (int i = 0; i < iAttriCount; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    strTempValue = xmlReader.Value;
                                    FileImage.GetXmlValue(ref strTempValue, false);
                                    if (xmlReader.LocalName.Equals("NO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        cadFileInfo.FileXh = strTempValue;
                                    }
                                    else if (xmlReader.LocalName.Equals("CADFileName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        cadFileInfo.FileName = strTempValue;
                                    }
                                    else if (xmlReader.LocalName.Equals("CADTenderName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        cadFileInfo.TenderName = strTempValue;
                                    }
                                }
                                // A drawing needs both a current folder and a CADTenderName. When
                                // CADFileName is empty, the tender name is used as the file name.
                                if (!string.IsNullOrEmpty(strCurCadDir) && !string.IsNullOrEmpty(cadFileInfo.TenderName))
                                {
                                    if (string.IsNullOrEmpty(cadFileInfo.FileName))
                                    {
                                        cadFileInfo.FileName = cadFileInfo.TenderName;
                                    }
                                    string strCurCadMulu = strCurCadDir + "\\";
                                    cadFileInfo.FileName = Path.GetFileName(cadFileInfo.FileName);
                                    cadFileInfo.TenderName = Path.GetFileName(cadFileInfo.TenderName);
                                    // The copy happens only when the named drawing is not yet in
                                    // the folder and the tender-named source is at the preview
                                    // root; the source is then deleted. For example, CADTenderName
                                    // t5.dwg and CADFileName 总图.dwg under 设计图纸1 copy
                                    // strFilePath\t5.dwg to strFilePath\设计图纸1\总图.dwg.
                                    if (!File.Exists(strCurCadMulu + cadFileInfo.FileName))
                                    {
                                        if (File.Exists(strFilePath + cadFileInfo.TenderName))
                                        {
                                            File.Copy(strFilePath + cadFileInfo.TenderName, strCurCadMulu + cadFileInfo.FileName, true);
                                            cadFileInfo.FilePathName = strCurCadMulu + cadFileInfo.FileName;
                                            FileImage.DelFileOrFolder(true, strFilePath + cadFileInfo.TenderName, null, strKeyword, false);
                                        }
                                    }
                                    TreeNode[] findcadnode = treeChildFiles.Nodes.Find("招标文件CAD附件", false);
                                    if (findcadnode.Length != 0)
                                    {
                                        // Searching by folder name across all levels returns the
                                        // first match. When two CADMuLu elements share a name,
                                        // their drawings all land under the first folder node.
                                        TreeNode[] curcadmulu = findcadnode[0].Nodes.Find(Path.GetFileName(strCurCadDir), true);
                                        if (curcadmulu.Length != 0)
                                        {
                                            TreeNode node = curcadmulu[0].Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(cadFileInfo.FileName));
                                            node.Tag = cadFileInfo;
                                            // The tooltip is the expected target path even if no
                                            // copy took place, so an entry whose source was absent
                                            // points at a missing file.
                                            node.ToolTipText = strCurCadMulu + cadFileInfo.FileName;
                                        }
                                    }

                                }
                            }
                            #endregion
                        }

                        else if (xmlReader.LocalName.Equals("XiangMuInfo", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 解析XiangMuInfo
                            // Each recognised attribute appends one label/value row, in the order
                            // the attributes appear in the file. An absent attribute has no row,
                            // and another XiangMuInfo element appends its rows again.
                            if (xmlReader.HasAttributes)
                            {
                                iAttriCount = xmlReader.AttributeCount;
                                for (int i = 0; i < iAttriCount; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    strTempValue = xmlReader.Value;
                                    FileImage.GetXmlValue(ref strTempValue, false);
                                    if (xmlReader.LocalName.Equals("BiaoDuanBM", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "标段编号", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("BiaoDuanMC", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "标段名称", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("ZhaoBiaoDL", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "招标代理", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("JianSheDW", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "建设单位", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("MachineKey", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "生成电脑上的网卡Mac地址", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("Version", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "标准版本号", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("CreateStartTime", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "工程创建时间", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("CreateEndTime", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "工程生成结束时间", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                }
                            }
                            #endregion
                        }

                        else if (xmlReader.LocalName.Equals("BiaoShu", StringComparison.CurrentCultureIgnoreCase))
                        {
                            #region 解析BiaoShu
                            // BiaoShu rows follow the same attribute order. Flag attributes need
                            // an exact "1" for the yes text; any other value, including an empty
                            // one, gives the no text.
                            if (xmlReader.HasAttributes)
                            {
                                iAttriCount = xmlReader.AttributeCount;
                                for (int i = 0; i < iAttriCount; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    strTempValue = xmlReader.Value;
                                    FileImage.GetXmlValue(ref strTempValue, false);
                                    if (xmlReader.LocalName.Equals("Jhgq", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Values are shown as stored text with a unit or currency
                                        // sign attached and no numeric check, so Jhgq "120" shows
                                        // as 120天.
                                        string[] subitems = new string[] { "计划工期", strTempValue + "天" };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("Zlyq", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "质量要求", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("IsAllowLHT", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否允许联合体投标", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否允许联合体投标", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("XianJia", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The ￥ sign is prefixed to the raw text, so an empty
                                        // attribute still produces a row that reads ￥.
                                        string[] subitems = new string[] { "最高投标限价（招标控制价）（元）", "￥" + strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("ZBFileDate", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "招标文件发售日期", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("IsWeiTuo", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "保证金是否委托交易中心收取", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "保证金是否委托交易中心收取", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("BZJMoney", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "需要交纳的保证金（元）", "￥" + strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("BZJAllowJiaoNa", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The integer is read as a set of bits, listed from the
                                        // highest set bit down: bit 0 is 现金, 1 银行本票, 2 银行汇票, 3
                                        // 转帐支票, 4 电汇, 5 保函, 6 其他. For 5 (binary 101), the first
                                        // pass finds bit 2 and the second bit 0, and after
                                        // trimming the result is 银行汇票，现金.
                                        string strres = string.Empty;
                                        int v = DataTypeConvert.ConvertToInt(strTempValue);
                                        do
                                        {
                                            int j = 0;
                                            // The empty-bodied for loop stops at the first j where
                                            // 2^j is greater than v, so after j-- j is the highest
                                            // set bit. For v 5 the loop stops at 3, and j becomes
                                            // 2.
                                            for (j = 0; v >= Math.Pow(2, j); j++) ;
                                            j--;
                                            if (j >= 0)
                                            {
                                                switch (j)
                                                {
                                                    case 0: strres += "现金,"; break;
                                                    case 1: strres += "银行本票,"; break;
                                                    case 2: strres += "银行汇票，"; break;
                                                    case 3: strres += "转帐支票，"; break;
                                                    case 4: strres += "电汇，"; break;
                                                    case 5: strres += "保函，"; break;
                                                    case 6: strres += "其他"; break;
                                                    default: break;
                                                }
                                            }
                                            // With v 0 or negative, j is -1 and (int)Math.Pow(2,
                                            // -1) truncates 0.5 to 0, so v stays the same and the
                                            // loop ends; the row then shows an empty value. Bits 7
                                            // and up match no case and are removed without adding
                                            // text.
                                            v -= (int)Math.Pow(2, j);
                                        } while (v > 0);
                                        if (!string.IsNullOrEmpty(strres))
                                        {
                                            // Cases append either an ASCII or a full-width comma.
                                            // Trim strips both kinds from the ends only, so the
                                            // separators between entries stay as written.
                                            strres = strres.Trim(new char[] { '，', ',' });
                                        }
                                        string[] subitems = new string[] { "保证金交纳的方式", strres };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("KaiBiaoDate", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "开标时间", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("DaYiDate", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "答疑时间", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("DYEndDate", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "答疑结束时间", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("HeTongWenBen", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "采用的合同范本格式", "示范文本" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "采用的合同范本格式", "自拟文本" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("BZR", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "编制人姓名", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("BZR_ZhiCheng", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // range1 and range2 are parallel: the code at index k in
                                        // range1 shows the title at index k in range2, so 102 at
                                        // index 1 gives 工程师. The loop bound matches both arrays'
                                        // length of 20, and a code not in the list adds no row.
                                        string[] range1 = new string[] { "101", "102", "103", "104", "201", "202", "203", "301", "302", "401", "402", "501", "502", "601", "602", "701", "702", "703", "801", "901" };
                                        string[] range2 = new string[] { "高级工程师", "工程师", "助理工程师", "技术员", "高级经济师", "经济师", "助理经济师", "总工程师", "副总工程师", "教授", "副教授", "高级建筑师", "建筑师", "高级讲师", "讲师", "高级会计师", "会计师", "助理会计师", "高级工艺美术师", "高级审计师" };
                                        for (int k = 0; k < 20; k++)
                                        {
                                            if (range1[k] == strTempValue)
                                            {
                                                string[] subitems = new string[] { "编制人职称", range2[k] };
                                                XinXiTable.Rows.Add(subitems);
                                                break;
                                            }
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("BZR_ZhuCeZiGe", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Only the exact codes 00, 01 and 02 produce a row. Any
                                        // other value, such as 0 without its leading zero, is left
                                        // out of the grid.
                                        if (strTempValue == "00")
                                        {
                                            string[] subitems = new string[] { "编制人注册资格", "无职称" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if (strTempValue == "01")
                                        {
                                            string[] subitems = new string[] { "编制人注册资格", "注册造价师" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if (strTempValue == "02")
                                        {
                                            string[] subitems = new string[] { "编制人注册资格", "造价员" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("BZR_ShangGangZheng", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "编制人上岗证号", strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("ZBFile_fee", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "招标文件费用（元）", "￥" + strTempValue };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("JieMiEnd_Minute", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "解密截止时间", strTempValue + "分钟" };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("IsZhengFuTouZi", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否政府投资", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否政府投资", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("IsAllZhengFuTouzi", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否本市县各级政府投资项目", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否市和区（县）财政投资项目", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("IsUseYCPingBiao", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否使用远程评标", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否使用远程评标", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("TouBiaoYouXiao", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string[] subitems = new string[] { "投标有效期", strTempValue + "天" };
                                        XinXiTable.Rows.Add(subitems);
                                    }
                                    else if (xmlReader.LocalName.Equals("IsNeedPMDB", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否需要项目负责人答辩", "是" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否需要项目负责人答辩", "否" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("DaoChangType", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Missing, empty or whitespace-only values map to -1 and
                                        // show 不需要人员到场. A value of 1 shows 需要法人到场, and any other
                                        // converted value, 0 included, shows 需要授权人到场.
                                        int iValue = 0;
                                        if (string.IsNullOrEmpty(strTempValue))
                                        {
                                            iValue = -1;
                                        }
                                        else
                                        {
                                            string strValue = strTempValue.Trim();
                                            if (string.IsNullOrEmpty(strValue))
                                            {
                                                iValue = -1;
                                            }
                                            else
                                            {
                                                iValue = DataTypeConvert.ConvertToInt(strValue);
                                            }
                                        }
                                        if (1 == iValue)
                                        {
                                            string[] subitems = new string[] { "需要人员到场类型", "需要法人到场" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if (-1 == iValue)
                                        {
                                            string[] subitems = new string[] { "需要人员到场类型", "不需要人员到场" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "需要人员到场类型", "需要授权人到场" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("Backup2", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Only 1 to 4 produce a 资金来源 row; other values add
                                        // nothing.
                                        if ("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "资金来源", "国有（政府投资）" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if ("2" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "资金来源", "国有（非政府投资）" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if ("3" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "资金来源", "外国政府及组织投资" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if ("4" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "资金来源", "外国私人投资" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("Backup3", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Only an exact 0 means 不要求编制; an empty or unexpected
                                        // value shows 要求编制.
                                        if ("0" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "施工组织设计是否要求编制", "不要求编制" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "施工组织设计是否要求编制", "要求编制" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }

                                    else if (xmlReader.LocalName.Equals("Backup5", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否需要提供《行贿犯罪档案查询证明》", "要求提供" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否需要提供《行贿犯罪档案查询证明》", "不要求提供" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }

                                    else if (xmlReader.LocalName.Equals("Backup6", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if("1" == strTempValue)
                                        {
                                            string[] subitems = new string[] { "是否采用技术标横向打分","采用技术标横向打分" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "是否采用技术标横向打分", "不采用技术标横向打分" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("zhaobiaoType", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The comparison is exact and case-sensitive, so G gives
                                        // 公开招标, while g or an empty value gives 邀请招标.
                                        if (strTempValue == "G")
                                        {
                                            string[] subitems = new string[] { "招标方式", "公开招标" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "招标方式", "邀请招标" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                    else if (xmlReader.LocalName.Equals("FabenBianhao", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Gkzh and Yqzdj are matched exactly; everything else,
                                        // including an empty value, shows as 邀请招标综合范本.
                                        if (strTempValue == "Gkzh")
                                        {
                                            string[] subitems = new string[] { "采用范本编号", "公开招标综合范本" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else if (strTempValue == "Yqzdj")
                                        {
                                            string[] subitems = new string[] { "采用范本编号", "邀请招标最低价范本" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                        else
                                        {
                                            string[] subitems = new string[] { "采用范本编号", "邀请招标综合范本" };
                                            XinXiTable.Rows.Add(subitems);
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        continue;
                    }
                }
                // Closing the reader releases its handle on the XML file.
                xmlReader.Close();
            }
            catch (Exception ex)
            {
                // On a read error the reader is closed and the error logged. Nodes, rows and files
                // produced up to that point remain, and the method still returns true.
                xmlReader.Close();
                ZTBCommonLib.LogClass.ExceptionLog(ex);
            }

            return true;
        }

        private void XinXiTable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            // The row painter runs first and acts only on row-header cells. Header cells with
            // RowIndex -1, including the top-left corner where ColumnIndex is also -1, then get
            // the image background. Data cells keep default painting, using the Style colours set
            // after loading.
            PaintGridViewRowCell(XinXiTable, e);
            if (-1 == e.RowIndex)
            {
                PaintGridViewColHeader(XinXiTable, e);
            }
        }
        /// <summary>
        /// 自定义绘制列标题
        /// </summary>
        /// <param name="curGridView"></param>
        /// <param name="e"></param>
        private void PaintGridViewColHeader(DataGridView curGridView, DataGridViewCellPaintingEventArgs e)
        {
            // The border pen uses GridColor, so header frames match the grid line colour set in
            // the constructor.
            using (Brush gridBrush = new SolidBrush(curGridView.GridColor))
            {
                using (Pen gridLinePen = new Pen(gridBrush, 2))
                {
                    ImageAttributes attr = new ImageAttributes();

                    // With TileFlipXY, scaling the image to the cell samples mirrored pixels
                    // beyond its edges, so the stretched background has no faded border.
                    attr.SetWrapMode(WrapMode.TileFlipXY);

                    // The header image is loaded through FileImage.GetImage from the Picture
                    // folder under the program path on every header paint.
                    Image img = FileImage.GetImage(strAppPath + "\\Picture\\gridcol.jpg");
                    // The whole source image is drawn into the whole cell rectangle, so the
                    // picture stretches to each header's size.
                    e.Graphics.DrawImage(img, e.CellBounds, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
                    if (e.Value != null)
                    {
                        Font drawFont = new System.Drawing.Font("宋体", 10, FontStyle.Bold);
                        StringFormat strFormat = new StringFormat();
                        strFormat.Alignment = StringAlignment.Center;
                        strFormat.LineAlignment = StringAlignment.Center;
                        // Header text is centred both ways in bold 10-point 宋体; a null value draws
                        // only the background and frame.
                        e.Graphics.DrawString(e.Value.ToString(), drawFont, new SolidBrush(Color.FromArgb(5, 90, 120)), e.CellBounds, strFormat);
                    }
                    e.Graphics.DrawRectangle(gridLinePen, e.CellBounds);
                    // Handled stops the grid from painting the header again over this drawing.
                    e.Handled = true;
                }
            }
        }
        /// <summary>
        /// 自定义绘制行单元格
        /// </summary>
        /// <param name="curGridView"></param>
        /// <param name="e"></param>
        private void PaintGridViewRowCell(DataGridView curGridView, DataGridViewCellPaintingEventArgs e)
        {
            #region 自定义绘制单元格
            // Painting errors are logged instead of reaching the grid's paint loop.
            try
            {
                //只自己处理行单元格
                if (0 <= e.RowIndex && e.ColumnIndex < 0)
                {
                    //屏蔽当前编辑单元格
                    if (curGridView != null && curGridView.CurrentCell != null &&
                        e.ColumnIndex == curGridView.CurrentCell.ColumnIndex &&
                        e.RowIndex == curGridView.CurrentCell.RowIndex)
                    {
                        return;
                    }
                    Color color_white = Color.White;
                    Color color_blue = Color.FromArgb(229, 242, 248);
                    Color color_paint = e.CellStyle.BackColor;

                    // The same parity rule as the data cells applies, even rows white and odd rows
                    // light blue, so each row header matches its row.
                    if (e.RowIndex % 2 == 0)
                    {
                        color_paint = color_white;
                    }
                    else
                    {
                        color_paint = color_blue;
                    }
                    using (Brush gridBrush = new SolidBrush(curGridView.GridColor))
                    {
                        using (Brush bkBrush = new SolidBrush(color_paint))
                        {
                            using (Pen gridLinePen = new Pen(gridBrush, 2))
                            {
                                // The cell is filled, then only its right and bottom edges are
                                // drawn, from top-right to bottom-right to bottom-left; the row
                                // above supplies the top edge.
                                e.Graphics.FillRectangle(bkBrush, e.CellBounds);

                                Point p1 = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top);
                                Point p2 = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top + e.CellBounds.Height);
                                Point p3 = new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height);
                                Point[] ppLine = { p1, p2, p3 };
                                e.Graphics.DrawLines(gridLinePen, ppLine);
                                // Handled is set only on this path. When the branch above returns
                                // early, the grid paints the cell its own way.
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
            #endregion
        }
        /// <summary>
        /// 打开控制价
        /// </summary>
        /// <param name="strNodeText"></param>
        /// <param name="strDir"></param>
        /// <returns></returns>
        public bool OpenKZJFile(string strNodeText, string strDir, string strType)
        {
            if (!Directory.Exists(strDir))
            {
                return false;
            }

            string[] kzjFiles = Directory.GetFiles(strDir);
            if (kzjFiles.Length == 0)
            {
                return false;
            }

            // As with tender files, only the first file found is listed, and the category node
            // carries no Tag.
            string strkzjFile = kzjFiles[0];
            TreeNode nodeFile = treeFiles.Nodes.Add(strNodeText).Nodes.Add(Path.GetFileNameWithoutExtension(strkzjFile));
            nodeFile.ToolTipText = strkzjFile;
            nodeFile.Tag = strType;//控制价
            return true;
        }
        /// <summary>
        /// 预览控制价
        /// </summary>
        /// <param name="strFile"></param>
        private void PrewKZJFile(string strFile)
        {
            this.treeChildFiles.SelectedNode = null;//Mono 的 Clear 会把选中移到下一节点并触发 AfterSelect
            this.treeChildFiles.Nodes.Clear();
            //加密项目招标控制价转通用格式文件
            string strQXReportPath = Path.GetDirectoryName(strFile);
            // The converted report goes to EconFile.pdf beside the source. Its existence serves as
            // the cache, so conversion runs once per extraction folder.
            string strPdfFile = strQXReportPath.TrimEnd(new char[] { '\\' }) + "\\EconFile.pdf";
            if (!File.Exists(strPdfFile))
            {
                FileImage.GetDir(strQXReportPath, true);
                // BHMainForm.ParseZBKZJ receives the source, the folder without a trailing
                // backslash and the target PDF path.
                BHMainForm.ParseZBKZJ(strFile, strQXReportPath.TrimEnd(new char[] { '\\' }), strPdfFile);
            }

            // A node appears only if the PDF exists after conversion. It carries no Tag, so
            // OpenFile works from its tooltip path alone; if conversion fails, treeChildFiles
            // stays empty.
            if (File.Exists(strPdfFile))
            {
                TreeNode node = this.treeChildFiles.Nodes.Add(Path.GetFileNameWithoutExtension(strPdfFile));
                node.ToolTipText = strPdfFile;
                if (treeChildFiles.Nodes.Count != 0)
                {
                    treeChildFiles.TopNode.Expand();
                    treeChildFiles.SelectedNode = treeChildFiles.TopNode;
                }
            }
        }

        /// <summary>
        /// 打开标后数据中的.nNTF
        /// </summary>
        /// <param name="strTBNodeText"></param>
        /// <param name="strTBDir"></param>
        /// <returns></returns>
        public bool OpenNNTF(string strTBNodeText, string strTBDir, string strType)
        {

            if (!Directory.Exists(strTBDir))
            {
                return false;
            }

            string[] allTBFiles = Directory.GetFiles(strTBDir);
            if (allTBFiles.Length == 0)
            {
                return false;
            }

            // Unlike the tender and price sections, every file in the folder gets its own child
            // node, each tagged with the same type.
            TreeNode TBNode = treeFiles.Nodes.Add(strTBNodeText);
            foreach (string curFile in allTBFiles)
            {
                TreeNode childNode = TBNode.Nodes.Add(Path.GetFileNameWithoutExtension(curFile));
                childNode.ToolTipText = curFile;
                childNode.Tag = strType;
            }
            return true;
        }
        /// <summary>
        /// 预览.nNTF文件
        /// </summary>
        /// <param name="strFile"></param>
        private void PrewNNTF(string strFile)
        {
            // The extraction folder sits beside the file and is named after it: D:\p\TB\A.nNTF
            // gives D:\p\TB\A.
            string strTBDir = (Path.GetDirectoryName(strFile)).TrimEnd(new char[] { '\\' }) + "\\" + Path.GetFileNameWithoutExtension(strFile);
            this.treeChildFiles.SelectedNode = null;//Mono 的 Clear 会把选中移到下一节点并触发 AfterSelect
            this.treeChildFiles.Nodes.Clear();
            // The root node has FileLx -1, so selecting it shows the grid that DisplayJbxx fills
            // below.
            NodeInfo curNodeinfo = new NodeInfo();
            curNodeinfo.FileLx = -1;
            TreeNode TBinfonode = treeChildFiles.Nodes.Add(Path.GetFileNameWithoutExtension(strFile));
            TBinfonode.Tag = curNodeinfo;
            // An existing folder is taken as already extracted, and its PDFs are loaded into the
            // tree; otherwise ParserNtf extracts the file into it. Both calls get the root node by
            // ref to attach children.
            if (Directory.Exists(strTBDir))
            {
                PDF.LoadTBPDFFiles(strTBDir, false, ref TBinfonode);
            }
            else
            {
                ParserNtf.Parser_nNTF(strFile, strTBDir, ref TBinfonode);
            }
            // The grid is filled from the nNTF file itself, read as XML, whichever branch ran
            // above.
            DisplayJbxx(strFile);
            if (treeChildFiles.Nodes.Count != 0)
            {
                treeChildFiles.TopNode.Expand();
                treeChildFiles.SelectedNode = treeChildFiles.TopNode;
            }
        }
        private void DisplayJbxx(string strinput)
        {
            // Reads the file twice. The first pass finds the Qdgf attribute of the first
            // JingJiBiao element; the second collects bid fields using the layout that attribute
            // selects. The grid is then replaced with fourteen fixed rows even if reading failed,
            // with empty values for fields not found.
            XmlTextReader xmlReader = new XmlTextReader(strinput);
            xmlReader.XmlResolver = null;

            string strbdbm = "";
            string strbdmc = "";
            string strzbdl = "";
            string strjsdw = "";
            string strtbdw = "";
            string strsqwtr = "";
            string strjsfzr = "";
            string strtbzj = "";
            string strgq = "";
            string strbzj = "";
            string strzlcn = "";
            string strdblx = "";
            string strxmjl = "";
            string strzbdlf = "";
            // Default used when no JingJiBiao element or no Qdgf attribute is found; it selects
            // the attribute-based layout below.
            string strqdType = "2008清单";
            int iAttriCount = 0;
            //先确认一下数据状态
            try
            {
                // The first pass ends at the first JingJiBiao element whether or not it has Qdgf.
                // If there is no such element, it reads the whole file.
                while (xmlReader.Read())
                {
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        if (xmlReader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xmlReader.HasAttributes)
                            {
                                iAttriCount = xmlReader.AttributeCount;
                                for (int i = 0; i < iAttriCount; i++)
                                {
                                    xmlReader.MoveToAttribute(i);
                                    if (xmlReader.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strqdType = xmlReader.Value.Trim();
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }

                {
                    // XmlTextReader only moves forward, so the file is reopened to read again from
                    // the start.
                    xmlReader.Close();
                    xmlReader = new XmlTextReader(strinput);
                    xmlReader.XmlResolver = null;
                    // This local hides the field of the same name inside this block.
                    string strTempValue = "";
                    string strKeyType = "";
                    string strValue = "";
                    // The trimmed value must equal 2013清单 exactly; any other value, the default
                    // included, takes the else branch.
                    if ("2013清单" == strqdType)
                    {
                        while (xmlReader.Read())
                        {
                            if (XmlNodeType.Element == xmlReader.NodeType)
                            {
                                if (xmlReader.LocalName.Equals("XiangMuInfo", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        iAttriCount = xmlReader.AttributeCount;
                                        for (int i = 0; i < iAttriCount; i++)
                                        {
                                            xmlReader.MoveToAttribute(i);
                                            strTempValue = xmlReader.Value;
                                            FileImage.GetXmlValue(ref strTempValue, false);
                                            if (xmlReader.LocalName.Equals("BiaoDuanBM", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strbdbm = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("BiaoDuanMC", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strbdmc = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("ZhaoBiaoDL", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strzbdl = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("JianSheDW", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strjsdw = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("TouBiaoDW", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strtbdw = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("ShouQuWeiTuoRen", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strsqwtr = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("JiShuFuZeRen", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strjsfzr = strTempValue;
                                            }
                                        }
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        iAttriCount = xmlReader.AttributeCount;
                                        for (int i = 0; i < iAttriCount; i++)
                                        {
                                            xmlReader.MoveToAttribute(i);
                                            strTempValue = xmlReader.Value;
                                            FileImage.GetXmlValue(ref strTempValue, false);
                                            if (xmlReader.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strtbzj = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strzbdlf = strTempValue;
                                            }
                                        }
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("TBInfo", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        iAttriCount = xmlReader.AttributeCount;
                                        for (int i = 0; i < iAttriCount; i++)
                                        {
                                            xmlReader.MoveToAttribute(i);
                                            // In this layout each TBInfo element holds one
                                            // KeyType/Value pair. strKeyType and strValue are not
                                            // reset between elements, so an element that lacks one
                                            // attribute pairs with the previous element's value.
                                            if (xmlReader.LocalName.Equals("KeyType", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strKeyType = xmlReader.Value;
                                                FileImage.GetXmlValue(ref strKeyType, false);
                                            }
                                            else if (xmlReader.LocalName.Equals("Value", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strValue = xmlReader.Value;
                                                FileImage.GetXmlValue(ref strValue, false);
                                            }
                                        }
                                        // Keys match ignoring case. An unknown KeyType is ignored,
                                        // and a repeated key overwrites the earlier value.
                                        if (strKeyType.Equals("Gq", StringComparison.CurrentCultureIgnoreCase))//工期
                                        {
                                            strgq = strValue;
                                        }
                                        else if (strKeyType.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase))//保证金
                                        {
                                            strbzj = strValue;
                                        }
                                        else if (strKeyType.Equals("Zlcn", StringComparison.CurrentCultureIgnoreCase))//质量承诺
                                        {
                                            strzlcn = strValue;
                                        }
                                        else if (strKeyType.Equals("Dblx", StringComparison.CurrentCultureIgnoreCase))//担保类型
                                        {
                                            // Codes 1 to 5 name the guarantee type; any other code
                                            // leaves strdblx as it was.
                                            if ("1" == strValue)
                                            {
                                                strdblx = "支票";
                                            }
                                            else if ("2" == strValue)
                                            {
                                                strdblx = "电汇";
                                            }
                                            else if ("3" == strValue)
                                            {
                                                strdblx = "汇票";
                                            }
                                            else if ("4" == strValue)
                                            {
                                                strdblx = "现金";
                                            }
                                            else if ("5" == strValue)
                                            {
                                                strdblx = "保函";
                                            }
                                        }
                                        else if (strKeyType.Equals("xmgl", StringComparison.CurrentCultureIgnoreCase))//项目管理人员-项目经理
                                        {
                                            strxmjl = strValue;
                                        }
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("BiaoShu", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Skip moves past the whole BiaoShu subtree without visiting
                                    // its descendants, and continue resumes the loop.
                                    xmlReader.Skip();
                                    continue;
                                }
                            }
                        }
                    }
                    else
                    {
                        // In the other layout the same fields are attributes of TouBiaoXx, with
                        // Xmjl in place of the xmgl key.
                        while (xmlReader.Read())
                        {
                            if (XmlNodeType.Element == xmlReader.NodeType)
                            {
                                if (xmlReader.LocalName.Equals("XiangMuInfo", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        iAttriCount = xmlReader.AttributeCount;
                                        for (int i = 0; i < iAttriCount; i++)
                                        {
                                            xmlReader.MoveToAttribute(i);
                                            strTempValue = xmlReader.Value;
                                            FileImage.GetXmlValue(ref strTempValue, false);
                                            if (xmlReader.LocalName.Equals("BiaoDuanBM", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strbdbm = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("BiaoDuanMC", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strbdmc = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("ZhaoBiaoDL", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strzbdl = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("JianSheDW", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strjsdw = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("TouBiaoDW", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strtbdw = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("ShouQuWeiTuoRen", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strsqwtr = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("JiShuFuZeRen", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strjsfzr = strTempValue;
                                            }
                                        }
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (xmlReader.HasAttributes)
                                    {
                                        iAttriCount = xmlReader.AttributeCount;
                                        for (int i = 0; i < iAttriCount; i++)
                                        {
                                            xmlReader.MoveToAttribute(i);
                                            strTempValue = xmlReader.Value;
                                            FileImage.GetXmlValue(ref strTempValue, false);
                                            if (xmlReader.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strtbzj = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Gq", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strgq = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strbzj = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Zlcn", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strzlcn = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Dblx", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                if ("1" == strTempValue)
                                                {
                                                    strdblx = "支票";
                                                }
                                                else if ("2" == strTempValue)
                                                {
                                                    strdblx = "电汇";
                                                }
                                                else if ("3" == strTempValue)
                                                {
                                                    strdblx = "汇票";
                                                }
                                                else if ("4" == strTempValue)
                                                {
                                                    strdblx = "现金";
                                                }
                                                else if ("5" == strTempValue)
                                                {
                                                    strdblx = "保函";
                                                }
                                            }
                                            else if (xmlReader.LocalName.Equals("Xmjl", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strxmjl = strTempValue;
                                            }
                                            else if (xmlReader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strzbdlf = strTempValue;
                                            }
                                        }
                                    }
                                }
                                else if (xmlReader.LocalName.Equals("BiaoShu", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    xmlReader.Skip();
                                    continue;
                                }
                            }
                        }
                    }
                    xmlReader.Close();
                }
            }
            catch (Exception ex)
            {
                // On a read error the reader is closed and the error logged, and the grid is still
                // rebuilt from whatever was gathered.
                xmlReader.Close();
                ZTBCommonLib.LogClass.ExceptionLog(ex);
            }
            // Clearing first drops any rows left by PreViewsovleZBFile. The row order below is
            // fixed and does not follow the file.
            XinXiTable.Rows.Clear();
            object[] subitem = new string[] { "标段名称", strbdmc };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "标段编号", strbdbm };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "招标代理", strzbdl };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "建设单位", strjsdw };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "投标单位", strtbdw };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "投标总价", strtbzj };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "工期（天）", strgq };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "投标保证金（元）", strbzj };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "质量承诺", strzlcn };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "担保类型", strdblx };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "项目负责人", strxmjl };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "招标代理费", strzbdlf };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "法定代表人或其授权委托人", strsqwtr };
            XinXiTable.Rows.Add(subitem);
            subitem = new string[] { "技术负责人", strjsfzr };
            XinXiTable.Rows.Add(subitem);
            // Uses the same alternating white and light blue back colours as PrewZDFile.
            Color color_white = Color.White;
            Color color_blue = Color.FromArgb(229, 242, 248);
            foreach (DataGridViewRow curRow in XinXiTable.Rows)
            {
                Color color_paint = curRow.DefaultCellStyle.BackColor;
                if (curRow.Index % 2 == 0)
                {
                    color_paint = color_white;
                }
                else
                {
                    color_paint = color_blue;
                }
                foreach (DataGridViewCell curCell in curRow.Cells)
                {
                    curCell.Style.BackColor = color_paint;
                }
            }
        }
        /// <summary>
        /// 打开评标办法及XML文件生成的简单文件
        /// </summary>
        /// <param name="strNodeText"></param>
        /// <param name="strDir"></param>
        /// <returns></returns>
        public bool OpenPBBG(string strNodeText, string strDir, string strType)
        {
            if (!Directory.Exists(strDir))
            {
                return false;
            }

            string[] allTBFiles = Directory.GetFiles(strDir);
            if (allTBFiles.Length == 0)
            {
                return false;
            }

            // The node has no children. Its tooltip holds the folder, which PrewPBBG reads when
            // the node is selected.
            TreeNode node = treeFiles.Nodes.Add(strNodeText);
            node.ToolTipText = strDir;
            node.Tag = strType;
            return true;
        }
        /// <summary>
        /// 预览评标办法彩色文件
        /// </summary>
        /// <param name="strDir"></param>
        private void PrewPBBG(string strDir)
        {
            this.treeChildFiles.SelectedNode = null;//Mono 的 Clear 会把选中移到下一节点并触发 AfterSelect
            this.treeChildFiles.Nodes.Clear();

            //文件名字的文件集合
            string[] pbFiles = Directory.GetFiles(strDir);
            try
            {

                // Only config elements of type 4 are expanded. Their child elements, read
                // recursively by ReadXml, define the tree layout, and the files in strDir fill it.
                foreach (XmlNode curNode in docPBBG.DocumentElement.ChildNodes)
                {
                    if ("4" == FileImage.GetNodeAttriValue(curNode, "type"))
                    {
                        ReadXml(strDir, pbFiles, curNode.ChildNodes, curNode.ChildNodes.Count, treeChildFiles.Nodes);
                    }
                }
                // Selecting the first node raises treeChildFiles_AfterSelect and opens what that
                // node points to.
                if (treeChildFiles.Nodes.Count != 0)
                {
                    treeChildFiles.TopNode.Expand();
                    treeChildFiles.SelectedNode = treeChildFiles.TopNode;
                }
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
        }
        /// <summary>
        /// 遍历xml进行加载
        /// </summary>
        /// <param name="childNodes"></param>
        /// <param name="iCount"></param>
        private void ReadXml(string strDir, string[] pbFiles, XmlNodeList childNodes, int iCount, TreeNodeCollection curNodes)
        {
            // Builds curNodes from the config elements, one tree node per element. strNodetext,
            // strLable and strPreidLink are shared across siblings and never reset, so an element
            // without remark reuses the previous sibling's remark. Once a sibling has had a
            // prelink, every later leaf without one is also handled as a prefix list.
            string strNodetext = "";
            string strLable = "";
            string strPdfFile = "";
            string strPreidLink = "";
            for (int i = 0; i < iCount; i++)
            {
                XmlNode curNode = childNodes[i];
                foreach (XmlAttribute curAttri in curNode.Attributes)
                {
                    if (curAttri.LocalName.Equals("nodetext", StringComparison.CurrentCultureIgnoreCase))
                    {
                        strNodetext = curAttri.Value;
                    }
                    else if (curAttri.LocalName.Equals("type", StringComparison.CurrentCultureIgnoreCase))
                    {
                    }
                    else if (curAttri.LocalName.Equals("remark", StringComparison.CurrentCultureIgnoreCase))
                    {
                        strLable = curAttri.Value;
                    }
                    else if (curAttri.LocalName.Equals("prelink", StringComparison.CurrentCultureIgnoreCase))
                    {
                        strPreidLink = curAttri.Value;
                    }
                }

                // The label is nodetext with remark in full-width brackets, so nodetext 评分表 and
                // remark 商务 give 评分表（商务）.
                strPdfFile = strNodetext;
                if (!string.IsNullOrEmpty(strLable))
                {
                    strPdfFile = strPdfFile + "（" + strLable + "）";
                }

                // There are three kinds. An element with children becomes a branch, with its own
                // PDF if strDir\nodetext.pdf exists. A leaf with prelink lists every file whose
                // name starts with that prefix. Any other leaf points at strDir\nodetext.pdf when
                // present, and a node without an existing PDF keeps an empty tooltip.
                if (curNode.HasChildNodes)
                {
                    string fileName = strDir + "\\" + strNodetext + ".pdf";
                    TreeNode node = curNodes.Add(strPdfFile);
                    if (System.IO.File.Exists(fileName))
                    {
                        node.ToolTipText = fileName;
                    }
                    // Recursion fills the new node's children from this element's child elements.
                    ReadXml(strDir, pbFiles, curNode.ChildNodes, curNode.ChildNodes.Count, node.Nodes);
                }

                else if (!string.IsNullOrEmpty(strPreidLink))
                {
                    TreeNode node = curNodes.Add(strPdfFile);
                    GetFile(pbFiles, strPreidLink, ref node);
                }
                else
                {
                    string fileName = strDir + "\\" + strNodetext + ".pdf";
                    TreeNode node = curNodes.Add(strPdfFile);
                    if (System.IO.File.Exists(fileName))
                    {
                        node.ToolTipText = fileName;
                    }
                }
            }
        }
        /// <summary>
        /// Adds one child for each file whose name without extension starts with strPre, labelled
        /// with the rest of the name: prefix 附表 and file 附表1-报价.pdf give 1-报价. Files are taken in
        /// the order of the array passed in, and a file that matches nothing adds no node.
        /// </summary>
        private void GetFile(string[] files, string strPre, ref TreeNode pNode)
        {
            string strFileName = "";
            foreach (string curFile in files)
            {
                strFileName = System.IO.Path.GetFileNameWithoutExtension(curFile);
                if (strFileName.StartsWith(strPre))
                {
                    TreeNode _node = pNode.Nodes.Add(strFileName.Substring(strPre.Length));
                    _node.ToolTipText = curFile;
                }
            }
        }
        #endregion
        /// <summary>
        /// Dispatches on the type string in Tag. ToolTipText supplies the path: a file for types 0
        /// to 3, the folder for type 4.
        /// </summary>
        private void treeFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode curTreeNode = e.Node;
            if (curTreeNode != null)
            {
                object objtag = curTreeNode.Tag;
                // Category nodes carry no Tag and are only expanded.
                if (objtag == null)
                {
                    curTreeNode.Expand();
                    return;
                }
                string strtag = objtag.ToString();
                if (!string.IsNullOrEmpty(strtag))
                {
                    // Both 0 and 1 go to PrewZDFile, which uses the tag to choose the 招标文件 or 答疑文件
                    // subfolder.
                    if ("0" == strtag || "1" == strtag)
                    {
                        PrewZDFile(strtag, curTreeNode.ToolTipText);
                    }
                    else if ("2" == strtag)//控制价
                    {
                        PrewKZJFile(curTreeNode.ToolTipText);
                    }
                    else if ("3" == strtag)//nntf
                    {
                        PrewNNTF(curTreeNode.ToolTipText);
                    }
                    else if ("4" == strtag)//评标工具
                    {
                        PrewPBBG(curTreeNode.ToolTipText);
                    }
                }
            }
        }

        private void treeChildFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode curTreeNode = e.Node;
            if (curTreeNode != null)
            {
                // OpenFile tries the tooltip path first; the NodeInfo in Tag is consulted only
                // when FileImage.IsDir returns -1 for that path.
                OpenFile(curTreeNode, curTreeNode.ToolTipText);
            }
        }
        /// <summary>
        /// 根据节点文件后缀打开文件
        /// </summary>
        /// <param name="strFile"></param>
        private void OpenFile(TreeNode curNode, string strFile)
        {
            // FileImage.IsDir decides the route: 0 sends the path to OpenPDFile, 1 expands the
            // node, and -1 falls back to the node's Tag, whose FileLx picks the grid (-1), a file
            // open (1 or 2) or expansion. Any other result does nothing.
            int iIsDirState = FileImage.IsDir(strFile);
            if (0 == iIsDirState)
            {
                OpenPDFile(strFile);
                return;
            }
            else if (1 == iIsDirState)
            {
                curNode.Expand();
                return;
            }
            else if (-1 == iIsDirState)
            {
                object objtag = curNode.Tag;
                if (objtag != null)
                {
                    // Any non-null Tag here is cast to NodeInfo. The treeChildFiles nodes this
                    // form builds hold either a NodeInfo or nothing.
                    NodeInfo curInfo = (NodeInfo)curNode.Tag;
                    if (-1 == curInfo.FileLx)
                    {
                        //在Panel2添加表格页面
                        if (!splitChildContainer.Panel2.Controls.Contains(XinXiTable))
                        {
                            // OpenPDFile clears Panel2 when it shows a viewer, which removes the
                            // grid, so the grid is put back before being shown.
                            splitChildContainer.Panel2.Controls.Add(XinXiTable);
                        }
                        // Any viewer panel still in Panel2 is hidden rather than removed, leaving
                        // only the grid visible.
                        foreach (Control curPanel in splitChildContainer.Panel2.Controls)
                        {
                            if (curPanel.Equals(XinXiTable))
                            {
                                curPanel.Visible = true;
                            }
                            else
                            {
                                curPanel.Visible = false;
                            }
                        }
                        return;
                    }
                    else if (1 == curInfo.FileLx || 2 == curInfo.FileLx)
                    {
                        // In this branch the path comes from FilePathName, not from the tooltip.
                        OpenPDFile(curInfo.FilePathName);
                        return;
                    }
                    else
                    {
                        curNode.Expand();
                        return;
                    }
                }
                else//打开文件是目录的情况下
                {
                    // With no Tag and no path, the node just expands. A path that was neither file
                    // nor folder is logged as an unknown type, and nothing is shown.
                    if (string.IsNullOrEmpty(strFile))
                    {
                        curNode.Expand();
                        return;
                    }
                    else
                    {
                        ZTBCommonLib.LogClass.WriteLog(strFile + "：为未知类型！");
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Picks a viewer by extension, compared in lower case: .pdf and .dwg get an embedded
        /// panel, and anything else goes to the shell.
        /// </summary>
        private void OpenPDFile(string strFile)
        {
            //pdf文件
            string extname = Path.GetExtension(strFile);
            extname = extname.ToLower();
            if (".pdf" == extname)
            {
                PDF curpdfapp = new PDF();
                Panel pdfpanel = curpdfapp.OpenPdf(strFile);
                pdfpanel.Dock = DockStyle.Fill;

                // Panel2 is emptied before the new viewer goes in, so only one viewer shows at a
                // time; OpenFile re-adds the grid when it is needed again.
                splitChildContainer.Panel2.Controls.Clear();
                splitChildContainer.Panel2.Controls.Add(pdfpanel);

                pdfpanel.Visible = true;
                return;
            }
            //CAD文件
            else if (".dwg" == extname)
            {
                CAD cadapp = new CAD();
                Panel cadpanel = cadapp.OpenCad(strFile);
                cadpanel.Dock = DockStyle.Fill;

                splitChildContainer.Panel2.Controls.Clear();
                splitChildContainer.Panel2.Controls.Add(cadpanel);
                cadpanel.Visible = true;

                return;
            }
            //其他文件
            else
            {
                // Other types go to CheckDogAndNet.ShellExecute with the open verb and this form's
                // handle, so the program associated with the extension opens them outside the
                // form.
                CheckDogAndNet.ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(strFile), new StringBuilder(""), new StringBuilder(""), 3);
            }
        }
        /// <summary>
        /// Owner drawing for both trees: a selected node gets a light blue fill and white text,
        /// other nodes use default drawing, and a focused node gets a dotted frame.
        /// </summary>
        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                //   Draw the background and node text for a selected node.
                SolidBrush myBrush = new SolidBrush(Color.FromArgb(175, 202, 235));
                e.Graphics.FillRectangle(myBrush, e.Node.Bounds);

                Font nodeFont = e.Node.NodeFont;
                if (nodeFont == null)
                {
                    // NodeFont is null when the node uses the tree's font, so the sender's Font is
                    // used. The text is then drawn in e.Bounds widened by 2 pixels on each side.
                    nodeFont = ((TreeView)sender).Font;
                }
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.White, Rectangle.Inflate(e.Bounds, 2, 0));
            }
            else
            {
                //   Use the default background and node text.
                e.DrawDefault = true;
            }

            //   If a node has focus, draw the focus rectangle.
            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (Pen focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    Rectangle focusBounds = e.Node.Bounds;
                    // DrawRectangle covers one pixel more than the width and height, so shrinking
                    // by one keeps the dotted frame inside the node's bounds.
                    focusBounds.Size = new Size(focusBounds.Width - 1, focusBounds.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }

        /// <summary>
        /// A native entry point in UnRarDll.dll, called with the stdcall convention. Both paths are
        /// marshalled as ANSI strings, so their characters must exist in the system code page.
        /// </summary>
        [DllImport("UnRarDll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void UnRarFile([MarshalAs(UnmanagedType.LPStr)]string input, [MarshalAs(UnmanagedType.LPStr)]string outputdir);
    }
}
