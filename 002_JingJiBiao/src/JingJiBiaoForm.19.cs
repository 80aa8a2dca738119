/*
 * Builds a four-column change table in the axCell1 grid by comparing two settings dictionaries,
 * dicOld and dicNew, and saves the grid to a file. Each dictionary entry carries a value (str) and
 * a display label (shuoming). CheckVariable walks the settings in a fixed section order and writes
 * a numbered row only where the rendered old and new texts differ. Simple keys go to CheckOneItem
 * and related helpers, which share the row cursor iTableIndex and the serial counter iNum by ref.
 * Flags read from early settings decide whether some later sections are written at all. A closing
 * pass deletes headings left with no rows, styles the rows and writes the file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Money2Word;
using System.util;

using System.Data.SqlClient;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        //检查变量库基本形式
        private bool CheckVariable(string strcellfilepath)
        {
            //加载文件
            ReChangeDict();

            // ReChangeDict has already run at this point, before anything reads dicOld or dicNew.
            // Every write goes through this alias and its content is wiped just below, so the
            // table is always rebuilt from nothing. Grid calls take the column first, then the
            // row, then a trailing 0 that every call in this method passes.
            AxCELL50Lib.AxCell cell = axCell1;
            // Only the new side of HeTongWenBen sets this flag; the old value never does. When it
            // is true, the whole 第三章专用条款合同 block near the end is skipped and none of its clause
            // keys is compared.
            bool bRetZiYouWenBen = false;//是否自拟文本
            // This flag and the next two start false and are set false again just before the 后审可选项
            // block. Each is set true only when the matching key on the new side reads "true", and
            // each one unlocks one of the 3.5, 3.6 or 3.7 blocks.
            bool bIsCaiWuCB = false;//财务选项
            bool bIsXinYuCB = false;//信誉选项
            bool bIsQTYQCB = false;//其他要求选项
            // Set from the new side's Bzjwt or Bzjbwt in the deposit block. When it ends up true,
            // the 五、保证金委托书 block near the end is added. When neither key exists on the new side it
            // stays false.
            bool bIsBzjWeiTuo = false;//保证金是否委托
            // Row cursor: the grid row the next write goes to. It starts at 1 for the column-title
            // row. Every written row, heading or item, moves it forward by one, and the Check
            // helpers receive it by ref so their rows move it too.
            int iTableIndex = 1;
            // Serial number written in column 1 of change rows only; heading rows never increase
            // it. Numbering therefore runs on across sections: if three items changed in section
            // one, the first changed item in section two is numbered 4.
            int iNum = 1;//序号
            cell.ResetContent();//重置cell里所有内容
            // Five columns give indices 0 to 4. Data goes only into columns 1 to 4, and the
            // styling loop at the end stops at GetCols(0) - 1, which is 4.
            cell.SetCols(5, 0);//该方法用于设置或获取单元格的列数/*列数*/
            // Ten rows is only a starting size. Rows are added ten at a time whenever the cursor
            // runs past the end, and unused blank rows at the bottom are trimmed before saving.
            cell.SetRows(10, 0);//该方法用于设置或获取单元格的行数/*行数*/
            // A format failure returns false before the output file is touched, so a file already
            // at strcellfilepath survives this case.
            if (!SetCellFormat(cell))//开始设置word样式
            {
                return false;
            }
            // These two hold the raw old and new IsAllowZGYS values, with "" meaning the key is
            // absent. Together they later decide whether the 3.5 to 3.7 blocks are written at all.
            String strOldZfzzfHf = "";
            String strNewZfzzfHf = "";
            // Any exception inside lands in the catch, which shows the message and returns false.
            // That includes a KeyNotFoundException from indexing a key that only one dictionary
            // has. By then the old output file may already be gone and no new one saved.
            try
            {
                //如果文件存在，进行删除动作
                if (File.Exists(strcellfilepath))
                {
                    // Deleting here means a failure later in the build leaves no file at the path
                    // rather than an outdated one. The same path is checked and cleared again just
                    // before SaveFile.
                    File.Delete(strcellfilepath);
                }
                // Reused by the multi-part date comparisons as a three-way mode. 0 means both
                // sides have a part and it differs, 1 means only the new side has it, 2 means only
                // the old side has it.
                int iBiaoNum = 0;//用于循环使用

                // Ten rows are opened at row 1 for the column-title row and the first entries. The
                // four titles are: serial number, chapter or clause, original content, and content
                // after this change.
                cell.InsertRow(iTableIndex, 10, 0);
                cell.S(1, 1, 0, "序号");
                cell.S(2, 1, 0, "章节");
                cell.S(3, 1, 0, "原内容");
                cell.S(4, 1, 0, "本次修改后内容");
                iTableIndex++;
                //加入第一章      
                string strIndex = "";//变量名
                string strZh = "";//章节

                // The last usable row index is GetRows(0) - 1, and this test appears before every
                // write. With 10 rows the last index is 9, so when iTableIndex reaches 10, ten
                // rows are inserted at the cursor and the grid grows to 20.
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                // Heading rows merge columns 1 to 4 and hold their text in column 1. The cleanup
                // passes at the end tell headings from numbered rows by markers in column 1, such
                // as "、", "：", "." or a Chinese numeral after the first character.
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "一、项目概况：");
                // Every heading row in this method gets this same pair of alignment calls, except
                // the 保证金委托书 heading.
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                // A heading advances only the cursor. iNum is left alone, so item numbers skip no
                // value for headings.
                iTableIndex++;
                string strOld = "";//变量库旧值
                string strNew = "";//变量库新值
                // Each name is a key looked up by CheckOneItem. strZh is empty here, so these rows
                // get no clause prefix in column 2.
                string[] strBaoBiaoName = { "BiaoDuanMC", "BiaoDuanBM", "JianSheDW", "ZhaoBiaoDL", "XianJia", "Jhgq", "Zlyq" };
                for (int iItem = 0; iItem < strBaoBiaoName.GetLength(0); iItem++)
                {
                    // The table is grown before each helper call, so the helper always has at
                    // least the cursor row available.
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    // Because both counters go by ref, whatever rows the helper writes move the
                    // cursor and serial number on for every block after it.
                    CheckOneItem(strZh, strBaoBiaoName[iItem], cell, ref iTableIndex, ref iNum);
                }

                //是否接受联合体投标
                strIndex = "IsAllowLHT";
                // A present value of "true" maps to 接受联合体投标 and any other present value to
                // 不接受联合体投标. An absent key renders as "", so a key found on only one side yields a
                // row with one side blank.
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        strOld = "接受联合体投标";
                    }
                    else
                    {
                        strOld = "不接受联合体投标";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        strNew = "接受联合体投标";
                    }
                    else
                    {
                        strNew = "不接受联合体投标";
                    }
                }
                // A row is written only when the rendered texts differ. If neither side has the
                // key, both are "" and no row appears. That is why the dicOld fallback for the
                // label below only runs when dicOld does hold the key.
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    // The column 2 label prefers the new side's shuoming and falls back to the old
                    // side's when the key was removed.
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                //关于投标人为“和“的”规则
                CheckOneItem("", "PSYQ9", cell, ref iTableIndex, ref iNum);
                //合同文本
                strIndex = "HeTongWenBen";
                // "1" renders as 示范文本. Any other present value, including "" or "0", renders as
                // 自拟文本, so an unexpected value is treated as a custom text.
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "1")
                    {
                        strOld = "示范文本";
                    }
                    else strOld = "自拟文本";
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "1")
                    {
                        strNew = "示范文本";
                    }
                    else
                    {
                        strNew = "自拟文本";
                        // Only the new side can set the flag. An old custom text that became the
                        // model text leaves the chapter-three comparison in place.
                        bRetZiYouWenBen = true;
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                strIndex = "IsZhengFuTouZi";
                // The test is inverted compared with the keys above: only "false" renders the
                // "not" wording. Any other present value, such as "true" or "", counts as a
                // government-funded project.
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "false")
                    {
                        strOld = "不是本市各级政府投资工程建设项目";
                    }
                    else strOld = "是本市各级政府投资工程建设项目";
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "false")
                    {
                        strNew = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strNew = "是本市各级政府投资工程建设项目";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                strIndex = "IsAllZhengFuTouzi";
                // Same mapping and wording as IsZhengFuTouZi. If both keys change, two rows show
                // identical texts and are told apart only by each key's own shuoming in column 2.
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "false")
                    {
                        strOld = "不是本市各级政府投资工程建设项目";
                    }
                    else strOld = "是本市各级政府投资工程建设项目";
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "false")
                    {
                        strNew = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strNew = "是本市各级政府投资工程建设项目";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                //加上投标保证金，缴纳货币有变量库控制
                CheckOneItem(strZh, "ZBFile_fee", cell, ref iTableIndex, ref iNum);
                //招标文件发售时间
                CheckOneItem(strZh, "ZBFileDate", cell, ref iTableIndex, ref iNum);
                //答疑文件发布时间
                CheckOneItem(strZh, "DaYiDate", cell, ref iTableIndex, ref iNum);
                //投标截止时间
                CheckOneItem(strZh, "TbjzTime", cell, ref iTableIndex, ref iNum);
                //开标地点
                CheckOneItem(strZh, "KaiBiaoPlace", cell, ref iTableIndex, ref iNum);
                //开标时间
                CheckOneItem(strZh, "KaiBiaoDate", cell, ref iTableIndex, ref iNum);
                //投标人资质条件
                CheckOneItem(strZh, "strTbrYq", cell, ref iTableIndex, ref iNum);
                //投标人企业业绩要求
                CheckOneItem(strZh, "strTbrTimeYq", cell, ref iTableIndex, ref iNum);
                //解密时间限制
                CheckOneItem(strZh, "JieMiEnd_Minute", cell, ref iTableIndex, ref iNum);
                //投标文件有效期
                CheckOneItem(strZh, "TouBiaoYouXiao", cell, ref iTableIndex, ref iNum);

                //是否采用远程评标
                strIndex = "IsUseYCPingBiao";
                // Remote evaluation uses "1" as its on value rather than "true". Any other present
                // value renders as the "not used" wording.
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "1")
                    {
                        strOld = "采用远程评标";
                    }
                    else
                    {
                        strOld = "不采用远程评标";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "1")
                    {
                        strNew = "采用远程评标";
                    }
                    else
                    {
                        strNew = "不采用远程评标";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                #region 投标保证金委托
                //投标保证金委托
                strOld = "";
                // The old delegation text comes from Bzjwt when that key exists; Bzjbwt is read
                // only when Bzjwt is absent. The two keys have opposite meanings: Bzjwt "true"
                // selects the delegate name WeiTuoDW, while Bzjbwt "true" selects the bank account
                // details.
                if (dicOld.ContainsKey("Bzjwt"))
                {
                    if (dicOld["Bzjwt"].str == "true")
                    {
                        if (dicOld.ContainsKey("WeiTuoDW"))
                        {
                            strOld = dicOld["WeiTuoDW"].str;
                        }
                    }
                    else
                    {
                        if (dicOld.ContainsKey("Zh"))
                        {
                            // Bank details are built as "label：value" pairs joined by "\n", and
                            // each pair is added only if its key exists. For example, Zh with
                            // label A and value 123 followed by Hm with label B and value X gives
                            // "A：123\nB：X". A missing Zh leaves a leading newline.
                            strOld = dicOld["Zh"].shuoming + "：" + dicOld["Zh"].str;
                        }
                        if (dicOld.ContainsKey("Hm"))
                        {
                            strOld = strOld + "\n" + dicOld["Hm"].shuoming + "：" + dicOld["Hm"].str;
                        }
                        if (dicOld.ContainsKey("Skdw"))
                        {
                            strOld = strOld + "\n" + dicOld["Skdw"].shuoming + "：" + dicOld["Skdw"].str;
                        }
                        if (dicOld.ContainsKey("Khyh"))
                        {
                            strOld = strOld + "\n" + dicOld["Khyh"].shuoming + "：" + dicOld["Khyh"].str;
                        }
                    }
                }
                else if (dicOld.ContainsKey("Bzjbwt"))
                {
                    if (dicOld["Bzjbwt"].str == "true")
                    {
                        if (dicOld.ContainsKey("Zh"))
                        {
                            strOld = dicOld["Zh"].shuoming + "：" + dicOld["Zh"].str;
                        }
                        if (dicOld.ContainsKey("Hm"))
                        {
                            strOld = strOld + "\n" + dicOld["Hm"].shuoming + "：" + dicOld["Hm"].str;
                        }
                        if (dicOld.ContainsKey("Skdw"))
                        {
                            strOld = strOld + "\n" + dicOld["Skdw"].shuoming + "：" + dicOld["Skdw"].str;
                        }
                        if (dicOld.ContainsKey("Khyh"))
                        {
                            strOld = strOld + "\n" + dicOld["Khyh"].shuoming + "：" + dicOld["Khyh"].str;
                        }
                    }
                    else
                    {
                        if (dicOld.ContainsKey("WeiTuoDW"))
                        {
                            strOld = dicOld["WeiTuoDW"].str;
                        }
                    }
                }
                strNew = "";
                // The new side follows the same rules as the old side and also records the
                // delegation state in bIsBzjWeiTuo. That flag later controls the 保证金委托书 block.
                if (dicNew.ContainsKey("Bzjwt"))
                {
                    if (dicNew["Bzjwt"].str == "true")
                    {
                        bIsBzjWeiTuo = true;
                        if (dicNew.ContainsKey("WeiTuoDW"))
                        {
                            strNew = dicNew["WeiTuoDW"].str;
                        }
                    }
                    else
                    {
                        bIsBzjWeiTuo = false;
                        if (dicNew.ContainsKey("Zh"))
                        {
                            strNew = dicNew["Zh"].shuoming + "：" + dicNew["Zh"].str;
                        }
                        if (dicNew.ContainsKey("Hm"))
                        {
                            strNew = strNew + "\n" + dicNew["Hm"].shuoming + "：" + dicNew["Hm"].str;
                        }
                        if (dicNew.ContainsKey("Skdw"))
                        {
                            strNew = strNew + "\n" + dicNew["Skdw"].shuoming + "：" + dicNew["Skdw"].str;
                        }
                        if (dicNew.ContainsKey("Khyh"))
                        {
                            strNew = strNew + "\n" + dicNew["Khyh"].shuoming + "：" + dicNew["Khyh"].str;
                        }
                    }
                }
                else if (dicNew.ContainsKey("Bzjbwt"))
                {
                    if (dicNew["Bzjbwt"].str == "true")
                    {
                        bIsBzjWeiTuo = false;
                        if (dicNew.ContainsKey("Zh"))
                        {
                            strNew = dicNew["Zh"].shuoming + "：" + dicNew["Zh"].str;
                        }
                        if (dicNew.ContainsKey("Hm"))
                        {
                            strNew = strNew + "\n" + dicNew["Hm"].shuoming + "：" + dicNew["Hm"].str;
                        }
                        if (dicNew.ContainsKey("Skdw"))
                        {
                            strNew = strNew + "\n" + dicNew["Skdw"].shuoming + "：" + dicNew["Skdw"].str;
                        }
                        if (dicNew.ContainsKey("Khyh"))
                        {
                            strNew = strNew + "\n" + dicNew["Khyh"].shuoming + "：" + dicNew["Khyh"].str;
                        }
                    }
                    else
                    {
                        bIsBzjWeiTuo = true;
                        if (dicNew.ContainsKey("WeiTuoDW"))
                        {
                            strNew = dicNew["WeiTuoDW"].str;
                        }
                    }
                }
                // Column 2 carries a fixed label here rather than a shuoming, because the compared
                // text can come from up to five different keys.
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "保证金委托方式");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                #endregion
                #region 投标保证金允许交纳方式
                //投标保证金允许交纳方式
                strBaoBiaoName = new string[] { "Xj", "Yhbp", "Yhhp", "Zp", "Dh", "Yhbh" };
                strOld = "";
                strNew = "";
                for (int iJiaoNaIndex = 0; iJiaoNaIndex < strBaoBiaoName.GetLength(0); iJiaoNaIndex++)
                {
                    if (dicOld.ContainsKey(strBaoBiaoName[iJiaoNaIndex]) && dicOld[strBaoBiaoName[iJiaoNaIndex]].str == "true")
                    {
                        // The separator "，" is placed only between entries, so no trailing comma
                        // needs trimming. For example, if only Xj and Zp are "true", the result is
                        // Xj's label, then "，", then Zp's label.
                        if (strOld == "")
                        {
                            strOld = dicOld[strBaoBiaoName[iJiaoNaIndex]].shuoming;
                        }
                        else
                        {
                            strOld = strOld + "，" + dicOld[strBaoBiaoName[iJiaoNaIndex]].shuoming;
                        }
                    }
                    if (dicNew.ContainsKey(strBaoBiaoName[iJiaoNaIndex]) && dicNew[strBaoBiaoName[iJiaoNaIndex]].str == "true")
                    {
                        if (strNew == "")
                        {
                            strNew = dicNew[strBaoBiaoName[iJiaoNaIndex]].shuoming;
                        }
                        else
                        {
                            strNew = strNew + "，" + dicNew[strBaoBiaoName[iJiaoNaIndex]].shuoming;
                        }
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "保证金允许交纳的方式");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                #endregion

                #region 投标保证金金额
                //投标保证金金额
                CheckOneItem(strZh, "BZJMoney", cell, ref iTableIndex, ref iNum);
                // BZJAllowJiaoNa is compared on its raw strings.
                strIndex = "BZJAllowJiaoNa";
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    strOld = dicOld[strIndex].str;
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    strNew = dicNew[strIndex].str;
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    // ProcessJiaoNa is applied only after the difference has been found and only
                    // to the displayed text. Two raw values that differ but render the same still
                    // produce a row.
                    strOld = ProcessJiaoNa(strOld);
                    strNew = ProcessJiaoNa(strNew);
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                #endregion
                #region 继续其他投标保证金项
                //投标保证金有效期
                CheckOneItem(strZh, "BZR", cell, ref iTableIndex, ref iNum);
                // These three keys share the empty prefix, like the deposit validity key before
                // them.
                CheckOneItem(strZh, "BZR_ZhuCeZiGe", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "BZR_ZhiCheng", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "BZR_ShangGangZheng", cell, ref iTableIndex, ref iNum);
                #endregion
                #region 评标办法
                // Section two heading. It is always written and removed later by the cleanup pass
                // if no rows follow it.
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "二、评标办法：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;

                // True only when both sides hold PBBF "1". It chooses which form the 2.2.1 施工组织设计
                // comparison takes below.
                bool bIs2Type = false;//是否修改2.1、2.2.1

                #region 评标办法类型修改提示
                //修改评标办法类型提示
                strIndex = "PBBF";
                // For PBBF, TechAB and IsAllowZGYS the fixed strZh text is the column 2 label, or
                // the start of it, instead of a dictionary shuoming.
                strZh = "评标办法类型";
                // Only the values "0" (经评审的最低投标价法) and "1" (综合评估法) are named. Two differing values
                // outside that pair produce no row, and a one-sided key with any other value
                // produces none either.
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "1" && dicNew[strIndex].str == "1")
                    {
                        bIs2Type = true;
                    }
                    // The bIs2Type test above runs first, so an unchanged "1" still sets the flag
                    // even though no row is written.
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (dicOld[strIndex].str == "0" && dicNew[strIndex].str == "1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh);
                            cell.S(3, iTableIndex, 0, "经评审的最低投标价法");
                            cell.S(4, iTableIndex, 0, "综合评估法");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "1" && dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh);
                            cell.S(3, iTableIndex, 0, "综合评估法");
                            cell.S(4, iTableIndex, 0, "经评审的最低投标价法");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "0")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "经评审的最低投标价法");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicNew[strIndex].str == "1")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "综合评估法");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "0")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "经评审的最低投标价法");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicOld[strIndex].str == "1")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "综合评估法");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                }
                // Same four-way shape as PBBF: both present and different, only new, only old, or
                // neither. Here "0" means 明标 and "1" means 暗标.
                strIndex = "TechAB";
                strZh = "技术标评审类型";
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (dicOld[strIndex].str == "0" && dicNew[strIndex].str == "1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh);
                            cell.S(3, iTableIndex, 0, "明标");
                            cell.S(4, iTableIndex, 0, "暗标");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "1" && dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh);
                            cell.S(3, iTableIndex, 0, "暗标");
                            cell.S(4, iTableIndex, 0, "明标");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "0")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "明标");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicNew[strIndex].str == "1")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "暗标");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "0")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "明标");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicOld[strIndex].str == "1")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh);
                        cell.S(3, iTableIndex, 0, "暗标");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                }
                // The values "-1" (remove the highest and lowest marks) and "0" (keep them) are
                // the only ones rendered. Column 2 joins the fixed text with the key's shuoming.
                strIndex = "TechPWLimit";
                strZh = "技术标评委分界点";
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (dicOld[strIndex].str == "-1" && dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "需要去掉最高分和最低分时的评委数");
                            cell.S(4, iTableIndex, 0, "不需要去掉最高分和最低分时的评委数");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "0" && dicNew[strIndex].str == "-1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "不需要去掉最高分和最低分时的评委数");
                            cell.S(4, iTableIndex, 0, "需要去掉最高分和最低分时的评委数");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else
                {
                    // This else covers both one-sided cases. When neither side has the key, no row
                    // is written.
                    if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                    {
                        if (dicNew[strIndex].str == "-1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, "需要去掉最高分和最低分时的评委数");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, "不需要去掉最高分和最低分时的评委数");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                    {
                        if (dicOld[strIndex].str == "-1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "需要去掉最高分和最低分时的评委数");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "不需要去掉最高分和最低分时的评委数");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                #endregion

                // The prefix is cleared so the 2.1 and 2.2 items below carry only their own
                // labels.
                strZh = "";
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "2.1评标办法商务标设置：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                // Refresh redraws the grid, and Application.DoEvents pumps pending window messages
                // so the form stays responsive during this long build. Event handlers of the form
                // can run at these points while the table is only partly built.
                cell.Refresh();
                Application.DoEvents();
                //对比值
                CheckOneItem(strZh, "PriceTotal", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "IsGSJZZ", cell, ref iTableIndex, ref iNum);
                // GSShuoming is compared only when the new side's IsGSJZZ is "1". A change to that
                // text is not reported once the new flag is off.
                if (dicNew.ContainsKey("IsGSJZZ") && dicNew["IsGSJZZ"].str == "1")
                {
                    CheckOneItem(strZh, "GSShuoming", cell, ref iTableIndex, ref iNum);
                }
                CheckOneItem(strZh, "RemoveMax", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "RemoveMin", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "Pjjxs", cell, ref iTableIndex, ref iNum);
                //是否需要去掉最高分及其相应评标基准价和最低分及其相应评标基准价后的算术平均值：
                CheckOneItem(strZh, "RemoveMaxMin", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "RemoveMinMin", cell, ref iTableIndex, ref iNum);
                //：偏差率算法，偏差率用符号 “Zf” 表示
                CheckOneItem(strZh, "Zf", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "Sfkf", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "Xfkf", cell, ref iTableIndex, ref iNum);
                // These four keys are handed to CheckBsFx as one group, so the array order matters
                // to it. The same array variable is reassigned for each later group.
                string[] strBSys = { "otPsys", "otPsbz", "otMinDF", "otMaxDF" };
                CheckBsFx(strBSys, strZh, cell, ref iTableIndex, ref iNum);
                // CheckOneItemBS takes an extra empty string before the key, unlike CheckOneItem.
                CheckOneItemBS(strZh, "", "HuiZongType", cell, ref iTableIndex, ref iNum);

                #region 2.2评标办法技术标设置：
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "2.2评标办法技术标设置：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "2.2.1施工组织设计：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                //施工组织设计
                CheckOneItem(strZh, "TechTotal", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "ShiGongHZ", cell, ref iTableIndex, ref iNum);
                CheckOneItem(strZh, "TechPFLX", cell, ref iTableIndex, ref iNum);
                // When both sides use PBBF "1", the field strtechpflx chooses the shape. "2"
                // compares four keys as a group. Any other value compares two keys and then calls
                // CheckOneItemBsFz. Otherwise only sgPsys and sgPsbz are compared, one at a time.
                if (bIs2Type)
                {
                    //如果是2类
                    if (strtechpflx == "2")
                    {
                        strBSys = new string[] { "sgPsys", "sgPsbz", "sgMinDF", "sgMaxDF" };
                        CheckBsFx(strBSys, strZh, cell, ref iTableIndex, ref iNum);
                    }
                    else
                    {
                        strBSys = new string[] { "sgPsys", "sgPsbz" };
                        CheckBsFx(strBSys, strZh, cell, ref iTableIndex, ref iNum);
                        CheckOneItemBsFz(strZh, cell, ref iTableIndex, ref iNum);
                    }
                }
                else
                {
                    //说明：施工组织设计评分比较特殊，只会存在评满等于评满成分制
                    CheckOneItemBS(strZh, "", "sgPsys", cell, ref iTableIndex, ref iNum);
                    CheckOneItemBS(strZh, "", "sgPsbz", cell, ref iTableIndex, ref iNum);
                }

                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "2.2.2项目管理机构：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                //项目管理机构
                CheckOneItem(strZh, "ManageTotal", cell, ref iTableIndex, ref iNum);
                // The 项目管理机构 group reuses strBSys with the xm-prefixed keys in the same four-slot
                // order.
                strBSys = new string[] { "xmPsys", "xmPsbz", "xmMinDF", "xmMaxDF" };
                CheckBsFx(strBSys, strZh, cell, ref iTableIndex, ref iNum);
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "2.2.3其他因素：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                CheckOneItem(strZh, "OtherTotal", cell, ref iTableIndex, ref iNum);
                // Same four-slot group for 其他因素, using the qt-prefixed keys.
                strBSys = new string[] { "qtPsys", "qtPsbz", "qtMinDF", "qtMaxDF" };
                CheckBsFx(strBSys, strZh, cell, ref iTableIndex, ref iNum);
                #endregion
                #endregion

                #region 资格审查
                //三、资格审查
                strZh = "";
                // Section three heading. Its strZh was reset to empty just above, so its items
                // carry no clause prefix.
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "三、资格审查：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);
                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                strIndex = "IsAllowZGYS";
                // Both holders are cleared, then filled on each branch where a side has the key.
                // If neither side has IsAllowZGYS they stay "", and the 3.5 to 3.7 blocks are then
                // decided by the flags alone.
                strOldZfzzfHf = "";
                strNewZfzzfHf = "";
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    strOldZfzzfHf = dicOld[strIndex].str;
                    strNewZfzzfHf = dicNew[strIndex].str;
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        // Here "0" means 资格预审 and "1" means 资格后审. Differing values outside that
                        // pair write no row, but the raw values are still recorded above.
                        if (dicOld[strIndex].str == "0" && dicNew[strIndex].str == "1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            // The label comes from dicOld in the both-present case, while the
                            // one-sided cases take it from whichever side has the key.
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "资格预审");
                            cell.S(4, iTableIndex, 0, "资格后审");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "1" && dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "资格后审");
                            cell.S(4, iTableIndex, 0, "资格预审");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else
                {
                    if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                    {
                        strOldZfzzfHf = "";
                        strNewZfzzfHf = dicNew[strIndex].str;
                        if (dicNew[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, "资格预审");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicNew[strIndex].str == "1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, "资格后审");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                    {
                        strOldZfzzfHf = dicOld[strIndex].str;
                        strNewZfzzfHf = "";
                        if (dicOld[strIndex].str == "0")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "资格预审");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicOld[strIndex].str == "1")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "资格后审");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                #region 3.1项目管理机构条件
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "3.1项目管理机构条件：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                // 3.1 items are compared with no prefix. Each call may or may not write a row,
                // depending on the helper.
                CheckOneItem("", "jgCLYQ", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jgZXKCL", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jgTBRKCL", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jgQTCLMC", cell, ref iTableIndex, ref iNum);
                cell.Refresh();
                Application.DoEvents();
                #endregion

                #region  3.2项目经理条件
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "3.2项目经理条件：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                CheckOneItem("", "jlCLYQ", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jlZXKCL", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jlTBRKCL", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jlQTCLMC", cell, ref iTableIndex, ref iNum);
                cell.Refresh();
                Application.DoEvents();
                #endregion

                #region  3.3资质条件
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "3.3资质条件：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                CheckOneItem("", "zzCLYQ", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "zzZXKCL", cell, ref iTableIndex, ref iNum);
                cell.Refresh();
                Application.DoEvents();
                #endregion

                #region 3.4类似项目
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "3.4近年完成的类似项目：");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                CheckOneItem("", "jnLSXMYQ", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jnNFYQ", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jnZXKCL", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "jnQTCLMC", cell, ref iTableIndex, ref iNum);
                #endregion

                #region 后审可选项
                // The three flags are already false from their declarations. Clearing them here
                // makes sure only the new-side reads just below can set them.
                bIsCaiWuCB = false;
                bIsXinYuCB = false;
                bIsQTYQCB = false;
                Application.DoEvents();
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                // This heading has no marker characters, so the cleanup and styling passes match
                // it by its exact text 后审可选项.
                cell.S(1, iTableIndex, 0, "后审可选项");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);
                iTableIndex++;

                // "true" renders as 选择 and any other present value as 不选择. Only the new side's
                // "true" sets bIsCaiWuCB; the same holds for XinYuCB and QTYQCB below.
                strIndex = "CaiWuCB";
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        bIsCaiWuCB = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                strIndex = "XinYuCB";
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        bIsXinYuCB = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                strIndex = "QTYQCB";
                strOld = "";
                if (dicOld.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        bIsQTYQCB = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    if (dicNew.ContainsKey(strIndex))
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                    }
                    else
                    {
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                    }
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                #endregion

                #region 3.5 财务要求
                // The 3.5 to 3.7 blocks are all skipped when IsAllowZGYS moves from "1" (资格后审) to
                // "0" (资格预审). Otherwise each block depends only on its new-side flag. For example,
                // old CaiWuCB "true" and new "false" yields a change row above, but no 3.5 block.
                if (!(strOldZfzzfHf == "1" && strNewZfzzfHf == "0"))
                {
                    if (bIsCaiWuCB)
                    {

                        cell.Refresh();
                        Application.DoEvents();
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                        cell.S(1, iTableIndex, 0, "3.5财务要求：");
                        cell.SetCellAlign(1, iTableIndex, 0, 1);
                        cell.SetCellAlign(1, iTableIndex, 0, 32);

                        iTableIndex++;
                        CheckOneItem("", "Cwyq", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "cwNFYQ", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "cwTBRKCL", cell, ref iTableIndex, ref iNum);
                        cell.Refresh();
                        Application.DoEvents();
                    }
                    #endregion
                    #region  3.6信誉要求
                    if (bIsXinYuCB)
                    {

                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                        cell.S(1, iTableIndex, 0, "3.6信誉要求：");
                        cell.SetCellAlign(1, iTableIndex, 0, 1);
                        cell.SetCellAlign(1, iTableIndex, 0, 32);

                        iTableIndex++;
                        CheckOneItem("", "xyCLYQ", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "xyYQNR", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "xyTBRKCL", cell, ref iTableIndex, ref iNum);
                        cell.Refresh();
                        Application.DoEvents();
                    }
                    #endregion

                    #region 3.7 其他要求
                    if (bIsQTYQCB)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                        cell.S(1, iTableIndex, 0, "3.7其他要求：");
                        cell.SetCellAlign(1, iTableIndex, 0, 1);
                        cell.SetCellAlign(1, iTableIndex, 0, 32);

                        iTableIndex++;
                        CheckOneItem("", "qtCLYQ", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "qtYQNR", cell, ref iTableIndex, ref iNum);
                        CheckOneItem("", "qtTBRKCL", cell, ref iTableIndex, ref iNum);
                        cell.Refresh();
                        Application.DoEvents();
                    }
                }
                #endregion
                //三、资格审查
                #endregion
                #region 四、招标文件
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                // Chapter four heading. Like every heading, it stays only if an item or
                // sub-heading follows it after cleanup.
                cell.S(1, iTableIndex, 0, "四、招标文件");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                strZh = "";

                #region 封面
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                // "封面" starts with 封. The cleanup tests look for markers after the first
                // character, so this heading is never treated as one by them. The styling loop
                // recognises it by its exact text.
                cell.S(1, iTableIndex, 0, "封面");
                iTableIndex++;

                strBaoBiaoName = new string[] { "BiaoDuanMC", "BiaoDuanBM", "Zbr" };
                strZh = "";
                for (int iFm = 0; iFm < strBaoBiaoName.GetLength(0); iFm++)
                {
                    CheckOneItem(strZh, strBaoBiaoName[iFm], cell, ref iTableIndex, ref iNum);
                }
                // Date parts are compared one key at a time. The first key that differs, or that
                // exists on only one side, sets the mode in iBiaoNum and stops the loop. Keys
                // absent from both sides are skipped, and bCheckTemp stays true when nothing
                // differs.
                string[] strZbwj = { "zbwjyear", "zbwjmonth", "zbwjday" };
                bool bCheckTemp = true;
                iBiaoNum = 0;
                for (int iZbwj = 0; iZbwj < strZbwj.GetLength(0); iZbwj++)
                {
                    if (dicOld.ContainsKey(strZbwj[iZbwj]) && dicNew.ContainsKey(strZbwj[iZbwj]))
                    {
                        if (dicOld[strZbwj[iZbwj]].str != dicNew[strZbwj[iZbwj]].str)
                        {
                            iBiaoNum = 0;
                            bCheckTemp = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(strZbwj[iZbwj]) && dicNew.ContainsKey(strZbwj[iZbwj]))
                    {
                        iBiaoNum = 1;
                        bCheckTemp = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(strZbwj[iZbwj]) && !dicNew.ContainsKey(strZbwj[iZbwj]))
                    {
                        iBiaoNum = 2;
                        bCheckTemp = false;
                        break;
                    }
                }

                if (!bCheckTemp)
                {
                    // Mode 0 reads all three parts from both dictionaries, so every part must
                    // exist on both sides. A part missing on either side throws, and the exception
                    // ends the whole build in the catch.
                    if (iBiaoNum == 0)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + "日期");
                        cell.S(3, iTableIndex, 0, dicOld[strZbwj[0]].str + "年" + dicOld[strZbwj[1]].str + "月" + dicOld[strZbwj[2]].str + "日");
                        cell.S(4, iTableIndex, 0, dicNew[strZbwj[0]].str + "年" + dicNew[strZbwj[1]].str + "月" + dicNew[strZbwj[2]].str + "日");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (iBiaoNum == 1)
                    {
                        // Mode 1 writes a row only if at least one new part is non-empty. It
                        // indexes all three new keys directly, so each must exist.
                        if (dicNew[strZbwj[0]].str != "" || dicNew[strZbwj[1]].str != "" || dicNew[strZbwj[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "日期");
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, dicNew[strZbwj[0]].str + "年" + dicNew[strZbwj[1]].str + "月" + dicNew[strZbwj[2]].str + "日");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (iBiaoNum == 2)
                    {
                        // Mode 2 mirrors mode 1 on the old side. The date is shown only on the
                        // original side, with the new side left blank.
                        if (dicOld[strZbwj[0]].str != "" || dicOld[strZbwj[1]].str != "" || dicOld[strZbwj[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "日期");
                            cell.S(3, iTableIndex, 0, dicOld[strZbwj[0]].str + "年" + dicOld[strZbwj[1]].str + "月" + dicOld[strZbwj[2]].str + "日");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                #endregion

                #region 第一章 投标人须知前附表
                bCheckTemp = true;
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "第一章 投标人前附表");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                //投标人前附表
                strBaoBiaoName = new string[] { "Zbr", "Zbfdz",
                            "ZBLxr", "ZbfTel", "ZhaoBiaoDL","ZhaoBiaoDLAddress",
                            "ZBDLlxr", "ZbdlTel", 
                            "BiaoDuanMC","GCDD","ZJLY","CZBL","ZJLS","ZBFW","Jhgq" };
                // Walked in step with strBaoBiaoName, 15 entries each, so index i pairs a key with
                // its clause prefix. Inserting a key means inserting its prefix at the same
                // position.
                string[] strZhJi = { "条款1.1.2：", "条款1.1.2：", 
                            "条款1.1.2：", "条款1.1.2：", 
                            "条款1.1.3：", "条款1.1.3：", 
                            "条款1.1.3：", "条款1.1.3：", 
                            "条款1.1.4：", "条款1.1.5：","条款1.2.1：","条款1.2.2：","条款1.2.3：","条款1.3.1：","条款1.3.2："};
                for (int iQfb = 0; iQfb < strBaoBiaoName.GetLength(0); iQfb++)
                {
                    CheckOneItem(strZhJi[iQfb], strBaoBiaoName[iQfb], cell, ref iTableIndex, ref iNum);
                }
                // Planned start date uses the same three-part, three-mode comparison as the cover
                // date. The prefix is set once for it and for the completion date that follows.
                string[] strKgrq = { "KGYear", "KGMonth", "KGDay" };
                strZh = "条款1.3.2：";
                bCheckTemp = true;
                iBiaoNum = 0;
                for (int iKgrq = 0; iKgrq < strKgrq.GetLength(0); iKgrq++)
                {
                    if (dicOld.ContainsKey(strKgrq[iKgrq]) && dicNew.ContainsKey(strKgrq[iKgrq]))
                    {
                        if (dicOld[strKgrq[iKgrq]].str != dicNew[strKgrq[iKgrq]].str)
                        {
                            iBiaoNum = 0;
                            bCheckTemp = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(strKgrq[iKgrq]) && dicNew.ContainsKey(strKgrq[iKgrq]))
                    {
                        iBiaoNum = 1;
                        bCheckTemp = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(strKgrq[iKgrq]) && !dicNew.ContainsKey(strKgrq[iKgrq]))
                    {
                        iBiaoNum = 2;
                        bCheckTemp = false;
                        break;
                    }
                }

                if (!bCheckTemp)
                {
                    if (iBiaoNum == 0)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + "计划开工日期");
                        cell.S(3, iTableIndex, 0, dicOld[strKgrq[0]].str + "年" + dicOld[strKgrq[1]].str + "月" + dicOld[strKgrq[2]].str + "日");
                        cell.S(4, iTableIndex, 0, dicNew[strKgrq[0]].str + "年" + dicNew[strKgrq[1]].str + "月" + dicNew[strKgrq[2]].str + "日");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (iBiaoNum == 1)
                    {
                        if (dicNew[strKgrq[0]].str != "" || dicNew[strKgrq[1]].str != "" || dicNew[strKgrq[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            // Unlike the cover date, mode 1 here fills each part only if its key
                            // exists and leaves "" otherwise. A new side holding only a year
                            // therefore renders with empty month and day slots.
                            string[] strKgrqTemp = { "", "", "" };
                            for (int iKgrq = 0; iKgrq < strKgrq.GetLength(0); iKgrq++)
                            {
                                if (dicNew.ContainsKey(strKgrq[iKgrq]))
                                {
                                    strKgrqTemp[iKgrq] = dicNew[strKgrq[iKgrq]].str;
                                }
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "计划开工日期");
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, strKgrqTemp[0] + "年" + strKgrqTemp[1] + "月" + strKgrqTemp[2] + "日");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (iBiaoNum == 2)
                    {
                        if (dicOld[strKgrq[0]].str != "" || dicOld[strKgrq[1]].str != "" || dicOld[strKgrq[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "计划开工日期");
                            cell.S(3, iTableIndex, 0, dicOld[strKgrq[0]].str + "年" + dicOld[strKgrq[1]].str + "月" + dicOld[strKgrq[2]].str + "日");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }

                // Planned completion date, with the same logic as the start date.
                string[] strJgrq = { "JGYear", "JGMonth", "JGDay" };
                strZh = "条款1.3.2：";
                bCheckTemp = true;
                iBiaoNum = 0;
                for (int iJgrq = 0; iJgrq < strJgrq.GetLength(0); iJgrq++)
                {
                    if (dicOld.ContainsKey(strJgrq[iJgrq]) && dicNew.ContainsKey(strJgrq[iJgrq]))
                    {
                        if (dicOld[strJgrq[iJgrq]].str != dicNew[strJgrq[iJgrq]].str)
                        {
                            iBiaoNum = 0;
                            bCheckTemp = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(strJgrq[iJgrq]) && dicNew.ContainsKey(strJgrq[iJgrq]))
                    {
                        iBiaoNum = 1;
                        bCheckTemp = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(strJgrq[iJgrq]) && !dicNew.ContainsKey(strJgrq[iJgrq]))
                    {
                        iBiaoNum = 2;
                        bCheckTemp = false;
                        break;
                    }
                }

                if (!bCheckTemp)
                {
                    if (iBiaoNum == 0)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + "计划竣工日期");
                        cell.S(3, iTableIndex, 0, dicOld[strJgrq[0]].str + "年" + dicOld[strJgrq[1]].str + "月" + dicOld[strJgrq[2]].str + "日");
                        cell.S(4, iTableIndex, 0, dicNew[strJgrq[0]].str + "年" + dicNew[strJgrq[1]].str + "月" + dicNew[strJgrq[2]].str + "日");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (iBiaoNum == 1)
                    {
                        if (dicNew[strJgrq[0]].str != "" || dicNew[strJgrq[1]].str != "" || dicNew[strJgrq[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            string[] strKgrqTemp = { "", "", "" };
                            for (int iJgrq = 0; iJgrq < strJgrq.GetLength(0); iJgrq++)
                            {
                                if (dicNew.ContainsKey(strJgrq[iJgrq]))
                                {
                                    strKgrqTemp[iJgrq] = dicNew[strJgrq[iJgrq]].str;
                                }
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "计划竣工日期");
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, strKgrqTemp[0] + "年" + strKgrqTemp[1] + "月" + strKgrqTemp[2] + "日");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (iBiaoNum == 2)
                    {
                        if (dicOld[strJgrq[0]].str != "" || dicOld[strJgrq[1]].str != "" || dicOld[strJgrq[2]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "计划竣工日期");
                            cell.S(3, iTableIndex, 0, dicOld[strJgrq[0]].str + "年" + dicOld[strJgrq[1]].str + "月" + dicOld[strJgrq[2]].str + "日");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                //质量要求
                bCheckTemp = true;
                strIndex = "Zlyq";

                strZh = "条款1.3.3：";
                CheckOneItem(strZh, strIndex, cell, ref iTableIndex, ref iNum);

                // Six qualification keys, all compared under clause 1.4.1.
                string[] strzzcltj ={ "Zztj", "Cwyq", "Yjyq", "Xyyq", "Xmjlzg", "Qtyq" };
                strZh = "条款1.4.1：";

                for (int zzclNum = 0; zzclNum < strzzcltj.GetLength(0); zzclNum++)
                {
                    CheckOneItem(strZh, strzzcltj[zzclNum], cell, ref iTableIndex, ref iNum);
                }
                strZh = "条款1.4.2：";
                strOld = "";
                strNew = "";

                // Bjslh is checked after Jslh, so if both read "true" the side shows 不接受联合体投标.
                // With neither "true", the side is "".
                if (dicOld.ContainsKey("Jslh") && dicOld["Jslh"].str == "true")
                {
                    strOld = "接受联合体投标";
                }
                if (dicNew.ContainsKey("Jslh") && dicNew["Jslh"].str == "true")
                {
                    strNew = "接受联合体投标";
                }
                if (dicOld.ContainsKey("Bjslh") && dicOld["Bjslh"].str == "true")
                {
                    strOld = "不接受联合体投标";
                }
                if (dicNew.ContainsKey("Bjslh") && dicNew["Bjslh"].str == "true")
                {
                    strNew = "不接受联合体投标";
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否接受联合体投标");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                #region 条款1.9.1：
                strIndex = "Tkxc";
                strZh = "条款1.9.1：";
                // When both sides have Tkxc and differ, only the new value is inspected. The old
                // text is written as its opposite. For example, new "true" shows 不组织踏勘现场 → 组织踏勘现场,
                // whatever the old value actually held.
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (dicNew[strIndex].str == "true")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "不组织踏勘现场");
                            cell.S(4, iTableIndex, 0, "组织踏勘现场");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicNew[strIndex].str == "false")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "组织踏勘现场");
                            cell.S(4, iTableIndex, 0, "不组织踏勘现场");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "组织踏勘现场");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicNew[strIndex].str == "false")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "不组织踏勘现场");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "组织踏勘现场");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicOld[strIndex].str == "false")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "不组织踏勘现场");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                }
                #endregion

                #region 踏勘现场时间
                // The site-visit time has four parts. The fourth is rendered with 分 after the day,
                // in the form year年month月day日minute分.
                string[] strTksj = { "Tksjyear", "Tksjmonth", "Tksjday", "Tksjminute" };
                strZh = "条款1.9.1：";
                bCheckTemp = true;
                iBiaoNum = 0;
                for (int strTks = 0; strTks < strTksj.GetLength(0); strTks++)
                {
                    if (dicOld.ContainsKey(strTksj[strTks]) && dicNew.ContainsKey(strTksj[strTks]))
                    {
                        if (dicOld[strTksj[strTks]].str != dicNew[strTksj[strTks]].str)
                        {
                            iBiaoNum = 0;
                            bCheckTemp = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(strTksj[strTks]) && dicNew.ContainsKey(strTksj[strTks]))
                    {
                        iBiaoNum = 1;
                        bCheckTemp = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(strTksj[strTks]) && !dicNew.ContainsKey(strTksj[strTks]))
                    {
                        iBiaoNum = 2;
                        bCheckTemp = false;
                        break;
                    }
                }

                if (!bCheckTemp)
                {
                    if (iBiaoNum == 0)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + "踏勘现场时间");
                        cell.S(3, iTableIndex, 0, dicOld[strTksj[0]].str + "年" + dicOld[strTksj[1]].str + "月" + dicOld[strTksj[2]].str + "日"
                            + dicOld[strTksj[3]].str + "分");
                        cell.S(4, iTableIndex, 0, dicNew[strTksj[0]].str + "年" + dicNew[strTksj[1]].str + "月" + dicNew[strTksj[2]].str + "日"
                            + dicNew[strTksj[3]].str + "分");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (iBiaoNum == 1)
                    {
                        // Mode 1 writes a row if any of the four new parts is non-empty. It then
                        // fills each part from dicNew only where the key exists.
                        if (dicNew[strTksj[0]].str != "" || dicNew[strTksj[1]].str != "" || dicNew[strTksj[2]].str != ""
                            || dicNew[strTksj[3]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "踏勘现场时间");
                            cell.S(3, iTableIndex, 0, "");
                            string[] strKgrqTemp = { "", "", "", "" };
                            for (int iTks = 0; iTks < strTksj.GetLength(0); iTks++)
                            {
                                if (dicNew.ContainsKey(strTksj[iTks]))
                                {
                                    strKgrqTemp[iTks] = dicNew[strTksj[iTks]].str;
                                }
                            }
                            cell.S(4, iTableIndex, 0, strKgrqTemp[0] + "年" + strKgrqTemp[1] + "月" + strKgrqTemp[2] + "日"
                                + strKgrqTemp[3] + "分");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (iBiaoNum == 2)
                    {
                        if (dicOld[strTksj[0]].str != "" || dicOld[strTksj[1]].str != "" || dicOld[strTksj[2]].str != ""
                            || dicOld[strTksj[3]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "踏勘现场时间");
                            cell.S(3, iTableIndex, 0, dicOld[strTksj[0]].str + "年" + dicOld[strTksj[1]].str + "月" + dicOld[strTksj[2]].str + "日"
                                + dicOld[strTksj[3]].str + "分");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                #endregion
                #region 踏勘现场地点
                bCheckTemp = true;
                strIndex = "Tkdd";

                strZh = "条款1.9.1：";
                CheckOneItem(strZh, strIndex, cell, ref iTableIndex, ref iNum);
                #endregion
                #region 允许分包
                strIndex = "Yxfb";
                strZh = "条款1.11：";

                // Permitted subcontracting uses the same shape as Tkxc: when both sides differ,
                // the old text is the opposite of the new value.
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (dicNew[strIndex].str == "true")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "不允许分包");
                            cell.S(4, iTableIndex, 0, "允许分包");
                            iTableIndex++;
                            iNum++;
                        }
                        else if (dicNew[strIndex].str == "false")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                            cell.S(3, iTableIndex, 0, "允许分包");
                            cell.S(4, iTableIndex, 0, "不允许分包");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str == "true")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "允许分包");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicNew[strIndex].str == "false")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, "不允许分包");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str == "true")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "允许分包");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (dicOld[strIndex].str == "false")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "不允许分包");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                }
                //比较变量
                string[] strZzfb = { "Fbyq", "Fbje", "Dsryq" };
                string[] strZhFb = { "条款1.11：", "条款1.11：", "条款1.11：" };

                for (int strZzfbNum = 0; strZzfbNum < strZzfb.GetLength(0); strZzfbNum++)
                {
                    CheckOneItem(strZhFb[strZzfbNum], strZzfb[strZzfbNum], cell, ref iTableIndex, ref iNum);
                }
                #endregion

                strOld = "";
                strNew = "";
                // "true" renders as 允许偏离 and any other present value as 不允许偏离. An absent key gives
                // "".
                if (dicOld.ContainsKey("Yxpl"))
                {
                    if (dicOld["Yxpl"].str == "true")
                    {
                        strOld = "允许偏离";
                    }
                    else
                    {
                        strOld = "不允许偏离";
                    }
                }
                if (dicNew.ContainsKey("Yxpl"))
                {
                    if (dicNew["Yxpl"].str == "true")
                    {
                        strNew = "允许偏离";
                    }
                    else
                    {
                        strNew = "不允许偏离";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "允许偏离的说明由");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                CheckOneItem("条款1.12：", "Yxplyq", cell, ref iTableIndex, ref iNum);
                CheckOneItem("条款2.1：", "Zbqtcl", cell, ref iTableIndex, ref iNum);

                CheckOneItem("条款2.2.1：", "Tbryqjzsj", cell, ref iTableIndex, ref iNum);
                // Bid deadline parts. The loop bound comes from strTksj, which also has four
                // entries, so all four deadline parts are checked.
                string[] strTbjzsj = { "TbjzYear", "TbjzMonth", "TbjzDay", "TbjzMinute" };
                strZh = "条款2.2.2：";
                bCheckTemp = true;
                iBiaoNum = 0;
                for (int strTks = 0; strTks < strTksj.GetLength(0); strTks++)
                {
                    if (dicOld.ContainsKey(strTbjzsj[strTks]) && dicNew.ContainsKey(strTbjzsj[strTks]))
                    {
                        if (dicOld[strTbjzsj[strTks]].str != dicNew[strTbjzsj[strTks]].str)
                        {
                            iBiaoNum = 0;
                            bCheckTemp = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(strTbjzsj[strTks]) && dicNew.ContainsKey(strTbjzsj[strTks]))
                    {
                        iBiaoNum = 1;
                        bCheckTemp = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(strTbjzsj[strTks]) && !dicNew.ContainsKey(strTbjzsj[strTks]))
                    {
                        iBiaoNum = 2;
                        bCheckTemp = false;
                        break;
                    }
                }

                if (!bCheckTemp)
                {
                    // As with the cover date, mode 0 indexes all four parts on both sides.
                    if (iBiaoNum == 0)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + "投标截止时间");
                        cell.S(3, iTableIndex, 0, dicOld[strTbjzsj[0]].str + "年" + dicOld[strTbjzsj[1]].str + "月" + dicOld[strTbjzsj[2]].str + "日"
                            + dicOld[strTbjzsj[3]].str + "分");
                        cell.S(4, iTableIndex, 0, dicNew[strTbjzsj[0]].str + "年" + dicNew[strTbjzsj[1]].str + "月" + dicNew[strTbjzsj[2]].str + "日"
                            + dicNew[strTbjzsj[3]].str + "分");
                        iTableIndex++;
                        iNum++;
                    }
                    else if (iBiaoNum == 1)
                    {
                        if (dicNew[strTbjzsj[0]].str != "" || dicNew[strTbjzsj[1]].str != "" || dicNew[strTbjzsj[2]].str != ""
                            || dicNew[strTbjzsj[3]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "投标截止时间");
                            cell.S(3, iTableIndex, 0, "");
                            cell.S(4, iTableIndex, 0, dicNew[strTbjzsj[0]].str + "年" + dicNew[strTbjzsj[1]].str + "月" + dicNew[strTbjzsj[2]].str + "日"
                                + dicNew[strTbjzsj[3]].str + "分");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    else if (iBiaoNum == 2)
                    {
                        if (dicOld[strTbjzsj[0]].str != "" || dicOld[strTbjzsj[1]].str != "" || dicOld[strTbjzsj[2]].str != ""
                            || dicOld[strTbjzsj[3]].str != "")
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, strZh + "投标截止时间");
                            cell.S(3, iTableIndex, 0, dicOld[strTbjzsj[0]].str + "年" + dicOld[strTbjzsj[1]].str + "月" + dicOld[strTbjzsj[2]].str + "日"
                                + dicOld[strTbjzsj[3]].str + "分");
                            cell.S(4, iTableIndex, 0, "");
                            iTableIndex++;
                            iNum++;
                        }
                    }
                }

                bCheckTemp = true;
                // Four keys paired with a new set of four clause prefixes in strZhJi.
                string[] strzzcltjtwo ={ "Dzwj", "Qtcl", "TouBiaoYouXiao", "BZJMoney" };
                strZhJi = new string[] { "条款3.1.1：", "条款3.1.1：", "条款3.3.1：", "条款3.4.1："};
                for (int iTwo = 0; iTwo < strzzcltjtwo.GetLength(0); iTwo++)
                {
                    CheckOneItem(strZhJi[iTwo], strzzcltjtwo[iTwo], cell, ref iTableIndex, ref iNum);
                }
                strZh = "条款3.4.1";
                string strOldTmp = "";
                string strNewTmp = "";
                strOld = "";
                strNew = "";
                // Bzjbwt is checked after Bzjwt, so when both are "true" the side shows 不委托代收.
                // Neither "true" leaves "".
                if (dicOld.ContainsKey("Bzjwt") && dicOld["Bzjwt"].str == "true")
                {
                    strOld = "委托代收";
                }
                if (dicNew.ContainsKey("Bzjwt") && dicNew["Bzjwt"].str == "true")
                {
                    strNew = "委托代收";
                }
                if (dicOld.ContainsKey("Bzjbwt") && dicOld["Bzjbwt"].str == "true")
                {
                    strOld = "不委托代收";
                }
                if (dicNew.ContainsKey("Bzjbwt") && dicNew["Bzjbwt"].str == "true")
                {
                    strNew = "不委托代收";
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "投标保证金");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                // The same six payment flags as the earlier deposit list, in a different order and
                // with fixed names instead of shuoming. Each selected name gets a trailing "，".
                // For example, Xj and Dh give "现金，电汇，", which the code below trims to "现金，电汇".
                strBaoBiaoName = new string[] { "Xj", "Yhhp", "Zp", "Dh", "Yhbh", "Yhbp" };
                string[] strBaoZhengMc = new string[] { "现金", "银行汇票", "支票", "电汇", "银行保函", "银行本票" };
                strZh = "条款3.4.1：";
                strOld = "";
                strNew = "";
                for (int iBzj = 0; iBzj < strBaoBiaoName.GetLength(0); iBzj++)
                {
                    if (dicOld.ContainsKey(strBaoBiaoName[iBzj]) && dicOld[strBaoBiaoName[iBzj]].str == "true")
                    {
                        strOld = strOld + strBaoZhengMc[iBzj] + "，";
                    }
                    if (dicNew.ContainsKey(strBaoBiaoName[iBzj]) && dicNew[strBaoBiaoName[iBzj]].str == "true")
                    {
                        strNew = strNew + strBaoZhengMc[iBzj] + "，";
                    }
                }
                if (strOld != strNew)
                {
                    // The non-empty guard matters: Substring(Length - 1) on an empty string
                    // throws. Trimming happens only after the comparison, so both sides are
                    // compared with their trailing commas.
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "投标保证金允许交纳方式");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                //Zh账号 Hm户名 Sdkh 收款单位 Khyh开户银行
                string[] strYhbWt = { "Zh", "Hm", "Skdw", "Khyh" };
                strZh = "条款3.4.1：";
                for (int iWt = 0; iWt < strYhbWt.GetLength(0); iWt++)
                {
                    CheckOneItem(strZh, strYhbWt[iWt], cell, ref iTableIndex, ref iNum);
                }

                #region 

                // Three required-document checkboxes. Each key that reads "true" adds its fixed
                // name followed by "，".
                string[] strZzyauqTemp = { "ZiZhiCL1", "ZiZhiCL2", "ZiZhiCL3" };
                string[] strZzyauqName = { "营业执照", "资质证书", "安全生产许可证" };
                strZh = "条款3.5.1：";
                strOld = "";
                strNew = "";
                for (int iZch = 0; iZch < strZzyauqTemp.GetLength(0); iZch++)
                {
                    if (dicOld.ContainsKey(strZzyauqTemp[iZch]) && dicOld[strZzyauqTemp[iZch]].str == "true")
                    {
                        strOld = strOld + strZzyauqName[iZch] + "，";
                    }
                    if (dicNew.ContainsKey(strZzyauqTemp[iZch]) && dicNew[strZzyauqTemp[iZch]].str == "true")
                    {
                        strNew = strNew + strZzyauqName[iZch] + "，";
                    }
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "基本条件");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                // Seven keys but six names. The loop is bounded by the names, so the first six
                // keys are checkboxes, and the seventh, XMJLQTCLMC, is handled separately as free
                // text.
                string[] strXmjlTemp = { "XMJLZGCL1", "XMJLZGCL2", "XMJLZGCL3", "XMJLZGCL4", "XMJLZGCL5", "XMJLZGCL6", "XMJLQTCLMC" };
                string[] strXmjlName = { "建造师证书", "养老保险证明", "身份证", "职称证书", "学历证书", "其他材料" };
                strZh = "条款3.5.2：";
                strOld = "";
                strNew = "";
                for (int iXmjl = 0; iXmjl < strXmjlName.GetLength(0); iXmjl++)
                {
                    if (dicOld.ContainsKey(strXmjlTemp[iXmjl]) && dicOld[strXmjlTemp[iXmjl]].str == "true")
                    {
                        strOld = strOld + strXmjlName[iXmjl] + "，";
                    }
                    if (dicNew.ContainsKey(strXmjlTemp[iXmjl]) && dicNew[strXmjlTemp[iXmjl]].str == "true")
                    {
                        strNew = strNew + strXmjlName[iXmjl] + "，";
                    }
                }
                // Index 6 is the free-text key. Its value is appended raw with no comma, after any
                // checked names.
                int iLastIndex = strXmjlTemp.GetLength(0) - 1;
                if (dicOld.ContainsKey(strXmjlTemp[iLastIndex]))
                {
                    strOld = strOld + dicOld[strXmjlTemp[iLastIndex]].str;
                }
                if (dicNew.ContainsKey(strXmjlTemp[iLastIndex]))
                {
                    strNew = strNew + dicNew[strXmjlTemp[iLastIndex]].str;
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "项目经理资料表要求的材料");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                string[] strYjylTemp = { "YeJiLSXMYQ", "YeJiNFYQ", "YeJiZXKCL1", "YeJiZXKCL2", "YeJiZXKCL3", "YeJiTBRKCL", "YeJiQTCLMC" };
                string[] strYjylName = { "类似项目", "年份要求", "中标通知书", "合同协议书", "工程验收证书", "业绩其他材料", "业绩其他材料名称" };
                strZh = "条款3.5.3：";
                strOld = "";
                strNew = "";
                // The first two keys are free text, each appended with a trailing "，" whenever the
                // key exists.
                if (dicOld.ContainsKey(strYjylTemp[0]))
                {
                    strOld = strOld + dicOld[strYjylTemp[0]].str + "，";
                }
                if (dicNew.ContainsKey(strYjylTemp[0]))
                {
                    strNew = strNew + dicNew[strYjylTemp[0]].str + "，";
                }
                if (dicOld.ContainsKey(strYjylTemp[1]))
                {
                    strOld = strOld + dicOld[strYjylTemp[1]].str + "，";
                }
                if (dicNew.ContainsKey(strYjylTemp[1]))
                {
                    strNew = strNew + dicNew[strYjylTemp[1]].str + "，";
                }
                // Indices 2 to 5 are checkboxes that add their fixed names. The loop stops one
                // short of the end, and index 6 is appended below as raw text.
                for (int iYjyl = 2; iYjyl < strYjylName.GetLength(0) - 1; iYjyl++)
                {

                    if (dicOld.ContainsKey(strYjylTemp[iYjyl]) && dicOld[strYjylTemp[iYjyl]].str == "true")
                    {
                        strOld = strOld + strYjylName[iYjyl] + "，";
                    }
                    if (dicNew.ContainsKey(strYjylTemp[iYjyl]) && dicNew[strYjylTemp[iYjyl]].str == "true")
                    {
                        strNew = strNew + strYjylName[iYjyl] + "，";
                    }
                }
                iLastIndex = strYjylTemp.GetLength(0) - 1;
                if (dicOld.ContainsKey(strYjylTemp[iLastIndex]))
                {
                    strOld = strOld + dicOld[strYjylTemp[iLastIndex]].str;
                }
                if (dicNew.ContainsKey(strYjylTemp[iLastIndex]))
                {
                    strNew = strNew + dicNew[strYjylTemp[iLastIndex]].str;
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "近年完成的类似项目的要求");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strZh = "条款3.5.4：";
                strOld = "";
                strNew = "";

                // The year requirement is raw text plus "，". CaiWuTBRKCL "false" or "true" appends
                // one of two fixed phrases, and any other value adds nothing.
                if (dicOld.ContainsKey("CaiWuNFYQ"))
                {
                    strOld = strOld + dicOld["CaiWuNFYQ"].str + "，";
                }
                if (dicNew.ContainsKey("CaiWuNFYQ"))
                {
                    strNew = strNew + dicNew["CaiWuNFYQ"].str + "，";
                }
                if (dicOld.ContainsKey("CaiWuTBRKCL"))
                {
                    if (dicOld["CaiWuTBRKCL"].str == "false")
                    {
                        strOld = strOld + "不需要财务企业库材料，";
                    }
                    else if (dicOld["CaiWuTBRKCL"].str == "true")
                    {
                        strOld = strOld + "经会计师事务所或审计机构审计的财务会计报表，";
                    }
                }
                if (dicNew.ContainsKey("CaiWuTBRKCL"))
                {
                    if (dicNew["CaiWuTBRKCL"].str == "false")
                    {
                        strNew = strNew + "不需要财务企业库材料，";
                    }
                    else if (dicNew["CaiWuTBRKCL"].str == "true")
                    {
                        strNew = strNew + "经会计师事务所或审计机构审计的财务会计报表，";
                    }
                }

                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "近年财务状况的年份要求");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strZh = "条款3.5.5：";
                strOld = "";
                strNew = "";

                if (dicOld.ContainsKey("XinYuNFYQ"))
                {
                    strOld = strOld + dicOld["XinYuNFYQ"].str + "，";
                }
                if (dicNew.ContainsKey("XinYuNFYQ"))
                {
                    strNew = strNew + dicNew["XinYuNFYQ"].str + "，";
                }
                // The court and arbitration document name is appended without a comma, after the
                // year text's "，".
                if (dicOld.ContainsKey("XinYuZXKCL") && dicOld["XinYuZXKCL"].str == "true")
                {
                    strOld = strOld + "信誉法院仲裁书";
                }
                if (dicNew.ContainsKey("XinYuZXKCL") && dicNew["XinYuZXKCL"].str == "true")
                {
                    strNew = strNew + "信誉法院仲裁书";
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "近年发生的诉讼及仲裁情况的年份要求");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                string[] strQtyq = { "QTYQKCL1", "QTYQKCL2", "QTYQKCL3", "QTYQKCL4", "QTYQKCL5", "QTYQKCL6", "QTName" };
                string[] strQyName = { "工程获奖证书", "重合同守信用企业", "银行资信等级等信誉证书", "中标通知书（或进场交易证明书）和（或）合同协议书", "安全、质量、环保等管理体系认证证书", "其他材料明细", "其他要求明细" };
                strZh = "条款3.5.7：";
                strOld = "";
                strNew = "";
                // The loop covers indices 0 to 4 as checkboxes (length 7 minus 2). Index 5 and
                // index 6 are appended below as raw text.
                for (int iQtyq = 0; iQtyq < strQtyq.GetLength(0) - 2; iQtyq++)
                {
                    if (dicOld.ContainsKey(strQtyq[iQtyq]) && dicOld[strQtyq[iQtyq]].str == "true")
                    {
                        strOld = strOld + strQyName[iQtyq] + "，";
                    }
                    if (dicNew.ContainsKey(strQtyq[iQtyq]) && dicNew[strQtyq[iQtyq]].str == "true")
                    {
                        strNew = strNew + strQyName[iQtyq] + "，";
                    }
                }
                // Index 5, QTYQKCL6, adds its raw text plus "，"; index 6, QTName, is added raw
                // with no comma.
                iLastIndex = strQtyq.GetLength(0) - 2;
                if (dicOld.ContainsKey(strQtyq[iLastIndex]))
                {
                    strOld = strOld + dicOld[strQtyq[iLastIndex]].str + "，";
                }
                if (dicNew.ContainsKey(strQtyq[iLastIndex]))
                {
                    strNew = strNew + dicNew[strQtyq[iLastIndex]].str + "，";
                }
                iLastIndex = strQtyq.GetLength(0) - 1;
                if (dicOld.ContainsKey(strQtyq[iLastIndex]))
                {
                    strOld = strOld + dicOld[strQtyq[iLastIndex]].str;
                }
                if (dicNew.ContainsKey(strQtyq[iLastIndex]))
                {
                    strNew = strNew + dicNew[strQtyq[iLastIndex]].str;
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "其他要求");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strOld = "";
                strNew = "";
                strZh = "条款3.6：";
                // Both flags append rather than replace, so a side where both read "true" shows
                // both phrases in a row.
                if (dicOld.ContainsKey("Byxbxfa") && dicOld["Byxbxfa"].str == "true")
                {
                    strOld = strOld + "不允许备选方案，";
                }
                if (dicNew.ContainsKey("Byxbxfa") && dicNew["Byxbxfa"].str == "true")
                {
                    strNew = strNew + "不允许备选方案，";
                }
                if (dicOld.ContainsKey("Yxbxfa") && dicOld["Yxbxfa"].str == "true")
                {
                    strOld = strOld + "允许备选方案，";
                }
                if (dicNew.ContainsKey("Yxbxfa") && dicNew["Yxbxfa"].str == "true")
                {
                    strNew = strNew + "允许备选方案，";
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否允许递交备选投标方案");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }


                CheckOneItem("条款4.2.2：", "Qttbwj", cell, ref iTableIndex, ref iNum);
                //退还投标文件与否
                strOld = "";
                strNew = "";
                // The prefix used for the return-of-bid-documents row is 条款3.6：.
                strZh = "条款3.6：";
                if (dicOld.ContainsKey("Thtbwj") && dicOld["Thtbwj"].str == "true")
                {
                    strOld = strOld + "退还投标文件，";
                }
                if (dicNew.ContainsKey("Thtbwj") && dicNew["Thtbwj"].str == "true")
                {
                    strNew = strNew + "退还投标文件，";
                }
                if (dicOld.ContainsKey("Bthtbwj") && dicOld["Bthtbwj"].str == "true")
                {
                    strOld = strOld + "不退还投标文件，";
                }
                if (dicNew.ContainsKey("Bthtbwj") && dicNew["Bthtbwj"].str == "true")
                {
                    strNew = strNew + "不退还投标文件，";
                }
                // The Thnr text is added after whichever return choice is set, with a trailing "，"
                // that is trimmed once a difference is found.
                if (dicOld.ContainsKey("Thnr"))
                {
                    strOld = strOld + dicOld["Thnr"].str + "，";
                }
                if (dicNew.ContainsKey("Thnr"))
                {
                    strNew = strNew + dicNew["Thnr"].str + "，";
                }
                if (strOld != strNew)
                {
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否退还投标文件");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                CheckOneItem("条款5.1.1：", "KBDD", cell, ref iTableIndex, ref iNum);
                CheckOneItem("条款5.1.2：", "Tbrcjyq", cell, ref iTableIndex, ref iNum);

                strZh = "条款5.2：";
                strIndex = "JieMiEnd_Minute";
                // Values are shown with 分钟 appended, so "30" renders as 30分钟. A key present on
                // only one side produces a row only if its value is non-empty.
                if (dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != dicNew[strIndex].str)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, dicOld[strIndex].str + "分钟");
                        cell.S(4, iTableIndex, 0, dicNew[strIndex].str + "分钟");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (!dicOld.ContainsKey(strIndex) && dicNew.ContainsKey(strIndex))
                {
                    if (dicNew[strIndex].str != "")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicNew[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, "");
                        cell.S(4, iTableIndex, 0, dicNew[strIndex].str + "分钟");
                        iTableIndex++;
                        iNum++;
                    }
                }
                else if (dicOld.ContainsKey(strIndex) && !dicNew.ContainsKey(strIndex))
                {
                    if (dicOld[strIndex].str != "")
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, strZh + dicOld[strIndex].shuoming);
                        cell.S(3, iTableIndex, 0, dicOld[strIndex].str + "分钟");
                        cell.S(4, iTableIndex, 0, "");
                        iTableIndex++;
                        iNum++;
                    }
                }

                // strZhJi is reused to hold three committee keys. Each present key adds its
                // shuoming, its value and "人，". For example, label L with value 5 becomes L5人，.
                strZhJi = new string[] { "Weiyuan", "Zhaobiaoren", "Zhuanjia" };
                strOldTmp = "";
                strNewTmp = "";
                strZh = "条款6.1.1：";
                for (int iShb = 0; iShb < strZhJi.GetLength(0); iShb++)
                {
                    if (dicOld.ContainsKey(strZhJi[iShb]))
                    {
                        strOldTmp = strOldTmp + dicOld[strZhJi[iShb]].shuoming + dicOld[strZhJi[iShb]].str + "人，";
                    }
                    if (dicNew.ContainsKey(strZhJi[iShb]))
                    {
                        strNewTmp = strNewTmp + dicNew[strZhJi[iShb]].shuoming + dicNew[strZhJi[iShb]].str + "人，";
                    }
                }
                if (strOldTmp != strNewTmp)
                {
                    if (strOldTmp != "" && strOldTmp.Substring(strOldTmp.Length - 1) == "，")
                    {
                        strOldTmp = strOldTmp.Substring(0, strOldTmp.Length - 1);
                    }
                    if (strNewTmp != "" && strNewTmp.Substring(strNewTmp.Length - 1) == "，")
                    {
                        strNewTmp = strNewTmp.Substring(0, strNewTmp.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "评标委员会的组建");
                    cell.S(3, iTableIndex, 0, strOldTmp);
                    cell.S(4, iTableIndex, 0, strNewTmp);
                    iTableIndex++;
                    iNum++;
                }
                strNewTmp = "";
                strOldTmp = "";
                // The two sides are built differently. The old side is only 默认方式 or "". On the new
                // side, Mrfs "false" yields the Qtfsnr text when Qtfs is "true", and any other
                // Mrfs value yields 默认方式.
                if (dicOld.ContainsKey("Mrfs") && dicOld["Mrfs"].str == "true")
                {
                    strOldTmp = "默认方式";
                }
                if (dicNew.ContainsKey("Mrfs"))
                {
                    if (dicNew["Mrfs"].str == "false")
                    {
                        if (dicNew.ContainsKey("Qtfs") && dicNew["Qtfs"].str == "true" && dicNew.ContainsKey("Qtfsnr"))
                        {
                            strNewTmp = dicNew["Qtfsnr"].str;
                        }
                    }
                    else
                    {
                        strNewTmp = "默认方式";
                    }
                }
                if (strOldTmp != strNewTmp)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "条款6.1.1：评标委员会的组建方式由");
                    cell.S(3, iTableIndex, 0, strOldTmp);
                    cell.S(4, iTableIndex, 0, strNewTmp);
                    iTableIndex++;
                    iNum++;
                }
                strZh = "条款7.1：";
                strOldTmp = "";
                strNewTmp = "";
                // Bsq is read after Sq, so Bsq wins when both are "true". The trailing "，" is
                // trimmed only when the sides differ.
                if (dicOld.ContainsKey("Sq") && dicOld["Sq"].str == "true")
                {
                    strOldTmp = "授权委员会确定中标人，";
                }
                if (dicNew.ContainsKey("Sq") && dicNew["Sq"].str == "true")
                {
                    strNewTmp = "授权委员会确定中标人，";
                }
                if (dicOld.ContainsKey("Bsq") && dicOld["Bsq"].str == "true")
                {
                    strOldTmp = "不授权委员会确定中标人，";
                }
                if (dicNew.ContainsKey("Bsq") && dicNew["Bsq"].str == "true")
                {
                    strNewTmp = "不授权委员会确定中标人，";
                }
                if (strOldTmp != strNewTmp)
                {
                    if (strOldTmp != "" && strOldTmp.Substring(strOldTmp.Length - 1) == "，")
                    {
                        strOldTmp = strOldTmp.Substring(0, strOldTmp.Length - 1);
                    }
                    if (strNewTmp != "" && strNewTmp.Substring(strNewTmp.Length - 1) == "，")
                    {
                        strNewTmp = strNewTmp.Substring(0, strNewTmp.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否授权评标委员会确定中标人");
                    cell.S(3, iTableIndex, 0, strOldTmp);
                    cell.S(4, iTableIndex, 0, strNewTmp);
                    iTableIndex++;
                    iNum++;
                }
                strNewTmp = "";
                strOldTmp = "";
                // The label and value are joined directly with no separator.
                if (dicOld.ContainsKey("Zhongbiaorenshu"))
                {
                    strOldTmp = dicOld["Zhongbiaorenshu"].shuoming + dicOld["Zhongbiaorenshu"].str;
                }
                if (dicNew.ContainsKey("Zhongbiaorenshu"))
                {
                    strNewTmp = dicNew["Zhongbiaorenshu"].shuoming + dicNew["Zhongbiaorenshu"].str;
                }
                if (strOldTmp != strNewTmp)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否授权评标委员会确定中标人");
                    cell.S(3, iTableIndex, 0, strOldTmp);
                    cell.S(4, iTableIndex, 0, strNewTmp);
                    iTableIndex++;
                    iNum++;
                }
                strNewTmp = "";
                strOldTmp = "";
                strZh = "条款7.3.1：";
                // The guarantee form is added with a trailing "，" and the amount after it. The
                // comma is trimmed only when the amount key is absent, leaving the text ending in
                // "，".
                if (dicOld.ContainsKey("Danbaoxingshi"))
                {
                    strOldTmp = "履约担保形式：" + dicOld["Danbaoxingshi"].str + "，";
                }
                if (dicNew.ContainsKey("Danbaoxingshi"))
                {
                    strNewTmp = "履约担保形式：" + dicNew["Danbaoxingshi"].str + "，";
                }
                if (dicOld.ContainsKey("Danbaojine"))
                {
                    strOldTmp = strOldTmp + "履约担保金额：" + dicOld["Danbaojine"].str;
                }
                if (dicNew.ContainsKey("Danbaojine"))
                {
                    strNewTmp = strNewTmp + "履约担保金额：" + dicNew["Danbaojine"].str;
                }
                if (strOldTmp != strNewTmp)
                {
                    if (strOldTmp != "" && strOldTmp.Substring(strOldTmp.Length - 1) == "，")
                    {
                        strOldTmp = strOldTmp.Substring(0, strOldTmp.Length - 1);
                    }
                    if (strNewTmp != "" && strNewTmp.Substring(strNewTmp.Length - 1) == "，")
                    {
                        strNewTmp = strNewTmp.Substring(0, strNewTmp.Length - 1);
                    }
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, strZh + "是否授权评标委员会确定中标人");
                    cell.S(3, iTableIndex, 0, strOldTmp);
                    cell.S(4, iTableIndex, 0, strNewTmp);
                    iTableIndex++;
                    iNum++;
                }
                // Sq and Bsq are compared again, this time as 授权 or 不授权. The clause prefix here
                // has no colon.
                strZh = "条款7.1";
                strOld = "";
                strNew = "";
                if (dicOld.ContainsKey("Sq") && dicOld["Sq"].str == "true")
                {
                    strOld = "授权";
                }
                if (dicNew.ContainsKey("Sq") && dicNew["Sq"].str == "true")
                {
                    strNew = "授权";
                }
                if (dicOld.ContainsKey("Bsq") && dicOld["Bsq"].str == "true")
                {
                    strOld = "不授权";
                }
                if (dicNew.ContainsKey("Bsq") && dicNew["Bsq"].str == "true")
                {
                    strNew = "不授权";
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    // The label comes from the first key found in this order: old Sq, old Bsq, new
                    // Sq, new Bsq. The label is appended to strZh, which was reset to 条款7.1 just
                    // above.
                    if (dicOld.ContainsKey("Sq"))
                    {
                        strZh = strZh + dicOld["Sq"].shuoming;
                    }
                    else if (dicOld.ContainsKey("Bsq"))
                    {
                        strZh = strZh + dicOld["Bsq"].shuoming;
                    }
                    else if (dicNew.ContainsKey("Sq"))
                    {
                        strZh = strZh + dicNew["Sq"].shuoming;
                    }
                    else if (dicNew.ContainsKey("Bsq"))
                    {
                        strZh = strZh + dicNew["Bsq"].shuoming;
                    }
                    cell.S(2, iTableIndex, 0, strZh);
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                CheckOneItem("条款7.1：", "ZhongBiaoRenShu", cell, ref iTableIndex, ref iNum);
                CheckOneItem("条款7.3.1：", "Danbaoxingshi", cell, ref iTableIndex, ref iNum);
                CheckOneItem("条款7.3.1：", "Danbaojine", cell, ref iTableIndex, ref iNum);
                CheckOneItem("条款10.1：", "XianJia", cell, ref iTableIndex, ref iNum);
                #endregion
                #endregion
                #region 第二章评标办法前附表

                // Chapter two heading, followed by four score-related keys with no prefix.
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "第二章评标办法前附表");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                //评标办法前附表
                CheckOneItem("", "SGFenShu", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "ZHPsBaoJia", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "ZF", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "QTBaoJia", cell, ref iTableIndex, ref iNum);
                #endregion

                // Chapter three is compared only when the new contract text is the model text,
                // meaning HeTongWenBen "1" or absent on the new side.
                if (!bRetZiYouWenBen)
                {
                    #region 第三章专用条款合同
                    //第三章专用条款合同
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                    cell.S(1, iTableIndex, 0, "第三章专用条款合同");
                    cell.SetCellAlign(1, iTableIndex, 0, 1);
                    cell.SetCellAlign(1, iTableIndex, 0, 32);

                    iTableIndex++;
                    cell.Refresh();
                    Application.DoEvents();
                    // The 19 keys pair with the 19 clause labels in strZytkTiao by position. The
                    // key and its label must be added or removed together.
                    string[] strZytk = { "ZytkWenjianzc", "ZytkFlfg", "ZytkBiaozhunMC", "ZytkBiaozhuntime", "ZytkYueding", 
                            "ZytkTuzhi", "ZytkBiaomiYQ", "ZytkYqjfeiyong",
                            "ZytkJianliwpr", "ZytkJianliwprzhiwu", "ZytkFbrwtzhiquan", "ytkXpzzhiquan", "ZytkFbrpzDb", "ZytkFbrpzDbzhiwu", "ZytkFbrpzDbzhiquan", "ZytkFeijlgcszhiquan", "ZytkXmjl", "ZytkZhiwu",
                            "Zytktk1"
                    };
                    string[] strZytkTiao = { "一.2", "一.3.2", "一.3.3", "一.3.3", "一.3.3", 
                            "一.4.1", "一.4.1", "一.4.1",
                            "二.5.2", "二.5.2", "二.5.2", "二.5.2", "二.5.3",
                            "二.5.3", "二.5.3", "二.5.6", "二.5.7", "二.5.7", "二.8.1（1）"
                    };
                    for (int iZytk = 0; iZytk < strZytk.GetLength(0); iZytk++)
                    {
                        CheckOneItem(strZytkTiao[iZytk], strZytk[iZytk], cell, ref iTableIndex, ref iNum);
                    }
                    strNew = "";
                    strOld = "";
                    // The two parts of clause 二.8.1（2） are joined with "，": the Zytktk2 text plus
                    // "，", then the Zytktk21 text.
                    if (dicOld.ContainsKey("Zytktk2"))
                    {
                        strOld = dicOld["Zytktk2"].str + "，";
                    }
                    if (dicNew.ContainsKey("Zytktk2"))
                    {
                        strNew = dicNew["Zytktk2"].str + "，";
                    }
                    if (dicOld.ContainsKey("Zytktk21"))
                    {
                        strOld = strOld + dicOld["Zytktk21"].str;
                    }
                    if (dicNew.ContainsKey("Zytktk21"))
                    {
                        strNew = strNew + dicNew["Zytktk21"].str;
                    }
                    if (strOld != strNew)
                    {
                        if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，") strOld = strOld.Substring(0, strOld.Length - 1);
                        if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，") strNew = strNew.Substring(0, strNew.Length - 1);
                        // The trimmed strings are compared again because trimming can make them
                        // equal. For example, old "a，" (Zytktk2 only) against new "a" (Zytktk21
                        // only) differ at first. After trimming, both are "a" and no row is
                        // written.
                        if (strOld != strNew)
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, "二.8.1（2）发包人要求二");
                            cell.S(3, iTableIndex, 0, strOld);
                            cell.S(4, iTableIndex, 0, strNew);
                            iTableIndex++;
                            iNum++;
                        }
                    }

                    // 52 keys walked in step with the 52 labels in strZytkTiao below. Several
                    // labels repeat because more than one key belongs to the same clause.
                    strZytk = new string[]{"Zytktk3", "Zytktk4", "Zytktk5", "Zytktk6", "Zytktk7", 
                                                 "Zytktk8", "Zytktk9","ZytkFbrwtgz",  
                                                 
                            "Zytktk91", "Zytktk92","Zytktk93", "Zytktk94", "Zytktk95", 
                            "Zytktk96", "Zytktk97",
                            "Zytktk98","Zytktk99","Zytktk1011", "Zytktk1012","Zytktk102","ZytkYqnr",

                           "Zytktk171", "Zytktk195", "Zytktk232", "Zytktk2321",
                           "ZytkFxjsff", "ZytkFxtzff", "Zytktk2322", 
                            "Zytktk233","Zytktk2331", 
                            "Zytktk241", "Zytktk242",
                            "Zytktk251",  "Zytktk26","Zytktk2741",  
                            
                            "Zytktk2742","Zytktk2743","Zytktk2744","Zytktk2745","Zytktk2746", 
                             "Zytktk276", "Zytktk281", 
                            
                            
                            "Zytktk321", "Zytktk326",  "Zytktk3511","Zytktk3512",
                            "Zytktk3513","Zytktk3514",
                            "Zytktk3521", "Zytktk3522", "Zytktk3533", "Zytktk3711"
                        }
                        ;
                    strZytkTiao = new string[]{"二.8.1（3）", "二.8.1（4）", "二.8.1（5）", "二.8.1（6）", "二.8.1（7）", "二.8.1（8）", 
                            "二.8.1（9）","二.8.2","二.9（1）", 
                            
                            "二.9（2）","二.9（3）","二.9（4）","二.9（5）","二.9（6）","二.9（7）","二.9（8）", "二.9（9）",
                            "三.10.1","三.10.1","三.10.2", "三.13.1",
                            "四.17.1", 
                            "四.19.5", "六.23.2", "六.23.2（1）",
                            "六.23.2（1）","六.23.2（1）", "六.23.2（2）", 
                            "六.23.2（3）","六.23.3",
                            "六.24","六.24",
                            "六.25.1", "六.26",
                            "七.27.4（1）",    
                            
                            "七.27.4（2）","七.27.4（3）","七.27.4（4）","七.27.4（5）","七.27.4（6）",
                            "七.27.6", "七.28" , 
                            
                             
                            "九.32.1", "九.32.6","十.35.1","十.35.1", 
                            "十.35.1", "十.35.1",
                            "十.35.2", "十.35.2",
                            "十.35.2", "十.37.1（1）"
                        };
                    for (int i = 0; i < strZytk.GetLength(0); i++)
                    {
                        CheckOneItem(strZytkTiao[i], strZytk[i], cell, ref iTableIndex, ref iNum);
                    }
                    strNew = "";
                    strOld = "";
                    // Three parts joined by "，", with the third appended bare. A missing first
                    // part leaves the string starting with the second.
                    if (dicOld.ContainsKey("Zytktk37121"))
                    {
                        strOld = dicOld["Zytktk37121"].str + "，";
                    }
                    if (dicNew.ContainsKey("Zytktk37121"))
                    {
                        strNew = dicNew["Zytktk37121"].str + "，";
                    }
                    if (dicOld.ContainsKey("Zytktk37122"))
                    {
                        strOld = strOld + dicOld["Zytktk37122"].str + "，";
                    }
                    if (dicNew.ContainsKey("Zytktk37122"))
                    {
                        strNew = strNew + dicNew["Zytktk37122"].str + "，";
                    }
                    if (dicOld.ContainsKey("Zytktk37123"))
                    {
                        strOld = strOld + dicOld["Zytktk37123"].str;
                    }
                    if (dicNew.ContainsKey("Zytktk37123"))
                    {
                        strNew = strNew + dicNew["Zytktk37123"].str;
                    }
                    if (strOld != strNew)
                    {
                        // Two trims handle an empty last part. For example, "a，，" (the second and
                        // third parts empty) first loses one comma, then the other, leaving "a".
                        if (strOld != "")
                        {
                            if (strOld.Substring(strOld.Length - 1) == "，")
                            {
                                strOld = strOld.Substring(0, strOld.Length - 1);
                            }
                            if (strOld.Substring(strOld.Length - 1) == "，")
                            {
                                strOld = strOld.Substring(0, strOld.Length - 1);
                            }
                        }
                        if (strNew != "")
                        {
                            if (strNew.Substring(strNew.Length - 1) == "，")
                            {
                                strNew = strNew.Substring(0, strNew.Length - 1);
                            }
                            if (strNew.Substring(strNew.Length - 1) == "，")
                            {
                                strNew = strNew.Substring(0, strNew.Length - 1);
                            }
                        }
                        if (strOld != strNew)
                        {
                            if (iTableIndex > cell.GetRows(0) - 1)
                            {
                                cell.InsertRow(iTableIndex, 10, 0);
                            }
                            cell.S(1, iTableIndex, 0, iNum.ToString());
                            cell.S(2, iTableIndex, 0, "十.37.1（2）调解方式");
                            cell.S(3, iTableIndex, 0, strOld);
                            cell.S(4, iTableIndex, 0, strNew);
                            iTableIndex++;
                            iNum++;
                        }
                    }
                    // Nine keys paired by position with nine chapter-eleven labels.
                    strZytk = new string[] { "Zytktk3811", "Zytktk3812", "Zytktk391", "Zytktk4061", "Zytktk40612", "Zytktk4062", "Zytktk413", "Zytktk4133", "Zytktk461" };
                    strZytkTiao = new string[]{ "十一.38.1", "十一.38.1", "十一.39.1", "十一.40.6（1）", "十一.40.6（1）", "十一.40.6（2）", "十一.41.3", 
                            "十一.41.3（3）","十一.46.1"
                        };
                    for (int i = 0; i < strZytk.GetLength(0); i++)
                    {
                        CheckOneItem(strZytkTiao[i], strZytk[i], cell, ref iTableIndex, ref iNum);
                    }

                }
                #endregion
                #region 图纸&保证金委托
                // The chapter five heading is always written. The cleanup pass removes it if no
                // change row follows.
                if (iTableIndex > cell.GetRows(0) - 1)
                {
                    cell.InsertRow(iTableIndex, 10, 0);
                }
                cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                cell.S(1, iTableIndex, 0, "第五章 图纸");
                cell.SetCellAlign(1, iTableIndex, 0, 1);
                cell.SetCellAlign(1, iTableIndex, 0, 32);

                iTableIndex++;
                cell.Refresh();
                Application.DoEvents();
                strNew = "";
                strOld = "";
                // "true" renders as 提交电子图纸 and any other present value as 不提交电子图纸.
                if (dicOld.ContainsKey("TUZHI"))
                {
                    if (dicOld["TUZHI"].str == "true")
                    {
                        strOld = "提交电子图纸";
                    }
                    else
                    {
                        strOld = "不提交电子图纸";
                    }
                }
                if (dicNew.ContainsKey("TUZHI"))
                {
                    if (dicNew["TUZHI"].str == "true")
                    {
                        strNew = "提交电子图纸";
                    }
                    else
                    {
                        strNew = "不提交电子图纸";
                    }
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "图纸");
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strNew = "";
                strOld = "";
                // Each date part and its suffix are added only when that key exists. An old side
                // lacking month1 renders as year年day日, which then differs from a full date on the
                // new side.
                if (dicOld.ContainsKey("year1"))
                {
                    strOld = dicOld["year1"].str + "年";
                }
                if (dicNew.ContainsKey("year1"))
                {
                    strNew = dicNew["year1"].str + "年";
                }
                if (dicOld.ContainsKey("month1"))
                {
                    strOld = strOld + dicOld["month1"].str + "月";
                }
                if (dicNew.ContainsKey("month1"))
                {
                    strNew = strNew + dicNew["month1"].str + "月";
                }
                if (dicOld.ContainsKey("day1"))
                {
                    strOld = strOld + dicOld["day1"].str + "日";
                }
                if (dicNew.ContainsKey("day1"))
                {
                    strNew = strNew + dicNew["day1"].str + "日";
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "图纸购买开始日期");
 
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strNew = "";
                strOld = "";
                if (dicOld.ContainsKey("year2"))
                {
                    strOld = dicOld["year2"].str + "年";
                }
                if (dicNew.ContainsKey("year2"))
                {
                    strNew = dicNew["year2"].str + "年";
                }
                if (dicOld.ContainsKey("month2"))
                {
                    strOld = strOld + dicOld["month2"].str + "月";
                }
                if (dicNew.ContainsKey("month2"))
                {
                    strNew = strNew + dicNew["month2"].str + "月";
                }
                if (dicOld.ContainsKey("day2"))
                {
                    strOld = strOld + dicOld["day2"].str + "日";
                }
                if (dicNew.ContainsKey("day2"))
                {
                    strNew = strNew + dicNew["day2"].str + "日";
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "图纸购买结束日期由");
      
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strNew = "";
                strOld = "";
                // The hour and minute parts are joined with "：". For example, 8 and 30 give 8：30.
                // A missing second part leaves a trailing "：".
                if (dicOld.ContainsKey("AMtime1"))
                {
                    strOld = dicOld["AMtime1"].str + "：";
                }
                if (dicNew.ContainsKey("AMtime1"))
                {
                    strNew = dicNew["AMtime1"].str + "：";
                }
                if (dicOld.ContainsKey("AMtime2"))
                {
                    strOld = strOld + dicOld["AMtime2"].str;
                }
                if (dicNew.ContainsKey("AMtime2"))
                {
                    strNew = strNew + dicNew["AMtime2"].str;
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "图纸上午购买时间由");
                  
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }
                strNew = "";
                strOld = "";
                if (dicOld.ContainsKey("PMtime1"))
                {
                    strOld = dicOld["PMtime1"].str + "：";
                }
                if (dicNew.ContainsKey("PMtime1"))
                {
                    strNew = dicNew["PMtime1"].str + "：";
                }
                if (dicOld.ContainsKey("PMtime2"))
                {
                    strOld = strOld + dicOld["PMtime2"].str;
                }
                if (dicNew.ContainsKey("PMtime2"))
                {
                    strNew = strNew + dicNew["PMtime2"].str;
                }
                if (strOld != strNew)
                {
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.S(1, iTableIndex, 0, iNum.ToString());
                    cell.S(2, iTableIndex, 0, "图纸下午购买时间由");
     
                    cell.S(3, iTableIndex, 0, strOld);
                    cell.S(4, iTableIndex, 0, strNew);
                    iTableIndex++;
                    iNum++;
                }

                // The drawing address and price are compared with no prefix.
                CheckOneItem("", "address", cell, ref iTableIndex, ref iNum);
                CheckOneItem("", "money", cell, ref iTableIndex, ref iNum);
                #endregion
                #endregion
                // Written only when the new side delegates the deposit, as decided in the deposit
                // block near the top.
                if (bIsBzjWeiTuo)
                {
                    #region 保证金委托书
                    if (iTableIndex > cell.GetRows(0) - 1)
                    {
                        cell.InsertRow(iTableIndex, 10, 0);
                    }
                    cell.MergeCells(1, iTableIndex, 4, iTableIndex);
                    cell.S(1, iTableIndex, 0, "五、保证金委托书");
                    // This heading gets a single alignment call with a different value from the
                    // other headings.
                    cell.SetCellAlign(1, iTableIndex, 0, 33);

                    iTableIndex++;
                    cell.Refresh();
                    Application.DoEvents();
                    // Four keys compared for the delegation letter with an empty prefix.
                    string[] strZhubiao = { "BiaoDuanBM", "BiaoDuanMC", "Zbr", "ZbrDb" };
                    strZh = "";
                    for (int strZb = 0; strZb < strZhubiao.GetLength(0); strZb++)
                    {
                        CheckOneItem(strZh, strZhubiao[strZb], cell, ref iTableIndex, ref iNum);
                    }
                    strNew = "";
                    strOld = "";
                    // The letter date is built part by part, like the drawing purchase dates.
                    if (dicOld.ContainsKey("Zbwtsyear"))
                    {
                        strOld = dicOld["Zbwtsyear"].str + "年";
                    }
                    if (dicNew.ContainsKey("Zbwtsyear"))
                    {
                        strNew = dicNew["Zbwtsyear"].str + "年";
                    }
                    if (dicOld.ContainsKey("Zbwtsmonth"))
                    {
                        strOld = strOld + dicOld["Zbwtsmonth"].str + "月";
                    }
                    if (dicNew.ContainsKey("Zbwtsmonth"))
                    {
                        strNew = strNew + dicNew["Zbwtsmonth"].str + "月";
                    }
                    if (dicOld.ContainsKey("Zbwtsday"))
                    {
                        strOld = strOld + dicOld["Zbwtsday"].str + "日";
                    }
                    if (dicNew.ContainsKey("Zbwtsday"))
                    {
                        strNew = strNew + dicNew["Zbwtsday"].str + "日";
                    }
                    if (strOld != strNew)
                    {
                        if (iTableIndex > cell.GetRows(0) - 1)
                        {
                            cell.InsertRow(iTableIndex, 10, 0);
                        }
                        cell.S(1, iTableIndex, 0, iNum.ToString());
                        cell.S(2, iTableIndex, 0, "委托书日期由");
                        cell.S(3, iTableIndex, 0, strOld);
                        cell.S(4, iTableIndex, 0, strNew);
                        iTableIndex++;
                        iNum++;
                    }
                    #endregion
                }
                #region 删除标题
                // Holds each row's measured height plus padding during the styling pass.
                int iRowHeight = 0;
                // Trims the unused blank rows left by the ten-at-a-time growth, working upward
                // from the bottom. The loop stops at the first row whose column 1 has text and
                // never touches row 0.
                for (int i = cell.GetRows(0) - 1; i > 0; i--)
                {
                    if (cell.GetCellString(1, i, 0) == "")
                    {
                        cell.DeleteRow(i, 1, 0);
                    }
                    else
                    {
                        break;
                    }
                }
                string strJigao = "";
                string strOne;
                // Compares each row (strJigao) with the one after it (strOne). A blank row is
                // deleted. A heading followed directly by another heading or a blank row is
                // deleted as empty. After each deletion i is decremented so the same position is
                // checked again.
                for (int i = 2; i < cell.GetRows(0); i++)
                {
                    strJigao = cell.GetCellString(1, i - 1, 0);
                    // IndexOf(x) > 0 matches only when the character is past the first position,
                    // so "3.1..." matches on "." and "一、..." matches on "、". Serial numbers like
                    // "12" contain no markers, so numbered rows never count as headings.
                    if (strJigao.IndexOf("封") > 0)
                    {
                        // Shows column 1's text in a message box whenever 封 appears after its
                        // first character.
                        MessageBox.Show(strJigao);
                    }
                    if (strJigao == "")
                    {
                        cell.DeleteRow(i - 1, 1, 0);
                        i--;
                        continue;
                    }
                    else
                    {
                        strOne = cell.GetCellString(1, i, 0);
                        if (strJigao.IndexOf(".") > 0 || strJigao.IndexOf("、") > 0 || strJigao.IndexOf("：") > 0 ||
                            strJigao.IndexOf("一") > 0 || strJigao.IndexOf("二") > 0 || strJigao.IndexOf("三") > 0 ||
                            strJigao.IndexOf("四") > 0 || strJigao.IndexOf("五") > 0 || strJigao.IndexOf("封") > 0 || strJigao == "后审可选项"
                            )
                        {
                            // Example: "三、资格审查：" followed by "3.1项目管理机构条件：" deletes the first
                            // heading. Then 3.1 followed by a numbered row such as "5" is kept.
                            if (strOne.IndexOf(".") > 0 || strOne.IndexOf("、") > 0 || strOne.IndexOf("：") > 0 ||
                            strOne.IndexOf("一") > 0 || strOne.IndexOf("二") > 0 || strOne.IndexOf("三") > 0 ||
                            strOne.IndexOf("四") > 0 || strOne.IndexOf("五") > 0 || strOne == "后审可选项" || strOne == ""
                            )
                            {
                                cell.DeleteRow(i - 1, 1, 0);
                                i--;
                                cell.Refresh();
                                continue;
                            }
                        }
                    }
                }
                // A second pass for rows that contain 封 after the first character. It deletes at
                // most one such heading, when the next row is a numbered chapter or blank, and
                // then stops.
                for (int i = 2; i < cell.GetRows(0); i++)
                {
                    strJigao = cell.GetCellString(1, i - 1, 0);
                    if (strJigao.IndexOf("封") != 0)
                    {
                        strOne = cell.GetCellString(1, i, 0);
                        if (strJigao.IndexOf("封") > 0)
                        {

                            if (
                            strOne.IndexOf("一") > 0 || strOne.IndexOf("二") > 0 || strOne.IndexOf("三") > 0 || strOne.IndexOf("四") > 0 || strOne.IndexOf("五") > 0 || strOne == ""
                            )
                            {
                                cell.DeleteRow(i - 1, 1, 0);
                                i--;
                                cell.Refresh();
                                break;
                            }

                        }
                    }
                }
                cell.Refresh();
                // The pair-wise passes only judge a heading that has a row after it. This final
                // check removes a heading, or a blank, left as the very last row.
                strJigao = cell.GetCellString(1, cell.GetRows(0) - 1, 0);
                if (strJigao.IndexOf(".") > 0 || strJigao.IndexOf("、") > 0 || strJigao.IndexOf("：") > 0 ||
                    strJigao.IndexOf("一") > 0 || strJigao.IndexOf("二") > 0 || strJigao.IndexOf("三") > 0 ||
                    strJigao.IndexOf("四") > 0 || strJigao.IndexOf("五") > 0 || strJigao.IndexOf("封") > 0 || strJigao == ""
                    )
                {
                    cell.DeleteRow(cell.GetRows(0) - 1, 1, 0);
                }
                cell.Refresh();
                // The styling pass also deletes any blank row that is still present. Note that row
                // 1 is the column-title row.
                for (int i = 1; i < cell.GetRows(0); i++)
                {
                    if (cell.GetCellString(1, i, 0) == "")
                    {
                        cell.DeleteRow(i, 1, 0);
                        i--;
                        continue;
                    }
                    else
                    {
                        int iColorIndex00 = 0;
                        // Columns 1 to 4. GetCols(0) is 5 after the earlier SetCols, and column 0
                        // is left unstyled.
                        for (int j = 1; j < cell.GetCols(0); j++)
                        {
                            // Rows 1, 3, 5 and so on get the light blue-grey background, giving
                            // alternate shading that starts with the title row.
                            iColorIndex00 = cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(240, 248, 252)), 1);
                            if (i % 2 != 0)
                            {
                                cell.SetCellBackColor(j, i, 0, iColorIndex00);
                            }
                            iColorIndex00 = cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(248, 248, 248)), 1);
                            cell.SetCellNumType(j, i, 0, iColorIndex00);
                            strtemp = cell.GetCellString(j, i, 0);
                            // A column 1 cell without heading markers, and not 封面 or 后审可选项, is a
                            // serial-number cell and gets one alignment. Headings, and every cell
                            // in columns 2 to 4, get text style 2 and a different alignment.
                            if (j == 1 && strtemp.IndexOf(".") <= 0 && strtemp.IndexOf("、") <= 0 && strtemp.IndexOf("：") <= 0 &&
                                strtemp.IndexOf("一") <= 0 && strtemp.IndexOf("二") <= 0 && strtemp.IndexOf("三") <= 0 &&
                                strtemp.IndexOf("四") <= 0 && strtemp.IndexOf("五") <= 0 && strtemp != "封面" && strtemp != "后审可选项"
                                )
                            {
                                cell.SetCellAlign(j, i, 0, 36);
                            }
                            else
                            {
                                cell.SetCellTextStyle(j, i, 0, 2);
                                cell.SetCellAlign(j, i, 0, 32);
                            }
                            cell.SetCellInput(j, i, 0, 5);
                        }
                        // The row height is the control's best fit for the content plus 5. For
                        // example, a best height of 18 gives 23.
                        iRowHeight = cell.GetRowBestHeight(i) + 5;
                        cell.SetRowHeight(1, iRowHeight, i, 0);
                    }
                }
                //设置表头样式
                cell.SetCellAlign(1, 1, 0, 36);
                cell.SetCellAlign(2, 1, 0, 36);
                cell.SetCellAlign(3, 1, 0, 36);
                cell.SetCellAlign(4, 1, 0, 36);
                // Makes row 1, the column-title row, the grid's fixed row.
                cell.SetFixedRow(1, 1);
                Application.DoEvents();
                cell.Refresh();
                // The path is cleared once more so SaveFile writes to a free path. Saving and
                // closing happen in that order.
                if (File.Exists(strcellfilepath))
                {
                    File.Delete(strcellfilepath);
                }
                cell.SaveFile(strcellfilepath, 1);
                cell.closefile();
                
                #endregion
                // Reached only after the file has been saved.
                return true;
            }
            catch (Exception ex)
            {
                // The caught exception's message is shown under the title 变量库信息检查, and the method
                // reports failure.
                MessageBox.Show(ex.Message, "变量库信息检查", MessageBoxButtons.OK);
                return false;
            }
        }
    }
}
