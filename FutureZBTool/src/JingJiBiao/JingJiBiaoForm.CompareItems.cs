/*
 * Compares two keyed sets of values, dicOld and dicNew, and for each difference passes cellx.S
 * four values for row irow: a running number at position 1, a label made from the caller's title
 * and the entry's shuoming text at 2, the old value at 3 and the new value at 4. The four methods
 * differ only in how they form keys: one fixed key, a key followed by 1, 2, 3 and so on, a number
 * followed by a fixed suffix, or several prefixes each followed by a number. Every method takes
 * the next row and the next running number by ref and advances both only after it writes a row. A
 * caller can therefore chain calls and get one unbroken numbered list. Entries that are equal on
 * both sides, or that exist on one side with empty text, write nothing.
 */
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
		/// Scans strkey1, strkey2 and so on until it reaches a number that neither dictionary
		/// holds, so any gap ends the scan. For example, if the keys are X1, X2 and X4, only X1 and
		/// X2 are checked. The label carries "(序号：n)" with the item number, and strf is appended to
		/// values that do not already contain 分.
		/// </summary>
		private void CheckOneItemBS(string strtitle, string strf, string strkey, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			try
			{
				int itemNo = 1;
				while (true)
				{
					key = strkey + itemNo;
					// For HuiZongType, codes "1" to "3" in both dictionaries are replaced by their
					// text before the comparison, so the row shows readable text. Any other code,
					// including text that was already converted on an earlier call, is left as it
					// is, so running this step twice does not change the result.
					if (strkey.Equals("HuiZongType"))
					{
						if (this.dicOld.ContainsKey(key))
						{
							JingJiBiaoForm.Value oldValue = this.dicOld[key];
							string oldCode = oldValue.str;
							if (oldCode != null)
							{
								if (oldCode == "1")
								{
									oldValue.str = "去一个最高一个最低后取平均值";
								}
								else if (oldCode == "2")
								{
									oldValue.str = "直接取平均值";
								}
								else if (oldCode == "3")
								{
									oldValue.str = "集体讨论，打分统一";
								}
							}
							// The changed value is stored back under the same key. It is removed
							// first so that Add does not meet a key that is already present.
							this.dicOld.Remove(key);
							this.dicOld.Add(key, oldValue);
						}
						if (this.dicNew.ContainsKey(key))
						{
							JingJiBiaoForm.Value newValue = this.dicNew[key];
							string newCode = newValue.str;
							if (newCode != null)
							{
								if (newCode == "1")
								{
									newValue.str = "去一个最高一个最低后取平均值";
								}
								else if (newCode == "2")
								{
									newValue.str = "直接取平均值";
								}
								else if (newCode == "3")
								{
									newValue.str = "集体讨论，打分统一";
								}
							}
							this.dicNew.Remove(key);
							this.dicNew.Add(key, newValue);
						}
					}
					// This check must come before the branch tests, because it is the only way out
					// of the while (true) loop.
					if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
					{
						break;
					}
					// The three branches are: both sides present with different text, only the new
					// side present, or only the old side present. A missing side leaves position 3
					// or 4 empty.
					if (this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						if (this.dicOld[key].str != this.dicNew[key].str)
						{
							// When irow has run past the last existing row, InsertRow is called at
							// irow before anything is written there. Later calls keep appending
							// below it.
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
							// The suffix is skipped only when 分 appears after the first character,
							// because IndexOf must be greater than 0. "80分" stays as it is, "80"
							// becomes "80" + strf, and a string whose only 分 is its first
							// character still gets the suffix.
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
							irow++;
							ino++;
						}
					}
					else if (!this.dicOld.ContainsKey(key) && this.dicNew.ContainsKey(key))
					{
						// A new-only entry with empty text is not reported. A null str passes this
						// test and then throws at IndexOf, which the catch below handles.
						if (this.dicNew[key].str != "")
						{
							if (irow > cellx.GetRows(0) - 1)
							{
								cellx.InsertRow(irow, 10, 0);
							}
							cellx.S(1, irow, 0, ino.ToString());
							cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + itemNo.ToString() + ")");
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
						// The old-only case folds its empty-text test into the else-if condition,
						// so an empty old entry simply falls through to the next item number.
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ino.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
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
					itemNo++;
				}
				// Lets the form handle pending messages once the whole scan for this key family
				// has finished.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				// An exception stops the scan and shows a message box instead of being rethrown.
				// Rows already written, and the irow and ino increments made for them, stay in
				// place.
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Checks keys made of an item number followed by one fixed suffix, starting at 1. Values
		/// are passed unchanged, with no unit added. Otherwise it uses the same three-case
		/// comparison and the same row and number handling as CheckOneItemBS.
		/// </summary>
		private void CheckOneItemBsFz(string strtitle, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			string keySuffix = "you，lan，yib，cha，wuo";
			try
			{
				int itemNo = 1;
				while (true)
				{
					// The number comes first here, so item 1 is checked under "1" followed by
					// keySuffix.
					key = itemNo.ToString() + keySuffix;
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
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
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
							cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + itemNo.ToString() + ")");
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
						cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
						cellx.S(3, irow, 0, this.dicOld[key].str);
						cellx.S(4, irow, 0, "");
						irow++;
						ino++;
					}
					// Before moving on, the key for the next number is checked in both
					// dictionaries. The scan stops as soon as that key is missing from both. As a
					// result, the check at the top of the loop only ever decides the case for item
					// 1.
					key = (itemNo + 1).ToString() + keySuffix;
					if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
					{
						break;
					}
					itemNo++;
				}
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// For each item number from 1 upward, every prefix in strnr is checked in array order with
		/// the number appended. The label carries the item number, and 分 is appended unless the
		/// rule at the old-value check below says otherwise.
		/// </summary>
		private void CheckBsFx(string[] strnr, string strtitle, AxCell cellx, ref int irow, ref int ino)
		{
			string key = "";
			string unit = "分";
			bool scanEnded = false;
			try
			{
				int itemNo = 1;
				while (true)
				{
					int prefixIndex = 0;
					while (prefixIndex < strnr.GetLength(0))
					{
						key = strnr[prefixIndex] + itemNo.ToString();
						// A key missing from both sides ends the whole scan, not just this prefix.
						// For example, with prefixes {A, B} where A1, B1 and A2 exist but B2 does
						// not, A1, B1 and A2 are compared and then scanning stops. Any later
						// prefixes for item 2 are never checked.
						if (!this.dicOld.ContainsKey(key) && !this.dicNew.ContainsKey(key))
						{
							scanEnded = true;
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
								cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
								// 分 is not added when the value already contains it after position
								// 0, or when the lower-cased key contains "psys" or "psbz" after
								// position 0. Because keys start with the prefix, a match at
								// position 0 does not count.
								if (this.dicOld[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(3, irow, 0, this.dicOld[key].str);
								}
								else
								{
									cellx.S(3, irow, 0, this.dicOld[key].str + unit);
								}
								if (this.dicNew[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(4, irow, 0, this.dicNew[key].str);
								}
								else
								{
									cellx.S(4, irow, 0, this.dicNew[key].str + unit);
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
								cellx.S(2, irow, 0, strtitle + this.dicNew[key].shuoming + "(序号：" + itemNo.ToString() + ")");
								cellx.S(3, irow, 0, "");
								if (this.dicNew[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
								{
									cellx.S(4, irow, 0, this.dicNew[key].str);
								}
								else
								{
									cellx.S(4, irow, 0, this.dicNew[key].str + unit);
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
							cellx.S(2, irow, 0, strtitle + this.dicOld[key].shuoming + "(序号：" + itemNo.ToString() + ")");
							if (this.dicOld[key].str.IndexOf("分") > 0 || key.ToLower().IndexOf("psys") > 0 || key.ToLower().IndexOf("psbz") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[key].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[key].str + unit);
							}
							cellx.S(4, irow, 0, "");
							irow++;
							ino++;
						}
						prefixIndex++;
					}
					// scanEnded carries the stop out of the inner prefix loop, since the inner
					// break alone would only move on to the next item number.
					if (scanEnded)
					{
						break;
					}
					itemNo++;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// Compares a single key, with no item number in the label. The unit 分 is added only when
		/// strkey is one of the score keys listed below. Some keys are converted to display text
		/// before the comparison.
		/// </summary>
		private void CheckOneItem(string strtitle, string strkey, AxCell cellx, ref int irow, ref int ixh)
		{
			string[] scoreKeys = new string[]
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
			string unit = "";
			int lastIndex = scoreKeys.GetLength(0) - 1;
			// A linear search for strkey. If it is not found, unit stays empty and values are
			// passed without a suffix.
			int i = 0;
			while (i <= lastIndex)
			{
				if (strkey.Equals(scoreKeys[i]))
				{
					unit = "分";
					break;
				}
				i++;
			}
			string newText = "";
			string oldText = "";
			bool showAsText = false;
			// For IsGSJZZ, the raw codes are still what gets compared, but the text shown is
			// mapped from codes "0", "1" and "2". Any other code shows as empty text, so two
			// different unknown codes produce a row with blank positions 3 and 4.
			if (strkey.Equals("IsGSJZZ"))
			{
				showAsText = true;
				if (this.dicOld.ContainsKey(strkey))
				{
					string oldCode = this.dicOld[strkey].str;
					if (oldCode == "0")
					{
						oldText = "语言表述";
					}
					else if (oldCode == "1")
					{
						oldText = "采用平均值法";
					}
					else if (oldCode == "2")
					{
						oldText = "以最低价作为基准价";
					}
				}
				if (this.dicNew.ContainsKey(strkey))
				{
					string newCode = this.dicNew[strkey].str;
					if (newCode == "0")
					{
						newText = "语言表述";
					}
					else if (newCode == "1")
					{
						newText = "采用平均值法";
					}
					else if (newCode == "2")
					{
						newText = "以最低价作为基准价";
					}
				}
			}
			// These five keys are passed by ref to DictMap.GetDictMapValue and the result is
			// stored back in place, so the comparison below sees the mapped values. These steps
			// run before the try, so an exception here reaches the caller rather than the message
			// box.
			if (strkey.Equals("jgTBRKCL"))
			{
				if (this.dicOld.ContainsKey("jgTBRKCL"))
				{
					JingJiBiaoForm.Value oldValue = this.dicOld["jgTBRKCL"];
					DictMap.GetDictMapValue("jgTBRKCL", ref oldValue);
					this.dicOld.Remove("jgTBRKCL");
					this.dicOld.Add("jgTBRKCL", oldValue);
				}
				if (this.dicNew.ContainsKey("jgTBRKCL"))
				{
					JingJiBiaoForm.Value newValue = this.dicNew["jgTBRKCL"];
					DictMap.GetDictMapValue("jgTBRKCL", ref newValue);
					this.dicNew.Remove("jgTBRKCL");
					this.dicNew.Add("jgTBRKCL", newValue);
				}
			}
			if (strkey.Equals("jlZXKCL"))
			{
				if (this.dicOld.ContainsKey("jlZXKCL"))
				{
					JingJiBiaoForm.Value oldValue = this.dicOld["jlZXKCL"];
					DictMap.GetDictMapValue("jlZXKCL", ref oldValue);
					this.dicOld.Remove("jlZXKCL");
					this.dicOld.Add("jlZXKCL", oldValue);
				}
				if (this.dicNew.ContainsKey("jlZXKCL"))
				{
					JingJiBiaoForm.Value newValue = this.dicNew["jlZXKCL"];
					DictMap.GetDictMapValue("jlZXKCL", ref newValue);
					this.dicNew.Remove("jlZXKCL");
					this.dicNew.Add("jlZXKCL", newValue);
				}
			}
			if (strkey.Equals("jlTBRKCL"))
			{
				if (this.dicOld.ContainsKey("jlTBRKCL"))
				{
					JingJiBiaoForm.Value oldValue = this.dicOld["jlTBRKCL"];
					DictMap.GetDictMapValue("jlTBRKCL", ref oldValue);
					this.dicOld.Remove("jlTBRKCL");
					this.dicOld.Add("jlTBRKCL", oldValue);
				}
				if (this.dicNew.ContainsKey("jlTBRKCL"))
				{
					JingJiBiaoForm.Value newValue = this.dicNew["jlTBRKCL"];
					DictMap.GetDictMapValue("jlTBRKCL", ref newValue);
					this.dicNew.Remove("jlTBRKCL");
					this.dicNew.Add("jlTBRKCL", newValue);
				}
			}
			if (strkey.Equals("zzZXKCL"))
			{
				if (this.dicOld.ContainsKey("zzZXKCL"))
				{
					JingJiBiaoForm.Value oldValue = this.dicOld["zzZXKCL"];
					DictMap.GetDictMapValue("zzZXKCL", ref oldValue);
					this.dicOld.Remove("zzZXKCL");
					this.dicOld.Add("zzZXKCL", oldValue);
				}
				if (this.dicNew.ContainsKey("zzZXKCL"))
				{
					JingJiBiaoForm.Value newValue = this.dicNew["zzZXKCL"];
					DictMap.GetDictMapValue("zzZXKCL", ref newValue);
					this.dicNew.Remove("zzZXKCL");
					this.dicNew.Add("zzZXKCL", newValue);
				}
			}
			if (strkey.Equals("jnZXKCL"))
			{
				if (this.dicOld.ContainsKey("jnZXKCL"))
				{
					JingJiBiaoForm.Value oldValue = this.dicOld["jnZXKCL"];
					DictMap.GetDictMapValue("jnZXKCL", ref oldValue);
					this.dicOld.Remove("jnZXKCL");
					this.dicOld.Add("jnZXKCL", oldValue);
				}
				if (this.dicNew.ContainsKey("jnZXKCL"))
				{
					JingJiBiaoForm.Value newValue = this.dicNew["jnZXKCL"];
					DictMap.GetDictMapValue("jnZXKCL", ref newValue);
					this.dicNew.Remove("jnZXKCL");
					this.dicNew.Add("jnZXKCL", newValue);
				}
			}
			// The same three-case comparison as the numbered methods, applied to strkey alone. The
			// running number here is ixh.
			try
			{
				if (this.dicOld.ContainsKey(strkey) && this.dicNew.ContainsKey(strkey))
				{
					if (this.dicOld[strkey].str != this.dicNew[strkey].str)
					{
						if (irow > cellx.GetRows(0) - 1)
						{
							cellx.InsertRow(irow, 10, 0);
						}
						cellx.S(1, irow, 0, ixh.ToString());
						cellx.S(2, irow, 0, strtitle + this.dicOld[strkey].shuoming);
						// When showAsText is set, the mapped texts are shown and unit is never
						// appended.
						if (showAsText)
						{
							cellx.S(3, irow, 0, oldText);
							cellx.S(4, irow, 0, newText);
						}
						else
						{
							if (this.dicOld[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str + unit);
							}
							if (this.dicNew[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str + unit);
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
						if (showAsText)
						{
							cellx.S(4, irow, 0, newText);
						}
						else
						{
							if (this.dicNew[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str);
							}
							else
							{
								cellx.S(4, irow, 0, this.dicNew[strkey].str + unit);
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
						if (showAsText)
						{
							cellx.S(3, irow, 0, oldText);
						}
						else
						{
							if (this.dicOld[strkey].str.IndexOf("分") > 0)
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str);
							}
							else
							{
								cellx.S(3, irow, 0, this.dicOld[strkey].str + unit);
							}
						}
						cellx.S(4, irow, 0, "");
						irow++;
						ixh++;
					}
				}
				// Refresh and DoEvents run after every call, whether or not a row was written.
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
