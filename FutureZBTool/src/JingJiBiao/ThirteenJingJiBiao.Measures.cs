/*
 * Renders parts of a PDF pricing report with iTextSharp. It writes material-detail rows and their
 * caption, "other material fee" and subtotal rows, a blank template sheet for an empty itemised
 * listing, and a cost-summary table built from the child nodes of an XML element. The methods
 * share instance fields such as strTemp, decTemp, strRcjId, iJJBType, docJJB, writerJJB, iPage,
 * iPageCount and strAqwmfMxParentXh, so a call can overwrite values another method has just set.
 * Long tables are paged by adding a row, testing it with FitsPage, then undoing the row, flushing
 * the table and starting a new page. Each table ends by writing its own page count into a template
 * placed earlier: it takes the writer's page number minus iPageCount, then moves iPageCount
 * forward, so tables must be written one after another.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZTBCommonLib;

namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
       /// <summary>
       /// 写人材机
       /// </summary>
       /// <param name="xccnodeDeRcjMx"></param>
       /// <param name="insertTable"></param>
       /// <param name="dicMatCells"></param>
       /// <param name="valRcjmxEnName"></param>
       /// <returns></returns>
        private bool WriteOtherRows(XmlNode xccnodeDeRcjMx, Table insertTable,
            Dictionary<int, Cell> dicMatCells, string[] valRcjmxEnName)
        {
            // Holds up to seven attribute values, one for each name in valRcjmxEnName. Index 0 is
            // the key into dicRcjhz, 1 and 2 are numeric texts, and 3 to 6 are flags. A name array
            // longer than seven would run past this array.
            string[] valMat = { "", "", "", "", "", "", "" };
            // A null node writes nothing and returns false, the same result as a row with no key
            // or with all four flags false.
            if (xccnodeDeRcjMx == null) { return false; }
            Cell cTemp = null;
            for (int i = 0, j = valRcjmxEnName.GetLength(0); i < j; i++)
            {
                // A missing or empty attribute leaves that slot as "", and the checks below treat
                // it as neither "true" nor "false".
                strTemp = FileImage.GetNodeAttriValue(xccnodeDeRcjMx, valRcjmxEnName[i]);
                if (string.IsNullOrEmpty(strTemp))
                {
                    valMat[i] = "";
                    continue;
                }
                else
                {
                    // Only the flag slots are lowercased, so "True" or "TRUE" still match the
                    // exact "true"/"false" comparisons below; key and numbers keep their case.
                    if (i > 2) { strTemp = strTemp.ToLower(); }
                    valMat[i] = strTemp;
                }
            }
            // The row is rejected only if the key is empty or all four flags are exactly "false".
            // If some flags are missing, the row passes this check but may write nothing below,
            // and the method still returns true.
            if (valMat[0] == "" || (valMat[3].Equals("false")
                && valMat[4].Equals("false") && valMat[5].Equals("false")
                && valMat[6].Equals("false")))
            {
                return false;
            }
            strRcjId = valMat[0];
            // A key with no entry in dicRcjhz writes no cells but still reports success.
            if (dicRcjhz.ContainsKey(strRcjId))
            {
                if (valMat[3].Equals("true") || valMat[4].Equals("true")
                    || valMat[5].Equals("true") || valMat[6].Equals("true"))
                {
                    // A material row starts with a fixed label, then the name/spec and unit taken
                    // from the dicRcjhz entry, so all rows for one key show the same description.
                    CreateMatNewCell("材料", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
                    CreateMatNewCell(dicRcjhz[strRcjId].strmcggxh, fontSun10, 6, 0, true, 0, 5, -1f, -1f, insertTable, dicMatCells);
                    CreateMatNewCell(dicRcjhz[strRcjId].strdw, fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
                    // A zero quantity prints as a blank for report type 0 and as "0" otherwise.
                    if (iJJBType == 0)
                    {
                        strTemp = " ";
                    }
                    else
                    {
                        strTemp = "0";
                    }
                    // A nonzero value prints its raw attribute text, not a reformatted number. For
                    // example, "2.500000" stays as written, while "0" or an unparsable value keeps
                    // the placeholder chosen above.
                    decTemp = DataTypeConvert.ConvertToDecimal(valMat[1], 6);
                    if (Math.Abs(decTemp) > 0.00000005M)
                    {
                        strTemp = valMat[1];
                    }
                    CreateMatNewCell(strTemp, fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
                    // The first flag moves the row's values to other columns. When it is true, two
                    // "0" cells come first, then unit price and amount. Otherwise unit price and
                    // amount come first, followed by two "0" cells.
                    if (valMat[3].Equals("true"))
                    {
                        // These cells are built directly instead of through CreateMatNewCell. Each
                        // is added to the table and also recorded in dicMatCells; right-aligned
                        // (2) and vertically centred (5) to match the other numeric cells.
                        cTemp = new Cell(new Paragraph("0", fontSun10));
                        cTemp.HorizontalAlignment = 2; cTemp.VerticalAlignment = 5;
                        insertTable.AddCell(cTemp);
                        int iCellNum = dicMatCells.Count - 1;
                        dicMatCells.Add(iCellNum, cTemp);
                        cTemp = new Cell(new Paragraph("0", fontSun10));
                        cTemp.HorizontalAlignment = 2; cTemp.VerticalAlignment = 5;
                        insertTable.AddCell(cTemp);
                        iCellNum = dicMatCells.Count - 1;
                        dicMatCells.Add(iCellNum, cTemp);
                        strTemp = "0";
                        // The unit price comes from the shared summary entry, not from this node.
                        // If it converts to zero it prints "0"; otherwise its stored text prints.
                        decTemp = DataTypeConvert.ConvertToDecimal(dicRcjhz[strRcjId].strdj, 4);
                        if (Math.Abs(decTemp) > 0.000005M)
                        {
                            strTemp = dicRcjhz[strRcjId].strdj;
                        }
                        CreateMatNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
                        strTemp = "0";
                        // The amount is tested to two places: a value whose magnitude is at most
                        // 0.0005 prints "0", and any other value prints its raw text.
                        decTemp = DataTypeConvert.ConvertToDecimal(valMat[2], 2);
                        if (Math.Abs(decTemp) > 0.0005M)
                        {
                            strTemp = valMat[2];
                        }
                        CreateMatNewCell(strTemp, fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
                    }
                    else
                    {
                        // This branch mirrors the one above with the price and amount first. The
                        // zero-test thresholds are the same, so a given entry prints the same
                        // price in either layout.
                        strTemp = "0";
                        decTemp = DataTypeConvert.ConvertToDecimal(dicRcjhz[strRcjId].strdj, 4);
                        if (Math.Abs(decTemp) > 0.000005M)
                        {
                            strTemp = dicRcjhz[strRcjId].strdj;
                        }
                        CreateMatNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
                        strTemp = "0";
                        decTemp = DataTypeConvert.ConvertToDecimal(valMat[2], 2);
                        if (Math.Abs(decTemp) > 0.0005M)
                        {
                            strTemp = valMat[2];
                        }
                        CreateMatNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
                        cTemp = new Cell(new Paragraph("0", fontSun10));
                        cTemp.HorizontalAlignment = 2; cTemp.VerticalAlignment = 5;
                        insertTable.AddCell(cTemp);
                        int iCellNum = dicMatCells.Count - 1;
                        dicMatCells.Add(iCellNum, cTemp);
                        cTemp = new Cell(new Paragraph("0", fontSun10));
                        cTemp.HorizontalAlignment = 2; cTemp.VerticalAlignment = 5;
                        // The last "0" cell spans two columns, so this branch writes the same
                        // total width as the first branch without a fourth separate cell.
                        cTemp.Colspan = 2;
                        insertTable.AddCell(cTemp);
                        iCellNum = dicMatCells.Count - 1;
                        dicMatCells.Add(iCellNum, cTemp);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 创建材料费小标题
        /// </summary>
        /// <param name="iRowspan"></param>
        /// <param name="cellInsertTable"></param>
        private void CreateMaterialCell(int iRowspan, Table cellInsertTable)
        {
            // Builds the merged caption cell on the left of the material block. It spans iRowspan
            // rows and its text layout depends on how many rows it has to fill.
            Cell cTemp = null;
            string strMatTitle = null;
            // With two rows or fewer there is no height for stacked characters, so the caption is
            // one line. With three or more, each character goes on its own line. For example, 2
            // gives the single line and 5 gives five stacked characters.
            if (2 >= iRowspan)
            {
                strMatTitle = "材料费明细";
            }
            else
            {
                strMatTitle = "材\n料\n费\n明\n细";
            }
            Paragraph pTemp = new Paragraph(strMatTitle, fontSun10);
            // Short blocks of up to four rows tighten the line spacing to 10 points so the stacked
            // caption fits. Taller blocks keep the paragraph's default leading.
            if (iRowspan <= 4)
            {
                pTemp.Leading = 10f;
            }
            cTemp = new Cell(pTemp);
            cTemp.Rowspan = iRowspan;
            // UseAscender measures the first line from the font ascender, which keeps the text
            // vertically centred in the merged cell.
            cTemp.UseAscender = true;
            cTemp.HorizontalAlignment = 1; cTemp.VerticalAlignment = 5;
            cellInsertTable.AddCell(cTemp);
        }
        /// <summary>
        /// 增加材料表的第2个及以后页
        /// </summary>
        /// <param name="pSubTitle"></param>
        /// <param name="insertTable"></param>
        /// <param name="subCb"></param>
        /// <param name="pTemp"></param>
        /// <param name="xnodeMx"></param>
        /// <param name="dicMatCells"></param>
        ///  <param name="strCode"></param>
        private void AddMatSecNewPage(Paragraph pSubTitle, Table insertTable, 
            PdfContentByte subCb, PdfTemplate pTemp, XmlNode xnodeMx, 
            Dictionary<int, Cell> dicMatCells, string strCode)
        {
            // Each continuation page of the material table is started by these three steps in this
            // order: page header, project information, then the material column headings. The
            // headings also go through dicMatCells.
            SetPageHeader(pSubTitle, insertTable, subCb, pTemp);
            SetMiddlePrjInfo(insertTable, xnodeMx, strCode);
            SetMatTHeaderInfo(insertTable, dicMatCells);
        }
        /// <summary>
        /// 其他计价材料费
        /// </summary>
        /// <param name="insertTable"></param>
        /// <param name="decQtClf"></param>
        /// <param name="dicMatCells"></param>
        private void SetOtherMCellInfos(Table insertTable, decimal decQtClf,
            Dictionary<int, Cell> dicMatCells)
        {
            // Writes the fixed "other material fee" row. Only the amount cell comes from decQtClf,
            // formatted with GetNumString to two places; the last column always shows "0".
            CreateMatNewCell("材料", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("其他材料费", fontSun10, 9, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(GetNumString(decQtClf, 2), fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("0", fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
        }
        /// <summary>
        /// 填充材料费小计行
        /// </summary>
        /// <param name="insertTable"></param>
        /// <param name="decClfZgHj"></param>
        /// <param name="decClfXj"></param>
        /// <param name="dicMatCells"></param>
        private void SetMSubTotal(Table insertTable, decimal decClfZgHj, 
            decimal decClfXj, Dictionary<int, Cell> dicMatCells)
        {
            // Has the same cell layout as the other-fee row, but the two numeric cells carry the
            // subtotal decClfXj and the second total decClfZgHj, each formatted to two places.
            CreateMatNewCell("材料", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("材料费小计", fontSun10, 9, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(GetNumString(decClfXj, 2), fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable, dicMatCells);
            CreateMatNewCell(GetNumString(decClfZgHj, 2), fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable, dicMatCells);
        }
        /// <summary>
        /// 清单2和3为空时
        /// </summary>
        /// <param name="strFirstCol"></param>
        /// <param name="strQdmxName"></param>
        /// <param name="parentOutline"></param>
        /// <returns></returns>
        private bool WriteQdCsNullPdf(string strFirstCol, string strQdmxName,
            PdfOutline parentOutline)
        {
            // Writes a one-table placeholder sheet with every heading of the itemised listing and
            // blank value cells. It returns false after logging if anything throws, by which time
            // the title may already be in the document.
            try
            {
                // Overwrites the first caption in the shared column-name array, so later users of
                // colNameQdmxDjCsmx see this caption until it is set again.
                colNameQdmxDjCsmx[0] = strFirstCol;
                int icolNum = icolQdmxDjCsmx.GetLength(0);
                Table insertTable = new Table(icolNum);
                insertTable.SetWidths(icolQdmxDjCsmx);
                insertTable.Cellpadding = 2f;
                insertTable.Cellspacing = 2f;
                insertTable.BorderWidth = 0.5f;
                insertTable.WidthPercentage = 100f;

                Paragraph pTitle = new Paragraph(strQdmxName, fontSun18);
                pTitle.Alignment = 1;
                docJJB.Add(pTitle);
                // The outline entry hangs under parentOutline and points at the current page
                // fitted to the window. The template created here is later filled with the page
                // total.
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                PdfTemplate pTempPageNum = cbTemp.CreateTemplate(50, 50);
                PdfOutline ol = new PdfOutline(parentOutline, pdTemp, pTitle);
                //写标题栏
                insertTable.BorderWidth = 0;
                CreateNewCell("工程名称：" + strGcmc, fontSun12, 12, 0, true, 0, 4, 0f, -1f, insertTable);
                // The page-total template is drawn at fixed coordinates next to the page label.
                // The sheet is always one table, so the page label is always "第1页".
                cbTemp.AddTemplate(pTempPageNum, 777, 491);
                CreateNewCell("第1页      ", fontSun12, 3, 0, true, 2, 4, 0f, -1f, insertTable);
                CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 12, 0, true, 0, 4, 0f, -1f, insertTable);
                CreateNewCell("  ", fontSun12, 3, 0, true, 2, 4, 0f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[0], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[1], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 3, 0, true, 0, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[2], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[3], fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);

                CreateNewCell(colNameQdmxDjCsmx[4], fontSun10, 15, 0, true, 1, 5, -1f, -1f, insertTable);
                // Writes the four headings at indexes 5 to 8. The one at index 6 gets a different
                // third argument from its neighbours.
                for (int i = 0; i < 4; i++)
                {
                    if (i == 1)
                    {
                        CreateNewCell(colNameQdmxDjCsmx[5 + i], fontBoldSun10, 2, 2, true, 1, 5, -1f, -1f, insertTable);
                        continue;
                    }
                    CreateNewCell(colNameQdmxDjCsmx[5 + i], fontBoldSun10, 0, 2, true, 1, 5, -1f, -1f, insertTable);
                }
                CreateNewCell(colNameQdmxDjCsmx[9], fontBoldSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[15], fontBoldSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
                // The index-5 case is skipped because caption 15 was already written on the line
                // above. The loop therefore writes captions 10 to 14 and 16 to 20, which is ten
                // cells: when i reaches 5 it becomes 6 and writes 16, and i = 10 writes 20.
                for (int i = 0; i < 11; i++)
                {
                    if (i == 5)
                    {
                        i++;
                    }
                    CreateNewCell(colNameQdmxDjCsmx[10 + i], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                }

                // Fills one value row of fourteen cells: "--" first, then blanks. The second cell
                // is given a different third argument from the rest.
                for (int i = 0; i < 14; i++)
                {
                    if (i == 0)
                    {
                        CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                        continue;
                    }
                    else if (1==i)
                    {
                        CreateNewCell(" ", fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                        continue;
                    }
                    CreateNewCell(" ", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                }
                CreateNewCell(colNameQdmxDjCsmx[21], fontSun10, 3, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[22], fontSun10, 7, 0, true, 1, 5, -1f, -1f, insertTable);
                for (int i = 0; i < 5; i++)
                {
                    CreateNewCell(" ", fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
                }
                CreateNewCell("  工日", fontSun10, 3, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[23], fontSun10, 7, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[24], fontSun10, 10, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
  
                int icolIndex = 0;
                // Stacked caption for the material block, followed by its column headings; the
                // fourth heading in the loop gets argument 2 instead of 0.
                CreateNewCell("材\n料\n费\n明\n细", fontSun10, 0, 4, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[26], fontBoldSun10, 6, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[27], fontBoldSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(colNameQdmxDjCsmx[28], fontBoldSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                for (int i = 0; i < 4; i++)
                {
                    icolIndex = 0;
                    if (i == 3)
                    {
                        icolIndex = 2;
                    }
                    CreateNewCell(colNameQdmxDjCsmx[29 + i], fontBoldSun10, icolIndex, 0, true, 1, 5, -1f, -1f, insertTable);
                }
                //写材料表余下表头
                CreateNewCell("--", fontSun10, 6, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 2, 0, true, 1, 5, -1f, -1f, insertTable);
                for (int i = 0; i < 4; i++)
                {
                    icolIndex = 0;
                    if (i == 3)
                    {
                        icolIndex = 2;
                    }
                    CreateNewCell(" ", fontSun10, icolIndex, 0, true, 1, 5, -1f, -1f, insertTable);
                }
                CreateNewCell("其他材料费", fontSun10, 9, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable);
                CreateNewCell("材料费小计", fontSun10, 9, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
                CreateNewCell("--", fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
                CreateNewCell(" ", fontSun10, 2, 0, true, 2, 5, -1f, -1f, insertTable);
                // The three notes each take icolQdmxDjCsmx.Length as the third argument, so they
                // stretch across the full table. The last one is right-aligned.
                CreateNewCell(QdmxDjCsmxComments[0], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(QdmxDjCsmxComments[1], fontSun10, icolQdmxDjCsmx.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(QdmxDjCsmxComments[2], fontSun10, icolQdmxDjCsmx.Length, 0, true, 2, 5, 0f, -1f, insertTable);
                docJJB.Add(insertTable);
                // The page total is written only after the table is added, because the writer's
                // page number is only final then. For example, iPageCount 12 and page number 13
                // give "共1页". iPageCount then becomes 13 for the next table.
                pTempPageNum.BeginText();
                pTempPageNum.SetFontAndSize(baseSunFont, 12f);
                pTempPageNum.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                pTempPageNum.EndText();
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
        /// 写建设项目造价汇总表
        /// </summary>
        /// <param name="xnodeParent"></param>
        /// <param name="parentOutline"></param>
        /// <returns></returns>
        private bool WriteCsxmZjCsToPDF(XmlNode xnodeParent, PdfOutline parentOutline, string strTableTitle)
        {
            try
            {
                // Codes of the rows shown only as children of the row coded "1", searched in this
                // order.
                string[] AqwmfChildCode = { "1.1","1.2" };
                XmlNodeList listjjbmx = xnodeParent.ChildNodes;
                int icount = listjjbmx.Count;
                int icolNum = icolZjCs.GetLength(0);
                // A node with no children adds no page and leaves bNullTable as it was, so only a
                // non-empty table clears it.
                if (0 == icount)
                {
                    return true;
                }
                else
                {
                    bNullTable = false;
                }
                decimal decMxHj = 0;
                decimal decTempMx = 0;
                // The summary always starts on a fresh A4 page, whatever page size earlier tables
                // used.
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();
                Paragraph pSubTitle = new Paragraph(strTableTitle, fontSun18);
                pSubTitle.Alignment = 1;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                // The 50×50 template reserves room for the page total, which is not known until
                // the whole table is written.
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
                PdfOutline ol = new PdfOutline(parentOutline, pdTemp, strTableTitle);
                Table insertTable = new Table(icolNum);
                insertTable.SetWidths(icolZjCs);
                insertTable.Cellpadding = 2f;
                insertTable.Cellspacing = 1f;
                insertTable.BorderWidth = 0.5f;
                insertTable.WidthPercentage = 100f;
                bool bNewPage = true;
                string strXmlb = "";
                // iPage numbers pages within this table only and is passed to every header that
                // SetNewPageHeader writes.
                iPage = 1;
                string strFatherCode = "";
                string strChildCode = "";
                string strXhTemp = "";
                // The child serial starts at 1 once per call and only grows, so child numbers
                // continue from one "1" row to the next.
                int iChildXh = 1;
                for (int i = 0; i < icount; i++)
                {
                    XmlNode xnTemp = null;
                    xnTemp = listjjbmx[i];
                    // The first mapped attribute supplies the serial printed in the row; if it is
                    // empty, a blank prints.
                    strTemp = FileImage.GetNodeAttriValue(xnTemp, colNameEnZjCs[0]);
                    if (string.IsNullOrEmpty(strTemp))
                    {
                        strTemp = " ";
                    }
                    strXmlb = FileImage.GetNodeAttriValue(xnTemp, colNameEnZjCs[7]);
                    decTempMx = 0;
                    // Amounts from every row except those coded 1.1 or 1.2 are added to the total,
                    // so the child rows under "1" never add to it. For example, rows coded "1"
                    // with 100, "1.1" with 60 and "2" with 50 give a total of 150.
                    if (string.IsNullOrEmpty(strXmlb) || (!string.IsNullOrEmpty(strXmlb) 
                        && !strXmlb.Equals("1.1") && !strXmlb.Equals("1.2")))
                    {
                        decTempMx = DataTypeConvert.ConvertToDecimal(
                            FileImage.GetNodeAttriValue(xnTemp, colNameEnZjCs[5]), 4);
                        decMxHj = decMxHj + decTempMx;
                    }
                    // A row coded 1.1 or 1.2 is skipped inside WriteZjcsMx at this level; any
                    // pending page header is still written.
                    WriteZjcsMx(ref bNewPage, icolNum, pSubTitle, cbTemp, pTemp, insertTable, xnTemp, strTemp, strXmlb, false);

                    // A row that overflows is removed and the page is closed with the two notes.
                    // The loop index is stepped back so the same node is rewritten on the next
                    // page, and its amount is taken off the total because the retry adds it again.
                    // bNewPage makes the retry write a new header first.
                    if (!writerJJB.FitsPage(insertTable, 90f))
                    {
                        insertTable.DeleteLastRow();
                        CreateNewCell(ZjCsComments[0], fontSun10, icolNum, 0, true, 0, 5, 0f, -1f, insertTable);
                        CreateNewCell(ZjCsComments[1], fontSun10, icolNum, 0, true, 2, 5, 0f, -1f, insertTable);
                        docJJB.Add(insertTable);
                        docJJB.NewPage();
                        insertTable.DeleteAllRows();
                        iPage++;
                        i = i - 1;            //到下一页重新写当前行
                        decMxHj = decMxHj - decTempMx;
                        bNewPage = true;
                    }
                    else
                    {
                        // Children are written only after the "1" row has fit, because WriteZjcsMx
                        // has just stored that row's serial in strAqwmfMxParentXh. All 1.1 rows
                        // come first, then all 1.2 rows, each found by scanning the whole node
                        // list.
                        if (!string.IsNullOrEmpty(strXmlb) && strXmlb.Equals("1"))
                        {
                            for (int j = 0; j < AqwmfChildCode.Length; j++)
                            {
                                strFatherCode = AqwmfChildCode[j];
                                for (int k = 0; k < icount; k++)
                                {
                                    XmlNode xndTemp = null;
                                    xndTemp = listjjbmx[k];
                                    strXmlb = FileImage.GetNodeAttriValue(xndTemp, colNameEnZjCs[7]);
                                    if (strFatherCode.Equals(strXmlb))
                                    {
                                        // A child's serial is the parent's serial plus a running
                                        // number. For example, parent "3" gives "3.1", "3.2" and
                                        // so on.
                                        strXhTemp = this.strAqwmfMxParentXh + "." + iChildXh.ToString();
                                        WriteZjcsMx(ref bNewPage, icolNum, pSubTitle, cbTemp, pTemp, insertTable, xndTemp, strXhTemp, strXmlb, true);
                                        // Child rows test against 80 instead of 90. On overflow
                                        // the page is flushed without the closing notes, and k is
                                        // stepped back to retry the same node. iChildXh is not
                                        // incremented, so the retried row keeps its number.
                                        if (!writerJJB.FitsPage(insertTable, 80f))
                                        {
                                            insertTable.DeleteLastRow();
                                            docJJB.Add(insertTable);
                                            docJJB.NewPage();
                                            insertTable.DeleteAllRows();
                                            iPage++;
                                            k = k - 1;            //到下一页重新写当前行
                                            bNewPage = true;
                                        }
                                        else
                                        {
                                            iChildXh++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The total row is added after all detail rows. If it doesn't fit, it is removed,
                // the page is closed with the notes, and the total is rewritten under a new
                // header. Here the header is written directly because no further WriteZjcsMx call
                // would write it.
                WriteZjcsHj(insertTable, decMxHj);
                if (!writerJJB.FitsPage(insertTable, 90f))
                {
                    insertTable.DeleteLastRow();
                    CreateNewCell(ZjCsComments[0], fontSun10, icolNum, 0, true, 0, 5, 0f, -1f, insertTable);
                    CreateNewCell(ZjCsComments[1], fontSun10, icolNum, 0, true, 2, 5, 0f, -1f, insertTable);
                    docJJB.Add(insertTable);
                    docJJB.NewPage();
                    insertTable.DeleteAllRows();
                    iPage++;
                    SetNewPageHeader(iPage, (icolZjCs.Length + 1), colNameCnZjCs, 3, 2, 2,
                        false, 0, false, 0, pSubTitle, cbTemp, pTemp, 530f, 738f, insertTable);
                    WriteZjcsHj(insertTable, decMxHj);
                    bNewPage = false;
                }
                // The preparer and reviewer lines go after the total. For report type 1 the
                // reviewer line is left blank.
                CreateNewCell("编制人（造价人员）：" + this.strBzr, fontSun12, 4, 0, true, 0, 4, 0f, -1f, insertTable);
                //复核人
                if (1 == iJJBType)
                {
                    strTemp = " ";
                }
                else
                {
                    strTemp = "复核人（造价工程师）：" + strFhr;
                }
                CreateNewCell(strTemp, fontSun12, 3, 0, true, 2, 4, 0f, -1f, insertTable);

                // The closing notes are always added here, after the last FitsPage test, so they
                // are not checked against the page bottom.
                CreateNewCell(ZjCsComments[0], fontSun10, icolNum, 0, true, 0, 5, 0f, -1f, insertTable);
                CreateNewCell(ZjCsComments[1], fontSun10, icolNum, 0, true, 2, 5, 0f, -1f, insertTable);
                docJJB.Add(insertTable);
                //写总页数
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 12f);
                pTemp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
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
        /// 写建设项目造价汇总表明细
        /// </summary>
        /// <param name="bnewpage"></param>
        /// <param name="icolNum"></param>
        /// <param name="pSubTitle"></param>
        /// <param name="subTemp"></param>
        /// <param name="pTemp"></param>
        /// <param name="insertTable"></param>
        /// <param name="xnodeMx"></param>
        /// <param name="strXh"></param>
        /// <param name="strXmlb"></param>
        /// <param name="bChild"></param>
        private void WriteZjcsMx(ref bool bnewpage, 
            int icolNum, Paragraph pSubTitle, PdfContentByte subTemp, 
            PdfTemplate pTemp, Table insertTable, XmlNode xnodeMx,
            string strXh, string strXmlb, bool bChild)
        {
            // The header is written at the start of each page and the caller's flag is cleared
            // through ref, so only the first row after a flush writes it.
            if (bnewpage)
            {
                SetNewPageHeader(iPage, (icolNum + 1), colNameCnZjCs, 3, 2, 2,
                    false, 0, false, 0, pSubTitle, subTemp, pTemp, 530f, 738f, insertTable);
                bnewpage = false;
            }
            // At top level, rows coded 1.1 or 1.2 are skipped after the header step; they are
            // written only when bChild is true.
            if (!bChild && !string.IsNullOrEmpty(strXmlb))
            {
                if (strXmlb.Equals("1.1") || strXmlb.Equals("1.2"))
                {
                    return;
                }
            }
            // Cells follow colNameEnZjCs order: serial, attributes 1 to 3, then attribute 4,
            // attribute 5 and a blank last column. An empty text attribute prints as a blank.
            CreateNewCell(strXh, fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = FileImage.GetNodeAttriValue(xnodeMx, colNameEnZjCs[1]);
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 1, 5, -1f, -1f, insertTable);
            strTemp = FileImage.GetNodeAttriValue(xnodeMx, colNameEnZjCs[2]);
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1f, -1f, insertTable);
            strTemp = FileImage.GetNodeAttriValue(xnodeMx, colNameEnZjCs[3]);
            if (string.IsNullOrEmpty(strTemp))
            {
                strTemp = " ";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1f, -1f, insertTable);
            // For the "1" row, its serial is stored for numbering the child rows, and attribute 4
            // is left blank.
            if (!string.IsNullOrEmpty(strXmlb) && strXmlb.Equals("1"))
            {
                strAqwmfMxParentXh = strXh;
                strTemp = " ";
            }
            else
            {
                // Attribute 4 is treated as zero below 0.000005 after conversion with precision 4.
                // A zero prints as a blank for report type 0 and as "0" otherwise; other values
                // print their raw text.
                strTemp = FileImage.GetNodeAttriValue(xnodeMx, colNameEnZjCs[4]);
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
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);

            // Attribute 5 is the same value the caller adds to the total, tested here with
            // precision 2. A value of 0.0003 prints as blank or "0", while 12.5 prints as its own
            // text.
            strTemp = FileImage.GetNodeAttriValue(xnodeMx, colNameEnZjCs[5]);
            decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
            if (Math.Abs(decTemp) < 0.0005M)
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
            CreateNewCell(" ", fontSun10, 0, 0, true, 0, 5, -1f, -1f, insertTable);
        }
        /// <summary>
        /// 写造价合计
        /// </summary>
        /// <param name="insertTable"></param>
        /// <param name="decMxHj"></param>
        private void WriteZjcsHj(Table insertTable, decimal decMxHj)
        {
            // The total row has a label cell, the total formatted by GetNumString to two places,
            // and a blank cell; it is used on both sides of the overflow check in the caller.
            CreateNewCell("合  计", fontSun10, 5, 0, true, 1, 5, -1f, -1f, insertTable);
            CreateNewCell(GetNumString(decMxHj, 2), fontSun10, 0, 0, true, 2, 5, -1f, -1f, insertTable);
            CreateNewCell(" ", fontSun10, 0, 0, true, 0, 5, -1f, -1f, insertTable);
        }
    }
}
