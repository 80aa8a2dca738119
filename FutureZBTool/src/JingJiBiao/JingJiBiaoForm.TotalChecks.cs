/*
 * Checks a cost-estimate XML document's tables against each other and against the fee summary, and
 * writes each mismatch as a row in the axcelljs grid sheet. CheckGcxx writes a project heading and
 * calls CheckFywj on the fee summary. CheckFywj reads per-category amounts and passes them to the
 * per-table checks (CheckGfSj, CheckQdxm and the others) as expected totals. Each check appends a
 * blue merged section heading, then one row per failed comparison with the declared value in
 * column 3 and the computed value in column 4. It deletes the heading again if nothing failed. The
 * checks share the irowNo row counter and the ddif tolerance, while CompareTbzj separately
 * compares the bid total with the summed project totals.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using AxMxDrawXLib;

namespace JingJiBiao
{
	/// <summary>
	/// Summary description for JingJiBiaoForm.
	/// </summary>
	internal partial class JingJiBiaoForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Checks the line-item pricing table named strtablename. Each heading's Je and Zgj must
		/// equal the sums of its detail rows' Zhhj and Zgj, no detail row may be priced with zero
		/// quantity, and the table total must match dje and dzgj from the fee summary. The first
		/// child's name selects the layout: QdBt headings holding Qdmx rows, or a flat Qdmx list.
		/// </summary>
		private void CheckQdxm(XmlNode xmlndgcxx,string strtablename,double dje,double dzgj,int isheet) //分部分项工程费
		{
			XmlNode ndtemp;
			XmlNodeList lstnd;

			XmlNode ndtemp1;
			XmlNodeList lstnd1;

			double dje1=0,dzgj1=0,dje2=0,dzgj2=0,dsum=0,dsum1=0;
			double dje21=0,dzgj21=0;
			double zsl=0;
			string strTxt="",strXh="",strMc="",strQdbm="";
			bool bflag = false;
 
			// Adds the section heading as a new last row merged across columns 1–4; inumber keeps
			// its index so the heading can be deleted if no check fails.
			axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);											  
			axcelljs.MergeCells(1,axcelljs.GetRows(isheet)-1,4,axcelljs.GetRows(isheet)-1); 
			axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,"分部分项工程费清单计价表"); 
			axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1)); 
			irowNo++;
			int inumber=axcelljs.GetRows(isheet)-1;
 
			lstnd = xmlndgcxx.ChildNodes; 
			// The loop leaves ndtemp on the matching child, or on the last child when no name
			// matches, which is why the name is tested again below.
			ndtemp=lstnd[0];  
			for (int i = 0; i < lstnd.Count; i++)
			{
				ndtemp=lstnd[i];
				if (ndtemp.LocalName==strtablename) break;
			}

			if(ndtemp.LocalName==strtablename && ndtemp.HasChildNodes)
			{
				lstnd = ndtemp.ChildNodes; 
				ndtemp=lstnd[0];

				dje2=0;dzgj2=0;
				
				// Only the first child decides the layout; every later child is then read as the
				// same kind.
				if(ndtemp.LocalName=="QdBt" && ndtemp.HasChildNodes)
				{
					for (int i = 0; i < lstnd.Count; i++)
					{
						dsum=0;dsum1=0;
						ndtemp=lstnd[i];
						strXh="";strMc="";strTxt="";
						dje1 = 0;
						dzgj1=0;
						if (ndtemp.Attributes.GetNamedItem("Xh")!=null)   
							strXh=ndtemp.Attributes.GetNamedItem("Xh").Value; 
						if (ndtemp.Attributes.GetNamedItem("Mc")!=null)
							strMc=ndtemp.Attributes.GetNamedItem("Mc").Value;  	
						if (ndtemp.Attributes.GetNamedItem("Je")!=null)
						{
							strTxt=ndtemp.Attributes.GetNamedItem("Je").Value;
							dje1=StrToDouble(strTxt);	
							// In this layout the table total dje2 adds the headings' own Je
							// values, not the detail rows, so a heading that disagrees with its
							// rows is reported by the per-heading check below instead.
							dje2+=dje1;
						}
						if (ndtemp.Attributes.GetNamedItem("Zgj")!=null)
						{
							strTxt=ndtemp.Attributes.GetNamedItem("Zgj").Value; 
							dzgj1=StrToDouble(strTxt);	
							dzgj2+=dzgj1;
						}

						lstnd1 = ndtemp.ChildNodes; 
						ndtemp1=lstnd1[0];
						// A heading whose first child isn't Qdmx contributes 0 to dsum and dsum1,
						// so any nonzero Je or Zgj on it is reported as a mismatch.
						if(ndtemp1!=null && ndtemp1.LocalName=="Qdmx")
						{
							for (int j = 0; j < lstnd1.Count; j++)
							{
								ndtemp1=lstnd1[j]; 
								zsl=0;  
								if (ndtemp1.Attributes.GetNamedItem("Sl")!=null)  
								{
									strTxt=ndtemp1.Attributes.GetNamedItem("Sl").Value.Trim();
									zsl=StrToDouble(strTxt);
								}
								dje21=0;
								if (ndtemp1.Attributes.GetNamedItem("Zhhj")!=null) 
								{
									strTxt=ndtemp1.Attributes.GetNamedItem("Zhhj").Value.Trim();
									dje21=StrToDouble(strTxt);
									dsum+=dje21;
								}
								// Flags a row whose quantity is effectively zero (below 1e-6) but
								// whose Zhhj exceeds 0.001 in magnitude, e.g. Sl="0" with
								// Zhhj="250.00"; it is written as Xh, Qdbm and the message, and
								// the sums above still include it.
								if(Math.Abs(zsl)<Math.Pow(10,-6) && Math.Abs(dje21)>0.001)
								{
									string strQdXh="";strQdbm="";
									if (ndtemp1.Attributes.GetNamedItem("Xh")!=null)   
										strQdXh=ndtemp1.Attributes.GetNamedItem("Xh").Value.Trim(); 
									if (ndtemp1.Attributes.GetNamedItem("Qdbm")!=null)
										strQdbm=ndtemp1.Attributes.GetNamedItem("Qdbm").Value.Trim();  
									axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet); 
									axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,strQdXh); 
									axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,strQdbm); 
									axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,"工程量为0的清单不应组价");  
									if (axcelljs.GetColBestWidth(axcelljs.GetRows(isheet)-1)>axcelljs.GetColWidth(1,axcelljs.GetRows(isheet)-1,isheet))    
										axcelljs.SetColWidth(1,axcelljs.GetColBestWidth(axcelljs.GetRows(isheet)-1),axcelljs.GetRows(isheet)-1,isheet);
									axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black),1));
									irowNo++;
									bflag = true;
								}

								if (ndtemp1.Attributes.GetNamedItem("Zgj")!=null)
								{
									strTxt=ndtemp1.Attributes.GetNamedItem("Zgj").Value; 
									dzgj21=StrToDouble(strTxt);	
									dsum1+=dzgj21;
								} 
							}
						}
						// Differences up to ddif count as rounding; e.g. heading Je 1000.00
						// against rows 600.00 + 399.99 differs by 0.01 and is reported only when
						// ddif is smaller.
						if (Math.Abs(dje1-dsum)>ddif)
						{
							axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
							axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,strXh);
							axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,strMc+"："+"标题金额≠清单明细之和");
							axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dje1.ToString()); 
							axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dsum.ToString()); 
							axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black),1));
							irowNo++;
							bflag = true;
						}
						if (Math.Abs(dzgj1-dsum1)>ddif)
						{
							axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
							axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,strXh);
							axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,strMc+"："+"标题暂估价≠清单明细之和"); 
							axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dzgj1.ToString());
							axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dsum1.ToString()); 
							axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black),1));
							irowNo++;
							bflag = true;
						}				 
					}
				}
				else if(ndtemp.LocalName=="Qdmx")
				{
					for (int i = 0; i < lstnd.Count; i++)
					{
						ndtemp=lstnd[i]; 
						zsl=0;  
						if (ndtemp.Attributes.GetNamedItem("Sl")!=null)  
						{
							strTxt=ndtemp.Attributes.GetNamedItem("Sl").Value.Trim();
							// In the flat layout an empty Sl is skipped and stays 0, so a priced
							// row with a blank quantity is also flagged as zero-quantity.
							if(strTxt!="") zsl=StrToDouble(strTxt);
						}
						dje21=0;
						if (ndtemp.Attributes.GetNamedItem("Zhhj")!=null) 
						{
							strTxt=ndtemp.Attributes.GetNamedItem("Zhhj").Value.Trim();
							dje21=StrToDouble(strTxt);
							// In the flat layout the table total is the sum of the rows' Zhhj.
							dje2+=dje21;
						}
						if(Math.Abs(zsl)<Math.Pow(10,-6) && Math.Abs(dje21)>0.001)
						{
							strXh="";strQdbm="";
							if (ndtemp.Attributes.GetNamedItem("Xh")!=null)   
								strXh=ndtemp.Attributes.GetNamedItem("Xh").Value.Trim(); 
							if (ndtemp.Attributes.GetNamedItem("Qdbm")!=null)
								strQdbm=ndtemp.Attributes.GetNamedItem("Qdbm").Value.Trim();  
							axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet); 
							axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,strXh); 
							axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,strQdbm); 
							axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,"工程量为0的清单不应组价");  
							if (axcelljs.GetColBestWidth(axcelljs.GetRows(isheet)-1)>axcelljs.GetColWidth(1,axcelljs.GetRows(isheet)-1,isheet))    
								axcelljs.SetColWidth(1,axcelljs.GetColBestWidth(axcelljs.GetRows(isheet)-1),axcelljs.GetRows(isheet)-1,isheet);
							axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black),1));
							irowNo++; 
							bflag = true;
						}
						if (ndtemp.Attributes.GetNamedItem("Zgj")!=null)
						{
							strTxt=ndtemp.Attributes.GetNamedItem("Zgj").Value; 
							dzgj21=StrToDouble(strTxt);	
							dzgj2+=dzgj21;
						} 
					}
				}
				else 
				{
					// Returns before the final cleanup, so the section heading row stays on the
					// sheet.
					MessageBox.Show("分部分项工程量清单计价表格式格式错误，请检查!!");
					return;
				}

				if (Math.Abs(dje-dje2)>ddif)
				{
					// These rows go in at irowNo rather than at GetRows; while irowNo equals the
					// sheet's row count, as CheckGcxx sets it before CheckFywj and every insert
					// here advances it, this is the same as appending.
					axcelljs.InsertRow(irowNo,1,isheet);
					axcelljs.S(2,irowNo,isheet,"单位工程费汇总表(分部分项工程费金额)"); 
					axcelljs.S(3,irowNo,isheet,dje.ToString()); 
					axcelljs.S(4,irowNo,isheet,dje2.ToString());
					irowNo++; 
					bflag = true;
				}
				if (Math.Abs(dzgj-dzgj2)>ddif)
				{
					axcelljs.InsertRow(irowNo,1,isheet);
					axcelljs.S(2,irowNo,isheet,"单位工程费汇总表(分部分项工程费暂估价)"); 
					axcelljs.S(3,irowNo,isheet,dzgj.ToString()); 
					axcelljs.S(4,irowNo,isheet,dzgj2.ToString());
					irowNo++;
					bflag = true;
				}				 
			}
			else if(!ndtemp.HasChildNodes)
			{
				if (Math.Abs(dje)>0.001)
				{
					axcelljs.InsertRow(irowNo,1,isheet);
					axcelljs.S(2,irowNo,isheet,"单位工程费汇总表(分部分项工程费金额)"); 
					axcelljs.S(3,irowNo,isheet,dje.ToString()); 
					axcelljs.S(4,irowNo,isheet,"0");
					irowNo++;
					bflag = true; 
				}
				if (Math.Abs(dzgj)>0.001)
				{
					axcelljs.InsertRow(irowNo,1,isheet);
					axcelljs.S(2,irowNo,isheet,"单位工程费汇总表(分部分项工程费暂估价)"); 
					axcelljs.S(3,irowNo,isheet,dzgj.ToString()); 
					axcelljs.S(4,irowNo,isheet,"0");
					irowNo++; 
					bflag = true;
				} 
			}

			// No failed check: the heading is removed so a passing section leaves no row, and
			// irowNo steps back to match.
			if(!bflag)
			{
				axcelljs.DeleteRow(inumber,1,isheet);
				irowNo--;
			}
		}

		/// <summary>
		/// Checks the fee-and-tax table. Each row's Je must equal Qfjs × Fl / 100, the Fyxlb
		/// subtotal rows must agree with their items, and the fee and tax totals must match dgf and
		/// dsj from the fee summary.
		/// </summary>
		private void CheckGfSj(XmlNode xmlndgcxx,string strtablename,double dgf,double dsj,int isheet) //规费、税金项目清单与计价表
		{
			XmlNode node;
			XmlNodeList nds;  

			string strTxt="";
			double dje=0,dgf1=0,dsj1=0,djeh=0,dje1=0,dje2=0;
			double dzflv1=0,dzfld1=0,dzjje1=0;
			// bflag1 records that some row failed the formula check; when it is set, none of the
			// subtotal comparisons after the loop run.
			bool bflag = false,bflag1 = false;
  
			axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);	
			axcelljs.MergeCells(1,axcelljs.GetRows(isheet)-1,4,axcelljs.GetRows(isheet)-1); 
			axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,"规费、税金项目清单与计价表"); 
			axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1)); 
			irowNo++;
			int inumber=axcelljs.GetRows(isheet)-1;

			nds=xmlndgcxx.ChildNodes; 
			node=nds[0];  
			for (int i = 0; i < nds.Count; i++)
			{
				node=nds[i];
				if (node.LocalName==strtablename) break;
			} 

			if(node.LocalName==strtablename && node.HasChildNodes)
			{
				nds = node.ChildNodes;  
				for (int i = 0; i < nds.Count; i++)
				{
					node=nds[i];
					djeh=0;dje1=0;dzjje1=0;
					if (node.Attributes.GetNamedItem("Qfjs")!=null) 
					{
						strTxt=node.Attributes.GetNamedItem("Qfjs").Value;
						if (strTxt!="") djeh=StrToDouble(strTxt);
					}
					if (node.Attributes.GetNamedItem("Fl")!=null) 
					{
						strTxt=node.Attributes.GetNamedItem("Fl").Value;
						if (strTxt!="") dje1=StrToDouble(strTxt);
					}
					if (node.Attributes.GetNamedItem("Je")!=null) 
					{
						strTxt=node.Attributes.GetNamedItem("Je").Value;
						if (strTxt!="") dzjje1=StrToDouble(strTxt);
					}
					// Fl is a percentage. When the product's text has more than two decimals it is
					// rounded to two; e.g. 12345.67 × 3.41 / 100 = 420.987347 becomes 420.99
					// before the comparison with Je.
					dje = djeh*dje1/100; 
					strTxt=dje.ToString();
					if(strTxt.IndexOf('.')>0 && strTxt.Substring(strTxt.IndexOf('.')+1).Length>2)
					{
						strTxt=string.Format("{0:f2}",dje);
						dje=StrToDouble(strTxt);
						strTxt = dje2.ToString();
					}
					if (Math.Abs(dzjje1-dje)>ddif)
					{
						axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
						axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"取费基数*费率≠金额：");
						axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dzjje1.ToString()); 
						axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dje.ToString());
						irowNo++;
						bflag1 = true;
						bflag = true;
					}
					else if (node.Attributes.GetNamedItem("Fyxlb").Value=="1") 
					{
						if (node.Attributes.GetNamedItem("Je")!=null) 
						{
							strTxt=node.Attributes.GetNamedItem("Je").Value;
							if (strTxt!="") dzflv1=StrToDouble(strTxt);
						}
					}
					else if (node.Attributes.GetNamedItem("Fyxlb").Value=="2") 
					{
						if (node.Attributes.GetNamedItem("Je")!=null) 
						{
							strTxt=node.Attributes.GetNamedItem("Je").Value;
							if (strTxt!="") dsj1=StrToDouble(strTxt);
						}
					}
					else if (node.Attributes.GetNamedItem("Fyxlb").Value=="3") 
					{
						if (node.Attributes.GetNamedItem("Je")!=null) 
						{
							strTxt=node.Attributes.GetNamedItem("Je").Value;
							if (strTxt!="") dzfld1=StrToDouble(strTxt);
						}
					}
					else if (node.Attributes.GetNamedItem("Je")!=null) 
					{
						strTxt=node.Attributes.GetNamedItem("Je").Value;
						if (strTxt!="") 
						{
							dje2=StrToDouble(strTxt);
							dgf1+=dje2;
						}
					} 				 
				}

				bool bflag3 = false;
				// Runs only when every row passed the formula check. The fee total must equal its
				// items first, and only then are the summary comparisons made.
				if (!bflag1)
				{
					if (Math.Abs(dzflv1-dgf1)>ddif)
					{
						axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
						axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"规费");
						axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dzflv1.ToString()); 
						axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dgf1.ToString());
						irowNo++;
						bflag = true;
					}
					else
					{ 
						if (Math.Abs(dgf-dzflv1)>ddif)
						{
							axcelljs.InsertRow(irowNo,1,isheet);
							axcelljs.S(2,irowNo,isheet,"单位工程费汇总表(规费)");
							axcelljs.S(3,irowNo,isheet,dgf.ToString());
							axcelljs.S(4,irowNo,isheet,dzflv1.ToString());
							irowNo++;
							bflag = true;
							bflag3 = true;
						}
						if (Math.Abs(dsj-dsj1)>ddif)
						{
							axcelljs.InsertRow(irowNo,1,isheet);
							axcelljs.S(2,irowNo,isheet,"税金");
							axcelljs.S(3,irowNo,isheet,dsj.ToString());
							axcelljs.S(4,irowNo,isheet,dsj1.ToString());
							irowNo++;
							bflag = true;
							bflag3 = true; 
						}
 
						// The fee-plus-tax total is compared only when neither fee nor tax
						// disagreed with the summary; e.g. fee 500 and tax 120 need a total row of
						// 620.
						if ((!bflag3) && Math.Abs(dzflv1+dsj1-dzfld1)>ddif)
						{
							axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
							axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"规费、税金之和≠规费税金合计");
							axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dzfld1.ToString());
							axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,(dzflv1+dsj1).ToString());
							irowNo++;
							bflag = true;
						} 
					} 
				}
			}
			else if(node.LocalName!=strtablename || !node.HasChildNodes)
			{
				if (Math.Abs(dgf)>0.001)
				{
					axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
					axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"规费");
					axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dgf.ToString());
					axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,"0");
					irowNo++;
					bflag = true;  
				}
				
				if (Math.Abs(dsj)>0.001)
				{
					axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
					axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"税金");
					axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dsj.ToString());
					axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,"0");
					irowNo++;
					bflag = true; 
				} 
			}

			if(!bflag)
			{
				axcelljs.DeleteRow(inumber,1,isheet);
				irowNo--;
			}
		}

		/// <summary>
		/// Checks the fee summary list xmlndfywj, then runs the per-table checks with the amounts
		/// it holds. Each row's Fyxlb picks a slot in dje0/dzgj0 for its Je and Zgj. Category 6
		/// goes to slot 0 and must equal the sum of slots 1 to 6, which are filled from categories
		/// 4, 5, 1, 2, 3 and 7.
		/// </summary>
		private void CheckFywj(XmlNode xmlndgcxx,XmlNode xmlndfywj,int isheet) //费用汇总表
		{
			string strTxt="";
			string strje="";
			double dje = 0;
			double dzgj = 0;
			double dsum = 0,dsum1 = 0;


			double[] dzgj0=new double[7],dje0=new double[7];
			
			XmlNodeList nds; 
			bool bflag =false;

			axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
			axcelljs.MergeCells(1,axcelljs.GetRows(isheet)-1,4,axcelljs.GetRows(isheet)-1); 
			axcelljs.S(1,axcelljs.GetRows(isheet)-1,isheet,"单位工程费汇总表");
			axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1)); 
			irowNo++;
			int inumber=axcelljs.GetRows(isheet)-1;

			nds=xmlndfywj.ChildNodes;  
			for (int i = 0; i < nds.Count; i++)
			{
				XmlNode node=nds[i];
				strTxt = node.Attributes.GetNamedItem("Fyxlb").Value;
				int number = 0;
				// A non-numeric Fyxlb leaves number at 0, which matches no case, so the row is
				// ignored; a repeated category overwrites the earlier row's values.
				int.TryParse(strTxt,out number);
				
				strje = node.Attributes.GetNamedItem("Je").Value;
				dje = StrToDouble(strje);
				
				strje = node.Attributes.GetNamedItem("Zgj").Value;
				dzgj = StrToDouble(strje);
				switch(number)
				{
					case 1:
						dje0[3]=dje;
						dzgj0[3]=dzgj;
						break;
					case 2:
						dje0[4]=dje;
						dzgj0[4]=dzgj;
						break;
					case 3:
						dje0[5]=dje;
						dzgj0[5]=dzgj;
						break;
					case 4:
						dje0[1]=dje;
						dzgj0[1]=dzgj;
						break;
					case 5:
						dje0[2]=dje;
						dzgj0[2]=dzgj;
						break;
					case 6:
						dje0[0]=dje;
						dzgj0[0]=dzgj;
						break;
					case 7:
						dje0[6]=dje;
						dzgj0[6]=dzgj;
						break;
				}
			}
			// Sums slots 1–6 only; e.g. slot values 100, 50, 800, 200, 30, 0 give 1180, which slot
			// 0 must match within ddif.
			for (int i=1;i<dje0.GetLength(0);i++)
			{
				dsum += dje0[i];		
				dsum1 += dzgj0[i];
			}
			
			if (Math.Abs(dje0[0]-dsum)>ddif)
			{
				axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
				axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"单位工程费汇总金额计算错误");
				axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dje0[0].ToString());
				axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dsum.ToString()); 
				bflag =true;
				irowNo++;
			}
			if (Math.Abs(dzgj0[0]-dsum1)>ddif)
			{
				axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
				axcelljs.S(2,axcelljs.GetRows(isheet)-1,isheet,"单位工程费暂估价汇总计算错误");
				axcelljs.S(3,axcelljs.GetRows(isheet)-1,isheet,dzgj0[0].ToString());
				axcelljs.S(4,axcelljs.GetRows(isheet)-1,isheet,dsum1.ToString()); 
				bflag =true;
				irowNo++;
			}

			if(!bflag)
			{
				axcelljs.DeleteRow(inumber,1,isheet);
				irowNo--;
			}
 
			// The sub-checks run after the summary section, so their sections follow it on the
			// sheet. Fee and tax get slots 1 and 2, the line-item table gets slot 3 with its Zgj,
			// the measures table gets slot 4 and the other-items table gets slot 5.
			CheckGfSj(xmlndgcxx,tableNameEn[1],dje0[1],dje0[2],isheet);
			CheckQdxm(xmlndgcxx,tableNameEn[2],dje0[3],dzgj0[3],isheet);
			CheckCsxm(xmlndgcxx,"Csxm",dje0[4],dzgj0[4],isheet);
			CheckQtxm(xmlndgcxx,tableNameEn[5],dje0[5],isheet);
			CheckDjHj(xmlndgcxx,isheet);
			CheckJrg(xmlndgcxx,tableNameEn[9],isheet);
		}

		/// <summary>
		/// Writes one project's block. When igcxx is 0 it first sets column widths and header
		/// captions in row 0, then adds a formatted, merged heading row with strDwmc and strDwbh,
		/// then runs the fee summary checks for each matching child.
		/// </summary>
		private void CheckGcxx(XmlNode xmlndgcxx,int igcxx,int isheet)
		{
			XmlNodeList nds;  
			XmlNode node;
 
			int inumber = 0;
	
			if (igcxx==0) 
			{
				// Covers GetCols−1 columns, taking widths from iwidth and captions from
				// strColNameCn by the same index.
				for (int j = 0; j < axcelljs.GetCols(isheet)-1; j++)
				{  
					axcelljs.SetColWidth(0,iwidth[j],j+1,isheet);  
					axcelljs.S(j+1,0,isheet,strColNameCn[j]);
				} 
			}

			axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);	 
			if (strDwmc != "" && strDwbh != "")
			{
				for (int j = 0; j < axcelljs.GetCols(isheet)-1; j++)
				{  
					if ( j==0 || j==1 )
						axcelljs.SetCellAlign(j+1,axcelljs.GetRows(isheet)-1,isheet,33); 
					else
						axcelljs.SetCellAlign(j+1,axcelljs.GetRows(isheet)-1,isheet,34);

					axcelljs.SetCellInput(j+1,axcelljs.GetRows(isheet)-1,isheet,5); //输入
					axcelljs.SetCellFont(j+1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindFontIndex("宋体",0)); 
					axcelljs.SetCellFontSize(j+1,axcelljs.GetRows(isheet)-1,isheet,10); 
				} 
				axcelljs.SetCellTextStyle(1,axcelljs.GetRows(isheet)-1,isheet,2); 
				axcelljs.SetCellTextStyle(2,axcelljs.GetRows(isheet)-1,isheet,2);
				axcelljs.SetCellTextStyle(3,axcelljs.GetRows(isheet)-1,isheet,2);
				axcelljs.SetCellTextStyle(4,axcelljs.GetRows(isheet)-1,isheet,2);
				
				axcelljs.SetRowHeight(1,axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet)-1),axcelljs.GetRows(isheet)-1,isheet); 
				axcelljs.MergeCells(1,axcelljs.GetRows(isheet)-1,4,axcelljs.GetRows(isheet)-1);
				inumber = axcelljs.GetRows(isheet)-1;
				axcelljs.S(1,inumber,isheet,strDwmc+"("+strDwbh+")");
				axcelljs.SetCellTextColor(1,axcelljs.GetRows(isheet)-1,isheet,axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1));
				irowNo++; 
			}
			else
			{
				// With an empty name or number the method stops after inserting an empty row, and
				// no checks run for this project.
				MessageBox.Show("单位工程名称和单位工程编号不能为空，请确认!!");
				return;
			}
	 
			nds=xmlndgcxx.ChildNodes; 
			for (int i = 0; i < nds.Count; i++)
			{
				node=nds[i];
				if (node.LocalName==tableNameEn[0] && node.HasChildNodes) 
				{
					// irowNo is reset to the sheet's row count so that the checks' inserts at
					// irowNo land at the end.
					irowNo = axcelljs.GetRows(isheet);
					CheckFywj(xmlndgcxx,node,isheet); 
				} 
			}

			// If no row follows the heading, every check passed and deleted its own section, so a
			// single pass note is written in merged columns 2–3.
			if (axcelljs.GetRows(isheet)-1==inumber)
			{
				axcelljs.InsertRow(axcelljs.GetRows(isheet),1,isheet);
				axcelljs.MergeCells(2,inumber+1,3,inumber+1);
				axcelljs.S(2,inumber+1,isheet,"该工程通过计算符合检查");
			}
		}

		//投标总价
		private void CompareTbzj(XmlNode xmlndjjb,int isheetNo)
		{
			// Compares the bid total Tbzj from TouBiaoXx with the sum, over all Gcxx children, of
			// each one's first Fywj list. That list contributes its Fyxlb 10 row's Je when such a
			// row is present, otherwise its Fyxlb 6 row's Je.
			string strTxt="",strFyxlb="";
			XmlNode ndtemp,ndtemp1,ndtemp2;
			XmlNodeList lstnd,lstnd1,lstnd2;
			bool iflag = false;
			double dtbzj = 0;

			double dzj = 0;

			double dje = 0 ,dje1 = 0;

			lstnd = xmlndjjb.ChildNodes;

			for (int i = 0; i < lstnd.Count; i++)
			{
				ndtemp = lstnd[i];
				if (ndtemp.LocalName=="TouBiaoXx")
				{ 
					// A later TouBiaoXx replaces an earlier value; without one, dtbzj stays 0.
					dtbzj = 0;
					if (ndtemp.Attributes.GetNamedItem("Tbzj")!=null)
					{
						strTxt=ndtemp.Attributes.GetNamedItem("Tbzj").Value;
						dtbzj = StrToDouble(strTxt);		
					}
				}
				else if (ndtemp.LocalName=="Gcxx" && ndtemp.HasChildNodes)
				{
					lstnd1 = ndtemp.ChildNodes; 
					int j=0;
					for (j=0;j<lstnd1.Count;j++)
					{
						ndtemp1 = lstnd1[j];
						if (ndtemp1.LocalName=="Fywj") 
						{
							// An empty Fywj ends the scan of this Gcxx and adds nothing; only the
							// first Fywj of each Gcxx is read, since both branches below break
							// out.
							if (!ndtemp1.HasChildNodes)
								break;
							lstnd2 = ndtemp1.ChildNodes;
							iflag = false;
							dje = 0;
							dje1 = 0;
							for(int k=0;k<lstnd2.Count;k++)
							{
								ndtemp2 = lstnd2[k];
								if (ndtemp2.Attributes.GetNamedItem("Fyxlb")!=null)
								{
									strFyxlb = ndtemp2.Attributes.GetNamedItem("Fyxlb").Value;
									if(strFyxlb == "6")
									{
										if (ndtemp2.Attributes.GetNamedItem("Je")!=null) 
										{
											strTxt = ndtemp2.Attributes.GetNamedItem("Je").Value;
											dje = StrToDouble(strTxt);
										}
									}				
									else if (strFyxlb == "10")
									{
										if (ndtemp2.Attributes.GetNamedItem("Je")!=null) 
										{
											strTxt = ndtemp2.Attributes.GetNamedItem("Je").Value;
											dje1 = StrToDouble(strTxt);
										}
										iflag = true;
									}
								}

							}

							// iflag records whether any row of this list had Fyxlb 10 and chooses
							// between dje1 and dje, which are reset for every list.
							if 	(iflag)
							{
								dzj += dje1;
								break;
							}
							else
							{
								dzj += dje;
								break;
							}
						}
					}
				}	
			}

			// On a mismatch a row is added at the end, but the text, values and formatting are
			// written to row 1 across all GetCols columns; e.g. Tbzj 2000000 against projects of
			// 1200000 + 799999.50 differs by 0.50.
			if (Math.Abs(dtbzj - dzj)>ddif)
			{
				axcelljs.InsertRow(axcelljs.GetRows(isheetNo),1,isheetNo);
				axcelljs.S(2,1,isheetNo,"投标总价");
				axcelljs.S(3,1,isheetNo,dtbzj.ToString());
				axcelljs.S(4,1,isheetNo,dzj.ToString()); 

				for (int i = 0; i < axcelljs.GetCols(isheetNo); i++)
				{
					if ( i==0 || i==1 )
						axcelljs.SetCellAlign(i+1,1,isheetNo,33); 
					else
						axcelljs.SetCellAlign(i+1,1,isheetNo,34);

					axcelljs.SetCellInput(i+1,1,isheetNo,5); //输入
					axcelljs.SetCellFont(i+1,1,isheetNo,axcelljs.FindFontIndex("宋体",0)); 
					axcelljs.SetCellFontSize(i+1,1,isheetNo,10); 
					// From the third column on, columns are widened to their best width but never
					// narrowed.
					if (i>1 && axcelljs.GetColBestWidth(i+1)>axcelljs.GetColWidth(1,i+1,isheetNo))    
						axcelljs.SetColWidth(1,axcelljs.GetColBestWidth(i+1),i+1,isheetNo); 
				}
				axcelljs.SetCellTextStyle(1,1,isheetNo,2);  
				axcelljs.SetCellTextStyle(2,1,isheetNo,2);  
				axcelljs.SetCellTextStyle(3,1,isheetNo,2);  
				axcelljs.SetCellTextStyle(4,1,isheetNo,2);  
				irowNo++;
			} 
		}  
	}
}
