/*
 * Renders material-list tables from XML into the shared iTextSharp document docJJB. Two data
 * writers turn each child node of a parent XML node into one table row, and three others build
 * placeholder tables with blank rows for tables that have no data. The data writers share one
 * loop: put a page header into the Table before the first row of each page and append rows. When
 * FitsPage reports overflow, they pull back the last row, close the page with footer notes, flush,
 * and retry the same node on a fresh page. Every writer also updates iPageCount, which holds the
 * writer's page number when the previous table finished. The data writers print their page total
 * into a small PdfTemplate only after the last page is known. Each writer catches any exception,
 * logs it through LogClass and returns false, so callers see only a success flag and may be left
 * with a partly written document.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Web;
using ZTBCommonLib;

/**********添加部分**********/
using iTextSharp.text;
using iTextSharp.text.pdf;
/**********添加部分**********/

namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        /// <summary>
        /// Writes one table with one row per child of xnodeParent, each row taking eleven attribute
        /// values named by colNameEnFbrgycl[0..10]. It opens a new A4 page, adds a bookmark under
        /// parentOutline, and pages the table by hand with FitsPage. It then prints the total page
        /// count of this table into the template shown by each page header. Returns true when there
        /// are no children or on success, and false after logging any exception.
        /// </summary>
        private bool WriteFbrgyclToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            try
            {
                int intCount = 0;
                Table tableFbrgycl;
                bool bFirstPage = true;
                // iPage is a class field that the header helper prints as "第N页"; it restarts at 1
                // for every table and is incremented on each manual page break below.
                iPage = 1;

                //节点迭代读一个节点下的子节点
                XmlNodeList listFbrgycl;
                XmlNode xnodeFbrgycl;
                int intCfSetCount = 0;

                listFbrgycl = xnodeParent.ChildNodes;
                intCfSetCount = listFbrgycl.Count;

                // With no children nothing is written at all (no page, no bookmark, no page-count
                // update), and bNullTable keeps whatever value it had, so the caller can tell that
                // no table was produced.
                if (intCfSetCount == 0)
                {
                    return true;
                }
                else
                {
                    bNullTable = false;
                }

                // The page size must be set before NewPage for it to apply to the page this table
                // starts on.
                docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                docJJB.NewPage();
                // The title is not added here; it is handed to SetNewPageHeader so it can be
                // repeated at the top of every page of this table.
                Paragraph paTitle = new Paragraph(strTableTitle, fontSun18);
                paTitle.Alignment = Element.ALIGN_CENTER;

                //outline
                pdTemp = new PdfDestination(PdfDestination.FIT);
                // The 50x50 template starts empty; it is placed on each page by the header and
                // only receives its "共N页" text after the loop, when the real page count is known.
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                // The bookmark is created right after NewPage and before any content of this table
                // is added.
                PdfOutline outline0 = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                // The column count comes from the width array, so icolFbrgycl decides how many
                // columns the Table has, while the loop always writes eleven cells per row.
                intCount = icolFbrgycl.GetLength(0); //表的列数
                tableFbrgycl = new Table(intCount);//创建一个intCount列的表
                tableFbrgycl.SetWidths(icolFbrgycl);
                tableFbrgycl.Cellspacing = 1;
                tableFbrgycl.Cellpadding = 2;
                tableFbrgycl.BorderWidth = 0.5f;
                tableFbrgycl.WidthPercentage = 100;

                /***************填入详细数据***************/
                //选择节点
                for (int intIndex = 0; intIndex < intCfSetCount; intIndex++)
                {
                    xnodeFbrgycl = listFbrgycl[intIndex];

                    // bFirstPage is true for the first node and again after every page break, so
                    // the heading rows are rebuilt on each page; DeleteAllRows removes them along
                    // with the data rows.
                    if (bFirstPage)
                    {
                        SetNewPageHeader(iPage, intCount + 1, colNameCnFbrgycl/*单条*/,
                            4/*标段*/, 4/*工程名称*/, 2,
                            false, 0/*扉页页号*/, false, 0/*总书页码*/,
                            paTitle, cbTemp, pTemp, 532, 738,
                            tableFbrgycl);

                        bFirstPage = false;
                    }

                    // A missing or empty attribute becomes a single space, so every cell gets some
                    // text and the row keeps its column layout.
                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[0]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableFbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[1]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableFbrgycl);

                    // The third column joins two attributes: for example "螺纹钢" and "Φ20" become
                    // "螺纹钢、Φ20"; an empty second value adds nothing, and if both are empty the
                    // cell gets a single space.
                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[2]);
                    strGgxh = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[3]);
                    if (!String.IsNullOrEmpty(strGgxh))
                    {
                        strTemp += ("、" + strGgxh);
                    }
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableFbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[4]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableFbrgycl);

                    // The value is converted only to test for zero; the cell still shows the
                    // attribute text as written. For example "0.000000" converts to 0, which is
                    // below the threshold, so the cell becomes blank when iJJBType is 0 and "0"
                    // otherwise, while "12.5" is printed unchanged.
                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[5]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
                    if (Math.Abs(decTemp) < 0.00000005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableFbrgycl);

                    // Same zero test as the previous column, with precision 4 and its own
                    // threshold.
                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[6]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if (Math.Abs(decTemp) < 0.000005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableFbrgycl);

                    // Same zero test with precision 2; this cell is created with different
                    // alignment arguments from the two numeric cells above.
                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[7]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                    if (Math.Abs(decTemp) < 0.00005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableFbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[8]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableFbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[9]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableFbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeFbrgycl, colNameEnFbrgycl[10]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableFbrgycl);

                    //判读下行适合的高度
                    if (!writerJJB.FitsPage(tableFbrgycl, 80))
                    {
                        // FitsPage failed with the new row included, so that row is dropped. This
                        // relies on one node's cells making up exactly the last table row. The
                        // current node is then written again on the next page, because intIndex is
                        // decremented below.
                        tableFbrgycl.DeleteLastRow();

                        // Each full page ends with the same three footer note rows that close the
                        // last page.
                        CreateNewCell(FbrgyclComments[0], fontSun10, intCount, 0,
                                      true, 0, 5, 0, -1, tableFbrgycl);
                        CreateNewCell(FbrgyclComments[1], fontSun10, intCount, 0,
                                      true, 0, 5, 0, -1, tableFbrgycl);
                        CreateNewCell(FbrgyclComments[2], fontSun10, intCount, 0,
                                      true, 2, 5, 0, -1, tableFbrgycl);

                        // Adding the table emits the header and all rows gathered for this page;
                        // NewPage then starts the next page before the Table is emptied and
                        // reused.
                        docJJB.Add(tableFbrgycl);
                        docJJB.NewPage();

                        tableFbrgycl.DeleteAllRows();

                        iPage++;
                        // Stepping back one index makes the for loop revisit the node whose row
                        // was just removed, so no node is skipped. For example, if node 17
                        // overflows page 1, page 2 begins with node 17.
                        intIndex--;
                        bFirstPage = true;
                    }
                }

                // After the loop the last, partly filled page gets the same footer rows and is
                // flushed.
                CreateNewCell(FbrgyclComments[0], fontSun10, intCount, 0,
                                     true, 0, 5, 0, -1, tableFbrgycl);
                CreateNewCell(FbrgyclComments[1], fontSun10, intCount, 0,
                              true, 0, 5, 0, -1, tableFbrgycl);
                CreateNewCell(FbrgyclComments[2], fontSun10, intCount, 0,
                              true, 2, 5, 0, -1, tableFbrgycl);

                docJJB.Add(tableFbrgycl);

                /****************写入页码********************/
                pTemp.BeginText();
                // The total is the pages this table used: if the previous table left iPageCount at
                // 5 and this one ends on page 8, "共3页" is printed. Because the template is shared,
                // the text appears on every page where the header placed it.
                pTemp.SetFontAndSize(baseSunFont, 12);
                pTemp.ShowText("共"
                              + Convert.ToString(writerJJB.PageNumber - iPageCount)
                              + "页");
                pTemp.EndText();
                // Stores the current page number so the next table's count starts after this
                // table's last page.
                iPageCount = writerJJB.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);

                return false;
            }
        }

        /// <summary>
        /// Builds the heading of one page for the Cbrgycl table. It adds two centred title lines
        /// directly to the document, then appends rows to insertTable: project name beside "第N页",
        /// section number beside a blank cell, and one bold cell per column heading. It also places
        /// pTemp on the current page so the page total written later shows next to the page number.
        /// arrayFirstText must have at least icolNum entries.
        /// </summary>
        private void CbrgyclPageHeader(int iPage, int icolNum,
                                       string[] arrayFirstText, int iPrjColSpan, int iBDColSpan, int iPageColSpan,
                                       Table insertTable, string strParentTitle, string strChildTitle, PdfTemplate pTemp)
        {
            // The child title uses a new 18-point black font built from baseSunFont; the parent
            // title uses the shared fontSun18.
            iTextSharp.text.Font fontChildTitle = new iTextSharp.text.Font(baseSunFont, 18, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK); //18号字
            Paragraph paParent = new Paragraph(strParentTitle, fontSun18);
            paParent.Alignment = Element.ALIGN_CENTER;
            // The titles go straight into the document, ahead of the table, so they appear above
            // the table on each page the header is rebuilt for.
            docJJB.Add(paParent);

            Paragraph paFirstTitle = new Paragraph(strChildTitle, fontChildTitle);
            paFirstTitle.Alignment = Element.ALIGN_CENTER;
            docJJB.Add(paFirstTitle);

            // The border width is cleared on every call, after the caller has set 0.5.
            insertTable.BorderWidth = 0;

            // At most one zero span is raised to 1: (0, 3) becomes (1, 3) and (4, 0) becomes (4,
            // 1), but (0, 0) only becomes (1, 0), giving a combined span of 1.
            if (0 == iPrjColSpan)
            {
                iPrjColSpan = 1;
            }
            else if (0 == iBDColSpan)
            {
                iBDColSpan = 1;
            }

            // The project name cell uses the combined span iPrjColSpan + iBDColSpan, and the page
            // cell uses iPageColSpan. With the caller's values 4 + 3 and 2, the two cells cover
            // nine columns.
            CreateNewCell("工程名称：" + strGcmc, fontSun12, (iPrjColSpan + iBDColSpan), 0,
                          true, 0, 4, 0, -1,
                          insertTable);

            // The template is drawn at a fixed position on the current page's direct content; its
            // "共N页" text is filled in only after the whole table is written.
            cbTemp.AddTemplate(pTemp, 532, 712);
            CreateNewCell("第" + iPage.ToString() + "页      ",
                          fontSun12, iPageColSpan, 0,
                          true, 2, 4, 0, -1,
                          insertTable);

            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, (iPrjColSpan + iBDColSpan), 0,
                          true, 0, 4, 0, -1,
                          insertTable);

            CreateNewCell("   ", fontSun12, iPageColSpan, 0,
                          true, 2, 4, 0, -1,
                          insertTable);

            // One heading cell per column, read from arrayFirstText in order; this row is part of
            // the table, so it is cleared by DeleteAllRows and rebuilt here on each new page.
            for (int i = 0; i < icolNum; i++)
            {
                CreateNewCell(arrayFirstText[i], fontBoldSun10, 0, 2,
                     true, 1, 5, -1, -1,
                     insertTable);
            }
        }

        /// <summary>
        /// Writes the Cbrgyclzjxx table with one ten-cell row per child of xnodeParent, using
        /// CbrgyclPageHeader for the two-line title and the heading rows. It does not set the page
        /// size, start a new page or add a bookmark itself, so its first rows go onto whatever page
        /// is current. parentOutline is not used. Otherwise it follows the same paging, footer and
        /// page-count steps as WriteFbrgyclToPDF, with a FitsPage margin of 100 and four footer
        /// note rows.
        /// </summary>
        private bool WriteCbrgyclZjxxToPDF(XmlNode xnodeParent, PdfOutline parentOutline, 
            string strParentTitle, string strChildTitle)
        {
            try
            {
                int intCount = 0;
                Table tableCbrgycl;
                bool bFirstPage = true;
                iPage = 1;

                //节点迭代读一个节点下的子节点
                XmlNodeList listCbrgycl;
                XmlNode xnodeCbrgycl;
                int intCfSetCount = 0;

                listCbrgycl = xnodeParent.ChildNodes;
                intCfSetCount = listCbrgycl.Count;

                // An empty node list returns true without writing anything, leaving bNullTable and
                // iPageCount unchanged.
                if (intCfSetCount == 0)
                {
                    return true;
                }
                else
                {
                    bNullTable = false;
                }

                //outline
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                // Empty template for the page total; CbrgyclPageHeader places it at (532, 712) on
                // each page, and it is filled in after the loop.
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);

                // The column count passed to the header is the length of icolCbrgyclZjxx, so the
                // header loop reads that many names from colNameCnCbrgyclZjxx.
                intCount = icolCbrgyclZjxx.GetLength(0); //表的列数
                tableCbrgycl = new Table(intCount);//创建一个intCount列的表
                tableCbrgycl.SetWidths(icolCbrgyclZjxx);
                tableCbrgycl.Cellspacing = 1;
                tableCbrgycl.Cellpadding = 2;
                tableCbrgycl.BorderWidth = 0.5f;
                tableCbrgycl.WidthPercentage = 100;

                /***************填入详细数据***************/
                //选择节点
                for (int intIndex = 0; intIndex < intCfSetCount; intIndex++)
                {
                    xnodeCbrgycl = listCbrgycl[intIndex];

                    if (bFirstPage)
                    {
                        // The header receives 4 and 3 as the project-name and section spans and 2
                        // as the page-cell span, plus both title strings.
                        CbrgyclPageHeader(iPage, intCount/*整创建单条填入*/,
                            colNameCnCbrgyclZjxx/*单条*/,
                            4/*工程名称*/,
                            3/*标段*/,
                            2,
                            tableCbrgycl, strParentTitle, strChildTitle, pTemp);

                        bFirstPage = false;
                    }

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[0]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[1]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableCbrgycl);

                    // As in the Fbrgycl table, two attributes share one cell joined by "、" when
                    // the second is not empty.
                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[2]);
                    strGgxh = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[3]);
                    if (!String.IsNullOrEmpty(strGgxh))
                    {
                        strTemp += ("、" + strGgxh);
                    }
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[4]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                            tableCbrgycl);

                    // The value is converted only to test for zero: below the threshold it prints
                    // blank when iJJBType is 0 and "0" otherwise; any other value keeps its
                    // original attribute text.
                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[5]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
                    if (Math.Abs(decTemp) < 0.00000005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[6]);
                    // Columns 6, 7 and 8 all use the precision-2 zero test, so a value such as
                    // "0.00" becomes blank or "0" depending on iJJBType.
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                    if (Math.Abs(decTemp) < 0.00005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[7]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                    if (Math.Abs(decTemp) < 0.00005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[8]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                    if (Math.Abs(decTemp) < 0.00005M)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                            tableCbrgycl);

                    strTemp = FileImage.GetNodeAttriValue(xnodeCbrgycl, colNameEnCbrgycl[9]);
                    if (String.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                            tableCbrgycl);

                    //判读下行适合的高度
                    if (!writerJJB.FitsPage(tableCbrgycl, 100))
                    {
                        // The overflowing row is removed and the node is retried on the next page,
                        // after the four footer notes close the current page.
                        tableCbrgycl.DeleteLastRow();

                        CreateNewCell(CbrgyclZjxxComments[0], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                        CreateNewCell(CbrgyclZjxxComments[1], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                        CreateNewCell(CbrgyclZjxxComments[2], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                        CreateNewCell(CbrgyclZjxxComments[3], fontSun10, intCount, 0, true, 2, 5, 0, -1, tableCbrgycl);

                        docJJB.Add(tableCbrgycl);
                        docJJB.NewPage();

                        tableCbrgycl.DeleteAllRows();

                        iPage++;
                        // Decrementing intIndex cancels the loop's increment, so the same node is
                        // the first data row of the new page.
                        intIndex--;
                        bFirstPage = true;
                    }
                }

                // The final page receives the same four footer rows as every full page before the
                // table is flushed.
                CreateNewCell(CbrgyclZjxxComments[0], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                CreateNewCell(CbrgyclZjxxComments[1], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                CreateNewCell(CbrgyclZjxxComments[2], fontSun10, intCount, 0, true, 0, 5, 0, -1, tableCbrgycl);
                CreateNewCell(CbrgyclZjxxComments[3], fontSun10, intCount, 0, true, 2, 5, 0, -1, tableCbrgycl);

                docJJB.Add(tableCbrgycl);

                /****************写入页码********************/
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12);
                // For example, with iPageCount 3 before this table and a final page number of 5,
                // the shared template shows "共2页".
                pTemp.ShowText("共"
                              + Convert.ToString(writerJJB.PageNumber - iPageCount)
                              + "页");
                pTemp.EndText();
                iPageCount = writerJJB.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);

                return false;
            }
        }

        /// <summary>
        /// Writes a one-page placeholder for a table that has no data, picked by iTableNameIdx from
        /// tableNameCn. It adds a title, heading rows with the fixed text "第1页 共1页", column
        /// headings, and two blank rows. Depending on the arguments and the index, it also adds a
        /// total row, a signature row and footer notes. The page-number template is created but
        /// never written to, because the page text is fixed. iPageCount still moves to the current
        /// page so the next table's count is correct.
        /// </summary>
        private bool WriteEmptyTableToPDF(int iTableNameIdx,
            int[] varColWidth, string[] varColNameCn,
            PdfOutline parentOutline,
            int iPrjColSpan, int iBDColSpan,
            int iPageColSpan,
            float tempX, float tempY,//页码在模板中的位置
            int iHjColSpan = -1, int iHjStart = -1,
            Boolean bGfsj = false)
        {
            try
            {
                // White 10-point text lets the first cell of each blank row hold a digit without
                // it showing on the page.
                iTextSharp.text.Font gapFont = new iTextSharp.text.Font(baseSunFont, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE); //10号白色字体
                string strTitle = tableNameCn[iTableNameIdx];

                docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                docJJB.NewPage();
                Paragraph paTitle = new Paragraph(strTitle, fontSun18);
                paTitle.Alignment = Element.ALIGN_CENTER;

                //outline
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                PdfOutline outline0 = new PdfOutline(parentOutline, pdTemp, strTitle);

                int icolNum = varColWidth.GetLength(0);
                Table tableCommObj = new Table(icolNum);
                tableCommObj.SetWidths(varColWidth);
                tableCommObj.Cellspacing = 1;
                tableCommObj.Cellpadding = 2;
                tableCommObj.BorderWidth = 0.5f;
                tableCommObj.WidthPercentage = 100;

                tableCommObj.BorderWidth = 0;

                // The title paragraph is added to the document ahead of the table.
                docJJB.Add(paTitle);

                tableCommObj.BorderWidth = 0;

                // As in CbrgyclPageHeader, at most one of the two spans is raised from 0 to 1,
                // with the project span checked first.
                if (0 == iPrjColSpan)
                {
                    iPrjColSpan = 1;
                }
                else if (0 == iBDColSpan)
                {
                    iBDColSpan = 1;
                }

                CreateNewCell("工程名称：" + strGcmc, fontSun12, (iPrjColSpan + iBDColSpan), 0,
                              true, 0, 4, 0, -1,
                              tableCommObj);
                // The page cell is literal text, since this placeholder always fits on one page.
                CreateNewCell("第1页 共1页",
                              fontSun12, iPageColSpan, 0,
                              true, 2, 4, 0, -1,
                              tableCommObj);

                CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, (iPrjColSpan + iBDColSpan), 0,
                              true, 0, 4, 0, -1,
                              tableCommObj);

                CreateNewCell("  ", fontSun12, iPageColSpan, 0,
                              true, 2, 4, 0, -1,
                              tableCommObj);

                for (int i = 0; i < icolNum; i++)
                {
                    CreateNewCell(varColNameCn[i], fontBoldSun10, 0, 0,
                         true, 1, 5, -1, -1,
                         tableCommObj);
                }

                // Exactly two blank rows follow the headings; the first cell of each holds 0 or 1
                // in the white gap font, and every other column gets a plain space.
                for (int i = 0; i < 2; i++)
                {
                    for (int j = 0; j < icolNum; j++)
                    {
                        if (0 == j)
                        {
                            CreateNewCell(i.ToString(), gapFont, 0, 0,
                                    false, 1, 5, -1, -1,
                                    tableCommObj);
                        }
                        else
                        {
                            CreateNewCell(" ", fontSun10, 0, 0,
                                    false, 1, 5, -1, -1,
                                    tableCommObj);
                        }
                    }
                }

                // An iHjColSpan of -1, the default, means the table has no total row.
                if (-1 != iHjColSpan)
                {
                    // With bGfsj the total row has just two cells: "合  计" and one blank cell
                    // passed icolNum - iHjColSpan, for example 3 and 5 in an eight-column table.
                    if (bGfsj)
                    {
                        CreateNewCell("合  计", fontSun10, iHjColSpan, iHjColSpan,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);

                        CreateNewCell(" ", fontSun10, iHjColSpan, icolNum - iHjColSpan,
                                     false, 2, 5, -1, -1,
                                     tableCommObj);
                    }
                    else if ((4 == iTableNameIdx) || (5 == iTableNameIdx))
                    {
                        // For tables 4 and 5 the total cell comes first, with no leading blanks
                        // even when iHjStart is above 0.
                        CreateNewCell("合  计", fontSun10, iHjColSpan, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);

                        // Filling resumes after the total cell. When iHjColSpan is 0 the cell
                        // still takes one column, so the start moves by one: for example iHjStart
                        // 0 with span 0 fills from column 1.
                        int iHjFillStart = iHjStart + iHjColSpan;
                        if (0 == iHjColSpan)
                        {
                            iHjFillStart++;
                        }

                        for (int i = iHjFillStart; i < icolNum; i++)
                        {
                            // The last column of the total row shows "-" and the other filled
                            // columns stay blank; for example, with 5 columns and a fill start of
                            // 3, column 3 is blank and column 4 is "-".
                            if (icolNum - 1 == i)
                            {
                                CreateNewCell("-", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                            }
                            else
                            {
                                CreateNewCell(" ", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                            }
                        }
                    }
                    else if (9 == iTableNameIdx)
                    {
                        // Table 9 writes a fixed seven-cell total row, with "合  计" in the second
                        // cell and dashes in the third, fourth and sixth, whatever icolNum is.
                        CreateNewCell(" ", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell("合  计", fontSun10, 0, 0,
                                      true, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell("-", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell("-", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell(" ", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell("-", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                        CreateNewCell(" ", fontSun10, 0, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);
                    }
                    else
                    {
                        // The general case puts iHjStart blank cells before the total. For
                        // example, with six columns, iHjStart 1 and span 2, this gives 1 blank,
                        // the total over 2, then blanks for columns 3 to 5.
                        for (int i = 0; i < iHjStart; i++)
                        {
                            CreateNewCell(" ", fontSun10, 0, 0,
                                          false, 1, 5, -1, -1,
                                          tableCommObj);
                        }

                        CreateNewCell("合  计", fontSun10, iHjColSpan, 0,
                                      false, 1, 5, -1, -1,
                                      tableCommObj);

                        int iHjFillStart = iHjStart + iHjColSpan;
                        if (0 == iHjColSpan)
                        {
                            iHjFillStart++;
                        }

                        for (int i = iHjFillStart; i < icolNum; i++)
                        {
                            CreateNewCell(" ", fontSun10, 0, 0,
                                          false, 1, 5, -1, -1,
                                          tableCommObj);
                        }
                    }
                }

                //各表额外添加的签名-复核判断
                int iSignCSpan = -1;
                // Only tables 3 and 13 get a signature row; iSignCSpan is the width of the
                // preparer cell, and the reviewer cell takes the remaining icolNum - iSignCSpan
                // columns.
                if (3 == iTableNameIdx)
                {
                    iSignCSpan = 4;
                }
                else if (13 == iTableNameIdx)
                {
                    iSignCSpan = 6;
                }

                if (-1 != iSignCSpan)
                {
                    CreateNewCell("编制人（造价人员）：" + strBzr, fontSun12, iSignCSpan, 0,
                                          true, 0, 4, 0, -1,
                                          tableCommObj);

                    // The reviewer text depends on iJJBType: 1 gives a blank cell, and any other
                    // value prints the reviewer label with strFhr.
                    if (1 == iJJBType)
                    {
                        strTemp = " ";//投标阶段此部分为空
                    }
                    else
                    {
                        strTemp = "复核人（造价工程师）：" + strFhr;
                    }

                    CreateNewCell(strTemp, fontSun12, icolNum - iSignCSpan, 0,
                                  true, 2, 4, 0, -1,
                                  tableCommObj);
                }

                //各表额外添加部分
                if (3 == iTableNameIdx)
                {
                    // Footer notes are chosen by table index: two rows for tables 3, 4, 5, 7 and
                    // 9, three for 11, and four for 13, each spanning the full width. Other
                    // indices get none.
                    CreateNewCell(ZjCsComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(ZjCsComments[1], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (4 == iTableNameIdx)
                {
                    CreateNewCell(QtxmComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(QtxmComments[1], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (5 == iTableNameIdx)
                {
                    CreateNewCell(ZljeComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(ZljeComments[1], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (7 == iTableNameIdx)
                {
                    CreateNewCell(ZygczgComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(ZygczgComments[1], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (9 == iTableNameIdx)
                {
                    CreateNewCell(ZcbfwfComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(ZcbfwfComments[1], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (11 == iTableNameIdx)
                {
                    CreateNewCell(FbrgyclComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(FbrgyclComments[1], fontSun10, icolNum, 0,
                                  true, 0, 5, 0, -1,
                                  tableCommObj);

                    CreateNewCell(FbrgyclComments[2], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }
                else if (13 == iTableNameIdx)
                {
                    CreateNewCell(ZjxmjdkzffjComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                    CreateNewCell(ZjxmjdkzffjComments[1], fontSun10, icolNum, 0,
                                  true, 0, 5, 0, -1,
                                  tableCommObj);
                    CreateNewCell(ZjxmjdkzffjComments[2], fontSun10, icolNum, 0,
                                  true, 0, 5, 0, -1,
                                  tableCommObj);
                    CreateNewCell(ZjxmjdkzffjComments[3], fontSun10, icolNum, 0,
                                  true, 2, 5, 0, -1,
                                  tableCommObj);
                }

                /***************填入详细数据***************/
                docJJB.Add(tableCommObj);
                // Records the page this placeholder ended on, so the next table's "共N页" counts
                // from here.
                iPageCount = writerJJB.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);

                return false;
            }
        }

        /// <summary>
        /// Writes a one-page placeholder summary table titled "单位工程" + strTitle + "汇总表", with a
        /// bookmark under parentOutline. WriteFywjPageHeader builds the heading for page 1,
        /// followed by four blank rows, a total row and two footer notes. The page-count template
        /// then receives the fixed text "共1页".
        /// </summary>
        private bool WriteFywjEmptyTableToPDF(string strTitle, PdfOutline parentOutline)
        {
            try
            {
                iTextSharp.text.Font gapFont = new iTextSharp.text.Font(baseSunFont, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE); //10号白色字体

                docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                docJJB.NewPage();
                // The same composed title is used for the heading paragraph and the bookmark text.
                Paragraph paTitle = new Paragraph("单位工程" + strTitle + "汇总表", fontSun18);
                paTitle.Alignment = Element.ALIGN_CENTER;

                //outline
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                PdfOutline outline0 = new PdfOutline(parentOutline, pdTemp, "单位工程" + strTitle + "汇总表");

                int icolNum = icolDwgcFywj.GetLength(0);
                Table tableCommObj = new Table(icolNum);
                tableCommObj.SetWidths(icolDwgcFywj);
                tableCommObj.Cellpadding = 2;
                // This table uses cell spacing 2, where the other tables here use 1.
                tableCommObj.Cellspacing = 2;
                tableCommObj.BorderWidth = 0.5f;
                tableCommObj.WidthPercentage = 100; //占页面宽度 100%

                /*************页面内容*************/
                WriteFywjPageHeader(1, paTitle, pTemp, tableCommObj);

                // Four blank rows; in each, the first cell holds the row digit in white, the
                // second cell is passed a span of 2 in the white font, and the remaining columns
                // get plain spaces.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < icolNum; j++)
                    {
                        if (0 == j)
                        {
                            CreateNewCell(i.ToString(), gapFont, 0, 0,
                                    false, 1, 5, -1, -1,
                                    tableCommObj);
                        }
                        else if (1 == j)
                        {
                            CreateNewCell(" ", gapFont, 2, 0,
                                    false, 1, 5, -1, -1,
                                    tableCommObj);
                            // The extra increment skips the column already covered by the
                            // two-column cell. For example, with 5 columns the cells are written
                            // at j = 0, 1, 3 and 4.
                            j++;
                        }
                        else
                        {
                            CreateNewCell(" ", fontSun10, 0, 0,
                                    false, 1, 5, -1, -1,
                                    tableCommObj);
                        }
                    }
                }

                // The total row is strTitle followed by "合计" in a cell passed a span of 3,
                // followed by two single blank cells.
                CreateNewCell(strTitle + "合计", fontSun10, 3, 0,
                              false, 0, 5, -1, -1,
                              tableCommObj);

                CreateNewCell(" ", fontSun10, 0, 0,
                              false, 1, 5, -1, -1,
                              tableCommObj);
                CreateNewCell(" ", fontSun10, 0, 0,
                              false, 1, 5, -1, -1,
                              tableCommObj);

                // Two full-width note rows close the table before it is added to the document.
                CreateNewCell(FywjComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                CreateNewCell(FywjComments[1], fontSun10, icolNum, 0,
                              true, 2, 5, 0, -1,
                              tableCommObj);

                /***************填入详细数据***************/
                docJJB.Add(tableCommObj);

                /****************写入页码********************/
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12);
                // The count is fixed at one page, unlike the data writers, which compute it from
                // the page numbers.
                pTemp.ShowText("共1页");
                pTemp.EndText();
                // Keeps iPageCount in step so the next table's total counts from this page.
                iPageCount = writerJJB.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);

                return false;
            }
        }

        /// <summary>
        /// Writes a one-page placeholder for the Clzg table, with the title and a bookmark on a new
        /// A4 page. SetClzgNewPageHeader builds the heading for page 1, followed by four blank
        /// rows, a total row and three footer notes. The page-count template receives the fixed
        /// "共1页".
        /// </summary>
        private bool WriteClzgEmptyTableToPDF(string strTableTitle, PdfOutline parentOutline)
        {
            try
            {
                iTextSharp.text.Font gapFont = new iTextSharp.text.Font(baseSunFont, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE); //10号白色字体

                docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                docJJB.NewPage();
                Paragraph paTitle = new Paragraph(strTableTitle, fontSun18);
                paTitle.Alignment = Element.ALIGN_CENTER;

                //outline
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                PdfOutline outline0 = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                int icolNum = icolClzg.GetLength(0);
                Table tableCommObj = new Table(icolNum);
                tableCommObj.SetWidths(icolClzg);
                tableCommObj.Cellspacing = 1;
                tableCommObj.Cellpadding = 2;
                tableCommObj.BorderWidth = 0.5f;
                tableCommObj.WidthPercentage = 100;

                //工程头部
                tableCommObj.BorderWidth = 0;

                /************表头部分*************/
                SetClzgNewPageHeader(1, icolNum,
                    paTitle, pTemp, tableCommObj
                    );

                // Each of the four blank rows has its digit in white in the first cell and plain
                // spaces in every other column of icolClzg.
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < icolNum; j++)
                    {
                        if (0 == j)
                        {
                            CreateNewCell(i.ToString(), gapFont, 0, 0, false, 1, 5, -1, -1, tableCommObj);
                        }
                        else
                        {
                            CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableCommObj);
                        }
                    }
                }

                // The total label cell is passed a span of 6, and two single blank cells follow
                // it.
                CreateNewCell("合  计", fontSun10, 6, 0, false, 1, 5, -1, -1, tableCommObj);
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableCommObj);
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableCommObj);

                // Three full-width note rows come from ClzgComments before the table is added.
                CreateNewCell(ClzgComments[0], fontSun10, icolNum, 0,
                                      true, 0, 5, 0, -1,
                                      tableCommObj);

                CreateNewCell(ClzgComments[1], fontSun10, icolNum, 0,
                              true, 0, 5, 0, -1,
                              tableCommObj);

                CreateNewCell(ClzgComments[2], fontSun10, icolNum, 0,
                              true, 2, 5, 0, -1,
                              tableCommObj);

                /***************填入详细数据***************/
                docJJB.Add(tableCommObj);

                /****************写入页码********************/
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12);
                // The placeholder is always written as one page, so the template text does not
                // depend on the page numbers.
                pTemp.ShowText("共1页");
                pTemp.EndText();
                iPageCount = writerJJB.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);

                return false;
            }
        }
    }
}
