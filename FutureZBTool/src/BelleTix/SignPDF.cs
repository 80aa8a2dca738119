/*
 * Opens the signing tab: it adds the tab and its file browser if absent, then points the browser
 * at the project's 签章文件 folder, showing PDF files one level deep without editing. Finally it
 * switches the state to SIGN, refreshes the state picture and selects the first entry.
 */
using System;
namespace BelleTix
{
    public static class SignPDF
    {
        public static void To_SignPDF(ZBMainForm Mform)
        {
            Mform.SaveMainTabState();
            // The tab and the control are each added only once, so repeated calls reuse them.
            if (!Mform.MainTab.Contains(Mform.SignPDFTB))
                Mform.MainTab.TabPages.Add(Mform.SignPDFTB);
            Mform.MainTab.SelectedTab = Mform.SignPDFTB;
            string sMoBanPath = Mform.exepath + "\\Model\\规费税金模板";
            
            if (!Mform.SignPDFTB.Controls.Contains(Mform.GFModel  ))
                Mform.SignPDFTB.Controls.Add(Mform.GFModel );
            Mform.GFModel.AllowFileFilters = "*.PDF";
            Mform.GFModel.DialogFilter = "模板文件(*.PDF)|*.PDF";
            Mform.GFModel.ReadOnly = true;
            Mform.GFModel.depthlimit = 1;
            Mform.GFModel.SubmitVisible = false;
            Mform.GFModel.LeftVisible = true;
            Mform.GFModel.RightTopVisible = false;
            // NewSignFile and OpenProject create this folder, so it normally exists here.
            Mform.GFModel.RootDirectory = Mform.CurrentPjInfo.SavePath + "\\签章文件";
             Mform.GFModel.UpdateItem();
            // The state changes after the browser has been refreshed from the new root.
            Mform.State_obj.CurrentState = SysState.SIGN;
            Mform.SetStatePic();
            Mform.GFModel.SlectedFirstChild();
        }
    }
}
