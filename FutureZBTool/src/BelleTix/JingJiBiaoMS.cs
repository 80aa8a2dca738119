/*
 * Manages the tender's economic-bid bill-of-quantities file for the main form: showing its tab,
 * importing and checking an .ENZF XML file, building its PDFs and deleting it. An import goes from
 * ImportJingJiBiao to AddJingJiBiao. AddJingJiBiao copies the chosen file under a timestamped name
 * and reads its spec version (Qdgf), tax mode (jsfs) and pricing-software details. It then runs
 * checker forms and an optional selection dialog, and for Q&A projects compares the file with a
 * saved baseline. State is shared through Mform.datalib keys such as "ZBJingjibiaopath", "Qdgf",
 * "工程量清单说明WORD", "工程量清单说明PDF" and "工程量清单PDF", so a value stored in one method is read by the
 * others. CreateGCLQDPDF builds the explanation PDF before the bill PDF, because the bill PDF
 * takes in the explanation PDF's path.
 */
using System;
using System.IO;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using testfuhe;


namespace BelleTix
{
    /// <summary>
    /// Stateless helpers; every method works on the fields, controls and datalib of the ZBMainForm
    /// passed in.
    /// </summary>
    public static class JingJiBiaoMS
    {

        // 使用DllImport属性来调用本机方法
        [DllImport("wininet.dll")]
        extern private static bool InternetGetConnectedState(out uint uiFlags, int iReserved);
       /// <summary>
 /// 显示经济标页面
 /// </summary>
 /// <param name="Mform"></param>
        public static void ViewJingjiBiaoTab(ZBMainForm Mform)
        {
            // Locks the panel and switches the form state to JJB before the tab changes;
            // SaveMainTabState runs before the selection moves.
            Mform.EnablePanel(false);
            Mform.State_obj.CurrentState = SysState.JJB;
            Mform.SetStatePic();

            Mform.SaveMainTabState();
            // The tab is added only once, so a repeated call just reselects it.
            if (!Mform.MainTab.TabPages.Contains(Mform.JingJiBiaoTab))
            {
                Mform.MainTab.TabPages.Add(Mform.JingJiBiaoTab);
            }
            Mform.MainTab.SelectedTab = Mform.JingJiBiaoTab;
            // The key holds a file name relative to SavePath; when it is null the test below fails
            // first, and both buttons end up disabled.
            string tempGclFileName = Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
            string filePath = Mform.CurrentPjInfo.SavePath + @"\" + tempGclFileName;
            if (tempGclFileName != null && File.Exists(filePath))
            {
                Mform.JingJiBiaoTB.Text = tempGclFileName;
                Mform.DeleteGclBt.Enabled = true;
                Mform.PreviewJingjiBiaoBt.Enabled = true;
            }
            else
            {
                Mform.DeleteGclBt.Enabled = false;
                Mform.PreviewJingjiBiaoBt.Enabled = false;
            }
            Mform.panel5.Visible = true;
            // Each time the tab is shown, the explanation Word document is opened in its panel,
            // and it is created first if needed.
            OpenGclqdSMWord(Mform);
        }
        /// <summary>
        /// 显示Word文件是用于招标人清单编制说明
        /// </summary>
        /// <param name="Mform"></param>
        public static void OpenGclqdSMWord(ZBMainForm Mform)
        {
            string strpath;
            strpath = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("工程量清单说明WORD");
            // An existing project copy is opened as it is and never replaced by the template.
            if (File.Exists(strpath))
            {
                Mform.OpenClFileInSpecialPanel(strpath, false, Mform.GCLBZSMPanel);
                return;
            }
            string newfile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("工程量清单说明WORD");
            // Without a project copy, the template of the same name from the program's 文字部分 folder
            // is copied in; if no template exists, a blank Word file is created at the same path
            // instead.
            string strexepath = Mform.exepath + "\\文字部分\\" + Mform.datalib.GetStringFromKey("工程量清单说明WORD");
            if (File.Exists(strexepath))
                File.Copy(strexepath, newfile, true);
            else
                FuncLib.CreateWordFile(newfile);
            Mform.OpenClFileInSpecialPanel(newfile, false, Mform.GCLBZSMPanel);
            // Stores the key again with its current value.
            Mform.datalib.AddToDictionary("工程量清单说明WORD", Mform.datalib.GetStringFromKey("工程量清单说明WORD"), "string");
        }


        /// <summary>
        /// Returns true only when AddJingJiBiao succeeds and the stored file then exists in
        /// SavePath; a cancelled dialog gives false.
        /// </summary>
        public static bool ImportJingJiBiao(ZBMainForm Mform)
        {
            Mform.OpenDialog.FileName = "";
            Mform.OpenDialog.Title = "导入经济标（来源于造价软件) 文件";
            Mform.OpenDialog.Filter = "南京招标经济标文件 (*.ENZF)|*.ENZF";
            //智审系统
            string zsFilePath = Mform.CurrentPjInfo.SavePath + "\\selectedQd.xml";
            // The selection file is removed before the dialog opens, so it is gone even if the
            // user then cancels; AddJingJiBiao passes this same path to SelQd.
            if (File.Exists(zsFilePath))
            {
                File.Delete(zsFilePath);
            }

            
            if (Mform.OpenDialog.ShowDialog(Mform) == DialogResult.OK)
            {
                string tmpPath = Mform.OpenDialog.FileName;
                if (AddJingJiBiao(Mform, tmpPath))
                {
                    // AddJingJiBiao has just stored the new file name under ZBJingjibiaopath; the
                    // full path is rebuilt here to confirm the copy landed in SavePath.
                    string tmpGClPath = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(Mform.datalib.GetStringFromKey("ZBJingjibiaopath"));
                    if (!File.Exists(tmpGClPath))
                    {
                        return false;
                    }
                    Mform.JingJiBiaoTB.Text = tmpGClPath;
                    Mform.DeleteGclBt.Enabled = true;
                    Mform.PreviewJingjiBiaoBt.Enabled = true;
                    MessageBox.Show("经济标成功导入！", ZBMainForm.strcaption);
                    // If a control-price XML is already recorded, the user is offered its
                    // deletion; the control-price buttons are disabled only when KZJ.DeleteKzj
                    // returns true.
                    if (!string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("招标控制价XML")))
                    {
                        if (KZJ.DeleteKzj(Mform, "删除原控制价文件吗？"))
                        {
                            Mform.PreviewKzjBt.Enabled = false;
                            Mform.DeleteKzjBt.Enabled = false;
                        }
                    }
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Returns false and leaves datalib unchanged when the source file is missing, a rule is
        /// broken, a check fails or the user cancels.
        /// </summary>
        public static bool AddJingJiBiao(ZBMainForm Mform, string filepath)
        {

            if (!File.Exists(filepath))
            {
                return false;
            }
            //创建临时目录文件
            if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\临时文件"))
            {
                Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\临时文件");
            }
            // The source name gets a yyyyMMddHHmmss stamp, so bill.ENZF becomes
            // 临时文件\bill<stamp>.ENZF; this stamped name is the one finally stored and copied into
            // SavePath.
            string newfilepath = Mform.CurrentPjInfo.SavePath + "\\临时文件\\" + Path.GetFileNameWithoutExtension(filepath) +
                        System.DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(filepath);
            if (filepath != newfilepath)
            {
                File.Copy(filepath, newfilepath, true);
            }
            filepath = newfilepath;


            string softName = "";
            // 加密狗单位
            string dogNum = "";
            // Defaults used when the JingJiBiao element lacks Qdgf or jsfs attributes.
            string qdgf = "2008清单";
            string jsfs = "0";
            // First pass: with XmlResolver null, no external resources are fetched; if several
            // JingJiBiao elements occur, the last values read win.
            XmlTextReader xtr = new XmlTextReader(filepath);
            xtr.XmlResolver = null;
            try
            {
                int aCount = 0;
                while (xtr.Read())
                {
                    XmlNodeType nType = xtr.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (xtr.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xtr.HasAttributes)
                            {
                                aCount = xtr.AttributeCount;
                                for (int j = 0; j < aCount; j++)
                                {
                                    xtr.MoveToAttribute(j);
                                    // Attribute names are matched case-insensitively, so "QDGF"
                                    // also counts.
                                    if (xtr.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        qdgf = xtr.Value;
                                    }
                                    if (xtr.LocalName.Equals("jsfs", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        jsfs = xtr.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                xtr.Close();
                #region 判断清单文件和投标人须知版本是否一致
                // The element holding SoftName and DogNum depends on the spec version: Gcxx for
                // older lists and Dwgcxx for "2013清单".
                string nodename = "Gcxx";
                if (qdgf == "2013清单")
                {
                    nodename = "Dwgcxx";
                }
                else
                {
                    // 公开招标的清单必须使用2013版本的清单
                    if (Mform.zbinfo_obj.PBBF != 0 && Mform.zbinfo_obj.PBBF != 1)
                    {
                        MessageBox.Show("公开招标中的招标工程量清单须使用2013计价规范，请查证后导入。", "招标工具");
                        return false;
                    }
                }

                // The tax mode must equal Globalspace.jsfs exactly, for example "0" against "0";
                // when it matches, the value is stored under "Jsfs".
                if (jsfs != Globalspace.jsfs)
                {
                    MessageBox.Show("招标工程量清单中的计税方式与投标人须知中的计税方式不一致，请查证后导入。", "招标工具");
                    return false;
                }
                else
                {
                    Mform.datalib.AddToDictionary("Jsfs", Globalspace.jsfs, "string");
                }
                #endregion

                // Second pass: it reads only SoftName and DogNum from the version-specific
                // element, for the licence check further down.
                xtr = new XmlTextReader(filepath);
                xtr.XmlResolver = null;
                while (xtr.Read())
                {
                    XmlNodeType nType = xtr.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (xtr.LocalName.Equals(nodename, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xtr.HasAttributes)
                            {
                                aCount = xtr.AttributeCount;
                                for (int j = 0; j < aCount; j++)
                                {
                                    xtr.MoveToAttribute(j);
                                    if (xtr.LocalName.Equals("SoftName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        softName = xtr.Value;
                                    }
                                    else if (xtr.LocalName.Equals("DogNum", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dogNum = xtr.Value;
                                    }
                                }
                            }
                        }
                    }
                }
                xtr.Close();

                // Q&A projects never overwrite Qdgf, so the stored value stays the one from the
                // original tender import.
                if (Mform.CurrentPjInfo.PjType != "答疑文件")
                {
                    Mform.datalib.AddToDictionary("Qdgf", qdgf, "string");
                }
                string savedQdgf = Mform.datalib.GetStringFromKey("Qdgf");
                // Globalspace.Qdgf picks which checker form runs below.
                Globalspace.Qdgf = savedQdgf;
                // Example: the tender stored "2013清单" and the Q&A file says "2008清单", so a message
                // is shown and the import stops; a Q&A project with no stored Qdgf passes.
                if (Mform.CurrentPjInfo.PjType == "答疑文件" && savedQdgf != null && savedQdgf != qdgf)
                {
                    MessageBox.Show("招标文件中使用了" + savedQdgf + "规范，答疑文件也必须采用相同清单规范", "招标工具");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception while reading is logged, and the method then goes on to the licence
                // check and validation with whatever values were read so far.
                xtr.Close();
                Log.WriteLog(LogType.Error, ex.ToString());
            }
            
            // The licence check only shows messages; its outcome never changes the return value.
            CheckDogNumValid(softName, dogNum, Mform);

            frmCheck checkForm = new frmCheck();
            frmThirteenCheck checkThirteenForm = new frmThirteenCheck();
            // The 2013 checker passes only when CheckZbTb returns 2; the older checker's
            // ValidateZb returns a bool directly. Both get the project's 变量库.xml.
            bool bjjbValidate = false;
            try
            {
                if (Globalspace.Qdgf == "2013清单")
                {
                    checkThirteenForm.SetBlkPath(Mform.CurrentPjInfo.SavePath + @"\变量库.xml");
                    bjjbValidate = checkThirteenForm.CheckZbTb(Mform.Handle, filepath, "", 0) == 2;
                }
                else
                {
                    checkForm.SetBlkPath(Mform.CurrentPjInfo.SavePath + @"\变量库.xml");
                    bjjbValidate = checkForm.ValidateZb(Mform.Handle, filepath, 0, Mform);
                }

                if (!bjjbValidate)
                {
                    checkForm.Dispose();
                    checkThirteenForm.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A checker that throws is logged and the import fails.
                BugTracking.LogException(ex);
                return false;
            }

            //正式导入分部分项
            //选择清单漫游
            string tempselqdfile = Mform.CurrentPjInfo.SavePath + "\\selectedQd.xml";
            // With bselQd set, the import goes on only if the user closes the selection dialog
            // with Yes.
            if (Mform.zbinfo_obj.bselQd)
            {
                SelQd selqdform = new SelQd(filepath, tempselqdfile);
                selqdform.SetImageList(Mform.imageList1);
                selqdform.TopLevel = true;
                // The form is shown, positioned in the table by ShowQdToCzcTable and hidden again,
                // before ShowDialog reopens it modally.
                selqdform.Show();
                //在czctable上定位
                selqdform.ShowQdToCzcTable();
                selqdform.Visible = false;
                // Mono's ShowDialog disables every open form, this one too once it was shown: a new handle takes it out of that list.
                typeof(Control).GetMethod("RecreateHandle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(selqdform, null);
                if (selqdform.ShowDialog() != DialogResult.Yes)
                {
                    selqdform.Dispose();
                    return false;
                }
                selqdform.Dispose();
            }

            //检测是否为答疑，验证是否是在原清单上修改
            string jingjibaopath = Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
            // DYJingjibiaopath names the bill kept in 上次经济标 as the baseline for Q&A comparisons.
            string oldJingjiBiaoPath = Mform.datalib.GetStringFromKey("DYJingjibiaopath");

            if (Mform.CurrentPjInfo.PjType == "答疑文件")
            {
                // The baseline is created only on the first Q&A import: the folder is missing and
                // the current bill exists. Later imports reuse that first baseline rather than the
                // latest bill.
                if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\上次经济标") && File.Exists(Mform.CurrentPjInfo.SavePath + "\\" + jingjibaopath))
                {
                    Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\上次经济标");
                    //第一次进答疑目录中还没存储上次的经济标文件，第一次答疑，创建目录，把原始经济标文件放在临时目录
                    string tmpPath = Mform.CurrentPjInfo.SavePath + "\\上次经济标\\" + jingjibaopath;
                    File.Copy(Mform.CurrentPjInfo.SavePath + "\\" + jingjibaopath, tmpPath, true);
                    oldJingjiBiaoPath = jingjibaopath;
                    Mform.datalib.AddToDictionary("DYJingjibiaopath", oldJingjiBiaoPath, "string");
                }
                if (File.Exists(Mform.CurrentPjInfo.SavePath + "\\上次经济标\\" + oldJingjiBiaoPath))
                {
                    // CheckZb compares the new file with the baseline and is given the path
                    // 工程量清单答疑.pdf; a false result aborts the import.
                    bjjbValidate = checkForm.CheckZb(filepath, Mform.CurrentPjInfo.SavePath + "\\上次经济标\\" + oldJingjiBiaoPath, Mform.CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf");
                    if (!bjjbValidate)
                    {
                        checkForm.Dispose();
                        return false;
                    }
                }
                else
                {
                    // Reached when no baseline file exists, for example when the folder exists but
                    // the recorded file is gone.
                    MessageBox.Show(Mform.CurrentPjInfo.SavePath + "\\上次经济标\\" + oldJingjiBiaoPath + "不存在，可能是您多次导入招标工程的原因");
                    return false;
                }
            }

            //最后去掉diglo
            checkForm.Dispose();

            // Only at this point is the stamped name recorded and the file copied into SavePath;
            // the temporary folder is then removed, and a failure there is only logged.
            jingjibaopath = Path.GetFileName(filepath);
            Mform.datalib.AddToDictionary("ZBJingjibiaopath", jingjibaopath, "string");
            string newfile = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(filepath);
            if (filepath != newfile)
            {
                File.Copy(filepath, newfile, true);
            }
            try
            {
                Directory.Delete(Mform.CurrentPjInfo.SavePath + "\\临时文件", true);
            }
            catch (Exception ex)
            {
                Log.WriteLog("ERROR",ex.Message);
            }
            
            return true;
        }



        #region 加密狗校验
        /// <param name="softName">工程量清单对应的计价软件</param>
        /// <param name="dogNum">加密狗号</param>
        /// <param name="mForm"></param>
        private static void CheckDogNumValid(string softName,string dogNum, ZBMainForm mForm)
        {
            //校验计价软件加密狗是否合法
            string tmpSoftId = "";
            // Maps a known pricing-software vendor name to an id from "1" to "6"; an empty or
            // unknown name leaves the id empty, and the service is still called.
            if (!string.IsNullOrEmpty(softName))
            {
                if (softName.Equals("南京未来高新技术有限公司"))
                {
                    tmpSoftId = "1";
                }
                else if (softName.Equals("无锡艾思博科技有限公司"))
                {
                    tmpSoftId = "2";
                }
                else if (softName.Equals("江苏国泰新点软件有限公司"))
                {
                    tmpSoftId = "3";
                }
                else if (softName.Equals("广联达软件股份有限公司"))
                {
                    tmpSoftId = "4";
                }
                else if (softName.Equals("南京日星月信息工程有限公司"))
                {
                    tmpSoftId = "5";
                }
                else if (softName.Equals("南京成标软件有限公司"))
                {
                    tmpSoftId = "6";
                }
            }

            string tmpDogNum = dogNum;
            // The dongle number plus a fixed suffix is hashed with MD5. It is sent together with
            // the id and the raw number to GetDogNum_Exist at the URL in the DogCheckUrl app
            // setting.
            string tmpHashDogNum = FormsAuthentication.HashPasswordForStoringInConfigFile(tmpDogNum + "YOUR_SALT_HERE", "MD5");
            string webUrl = System.Configuration.ConfigurationManager.AppSettings["DogCheckUrl"];
            object[] args = new object[3];
            args[0] = tmpSoftId;
            args[1] = tmpDogNum;
            args[2] = tmpHashDogNum;
            bool bOnline = false;
            bool bUseProxy = false;
            // The proxy flag decides whether the web-service call goes through a proxy, with
            // credentials taken from UserNetCredential.txt beside the executable.
            IsUseProxy(ref bOnline, ref bUseProxy);
            object getResult = WebServiceHelper.InvokeWebService(webUrl, "GetDogNum_Exist", args, bUseProxy, mForm.exepath + @"\UserNetCredential.txt");
                        // A null result means the service could not be reached or answered; the
                        // user only gets an informational message.
                        if (getResult == null)
                        {
                            MessageBox.Show("无法核验你单位所使用的计价软件是否经该软件供应商授权许可，目前标书制作暂不受授权许可影响，可正常参加投标活动。" );
                            return;
                        }

                          bool isValid = false;
                          if (getResult != null)
                          {
                              isValid = (bool)getResult;
                          }
                          // A false answer shows a warning, but the import continues either way.
                          if (!isValid)//
                          {
                              MessageBox.Show("经核验，你单位所使用的计价软件未经该软件供应商授权许可，请及时与有关计价软件供应商进行联系解决，目前标书制作暂不受授权许可影响，可正常参加投标活动");
                          }
        }

        /** 获取系统连接状态

        *

        * @param uiFlags

        *            定义系统连接的状态

        *

        * @param iReserved

        *            系统连接状态的参数 0

        *

        * @return 当返回值为True时表示网络已连接，系统连接状态的定义在MSDN上有详细描述。 网上的定义为：

        *         INTERNET_CONNECTION_LAN = 0x2;表示网络已使用局域网连接。

        *         INTERNET_CONNECTION_MODEM = 0x1;表示网络已使用MODEM连接

        *         INTERNET_CONNECTION_MODEM_BUSY = 0x8;表示局域网已连接，但处于断开状态

        *         INTERNET_CONNECTION_OFFLINE = 0x20;表示网络已离线。

        *         INTERNET_CONNECTION_PROXY = 0x4;表示网络已使用代理连接

        *         INTERNET_CONNECTION_CONFIGURED =0x40;
        */
        public static void IsUseProxy(ref bool bOnline,ref bool bUseProxy)
        {
            // Reports the wininet connection state; the flag text built here is used only for the
            // log.
            string sConnState = "";
            uint uiFlags = 0;
            bOnline = InternetGetConnectedState(out uiFlags, 0);

            // bUseProxy is set to true only when the machine is online and the 0x4 bit is set, and
            // it is never reset to false, so the caller's initial value stands otherwise.
            if (bOnline)
            {
                uint uiState;
                // Example: flags 0x46 yield CONFIGURED, LAN and PROXY, so bUseProxy becomes true;
                // without 0x40 the text starts with a comma.
                uiState = uiFlags & 0x40;
                if (0x40 == uiState)
                {
                    sConnState = "INTERNET_CONNECTION_CONFIGURED：64";
                }

                uiState = uiFlags & 0x2;
                if (0x2 == uiState)
                {
                    sConnState += ",INTERNET_CONNECTION_LAN：2";
                }

                uiState = uiFlags & 0x1;
                if (0x1 == uiState)
                {
                    sConnState += ",INTERNET_CONNECTION_MODEM：1";
                }

                uiState = uiFlags & 0x8;
                if (0x8 == uiState)
                {
                    sConnState += ",INTERNET_CONNECTION_MODEM_BUSY：8";
                }

                uiState = uiFlags & 0x20;
                if (0x20 == uiState)
                {
                    sConnState += ",INTERNET_CONNECTION_OFFLINE：32";
                }

                uiState = uiFlags & 0x4;
                if (0x4 == uiState)
                {
                    sConnState += ",INTERNET_CONNECTION_PROXY：4";
                }
                if (sConnState.Contains("INTERNET_CONNECTION_PROXY"))
                {
                    bUseProxy = true;
                }
            }
            else
            {
                // When offline, the raw flags are logged in decimal.
                sConnState = string.Format("网络连接状态：false,Flag={0}", uiFlags);
            }
            // Every result is logged at Error level, whether online or not.
            Log.WriteLog(LogType.Error, sConnState);
        } 
        #endregion

        /// <summary>
        /// Copies the Xmmc, Zbr, Bzr and ZbrDb attributes of JingJiBiao elements into datalib.
        /// Names are matched case-sensitively here, and attributes that are absent leave existing
        /// entries untouched.
        /// </summary>
        public static void ReadInfoFromJingJiBiao(DataLib datalib, string strfile)
        {
            XmlTextReader tmpReader = new XmlTextReader(strfile);
            tmpReader.XmlResolver = null;
            while (tmpReader.Read())
            {
                XmlNodeType nType = tmpReader.NodeType;
                if (nType == XmlNodeType.Element)
                {
                    if (tmpReader.LocalName == "JingJiBiao")
                    {
                        if (tmpReader.HasAttributes)
                        {
                            int aCount = tmpReader.AttributeCount;
                            for (int i = 0; i < aCount; i++)
                            {
                                tmpReader.MoveToAttribute(i);
                                if (tmpReader.LocalName == "Xmmc")
                                {
                                    string tmpStr = tmpReader.Value;
                                    datalib.AddToDictionary("Xmmc", tmpStr, "string");
                                }
                                else if (tmpReader.LocalName == "Zbr")
                                {
                                    string tmpStr = tmpReader.Value;
                                    datalib.AddToDictionary("Zbr", tmpStr, "string");
                                }
                                else if (tmpReader.LocalName == "Bzr")
                                {
                                    string tmpStr = tmpReader.Value;
                                    datalib.AddToDictionary("Bzr", tmpStr, "string");
                                }
                                else if (tmpReader.LocalName == "ZbrDb")
                                {
                                    string tmpStr = tmpReader.Value;
                                    datalib.AddToDictionary("ZbrDb", tmpStr, "string");
                                }

                            }
                        }
                    }

                }
            }
            tmpReader.Close();
        }
        /// <summary>
        /// The explanation PDF is rebuilt first, and its result is ignored; CreatePDF then reads
        /// its name from "工程量清单说明PDF".
        /// </summary>
        public static bool CreateGCLQDPDF(ZBMainForm Mform, bool previewFlag = false)
        {
            CreateBZSMPDF(Mform);
            string xmlFilePath = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
            // Fails without an imported bill, that is, a missing ZBJingjibiaopath file in
            // SavePath.
            if (!File.Exists(xmlFilePath))
            {
                Log.WriteLog("Message:", "没有找到经济标XML文件");
                return false;
            }
            string pdfFile = CreatePDF(Mform, xmlFilePath, previewFlag);
            if (File.Exists(pdfFile))
            {
                // The finished bill PDF is moved into 签章文件, and its name is stored under
                // "工程量清单PDF" with the description "经济标PDF文件".
                string targetFile = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + Path.GetFileName(pdfFile);
                if (pdfFile != targetFile)
                {
                    File.Copy(pdfFile, targetFile, true);
                    File.Delete(pdfFile);
                }
                Mform.datalib.AddToDictionary("工程量清单PDF", Path.GetFileName(targetFile), "string", "经济标PDF文件");
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 创建经济标的PDF文件
        /// </summary>
        /// <param name="Mform"></param>
        /// <param name="xmlFile">要创建的xml文件路径</param>
        /// <returns>如果创建成功，放回PDF文件的完整路径</returns>
        private static string CreatePDF(ZBMainForm Mform, string xmlFile, bool previewFlag)
        {
            // Both generator forms are created, and the stored Qdgf picks one: "2013清单" uses
            // ThirteenJingJiBiao, anything else JingJiBiaoForm.
            JingJiBiao.JingJiBiaoForm jingjibiaofrm = new JingJiBiao.JingJiBiaoForm();
            JingJiBiao.ThirteenJingJiBiao tjingjibiaofrm = new JingJiBiao.ThirteenJingJiBiao();
            // Output always goes to 工程量清单.pdf in SavePath; an empty string is returned when
            // generation fails or throws, in which case a message is shown first.
            string pdforigpath = Mform.CurrentPjInfo.SavePath + "\\工程量清单.pdf";
            string varlibpath = Mform.CurrentPjInfo.SavePath + "\\变量库.xml";
            string createpdff = "";

            try
            {
                string att_path = Mform.CurrentPjInfo.SavePath + "\\signatureAttachment.pdf";
                string wordpdf_path = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("工程量清单说明PDF");
                string qdgf = "";
                if (Mform.datalib.GetValueFromKey("Qdgf") != null)
                {
                    qdgf = Mform.datalib.GetValueFromKey("Qdgf").str;
                }
                if (qdgf == "2013清单")
                {
                    // Passes the bill XML, the output path, the explanation PDF,
                    // signatureAttachment.pdf, the variable library, 0 and the preview flag.
                    if (tjingjibiaofrm.CreateXmlToPDF(xmlFile, pdforigpath, wordpdf_path, att_path, varlibpath, 0, previewFlag))
                    {
                        createpdff = pdforigpath;
                    }
                }
                else
                {
                    if (jingjibiaofrm.CreateXmlToPDF(xmlFile, pdforigpath, wordpdf_path, att_path, varlibpath, 0, previewFlag))
                    {
                        createpdff = pdforigpath;
                    }
                }
                jingjibiaofrm.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return "";
            }
            return createpdff;
        }
        /// <summary>
        /// 修改费率(选中的CZCTable表格)
        /// </summary>
        /// <param name="CurrentPjInfo"></param>
        /// <param name="datalib"></param>
        /// <param name="XmlFile"></param>
        public static bool ChangeFeiLv(ProjectInfo CurrentPjInfo, DataLib datalib, string XmlFile)
        {
            // Only 招标文件 and 答疑文件 projects can change rates; true only when the dialog closes with
            // OK, and an exception from the dialog gives false.
            if (CurrentPjInfo.PjType == "招标文件" || CurrentPjInfo.PjType == "答疑文件")
            {
                ChangeFeilv cfeilv = new ChangeFeilv();
                cfeilv.strxml = XmlFile;
                try
                {
                    if (cfeilv.ShowDialog() == DialogResult.OK)
                        return true;
                    else return false;
                }
                catch (Exception)
                {
                }

            }
            return false;

        }
        public static bool CreateBZSMPDF(ZBMainForm Mform)
        {
            // The open document is closed before the Word file is combined and converted.
            Mform.CloseDoc();
            string wordpdfpath = "";
            string tmppath = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("工程量清单说明WORD");
            if (File.Exists(tmppath))
            {
                MessageForm msgform = new MessageForm();
                msgform.SetBackColor(Mform.backcolor);
                msgform.Text = Mform.datalib.GetStringFromKey("MainCaption");

                string checkstr = "";
                // ComBinWords is given the same path as input and output, so the result replaces
                // the explanation document.
                WordLib.ComBinWords(Mform, tmppath, tmppath, msgform, ref checkstr);
                string tmpsavepath = Path.GetDirectoryName(tmppath);
                // The PDF is printed into the Word file's own folder; if the Word file does not
                // exist, the path stays empty and the method returns false.
                wordpdfpath = PDFConverter.Print(Mform, tmppath, tmpsavepath, msgform,false);
                msgform.Close();
                msgform.Dispose();
            }
            if (!File.Exists(wordpdfpath))
            {
                return false;
            }
            string targetFile = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(wordpdfpath);
            // Paths are compared through FuncLib.LocalPath, and the PDF is moved only when they
            // differ; either way its name is stored under "工程量清单说明PDF".
            if (FuncLib.LocalPath(wordpdfpath) != FuncLib.LocalPath(targetFile))
            {
                File.Copy(wordpdfpath, targetFile, true);
                File.Delete(wordpdfpath);
            }
            Mform.datalib.AddToDictionary("工程量清单说明PDF", Path.GetFileName(targetFile), "string");
            return true;
        }
        public static bool DeleteGcl(ZBMainForm Mform)
        {
            // Returns false only when the user declines; after confirmation it always returns
            // true.
            if (MessageBox.Show("删除工程量清单?", ZBMainForm.strcaption, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return false;
            }
            try
            {
                string gclCP = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + Mform.datalib.GetStringFromKey("工程量清单PDF");
                if (File.Exists(gclCP))
                {
                    File.Delete(gclCP);
                }
                gclCP = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
                if (File.Exists(gclCP))
                {
                    File.Delete(gclCP);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs even if a delete threw: it clears the text box and both datalib keys, so
                // the project no longer records a bill or its PDF.
                Mform.JingJiBiaoTB.Text = "";
                Mform.datalib.RemoveValueByKey("ZBJingjibiaopath");
                Mform.datalib.RemoveValueByKey("工程量清单PDF");
            }
            return true;
        }
    }
}
