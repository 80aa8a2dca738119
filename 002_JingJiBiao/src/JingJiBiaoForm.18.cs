/*
 * Compares two form-level dictionaries, dicOld and dicNew, entry by entry and writes each
 * difference as one row into an AxCell grid. Each row passes cellx a running number, a title
 * joined with the entry's shuoming, the old text and the new text, with "" for a side that lacks
 * the entry. Callers pass the row cursor and running number by ref, so calls made one after
 * another append consecutive rows, and the grid gets more rows once the cursor passes its last
 * row. Three methods walk numbered keys until a number is missing from both dictionaries, and the
 * fourth checks a single key. Two methods rewrite coded values in dicOld and dicNew in place
 * before comparing, so later readers of those dictionaries see the rewritten text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Imaging;

using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        #region 保数方法
        /// <summary>
        /// Walks keys strkey+1, strkey+2, … and stops at the first number that neither dictionary
        /// holds. With entries "K1" and "K3" but no "K2", the walk ends at "K2" and "K3" is never
        /// compared. strf is appended to a value as a unit unless the value already contains "分"
        /// after its first character. irow is the next grid row to fill and ino the next running
        /// number, and both advance only when a row is written.
        /// </summary>
        private void CheckOneItemBS(string strtitle, string strf, string strkey, AxCELL50Lib.AxCell cellx, ref int irow, ref int ino)
        {
            string strname = "";
            try
            {
                int ixh = 1;
                while (true)
                {
                    strname = strkey + ixh.ToString();
                    // For the HuiZongType group, the stored codes "1", "2" and "3" are replaced by
                    // their descriptive text in both dictionaries before comparing. Any other
                    // value is left as is. Text that was already replaced matches no case, so
                    // running this again changes nothing.
                    if (strkey.Equals("HuiZongType"))
                    {
                        if (dicOld.ContainsKey(strname))
                        {
                            Value vOld = dicOld[strname];
                            // vNew starts as vOld, so shuoming and any other fields carry over and
                            // only str is changed.
                            Value vNew = vOld;
                            switch (vOld.str)
                            {
                                case "1":
                                    vNew.str = "去一个最高一个最低后取平均值";
                                    break;
                                case "2":
                                    vNew.str = "直接取平均值";
                                    break;
                                case "3":
                                    vNew.str = "集体讨论，打分统一";
                                    break;
                            }
                            // Remove then Add puts the rewritten entry back under the same key,
                            // and the change stays in dicOld after this method returns.
                            dicOld.Remove(strname);
                            dicOld.Add(strname, vNew);
                        }
                        if (dicNew.ContainsKey(strname))
                        {
                            Value vOld = dicNew[strname];
                            Value vNew = vOld;
                            switch (vOld.str)
                            {
                                case "1":
                                    vNew.str = "去一个最高一个最低后取平均值";
                                    break;
                                case "2":
                                    vNew.str = "直接取平均值";
                                    break;
                                case "3":
                                    vNew.str = "集体讨论，打分统一";
                                    break;
                            }
                            dicNew.Remove(strname);
                            dicNew.Add(strname, vNew);
                        }
                    }
                    // A key missing from both sides ends the whole walk, not just this number.
                    if (!dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname)) break;
                    // When both sides are present, a row is written only if the texts differ.
                    // Equal texts add nothing and leave irow and ino unchanged.
                    if (dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                    {
                        if (dicOld[strname].str != dicNew[strname].str)
                        {
                            // Rows are inserted at irow when irow is past GetRows(0) - 1. If
                            // GetRows(0) returns 5, irow 5 triggers the insert (5 > 4) while irow
                            // 4 does not.
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            // IndexOf("分") > 0 means the text already carries the unit after its
                            // first character. For example, "5分" is written as is, while "5" is
                            // written as "5" + strf.
                            if (dicOld[strname].str.IndexOf("分") > 0)
                                cellx.S(3, irow, 0, dicOld[strname].str);
                            else
                                cellx.S(3, irow, 0, dicOld[strname].str + strf);
                            if (dicNew[strname].str.IndexOf("分") > 0)
                                cellx.S(4, irow, 0, dicNew[strname].str);
                            else
                                cellx.S(4, irow, 0, dicNew[strname].str + strf);
                            irow++;
                            ino++;
                        }
                    }
                    else if (!dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                    {
                        // Only the new side has the key: an empty new value is skipped, otherwise
                        // the row gets an empty old value.
                        if (dicNew[strname].str != "")
                        {
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicNew[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            cellx.S(3, irow, 0, "");
                            if (dicNew[strname].str.IndexOf("分") > 0)
                                cellx.S(4, irow, 0, dicNew[strname].str);
                            else
                                cellx.S(4, irow, 0, dicNew[strname].str + strf);
                            irow++;
                            ino++;
                        }
                    }
                    else if (dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname))
                    {
                        // Only the old side has the key: this mirrors the case above, with the new
                        // value left empty.
                        if (dicOld[strname].str != "")
                        {
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            if (dicOld[strname].str.IndexOf("分") > 0)
                                cellx.S(3, irow, 0, dicOld[strname].str);
                            else
                                cellx.S(3, irow, 0, dicOld[strname].str + strf);
                            cellx.S(4, irow, 0, "");
                            irow++;
                            ino++;
                        }
                    }
                    // Advances to the next number. The loop has no exit other than the missing-key
                    // break or an exception.
                    ixh++;
                }
                // Lets the form process pending messages after the whole group has been written,
                // so the window stays responsive between groups.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // An exception stops the walk. Rows written before it remain, and irow and ino
                // keep the values they had reached, so the caller continues after them.
                MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region 比对报表复制价支付方法
        /// <summary>
        /// Walks keys made of a number followed by the fixed text in str_arrys, starting at 1, and
        /// writes values verbatim with no unit appended. Like CheckOneItemBS, it stops at the first
        /// number absent from both dictionaries. It never rewrites dictionary entries.
        /// </summary>
        private void CheckOneItemBsFz(string strtitle, AxCELL50Lib.AxCell cellx, ref int irow, ref int ino)
        {
            string strname = "";
            // This is the key suffix: "1" + str_arrys is the first key looked up, "2" + str_arrys
            // the second, and so on.
            string str_arrys = "you，lan，yib，cha，wuo";
            try
            {
                int ixh = 1;
                strname = ixh.ToString() + str_arrys;
                while (true)
                {
                    // Handles the case where even the first key is absent, in which case nothing
                    // is written.
                    if (!dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname)) break;
                    if (dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                    {
                        if (dicOld[strname].str != dicNew[strname].str)
                        {
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            cellx.S(3, irow, 0, dicOld[strname].str);
                            cellx.S(4, irow, 0, dicNew[strname].str);
                            irow++;
                            ino++;
                        }
                    }
                    else if (!dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                    {
                        if (dicNew[strname].str != "")
                        {
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicNew[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            cellx.S(3, irow, 0, "");
                            cellx.S(4, irow, 0, dicNew[strname].str);
                            irow++;
                            ino++;
                        }
                    }
                    else if (dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname))
                    {
                        if (dicOld[strname].str != "")
                        {
                            if (irow > cellx.GetRows(0) - 1)
                            {
                                cellx.InsertRow(irow, 10, 0);
                            }
                            cellx.S(1, irow, 0, ino.ToString());
                            cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                            cellx.S(3, irow, 0, dicOld[strname].str);
                            cellx.S(4, irow, 0, "");
                            irow++;
                            ino++;
                        }
                    }

                    // The next key is built and checked before ixh is advanced, and if it is
                    // absent from both sides the loop ends here. As a result, the test at the top
                    // of the loop only ever fires for key 1.
                    strname = (ixh + 1).ToString() + str_arrys;
                    if (!dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname)) break;
                    ixh++;
                }
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Walks numbered groups: for ixh = 1, 2, … it checks prefix+ixh for each prefix in strnr,
        /// in array order. The first key missing from both dictionaries ends everything, including
        /// the rest of that group. With strnr {"A","B"} and only "A2" present for group 2, "A2" is
        /// reported and the walk stops at "B2". strnr must not be empty, because with no prefixes
        /// bErr is never set and the outer loop does not end.
        /// </summary>
        private void CheckBsFx(string[] strnr, string strtitle,
            AxCELL50Lib.AxCell cellx, ref int irow, ref int ino)
        {
            string strname = "";
            // The unit appended here is always "分", whereas in CheckOneItemBS the caller supplies
            // it.
            string strf = "分";
            bool bErr = false;
            try
            {
                int ixh = 1;
                while (true)
                {
                    for (int i = 0; i < strnr.GetLength(0); i++)
                    {
                        strname = strnr[i] + ixh.ToString();
                        if (!dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname))
                        {
                            // Setting bErr breaks only the inner for loop; the check after that
                            // loop ends the outer while.
                            bErr = true;
                            break;
                        }
                        if (dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                        {
                            if (dicOld[strname].str != dicNew[strname].str)
                            {
                                if (irow > cellx.GetRows(0) - 1)
                                {
                                    cellx.InsertRow(irow, 10, 0);
                                }
                                cellx.S(1, irow, 0, ino.ToString());
                                cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                                // No unit is added when the text contains "分" after its first
                                // character, or when the lowercased key contains "psys" or "psbz"
                                // after its first character. For example, key "Xpsbz1" with value
                                // "7" shows "7", while key "Xzf1" with "7" shows "7分".
                                if (dicOld[strname].str.IndexOf("分") > 0
                                    || strname.ToLower().IndexOf("psys") > 0
                                    || strname.ToLower().IndexOf("psbz") > 0)
                                    cellx.S(3, irow, 0, dicOld[strname].str);
                                else
                                    cellx.S(3, irow, 0, dicOld[strname].str + strf);
                                if (dicNew[strname].str.IndexOf("分") > 0
                                    || strname.ToLower().IndexOf("psys") > 0
                                     || strname.ToLower().IndexOf("psbz") > 0)
                                    cellx.S(4, irow, 0, dicNew[strname].str);
                                else
                                    cellx.S(4, irow, 0, dicNew[strname].str + strf);
                                irow++;
                                ino++;
                            }
                        }
                        else if (!dicOld.ContainsKey(strname) && dicNew.ContainsKey(strname))
                        {
                            if (dicNew[strname].str != "")
                            {
                                if (irow > cellx.GetRows(0) - 1)
                                {
                                    cellx.InsertRow(irow, 10, 0);
                                }
                                cellx.S(1, irow, 0, ino.ToString());
                                cellx.S(2, irow, 0, strtitle + dicNew[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                                cellx.S(3, irow, 0, "");
                                if (dicNew[strname].str.IndexOf("分") > 0
                                    || strname.ToLower().IndexOf("psys") > 0
                                     || strname.ToLower().IndexOf("psbz") > 0)
                                    cellx.S(4, irow, 0, dicNew[strname].str);
                                else
                                    cellx.S(4, irow, 0, dicNew[strname].str + strf);
                                irow++;
                                ino++;
                            }
                        }
                        else if (dicOld.ContainsKey(strname) && !dicNew.ContainsKey(strname))
                        {
                            if (dicOld[strname].str != "")
                            {
                                if (irow > cellx.GetRows(0) - 1)
                                {
                                    cellx.InsertRow(irow, 10, 0);
                                }
                                cellx.S(1, irow, 0, ino.ToString());
                                cellx.S(2, irow, 0, strtitle + dicOld[strname].shuoming + "(序号：" + ixh.ToString() + ")");
                                if (dicOld[strname].str.IndexOf("分") > 0
                                    || strname.ToLower().IndexOf("psys") > 0
                                     || strname.ToLower().IndexOf("psbz") > 0)
                                    cellx.S(3, irow, 0, dicOld[strname].str);
                                else
                                    cellx.S(3, irow, 0, dicOld[strname].str + strf);
                                cellx.S(4, irow, 0, "");
                                irow++;
                                ino++;
                            }
                        }
                    }
                    // Ends the walk after the group in which a missing key was found; otherwise
                    // the next group number is tried.
                    if (bErr) break;
                    ixh++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Compares the single entry strkey in both dictionaries and writes at most one row. Here
        /// ixh is the running number passed by ref, and it advances only when a row is written.
        /// Coded values for IsGSJZZ and five named keys are turned into display text first. That
        /// rewriting runs before the try block, so an exception there is not caught by the message
        /// box below and reaches the caller.
        /// </summary>
        private void CheckOneItem(string strtitle,
            string strkey,
            AxCELL50Lib.AxCell cellx,
            ref int irow, ref int ixh)
        {
            // Keys listed here are shown with the unit "分". Every other key gets an empty suffix,
            // so its value is written unchanged.
            string[] f_arrys = new string[]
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
            string strf = "";
            for (int i = 0; i < f_arrys.GetLength(0); i++)
            {
                if (strkey == f_arrys[i])
                {
                    strf = "分";
                    break;
                }
            }
            string strPGJzzNew = "";
            string strPGJzzOld = "";
            bool bPGJzzFlag = false;
            // IsGSJZZ codes "0", "1" and "2" are translated into local text only, and dicOld and
            // dicNew keep the codes. The comparison below therefore still compares codes. A code
            // outside these three leaves the text empty, and that empty text is what gets written.
            if (strkey == "IsGSJZZ")
            {
                bPGJzzFlag = true;
                if (dicOld.ContainsKey(strkey))
                {
                    if (dicOld[strkey].str == "0") strPGJzzOld = "语言表述";
                    if (dicOld[strkey].str == "1") strPGJzzOld = "采用平均值法";
                    if (dicOld[strkey].str == "2") strPGJzzOld = "以最低价作为基准价";
                }
                if (dicNew.ContainsKey(strkey))
                {
                    if (dicNew[strkey].str == "0") strPGJzzNew = "语言表述";
                    if (dicNew[strkey].str == "1") strPGJzzNew = "采用平均值法";
                    if (dicNew[strkey].str == "2") strPGJzzNew = "以最低价作为基准价";
                }
            }
            #region 工程经济变量也转字典
            // For each of these five keys, the entry is passed by ref to DictMap.GetDictMapValue
            // on both sides. The Value as left by that call replaces the stored one and stays in
            // the dictionaries after this method returns.
            if (strkey.Equals("jgTBRKCL"))
            {
                if (dicOld.ContainsKey("jgTBRKCL"))
                {
                    Value v_old = dicOld["jgTBRKCL"];
                    DictMap.GetDictMapValue("jgTBRKCL", ref v_old);
                    dicOld.Remove("jgTBRKCL");
                    dicOld.Add("jgTBRKCL", v_old);
                }
                if (dicNew.ContainsKey("jgTBRKCL"))
                {
                    Value v_new = dicNew["jgTBRKCL"];
                    DictMap.GetDictMapValue("jgTBRKCL", ref v_new);
                    dicNew.Remove("jgTBRKCL");
                    dicNew.Add("jgTBRKCL", v_new);
                }
            }
            if (strkey.Equals("jlZXKCL"))
            {
                if (dicOld.ContainsKey("jlZXKCL"))
                {
                    Value v_old = dicOld["jlZXKCL"];
                    DictMap.GetDictMapValue("jlZXKCL", ref v_old);
                    dicOld.Remove("jlZXKCL");
                    dicOld.Add("jlZXKCL", v_old);
                }
                if (dicNew.ContainsKey("jlZXKCL"))
                {
                    Value v_new = dicNew["jlZXKCL"];
                    DictMap.GetDictMapValue("jlZXKCL", ref v_new);
                    dicNew.Remove("jlZXKCL");
                    dicNew.Add("jlZXKCL", v_new);
                }
            }
            if (strkey.Equals("jlTBRKCL"))
            {
                if (dicOld.ContainsKey("jlTBRKCL"))
                {
                    Value v_old = dicOld["jlTBRKCL"];
                    DictMap.GetDictMapValue("jlTBRKCL", ref v_old);
                    dicOld.Remove("jlTBRKCL");
                    dicOld.Add("jlTBRKCL", v_old);
                }
                if (dicNew.ContainsKey("jlTBRKCL"))
                {
                    Value v_new = dicNew["jlTBRKCL"];
                    DictMap.GetDictMapValue("jlTBRKCL", ref v_new);
                    dicNew.Remove("jlTBRKCL");
                    dicNew.Add("jlTBRKCL", v_new);
                }
            }
            if (strkey.Equals("zzZXKCL"))
            {
                if (dicOld.ContainsKey("zzZXKCL"))
                {
                    Value v_old = dicOld["zzZXKCL"];
                    DictMap.GetDictMapValue("zzZXKCL", ref v_old);
                    dicOld.Remove("zzZXKCL");
                    dicOld.Add("zzZXKCL", v_old);
                }
                if (dicNew.ContainsKey("zzZXKCL"))
                {
                    Value v_new = dicNew["zzZXKCL"];
                    DictMap.GetDictMapValue("zzZXKCL", ref v_new);
                    dicNew.Remove("zzZXKCL");
                    dicNew.Add("zzZXKCL", v_new);
                }
            }
            if (strkey.Equals("jnZXKCL"))
            {
                if (dicOld.ContainsKey("jnZXKCL"))
                {
                    Value v_old = dicOld["jnZXKCL"];
                    DictMap.GetDictMapValue("jnZXKCL", ref v_old);
                    dicOld.Remove("jnZXKCL");
                    dicOld.Add("jnZXKCL", v_old);
                }
                if (dicNew.ContainsKey("jnZXKCL"))
                {
                    Value v_new = dicNew["jnZXKCL"];
                    DictMap.GetDictMapValue("jnZXKCL", ref v_new);
                    dicNew.Remove("jnZXKCL");
                    dicNew.Add("jnZXKCL", v_new);
                }
            }
            #endregion
            try
            {
                // Uses the same three cases as the numbered walks: differing values on both sides,
                // only a non-empty new value, or only a non-empty old value. Equal or empty values
                // produce no row.
                if (dicOld.ContainsKey(strkey) && dicNew.ContainsKey(strkey))
                {
                    if (dicOld[strkey].str != dicNew[strkey].str)
                    {
                        if (irow > cellx.GetRows(0) - 1)
                        {
                            cellx.InsertRow(irow, 10, 0);
                        }
                        cellx.S(1, irow, 0, ixh.ToString());
                        cellx.S(2, irow, 0, strtitle + dicOld[strkey].shuoming);
                        // For IsGSJZZ, the translated text is shown instead of the raw code, and
                        // no unit is added.
                        if (bPGJzzFlag)
                        {
                            cellx.S(3, irow, 0, strPGJzzOld);
                            cellx.S(4, irow, 0, strPGJzzNew);
                        }
                        else
                        {
                            if (dicOld[strkey].str.IndexOf("分") > 0)
                                cellx.S(3, irow, 0, dicOld[strkey].str);
                            else
                                cellx.S(3, irow, 0, dicOld[strkey].str + strf);
                            if (dicNew[strkey].str.IndexOf("分") > 0)
                                cellx.S(4, irow, 0, dicNew[strkey].str);
                            else
                                cellx.S(4, irow, 0, dicNew[strkey].str + strf);
                        }
                        irow++;
                        ixh++;
                    }
                }
                else if (!dicOld.ContainsKey(strkey) && dicNew.ContainsKey(strkey))
                {
                    if (dicNew[strkey].str != "")
                    {
                        if (irow > cellx.GetRows(0) - 1)
                        {
                            cellx.InsertRow(irow, 10, 0);
                        }
                        cellx.S(1, irow, 0, ixh.ToString());
                        cellx.S(2, irow, 0, strtitle + dicNew[strkey].shuoming);
                        cellx.S(3, irow, 0, "");
                        if (bPGJzzFlag)
                        {
                            cellx.S(4, irow, 0, strPGJzzNew);
                        }
                        else
                        {
                            if (dicNew[strkey].str.IndexOf("分") > 0)
                                cellx.S(4, irow, 0, dicNew[strkey].str);
                            else
                                cellx.S(4, irow, 0, dicNew[strkey].str + strf);
                        }
                        irow++;
                        ixh++;
                    }
                }
                else if (dicOld.ContainsKey(strkey) && !dicNew.ContainsKey(strkey))
                {
                    if (dicOld[strkey].str != "")
                    {
                        if (irow > cellx.GetRows(0) - 1)
                        {
                            cellx.InsertRow(irow, 10, 0);
                        }
                        cellx.S(1, irow, 0, ixh.ToString());
                        cellx.S(2, irow, 0, strtitle + dicOld[strkey].shuoming);
                        if (bPGJzzFlag)
                        {
                            cellx.S(3, irow, 0, strPGJzzOld);
                        }
                        else
                        {
                            if (dicOld[strkey].str.IndexOf("分") > 0)
                                cellx.S(3, irow, 0, dicOld[strkey].str);
                            else
                                cellx.S(3, irow, 0, dicOld[strkey].str + strf);
                        }
                        cellx.S(4, irow, 0, "");
                        irow++;
                        ixh++;
                    }
                }
                // Redraws the grid after this single check, so each call's row is visible before
                // the next call runs.
                cellx.Refresh();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // An exception while writing to the grid ends the check with a message, and irow
                // and ixh keep the values they had reached.
                MessageBox.Show("程序执行发生错误：" + ex.Message, "变量库信息检查", MessageBoxButtons.OK);
            }
        }
        #endregion
    }
}
