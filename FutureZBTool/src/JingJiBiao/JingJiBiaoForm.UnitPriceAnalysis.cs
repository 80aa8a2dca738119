/*
 * Builds the unit-price analysis pages of a PDF from an XML bill. WriteQdmxToPdf walks the bill's
 * items and gives each item that qualifies a rotated A4 page. WriteQdmxFxToPdf fills that page
 * with a 14-column iTextSharp Table: a work block from the Qdxdezj child and a resource block from
 * the Qdxrcjhl child. Whenever writer.FitsPage reports overflow, the rows so far go to the
 * document and headers are rebuilt. Material cells are also kept in a dictionary, so on a split
 * their rows can be deleted and added back under one merged label cell. The methods share the
 * fields document, writer, cb, iqdmx, icsmx, ipagecount, dtemp, strcell, strtemp and strcolQdmx.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using ZTBCommonLib;
namespace JingJiBiao
{
    /// <summary>
    /// 经济标PDF生成主界面实现类
    /// </summary>
    partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one unit-price analysis section for every bill item that has a Qdxdezj child with
        /// content. The items come from both QdBt groups and direct Qdmx nodes. The total page
        /// count goes into the shared template at the end.
        /// </summary>
        private bool WriteQdmxToPdf(System.Xml.XmlNode xmlndqd)
        {
            //读取人材机
            if (!ReadFromRcj(xmlndqd))
            {
                // A failure in ReadFromRcj stops the whole section before this method adds any
                // page, so nothing is written for this bill.
                System.Windows.Forms.MessageBox.Show("读取人材机汇总表信息失败");
                return false;
            }
            System.Xml.XmlNode xmlnd, xmlnd1;
            System.Xml.XmlNodeList xmlnl, xmlnl1;
            //定义页码，是为了传递参数专用，不需要计算生成记录结果
            iTextSharp.text.pdf.PdfTemplate pTemp = cb.CreateTemplate(50, 50);
            //设置一个变量，
            bool bSec = true;

            //处理清单工程量明细
            iqdmx = 1;
            // Items are taken in document order: a QdBt node contributes each of its children, a
            // Qdmx node is handled itself, and children with any other name are passed over.
            try
            {
                //判断xmlndqd是否包含子节点
                if (xmlndqd.HasChildNodes)
                {
                    xmlnl = xmlndqd.ChildNodes;
                    for (int i = 0; i < xmlnl.Count; i++)
                    {
                        xmlnd = xmlnl[i];
                        // The name test ignores case under the current culture, so spellings such
                        // as QDBT or qdbt match as well.
                        if (xmlnd.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xmlnd.HasChildNodes)
                            {
                                xmlnl1 = xmlnd.ChildNodes;
                                for (int j = 0; j < xmlnl1.Count; j++)
                                {
                                    xmlnd1 = xmlnl1[j];
                                    //清单汇总表中扣减措施的合价为“0”时不单独生成清单项
                                    if (xmlnd1.HasChildNodes)
                                    {
                                        // bSum ends up as the HasChildNodes value of the last
                                        // Qdxdezj child found, so an item with no Qdxdezj child,
                                        // or an empty one, gets no page at all.
                                        bool bSum = false;
                                        foreach (XmlNode xn in xmlnd1.ChildNodes)
                                        {
                                            if (xn.LocalName.Equals("Qdxdezj", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                bSum = xn.HasChildNodes;
                                            }
                                        }

                                        // Each written item starts on a new rotated A4 page. bSec
                                        // stays true only until the first item succeeds, so the
                                        // bookmark is made only once.
                                        if (bSum)
                                        {
                                            // In iText a new page size takes effect on the next
                                            // page, which is why SetPageSize comes before NewPage
                                            // and not after it.
                                            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                                            document.NewPage();
                                            // bSec goes in as bfirst, so only the first written
                                            // item adds the bookmark; false for bend asks for
                                            // table output rather than the page count.
                                            if (!WriteQdmxFxToPdf(pTemp, xmlnd1, bSec, false))
                                            {
                                                return false;
                                            }
                                            else
                                            {
                                                if (bSec)
                                                { bSec = false; }
                                                // iqdmx is the page index handed to each page
                                                // header; WriteQdmxFxToPdf also raises it on every
                                                // page break inside an item.
                                                iqdmx++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (xmlnd.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase) && xmlnd.HasChildNodes)
                        {
                            //分部明细
                            bool bSum = false;
                            // A direct Qdmx node follows the same rule as a QdBt child: it is
                            // written only when its last Qdxdezj child has children.
                            foreach (XmlNode xn in xmlnd.ChildNodes)
                            {
                                if (xn.LocalName.Equals("Qdxdezj", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    bSum = xn.HasChildNodes;
                                }
                            }

                            if (bSum)
                            {
                                document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                                document.NewPage();
                                // A false result here ends the whole section at once; later items
                                // are not tried.
                                if (!WriteQdmxFxToPdf(pTemp, xmlnd, bSec, false))
                                {
                                    return false;
                                }
                                else
                                {
                                    if (bSec)
                                    { bSec = false; }
                                    iqdmx++;
                                }
                            }
                        }
                    }
                }

                //输出总页数
                if (!WriteQdmxFxToPdf(pTemp, null, bSec, true))
                {
                    return false;
                }
                // The closing call passes a null node; with bend set, that branch only fills pTemp
                // and never reads the node, even when no item was written.
                return true;
            }
            catch (Exception err)
            {
                // Any exception ends the section and the method returns false, without a message.
                return false;
            }
        }
        /// <summary>
        /// 把清单明细中分项的工程量描述分析的结果放到PDF中
        /// </summary>         
        private bool WriteQdmxFxToPdf(iTextSharp.text.pdf.PdfTemplate pTemp, System.Xml.XmlNode xmlndqdmx, bool bfirst, bool bend)
        {
            // Changes the first shared column title, so later headers read this label.
            strcolQdmx[0] = "项目编码";
            // The two names pick the branch taken for each child of the item: index 0 leads to the
            // work block, index 1 to the resource block.
            string[] strcolXdybmx = new string[] { "Qdxdezj", "Qdxrcjhl" };
            string strTitle = "分部分项工程量清单综合单价分析表";
            // strcolRcjhl and strcolSz, six entries each, are handed to WriteOtherRows for every
            // resource row of this call; strcolRcjhl goes by ref, so that call may change it.
            string[] strcolRcjhl = new string[] { "RcjId", 
                "Rcjhl", 
                "Rcjhj",  
                "Zgjbz", 
                "Zcbz", 
                "Zyclbz" };
            //定义数组来存储数值数据
            string[] strcolSz = { "", 
                "", 
                "", 
                "", 
                "", 
                "" };

            //设置字体
            string fFilePath = System.IO.Directory.GetParent(
                BelleTix.FuncLib.SystemFolder()).ToString();
            //最终正式使用绝对路径
            BaseFont bfSTXihei = BaseFont.CreateFont(fFilePath + "\\Fonts\\SimHei.TTF",
                BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            // The ",0" suffix selects the first font in the SIMSUN.TTC collection. Identity-H
            // encoding lets Chinese text be written directly, and NOT_EMBEDDED leaves the glyphs
            // out of the file, so viewers must supply the fonts.
            BaseFont bfSTKaiti = BaseFont.CreateFont(fFilePath + "\\fonts\\SIMSUN.TTC,0",
                BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);

            //中文样式
            iTextSharp.text.Font subJFont = new iTextSharp.text.Font(bfSTKaiti, 20);
            // fontKT10 and subLFont are both 10-point fonts built from the same base font, so body
            // cells look the same whichever of the two a call uses.
            iTextSharp.text.Font fontKT10 = new iTextSharp.text.Font(bfSTKaiti, 10);
            iTextSharp.text.Font subLFont = new iTextSharp.text.Font(bfSTKaiti, 10);

            iTextSharp.text.Table insertTable;
            iTextSharp.text.pdf.PdfDestination dest;
            iTextSharp.text.pdf.PdfContentByte subCb;
            // bnewpage starts true so that the first work row of the item is preceded by the page
            // header, the project info and the three header rows.
            bool bnewpage = true;
            string strcell = "";
            string strsl = "";
            XmlNode xmlnd;
            XmlNodeList xmlnl1;
            XmlNode xmlnd1;
            XmlNodeList xmlnl2;
            //临时存储几个小计，跨页续，项目小计有用
            double dclxj = 0, dwjjcl = 0, dmatxj = 0, dzxj = 0;
            // dclxj and dwjjcl are set from the item totals in the work block, while dmatxj and
            // dzxj are summed by WriteOtherRows. All four feed the material subtotal rows, so
            // dclxj and dwjjcl stay 0 unless the Qdxdezj child comes before Qdxrcjhl.
            int iEnd = 0;
            // WriteOtherRows sets iFirst to show which running total last took dtemp (1 for
            // dmatxj, 2 for dzxj), so a page break can take that amount back off the right one.
            int iFirst = 0;
            try
            {
                // With bend false the item's table is built; with bend true only the page count is
                // written, and xmlndqdmx may then be null.
                if (!bend)
                {
                    //插入表格
                    insertTable = new iTextSharp.text.Table(14);
                    // The column widths come from icolQdmx, and every row written below has
                    // colspans that add up to these 14 columns.
                    insertTable.Cellpadding = 2;
                    insertTable.Cellspacing = 2;
                    //这个是表格外框线大小
                    insertTable.BorderWidth = 0.5F;
                    insertTable.SetWidths(icolQdmx);
                    insertTable.WidthPercentage = 100;
                    // Alignment 1 centres the title paragraph.
                    iTextSharp.text.Paragraph pSubTitle = new iTextSharp.text.Paragraph(strTitle, subJFont);
                    pSubTitle.Alignment = 1;
                    //工程量清单表格主体部分
                    //插入直接线到页头
                    subCb = writer.DirectContent;
                    //插入书签
                    if (bfirst)
                    {
                        // The bookmark is attached under the outline out1 with the table title as
                        // its text; the FIT destination shows the whole page in the viewer's
                        // window.
                        dest = new iTextSharp.text.pdf.PdfDestination(PdfDestination.FIT);
                        iTextSharp.text.pdf.PdfOutline root = cb.RootOutline;
                        iTextSharp.text.pdf.PdfOutline out2 = new iTextSharp.text.pdf.PdfOutline(out1, dest, strTitle);
                    }
                    //遍历清单明细项生成工作表
                    int iColMax = icolQdmx.GetLength(0);
                    int iMax = xmlndqdmx.ChildNodes.Count;
                    xmlnl1 = xmlndqdmx.ChildNodes;
                    // Every child of the item is looked at, but only the two names in strcolXdybmx
                    // produce output; other children add nothing to the table.
                    iEnd = xmlnl1.Count;
                    //生成材料明细表格图表
                    System.Collections.Generic.Dictionary<int, Cell> dicMatCells = new Dictionary<int, Cell>();
                    // dicMatCells lives for this one item. It records the cells added through the
                    // dictionary overload of CreateNewCell, so that a page split can delete their
                    // rows and add them back.
                    for (int i = 0; i < iEnd; i++)
                    {
                        xmlnd = xmlnl1[i];
                        //判断清单项明细是否包含子节点
                        if (xmlnd.HasChildNodes)
                        {
                            //这个部分内容是工程量明细表的显示内容
                            //分部分项汇总项

                            if (xmlnd.LocalName == strcolXdybmx[0])
                            {
                                //循环读取节点的属性值，存储到详单数组中
                                //三行汇总话设除外项合价
                                string[] strcolQdmxHj = { "Rgf", 
                                    "Clf", 
                                    "Jxf", 
                                    "Glf", 
                                    "Lr",
                                    "Zgr",
                                    "Zcf",
                                    "Zhdj"}; ;
                                // Copies the item's totals into strcolQdmxHj by name, with "" for
                                // any missing attribute, and returns its quantity Sl, or "0".
                                strsl = BillDetail(xmlndqdmx, strsl, ref strcolQdmxHj);

                                //声明一个数组存储综合单价中的特定汇总结果，用于材料单价比较明细赋值
                                double[] ddj = new double[6];
                                // Each child of the Qdxdezj node becomes one 14-cell work row. The
                                // same ddj array is overwritten by every row, so it carries only
                                // the values of the row being written.
                                xmlnl2 = xmlnd.ChildNodes;
                                int iColIndx;
                                for (int j = 0; j < xmlnl2.Count; j++)
                                {
                                    //创建PDF中人工及机械明细和材料及主材明细多页合并在一起时PDF表格出问题，
                                    //解决方法是把PDF表格创建放到此for循环中，缺点是没有数值数据，已解决此问题（见下）
                                    if (bnewpage)
                                    {
                                        // AddNewPage clears bnewpage, so headers go in once for
                                        // the first row and again only after DisposePageBreak sets
                                        // the flag back to true.
                                        AddNewPage("工程名称：" + strPDFGCmc + "-" + strDwmc, pSubTitle, insertTable, subLFont, subCb, pTemp,
                                            xmlndqdmx, "Qdbm", iqdmx, ref bnewpage);
                                    }

                                    xmlnd1 = xmlnl2[j];
                                    // Each row's Sl is divided by strsl, the item quantity read by
                                    // BillDetail, to give the per-unit quantity shown in that row.
                                    AddOtherRows(xmlnd1, strsl, ddj, fontKT10, insertTable);
                                    // On overflow, j is stepped back so that the dropped row is
                                    // written again on the new page.
                                    DisposePageBreak(insertTable, true, ref j, ref bnewpage);
                                }

                                //设合计行对应除外 项目名称 
                                strcell = strcolQdmx[20];
                                // The two label cells here span 2 and 7 columns; with the five
                                // subtotal cells that SubTotalAndNoCalMaterial adds, they fill the
                                // 14 columns of the first total row.
                                iColIndx = 2;
                                CreateNewCell(strcell, fontKT10, iColIndx, 0, true, 1, 5, -1, -1, insertTable);

                                strcell = strcolQdmx[21];
                                iColIndx = 7;
                                CreateNewCell(strcell, fontKT10, iColIndx, 0, true, 1, 5, -1, -1, insertTable);

                                //计算三大人工合价小计
                                SubTotalAndNoCalMaterial(strcolQdmxHj, fontKT10, insertTable, ref dclxj, ref dwjjcl);
                                // If the total rows overflow, they are rewritten after fresh
                                // headers; only the NoCalMaterial part is written again there.
                                DisposeBillPageBreak(insertTable, pSubTitle, subLFont, subCb, pTemp, xmlndqdmx, strcolQdmxHj, true);
                            }
                            else if (xmlnd.LocalName == strcolXdybmx[1])
                            {
                                bool bsec = true;//临时用于控制表头只走一次
                                bool bxmxx = false;//分页后下页需输出页头
                                // nw is handed to MaterialDetails as its ref bxmxx flag. It asks
                                // for project info on a fresh page and is cleared inside that call
                                // after use.
                                bool nw = false;
                                //这个部分内容是资源人材机明细
                                xmlnl2 = xmlnd.ChildNodes;
                                //每次重新执行把字典清空
                                dicMatCells.Clear();
                                for (int k = 0; k < xmlnl2.Count; k++)
                                {
                                    // bsec makes the header step run once per page; it is cleared
                                    // right after the header and set again by each page break
                                    // further down.
                                    if (bsec)
                                    {
                                        // The first parameter of MaterialDetails receives bxmxx
                                        // and its ref flag receives nw. On the first pass both are
                                        // false, so only the material header row is added. After a
                                        // break both are true, so the page header and project info
                                        // come first.
                                        MaterialDetails(bxmxx, pSubTitle, insertTable, fontKT10, subCb, pTemp,
                                         xmlndqdmx, dicMatCells, iqdmx, "Qdbm", ref nw);
                                        bsec = false;
                                        bxmxx = false;
                                    }

                                    // The check runs before the next row is written; if the header
                                    // rows just added already overflow, the last row is dropped,
                                    // the page is flushed and the loop restarts with fresh
                                    // headers.
                                    if (!writer.FitsPage(insertTable, 60))
                                    {
                                        insertTable.DeleteLastRow();
                                        // Clearing the dictionary forgets the cells already
                                        // flushed with this page, so the next split only counts
                                        // rows added after the break.
                                        if (dicMatCells != null)
                                        { dicMatCells.Clear(); }
                                        // document.Add writes the rows built so far, and
                                        // DeleteAllRows then empties the same Table object so it
                                        // can be refilled for the next page.
                                        document.Add(insertTable);
                                        document.NewPage();
                                        insertTable.DeleteAllRows();
                                        // dtemp still holds the last value added to the running
                                        // subtotal; it is taken off again so the row written again
                                        // on the next page is not counted twice.
                                        if (iFirst == 1) { dmatxj -= dtemp; }
                                        else if (iFirst == 2) { dzxj -= dtemp; }
                                        // One page has been finished, so the index for the next
                                        // page header goes up by one.
                                        iqdmx++;
                                        // k is stepped back so the same resource node is written
                                        // again on the new page after the header rows are rebuilt.
                                        k--;
                                        // Setting bsec and bxmxx makes the next pass rebuild the
                                        // page header, and nw makes MaterialDetails add the
                                        // project info as well.
                                        bsec = true;
                                        bxmxx = true;
                                        nw = true;
                                        continue;
                                    }
                                    xmlnd1 = xmlnl2[k];
                                    // WriteOtherRows adds this resource node's row and may add to
                                    // dmatxj or dzxj. When it returns false, nothing more is done
                                    // for the node and no page check runs.
                                    if (!WriteOtherRows(xmlnd1, strcolSz, fontKT10, insertTable,
                                        dicMatCells, ref iFirst, ref dmatxj, ref dzxj, ref strcolRcjhl))
                                    { }
                                    else if (!writer.FitsPage(insertTable, 60))
                                    {
                                        if (dicMatCells != null)
                                        {
                                            int iCount = dicMatCells.Count;
                                            // Each material row registers 8 cells in the
                                            // dictionary, so 24 cells mean 3 rows to take back off
                                            // the table before rebuilding them under one merged
                                            // label cell.
                                            int iNum = iCount / 8;//一列模式对应材料在字典中存储数目
                                            if (iNum >= 2)
                                            {
                                                // Deleting iNum rows removes the last iNum material
                                                // rows from the table; the merged label cell is then
                                                // added in their place.
                                                for (int n = 0; n < iNum; n++)
                                                {
                                                    insertTable.DeleteLastRow();//删除多余的行
                                                }
                                                // iBeSec starts at 1 to count the label cell under
                                                // key -1, which this loop never visits; each further
                                                // 材料 cell it meets raises the count.
                                                int iBeSec = 1;
                                                //插入合并材料列
                                                CreateMaterialCell(fontKT10, iNum, insertTable);
                                                // With 24 cells, keys 0–6 are added again, key 7 (a
                                                // 材料 cell) raises iBeSec to 2, and keys 8–14 are
                                                // added again. Key 15 raises it to 3 and ends the
                                                // loop, so the cells after it stay off this page.
                                                // Keys run only to iCount - 2, so the last n finds
                                                // no cell and the null check passes over it.
                                                for (int n = 0; n < iCount; n++)
                                                {
                                                    Cell dCell = null;
                                                    dicMatCells.TryGetValue(n, out dCell);
                                                    if (dCell != null)
                                                    {
                                                        //根据当前页面是第几个列，判断是否是最后一个列，需执行CreateMaterialCell方法
                                                        if (!(dCell.Elements[0] as Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            insertTable.AddCell(dCell);                                                            
                                                        }
                                                        else
                                                        {
                                                            iBeSec++;
                                                        }

                                                        if (iBeSec == iNum)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    
                                                }
                                                
                                            }

                                            // The dictionary is emptied after the rebuild, whether
                                            // or not any rows were rebuilt, so the next page
                                            // starts a fresh count.
                                            dicMatCells.Clear();
                                        }

                                        document.Add(insertTable);
                                        document.NewPage();
                                        insertTable.DeleteAllRows();
                                        if (iFirst == 1) { dmatxj -= dtemp; }
                                        else if (iFirst == 2) { dzxj -= dtemp; }
                                        iqdmx++;
                                        // k-- followed by continue makes the loop's k++ land on
                                        // the same node, so the row just taken off is written
                                        // again on the new page.
                                        k--;
                                        bsec = true;
                                        bxmxx = true;
                                        nw = true;
                                        continue;
                                    }
                                }

                                // After all resource rows, the table may still overflow; the rows
                                // in progress are moved to a new page before the subtotal rows go
                                // in.
                                if (!writer.FitsPage(insertTable, 60))
                                {
                                    if (dicMatCells != null)
                                    {
                                        int iCount = dicMatCells.Count;
                                        // This is the same rebuild as in the row loop, using the
                                        // same count of eight cells per row.
                                        int iNum = iCount / 8;//一列模式对应材料在字典中存储数目
                                        if (iNum >= 2)
                                        {
                                            for (int n = 0; n < iNum; n++)
                                            {
                                                insertTable.DeleteLastRow();//删除多余的行
                                            }
                                            int iBeSec = 1;
                                            //插入合并材料列
                                            CreateMaterialCell(fontKT10, iNum, insertTable);
                                            for (int n = 0; n < iCount; n++)
                                            {
                                                Cell dCell = null;
                                                dicMatCells.TryGetValue(n, out dCell);
                                                if (dCell != null)
                                                {
                                                    //根据当前页面是第几个列，判断是否是最后一个列，需执行CreateMaterialCell方法
                                                    if (!(dCell.Elements[0] as Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        insertTable.AddCell(dCell);
                                                    }
                                                    else
                                                    {
                                                        iBeSec++;
                                                    }

                                                    if (iBeSec == iNum)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        dicMatCells.Clear();

                                    }

                                    document.Add(insertTable);
                                    document.NewPage();
                                    insertTable.DeleteAllRows();
                                    // Unlike the breaks inside the loop, this one takes no dtemp
                                    // back off the totals and steps back no node. AddMatSecNewPage
                                    // supplies the headers for the new page instead.
                                    iqdmx++;
                                    bxmxx = true;
                                    AddMatSecNewPage(pSubTitle, insertTable, fontKT10, subCb, pTemp,
                                    xmlndqdmx, dicMatCells, iqdmx, "Qdbm");
                                }

                                // SetOtherMCellInfos gets all four running totals and the
                                // dictionary, so the cells it adds can be rebuilt by the split
                                // check below.
                                SetOtherMCellInfos(fontKT10, insertTable, dclxj, dwjjcl, dmatxj, dzxj, dicMatCells);
                                // The subtotal rows may push the table past the page end; then
                                // they are written again on a new page after the material headers.
                                if (!writer.FitsPage(insertTable, 60))
                                {
                                    if (dicMatCells != null)
                                    {
                                        int iCount = dicMatCells.Count;
                                        // This count differs from the one used inside the row loop
                                        // because SetOtherMCellInfos has also registered cells
                                        // here; with 22 cells the rows are (22 - 6) / 8 + 1 = 3.
                                        int iNum = (iCount - 6) / 8 + 1;//一列模式对应材料在字典中存储数目
                                        if (iNum >= 2)
                                        {
                                            for (int n = 0; n < iNum; n++)
                                            {
                                                insertTable.DeleteLastRow();//删除多余的行
                                            }
                                            int iBeSec = 1;
                                            //插入合并材料列
                                            CreateMaterialCell(fontKT10, iNum, insertTable);
                                            for (int n = 0; n < iCount; n++)
                                            {
                                                Cell dCell = null;
                                                dicMatCells.TryGetValue(n, out dCell);
                                                if (dCell != null)
                                                {
                                                    //根据当前页面是第几个列，判断是否是最后一个列，需执行CreateMaterialCell方法
                                                    if (!(dCell.Elements[0] as Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        insertTable.AddCell(dCell);
                                                    }
                                                    else
                                                    {
                                                        iBeSec++;
                                                    }

                                                    if (iBeSec == iNum)
                                                    {
                                                        break;
                                                    }
                                                }

                                            }

                                        }

                                        dicMatCells.Clear();
                                    }
                                    document.Add(insertTable);
                                    document.NewPage();
                                    insertTable.DeleteAllRows();
                                    iqdmx++;
                                    bxmxx = true;
                                    AddMatSecNewPage(pSubTitle, insertTable, fontKT10, subCb, pTemp,
                                    xmlndqdmx, dicMatCells, iqdmx, "Qdbm");
                                    // Unlike the split before the subtotals, this one writes the
                                    // subtotal rows again after the new headers. SetMSubTotal then
                                    // gets dmatxj by ref, so it can change the material total
                                    // after this point.
                                    SetOtherMCellInfos(subLFont, insertTable, dclxj, dwjjcl, dmatxj, dzxj, dicMatCells);
                                }
                                //材料费小计、总价合计单行合并及单位
                                SetMSubTotal(fontKT10, insertTable, dclxj, dwjjcl, dicMatCells, ref dmatxj);
                            }
                        }
                    }
                    #region 把最后的材料差异系数专用代码清除掉，此代码是用于清除剩余材料项时的单独代码
                    // Whatever material rows are still in the dictionary are rebuilt under one
                    // merged label before the table is added for the last time.
                    if (dicMatCells != null)
                    {
                        int iCount = dicMatCells.Count;
                        // The closing cleanup assumes 12 extra cells beyond full 8-cell rows, so
                        // 12 cells give 2 rows and 20 cells give 3 rows to delete.
                        int iNum = (iCount - 12) / 8 + 2;//一列模式对应材料在字典中存储数目

                        if (iNum >= 2)
                        {
                            // Rows are rebuilt only when iNum is at least 2; with a smaller
                            // dictionary the table is left as it is and the dictionary is just
                            // cleared.
                            for (int n = 0; n < iNum; n++)
                            {
                                insertTable.DeleteLastRow();//删除多余的行
                            }

                            //插入合并材料列
                            CreateMaterialCell(subLFont, iNum, insertTable);

                            // This replay has no iBeSec stop, so every registered cell except the
                            // 材料 labels is added back into the rows beside the merged cell.
                            for (int n = 0; n < iCount; n++)
                            {
                                Cell dCell = null;
                                dicMatCells.TryGetValue(n, out dCell);
                                if (dCell != null && !(dCell.Elements[0] as Paragraph).Content.Equals("材料", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    insertTable.AddCell(dCell);
                                }
                            }
                        }

                        // The dictionary is cleared here so no cell of this item is held after the
                        // table is added.
                        dicMatCells.Clear();
                    }
                    #endregion
                    // Only the rows left since the last page break are added here; earlier pages
                    // were already flushed with document.Add.
                    document.Add(insertTable);
                }
                else
                {
                    //打印页数
                    pTemp.BeginText();
                    // A PdfTemplate is written out only when the document closes, so text put into
                    // it now still shows on the pages that placed it earlier.
                    pTemp.SetFontAndSize(bfSTKaiti, 10);
                    // The count is the pages since the last section ended; ipagecount is then
                    // moved so the next section starts from here.
                    pTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    pTemp.EndText();
                    ipagecount = writer.PageNumber;
                }
                // Both branches return true. Any exception is logged through BelleTix.Log and
                // turned into false, which makes WriteQdmxToPdf stop the section.
                return true;
            }
            catch (Exception x)
            { BelleTix.Log.WriteLog(BelleTix.LogType.Error, x.ToString()); return false; }
        }
        /// <summary>
        /// Attributes are read from the item node itself, not from its Qdxdezj child. strsl is only
        /// assigned here, so the value passed in does not matter.
        /// </summary>
        private string BillDetail(XmlNode xmlndqdmx, string strsl, ref string[] strcolQdmxHj)
        {
            //声明一个字符串数组,用来存储各个属性值
            //第七行添加的总价也存储进来

            //循环处理各个字段存储进详单输出工作表
            for (int k = 0; k < strcolQdmxHj.GetLength(0); k++)
            {
                //判断属性是否存在，如果存在就获得它的属性值
                //解决合计行对应的属性不存在时引发异常
                if (xmlndqdmx.Attributes.GetNamedItem(strcolQdmxHj[k]) != null)
                {
                    // The name in each slot is swapped for its value, so the array can be read by
                    // name only once.
                    strcolQdmxHj[k] = xmlndqdmx.Attributes.GetNamedItem(strcolQdmxHj[k]).Value;
                }
                else
                { strcolQdmxHj[k] = ""; }
            }
            // A missing Sl gives the string "0"; AddOtherRows divides by the item quantity only
            // when it exceeds 0.0005.
            if (xmlndqdmx.Attributes.GetNamedItem("Sl") != null)
            {
                strsl = xmlndqdmx.Attributes.GetNamedItem("Sl").Value;
            }
            else
            { strsl = "0"; }
            return strsl;
        }
        /// <summary>
        /// 增加PDF新页及新建表格
        /// </summary>
        private void AddNewPage(string strText, iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.Table insertTable, iTextSharp.text.Font subFont,
            iTextSharp.text.pdf.PdfContentByte subCb, iTextSharp.text.pdf.PdfTemplate pTemp, XmlNode xmlndqdmx, string strCode, int iPageIdx, ref bool bnewpage)
        {
            //插入页头
            SetPageHeader(pSubTitle, insertTable, subFont, subCb, pTemp, iPageIdx);
            //插入中间项目信息
            SetMiddlePrjInfo(subFont, insertTable, xmlndqdmx, true, strCode);
            //插入表格三行表头
            SetBillTHeader(subFont, insertTable);
            // Clears the flag so headers are added once per page.
            bnewpage = false;
        }
        /// <summary>
        /// 增加cell并设定内容
        /// </summary>
        private void CreateNewCell(string strCellText, iTextSharp.text.Font fontCell, int iColspan, int iRowspan, bool bUseAscender,
            int iHoriAlign, int iVerAlign, float flBorderWidth, float flBorderWidthBottom, iTextSharp.text.Table cellInsertTable)
        {
            // The cell holds a paragraph in the given font and takes the next free position in the
            // table. A colspan or rowspan of zero leaves the cell's default span of one.
            iTextSharp.text.Cell dtempCell = null;
            dtempCell = new iTextSharp.text.Cell(new iTextSharp.text.Paragraph(strCellText, fontCell));
            if (iColspan != 0)
            { dtempCell.Colspan = iColspan; }
            if (iRowspan != 0)
            { dtempCell.Rowspan = iRowspan; }
            if (bUseAscender) { dtempCell.UseAscender = bUseAscender; }
            // The codes are iTextSharp Element values: 0 left, 1 centre and 2 right horizontally,
            // and 5 for middle vertically.
            dtempCell.HorizontalAlignment = iHoriAlign;
            dtempCell.VerticalAlignment = iVerAlign;
            // Any value other than -1 removes every border, whatever width was asked for.
            if (-1 != flBorderWidth) { dtempCell.BorderWidth = 0f; }
            // The bottom width is applied after the border reset, so a bottom line can remain on a
            // cell whose other borders were zeroed.
            if (-1 != flBorderWidthBottom) { dtempCell.BorderWidthBottom = flBorderWidthBottom; }
            cellInsertTable.AddCell(dtempCell);
        }
        /// <summary>
        /// 合并“材料”单元格
        /// </summary>
        /// <param name="iRowspan"></param>
        private void CreateMaterialCell(iTextSharp.text.Font fontCell, int iRowspan,
            iTextSharp.text.Table cellInsertTable)
        {
            iTextSharp.text.Cell dtempCell = null;
            string strText = null;
            // Two rows or fewer give too little height for vertical text, so the label is written
            // across.
            if (2 >= iRowspan)
            { strText = "材料费明细"; }
            else
            { strText = "材\n料\n费\n明\n细"; }
            // The label text is chosen from iRowspan, which is the number of material rows the
            // merged cell stands beside, for example 3 in the 24-cell split.
            iTextSharp.text.Paragraph pText = new Paragraph(strText, fontCell);
            // With four rows or fewer the lines are packed more tightly so the vertical label
            // fits.
            if (4 >= iRowspan)
            { pText.Leading = 10; }
            dtempCell = new iTextSharp.text.Cell(pText);
            // The cell spans iRowspan rows, so the following material cells fill only the other 13
            // columns of each of those rows.
            dtempCell.Rowspan = iRowspan;
            dtempCell.UseAscender = true;
            dtempCell.HorizontalAlignment = 1;
            dtempCell.VerticalAlignment = 5;
            // The merged cell goes straight into the table and not into the dictionary, so it is
            // never counted in the caller's eight-cells-per-row arithmetic.
            cellInsertTable.AddCell(dtempCell);
        }
        /// <summary>
        /// Writes one work row: nine attribute cells, then five amount cells of per-unit quantity ×
        /// unit price.
        /// </summary>
        private void AddOtherRows(System.Xml.XmlNode xmlndde, string strsl, double[] ddj, iTextSharp.text.Font fontCell,
            iTextSharp.text.Table insertTable)
        {
            // j indexes ddj: slot 0 gets the per-unit quantity and slots 1 to 5 the five price
            // attributes from Rgf to Lr, so ddj must hold at least six entries.
            int j = 0;
            //定义一个字符串数组存储工程量的各个属性字段   1-2、4-8列
            string[] strDetal = { "Debm", 
                                     "Mc", 
                                     "Dw", 
                                     "Sl", 
                                     "Rgf", 
                                     "Clf", 
                                     "Jxf", 
                                     "Glf",
                                     "Lr"};

            // strcell here is the class field, not the caller's local of the same name; after each
            // pass it holds the text of the cell just written.
            for (int j1 = 0; j1 < (strDetal.GetLength(0)); j1++)
            {
                double dVar = 0;
                double dSl = 0;
                //strcell用来存储各项属性的值
                //判断这个节点是否包含该属性
                if (xmlndde.Attributes.GetNamedItem(strDetal[j1]) != null)
                {
                    strcell = xmlndde.Attributes.GetNamedItem(strDetal[j1]).Value;

                    // Only the Sl column shows a derived value: the attribute divided by the item
                    // quantity. The other columns show the attribute value as it is.
                    if (strDetal[j1] == "Sl")
                    {
                        dVar = StrToDouble(strcell);
                        dSl = StrToDouble(strsl);
                        // Per-unit quantity = row quantity / item quantity, e.g. 12 / 4 = 3; an
                        // item quantity near zero leaves the cell empty, and ddj[0] is then set to
                        // zero.
                        if (Math.Abs(dSl) > 0.0005)
                        {
                            dtemp = dVar / dSl;
                            strcell = dtemp.ToString();
                            //超过六位小数时保留六位小数
                            if (strcell.IndexOf('.') > 0 && strcell.Substring(strcell.IndexOf('.') + 1).Length > 6)
                            {
                                // For example, 1 / 3 prints as 0.333333333333333, is cut to
                                // "0.333333" by the six-decimal format and is parsed back. The
                                // test looks for '.', so it applies only where the current culture
                                // uses that as its decimal separator.
                                strcell = string.Format("{0:f6}", dtemp);
                                dtemp = StrToDouble(strcell);
                                strcell = dtemp.ToString();
                            }

                            dtemp = StrToDouble(strcell);
                            ddj[j] = dtemp;

                            // j moves on only after ddj[0] has been filled, so the check at Sl's
                            // column can tell whether a quantity was found.
                            j++;
                        }
                        else
                        { strcell = ""; }
                    }
                    //保证只处理数值型数据
                    if (j1 > 2 && strcell != "")
                    {
                        // From the Sl column onwards (j1 > 2), values of 0.0005 or less are shown
                        // as blank cells.
                        dtemp = StrToDouble(strcell);
                        if (Math.Abs(dtemp) > 0.0005)
                        { strcell = dtemp.ToString(); }
                        else
                        { strcell = ""; }
                    }

                }
                else
                { strcell = ""; }


                //存在就添加到单元格内
                //这儿有问题不需要指定行列值，所有单元格随着添加的顺序会自动添加到下一列／或者下一行去
                //提供一个方法为单元格赋值

                if (j1 == 3 && j == 0)
                {
                    // This happens when Sl is absent as well as when the item quantity is near
                    // zero; with ddj[0] at 0, all five amounts below come out 0 and are left
                    // blank.
                    ddj[j] = 0;
                    j++;
                }
                if (j1 > 3)
                {
                    // Slots 1 to 5 take the text as displayed, so a price left blank above goes
                    // through StrToDouble as an empty string.
                    ddj[j] = StrToDouble(strcell);
                    j++;
                }

                int iFormat = 0;
                // The code and unit columns (0 and 2) are centred, the name column is
                // left-aligned, and quantity and price columns are right-aligned.
                if (j1 == 0 || j1 == 2)
                {
                    //string类型垂直居中显示；
                    iFormat = 1;
                }
                else if (j1 == 1)
                {
                    //与方向有关的属性左对齐显示；
                    iFormat = 0;
                }
                else
                { iFormat = 2; }

                //赋值
                CreateNewCell(strcell, fontCell, 0, 0, true, iFormat, 5, -1, -1, insertTable);

            }

            // The five amount cells pair ddj[0] with ddj[1] to ddj[5]; together with the nine
            // cells above they make 9 + 5 = 14, one full table row.
            for (int j2 = 0; j2 < 5; j2++)
            {
                // Amount = per-unit quantity × price, e.g. 3 × 12.5 = 37.5; values with more than
                // one decimal are rounded to two.
                dtemp = ddj[0] * ddj[j2 + 1];
                strcell = dtemp.ToString();
                //处理小数点后位数为2位
                if (strcell.IndexOf('.') > 0 && strcell.Substring(strcell.IndexOf('.')).Length > 2)
                {
                    // For example, 1.234 becomes "1.23", while 37.5 is left as it is because only
                    // one digit follows the point.
                    strcell = string.Format("{0:f2}", dtemp);
                }
                //对于值不大于0.0005的量不输出
                dtemp = StrToDouble(strcell);
                if (Math.Abs(dtemp) > 0.0005)
                { strcell = dtemp.ToString(); }
                else
                { strcell = ""; }
                CreateNewCell(strcell, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
            }
        }
        /// <summary>
        /// 判断插入页，并在其分页前删除最后一行
        /// BBill  为表格，也为表单表，
        /// </summary>
        private void DisposePageBreak(iTextSharp.text.Table insertTable, bool bBill, ref int iy, ref bool bnewpage)
        {
            // The 60 margin keeps room free at the page bottom. When the table no longer fits,
            // only its last row is removed, and the caller writes it again.
            if (!writer.FitsPage(insertTable, 60))
            {
                insertTable.DeleteLastRow();
                document.Add(insertTable);
                document.NewPage();
                insertTable.DeleteAllRows();
                // bBill picks the counter that rises: iqdmx for the bill section, icsmx otherwise.
                if (bBill)

                { iqdmx++; }
                else
                { icsmx++; }

                // The caller's index is moved back one so that its loop writes the dropped row
                // again.
                iy = iy - 1;
                // Setting the flag makes the caller add the page header, project info and header
                // rows again before its next row.
                bnewpage = true;
            }
        }
        /// <summary>
        /// 判断插入页，并在其分页前删除最后一行
        /// BBill  为表格，也为表单表,当遇见分页也把页面状态重新处理
        /// </summary>
        private void DisposeBillPageBreak(iTextSharp.text.Table insertTable, iTextSharp.text.Paragraph pSubTitle,
            iTextSharp.text.Font subFont, iTextSharp.text.pdf.PdfContentByte subCb,
                iTextSharp.text.pdf.PdfTemplate pTemp, XmlNode xmlndqdmx, string[] strcolQdmxHj,
            bool bBill)
        {
            if (!writer.FitsPage(insertTable, 60))
            {
                // Two rows are taken off, matching the two rows NoCalMaterial writes; after the
                // fresh headers those rows are added again.
                insertTable.DeleteLastRow();
                insertTable.DeleteLastRow();
                document.Add(insertTable);
                document.NewPage();
                insertTable.DeleteAllRows();
                string strfit = null;
                // bBill chooses both the page counter and the attribute name handed to
                // SetMiddlePrjInfo: Qdbm for the bill, Xh otherwise.
                if (bBill)
                {
                    iqdmx++;
                    strfit = "Qdbm";
                }
                else
                {
                    icsmx++;
                    strfit = "Xh";
                }
                //把原始页面的样式控制设置为提供的状态
                SetNewPageHeader(iqdmx, 1, strcolQdmx, 5,
                 6, 3, false, 2, false, 0, pSubTitle, subFont,
                 subCb, pTemp, 777, 486, insertTable, true);
                // After the page header the order matches AddNewPage: project info first, then the
                // three header rows, so the rewritten totals sit under a full header.
                SetMiddlePrjInfo(subFont, insertTable, xmlndqdmx, true, strfit);
                SetBillTHeader(subFont, insertTable);
                NoCalMaterial(strcolQdmxHj, subFont, insertTable);
            }
        }
        /// <summary>工程量清单表三行表头</summary>
        private void SetBillTHeader(iTextSharp.text.Font subFont, iTextSharp.text.Table insertTable)
        {
            //设置表头
            //设置为渲染形式
            //设置为居中显示
            //为第一列赋值
            CreateNewCell(strcolQdmx[3], subFont, 14, 0, true, 1, 5, -1, -1, insertTable);
            // Four header cells span two rows; the remaining columns of those rows come from the
            // cells below.
            for (int i = 0; i < 4; i++)
            {
                // Entries 4 to 7 fill the first four columns of the second row and, through
                // rowspan 2, of the third row as well.
                CreateNewCell(strcolQdmx[4 + i], subFont, 0,
                    2, true, 1, 5, -1, -1, insertTable);
            }

            //第二行的赋值
            CreateNewCell(strcolQdmx[8], subFont, 5, 0, true, 1, 5,
                 -1, -1, insertTable);

            // The second row is 4 + 5 + 5 = 14 columns: the four tall cells, then labels 8 and 14
            // with five columns each.
            CreateNewCell(strcolQdmx[14], subFont, 5, 0, true, 1, 5,
                -1, -1, insertTable);
            //第三行赋值
            //第9个存储的是人工费的单价
            for (int i = 0; i < 11; i++)
            {
                // Entry 14 is skipped, since the second row already used it as a group title.
                if (i == 5)
                {
                    i++;
                }
                // The third row adds ten cells, entries 9 to 13 and 15 to 19; with the four tall
                // cells above they make 14.
                CreateNewCell(strcolQdmx[9 + i], subFont, 0,
                    0, true, 1, 5, -1, -1, insertTable);
            }
        }
        /// <summary>分部分项工程量清单表除材料合计行</summary>
        private void SubTotalAndNoCalMaterial(string[] strcolQdmxHj, iTextSharp.text.Font fontCell, iTextSharp.text.Table insertTable,
            ref double dclxj, ref double dwjjcl)
        {
            //暂时仅处理前五个属性
            for (int k = 0; k < 5; k++)
            {
                // Only the first five entries of the array are put into cells here, one column
                // each.
                strcell = strcolQdmxHj[k];

                //对于值很小的数值按0处理
                if (strcell != "")
                {
                    dtemp = StrToDouble(strcell);
                    if (Math.Abs(dtemp) > 0.0005)
                    { strcell = dtemp.ToString(); }
                    else
                    { strcell = ""; }
                }

                CreateNewCell(strcell, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable);
            }
            //取人材机汇总中的材料小计，清单项复用此行
            dclxj = StrToDouble(strcolQdmxHj[1]);
            // dclxj takes the second entry (Clf) and dwjjcl the seventh (Zcf); both reach the
            // material subtotal rows of the same item.
            dwjjcl = StrToDouble(strcolQdmxHj[6]);
            // NoCalMaterial adds two more 14-column rows, so the whole total block is three rows.
            NoCalMaterial(strcolQdmxHj, fontCell, insertTable);
        }
        /// <summary>分部分项工程量清单表材料合计行</summary>
        private void NoCalMaterial(string[] strcolQdmxHj, iTextSharp.text.Font fontCell, iTextSharp.text.Table insertTable)
        {
            // Writes the total rows for the item: main material, the estimated-price material and
            // the unit price, each shown blank when 0.0005 or less.
            strtemp = strcolQdmxHj[5];
            // strtemp and dtemp are class fields; they are reused for each of the three values in
            // turn and keep the last one after the call.
            if (strtemp != "")
            {
                dtemp = StrToDouble(strtemp);
                if (Math.Abs(dtemp) > 0.0005)
                { strtemp = dtemp.ToString(); }
                else
                { strtemp = ""; }
            }
            // Entry 5 spans 2 columns, label 22 spans 7 and entry 6 spans 5, so 2 + 7 + 5 = 14
            // fill one row.
            CreateNewCell(strtemp, fontCell, 2, 0, true, 1, 5, -1, -1, insertTable);
            CreateNewCell(strcolQdmx[22], fontCell, 7, 0, true, 1, 5, -1, -1, insertTable);
            strtemp = strcolQdmxHj[6];
            if (strtemp != "")
            {
                dtemp = StrToDouble(strtemp);
                if (Math.Abs(dtemp) > 0.0005)
                { strtemp = dtemp.ToString(); }
                else
                { strtemp = ""; }
            }
            CreateNewCell(strtemp, fontCell, 5, 0, true, 1, 5, -1, -1, insertTable);
            // Label 23 over nine columns and entry 7 over five columns make the last total row.
            CreateNewCell(strcolQdmx[23], fontCell, 9, 0, true, 1, 5, -1, -1, insertTable);
            strtemp = strcolQdmxHj[7];
            if (strtemp != "")
            {
                dtemp = StrToDouble(strtemp);
                if (Math.Abs(dtemp) > 0.0005)
                { strtemp = dtemp.ToString(); }
                else
                { strtemp = ""; }
            }
            CreateNewCell(strtemp, fontCell, 5, 0, true, 1, 5, -1, -1, insertTable);
        }
        /// <summary>设置人材机明细栏</summary>
        private void MaterialDetails(bool bsec, iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.Table insertTable,
            iTextSharp.text.Font subFont, iTextSharp.text.pdf.PdfContentByte subCb,
                iTextSharp.text.pdf.PdfTemplate pTemp, XmlNode xmlndqdmx,
            System.Collections.Generic.Dictionary<int, Cell> dicMatCells, int iPageIdx,
            string strCode, ref bool bxmxx)
        {
            // The header is rebuilt only after a page break. Project info follows only when bxmxx
            // asks for it, and the flag is then cleared for the caller.
            if (bsec)
            {
                // SetPageHeader receives iPageIdx, which is the caller's current iqdmx.
                SetPageHeader(pSubTitle, insertTable, subFont, subCb, pTemp, iPageIdx);
                if (bxmxx)
                {
                    SetMiddlePrjInfo(subFont, insertTable, xmlndqdmx, true, strCode);
                    bxmxx = false;
                    
                }
            }

            // The material header row is added on every call, whether or not a page header was
            // added before it.
            SetMatTHeaderInfo(subFont, insertTable, dicMatCells);
        }
        /// <summary>设置人材机表头单元信息</summary>
        private void SetMatTHeaderInfo(iTextSharp.text.Font subFont, iTextSharp.text.Table insertTable, System.Collections.Generic.Dictionary<int, Cell> dicMatCells)
        {
            // The material header rows go into the dictionary too, so a later page split can find
            // them and remove them.
            int j = 0;
            //第一行“材料”
            CreateNewCell("材料", subFont, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            // The first four cells span 1 + 5 + 1 + 2 = 9 columns, and the 材料 cell is always the
            // first one in the dictionary.
            CreateNewCell(strcolQdmx[25], subFont, 5, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell(strcolQdmx[26], subFont, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell(strcolQdmx[27], subFont, 2, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);

            for (int i = 0; i < 4; i++)
            {
                j = 0;
                if (i == 3)
                {
                    j = 2;
                }
                // Labels 28 to 31 get colspans 1, 1, 1 and 2 (zero means one), closing the 14
                // columns with eight cells in all, the count the caller divides by.
                CreateNewCell(strcolQdmx[28 + i], subFont, j, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            }
        }

        /// <summary>创建cell</summary>
        private void CreateNewCell(string strCellText, iTextSharp.text.Font fontCell,
            int iColspan, int iRowspan, bool bUseAscender,
            int iHoriAlign, int iVerAlign, float flBorderWidth,
            float flBorderWidthBottom, iTextSharp.text.Table cellInsertTable,
            System.Collections.Generic.Dictionary<int, Cell> dicMatCells)
        {
            // The key is Count - 1 taken before the add, so keys run -1, 0, 1, ...; the first cell
            // of a material block sits under key -1, and the replay loops that start at key 0
            // never re-add it.
            int iIndex = dicMatCells.Count - 1;//当前cell索引值
            // Keys follow the dictionary's Count, so after each Clear they start again at -1, and
            // each new key is one more than the last.
            iTextSharp.text.Cell dtempCell = null;
            //设置cell字体、横纵向对齐方式及边框
            dtempCell = new iTextSharp.text.Cell(new iTextSharp.text.Paragraph(strCellText, fontCell));
            if (iColspan != 0)
            { dtempCell.Colspan = iColspan; }
            if (iRowspan != 0)
            { dtempCell.Rowspan = iRowspan; }
            if (bUseAscender) { dtempCell.UseAscender = bUseAscender; }
            dtempCell.HorizontalAlignment = iHoriAlign;
            dtempCell.VerticalAlignment = iVerAlign;
            // The cell set-up matches the plain overload; the only difference is the dictionary
            // entry made after the cell is added.
            if (-1 != flBorderWidth) { dtempCell.BorderWidth = 0f; }
            if (-1 != flBorderWidthBottom) { dtempCell.BorderWidthBottom = flBorderWidthBottom; }

            //添加当前cell到insertTable
            cellInsertTable.AddCell(dtempCell);
            //添加当前cell到字典中，并记录添加序号
            dicMatCells.Add(iIndex, dtempCell);
        }
    }
}
