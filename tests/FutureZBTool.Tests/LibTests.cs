/*
 * Checks three library rules the program relies on: how the NZF preview unpacks commitment letters
 * and what its file list shows, the text in capitals that ZBInfo makes for a deposit, and the
 * messages of the schema validator. Each test instance works in its own temp folder, and Dispose
 * removes that folder together with anything the program wrote beside it under backslash-joined
 * names. The preview's private method and field are reached by reflection.
 */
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

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The rules of the maker's libraries (lib/LCFileBrowser, Money2Word, XMLValidator) that the jobs rest on:
    /// the ViewnNTF preview, the deposit in capitals of the tender overview, the schema check. WinForms: run under xvfb-run.
    /// </summary>
    public class LibTests : IDisposable
    {
        /// <summary>
        /// The folder's name also serves Dispose as the prefix for finding entries written beside
        /// the folder.
        /// </summary>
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
            // Searches depth-first for the first ListView inside the control and returns null when
            // there is none.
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

        private static object CallPrivate(object target, string name, params object[] args)
        {
            // A misspelt or changed method name makes GetMethod return null, so the call then
            // throws and the test fails.
            return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        [Fact]
        public void ViewnNTF_Preview_WritesBase64CommitmentLetters_AndHidesForbiddenFiles()
        {
            byte[] pdf1 = { 0x25, 0x50, 0x44, 0x46, 1, 2, 250 };
            byte[] pdf2 = { 0x25, 0x50, 0x44, 0x46, 9 };
            // The two letters hold their content in two ways, as a CDATA child wrapped in line
            // breaks and as a CNSContent attribute; both must decode to exactly the bytes written.
            File.WriteAllText(Path.Combine(dir, "PBZB.xml"),
                "<ZB><CNS NO=\"1\" CNSFileName=\"甲.pdf\">\n  <CNSContent>\n<![CDATA[" + Convert.ToBase64String(pdf1) + "]]>\n</CNSContent></CNS>" +
                "<CNS NO=\"2\" CNSFileName=\"乙.pdf\" CNSContent=\"" + Convert.ToBase64String(pdf2) + "\"/></ZB>");
            // A plain file the browser is expected to list, next to PBZB.xml, which it is expected
            // to hide.
            File.WriteAllText(Path.Combine(dir, "评标办法.pdf"), "x");
            using (ViewnNTF.NZF nzf = new ViewnNTF.NZF())
            {
                CallPrivate(nzf, "PreViewsovleZBFile", dir, Path.Combine(dir, "PBZB.xml"), "招标文件");

                // The letters are written to a 承诺书 folder under dir, under the names given in
                // CNSFileName.
                Assert.Equal(pdf1, File.ReadAllBytes(dir + "\\承诺书\\甲.pdf"));
                Assert.Equal(pdf2, File.ReadAllBytes(dir + "\\承诺书\\乙.pdf"));

                FileBrowser browser = (FileBrowser)typeof(ViewnNTF.NZF).GetField("FBrowser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(nzf);
                // The list is read only after RootDirectory points at dir.
                browser.RootDirectory = dir;
                Assert.Contains("评标办法.pdf", Listed(browser));
                Assert.DoesNotContain("PBZB.xml", Listed(browser));
            }
        }

        [Fact]
        public void TenderOverview_DepositInCapitals()
        {
            ZBInfo info = new ZBInfo();
            string words = null;
            info.OnAddToDictionary += (key, str, type) => { if (key == "BZJMoneyDx") words = str; };

            // Setting the deposit raises OnAddToDictionary with the key BZJMoneyDx; 1010.05 gives
            // 壹仟零壹拾元零伍分, with a 零 for each skipped place (hundreds, jiao).
            info.BZJMoney = 1010.05;

            Assert.Equal("壹仟零壹拾元零伍分", words);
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

            // An empty string means no error; a missing file and the undefined type Nope both give
            // non-empty text.
            Assert.Equal("", validator.ValidateSchema(xsd));
            Assert.Equal("", validator.ValidateAgainstSchema(Path.Combine(dir, "ok.xml"), xsd));
            // The bad value is on the second line of the file, so the message starts with 第2行.
            Assert.StartsWith("第2行", validator.ValidateAgainstSchema(Path.Combine(dir, "bad.xml"), xsd));
            Assert.Contains("Nope", validator.ValidateSchema(Path.Combine(dir, "broken.xsd")));
            Assert.NotEqual("", validator.ValidateSchema(Path.Combine(dir, "missing.xsd")));
        }
    }
}
