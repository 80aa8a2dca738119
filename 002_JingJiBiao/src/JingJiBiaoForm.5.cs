/*
 * Renders two report tables from XML into the shared iTextSharp document: a fee summary titled by
 * tableNameCn[0] and a second table titled by tableNameCn[1]. Each table method adds a centred
 * title, a bookmark under out1, a header band with project, section and page number, then one row
 * per XML child node. Pages break whenever writer.FitsPage reports that the table no longer fits
 * with 60 points of room. When a fee-summary row names one of three fee categories,
 * WriteFywjXxToPDF appends that category's detail rows from dicfywj into the same table. A 50x50
 * template placed with each header band receives the "共N页" total only after the last row is
 * written, counted from ipagecount (the page where the previous table ended), which each method
 * then moves forward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

//iTextSharp 
using iTextSharp.text; 
using iTextSharp.text.pdf;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm: Form
    {
        /// <summary>
        /// Writes the fee summary and returns true once all rows and the page total are written, or
        /// false after showing the exception message. Each child of xmlndfywj becomes one row, and
        /// the second data column spans two columns to complete the five-column grid.
        /// </summary>
        bool WriteFywjToPDF(XmlNode xmlndfywj,iTextSharp.text.Font font1,iTextSharp.text.Font subFont,iTextSharp.text.Font fontCell)
        {
            msgfm.SetMessage(tableNameCn[0]);

            // Relative column widths. The header band (spans 2+2+1) and the data rows (icolNum-1 =
            // 4 values, the second spanning two) both fill these five columns.
            int [] icol={150,500,300,300,350};
            int icolNum=0;
            int irowNum=0;
            XmlNode xmlnd;
            XmlNodeList xmlndls;
            string xmlvl="";
            string colNameCn="";
            double dtemp=0;

            Paragraph cellParagraph;
            Cell cell;
            Table t;
            bool blinit=true;
            // Page number within this table, printed as "第N页". It starts at 1 for every table,
            // whatever the document's absolute page number is.
            int pagectr=1;

            PdfDestination pdfdest;
            PdfContentByte pcb;
            PdfTemplate pcelltemp;

            try{
                cellParagraph=new Paragraph(tableNameCn[0],font1);
                cellParagraph.Alignment=Element.ALIGN_CENTER;
                pdfdest=new PdfDestination(PdfDestination.FIT);
                pcb=writer.DirectContent;
                // One template is shared by every page of this table, so the total written into it
                // at the end appears on all of them. It stays empty until then.
                pcelltemp=pcb.CreateTemplate(50,50);
                //添加书签
                PdfOutline root=cb.RootOutline;
                // Adds a bookmark titled with the table name under the outline out1, with a
                // fit-page destination.
                PdfOutline m_oinline=new PdfOutline(out1,pdfdest,tableNameCn[0]);
                icolNum=icol.GetLength(0);
                irowNum=xmlndfywj.ChildNodes.Count;
                t=new Table(icol.GetLength(0));
                t.SetWidths(icol);
                t.Cellpadding=2;
                t.Cellspacing=2;
                t.BorderWidth=0.5f;
                t.WidthPercentage=100;

                xmlndls=xmlndfywj.ChildNodes;
                //addItem
                for(int i=0;i<irowNum;i++){
                    // blinit is true for the first row and again after every page break, so the
                    // title and header band repeat at the top of each page.
                    if(blinit){
                        document.Add(cellParagraph);
                        //write工程名称... 标段...页数...
                        t.BorderWidth=0f;
                        // The header band holds the project name (two columns), the section (two
                        // columns) and the page label (one column), which fill exactly five
                        // columns.
                        cell=new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                        cell.UseAscender=true;
                        cell.HorizontalAlignment=Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth=0f;
                        cell.Colspan=2;//占用单元格数
                        t.AddCell(cell);
                        cell=new Cell(new Paragraph("标段："+strBdno,subFont));
                     cell.UseAscender=true;
                     cell.HorizontalAlignment=Element.ALIGN_LEFT;
                    cell.VerticalAlignment = Element.ALIGN_TOP;
                    cell.BorderWidth=0f;
                    cell.Colspan=2;
                    t.AddCell(cell);
                    cell=new Cell(new Paragraph("第"+pagectr.ToString()+"页      ",subFont));
                    // Places the total-pages template at a fixed position beside the page label on
                    // the current page. Its text is filled in after the loop.
                    pcb.AddTemplate(pcelltemp,532,733);
                    cell.UseAscender=true;
                    cell.HorizontalAlignment=Element.ALIGN_RIGHT;
                    cell.VerticalAlignment = Element.ALIGN_TOP;
                    cell.BorderWidth=0f;
                    t.AddCell(cell);
                    // Column captions: icolNum-1 of them, with the caption at index 1 spanning two
                    // columns so that the row again spans five.
                    for(int j=0;j<icolNum-1;j++){
                        cell=new Cell(new Paragraph(colNameCnFywj[j],subFont));
                        cell.UseAscender=true;
                        cell.HorizontalAlignment=Element.ALIGN_CENTER;
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        if(j==1){
                            cell.Colspan=2;
                        }
                     t.AddCell(cell);
                    }
                    blinit=false;

                    }
                    xmlnd=xmlndls[i];
                    for(int j=0;j<icolNum-1;j++){
                        colNameCn=colNameCnFywj[j];
                        // A single space rather than empty text is written when the attribute is
                        // missing.
                        xmlvl=" ";
                        if(xmlnd.Attributes.GetNamedItem(colNameEnFywj[j])!=null){
                            xmlvl=xmlnd.Attributes.GetNamedItem(colNameEnFywj[j]).Value;
                            xmlvl=xmlvl.Trim();
                            // Data columns 2 and 3 are numeric. Any value whose magnitude does not
                            // exceed 0.0005 is blanked, so a value parsing to 0.0004 prints as a
                            // space, while one parsing to 12.5 prints as dtemp.ToString().
                            if(j==2 || j==3){
                                dtemp=StrToDouble(xmlvl);
                                if(Math.Abs(dtemp)>0.0005){
                                    xmlvl=dtemp.ToString();
                                }else{
                                    xmlvl=" ";
                                }
                            }
                        }
                        cell=new Cell(new Paragraph(xmlvl,fontCell));
                        // The column captioned 序号 is centred, columns listed in longColumeCn are
                        // left-aligned, and all others are right-aligned.
                        if("序号"==colNameCn){
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        }else{
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            for(int k=0;k<longColumeCn.GetLength(0);k++){
                                if(longColumeCn[k]==colNameCn){
                                    cell.UseAscender=true;
                                    cell.HorizontalAlignment=Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    break;
                                }
                            }
                        }
                        if(j==1){
                            cell.Colspan=2;
                        }
                        t.AddCell(cell);
                    }
                    // For the three named fee categories, the category's detail rows are inserted
                    // directly after its summary row, in the same table.
                    if(xmlnd.Attributes.GetNamedItem("Mc")!=null){
                        strtemp=xmlnd.Attributes.GetNamedItem("Mc").Value;
                        strtemp=strtemp.Trim();
                        if(strtemp=="分部分项工程量清单费用" || strtemp=="措施项目清单费用" ||strtemp=="其他项目费用"){
                            // WriteFywjXxToPDF may break pages itself, but it only changes its own
                            // copy of the page counter. The pages it added are therefore measured
                            // here from writer.PageNumber and added to pagectr.
                            int pgBefore=writer.PageNumber;
                            if(!WriteFywjXxToPDF(xmlnd,font1,subFont,fontCell,t,icolNum,cellParagraph,pcb,pcelltemp,pagectr)){
                                return false;
                            }
                            pagectr+=writer.PageNumber-pgBefore;
                        }
                    }
                    // When the rows no longer fit with 60 points to spare, the last row is removed
                    // and the rest is flushed onto the current page. The table is then emptied,
                    // and i is decremented so the same XML node is written again on the new page,
                    // after a fresh header.
                    if(!writer.FitsPage(t,60)){
                        t.DeleteLastRow();
                        document.Add(t);
                        document.NewPage();
                        t.DeleteAllRows();
                        pagectr++;
                        i--;
                        blinit=true;
                    }
                    }
                // Flushes the rows left after the last page break.
                document.Add(t);
                pcelltemp.BeginText();
                pcelltemp.SetFontAndSize(bfSun,10);
                // The page count for this table is the current page number minus ipagecount. For
                // example, if the previous table ended on page 4 and this one ends on page 7, it
                // prints "共3页". Storing PageNumber afterwards gives the next table its starting
                // point.
                pcelltemp.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                pcelltemp.EndText();
                ipagecount=writer.PageNumber;
                return true;
            }catch(Exception exp){
                MessageBox.Show(exp.Message);
                return false;
            }
        }
        /// <summary>
        /// 写入费用模式XX签到到PDF中
        /// </summary>
        /// <param name="xmlndmx"></param>
        /// <param name="font1"></param>
        /// <param name="subFont"></param>
        /// <param name="fontCell"></param>
        /// <param name="insertTable"></param>
        /// <param name="icolNum"></param>
        /// <returns></returns>
        bool WriteFywjXxToPDF(XmlNode xmlndmx,iTextSharp.text.Font font1,iTextSharp.text.Font subFont,iTextSharp.text.Font fontCell,iTextSharp.text.Table insertTable,int icolNum,Paragraph pSubTitle,PdfContentByte subCb,PdfTemplate pcelltemp,int ipage)
        {
            // Appends one fee category's detail rows to insertTable, continuing the caller's page
            // layout. Any exception makes it return false without a message.
            Cell xmlcell;
            string xmlvl="";
            try{
                if(xmlndmx.Attributes.GetNamedItem("Mc")!=null){
                    // Prefix for the detail serial numbers: the row's Xh value plus a dot, or "1."
                    // when Xh is absent. For example, Xh "2" with detail index 3 prints "2.3".
                    string strxh="1.";
                    if(xmlndmx.Attributes.GetNamedItem("Xh")!=null){
                        strxh=xmlndmx.Attributes.GetNamedItem("Xh").Value;
                        strxh=strxh.Trim()+".";
                    }
                    strtemp=xmlndmx.Attributes.GetNamedItem("Mc").Value;
                    strtemp=strtemp.Trim();
                    // Starts false because the caller has already written the header on the
                    // current page. It becomes true only after a page break here.
                    bool blinit=false;
                    string strkey="";

                    // Detail keys run "1.1", "1.2", … for the first category, "2.n" for the second
                    // and "3.n" for the third. i runs from 1 up to dicfywj.Count - 1 and stops
                    // early at the first missing key.
                    for(int i=1;i<dicfywj.Count;i++){
                        if(blinit){
                            document.Add(pSubTitle);
                            insertTable.BorderWidth=0f;
                            xmlcell=new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                            xmlcell.UseAscender=true;
                            xmlcell.HorizontalAlignment=Element.ALIGN_LEFT;
                            xmlcell.VerticalAlignment = Element.ALIGN_TOP;
                            xmlcell.BorderWidth=0f;
                            xmlcell.Colspan=2;//占用单元格数
                            insertTable.AddCell(xmlcell);
                            xmlcell=new Cell(new Paragraph("标段："+strBdno,subFont));
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_LEFT;
                        xmlcell.VerticalAlignment = Element.ALIGN_TOP;
                        xmlcell.BorderWidth=0f;
                        xmlcell.Colspan=2;
                        insertTable.AddCell(xmlcell);

                        // ipage is the caller's page counter passed by value, so increments made
                        // here only affect the labels this method prints.
                        xmlcell=new Cell(new Paragraph("第"+ipage.ToString()+"页      ",subFont));
                        subCb.AddTemplate(pcelltemp,532,733);
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_RIGHT;
                        xmlcell.VerticalAlignment = Element.ALIGN_TOP;
                        xmlcell.BorderWidth=0f;
                        insertTable.AddCell(xmlcell);
                        for(int j=0;j<icolNum-1;j++){
                            xmlcell=new Cell(new Paragraph(colNameCnFywj[j],subFont));
                            xmlcell.UseAscender=true;
                            xmlcell.HorizontalAlignment=Element.ALIGN_CENTER;
                            xmlcell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            if(j==1){
                                xmlcell.Colspan=2;
                            }
                         insertTable.AddCell(xmlcell);
                        }

                        blinit=false;
                        }
                        // strkey stays empty for any other category name, which ends the loop at
                        // the first ContainsKey check unless dicfywj holds an empty key.
                        if(strtemp=="分部分项工程量清单费用"){
                            strkey="1."+i.ToString();
                        }else if(strtemp=="措施项目清单费用"){
                            strkey="2."+i.ToString();
                        }else if(strtemp=="其他项目费用"){
                            strkey="3."+i.ToString();
                        }
                        if(!dicfywj.ContainsKey(strkey)){
                            break;
                        }
                        // Each detail row holds the serial, the name spanning two columns, then
                        // the strje and strzgj values: five columns in all, matching the caller's
                        // table.
                        xmlcell=new Cell(new Paragraph(strxh+i.ToString(),fontCell));
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_CENTER;
                        xmlcell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        insertTable.AddCell(xmlcell);
                        xmlvl=dicfywj[strkey].strmc;
                        xmlcell=new Cell(new Paragraph(xmlvl,fontCell));
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_LEFT;
                        xmlcell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        xmlcell.Colspan=2;
                        insertTable.AddCell(xmlcell);
                        xmlvl=dicfywj[strkey].strje;
                        xmlcell=new Cell(new Paragraph(xmlvl,fontCell));
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_RIGHT;
                        xmlcell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        insertTable.AddCell(xmlcell);
                        xmlvl=dicfywj[strkey].strzgj;
                        xmlcell=new Cell(new Paragraph(xmlvl,fontCell));
                        xmlcell.UseAscender=true;
                        xmlcell.HorizontalAlignment=Element.ALIGN_RIGHT;
                        xmlcell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        insertTable.AddCell(xmlcell);
                        // Same page-break handling as the caller: flush all but the overflowing
                        // row, start a new page, and repeat index i under a fresh header.
                        if(!writer.FitsPage(insertTable,60)){
                            insertTable.DeleteLastRow();
                            document.Add(insertTable);
                            document.NewPage();
                            insertTable.DeleteAllRows();
                            ipage++;
                            i--;
                            blinit=true;
                        }
                        }
                    }
                        return true;
                    }catch(Exception){
                        return false;
                    }
        }
        /// <summary>
        /// Writes the second table with column widths from icolGfSj, following the same title,
        /// bookmark, header-band, page-break and page-total steps as WriteFywjToPDF. Unlike it,
        /// failures return false without a message, and each caption and value occupies one column.
        /// </summary>
        bool WriteGfsjToPDF(XmlNode xmlndgfsj,iTextSharp.text.Font font1,iTextSharp.text.Font subFont,iTextSharp.text.Font fontCell)
        {
            msgfm.SetMessage(tableNameCn[1]);
            string xmlvl="";
            string colNameCn="";
            bool blinit=true;
            int pagectr=1;
            double dtemp=0;
            Table t;
            PdfDestination pdfdest;
            PdfContentByte pcb;
            int icolNum=0;
            int irowNum=0;
            XmlNode xmlnd;
            XmlNodeList xmlndls;
            Paragraph cellParagraph;
            PdfTemplate pcelltemp;
            Cell cell;
            try{
                cellParagraph=new Paragraph(tableNameCn[1],font1);
                cellParagraph.Alignment=Element.ALIGN_CENTER;
                pdfdest=new PdfDestination(PdfDestination.FIT);
                pcb=writer.DirectContent;
                pcelltemp=pcb.CreateTemplate(50,50);
                //添加书签
                PdfOutline root=cb.RootOutline;
                PdfOutline m_oinline=new PdfOutline(out1,pdfdest,tableNameCn[1]);
                icolNum=icolGfSj.GetLength(0);
                irowNum=xmlndgfsj.ChildNodes.Count;
                t=new Table(icolGfSj.GetLength(0));
                t.SetWidths(icolGfSj);
                t.Cellpadding=2;
                t.Cellspacing=2;
                t.BorderWidth=0.5f;
                t.WidthPercentage=100;
                xmlndls=xmlndgfsj.ChildNodes;
                //addItem
                for(int i=0;i<irowNum;i++){
                    if(blinit){
                        document.Add(cellParagraph);
                        //write工程名称... 标段...页数...
                        t.BorderWidth=0f;
                        cell=new Cell(new Paragraph("工程名称："+strXmmc+"-"+strDwbh+strDwmc,subFont));
                        cell.UseAscender=true;
                        cell.HorizontalAlignment=Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth=0f;
                        cell.Colspan=2;//占用单元格数
                        t.AddCell(cell);
                        cell=new Cell(new Paragraph("标段："+strBdno,subFont));
                        cell.UseAscender=true;
                        cell.HorizontalAlignment=Element.ALIGN_LEFT;
                        cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth=0f;
                        cell.Colspan=2;
                        t.AddCell(cell);
                        cell=new Cell(new Paragraph("第"+pagectr.ToString()+"页      ",subFont));
                        // The template sits one point higher here (734) than in the fee tables
                        // (733).
                        pcb.AddTemplate(pcelltemp,532,734);
                        cell.UseAscender=true;
                        cell.HorizontalAlignment=Element.ALIGN_RIGHT;
                        cell.VerticalAlignment = Element.ALIGN_TOP;
                        cell.BorderWidth=0f;
                        t.AddCell(cell);
                        // All icolNum captions are written, one column each.
                        for(int j=0;j<icolNum;j++){
                            cell=new Cell(new Paragraph(colNameCnGfsj[j],subFont));
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                        }
                        blinit=false;

                        }
                        xmlnd=xmlndls[i];
                        for(int j=0;j<icolNum;j++){
                        colNameCn=colNameCnGfsj[j];
                        // A row whose Mc is exactly 合计 is a total row. One centred 合计 cell spans
                        // all but the last column, then j jumps to the last column so only that
                        // column's value is added, which completes the row and ends the loop.
                        if(xmlnd.Attributes.GetNamedItem("Mc")!=null){
                            if(xmlnd.Attributes.GetNamedItem("Mc").Value=="合计"){
                                xmlvl="合计";
                                cell=new Cell(new Paragraph(xmlvl,fontCell));
                            cell.Colspan=icolNum-1;
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            t.AddCell(cell);
                            colNameCn=colNameCnGfsj[icolNum-1];
                            j=icolNum-1;
                            }
                        }
                        // A missing attribute gives empty text here, not the single space used in
                        // the fee table.
                        xmlvl="";
                        if(xmlnd.Attributes.GetNamedItem(colNameEnGfsj[j])!=null){
                            xmlvl=xmlnd.Attributes.GetNamedItem(colNameEnGfsj[j]).Value;
                            xmlvl=xmlvl.Trim();
                        }else{
                            xmlvl="";
                        }
                        // Columns 3 and 4 are numeric and follow the same 0.0005 blanking rule,
                        // but a literal 合计 value is kept as text.
                        if(j==3 || j==4){
                            if(xmlvl!="合计"){
                                dtemp=StrToDouble(xmlvl);
                                if(Math.Abs(dtemp)>0.0005){
                                    xmlvl=dtemp.ToString();
                                }else{
                                    xmlvl=" ";
                                }
                            }
                        }
                        cell=new Cell(new Paragraph(xmlvl,fontCell));
                        if("序号"==colNameCn){
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_CENTER;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        }else{
                            cell.UseAscender=true;
                            cell.HorizontalAlignment=Element.ALIGN_RIGHT;
                            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            for(int k=0;k<longColumeCn.GetLength(0);k++){
                                if(longColumeCn[k]==colNameCn){
                                    cell.UseAscender=true;
                                    cell.HorizontalAlignment=Element.ALIGN_LEFT;
                                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                                    break;
                                }
                            }
                        }
                    t.AddCell(cell);
                    }
                    // Same break rule as the fee table: flush all but the overflowing row, start a
                    // new page, and redo node i under a fresh header.
                    if(!writer.FitsPage(t,60)){
                        t.DeleteLastRow();
                        document.Add(t);
                        document.NewPage();
                        t.DeleteAllRows();
                        pagectr++;
                        i--;
                        blinit=true;
                    }
                    }
                    // Flushes the remaining rows, then writes this table's page total into its
                    // template and advances ipagecount for the next table.
                    document.Add(t);
                    pcelltemp.BeginText();
                    pcelltemp.SetFontAndSize(bfSun,10);
                    pcelltemp.ShowText("共"+(writer.PageNumber-ipagecount).ToString()+"页");
                    pcelltemp.EndText();
                    ipagecount=writer.PageNumber;
                    return true;
            }catch(Exception){
                return false;
            }

        }
    }
}
