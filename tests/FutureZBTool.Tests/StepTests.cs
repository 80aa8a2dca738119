using System;
using System.IO;
using System.Linq;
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
        internal static ZBMainForm NewProject()
        {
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
            form.ZBinfoTable.SetCellString("XianJia", "1234.5");
            form.ZBinfoTable.SetCellString("Jhgq", "365");
            form.ZBinfoTable.SetCellString("BZR", "张三");
            form.ZBinfoTable.SetCellString("BZR_ShangGangZheng", "SG-12345");
            form.ZBinfoTable.SetCellString("KaiBiaoPlace", "南京市公共资源交易中心六合分中心");
            form.ZBinfoTable.SetCellString("ZBFileDate", "日期 2026-12-20 时间 09:00:00");
            form.ZBinfoTable.SetCellString("DaYiDate", "日期 2026-12-25 时间 09:00:00");
            form.ZBinfoTable.SetCellString("DYEndDate", "日期 2026-12-28 时间 17:00:00");
            form.ZBinfoTable.SetCellString("TbjzTime", "日期 2027-01-10 时间 09:30:00");
            XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
        }

        [Fact]
        public void Overview_NeedsItsRequiredFields_AndStoresThemInTheProjectVariables()
        {
            using (ZBMainForm form = NewProject())
            {
                Assert.True(XMGKOP.To_XMGK_Edit(form));
                Assert.False(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));

                FillOverview(form);
                Assert.True(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));
                form.ZBinfoTable.SetCellString("XianJia", "0");
                Assert.False(XMGKOP.IsCanOutFromXMGK(form, form.ZBinfoTable));
                Assert.Equal(1, form.errorCount);
                form.ZBinfoTable.SetCellString("XianJia", "1234.5");
                Assert.True(form.datalib.SaveValueDictionary());
                DataLib saved = new DataLib(form.CurrentPjInfo.SavePath + "\\变量库.xml");
                saved.LoadValueDictionary();
                Assert.Equal("BD2026-001", saved.GetStringFromKey("BiaoDuanBM"));
                Assert.Equal("南京市公共资源交易中心六合分中心", saved.GetStringFromKey("KaiBiaoPlace"));
            }
        }

        [Fact]
        public void EvaluationMethod_ComprehensiveScoresMustAddUp()
        {
            using (ZBMainForm form = NewProject())
            {
                Assert.True(PBBF.To_PBBF_Edit(form));
                form.PBBFTable.SetCellString("PBBF", "资格后审综合评估法");
                Assert.Equal(4, form.zbinfo_obj.PBBF);
                form.PBBFTable.SetCellString("TechTotal", "8");
                Assert.Equal(92, form.PBBFTable.GetCellDouble("PriceTotal"));

                // The default construction-design items give 10 points, more than the 8 allowed.
                Assert.False(PBBF.CheckShiGong(form, new System.Collections.Generic.List<string>()));
                form.SGCell.SetCellString(4, 1, 0, "1");
                Assert.True(PBBF.CheckShiGong(form, new System.Collections.Generic.List<string>()));
            }
        }

        [Fact]
        public void QualificationReview_IsSavedAndLoadedBack()
        {
            using (ZBMainForm form = NewProject())
            {
                Assert.True(ZGSC.To_ZGSC_Edit(form));
                string variable = "XMJLTJ-ZYCL";
                form.ZGPSTable.SetCellString(variable, "一级建造师");
                Assert.True(ZGSC.SaveZGSCXML(form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.ZGPSTable, form.ZBinfoTable));
                Assert.Equal("一级建造师", form.datalib.GetStringFromKey(variable));

                form.ZGPSTable.SetCellString(variable, "");
                Assert.True(ZGSC.LoadZGSC(form.ZGPSTable, form.CurrentPjInfo.SavePath + "\\ZGSC.xml"));
                Assert.Equal("一级建造师", form.ZGPSTable.GetCellString(variable));
            }
        }

        [Fact]
        public void TenderText_BecomesAPdfInTheSigningFolder()
        {
            using (ZBMainForm form = NewProject())
            {
                FillOverview(form);
                BiaoShu.To_BIAOSHU_Edit(form);
                string msg = "";
                bool ok = BiaoShu.CreateBiaoShuPDF(form, form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.exepath, form.backcolor, form.PdfTree, form.NBiaoShuTV, ref msg);
                Assert.True(ok, msg);
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\" + form.datalib.GetStringFromKey("公开招标资格后审合理低价法MODEL")));
                Assert.True(File.Exists(Path.Combine(form.CurrentPjInfo.SavePath, "签章文件", form.datalib.GetStringFromKey("招标文件标书PDF"))));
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
                Assert.True(File.Exists(Path.Combine(form.CurrentPjInfo.SavePath, "签章文件", form.datalib.GetStringFromKey("保证金委托书PDF"))));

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
                Assert.False(BiaoShu.CreateBiaoShuPDF(form, form.CurrentPjInfo, form.datalib, form.zbinfo_obj, form.exepath, form.backcolor, form.PdfTree, form.NBiaoShuTV, ref msg));
                Assert.Contains("标段名称", msg);
            }
        }

        [Fact]
        public void DrawingsAndCommitmentLetters_BrowseTheirProjectFolders()
        {
            using (ZBMainForm form = NewProject())
            {
                Assert.True(TuZhi.To_TUZHI_Edit(form));
                Assert.True(Directory.Exists(form.TuZhiBrowser.RootDirectory));
                Assert.Equal("图纸", Path.GetFileName(form.TuZhiBrowser.RootDirectory.Replace('\\', '/')));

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
                File.WriteAllText(form.CurrentPjInfo.SavePath + "\\清单.xml",
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?><JingJiBiao><Gcxx Dwgcbh=\"01\" Dwgcmc=\"土建\"><Gfsj>" +
                    "<GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"3.2\" Fyxlb=\"1.1\" /></Gfsj>" +
                    "<Csxm><Csxm1><Csxm1Mx Xh=\"1.1\" Mc=\"基本费\" Xmlb=\"1.1\" Fl=\"1.5\" /></Csxm1></Csxm></Gcxx>" +
                    "<Gcxx Dwgcbh=\"02\" Dwgcmc=\"安装\"><Gfsj><GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"9\" Fyxlb=\"1.1\" /></Gfsj></Gcxx></JingJiBiao>");
                form.datalib.AddToDictionary("ZBJingjibiaopath", "清单.xml", "string");
                ChangeFL.ViewFeiLvTab(form);
                Assert.Equal(2, form.GcxxTV.Nodes.Count);

                string bill = form.CurrentPjInfo.SavePath + "\\清单.xml";
                string model = form.exepath + "\\Model\\规费税金模板\\StepTests.xml";
                Assert.True(ChangeFL.SaveToModel(form.GcxxTV.Nodes[0].ToolTipText, bill, model));
                Assert.True(ChangeFL.Usemodel(form.GcxxTV.Nodes[1].ToolTipText, bill, model));
                Assert.True(ChangeFL.DisplayDWGC(form.GcxxTV.Nodes[1], bill, form.FeiLvCell));
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(bill);
                Assert.Equal("3.2", doc.SelectSingleNode("//Gcxx[@Dwgcbh='02']//GfsjMx/@Fl").Value);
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
                Assert.False(File.Exists(form.CurrentPjInfo.SavePath + "\\temp.xml"));
                doc.Load(bill);
                Assert.Equal("3.2", doc.SelectSingleNode("//Gcxx[@Dwgcbh='02']//GfsjMx/@Fl").Value);
            }
        }

        [Fact]
        public void QandA_ComparesWithTheLastRound_AndBecomesAPdf()
        {
            using (ZBMainForm form = NewProject())
            {
                FillOverview(form);
                form.datalib.SaveValueDictionary();
                // The last round as ChangeDyCiShu leaves it: its variables and tender content.
                File.Copy(form.CurrentPjInfo.SavePath + "\\变量库.xml", form.CurrentPjInfo.SavePath + "\\变量库(2).xml", true);
                File.WriteAllText(form.CurrentPjInfo.SavePath + "\\ZBContent.xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?><ZBContent><BiaoShu /></ZBContent>");
                File.Copy(form.CurrentPjInfo.SavePath + "\\ZBContent.xml", form.CurrentPjInfo.SavePath + "\\ZBContent(2).xml", true);
                form.ZBinfoTable.SetCellString("Jhgq", "400");
                XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
                form.datalib.SaveValueDictionary();

                Assert.True(DY.To_DY_Edit(form));
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\change.cll"));
                form.DYRT2.Text = "工期调整为400天。";
                Assert.True(DY.CreateDYPDF(form));
                Assert.True(File.Exists(form.CurrentPjInfo.SavePath + "\\答疑文件\\" + form.datalib.GetStringFromKey("当前答疑文件PDF")));
            }
        }
    }
}
