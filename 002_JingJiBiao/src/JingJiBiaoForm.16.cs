/*
 * Verifies the cost figures in a bid XML file and writes each discrepancy it finds into a
 * dedicated check sheet of the spreadsheet control axcelljs. CompareTb is the entry point. It
 * rebuilds that sheet, finds the JingJiBiao element and compares the declared bid total with the
 * summed unit totals in CompareTbzj. It then passes each Gcxx unit to CheckGcxx, which calls
 * CheckFywj, which in turn calls CheckGfSj and the other table checks. All methods share axcelljs,
 * ddif (the tolerance of every comparison), the row counter irowNo and the unit name and code in
 * strDwmc and strDwbh, which must be set before CheckGcxx runs. Result rows put a label in column
 * 2, one value in column 3 and the value it was compared with in column 4.
 */
using System;
using Money2Word;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        //检查规费etc
        private void CheckGfSj(XmlNode xmlndgcxx, string strtablename, double dgf, double dsj, int isheet)
        {
            XmlNode xmlnd;
            string strText = "";
            //规费金额
            double dgf_Tb = 0;
            //规费和
            double dgfhj = 0;
            //税金金额
            double dsj_Tb = 0;
            //要计算的计算值
            double djsz = 0;
            //费用标准
            double dfybz = 0;
            //取费基数
            double dqfjs = 0;
            //费率
            double dfl = 0;
            //金额
            double dje = 0;
            //满足计算条件的标志
            bool bFlag = false;
            //增加一行
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            // Set whenever a result row is written below the title; if it stays false, the title
            // row is deleted at the end, so the section disappears from the sheet when the table
            // checks out.
            bool bPrintFlag = false;
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "规费、税金项目清单与计价表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(System.Drawing.Color.Blue), 1));
            irowNo++;
            // Index of the title row just added, kept so the final cleanup deletes exactly this
            // row even though more rows are appended after it.
            int iRowNo_RerordRow = axcelljs.GetRows(isheet) - 1;

            XmlNodeList xmlnda;
            xmlnda = xmlndgcxx.ChildNodes;
            xmlnd = xmlnda[0];
            // Searches for the child named strtablename; if none matches, xmlnd is left on the
            // last child, which the test below rejects, sending control to the branch that reports
            // the unit's fee and tax against zero.
            for (int i = 0; i < xmlnda.Count; i++)
            {
                xmlnd = xmlnda[i];
                if (xmlnd.LocalName == strtablename)
                {
                    break;
                }
            }
            if (xmlnd.LocalName == strtablename && xmlnd.HasChildNodes)
            {
                xmlnda = xmlnd.ChildNodes;
                for (int i = 0; i < xmlnda.Count; i++)
                {
                    xmlnd = xmlnda[i];
                    // Reset for every row so that an attribute missing on this row counts as 0
                    // instead of carrying over the previous row's value.
                    djsz = 0;
                    dqfjs = 0;
                    dfl = 0;
                    dje = 0;
                    if (xmlnd.Attributes.GetNamedItem("Qfjs") != null)
                    {
                        strText = xmlnd.Attributes.GetNamedItem("Qfjs").Value;
                        if (strText != "")
                        {
                            dqfjs = StrToDouble(strText);
                        }
                    }
                    if (xmlnd.Attributes.GetNamedItem("Fl") != null)
                    {
                        strText = xmlnd.Attributes.GetNamedItem("Fl").Value;
                        if (strText != "")
                        {
                            dfl = StrToDouble(strText);
                        }
                    }
                    if (xmlnd.Attributes.GetNamedItem("Je") != null)
                    {
                        strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                        if (strText != "")
                        {
                            dje = StrToDouble(strText);
                        }
                    }
                    // Recomputes the amount as base times rate percent; for example Qfjs 1234.5
                    // and Fl 3.41 give 42.09645.
                    djsz = dqfjs * dfl / 100;
                    strText = djsz.ToString();
                    // Only values whose text has more than two digits after the '.' are rounded to
                    // two places through the f2 format, so 42.09645 becomes 42.1 while 35 or 35.5
                    // are left unchanged, putting the result on the same two-decimal footing as
                    // Je.
                    if (strText.IndexOf('.') > 0 && strText.Substring(strText.IndexOf('.') + 1).Length > 2)
                    {
                        strText = string.Format("{0:f2}", djsz);
                        djsz = StrToDouble(strText);
                        strText = dgf_Tb.ToString();
                    }
                    // A row whose Je differs from the recomputed amount by more than ddif is
                    // reported and sets bFlag, which later skips all the total comparisons; the Je
                    // of such a row is also not collected into any total.
                    if (Math.Abs(dje - djsz) > ddif)
                    {
                        axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                        axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "取费基数*费率≠金额：");
                        axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dje.ToString());
                        axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, djsz.ToString());
                        irowNo++;
                        bFlag = true;
                        bPrintFlag = true;
                    }
                    else  //规费税金计算正确
                    {
                        //规费计算
                        if (xmlnd.Attributes.GetNamedItem("Fyxlb").Value == "1")
                        {
                            // Rows whose own amount is correct are sorted by Fyxlb: category 1
                            // gives the fee total, 2 the tax and 3 the combined fee-and-tax total;
                            // a later row of the same category overwrites an earlier one.
                            if (xmlnd.Attributes.GetNamedItem("Je") != null)
                            {
                                strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                                if (strText != "")
                                {
                                    dgf_Tb = StrToDouble(strText);
                                }
                            }
                        }
                        //税金计算
                        else if (xmlnd.Attributes.GetNamedItem("Fyxlb").Value == "2")
                        {
                            if (xmlnd.Attributes.GetNamedItem("Je") != null)
                            {
                                strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                                if (strText != "")
                                {
                                    dsj_Tb = StrToDouble(strText);
                                }
                            }
                        }
                        //规费、税金合计
                        else if (xmlnd.Attributes.GetNamedItem("Fyxlb").Value == "3")
                        {
                            if (xmlnd.Attributes.GetNamedItem("Je") != null)
                            {
                                strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                                if (strText != "")
                                {
                                    dgfhj = StrToDouble(strText);
                                }
                            }
                        }
                        else if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            // Rows of any other category are individual fee items whose amounts
                            // accumulate in dfybz; for example items of 120.5 and 79.5 must add up
                            // to a category 1 amount of 200 within ddif.
                            strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                            if (strText != "")
                            {
                                djsz = StrToDouble(strText);
                                dfybz += djsz;
                            }
                        }
                    }
                }
                // Records whether the fee or tax already disagrees with the unit summary, in which
                // case the combined-total check is skipped.
                bool _bflag = false;
                if (!bFlag)
                {
                    // The checks run level by level, each only when the previous one passed: item
                    // sum against the fee total, then fee and tax against the values passed in
                    // from the unit summary, then fee plus tax against the combined total.
                    if (Math.Abs(dgf_Tb - dfybz) > ddif)
                    {

                        axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                        axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "规费");
                        axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dgf_Tb.ToString());
                        axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dfybz.ToString());
                        irowNo++;
                        bPrintFlag = true;
                    }
                    else
                    {
                        if (Math.Abs(dgf - dgf_Tb) > ddif)
                        {
                            // These two rows are inserted at irowNo instead of being appended at
                            // the end like the other rows here; irowNo is advanced after each, so
                            // the tax row lands below the fee row.
                            axcelljs.InsertRow(irowNo, 1, isheet);
                            axcelljs.S(2, irowNo, isheet, "单位工程费汇总表(规费)");
                            axcelljs.S(3, irowNo, isheet, dgf.ToString());
                            axcelljs.S(4, irowNo, isheet, dgf_Tb.ToString());
                            irowNo++;
                            bPrintFlag = true;
                            _bflag = true;
                        }
                        if (Math.Abs(dsj - dsj_Tb) > ddif)
                        {
                            axcelljs.InsertRow(irowNo, 1, isheet);
                            axcelljs.S(2, irowNo, isheet, "税金");
                            axcelljs.S(3, irowNo, isheet, dsj.ToString());
                            axcelljs.S(4, irowNo, isheet, dsj_Tb.ToString());
                            irowNo++;
                            bPrintFlag = true;
                            _bflag = true;
                        }

                        // For example a fee of 300 and a tax of 110 must match a combined total of
                        // 410 within ddif; otherwise both values are reported.
                        if (!_bflag && Math.Abs(dgf_Tb + dsj_Tb - dgfhj) > ddif)
                        {
                            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                            axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "规费、税金之和≠规费税金合计");
                            axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dgfhj.ToString());
                            axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, (dgf_Tb + dsj_Tb).ToString());
                            irowNo++;
                            bPrintFlag = true;
                        }
                    }

                }
            }
            else if (xmlnd.LocalName != strtablename || !xmlnd.HasChildNodes)
            {
                // When the unit has no such table, or it is empty, any fee or tax above 0.001 from
                // the unit summary is reported against 0; this threshold is fixed and does not use
                // ddif.
                if (Math.Abs(dgf) > 0.001)
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "规费");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dgf.ToString());
                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, "0");
                    irowNo++;
                    bPrintFlag = true;
                }
                if (Math.Abs(dsj) > 0.001)
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "税金");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dsj.ToString());
                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, "0");
                    irowNo++;
                    bPrintFlag = true;
                }
            }
            // Nothing was reported, so the recorded title row is removed and irowNo is stepped
            // back to match.
            if (!bPrintFlag)
            {
                axcelljs.DeleteRow(iRowNo_RerordRow, 1, isheet);
                irowNo--;
            }

        }
        //检查费用汇总表
        private void CheckFywj(XmlNode xmlndgcxx, XmlNode xmlndfywj, int isheet)
        {
            //项目名称
            string strName = "";
            //计算项
            string strJsx = "";
            //计算值
            double djsz = 0;
            //填表值
            double dtbz = 0;
            //计算值列合计
            double djsz_Hj = 0;
            //填表值列合计
            double dtbz_Hj = 0;
            // Both arrays are indexed by slot, not by category: slot 0 holds the category 6 grand
            // total, slots 1 and 2 categories 4 and 5 (passed on as fee and tax), slot 3 category
            // 1, slot 4 category 2, slot 5 category 3 and slot 6 category 7; dtbj takes the Je
            // amounts and dttbz the Zgj amounts.
            double[] dtbj = new double[7];
            double[] dttbz = new double[7];
            //工程信息和费用金额的比较是否符合的标志
            bool bFlag = false;
            XmlNode xmnd;
            XmlNodeList xmndlb;
            //增加一行
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(System.Drawing.Color.Blue), 1));
            irowNo++;
            int iRowNo_RerordRow = axcelljs.GetRows(isheet) - 1;
            // Every summary row must carry Fyxlb, Je and Zgj attributes; a repeated category
            // overwrites the earlier row in its slot.
            xmndlb = xmlndfywj.ChildNodes;
            for (int i = 0; i < xmndlb.Count; i++)
            {
                xmnd = xmndlb[i];
                strJsx = xmnd.Attributes.GetNamedItem("Fyxlb").Value;
                int iXxx = 0;
                // A Fyxlb that is not an integer leaves iXxx at 0, and 0 or any category above 7
                // falls to the default case and is ignored.
                int.TryParse(strJsx, out iXxx);
                strName = xmnd.Attributes.GetNamedItem("Je").Value;
                djsz = StrToDouble(strName);
                strName = xmnd.Attributes.GetNamedItem("Zgj").Value;
                dtbz = StrToDouble(strName);
                switch (iXxx)
                {
                    case 1:
                        dtbj[3] = djsz;
                        dttbz[3] = dtbz;
                        break;
                    case 2:
                        dtbj[4] = djsz;
                        dttbz[4] = dtbz;
                        break;
                    case 3:
                        dtbj[5] = djsz;
                        dttbz[5] = dtbz;
                        break;
                    case 4:
                        dtbj[1] = djsz;
                        dttbz[1] = dtbz;
                        break;
                    case 5:
                        dtbj[2] = djsz;
                        dttbz[2] = dtbz;
                        break;
                    case 6:
                        dtbj[0] = djsz;
                        dttbz[0] = dtbz;
                        break;
                    case 7:
                        dtbj[6] = djsz;
                        dttbz[6] = dtbz;
                        break;
                    default:
                        break;
                }

            }
            // Starts at 1 so the grand total in slot 0 is not added to itself; for example slot
            // amounts 100, 20, 10, 5, 3 and 0 sum to 138, which must equal the category 6 amount
            // within ddif.
            for (int j = 1; j < dtbj.GetLength(0); j++)
            {
                djsz_Hj = djsz_Hj + dtbj[j];
                dtbz_Hj = dtbz_Hj + dttbz[j];
            }
            if (Math.Abs(dtbj[0] - djsz_Hj) > ddif)
            {
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总金额计算错误");
                axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dtbj[0].ToString());
                axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, djsz_Hj.ToString());
                bFlag = true;
                irowNo++;
            }
            // The same comparison is repeated on the Zgj column.
            if (Math.Abs(dttbz[0] - dtbz_Hj) > ddif)
            {
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费暂估价汇总计算错误");
                axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dttbz[0].ToString());
                axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dtbz_Hj.ToString());
                bFlag = true;
                irowNo++;
            }
            // The title is removed before the sub-checks run, so their own title rows follow
            // directly after any errors of this section.
            if (!bFlag)
            {
                axcelljs.DeleteRow(iRowNo_RerordRow, 1, isheet);
                irowNo--;
            }
            // The sub-checks receive slot values as their expected totals: slots 1 and 2 as fee
            // and tax, slot 3 with its Zgj value for table tableNameEn[2], slot 4 with its Zgj
            // value for Csxm, and slot 5 for table tableNameEn[5].
            CheckGfSj(xmlndgcxx, tableNameEn[1], dtbj[1], dtbj[2], isheet);
            CheckQdxm(xmlndgcxx, tableNameEn[2], dtbj[3], dttbz[3], isheet);
            CheckCsxm(xmlndgcxx, "Csxm", dtbj[4], dttbz[4], isheet);
            CheckQtxm(xmlndgcxx, tableNameEn[5], dtbj[5], isheet);
            CheckDjHj(xmlndgcxx, isheet);
            CheckJrg(xmlndgcxx, tableNameEn[9], isheet);
        }
        //检查工程信息表
        private void CheckGcxx(XmlNode xmlndgcxx, int igcxx, int isheet)
        {
            XmlNodeList xmlnda;
            XmlNode xmlnd;
            int iRowNo_RerordRow = 0;
            // Only the first unit (igcxx 0) writes the column widths from iwidth and the captions
            // from strColNameCn into row 0; the loop covers every column but the last.
            if (igcxx == 0)
            {
                for (int i = 0; i < axcelljs.GetCols(isheet) - 1; i++)
                {
                    axcelljs.SetColWidth(0, iwidth[i], i + 1, isheet);
                    axcelljs.S(i + 1, 0, isheet, strColNameCn[i]);
                }
            }

            // A title row is appended for the unit; when the name or code is empty it stays blank,
            // a message is shown and the unit is skipped.
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            if (strDwmc != "" && strDwbh != "")
            {
                for (int i = 0; i < axcelljs.GetCols(isheet) - 1; i++)
                {
                    //文本数据项右对齐，数字项左对齐
                    if (i == 0 || i == 1)
                    {
                        axcelljs.SetCellAlign(i + 1, axcelljs.GetRows(isheet) - 1, isheet, 33);
                    }
                    else
                    {
                        axcelljs.SetCellAlign(i + 1, axcelljs.GetRows(isheet) - 1, isheet, 34);
                    }
                    axcelljs.SetCellInput(i + 1, axcelljs.GetRows(isheet) - 1, isheet, 5);
                    axcelljs.SetCellFont(i + 1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindFontIndex("宋体", 0));
                    axcelljs.SetCellFontSize(i + 1, axcelljs.GetRows(isheet) - 1, isheet, 10f);
                }
                axcelljs.SetCellTextStyle(1, axcelljs.GetRows(isheet) - 1, isheet, 2);
                axcelljs.SetCellTextStyle(2, axcelljs.GetRows(isheet) - 1, isheet, 2);
                axcelljs.SetCellTextStyle(3, axcelljs.GetRows(isheet) - 1, isheet, 2);
                axcelljs.SetCellTextStyle(4, axcelljs.GetRows(isheet) - 1, isheet, 2);
                //设置行高度
                axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                // The title spans columns 1 to 4 and shows the unit name followed by its code in
                // parentheses, so name A and code 01 give A(01).
                axcelljs.MergeCells(1, (int)axcelljs.GetRows(isheet) - 1, 4, (int)axcelljs.GetRows(isheet) - 1);
                // Remembered so the test at the end can tell whether any result rows were added
                // after this title.
                iRowNo_RerordRow = axcelljs.GetRows(isheet) - 1;
                axcelljs.S(1, iRowNo_RerordRow, isheet, strDwmc + "(" + strDwbh + ")");
                axcelljs.SetCellTextColor(1, (int)axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(System.Drawing.Color.Blue), 1));
                irowNo++;
            }
            else
            {
                MessageBox.Show("单位工程名称和单位工程编号不能为空，请确认!!");
                return;
            }
            xmlnda = xmlndgcxx.ChildNodes;
            for (int i = 0; i < xmlnda.Count; i++)
            {
                xmlnd = xmlnda[i];
                // Every non-empty child named tableNameEn[0] is checked; irowNo is first
                // resynchronised to the current row count so rows that CheckGfSj inserts at irowNo
                // start at the end of the sheet.
                if ((xmlnd.LocalName == tableNameEn[0]) && xmlnd.HasChildNodes)
                {
                    irowNo = axcelljs.GetRows(isheet);
                    CheckFywj(xmlndgcxx, xmlnd, isheet);
                }
            }

            // If the sheet still ends at the unit title, no section reported anything, so a pass
            // row merged over columns 2 and 3 is appended.
            if ((axcelljs.GetRows(isheet) - 1) == iRowNo_RerordRow)
            {
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.MergeCells(2, iRowNo_RerordRow + 1, 3, iRowNo_RerordRow + 1);
                axcelljs.S(2, iRowNo_RerordRow + 1, isheet, "该工程通过计算符合检查");
            }
        }
        //比较投标总价
        private void CompareTbzj(XmlNode xmlndjjb, int isheetNo)
        {
            string strText = "";
            string strTmp = "";
            XmlNode xmlnd;
            XmlNodeList xmlnda = xmlndjjb.ChildNodes;
            XmlNodeList xmlndb, xmlnde;
            XmlNode xmlndc, xmlndd;
            bool bGf = false;
            double dData = 0;
            double dTbzj = 0, dFywj = 0;
            double dGfj = 0, dGfj_Tax = 0;
            //提取投标基本信息中的总报价
            for (int i = 0; i < xmlnda.Count; i++)
            {
                // Tbzj from TouBiaoXx is the declared bid total; with several TouBiaoXx elements
                // the last one wins, and one without Tbzj resets the total to 0.
                xmlnd = xmlnda[i];
                if (xmlnd.LocalName == "TouBiaoXx")
                {
                    dTbzj = 0;
                    if (xmlnd.Attributes.GetNamedItem("Tbzj") != null)
                    {
                        strTmp = xmlnd.Attributes.GetNamedItem("Tbzj").Value;
                        dData = StrToDouble(strTmp);
                        dTbzj = dData;
                    }
                }
                else if (xmlnd.LocalName == "Gcxx" && xmlnd.HasChildNodes)
                {
                    // Within each unit only the first Fywj child is read; an empty Fywj ends the
                    // search for that unit and adds nothing.
                    xmlndb = xmlnd.ChildNodes;
                    int j = 0;
                    for (j = 0; j < xmlndb.Count; j++)
                    {
                        xmlndc = xmlndb[j];
                        if (xmlndc.LocalName == "Fywj")
                        {
                            if (!xmlndc.HasChildNodes)
                            {
                                break;
                            }
                            xmlnde = xmlndc.ChildNodes;
                            bGf = false;
                            dGfj = 0;
                            dGfj_Tax = 0;
                            // Category 6 supplies the unit total and category 10 an alternative;
                            // when a category 10 row exists its amount is used (0 if it has no
                            // Je), otherwise the category 6 amount.
                            for (int k = 0; k < xmlnde.Count; k++)
                            {
                                xmlndd = xmlnde[k];
                                if (xmlndd.Attributes.GetNamedItem("Fyxlb") != null)
                                {
                                    strText = xmlndd.Attributes.GetNamedItem("Fyxlb").Value;
                                    if (strText == "6")
                                    {
                                        if (xmlndd.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strTmp = xmlndd.Attributes.GetNamedItem("Je").Value;
                                            dData = StrToDouble(strTmp);
                                            dGfj = dData;
                                        }
                                    }
                                    else if (strText == "10")
                                    {
                                        if (xmlndd.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strTmp = xmlndd.Attributes.GetNamedItem("Je").Value;
                                            dData = StrToDouble(strTmp);
                                            dGfj_Tax = dData;
                                        }
                                        bGf = true;
                                    }
                                }
                            }
                            // For example a unit of 1000 without a category 10 row and a unit with
                            // a category 10 row of 520 add up to 1520, which is then compared with
                            // Tbzj.
                            if (bGf)
                            {
                                dFywj = dFywj + dGfj_Tax;
                                break;
                            }
                            else
                            {
                                dFywj = dFywj + dGfj;
                                break;
                            }
                        }
                    }
                }
            }
            //内存表中存储的投标总价和价格清单中单位工程汇总表中保存的投标总价比较
            if (Math.Abs(dTbzj - dFywj) > ddif)
            {
                // The row is appended at the end, but the values are written to fixed row 1;
                // CompareTb calls this method before any unit rows are written.
                axcelljs.InsertRow(axcelljs.GetRows(isheetNo), 1, isheetNo);
                axcelljs.S(2, 1, isheetNo, "投标总价");
                axcelljs.S(3, 1, isheetNo, dTbzj.ToString());
                axcelljs.S(4, 1, isheetNo, dFywj.ToString());
                for (int i = 0; i < axcelljs.GetCols(isheetNo); i++)
                {
                    //文本数据项右对齐，数字项左对齐
                    if (i == 0 || i == 1)
                    {
                        axcelljs.SetCellAlign(i + 1, 1, isheetNo, 33);
                    }
                    else
                    {
                        axcelljs.SetCellAlign(i + 1, 1, isheetNo, 34);
                    }
                    axcelljs.SetCellInput(i + 1, 1, isheetNo, 5);
                    axcelljs.SetCellFont(i + 1, 1, isheetNo, axcelljs.FindFontIndex("宋体", 0));
                    axcelljs.SetCellFontSize(i + 1, 1, isheetNo, 10f);
                    // From the third column on, a column is widened to its best width when that is
                    // larger; columns are never narrowed.
                    if (i > 1 && axcelljs.GetColBestWidth(i + 1) > axcelljs.GetColWidth(1, i + 1, isheetNo))
                    {
                        axcelljs.SetColWidth(1, axcelljs.GetColBestWidth(i + 1), i + 1, isheetNo);
                    }
                }
                axcelljs.SetCellTextStyle(1, 1, isheetNo, 2);
                axcelljs.SetCellTextStyle(2, 1, isheetNo, 2);
                axcelljs.SetCellTextStyle(3, 1, isheetNo, 2);
                axcelljs.SetCellTextStyle(4, 1, isheetNo, 2);
                irowNo++;
            }            
        }
        public void CompareTb(double param, string xmlfile, AxCELL50Lib.AxCell ax)
        {
            //此程序用来检查工程造价指标体系对表格进行的计算是否正确
            xmlfilepath = xmlfile; axcelljs = ax; ddif = param;
            // A tolerance of exactly 0 is replaced by 0.001, so every later comparison allows at
            // least that much difference.
            if (ddif == 0)
            {
                ddif = 0.001;
            }
            //表格准备
            //第一步，如果存在“计算符合性检查”表则将其删除；
            //第二步，在xlscell中新增一个表，并将其名字设为“计算符合性检查”；
            for (int i = 0; i < axcelljs.GetTotalSheets(); i++)
            {
                // The loop stops after the first sheet with this label is deleted.
                if (axcelljs.GetSheetLabel(i) == "计算符合性检查")
                {
                    axcelljs.DeleteSheet(i, 1);
                    break;
                }
            }
            //在表格控件axcelljs中增加一个Sheet表，用于记录程序检查后不符合的内容
            axcelljs.InsertSheet(axcelljs.GetTotalSheets(), 1);
            axcelljs.ShowPageBreak(0);
            // The new sheet is the last one, so its index is the sheet count minus one; this index
            // is passed to every check method.
            int i_countsheet = axcelljs.GetTotalSheets() - 1;
            axcelljs.SetSheetLabel(i_countsheet, "计算符合性检查");
            // Row and column counts are set on the sheet returned by GetCurSheet, while the label
            // and row height use i_countsheet directly.
            axcelljs.SetRows(1, axcelljs.GetCurSheet());
            //宽度设置为5列，依次为[序号，项目名称，计算公式，计算值，填表值]
            axcelljs.SetCols(5, axcelljs.GetCurSheet());
            axcelljs.SetDefaultRowHeight(i_countsheet, 1, 30);

            //造价检查
            if (!File.Exists(xmlfilepath))
            {
                // A missing file ends the run after the empty check sheet has already been
                // created.
                MessageBox.Show("没有发现文件，请确认!!");
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            int iJjbz = 0;
            try
            {
                doc.Load(xmlfilepath);
                XmlNodeList xmlchildlist = doc.FirstChild.NextSibling.ChildNodes;
                //加载一级元素根结点

                XmlNode rootNode = doc.FirstChild.NextSibling;
                // The search starts at the sibling after the document's first node and skips nodes
                // that are not elements.
                while (rootNode.NodeType != XmlNodeType.Element)
                {
                    rootNode = rootNode.NextSibling;
                }

                //找到XiangMuInfo元素
                while (rootNode != null &&
                    rootNode.LocalName != "XiangMuInfo" && rootNode.LocalName != "JingJiBiao")
                {
                    // Walks sibling elements until one is named XiangMuInfo or JingJiBiao; the bid
                    // data may sit directly in a root JingJiBiao or in a JingJiBiao child of
                    // XiangMuInfo.
                    rootNode = rootNode.NextSibling;
                    if (rootNode.NodeType != XmlNodeType.Element)
                    {
                        while (rootNode.NodeType != XmlNodeType.Element)
                        {
                            rootNode = rootNode.NextSibling;
                        }
                    }
                }
                if (rootNode.LocalName == "XiangMuInfo" && rootNode.HasChildNodes)
                {
                    xmlchildlist = rootNode.ChildNodes;
                    for (int i = 0; i < xmlchildlist.Count; i++)
                    {
                        // Only the first JingJiBiao child is processed; the break after its units
                        // ends the search, and an empty one ends it without any check.
                        if (xmlchildlist[i].LocalName == "JingJiBiao")
                        {
                            if (!xmlchildlist[i].HasChildNodes)
                            {
                                break;
                            } //比较投标总价
                            // The bid total is compared first, before any unit rows exist.
                            CompareTbzj(xmlchildlist[i], i_countsheet);
                            XmlNodeList s_node = xmlchildlist[i].ChildNodes;
                            for (int j = 0; j < s_node.Count; j++)
                            {
                                if (s_node[j].LocalName == "Gcxx" && s_node[j].HasChildNodes)
                                {
                                    rootNode = s_node[j];
                                    // Dwgcmc and Dwgcbh must be present on every non-empty Gcxx;
                                    // they go into the shared fields CheckGcxx reads for the unit
                                    // title, and iJjbz counts units so only the first writes
                                    // column captions.
                                    strDwmc = rootNode.Attributes.GetNamedItem("Dwgcmc").Value;
                                    strDwbh = rootNode.Attributes.GetNamedItem("Dwgcbh").Value;
                                    CheckGcxx(s_node[j], iJjbz, i_countsheet);
                                    iJjbz++;
                                }
                            }
                            break;
                        }
                    }
                }
                else if (rootNode.LocalName == "JingJiBiao" && rootNode.HasChildNodes)
                {
                    // The same sequence runs when JingJiBiao is itself the root element.
                    XmlNode s_node = rootNode;
                    if (s_node.HasChildNodes)
                    {
                        CompareTbzj(s_node, i_countsheet);
                        XmlNodeList a_node = s_node.ChildNodes;
                        for (int i = 0; i < a_node.Count; i++)
                        {
                            if (a_node[i].LocalName == "Gcxx" && a_node[i].HasChildNodes)
                            {
                                rootNode = a_node[i];
                                strDwmc = rootNode.Attributes.GetNamedItem("Dwgcmc").Value;
                                strDwbh = rootNode.Attributes.GetNamedItem("Dwgcbh").Value;
                                CheckGcxx(a_node[i], iJjbz, i_countsheet);
                                iJjbz++;
                            }
                        }
                    }

                }
            }
            catch (Exception err)
            {
                // Any failure while loading or checking, including a missing attribute, is shown
                // as a message; rows already written stay in the sheet.
                MessageBox.Show(err.Message);
            }
        }

    }
}
