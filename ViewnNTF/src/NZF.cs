/*
 * Opens a tender package and shows it as a two-tab preview: a grid of label/value rows built from
 * the package's PBZB.xml, and a file browser rooted at a per-package preview folder. OpenNzf picks
 * the document label from the extension and creates a fresh folder under StartupPath\Preview. It
 * hands the package to ViewBH.ParserNZF.ParserNZBFile, then calls PreViewsovleZBFile, which reads
 * PBZB.xml from that folder in one forward pass. That pass renames or moves files inside the
 * folder, writes embedded content to disk and appends grid rows in document order. Selecting a
 * file in the browser then routes it to a PDF view, a CAD view or the shell. The CellPainting
 * handler owner-draws the grid's row headers and its column header row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Security.Cryptography;

using ZTBCommonLib;

namespace ViewnNTF {
	public class NZF : Form {
		
		/// <summary>
		/// Created on the first PDF selection and reused for every later one, so only one PDF
		/// instance exists per form.
		/// </summary>
		private PDF pdfpform = null;

		/// <summary>
		/// Designer container, released in Dispose(bool).
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabControl ZBFileMainTB;
		private System.Windows.Forms.TabPage FileLvTB;
		private System.Windows.Forms.DataGridViewEx XinXiTable;
		private System.Windows.Forms.TabPage ZBPDFTB;
		private LCFileBrowser.FileBrowser FBrowser;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

		/// <summary>
		/// Label prefix used for message and delete-dialog titles; OpenNzf overwrites it on each
		/// call.
		/// </summary>
		private string strZDType="招标文件";
		/// <summary>
		/// Scratch value shared by every attribute loop in PreViewsovleZBFile; each attribute's raw
		/// value is copied here and passed by ref to FileImage.GetXmlValue before it is matched or
		/// shown.
		/// </summary>
		private string strTempValue = "";

		/// <summary>
		/// Must run after InitializeComponent because the controls are created there. It overrides
		/// several designer values: the browser's left pane and top-right area become visible, and
		/// the header height changes from 25 to 30.
		/// </summary>
		public NZF() {
			InitializeComponent();
			FBrowser.SubmitVisible = false;
			FBrowser.Dock = DockStyle.Fill;
			FBrowser.LeftVisible = true;
			FBrowser.RightTopVisible = true;
			FBrowser.NorthVisible = false;
			FBrowser.AddFilesVisible = false;
			FBrowser.NewDirectoryVisible = false;
			XinXiTable.GridColor = Color.FromArgb(212, 217, 223);
			XinXiTable.ColumnHeadersHeight = 30;
		}

		/// <summary>
		/// Returns false only for a null or empty path, and true in every other case, even when
		/// PBZB.xml is missing or parsing throws. Callers cannot use the result to detect a bad
		/// package.
		/// </summary>
		public bool OpenNzf(string strnzffile)
		{
			if (string.IsNullOrEmpty(strnzffile))
				return false;
			// The extension test is case-insensitive: ".NZF" and ".nzf" both select the tender
			// label, and any other extension selects the answer-document label.
			if (Path.GetExtension(strnzffile).ToLower() == ".nzf")
				strZDType = "招标文件";
			else
				strZDType = "答疑文件";

			// The folder name is the package's file name without its extension, so packages with
			// the same name would share a folder without the check below.
			string strpreviewpath =Application.StartupPath+"\\Preview\\"+ Path.GetFileNameWithoutExtension(strnzffile);
			if (Directory.Exists(strpreviewpath))
			{
				// If the folder exists, 14 timestamp digits are appended with no separator, so
				// "abc" becomes "abc" followed by yyyyMMddHHmmss. The folder is tested only once,
				// and the suffixed name is not checked again.
				strpreviewpath +=DateTime.Now.ToString("yyyyMMddHHmmss");

			}
			string pathReview = strpreviewpath;

			// Collapses a doubled backslash into one, such as the one produced when StartupPath
			// itself ends in a backslash.
			pathReview = pathReview.Replace("\\\\", "\\");
			// The next step reads PBZB.xml and the extracted files from pathReview, so this call
			// has to leave them there before the XML is read.
			ViewBH.ParserNZF.ParserNZBFile(strnzffile, pathReview, ref BHMainForm.PreviewFileInfo);

			string xmlfile = pathReview + "\\PBZB.xml";
			// The empty catch hides any exception from parsing or striping. The browser root and
			// the title below are set in either case.
			try
			{
				PreViewsovleZBFile(pathReview, xmlfile, strZDType);
				System.Drawing.Color cellcolor1 = Color.White;
				System.Drawing.Color cellcolor2 = Color.FromArgb(229, 242, 248);

				// Stripes the data cells once after loading: even-indexed rows are white and odd
				// ones light blue. Row 0 is white, row 1 blue, row 2 white. Rows added later do
				// not get these colors.
				foreach (DataGridViewRow dr in XinXiTable.Rows)
				{
					System.Drawing.Color curcellcolor = dr.DefaultCellStyle.BackColor;
					if (dr.Index% 2 == 0)
						curcellcolor = cellcolor1;
					else
						curcellcolor = cellcolor2;
					foreach (DataGridViewCell c in dr.Cells)
					{
						c.Style.BackColor = curcellcolor;
					}
				}
			}
			catch { }
			
			// The browser is rooted at the final folder, including any timestamp suffix, so the
			// files PreViewsovleZBFile renamed or moved are what the user sees.
			FBrowser.RootDirectory = pathReview;
			this.Text = strnzffile;
			return true;
		}
        /// <summary>
        /// Streams the XML with XmlTextReader and dispatches on each element's local name, compared
        /// case-insensitively: ZBFile, CNS, CADMuLu, CADFile, XiangMuInfo and BiaoShu. Unrecognized
        /// elements and attributes are skipped. Grid rows appear in the order the attributes occur
        /// in the file. Returns false only when the XML file is absent, after showing a message.
        /// </summary>
        private bool PreViewsovleZBFile(string previewpath, string zbfile, string strZDType)
		{
            if (!File.Exists(zbfile))
			{
				MessageBox.Show("导入的招标文件缺少xml文件");
				return false;
			}
			// Clearing first keeps a second OpenNzf call on the same form from stacking rows onto
			// the previous package's rows.
			XinXiTable.Rows.Clear();
			string strpath = previewpath+"\\";
			string strtitle = strZDType + "预览";
            XmlTextReader reader = new XmlTextReader(zbfile);
			// With no resolver, the reader does not fetch external DTDs or entities that the XML
			// references.
			reader.XmlResolver = null;
			int i = 0;
			// Holds the folder made by the most recent CADMuLu element, and later CADFile elements
			// are placed in it. Element order therefore matters: a CADFile before any CADMuLu is
			// skipped. The value is never reset, so every later CADFile lands in the last CADMuLu
			// folder.
			string nowPath = null;
			try
			{
				while (reader.Read())
				{
					XmlNodeType nType = reader.NodeType;
					if (nType == XmlNodeType.Element)
					{
						if (reader.LocalName.Equals("ZBFile", StringComparison.CurrentCultureIgnoreCase))
						{
							if (reader.HasAttributes)
							{
								NodeInfo nodeinfo = new NodeInfo();
								// The attribute count is read once. MoveToAttribute moves the
								// reader onto each attribute in turn, and the next Read in the
								// outer loop continues from there.
								i = reader.AttributeCount;
								for (int ii = 0; ii < i; ii++)
								{
									reader.MoveToAttribute(ii);
                                    strTempValue = reader.Value; FileImage.GetXmlValue( ref strTempValue,false);
									if (reader.LocalName.Equals("Xh", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.FileXh = strTempValue;
									}
									else if (reader.LocalName.Equals("FileName", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.FileName = strTempValue;
									}
									else if (reader.LocalName.Equals("FileLx", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.FileLx =DataTypeConvert.ConvertToInt(strTempValue);

									}
									else if (reader.LocalName.Equals("TenderLx", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.TenderLx =DataTypeConvert.ConvertToInt(strTempValue);

									}
									else if (reader.LocalName.Equals("TenderName", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.TenderName = strTempValue;
									}
								}
								// Entries with TenderLx 9, or with no TenderName, are left
								// untouched.
								if (9 != nodeinfo.TenderLx && !string.IsNullOrEmpty(nodeinfo.TenderName))
								{
									if (string.IsNullOrEmpty(nodeinfo.FileName))
									{
										nodeinfo.FileName = nodeinfo.TenderName;
									}
									// Both names are cut to their last path segment, so directory
									// parts in the XML cannot place files outside the preview
									// folder's top level.
									nodeinfo.FileName = Path.GetFileName(nodeinfo.FileName);
									nodeinfo.TenderName = Path.GetFileName(nodeinfo.TenderName);
									if (!nodeinfo.FileName.Equals(nodeinfo.TenderName))
									{
										// This acts as a rename inside the preview folder: the
										// file is copied only when the target name is free and the
										// source exists, and the source is then deleted. If the
										// target already exists, nothing is copied or deleted.
										if (!File.Exists(strpath + nodeinfo.FileName) && File.Exists(strpath + nodeinfo.TenderName))
										{
											System.IO.File.Copy(strpath + nodeinfo.TenderName, strpath + nodeinfo.FileName, true);
											nodeinfo.FilePathName = strpath + nodeinfo.FileName;
											FileImage.DelFileOrFolder(true, strpath + nodeinfo.TenderName, null, strtitle, false);
										}
									}
								}
							}
						}
						else if (reader.LocalName.Equals("CNS", StringComparison.CurrentCultureIgnoreCase))
						{
							//承诺书
							if (reader.HasAttributes)
							{
								NodeInfo nodeinfo = new NodeInfo();
								// GetAttribute with an empty namespace reads plain unprefixed
								// attributes. A missing NO yields null, which concatenates as
								// empty text, giving "承诺书.pdf".
								nodeinfo.FileXh = reader.GetAttribute("NO", "");
								nodeinfo.FileName = reader.GetAttribute("CNSFileName", "");
								nodeinfo.FileLx = 1;
								// A missing name, or one that is only backslashes and spaces,
								// falls back to a generated name; NO="2" gives "承诺书2.pdf".
								// Otherwise only the last path segment is kept.
								if (string.IsNullOrEmpty(nodeinfo.FileName))
								{
									nodeinfo.FileName += "承诺书" + nodeinfo.FileXh + ".pdf";
								}
								else
								{
									nodeinfo.FileName = nodeinfo.FileName.Trim(new char[] { '\\' });
									nodeinfo.FileName = nodeinfo.FileName.Trim();
									if (string.IsNullOrEmpty(nodeinfo.FileName))
									{
										nodeinfo.FileName += "承诺书" + nodeinfo.FileXh + ".pdf";
									}
									else
									{
										nodeinfo.FileName = Path.GetFileName(nodeinfo.FileName);
									}
								}
								string folder = strpath + "承诺书";
								// The commitment-letter files all go into one "承诺书" subfolder of
								// the preview folder, made here before any content is written.
								FileImage.GetDir(folder, true);
								string cnsfilename = folder + "\\" + nodeinfo.FileName;
								nodeinfo.FilePathName = cnsfilename;
								// The content comes either from a CNSContent attribute or from a
								// CNSContent child element. The attribute is preferred when it is
								// non-empty.
								string strValue=reader.GetAttribute("CNSContent", "");
                                if (string.IsNullOrEmpty(strValue))
                                {
                                    // These extra reads advance the same reader that drives the
                                    // main loop. The second read steps past one unnamed node, such
                                    // as whitespace, between the CNS start tag and the child. If
                                    // the next node is not CNSContent, no file is written.
                                    reader.Read();
                                    if (string.IsNullOrEmpty(reader.LocalName))
                                    {
                                        reader.Read();
                                    }
                                    if (reader.LocalName.Equals("CNSContent", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        FileImage.ParseXmlBase64(reader, "CNSContent", cnsfilename, strtitle);
                                    }
                                }
                                else
                                {
                                    // The attribute text is handed to
                                    // FileImage.ParseXmlBase64ByString together with the target
                                    // path and the dialog title.
                                    FileImage.ParseXmlBase64ByString(strValue, cnsfilename, strtitle);
                                }
							}
						}
						else if (reader.LocalName.Equals("CADMuLu", StringComparison.CurrentCultureIgnoreCase))
						{
							//CAD设计图纸目录
							if (reader.HasAttributes)
							{
								NodeInfo nodeinfo = new NodeInfo();
								nodeinfo.FileXh = reader.GetAttribute("Xh", "");
								nodeinfo.FileName = reader.GetAttribute("MuLuName", "");
								if (string.IsNullOrEmpty(nodeinfo.FileName))
								{
									// With no usable MuLuName, the folder is "设计图纸" followed by
									// the Xh value, for example "设计图纸1" for Xh="1".
									nodeinfo.FileName = "设计图纸" + nodeinfo.FileXh;
								}
								else
								{
									nodeinfo.FileName = nodeinfo.FileName.Trim(new char[] { '\\' });
									nodeinfo.FileName = nodeinfo.FileName.Trim();
									if (string.IsNullOrEmpty(nodeinfo.FileName))
									{
										nodeinfo.FileName = "设计图纸" + nodeinfo.FileXh;
									}
									else
									{
										nodeinfo.FileName = Path.GetFileName(nodeinfo.FileName);
									}
								}
								// The folder is created now, so it exists even if no CADFile
								// follows, and nowPath keeps it for the CADFile branch.
								nowPath = strpath+  nodeinfo.FileName;
								FileImage.GetDir(nowPath, true);
							}
						}
						else if (reader.LocalName.Equals("CADFile", StringComparison.CurrentCultureIgnoreCase))
						{
							//CAD设计图纸
							if (reader.HasAttributes)
							{
								// FileLx 2 and TenderLx 3 are fixed defaults here, not read from
								// the XML.
								NodeInfo nodeinfo = new NodeInfo();
								//CAD设计图纸文件
								nodeinfo.FileLx = 2;
								nodeinfo.TenderLx = 3;
								i = reader.AttributeCount;
								for (int ii = 0; ii < i; ii++)
								{
									reader.MoveToAttribute(ii);
                                    strTempValue = reader.Value; FileImage.GetXmlValue( ref strTempValue,false);
									if (reader.LocalName.Equals("NO", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.FileXh = strTempValue;
									}
									else if (reader.LocalName.Equals("CADFileName", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.FileName = strTempValue;
									}
									else if (reader.LocalName.Equals("CADTenderName", StringComparison.CurrentCultureIgnoreCase))
									{
										nodeinfo.TenderName = strTempValue;
									}
								}
								// Needs both an open CADMuLu folder and a CADTenderName.
								// CADFileName falls back to the tender name.
								if (!string.IsNullOrEmpty(nowPath) && !string.IsNullOrEmpty(nodeinfo.TenderName))
								{
									if (string.IsNullOrEmpty(nodeinfo.FileName))
									{
										nodeinfo.FileName = nodeinfo.TenderName;
									}
									string subpath =nowPath +"\\";
									nodeinfo.FileName = Path.GetFileName(nodeinfo.FileName);
									nodeinfo.TenderName = Path.GetFileName(nodeinfo.TenderName);
									// The source is looked up in the preview folder's top level,
									// and the target goes into the current CADMuLu subfolder. The
									// file is moved only when the target is absent and the source
									// exists. No name-equality check is needed because the folders
									// differ.
									if (!File.Exists(subpath + nodeinfo.FileName) && File.Exists(strpath + nodeinfo.TenderName))
                                    {
										System.IO.File.Copy(strpath + nodeinfo.TenderName, subpath + nodeinfo.FileName, true);
										nodeinfo.FilePathName = subpath + nodeinfo.FileName;
                                        FileImage.DelFileOrFolder(true, strpath + nodeinfo.TenderName, null, strtitle, false);
									}
								}
							}
						}
						else if (reader.LocalName.Equals("XiangMuInfo", StringComparison.CurrentCultureIgnoreCase))
						{
							//工程信息
							if (reader.HasAttributes)
							{
								// Each recognized project-info attribute adds one label/value row,
								// and unknown attribute names add nothing.
								i = reader.AttributeCount;
								for (int ii = 0; ii < i; ii++)
								{
									reader.MoveToAttribute(ii);
                                    strTempValue = reader.Value; FileImage.GetXmlValue( ref strTempValue,false);
									if (reader.LocalName.Equals("BiaoDuanBM", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "标段编号", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("BiaoDuanMC", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "标段名称", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("ZhaoBiaoDL", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "招标代理", strTempValue };
										XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("JianSheDW", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "建设单位", strTempValue };
										XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("MachineKey", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "生成电脑上的网卡Mac地址", strTempValue };
										XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("Version", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "标准版本号", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("CreateStartTime", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "工程创建时间", strTempValue };
										XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("CreateEndTime", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "工程生成结束时间", strTempValue };
										XinXiTable.Rows.Add(row);
										
									}
								}
							}
						}
						else if (reader.LocalName.Equals("BiaoShu", StringComparison.CurrentCultureIgnoreCase))
						{
							if (reader.HasAttributes)
							{
								// Bid-section attributes are turned into display rows. Most flags
								// show "是" only for the exact value "1", and anything else,
								// including an empty value, shows "否". Money values get a "￥"
								// prefix, durations get "天" and the decryption limit gets "分钟".
								i = reader.AttributeCount;
								for (int ii = 0; ii < i; ii++)
								{
									
									reader.MoveToAttribute(ii);
                                    strTempValue = reader.Value; FileImage.GetXmlValue( ref strTempValue,false);
									if (reader.LocalName.Equals("Jhgq", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "计划工期", strTempValue + "天" };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("Zlyq", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "质量要求", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("IsAllowLHT", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1"==strTempValue)
										{
											string[] row = new string[] { "是否允许联合体投标", "是" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否允许联合体投标", "否" };
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("XianJia", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "最高投标限价（招标控制价）（元）", "￥" +strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("ZBFileDate", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "招标文件发售日期", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("IsWeiTuo", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "保证金是否委托交易中心收取", "是" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "保证金是否委托交易中心收取", "否" };
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("BZJMoney", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "需要交纳的保证金（元）", "￥" +strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("BZJAllowJiaoNa", StringComparison.CurrentCultureIgnoreCase))
									{
										// Decodes a bit set of allowed deposit payment methods,
										// from the highest bit to the lowest. For 5: the first bit
										// found is 2 (bank draft) and 4 is subtracted, leaving 1;
										// then bit 0 (cash) is found and 1 is subtracted, leaving
										// 0. After the trailing comma is trimmed, the text is
										// "银行汇票，现金".
										string strtype = string.Empty;
										int jiaonatype =DataTypeConvert.ConvertToInt(strTempValue);
										while (true)
										{
                                            int k = 0;
											// Finds the smallest k with value < 2^k. Subtracting 1
											// gives the highest set bit; for 5, the loop stops at
											// k=3 and the bit is 2.
											for (k = 0; ; k++)
											{
												if (jiaonatype < Math.Pow(2,k))
													break;
											}
											// For a value of 0 or less, k becomes -1. Nothing is
											// appended, (int)Math.Pow(2,-1) is 0 and the loop
											// exits on the next test, so the row shows an empty
											// method list.
											k -= 1;
											if (k >= 0)
											{
												switch (k)
												{
													case 0://现金
														strtype += "现金，";
														break;
													case 1://银行本票
														strtype += "银行本票，";
														break;
													case 2://银行汇票
														strtype += "银行汇票，";
														break;
													case 3://转帐支票
														strtype += "转帐支票，";
														break;
													case 4://电汇
														strtype += "电汇，";
														break;
													case 5://保函
														strtype += "保函，";
														break;
													case 6://其他
														strtype += "其他";
														break;
													default:
														break;
												}
											}
											// Bits above 6 match no case and add no text, but they
											// are still subtracted, so the remaining lower bits
											// still decode.
											jiaonatype -= (int)Math.Pow(2,k);
											if (jiaonatype <= 0)
												break;
										}
										if (!string.IsNullOrEmpty(strtype))
										{
											// Trims only the full-width comma, which removes the
											// separator left after the last method.
											strtype = strtype.Trim(new char[] { '，' });
										}
										string[] row = new string[] { "保证金交纳的方式", strtype };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("KaiBiaoDate", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "开标时间", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("DaYiDate", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "答疑时间", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("DYEndDate", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "答疑结束时间",strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("HeTongWenBen", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "采用的合同范本格式", "示范文本" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "采用的合同范本格式", "自拟文本" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("BZR", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "编制人姓名", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("BZR_ZhiCheng", StringComparison.CurrentCultureIgnoreCase))
									{
										// Parallel arrays: the code at index k maps to the title
										// at index k. The loop bound of 20 must equal both array
										// lengths. A code not in the list adds no row at all.
										string[] zhichengkey={"101","102","103","104","201","202","203","301","302","401","402","501","502","601","602","701","702","703","801","901"};
										string[] zhicengvalue={"高级工程师","工程师","助理工程师","技术员","高级经济师","经济师","助理经济师","总工程师","副总工程师","教授","副教授","高级建筑师","建筑师","高级讲师","讲师","高级会计师","会计师","助理会计师","高级工艺美术师","高级审计师"};
										for (int k = 0; k < 20; k++)
										{
											if (zhichengkey[k] == strTempValue)
											{
												string[] row = new string[] { "编制人职称", zhicengvalue[k] };
                                                XinXiTable.Rows.Add(row);
												break;
											}
										}
									}
									else if (reader.LocalName.Equals("BZR_ZhuCeZiGe", StringComparison.CurrentCultureIgnoreCase))
									{
										// Only "00", "01" and "02" produce a row; any other value
										// shows nothing for this field.
										if (strTempValue == "00")
										{
											string[] row = new string[] { "编制人注册资格", "无职称" };
                                            XinXiTable.Rows.Add(row);
										}
										else if (strTempValue == "01")
										{
											string[] row = new string[] { "编制人注册资格", "注册造价师" };
                                            XinXiTable.Rows.Add(row);
										}
										else if (strTempValue == "02")
										{
											string[] row = new string[] { "编制人注册资格", "造价员" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("BZR_ShangGangZheng", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "编制人上岗证号", strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("ZBFile_fee", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "招标文件费用（元）","￥"+ strTempValue };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("JieMiEnd_Minute", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "解密截止时间", strTempValue + "分钟" };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("IsZhengFuTouZi", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否政府投资", "是" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否政府投资", "否" };
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("IsAllZhengFuTouzi", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否本市县各级政府投资项目", "是"};
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否市和区（县）财政投资项目", "否"};
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("IsUseYCPingBiao", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否使用远程评标", "是" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否使用远程评标", "否" };
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("TouBiaoYouXiao", StringComparison.CurrentCultureIgnoreCase))
									{
										string[] row = new string[] { "投标有效期", strTempValue + "天" };
                                        XinXiTable.Rows.Add(row);
									}
									else if (reader.LocalName.Equals("IsNeedPMDB", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否需要项目负责人答辩", "是" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否需要项目负责人答辩", "否" };
                                            XinXiTable.Rows.Add(row);
										}
										
									}
									else if (reader.LocalName.Equals("DaoChangType", StringComparison.CurrentCultureIgnoreCase))
									{
										// An empty or all-whitespace value becomes -1 (no
										// attendance needed) and 1 means a legal representative
										// must attend. Any other value is shown as an authorized
										// person attending.
										int daochangType = 0;
										if (string.IsNullOrEmpty(strTempValue))
										{
											daochangType = -1;
										}
										else
										{
											string strcurvalue = strTempValue.Trim();
											if (string.IsNullOrEmpty(strcurvalue))
											{
												daochangType = -1;
											}
											else
											{
												daochangType = DataTypeConvert.ConvertToInt(strcurvalue);
											}
										}
										if (1 == daochangType)
										{
											string[] row = new string[] { "需要人员到场类型", "需要法人到场" };
                                            XinXiTable.Rows.Add(row);
										}
										else if (-1 == daochangType)
										{
											string[] row = new string[] { "需要人员到场类型", "不需要人员到场" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "需要人员到场类型", "需要授权人到场" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("Backup2", StringComparison.CurrentCultureIgnoreCase))
									{
										// Only the values "1" to "4" produce a funding-source row;
										// other values add nothing.
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "资金来源", "国有（政府投资）" };
                                            XinXiTable.Rows.Add(row);
										}
										else if ("2" == strTempValue)
										{
											string[] row = new string[] { "资金来源", "国有（非政府投资）" };
                                            XinXiTable.Rows.Add(row);
										}
										else if ("3" == strTempValue)
										{
											string[] row = new string[] { "资金来源", "外国政府及组织投资" };
                                            XinXiTable.Rows.Add(row);
										}
										else if ("4" == strTempValue)
										{
											string[] row = new string[] { "资金来源", "外国私人投资" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("Backup3", StringComparison.CurrentCultureIgnoreCase))
									{
										// Only "0" means no construction design is required; any
										// other value, including an empty one, shows that one is
										// required.
										if ("0" == strTempValue)
										{
											string[] row = new string[] { "施工组织设计是否要求编制", "不要求编制" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "施工组织设计是否要求编制", "要求编制" };
                                            XinXiTable.Rows.Add(row);
										}
									}				
									else if (reader.LocalName.Equals("Backup5", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否需要提供《行贿犯罪档案查询证明》", "要求提供" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否需要提供《行贿犯罪档案查询证明》", "不要求提供" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("Backup6", StringComparison.CurrentCultureIgnoreCase))
									{
										if ("1" == strTempValue)
										{
											string[] row = new string[] { "是否采用技术标横向打分", "采用技术标横向打分" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "是否采用技术标横向打分", "不采用技术标横向打分" };
                                            XinXiTable.Rows.Add(row);
										}
									}

									else if (reader.LocalName.Equals("zhaobiaoType", StringComparison.CurrentCultureIgnoreCase))
									{
										// Only "G" is shown as open tendering, and every other
										// value as invited tendering.
										if (strTempValue == "G")
										{
											string[] row = new string[] { "招标方式", "公开招标" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "招标方式", "邀请招标" };
                                            XinXiTable.Rows.Add(row);
										}
									}
									else if (reader.LocalName.Equals("FabenBianhao", StringComparison.CurrentCultureIgnoreCase))
									{
										// "Gkzh" and "Yqzdj" are matched exactly, and any other
										// value falls through to the invited-tender comprehensive
										// template.
										if (strTempValue == "Gkzh")
										{
											string[] row = new string[] { "采用范本编号", "公开招标综合范本" };
                                            XinXiTable.Rows.Add(row);
										}
										else if (strTempValue == "Yqzdj")
										{
											string[] row = new string[] { "采用范本编号", "邀请招标最低价范本" };
                                            XinXiTable.Rows.Add(row);
										}
										else
										{
											string[] row = new string[] { "采用范本编号", "邀请招标综合范本" };
                                            XinXiTable.Rows.Add(row);
										}

									}
								}
							}
						}
					}
				}
				// Rows and files produced before any failure remain, because nothing is rolled
				// back.
				reader.Close();
			}
			catch (Exception ex)
			{
				// The exception is logged, not rethrown, so OpenNzf still continues and returns
				// true.
				reader.Close();
				LogClass.ExceptionLog(ex);
			}
			return true;
		}


		/// <summary>
		/// The extension is lowercased before matching, so ".PDF" and ".DWG" are routed the same as
		/// lower case.
		/// </summary>
		private void FBrowser_OnFileSelected(string strpath)
		{
			string extension = Path.GetExtension(strpath);
			extension = extension.ToLower();
			if (extension == ".pdf")
			{
				// The PDF viewer is created lazily and reused. Each CAD selection gets a new CAD
				// instance.
				if(pdfpform==null)
					pdfpform = new PDF();
				FBrowser.OpenFile(pdfpform.OpenPdf(strpath));
			}
			else if (extension == ".dwg")
			{
				CAD cad = new CAD();
				FBrowser.OpenFile(cad.OpenCad(strpath));
			}
			else
			{
				// Anything that is not PDF or DWG, including a path with no extension, is opened
				// through ShellExecute with the "open" verb and show command 1. Nothing is shown
				// inside the browser in that case.
				CheckDogAndNet.ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(strpath), new StringBuilder(""), new StringBuilder(""),(int)1);
				return;
			}
		}

		private void NZF_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Disposing on close frees the form's controls and the designer components once the
			// window is gone.
			this.Dispose();
		}

		#region gridview重画界面
		/// <summary>
		/// Every cell first goes to the row painter, which handles only row-header cells of data
		/// rows. The header row, index -1, is then drawn by the column-header painter, which also
		/// covers the top-left corner cell.
		/// </summary>
		private void XinXiTable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			PaintGridViewRowCell(XinXiTable,e);
			if (-1 == e.RowIndex )
			{
				PaintGridViewColHeader(XinXiTable,e);
			}
		}

		/// <summary>
		/// Fills the header cell with the gridcol.jpg image from StartupPath\Picture, scaled from
		/// its full size into the cell bounds. It then draws the centered bold text in dark blue
		/// and a 2-pixel border in GridColor. The image is loaded again for each header cell on
		/// every paint.
		/// </summary>
		private void PaintGridViewColHeader(DataGridView curGridView, DataGridViewCellPaintingEventArgs e)
		{
			// 设置背景   
			using (Brush bkBrush = new SolidBrush(curGridView.GridColor))
			{
				using (Pen gridLinePen = new Pen(bkBrush,2))
				{
					System.Drawing.Imaging.ImageAttributes imgattr = new System.Drawing.Imaging.ImageAttributes();
					imgattr.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
					Image img= FileImage.GetImage(System.Windows.Forms.Application.StartupPath + "\\Picture\\gridcol.jpg");
					e.Graphics.DrawImage(img, e.CellBounds,0, 0, img.Width,img.Height,GraphicsUnit.Pixel, imgattr);
					// The top-left corner cell normally has no value, so it gets only the image
					// and the border.
					if (e.Value != null)
					{
						Font font = new Font("宋体",10.0f, FontStyle.Bold);
						StringFormat formatter = new StringFormat();
						formatter.Alignment = StringAlignment.Center;
						formatter.LineAlignment = StringAlignment.Center;
						e.Graphics.DrawString(e.Value.ToString(),
							font, new SolidBrush(Color.FromArgb(5, 90, 120)), e.CellBounds, formatter);
					}
					// 画边框   
					e.Graphics.DrawRectangle(gridLinePen, e.CellBounds);
					// Marking the event handled stops the grid from drawing its own header over
					// the custom drawing.
					e.Handled = true;
				}
			}
		}

		#region 画GridView的单元格
		// 画单元格   
		private void PaintGridViewRowCell(DataGridView curGridView, DataGridViewCellPaintingEventArgs e)
		{
			try
			{
				// Only row-header cells of data rows are drawn here. Data cells keep the grid's
				// default painting with the back colors set in OpenNzf.
				if (0 <= e.RowIndex && e.ColumnIndex < 0)
				{
					if (curGridView != null && curGridView.CurrentCell != null)
					{
						if (e.ColumnIndex == curGridView.CurrentCell.ColumnIndex && e.RowIndex == curGridView.CurrentCell.RowIndex)
						{
							// 如果是已经在编辑的单元格，则不需要再定制   
							return;
						}
					}
					System.Drawing.Color cellcolor1 = Color.FromArgb(229, 242, 248);
					System.Drawing.Color cellcolor2 = Color.White;
					System.Drawing.Color curcellcolor = e.CellStyle.BackColor;
					// Same stripe order as the data cells in OpenNzf: even rows white, odd rows
					// light blue, so each row header matches its row.
					if (e.RowIndex % 2 == 0)
					{
						curcellcolor = cellcolor2;
					}
					else
					{
						curcellcolor = cellcolor1;
					}
					using (Brush bkBrush = new SolidBrush(curGridView.GridColor))
					{
						using (Brush b = new SolidBrush(curcellcolor))
						{
							using (Pen gridLinePen = new Pen(bkBrush,2))
							{
								e.Graphics.FillRectangle(b, e.CellBounds);
								// Only the right and bottom edges are drawn, from top-right down
								// to bottom-right and across to bottom-left. The neighbouring
								// cells supply the other edges.
								Point curBoder1Point = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top);
								Point curBoder2Point = new Point(e.CellBounds.Left + e.CellBounds.Width, e.CellBounds.Top + e.CellBounds.Height);
								Point curBoder3Point = new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height);
								Point[] pt = new Point[] { curBoder1Point, curBoder2Point, curBoder3Point };
								e.Graphics.DrawLines(gridLinePen, pt);
								// Setting Handled keeps the default row-header drawing, such as
								// the selection glyph, from being painted over the stripe.
								e.Handled = true;
							}
						}
					}
				}
			}
			catch (Exception ex) { LogClass.ExceptionLog(ex); }
		}
		#endregion
		#endregion


		#region 用户自绘系统控件
		/// <summary>
		/// Releases the designer container before the base form cleanup. Because of NZF_FormClosed,
		/// this also runs once the window is closed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Builds the two tabs: the info grid and the file browser. It also wires CellPainting,
		/// OnFileSelected and FormClosed to the handlers above. The browser's forbidden filters
		/// keep the package's XML and archive file types out of the listing.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NZF));
			this.ZBFileMainTB = new System.Windows.Forms.TabControl();
			this.FileLvTB = new System.Windows.Forms.TabPage();
			this.XinXiTable = new System.Windows.Forms.DataGridViewEx();
			this.ZBPDFTB = new System.Windows.Forms.TabPage();
			this.FBrowser = new LCFileBrowser.FileBrowser();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ZBFileMainTB.SuspendLayout();
			this.FileLvTB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).BeginInit();
			this.ZBPDFTB.SuspendLayout();
			this.SuspendLayout();
			// 
			// ZBFileMainTB
			// 
			this.ZBFileMainTB.Controls.Add(this.FileLvTB);
			this.ZBFileMainTB.Controls.Add(this.ZBPDFTB);
			this.ZBFileMainTB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ZBFileMainTB.Location = new System.Drawing.Point(0, 0);
			this.ZBFileMainTB.Name = "ZBFileMainTB";
			this.ZBFileMainTB.SelectedIndex = 0;
			this.ZBFileMainTB.Size = new System.Drawing.Size(629, 441);
			this.ZBFileMainTB.TabIndex = 5;
			// 
			// FileLvTB
			// 
			this.FileLvTB.Controls.Add(this.XinXiTable);
			this.FileLvTB.Location = new System.Drawing.Point(4, 22);
			this.FileLvTB.Name = "FileLvTB";
			this.FileLvTB.Padding = new System.Windows.Forms.Padding(3);
			this.FileLvTB.Size = new System.Drawing.Size(621, 415);
			this.FileLvTB.TabIndex = 0;
			this.FileLvTB.Text = "招标文件基本信息";
			this.FileLvTB.UseVisualStyleBackColor = true;
			// 
			// XinXiTable
			// 
			this.XinXiTable.AllowUserToAddRows = false;
			this.XinXiTable.AllowUserToDeleteRows = false;
			this.XinXiTable.AllowUserToResizeRows = false;
			this.XinXiTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.XinXiTable.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
			this.XinXiTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.XinXiTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.XinXiTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.XinXiTable.ColumnHeadersHeight = 25;
			this.XinXiTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.XinXiTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn2,
			this.dataGridViewTextBoxColumn3});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.XinXiTable.DefaultCellStyle = dataGridViewCellStyle2;
			this.XinXiTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.XinXiTable.EnableHeadersVisualStyles = false;
			this.XinXiTable.Location = new System.Drawing.Point(3, 3);
			this.XinXiTable.Name = "XinXiTable";
			this.XinXiTable.ReadOnly = true;
			this.XinXiTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.XinXiTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.XinXiTable.RowHeadersWidth = 27;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
			this.XinXiTable.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.XinXiTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.XinXiTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
			this.XinXiTable.RowTemplate.Height = 25;
			this.XinXiTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.XinXiTable.ShowCellErrors = false;
			this.XinXiTable.Size = new System.Drawing.Size(615, 409);
			this.XinXiTable.TabIndex = 9;
			this.XinXiTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.XinXiTable_CellPainting);
			// 
			// ZBPDFTB
			// 
			this.ZBPDFTB.Controls.Add(this.FBrowser);
			this.ZBPDFTB.Location = new System.Drawing.Point(4, 22);
			this.ZBPDFTB.Name = "ZBPDFTB";
			this.ZBPDFTB.Size = new System.Drawing.Size(621, 415);
			this.ZBPDFTB.TabIndex = 6;
			this.ZBPDFTB.Text = "招标文件";
			this.ZBPDFTB.UseVisualStyleBackColor = true;
			// 
			// FBrowser
			// 
			this.FBrowser.AddFilesBtText = "添加文件";
			this.FBrowser.AddFilesVisible = false;
			this.FBrowser.AllowFileFilters = "*.*";
			this.FBrowser.BackColor = System.Drawing.Color.FromArgb(240, 248, 252);
			this.FBrowser.CurrentDirectory = "";
			this.FBrowser.DialogFilter = "";
			this.FBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FBrowser.Driver = "";
			this.FBrowser.LeftVisible = false;
			this.FBrowser.Location = new System.Drawing.Point(0, 0);
			this.FBrowser.Name = "FBrowser";
			this.FBrowser.NewDirectoryVisible = false;
			this.FBrowser.NewDirText = "新建文件夹";
			this.FBrowser.NorthVisible = false;
			this.FBrowser.ReadOnly = false;
			this.FBrowser.RightTopVisible = false;
			this.FBrowser.RootDirectory = null;
			this.FBrowser.Size = new System.Drawing.Size(621, 415);
			this.FBrowser.SubmitVisible = false;
			this.FBrowser.TabIndex = 0;
			this.FBrowser.ForbiddenFileFilters = ".xml;.rar;.cer;.nzf;.ncf;.nbf;.ntf;.nntf;";
			this.FBrowser.OnFileSelected += new LCFileBrowser.FileBrowser.FileSelected(this.FBrowser_OnFileSelected);
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.FillWeight = 65.98985F;
			this.dataGridViewTextBoxColumn2.HeaderText = "项目";
			this.dataGridViewTextBoxColumn2.MinimumWidth = 50;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.FillWeight = 64.01015F;
			this.dataGridViewTextBoxColumn3.HeaderText = "内容";
			this.dataGridViewTextBoxColumn3.MinimumWidth = 50;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// NZF
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(629, 441);
			this.Controls.Add(this.ZBFileMainTB);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NZF";
			this.ShowInTaskbar = false;
			this.Text = "NZF";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.NZF_FormClosed);
			this.ZBFileMainTB.ResumeLayout(false);
			this.FileLvTB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).EndInit();
			this.ZBPDFTB.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
