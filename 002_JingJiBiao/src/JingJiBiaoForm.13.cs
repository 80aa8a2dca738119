/*
 * Renders one measures item into the form's PDF as a 14-column iTextSharp table, or, when bend is
 * set, writes the page total of the section into a shared template instead. The item's own
 * attributes head and close the table. Its Csxdezj child yields one breakdown row per grandchild,
 * followed by the item's cost totals. Its Csxrcjhl child lists resources whose flags choose which
 * amount columns they fill, and those amounts feed an other-materials row and a material subtotal.
 * Rows are checked against the page as they are added; each break flushes the table, starts a
 * page, advances the form's icsmx counter and rebuilds the page header.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxCELL50Lib;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Security.Cryptography;
using System.IO;
using System.Net.Sockets;
using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when the item or the page total was written, and false when an exception is
        /// raised inside the try block. pTemp is the template stamped onto every page header built
        /// here; text is written into it only on the bend call. bfirst adds a bookmark for the
        /// section before this item. xmlndqdmx is the item node: its attributes (Xh, Qdbm, Mc, Dw,
        /// Sl and the cost totals) head and close the table, and its children supply the detail
        /// rows. The method relies on form state: writer, document, out1, icolCsmx, strcolQdmx,
        /// dicRcj, the header strings, and the counters icsmx and ipagecount.
        /// </summary>
        private bool WriteCsxmFxToPdf(PdfTemplate pTemp, XmlNode xmlndqdmx, bool bfirst, bool bend)
        {
            int i, j2, icount;
            // Heading text ("measures item list comprehensive unit price analysis table"). It is
            // used as the centred title above each page's table and as the bookmark label when
            // bfirst is set.
            string strcsmx = "措施项目清单综合单价分析表";
            // Local names of the two child groups of the item node. Index 0 selects the per-row
            // breakdown branch and index 1 the resource list branch. A child with any other name
            // produces no output.
            string[] csmxstr = new string[] { "Csxdezj", "Csxrcjhl" };
            // Attributes read from each resource row, in this order; csmxxxstrz holds their values
            // at the same indices. Index 0 is the key looked up in dicRcj, index 1 is the value
            // printed after the unit, and index 2 is the amount added to jxf or lr. Indices 3 to 5
            // are the three flags compared with the string "true".
            string[] csmxxxstr = new string[] { "RcjId", "Rcjhl", "Rcjhj", "Zgjbz", "Zcbz", "Zyclbz" };
            // Buffer reused for every resource row. Each slot is overwritten, with "" when the
            // attribute is missing, before any slot is read, so no value carries over from the
            // previous row.
            string[] csmxxxstrz = new string[] { "", "", "", "", "", "" };

            // The Windows directory is taken as the parent of the System folder, and the fonts are
            // loaded from its Fonts subfolder. These font calls run before the try block, so a
            // missing font file raises its exception to the caller instead of producing a false
            // result.
            string strwindir = Environment.GetFolderPath(Environment.SpecialFolder.System);
            strwindir = Directory.GetParent(strwindir).ToString();
            // IDENTITY_H writes text as glyph ids, which lets these fonts render the Chinese
            // labels. The false argument leaves the font out of the PDF instead of embedding it.
            BaseFont bf = BaseFont.CreateFont(strwindir + "\\Fonts\\SimHei.TTF", BaseFont.IDENTITY_H, false);
            // The ",0" suffix selects the first face inside the SimSun collection file. bf2 sets
            // the title font and the font of the page-total text written on the bend call.
            BaseFont bf2 = BaseFont.CreateFont(strwindir + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);

            // The title is 20-point SimSun. Both body fonts are 10-point from the same face, so
            // fontStandard (header cells) and fontBigStandard (data cells) differ only in name and
            // can be changed independently.
            iTextSharp.text.Font font = new iTextSharp.text.Font(bf2, 20);
            BaseFont bf3 = BaseFont.CreateFont(strwindir + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font fontStandard = new iTextSharp.text.Font(bf3, 10);
            iTextSharp.text.Font fontBigStandard = new iTextSharp.text.Font(bf3, 10);

            // Result flag: set to true after the work completes and to false only in the catch.
            bool breturn = true;
            // When true, the next breakdown row must first rebuild the page header. It starts
            // true, so the first row writes the header, and each page break in the breakdown loop
            // sets it again. It is a method-level flag and is not reset for each child group.
            bool bClear = true;
            // Shared scratch text for cell contents. Every cell that uses it assigns it first,
            // including the "" cases.
            string nodevalue = "";
            string slvalue = "";
            // When Sl is present and non-empty, slvalueshu holds the item quantity. The breakdown
            // branch sets clf to the item's Clf and rgf to its Zcf. jxf sums the amounts of
            // resource rows flagged at index 3, and lr sums those flagged at index 4 or 5. All
            // start at 0, so without a breakdown group, clf and rgf enter the closing rows as 0.
            double slvalueshu, nodeshu, clf, rgf, jxf, lr;
            Cell cell;

            slvalueshu = 0;
            nodeshu = 0;
            clf = 0;
            rgf = 0;
            jxf = 0;
            lr = 0;
            // All table building and page-total writing sits in one try block, so any exception
            // during this item ends the call with false. Anything already passed to document.Add
            // before the exception stays in the document.
            try
            {

                // bend selects between the two jobs. False lays out one item's table; true only
                // writes the page total for the section so far.
                if (bend == false)
                {
                    // Fourteen columns. Every row below is built so that its colspans, plus the
                    // cells blocked by rowspans from the row above, add up to exactly 14. Widths
                    // come from icolCsmx, which must hold 14 entries to match.
                    Table table = new Table(14);
                    table.Cellpadding = 2;
                    table.Cellspacing = 2;
                    table.BorderWidth = 0.5f;
                    table.SetWidths(icolCsmx);
                    table.WidthPercentage = 100;

                    // The same paragraph object is added to the document at the top of every page
                    // of this item.
                    Paragraph title1 = new Paragraph(strcsmx, font);
                    title1.Alignment = Element.ALIGN_CENTER;
                    // This local cb is the writer's direct content for the current page. The
                    // page-total template is drawn onto it at absolute coordinates each time a
                    // page header is built.
                    PdfContentByte cb = writer.DirectContent;

                    // On the first item of the section, a bookmark titled with strcsmx is added
                    // under out1. It points at the current page with FIT zoom.
                    if (bfirst == true)
                    {
                        PdfDestination pd1 = new PdfDestination(PdfDestination.FIT);
                        PdfOutline cnt = this.cb.RootOutline;

                        new PdfOutline(out1, pd1, strcsmx);
                    }

                    icount = icolCsmx.GetLength(0);
                    int itemp = xmlndqdmx.ChildNodes.Count;
                    // Only children that have children of their own are considered, and only the
                    // two names in csmxstr are handled. Both branches append to the same table, so
                    // a resource list that follows a breakdown continues directly below the
                    // breakdown's closing rows.
                    foreach (XmlNode xmlndtemp in xmlndqdmx.ChildNodes)
                    {

                        if (xmlndtemp.HasChildNodes == true)
                        {
                            if (xmlndtemp.LocalName == csmxstr[0])
                            {
                                // These totals are read from the item node xmlndqdmx, not from the
                                // group. strde is overwritten in place: indices 0 to 4 end up
                                // holding Rgf, Clf, Jxf, Glf and Lr, index 5 Zgr, index 6 Zcf and
                                // index 7 Zhdj, with "" wherever the attribute is missing.
                                string[] strde = new string[8] { "Rgf", "Clf", "Jxf", "Glf", "Lr", "Zgr", "Zcf", "Zhdj" };
                                for (j2 = 0; j2 < strde.GetLength(0); j2++)
                                {
                                    if (xmlndqdmx.Attributes.GetNamedItem(strde[j2]) != null)
                                    {
                                        strde[j2] = xmlndqdmx.Attributes.GetNamedItem(strde[j2]).Value;
                                    }
                                    else
                                    {
                                        strde[j2] = "";
                                    }
                                }

                                // The item quantity is kept as text in slvalue for the ratio step
                                // below. A missing Sl is replaced by "0". A present but empty Sl
                                // stays "" and slvalueshu is left at 0.
                                if (xmlndqdmx.Attributes.GetNamedItem("Sl") != null)
                                {
                                    slvalue = xmlndqdmx.Attributes.GetNamedItem("Sl").Value;
                                    if (slvalue != "")
                                    {
                                        slvalueshu = StrToDouble(slvalue);
                                    }
                                }
                                else
                                {
                                    slvalue = "0";
                                }

                                // Attributes shown for each breakdown row. The first four are
                                // shown as read, except that Sl is replaced by a ratio; the last
                                // five also feed dbldemx. With the five composed cells added
                                // later, they make up the 14 cells of one row.
                                string[] strdemx = { "Debm", "Mc", "Dw", "Sl", "Rgf", "Clf", "Jxf", "Glf", "Lr" };
                                // dbldemx[0] receives the row's quantity ratio, and dbldemx[1] to
                                // dbldemx[5] receive the unit costs Rgf, Clf, Jxf, Glf and Lr.
                                // Composed cell k is therefore dbldemx[0] * dbldemx[k].
                                double[] dbldemx = new double[6];

                                // An index loop is used so that a row overflowing the page can be
                                // retried. The page-break block decrements i, and the same
                                // grandchild is laid out again on the new page.
                                for (i = 0; i < xmlndtemp.ChildNodes.Count; i++)
                                {
                                    // Builds the page header for the breakdown. The title
                                    // paragraph goes straight to the document. The rest goes into
                                    // the table: a borderless row with project name (5 columns),
                                    // bid section (6) and page number (3), then the item's
                                    // identifier row, a full-width caption and a two-row column
                                    // header. Because these rows live in the table, they land on
                                    // the page the table is flushed to.
                                    if (bClear == true)
                                    {
                                        document.Add(title1);
                                        table.BorderWidth = 0;
                                        // Project line: the "project name" label followed by
                                        // strXmmc, a hyphen, then strDwbh and strDwmc joined with
                                        // no separator.
                                        string[] strcommon = new string[] { "工程名称：", strXmmc, "-", strDwbh, strDwmc };
                                    
                                        cell = new Cell(new Paragraph(String.Concat(strcommon), fontStandard));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;

                                        cell.BorderWidth = 0;
                                        cell.Colspan = 5;
                                        table.AddCell(cell);


                                        cell = new Cell(new Paragraph("标段：" + strBdno, fontStandard));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;

                                        cell.BorderWidth = 0;
                                        cell.Colspan = 6;
                                        table.AddCell(cell);


                                        // Shows the form counter icsmx as "page N". The total page
                                        // count is not part of this text; it comes from pTemp,
                                        // which is drawn next.
                                        cell = new Cell(new Paragraph("第" + icsmx.ToString() + "页      ", fontStandard));

                                        // pTemp is drawn at the fixed coordinates (777, 486) on
                                        // the current page, not relative to the cell, so changing
                                        // the header layout or page size means moving these
                                        // numbers too. The template's text is written only on the
                                        // bend call. Template content is output when the document
                                        // is finished, so every page that carries it shows the
                                        // same final total.
                                        cb.AddTemplate(pTemp, 777, 486);
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_TOP;

                                        cell.BorderWidth = 0;
                                        cell.Colspan = 3;
                                        table.AddCell(cell);


                                        // Item identifier row: label 2 + Xh 2 + label 2 + Mc 4 +
                                        // label 2 + Dw 2 = 14 columns. Values missing from the
                                        // item node print as empty cells.
                                        cell = new Cell(new Paragraph(strcolQdmx[0], fontStandard));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        // This first header shows the item's Xh attribute. The
                                        // headers rebuilt by the later page-break blocks show Qdbm
                                        // in the same position.
                                        if (xmlndqdmx.Attributes.GetNamedItem("Xh") != null)
                                        {
                                            nodevalue = xmlndqdmx.Attributes.GetNamedItem("Xh").Value;

                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }
                                        cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);


                                        cell = new Cell(new Paragraph(strcolQdmx[1], fontStandard));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
                                        {
                                            nodevalue = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;

                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }
                                        cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                        cell.Colspan = 4;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        cell = new Cell(new Paragraph(strcolQdmx[2], fontStandard));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
                                        {
                                            nodevalue = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }
                                        cell = new Cell(new Paragraph(nodevalue, fontStandard));

                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);


                                        // Full-width caption ("breakdown of measures cost")
                                        // spanning all 14 columns.
                                        cell = new Cell(new Paragraph("措施费用组成明细", fontStandard));
                                        cell.Colspan = 14;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        // strcolQdmx[4] to strcolQdmx[7] each span two rows,
                                        // leaving only 10 free columns in the next row. In this
                                        // row, these four plus the two five-column group captions
                                        // fill all 14 columns.
                                        for (j2 = 0; j2 < 4; j2++)
                                        {
                                            cell = new Cell(new Paragraph(strcolQdmx[4 + j2], fontStandard));
                                            cell.Rowspan = 2;
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            table.AddCell(cell);
                                        }

                                        // Group captions strcolQdmx[8] and strcolQdmx[14], five
                                        // columns each, sitting above the column titles of the
                                        // next row.
                                        cell = new Cell(new Paragraph(strcolQdmx[8], fontStandard));
                                        cell.Colspan = 5;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        cell = new Cell(new Paragraph(strcolQdmx[14], fontStandard));
                                        cell.Colspan = 5;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);

                                        // Column titles under the two groups. j2 runs from 0 to
                                        // 10, but 5 is bumped to 6, so indices 9 to 13 and 15 to
                                        // 19 are used. Index 14, the second group caption above,
                                        // is not repeated, giving 10 cells for the 10 free
                                        // columns.
                                        for (j2 = 0; j2 < 11; j2++)
                                        {
                                            if (j2 == 5)
                                            {
                                                j2++;
                                            }

                                            cell = new Cell(new Paragraph(strcolQdmx[9 + j2], fontStandard));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            table.AddCell(cell);
                                        }

                                        // The header is complete; the flag stays false until a
                                        // page break asks for a new header.
                                        bClear = false;
                                    }
                                    XmlNode xmlnde = xmlndtemp.ChildNodes[i];
                                    // ij counts the filled entries, but only the Sl step uses it
                                    // as an index, so the ratio always lands in dbldemx[0]. The
                                    // cost entries are indexed by icol - 3 instead.
                                    int ij = 0;
                                    // Reset for each row. A row with no usable ratio (Sl missing,
                                    // or item quantity within 0.0005 of zero) then multiplies by 0
                                    // instead of reusing the previous row's ratio.
                                    dbldemx[0] = 0;
                                    for (int icol = 0; icol < strdemx.GetLength(0); icol++)
                                    {

                                        double dbltemp1 = 0;
                                        double dblslvalue = 0;
                                        if (xmlnde.Attributes.GetNamedItem(strdemx[icol]) != null)
                                        {
                                            nodevalue = xmlnde.Attributes.GetNamedItem(strdemx[icol]).Value;
                                            // The Sl cell shows the row quantity divided by the
                                            // item quantity, not the raw value. With item Sl 4 and
                                            // row Sl 1, the cell reads 0.25 and dbldemx[0] becomes
                                            // 0.25. If the item quantity is within 0.0005 of zero,
                                            // the division is skipped and the cell is blank.
                                            if (strdemx[icol] == "Sl")
                                            {

                                                dbltemp1 = StrToDouble(nodevalue);
                                                dblslvalue = StrToDouble(slvalue);
                                                if (Math.Abs(dblslvalue) > 0.0005)
                                                {
                                                    nodeshu = dbltemp1 / dblslvalue;

                                                    nodevalue = nodeshu.ToString();
                                                    // A ratio with more than six decimals is cut to six
                                                    // by formatting and re-parsing, so 1/3 prints as
                                                    // "0.333333". The shortened value, not the exact
                                                    // quotient, is the one that multiplies the costs.
                                                    if (nodevalue.IndexOf('.') > 0 && (nodevalue.Substring(nodevalue.IndexOf('.') + 1).Length > 6))
                                                    {
                                                        nodevalue = String.Format("{0:f6}", nodeshu);
                                                        nodeshu = StrToDouble(nodevalue);
                                                        nodevalue = nodeshu.ToString();
                                                    }
                                                    nodeshu = StrToDouble(nodevalue);
                                                    dbldemx[ij] = nodeshu;
                                                    ij++;
                                                }
                                                else
                                                {
                                                    nodevalue = "";
                                                }

                                            }
                                            // Columns from Sl onward are numeric. A value within
                                            // 0.0005 of zero prints blank; any other value is
                                            // re-printed through StrToDouble and ToString, so text
                                            // such as "12.50" appears as "12.5".
                                            if (icol > 2)
                                            {
                                                if (nodevalue != "")
                                                {
                                                    nodeshu = StrToDouble(nodevalue);
                                                    if (Math.Abs(nodeshu) > 0.0005)
                                                    {
                                                        nodevalue = nodeshu.ToString();
                                                    }
                                                    else
                                                    {
                                                        nodevalue = "";
                                                    }
                                                }


                                            }
                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }
                                        // Rgf to Lr (icol 4 to 8) are stored in dbldemx[1] to
                                        // dbldemx[5]. The text parsed is the display text after
                                        // the blanking step above.
                                        if (icol > 3)
                                        {
                                            dbldemx[icol - 3] = StrToDouble(nodevalue);
                                            ij++;
                                        }

                                        cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                        // Code (icol 0) and unit (icol 2) are centred, the name
                                        // (icol 1) is left-aligned, and every numeric column is
                                        // right-aligned.
                                        if (icol == 0 || icol == 2)
                                        {
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        else if (icol == 1)
                                        {
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        else
                                        {
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        table.AddCell(cell);
                                    }

                                    // Five composed cells, each the ratio times one unit cost.
                                    // With ratio 0.25 and Rgf 13, the first cell is 3.25; with Rgf
                                    // 10 it is 2.5.
                                    for (j2 = 0; j2 < 5; j2++)
                                    {
                                        nodeshu = dbldemx[0] * dbldemx[j2 + 1];
                                        nodevalue = nodeshu.ToString();
                                        // The substring taken from the dot includes the dot, so
                                        // any result with more than one decimal digit is formatted
                                        // to two decimals. 3.25 (".25") stays "3.25", 2.5 (".5")
                                        // is left as it is, and 3.14159 becomes "3.14". A result
                                        // within 0.0005 of zero prints blank.
                                        if (nodevalue.IndexOf('.') > 0 && nodevalue.Substring(nodevalue.IndexOf('.')).Length > 2)
                                        {
                                            nodevalue = String.Format("{0:f2}", nodeshu);


                                        }
                                        nodeshu = StrToDouble(nodevalue);
                                        if (Math.Abs(nodeshu) > 0.0005)
                                        {
                                            nodevalue = nodeshu.ToString();
                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }

                                        cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                    }
                                    // FitsPage checks whether the table so far still fits the
                                    // current page, using a 60-point allowance. If it does not,
                                    // the row just added is removed and the rest is flushed. A new
                                    // page then starts with an empty table and the next page
                                    // number, and bClear plus the decrement of i make the loop
                                    // rebuild the header and retry the same row there.
                                    if (writer.FitsPage(table, 60) == false)
                                    {
                                        table.DeleteLastRow();

                                        document.Add(table);

                                        document.NewPage();
                                        table.DeleteAllRows();
                                        icsmx = icsmx + 1;
                                        // The loop's i++ cancels this decrement, so the next pass
                                        // handles the same grandchild again.
                                        i = i - 1;
                                        bClear = true;
                                    }

                                }
                                // Closing rows of the breakdown begin here: label strcolQdmx[20]
                                // (2 columns), label strcolQdmx[21] (7 columns), then the item's
                                // Rgf, Clf, Jxf, Glf and Lr totals in one column each, making 14.
                                nodevalue = strcolQdmx[20];
                                cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);


                                nodevalue = strcolQdmx[21];
                                cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                cell.Colspan = 7;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                for (int itr = 0; itr < 5; itr++)
                                {
                                    // These totals are taken from the item node, not summed from
                                    // the rows above. Each prints blank when missing or within
                                    // 0.0005 of zero.
                                    nodevalue = strde[itr];
                                    if (nodevalue != "")
                                    {
                                        nodeshu = StrToDouble(nodevalue);
                                        if (Math.Abs(nodeshu) > 0.0005)
                                        {
                                            nodevalue = nodeshu.ToString();
                                        }
                                        else
                                        {
                                            nodevalue = "";
                                        }
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);
                                }
                                // clf takes the item's Clf (strde[1]) and rgf its Zcf (strde[6]).
                                // Both are used only by the other-materials and subtotal rows of
                                // the resource branch.
                                clf = StrToDouble(strde[1]);
                                rgf = StrToDouble(strde[6]);
                                // strtemp is a form-level string, not a local; here it serves as
                                // scratch text for the cells.
                                strtemp = strde[5];
                                if (strtemp != "")
                                {
                                    nodeshu = StrToDouble(strtemp);
                                    if (Math.Abs(nodeshu) > 0.0005)
                                    {
                                        strtemp = nodeshu.ToString();
                                    }
                                    else
                                    {
                                        strtemp = "";
                                    }
                                }
                                // Zgr (strde[5]) in 2 columns, caption strcolQdmx[22] in 7, then
                                // Zcf (strde[6]) in 5: 14 columns.
                                cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);


                                cell = new Cell(new Paragraph(strcolQdmx[22], fontBigStandard));
                                cell.Colspan = 7;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                strtemp = strde[6];
                                if (strtemp != "")
                                {
                                    nodeshu = StrToDouble(strtemp);
                                    if (Math.Abs(nodeshu) > 0.0005)
                                    {
                                        strtemp = nodeshu.ToString();
                                    }
                                    else
                                    {
                                        strtemp = "";
                                    }
                                }
                                cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                cell.Colspan = 5;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);


                                // Caption strcolQdmx[23] in 9 columns and Zhdj (strde[7]) in 5,
                                // completing the last closing row.
                                cell = new Cell(new Paragraph(strcolQdmx[23], fontBigStandard));
                                cell.Colspan = 9;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                strtemp = strde[7];
                                if (strtemp != "")
                                {
                                    nodeshu = StrToDouble(strtemp);
                                    if (Math.Abs(nodeshu) > 0.0005)
                                    {
                                        strtemp = nodeshu.ToString();
                                    }
                                    else
                                    {
                                        strtemp = "";
                                    }
                                }
                                cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                cell.Colspan = 5;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);
                                // If the closing rows overflow, only the last row (the Zhdj row)
                                // is removed before flushing. The new page then gets the title,
                                // page header, Qdbm/Mc/Dw row, caption and two-row column header.
                                // After that, the Zgr/Zcf and Zhdj rows are written again.
                                if (writer.FitsPage(table, 60) == false)
                                {
                                    table.DeleteLastRow();

                                    document.Add(table);

                                    document.NewPage();
                                    table.DeleteAllRows();
                                    icsmx = icsmx + 1;

                                    document.Add(title1);
                                    table.BorderWidth = 0;
                                    string[] strcommon = new string[] { "工程名称：", strXmmc, "-", strDwbh, strDwmc };

                                    cell = new Cell(new Paragraph(String.Concat(strcommon), fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 5;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("标段：" + strBdno, fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 6;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("第" + icsmx.ToString() + "页      ", fontStandard));
                                    cb.AddTemplate(pTemp, 777, 486);

                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 3;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[0], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    // The item identifier on pages created by a break shows Qdbm,
                                    // not Xh.
                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[1], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 4;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[2], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }

                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    // On pages created by this break, the full-width caption comes
                                    // from strcolQdmx[3], not from a literal.
                                    cell = new Cell(new Paragraph(strcolQdmx[3], fontStandard));
                                    cell.Colspan = 14;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    // The same four two-row titles as on the first page, written
                                    // out one by one instead of in a loop.
                                    cell = new Cell(new Paragraph(strcolQdmx[4], fontStandard));
                                    cell.Rowspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[5], fontStandard));
                                    cell.Rowspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[6], fontStandard));
                                    cell.Rowspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[7], fontStandard));
                                    cell.Rowspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[8], fontStandard));
                                    cell.Colspan = 5;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[14], fontStandard));
                                    cell.Colspan = 5;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    // Same skip of index 14 as on the first page: titles 9 to 13
                                    // and 15 to 19 fill the 10 free columns.
                                    for (j2 = 0; j2 < 11; j2++)
                                    {
                                        if (j2 == 5)
                                        {
                                            j2++;
                                        }
                                        cell = new Cell(new Paragraph(strcolQdmx[9 + j2], fontStandard));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                    }



                                    // Rewrites the Zgr/Zcf row and the Zhdj row from strde. The
                                    // row with strcolQdmx[20] and strcolQdmx[21] and the five item
                                    // totals is not repeated.
                                    strtemp = strde[5];
                                    if (strtemp != "")
                                    {
                                        nodeshu = StrToDouble(strtemp);
                                        if (Math.Abs(nodeshu) > 0.0005)
                                        {
                                            strtemp = nodeshu.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                    }
                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[22], fontBigStandard));
                                    cell.Colspan = 7;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    strtemp = strde[6];
                                    if (strtemp != "")
                                    {
                                        nodeshu = StrToDouble(strtemp);
                                        if (Math.Abs(nodeshu) > 0.0005)
                                        {
                                            strtemp = nodeshu.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                    }
                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                    cell.Colspan = 5;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[23], fontBigStandard));
                                    cell.Colspan = 9;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    strtemp = strde[7];
                                    if (strtemp != "")
                                    {
                                        nodeshu = StrToDouble(strtemp);
                                        if (Math.Abs(nodeshu) > 0.0005)
                                        {
                                            strtemp = nodeshu.ToString();
                                        }
                                        else
                                        {
                                            strtemp = "";
                                        }
                                    }
                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                    cell.Colspan = 5;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                }



                            }
                            else if (xmlndtemp.LocalName == csmxstr[1])
                            {
                                // Flags for the resource loop. bRcjClear asks for the column
                                // header row, bcsmxClear also asks for the title and page header,
                                // and bcsmxQdmx also asks for the item identifier row. With these
                                // starting values, the first row adds only the column header,
                                // continuing the table below whatever it already holds. A page
                                // break sets all three.
                                bool bRcjClear = true;
                                bool bcsmxClear = false;
                                bool bcsmxQdmx = false;

                                // An index loop, for the same retry reason as the breakdown loop:
                                // a page break decrements i.
                                for (i = 0; i < xmlndtemp.ChildNodes.Count; i++)
                                {
                                    if (bRcjClear == true)
                                    {
                                        if (bcsmxClear == true)
                                        {
                                            // The page header matches the breakdown branch,
                                            // including the pTemp placement at the same
                                            // coordinates.
                                            document.Add(title1);
                                            table.BorderWidth = 0;
                                            string[] strcommon = new string[] { "工程名称：", strXmmc, "-", strDwbh, strDwmc };

                                            cell = new Cell(new Paragraph(String.Concat(strcommon), fontStandard));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;

                                            cell.BorderWidth = 0;
                                            cell.Colspan = 5;
                                            table.AddCell(cell);


                                            cell = new Cell(new Paragraph("标段：" + strBdno, fontStandard));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;

                                            cell.BorderWidth = 0;
                                            cell.Colspan = 6;
                                            table.AddCell(cell);


                                            cell = new Cell(new Paragraph("第" + icsmx.ToString() + "页      ", fontStandard));
                                            cb.AddTemplate(pTemp, 777, 486);
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;

                                            cell.BorderWidth = 0;
                                            cell.Colspan = 3;
                                            table.AddCell(cell);

                                            // The item identifier row (Qdbm, Mc, Dw) is added only
                                            // after a page break inside this loop.
                                            if (bcsmxQdmx == true)
                                            {
                                                cell = new Cell(new Paragraph(strcolQdmx[0], fontStandard));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null)
                                                {
                                                    nodevalue = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value;

                                                }
                                                else
                                                {
                                                    nodevalue = "";
                                                }
                                                cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);


                                                cell = new Cell(new Paragraph(strcolQdmx[1], fontStandard));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
                                                {
                                                    nodevalue = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;

                                                }
                                                else
                                                {
                                                    nodevalue = "";
                                                }
                                                cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                                cell.Colspan = 4;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                cell = new Cell(new Paragraph(strcolQdmx[2], fontStandard));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
                                                {
                                                    nodevalue = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
                                                }
                                                else
                                                {
                                                    nodevalue = "";
                                                }
                                                cell = new Cell(new Paragraph(nodevalue, fontStandard));

                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                bcsmxQdmx = false;
                                            }
                                        }

                                        // Column header for resource rows: strcolQdmx[25] in 6
                                        // columns, [26] in 1, [27] in 2, [28] to [30] in 1 each,
                                        // and [31] in 2, making 14. Data rows below use the same
                                        // split.
                                        cell = new Cell(new Paragraph(strcolQdmx[25], fontStandard));
                                        cell.Colspan = 6;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);


                                        cell = new Cell(new Paragraph(strcolQdmx[26], fontStandard));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);


                                        cell = new Cell(new Paragraph(strcolQdmx[27], fontStandard));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);


                                        // Only the last of these four titles, strcolQdmx[31],
                                        // spans two columns.
                                        for (int j = 0; j < 4; j++)
                                        {
                                            cell = new Cell(new Paragraph(strcolQdmx[28 + j], fontStandard));
                                            if (j == 3)
                                            {
                                                cell.Colspan = 2;
                                            }
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            table.AddCell(cell);
                                        }

                                        // All three flags are cleared, so later rows on this page
                                        // add no header.
                                        bRcjClear = false;
                                        bcsmxClear = false;
                                        bcsmxQdmx = false;

                                    }
                                    XmlNode xmlnoderates = xmlndtemp.ChildNodes[i];

                                    string strqdbm = "";

                                    // The amounts this row adds to lr or jxf are kept so that a
                                    // page-break retry can subtract them; otherwise the row would
                                    // be counted twice. Both are reset to 0 for every row.
                                    double dbglr = 0;
                                    double dbgccj = 0;
                                    // A missing attribute becomes "", which fails both the
                                    // non-empty key test and the "true" comparisons below.
                                    for (int icol = 0; icol < csmxxxstr.GetLength(0); icol++)
                                    {
                                        if (xmlnoderates.Attributes.GetNamedItem(csmxxxstr[icol]) != null)
                                        {
                                            csmxxxstrz[icol] = xmlnoderates.Attributes.GetNamedItem(csmxxxstr[icol]).Value;
                                        }
                                        else
                                        {
                                            csmxxxstrz[icol] = "";
                                        }
                                    }
                                    // A row with an empty key is skipped entirely: no cells, no
                                    // totals and no page check.
                                    if (csmxxxstrz[0] != "")
                                    {

                                        // A row is shown only if at least one of the three flags
                                        // is "true". A missing flag is an empty string, which
                                        // counts as not set.
                                        if (csmxxxstrz[3] == "true" || csmxxxstrz[4] == "true" || csmxxxstrz[5] == "true")
                                        {
                                            // Name and unit come from dicRcj, looked up by the
                                            // key. If the key is not in the dictionary, nothing is
                                            // written, but the page check below still runs, and
                                            // the row's amounts stay 0.
                                            strqdbm = csmxxxstrz[0];

                                            if (dicRcj.ContainsKey(strqdbm))
                                            {
                                                cell = new Cell(new Paragraph(dicRcj[strqdbm].strmcggxh, fontBigStandard));
                                                cell.Colspan = 6;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                cell = new Cell(new Paragraph(dicRcj[strqdbm].strdw, fontBigStandard));

                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                // The value at index 1 goes in 2 columns under
                                                // strcolQdmx[27]. It is blank when empty or within
                                                // 0.0005 of zero.
                                                strtemp = "";
                                                if (csmxxxstrz[1] != "")
                                                {
                                                    nodeshu = StrToDouble(csmxxxstrz[1]);
                                                    if (Math.Abs(nodeshu) > 0.0005)
                                                    {
                                                        strtemp = nodeshu.ToString();
                                                    }
                                                }
                                                cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                table.AddCell(cell);

                                                // A row flagged at index 3 leaves strcolQdmx[28] and
                                                // [29] empty, puts the unit price under [30] and the
                                                // amount (2 columns) under [31]. Index 3 takes
                                                // precedence, so a row also flagged at 4 or 5 still
                                                // uses this layout and adds only to jxf.
                                                if (csmxxxstrz[3] == "true")
                                                {
                                                    cell = new Cell(new Paragraph("", fontBigStandard));

                                                    table.AddCell(cell);

                                                    cell = new Cell(new Paragraph("", fontBigStandard));

                                                    table.AddCell(cell);

                                                    strtemp = "";
                                                    // The unit price comes from the dictionary entry's
                                                    // strdj, not from the row. It is blank when empty or
                                                    // within 0.0005 of zero.
                                                    if (dicRcj[strqdbm].strdj != "")
                                                    {
                                                        nodeshu = StrToDouble(dicRcj[strqdbm].strdj);
                                                        if (Math.Abs(nodeshu) > 0.0005)
                                                        {
                                                            strtemp = nodeshu.ToString();
                                                        }
                                                    }
                                                
                                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    table.AddCell(cell);
                                                    strtemp = "";
                                                    // The amount at index 2 is shown blank when empty or
                                                    // within 0.0005 of zero, but it is still parsed
                                                    // below for the total.
                                                    if (csmxxxstrz[2] != "")
                                                    {
                                                        nodeshu = StrToDouble(csmxxxstrz[2]);
                                                        if (Math.Abs(nodeshu) > 0.0005)
                                                        {
                                                            strtemp = nodeshu.ToString();
                                                        }
                                                        else
                                                        {
                                                            strtemp = "";
                                                        }
                                                    
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                                    cell.Colspan = 2;
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    table.AddCell(cell);

                                                    // The amount is added to jxf and remembered in
                                                    // dbgccj. jxf is later subtracted from clf + rgf and
                                                    // printed on the subtotal row.
                                                    nodeshu = StrToDouble(csmxxxstrz[2]);

                                                    dbgccj = nodeshu;
                                                    jxf = jxf + nodeshu;
                                                }
                                                else if (csmxxxstrz[4] == "true" || csmxxxstrz[5] == "true")
                                                {
                                                    // A row flagged at index 4 or 5 puts the unit price
                                                    // under strcolQdmx[28] and the amount under [29],
                                                    // leaving [30] and [31] blank.
                                                    strtemp = "";
                                                    if (dicRcj[strqdbm].strdj != "")
                                                    {
                                                        nodeshu = StrToDouble(dicRcj[strqdbm].strdj);
                                                        if (Math.Abs(nodeshu) > 0.0005)
                                                        {
                                                            strtemp = nodeshu.ToString();
                                                        }
                                                        else
                                                        {
                                                            strtemp = "";
                                                        }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    table.AddCell(cell);

                                                    strtemp = "";
                                                    if (csmxxxstrz[2] != "")
                                                    {
                                                        nodeshu = StrToDouble(csmxxxstrz[2]);
                                                        if (Math.Abs(nodeshu) > 0.0005)
                                                        {
                                                            strtemp = nodeshu.ToString();
                                                        }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    table.AddCell(cell);

                                                    // Whitespace-only cells under strcolQdmx[30] and
                                                    // [31] (the latter 2 columns wide) complete the 14
                                                    // columns.
                                                    cell = new Cell(new Paragraph("  ", fontBigStandard));
                                                    table.AddCell(cell);
                                                    cell = new Cell(new Paragraph("  ", fontBigStandard));
                                                    cell.Colspan = 2; 
                                                    table.AddCell(cell);


                                                    // The amount is added to lr and remembered in dbglr.
                                                    // lr is subtracted only in the other-materials
                                                    // value, not in the subtotal.
                                                    nodeshu = StrToDouble(csmxxxstrz[2]);

                                                    dbglr = nodeshu;
                                                    lr = lr + nodeshu;
                                                }

                                            }

                                            // Page check for each resource row. On overflow, the
                                            // row is dropped, the table is flushed, a new page
                                            // starts, and all three flags are set, so the page
                                            // header, item identifier row and column header come
                                            // back before the retried row.
                                            if (writer.FitsPage(table, 60) == false)
                                            {
                                                table.DeleteLastRow();
                                                document.Add(table);
                                                document.NewPage();
                                                table.DeleteAllRows();
                                                // Undoes this row's contribution before the retry
                                                // adds it again. Example: jxf is 30, the row adds 12
                                                // to make 42, the overflow subtracts 12 back to 30,
                                                // and the retry on the new page brings it to 42
                                                // once.
                                                lr = lr - dbglr;
                                                jxf = jxf - dbgccj;
                                                icsmx = icsmx + 1;
                                                i = i - 1;
                                                bRcjClear = true;
                                                bcsmxClear = true;
                                                bcsmxQdmx = true;

                                            }

                                        }

                                    }
                                }
                                // Checks the table again after the last resource row. On overflow,
                                // the last row is removed, the table is flushed, and a new page
                                // gets the title, page header, item identifier row and column
                                // header.
                                if (writer.FitsPage(table, 60) == false)
                                {
                                    table.DeleteLastRow();

                                    document.Add(table);

                                    document.NewPage();
                                    table.DeleteAllRows();
                                    icsmx = icsmx + 1;


                                    bcsmxClear = true;


                                    document.Add(title1);
                                    table.BorderWidth = 0;
                                    string[] strcommon = new string[] { "工程名称：", strXmmc, "-", strDwbh, strDwmc };

                                    cell = new Cell(new Paragraph(String.Concat(strcommon), fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 5;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("标段：" + strBdno, fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 6;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("第" + icsmx.ToString() + "页      ", fontStandard));
                                    cb.AddTemplate(pTemp, 777, 486);
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 3;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[0], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[1], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 4;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[2], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }

                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[25], fontStandard));
                                    cell.Colspan = 6;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[26], fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[27], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    for (int j = 0; j < 4; j++)
                                    {
                                        cell = new Cell(new Paragraph(strcolQdmx[28 + j], fontStandard));
                                        if (j == 3)
                                        {
                                            cell.Colspan = 2;
                                        }
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                    }
                                }
                                // Other-materials row: label in 9 columns, "--", the computed
                                // value, "--", and an empty 2-column cell, making 14.
                                cell = new Cell(new Paragraph("其它材料费", fontBigStandard));
                                cell.Colspan = 9;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                cell = new Cell(new Paragraph("--", fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                // The value is clf + rgf - jxf - lr. Example: Clf 100, Zcf 20,
                                // index-3 rows totalling 30 and index-4/5 rows totalling 50 give
                                // 100 + 20 - 30 - 50 = 40. It prints blank within 0.0005 of zero.
                                nodeshu = clf + rgf - jxf - lr;
                                strtemp = "";
                                if (Math.Abs(nodeshu) > 0.0005)
                                {
                                    strtemp = nodeshu.ToString();
                                    // Rounds to two decimals when more than two characters follow
                                    // the dot. "40.1234" becomes "40.12", while "40.12" and "40.5"
                                    // are kept. Text without a dot gives IndexOf of -1, so "120"
                                    // also passes the test, but rounding leaves it unchanged.
                                    if (strtemp.Length - strtemp.IndexOf('.') > 3)
                                    {
                                        nodeshu = Math.Round(nodeshu, 2);
                                        strtemp = nodeshu.ToString();

                                    }


                                }

                                cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                cell = new Cell(new Paragraph("--", fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                cell = new Cell(new Paragraph("", fontBigStandard));
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                // If the other-materials row overflows, it is removed and the
                                // table is flushed. A new page gets the full header, item
                                // identifier row and column header, and the row is written again
                                // with the same totals.
                                if (writer.FitsPage(table, 60) == false)
                                {
                                    table.DeleteLastRow();

                                    document.Add(table);

                                    document.NewPage();
                                    table.DeleteAllRows();
                                    icsmx = icsmx + 1;

                                    document.Add(title1);
                                    table.BorderWidth = 0;
                                    string[] strcommon = new string[] { "工程名称：", strXmmc, "-", strDwbh, strDwmc };

                                    cell = new Cell(new Paragraph(String.Concat(strcommon), fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 5;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("标段：" + strBdno, fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 6;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph("第" + icsmx.ToString() + "页      ", fontBigStandard));
                                    cb.AddTemplate(pTemp, 777, 486);
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;

                                    cell.BorderWidth = 0;
                                    cell.Colspan = 3;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[0], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[1], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;

                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }
                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 4;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph(strcolQdmx[2], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
                                    {
                                        nodevalue = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
                                    }
                                    else
                                    {
                                        nodevalue = "";
                                    }

                                    cell = new Cell(new Paragraph(nodevalue, fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[25], fontStandard));
                                    cell.Colspan = 6;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[26], fontStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    cell = new Cell(new Paragraph(strcolQdmx[27], fontStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);


                                    for (int j = 0; j < 4; j++)
                                    {
                                        cell = new Cell(new Paragraph(strcolQdmx[28 + j], fontStandard));
                                        if (j == 3)
                                        {
                                            cell.Colspan = 2;
                                        }
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        table.AddCell(cell);
                                    }

                                    cell = new Cell(new Paragraph("其它材料费", fontBigStandard));
                                    cell.Colspan = 9;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph("--", fontBigStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    nodeshu = clf + rgf - jxf - lr;
                                    strtemp = "";
                                    if (Math.Abs(nodeshu) > 0.0005)
                                    {
                                        strtemp = nodeshu.ToString();
                                        if (strtemp.Length - strtemp.IndexOf('.') > 3)
                                        {
                                            nodeshu = Math.Round(nodeshu, 2);
                                            strtemp = nodeshu.ToString();

                                        }


                                    }

                                    cell = new Cell(new Paragraph(strtemp, fontBigStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph("--", fontBigStandard));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                    cell = new Cell(new Paragraph("", fontBigStandard));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table.AddCell(cell);

                                }



                                // Material subtotal row: label in 9 columns, "--", the subtotal,
                                // "--", and jxf in 2 columns. These rows are added without a page
                                // check and go out with the final flush of the table.
                                cell = new Cell(new Paragraph("材料费小计", fontBigStandard));
                                cell.Colspan = 9;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                cell = new Cell(new Paragraph("--", fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                // The subtotal is clf + rgf - jxf, not rounded. With the example
                                // above, 100 + 20 - 30 = 90, and the last cell shows 30.
                                nodeshu = clf + rgf - jxf;
                                nodevalue = "";
                                if (Math.Abs(nodeshu) > 0.0005)
                                {
                                    nodevalue = nodeshu.ToString();

                                }

                                cell = new Cell(new Paragraph(nodevalue, fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                cell = new Cell(new Paragraph("--", fontBigStandard));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                                // jxf prints blank when within 0.0001 of zero; the other cells use
                                // 0.0005.
                                if (Math.Abs(jxf) > 0.0001)
                                {
                                    cell = new Cell(new Paragraph(jxf.ToString(), fontBigStandard));

                                }
                                else
                                {
                                    cell = new Cell(new Paragraph("", fontBigStandard));
                                }
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table.AddCell(cell);

                            }



                        }

                    }


                    // Adds the rows collected since the last page break to the document.
                    document.Add(table);
                }
                else
                {
                    // Closing call: writes the page total into the template already drawn on this
                    // section's page headers.
                    pTemp.BeginText();//在指定模板上写页码
                    pTemp.SetFontAndSize(bf2, 10);
                    // The count is the number of pages since ipagecount was last set. Example:
                    // ipagecount 12 and PageNumber 15 give "共3页" ("3 pages in total"), drawn in
                    // 10-point SimSun at the template's origin.
                    pTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    pTemp.EndText();
                    // Moving ipagecount to the current page number means the next section's total
                    // counts only its own pages.
                    ipagecount = writer.PageNumber;
                }

                breturn = true;
            }
            catch (System.Exception)
            {
                // An exception from layout, XML access or page handling becomes false; the
                // exception itself is discarded.
                breturn = false;
            }

            // True after a normal run, false after a caught exception.
            return breturn;
        }
    }
}
