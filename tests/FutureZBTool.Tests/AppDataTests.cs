/*
 * Runs the program's schema check and evaluation-method loader against the data files copied next
 * to the test binaries. Each test first calls ExeFolder.Prepare and then builds a main form, since
 * the checks and loaders write into that form's result table and grids. The schema test writes
 * variants of one small bill into a fresh temp folder and expects each variant to pass or fail
 * under the 2013 or the older schema. The model test loads two method templates and checks the
 * method code and the row count of the review table each one fills.
 */
using System;
using System.IO;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The data files beside the exe (FutureZBTool/app, copied into the test output), read through the
    /// program's own classes. WinForms parts: run under xvfb-run.
    /// </summary>
    public class AppDataTests
    {
        /// <summary>
        /// Base directory of the test run, where the data files have been copied.
        /// </summary>
        private static readonly string App = AppDomain.CurrentDomain.BaseDirectory;

        private static string AppFile(string relative)
        {
            // Paths are written with backslashes so one literal works on every platform; for
            // example "Model\ZB\x.xml" becomes "Model/ZB/x.xml" on Linux.
            return Path.Combine(App, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        private static string NewDir()
        {
            // The "N" format gives 32 hex digits with no dashes, so each test gets its own folder
            // and parallel runs cannot collide.
            string dir = Path.Combine(Path.GetTempPath(), "appdata_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Smallest 2013 bill here: one single project, one unit and one section holding one line
        /// item, with a decimal amount Sl and empty price fields.
        /// </summary>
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
            // Each variant goes to its own uniquely named file, and all of them stay in dir until
            // the folder is deleted at the end.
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
                // One result table collects the output of every check in this test.
                CzcTable.CzcTable result = form.CheckResultTable;
                Assert.True(CheckZB.CheckXML(bill(Bill2013), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace("Sl=\"120.5\"", "Sl=\"一百\"")), xsd2013, result));
                // Only the opening tag changes, and the element is self-closing, so this yields a
                // stray <Qdmx Zbr="甲" /> directly under JingJiBiao.
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace("<ZhaoBiaoXx", "<Qdmx")), xsd2013, result));
                // Without the Qdgf attribute, the 2013 schema refuses the bill while the older
                // schema accepts the same file.
                Assert.False(CheckZB.CheckXML(bill(Bill2013.Replace(" Qdgf=\"2013清单\"", "")), xsd2013, result));
                Assert.True(CheckZB.CheckXML(bill(Bill2013.Replace(" Qdgf=\"2013清单\"", "")), xsd2008, result));
                // The tender's own content file carries the bill inside; the bill is checked there too.
                string zbcontent = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<XiangMuInfo BiaoDuanBM=\"BD1\"><PBBFSet PBBF=\"2\" />"
                    + Bill2013.Substring(Bill2013.IndexOf("<JingJiBiao")) + "</XiangMuInfo>";
                // Substring from IndexOf drops the bill's own XML declaration, so the wrapped file
                // carries only one declaration.
                Assert.True(CheckZB.CheckXML(bill(zbcontent), xsd2013, result));
                Assert.False(CheckZB.CheckXML(bill(zbcontent.Replace("Sl=\"120.5\"", "Sl=\"x\"")), xsd2013, result));
            }
            // This is skipped when an assertion throws, which leaves the folder in temp.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MethodModels_FillTheReviewTablesOfANewProject()
        {
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                PBBF.LoadPBBFXml(form, AppFile(@"Model\ZB\公开招标资格后审合理低价法\ZBContent.xml"), "");
                // The 合理低价法 template must set method code 2 and fill six rows of SGGLCell.
                Assert.Equal(2, form.zbinfo_obj.PBBF);
                Assert.Equal(6, form.SGGLCell.GetRows(0));

                // Each scored item of the comprehensive method closes its element, or the reader would
                // swallow the items after the first.
                PBBF.LoadPBBFXml(form, AppFile(@"Model\ZB\公开招标资格预审综合评估法\ZBContent.xml"), "");
                Assert.Equal(7, form.zbinfo_obj.PBBF);
                Assert.Equal(6, form.SGCell.GetRows(0));
            }
        }
    }
}
