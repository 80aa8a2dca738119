/*
 * Drives the economic-bid import, the control-price check, the comparison of two bills and the
 * packaging of the signed tender on sample XML files from Data, and asserts on return values,
 * stored variables, written reports and PDFs. Each test builds a fresh main window through Project
 * or StepTests.NewProject. Sample writes edited copies of the sample files into new temp folders.
 * An Answerer runs for the whole test so that no modal dialog blocks it. Outcomes are read back
 * through the project's DataLib keys and through the Report.txt that a check leaves beside the
 * file it checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxCELL50Lib;
using BelleTix;
using JingJiBiao;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The economic-bid steps (bill of quantities, control price, the comparison of two bills) and the making of
    /// the signed tender file, on the sample files in Data/, through the program's own classes. WinForms: run under xvfb-run.
    /// Dialogs are answered by Answerer (OK, which is "no" to a yes/no question).
    /// </summary>
    public class JingJiBiaoTests
    {
        /// <summary>
        /// Data is taken two levels above the test assembly's base directory; GetFullPath folds the
        /// ".." segments into one absolute path.
        /// </summary>
        private static readonly string Data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "Data"));

        /// <summary>
        /// Answers every modal dialog the code opens and keeps its caption.
        /// </summary>
        private sealed class Answerer : IDisposable
        {
            /// <summary>
            /// Each tick adds at most one caption, that of the first modal form it finds.
            /// </summary>
            public readonly List<string> Captions = new List<string>();
            /// <summary>
            /// This is the WinForms timer, so it ticks only while a message loop runs; the loop of
            /// an open ShowDialog is enough, so the handler runs while the code under test waits in
            /// its dialog.
            /// </summary>
            private readonly Timer timer = new Timer();

            public Answerer()
            {
                // The timer ticks every 300 ms, so a dialog stays up for up to about that long
                // before it is answered.
                timer.Interval = 300;
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Modal)
                        {
                            Captions.Add(f.Text);
                            // Setting DialogResult on a form shown with ShowDialog closes it and
                            // makes ShowDialog return that result.
                            f.DialogResult = DialogResult.OK;
                            // Only one modal form is answered per tick, so nested dialogs are
                            // answered on later ticks.
                            return;
                        }
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Once disposed the timer stops, so a dialog opened after the using block would
                // wait for input.
                timer.Dispose();
            }
        }

        private static string NewDir()
        {
            // The folder is named after a new GUID, so each call gets a folder that no other test
            // writes into.
            string dir = Path.Combine(Path.GetTempPath(), "jjb_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A copy of a sample file, changed by the given replacements (pairs of old and new text).
        /// </summary>
        private static string Sample(string dir, string name, params string[] replace)
        {
            // The file is read and written as UTF-8 so that the Chinese names and values pass
            // through the replacement unchanged.
            string text = File.ReadAllText(Path.Combine(Data, name), Encoding.UTF8);
            // Entries are read two at a time; an odd last entry is ignored because i + 1 must stay
            // inside the array.
            for (int i = 0; i + 1 < replace.Length; i += 2)
            {
                // Each old text must be present, so a sample that no longer holds it fails here
                // instead of handing an unchanged file to the code under test.
                Assert.Contains(replace[i], text);
                // string.Replace changes every occurrence, not only the first, e.g. every
                // Zhdj="12.50" in the control-price sample.
                text = text.Replace(replace[i], replace[i + 1]);
            }
            // The copy keeps the sample's file name, so whatever is stored or reported under that
            // name matches, e.g. 招标控制价XML holds the name of the control-price sample.
            string file = Path.Combine(dir, name);
            File.WriteAllText(file, text, Encoding.UTF8);
            return file;
        }

        /// <summary>
        /// The main window with a new tender project: section number bd (the 2013 samples carry BD2024001,
        /// the older-format ones BD2024002), VAT tax method as the bidder instructions set it, pbbf the
        /// evaluation method (0 or 1: invited tender).
        /// </summary>
        private static ZBMainForm Project(int pbbf, string bd = "BD2024001")
        {
            ExeFolder.Prepare();
            ZBMainForm form = new ZBMainForm(new string[0], new Start());
            // Each project gets its own work folder, so variables, reports and PDFs from one test
            // cannot reach another.
            form.CurrentPjInfo.SavePath = NewDir();
            form.CurrentPjInfo.PjType = "招标文件";
            // 签章文件 is made up front; the bill preview's PDF is later looked for in this folder.
            Directory.CreateDirectory(form.CurrentPjInfo.SavePath + "\\签章文件");
            form.datalib = new DataLib(form.CurrentPjInfo.SavePath + "\\变量库.xml");
            form.datalib.AddToDictionary("BiaoDuanBM", bd, "string");
            // The save must succeed; a false return fails the test here, before any import runs.
            Assert.True(form.datalib.SaveValueDictionary());
            // zbinfo_obj may still be null after construction; a new ZBInfo is made only in that
            // case, so that PBBF can be set.
            if (form.zbinfo_obj == null)
            {
                form.zbinfo_obj = new ZBInfo();
            }
            form.zbinfo_obj.PBBF = pbbf;
            // jsfs and Qdgf are statics shared by every test in the process, so each new project
            // resets them to "1" and empty.
            Globalspace.jsfs = "1";
            Globalspace.Qdgf = "";
            return form;
        }

        private static int PdfPages(string file)
        {
            // The reader is closed after counting so that the file is not held open.
            iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(file);
            int n = reader.NumberOfPages;
            reader.Close();
            return n;
        }

        private static string Report(string file)
        {
            // Report.txt is looked for in the folder of the checked file, with the path joined by
            // a backslash as the program itself joins paths.
            return File.ReadAllText(Path.GetDirectoryName(file) + "\\Report.txt", Encoding.UTF8);
        }

        [Fact]
        public void Bill2013_ImportsThroughItsChecks_AndPreviewsAsAPdfWithItsTables()
        {
            // The Answerer is made before the form, so it is disposed after the form and answers
            // every dialog raised during the test.
            using (Answerer answer = new Answerer())
            using (ZBMainForm form = Project(2))
            {
                string dir = NewDir();
                OnePagePdf(form.CurrentPjInfo.SavePath + "\\signatureAttachment.pdf"); // the imported page with the stamps of the bill's makers
                // The import reads a temp copy, never the file in Data, so the import cannot
                // change the shared sample.
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2013招标清单.xml")));
                Assert.Equal("2013清单", form.datalib.GetStringFromKey("Qdgf"));

                Assert.True(JingJiBiaoMS.CreateGCLQDPDF(form, true));
                string pdf = form.CurrentPjInfo.SavePath + "\\签章文件\\" + form.datalib.GetStringFromKey("工程量清单PDF");
                // Only a lower bound of five pages is checked, not an exact page count.
                Assert.True(PdfPages(pdf) >= 5);
            }
        }

        [Fact]
        public void OlderFormatBill_IsRefusedInAnOpenTender_ImportsInAnInvitedOne_AndPreviewsAsAPdf()
        {
            using (Answerer answer = new Answerer())
            {
                string dir = NewDir();
                // Both projects use the older-format section number BD2024002, so the tender type
                // is the only difference between them.
                using (ZBMainForm open = Project(2, "BD2024002"))
                {
                    // In the open tender (PBBF 2) the older-format bill is refused.
                    Assert.False(JingJiBiaoMS.AddJingJiBiao(open, Sample(dir, "2008招标清单.xml")));
                }
                using (ZBMainForm form = Project(0, "BD2024002"))
                {
                    Assert.True(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2008招标清单.xml")));
                    Assert.Equal("2008清单", form.datalib.GetStringFromKey("Qdgf"));

                    Assert.True(JingJiBiaoMS.CreateGCLQDPDF(form, true));
                    // The PDF name is fixed here as 工程量清单.pdf instead of being read from the
                    // 工程量清单PDF key as in the first test.
                    Assert.True(PdfPages(form.CurrentPjInfo.SavePath + "\\签章文件\\工程量清单.pdf") >= 5);
                }
            }
        }

        [Fact]
        public void Bill_WithAnotherSectionNumber_OrASchemaError_IsRefused()
        {
            using (Answerer answer = new Answerer())
            {
                string dir = NewDir();
                using (ZBMainForm form = Project(2, "BD9999999"))
                {
                    // BD9999999 matches the section number of neither sample, so the newer-format
                    // bill is refused.
                    Assert.False(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2013招标清单.xml")));
                    // No ZBJingjibiaopath is stored after a refusal, and GetStringFromKey gives
                    // null for the missing key.
                    Assert.Null(form.datalib.GetStringFromKey("ZBJingjibiaopath"));
                }
                using (ZBMainForm form = Project(0, "BD2024002"))
                {
                    // An amount that is not a number breaks the data-exchange schema.
                    string bad = Sample(dir, "2008招标清单.xml", "<QtxmMx Xh=\"1\" Mc=\"暂列金额\" Je=\"100\"", "<QtxmMx Xh=\"1\" Mc=\"暂列金额\" Je=\"一百\"");
                    // Je="一百" stands in place of 100 on the first 暂列金额 line; the import must fail
                    // and again store no path.
                    Assert.False(JingJiBiaoMS.AddJingJiBiao(form, bad));
                    Assert.Null(form.datalib.GetStringFromKey("ZBJingjibiaopath"));
                }
            }
        }

        [Fact]
        public void ControlPrice2013_ThatMatchesTheTenderPassesAndPreviews_OneWithAChangedUnitPriceOrAMissingItemIsRefused()
        {
            using (Answerer answer = new Answerer())
            using (ZBMainForm form = Project(2))
            {
                string dir = NewDir();
                OnePagePdf(form.CurrentPjInfo.SavePath + "\\signatureAttachment.pdf"); // the imported page with the stamps of the bill's makers
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2013招标清单.xml")));

                // The control price is imported after the bill it is checked against, into the
                // same project.
                Assert.True(KZJ.AddKZJJingJiBiao(form, Sample(dir, "2013招标控制价.xml")));
                Assert.Equal("2013招标控制价.xml", form.datalib.GetStringFromKey("招标控制价XML"));
                Assert.True(KZJ.CreateKZJPDF(form));
                // The control-price PDF is written in the project folder itself, not in 签章文件.
                Assert.True(PdfPages(form.CurrentPjInfo.SavePath + "\\" + form.datalib.GetStringFromKey("招标控制价PDF")) >= 5);

                // The changed copy goes into another folder because Report.txt is written beside
                // the checked file, and the two reports would otherwise overwrite each other.
                string other = NewDir();
                // There are two edits: every unit price of 12.50 becomes 13.00, and code
                // 010101002001 becomes 010101003001, so one item goes missing and an unknown one
                // appears.
                string changed = Sample(other, "2013招标控制价.xml", "Zhdj=\"12.50\"", "Zhdj=\"13.00\"", "Qdbm=\"010101002001\"", "Qdbm=\"010101003001\"");
                Assert.False(KZJ.AddKZJJingJiBiao(form, changed));
                string report = Report(changed);
                // Worked example: the stored total 1250.00 was 12.50 × 100, so the new price 13.00
                // × 100 gives 1300.00, and the item no longer satisfies price × quantity = total.
                Assert.Contains("010101001001）|分部分项清单|分部分项清单综合单价*数量≠综合合价|1250.00|期望值:1300.00", report);
                // The missing code is reported as 缺清单项 and the added code as 多清单项, both under the
                // 土建工程 unit.
                Assert.Contains("土建工程（0101）|清单编码（010101002001）|分部分项|缺清单项", report);
                Assert.Contains("土建工程（0101）|清单编码（010101003001）|分部分项|多清单项", report);
            }
        }

        [Fact]
        public void OlderFormatControlPrice_PassesAgainstItsTender_AndAChangedUnitPriceIsRefused()
        {
            using (Answerer answer = new Answerer())
            using (ZBMainForm form = Project(0, "BD2024002"))
            {
                string dir = NewDir();
                // an owner-supplied material, which the control price also flags in its resource summary
                string supplied = "<Fbrgycl><FbrgyclMx Xh=\"1\"{0} Clbh=\"C1\" Mc=\"钢筋\" Ggxh=\"\" Dw=\"t\" Sl=\"1\" Dj=\"4000\"{1} /></Fbrgycl><Qdxm>";
                // The owner-supplied block is inserted in front of <Qdxm>, so it comes before the
                // item list.
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2008招标清单.xml", "<Qdxm>", string.Format(supplied, "", ""))));
                // The control price gains a resource-summary row R1 marked Jgbz="true", and the
                // same supplied material linked to it by RcjId="R1" with a total of 4000.00
                // (quantity 1 at 4000).
                string[] kzj = { "<Qdxm>", "<Rcjhz><RcjhzMx RcjId=\"R1\" Mc=\"钢筋\" Ggxh=\"\" Dw=\"t\" Sl=\"1\" Dj=\"4000\" Hj=\"4000.00\" Jgbz=\"true\" /></Rcjhz>"
                    + string.Format(supplied, " RcjId=\"R1\"", " Hj=\"4000.00\"") };
                string passed = Sample(dir, "2008招标控制价.xml", kzj);
                // The report text is passed as the failure message, so a refusal shows its
                // reasons.
                Assert.True(KZJ.AddKZJJingJiBiao(form, passed), Report(passed));

                // The same insertion plus the price change go into a fresh folder; Concat keeps
                // the pairs in order so that Sample still reads them two by two.
                string changed = Sample(NewDir(), "2008招标控制价.xml", kzj.Concat(new[] { "Zhdj=\"12.50\"", "Zhdj=\"13.00\"" }).ToArray());
                Assert.False(KZJ.AddKZJJingJiBiao(form, changed));
                // The test looks in the report only for the general sentence that the control
                // price failed the conformity check.
                Assert.Contains("控制价文件没有通过符合性检查", Report(changed));
            }
        }

        [Fact]
        public void OlderFormatBill_WithAnEmptyItemCodeInItsSeventhUnit_IsRefused()
        {
            // This bill is built by hand instead of from a sample: seven units numbered 01 to 07,
            // each with one item.
            StringBuilder xml = new StringBuilder("<JingJiBiao BiaoDuanNO=\"BD2024002\" Jsfs=\"1\">");
            for (int i = 1; i <= 7; i++)
            {
                // Units 1 to 6 get the codes 010101001001 to 010101001006 (the index appended to
                // "01010100100"), and unit 7 gets an empty Qdbm.
                xml.AppendFormat("<Gcxx Dwgcbh=\"0{0}\" Dwgcmc=\"单位{0}\"><Qdxm><QdBt Xh=\"1\" Mc=\"土石方工程\">"
                    + "<Qdmx Xh=\"1\" Qdbm=\"{1}\" Mc=\"平整场地\" Dw=\"m2\" Sl=\"1\" /></QdBt></Qdxm></Gcxx>", i, i == 7 ? "" : "01010100100" + i);
            }
            string zb = Path.Combine(NewDir(), "zb.xml");
            File.WriteAllText(zb, xml.Append("</JingJiBiao>").ToString(), Encoding.UTF8);

            using (Answerer answer = new Answerer())
            using (ZBMainForm form = Project(0, "BD2024002"))
            {
                // BiaoDuanNO matches the project's BD2024002, and the report below shows the empty
                // code as the reason for the refusal.
                Assert.False(JingJiBiaoMS.AddJingJiBiao(form, zb));
                // the check reads a copy in the project's 临时文件 folder and writes its report beside it
                Assert.Contains("单位7--07|1；|分部分项清单|清单编号为空", Report(form.CurrentPjInfo.SavePath + "\\临时文件\\zb.xml"));
            }
        }

        [Fact]
        public void Comparison_OfTheLastAndTheNewOlderFormatBill_ListsTheChangedItem()
        {
            using (Answerer answer = new Answerer())
            {
                string dir = NewDir();
                string last = Sample(dir, "2008招标清单.xml");
                string other = NewDir();
                // Only the quantities of 50 become 60 in the new bill; the last bill is the
                // unchanged sample.
                string now = Sample(other, "2008招标清单.xml", "Sl=\"50\"", "Sl=\"60\"");
                // No project is built here, so no import sets Qdgf; it is set by hand to the older
                // format.
                Globalspace.Qdgf = "2008清单";
                // The AxCell receives the comparison table even though it is never placed on a
                // form.
                AxCell cell = new AxCell();
                using (testfuhe.CompareGclqd compare = new testfuhe.CompareGclqd())
                {
                    compare.MessageBar = new ProgressBar();
                    // The new file is passed first and the last one second, and the same 0 is used
                    // below as the sheet for GetRows, GetCols and GetCellString.
                    compare.CompareZBFile(now, last, cell, 0);
                }
                // All cells of sheet 0 are joined row by row with "|" so that the asserts can
                // search the whole table as one string; GetCellString takes the column before the
                // row.
                StringBuilder all = new StringBuilder();
                for (int r = 0; r < cell.GetRows(0); r++)
                {
                    for (int c = 0; c < cell.GetCols(0); c++)
                    {
                        all.Append(cell.GetCellString(c, r, 0)).Append('|');
                    }
                }
                Assert.Contains("工程量:60", all.ToString());
                Assert.Contains("工程量:50", all.ToString());

                string pdf = Path.Combine(dir, "工程量清单答疑.pdf");
                // CheckZb gets the same two files and a PDF path; it must return true and the PDF
                // must then exist.
                Assert.True(new testfuhe.frmCheck().CheckZb(now, last, pdf));
                Assert.True(File.Exists(pdf));
            }
        }

        /// <summary>
        /// Writes a minimal one-page PDF with iTextSharp, overwriting any file at the path through
        /// FileMode.Create, and returns the path so that calls can be nested.
        /// </summary>
        private static string OnePagePdf(string pdf)
        {
            using (FileStream fs = new FileStream(pdf, FileMode.Create))
            {
                iTextSharp.text.Document d = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(d, fs);
                d.Open();
                // iTextSharp needs at least one element to produce a page when the document is
                // closed.
                d.Add(new iTextSharp.text.Paragraph("Tender"));
                d.Close();
            }
            return pdf;
        }

        [Fact]
        public void Signature_AnUnstampedPdfNeedsOne()
        {
            string pdf = OnePagePdf(Path.Combine(NewDir(), "招标文件.pdf"));

            // A freshly written PDF carries no signature, so the check is expected to answer 需要签章.
            Assert.Equal("需要签章", CheckZB.CheckSignature(new AxiWebPDF.AxPDFReader(), 1, pdf));
        }

        private static IEnumerable<Control> All(Control c)
        {
            // Walks the tree depth-first, yielding each control before its descendants, at any
            // depth.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>
        /// 生成招标文件 as its button runs it, on a finished project: overview, bill and control price filled
        /// in, 招标文件检查 passed and every PDF of 招标文件签章 stamped with the reader's 电子签章 tool.
        /// </summary>
        [Fact]
        public void MakeTender_WritesTheSignedTenderAndControlPriceFiles()
        {
            using (Answerer answer = new Answerer())
            using (ZBMainForm form = StepTests.NewProject())
            {
                // An eight-character random suffix keeps each run's package folder apart, since
                // the output lands under the program's 工程文件 folder rather than in temp.
                string name = "包" + Guid.NewGuid().ToString("N").Substring(0, 8);
                StepTests.FillOverview(form);
                form.ZBinfoTable.SetCellString("BiaoDuanMC", name);
                form.ZBinfoTable.SetCellString("BiaoDuanBM", "BD2024001");
                // The overview table is copied into zbinfo_obj and the DataLib, so the name and
                // section number reach the later steps.
                XMGKOP.SaveFromGUI2DB(form.ZBinfoTable, form.zbinfo_obj, form.datalib);
                // what the tender-text and mandate steps keep from their front tables
                form.datalib.AddToDictionary("ZJLY", "自筹", "string");
                form.datalib.AddToDictionary("ZBFW", "施工图范围内的全部内容", "string");
                form.datalib.AddToDictionary("ZJLS", "已落实", "string");
                form.datalib.AddToDictionary("TouBiaoYouXiao", "90", "string");
                form.datalib.AddToDictionary("ZbrDb", "李四", "string");
                form.datalib.SaveValueDictionary();
                string dir = NewDir();
                // The project's package file is given a path in the temp folder.
                form.CurrentPjInfo.RarProjectFile = Path.Combine(dir, "p.FZB");
                OnePagePdf(form.CurrentPjInfo.SavePath + "\\signatureAttachment.pdf"); // the imported page with the bill makers' stamps
                Assert.True(JingJiBiaoMS.AddJingJiBiao(form, Sample(dir, "2013招标清单.xml")));
                Assert.True(KZJ.AddKZJJingJiBiao(form, Sample(dir, "2013招标控制价.xml")));
                Assert.True(CheckZB.TestZbFile(form, true, false, false));
                form.Show(); // the tree of the signing step opens the chosen file only once it is on screen
                SignPDF.To_SignPDF(form);
                // The signing step's file tree is found by walking every control of GFModel;
                // Single fails unless there is exactly one tree.
                TreeView files = All(form.GFModel).OfType<TreeView>().Single();
                // The last control of the PDF reader is taken as its toolbar.
                ToolStrip tools = (ToolStrip)form.PDFReader.Controls[form.PDFReader.Controls.Count - 1];
                // Each child of the tree's first node is one PDF; selecting it opens it, and the
                // stamp button is then clicked on it.
                foreach (TreeNode pdf in files.Nodes[0].Nodes)
                {
                    files.SelectedNode = pdf;
                    tools.Items["电子签章"].PerformClick();
                }

                Assert.True(FinalMake.MakeTotal(form));

                // The package is written as exepath\工程文件\<name>BD2024001\<name>BD2024001, with
                // .NZF and .NBF as extensions.
                string made = form.exepath + "\\工程文件\\" + name + "BD2024001\\" + name + "BD2024001";
                // Each triple holds the extension, the element with the Base64 content and the
                // element with that content's signature.
                foreach (string[] file in new[] { new[] { ".NZF", "ZBFileContent", "ZBFileDigitalSignal" }, new[] { ".NBF", "BDFileContent", "BDFileDigitalSignal" } })
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(made + file[0]);
                    string content = Path.Combine(dir, "content" + file[0]);
                    // The content is decoded into a file so that its PKCS#1 signature can be
                    // verified against ZBRPublicKey from the same document.
                    File.WriteAllBytes(content, Convert.FromBase64String(doc.DocumentElement[file[1]].InnerText));
                    Assert.True(Encryp.VerifyFileSignPKCS1(doc.DocumentElement[file[2]].InnerText, content, doc.DocumentElement["ZBRPublicKey"].InnerText));
                }
                string info = "";
                string open = NewDir();
                // The .NZF is unpacked the way a reader opens it, and its PBZB.xml must list unit
                // 0101 土建工程 from the sample.
                Assert.True(ViewBH.ParserNZF.ParserNZBFile(made + ".NZF", open, ref info));
                Assert.Contains("<Dwgcxx Dwgcbh=\"0101\" Dwgcmc=\"土建工程\"", File.ReadAllText(Path.Combine(open, "PBZB.xml"), Encoding.UTF8));
                // The package folder lies under the program folder, not in temp, so the test
                // removes it itself.
                Directory.Delete(Path.GetDirectoryName(made), true);
            }
        }
    }
}
