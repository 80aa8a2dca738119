/*
 * Writes three kinds of fee tables into the shared PDF document: a summary of unit projects, a
 * unit-project fee summary whose rows can pull in nested detail rows, and a table of regulatory
 * fees and taxes. Each writer builds an iTextSharp Table one row at a time and checks after each
 * row whether it still fits with a 60-point bottom margin. On overflow it drops that row, flushes
 * the table, starts a new page, redraws the page header and writes the same row again. The writers
 * share the document, the writer, the out1 bookmark that WriteDwHzToPDF creates as parent for the
 * other two, and ipagecount. ipagecount holds the last page of the previous table, so each table
 * can print its own page total into a template once it is finished. Any exception makes the writer
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using BelleTix;
using iTextSharp.text;
using CzcTable;
using iTextSharp.text.pdf;
using ZTBCommonLib;

namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// itype 1 writes the bid-quote summary and itype 2 the control-price summary. With itype 0
        /// the progress bar still advances but nothing is written, and the method returns true.
        /// Units are read as dicDWGC[1] through dicDWGC[Count], so the keys must run 1..Count
        /// without gaps. A missing key throws, and the catch returns false.
        /// </summary>
        private bool WriteDwHzToPDF(Dictionary<int, TBDwGcXx> dicDWGC, int itype, Font font, Font subFont, Font fontCell)//生成单位工程汇总表
        {
            // Index 0 is the control-price title and index 1 the bid-quote title, so itype 1 picks
            // index 1 and itype 2 picks index 0.
            string[] arrayTableName = { "单项工程招标控制价汇总表", "单项工程投标报价汇总表" };
            // There are seven header texts but only six columns. "其中" is a grouping cell above the
            // three fee columns and does not take a column of its own.
            string[] arrayColumnText = { "序号", "单位工程名称", "金额(元)", "其中", "暂估价(元)", "安全文明施工费(元)", "规费(元)" };
            int[] iWidthText = { 100, 400, 300, 250, 250, 250 };
            Paragraph pTitleName;
            Table insertTable;
            string strmctemp = "";
            string strmctemp1 = "";
            // ipage is the page number printed in this table's header. The four totals collect
            // only rows that were actually placed on a page.
            int ipage = 1;
            decimal GuiHj = 0;
            decimal JeHj = 0;
            decimal ZgjHj = 0;
            decimal AqwmHj = 0;
            bool bShowNewPage = true;
            try
            {
                if (itype == 1)
                {
                    strmctemp1 = arrayTableName[1];
                }
                else if (itype == 2)
                {
                    strmctemp1 = arrayTableName[0];
                }
                // The progress step happens before the itype check, so it is taken even when itype
                // is 0.
                msgfm.SetProgressBarIncrement(1, "正在生成" + strmctemp1 + "...");
                if (itype != 0)
                {
                    pTitleName = new Paragraph(strmctemp1, font);
                    pTitleName.Alignment = Element.ALIGN_CENTER;
                    document.Add(pTitleName);
                    // The bookmark for this table is stored in the field out1. WriteFywjToPDF and
                    // WriteGfsjToPDF hang their own bookmarks under it.
                    pd = new PdfDestination(PdfDestination.FIT);
                    cb = writer.DirectContent;
                    // This 50x50 template is stamped on every page of the table now and filled
                    // with the page total only after the table is complete. Every page therefore
                    // shows the final count.
                    var pTempCopyRight = cb.CreateTemplate(50, 50);//复制设计文字
                    root = cb.RootOutline;
                    out1 = new PdfOutline(root, pd, pTitleName);

                    // The column count is 7 - 1 = 6, matching the six widths because "其中" has no
                    // column.
                    insertTable = new Table(arrayColumnText.GetLength(0) - 1);
                    insertTable.SetWidths(iWidthText);
                    insertTable.BorderWidth = 0;
                    insertTable.WidthPercentage = 100;
                    insertTable.Cellpadding = 2;
                    insertTable.Cellspacing = 2;
                    // In CreateNewCell, the third argument is the column span and the sixth is the
                    // horizontal alignment. The project-name cell spans 4 columns and the
                    // page-number cell spans 2, filling all 6.
                    CreateNewCell("工程名称：" + strXmmc, subFont, 4, 0, true, Element.ALIGN_LEFT, 5, 0, -1, insertTable);
                    cb.AddTemplate(pTempCopyRight, 532, 733);
                    CreateNewCell("第" + ipage.ToString() + "页      ", subFont, 2, 0, true, Element.ALIGN_RIGHT, 5, 0, -1, insertTable);
                    bShowNewPage = false;
                    // This loop traces as follows. i = 0, 1 and 2 span two rows. At i = 3, "其中"
                    // spans three columns, and i is bumped to 4 so "暂估价" is written in the same
                    // pass. The loop then continues with 5 and 6, which sit under "其中" in the
                    // second header row.
                    for (int i = 0; i < arrayColumnText.GetLength(0); i++)
                    {
                        if (i == 3)
                        {
                            CreateNewCell(arrayColumnText[i], subFont, 3, 0, true, Element.ALIGN_CENTER, 5, -1, -1, insertTable);//单元格横跨3列
                            i += 1;
                        }
                        int iColspan = 0;
                        // The fourth argument is the row span. Sequence number, name and amount
                        // occupy both header rows beside the grouped cells.
                        if (i < 3)//前三列横跨两行
                        {
                            iColspan = 2;
                        }
                        CreateNewCell(arrayColumnText[i], subFont, 0, iColspan, true, Element.ALIGN_CENTER, 5, -1, -1, insertTable);
                    }

                    int irowcount = 0;
                    irowcount = dicDWGC.Count;
                    // Each pass writes one unit as six cells: sequence, name and four amounts.
                    for (int iloop = 0; iloop < irowcount; iloop++)
                    {
                        #region 生成一至五行的数据
                        // This runs only after a page break. It re-adds the title and the
                        // project-name and page-number row on a fresh Table, using the page number
                        // already advanced by the break.
                        if (bShowNewPage)
                        {
                            document.Add(pTitleName);
                            insertTable = new Table(arrayColumnText.GetLength(0) - 1);
                            insertTable.BorderWidth = 0;
                            insertTable.WidthPercentage = 100;
                            insertTable.Cellpadding = 2;
                            insertTable.Cellspacing = 2;
                            CreateNewCell("工程名称：" + strXmmc, subFont, 4, 0, true, Element.ALIGN_LEFT, 5, 0, -1, insertTable);
                            cb.AddTemplate(pTempCopyRight, 532, 733);
                            CreateNewCell("第" + ipage.ToString() + "页      ", subFont, 2, 0, true, Element.ALIGN_RIGHT, 5, 0, -1, insertTable);
                            bShowNewPage = false;
                        }
                        // The alignment codes are 1 for the sequence number (centre), 0 for the
                        // name (left) and 2 for each amount (right).
                        CreateNewCell((iloop + 1).ToString(), fontCell, 0, 0, true, 1, 5, -1, -1, insertTable);

                        strmctemp = "";
                        // The name column falls back to Dwgcbh. Dwgcmc replaces it whenever Dwgcmc
                        // is non-empty.
                        if (!string.IsNullOrEmpty(dicDWGC[iloop + 1].Dwgcbh))
                        {
                            strmctemp = dicDWGC[iloop + 1].Dwgcbh;
                        }
                        if (!string.IsNullOrEmpty(dicDWGC[iloop + 1].Dwgcmc))
                        {
                            strmctemp = dicDWGC[iloop + 1].Dwgcmc;
                        }
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 0, 5, -1, -1, insertTable);

                        decimal decjetemp = 0, decGuiTemp = 0, deczgjtemp = 0, decAqTemp = 0;

                        // An amount whose magnitude is 0.001 or less prints as blank and adds
                        // nothing to the totals. For example, 0.0005 shows blank, while 12.5
                        // prints as "12.5" and adds 12.5.
                        if (Math.Abs(dicDWGC[iloop + 1].Je) > 0.001M)
                        {
                            strmctemp = dicDWGC[iloop + 1].Je.ToString();
                            decjetemp = dicDWGC[iloop + 1].Je;
                        }
                        else
                        {
                            strmctemp = "  ";
                        }
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                        if (Math.Abs(dicDWGC[iloop + 1].Zgj) > 0.001M)
                        {
                            strmctemp = dicDWGC[iloop + 1].Zgj.ToString();
                            deczgjtemp = dicDWGC[iloop + 1].Zgj;
                        }
                        else
                        {
                            strmctemp = "  ";
                        }
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                        if (Math.Abs(dicDWGC[iloop + 1].AqwmFee) > 0.001M)
                        {
                            strmctemp = dicDWGC[iloop + 1].AqwmFee.ToString();
                            decAqTemp = dicDWGC[iloop + 1].AqwmFee;
                        }
                        else
                        {
                            strmctemp = "  ";
                        }
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                        if (Math.Abs(dicDWGC[iloop + 1].GuiFee) > 0.001M)
                        {
                            strmctemp = dicDWGC[iloop + 1].GuiFee.ToString();
                            decGuiTemp = dicDWGC[iloop + 1].GuiFee;
                        }
                        else
                        {
                            strmctemp = "  ";
                        }
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);

                        #endregion

                        // If the table plus this row no longer fits, the row is removed and the
                        // rows so far are written out. The page then advances and iloop is
                        // decremented, so the same unit is written again at the top of the next
                        // page.
                        if (!writer.FitsPage(insertTable, 60f))
                        {
                            insertTable.DeleteLastRow();
                            document.Add(insertTable);
                            document.NewPage();
                            insertTable.DeleteAllRows();
                            ipage += 1;
                            iloop -= 1;
                            bShowNewPage = true;
                        }
                        else
                        {
                            // The totals are added only in this branch. A unit that was removed
                            // and retried after a page break is therefore counted once.
                            GuiHj += decGuiTemp;
                            JeHj += decjetemp;
                            ZgjHj += deczgjtemp;
                            AqwmHj += decAqTemp;
                        }
                    }//生成各个单位工程
                    #region 生成所有单位工程的合计一行
                    // The "合计" cell spans 2 columns, covering sequence and name, so the four
                    // totals line up under their amount columns.
                    CreateNewCell("合计", fontCell, 2, 0, true, 1, 5, -1, -1, insertTable);
                    if (Math.Abs(JeHj) > 0.001M)
                    {
                        strmctemp = JeHj.ToString();
                    }
                    else
                    {
                        strmctemp = "  ";
                    }
                    CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                    if (Math.Abs(ZgjHj) > 0.001M)
                    {
                        strmctemp = ZgjHj.ToString();
                    }
                    else
                    {
                        strmctemp = "  ";
                    }
                    CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                    if (Math.Abs(AqwmHj) > 0.001M)
                    {
                        strmctemp = AqwmHj.ToString();
                    }
                    else
                    {
                        strmctemp = "  ";
                    }
                    CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                    if (Math.Abs(GuiHj) > 0.001M)
                    {
                        strmctemp = GuiHj.ToString();
                    }
                    else
                    {
                        strmctemp = "  ";
                    }
                    CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                    #endregion

                    document.Add(insertTable);
                    // The page total is the current page minus the last page of the previous
                    // table. For example, ipagecount 3 and PageNumber 5 give "共2页".
                    pTempCopyRight.BeginText();
                    pTempCopyRight.SetFontAndSize(baseSunFont, 10);
                    pTempCopyRight.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    pTempCopyRight.EndText();
                    // Storing the last page here lets the next table count its own pages from this
                    // point.
                    ipagecount = writer.PageNumber;
                    document.NewPage();
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes one row for each child node of xmlndfywj. A row whose Fyxlb is "1" to "4" is
        /// followed straight away by its detail rows from WriteFywjXxToPDF, in the same table.
        /// Errors are logged and return false.
        /// </summary>
        private bool WriteFywjToPDF(XmlNode xmlndfywj, string strFywj, Font font1, Font subFont, Font fontCell)//生成单位工程费用费用汇总表
        {
            // These are five column widths. The header, each data row and each detail row are
            // built so their spans add up to five.
            int[] iWidthText = { 150, 500, 300, 300, 350 };
            int icolnum = 0;
            int irownum = 0;
            XmlNode xmlnd;
            XmlNodeList xmlndlist;
            string strmctemp = "";
            string tempFieldName = "";
            Table insertTable;
            PdfDestination pd;
            PdfContentByte cb;
            PdfTemplate pTempCopyRight;
            bool bShowNewPage = true;
            int ipage = 1;
            try
            {
                Paragraph pTitleName = new Paragraph("单位工程" + strFywj + "汇总表", font1);
                pTitleName.Alignment = Element.ALIGN_CENTER;
                pd = new PdfDestination(PdfDestination.FIT);
                cb = this.writer.DirectContent;
                pTempCopyRight = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                // This table's bookmark is a child of out1, the bookmark WriteDwHzToPDF stores.
                PdfOutline out2 = new PdfOutline(out1, pd, "单位工程" + strFywj + "汇总表");
                icolnum = iWidthText.GetLength(0);//5列
                irownum = xmlndfywj.ChildNodes.Count;
                insertTable = new Table(iWidthText.GetLength(0));
                insertTable.SetWidths(iWidthText);
                insertTable.Cellpadding = 2;
                insertTable.Cellspacing = 2;
                insertTable.BorderWidth = 0.5f;
                insertTable.WidthPercentage = 100;
                xmlndlist = xmlndfywj.ChildNodes;
                for (int iloop = 0; iloop < irownum; iloop++)
                {
                    #region 首页标题
                    if (bShowNewPage)
                    {
                        // With bReSetColSpan true, SetNewPageHeader makes the second column header
                        // span 2. Its four headers then cover 1 + 2 + 1 + 1 = 5 columns, and its
                        // project, section and page cells cover 2 + 2 + 1.
                        SetNewPageHeader(ipage, icolnum, colNameCnFywj, 2, 2, 0, true, 2, false, 0, pTitleName, subFont, cb, pTempCopyRight, 532, 733, insertTable, false);
                        bShowNewPage = false;
                    }
                    #endregion
                    #region 生成一行
                    xmlnd = xmlndlist[iloop];
                    // Only the first icolnum - 1 = 4 names are written, since the name cell spans
                    // two columns and four cells fill all five.
                    for (int iloop1 = 0; iloop1 < icolnum - 1; iloop1++)
                    {
                        tempFieldName = colNameCnFywj[iloop1];
                        strmctemp = " ";
                        // A missing attribute leaves a single space, so the cell still takes its
                        // place in the row.
                        if (xmlnd.Attributes.GetNamedItem(colNameEnFywj[iloop1]) != null)
                        {
                            strmctemp = xmlnd.Attributes.GetNamedItem(colNameEnFywj[iloop1]).Value;
                            strmctemp = strmctemp.Trim();
                            // Columns 2 and 3 are numeric. A value of 0.0005 or less in magnitude
                            // prints as blank. Other values are reprinted through double.ToString,
                            // so "12.50" becomes "12.5".
                            if ((iloop1 == 2) || (iloop1 == 3))
                            {
                                this.dtemp = this.StrToDouble(strmctemp);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    strmctemp = this.dtemp.ToString();
                                }
                                else
                                {
                                    strmctemp = " ";
                                }
                            }
                        }

                        // The names are crossed. tempalign goes into the column-span argument and
                        // tempspan into the alignment argument. "序号" is centred, names listed in
                        // longColumeCn are left-aligned, and everything else is right-aligned.
                        int tempalign = 0;
                        int tempspan = 0;
                        if ("序号" == tempFieldName)
                        {
                            tempspan = 1;
                        }
                        else
                        {
                            tempspan = 2;
                            for (int i = 0; i < longColumeCn.GetLength(0); i++)
                            {
                                if (longColumeCn[i] == tempFieldName)
                                {
                                    tempspan = 0;
                                    break;
                                }
                            }
                        }
                        // The second cell spans two columns, matching the wide header above it.
                        if (iloop1 == 1)
                        {
                            tempalign = 2;
                        }
                        CreateNewCell(strmctemp, fontCell, tempalign, 0, true, tempspan, 5, -1, -1, insertTable);
                    }
                    if (xmlnd.Attributes.GetNamedItem("Fyxlb") != null)
                    {
                        strtemp = xmlnd.Attributes.GetNamedItem("Fyxlb").Value;
                        strtemp = strtemp.Trim();
                        // Only fee categories "1" to "4" have detail rows. Other values write just
                        // the summary row.
                        if ((strtemp == "1") || (strtemp == "2") || (strtemp == "3") || (strtemp == "4"))
                        {
                            // The detail writer may break pages itself. The pages it adds are
                            // measured from the writer and added to ipage so later headers keep
                            // counting correctly.
                            int ipageStart = writer.PageNumber;
                            if (WriteFywjXxToPDF(xmlnd, font1, subFont, fontCell, insertTable, icolnum, pTitleName, cb, pTempCopyRight, ipage) == false)
                            {
                                return false;
                            }
                            ipage += writer.PageNumber - ipageStart;
                        }
                    }
                    #endregion
                    // On overflow the last row is removed and the node is processed again on the
                    // next page.
                    if (!writer.FitsPage(insertTable, 60f))
                    {
                        insertTable.DeleteLastRow();
                        document.Add(insertTable);
                        document.NewPage();
                        insertTable.DeleteAllRows();
                        ipage += 1;
                        iloop -= 1;
                        bShowNewPage = true;
                    }
                }
                // The rows still pending are flushed. Unlike WriteDwHzToPDF, no new page is
                // started here.
                document.Add(insertTable);
                //复制结束
                pTempCopyRight.BeginText();
                pTempCopyRight.SetFontAndSize(baseSunFont, 10);
                // The total page count is computed as in WriteDwHzToPDF and then stamped into this
                // table's template.
                pTempCopyRight.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                pTempCopyRight.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                BelleTix.Log.WriteLog(LogType.Error, ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Appends the detail rows for one fee node into the caller's open table and handles page
        /// breaks with the caller's title and template. ipage is a value parameter, so header
        /// numbers start from the caller's page.
        /// </summary>
        private bool WriteFywjXxToPDF(XmlNode xmlndmx, Font font1, Font subFont, Font fontCell, Table insertTable, int icolNum, Paragraph pSubTitle, PdfContentByte subCb, PdfTemplate pcelltemp, int ipage)//生成单位工程费用费用明细
        {
            string strmctemp = "";
            // This starts false because the caller has already drawn the header on the current
            // page. It becomes true only after this method breaks a page.
            bool bShowNewPage = false;
            try
            {
                // A node without "Mc" produces no detail rows, yet still returns true.
                if (xmlndmx.Attributes.GetNamedItem("Mc") != null)
                {
                    // The serial prefix comes from "Xh" plus a dot, for example " 3 " gives "3.",
                    // and defaults to "1.".
                    string strxhtemp = "1.";
                    if (xmlndmx.Attributes.GetNamedItem("Xh") != null)
                    {
                        strxhtemp = xmlndmx.Attributes.GetNamedItem("Xh").Value;
                        strxhtemp = strxhtemp.Trim() + ".";
                    }
                    // The value is read without a null check. The caller only calls this method
                    // after checking that "Fyxlb" exists.
                    strtemp = xmlndmx.Attributes.GetNamedItem("Fyxlb").Value;
                    strtemp = strtemp.Trim();
                    string strkey = "";
                    // The bound is the size of the whole dicfywj minus one. The loop also stops at
                    // the first key that does not exist.
                    for (int i = 1; i < dicfywj.Count; i++)//生成单位工程费用费用各项"
                    {
                        #region 判断是否生成第一行
                        if (bShowNewPage)
                        {
                            SetNewPageHeader(ipage, icolNum, colNameCnFywj, 2, 2, 0, true, 2, false, 0, pSubTitle, subFont, subCb, pcelltemp, 532, 733, insertTable, false);
                            bShowNewPage = false;
                        }
                        #endregion
                        #region 生成一行
                        // The key is the category, a dot and the counter. For example, Fyxlb "2"
                        // with i = 3 looks up "2.3".
                        if (strtemp == "1")
                        {
                            strkey = "1." + i.ToString();
                        }
                        else if (strtemp == "2")
                        {
                            strkey = "2." + i.ToString();
                        }
                        else if (strtemp == "3")
                        {
                            strkey = "3." + i.ToString();
                        }
                        else if (strtemp == "4")
                        {
                            strkey = "4." + i.ToString();
                        }
                        // The detail keys for a category must run 1, 2, 3… with no gap. Any
                        // entries after the first missing key are never printed.
                        if (!dicfywj.ContainsKey(strkey))
                        {
                            break;
                        }
                        // The four cells span 1 + 2 + 1 + 1 = 5 columns. The serial is the prefix
                        // plus the counter, for example "3." and 4 give "3.4".
                        CreateNewCell(strxhtemp + i.ToString(), fontCell, 0, 0, true, 1, 5, -1, -1, insertTable);
                        strmctemp = dicfywj[strkey].strmc;
                        CreateNewCell(strmctemp, fontCell, 2, 0, true, 0, 5, -1, -1, insertTable);
                        strmctemp = dicfywj[strkey].strje;
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                        strmctemp = dicfywj[strkey].strzgj;
                        CreateNewCell(strmctemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                        #endregion
                        // On overflow, i is decremented so the same detail entry is written again
                        // after the new page header.
                        if (!writer.FitsPage(insertTable, 60f))
                        {
                            insertTable.DeleteLastRow();
                            document.Add(insertTable);
                            document.NewPage();
                            insertTable.DeleteAllRows();
                            // ipage is a copy, so a page break here does not advance the caller's
                            // page counter directly; the caller adds the pages written here from
                            // the writer's page number after this method returns.
                            ipage += 1;
                            i -= 1;
                            bShowNewPage = true;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }//生成单位工程费用费用明细
        /// <summary>
        /// Writes the regulatory fees and taxes table with one row per child node. A node whose
        /// "Mc" is "合计" is drawn as a merged totals row.
        /// </summary>
        private bool WriteGfsjToPDF(XmlNode xmlndgfsj, Font font1, Font subFont, Font fontCell)//生成单位工程规费和税金
        {
            string strmctemp = "";
            string tempFieldName = "";
            bool bShowNewPage = true;
            int ipage = 1;
            try
            {
                #region 复制设计文字
                //输出表标题
                Paragraph pTitleName = new Paragraph(tableNameCn[1], font1);//规费和税
                pTitleName.Alignment = Element.ALIGN_CENTER;
                PdfDestination pd = new PdfDestination(PdfDestination.FIT);
                PdfContentByte cb = this.writer.DirectContent;
                PdfTemplate pTempCopyRight = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                PdfOutline out2 = new PdfOutline(out1, pd, tableNameCn[1]);
                #endregion
                //单位工程规费和税金
                int icolnum = 0;
                int irownum = 0;
                // The column count comes from the length of the icolGfSj width array. The header
                // and data loops follow that count.
                icolnum = icolGfSj.GetLength(0);
                irownum = xmlndgfsj.ChildNodes.Count;
                Table insertTable = new Table(icolGfSj.GetLength(0));
                insertTable.SetWidths(icolGfSj);
                insertTable.Cellpadding = 2;
                insertTable.Cellspacing = 2;
                insertTable.BorderWidth = 0.5f;
                insertTable.WidthPercentage = 100;
                //循环输出各列的列名
                if (irownum == 0)//当不存在行数据时也显示标题信息
                {
                    // Passing icolnum + 1 makes SetNewPageHeader print all icolnum column names,
                    // since it skips the last entry.
                    SetNewPageHeader(ipage, icolnum + 1, colNameCnGfsj, 2, 2, 0, false, 0, false, 0, pTitleName, subFont, cb, pTempCopyRight, 532, 734, insertTable, false);
                    // With no child nodes, the table still gets its header and an empty "合计" row
                    // spanning icolnum - 1 columns plus one blank cell.
                    CreateNewCell("合计", fontCell, icolnum - 1, 0, true, 1, 5, -1, -1, insertTable);
                    CreateNewCell("", fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
                }

                XmlNode xmlnd;
                XmlNodeList xmlndlist = xmlndgfsj.ChildNodes;
                for (int iloop = 0; iloop < irownum; iloop++)
                {
                    #region 生成首行标题
                    if (bShowNewPage)
                    {
                        // bReSetColSpan is false and the span is 0, so every column header takes
                        // one column.
                        SetNewPageHeader(ipage, icolnum + 1, colNameCnGfsj, 2, 2, 0, false, 0, false, 0, pTitleName, subFont, cb, pTempCopyRight, 532, 734, insertTable, false);
                        bShowNewPage = false;
                    }
                    #endregion
                    #region 生成一行
                    xmlnd = xmlndlist[iloop];
                    for (int iloop1 = 0; iloop1 < icolnum; iloop1++)
                    {
                        tempFieldName = colNameCnGfsj[iloop1];
                        if (xmlnd.Attributes.GetNamedItem("Mc") != null)
                        {
                            // For a totals row, "合计" is written spanning the first icolnum - 1
                            // columns. iloop1 then jumps to the last column, so only that value
                            // follows. For example, with 6 columns it is one 5-column cell plus
                            // the value of column 5.
                            if (xmlnd.Attributes.GetNamedItem("Mc").Value == "合计")
                            {
                                strmctemp = "合计";
                                CreateNewCell(strmctemp, fontCell, icolnum - 1, 0, true, 1, 5, -1, -1, insertTable);
                                tempFieldName = colNameCnGfsj[icolnum - 1];
                                iloop1 = icolnum - 1;
                            }
                        }
                        strmctemp = "";
                        if (xmlnd.Attributes.GetNamedItem(colNameEnGfsj[iloop1]) != null)
                        {
                            strmctemp = xmlnd.Attributes.GetNamedItem(colNameEnGfsj[iloop1]).Value;
                            strmctemp = strmctemp.Trim();
                        }
                        else
                        {
                            strmctemp = "";
                        }
                        // Columns 3 and 4 are reformatted as numbers, with values of 0.0005 or
                        // less in magnitude shown blank. A literal "合计" text is left as is.
                        if ((iloop1 == 3) || (iloop1 == 4))
                        {
                            if (strmctemp != "合计")
                            {
                                this.dtemp = this.StrToDouble(strmctemp);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    strmctemp = this.dtemp.ToString();
                                }
                                else
                                {
                                    strmctemp = " ";
                                }
                            }
                        }
                        // Every cell here spans one column. tempspan goes into the alignment
                        // argument, chosen as in WriteFywjToPDF.
                        int tempalign = 0;
                        int tempspan = 0;
                        if ("序号" == tempFieldName)
                        {
                            tempspan = 1;
                        }
                        else
                        {
                            tempspan = 2;
                            for (int i = 0; i < longColumeCn.GetLength(0); i++)
                            {
                                if (longColumeCn[i] == tempFieldName)
                                {
                                    tempspan = 0;
                                    break;
                                }
                            }
                        }
                        CreateNewCell(strmctemp, fontCell, tempalign, 0, true, tempspan, 5, -1, -1, insertTable);
                    }//列名
                    #endregion
                    if (!writer.FitsPage(insertTable, 60f))
                    {
                        insertTable.DeleteLastRow();
                        document.Add(insertTable);
                        document.NewPage();
                        insertTable.DeleteAllRows();
                        ipage += 1;
                        iloop -= 1;
                        bShowNewPage = true;
                    }
                }//循环输出明细行
                // The page total is stamped into this table's template. It is positioned at y 734,
                // one point higher than in the other tables.
                document.Add(insertTable);
                //复制结束
                pTempCopyRight.BeginText();
                pTempCopyRight.SetFontAndSize(baseSunFont, 10);
                pTempCopyRight.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                pTempCopyRight.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }//生成单位工程规费和税金
        //生成首行标题  20160621
        private void SetNewPageHeader(int ipage, int icolNum, string[] arrayFirstText, int iPrjColSpan, int iBDColSpan, int iPageColSpan, bool bReSetColSpan, int iColSpan, bool bReSetRowSpan, int iRowSpan, Paragraph pSubTitle, Font subFont, PdfContentByte subCb, PdfTemplate pTemp, float tempX, float tempY, Table insertTable, bool bBMAnalysis)
        {
            // The title is added to the document itself, not the table, so each page starts with
            // the title above the table rows.
            document.Add(pSubTitle);
            // The table border is set to zero on every call, replacing the 0.5 the callers set
            // when they created the table.
            insertTable.BorderWidth = 0;
            // The project, section and page cells take iPrjColSpan, iBDColSpan and iPageColSpan
            // columns. Callers choose spans that sum to the table width.
            CreateNewCell("工程名称：" + strPDFGCmc + "-" + strDwmc, subFont, iPrjColSpan, 0, true, Element.ALIGN_LEFT, 4, 0, -1, insertTable);
            CreateNewCell("标段：" + strBdno, subFont, iBDColSpan, 0, true, Element.ALIGN_LEFT, 4, 0, -1, insertTable);
            // The total-pages template is stamped on the current page at the given position. It is
            // filled in once the whole table is written.
            subCb.AddTemplate(pTemp, tempX, tempY);

            CreateNewCell("第" + ipage.ToString() + "页      ", subFont, iPageColSpan, 0, true, Element.ALIGN_RIGHT, 4, 0, -1, insertTable);
            //根据列名数组中的信息，生成每列的名称
            if (!bBMAnalysis) //编码分析的报表不生成该栏目
            {
                int i, iTemp;
                // The last entry of arrayFirstText has no header cell. Callers pass icolNum one
                // larger than the number of names they want printed.
                iTemp = icolNum - 1;//最后列行数和列名的对应关系不用输出
                for (i = 0; i < iTemp; i++)
                {
                    if (bReSetColSpan)
                    {
                        // With bReSetColSpan true, this overrides iColSpan for every header. Only
                        // the second header spans two columns, and the others use 0 for a single
                        // column.
                        iColSpan = ((i == 1) ? 2 : 0);//第二列横跨两列，其他列不横跨
                    }//根据参数对象，设置是否重新设置列头横跨的列数
                    if (bReSetRowSpan)
                    {
                        // With bReSetRowSpan true, every column header spans two rows. Otherwise
                        // iRowSpan keeps its passed value.
                        iRowSpan = 2;
                    }
                    // Column headers are centred, as alignment code 1 shows.
                    CreateNewCell(arrayFirstText[i], subFont, iColSpan, iRowSpan, true, 1, 5, -1, -1, insertTable);
                }//列名
            }
        }//生成首行标题


    }
}
