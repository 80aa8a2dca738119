/*
 * Switches the main form to the drawing-folder tab and builds TreeView nodes from a folder on
 * disk. To_TUZHI_Edit makes sure the tab is present and the project's 图纸 subfolder exists. It then
 * points TuZhiBrowser at that folder, limited to .dwg files one level deep, and records the TUZHI
 * state. ShowDir is a separate recursive helper that mirrors a directory's visible subfolders and
 * files under a given node.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace BelleTix
{

    public static class TuZhi
    {
        public static bool To_TUZHI_Edit(ZBMainForm Mform)
        {
            Mform.SaveMainTabState();

            // The tab is added only when it is missing, so repeated calls never create a duplicate
            // tab page.
            if (!Mform.MainTab.TabPages.Contains(Mform.TuZhiMuluTB))
            {
                Mform.MainTab.TabPages.Add(Mform.TuZhiMuluTB);
            }
            Mform.MainTab.SelectedTab = Mform.TuZhiMuluTB;

            // The folder is created on first use, so the browser root assigned below always names
            // a folder that exists.
            if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\图纸"))
            {
                Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\图纸");
            }

            Mform.TuZhiBrowser.AllowFileFilters = "*.dwg";
            Mform.TuZhiBrowser.DialogFilter = "CAD图纸(*.dwg)|*.dwg";
            Mform.TuZhiBrowser.AddFilesBtText = "添加图纸";
            Mform.TuZhiBrowser.depthlimit = 1;
            Mform.TuZhiBrowser.Filedepthlimit = 1;

            Mform.TuZhiBrowser.SubmitVisible = false;

            Mform.TuZhiBrowser.LeftVisible = true;
            Mform.TuZhiBrowser.RightTopVisible = true;

            Mform.TuZhiBrowser.RootDirectory = Mform.CurrentPjInfo.SavePath + "\\图纸";

            // UpdateItem is called only after the filter, depth, visibility and root settings have
            // all been assigned.
            Mform.TuZhiBrowser.UpdateItem();

            Mform.SetXiTongmessage(0, "1.直接拷贝并粘贴到该界面;2.点击'新建文件夹'按钮新建图纸目录;3.按‘Delete'键删除文件");

            Mform.State_obj.CurrentState = SysState.TUZHI;
            Mform.SetStatePic();

            return true;
        }


        /// <summary>
        /// Recursively adds one node per visible subfolder, then one per visible file, beneath tv,
        /// with folders ahead of files at each level. For example, a folder holding A\a.dwg and
        /// b.dwg yields A (image 1) with child a.dwg, then b.dwg (image 2).
        /// </summary>
        public static void ShowDir(TreeNode tv, string strdir)
        {
            if (strdir == null || strdir == "")
            {
                return;
            }
            // Listing folders and listing files each sit in their own try, so an error while
            // listing subfolders still lets the files be listed. Any error is swallowed, and
            // whatever nodes were added so far stay.
            try
            {
                string[] dirs = Directory.GetDirectories(strdir);
                for (int i = 0; i < dirs.Length; i++)
                {
                    DirectoryInfo dir = new DirectoryInfo(dirs[i]);
                    if ((dir.Attributes & FileAttributes.System) != FileAttributes.System
                        && (dir.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {//排除系统和隐藏属性的文件夹显示
                        TreeNode tn = tv.Nodes.Add(dir.Name);
                        tn.ToolTipText = Path.GetFileName(dirs[i]);
                        tn.ImageIndex = 1; tn.SelectedImageIndex = 3;
                        // Only folder nodes get a BiaoShuNodeInfo tag; file nodes added below keep
                        // a null Tag.
                        tn.Tag = new BiaoShuNodeInfo();
                        ShowDir(tn, dirs[i]);
                        tn.Expand();
                    }
                }
            }
            catch { }

            try
            {

                string[] files = Directory.GetFiles(strdir); //添加文件列表 
                for (int k = 0; k < files.Length; k++)
                {
                    FileInfo file = new FileInfo(files[k]);
                    if ((file.Attributes & FileAttributes.System) != FileAttributes.System && (file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {//排除系统和隐藏属性的文件显示
                        TreeNode tn = tv.Nodes.Add(file.Name);
                        tn.ToolTipText = Path.GetFileNameWithoutExtension(files[k]);
                        tn.ImageIndex = 2; tn.SelectedImageIndex = 2;
                    }
                }
            }
            catch { }
        }

    }
}
