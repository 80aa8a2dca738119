/*
 * Lays out bill-of-quantities rows for the PDF price tables and drives the all-in unit price
 * analysis report. QdDsMxItem and WriteQdmx each add one row per bill node, read through the
 * shared field xccnodeQdxm, to an iTextSharp Table. They add the row's amounts to running and
 * per-page totals. When the table no longer fits the page, they close it with subtotal, total and
 * note rows and carry the row over to the next page. WriteBQAnalysisToPdf first fills dicRcjhz
 * through ReadFromRcj and RecordRcj, then walks the unit-project children, sends each QdBt, Qdmx
 * and DjCs node through WriteMxItem to WriteMxFxToPdf, and ends with one closing WriteMxFxToPdf
 * call. Page numbers, page-break state (iPreRow, iPrePageNum) and the emptiness flag bNullTable
 * are class fields shared by these methods.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZTBCommonLib;


using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JingJiBiao
{
    internal partial class ThirteenJingJiBiao
    {
        //实心部分写入清单定额
        private void QdDsMxItem(ref bool bnewpage, ref int iPage, ref Table insertTable, Paragraph pSubTitle, PdfTemplate pTemp, int iBMIdx,
            ref decimal decJe, ref decimal decPageJe, ref decimal decZgj, ref decimal decPageZgj,ref int cq,
            ref decimal decPageHjje,ref decimal decPageHjzgj,bool bQdxm)
        {
            //page header
            if (bnewpage == true)
            {
                // A new page starts with the column header before any item row is added, and
                // clearing the flag keeps it to one header per page.
                QdxmDjcsPageHeader(iPage, insertTable, pSubTitle, pTemp);
                bnewpage = false;
            }

            //添加清单项目标题
            if (bQdxm == true)
            {
                // bQdxmBegin and bDjcsBegin are class fields, so each section title row is written
                // only for the first row of that kind, not once per call.
                if (bQdxmBegin == false)
                {
                    CreateNewCell("分部分项工程", fontSun10, icolQdxmDjCs.Length, 0, false, 1, 5, -1f, -1f,insertTable);
                    WriteQdDsNewPage("分部分项工程",   insertTable, ref decPageHjje, ref decPageJe,
                                   ref decPageHjzgj, ref decPageZgj,  pSubTitle,  pTemp, decJe, decZgj);
                    bQdxmBegin = true;
                }
            }
            else
            {
                if (bDjcsBegin == false)
                {
                    CreateNewCell("单价措施项目", fontSun10, icolQdxmDjCs.Length, 0, false, 1, 5, -1f, -1f, insertTable);
                    WriteQdDsNewPage("单价措施项目",  insertTable, ref decPageHjje, ref decPageJe,
                                   ref decPageHjzgj, ref decPageZgj,  pSubTitle, pTemp, decJe, decZgj);
                    bDjcsBegin = true;
                }
            }

            //序号
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[0]);
            // A single space stands in for an empty attribute, so the cell is still created and
            // the row keeps its full column count.
            if (string.IsNullOrEmpty(strTemp)) strTemp = " ";

            CreateNewCell(strTemp,  fontSun10, 0, 0, false, 1, 5, -1f, -1f,insertTable);
            //编码
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[iBMIdx]);

            // Unlike the other columns, the code is read from the column index iBMIdx chosen by
            // the caller.
            if (string.IsNullOrEmpty(strTemp)) strTemp = " ";
            CreateNewCell(strTemp,  fontSun10, 0, 0, false, 1, 5, -1f, -1f,insertTable);
            //名称
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[2]);
            if (string.IsNullOrEmpty(strTemp)) strTemp = " ";

            CreateNewCell(strTemp, fontSun10, 0, 0, false, 0, 5, -1f, -1f, insertTable);
            //单位
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[3]);
            if (string.IsNullOrEmpty(strTemp)) strTemp = " ";

            // The unit cell spans 2 columns, so a data row covers ten: eight single cells plus
            // this one. This is why the subtotal labels below span 8 and leave two cells for the
            // amounts.
            CreateNewCell(strTemp, fontSun10, 2, 0, false, 0, 5, -1f, -1f, insertTable);
            //含量
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[4]);

            if (string.IsNullOrEmpty(strTemp)) strTemp = " ";
            CreateNewCell(strTemp, fontSun10, 0, 0, false, 1, 5, -1f, -1f, insertTable);
            //工程量
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[5]);
            // Quantity is parsed to 6 decimals and counts as zero below 0.00000005. A zero prints
            // as a blank when iJJBType is 0 and as "0" otherwise. A non-zero value is written as
            // the raw attribute text, not as the parsed number.
            decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
            //限定数值最小值
            if (Math.Abs(decTemp) < 0.00000005m)
            {
                if (iJJBType == 0) strTemp = " ";
                else strTemp = "0";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);
            //综合单价
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[7]);
            // Unit price uses 2 decimals and a 0.0005 zero threshold. For example, "0.0004" falls
            // below it and prints blank or "0", while "12.5" is printed unchanged.
            decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
            //限定数值最小值
            if (Math.Abs(decTemp) < 0.0005m)
            {
                if (iJJBType == 0) strTemp = " ";
                else strTemp = "0";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);
            //合价
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[8]);
            decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
            // The row's amount is kept in decJeTemp so it can be taken back out of the totals if
            // the row is moved to the next page.
            decJeTemp = decTemp;
            decJe += decJeTemp;
            // decJe keeps growing across pages, while decPageJe covers only the rows on the
            // current page.
            decPageJe +=  decTemp;
            //限定数值最小值
            if (Math.Abs(decTemp) < 0.0005m)
            {
                if (iJJBType == 0) strTemp = " ";
                else strTemp = "0";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);
            //暂估价
            strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[9]);
            decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
            // The provisional price is tracked the same way: decZgjTemp holds this row's share,
            // and it goes into both the running and the page totals.
            decZgjTemp = decTemp;
            decZgj = decZgj + decZgjTemp;
            decPageZgj += decZgjTemp;
            //限定数值最小值
            if (Math.Abs(decTemp) < 0.0005m)
            {
                if (iJJBType == 0) strTemp = " ";
                else strTemp = "0";
            }
            CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);

            //检查高度
            if (!writerJJB.FitsPage(insertTable, 120))//120 表格高度不低于（140 加定额描述固定高度 页脚56）
            {
                //页综合匹配或换页 高度限制 处理当一页只有一条很高的清单定额的情况
                if (iPreRow == cq)
                {
                    //添加注释
                    CreateNewCell(QdxmDjCsComments[0], fontSun10, icolQdxmDjCs.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    //添加注释第二行
                    CreateNewCell(QdxmDjCsComments[1], fontSun10, icolQdxmDjCs.Length, 0, true, 2, 5, 0f, -1f, insertTable);

                    //////添加子目，执行换页
                    docJJB.Add(insertTable);
                    // This branch means the same row index already forced a page break on the
                    // previous pass, so the row does not fit even on a fresh page. It stays here
                    // with the two note rows, and the page breaks after it instead of moving it
                    // again.
                    docJJB.NewPage();
                    insertTable.DeleteAllRows();
                    //记录当前页码
                    iBackPageNum = writerJJB.PageNumber;
                    // Pages advanced are the writer's page number now minus iPrePageNum, recorded
                    // right after the earlier break. A row that spilled over counts every page it
                    // used: recorded 5 and now 7 adds 2.
                    iPage += (iBackPageNum - iPrePageNum);
                    // Resetting iPreRow ends the retry state. Page totals are not reset here, so
                    // this row's amounts stay in decPageJe and decPageZgj for the next page's
                    // subtotal.
                    iPreRow = -1;//结束 
                    bnewpage = true;
                }
                else//没处理
                {
                    //移除最后一行
                    insertTable.DeleteLastRow();

                    //将扣除最后定额的合计
                    decPageJe -= decJeTemp;
                    // The removed row's amounts leave the page totals before the subtotal is
                    // drawn, so the subtotal matches only the rows left on this page.
                    decPageZgj -= decZgjTemp;

                    //添加合计行
                    decPageHjje += decPageJe;
                    // 合计 is the sum of all closed page subtotals. For example, pages of 100.00 and
                    // then 250.50 show 350.50 on the second page's 合计 row.
                    decPageHjzgj += decPageZgj;

                    // The running totals also drop the moved row, because its amounts are added
                    // again when the row is drawn on the next page.
                    decJe -= decJeTemp;
                    decZgj -= decZgjTemp;
                    // The label spans 8 columns, so the page amount and the provisional amount
                    // fall under the last two data columns.
                    CreateNewCell("本页小计", fontSun10, 8, 0, false, 1, 5, -1f, -1f,insertTable);

                    CreateNewCell(GetNumString( decPageJe,  2),fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);
                    CreateNewCell(GetNumString(decPageZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);

                    CreateNewCell("合  计",fontSun10, 8, 0, false, 1, 5, -1f, -1f,insertTable);

                    CreateNewCell(GetNumString(decPageHjje, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);
                    CreateNewCell(GetNumString(decPageHjzgj,2), fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);

                    //添加注释
                    CreateNewCell(QdxmDjCsComments[0], fontSun10, icolQdxmDjCs.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                    //添加注释第二行
                    CreateNewCell(QdxmDjCsComments[1], fontSun10, icolQdxmDjCs.Length, 0, true, 2, 5, 0f, -1f, insertTable);

                    //添加子目，执行换页
                    docJJB.Add(insertTable);
                    // After the table is sent to the document, it is emptied and reused for the
                    // next page.
                    docJJB.NewPage();
                    insertTable.DeleteAllRows();

                    // A normal break moves exactly one page ahead.
                    iPage += 1;

                    //定额章节下小计，换页后重新累计
                    decPageJe = 0m;
                    decPageZgj = 0m;

                    // Storing the row index in iPreRow lets the next attempt at this same row see
                    // that it overflowed again and take the oversized branch instead of moving it
                    // endlessly.
                    iPreRow = cq;

                    iPrePageNum = writerJJB.PageNumber;
                    // cq is the caller's row index, passed by ref. Stepping it back by one means a
                    // caller that then increments it reaches this row again, so the row is redrawn
                    // under the new page header.
                    cq -= 1;
                    bnewpage = true;
                }
            }
            else
            {
                // The row fit, so any pending retry marker is cleared.
                iPreRow = -1;//结束 
            }
        }


        //写入清单定额明细
        //iBMIdx
        //mxNodes定额明细
        //bnewpage,换页
        //iPage,页头的页码
        //insertTable,表格
        private void WriteQdmx(int iBMIdx, List<XmlNode> mxNodes, ref bool bnewpage, ref int iPage, ref Table insertTable,Paragraph pSubTitle, PdfTemplate pTemp,
                               ref decimal decPageHjje,ref decimal decPageJe,ref decimal decPageHjzgj,ref decimal decPageZgj,ref decimal decJe,ref decimal decZgj)
        {
            // Clearing iPreRow at the start stops a retry marker left by an earlier call from
            // matching index i of this list.
            iPreRow = -1;//初始化 处理高度
            int iCount = mxNodes.Count;
            // An empty list leaves bNullTable as it was.
            if (iCount != 0) bNullTable = false;//有子节点，表格不空

            for (int i = 0; i < iCount; i++)
            {
                // The current node goes into the shared field xccnodeQdxm, the same field
                // QdDsMxItem reads its row from.
                xccnodeQdxm = mxNodes[i];
                //page header
                if (bnewpage == true)
                {
                    QdxmDjcsPageHeader(iPage, insertTable, pSubTitle, pTemp); 
                    bnewpage = false;
                }
                //序号
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[0]);

                if (string.IsNullOrEmpty(strTemp)) strTemp = " ";
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 1, 5, -1f, -1f,insertTable);
                //编码
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[iBMIdx]);

                if (string.IsNullOrEmpty(strTemp)) strTemp = " ";
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 1, 5, -1f, -1f,insertTable);
                //名称
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[2]);
                if (string.IsNullOrEmpty(strTemp)) strTemp = " ";

                CreateNewCell(strTemp, fontSun10, 0, 0, false, 0, 5, -1f, -1f, insertTable);
                //单位
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[3]);
                if (string.IsNullOrEmpty(strTemp)) strTemp = " ";

                CreateNewCell(strTemp, fontSun10, 2, 0, false, 0, 5, -1f, -1f, insertTable);//单位 2格
                //含量
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[4]);

                if (string.IsNullOrEmpty(strTemp)) strTemp = " ";
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 1, 5, -1f, -1f, insertTable);
                //工程量
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[5]);
                // Cells are filled with the same zero thresholds and iJJBType blank-or-"0" rule as
                // in QdDsMxItem.
                decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 6);
                //限定数值最小值
                if (Math.Abs(decTemp) < 0.00000005m)
                {
                    if (iJJBType == 0) strTemp = " ";
                    else strTemp = "0";
                }
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f,insertTable);

                //综合单价
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[7]);
                decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                //限定数值最小值
                if (Math.Abs(decTemp) < 0.0005m)
                {
                    if (iJJBType == 0) strTemp = " ";
                    else strTemp = "0";
                }
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);

                //合价
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[8]);
                decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                // decJeTemp and decZgjTemp hold only the latest row's amounts; the overflow branch
                // subtracts them if that row has to move.
                decJeTemp = decTemp;
                decJe = decJe + decJeTemp;
                decPageJe = decPageJe + decJeTemp;
                //限定数值最小值
                if (Math.Abs(decTemp) < 0.0005m)
                {
                    if (iJJBType == 0) strTemp = " ";
                    else strTemp = "0";
                }
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                //暂估价
                strTemp = FileImage.GetNodeAttriValue(xccnodeQdxm, colNameEnQdxmDjCs[9]);
                decTemp = DataTypeConvert.ConvertToDecimal(strTemp, 2);
                decZgjTemp = decTemp;
                decZgj = decZgj + decZgjTemp;
                decPageZgj = decPageZgj + decZgjTemp;
                //限定数值最小值
                if (Math.Abs(decTemp) < 0.0005m)
                {
                    if (iJJBType == 0) strTemp = " ";
                    else strTemp = "0";
                }
                CreateNewCell(strTemp, fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);

                //单个定额，高度限制处理
                if (!writerJJB.FitsPage(insertTable, 120))//120 表格高度不低于（140 加定额描述固定高度 页脚56）
                {
                    //定额项目的定额换页处理
                    if (iPreRow == i)//处理单个定额盖住了注释
                    {
                        //添加注释
                        CreateNewCell(QdxmDjCsComments[0], fontSun10, icolQdxmDjCs.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                        //添加注释第二行
                        CreateNewCell(QdxmDjCsComments[1], fontSun10, icolQdxmDjCs.Length, 0, true, 2, 5, 0f, -1f, insertTable);

                        //////添加子目，执行换页
                        docJJB.Add(insertTable);
                        // A row already moved once still overflows, so it stays on this page with
                        // the notes and the break comes after it. No subtotal rows are added in
                        // this case.
                        docJJB.NewPage();
                        insertTable.DeleteAllRows();
                        //记录当前页码
                        iBackPageNum = writerJJB.PageNumber;
                        // The page count grows by the number of pages the writer advanced since
                        // iPrePageNum was recorded at the previous break.
                        iPage += (iBackPageNum - iPrePageNum);
                        iPreRow = -1;
                        bnewpage = true;
                    }
                    else
                    {
                        //移除最后一行
                        insertTable.DeleteLastRow();
                        //将扣除最后定额的合计
                        decPageJe = decPageJe - decJeTemp;
                        decPageZgj = decPageZgj - decZgjTemp;

                        //添加合计行
                        decPageHjje += decPageJe;
                        decPageHjzgj += decPageZgj;

                        decJe = decJe - decJeTemp;
                        decZgj = decZgj - decZgjTemp;
                        CreateNewCell("本页小计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, insertTable);
                        
                        CreateNewCell(GetNumString(decPageJe, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                        CreateNewCell(GetNumString(decPageZgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);

                        CreateNewCell("合  计", fontSun10, 8, 0, false, 1, 5, -1f, -1f, insertTable);
                        
                        CreateNewCell(GetNumString(decPageHjje, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);
                        CreateNewCell(GetNumString(decPageHjzgj, 2), fontSun10, 0, 0, false, 2, 5, -1f, -1f, insertTable);

                        //添加注释
                        CreateNewCell(QdxmDjCsComments[0], fontSun10, icolQdxmDjCs.Length, 0, true, 0, 5, 0f, -1f, insertTable);
                        //添加注释第二行
                        CreateNewCell(QdxmDjCsComments[1], fontSun10, icolQdxmDjCs.Length, 0, true, 2, 5, 0f, -1f, insertTable);

                        //添加子目，执行换页
                        docJJB.Add(insertTable);
                        docJJB.NewPage();
                        insertTable.DeleteAllRows();
                        iPage += 1;

                        // iPreRow holds the index whose overflow caused this break. If the same
                        // index overflows again on the fresh page, the first branch applies.
                        iPreRow = i;
                        iPrePageNum = writerJJB.PageNumber;

                        // Stepping i back by one makes the loop's i++ return to the removed row,
                        // which is then redrawn under a new page header.
                        i--;
                        //定额章节下小计，换页后重新累计
                        decPageJe = 0m;
                        decPageZgj = 0m;
                        bnewpage = true;
                    }
                }
                else
                {
                    // The row fit, so the retry marker is cleared.
                    iPreRow = -1;
                }
            }//end for
        }


        //将人材机汇总保存到rcjhz字典里
        private bool ReadFromRcj()
        {
            // The dictionary is emptied first, so it holds only the records found in this read.
            dicRcjhz.Clear();
            try
            {
                XmlNode xcnodeMx;
                if (xnodeDwgcxx.HasChildNodes)
                {
                    // The walk covers the first iDwgcChildNodesCount entries of dwgcChildNodes in
                    // document order.
                    for (int i = 0; i < iDwgcChildNodesCount; i++)    //按顺序所以有个节点
                    {
                        xcnodeMx = dwgcChildNodes[i];

                        //如果有人材机汇总,则将其读入rcjhz字典里
                        if (xcnodeMx.LocalName.Equals("Rcjhz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // An empty Rcjhz node ends the search, and the method returns true
                            // with an empty dictionary.
                            if (!xcnodeMx.HasChildNodes) break;
                            //读取其子节点
                            int iCount = 0;
                            XmlNodeList children = xcnodeMx.ChildNodes;
                            iCount = children.Count;
                            for (int index = 0; index < iCount; index++)//多个人材机子节点
                            {
                                //取到单个人材机子节点
                                xcnodeMx = children[index];
                                //读取单条人材机记录
                                if (xcnodeMx.LocalName.Equals("RcjhzMx", StringComparison.CurrentCultureIgnoreCase) && !RecordRcj(xcnodeMx))
                                {
                                    // Only children named RcjhzMx are read. The first record that
                                    // fails aborts the whole read with false.
                                    return false;
                                }
                            }
                            // Only the first Rcjhz node is read; any later one is ignored.
                            break;
                        }//end if
                    }//end for
                }
                // With no Rcjhz child, the result is true and the dictionary stays empty.
                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as failure, leaving the dictionary partly
                // filled.
                LogClass.ExceptionLog(e);
                return false;
            }

        }

        //读取单条人材机记录
        private bool RecordRcj(XmlNode xccnodeMx)
        {
            // Builds one entry from the attributes RcjId, Mc, Ggxh, Dw and Dj, taken in the order
            // of strRcjMxColNames.
            JingJiBiaoForm.dic_rcj dic_rcj_temp = new JingJiBiaoForm.dic_rcj();
            string[] strRcjMxColNames = new string[]
           { "RcjId","Mc","Ggxh",
            "Dw",//3
            "Dj"
            };
            string strRcjId = "";

            try
            {
                strRcjId = FileImage.GetNodeAttriValue(xccnodeMx, strRcjMxColNames[0]);

                //strmcggxh 名称规格型号
                dic_rcj_temp.strmcggxh = FileImage.GetNodeAttriValue(xccnodeMx, strRcjMxColNames[1]);

                strGgxh = FileImage.GetNodeAttriValue(xccnodeMx, strRcjMxColNames[2]);//规格型号

                // The spec is joined to the name with "、" only when present: name 水泥 with spec
                // P.O42.5 becomes 水泥、P.O42.5, and with no spec it stays 水泥.
                if (!string.IsNullOrEmpty(strGgxh)) dic_rcj_temp.strmcggxh += "、" + strGgxh;
                dic_rcj_temp.strdw = FileImage.GetNodeAttriValue(xccnodeMx, strRcjMxColNames[3]);

                dic_rcj_temp.strdj = FileImage.GetNodeAttriValue(xccnodeMx, strRcjMxColNames[4]);

                // Records without an id are dropped, and for a repeated id the first record is
                // kept. Either way the method still returns true.
                if (!string.IsNullOrEmpty(strRcjId) && !dicRcjhz.ContainsKey(strRcjId))
                {
                    dicRcjhz.Add(strRcjId, dic_rcj_temp);
                }
                return true;
            }
            catch (Exception e)
            {
                LogClass.ExceptionLog(e);
                // Only an exception makes a record fail, and that fails the whole ReadFromRcj
                // call.
                return false;
            }
        }


        //综合单价分析表
        bool WriteBQAnalysisToPdf(string strFirstCol,string strTitle, PdfOutline parentOutline)
        {
            // The summary is read before any table is produced. A failed read ends the report with
            // false before this method writes anything.
            if (!ReadFromRcj())
            {
                LogClass.WriteException("综合单价分析表--读取人材机汇总表信息失败！");
                return false;
            }

            XmlNode xccnodeQdxm;
            bool bfirst = true;
            bool bEnd = false;

            // iPage is a class field; WriteMxItem adds one after each table it writes.
            iPage = 1;
            try
            {
                //当前第几个清单定额
                pdTemp = new PdfDestination(1);
                cbTemp = writerJJB.DirectContent;
                // One 50 by 50 template is created here and passed to every WriteMxFxToPdf call in
                // this report.
                PdfTemplate pTemp = cbTemp.CreateTemplate(50, 50);
               

                for (int i = 0; i < iDwgcChildNodesCount; i++)    //按顺序所以有个节点
                {

                    xccnodeQdxm = dwgcChildNodes[i];

                    //如果有清单项目,则进行清单项目行的转换
                    if (xccnodeQdxm.LocalName.Equals("Qdxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (xccnodeQdxm.HasChildNodes)
                        {
                            XmlNodeList children = xccnodeQdxm.ChildNodes;
                            int iCount = children.Count;
                            XmlNode xcNode;
                            for (int j = 0; j < iCount; j++)//多个子节点
                            {
                                xcNode = children[j];
                                // QdBt nodes under Qdxm are headings whose children are bill
                                // items, so they go through WriteMxItem with bParent true. An
                                // empty QdBt is skipped, and a failed write ends the report with
                                // false.
                                if (xcNode.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    if (!xcNode.HasChildNodes || WriteMxItem(strFirstCol, strTitle, 
                                                                            "Qdxdezj", true, xcNode, pTemp, ref bfirst, bEnd,parentOutline))
                                    {
                                        continue;
                                    }
                                    return false;
                                }
                                // Qdmx nodes directly under Qdxm are single items, written with
                                // bParent false. Both kinds look for a Qdxdezj child.
                                if (xcNode.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase) && !WriteMxItem(strFirstCol, strTitle, 
                                                                                                              "Qdxdezj", false, xcNode, pTemp, ref bfirst, bEnd,parentOutline))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    //如果有措施项目,则进行措施项目行的转换
                    else if (xccnodeQdxm.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (xccnodeQdxm.HasChildNodes)
                        {
                            XmlNodeList children = xccnodeQdxm.ChildNodes;
                            int iCount = children.Count;
                            XmlNode xcNode;
                            for (int j = 0; j < iCount; j++)//多个子节点
                            {
                                xcNode = children[j];
                                // Under Csxm only DjCs nodes are handled, as parents of items
                                // whose summary child is Csxdezj. Other node kinds are skipped.
                                if (xcNode.LocalName.Equals("DjCs", StringComparison.CurrentCultureIgnoreCase) && 
                                    !WriteMxItem(strFirstCol, strTitle, "Csxdezj", true, xcNode, pTemp, ref bfirst,
                                                bEnd, parentOutline))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }

                //表格不为空时,最后再执行一次WriteMxFxToPdf方法
                if (bNullTable == false)
                {

                    // bEnd is false for every earlier call and true only for this closing call,
                    // which passes no item node and no summary name. bNullTable is not reset in
                    // this method, so its value also reflects any earlier setting.
                    bEnd = true;//最后一条标识
                    if (!WriteMxFxToPdf(strFirstCol, strTitle, null, pTemp, null, bfirst, bEnd,parentOutline))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception is logged and the report returns false, even if some tables were
                // already written.
                LogClass.ExceptionLog(e);
                return false;
            }
        }


        /// <summary>
        /// Writes one analysis table per bill item that has a non-empty child named strDezjName.
        /// With bParent true the items are the children of xcnodeQdxm; otherwise xcnodeQdxm itself
        /// is the item. Returns false on the first failed write and true otherwise, including when
        /// no item qualifies.
        /// </summary>
        bool WriteMxItem(string strFirstCol, string strTitle, string strDezjName, bool bParent,
                         XmlNode xcnodeQdxm, PdfTemplate pTemp, ref bool bfirst, bool bend, PdfOutline parentOutline)
        {
            XmlNodeList children;
            XmlNode xcMx;
            int iCount = 0;
            if (bParent)
            {
                children = xcnodeQdxm.ChildNodes;
                iCount = children.Count;

                for (int j = 0; j < iCount; j++)//多个子节点
                {
                    xcMx = children[j];
                    if (xcMx.HasChildNodes)
                    {
                        bool bFlag = false;

                        foreach (XmlNode xccNode in xcMx.ChildNodes)
                        {
                            if (xccNode.LocalName.Equals(strDezjName, StringComparison.CurrentCultureIgnoreCase))//子节点为确定类则写
                            {
                                // If several children match strDezjName, the last one decides.
                                bFlag = xccNode.HasChildNodes;
                            }
                        }
                        if (bFlag)//bFlag:true 表示当前节点为确定类则写
                        {
                            // A qualifying item marks the report as non-empty, so the closing
                            // WriteMxFxToPdf call will run.
                            bNullTable = false;

                            if (!WriteMxFxToPdf(strFirstCol, strTitle, strDezjName, pTemp, xcMx, bfirst, bend,parentOutline))
                            {
                                return false;
                            }
                            // bfirst is passed by ref, so after the first table written anywhere
                            // in the report it stays false for every later call.
                            if (bfirst == true)
                            {
                                bfirst = false;
                            }
                            // Each table written advances iPage by one.
                            iPage += 1;
                        }

                    }
                }//end for

            }
            else//一个定额
            {
                // An item without children writes nothing and the method returns true.
                if (xcnodeQdxm.HasChildNodes)
                {
                    //有确定类,则可写入,并把bfirst改为false,标识以后表格中不再写入粘贴报表按纽

                    bool bFlag = false;
                    foreach (XmlNode xccNode in xcnodeQdxm.ChildNodes)
                    {
                        if (xccNode.LocalName.Equals(strDezjName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            bFlag = xccNode.HasChildNodes;
                        }
                    }
                    if (bFlag)
                    {
                        bNullTable = false;

                        //遇到Qdmx则将其写入表格
                        if (!WriteMxFxToPdf(strFirstCol, strTitle, strDezjName, pTemp, xcnodeQdxm, bfirst, bend, parentOutline))
                        {
                            return false;
                        }
                        if (bfirst == true)
                        {
                            bfirst = false;
                        }
                        iPage += 1;
                    }
                }
            }
            return true;
        }

    }//class
}//nameSpace
