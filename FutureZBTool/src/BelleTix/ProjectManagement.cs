/*
 * Manages a tender project through its life: an unpacked working folder under the executable's
 * temp directory, stored as a .FZB archive. NewProject builds the form's CurrentPjInfo and data
 * libraries in a fresh timestamped folder. LoadFromRarFile fills them from an extracted archive
 * and hands off to OpenProject. SaveRarProject, SaveProjectAs and SaveToRarFile write the form
 * state back into the folder and pack it into the chosen file. ProExist, reached through
 * CloseOpenedPrj, Open and ImportNZSFile, closes the project and removes the working folder. The
 * static savePath is shared by SaveInfo, NewSignFile, NewFuFile, OpenProject and ProExist, so it
 * must name the current working folder before those helpers run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO; 
using System.Runtime.InteropServices;
namespace BelleTix
{
    public static partial class ProjectManagement
    {
        private static ZBMainForm _mForm;                       
        private static Int32 inTimer = 0;
        /// <summary>
        /// Working folder of the current project. SaveInfo and OpenProject set it, NewSignFile and
        /// NewFuFile build paths from it, and ProExist deletes the folder it names.
        /// </summary>
        public static string savePath = "";

        #region UnRAR Function

        /// <summary>
        /// LoadFromRarFile calls this to unpack the archive into the working folder that
        /// OpenProject then reads. Both paths are marshalled as ANSI strings, so characters outside
        /// the system code page cannot be passed through.
        /// </summary>
        [DllImport("UnRarDll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void UnRarFile([MarshalAs(UnmanagedType.LPStr)]String input, [MarshalAs(UnmanagedType.LPStr)]String outputdir);
        #endregion

        /// <summary>
        /// 创建新工程
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="CurrentPjInfo"></param>
        /// <param name="datalib"></param>
        /// <param name="exepath"></param>

        public static void NewProject(ZBMainForm Mform, ref ProjectInfo CurrentPjInfo,
                                      ref DataLib datalib, ref ZBInfo zbinfo_obj, ref StateOfSys State_obj, string exepath)
        {                        
            // Stops with nothing changed if the user cancels, or if saving the open project left
            // it open.
            if (!CloseOpenedPrj(Mform, CurrentPjInfo, datalib))
                return;
            Mform.State_obj.CurrentState = SysState.OPENING;
             Guid guidId=   Guid.NewGuid();
             string strguid = guidId.ToString();
            
            Mform.CurrentPjInfo.Guid = strguid;
            // SaveInfo creates the working folder, sets PjType to "招标文件" and sets SavePath and the
            // static savePath. Every path built below depends on it having run first.
            SaveInfo(Mform, CurrentPjInfo);
            // Points datalib at 变量库.xml inside the new folder, so the values added below end up in
            // that project's dictionary.
            datalib.SetPath(CurrentPjInfo.SavePath + "\\变量库.xml");
            datalib.AddToDictionary("BTest", "正式", "string", "软件是否是试用状态");
            State_obj = new StateOfSys();
            // Stores an empty string when GetUnitName returns null or empty, so neither the
            // dictionary nor the table cell receives null.
            if (string.IsNullOrEmpty(Encryp.GetUnitName()))
                zbinfo_obj.ZhaoBiaoDL = "";
            else
                zbinfo_obj.ZhaoBiaoDL = Encryp.GetUnitName();
            datalib.AddToDictionary("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL, "string");
            datalib.AddToDictionary("PjType", CurrentPjInfo.PjType, "string");
            
            Mform.ZBinfoTable.SetCellString("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL);
            Mform.CurrentPjInfo.strcreatetime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            ZBMainForm.strcaption = datalib.GetStringFromKey("MainCaption");
            Mform.MainTab.TabPages.Clear();
            // Drops the previous project's archive path from the recent list before the
            // placeholder below replaces it.
            if (Mform.recentfile.Contains(CurrentPjInfo.RarProjectFile))
                Mform.recentfile.Remove(CurrentPjInfo.RarProjectFile);
            // This path has no extension. The first SaveRarProject therefore goes to
            // SaveProjectAs, which opens its dialog in this folder and asks for a file name.
            Mform.CurrentPjInfo.RarProjectFile = Mform.exepath +"\\工程文件";
            Mform.SaveOpenedFileName();
            Mform.LoadOpenedFile();
            Mform.ShowZB(true);        

            //加载评标办法文件
            string sPBBFPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\公开招标" + Mform.PBBFTable.GetCellString("PBBF");
            PBBF.LoadPBBFXml(Mform, sPBBFPath + "\\ZBContent.xml", "");

            
            //评标委员会推荐人数
            Mform.numericpbrwtj1.Value = 95;
            Mform.Pbrwffslcbx1.Checked = true;

            Mform.Pbrwffslcbx3.Checked = false;
            Mform.Pbrwffslcbx4.Checked = false;
            Mform.Pbrwffslcbx5.Checked = false;
            Mform.Pbrwffslcbx6.Checked = false;
            // The backup library comes from 变量库(2).xml in the new working folder and is loaded
            // immediately.
            Mform.backdatalib = new DataLib(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml");
            Mform.backdatalib.LoadValueDictionary();            
            Mform.AddMenuTabPanels();
            Mform.AddRibbonTabs();
            // Opens the tool helper when _stepFlag is false or GetToolHelperState returns 0.
            if (!Mform._stepFlag||Mform.GetToolHelperState() == 0)
                Mform.OpenToolHelper();
            Mform.panel_xmgk_Click(Mform.xmgkButton, null);
            Mform.LoadPBBFCellFile();
            // Today's date is stored as separate fields without zero padding, so March becomes
            // "3". The zbwj and Zbwts keys receive identical values.
            DateTime dt = DateTime.Now;
            Mform.datalib.AddToDictionary("zbwjyear",dt.Year.ToString (), "string");
            Mform.datalib.AddToDictionary("zbwjmonth",dt.Month.ToString(), "string");
            Mform.datalib.AddToDictionary("zbwjday",dt.Day.ToString(), "string");

            Mform.datalib.AddToDictionary("Zbwtsyear",dt.Year.ToString(), "string");
            Mform.datalib.AddToDictionary("Zbwtsmonth", dt.Month.ToString(), "string");
            Mform.datalib.AddToDictionary("Zbwtsday", dt.Day.ToString(), "string");  
        }

        /// <summary>
        /// 关闭已经打开的工程
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="CurrentPjInfo"></param>
        /// <param name="datalib"></param>
        /// <returns></returns>
        public static bool CloseOpenedPrj(ZBMainForm Mform, ProjectInfo CurrentPjInfo, DataLib datalib)
        {
            // Returns true without prompting when no project is open. Yes and No both go through
            // ProExist, which closes the project and deletes the temp folder; Cancel, or a save
            // that did not happen, returns false.
            if (CurrentPjInfo.SavePath != null && CurrentPjInfo.SavePath != "")
            {
                // The prompt caption is read from the library being closed.
                string strcaption = datalib.GetStringFromKey("MainCaption");
                DialogResult result = MessageBox.Show("是否保存当前工程？", strcaption, MessageBoxButtons.YesNoCancel);
                bool saveflag=false;
                if (result == DialogResult.Cancel)
                    return false;
                else if (result == DialogResult.No)
                {
                    saveflag = false;
                }
                else
                {saveflag = true ;}
                ProExist(Mform, saveflag);   
                // ProExist returns early without changing the state when the working folder
                // survives the save, for example after a cancelled Save As dialog. The state then
                // stays open here.
                if (Mform.State_obj.CurrentState != SysState.CLOSED)
                    return false;
            }
            return true;
        }

        public static void threadTimerCallback(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// 保存工程信息
        /// </summary>
        /// <param name="pInfo"></param>

        private static void SaveInfo(ZBMainForm Mform, ProjectInfo pInfo)
        {         
            String ExePath = Path.GetDirectoryName(Application.ExecutablePath);
            String RarProjectFile = ExePath + "\\工程文件";
            pInfo.PjType = "招标文件";
            pInfo.MoBanXmlFile = Application.StartupPath + "\\ZBMoBan.xml";

            pInfo.TreeViewXml = "CurrentTView.xml";
            string strPjPath = Path.GetPathRoot(RarProjectFile.Trim());                           
            pInfo.TreeViewXml = "CurrentTView.xml";                    
            // Every working folder lives under <exe dir>\temp, which is created on first use.
            strPjPath = ExePath + "\\temp";
            if (!Directory.Exists(strPjPath))            
                Directory.CreateDirectory(strPjPath);
            
            DateTime now = DateTime.Now;
            string strtime = now.ToString("yyyyMMddHHmmss");

            // The folder name is 新建招标工程 followed by a 14-digit timestamp, so two projects created
            // within the same second share one folder.
            pInfo.SavePath = strPjPath + "\\新建招标工程" + strtime;
            if (!Directory.Exists(pInfo.SavePath))
            {
                if (pInfo.SavePath != "")
                    Directory.CreateDirectory(pInfo.SavePath);
            }
            // Must be set before NewSignFile and NewFuFile, since both build their paths from
            // savePath rather than from pInfo.
            savePath = pInfo.SavePath;
            NewSignFile();
            NewFuFile();
        }
        /// <summary>
        /// 创建签章文件夹
        /// </summary>

        private static void NewSignFile()
        {
            // Creates the 签章文件 subfolder, which the signing tab in SignPDF uses as its root.
            string str_FilePath = savePath + "\\签章文件";
            if (!Directory.Exists(str_FilePath))
            {
                if (str_FilePath != "")
                    Directory.CreateDirectory(str_FilePath);
            }   
        }
        /// <summary>
        /// 创建加密文件
        /// </summary>
        public static void NewFuFile()
        {
            try
            {
                // Deletes at most one existing .FU file, the first one listed. The extension match
                // is case-sensitive, so a ".fu" file is left in place.
                if (Directory.Exists(savePath))
                {
                    string[] sfexit = Directory.GetFiles(savePath);
                    for (int i = 0; i < sfexit.Length; i++)
                    {
                        if (System.IO.Path.GetExtension(sfexit[i]) == ".FU")
                        {
                            System.IO.File.Delete(sfexit[i]);
                            System.Threading.Thread.Sleep(200);
                            break;//删除以前创建的加密文件
                        }
                    }
                }
                // The new marker is an empty file named after the current second. If a file with
                // that name already exists, nothing is created.
                string GuidPath = savePath + @"\" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".FU";
                if (!System.IO.File.Exists(GuidPath))
                {
                    if (GuidPath != "")
                    {
                        System.IO.File.Create(GuidPath).Close();
                        System.Threading.Thread.Sleep(200);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除FU文件", ex.Message);
            }
        }
        #region GetMD5
        /// <summary>
        /// 返回一字符串的哈希值
        /// </summary>
        /// <param name="sDataIn"></param>
        /// <returns></returns>
        public static string GetMD5(string sDataIn)

        {
            // Hashes the UTF-8 bytes of the input with MD5 and returns 32 lowercase hex
            // characters.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

            byte[] bytValue, bytHash;

            bytValue = System.Text.Encoding.UTF8.GetBytes(sDataIn);

            bytHash = md5.ComputeHash(bytValue);

            md5.Clear();

            string sTemp = "";

            for (int i = 0; i < bytHash.Length; i++)
            {
                // "X" drops leading zeros, so byte 10 gives "A". PadLeft turns it into "0A", and
                // ToLower later makes it "0a". Without the padding the hash length would vary.
                sTemp += bytHash[i].ToString("X").PadLeft(2, '0');

            }

            return sTemp.ToLower();

        }
        #endregion

        /// <summary>
        /// 保存、展示或关闭当前打开的工程信息
        /// </summary>
        /// <param name="saveFlag">参数为是否保存</param>
        public static void ProExist(ZBMainForm Mform, bool saveFlag)
        {
            try
            {
                // Closes the tool helper and deletes the top-level files in <exe dir>\Preview.
                // Failures are ignored so that closing still proceeds.
                Mform.CloseToolHelper();
                string strPreview = Path.GetDirectoryName(Application.ExecutablePath) + "\\Preview";
                if (Directory.Exists(strPreview))
                {
                    string[] strFiles = Directory.GetFiles(strPreview);
                    foreach (string strfile in strFiles)
                    {
                        File.Delete(strfile);
                    }
                }
            }
            catch 
            {
                ;
            }

            if (saveFlag == true)
            {
                Mform.SaveMainTabState();
                SaveRarProject(Mform, true);
                Mform.SaveOpenedFileName();
                // If the working folder still exists after saving, the method returns with the
                // state unchanged. This happens when the dialog was cancelled, the archive was not
                // produced or deletion failed, and callers that check for CLOSED then abort.
                if (Directory.Exists(Mform.CurrentPjInfo.SavePath))
                    return;
            }

            // The open Word document lives in savePath, so it is closed before the folder goes.
            Mform.CloseDoc();
            // Marks the project closed before init resets the form.
            Mform.State_obj.CurrentState = SysState.CLOSED;
            Mform.init();
            try
            {
                // Deletes the folder named by the static savePath, not CurrentPjInfo.SavePath, so
                // the two must agree. Errors are ignored.
                if (Directory.Exists(savePath))
                {
                    Directory.Delete(savePath, true);
                }
            }
            catch { }          
                 
        }

        /// <summary>
        /// 保存当前工程
        /// </summary>
        /// <param name="Mform"></param> bdelete为保存时是否删除临时文件
        public static void SaveRarProject(ZBMainForm Mform, bool bdelete)
        {
            // A RarProjectFile without an extension, such as the placeholder folder set by
            // NewProject, goes through the Save As dialog. When PjType is empty, nothing is saved
            // and nothing is reported.
            string strpjexpanded = Path.GetExtension(Mform.CurrentPjInfo.RarProjectFile);
            if (string.IsNullOrEmpty(strpjexpanded))
            {
                if (Mform.CurrentPjInfo.PjType != "")
                    SaveProjectAs(Mform, bdelete);
            }
            else
            {
                SaveToRarFile(Mform, bdelete);
            }
        }
        /// <summary>
        /// 保存工程文件
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="bdelete"></param>

        public static void SaveProjectAs(ZBMainForm Mform, bool bdelete)
        {
            try
            {
                // A path without an extension is treated as a folder to open in; otherwise the
                // dialog opens in the file's directory.
                string sDir = Mform.CurrentPjInfo.RarProjectFile;
                if (!(string.IsNullOrEmpty(sDir)))
                {
                    if (string.IsNullOrEmpty(Path.GetExtension(sDir)))
                        Mform.SaveDialog.InitialDirectory = sDir;
                    else
                        Mform.SaveDialog.InitialDirectory = Path.GetDirectoryName(sDir);
                }
            }
            catch { }
            Mform.SaveDialog.AddExtension = true;
            Mform.SaveDialog.DefaultExt = "*.FZB";
            Mform.SaveDialog.Filter = "招标文件(*.FZB)|*.FZB";            
            Mform.SaveDialog.FileName = Mform.CurrentPjInfo.ProjectName;
            if (Mform.SaveDialog.ShowDialog(Mform) == System.Windows.Forms.DialogResult.OK)
            {
                // Rejects targets inside the temp folder after both paths pass through
                // FuncLib.LocalPath. Nothing is saved, so ProExist finds the folder still present
                // and keeps the project open.
                if (FuncLib.LocalPath(Mform.SaveDialog.FileName).Contains(FuncLib.LocalPath(Mform.exepath + "\\temp")))
                {
                    System.Windows.Forms.MessageBox.Show("不能保存到临时文件夹，请重新选择路径！", ZBMainForm.strcaption);
                }
                else
                {
                    // SavePath stays the same but is recreated if missing, because SaveToRarFile
                    // packs this folder.
                    string str_TempPath = Mform.CurrentPjInfo.SavePath;
                    if (!Directory.Exists(str_TempPath))
                    {
                        Directory.CreateDirectory(str_TempPath);
                    }

                    Mform.CurrentPjInfo.SavePath = str_TempPath;
                    // From here RarProjectFile is the chosen file and ProjectName is its name
                    // without extension. SaveToRarFile names the intermediate archive after
                    // ProjectName.
                    Mform.CurrentPjInfo.RarProjectFile = Mform.SaveDialog.FileName;
                    Mform.CurrentPjInfo.ProjectName = Path.GetFileNameWithoutExtension(Mform.SaveDialog.FileName);

                    ((Form)Mform).Text = ZBMainForm.strcaption + "【" + Mform.CurrentPjInfo.RarProjectFile + "】";
                    SaveToRarFile(Mform, bdelete);
                    // The path is inserted at the front only if absent, so an existing entry keeps
                    // its position.
                    if (!(Mform.recentfile.Contains(Mform.CurrentPjInfo.RarProjectFile)))
                    {
                        Mform.recentfile.Insert(0, Mform.CurrentPjInfo.RarProjectFile);
                        Mform.SaveOpenedFileName();
                    }
                }
            }
            // Reset on every exit, including a cancelled dialog.
            Mform.SaveDialog.DefaultExt = "";
        }

        /// <summary>
        /// 保存当前工程文件
        /// </summary>


        public static void SaveProject(ZBMainForm Mform)
        {
            Log.WriteLog("Message:", "SaveProject Start...");
 
            // Copies the project identity fields into datalib under the keys OpenProject reads
            // back.
            Mform.datalib.AddToDictionary("ProjectName",Mform.CurrentPjInfo.ProjectName,"string");
            Mform.datalib.AddToDictionary("PjType",Mform.CurrentPjInfo.PjType,"string");
            Mform.datalib.AddToDictionary("DyNodeName",Mform.CurrentPjInfo.DyNodeName,"string"); 
            Mform.datalib.AddToDictionary("OpNo",Mform.CurrentPjInfo.OpNo,"string"); 
            Mform.datalib.AddToDictionary("strcreatetime", Mform.CurrentPjInfo.strcreatetime, "string");
            Mform.datalib.AddToDictionary("Guid", Mform.CurrentPjInfo.Guid, "string");

            // Moves the form tables into datalib and writes PBBFSet.xml and the ZGSC data into the
            // working folder.
            XMGKOP.SaveFromGUI2DB(Mform.ZBinfoTable,Mform.zbinfo_obj,Mform.datalib );

            PBBF.CreatePBBFxml(Mform, Mform.PBBFTable, Mform.datalib, Mform.zbinfo_obj, Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml");
            ZGSC.SaveZGSCXML(Mform.CurrentPjInfo, Mform.datalib, Mform.zbinfo_obj, Mform.ZGPSTable, Mform.ZBinfoTable);

            // Runs after every step above, so whatever they added to datalib is included when the
            // dictionary is saved.
            Mform.datalib.SaveValueDictionary();
            Log.WriteLog("Message:", "SaveProject End");
        }

        /// <summary>
        /// 保存招标文件
        /// </summary>
        /// <param name="Mform"></param>
        /// <returns></returns>
        public static bool SaveZB(ZBMainForm Mform)
        {
            try
            {
                // Performs the same three steps as SaveProject but skips the identity fields and
                // SaveValueDictionary. Any exception is logged and reported as false.
                XMGKOP.SaveFromGUI2DB(Mform.ZBinfoTable, Mform.zbinfo_obj, Mform.datalib);

                PBBF.CreatePBBFxml(Mform, Mform.PBBFTable, Mform.datalib, Mform.zbinfo_obj, Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml");
                ZGSC.SaveZGSCXML(Mform.CurrentPjInfo, Mform.datalib, Mform.zbinfo_obj, Mform.ZGPSTable, Mform.ZBinfoTable);

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("Exception:", ex.Message);
                return false;
            }
        }
        /// <summary>
        ///压缩文件名
        /// </summary>
        /// <param name="Mform"></param>
        /// <returns> bdelete为保存时是否删除临时文件
        /// </returns>
        public static bool SaveToRarFile(ZBMainForm Mform, bool bdelete)
        {
            // An empty RarProjectFile means there is no target, so the method returns false before
            // anything is saved.
            if (Mform.CurrentPjInfo.RarProjectFile == "")
                return false;
            // Saves first so that the packed folder holds the current form values.
            SaveProject(Mform);
            MessageForm mes = new MessageForm();

            mes.SetProgressBarVisible(true);
            mes.SetBackColor(Mform.backcolor);
            mes.Text = Mform.datalib.GetStringFromKey("ProgressFormCaption");         
            try
            {
             

                mes.Show();
                mes.SetProgressBarMaxValue(100);
                // The progress bar moves to 10, then 30; RARsave advances it between 30 and 90,
                // and it ends at 90 and then 100.
                mes.SetProgreeBarValue(10);
                mes.SetMessage("正在保存工程文件:" + Path.GetFileName(Mform.CurrentPjInfo.RarProjectFile) + "，请稍候．．．．．．");
                string Shundu =  ".FZB";
                
                mes.SetProgreeBarValue(30);
                // The archive is written inside SavePath as ProjectName + ".FZB". For example,
                // ProjectName "A" produces SavePath\A.FZB, which is then copied over
                // RarProjectFile.
                Encryp.RARsave(Mform, Mform.CurrentPjInfo.SavePath, Mform.CurrentPjInfo.SavePath, Mform.CurrentPjInfo.ProjectName + Shundu, mes, 30, 90);

                mes.SetProgreeBarValue(90);
                string rarFile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.CurrentPjInfo.ProjectName + Shundu;
               
                if (File.Exists(rarFile))
                {
                    // Overwrites the target, then removes the intermediate archive from the
                    // working folder.
                    File.Copy(rarFile, Mform.CurrentPjInfo.RarProjectFile, true);
                    File.Delete(rarFile);
                   
                    try
                    {
                        if (bdelete  == true)
                            {
                            // Moves the current directory to the executable folder so that the
                            // working folder is not the process's current directory when it is
                            // deleted.
                            Directory.SetCurrentDirectory(Mform.exepath);
                            Directory.Delete(Mform.CurrentPjInfo.SavePath, true);
                        }
                    }
                    catch { }
                }
                // If no archive appeared, the method still returns true but leaves the folder in
                // place, so ProExist keeps the project open.
                mes.SetProgreeBarValue(100);
                mes.Close();
                mes.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // On failure the progress form is closed, the message is shown and false is
                // returned.
                mes.Close();
                mes.Dispose();
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="Mform"></param>
        public static void Open(ZBMainForm Mform)
        {
            string saveFlag;
            // Uses the same save prompt as CloseOpenedPrj, but takes its caption from
            // ZBMainForm.strcaption.
            if (Mform.CurrentPjInfo.SavePath != null && Mform.CurrentPjInfo.SavePath != "")
            {
                DialogResult result = MessageBox.Show("是否保存当前工程？", ZBMainForm.strcaption, MessageBoxButtons.YesNoCancel);
                bool saveflag1=false;
                if (result == DialogResult.Cancel)
                    return;
                else if (result == DialogResult.No)
                {
                    saveflag1 = false;
                   
                }
                else
                {saveflag1 = true ;} 
                ProExist(Mform, saveflag1);
                if (Mform.State_obj.CurrentState != SysState.CLOSED)
                    return;
            }
            saveFlag = "";
            Mform.OpenDialog.FileName = "";

             Mform.OpenDialog.Filter = "工程文件(*.FZB)|*.FZB";

            Mform.OpenDialog.Title = "工程文件(*.FZB)";
            if (Mform.OpenDialog.ShowDialog(Mform) == DialogResult.OK)
            {
                saveFlag = Mform.OpenDialog.FileName;
                // Only an existing file is passed on to LoadFromRarFile.
                if (File.Exists(saveFlag))
                {
                    LoadFromRarFile(Mform, saveFlag);
                }
            }
        }

        public static void ImportNZSFile(ZBMainForm Mform)
        {
            string saveFlag;
            if (Mform.CurrentPjInfo.SavePath != null && Mform.CurrentPjInfo.SavePath != "")
            {
                DialogResult result = MessageBox.Show("是否保存当前工程？", ZBMainForm.strcaption, MessageBoxButtons.YesNoCancel);
                bool saveflag1 = false;
                if (result == DialogResult.Cancel)
                    return;
                else if (result == DialogResult.No)
                {
                    saveflag1 = false;

                }
                else
                { saveflag1 = true; }

                ProExist(Mform, saveflag1);
                if (Mform.State_obj.CurrentState != SysState.CLOSED)
                    return;
            }
            saveFlag = "";
            Mform.OpenDialog.FileName = "";

            Mform.OpenDialog.Filter = "招标公告(*.NZS)|*.NZS";

            Mform.OpenDialog.Title = "招标公告(*.NZS)";
            if (Mform.OpenDialog.ShowDialog(Mform) == DialogResult.OK)
            {
                saveFlag = Mform.OpenDialog.FileName;
                // The chosen path goes straight to LoadFromNZSFile without an existence check.
                LoadFromNZSFile(Mform, saveFlag);
            }
        }

        /// <summary>
        /// 打开工程文件
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="strrarfile"></param>
        public static bool LoadFromRarFile(ZBMainForm Mform, string strrarfile, Boolean flag=true)
        {
            // Set to OPENING before any check. Both failure paths return without changing it.
            Mform.State_obj.CurrentState = SysState.OPENING;
          
            MessageForm mes = new MessageForm();          
            mes.SetProgressBarVisible(true);
            mes.SetBackColor(Mform.backcolor);
            mes.Text = Mform.datalib.GetStringFromKey("ProgressFormCaption");          
            string strtitle = Mform.datalib.GetStringFromKey("MainCaption");
            try
            {
                // A missing archive is also removed from the recent list, and the method returns
                // false.
                if (!System.IO.File.Exists(strrarfile))
                {
                    MessageBox.Show("工程文件：" + strrarfile + "不存在！", strtitle);
                    if (Mform.recentfile.Contains(strrarfile))
                        Mform.recentfile.Remove(strrarfile);
                    return false;
                }
                mes.Show();
                mes.SetTotalProgressBarMaxValue(100);
                Mform.CurrentPjInfo.RarProjectFile = strrarfile;
                string strtemppath = Mform.exepath + "\\temp";
               
                    if (!Directory.Exists(strtemppath))
                    {
                        Directory.CreateDirectory(strtemppath);
                    }
                // The extraction folder is named after the archive, so X.FZB goes to <exe
                // dir>\temp\X. An existing folder of that name is reused, and leftover files
                // remain beside the extracted ones.
                string strpj = strtemppath + "\\" + Path.GetFileNameWithoutExtension(strrarfile);
                if (!Directory.Exists(strpj))
                {
                    Directory.CreateDirectory(strpj);
                }
                mes.SetProgreeBarValue(10);
                mes.SetMessage("正在读取工程文件．．．．．．");
             

                UnRarFile(strrarfile, strpj);

                mes.SetProgreeBarValue(80);
                mes.SetMessage("正在打开工程文件．．．．．．");
                // Moves the archive to the front of the recent list.
                if (Mform.recentfile.Contains(strrarfile))
                {
                    Mform.recentfile.Remove(strrarfile);
                }
                Mform.recentfile.Insert(0, strrarfile);
                Mform.SaveOpenedFileName();
                Mform.LoadOpenedFile();
                // The progress form is closed before OpenProject, which can show modal dialogs.
                mes.Close();
                OpenProject(Mform, strpj,flag);
                mes.Dispose();
                ((Form)Mform).Text = strtitle + "【" + Mform.CurrentPjInfo.RarProjectFile + "】";
                Mform.HidePictureBox();

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, strtitle);
            }
            return false;
        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="strpj"></param> flag为true时，表示正常的打开工程文件
        public static void OpenProject(ZBMainForm Mform, string strpj, Boolean flag=true)
        {
            Mform.State_obj.CurrentState = SysState.OPENING;
            // Every file OpenProject reads below is resolved against this folder.
            Mform.CurrentPjInfo.SavePath = strpj;

            Mform.AddMenuTabPanels();
            Mform.AddRibbonTabs();

            Log.WriteLog("INFO:", "Enter LoadTreeViewFormXml");
          
            Log.WriteLog("INFO:", "Enter LoadValueDictionary");
     
            Mform.datalib = new DataLib(Mform.CurrentPjInfo.SavePath + "\\变量库.xml");
            // The handler is attached before LoadValueDictionary, so the form receives the values
            // as they load.
            Mform.datalib.OnNewValueLoaded += new DataLib.NewValueLoaded(Mform.NewValueLoaded);
            Mform.datalib.LoadValueDictionary();

            Mform.backdatalib = new DataLib(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml");
            Mform.backdatalib.LoadValueDictionary();

            // Reads back the keys that SaveProject wrote.
            Mform.CurrentPjInfo.ProjectName = Mform.datalib.GetStringFromKey("ProjectName");
            Mform.CurrentPjInfo.PjType = Mform.datalib.GetStringFromKey("PjType");

            Mform.CurrentPjInfo.DyNodeName = Mform.datalib.GetStringFromKey("DyNodeName");

            Mform.CurrentPjInfo.OpNo = Mform.datalib.GetStringFromKey("OpNo");
            Mform.CurrentPjInfo.strcreatetime = Mform.datalib.GetStringFromKey("strcreatetime");
            Mform.CurrentPjInfo.Guid = Mform.datalib.GetStringFromKey("Guid");

            Globalspace.Qdgf = Mform.datalib.GetStringFromKey("Qdgf");

            // Jsfs "1" or "2" sets YGZ to "1". Any other value, including empty, sets "0".
            string Jsfs = Mform.datalib.GetStringFromKey("Jsfs");
            if (Jsfs == "1" || Jsfs == "2")
            { Globalspace.YGZ = "1"; }
            else
            { Globalspace.YGZ = "0"; }

            // A project loaded without a Guid gets a new one, which the next SaveProject stores.
            if (string.IsNullOrEmpty(Mform.CurrentPjInfo.Guid))
            {
                Guid guidId = Guid.NewGuid();
                string strguid = guidId.ToString();

                Mform.CurrentPjInfo.Guid = strguid;
            }

            PBBF.LoadPBBFXml(Mform, Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml", "");
            PBBF.LoadZBINFOXml(Mform, Mform.CurrentPjInfo.SavePath + "\\ZBINFO.xml", "");  
            ZGSC.LoadZGSC(Mform.ZGPSTable, Mform.CurrentPjInfo.SavePath + "\\ZGSC.xml");
            PBBF.LoadTxtBoxVale(Mform);
            // In 答疑文件 mode the cells are locked and the SelectGcType dialog is always shown.
            if (Mform.CurrentPjInfo.PjType == "答疑文件")
            {
                SetTableCellEnable(Mform);
                Mform.datalib.AddToDictionary("ZhaoBiaoDL", Mform.zbinfo_obj.ZhaoBiaoDL, "string");
                try
                {
                    SelectGcType ChangeDy = new SelectGcType();
                    ChangeDy.SetBackColor(Mform.backcolor);
                    ChangeDy.Text = Mform.datalib.GetStringFromKey("ChangeZborDyCiShu");
                    ChangeDy.InitDY();

                    ChangeDy.ShowDialog();
                    Globalspace.gcformindex = Convert.ToString(ChangeDy.index);// index值1为续建,2为新建 
                    if (ChangeDy.index == 1)
                    {
                        if (!DY.ChangeDyCiShu(Mform, Mform.CurrentPjInfo, Mform.zbinfo_obj, Mform.datalib))//直接执行续建答疑
                        {
                            Log.WriteLog("INFO:", "未能开始新的答疑！");
                            MessageBox.Show("未能开始新的答疑！", ZBMainForm.strcaption);
                        }
                        // Reloaded after ChangeDyCiShu, even when that call reports failure.
                        Mform.backdatalib = new DataLib(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml");
                        Mform.backdatalib.LoadValueDictionary();
                        Log.WriteLog("INFO:", "开始新的答疑");
                    }
                    ChangeDy.Dispose();
                }
                catch (Exception ex)
                {
                    BugTracking.LogException(ex);
                }

                // Runs whatever the dialog choice was, and also after an exception.
                Mform.ShowDY();
            }
            else if (Mform.CurrentPjInfo.PjType == "招标文件")
            {

                // The choice dialog appears only when BBegainDY is "是". Otherwise the tender view
                // opens directly.
                if (Mform.datalib.GetStringFromKey("BBegainDY") == "是")
                {

                    try
                    {
                        SelectGcType ChangeDy = new SelectGcType();
                        ChangeDy.SetBackColor(Mform.backcolor);
                        ChangeDy.Text = Mform.datalib.GetStringFromKey("ChangeZborDyCiShu");
                        ChangeDy.InitZB();

                        ChangeDy.ShowDialog();

                        // Choosing 1 converts the project to 答疑文件 mode. The new PjType is saved by
                        // the next SaveProject.
                        if (ChangeDy.index == 1)//直接执行续建答疑
                        {
                            SetTableCellEnable(Mform);
                            Mform.CurrentPjInfo.PjType = "答疑文件";

                            if (!DY.ChangeDyCiShu(Mform, Mform.CurrentPjInfo, Mform.zbinfo_obj, Mform.datalib))//直接执行续建答疑
                            {
                                Log.WriteLog("INFO:", "未能开始新的答疑！");
                                MessageBox.Show("未能开始新的答疑！", ZBMainForm.strcaption);
                            }
                            Mform.backdatalib = new DataLib(Mform.CurrentPjInfo.SavePath + "\\变量库(2).xml");
                            Mform.backdatalib.LoadValueDictionary();
                            Log.WriteLog("INFO:", "开始新的答疑");
                            Mform.ShowDY();
                        }
                        else
                        {
                            Mform.ShowZB(flag);
                        }
                        ChangeDy.Dispose();
                    }
                    catch (Exception ex)
                    {
                        // If the dialog throws, only the log entry is made and neither view is
                        // shown. A PjType other than the two handled here also shows no view.
                        BugTracking.LogException(ex);
                    }
                }
                else
                {
                    Mform.ShowZB(flag);
                }
            }
            _mForm = Mform;

            // Updates savePath so that ProExist later deletes this extracted folder.
            savePath = strpj;
            string str_SignFilePath = savePath + "\\签章文件";
            if (!Directory.Exists(str_SignFilePath))
            {
                if (str_SignFilePath != "")
                    Directory.CreateDirectory(str_SignFilePath);
            }     
            if (!Mform._stepFlag||Mform.GetToolHelperState() == 0)
                    Mform.OpenToolHelper();
            Mform.panel_xmgk_Click(Mform.xmgkButton, null);
            
            Mform.LoadPBBFCellFile();

            // The configuration file is optional. PZCell is hidden, opened and closed, and
            // ReadCllInfoToclldictionary reads PZCell even when no file was found.
            string srcFile = Mform.exepath + "\\招投标文字部分配置.cll"; //文件位置
            Mform.PZCell.Visible = false;
            if (File.Exists(srcFile))
            {
                Mform.PZCell.OpenFile(srcFile, null);
                Mform.PZCell.closefile();
            }

            CellConfig.ReadCllInfoToclldictionary(Mform.PZCell);

            // The file name comes from datalib. The project's own copy is preferred, then the
            // installed copy, which is copied in. If neither exists, the method shows a message
            // and returns before the tree loads.
            string str_TViewXml = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("招标文件目录XML");
            string str_TViewXml1 = Mform.exepath + "\\文字部分\\" + Mform.datalib.GetStringFromKey("招标文件目录XML");
            if (!File.Exists(str_TViewXml))
            {
                if (File.Exists(str_TViewXml1))
                {
                    File.Copy(str_TViewXml1, str_TViewXml, true);
                }
                else
                {
                    MessageBox.Show(str_TViewXml1 + "不存在,请卸载后重新安装！", ZBMainForm.strcaption);
                    return;
                }
            }

            FuncLib.LoadTreeViewFormXml(ref Mform.NBiaoShuTV, str_TViewXml);
        }
        /// <summary>
        /// Locks the ZBinfoTable and PBBFTable cells that must not change once a project is in 答疑文件
        /// mode. Both branches of OpenProject that enter that mode call it.
        /// </summary>
        private static void SetTableCellEnable(ZBMainForm Mform)
        {
            Mform.ZBinfoTable.SetCellEnable("FabenBianhao", false);
            Mform.ZBinfoTable.SetCellEnable("zhaobiaoType", false);

            Mform.PBBFTable.SetCellEnable("PBBF", false);
            Mform.PBBFTable.SetCellEnable("xysgzzsj", false);
            Mform.PBBFTable.SetCellEnable("CaiyongSecondSection", false);
            Mform.PBBFTable.SetCellEnable("sgzzsjpsff", false);
            Mform.PBBFTable.SetCellEnable("drerjieduan", false);
        }
    }
}
