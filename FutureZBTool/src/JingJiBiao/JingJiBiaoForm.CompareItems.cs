using AxCELL50Lib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZTBCommonLib;
namespace JingJiBiao
{
	internal partial class JingJiBiaoForm : Form
	{
		/// <summary>
		/// Appends to the grid one row per numbered setting strkey+1, strkey+2, … that was added,
		/// removed or changed between dicOld and dicNew. irow is the next grid row and ino the
		/// running row number; both are shared with the other Check methods through ref.
		/// </summary>
		private void CheckOneItemBS(string strtitle, string strf, string strkey, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			try
			{
				// Numbering starts at 1, and the scan ends at the first number missing from both
				// sets. A gap such as keys 1, 2 and 4 hides 4 and everything after it.
				int num = 1;
				while (true)
				{
					key = strkey + num;
					// HuiZongType codes "1" to "3" are turned into their text on both sides before
					// comparing, so old and new are compared as text. Other codes stay raw. Text
					// that is already mapped no longer matches a code, so a second pass leaves it
					// as it is.
					if (strkey.Equals("HuiZongType"))
					{
						if (this.dicOld.ContainsKey(key))
						{
							JingJiBiaoForm.Value value = this.dicOld[key];
							string str = value.str;
							if (str != null)
							{
								if (str == "1")
								{
									value.str = "去一个最高一个最低后取平均值";
								}
								else if (str == "2")
								{
									value.str = "直接取平均值";
								}
								else if (str == "3")
								{
									value.str = "集体讨论，打分统一";
								}
							}
							// Puts the rewritten value back under the same key so the comparison
							// below sees the text.
							this.dicOld.Remove(key);
							this.dicOld.Add(key, value);
						}
						if (this.dicNew.ContainsKey(key))
						{
							JingJiBiaoForm.Value value2 = this.dicNew[key];
							string str2 = value2.str;
							if (str2 != null)
							{
								if (str2 == "1")
								{
									value2.str = "去一个最高一个最低后取平均值";
								}
								else if (str2 == "2")
								{
									value2.str = "直接取平均值";
								}
								else if (str2 == "3")
								{
									value2.str = "集体讨论，打分统一";
								}
							}
							this.dicNew.Remove(key);
							this.dicNew.Add(key, value2);
						}
					}
					// This test must run after the rewrite above and before any write to the grid.
					// It is the only exit from the loop.
					if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
					{
						break;
					}
					if (this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						if (this.dicOld[key].str != this.dicNew[key].str)
						{
							// When irow has run past the last grid row, a block of rows is
							// inserted first so the writes below have a row to land in.
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
							// The unit strf is added only when "分" is not found at index 1 or
							// later. "5" becomes "5"+strf, "5分" stays as it is, and "分5" still
							// gets strf because its "分" sits at index 0.
							if (this.dicOld[key].str.IndexOf("分") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[key].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[key].str + strf);
							}
							if (this.dicNew[key].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[key].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[key].str + strf);
							}
							// irow and ino only advance when a row is written, so unchanged
							// settings leave no gap in the numbering.
							irow++;
							ino++;
						}
					}
					else if (!this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						// A newly added setting with an empty value is not listed. The removed
						// case below skips an empty old value the same way.
						if (this.dicNew[key].str != "")
						{
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + num.ToString() + ")");
							cellx.S(3, irow, 0, "");
							if (this.dicNew[key].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[key].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[key].str + strf);
							}
							irow++;
							ino++;
						}
					}
					else if (this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key) && this.dicOld[key].str != "")
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ino.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
						if (this.dicOld[key].str.IndexOf("分") > 0)
						{
							cellx.S(3, irow, 0, this.dicOld[key].str);
						}
						else
						{
							cellx.S(3, irow, 0, this.dicOld[key].str + strf);
						}
						cellx.S(4, irow, 0, "");
						irow++;
						ino++;
					}
					num++;
				}
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				// Any grid or lookup failure ends the scan here. Rows already written, and the
				// irow and ino increments already made, are kept.
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Same comparison as CheckOneItemBS, but keys are the number followed by a fixed suffix
		/// ("1"+str, "2"+str, …) and values are written without any unit.
		/// </summary>
		private void CheckOneItemBsFz(string strtitle, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			string str = "you，lan，yib，cha，wuo";
			try
			{
				int num = 1;
				while (true)
				{
					key = num.ToString() + str;
					if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
					{
						break;
					}
					if (this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						if (this.dicOld[key].str != this.dicNew[key].str)
						{
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
							cellx.S(3, irow, 0, this.dicOld[key].str);
							cellx.S(4, irow, 0, this.dicNew[key].str);
							irow++;
							ino++;
						}
					}
					else if (!this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						if (this.dicNew[key].str != "")
						{
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + num.ToString() + ")");
							cellx.S(3, irow, 0, "");
							cellx.S(4, irow, 0, this.dicNew[key].str);
							irow++;
							ino++;
						}
					}
					else if (this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key) && this.dicOld[key].str != "")
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ino.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
						cellx.S(3, irow, 0, this.dicOld[key].str);
						cellx.S(4, irow, 0, "");
						irow++;
						ino++;
					}
					// Looks ahead at the next number and leaves the loop when it is absent from
					// both sets. This has the same effect as the check at the top of the next
					// pass.
					key = (num + 1).ToString() + str;
					if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
					{
						break;
					}
					num++;
				}
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Walks numbers 1, 2, … and, for each number, every prefix in strnr, using keys of the
		/// form prefix+number. All rows for one number are written before moving on to the next
		/// number.
		/// </summary>
		private void CheckBsFx(string[] strnr, string strtitle, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			string str = "分";
			bool flag = false;
			try
			{
				int num = 1;
				while (true)
				{
					int num2 = 0;
					while (num2 < strnr.GetLength(0))
					{
						key = strnr[num2] + num.ToString();
						// The first prefix that is missing from both sets ends the whole scan.
						// Prefixes after it for the same number are not checked.
						if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
						{
							flag = true;
							break;
						}
						if (this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
						{
							if (this.dicOld[key].str != this.dicNew[key].str)
							{
								if (irow > cellx.GetRows(0) - 1)
								{
									cellx.InsertRow(irow, 10, 0);
								}
								cellx.S(1, irow, 0, ino.ToString());
								cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
								// Keys containing "psys" or "psbz" (in any case, and not at index
								// 0) never get the "分" suffix. Nor do values whose "分" sits at
								// index 1 or later.
								if (this.dicOld[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(3, irow, 0, this.dicOld[key].str);
								}
								else
								{
									cellx.S(3, irow, 0, this.dicOld[key].str + str);
								}
								if (this.dicNew[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(4, irow, 0, this.dicNew[key].str);
								}
								else
								{
									cellx.S(4, irow, 0, this.dicNew[key].str + str);
								}
								irow++;
								ino++;
							}
						}
						else if (!this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
						{
							if (this.dicNew[key].str != "")
							{
								if (irow > cellx.GetRows(0) - 1)
								{
									cellx.InsertRow(irow, 10, 0);
								}
								cellx.S(1, irow, 0, ino.ToString());
								cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + num.ToString() + ")");
								cellx.S(3, irow, 0, "");
								if (this.dicNew[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(4, irow, 0, this.dicNew[key].str);
								}
								else
								{
									cellx.S(4, irow, 0, this.dicNew[key].str + str);
								}
								irow++;
								ino++;
							}
						}
						else if (this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key) && this.dicOld[key].str != "")
						{
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + num.ToString() + ")");
							if (this.dicOld[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[key].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[key].str + str);
							}
							cellx.S(4, irow, 0, "");
							irow++;
							ino++;
						}
						num2++;
					}
					if (flag)
					{
						break;
					}
					num++;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Compares a single unnumbered key, so the row title carries no "(序号：…)" part.
		/// </summary>
		private void CheckOneItem(string strtitle, string strkey, AxCell cellx, ref int irow, ref int ixh)
		{
			string[] array = new string[]
			{
				"SGFenShu",
				"ZHPsBaoJia",
				"QTBaoJia",
				"Zf",
				"Sfkf",
				"Xfkf",
				"PriceTotal",
				"TechTotal",
				"ManageTotal",
				"OtherTotal"
			};
			string str = "";
			// Only the keys in the array above are shown with the "分" unit. All other keys are
			// shown without a unit.
			int num = array.GetLength(0) - 1;
			int num2 = 0;
			while (num2 <= num)
			{
				if (strkey.Equals(array[num2]))
				{
					str = "分";
					break;
				}
				num2++;
			}
			string value = "";
			string value2 = "";
			bool flag = false;
			// For IsGSJZZ, codes "0" to "2" are shown as text. The change test still uses the raw
			// codes, and a code outside that range shows as an empty cell.
			if (strkey.Equals("IsGSJZZ"))
			{
				flag = true;
				if (this.dicOld.ContainsKey(strkey))
				{
					string str2 = this.dicOld[strkey].str;
					if (str2 == "0")
					{
						value2 = "语言表述";
					}
					else if (str2 == "1")
					{
						value2 = "采用平均值法";
					}
					else if (str2 == "2")
					{
						value2 = "以最低价作为基准价";
					}
				}
				if (this.dicNew.ContainsKey(strkey))
				{
					string str3 = this.dicNew[strkey].str;
					if (str3 == "0")
					{
						value = "语言表述";
					}
					else if (str3 == "1")
					{
						value = "采用平均值法";
					}
					else if (str3 == "2")
					{
						value = "以最低价作为基准价";
					}
				}
			}
			// These keys are rewritten in place through DictMap before comparing, so the grid
			// shows and compares the mapped value. Each one is stored back under its own key.
			if (strkey.Equals("jgTBRKCL"))
			{
				if (this.dicOld.ContainsKey("jgTBRKCL"))
				{
					JingJiBiaoForm.Value value3 = this.dicOld["jgTBRKCL"];
					DictMap.GetDictMapValue("jgTBRKCL", ref value3);
					this.dicOld.Remove("jgTBRKCL");
					this.dicOld.Add("jgTBRKCL", value3);
				}
				if (this.dicNew.ContainsKey("jgTBRKCL"))
				{
					JingJiBiaoForm.Value value4 = this.dicNew["jgTBRKCL"];
					DictMap.GetDictMapValue("jgTBRKCL", ref value4);
					this.dicNew.Remove("jgTBRKCL");
					this.dicNew.Add("jgTBRKCL", value4);
				}
			}
			if (strkey.Equals("jlZXKCL"))
			{
				if (this.dicOld.ContainsKey("jlZXKCL"))
				{
					JingJiBiaoForm.Value value5 = this.dicOld["jlZXKCL"];
					DictMap.GetDictMapValue("jlZXKCL", ref value5);
					this.dicOld.Remove("jlZXKCL");
					this.dicOld.Add("jlZXKCL", value5);
				}
				if (this.dicNew.ContainsKey("jlZXKCL"))
				{
					JingJiBiaoForm.Value value6 = this.dicNew["jlZXKCL"];
					DictMap.GetDictMapValue("jlZXKCL", ref value6);
					this.dicNew.Remove("jlZXKCL");
					this.dicNew.Add("jlZXKCL", value6);
				}
			}
			if (strkey.Equals("jlTBRKCL"))
			{
				if (this.dicOld.ContainsKey("jlTBRKCL"))
				{
					JingJiBiaoForm.Value value7 = this.dicOld["jlTBRKCL"];
					DictMap.GetDictMapValue("jlTBRKCL", ref value7);
					this.dicOld.Remove("jlTBRKCL");
					this.dicOld.Add("jlTBRKCL", value7);
				}
				if (this.dicNew.ContainsKey("jlTBRKCL"))
				{
					JingJiBiaoForm.Value value8 = this.dicNew["jlTBRKCL"];
					DictMap.GetDictMapValue("jlTBRKCL", ref value8);
					this.dicNew.Remove("jlTBRKCL");
					this.dicNew.Add("jlTBRKCL", value8);
				}
			}
			if (strkey.Equals("zzZXKCL"))
			{
				if (this.dicOld.ContainsKey("zzZXKCL"))
				{
					JingJiBiaoForm.Value value9 = this.dicOld["zzZXKCL"];
					DictMap.GetDictMapValue("zzZXKCL", ref value9);
					this.dicOld.Remove("zzZXKCL");
					this.dicOld.Add("zzZXKCL", value9);
				}
				if (this.dicNew.ContainsKey("zzZXKCL"))
				{
					JingJiBiaoForm.Value value10 = this.dicNew["zzZXKCL"];
					DictMap.GetDictMapValue("zzZXKCL", ref value10);
					this.dicNew.Remove("zzZXKCL");
					this.dicNew.Add("zzZXKCL", value10);
				}
			}
			if (strkey.Equals("jnZXKCL"))
			{
				if (this.dicOld.ContainsKey("jnZXKCL"))
				{
					JingJiBiaoForm.Value value11 = this.dicOld["jnZXKCL"];
					DictMap.GetDictMapValue("jnZXKCL", ref value11);
					this.dicOld.Remove("jnZXKCL");
					this.dicOld.Add("jnZXKCL", value11);
				}
				if (this.dicNew.ContainsKey("jnZXKCL"))
				{
					JingJiBiaoForm.Value value12 = this.dicNew["jnZXKCL"];
					DictMap.GetDictMapValue("jnZXKCL", ref value12);
					this.dicNew.Remove("jnZXKCL");
					this.dicNew.Add("jnZXKCL", value12);
				}
			}
			try
			{
				if (this.dicOld.ContainsKey(strkey) && this.dicNew.ContainsKey(strkey))
				{
					// The stored str values are compared exactly, with no trimming and no case
					// folding.
					if (this.dicOld[strkey].str != this.dicNew[strkey].str)
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ixh.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[strkey].shuoming);
						if (flag)
						{
							cellx.S(3, irow, 0, value2);
							cellx.S(4, irow, 0, value);
						}
						else
						{
							if (this.dicOld[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str + str);
							}
							if (this.dicNew[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str + str);
							}
						}
						irow++;
						ixh++;
					}
				}
				else if (!this.dicOld.ContainsKey(strkey) && this.dicNew.ContainsKey(strkey))
				{
					if (this.dicNew[strkey].str != "")
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ixh.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicNew[strkey].shuoming);
						cellx.S(3, irow, 0, "");
						if (flag)
						{
							cellx.S(4, irow, 0, value);
						}
						else
						{
							if (this.dicNew[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str + str);
							}
						}
						irow++;
						ixh++;
					}
				}
				else
				{
					if (this.dicOld.ContainsKey(strkey) && !this.dicNew.ContainsKey(strkey) && this.dicOld[strkey].str != "")
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ixh.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[strkey].shuoming);
						if (flag)
						{
							cellx.S(3, irow, 0, value2);
						}
						else
						{
							if (this.dicOld[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str + str);
							}
						}
						cellx.S(4, irow, 0, "");
						irow++;
						ixh++;
					}
				}
				// Refreshes the grid after each single key, unlike the numbered scans, which only
				// pump messages once at the end.
				cellx.Refresh();
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
	}
}
