/*
 * Builds the detailed bid-table section of a PDF from an XML bid file, plus the cell, header, date
 * and number helpers and the cover and inner-cover pages that the other table writers use.
 * WriteSubTable streams the XML with an XmlTextReader. For each Dxgcxx element it opens a page and
 * a root bookmark named after the matching listDxgc entry. For each Dwgcxx unit inside it, the
 * unit is loaded into an XmlDocument and a fixed sequence of section writers runs, each followed
 * by an empty-table fallback when nothing was written. The methods share class fields, chiefly
 * docJJB, writerJJB, pdTemp, cbTemp, rootOutline, strGcmc, bNullTable and iJJBType. Output is
 * appended to docJJB in call order, so the order of calls sets the order of pages and bookmarks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        #region 生成 明细表_Xml
        /// <summary>
        /// 按Xml文件生成经济标各表
        /// </summary>
        /// <param name="strJJB"></param>
        /// <param name="strTitle"></param>
        /// <param name="listDxgc"></param>
        /// <returns></returns>
        private bool WriteSubTable(string strJJB, string strTitle, List<TBDxgc> listDxgc)
        {
            // This outer handler catches exceptions that escape the inner try/catch, including any
            // raised by the cleanup after it, logs them and returns false.
            try
            {
                // bm_root is the bookmark of the current Dxgcxx project. bm_dwgc is the bookmark
                // of the current Dwgcxx unit and is nested under bm_root. Every table of a unit
                // hangs under bm_dwgc.
                iTextSharp.text.pdf.PdfOutline bm_root = null;
                iTextSharp.text.pdf.PdfOutline bm_dwgc = null;

                // node is reused by every section search below and holds the child currently being
                // tested.
                XmlNode node = null;
                // Counts the Dxgcxx elements seen so far and indexes listDxgc, so the n-th Dxgcxx
                // in the file is paired with listDxgc[n].
                int iDxgcNum = 0;
                // Cleared by any failing writer. Each section checks it and breaks out, so the
                // first failure stops all further output.
                bool bSuccess = true;

                // The file is read as a stream. Only the current Dwgcxx subtree is loaded into a
                // DOM at any time, never the whole file.
                XmlTextReader reader = new XmlTextReader(strJJB);
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while parsing.
                reader.XmlResolver = null;
                // One XmlDocument is reused for every unit. Each Load replaces the content of the
                // previous unit.
                XmlDocument doc = new XmlDocument();

                try
                {
                    // The outer loop passes over every node in the file. It acts only on Dxgcxx
                    // start tags; everything between projects is skipped.
                    while (reader.Read())
                    {
                        //grouproot元素
                        if (XmlNodeType.Element == reader.NodeType
                         && reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Pairs this Dxgcxx with listDxgc[iDxgcNum]. If the file holds more
                            // Dxgcxx elements than the list has entries, the indexer throws and
                            // the inner catch turns that into a false result.
                            strDxgcmc = listDxgc[iDxgcNum].tbDxgc.Mc;
                            // The page size is set before NewPage because iText applies a size
                            // change to the next page it starts. This way every project begins on
                            // a fresh portrait A4 page even if a landscape table came just before.
                            docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                            docJJB.NewPage();
                            pdTemp = new iTextSharp.text.pdf.PdfDestination(iTextSharp.text.pdf.PdfDestination.FIT);
                            cbTemp = writerJJB.DirectContent;
                            rootOutline = cbTemp.RootOutline;
                            // Adds a top-level bookmark titled with the project name, using a FIT
                            // destination created for the page just started. Unit bookmarks are
                            // later nested under it.
                            bm_root = new iTextSharp.text.pdf.PdfOutline(rootOutline, pdTemp, strDxgcmc);

                            // The project summary table is produced only when a title is given. It
                            // is built from the project's dicDwgc dictionary rather than from the
                            // XML.
                            if (!string.IsNullOrEmpty(strTitle))
                            {
                                CreateProjDxHz(listDxgc[iDxgcNum].dicDwgc, "单项工程" + strTitle + "汇总表", strDxgcmc, bm_root, false);
                            }

                            // A self-closing <Dxgcxx/> has no end tag. Without this check the
                            // inner loop would keep reading into later elements and treat them as
                            // part of this project.
                            bool bEmptyDxgc = reader.IsEmptyElement;
                            // The inner loop reads until the matching Dxgcxx end tag or the end of
                            // the file. Each Dwgcxx start tag met on the way is handled as one
                            // unit.
                            while (!bEmptyDxgc && reader.Read())
                            {
                                //node元素
                                if (XmlNodeType.Element == reader.NodeType)
                                {
                                    // Only Dwgcxx start tags produce output. Start tags of any
                                    // other element inside the project are read past.
                                    if (reader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // ReadSubtree exposes just this unit. Closing the
                                        // sub-reader leaves the outer reader on the unit's end
                                        // tag, so the next Read resumes after the unit.
                                        XmlReader subReader = reader.ReadSubtree();
                                        doc.Load(subReader);
                                        subReader.Close();

                                        // These are fields rather than locals, so the section
                                        // writers called below can read the current unit's node,
                                        // code and name.
                                        xnodeDwgcxx = doc.DocumentElement;
                                        strDwgcbh = FileImage.GetNodeAttriValue(xnodeDwgcxx, "Dwgcbh");
                                        strDwgcmc = FileImage.GetNodeAttriValue(xnodeDwgcxx, "Dwgcmc");

                                        // Builds the project-name text that SetNewPageHeader
                                        // prints after "工程名称：". For example, arrayZKTFmEn[0] = "A"
                                        // and a unit name of "B" give "A-B".
                                        strGcmc = arrayZKTFmEn[0] + "-" + strDwgcmc;
                                        // Advances the progress bar by one step per unit, showing
                                        // the unit's name and code.
                                        msgfm.SetProgressBarIncrement(1, "正在生成单位工程“" + strDwgcmc + "(" + strDwgcbh + ") ”相关的明细表...");

                                        //获得单位工程书签
                                        #region 生成表
                                        if (xnodeDwgcxx.HasChildNodes)
                                        {
                                            // A unit with no child nodes gets no page, bookmark or
                                            // tables. Otherwise a portrait A4 page is started
                                            // first, for the same reason as in the project header
                                            // above.
                                            docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                                            docJJB.NewPage();
                                            pdTemp = new iTextSharp.text.pdf.PdfDestination(iTextSharp.text.pdf.PdfDestination.FIT);
                                            cbTemp = writerJJB.DirectContent;
                                            // The unit bookmark is labelled "name(code)" and
                                            // nested under the current project bookmark.
                                            bm_dwgc = new iTextSharp.text.pdf.PdfOutline(bm_root, pdTemp, strDwgcmc + "(" + strDwgcbh + ")");

                                            // The children are cached once. Every section search
                                            // below scans this list from the first child.
                                            dwgcChildNodes = xnodeDwgcxx.ChildNodes;
                                            iDwgcChildNodesCount = dwgcChildNodes.Count;

                                            // 单位工程汇总
                                            bNullTable = true;
                                            // The unit summary is written only when iJJBType is
                                            // not 0.
                                            if (0 != iJJBType)
                                            {
                                                // The search stops at the first Fywj child. If that
                                                // child has no children, the search breaks with
                                                // bNullTable still true, so the empty summary table
                                                // below is written instead.
                                                for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                                {
                                                    node = dwgcChildNodes[dwgc_idx];
                                                    if (node.LocalName.Equals("Fywj", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        if (false == node.HasChildNodes)
                                                            break;
                                                        // On failure a message box is shown and bSuccess is
                                                        // cleared. bNullTable is still set to false, so no
                                                        // empty table is added after a failed write.
                                                        if (false == WriteFywjToPDF(node, bm_dwgc, strTitle))
                                                        {
                                                            MessageBox.Show("生成“单位工程" + strTitle + "汇总表”失败！");
                                                            bSuccess = false;
                                                        }
                                                        bNullTable = false;
                                                        break;
                                                    }
                                                }
                                                // This break, like every later "false == bSuccess"
                                                // break, leaves the Dxgcxx read loop. The check
                                                // after that loop then ends the outer loop, so no
                                                // later unit or project is written.
                                                if (false == bSuccess)
                                                    break;
                                                if (bNullTable)
                                                    WriteFywjEmptyTableToPDF(strTitle, bm_dwgc);
                                            }

                                            // 清单项目 _ ok
                                            bNullTable = true;
                                            // Both begin flags are reset before WriteQdxmDjcsToPDF
                                            // runs for this unit. This section gets no XML node
                                            // and has no empty-table fallback in this method.
                                            bQdxmBegin = false;
                                            bDjcsBegin = false;
                                            if (false == WriteQdxmDjcsToPDF(bm_dwgc, tableNameCn[1]))
                                            {
                                                MessageBox.Show("生成“" + tableNameCn[1] + "”失败！");
                                                bSuccess = false;
                                            }
                                            if (false == bSuccess)
                                                break;

                                            // 清单分析表
                                            if (1 == iJJBType)
                                            {
                                                // The unit-price analysis runs only when iJJBType is
                                                // 1. It is laid out on a rotated, landscape A4 page,
                                                // with the size set before NewPage so the new page
                                                // takes it.
                                                bNullTable = true;
                                                docJJB.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                                                docJJB.NewPage();
                                                if (false == WriteBQAnalysisToPdf("项目编码", "综合单价分析表", bm_dwgc))
                                                {
                                                    MessageBox.Show("生成“" + tableNameCn[2] + "”失败！");
                                                    bSuccess = false;
                                                }
                                                if (false == bSuccess)
                                                    break;
                                                // The && short-circuits: the empty analysis table is
                                                // attempted only while bNullTable is still true
                                                // after the analysis writer. A failure of that empty
                                                // write also stops generation.
                                                if (bNullTable && false == WriteQdCsNullPdf("项目编码", "综合单价分析表", bm_dwgc))
                                                {
                                                    MessageBox.Show("生成“" + tableNameCn[2] + "”空表失败！");
                                                    bSuccess = false;
                                                }
                                                if (false == bSuccess)
                                                    break;
                                            }

                                            // 措施项目 _ ok
                                            bNullTable = true;
                                            // Measure items: only the first Csxm child is used,
                                            // and a Csxm with no children ends the search and
                                            // leaves bNullTable true.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (false == node.HasChildNodes)
                                                        break;

                                                    XmlNodeList csNodes = node.ChildNodes;
                                                    int iCsxmChildCnt = csNodes.Count;

                                                    // Because of the unconditional break below, only the
                                                    // first child of Csxm is examined. ZjCs is written
                                                    // only when it is that first child; otherwise
                                                    // nothing is written and the fallback may apply.
                                                    for (int csidx = 0; csidx < iCsxmChildCnt; ++csidx)
                                                    {
                                                        XmlNode csGroup = csNodes[csidx];
                                                        if (csGroup.LocalName.Equals("ZjCs", StringComparison.CurrentCultureIgnoreCase))
                                                        {
                                                            if (false == WriteCsxmZjCsToPDF(csGroup, bm_dwgc, tableNameCn[3]))
                                                            {
                                                                MessageBox.Show("生成“" + tableNameCn[3] + "”失败！");
                                                                bSuccess = false;
                                                            }
                                                        }
                                                        break;
                                                    }

                                                    // Stops after the first Csxm element, whatever
                                                    // happened inside it.
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            // When bNullTable is still true, an empty measure
                                            // table is written with the ZjCs column set (icolZjCs,
                                            // colNameCnZjCs) under the unit bookmark.
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(3, icolZjCs, colNameCnZjCs, bm_dwgc, 3, 2, 2, 530.0f, 738.0f, 5, 0, false);

                                            // 其它项目
                                            bNullTable = true;
                                            // Other items follow the same pattern as the sections
                                            // after it: the first matching child is used, a
                                            // childless match ends the search with bNullTable
                                            // still true, and a failed write shows a message and
                                            // clears bSuccess.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Qtxm", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteQtxmToPDF(node, bm_dwgc, tableNameCn[4]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[4] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(4, icolQtxm, colNameCnQtmx, bm_dwgc, 2, 0, 0, 530.0f, 738.0f, 2, 0, false);

                                            // 暂列金额  num0
                                            bNullTable = true;
                                            // Provisional sums: same first-match search over the
                                            // unit's children, with the Zlje column set used for
                                            // the empty fallback.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Zlje", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteZljeToPDF(node, bm_dwgc, tableNameCn[5]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[5] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(5, icolZlje, colNameCnZlje, bm_dwgc, 2, 2, 0, 532.0f, 735.0f, 3, 0, false);

                                            // 材料暂估价
                                            bNullTable = true;
                                            // Material provisional prices: same search. The empty
                                            // case goes to WriteClzgEmptyTableToPDF instead of the
                                            // generic empty-table writer.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Clzg", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteClzgToPDF(node, bm_dwgc, tableNameCn[6]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[6] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteClzgEmptyTableToPDF(tableNameCn[6], bm_dwgc);

                                            // 专业工程暂估
                                            bNullTable = true;
                                            // Professional-work provisional sums: same search,
                                            // with the Zygczg column set used for the empty
                                            // fallback.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Zygczg", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteZygczgToPDF(node, bm_dwgc, tableNameCn[7]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[7] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(7, icolZygczg, colNameCnZygczg, bm_dwgc, 2, 2, 0, 532.0f, 735.0f, 3, 0, false);

                                            // 计日工   num0
                                            bNullTable = true;
                                            // Day work: unlike most sections, no empty table is
                                            // written after this search when no Jrg node produced
                                            // output.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Jrg", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteJrgToPDF(node, bm_dwgc, tableNameCn[8]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[8] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;

                                            // 总承包服务费
                                            bNullTable = true;
                                            // General contracting service fee: same search, with
                                            // the Zcbfwf column set for the empty fallback.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Zcbfwf", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteZcbfwfToPDF(node, bm_dwgc, tableNameCn[9]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[9] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(9, icolZcbfwf, colNameCnZcbfwf, bm_dwgc, 3, 3, 0, 532.0f, 738.0f, 0, 1, false);

                                            // 规费和税金
                                            bNullTable = true;
                                            // Fees and taxes: as with day work, no empty table
                                            // follows this search.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Gfsj", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteGfsjToPDF(node, bm_dwgc, tableNameCn[10]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[10] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;

                                            // The settlement section runs only when iJJBType is 1.
                                            // It uses tableNameCn[13] and is placed before the
                                            // sections that use indexes 11 and 12.
                                            if (1 == iJJBType)
                                            {
                                                // 工程项目价款结算总额及合同价款支付申请...
                                                bNullTable = true;
                                                for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                                {
                                                    node = dwgcChildNodes[dwgc_idx];
                                                    if (node.LocalName.Equals("Zjxmjdkzffj", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        if (!node.HasChildNodes)
                                                            break;
                                                        if (!WriteZjxmjdkzffjToPDF(node, bm_dwgc, tableNameCn[13]))
                                                        {
                                                            MessageBox.Show("生成“" + tableNameCn[13] + "”失败！");
                                                            bSuccess = false;
                                                        }
                                                        break;
                                                    }
                                                }
                                                if (false == bSuccess)
                                                    break;
                                                if (bNullTable)
                                                    WriteEmptyTableToPDF(13, icolZjxmjdkzffj, colNameCnZjxmjdkzffj, bm_dwgc, 5, 5, 3, 532.0f, 738.0f, 2, 0, false);
                                            }

                                            // 发包人人工材料设备
                                            bNullTable = true;
                                            // Employer-supplied labour, materials and equipment:
                                            // same search, with the Fbrgycl column set for the
                                            // empty fallback.
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Fbrgycl", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    if (!WriteFbrgyclToPDF(node, bm_dwgc, tableNameCn[11]))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[11] + "”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            if (bNullTable)
                                                WriteEmptyTableToPDF(11, icolFbrgycl, colNameCnFbrgycl, bm_dwgc, 4, 4, 2, 532.0f, 738.0f, -1, -1, false);

                                            // 承包人供应材料
                                            bNullTable = true;
                                            for (int dwgc_idx = 0; dwgc_idx < iDwgcChildNodesCount; ++dwgc_idx)
                                            {
                                                node = dwgcChildNodes[dwgc_idx];
                                                if (node.LocalName.Equals("Cbrgycl", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    if (!node.HasChildNodes)
                                                        break;
                                                    // Contractor-supplied materials get their own
                                                    // portrait page and their own bookmark nested under
                                                    // the unit. The writer receives that bookmark, not
                                                    // bm_dwgc, together with the subtitle suffix as a
                                                    // separate argument.
                                                    docJJB.SetPageSize(iTextSharp.text.PageSize.A4);
                                                    docJJB.NewPage();
                                                    pdTemp = new iTextSharp.text.pdf.PdfDestination(iTextSharp.text.pdf.PdfDestination.FIT);
                                                    cbTemp = writerJJB.DirectContent;
                                                    iTextSharp.text.pdf.PdfOutline bm_cbrgycl = new iTextSharp.text.pdf.PdfOutline(bm_dwgc, pdTemp, tableNameCn[12]);
                                                    if (false == WriteCbrgyclZjxxToPDF(node, bm_cbrgycl, tableNameCn[12], "（适用于造价信息差额调整法）"))
                                                    {
                                                        MessageBox.Show("生成“" + tableNameCn[12] + "（适用于造价信息差额调整法）”失败！");
                                                        bSuccess = false;
                                                    }
                                                    break;
                                                }
                                            }
                                            if (false == bSuccess)
                                                break;
                                            // In the empty case the placeholder is attached
                                            // directly to the unit bookmark, because the dedicated
                                            // bookmark is created only when a Cbrgycl node with
                                            // children is found.
                                            if (bNullTable)
                                                WriteCbrgyclEmptyTableToPDF(tableNameCn[12], bm_dwgc);
                                        }
                                        #endregion
                                    }
                                }

                                else if (XmlNodeType.EndElement == reader.NodeType
                                 && reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    break;

                            } // grouproot while end

                            // Propagates a failure seen inside the project out of the outer read
                            // loop as well.
                            if (false == bSuccess)
                                break;

                            // Moves to the next listDxgc entry only after a whole project has been
                            // handled.
                            iDxgcNum++;
                        }
                    } // total while end 

                    // The reader is closed on the normal path here and on the error path in the
                    // catch below.
                    reader.Close();
                }
                catch (Exception ex)
                {
                    reader.Close();
                    // Any parse or write exception inside the read loop is logged and turned into
                    // a false result. It does not propagate.
                    LogClass.ExceptionLog(ex);
                    bSuccess = false;
                }

                // This cleanup runs after both success and handled failure. It clears dicRcjhz and
                // the unit name and code so they do not carry over into later output.
                dicRcjhz.Clear();
                strDwgcmc = "";
                strDwgcbh = "";

                return bSuccess;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 创建单元格
        /// </summary>
        /// <param name="strCellText"></param>
        /// <param name="iColspan"></param>
        /// <param name="iRowspan"></param>
        /// <param name="bUseAscender"></param>
        /// <param name="iHoriAlign"></param>
        /// <param name="iVerAlign"></param>
        /// <param name="cellInsertTable"></param>
        private void CreateNewCell(string strCellText, iTextSharp.text.Font fontCell, int iColspan, int iRowspan, bool bUseAscender, int iHoriAlign, int iVerAlign, float flBorderWidth, float flBorderWidthBottom, iTextSharp.text.Table cellInsertTable)
        {
            // Builds one table cell whose text is a paragraph in the given font and adds it to
            // cellInsertTable. Zero spans and -1 border widths mean the library defaults are kept.
            iTextSharp.text.Cell cellTemp = null;

            cellTemp = new iTextSharp.text.Cell(new iTextSharp.text.Paragraph(strCellText, fontCell));
            // A span of 0 leaves the library default of one column or row. For example, colspan 3
            // makes the cell cover three of the table's columns.
            if (0 != iColspan)
                cellTemp.Colspan = iColspan;
            if (0 != iRowspan)
                cellTemp.Rowspan = iRowspan;
            // Only true is applied. Passing false leaves the cell's existing UseAscender setting
            // as it is.
            if (bUseAscender)
                cellTemp.UseAscender = bUseAscender;
            // The values are iText Element alignment constants. In the calls here, 0, 1 and 2 are
            // left, center and right, and 4 and 5 are top and middle.
            cellTemp.HorizontalAlignment = iHoriAlign;
            cellTemp.VerticalAlignment = iVerAlign;

            // -1 keeps the default border. Any other value, including 0.0f, sets the whole border
            // width to zero.
            if (-1.0f != flBorderWidth)
                cellTemp.BorderWidth = 0.0f;
            // A bottom width such as 0.5f, applied after the border is zeroed, leaves only a thin
            // line under the cell, which gives underlined value fields. -1 leaves the bottom
            // border unchanged.
            if (-1.0f != flBorderWidthBottom)
                cellTemp.BorderWidthBottom = flBorderWidthBottom;
            cellInsertTable.AddCell(cellTemp);
        }

        /// <summary>
        /// 生成新页头
        /// </summary>
        /// <param name="iPageIdx"></param>
        /// <param name="icolNum"></param>
        /// <param name="arrayFirstText"></param>
        /// <param name="iPrjColSpan"></param>
        /// <param name="iBDColSpan"></param>
        /// <param name="iPageColSpan"></param>
        /// <param name="bReSetColSpan"></param>
        /// <param name="iColSpan"></param>
        /// <param name="bReSetRowSpan"></param>
        /// <param name="iRowSpan"></param>
        /// <param name="pSubTitle"></param>
        /// <param name="subTemp"></param>
        /// <param name="pTemp"></param>
        /// <param name="tempX"></param>
        /// <param name="tempY"></param>
        /// <param name="insertTable"></param>
        private void SetNewPageHeader(int iPageIdx,
            int icolNum, string[] arrayFirstText, int iPrjColSpan, int iBDColSpan, int iPageColSpan,
            bool bReSetColSpan, int iColSpan, bool bReSetRowSpan, int iRowSpan,
            iTextSharp.text.Paragraph pSubTitle, iTextSharp.text.pdf.PdfContentByte subTemp, iTextSharp.text.pdf.PdfTemplate pTemp, float tempX, float tempY,
            iTextSharp.text.Table insertTable)
        {
            // The subtitle paragraph goes into the document before the table is filled, so it sits
            // above the header rows.
            docJJB.Add(pSubTitle);

            // The two information rows that follow are built with zero borders, so only the
            // column-title cells are boxed.
            insertTable.BorderWidth = 0.0f;
            // Only one of the two spans is defaulted. If iPrjColSpan is 0 it becomes 1 and
            // iBDColSpan is left as is; otherwise a zero iBDColSpan becomes 1. For example, (0,0)
            // gives a span of 1 and (3,0) gives 4.
            if (0 == iPrjColSpan)
                iPrjColSpan = 1;
            else if (0 == iBDColSpan)
                iBDColSpan = 1;
            // First info row: the project name from strGcmc, left-aligned and top-aligned across
            // iPrjColSpan + iBDColSpan columns.
            CreateNewCell("工程名称：" + strGcmc, fontSun12, iPrjColSpan + iBDColSpan, 0, true, 0, 4, 0.0f, -1.0f, insertTable);
            // The template is drawn at absolute coordinates on the given content layer,
            // independent of where the table rows fall.
            subTemp.AddTemplate(pTemp, tempX, tempY);
            // The page label for iPageIdx is right-aligned in the remaining iPageColSpan columns.
            CreateNewCell("第" + iPageIdx.ToString() + "页      ", fontSun12, iPageColSpan, 0, true, 2, 4, 0.0f, -1.0f, insertTable);

            // Second info row: the section number from strBiaoDuanNO, with a blank cell of the
            // same span on the right.
            CreateNewCell("标段：" + strBiaoDuanNO, fontSun12, iPrjColSpan + iBDColSpan, 0, true, 0, 4, 0.0f, -1.0f, insertTable);
            CreateNewCell("  ", fontSun12, iPageColSpan, 0, true, 2, 4, 0.0f, -1.0f, insertTable);

            // Writes icolNum - 1 column-title cells taken from arrayFirstText, which must
            // therefore hold at least that many entries.
            for (int idx = icolNum - 1, cell = 0; cell < idx; ++cell)
            {
                if (bReSetColSpan)
                    iColSpan = (1 == cell ? 2 : 0);
                // With bReSetRowSpan, every title cell spans two rows, leaving room for a
                // sub-header row added by the caller.
                if (bReSetRowSpan)
                    iRowSpan = 2;
                // Column titles use bold 10-point text, centered and middle-aligned, with default
                // borders.
                CreateNewCell(arrayFirstText[cell], fontBoldSun10, iColSpan, iRowSpan, true, 1, 5, -1.0f, -1.0f, insertTable);
            }
        }

        /// <summary>
        /// 获得当前日期
        /// </summary>
        /// <returns></returns>
        private string GetDate(string strDate)
        {
            // A null or empty input leaves strCurDate empty, which fails to parse below.
            string strCurDate = "";

            if (!string.IsNullOrEmpty(strDate))
                strCurDate = strDate;

            DateTime dtDate;
            // Parsing uses the current culture. Any text that does not parse falls back to the
            // current local date rather than raising an error.
            if (!DateTime.TryParse(strCurDate, out dtDate))
                dtDate = DateTime.Now;
            // Produces year, month and day without leading zeros, each number followed by a space
            // and its Chinese unit character and separated by spaces.
            strCurDate = dtDate.Year.ToString() + " 年 " + dtDate.Month.ToString() + " 月 " + dtDate.Day.ToString() + " 日";

            return strCurDate;
        }

        /// <summary>
        /// decNum非0则输出解析值，否则返回“ ”或“0”
        /// </summary>
        /// <param name="decNum"></param>
        /// <param name="iReserve">保留位数</param>
        /// <returns></returns>
        private string GetNumString(decimal decNum, int iReserve = 2)
        {
            // The text used for a value treated as zero depends on the table type: a blank when
            // iJJBType is 0, otherwise "0".
            string strNum = "";
            if (0 == this.iJJBType)
                strNum = " ";
            else
                strNum = "0";
            // The zero threshold depends on the number of decimals kept. For 4 decimals it is
            // 0.000005, for 6 it is 0.00000005, and for 2 or any other value it stays 0.0005.
            decimal decZeroVerify = 0.0005m;
            if (4 == iReserve)
            {
                decZeroVerify = 0.000005m;
            }
            else if (6 == iReserve)
            {
                decZeroVerify = 0.00000005m;
            }
            // Values whose magnitude is at or below the threshold give the zero text. For example,
            // 0.0004 with 2 decimals returns " " or "0".
            if (Math.Abs(decNum) > decZeroVerify)
            {
                // Halves round away from zero. For example, 12.345 with 2 decimals becomes 12.35,
                // printed as "12.35" with the current culture's decimal separator.
                decNum = Math.Round(decNum, iReserve, MidpointRounding.AwayFromZero);
                strNum = decNum.ToString();
            }

            return strNum;
        }

        /// <summary>
        /// 组标封面和扉页
        /// </summary>
        private void CreateZbKzjFm(string strBookmark, string strTitle)
        {
            // Four bold fonts are built on each call: 24-point for the title, 14-point for labels,
            // and two 20-point variants for the project line.
            iTextSharp.text.Font fontZbKzjFmTitle = new iTextSharp.text.Font(baseSunFont, 24.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbKzjFm14Bold = new iTextSharp.text.Font(baseSunFont, 14.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbKzjFm20Bold = new iTextSharp.text.Font(bfHei, 20.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbKzjFm20_1Bold = new iTextSharp.text.Font(baseSunFont, 20.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            
            // 封面
            pdTemp = new iTextSharp.text.pdf.PdfDestination(iTextSharp.text.pdf.PdfDestination.FIT);
            cbTemp = writerJJB.DirectContent;
            rootOutline = cbTemp.RootOutline;
            iTextSharp.text.pdf.PdfOutline bmOutline_Fm = new iTextSharp.text.pdf.PdfOutline(rootOutline, pdTemp, strBookmark);

            // Blank paragraphs serve as vertical spacing between the table blocks of the cover.
            iTextSharp.text.Paragraph ghParaTemp = new iTextSharp.text.Paragraph("  ", fontSun12);
            docJJB.Add(ghParaTemp);

            // Six relative column widths. Each row below uses spans that add up to six, so each
            // row fills the table exactly.
            int[] colWidths = { 15, 18, 22, 20, 15, 10 };
            iTextSharp.text.Table tableZbKzjFm = new iTextSharp.text.Table(colWidths.GetLength(0));
            tableZbKzjFm.SetWidths(colWidths);
            tableZbKzjFm.BorderWidth = 0.0f;
            tableZbKzjFm.WidthPercentage = 100;
            tableZbKzjFm.Cellpadding = 1.0f;
            tableZbKzjFm.Cellspacing = 1.0f;

            // Project row: blank, then the project name across three columns with only a thin
            // underline, then "工程" and a blank cell, giving 1+3+1+1 = 6 columns.
            CreateNewCell(" ", fontZbKzjFm20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(arrayZKTFmEn[0], fontZbKzjFm20_1Bold, 3, 0, true, 1, 5, -1.0f, 0.5f, tableZbKzjFm);
            CreateNewCell("工程", fontZbKzjFm20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(" ", fontZbKzjFm20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            docJJB.Add(tableZbKzjFm);
            // The same table object is emptied and refilled for each block, so spacing paragraphs
            // can be placed between blocks.
            tableZbKzjFm.DeleteAllRows();

            ghParaTemp = new iTextSharp.text.Paragraph("  ", fontZbKzjFmTitle);
            docJJB.Add(ghParaTemp);
            // The title spans all six columns and is centered.
            CreateNewCell(strTitle, fontZbKzjFmTitle, 6, 0, true, 1, 5, 0.0f, -1.0f, tableZbKzjFm);
            docJJB.Add(tableZbKzjFm);
            tableZbKzjFm.DeleteAllRows();

            // Seven blank title-size paragraphs push the signature blocks toward the lower part of
            // the page.
            for (int i = 0; i < 7; ++i)
            {
                ghParaTemp = new iTextSharp.text.Paragraph("  ", fontZbKzjFmTitle);
                docJJB.Add(ghParaTemp);
            }

            // Label row: blank (1), label (1), underlined value from arrayZKTFmEn (2) and blank
            // (2), totalling six columns.
            CreateNewCell(" ", fontZbKzjFm14Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(arrayZKTFmCn[0], fontZbKzjFm14Bold, 0, 0, true, 1, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(arrayZKTFmEn[1], fontZbKzjFm14Bold, 2, 0, true, 0, 5, -1.0f, 0.5f, tableZbKzjFm);
            CreateNewCell(" ", fontZbKzjFm20Bold, 2, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            docJJB.Add(tableZbKzjFm);
            tableZbKzjFm.DeleteAllRows();

            ghParaTemp = new iTextSharp.text.Paragraph("  ", fontZbKzjFm14Bold);
            docJJB.Add(ghParaTemp);
            CreateNewCell(" ", fontZbKzjFm14Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(arrayZKTFmCn[1], fontZbKzjFm14Bold, 0, 0, true, 1, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(arrayZKTFmEn[2], fontZbKzjFm14Bold, 2, 0, true, 0, 5, -1.0f, 0.5f, tableZbKzjFm);
            CreateNewCell(" ", fontZbKzjFm20Bold, 2, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            docJJB.Add(tableZbKzjFm);
            tableZbKzjFm.DeleteAllRows();

            ghParaTemp = new iTextSharp.text.Paragraph("  ", fontZbKzjFm14Bold);
            docJJB.Add(ghParaTemp);
            // Date row: two blank columns, then the formatted date from arrayZKTFmEn[7] across the
            // other four.
            CreateNewCell(" ", fontZbKzjFm14Bold, 2, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            CreateNewCell(GetDate(arrayZKTFmEn[7]), fontZbKzjFm14Bold, 4, 0, true, 0, 5, 0.0f, -1.0f, tableZbKzjFm);
            docJJB.Add(tableZbKzjFm);
            tableZbKzjFm.DeleteAllRows();
        }

        /// <summary>
        /// 组标封二，封三
        /// </summary>
        private void CreateZbFei()
        {
            // Unlike the cover, this page always starts with NewPage, so the inner cover opens on
            // its own page.
            docJJB.NewPage();
            iTextSharp.text.Font fontZbFeiTitle = new iTextSharp.text.Font(baseSunFont, 24.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbFei14Bold = new iTextSharp.text.Font(baseSunFont, 14.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbFei20Bold = new iTextSharp.text.Font(bfHei, 20.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);
            iTextSharp.text.Font fontZbFei20_1Bold = new iTextSharp.text.Font(baseSunFont, 20.0f, iTextSharp.text.Font.BOLD, iTextSharp.text.Color.BLACK);

            // 封二，封三
            pdTemp = new iTextSharp.text.pdf.PdfDestination(iTextSharp.text.pdf.PdfDestination.FIT);
            cbTemp = writerJJB.DirectContent;
            rootOutline = cbTemp.RootOutline;
            // The bookmark is titled arrayFmBookmark[3] and sits at the document root.
            iTextSharp.text.pdf.PdfOutline bmOutline_Fei = new iTextSharp.text.pdf.PdfOutline(rootOutline, pdTemp, arrayFmBookmark[3]);
            iTextSharp.text.Paragraph fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun12);
            docJJB.Add(fpParaTemp);

            int[] colWidths = { 15, 18, 22, 20, 15, 10 };
            iTextSharp.text.Table tableZbFei = new iTextSharp.text.Table(colWidths.GetLength(0));
            tableZbFei.SetWidths(colWidths);
            tableZbFei.BorderWidth = 0.0f;
            tableZbFei.WidthPercentage = 100;
            tableZbFei.Cellpadding = 1.0f;
            tableZbFei.Cellspacing = 1.0f;

            CreateNewCell(" ", fontZbFei20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbFei);
            CreateNewCell(arrayZKTFmEn[0], fontZbFei20_1Bold, 3, 0, true, 1, 5, -1.0f, 0.5f, tableZbFei);
            CreateNewCell("工程", fontZbFei20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbFei);
            CreateNewCell(" ", fontZbFei20Bold, 0, 0, true, 0, 5, 0.0f, -1.0f, tableZbFei);
            docJJB.Add(tableZbFei);
            tableZbFei.DeleteAllRows();

            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontZbFeiTitle);
            docJJB.Add(fpParaTemp);
            // Same header layout as the cover, but the six-column title is taken from
            // arrayFmBookmark[6].
            CreateNewCell(arrayFmBookmark[6], fontZbFeiTitle, 6, 0, true, 1, 5, 0.0f, -1.0f, tableZbFei);
            docJJB.Add(tableZbFei);
            tableZbFei.DeleteAllRows();

            // Four blank 20-point paragraphs separate the title from the signature grid.
            for (int i = 0; i < 4; ++i)
            {
                fpParaTemp = new iTextSharp.text.Paragraph("  ", fontZbFei20_1Bold);
                docJJB.Add(fpParaTemp);
            }
            // The signature grid is written with the 14-point bold font built above.
            WriteZbKzjFei(fontZbFei14Bold);
        }

        /// <summary>
        /// 写组标控制经费（封二，封三）
        /// </summary>
        private void WriteZbKzjFei(iTextSharp.text.Font fontSun14)
        {
            // Five columns: label, value, a narrow gap, label, value. The 4-wide middle column
            // keeps the left and right pairs apart.
            int[] colWidths = { 20, 28, 4, 20, 28 };
            iTextSharp.text.Table tableFei = new iTextSharp.text.Table(colWidths.GetLength(0));
            tableFei.SetWidths(colWidths);
            tableFei.BorderWidth = 0.0f;
            tableFei.Cellpadding = 2.0f;
            tableFei.Cellspacing = 2.0f;
            tableFei.WidthPercentage = 100;

            // First row: labels from arrayZKTFmCn[0] and [1], with underlined values from
            // arrayZKTFmEn[1] and [2].
            CreateNewCell(arrayZKTFmCn[0], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[1], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[1], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[2], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            docJJB.Add(tableFei);
            tableFei.DeleteAllRows();
            iTextSharp.text.Paragraph fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            // This block holds two rows. The first has arrayZKTFmCn[2] spanning two columns on
            // each side of the gap (2+1+2), and the second pairs labels Cn[3] with values En[3]
            // and En[4].
            CreateNewCell(arrayZKTFmCn[2], fontSun14, 2, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[2], fontSun14, 2, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[3], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[3], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[3], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[4], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            docJJB.Add(tableFei);
            tableFei.DeleteAllRows(); // 第二行
            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            // Third block: labels from arrayZKTFmCn[4] and [5] with underlined values from
            // arrayZKTFmEn[5] and [6].
            CreateNewCell(arrayZKTFmCn[4], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[5], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[5], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmEn[6], fontSun14, 0, 0, true, 1, 5, 0.0f, 0.5f, tableFei);
            docJJB.Add(tableFei);
            tableFei.DeleteAllRows(); // 第三行
            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            fpParaTemp = new iTextSharp.text.Paragraph("  ", fontSun14);
            docJJB.Add(fpParaTemp);
            // Last row: labels from arrayZKTFmCn[6] and [7], each followed by a date formatted by
            // GetDate from arrayZKTFmEn[7] or [8]. Text that does not parse shows the current
            // date.
            CreateNewCell(arrayZKTFmCn[6], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(GetDate(arrayZKTFmEn[7]), fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(" ", fontSun14, 0, 0, true, 1, 1, 0.0f, -1.0f, tableFei);
            CreateNewCell(arrayZKTFmCn[7], fontSun14, 0, 0, true, 0, 5, 0.0f, -1.0f, tableFei);
            CreateNewCell(GetDate(arrayZKTFmEn[8]), fontSun14, 0, 0, true, 1, 5, 0.0f, -1.0f, tableFei);
            docJJB.Add(tableFei);
            tableFei.DeleteAllRows(); // 第四行
        }
    }
}
