/*
 * Builds the opening pages of a PDF report in a shared iTextSharp document: a cover chosen by a
 * type argument, an optional notes section copied from another PDF, and then the rest through
 * WriteSubTable. Cover values come from two dictionaries, dicNew filled from the variable-library
 * XML and Mydic filled from the input file, with per-key rules for which one wins. The method
 * relies on the class's document, writer, outline and font fields and adds a top-level bookmark
 * for each section it writes. It stores the page count reached in ipagecount before handing off,
 * and reports failure only through its bool result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text.html;
using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// Writes the cover, the optional notes pages and then the sub-tables into the shared
        /// document, returning true only when all three stages finish. itype picks the cover: 0 a
        /// bill-of-quantities cover, 2 a tender-control-price cover, 1 a total-bid-price cover. Any
        /// other value writes no cover content but still runs the later stages. strJJB is the input
        /// read into Mydic and passed on to WriteSubTable, and strsmfile is the PDF whose pages
        /// become the notes section.
        /// </summary>
        private bool WriteCellToPDF(string strJJB, string strsmfile, string strPDF, int itype)
        {
            // Reset first, so an early false return leaves ipagecount at 1; it is replaced by the
            // writer's page number only once the cover and notes are written.
            ipagecount = 1;
            // The parent of the system folder is taken as the Windows directory. With a system
            // folder of C:\Windows\System32, the font path below becomes
            // C:\Windows\fonts\SIMSUN.TTC,0.
            string strtemp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);

            strtemp = Directory.GetParent(strtemp).ToString();
            // The ",0" suffix selects the first face inside the TrueType collection. IDENTITY_H
            // lets the CJK glyphs of the Chinese labels be addressed, and NOT_EMBEDDED keeps the
            // font data out of the output file. This call sits before the try, so a font that
            // cannot be loaded throws to the caller instead of producing a false return.
            bfSun = BaseFont.CreateFont(strtemp + "\\fonts\\SIMSUN.TTC,0",
              BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // All fonts share the one base font and differ only in size. Size 20 is used for
            // titles and for the blank spacer paragraphs between blocks, 12 for the
            // total-bid-price cover, and 10 for the other covers' labels and values.
            Font fontTitle = new Font(bfSun, 20);
            Font fontTitle1 = new Font(bfSun, 16);
            Font font8 = new Font(bfSun, 12);
            Font font6 = new Font(bfSun, 10);
            Font font5 = new Font(bfSun, 10);

            // These are relative column widths for the four-column cover tables, laid out as
            // label, value, label, value. widths1 (15:35:15:35) serves cover types 0 and 2, and
            // widthsall (20:30:20:30) serves type 1. Type 2 overwrites the first two entries of
            // widths1 before using it.
            int[] widths1 = { 15, 35, 15, 35 };
            int[] widthsall = { 20, 30, 20, 30 };
            
            string strdb = "";

            try
            {
                Paragraph paragraph;
                paragraph = new Paragraph("  ", font6);
                paragraph.Alignment = 0;

                // The opening blank paragraph is added inside a nested try. If the first Add
                // throws, it is tried exactly once more. A second failure falls through to the
                // outer catch and ends the method with false.
                try
                {
                    document.Add(paragraph);
                }
                catch (System.Exception)
                {
                    document.Add(paragraph);
                }

                // Creates the cover bookmark at the top level of the outline tree. The destination
                // carries no page of its own, so iTextSharp ties it to the page current at this
                // point and shows it fitted to the window. cb is the writer's direct content, used
                // below to draw the top rule. It is fetched again before the notes import.
                pd = new PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;
                root = cb.RootOutline;
                out1 = new PdfOutline(root, pd, "封面");

                Cell cell;
                Table tab1;
                // The variable library is read from strxmlblk, a path held by the class.
                // jingjibiaopath only appears in the error text below.
                string strexcelfile = strxmlblk;

                // dicNew is a shared field. It is cleared before refilling so entries from an
                // earlier call cannot mix into this one. It is cleared again after the cover,
                // because only the cover reads it.
                dicNew.Clear();

                // If the variable library cannot be read, the message asks the user to check for
                // 变量库.xml in the folder of jingjibiaopath. The document is closed before false is
                // returned, so no further content can be added to it.
                if (!SaveXMLtoDic(strexcelfile, dicNew))
                {
                    MessageBox.Show("读取变量库文件失败，请检查!!" + Path.GetDirectoryName(jingjibiaopath) + "下是否存在 变量库.xml");
                    document.Close();
                    return false;
                }

                Dictionary<string, Value> Mydic = new Dictionary<string, Value>();

                // Mydic is a local dictionary built with the default, case-sensitive comparer and
                // filled from strJJB. On failure this path shows a generic message and returns
                // false, but unlike the variable-library failure above it does not close the
                // document.
                if (!GetTbzjFromXML(strJJB, Mydic))
                {
                    MessageBox.Show("读取文件信息发生错误!!");

                    return false;
                }

                // Types 0 and 2 share the same nine field lookups and differ in layout. Both print
                // the project-name line and a signature block built from the twelve labels in
                // strNameCn.
                if (itype == 0 || itype == 2)
                {
                    // Advances the progress form by one step and shows the status text for the
                    // cover.
                    msgfm.SetProgressBarIncrement(1,"正在生成工程量清单封面...");

                    // These are the keys looked up for the cover. The loop below overwrites each
                    // entry with its resolved value, and the layout code then reads values by
                    // position. Index 0 holds the Xmmc value, 1 to 4 the Zbr, Zxr, ZbrDb and ZxrDb
                    // values, 5 BZR, 6 Fhr, 7 BzTime and 8 FhTime.
                    String[] arry = new string[9]{"Xmmc","Zbr","Zxr",
                                                     "ZbrDb",
                                                     "ZxrDb",                    
                                                     "BZR",
                                                     "Fhr",
                                                     "BzTime",
                                                     "FhTime",};


                    // Resolves every key into a display string. Four keys (bzr, zbr, fhr and
                    // zbrdb, compared after lower-casing) come from Mydic only and ignore the
                    // variable library. The other keys take a non-empty dicNew value first, then
                    // the Mydic value, then the empty string.
                    for (int iii = 0; iii < arry.GetLength(0); iii++)
                    {
                        // The lower-cased comparison matches the mixed-case entries BZR, Zbr, Fhr
                        // and ZbrDb. The Mydic lookup still uses the array's own spelling, for
                        // example "BZR". Because Mydic compares keys case-sensitively, only an
                        // entry with exactly that spelling is found; anything else prints as
                        // empty.
                        if (arry[iii].ToLower() == "bzr")
                        {
                            if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (arry[iii].ToLower() == "zbr")
                        {
                            if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (arry[iii].ToLower() == "fhr")
                        {
                            if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (arry[iii].ToLower() == "zbrdb")
                        {
                            if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (dicNew.ContainsKey(arry[iii]))
                        {
                            if (dicNew[arry[iii]].str != "")
                            {
                                arry[iii] = dicNew[arry[iii]].str;
                            }
                            else if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (Mydic.ContainsKey(arry[iii]))
                        {
                            arry[iii] = Mydic[arry[iii]].str;
                        }
                        else
                        {
                            arry[iii] = "";
                        }
                    }

                    // The type 0 cover prints the project-name line and the 工程量清单 (bill of
                    // quantities) title. Four table blocks follow, separated by blank title-size
                    // paragraphs that act as vertical spacing.
                    if (itype == 0)
                    {

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // Alignment 1 centers the line. Without an Xmmc value, a run of full-width
                        // spaces followed by 工程 is printed instead.
                        if (arry[0] != "")
                        {
                            paragraph = new Paragraph(arry[0], font6);
                        }
                        else
                        {
                            paragraph = new Paragraph(
                            "　　　　　　　　　　　　　　　　工程", font6);
                        }

                        paragraph.Alignment = 1;
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", font6);
                        document.Add(paragraph);


                        paragraph = new Paragraph(
                         "工  程  量  清  单", fontTitle);
                        paragraph.Alignment = 1;
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);
                        
                        // One borderless four-column table spanning the full text width is created
                        // here and reused for every block of this cover. Each block is added to
                        // the document and then emptied with DeleteAllRows. That keeps the widths,
                        // padding and spacing set here for the next block.
                        tab1 = new Table(4);
                        tab1.SetWidths(widths1);
                        tab1.BorderWidth = 0;
                        tab1.Cellpadding = 2f;
                        tab1.Cellspacing = 2f;
                        tab1.WidthPercentage = 100;
                      
                        // Each heading cell spans two of the four columns, so the two headings
                        // fill one row above the label/value pair that follows. strNameCn must
                        // hold at least twelve labels, since indices up to 11 are read. A shorter
                        // array throws, and the method returns false from the outer catch.
                        cell = new Cell(new Paragraph(strNameCn[0], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strNameCn[1], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        // In this first block an empty value becomes one space, and two spaces for
                        // arry[2] below. The later blocks use the empty string instead.
                        if (arry[1] != "")
                        {
                            strdb = arry[1];
                        }
                        else
                        {
                            strdb = " ";
                        }

                        cell = new Cell(new Paragraph(strNameCn[2], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        // Value cells drop every border except a 0.5-point bottom rule, which
                        // draws the line the value sits on. Horizontal alignment 1 centers the
                        // text over that line.
                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[2] != "")
                        {
                            strdb = arry[2];
                        }
                        else
                        {
                            strdb = "  ";
                        }

                        cell = new Cell(new Paragraph(strNameCn[3], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        // Adding writes the current rows into the document. DeleteAllRows then
                        // clears them, so the next AddCell calls start a fresh first row in the
                        // same table object.
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // The second block mirrors the first: two heading labels spanning two
                        // columns each, then labels 6 and 7 beside the ZbrDb and ZxrDb values.
                        cell = new Cell(new Paragraph(strNameCn[4], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strNameCn[5], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        // From here on an empty value stays the empty string, and the cell still
                        // shows its bottom rule.
                        if (arry[3] != "")
                        {
                            strdb = arry[3];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[6], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));

                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);


                        if (arry[4] != "")
                        {
                            strdb = arry[4];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[7], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // The third and fourth blocks have no heading row, only one row of two
                        // label/value pairs. This block holds labels 8 and 9 with the BZR and Fhr
                        // values; the next holds labels 10 and 11 with the BzTime and FhTime
                        // values.
                        if (arry[5] != "")
                        {
                            strdb = arry[5];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[8], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[6] != "")
                        {
                            strdb = arry[6];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[9], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();


                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);


                        if (arry[7] != "")
                        {
                            strdb = arry[7];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[10], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_CENTER;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[8] != "")
                        {
                            strdb = arry[8];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[11], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        // Draws a 0.5-point horizontal rule from x = 110 to x = 480 at y = 740.
                        // The coordinates are points from the lower-left corner of whichever page
                        // is current after the tables. The line is stroked straight onto the
                        // direct content, outside the flow of paragraphs and tables.
                        cb.SetLineWidth(0.5f);
                        cb.MoveTo(110, 740);
                        cb.LineTo(480, 740);
                        cb.Stroke();
                    }
                    else if (itype == 2)
                    {
                        // The type 2 cover adds a two-row amount table for the Tbzj value under
                        // the 招标控制价 title. The signature blocks follow, built from the same nine
                        // values as type 0.
                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        string strzbk = "";

                        // Tbzj is resolved separately from the nine keys above. A dicNew value
                        // wins only if it is neither empty nor "0"; otherwise Mydic is used,
                        // otherwise the empty string. Example: dicNew["Tbzj"] = "0" and
                        // Mydic["Tbzj"] = "1500.00" give strzbk = "1500.00". With neither key
                        // present, strzbk stays empty.
                        if (dicNew.ContainsKey("Tbzj"))
                        {
                            if (dicNew["Tbzj"].str != "" && dicNew["Tbzj"].str != "0")
                            {
                                strzbk = dicNew["Tbzj"].str;
                            }
                            else if (Mydic.ContainsKey("Tbzj"))
                            {
                                strzbk = Mydic["Tbzj"].str;
                            }
                            else
                                strzbk = "";
                        }
                        else if (Mydic.ContainsKey("Tbzj"))
                        {
                            strzbk = Mydic["Tbzj"].str;
                        }
                        else
                        {
                            strzbk = "";
                        }

                        if (arry[0] != "")
                        {
                            paragraph = new Paragraph(arry[0], font6);
                        }
                        else
                        {
                            paragraph = new Paragraph(
                            "　　　　　　　　　　　　　　　　工程", font6);
                        }

                        paragraph.Alignment = 1;
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", font6);
                        document.Add(paragraph);


                        paragraph = new Paragraph(
                         "招标控制价", fontTitle);
                        paragraph.Alignment = 1;
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // Changing widths1 in place makes the columns 20:30:15:35 for every table
                        // of this cover. The same table object is reused for the signature blocks
                        // below without resetting its widths.
                        tab1 = new Table(4);
                        widths1[0] = 20;
                        widths1[1] = 30;
                        tab1.SetWidths(widths1);
                        tab1.BorderWidth = 0;
                        tab1.Cellpadding = 2f;
                        tab1.Cellspacing = 2f;
                        tab1.WidthPercentage = 100;

                        // Horizontal alignment 2 right-aligns the label against its value, which
                        // spans the other three columns.
                        cell = new Cell(new Paragraph("招标控制价(小写)：", font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 2;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strzbk, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        cell.Colspan = 3;
                        tab1.AddCell(cell);


                        cell = new Cell(new Paragraph("(大写)：", font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 2;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        // An empty amount gets a two-space cell, so GetCnString is not called with
                        // an empty string. Otherwise the cell beside the (大写) label holds
                        // GetCnString's result for the amount shown in the row above.
                        if (strzbk == "")
                        {
                            cell = new Cell(new Paragraph("  ", font6));
                        }
                        else
                        {
                            cell = new Cell(new Paragraph(Money2Word.Class1.GetCnString(strzbk), font6));

                        }
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        cell.Colspan = 3;
                        tab1.AddCell(cell);

                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // This signature block is laid out like the type 0 one, with three
                        // differences. Label 2 is right-aligned, and empty values are always the
                        // empty string. Labels 4, 6, 8 and 10 carry leading spaces.
                        cell = new Cell(new Paragraph(strNameCn[0], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strNameCn[1], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        if (arry[1] != "")
                        {
                            strdb = arry[1];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[2], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 2;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[2] != "")
                        {
                            strdb = arry[2];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[3], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        // The seven leading spaces are part of the printed text. They shift the
                        // label right inside its left-aligned cell.
                        cell = new Cell(new Paragraph("       " + strNameCn[4], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strNameCn[5], font6));
                        cell.Colspan = 2;
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        if (arry[3] != "")
                        {
                            strdb = arry[3];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph("       " + strNameCn[6], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));

                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);


                        if (arry[4] != "")
                        {
                            strdb = arry[4];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[7], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);


                        if (arry[5] != "")
                        {
                            strdb = arry[5];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph("       " + strNameCn[8], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[6] != "")
                        {
                            strdb = arry[6];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[9], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();


                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);

                        paragraph = new Paragraph("  ", fontTitle);
                        document.Add(paragraph);


                        if (arry[7] != "")
                        {
                            strdb = arry[7];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph("       " + strNameCn[10], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);

                        if (arry[8] != "")
                        {
                            strdb = arry[8];
                        }
                        else
                        {
                            strdb = "";
                        }

                        cell = new Cell(new Paragraph(strNameCn[11], font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 0;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.BorderWidth = 0;
                        tab1.AddCell(cell);

                        cell = new Cell(new Paragraph(strdb, font6));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = 1;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                        cell.BorderWidth = 0;
                        cell.BorderWidthBottom = 0.5f;
                        tab1.AddCell(cell);
                        document.Add(tab1);
                        tab1.DeleteAllRows();

                        // Draws the same top rule as the type 0 cover, after the tables and onto
                        // the page then current.
                        cb.SetLineWidth(0.5f);
                        cb.MoveTo(110, 740);
                        cb.LineTo(480, 740);
                        cb.Stroke();
                    }
                }
                else if (itype == 1)
                {
                    // These are the type 1 cover keys. After the loop, index 0 holds the Zbr
                    // value, 1 Xmmc, 2 Tbzj (the amount), 3 Tbr, 4 TbrDb, 5 BZR, 6 BzTime and 7
                    // FhTime. The rows below print them in that order.
                    String[] arry = new string[8]{"Zbr","Xmmc","Tbzj","Tbr","TbrDb",
                                                     "BZR",                    
                                                     "BzTime",
                                                     "FhTime",};


                    // Every key here follows one rule: a dicNew value counts only if it is neither
                    // empty nor "0", then Mydic, then the empty string. Unlike the type 0/2 loop,
                    // no key is limited to Mydic. A non-empty variable-library value for Zbr or
                    // BZR therefore takes precedence on this cover.
                    for (int iii = 0; iii < arry.GetLength(0); iii++)
                    {
                        if (dicNew.ContainsKey(arry[iii]))
                        {
                            if (dicNew[arry[iii]].str != "" && dicNew[arry[iii]].str != "0")
                            {
                                arry[iii] = dicNew[arry[iii]].str;
                            }
                            else if (Mydic.ContainsKey(arry[iii]))
                            {
                                arry[iii] = Mydic[arry[iii]].str;
                            }
                            else
                            {
                                arry[iii] = "";
                            }
                        }
                        else if (Mydic.ContainsKey(arry[iii]))
                        {
                            arry[iii] = Mydic[arry[iii]].str;
                        }
                        else
                        {
                            arry[iii] = "";
                        }
                    }
                    // The 投标总价 (total bid price) title comes first, without the project-name line
                    // the other covers print above their titles.
                    paragraph = new Paragraph("投 标 总 价", fontTitle);
                    paragraph.Alignment = 1;
                    document.Add(paragraph);

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);


                    // The table for this cover uses widthsall (20:30:20:30) with 1-point padding
                    // and spacing. Like the other covers, it is emptied with DeleteAllRows after
                    // each Add and refilled.
                    tab1 = new Table(4);
                    tab1.BorderWidth = 0;
                    tab1.WidthPercentage = 100;
                    tab1.Cellpadding = 1f;
                    tab1.Cellspacing = 1f;
                    tab1.SetWidths(widthsall);

                    cell = new Cell(new Paragraph("招    标   人 ：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    // Value cells here span the three remaining columns and set only the bottom
                    // border width. Their other border settings stay at the Cell defaults, whereas
                    // label cells set BorderWidth to 0.
                    cell = new Cell(new Paragraph(arry[0], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("工 程  名 称：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[1], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("投标总价(小写)：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 2;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[2], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("(大写)：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 2;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    // Only a non-empty amount is passed to GetCnString. An empty one leaves a
                    // three-space cell beside the (大写) label.
                    if (arry[2] != "")
                    {
                        cell = new Cell(new Paragraph(Money2Word.Class1.GetCnString(arry[2]), font8));
                    }
                    else
                    {
                        cell = new Cell(new Paragraph("   ", font8));
                    }
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("投    标   人：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[3], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    // The 法定代表人 label spans all four columns on its own row. Its continuation
                    // 或其授权人 then sits beside the TbrDb value, so the label reads across two rows.
                    cell = new Cell(new Paragraph("法 定 代 表 人", font8));
                    cell.Colspan = 4;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph("或 其 授 权 人：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[4], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("编   制   人：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[5], font8));
                    cell.Colspan = 3;
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    document.Add(tab1);
                    tab1.DeleteAllRows();

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    cell = new Cell(new Paragraph("编  制  时  间：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    // The last row holds two label/value pairs side by side, each value in a
                    // single column instead of spanning three.
                    cell = new Cell(new Paragraph(arry[6], font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph("复  核  时  间：", font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 0;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidth = 0;
                    tab1.AddCell(cell);

                    cell = new Cell(new Paragraph(arry[7], font8));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cell.BorderWidthBottom = 0.5f;
                    tab1.AddCell(cell);
                    document.Add(tab1);
                    tab1.DeleteAllRows();
                    cb.SetLineWidth(0.5f);
                    cb.Stroke();
                }

                // dicNew is emptied before the notes and sub-tables are written.
                dicNew.Clear();
                // The notes section is written only when strsmfile exists. Otherwise this method
                // adds no page break, and the sub-table stage continues from the cover page.
                if (File.Exists(strsmfile))
                {
                    // The notes start on a fresh page after the cover.
                    document.NewPage();

                    paragraph = new Paragraph("工程量清单编制说明", fontTitle);
                    paragraph.Alignment = 1;
                    document.Add(paragraph);

                    paragraph = new Paragraph("  ", fontTitle);
                    document.Add(paragraph);

                    // The second top-level bookmark, 总说明, is created after the new page has begun,
                    // so it points to the notes page.
                    pd = new PdfDestination(PdfDestination.FIT);
                    cb = writer.DirectContent;
                    root = cb.RootOutline;
                    out1 = new PdfOutline(root, pd, "总说明");
                    paragraph = new Paragraph("  ", font6);
                    document.Add(paragraph);
                    paragraph = new Paragraph("      ", font6);
                    document.Add(paragraph);

                    // Each page of strsmfile is imported as a template and stamped onto the
                    // output's direct content.
                    PdfReader reader = new PdfReader(strsmfile);

                    int n = reader.NumberOfPages;
                    
                    // Only the first page's size is read, so one scale factor serves every
                    // imported page. Pages of other widths in the notes file are scaled by the
                    // first page's ratio.
                    Rectangle pageSize = reader.GetPageSize(1);

                    for (int page = 1; page <= n; page++)
                    {
                        // Page 1 is stamped onto the page that already holds the notes title and
                        // spacer lines. Each later page gets a new output page first.
                        if (page != 1)
                            document.NewPage();

                        PdfImportedPage ip = writer.GetImportedPage(reader, page);

                        // Scales the imported page to the output page width. Example: a
                        // 612-point-wide source page in a 595-point-wide output gives a factor of
                        // about 0.972.
                        float factor = (float)document.PageSize.Width / (float)pageSize.Width;

                        // The matrix (factor, 0, 0, factor, 0, 0) scales both axes by the same
                        // factor, with no rotation or offset. This anchors the imported page at
                        // the output page's lower-left corner.
                        cb.AddTemplate(ip, factor, 0, 0, factor, 0, 0);
                    }
                }
                // The shared ipagecount field now holds the writer's current page number after the
                // cover and notes.
                ipagecount = writer.PageNumber;
                
                // WriteSubTable receives the same input file and cover type, and its false result
                // is passed straight back.
                if (!WriteSubTable(strJJB, itype))
                {
                    return false;
                }

                return true;
            }
            catch (System.Exception)
            {
                // Any exception from the cover, the notes import or the sub-table stage ends here.
                // Nothing is shown to the user and the document is not closed; the caller only
                // sees false.
                return false;
            }
        }
    }
}
