/*
 * Writes one bill item's unit-price analysis table into the shared PDF document, or, on a closing
 * call, writes the page total into the shared page template. The item node's Qdxdezj child gives
 * one quota row per grandchild and then three summary rows built from the item's own attributes.
 * Its Qdxrcjhl child gives flagged material rows, then an other-materials row and a subtotal row.
 * Those last two rows use the Clf and Zcf amounts that the Qdxdezj branch stores, so that child
 * has to come first; if it does not, both amounts stay 0. Both branches fill one 14-column Table
 * and flush it whenever writer.FitsPage reports an overflow, then redraw the headers on the new
 * page. The page counter iqdmx, ipagecount, writer, document, the caption arrays and the header
 * text fields are form state that other calls share.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using Money2Word;
using System.Xml;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true when it runs to the end and false when anything inside throws. The
        /// exception is swallowed, so content already added to document stays there. With bend
        /// false it renders xmlndqdmx. With bend true it only writes the page total into pTemp.
        /// bfirst adds an outline entry for the caption. pTemp is placed on every page this report
        /// starts, so the text written into it at the closing call shows on all of those pages.
        /// </summary>
        private bool WriteQdmxFxToPdf(iTextSharp.text.pdf.PdfTemplate pTemp, XmlNode xmlndqdmx, bool bfirst, bool bend)
        {
            // Slot 0 of the shared caption array is set before any header is drawn, so the first
            // caption of the item row is always this code caption.
            strcolQdmx[0] = "项目编码"; string strcaption = "分部分项工程量清单综合单价分析表";
            // Child element names that choose the branch below: index 0 leads to quota and summary
            // rows, index 1 to material rows.
            string[] strjrxrmm = { "Qdxdezj", "Qdxrcjhl" };
            // Attribute names read from each material node, in the order strson stores them: id,
            // quantity, amount, then three flags that are compared with "true".
            string[] strzcrcj = { "RcjId", "Rcjhl", "Rcjhj", "Zgjbz", "Zcbz", "Zyclbz" };
            // Buffer for one material node's attributes. Every slot is overwritten for each node,
            // and a missing attribute gives "".
            string[] strson = { "", "", "", "", "", "" };
            // The font paths are built from the parent of the system folder. For a system folder
            // of C:\Windows\System32, the fonts are loaded from C:\Windows\Fonts.
            string strwindir = Environment.GetFolderPath(Environment.SpecialFolder.System);
            strwindir = Directory.GetParent(strwindir).ToString();
            BaseFont bfKt = BaseFont.CreateFont(strwindir + "\\Fonts\\SimHei.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // The ",0" suffix selects the first face of the TrueType collection. IDENTITY_H lets
            // Chinese text be written as Unicode glyphs, and NOT_EMBEDDED leaves the font out of
            // the PDF.
            BaseFont bfSong = BaseFont.CreateFont(strwindir + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // The title uses 20 points. Every cell below uses a 10-point font.
            iTextSharp.text.Font fontTitle = new iTextSharp.text.Font(bfSong, 20);
            // fontTnr and fontspec come from the same face at the same size, so cells drawn with
            // either one look the same; the header rebuilds below use them interchangeably.
            BaseFont bfTnr = BaseFont.CreateFont(strwindir + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            iTextSharp.text.Font fontTnr = new iTextSharp.text.Font(bfTnr, 10);
            iTextSharp.text.Font fontspec = new iTextSharp.text.Font(bfTnr, 10);
            // bf is true whenever the quota section must draw the title and header rows before its
            // next row. At the end it is set again and becomes the return value. strsl holds the
            // item quantity that divides every quota quantity.
            bool bf = true; string strqdmc = ""; string strsl = "";
            // fcmcltf and fcmcltf_ add up the amounts of the two kinds of material rows. frcjrgf
            // and frcjclf hold the item's Clf and Zcf amounts; the quota branch sets them and the
            // material branch reads them.
            double ftemp = 0, fglf = 0, frcjrgf = 0, frcjclf = 0, fcmcltf_ = 0, fcmcltf = 0, fauint = 0;
            // Records which material total the last added row went into (1 for fcmcltf, 2 for
            // fcmcltf_), so an overflow can take that amount back out before the row is redone.
            int ifzcmx = 0;
            try
            {
                // Rendering call. The else branch is the closing call, which only writes the page
                // total.
                if (bend == false)
                {
                    // One 14-column table holds every row for this item. Each row built below must
                    // fill exactly 14 columns through its colspans, or the rows shift out of line.
                    Table tab = new Table(14);
                    tab.Cellpadding = 2;
                    tab.Cellspacing = 2;
                    tab.BorderWidth = 0.5f;
                    // icolQdmx gives the relative column widths and must hold 14 entries to match
                    // the column count.
                    tab.SetWidths(icolQdmx);
                    tab.WidthPercentage = 100;
                    // The title paragraph is created once and added again at the top of each page
                    // this item starts.
                    iTextSharp.text.Paragraph ptitle = new Paragraph(strcaption, fontTitle);
                    ptitle.Alignment = Element.ALIGN_CENTER;
                    // The writer's direct content supplies the outline root for the bookmark and
                    // places pTemp on each page.
                    PdfContentByte cb = writer.DirectContent;
                    // The bookmark is added only for the first item of the report, so the outline
                    // gets a single entry for this caption. Its FIT destination shows the whole
                    // current page.
                    if (bfirst == true) { PdfDestination pdfdes13 = new PdfDestination(PdfDestination.FIT); PdfOutline ol13 = new PdfOutline(cb.RootOutline, pdfdes13, strcaption); }
                    int j = xmlndqdmx.ChildNodes.Count;
                    XmlNodeList nodelstdqyf; XmlNode nodedqyf; int j9; int k;
                    nodelstdqyf = xmlndqdmx.ChildNodes; int nodelstdcount = nodelstdqyf.Count;
                    // Walks the item's direct children. Only children that have child nodes and
                    // carry one of the two names produce output; all others are skipped.
                    for (j9 = 0; j9 < nodelstdcount; j9++)
                    {
                        nodedqyf = nodelstdqyf[j9];
                        // This test comes before the name check, so an empty Qdxdezj or Qdxrcjhl
                        // element adds no rows, no summary rows and no captions.
                        if (nodedqyf.HasChildNodes == true)
                        {
                            // Quota branch: one row per quota child, then three summary rows taken
                            // from the item node itself.
                            if (nodedqyf.LocalName == strjrxrmm[0])
                            {
                                string[] strcopy = { "Rgf", "Clf", "Jxf", "Glf", "Lr", "Zgr", "Zcf", "Zhdj" };
                                // Replaces each name in strcopy with the item's attribute value,
                                // or "" if the attribute is missing. After this, indices 0-4 hold
                                // Rgf to Lr, 5 holds Zgr, 6 holds Zcf and 7 holds Zhdj.
                                for (k = 0; k < strcopy.GetLength(0); k++) { if (xmlndqdmx.Attributes.GetNamedItem(strcopy[k]) != null) { strcopy[k] = xmlndqdmx.Attributes.GetNamedItem(strcopy[k]).Value; } else { strcopy[k] = ""; } }
                                // A missing item quantity becomes "0". That sends every per-unit
                                // quantity below into the near-zero case, so those cells and all
                                // computed products print blank.
                                if (xmlndqdmx.Attributes.GetNamedItem("Sl") != null) { strsl = xmlndqdmx.Attributes.GetNamedItem("Sl").Value; }
                                else { strsl = "0"; }
                                // The nine attributes read from each quota child. With the five
                                // computed amount cells they fill the 14 columns.
                                string[] strcol = { "Debm", "Mc", "Dw", "Sl", "Rgf", "Clf", "Jxf", "Glf", "Lr" };
                                // dblsl[0] holds the per-unit quantity of the current quota row,
                                // and dblsl[1..5] hold its five unit amounts, Rgf to Lr.
                                double[] dblsl = new double[6];
                                XmlNodeList nodelistchild; XmlNode nodechild; int nodelstchildcount;
                                nodelistchild = nodedqyf.ChildNodes; nodelstchildcount = nodelistchild.Count;
                                Cell cell_cn;
                                for (int i19 = 0; i19 < nodelstchildcount; i19++)
                                {
                                    // The header block is drawn for the first row and again after
                                    // every page break. It adds the title paragraph, the info row,
                                    // the item row, a full-width caption row and two rows of group
                                    // captions.
                                    if (bf == true)
                                    {
                                        document.Add(ptitle);
                                        // Removes the table's outer border, which was set to 0.5
                                        // above. The info cells below also set their own borders
                                        // to 0.
                                        tab.BorderWidth = 0;
                                        // Info row: project text built from strXmmc, strDwbh and
                                        // strDwmc over 5 columns, the section over 6 and the page
                                        // number over 3, for 14 columns.
                                        cell_cn = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontspec));
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                        cell_cn.BorderWidth = 0;
                                        cell_cn.Colspan = 5;
                                        tab.AddCell(cell_cn);
                                        cell_cn = new Cell(new Paragraph("标段：" + strBdno, fontspec));
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                        cell_cn.BorderWidth = 0;
                                        cell_cn.Colspan = 6;
                                        tab.AddCell(cell_cn);
                                        // The page number comes from the shared counter iqdmx.
                                        // AddTemplate places pTemp next to it on the current page;
                                        // pTemp stays empty until the closing call writes the
                                        // total into it.
                                        cell_cn = new Cell(new Paragraph("第" + iqdmx.ToString() + "页      ", fontspec));
                                        cb.AddTemplate(pTemp, 777, 486);
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                        cell_cn.BorderWidth = 0;
                                        cell_cn.Colspan = 3;
                                        tab.AddCell(cell_cn);
                                        // Item row: code caption and Qdbm, name caption and Mc (4
                                        // columns, left aligned), unit caption and Dw, for
                                        // 2+2+2+4+2+2 = 14 columns. A missing attribute prints as
                                        // an empty cell.
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[0], fontspec));
                                        cell_cn.Colspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value; }
                                        else { strqdmc = ""; }
                                        cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                        cell_cn.Colspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[1], fontspec));
                                        cell_cn.Colspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Mc").Value; }
                                        else { strqdmc = ""; }
                                        cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                        cell_cn.Colspan = 4;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[2], fontspec));
                                        cell_cn.Colspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Dw").Value; }
                                        else { strqdmc = ""; }
                                        cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                        cell_cn.Colspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        // A caption row spanning all 14 columns.
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[3], fontspec));
                                        cell_cn.Colspan = 14;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        // These four captions span two rows each. This row adds 4
                                        // + 5 + 5 = 14 columns, and the next row needs only 10
                                        // cells.
                                        for (k = 0; k < 4; k++)
                                        {
                                            cell_cn = new Cell(new Paragraph(strcolQdmx[4 + k], fontspec));
                                            cell_cn.Rowspan = 2;
                                            cell_cn.UseAscender = true;
                                            cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            tab.AddCell(cell_cn);
                                        }
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[8], fontspec));
                                        cell_cn.Colspan = 5;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        // Group captions: strcolQdmx[8] sits over the first five
                                        // sub-columns and strcolQdmx[14] over the last five.
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[14], fontspec));
                                        cell_cn.Colspan = 5;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                        // Sub-captions come from slots 9-13 and 15-19. At j == 5
                                        // the extra increment skips slot 14, which is already a
                                        // group caption. Trace: j runs 0-4 (slots 9-13), then 5
                                        // becomes 6 (slot 15), up to 10 (slot 19). The skip also
                                        // moves the loop on, so it adds 10 cells, not 11.
                                        for (j = 0; j < 11; j++)
                                        {
                                            if (j == 5) { j++; }
                                            cell_cn = new Cell(new Paragraph(strcolQdmx[9 + j], fontspec));
                                            cell_cn.UseAscender = true;
                                            cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            tab.AddCell(cell_cn);
                                        }
                                        // Cleared so the header is not drawn again until a page
                                        // break sets the flag.
                                        bf = false;
                                    }
                                    nodechild = nodelistchild[i19];
                                    // ifzcmxtemp indexes dblsl from 1. dblsl[0] is reset so that a
                                    // quota row without a usable quantity gives zero products
                                    // instead of reusing the previous row's quantity.
                                    int ifzcmxtemp = 1; dblsl[0] = 0;
                                    for (int ifzcmxi = 0; ifzcmxi < strcol.GetLength(0); ifzcmxi++)
                                    {
                                        ftemp = 0; fauint = 0;
                                        // A missing attribute gives an empty cell. A value that is
                                        // present goes through the Sl and near-zero rules below.
                                        if (nodechild.Attributes.GetNamedItem(strcol[ifzcmxi]) != null)
                                        {
                                            strqdmc = nodechild.Attributes.GetNamedItem(strcol[ifzcmxi]).Value;
                                            // The Sl cell shows the quantity per unit of item,
                                            // which is the quota quantity divided by the item
                                            // quantity. Example: 3 / 2 gives 1.5, which is shown
                                            // as is. 1 / 3 has more than six decimals, so it is
                                            // cut to 0.333333, and that cut value is what dblsl[0]
                                            // keeps for the products.
                                            if (strcol[ifzcmxi] == "Sl")
                                            {
                                                ftemp = StrToDouble(strqdmc);
                                                fauint = StrToDouble(strsl);
                                                // An item quantity within 0.0005 of zero counts as
                                                // unusable. The cell is left blank and dblsl[0]
                                                // stays 0, which avoids dividing by zero.
                                                if (Math.Abs(fauint) > 0.0005)
                                                {
                                                    fglf = ftemp / fauint;
                                                    strqdmc = fglf.ToString();
                                                    // IndexOf('.') > 0 needs a dot after at least one
                                                    // digit. Only the text after the dot is counted, so
                                                    // f6 formatting applies only when there are more
                                                    // than six decimals.
                                                    if (strqdmc.IndexOf('.') > 0 && (strqdmc.Substring(strqdmc.IndexOf('.') + 1)).Length > 6)
                                                    {
                                                        strqdmc = string.Format("{0:f6}", fglf);
                                                        fglf = StrToDouble(strqdmc);
                                                        strqdmc = fglf.ToString();
                                                    }
                                                    // Parsed back from the printed text, so dblsl[0]
                                                    // holds exactly the number shown in the cell.
                                                    fglf = StrToDouble(strqdmc);
                                                    dblsl[0] = fglf;
                                                }
                                                else { strqdmc = ""; }
                                            }
                                            // From the Sl column onward, values within 0.0005 of
                                            // zero print blank and other values are re-printed
                                            // from their parsed number, so a string such as
                                            // "12.50" is shown as 12.5.
                                            if (ifzcmxi > 2 && strqdmc != "")
                                            {
                                                fglf = StrToDouble(strqdmc);
                                                if (Math.Abs(fglf) > 0.0005) { strqdmc = fglf.ToString(); }
                                                else { strqdmc = ""; }
                                            }
                                        }
                                        else { strqdmc = ""; }
                                        // Columns 4-8 (Rgf to Lr) fill dblsl[1..5] in order. The
                                        // displayed string is parsed, so the products use the
                                        // value left after near-zero blanking.
                                        if (ifzcmxi > 3) { dblsl[ifzcmxtemp] = StrToDouble(strqdmc); ifzcmxtemp++; }
                                        cell_cn = new Cell(new Paragraph(strqdmc, fontTnr));
                                        // Code and unit are centred, the name is left aligned, and
                                        // every numeric column is right aligned.
                                        if (ifzcmxi == 0 || ifzcmxi == 2)
                                        {
                                            cell_cn.UseAscender = true;
                                            cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        else if (ifzcmxi == 1)
                                        {
                                            cell_cn.UseAscender = true;
                                            cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        else
                                        {
                                            cell_cn.UseAscender = true;
                                            cell_cn.HorizontalAlignment = Element.ALIGN_RIGHT;
                                            cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        }
                                        tab.AddCell(cell_cn);
                                    }
                                    // Five computed cells, each the per-unit quantity times one
                                    // unit amount. They fill columns 10-14 of the quota row.
                                    for (k = 0; k < 5; k++)
                                    {
                                        fglf = dblsl[0] * dblsl[k + 1];
                                        strqdmc = fglf.ToString();
                                        // The substring starts at the dot, so its length is over 2
                                        // only when there is more than one decimal digit. Example:
                                        // 1.5 × 12.345 = 18.5175 becomes "18.52". 1.5 × 10 = 15
                                        // has no dot and stays as is. An f2 result such as "18.50"
                                        // is parsed and printed again as 18.5 on the next lines.
                                        if (strqdmc.IndexOf('.') > 0 && (strqdmc.Substring(strqdmc.IndexOf('.'))).Length > 2) { strqdmc = string.Format("{0:f2}", fglf); }
                                        fglf = StrToDouble(strqdmc);
                                        if (Math.Abs(fglf) > 0.0005) { strqdmc = fglf.ToString(); }
                                        else { strqdmc = ""; }
                                        cell_cn = new Cell(new Paragraph(strqdmc, fontTnr));
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_RIGHT;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                    }
                                    // If the row just added overflows the page, it is removed and
                                    // the rest of the table is flushed. A new page starts, iqdmx
                                    // advances the printed page number, and i19-- makes the loop
                                    // take the same quota child again. bf = true makes that pass
                                    // draw the full header first.
                                    if (writer.FitsPage(tab, 60f) == false)
                                    {
                                        tab.DeleteLastRow(); document.Add(tab); document.NewPage(); tab.DeleteAllRows(); iqdmx += 1; i19--; bf = true;
                                    }
                                }
                                // First summary row: two captions over 2 + 7 columns, then the
                                // item's five amounts Rgf to Lr under the five computed columns.
                                strqdmc = strcolQdmx[20];
                                cell_cn = new Cell(new Paragraph(strqdmc, fontTnr));
                                cell_cn.Colspan = 2;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                strqdmc = strcolQdmx[21];
                                cell_cn = new Cell(new Paragraph(strqdmc, fontTnr));
                                cell_cn.Colspan = 7;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                for (k = 0; k < 5; k++)
                                {
                                    // strcopy[0..4] are the item's Rgf, Clf, Jxf, Glf and Lr.
                                    // Empty values stay empty and values within 0.0005 of zero
                                    // print blank.
                                    strqdmc = strcopy[k]; if (strqdmc != "")
                                    {
                                        fglf = StrToDouble(strqdmc);
                                        if (Math.Abs(fglf) > 0.0005) { strqdmc = fglf.ToString(); }
                                        else { strqdmc = ""; }
                                    }
                                    cell_cn = new Cell(new Paragraph(strqdmc, fontTnr));
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                }
                                // Keeps the item's Clf (strcopy[1]) and Zcf (strcopy[6]) amounts
                                // for the other-materials and subtotal rows of the material
                                // branch. strtemp, shared form state, then carries the Zgr value
                                // for the next cell.
                                frcjrgf = StrToDouble(strcopy[1]); frcjclf = StrToDouble(strcopy[6]); strtemp = strcopy[5];
                                if (strtemp != "")
                                {
                                    fglf = StrToDouble(strtemp);
                                    if (Math.Abs(fglf) > 0.0005)
                                    {
                                        strtemp = fglf.ToString();
                                    }
                                    else { strtemp = ""; }
                                }
                                // Second summary row: the Zgr value over 2 columns, caption
                                // strcolQdmx[22] over 7 and the Zcf value over 5.
                                cell_cn = new Cell(new Paragraph(strtemp, fontTnr));
                                cell_cn.Colspan = 2;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                cell_cn = new Cell(new Paragraph(strcolQdmx[22], fontTnr));
                                cell_cn.Colspan = 7;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                strtemp = strcopy[6]; if (strtemp != "")
                                {
                                    fglf = StrToDouble(strtemp);
                                    if (Math.Abs(fglf) > 0.0005)
                                    {
                                        strtemp = fglf.ToString();
                                    }
                                    else { strtemp = ""; }
                                }
                                cell_cn = new Cell(new Paragraph(strtemp, fontTnr));
                                cell_cn.Colspan = 5;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                // Third summary row: caption strcolQdmx[23] over 9 columns and the
                                // Zhdj value over the last 5.
                                cell_cn = new Cell(new Paragraph(strcolQdmx[23], fontTnr));
                                cell_cn.Colspan = 9;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                strtemp = strcopy[7]; if (strtemp != "")
                                {
                                    fglf = StrToDouble(strtemp);
                                    if (Math.Abs(fglf) > 0.0005)
                                    {
                                        strtemp = fglf.ToString();
                                    }
                                    else { strtemp = ""; }
                                }
                                cell_cn = new Cell(new Paragraph(strtemp, fontTnr));
                                cell_cn.Colspan = 5;
                                cell_cn.UseAscender = true;
                                cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell_cn);
                                // After the summary rows are added, an overflow moves the last two
                                // rows to a new page. That page gets the full header and the
                                // item row, and the rows already flushed are not repeated. The
                                // group captions are not added here, because the rows that follow
                                // are summary rows, not quota rows.
                                if (writer.FitsPage(tab, 60f) == false)
                                {
                                    // The two DeleteLastRow calls remove the Zgr/Zcf row and the
                                    // Zhdj row, while the amounts row stays on the flushed page.
                                    // The new page then gets the title, the info row, the item
                                    // row, the full-width caption, the two group caption rows and
                                    // the two removed rows rebuilt.
                                    tab.DeleteLastRow(); tab.DeleteLastRow(); document.Add(tab); document.NewPage(); tab.DeleteAllRows(); iqdmx += 1;
                                    document.Add(ptitle);
                                    tab.BorderWidth = 0;
                                    cell_cn = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontspec));
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                    cell_cn.BorderWidth = 0;
                                    cell_cn.Colspan = 5;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph("标段：" + strBdno, fontspec));
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                    cell_cn.BorderWidth = 0;
                                    cell_cn.Colspan = 6;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph("第" + iqdmx.ToString() + "页      ", fontspec));
                                    // Places pTemp on the new page as well, so this page can also
                                    // show the total once the closing call fills it in.
                                    cb.AddTemplate(pTemp, 777, 486);
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell_cn.VerticalAlignment = Element.ALIGN_TOP;
                                    cell_cn.BorderWidth = 0;
                                    cell_cn.Colspan = 3;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[0], fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value; }
                                    else { strqdmc = ""; }
                                    cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[1], fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Mc").Value; }
                                    else { strqdmc = ""; }
                                    cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell_cn.Colspan = 4;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[2], fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Dw").Value; }
                                    else { strqdmc = ""; }
                                    cell_cn = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[3], fontspec));
                                    cell_cn.Colspan = 14;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    for (k = 0; k < 4; k++)
                                    {
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[4 + k], fontspec));
                                        cell_cn.Rowspan = 2;
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                    }
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[8], fontspec));
                                    cell_cn.Colspan = 5;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[14], fontspec));
                                    cell_cn.Colspan = 5;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    // The same skip as in the first header: k jumps from 5 to 6,
                                    // so slot 14 is not printed again as a sub-caption.
                                    for (k = 0; k < 11; k++)
                                    {
                                        if (k == 5) { k++; }
                                        cell_cn = new Cell(new Paragraph(strcolQdmx[9 + k], fontspec));
                                        cell_cn.UseAscender = true;
                                        cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell_cn);
                                    }
                                    // Rebuilds the Zgr/Zcf row and the Zhdj row from strcopy with
                                    // the same near-zero blanking as before, so the values match
                                    // the removed rows.
                                    strtemp = strcopy[5]; if (strtemp != "")
                                    {
                                        fglf = StrToDouble(strtemp);
                                        if (Math.Abs(fglf) > 0.0005)
                                        {
                                            strtemp = fglf.ToString();
                                        }
                                        else { strtemp = ""; }
                                    }
                                    cell_cn = new Cell(new Paragraph(strtemp, fontspec));
                                    cell_cn.Colspan = 2;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[22], fontspec));
                                    cell_cn.Colspan = 7;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    strtemp = strcopy[6]; if (strtemp != "")
                                    {
                                        fglf = StrToDouble(strtemp);
                                        if (Math.Abs(fglf) > 0.0005)
                                        {
                                            strtemp = fglf.ToString();
                                        }
                                        else { strtemp = ""; }
                                    }
                                    cell_cn = new Cell(new Paragraph(strtemp, fontspec));
                                    cell_cn.Colspan = 5;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    cell_cn = new Cell(new Paragraph(strcolQdmx[23], fontspec));
                                    cell_cn.Colspan = 9;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                    strtemp = strcopy[7]; if (strtemp != "")
                                    {
                                        fglf = StrToDouble(strtemp);
                                        if (Math.Abs(fglf) > 0.0005)
                                        {
                                            strtemp = fglf.ToString();
                                        }
                                        else { strtemp = ""; }
                                    }
                                    cell_cn = new Cell(new Paragraph(strtemp, fontspec));
                                    cell_cn.Colspan = 5;
                                    cell_cn.UseAscender = true;
                                    cell_cn.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell_cn.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell_cn);
                                }
                            }
                            else if (nodedqyf.LocalName == strjrxrmm[1])
                            {
                                // bff asks for the material caption row before the next material.
                                // bftmp means a new page has begun, so the title and info row come
                                // first. bofj also asks for the item row. On the first pass only
                                // bff is set, so the captions follow straight on from the quota
                                // section in the same table.
                                bool bff = true;
                                bool bftmp = false, bofj = false;
                                XmlNodeList nodelistchild; XmlNode nodechild; int nodelstchildcount;
                                nodelistchild = nodedqyf.ChildNodes; nodelstchildcount = nodelistchild.Count;
                                Cell cell;
                                // ifz-- on overflow makes the loop take the same node again, so
                                // the loop index only moves on once a row fits.
                                for (int ifz = 0; ifz < nodelstchildcount; ifz++)
                                {
                                    if (bff == true)
                                    {
                                        // Only after a page break: the title and the info row with
                                        // page number and template, the same as in the quota
                                        // header.
                                        if (bftmp == true)
                                        {
                                            document.Add(ptitle);
                                            tab.BorderWidth = 0;
                                            cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontspec));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;
                                            cell.BorderWidth = 0;
                                            cell.Colspan = 5;
                                            tab.AddCell(cell);
                                            cell = new Cell(new Paragraph("标段：" + strBdno, fontspec));
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;
                                            cell.BorderWidth = 0;
                                            cell.Colspan = 6;
                                            tab.AddCell(cell);
                                            cell = new Cell(new Paragraph("第" + iqdmx.ToString() + "页      ", fontspec));
                                            cb.AddTemplate(pTemp, 777, 486);
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                            cell.VerticalAlignment = Element.ALIGN_TOP;
                                            cell.BorderWidth = 0;
                                            cell.Colspan = 3;
                                            tab.AddCell(cell);
                                            // The item row on the new page, 2+2+2+4+2+2 = 14
                                            // columns. bofj is cleared so the row is drawn only
                                            // once per break.
                                            if (bofj == true)
                                            {
                                                cell = new Cell(new Paragraph(strcolQdmx[0], fontspec));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value; }
                                                else { strqdmc = ""; }
                                                cell = new Cell(new Paragraph(strqdmc, fontspec));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                cell = new Cell(new Paragraph(strcolQdmx[1], fontspec));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Mc").Value; }
                                                else { strqdmc = ""; }
                                                cell = new Cell(new Paragraph(strqdmc, fontspec));
                                                cell.Colspan = 4;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                cell = new Cell(new Paragraph(strcolQdmx[2], fontspec));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Dw").Value; }
                                                else { strqdmc = ""; }
                                                cell = new Cell(new Paragraph(strqdmc, fontspec));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                bofj = false;
                                            }
                                        }
                                        // Material captions in slots 25 to 31, spanning 6 + 1 + 2
                                        // + 1 + 1 + 1 + 2 = 14 columns.
                                        cell = new Cell(new Paragraph(strcolQdmx[25], fontTnr));
                                        cell.Colspan = 6;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell);
                                        cell = new Cell(new Paragraph(strcolQdmx[26], fontTnr));
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell);
                                        cell = new Cell(new Paragraph(strcolQdmx[27], fontTnr));
                                        cell.Colspan = 2;
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell);
                                        // Slots 28 to 31 take one column each, except the last,
                                        // which spans two to close the row.
                                        for (k = 0; k < 4; k++)
                                        {
                                            cell = new Cell(new Paragraph(strcolQdmx[28 + k], fontTnr));
                                            if (k == 3) { cell.Colspan = 2; }
                                            cell.UseAscender = true;
                                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                            tab.AddCell(cell);
                                        }
                                        // The captions are drawn once per page. bftmp is cleared
                                        // so that only another break brings the title back.
                                        bff = false;
                                        bftmp = false;
                                    }
                                    nodechild = nodelistchild[ifz];
                                    // Reads the six attributes into strson. A missing attribute
                                    // becomes "", so no value from the previous material carries
                                    // over.
                                    for (j = 0; j < strson.GetLength(0); j++)
                                    {
                                        if (nodechild.Attributes.GetNamedItem(strzcrcj[j]) != null) { strson[j] = nodechild.Attributes.GetNamedItem(strzcrcj[j]).Value; }
                                        else { strson[j] = ""; }
                                    }
                                    // A node without an id adds no row.
                                    if (strson[0] != "")
                                    {
                                        // A material row is shown only if at least one of Zgjbz,
                                        // Zcbz and Zyclbz is set. The test compares with the
                                        // literal "true", so a missing flag (read as "") counts
                                        // as not set.
                                        if (strson[3] == "true" || strson[4] == "true" || strson[5] == "true")
                                        {
                                            strqdmc = strson[0];
                                            // The id is looked up in the shared dicRcj. An id that
                                            // is not there adds no cells, but the page check below
                                            // still runs.
                                            if (dicRcj.ContainsKey(strqdmc) == true)
                                            {
                                                // Leading cells: name and spec over 6 columns, the
                                                // unit, and the Rcjhl quantity over 2 columns, blank
                                                // when near zero. That makes 9 columns so far.
                                                cell = new Cell(new Paragraph(dicRcj[strqdmc].strmcggxh, fontTnr));
                                                cell.Colspan = 6;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                cell = new Cell(new Paragraph(dicRcj[strqdmc].strdw, fontTnr));
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                // strtemp starts empty, so a missing or near-zero
                                                // quantity prints blank.
                                                strtemp = "";
                                                if (strson[1] != "")
                                                {
                                                    fglf = StrToDouble(strson[1]);
                                                    if (Math.Abs(fglf) > 0.0005) { strtemp = fglf.ToString(); }
                                                }
                                                cell = new Cell(new Paragraph(strtemp, fontTnr));
                                                cell.Colspan = 2;
                                                cell.UseAscender = true;
                                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                tab.AddCell(cell);
                                                // A Zgjbz row leaves columns 10-11 blank and puts
                                                // the unit price and the Rcjhj amount in columns
                                                // 12-14 (1 + 2). When several flags are true, Zgjbz
                                                // takes this branch first.
                                                if (strson[3] == "true")
                                                {
                                                    cell = new Cell(new Paragraph("", fontTnr));
                                                    tab.AddCell(cell);
                                                    cell = new Cell(new Paragraph("", fontTnr));
                                                    tab.AddCell(cell);
                                                    strtemp = "";
                                                    // The unit price comes from the dicRcj entry, not
                                                    // from the XML node, and prints blank when near
                                                    // zero.
                                                    if (dicRcj[strqdmc].strdj != "")
                                                    {
                                                        fglf = StrToDouble(dicRcj[strqdmc].strdj);
                                                        if (Math.Abs(fglf) > 0.0005) { strtemp = fglf.ToString(); }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontTnr));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    tab.AddCell(cell);
                                                    strtemp = "";
                                                    if (strson[2] != "")
                                                    {
                                                        fglf = StrToDouble(strson[2]);
                                                        if (Math.Abs(fglf) > 0.0005) { strtemp = fglf.ToString(); }
                                                        else { strtemp = ""; }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontTnr));
                                                    cell.Colspan = 2;
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    tab.AddCell(cell);
                                                    // fglf keeps the parsed amount so an overflow can
                                                    // subtract it again. ifzcmx = 1 marks that the
                                                    // amount went into fcmcltf.
                                                    fglf = StrToDouble(strson[2]);
                                                    ifzcmx = 1;
                                                    fcmcltf += fglf;
                                                }
                                                else if (strson[4] == "true" || strson[5] == "true")
                                                {
                                                    strtemp = "";
                                                    if (dicRcj[strqdmc].strdj != "")
                                                    {
                                                        fglf = StrToDouble(dicRcj[strqdmc].strdj);
                                                        if (Math.Abs(fglf) > 0.0005) { strtemp = fglf.ToString(); }
                                                        else { strtemp = ""; }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontTnr));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    tab.AddCell(cell);
                                                    strtemp = "";
                                                    if (strson[2] != "")
                                                    {
                                                        fglf = StrToDouble(strson[2]);
                                                        if (Math.Abs(fglf) > 0.0005) { strtemp = fglf.ToString(); }
                                                    }
                                                    cell = new Cell(new Paragraph(strtemp, fontTnr));
                                                    cell.UseAscender = true;
                                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                                    tab.AddCell(cell);
                                                    // Two-space cells keep the Zgjbz columns empty for
                                                    // these rows while still filling 1 + 2 columns.
                                                    cell = new Cell(new Paragraph("  ", fontTnr));
                                                    tab.AddCell(cell);
                                                    cell = new Cell(new Paragraph("  ", fontTnr));
                                                    cell.Colspan = 2;
                                                    tab.AddCell(cell);
                                                    fglf = StrToDouble(strson[2]);
                                                    ifzcmx = 2;
                                                    fcmcltf_ += fglf;
                                                }
                                            }
                                            // On overflow the material row is removed and the
                                            // amount it added is subtracted. This uses ifzcmx and
                                            // fglf from that row, because ifz-- processes the same
                                            // node again on the next page, which would otherwise
                                            // count it twice.
                                            if (writer.FitsPage(tab, 60f) == false)
                                            {
                                                tab.DeleteLastRow(); document.Add(tab); document.NewPage(); tab.DeleteAllRows();
                                                // Example: fcmcltf is 30 and a Zgjbz row of 12
                                                // raises it to 42, then overflows. The subtraction
                                                // brings it back to 30, and the redo on the new page
                                                // adds 12 again.
                                                if (ifzcmx == 1) { fcmcltf -= fglf; } else if (ifzcmx == 2) { fcmcltf_ -= fglf; }
                                                // All three flags are set, so the next pass draws
                                                // the title, info row, item row and material
                                                // captions before the same material row.
                                                iqdmx += 1; ifz--; bff = true; bftmp = true; bofj = true;
                                            }
                                        }
                                    }
                                }
                                // After the last material, an overflowing table loses its last row
                                // and is flushed. A new page starts with the title, info row, item
                                // row and material captions, so the closing rows begin under a
                                // full header.
                                if (writer.FitsPage(tab, 60f) == false)
                                {
                                    tab.DeleteLastRow(); document.Add(tab); document.NewPage(); tab.DeleteAllRows(); iqdmx += 1; bftmp = true;
                                    document.Add(ptitle);
                                    tab.BorderWidth = 0;
                                    cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 5;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("标段：" + strBdno, fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 6;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("第" + iqdmx.ToString() + "页      ", fontspec));
                                    cb.AddTemplate(pTemp, 777, 486);
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 3;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[0], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[1], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Mc").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 4;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[2], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Dw").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    // The material captions on the new page repeat slots 25-31
                                    // with the same spans as the first caption row.
                                    cell = new Cell(new Paragraph(strcolQdmx[25], fontspec));
                                    cell.Colspan = 6;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[26], fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[27], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    for (k = 0; k < 4; k++)
                                    {
                                        cell = new Cell(new Paragraph(strcolQdmx[28 + k], fontspec));
                                        if (k == 3) { cell.Colspan = 2; }
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell);
                                    }
                                }
                                // Other-materials row: 9 + 1 + 1 + 1 + 2 = 14 columns, with "--"
                                // in the unit-price columns.
                                cell = new Cell(new Paragraph("其它材料费", fontTnr));
                                cell.Colspan = 9;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                cell = new Cell(new Paragraph("--", fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                // Clf plus Zcf of the item, minus both material totals. Example:
                                // 100 + 50 - 80 - 30 = 40.
                                ftemp = frcjrgf + frcjclf - fcmcltf_ - fcmcltf;
                                strtemp = "";
                                if (Math.Abs(ftemp) > 0.0005)
                                {
                                    strtemp = ftemp.ToString();
                                    // Length minus the dot's index is over 3 when there are more
                                    // than two decimals. "12.3456" (7 - 2 = 5) is rounded to
                                    // 12.35, while "12.34" (5 - 2 = 3) stays. With no dot, IndexOf
                                    // returns -1, so whole numbers of three or more digits also
                                    // pass through Math.Round, which leaves them unchanged.
                                    if (strtemp.Length - strtemp.IndexOf('.') > 3)
                                    {
                                        ftemp = Math.Round(ftemp, 2);
                                        strtemp = ftemp.ToString();
                                    }
                                }
                                cell = new Cell(new Paragraph(strtemp, fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                cell = new Cell(new Paragraph("--", fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                cell = new Cell(new Paragraph("", fontTnr));
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                // If the other-materials row overflows, it is removed and the
                                // table flushed. The row is then rebuilt on a new page under the
                                // title, info row, item row and material captions, using the same
                                // formula and rounding.
                                if (writer.FitsPage(tab, 60f) == false)
                                {
                                    tab.DeleteLastRow(); document.Add(tab); document.NewPage(); tab.DeleteAllRows(); iqdmx += 1; bftmp = true;
                                    document.Add(ptitle);
                                    tab.BorderWidth = 0;
                                    cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 5;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("标段：" + strBdno, fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 6;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("第" + iqdmx.ToString() + "页      ", fontspec));
                                    cb.AddTemplate(pTemp, 777, 486);
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_TOP;
                                    cell.BorderWidth = 0;
                                    cell.Colspan = 3;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[0], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[1], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Mc").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 4;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[2], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null) { strqdmc = xmlndqdmx.Attributes.GetNamedItem("Dw").Value; }
                                    else { strqdmc = ""; }
                                    cell = new Cell(new Paragraph(strqdmc, fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[25], fontspec));
                                    cell.Colspan = 6;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[26], fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph(strcolQdmx[27], fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    for (k = 0; k < 4; k++)
                                    {
                                        cell = new Cell(new Paragraph(strcolQdmx[28 + k], fontspec));
                                        if (k == 3) { cell.Colspan = 2; }
                                        cell.UseAscender = true;
                                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                        tab.AddCell(cell);
                                    }
                                    // Rebuilt from the same form-level totals, so the value
                                    // matches the row that was removed.
                                    cell = new Cell(new Paragraph("其它材料费", fontspec));
                                    cell.Colspan = 9;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("--", fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    ftemp = frcjrgf + frcjclf - fcmcltf_ - fcmcltf;
                                    strtemp = "";
                                    if (Math.Abs(ftemp) > 0.0005)
                                    {
                                        strtemp = ftemp.ToString();
                                        if (strtemp.Length - strtemp.IndexOf('.') > 3)
                                        {
                                            ftemp = Math.Round(ftemp, 2);
                                            strtemp = ftemp.ToString();
                                        }
                                    }
                                    cell = new Cell(new Paragraph(strtemp, fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("--", fontspec));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                    cell = new Cell(new Paragraph("", fontspec));
                                    cell.Colspan = 2;
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    tab.AddCell(cell);
                                }
                                // Subtotal row, laid out like the other-materials row.
                                cell = new Cell(new Paragraph("材料费小计", fontTnr));
                                cell.Colspan = 9;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                cell = new Cell(new Paragraph("--", fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                // Clf plus Zcf minus only the fcmcltf total, with no rounding.
                                // Continuing the example: 100 + 50 - 30 = 120.
                                ftemp = frcjrgf + frcjclf - fcmcltf;
                                strqdmc = "";
                                if (Math.Abs(ftemp) > 0.0005) { strqdmc = ftemp.ToString(); }
                                cell = new Cell(new Paragraph(strqdmc, fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                cell = new Cell(new Paragraph("--", fontTnr));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                                // The last cell shows the fcmcltf total itself. Its tolerance is
                                // 0.0001, tighter than the 0.0005 used elsewhere, so a total of
                                // 0.0003 prints here although the same amount would be blank in
                                // other cells.
                                if (Math.Abs(fcmcltf) > 0.0001) { cell = new Cell(new Paragraph(fcmcltf.ToString(), fontTnr)); }
                                else { cell = new Cell(new Paragraph("", fontTnr)); }
                                cell.Colspan = 2;
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                tab.AddCell(cell);
                            }
                        }
                    }
                    // Flushes the rows still in the table after all children. The page-break steps
                    // above only flush when a row overflows.
                    document.Add(tab);
                }
                else
                {
                    // Closing call: the total is the number of pages this report used, which is
                    // the writer's current page number minus the value stored at the previous
                    // closing call. Example: ipagecount 10 and PageNumber 14 print 共4页. Writing
                    // into pTemp changes every page where it was placed.
                    pTemp.BeginText();
                    pTemp.SetFontAndSize(bfSong, 10);
                    pTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    pTemp.EndText();
                    // Stores the current page number, so the next report's total counts from here.
                    ipagecount = writer.PageNumber;
                }
                // Reaching this line means success, for both rendering and closing calls.
                bf = true;
            }
            catch (System.Exception) { bf = false; }
            return bf;
        }
    }
}
