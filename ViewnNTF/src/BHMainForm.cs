/*
 * Main MDI window of a file viewer. Each menu handler sets up the shared open dialog and passes
 * the chosen path to OpenFile, which picks a child viewer form by file extension. Every Open*
 * helper creates that child, attaches it to this form, shows it maximized and then loads the file.
 * A .nbf file is first unpacked by ParseZBKZJ into a preview folder; the PDF it yields is then
 * shown through OpenPDF. Progress text goes into the static PreviewFileInfo, which the status
 * label copies each time it paints.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ViewBH;
using ZTBCommonLib;

namespace ViewnNTF
{
    public partial class BHMainForm : Form
    {
        /// <summary>
        /// Static, so all instances and the static ParseZBKZJ write the same message. It reaches
        /// the screen only when Tstrip_Message_Paint runs.
        /// </summary>
        static public string PreviewFileInfo = "预览文件信息";
        public string strunopenedfile = "";
        private List<PDF> PdfList = new List<PDF>();

        public BHMainForm()
        {
            InitializeComponent();
            // 日志
            LogClass.logAppDir = Application.StartupPath + "\\Log";
            FileImage.GetDir(LogClass.logAppDir, true);
            LogClass.Create();
        }

        /// <summary>
        /// The designer wires this handler to both Mbt_OpennNTF and menuNNTFItem. The filter only
        /// limits what the dialog offers; OpenFile still routes by the real extension.
        /// </summary>
        private void Mbt_Open_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            FileDialog_Open.Filter = "投标未加密文件(*.nNTF)|*.nNTF";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        /// <summary>
        /// The extension is lower-cased before matching, so ".NZF" and ".nzf" both match. .nzf and
        /// .ncf share the NZF viewer. Any other extension, or a path with no extension, opens
        /// nothing and shows no message.
        /// </summary>
        public void OpenFile(string strfile)
        {
            {
                string str = Path.GetExtension(strfile);
                if (str.ToLower() == ".nntf")
                {
                    OpennNtf(strfile);
                }
                else if (str.ToLower() == ".nzf" || str.ToLower() == ".ncf")
                {
                    OpenNZF(strfile);
                }
                else if (str.ToLower() == ".nbf")
                {
                    OpennNBF(strfile);
                }
                else if (str.ToLower() == ".pdf")
                {
                    OpenPDF(strfile);
                }
                else if (str.ToLower() == ".dwg")
                {
                    OpenCAD(strfile);
                }
                else if (str.ToLower() == ".rar")
                {
                    OpenRar(strfile);
                }
            }
        }

        public void OpennNtf(String strfile)
        {
            // The same pattern is used by OpenPDF, OpenCAD, OpenNZF, OpenRar and LoadDir. The
            // child is made an MDI child, shown and maximized, and only then given its file.
            nNTF form = new nNTF();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.Open_nNTF(strfile);
        }

        public void OpenPDF(String strfile)
        {
            PDF form = new PDF();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.OpenPdf(strfile);
        }

        public void OpenCAD(String strfile)
        {
            CAD form = new CAD();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.OpenCad(strfile);
        }

        public void OpenNZF(String strfile)
        {
            NZF form = new NZF();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.OpenNzf(strfile);
        }

        public void OpenRar(String strFile)
        {
            // A .rar archive goes to the BiaoHouFiles viewer, not to the NZF or PDF viewers.
            BiaoHouFiles form = new BiaoHouFiles();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.OpenBiaoHouFile(strFile);
        }

        private void Mbt_OpenNZF_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            FileDialog_Open.Filter = "招标文件(*.NZF;*.NCF)|*.NZF;*.NCF";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        private void Mbt_Close_Click(object sender, EventArgs e)
        {
            // Only the active child closes. Other open children stay open.
            if (this.ActiveMdiChild != null)
                this.ActiveMdiChild.Close();
        }

        private void Mbt_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BHMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the child active at the time the main form closes gets an explicit Close call
            // here.
            if (this.ActiveMdiChild != null)
                this.ActiveMdiChild.Close();
        }

        private void OpenPDFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            FileDialog_Open.Filter = "招标文件(*.PDF)|*.PDF";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        private void OpenCADToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            FileDialog_Open.Filter = "招标文件(*.DWG)|*.DWG";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        // 将未加密文件中的BDFileContent转成招标报价文件
        public static bool ParseZBKZJ(string strNBFFile, string strKZJDir, string strEconFile)
        {
            // If the input file is missing, the user sees a message and the method returns false
            // before any folder content is written.
            if (!System.IO.File.Exists(strNBFFile))
            {
                MessageBox.Show("指定的招标控制价文件不存在！");
                return false;
            }

            // 生成文件
            XmlTextReader reader = new XmlTextReader(strNBFFile);

            // 招标含投标未加密控制价文件存储路径
            string strKZJFileName = strKZJDir + "\\招标控制价.xml";
            PreviewFileInfo = "正在校验原始标底文件的Base64编码信息．．．．．．";
            reader = new XmlTextReader(strNBFFile);
            // With no resolver set, the reader fetches no external resources such as DTDs that the
            // file refers to.
            reader.XmlResolver = null;
            // Once set, this flag stops the loop. Only the first BDFileContent element is decoded.
            bool bFindFlag = false;	// 中断循环
            try
            {
                while (reader.Read())	// 还有内容可读
                {
                    XmlNodeType nodeType = reader.NodeType;
                    if (nodeType == XmlNodeType.Element &&
                        reader.LocalName.Equals("BDFileContent", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bFindFlag = true;
                        // Decodes the Base64 content of this element into the intermediate XML at
                        // strKZJFileName. The second pass reads that XML.
                        FileImage.ParseXmlBase64(reader, "BDFileContent", strKZJFileName, "预览招标控制价文件");
                    }
                    if (bFindFlag)
                    {
                        break;
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                reader.Close();
                LogClass.ExceptionLog(ex);
            }
            
            // 招标控制价的PDF压缩文件路径
            PreviewFileInfo = "正在生成招标控制价PDF文件．．．．．．";

            // 从XML文件中解析出加密的报价文件		
            string strEconRARFile;

            bFindFlag = false;	// 中断循环

            // 解析报价PDF文件
            strEconRARFile = System.Windows.Forms.Application.StartupPath + "\\Preview\\" + "招标控制价" + ".rar";
            reader = new XmlTextReader(strKZJFileName);
            reader.XmlResolver = null;
            try
            {
                while (reader.Read())//还有内容可读
                {
                    XmlNodeType nodeType = reader.NodeType;
                    if (nodeType == XmlNodeType.Element &&
                       reader.LocalName.Equals("EconPDFFile", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bFindFlag = true; // 中断循环变量设置为真
                        // Decodes the first EconPDFFile element of the intermediate XML into the
                        // RAR archive.
                        FileImage.ParseXmlBase64(reader, "EconPDFFile", strEconRARFile, "预览招标控制价文件");
                    }
                    if (bFindFlag)
                    {
                        break;//中断循环
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                reader.Close();
                LogClass.ExceptionLog(ex);
            }

            // Only when an archive was produced: any old strEconFile is deleted first, then the
            // archive is unpacked into strKZJDir. strEconFile therefore only exists again if the
            // archive holds a file with that name.
            if (File.Exists(strEconRARFile))
            {
                FileImage.DelFileOrFolder(true, strEconFile, null, "预览招标控制价文件", false);//删除预览文件
                ViewBH.ParserNZF.UnRarFile(strEconRARFile, strKZJDir);
            }

            // Lets the UI handle pending messages, such as status-label repaints, before the
            // temporary archive is deleted.
            Application.DoEvents();
            // The archive is deleted whether or not unpacking took place.
            FileImage.DelFileOrFolder(true, strEconRARFile, null, "预览招标控制价文件", false);//删除预览文件

            // Success is judged only by whether the expected output file exists, not by any
            // earlier step.
            if (File.Exists(strEconFile))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void OpennNBF(String strNBFFile)
        {
            try
            {
                // The preview folder is named after the input file without its extension. If that
                // folder already exists, a 14-digit timestamp is appended so earlier output is not
                // reused.
                string strFileName = System.Windows.Forms.Application.StartupPath + "\\Preview\\" +
                                    Path.GetFileNameWithoutExtension(strNBFFile);
                if (Directory.Exists(strFileName))
                {
                    strFileName += DateTime.Now.ToString("yyyyMMddHHmmss");
                }

                string strFileDir = strFileName;
                // Collapses doubled backslashes that the string concatenation can produce.
                strFileDir = strFileDir.Replace("\\\\", "\\");
                FileImage.GetDir(strFileDir, true);

                string strEconComFile = Path.Combine(strFileDir, "EconFile.pdf");
                // The return value is ignored. The same existence check on EconFile.pdf decides
                // whether to open it or show an error.
                ParseZBKZJ(strNBFFile, strFileDir, strEconComFile);
                if (File.Exists(strEconComFile))
                {
                    OpenPDF(strEconComFile);
                }
                else
                {
                    MessageBox.Show("无法预览招标控制价文件！");
                    return;
                }

            }
            catch (Exception ex)
            {
                // Failures here are only logged. The user sees no message for them.
                LogClass.ExceptionLog(ex);
            }
        }

        private void Mbt_OpennNBF_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            // Wired to both Mbt_OpennNBF and menuNBFItem. The path still passes through OpenFile,
            // which sends .nbf to OpennNBF.
            FileDialog_Open.Filter = "招标控制价文件(*.NBF)|*.NBF";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        public void LoadDir(string strDir)
        {
            // Opens an nNTF child from a directory, not a single file.
            nNTF form = new nNTF();
            form.MdiParent = this;
            form.Show();
            form.WindowState = FormWindowState.Maximized;
            form.LoadFiles(strDir);
        }

        private void menuBiaoHouFiles_Click(object sender, EventArgs e)
        {
            FileDialog_Open.Title = "打开";
            FileDialog_Open.FileName = "";
            // Wired to menuBiaoHouFiles. OpenFile sends the chosen .rar file to OpenRar.
            FileDialog_Open.Filter = "全部标后数据(*.rar)|*.rar";
            if (FileDialog_Open.ShowDialog() == DialogResult.OK)
            {
                string strfilepath = FileDialog_Open.FileName;
                OpenFile(strfilepath);
            }
        }

        private void Tstrip_Message_Paint(object sender, PaintEventArgs e)
        {
            // Copies the shared static message on every repaint. A new PreviewFileInfo value
            // appears only after the label repaints.
            Tstrip_Message.Text = BHMainForm.PreviewFileInfo;
        }
    }
}
