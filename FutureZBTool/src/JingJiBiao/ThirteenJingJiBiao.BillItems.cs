/*
 * Renders two bid-document tables into the shared iTextSharp document docJJB. The first is a
 * unit-project fee summary built from one XML node's rows. The second is a priced table of bill
 * items and unit-price measure items, built from the Qdxm and Csxm children of dwgcChildNodes.
 * Each table lives in one Table object: when it overflows a page, it is added to the document with
 * two comment rows at the page foot, cleared and refilled under a new page header. The bill table
 * passes three sets of decimal sums by ref between its helpers: per-page subtotals, running totals
 * carried across pages and per-section totals. Each writer restarts the iPage field at 1 and
 * finally writes a "共N页" count into a small template, using iPageCount left by the previous table
 * as its base.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Windows.Forms;
using ZTBCommonLib;
namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        /// <summary>
        /// Writes one table row per child of xnodeParent. Rows whose type attribute is "6" are not
        /// printed; they supply the measure-fee and regulatory-fee amounts shown in the closing
        /// total row. Any exception is logged and gives false, and pages already added stay in the
        /// document.
        /// </summary>
        private bool WriteFywjToPDF(XmlNode xnodeParent,PdfOutline parentOutline,string strTitle)
        {
            int iColumnCount = 0;
            int iRowsCount = 0;
            XmlNode xnoderow;
            XmlNodeList xnodeRows;
            Table tablefywj;
            Boolean bnewpage = true;
            // iPage is a field shared with the page-header writers; resetting it makes this
            // table's page numbers start at 1 whatever earlier tables printed.
            iPage = 1;
            try
            {
                Paragraph pSubTitle = new Paragraph("单位工程" + strTitle + "汇总表",fontSun18);
                pSubTitle.Alignment = Element.ALIGN_CENTER;
                // The bookmark below points at a FIT destination. pTemp stays blank until the
                // table is finished, so every place it is drawn shows the final page count.
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                PdfOutline oLine = new PdfOutline(parentOutline, pdTemp, "单位工程" + strTitle + "汇总表");
                xnodeRows = xnodeParent.ChildNodes;
                // The column count is taken from the width array, so the widths passed to
                // SetWidths and the table's column count agree.
                iColumnCount = icolDwgcFywj.GetLength(0);
                iRowsCount = xnodeRows.Count;
                tablefywj = new Table(iColumnCount);
                tablefywj.SetWidths(icolDwgcFywj);
                tablefywj.Cellpadding = 2;//表格和单元格内容之间的距离
                tablefywj.Cellspacing = 2;//单元格之间的距离
                tablefywj.BorderWidth = 0.5f;
                tablefywj.WidthPercentage = 100;
                string strRowType="";
                string strTbSubTotal = strTitle+"合计";
                // strGf and strCsf stay empty strings when no row of type "6" exists, and the
                // closing row then shows empty amount cells.
                string strGf = "";//规费
                string strCsf="";//措施费
                for (int i = 0; i < iRowsCount; i++)
                {
                    // The header is written lazily, on the first row of each page, including after
                    // a page break has set bnewpage again.
                    if (bnewpage)
                    {
                        WriteFywjPageHeader(iPage ,pSubTitle, pTemp, tablefywj);
                        bnewpage = false;
                    }
                    xnoderow = xnodeRows[i];
                    strRowType = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[4]);
                    // Type "6" is the summary line; its values are held back for the total row,
                    // and no page-fit check is made for it because it adds no cells.
                    if (!string.IsNullOrEmpty(strRowType) && strRowType.Equals("6"))//只取单位工程费上面的汇总数据
                    {
                        //取措施费
                        strCsf = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[2]);
                        // Amounts under 0.0005 in absolute value count as zero and are shown as
                        // "0" in the total row; for example "0.0004" becomes "0", while "12.5"
                        // keeps its original text.
                        decTemp = DataTypeConvert.ConvertToDecimal(strCsf, 2);
                        if (Math.Abs(decTemp) < (decimal)0.0005)
                        {
                            strCsf = "0";
                        }
                        // decDwgcTbzj is a field that outlives this call; it receives the same
                        // parsed amount as strCsf.
                        decDwgcTbzj = decTemp;//对外公开：单位工程总价

                        //取规费
                        strGf = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[3]);
                        decTemp = DataTypeConvert.ConvertToDecimal(strGf, 2);
                        if (Math.Abs(decTemp) < (decimal)0.0005)
                        {
                            strGf = "0";
                        }
                    }
                    else
                    {
                        //取序号
                        strTemp = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[0]);
                        // Blank text becomes a single space, so a cell is still created and the
                        // row keeps its column positions.
                        if ( string.IsNullOrEmpty(strTemp))
                        {
                            strTemp = " ";
                        }
                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1f, -1f, tablefywj);
                        //取名称
                        strTemp = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[1]);
                        if (string.IsNullOrEmpty(strTemp))
                        {
                            strTemp = " ";
                        }
                        CreateNewCell(strTemp, fontSun10, 2, 0, true, 0, 5, -1f, -1f, tablefywj);
                        //取措施费
                        strTemp = FileImage.GetNodeAttriValue( xnoderow, colNameEnDwgcFywj[2]);
                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                        if (Math.Abs(decTemp) < (decimal)0.0005)
                        {
                            // A zero measure fee is left blank when iJJBType is 0 and printed as
                            // "0" for any other report type.
                            if (iJJBType == 0)
                            {
                                strTemp = " ";
                            }
                            else
                            {
                                strTemp = "0";
                            }
                        }
                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, tablefywj);
                        //取规费
                        strTemp = FileImage.GetNodeAttriValue(xnoderow, colNameEnDwgcFywj[3]);
                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                        int iAlign = 1;
                        if (Math.Abs(decTemp) < (decimal)0.0005)
                        {
                            // A zero regulatory fee prints "-" for any non-empty row type other
                            // than "1", a "1." subtype, "3" or "3.2". For example type "2" shows
                            // "-", while type "1.3" or an empty type falls through to the
                            // blank-or-"0" rule.
                            if (!string.IsNullOrEmpty(strRowType) && !strRowType.Equals("1") && !strRowType.StartsWith("1.") && !strRowType.Equals("3") && !strRowType.Equals("3.2"))
                            {
                                strTemp = "-";
                                iAlign = 1;
                            }
                            else if (iJJBType == 0)
                            {
                                strTemp = " ";
                                iAlign = 1;
                            }
                            else
                            {
                                strTemp = "0";
                                // Only the printed "0" switches to the alignment code that
                                // non-zero amounts use.
                                iAlign = 2;
                            }
                            CreateNewCell(strTemp, fontSun10, 0, 0, true, iAlign, 5, -1f, -1f, tablefywj);
                        }
                        else
                        {
                            // A non-zero amount is printed from the attribute text, not from the
                            // converted decimal, so the XML's own formatting is kept.
                            CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, tablefywj);
                        }
                        // If the table no longer fits on the current page with a 60-point margin,
                        // the row just added is removed and the page is closed with the two
                        // comment rows. Then i-- makes the loop revisit the same XML row on the
                        // fresh page, under a new header.
                        if (!writerJJB.FitsPage(tablefywj, 60))
                        {
                            tablefywj.DeleteLastRow();
                            CreateNewCell(FywjComments[0], fontSun10, iColumnCount, 0, true, 0, 5, 0f, -1f, tablefywj);
                            CreateNewCell(FywjComments[1], fontSun10, iColumnCount, 0, true, 2, 5, 0f, -1f, tablefywj);
                            docJJB.Add(tablefywj);
                            docJJB.NewPage();
                            // DeleteAllRows keeps the column setup and widths, so the same Table
                            // object is reused for the next page.
                            tablefywj.DeleteAllRows();
                            iPage++;
                            i--;
                            bnewpage = true;
                        }
                    }
                }
                // Leading or trailing '+' characters are trimmed from the label; for example a
                // title "+安装" gives "安装合计".
                strTbSubTotal=strTbSubTotal.Trim(new char[] { '+' });
                // Closing total: the label spans three columns, followed by the amounts from the
                // type-6 row. This row and the footers are added without a page-fit check.
                CreateNewCell("  " + strTbSubTotal, fontSun10, 3, 0, true, 0, 5, -1f, -1f, tablefywj);
                CreateNewCell(strCsf, fontSun10, 0, 0, true, 2, 5, -1f, -1f, tablefywj);
                CreateNewCell(strGf, fontSun10, 0, 0, true, 2, 5, -1f, -1f, tablefywj);
                CreateNewCell(FywjComments[0], fontSun10, iColumnCount, 0, true, 0, 5, 0f, -1f, tablefywj);
                CreateNewCell(FywjComments[1], fontSun10, iColumnCount, 0, true, 2, 5, 0f, -1f, tablefywj);
                docJJB.Add(tablefywj);
                //计算页码
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12);
                // The page count is the writer's current page number minus iPageCount; for example
                // iPageCount 5 and current page 8 give "共3页". Storing PageNumber next makes it the
                // base for the following table.
                pTemp.ShowText("共" + (writerJJB.PageNumber -iPageCount).ToString()+ "页");
                pTemp.EndText();
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception e)
            {
                LogClass.ExceptionLog(e);
                return false;
            }

        }
        //每页标题
        private void QdxmDjcsPageHeader(int iPage,Table insertTable,Paragraph pSubTitle,PdfTemplate pTemp)
        {
            // Starts a page of the bill table. The title paragraph goes straight to the document,
            // while the header cells are added to the table itself, so they are emitted together
            // with that page's rows. Callers set iPage to the new page's number before calling.
            docJJB.Add(pSubTitle);
            // Sets the border width of the whole shared table to 0 each time a header is written.
            insertTable.BorderWidth = 0;
            CreateNewCell("工程名称：" + strGcmc, fontSun12, 8, 0, true, 0, 4, 0f, -1f, insertTable);
            //规定页码的位置
            cbTemp.AddTemplate(pTemp, 530, 738);
            // The page number shares the line with the project name: 8 spanned columns plus 2.
            CreateNewCell("第" + iPage.ToString() + "页      ", fontSun12, 2, 0, true, 2, 4, 0f, -1f, insertTable);
            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 8, 0, true, 0, 4, 0f, -1f, insertTable);
            CreateNewCell("  ", fontSun12, 2, 0, true, 2, 4, 0f, -1f, insertTable);
            // Headings 0 to 5 are written in this loop, with index 3 spanning two columns.
            // Headings 6 to 10 follow with their own span values.
            for (int i = 0; i < 6; i++)
            {
                if (3 == i)
                {
                    CreateNewCell(colNameCnQdxmDjCs[i], fontBoldSun10, 2, 3, true, 1, 5, -1f, -1f, insertTable);
                }
                else
                {
                    CreateNewCell(colNameCnQdxmDjCs[i], fontBoldSun10, 0, 3, true, 1, 5, -1f, -1f, insertTable);
                }
            }
            CreateNewCell(colNameCnQdxmDjCs[6], fontBoldSun10, 3, 0, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameCnQdxmDjCs[7], fontBoldSun10, 0, 2, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameCnQdxmDjCs[8], fontBoldSun10, 0, 2, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameCnQdxmDjCs[9], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameCnQdxmDjCs[10], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
        }
        /// <summary>
        /// Walks dwgcChildNodes for Qdxm (bill items) and Csxm (unit-price measures) sections,
        /// writing section headings, heading rows, detail rows via QdDsMxItem and section totals,
        /// with page breaks as rows overflow. decJe/decZgj hold the current page's amount and
        /// provisional amount, decHjJe/decHjZgj the totals carried across pages, and
        /// decXjJe/decXjZgj the current section's totals. Returns false after logging any
        /// exception.
        /// </summary>
        private Boolean WriteQdxmDjcsToPDF(PdfOutline parentOutline,string strTableTitle)
        {
            int iColumnCount = 0;//明细表列数
            iColumnCount = icolQdxmDjCs.GetLength(0);
            iPage = 1;
            Table tableQdxmDjcs;
            decimal decJe = 0;
            decimal decHjJe = 0;
            decimal decXjJe = 0;
            decimal decZgj = 0;
            decimal decHjZgj = 0;
            decimal decXjZgj = 0;
            try
            {
                // SetPageSize applies to the next page, so NewPage is forced right after it; this
                // makes the table start on a fresh portrait A4 page whatever size the previous
                // table used.
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();
                ////////页面标题
                Paragraph pSubTitle = new Paragraph(strTableTitle, fontSun18);
                pSubTitle.Alignment = Element.ALIGN_CENTER;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;//writer.DirectContent创建PdfContentByte的一个实例
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);//创建一个模板用于页码
                ///书签生成
                PdfOutline oLine = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                bool bnewpage = true;
                tableQdxmDjcs = new Table(icolQdxmDjCs.GetLength(0));
                tableQdxmDjcs.SetWidths(icolQdxmDjCs);
                tableQdxmDjcs.Cellspacing = 2;//表格里所有的单元格之间的距离
                tableQdxmDjcs.Cellpadding = 2;//单元格里的内容和单元格之间的距离
                tableQdxmDjcs.BorderWidth = 0.5f;
                tableQdxmDjcs.WidthPercentage = 100;
                XmlNode tempNode,tempChildNode;
                Boolean hasChildNode=false;
                // Only children named Qdxm or Csxm, compared case-insensitively, are used; any
                // other child is skipped.
                for (int j = 0; j < iDwgcChildNodesCount; j++)
                {
                    tempNode = dwgcChildNodes[j];
                    if (tempNode.LocalName.Equals("Qdxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if(tempNode.HasChildNodes)
                        {
                            // iPreRow is reset to -1 at the start of each Qdxm group, as
                            // WriteQdmxDjcsmx also does for each group it walks.
                            iPreRow = -1;
                            XmlNodeList childnodes = tempNode.ChildNodes;
                            int icount = childnodes.Count;
                            for (int k = 0; k < icount; k++)
                            {
                                tempChildNode = childnodes[k];
                                /////////Qdbt开始部分////////
                                if (tempChildNode.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Any heading marks the table as non-empty, which enables the
                                    // section total row and skips the placeholder block at the
                                    // end.
                                    bNullTable = false;
                                    hasChildNode = true;
                                    if (bnewpage)
                                    {
                                        QdxmDjcsPageHeader(iPage, tableQdxmDjcs,pSubTitle,pTemp);
                                        //第一页第一行清单项目
                                        bnewpage = false;
                                    }
                                    // bQdxmBegin is a field not reset in this method, so the
                                    // 分部分项工程 section row is written once per run of the flag.
                                    // WriteQdDsNewPage then moves it to a new page if it does not
                                    // fit.
                                    if (!bQdxmBegin)
                                    {
                                        CreateNewCell("分部分项工程", fontSun10, iColumnCount, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                        WriteQdDsNewPage("分部分项工程", tableQdxmDjcs, ref decHjJe, ref decJe, ref decHjZgj,
                                            ref decZgj,pSubTitle,pTemp,decXjJe,decXjZgj);
                                        bQdxmBegin = true;
                                    }
                                    //获取编码
                                    strTemp = FileImage.GetNodeAttriValue(tempChildNode, colNameEnQdxmDjCs[0]);
                                    // Blank text becomes a single space so the cell still exists
                                    // and later cells keep their columns.
                                    if (string.IsNullOrEmpty(strTemp))
                                    {
                                        strTemp = " ";
                                    }
                                    // Heading rows leave the first two columns blank; the name
                                    // spans three columns, and unit, quantity and unit price stay
                                    // empty.
                                    CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                    CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                    strTemp = FileImage.GetNodeAttriValue(tempChildNode, colNameEnQdxmDjCs[2]);
                                    if (string.IsNullOrEmpty(strTemp))
                                    {
                                        strTemp = " ";
                                    }
                                    CreateNewCell(strTemp, fontSun10, 3, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);//名称
                                    CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);//单位空，分部分项没有此项数据
                                    CreateNewCell(" ", fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);//工程量空，分部分项没有此项数据
                                    CreateNewCell(" ", fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);//单价空，分部分项没有此项数据
                                    //获取合价
                                    strTemp = FileImage.GetNodeAttriValue(tempChildNode, colNameEnQdxmDjCs[6]);
                                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                    // Zero or near-zero amounts (under 0.0005) are blank for
                                    // report type 0 and "0" otherwise, as in the fee summary.
                                    if (Math.Abs(decTemp) < (decimal)0.0005)
                                    {
                                        if (iJJBType == 0)
                                        {
                                            strTemp = " ";
                                        }
                                        else
                                        {
                                            strTemp = "0";
                                        }
                                    }
                                    CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);//合价
                                    //获取暂估合价
                                    strTemp =FileImage.GetNodeAttriValue(tempChildNode, colNameEnQdxmDjCs[9]);
                                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                    if (Math.Abs(decTemp) < (decimal)0.0005)
                                    {
                                        if (iJJBType == 0)
                                        {
                                            strTemp = " ";
                                        }
                                        else
                                        {
                                            strTemp = "0";
                                        }
                                    }
                                    CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                                    //清单明细分解结束
                                    if (!writerJJB.FitsPage(tableQdxmDjcs, 120))
                                    {
                                        tableQdxmDjcs.DeleteLastRow();
                                        //此处需要加入小计和合计信息
                                        CreateNewCell("本页小计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                        CreateNewCell(GetNumString(decJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                                        CreateNewCell(GetNumString(decZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                                        // The page subtotal is folded into the running total
                                        // before printing and zeroed below, so each amount is
                                        // counted once. For example, page 1 at 100 prints 合计 100;
                                        // page 2 at 50 then prints 150.
                                        decHjJe += decJe;
                                        decHjZgj += decZgj;
                                        CreateNewCell("合  计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                        CreateNewCell(GetNumString(decHjJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                                        CreateNewCell(GetNumString(decHjZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                                        CreateNewCell(QdxmDjCsComments[0], fontSun10, iColumnCount, 0, true, 0, 5, 0f, -1f, tableQdxmDjcs);
                                        CreateNewCell(QdxmDjCsComments[1], fontSun10, iColumnCount, 0, true, 2, 5, 0f, -1f, tableQdxmDjcs);
                                        docJJB.Add(tableQdxmDjcs);
                                        docJJB.NewPage();
                                        tableQdxmDjcs.DeleteAllRows();//代替 tableQdxmDjcs=new Table(iLenEg);
                                        iPage++;
                                        k--;
                                        decJe = 0;
                                        decZgj = 0;
                                        bnewpage = true;
                                    }
                                    else if(tempChildNode.HasChildNodes)
                                    {
                                        /////////清单项目详细开始部分////////
                                        WriteQdmxDjcsmx(1,tempChildNode, ref bnewpage, ref iPage, ref tableQdxmDjcs, pSubTitle, pTemp,
                        ref decHjJe, ref decJe, ref decHjZgj, ref decZgj, ref decXjJe, ref decXjZgj, true);
                                    }
                                    ///////清单项目详细结束部分（类似循环而已）////////
                                }
                                else if (tempChildNode.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    bNullTable = false;
                                    hasChildNode = true;
                                    // A detail row placed directly under Qdxm is handed to
                                    // QdDsMxItem through the xccnodeQdxm field. k goes by ref so
                                    // QdDsMxItem can change which child the loop visits next, and
                                    // the section, page and running sums are updated through the
                                    // ref amounts.
                                    xccnodeQdxm = tempChildNode;
                                    QdDsMxItem(ref bnewpage, ref iPage, ref tableQdxmDjcs, pSubTitle,
                        pTemp, 1,ref decXjJe, ref decJe, ref decXjZgj, ref decZgj, ref k, ref decHjJe, ref decHjZgj
                        ,true);
                                }
                            }
                        }
                        // bNullTable is a field; once a heading or detail has cleared it, the
                        // 分部分项合计 row is written from decXjJe/decXjZgj and checked against the
                        // page.
                        if (!bNullTable)
                        {
                            WriteQdDsHj("分部分项合计", tableQdxmDjcs, decXjJe, decXjZgj);
                            WriteQdDsNewPage("分部分项合计", tableQdxmDjcs, ref decHjJe, ref decJe, ref decHjZgj,
                                ref decZgj, pSubTitle, pTemp, decXjJe, decXjZgj);
                        }
                    }
                    else if (tempNode.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Section sums restart from zero, so 单价措施合计 covers only Csxm content,
                        // while page subtotals and running totals carry on.
                        decXjJe = 0;
                        decXjZgj = 0;
                        if (tempNode.HasChildNodes)
                        {
                            XmlNodeList childnode = tempNode.ChildNodes;
                            int icount = childnode.Count;
                            for (int k = 0; k < icount; k++)
                            {
                                tempChildNode = childnode[k];
                                if (tempChildNode.LocalName.Equals("DjCs", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // hasChildNode now reflects only this DjCs node. bNullTable
                                    // turns false on the first DjCs that has children and never
                                    // turns back.
                                    hasChildNode = tempChildNode.HasChildNodes;
                                    if (bNullTable)
                                    {
                                        bNullTable = !hasChildNode;
                                    }
                                    // The 单价措施项目 row is written once per run of bDjcsBegin, and
                                    // only for a DjCs node without children after the table
                                    // already has content.
                                    if (!bDjcsBegin&&!hasChildNode&&!bNullTable)
                                    {
                                        CreateNewCell("单价措施项目", fontSun10, icolQdxmDjCs.Length, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                                        WriteQdDsNewPage("单价措施项目", tableQdxmDjcs, ref decHjJe, ref decJe,
                                            ref decHjZgj, ref decZgj, pSubTitle, pTemp, decXjJe, decXjZgj);
                                        bDjcsBegin = true;
                                    }
                                    // DjCs children go to the detail writer with 10 as the index
                                    // argument and false for bQdxm, whereas Qdxm headings pass 1
                                    // and true.
                                    WriteQdmxDjcsmx(10,tempChildNode, ref bnewpage, ref iPage, ref tableQdxmDjcs, pSubTitle, pTemp,
                        ref decHjJe, ref decJe, ref decHjZgj, ref decZgj, ref decXjJe, ref decXjZgj, false);
                                }
                            }
                        }
                        if (!bNullTable)
                        {
                            WriteQdDsHj("单价措施合计", tableQdxmDjcs, decXjJe, decXjZgj);
                            WriteQdDsNewPage("单价措施合计", tableQdxmDjcs, ref decHjJe, ref decJe, ref decHjZgj,
                                ref decZgj, pSubTitle, pTemp, decXjJe, decXjZgj);
                        }
                    }
                }
                // When nothing was printed, the table still shows both sections: a header, each
                // section heading, a placeholder row with "1" in the first column, and section
                // totals from the untouched zero sums.
                if (bNullTable)
                {
                    QdxmDjcsPageHeader(iPage, tableQdxmDjcs, pSubTitle, pTemp);
                    CreateNewCell("分部分项工程", fontSun10, iColumnCount, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                    int iColspan = 0;
                    for (int k = 0; k < iColumnCount; k++)
                    {
                        // At k == 3 the cell spans two columns and k++ skips the next index, so
                        // iColumnCount - 1 cells cover all iColumnCount columns.
                        if (k == 0) { strTemp = "1"; iColspan = 0; }
                        else if (3 == k) { strTemp = " "; iColspan = 2; k++; }
                        else { strTemp = " "; iColspan = 0; }
                        CreateNewCell(strTemp, fontSun10, iColspan, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                    }
                    WriteQdDsHj("分部分项合计", tableQdxmDjcs, decXjJe, decXjZgj);
                    WriteQdDsNewPage("分部分项合计", tableQdxmDjcs, ref decHjJe, ref decJe, ref decHjZgj,
                        ref decZgj, pSubTitle, pTemp, decXjJe, decXjZgj);
                    CreateNewCell("单价措施项目", fontSun10, iColumnCount, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                    for (int k = 0; k < iColumnCount; k++)
                    {
                        if (k == 0) { strTemp = "1"; iColspan = 0; }
                        else if (3 == k) { strTemp = " "; iColspan = 2; k++; }
                        else { strTemp = " "; iColspan = 0; }
                        CreateNewCell(strTemp, fontSun10, iColspan, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                    }
                    WriteQdDsHj("单价措施合计", tableQdxmDjcs, decXjJe, decXjZgj);
                    WriteQdDsNewPage("单价措施合计", tableQdxmDjcs, ref decHjJe, ref decJe, ref decHjZgj,
                        ref decZgj, pSubTitle, pTemp, decXjJe, decXjZgj);
                }
                // Final page close: the last page's subtotal is added to the running total, and
                // both are printed before the footers. Unlike the in-loop breaks, this block has
                // no fit check.
                CreateNewCell("本页小计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                CreateNewCell(GetNumString(decJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                CreateNewCell(GetNumString(decZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                decHjJe += decJe;
                decHjZgj += decZgj;
                CreateNewCell("合  计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, tableQdxmDjcs);
                CreateNewCell(GetNumString(decHjJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                CreateNewCell(GetNumString(decHjZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, tableQdxmDjcs);
                CreateNewCell(QdxmDjCsComments[0], fontSun10, iColumnCount, 0, true, 0, 5, 0f, -1f, tableQdxmDjcs);
                CreateNewCell(QdxmDjCsComments[1], fontSun10, iColumnCount, 0, true, 2, 5, 0f, -1f, tableQdxmDjcs);
                docJJB.Add(tableQdxmDjcs);
                //计算页码
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12);
                // Same page-count rule as the fee summary: the current page number minus the
                // previous table's last page.
                pTemp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                pTemp.EndText();
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception e)
            {
                LogClass.ExceptionLog(e);
                return false;
            }
        }
        /// <summary>
        /// Called right after a section heading or section total row is added. If the table no
        /// longer fits with a 120-point margin, that row is removed and the page is closed with
        /// 本页小计, 合计 and the footers. A new header is then written and the removed row is rebuilt on
        /// the new page. When the table fits, nothing changes.
        /// </summary>
        private void WriteQdDsNewPage(string strHj,Table insertTable, ref decimal decPageHjje,ref decimal decPageJe,ref decimal decPageHjzgj, ref decimal decPageZgj,Paragraph pSubTitle,PdfTemplate pTemp,decimal decJe,decimal decZgj)
        {
            if (!writerJJB.FitsPage(insertTable, 120))
            {
                insertTable.DeleteLastRow();
                CreateNewCell("本页小计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(GetNumString(decPageJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                CreateNewCell(GetNumString(decPageZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                // The caller's page subtotals are folded into its running totals through the ref
                // parameters, then zeroed below, so the caller's next page starts from zero.
                decPageHjje = decPageHjje + decPageJe;
                decPageHjzgj = decPageHjzgj + decPageZgj;
                CreateNewCell("合  计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(GetNumString(decPageHjje, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                CreateNewCell(GetNumString(decPageHjzgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                CreateNewCell(QdxmDjCsComments[0], fontSun10, icolQdxmDjCs.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(QdxmDjCsComments[1], fontSun10, icolQdxmDjCs.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                docJJB.Add(insertTable);
                docJJB.NewPage();
                insertTable.DeleteAllRows();//代替 tableQdxmDjcs=new Table(iLenEg);
                // iPage is the shared field, incremented before the header so the new page shows
                // its own number.
                iPage++;
                decPageJe = 0;
                decPageZgj = 0;
                //如果为分部分项或单价措施项目方式不同
                QdxmDjcsPageHeader(iPage, insertTable,pSubTitle,pTemp);
                // Only the two section-heading labels are rebuilt as a full-width row. Any other
                // label is treated as a section total and rebuilt with WriteQdDsHj from
                // decJe/decZgj, which are used only for this.
                if (strHj.Equals("分部分项工程") || strHj.Equals("单价措施项目"))
                {
                    CreateNewCell(strHj, fontSun10, icolQdxmDjCs.Length, 0, false, 1, 5, -1f, -1f, insertTable);
                }
                else { WriteQdDsHj(strHj, insertTable, decJe, decZgj); }
            }
        }
        /// <summary>
        /// Adds one section total row: two blank cells, the label, a blank spanning two columns,
        /// three blanks, then the amount and provisional amount formatted by GetNumString with
        /// argument 2. It does no fit check itself, so each caller follows it with
        /// WriteQdDsNewPage.
        /// </summary>
        private void WriteQdDsHj(string strHj,Table insertTable,decimal decJe, decimal decZgj)
        {
            for (int k = 0; k < 2; k++)
            {
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1f, -1f, insertTable);
            }
            CreateNewCell(strHj, fontSun10, 0, 0, false, 0, 5, -1f, -1f, insertTable);
            CreateNewCell(" ", fontSun10, 2, 0, false, 1, 5, -1f, -1f, insertTable);
            for (int k = 0; k < 3; k++)
            {
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1f, -1f, insertTable);
            }
            CreateNewCell(GetNumString(decJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);//合价
            CreateNewCell(GetNumString(decZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);//暂估合价 
        }
        /// <summary>
        /// Writes each child of xnodeParent through QdDsMxItem, handing the node over in the
        /// xccnodeQdxm field. decJe/decZgj are the caller's section totals, decPageJe/decPageZgj
        /// its page subtotals and decPageHjje/decPageHjzgj its running totals; they are relayed in
        /// QdDsMxItem's order. A parent with at least one child clears bNullTable; an empty parent
        /// leaves it unchanged.
        /// </summary>
        private void WriteQdmxDjcsmx(int iBMIdx,XmlNode xnodeParent, ref bool bnewpage, ref int iPage, ref Table insertTable,
            Paragraph pSubTitle, PdfTemplate pTemp,
            ref decimal decPageHjje, ref decimal decPageJe, ref decimal decPageHjzgj, ref decimal decPageZgj,
            ref decimal decJe, ref decimal decZgj,bool bQdxm)
        {
            // iPreRow is reset to -1 before the group's first detail row, as the Qdxm loop also
            // does per group.
            iPreRow = -1;
            XmlNodeList tempChildNodes = xnodeParent.ChildNodes;
            int icount = tempChildNodes.Count;
            if (icount != 0)
            {
                bNullTable = false;
            }
            // k is passed by ref, so QdDsMxItem can move the loop index and change which child is
            // processed next.
            for (int k = 0; k < icount; k++)
            {
                xccnodeQdxm = tempChildNodes[k];
                QdDsMxItem(ref bnewpage,ref iPage, ref insertTable, pSubTitle,
                    pTemp,iBMIdx,ref decJe,ref decPageJe, ref decZgj, ref decPageZgj, ref k, ref decPageHjje,
                    ref decPageHjzgj,bQdxm);
            }
        }
    }
}
