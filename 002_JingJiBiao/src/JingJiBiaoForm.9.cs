/*
 * Renders four bid-report sections into the shared iTextSharp document as paginated tables, one
 * method per section, each driven by the child elements of an XmlNode. Every method takes the same
 * path: it passes the section name to msgfm, adds a bookmark under out1, and builds a Table whose
 * column widths come from a per-section width array. It then writes a title-and-header block
 * followed by one row per XML element, and repeats the block after each page break. Cell values
 * are read from attributes named by a per-section English column-name array, and header labels
 * come from a matching Chinese one. The shared field ipagecount carries the page count from one
 * section to the next, so each section prints its own page total and the methods must run one
 * after another on the same writer.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JingJiBiao
{	/// <summary>
	/// Summary description for JingJiBiaoForm.
	/// </summary>
	public partial class JingJiBiaoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Writes the section named by tableNameCn[9] from xmlndjrg: every child element becomes
		/// one row, and every child of that element becomes a further row directly beneath it. For
		/// a row whose element is named JrgBt, column 5 is read from the Je attribute instead of
		/// colNameEnJrg[5]; child rows have no such substitution. font1 sets the title, subFont the
		/// page header and column labels, and fontCell the data cells; the result is true on
		/// success and false if anything throws.
		/// </summary>
		private bool WriteJrgToPDF(XmlNode xmlndjrg,Font font1,Font subFont,Font fontCell)
		{   msgfm.SetMessage(tableNameCn[9]);
			int icol,irow;
			String astr;
			String colname;

			Paragraph title1;

			Table table1;

			Cell cell;
			// flagwrite1 is true whenever the next row goes at the top of a page and the title and
			// header block must come first; ipage is the page number within this section and
			// starts at 1 for every section.
			bool flagwrite1 = true;
			int ipage=1;
			XmlNode xmltemp,xmltemp1;
			XmlNodeList xmllist;

            // Everything from here on runs inside the try block, so a failure at any step, such as
            // an index past the end of a column array, returns false instead of propagating.
            try {
                title1 =new Paragraph(tableNameCn[9],font1);
                title1.Alignment = Element.ALIGN_CENTER;

                // The bookmark below is titled with the section name and hangs under out1;
                // csubscript is the writer's direct content, where the 50 by 50 page-total
                // template is placed once per page.
                PdfDestination dest= new PdfDestination(PdfDestination.FIT);
                PdfContentByte csubscript = writer.DirectContent;
                PdfTemplate template1s = csubscript.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                PdfOutline outline = new PdfOutline(out1, dest, tableNameCn[9]);

                // icolJrg supplies both the column count and the relative widths passed to
                // SetWidths, so colNameCnJrg and colNameEnJrg need at least that many entries or
                // the lookups throw and the method returns false.
                icol = icolJrg.GetLength(0);
                irow = xmlndjrg.ChildNodes.Count;
                table1 = new Table(icolJrg.GetLength(0));
                table1.SetWidths(icolJrg);
                table1.Cellspacing = 1;
                table1.Cellpadding = 2;
                table1.BorderWidth = 0.5f;
                table1.WidthPercentage = 100;

                xmllist = xmlndjrg.ChildNodes;

                // With no child nodes the loop body never runs: no title or header is written, the
                // template is never placed on a page, and only the empty table is added after the
                // loop.
                for(int i = 0;i<irow;i++)
                {
                    // This block starts a page: the title paragraph goes straight to the document,
                    // then the table gets one borderless row holding the project name, the bid
                    // section and the page number, followed by one row of centered column labels.
                    if (flagwrite1)
                    {
                        document.Add(title1);

                        // BorderWidth here is a property of the table itself, so it sets the
                        // table's outer border, not the borders of individual cells.
                        table1.BorderWidth = 0f;

                        // The project line joins strXmmc, a hyphen, then strDwbh and strDwmc with
                        // no separator between those last two.
                        cell = new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        // The header spans 2 + 3 + 1 cover six columns, so they form exactly one
                        // row only when icolJrg has six entries.
                        cell.Colspan = 2;
                       table1.AddCell(cell);

                        cell = new Cell(new Paragraph("标段："+strBdno,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        cell.Colspan = 3;
                       table1.AddCell(cell);

                        // On the second page of this section the cell reads 第2页. The template is
                        // placed at x 532, y 735 on the current page while it is still empty; it
                        // gets the section's page total only after the last row, and that text
                        // then appears on every page where it was placed.
                        cell = new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));	
						csubscript.AddTemplate(template1s, 532, 735);

                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                         table1.AddCell(cell);

                        for(int j=0;j<icol;j++)
                        {
                            astr = colNameCnJrg[j];
                            cell = new Cell(new Paragraph(astr,subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
							cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                           table1.AddCell(cell);
                        }
                        // Clearing the flag means the header is written once per page; only a page
                        // break sets it again.
                        flagwrite1 = false;

                    }
                    xmltemp = xmllist[i];

                    for(int j=0;j<icol;j++)
                    {
                        colname = colNameCnJrg[j];
                        // Column 5 has a per-element rule: a JrgBt element takes its value from
                        // Je, any other element from the column's own attribute. A missing
                        // attribute gives an empty cell.
                        if(j==5)
                        {
                            if(xmltemp.LocalName == "JrgBt")
                            {
                                if(xmltemp.Attributes.GetNamedItem("Je")!=null)
                                    astr = xmltemp.Attributes.GetNamedItem("Je").Value;
                                else
                                    astr = "";
                            }
                            else
                            {
                                if(xmltemp.Attributes.GetNamedItem(colNameEnJrg[j])!=null)
                                    astr = xmltemp.Attributes.GetNamedItem(colNameEnJrg[j]).Value;
                                else
                                    astr = "";
                            }
                        }
                        else
                        {
                            if(xmltemp.Attributes.GetNamedItem(colNameEnJrg[j])!=null)
                                astr = xmltemp.Attributes.GetNamedItem(colNameEnJrg[j]).Value;
                            else
                                astr = "";
                        }
                        // Columns from index 3 on are numeric: a non-empty value goes through
                        // StrToDouble and is printed with double.ToString, and any value within
                        // 0.0005 of zero is left blank. For example, if StrToDouble gives 0.0003
                        // the cell is empty, and if it gives 12.5 the cell shows 12.5.
                        if(j>2)
                        {
                            if(astr != "")
                            {
                                double dvalue ;
                                dvalue= StrToDouble(astr);
                                if((dvalue > 0.0005)||(dvalue < -0.0005))
                                    astr = dvalue.ToString();
                                else
                                    astr = "";
                            }
                        }

                        // Alignment depends on the Chinese column label: 序号 and 计量单位 are centered,
                        // labels listed in longColumeCn are left-aligned, and every other column
                        // is right-aligned.
                        cell = new Cell(new Paragraph(astr,fontCell));
                        if((colname == "序号")||(colname=="计量单位"))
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
							// This loop only overrides the right alignment set just above, and the
							// first match ends the search.
							for(int k=0;k<longColumeCn.GetLength(0);k++)
							{
								if(longColumeCn[k] == colname)
								{
									cell.UseAscender = true;
									cell.HorizontalAlignment = Element.ALIGN_LEFT;
									cell.VerticalAlignment = Element.ALIGN_MIDDLE;			
									break;						   
								}	
							}				
                        }

                        table1.AddCell(cell);
                    }
                    // FitsPage checks whether the table built so far, including the row just
                    // added, still fits on the page with a margin of 60. If it does not, that row
                    // is removed, the rest is added to the document, a new page starts, and the
                    // emptied table is refilled from the header.
                    if(!writer.FitsPage(table1,60))
                    {
                        table1.DeleteLastRow();
                        document.Add(table1);
                        document.NewPage();
                        table1.DeleteAllRows();
                        ipage+=1;
                        // Decrementing i makes the loop process the same element again on the new
                        // page, after the header. The continue skips its child rows, so they are
                        // written only after the parent row has been placed.
                        i-=1;
                        flagwrite1 = true;
                        continue;
                    }
                    // Child rows are checked against the page one at a time, just like parent
                    // rows, so a parent and its children can end up on different pages.
                    if(xmltemp.HasChildNodes)
                    {
                        XmlNodeList xmllist1;
                        xmllist1 = xmltemp.ChildNodes;

                        for(int i1 = 0;i1<xmllist1.Count;i1++)
                        {
                            // This header block is needed here too, because a page break among the
                            // child rows also sets flagwrite1.
                            if (flagwrite1)
                            {
                                document.Add(title1);

                                table1.BorderWidth = 0f;

                                cell = new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
								cell.VerticalAlignment = Element.ALIGN_TOP;
                                cell.BorderWidth = 0f;
                                cell.Colspan = 2;
                                table1.AddCell(cell);

                                cell = new Cell(new Paragraph("标段："+strBdno,subFont));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_LEFT;
								cell.VerticalAlignment = Element.ALIGN_TOP;
                                cell.BorderWidth = 0f;
                                cell.Colspan = 3;
                                 table1.AddCell(cell);

                                cell = new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));	
								csubscript.AddTemplate(template1s, 532, 735);

                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
								cell.VerticalAlignment = Element.ALIGN_TOP;
                                cell.BorderWidth = 0f;
                                 table1.AddCell(cell);

                                for(int j=0;j<icol;j++)
                                {
                                    astr = colNameCnJrg[j];
                                    cell = new Cell(new Paragraph(astr,subFont));
                                    cell.UseAscender = true;
                                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
									cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    table1.AddCell(cell);
                                }
                                flagwrite1 = false;

                            }
                            xmltemp1 = xmllist1[i1];

                            for(int j=0;j<icol;j++)
                            {
                                colname = colNameCnJrg[j];
                                if(xmltemp1.Attributes.GetNamedItem(colNameEnJrg[j])!=null)
                                    astr = xmltemp1.Attributes.GetNamedItem(colNameEnJrg[j]).Value;
                                else
                                    astr = "";
                                if(j>2)
                                {
                                    if(astr != "")
                                    {
                                        double dvalue ;
                                        dvalue= StrToDouble(astr);
                                        if((dvalue > 0.0005)||(dvalue < -0.0005))
                                            astr = dvalue.ToString();
                                        else
                                            astr = "";
                                    }
                                }
                                cell = new Cell(new Paragraph(astr,fontCell));
                                if((colname == "序号")||(colname=="计量单位"))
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
									for(int k=0;k<longColumeCn.GetLength(0);k++)
									{
										if(longColumeCn[k] == colname)
										{
											cell.UseAscender = true;
											cell.HorizontalAlignment = Element.ALIGN_LEFT;
											cell.VerticalAlignment = Element.ALIGN_MIDDLE;			
											break;						   
										}	
									}		
                                }

                                table1.AddCell(cell);
                            }
                            // A child row that does not fit is removed and retried on the next
                            // page through i1; the outer index i stays the same, so the parent row
                            // is not written again.
                            if(!writer.FitsPage(table1,60))
                            {
                                table1.DeleteLastRow();
                                document.Add(table1);
                                document.NewPage();
                                table1.DeleteAllRows();
                                ipage+=1;
                                i1-=1;
                                flagwrite1 = true;
                            }
                        }
                    }
                }
                // This last table holds the rows written since the last page break, and it has to
                // be added before the page count is read.
                document.Add(table1);
                // The template text is drawn only now, after all pages of the section exist, which
                // is why the template could be placed before the total was known; template text
                // takes the BaseFont bfSun at size 10 rather than a Font.
                template1s.BeginText();
                template1s.SetFontAndSize(bfSun,10);
                // The total is this section's page count: writer.PageNumber minus ipagecount, the
                // page number at which the previous section ended. For example, with ipagecount at
                // 3 and this section ending on page 6, the template shows 共3页.
                template1s.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                template1s.EndText();
                // Storing the current page number is what lets the next section compute its own
                // total. Sections must therefore be written in order, and ipagecount must hold the
                // page number just before the first section.
                ipagecount = writer.PageNumber;

                return true;
            }
            catch(Exception)
            {
                // Any exception ends the section with false, and whatever was already added to
                // document stays there.
                return false;
            }


		}


		/// <summary>
		/// Writes the section named by tableNameCn[10] from xmlndzcbfwf as a flat table with one
		/// row per child element and no nested rows. Columns 2, 4 and 5 are numeric and the others
		/// print their attribute text unchanged. Column labels in the header use fontCell here
		/// rather than subFont.
		/// </summary>
		private bool WriteZcbfwfToPDF(XmlNode xmlndzcbfwf,Font font1,Font subFont,Font fontCell)
		{   msgfm.SetMessage(tableNameCn[10]);
			int icol,irow;
			String astr;
			String colname;


			Paragraph title1;

			Table table1;

			Cell cell;
			bool flagwrite1 = true;
			int ipage=1;
			XmlNode xmltemp;
			XmlNodeList xmllist;
            try {
                title1 =new Paragraph(tableNameCn[10],font1);
                title1.Alignment = Element.ALIGN_CENTER;

                PdfDestination dest= new PdfDestination(PdfDestination.FIT);
                PdfContentByte csubscript = writer.DirectContent;
                PdfTemplate template1s = csubscript.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                PdfOutline outline = new PdfOutline(out1, dest, tableNameCn[10]);

                icol = icolZcbfwf.GetLength(0);
                irow = xmlndzcbfwf.ChildNodes.Count;
                table1 = new Table(icolZcbfwf.GetLength(0));
                table1.SetWidths(icolZcbfwf);
                table1.Cellpadding =2f;
                table1.Cellspacing =1;
                table1.BorderWidth = 0.5f;
                table1.WidthPercentage = 100;

                xmllist = xmlndzcbfwf.ChildNodes;
 
                for(int i = 0;i<irow;i++)
                {
                    if (flagwrite1)
                    {
                        document.Add(title1);

                        table1.BorderWidth = 0f;

                        cell = new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        // The header spans 3 + 2 + 1 cover six columns, so they match one row only
                        // when icolZcbfwf has six entries.
                        cell.Colspan = 3;
                        table1.AddCell(cell);

                        cell = new Cell(new Paragraph("标段："+strBdno,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        cell.Colspan = 2;
                        table1.AddCell(cell);

                        cell = new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));	

						// Each header places the same template, so every page of this section
						// shows the single total written after the loop.
						csubscript.AddTemplate(template1s, 532, 735);

                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        table1.AddCell(cell);

                        for(int j=0;j<icol;j++)
                        {
                            astr = colNameCnZcbfwf[j];
                            cell = new Cell(new Paragraph(astr,fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
							cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table1.AddCell(cell);
                        }
                        flagwrite1 = false;

                    }
                    xmltemp = xmllist[i];

                    for(int j=0;j<icol;j++)
                    {
                        colname = colNameCnZcbfwf[j];
                        if(xmltemp.Attributes.GetNamedItem(colNameEnZcbfwf[j])!=null)
                            astr = xmltemp.Attributes.GetNamedItem(colNameEnZcbfwf[j]).Value;
                        else
                            astr = "";
                        // Only columns 2, 4 and 5 are converted. For example, if StrToDouble reads
                        // -0.0004 in column 4 the cell is empty, while 250 prints as 250.
                        switch(j)
                        {
                            case 2:
                            case 4:
                            case 5:
                                if(astr != "")
                                {
                                    double dvalue ;
                                    dvalue= StrToDouble(astr);
                                    if((dvalue > 0.0005)||(dvalue < -0.0005))
                                        astr = dvalue.ToString();
                                    else
                                        astr = "";
                                }
                                break;
                        }

                        cell = new Cell(new Paragraph(astr,fontCell));
                        // Only 序号 is centered in this section; 计量单位 is not checked here, so it
                        // follows the longColumeCn rule like any other column.
                        if(colname == "序号")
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
							for(int k=0;k<longColumeCn.GetLength(0);k++)
							{
								if(longColumeCn[k] == colname)
								{
									cell.UseAscender = true;
									cell.HorizontalAlignment = Element.ALIGN_LEFT;
									cell.VerticalAlignment = Element.ALIGN_MIDDLE;			
									break;						   
								}	
							}	
                        }

                        table1.AddCell(cell);
                    }
                    // After a break, decrementing i re-runs this element on the new page; nothing
                    // follows in the loop body, so no continue is needed.
                    if(!writer.FitsPage(table1,60))
                    {
                        table1.DeleteLastRow();
                        document.Add(table1);
                        document.NewPage();
                        table1.DeleteAllRows();
                        ipage+=1;
                        i-=1;
                        flagwrite1 = true;
                    }
                }
                document.Add(table1);
                template1s.BeginText();
                template1s.SetFontAndSize(bfSun,10);
                template1s.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                template1s.EndText();
                ipagecount = writer.PageNumber;

                return true;
            }
            catch(Exception)
            {
                return false;
            }
		}

		/// <summary>
		/// Writes the section named by tableNameCn[11] from xmlndfbrgycl, one row per child
		/// element. Columns 5, 6 and 7 are numeric, and the method-level dvalue is reused for each
		/// of them.
		/// </summary>
		private bool WriteFbrgyclToPDF(XmlNode xmlndfbrgycl,Font font1,Font subFont,Font fontCell)
		{   msgfm.SetMessage(tableNameCn[11]);
			int icol,irow;
			String astr;
			String colname;
            double dvalue;

			Paragraph title1;

			Table table1;

            Cell cell;
			bool flagwrite1 = true;
			int ipage=1;
			XmlNode xmltemp;
			XmlNodeList xmllist;
            try {
                title1 =new Paragraph(tableNameCn[11],font1);
                title1.Alignment = Element.ALIGN_CENTER;

                PdfDestination dest= new PdfDestination(PdfDestination.FIT);
                PdfContentByte csubscript = writer.DirectContent;
                PdfTemplate template1s = csubscript.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                PdfOutline outline = new PdfOutline(out1, dest, tableNameCn[11]);

                icol = icolFbrgycl.GetLength(0);
                irow = xmlndfbrgycl.ChildNodes.Count;
                table1 = new Table(icolFbrgycl.GetLength(0));
                table1.SetWidths(icolFbrgycl);
                table1.Cellspacing = 1;
                table1.Cellpadding =2;
                table1.BorderWidth = 0.5f;
                table1.WidthPercentage = 100;

                xmllist = xmlndfbrgycl.ChildNodes;

                for(int i = 0;i<irow;i++)
                {
                    if (flagwrite1)
                    {
                        document.Add(title1);

                        table1.BorderWidth = 0f;

                        cell = new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        // The header spans 3 + 4 + 2 cover nine columns, with the page cell taking
                        // two, so the block forms one row only when icolFbrgycl has nine entries.
                        cell.Colspan = 3;

                        table1.AddCell(cell);

                        cell = new Cell(new Paragraph("标段："+strBdno,subFont));
                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_LEFT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        cell.Colspan = 4;

                        table1.AddCell(cell);

                        cell = new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));	

						csubscript.AddTemplate(template1s, 532, 735);

                        cell.UseAscender = true;
                        cell.HorizontalAlignment = Element.ALIGN_RIGHT;
						cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth = 0f;
                        cell.Colspan = 2;

                        table1.AddCell(cell);

                        for(int j=0;j<icol;j++)
                        {
                            astr = colNameCnFbrgycl[j];
                            cell = new Cell(new Paragraph(astr,subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
							cell.VerticalAlignment = Element.ALIGN_MIDDLE;

                            table1.AddCell(cell);
                        }
                        flagwrite1 = false;

                    }
                    xmltemp = xmllist[i];

                    for(int j=0;j<icol;j++)
                    {

                        colname = colNameCnFbrgycl[j];
                        if(xmltemp.Attributes.GetNamedItem(colNameEnFbrgycl[j])!=null)
                            astr = xmltemp.Attributes.GetNamedItem(colNameEnFbrgycl[j]).Value;
                        else
                            astr = "";
                        // Only columns 5, 6 and 7 get the numeric treatment; every other column
                        // keeps its attribute text as read.
                        switch(j)
                        {
                            case 5:
                            case 6:
                            case 7:
                                if(astr != "")
                                {
                                    dvalue= StrToDouble(astr);
                                    if((dvalue>0.0005)||(dvalue<-0.0005))
                                        astr = dvalue.ToString();
                                    else
                                        astr = "";
                                }
                                break;
                        }

                        cell = new Cell(new Paragraph(astr,fontCell));
                        // The label 计量\n单位 contains a line break, so the entry in colNameCnFbrgycl
                        // must match it exactly, newline included, for that column to be centered.
                        if((colname == "序号")||(colname == "材料编码")||(colname=="计量\n单位"))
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
							for(int k=0;k<longColumeCn.GetLength(0);k++)
							{
								if(longColumeCn[k] == colname)
								{
									cell.UseAscender = true;
									cell.HorizontalAlignment = Element.ALIGN_LEFT;
									cell.VerticalAlignment = Element.ALIGN_MIDDLE;			
									break;						   
								}	
							}	
                        }

                        table1.AddCell(cell);
                    }
                    // A row that does not fit is removed, retried on a new page through i, and
                    // preceded by a fresh header block.
                    if(!writer.FitsPage(table1,60))
                    {
                        table1.DeleteLastRow();
                        document.Add(table1);
                        document.NewPage();
                        table1.DeleteAllRows();
                        ipage+=1;
                        i-=1;
                        flagwrite1 = true;
                    }
                }
                document.Add(table1);
                template1s.BeginText();
                template1s.SetFontAndSize(bfSun,10);
                template1s.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                template1s.EndText();
                ipagecount = writer.PageNumber;

                return true;
            }
            catch(Exception)
            {
                return false;
            }
		}

		/// <summary>
		/// Writes the section named by tableNameCn[12] from xmlndrcj, grouped into four categories
		/// labelled by clbm. One pass first totals the Hj attribute per group. Four more passes
		/// then go over all child elements, and each pass writes a group row carrying its total,
		/// followed by the element rows of that group. The class field strtemp serves as scratch
		/// text, first for the category value and then for the formatted total.
		/// </summary>
		private bool WriteRcjhzToPDF(XmlNode xmlndrcj,Font font1,Font subFont,Font fontCell)
		{   msgfm.SetMessage(tableNameCn[12]);
			int icol,irow;
			String astr;
			String colname;

			Paragraph title1;

			Table table1;

			Cell cell;
			bool flagwrite1 = true,flag=true;
			int ipage=1;
			XmlNode xmltemp;
			XmlNodeList xmllist;
			// The order of clbm follows Rcjlb values 1, 2 and 3, and the fourth label covers every
			// other value.
			String[] clbm={"人工","材料","机械","主材"};
			double dvalue;
			// dsumclfy[k] holds the Hj total for group k+1.
			double[] dsumclfy=new double[4];
			// iseq numbers rows that have no 序号 value of their own, and it keeps counting across
			// all four groups rather than restarting per group.
			int iseq=1;

			for(int j=0;j<4;j++)
				dsumclfy[j] = 0;

            try {
                title1 =new Paragraph(tableNameCn[12],font1);
                title1.Alignment = Element.ALIGN_CENTER;

                PdfDestination dest= new PdfDestination(PdfDestination.FIT);
                PdfContentByte csubscript = writer.DirectContent;
                PdfTemplate template1s = csubscript.CreateTemplate(50, 50);

                PdfOutline root = cb.RootOutline;
                PdfOutline outline = new PdfOutline(out1, dest, tableNameCn[12]);

                icol = icolRcjhz.GetLength(0);
                irow = xmlndrcj.ChildNodes.Count;
                table1 = new Table(icolRcjhz.GetLength(0));
                table1.SetWidths(icolRcjhz);
                table1.Cellpadding =2;
                table1.Cellspacing = 1;
                table1.BorderWidth = 0.5f;
                table1.WidthPercentage = 100;

                xmllist = xmlndrcj.ChildNodes;
                // The first pass adds up the Hj totals per category before any row is written,
                // because each subtotal is printed above its group. A node without Rcjlb counts
                // in the last group.
                for(int i=0;i<xmllist.Count;i++)
                {
                    xmltemp = xmllist[i];
                    strtemp = xmltemp.Attributes.GetNamedItem("Rcjlb") != null ? xmltemp.Attributes.GetNamedItem("Rcjlb").Value : "";
                    if(xmltemp.Attributes.GetNamedItem("Hj")!=null)
                    {
                        astr = xmltemp.Attributes.GetNamedItem("Hj").Value;
                        // An empty Hj adds nothing. For example, two elements with Rcjlb 1 whose
                        // Hj values StrToDouble reads as 10.5 and 4.5 give dsumclfy[0] a total of
                        // 15.
                        if(astr != "")
                        {
                             dvalue= StrToDouble(astr);
                            if(strtemp == "1")
                            {
                                dsumclfy[0]= dsumclfy[0] + dvalue;
                            }
                            else if (strtemp == "2")
                            {
                                dsumclfy[1]= dsumclfy[1] + dvalue;
                            }
                            else if (strtemp == "3")
                            {
                                dsumclfy[2]= dsumclfy[2] + dvalue;
                            }
                            else 
                            {
                                dsumclfy[3]= dsumclfy[3] + dvalue;
                            }
                        }
                    }
                }

                // j runs from 1 to 4 so that j.ToString() can be compared with Rcjlb directly and
                // clbm[j-1] gives the group label.
                for(int j=1;j<=4;j++)
                {
                    // flag is reset for each group so that, when there is at least one element,
                    // one group row starts the pass. It is not set again after a page break, so a
                    // group that runs onto a new page gets no repeated group row.
                    flag=true;
                    for(int i = 0;i<irow;i++)
                    {
                        if (flagwrite1)
                        {
                            document.Add(title1);

                            table1.BorderWidth = 0f;

                            cell = new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
							cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            // The header spans 3 + 3 + 2 cover eight columns.
                            cell.Colspan = 3;

                            table1.AddCell(cell);

                            cell = new Cell(new Paragraph("标段："+strBdno,subFont));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_LEFT;
							cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 3;

                            table1.AddCell(cell);

                            cell = new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));	

							csubscript.AddTemplate(template1s, 532, 735);

                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
							cell.VerticalAlignment = Element.ALIGN_TOP;
                            cell.BorderWidth = 0f;
                            cell.Colspan = 2;

                            table1.AddCell(cell);

                            for(int i2=0;i2<icol;i2++)
                            {
                                astr = colNameCnRcjhz[i2];
                                cell = new Cell(new Paragraph(astr,subFont));
                                cell.UseAscender = true;
                                cell.HorizontalAlignment = Element.ALIGN_CENTER;
								cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                table1.AddCell(cell);
                            }
                            flagwrite1 = false;

                        }
                        // The group row is written on the first element of the pass, before that
                        // element is filtered, so it appears even when no element belongs to the
                        // group. Its label spans all but the last column, and the last column
                        // holds the group total, blank when it is within 0.0005 of zero; a total
                        // of 1234.5 prints as 1234.5.
                        if (flag)
                        {
                            cell = new Cell(new Paragraph(clbm[j-1],fontCell));
                            cell.Colspan = icolRcjhz.GetLength(0)-1;
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
							cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table1.AddCell(cell);
                            dvalue = dsumclfy[j-1];
                            if((dvalue > 0.0005)||(dvalue < -0.0005))
                                strtemp = dvalue.ToString();
                            else
                                strtemp = "";
                            cell = new Cell(new Paragraph(strtemp,fontCell));
                            cell.UseAscender = true;
                            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
							cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            table1.AddCell(cell);
                            flag=false;
                        }

                        xmltemp = xmllist[i];
                        // For groups 1 to 3, an element whose Rcjlb names a different group is
                        // skipped; for group 4, an element with Rcjlb 1, 2 or 3 is skipped. A
                        // skipped element reaches neither the row code nor the page check.
                        if(j<4)
                        {
                            if((xmltemp.Attributes.GetNamedItem("Rcjlb")!=null)&&(xmltemp.Attributes.GetNamedItem("Rcjlb").Value != j.ToString()))
                                continue;
                        }
                        else
                        {
                            if((j == 4)&&(xmltemp.Attributes.GetNamedItem("Rcjlb") != null)&&(xmltemp.Attributes.GetNamedItem("Rcjlb").Value == "1" || xmltemp.Attributes.GetNamedItem("Rcjlb").Value == "2" || xmltemp.Attributes.GetNamedItem("Rcjlb").Value == "3"))
                                continue;
                        }

                        for(int i2=0;i2<icol;i2++)
                        {
                            colname = colNameCnRcjhz[i2];
                            // A column takes its attribute value when there is one. If the 序号
                            // attribute is absent, the running counter iseq supplies the number
                            // instead.
                            if(xmltemp.Attributes.GetNamedItem(colNameEnRcjhz[i2])!=null)
                                astr = xmltemp.Attributes.GetNamedItem(colNameEnRcjhz[i2]).Value;
                            else if(colname=="序号")
                            {
                                astr = iseq.ToString();
                                iseq+=1;
                            }
                            else
                                astr = "";
                            // Columns from index 5 on are numeric and use the same 0.0005 rule as
                            // the group totals.
                            if(i2>4)
                            {
                                if(astr != "")
                                {
                                    dvalue= StrToDouble(astr);
                                    if((dvalue > 0.0005)||(dvalue < -0.0005))
                                        astr = dvalue.ToString();
                                    else
                                        astr = "";
                                }
                            }

                            cell = new Cell(new Paragraph(astr,fontCell));
                            // 序号, 计量单位 and 地方码 are centered in this section; other columns follow
                            // the longColumeCn check.
                            if((colname == "序号")||(colname=="计量单位")||(colname=="地方码"))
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
								for(int k=0;k<longColumeCn.GetLength(0);k++)
								{
									if(longColumeCn[k] == colname)
									{
										cell.UseAscender = true;
										cell.HorizontalAlignment = Element.ALIGN_LEFT;
										cell.VerticalAlignment = Element.ALIGN_MIDDLE;			
										break;						   
									}	
								}		
                            }

                            table1.AddCell(cell);
                        }
                        // On a page break the element is retried through i, and iseq is stepped
                        // back so the retried row gets the same number it had on the page it was
                        // removed from.
                        if(!writer.FitsPage(table1,60))
                        {
                            table1.DeleteLastRow();
                            document.Add(table1);
                            document.NewPage();
                            table1.DeleteAllRows();
                            ipage+=1;
                            i-=1;
                            iseq-=1;
                            flagwrite1 = true;
                        }
                    }
                }
                document.Add(table1);
                template1s.BeginText();
                template1s.SetFontAndSize(bfSun,10);
                template1s.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                template1s.EndText();
                // ipagecount moves to the current page, so the next section counts its pages from
                // here.
                ipagecount = writer.PageNumber;

                return true;
            }
            catch(Exception)
            {
                return false;
            }
		
		}
	}
}
