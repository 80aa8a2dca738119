/*
 * Renders one section of a PDF report from an XML node whose children are rows: a centred title,
 * then a table with a top row of project name, bid section and page number, then two header rows,
 * then the data rows. Two layouts are handled, chosen by the first child's LocalName: "QdBt" rows
 * that can carry child rows, or flat "Qdmx" rows. After each row is added, the table is checked
 * against the page. If the row does not fit, it is removed, a page subtotal and running total are
 * appended, the page is flushed, and the same row is retried on a fresh page. At the end a
 * subtotal and grand total are written, and a template shared by every page of the section
 * receives the section's page count.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Turns the children of xmlndqdxm into the section's table. font1 is used for the title,
        /// subFont for the top row and header cells, and fontCell for data and total cells. Returns
        /// true once the last table and the page count are written, or false after showing the
        /// message of any exception. The method relies on form fields such as document, writer, the
        /// column arrays, ipagecount and strtemp, which are prepared in other parts of this partial
        /// class.
        /// </summary>
        private bool WriteQdxmToPDF(XmlNode xmlndqdxm, Font font1, Font subFont, Font fontCell)
        {
            // Shows the section name tableNameCn[2] through msgfm before rendering starts; the
            // same name is also used for the title paragraph and the bookmark.
            msgfm.SetMessage(tableNameCn[2]);
            int intCol = 0;
            int intFileRow = 0;
            int intPage = 1;
            string strText = "";
            string strTitle = "";
            Table table;
            PdfDestination pdfDest;
            PdfContentByte cbpage;
            PdfTemplate tp;
            Cell cell;
            // dbpagezjhj and dbpagezjlj sum columns 7 and 8 for the current page only and are
            // reset at each page break. dbzjhj and dbzjlj are running totals that take each
            // finished page's sums when a subtotal row is printed.
            double dbpagezjhj = 0.0;
            double dbzjhj = 0.0;
            double dbpagezjlj = 0.0;
            double dbzjlj = 0.0;

            double clje = 0;

            // dballclje and dbsumje are the grand totals printed in the final 合计 row. dbje, clje,
            // dbjlje and dbjlclje keep the most recent row's amounts so they can be subtracted
            // again if that row is pushed to the next page.
            double dballclje = 0;
            double dbje = 0, dbsumje = 0;
            double dbjlje = 0, dbjlclje = 0;

            #region //原合价含量清单项目字段到付款项目字段的切换
            // When bisTBfile is false, the width array is rewritten: column 3 becomes 530 and
            // columns 6 and 7 become 100. icolQdxm is a field, so the new widths also stay in
            // effect for any later use of that array.
            if (!bisTBfile)
            {
                icolQdxm[3] = 530;

                icolQdxm[6] = 100;
                icolQdxm[7] = 100;
            }

            #endregion


            try
            {
                // b1Row means the next row begins a new page. The title, the top row and the two
                // header rows are then emitted before that row; each page break sets the flag
                // again.
                bool b1Row = true;
                XmlNode xmlnd;
                XmlNodeList xndl;

                // Centred section title. It is added straight to the document, not the table, each
                // time a page header is built, so it appears above the table on every page.
                Paragraph jlbt = new Paragraph(tableNameCn[2], font1);
                jlbt.Alignment = Element.ALIGN_CENTER;

                // The bookmark below points to a FIT destination, so selecting it shows the whole
                // page.
                pdfDest = new PdfDestination(PdfDestination.FIT);
                cbpage = writer.DirectContent;
                // A 50 by 50 template reserved for the "共N页" text. It stays blank until the end of
                // the method, and then every page that stamped it shows the same final count.
                tp = cbpage.CreateTemplate(50, 50);//页数所占的表格大小
                PdfOutline root = cb.RootOutline;
                // Adds a bookmark titled with the section name under the parent outline out1.
                PdfOutline myOutline = new PdfOutline(out1, pdfDest, tableNameCn[2]);

                // The column count comes from the width array. Both the table's column count and
                // the per-row cell loops depend on it, so the width array, colNameEnQdxm and
                // colNameCnQdxm must have matching lengths.
                intCol = icolQdxm.GetLength(0);
                intFileRow = xmlndqdxm.ChildNodes.Count;
                b1Row = true;
                // Table-wide spacing and a 0.5 border. The header block sets the border to 0
                // before the first page's header is added.
                table = new Table(icolQdxm.GetLength(0));
                table.SetWidths(icolQdxm);
                table.Cellspacing = 2;
                table.Cellpadding = 2;
                table.BorderWidth = 0.5f;
                table.WidthPercentage = 100;
                xndl = xmlndqdxm.ChildNodes;

                #region //LocalName = QdBt
                // The first child's LocalName picks the layout for every row. If xmlndqdxm has no
                // children, ChildNodes[0] is null, the LocalName access throws, and the catch
                // block returns false.
                if (xmlndqdxm.ChildNodes[0].LocalName == "QdBt")
                {
                    for (int row = 0; row < intFileRow; row++)
                    {
                        // The header layout assumes nine table columns. The top row is 4 + 4 + 1
                        // cells: project name, bid section and page number. The next two rows hold
                        // six double-height column names, then a three-wide "金额(元)" cell over the
                        // last three names.
                        if (b1Row)
                        {
                            document.Add(jlbt);
                            table.Cellpadding = 2;
                            table.Cellspacing = 2;
                            table.WidthPercentage = 100;
                            table.BorderWidth = 0.0f;
                            //设计标题栏第一行
                            cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc,subFont));
                            
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 4;
                            table.AddCell(cell);

                            cell = new Cell(new Paragraph("标段："+strBdno,subFont));



                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 4;
                            table.AddCell(cell);

                            // The page number comes from intPage, which starts at 1 and goes up by
                            // one at each break. For example, the third page of this section shows
                            // 第3页.
                            cell = new Cell(new Paragraph("第" + intPage.ToString("0") + "页      ", subFont ));

                            // Stamps the shared page-count template at a fixed position on the
                            // page currently being written. It is stamped once per header build,
                            // so it appears once per page of this section.
                            cbpage.AddTemplate(tp, 777, 487);
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            table.AddCell(cell);


                            // Column names 0 to 5 span two rows, so the three amount names added
                            // next (6 to 8) sit under the "金额(元)" group cell in the second header
                            // row.
                            for (int i = 0; i < 6; i++)
                            {
                                cell = new Cell(new Paragraph(colNameCnQdxm[i],subFont));
                                cell.Rowspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);
                            }
                            cell = new Cell(new Paragraph("金额(元)",subFont));
                            cell.Colspan = 3;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);

                            for (int i = 0; i < 3; i++)
                            {
                                cell = new Cell(new Paragraph(colNameCnQdxm[6 + i],subFont));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);
                            }

                            // Clearing the flag here ensures the header is built once per page
                            // rather than once per row.
                            b1Row = false;
                        }
                        // Rows are read through xmlndqdxm.ChildNodes[row] directly, so reassigning
                        // xndl to a child list further down does not disturb this loop.
                        xmlnd = xmlndqdxm.ChildNodes[row];//Qd项目节点，可能有子节点，表示该细目下具有项目

                        #region //Qd节点
                        for (int col = 0; col < intCol; col++)
                        {
                            strTitle = colNameCnQdxm[col];
                            // For item rows, the "Xh" column is printed blank and "Zhhj" is
                            // replaced by the "Je" attribute. Every other column shows the
                            // attribute named in colNameEnQdxm, or a single space if the attribute
                            // is missing.
                            if (colNameEnQdxm[col] != "Zhhj")
                            {
                                if (colNameEnQdxm[col] != "Xh")
                                {
                                    if (xmlnd.Attributes.GetNamedItem(colNameEnQdxm[col]) != null)
                                        strText = xmlnd.Attributes.GetNamedItem(colNameEnQdxm[col]).Value;
                                    else
                                        strText = " ";
                                }
                                else
                                {
                                    strText = " ";
                                }

                            }
                            else //合价
                            {
                                #region//显示的合价为该项目的金额;
                                // The Je amount is trimmed and parsed. A blank or unparsable value
                                // counts as 0, because TryParse sets dbje to 0 when it fails.
                                if (xmlnd.Attributes.GetNamedItem("Je") != null)
                                {
                                    strText = xmlnd.Attributes.GetNamedItem("Je").Value;
                                    strText = strText.Trim();
                                    dbje = 0;
                                    if (strText != "")
                                    {
                                        double.TryParse(strText, out dbje);
                                    }
                                    // Only item rows feed dbsumje; their Je amount is not added to
                                    // the page sums, so it reaches the final 合计 row but not any
                                    // 本页小计 row.
                                    dbsumje += dbje;
                                }
                                else
                                {
                                    strText = " ";
                                    dbje = 0;
                                }
                                #endregion
                            }
                            // Columns from index 5 on are treated as numbers. A value whose
                            // magnitude is 0.0005 or less prints as a blank, so 0.0003 prints as
                            // blank. Other values are reprinted by double.ToString, so a value
                            // that converts to 12.5 shows as 12.5.
                            if (col > 4)
                            {
                                double dbzhs = StrToDouble(strText);
                                if (Math.Abs(dbzhs) > 0.0005)
                                {
                                    strText = dbzhs.ToString();
                                }
                                else strText = " ";
                            }
                            cell = new Cell(new Paragraph(strText,fontCell));
                            // Cells under the serial-number, item-code and unit titles are
                            // centred. The others are right-aligned unless their title appears in
                            // longColumeCn, in which case they are left-aligned.
                            if ("序号" == strTitle || "项目编码" == strTitle || "计量\n单位" == strTitle)
                            {
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            }
                            else
                            {
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                for (int i = 0; i < longColumeCn.GetLength(0); i++)
                                {
                                    if (longColumeCn[i] == strTitle)
                                    {
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        break;
                                    }
                                }
                            }

                            // Column 8's amount of an item row goes only into dballclje; clje
                            // keeps it so it can be taken back out if the row moves to the next
                            // page.
                            if (col == 8) //Qdsg
                            {
                                clje = StrToDouble(strText);
                                dballclje += clje;
                            }
                            // Column 2 spans two width slots, and col is advanced so column 3 is
                            // skipped. The row still fills nine slots with eight cells, and column
                            // 3's attribute is never read for item rows.
                            if (col == 2)
                            {
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                col += 1;
                            }
                            table.AddCell(cell);
                        }

                        // FitsPage tests the table so far, including the row just added, against
                        // the space left on the page, keeping 80 units in reserve. A failure
                        // starts the page-break sequence below.
                        if (!writer.FitsPage(table, 80))
                        {
                            // Removes the row that overflowed; it is added again on the next page
                            // because the row index is stepped back further down.
                            table.DeleteLastRow();
                            // Folds this page's sums into the running totals before they are
                            // printed, so the 合计 row on each page is cumulative up to and
                            // including that page.
                            dbzjhj += dbpagezjhj;
                            dbzjlj += dbpagezjlj;

                            // The subtotal label spans 7 columns, and the two amount cells that
                            // follow fill columns 7 and 8. The same layout gives the 合计 row its
                            // nine slots.
                            cell = new Cell(new Paragraph("本页小计", fontCell));
                            cell.Colspan = 7;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);

                            // strtemp is a field shared with other code, not a local. A sum whose
                            // magnitude is 0.0005 or less prints as empty.
                            if (Math.Abs(dbpagezjhj) > 0.0005)
                            { strtemp = dbpagezjhj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbpagezjlj) > 0.0005)
                            { strtemp = dbpagezjlj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);

                            cell = new Cell(new Paragraph("合计", fontCell));
                            cell.Colspan = 7;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbzjhj) > 0.0005)
                            { strtemp = dbzjhj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbzjlj) > 0.0005)
                            { strtemp = dbzjlj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                            table.AddCell(cell);
                            // Flushes the finished page's table, moves to a new page and empties
                            // the table, so the next header is built into the same Table object.
                            document.Add(table);
                            document.NewPage();
                            table.DeleteAllRows();
                            intPage++;
                            // Stepping row back means the loop's increment lands on the same node,
                            // which is then rendered under the new page's header.
                            row--;
                            dbpagezjlj = 0;
                            dbpagezjhj = 0;
                            b1Row = true;

                            // Only an item row has its Je and column 8 amounts backed out of the
                            // grand totals, because retrying that row adds them again.
                            if (xmlnd.LocalName == "QdBt")
                            {
                                dbsumje -= dbje;
                                dballclje -= clje;
                            }
                        }
                        else
                        {
                            // Child rows are rendered only after their parent item row has fit on
                            // the page. An item that was pushed to the next page draws its
                            // children on the following pass.
                            if (xmlnd.HasChildNodes)//Qd页，有子节点
                            {
                                // xndl now holds this item's children; the inner loop counts over
                                // it.
                                xndl = xmlnd.ChildNodes;
                                for (int iSunNode = 0; iSunNode < xndl.Count; iSunNode++)
                                {
                                    if (b1Row)
                                    {
                                        document.Add(jlbt);
                                        table.Cellpadding = 2;
                                        table.Cellspacing = 2;
                                        table.WidthPercentage = 100;
                                        table.BorderWidth = 0.0f;
                                        //设计标题栏第一行
                                        cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, subFont));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;
                                        cell.BorderWidth = 0f;
                                        cell.Colspan = 4;

                                        table.AddCell(cell);

                                        cell = new Cell(new Paragraph("标段：" + strBdno, subFont));

                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;
                                        cell.BorderWidth = 0f;
                                        cell.Colspan = 4;
                                        table.AddCell(cell);

                                        cell = new Cell(new Paragraph("第" + intPage.ToString("0") + "页      ", subFont));


                                        cbpage.AddTemplate(tp, 777, 487);
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;
                                        cell.BorderWidth = 0f;
                                        table.AddCell(cell);


                                        for (int i = 0; i < 6; i++)
                                        {
                                            cell = new Cell(new Paragraph(colNameCnQdxm[i],subFont));
                                            cell.Rowspan = 2;
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            table.AddCell(cell);

                                        }
                                        cell = new Cell(new Paragraph("金额(元)", subFont));
                                        cell.Colspan = 3;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                                        table.AddCell(cell);

                                        for (int i = 0; i < 3; i++)
                                        {
                                            cell = new Cell(new Paragraph(colNameCnQdxm[6 + i], subFont));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            table.AddCell(cell);
                                        }

                                        b1Row = false;
                                    }

                                    xmlnd = xndl[iSunNode]; //Qd项目的Qdjl子节点

                                    #region //Qdjl节点
                                    // Child rows use plain attribute lookup for every column, with
                                    // no Xh or Zhhj special cases, so column 3 is printed here and
                                    // not merged with column 2.
                                    for (int col = 0; col < intCol; col++)
                                    {
                                        // find out what column is this.
                                        strTitle = colNameCnQdxm[col];
                                        if (xmlnd.Attributes.GetNamedItem(colNameEnQdxm[col]) != null)
                                            strText = xmlnd.Attributes.GetNamedItem(colNameEnQdxm[col]).Value;
                                        else
                                            strText = "";
                                        // This uses the same blank-below-0.0005 numeric formatting
                                        // as item rows.
                                        if (col > 4)
                                        {
                                            double dbzhs = StrToDouble(strText);
                                            if (Math.Abs(dbzhs) > 0.0005)
                                            {
                                                strText = dbzhs.ToString();
                                            }
                                            else strText = " ";
                                        }
                                        cell = new Cell(new Paragraph(strText,fontCell));

                                        if ("序号" == strTitle || "项目编码" == strTitle || "计量\n单位" == strTitle)
                                        {
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        else
                                        {
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            for (int i = 0; i < longColumeCn.GetLength(0); i++)
                                            {
                                                if (longColumeCn[i] == strTitle)
                                                {
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    break;
                                                }
                                            }
                                        }

                                        // Child rows feed only the page sums, column 7 into
                                        // dbpagezjhj and column 8 into dbpagezjlj. They reach the
                                        // running totals through the subtotals but are not added
                                        // to dbsumje or dballclje.
                                        if (col == 7)//Qdgcl
                                        {
                                            dbjlje = StrToDouble(strText);
                                            dbpagezjhj += dbjlje;
                                        }
                                        else if (col == 8)//Qdsg
                                        {
                                            dbjlclje = StrToDouble(strText);
                                            dbpagezjlj += dbjlclje;
                                        }

                                        table.AddCell(cell);
                                    }

                                    // When a child row overflows, it is removed and its amounts
                                    // are taken off the page sums before they are folded into the
                                    // running totals. For example, a page sum of 1000 that
                                    // includes a 200 row prints 800 as the subtotal, and the 200
                                    // is added again on the next page.
                                    if (!writer.FitsPage(table, 80))
                                    {
                                        table.DeleteLastRow();
                                        dbpagezjhj -= dbjlje;
                                        dbpagezjlj -= dbjlclje;
                                        dbzjhj += dbpagezjhj;
                                        dbzjlj += dbpagezjlj;

                                        cell = new Cell(new Paragraph("本页小计", fontCell));
                                        cell.Colspan = 7;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        if (Math.Abs(dbpagezjhj) > 0.0005)
                                        { strtemp = dbpagezjhj.ToString(); }
                                        else strtemp = "";
                                        cell = new Cell(new Paragraph(strtemp, fontCell));
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                        if (Math.Abs(dbpagezjlj) > 0.0005)
                                        { strtemp = dbpagezjlj.ToString(); }
                                        else strtemp = "";
                                        cell = new Cell(new Paragraph(strtemp, fontCell));
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        cell = new Cell(new Paragraph("合计", fontCell));
                                        cell.Colspan = 7;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                        if (Math.Abs(dbzjhj) > 0.0005)
                                        { strtemp = dbzjhj.ToString(); }
                                        else strtemp = "";
                                        cell = new Cell(new Paragraph(strtemp, fontCell));
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                        if (Math.Abs(dbzjlj) > 0.0005)
                                        { strtemp = dbzjlj.ToString(); }
                                        else strtemp = "";
                                        cell = new Cell(new Paragraph(strtemp, fontCell));
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                                        table.AddCell(cell);
                                        document.Add(table);
                                        document.NewPage();
                                        table.DeleteAllRows();
                                        intPage++;
                                        // Stepping iSunNode back retries the same child on the new
                                        // page. Its parent row is not repeated there.
                                        iSunNode--;
                                        dbpagezjlj = 0;
                                        dbpagezjhj = 0;
                                        b1Row = true;
                                    }
                                    #endregion
                                }
                            }
                        }
                        #endregion
                    }
                }
                    #endregion
                #region //LocalName = Qdmx
                else if (xmlndqdxm.ChildNodes[0].LocalName == "Qdmx")
                {
                    // In the flat layout, each Qdmx child is one table row with all columns read
                    // from its attributes.
                    xndl = xmlndqdxm.ChildNodes;
                    for (int i = 0; i < xndl.Count; i++)
                    {
                        if (b1Row)
                        {
                            document.Add(jlbt);
                            table.Cellpadding = 2;
                            table.Cellspacing = 2;
                            table.WidthPercentage = 100;
                            table.BorderWidth = 0f;
                            //设计标题栏第一行
                            cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc,
                               subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 4;
                            table.AddCell(cell);

                            cell = new Cell(new Paragraph("标段：" + strBdno,subFont));

                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 4;
                            table.AddCell(cell);

                            cell = new Cell(new Paragraph("第" + intPage.ToString("0") + "页      ",subFont ));

                            cbpage.AddTemplate(tp, 777, 487);
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            table.AddCell(cell);


                            for (int j = 0; j < 6; j++)
                            {
                                cell = new Cell(new Paragraph(colNameCnQdxm[j],subFont));
                                cell.Rowspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);
                            }
                            cell = new Cell(new Paragraph("金额(元)",subFont));
                            cell.Colspan = 3;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                            table.AddCell(cell);

                            for (int j = 0; j < 3; j++)
                            {
                                cell = new Cell(new Paragraph(colNameCnQdxm[6 + j],subFont));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);
                            }

                            b1Row = false;
                        }

                        // dbje and clje take column 7 and 8 amounts of the current row. They feed
                        // both the page sums and the grand totals, so a retry has to undo both.
                        xmlnd = xndl[i];//Qdmx节点

                        for (int j = 0; j < intCol; j++)
                        {
                            strTitle = colNameCnQdxm[j];

                            if (xmlnd.Attributes.GetNamedItem(colNameEnQdxm[j]) != null)
                                strText = xmlnd.Attributes.GetNamedItem(colNameEnQdxm[j]).Value;
                            else
                                strText = "";

                            if (j > 4)
                            {
                                double dbzhs = StrToDouble(strText);
                                if (Math.Abs(dbzhs) > 0.0005)
                                {
                                    strText = dbzhs.ToString();
                                }
                                else strText = " ";
                            }
                            cell = new Cell(new Paragraph(strText,fontCell));

                            if ("序号" == strTitle || "项目编码" == strTitle || "计量\n单位" == strTitle)
                            {
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            }
                            else
                            {
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                for (int k = 0; k < longColumeCn.GetLength(0); k++)
                                {
                                    if (longColumeCn[k] == strTitle)
                                    {
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        break;
                                    }
                                }
                            }

                            // Column 7's amount goes into both dbpagezjhj and dbsumje, and column
                            // 8's amount into both dbpagezjlj and dballclje.
                            if (j == 7)//Qdgcl
                            {
                                dbje = StrToDouble(strText);
                                dbpagezjhj += dbje; dbsumje += dbje;
                            }
                            else if (j == 8)//Qdsg
                            {
                                clje = StrToDouble(strText);
                                dbpagezjlj += clje;
                                dballclje += clje;
                            }

                            table.AddCell(cell);
                        }

                        // On overflow, the removed row's column 7 and 8 amounts are subtracted
                        // from all four sums before the page is closed. Retrying the row adds them
                        // back exactly once.
                        if (!writer.FitsPage(table, 80))
                        {
                            table.DeleteLastRow();
                            dbpagezjhj -= dbje; dbpagezjlj -= clje;
                            dbsumje -= dbje;
                            dballclje -= clje;
                            dbzjhj += dbpagezjhj;
                            dbzjlj += dbpagezjlj;

                            cell = new Cell(new Paragraph("本页小计", fontCell));
                            cell.Colspan = 7;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);

                            if (Math.Abs(dbpagezjhj) > 0.0005)
                            { strtemp = dbpagezjhj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbpagezjlj) > 0.0005)
                            { strtemp = dbpagezjlj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);

                            cell = new Cell(new Paragraph("合计", fontCell));
                            cell.Colspan = 7;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbzjhj) > 0.0005)
                            { strtemp = dbzjhj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table.AddCell(cell);
                            if (Math.Abs(dbzjlj) > 0.0005)
                            { strtemp = dbzjlj.ToString(); }
                            else strtemp = "";
                            cell = new Cell(new Paragraph(strtemp, fontCell));
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                            table.AddCell(cell);
                            document.Add(table);
                            document.NewPage();
                            table.DeleteAllRows();
                            intPage++;
                            // Decrementing i makes the same Qdmx node the first row of the new
                            // page.
                            i--;
                            dbpagezjlj = 0;
                            dbpagezjhj = 0;
                            b1Row = true;
                        }
                    }
                }
                #endregion

                #region//本专业的合计

                // Closes the last page with its own 本页小计 from the page sums that remain after the
                // final break.
                cell = new Cell(new Paragraph("本页小计", fontCell));
                cell.Colspan = 7;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);
                if (Math.Abs(dbpagezjhj) > 0.0005)
                { strtemp = dbpagezjhj.ToString(); }
                else strtemp = "";
                cell = new Cell(new Paragraph(strtemp, fontCell));
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);
                if (Math.Abs(dbpagezjlj) > 0.0005)
                { strtemp = dbpagezjlj.ToString(); }
                else strtemp = "";
                cell = new Cell(new Paragraph(strtemp, fontCell));
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);

                // The 合计 row prints dbsumje and dballclje, not the running totals dbzjhj and
                // dbzjlj. Its two amount cells show empty or a space when the magnitude is at most
                // 0.0001 or 0.0005 respectively.
                strText = "合计";
                cell = new Cell(new Paragraph(strText, fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Colspan = 7;
                table.AddCell(cell);
                if (Math.Abs(dbsumje) > 0.0001)
                { strText = dbsumje.ToString(); }
                else strText = "";
                cell = new Cell(new Paragraph(strText, fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);

                if (Math.Abs(dballclje) > 0.0005)
                { strText = dballclje.ToString(); }
                else strText = " ";
                cell = new Cell(new Paragraph(strText, fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);

                // Adding the table flushes the rows that remain; after that, writer.PageNumber
                // refers to this section's last page.
                document.Add(table);
                // Fills the shared template with bfSun at size 10. Every page that stamped it now
                // shows the same total.
                tp.BeginText();
                tp.SetFontAndSize(bfSun, 10);
                // The page count is the current page number minus ipagecount. For example, if
                // ipagecount is 3 and the writer is on page 7, the text reads 共4页.
                tp.ShowText("共" +
                   (writer.PageNumber - ipagecount).ToString("0") + "页");
                tp.EndText();
                // Storing the current page number here makes the next section's count start after
                // this section.
                ipagecount = writer.PageNumber;
                #endregion
                return true;
            }
            catch (Exception es)
            {
                // Any failure, including an empty child list or a missing field, is shown as a
                // message and reported by returning false. Content added to the document before
                // the failure is not removed.
                MessageBox.Show(es.Message);
                return false;
            }
        }
    }
}
