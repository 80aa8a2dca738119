/*
 * Runs a conformity check on one of three kinds of tender XML file, chosen by iType (0, 1 or 2),
 * and shows the resulting report in a cell grid that the user can export to Excel. The caller
 * first passes the reference file path to SetBlkPath and then calls CheckZbTb. CheckZbTb checks
 * that the files exist, then uses checkBdbmXmmc to compare section numbers and to read ZbXianJia.
 * It then validates against XSD schemas picked by Globalspace.jsfs and hands off to Fhjc. Fhjc
 * runs ThirteenCallMethod and loads Report.txt into the grid, splitting reports longer than 10000
 * lines over several sheets. It then shows the form modally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BelleTix;
using JingJiBiao;
using XMLValidator;
using ZTBCommonLib;

namespace testfuhe
{
	/// <summary>
	/// Stays hidden while checking and only appears through the ShowDialog calls in Fhjc or
	/// ShowWaring.
	/// </summary>
	internal class frmThirteenCheck : Form
	{
		private IContainer components;

		private Panel panel3;

		private Panel panel2;

		private AxCELL50Lib.AxCell cellCheckErr;

		private Button btnOK;

		private Splitter splitter1;

		private ProgressBar progressBar1;

		private Button btnout;

		private SaveFileDialog saveDlg;

		/// <summary>
		/// Filled from the str attribute of a XianJia element by checkBdbmXmmc and handed to
		/// ThirteenCallMethod in Fhjc; stays empty if the element is absent.
		/// </summary>
		private string ZbXianJia = string.Empty;

		/// <summary>
		/// Set in Fhjc to the checked file's name without extension and used as the default name in
		/// the export dialog.
		/// </summary>
		private string strJJBFile = string.Empty;

		/// <summary>
		/// Set from iType in CheckZbTb and used in the title and messages; any iType other than 0–2
		/// leaves the previous value.
		/// </summary>
		private string strInfo = "";

		/// <summary>
		/// Must be set through SetBlkPath before CheckZbTb, which returns 1 if this path does not
		/// exist.
		/// </summary>
		private string strblkfile = "";

		/// <summary>
		/// Logs into the cell control before any formatting; if formatting fails, the constructor
		/// returns early and skips the fixed-row and column setup.
		/// </summary>
		internal frmThirteenCheck()
		{
			InitializeComponent();
			string intellectCell = "YOUR-CELL-LICENSE-KEY";
			string cellUID = "YOUR-CELL-USER-ID";
			string cellCompany = "示例软件科技";
			cellCheckErr.Login(cellCompany, cellUID, intellectCell);
			FileImage.SetIcon(Application.ExecutablePath + "\\Picture\\FTB.ico", this);
			Visible = false;
			if (!SetCellFormat(cellCheckErr))
			{
				MessageBox.Show("程序执行发生错误！", Text);
				return;
			}
			cellCheckErr.SetFixedRow(0, 1);
			cellCheckErr.SetCols(5, 0);
		}

		/// <summary>
		/// Hides labels and page breaks on every sheet and sizes the columns from the paper width;
		/// iShowLabel 1 shows sheet tabs, which matters when a report is split over sheets. Returns
		/// false only if something inside the try throws.
		/// </summary>
		private bool SetCellFormat(AxCELL50Lib.AxCell axcell, int iShowLabel = 0)
		{
			axcell.SetSelectMode(0, 2);
			int iTop = axcell.PrintGetMargin(0);
			int iBottom = axcell.PrintGetMargin(2);
			int iLeft = axcell.PrintGetMargin(1);
			// Keeps the read left and top margins; the other two are set to 100 while columns are
			// sized and to 0 afterwards.
			axcell.PrintSetMargin(iLeft, iTop, 100, 100);
			try
			{
				axcell.ShowPageBreak(0);
				for (int i = 0; i < axcell.GetTotalSheets(); i++)
				{
					axcell.ShowSheetLabel(iShowLabel, i);
					axcell.ShowSideLabel(0, i);
					axcell.ShowTopLabel(0, i);
					int iPaperWidth = axcell.PrintGetPaperWidth(i);
					// The division is integer division, so the unit is whole before rounding; e.g.
					// width 2190 gives 2100/7 = 300, so column 1 gets 310, columns 2–3 get 600,
					// column 4 gets 620, column 0 is hidden and columns 5–6 get 1.
					iPaperWidth = (int)Math.Round((decimal)((iPaperWidth - 90) / 7), 0);
					axcell.SetColWidth(0, 0, 0, i);
					axcell.SetColWidth(0, iPaperWidth + 10, 1, i);
					axcell.SetColWidth(0, iPaperWidth * 2, 2, i);
					axcell.SetColWidth(0, iPaperWidth * 2, 3, i);
					axcell.SetColWidth(0, iPaperWidth * 2 + 20, 4, i);
					axcell.SetColWidth(0, 1, 5, i);
					axcell.SetColWidth(0, 1, 6, i);
				}
				axcell.PrintSetMargin(iLeft, iTop, 0, 0);
				return true;
			}
			catch (Exception ex)
			{
				LogClass.ExceptionLog(ex);
				return false;
			}
		}

		internal void SetBlkPath(string strblk)
		{
			strblkfile = strblk;
		}

		/// <summary>
		/// Returns 0 for a missing input file, a fatal schema problem or an exception, and 1 for a
		/// missing reference file or a section mismatch; otherwise it returns Fhjc's result. Only
		/// iTypes 1 and 2 need strTbfile, and hd is just passed through.
		/// </summary>
		internal int CheckZbTb(IntPtr hd, string strZbfile, string strTbfile, int iType)
		{
			if (iType == 0)
			{
				strInfo = "招标文件";
			}
			else if (1 == iType)
			{
				strInfo = "投标文件";
			}
			else if (2 == iType)
			{
				strInfo = "招标控制价文件";
			}
			Text = strInfo + "检查";
			// Lets the new title paint before the file checks and message boxes.
			Application.DoEvents();
			if (!File.Exists(strZbfile))
			{
				MessageBox.Show("招标文件" + strZbfile + "不存在！", Text);
				return 0;
			}
			if (1 == iType || 2 == iType)
			{
				if (!File.Exists(strTbfile))
				{
					MessageBox.Show(strInfo + strTbfile + "不存在！", Text);
					return 0;
				}
			}
			if (!File.Exists(strblkfile))
			{
				MessageBox.Show(strblkfile + "文件不存在！", Text);
				return 1;
			}
			try
			{
				// The section number is taken from strZbfile for iType 0 and from strTbfile
				// otherwise; this call also fills ZbXianJia, which Fhjc relies on.
				if (iType == 0)
				{
					if (!checkBdbmXmmc(iType, strZbfile))
					{
						return 1;
					}
				}
				else if (!checkBdbmXmmc(iType, strTbfile))
				{
					return 1;
				}
				string startupDir = Application.StartupPath;
				startupDir = startupDir.TrimEnd('\\');
				string xsdFile = "";
				// jsfs "1" or "2" selects the VAT schema and "0" the plain one; any other value
				// leaves xsdFile empty, so the existence check fails.
				if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
				{
					xsdFile = startupDir + "\\2013南京建设工程数据交换标准(招标)增值税.xsd";
				}
				else if (Globalspace.jsfs == "0")
				{
					xsdFile = startupDir + "\\2013南京建设工程数据交换标准(招标).xsd";
				}
				// Problems with the tender schema stop the check only for iType 0; for 1 and 2
				// they are just logged, and the second schema decides.
				if (!File.Exists(xsdFile))
				{
					if (iType == 0)
					{
						MessageBox.Show(xsdFile + "文件不存在！", Text);
						return 0;
					}
					LogClass.WriteException(xsdFile + "文件不存在！");
				}
				DocSchemaValidator docSchemaValidator = new DocSchemaValidator();
				string schemaError = docSchemaValidator.ValidateSchema(xsdFile);
				if (!string.IsNullOrEmpty(schemaError))
				{
					if (iType == 0)
					{
						MessageBox.Show(xsdFile + "格式检查错误！！\r\n" + schemaError, Text);
						return 0;
					}
					LogClass.WriteException(xsdFile + "格式检查错误！\r\n" + schemaError);
				}
				schemaError = docSchemaValidator.ValidateAgainstSchema(strZbfile, xsdFile);
				if (!string.IsNullOrEmpty(schemaError))
				{
					if (iType == 0)
					{
						MessageBox.Show("招标文件没有通过xsd检查！\r\n" + schemaError, Text);
						return 0;
					}
					LogClass.WriteException("招标文件没有通过xsd检查！\r\n" + schemaError);
				}
				// The second schema follows the same jsfs rule; every failure from here on returns
				// 0.
				if (1 == iType || 2 == iType)
				{
					if (1 == iType)
					{
						if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
						{
							xsdFile = startupDir + "\\2013南京建设工程数据交换标准(投标)增值税.xsd";
						}
						else if (Globalspace.jsfs == "0")
						{
							xsdFile = startupDir + "\\2013南京建设工程数据交换标准(投标).xsd";
						}
					}
					else if (2 == iType)
					{
						if (Globalspace.jsfs == "1" || Globalspace.jsfs == "2")
						{
							xsdFile = startupDir + "\\2013南京建设工程数据交换标准(招标控制价)增值税.xsd";
						}
						else if (Globalspace.jsfs == "0")
						{
							xsdFile = startupDir + "\\2013南京建设工程数据交换标准(招标控制价).xsd";
						}
					}
					if (!File.Exists(xsdFile))
					{
						MessageBox.Show(xsdFile + "文件不存在！", Text);
						return 0;
					}
					schemaError = docSchemaValidator.ValidateSchema(xsdFile);
					if (!string.IsNullOrEmpty(schemaError))
					{
						MessageBox.Show(xsdFile + "格式检查错误！！\r\n" + schemaError, Text);
						return 0;
					}
					schemaError = docSchemaValidator.ValidateAgainstSchema(strTbfile, xsdFile);
					// This check compares with string.Empty, so only an empty string counts as
					// passing.
					if (schemaError != string.Empty)
					{
						MessageBox.Show(strInfo + "没有通过xsd检查！\r\n" + schemaError, Text);
						return 0;
					}
				}
				return Fhjc(hd, strZbfile, strTbfile, iType);
			}
			catch (Exception ex)
			{
				LogClass.ExceptionLog(ex);
				MessageBox.Show(ex.Message, Text);
			}
			return 0;
		}

		/// <summary>
		/// Streams the reference file, keeping the last XianJia and biaoduanbm str values, then
		/// reads strJJB up to its first JingJiBiao element for BiaoDuanNO. Returns true only if
		/// both numbers are non-empty and equal under case-sensitive comparison. Read errors are
		/// logged, and the values found so far are kept; iType only selects the message text.
		/// </summary>
		private bool checkBdbmXmmc(int iType, string strJJB)
		{
			string billSectionNo = "";
			string tenderSectionNo = "";
			int attributeCount = 0;
			try
			{
				XmlTextReader xmlTextReader = new XmlTextReader(strblkfile);
				// Stops the reader from resolving external resources referenced by the XML.
				xmlTextReader.XmlResolver = null;
				try
				{
					while (xmlTextReader.Read())
					{
						if (XmlNodeType.Element != xmlTextReader.NodeType)
						{
							continue;
						}
						// If an element appears more than once, later values overwrite earlier
						// ones.
						if (xmlTextReader.LocalName.Equals("XianJia", StringComparison.CurrentCultureIgnoreCase))
						{
							if (!xmlTextReader.HasAttributes)
							{
								continue;
							}
							attributeCount = xmlTextReader.AttributeCount;
							for (int i = 0; i < attributeCount; i++)
							{
								xmlTextReader.MoveToAttribute(i);
								if (xmlTextReader.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
								{
									ZbXianJia = xmlTextReader.Value;
								}
							}
						}
						else if (xmlTextReader.LocalName.Equals("biaoduanbm", StringComparison.CurrentCultureIgnoreCase) && xmlTextReader.HasAttributes)
						{
							attributeCount = xmlTextReader.AttributeCount;
							for (int j = 0; j < attributeCount; j++)
							{
								xmlTextReader.MoveToAttribute(j);
								if (xmlTextReader.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
								{
									tenderSectionNo = xmlTextReader.Value;
									// GetXmlValue normalizes the value in place before the
									// comparison.
									FileImage.GetXmlValue(ref tenderSectionNo);
								}
							}
						}
					}
					xmlTextReader.Close();
				}
				catch (Exception ex)
				{
					xmlTextReader.Close();
					LogClass.ExceptionLog(ex);
				}
				bool foundJingJiBiao = false;
				XmlTextReader xmlTextReader2 = new XmlTextReader(strJJB);
				xmlTextReader2.XmlResolver = null;
				try
				{
					while (xmlTextReader2.Read())
					{
						// Only the first JingJiBiao element counts; reading stops there whether or
						// not it has attributes.
						if (XmlNodeType.Element == xmlTextReader2.NodeType && xmlTextReader2.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
						{
							foundJingJiBiao = true;
							if (!xmlTextReader2.HasAttributes)
							{
								break;
							}
							attributeCount = xmlTextReader2.AttributeCount;
							for (int k = 0; k < attributeCount; k++)
							{
								xmlTextReader2.MoveToAttribute(k);
								if (xmlTextReader2.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
								{
									billSectionNo = xmlTextReader2.Value;
									FileImage.GetXmlValue(ref billSectionNo);
								}
							}
							break;
						}
					}
					xmlTextReader2.Close();
				}
				catch (Exception ex2)
				{
					xmlTextReader2.Close();
					LogClass.ExceptionLog(ex2);
				}
				// A missing element gets its own message and skips the mismatch log entry.
				if (!foundJingJiBiao)
				{
					MessageBox.Show(strJJB + "没有发现JingJiBiao节点！", Text);
					return false;
				}
				bool sectionNosMatch = false;
				// An empty value on either side counts as a mismatch, e.g. both empty gives false.
				if (!string.IsNullOrEmpty(tenderSectionNo) && !string.IsNullOrEmpty(billSectionNo) && tenderSectionNo.Equals(billSectionNo))
				{
					sectionNosMatch = true;
				}
				if (!sectionNosMatch)
				{
					LogClass.WriteException("招标文件标段编号：" + tenderSectionNo + "，导入的工程量清单标段编号：" + billSectionNo);
					// An iType outside 0–2 shows nothing but still returns false.
					switch (iType)
					{
					case 0:
						MessageBox.Show("招标工程量清单标段编号与招标文件标段编号不一致，请重新确认后导入！", Text);
						break;
					case 1:
						MessageBox.Show("投标工程量清单标段编号与招标文件标段编号不一致，请重新确认后导入！", Text);
						break;
					case 2:
						MessageBox.Show("招标控制价工程量清单标段编号与招标文件标段编号不一致，请重新确认后导入！", Text);
						break;
					}
					return false;
				}
				return true;
			}
			catch (Exception ex3)
			{
				LogClass.ExceptionLog(ex3);
				return false;
			}
		}

		/// <summary>
		/// Runs the check that matches iType and handles the result code. 0 means an error, and 2
		/// means passed, with the form shown only for warnings. For any other code it loads
		/// Report.txt into the grid, shows the form and returns 1. Report.txt sits beside the
		/// checked file, e.g. dir\bid.xml gives dir\Report.txt.
		/// </summary>
		private int Fhjc(IntPtr hd, string strZbfile, string strTbfile, int iType)
		{
			int result = 0;
			string reportFile = "";
			if (iType == 0)
			{
				reportFile = Path.GetDirectoryName(strZbfile) + "\\Report.txt";
				strJJBFile = Path.GetFileNameWithoutExtension(strZbfile);
			}
			else
			{
				reportFile = Path.GetDirectoryName(strTbfile) + "\\Report.txt";
				strJJBFile = Path.GetFileNameWithoutExtension(strTbfile);
			}
			try
			{
				// ZbXianJia must already be filled, which CheckZbTb ensures by calling
				// checkBdbmXmmc first.
				ThirteenCallMethod jJB = new ThirteenCallMethod
				{
					ZbXianJia = ZbXianJia
				};
				Visible = false;
				// An iType outside 0–2 leaves result at 0, which is reported as an error.
				if (iType == 0)
				{
					result = jJB.ChkZbFile(strZbfile);
				}
				else if (1 == iType)
				{
					result = jJB.ChkZbTbFile(strZbfile, strTbfile);
				}
				else if (2 == iType)
				{
					result = jJB.ChkbZbkzj(strZbfile, strTbfile);
				}
				Application.DoEvents();
				if (result == 0)
				{
					MessageBox.Show("程序执行发生错误！", Text);
					return 0;
				}
				// A pass returns 2; the form is only shown when the check raised warnings, through
				// ShowWaring.
				if (result == 2)
				{
					// Merges the whole sheet so the pass text spans the grid.
					cellCheckErr.MergeCells(0, 0, cellCheckErr.GetCols(0), cellCheckErr.GetRows(0));
					cellCheckErr.SetCellString(0, 0, 0, "通过符合检查。");
					if (jJB.Waring)
					{
						try
						{
							ShowWaring(reportFile);
						}
						catch (Exception ex)
						{
							LogClass.ExceptionLog(ex);
						}
					}
					jJB = null;
					return result;
				}
				// Every code other than 0 and 2 goes on to show the report; only 1 adds the
				// failure message.
				if (1 == result)
				{
					MessageBox.Show(strInfo + "没有通过符合性检查！", Text);
				}
				if (File.Exists(reportFile))
				{
					try
					{
						cellCheckErr.ResetContent();
						string[] array = File.ReadAllLines(reportFile);
						// Above 10000 lines the report is written sheet by sheet with tabs shown;
						// shorter reports are imported at once as '|'-separated text.
						if (10000 < array.Length)
						{
							if (!WriteCellBySheets(array))
							{
								btnOK.Enabled = true;
								return 0;
							}
							if (!SetCellFormat(cellCheckErr, 1))
							{
								btnOK.Enabled = true;
								return 0;
							}
							array = null;
						}
						else
						{
							array = null;
							cellCheckErr.ImportTextFile(4, "|", reportFile, -1);
							if (!SetCellFormat(cellCheckErr))
							{
								btnOK.Enabled = true;
								return 0;
							}
							// Styles every row from row 1, which SetCellCol treats as the header.
							for (int i = 1; i < cellCheckErr.GetRows(0); i++)
							{
								SetCellCol(i);
							}
						}
						cellCheckErr.SetCurSheet(0);
						cellCheckErr.SetFixedRow(1, 1);
					}
					catch
					{
						try
						{
							global::System.Diagnostics.Process.Start(reportFile);
						}
						catch (Exception ex2)
						{
							LogClass.ExceptionLog(ex2);
						}
					}
					Application.DoEvents();
				}
				btnOK.Enabled = true;
				// Blocks until the form closes; 1 is returned whichever button closed it.
				ShowDialog();
				Application.DoEvents();
				return 1;
			}
			catch (Exception ex3)
			{
				LogClass.ExceptionLog(ex3);
				return 0;
			}
		}

		/// <summary>
		/// Loads a warning report and styles every column that exists after import, not just
		/// columns 1–6, then shows the form modally. A missing file does nothing, and a formatting
		/// failure only enables OK.
		/// </summary>
		internal void ShowWaring(string strResult)
		{
			if (File.Exists(strResult))
			{
				cellCheckErr.ResetContent();
				cellCheckErr.ImportTextFile(4, "|", strResult, -1);
				if (!SetCellFormat(cellCheckErr))
				{
					btnOK.Enabled = true;
				}
				int rowHeight = 0;
				for (int i = 1; i < cellCheckErr.GetRows(0); i++)
				{
					cellCheckErr.SetCellNumType(0, i, 0, 7);
					int colorIndex = 0;
					for (int j = 1; j < cellCheckErr.GetCols(0); j++)
					{
						// Row 1 and column 1 get alignment 36; all other cells get 33.
						if (i == 1 || j == 1)
						{
							cellCheckErr.SetCellAlign(j, i, 0, 36);
						}
						else
						{
							cellCheckErr.SetCellAlign(j, i, 0, 33);
						}
						// Odd rows get a pale blue background and even rows a pale grey, shading
						// alternate rows.
						if (i % 2 != 0)
						{
							colorIndex = cellCheckErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
							cellCheckErr.SetCellBackColor(j, i, 0, colorIndex);
							Application.DoEvents();
						}
						else
						{
							colorIndex = cellCheckErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
							cellCheckErr.SetCellBackColor(j, i, 0, colorIndex);
						}
						// A cell holding just two quote characters, an empty quoted field, is
						// blanked.
						if (cellCheckErr.GetCellString(j, i, 0) == "\"\"")
						{
							cellCheckErr.S(j, i, 0, "");
						}
						cellCheckErr.SetCellNumType(j, i, 0, 7);
						cellCheckErr.SetCellTextStyle(j, i, 0, 2);
						cellCheckErr.SetCellInput(j, i, 0, 5);
					}
					// Best-fit height plus 5 leaves padding under wrapped text.
					rowHeight = cellCheckErr.GetRowBestHeight(i) + 5;
					cellCheckErr.SetRowHeight(1, rowHeight, i, 0);
				}
				cellCheckErr.SetFixedRow(1, 1);
				btnOK.Enabled = true;
				ShowDialog();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Styles columns 1–6 of one row and, when values are given, writes field k to column k+1.
		/// Missing fields and quoted-empty fields are blanked; e.g. ["a", "\"\""] puts "a" in
		/// column 1 and blanks columns 2–6.
		/// </summary>
		private void SetCellCol(int iRow, int iSheet = 0, string[] arrayCellValues = null)
		{
			int rowHeight = 0;
			cellCheckErr.SetCellNumType(0, iRow, iSheet, 7);
			int colorIndex = 0;
			for (int i = 1; i < 7; i++)
			{
				if (arrayCellValues != null)
				{
					if (i > arrayCellValues.Length)
					{
						cellCheckErr.S(i, iRow, iSheet, "");
					}
					else if ("\"\"" == arrayCellValues[i - 1])
					{
						cellCheckErr.S(i, iRow, iSheet, "");
					}
					else
					{
						cellCheckErr.S(i, iRow, iSheet, arrayCellValues[i - 1]);
					}
				}
				if (iRow == 1 || i == 1)
				{
					cellCheckErr.SetCellAlign(i, iRow, iSheet, 36);
				}
				else
				{
					cellCheckErr.SetCellAlign(i, iRow, iSheet, 33);
				}
				if (iRow % 2 != 0)
				{
					colorIndex = cellCheckErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
					cellCheckErr.SetCellBackColor(i, iRow, iSheet, colorIndex);
					Application.DoEvents();
				}
				else
				{
					colorIndex = cellCheckErr.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
					cellCheckErr.SetCellBackColor(i, iRow, iSheet, colorIndex);
				}
				// With no values passed, the text already imported into the cell is checked for
				// the quoted-empty marker instead.
				if (arrayCellValues == null && cellCheckErr.GetCellString(i, iRow, iSheet) == "\"\"")
				{
					cellCheckErr.S(i, iRow, iSheet, "");
				}
				cellCheckErr.SetCellNumType(i, iRow, iSheet, 7);
				cellCheckErr.SetCellTextStyle(i, iRow, iSheet, 2);
				cellCheckErr.SetCellInput(i, iRow, iSheet, 5);
			}
			rowHeight = cellCheckErr.GetRowBestHeight(iRow) + 5;
			cellCheckErr.SetRowHeight(1, rowHeight, iRow, iSheet);
		}

		private bool WriteCellBySheets(string[] arrayLines)
		{
			long lineCount = arrayLines.Length;
			int sheet = 0;
			string[] headerFields = arrayLines[0].Split('|');
			SetCellCol(1, 0, headerFields);
			cellCheckErr.SetRows(10001, 0);
			cellCheckErr.SetCols(7, 0);
			int row = 2;
			for (int i = 1; i < lineCount; i++)
			{
				// The new sheet is appended after the existing ones and receives the same header,
				// row count and seven columns.
				if (i % 10000 == 0)
				{
					sheet++;
					row = 2;
					int totalSheets = cellCheckErr.GetTotalSheets();
					cellCheckErr.InsertSheet(totalSheets, 1);
					SetCellCol(1, sheet, headerFields);
					cellCheckErr.SetRows(10001, sheet);
					cellCheckErr.SetCols(7, sheet);
				}
				string[] rowFields = arrayLines[i].Split('|');
				SetCellCol(row, sheet, rowFields);
				row++;
			}
			return true;
		}

		/// <summary>
		/// Setting DialogResult closes the modal form opened by ShowDialog.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Exports the grid to the Excel file the user picks, suggesting strJJBFile in the Log
		/// folder under Globalspace.TBSignAppPath. The file is opened only when ExportExcelFile
		/// returns 1; errors are only logged.
		/// </summary>
		private void btnout_Click(object sender, EventArgs e)
		{
			string fileName = "";
			try
			{
				saveDlg.Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx";
				saveDlg.DefaultExt = "xls";
				saveDlg.InitialDirectory = Globalspace.TBSignAppPath + "\\Log";
				saveDlg.FileName = strJJBFile;
				if (saveDlg.ShowDialog() == DialogResult.OK)
				{
					fileName = saveDlg.FileName;
					try
					{
						int num = cellCheckErr.ExportExcelFile(fileName);
						if (1 == num)
						{
							global::System.Diagnostics.Process.Start(fileName);
						}
					}
					catch (Exception ex)
					{
						LogClass.ExceptionLog(ex);
					}
				}
			}
			catch (Exception ex2)
			{
				LogClass.ExceptionLog(ex2);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid fills the area above a 49-pixel button bar; OK starts disabled and is enabled
		/// once a report has been loaded, and it is also the Enter-key button.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmThirteenCheck));
			panel2 = new Panel();
			cellCheckErr = new AxCELL50Lib.AxCell();
			panel3 = new Panel();
			btnout = new Button();
			progressBar1 = new ProgressBar();
			btnOK = new Button();
			splitter1 = new Splitter();
			saveDlg = new SaveFileDialog();
			panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)cellCheckErr).BeginInit();
			panel3.SuspendLayout();
			SuspendLayout();
			panel2.Controls.Add(cellCheckErr);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(0, 0);
			panel2.Name = "panel2";
			panel2.Size = new Size(901, 515);
			panel2.TabIndex = 0;
			cellCheckErr.Dock = DockStyle.Fill;
			cellCheckErr.Enabled = true;
			cellCheckErr.Location = new Point(0, 0);
			cellCheckErr.Name = "cellCheckErr";
			cellCheckErr.OcxState = (AxHost.State)componentResourceManager.GetObject("cellCheckErr.OcxState");
			cellCheckErr.Size = new Size(901, 515);
			cellCheckErr.TabIndex = 0;
			panel3.AutoSize = false;
			panel3.Controls.Add(btnout);
			panel3.Controls.Add(progressBar1);
			panel3.Controls.Add(btnOK);
			panel3.Dock = DockStyle.Bottom;
			panel3.Location = new Point(0, 517);
			panel3.Name = "panel3";
			panel3.Size = new Size(901, 49);
			panel3.TabIndex = 2;
			btnout.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnout.Location = new Point(784, 11);
			btnout.Name = "btnout";
			btnout.Size = new Size(96, 29);
			btnout.TabIndex = 2;
			btnout.Text = "导    出";
			btnout.UseVisualStyleBackColor = true;
			btnout.Click += new EventHandler(btnout_Click);
			progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			progressBar1.Location = new Point(12, 21);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(562, 16);
			progressBar1.TabIndex = 0;
			progressBar1.Visible = false;
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Enabled = false;
			btnOK.Location = new Point(666, 11);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(95, 29);
			btnOK.TabIndex = 1;
			btnOK.Text = "确    定";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			splitter1.Dock = DockStyle.Bottom;
			splitter1.Location = new Point(0, 515);
			splitter1.Name = "splitter1";
			splitter1.Size = new Size(901, 2);
			splitter1.TabIndex = 1;
			splitter1.TabStop = false;
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(901, 566);
			Controls.Add(panel2);
			Controls.Add(splitter1);
			Controls.Add(panel3);
			Name = "frmCheck";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)cellCheckErr).EndInit();
			panel3.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
