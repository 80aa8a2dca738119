/*
 * Handles the evaluation-method grid PBBFTable on the main form. Edits to its value column update
 * the shared code zbinfo_obj.PBBF, the datalib flag dictionary, row visibility and linked grids,
 * and then re-run PBBF.CheckPBBF. A new method choice goes through SetZbinfoPbbfValue, which maps
 * the selected text to a code from 0 to 7, resets dependent controls and reloads a ZBContent.xml
 * template before InitialPBBF runs. Button cells in the grid swap the method tab for a detail tab
 * picked by the cell's variable name. The rest of the code changes fee rates and compares the
 * result against the copy kept in 上次经济标, converts .doc files in a project tree to PDF recursively,
 * and marks Word's Normal template as saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using FileMode = System.IO.FileMode;
using FileStream = System.IO.FileStream;
using System.IO;
namespace BelleTix
{
	public partial class ZBMainForm : RibbonForm
	{
		private void PBBFTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// A closed project has no state to update, so the handler writes nothing to datalib or
			// the grids.
			if (State_obj.CurrentState == SysState.CLOSED)
			{
				return;
			}
			// GetVariablePosition overwrites these on every lookup, so each check below reads the
			// position of its own variable, not one left over from an earlier lookup.
			int ColInx = 0;
			int RowInx = 0;
			// The dependent-row logic runs only for edits in column 1. The tool-helper and
			// CheckPBBF steps after this block run for an edit in any column.
			if (e.ColumnIndex == 1)
			{
				// The && makes the row compare happen only when the variable was found.
				// SetZbinfoPbbfValue must run first so that InitialPBBF sees the new
				// zbinfo_obj.PBBF code and the template that was just loaded.
				if (PBBFTable.GetVariablePosition("PBBF", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					SetZbinfoPbbfValue();
					InitialPBBF();
				}

				// An edit to any of the four score-total rows triggers the same rebalancing step.
				bool totalRowEdited = false;
				if (PBBFTable.GetVariablePosition("TechTotal", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					totalRowEdited = true;
				}

				if (PBBFTable.GetVariablePosition("ManageTotal", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					totalRowEdited = true;
				}

				if (PBBFTable.GetVariablePosition("PriceTotal", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					totalRowEdited = true;
				}

				if (PBBFTable.GetVariablePosition("OtherTotal", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					totalRowEdited = true;
				}

				if (totalRowEdited)
				{
					// Rebalancing applies only to the three methods whose text is checked here.
					// For the other methods, edits to these total rows are kept as typed.
					if (PBBFTable.GetCellString("PBBF") == "综合评估法" || PBBFTable.GetCellString("PBBF") == "资格后审综合评估法" || PBBFTable.GetCellString("PBBF") == "资格预审综合评估法")
					{
						double priceTotal = PBBFTable.GetCellDouble("PriceTotal");
						double techTotal = PBBFTable.GetCellDouble("TechTotal");
						double manageTotal = PBBFTable.GetCellDouble("ManageTotal");
						double otherTotal = PBBFTable.GetCellDouble("OtherTotal");
						// Unless the price row itself was edited, the price share is whatever
						// remains of 100. Example: tech 30, manage 10 and other 5 give a price of
						// 100 - 30 - 5 - 10 = 55.
						if (!PBBFTable.GetVariablePosition("PriceTotal", ref ColInx, ref RowInx) || RowInx != e.RowIndex)
						{
							priceTotal = 100.0 - techTotal - otherTotal - manageTotal;
						}
						// Example: 60 + 30 + 20 gives -10, so the message is shown and the handler
						// returns here. Nothing is written, and the later row-visibility updates
						// and CheckPBBF are skipped for this edit.
						if (priceTotal < 0.0)
						{
							SetXiTongmessage(0, "施工组织设计分 + 投标人业绩评分 + 其他因素评审分三项之和已经大于100，请重新输入。");
							return;
						}
						else
						{
							// The recomputed price is written back to its cell and mirrored into
							// the three text boxes and the datalib keys, so the grid, the boxes
							// and the dictionary agree.
							PBBFTable.SetCellString("PriceTotal", FuncLib.FloatToStr(priceTotal));
							SGZJTB.Text = FuncLib.FloatToStr(techTotal);
							ZHFTB.Text = FuncLib.FloatToStr(manageTotal);
							QtysTb.Text = FuncLib.FloatToStr(otherTotal);
							datalib.AddToDictionary("ZF", priceTotal.ToString(), "string");
							datalib.AddToDictionary("SGFenShu", FuncLib.FloatToStr(techTotal), "string");
							datalib.AddToDictionary("QTBaoJia", FuncLib.FloatToStr(otherTotal), "string");
							datalib.AddToDictionary("ZHPsBaoJia", FuncLib.FloatToStr(manageTotal), "string");
						}
					}
				}
				// Each branch writes the chosen text back into the cell, records it in datalib and
				// sets KZJBFCB to the matching index 0–3. The three named methods also show the
				// panel and resize textBox1, textBox2 or textBox3 respectively.
				if (PBBFTable.GetVariablePosition("KZJPSType", ref ColInx, ref RowInx) && RowInx == e.RowIndex)
				{
					if (PBBFTable.GetCellString("KZJPSType") == "不使用最低控制价评审")
					{
						PBBFTable.SetCellString("KZJPSType", "不使用最低控制价评审");
						datalib.AddToDictionary("KZJPSType", "不使用最低控制价评审", "string");
						KZJBFCB.SelectedIndex = 0;
					}
					else if (PBBFTable.GetCellString("KZJPSType") == "评审方法一")
					{
						DisplayKzjpsPanel();
						KZJBFCB.SelectedIndex = 1;
						PBBFTable.SetCellString("KZJPSType", "评审方法一");
						datalib.AddToDictionary("KZJPSType", "评审方法一", "string");
						SetTextboxRowHeight(textBox1);
					}
					else if (PBBFTable.GetCellString("KZJPSType") == "评审方法二")
					{
						DisplayKzjpsPanel();
						KZJBFCB.SelectedIndex = 2;
						PBBFTable.SetCellString("KZJPSType", "评审方法二");
						datalib.AddToDictionary("KZJPSType", "评审方法二", "string");
						SetTextboxRowHeight(textBox2);
					}
					else if (PBBFTable.GetCellString("KZJPSType") == "评审方法三")
					{
						DisplayKzjpsPanel();
						KZJBFCB.SelectedIndex = 3;
						PBBFTable.SetCellString("KZJPSType", "评审方法三");
						datalib.AddToDictionary("KZJPSType", "评审方法三", "string");
						SetTextboxRowHeight(textBox3);
					}
				}
				// Only codes 4 and 7 have the second-stage options that the rows 7 and 8 toggles
				// depend on. While a project opens, its loader restores these cells from the flags
				// below (PBBF.LoadPBBFXml), so they are not rewritten from half-loaded cells.
				if ((zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 7) && State_obj.CurrentState != SysState.OPENING)
				{
					// When the second stage is used, row 7 is shown and row 8 follows sgzzsjpsff.
					// Otherwise both rows are hidden, and the 标书符合性评审 option is removed from
					// TechPFLXCB, with index 1 selected when TechPFLX is 6 and index 0 otherwise.
					if (PBBFTable.GetCellString("CaiyongSecondSection") == "是")
					{
						datalib.AddToDictionary("cyejd", "true", "bool");
						datalib.AddToDictionary("cylbd", "true", "bool");
						datalib.AddToDictionary("bcylbd", "false", "bool");
						datalib.AddToDictionary("Dr", "true", "bool");
						datalib.AddToDictionary("Bdr", "false", "bool");
						PBBFTable.Rows[7].Visible = true;
						if (PBBFTable.GetCellString("sgzzsjpsff") == "评分制")
						{
							PBBFTable.Rows[8].Visible = true;
							datalib.AddToDictionary("sgzzsjf", "true", "bool");
							datalib.AddToDictionary("hszhjsbpf", "true", "bool");
						}
						else
						{
							PBBFTable.Rows[8].Visible = false;
							datalib.AddToDictionary("sgzzsjf", "false", "bool");
							datalib.AddToDictionary("hszhjsbpf", "false", "bool");
						}
					}
					else
					{
						datalib.AddToDictionary("sgzzsjf", "true", "bool");
						datalib.AddToDictionary("cyejd", "false", "bool");
						datalib.AddToDictionary("cylbd", "false", "bool");
						datalib.AddToDictionary("bcylbd", "true", "bool");
						PBBFTable.Rows[7].Visible = false;
						PBBFTable.Rows[8].Visible = false;
						datalib.AddToDictionary("Dr", "false", "bool");
						datalib.AddToDictionary("Bdr", "true", "bool");
						datalib.AddToDictionary("Cyhgz", "false", "bool");
						datalib.AddToDictionary("Cypfz", "false", "bool");
						if (TechPFLXCB.Items.Contains("标书符合性评审"))
						{
							TechPFLXCB.Items.Remove("标书符合性评审");
						}
						if (zbinfo_obj.TechPFLX == 6)
						{
							TechPFLXCB.SelectedIndex = 1;
						}
						else
						{
							TechPFLXCB.SelectedIndex = 0;
						}
						TechPFLXCB.Enabled = true;
					}
					// These two branches run after the block above and overwrite some of its Dr,
					// Bdr, sgzzsjf and hszhjsbpf flags, so the last write in this sequence is what
					// datalib keeps.
					if (PBBFTable.GetCellString("sgzzsjpsff") == "评分制" && PBBFTable.GetCellString("CaiyongSecondSection") == "是")
					{
						SGCell.SetRowUnhidden(12, 12);
						PBBFTable.Rows[8].Visible = true;
						datalib.AddToDictionary("Cyhgz", "false", "bool");
						datalib.AddToDictionary("Cypfz", "true", "bool");
						datalib.AddToDictionary("Dr", "true", "bool");
						datalib.AddToDictionary("Bdr", "false", "bool");
						if (TechPFLXCB.Items.Contains("标书符合性评审"))
						{
							TechPFLXCB.Items.Remove("标书符合性评审");
						}
						if (zbinfo_obj.TechPFLX == 6)
						{
							TechPFLXCB.SelectedIndex = 1;
						}
						else
						{
							TechPFLXCB.SelectedIndex = 0;
						}
						TechPFLXCB.Enabled = true;
						datalib.AddToDictionary("sgzzsjf", "true", "bool");
						datalib.AddToDictionary("hszhjsbpf", "true", "bool");
					}
					else if (PBBFTable.GetCellString("sgzzsjpsff") == "合格制" && PBBFTable.GetCellString("CaiyongSecondSection") == "是")
					{
						// 合格制 sets the tech total to 0, hides SGCell row 12, adds the 标书符合性评审
						// option if it is missing, then selects index 2 and disables the box so
						// the choice stays fixed.
						SGCell.SetRowHidden(12, 12);
						PBBFTable.SetCellString("TechTotal", "0");
						PBBFTable.Rows[8].Visible = false;
						datalib.AddToDictionary("Cyhgz", "true", "bool");
						datalib.AddToDictionary("Cypfz", "false", "bool");
						if (!TechPFLXCB.Items.Contains("标书符合性评审"))
						{
							TechPFLXCB.Items.Add("标书符合性评审");
						}
						datalib.AddToDictionary("Dr", "false", "bool");
						datalib.AddToDictionary("Bdr", "true", "bool");
						TechPFLXCB.SelectedIndex = 2;
						TechPFLXCB.Enabled = false;
						datalib.AddToDictionary("sgzzsjf", "false", "bool");
						datalib.AddToDictionary("hszhjsbpf", "false", "bool");
					}
					// drerjieduan has the final say on Dr and Bdr, but only when sgzzsjpsff is
					// 评分制. In every other case the values set above stay.
					if (PBBFTable.GetCellString("drerjieduan") == "是" && PBBFTable.GetCellString("sgzzsjpsff") == "评分制")
					{
						datalib.AddToDictionary("Dr", "true", "bool");
						datalib.AddToDictionary("Bdr", "false", "bool");
					}
					else if (PBBFTable.GetCellString("drerjieduan") == "否" && PBBFTable.GetCellString("sgzzsjpsff") == "评分制")
					{
						datalib.AddToDictionary("Dr", "false", "bool");
						datalib.AddToDictionary("Bdr", "true", "bool");
					}
				}
				// Only codes 2, 3, 5 and 6 react to xysgzzsj. Both branches toggle row 10 and the
				// SGGLCell rows from row 1 up to GetRows(0) together, and set the tigong, butigong
				// and Sgzzsjwz flags to match.
				if (PBBFTable.GetCellString("xysgzzsj") == "需要")
				{
					if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 3 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 6)
					{
						PBBFTable.Rows[10].Visible = true;
						SGGLCell.SetRowUnhidden(1, SGGLCell.GetRows(0));
						datalib.AddToDictionary("tigong", "true", "bool");
						datalib.AddToDictionary("butigong", "false", "bool");
						datalib.AddToDictionary("Sgzzsjwz", "true", "bool");
					}
				}
				else if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 3 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 6)
				{
					PBBFTable.Rows[10].Visible = false;
					SGGLCell.SetRowHidden(1, SGGLCell.GetRows(0));
					datalib.AddToDictionary("tigong", "false", "bool");
					datalib.AddToDictionary("butigong", "true", "bool");
					datalib.AddToDictionary("Sgzzsjwz", "false", "bool");
				}
				// Row 2 is shown only for 暗标. ChangeRowsBackColor runs after either change so the
				// row colouring follows the visible rows.
				if (PBBFTable.GetCellString("TechAB") == "暗标")
				{
					PBBFTable.Rows[2].Visible = true;
					ChangeRowsBackColor(PBBFTable);
				}
				else
				{
					PBBFTable.Rows[2].Visible = false;
					ChangeRowsBackColor(PBBFTable);
				}
				// Rows 15 and 16 follow the isNeedPbrw cell.
				if (PBBFTable.GetCellString("isNeedPbrw") == "采用")
				{
					PBBFTable.Rows[15].Visible = true;
					PBBFTable.Rows[16].Visible = true;
					SGGLCell.SetRowUnhidden(1, SGGLCell.GetRows(0));
				}
				else
				{
					PBBFTable.Rows[15].Visible = false;
					PBBFTable.Rows[16].Visible = false;
					SGGLCell.SetRowUnhidden(1, SGGLCell.GetRows(0));
				}
				// For codes 2 and 5, the values in rows 12 and 13 of column 1 always add up to
				// 100: either 100 and 0 with row 13 hidden, or 94 and 6 with row 13 shown.
				if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 5)
				{
					if (PBBFTable.GetCellString("fzgcSelect") == "以投标报价为评审因素")
					{
						PBBFTable.SetCellDouble(1, 12, 100.0);
						PBBFTable.SetCellDouble(1, 13, 0.0);
						PBBFTable.Rows[13].Visible = false;
					}
					else
					{
						PBBFTable.Rows[13].Visible = true;
						PBBFTable.SetCellDouble(1, 12, 94.0);
						PBBFTable.SetCellDouble(1, 13, 6.0);
					}
				}
				// Height is 25 per row, hidden rows included. Example: 17 rows give 425.
				int tableHeight = 0;
				for (int i = 0; i < PBBFTable.Rows.Count; i++)
				{
					tableHeight += 25;
				}
				PBBFTable.Height = tableHeight;
			}
			// The tool-helper panel updates only when the edited cell holds the PBBF variable.
			_stepName = PBBFTable.GetCellVariable(e.ColumnIndex, e.RowIndex);
			if (_stepName == "PBBF")
			{
				xmlPath = System.Windows.Forms.Application.StartupPath + "\\ToolHelper.xml";
				// When GetCurrentNode finds nothing, the previous node is kept, so the panel is
				// not cleared.
				node = ((ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) != null) ? ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) : node);
				DisplayToolHelperInfo(node, xmlPath, false);
			}
			// CheckPBBF runs after every edit except in the closed state or after the
			// negative-total return above.
			PBBF.CheckPBBF(this, PBBFTable);
			// The button image is loaded again from disk on each edit, but only when the file
			// exists.
			string imagePath = exepath + "\\Picture\\评标办法.png";
			if (System.IO.File.Exists(imagePath))
			{
				pbbfButton.Image = Image.FromFile(FuncLib.LocalPath(imagePath));
			}
		}

		/// <summary>
		/// Turns the method text chosen in the grid into the code zbinfo_obj.PBBF and rebuilds
		/// everything that depends on it.
		/// </summary>
		private void SetZbinfoPbbfValue()
		{
			// The combo index is derived from the stored code. Codes above 1 shift down by 2, so
			// code 4 gives 2 and code 1 gives 1. When the combo already shows that index, the
			// method is treated as unchanged and nothing is reset or reloaded.
			int methodIndex = 0;
			if (zbinfo_obj.PBBF > 1)
			{
				methodIndex = zbinfo_obj.PBBF - 2;
			}
			else
			{
				methodIndex = zbinfo_obj.PBBF;
			}
			if (PBBFTable.GetComBoxSelIndex("PBBF") == methodIndex)
			{
				return;
			}
			// reloadTemplate is never changed, so the template load below always runs once the method
			// differs.
			int reloadTemplate = 1;
			// Codes 2–4 lock ShenChaFangShi to 后审 and codes 5–7 lock it to 预审. Codes 2, 4, 5 and 7
			// reduce cbb_jzjSelect to a single item. Codes 0 and 1 add ZGPanel to ZGBT and all
			// other codes remove it. If the text matches no branch, the code stays as it was, but
			// the template below is still loaded from that text.
			if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法")
			{
				zbinfo_obj.PBBF = 0;
				cbb_jzjSelect.SelectedIndex = 0;
				ZGBT.Controls.Add(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "综合评估法")
			{
				zbinfo_obj.PBBF = 1;
				cbb_jzjSelect.SelectedIndex = 0;
				// Code 1 offers four preset methods plus the manual option. Codes 4 and 7 below
				// offer five preset methods plus the manual option.
				JingJiHLCell.SetDroplistCell(6, 1, 0, "评标办法一\n评标办法二\n评标办法三\n评标办法四\n非模板，需要人工计算的\n", 4);
				ZGBT.Controls.Add(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格后审合理低价法")
			{
				zbinfo_obj.PBBF = 2;
				ZGPSTable.SetCellString("ShenChaFangShi", "后审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.Items.Clear();
				cbb_jzjSelect.Items.Add("开标时从以下方法中随机抽取确定");
				cbb_jzjSelect.SelectedIndex = 0;
				ZGBT.Controls.Remove(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格后审经评审的最低投标价法")
			{
				zbinfo_obj.PBBF = 3;
				ZGPSTable.SetCellString("ShenChaFangShi", "后审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.SelectedIndex = 0;
				ZGBT.Controls.Remove(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格后审综合评估法")
			{
				zbinfo_obj.PBBF = 4;
				ZGPSTable.SetCellString("ShenChaFangShi", "后审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.Items.Clear();
				cbb_jzjSelect.Items.Add("开标时从以下方法中随机抽取确定");
				cbb_jzjSelect.SelectedIndex = 0;
				JingJiHLCell.SetDroplistCell(6, 1, 0, "评标办法一\n评标办法二\n评标办法三\n评标办法四\n评标办法五\n非模板，需要人工计算的\n", 4);
				ZGBT.Controls.Remove(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格预审合理低价法")
			{
				zbinfo_obj.PBBF = 5;
				ZGPSTable.SetCellString("ShenChaFangShi", "预审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.Items.Clear();
				cbb_jzjSelect.Items.Add("开标时从以下方法中随机抽取确定");
				cbb_jzjSelect.SelectedIndex = 0;
				ZGBT.Controls.Remove(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格预审经评审的最低投标价法")
			{
				zbinfo_obj.PBBF = 6;
				ZGPSTable.SetCellString("ShenChaFangShi", "预审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.SelectedIndex = 0;
				ZGBT.Controls.Remove(ZGPanel);
			}
			else if (PBBFTable.GetCellString("PBBF") == "资格预审综合评估法")
			{
				zbinfo_obj.PBBF = 7;
				ZGPSTable.SetCellString("ShenChaFangShi", "预审");
				ZGPSTable.SetCellEnable("ShenChaFangShi", false);
				cbb_jzjSelect.Items.Clear();
				cbb_jzjSelect.Items.Add("开标时从以下方法中随机抽取确定");
				cbb_jzjSelect.SelectedIndex = 0;
				JingJiHLCell.SetDroplistCell(6, 1, 0, "评标办法一\n评标办法二\n评标办法三\n评标办法四\n评标办法五\n非模板，需要人工计算的\n", 4);
				ZGBT.Controls.Remove(ZGPanel);
			}
			// Any change of method resets the control-price review to 不使用最低控制价评审 in the cell, in
			// datalib and in KZJBFCB.
			PBBFTable.SetCellString("KZJPSType", "不使用最低控制价评审");
			datalib.AddToDictionary("KZJPSType", "不使用最低控制价评审", "string");
			KZJBFCB.SelectedIndex = 0;
			if (reloadTemplate != 0)
			{
				int lockSgCells = 0;
				string templateDir = "";
				// Example: for 资格后审合理低价法 the template path is <exe
				// dir>\Model\ZB\公开招标资格后审合理低价法\ZBContent.xml. Codes 0 and 1 use the folder named by
				// the method text alone.
				if (zbinfo_obj.PBBF == 0 || zbinfo_obj.PBBF == 1)
				{
					templateDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\" + PBBFTable.GetCellString("PBBF");
				}
				else
				{
					templateDir = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\公开招标" + PBBFTable.GetCellString("PBBF");
					lockSgCells = 1;
				}
				PBBF.LoadPBBFXml(this, templateDir + "\\ZBContent.xml", "");
				// These input settings are applied after LoadPBBFXml, so they act on the grids as
				// the template left them: SGGLCell rows 1–11 and SGCell rows 1–12 in column 1.
				if (lockSgCells == 1)
				{
					for (int i = 1; i < 12; i++)
					{
						SGGLCell.SetCellInput(1, i, 0, 5);
					}
					for (int j = 1; j < 13; j++)
					{
						SGCell.SetCellInput(1, j, 0, 5);
					}
				}
			}
		}

		/// <summary>
		/// The control's reply to message 186 is used as the line count. Example: a font height of
		/// 12 and 3 lines give a client height of 41.
		/// </summary>
		private void SetTextboxRowHeight(TextBox textBox)
		{
			int wMsg = 186;
			int lineCount = SendMessage(textBox.Handle, wMsg, IntPtr.Zero, "");
			int textHeight = textBox.Font.Height * lineCount;
			textBox.ClientSize = new Size(textBox.ClientSize.Width, textHeight + 5);
		}

		public void ShowStepBt(bool bv)
		{
		}

		/// <summary>
		/// methodSuffix is the code as text for codes 2–7 and empty for codes 0 and 1, so the
		/// helper key is "Tbbjzdf4" for code 4 and "Tbbjzdf" for code 1.
		/// </summary>
		private void PBBFTable_ONCzcTableButtonClick(int col, int row)
		{
			string cellVariable = PBBFTable.GetCellVariable(col, row);
			string methodSuffix = "";
			if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 3 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 6 || zbinfo_obj.PBBF == 7)
			{
				methodSuffix = zbinfo_obj.PBBF.ToString();
			}
			// Every branch removes the method tab, adds the target tab only if it is missing (so
			// repeat clicks never duplicate it) and then selects it.
			if (cellVariable == "PriceTotalBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(JingJiTB))
				{
					MainTab.TabPages.Add(JingJiTB);
				}
				MainTab.SelectedTab = JingJiTB;
                // Codes 1, 4 and 7 use newTBBJTab together with HLXtab2 and the total-score label
                // and box. Codes 2 and 5 drop HLXtab2 and copy the price total into TB42. Codes 0,
                // 3 and 6 change no sub-tabs here.
                if (zbinfo_obj.PBBF == 1 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 7)
                {
                    if (!SWBMainTab.TabPages.Contains(newTBBJTab))
                    {
                        SWBMainTab.TabPages.Add(newTBBJTab);
                    }
                    if (SWBMainTab.TabPages.Contains(TBBJTab))
                    {
                        SWBMainTab.TabPages.Remove(TBBJTab);
                    }
                    if (!SWBMainTab.TabPages.Contains(HLXtab2))
                    {
                        SWBMainTab.TabPages.Add(HLXtab2);
                    }
                    label2.Visible = true;
                    HLXzfTB.Visible = true;
                    SetCellWidth(JingJiHLCell);
                    PBBF.CheckTBBJ(this);
                    ChangeToolHelperInfo("Tbbjzdf" + methodSuffix);
                }
                else if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 5)
                {
                    if (!SWBMainTab.TabPages.Contains(newTBBJTab))
                    {
                        SWBMainTab.TabPages.Add(newTBBJTab);
                    }
                    if (SWBMainTab.TabPages.Contains(TBBJTab))
                    {
                        SWBMainTab.TabPages.Remove(TBBJTab);
                    }
                    if (SWBMainTab.TabPages.Contains(HLXtab2))
                    {
                        SWBMainTab.TabPages.Remove(HLXtab2);
                    }
                    TB42.Text = Convert.ToString(PBBFTable.GetCellDouble("PriceTotal"));
                    label2.Visible = false;
                    HLXzfTB.Visible = false;
                    PBBF.CheckTBBJ(this);
                    ChangeToolHelperInfo("Tbbjzdf" + methodSuffix);
                }
                // These two calls run for every code, including those that skipped both branches
                // above.
                radio_fs1_Checked();
				JingJiHLCell.SetRowHeight(1, JingJiHLCell.GetRowBestHeight(1), 1, 0);
			}
			else if (cellVariable == "TechTotalBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(SGTB))
				{
					MainTab.TabPages.Add(SGTB);
				}
				MainTab.SelectedTab = SGTB;
				SetCellWidth(SGCell);
				PBBF.CheckShiGong(this);
				ChangeToolHelperInfo("SgzzsjLast" + methodSuffix);
				// Code 1 is the only code that leaves SGCell column 1 with its current input
				// settings.
				if (zbinfo_obj.PBBF != 1)
				{
					for (int i = 1; i < 13; i++)
					{
						SGCell.SetCellInput(1, i, 0, 5);
					}
				}
			}
			else if (cellVariable == "ManageTotalBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(ZHTB))
				{
					MainTab.TabPages.Add(ZHTB);
				}
				MainTab.SelectedTab = ZHTB;
				// A grid whose only row is the header row gets a single 业绩评分 row. Later clicks
				// find more than one row and add nothing.
				if (ZHCell.GetRows(0) == 1)
				{
					InsertRow(ZHCell);
					ZHCell.SetCellString(1, 1, 0, "业绩评分");
					ZHCell.SetCellInput(3, 1, 0, 1);
					ZHCell.SetCellInput(4, 1, 0, 1);
				}
				SetCellWidth(ZHCell);
				PBBF.CheckZH(this);
				// The helper key here takes no method suffix, unlike the other buttons.
				ChangeToolHelperInfo("Xmgljg");
			}
			else if (cellVariable == "OtherTotalBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(QTTB))
				{
					MainTab.TabPages.Add(QTTB);
				}
				MainTab.SelectedTab = QTTB;
				SetCellWidth(QtCell);
				PBBF.CheckQiTa(this);
				ChangeToolHelperInfo("Qtysps" + methodSuffix);
			}
			else if (cellVariable == "DesignAndReviewBtn")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(SGTB))
				{
					MainTab.TabPages.Add(SGTB);
				}
				MainTab.SelectedTab = SGTB;
				// This button opens the same SGTB tab as TechTotalBt but sizes and sets up
				// SGGLCell rather than SGCell.
				SetCellWidth(SGGLCell);
				PBBF.CheckShiGong(this);
				ChangeToolHelperInfo("DesignAndReviewBtn" + methodSuffix);
				for (int i = 1; i < 13; i++)
				{
					SGGLCell.SetCellInput(1, i, 0, 5);
				}
			}
			else if (cellVariable == "PbrwtjBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(PBRWTJTB))
				{
					MainTab.TabPages.Add(PBRWTJTB);
				}
				MainTab.SelectedTab = PBRWTJTB;
				SetCellWidth(SGGLCell);
				// This button reuses the DesignAndReviewBtn helper entry.
				ChangeToolHelperInfo("DesignAndReviewBtn" + methodSuffix);
				for (int i = 1; i < 13; i++)
				{
					SGGLCell.SetCellInput(1, i, 0, 5);
				}
			}
			else if (cellVariable == "PbrwffslBt")
			{
				MainTab.TabPages.Remove(PBBFTB);
				if (!MainTab.TabPages.Contains(PBRWFFSLTB))
				{
					MainTab.TabPages.Add(PBRWFFSLTB);
				}
				MainTab.SelectedTab = PBRWFFSLTB;
				SetCellWidth(SGGLCell);
				for (int i = 1; i < 13; i++)
				{
					SGGLCell.SetCellInput(1, i, 0, 5);
				}
			}
		}

		/// <summary>
		/// Applies SetCellInput with mode 5 to columns 1–5 of row 1 of whichever grid is passed.
		/// The parameter hides the field of the same name.
		/// </summary>
		public void SetCellReadOnly(AxCELL50Lib.AxCell QtCell)
		{
			QtCell.SetCellInput(1, 1, 0, 5);
			QtCell.SetCellInput(2, 1, 0, 5);
			QtCell.SetCellInput(3, 1, 0, 5);
			QtCell.SetCellInput(4, 1, 0, 5);
			QtCell.SetCellInput(5, 1, 0, 5);
		}

		private void ChangeFeiLvBT_Click(object sender, EventArgs e)
		{
			// The stored key holds a file name relative to the project's save folder.
			string stringFromKey = datalib.GetStringFromKey("ZBJingjibiaopath");
			string jjbFile = CurrentPjInfo.SavePath + "\\" + stringFromKey;
			// The && order means ChangeFeiLv runs only when the file exists. The project-type test
			// comes after ChangeFeiLv, so the fee change happens for any type, and the comparison
			// below runs only for 答疑文件 projects.
			if (File.Exists(jjbFile) && JingJiBiaoMS.ChangeFeiLv(CurrentPjInfo, datalib, jjbFile) && CurrentPjInfo.PjType == "答疑文件")
			{
				string lastJjbName = datalib.GetStringFromKey("DYJingjibiaopath");
				// Only the first run creates 上次经济标, copies the file into it and records the copy's
				// name in DYJingjibiaopath. Later runs compare against the name already stored
				// there.
				if (!Directory.Exists(CurrentPjInfo.SavePath + "\\上次经济标"))
				{
					Directory.CreateDirectory(CurrentPjInfo.SavePath + "\\上次经济标");
					string destFileName = CurrentPjInfo.SavePath + "\\上次经济标\\" + stringFromKey;
					File.Copy(CurrentPjInfo.SavePath + "\\" + stringFromKey, destFileName, overwrite: true);
					lastJjbName = stringFromKey;
					datalib.AddToDictionary("DYJingjibiaopath", lastJjbName, "string");
				}
				testfuhe.frmCheck frmCheck = new testfuhe.frmCheck
				{
					Visible = true
				};
				// The check form is shown and compares the current file, the copy kept in 上次经济标
				// and 工程量清单答疑.pdf. It is disposed as soon as CheckZb returns.
				frmCheck.CheckZb(jjbFile, CurrentPjInfo.SavePath + "\\上次经济标\\" + lastJjbName, CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf");
				frmCheck.Dispose();
			}
		}

		private void ChangeAutoSaveTimeBT_Click(object sender, EventArgs e)
		{
			FrmAutoSaveRarProject frmAutoSaveRarProject = new FrmAutoSaveRarProject();
			frmAutoSaveRarProject.ShowDialog();
		}

		/// <summary>
		/// Walks the node and its children depth-first. A node counts when its tooltip names an
		/// existing file whose extension, in lower case, is exactly ".doc". icount goes up for each
		/// such file whether or not it is converted, so a run with bconvert false gives the total
		/// for a later converting run.
		/// </summary>
		public bool CheckNode(TreeNode node, bool bconvert, ref int icount, MessageForm MainMessageForm)
		{
			string path = CurrentPjInfo.SavePath + "\\" + node.ToolTipText;
			if (File.Exists(path) && Path.GetExtension(path).ToLower() == ".doc")
			{
				if (bconvert)
				{
					// The progress bar is set to the number of files done before the current file
					// is converted.
					MainMessageForm.SetTotalProgreeBarValue(icount);
					string directoryName = Path.GetDirectoryName(path);
					// The PDF is written next to the source file. An empty path or a missing
					// output leaves the node as it was.
					string pdfFile = PDFConverter.Print(this, path, directoryName, MainMessageForm, false);
					if (pdfFile != "" && File.Exists(pdfFile))
					{
						node.Text = Path.GetFileName(pdfFile);
						string savePathPrefix = CurrentPjInfo.SavePath + "\\";
						// The tooltip keeps the path relative to the save folder. Example: with
						// save folder D:\P, the file D:\P\a\b.pdf becomes a\b.pdf.
						pdfFile = pdfFile.Remove(0, savePathPrefix.Length);
						node.ToolTipText = pdfFile;
						node.Parent.Expand();
					}
				}
				icount++;
			}
			foreach (TreeNode node2 in node.Nodes)
			{
				CheckNode(node2, bconvert, ref icount, MainMessageForm);
			}
			// The result is true on every path, including when a conversion fails.
			return true;
		}

		public void SetDocNomolSaved()
		{
			Document document = null;
			if (WordForm != null && WordForm.ActiveDocument != null)
			{
				document = (Document)WordForm.ActiveDocument;
				if (document != null)
				{
					// Marking the Normal template as saved makes Word treat it as unchanged, so it
					// does not ask to save it on close.
					document.Application.NormalTemplate.Saved = true;
				}
			}
		}
	}
}
