/*
 * Writes two summary tables into the form's open iTextSharp PDF document: a project table that
 * condenses all unit projects into one row, plus an optional agency-fee row, and a unit table with
 * one row per unit project. Both methods share the form's document, writer, direct content,
 * outline root and the running ipagecount field. Each method ends its table with a page break and
 * stores the page number in ipagecount, so the next table's "共N页" count starts from there. On
 * every page it starts, each method stamps a small PdfTemplate, and it fills that template with
 * the page total only after the whole table is added. When writer.FitsPage reports an overflow,
 * the newest row is removed and written again on a fresh page. Both methods return false on any
 * exception and add nothing to the PDF when itype is 0.
 */
using AxCELL50Lib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Money2Word;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using iTextSharp.text.xml;
using Font = iTextSharp.text.Font;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// 输出工程项目汇总表
        /// </summary>
        /// <param name="dicDWGC"></param>
        /// <param name="itype"></param>
        /// <param name="font"></param>
        /// <param name="subFont"></param>
        /// <param name="fontCell"></param>
        /// <returns></returns>
        private bool WriteHzToPDF(Dictionary<int, TBDwGcXx> dicDWGC, int itype, Font font, Font subFont, Font fontCell)
        {
            // Index 0 is used when itype is 2 and index 1 when itype is 1. Any other nonzero itype
            // leaves the title empty but still writes the table.
            string[] strTitle = new string[2] { "工程项目招标控制价汇总表", "工程项目投标报价汇总表" };

            // Seven labels fill a six-column table. "其中" becomes a three-column group heading over
            // the last three labels, so the column count is the label count minus one.
            string[] strCell = new string[7] { "序号", "单位工程名称", "金额(元)", "其中", "暂估价(元)", "安全文明施工费(元)", "规费(元)" };


            // Relative widths of the six columns. They are applied through SetWidths to the table
            // built for the first page.
            int[] titleWidth = new int[6] { 100, 400, 300, 250, 250, 250 };

            string str_Je = "";
            string str_Bt = "";
            string str_Msgbuf = "";
            int pagecount = 1;
            int iTbh = 1;
            // The _Hj values are the single project row's sums over all unit projects. The _Hz
            // values are the grand totals printed in the 合计 row, and they take the project row
            // only once it fits on a page.
            decimal rDfFee_Hj = 0;
            decimal rJeFee_Hj = 0;
            decimal rZgjFee_Hj = 0;
            decimal rAqwmFee_Hj = 0;
            decimal rDfFee_Hz = 0;
            decimal rJeFee_Hz = 0;
            decimal rZgjFee_Hz = 0;
            decimal rAqwmFee_Hz = 0;
            // bPT is true when a fresh page needs its title paragraph and its name/page row
            // rebuilt before the next data row.
            bool bPT = true;
            try
            {
                //表标题
                if (itype == 2)
                {
                    str_Bt = strTitle[0];
                }
                else if (itype == 1)
                {
                    str_Bt = strTitle[1];
                }

                // Runs before the itype check, so the message is set even when itype is 0 and
                // nothing is written.
                msgfm.SetMessage(str_Bt);
                if (itype != 0)
                {
                    //add header
                    Paragraph para = new Paragraph(str_Bt, font);
                    para.Alignment = Element.ALIGN_CENTER;
                    document.Add(para);

                    // The outline entry opens the page fitted in the viewer. It is labelled with
                    // the title paragraph and hangs under the document's root outline.
                    pd = new PdfDestination(PdfDestination.FIT);
                    this.cb = this.writer.DirectContent;//get the pdf direct write bytes

                    // A 50x50 template reserved for the total-page text. It is stamped on every
                    // page this table starts and filled once after the table is complete, so every
                    // copy shows the same final count.
                    PdfTemplate template = this.cb.CreateTemplate(50, 50);
                    this.root = this.cb.RootOutline;//get the root of the pdfoutlines

                    this.out1 = new PdfOutline(this.root, pd, para);
                    Table t = new Table(strCell.GetLength(0) - 1);
                    #region 表头
                    //set the headers
                    t.SetWidths(titleWidth);
                    t.BorderWidth = 0;
                    t.WidthPercentage = 100;
                    t.Cellpadding = 2;
                    t.Cellspacing = 2;

                    //add tittle and pagecount

                    Cell cell = new Cell(new Paragraph("工程名称：" + strXmmc, subFont));
                    cell.Colspan = 4;
                    cell.BorderWidth = 0;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    cell = new Cell(new Paragraph("第" + pagecount.ToString() + "页      " ,subFont));
                    // The template is placed at fixed page coordinates (532, 733) on the current
                    // page, whatever position the page-number cell ends up at.
                    this.cb.AddTemplate(template, 532, 733);
                    cell.Colspan = 2;
                    cell.BorderWidth = 0;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);



                    // The first page's headings are built above, so the XmRow block must not
                    // rebuild them on its first pass.
                    bPT = false;


                    // Heading trace: indices 0, 1 and 2 each span two rows; index 3 adds "其中"
                    // spanning three columns; indices 4, 5 and 6 fill the second heading row. The
                    // result is two heading rows that are six columns wide.
                    for (int i = 0; i < strCell.GetLength(0); i++)
                    {
                        if (i == 3)
                        {
                            cell = new Cell(new Paragraph(strCell[i], subFont));
                            cell.Colspan = 3;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            // Advances past index 4 early. The shared body below then adds "暂估价"
                            // as the first cell of the second heading row, and the loop goes on
                            // with indices 5 and 6.
                            i++;

                        }
                        cell = new Cell(new Paragraph(strCell[i], subFont));

                        // The first three headings span both heading rows. The three headings
                        // under 其中 sit only in the second row.
                        if (i < 3)
                            cell.Rowspan = 2;
                        cell.UseAscender = true;

                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);
                    }
                    #endregion
                    int iCount = dicDWGC.Count;

                    // Keys are read as 1..Count, so the dictionary must be keyed consecutively
                    // from 1. A gap throws KeyNotFoundException, which the catch turns into false.
                    // Example: units with Je 100 and 200.456 give rJeFee_Hj = 300.456.
                    for (int k = 0; k < iCount; k++)
                    {

                        rJeFee_Hj = rJeFee_Hj + dicDWGC[k + 1].Je;
                        rZgjFee_Hj = rZgjFee_Hj + dicDWGC[k + 1].Zgj;
                        rAqwmFee_Hj = rAqwmFee_Hj + dicDWGC[k + 1].AqwmFee;
                        rDfFee_Hj = rDfFee_Hj + dicDWGC[k + 1].GuiFee;
                    }

                // Re-entered by goto when the project row does not fit. On that pass bPT is true,
                // so a new page header is built before the row is added again.
                XmRow:
                    if (bPT == true)
                    {
                        // Continuation pages repeat the title and the name/page row, but not the
                        // two column-heading rows.
                        document.Add(para);
                        t = new Table(strCell.GetLength(0) - 1);
                        t.BorderWidth = 0;
                        t.WidthPercentage = 100;
                        t.Cellpadding = 2;
                        t.Cellspacing = 2;

                        //添加标题和页码
                        cell = new Cell(new Paragraph("工程名称：" + strXmmc, subFont));
                        cell.Colspan = 4;
                        cell.BorderWidth = 0;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        cell = new Cell(new Paragraph("第" + pagecount.ToString() + "页      " ,subFont));
                        this.cb.AddTemplate(template, 532, 733);
                        cell.Colspan = 2;
                        cell.BorderWidth = 0;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);
                        bPT = false;
                    }
                    // With no unit projects, no project row is written, but the 合计 row still
                    // follows with blank amounts.
                    if (iCount != 0)
                    {
                        cell = new Cell(new Paragraph(iTbh.ToString(), fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        str_Je = "";
                        // The single project row is labelled with the project name followed by
                        // strBdno. It carries the summed amounts of all units.
                        cell = new Cell(new Paragraph(this.strXmmc + this.strBdno, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);


                        // An amount whose magnitude is 0.001 or less prints as blank spaces
                        // instead of 0. The same rule applies to every amount cell below.
                        if (System.Math.Abs(rJeFee_Hj) > 0.001M)
                        {
                            str_Je = rJeFee_Hj.ToString();
                        }
                        else
                        {
                            str_Je = "  ";
                        }
                        cell = new Cell(new Paragraph(str_Je, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        if (System.Math.Abs(rZgjFee_Hj) > 0.001M)
                        {
                            str_Je = rZgjFee_Hj.ToString();
                        }
                        else
                        {
                            str_Je = "  ";
                        }
                        cell = new Cell(new Paragraph(str_Je, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        if (System.Math.Abs(rAqwmFee_Hj) > 0.001M)
                        {
                            str_Je = rAqwmFee_Hj.ToString();
                        }
                        else
                        {
                            str_Je = "  ";
                        }
                        cell = new Cell(new Paragraph(str_Je, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        if (System.Math.Abs(rDfFee_Hj) > 0.001M)
                        {
                            str_Je = rDfFee_Hj.ToString();
                        }
                        else
                        {
                            str_Je = "  ";
                        }
                        cell = new Cell(new Paragraph(str_Je, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);
                        // Row numbers start at 1 and rise by one for each data row written.
                        iTbh++;
                    }

                    // FitsPage checks whether the table as built would still fit on the current
                    // page with a margin of 60. If it would not, the newest row is dropped, the
                    // rest of the table is flushed, and the row is rebuilt on a new page.
                    if (!writer.FitsPage(t, 60))
                    {
                        t.DeleteLastRow();
                        document.Add(t);
                        document.NewPage();
                        t.DeleteAllRows();
                        pagecount++;
                        // Undoes the increment so the rebuilt row keeps the same row number.
                        iTbh--;
                        bPT = true;
                        goto XmRow;
                    }
                    else
                    {
                        // Grand totals take the project row only on the pass where it fits, so a
                        // row moved to a new page is not counted twice.
                        rDfFee_Hz = rDfFee_Hz + rDfFee_Hj;
                        rJeFee_Hz = rJeFee_Hz + rJeFee_Hj;
                        rZgjFee_Hz = rZgjFee_Hz + rZgjFee_Hj;
                        rAqwmFee_Hz = rAqwmFee_Hz + rAqwmFee_Hj;
                    }

                    //招标代理费
                    str_Msgbuf = str_Msgbuf.Trim();
                    // The agency fee is parsed from the strZbdlf text. Its row is written only
                    // when the parsed value is not exactly zero.
                    decimal rZbdlFee = StrToDecimal(strZbdlf);
                    if (rZbdlFee != 0)
                    {
                        // Numbered with the current iTbh. That is 2 after a project row and 1 when
                        // there were no unit projects.
                        cell = new Cell(new Paragraph(iTbh.ToString(), fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        cell = new Cell(new Paragraph("招标代理费", fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        rZbdlFee = StrToDecimal(strZbdlf);
                        if (System.Math.Abs(rZbdlFee) > 0.001M)
                        {
                            str_Msgbuf = rZbdlFee.ToString();
                        }
                        else
                        {
                            str_Msgbuf = "  ";
                        }
                        cell = new Cell(new Paragraph(str_Msgbuf, fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        // The three 其中 columns stay blank for the fee row.
                        cell = new Cell(new Paragraph("  ", fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        cell = new Cell(new Paragraph("  ", fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        cell = new Cell(new Paragraph("  ", fontCell));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);

                        // An overflowing fee row is not removed here. The table, fee row included,
                        // is flushed, and a new page starts with only the title and the name/page
                        // row, ready for the 合计 row.
                        if (!writer.FitsPage(t, 60))
                        {
                            document.Add(t);
                            document.NewPage();
                            t.DeleteAllRows();
                            pagecount++;
                            document.Add(para);

                            t = new Table(strCell.GetLength(0) - 1);
                            t.BorderWidth = 0;
                            t.WidthPercentage = 100;
                            t.Cellpadding = 2;
                            t.Cellspacing = 2;
                            //添加标题和页码
                            cell = new Cell(new Paragraph("工程名称：" + strXmmc, subFont));
                            cell.Colspan = 4;
                            cell.BorderWidth = 0;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            cell = new Cell(new Paragraph("第" + pagecount.ToString() + "页      " ,subFont));
                            this.cb.AddTemplate(template, 532, 731);
                            cell.Colspan = 2;
                            cell.BorderWidth = 0;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                        }
                    }

                    // The fee is added to the amount total only; the other three totals are
                    // unchanged. An empty strZbdlf adds nothing.
                    if (strZbdlf != "")
                    {
                        rJeFee_Hz = rJeFee_Hz + StrToDecimal(strZbdlf);

                    }
                    // Only the amount total is rounded to two places. Example: a project row of
                    // 300.456 plus a fee of 50 gives 350.456, which prints as 350.46.
                    rJeFee_Hz = Math.Round(rJeFee_Hz, 2);
                    // The 合计 label spans the number and name columns, so the four totals line up
                    // under their headings.
                    cell = new Cell(new Paragraph("合计", fontCell));
                    cell.Colspan = 2;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);
                    if (System.Math.Abs(rJeFee_Hz) > 0.001M)
                    {
                        str_Je = rJeFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rZgjFee_Hz) > 0.001M)
                    {
                        str_Je = rZgjFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rAqwmFee_Hz) > 0.001M)
                    {
                        str_Je = rAqwmFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rDfFee_Hz) > 0.001M)
                    {
                        str_Je = rDfFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    // Adding the table can itself break pages, so the page count is read only
                    // after this call.
                    document.Add(t);
                    template.BeginText();
                    template.SetFontAndSize(bfSun, 10);
                    // Pages used by this table equal the current page number minus ipagecount, the
                    // page where the previous table ended. Example: the previous table ended on
                    // page 3 and this one ends on page 5, so each of its pages shows 共2页.
                    template.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    template.EndText();
                    // Stored so that the next table's count starts after this one.
                    ipagecount = writer.PageNumber;
                    // Each table ends on its own page, so the next table starts on a fresh page.
                    document.NewPage();

                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, whether a missing dictionary key or a PDF error, is reported only
                // as false. Content already added to the document stays in it.
                return false;
            }
        }
		
		/// <summary>
        /// 输出工程单位汇总表
        /// </summary>
        /// <param name="dicDWGC"></param>
        /// <param name="itype"></param>
        /// <param name="font"></param>
        /// <param name="subFont"></param>
        /// <param name="fontCell"></param>
        /// <returns></returns>
        private bool WriteDwHzToPDF(Dictionary<int, TBDwGcXx> dicDWGC, int itype, Font font, Font subFont, Font fontCell)
        {
            // Same mapping as the project table: itype 2 selects index 0 and itype 1 selects index
            // 1. Any other nonzero value writes the table with an empty title.
            string[] strTitle = new string[2] { "单位工程招标控制价汇总表", "单位工程投标报价汇总表" };
            string[] strCell = new string[7] { "序号", "单位工程名称", "金额(元)", "其中", "暂估价(元)", "安全文明施工费(元)", "规费(元)" };
            int[] titleWidth = new int[6] { 100, 400, 300, 250, 250, 250 };

            string str_Je = "";
            string str_Bt = "";
            int pagecount = 1;
            int iTbh = 1;
            // The _Hj values hold the current unit's amounts, or zero when an amount prints blank.
            // They are added to the _Hz grand totals only after that unit's row fits.
            decimal rDfFee_Hj = 0;
            decimal rJeFee_Hj = 0;
            decimal rZgjFee_Hj = 0;
            decimal rAqwmFee_Hj = 0;

            decimal rDfFee_Hz = 0;
            decimal rJeFee_Hz = 0;
            decimal rZgjFee_Hz = 0;
            decimal rAqwmFee_Hz = 0;

            bool bPT = true;
            try
            {
                //表标题

                if (itype == 2)
                {
                    str_Bt = strTitle[0];
                }
                else if (itype == 1)
                {
                    str_Bt = strTitle[1];
                }

                // Advances the progress display by one step and names the table being generated.
                // This runs even when itype is 0.
                msgfm.SetProgressBarIncrement(1, "正在生成" + str_Bt + "...");
                if (itype != 0)
                {
                    //add header
                    Paragraph para = new Paragraph(str_Bt, font);
                    para.Alignment = Element.ALIGN_CENTER;
                    document.Add(para);


                    pd = new PdfDestination(PdfDestination.FIT);
                    this.cb = this.writer.DirectContent;//get the pdf direct write bytes

                    PdfTemplate template = this.cb.CreateTemplate(50, 50);
                    this.root = this.cb.RootOutline;//get the root of the pdfoutlines
                    // Adds an outline entry under the root. It is labelled with the title
                    // paragraph and opens the page fitted in the viewer.
                    this.out1 = new PdfOutline(this.root, pd, para);

                    Table t = new Table(strCell.GetLength(0) - 1);
                    #region 表头
                    //set the headers
                    t.SetWidths(titleWidth);
                    t.BorderWidth = 0;
                    t.WidthPercentage = 100;
                    t.Cellpadding = 2;
                    t.Cellspacing = 2;

                    //add tittle and pagecount

                    Cell cell = new Cell(new Paragraph("工程名称：" + strXmmc, subFont));
                    cell.Colspan = 4;
                    cell.BorderWidth = 0;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    cell = new Cell(new Paragraph("第" + pagecount.ToString() + "页      ",subFont));
                    this.cb.AddTemplate(template, 532, 733);
                    cell.Colspan = 2;
                    cell.BorderWidth = 0;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    // The first page's headings already exist, so the loop's first unit goes
                    // straight to its data row.
                    bPT = false;

                    // Builds the same two heading rows as the project table: three cells spanning
                    // both rows, then "其中" over the three cost columns in the second row.
                    for (int i = 0; i < strCell.GetLength(0); i++)
                    {
                        if (i == 3)
                        {
                            cell = new Cell(new Paragraph(strCell[i], subFont));
                            cell.Colspan = 3;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            i++;

                        }
                        cell = new Cell(new Paragraph(strCell[i], subFont));

                        if (i < 3)
                            cell.Rowspan = 2;
                        cell.UseAscender = true;

                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        t.AddCell(cell);
                    }
                    #endregion

                    int iCount = dicDWGC.Count;

                    // Iterates keys 1..Count in order, so rows appear in key order and the
                    // dictionary must be keyed consecutively from 1. A gap throws and makes the
                    // method return false.
                    for (int k = 0; k < iCount; k++)
                    {
                        // Set after an overflow. It rebuilds the title and the name/page row,
                        // without the column headings, on the new page before the same unit is
                        // written again.
                        if (bPT == true)
                        {
                            document.Add(para);
                            t = new Table(strCell.GetLength(0) - 1);
                            t.BorderWidth = 0;
                            t.WidthPercentage = 100;
                            t.Cellpadding = 2;
                            t.Cellspacing = 2;
                            //添加标题和页码
                            cell = new Cell(new Paragraph("工程名称：" + strXmmc, subFont));
                            cell.Colspan = 4;
                            cell.BorderWidth = 0;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            cell = new Cell(new Paragraph("第" + pagecount.ToString() + "页      ",subFont));
                            this.cb.AddTemplate(template, 532, 733);
                            cell.Colspan = 2;
                            cell.BorderWidth = 0;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            bPT = false;
                        }
                        if (iCount != 0)
                        {
                            cell = new Cell(new Paragraph(iTbh.ToString(), fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            str_Je = "";
                            // The name cell prefers Dwgcmc. Dwgcbh is used only when Dwgcmc is
                            // null or empty, and the cell is empty when both are.
                            if (!string.IsNullOrEmpty(dicDWGC[k + 1].Dwgcbh))
                            {
                                str_Je = dicDWGC[k + 1].Dwgcbh;
                            }
                            if (!string.IsNullOrEmpty(dicDWGC[k + 1].Dwgcmc))
                            {
                                str_Je = dicDWGC[k + 1].Dwgcmc;
                            }
                            cell = new Cell(new Paragraph(str_Je, fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            // An amount of magnitude 0.001 or less prints blank and also adds zero
                            // to the totals. Example: Je values 100, 0.0005 and 250.5 print as
                            // 100, blank and 250.5, and the 合计 amount is 350.5.
                            if (System.Math.Abs(dicDWGC[k + 1].Je) > 0.001M)
                            {
                                decimal _Je = dicDWGC[k + 1].Je;
                                str_Je = _Je.ToString();
                                rJeFee_Hj = dicDWGC[k + 1].Je;
                            }
                            else
                            {
                                str_Je = "  ";
                                rJeFee_Hj = 0;
                            }
                            cell = new Cell(new Paragraph(str_Je, fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            if (System.Math.Abs(dicDWGC[k + 1].Zgj) > 0.001M)
                            {
                                decimal _Zgj = dicDWGC[k + 1].Zgj;
                                str_Je = _Zgj.ToString();
                                rZgjFee_Hj = dicDWGC[k + 1].Zgj;

                            }
                            else
                            {
                                str_Je = "  ";
                                rZgjFee_Hj = 0;
                            }
                            cell = new Cell(new Paragraph(str_Je, fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            if (System.Math.Abs(dicDWGC[k + 1].AqwmFee) > 0.001M)
                            {
                                decimal _AqwmFee = dicDWGC[k + 1].AqwmFee;
                                str_Je = _AqwmFee.ToString();
                                rAqwmFee_Hj = dicDWGC[k + 1].AqwmFee;
                            }
                            else
                            {
                                str_Je = "  ";
                                rAqwmFee_Hj = 0;
                            }
                            cell = new Cell(new Paragraph(str_Je, fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);

                            if (System.Math.Abs(dicDWGC[k + 1].GuiFee) > 0.001M)
                            {
                                decimal _GuiFee = dicDWGC[k + 1].GuiFee;
                                str_Je = _GuiFee.ToString();
                                rDfFee_Hj = dicDWGC[k + 1].GuiFee;
                            }
                            else
                            {
                                str_Je = "  ";
                                rDfFee_Hj = 0;
                            }
                            cell = new Cell(new Paragraph(str_Je, subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            iTbh++;
                        }

                        // If the new row pushes the table past the page with a margin of 60, that
                        // row is dropped, the earlier rows are flushed, and a page break follows.
                        if (!writer.FitsPage(t, 60))
                        {
                            t.DeleteLastRow();
                            document.Add(t);
                            document.NewPage();
                            t.DeleteAllRows();


                            pagecount++;

                            iTbh--;
                            // Stepping k back makes the loop revisit the same unit, and the row
                            // number is stepped back to match, so the unit reappears on the new
                            // page with the same number.
                            k--;
                            bPT = true;
                        }
                        else
                        {
                            // Reached only on the pass where the row fits, so each unit adds to
                            // the totals once.
                            rDfFee_Hz = rDfFee_Hz + rDfFee_Hj;
                            rJeFee_Hz = rJeFee_Hz + rJeFee_Hj;
                            rZgjFee_Hz = rZgjFee_Hz + rZgjFee_Hj;
                            rAqwmFee_Hz = rAqwmFee_Hz + rAqwmFee_Hj;
                        }
                    }

                    // The 合计 row is appended after the last unit without a fit check of its own.
                    // Its totals are unrounded sums of the printed unit amounts.
                    cell = new Cell(new Paragraph("合计", fontCell));
                    cell.Colspan = 2;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rJeFee_Hz) > 0.001M)
                    {
                        str_Je = rJeFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rZgjFee_Hz) > 0.001M)
                    {
                        str_Je = rZgjFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rAqwmFee_Hz) > 0.001M)
                    {
                        str_Je = rAqwmFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    if (System.Math.Abs(rDfFee_Hz) > 0.001M)
                    {
                        str_Je = rDfFee_Hz.ToString();
                    }
                    else
                    {
                        str_Je = "  ";
                    }
                    cell = new Cell(new Paragraph(str_Je, fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    t.AddCell(cell);

                    // The page count must be taken after this call, because adding the table may
                    // itself break pages.
                    document.Add(t);
                    template.BeginText();
                    template.SetFontAndSize(bfSun, 10);
                    // Subtracting ipagecount, the page where the previous table ended, gives the
                    // pages this table spans. That number appears on every page through the shared
                    // template.
                    template.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    template.EndText();
                    // Saved so that the following table's count starts after this table's last
                    // page.
                    ipagecount = writer.PageNumber;
                    document.NewPage();


                }

                return true;
            }
            catch (Exception)
            {
                // Any exception ends the table early and yields false. Pages already written stay
                // in the document.
                return false;
            }
        }
    }
}
