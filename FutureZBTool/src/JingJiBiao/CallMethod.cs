/*
 * Runs the 2008 bill-format conformance checks behind a progress window and writes the results as
 * text files next to the checked file. ChkZbFile checks a tender file on its own. ChkbZbkzj and
 * ChkZbTbFile both use ChkTbAgainstZb, which first scans the tender with ZbGcxxXml and then checks
 * the bid or control-price file with TbGcxxXml against the tender's valid unit projects. Report
 * lines are pipe-separated under ReportHeader. Warnings are added to the end of Report.txt and
 * also written to WarRpt.txt. ZbXianJia must be set before a check for it to be passed on. Waring
 * reports whether warnings were found.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using BelleTix;

namespace JingJiBiao
{
    /// <summary>
    /// 2008清单格式文件的符合性检查：在进度窗口后面运行检查，在被检查文件的目录下写出
    /// Report.txt，有警告时还写出WarRpt.txt。通过返回0，没有通过返回1
    /// </summary>
    class CallMethod
    {
        /// <summary>
        /// 报告的表头
        /// </summary>
        private const string ReportHeader = "单位工程|编号|名称|不正确原因|错误值|期望值\r\n";

        /// <summary>
        /// 提示风险
        /// </summary>
        public bool Waring { get; private set; }

        /// <summary>
        /// 招标文件的限价，不为空时交给投标文件的检查
        /// </summary>
        public string ZbXianJia { private get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        internal CallMethod()
        {
            // An empty string means no limit price is handed to the bid check.
            ZbXianJia = string.Empty;
            Waring = false;
        }

        /// <summary>
        /// 显示进度窗口，底色与主窗口一致
        /// </summary>
        private static FormChking ShowChkForm(ZBMainForm Mform)
        {
            FormChking myForm = new FormChking();
            // Mform may be null; the window then keeps its default colour.
            if (Mform != null)
            {
                myForm.BackColor = Mform.backcolor;
            }
            myForm.Show();
            myForm.progressBar1.Value = 3;
            // DoEvents lets the window paint before the long check runs on the UI thread.
            Application.DoEvents();
            return myForm;
        }

        #region 2008清单文件符合性检查
        /// <summary>
        /// 招标文件自身符合性检查
        /// </summary>
        /// <param name="zbfile">招标清单文件</param>
        /// <param name="Mform">主窗口</param>
        /// <returns>0通过，1没有通过</returns>
        internal int ChkZbFile(string zbfile, ZBMainForm Mform)
        {
            // The using block disposes the progress window on every exit, including exceptions.
            using (FormChking myForm = ShowChkForm(Mform))
            {
                StringBuilder sbErr = new StringBuilder();
                // The time is taken before the scan, so the reported duration covers ChkDwgc.
                DateTime dt = DateTime.Now;
                ZbGcxxXml zbXmlObject = new ZbGcxxXml(zbfile);
                // ChkDwgc fills SbError, SbWaring and Err, so it must run before they are read
                // below.
                zbXmlObject.ChkDwgc(myForm);

                sbErr.Append(ReportHeader);
                sbErr.Append(zbXmlObject.SbError.ToString());
                sbErr.Append(string.Format("招标文件检查完毕|用时：{0}\r\n", (DateTime.Now - dt).ToString()));
                // Only HasErr counts as a failure; any other ErrType passes.
                if (zbXmlObject.Err == ChkBase.ErrType.HasErr)
                {
                    sbErr.Append("|招标文件没有通过符合性检查！\r\n");
                }
                myForm.progressBar1.Value = 100;

                // Report.txt in the tender file's folder is overwritten on every run.
                string repFile = Path.GetDirectoryName(zbfile) + "\\Report.txt";
                BelleTix.Log.WriteLog(BelleTix.LogType.Trace, "招标文件符合性检查存储的结果文件：" + repFile);
                WriteReport(repFile, sbErr.ToString(), zbXmlObject.SbWaring.ToString());
                // On this path WarRpt.txt is written, and Waring set to true, only when warnings
                // exist. Waring is never set back to false here.
                if (zbXmlObject.SbWaring.Length > 0)
                {
                    WriteWarRpt(zbfile, zbXmlObject.SbWaring.ToString());
                    Waring = true;
                }
                // For example, if Err is HasErr the result is 1; otherwise it is 0.
                return zbXmlObject.Err == ChkBase.ErrType.HasErr ? 1 : 0;
            }
        }

        /// <summary>
        /// 招标控制价文件与招标文件的符合性检查
        /// </summary>
        /// <param name="zbfile">招标清单文件</param>
        /// <param name="strKzjFile">招标控制价文件</param>
        /// <param name="Mform">主窗口</param>
        /// <returns>0通过，1没有通过</returns>
        internal int ChkbZbkzj(string zbfile, string strKzjFile, ZBMainForm Mform)
        {
            // bkzj is true for a control-price file; strname names that file in the report lines.
            return ChkTbAgainstZb(zbfile, strKzjFile, true, "控制价文件", Mform);
        }

        /// <summary>
        /// 投标文件与招标文件的符合性检查
        /// </summary>
        /// <param name="zbfile">招标清单文件</param>
        /// <param name="tbfile">投标清单文件</param>
        /// <param name="Mform">主窗口</param>
        /// <returns>0通过，1没有通过</returns>
        internal int ChkZbTbFile(string zbfile, string tbfile, ZBMainForm Mform)
        {
            // bkzj is false here, so the file is treated as a bid.
            return ChkTbAgainstZb(zbfile, tbfile, false, "投标文件", Mform);
        }

        /// <summary>
        /// 以招标文件为准检查投标（或控制价）文件。招标文件自身的错误排在报告的前面
        /// </summary>
        private int ChkTbAgainstZb(string zbfile, string tbfile, bool bkzj, string strname, ZBMainForm Mform)
        {
            using (FormChking myForm = ShowChkForm(Mform))
            {
                StringBuilder sbErr = new StringBuilder();
                sbErr.Append(ReportHeader);
                // The path is worked out before the try block so the catch can still write the
                // report. It goes in the checked file's folder, not the tender's.
                string repFile = Path.GetDirectoryName(tbfile) + "\\Report.txt";
                try
                {
                    // The tender scan gives the valid unit projects that the bid is held against.
                    ZbGcxxXml zbXmlObject = new ZbGcxxXml(zbfile);
                    zbXmlObject.ChkDwgc(myForm);
                    // Tender errors are added first, so they come before the bid results.
                    sbErr.Append(zbXmlObject.SbError.ToString());

                    // The timer starts after the tender scan, so the reported time covers only
                    // this file's check.
                    DateTime dt = DateTime.Now;
                    // ValidDwgcLis passes the tender's valid unit projects, the ones the bid is
                    // compared against.
                    TbGcxxXml checkItem = new TbGcxxXml(tbfile, zbfile, bkzj, zbXmlObject.ValidDwgcLis);
                    // checkItem.ZbXianJia is assigned only when a limit price is set; otherwise
                    // TbGcxxXml keeps its own value.
                    if (!string.IsNullOrEmpty(ZbXianJia))
                    {
                        checkItem.ZbXianJia = ZbXianJia;
                    }
                    checkItem.ChkDwgc(myForm);
                    // The report order is comparison messages, then general messages, then errors.
                    sbErr.Append(checkItem.CompareMsg);
                    sbErr.Append(checkItem.SbMsg);
                    sbErr.Append(checkItem.SbError.ToString());
                    // An error in either file fails the check; for example, a clean bid against a
                    // faulty tender still returns 1.
                    bool bPass = zbXmlObject.Err != ChkBase.ErrType.HasErr && checkItem.Err != ChkBase.ErrType.HasErr;
                    if (!bPass)
                    {
                        sbErr.Append("|" + strname + "没有通过符合性检查!\r\n");
                    }
                    sbErr.Append(string.Format("{0}检查完毕|用时：{1}\r\n", strname, (DateTime.Now - dt).ToString()));
                    myForm.progressBar1.Value = 100;

                    BelleTix.Log.WriteLog(BelleTix.LogType.Trace, strname + "符合性检查存储的结果文件：" + repFile);
                    string strWaring = checkItem.SbWaring.ToString();
                    WriteReport(repFile, sbErr.ToString(), strWaring);
                    // WarRpt.txt is always rewritten here, and is empty when there are no
                    // warnings.
                    WriteWarRpt(tbfile, strWaring);
                    // Waring is reset on every completed check, unlike in ChkZbFile.
                    Waring = strWaring.Length > 0;
                    return bPass ? 0 : 1;
                }
                catch (Exception ex)
                {
                    // The failure goes into the report, so the caller shows it like a failed check.
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                    // Line breaks are replaced with spaces so the message stays on one report
                    // line.
                    sbErr.Append("|" + strname + "检查时发生错误|" + ex.Message.Replace("\r", " ").Replace("\n", " ") + "\r\n");
                    // This report has no warnings section, and Waring keeps its previous value.
                    WriteReport(repFile, sbErr.ToString(), "");
                    return 1;
                }
            }
        }

        /// <summary>
        /// 写出检查报告；有警告时附在后面
        /// </summary>
        private static void WriteReport(string repFile, string strReport, string strWaring)
        {
            // append is false, so the file is replaced. Encoding.UTF8 writes a byte-order mark
            // first.
            using (StreamWriter sw = new StreamWriter(repFile, false, Encoding.UTF8))
            {
                sw.Write(strReport);
                // With no warnings, the warnings heading is left out.
                if (strWaring.Length > 0)
                {
                    sw.Write("\r\n|警告信息列表|\r\n");
                    sw.Write(strWaring);
                }
            }
        }

        /// <summary>
        /// 警告信息表
        /// </summary>
        private static void WriteWarRpt(string file, string strWaring)
        {
            // The file goes in the checked file's folder and replaces any earlier one.
            using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(file) + "\\WarRpt.txt", false, Encoding.UTF8))
            {
                sw.Write(strWaring);
            }
        }
        #endregion
    }
}
