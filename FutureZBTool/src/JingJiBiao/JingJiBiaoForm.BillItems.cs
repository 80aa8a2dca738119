/*
 * Renders two sections of a PDF from XML: a bill-of-quantities item table and a measures-item
 * table. Each is an iTextSharp Table built row by row from element attributes with CreateNewCell.
 * Each new row is checked with writer.FitsPage. When a row overflows, it is usually removed, the
 * table is flushed with document.Add, a new page is started, the header is reprinted and the same
 * node is retried. Subtotals and running totals are kept in local doubles and printed as summary
 * rows. Both writers share form fields such as writer, document, the column name and width arrays,
 * and ipagecount, which lets each section print its own page count.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using BelleTix;

namespace JingJiBiao
{
    partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        #region 写工程量清单
        /// <summary>
        /// Writes the item list under xmlndqdxm as a paginated table and returns true, or returns
        /// false after logging any exception. The first child's name picks the layout. "QdBt" means
        /// each top-level child is a group row followed by its own detail rows. "Qdmx" means the
        /// children are detail rows themselves. Any other first child writes no header or item
        /// rows, only the closing summary rows with blank values. ipagecount must hold the page
        /// number where the previous section ended, as used by the page count at the end.
        /// </summary>
        bool WriteQdxmToPDF(XmlNode xmlndqdxm, Font font1, Font subFont,Font fontCell)
        {
            // icolSum is the column count taken from the width array, and every row loop walks
            // exactly that many columns.
            int icolSum = 0;

            int ipage = 1;//页号
            string strCSText = "";//用于保存当前写入的字符串
            string scolHeader = "";
            Table curTable;

            PdfDestination pdfD;
            PdfContentByte cbtemp;
            XmlNode xndTemp;
            XmlNodeList xndlistTemp;
            XmlNode xndSubTemp;
            XmlNodeList xndlistSubTemp;
            // dpagesum holds the amount (column 7) of the detail rows on the current page.
            // dtotalsum collects finished pages' subtotals and is printed as the running 合计 at
            // each page break.
            double dpagesum = 0;//本页小计
            double dtotalsum = 0;
            //暂估价合计
            double dTotalSumZGJHJ = 0;
            // dTempZGJ and dTemptotalSumZGJHJ keep the last row's amount and estimated price so
            // they can be taken back out if that row moves to the next page. dTempSum and
            // dTemp2ZGJ feed the final 合计 row. dTemppageSumZGJHJ is the per-page estimated-price
            // subtotal. dTempRowJe and dTempRowZGJ play the rollback role for grouped detail rows.
            double dTempZGJ = 0;
            double dTempSum = 0;
            double dTemppageSumZGJHJ = 0;
            double dTemptotalSumZGJHJ = 0;
            double dTemp2ZGJ = 0;
            double dTempRowJe = 0;
            double dTempRowZGJ = 0;

            // When bisTBfile is false, columns 3, 6 and 7 of the shared icolQdxm width array are
            // overwritten in place before the table takes its widths, so the new widths stay in
            // the field after this call.
            if (!bisTBfile)
            {
                icolQdxm[3] = 530;
                icolQdxm[6] = 100;
                icolQdxm[7] = 100;
            }

            try
            {
                //新建一个清单项目目录节点
                Paragraph psubtitle = new Paragraph(tableNameCn[2], font1);
                psubtitle.Alignment = Element.ALIGN_CENTER;
                
                // Creating the PdfOutline with out1 as parent adds a bookmark titled
                // tableNameCn[2] under it. The FIT destination shows the whole page when the
                // bookmark is followed.
                pdfD = new PdfDestination(PdfDestination.FIT);
                cbtemp = writer.DirectContent;
                // pelateTemp is a 50 by 50 template passed to every page header call. The
                // section's page count is written into it only at the end of the method, once all
                // pages of this section exist.
                PdfTemplate pelateTemp = cbtemp.CreateTemplate(50, 50);
                //添加到myOutline中去
                PdfOutline pdfOutlineTemp = cb.RootOutline;
                PdfOutline pdfOutlineMainItem = new PdfOutline(out1, pdfD, tableNameCn[2]);

                icolSum = icolQdxm.GetLength(0);
                int isum = xmlndqdxm.ChildNodes.Count;
                // bisTNoew starts true so the first row is preceded by a header. Every page flush
                // sets it back to true so the next row written gets a fresh header.
                bool bisTNoew = true;
                // One Table object serves all pages. After each document.Add it is emptied with
                // DeleteAllRows, keeping its widths and settings.
                curTable = new Table(icolQdxm.GetLength(0));
                curTable.SetWidths(icolQdxm);
                curTable.Cellspacing = 2f;
                curTable.Cellpadding = 2f;
                curTable.BorderWidth = 0.5f;
                curTable.WidthPercentage = 100;
                xndlistTemp = xmlndqdxm.ChildNodes;
                // If xmlndqdxm has no children, xndlistTemp[0] is null, so reading LocalName
                // throws and the catch returns false.
                if (xndlistTemp[0].LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Each top-level child becomes a group row. After a page break i is
                    // decremented, so the same group is written again at the top of the next page.
                    for (int i = 0; i < isum; i++)
                    {
                        if (bisTNoew == true)
                        {
                            // The header rows go into curTable before the data row, so they count
                            // toward that row's FitsPage test.
                            InsertNewPageHeader(ipage, subFont, curTable, psubtitle, cbtemp, pelateTemp);
                            bisTNoew = false;
                        }
                        xndTemp = xndlistTemp[i];
                        // dTempZGJ is reset for each group so that, if this group has no Je, a
                        // later rollback subtracts zero rather than the previous group's amount.
                        dTempZGJ = 0;
                        for (int j = 0; j < icolSum; j++)
                        {
                            scolHeader = colNameCnQdxm[j];
                            // The column named Zhhj is not read from an attribute of that name.
                            // Group rows show their Je attribute there and add it to dTempSum,
                            // which becomes the final 合计 amount in this layout.
                            if (colNameEnQdxm[j] != "Zhhj")
                            {
                                if (xndTemp.Attributes.GetNamedItem(colNameEnQdxm[j]) != null)
                                {
                                    strCSText = xndTemp.Attributes.GetNamedItem(colNameEnQdxm[j]).Value;
                                }
                                else
                                {
                                    strCSText = " ";
                                }
                            }
                            else if (xndTemp.Attributes.GetNamedItem("Je") != null)
                            {
                                strCSText = xndTemp.Attributes.GetNamedItem("Je").Value;
                                dTempZGJ = StrToDouble(strCSText);
                                dTempSum += dTempZGJ;
                            }
                            else
                            {
                                strCSText = " ";
                            }
                            // Columns after index 4 are reparsed as numbers and printed in default
                            // double format, or blanked when the magnitude is at most 0.0005. For
                            // example, "12.50" becomes "12.5" and "0.0004" becomes a single space.
                            if (j > 4)
                            {
                                dtemp = StrToDouble(strCSText);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    strCSText = dtemp.ToString();
                                }
                                else
                                {
                                    strCSText = " ";
                                }
                            }
                            int ialignTemp = 0;
                            int icolspanTemp = 0;
                            // Serial number, item code and unit columns are centered. Columns
                            // whose header is listed in longColumeCn are left-aligned, and all
                            // others are right-aligned. Headers are matched by exact string,
                            // including the newline in "计量\n单位".
                            if ("序号" == scolHeader || "项目编码" == scolHeader || "计量\n单位" == scolHeader)
                            {
                                ialignTemp = Element.ALIGN_CENTER;
                            }
                            else
                            {
                                ialignTemp = Element.ALIGN_RIGHT;
                                for (int k = 0; k < longColumeCn.GetLength(0); k++)
                                {
                                    if (longColumeCn[k] == scolHeader)
                                    {
                                        ialignTemp = Element.ALIGN_LEFT;
                                        break;
                                    }
                                }
                            }
                            // Column 8 of a group row holds the estimated price. Its text, already
                            // normalized above, is parsed and added to dTemp2ZGJ for the final
                            // total.
                            if (j == 8)
                            {
                                //工程量暂估价
                                dTemptotalSumZGJHJ = StrToDouble(strCSText);
                                dTemp2ZGJ += dTemptotalSumZGJHJ;
                            }
                            // Column 2 of a group row is centered and spans two columns, and j is
                            // advanced so column 3 gets no cell of its own. Column 3's attribute
                            // is never read for group rows, and the row still covers icolSum
                            // columns.
                            if (j == 2)
                            {
                                icolspanTemp = 2;
                                ialignTemp = Element.ALIGN_CENTER;
                                j++;
                            }
                            // FitsPage below measures the table including the row whose cells are
                            // added here.
                            CreateNewCell(strCSText, fontCell, icolspanTemp, 0, true, ialignTemp, 5, -1, -1, curTable);


                        }
                        //增加一个判断检查是否可以写进去
                        if (!writer.FitsPage(curTable, 80))
                        {

                            // The group row did not fit with a margin of 80. It is removed, the
                            // page is closed with its subtotal and running-total rows, and the
                            // group is retried on a new page.
                            curTable.DeleteLastRow();

                            // Page sums are folded into the running totals before the summary rows
                            // are printed, so each page's 合计 row already includes that page.
                            dtotalsum += dpagesum;
                            dTotalSumZGJHJ += dTemppageSumZGJHJ;
                            // Each summary row is a label spanning seven columns, followed by the
                            // amount and the estimated price in the last two columns. A value of
                            // magnitude 0.0005 or less prints as an empty cell.
                            CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                            if (Math.Abs(dpagesum) > 0.0005)
                            {
                                strtemp = dpagesum.ToString();
                            }
                            else
                            {
                                strtemp = "";
                            }
                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                            if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                            {
                                strtemp = dTemppageSumZGJHJ.ToString();
                            }
                            else
                            {
                                strtemp = "";
                            }
                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                            CreateNewCell("合计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                            if (Math.Abs(dtotalsum) > 0.0005)
                            {
                                strtemp = dtotalsum.ToString();
                            }
                            else
                            {
                                strtemp = "";
                            }
                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                            if (Math.Abs(dTotalSumZGJHJ) > 0.0005)
                            {
                                strtemp = dTotalSumZGJHJ.ToString();
                            }
                            else
                            {
                                strtemp = "";
                            }
                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);



                            // The table is added before DeleteAllRows runs. Clearing first would
                            // drop this page's rows from the document.
                            document.Add(curTable);
                            document.NewPage();
                            curTable.DeleteAllRows();
                            ipage++;
                            // i-- together with the loop's i++ retries this group. The page sums
                            // are reset and a header is requested for the new page.
                            i--;
                            dpagesum = 0;
                            dTemppageSumZGJHJ = 0;
                            bisTNoew = true;

                            // The moved group's Je and estimated price were already added to
                            // dTempSum and dTemp2ZGJ, and the retry adds them again, so they are
                            // subtracted here. For example, a group Je of 100 is added on the
                            // failed attempt, removed here and added on the retry, so it counts as
                            // 100.
                            if (xndTemp.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                            {
                                dTempSum -= dTempZGJ;
                                dTemp2ZGJ -= dTemptotalSumZGJHJ;
                            }
                        }
                        else if (xndTemp.HasChildNodes)
                        {
                            // ibeginRemoveRow remembers the index of the detail row just moved to
                            // a new page. If that same row overflows again, it is too tall even
                            // for a fresh page and is kept rather than retried.
                            int ibeginRemoveRow = -1;
                            xndlistSubTemp = xndTemp.ChildNodes;
                            for (int l = 0; l < xndlistSubTemp.Count; l++)
                            {
                                // A header may be needed in the middle of a group, because any
                                // detail row can trigger a page break.
                                if (bisTNoew == true)
                                {
                                    InsertNewPageHeader(ipage, subFont, curTable, psubtitle, cbtemp, pelateTemp);
                                    bisTNoew = false;
                                }
                                xndSubTemp = xndlistSubTemp[l];
                                for (int j = 0; j < icolSum; j++)
                                {
                                    scolHeader = colNameCnQdxm[j];
                                    if (xndSubTemp.Attributes.GetNamedItem(colNameEnQdxm[j]) != null)
                                    {
                                        strCSText = xndSubTemp.Attributes.GetNamedItem(colNameEnQdxm[j]).Value;
                                        // In grouped detail rows every attribute value has its
                                        // spaces removed, text columns included.
                                        if (!string.IsNullOrEmpty(strCSText))
                                        {
                                            strCSText = strCSText.Replace(" ", "");
                                        }
                                    }
                                    else
                                    {
                                        strCSText = "";
                                    }
                                    if (j > 4)
                                    {
                                        dtemp = StrToDouble(strCSText);
                                        if (Math.Abs(dtemp) > 0.0005)
                                        {
                                            strCSText = dtemp.ToString();
                                        }
                                        else
                                        {
                                            strCSText = " ";
                                        }
                                    }

                                    int ialignTemp = 0;
                                    if ("序号" == scolHeader || "项目编码" == scolHeader || "计量\n单位" == scolHeader)
                                    {
                                        ialignTemp = Element.ALIGN_CENTER;
                                    }
                                    else
                                    {
                                        ialignTemp = Element.ALIGN_RIGHT;
                                        for (int k = 0; k < longColumeCn.GetLength(0); k++)
                                        {
                                            if (longColumeCn[k] == scolHeader)
                                            {
                                                ialignTemp = Element.ALIGN_LEFT;
                                                break;
                                            }
                                        }
                                    }
                                    // Column 7 is the detail amount and column 8 the estimated
                                    // price, and both feed the page sums. Grouped detail rows are
                                    // not added to dTempSum or dTemp2ZGJ, because in this layout
                                    // the final 合计 comes from the group rows.
                                    if (j == 7)
                                    {
                                        dTempRowJe = StrToDouble(strCSText);
                                        dpagesum += dTempRowJe;
                                    }
                                    else if (j == 8)
                                    {
                                        //工程量暂估价
                                        dTempRowZGJ = StrToDouble(strCSText);
                                        dTemppageSumZGJHJ += dTempRowZGJ;
                                    }
                                    CreateNewCell(strCSText, fontCell, 0, 0, true, ialignTemp, 5, -1, -1, curTable);
                                }
                                //增加一个判断检查是否可以写进去
                                if (!writer.FitsPage(curTable, 80))
                                {
                                    //如果正好是新的一页直接跳过
                                    if (ibeginRemoveRow == l)
                                    {
                                        // The row is already the first retry on a fresh page and
                                        // still overflows, so it stays. Page sums that include it
                                        // go into the running totals, the page is flushed and the
                                        // marker is cleared.
                                        dtotalsum += dpagesum;
                                        dTotalSumZGJHJ += dTemppageSumZGJHJ;
                                        // The summary rows are added only if the table fits with
                                        // the smaller margin of 60. Otherwise the page is flushed
                                        // without them, but its sums are still carried into the
                                        // running totals.
                                        if (writer.FitsPage(curTable, 60))
                                        {
                                            CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                            if (Math.Abs(dpagesum) > 0.0005)
                                            {
                                                strtemp = dpagesum.ToString();
                                            }
                                            else
                                            {
                                                strtemp = "";
                                            }
                                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);


                                            if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                                            {
                                                strtemp = dTemppageSumZGJHJ.ToString();
                                            }
                                            else
                                            {
                                                strtemp = "";
                                            }
                                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                            CreateNewCell("合计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                            if (Math.Abs(dtotalsum) > 0.0005)
                                            {
                                                strtemp = dtotalsum.ToString();
                                            }
                                            else
                                            {
                                                strtemp = "";
                                            }
                                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                            if (Math.Abs(dTotalSumZGJHJ) > 0.0005)
                                            {
                                                strtemp = dTotalSumZGJHJ.ToString();
                                            }
                                            else
                                            {
                                                strtemp = "";
                                            }
                                            CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                                        }
                                        document.Add(curTable);
                                        document.NewPage();
                                        curTable.DeleteAllRows();
                                        ipage++;
                                        ibeginRemoveRow = -1;
                                        dpagesum = 0;
                                        dTemppageSumZGJHJ = 0;
                                        bisTNoew = true;
                                    }
                                    else
                                    {
                                        // On a normal overflow the row is removed and its values
                                        // are subtracted before the page sums go into the running
                                        // totals. For example, a page sum of 500 that includes an
                                        // overflowing 120 row prints a subtotal of 380, and the
                                        // 120 is counted on the next page.
                                        curTable.DeleteLastRow();
                                        dpagesum = dpagesum - dTempRowJe;
                                        dTemppageSumZGJHJ = dTemppageSumZGJHJ - dTempRowZGJ;
                                        dtotalsum += dpagesum;
                                        dTotalSumZGJHJ += dTemppageSumZGJHJ;

                                        CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                        if (Math.Abs(dpagesum) > 0.0005)
                                        {
                                            strtemp = dpagesum.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                        CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                        if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                                        {
                                            strtemp = dTemppageSumZGJHJ.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                        CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                                        CreateNewCell("合计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                        if (Math.Abs(dtotalsum) > 0.0005)
                                        {
                                            strtemp = dtotalsum.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                        CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                        if (Math.Abs(dTotalSumZGJHJ) > 0.0005)
                                        {
                                            strtemp = dTotalSumZGJHJ.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                        CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);


                                        document.Add(curTable);
                                        document.NewPage();
                                        curTable.DeleteAllRows();

                                        ipage++;
                                        // ibeginRemoveRow = l marks this row as moved, and l--
                                        // makes the next pass write it again below the new header.
                                        ibeginRemoveRow = l;
                                        l--;
                                        dpagesum = 0;
                                        dTemppageSumZGJHJ = 0;
                                        bisTNoew = true;
                                    }
                                }
                                else
                                {
                                    // A row that fits clears the marker, so a later overflow is
                                    // treated as a normal page break.
                                    ibeginRemoveRow = -1;
                                }

                            }
                        }

                    }
                }
                else if (xndlistTemp[0].LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))
                {
                    // In the flat layout the children of xmlndqdxm are the detail rows themselves.
                    // They use the same move-and-retry marker as grouped details.
                    int ibeginRemoveRow = -1;
                    xndlistSubTemp = xndlistTemp;
                    for (int l = 0; l < xndlistSubTemp.Count; l++)
                    {
                        if (bisTNoew == true)
                        {
                            InsertNewPageHeader(ipage, subFont, curTable, psubtitle, cbtemp, pelateTemp);
                            bisTNoew = false;
                        }
                        xndSubTemp = xndlistSubTemp[l];
                        for (int j = 0; j < icolSum; j++)
                        {
                            scolHeader = colNameCnQdxm[j];
                            if (xndSubTemp.Attributes.GetNamedItem(colNameEnQdxm[j]) != null)
                            {
                                strCSText = xndSubTemp.Attributes.GetNamedItem(colNameEnQdxm[j]).Value;
                            }
                            else
                            {
                                strCSText = "";
                            }
                            if (j > 4)
                            {
                                dtemp = StrToDouble(strCSText);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    strCSText = dtemp.ToString();
                                }
                                else
                                {
                                    strCSText = " ";
                                }
                            }

                            int ialignTemp = 0;
                            if ("序号" == scolHeader || "项目编码" == scolHeader || "计量\n单位" == scolHeader)
                            {
                                ialignTemp = Element.ALIGN_CENTER;
                            }
                            else
                            {
                                ialignTemp = Element.ALIGN_RIGHT;
                                for (int k = 0; k < longColumeCn.GetLength(0); k++)
                                {
                                    if (longColumeCn[k] == scolHeader)
                                    {
                                        ialignTemp = Element.ALIGN_LEFT;
                                        break;
                                    }
                                }
                            }
                            // Unlike grouped details, flat rows also add their amount and
                            // estimated price to dTempSum and dTemp2ZGJ, since there are no group
                            // rows to supply the final 合计.
                            if (j == 7)
                            {
                                dTempZGJ = StrToDouble(strCSText);
                                dpagesum += dTempZGJ;
                                dTempSum = dTempSum + dTempZGJ;
                            }
                            else if (j == 8)
                            {
                                //工程量暂估价
                                dTemptotalSumZGJHJ = StrToDouble(strCSText);
                                dTemppageSumZGJHJ += dTemptotalSumZGJHJ;
                                dTemp2ZGJ = dTemp2ZGJ + dTemptotalSumZGJHJ;
                            }
                            CreateNewCell(strCSText, fontCell, 0, 0, true, ialignTemp, 5, -1, -1, curTable);
                        }
                        //增加一个判断检查是否可以写进去
                        if (!writer.FitsPage(curTable, 80))
                        {
                            // Oversized-row case. The row stays on the page. Its values stay in
                            // the overall totals, the page subtotal and running
                            // totals. The summary rows are added without a fit check.
                            if (ibeginRemoveRow == l)
                            {
                                dtotalsum += dpagesum;
                                dTotalSumZGJHJ += dTemppageSumZGJHJ;

                                CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                if (Math.Abs(dpagesum) > 0.0005)
                                {
                                    strtemp = dpagesum.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                                {
                                    strtemp = dTemppageSumZGJHJ.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                                CreateNewCell("合计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                if (Math.Abs(dtotalsum) > 0.0005)
                                {
                                    strtemp = dtotalsum.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                if (Math.Abs(dTotalSumZGJHJ) > 0.0005)
                                {
                                    strtemp = dTotalSumZGJHJ.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                document.Add(curTable);
                                document.NewPage();
                                curTable.DeleteAllRows();
                                ipage++;
                                ibeginRemoveRow = -1;
                                dpagesum = 0;
                                dTemppageSumZGJHJ = 0;
                                bisTNoew = true;
                            }
                            else
                            {
                                // This rollback also subtracts the row from dTempSum and
                                // dTemp2ZGJ, so the retry on the next page counts it exactly once
                                // in the final totals.
                                curTable.DeleteLastRow();
                                dpagesum = dpagesum - dTempZGJ;
                                dTemppageSumZGJHJ = dTemppageSumZGJHJ - dTemptotalSumZGJHJ;
                                dTempSum = dTempSum - dTempZGJ;
                                dTemp2ZGJ = dTemp2ZGJ - dTemptotalSumZGJHJ;

                                dtotalsum += dpagesum;
                                dTotalSumZGJHJ += dTemppageSumZGJHJ;
                                CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                if (Math.Abs(dpagesum) > 0.0005)
                                {
                                    strtemp = dpagesum.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                                {
                                    strtemp = dTemppageSumZGJHJ.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                                CreateNewCell("合计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                                if (Math.Abs(dtotalsum) > 0.0005)
                                {
                                    strtemp = dtotalsum.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                                if (Math.Abs(dTotalSumZGJHJ) > 0.0005)
                                {
                                    strtemp = dTotalSumZGJHJ.ToString();
                                }
                                else
                                {
                                    strtemp = "";
                                }
                                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);


                                document.Add(curTable);
                                document.NewPage();
                                curTable.DeleteAllRows();

                                ipage++;
                                ibeginRemoveRow = l;
                                l--;
                                dpagesum = 0;
                                dTemppageSumZGJHJ = 0;
                                bisTNoew = true;
                            }
                        }
                        else
                        {
                            ibeginRemoveRow = -1;
                        }
                    }
                }
                //最后一页
                CreateNewCell("本页小计", fontCell, 7, 0, false, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                // Closing summary for the last page. 本页小计 uses the current page sums, but the 合计
                // row below uses dTempSum and dTemp2ZGJ rather than dtotalsum.
                if (Math.Abs(dpagesum) > 0.0005)
                {
                    strtemp = dpagesum.ToString();
                }
                else
                {
                    strtemp = "";
                }
                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                if (Math.Abs(dTemppageSumZGJHJ) > 0.0005)
                {
                    strtemp = dTemppageSumZGJHJ.ToString();
                }
                else
                {
                    strtemp = "";
                }
                CreateNewCell(strtemp, fontCell, 0, 0, false, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                strCSText = "合计";
                CreateNewCell(strCSText, fontCell, 7, 0, true, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                // The final amount is blanked only at magnitude 0.0001 or less, a tighter limit
                // than elsewhere. For example, 0.0003 still prints here.
                if (Math.Abs(dTempSum) > 0.0001)
                {
                    strCSText = dTempSum.ToString();
                }
                else
                {
                    strCSText = "";
                }
                CreateNewCell(strCSText, fontCell, 0, 0, true, Element.ALIGN_RIGHT, 5, -1, -1, curTable);

                // A zero estimated-price total prints a single space rather than an empty string.
                if (Math.Abs(dTemp2ZGJ) > 0.0005)
                {
                    strCSText = dTemp2ZGJ.ToString();
                }
                else
                {
                    strCSText = " ";
                }
                CreateNewCell(strCSText, fontCell, 0, 0, true, Element.ALIGN_RIGHT, 5, -1, -1, curTable);


                document.Add(curTable);
                // In a PdfContentByte, BeginText and EndText must bracket the font and text calls.
                pelateTemp.BeginText();
                pelateTemp.SetFontAndSize(baseSunFont, 10);
                // The section's page count is the current page number minus ipagecount. For
                // example, ipagecount 4 and a last page of 7 give 共3页, meaning pages 5 to 7.
                pelateTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                pelateTemp.EndText();
                // Storing the current page number sets the base for the next section's count.
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including the null first child above, is logged as an error and
                // reported as false. Pages already added to the document are not removed.
                BelleTix.Log.WriteLog(LogType.Error, e.ToString());
                return false;
            }
        }
        /// <summary>
        /// Starts a page of the item table. It resets padding, spacing and width to the values used
        /// at creation, and passes the page number, title paragraph, template and column names to
        /// SetNewPageHeader. It then adds a 金额(元) cell spanning three columns, followed by one cell
        /// each for the column names at index 6, 7 and 8.
        /// </summary>
        private void InsertNewPageHeader(int ipage, Font subFont,Table insertTable, Paragraph pSubTitle, PdfContentByte subCb, PdfTemplate pTemp)
        {
                insertTable.Cellpadding = 2f;
                insertTable.Cellspacing = 2f;
                insertTable.WidthPercentage = 100;
                SetNewPageHeader(ipage, 7, colNameCnQdxm, 4, 4, 0, false, 0, true, 2, pSubTitle, subFont, subCb, pTemp, 777, 487, insertTable,false);
                CreateNewCell("金额(元)", subFont, 3, 0, true, Element.ALIGN_CENTER, 5, -1, -1, insertTable);
                for (int j = 0; j < 3; j++)
                {
                    CreateNewCell(colNameCnQdxm[6 + j], subFont, 0, 0, true, Element.ALIGN_CENTER, 5, -1, -1, insertTable);
                }
        }
        #endregion
            #region 写单项工程项目管理表1
        /// <summary>
        /// Writes the measures-item list under xmlndcsxm1 as a paginated table, ending with a 合计
        /// row that holds dje. Returns true, or false on any exception, which is swallowed without
        /// logging. A top-level Csxm1Bt row is followed directly by its child rows. There are no
        /// per-page subtotals here; page breaks only move overflowing rows to the next page.
        /// </summary>
        bool WriteCsxm1ToPDF(XmlNode xmlndcsxm1, Font font1, Font subFont, Font fontCell)
        {
            int icolSum = 0;
            int ilcount = 0;//子节点数量

            int ipage = 1;//页号
            string strCSText = "";//用于保存当前写入的字符串
            string strcolHeader = "";
            string strlx = "";//类型
            string strje = "";//金额
            // dje sums the Je attribute of rows whose trimmed Xmlb is "0" or "1". A row is counted
            // only when it is kept on a page, so a retried row is not added twice.
            double dje = 0;//金额和
            Table curTable;
            PdfDestination pdfD;
            PdfContentByte cbtemp;
            //依次写入行
            bool bIfNewPage = true;
            // ibeginRemoveRow holds the index of the top-level row last moved to a new page. It is
            // compared only against that same row on its retry, so it needs no reset when a row
            // fits.
            int ibeginRemoveRow = -1;
            try
            {
                XmlNode xndTemp;
                XmlNodeList xndlistTemp;
                XmlNode xndSubTemp;
                XmlNodeList xndlistSubTemp;
                // tableNameCn[3] serves as both the page subtitle and the outline entry title.
                Paragraph psubtitle = new Paragraph(tableNameCn[3], font1);
                psubtitle.Alignment = Element.ALIGN_CENTER;
                pdfD = new PdfDestination(PdfDestination.FIT);
                cbtemp = writer.DirectContent;
                PdfTemplate pelateTemp = cbtemp.CreateTemplate(50, 50);
                //添加到myOutline中去
                PdfOutline pdfOutlineTemp = cb.RootOutline;
                PdfOutline pdfOutlineMainItem = new PdfOutline(out1, pdfD, tableNameCn[3]);

                icolSum = icolCsxm1.GetLength(0);
                ilcount = xmlndcsxm1.ChildNodes.Count;
                curTable = new Table(icolCsxm1.GetLength(0));
                // icolCsxm1 supplies the column widths, and its length also fixes how many cells
                // each data row gets.
                curTable.SetWidths(icolCsxm1);
                curTable.Cellpadding = 2f;
                curTable.Cellspacing = 1f;
                curTable.WidthPercentage = 100;
                curTable.BorderWidth = 0.5f;
                xndlistTemp = xmlndcsxm1.ChildNodes;
                for (int i = 0; i < xndlistTemp.Count; i++)
                {
                    xndTemp = xndlistTemp[i];
                    // The header is written before the row is built, so a row retried after a page
                    // break lands below a fresh header.
                    if (bIfNewPage == true)
                    {
                        curTable.Cellpadding = 2f;
                        curTable.Cellspacing = 2f;
                        curTable.WidthPercentage = 100;
                        SetNewPageHeader(ipage, icolSum+1, colNameCnCsxm1, 2, 2, 0, false, 0, false, 0, psubtitle, subFont, cbtemp, pelateTemp, 532, 734, curTable,false);
                        bIfNewPage = false;
                    }
                    
                    for (int j = 0; j < icolSum; j++)
                    {
                        strcolHeader = colNameCnCsxm1[j];
                        strCSText = "";
                        if (xndTemp.Attributes.GetNamedItem(colNameEnCsxm1[j]) != null)
                        {
                            strCSText = xndTemp.Attributes.GetNamedItem(colNameEnCsxm1[j]).Value;
                        }
                        else
                        {
                            strCSText = "";
                        }
                        // Columns after index 2 with non-empty text are reparsed. At this level
                        // any nonzero value is kept, so "0.0002" prints as "0.0002", while child
                        // rows below blank values up to 0.0005.
                        if (j > 2 && strCSText != "")
                        {
                            dtemp = StrToDouble(strCSText);
                            if (Math.Abs(dtemp) > 0)
                            {
                                strCSText = dtemp.ToString();
                            }
                            else
                            {
                                strCSText = "";
                            }
                        }
                        int ialignTemp = Element.ALIGN_LEFT;
                        if ("序号" == strcolHeader)
                        {
                            ialignTemp = Element.ALIGN_CENTER;
                        }
                        else
                        {
                            ialignTemp = Element.ALIGN_RIGHT;
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcolHeader)
                                {
                                    ialignTemp = Element.ALIGN_LEFT;
                                    break;
                                }
                            }
                        }
                        CreateNewCell(strCSText, fontCell, 0, 0, true, ialignTemp, 5, -1, -1, curTable);

                    }
                    // The overflow test uses a margin of 60. A row that overflows on its own retry
                    // (ibeginRemoveRow == i) is kept and counted instead of being moved again.
                    if (!writer.FitsPage(curTable, 60) && ibeginRemoveRow != i)
                    {
                        curTable.DeleteLastRow();
                        document.Add(curTable);
                        document.NewPage();
                        curTable.DeleteAllRows();
                        ipage++;
                        ibeginRemoveRow = i;
                        // i-- retries the row below the new header. For a Csxm1Bt row, continue
                        // skips its children on this pass; otherwise they would be written before
                        // the group row reappears, then written again after it.
                        i--;
                        bIfNewPage = true;
                        if (xndTemp.LocalName.Equals("Csxm1Bt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            continue;
                        }

                    }
                    else
                    {
                           if (xndTemp.Attributes.GetNamedItem("Xmlb") != null)
                            {
                                strlx = xndTemp.Attributes.GetNamedItem("Xmlb").Value;
                                strlx = strlx.Trim();
                                if (strlx == "0" || strlx == "1")
                                {
                                    if (xndTemp.Attributes.GetNamedItem("Je") != null)
                                    {
                                        strje = xndTemp.Attributes.GetNamedItem("Je").Value;
                                        strje = strje.Trim();
                                        dtemp = StrToDouble(strje);
                                        dje += dtemp;
                                    }
                                }
                            }
                    }
                        // A Csxm1Bt row's children go right after it into the same table, with a
                        // retry marker that starts fresh for each group.
                        if (xndTemp.LocalName.Equals("Csxm1Bt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xndTemp.HasChildNodes)
                            {
                                xndlistSubTemp = xndTemp.ChildNodes;
                                int ibeginRemoveSubRow = -1;
                                for (int l = 0; l < xndlistSubTemp.Count; l++)
                                {
                                    if (bIfNewPage == true)
                                    {
                                        curTable.Cellpadding = 2f;
                                        curTable.Cellspacing = 2f;
                                        curTable.WidthPercentage = 100;
                                        SetNewPageHeader(ipage, icolSum + 1, colNameCnCsxm1, 2, 2, 0, false, 0, false, 0, psubtitle, subFont, cbtemp, pelateTemp, 532, 734, curTable,false);
                                        bIfNewPage = false;
                                        
                                    }
                                    xndSubTemp = xndlistSubTemp[l];
                                    for (int j = 0; j < icolSum; j++)
                                    {
                                        strcolHeader = colNameCnCsxm1[j];
                                        if (xndSubTemp.Attributes.GetNamedItem(colNameEnCsxm1[j]) != null)
                                        {
                                            strCSText = xndSubTemp.Attributes.GetNamedItem(colNameEnCsxm1[j]).Value;
                                        }
                                        else
                                        {
                                            strCSText = "";
                                        }
                                        if (j > 2 && strCSText != "")
                                        {
                                            dtemp = StrToDouble(strCSText);
                                            if (Math.Abs(dtemp) > 0.0005)
                                            {
                                                strCSText = dtemp.ToString();
                                            }
                                            else
                                            {
                                                strCSText = "";
                                            }
                                        }
                                        int ialignTemp = 0;
                                       
                                        if ("序号" == strcolHeader)
                                        {
                                            ialignTemp = Element.ALIGN_CENTER;
                                        }
                                        else
                                        {
                                            ialignTemp = Element.ALIGN_RIGHT;
                                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                                            {
                                                if (longColumeCn[k] == strcolHeader)
                                                {
                                                    ialignTemp = Element.ALIGN_LEFT;
                                                    break;
                                                }
                                            }

                                        }
                                        CreateNewCell(strCSText, fontCell, 0, 0, true, ialignTemp, 5, -1, -1, curTable);
                                    }
                                    // Child rows follow the same move-and-retry rule, using
                                    // ibeginRemoveSubRow. A child's Je is added to dje only in the
                                    // else branch, once it is kept.
                                    if (!writer.FitsPage(curTable, 60) && ibeginRemoveSubRow != l)
                                    {
                                        curTable.DeleteLastRow();
                                        document.Add(curTable);
                                        document.NewPage();
                                        curTable.DeleteAllRows();
                                        ibeginRemoveSubRow = l;
                                        l--;
                                        ipage++;
                                        bIfNewPage = true;
                                    }
                                    else
                                    {
                                        if (xndSubTemp.Attributes.GetNamedItem("Xmlb") != null)
                                        {
                                            strlx = xndSubTemp.Attributes.GetNamedItem("Xmlb").Value;
                                            strlx = strlx.Trim();
                                            if (strlx == "0" || strlx == "1")
                                            {
                                                if (xndSubTemp.Attributes.GetNamedItem("Je") != null)
                                                {
                                                    strje = xndSubTemp.Attributes.GetNamedItem("Je").Value;
                                                    strje = strje.Trim();
                                                    dtemp = StrToDouble(strje);
                                                    dje += dtemp;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                    }
                }
                // The closing 合计 label spans four columns, followed by dje, which is blank at
                // magnitude 0.001 or less. No fit check is made for this row.
                CreateNewCell("合计", fontCell, 4, 0, true, Element.ALIGN_CENTER, 5, -1, -1, curTable);
                strje = "";
                if (Math.Abs(dje) > 0.001)
                {
                    strje = dje.ToString();
                }
                CreateNewCell(strje, fontCell, 0, 0, true, Element.ALIGN_RIGHT, 5, -1, -1, curTable);
                document.Add(curTable);
                // As in the item table, this prints the number of pages since ipagecount, and
                // ipagecount then moves to the current page for the next section.
                pelateTemp.BeginText();
                pelateTemp.SetFontAndSize(baseSunFont, 10);
                pelateTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                pelateTemp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception)
            {
                // The exception is discarded without logging, so the caller sees only false.
                return false;
            }
        }
            #endregion
    }
}
