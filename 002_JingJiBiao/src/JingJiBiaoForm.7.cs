/*
 * Renders two measure-item tables, read from XML nodes, into the shared iTextSharp document as
 * paginated tables, each with a running amount total and a total-page count. Each method reads the
 * given node's children, and the children of any "Bt" node, and builds table rows cell by cell.
 * After each row it checks writer.FitsPage; when the row no longer fits, it flushes the table to
 * the page, starts a new page and retries that row under a freshly emitted title, info band and
 * column header. A small template is stamped on every page and filled only at the end with this
 * table's page count, which is derived from the shared ipagecount field. Any exception makes the
 * method return false.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

using XmlOprt;

namespace JingJiBiao
{
	public partial class JingJiBiaoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 把措施项目（Csxm1）写入PDF文件
		/// </summary>
		/// <param name="xmlndcsxm1">需转换的XML节点</param>
		/// <param name="font1">字体</param>
		/// <param name="subFont">字体样式</param>
		/// <param name="fontCell">字体样式</param>
		/// <returns>true：生成文件成功   false：生成文件失败</returns>
		private bool WriteCsxm1ToPDF(System.Xml.XmlNode xmlndcsxm1,Font font1,Font subFont, Font fontCell)
		{
			// Shows the table name in the progress form before any PDF content is written.
			msgfm.SetMessage(tableNameCn[3]);
			try
			{
				int i;						//	i：列数
				string strValue = "";
				string strLb = "";
				string strField = "";		//记录列名
				double dFl = 0, dSum = 0;	//数值，金额合计
				Table csxm1Pdf;
				PdfDestination pdfDest;
				PdfContentByte pc;
				pdfDest = new PdfDestination(1);
				pc = writer.DirectContent;
				// The template is placed on every page but written to only after the last row, so
				// each page shows the final page count.
				PdfTemplate tp = pc.CreateTemplate(50,50);
				PdfOutline root = cb.RootOutline;
				// Constructing the outline with out1 as its parent adds a bookmark entry titled
				// with the table name.
				PdfOutline outline1 = new PdfOutline(out1, pdfDest,tableNameCn[3]);

				// When true, the next loop pass first emits the title paragraph, the info band and
				// the column header row; it starts true so the first page gets them.
				bool bNewPage = true;
				int PageNo=1;
				XmlNode ndTemp;
				XmlNodeList ndlTemp;
				XmlNode ndTemp2;
				XmlNodeList ndlTemp2;
				Paragraph bt = new Paragraph(tableNameCn[3], font1);
				bt.Alignment = Element.ALIGN_CENTER;
				Cell cellTemp;
				i = icolCsxm1.GetLength(0);
				int icount = xmlndcsxm1.ChildNodes.Count;
				// Column count comes from the length of the icolCsxm1 width array, and SetWidths
				// treats the entries as relative widths.
				csxm1Pdf = new Table(icolCsxm1.GetLength(0));
				csxm1Pdf.SetWidths(icolCsxm1);
				csxm1Pdf.Cellpadding=2;
				csxm1Pdf.Cellspacing=1;
				csxm1Pdf.BorderWidth = 0.5f;
				csxm1Pdf.WidthPercentage=100;
				ndlTemp = xmlndcsxm1.ChildNodes;
				int iRow = ndlTemp.Count;
				// Holds the row index that last forced a page break; if the same row overflows
				// again on the fresh page, it is kept rather than broken again forever.
				int ibeginRemoveRow = -1;
				// The "|| bNewPage" term lets the first pass run even with no children. With iRow
				// = 0, the header is emitted and the break below exits, so the total row still
				// sits under a header.
				for(int irow=0 ; irow<iRow || bNewPage ; irow++)
				{
				if (bNewPage == true)
				{
					document.Add(bt);
					// These settings replace the ones set just above, so every page, including the
					// first, uses spacing 2 and no table border.
					csxm1Pdf.Cellpadding=2;
					csxm1Pdf.Cellspacing=2;
					csxm1Pdf.WidthPercentage=100;

					csxm1Pdf.BorderWidth = 0;
					// Info band cells span 2, 2 and 1 columns: project name with unit number and
					// name, section number, then page number.
					cellTemp = new Cell(new Paragraph("工程名称：" + strXmmc+"-"+strDwbh+strDwmc, subFont));
					cellTemp.UseAscender = true;
					cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
					cellTemp.VerticalAlignment = Element.ALIGN_TOP;
					cellTemp.BorderWidth = 0;
					cellTemp.Colspan = 2;
					csxm1Pdf.AddCell(cellTemp);
					cellTemp = new Cell(new Paragraph("标段：" + strBdno, subFont));
					cellTemp.UseAscender = true;
					cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
					cellTemp.VerticalAlignment = Element.ALIGN_TOP;
					cellTemp.BorderWidth = 0;
					cellTemp.Colspan = 2;
					csxm1Pdf.AddCell(cellTemp);
					cellTemp = new Cell(new Paragraph("第" + PageNo.ToString() + "页      ", subFont));
					// Stamps the shared page-count template at a fixed position on the current
					// page.
					pc.AddTemplate(tp,532 , 734);
					cellTemp.UseAscender = true;
					cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
					cellTemp.VerticalAlignment = Element.ALIGN_TOP;
					cellTemp.BorderWidth = 0;
					csxm1Pdf.AddCell(cellTemp);
					for(int icol=0 ; icol<i ; icol++)
					{
						strValue = colNameCnCsxm1[icol];
						cellTemp = new Cell(new Paragraph( strValue, subFont));
						cellTemp.UseAscender = true;
						cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
						cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
						csxm1Pdf.AddCell(cellTemp);
					}
					bNewPage = false;
				}
				// Stops here once every child has been placed, after any pending header has been
				// emitted.
				if(irow>=iRow)
					break;
					ndTemp = ndlTemp[irow];
					for(int icol=0 ; icol<i ; icol++)
					{
						strField = colNameCnCsxm1[icol];
						// A missing attribute yields an empty cell rather than an error.
						if(ndTemp.Attributes.GetNamedItem(colNameEnCsxm1[icol]) != null)
							strValue = ndTemp.Attributes.GetNamedItem(colNameEnCsxm1[icol]).Value;
						else
							strValue = "";
						// Columns from index 3 onward are treated as numbers and re-printed
						// through double, so "12.50" shows as 12.5 and a zero value becomes blank.
						// Child rows use a 0.0005 threshold instead of any nonzero value.
						if(icol>2 && strValue!="")
						{
							dFl = StrToDouble(strValue);
							if(Math.Abs(dFl)>0)
								strValue = dFl.ToString();
							else
								strValue = "";
						}
						cellTemp = new Cell(new Paragraph( strValue, fontCell));
						// The 序号 column is centered. Other columns are right-aligned unless their
						// Chinese name appears in longColumeCn, which left-aligns them.
						if("序号" == strField)
						{
							cellTemp.UseAscender = true;
							cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
							cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
						}
						else
						{
							cellTemp.UseAscender = true;
							cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
							cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
							for(int j=0 ; j<longColumeCn.GetLength(0) ; j++)
							{
								if(longColumeCn[j] == strField)
								{
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
									break;
								}
							}
						}
						csxm1Pdf.AddCell(cellTemp);
					}
					// FitsPage(…, 60f) tests whether the table would still fit. On overflow the
					// just-added row is removed and the rest is written and cleared. Decrementing
					// irow makes the continue retry the same node on the new page. The continue
					// also skips the summing below, so a retried row is added to dSum only once.
					if(!writer.FitsPage(csxm1Pdf,60f) && ibeginRemoveRow != irow)
					{
						csxm1Pdf.DeleteLastRow();
						document.Add(csxm1Pdf);
						document.NewPage();
						csxm1Pdf.DeleteAllRows();
						PageNo++;
						ibeginRemoveRow = irow;
						irow--;
						bNewPage = true;

						continue;
					}
					// Only rows whose trimmed Xmlb is "0" or "1" add their Je amount to the total.
					// Other rows are printed but not summed.
					if(ndTemp.Attributes.GetNamedItem("Xmlb") != null)
					{
						strLb = ndTemp.Attributes.GetNamedItem("Xmlb").Value;
						strLb = strLb.Trim();
						if(strLb=="0" || strLb=="1")
						{
							if(ndTemp.Attributes.GetNamedItem("Je") != null)
							{
								strValue = ndTemp.Attributes.GetNamedItem("Je").Value;
								strValue = strValue.Trim();
								dFl = StrToDouble(strValue);
								dSum += dFl;
							}
						}
					}
					
					// A Csxm1Bt node's own children are printed right after it, one level deep,
					// using the same cell rules, pagination and summing.
					if(ndTemp.LocalName == "Csxm1Bt")
					{
						if(ndTemp.HasChildNodes)
						{
							ndlTemp2 = ndTemp.ChildNodes;
							// Each Bt group has its own break guard, so a child that overflows
							// twice in a row is kept rather than looping.
							int ibeginRemoveSubRow = -1;
							for(int irow2=0 ; irow2<ndlTemp2.Count ; irow2++)
							{
								// If the parent row or an earlier child broke the page, the header
								// is emitted before the next child.
								if (bNewPage == true)
								{
									document.Add(bt);
									csxm1Pdf.Cellpadding=2;
									csxm1Pdf.Cellspacing=2;
									csxm1Pdf.WidthPercentage=100;

									csxm1Pdf.BorderWidth = 0;
									cellTemp = new Cell(new Paragraph("工程名称：" + strXmmc+"-"+strDwbh+strDwmc, subFont));
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									cellTemp.Colspan = 2;
									csxm1Pdf.AddCell(cellTemp);
									cellTemp = new Cell(new Paragraph("标段：" + strBdno, subFont));
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									cellTemp.Colspan = 2;
									csxm1Pdf.AddCell(cellTemp);
									cellTemp = new Cell(new Paragraph("第" + PageNo.ToString() + "页      ", subFont));
									pc.AddTemplate(tp,532 , 734);
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									csxm1Pdf.AddCell(cellTemp);
									for(int icol=0 ; icol<i ; icol++)
									{
										strValue = colNameCnCsxm1[icol];
										cellTemp = new Cell(new Paragraph( strValue, subFont));
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
										csxm1Pdf.AddCell(cellTemp);
									}
									bNewPage = false;
								}
								ndTemp2 = ndlTemp2[irow2];
								for(int icol=0 ; icol<i ; icol++)
								{
									strField = colNameCnCsxm1[icol];
									if(ndTemp2.Attributes.GetNamedItem(colNameEnCsxm1[icol]) != null)
										strValue = ndTemp2.Attributes.GetNamedItem(colNameEnCsxm1[icol]).Value;
									else
										strValue = "";
									if(icol>2 && strValue!="")
									{
										dFl = StrToDouble(strValue);
										if(Math.Abs(dFl)>0.0005)
											strValue = dFl.ToString();
										else
											strValue = "";
									}
									cellTemp = new Cell(new Paragraph( strValue, fontCell));
									if("序号" == strField)
									{
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
									}
									else
									{
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
										for(int j=0 ; j<longColumeCn.GetLength(0) ; j++)
										{
											if(longColumeCn[j] == strField)
											{
												cellTemp.UseAscender = true;
												cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
												cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
												break;
											}
										}
									}
									csxm1Pdf.AddCell(cellTemp);
								}
								// The same overflow handling as for top-level rows: drop the row,
								// flush, start a new page, and retry this child index.
								if(!writer.FitsPage(csxm1Pdf,60f) && ibeginRemoveSubRow != irow2)
								{
									csxm1Pdf.DeleteLastRow();
									document.Add(csxm1Pdf);
									document.NewPage();
									csxm1Pdf.DeleteAllRows();
									PageNo++;
									ibeginRemoveSubRow = irow2;
									irow2--;
									bNewPage = true;
									continue;
								}
								if(ndTemp2.Attributes.GetNamedItem("Xmlb") != null)
								{
									strLb = ndTemp2.Attributes.GetNamedItem("Xmlb").Value;
									strLb = strLb.Trim();
									if(strLb=="0" || strLb=="1")
									{
										if(ndTemp2.Attributes.GetNamedItem("Je") != null)
										{
											strValue = ndTemp2.Attributes.GetNamedItem("Je").Value;
											strValue = strValue.Trim();
											dFl = StrToDouble(strValue);
											dSum += dFl;
										}
									}
								}
							}
						}
					}
				}
				// The label spans the first four columns and the sum takes the next cell. A sum
				// whose magnitude is 0.001 or below prints as blank.
				cellTemp = new Cell(new Paragraph("合计", fontCell));
				cellTemp.Colspan = 4;
				cellTemp.UseAscender = true;
				cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
				cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
				csxm1Pdf.AddCell(cellTemp);
				strValue = "";
				if(Math.Abs(dSum)>0.001)
					strValue = dSum.ToString();
				cellTemp = new Cell(new Paragraph(strValue, fontCell));
				cellTemp.UseAscender = true;
				cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
				cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
				csxm1Pdf.AddCell(cellTemp);
				// Writes the rows that are still pending, including the total row, to the current
				// page.
				document.Add(csxm1Pdf);
				tp.BeginText();
				tp.SetFontAndSize(bfSun, 10);
				// This table's page count is the writer's current page minus the count recorded
				// after the previous table. For example, ipagecount = 3 and PageNumber = 6 gives
				// "共3页".
				tp.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
				tp.EndText();
				// Records the page reached so the next table's count starts from here.
				ipagecount=writer.PageNumber;
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 把措施项目（Csxm2）写入PDF文件
		/// </summary>
		/// <param name="xmlndcsxm2">需转换的XML节点</param>
		/// <param name="font1">字体</param>
		/// <param name="subFont">字体样式</param>
		/// <param name="fontCell">字体样式</param>
		/// <returns>true：生成文件成功   false：生成文件失败</returns>
		private bool WriteCsxm2ToPDF(System.Xml.XmlNode xmlndcsxm2,Font font1,Font subFont, Font fontCell)
		{
			msgfm.SetMessage(tableNameCn[4]);
			try
			{
				// Four relative column widths. Rows use three logical columns, with the second
				// spanning two physical columns.
				int[] icolCsxm2={150,450,600,400};
				int i;						//	i：列数
				string strValue = "";
				string strField = "";		//记录列名
				double dFl = 0, dSum = 0;	//数值，金额合计
				Table csxm2Pdf;
				PdfDestination pdfDest;
				PdfContentByte pc;
				pdfDest = new PdfDestination(1);
				pc = writer.DirectContent;
				PdfTemplate tp = pc.CreateTemplate(50,50);
				PdfOutline root = cb.RootOutline;
				PdfOutline outline1 = new PdfOutline(out1, pdfDest,tableNameCn[4]);
				bool bNewPage = true;
				int PageNo=1;
				XmlNode ndTemp;
				XmlNodeList ndlTemp;
				XmlNode ndTemp2;
				XmlNodeList ndlTemp2;
				Paragraph bt = new Paragraph(tableNameCn[4], font1);
				bt.Alignment = Element.ALIGN_CENTER;
				Cell cellTemp;
				i = icolCsxm2.GetLength(0);
				int icount = xmlndcsxm2.ChildNodes.Count;
				csxm2Pdf = new Table(icolCsxm2.GetLength(0));
				csxm2Pdf.SetWidths(icolCsxm2);
				csxm2Pdf.Cellpadding=2;
				csxm2Pdf.Cellspacing=2;
				csxm2Pdf.BorderWidth = 0.5f;
				csxm2Pdf.WidthPercentage=100;
				ndlTemp = xmlndcsxm2.ChildNodes;
				// Unlike Csxm1, there is no extra header pass: with no children, neither the title
				// nor the header is emitted, and the total row alone goes into the table.
				for(int irow=0 ; irow<ndlTemp.Count ; irow++)
				{
					ndTemp = ndlTemp[irow];
					if(bNewPage == true)
					{
						document.Add(bt);
						// Info band cells span 2, 1 and 1 columns, filling the four physical
						// columns.
						csxm2Pdf.BorderWidth = 0;
						cellTemp = new Cell(new Paragraph("工程名称：" + strXmmc+"-"+strDwbh+strDwmc, subFont));
						cellTemp.UseAscender = true;
						cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
						cellTemp.VerticalAlignment = Element.ALIGN_TOP;
						cellTemp.BorderWidth = 0;
						cellTemp.Colspan = 2;
						csxm2Pdf.AddCell(cellTemp);
						cellTemp = new Cell(new Paragraph("标段：" + strBdno, subFont));
						cellTemp.UseAscender = true;
						cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
						cellTemp.VerticalAlignment = Element.ALIGN_TOP;
						cellTemp.BorderWidth = 0;
						csxm2Pdf.AddCell(cellTemp);
						cellTemp = new Cell(new Paragraph("第" + PageNo.ToString() + "页      ", subFont));
						pc.AddTemplate(tp,532 , 734);
						cellTemp.UseAscender = true;
						cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
						cellTemp.VerticalAlignment = Element.ALIGN_TOP;
						cellTemp.BorderWidth = 0;
						csxm2Pdf.AddCell(cellTemp);
						// Header cells cover i-1 = 3 logical columns, and index 1 gets colspan 2
						// to fill the four physical columns.
						for(int icol=0 ; icol<i-1 ; icol++)
						{
							strValue = colNameCnCsxm2[icol];
							cellTemp = new Cell(new Paragraph( strValue, subFont));
							cellTemp.UseAscender = true;
							cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
							cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
							if(icol==1)
								cellTemp.Colspan = 2;
							csxm2Pdf.AddCell(cellTemp);
						}
						bNewPage = false;
					}
					for(int icol=0 ; icol<i-1 ; icol++)
					{
						strField = colNameCnCsxm2[icol];
						// For Csxm2Bt group nodes, the third logical column shows the Je attribute
						// instead of the column mapped by colNameEnCsxm2.
						if(ndTemp.LocalName == "Csxm2Bt" && icol==2)
						{
							if(ndTemp.Attributes.GetNamedItem("Je") != null)
								strValue = ndTemp.Attributes.GetNamedItem("Je").Value;
							else
								strValue = "";
						}
						else
						{
							if(ndTemp.Attributes.GetNamedItem(colNameEnCsxm2[icol]) != null)
								strValue = ndTemp.Attributes.GetNamedItem(colNameEnCsxm2[icol]).Value;
							else
								strValue = "";
						}
						// Only the third logical column is numeric; values of 0.0005 or less in
						// magnitude print as blank.
						if(icol==2 && strValue!="")
						{
							dFl = StrToDouble(strValue);
							if(Math.Abs(dFl)>0.0005)
								strValue = dFl.ToString();
							else
								strValue = "";
						}
						cellTemp = new Cell(new Paragraph( strValue, fontCell));
						if("序号" == strField)
						{
							cellTemp.UseAscender = true;
							cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
							cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
						}
						else
						{
							cellTemp.UseAscender = true;
							cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
							cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
							for(int j=0 ; j<longColumeCn.GetLength(0) ; j++)
							{
								if(longColumeCn[j] == strField)
								{
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
									break;
								}
							}
						}
						// The colspan must match the header row, or the cells would drift across
						// rows.
						if(icol==1)
							cellTemp.Colspan = 2;
						csxm2Pdf.AddCell(cellTemp);
					}
					// A row that overflows is removed and retried on a new page. This method keeps
					// no record of the row that last forced a break.
					if(!writer.FitsPage(csxm2Pdf,60f))
					{
						csxm2Pdf.DeleteLastRow();
						document.Add(csxm2Pdf);
						document.NewPage();
						csxm2Pdf.DeleteAllRows();
						PageNo++;
						irow--;
						bNewPage = true;
						continue;
					}
					// Every printed row that carries Zhhj adds it to the total, with no category
					// filter. This includes group nodes and their children.
					if(ndTemp.Attributes.GetNamedItem("Zhhj") != null)
					{
						strValue = ndTemp.Attributes.GetNamedItem("Zhhj").Value;
						strValue = strValue.Trim();
						dFl = StrToDouble(strValue);
						dSum += dFl;
					}
					// Children of a Csxm2Bt node are printed directly after it, using the same
					// layout and pagination.
					if(ndTemp.LocalName == "Csxm2Bt")
					{
						if(ndTemp.HasChildNodes)
						{
							ndlTemp2 = ndTemp.ChildNodes;
							for(int irow2=0 ; irow2<ndlTemp2.Count ; irow2++)
							{
								if(bNewPage == true)
								{
									document.Add(bt);
									csxm2Pdf.BorderWidth = 0;
									cellTemp = new Cell(new Paragraph("工程名称：" + strXmmc+"-"+strDwbh+strDwmc, subFont));
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									cellTemp.Colspan = 2;
									csxm2Pdf.AddCell(cellTemp);
									cellTemp = new Cell(new Paragraph("标段：" + strBdno, subFont));
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									csxm2Pdf.AddCell(cellTemp);
									cellTemp = new Cell(new Paragraph("第" + PageNo.ToString() + "页      ", subFont));
									pc.AddTemplate(tp,532 , 734);
									cellTemp.UseAscender = true;
									cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
									cellTemp.VerticalAlignment = Element.ALIGN_TOP;
									cellTemp.BorderWidth = 0;
									csxm2Pdf.AddCell(cellTemp);
									for(int icol=0 ; icol<i-1 ; icol++)
									{
										strValue = colNameCnCsxm2[icol];
										cellTemp = new Cell(new Paragraph( strValue, subFont));
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
										if(icol==1)
											cellTemp.Colspan = 2;
										csxm2Pdf.AddCell(cellTemp);
									}
									bNewPage = false;
								}
								ndTemp2 = ndlTemp2[irow2];
								for(int icol=0 ; icol<i-1 ; icol++)
								{
									strField = colNameCnCsxm2[icol];
									if(ndTemp2.Attributes.GetNamedItem(colNameEnCsxm2[icol]) != null)
										strValue = ndTemp2.Attributes.GetNamedItem(colNameEnCsxm2[icol]).Value;
									else
										strValue = "";
									if(icol==2 && strValue!="")
									{
										dFl = StrToDouble(strValue);
										if(Math.Abs(dFl)>0.0005)
											strValue = dFl.ToString();
										else
											strValue = "";
									}
									cellTemp = new Cell(new Paragraph( strValue, fontCell));
									if("序号" == strField)
									{
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
									}
									else
									{
										cellTemp.UseAscender = true;
										cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
										cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
										for(int j=0 ; j<longColumeCn.GetLength(0) ; j++)
										{
											if(longColumeCn[j] == strField)
											{
												cellTemp.UseAscender = true;
												cellTemp.HorizontalAlignment = Element.ALIGN_LEFT;
												cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
												break;
											}
										}
									}
									if(icol==1)
										cellTemp.Colspan = 2;
									csxm2Pdf.AddCell(cellTemp);
								}
								// Same overflow handling for child rows: decrementing irow2 makes
								// the continue retry the same child under a new header.
								if(!writer.FitsPage(csxm2Pdf,60f))
								{
									csxm2Pdf.DeleteLastRow();
									document.Add(csxm2Pdf);
									document.NewPage();
									csxm2Pdf.DeleteAllRows();
									PageNo++;
									irow2--;
									bNewPage = true;
									continue;
								}
								if(ndTemp2.Attributes.GetNamedItem("Zhhj") != null)
								{
									strValue = ndTemp2.Attributes.GetNamedItem("Zhhj").Value;
									strValue = strValue.Trim();
									dFl = StrToDouble(strValue);
									dSum += dFl;
								}
							}
						}
					}
				}
				// The label spans three physical columns and the total sits in the fourth,
				// matching the four widths.
				cellTemp = new Cell(new Paragraph("合计", fontCell));
				cellTemp.Colspan = 3;
				cellTemp.UseAscender = true;
				cellTemp.HorizontalAlignment = Element.ALIGN_CENTER;
				cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
				csxm2Pdf.AddCell(cellTemp);
				strValue = "";
				if(Math.Abs(dSum)>0.001)
					strValue = dSum.ToString();
				cellTemp = new Cell(new Paragraph(strValue, fontCell));
				cellTemp.UseAscender = true;
				cellTemp.HorizontalAlignment = Element.ALIGN_RIGHT;
				cellTemp.VerticalAlignment = Element.ALIGN_MIDDLE;
				csxm2Pdf.AddCell(cellTemp);
				document.Add(csxm2Pdf);
				tp.BeginText();
				tp.SetFontAndSize(bfSun, 10);
				// Fills the template with this table's page count, computed in the same way as for
				// Csxm1.
				tp.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
				tp.EndText();
				ipagecount=writer.PageNumber;
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}

	}
}
