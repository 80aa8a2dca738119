/*
 * Checks tender and bid XML files and shows the results in a grid inside a modal dialog. The
 * public entry points pick an XSD from Globalspace.jsfs and the Qdgf setting, validate the file,
 * and compare section numbers with a block file set earlier through SetBlkPath. They then run a
 * conformance check through the native initxmlcmp DLL or through JingJiBiao.CallMethod, depending
 * on the NewChkType app setting. Report text files from those checks are loaded into cellErr,
 * styled row by row, and split across sheets when they exceed 10000 lines. checkBdbmXmmc fills
 * ZbXianJia for Fhjc to hand on, and strReport remembers the loaded report so the export button
 * can copy it. Other methods compare two tender files into a PDF, and check the scoring settings
 * of a technical-bid file into a CzcTable.
 */
using AxCELL50Lib;
using CzcTable;
using BelleTix;
using JingJiBiao;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using ZTBCommonLib;
using GDI = System.Drawing;
using System.Xml.Schema;

namespace testfuhe
{
	/// <summary>
	/// The form stays hidden while it works and becomes visible only through ShowDialog, once a
	/// report, warning or comparison is in the grid.
	/// </summary>
	internal class frmCheck : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns a status code that Fhjc interprets: 1 and 2 continue to the report, while 0, 3,
		/// 4 and 5 each map to a message.
		/// </summary>
		[DllImport("网上招投标符合检查(工具).dll", EntryPoint = "initxmlcmp")]
		private static extern int initxmlcmp(IntPtr hd, Char[] chZb, Char[] chTb, int ixmxx);
		/// <summary>
		/// Holds the str attribute of the last XianJia element in the block file read by
		/// checkBdbmXmmc. No method here resets it, so a later check without a block file reuses
		/// the old value.
		/// </summary>
		private string ZbXianJia = string.Empty;
		/// <summary>
		/// Set to true at the start of ValidateZb and CheckOneZb. It is cleared by Eventcallback on
		/// error-severity validation events and by ValidateZb on a section-number mismatch.
		/// </summary>
		private bool bisok;
		/// <summary>
		/// Collects one message per error-severity event in Eventcallback, each followed by a
		/// newline.
		/// </summary>
		private string strerr;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private AxCELL50Lib.AxCell cellErr;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnout;
		private System.Windows.Forms.SaveFileDialog saveDlg;

		/// <summary>
		/// Path of the report currently loaded in the grid. Fhjc and ShowWaring set it, and
		/// btnout_Click copies from it. It stays empty until a report is loaded.
		/// </summary>
		private string strReport = string.Empty;
		/// <summary>
		/// Block file path. An empty value makes CheckZbTb skip the section-number checks, while
		/// ValidateZb refuses to run unless the file exists.
		/// </summary>
		private string strblkfile = "";
		/// <summary>
		/// Builds the controls, logs the grid control in, applies the icon and formats the grid. If
		/// formatting fails, a message is shown and the constructor returns early, so the fixed
		/// header row and the five columns are not set.
		/// </summary>
		public frmCheck()
		{
			this.InitializeComponent();

			// The grid control is logged in with a licensee name, serial and key before any
			// formatting call is made on it.
			string str = "YOUR-CELL-LICENSE-KEY";
			string str1 = "YOUR-CELL-SERIAL";
			string str2 = "Example Licensee Corp";
			this.cellErr.Login(str2, str1, str);
            // The icon is looked up in the Picture folder next to the executable. When the file is
            // missing, the form keeps its default icon.
            string icon = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Picture\FTB.ico";
            if (System.IO.File.Exists(icon))
            {
                GDI.Icon icon2 = GDI.Icon.ExtractAssociatedIcon(icon);
                this.Icon = icon2;
            }
            // The form starts hidden. Each entry point decides later whether to show it modally.
            this.Visible = false;
			if (!this.SetCellFormat(this.cellErr, 0))
			{
				MessageBox.Show("程序执行发生错误！");
				return;
			}
			// After formatting, the header row is fixed and five columns are set before any report
			// is loaded.
			this.cellErr.SetFixedRow(0, 1);
			this.cellErr.SetCols(5, 0);
		}

		/// <summary>
		/// Formats every sheet currently in the grid with the same margins, hidden page breaks,
		/// hidden side and top labels, and paper-based column widths. iShowLabel is passed straight
		/// to ShowSheetLabel, and the multi-sheet path in Fhjc passes 1. Any exception from a grid
		/// call is shown and logged, and the method then returns false.
		/// </summary>
		private bool SetCellFormat(AxCell axcell, int iShowLabel = 0)
		{
			axcell.SetSelectMode(0, 2);
			int iFirstMargin = axcell.PrintGetMargin(0);
			axcell.PrintGetMargin(2);
			int iSecondMargin = axcell.PrintGetMargin(1);
			// The first two margins keep their current values. The other two are set to 100 while
			// the columns are sized and to 0 once sizing has succeeded.
			axcell.PrintSetMargin(iSecondMargin, iFirstMargin, 100, 100);
			try
			{
				// Page-break lines are turned off before the per-sheet loop.
				axcell.ShowPageBreak(0);
				// The labels are applied to every sheet, so this must run again after
				// WriteCellBySheets adds sheets.
				for (int i = 0; i < axcell.GetTotalSheets(); i++)
				{
					axcell.ShowSheetLabel(iShowLabel, i);
					axcell.ShowSideLabel(0, i);
					axcell.ShowTopLabel(0, i);
					int paperWidth = axcell.PrintGetPaperWidth(i);
					// Column widths are derived from the paper width. For example, a width of 2100
					// gives (2100 − 90) / 7 = 287 by integer division, so columns 1–4 become 297,
					// 574, 574 and 594. Column 0 is set to 0 and columns 5 and 6 to 1, which keeps
					// them out of view.
					paperWidth = (paperWidth - 90) / 7;
					axcell.SetColWidth(0, 0, 0, i);
					axcell.SetColWidth(0, paperWidth + 10, 1, i);
					axcell.SetColWidth(0, paperWidth * 2, 2, i);
					axcell.SetColWidth(0, paperWidth * 2, 3, i);
					axcell.SetColWidth(0, paperWidth * 2 + 20, 4, i);
					axcell.SetColWidth(0, 1, 5, i);
					axcell.SetColWidth(0, 1, 6, i);
				}
				axcell.PrintSetMargin(iSecondMargin, iFirstMargin, 0, 0);
				return true;
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message);
                Log.WriteLog(LogType.Error, ex.ToString());
				return false;
			}
		}

		/// <summary>
		/// Stores the block file path used by the section-number check. ValidateZb needs this call
		/// first, while CheckZbTb runs without it.
		/// </summary>
		public void SetBlkPath(string strblk)
		{
			this.strblkfile = strblk;
		}

		/// <summary>
		/// Compares the section number in the block file with the BiaoDuanNO of the first
		/// JingJiBiao element in strfile. ilb and bzbkzj only choose the wording of the mismatch
		/// message.
		/// </summary>
		private bool checkBdbmXmmc(int ilb, string strfile, string strblk, bool bzbkzj)
		{
			// Both files are checked for existence up front. A missing one gives a message naming
			// the path and returns false before any reading starts.
			if (!File.Exists(strfile))
			{
				MessageBox.Show(strfile + "文件不存在！", "工程基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (!File.Exists(strblk))
			{
				MessageBox.Show(strblk + "文件不存在！", "工程基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			string message = "";
			string strFileBdbm = "";
			string strBlkBdbm = "";
			try
			{
				// Setting XmlResolver to null stops the reader from fetching external DTDs or
				// entities referenced by the block file.
				XmlTextReader xmlTextReader = new XmlTextReader(strblk);
				xmlTextReader.XmlResolver = null;
                try
                {
                    while (xmlTextReader.Read())
                    {
                        if (XmlNodeType.Element == xmlTextReader.NodeType)
                        {
                            // The block file is scanned to the end, so the last XianJia or
                            // biaoduanbm element wins. Only the attribute named "str" is read,
                            // compared case-insensitively.
                            if (xmlTextReader.LocalName.Equals("XianJia", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (xmlTextReader.HasAttributes)
                                {
                                    int attributeCount = xmlTextReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        xmlTextReader.MoveToAttribute(i);
                                        if (xmlTextReader.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            ZbXianJia = xmlTextReader.Value;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (xmlTextReader.LocalName.Equals("biaoduanbm", StringComparison.CurrentCultureIgnoreCase) && xmlTextReader.HasAttributes)
                                {
                                    int attributeCount = xmlTextReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        xmlTextReader.MoveToAttribute(i);
                                        if (xmlTextReader.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strBlkBdbm = xmlTextReader.Value;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A parse error in the block file is only logged. Values read before the error
                    // are kept, and the comparison still runs with them, so an error before
                    // biaoduanbm leaves strBlkBdbm empty.
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                }
                finally 
                {
                    // The reader is closed in finally, whether the scan ended normally or by an
                    // exception.
                    xmlTextReader.Close();
                }
				// Tracks whether a JingJiBiao element was reached, apart from whether it had a
				// BiaoDuanNO attribute. Only a missing element is reported as missing.
				bool foundJingJiBiao = false;
				XmlTextReader xmlTextReader2 = new XmlTextReader(strfile);
				xmlTextReader2.XmlResolver = null;
                try
                {
				while (xmlTextReader2.Read())
				{
					// Only the first JingJiBiao element is looked at. If it has no attributes, the
					// node still counts as found but its section number stays empty.
					if (XmlNodeType.Element == xmlTextReader2.NodeType && xmlTextReader2.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
					{
						foundJingJiBiao = true;
						if (!xmlTextReader2.HasAttributes)
						{
							break;
						}
						int attributeCount = xmlTextReader2.AttributeCount;
						for (int i = 0; i < attributeCount; i++)
						{
							xmlTextReader2.MoveToAttribute(i);
							if (xmlTextReader2.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
							{
								strFileBdbm = xmlTextReader2.Value;
								break;
							}
						}
						break;
					}
				}
                }
                catch(Exception ex)
                {
                    // A parse error before the first JingJiBiao element leaves foundJingJiBiao
                    // false, so it surfaces as the "no JingJiBiao node" message instead of as a
                    // parse error.
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                }
                finally 
                {
				    xmlTextReader2.Close();
                }
				if (!foundJingJiBiao)
				{
					MessageBox.Show(strfile + "没有发现JingJiBiao节点！", "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

                bool bEqual = true;
                // This is an exact, case-sensitive comparison. When both sides are empty, they
                // count as equal.
                if (strFileBdbm != strBlkBdbm)
                {
                    bEqual = false;
                }

                if (!bEqual)
                {
                    // ilb 0 selects the tender-file wording whatever bzbkzj is. With ilb 1, bzbkzj
                    // picks the control-price wording over the bid wording. Every mismatch returns
                    // false after its message.
                    if (ilb == 0)
                    {
                        message += "工程量清单标段编号与招标文件标段编号不一致，请重新确认后导入！";
                        MessageBox.Show(message, "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                    else
                    {
                        if (bzbkzj)
                        {
                            message += "工程量清单标段编号与招标控制价文件标段编号不一致，请重新确认后导入！";
                            MessageBox.Show(message, "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        message += "工程量清单标段编号与投标文件标段编号不一致，请重新确认后导入！";
                        MessageBox.Show(message, "基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                return true;
            }
			catch (Exception ex)
			{
                // Exceptions outside the two inner try blocks, such as from creating a reader, are
                // shown as a message and give false.
                MessageBox.Show(ex.Message);
                return false;
            }
		}

        /// <summary>
        /// Validates the bid file against a control-price schema and checks section numbers for
        /// both files against the block file. It then runs Fhjc and returns its code. It returns 0
        /// for a missing file, a missing schema or schema errors, and 1 for a section-number
        /// mismatch.
        /// </summary>
        public int CheckZbTb(IntPtr hd, string strZbfile, string strTbfile, bool bzbkzj, int ixmxx, ZBMainForm Mform)
        {
            if (strTbfile == "")
            {
                this.Text = "招标文件检查";
                // DoEvents lets the title change and other pending messages be processed before
                // the file checks begin.
                Application.DoEvents();
            }
            else
            {
                this.Text = "招标文件检查";
                Application.DoEvents();
            }

            if (!File.Exists(strZbfile))
            {
                MessageBox.Show("招标文件" + strZbfile + "不存在！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0; ;
            }
            // File.Exists returns false for an empty path, so an empty bid path also stops here
            // with 0. This method therefore needs both files to exist.
            if (!File.Exists(strTbfile))
            {
                MessageBox.Show("投标文件" + strTbfile + "不存在！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0; ;
            }

            string strxsd = "";
            // jsfs "1" and "2" select the VAT schemas and "0" selects the plain ones. Qdgf
            // "2013清单" switches to the 2013 variant. Any other jsfs leaves no schema path, so the
            // existence check stops the run.
            if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
            {
                strxsd = Application.StartupPath + @"\南京建设工程数据交换标准(招标控制价)增值税.xsd";
                if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
                {
                    strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标控制价)增值税.xsd";
                }
            }
            else if (Globalspace.jsfs=="0")
            {
                strxsd = Application.StartupPath + @"\南京建设工程数据交换标准(招标控制价).xsd";
                if (Mform.datalib.GetStringFromKey("Qdgf") == "2013清单")
                {
                    strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标控制价).xsd";
                }
            }
    
            if (!File.Exists(strxsd))
            {
                MessageBox.Show(strxsd + "文件不存在！", "投标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return 0;
            }

            // Only the bid file is checked against the control-price schema here. The tender file
            // is not schema-checked in this path.
            List<string> xmlFile = ValidateXml(strTbfile, strxsd);
            // All validation messages are joined with newlines and shown in one message box. The
            // method then returns 0 without running the conformance check.
            if (xmlFile.Count > 0)
            {
                string strvalidateText = "";
                for (int i = 0; i < xmlFile.Count; i++)
                {
                    strvalidateText = strvalidateText + xmlFile[i] + "\n";
                }
                MessageBox.Show("投标文件格式不符合接口规范，原因:\n" + strvalidateText);
                return 0;
            }

            // checkBdbmXmmc also fills ZbXianJia from the block file, and Fhjc hands that value to
            // the new library. It therefore has to run before Fhjc. When strblkfile is empty it is
            // skipped and ZbXianJia keeps whatever it held before.
            if (strZbfile != "" && strblkfile != "" && !checkBdbmXmmc(0, strZbfile, strblkfile, bzbkzj))
            {
                // A section-number mismatch returns 1. Missing files and schema errors return 0,
                // and a completed check returns the value from Fhjc.
                return 1;
            }
            // The bid file is compared with ilb 1, so the mismatch text depends on bzbkzj.
            if (strTbfile != "" && strblkfile != "" && !checkBdbmXmmc(1, strTbfile, strblkfile, bzbkzj))
            {
                return 1;
            }
            return Fhjc(hd, strZbfile, strTbfile, bzbkzj, ixmxx, Mform);
        }

        /// <summary>
        /// Collects one message per validation event, warnings included, instead of stopping at the
        /// first one. An empty list means the file conforms. A file that is not well-formed throws
        /// out of this method instead of being listed.
        /// </summary>
        private static List<string> ValidateXml(string xmlFilePath, string xsdFilePath)
        {
            // The lambda below captures this list and appends to it while the reader runs, so the
            // list is complete only after the read loop ends.
            List<string> vexmlLog = new List<string>();
            XmlReaderSettings configSet = new XmlReaderSettings();
            configSet.ValidationType = ValidationType.Schema;
            // Passing null takes the target namespace from the schema file itself.
            configSet.Schemas.Add(null, xsdFilePath);
            configSet.ValidationEventHandler += new ValidationEventHandler((obj, arg) =>
            {
                // Each message combines the line number from the exception, the name of the node
                // the reader is on, and the validator's text.
                vexmlLog.Add("行号" + arg.Exception.LineNumber + "，节点" + ((XmlReader)obj).Name + "，" + arg.Message);
            });
            // The validating reader opens the file here. Validation events are raised during Read,
            // not at creation.
            var xmlReader = XmlReader.Create(xmlFilePath, configSet);
            while (xmlReader.Read())
            {
                if (xmlReader.IsStartElement())
                {
                    // The extra Read only moves the reader forward. Validation still runs on every
                    // node that gets read.
                    xmlReader.Read();
                }
            }
            xmlReader.Close();
            return vexmlLog;
        }
        // 符合检查函数
        private int Fhjc(IntPtr hd, string strZbfile, string strTbfile, bool bzbkzj, int ixmxx, ZBMainForm Mform)
        {
            // Holds the raw library result. It is later normalised so that 2 means pass for both
            // libraries.
            int iReturn = 0;
            // Starts as the new library. It switches to the old DLL only when NewChkType is "0".
            int iChkType = 1;
            string newFhjcRptFilePath = "";
            // Only the exact value "0" selects the old DLL. A missing key or any other value
            // selects the new library.
            string NewChkType = System.Configuration.ConfigurationManager.AppSettings.Get("NewChkType"); //0老dll库，1新dll库
            string strDebugPdf = System.Configuration.ConfigurationManager.AppSettings.Get("DebugPdf"); //检查报告是否记录错误源

            if ("0" == NewChkType)
            {
                iChkType = 0;
            }
            // The report location depends on the library. The new one writes Report.txt next to
            // the bid file, or next to the tender file when there is no bid file. The old one
            // writes into the 比较结果 subfolder. The path is fixed here so it can be read once the
            // check returns.
            if (iChkType == 1)
            {
                if (File.Exists(strTbfile))
                {
                    newFhjcRptFilePath = System.IO.Path.GetDirectoryName(strTbfile) + "\\Report.txt";
                }
                else
                {
                    newFhjcRptFilePath = System.IO.Path.GetDirectoryName(strZbfile) + "\\Report.txt";
                }
            }
            else
            {
                if (File.Exists(strTbfile))
                {
                    newFhjcRptFilePath = System.IO.Path.GetDirectoryName(strTbfile) + "\\比较结果\\符合性检查比较结果.txt";
                }
                else
                {
                    newFhjcRptFilePath = System.IO.Path.GetDirectoryName(strZbfile) + "\\比较结果\\符合性检查比较结果.txt";
                }
            }

            // A missing tender file returns 1 here, not 0.
            if (!File.Exists(strZbfile))
            {
                if (strTbfile == "")
                {
                    MessageBox.Show("招标文件不存在！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show("招标文件不存在！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return 1;
            }
            // The tender path goes to the native DLL as a char array, without conversion to
            // another encoding.
            char[] chZb = strZbfile.ToCharArray();
            try
            {
                // The JingJiBiao.CallMethod instance is created before the branch so that its
                // Waring flag can still be read after a pass. It also receives the price value
                // found in the block file.
                JingJiBiao.CallMethod tkdll = new JingJiBiao.CallMethod();
                tkdll.ZbXianJia = ZbXianJia;
                // The form stays hidden while the check runs. It is shown modally only when there
                // is a report or warning to display.
                this.Visible = false;
                if (strTbfile != "")
                {
                    char[] chTb = strTbfile.ToCharArray();
                    if (iChkType == 0)
                    {
                        // The old DLL receives the window handle and ixmxx unchanged. Passing null
                        // for the bid means a tender-only check.
                        iReturn = initxmlcmp(hd, chZb, chTb, ixmxx);
                    }
                    else
                    {
                        Log.WriteLog(LogType.Trace, "NewChkType=1,启用新检查库！");
                        if (bzbkzj)
                        {
                            iReturn = tkdll.ChkbZbkzj(strZbfile, strTbfile, Mform);
                        }
                        else
                        {
                            iReturn = tkdll.ChkZbTbFile(strZbfile, strTbfile, Mform);
                        }

                        // The new library reports a pass as 0. It is remapped to 2 so that both
                        // libraries share one meaning: 2 is a pass, 1 is a failing report to show,
                        // and anything else is an error.
                        if (iReturn == 0)
                        {
                            iReturn = 2;
                        }
                    }
                }
                else
                {
                    if (iChkType == 0)
                    {
                        iReturn = initxmlcmp(hd, chZb, null, ixmxx);
                    }
                    else
                    {
                        Log.WriteLog(LogType.Trace, "NewChkType=1,启用新检查库！");
                        // With the new library, a tender-only run calls ChkZbFile. bzbkzj is not
                        // consulted, because it only selects between the two bid-comparison calls.
                        iReturn = tkdll.ChkZbFile(strZbfile, Mform);
                        if (iReturn == 0)
                        {
                            iReturn = 2;
                        }
                    }
                }

                // The form is hidden again and pending messages are processed before any result
                // dialog appears.
                this.Visible = false;
                Application.DoEvents();

                // Results 0, 3, 4 and 5 each get their own message and then collapse to 0, which
                // callers treat as "do not import". Only 1 and 2 go on to the grid.
                if (iReturn != 1 && iReturn != 2)
                {
                    if (iReturn == 0)
                    {
                        if (strTbfile == "")
                        {
                            MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else if (iReturn == 3)
                    {
                        if (strTbfile == "")
                        {
                            MessageBox.Show("招标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("招标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else if (iReturn == 4)
                    {
                        if (strTbfile == "")
                        {
                            MessageBox.Show("投标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("投标文件格式不符合接口规范！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    else if (iReturn == 5)
                    {
                        if (strTbfile == "")
                        {
                            MessageBox.Show("缺少网上招投标符合检查(工具).dll 文件！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        else
                        {
                            MessageBox.Show("缺少网上招投标符合检查(工具).dll 文件！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    iReturn = 0;//不通过或错误，不允许导入，返回0，
                    return iReturn;
                }
                if (iReturn == 2)
                {                    
                    // On a pass, the whole sheet 0 range is merged into one cell that holds the
                    // pass text. If warnings follow, ShowWaring clears this with ResetContent
                    // before loading its report.
                    this.cellErr.MergeCells(0, 0, this.cellErr.GetCols(0), this.cellErr.GetRows(0));
                    this.cellErr.SetCellString(0, 0, 0, "通过符合检查。");

					// A pass can still carry warnings. In that case the report is shown before 2
					// is returned, and errors while showing it are only displayed.
					if (tkdll.Waring)
					{
						try
						{
							// ShowWaring opens the dialog modally itself, so 2 is returned only
							// after the user closes the warning view.
							ShowWaring(newFhjcRptFilePath, iChkType);
						}
						catch (System.Exception ex)
						{
							MessageBox.Show(ex.ToString());
						}
					}
					// Dropping the reference lets the library object be collected once the pass
					// handling is finished.
					tkdll = null;


                    return iReturn;
                }
                // Without a report file, the dialog still opens, holding whatever the grid
                // contained.
                if (File.Exists(newFhjcRptFilePath))
                {
                    if (1 == iReturn)
                    {
                        MessageBox.Show("没有通过符合性检查！", "招标文件检查");
                    }
                    // The grid is cleared before the failing report is loaded, so rows from an
                    // earlier check do not mix with the new ones.
                    this.cellErr.ResetContent();
                    this.strReport = newFhjcRptFilePath;
                    //处理报告输出
                    string[] fhjcRptLines = File.ReadAllLines(newFhjcRptFilePath);
                    // Reports longer than 10000 lines are split across sheets by
                    // WriteCellBySheets. Shorter ones are imported whole into sheet 0 and styled
                    // row by row.
                    if (10000 < fhjcRptLines.Length)
                    {
                        // On failure, the OK button is enabled and 0 is returned without the
                        // dialog being shown.
                        if (!WriteCellBySheets(fhjcRptLines))
                        {
                            this.btnOK.Enabled = true;
                            return 0;
                        }
                        // Formatting runs after WriteCellBySheets so that the widths reach every
                        // sheet it added. Passing 1 makes the sheet labels visible, so the user
                        // can switch between sheets.
                        if (!this.SetCellFormat(this.cellErr, 1))
                        {
                            this.btnOK.Enabled = true;
                            return 0;
                        }
                        fhjcRptLines = null;
                    }
                    else
                    {
                        fhjcRptLines = null;
                        if (iChkType == 1)
                        {
                            // The new library's report is '|'-delimited text, while the old
                            // library's report is imported as CSV. The same split applies in
                            // ShowWaring.
                            this.cellErr.ImportTextFile(4, "|", newFhjcRptFilePath, -1);
                        }
                        else
                        {
                            this.cellErr.ImportCSVFile(newFhjcRptFilePath, 0);
                        }
                        if (!this.SetCellFormat(this.cellErr, 0))
                        {
                            this.btnOK.Enabled = true;
                            return 0;
                        }

                        // Row 0 is left as it is. Every imported row from 1 on is restyled in
                        // place, and a null value array means the cell text is kept.
                        for (int i = 1; i < this.cellErr.GetRows(0); i++)
                        {
                            this.SetCellCol(i, 0, null);
                        }
                    }
                    // Sheet 0 is made current so that the dialog opens on the first part of a
                    // split report.
                    this.cellErr.SetCurSheet(0);
                    this.cellErr.SetFixedRow(1, 1);
                    Application.DoEvents();
                }
                // btnOK starts disabled from the designer and is enabled just before the dialog
                // opens, so the user can close it.
                this.btnOK.Enabled = true;
                // ShowDialog blocks until the user closes the form. Only after that does the
                // caller get 1.
                this.ShowDialog();
                Application.DoEvents();//弹窗没有关闭，模态对话框
                return 1;               
            }
            catch (Exception ex)
            {
                // The exception detail is only written to the log. The user sees a generic error
                // message.
                MessageBox.Show("程序执行发生错误！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Log.WriteLog(LogType.Trace, "招标文件检查出错：" + ex.ToString());
                // Any exception during the check returns 1.
                return 1;
            }
        }

		/// <summary>
		/// Writes and styles columns 1 to 6 of one row, where value i-1 goes to column i. Missing
		/// values and the literal two-quote-mark text become empty cells. Row 1 and column 1 are
		/// centred, and all other cells are vertically centred. Odd and even rows get alternating
		/// background colours, and the row height is the best fit plus 5.
		/// </summary>
		private void SetCellCol(int iRow, int iSheet = 0, string[] arrayCellValues = null)
		{
			// Best-fit row height plus 5. For example, a best height of 20 gives 25, which is cast
			// to short for SetRowHeight.
			int iRowHeight = 0;
			this.cellErr.SetCellNumType(0, iRow, iSheet, 7);
			int iColorIndex = 0;
			for (int i = 1; i < 7; i++)
			{
				if (arrayCellValues != null)
				{
					// A line that splits into fewer than six values leaves the remaining columns
					// blank. For example, four values fill columns 1 to 4 and clear columns 5 and
					// 6.
					if (i > arrayCellValues.Length)
					{
						this.cellErr.S(i, iRow, iSheet, "");
					}
					else if ("\"\"" == arrayCellValues[i - 1])
					{
						this.cellErr.S(i, iRow, iSheet, "");
					}
					else
					{
						this.cellErr.S(i, iRow, iSheet, arrayCellValues[i - 1]);
					}
				}
				if (iRow == 1 || i == 1)
				{
					CellAlignValue cellAlignValue = new CellAlignValue();
					this.cellErr.SetCellAlign(i, iRow, iSheet, cellAlignValue.Center + cellAlignValue.Wordbreak);
				}
				else
				{
					CellAlignValue cellAlignValue = new CellAlignValue();
					this.cellErr.SetCellAlign(i, iRow, iSheet, cellAlignValue.Middle + cellAlignValue.Wordbreak);
				}
				if (iRow % 2 != 0)
				{
					// The colour index is looked up again for each cell and applied as the
					// background of that single cell.
					iColorIndex = this.cellErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
					this.cellErr.SetCellBackColor(i, iRow, iSheet, iColorIndex);
					// DoEvents on odd rows keeps the window responsive while long reports are
					// styled.
					Application.DoEvents();
				}
				else
				{
					iColorIndex = this.cellErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
					this.cellErr.SetCellBackColor(i, iRow, iSheet, iColorIndex);
				}
				// With a null value array the cell keeps its imported text. Only a literal pair of
				// quote marks left by CSV import is cleared.
				if (arrayCellValues == null && this.cellErr.GetCellString(i, iRow, iSheet) == "\"\"")
				{
					this.cellErr.S(i, iRow, iSheet, "");
				}
				this.cellErr.SetCellNumType(i, iRow, iSheet, 7);
				this.cellErr.SetCellTextStyle(i, iRow, iSheet, 2);
				this.cellErr.SetCellInput(i, iRow, iSheet, 5);
			}
			iRowHeight = this.cellErr.GetRowBestHeight(iRow) + 5;
			this.cellErr.SetRowHeight(1, (short)iRowHeight, iRow, iSheet);
		}

		private bool WriteCellBySheets(string[] arrayLines)
		{
			int iLineCount = arrayLines.Length;
			int iSheet = 0;
			// The header line is split on '|' and reused as the header of each new sheet.
			string[] arrayCellValues = arrayLines[0].Split(new char[]
			{
				'|'
			});
			this.SetCellCol(1, 0, arrayCellValues);
			// Sheet 0 is sized to 10001 rows and 7 columns after its header is written. Each later
			// sheet gets the same size right after it is inserted.
			this.cellErr.SetRows(10001, 0);
			this.cellErr.SetCols(7, 0);
			int iCurRow = 2;
			for (int i = 1; i < iLineCount; i++)
			{
				// A new sheet starts whenever the line index reaches a multiple of 10000, and
				// writing restarts at row 2.
				if (i % 10000 == 0)
				{
					iSheet++;
					iCurRow = 2;
					// The new sheet is inserted at the current sheet count, which places it after
					// all existing sheets.
					this.cellErr.InsertSheet(this.cellErr.GetTotalSheets(), 1);
					this.SetCellCol(1, iSheet, arrayCellValues);
					this.cellErr.SetRows(10001, iSheet);
					this.cellErr.SetCols(7, iSheet);
				}
				string[] arrayRowValues = arrayLines[i].Split(new char[]
				{
					'|'
				});
				this.SetCellCol(iCurRow, iSheet, arrayRowValues);
				iCurRow++;
			}
			return true;
		}

        /// <summary>
        /// 显示错误
        /// </summary>
        public void ShowWaring(string strResult, int chktype)
        {
            if (System.IO.File.Exists(strResult))
            {
                this.cellErr.ResetContent();
                this.strReport = strResult;
                if (chktype == 1)
                {
                    this.cellErr.ImportTextFile(4, "|", strResult, -1);
                }
                else
                {
                    this.cellErr.ImportCSVFile(strResult, 0);
                }
                // A formatting failure only enables the OK button. Styling continues and the
                // dialog is still shown.
                if (!this.SetCellFormat(this.cellErr, 0))
                {
                    this.btnOK.Enabled = true;
                }

                int hi;

                // Row 0 is left as imported. Rows from 1 on get the same alternating colours,
                // alignment and best-fit height as in SetCellCol.
                for (int i = 1; i < this.cellErr.GetRows(0); i++)
                {
                    this.cellErr.SetCellNumType(0, i, 0, 7);
                    int iColorIndex = 0;
                    // The column bound comes from the grid's own column count instead of the fixed
                    // columns 1 to 6 that SetCellCol uses.
                    for (int j = 1; j < this.cellErr.GetCols(0); j++)
                    {
                        if (i == 1 || j == 1)
                        {
                            CellAlignValue cellAlignValue = new CellAlignValue();
                            this.cellErr.SetCellAlign(j, i, 0, cellAlignValue.Center + cellAlignValue.Wordbreak);
                        }
                        else
                        {
                            CellAlignValue cellAlignValue = new CellAlignValue();
                            this.cellErr.SetCellAlign(j, i, 0, cellAlignValue.Middle + cellAlignValue.Wordbreak);
                        }
                        if (i % 2 != 0)
                        {
                            iColorIndex = this.cellErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
                            this.cellErr.SetCellBackColor(j, i, 0, iColorIndex);
                            Application.DoEvents();
                        }
                        else
                        {
                            iColorIndex = this.cellErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
                            this.cellErr.SetCellBackColor(j, i, 0, iColorIndex);
                        }
                        if (this.cellErr.GetCellString(j, i, 0) == "\"\"")
                        {
                            this.cellErr.S(j, i, 0, "");
                        }
                        this.cellErr.SetCellNumType(j, i, 0, 7);
                        this.cellErr.SetCellTextStyle(j, i, 0, 2);
                        this.cellErr.SetCellInput(j, i, 0, 5);
                    }
                    hi = this.cellErr.GetRowBestHeight(i) + 5;
                    this.cellErr.SetRowHeight(1, (short)hi, i, 0);
                }
                this.cellErr.SetFixedRow(1, 1);
                this.btnOK.Enabled = true;
                this.ShowDialog();
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Checks a tender file in order: the tender and block files must exist, the file must pass
        /// the tender schema, its section number must match the block file, and the tender-only
        /// conformance check must return 2. Returns true only when every step passes, and clears
        /// the grid after a pass.
        /// </summary>
        public bool ValidateZb(IntPtr hd, string strzbfile, int ixmxx, ZBMainForm Mform)
        {
            string strxsd;

            this.Visible = false;
            if (!File.Exists(strzbfile))
            {
                MessageBox.Show(strzbfile + "文件不在在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The block file must have been set through SetBlkPath before this call, since the
            // section-number check needs it.
            if (!File.Exists(this.strblkfile))
            {
                MessageBox.Show(this.strblkfile + "文件不在在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // OK stays disabled while the checks run. The conformance step and the exception path
            // enable it again, but the earlier returns do not.
            this.btnOK.Enabled = false;
            this.bisok = true;

            strxsd = "";
            // The ValidateZb schemas are the tender (招标) schemas, not the control-price ones. A
            // Qdgf other than "2013清单" falls back from the 2013 file to the older one.
            if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
            {
                strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标)增值税.xsd";
                if (Mform.datalib.GetStringFromKey("Qdgf") != "2013清单")
                {
                    strxsd = Application.StartupPath + @"\南京建设工程数据交换标准(招标)增值税.xsd";
                }
            }
            else if (Globalspace.jsfs=="0")
            {
                strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标).xsd";
                if (Mform.datalib.GetStringFromKey("Qdgf") != "2013清单")
                {
                    strxsd = Application.StartupPath + @"\南京建设工程数据交换标准(招标).xsd";
                }
            }
            if (!File.Exists(strxsd))
            {
                MessageBox.Show(strxsd + "文件不存在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bisok = true;
            try
            {
                List<string> xmlFile = ValidateXml(strzbfile, strxsd);
                if (xmlFile.Count != 0)
                {
                    string strvalidateText = "";
                    for (int i = 0; i < xmlFile.Count; i++)
                    {
                        strvalidateText = strvalidateText + xmlFile[i] + "\n";
                    }
                    MessageBox.Show("招标文件格式不符合接口规范，原因:\n" + strvalidateText);
                    return false;
                }
                // This call also fills ZbXianJia from the block file before Fhjc passes it to the
                // new library.
                if (!checkBdbmXmmc(0, strzbfile, strblkfile, false))
                {
                    bisok = false;
                    return bisok;
                }
                // Passing an empty bid path makes Fhjc run a tender-only check, and only a result
                // of 2 counts as valid.
                if (Fhjc(hd, strzbfile, "", false, ixmxx, Mform) != 2)
                {
                    this.btnOK.Enabled = true;
                    return false;
                }
                // After a pass, the grid is cleared so that no old report rows remain.
                this.cellErr.ResetContent();
                this.btnOK.Enabled = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception in validation, the section-number check or the conformance check
                // is shown with its message and gives false.
                MessageBox.Show("程序执行发生错误：" + ex.Message, "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.btnOK.Enabled = true;
                return false;
            }
         }

        /// <summary>
        /// Handles validation events for CheckOneZb. Only error-severity events are recorded, and
        /// warnings are ignored.
        /// </summary>
        private void Eventcallback(object sender, ValidationEventArgs args)
        {
            if (args.Severity == XmlSeverityType.Error)
            {
                strerr += args.Exception.Message;
                strerr += "\n";
                bisok = false;
            }
        }
        /// <summary>
        /// Validates one tender file against the 2013 tender schema for the current jsfs, with no
        /// Qdgf fallback. It uses the older XmlValidatingReader API with Eventcallback as the
        /// handler, and returns bisok after reading the whole document. The OK button is enabled
        /// only when the file passes.
        /// </summary>
        private bool CheckOneZb(string strzbfile)
		{
			this.Visible = false;
			this.bisok = true;

            string strxsd = "";
            if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
            {
                strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标)增值税.xsd";
            }
            else if (Globalspace.jsfs=="0")
            {
                strxsd = Application.StartupPath + @"\2013南京建设工程数据交换标准(招标).xsd";
            }
            if (!File.Exists(strxsd))
            {
                MessageBox.Show(strxsd + "文件不存在！", "招标文件格式检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // The schema is read into an XmlSchemaCollection, which the validating reader then
            // uses.
            XmlTextReader reader = new XmlTextReader(strxsd);
            XmlSchemaCollection myschema = new XmlSchemaCollection();
            myschema.Add(null, reader);
            XmlTextReader vreader = new XmlTextReader(strzbfile);
            // Setting XmlResolver to null on the document reader stops it from resolving external
            // resources.
            vreader.XmlResolver = null;
            XmlValidatingReader Reader = new XmlValidatingReader(vreader as XmlReader);
            Reader.ValidationType = ValidationType.Schema;
            Reader.Schemas.Add(myschema);
            bisok = true;

            Reader.ValidationEventHandler += new ValidationEventHandler(Eventcallback);
			try
			{
                while (Reader.Read()) ;

				reader.Close();
                vreader.Close();
                Reader.Close();

				if (!this.bisok)
				{
					return bisok;
				}
				this.btnOK.Enabled = true;
                return bisok;
            }
			catch (System.Exception)
			{
				// Any exception, such as a malformed document, closes all three readers and
				// returns false, whatever bisok holds.
				reader.Close();
                vreader.Close();
                Reader.Close();
                return false;
			}

		}
		/// <summary>
		/// Compares two tender files into the grid, exports sheet 0 to strpdffile, and then shows
		/// the result modally. Returns the result of the comparison.
		/// </summary>
		public bool CheckZb(string stroldzb, string strnewzb, string strpdffile)
		{
			this.Visible = false;
			if (!File.Exists(stroldzb))
			{
				MessageBox.Show(stroldzb + "文件不存在！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (!File.Exists(strnewzb))
			{
				MessageBox.Show(strnewzb + "文件不存在！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			bool result = false;
			try
			{
				// The comparer writes its results straight into cellErr sheet 0 and advances
				// progressBar1 through the MessageBar property.
				CompareGclqd gezb = new CompareGclqd();
				Application.DoEvents();
				this.btnOK.Enabled = false;
				this.btnout.Enabled = false;
				gezb.MessageBar = this.progressBar1;
				// The form is shown without being modal during the comparison so that the progress
				// bar can be seen. It is hidden again before the modal display.
				this.Visible = true;
				this.progressBar1.Visible = true;
				result = gezb.CompareZBFile(stroldzb, strnewzb, this.cellErr, 0);
				this.progressBar1.Visible = false;
				// The comparer is disposed right after the comparison, before the grid is tidied
				// and exported.
				gezb.Dispose();
				
				// Trailing rows whose column 2 is blank are deleted from the bottom up. The loop
				// stops at the first row with text and never deletes row 0.
				int iLastRow = this.cellErr.GetRows(0) - 1;
				this.cellErr.SetCellTextStyle(5, 2, 0, 2);
				// Row 2 only ever grows to fit its wrapped text and is never shrunk.
				if (this.cellErr.GetRowHeight(1, 2, 0) < this.cellErr.GetRowBestHeight(2))
				{
					this.cellErr.SetRowHeight(1, (short)this.cellErr.GetRowBestHeight(2), 2, 0);
				}
				for (int i = iLastRow; i > 0; i--)
				{
					if (!(this.cellErr.GetCellString(2, i, 0).Trim() == ""))
					{
						break;
					}
					this.cellErr.DeleteRow(i, 1, 0);
				}
				// Any existing PDF is deleted first, so the export always writes a fresh file.
				if (File.Exists(strpdffile))
				{
					File.Delete(strpdffile);
				}
				// Sheet 0 is exported, using the page count the grid reports for that sheet after
				// the trailing rows were removed.
				this.cellErr.ExportPdfFile(strpdffile, 0, 0, this.cellErr.PrintGetPages(0));
				this.btnOK.Enabled = true;
				this.btnout.Enabled = true;
				this.Visible = false;
				// Mono's ShowDialog disables every open form, this one too once it was shown: a new handle takes it out of that list.
				this.RecreateHandle();
				this.ShowDialog();
				Application.DoEvents();
				return result;
			}
			catch (System.Exception)
			{
				MessageBox.Show("程序执行发生错误！", "两次招标文件比较", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.btnOK.Enabled = true;
				return false;
			}
		}
		/// <summary>
		/// Locates the first JingJiBiao node starting at ndroot and reports header attributes that
		/// are present but empty. If the node has a TouBiaoXX child, bid attributes are checked too
		/// and the message is titled as a bid-file check. Returns true only when no field is
		/// reported. Every exit after the first guard sets TopMost to false.
		/// </summary>
		private bool CheckNodeInfor(XmlNode ndroot)
		{
			string str = "";
			// A null root, or a root with no children and no next sibling, returns false without a
			// message.
			if (ndroot == null || (!ndroot.HasChildNodes && ndroot.NextSibling == null))
			{
				return false;
			}
			try
			{
				string emptyFields = "";
				XmlNode xmlNode = ndroot;
				// The search looks at ndroot and its following siblings, and at the direct
				// children of each. For example, a root whose child is JingJiBiao ends the search
				// on that child. Deeper nesting is not searched.
				for (; xmlNode != null && xmlNode.LocalName.ToLower() != "jingjibiao"; xmlNode = xmlNode.NextSibling)
				{
					if (xmlNode.HasChildNodes)
					{
						for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
						{
							XmlNode ndChild = xmlNode.ChildNodes.Item(i);
							if (ndChild.LocalName.ToLower() == "jingjibiao")
							{
								xmlNode = ndChild;
								break;
							}
						}
					}
					if (xmlNode.LocalName.ToLower() == "jingjibiao")
					{
						break;
					}
				}
				if (xmlNode == null || xmlNode.LocalName.ToLower() != "jingjibiao")
				{
					MessageBox.Show("没有发现JingJiBiao节点！");
					this.TopMost = false;
					return false;
				}
				// arrJjbAttrs and arrJjbNames are parallel, so the same index gives an attribute
				// and its display name. A missing attribute is not reported, only one that is
				// present with an empty value.
				string[] arrJjbAttrs = new string[]
				{
					"BiaoDuanNO",
					"Xmmc",
					"Dxgcmc",
					"Zbr",
					"Zxr",
					"ZbrDb",
					"Tbr",
					"TbrDb",
					"ZxrDb",
					"Bzr",
					"Fhr",
					"BzTime",
					"FhTime"
				};
				string[] arrJjbNames = new string[]
				{
					"标段编号",
					"项目名称",
					"单项工程名称",
					"招标人",
					"工程造价咨询人",
					"招标人法定代表或其授权人",
					"投标人",
					"投标人代表",
					"工程造价法定代表或其授权人",
					"编制人",
					"复核人",
					"编制时间",
					"复核时间"
				};
				for (int j = 0; j < arrJjbAttrs.GetLength(0); j++)
				{
					if (xmlNode.Attributes.GetNamedItem(arrJjbAttrs[j]) != null)
					{
						str = xmlNode.Attributes.GetNamedItem(arrJjbAttrs[j]).Value;
						if (str == "")
						{
							emptyFields = emptyFields + arrJjbNames[j] + "为空\n";
						}
					}
				}
				// This test runs after the attribute scan. A JingJiBiao without children therefore
				// gives this message, and any empty-field list collected so far is not shown.
				if (!xmlNode.HasChildNodes)
				{
					MessageBox.Show("JingJiBiao节点为空！");
					this.TopMost = false;
					return false;
				}
				bool isBidFile = false;
				string[] arrTbAttrs = new string[]
				{
					"Gq",
					"Bzj",
					"Zlcn",
					"Dblx",
					"Xmjl",
					"Zbdlf"
				};
				string[] arrTbNames = new string[]
				{
					"工期(日历天)",
					"投标保证金(元)",
					"质量承诺",
					"担保类型",
					"项目经理",
					"招标代理费"
				};
				XmlNode ndToubiao = xmlNode.FirstChild;
				// TouBiaoXX is looked for only among the direct children of JingJiBiao, matched
				// case-insensitively.
				for (; ndToubiao != null && ndToubiao.LocalName.ToLower() != "toubiaoxx"; ndToubiao = ndToubiao.NextSibling)
				{
				}
				if (ndToubiao != null && ndToubiao.LocalName.ToLower() == "toubiaoxx")
				{
					for (int j = 0; j < arrTbAttrs.GetLength(0); j++)
					{
						if (ndToubiao.Attributes.GetNamedItem(arrTbAttrs[j]) != null)
						{
							str = ndToubiao.Attributes.GetNamedItem(arrTbAttrs[j]).Value;
							// Only these exact strings count as empty, so for example "0.0" or "
							// 0" is accepted.
							if (str == "" || str == "0" || str == "0.00")
							{
								emptyFields = emptyFields + arrTbNames[j] + "为空\n";
							}
						}
					}
					isBidFile = true;
				}
				if (emptyFields != "")
				{
					if (isBidFile)
					{
						MessageBox.Show(emptyFields, "投标文件基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						MessageBox.Show(emptyFields, "招标文件基本信息检查", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					this.TopMost = false;
					return false;
				}
				this.TopMost = false;
				return true;
			}
			catch (System.Exception)
			{
				this.TopMost = false;
				return false;
			}
		}
		/// <summary>
		/// Reads the scoring settings under XiangMuInfo/BiaoShu and writes one row per problem into
		/// outTable. Returns false when any problem is found. A load or read exception becomes a
		/// single row and also returns false.
		/// </summary>
		public bool CheckBiaoShu(string strbiaoshufile, CzcTable.CzcTable outTable, ref int irow)
		{
			// The bounds are reset for each score node before they are read, so one node never
			// inherits another node's MinDF or MaxDF.
			double dMinDF = 0.0;
			double dMaxDF = 0.0;
			if (!File.Exists(strbiaoshufile))
			{
				// Every problem becomes one read-only row in outTable. Column 0 holds the 1-based
				// row number, and the table grows by 10 rows whenever irow reaches the end. irow
				// is passed by ref so that several files can append to the same table.
				if (irow >= outTable.RowCount)
				{
					outTable.SetRows(outTable.RowCount + 10);
				}
				outTable.SetCellString(0, irow, (irow + 1).ToString());
				outTable.SetCellString(1, irow, "");
				outTable.SetCellString(2, irow, "");
				outTable.SetCellString(3, irow, strbiaoshufile + "文件不存在，请检查！");
				outTable.SetCellReadOnly(0, irow, true);
				outTable.SetCellReadOnly(1, irow, true);
				outTable.SetCellReadOnly(2, irow, true);
				outTable.SetCellReadOnly(3, irow, true);
				irow++;
				return false;
			}
			// Setting XmlResolver to null keeps Load from fetching external resources named in the
			// file.
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			// arrNodes and arrNodeNames are parallel. pfmethod comes first, so strAllowZgys is
			// already set when xmgljg is checked later.
			string[] arrNodes = new string[]
			{
				"pfmethod",
				"zbfiletender",
				"zbfilecad",
				"xmgljg",
				"yjyqps"
			};
			string[] arrNodeNames = new string[]
			{
				"评分办法",
				"招标文件附件",
				"招标文件CAD附件",
				"项目管理机构",
				"业绩要求评审"
			};
			// These are fetched by index: 0 price, 1 technical, 2 management, 3 other.
			string[] arrTotals = new string[]
			{
				"PriceTotal",
				"TechTotal",
				"ManageTotal",
				"OtherTotal"
			};
			// These are matched by index: 0 adds to the technical sum, 1 to the management sum,
			// and 2 to the other sum. 3 adds its Zf to the economic sum, and 4 adds its MaxDF to
			// the other-economic sum.
			string[] arrScoreNodes = new string[]
			{
				"sgzzsjps",
				"xmgljgps",
				"qtps",
				"economicpbbf",
				"othereconomic"
			};
			string strPbbf = "";
			string strAllowZgys = "";
			string strTechPflx = "";
			string strValue = "";
			double dTechTotal = 0.0;
			double dManageTotal = 0.0;
			double dPriceTotal = 0.0;
			double dOtherTotal = 0.0;
			double dTechSum = 0.0;
			double dManageSum = 0.0;
			double dOtherSum = 0.0;
			double dOtherEconomicSum = 0.0;
			double dEconomicSum = 0.0;
			bool result = true;
			try
			{
				xmlDocument.Load(strbiaoshufile);
				// XiangMuInfo is looked for among the document's top-level nodes, by
				// case-insensitive local name.
				XmlNode xmlNode = xmlDocument.FirstChild;
				while (xmlNode != null && xmlNode.LocalName.ToLower() != "xiangmuinfo")
				{
					xmlNode = xmlNode.NextSibling;
				}
				if (xmlNode == null || xmlNode.LocalName.ToLower() != "xiangmuinfo")
				{
					if (irow >= outTable.RowCount)
					{
						outTable.SetRows(outTable.RowCount + 10);
					}
					outTable.SetCellString(0, irow, (irow + 1).ToString());
					outTable.SetCellString(1, irow, "");
					outTable.SetCellString(2, irow, "");
					outTable.SetCellString(3, irow, "没有发现XiangMuInfo节点！");
					outTable.SetCellReadOnly(0, irow, true);
					outTable.SetCellReadOnly(1, irow, true);
					outTable.SetCellReadOnly(2, irow, true);
					outTable.SetCellReadOnly(3, irow, true);
					irow++;
					return false;
				}
				// BiaoShu must be a direct child of XiangMuInfo.
				xmlNode = xmlNode.FirstChild;
				while (xmlNode != null && xmlNode.LocalName.ToLower() != "biaoshu")
				{
					xmlNode = xmlNode.NextSibling;
				}
				if (xmlNode == null || xmlNode.LocalName.ToLower() != "biaoshu")
				{
					if (irow >= outTable.RowCount)
					{
						outTable.SetRows(outTable.RowCount + 10);
					}
					outTable.SetCellString(0, irow, (irow + 1).ToString());
					outTable.SetCellString(1, irow, "");
					outTable.SetCellString(2, irow, "");
					outTable.SetCellString(3, irow, "没有发现BiaoShu节点！");
					outTable.SetCellReadOnly(0, irow, true);
					outTable.SetCellReadOnly(1, irow, true);
					outTable.SetCellReadOnly(2, irow, true);
					outTable.SetCellReadOnly(3, irow, true);
					irow++;
					return false;
				}
				if (xmlNode.HasChildNodes)
				{
					XmlNodeList childNodes = xmlNode.ChildNodes;
					for (int i = 0; i < arrNodes.GetLength(0); i++)
					{
						for (int j = 0; j < childNodes.Count; j++)
						{
							// When no child matches, xmlNode is left on the last child of BiaoShu.
							// The name test further down is what reports the node as missing.
							xmlNode = childNodes.Item(j);
							if (xmlNode.LocalName.ToLower() == arrNodes[i])
							{
								break;
							}
						}
						// Only pfmethod gets its content checked. The other required nodes are
						// only checked for presence.
						if (xmlNode.LocalName.ToLower() == "pfmethod")
						{
							if (xmlNode.HasChildNodes)
							{
								XmlNodeList pfChildNodes = xmlNode.ChildNodes;
								for (int k = 0; k < pfChildNodes.Count; k++)
								{
									XmlNode ndPbbf = pfChildNodes.Item(k);
									// Only PBBFSet children of pfmethod are examined. Other
									// children are skipped.
									if (ndPbbf.LocalName.ToLower() == "pbbfset")
									{
										if (ndPbbf.HasChildNodes)
										{
											strPbbf = "";
											strAllowZgys = "";
											strAllowZgys = "";
											strTechPflx = "";
											if (ndPbbf.Attributes.GetNamedItem("PBBF") != null)
											{
												strPbbf = ndPbbf.Attributes.GetNamedItem("PBBF").Value;
												if (strPbbf.Trim() == "0")
												{
													// When PBBF is "0", the method returns true at once.
													// No further score checks run, and no missing-node
													// rows are added for the nodes after pfmethod.
													return true;
												}
											}
											// IsAllowZGYS is kept for the later xmgljg presence
											// check, where only "1" makes that node required.
											if (ndPbbf.Attributes.GetNamedItem("IsAllowZGYS") != null)
											{
												strAllowZgys = ndPbbf.Attributes.GetNamedItem("IsAllowZGYS").Value;
											}
											if (ndPbbf.Attributes.GetNamedItem("TechPFLX") != null)
											{
												strTechPflx = ndPbbf.Attributes.GetNamedItem("TechPFLX").Value;
											}
											if (strPbbf.Trim() == "0" && strTechPflx.Trim() != "3")
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "最低投标价法");
												outTable.SetCellString(3, irow, "评标类型不正确");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												result = false;
											}
											else if (strPbbf.Trim() == "1" && strTechPflx.Trim() != "2" && strTechPflx.Trim() != "6")
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "综合评估法");
												outTable.SetCellString(3, irow, "评标类型不正确");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												result = false;
											}
											// GetDoubleValue fails only on an exception. Each
											// failure adds a generic error row and ends the method
											// with false.
											if (!this.GetDoubleValue(ndPbbf, arrTotals[0], ref dPriceTotal))
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "");
												outTable.SetCellString(2, irow, "");
												outTable.SetCellString(3, irow, "程序执行发生错误！");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												return false;
											}
											if (!this.GetDoubleValue(ndPbbf, arrTotals[1], ref dTechTotal))
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "");
												outTable.SetCellString(2, irow, "");
												outTable.SetCellString(3, irow, "程序执行发生错误！");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												return false;
											}
											if (!this.GetDoubleValue(ndPbbf, arrTotals[2], ref dManageTotal))
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "");
												outTable.SetCellString(2, irow, "");
												outTable.SetCellString(3, irow, "程序执行发生错误！");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												return false;
											}
											if (!this.GetDoubleValue(ndPbbf, arrTotals[3], ref dOtherTotal))
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "");
												outTable.SetCellString(2, irow, "");
												outTable.SetCellString(3, irow, "程序执行发生错误！");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												return false;
											}
											XmlNodeList scoreNodes = ndPbbf.ChildNodes;
											// Each direct child of PBBFSet is matched by lowercase
											// name against arrScoreNodes. Children with other
											// names are ignored.
											for (int l = 0; l < scoreNodes.Count; l++)
											{
												XmlNode ndScore = scoreNodes.Item(l);
												if (ndScore.LocalName.ToLower() == arrScoreNodes[0])
												{
													dMinDF = 0.0;
													dMaxDF = 0.0;
													if (ndScore.Attributes.GetNamedItem("MinDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MinDF").Value;
														// A failed parse leaves the bound at 0, which is
														// treated the same as an absent bound.
														double.TryParse(strValue, out dMinDF);
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														double.TryParse(strValue, out dMaxDF);
													}
                                                    // The min/max check is skipped when both bounds are
                                                    // 0, which is also the value for a missing or
                                                    // unparsable attribute. Otherwise MaxDF must be
                                                    // strictly greater than MinDF.
                                                    if (dMaxDF != 0 || dMinDF != 0)
													{
														if (dMaxDF <= dMinDF)
														{
															if (irow >= outTable.RowCount)
															{
																outTable.SetRows(outTable.RowCount + 10);
															}
															outTable.SetCellString(0, irow, (irow + 1).ToString());
															outTable.SetCellString(1, irow, "评标办法");
															outTable.SetCellString(2, irow, "施工组织设计评审");
															outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
															outTable.SetCellReadOnly(0, irow, true);
															outTable.SetCellReadOnly(1, irow, true);
															outTable.SetCellReadOnly(2, irow, true);
															outTable.SetCellReadOnly(3, irow, true);
															irow++;
															result = false;
														}
													}
													// With TechPFLX "6", the technical sum takes the FZ
													// of the first child graded "优" in each sgzzsjps
													// node. With TechPFLX "2", it takes that node's
													// MaxDF. Any other type adds nothing, so dTechTotal
													// must then be 0 to pass.
													if (strTechPflx.Trim() == "6")
													{
														if (ndScore.HasChildNodes)
														{
															XmlNode ndLevel;
															XmlNodeList levelNodes = ndScore.ChildNodes;
															for (int m = 0; m < levelNodes.Count; m++)
															{
																ndLevel = levelNodes.Item(m);
																if (ndLevel.Attributes.GetNamedItem("DJ") != null)
																{
																	strValue = ndLevel.Attributes.GetNamedItem("DJ").Value;
																	strValue = strValue.Trim();
																	if (strValue == "优")
																	{
																		if (ndLevel.Attributes.GetNamedItem("FZ") == null)
																		{
																			// A "优" child without FZ ends the search for that
																			// node and adds nothing.
																			break;
																		}
																		strValue = ndLevel.Attributes.GetNamedItem("FZ").Value;
																		strValue = strValue.Trim();
																		double dItem = 0.0;
																		if (strValue != "")
																		{
																			double.TryParse(strValue, out dItem);
																		}
																		dTechSum += dItem;
																		break;
																	}
																}
															}
														}
													}
													else if (strTechPflx.Trim() == "2" && ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														strValue = strValue.Trim();
														double dItem = 0.0;
														if (strValue != "")
														{
															double.TryParse(strValue, out dItem);
														}
														dTechSum += dItem;
													}
												}
												else if (ndScore.LocalName.ToLower() == arrScoreNodes[1])
												{
													dMinDF = 0.0;
													dMaxDF = 0.0;
													if (ndScore.Attributes.GetNamedItem("MinDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MinDF").Value;
														double.TryParse(strValue, out dMinDF);
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														double.TryParse(strValue, out dMaxDF);
													}
                                                    if (dMaxDF != 0 || dMinDF != 0)
													{
														if (dMaxDF <= dMinDF)
														{
															if (irow >= outTable.RowCount)
															{
																outTable.SetRows(outTable.RowCount + 10);
															}
															outTable.SetCellString(0, irow, (irow + 1).ToString());
															outTable.SetCellString(1, irow, "评标办法");
															outTable.SetCellString(2, irow, "项目管理机构评审");
															outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
															outTable.SetCellReadOnly(0, irow, true);
															outTable.SetCellReadOnly(1, irow, true);
															outTable.SetCellReadOnly(2, irow, true);
															outTable.SetCellReadOnly(3, irow, true);
															irow++;
															result = false;
														}
													}
													// The management sum takes MaxDF whatever TechPFLX
													// holds, unlike the technical sum.
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														strValue = strValue.Trim();
														double dItem = 0.0;
														if (strValue != "")
														{
															double.TryParse(strValue, out dItem);
														}
														dManageSum += dItem;
													}
												}
												else if (ndScore.LocalName.ToLower() == arrScoreNodes[2])
												{
													dMinDF = 0.0;
													dMaxDF = 0.0;
													if (ndScore.Attributes.GetNamedItem("MinDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MinDF").Value;
														double.TryParse(strValue, out dMinDF);
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														double.TryParse(strValue, out dMaxDF);
													}
                                                    if (dMaxDF != 0 || dMinDF != 0)
													{
														if (dMaxDF <= dMinDF)
														{
															if (irow >= outTable.RowCount)
															{
																outTable.SetRows(outTable.RowCount + 10);
															}
															outTable.SetCellString(0, irow, (irow + 1).ToString());
															outTable.SetCellString(1, irow, "评标办法");
															outTable.SetCellString(2, irow, "其它评审");
															outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
															outTable.SetCellReadOnly(0, irow, true);
															outTable.SetCellReadOnly(1, irow, true);
															outTable.SetCellReadOnly(2, irow, true);
															outTable.SetCellReadOnly(3, irow, true);
															irow++;
															result = false;
														}
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														strValue = strValue.Trim();
														double dItem = 0.0;
														if (strValue != "")
														{
															double.TryParse(strValue, out dItem);
														}
														dOtherSum += dItem;
													}
												}
												else if (ndScore.LocalName.ToLower() == arrScoreNodes[3])
												{
													// economicpbbf has no min/max check. It only adds
													// its Zf to the price sum.
													if (ndScore.Attributes.GetNamedItem("Zf") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("Zf").Value;
														strValue = strValue.Trim();
														double dItem = 0.0;
														if (strValue != "")
														{
															double.TryParse(strValue, out dItem);
														}
														dEconomicSum += dItem;
													}
												}
												else if (ndScore.LocalName.ToLower() == arrScoreNodes[4])
												{
													dMinDF = 0.0;
													dMaxDF = 0.0;
													if (ndScore.Attributes.GetNamedItem("MinDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MinDF").Value;
														double.TryParse(strValue, out dMinDF);
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														double.TryParse(strValue, out dMaxDF);
													}
                                                    if (dMaxDF != 0 || dMinDF != 0)
													{
														if (dMaxDF <= dMinDF)
														{
															if (irow >= outTable.RowCount)
															{
																outTable.SetRows(outTable.RowCount + 10);
															}
															outTable.SetCellString(0, irow, (irow + 1).ToString());
															outTable.SetCellString(1, irow, "评标办法");
															outTable.SetCellString(2, irow, "经济标合理性评分");
															outTable.SetCellString(3, irow, "最低得分大于等于最高得分");
															outTable.SetCellReadOnly(0, irow, true);
															outTable.SetCellReadOnly(1, irow, true);
															outTable.SetCellReadOnly(2, irow, true);
															outTable.SetCellReadOnly(3, irow, true);
															irow++;
															result = false;
														}
													}
													if (ndScore.Attributes.GetNamedItem("MaxDF") != null)
													{
														strValue = ndScore.Attributes.GetNamedItem("MaxDF").Value;
														strValue = strValue.Trim();
														double dItem = 0.0;
														if (strValue != "")
														{
															double.TryParse(strValue, out dItem);
														}
														dOtherEconomicSum += dItem;
													}
												}
											}
											// Each declared total must equal the sum of its item
											// maxima within 0.01. For example, TechTotal 30 passes
											// against items of 20 and 10.
											if (Math.Abs(dTechTotal - dTechSum) > 0.01)
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "施工组织设计");
												outTable.SetCellString(3, irow, "打分区间无效");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												result = false;
											}
											if (Math.Abs(dManageTotal - dManageSum) > 0.01)
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "项目管理机构总分");
												outTable.SetCellString(3, irow, "打分区间无效");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												irow++;
												result = false;
											}
											if (Math.Abs(dOtherTotal - dOtherSum) > 0.01)
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "其它评分因素总分");
												outTable.SetCellString(3, irow, "打分区间无效");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												result = false;
												irow++;
											}
											// The price total is checked against the economicpbbf
											// Zf values plus the othereconomic MaxDF values. For
											// example, PriceTotal 55 passes with Zf 50 and MaxDF
											// 5.
											double dPriceSum = dEconomicSum + dOtherEconomicSum;
											if (Math.Abs(dPriceTotal - dPriceSum) > 0.01)
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "投标报价总分");
												outTable.SetCellString(3, irow, "打分区间无效");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												result = false;
												irow++;
											}
											// The four totals must add up to 100 within 0.01. For
											// example, 30 + 10 + 5 + 55 = 100 passes, and 30 + 10
											// + 5 + 50 = 95 is reported.
											double dTotal = dTechTotal + dManageTotal + dOtherTotal + dPriceTotal;
											if (Math.Abs(dTotal - 100.0) > 0.01)
											{
												if (irow >= outTable.RowCount)
												{
													outTable.SetRows(outTable.RowCount + 10);
												}
												outTable.SetCellString(0, irow, (irow + 1).ToString());
												outTable.SetCellString(1, irow, "评标办法");
												outTable.SetCellString(2, irow, "总分");
												outTable.SetCellString(3, irow, "施工组织设计总分 + 项目管理机构总分 +投标报价总分 + 其他评分因素总分 必须等于100分");
												outTable.SetCellReadOnly(0, irow, true);
												outTable.SetCellReadOnly(1, irow, true);
												outTable.SetCellReadOnly(2, irow, true);
												outTable.SetCellReadOnly(3, irow, true);
												result = false;
												irow++;
											}
											// Only the first non-empty PBBFSet is evaluated. An
											// empty one is reported and also ends the scan.
											break;
										}
										// Reached when PBBFSet has no children. The row is added
										// and the PBBFSet scan ends.
										if (irow >= outTable.RowCount)
										{
											outTable.SetRows(outTable.RowCount + 10);
										}
										outTable.SetCellString(0, irow, (irow + 1).ToString());
										outTable.SetCellString(1, irow, "评标办法");
										outTable.SetCellString(2, irow, "PBBFSet");
										outTable.SetCellString(3, irow, "节点为空");
										outTable.SetCellReadOnly(0, irow, true);
										outTable.SetCellReadOnly(1, irow, true);
										outTable.SetCellReadOnly(2, irow, true);
										outTable.SetCellReadOnly(3, irow, true);
										result = false;
										irow++;
										break;
									}
								}
							}
							else
							{
								// pfmethod was found but has no children. Column 2 of this row is
								// not written.
								if (irow >= outTable.RowCount)
								{
									outTable.SetRows(outTable.RowCount + 10);
								}
								outTable.SetCellString(0, irow, (irow + 1).ToString());
								outTable.SetCellString(1, irow, "评标办法(PFMethod)");
								outTable.SetCellString(3, irow, "节点为空");
								outTable.SetCellReadOnly(0, irow, true);
								outTable.SetCellReadOnly(1, irow, true);
								outTable.SetCellReadOnly(2, irow, true);
								outTable.SetCellReadOnly(3, irow, true);
								result = false;
								irow++;
							}
						}
						// A required node is missing when the scan ended on a node with another
						// name. xmgljg counts as missing only when IsAllowZGYS is "1".
						if (xmlNode.LocalName.ToLower() != arrNodes[i])
						{
							if (arrNodes[i] == "xmgljg" && strAllowZgys.Trim() == "1")
							{
								if (irow >= outTable.RowCount)
								{
									outTable.SetRows(outTable.RowCount + 10);
								}
								outTable.SetCellString(0, irow, (irow + 1).ToString());
								outTable.SetCellString(1, irow, "评标办法");
								outTable.SetCellString(2, irow, arrNodeNames[i] + "(" + arrNodes[i] + ")");
								outTable.SetCellString(3, irow, "没有找到节点");
								outTable.SetCellReadOnly(0, irow, true);
								outTable.SetCellReadOnly(1, irow, true);
								outTable.SetCellReadOnly(2, irow, true);
								outTable.SetCellReadOnly(3, irow, true);
								result = false;
								irow++;
							}
							else if (arrNodes[i] != "xmgljg")
							{
								if (irow >= outTable.RowCount)
								{
									outTable.SetRows(outTable.RowCount + 10);
								}
								outTable.SetCellString(0, irow, (irow + 1).ToString());
								outTable.SetCellString(1, irow, "评标办法");
								outTable.SetCellString(2, irow, arrNodeNames[i] + "(" + arrNodes[i] + ")");
								outTable.SetCellString(3, irow, "没有找到节点");
								outTable.SetCellReadOnly(0, irow, true);
								outTable.SetCellReadOnly(1, irow, true);
								outTable.SetCellReadOnly(2, irow, true);
								outTable.SetCellReadOnly(3, irow, true);
								result = false;
								irow++;
							}
						}
					}
				}
				else
				{
					// An empty BiaoShu gives a single row. None of the required child nodes are
					// then checked.
					if (irow >= outTable.RowCount)
					{
						outTable.SetRows(outTable.RowCount + 10);
					}
					outTable.SetCellString(0, irow, (irow + 1).ToString());
					outTable.SetCellString(1, irow, "评标办法");
					outTable.SetCellString(2, irow, "标书(BiaoShu)");
					outTable.SetCellString(3, irow, "节点为空");
					outTable.SetCellReadOnly(0, irow, true);
					outTable.SetCellReadOnly(1, irow, true);
					outTable.SetCellReadOnly(2, irow, true);
					outTable.SetCellReadOnly(3, irow, true);
					result = false;
					irow++;
				}
				return result;
			}
			catch (System.Exception)
			{
				// Any exception, including a load failure, adds one row with a read error and
				// returns false. irow still advances, so later files append below it.
				if (irow >= outTable.RowCount)
				{
					outTable.SetRows(outTable.RowCount + 10);
				}
				outTable.SetCellString(0, irow, (irow + 1).ToString());
				outTable.SetCellString(1, irow, "");
				outTable.SetCellString(2, irow, "");
				outTable.SetCellString(3, irow, "读取技术标文件发生错误！");
				outTable.SetCellReadOnly(0, irow, true);
				outTable.SetCellReadOnly(1, irow, true);
				outTable.SetCellReadOnly(2, irow, true);
				outTable.SetCellReadOnly(3, irow, true);
				irow++;
				return false;
			}
		}
		/// <summary>
		/// A missing attribute, a blank value or an unparsable number all give 0 and still return
		/// true. false comes only from an exception while reading the node. TryParse uses the
		/// current culture.
		/// </summary>
		private bool GetDoubleValue(XmlNode ndmx, string stritem, ref double dtemp)
		{
			try
			{
				string str = "";
				// dtemp is reset before anything else, so a value held by the caller never
				// survives a missing or blank attribute.
				dtemp = 0.0;
				if (ndmx.Attributes.GetNamedItem(stritem) != null)
				{
					str = ndmx.Attributes.GetNamedItem(stritem).Value;
					str = str.Trim();
					dtemp = 0.0;
					if (str != "")
					{
						double.TryParse(str, out dtemp);
					}
				}
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog that Fhjc, ShowWaring or CheckZb
			// opened.
			base.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Copies the loaded report to a .txt path chosen by the user and opens the copy in
		/// Notepad. Errors from the copy or from starting Notepad are shown and logged, and the
		/// dialog stays open.
		/// </summary>
		private void btnout_Click(object sender, EventArgs e)
		{
			string fileName = "";
			try
			{
				this.saveDlg.Filter = "Text Document(*.txt)|*.txt";
				this.saveDlg.DefaultExt = "txt";
				// The .txt suffix is added to the default name before the dialog opens.
				if (!this.saveDlg.FileName.EndsWith(".txt", StringComparison.CurrentCultureIgnoreCase))
				{
					this.saveDlg.FileName += ".txt";
				}
				if (this.saveDlg.ShowDialog() == DialogResult.OK)
				{
					fileName = this.saveDlg.FileName;
					try
					{
						// The report is copied only when the chosen path differs from it, which
						// avoids copying a file onto itself. The copy overwrites any existing
						// file.
						if (fileName != this.strReport)
						{
							File.Copy(this.strReport, fileName, true);
						}
						// Notepad is started even when the chosen path is the report itself, in
						// which case the original file is opened.
						System.Diagnostics.Process.Start("notepad.exe", fileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show("输出文件发生错误：" + ex.Message + "！", "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Log.WriteLog(LogType.Error, ex.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("输出文件发生错误！" + ex.ToString(), "招标文件检查", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Log.WriteLog(LogType.Error, ex.ToString());
			}
		}
		/// <summary>
		/// Disposes the designer container when disposing, then lets the base form release its
		/// handle and controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Lays out the grid docked to fill panel2, with a bottom panel holding the progress bar
		/// and the two buttons and a splitter between them. btnOK starts disabled and is the
		/// AcceptButton, so Enter closes the dialog only once it is enabled. The form is a fixed
		/// dialog, centred on screen and kept out of the taskbar.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCheck));
			this.panel2 = new System.Windows.Forms.Panel();
			this.cellErr = new AxCELL50Lib.AxCell();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnout = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnOK = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.saveDlg = new System.Windows.Forms.SaveFileDialog();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cellErr)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cellErr);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(901, 515);
			this.panel2.TabIndex = 11;
			// 
			// cellErr
			// 
			this.cellErr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cellErr.Enabled = true;
			this.cellErr.Location = new System.Drawing.Point(0, 0);
			this.cellErr.Name = "cellErr";
			this.cellErr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cellErr.OcxState")));
			this.cellErr.Size = new System.Drawing.Size(901, 515);
			this.cellErr.TabIndex = 7;
			// 
			// panel3
			// 
			this.panel3.AutoSize = false;
			this.panel3.Controls.Add(this.btnout);
			this.panel3.Controls.Add(this.progressBar1);
			this.panel3.Controls.Add(this.btnOK);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 517);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(901, 49);
			this.panel3.TabIndex = 12;
			// 
			// btnout
			// 
			this.btnout.Location = new System.Drawing.Point(784, 11);
			this.btnout.Name = "btnout";
			this.btnout.Size = new System.Drawing.Size(96, 29);
			this.btnout.TabIndex = 14;
			this.btnout.Text = "导    出";
			this.btnout.UseVisualStyleBackColor = true;
			this.btnout.Click += new System.EventHandler(this.btnout_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 21);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(562, 16);
			this.progressBar1.TabIndex = 13;
			this.progressBar1.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(666, 11);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(95, 29);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "确    定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 515);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(901, 2);
			this.splitter1.TabIndex = 13;
			this.splitter1.TabStop = false;
			// 
			// frmCheck
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(901, 566);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheck";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cellErr)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
