// Stand-in for the PDF reader ActiveX control with e-signature tools (AxiWebPDF.AxPDFReader).
// It opens a local PDF, shows its pages one below the other in a scrolling panel (each page is drawn
// into a PNG by poppler's pdftoppm when it comes into view), saves a copy, and reads the digital
// signatures that are in the file (iTextSharp.LGPLv2.Core). Its one tool, 电子签章, signs the open
// PDF with the CA lock (the software lock of the Encrypt stand-in) as a PDF digital signature; the
// signed bytes are kept until WebSaveLocalFile writes them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Encrypt.ClientPostManager;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Security;

namespace AxiWebPDF
{
    /// <summary>
    /// A plain UserControl rather than an AxHost, so OcxState below is only stored and never
    /// applied, whereas on AxHost setting OcxState loads the saved state into the control.
    /// </summary>
    public class AxPDFReader : UserControl, ISupportInitialize
    {
        private const string SignTool = "电子签章";
        private readonly Label titleLabel;
        private readonly Panel pagePanel;
        private readonly ToolStrip toolStrip;
        private readonly ToolStripButton signButton;
        private readonly Dictionary<string, int> tools = new Dictionary<string, int>();
        private byte[] pdfData;
        private string fileName = "";
        private int zoom = 100;
        private int showTitle = 1;

        public AxPDFReader()
        {
            pagePanel = new Panel();
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.AutoScroll = true;
            pagePanel.BackColor = Color.Gray;
            titleLabel = new Label();
            titleLabel.Dock = DockStyle.Top;
            titleLabel.Height = 20;
            titleLabel.TextAlign = ContentAlignment.MiddleLeft;
            toolStrip = new ToolStrip();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            signButton = new ToolStripButton(SignTool);
            signButton.Name = SignTool;
            signButton.Click += new EventHandler(signButton_Click);
            toolStrip.Items.Add(signButton);
            Controls.Add(pagePanel);
            Controls.Add(titleLabel);
            Controls.Add(toolStrip);
        }

        /// <summary>
        /// 设计器保存的控件状态（可为空，不使用）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// BeginInit and EndInit are empty here, whereas AxHost's EndInit completes initialization
        /// and creates the hosted ActiveX control.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// 当前打开的文件（打开时设定，关闭时清空）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName
        {
            get { return fileName; }
            set { fileName = value ?? ""; }
        }

        public int DisplayMode { get; set; }

        public int ShowMarks { get; set; }

        public int ShowMenus { get; set; }

        public int ShowTitle
        {
            get { return showTitle; }
            set
            {
                showTitle = value;
                titleLabel.Visible = value != 0;
            }
        }

        /// <summary>
        /// 显示比例（百分比），下次打开文件时生效
        /// </summary>
        public int Zoom
        {
            get { return zoom; }
            set { zoom = value > 0 ? value : 100; }
        }

        /// <summary>
        /// 记下工具按钮的状态；本控件的工具只有电子签章，state 为 2 时隐藏它（连同工具栏）
        /// </summary>
        public void EnableTools(string toolName, int state)
        {
            tools[toolName] = state;
            if (toolName == SignTool)
            {
                toolStrip.Visible = state != 2;
            }
        }

        /// <summary>
        /// 打开本地PDF文件并显示其页面；文件不存在或不是PDF时抛出异常
        /// </summary>
        public bool WebOpenLocalFile(string strFileName)
        {
            string path = LocalPath(strFileName);
            byte[] data = File.ReadAllBytes(path);
            // 不是PDF文件时这里抛出异常
            PdfReader reader = new PdfReader(data);
            try
            {
                WebClose();
                pdfData = data;
                fileName = strFileName;
                ShowPages(reader);
            }
            finally
            {
                reader.Close();
            }
            return true;
        }

        /// <summary>
        /// 把打开的文件另存一份
        /// </summary>
        public bool WebSaveLocalFile(string strFileName)
        {
            if (pdfData == null)
            {
                return false;
            }
            File.WriteAllBytes(LocalPath(strFileName), pdfData);
            return true;
        }

        public void WebClose()
        {
            pdfData = null;
            fileName = "";
            titleLabel.Text = "";
            ClearPages();
        }

        /// <summary>
        /// 电子签章：用CA锁的签名证书对打开的文件做数字签名（不可见），签后的内容在保存时写出
        /// </summary>
        private void signButton_Click(object sender, EventArgs e)
        {
            if (pdfData == null)
            {
                MessageBox.Show("没有打开的文档", SignTool);
                return;
            }
            X509Certificate2 cert = LockDevice.IsPresent ? LockDevice.LoadSignCert() : null;
            if (cert == null || !cert.HasPrivateKey)
            {
                MessageBox.Show("没有检测到CA锁，无法签章", SignTool);
                return;
            }
            PdfReader reader = new PdfReader(pdfData);
            MemoryStream ms = new MemoryStream();
            try
            {
                PdfStamper stamper = PdfStamper.CreateSignature(reader, ms, '\0', null, true);
                using (RSA rsa = cert.GetRSAPrivateKey())
                {
                    stamper.SignatureAppearance.SetCrypto(DotNetUtilities.GetRsaKeyPair(rsa).Private,
                        new Org.BouncyCastle.X509.X509Certificate[] { DotNetUtilities.FromX509Certificate(cert) }, null, PdfSignatureAppearance.WincerSigned);
                }
                stamper.SignatureAppearance.Reason = SignTool;
                stamper.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("签章失败：" + ex.Message, SignTool);
                return;
            }
            finally
            {
                reader.Close();
            }
            pdfData = ms.ToArray();
            ClearPages();
            reader = new PdfReader(pdfData);
            ShowPages(reader);
            reader.Close();
        }

        /// <summary>
        /// 打开的文件中的签章（数字签名）个数
        /// </summary>
        public int SignatureCount()
        {
            return ReadSignatures().Count;
        }

        /// <summary>
        /// 签章信息（XML）：index 为 -1 时是全部签章，否则是第 index 个（从0起）；没有时返回空串
        /// </summary>
        public string SignatureItem(int index)
        {
            List<SignatureInfo> list = ReadSignatures();
            if (index >= list.Count || index < -1)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter w = XmlWriter.Create(sb, settings))
            {
                w.WriteStartElement("Signatures");
                for (int i = 0; i < list.Count; i++)
                {
                    if (index != -1 && i != index)
                    {
                        continue;
                    }
                    w.WriteStartElement("Signature");
                    w.WriteElementString("SignatureName", list[i].Name);
                    w.WriteElementString("SignatureKeySN", list[i].KeySN);
                    w.WriteElementString("SignatureUser", list[i].User);
                    w.WriteElementString("SignatureTime", list[i].Time);
                    w.WriteElementString("SignatureValid", list[i].Valid ? "1" : "0");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        private class SignatureInfo
        {
            public string Name;
            public string KeySN;
            public string User;
            public string Time;
            public bool Valid;
        }

        private List<SignatureInfo> ReadSignatures()
        {
            List<SignatureInfo> list = new List<SignatureInfo>();
            if (pdfData == null)
            {
                return list;
            }
            PdfReader reader = new PdfReader(pdfData);
            try
            {
                AcroFields fields = reader.AcroFields;
                foreach (string name in fields.GetSignatureNames())
                {
                    SignatureInfo info = new SignatureInfo();
                    info.Name = name;
                    info.KeySN = "";
                    info.User = "";
                    info.Time = "";
                    try
                    {
                        PdfPkcs7 pk = fields.VerifySignature(name);
                        if (pk.SigningCertificate != null)
                        {
                            // 签章所用加密锁的序号：锁把它写在签名证书主题的 serialNumber 中
                            PdfPkcs7.X509Name subject = PdfPkcs7.GetSubjectFields(pk.SigningCertificate);
                            info.KeySN = subject.GetField("SN") ?? "";
                            info.User = subject.GetField("CN") ?? "";
                        }
                        info.Time = pk.SignDate.ToString("yyyy-MM-dd HH:mm:ss");
                        info.Valid = pk.Verify();
                    }
                    catch (Exception)
                    {
                        info.Valid = false;
                    }
                    list.Add(info);
                }
            }
            finally
            {
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// 一页：显示到它时才用 pdftoppm 画出该页
        /// </summary>
        private class PageView : Control
        {
            private readonly AxPDFReader owner;
            public readonly int Page;
            public Image Image;

            public PageView(AxPDFReader owner, int page)
            {
                this.owner = owner;
                Page = page;
                BackColor = Color.White;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Image == null)
                {
                    owner.RenderPage(this);
                }
                if (Image != null)
                {
                    e.Graphics.DrawImage(Image, 0, 0, Width, Height);
                }
                else
                {
                    e.Graphics.DrawString("第" + Page + "页：无法显示（没有找到 pdftoppm）", Font, Brushes.Black, 10, 10);
                }
            }
        }

        private const int MaxRenderedPages = 8;
        private readonly List<PageView> rendered = new List<PageView>();
        private string viewFile;
        private bool noRenderer;

        private void ClearPages()
        {
            foreach (PageView pv in rendered)
            {
                pv.Image.Dispose();
                pv.Image = null;
            }
            rendered.Clear();
            pagePanel.Controls.Clear();
            pagePanel.AutoScrollPosition = new Point(0, 0);
            if (viewFile != null)
            {
                try
                {
                    File.Delete(viewFile);
                }
                catch
                {
                }
                viewFile = null;
            }
        }

        /// <summary>
        /// 按各页大小排好页面（自上而下），页面内容在显示时才画
        /// </summary>
        private void ShowPages(PdfReader reader)
        {
            int signs = reader.AcroFields.GetSignatureNames().Count;
            titleLabel.Text = Path.GetFileName(LocalPath(fileName)) + "  共" + reader.NumberOfPages + "页" + (signs > 0 ? "  已签章" + signs + "个" : "");
            viewFile = Path.Combine(Path.GetTempPath(), "pdfview_" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(viewFile, pdfData);
            float scale = 96f * zoom / 100 / 72;
            int y = 10;
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                iTextSharp.text.Rectangle size = reader.GetPageSizeWithRotation(i);
                PageView pv = new PageView(this, i);
                pv.Bounds = new Rectangle(10, y, (int)(size.Width * scale), (int)(size.Height * scale));
                pagePanel.Controls.Add(pv);
                y += pv.Height + 10;
            }
        }

        private void RenderPage(PageView pv)
        {
            if (noRenderer || viewFile == null)
            {
                return;
            }
            string prefix = Path.Combine(Path.GetTempPath(), "pdfpage_" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo psi = new ProcessStartInfo("pdftoppm",
                string.Format("-png -r {0} -f {1} -l {1} -singlefile \"{2}\" \"{3}\"", 96 * zoom / 100, pv.Page, viewFile, prefix));
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardError = true;
            try
            {
                using (Process p = Process.Start(psi))
                {
                    p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }
            }
            catch (Exception)
            {
                noRenderer = true;
                return;
            }
            string png = prefix + ".png";
            if (!File.Exists(png))
            {
                return;
            }
            using (Image tmp = Image.FromFile(png))
            {
                pv.Image = new Bitmap(tmp);
            }
            File.Delete(png);
            rendered.Add(pv);
            // 只留最近画的几页，其余的在再次显示时重画
            while (rendered.Count > MaxRenderedPages)
            {
                rendered[0].Image.Dispose();
                rendered[0].Image = null;
                rendered.RemoveAt(0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearPages();
            }
            base.Dispose(disposing);
        }

        private static string LocalPath(string path)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            return path;
        }
    }
}
