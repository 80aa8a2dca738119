/*
 * Runs the ViewnNTF viewer through its main window. Each test writes a file in the formats the
 * writing programs use, into a temporary folder of its own, and passes it to the shown BHMainForm
 * through OpenFile. It then checks the MDI child that opens. xUnit makes a new instance per test,
 * so the constructor creates a fresh folder and window and Dispose removes both. Helpers build a
 * one-page PDF, a ZIP archive, the XML container with Base64 content and an nNTF tender file.
 * Child and Find locate the opened window and its controls.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ViewBH;
using ViewnNTF;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// 预览工具 ViewnNTF：每个打开命令经 BHMainForm 走一遍，另有 ViewBH 解析规则的测试。
    /// 测试文件由这里按写出它们的程序（Encryp.CreateNZF/CreateDYF/CreateKZJ、KZJ.CreateKZJXml）的格式生成。
    /// </summary>
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// A GUID name gives each test its own folder, which Dispose removes recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "viewer" + Guid.NewGuid().ToString("N"));
        private readonly BHMainForm main = new BHMainForm();

        public ViewerTests()
        {
            // 查看器在 Application.StartupPath（测试时是测试宿主的目录）读它的数据文件
            foreach (string name in new[] { "BiaoHouFiles.xml", "PreviewFiles.xml", "Picture/gridcol.jpg" })
            {
                // Files are copied only when missing, so later runs reuse those already in place.
                string target = Path.Combine(Application.StartupPath, name);
                if (!File.Exists(target))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), target);
                }
            }
            Directory.CreateDirectory(dir);
            main.WindowState = FormWindowState.Normal;
            // Shown before any test opens a file; opened files appear in its MdiChildren.
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
            Directory.Delete(dir, true);
        }

        // 一页的 PDF
        private static byte[] Pdf(string text)
        {
            // The text goes into a PDF literal string without escaping, so callers pass plain
            // letters with no parentheses or backslashes.
            string content = "BT /F1 18 Tf 30 100 Td (" + text + ") Tj ET";
            string[] objs =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 200] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
            };
            StringBuilder sb = new StringBuilder("%PDF-1.4\n");
            // The xref begins with the free entry for object 0; '0 6' covers it and the five
            // objects.
            StringBuilder xref = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            for (int i = 0; i < objs.Length; i++)
            {
                // Each offset is the position where the next object starts, taken before it is
                // appended and padded to 10 digits; it equals the byte offset because all content
                // is ASCII.
                xref.Append(sb.Length.ToString("D10") + " 00000 n \n");
                sb.Append((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n");
            }
            // startxref points at the xref keyword, which starts right after the last object.
            int start = sb.Length;
            sb.Append(xref).Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n" + start + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(sb.ToString());
        }

        // Rar.exe 的替身写出的压缩包（ZIP）
        private static byte[] Zip(params object[] nameAndData)
        {
            // leaveOpen is true, so the stream outlives the archive, whose disposal writes the
            // central directory before ToArray copies the bytes.
            MemoryStream ms = new MemoryStream();
            using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                for (int i = 0; i < nameAndData.Length; i += 2)
                {
                    // Arguments alternate name and data, and data may be a byte array or a string
                    // stored as UTF-8; an odd count throws IndexOutOfRangeException on the missing
                    // data.
                    byte[] data = nameAndData[i + 1] as byte[] ?? Encoding.UTF8.GetBytes((string)nameAndData[i + 1]);
                    using (Stream s = zip.CreateEntry((string)nameAndData[i]).Open())
                    {
                        s.Write(data, 0, data.Length);
                    }
                }
            }
            return ms.ToArray();
        }

        // 与 Encryp.CreateNZF / CreateDYF / CreateKZJ 相同的外壳：根元素下一个 Base64 内容元素
        private string Container(string file, string root, string contentElement, byte[] content)
        {
            string path = Path.Combine(dir, file);
            XmlTextWriter w = new XmlTextWriter(path, Encoding.UTF8);
            w.WriteStartDocument();
            w.WriteStartElement(root);
            w.WriteElementString("UserIdentifier", "1");
            w.WriteStartElement(contentElement);
            // WriteBase64 writes the content bytes as the element's Base64 text.
            w.WriteBase64(content, 0, content.Length);
            w.WriteEndElement();
            w.WriteElementString("ZBRPublicKey", "QUJD");
            w.WriteElementString("BiaoDuanNo", "BD001");
            w.WriteEndElement();
            w.Close();
            return path;
        }

        private string NTF(string file, string info)
        {
            string path = Path.Combine(dir, file);
            // The second TBFile names a file under a 施工组织设计附件 subfolder, which the viewer shows as
            // its own tree node.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<XiangMuInfo BiaoDuanBM=\"BD001\" TouBiaoDW=\"示例施工企业\">" + info +
                "<BiaoShu>\n<TBFile FileName=\"投标函.pdf\">" + Convert.ToBase64String(Pdf("TBH")) + "</TBFile>" +
                "<TBFile FileName=\"施工组织设计附件\\计划.pdf\">" + Convert.ToBase64String(Pdf("JH")) + "</TBFile>\n</BiaoShu></XiangMuInfo>");
            return path;
        }

        private T Child<T>() where T : Form
        {
            // Single fails the test when none or several children of that type are open.
            return main.MdiChildren.OfType<T>().Single();
        }

        private static TControl Find<TControl>(Control parent, string name) where TControl : Control
        {
            // Searches nested controls too; exactly one control may carry the name.
            return (TControl)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Jhgq 180 and IsAllowLHT 1 are what the info table shows as 180天 and 是.
        /// </summary>
        private const string PBZB = "<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo BiaoDuanBM=\"BD001\" BiaoDuanMC=\"示例工程\">" +
            "<BiaoShu Jhgq=\"180\" IsAllowLHT=\"1\" /><ZBFile Xh=\"0\" FileName=\"招标文件.pdf\" FileLx=\"1\" TenderLx=\"1\" TenderName=\"招标文件0.pdf\" /></XiangMuInfo>";

        [Fact]
        public void OpenNZFShowsInfoAndFiles()
        {
            // A GUID file name keeps each opened container distinct.
            string nzf = Container(Guid.NewGuid().ToString("N") + ".NZF", "ZBFile", "ZBFileContent", Zip("PBZB.xml", PBZB, "招标文件0.pdf", Pdf("ZB")));

            main.OpenFile(nzf);

            NZF form = Child<NZF>();
            DataGridView table = Find<DataGridView>(form, "XinXiTable");
            // Rows are flattened to "name=value" strings so Contains can check each pair.
            string[] rows = table.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
            Assert.Contains("标段编号=BD001", rows);
            Assert.Contains("计划工期=180天", rows);
            Assert.Contains("是否允许联合体投标=是", rows);
            string folder = Find<LCFileBrowser.FileBrowser>(form, "FBrowser").RootDirectory;
            Assert.True(File.Exists(Path.Combine(folder, "招标文件.pdf")));
        }

        [Theory]
        [InlineData("<JingJiBiao Qdgf=\"2013清单\"><TouBiaoXx Tbzj=\"100.5\" /></JingJiBiao><TBInfo KeyType=\"Gq\" Value=\"170\" /><TBInfo KeyType=\"Dblx\" Value=\"5\" />")]
        [InlineData("<JingJiBiao Qdgf=\"2008清单\"><TouBiaoXx Tbzj=\"100.5\" Gq=\"170\" Dblx=\"5\" /></JingJiBiao><TBInfo KeyType=\"Gq\" Value=\"999\" />")]
        public void OpenNNTFShowsInfoOfBothLayoutsAndTree(string info)
        {
            main.OpenFile(NTF(Guid.NewGuid().ToString("N") + ".nNTF", info));

            nNTF form = Child<nNTF>();
            CzcTable.CzcTable table = Find<CzcTable.CzcTable>(form, "TBxxTable");
            Assert.Equal("示例施工企业", table.GetCellString("TouBiaoDW"));
            Assert.Equal("170", table.GetCellString("Gq"));
            Assert.Equal("保函", table.GetCellString("Dblx"));
            TreeNode top = Find<TreeView>(form, "treeTBFile").Nodes[0];
            Assert.Equal(new[] { "投标函", "施工组织设计附件" }, top.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            // The attachment node's ToolTipText holds the path the file was extracted to.
            Assert.True(File.Exists(top.Nodes[1].Nodes[0].ToolTipText));
        }

        [Fact]
        public void OpenNBFShowsItsPdf()
        {
            // The NBF content is control-price XML whose EconPDFFile holds a Base64 ZIP with the
            // PDF inside.
            byte[] kzj = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><XiangMuInfo BiaoDuanBM=\"BD001\"><KongZhiJia><EconFile FileType=\"1\"><EconPDFFile>" +
                Convert.ToBase64String(Zip("EconFile.pdf", Pdf("KZJ"))) + "</EconPDFFile></EconFile></KongZhiJia></XiangMuInfo>");
            string nbf = Container(Guid.NewGuid().ToString("N") + ".NBF", "BDFile", "BDFileContent", kzj);

            main.OpenFile(nbf);

            string pdf = Child<PDF>().Text;
            Assert.EndsWith("EconFile.pdf", pdf);
            // The PDF window's caption is the extracted path, and that file's bytes must equal the
            // PDF that went in.
            Assert.Equal(Pdf("KZJ"), File.ReadAllBytes(pdf));
        }

        [Fact]
        public void OpenPDFShowsTheFile()
        {
            string pdf = Path.Combine(dir, "说明.pdf");
            File.WriteAllBytes(pdf, Pdf("SM"));

            main.OpenFile(pdf);

            Assert.Equal(pdf, Child<PDF>().Text);
        }

        [Fact]
        public void OpenCADShowsTheDrawing()
        {
            string dwg = Path.Combine(dir, "总平面图.dwg");
            File.WriteAllText(dwg, "AC1015");

            main.OpenFile(dwg);

            Assert.Equal(dwg, Child<CAD>().Text);
        }

        [Fact]
        public void OpenRarListsTheTenderParts()
        {
            byte[] ntf = File.ReadAllBytes(NTF("b.nNTF", ""));
            byte[] nzf = File.ReadAllBytes(Container("a.NZF", "ZBFile", "ZBFileContent", Zip("PBZB.xml", PBZB)));
            string rar = Path.Combine(dir, "标后数据.rar");
            // A ZIP under a .rar name holds the tender container, the tender file and the report
            // under 标后 subfolders; the tree shows one top node per subfolder.
            File.WriteAllBytes(rar, Zip("标后/招标文件/a.NZF", nzf, "标后/投标文件/示例施工企业.nNTF", ntf, "标后/评标报告/评标报告.pdf", Pdf("PB")));

            main.OpenFile(rar);

            TreeView tree = Find<TreeView>(Child<BiaoHouFiles>(), "treeFiles");
            Assert.Equal(new[] { "招标文件", "投标文件", "评标报告" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
            Assert.Equal("示例施工企业", tree.Nodes[1].Nodes[0].Text);

            // The tender shows first; 评标报告 then shows the report, and no other file of the tender opens on the way.
            using (Timer answer = new Timer { Interval = 300 })
            {
                // Every modal dialog raised while the selection changes is closed with OK so the
                // selection completes.
                answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                answer.Start();
                tree.SelectedNode = tree.Nodes[2];
            }
            Assert.EndsWith("评标报告.pdf", Find<AxiWebPDF.AxPDFReader>(Child<BiaoHouFiles>(), "PDFReader").FileName);
        }

        [Fact]
        public void CloseClosesTheActiveFileAndExitClosesTheViewer()
        {
            string dwg = Path.Combine(dir, "a.dwg");
            File.WriteAllText(dwg, "AC1015");
            main.OpenFile(dwg);
            ToolStripMenuItem file = (ToolStripMenuItem)main.MainMenuStrip.Items["Mbt_File"];

            // Close must leave no MDI child, and Exit must dispose the main window.
            file.DropDownItems["Mbt_Close"].PerformClick();
            Assert.Empty(main.MdiChildren);

            file.DropDownItems["Mbt_exit"].PerformClick();
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void ADamagedTenderFileIsRefused()
        {
            // Only the first 40 bytes of the ZIP are kept, so the archive is cut short.
            string nzf = Container("d.NZF", "ZBFile", "ZBFileContent", Zip("PBZB.xml", PBZB).Take(40).ToArray());
            string info = "";

            Assert.False(ParserNZF.ParserNZBFile(nzf, Path.Combine(dir, "e"), ref info));
            // A refused file leaves no extracted PBZB.xml in the target folder.
            Assert.False(File.Exists(Path.Combine(dir, "e", "PBZB.xml")));
        }
    }
}
