/*
 * Renders economic-bid (经济标) XML data into a PDF with iTextSharp, and checks prices in that data
 * for consistency. CreateXmlToPDF validates the input files and sizes the progress bar through
 * GetRecorCount. It then opens the shared document and writer fields and hands off to
 * WriteCellToPDF, whose table writers, such as WriteCsxmFxToPdf and WriteToPDF, append to that
 * shared document. The field ipagecount marks the page where the current table began, so the
 * table's own page total can be stamped into a template once it ends. CheckJrg writes day-work
 * amount mismatches into a spreadsheet sheet, and CheckAllDjHj collects the codes of items whose
 * prices do not add up into string fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;
using System.Xml.XPath;
using System.Drawing;
using System.IO;
using System.Web;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

using BelleTix;



namespace JingJiBiao
{
    internal partial class JingJiBiaoForm : Form
    {
        #region 将返回费用表、规费税金表、清单及措施项目费用表的数据写入到pdf文件
        /// <summary>
        /// Has two modes. With bend false it builds the measure-item unit-price analysis table from
        /// the children of xmlndqdmx and adds it to the shared document. With bend true it only
        /// writes the finished table's page total into pTemp. bfirst adds a bookmark entry under
        /// out1. Page breaks are driven by writer.FitsPage with a margin of 60: on overflow the
        /// table is flushed, a new page is started and the current child is rendered again. Any
        /// exception makes it return false without logging.
        /// </summary>
        private bool WriteCsxmFxToPdf(iTextSharp.text.pdf.PdfTemplate pTemp, XmlNode xmlndqdmx, bool bfirst,bool bend)
        {
            string strBiaotiCn1 = "措施项目清单综合单价分析表";
            
            // Child element names that choose the branch below: Csxdezj children get the
            // unit-price layout, and Csxrcjhl children get the material layout with cached
            // material cells.
            string []strDjCsjjfxb = {"Csxdezj", "Csxrcjhl" };
            // Attribute names read for each resource row by MWriteOtherRows; strMBRgThis has one
            // slot per name and is passed alongside it.
            string []strMBRgCl = { "RcjId", "Rcjhl","Rcjhj", "Zgjbz", "Zcbz", "Zyclbz" };
            string []strMBRgThis = { "", "","","","","" };

            #region 使用全局中文字体定义

            // The parent of the folder from SystemFolder is treated as the Windows directory, and
            // SimSun is loaded from its fonts subfolder; IDENTITY_H encoding lets CJK text be
            // written into the PDF.
            string winDir = Directory.GetParent(BelleTix.FuncLib.SystemFolder()).ToString();

            iTextSharp.text.pdf.BaseFont Hei = iTextSharp.text.pdf.BaseFont.CreateFont(winDir + "\\fonts\\SIMSUN.TTC,0", iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);
            // The title uses the shared baseSunFont at 20 points; body text uses 10 points.
            iTextSharp.text.Font BTfontSun1 = new iTextSharp.text.Font(baseSunFont, 20);
            
            iTextSharp.text.pdf.BaseFont Sun = iTextSharp.text.pdf.BaseFont.CreateFont(winDir + "\\fonts\\SIMSUN.TTC,0", iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font cnfont1 = new iTextSharp.text.Font(Sun, 10);

            iTextSharp.text.Font textFontCn = new iTextSharp.text.Font(Sun, 10);
            #endregion

            Table table;
            iTextSharp.text.pdf.PdfDestination dest;
            iTextSharp.text.pdf.PdfContentByte cb;
            
            // True whenever the next row needs a page header first; it is passed by ref to
            // AddNewPage and DisposePageBreak, which manage it across page breaks.
            bool bisFirstTableMx = true;

            string strText = "";
            string strJe = "";

            XmlNode xmlnd;
            XmlNodeList xnlist;
            XmlNode xmlnddj;
            XmlNodeList xnlistdj;

            // dSum1 and dSum2 are filled by SubTotalAndNoCalMaterial in the Csxdezj branch and
            // later fed to the material summary. dThis1 and dThis2 are running totals of the
            // material section. dThisAdd1 and dThisAdd2 hold what the latest row added, so that
            // amount can be taken back out when the row moves to a new page.
            double dSum1 = 0.0d;
            double dSum2 = 0.0d;
            double dThis1 = 0.0d;
            double dThis2 = 0.0d;
            double dThisAdd1 = 0.0d;
            double dThisAdd2 = 0.0d;

            try
            {
                if (bend == false)
                {
                    // The table is 14 columns wide, with widths from icolCsmx, and spans the full
                    // page width.
                    table = new Table(14);
                    table.Cellpadding = 2f;
                    table.Cellspacing = 2f;
                    table.BorderWidth = 0.5f;
                    table.SetWidths(icolCsmx);
                    table.WidthPercentage = 100f;

                    iTextSharp.text.Paragraph BTparagraph = new iTextSharp.text.Paragraph(strBiaotiCn1, BTfontSun1);
                    // Alignment 1 is centred in iTextSharp.
                    BTparagraph.Alignment = 1;

                    cb = writer.DirectContent;
                    if (bfirst == true)
                    {
                        // A FIT destination shows the whole page when the bookmark is opened; only
                        // the first call adds the entry.
                        dest = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                        PdfOutline root = this.cb.RootOutline;
                        new iTextSharp.text.pdf.PdfOutline(out1, dest, strBiaotiCn1);
                    }
                    // Caches material cells by insertion index so the material block can be
                    // rebuilt after trailing rows are deleted at a page break. It is cleared at
                    // the start of each Csxrcjhl section and after every rebuild.
                    Dictionary<int, Cell> dictCellMaterial = new Dictionary<int, Cell>();
                    int icolNum = this.icolCsmx.GetLength(0);

                    int icount = xmlndqdmx.ChildNodes.Count;
                    xnlist = xmlndqdmx.ChildNodes;
                    for (int n = 0; n < xnlist.Count; n++)//取第一附录子目数
                    {
                        xmlnd = xnlist[n];
                        if (xmlnd.HasChildNodes == true)
                        {
                            if (xmlnd.LocalName == strDjCsjjfxb[0])
                            {
                                //如果是单价措施的清单综合单价分析表
                                string[] strMan = { "Rgf", "Clf", "Jxf", "Glf", "Lr", "Zgr", "Zcf", "Zhdj" };
                                // BillDetail returns the amount string and fills strMan by ref;
                                // strMan is later used for the subtotal and for the page-break
                                // handling.
                                strJe = BillDetail(xmlndqdmx, strJe, ref strMan);

                                StrToDouble(strJe);

                                double[] dMan = new double[6];

                                xnlistdj = xmlnd.ChildNodes;
                                for (int k = 0; k < xnlistdj.Count; k++)
                                {
                                    if (bisFirstTableMx == true)
                                    {
                                        // The header repeats project and unit name; icsmx is the
                                        // page counter shown on it.
                                        AddNewPage("工程名称：" + strPDFGCmc + "-" + strDwmc, BTparagraph, table, cnfont1, cb, pTemp, xmlndqdmx, "Xh", icsmx, ref bisFirstTableMx);
                                    }
                                    xmlnddj = xnlistdj[k];//措施项目清单子目
                                    AddOtherRows(xmlnddj, strJe, dMan, textFontCn, table);
                                    // k is passed by ref so the page-break handling can move the
                                    // loop position and render a row again on the next page.
                                    DisposePageBreak(table, false, ref k, ref bisFirstTableMx);
                                }
                                
                                // Closing rows of the Csxdezj block: two label texts taken from
                                // strcolQdmx at indices 20 and 21, then the subtotal, which adds
                                // into dSum1 and dSum2 by ref.
                                strText = strcolQdmx[20];
                                CreateNewCell(strText, textFontCn, 2, 0, true, 1, 5, -1f, -1f, table);
                                strText = strcolQdmx[21];
                                CreateNewCell(strText, textFontCn, 7, 0, true, 1, 5, -1f, -1f, table);
                                
                                SubTotalAndNoCalMaterial(strMan, textFontCn, table, ref dSum1, ref dSum2);
                                // Handles overflow caused by the subtotal rows just added.
                                DisposeBillPageBreak(table, BTparagraph, cnfont1, cb, pTemp, xmlndqdmx, strMan, false);

                            }
                            else if (xmlnd.LocalName == strDjCsjjfxb[1])
                            {
                                //如果是措施项目清单中分部分项
                                bool bisFirst = true;
                                // bisFirst triggers MaterialDetails to write the material header
                                // before the next row. bisAddSecPage tells it whether this is a
                                // continuation page. bisAddNewPage is updated by ref.
                                bool bisAddSecPage = false;
                                bool bisAddNewPage = false;

                                xnlistdj = xmlnd.ChildNodes;
                                dictCellMaterial.Clear();
                                for (int k = 0,icount2 = xnlistdj.Count; k < icount2; k++)
                                {
                                    if (bisFirst == true)
                                    {
                                        MaterialDetails(bisAddSecPage, BTparagraph, table, cnfont1, cb, pTemp, 
                                            xmlndqdmx, dictCellMaterial, icsmx, "Xh", ref bisAddNewPage);
                                        bisFirst = false;
                                        bisAddSecPage = false;
                                    }
                                    // This check runs before a row is written, so it catches a
                                    // header that already overflows. The last row is removed, the
                                    // table flushed, and a new page begun.
                                    if (!writer.FitsPage(table, 60))
                                    {
                                        table.DeleteLastRow();

                                        if(dictCellMaterial!=null)
                                            dictCellMaterial.Clear();
                                        document.Add(table);
                                        document.NewPage();
                                        table.DeleteAllRows();

                                        // dThisAdd1 is taken off dThis2 and dThisAdd2 off dThis1,
                                        // so the running totals no longer include the row that
                                        // will be rendered again.
                                        dThis2 -= dThisAdd1;
                                        dThis1 -= dThisAdd2;

                                        icsmx += 1;

                                        // Decrementing k before continue makes the loop revisit
                                        // the same child, now with the header rebuilt on the new
                                        // page.
                                        k -= 1;
                                        bisFirst = true;
                                        bisAddSecPage = true;
                                        bisAddNewPage = true;

                                        continue;
                                    };
                                    //添加其他数据
                                    xmlnddj = xnlistdj[k];

                                    // If MWriteOtherRows returns false, the child is skipped and
                                    // no page check is made for it.
                                    if (!MWriteOtherRows(xmlnddj, strMBRgThis, ref strText, textFontCn, table, dictCellMaterial, ref dThis1, ref dThis2, ref dThisAdd1, ref dThisAdd2, ref strMBRgCl))
                                    {
                                        continue;
                                    }

                                    // Overflow caused by the row just written: the cached material
                                    // block is rebuilt on this page before the table is flushed.
                                    if (!writer.FitsPage(table, 60))//换页 
                                    {
                                        if(dictCellMaterial!=null)
                                        {
                                            int icellcount = dictCellMaterial.Count;
                                            // it8 treats every eight cached cells as one table
                                            // row. Example: 24 cells give it8 = 3, so three
                                            // trailing rows are removed and CreateMaterialCell is
                                            // given 3. Cached cells are then added back except
                                            // those reading "材料". Each "材料" cell raises icolCount
                                            // from 1, and the loop stops when icolCount reaches 3.
                                            // With fewer than 16 cells nothing is rebuilt, and the
                                            // cache is only cleared.
                                            int it8 = icellcount / 8;
                                            if (it8 >= 2)
                                            {
                                                for (int h = 0; h < it8; h++)
                                                {
                                                    table.DeleteLastRow();
                                                }
                                                int icolCount = 1;
                                                CreateMaterialCell(textFontCn, it8, table);
                                                for (int h = 0; h < icellcount; h++)
                                                {
                                                    Cell newcell = null;
                                                    // Keys run from 0 to count-1; a missing key leaves
                                                    // newcell null and is skipped.
                                                    dictCellMaterial.TryGetValue(h, out newcell);
                                                    if (newcell != null)
                                                    {
                                                        // The first element of the cell is cast to
                                                        // Paragraph; a cell whose first element is something
                                                        // else would throw, and the method would return
                                                        // false.
                                                        if (!((Paragraph)((Cell)newcell).Elements[0]).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            table.AddCell(newcell);
                                                        }
                                                        else
                                                            icolCount += 1;
                                                        if (icolCount == it8)
                                                            break;
                                                    }
                                                }
                                            }
                                            dictCellMaterial.Clear();
                                        }                            
              
                                        // Same flush sequence as above, followed by stepping k
                                        // back so the child is rendered again.
                                        document.Add(table);
                                        document.NewPage();
                                        table.DeleteAllRows();

                                        dThis2 -= dThisAdd1;
                                        dThis1 -= dThisAdd2;

                                        icsmx += 1;

                                        k -= 1;
                                        bisFirst = true;
                                        bisAddSecPage = true;
                                        bisAddNewPage = true;
                                        continue;

                                    }

                                }

                                // After the last child, the section may already overflow. The
                                // material block is rebuilt, then AddMatSecNewPage writes the
                                // material header on the continuation page.
                                if (!writer.FitsPage(table, 60))
                                {
                                    if (dictCellMaterial != null)
                                    {
                                        int icellcount = dictCellMaterial.Count;
                                        int it8 = icellcount / 8;
                                        if (it8 >= 2)
                                        {
                                            for (int h = 0; h < it8; h++)
                                            {
                                                table.DeleteLastRow();
                                            }
                                            int icolCount = 1;
                                            CreateMaterialCell(textFontCn, it8, table);
                                            for (int h = 0; h < icellcount; h++)
                                            {
                                                Cell newcell = null;
                                                dictCellMaterial.TryGetValue(h, out newcell);
                                                if (newcell != null)
                                                {
                                                    if (!((Paragraph)((Cell)newcell).Elements[0]).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        table.AddCell(newcell);
                                                    }
                                                    else
                                                        icolCount += 1;
                                                    if (icolCount == it8)
                                                        break;
                                                }
                                            }
                                        }
                                        dictCellMaterial.Clear();
                                    }

                                    document.Add(table);
                                    document.NewPage();
                                    table.DeleteAllRows();

                                    icsmx += 1;


                                    bisAddSecPage = true;
                                    AddMatSecNewPage(BTparagraph, table, cnfont1, cb, pTemp, xmlndqdmx, dictCellMaterial, icsmx, "Xh");
                                }

                                // Writes the summary rows from dSum1, dSum2, dThis1 and dThis2,
                                // using the cached cells.
                                SetOtherMCellInfos(textFontCn, table, dSum1, dSum2, dThis1, dThis2, dictCellMaterial);

                                if (!writer.FitsPage(table, 60))
                                {
                                    if (dictCellMaterial != null)
                                    {
                                        int icellcount = dictCellMaterial.Count;
                                        // The row count here is (count - 6) / 8 + 1. For example,
                                        // 22 cells give 16 / 8 + 1 = 3 rows, while 13 cells give 7
                                        // / 8 + 1 = 1, which is below 2, so only the cache is
                                        // cleared.
                                        int it8 = (icellcount - 6) / 8 + 1;
                                        if (it8 >= 2)
                                        {
                                            for (int h = 0; h < it8; h++)
                                            {
                                                table.DeleteLastRow();
                                            }
                                            int icolCount = 1;
                                            CreateMaterialCell(textFontCn, it8, table);
                                            for (int h = 0; h < icellcount; h++)
                                            {
                                                Cell newcell = null;
                                                dictCellMaterial.TryGetValue(h, out newcell);
                                                if (newcell != null)
                                                {
                                                    if (!((Paragraph)((Cell)newcell).Elements[0]).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        table.AddCell(newcell);
                                                    }
                                                    else
                                                        icolCount += 1;
                                                    if (icolCount == it8)
                                                        break;
                                                }
                                            }
                                        }
                                        dictCellMaterial.Clear();
                                    }

                                    document.Add(table);
                                    document.NewPage();
                                    table.DeleteAllRows();

                                    icsmx += 1;


                                    bisAddSecPage = true;
                                    AddMatSecNewPage(BTparagraph, table, cnfont1, cb, pTemp, xmlndqdmx, dictCellMaterial, icsmx, "Xh");
                                    // The summary rows are written again on the new page after the
                                    // header.
                                    SetOtherMCellInfos(textFontCn, table, dSum1, dSum2, dThis1, dThis2, dictCellMaterial);
 

                                }

                                // SetMSubTotal adds the section subtotal and updates dThis1 by
                                // ref.
                                SetMSubTotal(textFontCn, table, dSum1, dSum2, dictCellMaterial, ref dThis1);
                            }
                        }

                    }

                    if (dictCellMaterial != null)
                    {
                        int icellcount = dictCellMaterial.Count;
                        // Final rebuild after all children: every non-"材料" cached cell is added
                        // back with no early stop. Integer division truncates toward zero, so 28
                        // cells give 16 / 8 + 2 = 4, 12 cells give 2, and 0 cells give -12 / 8 + 2
                        // = -1 + 2 = 1, which deletes nothing.
                        int it8 = (icellcount - 12) / 8 + 2;
                        if (it8 >= 2)
                        {
                            for (int h = 0; h < it8; h++)
                            {
                                table.DeleteLastRow();
                            }
                            CreateMaterialCell(textFontCn, it8, table);
                            for (int h = 0; h < icellcount; h++)
                            {
                                Cell newcell = null;
                                dictCellMaterial.TryGetValue(h, out newcell);
                                if (newcell != null)
                                {
                                    if (!((Paragraph)((Cell)newcell).Elements[0]).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        table.AddCell(newcell);
                                    }
                                }
                            }
                        }
                        dictCellMaterial.Clear();
                    }
                    // The table is added to the document only here, or at the page breaks above,
                    // so rows built after the last break appear once.
                    document.Add(table);
                }
                else
                {
                    // PDF templates can be filled after their pages are laid out, so the total
                    // appears wherever the caller placed pTemp. Example: with ipagecount 10 and
                    // writer.PageNumber 14 the text is "共4页". ipagecount then becomes 14, the
                    // start for the next table.
                    pTemp.BeginText();
                    pTemp.SetFontAndSize(baseSunFont, 10);
                    pTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    pTemp.EndText();

                    ipagecount = writer.PageNumber;

                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a bad cast or missing attribute in the helpers, ends here
                // as false.
                return false;
            }
        }
        #endregion

        #region 显示空表
        /// <summary>
        /// Chooses the column widths and header names for table index 0–12 and writes an empty
        /// placeholder table through WriteToPDF. Any other index writes nothing and returns true.
        /// </summary>
        private bool DisplayEmptyTable(string tablenamecn, iTextSharp.text.Font font1, iTextSharp.text.Font fontCell, int itabIndex)
        {
            switch (itabIndex)
            {
                case 0:
                    if (!WriteToPDF(tablenamecn, icolFywj, font1, fontCell, colNameCnFywj))
                        return false;
                    break;
                case 1:
                    if (!WriteToPDF(tablenamecn, icolGfSj, font1, fontCell, colNameCnGfsj))
                        return false;
                    break;
                case 2:
                    if (!WriteToPDF(tablenamecn, icolQdxm, font1, fontCell, colNameCnQdxm))
                        return false;
                    break;
                case 3:
                    if (!WriteToPDF(tablenamecn, icolCsxm1, font1, fontCell, colNameCnCsxm1))
                        return false;
                    break;
                case 4:
                    if (!WriteToPDF(tablenamecn, icolCsxm2, font1, fontCell, colNameCnCsxm2))
                        return false;
                    break;
                case 5:
                    if (!WriteToPDF(tablenamecn, icolQtxm, font1, fontCell, colNameCnQtmx))
                        return false;
                    break;
                case 6:
                    if (!WriteToPDF(tablenamecn, icolZlje, font1, fontCell, colNameCnZlje))
                        return false;
                    break;
                case 7:
                    WriteToPDF(tablenamecn, icolClzg, font1, fontCell, colNameCnClzg);
                    break;
                case 8:
                    if (!WriteToPDF(tablenamecn, icolZygczg, font1, fontCell, colNameCnZygczg))
                        return false;
                    break;
                case 9:
                    if (!WriteToPDF(tablenamecn, icolJrg, font1, fontCell, colNameCnJrg))
                        return false;
                    break;
                case 10:
                    if (!WriteToPDF(tablenamecn, icolZcbfwf, font1, fontCell, colNameCnZcbfwf))
                        return false;
                    break;
                case 11:
                    if (!WriteToPDF(tablenamecn, icolFbrgycl, font1, fontCell, colNameCnFbrgycl))
                        return false;
                    break;
                case 12:
                    if (!WriteToPDF(tablenamecn, icolRcjhz, font1, fontCell, colNameCnRcjhz))
                        return false;
                    break;
            }

            return true;

        }
        #endregion

        #region Write to PDF
        //将表格写入到PDF中
        private bool WriteToPDF(string tablenamecn, int[] iwidth, iTextSharp.text.Font font1, iTextSharp.text.Font fontCell,
            string[] colNameCn)
        {
            // Writes a one-page placeholder table. It starts a new page, adds a title and a
            // bookmark, adds a strip with project, section and page number, then adds a table with
            // one header row and one row of "-" cells. Errors are logged and returned as false.
            string winDir = Directory.GetParent(BelleTix.FuncLib.SystemFolder()).ToString();

            iTextSharp.text.pdf.BaseFont Hei = iTextSharp.text.pdf.BaseFont.CreateFont(winDir + "\\Fonts\\SimHei.TTF", iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);

            iTextSharp.text.pdf.BaseFont Sun = iTextSharp.text.pdf.BaseFont.CreateFont(winDir + "\\Fonts\\SIMSUN.TTC,0", iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font cnfont1 = new iTextSharp.text.Font(Sun, 2);
            try
            {
                // Each placeholder table begins on its own page.
                document.NewPage();

                Paragraph BTparagraph = new Paragraph(tablenamecn, font1);
                BTparagraph.Alignment = 1;

                iTextSharp.text.pdf.PdfDestination dest;
                dest = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);

                iTextSharp.text.pdf.PdfContentByte cb = writer.DirectContent;

                // A 50 × 50 template placed at (300, 800), near the top of an A4 page, which is
                // 842 points high.
                PdfTemplate pTemp = cb.CreateTemplate(50, 50);
                cb.AddTemplate(pTemp, 300, 800);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, dest, tablenamecn);

                document.Add(BTparagraph);

                Table table1 = new Table(6);
                table1.Cellspacing = 1f;
                table1.Cellpadding = 2f;
                table1.BorderWidth = 0.5f;
                table1.WidthPercentage = 100f;
                // This later assignment wins, so the header strip is drawn with border width 0.
                table1.BorderWidth = 0f;
                CreateNewCell("工程名称：" + strPDFGCmc + "-" + strDwmc, fontCell, 2, 0, true, 0, 4, 0, -1, table1);
                CreateNewCell("标段：" + strBdno, fontCell, 3, 0, true, 0, 4, 0, -1, table1);
                // The page label is fixed at page 1 of 1.
                CreateNewCell("第" + (1).ToString() + "页 共1页", fontCell, 3, 0, true, 2, 4, 0, -1, table1);
                document.Add(table1);

                // One column per header name; iwidth must hold one width per name for SetWidths to
                // accept it.
                Table table = new Table(colNameCn.GetLength(0));

                table.SetWidths(iwidth);
                table.BorderWidth = 0.5f;
                table.Cellpadding = 2f;
                table.Cellspacing = 2f;
                table.WidthPercentage = 100f;
                Cell cell;
                for (int i = 0; i < colNameCn.GetLength(0); i++)
                {
                    cell = new Cell(new Paragraph(colNameCn[i], fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 1;
                    // Horizontal 1 is centred and vertical 5 is middle in iTextSharp.
                    cell.VerticalAlignment = 5;
                    table.AddCell(cell);
                }
                
                for (int i = 0; i < colNameCn.GetLength(0); i++)
                {
                    cell = new Cell(new Paragraph("-", fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = 1;
                    cell.VerticalAlignment = 5;
                    table.AddCell(cell);
                }

                document.Add(table);

                // Records the page where this table sits so the next page-total stamp counts from
                // here.
                ipagecount = writer.PageNumber;

                return true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(LogType.Error, ex.ToString());
                return false;
            }
        }

        #endregion

        #region Create PDF

        //将xml数据导出到PDF文件
        internal bool CreateXmlToPDF(string xmlpathjjb, string output, string smfilepath, string signatureAttachmentPdf, string strblkpath, int itype, bool previewFlag)
        {
            // Exports the economic-bid XML at xmlpathjjb to the PDF at output. itype 0 marks a
            // non-tender file, which requires the signature PDF unless previewFlag is set; any
            // other itype sets bisTBfile. Returns false, after a message, when a required file is
            // missing, the record scan fails, WriteCellToPDF fails or an exception occurs.
            this.Visible = false;

            // Cleared first so that the validation returns below leave the flag false.
            bisTBfile = false;

            //新规范投标中新增经济标文件
            if (System.IO.File.Exists(xmlpathjjb) == false)
            {
                MessageBox.Show("经济标文件不存在，请检查！");
                return false;
            }

            if (itype == 0 && !System.IO.File.Exists(signatureAttachmentPdf) && !previewFlag)
            {
                MessageBox.Show("编制人及复核人盖章PDF文件不存在，请导入编制人及复核人加盖执业印章页的扫描件！");
                ZTBCommonLib.LogClass.WriteLog("编制人及复核人盖章PDF文件不存在，请导入编制人及复核人加盖执业印章页的扫描件！");
                return false;
            }

            if (itype == 0 && !System.IO.File.Exists(smfilepath))
            {
                // A missing explanation file is only logged; the export continues without it.
                ZTBCommonLib.LogClass.WriteLog("总说明文件不存在，无法添加到生成的工程量清单的PDF文件中！");
            }
            if (System.IO.File.Exists(strblkpath) == false)
            {
                MessageBox.Show("变量库文件不存在，请检查！");
                return false;
            }

            // bisTBfile must be set before GetRecorCount, which counts Gcxx elements only for
            // tender files.
            if (itype == 0)
                bisTBfile = false;
            else
                bisTBfile = true;

            msgfm.SetProgreeBarValue(0);
            msgfm.Show();

            msgfm.SetMessage("正在转换PDF，请等待．．．．．．");
            // DoEvents lets the progress window paint before the long blocking work starts.
            Application.DoEvents();

            if (!GetRecorCount(xmlpathjjb))
            {
                msgfm.Close();
                MessageBox.Show("读取数据失败！", "经济标转换PDF文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            strxmlblk = strblkpath;

            Text = "正在转化为pdf文件，不要关闭.....";

            jingjibiaopath = xmlpathjjb;
            PDFfilepath = output; ;

            document = new iTextSharp.text.Document();

            try
            {
                document.SetPageSize(iTextSharp.text.PageSize.A4);
                // FileMode.Create overwrites an existing file. If the file is open in another
                // program the stream throws, and the catch below asks the user to close it.
                writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream(PDFfilepath, System.IO.FileMode.Create));
                // Viewer preferences: centred window, fitted to the page, single-column layout.
                writer.ViewerPreferences = PdfWriter.CenterWindow | PdfWriter.FitWindow | PdfWriter.PageLayoutOneColumn;

                document.Open();


                if (!WriteCellToPDF(xmlpathjjb, smfilepath, signatureAttachmentPdf, PDFfilepath, itype))
                {
                    msgfm.Close();
                    document.Close();
                    Text = "经济标";

                    // Every exit after this point resets bisTBfile to false, as does the catch.
                    bisTBfile = false;

                    return false;
                }

                msgfm.SetProgressbarMax();
                msgfm.Close();
                iPDFPages = document.PageNumber;
                Log.WriteLog(LogType.Error, "生成的PDF文件的总页数为：" + iPDFPages);
                document.Close();
                Text = "经济标";

                bisTBfile = false;

                return true;
            }
            catch (Exception ex)
            {
                msgfm.Close();
                document.Close();
                Text = "经济标";

                bisTBfile = false;
                MessageBox.Show("创建PDF文件失败，请确认已经关闭了PDF文件！");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Compiles the trimmed XPath only to learn its result type. A node-set expression is
        /// evaluated from the document element; any other kind, such as count(//Qdmx), which yields
        /// a number, returns null. An invalid expression throws from Compile.
        /// </summary>
        internal XmlNodeList ExecXmlNodeList(XmlDocument xmlDoc, string xpath)
        {
            XPathNavigator oNav = xmlDoc.CreateNavigator();
            XmlNodeList oList = null;

            XPathResultType iType = oNav.Compile(xpath.Trim()).ReturnType;
            if (iType == XPathResultType.NodeSet)
                oList = xmlDoc.DocumentElement.SelectNodes(xpath);

            return oList;

        }

        #region 获取所有清单条数

        //获取控制显示的记录数
        private bool GetRecorCount(string strJJB)
        {
            // Reads the file forward-only with XmlTextReader. Counting starts at the first
            // JingJiBiao element, and for tender files each Gcxx element with attributes is
            // counted. The progress maximum is that count plus 3, so 2 Gcxx give 5. Returns false
            // if no JingJiBiao element exists or reading throws.
            int icount = 0;
            bool isFine = false;

            System.Xml.XmlTextReader objReader = new System.Xml.XmlTextReader(strJJB);

            try
            {
                while (objReader.Read() == true)
                {
                    // get each element
                    if (XmlNodeType.Element == objReader.NodeType)
                    {
                        if (isFine == false)
                        {
                            // The match ignores case, and once found the flag stays set; elements
                            // before it are never counted.
                            if (objReader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                            {
                                isFine = true;
                            }
                        }

                        if (isFine == true)
                        {
                            if (bisTBfile == true)
                            {
                                if (objReader.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (objReader.HasAttributes == true)
                                    {
                                        icount++;
                                    }
                                }
                            }
                        }
                    }
                }

                // The reader is closed on both the success and the failure path.
                objReader.Close();

                if (isFine == false)
                {
                    return false;
                }

                //generate pdf consist of title, contents page, emptry table,table
                int icompleteCount = icount + 3;

                msgfm.SetProgressBarMaxValue(icompleteCount);


                return true;

            }
            catch (Exception ex)
            {
                objReader.Close();
                Log.WriteLog(LogType.Error, ex.ToString());
                return false;
            }
        }

        //取得一个xml文件的子节点数
        private void GetMxCount(XmlNode ndmx, ref int icount)
        {
            // Adds to icount by a depth-first walk: first the first child, then the next sibling.
            // A node whose lowercase name contains "mx" or "bt" past the first character, and that
            // is the first child of its parent, adds the parent's whole child count. QdBt adds it
            // twice and QtxmMx adds twice minus 2, so a QdBt heading 4 siblings adds 8.
            string strChildName = "";

            strChildName = ndmx.LocalName;
                        
            // IndexOf > 0 excludes names that begin with "mx" or "bt".
            if (strChildName.ToLower().IndexOf("mx") > 0 || (strChildName.ToLower().IndexOf("bt") > 0))
            {
                if (ndmx.PreviousSibling == null)
                {
                    XmlNodeList xnlist = ndmx.ParentNode.ChildNodes;
                    icount = icount + xnlist.Count;
                    if (ndmx.LocalName.Equals("QdBt",StringComparison.CurrentCultureIgnoreCase))
                    {
                        icount = icount + xnlist.Count;
                    }
                    else if (ndmx.LocalName.Equals("QtxmMx", StringComparison.CurrentCultureIgnoreCase))
                    {
                        icount = icount + xnlist.Count - 2;
                    }
                }
            }

            if (ndmx.HasChildNodes == true)
            {
                GetMxCount(ndmx.ChildNodes.Item(0), ref icount);
            }

            strChildName = ndmx.LocalName;
            strChildName = strChildName.ToLower();

            // The walk does not move to the next sibling after any of these fifteen detail names,
            // because the first such node already added all of its siblings through the parent's
            // child count.
            if (strChildName != "fywjmx" && strChildName != "gfsjmx"
                && strChildName != "qdxdezjmx" && strChildName != "qdxrcjhlmx"
                && strChildName != "csxm1mx" && strChildName != "csxdezjmx"
                && strChildName != "csxrcjhlmx" && strChildName != "qtxmmx"
                && strChildName != "zljemx" && strChildName != "clzgmx"
                && strChildName != "zygczgmx" && strChildName != "jrgmx"
                && strChildName != "zcbfwfmx" && strChildName != "fbrgyclmx"
                && strChildName != "rcjhzmx")
            {
                if (ndmx.NextSibling != null)
                {
                    GetMxCount(ndmx.NextSibling, ref icount);
                }
            }
        }
        #endregion

        /// <summary>
        /// Appends a blue "计日工表" title row to sheet isheet. It then adds one row for each JrgBt
        /// group under the child named strtablename whose Je differs by more than ddif from the sum
        /// of its children's Zhhj. Column 3 gets Je, column 4 the sum, and column 2 a label chosen
        /// by Lb (1, 2 or 3) on the first such row only. Example: Je 100 with children 40 and 55
        /// sums to 95, so a row is written when ddif is below 5.
        /// </summary>
        private void CheckJrg(XmlNode xmlndgcxx, string strtablename, int isheet)
        {
            XmlNode xmlnd;
            XmlNode xmlndjrg;
            XmlNodeList xmlnlist;
            XmlNodeList xnlist;
            double dbj = 0.0d;
            double dbj1 = 0.0d;
            double dbt = 0.0d;
            string strtemp = "";
            bool bwmt = true;
            bool bhasErr = false;
          
            //将空行添加在清单之前
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            // The title row spans columns 1 to 4 of the newly added last row.
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "计日工表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.Blue), 1));
            irowNo += 1;

            // The title row's index is remembered so it can be removed if no mismatch is found.
            int isavedRow = axcelljs.GetRows(isheet) - 1;

            xmlnlist = xmlndgcxx.ChildNodes;
            xmlnd = xmlnlist[0];
            // Searches for the child named strtablename. If none matches, xmlnd ends on the last
            // child, and the name test below filters it out.
            for (int i = 0; i < xmlnlist.Count; i++)
            {
                xmlnd = xmlnlist[i];
                if (xmlnd.LocalName == strtablename)
                {
                    break;
                }
            }

            if (xmlnd.LocalName == strtablename && xmlnd.HasChildNodes == true)
            {
                xmlnlist = xmlnd.ChildNodes;
                xmlnd = xmlnlist[0];
                for (int i = 0; i < xmlnlist.Count; i++)
                {
                    xmlnd = xmlnlist[i];
                    if (xmlnd.LocalName == "JrgBt" && xmlnd.HasChildNodes == true)
                    {
                        dbj = 0d;
                        //读取金额
                        strtemp = xmlnd.Attributes.GetNamedItem("Je").Value;
                        dbj1 = StrToDouble(strtemp);

                        xnlist = xmlnd.ChildNodes;
                        xmlndjrg = xnlist[0];
                        for (int j = 0; j < xnlist.Count; j++)
                        {
                                strtemp = xnlist[j].Attributes.GetNamedItem("Zhhj").Value;
                                dbt = StrToDouble(strtemp);
                                dbj += dbt;
                        }

                        // The comparison uses the absolute difference against the shared tolerance
                        // ddif.
                        if (Math.Abs(dbj1 - dbj) > ddif)
                        {
                            if (xmlnd.Attributes.GetNamedItem("Lb").Value == "1")
                            {
                                strtemp = "人工项小计";
                            }
                            if (xmlnd.Attributes.GetNamedItem("Lb").Value == "2")
                            {
                                strtemp = "材料项小计";
                            }
                            if (xmlnd.Attributes.GetNamedItem("Lb").Value == "3")
                            {
                                strtemp = "机械项小计";
                            }

                            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                            if (bwmt)
                            {
                                axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strtemp);
                                bwmt = false;
                            }
                            axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dbj1.ToString());
                            axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dbj.ToString());
                            irowNo += 1;
                            bhasErr = true;
                        }
                    }
                }
            }

            // Without any mismatch, the title row is deleted again, leaving the sheet as it was
            // before the call.
            if(!bhasErr)
            {
                axcelljs.DeleteRow(isavedRow, 1, isheet);
            }
            
        }

        //针对发布了部分清单及工料机,措施项目里面可能还有不用修改的单价
        private void CheckAllDjHj(XmlNode xmltablend)
        {
            // Checks prices of Qdmx and Csxm2Mx items, either grouped under QdBt or Csxm2Bt or
            // standing directly under xmltablend. An item's code is appended to strDjIs0 when
            // value 6 is zero, to strDj when value 6 differs from the sum of values 0–4, and to
            // strHj when value 7 differs from value 5 times value 6, all within ddif. Only the
            // first failing check is recorded for an item. Exceptions are shown in a message box.
            XmlNode xmlnd;
            XmlNodeList xnlist;
            XmlNode xmlndqdmx;
            XmlNodeList xnlistqdmx;
            double dbjtemp = 0.0d;

            string strbm = "";

            // Values are read by position from the attributes named in strColNameDjHj, so that
            // array may not hold more than eight names.
            double[] dbtemp = new double[8];

            xnlist = xmltablend.ChildNodes;
            xmlnd = xnlist[0];

            try
            {
                for (int i = 0; i < xnlist.Count; i++)
                {
                    xmlnd = xnlist[i];
                    if (xmlnd.LocalName == "QdBt" || xmlnd.LocalName == "Csxm2Bt")
                    {
                        if (xmlnd.HasChildNodes == true)
                        {
                            dbjtemp = 0.0d;

                            xnlistqdmx = xmlnd.ChildNodes;
                            xmlndqdmx = xnlistqdmx[0];
                            for (int j = 0; j < xnlistqdmx.Count; j++)
                            {
                                xmlndqdmx = xnlistqdmx[j];
                                // Other element kinds inside a group are skipped entirely.
                                if (xmlndqdmx.LocalName != "Qdmx" && xmlndqdmx.LocalName != "Csxm2Mx")
                                    continue;
                                for (int k = 0; k < strColNameDjHj.GetLength(0); k++)
                                {
                                    if (xmlndqdmx.LocalName == "Qdmx")
                                    {
                                        if (xmlndqdmx.Attributes.GetNamedItem("Qdbm") != null)
                                        {
                                            // Grouped codes get the suffix "(Qdxm)" or "(Csxm2)";
                                            // codes of items standing alone get none.
                                            strbm = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value + "(Qdxm)";
                                        }
                                    }
                                    else if (xmlndqdmx.LocalName == "Csxm2Mx")
                                    {
                                        if (xmlndqdmx.Attributes.GetNamedItem("Xh") != null)
                                        {
                                            strbm = xmlndqdmx.Attributes.GetNamedItem("Xh").Value + "(Csxm2)";
                                        }
                                    }
                                    else
                                        continue;

                                    dbtemp[k] = 0.0d;
                                    //读取费率
                                    if (xmlndqdmx.Attributes.GetNamedItem(strColNameDjHj[k]) != null)
                                    {
                                        strtemp = xmlndqdmx.Attributes.GetNamedItem(strColNameDjHj[k]).Value;
                                        if (strtemp.Trim() != "")
                                        {
                                            dbtemp[k] = StrToDouble(strtemp);
                                        }
                                    }
                                }

                            // The checks run for each child of the group once its values are read
                            // into dbtemp.
                            dbjtemp = 0.0d;
                            if (Math.Abs(dbtemp[6] - 0.0d) < ddif)
                            {
                                // A grouped Csxm2Mx with a zero value 6 is not reported, while a
                                // grouped Qdmx is.
                                if (xmlndqdmx.LocalName == "Csxm2Mx")
                                    continue;

                                strDjIs0 = strDjIs0 + " " + strbm;
                                continue;
                            }

                            // Example: values 0–4 of 10, 20, 5, 3 and 2 sum to 40, so a value 6 of
                            // 40 passes; with value 5 = 2.5, value 7 must then be within ddif of
                            // 100.
                            for (int k = 0; k < 5; k++)
                            {
                                dbjtemp += dbtemp[k];
                            }

                            if (Math.Abs(dbtemp[6] - dbjtemp) > ddif)
                            {
                                strDj = strDj + " " + strbm;
                                continue;
                            }

                            dbjtemp = dbtemp[5] * dbtemp[6];
                            if (Math.Abs(dbtemp[7] - dbjtemp) > ddif)
                            {
                                strHj = strHj + " " + strbm;
                                continue;
                            }
                            }


                        }
                    }
                    else if (xmlnd.LocalName == "Qdmx" || xmlnd.LocalName == "Csxm2Mx")
                    {
                        // SelectNodes(".") returns only the node itself, so this loop runs once.
                        xnlistqdmx = xmlnd.SelectNodes(".");
                        for (int j = 0; j < xnlistqdmx.Count; j++)
                        {
                            xmlndqdmx = xnlistqdmx[j];
                            for (int k = 0; k < strColNameDjHj.GetLength(0); k++)
                            {
                                if (xmlndqdmx.LocalName == "Qdmx" )
                                {
                                    // Here Qdbm is read without a null check.
                                    strbm = xmlndqdmx.Attributes.GetNamedItem("Qdbm").Value;
                                }
                                else if (xmlndqdmx.LocalName == "Csxm2Mx" && xmlndqdmx.Attributes.GetNamedItem("Xh") != null)
                                {
                                    strbm = xmlndqdmx.Attributes.GetNamedItem("Xh").Value;
                                }
                                

                                dbtemp[k] = 0.0d;
                                //读取费率
                                if (xmlndqdmx.Attributes.GetNamedItem(strColNameDjHj[k]) != null)
                                {
                                    strtemp = xmlndqdmx.Attributes.GetNamedItem(strColNameDjHj[k]).Value;
                                    if (strtemp.Trim() != "")
                                    {
                                        dbtemp[k] = StrToDouble(strtemp);
                                    }
                                }
                            }
                        }

                        // Standalone items use the same three checks; here a zero value 6 is
                        // reported for Csxm2Mx as well as Qdmx.
                        if (Math.Abs(dbtemp[6] - 0.0d) < ddif)
                        {
                            strDjIs0 = strDjIs0 + " " + strbm;
                            continue;
                        }

                        dbjtemp = 0.0d;
                        for (int k = 0; k < 5; k++)
                        {
                            dbjtemp += dbtemp[k];
                        }

                        if (Math.Abs(dbtemp[6] - dbjtemp) > ddif)
                        {
                            strDj = strDj + " " + strbm;
                            continue;
                        }

                        dbjtemp = dbtemp[5] * dbtemp[6];
                        if (Math.Abs(dbtemp[7] - dbjtemp) > ddif)
                        {
                            strHj = strHj + " " + strbm;
                            continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

    }
}
