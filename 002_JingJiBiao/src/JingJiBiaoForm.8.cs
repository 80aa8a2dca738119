/*
 * Renders four XML-backed schedules into the shared iTextSharp document. Each method turns the
 * child elements of one node into table rows, one child per row and one attribute per column. All
 * four follow the same loop: on a fresh page they add the title paragraph, a borderless row with
 * project name, section and page number, and a column-header row, then append item rows. Whenever
 * FitsPage reports overflow, they pull the last row back, flush the table, start a new page and
 * replay that item. Each method adds a bookmark under out1 and places a small template in every
 * page header, which is filled with the section's page count only after all rows are written,
 * using the form field ipagecount as the page where the previous section ended. Each returns true
 * on completion and false if any exception escapes.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using AxCELL50Lib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        #region 输出各个PDF表格

        //输出其他项目清单表
        private bool WriteQtxmToPDF(XmlNode xmlndqtxm, Font font1, Font subFont, Font fontCell)
        {
            // Builds the other-items schedule: six width units give six table columns, while
            // colNameCnQtmx/colNameEnQtmx drive five logical columns because the second one spans
            // two. Alongside the rows it sums a money total that is appended as a final 合计 row.
            msgfm.SetMessage(tableNameCn[5]);

            // Relative column widths; their count (6) sets both the table's column count and
            // icolCount, and the loops below read only icolCount - 1 names because logical column
            // 1 is widened by Colspan 2.
            int[] InitWidth = { 100, 500, 100, 200, 300, 400 };
            int icolCount = 0;		//表格共有多少列
            int inum = 0;			//其他项目清单共有多少个项目
            string strCelValue = "";
            string strcel = "";
            string strQdfl = "";
            Table datatable;
            PdfDestination des;
            PdfContentByte cbswap;
            bool bNewTable = true;
            int ipage = 1;		//累积页数
            XmlNode nde;
            XmlNodeList ndelist;
            double daValue = 0;		//某一项的金额
            // Running total of the Je attribute. It is only added in the branch where the row
            // fitted, so a row that is pulled back and replayed on the next page is counted once.
            double daCellHeaderCount = 0;
            Paragraph paratitle;
            PdfTemplate tempSwap;
            Cell cel;
            try
            {
                // One centred title paragraph object is re-added at the top of every page of this
                // section.
                paratitle = new Paragraph(tableNameCn[5], font1);
                paratitle.Alignment = 1;
                // FIT destination for the bookmark created below; the outline entry hangs under
                // out1 and carries the same table name as the title.
                des = new PdfDestination(PdfDestination.FIT);
                cbswap = writer.DirectContent;
                // Empty 50×50 template that is stamped into every page header of this section now
                // and written into only after the last row, so each page can show the final page
                // count even though it is unknown while that page is laid out.
                tempSwap = cbswap.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                new PdfOutline(this.out1, des, tableNameCn[5]);

                icolCount = InitWidth.GetLength(0);
                // One schedule row per child node. With no children the loop never runs, no title
                // or header is emitted and the template is never placed on a page.
                inum = xmlndqtxm.ChildNodes.Count;

                datatable = new Table(InitWidth.GetLength(0));
                datatable.SetWidths(InitWidth);
                datatable.Cellspacing = 1;
                datatable.Cellpadding = 2;
                datatable.BorderWidth = 0.5f;
                datatable.WidthPercentage = 100f;
                ndelist = xmlndqtxm.ChildNodes;
                for (int i = 0; i < inum; i++)
                {
                    // True at the start and after every page break, so each page repeats the
                    // title, the info row and the column headers.
                    if (bNewTable)
                    {
                        //上面是序号、项目名称、计量单位、工程量、金额、人工费、设备及材料、费用
                        document.Add(paratitle);
                        datatable.BorderWidth = 0;
                        // The project label is "工程名称：" followed by strXmmc, "-", strDwbh and
                        // strDwmc joined with no separators. It spans 2 columns, the section label
                        // 3 and the page label 1, filling the six columns.
                        string[] strArr = new string[] {"工程名称：", strXmmc, "-",
                                                       strDwbh, strDwmc };
                        cel = new Cell(new Paragraph(string.Concat(strArr), subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        // Info cells are borderless, left-aligned (0) and top-aligned (4).
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 2;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("标段：" + strBdno, subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 3;
                        datatable.AddCell(cel);
                        // The page label uses the local ipage counter, which starts at 1 for every
                        // section, so numbering restarts per schedule rather than following the
                        // PDF's absolute page number.
                        cel = new Cell(new Paragraph("第" + ipage.ToString() + "页      ", subFont));
                        // Places the template at fixed page coordinates (532, 735) on the current
                        // page's direct content. The same template object goes on every page of
                        // this section, so the text written into it at the end appears on all of
                        // them.
                        cbswap.AddTemplate(tempSwap, 532, 735);//把模板添加到上面 指定该页的其他内容
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 2;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        datatable.AddCell(cel);
                        // Header texts are centred horizontally (1) and vertically (5). The second
                        // label gets Colspan 2 to sit above the widened column, giving 1+2+1+1+1 =
                        // 6 columns.
                        for (int j = 0; j < icolCount - 1; j++)
                        {
                            strCelValue = colNameCnQtmx[j];
                            cel = new Cell(new Paragraph(strCelValue, subFont));
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                            if (j == 1)
                            {
                                cel.Colspan = 2;
                            }
                            datatable.AddCell(cel);
                        }
                        bNewTable = false;
                    }
                    nde = ndelist[i];
                    // The attribute named by colNameEnQtmx[j] fills logical column j; an absent
                    // attribute yields an empty cell rather than an exception.
                    for (int j = 0; j < icolCount - 1; j++)
                    {
                        strcel = colNameCnQtmx[j];
                        if (nde.Attributes.GetNamedItem(colNameEnQtmx[j]) != null)
                        {
                            strCelValue = nde.Attributes.GetNamedItem(colNameEnQtmx[j]).Value;
                        }
                        else
                        {
                            strCelValue = "";
                        }

                        // Logical column 3 is treated as a number: StrToDouble parses it and
                        // anything within ±0.0005 of zero is blanked. For example, "0.0003" prints
                        // empty, while "12.50" is reprinted by double.ToString as "12.5".
                        if (j == 3 && strCelValue != "")
                        {
                            daValue = StrToDouble(strCelValue);
                            if (Math.Abs(daValue) > 0.0005)
                            {
                                strCelValue = daValue.ToString();
                            }
                            else
                            {
                                strCelValue = "";
                            }
                        }
                        cel = new Cell(new Paragraph(strCelValue, fontCell));
                        // Alignment rule: 序号 and 计量单位 are centred. Every other column is
                        // right-aligned unless its header text appears in longColumeCn, in which
                        // case it is left-aligned. VerticalAlignment 5 keeps all data cells
                        // vertically centred.
                        if ("序号" == strcel || "计量单位" == strcel)
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                        }
                        else
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 2;
                            cel.VerticalAlignment = 5;
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcel)
                                {
                                    cel.UseAscender = true;
                                    cel.HorizontalAlignment = 0;
                                    cel.VerticalAlignment = 5;
                                    break;
                                }
                            }
                        }
                        // Matches the header's Colspan on logical column 1 so data and headers
                        // stay in the same six table columns.
                        if (j == 1)
                        {
                            cel.Colspan = 2;
                        }
                        datatable.AddCell(cel);
                    }
                    // FitsPage checks the table built so far against the remaining page space with
                    // 60 units reserved. On overflow the row just added is removed, the rest is
                    // written out, a new page starts, the table is emptied and i-- makes the loop
                    // retry the same node under a fresh header.
                    if (!writer.FitsPage(datatable, 60))
                    {
                        datatable.DeleteLastRow();
                        document.Add(datatable);
                        document.NewPage();
                        datatable.DeleteAllRows();
                        ipage += 1;
                        i--;
                        bNewTable = true;
                    }
                    else
                    {
                        // Only rows that fit reach here. Je is added to the total unless Xmlb,
                        // after trimming, is exactly "2.1" or "2.2"; rows without Xmlb or Je add
                        // nothing. For example, Je values 100 (Xmlb "1"), 40 (Xmlb "2.1") and 25
                        // (Xmlb "3") give a total of 125.
                        if (nde.Attributes.GetNamedItem("Xmlb") != null)
                        {
                            strQdfl = nde.Attributes.GetNamedItem("Xmlb").Value;
                            strQdfl = strQdfl.Trim();
                            if (strQdfl != "2.1" && strQdfl != "2.2")
                            {
                                if (nde.Attributes.GetNamedItem("Je") != null)
                                {
                                    // strtemp is a form-level field, not a local, so the last Je
                                    // text read here stays in it after this call.
                                    strtemp = nde.Attributes.GetNamedItem("Je").Value;
                                    daValue = StrToDouble(strtemp.Trim());
                                    daCellHeaderCount = daCellHeaderCount + daValue;
                                }
                            }
                        }
                    }
                }
                // Total row: 合计 spans the first four columns, followed by the sum and one blank
                // cell, six columns in all. It is added after the loop without a FitsPage check.
                cel = new Cell(new Paragraph("合计", fontCell));
                cel.UseAscender = true;
                cel.HorizontalAlignment = 1;
                cel.VerticalAlignment = 5;
                cel.Colspan = 4;
                datatable.AddCell(cel);

                // A total whose default string form is exactly "0" is shown as blank spaces, in
                // line with how zero amounts are blanked in the rows.
                strCelValue = daCellHeaderCount.ToString();
                if (strCelValue == "0")
                {
                    strCelValue = "  ";
                }
                cel = new Cell(new Paragraph(strCelValue, fontCell));
                cel.UseAscender = true;
                cel.HorizontalAlignment = 2;
                cel.VerticalAlignment = 5;
                datatable.AddCell(cel);
                cel = new Cell(new Paragraph("  ", fontCell));
                cel.UseAscender = true;
                cel.HorizontalAlignment = 2;
                cel.VerticalAlignment = 5;
                datatable.AddCell(cel);
                // Adds whatever rows remain after the last page break, including the total row.
                document.Add(datatable);

                // Writes "共N页" into the header template now that the section is complete, N being
                // the writer's current page number minus ipagecount. For example, ipagecount 10
                // and PageNumber 13 give "共3页". ipagecount is then advanced so the next section
                // counts from here.
                tempSwap.BeginText();
                tempSwap.SetFontAndSize(bfSun, 10);
                tempSwap.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tempSwap.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception)
            {
                // Any exception thrown while building or writing the table ends the section with
                // false; rows and pages already added to the document are not removed.
                return false;
            }
        }

        //输出租赁价格清单
        private bool WriteZljeToPDF(XmlNode xmlndzlje, Font font1, Font subFont, Font fontCell)
        {
            // Builds the rental price schedule with the same six-column layout, paging and header
            // template as WriteQtxmToPDF. It reads column names from colNameCnZlje/colNameEnZlje
            // and titles the page and bookmark with tableNameCn[6]. Unlike the other-items
            // schedule it sums no total of its own.
            msgfm.SetMessage(tableNameCn[5]);

            // Same six width units: five logical columns, the second spanning two.
            int[] InitWidth = { 100, 500, 100, 200, 300, 400 };
            int icolCount = 0;		//表格共有多少列
            int inum = 0;			//其他项目清单共有多少个项目
            string strCelValue = "";
            string strcel = "";
            Table datatable;
            PdfDestination des;
            PdfContentByte cbswap;
            bool bNewTable = true;
            int ipage = 1;		//累积页数
            XmlNode nde;
            XmlNodeList ndelist;
            double daValue = 0;		//某一项的金额
            Paragraph paratitle;
            PdfTemplate tempSwap;
            Cell cel;
            try
            {
                paratitle = new Paragraph(tableNameCn[6], font1);
                paratitle.Alignment = 1;
                des = new PdfDestination(PdfDestination.FIT);
                cbswap = writer.DirectContent;
                tempSwap = cbswap.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                new PdfOutline(this.out1, des, tableNameCn[6]);
                icolCount = InitWidth.GetLength(0);
                inum = xmlndzlje.ChildNodes.Count;
                datatable = new Table(InitWidth.GetLength(0));
                datatable.SetWidths(InitWidth);
                datatable.Cellspacing = 1;
                datatable.Cellpadding = 2;
                datatable.BorderWidth = 0.5f;
                datatable.WidthPercentage = 100f;
                ndelist = xmlndzlje.ChildNodes;
                // Each child node becomes one row; a node whose value reads 合计 is laid out as a
                // total row by the cell loop below.
                for (int i = 0; i < inum; i++)
                {
                    if (bNewTable)
                    {
                        document.Add(paratitle);
                        datatable.BorderWidth = 0;
                        string[] strArr = new string[] {"工程名称：", strXmmc, "-",
                                                       strDwbh, strDwmc };
                        cel = new Cell(new Paragraph(string.Concat(strArr), subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 2;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("标段：" + strBdno, subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 3;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("第" + ipage.ToString() + "页      ", subFont));
                        // As in the other schedules, the shared template is stamped on every page
                        // of this section and filled only at the end.
                        cbswap.AddTemplate(tempSwap, 532, 735);
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 2;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        datatable.AddCell(cel);
                        for (int j = 0; j < icolCount - 1; j++)
                        {
                            strCelValue = colNameCnZlje[j];
                            cel = new Cell(new Paragraph(strCelValue, subFont));
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                            if (j == 1)
                            {
                                cel.Colspan = 2;
                            }
                            datatable.AddCell(cel);
                        }
                        bNewTable = false;
                    }
                    nde = ndelist[i];
                    for (int j = 0; j < icolCount - 1; j++)
                    {
                        strcel = colNameCnZlje[j];
                        if (nde.Attributes.GetNamedItem(colNameEnZlje[j]) != null)
                        {
                            strCelValue = nde.Attributes.GetNamedItem(colNameEnZlje[j]).Value;
                        }
                        else
                        {
                            strCelValue = "";
                        }

                        // Only logical column 3 is reformatted as a number, blanked when its
                        // magnitude is 0.0005 or less.
                        if (j == 3 && strCelValue != "")
                        {
                            daValue = StrToDouble(strCelValue);
                            if (Math.Abs(daValue) > 0.0005)
                            {
                                strCelValue = daValue.ToString();
                            }
                            else
                            {
                                strCelValue = "";
                            }
                        }
                        cel = new Cell(new Paragraph(strCelValue, fontCell));
                        // A cell whose text is 合计 becomes a wide label: Colspan is 6 - 2 = 4 and j
                        // jumps to 2, so the loop resumes at j = 3 and reads only the last two
                        // attributes. When 合计 is in column 0 this yields 4 + 1 + 1 = 6 table
                        // columns, replacing the cells for logical columns 0 to 2 (1 + 2 + 1
                        // columns).
                        if (strCelValue == "合计")
                        {
                            cel.Colspan = InitWidth.GetLength(0) - 2;
                            j = InitWidth.GetLength(0) - 4; 
                        }
                        else if (j == 1)
                        {
                            cel.Colspan = 2;
                        }

                        // Same alignment rule as the other-items schedule: 序号 and 计量单位 centred,
                        // names listed in longColumeCn left-aligned, the rest right-aligned.
                        // strcel is read before j can jump, so a 合计 cell is aligned by the column
                        // where it was found.
                        if ("序号" == strcel || "计量单位" == strcel)
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5; ;
                        }
                        else
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 2;
                            cel.VerticalAlignment = 5; ;
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcel)
                                {
                                    cel.UseAscender = true;
                                    cel.HorizontalAlignment = 0;
                                    cel.VerticalAlignment = 5;
                                    break;
                                }
                            }
                        }
                        datatable.AddCell(cel);
                    }
                    // Same overflow handling: the row that did not fit is deleted, the page is
                    // flushed, and i-- replays that node after the headers are rebuilt.
                    if (!writer.FitsPage(datatable, 60))
                    {
                        datatable.DeleteLastRow();
                        document.Add(datatable);
                        document.NewPage();
                        datatable.DeleteAllRows();
                        ipage += 1;
                        i--;
                        bNewTable = true;
                    }
                }
                // Writes the rows left after the last page break; with no child nodes this adds an
                // empty table.
                document.Add(datatable);

                // Fills the header template with this section's page count and moves ipagecount
                // forward for the next section.
                tempSwap.BeginText();
                tempSwap.SetFontAndSize(bfSun, 10);
                tempSwap.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tempSwap.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception)
            {
                // Returns false on any exception; content already written stays in the document.
                return false;
            }
        }

        //写材料暂估价
        private bool WriteClzgToPDF(XmlNode xmlndclzg, Font font1, Font subFont, Font fontCell)
        {
            // Builds the provisional material price schedule. Unlike the two six-column schedules,
            // it takes both widths and column count from the icolClzg array and emits one cell per
            // column with no spanning. The page and bookmark are titled with tableNameCn[7].
            msgfm.SetMessage(tableNameCn[6]);


            int icolCount = 0;		//表格共有多少列
            int inum = 0;			//其他项目清单共有多少个项目
            string strCelValue = "";
            string strcel = "";
            Table datatable;
            PdfDestination des;
            PdfContentByte cbswap;
            bool bNewTable = true;
            int ipage = 1;		//累积页数
            XmlNode nde;
            XmlNodeList ndelist;
            double daValue = 0;		//某一项的金额
            Paragraph paratitle;
            PdfTemplate tempSwap;
            Cell cel;
            try
            {
                paratitle = new Paragraph(tableNameCn[7], font1);
                paratitle.Alignment = 1;
                des = new PdfDestination(PdfDestination.FIT);
                cbswap = writer.DirectContent;
                tempSwap = cbswap.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                new PdfOutline(this.out1, des, tableNameCn[7]);
                // icolClzg serves as both width array and column count. colNameCnClzg and
                // colNameEnClzg are indexed over the same range, so all three must have at least
                // that many entries.
                icolCount = icolClzg.GetLength(0);
                inum = xmlndclzg.ChildNodes.Count;

                datatable = new Table(icolClzg.GetLength(0));
                datatable.SetWidths(icolClzg);
                datatable.Cellspacing = 1;
                datatable.Cellpadding = 2;
                datatable.BorderWidth = 0.5f;
                datatable.WidthPercentage = 100f;
                ndelist = xmlndclzg.ChildNodes;
                for (int i = 0; i < inum; i++)
                {
                    if (bNewTable)
                    {
                        document.Add(paratitle);
                        datatable.BorderWidth = 0;
                        string[] strArr = new string[] {"工程名称：", strXmmc, "-",
                                                       strDwbh, strDwmc };
                        cel = new Cell(new Paragraph(string.Concat(strArr), subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        // The info row spans 4 + 3 + 2 = 9 columns, so it fills exactly one table
                        // row only when icolClzg has nine entries.
                        cel.Colspan = 4;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("标段：" + strBdno, subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 3;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("第" + ipage.ToString() + "页      ", subFont));
                        cbswap.AddTemplate(tempSwap, 532, 735);
                        cel.Colspan = 2;
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 2;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        datatable.AddCell(cel);
                        // All icolCount headers are written, one per column, with no Colspan.
                        for (int j = 0; j < icolCount; j++)
                        {
                            strCelValue = colNameCnClzg[j];
                            cel = new Cell(new Paragraph(strCelValue, subFont));
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                            datatable.AddCell(cel);
                        }
                        bNewTable = false;
                    }
                    nde = ndelist[i];
                    for (int j = 0; j < icolCount; j++)
                    {
                        strcel = colNameCnClzg[j];
                        if (nde.Attributes.GetNamedItem(colNameEnClzg[j]) != null)
                        {
                            strCelValue = nde.Attributes.GetNamedItem(colNameEnClzg[j]).Value;
                        }
                        else
                        {
                            strCelValue = "";
                        }

                        // Logical columns 5, 6 and 7 are numeric here. Each is parsed and blanked
                        // when within ±0.0005 of zero; for example, "3.200" becomes "3.2" and "0"
                        // becomes empty.
                        if (j > 4 && j < 8 && strCelValue != "")
                        {
                            daValue = StrToDouble(strCelValue);
                            if (Math.Abs(daValue) > 0.0005)
                            {
                                strCelValue = daValue.ToString();
                            }
                            else
                            {
                                strCelValue = "";
                            }
                        }
                        cel = new Cell(new Paragraph(strCelValue, fontCell));
                        // 材料编码 is centred along with 序号 and 计量单位; other columns follow the
                        // right-aligned default or the left-aligned longColumeCn list.
                        if ("序号" == strcel || "材料编码" == strcel || "计量单位" == strcel)
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5; ;
                        }
                        else
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 2;
                            cel.VerticalAlignment = 5; ;
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcel)
                                {
                                    cel.UseAscender = true;
                                    cel.HorizontalAlignment = 0;
                                    cel.VerticalAlignment = 5;
                                    break;
                                }
                            }
                        }
                        datatable.AddCell(cel);
                    }
                    // Overflow handling as in the other schedules: the last row is withdrawn, the
                    // page flushed and the node retried under fresh headers. No total row is
                    // produced here.
                    if (!writer.FitsPage(datatable, 60))
                    {
                        datatable.DeleteLastRow();
                        document.Add(datatable);
                        document.NewPage();
                        datatable.DeleteAllRows();
                        ipage += 1;
                        i--;
                        bNewTable = true;
                    }
                }
                // Flushes the rows added since the last page break.
                document.Add(datatable);

                tempSwap.BeginText();
                tempSwap.SetFontAndSize(bfSun, 10);
                // Page count for this section only, measured from ipagecount, which is then moved
                // to the current page.
                tempSwap.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tempSwap.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception)
            {
                // Any exception gives false, leaving partial output in the document.
                return false;
            }
        }

        //写专业措施项目暂估价
        private bool WriteZygczgToPDF(XmlNode xmlndzygczg, Font font1, Font subFont, Font fontCell)
        {
            // Builds the professional-measures provisional price schedule from icolZygczg widths
            // and the colNameCnZygczg/colNameEnZygczg names, one unspanned cell per column. Paging
            // and the page-count template work as in the other schedules.
            msgfm.SetMessage(tableNameCn[8]);

            int icolCount = 0;		//表格共有多少列
            int inum = 0;			//其他项目清单共有多少个项目
            string strCelValue = "";
            string strcel = "";
            Table datatable;
            PdfDestination des;
            PdfContentByte cbswap;
            bool bNewTable = true;
            int ipage = 1;		//累积页数
            XmlNode nde;
            XmlNodeList ndelist;
            double daValue = 0;		//某一项的金额
            Paragraph paratitle;
            PdfTemplate tempSwap;
            Cell cel;
            try
            {
                paratitle = new Paragraph(tableNameCn[8], font1);
                paratitle.Alignment = 1;
                des = new PdfDestination(PdfDestination.FIT);
                cbswap = writer.DirectContent;
                tempSwap = cbswap.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                new PdfOutline(this.out1, des, tableNameCn[8]);

                // The width array length sets the column count. The info row below covers 2 + 2 +
                // 1 = 5 columns, which fills one row only when icolZygczg has five entries.
                icolCount = icolZygczg.GetLength(0);
                inum = xmlndzygczg.ChildNodes.Count;
                datatable = new Table(icolZygczg.GetLength(0));
                datatable.SetWidths(icolZygczg);
                datatable.Cellpadding = 2;
                datatable.Cellspacing = 1;
                datatable.BorderWidth = 0.5f;
                datatable.WidthPercentage = 100f;
                ndelist = xmlndzygczg.ChildNodes;
                for (int i = 0; i < inum; i++)
                {
                    if (bNewTable)
                    {
                        document.Add(paratitle);
                        datatable.BorderWidth = 0;
                        string[] strArr = new string[] {"工程名称：", strXmmc, "-",
                                                       strDwbh, strDwmc };
                        cel = new Cell(new Paragraph(string.Concat(strArr), subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 2;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("标段：" + strBdno, subFont));
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 0;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        cel.Colspan = 2;
                        datatable.AddCell(cel);
                        cel = new Cell(new Paragraph("第" + ipage.ToString() + "页      ", subFont));
                        cbswap.AddTemplate(tempSwap, 532, 735);
                        cel.UseAscender = true;
                        cel.HorizontalAlignment = 2;
                        cel.VerticalAlignment = 4;
                        cel.BorderWidth = 0;
                        datatable.AddCell(cel);
                        //第二行
                        bNewTable = false;
                        // Clearing the flag just before this loop does not affect it; the flag is
                        // only read at the top of the next item.
                        for (int j = 0; j < icolCount; j++)
                        {
                            strCelValue = colNameCnZygczg[j];
                            cel = new Cell(new Paragraph(strCelValue, subFont));
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                            datatable.AddCell(cel);
                        }
                    }
                    nde = ndelist[i];
                    for (int j = 0; j < icolCount; j++)
                    {
                        strcel = colNameCnZygczg[j];
                        if (nde.Attributes.GetNamedItem(colNameEnZygczg[j]) != null)
                        {
                            strCelValue = nde.Attributes.GetNamedItem(colNameEnZygczg[j]).Value;
                        }
                        else
                        {
                            strCelValue = "";
                        }

                        // Only logical column 3 is numeric; near-zero values print blank.
                        if (j == 3 && strCelValue != "")
                        {
                            daValue = StrToDouble(strCelValue);
                            if (Math.Abs(daValue) > 0.0005)
                            {
                                strCelValue = daValue.ToString();
                            }
                            else
                            {
                                strCelValue = "";
                            }
                        }
                        cel = new Cell(new Paragraph(strCelValue, fontCell));
                        // Only 序号 is centred in this schedule; every other column is right-aligned
                        // unless longColumeCn lists it.
                        if ("序号" == strcel)
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 1;
                            cel.VerticalAlignment = 5;
                        }
                        else
                        {
                            cel.UseAscender = true;
                            cel.HorizontalAlignment = 2;
                            cel.VerticalAlignment = 5;
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcel)
                                {
                                    cel.UseAscender = true;
                                    cel.HorizontalAlignment = 0;
                                    cel.VerticalAlignment = 5;
                                    break;
                                }
                            }
                        }
                        datatable.AddCell(cel);
                    }
                    // On overflow the row is withdrawn, the page flushed and the same node retried
                    // with ipage advanced.
                    if (!writer.FitsPage(datatable, 60))
                    {
                        datatable.DeleteLastRow();
                        document.Add(datatable);
                        document.NewPage();
                        datatable.DeleteAllRows();
                        ipage += 1;
                        i--;
                        bNewTable = true;
                    }
                }
                // Writes the remaining rows; with no child nodes this adds an empty table and
                // never places the template.
                document.Add(datatable);

                tempSwap.BeginText();
                tempSwap.SetFontAndSize(bfSun, 10);
                // Same "共N页" count as the other schedules, after which ipagecount marks this
                // section's last page.
                tempSwap.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tempSwap.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception)
            {
                // Returns false on any exception without undoing what was already added.
                return false;
            }
        }

        #endregion

    }
}
