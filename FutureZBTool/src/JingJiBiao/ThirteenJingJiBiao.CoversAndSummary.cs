/*
 * Lays out cover, bid-summary and project-summary pages of an iTextSharp PDF held in docJJB and
 * writerJJB, using the shared fields cbTemp, pdTemp, rootOutline, strTemp, iPage and iPageCount.
 * Each cover-style method registers a bookmark, then reuses one Table: it builds a block of cells,
 * adds the table to the document, clears its rows, adds a spacer paragraph, and repeats. Amounts
 * appear both as numbers and as Chinese capital words. CreateProjDxHz fills a summary table row by
 * row, moves to a new page whenever the table stops fitting, and repeats the header on each page.
 * At the end it writes the table's total page count into a template placed in every header.
 * iPageCount must hold the page number reached before the summary starts, because the count is
 * taken as the difference from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Sql;
using ZTBCommonLib;
using JuPerDataTypeClassLib;
using CzcTable;
using iTextSharp.text;
using iTextSharp.text.pdf;
using JingJiBiao;


namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        #region 金额汇总表

        /// <summary>
        /// Creates the kzj fei.
        /// </summary>
        private void CreateKzjFei()
        {
            // Starts a fresh page before the bookmark is created and this block is laid out.
            docJJB.NewPage();
            Font projectFont = new Font(baseSunFont, 24, Font.BOLD, Color.BLACK);
            Font fontSun14 = new Font(baseSunFont, 14, Font.BOLD, Color.BLACK);
            Font fontKaiTitle = new Font(bfHei, 20, Font.BOLD, Color.BLACK);
            Font fontKaiContent = new Font(baseSunFont, 20, Font.BOLD, Color.BLACK);
            // A FIT destination makes the viewer show the whole page when the bookmark titled
            // arrayFmBookmark[4] is chosen; the entry is added under the document's root outline.
            pdTemp = new PdfDestination(PdfDestination.FIT);
            cbTemp = writerJJB.DirectContent;
            rootOutline = cbTemp.RootOutline;
            PdfOutline ksKzjfeeOutline = new PdfOutline(rootOutline, pdTemp, arrayFmBookmark[4]);
            // The blank paragraphs throughout act as vertical spacers; their font size sets the
            // gap height, so swapping fontSun10, fontSun12, fontSun14 or the 20- and 24-point
            // fonts changes the spacing.
            Paragraph nullText = new Paragraph("  ", fontSun12);
            docJJB.Add(nullText);

            // Seven relative column widths summing to 100; the same table object is reused for
            // every block below, so each block shares this grid.
            int[] iKzj_widths = { 15, 13, 5, 22, 20, 15, 10 };
            Table kzjPreExistTable = new Table(iKzj_widths.GetLength(0));
            kzjPreExistTable.SetWidths(iKzj_widths);
            kzjPreExistTable.BorderWidth = 0;
            kzjPreExistTable.WidthPercentage = 100;
            kzjPreExistTable.Cellpadding = 1;
            kzjPreExistTable.Cellspacing = 1;
            CreateNewCell(" ", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, kzjPreExistTable);
            CreateNewCell(arrayZKTFmEn[0], fontKaiContent, 4, 0, true, 1, 5, -1, 0.5f, kzjPreExistTable);
            CreateNewCell("工程", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, kzjPreExistTable);
            CreateNewCell(" ", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, kzjPreExistTable);
            // Adding the table and then calling DeleteAllRows flushes the current cells to the
            // document and empties the table so the next block starts on the same column layout;
            // without the delete, the next Add would render the earlier rows again.
            docJJB.Add(kzjPreExistTable);
            kzjPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontSun14);
            docJJB.Add(nullText);
            // The bookmark title at index 7 is printed as the large 24-point heading of this page,
            // separate from the bookmark text at index 4.
            CreateNewCell(arrayFmBookmark[7], projectFont, 7, 0, true, 1, 5, 0, -1, kzjPreExistTable);
            docJJB.Add(kzjPreExistTable);
            kzjPreExistTable.DeleteAllRows();

            // Two 20-point spacers separate the heading from the amount rows.
            for (int ik = 0; ik < 2; ik++)
            {
                nullText = new Paragraph("  ", fontKaiContent);
                docJJB.Add(nullText);
            }
            CreateNewCell(arrayZKTFmCn[8], fontSun14, 2, 0, true, 0, 5, 0, -1, kzjPreExistTable);
            // Numeric amount from arrayZKTFmEn[11] with a yuan suffix; the capital-words row below
            // converts the same entry, so both rows show the same figure.
            CreateNewCell(arrayZKTFmEn[11] + "（元）", fontSun14, 4, 0, true, 0, 5, 0, 0.5f, kzjPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 0, 5, 0, 0.5f, kzjPreExistTable);
            docJJB.Add(kzjPreExistTable);
            kzjPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontSun10);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[9], fontSun14, 2, 0, true, 0, 5, 0, -1, kzjPreExistTable);
            // Default text used when the amount string is null or empty.
            strTemp = "零元";
            if (!string.IsNullOrEmpty(arrayZKTFmEn[11]))
            {
                double dNum = DataTypeConvert.ConvertToDouble(arrayZKTFmEn[11]);
                // A negative amount is converted from its absolute value and prefixed with 负; for
                // input "-1234.5" the value 1234.5 is formatted as "1234.50" before conversion. A
                // non-negative amount passes the original string to GetCnString unchanged.
                if (dNum < 0)
                {
                    strTemp = "负" + Money2Word.Class1.GetCnString(Math.Abs(dNum).ToString("f2"));
                }
                else
                {
                    strTemp = Money2Word.Class1.GetCnString(arrayZKTFmEn[11]);
                }
            }
            CreateNewCell(strTemp, fontSun14, 4, 0, true, 0, 5, 0, 0.5f, kzjPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 0, 5, 0, 0.5f, kzjPreExistTable);
            docJJB.Add(kzjPreExistTable);
            kzjPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", projectFont);
            docJJB.Add(nullText);

            // The rest of this section is written by WriteZbKzjFei using the 14-point bold font.
            WriteZbKzjFei(fontSun14);
        }

        /// <summary>
        /// Creates the tb fm.
        /// </summary>
        private void CreateTbFm()
        {
            // Unlike CreateKzjFei and CreateTbFei, this method does not call NewPage, so its
            // content continues on whatever page is current when it is called.
            Font projectFont = new Font(baseSunFont, 24, Font.BOLD, Color.BLACK);
            Font fontSun14 = new Font(baseSunFont, 14, Font.BOLD, Color.BLACK);
            Font fontKaiTitle = new Font(bfHei, 20, Font.BOLD, Color.BLACK);
            Font fontKaiContent = new Font(baseSunFont, 20, Font.BOLD, Color.BLACK);
            pdTemp = new PdfDestination(PdfDestination.FIT);
            cbTemp = writerJJB.DirectContent;
            rootOutline = cbTemp.RootOutline;
            // Bookmark titled arrayFmBookmark[2], pointing at the page shown whole.
            PdfOutline ksKzjfeeOutline = new PdfOutline(rootOutline, pdTemp, arrayFmBookmark[2]);
            Paragraph nullText = new Paragraph("  ", fontSun12);
            docJJB.Add(nullText);

            // Six relative widths summing to 100, shared by every block of this page.
            int[] iTb_widths = { 15, 18, 22, 20, 15, 10 };
            Table insertPreExistTable = new Table(iTb_widths.GetLength(0));
            insertPreExistTable.SetWidths(iTb_widths);
            insertPreExistTable.BorderWidth = 0;
            insertPreExistTable.WidthPercentage = 100;
            insertPreExistTable.Cellpadding = 1;
            insertPreExistTable.Cellspacing = 1;
            CreateNewCell(" ", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, insertPreExistTable);
            // The project name from arrayZKTFmEn[0] sits between a blank leading cell and the 工程
            // suffix cell.
            CreateNewCell(arrayZKTFmEn[0], fontKaiContent, 3, 0, true, 1, 5, -1, 0.5f, insertPreExistTable);
            CreateNewCell("工程", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, insertPreExistTable);
            CreateNewCell(" ", fontKaiTitle, 0, 0, true, 0, 5, 0, -1, insertPreExistTable);
            docJJB.Add(insertPreExistTable);
            insertPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", projectFont);
            docJJB.Add(nullText);
            // The heading uses bookmark title index 8, the same text CreateTbFei prints as its
            // centred page title.
            CreateNewCell(arrayFmBookmark[8], projectFont, 6, 0, true, 1, 5, 0, -1, insertPreExistTable);
            docJJB.Add(insertPreExistTable);
            insertPreExistTable.DeleteAllRows();

            // Eight 24-point spacers push the lower label, value and date rows down the page.
            for (int ik = 0; ik < 8; ik++)
            {
                nullText = new Paragraph("  ", projectFont);
                docJJB.Add(nullText);
            }

            CreateNewCell(" ", fontSun14, 0, 0, true, 0, 5, 0, -1, insertPreExistTable);
            // Label arrayZKTFmCn[13] is paired with value arrayZKTFmEn[9]; CreateTbFei prints the
            // same pair.
            CreateNewCell(arrayZKTFmCn[13], fontSun14, 0, 0, true, 1, 5, 0, -1, insertPreExistTable);
            CreateNewCell(arrayZKTFmEn[9], fontSun14, 2, 0, true, 0, 5, -1, 0.5f, insertPreExistTable);
            CreateNewCell(" ", fontKaiTitle, 2, 0, true, 0, 5, 0, -1, insertPreExistTable);
            docJJB.Add(insertPreExistTable);
            insertPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontSun14);
            docJJB.Add(nullText);

            CreateNewCell(" ", fontSun14, 2, 0, true, 0, 5, 0, -1, insertPreExistTable);
            // The date cell passes the raw string in arrayZKTFmEn[7] through GetDate; CreateTbFei
            // reads the same source.
            CreateNewCell(GetDate(arrayZKTFmEn[7]), fontSun14, 4, 0, true, 0, 5, 0, -1, insertPreExistTable);
            docJJB.Add(insertPreExistTable);
            insertPreExistTable.DeleteAllRows();
        }

        /// <summary>
        /// Creates the tb fei.
        /// </summary>
        private void CreateTbFei()
        {
            // Starts a new page. The bookmark below is titled arrayFmBookmark[5], while the
            // visible heading uses index 8.
            docJJB.NewPage();
            Font projectFont = new Font(baseSunFont, 24, Font.BOLD, Color.BLACK);
            Font fontSun14 = new Font(baseSunFont, 14, Font.BOLD, Color.BLACK);
            Font fontKaiTitle = new Font(bfHei, 20, Font.BOLD, Color.BLACK);
            Font fontKaiContent = new Font(baseSunFont, 20, Font.BOLD, Color.BLACK);
            pdTemp = new PdfDestination(PdfDestination.FIT);
            cbTemp = writerJJB.DirectContent;
            rootOutline = cbTemp.RootOutline;
            PdfOutline ksKzjfeeOutline = new PdfOutline(rootOutline, pdTemp, arrayFmBookmark[5]);
            Paragraph nullText = new Paragraph("  ", fontSun12);
            docJJB.Add(nullText);
            // Centred page heading, added as a plain paragraph rather than as a table cell.
            nullText = new Paragraph(arrayFmBookmark[8], projectFont);
            nullText.Alignment = Element.ALIGN_CENTER;
            docJJB.Add(nullText);
            for (int ik = 0; ik < 2; ik++)
            {
                nullText = new Paragraph("  ", fontKaiContent);
                docJJB.Add(nullText);
            }


            // Five relative widths summing to 100. Each block below writes a label cell, a value
            // cell and a trailing blank cell, then is flushed and cleared.
            int[] iZb_widths = { 19, 7, 30, 34, 10 };
            Table bidPreExistTable = new Table(iZb_widths.GetLength(0));
            bidPreExistTable.SetWidths(iZb_widths);
            bidPreExistTable.BorderWidth = 0;
            bidPreExistTable.WidthPercentage = 100;
            bidPreExistTable.Cellpadding = 1;
            bidPreExistTable.Cellspacing = 1;
            CreateNewCell(arrayZKTFmCn[0], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmEn[1], fontSun14, 3, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();
            nullText = new Paragraph("  ", fontSun10);
            docJJB.Add(nullText);

            CreateNewCell(arrayZKTFmCn[10], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmEn[0], fontSun14, 3, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontSun10);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[11], fontSun14, 2, 0, true, 0, 5, 0, -1, bidPreExistTable);
            // Numeric amount with yuan suffix from arrayZKTFmEn[12]; the words row below converts
            // the same entry, with the same empty and negative handling as CreateKzjFei.
            CreateNewCell(arrayZKTFmEn[12] + "（元）", fontSun14, 2, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontSun10);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[12], fontSun14, 2, 0, true, 0, 5, 0, -1, bidPreExistTable);
            // Defaults to 零元 when the amount is missing; for example, "-50" becomes 负 followed by
            // the words for "50.00".
            strTemp = "零元";
            if (!string.IsNullOrEmpty(arrayZKTFmEn[12]))
            {
                double dNum = DataTypeConvert.ConvertToDouble(arrayZKTFmEn[12]);
                if (dNum < 0)
                {
                    strTemp = "负" + Money2Word.Class1.GetCnString(Math.Abs(dNum).ToString("f2"));
                }
                else
                {
                    strTemp = Money2Word.Class1.GetCnString(arrayZKTFmEn[12]);
                }
            }
            CreateNewCell(strTemp, fontSun14, 2, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontKaiContent);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[13], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmEn[9], fontSun14, 3, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontKaiContent);
            docJJB.Add(nullText);
            // This block writes five cells in one flush: the arrayZKTFmCn[2] text with a blank
            // cell, then the arrayZKTFmCn[3] label with its value from arrayZKTFmEn[10] and a
            // blank cell.
            CreateNewCell(arrayZKTFmCn[2], fontSun14, 4, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmCn[3], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmEn[10], fontSun14, 3, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontKaiContent);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[4], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(arrayZKTFmEn[5], fontSun14, 3, 0, true, 0, 5, -1, 0.5f, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();

            nullText = new Paragraph("  ", fontKaiContent);
            docJJB.Add(nullText);
            CreateNewCell(arrayZKTFmCn[16], fontSun14, 0, 0, true, 0, 5, 0, -1, bidPreExistTable);
            // Same date source and GetDate call as the last row of CreateTbFm.
            CreateNewCell(GetDate(arrayZKTFmEn[7]), fontSun14, 3, 0, true, 0, 5, 0, -1, bidPreExistTable);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 5, 0, -1, bidPreExistTable);
            docJJB.Add(bidPreExistTable);
            bidPreExistTable.DeleteAllRows();
        }
        #endregion
        #region 单项工程、单位工程汇总表
        /// <summary>
        /// 单项工程、单位工程汇总表
        /// </summary>
        /// <param name="dicDxDwGc">要生成的工程实体对象</param>
        /// <param name="strTitle">标题</param>
        /// <param name="parentOutline">书签</param>
        /// <param name="bAddZbdlf">是否要添加招标代理费</param>
        /// <returns></returns>
        private bool CreateProjDxHz(Dictionary<int, TBDxDwGc> dicDxDwGc, string strTitle, string strMc, PdfOutline parentOutline, bool bAddZbdlf = false)
        {
            // Per-table page number shown in the header by WriteXmDxPageHeader; it is reset so
            // every summary table starts at 第1页.
            iPage=1;
            // Running totals for the four money columns. Only rows that stay on a page are added,
            // so a row pushed to the next page is counted once.
            decimal dJsjeXz = 0;
            decimal dZgjXz = 0;
            decimal dYsMf = 0;
            decimal dGf = 0;
            // True whenever a fresh page needs its header written before the next project row.
            bool bIsCreate = true;
            try
            {
                // Advances the progress display by one step for this table.
                msgfm.SetProgressBarIncrement(1, "正在生成“" + strTitle + "”...");
                Paragraph pProject;
                PdfTemplate pCelltemp;
                Table insertProjectTable;
                bool bIsDxgc = false;
                // A title starting with 单项工程 switches the second header column to 单位工程名称 and
                // selects DxgcComments instead of XmgcComments for the footnote rows.
                if (strTitle.StartsWith("单项工程"))
                {
                    bIsDxgc = true;
                }
                pProject = new Paragraph(strTitle, fontSun18);
                pProject.Alignment = Element.ALIGN_CENTER;
                pdTemp = new PdfDestination(PdfDestination.FIT);
                cbTemp = writerJJB.DirectContent;
                // This 50×50 template is placed in every page header of this table and filled only
                // at the end with the total page count, so all pages of the table show the final
                // figure.
                pCelltemp = cbTemp.CreateTemplate(50, 50);
                // Bookmark nested under parentOutline and titled with the table title.
                PdfOutline xmfeeOutline = new PdfOutline(parentOutline, pdTemp, strTitle);
                int iXmfee_Widths_Len = icolDxgc.GetLength(0);

                // Column count and widths come from icolDxgc; header labels come from
                // colNameCnDxgc.
                insertProjectTable = new Table(iXmfee_Widths_Len);
                insertProjectTable.SetWidths(icolDxgc);
                insertProjectTable.BorderWidth = 0;
                insertProjectTable.WidthPercentage = 100;
                insertProjectTable.Cellpadding = 2;
                insertProjectTable.Cellspacing = 2;
                int iColNameLen = colNameCnDxgc.GetLength(0);

                int iProjectCount = dicDxDwGc.Count;

                // With no projects the loop never runs, so the header is written here; the table
                // then holds only the header, zero totals and footnotes.
                if (iProjectCount == 0)
                {
                    //添加表头
                    WriteXmDxPageHeader(pProject, strMc, insertProjectTable, pCelltemp, iColNameLen, bIsDxgc);
                }
                // Projects are read by key i+1, so the dictionary must be keyed 1 to Count. A
                // missing key throws, and the catch turns that into a false return.
                for (int i = 0; i < iProjectCount; i++)
                {
                    if (bIsCreate)
                    {
                        //添加表头
                        WriteXmDxPageHeader(pProject, strMc, insertProjectTable, pCelltemp, iColNameLen, bIsDxgc);
                        bIsCreate = false;
                    }

                    // Each row holds the row number, the name, and four amounts. An empty name
                    // shows a blank and an empty amount shows 0.
                    CreateNewCell((i + 1).ToString(), fontSun10, 0, 0, true, 1, 5, -1, -1, insertProjectTable);
                    strTemp = " ";
                    if (!string.IsNullOrEmpty(dicDxDwGc[i + 1].Mc))
                    {
                        strTemp = dicDxDwGc[i + 1].Mc;
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 0, 5, -1, -1, insertProjectTable);
                    strTemp = "0";
                    if (!string.IsNullOrEmpty(dicDxDwGc[i + 1].Je))
                    {
                        strTemp = dicDxDwGc[i + 1].Je;
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    strTemp = "0";
                    if (!string.IsNullOrEmpty(dicDxDwGc[i + 1].Zgj))
                    {
                        strTemp = dicDxDwGc[i + 1].Zgj;
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    strTemp = "0";
                    if (!string.IsNullOrEmpty(dicDxDwGc[i + 1].Aqwmf))
                    {
                        strTemp = dicDxDwGc[i + 1].Aqwmf;
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    strTemp = "0";
                    if (!string.IsNullOrEmpty(dicDxDwGc[i + 1].Gf))
                    {
                        strTemp = dicDxDwGc[i + 1].Gf;
                    }
                    CreateNewCell(strTemp, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    // FitsPage checks whether the table, with the row just added, still fits the
                    // current page, using 80 as its margin argument.
                    if (!writerJJB.FitsPage(insertProjectTable, 80))
                    {
                        // On overflow the row is dropped, the page is closed with the two footnote
                        // rows, and the table is flushed before a new page starts. i-- makes the
                        // next pass retry the same project, and bIsCreate makes it write the
                        // header first with the incremented page number. Example: if project 7
                        // does not fit on page 1, page 1 ends after project 6 and project 7 opens
                        // page 2.
                        insertProjectTable.DeleteLastRow();
                        if (bIsDxgc)
                        {
                            CreateNewCell(DxgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                            CreateNewCell(DxgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                        }
                        else
                        {
                            CreateNewCell(XmgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                            CreateNewCell(XmgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                        }
                        docJJB.Add(insertProjectTable);
                        docJJB.NewPage();
                        insertProjectTable.DeleteAllRows();
                        iPage++;
                        i--;
                        bIsCreate = true;
                    }
                    else
                    {
                        // Totals are summed from the source fields, not from the "0" placeholders
                        // shown in empty cells.
                        dJsjeXz += DataTypeConvert.ConvertToDecimal(dicDxDwGc[i + 1].Je, 2);
                        dZgjXz += DataTypeConvert.ConvertToDecimal(dicDxDwGc[i + 1].Zgj, 2);
                        dYsMf += DataTypeConvert.ConvertToDecimal(dicDxDwGc[i + 1].Aqwmf, 2);
                        dGf += DataTypeConvert.ConvertToDecimal(dicDxDwGc[i + 1].Gf, 2);
                    }
                }

                // The agency-fee row is numbered Count+1 and carries strZbdlf only in the first
                // amount column. It is added to the first total before the fit check, so the
                // amount is counted once even when the row is moved.
                if (bAddZbdlf)
                {
                    CreateNewCell((iProjectCount + 1).ToString(), fontSun10, 0, 0, true, 1, 5, -1, -1, insertProjectTable);
                    CreateNewCell("招标代理费", fontSun10, 0, 0, true, 0, 5, -1, -1, insertProjectTable);
                    CreateNewCell(strZbdlf, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    dJsjeXz += DataTypeConvert.ConvertToDecimal(strZbdlf, 2);
                    if (!writerJJB.FitsPage(insertProjectTable, 80))
                    {
                        // On overflow the same page-closing steps run, but the header and fee row
                        // are rewritten directly instead of through bIsCreate, since no loop pass
                        // follows.
                        insertProjectTable.DeleteLastRow();
                        if (bIsDxgc)
                        {
                            CreateNewCell(DxgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                            CreateNewCell(DxgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                        }
                        else
                        {
                            CreateNewCell(XmgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                            CreateNewCell(XmgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                        }
                        docJJB.Add(insertProjectTable);
                        docJJB.NewPage();
                        insertProjectTable.DeleteAllRows();
                        iPage++;
                        WriteXmDxPageHeader(pProject, strMc, insertProjectTable, pCelltemp, iColNameLen, bIsDxgc);
                        CreateNewCell((iProjectCount + 1).ToString(), fontSun10, 0, 0, true, 1, 5, -1, -1, insertProjectTable);
                        CreateNewCell("招标代理费", fontSun10, 0, 0, true, 0, 5, -1, -1, insertProjectTable);
                        CreateNewCell(strZbdlf, fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                        CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                        CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                        CreateNewCell("0", fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                    }
                }

                // The total row and footnote rows go onto the page holding the last body row.
                CreateNewCell("合    计", fontSun10, 2, 0, true, 1, 5, -1, -1, insertProjectTable);
                CreateNewCell(GetNumString(dJsjeXz, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                CreateNewCell(GetNumString(dZgjXz, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                CreateNewCell(GetNumString(dYsMf, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                CreateNewCell(GetNumString(dGf, 2), fontSun10, 0, 0, true, 2, 5, -1, -1, insertProjectTable);
                if (bIsDxgc)
                {
                    CreateNewCell(DxgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                    CreateNewCell(DxgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                }
                else
                {
                    CreateNewCell(XmgcComments[0], fontSun10, iXmfee_Widths_Len, 0, true, 0, 5, 0, -1, insertProjectTable);
                    CreateNewCell(XmgcComments[1], fontSun10, iXmfee_Widths_Len, 0, true, 2, 5, 0, -1, insertProjectTable);
                }
                docJJB.Add(insertProjectTable);
                // Fills the shared template now that the last page is known: the page count is the
                // current page number minus iPageCount. Example: iPageCount 10 and a table ending
                // on page 13 gives 共3页 on each of its pages.
                pCelltemp.BeginText();
                pCelltemp.SetFontAndSize(baseSunFont, 12);
                pCelltemp.ShowText("共" + (writerJJB.PageNumber - iPageCount).ToString() + "页");
                pCelltemp.EndText();
                // Records where this table ended, so the next summary table counts its pages from
                // here.
                iPageCount = writerJJB.PageNumber;
                docJJB.NewPage();
                
                return true;
            }
            catch (Exception)
            {
                // Any exception during layout is swallowed and reported to the caller only as
                // false.
                return false;
            }
        }

        /// <summary>
        /// 写单项工程、单位工程汇总表的表头
        /// </summary>
        /// <param name="pTitle"></param>
        /// <param name="strMc"></param>
        /// <param name="insertTable"></param>
        /// <param name="pcelltemp"></param>
        /// <param name="iColLen"></param>
        /// <param name="bDxgc"></param>
        private void WriteXmDxPageHeader(Paragraph pTitle, string strMc, Table insertTable, PdfTemplate pcelltemp, int iColLen, bool bDxgc)
        {
            // The title paragraph goes to the document at once, ahead of the table rows that are
            // flushed later, so each page of a summary table opens with the title.
            docJJB.Add(pTitle);
            CreateNewCell("工程名称：" + strMc, fontSun12, 4, 0, true, 0, 5, 0, -1, insertTable);
            // Places the shared page-count template at a fixed position on the current page; it
            // stays blank until CreateProjDxHz fills it after the last page.
            cbTemp.AddTemplate(pcelltemp, 530f, 736f);
            // Reads the field iPage, which CreateProjDxHz resets and increments.
            CreateNewCell("第" + iPage + "页      ", fontSun12, 2, 0, true, 2, 5, 0, -1, insertTable);
            // Index 3 is written with 3 as its third argument and i is advanced, so index 4 is
            // also written in the same pass. Indices 0 to 2 get border value 2; the rest get 0.
            for (int i = 0; i < iColLen; i++)
            {
                if (3 == i)
                {
                    CreateNewCell(colNameCnDxgc[i], fontBoldSun10, 3, 0, true, 1, 5, -1, -1, insertTable);
                    i++;
                }
                int iBorder = 0;
                if (i < 3)
                {
                    iBorder = 2;
                }
                // For 单项工程 tables the second column header is replaced by 单位工程名称; otherwise
                // colNameCnDxgc[1] is used.
                if (1 == i && bDxgc)
                {
                    CreateNewCell("单位工程名称", fontBoldSun10, 0, iBorder, true, 1, 5, -1, -1, insertTable);
                }
                else
                {
                    CreateNewCell(colNameCnDxgc[i], fontBoldSun10, 0, iBorder, true, 1, 5, -1, -1, insertTable);
                }
            }
        }

        /// <summary>
        /// 写单位工程费用文件的表头
        /// </summary>
        /// <param name="iPageIdx"></param>
        /// <param name="pSubTitle"></param>
        /// <param name="pTemp"></param>
        /// <param name="insertTable"></param>
        private void WriteFywjPageHeader(int iPageIdx, Paragraph pSubTitle, PdfTemplate pTemp, Table insertTable)
        {
            // The page index comes from the caller rather than from the iPage field used by
            // WriteXmDxPageHeader.
            docJJB.Add(pSubTitle);
            insertTable.BorderWidth = 0;
            CreateNewCell("工程名称：" + strGcmc, fontSun12, 4, 0, true, 0, 4, 0, -1, insertTable);
            // The page-count template is placed at y 738, two points higher than in
            // WriteXmDxPageHeader.
            cbTemp.AddTemplate(pTemp, 530f, 738);
            CreateNewCell("第" + iPageIdx + "页      ", fontSun12, 0, 0, true, 2, 4, 0, -1, insertTable);
            // The second header line shows the 标段 value from strBiaoDuanNO, followed by a blank
            // right-hand cell.
            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, 4, 0, true, 0, 4, 0, -1, insertTable);
            CreateNewCell("  ", fontSun12, 0, 0, true, 2, 4, 0, -1, insertTable);
            int i;
            int iColLen = colNameCnDwgcFywj.Length;
            // Column index 1 is written with 2 as its third argument; every other header label
            // gets 0.
            for (i = 0; i < iColLen; i++)
            {
                if (1 == i)
                {
                    CreateNewCell(colNameCnDwgcFywj[i], fontBoldSun10, 2, 0, true, 1, 5, -1, -1, insertTable);
                }
                else
                {
                    CreateNewCell(colNameCnDwgcFywj[i], fontBoldSun10, 0, 0, true, 1, 5, -1, -1, insertTable);
                }
            }
        }
        #endregion
    }
}
