/*
 * Renders five bid-document sections into the shared iTextSharp document as paged tables, each
 * with a bookmark, a repeated header, a totals row and a page count. Each section arrives as an
 * XML element whose child elements become table rows. Every Write…ToPDF method builds a
 * fixed-width Table, adds one row of cells per child node, and then asks writer.FitsPage whether
 * the table still fits. If it does not, the row is dropped, the finished rows are flushed with a
 * page break, and the same node is retried under a fresh header. Totals count only rows that stay.
 * The methods share form fields such as writer, document, out1, dtemp, strtemp and ipagecount, and
 * ipagecount must hold the page number where the previous section ended.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Text.RegularExpressions;	//regular expression
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;//
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.Management;


namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        #region  第三部分  设置合同PDF格式

        //输出单价构成措施项目清单与计价能换成PDF文件
        //输出单价构成措施项目清单与计价能换成PDF文件 投标+经济标书
        bool WriteCsxm2ToPDF(XmlNode xmlndcsxm2, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)  //自定义PDF渲染子函数
        {
            // Writes the rows under xmlndcsxm2, followed by the children of any Csxm2Bt row, as
            // one paged table, and returns false if anything throws. Each row has three cells over
            // these four widths. The child rows set Colspan = 2 on the second cell, so that cell
            // covers the 450 and 600 columns.
            int[] iColWidths = { 150, 450, 600, 400 };//表格列宽数组
            int icolumn;    //表格列数
            string output = "", output1 = "";  //单元格数据
            iTextSharp.text.Table datatable1;
            iTextSharp.text.pdf.PdfDestination p;
            iTextSharp.text.pdf.PdfContentByte cb;
            // bnewpage asks for a header before the next row. It starts true for the first page
            // and is set again after every page break. ipagenewtag counts pages within this
            // section and is handed to SetNewPageHeader.
            bool bnewpage = true;
            int ipagenewtag = 1;
            XmlNode xmlnd, xmlndtemp;
            XmlNodeList xmlndlist, xmlndlist2;

            // Running sum of the Zhhj attribute over every row kept on a page, with top-level rows
            // and child rows both added.
            double doubtemp = 0;
            try
            {
                // The section title is reused by every SetNewPageHeader call, so each page of the
                // section repeats it.
                Paragraph paragraph = new Paragraph(tableNameCn[4], font1);//创建段落对象，创建目录需要用到   合同列
                paragraph.Alignment = Element.ALIGN_CENTER;//水平方式 ALIGN_CENTER 居中



                // Bookmark entry under out1, titled with the section name and using a fit-page
                // destination. The new PdfOutline registers itself with its parent, so nothing
                // else needs to hold it.
                p = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;

                // Small template handed to every SetNewPageHeader call together with 532 and 734.
                // Its text, the section's page total, is written only at the end, once all pages
                // of the section exist.
                PdfTemplate tp = cb.CreateTemplate(50, 50);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, p, tableNameCn[4]);

                icolumn = iColWidths.GetLength(0);
                int irow = xmlndcsxm2.ChildNodes.Count;


                datatable1 = new iTextSharp.text.Table(iColWidths.GetLength(0));     //建立PDF表格,列数*行数


                datatable1.SetWidths(iColWidths);//固定列宽
                datatable1.Cellpadding = 2;  //单元格边距
                datatable1.Cellspacing = 2;  //单元格间距
                datatable1.BorderWidth = 0.5f;//表格边框线宽度
                datatable1.WidthPercentage = 100;//表格宽度

                xmlndlist = xmlndcsxm2.ChildNodes;

                // i is moved back on overflow, so the same node can be visited twice. A node
                // counts as done only once its row fits.
                for (int i = 0; i < xmlndlist.Count; i++)
                {
                    xmlnd = xmlndlist[i];
                    if (bnewpage)
                    {
                        SetNewPageHeader(ipagenewtag, icolumn, colNameCnCsxm2, 2, 0, 0, true, 2, false, 0, paragraph, subFont, cb, tp, 532, 734, datatable1, false);
                        bnewpage = false;
                    } //设置报表表头
                      //添加数据行
                    for (int j = 0; j < icolumn - 1; j++)
                    {
                        output1 = colNameCnCsxm2[j];
                        // For a Csxm2Bt group row, the third cell shows the Je attribute instead
                        // of that column's own attribute.
                        if (xmlnd.LocalName.Equals("Csxm2Bt", StringComparison.CurrentCultureIgnoreCase)&&(j==2))
                        {
                            if (xmlnd.Attributes.GetNamedItem("Je") != null)
                                output = xmlnd.Attributes.GetNamedItem("Je").Value;
                            else
                                output = "";
                        }
                        else
                        {
                            if (xmlnd.Attributes.GetNamedItem(colNameEnCsxm2[j]) != null)
                            {
                                output = xmlnd.Attributes.GetNamedItem(colNameEnCsxm2[j]).Value;
                            }
                            else
                                output = "";
                        }
                      
                         // The third cell is numeric: it is parsed with StrToDouble and reprinted
                         // by double.ToString, and values within ±0.0005 show as blank. For
                         // example, "12.50" becomes "12.5" and "0.0003" becomes empty.
                         if ((j == 2)  && output!="")
                        {
                            dtemp = StrToDouble(output);
                            if (System.Math.Abs(dtemp) > 0.0005)
                                output = dtemp.ToString();
                            else
                                output = "";
                            
                        }



                        // ilongcontent is the alignment code passed to CreateNewCell: 1 for 序号, 0
                        // for a name listed in longColumeCn, and 2 otherwise. Names must match
                        // exactly.
                        int ilongcontent = 0;
                        int idisp = 0;

                        if ("序号" == (output1) ) //序号居中
                        {
                            ilongcontent = 1;

                        }
                        else
                        {
                            ilongcontent = 2; //默认居左
                                              //汇总表长文字两端对齐
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == output1)  //确定是否是长列
                                {
                                    ilongcontent = 0;
                                    break;
                                }
                            }
                        }


                        // The second cell gets 2 here, the same cell that child rows give Colspan
                        // = 2. The totals row likewise uses 3 plus one amount cell to fill the
                        // four columns.
                        if (j == 1)
                        {
                            idisp = 2;
                        }

                        CreateNewCell(output, fontCell, idisp, 0, true, ilongcontent, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建表格数据单元格



                    }  //数据行结束

                    // FitsPage with 60 checks the table including the row just added. On failure
                    // that row is removed, the earlier rows go to the page, and the table is
                    // emptied so they are not printed again. The node is then retried under a new
                    // header; continue also skips its total and its children for this pass.
                    if (!writer.FitsPage(datatable1, 60))//

                    {
                        datatable1.DeleteLastRow();
                        document.Add(datatable1);
                        document.NewPage();//增加一个新的页面                                    
                        datatable1.DeleteAllRows();
                        ipagenewtag++;
                        i--;  //重打印此行数据
                        bnewpage = true;
                        continue;
                    }
                    else
                    {
                        // The total is added only on the pass where the row fits, so a retried row
                        // is counted once.
                        if (xmlnd.Attributes.GetNamedItem("Zhhj") != null)
                        {
                            output = xmlnd.Attributes.GetNamedItem("Zhhj").Value;
                            output = output.Trim();
                            dtemp = StrToDouble(output);
                            doubtemp += dtemp;
                        }                        
                    }

                    // Children of a group row are printed right after it, using the same
                    // fit-and-retry scheme driven by k.
                    if (xmlnd.LocalName.Equals("Csxm2Bt", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (xmlnd.HasChildNodes)
                        {
                            xmlndlist2 = xmlnd.ChildNodes;
                            for (int k = 0; k < xmlndlist2.Count; k++)
                            {
                                // A page break among the children sets bnewpage, so the next
                                // child, or the next top-level row, starts with a header.
                                if (bnewpage)
                                {
                                    SetNewPageHeader(ipagenewtag, icolumn, colNameCnCsxm2, 2, 0, 0, true, 2, false, 0, paragraph, subFont, cb, tp, 532, 734, datatable1, false);
                                    bnewpage = false;
                                }

                                xmlndtemp = xmlndlist2[k];
                                //添加数据行
                                for (int j = 0; j < icolumn - 1; j++)
                                {
                                    output1 = colNameCnCsxm2[j];

                                    // Child rows read every cell from its column attribute; unlike
                                    // group rows, their third cell never switches to Je.
                                    if (xmlndtemp.Attributes.GetNamedItem(colNameEnCsxm2[j]) != null)
                                    {
                                        output = xmlndtemp.Attributes.GetNamedItem(colNameEnCsxm2[j]).Value;
                                    }
                                    else
                                        output = "";
                                    
                                    if ((j == 2 ) && output != "")
                                    {
                                        dtemp = StrToDouble(output);
                                        if (System.Math.Abs(dtemp) > 0.0005)
                                            output = dtemp.ToString();
                                        else
                                            output = "";

                                    }

                                    // Child cells are built directly instead of through
                                    // CreateNewCell, so their alignment differs. 序号 is centered,
                                    // long columns are left-aligned and all other columns are
                                    // right-aligned.
                                    Cell datacell = new Cell(new Paragraph(output, fontCell)); //表格数据单元格
                                    if ("序号" == (output1))
                                    {
                                        datacell.UseAscender = true;
                                        datacell.HorizontalAlignment = Element.ALIGN_CENTER;
                                        datacell.VerticalAlignment = Rectangle.ALIGN_MIDDLE;
                                    }
                                    else
                                    {
                                        datacell.UseAscender = true;
                                        datacell.HorizontalAlignment = Element.ALIGN_RIGHT;  //默认居右
                                        datacell.VerticalAlignment = Rectangle.ALIGN_MIDDLE;
                                        for (int l = 0; l < longColumeCn.GetLength(0); l++)
                                        {
                                            if (longColumeCn[l] == output1)
                                            {
                                                datacell.UseAscender = true;
                                                datacell.HorizontalAlignment = Element.ALIGN_LEFT; //长列居左
                                                datacell.VerticalAlignment = Rectangle.ALIGN_MIDDLE;
                                                break;
                                            }
                                        }
                                    }
                                    if (j == 1)
                                    {
                                        datacell.Colspan = 2;
                                    }
                                    datatable1.AddCell(datacell);
                                }   //数据行结束
                                // Same overflow handling as for top-level rows. Here k-- is the
                                // last step of the iteration, so no continue is needed to skip the
                                // Zhhj sum.
                                if (!writer.FitsPage(datatable1, 60))//
                                {
                                    datatable1.DeleteLastRow();
                                    document.Add(datatable1);
                                    document.NewPage();//增加一个新的页面                                    
                                    datatable1.DeleteAllRows();
                                    ipagenewtag++;
                                    k--;  //重打印此行数据
                                    bnewpage = true;
                                }
                                else
                                {
                                    if (xmlndtemp.Attributes.GetNamedItem("Zhhj") != null)
                                    {
                                        output = xmlndtemp.Attributes.GetNamedItem("Zhhj").Value;
                                        output = output.Trim();
                                        dtemp = StrToDouble(output);
                                        doubtemp += dtemp;
                                    }
                                    
                                } //子数据表格项输出结束
                            }
                        }
                    }
                } //数据表格输出结束
                
                // Totals row: the label's 3 and the single amount cell together fill the four
                // columns. The sum is shown only when its magnitude exceeds 0.001.
                CreateNewCell("合计", fontCell, 3, 0, true, 1, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计单元格
                output = "";
                if (System.Math.Abs(doubtemp) > 0.001) 
                {
                      output = doubtemp.ToString();
                }
                CreateNewCell(output, fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计金额单元格
               



                // Adds the rows still held for the last page of the section.
                document.Add(datatable1);

                // Prints the section's page count into the template. With ipagecount 4 and
                // writer.PageNumber 7, it reads 共3页. ipagecount is then moved forward so the next
                // section counts from here.
                tp.BeginText();
                tp.SetFontAndSize(baseSunFont, 10);
                tp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception drops the rows not yet added, skips the page count and leaves
                // ipagecount unchanged; the caller sees only false.
                return false;
            }  //自定义PDF渲染子函数结束

        }

        /// <summary>
        /// Writes the rows under xmlndqtxm as a six-column table with five cells per row, the
        /// second cell again given 2, and returns false on any exception. Unlike the other
        /// sections, it draws no header when there are no child nodes, so only the totals row is
        /// added.
        /// </summary>
        bool WriteQtxmToPDF(XmlNode xmlndqtxm, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)  //自定义PDF渲染子函数
        {
            int[] iColWidths = { 100, 500, 100, 200, 300, 400 };//表格列宽数组
            int icolumn=0;    //表格列数
            int irow = 0; //表格行数
            string output="", output1="";  //单元格数据
     
            iTextSharp.text.Table datatable1;
            iTextSharp.text.pdf.PdfDestination p;
            iTextSharp.text.pdf.PdfContentByte cb;
            bool bnewpage = true;
            int ipagenewtag = 1;
            XmlNode xmlnd;
            XmlNodeList xmlndlist;



            // Sum of Je over kept rows whose Xmlb is present and is neither 2.1 nor 2.2.
            double doubtemp = 0; //缓冲变量
            try
            {
                Paragraph paragraph = new Paragraph(tableNameCn[5], font1);//创建段落对象，创建目录需要用到   合同列
                paragraph.Alignment = Element.ALIGN_CENTER;//水平方式 ALIGN_CENTER 居中

                p = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;

                PdfTemplate tp = cb.CreateTemplate(50, 50);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, p, tableNameCn[5]);

                icolumn = iColWidths.GetLength(0);
                irow = xmlndqtxm.ChildNodes.Count;

                //表格初始化固定列宽
                datatable1 = new iTextSharp.text.Table(iColWidths.GetLength(0));     //建立PDF表格,列数*行数
                datatable1.SetWidths(iColWidths);//固定列宽
                datatable1.Cellspacing = 1;//单元格间距
                datatable1.Cellpadding = 2;  //单元格边距
                datatable1.BorderWidth = 0.5f;//表格边框线宽度
                datatable1.WidthPercentage = 100;//表格宽度


                xmlndlist = xmlndqtxm.ChildNodes;
                // irow is read once from ChildNodes.Count. A node is retried by decrementing i on
                // overflow.
                for (int i = 0; i < irow; i++)
                {
                    if (bnewpage)
                    {
                        SetNewPageHeader(ipagenewtag, icolumn, colNameCnQtmx, 2, 3, 0, true, 2, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false);
                        bnewpage = false;
                    } //设置报表表头

                    xmlnd = xmlndlist[i];
            
                        for (int j = 0; j < icolumn - 1; j++)
                    {
                        output1 = colNameCnQtmx[j];
                        
                        if (xmlnd.Attributes.GetNamedItem(colNameEnQtmx[j]) != null)
                            output  = xmlnd.Attributes.GetNamedItem(colNameEnQtmx[j]).Value;
                        else
                            output = "";
                        
                        // In this table the fourth cell (j == 3) is the numeric one, with the same
                        // blanking of values within ±0.0005.
                        if ((j == 3) && output != "")
                        {
                            dtemp = StrToDouble(output);
                            if (System.Math.Abs(dtemp) > 0.0005)
                                output = dtemp.ToString();
                            else
                                output = "";

                        }

                        int ilongcontent = 0;
                        int idisp = 0;//整行显示
                        // 计量单位 is centered here along with 序号.
                        if ("序号" == (output1) || "计量单位" == (output1)) //序号居中
                        {
                            ilongcontent = 1;
                        }
                        else
                        {
                            ilongcontent = 2; //默认居左
                                              //汇总表长文字两端对齐
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == output1)  //确定是否是长列
                                {
                                    ilongcontent = 0;
                                    break;
                                }
                            }
                        }
                        if(j==1)
                        {
                            idisp = 2;
                        }
                        CreateNewCell(output, fontCell, idisp, 0, true, ilongcontent, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建表格数据单元格



                    } //为合同列赋值                      
                       

                

                // There is no continue here, but the else branch holds the only remaining work, so
                // a retried row adds nothing on the failed pass.
                if (!writer.FitsPage(datatable1, 60))
                {
                    datatable1.DeleteLastRow();
                    document.Add(datatable1);
                    document.NewPage();//增加一个新的页面
                    datatable1.DeleteAllRows();
                    ipagenewtag++;
                    i--;  //重打印此行数据
                    bnewpage = true;
                    }
                    else
                    {
                        // Rows without Xmlb never count. Rows with Xmlb 2.1 or 2.2 are shown but
                        // left out of the total. For example, Je values 100, 50 and 30 with Xmlb
                        // 1, 2.1 and 3 give 130.
                        if (xmlnd.Attributes.GetNamedItem("Xmlb") != null)
                        {
                            output = xmlnd.Attributes.GetNamedItem("Xmlb").Value;
                            output = output.Trim();
                            if (output != "2.1" && output != "2.2")
                            {
                                if (xmlnd.Attributes.GetNamedItem("Je") != null)
                                {
                                    strtemp = xmlnd.Attributes.GetNamedItem("Je").Value;
                                    dtemp = StrToDouble(strtemp.Trim());
                                    doubtemp += dtemp;
                                }
                                
                            }                          
                        }  
                        
                    } //表格输出结束
                }


                // Label 4, amount 1 and blank 1 fill the six columns. Only an exact zero sum
                // prints as "0" and is swapped for spaces; any other sum is shown as
                // double.ToString prints it.
                CreateNewCell("合计", fontCell, 4, 0, true, 1, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计单元格
                output = doubtemp.ToString();
                if (output == "0")
                    output = "  ";
                CreateNewCell(output, fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计金额单元格
                CreateNewCell("  ", fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建空白单元格



                document.Add(datatable1);


                tp.BeginText();
                tp.SetFontAndSize(baseSunFont, 10);
                tp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Writes the rows under xmlndzlje as a six-column table and sums their Zdje amounts in
        /// decimal. With no child nodes it still draws the header and then the totals row.
        /// </summary>
        bool WriteZljeToPDF(XmlNode xmlndzlje, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)  //自定义PDF渲染子函数
        {
            int[] iColWidths = { 100, 500, 100, 200, 300, 400 }; //表格列宽数组
            int icolumn=0;    //表格列数
            int irow=0; //表格行数
            string output = "", output1 = "";  //单元格数据
   
            iTextSharp.text.Table datatable1;
            iTextSharp.text.pdf.PdfDestination p;
            iTextSharp.text.pdf.PdfContentByte cb;
            bool bnewpage = true;
            int ipagenewtag = 1;
            XmlNode xmlnd;
            XmlNodeList xmlndlist;
    
            // decimaltotal is the section sum. decimalzdjeitem holds the current row's amount so
            // it can be taken back out if the row does not fit.
            decimal decimaltotal = (decimal)0.0;  //分类汇总金额
            decimal decimalzdjeitem = (decimal)0.0;  //单项工程项目合计金额
   
            try
            {
                Paragraph paragraph = new Paragraph(tableNameCn[6], font1);//创建段落对象，创建目录需要用到   合同列
                paragraph.Alignment = Element.ALIGN_CENTER;//水平方式 ALIGN_CENTER 居中

                p = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;

                PdfTemplate tp = cb.CreateTemplate(50, 50);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, p, tableNameCn[6]);

                icolumn = iColWidths.GetLength(0);
                irow = xmlndzlje.ChildNodes.Count;

                //表格初始化固定列宽
                datatable1 = new iTextSharp.text.Table(iColWidths.GetLength(0));     //建立PDF表格,列数*行数
                datatable1.SetWidths(iColWidths);//固定列宽
                datatable1.Cellspacing = 1;//单元格间距
                datatable1.Cellpadding = 2;  //单元格边距
                datatable1.BorderWidth = 0.5f;//表格边框线宽度
                datatable1.WidthPercentage = 100;//表格宽度

     

                xmlndlist = xmlndzlje.ChildNodes;
                // Draws a header even for an empty section, since the loop below never runs.
                if (irow == 0)
                    SetNewPageHeader(ipagenewtag, icolumn, colNameCnZlje, 2, 3, 0, true, 2, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false); 

                for (int i = 0; i < irow; i++)
                {

                    if (bnewpage)
                    {
                        SetNewPageHeader(ipagenewtag, icolumn, colNameCnZlje, 2, 3, 0, true, 2, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false);
                        bnewpage = false;
                    } //设置报表表头

                    xmlnd = xmlndlist[i];
                    // The amount is rounded to two places and added before the cells are built; a
                    // missing or unparsable Zdje adds 0. On overflow it is subtracted again below,
                    // because the same node will be read and added once more.
                    decimalzdjeitem = ConvertToDecimal(GetNodeAttriValue(xmlnd, "Zdje"), 2);
                    decimaltotal += decimalzdjeitem; //汇兑合计

                    for (int j = 0; j < icolumn - 1; j++)
                    {
                        output1 = colNameCnZlje[j];

                        if (xmlnd.Attributes.GetNamedItem(colNameEnZlje[j]) != null)
                            output = xmlnd.Attributes.GetNamedItem(colNameEnZlje[j]).Value;
                        else
                            output = "";
                        // The fourth cell (j == 3) is numeric and blanked within ±0.0005.
                        if ((j == 3 ) && output != "")
                        {
                            dtemp = StrToDouble(output);
                            if (System.Math.Abs(dtemp) > 0.0005)
                                output = dtemp.ToString();
                            else
                                output = "";

                        }

                        int ilongcontent = 0;

                        int icontentleft = 0;
                        // A cell whose text is 合计 gets 4 (six columns minus two), and j jumps to 2
                        // so the loop resumes at j = 3. Traced from j = 0: 合计 takes four columns,
                        // then j = 3 and j = 4 fill the last two, six in all. That row's Zdje is
                        // still summed like any other.
                        if (output == "合计")
                        {
                            icontentleft = iColWidths.GetLength(0) - 2;
                            j = iColWidths.GetLength(0) - 4;
                         
                        }
                        else if(j==1)
                        {
                            icontentleft = 2;
                        }
                        // 序号 and 计量单位 are centered. Other names fall back to code 2, or to 0 when
                        // listed in longColumeCn.
                        if ("序号" == (output1) || "计量单位" == (output1)) //序号居中
                        {
                            ilongcontent = 1;
                        }
                        else
                        {
                            ilongcontent = 2; //默认居左
                                              //汇总表长文字两端对齐
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == output1)  //确定是否是长列
                                {
                                    ilongcontent = 0;
                                    break;
                                }
                            }
                        }



                        CreateNewCell(output, fontCell, icontentleft, 0, true, ilongcontent, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建表格数据单元格



                    } //为合同列赋值      

                    // On overflow the row is removed and flushed as in the other sections. Its
                    // Zdje is also subtracted so the retry adds it only once.
                    if (!writer.FitsPage(datatable1, 60))
                    {
                        datatable1.DeleteLastRow();
                        document.Add(datatable1);
                        document.NewPage();//增加一个新的页面
                        datatable1.DeleteAllRows();
                        ipagenewtag++;
                        i--;  //重打印此行数据
                        decimaltotal -= decimalzdjeitem;
                        bnewpage = true;
                     
                    }
                } //表格输出结束
       

                // Totals row: label 4, amount 1 and blank 1. The decimal sum is shown with two
                // decimals, so 1234.5 prints as 1234.50, and a sum within 0.001 of zero prints as
                // spaces.
                CreateNewCell("合计", fontCell, iColWidths.GetLength(0) - 2, 0, true, 1, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计单元格
                if (System.Math.Abs(decimaltotal) > 0.001m) //小数
                {
                    strtemp = decimaltotal.ToString("f2");
                }                    
                else
                { strtemp = "  "; }
                CreateNewCell(strtemp, fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计金额单元格
                CreateNewCell("", fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建空白单元格



                document.Add(datatable1);


                tp.BeginText();
                tp.SetFontAndSize(baseSunFont, 10);
                tp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
          
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// 字符串 转decimal型，当为null或错误数据时，返回0.0m
        /// 用法 ：
        /// 1 保留两位小数 ConvertToDecimal(gqfSrc, 2) 
        /// 2 使用缺省位数 ConvertToDecimal(gqfSrc) 
        /// </summary>
        /// <param name="strSrc">源字符串</param>
        /// <param name="iReserve">保留几位小数位，0表示不取舍，缺省保留两位小数</param>
        /// <returns></returns>
        public static decimal ConvertToDecimal(string strSrc, int iReserve = 2)
        {
            // Parses with decimal.TryParse, which yields 0 for null, empty or unparsable text. It
            // then rounds half away from zero unless iReserve is 0 or the value is zero. For
            // example, "12.345" with 2 gives 12.35, "-2.005" gives -2.01 and "abc" gives 0.
            // iReserve must lie between 0 and 28, or Math.Round throws.
            decimal decimalResult;
            decimalResult = 0.0m;
            decimal.TryParse(strSrc, out decimalResult);
            if (0 != iReserve && decimal.Zero != decimalResult)
                decimalResult = Math.Round(decimalResult, iReserve, MidpointRounding.AwayFromZero);
            return decimalResult;

        }

        /// <summary>
        /// 获取XML节点的属性值
        /// </summary>
        /// <param name="desNode">目标节点</param>
        /// <param name="strAttrName">属性名</param>
        /// <returns>属性值；如果属性不存在则返回null</returns>
        public static string GetNodeAttriValue(XmlNode desNode, string strAttrName)
        {
            // Returns the trimmed value of the first attribute whose local name equals
            // strAttrName, ignoring case under the current culture. A null node or a missing
            // attribute gives null. Unlike the Attributes.GetNamedItem lookups elsewhere, this
            // match ignores case and any namespace prefix.
            if (null == desNode)
            {
                return null;
            }
            string strResult = null;
            foreach (XmlAttribute xmlatt in desNode.Attributes)
            {
                if (xmlatt.LocalName.Equals(strAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    strResult = xmlatt.Value;
                    break;
                }
            }
            // A whitespace-only value trims to an empty string, which ConvertToDecimal then reads
            // as 0.
            if (!string.IsNullOrEmpty(strResult))
            {
                strResult = strResult.Trim();
            }
            return strResult;
        }

        /// <summary>
        /// Writes the rows under xmlndclzg using the widths in icolClzg, one cell per column with
        /// no spans, and sums the Hj amounts. Its header call passes icolumn + 1 and different
        /// layout arguments from the other sections.
        /// </summary>
        bool WriteClzgToPDF(XmlNode xmlndclzg, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)  //自定义PDF渲染子函数
        {
            int icolumn = 0;    //表格列数
            int irow = 0; //表格行数
            string output = "";
            string strcolnamecn = "";  //单元格数据


            iTextSharp.text.Table datatable1;
            iTextSharp.text.pdf.PdfDestination p;
            iTextSharp.text.pdf.PdfContentByte cb;
            bool bnewpage = true;
            int ipagenewtag = 1;
            XmlNode xmlnd;
            XmlNodeList xmlndlist;

            decimal decimaltotal = (decimal)0.0;
            decimal decimaltemp = (decimal)0.0;

            try
            {
                Paragraph paragraph = new Paragraph(tableNameCn[7], font1);//创建段落对象，创建目录需要用到   合同列
                paragraph.Alignment = Element.ALIGN_CENTER;//水平方式 ALIGN_CENTER 居中

                p = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;

                PdfTemplate tp = cb.CreateTemplate(50, 50);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, p, tableNameCn[7]);
                // icolClzg is both the width array and the column count, so colNameCnClzg and
                // colNameEnClzg must have at least that many entries, or indexing throws and the
                // method returns false.
                icolumn = icolClzg.GetLength(0);//属性个数
                irow = xmlndclzg.ChildNodes.Count;

                datatable1 = new iTextSharp.text.Table(icolClzg.GetLength(0));     //建立PDF表格,列数*行数


                datatable1.SetWidths(icolClzg);//固定列宽
                datatable1.Cellspacing = 1;//单元格间距
                datatable1.Cellpadding = 2;  //单元格边距
                datatable1.BorderWidth = 0.5f;//表格边框线宽度
                datatable1.WidthPercentage = 100;//表格宽度

                xmlndlist = xmlndclzg.ChildNodes;
                // An empty section still gets its header before the totals row.
                if (irow == 0)   
                    SetNewPageHeader(ipagenewtag, icolumn + 1, colNameCnClzg, 4, 3, 2, false, 0, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false); //设置报表表头//信息价标题不同
                for (int i = 0; i < irow; i++)
                {

                    if (bnewpage)
                    {
                        SetNewPageHeader(ipagenewtag, icolumn + 1, colNameCnClzg, 4, 3, 2, false, 0, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false); //设置报表表头//信息价标题不同
                        bnewpage = false;                       
                    } //设置报表表头

                    xmlnd = xmlndlist[i];
                    // Hj is rounded to two places and summed before the cells are built, and taken
                    // back out below if the row overflows.
                    decimaltemp = ConvertToDecimal(GetNodeAttriValue(xmlnd, "Hj"), 2);
                    decimaltotal += decimaltemp;
                    for (int j = 0; j < icolumn; j++)
                    {
                        strcolnamecn = colNameCnClzg[j];
                        if (xmlnd.Attributes.GetNamedItem(colNameEnClzg[j]) != null)
                            output = xmlnd.Attributes.GetNamedItem(colNameEnClzg[j]).Value; //单元格是属性值
                        else
                            output = "";

                        // Columns j = 5, 6 and 7 are numeric: reprinted through StrToDouble and
                        // blanked within ±0.0005.
                        if ((j > 4 && j < 8) && output != "")
                        {
                            dtemp = StrToDouble(output);
                            if (System.Math.Abs(dtemp) > 0.0005)
                                output = dtemp.ToString();
                            else
                                output = "";
                        }
                     




                            //汇总表变长文字两端对齐
                            int ilongcontent = 0;
                        // 序号, 材料编码 and 计量单位 are centered in this table.
                        if ("序号" == strcolnamecn || "材料编码" == strcolnamecn || "计量单位" == strcolnamecn) //序号居中
                        {
                            ilongcontent = 1;
                        }

                        else
                        {
                            ilongcontent = 2; //默认居左
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcolnamecn)
                                {
                                    ilongcontent = 0;
                                    break;
                                }
                            }
                        }


                        CreateNewCell(output, fontCell, 0, 0, true, ilongcontent, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建表格数据单元格

                    }
                    // On overflow the row is removed, the earlier rows are flushed, and its Hj is
                    // subtracted so the retried node is counted once.
                    if (!writer.FitsPage(datatable1, 60))
                    {
                        datatable1.DeleteLastRow();
                        document.Add(datatable1);
                        document.NewPage();//增加一个新的页面                                           
                        datatable1.DeleteAllRows();
                        ipagenewtag++;

                        i--;  //重打印此行数据
                        decimaltotal -= decimaltemp;
                        bnewpage = true;
                    }

                }//表格输出结束
                
                // The label gets the column count minus 2; the amount and a blank cell fill the
                // last two columns. The sum prints with two decimals, or as spaces when within
                // 0.001 of zero.
                CreateNewCell("合计", fontCell, icolClzg.GetLength(0) - 2, 0, true, 1, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计单元格
                if (System.Math.Abs(decimaltotal) > 0.001m) //小数
                {
                    strtemp = decimaltotal.ToString("f2");
                }
                else
                { strtemp = "  "; }
                CreateNewCell(strtemp, fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计金额单元格
                CreateNewCell("", fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建空白单元格



                document.Add(datatable1);

                tp.BeginText();
                tp.SetFontAndSize(baseSunFont, 10);
                tp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
              
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Writes the rows under xmlndzygczg with widths from icolZygczg and one cell per column,
        /// and sums their Je amounts. The totals row ends with a "-" cell instead of a blank one.
        /// </summary>
        bool WriteZygczgToPDF(XmlNode xmlndzygczg, iTextSharp.text.Font font1, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)  //自定义PDF渲染子函数
        {
            int icolumn = 0;    //表格列数
            int irow = 0; //表格行数
            string output = "";
            string strcolnamecn = "";  //单元格数据
            iTextSharp.text.Table datatable1;
            iTextSharp.text.pdf.PdfDestination p;
            iTextSharp.text.pdf.PdfContentByte cb;
            bool bnewpage = true;
            int ipagenewtag = 1;
            XmlNode xmlnd;
            XmlNodeList xmlndlist;

            decimal decimaltotal = (decimal)0.0;
            decimal decimaltemp = (decimal)0.0;

            try
            {
                Paragraph paragraph = new Paragraph( tableNameCn[8], font1);//创建段落对象，创建目录需要用到   合同列
                paragraph.Alignment = Element.ALIGN_CENTER;//水平方式 ALIGN_CENTER 居中

                p = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                cb = writer.DirectContent;

                PdfTemplate tp = cb.CreateTemplate(50, 50);

                PdfOutline root = this.cb.RootOutline;
                new iTextSharp.text.pdf.PdfOutline(out1, p, tableNameCn[8]);

                // The column count comes from the width array, so the colNameCnZygczg and
                // colNameEnZygczg arrays are indexed up to that length.
                icolumn = icolZygczg.GetLength(0);//属性个数
                irow = xmlndzygczg.ChildNodes.Count;

                //表格初始化固定列宽
                datatable1 = new iTextSharp.text.Table(icolZygczg.GetLength(0));     //建立PDF表格,列数*行数
                datatable1.SetWidths(icolZygczg);//固定列宽
                datatable1.Cellpadding = 2;//单元格边距
                datatable1.Cellspacing = 1;//单元格间距
                datatable1.BorderWidth = 0.5f;//表格边框线宽度
                datatable1.WidthPercentage = 100;//表格宽度


                xmlndlist = xmlndzygczg.ChildNodes;

                if (irow == 0)   //无数据时仍输出表头
                    SetNewPageHeader(ipagenewtag, icolumn + 1, colNameCnZygczg, 2, 2, 0, false, 0, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false); //设置报表表头

                for (int i = 0; i < irow; i++)
                {
                    if (bnewpage)
                    {
                        SetNewPageHeader(ipagenewtag, icolumn + 1, colNameCnZygczg, 2, 2, 0, false, 0, false, 0, paragraph, subFont, cb, tp, 532, 735, datatable1, false); //设置报表表头
                        bnewpage = false;                      
                    } //设置报表表头

                    xmlnd = xmlndlist[i];

                    // Je is rounded to two places and added before the cells are built; a missing
                    // value adds 0.
                    decimaltemp = ConvertToDecimal(GetNodeAttriValue(xmlnd, "Je"), 2);
                    decimaltotal += decimaltemp;
                    for (int j = 0; j < icolumn; j++)
                    {
                        strcolnamecn = colNameCnZygczg[j];
                        if (xmlnd.Attributes.GetNamedItem(colNameEnZygczg[j]) != null)
                            output = xmlnd.Attributes.GetNamedItem(colNameEnZygczg[j]).Value; //单元格是属性值
                        else
                            output = "";
                        // The fourth cell (j == 3) is numeric and blanked within ±0.0005.
                        if ((j == 3 ) && output != "")
                        {
                            dtemp = StrToDouble(output);
                            if (System.Math.Abs(dtemp) > 0.0005)
                                output = dtemp.ToString();
                            else
                                output = "";

                        }
           

                    
                            //汇总表变长文字两端对齐
                            int ilongcontent = 0;
                        // Only 序号 is centered here.
                        if ("序号" == strcolnamecn) //序号居中
                        {
                            ilongcontent = 1;
                        }

                        else
                        {
                            ilongcontent = 2; //默认居左
                            for (int k = 0; k < longColumeCn.GetLength(0); k++)
                            {
                                if (longColumeCn[k] == strcolnamecn)
                                {
                                    ilongcontent = 0;
                                    break;
                                }
                            }
                        }


                        CreateNewCell(output, fontCell, 0, 0, true, ilongcontent, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建表格数据单元格

                    }
                    // Same overflow handling. The row's Je is subtracted so the retry on the next
                    // page adds it once.
                    if (!writer.FitsPage(datatable1, 60))
                    {
                        datatable1.DeleteLastRow();
                        document.Add(datatable1);
                        document.NewPage();//增加一个新的页面                                           
                        datatable1.DeleteAllRows();
                        ipagenewtag++;

                        i--;  //重打印此行数据
                        decimaltotal -= decimaltemp;
                        bnewpage = true;
                    }
                }//表格输出结束
                
                // The label spans the column count minus 2, followed by the amount and a "-" cell.
                CreateNewCell("合计", fontCell, icolZygczg.GetLength(0) - 2, 0, true, 1, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计单元格
                if (System.Math.Abs(decimaltotal) > 0.001m) //小数
                {
                    strtemp = decimaltotal.ToString("f2");
                }
                else
                { strtemp = "  "; }
                CreateNewCell(strtemp, fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建合计金额单元格
                CreateNewCell("-", fontCell, 0, 0, true, 2, iTextSharp.text.Rectangle.ALIGN_MIDDLE, -1, -1, datatable1);//创建末列单元格

                document.Add(datatable1);


                // Writes this section's page count into its template and advances ipagecount for
                // the next section.
                tp.BeginText();
                tp.SetFontAndSize(baseSunFont, 10);
                tp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                tp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }

            catch (Exception ex)
            {
                // Any exception leaves ipagecount unchanged and returns false, without adding the
                // rows still held in the table.
                return false;
            }

        }

        #endregion
    }
}
