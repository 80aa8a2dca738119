/*
 * Cross-checks the amounts in a parsed XML file and writes each difference as a row on sheet
 * isheet of the axcelljs grid control. CheckCsxm covers the Csxm section and CheckQdxm the section
 * named by strtablename. Each method sums attributes such as Je, Zhhj and Zgj over the detail
 * items and compares headings with their items. It also compares the section sums with the dje and
 * dzgj figures passed in, and reports a difference when it exceeds the ddif field. Each method
 * writes a blue section title and removes it again when no row followed it. Both methods keep the
 * shared irowNo field in step with the rows they insert and delete.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.OleDb;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using iTextSharp.text;
using iTextSharp.text.pdf;
using icu.system;
using icu.service;
using AxCELL50Lib;
using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends the Csxm check results to sheet isheet, with dje and dzgj as the section totals
        /// to test against. Results exist only as rows in axcelljs and as the change in irowNo;
        /// nothing is returned. If the section node is empty but dje or dzgj is nonzero, those
        /// figures are reported against 0.
        /// </summary>
        private void CheckCsxm(System.Xml.XmlNode xmlndgcxx, string strtablename, double dje, double dzgj, int isheet)
        {
            XmlNode xmlnd;
            XmlNodeList xmlndlst;
            XmlNode xmlnd1;
            XmlNodeList xmlndlst1;
            XmlNode xmlnd2;
            XmlNodeList xmlndlst2;
            // dtotaljesum gathers the section's Je total, which is compared with dje at the end.
            // dbt2sum gathers the Zgj total, which is compared with dzgj, and it is never reset.
            // The other sums belong to one heading or item and are cleared where that heading
            // starts.
            double dtotaljesum = 0.0;
            double dbt1sum = 0.0;
            double dbt1sum1 = 0.0;
            double dbt1mxsum = 0.0;
            double dbt2sum = 0.0;
            double dbt2mxsum = 0.0;
            double dxmlbsum = 0.0;
            double dhsum = 0.0;
            double dbtje = 0.0;
            double dbtzgj = 0.0;
            string strxh = "";
            string strmc = "";
            string strje = "";
            
            // Stops at the first child named Csxm. When none matches, xmlnd is left at the last
            // child. When xmlndgcxx has no children, xmlndlst[0] gives null and the test below
            // dereferences it, so the caller must pass a node with at least one child.
            xmlndlst = xmlndgcxx.ChildNodes;
            xmlnd = xmlndlst[0];
            for (int i = 0; i < xmlndlst.Count; i++)
            {
                xmlnd = xmlndlst[i];
                if (xmlnd.LocalName == "Csxm")
                {
                    break;
                }

            }

            // The search above looks for Csxm, but this test uses strtablename, so the full check
            // runs only when both name the same node and it has children. A childless node takes
            // the else branch. A node with children under another name writes nothing.
            if (xmlnd.LocalName == strtablename && xmlnd.HasChildNodes)
            {
                // Rows are appended by inserting at GetRows and then addressing the new last row
                // as GetRows - 1. Every title and heading-level row below uses this pattern.
                axcelljs.InsertRow(axcelljs.GetRows((short)isheet) , 1, (short)isheet);
                axcelljs.MergeCells(1, axcelljs.GetRows((short)isheet) - 1, 4, axcelljs.GetRows((short)isheet) - 1);
                axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "措施项目清单与计价表");
                axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Blue), 1));
                // Each InsertRow in both methods is followed by irowNo++, and each DeleteRow by
                // irowNo--, so irowNo tracks the rows these methods leave on the sheet.
                irowNo++;
                // Row index of the section title just inserted. The final removal below deletes this
                // row, so the title is removed only when no mismatch row was written under it.
                int irowsavestrat = axcelljs.GetRows((short)isheet) - 1;
                // Becomes true once any Csxm1 or Csxm2 block keeps its rows or a total check
                // fails, and decides whether the section title survives.
                bool bisneedsavecsxm = false;
                xmlndlst = xmlnd.ChildNodes;
                xmlnd = xmlndlst[0];
                for (int i = 0; i < xmlndlst.Count; i++)
                {
                    xmlnd = xmlndlst[i];
                    // A Csxm1 block holds either Csxm1Bt headings, each with items, or Csxm1Mx
                    // items directly. bisfax records whether this block wrote a row, so its
                    // sub-title can be dropped otherwise.
                    if (xmlnd.LocalName == "Csxm1" && xmlnd.HasChildNodes)
                    {
                        bool bisfax = false;

                        axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                        axcelljs.MergeCells(1, axcelljs.GetRows((short)isheet) - 1, 4, axcelljs.GetRows((short)isheet) - 1);
                        axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "措施项目清单与计价表(一)");
                        int irowsavesub = axcelljs.GetRows((short)isheet) - 1;
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Blue), 1));
                        irowNo++;
                        // The Je total restarts at each Csxm1 block and so drops anything added by
                        // earlier blocks. With a single Csxm1 placed before Csxm2, the final total
                        // covers both, because Csxm2 does not reset it.
                        dtotaljesum = 0.0;
                        xmlndlst1 = xmlnd.ChildNodes;
                        xmlnd1 = xmlndlst1[0];
                        dbt1mxsum = 0.0;
                        for (int a = 0; a < xmlndlst1.Count; a++)
                        {
                            
                            xmlnd1 = xmlndlst1[a];
                            if (xmlnd1.LocalName == "Csxm1Bt" && xmlnd1.HasChildNodes)
                            {
                                // Each heading starts with fresh sums. Its own Je goes both into
                                // dbtje for the heading check and into the section total.
                                dbt1sum1 = 0.0;
                                dhsum = 0.0;
                                dbt1mxsum = 0.0;
                                dbtje = 0.0;
                                strxh = "";
                                strmc = "";
                                strje = "";

                                if (xmlnd1.Attributes.GetNamedItem("Xh") != null)
                                {
                                    strxh = xmlnd1.Attributes.GetNamedItem("Xh").Value;
                                }
                                if (xmlnd1.Attributes.GetNamedItem("Mc") != null)
                                {
                                    strmc = xmlnd1.Attributes.GetNamedItem("Mc").Value;
                                }
                                if (xmlnd1.Attributes.GetNamedItem("Je") != null)
                                {
                                    strje = xmlnd1.Attributes.GetNamedItem("Je").Value;
                                    dbtje = StrToDouble(strje);

                                    dtotaljesum += dbtje;
                                }
                                
                                xmlndlst2 = xmlnd1.ChildNodes;
                                xmlnd2 = xmlndlst2[0];
                                // Every item must carry Xmlb, because it is read without a null
                                // check. Items with Xmlb 0 or 1 add their Je into dbt1sum1, and a
                                // 1 item's Je is also kept in dhsum (the last such item wins).
                                // Items with Xmlb 1.1 to 1.3 add into dbt1mxsum, and any other
                                // Xmlb value is ignored.
                                for (int s = 0; s < xmlndlst2.Count; s++)
                                {
                                    xmlnd2 = xmlndlst2[s];
                                    strje = xmlnd2.Attributes.GetNamedItem("Xmlb").Value;
                                    if (strje == "1" || strje == "0")
                                    {
                                        dxmlbsum = 0.0;
                                        if (xmlnd2.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Je").Value;
                                            dxmlbsum = StrToDouble(strje);
                                        }
                                        if (xmlnd2.Attributes.GetNamedItem("Xmlb").Value == "1")
                                        {
                                            dhsum = dxmlbsum;
                                        }
                                        dbt1sum1 += dxmlbsum;
                                    }
                                    else if (strje == "1.1" || strje == "1.2" || strje == "1.3")
                                    {
                                        // As in the "0"/"1" branch, an item without Je counts as 0.
                                        if (xmlnd2.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Je").Value;
                                            dxmlbsum = StrToDouble(strje);
                                            dbt1mxsum += dxmlbsum;
                                        }
                                    }
                                }
                                // At most one of two rows is written. First, the Xmlb 1 item must
                                // equal the 1.x items; only when it does is the heading Je
                                // compared with the 0/1 items. Example: Je 100 with items 1:30,
                                // 0:70, 1.1:10 and 1.2:15 gives dhsum 30 and dbt1mxsum 25. With
                                // ddif below 5, the 30 vs 25 row is written and the 100 vs 100
                                // check is skipped.
                                if (Math.Abs(dhsum - dbt1mxsum) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                    // This row leaves column 1 empty, puts the Xmlb 1 amount in
                                    // column 3 and puts the 1.x sum in column 4.
                                    axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "现场安全施工合计");
                                    axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dhsum.ToString());
                                    axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt1mxsum.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo++;
                                    bisfax = true;
                                }
                                else if (Math.Abs(dbtje - dbt1sum1) > ddif)
                                {
                                    // Mismatch row layout: Xh in column 1, Mc plus the message
                                    // "heading amount ≠ sum of list details" in column 2, the
                                    // heading's declared value in column 3 and the summed items in
                                    // column 4.
                                    axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                    axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strxh);
                                    axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strmc + "：标题金额≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbtje.ToString());
                                    axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt1sum1.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo++;
                                    bisfax = true;
                                }
                            }
                            else if (xmlnd1.LocalName == "Csxm1Mx")
                            {
                                // Items directly under Csxm1 have no heading, so only the Xmlb 1
                                // against 1.1–1.3 check applies. Restarting dtotaljesum here drops
                                // any Csxm1Bt amounts added earlier in the same block. The section
                                // total then takes the Je of the 0/1 items instead.
                                dbt1sum1 = 0.0;
                                dhsum = 0.0;
                                dbt1mxsum = 0.0;

                                dtotaljesum = 0.0;

                                strxh = "";
                                strmc = "";
                                strje = "";

                                // The parent's children include this node and any other siblings.
                                // Each of them must also carry Xmlb, or the read below fails.
                                xmlndlst2 = xmlnd1.ParentNode.ChildNodes;
                                for (int s = 0; s < xmlndlst2.Count; s++)
                                {
                                    xmlnd2 = xmlndlst2[s];
                                    strje = xmlnd2.Attributes.GetNamedItem("Xmlb").Value;

                                    if (strje == "1" || strje == "0")
                                    {
                                        dxmlbsum = 0.0;
                                        if (xmlnd2.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Je").Value;
                                            dxmlbsum = StrToDouble(strje);

                                            dtotaljesum += dxmlbsum;
                                        }
                                        if (xmlnd2.Attributes.GetNamedItem("Xmlb").Value == "1")
                                        {
                                            dhsum = dxmlbsum;
                                        }
                                        dbt1sum1 += dxmlbsum;
                                    }
                                    else if (strje == "1.1" || strje == "1.2" || strje == "1.3")
                                    {
                                        if (xmlnd2.Attributes.GetNamedItem("Je") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Je").Value;
                                            dxmlbsum = StrToDouble(strje);

                                            dbt1mxsum += dxmlbsum;
                                        }
                                    }
                                }
                                if (Math.Abs(dhsum - dbt1mxsum) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                    axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "现场安全施工合计");
                                    axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dhsum.ToString());
                                    axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt1mxsum.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo++;
                                    bisfax = true;
                                }
                                // One pass over the parent's children covers every detail
                                // sibling, so the loop stops at the first detail node.
                                break;
                            }
                        }
                        if (!bisfax)
                        {
                            // This deletes the "(一)" title row added above.
                            axcelljs.DeleteRow(irowsavesub, 1, (short)isheet);
                            irowNo--;
                        }
                        if (bisfax)
                        {
                            bisneedsavecsxm = true;
                        }
                                
                    }
                    else if (xmlnd.LocalName == "Csxm2" && xmlnd.HasChildNodes)
                    {
                        
                        // Unlike Csxm1, this block does not reset the section Je total, so its
                        // amounts add to what the earlier blocks left.
                        axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);

                        bool bisfax = false;
                        axcelljs.MergeCells(1, axcelljs.GetRows((short)isheet) - 1, 4, axcelljs.GetRows((short)isheet) - 1);
                        axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "措施项目清单与计价表(二)");
                        int irowsavesub = axcelljs.GetRows((short)isheet) - 1;
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Blue), 1));
                        irowNo++;
                        xmlndlst1 = xmlnd.ChildNodes;
                        xmlnd1 = xmlndlst1[0];
                        for (int i1 = 0; i1 < xmlndlst1.Count; i1++)
                        {
                            xmlnd1 = xmlndlst1[i1];
                            
                            // Csxm2Bt headings are read even when they have no children. strxh,
                            // strmc, dbtje and dbtzgj are not cleared per heading. A heading
                            // lacking Xh, Mc, Je or Zgj therefore reuses the value left by the
                            // previous heading, or by Csxm1, in its rows and checks.
                            if (xmlnd1.LocalName == "Csxm2Bt")
                            {
                                dbt1sum = 0.0;
                                dbt2mxsum = 0.0;
                                if (xmlnd1.Attributes.GetNamedItem("Xh") != null)
                                {
                                    strxh = xmlnd1.Attributes.GetNamedItem("Xh").Value;
                                }
                                if (xmlnd1.Attributes.GetNamedItem("Mc") != null)
                                {
                                    strmc = xmlnd1.Attributes.GetNamedItem("Mc").Value;
                                }
                                if (xmlnd1.Attributes.GetNamedItem("Je") != null)
                                {
                                    strje = xmlnd1.Attributes.GetNamedItem("Je").Value;
                                    dbtje = StrToDouble(strje);

                                    dtotaljesum += dbtje;
                                }
                                if (xmlnd1.Attributes.GetNamedItem("Zgj") != null)
                                {
                                    strje = xmlnd1.Attributes.GetNamedItem("Zgj").Value;
                                    dbtzgj = StrToDouble(strje);
                                    // This is the only place a heading's Zgj enters dbt2sum.
                                    // Because dbt2sum is never reset, it spans every Csxm2 block.
                                    dbt2sum += dbtzgj;
                                }
                                dbt1sum = 0.0;
                                dbt2mxsum = 0.0;
                                if (xmlnd1.HasChildNodes)
                                {
                                    xmlndlst2 = xmlnd1.ChildNodes;
                                    xmlnd2 = xmlndlst2[0];
                                    // Items are told apart by attributes, not names. An item with
                                    // Xh must also have Zhhj, which is summed into dbt1sum. An
                                    // item with Mc must also have Zgj, which is summed into
                                    // dbt2mxsum. An item with neither attribute adds nothing.
                                    for (int s = 0; s < xmlndlst2.Count; s++)
                                    {
                                        xmlnd2 = xmlndlst2[s];
                                        if (xmlnd2.Attributes.GetNamedItem("Xh") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Zhhj").Value;
                                            dxmlbsum = StrToDouble(strje);
                                            dbt1sum += dxmlbsum;
                                        }
                                        if (xmlnd2.Attributes.GetNamedItem("Mc") != null)
                                        {
                                            strje = xmlnd2.Attributes.GetNamedItem("Zgj").Value;
                                            dxmlbsum = StrToDouble(strje);
                                            dbt2mxsum += dxmlbsum;
                                        }
                                    }
                                }
                                // The Je and Zgj checks are independent, so one heading can
                                // produce two rows. Example: Je 500 with items Zhhj 200 and 250
                                // gives 500 vs 450, which is written when ddif is below 50.
                                if (Math.Abs(dbtje - dbt1sum) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                    axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strxh);
                                    axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strmc + "：标题金额≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbtje.ToString());
                                    axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt1sum.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo++;
                                    bisfax = true;
                                }

                                if (Math.Abs(dbtzgj - dbt2mxsum) > ddif)
                                {
                                    axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                    axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strxh);
                                    axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strmc + "：标题暂估价≠清单明细之和");
                                    axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbtzgj.ToString());
                                    axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt2mxsum.ToString());
                                    axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                    irowNo++;
                                    bisfax = true;
                                }
                            }
                            else if (xmlnd1.LocalName == "Csxm2Mx")
                            {
                                // Items directly under Csxm2 have no heading to compare against.
                                // Their Zhhj goes straight into the section Je total and their Zgj
                                // into dbt2sum, under the same attribute rules as heading items.
                                // One pass over the parent covers every sibling, hence the break.
                                dbt1sum = 0.0;
                                dbt2mxsum = 0.0;
                                xmlndlst2 = xmlnd1.ParentNode.ChildNodes;
                                for (int sx = 0; sx < xmlndlst2.Count; sx++)
                                {
                                    xmlnd2 = xmlndlst2[sx];
                                    if (xmlnd2.Attributes.GetNamedItem("Xh") != null)
                                    {
                                        strje = xmlnd2.Attributes.GetNamedItem("Zhhj").Value;
                                        dxmlbsum = StrToDouble(strje);
                                        dtotaljesum += dxmlbsum;
                                    }
                                    if (xmlnd2.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        strje = xmlnd2.Attributes.GetNamedItem("Zgj").Value;
                                        dxmlbsum = StrToDouble(strje);
                                        dbt2sum += dxmlbsum;
                                    }
                                }
                                break;
                            }
                        }
                        if (!bisfax)
                        {
                            // As in Csxm1, the row removed is the "(二)" title added above.
                            axcelljs.DeleteRow(irowsavesub, 1, (short)isheet);
                            irowNo--;
                        }
                        else
                        {
                            bisneedsavecsxm = true;
                        }
                    }
                }
                // Section totals are inserted at position irowNo rather than appended. They carry
                // nothing in column 1 and show the passed figure beside the summed one. Either
                // failure keeps the section title.
                if (Math.Abs(dje - dtotaljesum) > ddif)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(措施项目金额)");
                    axcelljs.S(3, irowNo, (short)isheet, dje.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, dtotaljesum.ToString());
                    irowNo++;
                    bisneedsavecsxm = true;
                }
                if (Math.Abs(dzgj - dbt2sum) > ddif)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(措施项目暂估价)");
                    axcelljs.S(3, irowNo, (short)isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, dbt2sum.ToString());
                    irowNo++;
                    bisneedsavecsxm = true;
                }
                
                // The saved index still points at the section title. Sub-titles were appended
                // below it, and any row inserted at irowNo sets bisneedsavecsxm, so no insertion
                // can shift the title before this deletion.
                if (!bisneedsavecsxm)
                {
                    axcelljs.DeleteRow(irowsavestrat, 1, (short)isheet);
                    irowNo--;
                }
            }
            else if (!xmlnd.HasChildNodes)
            {
                axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                axcelljs.MergeCells(1, axcelljs.GetRows((short)isheet) - 1, 4, axcelljs.GetRows((short)isheet) - 1);
                axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "措施项目清单与计价表");
                axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Blue), 1));
                irowNo++;
                int irowsavestrat = axcelljs.GetRows((short)isheet) - 1;
                bool bisfax = false;
                if (Math.Abs(dje) > 0.001)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(措施项目金额)");
                    axcelljs.S(3, irowNo, (short)isheet, dje.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, "0");
                    irowNo++;
                    bisfax = true;
                }
                if (Math.Abs(dzgj) > 0.001)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(措施项目暂估价)");
                    axcelljs.S(3, irowNo, (short)isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, "0");
                    irowNo++;
                    bisfax = true;
                }
                
                if (!bisfax)
                {
                    axcelljs.DeleteRow(irowsavestrat, 1, (short)isheet);
                    irowNo--;
                }
            }
        }
        /// <summary>
        /// Checks the section named strtablename. It compares each QdBt heading's Je and Zgj with
        /// its Qdmx items' Zhhj and Zgj, flags items priced with zero quantity, and compares the
        /// section sums with dje and dzgj. Unlike CheckCsxm, it writes the section title before
        /// searching.
        /// </summary>
        private void CheckQdxm(System.Xml.XmlNode xmlndgcxx, string strtablename, double dje, double dzgj, int isheet)
        {
            XmlNode xmlnd;
            XmlNodeList xmlndlst;
            XmlNode xmlnd1;
            XmlNodeList xmlndlst1;
            XmlNode xmlnd2;
            // dbt1sum and dbt2sum are the section totals compared with dje and dzgj, and dbt1sum1
            // and dbt2sum1 are per heading. ddj and dgcl both hold an item's Sl value.
            double dbt1sum = 0.0;
            double dbt2sum = 0.0;
            double dbt1sum1 = 0.0;
            double dbt2sum1 = 0.0;
            double dbtje = 0.0;
            double dbtzgj = 0.0;

            double ddj = 0.0;
            double dgcl = 0.0;
            double dzhj = 0.0;

            string strxh = "";
            string strmc = "";
            string strje = "";            

            bool bisneedsave = false;

            // The title is written unconditionally, and its row index is saved in irowsavestart
            // for the final cleanup.
            axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows((short)isheet) - 1, 4, axcelljs.GetRows((short)isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "分部分项工程费清单计价表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Blue), 1));
            irowNo++;

            int irowsavestart = axcelljs.GetRows((short)isheet) - 1;

              // Finds the child named strtablename; when none matches, xmlnd is the last child,
              // and an empty xmlndgcxx leaves it null. A fallback node that has children but
              // another name skips both branches, so the title is written and then removed.
              xmlndlst = xmlndgcxx.ChildNodes;
              xmlnd = xmlndlst[0];
              for (int i = 0; i < xmlndlst.Count; i++)
              {
                  xmlnd = xmlndlst[i];
                  if (xmlnd.LocalName == strtablename)
                  {
                      break;
                  }
              }
            if (xmlnd.LocalName == strtablename && xmlnd.HasChildNodes)
            {
                // The first child decides the layout. QdBt makes every child a heading and Qdmx
                // makes every child an item; later children are not checked by name.
                xmlndlst = xmlnd.ChildNodes;
                xmlnd = xmlndlst[0];
                dbt1sum = 0.0;
                dbt2sum = 0.0;
            if (xmlnd.LocalName == "QdBt" && xmlnd.HasChildNodes)
            {
                // Per-heading values are cleared on each pass, so a missing attribute counts as
                // empty or 0. The heading's Je and Zgj also feed the section totals.
                for (int i = 0; i < xmlndlst.Count; i++)
                {
                    xmlnd2 = xmlndlst[i];
                    dbt1sum1 = 0.0;
                    dbt2sum1 = 0.0;
                    
                    strxh = "";
                    strmc = "";
                    strje = "";
                    dbtje = 0.0;
                    dbtzgj = 0.0;
                    if (xmlnd2.Attributes.GetNamedItem("Xh") != null)
                    {
                        strxh = xmlnd2.Attributes.GetNamedItem("Xh").Value;
                    }
                    if (xmlnd2.Attributes.GetNamedItem("Mc") != null)
                    {
                        strmc = xmlnd2.Attributes.GetNamedItem("Mc").Value;
                    }
                    if (xmlnd2.Attributes.GetNamedItem("Je") != null)
                    {
                        strje = xmlnd2.Attributes.GetNamedItem("Je").Value;
                        dbtje = StrToDouble(strje);

                        dbt1sum += dbtje;
                    }
                    if (xmlnd2.Attributes.GetNamedItem("Zgj") != null)
                    {
                        strje = xmlnd2.Attributes.GetNamedItem("Zgj").Value;
                        dbtzgj = StrToDouble(strje);

                        dbt2sum += dbtzgj;
                    }
                    xmlndlst1 = xmlnd2.ChildNodes;
                    xmlnd1 = xmlndlst1[0];
                    // Items are summed only when a heading's first child is Qdmx. Any other
                    // heading keeps sums of 0, so a Je or Zgj beyond ddif on it is reported as a
                    // mismatch.
                    if (xmlnd1 != null && xmlnd1.LocalName == "Qdmx")
                    {
                        for (int i1 = 0; i1 < xmlndlst1.Count; i1++)
                        {
                            xmlnd1 = xmlndlst1[i1];
                            ddj = 0.0;
                            if (xmlnd1.Attributes.GetNamedItem("Sl") != null)
                            {
                                strje = xmlnd1.Attributes.GetNamedItem("Sl").Value.Trim();
                                ddj = StrToDouble(strje);
                            }
                            dzhj = 0.0;
                            if (xmlnd1.Attributes.GetNamedItem("Zhhj") != null)
                            {
                                strje = xmlnd1.Attributes.GetNamedItem("Zhhj").Value.Trim();
                                dzhj = StrToDouble(strje);
                                dbt1sum1 += dzhj;
                            }


                            // An item whose Sl is effectively zero (below 1e-6) but whose Zhhj is
                            // larger than 0.001 gets a row. The row shows its Xh, its Qdbm and the
                            // message that zero-quantity items should not be priced. The item's
                            // amounts still count in the sums.
                            if (Math.Abs(ddj) < 0.000001 && Math.Abs(dzhj) > 0.001)
                            {
                                
                                string xh = "";
                                string bm = "";

                                if (xmlnd1.Attributes.GetNamedItem("Xh") != null)
                                {
                                    xh = xmlnd1.Attributes.GetNamedItem("Xh").Value.Trim();
                                }

                                if (xmlnd1.Attributes.GetNamedItem("Qdbm") != null)
                                {
                                    bm = xmlnd1.Attributes.GetNamedItem("Qdbm").Value.Trim();
                                }
                                axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                                axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, xh);
                                axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, bm);
                                axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "工程量为0的清单不应组价");
                                {
                                    if (axcelljs.GetColBestWidth(axcelljs.GetRows((short)isheet) - 1) > axcelljs.GetColWidth(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet))
                                    {
                                        axcelljs.SetColWidth(1, axcelljs.GetColBestWidth(axcelljs.GetRows((short)isheet) - 1), axcelljs.GetRows((short)isheet) - 1, (short)isheet);
                                    }
                                }
                                axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                                irowNo++;
                                bisneedsave = true;
                            }
                            if (xmlnd1.Attributes.GetNamedItem("Zgj") != null)
                            {
                                strje = xmlnd1.Attributes.GetNamedItem("Zgj").Value;
                                dzhj = StrToDouble(strje);
                                dbt2sum1 += dzhj;
                            }
                        }
                    }
                    // Both heading checks run for every heading, with or without items, and each
                    // can add one row.
                    if (Math.Abs(dbtje - dbt1sum1) > ddif)
                    {
                        
                        axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                        axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strxh);
                        axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strmc + "：标题金额≠清单明细之和");
                        axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbtje.ToString());
                        axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt1sum1.ToString());
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                        irowNo++;
                        bisneedsave = true;
                    }

                    if (Math.Abs(dbtzgj - dbt2sum1) > ddif)
                    {
                        
                        axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                        axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strxh);
                        axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, strmc + "：标题暂估价≠清单明细之和");
                        axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbtzgj.ToString());
                        axcelljs.S(4, axcelljs.GetRows((short)isheet) - 1, (short)isheet, dbt2sum1.ToString());
                        axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                        irowNo++;
                        bisneedsave = true;
                    }
                }
             }
                else if (xmlnd.LocalName == "Qdmx")
                {
                    for (int i = 0; i < xmlndlst.Count; i++)
                    {
                        xmlnd1 = xmlndlst[i];
                        dgcl = 0.0;
                        if (xmlnd1.Attributes.GetNamedItem("Sl") != null)
                        {
                            strje = xmlnd1.Attributes.GetNamedItem("Sl").Value.Trim();
                            if (strje != "")
                            {
                                dgcl = StrToDouble(strje);
                            }
                        }
                        dzhj = 0.0;
                        if (xmlnd1.Attributes.GetNamedItem("Zhhj") != null)
                        {
                            strje = xmlnd1.Attributes.GetNamedItem("Zhhj").Value.Trim();
                            dzhj = StrToDouble(strje);
                            dbt1sum += dzhj;
                        }

                        if (Math.Abs(dgcl) < 0.000001 && Math.Abs(dzhj) > 0.001)
                        {
                            
                            string xh = "";
                            string bm = "";

                            if (xmlnd1.Attributes.GetNamedItem("Xh") != null)
                            {
                                xh = xmlnd1.Attributes.GetNamedItem("Xh").Value.Trim();
                            }
                            if (xmlnd1.Attributes.GetNamedItem("Qdbm") != null)
                            {
                                bm = xmlnd1.Attributes.GetNamedItem("Qdbm").Value.Trim();
                            }
                            axcelljs.InsertRow(axcelljs.GetRows((short)isheet), 1, (short)isheet);
                            axcelljs.S(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, xh);
                            axcelljs.S(2, axcelljs.GetRows((short)isheet) - 1, (short)isheet, bm);
                            axcelljs.S(3, axcelljs.GetRows((short)isheet) - 1, (short)isheet, "工程量为0的清单不应组价");
                            {
                                if (axcelljs.GetColBestWidth(axcelljs.GetRows((short)isheet) - 1) > axcelljs.GetColWidth(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet))
                                {
                                    axcelljs.SetColWidth(1, axcelljs.GetColBestWidth(axcelljs.GetRows((short)isheet) - 1), axcelljs.GetRows((short)isheet) - 1, (short)isheet);
                                }
                            }
                            axcelljs.SetCellTextColor(1, axcelljs.GetRows((short)isheet) - 1, (short)isheet, axcelljs.FindColorIndex((int)ColorTranslator.ToWin32(Color.Black), 1));
                            irowNo++;
                            bisneedsave = true;
                        }
                        if (xmlnd1.Attributes.GetNamedItem("Zgj") != null)
                        {
                            strje = xmlnd1.Attributes.GetNamedItem("Zgj").Value;
                            dzhj = StrToDouble(strje);
                            dbt2sum += dzhj;
                        }
                    }
                }
                else
                {
                    // Also reached when the first child is a QdBt without children. The return
                    // skips the total checks and the cleanup, so the title row stays on the sheet.
                    MessageBox.Show("分部分项工程量清单计价表格式格式错误，请检查!!");
                    return;
                }
                // Section totals are inserted at irowNo, as in CheckCsxm. Example: dje 1000 with
                // headings of Je 600 and 380 gives dbt1sum 980, so a 1000 vs 980 row is written
                // when ddif is below 20.
                if (Math.Abs(dje - dbt1sum) > ddif)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(分部分项工程费金额)");
                    axcelljs.S(3, irowNo, (short)isheet, dje.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, dbt1sum.ToString());
                    irowNo++;
                    bisneedsave = true;
                }

                if (Math.Abs(dzgj - dbt2sum) > ddif)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(分部分项工程费暂估价)");
                    axcelljs.S(3, irowNo, (short)isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, dbt2sum.ToString());
                    irowNo++;
                    bisneedsave = true;
                }
            }
            else if (!xmlnd.HasChildNodes)
            {
                if (Math.Abs(dje) > 0.001)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(分部分项工程费金额)");
                    axcelljs.S(3, irowNo, (short)isheet, dje.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, "0");
                    irowNo++;
                    bisneedsave = true;
                }
                if (Math.Abs(dzgj) > 0.001)
                {
                    axcelljs.InsertRow(irowNo, 1, (short)isheet);
                    axcelljs.S(2, irowNo, (short)isheet, "单位工程费汇总表(分部分项工程费暂估价)");
                    axcelljs.S(3, irowNo, (short)isheet, dzgj.ToString());
                    axcelljs.S(4, irowNo, (short)isheet, "0");
                    irowNo++;
                    bisneedsave = true;
                }

            }
            // Every row written after the title sets bisneedsave. So when this runs, the title is
            // still the last row and irowsavestart still points at it.
            if (!bisneedsave)
            {
                axcelljs.DeleteRow(irowsavestart, 1, (short)isheet);
                irowNo--;
            }
        }
	}
}
