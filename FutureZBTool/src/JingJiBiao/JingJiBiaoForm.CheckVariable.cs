/*
 * Builds a change report that compares two versions of bid-document variables, dicOld and dicNew,
 * and saves it as a Cell grid file. Each entry in these dictionaries holds a value in .str and a
 * label in .shuoming. CheckVariable walks a fixed order of sections: overview, evaluation method,
 * qualification review, tender chapters, drawings and deposit letter. For every setting that
 * differs it fills a numbered row with the chapter label, the old text and the new text, either
 * inline or through CheckOneItem and its sibling helpers, which share the ref counters linecount
 * (next row) and nCountLine (next sequence number). Flags read early decide whether some later
 * sections appear. Cleanup passes then drop unused rows and empty headings, format the grid and
 * write the file; any exception yields false.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using AxCELL50Lib;

namespace JingJiBiao
{
    /// <summary>
    /// 经济标的窗体类
    /// </summary>
    partial class JingJiBiaoForm : Form
    {
        #region 变量检查
        /// <summary>
        /// 变量库检查，读取两个变量库的值并分类得到相应结果
        /// </summary>
        /// <param name="strcellfilepath">输出结果文件的地址</param>
        /// <returns></returns>
        private bool CheckVariable(string strcellfilepath)
        {
            //替换字典的值 用于引用 因为字典值不能修改
            ReChangeDict();

            // c1 is the form's axCell1 grid itself, not a separate table. Every call below
            // therefore goes to the grid that is formatted at the end and saved to
            // strcellfilepath.
            AxCELL50Lib.AxCell c1 = axCell1;

            //新版为自拟合同文本时为true
            bool IsAllowComparePangeNumber = false;

            // These three gate flags become true only when the new version has CaiWuCB, XinYuCB or
            // QTYQCB set to "true". Together with the review-method check, they decide whether
            // sections 3.5, 3.6 and 3.7 are compared near the end of the qualification part.
            bool pCaiWu = false;
            bool pXinYu = false;
            bool pQT = false;

            // Set from the new version's deposit settings in the deposit-method block. It later
            // decides whether the 五、保证金委托书 section is produced. It stays false when the new
            // version has neither Bzjwt nor Bzjbwt.
            bool pBzjwtShuoMing = false;

            //行号计数器
            int linecount = 1;
            //序号计数器
            int nCountLine = 1;

            // The grid is cleared and shaped before any content is added. Columns 1 to 4 are used:
            // column 1 holds the sequence number or a heading, and columns 2, 3 and 4 hold the
            // chapter label, the old text and the new text.
            c1.ResetContent();
            c1.SetCols(5, 0);
            c1.SetRows(10, 0);
            // SetCellFormat must succeed first. A false result returns before the output file is
            // touched, so an existing report at strcellfilepath is left in place.
            if (!SetCellFormat(c1))
            {
                return false;
            }

            // These keep the raw IsAllowZGYS values from the qualification block. They stay empty
            // unless that block assigns them, and they are read later to decide whether the
            // optional sections 3.5 to 3.7 are compared at all.
            string oldString = "";
            string newString = "";

            // Every step from here to the save is inside one try block. A file error, a grid call
            // failure or an indexer on a key one dictionary lacks skips the save and goes to the
            // catch at the end.
            try
            {
                //如果文件已经存在则先删除
                if (File.Exists(strcellfilepath))
                {
                    // With the earlier report removed here, a run that fails later leaves no
                    // report at this path. The file is deleted a second time just before saving.
                    File.Delete(strcellfilepath);
                }

                //在指定的行之前插入10行
                c1.InsertRow(linecount, 10, 0);
                //开始在插入的行中输入数据
                c1.S(1, linecount, 0, "序号");
                // Ten rows are inserted ahead of row 1 just above, and row 1 becomes the header.
                // Its four captions are sequence number, chapter, original content and content
                // after this revision. Row 1 is made the fixed row at the very end.
                c1.S(2, linecount, 0, "章节");
                c1.S(3, linecount, 0, "原内容");
                c1.S(4, linecount, 0, "本次修改后内容");
                // From here on, linecount always points at the next unused row. Every block that
                // adds a row increments it. nCountLine advances only for numbered difference rows,
                // never for section headings.
                linecount++;

                //找出不同之处输出到表格中
                string tempstr = "";//模块标题

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    // This growth rule runs before every row. When linecount has passed GetRows(0)
                    // - 1, the last row index, ten rows are inserted at linecount. For example,
                    // with GetRows(0) at 20 and linecount at 20 the test passes and rows 20 to 29
                    // are added. Growing in blocks of ten leaves empty rows, which the cleanup
                    // loops delete by their empty first column.
                    c1.InsertRow(linecount, 10, 0);
                }
                //合并单元格
                c1.MergeCells(1, linecount, 4, linecount);
                //在单元格中植入数据
                c1.S(1, linecount, 0, "一、项目概况：");
                //设置单元格对齐方式
                c1.SetCellAlign(1, linecount, 0, 1);
                // A heading spans columns 1 to 4 merged and gets both alignment calls. The same
                // pattern is used for every later section heading. Headings get no sequence number
                // and do not advance nCountLine.
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // strOld and strNew are shared by every inline comparison below. Each block resets
                // them first, because text left from the previous block would otherwise be
                // compared again.
                string strOld = "";
                string strNew = "";
                //存放要检查字段的数组
                string[] tempArrStr = (new string[]{"BiaoDuanMC", "BiaoDuanBM", "JianSheDW", "ZhaoBiaoDL", "XianJia", "Jhgq", "Zlyq"});//存放要检查字段的数组

                // Each overview field goes to CheckOneItem with the empty prefix in tempstr. A
                // free row is ensured at linecount first. Both counters are passed by ref, so the
                // following blocks continue from whatever values CheckOneItem leaves in them.
                for (int i = 0; i < tempArrStr.GetLength(0); i++)
                {
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    // The seven keys are processed in array order, so their rows appear in that
                    // order under the overview heading.
                    CheckOneItem(tempstr, tempArrStr[i], c1, ref linecount, ref nCountLine);
                }

                //联合体问题
                string temp_str = "IsAllowLHT";
                // Flag-to-phrase pattern: each side becomes a phrase only when its dictionary has
                // the key, and any value other than "true" reads as not accepting joint bids. An
                // absent key leaves that side empty. For example, old missing and new "true"
                // compares "" with 接受联合体投标 and adds a row. With the key absent on both sides, both
                // phrases are empty and nothing is added.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "true")
                    {
                        strOld = "接受联合体投标";
                    }
                    else
                    {
                        strOld = "不接受联合体投标";
                    }
                }
                // The new side is rebuilt from an empty string in the same way, so a new version
                // without the key compares as empty rather than keeping the old phrase.
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "true")
                    {
                        strNew = "接受联合体投标";
                    }
                    else
                    {
                        strNew = "不接受联合体投标";
                    }
                }
                //概况-新旧两版本格式不兼容-是否接受联合体投标
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        // Only when the phrases differ is a free row ensured. The four S calls
                        // that follow then take sequence number, label, old phrase and new phrase
                        // for row linecount.
                        c1.InsertRow(linecount, 10, 0);
                    } c1.S(1, linecount, 0, nCountLine.ToString());

                    // The label comes from the new entry's shuoming when the new version has the
                    // key, and from the old entry otherwise. Both keys cannot be absent here,
                    // because both phrases would then be empty and this branch would not run.
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                        c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    // The two counters move together after the row, so the next difference lands
                    // on the following row with the next sequence number.
                    linecount++;
                    nCountLine++;
                }

                //合同文本问题
                temp_str = "HeTongWenBen";
                // For HeTongWenBen, "1" reads as the model contract text and any other present
                // value as a self-drafted text. An absent key leaves the side empty.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "1")
                    {
                        strOld = "示范文本";
                    }
                    else
                    {
                        strOld = "自拟文本";
                    }
                }
                strNew = "";
                // Only the new version's value can set IsAllowComparePangeNumber, so a
                // self-drafted text in the old version alone changes nothing. Once it is true, the
                // whole 第三章专用条款合同 comparison further down is skipped.
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "1")
                    {
                        strNew = "示范文本";
                    }
                    else
                    {
                        strNew = "自拟文本";
                        IsAllowComparePangeNumber = true;//如果是自拟文本就要比较页码
                    }
                }
                // A row appears for any change of phrase, including the key being present on one
                // side only. For example, old "1" and new missing compares 示范文本 with "".
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    // The label choice prefers the new entry's shuoming, as in the joint-bid
                    // block.
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //是否为政府投资工程建设项目
                temp_str = "IsZhengFuTouZi";
                // Here the test is inverted compared with the blocks above. Only the exact value
                // "false" reads as not a government-funded project, so an empty or unexpected
                // value reads as one.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "false")
                    {
                        strOld = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strOld = "是本市各级政府投资工程建设项目";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "false")
                    {
                        strNew = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strNew = "是本市各级政府投资工程建设项目";
                    }
                }
                // A differing phrase, or a key present on one side only, adds one row labelled by
                // the entry's shuoming.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //是否全部为政府投资工程建设项目
                temp_str = "IsAllZhengFuTouzi";
                // IsAllZhengFuTouzi produces the same two phrases as IsZhengFuTouZi. Its rows can
                // only be told apart from the previous block's rows by the shuoming label in
                // column 2.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "false")
                    {
                        strOld = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strOld = "是本市各级政府投资工程建设项目";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "false")
                    {
                        strNew = "不是本市各级政府投资工程建设项目";
                    }
                    else
                    {
                        strNew = "是本市各级政府投资工程建设项目";
                    }
                }
                // Same row logic as the previous block, including the fallback to the old entry's
                // label when the new version lacks the key.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //招标文件售价
                CheckOneItem(tempstr, "ZBFile_fee", c1, ref linecount, ref nCountLine);

                //招标文件发售日期
                CheckOneItem(tempstr, "ZBFileDate", c1, ref linecount, ref nCountLine);
                //答疑时间
                temp_str = "DaYiDate";
                // DaYiDate is compared as raw text, not through a phrase, and its row uses the
                // fixed label 答疑时间 instead of a shuoming. A key absent on one side compares as
                // empty text.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    strOld = dicOld[temp_str].str;
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    strNew = dicNew[temp_str].str;
                }
                // Any textual difference counts, even one of spacing or format, because the values
                // are compared exactly as stored.
                if (strNew != strOld)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, "答疑时间");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //答疑结束时间
                temp_str = "DYEndDate";
                // DYEndDate follows the same raw-text pattern. string.Empty and "" are the same
                // value, so this reset behaves like the others.
                strOld = string.Empty;
                if (dicOld.ContainsKey(temp_str))
                {
                    strOld = dicOld[temp_str].str;
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    strNew = dicNew[temp_str].str;
                }
                // The row uses the fixed label 答疑结束时间 and shows both raw values unchanged.
                if (strNew != strOld)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, "答疑结束时间");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // Deadline, opening and validity settings each go through CheckOneItem with the
                // overview's empty prefix. Their rows, if any, follow in this order.
                CheckOneItem(tempstr, "TbjzTime", c1, ref linecount, ref nCountLine); //投标截止时间
                CheckOneItem(tempstr, "KaiBiaoDate", c1, ref linecount, ref nCountLine);   //开标时间
                CheckOneItem(tempstr, "KaiBiaoPlace", c1, ref linecount, ref nCountLine); //开标地点
                CheckOneItem(tempstr, "strTbrYq", c1, ref linecount, ref nCountLine); //投标人参加开标要求
                CheckOneItem(tempstr, "strTbrTimeYq", c1, ref linecount, ref nCountLine); //投标人参加开标时间要求
                CheckOneItem(tempstr, "JieMiEnd_Minute", c1, ref linecount, ref nCountLine); //开标需投标人到场时间
                CheckOneItem(tempstr, "TouBiaoYouXiao", c1, ref linecount, ref nCountLine);  //投标有效期

                //是否采用远程评标工作会
                temp_str = "IsUseYCPingBiao";
                // For IsUseYCPingBiao, "1" means remote evaluation is used and any other present
                // value means it is not.
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "1")
                    {
                        strOld = "采用远程评标";
                    }
                    else
                    {
                        strOld = "不采用远程评标";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "1")
                    {
                        strNew = "采用远程评标";
                    }
                    else
                    {
                        strNew = "不采用远程评标";
                    }
                }
                // A switch between "1" and another value, or the key appearing or disappearing,
                // yields a row labelled by shuoming.
                if (strNew != strOld)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //保证金委托代收方式
                strOld = "";
                strNew = "";

                // The old text is built from whichever mode key the old version has. With Bzjwt
                // present, "true" gives the collecting unit from WeiTuoDW and any other value
                // gives account lines. With only Bzjbwt present the meaning is reversed: "true"
                // gives account lines and any other value gives WeiTuoDW. With neither key the old
                // side stays empty.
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
                            // Account details are shuoming：value pairs for Zh, Hm, Skdw and Khyh,
                            // joined by line breaks, and each is added only if present. The new
                            // side uses the same keys and layout, so equal settings produce equal
                            // text.
                            strOld = (dicOld["Zh"].shuoming + "：" + dicOld["Zh"].str);
                        }
                        if (dicOld.ContainsKey("Hm"))
                        {
                            strOld = strOld + "\n" + (dicOld["Hm"].shuoming + "：" + dicOld["Hm"].str);
                        }
                        if (dicOld.ContainsKey("Skdw"))
                        {
                            strOld = strOld + "\n" + (dicOld["Skdw"].shuoming + "：" + dicOld["Skdw"].str);
                        }
                        if (dicOld.ContainsKey("Khyh"))
                        {
                            strOld = strOld + "\n" + (dicOld["Khyh"].shuoming + "：" + dicOld["Khyh"].str);
                        }
                    }
                }
                else if (dicOld.ContainsKey("Bzjbwt"))
                {
                    // Bzjbwt is consulted only when Bzjwt is absent, so a version holding both
                    // keys is judged by Bzjwt alone.
                    if (dicOld["Bzjbwt"].str == "true")
                    {
                        if (dicOld.ContainsKey("Zh"))
                        {
                            strOld = (dicOld["Zh"].shuoming + "：" + dicOld["Zh"].str);
                        }
                        if (dicOld.ContainsKey("Hm"))
                        {
                            strOld = (strOld + "\n" + dicOld["Hm"].shuoming + "：" + dicOld["Hm"].str);
                        }
                        if (dicOld.ContainsKey("Skdw"))
                        {
                            strOld = (strOld + "\n" + dicOld["Skdw"].shuoming + "：" + dicOld["Skdw"].str);
                        }
                        if (dicOld.ContainsKey("Khyh"))
                        {
                            strOld = (strOld + "\n" + dicOld["Khyh"].shuoming + "：" + dicOld["Khyh"].str);
                        }
                    }
                    else if (dicOld.ContainsKey("WeiTuoDW"))
                    {
                        strOld = dicOld["WeiTuoDW"].str;
                    }
                }

                // The new side mirrors the old logic and also sets pBzjwtShuoMing. The flag is
                // true exactly when the new text comes from WeiTuoDW: Bzjwt is "true", or Bzjwt is
                // absent and Bzjbwt is present but not "true".
                if (dicNew.ContainsKey("Bzjwt"))
                {
                    if (dicNew["Bzjwt"].str == "true")
                    {
                        pBzjwtShuoMing = true;

                        if (dicNew.ContainsKey("WeiTuoDW"))
                        {
                            strNew = dicNew["WeiTuoDW"].str;
                        }
                    }
                    else
                    {
                        pBzjwtShuoMing = false;

                        if (dicNew.ContainsKey("Zh"))
                        {
                            strNew = (dicNew["Zh"].shuoming + "：" + dicNew["Zh"].str);
                        }
                        if (dicNew.ContainsKey("Hm"))
                        {
                            strNew = (strNew + "\n" + dicNew["Hm"].shuoming + "：" + dicNew["Hm"].str);
                        }
                        if (dicNew.ContainsKey("Skdw"))
                        {
                            strNew = (strNew + "\n" + dicNew["Skdw"].shuoming + "：" + dicNew["Skdw"].str);
                        }
                        if (dicNew.ContainsKey("Khyh"))
                        {
                            strNew = (strNew + "\n" + dicNew["Khyh"].shuoming + "：" + dicNew["Khyh"].str);
                        }
                    }
                }
                else if (dicNew.ContainsKey("Bzjbwt"))
                {
                    // In the Bzjbwt branch the flag follows the reversed meaning. "true" selects
                    // account lines and clears the flag, while any other value selects WeiTuoDW
                    // and sets it.
                    if (dicNew["Bzjbwt"].str == "true")
                    {
                        pBzjwtShuoMing = false;

                        if (dicNew.ContainsKey("Zh"))
                        {
                            strNew = (dicNew["Zh"].shuoming + "：" + dicNew["Zh"].str);
                        }
                        if (dicNew.ContainsKey("Hm"))
                        {
                            strNew = (strNew + "\n" + dicNew["Hm"].shuoming + "：" + dicNew["Hm"].str);
                        }
                        if (dicNew.ContainsKey("Skdw"))
                        {
                            strNew = (strNew + "\n" + dicNew["Skdw"].shuoming + "：" + dicNew["Skdw"].str);
                        }
                        if (dicNew.ContainsKey("Khyh"))
                        {
                            strNew = (strNew + "\n" + dicNew["Khyh"].shuoming + "：" + dicNew["Khyh"].str);
                        }
                    }
                    else
                    {
                        pBzjwtShuoMing = true;

                        if (dicNew.ContainsKey("WeiTuoDW"))
                        {
                            strNew = dicNew["WeiTuoDW"].str;
                        }
                    }
                }
                // A change of deposit mode or of any account detail yields a single row with the
                // fixed label 保证金委托方式. The cells hold multi-line text whenever account details are
                // involved.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, "保证金委托方式");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //保证金允许交纳的方式
                string[] tempArrstr = (new string[]{"Xj", "Yhbp", "Yhhp", "Zp", "Dh", "Yhbh"});//存放要检查字段的数组
                // Payment methods are listed by joining the shuoming of each key whose value is
                // "true", with a full-width comma, in array order on both sides. For example, only
                // Xj and Dh true gives their two labels joined by one comma. None true gives an
                // empty string.
                strOld = "";
                strNew = "";

                // The first label is taken without a separator and each later one is prefixed by
                // the comma, so no trailing comma needs trimming here.
                for (int i = 0; i < tempArrstr.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrstr[i]) && dicOld[tempArrstr[i]].str == "true")
                    {
                        if (strOld == "")
                        {
                            strOld = dicOld[tempArrstr[i]].shuoming;
                        }
                        else
                        {
                            strOld = strOld + "，" + dicOld[tempArrstr[i]].shuoming;
                        }
                    }
                    if (dicNew.ContainsKey(tempArrstr[i]) && dicNew[tempArrstr[i]].str == "true")
                    {
                        if (strNew == "")
                        {
                            strNew = dicNew[tempArrstr[i]].shuoming;
                        }
                        else
                        {
                            strNew = strNew + "，" + dicNew[tempArrstr[i]].shuoming;
                        }
                    }
                }
                // Because both lists follow the same key order, only a real change in which
                // methods are "true", or in their labels, produces a row.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, "保证金允许交纳的方式");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The deposit amount and the deposit payee's details close the overview section.
                // They go through CheckOneItem without the free-row check used in the first loop.
                CheckOneItem(tempstr, "BZJMoney", c1, ref linecount, ref nCountLine);  //保证金委托代收金额
                CheckOneItem(tempstr, "BZR", c1, ref linecount, ref nCountLine);       //保证金收款人
                CheckOneItem(tempstr, "BZR_ZhuCeZiGe", c1, ref linecount, ref nCountLine);       //保证金收款人注册资格
                CheckOneItem(tempstr, "BZR_ZhiCheng", c1, ref linecount, ref nCountLine);      //保证金收款人职称
                CheckOneItem(tempstr, "BZR_ShangGangZheng", c1, ref linecount, ref nCountLine);//保证金收款人上岗证

                //二、评标办法：
                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // The evaluation-method heading starts part two. Like all headings, it may be
                // deleted later if the next row is another heading or empty.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "二、评标办法：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                bool pSameBiaozhun = false;//评标办法是否一样
                //评标办法类型
                temp_str = "PBBF";
                tempstr = "评标办法类型";
                // PBBF is shown through fixed phrases: "0" is 经评审的最低投标价法 and "1" is 综合评估法.
                // pSameBiaozhun is set only when both versions hold "1", and it later chooses how
                // the 2.2.1 settings are compared.
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "1" && dicNew[temp_str].str == "1")
                    {
                        pSameBiaozhun = true;
                    }
                    // With the key on both sides, a row appears only for a switch between "0" and
                    // "1". Any other pair of differing values falls through both branches and adds
                    // nothing.
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        // The label column gets the fixed tempstr text 评标办法类型, not a shuoming.
                        if (dicOld[temp_str].str == "0" && dicNew[temp_str].str == "1")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr);
                            c1.S(3, linecount, 0, "经评审的最低投标价法");
                            c1.S(4, linecount, 0, "综合评估法");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicOld[temp_str].str == "1" && dicNew[temp_str].str == "0")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr);
                            c1.S(3, linecount, 0, "综合评估法");
                            c1.S(4, linecount, 0, "经评审的最低投标价法");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // With the key only in the new version, its phrase faces an empty old cell.
                    // Again only "0" or "1" produce a row.
                    if (dicNew[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "经评审的最低投标价法");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "综合评估法");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    // With the key only in the old version, the new cell is left empty. Values
                    // other than "0" or "1" add nothing.
                    if (dicOld[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "经评审的最低投标价法");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "综合评估法");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }
                //技术标评审类型
                temp_str = "TechAB";
                // TechAB uses the same three-way presence layout as PBBF, with "0" shown as 明标 and
                // "1" as 暗标. Column 2 again gets the fixed tempstr text.
                tempstr = "技术标评审类型";
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // Equal values on both sides skip the block entirely, including equal values
                    // outside "0" and "1".
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        if (dicOld[temp_str].str == "0" && dicNew[temp_str].str == "1")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr);
                            c1.S(3, linecount, 0, "明标");
                            c1.S(4, linecount, 0, "暗标");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicOld[temp_str].str == "1" && dicNew[temp_str].str == "0")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr);
                            c1.S(3, linecount, 0, "暗标");
                            c1.S(4, linecount, 0, "明标");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // A key that appears only in the new version is reported against an empty old
                    // cell.
                    if (dicNew[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "明标");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "暗标");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    // A key that exists only in the old version is reported against an empty new
                    // cell.
                    if (dicOld[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "明标");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr);
                        c1.S(3, linecount, 0, "暗标");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }
                //技术标评委分界点
                temp_str = "TechPWLimit";
                // TechPWLimit maps "-1" to the judge count with the highest and lowest scores
                // removed, and "0" to the count without removal. Column 2 joins the fixed tempstr
                // with a shuoming.
                tempstr = "技术标评委分界点";
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        // When both sides have the key, the label's shuoming is taken from the new
                        // entry. Only a switch between "-1" and "0" produces a row.
                        if (dicOld[temp_str].str == "-1" && dicNew[temp_str].str == "0")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                            c1.S(3, linecount, 0, "需要去掉最高分和最低分时的评委数");
                            c1.S(4, linecount, 0, "不需要去掉最高分和最低分时的评委数");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicOld[temp_str].str == "0" && dicNew[temp_str].str == "-1")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                            c1.S(3, linecount, 0, "不需要去掉最高分和最低分时的评委数");
                            c1.S(4, linecount, 0, "需要去掉最高分和最低分时的评委数");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // With only the new key, its shuoming and phrase are used, and the old cell is
                    // empty.
                    if (dicNew[temp_str].str == "-1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "需要去掉最高分和最低分时的评委数");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "不需要去掉最高分和最低分时的评委数");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    // With only the old key, the label comes from the old entry's shuoming, since
                    // the new version has none.
                    if (dicOld[temp_str].str == "-1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                        c1.S(3, linecount, 0, "需要去掉最高分和最低分时的评委数");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                        c1.S(3, linecount, 0, "不需要去掉最高分和最低分时的评委数");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }
                //判断空列表是否被加入了空数据
                tempstr = "";
                // tempstr was cleared just above. The business-part items below therefore get no
                // chapter prefix, rather than the 技术标评委分界点 text left by the previous block.
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "2.1评标办法商务标设置：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents(); //解决winform中的界面冻结（未响应）

                // The business-part totals and price-handling settings are compared one by one
                // with the empty prefix.
                CheckOneItem(tempstr, "PriceTotal", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "IsGSJZZ", c1, ref linecount, ref nCountLine);
                // GSShuoming is compared only when the new version has IsGSJZZ equal to "1". When
                // the new value is anything else, no GSShuoming row appears, whatever the two
                // texts hold.
                if (dicNew.ContainsKey("IsGSJZZ") && dicNew["IsGSJZZ"].str == "1")
                {
                    CheckOneItem(tempstr, "GSShuoming", c1, ref linecount, ref nCountLine);
                }
                CheckOneItem(tempstr, "RemoveMax", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "RemoveMin", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "Pjjxs", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "RemoveMaxMin", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "RemoveMinMin", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "Zf", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "Sfkf", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "Xfkf", c1, ref linecount, ref nCountLine);

                //风险系数等级设置
                string[] tempArrStrs = (new string[] { "otPsys", "otPsbz", "otMinDF", "otMaxDF" });
                // The four business-part keys go to CheckBsFx together as one group rather than
                // key by key through CheckOneItem.
                CheckBsFx(tempArrStrs, tempstr, c1, ref linecount, ref nCountLine); //风险系数

                // HuiZongType goes to CheckOneItemBS with an empty second argument. sgPsys and
                // sgPsbz are passed the same way when the evaluation methods differ.
                CheckOneItemBS(tempstr, "", "HuiZongType", c1, ref linecount, ref nCountLine);         //报价导入方式

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // The technical part has its own heading, followed at once by the 2.2.1
                // sub-heading. The cleanup drops a heading directly followed by another heading,
                // so this one does not survive that pass.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "2.2评标办法技术标设置：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // Sub-heading for the construction organisation design. Its totals and options
                // come next.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "2.2.1施工组织设计：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                // TechTotal, ShiGongHZ and TechPFLX are compared individually before the grouped
                // settings.
                CheckOneItem(tempstr, "TechTotal", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "ShiGongHZ", c1, ref linecount, ref nCountLine);

                CheckOneItem(tempstr, "TechPFLX", c1, ref linecount, ref nCountLine);

                // pSameBiaozhun, true only when both versions use PBBF "1", selects the grouped
                // comparison. strtechpflx, a form member, then picks either the four-key group or
                // the two-key group plus CheckOneItemBsFz.
                if (pSameBiaozhun)
                {
                    if (strtechpflx == "2")
                    {
                        string[] tempstrarr = new string[] { "sgPsys", "sgPsbz", "sgMinDF", "sgMaxDF" };
                        CheckBsFx(tempstrarr, tempstr, c1, ref linecount, ref nCountLine);
                    }
                    else
                    {
                        string[] tempstrarr = new string[] { "sgPsys", "sgPsbz" };
                        CheckBsFx(tempstrarr, tempstr, c1, ref linecount, ref nCountLine);
                        CheckOneItemBsFz(tempstr, c1, ref linecount, ref nCountLine);
                    }
                }
                else
                {
                    // This branch runs whenever pSameBiaozhun is false, including when both
                    // versions use "0". Here sgPsys and sgPsbz go singly to CheckOneItemBS.
                    CheckOneItemBS(tempstr, "", "sgPsys", c1, ref linecount, ref nCountLine);
                    CheckOneItemBS(tempstr, "", "sgPsbz", c1, ref linecount, ref nCountLine);
                }

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "2.2.2项目管理机构：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                // The project management part compares its total and then its own four-key group
                // through CheckBsFx, in the same way as the business part.
                CheckOneItem(tempstr, "ManageTotal", c1, ref linecount, ref nCountLine);

                //风险系数等级设置
                string[] tempArrStrs_2 = (new string[] { "xmPsys", "xmPsbz", "xmMinDF", "xmMaxDF" });
                // The xm prefix keeps these keys apart from the sg and qt groups. Each group is
                // passed as its own array.
                CheckBsFx(tempArrStrs_2, tempstr, c1, ref linecount, ref nCountLine); //风险系数
                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "2.2.3其他因素：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                // Other factors follow the same total-then-group pattern with the qt keys.
                CheckOneItem(tempstr, "OtherTotal", c1, ref linecount, ref nCountLine);

                //风险系数等级设置
                string[] tempArrStrs_3 = (new string[] { "qtPsys", "qtPsbz", "qtMinDF", "qtMaxDF" });
                CheckBsFx(tempArrStrs_3, tempstr, c1, ref linecount, ref nCountLine); //风险系数

                //判断空列表是否被加入了空数据
                tempstr = "";
                // tempstr is cleared before the qualification heading, so the review-method label
                // below starts with no prefix.
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "三、资格审查：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //资格审查办法
                temp_str = "IsAllowZGYS";
                // IsAllowZGYS labels "0" as 资格预审 and "1" as 资格后审. In every presence branch this
                // block also copies the raw values into oldString and newString, even when no row
                // results, so that the gate for sections 3.5 to 3.7 can read them.
                oldString = "";
                newString = "";
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    oldString = dicOld[temp_str].str;
                    newString = dicNew[temp_str].str;
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        // With both keys present, the label comes from the old entry's shuoming.
                        // Only a switch between "0" and "1" adds a row.
                        if (dicOld[temp_str].str == "0" && dicNew[temp_str].str == "1")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                            c1.S(3, linecount, 0, "资格预审");
                            c1.S(4, linecount, 0, "资格后审");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicOld[temp_str].str == "1" && dicNew[temp_str].str == "0")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                            c1.S(3, linecount, 0, "资格后审");
                            c1.S(4, linecount, 0, "资格预审");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // With only the new key, oldString is empty. The gate later blocks the
                    // optional sections only for old "1" with new "0", so this case never blocks
                    // them.
                    oldString = "";
                    newString = dicNew[temp_str].str;
                    if (dicNew[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "资格预审");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "资格后审");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    // With only the old key, newString is empty, which likewise never matches the
                    // blocking pair.
                    oldString = dicOld[temp_str].str;
                    newString = "";
                    if (dicOld[temp_str].str == "0")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                        c1.S(3, linecount, 0, "资格预审");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "1")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                        c1.S(3, linecount, 0, "资格后审");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }
                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // Sub-sections 3.1 to 3.4 each get a heading followed by their keys. A heading
                // left with no differing key under it is removed in the cleanup when the next row
                // is a heading.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "3.1项目管理机构条件：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // The qualification items are passed a literal empty prefix rather than tempstr,
                // so their labels carry no clause text.
                CheckOneItem("", "jgCLYQ", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jgZXKCL", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jgTBRKCL", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jgQTCLMC", c1, ref linecount, ref nCountLine);

                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "3.2项目经理条件：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // The project manager conditions use the jl keys in the same four-part order as
                // the jg keys above.
                CheckOneItem("", "jlCLYQ", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jlZXKCL", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jlTBRKCL", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jlQTCLMC", c1, ref linecount, ref nCountLine);

                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "3.3资质条件：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // The qualification conditions have two keys, without the bidder-library and
                // other-material entries.
                CheckOneItem("", "zzCLYQ", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "zzZXKCL", c1, ref linecount, ref nCountLine);

                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "3.4近年完成的类似项目：");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // Similar-project conditions compare four keys under the 3.4 heading.
                CheckOneItem("", "jnLSXMYQ", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jnNFYQ", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jnZXKCL", c1, ref linecount, ref nCountLine);

                CheckOneItem("", "jnQTCLMC", c1, ref linecount, ref nCountLine);

                //后审添加的一段
                pCaiWu = false;
                // The gate flags are cleared again right before the blocks that may set them. Only
                // the values read from the new version below count.
                pXinYu = false;
                pQT = false;
                System.Windows.Forms.Application.DoEvents();

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // 后审可选项 has none of the heading markers, so the cleanup and formatting loops
                // recognise it by its exact text.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "后审可选项");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;

                // The three optional post-review checkboxes share one pattern: "true" reads as 选择
                // and any other present value as 不选择. Only the new side's "true" raises the
                // matching gate flag, whether or not a row is added.
                temp_str = "CaiWuCB";
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "true")
                    {
                        pCaiWu = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                // A row is added when the choice differs or the key exists on one side only. For
                // example, old "false" and new "true" gives 不选择 against 选择.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // XinYuCB follows the same pattern and sets pXinYu.
                temp_str = "XinYuCB";
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "true")
                    {
                        pXinYu = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // QTYQCB follows the same pattern and sets pQT.
                temp_str = "QTYQCB";
                strOld = "";
                if (dicOld.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "true")
                    {
                        strOld = "选择";
                    }
                    else
                    {
                        strOld = "不选择";
                    }
                }
                strNew = "";
                if (dicNew.ContainsKey(temp_str))
                {
                    if (dicNew[temp_str].str == "true")
                    {
                        pQT = true;
                        strNew = "选择";
                    }
                    else
                    {
                        strNew = "不选择";
                    }
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    if (dicNew.ContainsKey(temp_str))
                    {
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_str].shuoming);
                    }
                    else
                    {
                      c1.S(2, linecount, 0, tempstr + dicOld[temp_str].shuoming);
                    }
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // Sections 3.5 to 3.7 are skipped only when the review method changes from "1"
                // (资格后审) to "0" (资格预审). Otherwise each section appears when its flag is set. For
                // example, old "0", new "1" and new CaiWuCB "true" compare the three financial
                // keys.
                if (!(oldString == "1" && newString == "0"))
                {
                    // Each optional section adds its heading before comparing, so a section whose
                    // keys are unchanged leaves a heading that may be removed by the cleanup.
                    if (pCaiWu)
                    {
                        c1.Refresh();
                        System.Windows.Forms.Application.DoEvents();

                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.MergeCells(1, linecount, 4, linecount);
                        c1.S(1, linecount, 0, "3.5财务要求：");
                        c1.SetCellAlign(1, linecount, 0, 1);
                        c1.SetCellAlign(1, linecount, 0, 32);
                        linecount++;

                        // Inside each optional section the keys are compared with an empty prefix,
                        // one CheckOneItem call per key.
                        CheckOneItem("", "Cwyq", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "cwNFYQ", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "cwTBRKCL", c1, ref linecount, ref nCountLine);

                        c1.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // The reputation section depends only on pXinYu and is independent of the
                    // financial one.
                    if (pXinYu)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.MergeCells(1, linecount, 4, linecount);
                        c1.S(1, linecount, 0, "3.6信誉要求：");
                        c1.SetCellAlign(1, linecount, 0, 1);
                        c1.SetCellAlign(1, linecount, 0, 32);
                        linecount++;

                        CheckOneItem("", "xyCLYQ", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "xyYQNR", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "xyTBRKCL", c1, ref linecount, ref nCountLine);

                        c1.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // The other-requirements section depends only on pQT.
                    if (pQT)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.MergeCells(1, linecount, 4, linecount);
                        c1.S(1, linecount, 0, "3.7其他要求：");
                        c1.SetCellAlign(1, linecount, 0, 1);
                        c1.SetCellAlign(1, linecount, 0, 32);
                        linecount++;

                        CheckOneItem("", "qtCLYQ", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "qtYQNR", c1, ref linecount, ref nCountLine);

                        CheckOneItem("", "qtTBRKCL", c1, ref linecount, ref nCountLine);

                        c1.Refresh();
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // Part four starts here. The 封面 row added next sits directly below this heading.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "四、招标文件");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();


                //判断空列表是否被加入了空数据
                tempstr = "";
                // 封面 is added like any heading. Because it starts with 封, the marker tests in the
                // cleanup find no marker after its first character, so it is matched only by name
                // in the formatting pass.
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                c1.S(1, linecount, 0, "封面");
                linecount++;

                // The cover fields are compared with no prefix. BiaoDuanMC and BiaoDuanBM were
                // already passed to CheckOneItem in the overview and are checked here a second
                // time.
                string[] tempstrarr_3 = new string[] { "BiaoDuanMC", "BiaoDuanBM", "Zbr" };//存放要检查字段的数组
                tempstr = "";

                for (int i = 0; i < tempstrarr_3.GetLength(0); i++)
                {
                    CheckOneItem(tempstr, tempstrarr_3[i], c1, ref linecount, ref nCountLine);
                }

                //封面日期部分
                string[] tempArrdate = (new string[]{ "zbwjyear", "zbwjmonth", "zbwjday" });
                // Date-triple scan: the year, month and day keys are visited in order. The first
                // key that differs, or is present on one side only, fixes the case and ends the
                // scan. Keys absent from both sides are passed over, and if no key decides,
                // temparrbool stays true and no row is added.
                bool temparrbool = true;
                //用于表记日期有改变 0：有改变 1：新版有数据而老版没有数据 2：老版有数据而新版没有数据
                int temparrdatebool = 0;
                
                // The scan looks only at the first deciding key. For example, a changed year
                // combined with a day present only in the new version still gives case 0.
                for (int i = 0; i < tempArrdate.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrdate[i])
                    && dicNew.ContainsKey(tempArrdate[i]))
                    {
                        // Case 0: both versions have this part and its text differs.
                        if (dicOld[tempArrdate[i]].str != dicNew[tempArrdate[i]].str)
                        {
                            temparrdatebool = 0;
                            temparrbool = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(tempArrdate[i])
                      && dicNew.ContainsKey(tempArrdate[i]))
                    {
                        // Case 1: the part exists only in the new version.
                        temparrdatebool = 1;
                        temparrbool = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(tempArrdate[i])
                      && !dicNew.ContainsKey(tempArrdate[i]))
                    {
                        // Case 2: the part exists only in the old version.
                        temparrdatebool = 2;
                        temparrbool = false;
                        break;
                    }
                }
                //若不相同则添加到表里
                if (!temparrbool)
                {
                    // Case 0 joins all three parts from both versions with 年, 月 and 日, indexing
                    // every key on both sides.
                    if (temparrdatebool == 0)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "日期");
                        c1.S(3, linecount, 0, dicOld[tempArrdate[0]].str + "年"
                          + dicOld[tempArrdate[1]].str + "月"
                          + dicOld[tempArrdate[2]].str + "日");
                        c1.S(4, linecount, 0, dicNew[tempArrdate[0]].str + "年"
                          + dicNew[tempArrdate[1]].str + "月"
                          + dicNew[tempArrdate[2]].str + "日");
                        linecount++;
                        nCountLine++;
                    }
                    else if (temparrdatebool == 1)
                    {
                        // Cases 1 and 2 add a row only if at least one part on the present side is
                        // non-empty. A date added or removed as three empty strings leaves no row,
                        // and the opposite column stays empty.
                        if (dicNew[tempArrdate[0]].str != "" || dicNew[tempArrdate[1]].str != "" || dicNew[tempArrdate[2]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "日期");
                            c1.S(3, linecount, 0, "");
                            c1.S(4, linecount, 0, dicNew[tempArrdate[0]].str + "年"
                              + dicNew[tempArrdate[1]].str + "月"
                              + dicNew[tempArrdate[2]].str + "日");
                            linecount++;
                            nCountLine++;
                        }
                    }
                    else if (temparrdatebool == 2)
                    {
                        // Case 2 reads all three old parts directly when building its text.
                        if (dicOld[tempArrdate[0]].str != "" || dicOld[tempArrdate[1]].str != "" || dicOld[tempArrdate[2]].str != "")
                        {

                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "日期");
                            c1.S(3, linecount, 0, dicOld[tempArrdate[0]].str + "年"
                              + dicOld[tempArrdate[1]].str + "月"
                              + dicOld[tempArrdate[2]].str + "日");
                            c1.S(4, linecount, 0, "");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }//end 日期
                // temparrbool is reset here and before each later date block, so every triple
                // starts from the no-change state.
                temparrbool = true;

                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                // Chapter one opens with this heading. The clause-labelled comparisons follow.
                c1.MergeCells(1, linecount, 4, linecount);
                c1.S(1, linecount, 0, "第一章 投标人前附表");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                // tempArrZj and myValue are parallel arrays: the prefix at each index of myValue
                // goes with the key at the same index of tempArrZj, for example ZJLY with
                // 条款1.2.1：. A new key must be added at the same position in both arrays.
                string[] tempArrZj = (new string[] { "Zbr", "Zbfdz", "ZBLxr", "ZbfTel", "ZhaoBiaoDL", "ZhaoBiaoDLAddress", "ZBDLlxr", "ZbdlTel", "BiaoDuanMC", "GCDD", "ZJLY", "CZBL", "ZJLS", "ZBFW", "Jhgq" });//存放要检查字段的数组
                string[] myValue = (new string[] { "条款1.1.2：", "条款1.1.2：", "条款1.1.2：", "条款1.1.2：", "条款1.1.3：", "条款1.1.3：", "条款1.1.3：", "条款1.1.3：", "条款1.1.4：", "条款1.1.5：", "条款1.2.1：", "条款1.2.2：", "条款1.2.3：", "条款1.3.1：", "条款1.3.2：" });//存放要检查字段的数组
                for (int i = 0; i < tempArrZj.GetLength(0); i++)
                {
                    //资金来源
                    if (tempArrZj[i] == "ZJLY")
                    {
                        // The funding-source row is built from a set of flags. The candidate list
                        // starts as ZFTZ and GYFZFTZ and is widened only by keys that both
                        // versions contain. ZJLY itself still goes to CheckOneItem after this
                        // block, like every other entry.
                        string[] tempArrZjly = { "ZFTZ", "GYFZFTZ" };

                        string[] tempzjlydic = (new string[] { "ZFTZ", "GYFZFTZ", "WGSRTZ" });
                        string[] tempzjlydic2 = (new string[] { "FZFTZ", "QTTZXM" });
                        string tempmyValue = "条款1.2.1：";
                        string oldZJLY = string.Empty;
                        string NewZJLY = string.Empty;
                        // Nothing is compared unless both versions have ZFTZ and GYFZFTZ. Every
                        // key later indexed in the loop is therefore known to exist on both sides.
                        if (dicOld.ContainsKey(tempzjlydic[0]) && dicNew.ContainsKey(tempzjlydic[0])
                          && dicOld.ContainsKey(tempzjlydic[1]) && dicNew.ContainsKey(tempzjlydic[1]))
                        {
                            if (dicOld.ContainsKey(tempzjlydic2[0]) && dicNew.ContainsKey(tempzjlydic2[0])
                              && dicOld.ContainsKey(tempzjlydic[2]) && dicNew.ContainsKey(tempzjlydic[2]))
                            {
                                // When both versions also have FZFTZ and WGSRTZ, the list grows to
                                // four keys.
                                tempArrZjly = (new string[] { "ZFTZ", "GYFZFTZ", "FZFTZ", "WGSRTZ" });
                            }
                            if (dicOld.ContainsKey(tempzjlydic2[1]) && dicNew.ContainsKey(tempzjlydic2[1]))
                            {
                                // When both have QTTZXM, the three-key list replaces any earlier
                                // choice, because this check comes last.
                                tempArrZjly = (new string[] { "ZFTZ", "GYFZFTZ", "QTTZXM" });
                            }
                            // Each side takes the last key in the list whose value is "true", so
                            // the later one wins if several are set. A side with none set stays
                            // empty, and no S call is made for its column below.
                            for (int j = 0; j < tempArrZjly.Length; j++)
                            {
                                if (dicOld[tempArrZjly[j]].str == "true")
                                {
                                    oldZJLY = tempArrZjly[j];
                                }
                                if (dicNew[tempArrZjly[j]].str == "true")
                                {
                                    NewZJLY = tempArrZjly[j];
                                }
                            }
                            // The row is added only when the chosen keys differ, for example ZFTZ
                            // old against GYFZFTZ new.
                            if (oldZJLY != NewZJLY)
                            {
                                //判断空列表是否被加入了空数据
                                if (linecount > c1.GetRows(0) - 1)
                                {
                                    c1.InsertRow(linecount, 10, 0);
                                }
                                c1.S(1, linecount, 0, nCountLine.ToString());
                                c1.S(2, linecount, 0, tempmyValue + "本工程属于");
                                // An if chain turns each key name into a phrase. FZFTZ and QTTZXM
                                // come from tempzjlydic2, and WGSRTZ from the third slot of
                                // tempzjlydic.
                                if (oldZJLY == tempzjlydic[0])
                                {
                                    c1.S(3, linecount, 0, "国有(政府投资)");
                                }
                                else if (oldZJLY == tempzjlydic[1])
                                {
                                    c1.S(3, linecount, 0, "国有(非政府投资)");
                                }
                                else if (oldZJLY == tempzjlydic2[0])
                                {
                                    c1.S(3, linecount, 0, "外国政府及组织投资");
                                }
                                else if (oldZJLY == tempzjlydic2[1])
                                {
                                    c1.S(3, linecount, 0, "其他项目投资");
                                }
                                else if (oldZJLY == tempzjlydic[2])
                                {
                                    c1.S(3, linecount, 0, "外国私人投资");
                                }
                                if (NewZJLY == tempzjlydic[0])
                                {
                                    c1.S(4, linecount, 0, "国有(政府投资)");
                                }
                                else if (NewZJLY == tempzjlydic[1])
                                {
                                    c1.S(4, linecount, 0, "国有(非政府投资)");
                                }
                                else if (NewZJLY == tempzjlydic2[0])
                                {
                                    c1.S(4, linecount, 0, "外国政府及组织投资");
                                }
                                else if (NewZJLY == tempzjlydic2[1])
                                {
                                    c1.S(4, linecount, 0, "其他项目投资");
                                }
                                else if (NewZJLY == tempzjlydic[2])
                                {
                                    c1.S(4, linecount, 0, "外国私人投资");
                                }
                                linecount++;
                                nCountLine++;
                            }//end if old != new
                        }
                    }//end if myvalue[i]=="ZJLY"
                    // Every key, including ZJLY, is passed here with its clause prefix after any
                    // special handling above.
                    CheckOneItem(myValue[i], tempArrZj[i], c1, ref linecount, ref nCountLine);
                }
                //计划开工日期
                string[] tempArrDate = (new string[] { "KGYear", "KGMonth", "KGDay" });//存放日期
                // The planned start and completion dates reuse the date-triple scan, first with
                // the KG keys and then with the JG keys, both under 条款1.3.2：.
                tempstr = "条款1.3.2：";
                temparrbool = true;
                //用于表记日期有改变 0：有改变 1：新版有数据而老版没有数据 2：老版有数据而新版没有数据
                temparrdatebool = 0;

                // Same scan as the cover date. The first deciding part sets the case.
                for (int i = 0; i < tempArrDate.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrDate[i])
                    && dicNew.ContainsKey(tempArrDate[i]))
                    {
                        if (dicOld[tempArrDate[i]].str != dicNew[tempArrDate[i]].str)
                        {
                            temparrdatebool = 0;
                            temparrbool = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(tempArrDate[i])
                      && dicNew.ContainsKey(tempArrDate[i]))
                    {
                        temparrdatebool = 1;
                        temparrbool = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(tempArrDate[i])
                      && !dicNew.ContainsKey(tempArrDate[i]))
                    {
                        temparrdatebool = 2;
                        temparrbool = false;
                        break;
                    }
                }
                //若不相同则添加到表里
                if (!temparrbool)
                {
                    if (temparrdatebool == 0)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "计划开工日期");
                        c1.S(3, linecount, 0, dicOld[tempArrDate[0]].str + "年"
                          + dicOld[tempArrDate[1]].str + "月"
                          + dicOld[tempArrDate[2]].str + "日");
                        c1.S(4, linecount, 0, dicNew[tempArrDate[0]].str + "年"
                          + dicNew[tempArrDate[1]].str + "月"
                          + dicNew[tempArrDate[2]].str + "日");
                        linecount++;
                        nCountLine++;
                    }
                    else if (temparrdatebool == 1)
                    {
                        // A new-only date is reported only if at least one of its parts is
                        // non-empty.
                        if (dicNew[tempArrDate[0]].str != "" || dicNew[tempArrDate[1]].str != "" || dicNew[tempArrDate[2]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }

                            // For an added date, the new parts are copied into arr, with "" for
                            // any key the new version lacks, so the joined text indexes only
                            // present keys. For example, year and month present with no day gives
                            // the year, 年, the month, 月, and then 日 alone.
                            string[] arr = (new string[] { "", "", "" });//用于判断是否为空日期
                            for (int i = 0; i < tempArrDate.GetLength(0); i++)
                            {
                                if (dicNew.ContainsKey(tempArrDate[i]))
                                {
                                    arr[i] = dicNew[tempArrDate[i]].str;
                                }
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "计划开工日期");
                            c1.S(3, linecount, 0, "");
                            c1.S(4, linecount, 0, arr[0] + "年"
                              + arr[1] + "月"
                              + arr[2] + "日");
                            linecount++;
                            nCountLine++;
                        }
                    }
                    else if (temparrdatebool == 2)
                    {
                        if (dicOld[tempArrDate[0]].str != "" || dicOld[tempArrDate[1]].str != "" || dicOld[tempArrDate[2]].str != "")
                        {

                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "计划开工日期");
                            c1.S(3, linecount, 0, dicOld[tempArrDate[0]].str + "年"
                              + dicOld[tempArrDate[1]].str + "月"
                              + dicOld[tempArrDate[2]].str + "日");
                            c1.S(4, linecount, 0, "");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }//end 日期

                temparrbool = true;
                // The same variables are reused for the completion date, so both flags are reset
                // again just below.
                tempArrDate = (new string[] { "JGYear", "JGMonth", "JGDay" });//存放日期
                tempstr = "条款1.3.2：";
                temparrbool = true;
                //用于表记日期有改变 0：有改变 1：新版有数据而老版没有数据 2：老版有数据而新版没有数据
                temparrdatebool = 0;

                for (int i = 0; i < tempArrDate.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrDate[i])
                    && dicNew.ContainsKey(tempArrDate[i]))
                    {
                        if (dicOld[tempArrDate[i]].str != dicNew[tempArrDate[i]].str)
                        {
                            temparrdatebool = 0;
                            temparrbool = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(tempArrDate[i])
                      && dicNew.ContainsKey(tempArrDate[i]))
                    {
                        temparrdatebool = 1;
                        temparrbool = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(tempArrDate[i])
                      && !dicNew.ContainsKey(tempArrDate[i]))
                    {
                        temparrdatebool = 2;
                        temparrbool = false;
                        break;
                    }
                }
                //若不相同则添加到表里
                if (!temparrbool)
                {
                    if (temparrdatebool == 0)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "计划竣工日期");
                        c1.S(3, linecount, 0, dicOld[tempArrDate[0]].str + "年"
                          + dicOld[tempArrDate[1]].str + "月"
                          + dicOld[tempArrDate[2]].str + "日");
                        c1.S(4, linecount, 0, dicNew[tempArrDate[0]].str + "年"
                          + dicNew[tempArrDate[1]].str + "月"
                          + dicNew[tempArrDate[2]].str + "日");
                        linecount++;
                        nCountLine++;
                    }
                    else if (temparrdatebool == 1)
                    {
                        // Like the start date, an added completion date is built through arr, so
                        // absent parts become empty.
                        if (dicNew[tempArrDate[0]].str != "" || dicNew[tempArrDate[1]].str != "" || dicNew[tempArrDate[2]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            string[] arr = (new string[] { "", "", "" });//用于判断是否为空日期
                            for (int i = 0; i < tempArrDate.GetLength(0); i++)
                            {
                                if (dicNew.ContainsKey(tempArrDate[i]))
                                {
                                    arr[i] = dicNew[tempArrDate[i]].str;
                                }
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "计划竣工日期");
                            c1.S(3, linecount, 0, "");
                            c1.S(4, linecount, 0, arr[0] + "年"
                              + arr[1] + "月"
                              + arr[2] + "日");
                            linecount++;
                            nCountLine++;
                        }
                    }
                    else if (temparrdatebool == 2)
                    {
                        if (dicOld[tempArrDate[0]].str != "" || dicOld[tempArrDate[1]].str != "" || dicOld[tempArrDate[2]].str != "")
                        {

                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "计划竣工日期");
                            c1.S(3, linecount, 0, dicOld[tempArrDate[0]].str + "年"
                              + dicOld[tempArrDate[1]].str + "月"
                              + dicOld[tempArrDate[2]].str + "日");
                            c1.S(4, linecount, 0, "");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }//end 日期
                // Reset after the completion date so that later scans start clean.
                temparrbool = true;

                // Zlyq was also compared in the overview loop. Here it is checked again under
                // 条款1.3.3：.
                temp_str = "Zlyq";
                tempstr = "条款1.3.3：";
                CheckOneItem(tempstr, temp_str, c1, ref linecount, ref nCountLine); //质量要求

                // Six qualification requirement fields share the 条款1.4.1： prefix, one CheckOneItem
                // call each.
                string[] tempArrstr_1 = (new string[] { "Zztj", "Cwyq", "Yjyq", "Xyyq", "Xmjlzg", "Qtyq" });//存放要检查字段的数组
                tempstr = "条款1.4.1：";
                for (int i = 0; i < tempArrstr_1.GetLength(0); i++)
                {
                    CheckOneItem(tempstr, tempArrstr_1[i], c1, ref linecount, ref nCountLine);
                }

                // The joint-bid question is asked again in clause form, this time through the
                // separate Jslh and Bjslh flags.
                tempstr = "条款1.4.2：";
                strOld = "";
                strNew = "";
                // Each side takes the phrase of the flag checked later that is "true". Bjslh
                // therefore wins if both are set, and a side with neither set stays empty.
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
                // A row appears when the resulting phrases differ, for example "" against 不接受联合体投标
                // when only the new version sets Bjslh.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "是否接受联合体投标");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The name requirement for the consortium lead goes through CheckOneItem under the
                // same clause.
                CheckOneItem(tempstr, "PSYQ9", c1, ref linecount, ref nCountLine);  //联合体牵头人名称要求

                //踏勘现场的组织方式
                temp_str = "Tkxc";
                // With both keys present, a row is added only when the new value is exactly "true"
                // or "false". The old cell then shows the phrase opposite to the new one, not one
                // derived from the old value itself.
                tempstr = "条款1.9.1：";
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        if (dicNew[temp_str].str == "true")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "踏勘现场");
                            c1.S(3, linecount, 0, "不组织踏勘现场");
                            c1.S(4, linecount, 0, "组织踏勘现场");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicNew[temp_str].str == "false")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "踏勘现场");
                            c1.S(3, linecount, 0, "组织踏勘现场");
                            c1.S(4, linecount, 0, "不组织踏勘现场");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // A key only in the new version is reported against an empty old cell, and
                    // only for "true" or "false".
                    if (dicNew[temp_str].str == "true")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "踏斟现场");
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "组织踏勘现场");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "false")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "踏斟现场");
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "不组织踏勘现场");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    // A key only in the old version is reported against an empty new cell, and
                    // again only for "true" or "false".
                    if (dicOld[temp_str].str == "true")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "踏斟现场");
                        c1.S(3, linecount, 0, "组织踏勘现场");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "false")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "踏斟现场");
                        c1.S(3, linecount, 0, "不组织踏勘现场");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }

                //踏勘现场时间
                string[] tempArrtksj = (new string[] { "Tksjyear", "Tksjmonth", "Tksjday", "Tksjminute" });//存放日期
                // The site-visit time uses a four-part scan: year, month, day and a fourth part
                // shown with 分.
                tempstr = "条款1.9.1：";
                temparrbool = true;
                //用于表记日期有改变 0：有改变 1：新版有数据而老版没有数据 2：老版有数据而新版没有数据
                temparrdatebool = 0;

                // The loop bound is the length of tempArrtksj, so all four parts take part in
                // deciding the case.
                for (int i = 0; i < tempArrtksj.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrtksj[i])
                    && dicNew.ContainsKey(tempArrtksj[i]))
                    {
                        if (dicOld[tempArrtksj[i]].str != dicNew[tempArrtksj[i]].str)
                        {
                            temparrdatebool = 0;
                            temparrbool = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(tempArrtksj[i])
                      && dicNew.ContainsKey(tempArrtksj[i]))
                    {
                        temparrdatebool = 1;
                        temparrbool = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(tempArrtksj[i])
                      && !dicNew.ContainsKey(tempArrtksj[i]))
                    {
                        temparrdatebool = 2;
                        temparrbool = false;
                        break;
                    }
                }
                //若不相同则添加到表里
                if (!temparrbool)
                {
                    if (temparrdatebool == 0)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "踏勘现场时间");
                        // Case 0 joins all four parts from both versions with their suffixes.
                        c1.S(3, linecount, 0, dicOld[tempArrtksj[0]].str + "年"
                          + dicOld[tempArrtksj[1]].str + "月"
                          + dicOld[tempArrtksj[2]].str + "日"
                          + dicOld[tempArrtksj[3]].str + "分");
                        c1.S(4, linecount, 0, dicNew[tempArrtksj[0]].str + "年"
                          + dicNew[tempArrtksj[1]].str + "月"
                          + dicNew[tempArrtksj[2]].str + "日"
                          + dicNew[tempArrtksj[3]].str + "分");
                        linecount++;
                        nCountLine++;
                    }
                    else if (temparrdatebool == 1)
                    {
                        // An added time is reported only if one of its four new parts is
                        // non-empty.
                        if (dicNew[tempArrtksj[0]].str != "" || dicNew[tempArrtksj[1]].str != "" || dicNew[tempArrtksj[2]].str != "" || dicNew[tempArrtksj[3]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "踏勘现场时间");
                            c1.S(3, linecount, 0, "");

                            // As with the planned dates, the new parts go through arr, so an
                            // absent part becomes "".
                            string[] arr = (new string[] { "", "", "", "" });//用于判断是否为空日期
                            for (int i = 0; i < tempArrtksj.GetLength(0); i++)
                            {
                                if (dicNew.ContainsKey(tempArrtksj[i]))
                                {
                                    arr[i] = dicNew[tempArrtksj[i]].str;
                                }
                            }
                            c1.S(4, linecount, 0, arr[0] + "年"
                              + arr[1] + "月"
                              + arr[2] + "日"
                              + arr[3] + "分");
                            linecount++;
                            nCountLine++;
                        }
                    }
                    else if (temparrdatebool == 2)
                    {
                        // A removed time is reported only if one of its four old parts is
                        // non-empty.
                        if (dicOld[tempArrtksj[0]].str != "" || dicOld[tempArrtksj[1]].str != "" || dicOld[tempArrtksj[2]].str != "" || dicOld[tempArrtksj[3]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "踏勘现场时间");
                            c1.S(3, linecount, 0, dicOld[tempArrtksj[0]].str + "年"
                              + dicOld[tempArrtksj[1]].str + "月"
                              + dicOld[tempArrtksj[2]].str + "日"
                              + dicOld[tempArrtksj[3]].str + "分");
                            c1.S(4, linecount, 0, "");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }//end 日期
                // Reset after the site-visit block so that later scans start clean.
                temparrbool = true;

                // The site-visit location is compared under the same clause as the time.
                temp_str = "Tkdd";
                tempstr = "条款1.9.1：";
                CheckOneItem(tempstr, temp_str, c1, ref linecount, ref nCountLine); //踏勘现场地点

                // Yxfb uses the same layout as Tkxc: with both keys present, only a new value of
                // exactly "true" or "false" gives a row, and the old cell shows the opposite
                // phrase.
                temp_str = "Yxfb";
                tempstr = "条款1.11：";
                // Equal values on both sides produce nothing, whatever they are.
                if (dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str != dicNew[temp_str].str)
                    {
                        if (dicNew[temp_str].str == "true")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "分包");
                            c1.S(3, linecount, 0, "不允许分包");
                            c1.S(4, linecount, 0, "允许分包");
                            linecount++;
                            nCountLine++;
                        }
                        else if (dicNew[temp_str].str == "false")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "分包");
                            c1.S(3, linecount, 0, "允许分包");
                            c1.S(4, linecount, 0, "不允许分包");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }
                else if (!dicOld.ContainsKey(temp_str) && dicNew.ContainsKey(temp_str))
                {
                    // A key only in the new version gives a row with an empty old cell.
                    if (dicNew[temp_str].str == "true")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "分包");
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "允许分包");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicNew[temp_str].str == "false")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "分包");
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, "不允许分包");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_str) && !dicNew.ContainsKey(temp_str))
                {
                    if (dicOld[temp_str].str == "true")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "分包");
                        c1.S(3, linecount, 0, "允许分包");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                    else if (dicOld[temp_str].str == "false")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "分包");
                        c1.S(3, linecount, 0, "不允许分包");
                        c1.S(4, linecount, 0, "");
                        linecount++;
                        nCountLine++;
                    }
                }

                // The subcontracting requirement, amount and Dsryq are paired by index with the
                // same 条款1.11： prefix.
                string[] tempArrYxfb = (new string[] { "Fbyq", "Fbje", "Dsryq" });//存放要检查字段的数组
                string[] tempArrYxfbstr = (new string[] { "条款1.11：", "条款1.11：", "条款1.11：" });
                for (int i = 0; i < tempArrYxfb.GetLength(0); i++)
                {
                    CheckOneItem(tempArrYxfbstr[i], tempArrYxfb[i], c1, ref linecount, ref nCountLine);
                }

                // The deviation flag is reduced to a phrase per side, as in the earlier flag
                // blocks.
                strNew = "";
                tempstr = "条款1.12:";
                strOld = "";
                // For Yxpl, "true" reads as 允许偏离 and any other present value as 不允许偏离. An absent
                // key leaves the side empty.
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
                // The row label joins the clause prefix with 允许偏离的说明由.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "允许偏离的说明由");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The text of the allowed deviation is compared separately from the flag above.
                CheckOneItem("条款1.12：", "Yxplyq", c1, ref linecount, ref nCountLine);  //允许偏离要求

                // Each of these fields carries its own clause prefix.
                CheckOneItem("条款2.1：", "Zbqtcl", c1, ref linecount, ref nCountLine); //招标其他材料

                CheckOneItem("条款2.2.1：", "Tbryqjzsj", c1, ref linecount, ref nCountLine); //提前对答疑的时间

                //投标截止时间
                string[] tempArrjzsj = (new string[]{ "TbjzYear", "TbjzMonth", "TbjzDay", "TbjzMinute" });//存放日期
                // The bid deadline reuses the four-part scan over the Tbjz keys.
                tempstr = "条款2.2.2：";
                temparrbool = true;
                //用于表记日期有改变 0：有改变 1：新版有数据而老版没有数据 2：老版有数据而新版没有数据
                temparrdatebool = 0;

                // The loop bound comes from tempArrtksj, which also has four entries, so every
                // Tbjz key is visited. The two arrays must keep the same length.
                for (int i = 0; i < tempArrtksj.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrjzsj[i])
                    && dicNew.ContainsKey(tempArrjzsj[i]))
                    {
                        if (dicOld[tempArrjzsj[i]].str != dicNew[tempArrjzsj[i]].str)
                        {
                            temparrdatebool = 0;
                            temparrbool = false;
                            break;
                        }
                    }
                    else if (!dicOld.ContainsKey(tempArrjzsj[i])
                      && dicNew.ContainsKey(tempArrjzsj[i]))
                    {
                        temparrdatebool = 1;
                        temparrbool = false;
                        break;
                    }
                    else if (dicOld.ContainsKey(tempArrjzsj[i])
                      && !dicNew.ContainsKey(tempArrjzsj[i]))
                    {
                        temparrdatebool = 2;
                        temparrbool = false;
                        break;
                    }
                }
                //若不相同则添加到表里
                if (!temparrbool)
                {
                    if (temparrdatebool == 0)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + "投标截止时间");
                        // Case 0 joins the four Tbjz parts from both versions with 年, 月, 日 and 分.
                        c1.S(3, linecount, 0, dicOld[tempArrjzsj[0]].str + "年"
                          + dicOld[tempArrjzsj[1]].str + "月"
                          + dicOld[tempArrjzsj[2]].str + "日"
                          + dicOld[tempArrjzsj[3]].str + "分");
                        c1.S(4, linecount, 0, dicNew[tempArrjzsj[0]].str + "年"
                          + dicNew[tempArrjzsj[1]].str + "月"
                          + dicNew[tempArrjzsj[2]].str + "日"
                          + dicNew[tempArrjzsj[3]].str + "分");
                        linecount++;
                        nCountLine++;
                    }
                    else if (temparrdatebool == 1)
                    {
                        // Added and removed deadlines follow the same non-empty rule as the other
                        // date blocks.
                        if (dicNew[tempArrjzsj[0]].str != "" || dicNew[tempArrjzsj[1]].str != "" || dicNew[tempArrjzsj[2]].str != "" || dicNew[tempArrjzsj[3]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "投标截止时间");
                            c1.S(3, linecount, 0, "");
                            c1.S(4, linecount, 0, dicNew[tempArrjzsj[0]].str + "年"
                              + dicNew[tempArrjzsj[1]].str + "月"
                              + dicNew[tempArrjzsj[2]].str + "日"
                              + dicNew[tempArrjzsj[3]].str + "分");
                            linecount++;
                            nCountLine++;
                        }
                    }
                    else if (temparrdatebool == 2)
                    {
                        if (dicOld[tempArrjzsj[0]].str != "" || dicOld[tempArrjzsj[1]].str != "" || dicOld[tempArrjzsj[2]].str != "" || dicOld[tempArrjzsj[3]].str != "")
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, tempstr + "投标截止时间");
                            c1.S(3, linecount, 0, dicOld[tempArrjzsj[0]].str + "年"
                              + dicOld[tempArrjzsj[1]].str + "月"
                              + dicOld[tempArrjzsj[2]].str + "日"
                              + dicOld[tempArrjzsj[3]].str + "分");
                            c1.S(4, linecount, 0, "");
                            linecount++;
                            nCountLine++;
                        }
                    }
                }//end 日期
                // Reset after the deadline block.
                temparrbool = true;
                
                //投标保证金
                string[] tempArrBzj = (new string[] { "Dzwj", "Qtcl", "TouBiaoYouXiao", "BZJMoney" });//存放要检查字段的数组
                // tempArrBzj and tempArrBzjstr are parallel. Dzwj and Qtcl share 条款3.1.1：, while
                // the validity period and the deposit amount, both already compared in the
                // overview, get their own clause prefixes.
                string[] tempArrBzjstr = (new string[] { "条款3.1.1：", "条款3.1.1：", "条款3.3.1：", "条款3.4.1：" });
                for (int i = 0; i < tempArrBzj.GetLength(0); i++)
                {
                    CheckOneItem(tempArrBzjstr[i], tempArrBzj[i], c1, ref linecount, ref nCountLine);
                }

                // This prefix has no trailing colon, unlike the prefix set for the next block.
                tempstr = "条款3.4.1";
                strOld = "";
                strNew = "";
                // For the deposit mode phrase, Bzjbwt is tested after Bzjwt, so a side with both
                // "true" reads 不委托代收.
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
                // One row is added when the mode phrase differs or is set on one side only.
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "投标保证金");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //保证金允许交纳的方式
                string[] tempArrBzjType_4 = (new string[] { "Xj", "Yhhp", "Zp", "Dh", "Yhbh", "Yhbp" });//存放要检查字段的数组
                // The labels match tempArrBzjType_4 by index. Each "true" key adds its label
                // followed by a full-width comma. For example, Xj and Zp true gives 现金，支票， before
                // trimming.
                string[] myValueBzjType_4 = (new string[] { "现金", "银行汇票", "支票", "电汇", "银行保函","银行本票" });//存放要检查字段的变量中文意思
                tempstr = "条款3.4.1：";
                strOld = "";
                strNew = "";
                for (int i = 0; i < tempArrBzjType_4.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrBzjType_4[i]) && dicOld[tempArrBzjType_4[i]].str == "true")
                    {
                        strOld = strOld + myValueBzjType_4[i] + "，";
                    }
                    if (dicNew.ContainsKey(tempArrBzjType_4[i]) && dicNew[tempArrBzjType_4[i]].str == "true")
                    {
                        strNew = strNew + myValueBzjType_4[i] + "，";
                    }
                }
                // The comparison runs before trimming. Non-empty sides both end in a comma, so
                // trimming does not change whether a row is needed.
                if (strOld != strNew)
                {
                    // Substring(Length - 1) is reached only for non-empty text, so an empty side
                    // is left as it is.
                    if (strOld != "" && strOld.Substring(strOld.Length - 1) == "，")
                    {
                        strOld = strOld.Substring(0, strOld.Length - 1);
                    }
                    if (strNew != "" && strNew.Substring(strNew.Length - 1) == "，")
                    {
                        strNew = strNew.Substring(0, strNew.Length - 1);
                    }
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "投标保证金允许交纳方式");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // Each account detail is compared on its own under 条款3.4.1：, in addition to the
                // combined deposit-method row in the overview.
                string[] tempArrBzjWtdsInfo = (new string[] { "Zh", "Hm", "Skdw", "Khyh" });//存放要检查字段的数组
                tempstr = "条款3.4.1：";
                for (int i = 0; i < tempArrBzjWtdsInfo.GetLength(0); i++)
                {
                    CheckOneItem(tempstr, tempArrBzjWtdsInfo[i], c1, ref linecount, ref nCountLine);
                }


                // The basic-condition text lists the labels of ZiZhiCL1 to ZiZhiCL3 that are
                // "true", in order.
                string[] tempArrBzjccl = (new string[] { "ZiZhiCL1", "ZiZhiCL2", "ZiZhiCL3" });//存放要检查字段的数组
                string[] myValuebzjccl = (new string[] { "营业执照", "资质证书", "安全生产许可证" });//存放要检查字段的数组
                tempstr = "条款3.5.1：";
                strOld = "";
                strNew = "";
                for (int i = 0; i < tempArrBzjccl.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrBzjccl[i]) && dicOld[tempArrBzjccl[i]].str == "true")
                    {
                        strOld = strOld + myValuebzjccl[i] + "，";
                    }
                    if (dicNew.ContainsKey(tempArrBzjccl[i]) && dicNew[tempArrBzjccl[i]].str == "true")
                    {
                        strNew = strNew + myValuebzjccl[i] + "，";
                    }
                }
                // The row labelled 基本条件 appears when the set of checked items differs.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "基本条件");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }


                // The seventh key, XMJLQTCLMC, has no entry in myValueBzjtype_2. It holds free
                // text that is appended after the checkbox labels.
                string[] tempArrBzjtype_2 = (new string[] { "XMJLZGCL1", "XMJLZGCL2", "XMJLZGCL3", "XMJLZGCL4", "XMJLZGCL5", "XMJLZGCL6", "XMJLQTCLMC" });//存放要检查字段的数组
                string[] myValueBzjtype_2 = (new string[] { "建造师证书", "养老保险证明", "身份证", "职称证书","学历证书", "其他材料"});
                tempstr = "条款3.5.2：";
                strOld = "";
                strNew = "";
                // The loop runs over the six labels, so only the first six keys are treated as
                // checkboxes. For example, XMJLZGCL1 and XMJLZGCL3 true with free text "x" give
                // 建造师证书，身份证，x.
                for (int i = 0; i < myValueBzjtype_2.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrBzjtype_2[i]) && dicOld[tempArrBzjtype_2[i]].str == "true")
                    {
                        strOld = strOld + myValueBzjtype_2[i] + "，";
                    }
                    if (dicNew.ContainsKey(tempArrBzjtype_2[i]) && dicNew[tempArrBzjtype_2[i]].str == "true")
                    {
                        strNew = strNew + myValueBzjtype_2[i] + "，";
                    }
                }
                // iCount selects the last index, 6. The free text follows the labels without a
                // separator. When it is absent, the last label's trailing comma is trimmed before
                // the row is added.
                int iCount = tempArrBzjtype_2.GetLength(0) - 1;
                if (dicOld.ContainsKey(tempArrBzjtype_2[iCount]))
                {
                    strOld = strOld + dicOld[tempArrBzjtype_2[iCount]].str;
                }
                if (dicNew.ContainsKey(tempArrBzjtype_2[iCount]))
                {
                    strNew = strNew + dicNew[tempArrBzjtype_2[iCount]].str;
                }
                // Old and new texts are compared with the free text included, so a change to that
                // text alone adds a row.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "项目经理资料表要求的材料");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }
                //类似项目
                string[] tempArrBzjtype_3 = (new string[] { "YeJiLSXMYQ", "YeJiNFYQ", "YeJiZXKCL1", "YeJiZXKCL2", "YeJiZXKCL3", "YeJiTBRKCL", "YeJiQTCLMC" });//存放要检查字段的数组
                // The last label, 业绩其他材料名称, is never read. Index 6 is handled as raw text after
                // the loop.
                string[] myValueBzjtype_3 = (new string[] { "类似项目", "年份要求", "中标通知书", "合同协议书","工程验收证书", "业绩其他材料", "业绩其他材料名称" });
                tempstr = "条款3.5.3：";
                strOld = "";
                strNew = "";
                // The similar-projects text starts with the raw values of YeJiLSXMYQ and YeJiNFYQ,
                // each followed by a comma.
                if (dicOld.ContainsKey(tempArrBzjtype_3[0]))
                {
                    strOld = strOld + dicOld[tempArrBzjtype_3[0]].str + "，";
                }
                if (dicNew.ContainsKey(tempArrBzjtype_3[0]))
                {
                    strNew = strNew + dicNew[tempArrBzjtype_3[0]].str + "，";
                }
                if (dicOld.ContainsKey(tempArrBzjtype_3[1]))
                {
                    strOld = strOld + dicOld[tempArrBzjtype_3[1]].str + "，";
                }
                if (dicNew.ContainsKey(tempArrBzjtype_3[1]))
                {
                    strNew = strNew + dicNew[tempArrBzjtype_3[1]].str + "，";
                }
                // i runs from 2 and stops before the last index: indices 2 to 5 are checkboxes
                // shown by their labels, and index 6 is free text.
                for (int i = 2; i < myValueBzjtype_3.GetLength(0) - 1; i++)
                {
                    if (dicOld.ContainsKey(tempArrBzjtype_3[i]) && dicOld[tempArrBzjtype_3[i]].str == "true")
                    {
                        strOld = strOld + myValueBzjtype_3[i] + "，";
                    }
                    if (dicNew.ContainsKey(tempArrBzjtype_3[i]) && dicNew[tempArrBzjtype_3[i]].str == "true")
                    {
                        strNew = strNew + myValueBzjtype_3[i] + "，";
                    }
                }
                // YeJiQTCLMC is appended as raw text with no comma after it.
                iCount = tempArrBzjtype_3.GetLength(0) - 1;
                if (dicOld.ContainsKey(tempArrBzjtype_3[iCount]))
                {
                    strOld = strOld + dicOld[tempArrBzjtype_3[iCount]].str;
                }
                if (dicNew.ContainsKey(tempArrBzjtype_3[iCount]))
                {
                    strNew = strNew + dicNew[tempArrBzjtype_3[iCount]].str;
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "近年完成的类似项目的要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //财务状况
                tempstr = "条款3.5.4：";
                // The financial text joins the CaiWuNFYQ raw value, plus a comma, with a phrase
                // for CaiWuTBRKCL.
                strOld = "";
                strNew = "";
                // The year requirement is added whenever the key is present, even when its value
                // is empty.
                if (dicOld.ContainsKey("CaiWuNFYQ"))
                {
                    strOld = strOld + dicOld["CaiWuNFYQ"].str + "，";
                }
                if (dicNew.ContainsKey("CaiWuNFYQ"))
                {
                    strNew = strNew + dicNew["CaiWuNFYQ"].str + "，";
                }

                // Only the exact values "false" and "true" add a phrase. Any other value adds
                // nothing.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "近年财务状况的年份要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //信誉要求
                tempstr = "条款3.5.5：";
                // The reputation text joins the XinYuNFYQ raw value, plus a comma, with 信誉法院仲裁书
                // when XinYuZXKCL is "true".
                strOld = "";
                strNew = "";
                // The year requirement is added whenever the key exists. If no phrase follows, the
                // trailing comma is trimmed when a row is added.
                if (dicOld.ContainsKey("XinYuNFYQ"))
                {
                    strOld = strOld + dicOld["XinYuNFYQ"].str + "，";
                }
                if (dicNew.ContainsKey("XinYuNFYQ"))
                {
                    strNew = strNew + dicNew["XinYuNFYQ"].str + "，";
                }

                // The phrase is added without a trailing comma, so no trimming is needed when it
                // is present.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "近年发生的诉讼及仲裁情况的年份要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }


                string[] tempArrBzjQt = (new string[] { "QTYQKCL1", "QTYQKCL2", "QTYQKCL3", "QTYQKCL4", "QTYQKCL5", "QTYQKCL6", "QTName" });//存放要检查字段的数组
                // myValueBzjQt matches tempArrBzjQt by index. Its last two labels are not used,
                // because those slots are handled as raw text.
                string[] myValueBzjQt = (new string[] { "工程获奖证书", "重合同守信用企业", "银行资信等级等信誉证书", "中标通知书（或进场交易证明书）和（或）合同协议书", "安全、质量、环保等管理体系认证证书", "其他材料明细", "其他要求明细" });//存放要检查字段的变量中文意思
                tempstr = "条款3.5.7：";
                strOld = "";
                strNew = "";
                // Only indices 0 to 4 are checkboxes. For example, QTYQKCL1 and QTYQKCL5 true give
                // their two labels, each followed by a comma.
                for (int i = 0; i < tempArrBzjQt.GetLength(0) - 2; i++)
                {
                    if (dicOld.ContainsKey(tempArrBzjQt[i]) && dicOld[tempArrBzjQt[i]].str == "true")
                    {
                        strOld = strOld + myValueBzjQt[i] + "，";
                    }
                    if (dicNew.ContainsKey(tempArrBzjQt[i]) && dicNew[tempArrBzjQt[i]].str == "true")
                    {
                        strNew = strNew + myValueBzjQt[i] + "，";
                    }
                }
                // QTYQKCL6 at index 5 is appended as raw text followed by a comma.
                iCount = tempArrBzjQt.GetLength(0) - 2;
                if (dicOld.ContainsKey(tempArrBzjQt[iCount]))
                {
                    strOld = strOld + dicOld[tempArrBzjQt[iCount]].str + "，";
                }
                if (dicNew.ContainsKey(tempArrBzjQt[iCount]))
                {
                    strNew = strNew + dicNew[tempArrBzjQt[iCount]].str + "，";
                }
                // QTName at index 6 is appended as raw text with no comma.
                iCount = tempArrBzjQt.GetLength(0) - 1;
                if (dicOld.ContainsKey(tempArrBzjQt[iCount]))
                {
                    strOld = strOld + dicOld[tempArrBzjQt[iCount]].str;
                }
                if (dicNew.ContainsKey(tempArrBzjQt[iCount]))
                {
                    strNew = strNew + dicNew[tempArrBzjQt[iCount]].str;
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "其他要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //是否允许备选方案
                strOld = "";
                strNew = "";
                // The alternative-scheme flags are appended, not assigned.
                tempstr = "条款3.6：";
                // A side with both Byxbxfa and Yxbxfa "true" therefore shows both phrases joined
                // by a comma.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "是否允许递交备选投标方案");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // Other bid documents are compared as one CheckOneItem call under 条款4.2.2：.
                CheckOneItem("条款4.2.2：", "Qttbwj", c1, ref linecount, ref nCountLine); //其他投标文件

                //是否退还
                strOld = "";
                strNew = "";
                tempstr = "条款4.2.3：";
                // The return flags are appended in order, each with a comma.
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
                // The Thnr text is appended after any return phrase, followed by a comma that is
                // trimmed when a row is added.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "是否退还投标文件");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The opening location here uses the KBDD key, which differs from the KaiBiaoPlace
                // key compared in the overview.
                CheckOneItem("条款5.1.1：", "KBDD", c1, ref linecount, ref nCountLine); //开标地点

                //投标人参加开标会人员要求
                tempstr = "条款5.1.2：";
                strOld = "";
                strNew = "";
                // kbry2 is checked before kbry3, so a side with both "true" shows 委托代理人. kbry1 has
                // no phrase here; only kbry1zl goes to CheckOneItem below.
                if (dicOld.ContainsKey("kbry2") && dicOld["kbry2"].str == "true")
                {
                    strOld = "法定代表人";
                }
                if (dicOld.ContainsKey("kbry3") && dicOld["kbry3"].str == "true")
                {
                    strOld = "委托代理人";
                }
                if (dicNew.ContainsKey("kbry2") && dicNew["kbry2"].str == "true")
                {
                    strNew = "法定代表人";
                }
                if (dicNew.ContainsKey("kbry3") && dicNew["kbry3"].str == "true")
                {
                    strNew = "委托代理人";
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "投标人参加开标会人员要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //投标人参加开标会人员要求
                CheckOneItem("条款5.1.2：", "kbry1zl", c1, ref linecount, ref nCountLine);

                // The kbry1zl, kbry2zl and kbry3zl details are each compared under 条款5.1.2：.
                CheckOneItem("条款5.1.2：", "kbry2zl", c1, ref linecount, ref nCountLine);

                CheckOneItem("条款5.1.2：", "kbry3zl", c1, ref linecount, ref nCountLine);

                //投标人参加开标会人员要求
                tempstr = "条款5.1.2：";
                strOld = "";
                strNew = "";
                // KbrTimeYq reduces each side to one fixed phrase or to empty. Only a change
                // between "true" and anything else adds a row.
                if (dicOld.ContainsKey("KbrTimeYq") && dicOld["KbrTimeYq"].str == "true")
                {
                    strOld = "投标人参加开标会人员时间要求";
                }
                if (dicNew.ContainsKey("KbrTimeYq") && dicNew["KbrTimeYq"].str == "true")
                {
                    strNew = "投标人参加开标会人员时间要求";
                }
                if (strNew != strOld)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "投标人参加开标会人员要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                strOld = "";
                strNew = "";
                // The attendance-time flags follow the later-wins rule, with TbrTimeYqIndex tested
                // last.
                if (dicOld.ContainsKey("TbrTimeYq") && dicOld["TbrTimeYq"].str == "true")
                {
                    strOld = "投标截止时间在前";
                }
                if (dicNew.ContainsKey("TbrTimeYq") && dicNew["TbrTimeYq"].str == "true")
                {
                    strNew = "投标截止时间在前";
                }
                // The rows from this block and the two blocks above all carry the label
                // 投标人参加开标会人员要求.
                if (dicOld.ContainsKey("TbrTimeYqIndex") && dicOld["TbrTimeYqIndex"].str == "true")
                {
                    strOld = "开标会结束前到达";
                }
                if (dicNew.ContainsKey("TbrTimeYqIndex") && dicNew["TbrTimeYqIndex"].str == "true")
                {
                    strNew = "开标会结束前到达";
                }

                if (strNew != strOld)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "投标人参加开标会人员要求");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                //开标时间
                tempstr = "条款5.2：";
                // JieMiEnd_Minute was compared through CheckOneItem in the overview. Here it is
                // shown again under 条款5.2：, with 分钟 appended to each value.
                string temp_value = "JieMiEnd_Minute";
                // With both keys present, any textual difference adds a row, and the label uses
                // the new entry's shuoming.
                if (dicOld.ContainsKey(temp_value) && dicNew.ContainsKey(temp_value))
                {
                    if (dicOld[temp_value].str != dicNew[temp_value].str)
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_value].shuoming);
                        c1.S(3, linecount, 0, dicOld[temp_value].str + "分钟");
                        c1.S(4, linecount, 0, dicNew[temp_value].str + "分钟");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (!dicOld.ContainsKey(temp_value) && dicNew.ContainsKey(temp_value))
                {
                    // A value present only in the new version adds a row only if it is non-empty.
                    if (dicNew[temp_value].str != "")
                    {
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, tempstr + dicNew[temp_value].shuoming);
                        c1.S(3, linecount, 0, "");
                        c1.S(4, linecount, 0, dicNew[temp_value].str + "分钟");
                        linecount++;
                        nCountLine++;
                    }
                }
                else if (dicOld.ContainsKey(temp_value) && !dicNew.ContainsKey(temp_value) && dicOld[temp_value].str != "")
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + dicOld[temp_value].shuoming);
                    c1.S(3, linecount, 0, dicOld[temp_value].str + "分钟");
                    c1.S(4, linecount, 0, "");
                    linecount++;
                    nCountLine++;
                }
                //评标委员会的组成
                tempArrStr = (new string[] { "Weiyuan", "Zhaobiaoren", "Zhuanjia" });//存放要检查字段的数组
                // The committee text lists, for each of Weiyuan, Zhaobiaoren and Zhuanjia that is
                // present, its shuoming, its value and 人, separated by commas.
                string[] myValue_6 = (new string[] { "委员", "招标人代表", "专家" });//存放要检查字段的变量中文意思
                strOld = "";
                strNew = "";
                tempstr = "条款6.1.1：";
                // For example, Weiyuan with value "7" contributes its shuoming, then 7人 and a
                // comma. The final comma is trimmed when a row is added.
                for (int i = 0; i < tempArrStr.GetLength(0); i++)
                {
                    if (dicOld.ContainsKey(tempArrStr[i]))
                    {
                        strOld = strOld + dicOld[tempArrStr[i]].shuoming + dicOld[tempArrStr[i]].str + "人，";
                    }
                    if (dicNew.ContainsKey(tempArrStr[i]))
                    {
                        strNew = strNew + dicNew[tempArrStr[i]].shuoming + dicNew[tempArrStr[i]].str + "人，";
                    }
                }
                // Any change in a member count or a shuoming produces one combined row.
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "评标委员会的组建");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }
                strNew = "";
                strOld = "";
                // The old side is only ever 默认方式 or empty. The new side can also carry the Qtfsnr
                // text, when Mrfs is "false", Qtfs is "true" and Qtfsnr exists.
                if (dicOld.ContainsKey("Mrfs") && dicOld["Mrfs"].str == "true")
                {
                    strOld = "默认方式";
                }
                // A new Mrfs with any value other than "false" reads as 默认方式.
                if (dicNew.ContainsKey("Mrfs"))
                {
                    if (dicNew["Mrfs"].str == "false")
                    {
                        if (dicNew.ContainsKey("Qtfs") && dicNew["Qtfs"].str == "true" && dicNew.ContainsKey("Qtfsnr"))
                        {
                            strNew = dicNew["Qtfsnr"].str;
                        }
                    }
                    else
                    {
                        strNew = "默认方式";
                    }
                }
                //判断空列表是否被加入了空数据
                if (strOld != strNew)
                {
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    // The label is a fixed string that already includes the clause.
                    c1.S(2, linecount, 0, "条款6.1.1：评标委员会的组建方式由");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }


                //是否授权评标委员会确定中标人
                tempstr = "条款7.1：";
                strOld = "";
                strNew = "";
                // Sq and Bsq are assigned, not appended, so Bsq wins when both are "true". The
                // phrase's trailing comma is trimmed before the row is added.
                if (dicOld.ContainsKey("Sq") && dicOld["Sq"].str == "true")
                {
                    strOld = "授权委员会确定中标人，";
                }
                if (dicNew.ContainsKey("Sq") && dicNew["Sq"].str == "true")
                {
                    strNew = "授权委员会确定中标人，";
                }
                // A side with neither flag "true" stays empty, so a difference appears as ""
                // against a phrase.
                if (dicOld.ContainsKey("Bsq") && dicOld["Bsq"].str == "true")
                {
                    strOld = "不授权委员会确定中标人，";
                }
                if (dicNew.ContainsKey("Bsq") && dicNew["Bsq"].str == "true")
                {
                    strNew = "不授权委员会确定中标人，";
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
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "是否授权评标委员会确定中标人");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }
                strNew = "";
                strOld = "";
                // The winner count is shown as the entry's shuoming followed by its value. A
                // missing key leaves that side empty.
                if (dicOld.ContainsKey("Zhongbiaorenshu"))
                {
                    strOld = dicOld["Zhongbiaorenshu"].shuoming + dicOld["Zhongbiaorenshu"].str;
                }
                if (dicNew.ContainsKey("Zhongbiaorenshu"))
                {
                    strNew = dicNew["Zhongbiaorenshu"].shuoming + dicNew["Zhongbiaorenshu"].str;
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "是否授权评标委员会确定中标人");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }


                //是否有履约担保
                strNew = "";
                strOld = "";
                tempstr = "条款7.3.1：";
                // The guarantee-related settings go through CheckOneItem, each with its clause
                // prefix.
                CheckOneItem("条款7.1：", "ZhongBiaoRenShu", c1, ref linecount, ref nCountLine); //中标人数

                CheckOneItem("条款7.3.1：", "Danbaoxingshi", c1, ref linecount, ref nCountLine);  //担保形式

                CheckOneItem("条款7.3.1：", "Danbaojine", c1, ref linecount, ref nCountLine);    //担保金额

                //履行担保及支付担保
                if (dicOld.ContainsKey("Cycedb") && dicOld["Cycedb"].str == "true")
                {
                    // Cycedb and Bcycedb follow the later-wins rule, with Bcycedb tested second.
                    strOld = "采用：差额担保";
                }
                if (dicNew.ContainsKey("Cycedb") && dicNew["Cycedb"].str == "true")
                {
                    strNew = "采用：差额担保";
                }
                // With neither flag "true", the side stays empty.
                if (dicOld.ContainsKey("Bcycedb") && dicOld["Bcycedb"].str == "true")
                {
                    strOld = "不采用：差额担保";
                }
                if (dicNew.ContainsKey("Bcycedb") && dicNew["Bcycedb"].str == "true")
                {
                    strNew = "不采用：差额担保";
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "履行担保及支付担保");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                #region 履行支付担保
                // The difference note is compared before the payment-guarantee phrase.
                CheckOneItem("条款7.3.1：", "cesm", c1, ref linecount, ref nCountLine);   //差额说明

                strOld = "";
                strNew = "";
                // For the payment guarantee, tgzfdb is tested after btgzfdb and wins if both are
                // "true".
                if (dicOld.ContainsKey("btgzfdb") && dicOld["btgzfdb"].str == "true")
                {
                    strOld = "不提供支付担保";
                }
                if (dicNew.ContainsKey("btgzfdb") && dicNew["btgzfdb"].str == "true")
                {
                    strNew = "不提供支付担保";
                }
                if (dicOld.ContainsKey("tgzfdb") && dicOld["tgzfdb"].str == "true")
                {
                    strOld = "提供支付担保";
                }
                if (dicNew.ContainsKey("tgzfdb") && dicNew["tgzfdb"].str == "true")
                {
                    strNew = "提供支付担保";
                }
                // When the old version has both flags and both are "false", the old text is set to
                // empty, which matches the new side when neither flag is "true" there.
                if (dicOld.ContainsKey("btgzfdb") && dicOld.ContainsKey("tgzfdb")
                  && dicOld["tgzfdb"].str == "false" && dicOld["btgzfdb"].str == "false")
                {
                    strOld = "";
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "履行担保及支付担保");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The payment guarantee form is passed as danbaoxingshi, lower case, separate from
                // the Danbaoxingshi call above.
                CheckOneItem("条款7.3.1：", "danbaoxingshi", c1, ref linecount, ref nCountLine);  //支付担保形式

                #endregion

                // XianJia was already compared in the overview. Here it is compared again under
                // 条款10.1：.
                CheckOneItem("条款10.1：", "XianJia", c1, ref linecount, ref nCountLine);//施工图预算（负费用）

                //是否采用暂估价
                strOld = "";
                strNew = "";
                tempstr = "条款10.3：";
                // Zgj2 is tested after Zgj1, so a side with both "true" shows the sentence for
                // items that must be tendered.
                if (dicOld.ContainsKey("Zgj1") && dicOld["Zgj1"].str == "true")
                {
                    strOld = "本工程的暂估价形式包括在承包范围内的工程、货物不属于依法必须进行招标的项目范围且未达到规定的规模标准。";
                }
                if (dicNew.ContainsKey("Zgj1") && dicNew["Zgj1"].str == "true")
                {
                    strNew = "本工程的暂估价形式包括在承包范围内的工程、货物不属于依法必须进行招标的项目范围且未达到规定的规模标准。";
                }

                // A side with neither flag "true" stays empty, and the row then shows one sentence
                // against an empty cell.
                if (dicOld.ContainsKey("Zgj2") && dicOld["Zgj2"].str == "true")
                {
                    strOld = "本工程的暂估价形式包括在承包范围内的工程、货物属于依法必须进行招标的项目范围且达到规定的规模标准，将依法进行招标。";
                }
                if (dicNew.ContainsKey("Zgj2") && dicNew["Zgj2"].str == "true")
                {
                    strNew = "本工程的暂估价形式包括在承包范围内的工程、货物属于依法必须进行招标的项目范围且达到规定的规模标准，将依法进行招标。";
                }
                if (strOld != strNew)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, tempstr + "招标文件暂估价");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // The provisional-sum list, tender mode and organisation mode each carry the
                // 条款10.3： prefix.
                CheckOneItem("条款10.3：", "ZBZT", c1, ref linecount, ref nCountLine);  //暂估价项目清单

                CheckOneItem("条款10.3：", "ZBFS", c1, ref linecount, ref nCountLine);  //招标方式

                CheckOneItem("条款10.3：", "ZZFS", c1, ref linecount, ref nCountLine);  //组织方式



                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                // Chapter two of the tender file starts here. Its keys have no clause prefix,
                // except the JPZQtyq series.
                c1.S(1, linecount, 0, "第二章评标办法前附表");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();

                //施工组织设计、投标合理价系数 、风险放大系数
                CheckOneItem("", "SGFenShu", c1, ref linecount, ref nCountLine);               //施工组织设计
                // Each of these price and factor settings is compared once with an empty prefix.
                CheckOneItem("", "ZHPsBaoJia", c1, ref linecount, ref nCountLine);             //投标合理价系数（暂定价、暂估价专家评审系数）
                CheckOneItem("", "ZF", c1, ref linecount, ref nCountLine);                     //风险放大系数
                CheckOneItem("", "QTBaoJia", c1, ref linecount, ref nCountLine);               //其它报价设定
                // Eleven JPZQtyq keys are compared in order, all with the prefix 条款2.1.3：.
                string[] jpzArr = (new string[]{ "JPZQtyq1", "JPZQtyq2", "JPZQtyq3", "JPZQtyq4", "JPZQtyq5", "JPZQtyq6","JPZQtyq7","JPZQtyq8","JPZQtyq9","JPZQtyq10", "JPZQtyq11"});
                for (int i = 0; i < jpzArr.Length; i++)
                {
                    CheckOneItem("条款2.1.3：", jpzArr[i], c1, ref linecount, ref nCountLine);
                }

                //第三章专用条款合同
                if (!IsAllowComparePangeNumber)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.MergeCells(1, linecount, 4, linecount);
                    // This chapter-three block runs only while IsAllowComparePangeNumber is false,
                    // that is, when the new version's HeTongWenBen is absent or "1".
                    c1.S(1, linecount, 0, "第三章专用条款合同");
                    c1.SetCellAlign(1, linecount, 0, 1);
                    c1.SetCellAlign(1, linecount, 0, 32);
                    linecount++;
                    c1.Refresh();
                    System.Windows.Forms.Application.DoEvents();

                    //专用条款中使用到的适用文件名称
                    string[] zypatharrstr = new string[] { 
                        "ZytkWenjianzc", "ZytkFlfg", "ZytkBiaozhunMC", 
                        "ZytkBiaozhuntime", "ZytkYueding", "ZytkTuzhi", 
                        "ZytkBiaomiYQ", "ZytkYqjfeiyong", "ZytkJianliwpr",
                        "ZytkJianliwprzhiwu", "ZytkFbrwtzhiquan", "ytkXpzzhiquan",
                        "ZytkFbrpzDb", "ZytkFbrpzDbzhiwu", "ZytkFbrpzDbzhiquan",
                        "ZytkFeijlgcszhiquan", "ZytkXmjl", "ZytkZhiwu","Zytktk1"
                    };
                    // zypatharrstr and zypatharrvalue are parallel: each key goes to CheckOneItem
                    // with the clause reference at the same index, and several keys share one
                    // clause. Inserting a key requires inserting its clause at the same position.
                    string[] zypatharrvalue = new string[] { 
                        "一.2", "一.3.2", "一.3.3", 
                        "一.3.3", "一.3.3", "一.4.1", 
                        "一.4.1", "一.4.1", "二.5.2", 
                        "二.5.2", "二.5.2", "二.5.2",
                        "二.5.3", "二.5.3", "二.5.3",
                        "二.5.6", "二.5.7", "二.5.7","二.8.1（1）"
                    };
                    // The loop bound comes from the key array, so the clause array must be at
                    // least as long.
                    for (int i = 0; i < zypatharrstr.GetLength(0); i++)
                    {
                        CheckOneItem(zypatharrvalue[i], zypatharrstr[i], c1, ref linecount, ref nCountLine);
                    }
                    strNew = "";
                    strOld = "";
                    // Clause 二.8.1（2） joins Zytktk2 and a comma with Zytktk21. An absent Zytktk2
                    // leaves only the Zytktk21 text.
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
                    // The first test uses the untrimmed texts. After one trailing comma is trimmed
                    // from each side, the texts are compared again, so versions that differ only
                    // by that comma add no row.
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
                        // This second check is the one that decides the row.
                        if (strOld != strNew)
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, "二.8.1（2）发包人要求二");
                            c1.S(3, linecount, 0, strOld);
                            c1.S(4, linecount, 0, strNew);
                            linecount++;
                            nCountLine++;
                        }
                    }
                    // This second key list continues the clause order after 二.8.1（2）.
                    string[] zypatharrstr2 = new string[] { 
                        "Zytktk3", "Zytktk4", "Zytktk5", 
                        "Zytktk6", "Zytktk7", "Zytktk8", 
                        "Zytktk9", "ZytkFbrwtgz", "Zytktk91", 
                        "Zytktk92", "Zytktk93", "Zytktk94",
                        "Zytktk95", "Zytktk96", "Zytktk97",
                        "Zytktk98", "Zytktk99", "Zytktk1011",
                        "Zytktk1012", "Zytktk102", "ZytkYqnr", 
                        "Zytktk171", "Zytktk195", "Zytktk232",
                        "Zytktk2321", "ZytkFxjsff", "ZytkFxtzff",
                        "Zytktk2322", "Zytktk233", "Zytktk2331",
                        "Zytktk241", "Zytktk242", "Zytktk251", 
                        "Zytktk26", "Zytktk2741", "Zytktk2742", 
                        "Zytktk2743", "Zytktk2744", "Zytktk2745",
                        "Zytktk2746", "Zytktk276", "Zytktk281", 
                        "Zytktk321", "Zytktk326", "Zytktk3511", 
                        "Zytktk3512", "Zytktk3513", "Zytktk3514",
                        "Zytktk3521", "Zytktk3522", "Zytktk3533", "Zytktk3711"
                    };
                    // zypatharrvalue2 pairs with zypatharrstr2 index by index, running from
                    // 二.8.1（3） to 十.37.1（1）.
                    string[] zypatharrvalue2 = new string[] { 
                        "二.8.1（3）", "二.8.1（4）", "二.8.1（5）", 
                        "二.8.1（6）", "二.8.1（7）", "二.8.1（8）", 
                        "二.8.1（9）", "二.8.2", "二.9（1）", 
                        "二.9（2）", "二.9（3）", "二.9（4）", 
                        "二.9（5）", "二.9（6）", "二.9（7）", 
                        "二.9（8）", "二.9（9）", "三.10.1", 
                        "三.10.1", "三.10.2", "三.13.1", 
                        "四.17.1", "四.19.5", "六.23.2", 
                        "六.23.2（1）", "六.23.2（1）", "六.23.2（1）", 
                        "六.23.2（2）", "六.23.2（3）", "六.23.3", 
                        "六.24", "六.24", "六.25.1", 
                        "六.26", "七.27.4（1）", "七.27.4（2）", 
                        "七.27.4（3）", "七.27.4（4）", "七.27.4（5）", 
                        "七.27.4（6）", "七.27.6", "七.28", 
                        "九.32.1", "九.32.6", "十.35.1",
                        "十.35.1", "十.35.1", "十.35.1", 
                        "十.35.2", "十.35.2", "十.35.2", "十.37.1（1）"
                    };
                    // Same pairing rule as the first list: a key and its clause reference must sit
                    // at the same index.
                    for (int i = 0; i < zypatharrstr2.GetLength(0); i++)
                    {
                        CheckOneItem(zypatharrvalue2[i], zypatharrstr2[i], c1, ref linecount, ref nCountLine);
                    }
                    strNew = "";
                    strOld = "";
                    // Clause 十.37.1（2） joins three parts with commas between them. An absent key
                    // adds nothing, so up to two trailing commas may remain.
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

                    // For example, old with only Zytktk37121 "a" gives "a，", and new with
                    // Zytktk37122 and Zytktk37123 both empty gives "a，，". After trimming both read
                    // "a", so the inner check adds no row.
                    if (strOld != strNew)
                    {
                        // Each non-empty side has a trailing comma trimmed up to twice, the second
                        // test running on the already shortened text.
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
                        // The trimmed texts decide whether the 调解方式 row is added.
                        if (strOld != strNew)
                        {
                            //判断空列表是否被加入了空数据
                            if (linecount > c1.GetRows(0) - 1)
                            {
                                c1.InsertRow(linecount, 10, 0);
                            }
                            c1.S(1, linecount, 0, nCountLine.ToString());
                            c1.S(2, linecount, 0, "十.37.1（2）调解方式");
                            c1.S(3, linecount, 0, strOld);
                            c1.S(4, linecount, 0, strNew);
                            linecount++;
                            nCountLine++;
                        }
                    }
                    // The last group pairs zypatharrstr3 with zypatharrvalue3 index by index for
                    // chapter 十一.
                    string[] zypatharrstr3 = new string[] { 
                        "Zytktk3811", "Zytktk3812", "Zytktk391", 
                        "Zytktk4061", "Zytktk40612", "Zytktk4062", 
                        "Zytktk413", "Zytktk4133", "Zytktk461"
                    };
                    // Nine clause references, one for each key above, in the same order.
                    string[] zypatharrvalue3 = new string[] { 
                        "十一.38.1", "十一.38.1", "十一.39.1", 
                        "十一.40.6（1）", "十一.40.6（1）", "十一.40.6（2）", 
                        "十一.41.3", "十一.41.3（3）", "十一.46.1"
                    };
                    for (int i = 0; i < zypatharrstr3.GetLength(0); i++)
                    {
                        CheckOneItem(zypatharrvalue3[i], zypatharrstr3[i], c1, ref linecount, ref nCountLine);
                    }
                }

                //判断空列表是否被加入了空数据
                if (linecount > c1.GetRows(0) - 1)
                {
                    c1.InsertRow(linecount, 10, 0);
                }
                c1.MergeCells(1, linecount, 4, linecount);
                // The drawings heading is added whether or not chapter three was compared.
                c1.S(1, linecount, 0, "第五章 图纸");
                c1.SetCellAlign(1, linecount, 0, 1);
                c1.SetCellAlign(1, linecount, 0, 32);
                linecount++;
                c1.Refresh();
                System.Windows.Forms.Application.DoEvents();
                //是否提供电子图纸
                strNew = "";
                strOld = "";
                // For TUZHI, "true" reads as 提交电子图纸 and any other present value as 不提交电子图纸. The
                // row uses the fixed label 图纸.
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
                //判断空列表是否被加入了空数据
                if (strOld != strNew)
                {
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.S(1, linecount, 0, nCountLine.ToString());
                    c1.S(2, linecount, 0, "图纸");
                    c1.S(3, linecount, 0, strOld);
                    c1.S(4, linecount, 0, strNew);
                    linecount++;
                    nCountLine++;
                }

                // Purchase dates, times, address and price are compared only when both versions
                // have TUZHI set to "false". If either side is "true" or missing, none of these
                // rows appear.
                if (dicOld.ContainsKey("TUZHI") && dicNew.ContainsKey("TUZHI")
                  && dicOld["TUZHI"].str == "false" && dicNew["TUZHI"].str == "false")
                {
                    //图纸购买日期
                    strNew = "";
                    strOld = "";
                    // Each date is built by appending year, month and day with their suffixes,
                    // only for keys that are present, so a missing part is dropped rather than
                    // shown empty. For example, year1 and day1 without month1 gives the year, 年,
                    // then the day and 日.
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
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        // Unlike the end date below, this label has no trailing 由.
                        c1.S(2, linecount, 0, "图纸购买开始日期");
                        c1.S(3, linecount, 0, strOld);
                        c1.S(4, linecount, 0, strNew);
                        linecount++;
                        nCountLine++;
                    }

                    strNew = "";
                    strOld = "";
                    // The end date is built from the year2, month2 and day2 keys in the same way.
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
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, "图纸购买结束日期由");
                        c1.S(3, linecount, 0, strOld);
                        c1.S(4, linecount, 0, strNew);
                        linecount++;
                        nCountLine++;
                    }

                    //时间
                    strNew = "";
                    strOld = "";
                    // A time is built as AMtime1, a full-width colon and AMtime2. The colon is
                    // added only when the first part is present.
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
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, "图纸上午购买时间由");
                        c1.S(3, linecount, 0, strOld);
                        c1.S(4, linecount, 0, strNew);
                        linecount++;
                        nCountLine++;
                    }

                    strNew = "";
                    strOld = "";
                    // The afternoon time is built from PMtime1 and PMtime2 in the same way.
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
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, "图纸下午购买时间由");
                        c1.S(3, linecount, 0, strOld);
                        c1.S(4, linecount, 0, strNew);
                        linecount++;
                        nCountLine++;
                    }

                    //地点和价格
                    CheckOneItem("", "address", c1, ref linecount, ref nCountLine);
                    CheckOneItem("", "money", c1, ref linecount, ref nCountLine);
                }

                // The deposit letter section appears only when pBzjwtShuoMing was set from the new
                // version's deposit settings.
                if (pBzjwtShuoMing)
                {
                    //判断空列表是否被加入了空数据
                    if (linecount > c1.GetRows(0) - 1)
                    {
                        c1.InsertRow(linecount, 10, 0);
                    }
                    c1.MergeCells(1, linecount, 4, linecount);
                    c1.S(1, linecount, 0, "五、保证金委托书");
                    // This heading gets a single alignment call with 33, not the 1 and 32 pair
                    // used by the other headings.
                    c1.SetCellAlign(1, linecount, 0, 33);
                    linecount++;
                    c1.Refresh();
                    System.Windows.Forms.Application.DoEvents();

                    // The letter repeats the section code, name, tenderer and ZbrDb fields, each
                    // compared with no prefix.
                    string[] arrStr = (new string[] { "BiaoDuanBM", "BiaoDuanMC", "Zbr", "ZbrDb" });
                    tempstr = "";
                    for (int i = 0; i < arrStr.GetLength(0); i++)
                    {
                        CheckOneItem(tempstr, arrStr[i], c1, ref linecount, ref nCountLine);
                    }

                    strNew = "";
                    strOld = "";
                    // The letter date is assembled from the Zbwts year, month and day keys, in the
                    // same way as the drawing purchase dates.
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
                        //判断空列表是否被加入了空数据
                        if (linecount > c1.GetRows(0) - 1)
                        {
                            c1.InsertRow(linecount, 10, 0);
                        }
                        c1.S(1, linecount, 0, nCountLine.ToString());
                        c1.S(2, linecount, 0, "委托书日期由");
                        c1.S(3, linecount, 0, strOld);
                        c1.S(4, linecount, 0, strNew);
                        linecount++;
                        nCountLine++;
                    }
                }

                // Holds each row's computed height in the formatting loop.
                int c2_rowstemp = 0;
                //最终找出实际需要的行数，将最后多生成的几行删除
                for (int i = c1.GetRows(0) - 1; i > 0; i--)
                {
                    //如果表格中最后的行是空的，则删除
                    if (c1.GetCellString(1, i, 0) == "")
                    {
                        // Scanning upward from the last row, rows with an empty first column are
                        // deleted until the first filled row is reached. These are the spare rows
                        // left by ten-row growth. For example, with 40 rows and linecount ending
                        // at 33, rows 39 down to 33 are removed.
                        c1.DeleteRow(i, 1, 0);
                    }
                    else
                    {
                        // The first non-empty row stops the scan, so empty rows higher up are left
                        // for the later passes.
                        break;
                    }
                }

                // In the next loop, tempcell holds column 1 of row i - 1 and tempcell2 column 1 of
                // row i, so each pass looks at one row and the row beneath it.
                string tempcell = "";//缓存第一列的数据
                string tempcell2 = ""; //缓存下一行第一列的数据

                for (int i = 2; i < c1.GetRows(0); i++)
                {
                    // The loop starts at i = 2, so row 1, the header, is always the upper row of
                    // the first pair.
                    tempcell = c1.GetCellString(1, i - 1, 0);
                    if (tempcell.IndexOf("封") > 0)
                    {
                        MessageBox.Show(tempcell);
                    }
                    //如果第一列数据为空就删除
                    if (tempcell == "")
                    {
                        // An empty first column is deleted, and i is stepped back so that the row
                        // moved up into i - 1 is examined next instead of being skipped.
                        c1.DeleteRow(i - 1, 1, 0);
                        i--;
                        continue;
                    }
                    //缓存下一行第一列的数据
                    tempcell2 = c1.GetCellString(1, i, 0);

                    //如果本行第一列为下面这些情况时
                    if (tempcell.IndexOf(".") > 0 ||
                        tempcell.IndexOf("、") > 0 ||
                        tempcell.IndexOf("：") > 0 ||
                        tempcell.IndexOf("一") > 0 ||
                      tempcell.IndexOf("二") > 0 ||
                      tempcell.IndexOf("三") > 0 ||
                      tempcell.IndexOf("四") > 0 ||
                      tempcell.IndexOf("五") > 0 ||
                      tempcell.IndexOf("封") > 0 ||
                      tempcell == "后审可选项")
                    {
                        // Heading test: one of ., 、, ：, 一 to 五 or 封 appears after the first
                        // character, or the text is 后审可选项. A sequence number such as "12" contains
                        // none of these. For example, 二、评标办法： matches on 、 at index 1, and 第五章 图纸
                        // matches on 五. This inner list omits 封, so a following 封面 keeps the
                        // heading above it.
                        if (tempcell2.IndexOf(".") > 0 ||
                            tempcell2.IndexOf("、") > 0 ||
                            tempcell2.IndexOf("：") > 0 ||
                            tempcell2.IndexOf("一") > 0 ||
                        tempcell2.IndexOf("二") > 0 ||
                        tempcell2.IndexOf("三") > 0 ||
                        tempcell2.IndexOf("四") > 0 ||
                        tempcell2.IndexOf("五") > 0 ||
                            tempcell2 == "后审可选项" || tempcell2 == "")
                        {
                            // A heading followed by another heading or an empty row has no
                            // difference rows of its own, so it is deleted and i stepped back.
                            // Chains of empty headings collapse one at a time.
                            c1.DeleteRow(i - 1, 1, 0);
                            i--;
                            c1.Refresh();
                        }
                    }
                }

                //删除某些可删除的标题行
                for (int i = 2; i < c1.GetRows(0); i++)
                {
                    // This pass looks only at rows whose text contains 封.
                    tempcell = c1.GetCellString(1, i - 1, 0);
                    // The 封面 row starts with 封, so IndexOf returns 0 and it is skipped here.
                    if (tempcell.IndexOf("封") == 0)
                        continue;
                    tempcell2 = c1.GetCellString(1, i, 0);
                    if (tempcell.IndexOf("封") > 0)
                    {
                        if (tempcell2.IndexOf("一") > 0 ||
                        tempcell2.IndexOf("二") > 0 ||
                      tempcell2.IndexOf("三") > 0 ||
                      tempcell2.IndexOf("四") > 0 ||
                      tempcell2.IndexOf("五") > 0 ||
                        tempcell2 == "")
                        {
                            // A row with 封 after its first character is deleted when the next row
                            // is a numbered chapter heading or empty.
                            c1.DeleteRow(i - 1, 1, 0);
                            i--;
                            c1.Refresh();
                            // The loop stops after the first such deletion, so at most one row is
                            // removed by this pass.
                            break;
                        }
                    }
                }

                //最后一行为标题行或空行时，也删除
                c1.Refresh();
                // The last row is never the upper row of a pair in the loops above, so it is
                // tested on its own. If it is a heading by the marker rule, 封 included, or empty,
                // it is deleted, and only that one row is removed.
                tempcell = c1.GetCellString(1, c1.GetRows(0) - 1, 0);
                if (tempcell.IndexOf(".") > 0 ||
                    tempcell.IndexOf("、") > 0 ||
                    tempcell.IndexOf("：") > 0 ||
                    tempcell.IndexOf("一") > 0 ||
                  tempcell.IndexOf("二") > 0 ||
                  tempcell.IndexOf("三") > 0 ||
                  tempcell.IndexOf("四") > 0 ||
                  tempcell.IndexOf("五") > 0 ||
                  tempcell.IndexOf("封") > 0 ||
                  tempcell == "")
                {
                    // Removing a trailing heading here means the report does not end on a section
                    // title with nothing under it.
                    c1.DeleteRow(c1.GetRows(0) - 1, 1, 0);
                }
                c1.Refresh();

                for (int R = 1; R < c1.GetRows(0); R++)
                {   //如果第一列为空则删除此行
                    // Any row still left with an empty first column is removed, and R is stepped
                    // back so the shifted row gets processed. Every other row is formatted column
                    // by column.
                    if (c1.GetCellString(1, R, 0) == "")
                    {
                        c1.DeleteRow(R, 1, 0);
                        R--;
                        continue;
                    }
                    //设置行的属性
                    else
                    {
                        int colindex = 0;
                        //设置背景色
                        for (int c3_cols = 1; c3_cols < c1.GetCols(0); c3_cols++)
                        {
                            // The colour index is looked up for each column. The index for RGB
                            // 240,248,252 is used only on odd rows.
                            colindex = c1.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(240, 248, 252)), 1);
                            // R % 2 != 0 shades rows 1, 3, 5 and so on. Row 1, the header, is
                            // shaded as well, and row 2 is not.
                            if (R % 2 != 0)
                            {
                                c1.SetCellBackColor(c3_cols, R, 0, colindex);
                            }
                            colindex = c1.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromArgb(248, 248, 248)), 1);
                            // The index for RGB 248,248,248 is passed to SetCellNumType for every
                            // formatted cell.
                            c1.SetCellNumType(c3_cols, R, 0, colindex);
                            // strtemp is a form member reused here to hold the current cell text.
                            strtemp = c1.GetCellString(c3_cols, R, 0);
                            //非标题行与标题行分别设置格式
                            if (c3_cols == 1 && !(strtemp.IndexOf(".") > 0 ||
                          strtemp.IndexOf("、") > 0 ||
                          strtemp.IndexOf("：") > 0 ||
                          strtemp.IndexOf("一") > 0 ||
                          strtemp.IndexOf("二") > 0 ||
                          strtemp.IndexOf("三") > 0 ||
                          strtemp.IndexOf("四") > 0 ||
                          strtemp.IndexOf("五") > 0 ||
                          strtemp == "封面" ||
                          strtemp == "后审可选项"))
                            {
                                // Column 1 of a numbered row gets alignment 36. This test names 封面
                                // and 后审可选项 explicitly, so both are styled as headings.
                                c1.SetCellAlign(c3_cols, R, 0, 36);
                            }
                            else
                            {
                                // Headings in column 1, and every cell in columns 2 to 4, get text
                                // style 2 and alignment 32.
                                c1.SetCellTextStyle(c3_cols, R, 0, 2);
                                c1.SetCellAlign(c3_cols, R, 0, 32);
                            }
                            c1.SetCellInput(c3_cols, R, 0, 5);
                        }
                        //计算行高
                        c2_rowstemp = c1.GetRowBestHeight(R) + 5;
                        // The row height is the control's best height for R plus 5. For example, a
                        // best height of 20 gives 25.
                        c1.SetRowHeight(1, c2_rowstemp, R, 0);
                    }
                }

                //设置首行的格式
                c1.SetCellAlign(1, 1, 0, 36);
                // These calls come after the loop, so they replace the alignment the loop gave
                // columns 2 to 4 of row 1, while the text style set there stays.
                c1.SetCellAlign(2, 1, 0, 36);
                c1.SetCellAlign(3, 1, 0, 36);
                c1.SetCellAlign(4, 1, 0, 36);
                // SetFixedRow(1, 1) keeps row 1 as the fixed header row.
                c1.SetFixedRow(1, 1);

                System.Windows.Forms.Application.DoEvents();
                c1.Refresh();

                if (File.Exists(strcellfilepath))
                {
                    File.Delete(strcellfilepath);
                }
                //将数据保存到输出目录下
                c1.SaveFile(strcellfilepath, 1);
                // The target is deleted once more just above and then saved with mode 1; closefile
                // follows the save.
                c1.closefile();

                // true is returned only after the save and close calls finish without an
                // exception.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the steps above, including a dictionary indexer on a key one
                // version lacks, is shown under the caption 变量库信息检查 and turned into false. If the
                // failure comes before SaveFile, no report is written.
                MessageBox.Show(ex.Message, "变量库信息检查", MessageBoxButtons.OK);
                return false;
            }
        }

        #endregion

    }

}
