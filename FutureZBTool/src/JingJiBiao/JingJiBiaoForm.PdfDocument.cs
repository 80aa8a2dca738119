/*
 * Builds the opening pages of a PDF with iTextSharp, hands the rest of the output to
 * WriteSubTable, and separately walks an XML tree to collect fee rows into dicfywj. WriteCellToPDF
 * works on the shared document, writer and outline fields, which it expects to be created already.
 * It resolves each cover field from dicNew (filled from strxmlblk), falls back to dic2 (filled
 * from the strJJB file), and lays out one of three cover layouts chosen by itype. After the cover
 * it imports pages from an optional signature PDF and an optional description PDF, each under its
 * own bookmark, and records the reached page number in ipagecount before calling WriteSubTable.
 * ReadInfoForFywj passes the first grandchild of each child node to FindInfoForFywj, which
 * recurses through children and siblings and, at the first row of QdBt, Csxm1Mx, QtxmMx and GfsjMx
 * lists, adds entries keyed "1.n", "2.n", "3.n" and "4.n", skipping keys already present.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using LCFileBrowser;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// 将字符串写入到PDF文档中
        /// </summary>
        /// <param name="JJB"></param>
        private bool WriteCellToPDF(string strJJB, string strsmfile, string signatureAttachmentPdf, string strPDF, int itype)
        {
            // Returns true only when the cover, the attachments and WriteSubTable all succeed; a
            // failed read or any thrown exception returns false. itype 0 and 2 share one field
            // lookup and itype 1 uses its own, while any other value adds no cover content but
            // still imports the attachments. ipagecount is reset to 1 here and is replaced with
            // the writer's page number only after the cover and attachments are done, so an early
            // return leaves it at 1.
            ipagecount = 1;
            //封面字体定义
            string str = BelleTix.FuncLib.SystemFolder();
            // The font folder is taken from the path BelleTix.FuncLib.SystemFolder returns: the
            // parent that Directory.GetParent yields, with fonts\SIMSUN.TTC appended.
            str = Directory.GetParent(str).ToString();
            // The ",0" suffix picks the first face in the TrueType collection, and IDENTITY_H is
            // the horizontal Unicode encoding iTextSharp needs to write Chinese glyphs; false
            // leaves the font unembedded. The result goes into the baseSunFont field, not a local.
            baseSunFont = BaseFont.CreateFont(str + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);
            // Point sizes: fontNormal140 is 20 and serves both headings and blank spacer lines,
            // fontNormal12 is 12 and is used on the itype 1 cover, and fontNormal7 is created at
            // 10 and carries most other cover text.
            iTextSharp.text.Font fontNormal140 = new iTextSharp.text.Font(baseSunFont, 20);

            iTextSharp.text.Font fontNormal16 = new iTextSharp.text.Font(baseSunFont, 16);
            iTextSharp.text.Font fontNormal12 = new iTextSharp.text.Font(baseSunFont, 12);
            iTextSharp.text.Font fontNormal10 = new iTextSharp.text.Font(baseSunFont, 10);
            iTextSharp.text.Font fontNormal7 = new iTextSharp.text.Font(baseSunFont, 10);
            // Relative weights for the four-column cover tables (label, value, label, value). The
            // weights sum to 100, so each reads as a percent of the table width: 15% per label
            // column and 35% per value column. The itype 2 branch overwrites the first two
            // entries.
            int[] widths1 = new int[4] { 15, 35, 15, 35 };//表格列的宽度
            // Weights for the itype 1 table: 20% for each label column and 30% for each value
            // column.
            int[] widths2 = new int[4] { 20, 30, 20, 30 };//表格列的宽度
            // Holds the text of the value cell being built; it is reassigned before each value
            // cell.
            string strt = "";
            try
            {
                // A blank line opens the first page; Alignment 0 is left-aligned.
                iTextSharp.text.Paragraph pt = new iTextSharp.text.Paragraph("  ", fontNormal7);//将文字写入到PDF中
                pt.Alignment = 0;
                // If the first Add throws, the same paragraph is added once more. An exception
                // from that second attempt falls through to the outer catch, which returns false.
                try
                {
                    document.Add(pt);
                }
                catch (System.Exception)
                {
                    document.Add(pt);
                }



                // FIT makes the bookmark show the whole page when it is followed.
                pd = new PdfDestination(PdfDestination.FIT);

                // cb is the writer's direct content layer, used later for rules and imported
                // pages; root is the top-level outline.
                cb = writer.DirectContent;
                root = cb.RootOutline;
                // Adds a top-level bookmark titled 封面. out1 keeps it until the description
                // section, if present, overwrites out1 with its own bookmark.
                out1 = new PdfOutline(root, pd, "封面");

                // One Table object is reused for each cover. After each document.Add its rows are
                // deleted, so the next block starts empty but keeps the widths, padding and
                // spacing set when it was created.
                iTextSharp.text.Table sjb;

                //读取编辑变量库文件
                string xmls = strxmlblk;
                // Clearing first keeps entries from an earlier run of this method out of the
                // lookups below.
                dicNew.Clear();
                // On this failure the document is closed before returning false; the dic2 failure
                // just below returns false without closing it.
                if (!SaveXMLtoDic(xmls, dicNew))
                {
                    MessageBox.Show("读取变量库文件失败");
                    document.Close();
                    return false;
                }
                //保存清单文件信息，包括编制人等
                System.Collections.Generic.Dictionary<string, Value> dic2 = new System.Collections.Generic.Dictionary<string, Value>();
                // dic2 is filled from strJJB. It is the fallback source whenever dicNew lacks a
                // field or, depending on the branch, holds an empty or "0" value.
                if (!GetTbzjFromXML(strJJB, dic2))
                {
                    MessageBox.Show("读取文件信息发生错误！！");
                    return false;
                }
                // itype 0 and 2 share the field lookup below and differ only in layout. itype 1
                // has its own key list, and any other value goes straight to the attachments.
                if (itype == 0 || itype == 2)
                {
                    // Advances the progress form by one step; on this path, progress is reported
                    // only for itype 0 and 2.
                    msgfm.SetProgressBarIncrement(1, "正在生成工程量清单封面...");
                    // Each key is replaced in place by its resolved value, which fixes the indexes
                    // used below: 0 Xmmc, 1 Zbr, 2 Zxr, 3 ZbrDb, 4 ZxrDb, 5 Bzr, 6 Fhr, 7 BzTime,
                    // 8 FhTime.
                    string[] strValues = new string[] {"Xmmc","Zbr", "Zxr", "ZbrDb", "ZxrDb",
										"Bzr", "Fhr", "BzTime", "FhTime" };

                    // A non-empty dicNew value wins, otherwise the dic2 value, otherwise "". For
                    // example, Xmmc stored in dicNew as "" and in dic2 as "A" resolves to "A".
                    // Here a dicNew value of "0" counts as filled, unlike the itype 1 list.
                    for (int i = 0; i < strValues.GetLength(0); i++)
                    {
                        // Bzr, matched case-insensitively through ToLower, is read only from dic2
                        // and ignores dicNew entirely.
                        if (strValues[i].ToLower() == "bzr")
                        {
                            if (dic2.ContainsKey(strValues[i]))
                            {
                                strValues[i] = dic2[strValues[i]].str;
                            }
                            else
                            {
                                strValues[i] = "";
                            }
                        }
                        else
                        {
                            if (dicNew.ContainsKey(strValues[i]))
                            {
                                if (dicNew[strValues[i]].str != "")
                                {
                                    strValues[i] = dicNew[strValues[i]].str;
                                }
                                else
                                {
                                    if (dic2.ContainsKey(strValues[i]))
                                    {
                                        strValues[i] = dic2[strValues[i]].str;
                                    }
                                    else
                                    {
                                        strValues[i] = "";
                                    }
                                }
                            }
                            else
                            {
                                if (dic2.ContainsKey(strValues[i]))
                                {
                                    strValues[i] = dic2[strValues[i]].str;
                                }
                                else
                                {
                                    strValues[i] = "";
                                }
                            }
                        }
                    }
                    // itype 0 cover: a project line, the heading, then four table blocks of label
                    // and value cells drawn from strNameCn[0] to strNameCn[11]. The blocks are
                    // separated by blank 20-point paragraphs that act as vertical spacing.
                    if (itype == 0)
                    {
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        // An empty project name is replaced by a run of full-width spaces followed
                        // by 工程, which leaves a blank ahead of that word on the cover.
                        if (strValues[0] != "")
                        {
                            pt = new iTextSharp.text.Paragraph(strValues[0], fontNormal7);//将文字写入到PDF中
                        }
                        else
                        {
                            pt = new iTextSharp.text.Paragraph("　　　　　　　　　　　　　　　　工程", fontNormal7);//将文字写入到PDF中
                        }
                        // Alignment 1 centres the paragraph.
                        pt.Alignment = 1;
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal7);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("工  程  量  清  单", fontNormal140);//将文字写入到PDF中
                        pt.Alignment = 1;
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);


                        // Four columns with no border, stretched to the full available width, with
                        // 2 points of padding and spacing.
                        sjb = new iTextSharp.text.Table(4);
                        sjb.SetWidths(widths1);
                        sjb.BorderWidth = 0f;//设置表格的边距
                        sjb.Cellpadding = 2f;
                        sjb.Cellspacing = 2;
                        sjb.WidthPercentage = 100;//设置表格的宽度为页面的100%

                        // strNameCn is read in order. A block opens with a pair of heading cells
                        // (here 0 and 1) that pass 2 as the third argument, then labels [2] and
                        // [3], each followed by a value cell, so the array needs at least 12
                        // entries. Label cells pass 0 and -1 as the sixth and ninth arguments,
                        // value cells pass 1 and 0.5f; CreateNewCell decides what these mean.
                        CreateNewCell(strNameCn[0], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strNameCn[1], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);

                        // An empty Zbr becomes one space and an empty Zxr below becomes two
                        // spaces; the later fields stay "".
                        if (strValues[1] != "")
                        {
                            strt = strValues[1];
                        }
                        else
                        {
                            strt = " ";
                        }
                        CreateNewCell(strNameCn[2], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[2] != "")
                        {
                            strt = strValues[2];
                        }
                        else
                        {
                            strt = "  ";
                        }
                        CreateNewCell(strNameCn[3], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        // The block is added to the document, then its rows are cleared so the
                        // next block can reuse the same table settings.
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        // Second block: headings strNameCn[4] and [5], then ZbrDb and ZxrDb under
                        // labels [6] and [7].
                        CreateNewCell(strNameCn[4], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strNameCn[5], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        if (strValues[3] != "")
                        {
                            strt = strValues[3];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[6], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[4] != "")
                        {
                            strt = strValues[4];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[7], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        // The third block has no heading pair: Bzr and Fhr sit under labels [8]
                        // and [9].
                        if (strValues[5] != "")
                        {
                            strt = strValues[5];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[8], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[6] != "")
                        {
                            strt = strValues[6];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[9], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        // Fourth block: BzTime and FhTime under labels [10] and [11].
                        if (strValues[7] != "")
                        {
                            strt = strValues[7];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[10], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 1, 0, 0.5f, sjb);
                        if (strValues[8] != "")
                        {
                            strt = strValues[8];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[11], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        // Draws a 0.5-point rule on the current page from x 110 to x 480 at y 740,
                        // making it 370 points long. The coordinates are PDF user space, measured
                        // from the bottom-left corner of the page.
                        cb.SetLineWidth(0.5f);
                        cb.MoveTo(110, 740);
                        cb.LineTo(480, 740);
                        cb.Stroke();
                    }
                    else if (itype == 2)
                    {

                        // itype 2 cover: a project line, the heading, an amount block, then the
                        // same four label blocks as itype 0, with the left-column labels indented.
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        //得到预算金额数
                        string str3 = "";
                        // Tbzj uses a stricter rule than the loop above: dicNew wins only when its
                        // value is neither "" nor "0", otherwise dic2, otherwise "". For example,
                        // a dicNew value of "0" with a dic2 value of "12500" gives "12500".
                        if (dicNew.ContainsKey("Tbzj"))
                        {
                            if (dicNew["Tbzj"].str != "" && dicNew["Tbzj"].str != "0")
                            {
                                str3 = dicNew["Tbzj"].str;
                            }
                            else if (dic2.ContainsKey("Tbzj"))
                            {
                                str3 = dic2["Tbzj"].str;
                            }
                            else
                            {
                                str3 = "";
                            }
                        }
                        else
                        {
                            if (dic2.ContainsKey("Tbzj"))
                            {
                                str3 = dic2["Tbzj"].str;
                            }
                            else
                            {
                                str3 = "";
                            }

                        }

                        if (strValues[0] != "")
                        {
                            pt = new iTextSharp.text.Paragraph(strValues[0], fontNormal7);//将文字写入到PDF中
                        }
                        else
                        {
                            pt = new iTextSharp.text.Paragraph("　　　　　　　　　　　　　　　　工程", fontNormal7);//将文字写入到PDF中
                        }
                        pt.Alignment = 1;
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal7);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("招标控制价", fontNormal140);//将文字写入到PDF中
                        pt.Alignment = 1;
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        // Changes widths1 to 20:30:15:35 for the remaining tables of this branch.
                        // widths1 is local, so the change lasts only for this call.
                        sjb = new iTextSharp.text.Table(4);
                        widths1[0] = 20;
                        widths1[1] = 30;
                        sjb.SetWidths(widths1);
                        sjb.BorderWidth = 0f;//设置表格的边距
                        sjb.Cellpadding = 2f;
                        sjb.Cellspacing = 2;
                        sjb.WidthPercentage = 100;//设置表格的宽度为页面的100%  
                        // Amount rows: a label, the amount cell, then a label for the amount in
                        // words and the words cell. The amount and words cells pass 3 as their
                        // third argument, where the side-by-side value cells pass 0.
                        CreateNewCell("招标控制价(小写)：", fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        CreateNewCell(str3, fontNormal7, 3, 0, true, 1, 5, 0, 0.5f, sjb);
                        CreateNewCell("(大写)：", fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        string strMoney = null;
                        // The amount is converted only when present; an empty amount shows as two
                        // spaces and GetCnString is not called.
                        if (str3 == "")
                        {
                            strMoney = "  ";
                        }
                        else
                        {
                            strMoney = Money2Word.Class1.GetCnString(str3);//转换为大写字符
                        }
                        CreateNewCell(strMoney, fontNormal7, 3, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        // Same four blocks and the same strValues and strNameCn indexes as the
                        // itype 0 cover, except that left-column label cells pass 2 as the sixth
                        // argument where right-column labels pass 0.
                        CreateNewCell(strNameCn[0], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strNameCn[1], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        if (strValues[1] != "")
                        {
                            strt = strValues[1];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[2], fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[2] != "")
                        {
                            strt = strValues[2];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[3], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);

                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        // Left-column labels in these blocks get seven leading spaces;
                        // right-column labels do not.
                        CreateNewCell("       " + strNameCn[4], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strNameCn[5], fontNormal7, 2, 0, true, 0, 5, 0, -1, sjb);
                        if (strValues[3] != "")
                        {
                            strt = strValues[3];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell("       " + strNameCn[6], fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[4] != "")
                        {
                            strt = strValues[4];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[7], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);

                        if (strValues[5] != "")
                        {
                            strt = strValues[5];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell("       " + strNameCn[8], fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[6] != "")
                        {
                            strt = strValues[6];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[9], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                        document.Add(pt);
                        if (strValues[7] != "")
                        {
                            strt = strValues[7];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell("       " + strNameCn[10], fontNormal7, 0, 0, true, 2, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        if (strValues[8] != "")
                        {
                            strt = strValues[8];
                        }
                        else
                        {
                            strt = "";
                        }
                        CreateNewCell(strNameCn[11], fontNormal7, 0, 0, true, 0, 5, 0, -1, sjb);
                        CreateNewCell(strt, fontNormal7, 0, 0, true, 1, 5, 0, 0.5f, sjb);
                        document.Add(sjb);
                        sjb.DeleteAllRows();

                        // The same 0.5-point rule as on the itype 0 cover, at the same position.
                        cb.SetLineWidth(0.5f);
                        cb.MoveTo(110, 740);
                        cb.LineTo(480, 740);
                        cb.Stroke();
                    }
                }

                else if (itype == 1)//投标报价单
                {
                    // Resolved in place, giving 0 Zbr, 1 Xmmc, 2 Tbzj, 3 Tbr, 4 TbrDb, 5 Bzr, 6
                    // BzTime, 7 FhTime.
                    string[] strValues = new string[] {"Zbr","Xmmc","Tbzj","Tbr",
															"TbrDb","Bzr","BzTime","FhTime" };
                    // Every key here, Bzr included, takes the dicNew value only when it is neither
                    // "" nor "0", else dic2, else "". For example, Tbzj of "0" in dicNew and
                    // absent from dic2 resolves to "", so the amount-in-words row shows blanks.
                    for (int i = 0; i < strValues.GetLength(0); i++)
                    {
                        if (dicNew.ContainsKey(strValues[i]))
                        {
                            if (dicNew[strValues[i]].str != "" && dicNew[strValues[i]].str != "0")
                            {
                                strValues[i] = dicNew[strValues[i]].str;
                            }
                            else
                            {
                                if (dic2.ContainsKey(strValues[i]))
                                {
                                    strValues[i] = dic2[strValues[i]].str;
                                }
                                else
                                {
                                    strValues[i] = "";
                                }
                            }
                        }
                        else
                        {
                            if (dic2.ContainsKey(strValues[i]))
                            {
                                strValues[i] = dic2[strValues[i]].str;
                            }
                            else
                            {
                                strValues[i] = "";
                            }
                        }
                    }
                    // Unlike the other covers, the heading follows the opening blank line
                    // directly, with no project line above it.
                    pt = new iTextSharp.text.Paragraph("投 标 总 价", fontNormal140);//将文字写入到PDF中
                    pt.Alignment = 1;
                    document.Add(pt);

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);

                    // Same reuse pattern as the other covers, but using widths2 and 1 point of
                    // padding and spacing; each block below holds one labelled row.
                    sjb = new iTextSharp.text.Table(4);
                    sjb.BorderWidth = 0f;
                    sjb.WidthPercentage = 100;
                    sjb.Cellpadding = 1f;
                    sjb.Cellspacing = 1;
                    sjb.SetWidths(widths2);

                    // Label cells use fontNormal12 and pass 0f as the eighth argument; value cells
                    // pass 3 as the third argument and -1 as the eighth.
                    CreateNewCell("招    标   人 ：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[0], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    CreateNewCell("工 程  名 称：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[1], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    CreateNewCell("投标总价(小写)：", fontNormal12, 0, 0, true, 2, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[2], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    CreateNewCell("(大写)：", fontNormal12, 0, 0, true, 2, 5, 0f, -1, sjb);
                    string strMoney;
                    // Only a non-empty amount is converted to words; an empty one shows as three
                    // spaces. A "0" from dicNew never arrives here, though dic2 can still supply
                    // "0".
                    if (strValues[2] != "")
                    {
                        strMoney = Money2Word.Class1.GetCnString(strValues[2]);//转换为大写字符
                    }
                    else
                    {
                        strMoney = "   ";
                    }
                    CreateNewCell(strMoney, fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    CreateNewCell("投    标   人：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[3], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    // The legal representative label is split over two cells: the first passes 4
                    // as its third argument, and the second holds the rest of the label before the
                    // value cell.
                    CreateNewCell("法 定 代 表 人", fontNormal12, 4, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell("或 其 授 权 人：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[4], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    CreateNewCell("编   制   人：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[5], fontNormal12, 3, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);
                    sjb.DeleteAllRows();

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    // The last row puts BzTime and FhTime side by side, so both value cells pass 0
                    // instead of 3 as the third argument.
                    CreateNewCell("编  制  时  间：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[6], fontNormal12, 0, 0, true, 1, 5, -1, 0.5f, sjb);
                    CreateNewCell("复  核  时  间：", fontNormal12, 0, 0, true, 0, 5, 0f, -1, sjb);
                    CreateNewCell(strValues[7], fontNormal12, 0, 0, true, 1, 5, -1, 0.5f, sjb);
                    document.Add(sjb);

                    sjb.DeleteAllRows();
                    cb.SetLineWidth(0.5f);
                    cb.Stroke();
                }

                // dicNew is emptied once the cover is built, so anything that reads it after this
                // point finds no entries until it is filled again.
                dicNew.Clear();

                //加载编制人及复核人加盖执业印章页
                if (System.IO.File.Exists(signatureAttachmentPdf))
                {
                    // File.Exists returns false for a null, empty or missing path, and in those
                    // cases the signature pages are left out. Otherwise a fresh page is started
                    // and bookmarked, and this bookmark is not stored in out1.
                    document.NewPage();
                    pd = new PdfDestination(PdfDestination.FIT);

                    cb = writer.DirectContent;
                    root = cb.RootOutline;
                    new PdfOutline(root, pd, "编制人及复核人加盖执业印章页");
                    float f3 = document.LeftMargin;//正文左边界距离页面左边的距离
                    float f4 = document.BottomMargin;//正文底边界厘米页面底部的距离
                    double d4 = document.PageSize.Width - document.LeftMargin - document.RightMargin;//页面宽度减去左右边距。即页面宽 
                    double d5 = document.PageSize.Height - document.TopMargin - document.BottomMargin;//页面高度减去上下边距。即页面高

                    // The size of the first source page sets the scale for every imported page.
                    PdfReader reader = new PdfReader(signatureAttachmentPdf);
                    int n = reader.NumberOfPages;//获取PDF的总页数
                    Rectangle psize = reader.GetPageSize(1);//获取沙盘的页面尺寸
                    // Pages are 1-based. The first imported page goes on the page opened above,
                    // and each later one gets its own new page.
                    for (int j = 1; j <= n; j++)//循环取出每一页
                    {
                        if (j != 1)
                        {
                            document.NewPage();
                        }
                        PdfImportedPage newPage = writer.GetImportedPage(reader, j);//取得总说明PDF的每一页
                        // The horizontal scale is the output page width divided by the source page
                        // width. For example, an 842-point-wide source placed on a 595-point-wide
                        // page gives about 0.707.
                        float width = (float)document.PageSize.Width / (float)psize.Width;
                        // The template is placed at the bottom-left corner of the page, ignoring
                        // margins. It is scaled across by the width ratio and vertically by a
                        // fixed 0.9, so its proportions hold only when the ratio happens to be
                        // 0.9.
                        cb.AddTemplate(newPage, width, 0, 0, 0.9f, 0, 0);
                    }
                }

                //加载总说明
                if (System.IO.File.Exists(strsmfile))
                {
                    // File.Exists decides the same way for strsmfile. The description section gets
                    // a centred heading, blank lines and a bookmark stored in out1, then the
                    // imported pages.
                    document.NewPage();
                    pt = new iTextSharp.text.Paragraph("总 说 明", fontNormal140);//将文字写入到PDF中
                    pt.Alignment = 1;
                    document.Add(pt);

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal140);//将文字写入到PDF中
                    document.Add(pt);
                    pd = new PdfDestination(PdfDestination.FIT);

                    cb = writer.DirectContent;
                    root = cb.RootOutline;
                    out1 = new PdfOutline(root, pd, "工程量清单总说明");

                    pt = new iTextSharp.text.Paragraph("  ", fontNormal7);//将文字写入到PDF中
                    document.Add(pt);
                    pt = new iTextSharp.text.Paragraph("      ", fontNormal7);//将文字写入到PDF中
                    document.Add(pt);

                    // Same import loop as the signature pages, reading strsmfile.
                    PdfReader reader = new PdfReader(strsmfile);
                    int n = reader.NumberOfPages;//获取PDF的总页数
                    Rectangle psize = reader.GetPageSize(1);//获取沙盘的页面尺寸
                    for (int j = 1; j <= n; j++)//循环取出每一页
                    {
                        if (j != 1)
                        {
                            document.NewPage();
                        }
                        // The first imported page is drawn at the bottom-left corner of the page
                        // that already holds the heading.
                        PdfImportedPage newPage = writer.GetImportedPage(reader, j);//取得总说明PDF的每一页
                        float width = (float)document.PageSize.Width / (float)psize.Width;
                        // Both axes use the width ratio, so the source page keeps its proportions;
                        // a 612-point-wide source on a 595-point-wide page is scaled by about
                        // 0.972 in each direction.
                        cb.AddTemplate(newPage, width, 0, 0, width, 0, 0);

                    }
                }

                // writer.PageNumber is the number of the page now being written, counted after the
                // cover and any imported pages.
                ipagecount = writer.PageNumber;//获取当前文档写到了第几页

                // WriteSubTable continues the same document with the same strJJB and itype, and
                // its result becomes this method's result.
                if (!WriteSubTable(strJJB, itype))
                {
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception from the lookups, layout or imports ends here and is reported only
                // as false, with no message and without closing the document.
                return false;
            }
        }

        /// <summary>
        /// 遍历xml读取每一条记录
        /// </summary>
        /// <param name="xmlnd"></param>
        private bool ReadInfoForFywj(System.Xml.XmlNode xmlndgcxx)
        {
            // Visits each direct child of xmlndgcxx and hands only that child's first child to
            // FindInfoForFywj, which reaches the siblings itself. Returns true even when nothing
            // is found or the node has no children; it returns false only when an exception
            // escapes, including one raised while filling dicfywj.
            try
            {
                if (xmlndgcxx.HasChildNodes)
                {
                    System.Xml.XmlNodeList xmlndlistgcxx = xmlndgcxx.ChildNodes;
                    System.Xml.XmlNode xmlndgcxxsingle;
                    for (int i = 0; i < xmlndlistgcxx.Count; i++)
                    {
                        xmlndgcxxsingle = xmlndlistgcxx.Item(i);
                        if (xmlndgcxxsingle.HasChildNodes)
                        {
                            // A child with no children of its own is skipped.
                            FindInfoForFywj(xmlndgcxxsingle.ChildNodes.Item(0));
                        }
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 查找到第一个明细节点
        /// </summary>
        /// <param name="ndmx"></param>
        private void FindInfoForFywj(System.Xml.XmlNode ndmx)
        {
            // Recursive walk. Each call checks whether the node opens a fee row list, descends
            // into its first child, then moves to the next sibling unless the node's name is one
            // of the row names listed at the end. Each step, down or sideways, is a nested call,
            // so a long run of siblings nests that many calls deep.
            string str = "";
            str = ndmx.LocalName;

            // IndexOf must be greater than 0, so "mx" or "bt" has to appear after the first
            // character: "QdBt" gives 2 and passes, while a name beginning with "bt" gives 0 and
            // fails.
            if (str.ToLower().IndexOf("mx") > 0 || str.ToLower().IndexOf("bt") > 0)
            {
                // Only the first node of a sibling list has no previous sibling. Each list is
                // therefore scanned once, through its parent's ChildNodes, whichever of its nodes
                // the walk reaches later.
                if (ndmx.PreviousSibling == null)
                {
                    System.Xml.XmlNodeList xmlndlistmx = ndmx.ParentNode.ChildNodes;
                    // QdBt rows are keyed "1.1", "1.2" and so on by their position among the
                    // parent's children; a key already in dicfywj is left unchanged.
                    if (ndmx.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                    {
                        System.Xml.XmlNode xmlndsinglemx;
                        string key1 = "";//定义键值

                        for (int i = 0; i < xmlndlistmx.Count; i++)
                        {

                            xmlndsinglemx = xmlndlistmx.Item(i);

                            key1 = "1." + (i + 1).ToString();
                            if (dicfywj.ContainsKey(key1))
                            {

                            }

                            else
                            {
                                // valfy is a single field that is refilled for each row before it
                                // is added.
                                valfy.strmc = "";
                                if (xmlndsinglemx.Attributes.GetNamedItem("Mc") != null)
                                {
                                    valfy.strmc = xmlndsinglemx.Attributes.GetNamedItem("Mc").Value;
                                }

                                valfy.strje = "";
                                if (xmlndsinglemx.Attributes.GetNamedItem("Je") != null)
                                {
                                    str = xmlndsinglemx.Attributes.GetNamedItem("Je").Value;
                                    // Je, and Zgj below, are kept only when the parsed value
                                    // exceeds 0.001 in magnitude. "0.0005" leaves the field "",
                                    // while "1200.50" is stored as dtemp.ToString(), which gives
                                    // "1200.5" in a culture that uses a dot as its decimal
                                    // separator.
                                    dtemp = StrToDouble(str);
                                    if (Math.Abs(dtemp) > 0.001)
                                    {
                                        valfy.strje = dtemp.ToString();
                                    }
                                }
                                valfy.strzgj = "";

                                if (xmlndsinglemx.Attributes.GetNamedItem("Zgj") != null)
                                {
                                    str = xmlndsinglemx.Attributes.GetNamedItem("Zgj").Value;
                                    dtemp = StrToDouble(str);
                                    if (Math.Abs(dtemp) > 0.001)
                                    {
                                        valfy.strzgj = dtemp.ToString();
                                    }
                                }
                                dicfywj.Add(key1, valfy);
                            }
                        }
                    }
                    else if (ndmx.LocalName.Equals("Csxm1Mx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Csxm1Mx yields at most one entry, "2.1", taken from the first row whose
                        // trimmed Xmlb is "1". iindex is never raised, and the loop stops at once
                        // if "2.1" already exists, or right after the first match.
                        System.Xml.XmlNode xmlndsinglemx;
                        string key1 = "";//定义键值
                        int iindex = 1;
                        for (int i = 0; i < xmlndlistmx.Count; i++)
                        {
                            xmlndsinglemx = xmlndlistmx.Item(i);
                            key1 = "2." + iindex.ToString();
                            if (dicfywj.ContainsKey(key1))
                            {
                                break;
                            }
                            else
                            {
                                // Rows without an Xmlb attribute, or with any value other than
                                // "1", are passed over.
                                if (xmlndsinglemx.Attributes.GetNamedItem("Xmlb") != null)//工程零星建筑工程不加
                                {
                                    str = xmlndsinglemx.Attributes.GetNamedItem("Xmlb").Value;
                                    str = str.Trim();
                                    if (str == "1")
                                    {
                                        valfy.strmc = "";
                                        valfy.strmc = xmlndsinglemx.Attributes.GetNamedItem("Mc").Value;

                                        valfy.strje = "";
                                        if (xmlndsinglemx.Attributes.GetNamedItem("Je") != null)
                                        {
                                            str = xmlndsinglemx.Attributes.GetNamedItem("Je").Value;
                                            dtemp = StrToDouble(str);
                                            if (Math.Abs(dtemp) > 0.001)
                                            {
                                                valfy.strje = dtemp.ToString();
                                            }
                                        }
                                        // strzgj is always "" for these rows.
                                        valfy.strzgj = "";
                                        dicfywj.Add(key1, valfy);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (ndmx.LocalName.Equals("QtxmMx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // QtxmMx rows whose Xmlb is "2.1" or "2.2" are skipped, and the rest are
                        // numbered "3.1", "3.2" and so on in document order. For example, Xmlb
                        // values "1", "2.1", "3" give "3.1" from the first row and "3.2" from the
                        // third.
                        System.Xml.XmlNode xmlndsinglemx;
                        string key1 = "";//定义键值
                        int iindex = 1;
                        for (int i = 0; i < xmlndlistmx.Count; i++)
                        {
                            xmlndsinglemx = xmlndlistmx.Item(i);

                            str = xmlndsinglemx.Attributes.GetNamedItem("Xmlb").Value;
                            if (str == "2.1" || str == "2.2")
                            {

                            }
                            else
                            {
                                key1 = "3." + iindex.ToString();
                                // iindex rises only when a row is stored. If "3.1" is already
                                // present, every row tests that same key and nothing is added, so
                                // the list is filled only once.
                                if (dicfywj.ContainsKey(key1))
                                {
                                }
                                else
                                {
                                    iindex++;//计算有几个有效的记录
                                    valfy.strmc = "";
                                    if (xmlndsinglemx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        valfy.strmc = xmlndsinglemx.Attributes.GetNamedItem("Mc").Value;
                                    }

                                    valfy.strje = "";
                                    if (xmlndsinglemx.Attributes.GetNamedItem("Je") != null)
                                    {
                                        str = xmlndsinglemx.Attributes.GetNamedItem("Je").Value;
                                        dtemp = StrToDouble(str);
                                        if (Math.Abs(dtemp) > 0.001)
                                        {
                                            valfy.strje = dtemp.ToString();
                                        }
                                    }
                                    valfy.strzgj = "";
                                    dicfywj.Add(key1, valfy);
                                }
                            }
                        }
                    }
                    else if (ndmx.LocalName.Equals("GfsjMx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // GfsjMx keeps only rows whose Fyxlb starts with "1.", numbered "4.1",
                        // "4.2" and so on. "1.3" is kept, while "2.1" and "10.1" are not.
                        System.Xml.XmlNode xmlndsinglemx;
                        string key1 = "";//定义键值
                        int iindex = 1;
                        for (int i = 0; i < xmlndlistmx.Count; i++)
                        {
                            xmlndsinglemx = xmlndlistmx.Item(i);
                            str = xmlndsinglemx.Attributes.GetNamedItem("Fyxlb").Value;
                            if (str.StartsWith("1."))
                            {
                                key1 = "4." + iindex.ToString();
                                // Same rule as the QtxmMx list: an existing "4.1" blocks every
                                // row.
                                if (dicfywj.ContainsKey(key1))
                                {
                                }
                                else
                                {
                                    iindex++;//计算有几个有效的记录
                                    valfy.strmc = "";
                                    if (xmlndsinglemx.Attributes.GetNamedItem("Mc") != null)
                                    {
                                        valfy.strmc = xmlndsinglemx.Attributes.GetNamedItem("Mc").Value;
                                    }
                                    valfy.strje = "";
                                    if (xmlndsinglemx.Attributes.GetNamedItem("Je") != null)
                                    {
                                        str = xmlndsinglemx.Attributes.GetNamedItem("Je").Value;
                                        dtemp = StrToDouble(str);
                                        if (Math.Abs(dtemp) > 0.001)
                                        {
                                            valfy.strje = dtemp.ToString();
                                        }
                                    }
                                    valfy.strzgj = "";
                                    dicfywj.Add(key1, valfy);
                                }
                            }
                        }
                    }
                }
            }
            // Depth first: the first child is walked before any sibling.
            if (ndmx.HasChildNodes)
            {
                FindInfoForFywj(ndmx.ChildNodes.Item(0));
            }
            // The walk moves sideways only from nodes whose lowercase name is not in this list.
            // When a list of these rows is entered through its first row, the walk covers that row
            // and its children but never visits the later rows one by one.
            str = ndmx.LocalName;
            str = str.ToLower();
            if (str != "fywjmx" && str != "gfsjmx" && str != "qdxdezjmx"
                && str != "qdxrcjhlmx" && str != "csxm1mx" && str != "csxdezjmx" && str != "csxrcjhlmx"
                && str != "qtxmmx" && str != "zljemx" && str != "clzgmx" && str != "zygczgmx" && str != "jrgmx" && str != "zcbfwfmx"
                && str != "fbrgyclmx" && str != "rcjhzmx")
            {
                if (ndmx.NextSibling != null)
                {
                    FindInfoForFywj(ndmx.NextSibling);
                }
            }
        }
    }
}
