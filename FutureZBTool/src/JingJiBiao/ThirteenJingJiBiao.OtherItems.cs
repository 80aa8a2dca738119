/*
 * Renders four iTextSharp tables (其他项目, 暂列金额, 材料暂估单价, 专业工程暂估价) into the shared document docJJB,
 * plus page-header helpers for the 材料暂估单价 and 计日工 tables. Each writer treats the child nodes of
 * one XML node as rows and reads their attributes by the names in its colNameEn* array. Cells are
 * added row by row to a Table, and the table is flushed to the document whenever
 * writerJJB.FitsPage fails; the header then repeats on the next page. The writers share the fields
 * docJJB, writerJJB, cbTemp, pdTemp, iPage, iPageCount, strTemp and decTemp. iPageCount must hold
 * the page number where the previous table ended, because each writer's 共N页 total is measured from
 * it and it is then advanced.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZTBCommonLib;

namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        #region 其他项目
        /// <summary>
        /// 其他项目
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private Boolean WriteQtxmToPDF(XmlNode xnodeParent, PdfOutline parentOutline, String strTableTitle)
        {
            // Each child of xnodeParent becomes one row. Returns true when finished or when there
            // are no rows, and false after logging any exception. The attribute at
            // colNameEnQtmx[5] decides how each row's amount is shown and whether it counts toward
            // the 合计 row.
            int iColNum;
            Table mainTable;
            // bNewPage makes the loop write the page header before the first row and again after
            // every page break.
            Boolean bNewPage = true;
            // iPage is a field shared by all the table writers, so each table restarts its own 第N页
            // numbering at 1.
            iPage = 1;
            XmlNodeList nodeListChilds;
            XmlNode tempNode;
            int listCount = 0;
            decimal sumJE = 0;
            // temtemp holds what the current row added to sumJE, so a row pushed to the next page
            // can be taken back out of the total before it is read again.
            decimal temtemp = 0;
            String pqdxz;
            try
            {
                nodeListChilds = xnodeParent.ChildNodes; //获取数据集 
                listCount = nodeListChilds.Count;      //数据数量
                // With no child nodes the method returns before any page is opened, so an empty
                // table adds nothing to the PDF and leaves bNullTable as it was.
                if (listCount != 0)
                {
                    bNullTable = false;
                }
                else
                {
                    return true;
                }
                //创建新页面 借鉴其他导出word 做法 
                docJJB.SetPageSize(PageSize.A4);
                // Every table starts on a fresh A4 page. The title paragraph is not added here; it
                // is handed to the header call inside the loop.
                docJJB.NewPage();

                //添加标题
                Paragraph subTitle = new Paragraph(strTableTitle, fontSun18);
                subTitle.Alignment = Element.ALIGN_CENTER;

                //pdf锚点
                pdTemp = new PdfDestination(PdfDestination.FIT);
                //获取页面精准位置来写页码
                cbTemp = writerJJB.DirectContent;
                // The 50x50 template goes next to the 第N页 cell on each page and is only written
                // into after the last row, once this table's page count is known. Because a PDF
                // template can be filled after it has been placed, every page shows the same final
                // 共N页.
                PdfTemplate template = cbTemp.CreateTemplate(50, 50);
                //创建本页标题
                PdfOutline myOutline = new PdfOutline(parentOutline, pdTemp, strTableTitle);              

                // The column count comes from the length of the width array, so the cells added
                // per row and in the header must fill exactly that many columns.
                iColNum = icolQtxm.GetLength(0);
                mainTable = new Table(iColNum);
                mainTable.SetWidths(icolQtxm);
                mainTable.Cellspacing = 1;
                mainTable.Cellpadding = 2;
                mainTable.BorderWidth = 0.5f;
                mainTable.WidthPercentage = 100f;

                for (Int32 li = 0; li < listCount; li++)
                {
                    tempNode = nodeListChilds[li];

                    if (bNewPage == true)
                    {
                        // The header call gets iColNum + 1 and the coordinates 530, 738, the same
                        // position SetClzgNewPageHeader uses for the page-count template.
                        SetNewPageHeader(iPage, iColNum + 1, colNameCnQtmx, 2, 0, 0, false, 0, false, 0,
                            subTitle, cbTemp, template, 530, 738, mainTable);

                        bNewPage = false;
                    }

                    // pqdxz is read first because it decides both what the amount cell shows and
                    // whether the amount counts toward the total.
                    pqdxz = FileImage.GetNodeAttriValue(tempNode, colNameEnQtmx[5]);
                    
                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnQtmx[0]);
                    // Missing or empty attribute values are printed as a single space instead of
                    // empty cell text.
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnQtmx[1]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    // Resetting temtemp each row means rows that are not summed subtract 0 if they
                    // have to be retried on a new page.
                    temtemp = 0;
                    // Rows whose pqdxz is exactly "2.1" show "--" in place of an amount and add
                    // nothing to sumJE.
                    if (!String.IsNullOrEmpty(pqdxz) && pqdxz.Equals("2.1"))
                    {
                        CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);
                    }
                    else
                    {
                        strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnQtmx[3]);
                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                        // Values with a magnitude under 0.0005 count as zero: they print blank
                        // when iJJBType is 0 and "0" otherwise. Any other value prints as the
                        // original attribute text, not as the converted decimal. For example,
                        // "0.0001" prints blank for iJJBType 0, while "12.5" prints "12.5".
                        if (Math.Abs(decTemp) < 0.0005M)
                        {
                            if (iJJBType == 0)
                                strTemp = " ";
                            else
                                strTemp = "0";
                        }
                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);
                        // Only rows with a non-empty pqdxz other than "2" are summed; an empty
                        // pqdxz or "2" shows the amount but adds nothing. For example, rows (pqdxz
                        // "1", 100), ("2", 50) and ("", 30) give a sumJE of 100.
                        if (!String.IsNullOrEmpty(pqdxz) && !pqdxz.Equals("2"))
                        {
                            temtemp = decTemp;
                            sumJE += temtemp;
                        }
                    }

                    
                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnQtmx[4]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);


                    // The fit test runs after the whole row is in the table. It keeps 80 units
                    // free at the bottom for the two comment rows that close each page.
                    if (writerJJB.FitsPage(mainTable, 80) == false)//在加之前判断
                    {
                        // On overflow, the row just added is removed, the comment rows close the
                        // page, and the table is written out.
                        mainTable.DeleteLastRow();
                        CreateNewCell(QtxmComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                            mainTable);
                        CreateNewCell(QtxmComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                            mainTable);
                        docJJB.Add(mainTable);

                        //换页
                        docJJB.NewPage();
                        // DeleteAllRows empties the same Table object, so the next page starts
                        // with a fresh header followed by the retried row.
                        mainTable.DeleteAllRows();
                        iPage++;
                        //补充上如果是在新页面添加行失败，需要退回到上一行，不添加新行
                        li--;
                        // The row's amount was already counted, and li-- sends the loop back to
                        // the same node, so it is subtracted here. This keeps each row counted
                        // once, on the page where it finally lands.
                        sumJE -= temtemp;
                        bNewPage = true;
                    }
                }


                // The total row puts "合  计" across the first two columns, the formatted sumJE
                // under the amount column and "--" in the last column. The two comment rows
                // follow, as on every page.
                CreateNewCell("合  计", fontSun10, 2, 0, true, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(GetNumString(sumJE, 2), fontSun10, 0, 0, true, 2, 5, -1, -1,
                    mainTable);

                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(QtxmComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                    mainTable);
                CreateNewCell(QtxmComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                    mainTable);

                // The final chunk is added without another FitsPage test.
                docJJB.Add(mainTable);
                //添加页尾添写页码
                template.BeginText();
                template.SetFontAndSize(baseSunFont, 12);
                // This table's page count is the writer's current page number minus iPageCount,
                // where the previous table ended. For example, if the previous table ended at page
                // 5 and this one fills pages 6 to 8, the template shows 共3页.
                template.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                template.EndText();

                // Storing the current page number lets the next table compute its own count. Any
                // pages added by other code between tables would be counted into the next table's
                // total.
                iPageCount = writerJJB.PageNumber;

                return true;

            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false; pages already added stay in the
                // document.
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
        #endregion

        #region 暂列金额
        /// <summary>
        /// 暂列金额
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private Boolean WriteZljeToPDF(XmlNode xnodeParent, PdfOutline parentOutline, String strTableTitle)
        {
            // Same flow as WriteQtxmToPDF for the 暂列金额 table: five cells per row from
            // colNameEnZlje, and every row's amount (attribute index 3) is added to the total with
            // no pqdxz filter.
            int iColNum;
            Table mainTable;
            Boolean bNewPage = true;
            iPage = 1;
            XmlNodeList nodeListChilds;
            XmlNode tempNode;
            int listCount = 0;
            decimal sumJE = 0;
            decimal temtemp = 0;
            try
            {
                nodeListChilds = xnodeParent.ChildNodes; //获取数据集 
                listCount = nodeListChilds.Count;      //数据数量
                if (listCount != 0)
                {
                    bNullTable = false;
                }
                else
                {
                    return true;
                }
                //创建新页面 借鉴其他导出word 做法 
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();

                //添加标题
                Paragraph subTitle = new Paragraph(strTableTitle, fontSun18);
                subTitle.Alignment = Element.ALIGN_CENTER;

                //pdf锚点
                pdTemp = new PdfDestination(PdfDestination.FIT);
                //获取页面精准位置来写页码
                cbTemp = writerJJB.DirectContent;
                PdfTemplate template = cbTemp.CreateTemplate(50, 50);
                //创建本页标题
                PdfOutline myOutline = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                iColNum = icolZlje.GetLength(0);
                mainTable = new Table(iColNum);
                mainTable.SetWidths(icolZlje);
                mainTable.Cellspacing = 1;
                mainTable.Cellpadding = 2;
                mainTable.BorderWidth = 0.5f;
                mainTable.WidthPercentage = 100f;

                for (Int32 li = 0; li < listCount; li++)
                {
                    tempNode = nodeListChilds[li];

                    if (bNewPage == true)
                    {
                        SetNewPageHeader(iPage, iColNum + 1, colNameCnZlje, 2, 2, 0, false, 0, false, 0,
                            subTitle, cbTemp, template, 530, 738, mainTable);

                        bNewPage = false;
                    }



                    /////////////////////////////本次循环数据计算///////////////////////////////////

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZlje[0]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);


                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZlje[1]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZlje[2]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZlje[3]);
                    // The amount is converted with 4 as the digits argument and summed before the
                    // zero test, so values that print blank are still added.
                    temtemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    sumJE += temtemp;
                    // Same zero rule as 其他项目: a magnitude under 0.0005 prints blank for iJJBType 0
                    // and "0" otherwise; other values print as the raw attribute text.
                    if (Math.Abs(temtemp) < 0.0005M)
                    {
                        if (iJJBType == 0)
                            strTemp = " ";
                        else
                            strTemp = "0";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZlje[4]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    // Same 80-unit reserve as 其他项目; the two ZljeComments rows close each full
                    // page.
                    if (writerJJB.FitsPage(mainTable, 80) == false)//在加之前判断
                    {
                        mainTable.DeleteLastRow();
                        CreateNewCell(ZljeComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                            mainTable);
                        CreateNewCell(ZljeComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                            mainTable);
                        docJJB.Add(mainTable);

                        //换页
                        docJJB.NewPage();
                        mainTable.DeleteAllRows();
                        iPage++;
                        //补充上如果是在新页面添加行失败，需要退回到上一行，不添加新行
                        li--;
                        // Takes this row's amount back out because li-- makes the loop revisit the
                        // same node on the new page.
                        sumJE -= temtemp;
                        bNewPage = true;
                    }
                }

                // The label spans three columns here because each row has three text cells before
                // the amount.
                CreateNewCell("合  计", fontSun10, 3, 0, true, 1, 5, -1, -1,
                    mainTable);

                strTemp = " ";
                CreateNewCell(GetNumString(sumJE, 2), fontSun10, 0, 0, true, 2, 5, -1, -1,
                    mainTable);

                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(ZljeComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                    mainTable);
                CreateNewCell(ZljeComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                    mainTable);

                docJJB.Add(mainTable);
                //添加页尾添写页码
                template.BeginText();
                template.SetFontAndSize(baseSunFont, 12);
                // Same page-count rule as in WriteQtxmToPDF: pages since iPageCount, which is then
                // moved to the current page number.
                template.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                template.EndText();

                iPageCount = writerJJB.PageNumber;

                return true;

            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
        #endregion

        #region 材料暂估单价
        /// <summary>
        /// 材料暂估单价
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private Boolean WriteClzgToPDF(XmlNode xnodeParent, PdfOutline parentOutline, String strTableTitle)
        {
            // Builds the 材料暂估单价 table: eight cells per row from nine attributes, since indices 2
            // and 3 share one cell. The total sums attribute index 7, the header spans two heading
            // rows, and three comment rows close each page.
            int iColNum;
            Table mainTable;
            Boolean bNewPage = true;
            iPage = 1;
            XmlNodeList nodeListChilds;
            XmlNode tempNode;
            int listCount = 0;
            decimal sumJE = 0;
            decimal temtemp = 0;
            try
            {
                nodeListChilds = xnodeParent.ChildNodes; //获取数据集 
                listCount = nodeListChilds.Count;      //数据数量
                if (listCount != 0)
                {
                    bNullTable = false;
                }
                else
                {
                    return true;
                }
                //创建新页面 借鉴其他导出word 做法 
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();

                //添加标题
                Paragraph subTitle = new Paragraph(strTableTitle, fontSun18);
                subTitle.Alignment = Element.ALIGN_CENTER;

                //pdf锚点
                pdTemp = new PdfDestination(PdfDestination.FIT);
                //获取页面精准位置来写页码
                cbTemp = writerJJB.DirectContent;
                PdfTemplate template = cbTemp.CreateTemplate(50, 50);
                //创建本页标题
                PdfOutline myOutline = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                iColNum = icolClzg.GetLength(0);
                mainTable = new Table(iColNum);
                mainTable.SetWidths(icolClzg);
                mainTable.Cellspacing = 1;
                mainTable.Cellpadding = 2;
                mainTable.BorderWidth = 0.5f;
                mainTable.WidthPercentage = 100f;

                for (Int32 li = 0; li < listCount; li++)
                {
                    tempNode = nodeListChilds[li];

                    if (bNewPage == true)
                    {
                        // Uses its own header routine because its column headings take two rows.
                        SetClzgNewPageHeader(iPage, iColNum, subTitle, template, mainTable);

                        bNewPage = false;
                    }



                    /////////////////////////////本次循环数据计算///////////////////////////////////

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[0]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);


                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[1]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[2]);
                    // strGgxh is a shared field. A non-empty value is appended after "、", so "A"
                    // and "B" give "A、B", and an empty name with "B" gives "、B".
                    strGgxh = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[3]);
                    if (!String.IsNullOrEmpty(strGgxh))
                        strTemp += "、" + strGgxh;
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[4]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[5]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
                    // Column 5 is converted with 6 as the digits argument and counts as zero below
                    // 0.00000005. That is a finer threshold than the 0.000005 used for columns 6
                    // and 7, which convert with 4.
                    if (Math.Abs(decTemp) < 0.00000005M)
                    {
                        if (iJJBType == 0)
                            strTemp = " ";
                        else
                            strTemp = "0";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[6]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if (Math.Abs(decTemp) < 0.000005M)
                    {
                        if (iJJBType == 0)
                            strTemp = " ";
                        else
                            strTemp = "0";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[7]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if (Math.Abs(decTemp) < 0.000005M)
                    {
                        if (iJJBType == 0)
                            strTemp = " ";
                        else
                            strTemp = "0";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);
                    // The total uses decTemp from attribute 7 only, and it is taken even when that
                    // cell printed blank.
                    temtemp = decTemp;
                    sumJE += temtemp;

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnClzg[8]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    // 110 units are reserved instead of 80, leaving room for the three
                    // ClzgComments rows.
                    if (writerJJB.FitsPage(mainTable, 110) == false)//在加之前判断
                    {
                        mainTable.DeleteLastRow();
                        CreateNewCell(ClzgComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                            mainTable);
                        CreateNewCell(ClzgComments[1], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                            mainTable);
                        CreateNewCell(ClzgComments[2], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                            mainTable);
                        docJJB.Add(mainTable);

                        //换页
                        docJJB.NewPage();
                        mainTable.DeleteAllRows();
                        iPage++;
                        //补充上如果是在新页面添加行失败，需要退回到上一行，不添加新行
                        li--;
                        sumJE -= temtemp;
                        bNewPage = true;
                    }
                }

                // The label spans the first six columns, so the sum lands in the column of
                // attribute 7. These three total cells pass false where the other tables pass
                // true.
                CreateNewCell("合  计", fontSun10, 6, 0, false, 1, 5, -1, -1,
                    mainTable);

                // The total is formatted with 4 as the digits argument, where the other tables use
                // 2.
                CreateNewCell(GetNumString(sumJE, 4), fontSun10, 0, 0, false, 2, 5, -1, -1,
                    mainTable);

                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(ClzgComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                    mainTable);
                CreateNewCell(ClzgComments[1], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                    mainTable);
                CreateNewCell(ClzgComments[2], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                    mainTable);

                docJJB.Add(mainTable);
                //添加页尾添写页码
                template.BeginText();
                template.SetFontAndSize(baseSunFont, 12);
                template.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                template.EndText();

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
        /// Writes the top of each 材料暂估单价 page. It adds the title paragraph straight to the
        /// document, then two borderless info rows and a two-row column heading into insertTable.
        /// The BorderWidth set here stays on the table from then on, replacing the 0.5 set by the
        /// caller.
        /// </summary>
        private void SetClzgNewPageHeader(int iPageIdx, int icolNum, Paragraph pSubTitle, PdfTemplate pTemp, 
            Table insertTable)
        {
            docJJB.Add(pSubTitle);
            insertTable.BorderWidth = 0;
            CreateNewCell("工程名称：" + strGcmc, fontSun12, 6, 0, true, 0, 4, 0, -1f,
                insertTable);

            // The page-count template is drawn at (530, 738) on the direct content, next to the
            // 第N页 cell. It gets its text only after the whole table is written.
            cbTemp.AddTemplate(pTemp, 530, 738);
            // The page cell spans 2, so each info row fills 6 + 2 = 8 columns, matching the data
            // rows.
            CreateNewCell("第" + iPageIdx.ToString() + "页      ", fontSun12, 2, 0, true, 2, 4, 0, -1f,
                insertTable);

            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 6, 0, true, 0, 4, 0, -1f,
                insertTable);

            CreateNewCell("  ", fontSun12, 2, 0, true, 2, 4, 0, -1f,
                insertTable);

            // Headings [0] to [4] are passed 2 as the fourth argument, as is [8] below, so they
            // stand across both heading rows.
            for (int ici = 0; ici < 5; ici++)
            {
                CreateNewCell(colNameCnClzg[ici], fontBoldSun10, 0, 2, true, 1, 5, -1, -1,
                insertTable);
            }

            // [5] spans two columns as a group title, and [8] completes the first heading row. [6]
            // and [7] then fill the second row under the group, so the columns read [0]–[4], [6],
            // [7], [8].
            CreateNewCell(colNameCnClzg[5], fontBoldSun10, 2, 0, true, 1, 5, -1, -1,
                insertTable);
            CreateNewCell(colNameCnClzg[8], fontBoldSun10, 0, 2, true, 1, 5, -1, -1,
                insertTable);
            CreateNewCell(colNameCnClzg[6], fontBoldSun10, 0, 0, true, 1, 5, -1, -1,
                insertTable);
            CreateNewCell(colNameCnClzg[7], fontBoldSun10, 0, 0, true, 1, 5, -1, -1,
                insertTable);            
        }
        #endregion

        #region 专业工程暂估价

        private Boolean WriteZygczgToPDF(XmlNode xnodeParent, PdfOutline parentOutline, String strTableTitle)
        {
            // Builds the 专业工程暂估价 table like WriteZljeToPDF, except the amount at attribute index 3
            // is printed as raw text with no zero blanking and is only then converted and summed.
            int iColNum;
            Table mainTable;
            Boolean bNewPage = true;
            iPage = 1;
            XmlNodeList nodeListChilds;
            XmlNode tempNode;
            int listCount = 0;
            decimal sumJE = 0;
            decimal temtemp = 0;
            try
            {
                nodeListChilds = xnodeParent.ChildNodes; //获取数据集 
                listCount = nodeListChilds.Count;      //数据数量
                if (listCount != 0)
                {
                    bNullTable = false;
                }
                else
                {
                    return true;
                }
                //创建新页面 借鉴其他导出word 做法 
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();

                //添加标题
                Paragraph subTitle = new Paragraph(strTableTitle, fontSun18);
                subTitle.Alignment = Element.ALIGN_CENTER;

                //pdf锚点
                pdTemp = new PdfDestination(PdfDestination.FIT);
                //获取页面精准位置来写页码
                cbTemp = writerJJB.DirectContent;
                PdfTemplate template = cbTemp.CreateTemplate(50, 50);
                //创建本页标题
                PdfOutline myOutline = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                iColNum = icolZygczg.GetLength(0);
                mainTable = new Table(iColNum);
                mainTable.SetWidths(icolZygczg);
                mainTable.Cellspacing = 1;
                mainTable.Cellpadding = 2;
                mainTable.BorderWidth = 0.5f;
                mainTable.WidthPercentage = 100f;

                for (Int32 li = 0; li < listCount; li++)
                {
                    tempNode = nodeListChilds[li];

                    if (bNewPage == true)
                    {
                        // Same header call as 暂列金额, but with 532 instead of 530 as the template x
                        // position.
                        SetNewPageHeader(iPage, iColNum + 1, colNameCnZygczg, 2, 2, 0, false, 0, false, 0,
                            subTitle, cbTemp, template, 532, 738, mainTable);

                        bNewPage = false;
                    }



                    /////////////////////////////本次循环数据计算///////////////////////////////////

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZygczg[0]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1,
                        mainTable);


                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZygczg[1]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZygczg[2]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZygczg[3]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1,
                        mainTable);
                    // The sum converts the same text that was just printed, using 4 as the digits
                    // argument.
                    temtemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    sumJE += temtemp;

                    strTemp = FileImage.GetNodeAttriValue(tempNode, colNameEnZygczg[4]);
                    if (String.IsNullOrEmpty(strTemp))
                        strTemp = " ";
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1,
                        mainTable);

                    if (writerJJB.FitsPage(mainTable, 80) == false)//在加之前判断
                    {
                        mainTable.DeleteLastRow();
                        CreateNewCell(ZygczgComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                            mainTable);
                        CreateNewCell(ZygczgComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                            mainTable);
                        docJJB.Add(mainTable);

                        //换页
                        docJJB.NewPage();
                        mainTable.DeleteAllRows();
                        iPage++;
                        //补充上如果是在新页面添加行失败，需要退回到上一行，不添加新行
                        li--;
                        // Removes the retried row's amount before li-- revisits it on the new
                        // page.
                        sumJE -= temtemp;
                        bNewPage = true;
                    }
                }

                // The label spans the three text cells before the amount. The last cell is a blank
                // with false passed, as in the 材料暂估单价 total.
                CreateNewCell("合  计", fontSun10, 3, 0, true, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(GetNumString(sumJE, 2), fontSun10, 0, 0, true, 2, 5, -1, -1,
                    mainTable);

                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1,
                    mainTable);

                CreateNewCell(ZygczgComments[0], fontSun10, iColNum, 0, true, 0, 5, 0, -1,
                    mainTable);
                CreateNewCell(ZygczgComments[1], fontSun10, iColNum, 0, true, 2, 5, 0, -1,
                    mainTable);

                docJJB.Add(mainTable);
                //添加页尾添写页码
                template.BeginText();
                template.SetFontAndSize(baseSunFont, 12);
                template.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                template.EndText();

                // Moves iPageCount to this table's last page so the next table's 共N页 count starts
                // after it.
                iPageCount = writerJJB.PageNumber;

                return true;

            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
        #endregion

        #region 计日工暂列金额计算表
        /// <summary>
        /// 计日工表头
        /// </summary>
        /// <param name="iPage"></param>
        /// <param name="insertTable"></param>
        /// <param name="pSubTitle"></param>
        /// <param name="pTemp"></param>
        private void JrgPageHeader(int iPage, Table insertTable, Paragraph pSubTitle, PdfTemplate pTemp)
        {
            // Writes the top of a 计日工 page like SetClzgNewPageHeader, but with one heading row:
            // the title, info rows of a five-column cell plus one cell, then six headings from
            // colNameCnJrg. The parameter iPage hides the field of the same name, so the number
            // shown is the one passed in.
            docJJB.Add(pSubTitle);
            insertTable.BorderWidth = 0;

            CreateNewCell("工程名称：" + strGcmc, fontSun12, 5, 0, true, 0, 4, 0, -1f,
                insertTable);

            // The template sits at (532, 738), the x position also used by the 专业工程暂估价 header.
            cbTemp.AddTemplate(pTemp, 532, 738);
            CreateNewCell("第" + iPage.ToString() + "页      ", fontSun12, 0, 0, true, 2, 4, 0, -1f,
                insertTable);

            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 5, 0, true, 0, 4, 0, -1f,
                insertTable);

            CreateNewCell("  ", fontSun12, 0, 0, true, 2, 4, 0, -1f,
                insertTable);

            for (int ici = 0; ici < 6; ici++)
            {
                CreateNewCell(colNameCnJrg[ici], fontBoldSun10, 0, 0, true, 1, 5, -1, -1,
                    insertTable);
            }
        }
        #endregion
    }
}
