/*
 * Each test builds a fresh project with NewProject, then drives the program's own step classes and
 * the main window's handlers, and checks what lands in the project folder, in the saved 变量库.xml
 * and in a freshly opened window. SaveAndReopen disposes the window and opens the same folder in a
 * new one, so any value asserted afterwards must have survived the trip to disk. Step calls
 * private click handlers by reflection, as a click on a step would. Tests whose calls show modal
 * dialogs first start a WinForms Timer; its Tick runs in the dialog's message loop and answers the
 * dialog, so the blocking call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The steps of the 制作标书, 附件 and 答疑说明文件 tabs, each on a project made by 新建 on the real main
    /// window, through the program's own code. WinForms parts: run under xvfb-run.
    /// </summary>
    public class StepTests
    {
        /// <summary>
        /// ExeFolder.Prepare must run before the form is built, because the program reads its data
        /// files from the exe folder. The ref arguments let NewProject fill the form's own project
        /// fields. The caller owns the returned form and must dispose it.
        /// </summary>
        internal static ZBMainForm NewProject()
        {
            TestMachine.PlugLock();
            // Copies files only on the first call in a test run; later calls return at once.
            ExeFolder.Prepare();
            ZBMainForm form = new ZBMainForm(new string[0], new Start());
            ProjectManagement.NewProject(form, ref form.CurrentPjInfo, ref form.datalib, ref form.zbinfo_obj, ref form.State_obj, form.exepath);
            return form;
        }

        /// <summary>项目概况的必填项，像用户填写后离开这一步</summary>
        internal static void FillOverview(ZBMainForm form)
        {
            form.ZBinfoTable.SetCellString("BiaoDuanMC", "一号楼施工");
            form.ZBinfoTable.SetCellString("BiaoDuanBM", "BD2026-001");
            form.ZBinfoTable.SetCellString("JianSheDW", "南京测试建设单位");
            // A limit price of 0 is refused; the overview test relies on this.
            form.ZBinfoTable.SetCellString("XianJia", "1234.5");
            form.ZBinfoTable.SetCellString("Jhgq", "365");
            form.ZBinfoTable.SetCellString("BZR", "张三");
            form.ZBinfoTable.SetCellString("BZR_ShangGangZheng", "SG-12345");
            form.ZBinfoTable.SetCellString("KaiBiaoPlace", "南京市公共资源交易中心六合分中心");
            // Dates use the program's "日期 … 时间 …" text form.
            form.ZBinfoTable.SetCellString("ZBFileDate", "日期 2026-12-20 时间 09:00:00");
            form.ZBinfoTable.SetCellString("DaYiDate", "日期 2026-12-25 时间 09:00:00");
            form.ZBinfoTable.SetCellString("DYEndDate", "日期 2026-12-28 时间 17:00:00");
            form.ZBinfoTable.SetCellString("TbjzTime", "日期 2027-01-10 时间 09:30:00");
            // Copies the table's cells into zbinfo_obj and datalib, so later steps and
            // SaveValueDictionary see them, not only the grid.
            XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
        }

        [Fact]
        public void Overview_NeedsItsRequiredFields_AndStoresThemInTheProjectVariables()
        {
            using (ZBMainForm form = NewProject())
            {
                // A new project's overview is empty, so leaving the step must be refused until
                // FillOverview runs.
                Assert.True(XMGKOP.To_XMGK_Edit(form));
                Assert.False(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));

                FillOverview(form);
                Assert.True(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));
                form.ZBinfoTable.SetCellString("XianJia", "0");
                // With only XianJia invalid, the check counts exactly one error.
                Assert.False(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));
                Assert.Equal(1, form.errorCount);
                form.ZBinfoTable.SetCellString("XianJia", "1234.5");
                Assert.True(form.datalib.SaveValueDictionary());
                // A second DataLib reads the file from disk, so these asserts check what was
                // written, not the live dictionary.
                DataLib saved = new DataLib(form.CurrentPjInfo.SavePath + "\\变量库.xml");
                saved.LoadValueDictionary();
                Assert.Equal("BD2026-001", saved.GetStringFromKey("BiaoDuanBM"));
                Assert.Equal("南京市公共资源交易中心六合分中心", saved.GetStringFromKey("KaiBiaoPlace"));
            }
        }

        /// <summary>
        /// 像用户那样切换一步（这时程序保存各步的数据）后关掉程序，在新启动的程序里用打开工程的代码打开工程目录；
        /// 打开时程序又切到项目概况，即再保存一次
        /// </summary>
        private static ZBMainForm SaveAndReopen(ZBMainForm form)
        {
            string dir = form.CurrentPjInfo.SavePath;
            // Switching to the overview step is what makes the program save each step's data
            // before the form goes away.
            form.panel_xmgk_Click(form.xmgkButton, EventArgs.Empty);
            // The old form is disposed before the new one is built, so the reopened form can only
            // get its values from the project folder.
            form.Dispose();
            ZBMainForm again = new ZBMainForm(new string[0], new Start());
            ProjectManagement.OpenProject(again, dir);
            return again;
        }

        private static void Step(ZBMainForm form, string handler)
        {
            // The sender is null, so handlers called this way must not use it. A misspelled
            // handler name makes GetMethod return null, and Invoke then throws
            // NullReferenceException.
            typeof(ZBMainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void EvaluationMethod_ComprehensiveScoresMustAddUp_AndComeBackWhenReopened()
        {
            // Not in a using block yet, because SaveAndReopen disposes this form and the using on
            // the reassigned variable disposes the reopened one.
            ZBMainForm form = NewProject();
            Assert.True(PBBF.To_PBBF_Edit(form));
            form.PBBFTable.SetCellString("PBBF", "资格后审综合评估法");
            // Choosing the method by its text sets the project's method number to 4.
            Assert.Equal(4, form.zbinfo_obj.PBBF);
            // the method's base price is drawn from methods one to three, each named in its text
            Assert.Contains("方法三", form.datalib.GetStringFromKey("JZJJSFS"));
            // two-stage evaluation, whose construction design is scored
            form.PBBFTable.SetCellString("CaiyongSecondSection", "是");
            form.PBBFTable.SetCellString("sgzzsjpsff", "评分制");
            form.PBBFTable.SetCellString("TechTotal", "8");
            // Technical points of 8 leave 92 for price, so the two parts add up to 100.
            Assert.Equal(92, form.PBBFTable.GetCellDouble("PriceTotal"));

            // The default construction-design items give 10 points, more than the 8 allowed.
            Assert.False(PBBF.CheckShiGong(form, new System.Collections.Generic.List<string>()));
            // Lowers one item's points on sheet 0, so the items no longer exceed the 8 technical
            // points.
            form.SGCell.SetCellString(4, 1, 0, "1");
            Assert.True(PBBF.CheckShiGong(form, new System.Collections.Generic.List<string>()));

            using (form = SaveAndReopen(form))
            {
                Assert.Equal("资格后审综合评估法", form.PBBFTable.GetCellString("PBBF"));
                Assert.Equal("评分制", form.PBBFTable.GetCellString("sgzzsjpsff"));
                Assert.Equal(8, form.PBBFTable.GetCellDouble("TechTotal"));
                Assert.Equal(92, form.PBBFTable.GetCellDouble("PriceTotal"));
                DataLib saved = new DataLib(form.CurrentPjInfo.SavePath + "\\变量库.xml");
                saved.LoadValueDictionary();
                // 评分制 is stored as Cypfz "true", and the technical total as SGFenShu.
                Assert.Equal("true", saved.GetStringFromKey("Cypfz"));
                Assert.Equal("8", saved.GetStringFromKey("SGFenShu"));

                // 经评审的最低投标价法 keeps its 评标价设置 too
                Step(form, "panel_pbbf_Click");
                form.PBBFTable.SetCellString("PBBF", "资格后审经评审的最低投标价法");
                form.PBBFTable.SetComBoxSelIndex("pbjszSelect", 1);
                using (ZBMainForm again = SaveAndReopen(form))
                {
                    // Entered first, because the reopened form starts on the overview.
                    Step(again, "panel_pbbf_Click");
                    Assert.Equal(1, again.PBBFTable.GetComBoxSelIndex("pbjszSelect"));
                }
            }
        }

        [Fact]
        public void QualificationReview_ComesBackWhenReopened()
        {
            ZBMainForm form = NewProject();
            Step(form, "panel_zgsc_Click");
            string variable = "XMJLTJ-ZYCL";
            form.ZGPSTable.SetCellString(variable, "一级建造师");
            // 信用手册, the fourth certificate, is optional for a 建设项目: leave it out
            int certificates = form.ZGPSTable.GetListBoxSelId("QYZZTJ-ZSCL") & ~8;
            form.ZGPSTable.SetListBoxSelId("QYZZTJ-ZSCL", certificates);

            using (form = SaveAndReopen(form))
            {
                Assert.Equal("一级建造师", form.ZGPSTable.GetCellString(variable));
                Assert.Equal(certificates, form.ZGPSTable.GetListBoxSelId("QYZZTJ-ZSCL"));
                // Reading before and after entering the step checks that entering it neither
                // resets nor loses the selection. The variable holds the bit set as a decimal
                // string.
                Step(form, "panel_zgsc_Click");
                Assert.Equal(certificates, form.ZGPSTable.GetListBoxSelId("QYZZTJ-ZSCL"));
                Assert.Equal(certificates.ToString(), form.datalib.GetStringFromKey("QYZZTJ-ZSCL"));
            }
        }

        [Fact]
        public void TenderText_BecomesAPdfInTheSigningFolder()
        {
            using (ZBMainForm form = NewProject())
            {
                FillOverview(form);
                // Added straight to the variables; the PDF text check below shows that it reaches
                // the document.
                form.datalib.AddToDictionary("GCDD", "江北新区十七号路", "string");
                Assert.True(PBBF.To_PBBF_Edit(form));
                form.PBBFTable.SetCellString("PBBF", "资格后审综合评估法");
                // 招标文件编制 saves the steps before it opens; 第六章 holds a Word file as 导入word文件 leaves it;
                // 保证金委托书 is the last step seen before the build.
                typeof(ZBMainForm).GetMethod("panel_zbwjbz_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                // The file holds RTF text under a .doc name, and its name keeps the double space.
                // The GB50300-2013 check below shows that the program found and converted it.
                File.WriteAllText(form.CurrentPjInfo.SavePath + "\\第六章  技术标准和要求.doc", @"{\rtf1 Technical standard GB50300-2013\par}");
                Assert.True(WTS.To_WTS_Edit(form));
                string msg = "";
                // On failure, msg carries the reason, which Assert.True prints.
                bool ok = BiaoShu.CreateBiaoShuPDF(form, form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.exepath, form.backcolor, form.PdfTree, form.NBiaoShuTV, ref msg);
                Assert.True(ok, msg);
                // The model document's file name comes from the variable whose key is the method's
                // model name.
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\" + form.datalib.GetStringFromKey("公开招标资格后审综合评估法MODEL")));
                // Backslashes become slashes because the path is handed to an outside process.
                string pdf = Path.Combine(form.CurrentPjInfo.SavePath, "签章文件", form.datalib.GetStringFromKey("招标文件标书PDF")).Replace('\\', '/');
                // pdftotext with "-" writes the text to standard output. ReadToEnd returns once
                // the process closes that stream.
                string text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
                Assert.Contains("评标办法（资格后审综合评估法）", text);
                Assert.Contains("施工方案与技术措施", text);
                Assert.Contains("江北新区十七号路", text);
                Assert.Contains("GB50300-2013", text);
            }
        }

        [Fact]
        public void MandateLetter_BecomesAPdfInTheSigningFolder()
        {
            using (ZBMainForm form = NewProject())
            {
                FillOverview(form);
                Assert.True(WTS.To_WTS_Edit(form));
                string msg = "";
                Assert.True(WTS.CreateWTSPDF(form, form.CurrentPjInfo, form.datalib, ref msg), msg);
                // The mandate letter is expected under 签章文件, named by the 保证金委托书PDF variable.
                Assert.True(File.Exists(Path.Combine(form.CurrentPjInfo.SavePath, "签章文件", form.datalib.GetStringFromKey("保证金委托书PDF"))));

                // Entering the signing step is expected to put the PDF under the signing browser's
                // root folder.
                SignPDF.To_SignPDF(form);
                Assert.True(File.Exists(form.GFModel.RootDirectory + "\\" + form.datalib.GetStringFromKey("保证金委托书PDF")));
            }
        }

        [Fact]
        public void TenderText_NeedsTheFieldsOfItsFrontTable()
        {
            using (ZBMainForm form = NewProject())
            {
                BiaoShu.To_BIAOSHU_Edit(form);
                string msg = "";
                // Without FillOverview the front table is empty, so the build must fail, and msg
                // must name the missing 标段名称.
                Assert.False(BiaoShu.CreateBiaoShuPDF(form, form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.exepath, form.backcolor, form.PdfTree, form.NBiaoShuTV, ref msg));
                Assert.Contains("标段名称", msg);
            }
        }

        [Fact]
        public void DrawingsAndCommitmentLetters_BrowseTheirProjectFolders_WhereADamagedPdfIsKept()
        {
            using (ZBMainForm form = NewProject())
            {
                Assert.True(TuZhi.To_TUZHI_Edit(form));
                Assert.True(Directory.Exists(form.TuZhiBrowser.RootDirectory));
                // Backslashes are turned into slashes so Path.GetFileName finds the last folder on
                // a system where only '/' separates.
                Assert.Equal("图纸", Path.GetFileName(form.TuZhiBrowser.RootDirectory.Replace('\\', '/')));
                // chosen in the browser, a PDF that does not open stays on disk
                string bad = form.TuZhiBrowser.RootDirectory + "\\bad.pdf";
                File.WriteAllText(bad, "not a pdf");
                // false asks OpenClFile not to remove the file; the next assert checks that it
                // stays.
                Assert.False(form.OpenClFile(bad, false));
                Assert.True(File.Exists(bad), "the PDF that did not open was deleted");

                // The same browser control is reused, now rooted at the 承诺书 folder.
                Assert.True(CNS.To_CNS_Finish(form));
                Assert.True(Directory.Exists(form.TuZhiBrowser.RootDirectory));
                Assert.Equal("承诺书", Path.GetFileName(form.TuZhiBrowser.RootDirectory.Replace('\\', '/')));
            }
        }

        [Fact]
        public void FeeRates_AreSavedAsATemplateAndAppliedToAUnitProject()
        {
            using (ZBMainForm form = NewProject())
            {
                // Two unit projects: 01 土建 with a 社会保险费 rate of 3.2 and 02 安装 with a rate of 9.
                // Only 01 has measure items.
                File.WriteAllText(form.CurrentPjInfo.SavePath + "\\清单.xml",
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><JingJiBiao><Gcxx Dwgcbh=\"01\" Dwgcmc=\"土建\"><Gfsj>" +
                    "<GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"3.2\" Fyxlb=\"1.1\" /></Gfsj>" +
                    "<Csxm><Csxm1><Csxm1Mx Xh=\"1.1\" Mc=\"基本费\" Xmlb=\"1.1\" Fl=\"1.5\" /></Csxm1></Csxm></Gcxx>" +
                    "<Gcxx Dwgcbh=\"02\" Dwgcmc=\"安装\"><Gfsj><GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"9\" Fyxlb=\"1.1\" /></Gfsj></Gcxx></JingJiBiao>");
                form.datalib.AddToDictionary("ZBJingjibiaopath", "清单.xml", "string");
                ChangeFL.ViewFeiLvTab(form);
                // One tree node per Gcxx element.
                Assert.Equal(2, form.GcxxTV.Nodes.Count);

                string bill = form.CurrentPjInfo.SavePath + "\\清单.xml";
                string model = form.exepath + "\\Model\\规费税金模板\\StepTests.xml";
                // Each node's ToolTipText identifies its unit project to ChangeFL.
                Assert.True(ChangeFL.SaveToModel(form.GcxxTV.Nodes[0].ToolTipText, bill, model));
                Assert.True(ChangeFL.Usemodel(form.GcxxTV.Nodes[1].ToolTipText, bill, model));
                Assert.True(ChangeFL.DisplayDWGC(form.GcxxTV.Nodes[1], bill, form.FeiLvCell));
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(bill);
                // Applying 01's template to 02 turns its rate from 9 into 3.2.
                Assert.Equal("3.2", doc.SelectSingleNode("//Gcxx[@Dwgcbh='02']//GfsjMx/@Fl").Value);
                // The template is written into the exe folder's model directory. ExeFolder.Prepare
                // only copies files and never removes them, so the test deletes it.
                File.Delete(model);

                // The 规费税金修改 dialog over the same bill, answered with its OK button.
                Timer timer = new Timer { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<ChangeFeilv>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        dialog.AcceptButton.PerformClick();
                    }
                };
                timer.Start();
                Assert.True(JingJiBiaoMS.ChangeFeiLv(form.CurrentPjInfo, form.datalib, bill));
                // The dialog's working copy must be gone once it closes.
                Assert.False(File.Exists(form.CurrentPjInfo.SavePath + "\\temp.xml"));
                doc.Load(bill);
                // OK with no edits leaves the rate as the template set it.
                Assert.Equal("3.2", doc.SelectSingleNode("//Gcxx[@Dwgcbh='02']//GfsjMx/@Fl").Value);
            }
        }

        [Fact]
        public void QandA_ComparesWithTheLastRound_AndBecomesAPdf()
        {
            // The dialogs of a bill import, answered as a user does: 确定 on the bill comparison, OK on the others.
            bool comparisonClosedWithOk = false;
            // Counts presses on the comparison dialog. After 20 of them, about 20 × 300 ms = 6 s,
            // the dialog is cancelled, so a 确定 that never closes it fails the assert on
            // comparisonClosedWithOk instead of hanging the test.
            int clicks = 0;
            using (Timer timer = new Timer { Interval = 300 })
            using (ZBMainForm form = NewProject())
            {
                timer.Tick += (s, e) =>
                {
                    // Only a modal form is answered, and only the first one found.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog is testfuhe.frmCheck)
                    {
                        dialog.AcceptButton.PerformClick();
                        // |= records whether any press closed the dialog with OK.
                        comparisonClosedWithOk |= dialog.DialogResult == DialogResult.OK;
                        if (++clicks == 20)
                        {
                            dialog.DialogResult = DialogResult.Cancel; // its 确定 could not be clicked
                        }
                    }
                    else if (dialog != null)
                    {
                        // Setting DialogResult closes a modal form with that result.
                        dialog.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                FillOverview(form);
                // Must match the section code in the sample bill, or the bill is not taken for
                // this project.
                form.ZBinfoTable.SetCellString("BiaoDuanBM", "BD2024001"); // the sample bill's section
                XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
                // settings of the last round: a state-funded project, its legal representative at the opening, a balance guarantee
                string[] last = { "ZFTZ", "true", "GYFZFTZ", "false", "kbry2", "true", "Cycedb", "true" };
                // The array holds key/value pairs, hence the step of two.
                for (int i = 0; i < last.Length; i += 2)
                {
                    form.datalib.AddToDictionary(last[i], last[i + 1], "string");
                }
                // The last round has no technical bid type, so its row below shows an empty old
                // value.
                form.datalib.RemoveValueByKey("TechAB");
                form.datalib.SaveValueDictionary();
                // The sample bill is read from the Data folder two levels above the test output.
                string sample = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Data", "2013招标清单.xml"));
                // A folder with a new GUID in its name keeps rounds of different runs apart.
                string dir = Path.Combine(Path.GetTempPath(), "dy_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                File.WriteAllText(dir + "/第一次.xml", sample);
                // The second round only changes quantities from 50 to 90, which the comparison
                // dialog reports.
                File.WriteAllText(dir + "/第二次.xml", sample.Replace("Sl=\"50\"", "Sl=\"90\""));
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, dir + "/第一次.xml"));
                File.WriteAllText(form.CurrentPjInfo.SavePath + "\\ZBContent.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><ZBContent><BiaoShu /></ZBContent>");

                // 开始答疑: this state becomes the last round; then the overview and the bill change.
                form.CurrentPjInfo.PjType = "答疑文件";
                // Done with PjType set to 答疑文件. The project's state at this point becomes the last
                // round that this round is compared with.
                Assert.True(DY.ChangeDyCiShu(form, form.CurrentPjInfo, form.zbinfo_obj, form.datalib));
                // 400 days matches the answer text written at the end.
                form.ZBinfoTable.SetCellString("Jhgq", "400");
                XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
                // this round: an agent attends, no balance guarantee, and an open technical bid is now set
                string[] now = { "kbry2", "false", "kbry3", "true", "Cycedb", "false", "Bcycedb", "true", "TechAB", "0" };
                for (int i = 0; i < now.Length; i += 2)
                {
                    form.datalib.AddToDictionary(now[i], now[i + 1], "string");
                }
                form.datalib.SaveValueDictionary();
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, dir + "/第二次.xml"));
                Assert.True(comparisonClosedWithOk);
                // The project's bill, found through ZBJingjibiaopath, must now be the second
                // round's.
                Assert.Contains("Sl=\"90\"", File.ReadAllText(form.CurrentPjInfo.SavePath + "\\" + form.datalib.GetStringFromKey("ZBJingjibiaopath")));
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf"));

                Assert.True(DY.To_DY_Edit(form));
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\change.cll"));
                List<string> rows = new List<string>();
                for (int r = 0; r < form.DYCell.GetRows(0); r++)
                {
                    // Columns 2 to 4 hold the item, its old value and its new value, joined with |
                    // to give one string per row.
                    rows.Add(string.Join("|", Enumerable.Range(2, 3).Select(c => form.DYCell.GetCellString(c, r, 0))));
                }
                // each changed setting is listed once, as it was and as it is now
                Assert.Equal(new[] { "条款5.1.2：投标人参加开标会人员要求|法定代表人|委托代理人" }, rows.Where(r => r.Contains("开标会人员要求")));
                Assert.Equal(new[] { "条款7.3.1：履行担保及支付担保|采用：差额担保|不采用：差额担保" }, rows.Where(r => r.Contains("担保及支付担保")));
                // Old value empty, because TechAB was removed before the last round, and 明标 from
                // TechAB "0".
                Assert.Contains("技术标评审类型||明标", rows);
                form.DYRT2.Text = "工期调整为400天。";
                Assert.True(DY.CreateDYPDF(form));
                // The answer PDF goes into the 答疑文件 subfolder, named by the 当前答疑文件PDF variable.
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\答疑文件\\" + form.datalib.GetStringFromKey("当前答疑文件PDF")));
            }
        }
    }
}
