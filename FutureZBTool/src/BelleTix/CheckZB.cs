/*
 * Checks a tender project and, when asked, regenerates its output files, reporting every check as
 * one row in a shared result grid. TestZbFile drives the run. It requires a CA lock device ID,
 * saves the project, runs CheckXmlInfo and the scoring and control-price checks, and in generate
 * mode builds the PDFs, rebuilds ZBContent.xml, validates it against an XSD through CheckXML, and
 * checks its scoring structure with CheckBiaoShu. Every check appends rows through ShowResult to
 * the grid held in the static CheckResultTable field, which has to be assigned before CheckXML's
 * validation callback fires. The static isok field carries schema errors from Eventcallback back
 * to CheckXML, so CheckXML resets it before each validation. CheckSignature is a separate helper
 * that compares the lock serial of each seal in a PDF with the lock currently plugged in.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using CzcTable;
using System.Xml.Schema;
namespace BelleTix
{
    /// <summary>
    /// All members are static, so every caller shares the grid reference and the schema flag
    /// declared below.
    /// </summary>
    class CheckZB
    {
        /// <summary>
        /// Null until TestZbFile or CheckXML assigns it. Eventcallback writes through this field
        /// rather than through a parameter, so CheckXML assigns it before validation starts.
        /// </summary>
        public static CzcTable.CzcTable CheckResultTable = null;
        /// <summary>
        /// Shared by CheckXML and Eventcallback: CheckXML sets it to true, and the callback clears
        /// it on any schema error. TestZbFile declares its own local isok, which hides this field
        /// inside that method.
        /// </summary>
        static bool isok = true;
        /// <summary>
        /// recreatePDF selects whether the PDFs and commitment files are rebuilt. checkFlag stops
        /// the run after the basic, scoring and control-price checks. saveFlag true skips the
        /// project save at the start. The return value is true only when every step run in the
        /// chosen mode passed. Any exception caught by the outer handler gives false.
        /// </summary>
        public static bool TestZbFile(ZBMainForm Mform, bool recreatePDF, bool checkFlag = false, bool saveFlag = false)
        {
            try
            {
                // Every check needs the CA lock. With no device ID, nothing is saved or validated
                // and the method returns false straight away.
                if (string.IsNullOrEmpty(Encryp.GetDeviceID()))
                {
                    // The failure is only logged and shown in a message box. No grid row is added,
                    // because the grid has not been cleared or selected yet at this point.
                    Log.WriteLog("Error:", "没有检测到CA加密锁，无法进行签章验证！");
                    MessageBox.Show("未检测到CA锁或插入多把CA锁，请确认同一台机器同时只能插入一把CA锁！如有疑问，请与示例科技公司联系！（QQ:10000001 10000002)");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception from the device ID lookup is treated the same as a missing lock:
                // the user is told, and the method returns false without saving anything.
                MessageBox.Show(ex.Message + ",重装交易中心驱动！");
                return false;
            }
            // Created outside the try block so that the finally block can always reach it to close
            // it.
            MessageForm f = new MessageForm();
            // This local hides the static field. XSD results reach it only through CheckXML's
            // return value.
            bool isok = true;
            try
            {
                // Unless the caller says the project is already saved, the project is saved first,
                // before any check reads the project files.
                if (!saveFlag)
                {
                    ProjectManagement.SaveRarProject(Mform, false);
                }
                // The error panel and check tab are shown before any check runs, so rows become
                // visible as they are appended.
                Mform.ErrorPanelVisiable(true);
                f.SetBackColor(Mform.backcolor);
                f.Text = Mform.datalib.GetStringFromKey("ProgressFormCaption");
                f.SetMessage("正在校验招标文件请稍候........");
                f.SetProgressBarVisible(true);
                f.SetProgressBarMaxValue(100);
                f.Show();
                // The current tab state is saved before the selection is switched to the check
                // tab.
                Mform.SaveMainTabState();
                // The check tab is added only when it is missing, so repeated runs do not add it a
                // second time.
                if (!Mform.MainTab.TabPages.Contains(Mform.CheckTab))
                {
                    Mform.MainTab.TabPages.Add(Mform.CheckTab);
                }
                Mform.MainTab.SelectedTab = Mform.CheckTab;
                // Stores the table in the static field, so ShowResult calls made from CheckXML and
                // Eventcallback write to the same grid.
                CheckResultTable = Mform.CheckResultTable;
                // Clears all earlier rows. Every check below appends rows through ShowResult.
                Mform.CheckResultTable.SetRows(0);

                // This is the only progress value set on this form, against the maximum of 100 set
                // above.
                f.SetProgreeBarValue(10);
                // Path of the economic bid file, built from the project folder and a name read
                // from the data library. When the file is missing, isok is cleared here but no row
                // is added for it. CheckXmlInfo reports only a null name.
                string strjingjibiaofile = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("ZBJingjibiaopath");
                if (!File.Exists(strjingjibiaofile))
                {
                    isok = false;
                }
                // The non-short-circuit & makes CheckXmlInfo and IsCanOutFromPBBF both run even
                // after an earlier failure, so each one still adds its rows to the grid.
                isok = isok & CheckXmlInfo(Mform, CheckResultTable);//基本检测
                isok = isok & PBBF.IsCanOutFromPBBF(Mform, Mform.PBBFTable);
                // Two checkers are created for the control-price check below: frmThirteenCheck is
                // used under the 2013 bill rules and frmCheck otherwise.
                testfuhe.frmCheck checker = new testfuhe.frmCheck();
                testfuhe.frmThirteenCheck cs13 = new testfuhe.frmThirteenCheck();
                //判断有没有控制价
                string filekjzName = Mform.datalib.GetStringFromKey("招标控制价XML");
                string filekzj = Mform.CurrentPjInfo.SavePath + "\\" + filekjzName;
                // A project with no control-price XML gets no control-price row at all, under
                // either rule set.
                if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
                {//当为2013时
                    if (File.Exists(filekzj))
                    {
                        cs13.SetBlkPath(Mform.CurrentPjInfo.SavePath + "\\变量库.xml");
                        // Only a return value of 2 counts as a pass. Any other value adds a
                        // failure row and clears isok.
                        if (cs13.CheckZbTb(Mform.Handle, strjingjibiaofile, filekzj, 2) != 2)
                        {
                            CheckZB.ShowResult(CheckResultTable, "控制价符合性检查", "", "控制价检查未通过。", "", false);
                            isok = false;
                        }
                        else
                            CheckZB.ShowResult(CheckResultTable, "控制价符合性检查", "", "通过。", "", true);
                    }
                }
                else if (File.Exists(filekzj))
                {
                    checker.SetBlkPath(Mform.CurrentPjInfo.SavePath + "\\变量库.xml");
                    // The non-2013 checker takes extra arguments, including the main form itself.
                    // As with the 2013 branch, only a return of 2 passes.
                    if (checker.CheckZbTb(Mform.Handle, strjingjibiaofile, filekzj, true,0, Mform) != 2)
                    {
                        CheckZB.ShowResult(CheckResultTable, "控制价符合性检查", "", "控制价检查未通过。", "", false);
                        isok = false;
                    }
                    else
                        CheckZB.ShowResult(CheckResultTable, "控制价符合性检查", "", "通过。", "", true);
                }
                // On failure the progress form is closed here, before the checkFlag branch
                // returns. The finally block closes and disposes it again.
                if (!isok)
                {
                    checker.Dispose();
                    cs13.Dispose();
                    Application.DoEvents();
                    f.Close();
                    f.Dispose();
                    // The application state is set to CHECK and the status picture is refreshed,
                    // so the form shows that a check has finished.
                    Mform.State_obj.CurrentState = SysState.CHECK;
                    Mform.SetStatePic();
                }
                //如果是检查的话
                if (checkFlag)
                {
                    // ShowResult stores image index 1 for a pass, so this loop hides every passed
                    // row and leaves only failures visible. The rows stay in the table, and only
                    // their visibility changes.
                    for (int i = 0; i < CheckResultTable.Rows.Count; i++)
                    {
                        if (CheckResultTable.GetCellImageIndex(4, i) == 1)//成功,暂时隐藏记录信息
                            CheckResultTable.Rows[i].Visible = false;
                    }
                    // Check mode ends here, before CreateZBXml, the XSD validation and
                    // CheckBiaoShu. The finally block below still runs.
                    return isok;
                }
                // In generate mode, any failure in the basic, scoring or control-price checks
                // stops the process before any PDF is deleted or created.
                if (!isok)
                {
                    return isok;
                }
                //生成文件
                if (recreatePDF)
                {
                    //删除已经生成的PDF
                    try
                    {
                        // Signed files from an earlier run are deleted first, so the set that gets
                        // signed holds only the PDFs produced by this run.
                        if (Directory.GetFiles(Mform.CurrentPjInfo.SavePath + "\\签章文件\\").Length != 0)
                        {
                            // Every file in the 签章文件 folder is deleted, whatever its type.
                            foreach (string fname in Directory.GetFiles(Mform.CurrentPjInfo.SavePath + "\\签章文件\\"))
                            {
                                File.Delete(fname);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from the deletion is passed on to the outer catch, which
                        // logs it, shows it and returns false.
                        throw ex;
                    }


                    // The bill-of-quantities PDF is required. If it fails, the method returns at
                    // once and the later PDFs are not attempted.
                    if (!JingJiBiaoMS.CreateGCLQDPDF(Mform, false))
                    {
                        CheckZB.ShowResult(CheckResultTable, "工程量清单", "", "未生成！(需要导入编制人及复核人加盖执业印章页)", "", false);
                        isok = false;
                        // The pdfInfo flags record the outcome for each PDF type. They are set on
                        // both success and failure, so a stale value from an earlier run is
                        // overwritten.
                        Mform.pdfInfo.JingjiBiaoPDF = false;
                        return false;
                    }
                    else
                    {
                        Mform.pdfInfo.JingjiBiaoPDF = true;
                    }
                    // Built from the same data-library key as filekzj above, so both branches test
                    // the same control-price file.
                    string KZJName = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("招标控制价XML");
                    // A control-price PDF is made only when the control-price XML exists. If that
                    // file is missing, this step is skipped and nothing fails.
                    if (File.Exists(KZJName) && KZJ.CreateKZJPDF(Mform))
                    {
                        Mform.pdfInfo.KZJPDF = true;
                    }
                    else if (File.Exists(KZJName) && !KZJ.CreateKZJPDF(Mform))
                    {
                        // A failed control-price PDF ends generation. The tender-document and
                        // commitment PDFs below are not attempted.
                        isok = false;
                        Mform.pdfInfo.KZJPDF = false;
                        return false;
                    }

                    string sheetName = "";
                    // On failure, sheetName receives the name of the offending sheet. A sheet name
                    // containing 评标办法 ends the method at once. Any other sheet is reported and
                    // generation goes on.
                    if (!BiaoShu.CreateBiaoShuPDF(Mform, Mform.CurrentPjInfo, Mform.datalib, Mform.zbinfo_obj, Mform.exepath, Mform.backcolor, Mform.PdfTree, Mform.NBiaoShuTV, ref sheetName))
                    {
                        // When generation fails and sheetName is empty, no row names the sheet,
                        // but the step is still marked as failed below.
                        if (!string.IsNullOrEmpty(sheetName))
                        {
                            if (sheetName.Contains("评标办法"))
                            {
                                CheckZB.ShowResult(CheckResultTable, "招标文件编制", "评标办法", "未编写", "PBBF", false);
                                return false;
                            }
                            else
                            {
                                CheckZB.ShowResult(CheckResultTable, "招标文件编制", "投标人须知前附表", sheetName + "不能为空！", "TBRXZ", false);
                            }
                        }
                        // Reset so that a value left over from the tender-document step does not
                        // leak into the entrustment-letter step, which reuses the same ref
                        // variable.
                        sheetName = "";
                        isok = false;
                        Mform.pdfInfo.BiaoShuPDF = false;
                    }
                    else
                    {
                        Mform.pdfInfo.BiaoShuPDF = true;
                    }
                    // The entrustment letter is made only when IsWeiTuo is 1. CheckXmlInfo checks
                    // its ZbrDb field under the same condition.
                    if (Mform.zbinfo_obj.IsWeiTuo == 1)
                    {
                        //制作委托书
                        if (!WTS.CreateWTSPDF(Mform, Mform.CurrentPjInfo, Mform.datalib, ref sheetName))
                        {
                            // The returned text is shown with the surrounding spaces and commas
                            // trimmed. For example, " A,B," is shown as "A,B".
                            if (!string.IsNullOrEmpty(sheetName))
                            {
                                // Leading spaces and trailing commas are trimmed from the list of
                                // empty fields that the entrustment-letter generator returned.
                                CheckZB.ShowResult(CheckResultTable, "保证金委托书", sheetName.Trim(new char[] { ' ' }).Trim(new char[] { ',' }) , "不能为空！", "BZJWTS", false);
                            }
                            sheetName = "";
                            isok = false;
                            Mform.pdfInfo.WTSPDF = false;
                        }
                        else
                        {
                            Mform.pdfInfo.WTSPDF = true;
                        }
                    }
                    // Only a Q&A project (答疑文件) produces the Q&A PDF.
                    if (Mform.CurrentPjInfo.PjType == "答疑文件")
                    {
                        if (!DY.CreateDYPDF(Mform))
                        {
                            CheckZB.ShowResult(CheckResultTable, "答疑文件", "", "未生成！", "DYSMWJ", false);
                            // A failed Q&A PDF is reported, but generation goes on to the
                            // commitment files.
                            isok = false;
                        }
                    }

                    //生成 相关文件
                    string strThisPath = Mform.CurrentPjInfo.SavePath + "\\承诺书";
                    // Both folders are created when missing, so the Directory.GetFiles calls below
                    // do not throw on a new project.
                    if (!Directory.Exists(strThisPath))
                    {
                        Directory.CreateDirectory(strThisPath);

                    }
                    string strThisPdfPath = Mform.CurrentPjInfo.SavePath + "\\承诺书PDF";
                    if (!Directory.Exists(strThisPdfPath))
                    {
                        Directory.CreateDirectory(strThisPdfPath);
                    }
                    // The PDF output folder is emptied first. File.Copy below throws if the target
                    // file already exists.
                    try
                    {
                        foreach (string wjm in Directory.GetFiles(strThisPdfPath))
                        {
                            if (File.Exists(wjm))
                            {
                                File.Delete(wjm);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Deletion errors are only logged, and the conversion loop below still
                        // runs.
                        Log.WriteLog(LogType.Error, ex.Message);
                    }
                    // A second progress form shows per-file progress. Its maximum is the file
                    // count, and the value is the 0-based index set before each file, so with 3
                    // files it shows 0, 1 and 2.
                    MessageForm f1 = new MessageForm();
                    f1.SetTotalProgressBarVisible(true);

                    string[] aa = Directory.GetFiles(strThisPath);
                    f1.SetTotalProgressBarMaxValue(aa.Length);
                    // Word files are converted to PDF and PDF files are copied. For any other
                    // extension, rtnpath stays the source path, so an existing source file is
                    // reported as added.
                    for (int i = 0; i < aa.Length; i++)
                    {
                        f1.SetTotalProgreeBarValue(i);
                        string rtnpath = aa[i];
                        // Extensions are lower-cased before comparison, so ".DOCX" and ".Pdf" are
                        // matched as well.
                        if (Path.GetExtension(aa[i]).ToLower() == ".doc" 
                            || Path.GetExtension(aa[i]).ToLower() == ".docx")
                        {
                             // The path returned by the converter is the one the existence check
                             // below tests.
                             rtnpath = PDFConverter.Print(Mform, aa[i], strThisPdfPath, f1, false);
                        }
                        else if (Path.GetExtension(aa[i]).ToLower() == ".pdf")
                        {
                            // rtnpath is not updated here, so the check below tests the source
                            // PDF, not the copy. The copy keeps the source file name.
                            File.Copy(aa[i], strThisPdfPath + "\\"+Path.GetFileName(aa[i]));
                        }
                        // Success is judged only by whether the returned path exists. A failed
                        // conversion shows up here as "不存在".
                        if (File.Exists(rtnpath))
                        {
                            CheckZB.ShowResult(CheckResultTable, "承诺书", Path.GetFileName(rtnpath), "成功添加。", "", true);
                        }
                        else
                        {
                            // A failure row shows the full path, while a success row shows only
                            // the file name.
                            CheckZB.ShowResult(CheckResultTable, "承诺书", rtnpath, "不存在", "", false);
                            Log.WriteLog("Error", "承诺书：" + rtnpath + " 不存在");
                            isok = false;
                        }

                    }
                    // Closes the per-file progress form once every file has been handled.
                    f1.Close(); 
                }               

                // The tender XML is rebuilt on every non-check run, whether or not the PDFs were
                // regenerated.
                if (!FinalMake.CreateZBXml(Mform, CheckResultTable, recreatePDF))
                    isok = false;

                // Schema choice: jsfs "1" or "2" selects the 增值税 schemas and "0" the plain ones.
                // Under the 2013 bill rules, PBBF 0 or 1 selects the 2013YQ variant, and any other
                // PBBF the 2013 variant. Any other jsfs leaves the path empty.
                string strxsdpath = "";
                // For example, jsfs "1" with Qdgf "2013清单" and PBBF 3 gives the 2013 增值税 schema,
                // and jsfs "0" with a different Qdgf gives the plain schema.
                if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
                {
                    strxsdpath = Mform.exepath + "\\南京建设工程数据交换标准(招标)增值税.xsd";
                    if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
                    {
                        if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                        {
                            strxsdpath = Mform.exepath + "\\2013YQ南京建设工程数据交换标准(招标)增值税.xsd";
                        }
                        else
                            strxsdpath = Mform.exepath + "\\2013南京建设工程数据交换标准(招标)增值税.xsd";
                    }
                }
                else if (Globalspace.jsfs == "0")
                {
                    strxsdpath = Mform.exepath + "\\南京建设工程数据交换标准(招标).xsd";

                    if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
                    {
                        if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
                        {
                            strxsdpath = Mform.exepath + "\\2013YQ南京建设工程数据交换标准(招标).xsd";
                        }
                        else
                            strxsdpath = Mform.exepath + "\\2013南京建设工程数据交换标准(招标).xsd";
                    }
                }
                // A false result can come from schema errors that the callback has already listed
                // row by row, or from an exception inside CheckXML.
                if (!CheckXML(Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml", strxsdpath, CheckResultTable))
                {
                    // This summary row follows any per-error rows that Eventcallback has already
                    // added.
                    CheckZB.ShowResult(CheckResultTable, "Xsd校验", "", "ZBContent.xml经验证不符合南京建设工程数据交换标准(招标)！", "XSD", false);
                    isok = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "ZBContent.xmlXsd校验", "", "通过。", "XSD", true);
                }

                // The same generated file that was validated is passed to the structure check.
                string file2 = Mform.CurrentPjInfo.SavePath + "\\ZBContent.xml";

                checker.Visible = false;
                // Checks the scoring structure inside the generated ZBContent.xml, so it has to
                // run after CreateZBXml.
                if (!CheckBiaoShu(file2, CheckResultTable))
                {
                    isok = false;
                }
                // Disposes the frmCheck checker once the structure check has run.
                checker.Dispose();
                Application.DoEvents();
                // The overall success row is added only when every earlier step passed. With
                // recreatePDF false, the message says the files are still being generated.
                if (isok)
                {
                    // The message text alone tells the two modes apart in the grid. Both rows use
                    // the pass image.
                    if (recreatePDF)
                    {
                        CheckZB.ShowResult(CheckResultTable, "检查结果", "", "整体通过。", "JCJG", true);
                    }
                    else
                    {
                        CheckZB.ShowResult(CheckResultTable, "检查完毕", "", "正在生成文件，请稍后。", "JCJG", true);
                    }
                }
  
                // The form is closed before returning. The finally block repeats this on every
                // path.
                f.Close();
                f.Dispose();
                Mform.State_obj.CurrentState = SysState.CHECK;
                Mform.SetStatePic();
                return isok;
            }
            catch (System.Exception err)
            {
                // Any exception from a check or a generation step ends up here. It is logged and
                // shown, and the method returns false. Rows already appended stay in the grid.
                Log.WriteLog(LogType.Error, err.Message);
                MessageBox.Show(err.Message);
                return false;
            }
            finally
            {
                // Runs on every path, including the early returns, so the form always ends closed
                // and the state is always CHECK.
                f.Close();
                f.Dispose();
                Mform.State_obj.CurrentState = SysState.CHECK;
                Mform.SetStatePic();
            }
        }

        /// <summary>
        /// Appends one result row. Column 0 holds the 1-based serial number, for example the 3rd
        /// row gets "3". Column 4 holds the image: 1 means pass and 0 means fail. The variable name
        /// is stored on column 1. Every result is also written to the log.
        /// </summary>
        public static void ShowResult(CzcTable.CzcTable CheckResultTable,string strtitle,string subitem,string message,string variableName, bool result)
        {
            // The current row count is the index of the new row, so callers append without
            // tracking positions. In this code, the grid is reset only by SetRows(0) in
            // TestZbFile.
            int i = CheckResultTable.RowCount;
            CheckResultTable.SetRows(i + 1);
            CheckResultTable.SetCellString(0, i, (i + 1).ToString());
            CheckResultTable.SetCellString(1, i, strtitle);
            CheckResultTable.SetCellString(2, i, subitem);
            CheckResultTable.SetCellString(3, i, message);
            CheckResultTable.SetCellVariable(1, i, variableName);
            // Column 4 has to be set to image type before its image index can be set.
            CheckResultTable.SetCellType(4, i, 5);
            if (result)
            {
                CheckResultTable.SetCellImageIndex(4, i, 1);
                // Passes are logged under "Message:" and failures under "Error", with title,
                // sub-item and message joined by "-".
                Log.WriteLog("Message:", strtitle + "-" + subitem + "-" + message);
            }
            else
            {
                CheckResultTable.SetCellImageIndex(4, i, 0);
                Log.WriteLog("Error", strtitle + "-" + subitem + "-" + message);
            }
             
            // Columns 0 to 3 are made read-only. The image column 4 is left as it is.
            CheckResultTable.SetCellReadOnly(0, i, true);
            CheckResultTable.SetCellReadOnly(1, i, true);
            CheckResultTable.SetCellReadOnly(2, i, true);
            CheckResultTable.SetCellReadOnly(3, i, true);
        }

        /// <param name="strbiaoshufile">标书文件名</param>
        public static bool CheckBiaoShu(string strbiaoshufile,CzcTable.CzcTable CheckResultTable)
        {
            // Loads the generated tender XML, finds XiangMuInfo and then BiaoShu, and checks that
            // each required child listed in items exists. For pfmethod it sums the maximum scores
            // of the factor nodes and compares them with the section totals on PBBFSet. bflag
            // collects the result, so every problem gets its own row before the method returns.
            string strfile = strbiaoshufile;
            // Scratch values that are reused to parse MinDF, MaxDF, FZ and Zf. Each branch below
            // sets them to 0 before parsing.
            double doublemin = 0, doublemax = 0;
            if (!File.Exists(strfile))
            {
                ShowResult(CheckResultTable, "系统", "", "ZBcontent.xml不存在！", "ZBcontentXml",false);
                return false;
            }
            else
            {
                ShowResult(CheckResultTable, "系统", "", "ZBcontent.xml已添加！", "ZBcontentXml",true);
            }
            XmlDocument doc = new XmlDocument();
            // External DTDs and entities are not resolved while loading.
            doc.XmlResolver = null;
            XmlNode childnode, biaoshunode, subnode;
            XmlNodeList childlist, sublist, subclist;

            // Required child nodes of BiaoShu, in order. itemcn holds the display name for each
            // entry at the same index.
            string[] items = new string[] { "pfmethod", "zbfiletender", "zbfilecad", "xmgljg", "yjyqps" };
            string[] itemcn = new string[] { "评分办法", "招标文件附件", "招标文件CAD附件", "项目管理机构", "业绩要求评审" };
            // Attribute names on PBBFSet for the four section totals. They are compared against
            // the summed maximum scores of the matching factor nodes.
            string[] itemsubscore = new string[] { "PriceTotal", "TechTotal", "ManageTotal", "OtherTotal" };
            // Factor node names. Index 0 feeds douSGZZSJMax, compared with TechTotal. Index 1
            // feeds douXMGLMax, compared with ManageTotal. Index 2 feeds doubleQTPS, compared with
            // OtherTotal. Indexes 3 and 4 are summed and compared with PriceTotal.
            string[] itemsubfavors = new string[] { "sgzzsjps", "xmgljgps", "qtps", "economicpbbf", "othereconomic" };

            string strpfmethodtype = "";//评审类型
            string value = "";
            string strxmgljg = "";
            string strTechPFLX = "";

            double pricetotal=0, techtotal=0, managetotal=0, othertotal=0, favortotal=0;

            double doubleQTPS=0;
            double doubleEconomicPBBFjpgf = 0;
            double doubleOtherEconomiczhpgf = 0;

            // The accumulators start at 0 and are never reset. Only the first PBBFSet that has
            // children is summed into them.
            double douSGZZSJMax = 0;
            double douXMGLMax = 0;
            // Starts true. Any failed check clears it, but the method keeps going, so later checks
            // still add their rows.
            bool bflag = true;




            try
            {
                // A missing or malformed file throws here, and the catch at the end turns that
                // into one failure row.
                doc.Load(strfile);

                // Only top-level nodes are scanned, and names are compared case-insensitively.
                // XiangMuInfo must be a direct child of the document.
                childnode = doc.FirstChild;
                while (childnode != null)
                {
                    if (childnode.LocalName.ToLower() == "xiangmuinfo")
                        break;

                    childnode = childnode.NextSibling;
                }
                if (childnode == null || childnode.LocalName.ToLower() != "xiangmuinfo")
                {
                    ShowResult(CheckResultTable, "系统", "", "没有发现XiangMuInfo节点!", "XiangMuInfoNode",false);
                    return false;
                }

                // Searches one level down, among XiangMuInfo's direct children only, again
                // comparing names case-insensitively.
                childnode = childnode.FirstChild;
                while (childnode != null)
                {
                    if (childnode.LocalName.ToLower() == "biaoshu")
                        break;
                    childnode = childnode.NextSibling;
                }
                biaoshunode = childnode;
                if (biaoshunode == null || biaoshunode.LocalName.ToLower() != "biaoshu")
                {
                    ShowResult(CheckResultTable, "系统", "", "没有发现BiaoShu节点!", "BiaoShuNode",false);
                    return false;
                }

                //对评标办法进行校验
                if (biaoshunode.HasChildNodes)
                {
                    childlist = biaoshunode.ChildNodes;
                    // For each required item, the inner loop leaves childnode at the matching
                    // child. When there is no match, it is left at the last child, and the name
                    // check at the bottom of the loop catches that.
                    for (int i = 0; i < items.GetLength(0); i++)
                    {
                        //寻找对应的子节点i
                        for (int j = 0; j < childlist.Count; j++)
                        {
                            childnode = childlist.Item(j);
                            if (childnode.LocalName.ToLower() == items[i])
                                break;
                        }
                        // Entered when the child found for the current item is pfmethod. Its
                        // children are searched for a PBBFSet element.
                        if (childnode.LocalName.ToLower() == "pfmethod")
                        {
                            //寻找打分的子节点
                            if (childnode.HasChildNodes)
                            {
                                sublist = childnode.ChildNodes;
                                for (int j = 0; j < sublist.Count; j++)
                                {
                                    
                                    subnode = sublist.Item(j);
                                    // Names are lower-cased before comparison, so PBBFSet, pbbfset
                                    // and PbbfSet all match.
                                    if (subnode.LocalName.ToLower() == "pbbfset")
                                    {
                                        //对打分子项的检查
                                        if (subnode.HasChildNodes)
                                        {
                                            
                                            // The attribute values are cleared so that nothing
                                            // from an earlier PBBFSet carries over.
                                            strpfmethodtype = "";
                                            value = "";
                                            strxmgljg = "";
                                            strTechPFLX = "";
                                            if (subnode.Attributes.GetNamedItem("PBBF") != null)
                                            {
                                                strpfmethodtype = subnode.Attributes.GetNamedItem("PBBF").Value;
                                                // When the PBBF attribute is any value from 0 to 7
                                                // after trimming, the method returns true here and
                                                // every scoring check below is skipped.
                                                if (strpfmethodtype.Trim() == "0"
                                                    || strpfmethodtype.Trim() == "1"
                                                    || strpfmethodtype.Trim() == "2"
                                                    || strpfmethodtype.Trim() == "3"
                                                    || strpfmethodtype.Trim() == "5"
                                                    || strpfmethodtype.Trim() == "6"
                                                    || strpfmethodtype.Trim() == "4"
                                                    || strpfmethodtype.Trim() == "7"
                                                    )
                                                    return true;
                                            }
                                            // Kept in strxmgljg for the missing-node check after
                                            // this search. pfmethod comes first in items, so the
                                            // value is already known when xmgljg is checked.
                                            if (subnode.Attributes.GetNamedItem("IsAllowZGYS") != null)
                                            {
                                                strxmgljg = subnode.Attributes.GetNamedItem("IsAllowZGYS").Value;
                                            }
                                            if (subnode.Attributes.GetNamedItem("TechPFLX") != null)
                                            {
                                                strTechPFLX = subnode.Attributes.GetNamedItem("TechPFLX").Value;
                                            }
                                            // Pairs the method with its scoring type: method 0
                                            // needs TechPFLX 3, and method 1 needs TechPFLX 2 or
                                            // 6.
                                            if (strpfmethodtype.Trim() == "0" && strTechPFLX.Trim() != "3")
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "经评审的最低投标价法", "评标类型不正确", "PBBFType",false); bflag = false;
                                            }
                                            else if (strpfmethodtype.Trim() == "1" && strTechPFLX.Trim() != "2" && strTechPFLX.Trim() != "6")
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "综合评估法", "评标类型不正确", "PBBFType",false); bflag = false;
                                            }

                                            // GetDoubleValue yields 0 for a missing, empty or
                                            // non-numeric attribute. It returns false only when an
                                            // exception is thrown.
                                            if (!GetDoubleValue(subnode, itemsubscore[0], ref pricetotal))
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "综合评估法", "程序执行发生错误!", "PBBFType", false); return false;
                                            }
                                            if (!GetDoubleValue(subnode, itemsubscore[1], ref techtotal))
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "综合评估法", "程序执行发生错误!", "PBBFType", false); return false;
                                            }
                                            if (!GetDoubleValue(subnode, itemsubscore[2], ref managetotal))
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "综合评估法", "程序执行发生错误!", "PBBFType", false); return false;
                                            }
                                            if (!GetDoubleValue(subnode, itemsubscore[3], ref othertotal))
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "综合评估法", "程序执行发生错误!", "PBBFType", false); return false;
                                            }


                                            // Walks the factor nodes directly under PBBFSet. A
                                            // node whose name is not in itemsubfavors is ignored.
                                            subclist = subnode.ChildNodes;                                            
                                            for (int k = 0; k < subclist.Count; k++)
                                            {
                                                XmlNode subsubnode = subclist.Item(k);
                                                if (subsubnode.LocalName.ToLower() == itemsubfavors[0])//施工组织
                                                {
                                                    // Reset for each factor node. A min and max that are
                                                    // both 0 mean "not set" and skip the min/max
                                                    // comparison.
                                                    doublemin = 0; doublemax = 0;
                                                    // TryParse leaves 0 for unparsable text, so a value
                                                    // such as "abc" counts as not set.
                                                    if (subsubnode.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(value, out doublemin);
                                                    }
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(value, out doublemax);
                                                    }
                                                    // For example, MinDF 0 with MaxDF 10 passes, MinDF 5
                                                    // with MaxDF 5 fails, and MinDF 3 with a missing
                                                    // MaxDF fails because the max stays 0.
                                                    if (doublemax != 0 || doublemin != 0)
                                                    {
                                                        if (doublemax <= doublemin)
                                                        {
                                                            ShowResult(CheckResultTable, "评标办法", "施工组织设计评审", "最低得分大于等于最高得分！", "SGZZSJPS", false);
                                                            bflag = false;
                                                        }
                                                    }
                                                    // With ABC grading (TechPFLX 6), only the FZ value
                                                    // of the first child graded 优 is counted toward the
                                                    // maximum. Children after it are not read.
                                                    if (strTechPFLX.Trim() == "6")//ABC等级
                                                    {
                                                        if (subsubnode.HasChildNodes)
                                                        {
                                                            // Searches the grade children in order for the first
                                                            // one whose trimmed DJ value is 优.
                                                            XmlNodeList leveloffoureachlist = subsubnode.ChildNodes;
                                                            for (int k1 = 0; k1 < leveloffoureachlist.Count; k1++)
                                                            {
                                                                XmlNode sgzzsjsubpss = leveloffoureachlist.Item(k1);//施工组织设计的所有节点逐个搜索
                                                                if (sgzzsjsubpss.Attributes.GetNamedItem("DJ") != null)
                                                                {
                                                                    value = sgzzsjsubpss.Attributes.GetNamedItem("DJ").Value;
                                                                    value = value.Trim();
                                                                    if (value == "优")
                                                                    {
                                                                        // A 优 grade without FZ also ends the search, and
                                                                        // nothing is added for this node.
                                                                        if (sgzzsjsubpss.Attributes.GetNamedItem("FZ") == null)
                                                                            break;
                                                                        else
                                                                        {
                                                                            value = sgzzsjsubpss.Attributes.GetNamedItem("FZ").Value;
                                                                            value = value.Trim();
                                                                            doublemin = 0;
                                                                            // An empty FZ adds 0, and so does unparsable text.
                                                                            if (value != "")
                                                                            {
                                                                                double.TryParse(value, out doublemin);
                                                                            }
                                                                            douSGZZSJMax += doublemin;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (strTechPFLX.Trim() == "2")//大小分行
                                                    {
                                                        // With size grading (TechPFLX 2), the MaxDF of each
                                                        // sgzzsjps node is added. For example, nodes with
                                                        // MaxDF 20 and 10 sum to 30, which matches a
                                                        // TechTotal of 30. With any other TechPFLX, nothing
                                                        // is added and the sum stays 0.
                                                        if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                        {
                                                            value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                            value = value.Trim();
                                                            doublemin = 0;
                                                            if (value != "")
                                                            {
                                                                double.TryParse(value, out doublemin);
                                                            }
                                                            douSGZZSJMax += doublemin;
                                                        }
                                                    }
                                                }
                                                else if (subsubnode.LocalName.ToLower() == itemsubfavors[1])//项目管理机构
                                                {
                                                    doublemin = 0; doublemax = 0;
                                                    if (subsubnode.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(value, out doublemin);
                                                    }
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(value, out doublemax);
                                                    }
                                                    if (doublemax != 0 || doublemin != 0)
                                                    {
                                                        if (doublemax <= doublemin)
                                                        {
                                                            ShowResult(CheckResultTable, "评标办法", "项目管理机构评审", "最低得分大于等于最高得分！", "XMGLJGPS", false);
                                                            bflag = false;
                                                        }
                                                    }
                                                    // Unlike the construction-design node,
                                                    // project-management MaxDF values are summed
                                                    // whatever TechPFLX is.
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        value = value.Trim();
                                                        doublemin = 0;
                                                        if (value != "")
                                                        {
                                                            double.TryParse(value, out doublemin);
                                                        }
                                                        douXMGLMax +=doublemin;
                                                    }
                                                }
                                                else if (subsubnode.LocalName.ToLower() == itemsubfavors[2])//其它评审
                                                {
                                                    doublemin = 0; doublemax = 0;
                                                    if (subsubnode.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(value, out doublemin);
                                                    }
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(value, out doublemax);
                                                    }
                                                    if (doublemax != 0 || doublemin != 0)
                                                    {
                                                        if (doublemax <= doublemin)
                                                        {
                                                            ShowResult(CheckResultTable, "评标办法", "其它评审", "最低得分大于等于最高得分！", "QTPS", false);
                                                            bflag = false;
                                                        }
                                                    }
                                                    // The MaxDF of each other-review node is summed into
                                                    // doubleQTPS, which is compared with OtherTotal
                                                    // below.
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        value = value.Trim();
                                                        doublemin = 0;
                                                        if (value != "")
                                                        {
                                                            double.TryParse(value, out doublemin);
                                                        }
                                                        doubleQTPS += doublemin;
                                                    }
                                                }
                                                else if (subsubnode.LocalName.ToLower() == itemsubfavors[3])//经济标合理性评分
                                                {
                                                    // The economic scoring node is summed from its Zf
                                                    // attribute and has no min/max check.
                                                    if (subsubnode.Attributes.GetNamedItem("Zf")!=null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("Zf").Value;
                                                        value = value.Trim();
                                                        doublemin = 0;
                                                        if (value != "")
                                                        {
                                                            double.TryParse(value, out doublemin);
                                                        }
                                                        doubleEconomicPBBFjpgf += doublemin;
                                                    }
                                                }
                                                else if (subsubnode.LocalName.ToLower() == itemsubfavors[4])//其他经济合理性
                                                {
                                                    doublemin = 0; doublemax = 0;
                                                    if (subsubnode.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(value, out doublemin);
                                                    }
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(value, out doublemax);
                                                    }
                                                    if (doublemax != 0 || doublemin != 0)
                                                    {
                                                        if (doublemax <= doublemin)
                                                        {
                                                            ShowResult(CheckResultTable, "评标办法", "经济标合理性评分", "最低得分大于等于最高得分！", "JJBHLXPF", false);
                                                            bflag = false;
                                                        }
                                                    }
                                                    // This MaxDF joins the Zf sum in favortotal, which
                                                    // is compared with PriceTotal.
                                                    if (subsubnode.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        value = subsubnode.Attributes.GetNamedItem("MaxDF").Value;
                                                        value = value.Trim();
                                                        doublemin = 0;
                                                        if (value != "")
                                                        {
                                                            double.TryParse(value, out doublemin);
                                                        }
                                                        doubleOtherEconomiczhpgf += doublemin;
                                                    }
                                                }
                                            }
                                            // A difference of up to 0.01 is allowed for float
                                            // rounding. For example, TechTotal 30 passes against a
                                            // summed maximum of 29.995.
                                            if (Math.Abs(techtotal - douSGZZSJMax) > 0.01)//施工组织设计打分区间
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "施工组织设计", "打分区间无效！", "SGZZSJDaFenQuJian", false);
                                                bflag = false;
                                            }
                                            else
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "施工组织设计打分", "通过。", "SGZZSJDaFenQuJian", true);
                                            }
                                            // For example, a ManageTotal of 10 against
                                            // project-management MaxDF values of 6 and 4 passes.
                                            if (Math.Abs(managetotal - douXMGLMax) > 0.01)//项目管理打分区间
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "项目管理机构", "打分区间无效！", "XMGLJGDaFenQuJian", false);
                                                bflag = false;

                                            }
                                            else
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "项目管理机构打分", "通过。", "XMGLJGDaFenQuJian", true);
                                            }
                                            // OtherTotal is compared with the summed MaxDF of the
                                            // other-review nodes, with the same 0.01 tolerance.
                                            if (Math.Abs(othertotal - doubleQTPS) > 0.01)
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "其它评分因素", "打分区间无效！", "QTPFYSDaFenQuJian", false);
                                                bflag = false;
                                            }
                                            else
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "其它评分因素打分", "通过。", "QTPFYSDaFenQuJian", true);
                                            }

                                            //经济标
                                            favortotal = doubleEconomicPBBFjpgf + doubleOtherEconomiczhpgf;

                                            //报价
                                            if (Math.Abs(pricetotal - favortotal) > 0.01)
                                            {
                                                // For example, a Zf of 60 plus another economic
                                                // MaxDF of 10 gives 70, which passes against a
                                                // PriceTotal of 70 and fails against 75.
                                                ShowResult(CheckResultTable, "评标办法", "投标报价总分", "打分区间无效！", "TBBJDaFenQuJian", false);
                                                bflag = false;
                                            }
                                            else
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "投标报价总分", "通过。", "TBBJDaFenQuJian", true);
                                            }

                                            //检查是否是100分
                                            doublemax = techtotal + managetotal + pricetotal + othertotal;
                                            // doublemax now holds the sum of the four section
                                            // totals. For example, 30 + 10 + 55 + 5 = 100 passes,
                                            // while 30 + 10 + 50 + 5 = 95 fails.
                                            if (Math.Abs(doublemax - 100) > 0.01)
                                            {
                                                ShowResult(CheckResultTable, "评标办法", "总分", "施工组织设计总分 + 项目管理机构总分 +投标报价总分 + 其他评分因素总分 必须等于100分", "", false);
                                                bflag = false;
                                            }

                                            // Only the first PBBFSet that has children is checked.
                                            // The break leaves the search loop.
                                            break;
                                        }
                                        else
                                        {
                                            // A PBBFSet without children also ends the search.
                                            // Later PBBFSet elements are not examined.
                                            ShowResult(CheckResultTable, "评标办法", "PBBFSet", "无评审因素和评审标准项！", "",false);
                                            bflag = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An empty pfmethod fails, and no totals are compared.
                                ShowResult(CheckResultTable,"评标办法", "评标办法(PFMethod)", "节点为空！", "",false);
                                bflag = false;
                            }
                        }
                        if (childnode.LocalName.ToLower() != items[i])//如果最终结果没有找到对应的节点的话
                        {
                            // A missing 项目管理机构 node is an error only when IsAllowZGYS is "1". Any
                            // other missing required node is always an error.
                            if (items[i] == "xmgljg" && strxmgljg.Trim() == "1")
                            {
                                ShowResult(CheckResultTable, "评标办法", itemcn[i] + "(" + items[i] + ")", "没有找到节点！", "",false);
                                bflag = false;
                            }
                            else if (items[i] != "xmgljg")
                            {
                                ShowResult(CheckResultTable, "评标办法", itemcn[i] + "(" + items[i] + ")", "没有找到节点！", "",false);
                                bflag = false;
                            }

                        }
                    }
                }
                else//标书节点为空
                {
                    ShowResult(CheckResultTable, "评标办法", "标书(BiaoShu)", "节点为空！", "",false);
                    bflag = false;
                }
                
                // True only when no check above cleared bflag.
                return bflag;
            }
            catch (System.Exception)
            {
                // Load and read errors anywhere above end here with one extra row and false. Rows
                // added before the error stay in the grid.
                ShowResult(CheckResultTable, "评标办法", "标书(BiaoShu)", "读取技术标文件发生错误！", "",false);
                return false;
            }
        }

        /// <summary>
        /// Always writes to dtemp, 0 by default. Unparsable text also leaves 0, because TryParse
        /// sets it on failure.
        /// </summary>
        private static bool GetDoubleValue(XmlNode ndmx,string stritem,ref double dtemp) 
        {
            try
            {
                string value = "";
                // dtemp is zeroed before the attribute lookup, so a missing attribute also gives
                // 0.
                dtemp = 0;
                if (ndmx.Attributes.GetNamedItem(stritem) != null)
                {
                    value = ndmx.Attributes.GetNamedItem(stritem).Value;
                    value = value.Trim();
                    dtemp = 0;
                    if (value != "")
                    {
                        // For example, " 12.5 " is trimmed and gives 12.5, while "abc" gives 0.
                        double.TryParse(value, out dtemp);
                    }
                }
                // A missing or unparsable value still counts as success. Only an exception makes
                // the result false.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 检查PDF文件是否已经盖过章
        /// </summary>
        /// <param name="neednum">需要签过章的数量</param>
        /// <param name="strfile">文件路径</param>
        public static string CheckSignature(AxiWebPDF.AxPDFReader preader,int neednum,string strfile)
        {
            // Returns an empty string when the file opens, every seal matches the current lock and
            // there are enough seals. Otherwise it returns the joined problem messages or an
            // exception message. For example, one foreign seal plus too few seals gives the lock
            // message followed by "需要签章".
            preader.Visible = false;
            string rtnvalue = "";
            try
            {
                // If opening fails, the method returns before the try/finally below, so WebClose
                // is not called for a file that never opened.
                preader.WebOpenLocalFile(strfile);
            }
            catch (System.Exception err)
            {
                BugTracking.LogException(err);
                Log.WriteLog("Error:", err.Message);
                return err.Message;
            }
            try
            {
                // A missing lock is reported as text rather than an exception. The finally block
                // still closes the file.
                string neddDeviceID = Encryp.GetDeviceID();
                if (neddDeviceID == "")
                {
                    Log.WriteLog("Error:", "没有检测到CA加密锁，无法进行签章验证！");
                    return "没有检测到CA加密锁，无法进行签章验证！";
                }
                //验证签章所用加密锁和当前的加密锁是否一致
                string strSignat = preader.SignatureItem(-1);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(strSignat);
                XmlNodeList ndlist = doc.SelectNodes("//SignatureKeySN");
                foreach (XmlNode nd in ndlist)
                {
                    if (nd.InnerXml != neddDeviceID)
                    {
                        // The seal name is looked up under the same parent as the serial. When it
                        // is missing, the message uses 未知签章.
                        XmlNode pname = nd.ParentNode.SelectSingleNode("SignatureName");
                        string signame = "未知签章";
                        if (pname != null)
                        {
                            signame = pname.InnerXml;
                        }
                        rtnvalue += "签章" + signame + "所用加密锁和当前加密锁不一致。\r\n";
                    }
                }

                // The count covers all seals, including those made with another lock, which were
                // reported above.
                if (preader.SignatureCount() < neednum)
                {
                    Log.WriteLog("Error:", strfile + "盖章个数不够");
                    rtnvalue += "需要签章";
                }
            }
            catch (System.Exception err)
            {
                BugTracking.LogException(err);
                Log.WriteLog("Error:", strfile + "验证签章：" + err.Message);
                return err.Message;
            }
            finally
            {
                // Closes the opened file on every path after a successful open, including the
                // return inside the catch.
                preader.WebClose();
            }
            return rtnvalue;
        }

        /// <summary>
        /// 对最终生成的招标文件进行XSD校验
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="xsdfile"></param>
        public static bool CheckXML(string xmlfile,string xsdfile,CzcTable.CzcTable ResultTable)
        {
            // Reset before every run, because Eventcallback only ever clears the flag.
            isok = true;
            // Eventcallback writes through the static field, so the table has to be assigned here
            // before reading starts.
            CheckResultTable = ResultTable;
            // The schema is read and compiled before the try block, so a schema file that is
            // missing or invalid throws to the caller.
            XmlTextReader txr = new XmlTextReader(xsdfile);
            XmlSchemaSet xss = new XmlSchemaSet();
            // A null target namespace makes the set use the schema's own targetNamespace.
            xss.Add(null, txr);
            XmlReaderSettings xrs = new XmlReaderSettings();
            xrs.ValidationType = ValidationType.Schema;
            xrs.Schemas = xss;
            // With a handler attached, validation errors go to Eventcallback instead of being
            // thrown, so the read loop below reaches the end of the file and every error gets its
            // own row.
            xrs.ValidationEventHandler += new ValidationEventHandler(Eventcallback);
            // Validation happens as the document is read, so the empty loop below is what drives
            // it.
            System.Xml.XmlReader vr = XmlReader.Create(xmlfile, xrs);
            try
            {
                while (vr.Read()) ;
            }
            catch (System.Exception e)
            {
                // An XML file that is not well formed throws out of Read and ends up here, with a
                // message box and false, even if Eventcallback has added no rows.
                MessageBox.Show(e.Message);
                txr.Close();
                vr.Close();
                return false;
            }
            txr.Close();
            vr.Close();
            // Holds false when Eventcallback saw at least one error during the read.
            return isok;
        }

        /// <summary>
        /// Only errors are recorded. Warnings are ignored and do not fail validation.
        /// </summary>
        private static void Eventcallback(object sender, ValidationEventArgs args)                                    
        {
            // args.Exception carries the message for each schema error. Each one is logged and
            // gets its own row.
            if (args.Severity == XmlSeverityType.Error)                                                          
            {
                Log.WriteLog("Error:", "Xsd校验Zbcontent.xml" + args.Exception.Message);
                ShowResult(CheckResultTable, "Xsd校验Zbcontent.xml", "", args.Exception.Message, "", false);
                isok = false;                                                                                        
            }
        }

        /// <summary>
        /// Checks the project details the user entered. Every field is reported, so one run lists
        /// all problems instead of stopping at the first.
        /// </summary>
        public static bool CheckXmlInfo(ZBMainForm Mform, CzcTable.CzcTable CheckResultTable)
        {
            // If the lock cannot be taken, the method returns before the try block, so
            // LeaveDistinct runs only after SetDistinct succeeded.
            if (!FuncLib.SetDistinct())
            {
                // Returns false without adding any row when the lock cannot be taken.
                return false;
            }
            Log.WriteLog("Message:", "CheckXmlInfo Start------------------------------");
            // Starts true and is cleared by each failed check. Each check adds its own row either
            // way.
            bool  iresult=true;
            try
            {
                #region 基本项目信息
                // The tender section number is accepted with 1 to 49 characters.
                if (Mform.zbinfo_obj.BiaoDuanBM.Length > 49)
                {
                    Log.WriteLog("Error", "BiaoDuanBM长度超过50。");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段编号", "长度超过50。", "BiaoDuanBM", false);
                }
                else if (Mform.zbinfo_obj.BiaoDuanBM.Length == 0)
                {
                    Log.WriteLog("Error", "BiaoDuanBM为空！");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "标段编号", "为空！", "BiaoDuanBM", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "标段编号", "成功添加。", "BiaoDuanBM", true);
                }

                // The tender section name is accepted with 1 to 254 characters. A 255-character
                // name is reported as too long.
                if (Mform.zbinfo_obj.BiaoDuanMC.Length > 254)
                {
                    Log.WriteLog("Error", "BiaoDuanName长度超过255。");
                    ShowResult(CheckResultTable, "项目概况", "标段名称", "长度超过255。", "BiaoDuanMC", false);
                    iresult = false;
                }
                else if (Mform.zbinfo_obj.BiaoDuanMC.Length == 0)
                {
                    Log.WriteLog("Error", "BiaoDuanName为空！");
                    ShowResult(CheckResultTable, "项目概况", "标段名称", "为空！", "BiaoDuanMC", false);
                    iresult = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "标段名称", "成功添加。", "BiaoDuanMC", true);
                }

                // The tender agency is accepted with 1 to 254 characters, like the section name.
                if (Mform.zbinfo_obj.ZhaoBiaoDL.Length > 254)
                {
                    Log.WriteLog("Error", "ZhaoBiaoDL长度超过255。");
                    iresult = false;
                    ShowResult(CheckResultTable, "项目概况", "招标代理", "长度超过255。", "ZhaoBiaoDL", false);
                }
                else if (Mform.zbinfo_obj.ZhaoBiaoDL.Length == 0)
                {
                    Log.WriteLog("Error", "ZhaoBiaoDL为空！");
                    iresult = false;
                    ShowResult(CheckResultTable, "项目概况", "招标代理", "为空！", "ZhaoBiaoDL", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "招标代理", "成功添加。", "ZhaoBiaoDL", true);
                }

                string strlogname = "";
                try
                {
                    // On success, the row below shows the address text itself as its message.
                    strlogname = FuncLib.GetMacAddress();
                }
                catch (System.Exception errmac)
                {
                    Log.WriteLog("Error", "GetMacAddress()"+errmac.Message);
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "", "网卡地址", "为空！", "", false);
                }
                // If GetMacAddress threw, strlogname is still empty, so the "empty" row below is
                // added as well.
                if (strlogname.Length > 50)
                {
                    Log.WriteLog("Error", "GetMacAddress()长度超过50。");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "", "网卡地址", "长度超过50。", "", false);
                }

                else if (strlogname.Length == 0)
                {
                    Log.WriteLog("Error", "GetMacAddress()为空！");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "", "网卡地址", "为空！", "", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "", "网卡地址", strlogname, "", true);
                }

                // Unlike the two fields above, the construction unit allows up to 255 characters,
                // so a 255-character value passes here.
                if (Mform.zbinfo_obj.JianSheDW.Length > 255)
                {
                    Log.WriteLog("Error", "JianSheDW长度超过255。");
                    iresult = false;
                    ShowResult(CheckResultTable, "项目概况", "建设单位", "长度超过255。", "JianSheDW", false);
                }
                else if (Mform.zbinfo_obj.JianSheDW.Length == 0)
                {
                    Log.WriteLog("Error", "JianSheDW为空！");
                    iresult = false;
                    ShowResult(CheckResultTable, "项目概况", "建设单位", "为空！", "JianSheDW", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "建设单位", "成功添加。", "JianSheDW", true);
                }

                try
                {
                    // Both null and empty count as missing.
                    if (Mform.CurrentPjInfo.strcreatetime == null || Mform.CurrentPjInfo.strcreatetime == "")//招标创建时间
                    {
                        // Fills in a missing creation time in the sortable format, for example
                        // 2013-05-01T08:30:00.
                        Mform.CurrentPjInfo.strcreatetime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");//帆软需要
                        Log.WriteLog("Warning:", " CurrentPjInfo.strcreatetime为空，已经自动生成！");
                    }
                }
                catch (System.Exception errC)
                {
                    ShowResult(CheckResultTable, "项目概况", "工程创建时间", errC.Message, "", false);
                    iresult = false;
                }

                string strtemp = "";
                // strtemp is reused later for the path of the scoring settings file.
                strtemp = Mform.datalib.GetStringFromKey("ZBJingjibiaopath");//jingjibiao path
                // Only a null key counts as not imported. An empty name builds a path to the
                // folder itself, which File.Exists reports as false, so the check is skipped.
                if (strtemp == null)
                {
                    Log.WriteLog("Error", "还没有导入经济标！");
                    iresult = false;
                    ShowResult(CheckResultTable, "工程量清单", "经济标", "尚未导入！", "", false);
                }
                else
                {
                    string strjingjibiaofile = Mform.CurrentPjInfo.SavePath + "\\" + strtemp;

                    if (File.Exists(strjingjibiaofile))
                    {
                        XmlTextReader readertmp = null;
                        //直接读取经济标编号
                        try
                        {
                            // External resources are not resolved while the economic bid file is
                            // read.
                            readertmp = new XmlTextReader(strjingjibiaofile);
                            readertmp.XmlResolver = null;
                            bool bFind = false;

                            // Reads only up to the first JingJiBiao element and compares its
                            // BiaoDuanNO with the number entered. A missing attribute gives null,
                            // which never matches.
                            while (readertmp.Read())
                            {
                                if (readertmp.NodeType == XmlNodeType.Element)
                                {
                                    if (readertmp.LocalName == "JingJiBiao")
                                    {
                                        bFind = true;
                                        break;
                                    }
                                }
                                else
                                    continue;
                            }//while

                            if (bFind)
                            {
                                // The reader is still on the JingJiBiao element, so GetAttribute
                                // reads that element. The comparison is exact and case-sensitive.
                                if (readertmp.GetAttribute("BiaoDuanNO") != Mform.zbinfo_obj.BiaoDuanBM)
                                {
                                    ShowResult(CheckResultTable, "", "经济标", "经济标中标段编号与项目概况中填写的不一致！", "", false);
                                    Log.WriteLog("Error", "经济标中标段编号与项目概况中填写的不一致！");
                                    iresult = false;
                                }


                            }
                            else
                            {
                                ShowResult(CheckResultTable, "", "经济标", "经济标xml文件格式不正确找不到JingJiBiao元素！", "", false);
                                Log.WriteLog("Error", "经济标xml文件格式不正确找不到JingJiBiao元素！");
                                iresult = false;
                            }

                            readertmp.Close();
                        }
                        catch
                        {
                            // A malformed economic bid file lands here. The reader is closed, and
                            // one import-failure row is added.
                            if (readertmp != null)
                            {
                                readertmp.Close();
                            }
                            ShowResult(CheckResultTable, "", "经济标", "经济标文件不能成功导入，请检查文件内容！", "", false);
                            Log.WriteLog("Error", "经济标文件不能成功导入，请检查文件内容！");
                            iresult = false;
                        }

                    }
                }//strtemp
                Application.DoEvents();

                // For example, 0 days is reported and 1 day passes.
                if (Mform.zbinfo_obj.Jhgq <= 0)
                {
                    ShowResult(CheckResultTable, "项目概况", "计划工期", "天数小于或等于0", "Jhgq", false);
                    Log.WriteLog("Error", "计划工期小于或等于0");
                    iresult = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "计划工期", "成功添加。", "Jhgq", true);
                }
                // The quality requirement is accepted with 1 to 50 characters.
                if (Mform.zbinfo_obj.Zlyq.Length > 50)
                {
                    ShowResult(CheckResultTable, "项目概况", "质量要求", "字数超过50。", "Zlyq", false);
                    Log.WriteLog("Error", "'质量要求'长度超过50。");
                    iresult = false;
                }
                else if (Mform.zbinfo_obj.Zlyq.Length == 0)
                {
                    ShowResult(CheckResultTable, "项目概况", "质量要求", "为空！", "Zlyq", false);
                    Log.WriteLog("Error", "'质量要求'为空！");
                    iresult = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "质量要求", "成功添加。", "Zlyq", true);
                }

                // The ZbrDb field is required only when IsWeiTuo is 1, matching the
                // entrustment-letter generation in TestZbFile.
                if (Mform.zbinfo_obj.IsWeiTuo == 1)
                {
                    if (string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("ZbrDb")))
                    {
                        ShowResult(CheckResultTable, "保证金委托书", "招标人法定代表或其授权人", "为空！", "ZbrDb", false);
                        Log.WriteLog("Error", "'招标人法定代表或其授权人'为空！");
                        iresult = false;
                    }
                    else
                    {
                        ShowResult(CheckResultTable, "保证金委托书", "招标人法定代表或其授权人", "成功添加。", "ZbrDb", true);
                    }
                }

                // The preparer name is accepted with 1 to 50 characters.
                if (Mform.zbinfo_obj.BZR.Length > 50)
                {
                    Log.WriteLog("Error", "'编制人'长度超过50。");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人", "长度超过50", "BZR", false);
                }
                else if (Mform.zbinfo_obj.BZR.Length == 0)
                {
                    Log.WriteLog("Error", "'编制人'为空！");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人", "为空！", "BZR", false);
                }
                else
                {
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人", "成功添加。", "BZR", true);
                }

                //对职称进行判定
                string strZCIndex = "";
                // Read from the data library as text and parsed as an index into ndValues below.
                strZCIndex = Mform.datalib.GetStringFromKey("BZR_ZhiCheng_Index");

                // The list has 20 entries. The index is compared only against this count, so 19
                // passes and 20 is reported. The entries themselves are not read here.
                string[] ndValues = new string[] { "101", "102", "103", "104", "201", "202", "203", "301", "302", 
                    "401", "402", "501", "502", "601", "602", "701", "702", "703", "801", "901" };
                // int.Parse throws if the key is empty or not a number. CheckXmlInfo has no catch,
                // so the exception reaches TestZbFile's handler.
                if (int.Parse(strZCIndex) >= ndValues.Length)
                {
                    ShowResult(CheckResultTable, "项目概况", "编制人职称", "未知格式.", "BZR_ZhiCheng", false);
                    Log.WriteLog("Error", "编制人职称未知格式");
                    iresult = false;
                }

                // An unrecognised qualification is reported, but it does not make the result
                // false.
                if (Mform.zbinfo_obj.BZR_ZhuCeZiGe != "无职称" && Mform.zbinfo_obj.BZR_ZhuCeZiGe != "注册造价师"
                    && Mform.zbinfo_obj.BZR_ZhuCeZiGe != "造价员")
                {
                    ShowResult(CheckResultTable, "项目概况", "编制人资格", "未能识别", "BZR_ZhuCeZiGe", false);
                }

                // The preparer's post certificate number is accepted with 1 to 50 characters.
                if (Mform.zbinfo_obj.BZR_ShangGangZheng.Length > 50)
                {
                    Log.WriteLog("Error", "'编制人上岗证号'长度超过50。");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人上岗证号", "长度超过50。", "BZR_ShangGangZheng", false);
                }
                else if (Mform.zbinfo_obj.BZR_ShangGangZheng.Length == 0)
                {
                    Log.WriteLog("Error", "'编制人上岗证号'为空");
                    iresult = false;
                    CheckZB.ShowResult(CheckResultTable, "项目概况", "编制人上岗证号", "为空！", "BZR_ShangGangZheng", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "编制人上岗证号", "成功添加。", "BZR_ShangGangZheng", true);
                }

                // Only presence is checked. The date text is not parsed.
                if (string.IsNullOrEmpty(Mform.zbinfo_obj.DYEndDate))
                {
                    ShowResult(CheckResultTable, "项目概况", "投标人提出疑问或澄清的截止时间", "未填写!", "DYEndDate", false);
                    Log.WriteLog("Error", "投标人提出疑问或澄清的截止时间未填写");
                    iresult = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "投标人提出疑问或澄清的截止时间", "成功添加。", "DYEndDate", true);
                }
                // As with the previous date, only presence is checked.
                if (string.IsNullOrEmpty(Mform.zbinfo_obj.TbjzTime))
                {
                    ShowResult(CheckResultTable, "项目概况", "投标截止时间", "未填写!", "TbjzTime", false);
                    Log.WriteLog("Error", "投标截止时间未填写");
                    iresult = false;
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "投标截止时间", "成功添加。", "TbjzTime", true);
                }
                if (string.IsNullOrEmpty(Mform.zbinfo_obj.KaiBiaoPlace.ToString()))
                {
                    iresult = false;
                    ShowResult(CheckResultTable, "项目概况", "开标地点", "为空！", "KaiBiaoPlace", false);
                }
                else
                {
                    ShowResult(CheckResultTable, "项目概况", "开标地点", "成功添加。", "KaiBiaoPlace", true);
                }
                #endregion


                #region 招标文件编制
                //资金来源
                if (string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("ZJLY")))
                {
                   
                    // Failure rows for these four items use 投标人须知 as the sub-item and name the
                    // field in the message, while pass rows name the field as the sub-item.
                    iresult = false;
                    ShowResult(CheckResultTable, "招标文件编制", "投标人须知", "“资金来源”项为空！", "ZJLY",false);
                }
                else
                {
                    ShowResult(CheckResultTable, "招标文件编制", "资金来源", "成功添加。", "ZJLY", true);
                }

                //招标范围
                if (string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("ZBFW")))
                {

                    iresult = false;
                    ShowResult(CheckResultTable, "招标文件编制", "投标人须知", "“招标范围”项为空！", "ZBFW",false);
                }
                else
                {
                    ShowResult(CheckResultTable, "招标文件编制", "招标范围", "成功添加。", "ZBFW", true);
                }

                //资金落实情况
                if (string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("ZJLS")))
                {

                    iresult = false;
                    ShowResult(CheckResultTable, "招标文件编制","投标人须知", "“资金落实情况”项为空！", "ZJLS",false);
                }
                else
                {
                    ShowResult(CheckResultTable, "招标文件编制", "资金落实情况", "成功添加。", "ZJLS", true);
                }

                //投标有效期
                if (string.IsNullOrEmpty(Mform.datalib.GetStringFromKey("TouBiaoYouXiao")))
                {

                    iresult = false;
                    ShowResult(CheckResultTable, "招标文件编制","投标人须知", "投标有效期为空！", "TouBiaoYouXiao",false);
                }
                else
                {
                    ShowResult(CheckResultTable, "招标文件编制", "投标有效期", "成功添加。", "TouBiaoYouXiao", true);
                }

                #endregion

                #region 评标办法
                // The scoring settings file only has to contain a PFMethod element. Its content is
                // checked later in CheckBiaoShu.
                strtemp = Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml";
                if (File.Exists(strtemp))
                {
                    // This read has no catch of its own, so a malformed file throws through the
                    // finally below to TestZbFile's handler.
                    XmlTextReader readertmp = new XmlTextReader(strtemp);
                    bool bFind = false;

                    while (readertmp.Read())
                    {
                        if (readertmp.NodeType == XmlNodeType.Element)
                        {
                            if (readertmp.LocalName == "PFMethod")
                            {
                                bFind = true;

                                break;
                            }
                        }
                        else
                            continue;
                    }//while

                    // The element name is compared exactly, so a lower-case pfmethod here is not
                    // accepted.
                    if (!bFind)
                    {
                        ShowResult(CheckResultTable, "评标办法", "", "评标办法xml文件格式不正确找不到PFMethod元素。", "",false);
                        Log.WriteLog("Error", "评标办法xml文件格式不正确找不到PFMethod元素");
                        iresult = false;
                    }

                    readertmp.Close();
                }
                else
                {
                    // A missing PBBFSet.xml is reported as a failure.
                    ShowResult(CheckResultTable, "评标办法", "", "未能找到评标办法的文件", "", false);
                    Log.WriteLog("Error", "未能找到评标办法相关设置文件！");
                    iresult = false;
                }
                #endregion

                // Saves the value dictionary, including any creation time filled in above.
                Mform.datalib.SaveValueDictionary();
            }
            finally
            {
                // Runs after the lock was taken, even when a check throws.
                FuncLib.LeaveDistinct();
                // Logged in the finally block, so the end marker is written even when a check
                // throws.
                Log.WriteLog("Message:", "CheckXmlInfo End------------------------------");
            }
            // Reached only when no check threw, and false when any check above failed.
            return iresult;
        }
    }
}
