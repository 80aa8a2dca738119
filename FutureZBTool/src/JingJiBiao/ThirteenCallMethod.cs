/*
 * Runs conformance checks, each behind a FormChking progress window that it shows while it works.
 * ChkZbFile validates a tender-list file alone, ChkbZbkzj checks a control-price file against it,
 * and ChkZbTbFile checks a bid file against it. Each builds a ThirteenZbGcxxXml over the tender
 * file and calls ChkDxDwgc, which collects single-project names and valid unit numbers; the latter
 * two pass those lists to a ThirteenTbGcxxXml for the other file. Results go as pipe-separated
 * lines to Report.txt beside the checked file, and each method returns 2 when Err is NoErr and 1
 * otherwise. Warnings also go to WarRpt.txt and set Waring.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Data;

namespace JingJiBiao
{
    class ThirteenCallMethod
    {
        /// <summary>
        /// 提示风险
        /// </summary>
        public bool Waring { get; private set; }

        /// <summary>
        /// Only ChkZbTbFile reads this value, and it forwards it to the bid checker only when it is
        /// non-empty.
        /// </summary>
        public string ZbXianJia{ private get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        internal ThirteenCallMethod()
        {
            ZbXianJia = string.Empty;
            // Waring is set to true later only by ChkbZbkzj or ChkZbTbFile when warnings were
            // found; nothing in this class sets it back to false, so it stays true for the rest of
            // the instance's life.
            Waring = false;
        }

        #region 2013清单文件符合性检查
        /// <summary>
        /// 招标文件自身符合性检查
        /// </summary>
        /// <param name="zbfile"></param>
        /// <returns></returns>
        internal int ChkZbFile(string zbfile)
        {
            // There is no catch here: ChkDxDwgc and ChkDwgcMx record their own exceptions in
            // SbError, but a failure writing Report.txt propagates, with the using block still
            // closing the progress form.
            using (FormChking myForm = new FormChking())
            {
                //显示进度窗口
                myForm.Show();

                myForm.progressBar1.Value = 3;
                StringBuilder sbErr = new StringBuilder();
                DateTime dt = DateTime.Now;
                //检查招标文件
                ThirteenZbGcxxXml zbXmlObject = new ThirteenZbGcxxXml(zbfile);
                // ChkDxDwgc must run before ChkDwgcMx, because ChkDwgcMx only checks units whose
                // numbers ChkDxDwgc put into ValidDwgcLis.
                zbXmlObject.ChkDxDwgc();
                zbXmlObject.ChkDwgcMx();

                // The header names the six pipe-separated columns that the error lines in the
                // report follow.
                sbErr.Append("单位工程|编号|名称|不正确原因|错误值|期望值\r\n");
                sbErr.Append(zbXmlObject.SbError.ToString());
                DateTime dt2 = DateTime.Now;
                // The elapsed time spans from before the tender object was built to after both
                // checks.
                sbErr.Append(string.Format("招标文件检查完毕|用时：{0}\r\n", (dt2 - dt).ToString()));
                if (zbXmlObject.Err==ChkBase.ErrType.HasErr)
                {
                    sbErr.Append("|招标文件没有通过符合性检查！");
                }

                myForm.progressBar1.Value = 100;

                //记录一下错误日志得到的结果，以便比对
                string repFIle = Path.GetDirectoryName(zbfile) + "\\Report.txt";
                ZTBCommonLib.LogClass.WriteLog("投标符合性检查存储的结果文件：" + repFIle);
                using (StreamWriter sw = new StreamWriter(repFIle, false, Encoding.UTF8))
                {
                    sw.Write(sbErr.ToString());
                }

                // Returns 2 only when Err is NoErr; any other value, including HasErr, gives 1.
                if (zbXmlObject.Err == ChkBase.ErrType.NoErr)
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// 清单符合性检查
        /// </summary>
        /// <param name="zbfile">招标清单文件</param>
        /// <param name="strKzjFile">投标控制价文件</param>
        /// <returns></returns>
        internal int ChkbZbkzj(string zbfile, string strKzjFile)
        {
            using (FormChking myForm = new FormChking())
            {
                myForm.Show();//显示进度窗口

                StringBuilder sbErr = new StringBuilder();

                //查找单项工程的集合
                myForm.progressBar1.Value = 3;
                // Only ChkDxDwgc runs on the tender file here; it supplies dxgcmcList and
                // ValidDwgcLis to the control-price checker.
                ThirteenZbGcxxXml zbXmlObject = new ThirteenZbGcxxXml(zbfile);
                zbXmlObject.ChkDxDwgc();

                // The timer starts after the tender file is read, so the reported time covers the
                // control-price check alone.
                DateTime dt = DateTime.Now;

                sbErr.Append("单位工程|编号|名称|不正确原因|错误值|期望值\r\n");
                try
                {
                    // The control-price file is the one checked, with the tender file and its
                    // lists passed alongside; ChkDwgc is called with true here and with false in
                    // ChkZbTbFile.
                    ThirteenTbGcxxXml checkITem = new ThirteenTbGcxxXml(strKzjFile, zbfile, zbXmlObject.dxgcmcList, zbXmlObject.ValidDwgcLis);
                    //检查单位工程
                    checkITem.ChkDwgc(myForm,true);

                    // Comparison messages come before the per-unit messages in the report.
                    sbErr.Append(checkITem.CompareMsg);

                    sbErr.Append(checkITem.SbMsg);

                    DateTime dt2 = DateTime.Now;

                    myForm.progressBar1.Value = 100;
                    //记录一下错误日志得到的结果，以便比对
                    string repFIle = Path.GetDirectoryName(strKzjFile) + "\\Report.txt";
                    ZTBCommonLib.LogClass.WriteLog("招标控制价符合性检查存储的结果文件：" + repFIle);
                    using (StreamWriter sw = new StreamWriter(repFIle, false, Encoding.UTF8))
                    {
                        // With warnings, the file gets the errors, then a warning-list heading and
                        // the warnings, then the failure line and timing; without warnings the
                        // failure line and timing are appended to sbErr and written at once, so
                        // both branches end with the same trailer.
                        if (checkITem.SbWaring.Length > 0)
                        {
                            sw.Write(sbErr.ToString());
                            sw.Write("\r\n|警告信息列表|\r\n");
                            sw.Write(checkITem.SbWaring.ToString());
                            if (checkITem.Err==ChkBase.ErrType.HasErr)
                            {
                                sw.Write("|控制件文件没有通过符合性检查!\r\n");
                            }
                            sw.Write(string.Format("控制价文件检查完毕|用时：{0}\r\n", (dt2 - dt).ToString()));
                        }
                        else
                        {
                            if (checkITem.Err==ChkBase.ErrType.HasErr)
                            {
                                sbErr.Append("|控制件文件没有通过符合性检查!\r\n");
                            }
                            sbErr.Append(string.Format("控制价文件检查完毕|用时：{0}\r\n", (dt2 - dt).ToString()));
                            sw.Write(sbErr.ToString());
                        }
                    }
                    // 使用StreamWriter来往文件中写入内容 
                    using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(strKzjFile) + "\\WarRpt.txt", false, Encoding.UTF8))
                    {
                        //警告信息表
                        sw.Write(checkITem.SbWaring.ToString());
                    }

                    if (checkITem.SbWaring.Length > 0)
                    {
                        //设置风险参数
                        Waring = true;
                    }

                    if (checkITem.Err == ChkBase.ErrType.NoErr)
                    {
                        return 2;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building the checker, running it or writing either file
                    // is logged and gives 1, leaving Waring as it was.
                    ZTBCommonLib.LogClass.ExceptionLog(ex);
                    return 1;
                }
                return 1;
            }
        }

        /// <summary>
        /// 清单符合性检查
        /// </summary>
        /// <param name="zbfile">招标清单文件</param>
        /// <param name="tbfile">投标清单文件</param>
        /// <returns></returns>
        internal int ChkZbTbFile(string zbfile, string tbfile)
        {
            using (FormChking myForm = new FormChking())
            {
                //显示进度窗口
                myForm.Show();
                // DoEvents processes pending window messages so the progress window can paint
                // before the long check blocks this thread.
                Application.DoEvents();
                StringBuilder sbErr = new StringBuilder();

                //查找招标单位工程的集合
                myForm.progressBar1.Value = 1;
                DateTime dt = DateTime.Now;
                ThirteenZbGcxxXml zbXmlObject = new ThirteenZbGcxxXml(zbfile);
                zbXmlObject.ChkDxDwgc();
                myForm.progressBar1.Value = 5;

                //检查投标文件
                sbErr.Append("单位工程|编号|名称|不正确原因|错误值|期望值\r\n");
                // Tender-file messages from ChkDxDwgc go into this report ahead of the bid
                // results.
                sbErr.Append(zbXmlObject.SbError.ToString());

                DateTime dt2 = DateTime.Now;

                myForm.progressBar1.Value = 6;
                // Resetting dt here makes the reported time cover building the bid checker,
                // running ChkDwgc and collecting its messages.
                dt = DateTime.Now;
                try
                {
                    ThirteenTbGcxxXml checkITem = new ThirteenTbGcxxXml(tbfile, zbfile, zbXmlObject.dxgcmcList, zbXmlObject.ValidDwgcLis);
                    //设置单位工程价值
                    if (!string.IsNullOrEmpty(ZbXianJia))
                    {
                        checkITem.ZbXianJia = ZbXianJia;
                    }
                    //检查单位工程
                    Stopwatch myWatch = new Stopwatch();
                    // The Stopwatch timing goes to the performance log and is separate from the
                    // time written to the report.
                    ZTBCommonLib.LogClass.PerformanceLogStart("开始ENTF文件符合性检查ChkDwgc", myWatch);
                    checkITem.ChkDwgc(myForm,false);
                    ZTBCommonLib.LogClass.PerformanceLogEnd("结束ChkDwgc", myWatch);

                    sbErr.Append(checkITem.CompareMsg);

                    sbErr.Append(checkITem.SbMsg);

                    dt2 = DateTime.Now;
                    myForm.progressBar1.Value = 100;
                    Application.DoEvents();
                    //记录一下错误日志得到的结果，以便比对
                    string repFIle = Path.GetDirectoryName(tbfile) + "\\Report.txt";
                    ZTBCommonLib.LogClass.WriteLog("投标符合性检查存储的结果文件：" + repFIle);
                    using (StreamWriter sw = new StreamWriter(repFIle, false, Encoding.UTF8))
                    {
                        if (checkITem.SbWaring.Length > 0)
                        {
                            sw.Write(sbErr.ToString());
                            sw.Write("\r\n|警告信息列表|\r\n");
                            sw.Write(checkITem.SbWaring.ToString());
                            if (checkITem.Err == ChkBase.ErrType.HasErr)
                            {
                                sw.Write("|投标文件没有通过符合性检查!\r\n");
                            }
                            sw.Write(string.Format("投标文件检查完毕|用时：{0}\r\n", (dt2 - dt).ToString()));
                        }
                        else
                        {
                            if (checkITem.Err == ChkBase.ErrType.HasErr)
                            {
                                sbErr.Append("|投标文件没有通过符合性检查!\r\n");
                            }
                            sbErr.Append(string.Format("投标文件检查完毕|用时：{0}\r\n", (dt2 - dt).ToString()));
                            sw.Write(sbErr.ToString());
                        }
                    }
                    using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(tbfile) + "\\WarRpt.txt", false, Encoding.UTF8))
                    {
                        //警告信息表
                        sw.Write(checkITem.SbWaring.ToString());
                    }
                    if (checkITem.SbWaring.Length > 0)
                    {
                        //设置风险参数
                        Waring = true;
                    }
                    // Only NoErr returns 2; HasErr falls through to the final return of 1.
                    if (checkITem.Err == ChkBase.ErrType.NoErr)
                    {
                        return 2;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building the checker, checking or writing the files is
                    // logged and gives 1, leaving Waring as it was.
                    ZTBCommonLib.LogClass.ExceptionLog(ex);
                    return 1;
                }
                return 1;
            }
        }

        /// <summary>
        /// 创建警告数据表
        /// </summary>
        /// <returns></returns>
        private DataTable CreateErrorDataTable()
        {
            // The column names match the first four fields of a report line; the error-value and
            // expected-value fields get no column.
            DataTable myTable = new DataTable("MyTable");

            DataColumn myCol = myTable.Columns.Add("单位工程");
            myCol.Caption = "单位工程";

            myCol = myTable.Columns.Add("编号");
            myCol.Caption = "编号";

            myCol = myTable.Columns.Add("名称");
            myCol.Caption = "名称";

            myCol = myTable.Columns.Add("不正确原因");
            myCol.Caption = "不正确原因";

            return myTable;
        }

        /// <summary>
        /// 显示警告信息
        /// </summary>
        private void ShowWaringForm(string file)
        {
            using (WaringForm myForm = new WaringForm())
            {
                using (DataTable myTable = CreateErrorDataTable())
                {

                    using (StreamReader sr = new StreamReader(file, Encoding.UTF8))
                    {
                        while (!sr.EndOfStream)
                        {
                            // Every line becomes a row, with no header skipped; a line with fewer
                            // than four pipe-separated fields makes GetValue throw, and fields
                            // after the fourth are dropped.
                            Array array = sr.ReadLine().Split(new char[] { '|' });
                            DataRow row = myTable.NewRow();
                            row["单位工程"] = array.GetValue(0);
                            row["编号"] = array.GetValue(1);
                            row["名称"] = array.GetValue(2);
                            row["不正确原因"] = array.GetValue(3);

                            myTable.Rows.Add(row);
                        }
                    }
                    myForm.dataGridView1.DataSource = myTable;
                    // ShowDialog blocks until the user closes the window; the table and the form
                    // are disposed afterwards.
                    myForm.ShowDialog();
                }
            }
        }
        #endregion
    }
}
