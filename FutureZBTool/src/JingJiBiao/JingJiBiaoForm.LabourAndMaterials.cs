/*
 * Renders several cost tables from XML nodes into a shared iTextSharp PDF document, and loads a
 * material summary into dicRcj. Each Write…ToPDF method builds one Table and adds rows one at a
 * time, checking writer.FitsPage after each. When a row overflows, the method removes it, flushes
 * the table to the current page, starts a new page, redraws the header through SetNewPageHeader
 * and retries the same XML node. Each writer also adds a bookmark under out1 and, after its last
 * row, writes its section's page count into a template it created at the start. The writers share
 * writer, document, out1, baseSunFont, dtemp, strtemp and ipagecount, so each section's page count
 * depends on the value the previous section left in ipagecount.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;

namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// 读取xml经济指标表数据并写入PDF文件
        /// </summary>
        /// <param name="xmlndjrg">用于写入PDF的经济指标表的xmlnode</param>
        /// <returns></returns>
        private Boolean WriteJrgToPDF(XmlNode xmlndjrg, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            // Writes a grouped table: each top-level child becomes a title row, its own children
            // become detail rows, and a subtotal row follows; a grand total of every top-level Je
            // ends the table. Returns true on success. Any exception, such as a missing Mc, Lb or
            // Je attribute (GetNamedItem then returns null and .Value throws), makes it return
            // false; rows already flushed to earlier pages stay in the document.
            int icolumns = 0;
            int irows = 0;
            String sText = "";
            String sColTitle = "";
            Table table;
            PdfDestination destination;
            PdfContentByte cb; //ADD CB
            PdfTemplate template;
            // Starts true so that the first row triggers the header; every page break sets it
            // again.
            Boolean bIsAddNewPage = true;
            // This section's own page counter, starting at 1 and passed to SetNewPageHeader; it is
            // separate from writer.PageNumber.
            int ipagenuber = 1;
            try
            {
                Paragraph header = new Paragraph(tableNameCn[9], font1);
                header.Alignment = Element.ALIGN_CENTER;
                // PdfDestination.FIT makes the bookmark show the whole page in the viewer window
                // when followed.
                destination = new PdfDestination(PdfDestination.FIT);

                //添加时设置书签
                cb = writer.DirectContent;//ADD
                // The 50×50 template is handed to every SetNewPageHeader call but receives its
                // "共N页" text only at the end, once the number of pages in this section is known.
                template = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                // Adds this section's bookmark as a child of the shared out1 outline, titled
                // tableNameCn[9].
                PdfOutline outline = new PdfOutline(out1, destination, tableNameCn[9]);

                // The column count comes from the width array icolJrg, so colNameCnJrg and
                // colNameEnJrg must have at least this many entries, matched index for index.
                icolumns = icolJrg.GetLength(0);
                irows = xmlndjrg.ChildNodes.Count;
                table = new Table(icolJrg.GetLength(0));

                table.SetWidths(icolJrg);

                //设置表格的属性  
                table.Cellspacing = 1;
                //Padding is space between page and cell walls, space is between cell walls  
                table.Cellpadding = 2;
                //表格的边框大小
                table.BorderWidth = 0.5f;
                //设置表格宽度为100%
                table.WidthPercentage = 100;
                //fill table
                XmlNodeList xndlRow0 = xmlndjrg.ChildNodes;
                string strLb0 = "";
                String sLb = "";
                // Accumulates every top-level Je, including values too small to print, and becomes
                // the grand total.
                double decHj = 0;
                // i0 is decremented on a page break, so a node may be processed twice: once on the
                // full page and again on the new one.
                for (int i0 = 0; i0 < irows; i0++)
                {
                    if (bIsAddNewPage)
                    {
                        SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnJrg, 2, 3, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                        bIsAddNewPage = false;
                    }
                    XmlNode xmlnd0 = xndlRow0[i0];
                    for (int i = 0; i < icolumns; i++)
                    {
                        // In a title row only the 工程名称 column gets text (the node's Mc) and the 序号
                        // column gets numUpper[i0]; every other column is blank. numUpper must
                        // have an entry for each top-level node, or the index throws and the
                        // method returns false.
                        sColTitle = colNameCnJrg[i];
                        if (!String.IsNullOrEmpty(sColTitle) && sColTitle.Contains("工程名称"))
                        {
                            sText = xmlnd0.Attributes.GetNamedItem("Mc").Value;
                        }
                        else if ("序号" == sColTitle)
                        {
                            sText = numUpper[i0];
                        }
                        else
                        {
                            sText = "";
                        }
                        // iHAlign is the horizontal alignment passed to CreateNewCell. Its values
                        // 0, 1 and 2 equal iTextSharp's Element.ALIGN_LEFT, ALIGN_CENTER and
                        // ALIGN_RIGHT: 序号 and 计量单位 are centred, titles listed in longColumeCn get
                        // 0, and all others get 2.
                        int iHAlign = 0;
                        //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                        if ("序号" == sColTitle || "计量单位" == sColTitle)
                        {
                            iHAlign = 1;
                        }
                        else
                        {
                            iHAlign = 2;
                            for (int j = 0; j < longColumeCn.GetLength(0); j++)
                            {
                                if (longColumeCn[j] == sColTitle)
                                {
                                    iHAlign = 0;
                                    break;
                                }
                            }
                        }
                        CreateNewCell(sText, fontCell,
                      0, 0,
                      true, iHAlign, 5, -1, -1, table);
                    }
                    //输出这个表格
                    if (!writer.FitsPage(table, 60))
                    {
                        // FitsPage(table, 60) tests whether the table built so far still fits on
                        // the current page with a margin of 60. If it does not, the new title row
                        // is dropped, the rest is written out, and the table is emptied for a
                        // fresh page. continue then skips the children, and the loop's i0++
                        // restores i0, so the whole group is rebuilt under a new header.
                        table.DeleteLastRow();
                        document.Add(table);
                        document.NewPage();
                        table.DeleteAllRows();
                        ipagenuber++;
                        i0--;
                        bIsAddNewPage = true;
                        continue;
                    }
                    //2、第二级子节点
                    if (xmlnd0.HasChildNodes)
                    {
                        // Detail rows: each child of the top-level node is one row, with each cell
                        // taken from the attribute named colNameEnJrg[i]. A missing attribute
                        // leaves that cell empty.
                        XmlNodeList xndlRow = xmlnd0.ChildNodes;
                        for (int i1 = 0; i1 < xndlRow.Count; i1++)
                        {
                            if (bIsAddNewPage)
                            {
                                SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnJrg, 2, 3, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                                bIsAddNewPage = false;
                            }
                            XmlNode xmlnd = xndlRow[i1];
                            for (int i = 0; i < icolumns; i++)
                            {
                                sColTitle = colNameCnJrg[i];
                                if (xmlnd.Attributes.GetNamedItem(colNameEnJrg[i]) != null)
                                {
                                    sText = xmlnd.Attributes.GetNamedItem(colNameEnJrg[i]).Value;
                                }
                                else
                                {
                                    sText = "";
                                }

                                // Columns after index 2 are numeric. A value is parsed with
                                // StrToDouble and shown with two decimals, e.g. "3.5" becomes
                                // "3.50". A value within 0.0005 of zero, e.g. "0.0004", is shown
                                // blank.
                                if (i > 2 && sText != "")
                                {
                                    dtemp = StrToDouble(sText);
                                    if (Math.Abs(dtemp) > 0.0005)
                                    {
                                        sText = dtemp.ToString("f2");
                                    }
                                    else
                                    {
                                        sText = "";
                                    }
                                }
                                int iHAlign = 0;
                                //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                                if ("序号" == sColTitle || "计量单位" == sColTitle)
                                {
                                    iHAlign = 1;
                                }
                                else
                                {
                                    iHAlign = 2;
                                    for (int j = 0; j < longColumeCn.GetLength(0); j++)
                                    {
                                        if (longColumeCn[j] == sColTitle)
                                        {
                                            iHAlign = 0;
                                            break;
                                        }
                                    }
                                }
                                CreateNewCell(sText, fontCell,
                              0, 0,
                              true, iHAlign, 5, -1, -1, table);
                            }
                            //输出这个表格
                            if (!writer.FitsPage(table, 60))
                            {
                                // Same overflow handling for a detail row: i1-- makes the loop
                                // retry this child after the header is redrawn. No continue is
                                // needed because this is the last step of the iteration.
                                table.DeleteLastRow();
                                document.Add(table);
                                document.NewPage();
                                table.DeleteAllRows();
                                ipagenuber++;
                                i1--;
                                bIsAddNewPage = true;
                            }
                        }
                    }
                    //3、第二级子节点小计
                    sLb = xmlnd0.Attributes.GetNamedItem("Lb").Value;
                    // Lb picks the subtotal label: 1 gives 人工, 2 gives 材料, 3 gives 施工机械. Any other
                    // value leaves strLb0 as the previous group set it, or empty for the first
                    // group.
                    if ("1" == sLb)
                    {
                        strLb0 = "人工";
                    }
                    else if ("2" == sLb)
                    {
                        strLb0 = "材料";
                    }
                    else if ("3" == sLb)
                    {
                        strLb0 = "施工机械";
                    }

                    // The subtotal amount is not summed from the detail rows above; it is read
                    // from the group node's own Je attribute.
                    CreateNewCell(strLb0 + "小计", fontCell,
                                  5, 0,
                                  true, 1, 5, -1, -1, table);

                    sText = xmlnd0.Attributes.GetNamedItem("Je").Value;
                    dtemp = StrToDouble(sText);
                    // Added to decHj before the zero check, so an amount printed blank still
                    // counts toward the grand total.
                    decHj += dtemp;
                    if (Math.Abs(dtemp) > 0.0005)
                    {
                        sText = dtemp.ToString("f2");
                    }
                    else
                    {
                        sText = "";
                    }
                    CreateNewCell(sText, fontCell,
                             0, 0,
                            true, 2, 5, -1, -1, table);
                    //输出这个表格
                    if (!writer.FitsPage(table, 60))
                    {
                        // On overflow the subtotal is not retried through the loop. Instead, the
                        // header and both subtotal cells are rebuilt directly on the new page.
                        // sText still holds the formatted amount, so the same text reappears.
                        table.DeleteLastRow();
                        document.Add(table);
                        document.NewPage();
                        table.DeleteAllRows();
                        ipagenuber++;
                        SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnJrg, 2, 3, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                        CreateNewCell(strLb0 + "小计", fontCell,
                                      5, 0,
                                      true, 1, 5, -1, -1, table);
                        CreateNewCell(sText, fontCell,
                                 0, 0,
                                true, 2, 5, -1, -1, table);
                    }
                }
                // The grand total gets the same zero-to-blank formatting and the same
                // rebuild-on-overflow handling as a subtotal.
                CreateNewCell("总  计", fontCell,
                                  5, 0,
                                  true, 1, 5, -1, -1, table);
                if (Math.Abs(decHj) > 0.0005)
                {
                    sText = decHj.ToString("f2");
                }
                else
                {
                    sText = "";
                }
                CreateNewCell(sText, fontCell,
                         0, 0,
                        true, 2, 5, -1, -1, table);
                //输出这个表格
                if (!writer.FitsPage(table, 60))
                {
                    table.DeleteLastRow();
                    document.Add(table);
                    document.NewPage();
                    table.DeleteAllRows();
                    ipagenuber++;
                    SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnJrg, 2, 3, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                    CreateNewCell("总  计", fontCell,
                                  5, 0,
                                  true, 1, 5, -1, -1, table);
                    CreateNewCell(sText, fontCell,
                             0, 0,
                            true, 2, 5, -1, -1, table);
                }
                // Flushes the remaining rows. The page count is writer.PageNumber minus the value
                // the previous section left in ipagecount, e.g. 7 − 4 writes "共3页". Storing
                // PageNumber back into ipagecount gives the next section its starting point.
                document.Add(table);
                template.BeginText();//ADD TEMPLATE
                template.SetFontAndSize(baseSunFont, 10);//ADD TEMPLATE
                template.ShowText("共" + ((writer.PageNumber - ipagecount).ToString()) + "页");//ADD TEMPLATE
                template.EndText();//ADD TEMPLATE
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception lands here. The template then never receives its text, and the
                // shared ipagecount is not updated.
                return false;
            }

        }

        /// <summary>
        /// 读取xml计算组成表数据并写入PDF文件
        /// </summary>
        /// <param name="xmlndzcbfwf">用于写入PDF的计算组成表的xmlnode</param>
        /// <returns></returns>
        private Boolean WriteZcbfwfToPDF(XmlNode xmlndzcbfwf, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            // Writes one flat row per child node of xmlndzcbfwf, with cells from the
            // colNameEnZcbfwf attributes, then a 合计 row with the sum of all Je values. Returns
            // false if anything throws.
            int icolumns = 0;
            int irows = 0;
            String sText = "";
            String sColTitle = "";
            Table table;
            PdfDestination destination;
            PdfContentByte cb; //ADD CB
            PdfTemplate template;
            Boolean bIsAddNewPage = true;
            int ipagenuber = 1;
            XmlNode xmlnd;
            XmlNodeList xndlRow;
            // dSumzcf is the running total as a decimal. decTemp keeps the current row's amount so
            // it can be taken back if the row moves to a new page.
            Decimal dSumzcf = 0.0m;
            Decimal decTemp = 0.0m;
            try
            {
                Paragraph header = new Paragraph(tableNameCn[10], font1);
                header.Alignment = Element.ALIGN_CENTER;
                destination = new PdfDestination(PdfDestination.FIT);

                //添加时设置书签
                cb = writer.DirectContent;//ADD
                template = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                // Bookmark under out1, titled tableNameCn[10].
                PdfOutline outline = new PdfOutline(out1, destination, tableNameCn[10]);

                icolumns = icolZcbfwf.GetLength(0);
                irows = xmlndzcbfwf.ChildNodes.Count;
                table = new Table(icolZcbfwf.GetLength(0));

                table.SetWidths(icolZcbfwf);

                //设置表格的属性  
                //Padding is space between page and cell walls, space is between cell walls  
                table.Cellpadding = 2;
                table.Cellspacing = 1;
                //表格的边框大小
                table.BorderWidth = 0.5f;
                //设置表格宽度为100%
                table.WidthPercentage = 100;
                //fill table
                xndlRow = xmlndzcbfwf.ChildNodes;
                int irow = 0;
                // With no child nodes the loop never runs, so the header is drawn here; the output
                // is then a titled table with column heads and only the 合计 row.
                if (irows == 0)
                {
                    //向每一页中添加表头信息
                    SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnZcbfwf, 3, 2, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                }
                while (irow < irows)
                {
                    if (bIsAddNewPage)
                    {
                        SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnZcbfwf, 3, 2, 0, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                        bIsAddNewPage = false;
                    }
                    xmlnd = xndlRow[irow];
                    //求和所有支出费
                    decTemp = ConvertToDecimal(GetNodeAttriValue(xmlnd, "Je"), 2);
                    dSumzcf += decTemp;
                    for (int i = 0; i < icolumns; i++)
                    {
                        sColTitle = colNameCnZcbfwf[i];
                        if (xmlnd.Attributes.GetNamedItem(colNameEnZcbfwf[i]) != null)
                        {
                            sText = xmlnd.Attributes.GetNamedItem(colNameEnZcbfwf[i]).Value;
                        }
                        else
                        {
                            sText = "";
                        }
                        // Columns 2, 4 and 5 are numeric. Nonzero values are re-rendered with the
                        // default double format, with no fixed decimals, e.g. "5.00" becomes "5".
                        // Values within 0.0005 of zero become blank.
                        if (i == 2 || i == 4 || i == 5)
                        {
                            if (sText != "")
                            {
                                dtemp = StrToDouble(sText);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    sText = dtemp.ToString();
                                }
                                else
                                {
                                    sText = "";
                                }
                            }
                        }
                        int iHAlign = 0;
                        //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                        if ("序号" == sColTitle)
                        {
                            iHAlign = 1;
                        }
                        else
                        {
                            iHAlign = 2;
                            for (int j = 0; j < longColumeCn.GetLength(0); j++)
                            {
                                if (longColumeCn[j] == sColTitle)
                                {
                                    iHAlign = 0;
                                    break;
                                }
                            }
                        }
                        CreateNewCell(sText, fontCell,
                      0, 0,
                      true, iHAlign, 5, -1, -1, table);
                    }

                    if (!writer.FitsPage(table, 60))
                    {
                        // Overflow rolls back both irow and the running sum, so the node is read,
                        // summed and placed again on the new page. For example, if row 10 with Je
                        // 200 overflows, dSumzcf drops by 200 and irow goes to 9; the irow++ below
                        // brings it back to 10. Without the subtraction the amount would count
                        // twice.
                        table.DeleteLastRow();
                        document.Add(table);
                        document.NewPage();
                        table.DeleteAllRows();
                        ipagenuber++;
                        irow--;
                        dSumzcf -= decTemp;
                        bIsAddNewPage = true;
                    }
                    irow++;
                }
                // The total label is created with icolumns − 1 as its third argument and is
                // followed by the amount cell. The total row is not checked against the page size.
                CreateNewCell("合计", fontCell,
             icolumns - 1, 0,
              true, 1, 5, -1, -1, table);
                // The total is shown with two decimals unless it is within 0.001 of zero, in which
                // case a single space is printed.
                if (Math.Abs(dSumzcf) > 0.001m)
                {
                    strtemp = dSumzcf.ToString("f2");
                }
                else
                {
                    strtemp = " ";
                }
                CreateNewCell(strtemp, fontCell,
         0, 0,
          true, 2, 5, -1, -1, table);
                document.Add(table);
                template.BeginText();//ADD TEMPLATE
                template.SetFontAndSize(baseSunFont, 10);//ADD TEMPLATE
                template.ShowText("共" + ((writer.PageNumber - ipagecount).ToString()) + "页");//ADD TEMPLATE
                template.EndText();//ADD TEMPLATE
                ipagecount = writer.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// 读取xml分部分项工程和单价措施项目清单与计价表数据并写入PDF文件
        /// </summary>
        /// <param name="xmlndfbrgycl">用于写入PDF的分部分项工程和单价措施项目清单与计价表的xmlnode</param>
        /// <returns></returns>
        private Boolean WriteFbrgyclToPDF(XmlNode xmlndfbrgycl, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            // Writes one row per child node of xmlndfbrgycl, with cells from the colNameEnFbrgycl
            // attributes, then a 合计 row summing every node's Hj. Returns false on any exception.
            int icolumns = 0;
            int irows = 0;
            String sText = "";
            String sColTitle = "";
            Table table;
            PdfDestination destination;
            PdfContentByte cb; //ADD CB
            PdfTemplate template;
            Boolean bIsAddNewPage = true;
            int ipagenuber = 1;
            XmlNode xmlnd;
            XmlNodeList xndlRow;
            Decimal dSumfbrgycl = 0.0m;
            Decimal decTemp = 0.0m;
            try
            {
                Paragraph header = new Paragraph(tableNameCn[11], font1);
                header.Alignment = Element.ALIGN_CENTER;
                destination = new PdfDestination(PdfDestination.FIT);

                //添加时设置书签
                cb = writer.DirectContent;//ADD
                template = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                // Bookmark under out1, titled tableNameCn[11].
                PdfOutline outline = new PdfOutline(out1, destination, tableNameCn[11]);

                icolumns = icolFbrgycl.GetLength(0);
                irows = xmlndfbrgycl.ChildNodes.Count;
                table = new Table(icolFbrgycl.GetLength(0));

                table.SetWidths(icolFbrgycl);

                //设置表格的属性  
                //Padding is space between page and cell walls, space is between cell walls  
                table.Cellspacing = 1;
                table.Cellpadding = 2;
                //表格的边框大小
                table.BorderWidth = 0.5f;
                //设置表格宽度为100%
                table.WidthPercentage = 100;
                //fill table
                xndlRow = xmlndfbrgycl.ChildNodes;
                // Draws the header when there are no rows, so an empty table still shows its
                // column heads.
                if (irows == 0)
                {
                    //向每一页中添加表头信息
                    SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnFbrgycl, 3, 4, 2, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                }
                for (int irow = 0; irow < irows; irow++)
                {
                    if (bIsAddNewPage)
                    {
                        SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnFbrgycl, 3, 4, 2, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                        bIsAddNewPage = false;
                    }
                    xmlnd = xndlRow[irow];
                    //求和所有支出费
                    decTemp = ConvertToDecimal(GetNodeAttriValue(xmlnd, "Hj"), 2);
                    dSumfbrgycl += decTemp;
                    for (int i = 0; i < icolumns; i++)
                    {
                        sColTitle = colNameCnFbrgycl[i];
                        if (xmlnd.Attributes.GetNamedItem(colNameEnFbrgycl[i]) != null)
                        {
                            sText = xmlnd.Attributes.GetNamedItem(colNameEnFbrgycl[i]).Value;
                        }
                        else
                        {
                            sText = "";
                        }
                        // Columns 5, 6 and 7 are numeric and use the default double format; values
                        // within 0.0005 of zero are blank.
                        if (i == 5 || i == 6 || i == 7)
                        {
                            if (sText != "")
                            {
                                dtemp = StrToDouble(sText);
                                if (Math.Abs(dtemp) > 0.0005)
                                {
                                    sText = dtemp.ToString();
                                }
                                else
                                {
                                    sText = "";
                                }
                            }
                        }
                        int iHAlign = 0;
                        //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                        if ("序号" == sColTitle || "材料编码" == sColTitle || "计量\n单位" == sColTitle)
                        {
                            iHAlign = 1;
                        }
                        else
                        {
                            iHAlign = 2;
                            for (int j = 0; j < longColumeCn.GetLength(0); j++)
                            {
                                if (longColumeCn[j] == sColTitle)
                                {
                                    iHAlign = 0;
                                    break;
                                }
                            }
                        }
                        CreateNewCell(sText, fontCell,
                      0, 0,
                      true, iHAlign, 5, -1, -1, table);
                    }

                    if (!writer.FitsPage(table, 60))
                    {
                        // Same rollback as the other flat tables: irow-- retries the node and the
                        // subtraction keeps its Hj from being counted twice.
                        table.DeleteLastRow();
                        document.Add(table);
                        document.NewPage();
                        table.DeleteAllRows();
                        ipagenuber++;
                        irow--;
                        dSumfbrgycl -= decTemp;
                        bIsAddNewPage = true;
                    }

                }
                // The total label is created with icolumns − 2 as its third argument, then come
                // the amount and one empty trailing cell.
                CreateNewCell("合计", fontCell,
             icolumns - 2, 0,
              true, 1, 5, -1, -1, table);
                if (Math.Abs(dSumfbrgycl) > 0.001m)
                {
                    strtemp = dSumfbrgycl.ToString("f2");
                }
                else
                {
                    // A near-zero total is printed as two spaces.
                    strtemp = "  ";
                }
                CreateNewCell(strtemp, fontCell,
         0, 0,
          true, 2, 5, -1, -1, table);
                CreateNewCell("", fontCell,
         0, 0,
          true, 2, 5, -1, -1, table);
                document.Add(table);
                template.BeginText();//ADD TEMPLATE
                template.SetFontAndSize(baseSunFont, 10);//ADD TEMPLATE
                template.ShowText("共" + ((writer.PageNumber - ipagecount).ToString()) + "页");//ADD TEMPLATE
                template.EndText();//ADD TEMPLATE
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// 读取xml人材机汇总表数据并写入PDF文件
        /// </summary>
        /// <param name="xmlndrcj">用于写入PDF的人材机汇总表的xmlnode</param>
        /// <returns></returns>
        private Boolean WriteRcjhzToPDF(XmlNode xmlndrcj, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            // Lists the child nodes in four blocks, 人工, 材料, 机械 and 主材. Each block is opened by a
            // row holding the category name and that category's Hj total, computed beforehand. No
            // grand total is drawn. With no child nodes the inner loop never runs, so no header or
            // category row is added.
            int icolumns = 0;
            int irows = 0;
            String sText = "";
            String sColTitle = "";
            Table table;
            PdfDestination destination;
            PdfContentByte cb; //ADD CB
            PdfTemplate template;
            Boolean bIsAddNewPage = true;
            int ipagenuber = 1;
            XmlNode xmlnd;
            XmlNodeList xndlRow;
            // lb and lbsum are index-aligned: category j (1 to 4) uses lb[j-1] and lbsum[j-1].
            string[] lb = { "人工", "材料", "机械", "主材"};
            double[] lbsum = { 0, 0, 0, 0 };
            bool bFlag = true;
            // Numbers rows continuously across all four blocks, e.g. 1–3 under 人工 and 4 onward
            // under 材料. It is used only when a node has no attribute for the 序号 column.
            int iindex = 1;
            try
            {
                Paragraph header = new Paragraph("人材机汇总表", font1);
                header.Alignment = Element.ALIGN_CENTER;
                destination = new PdfDestination(PdfDestination.FIT);

                //添加时设置书签
                cb = writer.DirectContent;//ADD
                template = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                PdfOutline outline = new PdfOutline(out1, destination, "人材机汇总表");

                icolumns = icolRcjhz.GetLength(0);
                irows = xmlndrcj.ChildNodes.Count;
                table = new Table(icolRcjhz.GetLength(0));

                table.SetWidths(icolRcjhz);

                //设置表格的属性  
                //Padding is space between page and cell walls, space is between cell walls  
                table.Cellpadding = 2;
                table.Cellspacing = 1;
                //表格的边框大小
                table.BorderWidth = 0.5f;
                //设置表格宽度为100%
                table.WidthPercentage = 100;
                //fill table
                xndlRow = xmlndrcj.ChildNodes;

                //统计人材机汇总表的总合价
                for (int i = 0; i < xndlRow.Count; i++)
                {
                    // First pass: sums Hj per Rcjlb. Values 1, 2 and 3 go to slots 0–2; any other
                    // value, including a missing Rcjlb, goes to slot 3. A node without Hj, or with
                    // an empty Hj, adds nothing. For example, Hj 10 with Rcjlb 2 adds 10 to
                    // lbsum[1].
                    xmlnd = xndlRow[i];
                    strtemp = xmlnd.Attributes.GetNamedItem("Rcjlb") != null ? xmlnd.Attributes.GetNamedItem("Rcjlb").Value : "";
                    if (xmlnd.Attributes.GetNamedItem("Hj") != null)
                    {
                        string sTemp = xmlnd.Attributes.GetNamedItem("Hj").Value;
                        if (sTemp != "")
                        {
                            dtemp = StrToDouble(sTemp);
                            if(strtemp == "1")
                            {
                                lbsum[0] += dtemp;
                            }
                            else if (strtemp == "2")
                            {
                                lbsum[1] += dtemp;
                            }
                            else if (strtemp == "3")
                            {
                                lbsum[2] += dtemp;
                            }
                            else
                            {
                                lbsum[3] += dtemp;
                            }
                        }
                    }
                }


                // Second pass: scans the whole node list once for each category j = 1..4, so every
                // node is examined four times.
                for (int j = 1; j < 5; j++)
                {
                    // bFlag makes the category row appear once per block, at the first node
                    // examined, whether or not any node then qualifies for that block.
                    bFlag = true;
                    for (int i = 0; i < irows; i++)
                    {
                        if (bIsAddNewPage)
                        {
                            SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnRcjhz, 3, 3, 2, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                            bIsAddNewPage = false;
                        }
                        //添加类别与总合价到该页
                        if (bFlag)
                        {
                            // The category label is created with icolRcjhz.GetLength(0) − 1 as its
                            // third argument. The block total that follows uses the default double
                            // format and is blank within 0.0005 of zero.
                            CreateNewCell(lb[j-1], fontCell,
                          icolRcjhz.GetLength(0)-1, 0,
                          true, 1, 5, -1, -1, table);
                            dtemp = lbsum[j - 1];
                            if (Math.Abs(dtemp) > 0.0005)
                            {
                                strtemp = dtemp.ToString();
                            }
                            else
                            {
                                strtemp = "";
                            }
                            CreateNewCell(strtemp, fontCell,
                          0, 0,
                          true, 2, 5, -1, -1, table);
                            bFlag = false;
                        }

                        xmlnd = xndlRow[i];
                        // For categories 1–3, a node is skipped only when it has an Rcjlb that
                        // differs from j. Category 4 skips nodes whose Rcjlb is 1, 2 or 3.
                        if (j < 4)
                        {
                            if (xmlnd.Attributes.GetNamedItem("Rcjlb") != null && xmlnd.Attributes.GetNamedItem("Rcjlb").Value != j.ToString())
                            {
                                continue;
                            }
                        }
                        else if (j == 4 && xmlnd.Attributes.GetNamedItem("Rcjlb") != null && 
                            (xmlnd.Attributes.GetNamedItem("Rcjlb").Value == "1" || 
                             xmlnd.Attributes.GetNamedItem("Rcjlb").Value == "2" || 
                             xmlnd.Attributes.GetNamedItem("Rcjlb").Value == "3"))
                        {
                            continue;
                        }
                        for (int k = 0; k < icolumns; k++)
                        {
                            sColTitle = colNameCnRcjhz[k];
                            if (xmlnd.Attributes.GetNamedItem(colNameEnRcjhz[k]) != null)
                            {
                                sText = xmlnd.Attributes.GetNamedItem(colNameEnRcjhz[k]).Value;
                            }
                            else if (sColTitle == "序号")
                            {
                                // iindex is taken only here, so it advances once per listed row.
                                sText = iindex.ToString();
                                iindex++;
                            }
                            else
                            {
                                sText = "";
                            }
                            // Columns after index 4 are numeric and use the default double format,
                            // blank near zero.
                            if (k > 4)
                            {
                                if (sText != "")
                                {
                                    dtemp = StrToDouble(sText);
                                    if (Math.Abs(dtemp) > 0.0005)
                                    {
                                        sText = dtemp.ToString();
                                    }
                                    else
                                    {
                                        sText = "";
                                    }
                                }
                            }
                            int iHAlign = 0;
                            //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                            if ("序号" == sColTitle || "计量单位" == sColTitle || "地方码" == sColTitle)
                            {
                                iHAlign = 1;
                            }
                            else
                            {
                                iHAlign = 2;
                                for (int l = 0; l < longColumeCn.GetLength(0); l++)
                                {
                                    if (longColumeCn[l] == sColTitle)
                                    {
                                        iHAlign = 0;
                                        break;
                                    }
                                }
                            }
                            CreateNewCell(sText, fontCell,
                          0, 0,
                          true, iHAlign, 5, -1, -1, table);
                        }

                        if (!writer.FitsPage(table, 60))
                        {
                            // Overflow decrements both i and iindex, so the retried node keeps the
                            // same number on the new page.
                            table.DeleteLastRow();
                            document.Add(table);
                            document.NewPage();
                            table.DeleteAllRows();
                            ipagenuber++;
                            i--;
                            iindex--;
                            bIsAddNewPage = true;
                        }

                    }
                }
                // Flushes the last rows and writes this section's page count exactly as the other
                // writers do.
                document.Add(table);
                template.BeginText();//ADD TEMPLATE
                template.SetFontAndSize(baseSunFont, 10);//ADD TEMPLATE
                template.ShowText("共" + ((writer.PageNumber - ipagecount).ToString()) + "页");//ADD TEMPLATE
                template.EndText();//ADD TEMPLATE
                ipagecount = writer.PageNumber;

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// 读取xml材料暂估价表数据并写入PDF文件
        /// </summary>
        /// <param name="xmlndrcj">用于写入PDF的材料暂估价表的xmlnode</param>
        /// <returns></returns>
        private Boolean WriteCbrgyclToPDF(XmlNode xmlndrcj, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            // Lists only nodes whose Rcjlb is "2" and whose Jgbz and Zgjbz are both "false",
            // compared case-insensitively. It sums their Hj into a 合计 row. Returns false on any
            // exception.
            int icolumns = 0;
            int irows = 0;
            String sText = "";
            String sColTitle = "";
            Table table;
            PdfDestination destination;
            PdfContentByte cb; //ADD CB
            PdfTemplate template;
            Boolean bIsAddNewPage = true;
            int ipagenuber = 1;
            XmlNode xmlnd;
            XmlNodeList xndlRow;
            Decimal dSumcbrgycl = 0.0m;
            Decimal decTemp = 0.0m;
            // Row number for the filtered rows only, used when a node lacks a 序号 attribute.
            int ixh = 1;
            try
            {
                Paragraph header = new Paragraph(tableNameCn[12], font1);
                header.Alignment = Element.ALIGN_CENTER;
                destination = new PdfDestination(PdfDestination.FIT);

                //添加时设置书签
                cb = writer.DirectContent;//ADD
                template = cb.CreateTemplate(50, 50);
                PdfOutline root = this.cb.RootOutline;
                // Bookmark under out1, titled tableNameCn[12].
                PdfOutline outline = new PdfOutline(out1, destination, tableNameCn[12]);

                icolumns = icolCbrgycl.GetLength(0);
                irows = xmlndrcj.ChildNodes.Count;
                // The column count and widths come from icolCbrgycl; colNameCnCbrgycl and
                // colNameEnCbrgycl must match it index for index.
                table = new Table(icolumns);

                table.SetWidths(icolCbrgycl);
                table.Cellpadding = 2;
                table.Cellspacing = 1;
                //表格的边框大小
                table.BorderWidth = 0.5f;
                //设置表格宽度为100%
                table.WidthPercentage = 100;
                //fill table
                String strBlbm = "";
                String strZgjbm = "";
                xndlRow = xmlndrcj.ChildNodes;
                // Draws the header for an input with no child nodes at all.
                if (irows == 0)
                {
                    //向每一页中添加表头信息
                    SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnCbrgycl, 4, 5, 2, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                }
                for (int irow = 0; irow < xndlRow.Count; irow++)
                {
                    xmlnd = xndlRow[irow];
                    strtemp = GetNodeAttriValue(xmlnd, "Rcjlb");
                    if (!string.IsNullOrEmpty(strtemp) && "2" == strtemp)
                    {

                        // strZgjbm receives Jgbz and strBlbm receives Zgjbz. A missing or empty
                        // attribute, or any value other than "false", excludes the node.
                        strZgjbm = GetNodeAttriValue(xmlnd, "Jgbz");
                        strBlbm = GetNodeAttriValue(xmlnd, "Zgjbz");
                        if (!string.IsNullOrEmpty(strZgjbm) && strZgjbm.Equals("false", StringComparison.CurrentCultureIgnoreCase) &&
                            !string.IsNullOrEmpty(strBlbm) && strBlbm.Equals("false", StringComparison.CurrentCultureIgnoreCase))
                        {

                            sText = GetNodeAttriValue(xmlnd, "Hj");
                            decTemp = ConvertToDecimal(sText, 2);
                            // The amount is added before any cell is built, so a page break must
                            // take it back.
                            dSumcbrgycl += decTemp;

                            // The header is drawn lazily, only when a qualifying row is about to
                            // be added.
                            if (bIsAddNewPage)
                            {
                                SetNewPageHeader(ipagenuber, icolumns + 1, colNameCnCbrgycl, 4, 5, 2, false, 0, false, 0, header, subFont, cb, template, 532, 735, table, false);
                                bIsAddNewPage = false;
                            }
                            for (int i = 0; i < icolumns; i++)
                            {
                                sColTitle = colNameCnCbrgycl[i];
                                if (xmlnd.Attributes.GetNamedItem(colNameEnCbrgycl[i]) != null)
                                {
                                    sText = xmlnd.Attributes.GetNamedItem(colNameEnCbrgycl[i]).Value;
                                }
                                else if (sColTitle == "序号")
                                {
                                    sText = ixh.ToString();
                                    ixh++;
                                }
                                else
                                {
                                    sText = "";
                                }
                                // Columns after index 6 are parsed as decimals. A nonzero value is
                                // shown with two decimals, except in the 数量 column, which keeps
                                // its original text; for example, "3" stays "3" there and becomes
                                // "3.00" elsewhere. A near-zero value is blank in every such
                                // column.
                                if (i > 6)
                                {
                                    if (sText != "")
                                    {
                                        decTemp = ConvertToDecimal(sText, 2);
                                        // decTemp is reused here for the cell value, replacing the
                                        // row amount computed above.
                                        if (Math.Abs(decTemp) > 0.0005m)
                                        {
                                            if ("数量" != sColTitle)
                                            {
                                                sText = decTemp.ToString("f2");
                                            }
                                        }
                                        else
                                        {
                                            sText = "";
                                        }
                                    }
                                }
                                int iHAlign = 0;
                                //需要单独对每一列设置表格文本的横向对齐方式才有效。使用
                                if ("序号" == sColTitle || "单位" == sColTitle || "材料编码" == sColTitle || "供应厂商" == sColTitle || "产地" == sColTitle)
                                {
                                    iHAlign = 1;
                                }
                                else
                                {
                                    iHAlign = 2;
                                    for (int j = 0; j < longColumeCn.GetLength(0); j++)
                                    {
                                        if (longColumeCn[j] == sColTitle)
                                        {
                                            iHAlign = 0;
                                            break;
                                        }
                                    }
                                }
                                CreateNewCell(sText, fontCell,
                              0, 0,
                              true, iHAlign, 5, -1, -1, table);
                            }
                            // This table uses a margin of 45 where the other tables use 60.
                            if (!writer.FitsPage(table, 45))
                            {
                                table.DeleteLastRow();
                                document.Add(table);
                                document.NewPage();
                                table.DeleteAllRows();
                                ipagenuber++;
                                irow--;
                                ixh--;
                                // The amount is read again from Hj rather than subtracting
                                // decTemp, because the column loop may have overwritten decTemp
                                // with a cell value.
                                dSumcbrgycl -= ConvertToDecimal(GetNodeAttriValue(xmlnd, "Hj"), 2);
                                bIsAddNewPage = true;
                            }
                        }
                    }
                }
                // The total label is created with icolumns − 2 as its third argument, followed by
                // the amount and one empty cell. The row is not checked against the page size.
                CreateNewCell("合计", fontCell,
                 icolumns - 2, 0,
                  true, 1, 5, -1, -1, table);
                if (Math.Abs(dSumcbrgycl) > 0.001m)
                {
                    strtemp = dSumcbrgycl.ToString("f2");
                }
                else
                {
                    strtemp = "  ";
                }
                CreateNewCell(strtemp, fontCell,
             0, 0,
              true, 2, 5, -1, -1, table);
                CreateNewCell("", fontCell,
         0, 0,
          true, 2, 5, -1, -1, table);
                document.Add(table);
                template.BeginText();//ADD TEMPLATE
                template.SetFontAndSize(baseSunFont, 10);//ADD TEMPLATE
                template.ShowText("共" + ((writer.PageNumber - ipagecount).ToString()) + "页");//ADD TEMPLATE
                template.EndText();//ADD TEMPLATE
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 读取指标费用表，读取项目信息中的数据
        /// </summary>
        /// <returns></returns>
        private Boolean ReadFromRcj(XmlNode xmlndqd)
        {
            // Cleared before the try, so after a failure dicRcj keeps whatever entries were added
            // before the error.
            dicRcj.Clear();

            try
            {
                // The Rcjhz section is looked for among the siblings of xmlndqd, that is, among
                // its parent's children. A null parent throws, and the method returns false.
                XmlNode nd = xmlndqd.ParentNode;
                if (nd.HasChildNodes)
                {
                    for (int i0 = 0; i0 < nd.ChildNodes.Count; i0++)
                    {
                        XmlNode nde = nd.ChildNodes[i0];
                        // LocalName is compared ignoring case, so a namespace prefix on the
                        // element does not affect the match.
                        if (nde.LocalName.Equals("Rcjhz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (nde.HasChildNodes)
                            {
                                for (int i1 = 0; i1 < nde.ChildNodes.Count; i1++)
                                {
                                    XmlNode nd1 = nde.ChildNodes[i1];
                                    if (nd1.LocalName.Equals("RcjhzMx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Stops at the first RecordRcj that fails and returns
                                        // false, leaving the earlier entries in dicRcj.
                                        if (!RecordRcj(nd1))
                                        {
                                            return false;
                                        }
                                    }
                                }
                            }
                            // Only the first matching Rcjhz node is read. The method also returns
                            // true when none is found, leaving dicRcj empty.
                            break;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 记录项目信息中的数据
        /// </summary>
        /// <param name="xmlnd"></param>
        /// <returns></returns>
        private Boolean RecordRcj(XmlNode xmlnd)
        {
            // Builds one dic_rcj from the node's attributes and stores it in dicRcj under the
            // node's RcjId.
            dic_rcj dicrcj = new dic_rcj();
            // str first holds attribute names. Each slot is overwritten with that attribute's
            // value, or "" when missing, so after the loop the slots hold the values of Mc, Ggxh,
            // Dw and Dj.
            string[] str = { "Mc", "Ggxh", "Dw", "Dj" };
            string strid = "";
            try
            {
                if (xmlnd.Attributes.GetNamedItem("RcjId") != null)
                {
                    strid = xmlnd.Attributes.GetNamedItem("RcjId").Value;
                }
                for (int i = 0; i < str.GetLength(0); i++)
                {
                    if (xmlnd.Attributes.GetNamedItem(str[i]) != null)
                    {
                        str[i] = xmlnd.Attributes.GetNamedItem(str[i]).Value;
                    }
                    else
                    {
                        str[i] = "";
                    }
                }
                // Mc and Ggxh are joined without a separator, e.g. "A" and "B" give "AB".
                dicrcj.strmcggxh = str[0] + str[1];
                dicrcj.strdw = str[2];
                dicrcj.strdj = str[3];

                // Without a RcjId attribute, strid keeps its initial value, so all such nodes
                // share one key. For a repeated id the first entry is kept and later ones are
                // dropped, while the method still returns true.
                if (!dicRcj.ContainsKey(strid))
                {
                    dicRcj.Add(strid, dicrcj);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while reading attributes makes the method return false;
                // ReadFromRcj then stops at that node.
                return false;
            }

        }
    }
}
