/*
 * Manages the control-price stage of a tender project: it imports a priced bill XML, checks it
 * against the tender's bill, renders it and its Word description to PDF, and packages everything
 * into a signed KZJ.xml. All state lives in the ZBMainForm passed in. Files sit in
 * CurrentPjInfo.SavePath and are found through file names stored in datalib under keys such as
 * 招标控制价XML and 招标控制价PDF. The expected order is ImportZBKzj or AddKZJJingJiBiao to copy the XML in
 * and store its name, then CreateKZJPDF to render it and store the PDF name, then CreateKZJXml,
 * which fails unless both stored files exist. DeleteKzj removes the files and blanks those keys
 * again.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Money2Word;
using System.Runtime.InteropServices;
using System.IO;
using ZTBCommonLib;
using Encrypt;
using System.Web.Services;

namespace BelleTix
{
    public static class KZJ
    {
        #region ViewZBkzjTab
        /// <summary>
        /// Switches the main form to the control-price tab and enables the delete and preview
        /// buttons only when the stored control-price XML still exists in the project folder. It
        /// ends by setting the state to SysState.KZJ and refreshing the state picture.
        /// </summary>
        public static void ViewZBkzjTab(ZBMainForm Mform)
        {
            Mform.EnablePanel(false);
            Mform.SaveMainTabState();
            // The Contains check keeps the tab from being added twice when this view is opened
            // repeatedly.
            if (!Mform.MainTab.TabPages.Contains(Mform.KZJTAB))
            {
                Mform.MainTab.TabPages.Add(Mform.KZJTAB);
            }

            Mform.MainTab.SelectedTab = Mform.KZJTAB;
            string str;
            str = Mform.datalib.GetStringFromKey("招标控制价XML");
            if (str != null)
            {
                // The stored value is only a file name, so the full path is rebuilt against the
                // project folder each time it is needed.
                str = Mform.CurrentPjInfo.SavePath + "\\" + str;
                if (File.Exists(str))
                {
                    Mform.ZBKZJTB.Text = str;
                    Mform.DeleteKzjBt.Enabled = true;
                    Mform.PreviewKzjBt.Enabled = true;
                }
                else
                {
                    Mform.DeleteKzjBt.Enabled = false;
                    Mform.PreviewKzjBt.Enabled = false;
                }
            }
            else
            {
                Mform.DeleteKzjBt.Enabled = false;
                Mform.PreviewKzjBt.Enabled = false;
            }

            Mform.panel5.Visible = true;
            Mform.State_obj.CurrentState = SysState.KZJ;
            Mform.SetStatePic();
        }
        #endregion

        #region 打开控制价说明的Word文件
        public static void OpenKZJSMWord(ZBMainForm Mform)
        {
            // Opens the control-price description document in KZJSMPanel. If the document is not
            // yet in the project folder, a template of the same name is copied from the program's
            // 文字部分 folder, or an empty Word file is created when no template exists.
            string strclfile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("控制价编制说明WORD");
            if (File.Exists(strclfile))
            {
                Mform.OpenClFileInSpecialPanel(strclfile, false, Mform.KZJSMPanel);
            }
            else
            {
                string destdocpath = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("控制价编制说明WORD");
                string sourcedocpath = Mform.exepath + "\\文字部分\\" + Mform.datalib.GetStringFromKey("控制价编制说明WORD");
                if (File.Exists(sourcedocpath))
                    File.Copy(sourcedocpath, destdocpath, true);
                else
                    FuncLib.CreateWordFile(destdocpath);
                Mform.OpenClFileInSpecialPanel(destdocpath, false, Mform.KZJSMPanel);
                // Writes the key back with its own current value, so the dictionary holds the
                // entry explicitly once the document has been created.
                Mform.datalib.AddToDictionary("控制价编制说明WORD", Mform.datalib.GetStringFromKey("控制价编制说明WORD"), "string");
            }
        }
        #endregion

        #region 导入控制价经济标步骤：选择控制价经济标文件
        /// <summary>
        /// Lets the user pick an ENTF or ENBF file and hands it to AddKZJJingJiBiao. Returns false
        /// when the dialog is cancelled, otherwise that method's result.
        /// </summary>
        public static bool ImportZBKzj(ZBMainForm Mform)
        {
            Mform.OpenDialog.FileName = "";
            Mform.OpenDialog.Title = "导入南京建工控制价文件(经济标-来源于造价软件)";
            Mform.OpenDialog.Filter = "南京建工控制价(经济标) 文件 (*.ENTF;*.ENBF)|*.ENTF;*.ENBF";
            // Call the ShowDialog method to show the dialog box.

            if (Mform.OpenDialog.ShowDialog(Mform) == DialogResult.OK)
            {
                string srcFile = Mform.OpenDialog.FileName;
                return AddKZJJingJiBiao(Mform, srcFile);
            }
            return false;
        } //end ImportZBKzj();
        #endregion

        #region CreateKZJXml
        /// <summary>
        /// Builds KZJ.xml in the project folder. It holds a root XiangMuInfo with project
        /// attributes, a copy of the JingJiBiao element from the imported control-price XML, and a
        /// KongZhiJia/EconFile/EconPDFFile branch holding the signed PDF as base64 of a compressed
        /// copy. On each failure path the writer is closed and false is returned, mostly after a
        /// message.
        /// </summary>
        public static bool CreateKZJXml(ZBMainForm Mform, DataLib datalib, ZBInfo zbinfo_obj, ProjectInfo CurrentPjInfo, string strcaption)
        {
            // Requires CreateKZJPDF to have run: without a stored 招标控制价PDF name and its file,
            // nothing is written.
            string econfile = datalib.GetStringFromKey("招标控制价PDF");
            if (econfile == null) return false;
            econfile = CurrentPjInfo.SavePath + "\\" + econfile;
            if (!File.Exists(econfile))
            {
                return false;
            }

            // The string from GetMacAddress is written as the MachineKey attribute. The length
            // checks only log, so an empty or overlong value is still written.
            string encryp_str = FuncLib.GetMacAddress();
            if (encryp_str.Length > 50)
            {
                Log.WriteLog("Error", "GetMacAddress()长度超过50。" + encryp_str);
            }
            else if (encryp_str.Length == 0)
            {
                Log.WriteLog("Error", "GetMacAddress()为空!");
            }
            //文件生成

            XmlTextWriter myXmlTextWriter = new XmlTextWriter(CurrentPjInfo.SavePath + "\\KZJ.xml", System.Text.Encoding.UTF8);
            myXmlTextWriter.WriteStartDocument();
            myXmlTextWriter.WriteStartElement("XiangMuInfo");

            myXmlTextWriter.WriteAttributeString("BiaoDuanBM", zbinfo_obj.BiaoDuanBM);
            // Like the other length checks here, this only logs; the attribute has already been
            // written and generation continues.
            if (zbinfo_obj.BiaoDuanBM.Length > 49)
            {
                Log.WriteLog("Error", "BiaoDuanBM长度超过50。");
            }
            else if (zbinfo_obj.BiaoDuanBM.Length == 0)
            {
                Log.WriteLog("Error", "BiaoDuanBM为空!");
            }

            myXmlTextWriter.WriteAttributeString("BiaoDuanMC", zbinfo_obj.BiaoDuanMC);
            if (zbinfo_obj.BiaoDuanMC.Length > 254)
            {
                Log.WriteLog("Error", "BiaoDuanName长度超过255。");
            }
            else if (zbinfo_obj.BiaoDuanMC.Length == 0)
            {
                Log.WriteLog("Error", "BiaoDuanName为空!");
            }

            myXmlTextWriter.WriteAttributeString("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL);
            if (zbinfo_obj.ZhaoBiaoDL.Length > 254)
            {
                Log.WriteLog("Error", "ZhaoBiaoDL长度超过255。");
            }
            else if (zbinfo_obj.ZhaoBiaoDL.Length == 0)
            {
                Log.WriteLog("Error", "ZhaoBiaoDL为空!");
            }
            myXmlTextWriter.WriteAttributeString("MachineKey", encryp_str);
            myXmlTextWriter.WriteAttributeString("JianSheDW", zbinfo_obj.JianSheDW);
            myXmlTextWriter.WriteAttributeString("Version", "2.0");
            // A missing creation time is replaced with the current time in yyyy-MM-ddTHH:mm:ss
            // form, so the Substring below has at least ten characters.
            if (CurrentPjInfo.strcreatetime == null || CurrentPjInfo.strcreatetime == ""){
                CurrentPjInfo.strcreatetime=System.DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                Log.WriteLog("Warning", "没有检测到工程创建时间，用当前时间替换");
            }
            // The first ten characters are the date part of a yyyy-MM-ddTHH:mm:ss value, giving
            // yyyy-MM-dd to match CreateEndTime's format.
            myXmlTextWriter.WriteAttributeString("CreateStartTime", CurrentPjInfo.strcreatetime.Substring(0, 10));
            myXmlTextWriter.WriteAttributeString("CreateEndTime", DateTime.Now.ToString("yyyy-MM-dd"));

            string ExplainFile = datalib.GetStringFromKey("招标控制价XML");
            ExplainFile = CurrentPjInfo.SavePath + "\\" + ExplainFile;
            if (File.Exists(ExplainFile))
            {
                try
                {
                    // Setting the resolver to null keeps the reader from fetching external DTDs or
                    // entities while it scans the imported file.
                    XmlTextReader reader = new XmlTextReader(ExplainFile);
                    reader.XmlResolver = null;
                    bool reflag = false;
                    // Reads forward to the first JingJiBiao element and stops with the reader
                    // positioned on it.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.LocalName == "JingJiBiao")
                            {
                                reflag = true;
                                break;
                            }
                        }
                    }
                    if (reflag == true)
                    {
                        // WriteNode copies the element at the reader's position together with all
                        // its children, so the whole economic bill becomes a child of XiangMuInfo.
                        myXmlTextWriter.WriteNode(reader, false);
                    }
                    else
                    {
                        MessageBox.Show("经济标xml文件格式不正确找不到JingJiBiao元素", strcaption);
                        myXmlTextWriter.Close(); 
                        reader.Close();
                        return false;
                    }
                    reader.Close();
                }
                catch
                {
                    // Any read or parse error in the imported XML ends here with a message and
                    // false.
                    MessageBox.Show("经济标文件不能成功导入，请检查文件内容！", strcaption);
                    myXmlTextWriter.Close(); 
                    return false;
                }
            }
            else
            {
                MessageBox.Show("您还未导入控制价文件！"+ExplainFile, strcaption);
                myXmlTextWriter.Close(); 
                return false;
            }

            // Opens KongZhiJia. Together with EconFile and EconPDFFile below, it is closed by the
            // four WriteEndElement calls at the end, the last of which closes XiangMuInfo.
            myXmlTextWriter.WriteStartElement("KongZhiJia");
            // The PDF is copied under the fixed name EconFile.pdf, so the signed file and the
            // compressed file name do not depend on the stored name.
            File.Copy(econfile, CurrentPjInfo.SavePath + "\\EconFile.pdf", true);
            econfile = CurrentPjInfo.SavePath + "\\EconFile.pdf";

            // Sets the chunk size, in bytes, used to stream the compressed file into base64.
            int buffonum = 300;
            if (System.IO.Path.GetExtension(econfile).ToLower() == ".pdf")
            {
                myXmlTextWriter.WriteStartElement("EconFile");
                myXmlTextWriter.WriteAttributeString("FileType", "1");
            }
            else
            {
                MessageBox.Show(econfile + "必需是pdf格式");
                myXmlTextWriter.Close(); 
                return false;
            }

            String keyName;
            keyName = Encryp.GetSignCer();
            // An empty certificate name aborts before anything is signed.
            if (keyName == "")
            {
                myXmlTextWriter.Close(); 
                MessageBox.Show("无法获取签名证书！", strcaption);
                return false;
            }
            string str_sign = Encryp.SignFile(econfile, keyName);
            if (str_sign == null)
            {
                myXmlTextWriter.Close(); 
                MessageBox.Show("无法对PDF进行签名！", strcaption);
                return false;
            }
            // These attributes must be written before EconPDFFile starts, because XmlTextWriter
            // accepts attributes only while EconFile's start tag is still open.
            myXmlTextWriter.WriteStartAttribute("FileSignature");
            myXmlTextWriter.WriteString(str_sign);
            myXmlTextWriter.WriteEndAttribute();
            myXmlTextWriter.WriteStartAttribute("PbSignatureKey");
            myXmlTextWriter.WriteString(keyName);
            myXmlTextWriter.WriteEndAttribute();
            myXmlTextWriter.WriteStartElement("EconPDFFile");

            // The compressed file is placed next to EconFile.pdf with a .rar extension, as
            // SavePath\EconFile.rar, and is deleted once its content is embedded.
            string EconCompressedFile = Path.GetDirectoryName(econfile) + "\\" + Path.GetFileNameWithoutExtension(econfile) + ".rar";
            Encryp.RARFile(Mform, econfile, EconCompressedFile);
            FileStream fs = new FileStream(EconCompressedFile, FileMode.Open);
            fs.Seek(0, SeekOrigin.End);
            fs.Seek(0, SeekOrigin.Begin);
            BinaryReader br = new BinaryReader(fs);
            int s = 0;
            byte[] buff = new byte[buffonum];
            // Each pass encodes what was read, and the loop ends on the first short read. For a
            // 650-byte file the reads return 300, 300 and 50, giving three base64 writes; for
            // exactly 600 bytes, a final read of 0 adds nothing.
            do
            {
                s = br.Read(buff, 0, buffonum);
                myXmlTextWriter.WriteBase64(buff, 0, s);
            } while (s >= buffonum);
            br.Close();

            // Closes EconPDFFile, EconFile, KongZhiJia and XiangMuInfo, in that order.
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.WriteEndElement();
            myXmlTextWriter.WriteEndDocument();
            myXmlTextWriter.Flush();
            myXmlTextWriter.Close();
            File.Delete(EconCompressedFile);
            return true;
        }
        #endregion

        #region AddKZJJingJiBiao
        /**
         *导入控制价的经济标
         * 控制价采用的清单规范必须和招标文件一致
         */
        public static bool AddKZJJingJiBiao(ZBMainForm Mform, string strKZJxml)
        {
            // softName and dogNum stay empty when no matching element or attribute is found, and
            // are passed on that way.
            string softName = "";
            string dogNum = "";

            #region 从厂商信息中获取软件厂商和dognum
            XmlTextReader reader = new XmlTextReader(strKZJxml);
            reader.XmlResolver = null;
            try
            {
                int atcount=0;
                 // A JingJiBiao element without a Qdgf attribute is treated as 2008清单.
                 string strQdgf="2008清单";
                while (reader.Read())
                {
                    // Only the first JingJiBiao element is examined; the outer break ends the scan
                    // after it, whether or not Qdgf was found.
                    if (XmlNodeType.Element == reader.NodeType && reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase)
                        && reader.HasAttributes)
                    {
                        atcount = reader.AttributeCount;
                        for (int i = 0; i < atcount; i++)
                        {
                            reader.MoveToAttribute(i);
                            if (reader.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                            {
                                strQdgf = reader.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
                reader.Close();
                string qdgfClxml=Mform.datalib.GetStringFromKey("Qdgf");
                // A project with no stored Qdgf accepts any specification; otherwise the
                // specifications must match. For example, a 2013清单 project rejects a file without
                // Qdgf, because that file defaults to 2008清单.
                if (qdgfClxml != null && qdgfClxml != strQdgf)
                {
                    MessageBox.Show("招标文件中使用了"+qdgfClxml+"规范，控制价文件也必须采用相同清单规范","未来招标工具");
                    return false;
                }
                // The vendor attributes are read from Gcxx elements under the 2008 specification
                // and from Dwgcxx elements under 2013.
                string strTagName = "Gcxx";
                if (strQdgf == "2013清单")
                {
                    strTagName = "Dwgcxx";
                }

                reader = new XmlTextReader(strKZJxml);
                reader.XmlResolver = null;
                // The whole file is scanned, so when several matching elements carry these
                // attributes, the last values read are kept.
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;

                    if (nType == XmlNodeType.Element && reader.LocalName.Equals(strTagName,
                        StringComparison.CurrentCultureIgnoreCase) && reader.HasAttributes)
                    {
                        atcount = reader.AttributeCount;
                        for (int i = 0; i < atcount; i++)
                        {
                            reader.MoveToAttribute(i);
                            if (reader.LocalName.Equals("SoftName", StringComparison.CurrentCultureIgnoreCase))
                            {
                                softName = reader.Value;
                            }
                            else if (reader.LocalName.Equals("DogNum", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dogNum = reader.Value;
                            }
                        }
                    }
                }
                reader.Close(); 
            }
            catch (Exception ex)
            {
                // A read error is only logged. The method continues with whatever softName and
                // dogNum were collected, and the Qdgf comparison is skipped if the error came
                // before it.
                reader.Close(); 
                Log.WriteLog(LogType.Error, ex.ToString());
            }
            #endregion
            #region 检测锁的有效性
            // The licence check only shows messages and cannot stop the import.
            CheckDogNumValid(softName, dogNum, Mform);
            #endregion
            #region validate kzj equal to zb

            // The file is compared with the tender's economic bill before anything is copied into
            // the project.
            if (!ValidateKZJ(Mform, strKZJxml))
            {
                return false;
            }
            #endregion

            #region 将控制价文件拷到工程中，给节点增加输出文件内容
            // Copies the file into the project folder unless it was picked from there. Only the
            // name is stored, matching how the other methods rebuild paths.
            string thefile = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(strKZJxml);
            if (strKZJxml != thefile)
            {
                File.Copy(strKZJxml, thefile, true);
            }
            strKZJxml = thefile;
            Mform.datalib.AddToDictionary("招标控制价XML", Path.GetFileName(strKZJxml), "string");
            Mform.ZBKZJTB.Text = strKZJxml;
            #endregion

            #region 从控制价文件中获取投标总价更新标段中的投标总价
            XmlDocument zbtbdoc = new XmlDocument();
            zbtbdoc.XmlResolver = null;
            zbtbdoc.Load(strKZJxml);
            // Looks for TouBiaoXx with its Tbzj total first, falling back to ZhaoBiaoKzXx and
            // Zbkzj. The attribute fallback applies to whichever node was found.
            string xpath = "//TouBiaoXx";
            XmlNode xn = zbtbdoc.SelectSingleNode(xpath);
            if (xn == null)
            {
                xpath = "//ZhaoBiaoKzXx";
                xn = zbtbdoc.SelectSingleNode(xpath);
            }

            if (xn != null)
            {
                XmlNode tbzj = xn.Attributes.GetNamedItem("Tbzj");
                if (tbzj == null)
                {
                    tbzj = xn.Attributes.GetNamedItem("Zbkzj");
                }
                if (tbzj != null)
                {
                    DialogResult dr = MessageBox.Show("是否更新项目概况中的控制价？", "南京网上招标", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        // The total is divided by 10000 and rounded to six places, so a Tbzj of
                        // 1234567.89 gives 123.456789. It is written to the XianJia cell only if
                        // the user agrees.
                        string zz =  Decimal.Round((Convert.ToDecimal(tbzj.Value) / 10000), 6).ToString();
                        Mform.ZBinfoTable.SetCellString("XianJia", zz);
                    }
                }
                else
                {
                    // When this check or the one below returns false, the file has already been
                    // copied and registered under 招标控制价XML.
                    MessageBox.Show("在您导入的招标控制价中未找到投标总价节点！");
                    return false;
                }
            }
            else
            {
                MessageBox.Show("在您导入的招标控制价中未找到投标信息节点！");
                return false;
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Maps the vendor name to a code from 1 to 5, or empty when unmatched, and hashes the lock
        /// number with a fixed suffix. It then asks the web service at the DogCheckUrl app setting
        /// whether the lock exists. No reply warns that the licence could not be verified, and a
        /// false reply warns that it is not licensed; neither blocks anything.
        /// </summary>
        private static void CheckDogNumValid(string softName, string dogNum, ZBMainForm mForm)
        {
            //判定供应商
            string supplyCode = "";
            if (!string.IsNullOrEmpty(softName))
            {
                if (softName.Equals("南京未来高新技术有限公司"))
                {
                    supplyCode = "1";
                }
                else if (softName.Equals("无锡艾思博科技有限公司"))
                {
                    supplyCode = "2";
                }
                else if (softName.Equals("江苏国泰新点软件有限公司"))
                {
                    supplyCode = "3";
                }
                else if (softName.Equals("广联达软件股份有限公司"))
                {
                    supplyCode = "4";
                }
                else if (softName.Equals("南京日星月信息工程有限公司"))
                {
                    supplyCode = "5";
                }
            }

            string tempSign = dogNum;
            // HashPasswordForStoringInConfigFile returns the MD5 digest as a hex string, which is
            // sent as the third parameter.
            string encodedSign = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(tempSign + "YOUR_DOGNUM_SALT", "MD5");



            string url = System.Configuration.ConfigurationManager.AppSettings["DogCheckUrl"];
            string[] paraValue = new string[3]; ;
            paraValue[0] = supplyCode;
            paraValue[1] = dogNum;
            paraValue[2] = encodedSign;
            //决定使用proxy或者不用
            bool bOnline = false, bUseProxy = false;
            // Only bUseProxy is passed on; bOnline is filled but not read here.
            IsUseProxy(ref bOnline, ref bUseProxy);
            string callName = "GetDogNum_Exist";

                // Parameters go in the order code, lock number, hash. The credential file path in
                // the program folder is passed along with the proxy flag.
                object obj =  WebServiceHelper.InvokeWebService(url, callName, paraValue, bUseProxy, mForm.exepath + "\\UserNetCredential.txt");

                if (obj == null)
                {
                    MessageBox.Show("无法核验你单位所使用的计价软件是否经该软件供应商授权许可，目前标书制作暂不受授权许可影响，可正常参加投标活动。");
                    return;
                }

                Boolean result = false;
                if (obj != null)
                {
                    // A non-null reply is cast to Boolean, so the service must return a boolean
                    // result.
                    result =(Boolean)obj;
                }
                if (!result)
                {
                    MessageBox.Show("经核验，你单位所使用的计价软件未经该软件供应商授权许可，请及时与有关计价软件供应商进行联系解决，目前标书制作暂不受授权许可影响，可正常参加投标活动");
                }
        }
        #endregion
        #region 代理判断

        //This function is used to detect if the Internet connection is   
        //configured to use a proxy server   
        //参数说明   
        //bOnline;bool型，用来返回指示当前是否处于联网状态，这里的连接状态是指系统是否可用代理访问互联网，而不考虑当前系统的实际联网状态   
        //bUseProxy;bool型，用来返回是否需要使用用代理连接互联网的情况   
        /// <summary>
        /// 判断网络状态
        /// </summary>
        /// <param name="bOnline">当前是否处于联网状态</param>
        /// <param name="bUseProxy">是否需要使用用代理连接互联网</param>
        public static void IsUseProxy(ref bool bOnline, ref bool bUseProxy)
        {

            // str collects the names of the set flag bits, used only for the log entry at the end.
            string str = "";
            uint flag = 0;
            // InternetGetConnectedState fills flag with connection bits. bUseProxy is never reset
            // to false here, so callers pass it in as false.
            bOnline = InternetGetConnectedState(out flag, 0);
            if (bOnline)
            {
                //连接可用，判断连接类型  

                uint Tmp = 0;

                // Each test isolates one bit. For example, flag 70 (64 + 4 + 2) logs CONFIGURED,
                // LAN and PROXY, and the PROXY bit then sets bUseProxy.
                Tmp = (flag & INTERNET_CONNECTION_CONFIGURED);
                if (INTERNET_CONNECTION_CONFIGURED == Tmp)
                    str = ("INTERNET_CONNECTION_CONFIGURED：64");

                Tmp = (flag & INTERNET_CONNECTION_LAN);
                if (INTERNET_CONNECTION_LAN == Tmp)
                    str += (",INTERNET_CONNECTION_LAN：2");

                Tmp = (flag & INTERNET_CONNECTION_MODEM);
                if (INTERNET_CONNECTION_MODEM == Tmp)
                    str += (",INTERNET_CONNECTION_MODEM：1"
                        );

                Tmp = (flag & INTERNET_CONNECTION_MODEM_BUSY);
                if (INTERNET_CONNECTION_MODEM_BUSY == Tmp)
                    str += (",INTERNET_CONNECTION_MODEM_BUSY：8");

                Tmp = (flag & INTERNET_CONNECTION_OFFLINE);
                if (INTERNET_CONNECTION_OFFLINE == Tmp)
                    str += (",INTERNET_CONNECTION_OFFLINE：32");


                Tmp = (flag & INTERNET_CONNECTION_PROXY);
                if (INTERNET_CONNECTION_PROXY == Tmp)
                    str += (",INTERNET_CONNECTION_PROXY：4");

                // The proxy decision is read back from the built text, which amounts to testing
                // the PROXY bit.
                if (str.Contains("INTERNET_CONNECTION_PROXY"))
                {//存在代理，表示需要使用代理连接互联网  
                    bUseProxy = true;
                }
            }
            else
            {
                str = string.Format("网络连接状态：false,Flag={0}", flag);
            }
            // The entry is logged at Error level whether or not a proxy is found.
            Log.WriteLog(LogType.Error, str);
        }
        #region 内部函数
        /********************************************************************
        功能: 在DLL中的导出重命名函数，通过其参数还可判断在当前系统的连接状态   
        参数: out uint lpdwFlags    参考MSDN，不支持的参数为32（INTERNET_CONNECTION_OFFLINE）？   
                      uint dwReserved  Reserved; must be 0   
        返回: 返回一个Bool型的值，表示是否在线   
        *********************************************************************/
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        static extern bool InternetGetConnectedState(out uint uiFlags, int iReserved);

        //各宏定义如下：   
        //INTERNET_CONNECTION_CONFIGURED (64)   
        //The connection is configured.   
        const uint INTERNET_CONNECTION_CONFIGURED = 64;

        //INTERNET_CONNECTION_MODEM (1)   
        //The local system uses a modem to connect to the Internet.   
        const uint INTERNET_CONNECTION_MODEM = 1;

        //INTERNET_CONNECTION_LAN (2)   
        //The local system uses a local area network to connect to the Internet.   
        const uint INTERNET_CONNECTION_LAN = 2;

        //INTERNET_CONNECTION_MODEM_BUSY (8)   
        //The connection state is no longer used; however, this value is still returned by the system in some situations.   
        const uint INTERNET_CONNECTION_MODEM_BUSY = 8;

        //INTERNET_CONNECTION_OFFLINE (32)   
        //The local system is in offline mode.   
        const uint INTERNET_CONNECTION_OFFLINE = 32;

        //INTERNET_CONNECTION_PROXY (4)   
        //The local system uses a proxy server to connect to the Internet.   
        const uint INTERNET_CONNECTION_PROXY = 4;
        #endregion

        #endregion
        #region 验证施工给出的控制价串标码与招标文件工程量清单中串标码是否一致。
        /// <summary>
        /// Checks the imported control-price file against the tender's economic bill. It uses
        /// frmThirteenCheck for 2013清单 and frmCheck otherwise, both given the project's 变量库.xml.
        /// Only a return value of 2 counts as a match, and the tender's economic bill must have
        /// been imported first.
        /// </summary>
        public static bool ValidateKZJ(ZBMainForm Mform,string strKZJxml)
        {
            string ZBecondFile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
            if (!File.Exists(ZBecondFile))
            {
                MessageBox.Show("请先导入招标经济标，然后再导入控制价经济标！");
                return false;
            }
            testfuhe.frmCheck clcheck = new testfuhe.frmCheck();
            testfuhe.frmThirteenCheck thirteencheck = new testfuhe.frmThirteenCheck();
            // Both checkers are created up front; only the one for the stored specification is
            // used.
            if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
            {
                thirteencheck.SetBlkPath(Mform.CurrentPjInfo.SavePath + "\\变量库.xml");
                if (thirteencheck.CheckZbTb(Mform.Handle, ZBecondFile, strKZJxml,2) != 2)
                {
                    thirteencheck.Dispose();
                    return false;
                }
            }
            else
            {
                clcheck.SetBlkPath(Mform.CurrentPjInfo.SavePath + "\\变量库.xml");
                if (clcheck.CheckZbTb(Mform.Handle, ZBecondFile, strKZJxml,true, 0, Mform) != 2)
                {
                    clcheck.Dispose();
                    return false;
                }
            }

            thirteencheck.Dispose();
            clcheck.Dispose();
            return true;
        }
        #endregion
        #region CreateKZJPDF
        /// <summary>
        /// Renders the stored control-price XML to PDF and records the PDF's file name under
        /// 招标控制价PDF, which CreateKZJXml needs. Returns false if the XML is missing or rendering
        /// produced no file.
        /// </summary>
        public static bool CreateKZJPDF(ZBMainForm Mform)
        {
            string strout = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("招标控制价XML");
            if (!File.Exists(strout))
            {
                Log.WriteLog("Message:", "没有找到招标控制价XML文件");
                return false;
            }
            string tmpFile = CreatePDF(Mform, strout);
            if (File.Exists(tmpFile))
            {
                string dest = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(tmpFile);
                // The copy happens only when the rendered file lies outside the project folder.
                if (tmpFile != dest)
                {
                    File.Copy(tmpFile, dest, true);
                }
                tmpFile = dest;
                Mform.datalib.AddToDictionary("招标控制价PDF", Path.GetFileName(tmpFile), "string", "招标控制价PDF文件");
                return true;
            }
            return false;
        }


        //根据xml创建pdf
        private static string CreatePDF(ZBMainForm Mform, string xmlFile)
        {
            // Both renderers are created, and the stored Qdgf picks which one converts the file;
            // anything other than 2013清单 uses JingJiBiaoForm.
            JingJiBiao.JingJiBiaoForm jjf = new JingJiBiao.JingJiBiaoForm();
            JingJiBiao.ThirteenJingJiBiao jjf2013 = new JingJiBiao.ThirteenJingJiBiao();
            string tmpFile =Mform.CurrentPjInfo.SavePath + "\\招标控制价.pdf";
            string blktemppath = Mform.CurrentPjInfo.SavePath + "\\变量库.xml";
            string retf = "";
            try
            {
                string qdgf = "";
                
                if (Mform.datalib.GetValueFromKey("Qdgf") != null)
                {
                    qdgf = Mform.datalib.GetValueFromKey("Qdgf").str;
                }
                if (qdgf == "2013清单")
                {
                    if (jjf2013.CreateXmlToPDF(xmlFile, tmpFile,"", "", blktemppath, 2,true))
                        retf = tmpFile;
                }
                else
                {
                    if (jjf.CreateXmlToPDF(xmlFile, tmpFile, "", "", blktemppath, 2,true))
                        retf = tmpFile;
                }

                jjf.Close();
            }
            catch (Exception ex)
            {
                // On an exception, the message is shown and an empty path is returned, which the
                // caller's File.Exists check treats as failure.
                MessageBox.Show(ex.Message);
                return "";
            }
            return retf;
        }

        /// <summary>
        /// Converts the control-price description Word document to PDF with PDFConverter.Print,
        /// showing a MessageForm styled like the main form during conversion. The result is moved
        /// into the project folder and recorded under 控制价编制说明PDF. Returns false when the Word file
        /// is missing or no PDF is produced.
        /// </summary>
        public static bool CreateKZJBZSMPDF(ZBMainForm Mform)
        {
            // The form's open document is closed before conversion starts.
            Mform.CloseDoc();
            string wordfile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("控制价编制说明WORD");
            string tmpFile = "";
            if (File.Exists(wordfile))
            {
                MessageForm sf = new MessageForm();
                sf.SetBackColor(Mform.backcolor);
                sf.Text = Mform.datalib.GetStringFromKey("MainCaption");
                string strDir = Path.GetDirectoryName(wordfile);
                tmpFile = PDFConverter.Print(Mform, wordfile, strDir, sf,false);
                sf.Close();
                sf.Dispose();
            }
            // tmpFile stays empty when the Word file is missing, so this check covers that case
            // too.
            if (!File.Exists(tmpFile))
                return false;
            string dest = Mform.CurrentPjInfo.SavePath + "\\" + Path.GetFileName(tmpFile);
            if (tmpFile != dest)
            {
                // A PDF produced outside the project folder is moved in: it is copied, then the
                // original is deleted.
                File.Copy(tmpFile, dest, true);
                File.Delete(tmpFile);
            }
            tmpFile = dest;
            Mform.datalib.AddToDictionary("控制价编制说明PDF", Path.GetFileName(tmpFile), "string");
            return true;
        }
        #endregion
        #region DelZBKzj
        /// <summary>
        /// Asks for confirmation using str, or a default question when str is empty, then deletes
        /// the control-price XML and PDF and blanks their keys, including strKZJxml and strKZJPDF.
        /// Keys are cleared only for files that existed, and the result is true whenever the user
        /// confirms, even if nothing was deleted.
        /// </summary>
        public static bool DeleteKzj(ZBMainForm Mform,string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                str = "删除控制价吗?";
            }
            DialogResult dr = MessageBox.Show(str, ZBMainForm.strcaption, MessageBoxButtons.YesNo);
            if (dr != System.Windows.Forms.DialogResult.Yes)
            {
                return false;
            }
            string kzjfile = Mform.datalib.GetStringFromKey("招标控制价XML");
            if (kzjfile != null)
            {
                kzjfile = Mform.CurrentPjInfo.SavePath + "\\" + kzjfile;
                if (File.Exists(kzjfile))
                {
                    File.Delete(kzjfile);
                    Mform.ZBKZJTB.Text = "";
                    Mform.datalib.AddToDictionary("strKZJxml", "","string");
                    Mform.datalib.AddToDictionary("招标控制价XML", "", "string");
                }
            }
            string kzjpdf = Mform.datalib.GetStringFromKey("招标控制价PDF");
            if (kzjpdf != null)
            {
                kzjpdf = Mform.CurrentPjInfo.SavePath + "\\" + kzjpdf;
                if (File.Exists(kzjpdf))
                {
                    File.Delete(kzjpdf);
                    Mform.datalib.AddToDictionary("strKZJPDF", "", "string");
                    Mform.datalib.AddToDictionary("招标控制价PDF", "", "string");
                }
            }
            return true;
        }
        #endregion
    }
}
