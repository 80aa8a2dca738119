/*
 * Renders four priced-bid tables into one shared PDF with iTextSharp, reading each table's rows
 * from the attributes of an XML node's children. Each writer sets A4, opens a new page, adds a
 * bookmark under parentOutline and builds a Table whose column widths come from a class-level
 * array. Rows are mostly checked with writerJJB.FitsPage; on overflow the writer deletes the row
 * that did not fit, closes the page with footer rows, clears the table, bumps iPage and steps its
 * loop index back, so the same record is written again under a fresh header. Every writer finishes
 * by filling a small template with "共N页", where N is writerJJB.PageNumber minus the shared
 * iPageCount, and then advancing iPageCount. The writers also share docJJB, writerJJB, strTemp,
 * decTemp and iJJBType, and they return false after logging any exception.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZTBCommonLib;

namespace JingJiBiao
{
   partial class ThirteenJingJiBiao
    {
       #region 与经济标表对应的方法

        /// <summary>
        /// 根据人材机汇总表的有关信息输出PDF格式文件
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private bool WriteJrgToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            //写一张经济标表形式的人材机信息
            int iJrgColumn; //输出格式的总列数
            // Label for the subtotal row; it is set only for IDs "1" to "4", so a category keeps
            // the previous label if its ID matches none of them.
            string HjName = "";
            // Fixed category IDs, processed in this order; the index into this array also picks
            // the numUpper entry for the category heading.
            string[] strRcj = new string[] { "1", "2", "3", "4" };
            int iXh = 0;
            XmlNodeList xnodeslsChildren;
            XmlNodeList xnodeslsGrandson;
            int iCountGrandson = 0;
            XmlNode xnodeGrandson;
            // True whenever the next row written must be preceded by a page header, that is, at
            // the start and after every page break.
            Boolean bIsFirstPage = true;
            // iPage is a shared field, reset here so each table numbers its own pages from 1 for
            // the header routine.
            iPage = 1; //页数指示变量，从1开始
            Decimal dPrice;  //单价
            Decimal dJ;   //对应合计
            // Running amount for the current category, summed from the parent rows and not from
            // the detail rows printed under them.
            Decimal dY;     //人工等合计
            // Grand total, the sum of the four category amounts, including category "4".
            Decimal dAll;    //总计
            int i;  //一般循环变量
            dAll = 0;
            dJ = 0;
            dY = 0;
            Int64 iXh4;
            // Running number for the detail rows, restarted at 1 for each category.
            iXh4 = 1;

            try
            {
                // 新建一个文档
                docJJB.SetPageSize(PageSize.A4);
                // SetPageSize only applies to pages opened after it, which is why NewPage follows
                // it; each table therefore starts on a page of its own.
                docJJB.NewPage();
                //与经济标表对应的表格
                Paragraph ptitle = new Paragraph(strTableTitle, fontSun18);
                ptitle.Alignment = Element.ALIGN_CENTER;
                // The FIT destination and the outline entry created from it give the table a
                // bookmark titled with strTableTitle under parentOutline.
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                // A 50 by 50 template is handed to every page header and is filled with the total
                // page count only at the end, once that count is known.
                PdfTemplate tp = cbTemp.CreateTemplate(50, 50);
                new PdfOutline(parentOutline, pdTemp, strTableTitle);
                // The width array decides both the column count and the relative widths, so adding
                // a column means extending icolJrg.
                iJrgColumn = icolJrg.GetLength(0);  //列数
                // 建一个表格
                Table tableTemp = new Table(iJrgColumn);
                tableTemp.SetWidths(icolJrg);
                tableTemp.Cellpadding = 2f;
                tableTemp.Cellspacing = 1f;
                tableTemp.BorderWidth = 0.5f;
                tableTemp.WidthPercentage = 100;

                xnodeslsChildren = xnodeParent.ChildNodes;

                string strCurrHeadID= "";
                string strNextHeadID = "";

                // On a page break the loop counter is decremented, so the same category is
                // processed again from its heading on the new page.
                for (int iHj = 0; iHj < strRcj.Length; iHj++)  //经济标表中，人材机采用了合并单元格并且逐个输出的方法，人材机类别顺序固定
                {
                    strCurrHeadID = strRcj[iHj];
                    if (bIsFirstPage)
                    {
                        // The header is written lazily, just before the first row of each page.
                        JrgPageHeader(iPage, tableTemp, ptitle, tp);
                        bIsFirstPage = false;
                    }
                    // Category "4" gets no heading row and no detail rows; only its amount line is
                    // written further down.
                    if (!string.IsNullOrEmpty(strCurrHeadID)&&!strCurrHeadID.Equals("4"))
                    {
                        // Heading row: the numUpper entry, the category title and iJrgColumn - 2
                        // blank cells, which makes iJrgColumn cells in all.
                        CreateNewCell(numUpper[iHj], fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                        if (strCurrHeadID.Equals("1"))
                        {
                            strTemp = "人    工";
                        }
                        else if (strCurrHeadID.Equals("2"))
                        {
                            strTemp = "材    料";
                        }
                        else if (strCurrHeadID.Equals("3"))
                        {
                            strTemp = "施工机械";
                        }
                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                        for (i = 0; i < iJrgColumn - 2; i++)
                        {
                            CreateNewCell(" ", fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                        }
                    }
                    // Checked with an 80-unit margin left for the footer rows that are added
                    // before the page is closed.
                    if (!writerJJB.FitsPage(tableTemp, 80))
                    {
                        // The row that did not fit is removed, the two footer rows are appended
                        // and the table is flushed; DeleteAllRows then empties the same Table
                        // object so it can be reused on the next page.
                        tableTemp.DeleteLastRow();
                        CreateNewCell(JrgComments[0], fontSun10, iJrgColumn, 0, true, 0, 5, 0, -1, tableTemp);
                        CreateNewCell(JrgComments[1], fontSun10, iJrgColumn, 0, true, 2, 5, 0, -1, tableTemp);
                        docJJB.Add(tableTemp);
                        docJJB.NewPage();
                        tableTemp.DeleteAllRows();
                        iPage++;
                        // Paired with the loop's ++, this repeats the current category, and
                        // bIsFirstPage makes the repeat start with a page header.
                        iHj--;
                        bIsFirstPage = true;
                    }
                    else
                    {
                        // dY and iXh4 are reset only on the path that actually processes the
                        // category, so a retried category starts over cleanly.
                        dY = 0;
                        iXh4 = 1;
                        foreach (XmlNode xnode in xnodeslsChildren) //先执行一遍枚举，用来判断并且列出小计的值
                        {
                            // A child belongs to the current category when its attribute at
                            // colNameEnJrg[7] equals the ID exactly; children with other or
                            // missing IDs are skipped.
                            strNextHeadID = FileImage.GetNodeAttriValue(xnode, colNameEnJrg[7]);
                            if (strCurrHeadID == strNextHeadID)
                            {
                                dPrice = DataTypeConvert.ConvertToDecimal(
                                   FileImage.GetNodeAttriValue(xnode, colNameEnJrg[6])
                                   , 4);
                                // Added once per matching child, outside the detail loop, so
                                // repeating a detail row after a page break does not count its
                                // amount twice.
                                dY = dY + dPrice;
                                if (!string.IsNullOrEmpty(strCurrHeadID) && !strCurrHeadID.Equals("4"))
                                {
                                    // The grandchildren of a matching child become the numbered
                                    // detail rows of the category.
                                    xnodeslsGrandson = xnode.ChildNodes;
                                    iCountGrandson = xnodeslsGrandson.Count;
                                    for (int iChildren = 0; iChildren < iCountGrandson; iChildren++)
                                    {
                                        xnodeGrandson = xnodeslsGrandson[iChildren];
                                        if (bIsFirstPage)
                                        {
                                            JrgPageHeader(iPage, tableTemp, ptitle, tp);
                                            bIsFirstPage = false;
                                        }
                                        // Each detail row starts with iXh4, followed by the code,
                                        // the name, then three numeric columns.
                                        CreateNewCell(iXh4.ToString(), fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                                        //编码 
                                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnJrg[1]);
                                        if (string.IsNullOrEmpty(strTemp))
                                        {
                                            strTemp = " ";
                                        }
                                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, tableTemp);
                                        //名称及规格型号
                                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnJrg[2]);
                                        if (string.IsNullOrEmpty(strTemp))
                                        {
                                            strTemp = " ";
                                        }
                                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                                        //消耗量 
                                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnJrg[3]);
                                        // Quantities use a 6-place conversion and a 0.00000005
                                        // threshold; below it the cell is blank when iJJBType is 0
                                        // and "0" otherwise. Any other value is printed as the
                                        // original attribute text, not as the converted number, so
                                        // "1.50" stays "1.50".
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
                                        if ((Math.Abs(decTemp)) < (Decimal)0.00000005)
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
                                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                                        //除税预算单价 
                                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnJrg[4]);
                                        // Same zero rule with a 4-place threshold of 0.000005; for
                                        // example "0.0000" becomes a blank cell when iJJBType is 0
                                        // and "0" otherwise.
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                                        if ((Math.Abs(decTemp)) < (Decimal)0.000005)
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
                                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                                        //市场价
                                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnJrg[5]);
                                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                                        if ((Math.Abs(decTemp)) < (Decimal)0.000005)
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
                                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                                        // Checked after each detail row, so only the last detail
                                        // row can move to the next page.
                                        if (!writerJJB.FitsPage(tableTemp, 80))
                                        {
                                            tableTemp.DeleteLastRow();
                                            CreateNewCell(JrgComments[0], fontSun10, iJrgColumn, 0, true, 0, 5, 0, -1, tableTemp);
                                            CreateNewCell(JrgComments[1], fontSun10, iJrgColumn, 0, true, 2, 5, 0, -1, tableTemp);
                                            docJJB.Add(tableTemp);
                                            docJJB.NewPage();
                                            tableTemp.DeleteAllRows();
                                            iPage++;
                                            // With the loop's ++ this rewrites the same grandchild
                                            // on the new page; iXh4 is not advanced, so the moved
                                            // row keeps its number.
                                            iChildren--;
                                            bIsFirstPage = true;
                                        }
                                        else
                                        {
                                            // The number advances only after a row has been kept
                                            // on the page.
                                            iXh4++;
                                        }
                                    }
                                }
                            }
                        }
                        // A category "4" amount line gets its own label instead of a "小计" label.
                        if (!string.IsNullOrEmpty(strCurrHeadID)) { 
                            if (strCurrHeadID.Equals("1"))
                            {
                                HjName = "人工小计";
                            }
                            else if (strCurrHeadID.Equals("2"))
                            {
                                HjName = "材料小计";
                            }
                            else if (strCurrHeadID.Equals("3"))
                            {
                                HjName = "施工机械小计";
                            }else if (strCurrHeadID.Equals("4"))
                            {
                                HjName = "四、企业管理费和利润";
                            }

                        }
                        // Category amounts are added to the grand total before the subtotal row is
                        // written, and the page-break branch below does not change dAll, so a
                        // moved subtotal is counted once.
                        dAll = dAll + dY;
                        // WriteJrgHj appends a label cell and an amount cell formatted to 4 places
                        // through GetNumString.
                        WriteJrgHj(tableTemp, dY, HjName,strCurrHeadID);
                        // If the subtotal row overflows, it is moved whole to a new page, with a
                        // header written directly in front of it.
                        if (!writerJJB.FitsPage(tableTemp, 80))
                        {
                            tableTemp.DeleteLastRow();
                            CreateNewCell(JrgComments[0], fontSun10, iJrgColumn, 0, true, 0, 5, 0, -1, tableTemp);
                            CreateNewCell(JrgComments[1], fontSun10, iJrgColumn, 0, true, 2, 5, 0, -1, tableTemp);
                            docJJB.Add(tableTemp);
                            docJJB.NewPage();
                            tableTemp.DeleteAllRows();
                            iPage++;
                            // bIsFirstPage stays false here because this page header has already
                            // been written, so the next category does not add a second one.
                            JrgPageHeader(iPage, tableTemp, ptitle, tp);
                            WriteJrgHj(tableTemp, dY, HjName,strCurrHeadID);
                        }
                    }
                }
                // The grand total row passes an empty category, so it takes the ordinary label
                // branch in WriteJrgHj; it is added without a fit check.
                WriteJrgHj(tableTemp, dAll, "总  计", "");
                // The same two footer rows close the last page as close every page break.
                CreateNewCell(JrgComments[0], fontSun10, iJrgColumn, 0, true, 0, 5, 0, -1, tableTemp);
                CreateNewCell(JrgComments[1], fontSun10, iJrgColumn, 0, true, 2, 5, 0, -1, tableTemp);
                docJJB.Add(tableTemp);
                // 输出本页的页数
                tp.BeginText();// 开始写入文本
                tp.SetFontAndSize(baseSunFont, 12);
                // Pages used by this table equal the current page number minus iPageCount; if
                // iPageCount was 5 and the table ends on page 8, the template shows "共3页" and
                // iPageCount becomes 8 for the next table.
                tp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                tp.EndText();
                //计算此份表格所占总页数 
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported to the caller as false instead of being
                // rethrown.
                LogClass.ExceptionLog(ex);
                return false; //按理不应产生错误
            }
        }
        /*按照人材机类别显示合计值，需要将人材机类别传入，因可能出现多个合计形式，所以，要根据strHjName 赋合计名称*/
        private void WriteJrgHj(Table insertTable, decimal decHj,string strHjName,string strLb)
        {
            // Category "4" writes its label with a different argument from the subtotal lines; a
            // null or empty strLb, as the grand total passes, takes the ordinary branch.
            if (!string.IsNullOrEmpty(strLb)&&strLb.Equals("4"))
            {
                CreateNewCell(strHjName, fontSun10, 5, 0, true, 0, 5, -1, -1, insertTable);
            }
            else {
               CreateNewCell(strHjName, fontSun10, 5, 0, true, 1, 5, -1, -1, insertTable);
            }
            // The amount is always formatted to 4 places here, whatever the category.
            CreateNewCell(GetNumString(decHj, 4), fontSun10, 0, 0, true, 2, 5, -1, -1, insertTable);

        }

        /// <summary>
        /// 根据暂估材料清单和甲供材设备表的内容输出PDF格式文件
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private bool WriteZcbfwfToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            //经济标表形式的甲供材料和暂估单价汇总表
            int iZcbfwfColumn = 0; //输出格式的总列数
            Table tableTemp;
            Boolean bIsFirstPage = true;
            iPage = 1; //页数指示变量，从1开始
            XmlNodeList xnodeslsChildren;
            XmlNode xnodeGrandson;
            int iCountGrandson = 0;
            Decimal dM;
            Decimal dAddUp;
            dAddUp = 0;
            try
            {
                // Rows come straight from the direct children of xnodeParent, one row per child.
                xnodeslsChildren = xnodeParent.ChildNodes;
                iCountGrandson = xnodeslsChildren.Count;
                // With no children, no page, bookmark or page count is produced and bNullTable is
                // left unchanged; any row at all marks the output as non-empty.
                if (iCountGrandson == 0)
                { return true; }
                else
                { bNullTable = false; }
                // 新建一个文档
                docJJB.SetPageSize(PageSize.A4);
                // A fresh A4 page is opened so this table does not share a page with the previous
                // one.
                docJJB.NewPage();
                //与经济标表对应的表格
                Paragraph ptitle = new Paragraph(strTableTitle, fontSun18);
                ptitle.Alignment = Element.ALIGN_CENTER;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate tp = cbTemp.CreateTemplate(50, 50);
                new PdfOutline(parentOutline, pdTemp, strTableTitle);
                // The column count comes from the length of icolZcbfwf, the same array that sets
                // the column widths.
                iZcbfwfColumn = icolZcbfwf.GetLength(0);  //列数
                tableTemp = new Table(iZcbfwfColumn);
                tableTemp.SetWidths(icolZcbfwf);
                tableTemp.Cellspacing = 1f;
                tableTemp.Cellpadding = 2f;
                tableTemp.BorderWidth = 0.5f;
                tableTemp.WidthPercentage = 100;
                // The loop index can be stepped back on a page break, so a row that did not fit is
                // written again on the next page.
                for (int iXh = 0; iXh < iCountGrandson; iXh++)
                {
                    xnodeGrandson = xnodeslsChildren[iXh];
                    if (bIsFirstPage)
                    {
                        // SetNewPageHeader receives this table's Chinese column names, the
                        // template for the page total and fixed position values; it runs before
                        // the first row of every page.
                        SetNewPageHeader(iPage, iZcbfwfColumn + 1, colNameCnZcbfwf, 3, 3, 0, false, 0, false, 0, ptitle
                      , cbTemp, tp, 532, 738, tableTemp);
                        bIsFirstPage = false;
                    }
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[0]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);   //零序号
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[1]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, tableTemp);   //名称
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[2]);
                    // Quantity, tax-excluded price and market price use the zero rule: below
                    // 0.000005 after a 4-place conversion, the cell is blank when iJJBType is 0
                    // and "0" otherwise, and any other value is printed as the raw attribute text.
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if ((Math.Abs(decTemp)) < (Decimal)0.000005)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);   //数量
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[3]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, tableTemp);   //单位
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[4]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, tableTemp);   //单价
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[5]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if ((Math.Abs(decTemp)) < (Decimal)0.000005)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);   //除税价
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZcbfwf[6]);
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 4);
                    if ((Math.Abs(decTemp)) < (Decimal)0.000005)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp); //市场价

                    // dM is the converted value of the last column, colNameEnZcbfwf[6], so only
                    // that column feeds the total, including values shown blank.
                    dM = decTemp;
                    dAddUp = dAddUp + dM;

                    //动态处理,包含续页功能
                    if (!writerJJB.FitsPage(tableTemp, 80))
                    {
                        // On overflow the footer rows use ZcbfwfComments, the same pair that
                        // closes the final page.
                        tableTemp.DeleteLastRow();
                        CreateNewCell(ZcbfwfComments[0], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                        CreateNewCell(ZcbfwfComments[1], fontSun10, iZcbfwfColumn, 0, true, 2, 5, 0, -1, tableTemp);
                        docJJB.Add(tableTemp);
                        docJJB.NewPage();
                        tableTemp.DeleteAllRows();
                        iPage++;
                        // Stepping iXh back and subtracting dM undo this row's effect; for
                        // example, a total of 300 that rose to 400 drops back to 300 before the
                        // row is added again on the new page.
                        iXh--;
                        dAddUp = dAddUp - dM;
                        bIsFirstPage = true;
                    }
                }
                //合计栏
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableTemp);
                // The total row puts the label in the second cell, dashes or blanks in the fixed
                // columns, and dAddUp formatted to 2 places in its last cell.
                CreateNewCell("合  计", fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);
                CreateNewCell("-", fontSun10, 0, 0, false, 1, 5, -1, -1, tableTemp);
                CreateNewCell("-", fontSun10, 0, 0, false, 1, 5, -1, -1, tableTemp);
                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableTemp);
                CreateNewCell("-", fontSun10, 0, 0, false, 1, 5, -1, -1, tableTemp);
                // Although the column values are converted with 4 places, the total is shown with
                // 2.
                CreateNewCell(GetNumString(dAddUp, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                CreateNewCell(ZcbfwfComments[0], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                CreateNewCell(ZcbfwfComments[1], fontSun10, iZcbfwfColumn, 0, true, 2, 5, 0, -1, tableTemp);
                // The total and footer rows are added without a fit check, after the last row has
                // been placed.
                docJJB.Add(tableTemp);
                // 输出本页的页数
                tp.BeginText();// 开始写入文本
                tp.SetFontAndSize(baseSunFont, 12);
                // The page count is computed the same way as in the other writers, then iPageCount
                // is advanced so the next table counts from here.
                tp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                tp.EndText();
                //计算此份表格所占总页数 
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false; //按理不应产生错误
            }
        }

        /// <summary>
        /// 根据规费、税金项目计价表的有关信息输出PDF格式文件
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private bool WriteGfsjToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            //经济标表形式的规费、税金项目计价表

            int iZcbfwfColumn; //输出格式的总列数
            XmlNodeList xnodeslsChildren;
            Boolean bIsFirstPage = true;
            iPage = 1; //页数指示变量，从1开始
            Decimal dY;     // 每次规费等项目的费用合计
            // Fixed row IDs, matched by index to the labels in strLocal; ID "3" is the total row
            // and gets "合    计" instead of strLocal[5].
            string[] strGfsj = new string[] { "1", "1.1", "1.2", "1.3", "2", "3" };
            string[] strLocal = new string[] { "规费", "社会保险费", "住房公积金", "工程排污费", "税金", "合 计" };
            int iLen;
            string pf = "";
            string tq = "";

            try
            {
                // 新建一个文档

                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();
                //与经济标表对应的表格
                Paragraph ptitle = new Paragraph(strTableTitle, fontSun18);
                ptitle.Alignment = Element.ALIGN_CENTER;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                //确定单位页数的模板，先输出一个空的模板
                PdfTemplate tp = cbTemp.CreateTemplate(50, 50);
                new PdfOutline(parentOutline, pdTemp, strTableTitle);
                // Column count and widths both come from icolGfSj.
                iZcbfwfColumn = icolGfSj.GetLength(0);  //列数
                Table tb = new Table(iZcbfwfColumn);
                tb.SetWidths(icolGfSj);
                tb.Cellpadding = 2f;
                tb.Cellspacing = 1f;
                tb.BorderWidth = 0.5f;
                tb.WidthPercentage = 100;
                xnodeslsChildren = xnodeParent.ChildNodes;

                iLen = strGfsj.Length;
                string strNodeID = "";
                string currentID = "";
                // One pass writes all six rows in order, with no page-break handling inside this
                // method.
                for (int i = 0; i < iLen; i++)
                {
                    currentID = strGfsj[i];
                    // The amount and both text fields are cleared for each ID, so an ID with no
                    // matching child prints an empty amount and rate.
                    dY = 0;
                    pf = "";
                    tq = "";
                    if (bIsFirstPage)
                    {
                        SetNewPageHeader(iPage, iZcbfwfColumn + 1, colNameCnGfsj, 3, 2, 0, false, 0, false, 0, ptitle
                                 , cbTemp, tp, 532, 738, tb);
                        bIsFirstPage = false;
                    }

                    foreach (XmlNode xnode in xnodeslsChildren) //计算“规费、社会保险费、住房公积金、工程排污费”的“合计”
                    {
                        // A child counts toward the current row when its attribute at
                        // colNameEnGfsj[6] equals the ID; several matching children add their
                        // amounts together.
                        strNodeID = FileImage.GetNodeAttriValue(xnode, colNameEnGfsj[6]);
                        // For rate and base, only the last matching child's values remain.
                        if (currentID == strNodeID)
                        {
                            //费率
                            pf = FileImage.GetNodeAttriValue(xnode, colNameEnGfsj[3]);
                            //计算基础
                            tq = FileImage.GetNodeAttriValue(xnode, colNameEnGfsj[4]);
                            // The amount is summed from colNameEnGfsj[5] with a 2-place
                            // conversion.
                            dY += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(xnode, colNameEnGfsj[5]), 2);
                        }
                    }
                    // The total row shows only the amount summed from children tagged "3"; it is
                    // not recomputed from the rows above.
                    if (!string.IsNullOrEmpty(currentID) && currentID.Equals("3"))
                    {
                        //输出合计
                        CreateNewCell("合    计", fontSun10, 5, 0, true, 1, 5, -1, -1, tb);
                        CreateNewCell(GetNumString(dY, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, tb);

                    }
                    else
                    {
                        //输出序号
                        CreateNewCell(currentID, fontSun10, 0, 0, true, 1, 5, -1, -1, tb);
                        //输出名称
                        CreateNewCell(strLocal[i], fontSun10, 0, 0, true, 0, 5, -1, -1, tb);
                        //输出费率
                        if (!string.IsNullOrEmpty(currentID) && currentID.Equals("1"))
                        {
                            // The text of the base description depends on
                            // BelleTix.Globalspace.jsfs: "1" and "2" share one wording and "0" has
                            // another.
                            switch (BelleTix.Globalspace.jsfs)
                            {
                                case "1":
                                case "2":
                                    strTemp = "分部分项工程费+措施项目费+其他项目费-除税工程设备费"; break;
                                case "0":
                                    strTemp = "分部分项工程费+措施项目费+其他项目费-工程设备费"; break;
                                default: break;
                            }
                            // Only IDs "1" and "2" write a cell for this column; rows 1.1 to 1.3
                            // write none, and the cell for "1" is the only one passed 4 in that
                            // argument position.
                            CreateNewCell(strTemp, fontSun10, 0, 4, true, 1, 5, -1, -1, tb);
                        }
                        else if (!string.IsNullOrEmpty(currentID) && currentID.Equals("2"))
                        {
                            switch (BelleTix.Globalspace.jsfs)
                            {
                                case "1":
                                case "2":
                                    strTemp = "分部分项工程费+措施项目费+其他项目费+规费-[(甲供材料费+甲供设备费)/1.01]"; break;
                                case "0":
                                    strTemp = "分部分项工程费+措施项目费+其他项目费+规费-按规定不计税的工程设备金额"; break;
                                default: break;
                            }
                            CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1, tb);
                        }
                        // The rate uses a 2-place conversion and a 0.0005 threshold; below it the
                        // cell is blank when iJJBType is 0 and "0" otherwise, and any other value
                        // is printed as the raw text.
                        decTemp = DataTypeConvert.ConvertToDecimal(pf, 2);
                        if ((Math.Abs(decTemp)) < (Decimal)0.0005)
                        {
                            if (iJJBType == 0)
                            {
                                pf = " ";
                            }
                            else
                            {
                                pf = "0";
                            }
                        }
                        CreateNewCell(pf, fontSun10, 0, 0, true, 2, 5, -1, -1, tb);
                        //输出计算基础
                        if (currentID.Equals("1"))
                        {
                            // Row "1" always leaves the calculation-base value empty; the other
                            // rows print tq under the 4-place zero rule.
                            CreateNewCell(" ", fontSun10, 0, 0, true, 2, 5, -1, -1, tb);
                        }
                        else
                        {
                            decTemp = DataTypeConvert.ConvertToDecimal(tq, 4);
                            if ((Math.Abs(decTemp)) < (Decimal)0.000005)
                            {
                                if (iJJBType == 0)
                                {
                                    tq = " ";
                                }
                                else
                                {
                                    tq = "0";
                                }
                            }
                            CreateNewCell(tq, fontSun10, 0, 0, true, 2, 5, -1, -1, tb);
                        }

                        //输出金额，判断是否要控制合计金额的有效精度
                        CreateNewCell(GetNumString(dY, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, tb);
                    }
                }

                // Signature row: the preparer always appears, while the reviewer's name appears
                // only when iJJBType is not 1.
                CreateNewCell("编制人（造价人员）：" + strBzr, fontSun12, 3, 0, true, 0, 4, 0, -1, tb);
                if (1 == iJJBType)
                {
                    strTemp = " "; //开标时，不显示审核人信息
                }
                else
                {
                    strTemp = "复核人（造价工程师）：" + strFhr;
                }
                CreateNewCell(strTemp, fontSun12, 3, 0, true, 2, 4, 0, -1, tb);

                // The footer comments follow the signature row, and the whole table is then added
                // in one step.
                CreateNewCell(GfSjComments[0], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tb);
                CreateNewCell(GfSjComments[1], fontSun10, iZcbfwfColumn, 0, true, 2, 5, 0, -1, tb);
                docJJB.Add(tb);
                // 输出本页的页数
                tp.BeginText();// 开始写入文本
                tp.SetFontAndSize(baseSunFont, 12);
                // The page total is computed the same way as in the other writers, and iPageCount
                // is then advanced.
                tp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                tp.EndText();
                //计算此份表格所占总页数 
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false; //按理不应产生错误
            }
        }

        /// <summary>
        /// 根据建设项目动态控制价费缴纳表的内容输出PDF格式文件
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <param name="strTableTitle"></param>
        /// <returns></returns>
        private bool WriteZjxmjdkzffjToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            int iZcbfwfColumn = 0; //输出格式的总列数
            Table tableTemp;
            Boolean bIsFirstPage = true;
            iPage = 1; //页数指示变量，从1开始
            XmlNodeList xnodeslsChildren;
            XmlNode xnodeGrandson;
            int iCountGrandson = 0;
            Decimal dM;
            Decimal dAddUp;
            dAddUp = 0;
            // decHj holds the ten sub-payment values of the current row, so a row that moves to
            // the next page can be subtracted again; decHjAll keeps the running column totals.
            Decimal[] decHj = new Decimal[10];
            Decimal[] decHjAll = new Decimal[10];
            try
            {
                xnodeslsChildren = xnodeParent.ChildNodes;
                iCountGrandson = xnodeslsChildren.Count;
                // An empty node writes nothing and returns true; otherwise bNullTable is cleared,
                // as in the other list tables.
                if (iCountGrandson == 0)
                { return true; }
                else
                { bNullTable = false; }
                // 新建一个文档
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();
                //与经济标表对应的表格
                Paragraph ptitle = new Paragraph(strTableTitle, fontSun18);
                ptitle.Alignment = Element.ALIGN_CENTER;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate tp = cbTemp.CreateTemplate(50, 50);
                new PdfOutline(parentOutline, pdTemp, strTableTitle);
                // Column count and widths come from icolZjxmjdkzffj; the row layout below writes 3
                // + 10 cells per row.
                iZcbfwfColumn = icolZjxmjdkzffj.GetLength(0);  //列数
                tableTemp = new Table(iZcbfwfColumn);
                tableTemp.SetWidths(icolZjxmjdkzffj);
                tableTemp.Cellspacing = 1f;
                tableTemp.Cellpadding = 2f;
                tableTemp.BorderWidth = 0.5f;
                tableTemp.WidthPercentage = 100;
                // The loop index can be stepped back on a page break, so a row that did not fit is
                // written again on the next page.
                for (int iXh = 0; iXh < iCountGrandson; iXh++)
                {
                    xnodeGrandson = xnodeslsChildren[iXh];
                    if (bIsFirstPage)
                    {
                        // SetNewPageHeader is passed different position values here than in the
                        // other list tables, together with this table's Chinese column names.
                        SetNewPageHeader(iPage, iZcbfwfColumn + 1, colNameCnZjxmjdkzffj, 5, 5, 3, false, 0, false, 0, ptitle
                      , cbTemp, tp, 532, 738, tableTemp);
                        bIsFirstPage = false;
                    }
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZjxmjdkzffj[0]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1, -1, tableTemp);   //名称
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZjxmjdkzffj[1]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, tableTemp);   //缴费类别
                    strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZjxmjdkzffj[2]);
                    // The total payment uses a 2-place conversion and a 0.0005 threshold; below it
                    // the cell is blank when iJJBType is 0 and "0" otherwise.
                    decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                    if ((Math.Abs(decTemp)) < (Decimal)0.0005)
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
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);   //合计缴费
                    // dM keeps this row's total so it can be taken back out of dAddUp if the row
                    // moves to a new page.
                    dM = decTemp;
                    dAddUp = dAddUp + dM;
                    for (int curJf = 0; curJf < 10; curJf++)  //依次加入各分项缴费数据  
                    {
                        // Sub-payment k is read from colNameEnZjxmjdkzffj[k + 3], so that name
                        // array needs at least 13 entries.
                        strTemp = FileImage.GetNodeAttriValue(xnodeGrandson, colNameEnZjxmjdkzffj[curJf + 3]);
                        decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                        if ((Math.Abs(decTemp)) < (Decimal)0.0005)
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
                        CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);   //分项缴费
                        // The converted value is stored even when the cell is shown blank, so a
                        // near-zero value still enters the column total.
                        decHj[curJf] = decTemp;
                        decHjAll[curJf] = decHjAll[curJf] + decHj[curJf];
                    } 
                    //动态处理,包含续页功能
                    if (!writerJJB.FitsPage(tableTemp, 120))
                    {
                        // This table checks with a larger margin of 120 because each page closes
                        // with a signature row and four comment rows instead of two.
                        tableTemp.DeleteLastRow();
                        // Page breaks repeat the same signature and comment block that ends the
                        // final page.
                        CreateNewCell("编制人（造价人员）：" + strBzr, fontSun12, 6, 0, true, 0, 4, 0, -1, tableTemp);
                        if (1 == iJJBType)
                        {
                            strTemp = " "; //开标时，不显示审核人信息
                        }
                        else
                        {
                            strTemp = "复核人（造价工程师）：" + strFhr;
                        }
                        CreateNewCell(strTemp, fontSun12, 7, 0, true, 2, 4, 0, -1, tableTemp);
                        CreateNewCell(ZjxmjdkzffjComments[0], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                        CreateNewCell(ZjxmjdkzffjComments[1], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                        CreateNewCell(ZjxmjdkzffjComments[2], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                        CreateNewCell(ZjxmjdkzffjComments[3], fontSun10, iZcbfwfColumn, 0, true, 2, 5, 0, -1, tableTemp);
                        docJJB.Add(tableTemp);
                        docJJB.NewPage();
                        tableTemp.DeleteAllRows();
                        iPage++;
                        // All eleven accumulators are rolled back by this row's amounts before the
                        // row is written again; if a column total was 50 and the row added 20, it
                        // returns to 50 and reaches 70 again on the new page.
                        iXh--;
                        dAddUp = dAddUp - dM;
                        for (int curJf = 0; curJf < 10; curJf++)   //计算累计
                        {
                            decHjAll[curJf] = decHjAll[curJf] - decHj[curJf];
                        }
                        bIsFirstPage = true;
                    }
                }
                //合计栏
                CreateNewCell("合  计", fontSun10, 2, 0, true, 1, 5, -1, -1, tableTemp);
                //输出合计缴费
                CreateNewCell(GetNumString(dAddUp, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                //输出分项合计缴费
                for (int curJf = 0; curJf < 10; curJf++)
                {
                    // Each column total is formatted to 2 places, in the same order as the
                    // sub-payment columns.
                    CreateNewCell(GetNumString(decHjAll[curJf], 2), fontSun10, 0, 0, true, 2, 5, -1, -1, tableTemp);
                }

                // The final signature and comment rows are the same as those at each page break.
                CreateNewCell("编制人（造价人员）：" + strBzr, fontSun12, 6, 0, true, 0, 4, 0, -1, tableTemp);
                if (1 == iJJBType)
                {
                    strTemp = " "; //开标时，不显示审核人信息
                }
                else
                {
                    strTemp = "复核人（造价工程师）：" + strFhr;
                }
                CreateNewCell(strTemp, fontSun12, 7, 0, true, 2, 4, 0, -1, tableTemp);
                CreateNewCell(ZjxmjdkzffjComments[0], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                CreateNewCell(ZjxmjdkzffjComments[1], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                CreateNewCell(ZjxmjdkzffjComments[2], fontSun10, iZcbfwfColumn, 0, true, 0, 5, 0, -1, tableTemp);
                CreateNewCell(ZjxmjdkzffjComments[3], fontSun10, iZcbfwfColumn, 0, true, 2, 5, 0, -1, tableTemp);
                // The totals and closing block are added without a fit check.
                docJJB.Add(tableTemp);
                // 输出本页的页数
                tp.BeginText();// 开始写入文本
                tp.SetFontAndSize(baseSunFont, 12);
                // The page total is computed from the page number minus iPageCount, then
                // iPageCount is advanced so the next table counts from here.
                tp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                tp.EndText();
                //计算此份表格所占总页数 
                iPageCount = writerJJB.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false; //按理不应产生错误
            }

        }

        #endregion
    }
}
