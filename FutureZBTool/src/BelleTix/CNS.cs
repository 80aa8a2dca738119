/*
 * Moves the main form into the commitment-letter step. It saves the current tab state, then shows
 * and selects the drawing-list tab. It points that tab's file browser at the project's
 * commitment-letter folder, which holds Word and PDF files. Finally it records the CNS state and
 * refreshes the state picture.
 */
using System.IO;

namespace BelleTix
{
    /// <summary>
    /// 提交承诺书的相关函数
    /// </summary>
    public static class CNS
    {
        /// <summary>
        /// 进入承诺书状态
        /// </summary>
        /// <param name="Mform">主窗体引用</param>
        /// <returns>状态切换成功 or 失败</returns>
        public static bool To_CNS_Finish(ZBMainForm Mform)
        {
            Mform.SaveMainTabState();

            // The Contains check stops the tab from being added a second time when this step is
            // entered again.
            if (!Mform.MainTab.TabPages.Contains(Mform.TuZhiMuluTB))
                Mform.MainTab.TabPages.Add(Mform.TuZhiMuluTB);
            Mform.MainTab.SelectedTab = Mform.TuZhiMuluTB;

            #region 设置承诺书目录浏览
            // The folder is created on first entry so that the root directory exists before
            // UpdateItem loads it.
            if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\承诺书"))
                Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\承诺书");
            Mform.TuZhiBrowser.depthlimit = 0;
            Mform.TuZhiBrowser.Filedepthlimit = 0;
            Mform.TuZhiBrowser.AllowFileFilters = "*.doc|*.docx|*.pdf";
            Mform.TuZhiBrowser.DialogFilter = "承诺书(*.doc;*.docx;*.pdf)|*.doc;*.docx;*.pdf";
            Mform.TuZhiBrowser.AddFilesBtText = "添加承诺书";
            Mform.TuZhiBrowser.SubmitVisible = false;
            Mform.TuZhiBrowser.LeftVisible = true;
            Mform.TuZhiBrowser.RightTopVisible = true;
            Mform.TuZhiBrowser.RootDirectory = Mform.CurrentPjInfo.SavePath + "\\承诺书";
            // UpdateItem is called only after the root and filters are set, so the list reflects
            // the new settings.
            Mform.TuZhiBrowser.UpdateItem();
            Mform.SetXiTongmessage(0, "1.将PDF或者WORD文件直接拷贝并粘贴;2.将PDF或者WORD文件直接拖放;3.‘Delete'键删除文件");
            Mform.TuZhiBrowser.ReadOnly = false;
            #endregion
            // The state is set after the browser is ready, and the method returns true on every
            // path.
            Mform.State_obj.CurrentState = SysState.CNS;
            Mform.SetStatePic();
            return true;
        }
    }
}
