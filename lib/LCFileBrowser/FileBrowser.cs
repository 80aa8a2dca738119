/*
 * Shows a folder tree on the left and a detail list on the right for a root directory, or for a
 * drive when no root is set. File patterns and two depth limits decide what appears. When not
 * read-only, the user can add, create, rename, delete, paste and drop files. UpdateItem rebuilds
 * both views from disk, while FillList refreshes only the right-hand list for strCurrentDirectory;
 * every change the control makes ends with UpdateItem and then the content-changed event. Full
 * paths travel in TreeNode.Tag and ListViewItem.ToolTipText, and GetDepth measures them against
 * the root to apply the limits. bFilling is raised during rebuilds so that selection events fired
 * by the rebuild neither refill the list nor report file selections.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LCFileBrowser
{
    /// <summary>
    /// 目录和文件浏览控件：左侧目录树，右侧文件列表和打开文件的面板。
    /// 可按文件类型过滤、限制目录层数；非只读时可添加文件、新建目录、改名、删除（Delete键）、
    /// 粘贴（Ctrl+V）和拖放文件。
    /// </summary>
    public partial class FileBrowser : UserControl
    {
        /// <summary>
        /// 选中文件（参数为文件全路径）
        /// </summary>
        public delegate void FileSelected(string strpath);
        /// <summary>
        /// 双击文件或目录（参数为全路径）
        /// </summary>
        public delegate void ItemDoubleClicked(string strpath);
        /// <summary>
        /// 目录内容被本控件改变（添加、新建、改名、删除）
        /// </summary>
        public delegate void ContentChanged();

        /// <summary>
        /// Raised with the full path when exactly one file is selected in the list, when a file
        /// node is selected in the tree, or when the OK button is clicked with a file selected.
        /// </summary>
        public event FileSelected OnFileSelected;
        /// <summary>
        /// Raised for a double-click on any list row, whether a file or a directory, and on tree
        /// nodes only when they are files.
        /// </summary>
        public event ItemDoubleClicked OnCzcItemDoubleClicked;
        /// <summary>
        /// Raised only after a copy, new directory, rename or delete has succeeded and the views
        /// have been rebuilt; for a rename this happens later, in the posted callback.
        /// </summary>
        public event ContentChanged OnCzcContentChanged;

        /// <summary>
        /// These are indexes into iconList and only hold because the constructor adds the drawn
        /// folder bitmap before the file bitmap.
        /// </summary>
        private const int ICON_FOLDER = 0;
        private const int ICON_FILE = 1;

        /// <summary>
        /// When this is null or empty, GetRoot falls back to strDriver.
        /// </summary>
        private string strRootDirectory = null;
        /// <summary>
        /// Empty means no directory has been chosen; UpdateItem replaces an empty, missing or
        /// out-of-root value with the root.
        /// </summary>
        private string strCurrentDirectory = "";
        private string strDriver = "";
        private string strAllowFileFilters = "";
        private string strForbiddenFileFilters = "";
        private string strDialogFilter = "";
        private bool bReadOnly = false;
        /// <summary>
        /// A negative value means no limit for both depth fields; SubDirsAllowed and FilesAllowed
        /// show how a depth is compared with them.
        /// </summary>
        private int iDepthLimit = -1;
        private int iFileDepthLimit = -1;
        private bool bLeftVisible = true;
        private bool bRightTopVisible = true;
        private bool bNorthVisible = true;
        private bool bSubmitVisible = true;
        private bool bAddFilesVisible = true;
        private bool bNewDirectoryVisible = true;
        /// <summary>
        /// True while the tree or list is being repopulated; dirTree_AfterSelect and
        /// fileList_ItemSelectionChanged return at once while it is set.
        /// </summary>
        private bool bFilling = false;

        public FileBrowser()
        {
            // The icons must be added after InitializeComponent creates iconList, and folder
            // first, so that ICON_FOLDER and ICON_FILE point at the right images.
            InitializeComponent();
            iconList.Images.Add(DrawIcon(true));
            iconList.Images.Add(DrawIcon(false));
            // Applies the visibility flags to the buttons, which the designer leaves all visible.
            UpdateButtons();
        }

        #region 属性

        /// <summary>
        /// 浏览的根目录；设置后立即列出其内容
        /// </summary>
        [DefaultValue(null)]
        public string RootDirectory
        {
            get { return strRootDirectory; }
            set
            {
                // Clearing the current directory makes UpdateItem start at the new root instead of
                // keeping a path from the old tree.
                strRootDirectory = value;
                strCurrentDirectory = "";
                UpdateItem();
            }
        }

        /// <summary>
        /// 右侧列表显示的目录（须在根目录之内）
        /// </summary>
        [DefaultValue("")]
        public string CurrentDirectory
        {
            get { return strCurrentDirectory; }
            set
            {
                // An empty value only clears the field and does not refresh; the next UpdateItem
                // then resets it to the root.
                if (string.IsNullOrEmpty(value))
                {
                    strCurrentDirectory = "";
                    return;
                }
                // ShowDirectory ignores paths that do not exist or lie outside the root, so such a
                // value leaves the property unchanged.
                ShowDirectory(value);
            }
        }

        /// <summary>
        /// 未设根目录时浏览的驱动器（如"D:\"）
        /// </summary>
        [DefaultValue("")]
        public string Driver
        {
            get { return strDriver; }
            // Used only when RootDirectory is null or empty; see GetRoot.
            set { strDriver = value ?? ""; }
        }

        /// <summary>
        /// 显示的文件类型，如"*.doc|*.docx|*.pdf"；空表示全部
        /// </summary>
        [DefaultValue("")]
        public string AllowFileFilters
        {
            get { return strAllowFileFilters; }
            // Patterns may be separated by '|', ';' or ','. '*' and '?' are wildcards, a leading
            // dot means "*.ext", and case is ignored; see MatchAny.
            set { strAllowFileFilters = value ?? ""; }
        }

        /// <summary>
        /// 不显示的文件类型，如".xml;.rar"
        /// </summary>
        [DefaultValue("")]
        public string ForbiddenFileFilters
        {
            get { return strForbiddenFileFilters; }
            // Checked before the allowed list, so a name that matches both is hidden.
            set { strForbiddenFileFilters = value ?? ""; }
        }

        /// <summary>
        /// 添加文件对话框的过滤串，如"CAD图纸(*.dwg)|*.dwg"
        /// </summary>
        [DefaultValue("")]
        public string DialogFilter
        {
            get { return strDialogFilter; }
            // Affects only the add-files dialog. Files picked there still go through MatchFilters
            // in CopyFilesIn, and an empty value shows all files.
            set { strDialogFilter = value ?? ""; }
        }

        /// <summary>
        /// 只读：不能添加、新建、改名、删除、粘贴和拖放
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return bReadOnly; }
            set
            {
                bReadOnly = value;
                // Besides the read-only checks in the handlers, this stops the list from offering
                // label editing and dropping at all.
                fileList.LabelEdit = !value;
                fileList.AllowDrop = !value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// 根目录下可显示（和新建）的目录层数：0-只有根目录，1-根目录及其子目录；小于0不限
        /// </summary>
        [DefaultValue(-1)]
        public int depthlimit
        {
            get { return iDepthLimit; }
            // Setting this does not refresh the views; UpdateItem must be called for the tree and
            // list to follow the new limit.
            set { iDepthLimit = value; }
        }

        /// <summary>
        /// 显示文件的最深目录层数：0-只显示根目录中的文件；小于0不限
        /// </summary>
        [DefaultValue(-1)]
        public int Filedepthlimit
        {
            get { return iFileDepthLimit; }
            // Like depthlimit, a change takes effect only on the next UpdateItem or FillList.
            set { iFileDepthLimit = value; }
        }

        /// <summary>
        /// 左侧目录树是否显示
        /// </summary>
        [DefaultValue(true)]
        public bool LeftVisible
        {
            get { return bLeftVisible; }
            set
            {
                bLeftVisible = value;
                // Collapses the tree's panel instead of hiding the tree, so the right side takes
                // the full width.
                mainSplit.Panel1Collapsed = !value;
            }
        }

        /// <summary>
        /// 右侧上方按钮栏是否显示
        /// </summary>
        [DefaultValue(true)]
        public bool RightTopVisible
        {
            get { return bRightTopVisible; }
            set
            {
                bRightTopVisible = value;
                rightTopPanel.Visible = value;
            }
        }

        /// <summary>
        /// 顶部路径栏是否显示
        /// </summary>
        [DefaultValue(true)]
        public bool NorthVisible
        {
            get { return bNorthVisible; }
            set
            {
                bNorthVisible = value;
                northPanel.Visible = value;
            }
        }

        /// <summary>
        /// “确定”按钮是否显示；点击时选中的文件作为选中文件通知调用方
        /// </summary>
        [DefaultValue(true)]
        public bool SubmitVisible
        {
            get { return bSubmitVisible; }
            set
            {
                bSubmitVisible = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// 添加文件按钮是否显示（只读时不显示）
        /// </summary>
        [DefaultValue(true)]
        public bool AddFilesVisible
        {
            get { return bAddFilesVisible; }
            set
            {
                bAddFilesVisible = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// 添加文件按钮的文字
        /// </summary>
        [DefaultValue("添加文件")]
        public string AddFilesBtText
        {
            // The same text is also used as the title of the add-files dialog.
            get { return btnAddFiles.Text; }
            set { btnAddFiles.Text = value; }
        }

        /// <summary>
        /// 新建目录按钮是否显示（只读时不显示）
        /// </summary>
        [DefaultValue(true)]
        public bool NewDirectoryVisible
        {
            get { return bNewDirectoryVisible; }
            set
            {
                bNewDirectoryVisible = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// 新建目录按钮的文字，也是新目录的缺省名称
        /// </summary>
        [DefaultValue("新建文件夹")]
        public string NewDirText
        {
            get { return btnNewDir.Text; }
            // CreateNewDirectory uses this as the base name of a new folder and falls back to a
            // fixed default when it is empty.
            set { btnNewDir.Text = value; }
        }

        /// <summary>
        /// 右侧列表中选中的项；项的ToolTipText为文件或目录的全路径
        /// </summary>
        [Browsable(false)]
        public ListView.SelectedListViewItemCollection SelectedItems
        {
            // Each item's ToolTipText holds the full path of the file or directory it shows.
            get { return fileList.SelectedItems; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 重新读取根目录，刷新目录树和文件列表
        /// </summary>
        public void UpdateItem()
        {
            string strRoot = GetRoot();
            // Set before clearing so that the AfterSelect events raised while nodes are removed
            // and reselected are ignored.
            bFilling = true;
            try
            {
                dirTree.BeginUpdate();
                dirTree.Nodes.Clear();
                fileList.Items.Clear();
                // Without a usable root both views stay empty and the path label is cleared; the
                // finally block still ends the tree update.
                if (string.IsNullOrEmpty(strRoot) || !Directory.Exists(strRoot))
                {
                    strCurrentDirectory = "";
                    lblPath.Text = "";
                    return;
                }
                // A current directory that has gone, for example because it was deleted, or that
                // lies outside a new root, falls back to the root.
                if (string.IsNullOrEmpty(strCurrentDirectory) || !Directory.Exists(strCurrentDirectory) || GetDepth(strCurrentDirectory) < 0)
                {
                    strCurrentDirectory = strRoot;
                }
                // Separators are trimmed first, so "C:\Data\" gives "Data", while a drive root
                // such as "D:\" gives an empty name and the node shows the full root string.
                string strName = Path.GetFileName(strRoot.TrimEnd('\\', '/'));
                TreeNode rootNode = new TreeNode(string.IsNullOrEmpty(strName) ? strRoot : strName, ICON_FOLDER, ICON_FOLDER);
                rootNode.Tag = strRoot;
                rootNode.ToolTipText = strRoot;
                // The whole subtree is read from disk here, recursing as far as the depth limits
                // allow.
                FillTreeNode(rootNode, strRoot, 0);
                dirTree.Nodes.Add(rootNode);
                rootNode.Expand();
                // FindNode compares Tag strings ignoring case but otherwise exactly; if no node is
                // found, for example for a path written another way, the root node is selected.
                TreeNode curNode = FindNode(dirTree.Nodes, strCurrentDirectory);
                dirTree.SelectedNode = curNode ?? rootNode;
                // The list must be filled explicitly because bFilling suppresses the AfterSelect
                // that selecting the node would normally trigger.
                FillList(strCurrentDirectory);
            }
            finally
            {
                dirTree.EndUpdate();
                bFilling = false;
            }
        }

        /// <summary>
        /// 在打开文件的面板中显示控件（如PDF、图纸的显示面板），并显示该面板
        /// </summary>
        public void OpenFile(Control ctrl)
        {
            if (ctrl == null)
            {
                return;
            }
            // Earlier controls are hidden, not removed or disposed, so they stay in the panel and
            // can be shown again by passing them back in.
            foreach (Control old in pOpenFilePanel.Controls)
            {
                if (!ReferenceEquals(old, ctrl))
                {
                    old.Visible = false;
                }
            }
            Form frm = ctrl as Form;
            if (frm != null)
            {
                // A Form can be hosted inside another control only when it is not top-level;
                // removing the border makes it look like an embedded panel.
                frm.TopLevel = false;
                frm.FormBorderStyle = FormBorderStyle.None;
            }
            if (!pOpenFilePanel.Controls.Contains(ctrl))
            {
                pOpenFilePanel.Controls.Add(ctrl);
            }
            ctrl.Dock = DockStyle.Fill;
            ctrl.Visible = true;
            // Puts the control on top of any hidden siblings that remain in the panel.
            ctrl.BringToFront();
            ShowOpenFilePanel();
        }

        /// <summary>
        /// 显示打开文件的面板（文件列表在其上方）
        /// </summary>
        public void ShowOpenFilePanel()
        {
            if (rightSplit.Panel2Collapsed)
            {
                rightSplit.Panel2Collapsed = false;
                // The list gets the top third, so a 300-pixel-high split puts the splitter at 100.
                // The check keeps both panels above their minimum sizes; otherwise the old
                // distance is kept.
                int iDistance = rightSplit.Height / 3;
                if (iDistance > rightSplit.Panel1MinSize && rightSplit.Height - iDistance > rightSplit.Panel2MinSize)
                {
                    rightSplit.SplitterDistance = iDistance;
                }
            }
            pOpenFilePanel.Visible = true;
        }

        /// <summary>
        /// 选中第一项：目录树显示时选中根目录下的第一个节点，否则选中列表中的第一项
        /// </summary>
        public void SlectedFirstChild()
        {
            // The root's first child may be a directory or a file node. Selecting it raises
            // AfterSelect, which either lists that directory or reports the file.
            if (bLeftVisible && dirTree.Nodes.Count > 0 && dirTree.Nodes[0].Nodes.Count > 0)
            {
                dirTree.SelectedNode = dirTree.Nodes[0].Nodes[0];
                return;
            }
            if (fileList.Items.Count > 0)
            {
                // The list is cleared first so that only the first row ends selected; this fires
                // ItemSelectionChanged, which reports the row if it is a file.
                fileList.SelectedItems.Clear();
                fileList.Items[0].Selected = true;
                fileList.Items[0].Focused = true;
            }
        }

        #endregion

        #region 目录和文件

        private string GetRoot()
        {
            // A RootDirectory value takes precedence over Driver; if both are empty the result is
            // empty, and callers treat that as having no root.
            if (!string.IsNullOrEmpty(strRootDirectory))
            {
                return strRootDirectory;
            }
            return strDriver;
        }

        /// <summary>
        /// 目录相对根目录的层数：根目录为0；不在根目录之内为-1
        /// </summary>
        private int GetDepth(string strDir)
        {
            string strRoot = GetRoot();
            if (string.IsNullOrEmpty(strRoot) || string.IsNullOrEmpty(strDir))
            {
                return -1;
            }
            // Both paths go through GetFullPath and have trailing separators trimmed, so
            // "C:\Data\" and "C:\Data" count as the same directory; case is ignored.
            string root = Path.GetFullPath(strRoot).TrimEnd('\\', '/');
            string dir = Path.GetFullPath(strDir).TrimEnd('\\', '/');
            if (string.Equals(root, dir, StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }
            // Requiring a separator after the root stops "C:\Data2" from counting as inside
            // "C:\Data".
            if (!dir.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                && !dir.StartsWith(root + "\\", StringComparison.OrdinalIgnoreCase))
            {
                return -1;
            }
            // Depth is the number of segments that remain: root C:\Data and directory C:\Data\a\b
            // leave "a\b", which is depth 2.
            string rest = dir.Substring(root.Length + 1);
            return rest.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        private bool SubDirsAllowed(int iDepth)
        {
            // A directory at depth d may list or create children only if d+1 is within the limit;
            // with a limit of 1 the root lists its subfolders, but those subfolders list none.
            return iDepthLimit < 0 || iDepth + 1 <= iDepthLimit;
        }

        private bool FilesAllowed(int iDepth)
        {
            // Files are shown only in directories whose own depth is within the limit; with a
            // limit of 0 only the root's files appear.
            return iFileDepthLimit < 0 || iDepth <= iFileDepthLimit;
        }

        /// <summary>
        /// 文件名是否符合显示的文件类型且不在禁止的类型中
        /// </summary>
        private bool MatchFilters(string strFileName)
        {
            // Forbidden patterns are checked first and an empty allowed list admits everything
            // else, so "*.doc|*.pdf" with forbidden ".pdf" shows only .doc files.
            if (!string.IsNullOrEmpty(strForbiddenFileFilters) && MatchAny(strForbiddenFileFilters, strFileName))
            {
                return false;
            }
            if (string.IsNullOrEmpty(strAllowFileFilters))
            {
                return true;
            }
            return MatchAny(strAllowFileFilters, strFileName);
        }

        private static bool MatchAny(string strFilters, string strFileName)
        {
            foreach (string item in strFilters.Split(new char[] { '|', ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pattern = item.Trim();
                if (pattern.Length == 0)
                {
                    continue;
                }
                // ".xml"写法等同于"*.xml"
                if (pattern.StartsWith("."))
                {
                    pattern = "*" + pattern;
                }
                // The pattern is escaped, then the escaped wildcards are turned back into regex.
                // "*.doc" becomes ^.*\.doc$, which matches "a.doc" but not "a.docx", because the
                // anchors force a match on the whole name.
                string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
                if (Regex.IsMatch(strFileName, regex, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private static string[] GetSubDirs(string strDir)
        {
            // A directory that cannot be read yields an empty array, so building the tree
            // continues past it.
            try
            {
                string[] dirs = Directory.GetDirectories(strDir);
                // Entries are full paths under the same parent, so sorting them ignoring case
                // orders them by folder name.
                Array.Sort(dirs, StringComparer.CurrentCultureIgnoreCase);
                return dirs;
            }
            catch
            {
                return new string[0];
            }
        }

        private string[] GetFiles(string strDir)
        {
            List<string> files = new List<string>();
            try
            {
                // If enumeration fails the catch below leaves the list empty instead of passing
                // the exception on; only names that pass MatchFilters are kept.
                foreach (string strFile in Directory.GetFiles(strDir))
                {
                    if (MatchFilters(Path.GetFileName(strFile)))
                    {
                        files.Add(strFile);
                    }
                }
            }
            catch
            {
            }
            files.Sort(StringComparer.CurrentCultureIgnoreCase);
            return files.ToArray();
        }

        private void FillTreeNode(TreeNode node, string strDir, int iDepth)
        {
            // Subfolders are added before files, each subfolder filled recursively with depth plus
            // one, so both limits are checked at every level.
            if (SubDirsAllowed(iDepth))
            {
                foreach (string strSub in GetSubDirs(strDir))
                {
                    TreeNode subNode = new TreeNode(Path.GetFileName(strSub), ICON_FOLDER, ICON_FOLDER);
                    subNode.Tag = strSub;
                    subNode.ToolTipText = strSub;
                    FillTreeNode(subNode, strSub, iDepth + 1);
                    node.Nodes.Add(subNode);
                }
            }
            if (FilesAllowed(iDepth))
            {
                foreach (string strFile in GetFiles(strDir))
                {
                    TreeNode fileNode = new TreeNode(Path.GetFileName(strFile), ICON_FILE, ICON_FILE);
                    fileNode.Tag = strFile;
                    fileNode.ToolTipText = strFile;
                    // File nodes are leaves; with no file depth limit the tree also shows every
                    // matching file.
                    node.Nodes.Add(fileNode);
                }
            }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, string strPath)
        {
            // Depth-first search over Tag paths in which the first match wins; it returns null
            // when no node exists, for example for a folder beyond the depth limit.
            foreach (TreeNode node in nodes)
            {
                if (string.Equals((string)node.Tag, strPath, StringComparison.OrdinalIgnoreCase))
                {
                    return node;
                }
                TreeNode found = FindNode(node.Nodes, strPath);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// 在右侧列表中列出目录的子目录和文件
        /// </summary>
        private void FillList(string strDir)
        {
            // The old flag is saved and restored rather than cleared, because UpdateItem and
            // ShowDirectory call this while they already hold it.
            bool bOld = bFilling;
            bFilling = true;
            try
            {
                fileList.BeginUpdate();
                fileList.Items.Clear();
                int iDepth = GetDepth(strDir);
                lblPath.Text = strDir;
                // The label and the Up button are updated even for an invalid directory; Up is
                // disabled at the root (depth 0) and outside it (-1).
                btnUp.Enabled = iDepth > 0;
                if (iDepth < 0 || !Directory.Exists(strDir))
                {
                    return;
                }
                if (SubDirsAllowed(iDepth))
                {
                    foreach (string strSub in GetSubDirs(strDir))
                    {
                        ListViewItem item = new ListViewItem(Path.GetFileName(strSub), ICON_FOLDER);
                        item.SubItems.Add("文件夹");
                        // Folder rows leave the size column blank.
                        item.SubItems.Add("");
                        item.SubItems.Add(Directory.GetLastWriteTime(strSub).ToString("yyyy-MM-dd HH:mm"));
                        item.ToolTipText = strSub;
                        fileList.Items.Add(item);
                    }
                }
                if (FilesAllowed(iDepth))
                {
                    foreach (string strFile in GetFiles(strDir))
                    {
                        FileInfo fi = new FileInfo(strFile);
                        ListViewItem item = new ListViewItem(fi.Name, ICON_FILE);
                        // The type column is the extension without its dot, in upper case, so
                        // "report.pdf" shows "PDF" and a file with no extension shows nothing.
                        item.SubItems.Add(fi.Extension.TrimStart('.').ToUpper());
                        item.SubItems.Add(FormatSize(fi.Length));
                        item.SubItems.Add(fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm"));
                        item.ToolTipText = strFile;
                        fileList.Items.Add(item);
                    }
                }
            }
            finally
            {
                fileList.EndUpdate();
                bFilling = bOld;
            }
        }

        private static string FormatSize(long lSize)
        {
            // Worked values: 1023 gives "1023 B", 1536 gives "1.5 KB", and 5242880 gives "5 MB"
            // because the "0.#" format drops a zero fraction; sizes above a gigabyte are still
            // shown in MB.
            if (lSize < 1024)
            {
                return lSize + " B";
            }
            if (lSize < 1024 * 1024)
            {
                return (lSize / 1024.0).ToString("0.#") + " KB";
            }
            return (lSize / 1024.0 / 1024.0).ToString("0.#") + " MB";
        }

        /// <summary>
        /// 显示根目录之内的一个目录
        /// </summary>
        private void ShowDirectory(string strDir)
        {
            // An invalid target is ignored without a message, and the current directory stays as
            // it was.
            if (GetDepth(strDir) < 0 || !Directory.Exists(strDir))
            {
                return;
            }
            strCurrentDirectory = strDir;
            bool bOld = bFilling;
            // Without the flag, selecting the tree node would trigger AfterSelect and fill the
            // list a second time.
            bFilling = true;
            try
            {
                TreeNode node = FindNode(dirTree.Nodes, strDir);
                if (node != null)
                {
                    dirTree.SelectedNode = node;
                }
                FillList(strDir);
            }
            finally
            {
                bFilling = bOld;
            }
        }

        private string GetWorkDirectory()
        {
            // Copies, new folders and the Up button all act here; when the current directory is
            // empty or has been removed, the root is used instead.
            if (!string.IsNullOrEmpty(strCurrentDirectory) && Directory.Exists(strCurrentDirectory))
            {
                return strCurrentDirectory;
            }
            return GetRoot();
        }

        /// <summary>
        /// 把文件复制到当前目录；不符合文件类型的跳过，同名文件询问是否覆盖
        /// </summary>
        /// <returns>复制的文件数</returns>
        internal int CopyFilesIn(IEnumerable<string> files)
        {
            string strDir = GetWorkDirectory();
            // Returns 0 without a message when read-only or when there is no usable directory.
            if (bReadOnly || string.IsNullOrEmpty(strDir) || !Directory.Exists(strDir))
            {
                return 0;
            }
            // The working directory lies deeper than the file depth limit, so nothing is copied
            // into it.
            if (!FilesAllowed(GetDepth(strDir)))
            {
                MessageBox.Show("该目录中不能放文件，请选择上级目录！", "提示");
                return 0;
            }
            int iCount = 0;
            List<string> skipped = new List<string>();
            foreach (string strFile in files)
            {
                // Directories and paths that no longer exist, which can come from a drop or paste,
                // are skipped without a message.
                if (!File.Exists(strFile))
                {
                    continue;
                }
                string strName = Path.GetFileName(strFile);
                // Names of files of the wrong type are collected and reported together after the
                // loop.
                if (!MatchFilters(strName))
                {
                    skipped.Add(strName);
                    continue;
                }
                string strDest = Path.Combine(strDir, strName);
                // Pasting or dropping a file onto its own location, such as copying from the
                // current directory, is skipped.
                if (string.Equals(Path.GetFullPath(strFile), Path.GetFullPath(strDest), StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // An existing destination is overwritten only after the user answers Yes.
                if (File.Exists(strDest) && MessageBox.Show("文件" + strName + "已存在，是否覆盖？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    continue;
                }
                try
                {
                    File.Copy(strFile, strDest, true);
                    iCount++;
                }
                catch (Exception ex)
                {
                    // A failed copy is reported and the loop goes on with the remaining files.
                    MessageBox.Show("复制文件" + strName + "失败：" + ex.Message, "提示");
                }
            }
            if (skipped.Count > 0)
            {
                MessageBox.Show("以下文件的类型不符，未添加：\r\n" + string.Join("\r\n", skipped.ToArray()), "提示");
            }
            // The views are rebuilt and the event raised only when at least one copy succeeded.
            if (iCount > 0)
            {
                UpdateItem();
                RaiseContentChanged();
            }
            return iCount;
        }

        /// <summary>
        /// 在当前目录中新建目录，名称为新建目录按钮的文字，重名时加序号
        /// </summary>
        /// <returns>新目录的全路径；不能新建时为null</returns>
        internal string CreateNewDirectory()
        {
            string strDir = GetWorkDirectory();
            if (bReadOnly || string.IsNullOrEmpty(strDir) || !Directory.Exists(strDir))
            {
                return null;
            }
            if (!SubDirsAllowed(GetDepth(strDir)))
            {
                MessageBox.Show("已达到目录层数限制，不能再新建目录！", "提示");
                return null;
            }
            string strBase = string.IsNullOrEmpty(NewDirText) ? "新建文件夹" : NewDirText;
            string strNew = Path.Combine(strDir, strBase);
            // Numbering starts at 2: with base name X, the names X, X(2), X(3) and so on are tried
            // until neither a folder nor a file has that name.
            for (int i = 2; Directory.Exists(strNew) || File.Exists(strNew); i++)
            {
                strNew = Path.Combine(strDir, strBase + "(" + i + ")");
            }
            Directory.CreateDirectory(strNew);
            // The tree and list are rebuilt so that the new folder appears before btnNewDir_Click
            // looks for its row.
            UpdateItem();
            RaiseContentChanged();
            return strNew;
        }

        /// <summary>
        /// 删除文件或目录（根目录不能删除）
        /// </summary>
        internal bool DeletePaths(IList<string> paths)
        {
            if (bReadOnly || paths.Count == 0)
            {
                return false;
            }
            bool bChanged = false;
            foreach (string strPath in paths)
            {
                // The root itself, at depth 0, is never deleted even when it is passed in.
                if (GetDepth(strPath) == 0)
                {
                    continue;
                }
                try
                {
                    if (File.Exists(strPath))
                    {
                        // Attributes are reset first because File.Delete fails on read-only files.
                        File.SetAttributes(strPath, FileAttributes.Normal);
                        File.Delete(strPath);
                        bChanged = true;
                    }
                    else if (Directory.Exists(strPath))
                    {
                        // The recursive delete removes the folder together with all of its
                        // contents.
                        Directory.Delete(strPath, true);
                        bChanged = true;
                    }
                }
                catch (Exception ex)
                {
                    // A failure is reported for that item only, and the remaining paths are still
                    // processed.
                    MessageBox.Show("删除" + Path.GetFileName(strPath) + "失败：" + ex.Message, "提示");
                }
            }
            if (bChanged)
            {
                UpdateItem();
                RaiseContentChanged();
            }
            return bChanged;
        }

        private void RaiseContentChanged()
        {
            // Subscribers are called at once on the calling thread; with no subscribers nothing
            // happens.
            if (OnCzcContentChanged != null)
            {
                OnCzcContentChanged();
            }
        }

        private void RaiseFileSelected(string strPath)
        {
            if (OnFileSelected != null)
            {
                OnFileSelected(strPath);
            }
        }

        private void RaiseItemDoubleClicked(string strPath)
        {
            if (OnCzcItemDoubleClicked != null)
            {
                OnCzcItemDoubleClicked(strPath);
            }
        }

        private void UpdateButtons()
        {
            // Read-only hides the add and new-folder buttons whatever their own flags say, while
            // the OK button depends only on its own flag.
            btnAddFiles.Visible = bAddFilesVisible && !bReadOnly;
            btnNewDir.Visible = bNewDirectoryVisible && !bReadOnly;
            btnSubmit.Visible = bSubmitVisible;
        }

        private static Bitmap DrawIcon(bool bFolder)
        {
            // Drawn at 16x16 to match iconList.ImageSize: a yellow folder with a tab, or a white
            // page with three lines. The Graphics is disposed, but the bitmap is handed on to the
            // image list.
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                if (bFolder)
                {
                    g.FillRectangle(Brushes.Goldenrod, 1, 3, 6, 3);
                    g.FillRectangle(Brushes.Gold, 1, 5, 14, 9);
                    g.DrawRectangle(Pens.DarkGoldenrod, 1, 5, 14, 9);
                }
                else
                {
                    g.FillRectangle(Brushes.White, 3, 1, 10, 14);
                    g.DrawRectangle(Pens.SteelBlue, 3, 1, 10, 14);
                    g.DrawLine(Pens.SteelBlue, 5, 5, 11, 5);
                    g.DrawLine(Pens.SteelBlue, 5, 8, 11, 8);
                    g.DrawLine(Pens.SteelBlue, 5, 11, 11, 11);
                }
            }
            return bmp;
        }

        #endregion

        #region 事件处理

        private void dirTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selections caused by rebuilding the tree are ignored.
            if (bFilling || e.Node == null)
            {
                return;
            }
            string strPath = (string)e.Node.Tag;
            // A folder node becomes the current directory and is listed; a file node is reported
            // as selected and leaves the list unchanged.
            if (Directory.Exists(strPath))
            {
                strCurrentDirectory = strPath;
                FillList(strPath);
            }
            else if (File.Exists(strPath))
            {
                RaiseFileSelected(strPath);
            }
        }

        private void dirTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only file nodes raise the double-click event; for folder nodes the tree keeps its
            // own expand and collapse behaviour.
            if (e.Node != null && File.Exists((string)e.Node.Tag))
            {
                RaiseItemDoubleClicked((string)e.Node.Tag);
            }
        }

        private void fileList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // This event fires for every item that is selected or deselected; it reports only a
            // selection that leaves exactly one row selected, so multi-selections and deselections
            // raise nothing.
            if (bFilling || !e.IsSelected || fileList.SelectedItems.Count != 1)
            {
                return;
            }
            if (File.Exists(e.Item.ToolTipText))
            {
                RaiseFileSelected(e.Item.ToolTipText);
            }
        }

        private void fileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The row under the pointer is used; a double-click on empty space does nothing.
            ListViewItem item = fileList.GetItemAt(e.X, e.Y);
            if (item == null)
            {
                return;
            }
            string strPath = item.ToolTipText;
            // The event is raised before navigating, and for folders as well, with the folder's
            // path.
            RaiseItemDoubleClicked(strPath);
            // 双击目录进入该目录
            if (Directory.Exists(strPath))
            {
                ShowDirectory(strPath);
            }
        }

        private void fileList_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (bReadOnly)
            {
                // Edits are cancelled here even though the ReadOnly setter also turns LabelEdit
                // off.
                e.CancelEdit = true;
            }
        }

        private void fileList_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // The typed text is never kept on the item; after a successful rename the list is
            // rebuilt from disk and shows the new name from there.
            e.CancelEdit = true;
            if (bReadOnly || string.IsNullOrEmpty(e.Label))
            {
                return;
            }
            // e.Item is the row's index in fileList.Items, and its ToolTipText holds the old full
            // path.
            string strOld = fileList.Items[e.Item].ToolTipText;
            string strNewName = e.Label.Trim();
            // Names that contain invalid file-name characters are rejected before the disk is
            // touched.
            if (strNewName.Length == 0 || strNewName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || strNewName.IndexOf('\\') >= 0)
            {
                MessageBox.Show("名称中有不能使用的字符！", "提示");
                return;
            }
            string strNew = Path.Combine(Path.GetDirectoryName(strOld), strNewName);
            // The comparison is ordinal, so an unchanged name returns here, while a case-only
            // change such as "a.txt" to "A.txt" goes on to the move.
            if (string.Equals(strOld, strNew, StringComparison.Ordinal))
            {
                return;
            }
            try
            {
                if (Directory.Exists(strOld))
                {
                    Directory.Move(strOld, strNew);
                }
                else if (File.Exists(strOld))
                {
                    // Only files are checked against the filters, so a file cannot be renamed to a
                    // type the list would hide; folders can be renamed freely.
                    if (!MatchFilters(strNewName))
                    {
                        MessageBox.Show("文件类型不符，不能改为该名称！", "提示");
                        return;
                    }
                    File.Move(strOld, strNew);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("改名失败：" + ex.Message, "提示");
                return;
            }
            // The rebuild is posted to run after this handler returns, so the row being edited is
            // not cleared while the ListView is still finishing the label edit.
            BeginInvoke(new MethodInvoker(delegate
            {
                UpdateItem();
                RaiseContentChanged();
            }));
        }

        private void Browser_KeyDown(object sender, KeyEventArgs e)
        {
            // Both shortcuts are ignored entirely when the control is read-only.
            if (bReadOnly)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                List<string> paths = new List<string>();
                // From the tree only the selected node's path is taken; from the list, every
                // selected row.
                if (sender == dirTree)
                {
                    if (dirTree.SelectedNode != null)
                    {
                        paths.Add((string)dirTree.SelectedNode.Tag);
                    }
                }
                else
                {
                    foreach (ListViewItem item in fileList.SelectedItems)
                    {
                        paths.Add(item.ToolTipText);
                    }
                }
                // The root is dropped first, so the number in the confirmation matches what
                // DeletePaths will actually delete.
                paths.RemoveAll(delegate (string p) { return GetDepth(p) == 0; });
                if (paths.Count == 0)
                {
                    return;
                }
                if (MessageBox.Show("确定要删除选中的" + paths.Count + "项吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DeletePaths(paths);
                }
                // The key is marked handled whether or not the user confirmed.
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Only a file drop list, as put on the clipboard by copying files, is pasted;
                // other clipboard content is ignored, but the key is still marked handled.
                if (Clipboard.ContainsFileDropList())
                {
                    StringCollection files = Clipboard.GetFileDropList();
                    string[] arr = new string[files.Count];
                    files.CopyTo(arr, 0);
                    CopyFilesIn(arr);
                }
                e.Handled = true;
            }
        }

        private void fileList_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted when not read-only; with DragDropEffects.None the
            // DragDrop event does not follow.
            e.Effect = (!bReadOnly && e.Data.GetDataPresent(DataFormats.FileDrop)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void fileList_DragDrop(object sender, DragEventArgs e)
        {
            // The "as" cast yields null for data that is not a string array, and nothing is copied
            // then.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files != null)
            {
                CopyFilesIn(files);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Takes the parent of the working directory after trimming separators; GetDepth
            // rejects a parent above the root, so at root C:\Data the parent C:\ is -1 and nothing
            // happens.
            string strParent = Path.GetDirectoryName(GetWorkDirectory().TrimEnd('\\', '/'));
            if (GetDepth(strParent) >= 0)
            {
                ShowDirectory(strParent);
            }
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Multiselect = true;
                dlg.Title = btnAddFiles.Text;
                // Uses the caller's filter, or shows all files when none is set.
                dlg.Filter = string.IsNullOrEmpty(strDialogFilter) ? "所有文件(*.*)|*.*" : strDialogFilter;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    CopyFilesIn(dlg.FileNames);
                }
            }
        }

        private void btnNewDir_Click(object sender, EventArgs e)
        {
            // Returns null when read-only, when there is no usable directory, or at the depth
            // limit, and then there is nothing to rename.
            string strNew = CreateNewDirectory();
            if (strNew == null)
            {
                return;
            }
            // 新目录进入改名状态
            foreach (ListViewItem item in fileList.Items)
            {
                // The row is found by comparing its ToolTipText with the returned path as an exact
                // string; BeginEdit then puts it into rename mode, which ends in
                // fileList_AfterLabelEdit.
                if (item.ToolTipText == strNew)
                {
                    item.Selected = true;
                    item.BeginEdit();
                    break;
                }
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used, and a folder reports nothing.
            if (fileList.SelectedItems.Count > 0 && File.Exists(fileList.SelectedItems[0].ToolTipText))
            {
                RaiseFileSelected(fileList.SelectedItems[0].ToolTipText);
            }
        }

        #endregion
    }
}
