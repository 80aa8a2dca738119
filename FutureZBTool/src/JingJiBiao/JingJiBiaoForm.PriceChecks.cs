/*
 * Runs price-consistency checks on a project's bill-of-quantities XML and writes any findings as
 * rows appended to sheet isheet of the axcelljs spreadsheet control. Each check first appends a
 * blue heading row merged across columns 1–4. Below it come finding rows: column 2 holds a label,
 * columns 3 and 4 hold the stated and the recomputed values. If no finding was written, the
 * heading row is deleted again. The shared field irowNo is raised by one for every row inserted
 * and lowered for every row deleted, so it stays in step with the rows these checks leave behind.
 * CheckDjHj also uses the shared fields strDj, strDjIs0 and strHj, and CheckQtxm hands each
 * sub-table comparison to CheckQtxmHj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace JingJiBiao
{
    internal partial class JingJiBiaoForm : Form
    {
        #region
        /// <summary>
        /// Writes the "five-item fee check" section for one project node. It walks the Qdxm items,
        /// and the Csxm2 items under Csxm, passing each to CheckAllDjHj. It then writes one row for
        /// each of the shared strings strHj, strDj and strDjIs0 that is not blank after the walk.
        /// </summary>
        private void CheckDjHj(XmlNode xmlndgcxx, int isheet)
        {
            // The three strings are cleared before the walk, so only the text gathered for this
            // project node is reported.
            strDj = "";
            strDjIs0 = "";
            strHj = "";

            XmlNode xmlndqd, xmlndqdmx;
            XmlNodeList xmlndlb, xmlndlb1;
            bool blHave = false;

            // Inserting at GetRows appends the row at the end of the sheet, so after the insert
            // the new row's index is GetRows - 1. Every append in this file uses that pattern.
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "五项费用检查");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
            irowNo = irowNo + 1;
            // The heading's row index is kept so that the heading can be deleted at the end if no
            // finding row follows it.
            int irow = axcelljs.GetRows(isheet) - 1;

            try
            {
                xmlndlb = xmlndgcxx.ChildNodes;
                // This first Item(0) assignment is overwritten on the first loop pass.
                xmlndqd = xmlndlb.Item(0);

                for (int i = 0, loopTo = xmlndlb.Count - 1; i <= loopTo; i++)
                {
                    xmlndqd = xmlndlb.Item(i);
                    // The single & evaluates both operands. A Qdxm node without children is
                    // skipped and is not passed to CheckAllDjHj.
                    if (xmlndqd.LocalName == "Qdxm" & xmlndqd.HasChildNodes)
                        CheckAllDjHj(xmlndqd);
                    else if (xmlndqd.LocalName == "Csxm")
                    {
                        // Under a Csxm node, only its Csxm2 children that have children of their
                        // own are checked. Other children, such as Csxm1, are skipped here.
                        xmlndlb1 = xmlndqd.ChildNodes;
                        xmlndqdmx = xmlndlb1.Item(0);

                        for (int j = 0, loopTo1 = xmlndlb1.Count - 1; j <= loopTo1; j++)
                        {
                            xmlndqdmx = xmlndlb1.Item(j);
                            if (xmlndqdmx.LocalName == "Csxm2" & xmlndqdmx.HasChildNodes)
                                CheckAllDjHj(xmlndqdmx);
                        }
                    }
                }

                // 输出到excel
                if (strHj.Trim() != "")
                {
                    // Reports rows where quantity times unit price differs from the line total.
                    // Column 3 receives the whole accumulated strHj text plus a trailing space.
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "清单数量*单价≠合价");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, strHj + " ");
                    // The row height is set to the best height for that row, so long accumulated
                    // lists in column 3 stay visible.
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    blHave = true;
                    irowNo = irowNo + 1;
                }

                // Reports rows where the sum of the five fee items differs from the composite unit
                // price. Each of the three categories gets at most one row.
                if (strDj.Trim() != "")
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "清单五项费用之和≠综合单价");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, strDj + " ");
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    blHave = true;
                    irowNo = irowNo + 1;
                }

                // Reports rows whose composite unit price is zero. The three categories are
                // written in a fixed order: line total, composite unit price, zero price.
                if (strDjIs0.Trim() != "")
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "清单综合单价为0");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, strDjIs0 + " ");
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    blHave = true;
                    irowNo = irowNo + 1;
                }

                // The strings are cleared again after output, so a later call starts from nothing
                // even if something between calls reads them.
                strDj = "";
                strDjIs0 = "";
                strHj = "";

                // No category produced a row, so the heading row recorded in irow is removed and
                // the row count is stepped back.
                if (!blHave)
                {
                    axcelljs.DeleteRow(irow, 1, isheet);
                    irowNo = irowNo - 1;
                }
            }
            catch (Exception ex)
            {
                // Any exception during the walk or the output is shown in a message box and is not
                // rethrown. Rows already written stay on the sheet, and the heading may remain
                // without its cleanup.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks the "other items" table named strtablename against the summary amount dje. It
        /// sums the Je of each child row by its Xmlb code and runs a sub-table comparison, through
        /// CheckQtxmHj, for codes 1, 3, 4 and 2.2.
        /// </summary>
        private void CheckQtxm(XmlNode xmlndgcxx, string strtablename, double dje, int isheet)
        {
            XmlNode xmlndqd;
            XmlNodeList xmlndlb;
            string strXmlb = "";
            double dval = 0d;
            double dTotalhj = 0d;
            bool blHave = false;

            // This heading is always written first and is deleted at the end if neither this
            // method nor any CheckQtxmHj call reports a mismatch.
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "其它项目清单与计价表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
            irowNo = irowNo + 1;
            int irow = axcelljs.GetRows(isheet) - 1;

            // The search stops at the first child whose name matches strtablename. If no child
            // matches, xmlndqd is left on the last child scanned.
            xmlndlb = xmlndgcxx.ChildNodes;
            xmlndqd = xmlndlb.Item(0);
            for (int i = 0, loopTo = xmlndlb.Count - 1; i <= loopTo; i++)
            {
                xmlndqd = xmlndlb.Item(i);
                if (xmlndqd.LocalName == strtablename)
                    break;
            }

            // The table branch runs only when the matched node has children. Otherwise the else
            // branch looks at whichever node the search stopped on.
            if (xmlndqd.LocalName == strtablename & xmlndqd.HasChildNodes)
            {
                xmlndlb = xmlndqd.ChildNodes;

                for (int i = 0, loopTo1 = xmlndlb.Count - 1; i <= loopTo1; i++)
                {
                    xmlndqd = xmlndlb.Item(i);
                    // Each row is expected to carry an Xmlb attribute; the value is trimmed before
                    // it is compared with the codes.
                    strXmlb = xmlndqd.Attributes.GetNamedItem("Xmlb").Value.Trim();
                    // Code 0 rows only add their Je to the running total and have no sub-table to
                    // compare.
                    if (strXmlb == "0")
                    {
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = StrToDouble(strXmlb);
                            dTotalhj += dval;
                        }
                    }
                    else if (strXmlb == "1")
                    {
                        // Code 1 rows add their Je to the total and are then checked against the
                        // sum of Zdje in the Zlje table. The row's Xh, or an empty string if it
                        // has none, labels any finding.
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = 0.0d;
                            dval = StrToDouble(strXmlb);
                            dTotalhj += dval;
                            strXmlb = "";
                            if (xmlndqd.Attributes.GetNamedItem("Xh") != null)
                                strXmlb = xmlndqd.Attributes.GetNamedItem("Xh").Value;

                            // 检查暂列金额明细合计金额与清单金额是否一致
                            blHave = CheckQtxmHj(xmlndgcxx, strXmlb, "暂列金额清单合计", "Zlje", "Zdje", dval, isheet) || blHave;
                        }
                    }
                    else if (strXmlb == "2")
                    {
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = StrToDouble(strXmlb);
                            dTotalhj += dval;
                        }
                    }
                    else if (strXmlb == "3")
                    {
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = StrToDouble(strXmlb);
                            dTotalhj += dval;
                            strXmlb = "";
                            if (xmlndqd.Attributes.GetNamedItem("Xh") != null)
                                strXmlb = xmlndqd.Attributes.GetNamedItem("Xh").Value;

                            // 检查计日工明细合计金额与清单金额是否一致
                            blHave = CheckQtxmHj(xmlndgcxx, strXmlb, "计日工合计", "Jrg", "Zhhj", dval, isheet) || blHave;
                        }
                    }
                    else if (strXmlb == "4")
                    {
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = StrToDouble(strXmlb);
                            dTotalhj += dval;
                            strXmlb = "";
                            if (xmlndqd.Attributes.GetNamedItem("Xh") != null)
                                strXmlb = xmlndqd.Attributes.GetNamedItem("Xh").Value;

                            // 检查总承包服务费明细合计金额与清单金额是否一致
                            blHave = CheckQtxmHj(xmlndgcxx, strXmlb, "总承包服务费合计", "Zcbfwf", "Je", dval, isheet) || blHave;
                        }
                    }
                    else if (strXmlb == "2.2")
                    {
                        // Code 2.2 rows are compared with the Zygczg table's Je sum, but unlike
                        // codes 0–4 their Je is not added to dTotalhj.
                        if (xmlndqd.Attributes.GetNamedItem("Je") != null)
                        {
                            strXmlb = xmlndqd.Attributes.GetNamedItem("Je").Value.Trim();
                            dval = StrToDouble(strXmlb);
                            strXmlb = "";
                            if (xmlndqd.Attributes.GetNamedItem("Xh") != null)
                                strXmlb = xmlndqd.Attributes.GetNamedItem("Xh").Value;

                            // 检查专业工程暂估价明细合计金额与清单金额是否一致
                            blHave = CheckQtxmHj(xmlndgcxx, strXmlb, "专业工程暂估价合计", "Zygczg", "Je", dval, isheet) || blHave;
                        }
                    }
                }

                // 接着写检查总表金额与标题金额是否一致
                if (Math.Abs(dje - dTotalhj) > ddif)
                {
                    // Example: dje = 1500 with rows Je 1000 (code 0) and 400 (code 1) gives
                    // dTotalhj = 1400. The difference of 100 exceeds the ddif tolerance, so a row
                    // shows 1500 and 1400.
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总表(其它项目清单金额)");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dje.ToString());
                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dTotalhj.ToString());
                    irowNo = irowNo + 1;
                    blHave = true;
                }
            }
            else if (!xmlndqd.HasChildNodes & Math.Abs(dje) > 0.001d)
            {
                // The matched node has no children, so the recomputed total is 0. A summary amount
                // larger than 0.001 in magnitude is reported against "0".
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总表(其它项目清单金额)");
                axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dje.ToString());
                axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, "0");
                irowNo = irowNo + 1;
                blHave = true;
            }

            // If neither a sub-table mismatch nor a summary mismatch was written, the heading
            // recorded in irow is removed.
            if (!blHave)
            {
                axcelljs.DeleteRow(irow, 1, isheet);
                irowNo = irowNo - 1;
            }
        }

        // 检查小清单与清单是否匹配
        private bool CheckQtxmHj(XmlNode xmlndgcxx, string strNo, string strtablecn, string strtableen, string stritem, double dval, int isheet)
        {
            // Sums attribute stritem over the table named strtableen and compares the result with
            // dval, the amount stated on the other-items row. It writes a row labelled strNo and
            // strtablecn if they differ by more than 0.001, and returns whether it wrote one.
            // CheckQtxm uses the result to decide whether to keep its heading.
            string strtemp = "";
            double dval0 = 0d;
            double dTotalhj = 0d;
            bool blHave = false;

            XmlNodeList xmlndlb;
            // Same search as in CheckQtxm: the first child named strtableen, or the last child if
            // none matches.
            xmlndlb = xmlndgcxx.ChildNodes;
            XmlNode xmlnd = xmlndlb.Item(0);
            for (int i = 0, loopTo = xmlndlb.Count - 1; i <= loopTo; i++)
            {
                xmlnd = xmlndlb.Item(i);
                if (xmlnd.LocalName == strtableen)
                    break;
            }

            // If the table is missing or empty, dTotalhj stays 0, so any stated dval above 0.001
            // is reported as a mismatch.
            if (xmlnd.LocalName == strtableen & xmlnd.HasChildNodes)
            {
                xmlndlb = xmlnd.ChildNodes;
                xmlnd = xmlndlb.Item(0);
                // The layout is chosen from the first child's lowercased name. If "bt" occurs
                // after position 0, the table is treated as headings holding detail rows. For
                // example, a first child named "abbt" gives index 2, which selects the nested sum.
                // A name that starts with "bt", or lacks it, selects the flat sum.
                strtemp = xmlnd.LocalName.Trim().ToLower();
                if (strtemp.IndexOf("bt", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    // Nested layout: only the detail rows inside each heading are summed.
                    // Attributes on the heading elements themselves are not counted.
                    for (int i = 0, loopTo1 = xmlndlb.Count - 1; i <= loopTo1; i++)
                    {
                        xmlnd = xmlndlb.Item(i);
                        XmlNodeList xmlndlb1;
                        if (xmlnd.HasChildNodes)
                        {
                            XmlNode xmlndinfmx;
                            xmlndlb1 = xmlnd.ChildNodes;
                            for (int j = 0, loopTo2 = xmlndlb1.Count - 1; j <= loopTo2; j++)
                            {
                                xmlndinfmx = xmlndlb1.Item(j);
                                if (xmlndinfmx.Attributes.GetNamedItem(stritem) != null)
                                {
                                    dval0 = 0d;
                                    strtemp = xmlndinfmx.Attributes.GetNamedItem(stritem).Value.Trim();
                                    dval0 = StrToDouble(strtemp);
                                    dTotalhj = dTotalhj + dval0;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Flat layout: stritem is summed directly from each child. Unlike the nested
                    // branch, the value is passed to StrToDouble without trimming.
                    for (int i = 0, loopTo3 = xmlndlb.Count - 1; i <= loopTo3; i++)
                    {
                        xmlnd = xmlndlb.Item(i);
                        if (xmlnd.Attributes.GetNamedItem(stritem) != null)
                        {
                            strtemp = xmlnd.Attributes.GetNamedItem(stritem).Value;
                            dval0 = StrToDouble(strtemp);
                            dTotalhj = dTotalhj + dval0;
                        }
                    }
                }
            }

            // The tolerance here is a fixed 0.001 and not the ddif field. For example, dval 2000
            // against a detail sum of 1999.99 differs by 0.01 and is reported.
            if (Math.Abs(dTotalhj - dval) > 0.001d)
            {
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                // Column 1 carries the other-items row's Xh, so each finding can be traced back to
                // its source row. The text is set to black, unlike the blue headings.
                axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, strNo);
                axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strtablecn);
                axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval.ToString());
                axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dTotalhj.ToString());
                axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                irowNo = irowNo + 1;
                blHave = true;
            }

            return blHave;
        }

        /// <summary>
        /// Checks the measures table against the summary amount dje and the summary provisional
        /// estimate dzgj. The Csxm1 and Csxm2 groups are checked heading by heading. Their amounts
        /// are added into dval and dzj, which are then compared with dje and dzgj. Each group's own
        /// heading is kept only if that group reported something.
        /// </summary>
        private void CheckCsxm(XmlNode xmlndgcxx, string strtablename, double dje, double dzgj, int isheet)
        {
            XmlNode xmlndqd;
            XmlNodeList xmlndlb;
            XmlNode xmlndinfmx;
            XmlNodeList xmlndlb2;
            double dval = 0d;
            double dhj = 0d;
            double dval0 = 0d;
            double dTotalhj = 0d;
            double dval1 = 0d;
            double dval2 = 0d;
            double dval3 = 0d;
            double dzj = 0d;
            string strXh = "";
            string strmc = "";
            string strval = "";

            // The search looks for a child named "Csxm". The following test compares that node
            // with strtablename, so all checks run only when the two names agree and the node has
            // children.
            xmlndlb = xmlndgcxx.ChildNodes;
            xmlndqd = xmlndlb.Item(0);
            for (int i = 0, loopTo = xmlndlb.Count - 1; i <= loopTo; i++)
            {
                xmlndqd = xmlndlb.Item(i);
                if (xmlndqd.LocalName == "Csxm")
                    break;
            }

            if (xmlndqd.LocalName == strtablename & xmlndqd.HasChildNodes)
            {
                // Unlike CheckQtxm, the section heading is written only inside a branch. If the
                // node matches strtablename but has no children, the else branch writes its own
                // copy.
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
                axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "措施项目清单与计价表");
                axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
                irowNo = irowNo + 1;
                int irow = axcelljs.GetRows(isheet) - 1;
                bool blHave = false;

                xmlndlb = xmlndqd.ChildNodes;
                xmlndqd = xmlndlb.Item(0);
                for (int i = 0, loopTo1 = xmlndlb.Count - 1; i <= loopTo1; i++)
                {
                    xmlndqd = xmlndlb.Item(i);
                    // dval and dzj are the running totals compared with dje and dzgj after the
                    // loop. dzj is only ever added to.
                    if (xmlndqd.LocalName == "Csxm1" & xmlndqd.HasChildNodes)
                    {
                        bool blHavem = false;
                        // Each group writes its own heading. A group with no findings removes that
                        // heading again.
                        axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                        axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
                        axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "措施项目清单与计价表(一)");
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
                        irowNo = irowNo + 1;

                        // dval is set back to 0 at the start of each Csxm1 group.
                        dval = 0d;
                        XmlNodeList xmlndlb1;
                        xmlndlb1 = xmlndqd.ChildNodes;
                        XmlNode xmlndmx = xmlndlb1.Item(0);
                        dTotalhj = 0.0d;
                        for (int j = 0, loopTo2 = xmlndlb1.Count - 1; j <= loopTo2; j++)
                        {
                            xmlndmx = xmlndlb1.Item(j);
                            // A Csxm1Bt heading is checked against its own children. Xmlb 0 and 1
                            // rows sum into dval0, and the Xmlb 1 amount is also kept as dval3.
                            // Rows coded 1.1, 1.2 and 1.3 sum into dTotalhj.
                            if (xmlndmx.LocalName == "Csxm1Bt" & xmlndmx.HasChildNodes)
                            {
                                dval0 = 0.0d;
                                dval3 = 0.0d;
                                dTotalhj = 0.0d;
                                dval1 = 0.0d;
                                strXh = "";
                                strmc = "";
                                strval = "";
                                if (xmlndmx.Attributes.GetNamedItem("Xh") != null)
                                    strXh = xmlndmx.Attributes.GetNamedItem("Xh").Value;
                                if (xmlndmx.Attributes.GetNamedItem("Mc") != null)
                                    strmc = xmlndmx.Attributes.GetNamedItem("Mc").Value;
                                // A heading without Je adds nothing to dval and is compared as 0
                                // against its detail sum.
                                if (xmlndmx.Attributes.GetNamedItem("Je") != null)
                                {
                                    strval = xmlndmx.Attributes.GetNamedItem("Je").Value;
                                    dval1 = StrToDouble(strval);
                                    dval = dval + dval1; // 此处改变了标题金额
                                }

                                xmlndlb2 = xmlndmx.ChildNodes;
                                xmlndinfmx = xmlndlb2.Item(0);
                                for (int k = 0, loopTo3 = xmlndlb2.Count - 1; k <= loopTo3; k++)
                                {
                                    xmlndinfmx = xmlndlb2.Item(k);
                                    // Every child must carry Xmlb. A row without Je counts as 0.
                                    strval = xmlndinfmx.Attributes.GetNamedItem("Xmlb").Value;
                                    // Rows with any other Xmlb code are ignored for both sums.
                                    if (strval == "1" | strval == "0")
                                    {
                                        dval2 = 0.0d;
                                        if (xmlndinfmx.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Je").Value;
                                            dval2 = StrToDouble(strval);
                                        }

                                        // If more than one row is coded 1, dval3 holds the last
                                        // one's Je.
                                        if (xmlndinfmx.Attributes.GetNamedItem("Xmlb").Value == "1")
                                            dval3 = dval2;
                                        dval0 = dval0 + dval2; // 此处改变了清单中之和
                                    }
                                    else if (strval == "1.1" | strval == "1.2" | strval == "1.3")
                                    {
                                        // A 1.x row without Je simply contributes nothing to
                                        // dTotalhj.
                                        if (xmlndinfmx.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Je").Value;
                                            dval2 = StrToDouble(strval);
                                            dTotalhj = dTotalhj + dval2; // 此处改变了安全施工费之和
                                        }
                                    }
                                }

                                // Example: a code 1 row of 300 with 1.1–1.3 rows of 100, 120 and
                                // 70 gives dTotalhj = 290. That differs by 10, so the safety total
                                // row is written.
                                if (Math.Abs(dval3 - dTotalhj) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "现场安全施工合计");
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval3.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dTotalhj.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo = irowNo + 1;
                                    blHavem = true;
                                }
                                else if (Math.Abs(dval1 - dval0) > ddif)
                                {
                                    // Because this is an else-if, the heading-versus-detail
                                    // comparison is reported only when the safety total already
                                    // matched. At most one row is written per heading.
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, strXh);
                                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strmc + "：标题金额≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval1.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dval0.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo = irowNo + 1;
                                    blHavem = true;
                                }
                            }
                            else if (xmlndmx.LocalName == "Csxm1Mx")
                            {
                                // A Csxm1Mx child means the group has no headings. The whole
                                // sibling list is scanned once from the parent, with the same Xmlb
                                // 0/1 and 1.x rules, and dval is rebuilt from the Je of the 0/1
                                // rows.
                                dval0 = 0.0d;
                                dval3 = 0.0d;
                                dTotalhj = 0.0d;
                                dval = 0.0d;
                                strXh = "";
                                strmc = "";
                                strval = "";
                                // The sibling list includes the Csxm1Mx node itself, so every
                                // child of the group is read. Every child must carry Xmlb.
                                xmlndlb2 = xmlndmx.ParentNode.ChildNodes;
                                for (int k = 0, loopTo4 = xmlndlb2.Count - 1; k <= loopTo4; k++)
                                {
                                    xmlndinfmx = xmlndlb2.Item(k);
                                    strval = xmlndinfmx.Attributes.GetNamedItem("Xmlb").Value;
                                    if (strval == "1" | strval == "0")
                                    {
                                        dval2 = 0.0d;
                                        if (xmlndinfmx.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Je").Value;
                                            dval2 = StrToDouble(strval);
                                            dval = dval + dval2; // 此处改变了标题金额
                                        }

                                        if (xmlndinfmx.Attributes.GetNamedItem("Xmlb").Value == "1")
                                            dval3 = dval2;
                                        dval0 = dval0 + dval2; // 此处找到了清单之和及安全施工合计
                                    }
                                    else if (strval == "1.1" | strval == "1.2" | strval == "1.3")
                                    {
                                        if (xmlndinfmx.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Je").Value;
                                            dval2 = StrToDouble(strval);
                                            dTotalhj = dTotalhj + dval2; // 此处改变了安全施工费之和
                                        }
                                    }
                                }

                                // 检查安全施工合计
                                if (Math.Abs(dval3 - dTotalhj) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "现场安全施工合计");
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval3.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dTotalhj.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo = irowNo + 1;
                                    blHavem = true;
                                }

                                // The scan above already covered every sibling, so the loop stops
                                // here to avoid repeating it for each later Csxm1Mx.
                                break;
                            }
                        }

                        // With no finding, the group heading is still the last row, so deleting
                        // row GetRows - 1 removes exactly that heading.
                        if (!blHavem)
                        {
                            axcelljs.DeleteRow(axcelljs.GetRows(isheet) - 1, 1, isheet);
                            irowNo = irowNo - 1;
                        }

                        if (blHavem)
                            blHave = true;
                    }
                    else if (xmlndqd.LocalName == "Csxm2" & xmlndqd.HasChildNodes)
                    {
                        // A Csxm2 group is checked the same way but with two sums: Zhhj of detail
                        // rows against the heading's Je, and Zgj against the heading's Zgj.
                        axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                        bool blHavem = false;
                        axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
                        axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "措施项目清单与计价表(二)");
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
                        irowNo = irowNo + 1;

                        XmlNodeList xmlndlb1;
                        xmlndlb1 = xmlndqd.ChildNodes;
                        XmlNode xmlndmx = xmlndlb1.Item(0);
                        for (int j = 0, loopTo5 = xmlndlb1.Count - 1; j <= loopTo5; j++)
                        {
                            xmlndmx = xmlndlb1.Item(j);
                            // Each heading's Je is added to dval and its Zgj to dzj before its own
                            // children are summed.
                            if (xmlndmx.LocalName == "Csxm2Bt")
                            {
                                dval0 = 0.0d;
                                dhj = 0.0d;
                                dval1 = 0.0d;
                                dval3 = 0.0d;
                                if (xmlndmx.Attributes.GetNamedItem("Xh") != null)
                                    strXh = xmlndmx.Attributes.GetNamedItem("Xh").Value;
                                if (xmlndmx.Attributes.GetNamedItem("Mc") != null)
                                    strmc = xmlndmx.Attributes.GetNamedItem("Mc").Value;
                                if (xmlndmx.Attributes.GetNamedItem("Je") != null)
                                {
                                    strval = xmlndmx.Attributes.GetNamedItem("Je").Value;
                                    dval1 = StrToDouble(strval);
                                    dval = dval + dval1; // 此处改变了标题金额
                                }

                                // A heading without Zgj leaves dval3 at 0, so any detail Zgj sum
                                // above ddif is reported.
                                if (xmlndmx.Attributes.GetNamedItem("Zgj") != null)
                                {
                                    strval = xmlndmx.Attributes.GetNamedItem("Zgj").Value;
                                    dval3 = StrToDouble(strval);
                                    dzj = dzj + dval3; // 此处改变了标题金额
                                }

                                dTotalhj = 0.0d;
                                dhj = 0.0d;
                                // A heading with no children keeps both sums at 0 and is compared
                                // on that basis.
                                if (xmlndmx.HasChildNodes)
                                {
                                    xmlndlb2 = xmlndmx.ChildNodes;
                                    xmlndinfmx = xmlndlb2.Item(0);
                                    for (int k = 0, loopTo6 = xmlndlb2.Count - 1; k <= loopTo6; k++)
                                    {
                                        xmlndinfmx = xmlndlb2.Item(k);
                                        // The presence of Xh decides whether the row's Zhhj is
                                        // read, and the presence of Mc decides whether its Zgj is
                                        // read.
                                        if (xmlndinfmx.Attributes.GetNamedItem("Xh") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Zhhj").Value;
                                            dval2 = StrToDouble(strval);
                                            dTotalhj = dTotalhj + dval2; // 此处改变了清单中之和
                                        }

                                        if (xmlndinfmx.Attributes.GetNamedItem("Mc") != null)
                                        {
                                            strval = xmlndinfmx.Attributes.GetNamedItem("Zgj").Value;
                                            dval2 = StrToDouble(strval);
                                            dhj = dhj + dval2; // 此处改变了清单中之和
                                        }
                                    }
                                }

                                // The two comparisons are independent, so one heading can produce
                                // both an amount row and a provisional-estimate row.
                                if (Math.Abs(dval1 - dTotalhj) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, strXh);
                                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strmc + "：标题金额≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval1.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dTotalhj.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo = irowNo + 1;
                                    blHavem = true;
                                }

                                // Example: heading Zgj 500 against detail Zgj values of 200 and
                                // 250 gives dhj = 450. The difference of 50 produces the "heading
                                // provisional estimate ≠ detail sum" row.
                                if (Math.Abs(dval3 - dhj) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, strXh);
                                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strmc + "：标题暂估价≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dval3.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dhj.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo = irowNo + 1;
                                    blHavem = true;
                                }
                            }
                            else if (xmlndmx.LocalName == "Csxm2Mx")
                            {
                                // In the flat Csxm2Mx layout, Zhhj and Zgj of all siblings go
                                // straight into dval and dzj. No per-row comparison is made, so
                                // only the totals check after the loop can report anything.
                                dval0 = 0.0d;
                                dhj = 0.0d;
                                xmlndlb2 = xmlndmx.ParentNode.ChildNodes;
                                for (int k = 0, loopTo7 = xmlndlb2.Count - 1; k <= loopTo7; k++)
                                {
                                    xmlndinfmx = xmlndlb2.Item(k);
                                    if (xmlndinfmx.Attributes.GetNamedItem("Xh") != null)
                                    {
                                        strval = xmlndinfmx.Attributes.GetNamedItem("Zhhj").Value;
                                        dval2 = StrToDouble(strval);
                                        dval = dval + dval2; // 此处改变了标题金额
                                    }

                                    if (xmlndinfmx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        strval = xmlndinfmx.Attributes.GetNamedItem("Zgj").Value;
                                        dval2 = StrToDouble(strval);
                                        dzj = dzj + dval2; // 此处改变了标题金额
                                    }
                                }

                                // As with Csxm1Mx, one pass over the parent's children covers the
                                // group, so the loop stops here.
                                break;
                            }
                        }

                        // An empty Csxm2 group heading is the last row and is deleted. Otherwise
                        // the section is marked as having findings.
                        if (!blHavem)
                        {
                            axcelljs.DeleteRow(axcelljs.GetRows(isheet) - 1, 1, isheet);
                            irowNo = irowNo - 1;
                        }
                        else
                            blHave = true;
                    }
                }

                // 检查总金额
                if (Math.Abs(dje - dval) > ddif)
                {
                    // The summary rows are inserted at the irowNo position, not appended at
                    // GetRows, and irowNo is advanced past each one.
                    axcelljs.InsertRow(irowNo, 1, isheet);
                    axcelljs.S(2, irowNo, isheet, "单位工程费汇总表(措施项目金额)");
                    axcelljs.S(3, irowNo, isheet, dje.ToString());
                    axcelljs.S(4, irowNo, isheet, dval.ToString());
                    irowNo = irowNo + 1;
                    blHave = true;
                }

                // The provisional-estimate total dzj gathered from both Bt and Mx layouts is
                // compared with dzgj using the ddif tolerance.
                if (Math.Abs(dzgj - dzj) > ddif)
                {
                    axcelljs.InsertRow(irowNo, 1, isheet);
                    axcelljs.S(2, irowNo, isheet, "单位工程费汇总表(措施项目暂估价)");
                    axcelljs.S(3, irowNo, isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, isheet, dzj.ToString());
                    irowNo = irowNo + 1;
                    blHave = true;
                }

                // The section heading is removed only if no group and neither total reported
                // anything.
                if (!blHave)
                {
                    axcelljs.DeleteRow(irow, 1, isheet);
                    irowNo = irowNo - 1;
                }
            }
            else if (!xmlndqd.HasChildNodes)
            {
                // The searched node has no children, so the recomputed amount and estimate are
                // both taken as 0.
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
                axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "措施项目清单与计价表");
                axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue), 1));
                irowNo = irowNo + 1;
                int irow = axcelljs.GetRows(isheet) - 1;
                bool blHave = false;

                // Only summary values larger than 0.001 in magnitude are reported against "0".
                // With both at zero the heading is deleted again.
                if (Math.Abs(dje) > 0.001d)
                {
                    axcelljs.InsertRow(irowNo, 1, isheet);
                    axcelljs.S(2, irowNo, isheet, "单位工程费汇总表(措施项目金额)");
                    axcelljs.S(3, irowNo, isheet, dje.ToString());
                    axcelljs.S(4, irowNo, isheet, "0");
                    irowNo = irowNo + 1;
                    blHave = true;
                }

                if (Math.Abs(dzgj) > 0.001d)
                {
                    axcelljs.InsertRow(irowNo, 1, isheet);
                    axcelljs.S(2, irowNo, isheet, "单位工程费汇总表(措施项目暂估价)");
                    axcelljs.S(3, irowNo, isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, isheet, "0");
                    irowNo = irowNo + 1;
                    blHave = true;
                }

                if (!blHave)
                {
                    axcelljs.DeleteRow(irow, 1, isheet);
                    irowNo = irowNo - 1;
                }
            }
        }
        #endregion
    }
}
