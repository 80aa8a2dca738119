/*
 * Builds the final tender package for the open project in two stages that share the folders under
 * the project's SavePath. CreateZBXml writes ZBContent.xml from the project settings and side
 * files. It embeds the bill, scoring and shortlist XML and the commitment PDFs as Base64, and it
 * rebuilds the temp folder with renamed copies of the signed PDFs, answer documents and drawings.
 * Every problem it finds adds a row to the check result table and makes it return false, but
 * writing goes on. MakeTotal runs its checks, copies ZBContent.xml into temp as PBZB.xml, packs
 * temp into ZB.rar and turns that into the 招标.NZF or 答疑.NCF output plus the control-price files,
 * so it relies on CreateZBXml having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using Encrypt;
using CzcTable;
namespace BelleTix
{
    //生成招标文件
    public static class FinalMake
    {
        /// <summary>
        /// Progress window shared by MakeTotal. Each MakeTotal run replaces it with a fresh
        /// instance before showing it, then closes and disposes that instance at the end, so the
        /// object created by this initializer is never shown by the code here.
        /// </summary>
        public static MessageForm mform= new MessageForm();
        /// <summary>
        /// Returns true only when every pre-check passes and the archive and encrypted-file steps
        /// report success. The control-price steps never change the result. A PjType other than
        /// "招标文件" or "答疑文件" builds nothing, yet still returns true and moves the state to MAKE.
        /// </summary>
        public static bool MakeTotal(ZBMainForm Mform)
        {
            // The three viewers are closed before the first check. They therefore stay closed even
            // when a later check fails and the method returns false.
            Mform.ClosePDF();
            Mform.CloseCAD();
            Mform.CloseDoc();

            try
            {
                try
                {
                    // An empty device ID and an exception from the lookup both stop the build. The
                    // inner try gives the exception case its own message, which tells the user to
                    // reinstall the driver, instead of falling through to the generic handler
                    // below.
                    if (string.IsNullOrEmpty(Encryp.GetDeviceID()))
                    {
                        MessageBox.Show("注册证书到证书库失败，请与软件供应商联系（QQ:000000000 000000000)");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + ",重装交易中心驱动！");
                    return false;
                }
                // Directory.GetFiles throws if 签章文件 does not exist. The catch below shows the
                // message and stops the build.
                if (Directory.GetFiles(Mform.CurrentPjInfo.SavePath + "\\签章文件\\").Length == 0)
                {
                    // An empty 签章文件 folder means the check step has not been run yet. The same
                    // hint is written both to a message box and to the result table.
                    MessageBox.Show("请先进行“招标文件检查”，再生成招标文件！", ZBMainForm.strcaption);
                    CheckZB.ShowResult(Mform.CheckResultTable, "生成招标文件", "", "请先进行“招标文件检查”！", "", false);
                    return false;
                }
                // Any exception in these checks is shown, and the catch block then returns false
                // without building.
                if (!CheckZB.TestZbFile(Mform, false, false, true))
                {
                    return false;
                }
                // Checksignal runs only after TestZbFile has succeeded. It clears the result table
                // first, so the rows it adds replace whatever the earlier check listed there.
                if (!Checksignal(Mform))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ZBMainForm.strcaption);
                return false;
            }
            finally
            {
                // This runs on every way out of the check block, including each early return and
                // the catch. The main form is therefore re-enabled whether or not the build goes
                // ahead.
                Mform.Enabled = true;
            }

            // The result flag starts true. Only a failed archive step, a failed NZF or NCF step,
            // or an exception during packaging sets it false.
            bool b = true;

            // The progress bar runs from 0 to 100 and is moved in fixed steps: 20 on start, 40
            // before archiving, 60 after the archive, 80 before the control price, 85 when its XML
            // exists, 90 at the end of a branch and 100 before closing.
            mform = new MessageForm();
            mform.SetBackColor(Mform.backcolor);
            mform.Text = Mform.datalib.GetStringFromKey("ProgressFormCaption");
            mform.SetMessage("正在生成招标文件请稍候........");
            mform.SetProgressBarVisible(true);
            mform.SetProgressBarMaxValue(100);
            try
            {
                mform.Show();
                mform.SetProgreeBarValue(20);
                mform.Refresh();
                
                // Tender branch. ZBContent.xml must exist. It is copied into temp under the name
                // PBZB.xml so that it ends up inside the archive, and temp is created first if
                // CreateZBXml has not left one.
                if (Mform.CurrentPjInfo.PjType == "招标文件")
                {
                    if (File.Exists(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml"))
                    {
                        if (!Directory.Exists(Mform.CurrentPjInfo.SavePath + "\\temp")) Directory.CreateDirectory(Mform.CurrentPjInfo.SavePath + "\\temp");
                        File.Copy(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml", Mform.CurrentPjInfo.SavePath + "\\temp\\PBZB.xml", true);
                    }
                    else
                    {
                        MessageBox.Show("ZBContent.xml还没有生成！");
                        // Leaves before any archive is made. The copy with overwrite set to true
                        // has not happened, so an older PBZB.xml in temp stays untouched.
                        return false;
                    }

                    mform.SetProgreeBarValue(40);
                    mform.Refresh();
                    // The temp folder is passed as both the source and the target folder, with
                    // ZB.rar as the name. The next step reads temp\ZB.rar, so the archive is
                    // expected there, inside the very folder that was packed.
                    if (Encryp.RARsave(Mform, Mform.CurrentPjInfo.SavePath + "\\temp", Mform.CurrentPjInfo.SavePath + "\\temp", "ZB.rar"))
                    {
                        mform.SetProgreeBarValue(60);
                        mform.Refresh();
                        // 招标.NZF is built from the archive, the tender info object and the main
                        // window handle. A false result is logged and marks the build failed, but
                        // the control-price steps below still run.
                        if(!Encryp.CreateNZF(Mform, Mform.CurrentPjInfo.SavePath + "\\招标.NZF",Mform.CurrentPjInfo.SavePath + "\\temp\\ZB.rar",Mform.zbinfo_obj,Mform.Handle))
                         {
                            Log.WriteLog("Error","Encryp.CreateNZF返回false");
                            b= false;
                        }

                        mform.SetProgreeBarValue(80);
                        mform.Refresh();
                        // Control price: if CreateKZJXml succeeds, KZJ.xml is turned into 控制价.NBF.
                        // Neither the XML result nor the return value of CreateKZJ affects the
                        // flag returned by this method.
                        if(KZJ.CreateKZJXml(Mform, Mform.datalib, Mform.zbinfo_obj, Mform.CurrentPjInfo, ZBMainForm.strcaption))
                        {
                            mform.SetProgreeBarValue(85);
                            mform.Refresh();
                            Encryp.CreateKZJ(Mform, Mform.CurrentPjInfo.SavePath + "\\KZJ.xml", Mform.CurrentPjInfo.SavePath + "\\控制价.NBF", Mform.zbinfo_obj);
                        }

                        mform.SetProgreeBarValue(90);
                    }
                    else
                    {
                        // The archive could not be made, so no NZF or control-price files are
                        // attempted for this run.
                        b = false;
                    }
                }
                else if (Mform.CurrentPjInfo.PjType == "答疑文件")
                {
                    mform.SetProgreeBarValue(40);
                    mform.Refresh();
                    if (File.Exists(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml"))
                        File.Copy(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml", Mform.CurrentPjInfo.SavePath + "\\temp\\PBZB.xml", true);
                    else
                    {
                        MessageBox.Show("ZBContent.xml还没有生成！");
                        return false;
                    }


                    
                    // Same archive call as in the tender branch: temp is packed into temp\ZB.rar,
                    // and the answer file below is built from that archive.
                    if (Encryp.RARsave(Mform, Mform.CurrentPjInfo.SavePath + "\\temp", Mform.CurrentPjInfo.SavePath + "\\temp", "ZB.rar"))
                    {
                        mform.SetProgreeBarValue(60);
                        mform.Refresh();
                        if (!Encryp.CreateDYF(Mform, Mform.CurrentPjInfo.SavePath + "\\答疑.NCF", Mform.CurrentPjInfo.SavePath + "\\temp\\ZB.rar", Mform.zbinfo_obj, Mform.Handle))
                        {
                            Log.WriteLog("Error", "Encryp.CreateDYF返回false");
                            b = false;
                        }

                        mform.SetProgreeBarValue(80);
                          mform.Refresh();
                          if (KZJ.CreateKZJXml(Mform, Mform.datalib, Mform.zbinfo_obj, Mform.CurrentPjInfo, ZBMainForm.strcaption))
                          {
                              mform.SetProgreeBarValue(85);
                              mform.Refresh();
                              Encryp.CreateKZJ(Mform, Mform.CurrentPjInfo.SavePath + "\\KZJ.xml", Mform.CurrentPjInfo.SavePath + "\\控制价.NBF", Mform.zbinfo_obj);
                          }
                          else
                          {
                              Log.WriteLog("Error", "Encryp.CreateKZJ返回false");
                          }
                      
                       
                        mform.SetProgreeBarValue(90);
                        mform.Refresh();
                    }
                    else
                    {
                        b = false;
                    }
                }

             
                
              
                
            }
            catch (Exception e)
            {
                // An exception from any packaging step is shown and marks the build failed.
                // Execution then carries on to the state update below rather than returning here.
                MessageBox.Show(e.Message, ZBMainForm.strcaption);
                b = false;
                mform.Close();
                mform.Dispose();
            }
           

            // The state is set to MAKE on every path that reaches this point: success, a failed
            // step and a caught exception. Only the early returns above skip it.
            Mform.State_obj.CurrentState = SysState.MAKE;
            Mform.SetStatePic();
            mform.SetProgreeBarValue(100);
            mform.Close();
            mform.Dispose();
            return b;
        }

        /// <summary>
        /// Checks the signatures of the signed PDFs in 签章文件: the bill PDF, the tender PDF, and the
        /// bond letter unless IsWeiTuo is 0. Each check runs on its own, and a failure or exception
        /// adds a row and a log entry without stopping the rest, so one run lists every unsigned
        /// file. Returns true only when every checked file passes.
        /// </summary>
        private static bool Checksignal(ZBMainForm Mform)
        {
            CzcTable.CzcTable resultTable = Mform.CheckResultTable;
            // Setting the row count to 0 empties the shared result table before this check writes
            // its own rows.
            resultTable.SetRows(0);
            bool allSigned = true;

            //验证签章
            string docname = Mform.datalib.GetStringFromKey("工程量清单PDF");
            string fullname;

            fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;
            try
            {
                // CheckSignature gives back an empty string when the file passes. Any other text
                // is the reason for failure and becomes the row message.
                string strret = CheckZB.CheckSignature(Mform.PDFReader, 1, fullname);
                if (strret != "")
                {
                    CheckZB.ShowResult(resultTable, "工程量清单PDF", "签章验证", strret, "", false);
                    Log.WriteLog("Error", "工程量清单PDF" + strret);
                    allSigned = false;
                }
            }
            catch (Exception)
            {
                CheckZB.ShowResult(resultTable, "工程量清单PDF", "签章验证", "未能进行签章验证！", "", false);
                Log.WriteLog("Error", "工程量清单未能进行签章验证！");
                allSigned = false;
            }


             // The tender PDF is checked in the same way as the bill PDF above.
             docname = Mform.datalib.GetStringFromKey("招标文件标书PDF");
             fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;
            try
            {
                string strret = CheckZB.CheckSignature(Mform.PDFReader, 1, fullname);
                if (strret != "")
                {
                    CheckZB.ShowResult(resultTable, "招标文件标书PDF", "签章验证", strret, "", false);
                    Log.WriteLog("Error", "招标文件标书PDF" + strret);
                    allSigned = false;
                }
            }
            catch (Exception)
            {
                CheckZB.ShowResult(resultTable, "招标文件标书PDF", "签章验证", "未能进行签章验证！", "", false);
                Log.WriteLog("Error", "招标文件标书PDF未能进行签章验证！");
                allSigned = false;
            }

            //委托书签章
            if (Mform.zbinfo_obj.IsWeiTuo == 0) return allSigned;
            docname = Mform.datalib.GetStringFromKey("保证金委托书PDF");
            fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;
            try
            {
                string strret = CheckZB.CheckSignature(Mform.PDFReader, 1,fullname);
                if (strret != "")
                {
                    CheckZB.ShowResult(resultTable,"保证金委托书PDF","签章验证",strret,"",false);
                    Log.WriteLog("Error","保证金委托书PDF" + strret);
                    allSigned = false;
                }
            }
            catch (Exception)
            {
                CheckZB.ShowResult(resultTable, "保证金委托书PDF", "签章验证", "未能进行签章验证！", "", false);
                Log.WriteLog("Error", "保证金委托书PDF未能进行签章验证！");
                allSigned = false;
            }


            // The "正在生成招标文件..." row is added only when nothing failed, so on success the table
            // shows this one progress line.
            if (allSigned)
            {
                CheckZB.ShowResult(resultTable, "生成招标文件", "", "正在生成招标文件...", "", false);
            }

            return allSigned;
        }

        /// <summary>
        /// Writes ZBContent.xml and refills the temp folder. checksignal set to true skips the
        /// signature checks on the tender PDF and bond letter; false runs them and records a "通过。"
        /// row for each file that passes. Validation problems do not stop the write; they mark the
        /// result false and add rows. Exceptions not handled inside propagate to the caller after
        /// the finally block has run.
        /// </summary>
        public static bool CreateZBXml(ZBMainForm Mform, CzcTable.CzcTable CheckResultTable, bool checksignal)
        {
            // FuncLib.SetDistinct guards the whole method. When it returns false the method stops
            // at once, with no log entry and no file touched. Once past this point, the finally
            // block below always calls LeaveDistinct.
            if (!FuncLib.SetDistinct())
            {
                return false;
            }
            Log.WriteLog("Message:", "CreateZBXml Start------------------------------");
            bool bRet = true;
            // Starts as null so that the finally block can tell whether the writer was ever
            // created.
            XmlTextWriter w = null;
            try
            {
                try
                {
                    // The old file is deleted first. If the delete fails, the problem is reported
                    // and the writer below is still created on the same path.
                    if (File.Exists(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml"))
                    {
                        File.Delete(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml");
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog("Error", e.Message);
                    bRet = false;
                    CheckZB.ShowResult(CheckResultTable, "删除ZBContent.xml", "", "文件句柄被占用，请重新启动程序！", "", false);
                }


                // Encoding.UTF8, reached here through the UTF8Encoding class, emits a byte-order
                // mark, so the file starts with one.
                w = new XmlTextWriter(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml", UTF8Encoding.UTF8);
                w.WriteStartDocument();
                // XiangMuInfo is the root element. All of its attributes have to be written before
                // the bill node is copied in below, because XmlTextWriter accepts attributes only
                // while the start tag is still open.
                w.WriteStartElement("XiangMuInfo");
                w.WriteAttributeString("BiaoDuanBM", Mform.zbinfo_obj.BiaoDuanBM);//标段编码
                // The code code is limited to 1 to 49 characters: a length of 49 passes, while 50
                // or an empty string adds an error row. The attribute is written before the check,
                // so a bad value still lands in the file.
                if (Mform.zbinfo_obj.BiaoDuanBM.Length > 49)
                {
                    Log.WriteLog("Error", "BiaoDuanBM长度超过50。");
                    bRet = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段编号", "长度超过50。", "BiaoDuanBM", false);
                }
                else if (Mform.zbinfo_obj.BiaoDuanBM.Length == 0)
                {
                    Log.WriteLog("Error", "BiaoDuanBM为空!");
                    bRet = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段编号", "BiaoDuanBM为空!", "BiaoDuanBM", false);
                }
                w.WriteAttributeString("BiaoDuanMC", Mform.zbinfo_obj.BiaoDuanMC);//标段名称
                // The name is checked the same way, with lengths 1 to 254 accepted. Both
                // out-of-range cases are reported but still written.
                if (Mform.zbinfo_obj.BiaoDuanMC.Length > 254)
                {
                    Log.WriteLog("Error", "BiaoDuanName长度超过255。");
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段名称", "长度超过255。", "BiaoDuanMC", false);
                    bRet = false;
                }
                else if (Mform.zbinfo_obj.BiaoDuanMC.Length == 0)
                {
                    Log.WriteLog("Error", "BiaoDuanName为空!");
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段名称", "为空!", "BiaoDuanMC", false);
                    bRet = false;
                }
                w.WriteAttributeString("ZhaoBiaoDL", Mform.zbinfo_obj.ZhaoBiaoDL);//招标代理
                // If the MAC lookup throws, MachineKey is written as an empty string and the run
                // is marked failed.
                string MacAdd = "";
                try
                {
                    MacAdd = FuncLib.GetMacAddress();
                }
                catch (Exception e)
                {
                    Log.WriteLog("Error", "GetMacAddress()" + e.Message);
                    bRet = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "Mac地址", "为空!", "MacAdd", false);
                }
                w.WriteAttributeString("MachineKey", MacAdd);
                w.WriteAttributeString("JianSheDW", Mform.zbinfo_obj.JianSheDW);//建设单位
                // Both branches write Version "4.0", so the value does not depend on PBBF.
                if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                {
                    w.WriteAttributeString("Version", "4.0");
                }
                else
                {
                    w.WriteAttributeString("Version", "4.0");
                }
                try
                {
                    // A missing creation time is filled with the current local time and stored
                    // back on CurrentPjInfo, so later runs reuse it. In the format string, the T
                    // is not a format specifier and is copied literally between the date and the
                    // time.
                    if (string.IsNullOrEmpty(Mform.CurrentPjInfo.strcreatetime))
                    {
                        Mform.CurrentPjInfo.strcreatetime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                        Log.WriteLog("Warning:", " CurrentPjInfo.strcreatetime为空，已经自动生成！");
                    }
                    w.WriteAttributeString("CreateStartTime", Mform.CurrentPjInfo.strcreatetime);
                }
                catch (Exception e)
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "工程创建时间", e.Message, "CreateProjTime", false);
                    bRet = false;
                }
                

                // CreateEndTime is always the time of this run, while CreateStartTime keeps the
                // stored value.
                w.WriteAttributeString("CreateEndTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                string BillFile = Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
                // A null key means no bill was imported. A stored name whose file is missing under
                // SavePath adds no row and leaves bRet as it was.
                if (BillFile == null)
                {
                    Log.WriteLog("Error", "还没有导入经济标！");
                    bRet = false;
                    CheckZB.ShowResult(CheckResultTable, "工程量清单", "经济标", "尚未导入！", "ImportJJB", false);
                }
                else
                {
                    BillFile = Mform.CurrentPjInfo.SavePath + "\\" + BillFile;
                    if (File.Exists(BillFile))
                    {
                        XmlTextReader r = null;
                        try
                        {
                            r = new XmlTextReader(BillFile);
                            // A null resolver stops the reader from fetching external DTDs or
                            // entities while the bill is read.
                            r.XmlResolver = null;
                            bool b = false;
                            // Reads forward to the first JingJiBiao start element. The reader is
                            // then positioned on that element, so GetAttribute and WriteNode work
                            // on it.
                            while (r.Read())
                            {
                                if (r.NodeType == XmlNodeType.Element && r.LocalName == "JingJiBiao")
                                {
                                    b = true;
                                    break;
                                }
                            }
                            if (b)
                            {
                                // The bill's BiaoDuanNO must equal the code written above. A
                                // mismatch is reported, but the bill is still copied.
                                if (r.GetAttribute("BiaoDuanNO") != Mform.zbinfo_obj.BiaoDuanBM)
                                {
                                    CheckZB.ShowResult(CheckResultTable, "", "经济标", "经济标中标段编号与项目概况中填写的不一致！", "ImportJJB", false);
                                    Log.WriteLog("Error", "经济标中标段编号与项目概况中填写的不一致！");
                                    bRet = false;
                                }

                                // WriteNode copies the whole JingJiBiao subtree as a child of
                                // XiangMuInfo. With false as the second argument, attributes that
                                // come only from a DTD default are not copied.
                                w.WriteNode(r, false);
                            }
                            else
                            {
                                CheckZB.ShowResult(CheckResultTable, "", "经济标", "经济标xml文件格式不正确找不到JingJiBiao元素！", "ImportJJB", false);
                                Log.WriteLog("Error", "经济标xml文件格式不正确找不到JingJiBiao元素！");
                                bRet = false;
                            }

                            r.Close();
                        }
                        catch
                        {
                            if (r != null) r.Close();
                            CheckZB.ShowResult(CheckResultTable, "", "经济标", "经济标文件不能成功导入，请检查文件内容！", "ImportJJB", false);
                            Log.WriteLog("Error", "经济标文件不能成功导入，请检查文件内容！");
                            bRet = false;
                        }
                    }
                }
                // DoEvents lets the window process pending messages during the long write, so the
                // UI keeps repainting.
                Application.DoEvents();
                // BiaoShu stays open almost to the end of the method. All the attributes below
                // belong to it, and every element after them, from PFMethod through the commitment
                // files, is nested inside it.
                w.WriteStartElement("BiaoShu");
                w.WriteAttributeString("Jhgq", Mform.zbinfo_obj.Jhgq.ToString());  //招标工期 
                w.WriteAttributeString("Zlyq", Mform.zbinfo_obj.Zlyq);
                // The quality requirement may be 1 to 50 characters long. As above, a value out of
                // range is written anyway and only reported.
                if (Mform.zbinfo_obj.Zlyq.Length > 50)
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "质量要求", "字数超过50。", "Zlyq", false);
                    Log.WriteLog("Error", "'质量要求'长度超过50。");
                    bRet = false;
                }
                else if (Mform.zbinfo_obj.Zlyq.Length == 0)
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "质量要求", "为空!", "Zlyq", false);
                    Log.WriteLog("Error", "'质量要求'为空!");
                    bRet = false;
                }
                if (Mform.zbinfo_obj.IsAllowLHT == 1)
                {
                    w.WriteAttributeString("IsAllowLHT", "1");
                }
                else
                {
                    w.WriteAttributeString("IsAllowLHT", "0");
                }
                w.WriteAttributeString("XianJia", Mform.zbinfo_obj.XianJia.ToString());//现价
                string ZBFileDateStr= Mform.zbinfo_obj.ZBFileDate;
                if (!string.IsNullOrEmpty(ZBFileDateStr))
                {
                    // Each of these date strings is split on spaces, and parts 1 and 3 are joined
                    // with a T. For example, "p0 p1 p2 p3" becomes "p1Tp3". A non-empty value with
                    // fewer than four parts throws out of the method, and an empty value is
                    // written as it is.
                    string[] strarray = ZBFileDateStr.Split(' ');
                    ZBFileDateStr = strarray[1] + "T" + strarray[3];
                }
                w.WriteAttributeString("ZBFileDate", ZBFileDateStr);
                if (Mform.zbinfo_obj.IsWeiTuo == 1)
                {
                    w.WriteAttributeString("IsWeiTuo", "1");
                }
                else
                {
                    w.WriteAttributeString("IsWeiTuo", "0");
                }
                w.WriteAttributeString("BZJMoney", Mform.zbinfo_obj.BZJMoney.ToString());//保证金额
                w.WriteAttributeString("BZJAllowJiaoNa", Mform.zbinfo_obj.BZJAllowJiaoNa.ToString());//允许交纳方式
                string KaiBiaoDateStr = Mform.zbinfo_obj.KaiBiaoDate;
                if (!string.IsNullOrEmpty(KaiBiaoDateStr))
                {
                    string[] strarray = KaiBiaoDateStr.Split(' ');
                    KaiBiaoDateStr = strarray[1] + "T" + strarray[3];
                }
                w.WriteAttributeString("KaiBiaoDate", KaiBiaoDateStr);
                string DaYiDateStr = Mform.zbinfo_obj.DaYiDate;
                if (!string.IsNullOrEmpty(DaYiDateStr))
                {
                    string[] strarray = DaYiDateStr.Split(' ');
                    DaYiDateStr = strarray[1] + "T" + strarray[3];
                }
                w.WriteAttributeString("DaYiDate", DaYiDateStr);
                // Enumerated settings are turned into short codes. Anything other than the one
                // recognised text falls into the else branch, for example "2" here and "Q" for the
                // tender type.
                if (Mform.zbinfo_obj.HeTongWenBen == "示范文本")
                {
                    w.WriteAttributeString("HeTongWenBen", "1");
                }
                else
                {
                    w.WriteAttributeString("HeTongWenBen", "2");
                }
               
                if (Mform.zbinfo_obj.zhaobiaoType == "公开招标")
                {
                    w.WriteAttributeString("ZhaoBiaoType", "G");
                }
                else
                {
                    w.WriteAttributeString("ZhaoBiaoType", "Q");
                }
               
                // Two template names map to their codes, and every other value, including an empty
                // one, becomes "Yqzdj".
                if (Mform.zbinfo_obj.FabenBianhao == "公开招标综合范本")
                {
                    w.WriteAttributeString("FabenBianhao", "Gkzh");
                }
                else if (Mform.zbinfo_obj.FabenBianhao == "邀请招标综合范本")
                {
                    w.WriteAttributeString("FabenBianhao", "Yqzh");
                }
                else
                {
                    w.WriteAttributeString("FabenBianhao", "Yqzdj");
                }

                w.WriteAttributeString("BZR", Mform.zbinfo_obj.BZR);
                // The stored index selects a code from the fixed table. int.Parse throws out of
                // the method on a null or non-numeric value, and a negative index throws when the
                // array is read. Indexes 0 to 19 are written; 20 or more only adds a row and
                // leaves out the attribute.
                string strindex = Mform.datalib.GetStringFromKey("BZR_ZhiCheng_Index");
                string[] zhichengarray = { "101", "102", "103", "104", "201", "202", "203", "301", "302", "401", "402", "501", "502", "601", "602", "701", "702", "703", "801", "901" };
                int iindex = int.Parse(strindex);
                if (iindex < zhichengarray.Length)
                    w.WriteAttributeString("BZR_ZhiCheng", zhichengarray[iindex]);
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人职称", "未知格式.", "BZR_ZhiCheng", false);
                    Log.WriteLog("Error", "编制人职称未知格式");
                    bRet = false;
                }
                // An unrecognised qualification adds a row and leaves out the attribute, but it
                // does not mark the run failed.
                if (Mform.zbinfo_obj.BZR_ZhuCeZiGe == "无职称")
                {
                    w.WriteAttributeString("BZR_ZhuCeZiGe", "00");
                }
                else if (Mform.zbinfo_obj.BZR_ZhuCeZiGe == "注册造价师")
                {
                    w.WriteAttributeString("BZR_ZhuCeZiGe", "01");
                }
                else if (Mform.zbinfo_obj.BZR_ZhuCeZiGe == "造价员")
                {
                    w.WriteAttributeString("BZR_ZhuCeZiGe", "02");
                }
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人资格", "未能识别", "BZR_ZhuCeZiGe", false);
                }
                w.WriteAttributeString("BZR_ShangGangZheng", Mform.zbinfo_obj.BZR_ShangGangZheng);
                w.WriteAttributeString("ZBFile_fee", Mform.zbinfo_obj.ZBFile_fee.ToString());
                w.WriteAttributeString("JieMiEnd_Minute", Mform.zbinfo_obj.JeMiEnd_Minute.ToString());
                if (Mform.zbinfo_obj.IsZhengFuTouZi == 1)
                {
                    w.WriteAttributeString("IsZhengFuTouZi", "1");
                }
                else
                {
                    w.WriteAttributeString("IsZhengFuTouZi", "0");
                }

                if (Mform.zbinfo_obj.IsAllZhengFuTouzi == 1)
                {
                    w.WriteAttributeString("IsAllZhengFuTouzi", "1");
                }
                else
                {
                    w.WriteAttributeString("IsAllZhengFuTouzi", "0");
                }
                if (Mform.zbinfo_obj.IsUseYCPingBiao == 1)
                {
                    w.WriteAttributeString("IsUseYCPingBiao", "1");
                }
                else
                {
                    w.WriteAttributeString("IsUseYCPingBiao", "0");
                }
                // TouBiaoYouXiao is copied straight from datalib with no check. The same value is
                // written again further on as the PSBZ of the 投标有效期 entry.
                w.WriteAttributeString("TouBiaoYouXiao", Mform.datalib.GetStringFromKey("TouBiaoYouXiao"));
                string strend = Mform.zbinfo_obj.DYEndDate;
                if (!string.IsNullOrEmpty(strend))
                {
                    string[] strarray1 = strend.Split(' ');
                    strend = strarray1[1] + "T" + strarray1[3];
                }
                w.WriteAttributeString("DYEndDate", strend);
                if (Mform.zbinfo_obj.IsNeedPMDB == 1)
                {
                    w.WriteAttributeString("IsNeedPMDB", "1");
                }
                else
                {
                    w.WriteAttributeString("IsNeedPMDB", "0");
                }

                // DaoChangType is "1" only when kbry2 is "true". Every other case, including kbry3
                // being "true", writes "0".
                string DaoChangType1 = Mform.datalib.GetStringFromKey("kbry2");
                string DaoChangType2 = Mform.datalib.GetStringFromKey("kbry3");
                if (DaoChangType1 == "true")
                {
                    w.WriteAttributeString("DaoChangType", "1");
                }
                else if (DaoChangType2 == "true")
                {
                    w.WriteAttributeString("DaoChangType", "0");
                }
                else
                {
                    w.WriteAttributeString("DaoChangType", "0");
                }


                // Backup1 carries the K2TB text box content for PBBF 0 or 1 and is empty for any
                // other scoring method.
                if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                {
                    w.WriteAttributeString("Backup1", Mform.K2TB.Text);
                }
                else
                {
                    w.WriteAttributeString("Backup1", "");
                }

                // Backup2 takes the code of the first of ZFTZ, GYFZFTZ, FZFTZ and WGSRTZ that is
                // "true", giving 1 to 4 in that order. When none is set, the attribute is left out
                // entirely.
                string isallowLHT = "0";
                if (Mform.datalib.GetStringFromKey("ZFTZ") == "true")
                {
                    isallowLHT = "1";
                }
                else if (Mform.datalib.GetStringFromKey("GYFZFTZ") == "true")
                {
                    isallowLHT = "2";
                }
                else if (Mform.datalib.GetStringFromKey("FZFTZ") == "true")
                {
                    isallowLHT = "3";
                }
                else if (Mform.datalib.GetStringFromKey("WGSRTZ") == "true")
                {
                    isallowLHT = "4";
                }
                if (isallowLHT != "0")
                {
                    w.WriteAttributeString("Backup2", isallowLHT);
                }
                // Backup3 defaults to "1". It becomes "0" only for PBBF 2, 3, 5 or 6 when the
                // xysgzzsj cell reads "不需要".
                string xhzd = "1";
                if (Mform.zbinfo_obj.PBBF == 2 || Mform.zbinfo_obj.PBBF == 3 || Mform.zbinfo_obj.PBBF == 5 || Mform.zbinfo_obj.PBBF == 6)
                {
                    if (Mform.PBBFTable.GetCellString("xysgzzsj") == "不需要") xhzd = "0";

                }
                w.WriteAttributeString("Backup3", xhzd);
                w.WriteAttributeString("Backup4", Mform.datalib.GetStringFromKey("Backup4"));

                string xhfzzmstr = Mform.datalib.GetStringFromKey("xhfzzm");

                // isxhfzzm needs both IsAllowZGYS equal to 1 and the xhfzzm key set to "true". The
                // same flag later decides whether the 行贿犯罪档案查询证明 review row is written.
                int isxhfzzm = 0;
                if (Mform.zbinfo_obj.IsAllowZGYS == 1 && xhfzzmstr == "true")
                {
                    isxhfzzm = 1;
                }
                else
                {
                    isxhfzzm = 0;
                }
                w.WriteAttributeString("Backup5", isxhfzzm.ToString());
                // Backup6 is "1" only for PBBF 4 or 7. This is the last BiaoShu attribute, because
                // the child nodes start right after it.
                if(Mform.zbinfo_obj.PBBF == 4|| Mform.zbinfo_obj.PBBF == 7)
                { w.WriteAttributeString("Backup6", "1"); }
                else { w.WriteAttributeString("Backup6", "0"); }

                // XMIndex numbers every ZBFile entry written in sequence, and it is also the
                // suffix used to rename copies in temp. It goes up only after a file has actually
                // been included, and the drawing section below continues the same count.
                int XMIndex = 0;
                //评标办法
                string xmlfilename = Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml";
                // The scoring settings are copied from PBBFSet.xml in the same way as the bill:
                // read forward to PFMethod and copy that subtree into BiaoShu. A missing file or
                // element is reported.
                if (File.Exists(xmlfilename))
                {
                    XmlTextReader reader = new XmlTextReader(xmlfilename);
                    reader.XmlResolver = null;
                    bool b = false;
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "PFMethod")
                        {
                            b = true;
                            break;
                        }
                    }
                    if (b)
                    {
                        w.WriteNode(reader, false);
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "评标办法", "", "评标办法xml文件格式不正确找不到PFMethod元素。", "", false);
                        Log.WriteLog("Error", "评标办法xml文件格式不正确找不到PFMethod元素");
                        bRet = false;
                    }
                    reader.Close();
                }
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "评标办法", "", "未能找到评标办法的文件", "", false);
                    Log.WriteLog("Error", "未能找到评标办法相关设置文件！");
                    bRet = false;
                }

                // The shortlist settings are copied from ZBINFO.xml in the same pattern, using the
                // ZBInfo element.
                string xmlfilename2 = Mform.CurrentPjInfo.SavePath + "\\ZBINFO.xml";
                if (File.Exists(xmlfilename2))
                {
                    XmlTextReader reader = new XmlTextReader(xmlfilename2);
                    reader.XmlResolver = null;
                    bool b = false;
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "ZBInfo")
                        {
                            b = true;
                            break;
                        }
                    }
                    if (b)
                    {
                        w.WriteNode(reader, false);
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "评标入围", "", "评标入围Xml文件格式不正确找不到ZBInfo元素。", "", false);
                        Log.WriteLog("Error", "评标入围Xml文件格式不正确找不到ZBInfo元素");
                        bRet = false;
                    }
                    reader.Close();
                }
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "评标入围", "", "未能找到评标入围的文件", "", false);
                    Log.WriteLog("Error", "未能找到评标办法相关设置文件！");
                    bRet = false;
                }

                //招标文件
                w.WriteStartElement("ZBFileTender");

                // temp is emptied on every run, either by deleting it recursively and creating it
                // again, or by creating it when missing. Files left from an earlier build are
                // therefore not packed by MakeTotal. If the delete fails, the run is reported
                // failed and the copies below go into the old folder.
                string TempStr =  Mform.CurrentPjInfo.SavePath+"\\temp";

                if (!Directory.Exists(TempStr))
                {
                    Directory.CreateDirectory(TempStr);
                }
               else
                {
                    try
                    {
                        Directory.Delete(TempStr, true);
                        Directory.CreateDirectory(TempStr);
                    }
                    catch (Exception e1)
                    {
                        CheckZB.ShowResult(CheckResultTable, "招标文件附件", "", e1.Message, "", false);
                        Log.WriteLog("Error", "Directory.Delete:" + e1.Message);
                        bRet = false;
                    }
                }

                //招标文件标书PDF


          
                string docname = Mform.datalib.GetStringFromKey("招标文件标书PDF");
                string fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;
               
                // A missing key gives a null docname, and the path then ends with the folder name.
                // File.Exists is false for a folder, so that case also falls into the missing-file
                // branch.
                if (docname != null && File.Exists(fullname))
                {
                    w.WriteStartElement("ZBFile");
                    w.WriteAttributeString("Xh", XMIndex.ToString());
                    w.WriteAttributeString("FileName", Path.GetFileName(fullname)); //文件名
                    w.WriteAttributeString("FileLx", "1"); //0-软文件,1-印刷文件1
                    w.WriteAttributeString("TenderLx", "1"); //文件编码 0-'xxxx'
                    string fullname1 = Path.GetFileName(fullname);
                    // The file was already found above, so the suffix is always added here. For
                    // example, book.pdf with XMIndex 0 is written as TenderName book0.pdf and
                    // copied to temp under that name, while FileName keeps book.pdf.
                    if (File.Exists(fullname)) fullname1 = Path.GetFileNameWithoutExtension(fullname) + XMIndex.ToString() + Path.GetExtension(fullname);

                    string fullname3 = TempStr +"\\"+ fullname1;
           
                    w.WriteAttributeString("TenderName", fullname1);
                    // A stale copy with the target name is deleted first. The copy below
                    // overwrites in any case, so a failed delete is reported and the copy is still
                    // attempted.
                    if(File.Exists(fullname3))
                    {
                        try
                        {
                            File.Delete(fullname3);
                        }
                        catch (Exception e1)
                        {
                            CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF文件", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                            Log.WriteLog("Error", "File.Delete:" + e1.Message);
                            bRet = false;
                        }
                    }
                   

                    //验证签章
                    if(!checksignal)
                    {
                        try
                        {
                            string strret = CheckZB.CheckSignature(Mform.PDFReader, 1, fullname);
                            if (strret != "")
                            {
                                CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF", "签章验证", strret, "", false);
                                Log.WriteLog("Error", "招标文件标书PDF"+strret);
                                bRet = false;
                            }
                            else
                            {
                                CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF", "签章验证", "通过。", "", true);
                            }
                        }
                        catch (Exception)
                        {
                            CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF", "签章验证", "未能进行签章验证！", "", false);
                            Log.WriteLog("Error", "未能进行签章验证！");
                            bRet = false;
                        }
                    }
                    try
                    {
                        File.Copy(fullname, fullname3, true);
                    }
                    catch (Exception e1)
                    {
                        CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF文件", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                        Log.WriteLog("Error", "File.Copy:" + e1.Message);
                        bRet = false;
                    }

                    XMIndex++;
                   
                    w.WriteEndElement();
                }
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "招标文件标书PDF文件", "", "不存在对应的PDF文件" + docname, "", false);
                    Log.WriteLog("Error", "不存在对应的PDF文件" + docname);
                    bRet = false;
                }


                //工程量清单

                docname = Mform.datalib.GetStringFromKey("工程量清单PDF");
              fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;
               
                if (docname != null && File.Exists(fullname))
                {
                    w.WriteStartElement("ZBFile");
                    w.WriteAttributeString("Xh", XMIndex.ToString());
                    w.WriteAttributeString("FileName", Path.GetFileName(fullname)); //文件名
                    w.WriteAttributeString("FileLx", "1"); //0-软文件,1-印刷文件1
                    // The tender PDF, bill PDF and bond letter use TenderLx codes 1, 2 and 9.
                    // Answer documents use 4.
                    w.WriteAttributeString("TenderLx", "2"); //文件编码 0-'xxxx'
                    string fullname1 = Path.GetFileName(fullname);
                    // As with the tender PDF, the index suffix is always added. With the tender
                    // PDF present, the bill is usually copied as name1.pdf.
                    if (File.Exists(fullname)) fullname1 = Path.GetFileNameWithoutExtension(fullname) + XMIndex.ToString() + Path.GetExtension(fullname);
                    w.WriteAttributeString("TenderName", fullname1);
                    string fullname3 = TempStr +"\\"+ fullname1;
                    if(File.Exists(fullname3))
                    {
                        try
                        {
                            File.Delete(fullname3);
                        }
                        catch (Exception e1)
                        {
                            CheckZB.ShowResult(CheckResultTable, "工程量清单PDF", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                            Log.WriteLog("Error", "File.Delete:" + e1.Message);
                            bRet = false;
                        }
                    }
                    try
                    {
                        File.Copy(fullname, fullname3, true);
                    }
                    catch (Exception e1)
                    {
                        CheckZB.ShowResult(CheckResultTable, "工程量清单PDF", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                        Log.WriteLog("Error", "File.Copy:" + e1.Message);
                        bRet = false;
                    }


                    XMIndex++;
                   
                    w.WriteEndElement();
                }
                else
                {
                    // A missing bill PDF adds a row and marks the run failed, without a log entry.
                    CheckZB.ShowResult(CheckResultTable, "工程量清单PDF", "", "缺少！", "", false);
                    bRet = false;
                }

                //委托书PDF

                if (Mform.zbinfo_obj.IsWeiTuo == 1)
                {
                    docname = Mform.datalib.GetStringFromKey("保证金委托书PDF");
                  fullname = Mform.CurrentPjInfo.SavePath + "\\签章文件\\" + docname;

                    if (docname != null && File.Exists(fullname))
                    {
                        w.WriteStartElement("ZBFile");
                        w.WriteAttributeString("Xh", XMIndex.ToString());
                        w.WriteAttributeString("FileName", Path.GetFileName(fullname)); //文件名
                        w.WriteAttributeString("FileLx", "1"); //0-软文件,1-印刷文件1
                        w.WriteAttributeString("TenderLx", "9"); //文件编码 0-'xxxx'

                        string fullname1 = Path.GetFileName(fullname);
                        if (File.Exists(fullname)) fullname1 = Path.GetFileNameWithoutExtension(fullname) + XMIndex.ToString() + Path.GetExtension(fullname);

                        w.WriteAttributeString("TenderName", fullname1);

                        string fullname3 = TempStr + "\\" + fullname1; 

                        if(File.Exists(fullname3))
                        {
                            try
                            {
                                File.Delete(fullname3);
                            }
                            catch (Exception e1)
                            {
                                CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                                Log.WriteLog("Error", "File.Delete:" + e1.Message);
                                bRet = false;
                            }
                        }
                       

                        //验证签章
                        if (!checksignal)
                        {
                            try
                            {
                                string strret = CheckZB.CheckSignature(Mform.PDFReader, 1, fullname);
                                if (strret != "")
                                {
                                    CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "签章验证", strret, "", false);
                                    Log.WriteLog("Error", "保证金委托书PDF" + strret);
                                    bRet = false;
                                }
                                else
                                {
                                    CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "签章验证", "通过。", "", true);
                                }
                            }
                            catch (Exception)
                            {
                                CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "签章验证", "未能进行签章验证！", "", false);
                                Log.WriteLog("Error", "未能进行签章验证！");
                                bRet = false;
                            }
                        }
                       
                        try
                        {
                            File.Copy(fullname, fullname3, true);
                        }
                        catch (Exception e1)
                        {
                            CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "", "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                            Log.WriteLog("Error", "File.Copy:" + e1.Message);
                            bRet = false;
                        }
                        XMIndex++;
                        
                        w.WriteEndElement();
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "保证金委托书PDF", "", "缺少！", "", false);
                        bRet = false;
                    }
                }
                //答疑文件
                
                List<string> strlist = new List<string>();
                docname = Mform.datalib.GetStringFromKey("当前答疑文件PDF");
                if (docname != null)
                {
                    docname = Mform.CurrentPjInfo.SavePath + "\\答疑文件\\" + docname;
                    strlist.Add(docname);
                }
                string docname1 = Mform.datalib.GetStringFromKey("以往答疑文件PDF");
                if (docname1 != null)
                {
                    string[] strlist1 = docname1.Split(new string[] { "," }, StringSplitOptions.None);
                    for (int k = 0; k < strlist1.Length; k++)
                    {
                        if (!string.IsNullOrEmpty(strlist1[k]))
                        {
                            strlist.Add(Mform.CurrentPjInfo.SavePath + "\\答疑文件\\" + Path.GetFileName(strlist1[k]));
                        }
                    }
                }


                for (int i = 0; i < strlist.Count; i++)
                {
                    w.WriteStartElement("ZBFile");
                    w.WriteAttributeString("Xh", XMIndex.ToString());
                    w.WriteAttributeString("FileName", Path.GetFileName(strlist[i])); //文件名
                    // The extension is compared in lowercase, so .PDF also counts as a printed
                    // file (1). Every other extension is written as 2.
                    if (Path.GetExtension(strlist[i]).ToLower() == ".pdf")
                    {
                        w.WriteAttributeString("FileLx", "1"); //0-软文件,1-印刷文件1
                    }
                    else
                    {
                        w.WriteAttributeString("FileLx", "2"); //0-软文件,1-印刷文件 2-word文件
                    }

                    w.WriteAttributeString("TenderLx", "4"); //文件类型：1-工程量清单PDF,2-招标图纸PDF,3 -招标图纸AutoCAD,4-答疑文件 5-修改文件 0-其他

                    string fullname3 = TempStr + "\\" + Path.GetFileName(strlist[i]);

                    string filename1 = Path.GetFileName(strlist[i]);
                    // Unlike the PDFs above, an answer document is renamed only when temp already
                    // holds a file with the same name. For example, q.pdf with XMIndex 3 becomes
                    // q3.pdf when q.pdf is already there.
                    if (File.Exists(fullname3)) filename1 = Path.GetFileNameWithoutExtension(strlist[i]) + XMIndex.ToString() + Path.GetExtension(strlist[i]);

                    w.WriteAttributeString("TenderName", filename1); 
                    if (File.Exists(TempStr + "\\" + filename1))
                    {
                        try
                        {
                            File.Delete(TempStr + "\\" + filename1);
                        }
                        catch (Exception e1)
                        {
                            CheckZB.ShowResult(CheckResultTable, "答疑文件", filename1, "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                            Log.WriteLog("Error", "File.Delete:" + e1.Message);
                            bRet = false;
                        }
                    }
                    // A missing source file still leaves its ZBFile element in the XML. It is
                    // reported, and XMIndex is not increased.
                    if (File.Exists(strlist[i]))
                    {
                        try
                        {
                            File.Copy(strlist[i], TempStr + "\\" + filename1, true);
                        }
                        catch (Exception e1)
                        {
                            CheckZB.ShowResult(CheckResultTable, "答疑文件", filename1, "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                            Log.WriteLog("Error", "File.Copy:" + e1.Message);
                            bRet = false;
                        }
                       
                        XMIndex++;
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "答疑文件", "", strlist[i] + " 不存在", "", false);
                        Log.WriteLog("Error", strlist[i] + " 不存在");
                        bRet = false;
                    }
                    w.WriteEndElement();
                }
                // Closes ZBFileTender. ZBFileCAD is always written next, even when it stays empty.
                w.WriteEndElement();

                //图纸
                string dwgname = Mform.CurrentPjInfo.SavePath + "\\图纸";
                w.WriteStartElement("ZBFileCAD");
                // Drawings are read only when bsupplyTuZhi is set and the 图纸 folder exists. Each
                // subfolder becomes a CADMuLu element and each file directly inside it becomes a
                // CADFile; deeper folders are not scanned.
                if (Mform.zbinfo_obj.bsupplyTuZhi && Directory.Exists(dwgname))
                {
                    string[] dirInfo = Directory.GetDirectories(dwgname);
                    for (int j = 0; j < dirInfo.Length; j++)
                    {
                        string s = dirInfo[j];
                        DirectoryInfo fileInfo1 = new DirectoryInfo(s);


                        // Hidden or system folders are skipped. Xh uses the position among all
                        // subfolders, so a skipped folder leaves a gap in the numbering.
                        if (!((fileInfo1.Attributes & FileAttributes.System) == FileAttributes.System ||
                                   (fileInfo1.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden))
                        {
                            w.WriteStartElement("CADMuLu");
                            w.WriteAttributeString("Xh", j.ToString());
                            w.WriteAttributeString("MuLuName", fileInfo1.Name);
                            // k counts only the files that are included, so the NO values of the
                            // visible files run 0, 1, 2 without gaps.
                            int k = 0;
                            string[] files1 = Directory.GetFiles(s);
                            for (int i = 0; i < files1.Length; i++)
                            {
                                FileInfo fileInfo = new FileInfo(files1[i]);
                                if (
                                    !((fileInfo.Attributes & FileAttributes.System) == FileAttributes.System ||
                                    (fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden))
                                {
                                    string filepath1 = files1[i];
                                    w.WriteStartElement("CADFile");
                                    w.WriteAttributeString("NO", k.ToString());
                                    w.WriteAttributeString("CADFileName", Path.GetFileName(filepath1)); //文件名
                                    w.WriteAttributeString("CADFileLx", "2"); //0-软文件,1-印刷文件1
                                    w.WriteAttributeString("CADTenderLx", "3"); //文件编码 0-'xxxx'

                                    string fullname3 = Mform.CurrentPjInfo.SavePath + "\\temp\\" + Path.GetFileName(filepath1);

                                    string filename1 = Path.GetFileName(filepath1);
                                    // On a name clash the copy gets the current XMIndex and the
                                    // extension .dwg, whatever the original extension was. For
                                    // example, plan.dxf with XMIndex 5 becomes plan5.dwg.
                                    if (File.Exists(fullname3)) filename1 = Path.GetFileNameWithoutExtension(filepath1) + XMIndex.ToString() + ".dwg";


                                    w.WriteAttributeString("CADTenderName", filename1);
                                    if (File.Exists(Mform.CurrentPjInfo.SavePath+ "\\temp\\" + filename1)) 
                                    {
                                        try
                                        {
                                            File.Delete(Mform.CurrentPjInfo.SavePath + "\\temp\\" + filename1);
                                        }
                                        catch (Exception e1)
                                        {
                                            CheckZB.ShowResult(CheckResultTable, "图纸", filename1, "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                                            Log.WriteLog("Error", "File.Delete:" + e1.Message);
                                            bRet = false;
                                        }
                                    }
                                        
                                    if (File.Exists(filepath1))
                                    {
                                        try
                                        {
                                            File.Copy(filepath1, Mform.CurrentPjInfo.SavePath + "\\temp\\" + filename1, true);
                                        }
                                        catch (Exception e1)
                                        {
                                            CheckZB.ShowResult(CheckResultTable, "图纸", filename1, "无法添加到压缩包，关闭程序后重新打开，" + e1.Message, "", false);
                                            Log.WriteLog("Error", "File.Copy:" + e1.Message);
                                            bRet = false;
                                        }
                                        XMIndex++;
                                    }
                                    else
                                    {
                                        CheckZB.ShowResult(CheckResultTable, "工程量清单PDF", "", strlist[0] + " 不存在", "", false);
                                        Log.WriteLog("Error", filepath1 + " 不存在");
                                        bRet = false;
                                    }

                                    w.WriteEndElement();
                                    k++;
                                }
                            }
                            w.WriteEndElement();
                        }
                    }
            }
                w.WriteEndElement();
                //项目
                w.WriteStartElement("XMGLJG");

                // Both children of XMGLJG are always written. With IsAllowZGYS equal to 1 they
                // take values from row 1 of ZGPSTable, read by column number; otherwise they get
                // empty text and "0", so the element shape stays the same.
                if (Mform.zbinfo_obj.IsAllowZGYS ==1)
                {
                    w.WriteStartElement("XMGLJGZC");
                    string xmgljgyaoqiu = Mform.ZGPSTable.GetCellString(1, 3);
                    w.WriteAttributeString("CLYQ", xmgljgyaoqiu);
                    w.WriteAttributeString("ZXKCL", "0");
                    int ShengFenZhengIndex = Mform.ZGPSTable.GetListBoxSelId(1, 4);
                    w.WriteAttributeString("TBRKCL", ShengFenZhengIndex.ToString());
                    string qitaxiangmu = Mform.ZGPSTable.GetCellString(1, 5);
                    w.WriteAttributeString("QTCLMC", qitaxiangmu);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement("XMGLJGZC");
                    w.WriteAttributeString("CLYQ", "");
                    w.WriteAttributeString("ZXKCL", "0");
                    w.WriteAttributeString("TBRKCL", "0");
                    w.WriteAttributeString("QTCLMC", "");
                    w.WriteEndElement();
                }
                if (Mform.zbinfo_obj.IsAllowZGYS == 1)
                {
                    w.WriteStartElement("XMJLZG");
                    string xmjlzgyaoqiu = Mform.ZGPSTable.GetCellString(1, 7);
                    w.WriteAttributeString("CLYQ", xmjlzgyaoqiu);
                    int zhuceshixuexin = Mform.ZGPSTable.GetListBoxSelId(1, 8);
                    w.WriteAttributeString("ZXKCL", zhuceshixuexin.ToString());
                    int ShengFenZhengIndex = Mform.ZGPSTable.GetListBoxSelId(1, 9);
                    w.WriteAttributeString("TBRKCL", ShengFenZhengIndex.ToString());
                    string qitaxiangmu = Mform.ZGPSTable.GetCellString(1, 12);
                    w.WriteAttributeString("QTCLMC", qitaxiangmu);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement("XMJLZG");
                    w.WriteAttributeString("CLYQ", "");
                    w.WriteAttributeString("ZXKCL", "0");
                    w.WriteAttributeString("TBRKCL", "0");
                    w.WriteAttributeString("QTCLMC", "");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                //资格后审
                if (Mform.ZGPSTable.GetCellString(1, 1) == "后审")
                {
                    w.WriteStartElement("ZGHSPS");
                    if (Mform.zbinfo_obj.IsAllowZGYS == 1)
                    {
                        w.WriteStartElement("ZiZhi");
                        string zhizhi1 = Mform.ZGPSTable.GetCellString(1, 14);
                        w.WriteAttributeString("CLYQ", zhizhi1);
                        int jingzhengType = Mform.ZGPSTable.GetListBoxSelId(1, 15);
                        w.WriteAttributeString("ZXKCL", jingzhengType.ToString());
                        w.WriteAttributeString("TBRKCL", "0");
                        w.WriteEndElement();
                    }
                    else
                    {
                        w.WriteStartElement("ZiZhi");
                        w.WriteAttributeString("CLYQ", "");
                        w.WriteAttributeString("ZXKCL", "0");
                        w.WriteAttributeString("TBRKCL", "0");
                        w.WriteEndElement();
                    }
                    if (Mform.zbinfo_obj.IsAllowZGYS == 1)
                    {
                        w.WriteStartElement("YeJi");
                        string yeji1 = Mform.ZGPSTable.GetCellString(1, 17);
                        w.WriteAttributeString("LSXMYQ", yeji1);
                        string yeji2 = Mform.ZGPSTable.GetCellString(1, 18);
                        w.WriteAttributeString("NFYQ", yeji2);
                        int index = Mform.ZGPSTable.GetListBoxSelId(1, 19);
                        w.WriteAttributeString("ZXKCL", index.ToString());
                        string yejiqita = Mform.ZGPSTable.GetCellString(1, 20);
                        w.WriteAttributeString("TBRKCL", !string.IsNullOrEmpty(yejiqita) ? "1" : "0");
                        w.WriteAttributeString("QTCLMC", yejiqita);
                        w.WriteEndElement();
                    }
                    else
                    {
                        w.WriteStartElement("YeJi");
                        w.WriteAttributeString("LSXMYQ", "");
                        w.WriteAttributeString("NFYQ", "");
                        w.WriteAttributeString("ZXKCL", "0");
                        w.WriteAttributeString("TBRKCL", "0");
                        w.WriteAttributeString("QTCLMC", "");
                        w.WriteEndElement();
                    }

                    string CaiWuCB = Mform.datalib.GetStringFromKey("CaiWuCB");
                    // CaiWu is filled only when IsAllowZGYS is 1 and the CaiWuCB key is "true".
                    // XinYu and QTYQ below use their own keys in the same way.
                    if (Mform.zbinfo_obj.IsAllowZGYS == 1 && CaiWuCB == "true")
                    {
                        w.WriteStartElement("CaiWu");
                        Mform.ZGPSTable.GetCellString(1, 22);
                        string caiwu2 = Mform.ZGPSTable.GetCellString(1, 23);
                        w.WriteAttributeString("NFYQ", caiwu2);
                        w.WriteAttributeString("ZXKCL", "0");
                        int index = Mform.ZGPSTable.GetListBoxSelId(1, 24);
                        w.WriteAttributeString("TBRKCL", index.ToString());
                        w.WriteEndElement();
                    }
                    else
                    {
                        w.WriteStartElement("CaiWu");
                        w.WriteAttributeString("NFYQ", "");
                        w.WriteAttributeString("ZXKCL", "0");
                        w.WriteAttributeString("TBRKCL", "0");
                        w.WriteEndElement();
                    }

                    string XinYuCB = Mform.datalib.GetStringFromKey("XinYuCB");
                    if (Mform.zbinfo_obj.IsAllowZGYS == 1 && XinYuCB == "true")
                    {
                        w.WriteStartElement("XinYu");
                        string xinyu1 = Mform.ZGPSTable.GetCellString(1, 26);
                        w.WriteAttributeString("YQNR", xinyu1);
                        string xinyu2 = Mform.ZGPSTable.GetCellString(1, 26);
                        w.WriteAttributeString("CLYQ", xinyu2);
                        string zxkcl = Mform.ZGPSTable.GetCellString(1, 29);
                        w.WriteAttributeString("ZXKCL", zxkcl);
                        string tbrkcl1 = Mform.ZGPSTable.GetCellString(1, 28);
                        string tbrkcl2 = Mform.ZGPSTable.GetCellString(1, 30);
                        // TBRKCL joins two cells with a comma, so "x" and "y" give "x,y", and two
                        // empty cells give ",".
                        w.WriteAttributeString("TBRKCL", tbrkcl1 + "," + tbrkcl2);
                        w.WriteEndElement();
                    }
                    else
                    {
                        w.WriteStartElement("XinYu");
                        w.WriteAttributeString("YQNR", "");
                        w.WriteAttributeString("CLYQ", "");
                        w.WriteAttributeString("ZXKCL", "");
                        w.WriteAttributeString("TBRKCL", "");
                        w.WriteEndElement();
                    }

                    string Qitayaoqiu = Mform.datalib.GetStringFromKey("QTYQCB");
                    if (Mform.zbinfo_obj.IsAllowZGYS == 1 && Qitayaoqiu == "true")
                    {
                        w.WriteStartElement("QTYQ");
                        string qitashuoming = Mform.ZGPSTable.GetCellString(1, 32);
                        string qitaneirong = Mform.ZGPSTable.GetCellString(1, 33);
                        w.WriteAttributeString("YQNR", qitaneirong);
                        string qitaxinyong = Mform.ZGPSTable.GetCellString(1, 34);
                        w.WriteAttributeString("CLYQ", qitashuoming);
                        w.WriteAttributeString("ZXKCL", "");
                        w.WriteAttributeString("TBRKCL", qitaneirong + "," + qitaxinyong);
                        w.WriteEndElement();
                    }
                    else
                    {
                        w.WriteStartElement("QTYQ");
                        w.WriteAttributeString("YQNR", "");
                        w.WriteAttributeString("CLYQ", "");
                        w.WriteAttributeString("ZXKCL", "");
                        w.WriteAttributeString("TBRKCL", "");
                        w.WriteEndElement();
                    }

                    //营业执照
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "营业执照");
                    w.WriteAttributeString("PSBZ", "具备有效的营业执照");
                    w.WriteAttributeString("PSYSType", "1");
                    w.WriteEndElement();

                    //安全生产许可证
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "安全生产许可证");
                    w.WriteAttributeString("PSBZ", "具备有效的安全生产许可证");
                    w.WriteAttributeString("PSYSType", "2");
                    w.WriteEndElement();

                    //信用手册
                    if (Mform.zbinfo_obj.PBBF == 2 || Mform.zbinfo_obj.PBBF == 3 || Mform.zbinfo_obj.PBBF == 4)
                    {
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "信用手册");
                        w.WriteAttributeString("PSBZ", "具备有效的信用手册");
                        w.WriteAttributeString("PSYSType", "10");
                        w.WriteEndElement();
                    }

                    //资质等级要求
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "资质等级");
                    w.WriteAttributeString("PSBZ", Mform.ZGPSTable.GetCellString(1, 14));
                    w.WriteAttributeString("PSYSType", "3");
                    w.WriteEndElement();
                    //财务状况
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "财务状况");
                    w.WriteAttributeString("PSBZ", "");
                    w.WriteAttributeString("PSYSType", "4");
                    w.WriteEndElement();
                    //类似项目业绩
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "类似项目业绩");
                    w.WriteAttributeString("PSBZ", Mform.ZGPSTable.GetCellString(1, 17));
                    w.WriteAttributeString("PSYSType", "5");
                    w.WriteEndElement();
                    //信誉
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "信誉");
                    w.WriteAttributeString("PSBZ", "");
                    w.WriteAttributeString("PSYSType", "6");
                    w.WriteEndElement();
                    //项目经理（建造师）
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "项目经理（建造师）");
                    w.WriteAttributeString("PSBZ", Mform.ZGPSTable.GetCellString(1, 7));
                    w.WriteAttributeString("PSYSType", "7");
                    w.WriteEndElement();
                    //其他要求
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "其他要求");
                    w.WriteAttributeString("PSBZ", "");
                    w.WriteAttributeString("PSYSType", "8");
                    w.WriteEndElement();
                    //联合体投标者
                    w.WriteStartElement("ZGPSBZ");
                    w.WriteAttributeString("PSYS", "联合体投标人");
                    w.WriteAttributeString("PSBZ", Mform.ZBinfoTable.GetCellString("PSYQ9"));
                    w.WriteAttributeString("PSYSType", "9");
                    w.WriteEndElement();

                    if (Mform.zbinfo_obj.PBBF == 2 || Mform.zbinfo_obj.PBBF == 3 || Mform.zbinfo_obj.PBBF == 4)
                    {
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "投标人资格必要条件审查");
                        w.WriteAttributeString("PSBZ", "不满足第一章“投标人须知”第1.4.3项规定的任一项必要条件");
                        w.WriteAttributeString("PSYSType", "11");
                        w.WriteEndElement();

                        //投标人资格其他条件审查
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "其他禁止性情形审查");
                        w.WriteAttributeString("PSBZ", "不满足第一章“投标人须知”第1.4.4项规定的任一项情形");
                        w.WriteAttributeString("PSYSType", "12");
                        w.WriteEndElement();

                        //投标人可选审查条件
                        string  yjyqnr = "";
                        if (Mform.datalib.GetStringFromKey("Yjyqqy") == "true")
                        {
                            yjyqnr += "企业：" + Mform.datalib.GetStringFromKey("Yjyqqynr");
                        } 
                        else
                        {
                            yjyqnr += "项目负责人：" + Mform.datalib.GetStringFromKey("Yjyqxmfzrnr");
                        }
                        if (Mform.datalib.GetStringFromKey("Yjyq1") == "true")
                        {
                            yjyqnr += "企业和拟派项目负责人近2年内因串通投标、弄虚作假、以他人名义投标、骗取中标、转包、违法分包等违法行为受到建设等有关部门行政处罚的；";
                        }

                        if (Mform.datalib.GetStringFromKey("Yjyq2") == "true")
                        {
                            yjyqnr += "企业近1年内曾有无正当理由放弃中标资格（不含项目负责人多投多中后放弃）、不与招标人订立合同、拒不提供履约担保情形的；";
                        }

                        if (Mform.datalib.GetStringFromKey("Yjyq3") == "true")
                        {
                            yjyqnr += "企业近三个月内因拖欠工人工资被项目所在地省、市、县（市、区）建设行政主管部门通报批评的；";
                        }
                        Mform.datalib.GetStringFromKey("Yjyq");
                        if (Mform.datalib.GetStringFromKey("Yjyq") == "true")
                        {
                            yjyqnr += "投标人或者拟派项目负责人近五年内在招标人之前的工程中的履约评价不合格的(履约评价不合格的名单应当在资格预审公告与招标公告中予以明示)。";
                        }

                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "资格审查可选条件");
                        w.WriteAttributeString("PSBZ",yjyqnr);
                        w.WriteAttributeString("PSYSType", "19");
                        w.WriteEndElement();

                        //企业或项目负责人红牌警示
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "企业或项目负责人红牌警示");
                        w.WriteAttributeString("PSBZ", "投标截止前没有受到红牌警示");
                        w.WriteAttributeString("PSYSType", "20");
                        w.WriteEndElement();

                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "企业或项目负责人黄牌情况");

                        // The yellow-card row has only two texts: Yjyq5 set to "true" picks the
                        // first, and anything else picks the second.
                        if (Mform.datalib.GetStringFromKey("Yjyq5") == "true")
                        {
                            w.WriteAttributeString("PSBZ", "投标截止前没有受到黄牌警示（以南京市公共资源交易中心网站公示信息为准)");
                        }
                        else
                        {
                            w.WriteAttributeString("PSBZ", "投标截止前受到黄牌警示");
                        }
                        w.WriteAttributeString("PSYSType", "21");
                        w.WriteEndElement();

                        //项目负责人的其他要求
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "项目负责人的其他要求");
                        w.WriteAttributeString("PSBZ", "详见招标文件第一章投标人须知前附表3");
                        w.WriteAttributeString("PSYSType", "22");
                        w.WriteEndElement();
                    }


                    if (Mform.zbinfo_obj.IsAllowZGYS == 1 && isxhfzzm == 1)
                    {
                        w.WriteStartElement("ZGPSBZ");
                        w.WriteAttributeString("PSYS", "行贿犯罪档案查询证明");
                        w.WriteAttributeString("PSBZ", "具备合法有效的《行贿犯罪档案查询证明》");
                        w.WriteAttributeString("PSYSType", "13");
                        w.WriteEndElement();
                    }

                    w.WriteEndElement();
                }

                //业绩优选后审
                w.WriteStartElement("YJYQPS");

                // Both branches write the same empty YeJi child, so YJYQPS looks the same whatever
                // IsAllowZGYS is.
                if (Mform.zbinfo_obj.IsAllowZGYS == 1)
                {
                    w.WriteStartElement("YeJi");
                    w.WriteAttributeString("LSXMYQ", "");
                    w.WriteAttributeString("NFYQ", "");
                    w.WriteAttributeString("ZXKCL", "0");
                    w.WriteAttributeString("TBRKCL", "0");

                    string strdesp = "";
                    w.WriteAttributeString("QTCLMC", strdesp);
                    w.WriteEndElement();
                }
                else
                {
                    w.WriteStartElement("YeJi");
                    w.WriteAttributeString("LSXMYQ", "");
                    w.WriteAttributeString("NFYQ", "");
                    w.WriteAttributeString("ZXKCL", "0");
                    w.WriteAttributeString("TBRKCL", "0");
                    w.WriteAttributeString("QTCLMC", "");
                    w.WriteEndElement();
                }

                w.WriteEndElement();
                //有要求的评审
                w.WriteStartElement("YYXPS");
                w.WriteAttributeString("PSYS", "投标内容");
                w.WriteAttributeString("PSBZ", Mform.zbinfo_obj.Zbfw);
                w.WriteAttributeString("PSYSType", "11");
                w.WriteEndElement();
                w.WriteStartElement("YYXPS");
                w.WriteAttributeString("PSYS", "工期");
                w.WriteAttributeString("PSBZ", Mform.zbinfo_obj.Jhgq.ToString());
                w.WriteAttributeString("PSYSType", "12");
                w.WriteEndElement();
                w.WriteStartElement("YYXPS");
                w.WriteAttributeString("PSYS", "工程质量");
                w.WriteAttributeString("PSBZ", Mform.zbinfo_obj.Zlyq);
                w.WriteAttributeString("PSYSType", "13");
                w.WriteEndElement();
                w.WriteStartElement("YYXPS");
                w.WriteAttributeString("PSYS", "投标有效期");
                w.WriteAttributeString("PSBZ",Mform.datalib.GetStringFromKey("TouBiaoYouXiao"));
                w.WriteAttributeString("PSYSType", "14");
                w.WriteEndElement();
                w.WriteStartElement("YYXPS");
                w.WriteAttributeString("PSYS", "投标保证金");
                w.WriteAttributeString("PSBZ", Mform.zbinfo_obj.BZJMoney.ToString());
                w.WriteAttributeString("PSYSType", "15");
                w.WriteEndElement();
                string kzjpstype = Mform.datalib.GetStringFromKey("KZJPSType");
                string kzjpsdetail = Mform.datalib.GetStringFromKey("KZJPSDetail");
                // For PBBF 0 or 1, the control-price review method decides two things: whether a
                // type 16 row is written, and the YES, NO and FF1 to FF3 flags in datalib. Each
                // named method sets YES and exactly one FF flag to true; any other value sets only
                // NO. For other PBBF values the flags are left as they were. They are saved only
                // if the method reaches its end.
                if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                {
                    if (kzjpstype == "评审方法一")
                    {
                        w.WriteStartElement("YYXPS");
                        w.WriteAttributeString("PSYS", "招标控制价评审");
                        w.WriteAttributeString("PSBZ", kzjpsdetail);
                        w.WriteAttributeString("PSYSType", "16");
                        w.WriteEndElement();

                        Mform.datalib.AddToDictionary("YES", "true","bool");
                        Mform.datalib.AddToDictionary("NO","false", "bool");
                        Mform.datalib.AddToDictionary("FF1","true", "bool");
                        Mform.datalib.AddToDictionary("FF2","false", "bool");
                        Mform.datalib.AddToDictionary("FF3","false", "bool");
                    }
                    else if (kzjpstype == "评审方法二")
                    {
                        w.WriteStartElement("YYXPS");
                        w.WriteAttributeString("PSYS", "招标控制价评审");
                        w.WriteAttributeString("PSBZ", kzjpsdetail);
                        w.WriteAttributeString("PSYSType", "16");
                        w.WriteEndElement();

                        Mform.datalib.AddToDictionary("YES", "true", "bool");
                        Mform.datalib.AddToDictionary("NO", "false", "bool");
                        Mform.datalib.AddToDictionary("FF1", "false", "bool");
                        Mform.datalib.AddToDictionary("FF2", "true", "bool");
                        Mform.datalib.AddToDictionary("FF3", "false", "bool");
                    }
                    else if (kzjpstype == "评审方法三")
                    {
                        w.WriteStartElement("YYXPS");
                        w.WriteAttributeString("PSYS", "招标控制价评审");
                        w.WriteAttributeString("PSBZ", kzjpsdetail);
                        w.WriteAttributeString("PSYSType", "16");
                        w.WriteEndElement();

                        Mform.datalib.AddToDictionary("YES", "true", "bool");
                        Mform.datalib.AddToDictionary("FF1", "false", "bool");
                        Mform.datalib.AddToDictionary("FF2", "false", "bool");
                        Mform.datalib.AddToDictionary("FF3", "true", "bool");
                        Mform.datalib.AddToDictionary("NO", "false", "bool");
                    }
                    else
                    {
                        Mform.datalib.AddToDictionary("YES", "false", "bool");
                        Mform.datalib.AddToDictionary("NO", "true", "bool");
                        Mform.datalib.AddToDictionary("FF1", "false", "bool");
                        Mform.datalib.AddToDictionary("FF2", "false", "bool");
                        Mform.datalib.AddToDictionary("FF3", "false", "bool");
                    }
                }

                //承诺书
                string chengnuoshuPath1 = Mform.CurrentPjInfo.SavePath + "\\承诺书PDF";
                // The folder is created when missing so that listing it cannot throw, and an empty
                // folder simply adds no CNS elements.
                if (!Directory.Exists(chengnuoshuPath1))
                {
                    Directory.CreateDirectory(chengnuoshuPath1);
                }
                string[] files = Directory.GetFiles(chengnuoshuPath1);

                // 300 is a multiple of 3, so every full block encodes to exactly 400 Base64
                // characters with no padding.
                Int32 blockSize = 300;//分块大小
                BinaryReader binaryReader;
                // tmpform tracks the commitment files, with its total bar set to the number of
                // files in the folder, including the ones skipped below.
                MessageForm tmpform = new MessageForm();
                tmpform.SetTotalProgressBarVisible(true);
                tmpform.SetTotalProgressBarMaxValue(files.Length);
                int m = 0;

                for (int i = 0; i < files.Length; i++)
                {
                    tmpform.SetTotalProgreeBarValue(i);
                    string pdfpath = files[i];
                    bool hasdoc = false;

                    if (Path.GetExtension(pdfpath).ToLower() != ".pdf")
                    {
                        continue;
                    }
                    // m counts only the .pdf files, so NO stays continuous. For example, a.txt
                    // then b.pdf gives b.pdf the NO value 1.
                    m++;
                    string docpath = chengnuoshuPath1 + "\\" + Path.GetFileNameWithoutExtension(pdfpath);
                    if (File.Exists(docpath + ".doc") || File.Exists(docpath + ".docx"))
                    {
                        hasdoc = true;
                    }

                    if (File.Exists(pdfpath))
                    {
                        w.WriteStartElement("CNS");
                        w.WriteAttributeString("NO", (m).ToString());
                        w.WriteAttributeString("CNSFileName", Path.GetFileName(pdfpath));

                        w.WriteStartElement("CNSContent");
                        // The file is opened for reading only and shares access with other
                        // processes, so a read-only PDF or one open elsewhere can still be read.
                        FileStream fileStream = new FileStream(pdfpath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        fileStream.Seek(0, SeekOrigin.End);
                        //文件读取指针移回开头
                        fileStream.Seek(0, SeekOrigin.Begin);
                        binaryReader = new BinaryReader(fileStream);
                        int bytesRead = 0;//实际读取字节数
                        Byte[] buffer1 = new Byte[blockSize];//块大小
                        do
                        {
                            // Blocks are read until a read returns fewer than 300 bytes. A
                            // 700-byte file is read as 300, 300 and 100 bytes. A 600-byte file
                            // ends with a read of 0 bytes, which is written as an empty chunk.
                            bytesRead = binaryReader.Read(buffer1, 0, blockSize);
                            w.WriteBase64(buffer1, 0, bytesRead);
                        } while (bytesRead >= blockSize);
                        // Closing the BinaryReader also closes its FileStream. That releases the
                        // file before the delete that may follow.
                        binaryReader.Close();
                        // When a .doc or .docx with the same base name sits beside the PDF, the
                        // PDF is deleted after it has been embedded. For example, c.pdf next to
                        // c.docx is removed.
                        if(hasdoc)
                        { File.Delete(pdfpath); }
                        w.WriteEndElement();

                        w.WriteEndElement();
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "承诺书", pdfpath, "不存在", "", false);
                        Log.WriteLog("Error", "承诺书：" + pdfpath + " 不存在");
                        bRet = false;
                    }

                    
                }
                tmpform.Close();
                tmpform.Dispose();
                // These two calls close BiaoShu and then the root XiangMuInfo, matching the two
                // elements still open at this point.
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
                w.Close();
                // Saves the datalib values, including the YES, NO and FF1 to FF3 flags set above.
                // This happens only when the whole write finished without an exception.
                Mform.datalib.SaveValueDictionary();
            }
            finally
            {
                // The writer is closed on every way out of the method, including an exception
                // part-way through the document. LeaveDistinct then releases the guard taken at
                // the start.
                if (w != null) w.Close();
                FuncLib.LeaveDistinct();
                Log.WriteLog("Message:", "CreateZBXml End------------------------------");
            }
            return bRet;
        }
    }
}
