/*
 * Builds the rows and page frames of the iTextSharp tables for the labour, material and machine
 * analysis PDFs. It covers material rows read from XML attributes and priced from dicRcj, the
 * closing "其它材料费" and "材料费小计" rows, the per-page header and project rows, a placeholder page for
 * sections with no data, and the loop that turns measure-item nodes into pages. The methods share
 * form fields such as strcell, strtemp, dtemp, strcolQdmx, document, writer and ipagecount, so a
 * value one call leaves in them is overwritten by the next. Row writers add to running totals
 * through ref parameters: dzgj for main-material rows and dhj for the others. The closing rows
 * subtract those totals from dclxj + dwjjcl, so they must be written after all material rows. Each
 * row is built so that its column spans add up to the table's 14 columns.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using BelleTix;

using System.IO;

using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Data.OleDb;

using System.Xml;


namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        #region 工料机分析表
        #region 工料机分析
        #region 写清单列表方法
        /// <summary>
        /// 逐行写入其它一行记录的数据
        /// </summary>
        /// <param name="xmlndcl">当前记录的节点</param>
        /// <param name="strrcjmxval">该节点所对应的数据值数组</param>
        /// <param name="fontCell">表格字体</param>
        /// <param name="insertTable">表格</param>
        /// <param name="dicMatCells">表格的每一行的单元格数组</param>
        /// <param name="strrcjmx">人材机明细项数据项目数组</param>
        /// <returns>是否添加成功</returns>        
        private bool WriteOtherRows(XmlNode xmlndcl, string[] strrcjmxval, Font fontCell, Table insertTable, Dictionary<int, Cell> dicMatCells, ref int izgjhj, 
            ref double dzgj, ref double dhj, ref string[] strrcjmx)
        {
            // Writes one material row for a node in the detail table. It returns false and adds no
            // cells when the node is null, the code is empty, or none of the three flag attributes
            // is "true". It returns true even when the code is not in dicRcj, and then only
            // the leading "材料" cell has been added. Callers that count cells must allow for that
            // partial row.
            if (xmlndcl == null)
            {
                // A null node returns before strrcjmxval is touched, so the array keeps the
                // previous row's values.
                return false;
            }
            // 获取每一行的分析数据
            for (int i = 0; i< strrcjmx.GetLength(0); i++)
            {
                // Each name in strrcjmx is looked up as an attribute of the node. strrcjmxval
                // needs at least as many slots as strrcjmx, and the checks below read indices 0 to
                // 5, so both arrays need six or more entries.
                if (xmlndcl.Attributes.GetNamedItem(strrcjmx[i]) != null)
                {
                    strrcjmxval[i] = xmlndcl.Attributes.GetNamedItem(strrcjmx[i]).Value;
                }
                else
                {
                    // A missing attribute becomes "", which the later checks treat the same as an
                    // absent value.
                    strrcjmxval[i] = "";
                }
            }
            // 如果编号为空，或主要材料、辅材、主辅材三项都不为是，则不写
            if (strrcjmxval[0] == "" || !(strrcjmxval[3] == "true" || strrcjmxval[4] == "true" || strrcjmxval[5] == "true"))
            {
                // Even on this false return, strrcjmxval already holds this node's values.
                return false;
            }
            // This cell, the name (5 columns), the unit (1) and the consumption (2) fill 9 of the
            // 14 columns. Each branch below adds cells covering the remaining 5, so the row closes
            // exactly at the table width.
            CreateNewCell("材料", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            // strcell is the shared form field, so after the call it still holds this row's code.
            strcell = strrcjmxval[0];
            if (dicRcj.ContainsKey(strcell))
            {
                CreateNewCell(dicRcj[strcell].strmcggxh, fontCell, 5, 0, true, 0, 5, -1, -1, insertTable, dicMatCells);                // 名称                                
                CreateNewCell(dicRcj[strcell].strdw, fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);                // 单位                
                strtemp = "";
                if (strrcjmxval[1] != "")
                {
                    // Consumption is shown only when its magnitude exceeds 0.0005, unrounded. For
                    // example 0.0004 gives a blank cell and 0.125 gives "0.125".
                    dtemp = StrToDouble(strrcjmxval[1]);
                    if (Math.Abs(dtemp) > 0.0005)
                    {
                        strtemp = dtemp.ToString();
                    }
                }
                
                CreateNewCell(strtemp, fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);                // 消耗量
                // Main-material rows start with two blank cells. This puts the unit price in
                // column 12 and the total in columns 13–14 (columns: 1 label, 2–6 name, 7 unit,
                // 8–9 consumption, 10–11 blank).
                if (strrcjmxval[3] == "true")
                {
                    Cell cel = new Cell(new Paragraph("", fontCell));
                                        
                    insertTable.AddCell(cel);
                    int icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    cel = new Cell(new Paragraph("", fontCell));
                    insertTable.AddCell(cel);
                    icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);
                    
                    strtemp = "";
                    // The unit price comes from the dicRcj entry for the code, not from the node's
                    // attributes.
                    if (dicRcj[strcell].strdj != "")
                    {
                        dtemp = StrToDouble(dicRcj[strcell].strdj);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 单价
                    strtemp = "";
                    if (strrcjmxval[2] != "")
                    {
                        dtemp = StrToDouble(strrcjmxval[2]);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                        else
                        {
                            strtemp = "";
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 合价
                    // The total is parsed again without the display threshold, so a value hidden
                    // as blank still counts. For example 0.0003 shows nothing but still adds
                    // 0.0003 to dzgj.
                    dtemp = StrToDouble(strrcjmxval[2]);

                    // izgjhj tells the caller which kind of row was written last: 1 for main
                    // material, 2 for the other kinds. The method never resets it, so a false
                    // return leaves the earlier value.
                    izgjhj = 1;
                    // dzgj is a running sum over every main-material row. SetMSubTotal and
                    // SetOtherMCellInfos later subtract it from the material total.
                    dzgj = dzgj + dtemp;

                }
                else if (strrcjmxval[4] == "true" || strrcjmxval[5] == "true")
                {
                    // Auxiliary rows put the unit price in column 10 and the total in column 11.
                    // Two filler cells then cover columns 12 and 13–14.
                    strtemp = "";
                    if (dicRcj[strcell].strdj != "")
                    {
                        dtemp = StrToDouble(dicRcj[strcell].strdj);                        
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        } 
                        else
                        {
                            strtemp = "";
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 单价
                    strtemp = "";
                    if (strrcjmxval[2] != "")
                    {
                        dtemp = StrToDouble(strrcjmxval[2]);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 合价
                    // The second filler below gets Colspan 2 so the row still ends at 14 columns.
                    Cell cel = new Cell(new Paragraph("  ", fontCell));

                    insertTable.AddCell(cel);                             // 定额单位据
                    int icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    cel = new Cell(new Paragraph("  ", fontCell));
                    cel.Colspan = 2;
                    
                    insertTable.AddCell(cel);                             // 定额消耗
                    icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    dtemp = StrToDouble(strrcjmxval[2]);

                    izgjhj = 2;
                    // dhj keeps the running sum of these rows, which SetOtherMCellInfos subtracts
                    // along with dzgj.
                    dhj = dhj + dtemp;
                    
                }
            }
            
            return true;
        }
        #endregion
        #endregion
        #region 创建材料机械表中一些有关原始记录的方法
        #region 添加了材料机械表头方法
        /// <summary>
        /// Starts a continuation page for the material table, using the same page header, project
        /// row and column titles as the first page.
        /// </summary>
        private void AddMatSecNewPage(Paragraph pSubTitle, Table insertTable, Font subFont, PdfContentByte subCb, PdfTemplate pTemp, 
            XmlNode xmlndqdmx, Dictionary<int, Cell> dicMatCells, int iPageIdx, string strCode)
        {
            // The three calls append to insertTable in this order, and that order is the row order
            // on the page. Passing true to SetMiddlePrjInfo keeps the leading label cell.
            SetPageHeader(pSubTitle, insertTable, subFont, subCb, pTemp, iPageIdx);                                                                    // 添加每页表头信息                                    
            SetMiddlePrjInfo(subFont, insertTable, xmlndqdmx, true, strCode);             // 添加每页分部分项和措施项目信息            
            SetMatTHeaderInfo(subFont, insertTable, dicMatCells);          // 添加表格标题  
        }
        #endregion
        #region 添加材料和机械分析表表尾中的"其它"项方法
        /// <summary>
        /// 添加材料和机械分析表表尾中的"其它"项
        /// </summary>
        private void SetOtherMCellInfos(Font fontCell, Table insertTable, double dclxj, double dwjjcl, double dzgj, double dhj,
            Dictionary<int, Cell> dicMatCells)
        {
            // The row spans 1 + 8 + 1 + 1 + 1 + 2 = 14 columns, the same grid as the material
            // rows.
            CreateNewCell("材料", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell("其它材料费", fontCell, 8, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell("--", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);     // 市场价 取消
            // The remainder is the material total minus everything already listed. For example 100
            // + 20 − 60 − 45 = 15. It lands in column 11, where auxiliary rows place their totals.
            dtemp = dclxj + dwjjcl - dzgj - dhj;
            strtemp = "";
            if (Math.Abs(dtemp) > 0.0005)
            {
                strtemp = dtemp.ToString();
                // This rounds only when more than two characters follow the '.'. For example
                // "15.126" gives 6 − 2 = 4 > 3 and becomes 15.13, while "15.12" gives 3 and is
                // kept. With no '.', IndexOf returns −1, so "150" also passes the check, but
                // Math.Round leaves it unchanged.
                if (strtemp.Length - strtemp.IndexOf('.') > 3)
                {
                    dtemp = Math.Round(dtemp, 2);
                    strtemp = dtemp.ToString();
                }
            }

            CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);     // 单价
            CreateNewCell("--", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);     // 数量
            // The total cell stays blank. The amount shows only in column 11.
            CreateNewCell("", fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);     // 合价
        }
        #endregion
        #region 添加材料和机械分析表材料费小计项方法
        /// <summary>
        /// Writes the material subtotal row on the same 14-column grid. dzgj is only read here, not
        /// changed.
        /// </summary>
        private void SetMSubTotal(Font fontCell, Table insertTable, double dclxj, double dwjjcl, 
            Dictionary<int, Cell> dicMatCells, ref double dzgj)
        {
            CreateNewCell("材料", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell("材料费小计", fontCell, 8, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);
            CreateNewCell("--", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);     // 市场价 取消
            // Column 11 gets the material total minus the main-material sum. For example 100 + 20
            // − 60 = 60.
            dtemp = dclxj + dwjjcl - dzgj;
            // This overwrites the shared strcell field, so callers cannot rely on it still holding
            // a row code.
            strcell = "";
            if (Math.Abs(dtemp) > 0.0005)
            {
                strcell = dtemp.ToString();
            }
            CreateNewCell(strcell, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);     // 单价
            CreateNewCell("--", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);     // 数量
            // The threshold here is 0.0001, not the 0.0005 used elsewhere, so a sum of 0.0003 is
            // shown in this row.
            if (Math.Abs(dzgj) > 0.0001)
            {
                strtemp = dzgj.ToString();
            }
            else
            {
                strtemp = "";
            }
            // Columns 13–14 show the main-material sum, under the same columns that main-material
            // rows use for their totals.
            CreateNewCell(strtemp, fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);     // 合价
        }
        #endregion
        #region 逐行写入其它一行记录的数据(材料和机械表)
        /// <summary>
        /// 逐行写入其它一行记录的数据(材料和机械表)
        /// </summary>
        /// <param name="xmlndcl">当前记录的节点</param>
        /// <param name="strrcjmxval">该节点所对应的数据值数组</param>
        /// <param name="fontCell">表格字体</param>
        /// <param name="insertTable">表格</param>
        /// <param name="dicMatCells">表格的每一行的单元格数组</param>
        /// <param name="strrcjmx">人材机明细项数据项目数组</param>
        /// <returns>是否添加成功</returns>
        private bool MWriteOtherRows(XmlNode xmlndcl, string[] strrcjmxval, ref string strcell, Font fontCell, Table insertTable, Dictionary<int, Cell> dicMatCells,
           ref double dzgj, ref double dhj, ref double dtempje, ref double dtempzgj, ref string[] strrcjmx)
        {
            // Returning here happens before the reset below, so dtempje, dtempzgj and strcell keep
            // whatever the caller passed in.
            if (xmlndcl == null)
            {
                return false;
            }

            // The reset means a row that returns false, or whose code is not in dicRcj, reports 0
            // for both per-row amounts.
            dtempje = 0;                       // 人机表中的金额
            dtempzgj = 0;
            // 获取每一行的分析数据
            for (int i = 0; i < strrcjmx.GetLength(0); i++)
            {
                if (xmlndcl.Attributes.GetNamedItem(strrcjmx[i]) != null)
                {
                    strrcjmxval[i] = xmlndcl.Attributes.GetNamedItem(strrcjmx[i]).Value;
                }
                else
                {
                    strrcjmxval[i] = "";
                }
            }
            // 如果编号为空，或主要材料、辅材、主辅材三项都不为是，则不写
            if (strrcjmxval[0] == "" || !(strrcjmxval[3] == "true" || strrcjmxval[4] == "true" || strrcjmxval[5] == "true"))
            {
                return false;
            }

            CreateNewCell("材料", fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);

            // strcell here is the ref parameter, which hides the form field, so the code is
            // written back to the caller's variable.
            strcell = strrcjmxval[0];
            if (dicRcj.ContainsKey(strcell))
            {
                CreateNewCell(dicRcj[strcell].strmcggxh, fontCell, 5, 0, true, 0, 5, -1, -1, insertTable, dicMatCells);              // 名称                                                
                CreateNewCell(dicRcj[strcell].strdw, fontCell, 0, 0, true, 1, 5, -1, -1, insertTable, dicMatCells);              // 单位                
                strtemp = "";
                if (strrcjmxval[1] != "")
                {
                    dtemp = StrToDouble(strrcjmxval[1]);
                    if (Math.Abs(dtemp) > 0.0005)
                    {
                        strtemp = dtemp.ToString();
                    }
                }
                CreateNewCell(strtemp, fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);            // 消耗量

                // The column layout matches WriteOtherRows. Instead of setting izgjhj, this method
                // reports the row's own amount through dtempzgj or dtempje.
                if (strrcjmxval[3] == "true")
                {
                    Cell cel = new Cell(new Paragraph("", fontCell));

                    insertTable.AddCell(cel);
                    int icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    cel = new Cell(new Paragraph("", fontCell));
                    insertTable.AddCell(cel);
                    icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    strtemp = "";
                    if (dicRcj[strcell].strdj != "")
                    {
                        dtemp = StrToDouble(dicRcj[strcell].strdj);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 单价

                    strtemp = "";
                    if (strrcjmxval[2] != "")
                    {
                        dtemp = StrToDouble(strrcjmxval[2]);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                        else
                        {
                            strtemp = "";
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 2, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 合价
                    dtemp = StrToDouble(strrcjmxval[2]);

                    // dtempzgj holds only this row's total, while dzgj keeps the running sum.
                    dtempzgj = dtemp;
                    dzgj = dzgj + dtemp;
                }
                else if (strrcjmxval[4] == "true" || strrcjmxval[5] == "true")
                {

                    // Auxiliary branch: unit price in column 10, total in column 11, then fillers
                    // at 12 and 13–14.
                    strtemp = "";
                    if (dicRcj[strcell].strdj != "")
                    {
                        dtemp = StrToDouble(dicRcj[strcell].strdj);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                        else
                        {
                            strtemp = "";
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 单价
                    strtemp = "";
                    if (strrcjmxval[2] != "")
                    {
                        dtemp = StrToDouble(strrcjmxval[2]);
                        if (Math.Abs(dtemp) > 0.0005)
                        {
                            strtemp = dtemp.ToString();
                        }
                    }
                    CreateNewCell(strtemp, fontCell, 0, 0, true, 2, 5, -1, -1, insertTable, dicMatCells);        // 合价

                    Cell cel = new Cell(new Paragraph("  ", fontCell));

                    insertTable.AddCell(cel);                             // 定额单位据
                    int icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);

                    cel = new Cell(new Paragraph("  ", fontCell));
                    cel.Colspan = 2;
                    
                    insertTable.AddCell(cel);                             // 定额消耗
                    icount = dicMatCells.Count - 1;
                    dicMatCells.Add(icount, cel);
                    dtemp = StrToDouble(strrcjmxval[2]);                    

                    // dtempje gets this row's total alone. dhj accumulates across rows.
                    dtempje = dtemp;
                    dhj = dhj + dtemp;
                }
            }
            return true;
        }
        #endregion
        #region 添加每页分部分项和措施项目信息
        /// <summary>
        /// 添加每页分部分项和措施项目信息
        /// </summary>
        private void SetMiddlePrjInfo(Font subFont, Table insertTable, XmlNode xmlndqdmx, bool bFirst, string strCode)
        {
            // With bFirst the row is 2 + 2 + 2 + 4 + 2 + 2 = 14 columns. Without it the leading
            // 2-column label is dropped and the row starts with the code value.
            if (bFirst)
            {
                CreateNewCell(strcolQdmx[0], subFont, 2, 0, true, 1, 5, -1, -1, insertTable);
            }
            // 编码
            if (xmlndqdmx.Attributes.GetNamedItem(strCode) != null)
            {
                // The caller chooses which attribute holds the code through strCode. A missing
                // attribute gives a blank cell.
                strcell = xmlndqdmx.Attributes.GetNamedItem(strCode).Value;
            }
            else
            {
                strcell = "";
            }
            // These cells use the CreateNewCell overload without dicMatCells, so they are not
            // recorded in that dictionary.
            CreateNewCell(strcell, subFont, 2, 0, true, 1, 5, -1, -1, insertTable);
            CreateNewCell(strcolQdmx[1], subFont, 2, 0, true, 1, 5, -1, -1, insertTable);
            // 名称
            if (xmlndqdmx.Attributes.GetNamedItem("Mc") != null)
            {
                strcell = xmlndqdmx.Attributes.GetNamedItem("Mc").Value;
            }
            else
            {
                strcell = "";
            }
            CreateNewCell(strcell, subFont, 4, 0, true, 0, 5, -1, -1, insertTable);
            CreateNewCell(strcolQdmx[2], subFont, 2, 0, true, 1, 5, -1, -1, insertTable);
            // 单位
            if (xmlndqdmx.Attributes.GetNamedItem("Dw") != null)
            {
                strcell = xmlndqdmx.Attributes.GetNamedItem("Dw").Value;
            }
            else
            {
                strcell = "";
            }
            CreateNewCell(strcell, subFont, 2, 0, true, 1, 5, -1, -1, insertTable);
        }
        #endregion
        #region 添加每页表头信息
        /// <summary>
        /// 添加每页表头信息
        /// </summary>
        private void SetPageHeader(Paragraph pSubTitle, Table insertTable, Font subFont, PdfContentByte subCb, PdfTemplate pTemp, int iPageIdx)
        {
            // The subtitle goes straight into the document, ahead of any table content added
            // later.
            document.Add(pSubTitle);
            insertTable.BorderWidth = 0;
            // The header row spans 6 + 5 + 3 = 14 columns.
            CreateNewCell("工程名称：" + strPDFGCmc + "-" + strDwmc, subFont, 6, 0, true, 0, 4, 0, -1, insertTable);
            CreateNewCell("标段：" + strBdno, subFont, 5, 0, true, 0, 4, 0, -1, insertTable);
            // A4 landscape is 842 × 595 points, so (777, 486) is toward the upper right. The
            // template is placed now and filled later with the "共N页" text, as WriteQdCsNullPdf
            // does once the page count is known.
            subCb.AddTemplate(pTemp, 777, 486);
            // The page number comes from iPageIdx supplied by the caller, not from
            // writer.PageNumber.
            CreateNewCell("第" + iPageIdx.ToString() + "页      ", subFont, 3, 0, true, 2, 4, 0, -1, insertTable);
        }
        #endregion
        #endregion

        #region 导出措施项目信息及相关方法

        #region 写入空的清单或措施明细页
        /// <summary>
        /// 没有数据时写入一页空的明细表
        /// </summary>
        /// <param name="strFirstCol">第一列标题</param>
        /// <param name="strQdmxName">表格标题</param>
        /// <returns>是否写入成功</returns>
        private bool WriteQdCsNullPdf(string strFirstCol, string strQdmxName)
        {
            // Writes one landscape page with every label of the detail table but no data. It adds
            // a bookmark and fills in its page count. Any exception is logged and returns false.
            try
            {
                // SetPageSize must come before NewPage, because iText applies a page size only to
                // the pages it starts afterward.
                document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());        // 翻阅到下一页
                document.NewPage();
                // This 50 × 50 template receives the "共N页" text at the end of the method.
                PdfTemplate pTemp = cb.CreateTemplate(50, 50);
                // strcolQdmx is a shared field, so this first-column label stays in place for
                // later writers.
                strcolQdmx[0] = strFirstCol;

                // Fonts are loaded from the Fonts folder next to the system folder. The ",0"
                // suffix selects the first face of the SIMSUN TTC collection, and IDENTITY_H
                // allows Chinese text.
                string strFontPath = Directory.GetParent(BelleTix.FuncLib.SystemFolder()).ToString();
                BaseFont.CreateFont(strFontPath + "\\Fonts\\SimHei.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                Font fontTitle = new Font(BaseFont.CreateFont(strFontPath + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED), 20);
                BaseFont bfSun = BaseFont.CreateFont(strFontPath + "\\fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                Font fontHeader = new Font(bfSun, 10);
                Font fontNormal = new Font(bfSun, 10);

                // The table has 14 columns, and icolCsmx gives their relative widths. Every row
                // below is built so its spans add up to 14, counting columns taken by cells
                // spanning rows above.
                Table tableCsmx = new Table(14);
                tableCsmx.Cellpadding = 2;
                tableCsmx.Cellspacing = 2;
                tableCsmx.BorderWidth = 0.5f;
                tableCsmx.SetWidths(icolCsmx);
                tableCsmx.WidthPercentage = 100;

                Paragraph pTitle = new Paragraph(strQdmxName, fontTitle);
                pTitle.Alignment = Element.ALIGN_CENTER;
                PdfContentByte cbDirect = writer.DirectContent;

                // 添加书签
                PdfDestination pdfDest = new PdfDestination(PdfDestination.FIT);
                // The outline registers itself under out1, so the object need not be kept. The FIT
                // destination points at the current page.
                new PdfOutline(out1, pdfDest, strQdmxName);

                document.Add(pTitle);

                // 表头
                tableCsmx.BorderWidth = 0;
                // Same header row as SetPageHeader, with the page fixed at 1 because this section
                // is a single page.
                CreateNewCell("工程名称：" + strPDFGCmc + "-" + strDwmc, fontHeader, 6, 0, true, 0, 4, 0, -1, tableCsmx);
                CreateNewCell("标段：" + strBdno, fontHeader, 5, 0, true, 0, 4, 0, -1, tableCsmx);
                cbDirect.AddTemplate(pTemp, 777, 486);
                CreateNewCell("第1页      ", fontHeader, 3, 0, true, 2, 4, 0, -1, tableCsmx);

                // 项目信息
                CreateNewCell(strcolQdmx[0], fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                // Project row with blank values: 2 + 2 + 2 + 4 + 2 + 2 = 14.
                CreateNewCell("", fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[1], fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontHeader, 4, 0, true, 0, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[2], fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                // strcolQdmx[3] spans the full width.
                CreateNewCell(strcolQdmx[3], fontHeader, 14, 0, true, 1, 5, -1, -1, tableCsmx);

                // 表格标题
                for (int i = 0; i < 4; i++)
                {
                    // Each of these four headings passes 2 as the fourth argument. The next row
                    // then supplies only 10 cells, which shows these headings take columns 1–4
                    // across both rows.
                    CreateNewCell(strcolQdmx[4 + i], fontHeader, 0, 2, true, 1, 5, -1, -1, tableCsmx);
                }
                CreateNewCell(strcolQdmx[8], fontHeader, 5, 0, true, 1, 5, -1, -1, tableCsmx);
                // 4 + 5 + 5 = 14. strcolQdmx[14] is the second 5-column group heading.
                CreateNewCell(strcolQdmx[14], fontHeader, 5, 0, true, 1, 5, -1, -1, tableCsmx);
                for (int i = 0; i < 11; i++)
                {
                    if (i == 5)
                    {
                        // Skipping i == 5 avoids repeating strcolQdmx[14], which is already the
                        // group heading. The loop prints indices 9–13 and 15–19: ten cells, which
                        // with the four spanned columns make 14.
                        i++;
                    }
                    CreateNewCell(strcolQdmx[9 + i], fontHeader, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                }

                // 定额明细空行
                string[] strdemx = new string[] { "Debm", "Mc", "Dw", "Sl", "Rgf", "Clf", "Jxf", "Glf", "Lr" };
                // The strdemx names set only the cell count and alignment here; no attribute
                // values are read. Debm and Dw use alignment 1, Mc uses 0, and the numeric fields
                // use 2.
                for (int i = 0; i < strdemx.GetLength(0); i++)
                {
                    int iAlign = 0;
                    if (i == 0 || i == 2)
                    {
                        iAlign = 1;
                    }
                    else if (i == 1)
                    {
                        iAlign = 0;
                    }
                    else
                    {
                        iAlign = 2;
                    }
                    if (i == 0)
                    {
                        CreateNewCell("--", fontNormal, 0, 0, true, iAlign, 5, -1, -1, tableCsmx);
                    }
                    else
                    {
                        CreateNewCell("", fontNormal, 0, 0, true, iAlign, 5, -1, -1, tableCsmx);
                    }
                }
                // Five more blank cells bring the quota row to 9 + 5 = 14.
                for (int i = 0; i < 5; i++)
                {
                    CreateNewCell("", fontNormal, 0, 0, true, 2, 5, -1, -1, tableCsmx);
                }

                // 小计
                strcell = strcolQdmx[20];
                // Subtotal rows: 2 + 7 + 5 blanks = 14. The next rows are 2 + 7 + 5 = 14 and 9 + 5
                // = 14.
                CreateNewCell(strcell, fontNormal, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                strcell = strcolQdmx[21];
                CreateNewCell(strcell, fontNormal, 7, 0, true, 1, 5, -1, -1, tableCsmx);
                for (int i = 0; i < 5; i++)
                {
                    CreateNewCell("", fontNormal, 0, 0, true, 2, 5, -1, -1, tableCsmx);
                }
                CreateNewCell("", fontNormal, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[22], fontNormal, 7, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 5, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[23], fontNormal, 9, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 5, 0, true, 1, 5, -1, -1, tableCsmx);

                // 材料费明细
                int iColspan = 0;
                // "材料费明细" spans four rows: the heading row, the blank material row, "其它材料费" and
                // "材料费小计". Each of those rows therefore adds only 13 columns.
                CreateNewCell("材料费明细", fontHeader, 0, 4, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[25], fontHeader, 5, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[26], fontHeader, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell(strcolQdmx[27], fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                for (int i = 0; i < 4; i++)
                {
                    iColspan = 0;
                    if (i == 3)
                    {
                        iColspan = 2;
                    }
                    // The last heading spans 2: 5 + 1 + 2 + 1 + 1 + 1 + 2 = 13 beside the spanning
                    // label.
                    CreateNewCell(strcolQdmx[28 + i], fontHeader, iColspan, 0, true, 1, 5, -1, -1, tableCsmx);
                }
                // Blank material row laid out the same as the heading row, 13 columns.
                CreateNewCell("--", fontHeader, 5, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontHeader, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontHeader, 2, 0, true, 1, 5, -1, -1, tableCsmx);
                for (int i = 0; i < 4; i++)
                {
                    iColspan = 0;
                    if (i == 3)
                    {
                        iColspan = 2;
                    }
                    CreateNewCell("", fontHeader, iColspan, 0, true, 1, 5, -1, -1, tableCsmx);
                }

                // 其它材料费
                CreateNewCell("其它材料费", fontNormal, 8, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("--", fontNormal, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 0, 0, true, 2, 5, -1, -1, tableCsmx);
                CreateNewCell("--", fontNormal, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 2, 0, true, 2, 5, -1, -1, tableCsmx);

                // 材料费小计
                CreateNewCell("材料费小计", fontNormal, 8, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("--", fontNormal, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 0, 0, true, 2, 5, -1, -1, tableCsmx);
                CreateNewCell("--", fontNormal, 0, 0, true, 1, 5, -1, -1, tableCsmx);
                CreateNewCell("", fontNormal, 2, 0, true, 2, 5, -1, -1, tableCsmx);

                // The whole table is added only once, after all its cells exist.
                document.Add(tableCsmx);

                // 写总页数
                pTemp.BeginText();
                pTemp.SetFontAndSize(baseSunFont, 10);
                // The count is the number of pages since the last section ended. For example,
                // ipagecount 10 and writer.PageNumber 11 give "共1页". Updating ipagecount makes the
                // next section count from here.
                pTemp.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                pTemp.EndText();
                ipagecount = writer.PageNumber;
                return true;
            }
            catch (System.Exception ex)
            {
                // By this point a new page may already have been started, even though false is
                // returned.
                Log.WriteLog(LogType.Error, ex.ToString());
                return false;
            }
        }
        #endregion

        #region 写入措施项目明细页
        /// <summary>
        ///  增加具体分部分项明细工程量表和定额分析表
        ///  
        /// 1、措施项目部分中的人材机包含在部分项目中，因此也包含到项目编码／名称中
        /// 2、措施项目部分增加工料机分析
        /// </summary>
        /// <returns></returns>
        private bool WriteCsxmMxToPDF(XmlNode xmlndqd)
        {
            // Sets the shared first-column label for the pages that follow. icsmx starts at 1 and
            // increases once per section written.
            strcolQdmx[0] = "序号";
            icsmx = 1;

            XmlNode xmlnd;
            XmlNodeList xmlLstCl, xmlLstRcj;
            XmlNode xmlndCl;

            bool bFirst = true;
            bool bLast = false;
            // A single template is shared by every WriteCsxmFxToPdf call in this run, including
            // the closing call.
            PdfTemplate pTemp = cb.CreateTemplate(50, 50);

            try
            {
                // 如果存在父节点里的分部分项
                if (xmlndqd.HasChildNodes)
                {
                    // Only Csxm2Bt and Csxm2Mx children are handled. Other node names are skipped.
                    xmlLstCl = xmlndqd.ChildNodes;     // 所有 Csxm2Bt/Csxm2Mx节点
                    for (int i = 0; i < xmlLstCl.Count; i++)
                    {
                        xmlndCl = xmlLstCl[i];
                        // The name match ignores case using the current culture.
                        if (xmlndCl.LocalName.Equals("Csxm2Bt", StringComparison.CurrentCultureIgnoreCase) == true)
                        {
                            if (xmlndCl.HasChildNodes)
                            {
                                xmlLstRcj = xmlndCl.ChildNodes;
                                for (int j = 0; j < xmlLstRcj.Count; j++)
                                {
                                    xmlnd = xmlLstRcj[j];
                                    // A page is written only when the node has children and its
                                    // first child also has children. Later children are not
                                    // checked.
                                    if (xmlnd.HasChildNodes && (xmlnd.ChildNodes[0].HasChildNodes))
                                    {
                                        document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate ());        // 翻阅到下一页
                                        document.NewPage();

                                        #region 写清单项及其下的所有数据
                                        // A failed section stops the whole walk. bFirst is cleared
                                        // after the first section written, so only that call sees
                                        // true.
                                        if (!WriteCsxmFxToPdf(pTemp, xmlnd, bFirst, bLast)) { return false; }
                                        if (bFirst) bFirst = false;
                                        #endregion

                                        icsmx++;
                                    }
                                }
                            }
                        }
                        else if (xmlndCl.LocalName.Equals("Csxm2Mx", StringComparison.CurrentCultureIgnoreCase) == true && xmlndCl.HasChildNodes && (xmlndCl.ChildNodes[0].HasChildNodes))
                        {
                            // A Csxm2Mx node directly under xmlndqd is written the same way as a
                            // Csxm2Bt child.
                            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate ());        // 翻阅到下一页
                            document.NewPage();

                            #region 写清单项及其下的所有数据
                            if (!WriteCsxmFxToPdf(pTemp, xmlndCl, bFirst, bLast)) { return false; }
                            if (bFirst) bFirst = false;
                            #endregion

                            icsmx++;
                        }
                    }
                }
                bLast = true;
                // The closing call passes a null node with bLast true. It runs even when no
                // section qualified, in which case bFirst is still true.
                if (!WriteCsxmFxToPdf(pTemp, null, bFirst, bLast)) { return false; }
                return true;
            }
            catch (System.Exception)
            {
                // Unlike WriteQdCsNullPdf, exceptions here return false without being logged.
                return false;
            }

        }
        #endregion

        #endregion
        #endregion
    }
}
