using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelleTix;
using LCFileBrowser;
using XMLValidator;
using Xunit;
using ZTBCommonLib;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The maker's libraries (lib/ZTBCommonLib, LCFileBrowser, Money2Word, XMLValidator): through the
    /// drawings step, the tender overview and the ViewnNTF preview, then their rules. WinForms: run under xvfb-run.
    /// </summary>
    public class LibTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "libtests" + Guid.NewGuid().ToString("N"));

        public LibTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // the program joins paths with "\\"; without MONO_IOMAP those land beside dir
            foreach (string p in Directory.GetFileSystemEntries(Path.GetTempPath(), Path.GetFileName(dir) + "*"))
            {
                if (Directory.Exists(p)) Directory.Delete(p, true); else File.Delete(p);
            }
        }

        private static ListView FileList(Control c)
        {
            foreach (Control child in c.Controls)
            {
                ListView lv = child as ListView ?? FileList(child);
                if (lv != null) return lv;
            }
            return null;
        }

        private static List<string> Listed(FileBrowser browser)
        {
            return FileList(browser).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        [Fact]
        public void DrawingsStep_ListsTheProjectsDrawingFolder_DwgOnly()
        {
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                form.CurrentPjInfo.SavePath = dir;
                string tuzhi = dir + "\\图纸";
                Directory.CreateDirectory(Path.Combine(tuzhi, "结构"));
                File.WriteAllText(Path.Combine(tuzhi, "总图.dwg"), "x");
                File.WriteAllText(Path.Combine(tuzhi, "说明.txt"), "x");

                TuZhi.To_TUZHI_Edit(form);

                Assert.Equal(new[] { "结构", "总图.dwg" }, Listed(form.TuZhiBrowser));
                Assert.Equal(Path.Combine(tuzhi, "总图.dwg"), FileList(form.TuZhiBrowser).Items[1].ToolTipText);
            }
        }

        [Fact]
        public void Browser_DepthLimitZero_HidesSubfolders_AndDoubleClickReportsThePath()
        {
            File.WriteAllText(Path.Combine(dir, "承诺书.PDF"), "x");
            File.WriteAllText(Path.Combine(dir, "说明.doc"), "x");
            File.WriteAllText(Path.Combine(dir, "图.dwg"), "x");
            Directory.CreateDirectory(Path.Combine(dir, "子目录"));
            using (Form host = new Form())
            {
                FileBrowser browser = new FileBrowser();
                host.Controls.Add(browser);
                host.Show();
                browser.depthlimit = 0;
                browser.Filedepthlimit = 0;
                browser.AllowFileFilters = "*.doc|*.docx|*.pdf";
                browser.LeftVisible = false;
                string selected = null;
                browser.OnFileSelected += p => selected = p;
                browser.RootDirectory = dir;

                Assert.Equal(new[] { "承诺书.PDF", "说明.doc" }, Listed(browser));
                browser.SlectedFirstChild();
                Assert.Equal(Path.Combine(dir, "承诺书.PDF"), selected);
                Assert.Equal(Path.Combine(dir, "承诺书.PDF"), browser.SelectedItems[0].ToolTipText);
            }
        }

        private static object CallPrivate(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void ViewnNTF_Preview_WritesBase64CommitmentLetters_AndHidesForbiddenFiles()
        {
            byte[] pdf1 = { 0x25, 0x50, 0x44, 0x46, 1, 2, 250 };
            byte[] pdf2 = { 0x25, 0x50, 0x44, 0x46, 9 };
            File.WriteAllText(Path.Combine(dir, "PBZB.xml"),
                "<ZB><CNS NO=\"1\" CNSFileName=\"甲.pdf\">\n  <CNSContent>\n<![CDATA[" + Convert.ToBase64String(pdf1) + "]]>\n</CNSContent></CNS>" +
                "<CNS NO=\"2\" CNSFileName=\"乙.pdf\" CNSContent=\"" + Convert.ToBase64String(pdf2) + "\"/></ZB>");
            File.WriteAllText(Path.Combine(dir, "评标办法.pdf"), "x");
            using (ViewnNTF.NZF nzf = new ViewnNTF.NZF())
            {
                CallPrivate(nzf, "PreViewsovleZBFile", dir, Path.Combine(dir, "PBZB.xml"), "招标文件");

                Assert.Equal(pdf1, File.ReadAllBytes(dir + "\\承诺书\\甲.pdf"));
                Assert.Equal(pdf2, File.ReadAllBytes(dir + "\\承诺书\\乙.pdf"));

                FileBrowser browser = (FileBrowser)typeof(ViewnNTF.NZF).GetField("FBrowser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nzf);
                browser.RootDirectory = dir;
                Assert.Contains("评标办法.pdf", Listed(browser));
                Assert.DoesNotContain("PBZB.xml", Listed(browser));
            }
        }

        [Fact]
        public void Base64Element_BrokenContent_WritesNoFile()
        {
            File.WriteAllText(Path.Combine(dir, "a.xml"), "<r><EconPDFFile>%%%</EconPDFFile></r>");
            string output = Path.Combine(dir, "out.rar");
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(Path.Combine(dir, "a.xml")))
            {
                Assert.False(FileImage.ParseXmlBase64(reader, "EconPDFFile", output, "预览"));
            }
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void TenderOverview_DepositInCapitals()
        {
            ZBInfo info = new ZBInfo();
            string words = null;
            info.OnAddToDictionary += (key, str, type) => { if (key == "BZJMoneyDx") words = str; };

            info.BZJMoney = 80000;

            Assert.Equal("捌万元整", words);
        }

        [Theory]
        [InlineData("0", "零元整")]
        [InlineData("1010", "壹仟零壹拾元整")]
        [InlineData("100001", "壹拾万零壹元整")]
        [InlineData("100010000", "壹亿零壹万元整")]
        [InlineData("10.05", "壹拾元零伍分")]
        [InlineData("0.5", "伍角整")]
        [InlineData("1680.32", "壹仟陆佰捌拾元叁角贰分")]
        [InlineData("2.005", "贰元零壹分")]
        [InlineData("1234567890123.45", "壹万贰仟叁佰肆拾伍亿陆仟柒佰捌拾玖万零壹佰贰拾叁元肆角伍分")]
        public void CapitalNumerals(string amount, string expected)
        {
            Assert.Equal(expected, Money2Word.Class1.GetCnString(amount));
        }

        [Fact]
        public void CapitalNumerals_NotANumber_Throws()
        {
            Assert.Throws<FormatException>(() => Money2Word.Class1.GetCnString("十元"));
        }

        [Fact]
        public void SchemaCheck_EmptyWhenValid_ElseTheErrorsWithTheirLines()
        {
            string xsd = Path.Combine(dir, "s.xsd");
            File.WriteAllText(xsd, "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='JingJiBiao'><xs:complexType>" +
                "<xs:attribute name='Je' type='xs:decimal' use='required'/></xs:complexType></xs:element></xs:schema>");
            File.WriteAllText(Path.Combine(dir, "ok.xml"), "<JingJiBiao Je='1.5'/>");
            File.WriteAllText(Path.Combine(dir, "bad.xml"), "<JingJiBiao\n Je='abc'/>");
            File.WriteAllText(Path.Combine(dir, "broken.xsd"), "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='r' type='Nope'/></xs:schema>");
            DocSchemaValidator validator = new DocSchemaValidator();

            Assert.Equal("", validator.ValidateSchema(xsd));
            Assert.Equal("", validator.ValidateAgainstSchema(Path.Combine(dir, "ok.xml"), xsd));
            Assert.StartsWith("第2行", validator.ValidateAgainstSchema(Path.Combine(dir, "bad.xml"), xsd));
            Assert.Contains("Nope", validator.ValidateSchema(Path.Combine(dir, "broken.xsd")));
            Assert.NotEqual("", validator.ValidateSchema(Path.Combine(dir, "missing.xsd")));
        }

        [Fact]
        public void Helpers_FollowTheChecksLookAlikes()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<Qd mC=' 土方 ' Je='12.345'/>");
            Assert.Equal("土方", FileImage.GetNodeAttriValue(doc.DocumentElement, "Mc"));
            Assert.Null(FileImage.GetNodeAttriValue(doc.DocumentElement, "Dw"));
            Assert.Equal(12.35m, DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(doc.DocumentElement, "Je"), 2));
            Assert.Equal(0m, DataTypeConvert.ConvertToDecimal("abc"));
            string name = " C30 混凝土\r\n";
            FileImage.GetXmlValue(ref name, true);
            Assert.Equal("C30混凝土", name);
        }
    }
}
