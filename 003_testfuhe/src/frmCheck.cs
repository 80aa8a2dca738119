/*
 * Checks tender (招标) and bid (投标) XML files and shows the findings in the grid control `cellErr`.
 * A public entry point (`CheckZbTb`, `ValidateZb`, `CheckZb`) runs three steps in order. First it
 * validates the file against an XSD schema, with `Eventcallback` collecting errors into `bisok`
 * and `strerr`. Next `checkBdbmXmmc` compares section numbers with the reference file set through
 * `SetBlkPath`, which must be called first. Then `Fhjc` runs either the native DLL or the managed
 * checker and loads its report into the grid before opening the form modally. `strReport`
 * remembers that report for the export button. `CheckBiaoShu` separately checks scoring totals in
 * a technical bid file and writes each problem as a row of a caller-supplied table.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.Runtime.InteropServices;
using CzcTable;
using System.Configuration;


namespace testfuhe
{
    public partial class frmCheck : Form
    {
   
        /// <summary>
        /// Native checker used by `Fhjc` when the NewChkType setting is "0". `Fhjc` treats 1 and 2
        /// as finished checks and shows an error message for 0, 3, 4 and 5.
        /// </summary>
        [DllImport("网上招投标符合检查(工具).dll", CallingConvention = CallingConvention.StdCall)]  //公共函数接口    
        static extern Int32 initxmlcmp(IntPtr hd, char[] chZb, char[] chTb, Int32 ixmxx);
        /// <summary>
        /// Set from the `str` attribute of a XianJia element when `checkBdbmXmmc` reads the
        /// reference file, and passed to the managed checker in `Fhjc`. It is not reset between
        /// calls, so it keeps its last value until another XianJia element is read.
        /// </summary>
        private string ZbXianJia = string.Empty;

 

        /// <summary>
        /// The constructor prepares the grid for a report: it logs in the control, sets the window
        /// icon, applies `SetCellFormat`, then fixes the header row and column count on sheet 0.
        /// </summary>
        public frmCheck()
        {
            // Creates `cellErr` and the other controls, so it has to run before any `cellErr` call
            // below.
            InitializeComponent();

            // These three values are passed to the grid control's `Login` before any formatting
            // call is made on it.
            string licensestr = "XXXX-XXXX-XXXX-XXXX";
            string authority = "CELL-AUTH-CODE";
            string company = "示例软件集团";

            cellErr.Login(company, authority, licensestr);

            // The icon is looked up in a Picture folder beside the executable. If the file is
            // missing the form simply keeps its default icon.
            string strIconFile = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Picture\\FTB.ico";
            if (File.Exists(strIconFile))
            {
                Icon myIcon = Icon.ExtractAssociatedIcon(strIconFile);
                this.Icon = myIcon;
            }
            // The form stays hidden until a check method decides to show it with `ShowDialog`.
            this.Visible = false;
            // If formatting fails, the user sees a generic error and the fixed-row and column
            // setup below is skipped, though the form object is still constructed.
            if (!SetCellFormat(cellErr))
            {
                MessageBox.Show("程序执行发生错误！");
                return;
            }

            // Sets up the fixed row first and then five columns on sheet 0, ready for a report
            // that `Fhjc` or `ShowWaring` imports later.
            cellErr.SetFixedRow(0, 1);
            cellErr.SetCols(5, 0);
        }

        /// <param name="iShowLabel">0 不显示标签 1 显示标签</param>
        private bool SetCellFormat(AxCELL50Lib.AxCell axcell,int iShowLabel=0)
        {
            // Prepares every sheet of `axcell` for display: it sets the select mode, hides page
            // breaks, hides the side and top labels, and shows sheet tabs only when `iShowLabel`
            // is 1. Column widths are derived from each sheet's paper width. It reads the current
            // print margins, sets the last two margin arguments to 100 while the widths are
            // computed, and then sets them to 0. It returns false after showing and logging any
            // exception.
            axcell.SetSelectMode(0, 2);

            // Margins are read with indexes 0, 2 and 1. Only `iundo` and `ido` are passed back to
            // `PrintSetMargin`, in that order, both here and after the loop.
            int iundo = axcell.PrintGetMargin(0);
            int iup = axcell.PrintGetMargin(2);
            int ido = axcell.PrintGetMargin(1);
            axcell.PrintSetMargin(ido, iundo, 100, 100);

            try
            {
                // The calls from here on can throw from the control, so they sit inside the try; a
                // failure is reported through the catch and the false return value.
                axcell.ShowPageBreak(0);

                //cell不保存原纸张宽度
                for (int i = 0; i < axcell.GetTotalSheets(); i++)
                {
                    // Applied to every sheet. The sheet label follows `iShowLabel` (`Fhjc` passes
                    // 1 when a report spans several sheets), while side and top labels are always
                    // hidden.
                    axcell.ShowSheetLabel(iShowLabel, i);
                    axcell.ShowSideLabel(0, i);
                    axcell.ShowTopLabel(0, i);

                    // The unit width is (paper width − 90) / 7 with integer division. For example
                    // 790 gives 100, so columns 1 to 4 become 110, 200, 200 and 220. A width of
                    // 800 gives 710 / 7 = 101. A paper width below 90 makes the unit negative.
                    int ipaper = axcell.PrintGetPaperWidth(i);
                    ipaper = (ipaper - 90) / 7;

                    // Column 0 is given width 0, so the row-header column takes no space in the
                    // report view.
                    axcell.SetColWidth(0, 0, 0, i);
                    axcell.SetColWidth(0, ipaper + 10, 1, i);
                    axcell.SetColWidth(0, ipaper * 2, 2, i);
                    axcell.SetColWidth(0, ipaper * 2, 3, i);
                    axcell.SetColWidth(0, ipaper * 2 + 20, 4, i);
                    // Columns 5 and 6 get width 1, so anything imported into them is present but
                    // barely visible.
                    axcell.SetColWidth(0, 1, 5, i);

                    axcell.SetColWidth(0, 1, 6, i);
                }

                // Reapplies the left and right margins read at the start, now with 0 for the last
                // two arguments.
                axcell.PrintSetMargin(ido, iundo, 0, 0);

                return true;
            }
            catch (Exception se)
            {

                // Every control failure in this method ends here. Callers treat the false result
                // as a reason to stop and enable the OK button.
                MessageBox.Show(se.Message);
                JingJiBiao.Log.WriteLog(JingJiBiao.LogType.ErrorLog, se.ToString());

                return false;
            }
        }

        /// <summary>
        /// Path of the reference file, set through `SetBlkPath`. While it is empty, `CheckZbTb`
        /// skips the section-number checks, but `ValidateZb` refuses to run because it requires
        /// this file to exist.
        /// </summary>
        string strblkfile = "";
        public void SetBlkPath(string strblk)
        {

            // Stored without any check; existence is tested only when a check method uses the
            // path.
            strblkfile = strblk;
        }

        /// <summary>
        /// Path of the report file last loaded into the grid. `btnout_Click` copies this file when
        /// the user exports.
        /// </summary>
        string strReport = string.Empty;

        /// <summary>
        /// 招标和投标文件标段编号检查
        /// </summary>
        private bool checkBdbmXmmc(int ilb,string strfile,string strblk,bool bzbkzj)
        {
            // Returns true only when both files exist, `strfile` contains a JingJiBiao element,
            // and its BiaoDuanNO attribute equals the reference file's biaoduanbm `str` value.
            // `ilb` 0 selects the tender-file message. Other values select the control-price
            // message when `bzbkzj` is true and the bid-file message when it is false. Every
            // failure shows a message box before returning false.
            if (!File.Exists(strfile))
            {
                MessageBox.Show(strfile + "文件不存在！", "工程基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!File.Exists(strblk))
            {
                MessageBox.Show(strblk + "文件不存在！", "工程基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Both values start empty. If neither file supplies its attribute they stay "" and
            // compare as equal.
            string strXmmc="";
            string strbldm = ""; 
            try
            {
                StringBuilder sb = new StringBuilder();
                // First pass is a forward-only scan of the whole reference file. It matches
                // element names without regard to case and keeps the last `str` attribute seen on
                // XianJia and on biaoduanbm elements.
                XmlTextReader r1 = new XmlTextReader(strblk);
                // Setting the resolver to null stops the reader from fetching any external DTD or
                // entity that the file refers to.
                r1.XmlResolver = null;
                try
                {
                    while (r1.Read())
                    {
                        if (XmlNodeType.Element == r1.NodeType)
                        {
                            if (r1.LocalName.Equals("XianJia", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (r1.HasAttributes)
                                {
                                    int iremm = r1.AttributeCount;
                                    for (int i = 0; i < iremm; i++)
                                    {
                                        // Moving onto each attribute in turn is harmless to the
                                        // scan, because the next `Read` call continues from the
                                        // element's position.
                                        r1.MoveToAttribute(i);
                                        if (r1.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            ZbXianJia = r1.Value;
                                        }
                                    }
                                }

                            }
                            else if (r1.LocalName.Equals("biaoduanbm", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (r1.HasAttributes)
                                {
                                    int iremm = r1.AttributeCount;
                                    for (int i = 0; i < iremm; i++)
                                    {
                                        r1.MoveToAttribute(i);
                                        if (r1.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strbldm = r1.Value;
                                        }
                                    }
                                }

                            }
                        }
                    }

                }
                catch (System.Exception sf)
                {
                    // A parse error is logged and ignored, so values read before the bad spot are
                    // kept and checking goes on with them.
                    JingJiBiao.Log.WriteLog(JingJiBiao.LogType.ErrorLog, sf.ToString());

                }
                finally
                {
                    // The finally block closes the file handle whether or not the scan hit an
                    // error.
                    r1.Close();
                }

                bool bok = false;
                // Second pass stops at the first JingJiBiao element, so any later JingJiBiao
                // elements are never looked at.
                XmlTextReader r2 = new XmlTextReader(strfile);
                r2.XmlResolver = null;
                try
                {
                    while (r2.Read())
                    {
                        if (XmlNodeType.Element == r2.NodeType)
                        {
                            if (r2.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // The flag is set as soon as the element is found, even if it has
                                // no attributes. In that case `strXmmc` stays "" and is compared
                                // as such.
                                bok = true;
                                if (!r2.HasAttributes)
                                    break;

                                int irem = r2.AttributeCount;
                                for (int i = 0; i < irem; i++)
                                {
                                    r2.MoveToAttribute(i);
                                    if (r2.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strXmmc = r2.Value;
                                        // The first matching attribute ends the attribute loop,
                                        // and the outer break below ends the document scan.
                                        break;
                                    }
                                }
                                break;
                            }

                        }
                    }

                }
                catch (System.Exception ser)
                {
                    JingJiBiao.Log.WriteLog(JingJiBiao.LogType.ErrorLog, ser.ToString());
                }
                finally
                {
                    r2.Close();
                }
                // Only a file with no JingJiBiao element at all gets this message. A missing
                // BiaoDuanNO attribute is reported as a mismatch instead.
                if (!bok)
                {
                    MessageBox.Show(strfile + "没有发现JingJiBiao节点！", "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                bool bresult = true;
                // This is an exact, case-sensitive comparison. "BD01" and "bd01" mismatch, while
                // two empty values match.
                if (strXmmc != strbldm)
                {
                    bresult = false;
                }

                if (!bresult)
                {
                    // `ilb` 0 is the call on the tender file, made from both `CheckZbTb` and
                    // `ValidateZb`.
                    if (ilb == 0)
                    {
                        sb.Append("工程量清单标段编号与招标文件标段编号不一致，请重新确认后导入！");
                        MessageBox.Show(sb.ToString(), "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                    else if (bzbkzj)
                    {
                        // `bzbkzj` true means the file being checked is compared as a
                        // control-price file.
                        sb.Append("工程量清单标段编号与招标控制价文件标段编号不一致，请重新确认后导入！");
                        MessageBox.Show(sb.ToString(), "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }
                    else
                    {
                        // This branch falls through to the shared `return false` below.
                        sb.Append("工程量清单标段编号与投标文件标段编号不一致，请重新确认后导入！");
                        MessageBox.Show(sb.ToString(), "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    return false;
                }

                return true;
            }
            catch (Exception se)
            {
                // Errors outside the two reader loops, such as failing to open a file, are shown
                // here without being logged.
                MessageBox.Show(se.Message);

                return false;
            }
        }


        /// <summary>
        /// Validates the bid file against the bid schema, then checks section numbers for the
        /// tender and bid files, then returns `Fhjc`'s code. It returns 0 for a missing file,
        /// missing schema, invalid XML or a validation exception, and 1 when a section number
        /// mismatches. Because `File.Exists("")` is false, an empty `strTbfile` returns 0 at the
        /// bid-file existence check.
        /// </summary>
        public int CheckZbTb(IntPtr hd, string strZbfile, string strTbfile,bool bzbkzj,int ixmxx)
        {

            // The caption is set and `DoEvents` lets the title repaint before the blocking work
            // starts.
            if (strTbfile == "")
            {
                this.Text = "招标文件检查";
                Application.DoEvents();
            }
            else
            {
                this.Text = "招标文件检查";
                Application.DoEvents();
            }

            // Both paths must name existing files before the schema file is even looked up.
            if (!File.Exists(strZbfile))
            {
                MessageBox.Show("招标文件" + strZbfile + "不存在！", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            if (!File.Exists( strTbfile))
            {
                MessageBox.Show("投标文件" + strTbfile + "不存在！",Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }


            // The bid schema must sit in the application's startup folder under this fixed name.
            string xsdfile = Application.StartupPath + "\\南京建设工程数据交换标准(投标).xsd";
            if (!File.Exists(xsdfile))
            {
                MessageBox.Show(xsdfile + "文件不存在！", "投标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }

            //指向XML   
            XmlTextReader xsdReader = new XmlTextReader(xsdfile);
            //创建XSD的集合   
            XmlSchemaCollection sCol = new XmlSchemaCollection();
            //将XSD添加到集合中   
            sCol.Add(null, xsdReader);

            // A validating reader wraps the plain reader of the bid file. Every schema problem
            // found while reading is delivered to `Eventcallback` rather than thrown.
            XmlTextReader r1 = new XmlTextReader(strTbfile);
            XmlValidatingReader reader1 = new XmlValidatingReader(r1);
            reader1.ValidationType = ValidationType.Schema;
            reader1.Schemas.Add(sCol);
            reader1.XmlResolver = null;

            // The flag must be reset before reading, because `Eventcallback` only ever clears it
            // and it is shared with the other validation methods.
            bisok = true;
            reader1.ValidationEventHandler += new ValidationEventHandler(Eventcallback);
            try
            {
                while (reader1.Read()) ;
                // The readers are closed only after the whole document has been read, so every
                // validation event has been raised by the time `bisok` is checked.
                xsdReader.Close();
                r1.Close();
                reader1.Close();

                // The message lists the text gathered in `strerr` by `Eventcallback`.
                if (!bisok)
                {
                    MessageBox.Show("投标文件格式不符合接口规范！！\n" + strerr, "招文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 0;
                }

            }
            catch(Exception e0)
            {
                // An exception such as malformed XML ends the check with 0 and no message shown.
                return 0;
            }

            // The tender file is checked with `ilb` 0. A mismatch returns 1, and `Fhjc` does not
            // run.
            if ((strZbfile != "") && (strblkfile != ""))
            {
               if(!checkBdbmXmmc(0, strZbfile, strblkfile,bzbkzj))
               return 1;
            }
            // The bid file is checked against the same reference file, with `ilb` 1.
            if ((strTbfile != "") && (strblkfile != ""))
            {
                if (!checkBdbmXmmc(1, strTbfile, strblkfile, bzbkzj))
                    return 1;
            }
          
            // When both pre-checks pass, the caller receives whatever `Fhjc` returns: 2 for
            // passed, 1 for a shown report, 0 for an error.
            int irt = Fhjc(hd, strZbfile, strTbfile, bzbkzj, ixmxx);
            return irt;
        }

        /// <summary>
        /// Runs the conformance check and presents its result. Only NewChkType "0" selects the
        /// native DLL; a missing setting or any other value selects the managed
        /// `JingJiBiao.CallMethod` (`chktype` 1). It returns 2 when the check passed (showing
        /// warnings if any), 0 after an error message, and 1 after the report dialog closes or on
        /// an exception. An empty `strTbfile` runs the tender-only check.
        /// </summary>
        private int Fhjc(IntPtr hd, string strZbfile, string strTbfile, bool bzbkzj, int ixmxx)
        {
            int iret = 0;
            int chktype = 1;
            string strResult = "";

            string strtype = ConfigurationManager.AppSettings.Get("NewChkType");
            string strdebugpdf = ConfigurationManager.AppSettings.Get("DebugPdf");
            // `ConfigurationManager` returns null for a missing key, and null is not "0", so the
            // new library stays selected.
            if ("0" == strtype)
            {
                chktype = 0;
            }

            if (chktype == 1)
            {
                // Mode 1 expects the report as Report.txt beside the bid file, or beside the
                // tender file when there is no bid file.
                if (File.Exists(strTbfile))
                    strResult = Path.GetDirectoryName(strTbfile) + "\\" + "Report.txt";
                else
                    strResult = Path.GetDirectoryName(strZbfile) + "\\" + "Report.txt";
            }
            else
            {
                // Mode 0 expects the report in a fixed file inside a 比较结果 subfolder beside the bid
                // file, or beside the tender file when there is no bid file.
                if (File.Exists(strTbfile))
                    strResult = Path.GetDirectoryName(strTbfile) + "\\比较结果\\符合性检查比较结果.txt";
                else
                    strResult = Path.GetDirectoryName(strZbfile) + "\\比较结果\\符合性检查比较结果.txt";
            }


            char[] chZbfile, chTbfile;

            //如果是文件
            if (!File.Exists(strZbfile))
            {
                // Both branches show the same text. This return of 1 happens before any check has
                // run.
                if (strTbfile == "")
                    MessageBox.Show("招标文件不存在！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show("招标文件不存在！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);


                // Returning 1 here tells `ValidateZb` that the check did not pass, because only 2
                // counts as passed.
                return 1;
            }
            // The native function takes paths as character arrays, so they are converted before
            // the call.
            chZbfile = strZbfile.ToCharArray();

            try
            {
                //用于显示警告信息
                JingJiBiao.CallMethod cm = new JingJiBiao.CallMethod();
                // The XianJia value read by `checkBdbmXmmc` is handed over before any check method
                // of `cm` is called.
                cm.ZbXianJia = ZbXianJia;

                // The form stays hidden while the check runs; it is shown later only through
                // `ShowDialog`.
                this.Visible = false;
         
                // A non-empty bid path selects the tender-against-bid comparison.
                if (strTbfile != "")
                {
                    chTbfile = strTbfile.ToCharArray();
                    if (chktype == 0)
                    {
                        // In native mode the window handle and `ixmxx` are passed through
                        // unchanged, and the DLL's code is used as-is.
                        iret = initxmlcmp(hd, chZbfile, chTbfile, ixmxx);
                    }
                    else
                    {
                        // The log entry records that the managed library ran for this check.
                        JingJiBiao.Log.WriteLog(JingJiBiao.LogType.InfoLog, "NewChkType=1,启用新检查库！");
                        // `bzbkzj` chooses the comparison made against a control-price file
                        // instead of an ordinary bid file.
                        if (bzbkzj)
                        {
                            iret = cm.ChkbZbkzj(strZbfile, strTbfile);
                        }
                        else
                        {
                            iret = cm.ChkZbTbFile(strZbfile, strTbfile);
                        }
                        // The managed checker's 0 is mapped to 2 so both engines share one
                        // "passed" code. For example, `ChkZbTbFile` returning 0 becomes 2, while a
                        // return of 1 stays 1 and leads to the report.
                        if (iret == 0)
                            iret = 2;
                    }
                }
                else // 未提供投标文件
                {
                    // With no bid file, the native call receives null for the bid array.
                    if (chktype == 0)  //使用投标检查程序
                    {
                        // A null array is passed for the bid argument, so the DLL receives only
                        // the tender path.
                        iret = initxmlcmp(hd, chZbfile, null, ixmxx);
                    }
                    else
                    {
                        JingJiBiao.Log.WriteLog(JingJiBiao.LogType.InfoLog, "NewChkType=1,启用新检查库！");
                        // The tender-only managed check also has its 0 mapped to 2 below.
                        iret = cm.ChkZbFile(strZbfile);
                        if (iret == 0)
                            iret = 2;
                    }
                }
                // `DoEvents` lets pending paint messages run after the long check.
                this.Visible = false;
                Application.DoEvents();

                // Any code other than 1 or 2 counts as an error. Codes 0, 3, 4 and 5 show their
                // own message, other values show nothing, and every one of them returns 0.
                if (iret != 1 && iret != 2)
                {
                    if (iret == 0)
                        if (strTbfile == "")
                            MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (iret == 3)
                        if (strTbfile == "")
                            MessageBox.Show("招标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("招标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (iret == 4)
                        if (strTbfile == "")
                            MessageBox.Show("投标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("投标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else if (iret == 5)
                        if (strTbfile == "")
                            MessageBox.Show("缺少网上招投标符合检查(工具).dll 文件！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("缺少网上招投标符合检查(工具).dll 文件！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The assignment sets `iret` to 0, and 0 is what the caller receives.
                    return iret = 0;
                }
                // Passed: the whole grid on sheet 0 is merged into one cell that holds the pass
                // text.
                if (iret == 2)
                {
                    // The merge covers columns and rows from 0,0 up to the current column and row
                    // counts of sheet 0.
                    cellErr.MergeCells(0, 0, cellErr.GetCols(0), cellErr.GetRows(0));
                    cellErr.SetCellString(0, 0, 0, "通过符合检查。");

                    //显示警告
                    if (cm.Waring)
                    {
                        // When the managed checker flags warnings, `ShowWaring` loads the report
                        // and opens the dialog. Any error it throws is shown without changing the
                        // return value of 2.
                        try
                        {
                            ShowWaring(strResult, chktype  );
                        }
                        catch(Exception su)
                        {
                            MessageBox.Show(su.ToString());
                        }

                    }
                    // The result 2 is returned directly; the dialog is opened only when there were
                    // warnings.
                    cm = null;

                    return iret;
                }

                // Codes 1 and 2 reach this point, but 2 has already returned above. If the report
                // file is missing, the dialog still opens with the grid as it was.
                if (File.Exists(strResult))
                {
                    // In mode 1 an unchanged code of 1 comes from the checker and means the check
                    // failed; this message comes before the report opens.
                    if (1 == iret)
                    {
                        MessageBox.Show("投标文件没有通过符合性检查！", "招标文件检查");
                    }
                    // The grid is cleared before loading, and `strReport` is set so the export
                    // button copies this same file.
                    cellErr.ResetContent();
                    strReport = strResult;



                    //这里需要判断行数大于10000的话，需要分sheet存储，然后读取
                    string[] arrayLines = File.ReadAllLines(strResult);
                    // More than 10000 lines go through `WriteCellBySheets`, which spreads the
                    // lines over several sheets; 10000 lines or fewer are imported into a single
                    // sheet.
                    if (arrayLines.Length > 10000)
                    {
                        // A failure enables OK and returns 0 without opening the dialog.
                        if (!WriteCellBySheets(arrayLines)) { btnOK.Enabled = true; return 0; }

                        // Label mode 1 shows the sheet tabs so the user can move between the split
                        // sheets.
                        if (!SetCellFormat(cellErr, 1)) { btnOK.Enabled = true; return 0; }

                        // Clearing the reference lets the large line array be collected while the
                        // dialog is open.
                        arrayLines = null;
                    }
                    else
                    {
                        // Mode 1 reports are imported as text split on '|', mode 0 reports as CSV.
                        // The line array has already been read, but it is not reused here.
                        arrayLines = null;
                        if (chktype == 1)
                            cellErr.ImportTextFile(4, "|", strResult, -1);
                        else
                            cellErr.ImportCSVFile(strResult, 0);
                        // If formatting fails, OK is enabled and 0 is returned without opening the
                        // dialog.
                        if (!SetCellFormat(cellErr))
                        {
                            btnOK.Enabled = true;
                            return 0;
                        }

                        // Row 0 is skipped. Each imported row from 1 on gets styled by
                        // `SetCellCol` without a values array, so the imported text is kept.
                        for (int i = 1; i < cellErr.GetRows(0); i++)
                        {
                            SetCellCol(i);

                        }
                    }
                    // The first sheet is selected and the header row fixed before display, which
                    // also matters for the multi-sheet case.
                    cellErr.SetCurSheet(0);
                    cellErr.SetFixedRow(1, 1);
                    Application.DoEvents();
                }

                // OK is enabled only now. `ShowDialog` blocks until `btnOK_Click` sets
                // `DialogResult` or the window is closed.
                btnOK.Enabled = true;
                this.ShowDialog();

                Application.DoEvents();

            }
            catch (Exception exp)
            {
                // Any exception in the check or display shows a generic error, is logged as info,
                // and returns 1.
                MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                JingJiBiao.Log.WriteLog(JingJiBiao.LogType.InfoLog, "招标文件检查出错：" + exp.ToString());
                return 1;
            }


            // After the report dialog closes, the result is 1, which is not treated as passed.
            return 1;
        }


        /// <summary>
        /// 行中违背高亮的内容，按照每列进行高亮
        /// </summary>
        private void SetCellCol(int iRow, int iSheet=0, string[] arrayCellValues=null)
        {

            // Styles columns 1 to 6 of one row and optionally fills them first.
            // `arrayCellValues[i-1]` goes to column `i`; a missing entry is set to "", and the
            // literal two-quote text "" becomes an empty cell. Row 1 and column 1 get alignment
            // 36, other cells 33. Odd and even rows get different background colors. Finally the
            // row height is set to the best height plus 5.
            int irowh = 0, icolor = 0;


            // Column 0 gets the same number type 7 as the data columns.
            cellErr.SetCellNumType(0, iRow, iSheet, 7);
            string strzs = "";
            // Only columns 1 to 6 are touched, which matches the 7 columns set by
            // `WriteCellBySheets`.
            for (int i = 1; i < 7; i++)
            {
                 
                if(arrayCellValues!=null)
                {
                    // For example, a line split into 4 values fills columns 1 to 4 and blanks
                    // columns 5 and 6.
                    if(i> arrayCellValues.Length)
                    {
                        cellErr.S(i, iRow,iSheet,"");

                    }
                    else
                    {
                        // The report writes empty fields as a pair of quote characters, so that
                        // exact text becomes an empty cell.
                        if ("\"\"" == arrayCellValues[i-1])
                        {
                            cellErr.S(i, iRow,iSheet, "");

                        }
                        else
                        {
                            cellErr.S(i, iRow, iSheet,arrayCellValues[i-1]);
                        }
                    }

                }
                // Alignment 36 is used for the header row and the first column; every other cell
                // gets 33.
                if ((iRow == 1) || (i == 1))
                {
                    //字体居中
                    cellErr.SetCellAlign(i, iRow, iSheet, 36);

                }
                else
                {
                    cellErr.SetCellAlign(i, iRow, iSheet, 33);
                }

                // Odd rows such as 1, 3 and 5 get the first color and even rows the second.
                // `DoEvents` runs once per cell on odd rows to keep the window responsive.
                if (0 != iRow % 2)
                {
                    icolor = cellErr.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
                    cellErr.SetCellBackColor(i, iRow, iSheet, icolor);
                    Application.DoEvents();
                }
                else
                {
                    icolor = cellErr.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
                    cellErr.SetCellBackColor(i, iRow, iSheet, icolor);
                }
                // Without a values array, the cells already hold imported text, so the quote-pair
                // cleanup is done on the cell contents instead.
                if (arrayCellValues == null)
                {

         
                    strzs = cellErr.GetCellString(i, iRow, iSheet);
                    if (strzs == "\"\"")
                    {
                        cellErr.S(i, iRow,iSheet,"");

                    }
                }
                // Every styled cell gets number type 7, wrapped text style 2 and input type 5.
                cellErr.SetCellNumType(i, iRow, iSheet, 7);//包含数字文本混合

                cellErr.SetCellTextStyle(i, iRow, iSheet, 2); //换行显示
                cellErr.SetCellInput(i, iRow, iSheet, 5);   //字符
            }

            // 获取最佳行高
            irowh = cellErr.GetRowBestHeight(iRow) + 5;
            // The best height is measured after the text and wrap style are set, so wrapped lines
            // are taken into account.
            cellErr.SetRowHeight(1, irowh, iRow, iSheet);
        }

        private bool  WriteCellBySheets(string[] arrayLines)
        {

            int icalSheet = arrayLines.Length;
            int icurSheet = 0;//起始页数


            // Every line, header included, is split on '|', the same separator used by the text
            // import.
            string[] arrayCellValues = (arrayLines[0]).Split(new char[]{'|'});

            // The header is written and styled as row 1 of sheet 0 before the row and column
            // counts are set.
            SetCellCol(1, 0, arrayCellValues);//cell考样式

            // Each sheet is sized for 10001 rows and 7 columns: one header row and room for up to
            // 10000 lines.
            cellErr.SetRows(10001, 0);
            cellErr.SetCols(7, 0);


            // Row 1 holds the header, so data lines start at row 2.
            int iline = 2;//第一行是表头

             
 
            // Loop index 0 is skipped because that line is the header.
            for (int i = 1; i < icalSheet; i++)
            {
                //到最后一行自动插入一页
                if ((i % 10000) == 0)
                {
                    // Each time the index reaches a multiple of 10000, a new sheet is added and
                    // row numbering starts again at 2.
                    icurSheet++;
                    iline = 2;

                    //插入页
                    cellErr.InsertSheet(cellErr.GetTotalSheets(), 1);//最后一页篇之后套空表页 0 类型 1 位置
                    // The new sheet is appended after the current last sheet and gets the same
                    // header in row 1.
                    SetCellCol(1, icurSheet, arrayCellValues);

                    // The new sheet gets the same size as sheet 0.
                    cellErr.SetRows(10001, icurSheet);
                    cellErr.SetCols(7, icurSheet);

                }

                // Each data line is written through `SetCellCol`, which also applies row colors by
                // row number, so coloring starts over on every sheet.
                string[]arraydatas = (arrayLines[i]).Split(new char[] { '|' });
                SetCellCol(iline, icurSheet, arraydatas);
                iline++;
            }

 
             

             

            // The result is always true, so `Fhjc`'s failure branch for this call never runs.
            return true;
        }


        /// <summary>
        /// Used when the managed checker passed with warnings. If `strResult` exists, it loads the
        /// report into sheet 0 and styles every row from 1 and every column from 1 up to the last
        /// imported column, with the same rules as `SetCellCol`. Then it fixes the header row and
        /// opens the dialog. If the file does not exist, nothing is shown.
        /// </summary>
        public void ShowWaring(string strResult,int chktype)
        {
            if (File.Exists(strResult))
            {
                cellErr.ResetContent();
                // `strReport` is set so the export button copies this warning report.
                strReport = strResult;
                // The import format follows the check mode, as in `Fhjc`.
                if (chktype == 1)
                    cellErr.ImportTextFile(4, "|", strResult, -1);
                else
                    cellErr.ImportCSVFile(strResult, 0);
                // A formatting failure only enables OK; styling and display still go ahead.
                if (!SetCellFormat(cellErr))
                {
                    btnOK.Enabled = true;
                }


                int iheight = 0;
                // Rows are styled from 1, leaving row 0 as it is.
                for (int i = 1; i < cellErr.GetRows(0); i++)
                {

                    // Column 0 gets number type 7 like the data cells.
                    cellErr.SetCellNumType(0, i, 0, 7);

                    string strzs = "";
                    int icolor = 0;
                    // Unlike `SetCellCol`, the column loop runs to the imported column count
                    // rather than a fixed 6.
                    for (int j = 1; j < cellErr.GetCols(0); j++)
                    {
                        // Alignment 36 is used for the header row and the first column, 33
                        // elsewhere.
                        if ((i == 1) || (j == 1))
                        {
                            //字体居中
                            cellErr.SetCellAlign(j, i, 0, 36);

                        }
                        else
                        {
                            cellErr.SetCellAlign(j, i, 0, 33);
                        }

                        // Odd and even rows get alternating backgrounds, with `DoEvents` on odd
                        // rows only.
                        if (0 != i % 2)
                        {
                            icolor = cellErr.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
                            cellErr.SetCellBackColor(j, i, 0, icolor);
                            Application.DoEvents();
                        }
                        else
                        {
                            icolor = cellErr.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
                            cellErr.SetCellBackColor(j, i, 0, icolor);
                        }

                        // Cells holding the literal two-quote text are emptied.
                        strzs = cellErr.GetCellString(j, i, 0);
                        if (strzs == "\"\"")
                        {
                            cellErr.S(j, i, 0,"");
                        }
                        cellErr.SetCellNumType(j, i, 0, 7);//包含数字文本混合

                        cellErr.SetCellTextStyle(j, i, 0, 2); //换行显示
                        cellErr.SetCellInput(j, i, 0, 5);   //字符
                    }

                    // The row height becomes the best height plus 5, measured after wrapping is
                    // turned on.
                    iheight = cellErr.GetRowBestHeight(i) + 5;
                    cellErr.SetRowHeight(1, iheight, i, 0);
                }
                // Row 1 is fixed as the header before display.
                cellErr.SetFixedRow(1, 1);



                // OK is enabled and the dialog stays open until it is closed or OK is pressed.
                btnOK.Enabled = true;
                this.ShowDialog();

                System.Windows.Forms.Application.DoEvents();
            }
        }



        /// <summary>
        /// Validates a tender file on its own and returns true only when every step passes. The
        /// steps are the tender schema, the section-number check against the file set by
        /// `SetBlkPath`, and `Fhjc` with no bid file returning 2. A schema failure, a mismatch or
        /// an exception shows a message and returns false.
        /// </summary>
        public bool ValidateZb(IntPtr hd, string strzbfile, int ixmxx)
        {
          
            // The form stays hidden while checking; only `Fhjc` may open it.
            this.Visible = false;
            // The reference file must exist here as well, because `checkBdbmXmmc` runs
            // unconditionally below.
            if (!File.Exists(strzbfile))
            {
                MessageBox.Show(strzbfile + "文件不在在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!File.Exists(strblkfile))
            {
                MessageBox.Show(strblkfile + "文件不在在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // OK stays disabled until this method finishes one way or another.
            btnOK.Enabled = false;
            bisok = true;

            // The tender file is validated against a separate tender schema kept in the startup
            // folder.
            string xsdfile = Application.StartupPath + "\\南京建设工程数据交换标准(招标).xsd";
            
            if (!File.Exists(xsdfile))
            {
                MessageBox.Show(xsdfile + "文件不存在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //指向XML   
            XmlTextReader xsdReader = new XmlTextReader(xsdfile); 
            //创建XSD的集合   
            XmlSchemaCollection sCol = new XmlSchemaCollection(); 
            //将XSD添加到集合中   
            sCol.Add(null, xsdReader);

            // Schema errors are collected through `Eventcallback` instead of being thrown.
            XmlTextReader r = new XmlTextReader(strzbfile); 
            XmlValidatingReader reader = new XmlValidatingReader(r); 
            reader.ValidationType = ValidationType.Schema; 
            reader.Schemas.Add(sCol);
            reader.XmlResolver = null;

            // The flag is reset just before reading so only this document's errors can clear it.
            bisok = true;
            reader.ValidationEventHandler += new ValidationEventHandler(Eventcallback);
            try
            {
                while (reader.Read()) ;
                // The readers are closed only after the whole file has been read, so every
                // validation event has been raised.
                xsdReader.Close();
                r.Close();
                reader.Close();

                // The collected schema messages are shown and false is returned.
                if (!bisok)
                {
                   
                    MessageBox.Show("招标文件格式不符合接口规范！\n"+strerr, "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return bisok;
                }


                // A section-number mismatch has already shown its own message inside
                // `checkBdbmXmmc`.
                if (!checkBdbmXmmc(0, strzbfile, strblkfile, false))
                {
                    bisok = false;
                    
                    return bisok;
                }
                // An empty bid path sends `Fhjc` into its tender-only branch, so the report is
                // looked for beside the tender file.
                int iREt = Fhjc(hd, strzbfile, "", false, ixmxx);
                // Any result other than 2, including a report the user has viewed, counts as
                // failure.
                if (iREt != 2)
                {
                    btnOK.Enabled = true;

                    return false;
                }
              
                // The grid is cleared after a pass so nothing from this check is left for later
                // use.
                cellErr.ResetContent();
               
                btnOK.Enabled = true;
                return true;
            }
            catch (Exception e0)
            {
                // The readers are closed here too, because the try block may stop before its own
                // `Close` calls.
                MessageBox.Show("程序执行发生错误：" + e0.Message, "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);

                xsdReader.Close();
                r.Close();
                reader.Close();

                btnOK.Enabled = true;

                return false; 
            }

  
        }

        /// <summary>
        /// Shared result flag for the schema validations. Each validation sets it to true before
        /// reading, and `Eventcallback` sets it to false on the first error.
        /// </summary>
        private bool bisok = true;
        /// <summary>
        /// Holds the error messages collected during validation, each followed by a newline, for
        /// the failure message boxes.
        /// </summary>
        private string strerr = "";
        /// <summary>
        /// Only error-severity events count. Warnings neither clear `bisok` nor add text to
        /// `strerr`.
        /// </summary>
        private void Eventcallback(Object sender, ValidationEventArgs args)
        {
            if (args.Severity == System.Xml.Schema.XmlSeverityType.Error)
            {
                strerr = strerr + args.Exception.Message;
                strerr = strerr + "\n";
                bisok = false;
            }
        }


        /// <summary>
        /// Checks a tender file against the tender schema only and returns the result of `bisok`.
        /// Apart from a missing schema file it shows no messages. It enables OK only when
        /// validation succeeds, and any exception returns false after closing the readers.
        /// </summary>
        private bool CheckOneZb(string strzbfile)
        {
            this.Visible = false;
            bisok = true;

            // This uses the same schema file name as `ValidateZb`.
            string xsdfile = Application.StartupPath + "\\南京建设工程数据交换标准(招标).xsd";

            if (!File.Exists(xsdfile))
            {
                MessageBox.Show(xsdfile + "文件不存在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //指向XML   
            XmlTextReader xsdReader = new XmlTextReader(xsdfile);
            //创建XSD的集合   
            XmlSchemaCollection sCol = new XmlSchemaCollection();
            //将XSD添加到集合中   
            sCol.Add(null, xsdReader);
 

            // The validating setup matches `ValidateZb`, so a schema error clears the shared
            // `bisok` flag.
            XmlTextReader r = new XmlTextReader(strzbfile);
            XmlValidatingReader reader = new XmlValidatingReader(r);
            reader.ValidationType = ValidationType.Schema;
            reader.Schemas.Add(sCol);
            reader.XmlResolver = null;

            // Reset just before reading so that earlier validations do not affect this result.
            bisok = true;
            reader.ValidationEventHandler += new ValidationEventHandler(Eventcallback);
            try
            {
                while (reader.Read()) ;
                xsdReader.Close();
                r.Close();
                reader.Close();

                // On failure OK stays as it was and no message is shown.
                if (!bisok)
                {
                    return bisok;
                }
                // OK is enabled only after a successful validation.
                btnOK.Enabled = true;

                return bisok;
            }
            catch (Exception e0)
            {
                // Readers are closed on error, and the false return carries no message.
                xsdReader.Close();
                r.Close();
                reader.Close();


                return false;
            }
        }


        /// <summary>
        /// Compares an old and a new tender file through `CompareGclqd`, which fills sheet 0 of the
        /// grid and drives `progressBar1`. It then removes trailing rows whose column 2 is blank,
        /// overwrites `strpdffile` with a PDF of every page, and opens the dialog. It returns the
        /// comparison's own result. Any exception shows a message and returns false.
        /// </summary>
        public bool CheckZb(string stroldzb, string strnewzb, string strpdffile)
        {
            this.Visible = false;
            // Both files must exist; each missing file has its own message.
            if (!File.Exists(stroldzb))
            {
                MessageBox.Show(stroldzb + "文件不存在！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!File.Exists(strnewzb))
            {
                MessageBox.Show(strnewzb + "文件不存在！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool bret = false;
            try
            {

                // The comparison object gets the progress bar and writes straight into `cellErr`.
                CompareGclqd compare = new CompareGclqd();

                // `DoEvents` lets the hidden state repaint before the buttons are disabled.
                Application.DoEvents();
                // Both buttons are disabled while the comparison runs, so neither export nor OK
                // can act on a half-filled grid.
                btnOK.Enabled = false;
                btnout.Enabled = false;
                // The progress bar is passed to the comparison so it can report progress.
                compare.MessageBar = progressBar1;
                // The form is visible during the comparison so the progress bar can be seen.
                this.Visible = true;
                progressBar1.Visible = true;
                // The final argument 0 is passed through to the comparison unchanged.
                bret = compare.CompareZBFile(stroldzb, strnewzb, cellErr, 0);
                progressBar1.Visible = false;
                // The comparison object is disposed once its result and the grid contents are in
                // place.
                compare.Dispose();
                // `iRows` is the index of the last row; for 50 rows it is 49.
                int iRows = cellErr.GetRows(0) - 1;
                // Wrapping is turned on for column 5 of row 2, and the row grows to its best
                // height if it is shorter.
                cellErr.SetCellTextStyle(5, 2, 0, 2);
                if (cellErr.GetRowHeight(1, 2, 0) < cellErr.GetRowBestHeight(2))
                    cellErr.SetRowHeight(1, cellErr.GetRowBestHeight(2), 2, 0);
                // Walks upward from the last row deleting rows whose column 2 is blank, stopping
                // at the first filled one. For example, with 50 rows where rows 49 and 48 are
                // blank and row 47 is not, two rows are removed.
                for (int i = iRows; i > 0; i--)
                {
                    string strtxt = cellErr.GetCellString(2, i, 0);
                    if (strtxt.Trim() == "")
                        cellErr.DeleteRow(i, 1, 0);
                    else
                        break;
                }
                // Any existing PDF is deleted first so the export starts from a fresh file.
                if (File.Exists(strpdffile))
                    File.Delete(strpdffile);
                // The export covers pages 0 up to the page count reported for sheet 0.
                cellErr.ExportPdfFile(strpdffile, 0, 0, cellErr.PrintGetPages(0));

                btnOK.Enabled = true;
                btnout.Enabled = true;
                // `ShowDialog` throws on a form that is already visible, so the form is hidden
                // first.
                this.Visible = false;
                ShowDialog();
                Application.DoEvents();

                return bret;
            }
            catch (Exception e0)
            {
                // On failure OK is enabled so the form can still be closed, and the visible and
                // progress states are left as they were.
                MessageBox.Show("程序执行发生错误！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnOK.Enabled = true;
                return false;
            }

        }

        /// <summary>
        /// Finds the JingJiBiao element and warns about empty basic-information attributes. It
        /// looks at `ndroot`, its following siblings and their direct children. Listed attributes
        /// that are present but empty are reported. Inside a TouBiaoXX child, present values of "",
        /// "0" or "0.00" count as empty, and the file is then treated as a bid file. Any finding
        /// shows one warning box and returns false. `TopMost` is reset on every path after the try
        /// starts.
        /// </summary>
        private bool CheckNodeInfor(XmlNode ndroot)
        {
            string strString = "";
            // Returns false for a null `ndroot`.
            if (ndroot == null)
            {
                return false;

            }
            // A node with no children and no next sibling has nothing to search, so false is
            // returned without a message.
            if ((!ndroot.HasChildNodes) && (ndroot.NextSibling == null))
            {
                return false;
            }
            try
            {
                string strtest = "";
                XmlNode nd = ndroot;
                // Each step checks the current node, then its direct children, then moves to the
                // next sibling. Only one level below each sibling is searched.
                for (; ; )
                {
                    if (nd == null)
                    {
                        break;
                    }
                    if (nd.LocalName.ToLower() == "jingjibiao")
                        break;

                    // A matching child replaces `nd`, and the check after this block ends the
                    // search.
                    if (nd.HasChildNodes)
                    {
                        for (int i = 0; i < nd.ChildNodes.Count; i++)
                        {
                            XmlNode tnd = nd.ChildNodes.Item(i);
                            if (tnd.LocalName.ToLower() == "jingjibiao")
                            {
                                nd = tnd;
                                break;
                            }
                        }
                    }
                    // The second name check catches a match found among the children.
                    if (nd.LocalName.ToLower() == "jingjibiao")
                        break;

                    // Moving past the last sibling makes `nd` null, which ends the loop at the
                    // top.
                    nd = nd.NextSibling;
                } ;
                if (nd.LocalName.ToLower() != "jingjibiao")
                {
                    MessageBox.Show("没有发现JingJiBiao节点！");
                    TopMost = false;
                    return false;
                }
                // The two arrays are parallel: the same index pairs an attribute name with the
                // label shown in the warning.
                string[] strArray1 = new string[] { "BiaoDuanNO", "Xmmc", "Dxgcmc", "Zbr", "Zxr", "ZbrDb", "Tbr", "TbrDb", "ZxrDb", "Bzr", "Fhr", "BzTime", "FhTime" };
                string[] strArray2 = new string[] { "标段编号", "项目名称", "单项工程名称", "招标人", "工程造价咨询人", "招标人法定代表或其授权人", "投标人", "投标人代表", "工程造价法定代表或其授权人", "编制人", "复核人", "编制时间", "复核时间" };


                // Only attributes that are present and empty are reported; a missing attribute is
                // not mentioned.
                for (int i = 0; i < strArray1.GetLength(0); i++)
                {
                   if (nd.Attributes.GetNamedItem(strArray1[i]) != null)
                    {
                        strtest = nd.Attributes.GetNamedItem(strArray1[i]).Value;
                        if (strtest == "")
                        {
                            strString = strString + strArray2[i]+ "为空\n";
                        }
                    }
                }

                // An element without children is rejected before the TouBiaoXX search.
                if (!nd.HasChildNodes)
                {
                    MessageBox.Show("JingJiBiao节点为空！");
                    TopMost = false;
                    return false;
                }
                bool bTbfile = false;
                // These arrays are also parallel. The zero checks below match exactly "0" and
                // "0.00", so for example "0.0" passes.
                string[] strArray3 = new string[] { "Gq", "Bzj", "Zlcn", "Dblx", "Xmjl", "Zbdlf" };
                string[] strArray4 = new string[] { "工期(日历天)", "投标保证金(元)", "质量承诺", "担保类型", "项目经理", "招标代理费" };

                // Only direct children of JingJiBiao are searched for TouBiaoXX.
                XmlNode nd3 = nd.FirstChild;
                for (; ; )
                {
                    if (nd3 == null) break;
                    if (nd3.LocalName.ToLower() == "toubiaoxx")
                    {
                        break;
                    }
                    nd3 = nd3.NextSibling;
                }
                // Finding TouBiaoXX marks the file as a bid file, which changes the warning
                // caption.
                if (nd3 != null && nd3.LocalName.ToLower() == "toubiaoxx")
                {
                    for (int i = 0; i < strArray3.GetLength(0); i++)
                    {
                        if (nd3.Attributes.GetNamedItem(strArray3[i]) != null)
                        {
                            strtest = nd3.Attributes.GetNamedItem(strArray3[i]).Value;
                            if ((strtest == "") || (strtest == "0") || (strtest == "0.00"))
                            {
                                strString = strString + strArray4[i] + "为空\n";
                            }
                        }
                    }
                    bTbfile = true;
                }
                // All findings go into one message with one line per empty item.
                if (strString != "")
                {
                    if (bTbfile)
                        MessageBox.Show(strString, "投标文件基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(strString, "招标文件基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TopMost = false;
                    return false;
                }

                TopMost = false;
                return true;

            }
            catch (Exception e0)
            {
                TopMost = false;
                return false;
            }
        }

        /// <summary>
        /// Checks the scoring method of a technical bid file and writes each problem as a read-only
        /// row of `outTable`. Column 0 holds `irow` + 1, column 1 the category, column 2 the item,
        /// column 3 the message. `irow` is advanced per row and passed back through `ref`. The
        /// table grows by 10 rows whenever `irow` reaches `RowCount`. It returns false when any row
        /// was added, and true at once when PBBF is "0".
        /// </summary>
        public bool CheckBiaoShu(string strbiaoshufile, CzcTable.CzcTable outTable, ref int irow)
        {
            string strfile = strbiaoshufile;
            // Sums built from child nodes go into `dPriceZf`, `dTechZf`, `dManageZf` and
            // `dOtherZf`. The declared totals read from PBBFSet go into the `dT`-prefixed
            // variables, which are compared with the sums.
            double dPriceZf = 0, dTechZf = 0, dManageZf = 0, dOtherZf = 0;
            double dTpriceZf = 0, dTtechZf = 0, dTmanageZf = 0, dTotherZf = 0;
            double dtempZf = 0, dtempzf2 = 0;
            if (!File.Exists(strfile))
            {
                // For example, with `RowCount` 10 and `irow` 10 the table grows to 20 rows before
                // writing.
                if (irow >= outTable.RowCount)
                    outTable.SetRows(outTable.RowCount + 10);
                outTable.SetCellString(0, irow, (irow + 1).ToString());
                outTable.SetCellString(1, irow, "");
                outTable.SetCellString(2, irow, "");
                outTable.SetCellString(3, irow, strfile + "文件不存在，请检查！");
                outTable.SetCellReadOnly(0, irow, true);
                outTable.SetCellReadOnly(1, irow, true);
                outTable.SetCellReadOnly(2, irow, true);
                outTable.SetCellReadOnly(3, irow, true);
                irow++;
                return false;
            }


            // External resources referenced by the file are not resolved, because the resolver is
            // null.
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            // Each of these must appear among BiaoShu's children. `arrayItemExpress` gives the
            // display name at the same index.
            string[] arrayItemName = new string[]
            {
                "pfmethod","zbfiletender","zbfilecad","xmgljg","yjyqps"
            };
            string[] arrayItemExpress = new string[]
            {
                "评分办法","招标文件附件","招标文件CAD附件","项目管理机构","业绩要求评审"
            };
            // These are the declared total attributes on PBBFSet, compared later with the sums
            // built from its children.
            string[] arrayMxName = new string[]
            {
                "PriceTotal","TechTotal","ManageTotal","OtherTotal"
            };
            // Child names under PBBFSet. Index 0 adds to the technical sum, 1 to the management
            // sum and 2 to the other sum. Indexes 3 and 4 together make up the price sum.
            string[] arrayMxNodeName = new string[]
            {
                "sgzzsjps","xmgljgps","qtps","economicpbbf","othereconomic"
            };
            // `strvalue1` keeps IsAllowZGYS after the pfmethod pass, so the later xmgljg check can
            // use it.
            string strvalue = "", strvalue1 = "", strvalue2 = "", strvalue3 = "";
            double dMinValue = 0, dMaxValue = 0, dcountZf = 0, dcountMax = 0;
            try
            {
                bool bret = true;
                // Load failures, such as a malformed file, end in the catch block with a
                // read-error row.
                xdoc.Load(strfile);
                // The document's top-level nodes are searched, because the first child may be a
                // declaration rather than XiangMuInfo.
                XmlNode nd = xdoc.FirstChild;
                for (; ; )
                {
                    if ((nd == null) || (nd.LocalName.ToLower() == "xiangmuinfo"))
                        break;
                    nd = nd.NextSibling;
                }
                // A missing XiangMuInfo element adds one row and ends the check.
                if (nd == null || nd.LocalName.ToLower() != "xiangmuinfo")
                {
                    if (irow >= outTable.RowCount)
                        outTable.SetRows(outTable.RowCount + 10);
                    outTable.SetCellString(0, irow, (irow + 1).ToString());
                    outTable.SetCellString(1, irow, "");
                    outTable.SetCellString(2, irow, "");
                    outTable.SetCellString(3, irow, "没有发现XiangMuInfo节点！");
                    outTable.SetCellReadOnly(0, irow, true);
                    outTable.SetCellReadOnly(1, irow, true);
                    outTable.SetCellReadOnly(2, irow, true);
                    outTable.SetCellReadOnly(3, irow, true);
                    irow++;
                    return false;
                }
                // BiaoShu is searched for only among XiangMuInfo's direct children.
                nd = nd.FirstChild;
                for (; ; )
                {
                    if ((nd == null) || (nd.LocalName.ToLower() == "biaoshu"))
                        break;
                    nd = nd.NextSibling;
                }
                if (nd == null || nd.LocalName.ToLower() != "biaoshu")
                {
                    if (irow >= outTable.RowCount)
                        outTable.SetRows(outTable.RowCount + 10);
                    outTable.SetCellString(0, irow, (irow + 1).ToString());
                    outTable.SetCellString(1, irow, "");
                    outTable.SetCellString(2, irow, "");
                    outTable.SetCellString(3, irow, "没有发现BiaoShu节点！");
                    outTable.SetCellReadOnly(0, irow, true);
                    outTable.SetCellReadOnly(1, irow, true);
                    outTable.SetCellReadOnly(2, irow, true);
                    outTable.SetCellReadOnly(3, irow, true);
                    irow++;
                    return false;
                }
                // A BiaoShu with no children gets one "节点为空" row.
                if (nd.HasChildNodes)
                {
                    XmlNodeList xllist = nd.ChildNodes;
                    XmlNode ndtemp;
                    // For each required item the children are scanned. When nothing matches, `nd`
                    // ends on the last child, and the name check further down reports the item as
                    // missing.
                    for (int i = 0; i < arrayItemName.GetLength(0); i++)
                    {
                        for (int j = 0; j < xllist.Count; j++)
                        {
                            nd = xllist.Item(j);
                            if (nd.LocalName.ToLower() == arrayItemName[i])
                                break;
                        }
                        // Only the pfmethod item has its contents examined; the other items are
                        // only checked for presence.
                        if (nd.LocalName.ToLower() == "pfmethod")
                        {
                            if (nd.HasChildNodes)
                            {
                                XmlNodeList nddgf = nd.ChildNodes;
                                for (int j = 0; j < nddgf.Count; j++)
                                {
                                    ndtemp = nddgf.Item(j);
                                    // Only the first PBBFSet child is examined, because both of
                                    // its branches end with a break.
                                    if (ndtemp.LocalName.ToLower() == "pbbfset")//这个节点不能为空
                                    {
                                        if (ndtemp.HasChildNodes)
                                        {
                                            //评标办法
                                            strvalue = ""; strvalue1 = "";
                                            strvalue2 = ""; strvalue3 = "";
                                            // PBBF "0" returns true at once, so no scoring checks
                                            // run and no rows are added.
                                            if (ndtemp.Attributes.GetNamedItem("PBBF") != null)
                                            {
                                                strvalue = ndtemp.Attributes.GetNamedItem("PBBF").Value; //PBBF       评标办法*    0最低标价法 1综合评估法
                                                if (strvalue.Trim() == "0")
                                                {
                                                    return true; //最低价评审办法投标文件不对其进行评审
                                                }
                                            }
                                            // IsAllowZGYS "1" later makes the xmgljg item
                                            // required.
                                            if (ndtemp.Attributes.GetNamedItem("IsAllowZGYS") != null)
                                            {
                                                strvalue1 = ndtemp.Attributes.GetNamedItem("IsAllowZGYS").Value;//IsAllowZGYS        是否允许暂估价参与评审*          True false
                                            }
                                            // TechPFLX chooses how the technical score sum is
                                            // built: "6" takes grade scores, "2" takes the `MaxDF`
                                            // value.
                                            if (ndtemp.Attributes.GetNamedItem("TechPFLX") != null)
                                            {
                                                strvalue2 = ndtemp.Attributes.GetNamedItem("TechPFLX").Value;  //TechPFLX
                                            }
                                            // For PBBF "1", TechPFLX must be "2" or "6". Otherwise
                                            // a "评标类型不正确" row is added and the checking goes on.
                                            if (strvalue.Trim() == "0" && strvalue2.Trim() != "3")
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "最低投标价法");
                                                outTable.SetCellString(3, irow, "评标类型不正确");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                bret = false;
                                            }
                                            else if (strvalue.Trim() == "1" && strvalue2.Trim() != "2" &&strvalue2.Trim()!= "6")
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "综合评估法");
                                                outTable.SetCellString(3, irow, "评标类型不正确");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                bret = false;
                                            }
                                            // `GetDoubleValue` fails only on an exception. A
                                            // missing or unparsable attribute reads as 0 and
                                            // passes, so it shows up later as a total mismatch.
                                            if (!GetDoubleValue(ndtemp, arrayMxName[0], ref dTpriceZf))//PriceTotal
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "");
                                                outTable.SetCellString(2, irow, "");
                                                outTable.SetCellString(3, irow, "程序执行发生错误！");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                return false;
                                            }
                                            if (!GetDoubleValue(ndtemp, arrayMxName[1], ref dTtechZf))//TechTotal
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "");
                                                outTable.SetCellString(2, irow, "");
                                                outTable.SetCellString(3, irow, "程序执行发生错误！");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                return false;
                                            }
                                            if (!GetDoubleValue(ndtemp, arrayMxName[2], ref dTmanageZf))//ManageTotal
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "");
                                                outTable.SetCellString(2, irow, "");
                                                outTable.SetCellString(3, irow, "程序执行发生错误！");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                return false;
                                            }

                                            if (!GetDoubleValue(ndtemp, arrayMxName[3], ref dTotherZf))//OtherTotal
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "");
                                                outTable.SetCellString(2, irow, "");
                                                outTable.SetCellString(3, irow, "程序执行发生错误！");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                return false;
                                            }

                                            //评分办法，子节点 也是有要求的，但是这个不是必须的
                                            XmlNodeList xlpfff = ndtemp.ChildNodes;
                                            // Each child contributes to one of the sums according
                                            // to its name; unknown children are ignored.
                                            for (int k = 0; k < xlpfff.Count; k++)
                                            {
                                                XmlNode subND = xlpfff.Item(k);
                                                // For `MinDF` and `MaxDF`, the check runs only when
                                                // at least one is nonzero. For example Min 10 and
                                                // Max 10 is flagged because Max ≤ Min, while both 0
                                                // is skipped.
                                                if (subND.LocalName.ToLower() == arrayMxNodeName[0])//sgzzsjps    施工组织设计评审
                                                {
                                                   
                                                    dMinValue = 0;
                                                    dMaxValue = 0;
                                                    if (subND.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(strvalue3, out dMinValue);
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(strvalue3, out dMaxValue);
                                                    }
                                                    if (dMaxValue != 0 || dMinValue != 0)
                                                    {
                                                        if (dMaxValue <= dMinValue)
                                                        {
                                                            if (irow >= outTable.RowCount)
                                                                outTable.SetRows(outTable.RowCount + 10);
                                                            outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                            outTable.SetCellString(1, irow, "评标办法");
                                                            outTable.SetCellString(2, irow, "施工组织设计评审");
                                                            outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
                                                            outTable.SetCellReadOnly(0, irow, true);
                                                            outTable.SetCellReadOnly(1, irow, true);
                                                            outTable.SetCellReadOnly(2, irow, true);
                                                            outTable.SetCellReadOnly(3, irow, true);
                                                            irow++;
                                                            bret = false;
                                                        }
                                                    }
                                                   
                                                    // With TechPFLX "6", the `FZ` of the first child
                                                    // whose `DJ` is 优 is added. For example, children 良
                                                    // FZ 20 and 优 FZ 30 add 30. If that child has no
                                                    // `FZ`, nothing is added.
                                                    if ("6" == strvalue2.Trim())
                                                    {
                                                        if (subND.HasChildNodes)
                                                        {
                                                            XmlNodeList xlss = subND.ChildNodes;
                                                            for(int s=0;s< xlss.Count;s++)
                                                            {
                                                                XmlNode ndsub = xlss.Item(s);
                                                                if (ndsub.Attributes.GetNamedItem("DJ") != null)
                                                                {
                                                                    strvalue3 = ndsub.Attributes.GetNamedItem("DJ").Value;
                                                                    strvalue3 = strvalue3.Trim();

                                                                    if ("优" == strvalue3)
                                                                    {
                                                                       
                                                                        if (ndsub.Attributes.GetNamedItem("FZ") == null)
                                                                        {
                                                                            break;
                                                                        }

                                                                        strvalue3 = ndsub.Attributes.GetNamedItem("FZ").Value;
                                                                        strvalue3 = strvalue3.Trim();
                                                                        dtempzf2 = 0;
                                                                        if (strvalue3 != "")
                                                                        {
                                                                            double.TryParse(strvalue3, out dtempzf2);
                                                                        }
                                                                        dTechZf = dTechZf + dtempzf2;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if ("2" == strvalue2.Trim())
                                                    {
                                                        // With TechPFLX "2", the node's `MaxDF` is added to
                                                        // the technical sum. Other TechPFLX values add
                                                        // nothing here.
                                                        if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                        {
                                                            strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                            strvalue3 = strvalue3.Trim();
                                                            dtempzf2 = 0;
                                                            if (strvalue3 != "")
                                                            {
                                                                double.TryParse(strvalue3, out dtempzf2);
                                                            }
                                                            dTechZf = dTechZf + dtempzf2;
                                                        }
                                                    }

                                                }
                                                else if (subND.LocalName.ToLower() == arrayMxNodeName[1]) //   xmgljgps          项目管理机构
                                                {
                                                    // The same Min/Max rule applies to xmgljgps, whose
                                                    // `MaxDF` adds to the management sum.
                                                    dMinValue = 0;
                                                    dMaxValue = 0;
                                                    if (subND.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(strvalue3, out dMinValue);
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(strvalue3, out dMaxValue);
                                                    }
                                                    if (dMaxValue != 0 || dMinValue != 0)
                                                    {
                                                        if (dMaxValue <= dMinValue)
                                                        {
                                                            if (irow >= outTable.RowCount)
                                                                outTable.SetRows(outTable.RowCount + 10);
                                                            outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                            outTable.SetCellString(1, irow, "评标办法");
                                                            outTable.SetCellString(2, irow, "项目管理机构评审");
                                                            outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
                                                            outTable.SetCellReadOnly(0, irow, true);
                                                            outTable.SetCellReadOnly(1, irow, true);
                                                            outTable.SetCellReadOnly(2, irow, true);
                                                            outTable.SetCellReadOnly(3, irow, true);
                                                            irow++;
                                                            bret = false;
                                                        }
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        strvalue3 = strvalue3.Trim();
                                                        dtempzf2 = 0;
                                                        if (strvalue3 != "")
                                                        {
                                                            double.TryParse(strvalue3, out dtempzf2);
                                                        }
                                                        dManageZf = dManageZf + dtempzf2;
                                                    }

                                                }
                                                else if (subND.LocalName.ToLower() == arrayMxNodeName[2])//qtps             其它评审
                                                {
                                                    // The same Min/Max rule applies to qtps, whose
                                                    // `MaxDF` adds to the other sum.
                                                    dMinValue = 0;
                                                    dMaxValue = 0;
                                                    if (subND.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(strvalue3, out dMinValue);
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(strvalue3, out dMaxValue);
                                                    }

                                                    if (dMaxValue != 0 || dMinValue != 0)
                                                    {
                                                        if (dMaxValue <= dMinValue)
                                                        {
                                                            if (irow >= outTable.RowCount)
                                                                outTable.SetRows(outTable.RowCount + 10);
                                                            outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                            outTable.SetCellString(1, irow, "评标办法");
                                                            outTable.SetCellString(2, irow, "其它评审");
                                                            outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
                                                            outTable.SetCellReadOnly(0, irow, true);
                                                            outTable.SetCellReadOnly(1, irow, true);
                                                            outTable.SetCellReadOnly(2, irow, true);
                                                            outTable.SetCellReadOnly(3, irow, true);
                                                            irow++;
                                                            bret = false;
                                                        }
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        strvalue3 = strvalue3.Trim();
                                                        dtempzf2 = 0;
                                                        if (strvalue3 != "")
                                                        {
                                                            double.TryParse(strvalue3, out dtempzf2);
                                                        }
                                                        dOtherZf = dOtherZf + dtempzf2;
                                                    }

                                                }
                                                else if (subND.LocalName.ToLower() == arrayMxNodeName[3])//经济标合理性评分
                                                {
                                                    // economicpbbf adds its `Zf` attribute, not `MaxDF`,
                                                    // to the price sum.
                                                    if (subND.Attributes.GetNamedItem("Zf") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("Zf").Value;
                                                        strvalue3 = strvalue3.Trim();
                                                        dtempzf2 = 0;
                                                        if (strvalue3 != "")
                                                        {
                                                            double.TryParse(strvalue3, out dtempzf2);
                                                        }
                                                        dPriceZf = dPriceZf + dtempzf2;
                                                    }
                                                }
                                                else if (subND.LocalName.ToLower() == arrayMxNodeName[4])
                                                {
                                                    // othereconomic applies the Min/Max rule and adds
                                                    // `MaxDF` to `dcountZf`, which is joined with the
                                                    // price sum below.
                                                    dMinValue = 0;
                                                    dMaxValue = 0;
                                                    if (subND.Attributes.GetNamedItem("MinDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MinDF").Value;
                                                        double.TryParse(strvalue3, out dMinValue);
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        double.TryParse(strvalue3, out dMaxValue);
                                                    }
                                                    if (dMaxValue != 0 || dMinValue != 0)
                                                    {
                                                        if (dMaxValue <= dMinValue)
                                                        {
                                                            if (irow >= outTable.RowCount)
                                                                outTable.SetRows(outTable.RowCount + 10);
                                                            outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                            outTable.SetCellString(1, irow, "评标办法");
                                                            outTable.SetCellString(2, irow, "经济标合理性评分");
                                                            outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
                                                            outTable.SetCellReadOnly(0, irow, true);
                                                            outTable.SetCellReadOnly(1, irow, true);
                                                            outTable.SetCellReadOnly(2, irow, true);
                                                            outTable.SetCellReadOnly(3, irow, true);
                                                            irow++;
                                                            bret = false;
                                                        }
                                                    }
                                                    if (subND.Attributes.GetNamedItem("MaxDF") != null)
                                                    {
                                                        strvalue3 = subND.Attributes.GetNamedItem("MaxDF").Value;
                                                        strvalue3 = strvalue3.Trim();
                                                        dtempzf2 = 0;
                                                        if (strvalue3 != "")
                                                        {
                                                            double.TryParse(strvalue3, out dtempzf2);
                                                        }
                                                        dcountZf = dcountZf + dtempzf2;
                                                    }
                                                }
                                            }



                                            //评分办法 相关的计算判断
                                            if (Math.Abs(dTtechZf - dTechZf) > 0.01)
                                            {
                                                // The declared `TechTotal` must equal the technical
                                                // sum within 0.01. For example, 30 against 29.5 adds
                                                // a row.
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "施工组织设计");
                                                outTable.SetCellString(3, irow, "打分区间无效");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                bret = false;
                                            }
                                            // The declared `ManageTotal` must equal the management
                                            // sum within 0.01.
                                            if (Math.Abs(dTmanageZf - dManageZf) > 0.01)
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "项目管理机构总分");
                                                outTable.SetCellString(3, irow, "打分区间无效");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                irow++;
                                                bret = false;
                                            }
                                            // The declared `OtherTotal` must equal the other sum
                                            // within 0.01.
                                            if (Math.Abs(dTotherZf - dOtherZf) > 0.01)
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "其它评分因素总分");
                                                outTable.SetCellString(3, irow, "打分区间无效");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                bret = false;
                                               
                                                irow++;
                                            }
                                            // The price check uses economicpbbf `Zf` plus
                                            // othereconomic `MaxDF`. For example 55 + 5 = 60
                                            // matches a `PriceTotal` of 60.
                                            dtempZf = dPriceZf + dcountZf;
                                            if (Math.Abs(dTpriceZf - dtempZf) > 0.01)
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "投标报价总分");
                                                outTable.SetCellString(3, irow, "打分区间无效");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                bret = false;
                                             
                                                irow++;
                                            }
                                            // The four declared totals must add up to 100 within
                                            // 0.01. For example 30 + 10 + 0 + 60 = 100 passes,
                                            // while 30 + 10 + 0 + 55 adds a row.
                                            dcountMax = dTtechZf + dTmanageZf + dTotherZf + dTpriceZf;
                                            if (Math.Abs(dcountMax - 100) > 0.01)
                                            {
                                                if (irow >= outTable.RowCount)
                                                    outTable.SetRows(outTable.RowCount + 10);
                                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                                outTable.SetCellString(1, irow, "评标办法");
                                                outTable.SetCellString(2, irow, "总分");
                                                outTable.SetCellString(3, irow, "施工组织设计总分 + 项目管理机构总分 +投标报价总分 + 其他评分因素总分 必须等于100分");
                                                outTable.SetCellReadOnly(0, irow, true);
                                                outTable.SetCellReadOnly(1, irow, true);
                                                outTable.SetCellReadOnly(2, irow, true);
                                                outTable.SetCellReadOnly(3, irow, true);
                                                bret = false;
                                                irow++;
                                            }

                                            //评分办法计算完毕
                                            break;
                                        }
                                        else
                                        {
                                            //评标办法子节点为空
                                            if (irow >= outTable.RowCount)
                                                outTable.SetRows(outTable.RowCount + 10);
                                            // A PBBFSet with no children adds one row and stops
                                            // the pfmethod scan.
                                            outTable.SetCellString(0, irow, (irow + 1).ToString());
                                            outTable.SetCellString(1, irow, "评标办法");
                                            outTable.SetCellString(2, irow, "PBBFSet");
                                            outTable.SetCellString(3, irow, "节点为空");
                                            outTable.SetCellReadOnly(0, irow, true);
                                            outTable.SetCellReadOnly(1, irow, true);
                                            outTable.SetCellReadOnly(2, irow, true);
                                            outTable.SetCellReadOnly(3, irow, true);
                                            bret = false;
                                            irow++;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A pfmethod with no children adds one row; column 2 is left
                                // unwritten.
                                if (irow >= outTable.RowCount)
                                    outTable.SetRows(outTable.RowCount + 10);
                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                outTable.SetCellString(1, irow, "评标办法(PFMethod)");
                                outTable.SetCellString(3, irow, "节点为空");
                                outTable.SetCellReadOnly(0, irow, true);
                                outTable.SetCellReadOnly(1, irow, true);
                                outTable.SetCellReadOnly(2, irow, true);
                                outTable.SetCellReadOnly(3, irow, true);
                                bret = false;
                                irow++;
                            }
                        }

                        // A required item that was not found adds a row. xmgljg counts as required
                        // only when IsAllowZGYS is "1"; the other items are always required.
                        if (nd.LocalName.ToLower() != arrayItemName[i])
                        {
                           //项目管理机构为强制填写的
                            if (arrayItemName[i] == "xmgljg" && strvalue1.Trim()=="1")
                            {
                                if (irow >= outTable.RowCount)
                                    outTable.SetRows(outTable.RowCount + 10);
                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                outTable.SetCellString(1, irow, "评标办法");
                                outTable.SetCellString(2, irow, arrayItemExpress[i] + "(" + arrayItemName[i] + ")");
                                outTable.SetCellString(3, irow, "没有找到节点");
                                outTable.SetCellReadOnly(0, irow, true);
                                outTable.SetCellReadOnly(1, irow, true);
                                outTable.SetCellReadOnly(2, irow, true);
                                outTable.SetCellReadOnly(3, irow, true);
                                bret = false;
                                irow++;
                            }
                            else if (arrayItemName[i] != "xmgljg")
                            {
                                if (irow >= outTable.RowCount)
                                    outTable.SetRows(outTable.RowCount + 10);
                                outTable.SetCellString(0, irow, (irow + 1).ToString());
                                outTable.SetCellString(1, irow, "评标办法");
                                outTable.SetCellString(2, irow, arrayItemExpress[i] + "(" + arrayItemName[i] + ")");
                                outTable.SetCellString(3, irow, "没有找到节点");
                                outTable.SetCellReadOnly(0, irow, true);
                                outTable.SetCellReadOnly(1, irow, true);
                                outTable.SetCellReadOnly(2, irow, true);
                                outTable.SetCellReadOnly(3, irow, true);
                                bret = false;
                                irow++;
                            }
                            
                        }
                    }
                }
                else
                {
                    // A BiaoShu with no children adds one row, and no items are checked.
                    if (irow >= outTable.RowCount)
                        outTable.SetRows(outTable.RowCount + 10);
                    outTable.SetCellString(0, irow, (irow + 1).ToString());
                    outTable.SetCellString(1, irow, "评标办法");
                    outTable.SetCellString(2, irow, "标书(BiaoShu)");
                    outTable.SetCellString(3, irow, "节点为空");
                    outTable.SetCellReadOnly(0, irow, true);
                    outTable.SetCellReadOnly(1, irow, true);
                    outTable.SetCellReadOnly(2, irow, true);
                    outTable.SetCellReadOnly(3, irow, true);
                    bret = false;
                    irow++;
                }

                // The result is true only when no row was added during this call.
                return bret;
            }
            catch (Exception e0)
            {
                // Any exception, such as a failed load, adds one read-error row and returns false.
                if (irow >= outTable.RowCount)
                    outTable.SetRows(outTable.RowCount + 10);
                outTable.SetCellString(0, irow, (irow + 1).ToString());
                outTable.SetCellString(1, irow, "");
                outTable.SetCellString(2, irow, "");
                outTable.SetCellString(3, irow, "读取技术标文件发生错误！");
                outTable.SetCellReadOnly(0, irow, true);
                outTable.SetCellReadOnly(1, irow, true);
                outTable.SetCellReadOnly(2, irow, true);
                outTable.SetCellReadOnly(3, irow, true);
                irow++;
                return false;
            }
        }

        /// <summary>
        /// Reads the attribute `stritem` of `ndmx` into `dtemp`. A missing, blank or unparsable
        /// value gives 0 and still returns true. Only an exception returns false, for example when
        /// `ndmx` has no attribute collection, as with a non-element node.
        /// </summary>
        private bool GetDoubleValue(XmlNode ndmx, string stritem, ref double dtemp)
        {
            try
            {
                string strtest = "";
                dtemp = 0;
                if (ndmx.Attributes.GetNamedItem(stritem) != null)
                {
                    strtest = ndmx.Attributes.GetNamedItem(stritem).Value;
                    strtest = strtest.Trim();
                    dtemp = 0;
                    if (strtest != "")
                    {
                        // `TryParse` uses the current culture and sets 0 on failure, so bad text
                        // silently counts as 0.
                        double.TryParse(strtest, out dtemp);
                    }
                }
                return true;
            }
            catch (Exception e0)
            {
                return false;
            }
        }


        /// <summary>
        /// Setting `DialogResult` on a modal form closes it and returns control to the `ShowDialog`
        /// call in the check method.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Exports the current report: it asks for a .txt path, copies `strReport` there
        /// (overwriting), and opens the copy in Notepad. Copy and launch errors are shown and
        /// logged, and the dialog stays open.
        /// </summary>
        private void btnout_Click(object sender, EventArgs e)
        {
            string filepath1 = "";
            try
            {
                saveDlg.Filter = "Text Document(*.txt)|*.txt";
                saveDlg.DefaultExt = "txt";
                // The .txt extension is added to the default name before the dialog opens, so the
                // suggested name ends in .txt.
                if (!saveDlg.FileName.EndsWith(".txt", StringComparison.CurrentCultureIgnoreCase))
                {
                    saveDlg.FileName = saveDlg.FileName + ".txt";
                }
                if (saveDlg.ShowDialog() == DialogResult.OK)
                {
                    filepath1 = saveDlg.FileName;
                    try
                    {
                        // `File.Copy` throws when the source and target are the same file, so the
                        // copy is skipped when the chosen path equals the report path. This
                        // comparison is exact and case-sensitive.
                        if (filepath1 != strReport)
                        {
                            // Overwrite is true, so an existing file at the chosen path is
                            // replaced.
                            System.IO.File.Copy(strReport, filepath1, true);
                        }
                        // Notepad opens the exported copy, or the report itself when the same path
                        // was chosen.
                        System.Diagnostics.Process.Start("notepad.exe", filepath1);

                    }
                    catch (Exception e3)
                    {
                        // Failures of the copy or the Notepad launch show an information box and
                        // are logged.
                        MessageBox.Show("输出文件发生错误：" + e3.Message + "！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        JingJiBiao.Log.WriteLog(JingJiBiao.LogType.ErrorLog, e3.ToString());
                    }


                }
            }
            catch (Exception e2)
            {
                // Errors raised while setting up or showing the save dialog are reported the same
                // way.
                MessageBox.Show("输出文件发生错误！" + e2.ToString(), "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Information);
                JingJiBiao.Log.WriteLog(JingJiBiao.LogType.ErrorLog, e2.ToString());
            }
        }
    }
}
