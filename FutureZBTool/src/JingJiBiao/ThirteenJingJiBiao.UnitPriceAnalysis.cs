/*
 * Renders one bill item's unit-price analysis into the PDF docJJB as an iTextSharp Table built
 * from an XML item node. WriteMxFxToPdf writes headers through WriteQdDsAnalysisPageHeader and one
 * row per quota child through AddOtherRows. It then adds a fee subtotal, the NoCalMaterial rows
 * and a material section whose cells CreateMatNewCell also stores in a map, so they can be rebuilt
 * around page breaks. When a writerJJB.FitsPage check fails, the table gets three note rows, is
 * added, a new page starts, the rows are cleared and iPage advances. Helpers share the scratch
 * fields strTemp and decTemp, so each value must be used before the next helper call overwrites
 * it.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections.Generic;
using System.Xml;


namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        //写其它费用到文件
        private bool WriteMxFxToPdf(string strFirstCol, string strTitle, string strDezjName, PdfTemplate pTemp, XmlNode xnodeMx, bool bfirst, bool bend, PdfOutline parentOutline)
        {
            // Returns true after writing either the item's table or, when bend is set, the page
            // total. Any exception is logged and gives false, and whatever was already added to
            // docJJB stays. The first-column label set here is the one SetMiddlePrjInfo prints
            // beside the item code.
            colNameQdmxDjCsmx[0] = strFirstCol;
            
            string strRcjhl = ""; //工料机含量
            string strMxbm = ""; //编码
            // strDezjName picks which child element holds the quota rows, which holds the resource
            // detail, and which item attribute is printed as the code. For any other name strRcjhl
            // stays empty, so no child element's local name can match the detail branch.
            if (!string.IsNullOrEmpty(strDezjName))
            {
                if (strDezjName.Equals("Qdxdezj"))
                {
                    strRcjhl = "Qdxrcjhl";
                    strMxbm = "Qdbm";
                }
                else if (strDezjName.Equals("Csxdezj"))
                {
                    strRcjhl = "Csxrcjhl";
                    strMxbm = "Bm";
                }
            }
            // Attribute names handed to WriteOtherRows for each resource detail row.
            string[] varMxAttr = { "RcjId", "Rcjhl", "Rcjhj", "Zgjbz", "Zcbz", "Sbbz" ,"Zyclbz"};
            // Attribute names of the item node. Once the quota child is found, each entry is
            // replaced in place by that attribute's value, or by an empty string when there is
            // none. Later indexes such as 1 (Clf), 5 (Zgr), 9 (Fcf) and 10 (Sl) therefore hold
            // values, not names.
            string[] varMxFx = { "Rgf", "Clf", "Jxf", "Glf", "Lr", "Zgr", "Zhdj", "Zcf", "Sbf", "Fcf","Sl","Zgj" };
            Table insertTable; //强增加费用组成
            // Starts true so the first quota row writes the full page header; DisposePageBreak
            // sets it again after each break.
            bool bnewpage = true;
            decimal decReporterRcjhj = 0; //各种费用
            decimal decXcl = 0;
            // Stays 0 when the item quantity is zero, so the subtotal then uses the whole Clf as
            // decXcl.
            decimal decDeJg = 0;
            decimal decMxSl = 0;
            try
            {
                // With bend set, no table is written; the call only fills in the page total for
                // the pages written since the last such call.
                if (!bend)
                {
                    // The column count equals the length of the width array icolQdmxDjCsmx, which
                    // also sets the relative column widths.
                    insertTable = new Table(icolQdmxDjCsmx.GetLength(0));
                    insertTable.Cellpadding = 2f;
                    insertTable.Cellspacing = 2f;
                    insertTable.BorderWidth = 0.5f;
                    insertTable.SetWidths(icolQdmxDjCsmx);
                    insertTable.WidthPercentage = 100;
            
                    // The same subtitle Paragraph is added at the top of every page this item
                    // spans.
                    iTextSharp.text.Paragraph pSubTitle = new iTextSharp.text.Paragraph(strTitle, fontSun18);
                    pSubTitle.Alignment = Element.ALIGN_CENTER;
                    
                    // The direct content is where SetPageHeader places the page-total template on
                    // each page.
                    cbTemp = writerJJB.DirectContent;
                    // Only the first item of a report gets a bookmark under parentOutline; every
                    // later item starts on a fresh page instead.
                    if (bfirst)
                    {
                        // PdfDestination.FIT shows the whole page when the bookmark is followed.
                        pdTemp = new PdfDestination(PdfDestination.FIT);
                        PdfOutline outline = new PdfOutline(parentOutline, pdTemp, strTitle);
                    }
                    else
                    {
                        docJJB.NewPage();
                    }
                    XmlNodeList xnqdmxList = xnodeMx.ChildNodes;
                    int iRowQdmxCount = xnqdmxList.Count;

                    // Holds the material section's cells, keyed by insertion order (see
                    // CreateMatNewCell). The page-break code below deletes those rows from the
                    // table and re-adds them from this map.
                    Dictionary<int, iTextSharp.text.Cell> dicMatCells = new Dictionary<int, iTextSharp.text.Cell>();
                    XmlNode xnodeDeRcjMx;
                    foreach (XmlNode xnChildMx in xnqdmxList)
                    {
                        if (xnChildMx.HasChildNodes)
                        {
                            // In the quota group, the fee fields are read first. Each quota child
                            // then becomes one row, followed by the fee subtotal and the two
                            // NoCalMaterial rows.
                            if (xnChildMx.LocalName == strDezjName) //清单 定额统计
                            {

                                #region 清单定额统计
                                for (int iCount = 0; iCount < varMxFx.GetLength(0); iCount++)
                                {
                                    // Values come from the item node xnodeMx, not from the quota
                                    // child.
                                    strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, varMxFx[iCount]);
                                    if (string.IsNullOrEmpty(strTemp))
                                    {
                                        varMxFx[iCount] = "";
                                    }
                                    else
                                    {
                                        varMxFx[iCount] = strTemp;
                                    }
                                }

                                // The quantity is parsed to 6 decimals, and a value within
                                // 0.00000005 of zero leaves decDeJg at 0, so no division by zero
                                // occurs. Example: Zgj 300 and Sl 10 give decDeJg 30; with Clf
                                // 120.5, decXcl is 120.5 - 30 = 90.5. Both values feed
                                // SetMSubTotal.
                                decMxSl = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(varMxFx[10], 6);
                                if (Math.Abs(decMxSl) > 0.00000005m)
                                {
                                    decDeJg = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, "Zgj"), 2) / decMxSl;
                                }
                                decTemp = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(varMxFx[1], 4);
                                decXcl = decTemp - decDeJg;

                                XmlNodeList xnDeRcjMxList = xnChildMx.ChildNodes;
                                int iRcjMxCount = xnDeRcjMxList.Count;
                                iPreRow = -1; //之前换页的最后一行 
                                // Each pass may write the header first, then adds the row.
                                // DisposePageBreak then either keeps the row or removes it and
                                // steps iy back by one, so the loop retries the row on a new page.
                                for (int iy = 0; iy < iRcjMxCount; iy++)
                                {
                                    if (bnewpage)
                                    {
                                        WriteQdDsAnalysisPageHeader(pSubTitle, insertTable, cbTemp, pTemp, xnodeMx, strMxbm,ref bnewpage);
                                    }

                                    xnodeDeRcjMx = xnDeRcjMxList[iy];
                                    AddOtherRows(xnodeDeRcjMx, insertTable);
                                    DisposePageBreak(insertTable, ref iy, ref bnewpage);
                                }
                                // The subtotal row starts with a label spanning 3 columns and
                                // another spanning 7, followed by five amounts.
                                CreateNewCell(colNameQdmxDjCsmx[21], fontSun10, 3, 0, true, 1, 5, -1f, -1f, insertTable);
                                CreateNewCell(colNameQdmxDjCsmx[22], fontSun10, 7, 0, true, 1, 5, -1f, -1f, insertTable);
                                // Index 1 is swapped for 9, so the amounts come out as Rgf, Fcf,
                                // Jxf, Glf and Lr, the same order as the five computed columns of
                                // AddOtherRows. Amounts below 0.0005 print blank when iJJBType is
                                // 0 and as 0 otherwise.
                                for (int iy = 0; iy < 5; iy++)
                                {
                                    if (1 == iy) //外购保管费
                                    {
                                        strTemp = varMxFx[9];
                                    }
                                    else
                                    {
                                        strTemp = varMxFx[iy];
                                    }
                                    decTemp = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(strTemp, 2);
                                    if (Math.Abs(decTemp) < 0.0005m)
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
                                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
                                }
                                // NoCalMaterial adds two rows from the value array.
                                // DisposeBillPageBreak then checks them against the page and, if
                                // they overflow, moves them under a fresh header to the next page.
                                NoCalMaterial(varMxFx, insertTable);
                                DisposeBillPageBreak(insertTable, pSubTitle, cbTemp, pTemp, xnodeMx, varMxFx, strMxbm);
                                #endregion
                            }
                            else if (xnChildMx.LocalName == strRcjhl) //明细信息
                            {
                                // Each detail element starts its own material section, so cells
                                // kept from an earlier section are not rebuilt here.
                                dicMatCells.Clear();
                                // bsecnewpage asks for MaterialDetails before the next row,
                                // bNewPage tells it a break happened so it rewrites the page
                                // header, and bxmxx adds the project info to that header. The
                                // first call therefore writes only the material header on the
                                // current page.
                                bool bsecnewpage = true;
                                bool bxmxx = false;
                                bool bNewPage = false;

                                XmlNodeList xnRcjMxList = xnChildMx.ChildNodes;
                                int iRcjMxCount = xnRcjMxList.Count;

                                // decDsRcjhj is the item's Clf value. The first pass below totals
                                // Rcjhj over resource rows in which any of Zgjbz, Zcbz, Sbbz or
                                // Zyclbz is true; names and values are compared
                                // case-insensitively.
                                decimal decDsRcjhj = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(varMxFx[1], 4);
                                decimal decCalMatRcjhj = 0; //材料费合计
                                decimal decRcjhj = 0; //材料价格
                                bool bMark = false;
                                foreach (XmlNode xnMxJmx in xnRcjMxList)
                                {
                                    bMark = false;
                                    // Once a flag is found, the remaining attributes skip the flag
                                    // test but are still checked for Rcjhj. The Rcjhj attribute
                                    // can therefore come before or after the flag.
                                    foreach (XmlAttribute xamx in xnMxJmx.Attributes)
                                    {
                                        if (!bMark)
                                        {
                                            if (xamx.LocalName.Equals("Zgjbz", StringComparison.CurrentCultureIgnoreCase)
                                                 || xamx.LocalName.Equals("Zcbz", StringComparison.CurrentCultureIgnoreCase)
                                                 || xamx.LocalName.Equals("Sbbz", StringComparison.CurrentCultureIgnoreCase)
                                                 || xamx.LocalName.Equals("Zyclbz", StringComparison.CurrentCultureIgnoreCase)
                                                 )
                                            {
                                                if (string.IsNullOrEmpty(xamx.Value))
                                                {
                                                    continue;
                                                }
                                                strTemp = xamx.Value.Trim();
                                                if (!string.IsNullOrEmpty(strTemp) && strTemp.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    bMark = true;
                                                    continue;
                                                }
                                            }
                                        }
                                        if (xamx.LocalName.Equals("Rcjhj", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            decRcjhj = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(xamx.Value, 4);
                                        }
                                    }
                                    if (bMark)
                                    {
                                        decCalMatRcjhj += decRcjhj;
                                    }
                                }

                                // Example: Clf 500 with flagged rows of 120 and 80 gives
                                // decReporterRcjhj 300, the amount passed to SetOtherMCellInfos.
                                decReporterRcjhj = decDsRcjhj - decCalMatRcjhj;

                                //明细信息
                                for (int iy = 0; iy < iRcjMxCount; iy++)
                                {
                                    // Runs on the first row and after every break in this loop.
                                    if (bsecnewpage)
                                    {
                                        MaterialDetails(bNewPage,pSubTitle, insertTable, cbTemp, pTemp, xnodeMx, dicMatCells, strMxbm,ref bxmxx);

                                        bsecnewpage = false;
                                        bNewPage = false;
                                    }
                                    // This check runs after the header and before row iy is
                                    // written. On overflow the table's last row is dropped, the
                                    // map is cleared and the page is flushed. iy is then stepped
                                    // back so the row is tried again on the next page.
                                    if (!writerJJB.FitsPage(insertTable, 100))
                                    {
                                        //为最后一行预留
                                        insertTable.DeleteLastRow();
                                        if (dicMatCells != null)
                                        {
                                            dicMatCells.Clear();
                                        }
                                        // The three QdmxDjCsmxComments rows span every column and
                                        // close each page of the table. The same three rows end
                                        // every break path and the final table.
                                        CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                        CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                        CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                                        // Adding the table renders its current rows. Clearing them
                                        // afterwards lets the same Table object, with its column
                                        // setup, carry on for the next page.
                                        docJJB.Add(insertTable);
                                        docJJB.NewPage();
                                        insertTable.DeleteAllRows();
                                        iPage++;
                                        // Stepping iy back makes the loop's increment land on the
                                        // same row again.
                                        iy--;
                                        bsecnewpage = true;
                                        bNewPage = true;
                                        bxmxx = true;
                                    }
                                    else
                                    {
                                        xnodeDeRcjMx = xnRcjMxList[iy];
                                        // The fit is checked again only when WriteOtherRows
                                        // returns true; a false result moves on to the next row.
                                        if (WriteOtherRows(xnodeDeRcjMx, insertTable, dicMatCells, varMxAttr))
                                        {
                                            //已经换页
                                            if (!writerJJB.FitsPage(insertTable, 100))
                                            {
                                                if (dicMatCells != null)
                                                {
                                                    int iAllCount = dicMatCells.Count;
                                                    // The row count assumes eight map cells per row, the
                                                    // number SetMatTHeaderInfo adds. Example: 24 cells
                                                    // give 3 rows. Those 3 rows are deleted,
                                                    // CreateMaterialCell gets 3, and cells are re-added
                                                    // in key order, skipping any whose text is 材料.
                                                    // iAddMat starts at 1 and rises with each skipped 材料
                                                    // cell, so copying stops once it reaches 3. With
                                                    // fewer than 16 cells nothing is rebuilt.
                                                    int iAddMatRowCount = iAllCount / 8;
                                                    int iAddMat = 0;
                                                    if (iAddMatRowCount >= 2)
                                                    {
                                                        for (int iCount = 0; iCount < iAddMatRowCount; iCount++)
                                                        {
                                                            insertTable.DeleteLastRow();
                                                        }
                                                        iAddMat = 1;
                                                        CreateMaterialCell(iAddMatRowCount, insertTable);
                                                        // Keys start at -1 (see CreateMatNewCell), so this
                                                        // 0-based loop never reads the first cell stored,
                                                        // and its last index finds nothing. TryGetValue then
                                                        // leaves cellMat null, and the null check skips it.
                                                        for (int iCount = 0; iCount < iAllCount; iCount++)
                                                        {
                                                            iTextSharp.text.Cell cellMat = null;
                                                            dicMatCells.TryGetValue(iCount, out cellMat);
                                                            if (null != cellMat)
                                                            {
                                                                if (0 < cellMat.Elements.Count)
                                                                {
                                                                    // A cell whose first element is the paragraph 材料 is
                                                                    // not re-added; it only raises iAddMat.
                                                                    if (!((cellMat.Elements[0] as iTextSharp.text.Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase)))
                                                                    {
                                                                        insertTable.AddCell(cellMat);
                                                                    }
                                                                    else
                                                                    {
                                                                        iAddMat++;
                                                                    }
                                                                    if (iAddMat == iAddMatRowCount)
                                                                    {
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // The map is emptied in either case, so cells from
                                                    // the closed page are not rebuilt on the next one.
                                                    dicMatCells.Clear();
                                                }
                                                CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                                CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                                CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                                                docJJB.Add(insertTable);
                                                docJJB.NewPage();
                                                insertTable.DeleteAllRows();
                                                iPage++;
                                                iy--;
                                                bsecnewpage = true;
                                                bNewPage = true;
                                                bxmxx = true;
                                            }
                                        }
                                    }
                                }
                                // After the last detail row the table is checked once more. On
                                // overflow the material rows are rebuilt the same way, the page is
                                // closed, and AddMatSecNewPage starts the next page, with the
                                // emptied map, before the cost rows are added.
                                if (!writerJJB.FitsPage(insertTable, 100))
                                {
                                    if (dicMatCells != null)
                                    {
                                        int iAllCount = dicMatCells.Count;
                                        int iAddMatRowCount = iAllCount / 8;
                                        int iAddMat = 0;
                                        if (iAddMatRowCount >= 2)
                                        {
                                            for (int iCount = 0; iCount < iAddMatRowCount; iCount++)
                                            {
                                                insertTable.DeleteLastRow();
                                            }
                                            iAddMat = 1;
                                            CreateMaterialCell(iAddMatRowCount, insertTable);
                                            for (int iCount = 0; iCount < iAllCount; iCount++)
                                            {
                                                iTextSharp.text.Cell cellMat = null;
                                                dicMatCells.TryGetValue(iCount, out cellMat);
                                                if (null != cellMat)
                                                {
                                                    if (0 < cellMat.Elements.Count)
                                                    {
                                                        if (!((cellMat.Elements[0] as iTextSharp.text.Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase)))
                                                        {
                                                            insertTable.AddCell(cellMat);
                                                        }
                                                        else
                                                        {
                                                            iAddMat++;
                                                        }
                                                        if (iAddMat == iAddMatRowCount)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        dicMatCells.Clear();
                                    }
                                    CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                    CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                    CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                                    docJJB.Add(insertTable);
                                    docJJB.NewPage();
                                    insertTable.DeleteAllRows();
                                    iPage++;
                                    bNewPage = true;
                                    AddMatSecNewPage(pSubTitle, insertTable, cbTemp, pTemp, xnodeMx, dicMatCells, strMxbm);
                                }


                                //材料费组成
                                SetOtherMCellInfos(insertTable, decReporterRcjhj, dicMatCells);

                                // This check runs after SetOtherMCellInfos. On overflow the rows
                                // are rebuilt and the page is broken, and SetOtherMCellInfos runs
                                // again on the new page so its rows still appear.
                                if (!writerJJB.FitsPage(insertTable, 100))
                                {
                                    if (dicMatCells != null)
                                    {
                                        int iExeCount = dicMatCells.Count;
                                        // Here six cells are taken off before dividing by eight,
                                        // and one row is added back. Example: 30 cells give (30 -
                                        // 6) / 8 + 1 = 4 rows to delete and rebuild; 21 cells give
                                        // 2.
                                        int iAddMatRowCount = (iExeCount - 6) / 8 + 1;
                                        int iAddMat = 0;
                                        if (iAddMatRowCount >= 2)
                                        {
                                            for (int iCount = 0; iCount < iAddMatRowCount; iCount++)
                                            {
                                                insertTable.DeleteLastRow();
                                            }
                                            iAddMat = 1;
                                            CreateMaterialCell(iAddMatRowCount, insertTable);
                                            for (int iCount = 0; iCount < iExeCount; iCount++)
                                            {
                                                iTextSharp.text.Cell cellMat = null;
                                                dicMatCells.TryGetValue(iCount, out cellMat);
                                                if (null != cellMat)
                                                {
                                                    if (0 < cellMat.Elements.Count)
                                                    {
                                                        if (!((cellMat.Elements[0] as iTextSharp.text.Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase)))
                                                        {
                                                            insertTable.AddCell(cellMat);
                                                        }
                                                        else
                                                        {
                                                            iAddMat++;
                                                        }
                                                        if (iAddMat == iAddMatRowCount)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        dicMatCells.Clear();
                                    }
                                    CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                    CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                                    CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                                    docJJB.Add(insertTable);
                                    docJJB.NewPage();
                                    insertTable.DeleteAllRows();
                                    iPage++;
                                    bNewPage = true;
                                    AddMatSecNewPage(pSubTitle, insertTable, cbTemp, pTemp, xnodeMx, dicMatCells, strMxbm);
                                    SetOtherMCellInfos(insertTable, decReporterRcjhj, dicMatCells);
                                }
                                //材料费小计
                                SetMSubTotal(insertTable, decDeJg, decXcl, dicMatCells);
                            }
                        }
                    }
                    // After every child is processed, the remaining material rows are rebuilt once
                    // more, before the closing note rows.
                    if (dicMatCells != null)
                    {
                        int iAllCount = dicMatCells.Count;
                        // C# integer division truncates toward zero. With 0 to 4 cells, (count -
                        // 12) / 8 is -1, and the result 1 skips the rebuild; 28 cells give 16 / 8
                        // + 2 = 4 rows.
                        int iAddMatRowCount = (iAllCount - 12) / 8 + 2; //少了利润 风险费和单价 + 1（小计）
                        if (iAddMatRowCount >= 2)
                        {
                            for (int iCount = 0; iCount < iAddMatRowCount; iCount++)
                            {
                                insertTable.DeleteLastRow();
                            }
                            CreateMaterialCell(iAddMatRowCount, insertTable);
                            for (int iCount = 0; iCount < iAllCount; iCount++)
                            {
                                iTextSharp.text.Cell cellMat = null;
                                dicMatCells.TryGetValue(iCount, out cellMat);
                                if (null != cellMat)
                                {
                                    // Unlike the earlier rebuilds, every cell not labelled 材料 is
                                    // re-added here, with no stop count.
                                    if ((0 < cellMat.Elements.Count) && (!((cellMat.Elements[0] as iTextSharp.text.Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))))
                                    {
                                        insertTable.AddCell(cellMat);
                                    }
                                }
                            }
                        }
                        dicMatCells.Clear();
                    }
                    CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                    // The finished table is added without a NewPage; a following call with bfirst
                    // false starts its own page.
                    docJJB.Add(insertTable);
                }
                else //结尾  
                {
                    // pTemp is the template SetPageHeader places on every page, so text drawn into
                    // it here also shows on the pages already written. Example: PageNumber 15 with
                    // iPageCount 10 shows 共5页, and iPageCount then becomes 15, so the next total
                    // counts from there.
                    pTemp.BeginText();
                    pTemp.SetFontAndSize(baseSunFont, 12);
                    pTemp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页"); //贴一个页面模板
                    pTemp.EndText();
                    iPageCount = writerJJB.PageNumber;
                }
                
                return true;
            }
            catch (Exception ex)
            {
                ZTBCommonLib.LogClass.ExceptionLog(ex);
                return false;
            }
        }

        //工程量清单定额分析表 清单序列管理价报表 页头信息
        private void WriteQdDsAnalysisPageHeader(iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.Table insertTable, PdfContentByte subCb, PdfTemplate pTemp, XmlNode xnodeMx, string strCode,
                                                 ref bool bnewpage)
        {
            // Writes the subtitle and name/section rows, then the item's code, name, unit and
            // quantity, then the two-level column header. Clearing bnewpage stops the row loop
            // from writing the header again until the next break.
            SetPageHeader(pSubTitle, insertTable, subCb, pTemp);
            SetMiddlePrjInfo(insertTable, xnodeMx, strCode);

            //序号 子目编号 子目名称 单位 工程量	人材机名称	规格型号	单位	含量 单价 合价  工日单价	调增	调减	定额差
            SetQdCsHeader(insertTable);
            bnewpage = false;
        }
        //写页头信息
        private void SetPageHeader(iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.Table insertTable, PdfContentByte subCb, PdfTemplate pTemp)
        {
            // The subtitle goes straight into docJJB, ahead of the table, which is added later.
            // The header rows are borderless, and each pair of cells spans 12 + 3 columns.
            docJJB.Add(pSubTitle);
            insertTable.BorderWidth = 0f;
            CreateNewCell("工程名称：" + strGcmc, fontSun12, 12, 0, true, 0, 4, 0f, -1f, insertTable);
            // Stamps the shared page-total template at (777, 491) on the page's direct content;
            // WriteMxFxToPdf fills the template when called with bend set.
            subCb.AddTemplate(pTemp, 777f, 491f);
            // iPage is the report's running page number, which the page-break code advances; it is
            // not the writer's own page number.
            CreateNewCell("第" + iPage.ToString() + "页      ", fontSun12, 3, 0, true, 2, 4, 0f, -1f, insertTable);
            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 12, 0, true, 0, 4, 0f, -1f, insertTable);
            CreateNewCell("  ", fontSun12, 3, 0, true, 2, 4, 0f, -1f, insertTable);
        }

        //中段工程信息
        private void SetMiddlePrjInfo(iTextSharp.text.Table insertTable, XmlNode xnodeMx, string strCode)
        {
            // Writes four label/value pairs: the code from the attribute named by strCode, name
            // Mc, unit Dw and quantity Sl. Empty text becomes a single space, except the quantity,
            // which prints blank or 0 depending on iJJBType.
            CreateNewCell(colNameQdmxDjCsmx[0], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, strCode);
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);

            CreateNewCell(colNameQdmxDjCsmx[1], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, "Mc");
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 3, 0, true, 0, 5, -1f, -1f, insertTable);

            CreateNewCell(colNameQdmxDjCsmx[2], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, "Dw");
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);

            CreateNewCell(colNameQdmxDjCsmx[3], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xnodeMx, "Sl");
            if (string.IsNullOrEmpty(strTemp))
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
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
        }

        //序号 子目编号 子目名称 单位 工程量	人材机名称	规格型号	单位	含量 单价 合价  工日单价	调增	调减	定额差
        private void SetQdCsHeader(iTextSharp.text.Table insertTable)
        {
            // The top header row is colNameQdmxDjCsmx[4] across 15 columns. Titles 5 to 8 span two
            // rows, and title 6 also spans two columns.
            CreateNewCell(colNameQdmxDjCsmx[4], fontSun10, 15, 0, true, 1, 5, -1f, -1f, insertTable);
            for (int iy = 0; iy < 4; iy++)
            {
                if (1 == iy) //人材机名称 
                {
                    CreateNewCell(colNameQdmxDjCsmx[5 + iy], fontBoldSun10, 2, 2, true, 1, 5, -1f, -1f, insertTable);
                }
                else
                {
                    CreateNewCell(colNameQdmxDjCsmx[5 + iy], fontBoldSun10, 0, 2, true, 1, 5, -1f, -1f, insertTable);
                }
            }
            // Titles 9 and 15 each head a five-column group on the first row; the loop below fills
            // the second row under them.
            CreateNewCell(colNameQdmxDjCsmx[9], fontBoldSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameQdmxDjCsmx[15], fontBoldSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
            // Bumping iy at 5 skips title 15, which is already a group heading. The loop therefore
            // writes titles 10 to 14 and 16 to 20, ten cells in all.
            for (int iy = 0; iy < 11; iy++)
            {
                if (iy == 5) //单价
                {
                    iy++;
                }
                CreateNewCell(colNameQdmxDjCsmx[10 + iy], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
            }
        }

        //添加相应的其它行
        private void AddOtherRows(XmlNode xccnodeDeRcjMx, iTextSharp.text.Table insertTable)
        {
            // Each quota row has nine attributes. Debm, Mc and Dw are text. Sl and the five fees
            // Rgf, Fcf, Jxf, Glf and Lr are numbers, stored by iy - 3 into vardMxAttr, so slot 0
            // holds Sl.
            string[] varMxAttr = { "Debm", "Mc", "Dw", "Sl", "Rgf", "Fcf", "Jxf", "Glf", "Lr" };
            decimal[] vardMxAttr = new decimal[6] { 0, 0, 0, 0, 0, 0 };
            int icount = varMxAttr.GetLength(0);
            for (int iy = 0; iy < icount; iy++)
            {
                strTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(xccnodeDeRcjMx, varMxAttr[iy]);
                // Amounts within 0.00000005 of zero print blank when iJJBType is 0 and 0
                // otherwise, and they leave their slot at 0.
                if (iy > 2) //有金额 
                {
                    decTemp = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(strTemp, 6);
                    if (Math.Abs(decTemp) < 0.00000005m) //为空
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
                    else //有值
                    {
                        vardMxAttr[iy - 3] = decTemp;
                    }
                }
                else if (string.IsNullOrEmpty(strTemp))
                {
                    strTemp = " ";
                }
                // Debm and Dw take alignment code 1, Mc takes 0, and every number takes 2; Mc
                // alone spans two columns.
                int iAlign = 0;
                if (iy == 0 || iy == 2) //靠左
                {
                    iAlign = 1;
                }
                else if (iy == 1) //居中
                {
                    iAlign = 0;
                }
                else
                {
                    iAlign = 2;
                }
                if (1 == iy)
                {
                    CreateNewCell(strTemp, fontSun10, 2, 0, true, iAlign, 5, -1f, -1f, insertTable);
                }
                else
                {
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, iAlign, 5, -1f, -1f, insertTable);
                }
            }
            // Five more columns hold the quantity times each fee, formatted by GetNumString with 2
            // decimals. Example: Sl 2.5 and Rgf 40 give 100.00; when Sl is zero, all five products
            // are 0.
            for (int iy = 0; iy < 5; iy++)
            {
                decTemp = vardMxAttr[0] * vardMxAttr[iy + 1];
                CreateNewCell(GetNumString(decTemp, 2), fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
            }
        }
        //处理换页
        private void DisposePageBreak(iTextSharp.text.Table insertTable, ref int iy, ref bool bnewpage)
        {
            // Called right after a row is added. iPreRow is the row that caused the last break. If
            // that same row still overflows on a fresh page, it is kept and the table is added
            // anyway. iPage then advances by the writer pages used since that break (iBackPageNum
            // - iPrePageNum), not by one.
            if (!writerJJB.FitsPage(insertTable, 100))
            {
                if (iPreRow == iy)
                {
                    CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                    docJJB.Add(insertTable);
                    docJJB.NewPage();
                    insertTable.DeleteAllRows();
                    iBackPageNum = writerJJB.PageNumber;
                    iPage = iPage + iBackPageNum - iPrePageNum;
                    iPreRow = -1;
                    bnewpage = true;
                }
                else
                {
                    // On the first overflow of this row, the row is removed and the page is closed
                    // and flushed. The row goes into iPreRow and the writer page into iPrePageNum.
                    // iy is then stepped back so the caller's loop retries the row after writing
                    // the header. Example: row 7 overflows, is removed and is retried on the next
                    // page.
                    insertTable.DeleteLastRow();
                    CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                    docJJB.Add(insertTable);
                    docJJB.NewPage();
                    insertTable.DeleteAllRows();
                    iPage++;
                    iPreRow = iy;
                    iPrePageNum = writerJJB.PageNumber;
                    iy = iy - 1;
                    bnewpage = true;
                }
            }
            else
            {
                // A row that fits clears iPreRow, so a later overflow starts a new retry.
                iPreRow = -1;
            }
        }
        //处理换页
        private void DisposeBillPageBreak(iTextSharp.text.Table insertTable, iTextSharp.text.Paragraph pSubTitle, PdfContentByte subCb, PdfTemplate pTemp, XmlNode xnodeMx, string[] varMxAttr, string strCode)
        {
            // Called after NoCalMaterial. Unlike DisposePageBreak, it leaves bnewpage alone and
            // rewrites the page header, project info and column header itself.
            if (!writerJJB.FitsPage(insertTable, 100))
            {
                // The two NoCalMaterial rows are removed before the break. The page is then
                // restarted with the full header and the NoCalMaterial rows written again.
                insertTable.DeleteLastRow();
                insertTable.DeleteLastRow();
                CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                docJJB.Add(insertTable);
                docJJB.NewPage();
                insertTable.DeleteAllRows();
                iPage++;
                SetPageHeader(pSubTitle, insertTable, subCb, pTemp);
                SetMiddlePrjInfo(insertTable, xnodeMx, strCode);
                //序号 子目编号 子目名称 单位 工程量	人材机名称	规格型号	单位	含量 单价 合价  工日单价	调增	调减	定额差
                SetQdCsHeader(insertTable);

                // The two rows are written again on the new page from the same value array; there
                // is no second fit check.
                NoCalMaterial(varMxAttr, insertTable);
            }
        }

        //未计价材料费
        private void NoCalMaterial(string[] varMxAttr, iTextSharp.text.Table insertTable)
        {
            //工日
            strTemp = varMxAttr[5];
            // Here varMxAttr is the item's value array from WriteMxFxToPdf: 5 is Zgr, 6 is Zhdj, 7
            // is Zcf and 8 is Sbf. Work days below 0.000005 print blank or 0 by iJJBType, followed
            // by 工日.
            decTemp = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(strTemp, 4);
            if (Math.Abs(decTemp) < 0.000005m)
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
            CreateNewCell(strTemp + "工日", fontSun10, 3, 0, true, 1, 5, -1f, -1f, insertTable);


            // The first row holds the work days (3 columns), label 23 (7 columns) and Zcf + Sbf (5
            // columns). Example: Zcf 1200.50 and Sbf 300 give 1500.50.
            CreateNewCell(colNameQdmxDjCsmx[23], fontSun10, 7, 0, true, 1, 5, -1f, -1f, insertTable);
            decimal decTempWgbgz = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(varMxAttr[7], 2) + ZTBCommonLib.DataTypeConvert.ConvertToDecimal(varMxAttr[8], 2);
            CreateNewCell(GetNumString(decTempWgbgz, 2), fontSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(colNameQdmxDjCsmx[24], fontSun10, 10, 0, true, 1, 5, -1f, -1f, insertTable);

            // The second row holds label 24 across 10 columns and Zhdj in 5. A Zhdj below 0.0005
            // prints blank or 0 by iJJBType.
            strTemp = varMxAttr[6];
            decTemp = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(strTemp, 2);
            if (Math.Abs(decTemp) < 0.0005m)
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
            CreateNewCell(strTemp, fontSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable); //暂估合价 7 +3
        }

        private void MaterialDetails(bool bsec,iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.Table insertTable, PdfContentByte subCb, PdfTemplate pTemp, XmlNode xnodeMx, Dictionary<int, iTextSharp.text.Cell> dicMatCells, string strCode,ref bool bxmxx)
        {
            // bsec is true only after a page break in the detail loop. The page header is then
            // rewritten, and the project info only if bxmxx is set, after which bxmxx is cleared.
            // The SetQdCsHeader column header is not repeated, but the material header is written
            // on every call.
            if (bsec)
            {
                SetPageHeader(pSubTitle, insertTable, subCb, pTemp);
                if (bxmxx)
                {
                    SetMiddlePrjInfo(insertTable, xnodeMx, strCode);
                    bxmxx = false;
                }
            }
            //材料费明细
            SetMatTHeaderInfo(insertTable, dicMatCells);
        }
        private void SetMatTHeaderInfo(iTextSharp.text.Table insertTable, Dictionary<int, iTextSharp.text.Cell> dicMatCells)
        {
            // Adds eight cells, all through CreateMatNewCell, so each also lands in dicMatCells;
            // this eight is the cells-per-row divisor the rebuild code uses. The first cell's
            // text, 材料, marks the cells the rebuild loops skip.
            int iAlignPos = 0;
            CreateMatNewCell("材料", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(colNameQdmxDjCsmx[26], fontBoldSun10, 6, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(colNameQdmxDjCsmx[27], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(colNameQdmxDjCsmx[28], fontBoldSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            for (int iy = 0; iy < 4; iy++)
            {
                iAlignPos = 0;
                if (3 == iy)
                {
                    iAlignPos = 2;
                }
                // iAlignPos is passed as the column span, not an alignment. Title 32 spans two
                // columns, and titles 29 to 31 keep the cell's default span.
                CreateMatNewCell(colNameQdmxDjCsmx[29 + iy], fontBoldSun10, iAlignPos, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            }
        }

        private void CreateMatNewCell(string strCellText, iTextSharp.text.Font fontCell, int iColspan, int iRowspan,
                                       bool bUseAscender, int iHoriAlign, int iVerAlign, float flBorderWidth, float flBorderWidthBottom, Table cellInsertTable,
                                       Dictionary<int, iTextSharp.text.Cell> dicMatCells)
        {
            // The key is read before the cell is added, so after each Clear the keys run -1, 0, 1
            // and so on; a map holding n cells has keys -1 to n - 2. Spans of 0 and a false
            // bUseAscender leave the cell's defaults.
            int iMapCollCount = dicMatCells.Count - 1;
            iTextSharp.text.Cell tc = null;
            tc = new iTextSharp.text.Cell(new iTextSharp.text.Paragraph(strCellText, fontCell));
            if (iColspan != 0)
            {
                tc.Colspan = iColspan;
            }
            if (iRowspan != 0)
            {
                tc.Rowspan = iRowspan;
            }
            if (bUseAscender)
            {
                tc.UseAscender = bUseAscender;
            }
            // HorizontalAlignment takes iTextSharp's element codes (0 left, 1 center, 2 right).
            // The vertical code 5 passed by the callers here is ALIGN_MIDDLE.
            tc.HorizontalAlignment = iHoriAlign;
            tc.VerticalAlignment = iVerAlign;
            // flBorderWidth acts only as a switch: any value other than -1 sets the whole border
            // to 0. flBorderWidthBottom, when not -1, sets the bottom width to the given value.
            if (-1f != flBorderWidth)
            {
                tc.BorderWidth = 0f;
            }
            if (-1f != flBorderWidthBottom)
            {
                tc.BorderWidthBottom = flBorderWidthBottom;
            }
            cellInsertTable.AddCell(tc);
            // The cell goes into both the table and the map. Rows deleted from the table during a
            // rebuild can therefore be re-added from the map's copy.
            dicMatCells.Add(iMapCollCount, tc);
        }
    }
}
