using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AxCELL50Lib;
using BelleTix;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The data files beside the exe (001_JingJiBiao/app, copied into the test output), read through the
    /// program's own classes. WinForms parts: run under xvfb-run.
    /// </summary>
    public class AppDataTests
    {
        private static readonly string App = AppDomain.CurrentDomain.BaseDirectory;

        private static string AppFile(string relative)
        {
            return Path.Combine(App, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        private static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "appdata_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void VariableLibrary_NamesTemplatesThatShipInTheTextFolder()
        {
            DataLib datalib = new DataLib(AppFile(@"Model\ZB\变量库.xml"));
            Assert.True(datalib.LoadValueDictionary());
            Assert.False(string.IsNullOrEmpty(datalib.GetStringFromKey("MainCaption")));
            Assert.Equal(3, datalib.GetStringFromKey("BackColr").Split(',').Select(int.Parse).Count(c => c >= 0 && c <= 255));
            string[] keys =
            {
                "招标文件目录XML", "委托书目录XML", "招标文件标书MODEL", "保证金委托书MODEL", "经评审的最低评标办法CELL", "综合评标办法CELL",
                "公开招标资格后审合理低价法MODEL", "公开招标资格后审经评审的最低投标价法MODEL", "公开招标资格后审综合评估法MODEL",
                "公开招标资格预审合理低价法MODEL", "公开招标资格预审经评审的最低投标价法MODEL", "公开招标资格预审综合评估法MODEL"
            };
            foreach (string key in keys)
            {
                Assert.True(File.Exists(AppFile(@"文字部分\" + datalib.GetStringFromKey(key))), key);
            }
            // The two explanation documents have no template: the code copies 空文件.doc instead.
            Assert.False(string.IsNullOrEmpty(datalib.GetStringFromKey("工程量清单说明WORD")));
            Assert.True(File.Exists(AppFile(@"文字部分\空文件.doc")));
        }

        [Fact]
        public void TextConfig_ReadsEveryRow_AndEachMarkPointsAtAShippedFormOrBookmark()
        {
            AxCell pz = new AxCell();
            Assert.Equal(1, pz.OpenFile(AppFile("招投标文字部分配置.cll"), null));
            CellConfig.ReadCllInfoToclldictionary(pz);
            // A repeated Word/mark pair would be dropped with a message, so every row must be in the dictionary.
            Assert.Equal(pz.GetRows(0) - 1, CellConfig.clldictionary.Count);
            foreach (MarkInfo mi in CellConfig.clldictionary.Values)
            {
                Assert.True(File.Exists(AppFile(@"文字部分\" + mi.cllname)), mi.cllname);
            }
            // The tender needs its title, number and tenderer before it can be built.
            string[] required = CellConfig.SearchRecord(null, null, null, null, "招标文件.doc", null, null, null, null, null, null)
                .Where(mi => !mi.nullable).Select(mi => mi.variablename).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "BiaoDuanBM", "BiaoDuanMC", "Zbr" }, required);

            ApplicationClass word = new ApplicationClass();
            object missing = Type.Missing;
            foreach (string docname in new[] { "招标文件.doc", "保证金委托书.doc" })
            {
                object file = AppFile(@"文字部分\" + docname);
                Document doc = word.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                HashSet<string> marks = new HashSet<string>(doc.Bookmarks.Cast<Bookmark>().Select(b => b.Name));
                doc.Close(ref missing, ref missing, ref missing);
                foreach (MarkInfo mi in CellConfig.SearchRecord(null, null, null, null, docname, null, null, null, null, null, null))
                {
                    Assert.Contains(mi.markname, marks);
                }
            }
            word.Quit(ref missing, ref missing, ref missing);
            CellConfig.clldictionary.Clear();
        }

        [Fact]
        public void ToolHelper_HasAStepForEveryHelperKeyTheStepButtonsShow()
        {
            string xml = AppFile("ToolHelper.xml");
            string[] names =
            {
                "BiaoDuanMC", "PBBF", "ShenChaFangShi", "FengMian", "Gcsjtz", "Tbcns", "Bzjwts", "Gclqd", "Zbkzj", "Zbflsz1", "Zbflsz2",
                "Dysmwj", "Zbwjjc", "Zbwjqz", "Sczbwj", "Zbwjsc", "Xmgljg", "Tbbjzdf", "Tbbjzdf4", "SgzzsjLast7", "Qtysps3", "DesignAndReviewBtn2"
            };
            foreach (string name in names)
            {
                Assert.NotNull(ToolHelperXml.LoadToolHelperXml(xml, "0", name));
            }
            // The qualification step starts its hints at code 44.
            Assert.Equal("ShenChaFangShi", ((XmlElement)ToolHelperXml.LoadToolHelperXml(xml, "0", "", "44")).GetAttribute("name"));
            string next = ((XmlElement)ToolHelperXml.LoadToolHelperXml(xml, "0", "BiaoDuanMC")).GetAttribute("nextcode");
            Assert.Equal("PBBF", ((XmlElement)ToolHelperXml.LoadToolHelperXml(xml, "0", "", next)).GetAttribute("name"));
        }

        private const string Bill2013 =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
            "<JingJiBiao Xmmc=\"门卫室\" BiaoDuanNO=\"BD1\" Qdgf=\"2013清单\"><ZhaoBiaoXx Zbr=\"甲\" />" +
            "<Dxgcxx Dxgcbh=\"1\" Dxgcmc=\"门卫室\"><Dwgcxx Dwgcbh=\"01\" Dwgcmc=\"土建\"><Qdxm><QdBt Xh=\"1\" Mc=\"土方\">" +
            "<Qdmx Xh=\"1\" Qdbm=\"010101001001\" Mc=\"平整场地\" Dw=\"m2\" Sl=\"120.5\" Zhdj=\"\" Zhhj=\"\" /></QdBt></Qdxm>" +
            "</Dwgcxx></Dxgcxx></JingJiBiao>";

        [Fact]
        public void Schemas_PassABill_AndRefuseABadAmountAStrayElementOrAnOlderBillUnderThe2013Rules()
        {
            string dir = NewDir();
            Func<string, string> bill = text =>
            {
                string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(path, text);
                return path;
            };
            string xsd2013 = AppFile("2013南京建设工程数据交换标准(招标)增值税.xsd");
            string xsd2008 = AppFile("南京建设工程数据交换标准(招标控制价).xsd");
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                CzcTable.CzcTable result = form.CheckResultTable;
                Assert.True(CheckZB.CheckXML(bill(Bill2013), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace("Sl=\"120.5\"", "Sl=\"一百\"")), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace("<ZhaoBiaoXx", "<Qdmx")), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace(" Qdgf=\"2013清单\"", "")), xsd2013, result));
                Assert.True(CheckZB.CheckXML(bill(Bill2013.Replace(" Qdgf=\"2013清单\"", "")), xsd2008, result));
                // The tender's own content file carries the bill inside; the bill is checked there too.
                string zbcontent = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<XiangMuInfo BiaoDuanBM=\"BD1\"><PBBFSet PBBF=\"2\" />"
                    + Bill2013.Substring(Bill2013.IndexOf("<JingJiBiao")) + "</XiangMuInfo>";
                Assert.True(CheckZB.CheckXML(bill(zbcontent), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(zbcontent.Replace("Sl=\"120.5\"", "Sl=\"x\"")), xsd2013, result));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MethodModels_FillTheReviewTablesOfANewProject()
        {
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                PBBF.LoadPBBFXml(form, AppFile(@"Model\ZB\公开招标资格后审合理低价法\ZBContent.xml"), "");
                Assert.Equal(2, form.zbinfo_obj.PBBF);
                Assert.Equal(6, form.SGGLCell.GetRows(0));

                // Each scored item of the comprehensive method closes its element, or the reader would
                // swallow the items after the first.
                PBBF.LoadPBBFXml(form, AppFile(@"Model\ZB\公开招标资格预审综合评估法\ZBContent.xml"), "");
                Assert.Equal(7, form.zbinfo_obj.PBBF);
                Assert.Equal(6, form.SGCell.GetRows(0));
            }
        }

        [Fact]
        public void FeeTemplate_ReplacesTheRatesOfTheChosenUnitProject()
        {
            string bill = Path.Combine(NewDir(), "清单.xml");
            File.WriteAllText(bill,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><JingJiBiao><Gcxx Dwgcbh=\"01\" Dwgcmc=\"土建\"><Gfsj>" +
                "<GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"9\" Fyxlb=\"1.1\" /><GfsjMx Xh=\"2\" Mc=\"税金\" Fyxlb=\"2\" /></Gfsj>" +
                "<Csxm><Csxm1><Csxm1Mx Xh=\"1.1\" Mc=\"基本费\" Xmlb=\"1.1\" Fl=\"9\" /></Csxm1></Csxm></Gcxx>" +
                "<Gcxx Dwgcbh=\"02\" Dwgcmc=\"安装\"><Gfsj><GfsjMx Xh=\"1.1\" Mc=\"社会保险费\" Fl=\"9\" Fyxlb=\"1.1\" /></Gfsj></Gcxx></JingJiBiao>");
            string model = AppFile(@"Model\规费税金模板\默认费率.xml");
            XmlDocument template = new XmlDocument();
            template.Load(model);

            Assert.True(ChangeFL.Usemodel("//Gcxx[@Dwgcbh='01']", bill, model));
            XmlDocument doc = new XmlDocument();
            doc.Load(bill);
            Assert.Equal(template.SelectSingleNode("//GfsjMx[@Fyxlb='1.1']/@Fl").Value, doc.SelectSingleNode("//Gcxx[@Dwgcbh='01']//GfsjMx[@Fyxlb='1.1']/@Fl").Value);
            Assert.Equal(template.SelectSingleNode("//GfsjMx[@Fyxlb='2']/@Fl").Value, doc.SelectSingleNode("//Gcxx[@Dwgcbh='01']//GfsjMx[@Fyxlb='2']/@Fl").Value);
            Assert.Equal(template.SelectSingleNode("//Csxm1Mx[@Xmlb='1.1']/@Fl").Value, doc.SelectSingleNode("//Csxm1Mx[@Xmlb='1.1']/@Fl").Value);
            Assert.Equal("9", doc.SelectSingleNode("//Gcxx[@Dwgcbh='02']//GfsjMx/@Fl").Value);
        }
    }
}
