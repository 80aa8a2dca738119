/*
 * Checks a bid file against a spreadsheet control and loads bid and variable data into lookup
 * dictionaries. CompareTb works in four steps: it replaces the named check sheet in the AxCell
 * control, loads the XML, and finds JingJiBiao either nested in XiangMuInfo or at the top level.
 * It then hands that node to CompareTbzj and each Gcxx unit to CheckGcxx, sharing the file path,
 * control, margin, unit name and unit number through form fields. SaveBstoDic walks the biaoshu
 * section and stores attributes as Value entries under prefixed keys, keeping the first value
 * stored for any key and using ConvertNumToWord to turn document codes into names. SaveXMLtoDic
 * reads a flat variable store in which a later entry replaces an earlier one, and SetCellFormat
 * fixes the column layout of sheet 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
 
namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        /// <summary>
        /// Rebuilds the check sheet, then walks the bid file and checks the totals and each unit
        /// project. A param of 0 becomes 0.001, so later comparisons always keep a nonzero margin.
        /// The sheet is built before the file-existence test, so a missing file still leaves an
        /// empty check sheet behind.
        /// </summary>
        public void CompareTb(double param, string xmlfile, AxCELL50Lib.AxCell ax)
        {
            // The arguments are copied into form fields instead of being passed along. The later
            // calls to CompareTbzj and CheckGcxx receive only a node, a unit index and the sheet
            // index, so anything else from this call reaches them through these fields, which stay
            // set after the method returns.
            xmlfilepath = xmlfile;
            axcelljs = ax;
            ddif = param;

            // Only an exact zero is replaced. A negative or very small nonzero param is kept as
            // given, so a caller passing 0.0005 gets a smaller margin than a caller passing 0.
            if (ddif == 0) { ddif = 0.001; }

            // npage is the index of the freshly built check sheet, and it is the only sheet index
            // handed to the row-writing calls further down.
            int npage;
            // Only the first sheet with this label is deleted. The break also matters because
            // sheet indexes shift after a deletion, so the loop must not keep running with the old
            // count.
            for (int i = 0; i < axcelljs.GetTotalSheets(); i++)
            {
                // The label test is an exact string match. A sheet whose label differs by even one
                // character is left in place, and the run then ends with both that sheet and the
                // new one.
                if (axcelljs.GetSheetLabel(i) == "计算符合性检查")
                {
                    // Deleting before the insert below means repeated runs replace the previous
                    // check sheet instead of stacking copies, as long as its label was not
                    // changed.
                    axcelljs.DeleteSheet(i, 1);
                    break;
                }
            }

            // The new sheet is appended after the last one, so its index is the total minus one.
            // That is why npage is taken from GetTotalSheets after the insert.
            axcelljs.InsertSheet(axcelljs.GetTotalSheets(), 1);
            axcelljs.ShowPageBreak(0);
            npage = axcelljs.GetTotalSheets() - 1;
            // This is the same literal the search loop above compares against, so the next call to
            // CompareTb can find and remove this sheet. Changing one literal without the other
            // stops that replacement.
            axcelljs.SetSheetLabel(npage, "计算符合性检查");
            // Row and column counts are set on the current sheet rather than on npage. This relies
            // on the newly inserted sheet being the current one at this point.
            axcelljs.SetRows(1, axcelljs.GetCurSheet());
            // The sheet starts with a single row and five columns. No other row count is set in
            // this method.
            axcelljs.SetCols(5, axcelljs.GetCurSheet());
            // The default row height of 30 is set on npage itself, not on the current sheet.
            axcelljs.SetDefaultRowHeight(npage, 1, 30);

            // Because this test follows the sheet work, the control is changed even when the file
            // is absent. The method returns nothing, so the caller cannot tell this case from a
            // successful run except by the message box.
            if (!System.IO.File.Exists(xmlfilepath))
            {
                MessageBox.Show("没有发现文件，请确认!!");
                return;
            }
            // A fresh document is created on every call, so nothing from an earlier comparison
            // survives in it.
            XmlDocument bsysdoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the bid file are never
            // fetched.
            bsysdoc.XmlResolver = null;
            // nCount is shared by both layout branches below. Only one of them runs per call, so
            // the first checked Gcxx is always given index 0.
            int nCount = 0;
            try
            {
                // A malformed or unreadable file makes Load throw. The catch at the end turns that
                // into a message box with the exception text, after the empty sheet has already
                // been built.
                bsysdoc.Load(xmlfilepath);
                // FirstChild.NextSibling skips the first node of the document, normally the XML
                // declaration. nodelist is reassigned before it is used.
                XmlNodeList nodelist = bsysdoc.FirstChild.NextSibling.ChildNodes;
                // nodetemp starts at the node after the document's first node and serves as the
                // cursor for the top-level search that follows.
                XmlNode nodetemp = bsysdoc.FirstChild.NextSibling;

                // Skips comments and whitespace to the first element. If there is no element, a
                // NullReferenceException is raised and the catch below reports it.
                for (; nodetemp.NodeType != XmlNodeType.Element; nodetemp = nodetemp.NextSibling) { }

                // Steps through siblings until the root of interest is found. Two layouts are
                // accepted: JingJiBiao nested inside XiangMuInfo, or JingJiBiao at the top level.
                while (nodetemp != null && nodetemp.LocalName != "XiangMuInfo" && nodetemp.LocalName != "JingJiBiao")
                {
                    nodetemp = nodetemp.NextSibling;

                    // The sibling step can land on a comment, a processing instruction or a
                    // whitespace node. This inner skip moves on until an element is reached, so
                    // the while condition only ever compares element names.
                    if (nodetemp.NodeType != XmlNodeType.Element)
                    {
                        for (; nodetemp.NodeType != XmlNodeType.Element; nodetemp = nodetemp.NextSibling) { }
                    }
                }
                // If the loop ended because no sibling matched, nodetemp is null here and reading
                // LocalName throws. That exception reaches the catch and is shown as a message,
                // and the sheet stays empty.
                if (nodetemp.LocalName == "XiangMuInfo" && nodetemp.HasChildNodes)
                {
                    nodelist = nodetemp.ChildNodes;

                    // Children of XiangMuInfo are scanned in document order, and elements with
                    // other names that come before JingJiBiao are passed over.
                    for (int i = 0; i < nodelist.Count; i++)
                    {
                        if (nodelist[i].LocalName == "JingJiBiao")
                        {
                            // An empty JingJiBiao ends the search, and no unit project is checked.
                            if (!nodelist[i].HasChildNodes) break;

                            // The bid totals are checked before any unit project, so their rows
                            // come first on the sheet.
                            CompareTbzj(nodelist[i], npage);

                            // Only direct children of JingJiBiao are examined. A Gcxx nested any
                            // deeper is not reached by this loop.
                            XmlNodeList templist = nodelist[i].ChildNodes;
                            for (int j = 0; j < templist.Count; j++)
                            {

                                // LocalName ignores any namespace prefix, so a prefixed Gcxx
                                // element is accepted just like an unprefixed one.
                                if (templist[j].LocalName == "Gcxx" && templist[j].HasChildNodes)
                                {
                                    // From here on nodetemp holds the current unit and no longer
                                    // points at XiangMuInfo. Nothing later in this branch reads
                                    // the old value.
                                    nodetemp = templist[j];
                                    // Dwgcmc and Dwgcbh must be present on every Gcxx. If one is
                                    // missing, an exception is thrown and the catch stops checking
                                    // all remaining units. The name and number are stored in
                                    // fields before CheckGcxx runs for that unit.
                                    strDwmc = nodetemp.Attributes.GetNamedItem("Dwgcmc").Value;
                                    strDwbh = nodetemp.Attributes.GetNamedItem("Dwgcbh").Value;
                                    // This call must stay after the two field assignments above.
                                    // The unit name and number reach CheckGcxx only through
                                    // strDwmc and strDwbh, not through its parameters.
                                    CheckGcxx(templist[j], nCount, npage);
                                    // nCount only counts Gcxx nodes that have children, giving
                                    // each checked unit its 0-based position.
                                    nCount++;
                                }
                            }
                            // Only the first JingJiBiao under XiangMuInfo is processed.
                            break;
                        }
                    }
                }
                else if (nodetemp.LocalName == "JingJiBiao" && nodetemp.HasChildNodes)
                {
                    // This branch handles a top-level JingJiBiao in the same order as the nested
                    // branch: totals first, then each Gcxx that has children. It needs no break
                    // because only this one element is processed.
                    XmlNode xtemp = nodetemp;
                    if (xtemp.HasChildNodes)
                    {
                        // CompareTbzj gets the same sheet index as every unit check, so the totals
                        // rows and the unit rows share one sheet.
                        CompareTbzj(xtemp, npage);
                        XmlNodeList templist = xtemp.ChildNodes;
                        for (int j = 0; j < templist.Count; j++)
                        {
                            if (templist[j].LocalName == "Gcxx" && templist[j].HasChildNodes)
                            {
                                nodetemp = templist[j];
                                strDwmc = nodetemp.Attributes.GetNamedItem("Dwgcmc").Value;
                                strDwbh = nodetemp.Attributes.GetNamedItem("Dwgcbh").Value;
                                // As in the nested branch, the index passed here is the number of
                                // units checked before this one, so the third checked unit gets 2.
                                CheckGcxx(templist[j], nCount, npage);
                                nCount++;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any failure is only shown as a message. Rows already written to the sheet stay
                // there.
                MessageBox.Show(err.Message);
            }
        }


        //保存报价信息到字典中
        private bool SaveBstoDic(string strfilepath, Dictionary<string, Value> dictemp)
        {
            //评标办法
            string[] strpBBF1 ={ "PBBF", "TechAB", "TechPFLX", "TechPWLimit", "PriceTotal", "TechTotal", "ManageTotal", "OtherTotal", "ShiGongHZ" };
            // The arrays in each group line up by index: the attribute name in the XML, the
            // dictionary key, and the description. Keys already in dictemp are never overwritten,
            // so the value loaded first wins.
            string[] strpBBF2 ={ "", "", "技术标评审类型", "技术标评委分界点", "投标报价总分", "施工组织设计总分", "项目管理机构总分", "其他评分因素总分", "施工组织设计得分汇总方式" };    
            //评标办法中EconomicPbbf
            string[] strpBBF3 = { "IsGSJZZ", "RemoveMax", "RemoveMin", "Pjjxs", "RemoveMaxMin", "RemoveMinMin", "Sfkf", "Xfkf", "Zf", "GSShuoMing" };
            // These descriptions pair by index with strpBBF3. For this group the keys are the bare
            // attribute names from strpBBF3, with no prefix and no Xh suffix, so only one
            // economicpbbf set can exist in dictemp.
            string[] strpBBF4 = { "基准价计算方法", "去掉最高报价的个数", "去掉最低报价的个数", "平均值系数", "若小于去掉最高报价的个数", "若小于去掉最低报价的个数", "偏离基准值上浮1%扣的分值", "偏离基准值下浮1%扣的分值", "偏差总分", "公式说明" };

            // This group is used for othereconomic items. Unlike the other four names, HuiZongType
            // keeps its bare name in the key array, so its key is HuiZongType followed by Xh, for
            // example "HuiZongType2".
            string[] strpWPFYS1 ={ "Psys", "Psbz", "MaxDF", "MinDF", "HuiZongType" };
            // The key arrays add a section prefix because several sections use the same attribute
            // names. For example, Psys becomes otPsys here and sgPsys for construction design.
            string[] strpWPFYS2 ={ "otPsys", "otPsbz", "otMaxDF", "otMinDF", "HuiZongType" };
            string[] strpWPFYS3 ={ "评审因素", "评审标准", "上区间", "下区间", "汇总得分方式" };
            //施工组织设计 技术标
            string[] strSgpsys1 ={ "Psys", "Psbz", "MaxDF", "MinDF" };
            // The sg keys are shared by sgzzsjps and techps items. A techps item and a sgzzsjps
            // item with the same Xh write to the same keys, and whichever comes first keeps its
            // values.
            string[] strSgpsys2 ={ "sgPsys", "sgPsbz", "sgMaxDF", "sgMinDF" };
            string[] strSgpsys3 ={ "施工组织设计评审因素", "施工组织设计评审标准", "施工组织设计上区间", "施工组织设计下区间" };
            // These codes pair by index with the grade names on the next line. They are used to
            // build keys for grade-score entries.
            string[] strSgpsys4 ={ "you", "lan", "yib", "cha", "wuo" };
            // Each child's DJ attribute is compared with these grade names. The matching code from
            // the line above goes into the entry key, and the name goes into the description.
            string[] strSgpsys5 ={ "优", "良", "一般", "差", "无" };

            //项目管理机构
            string[] strxmgljgps1 ={ "Psys", "Psbz", "MaxDF", "MinDF" };
            // The xm keys serve xmgljgps items under pbbfset. They are separate from the jg and jl
            // keys below, which come from the xmgljg section and carry no Xh.
            string[] strxmgljgps2 ={ "xmPsys", "xmPsbz", "xmMaxDF", "xmMinDF" };
            string[] strxmgljgps3 ={ "项目管理机构评审因素", "项目管理机构评审标准", "项目管理机构上区间", "项目管理机构下区间" };
            //其他评分因素
            string[] strqtps1 ={ "Psys", "Psbz", "MaxDF", "MinDF" };
            // The qtyq group further down also uses a qt prefix. Its attribute names (CLYQ, YQNR,
            // TBRLCL) do not overlap with Psys, Psbz, MaxDF or MinDF, so the two groups never
            // produce the same key.
            string[] strqtps2 ={ "qtPsys", "qtPsbz", "qtMaxDF", "qtMinDF" };
            string[] strqtps3 ={ "其他评分因素评审因素", "其他评分因素评审标准", "其他评分因素评审上区间", "其他评分因素评审下区间" };

            //项目管理机构类1
            string[] strxmgljgzc1 ={ "CLYQ", "ZXKCL", "TBRKCL", "QTCLMC" };
            // Keys for the xmgljgzc child of xmgljg. Only TBRKCL at index 2 is converted, looked
            // up as jgTBRKCL.
            string[] strxmgljgzc2 ={ "jgCLYQ", "jgZXKCL", "jgTBRKCL", "jgQTCLMC" };
            string[] strxmgljgzc3 ={ "主要要求", "企业资料库材料", "企业资料库材料", "其它材料" };
            //项目管理机构类2
            string[] strxmgljgjl1 ={ "CLYQ", "ZXKCL", "TBRKCL", "QTCLMC" };
            // Keys for the xmjlzg child. Indexes 1 and 2 are converted as jlZXKCL and jlTBRKCL,
            // which map to different document tables in ConvertNumToWord.
            string[] strxmgljgjl2 ={ "jlCLYQ", "jlZXKCL", "jlTBRKCL", "jlQTCLMC" };
            string[] strxmgljgjl3 ={ "主要材料", "中心库材料", "企业资料库材料", "其它材料" };
            //资质能力评审要求
            string[] strzzhsps1 ={ "CLYQ", "ZXKCL" };
            // Keys for the zizhi child of zghsps. Only ZXKCL at index 1 is converted, looked up as
            // zzZXKCL.
            string[] strzzhsps2 ={ "zzCLYQ", "zzZXKCL" };
            string[] strzzhsps3 ={ "主要要求", "中心库材料" };
            //业绩要求
            string[] strzzhspsjn1 ={ "LSXMYQ", "NFYQ", "ZXKCL", "QTCLMC" };
            // Keys for the yeji child. Index 2, ZXKCL, is converted, looked up as jnZXKCL.
            string[] strzzhspsjn2 ={ "jnLSXMYQ", "jnNFYQ", "jnZXKCL", "jnQTCLMC" };
            string[] strzzhspsjn3 ={ "主要要求", "年份要求", "中心库材料", "其它材料" };
            //财务要求
            string[] strzzhspscw1 ={ "Cwyq", "NFYQ", "TBRKCL" };
            // Keys for the caiwu child. The first key is the attribute name itself, Cwyq, with no
            // cw prefix. TBRKCL at index 2 is converted, looked up as cwTBRKCL.
            string[] strzzhspscw2 ={ "Cwyq", "cwNFYQ", "cwTBRKCL" };
            string[] strzzhspscw3 ={ "主要要求", "年份要求", "中心库材料" };
            //信誉要求
            string[] strzzhspsxy1 ={ "CLYQ", "YQNR", "TBRKCL" };
            // Keys for the xinyu child. None of its values are converted.
            string[] strzzhspsxy2 ={ "xyCLYQ", "xyYQNR", "xyTBRKCL" };
            string[] strzzhspsxy3 ={ "主要要求", "诉讼要求内容", "诉讼及要求情况" };
            //其它要求
            string[] strzzhpsqt1 ={ "CLYQ", "YQNR", "TBRLCL" };
            // Keys for the qtyq child. Its values are also stored as read.
            string[] strzzhpsqt2 ={ "qtCLYQ", "qtYQNR", "qtTBRLCL" };
            string[] strzzhpsqt3 ={ "主要要求", "正在施工项目和新承接项目情况", "其它要求" };

            // strdj holds the Xh of the current item and is appended to its keys. strpf and strfz
            // collect grade names and scores for one sgzzsjps or techps item at a time.
            string strdj = "";
            string strpf = "";
            string strfz = "";
            // strpbbf and strtechpflx are fields. They are reset here so values from a previously
            // read file cannot carry over.
            strpbbf = "";
            strtechpflx = "";
            try
            {
                // A missing file returns false without a message, while a read failure below shows
                // a message first. Callers get the same result for both, but the user only sees a
                // message in the second case.
                if (!System.IO.File.Exists(strfilepath))
                {
                    return false;
                }
                XmlDocument docxml = new XmlDocument();
                docxml.XmlResolver = null;
                // Load throws on malformed XML, and the catch at the end turns that into a message
                // and false.
                docxml.Load(strfilepath);

                XmlNode node1, node2,node3,node4;
                // Searches for the biaoshu element, ignoring case. If a node has children, the
                // search descends into its first child named biaoshu; otherwise it moves on to the
                // next sibling.
                XmlNode ntemp = docxml.FirstChild.NextSibling;
                string strname = ntemp.LocalName.ToLower();

                // biaoshu is found only when it is a top-level node from the second one onward, or
                // a direct child of such a node; deeper nesting is not searched. When a child
                // matches, ntemp becomes that child, and the loop's update step reads "biaoshu"
                // from it, which ends the loop.
                for (; ntemp != null && strname != "biaoshu"; strname = ntemp.LocalName.ToLower())
                {
                    if (ntemp.HasChildNodes)
                    {
                        for (int i = 0; i < ntemp.ChildNodes.Count; i++)
                        {
                            node1 = ntemp.ChildNodes[i];
                            // strname is overwritten by each child's name. If no child matches, it
                            // holds the last child's name, which fails the test below and sends
                            // the search to the next sibling.
                            strname = node1.LocalName.ToLower();

                            if (strname == "biaoshu")
                            {
                                ntemp = node1;
                                break;
                            }
                        }                        
                    }
                    if (strname != "biaoshu")
                    {
                        ntemp = ntemp.NextSibling;
                    }
                }
                // If no biaoshu element was reached, the method reports an error and returns
                // false.
                if (strname == "biaoshu")
                {
                    // File-level attributes are stored only when the key is not already present.
                    if (ntemp.Attributes.GetNamedItem("DaYiDate") != null && dictemp.ContainsKey("DaYiDate")==false)
                    {
                        // Entries created in this method only get str and shuoming. Their type is
                        // left at its default, unlike entries from SaveXMLtoDic.
                        Value vtemp;
                        vtemp = new Value();
                        vtemp.str = ntemp.Attributes.GetNamedItem("DaYiDate").Value;
                        vtemp.shuoming = "答疑时间";
                        dictemp.Add("DaYiDate", vtemp);
                    }
                    if (ntemp.Attributes.GetNamedItem("IsUseYCPingBiao") != null && dictemp.ContainsKey("IsUseYCPingBiao") == false)
                    {
                        Value vtemp;
                        vtemp = new Value();
                        vtemp.str = ntemp.Attributes.GetNamedItem("IsUseYCPingBiao").Value;
                        vtemp.shuoming = "是否采用远程抨标";
                        dictemp.Add("IsUseYCPingBiao", vtemp);
                    }
                    // Only three child names of biaoshu are acted on: pfmethod, xmgljg and zghsps.
                    // Any other child is passed over.
                    if (ntemp.HasChildNodes)
                    {
                        for (int i = 0; i < ntemp.ChildNodes.Count; i++)
                        {
                            node1 = ntemp.ChildNodes[i];
                            // strname is set from each child's name at the start of every pass. So
                            // the inner loops that reuse it for other names cannot affect which
                            // branch the next child takes.
                            strname = node1.LocalName.ToLower();

                            if (strname == "pfmethod")
                            {
                                if (node1.HasChildNodes)
                                {
                                    for (int j = 0; j < node1.ChildNodes.Count; j++)
                                    {
                                       node3 = node1.ChildNodes[j];
                                        strname = node3.LocalName.ToLower();
                                        // The pbbfset attributes are read before its children, and
                                        // that order matters. The PBBF value placed in strpbbf
                                        // during this step is what enables grade-score collection
                                        // for the sgzzsjps and techps children later in the same
                                        // pass.
                                        if (strname == "pbbfset")
                                        {

                                            // GetLength(0) of a one-dimensional array is its
                                            // length, so k covers every index shared by strpBBF1
                                            // and strpBBF2.
                                            for (int k = 0; k < strpBBF1.GetLength(0); k++)
                                            {
                                                if (dictemp.ContainsKey(strpBBF1[k]) == false && node3.Attributes.GetNamedItem(strpBBF1[k]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    // Indexes 4 to 7 are total scores and get the "分"
                                                    // unit appended. For example, PriceTotal "60"
                                                    // becomes "60分".
                                                    if (k == 4 || k == 5 || k == 6 || k == 7)
                                                    {
                                                        vtemp.str = node3.Attributes.GetNamedItem(strpBBF1[k]).Value + "分";
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node3.Attributes.GetNamedItem(strpBBF1[k]).Value;
                                                    }
                                                    // PBBF and TechPFLX are also kept in fields. PBBF
                                                    // equal to "1" later turns on collecting the grade
                                                    // scores.
                                                    if (k == 0)
                                                    {
                                                        // strpbbf is set only inside the ContainsKey guard.
                                                        // If an earlier load already put PBBF into dictemp,
                                                        // this field stays empty after the reset above, and
                                                        // no grade scores are gathered from this file.
                                                        strpbbf = node3.Attributes.GetNamedItem(strpBBF1[k]).Value;
                                                    }
                                                    else if (k == 2)
                                                    {
                                                        strtechpflx = node3.Attributes.GetNamedItem(strpBBF1[k]).Value;
                                                    }
                                                    // PBBF and TechAB have empty descriptions in
                                                    // strpBBF2, so their entries carry an empty
                                                    // shuoming.
                                                    vtemp.shuoming = strpBBF2[k];
                                                    dictemp.Add(strpBBF1[k], vtemp);
                                                }
                                            }
                                            // This break, and the one after the child loop, leave
                                            // the pfmethod loop. Only the first pbbfset is read.
                                            if (!node3.HasChildNodes) { break; }
                                            for (int k1 = 0; k1 < node3.ChildNodes.Count; k1++)
                                            {
                                                node2 = node3.ChildNodes[k1];
                                                // strdj is reset for each child, so an Xh read from
                                                // one item is not applied to the next.
                                                strdj = "";
                                                // Names are compared in lower case, so EconomicPbbf
                                                // and economicpbbf are handled alike. The same holds
                                                // for every other element name in this method.
                                                strname = node2.LocalName.ToLower();

                                                if (strname == "economicpbbf")
                                                {
                                                    // economicpbbf keys get no Xh suffix. A second
                                                    // economicpbbf element, in this file or a later one,
                                                    // adds nothing for attributes that are already
                                                    // stored.
                                                    for (int k = 0; k < strpBBF3.GetLength(0); k++)
                                                    {
                                                        if (dictemp.ContainsKey(strpBBF3[k]) == false && node2.Attributes.GetNamedItem(strpBBF3[k]) != null)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            // Indexes 6 to 8 are point values and get "分"
                                                            // appended.
                                                            if (k == 6 || k == 7 || k == 8)
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strpBBF3[k]).Value + "分";
                                                            }
                                                            else
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strpBBF3[k]).Value;
                                                            }
                                                            vtemp.shuoming = strpBBF4[k];
                                                            dictemp.Add(strpBBF3[k], vtemp);
                                                        }
                                                    }
                                                }
                                                else if (strname == "othereconomic")
                                                {
                                                    //添加比较标书的评审标准 20100314
                                                    if (node2.Attributes.GetNamedItem("Xh") != null)
                                                    {
                                                        // The Xh value is used exactly as read; only the
                                                        // emptiness test below trims it. So an Xh of " 2"
                                                        // produces the key "otPsys 2".
                                                        strdj = node2.Attributes.GetNamedItem("Xh").Value;
                                                    }
                                                    // An empty or missing Xh only raises a warning, and
                                                    // reading continues. The keys for that item are then
                                                    // built without a suffix.
                                                    if (node2.Attributes.GetNamedItem("Xh") == null || strdj.Trim() == "")
                                                    {
                                                        // MessageBox.Show is modal, and it appears once for
                                                        // every such item. A file with several unnumbered
                                                        // items shows several messages before loading
                                                        // finishes.
                                                        MessageBox.Show(strfilepath + "文件中的othereconomic节点在在序号为空的情况!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                                                    }
                                                    for (int k = 0; k < strpWPFYS1.GetLength(0); k++)
                                                    {
                                                        if (dictemp.ContainsKey(strpWPFYS2[k] + strdj) == false && 
                                                            node2.Attributes.GetNamedItem(strpWPFYS1[k]) != null)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            // MaxDF and MinDF at indexes 2 and 3 get 分 appended.
                                                            // Psys, Psbz and HuiZongType are stored as written.
                                                            if (k == 2 || k == 3)
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strpWPFYS1[k]).Value + "分";
                                                            }
                                                            else
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strpWPFYS1[k]).Value;
                                                            }
                                                            vtemp.shuoming = strpWPFYS3[k];
                                                            // The key is the prefixed name followed by Xh. For
                                                            // example, Psys with Xh "2" is stored as "otPsys2".
                                                            dictemp.Add(strpWPFYS2[k]+strdj, vtemp);
                                                        }
                                                    }
                                                }
                                                else if (strname == "sgzzsjps" || strname == "techps")
                                                {
                                                    //添加比较标书的评审标准 20100314
                                                    if (node2.Attributes.GetNamedItem("Xh") != null)
                                                    {
                                                        strdj = node2.Attributes.GetNamedItem("Xh").Value;
                                                    }
                                                    if (node2.Attributes.GetNamedItem("Xh") == null || strdj.Trim() == "")
                                                    {
                                                        MessageBox.Show(strfilepath + "文件中的sgzzsjps节点在在序号为空的情况!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                                                    }

                                                    for (int k = 0; k < strSgpsys1.GetLength(0); k++)
                                                    {
                                                        // techps only carries Psys and Psbz (k = 0 and 1);
                                                        // the score bounds are skipped.
                                                        if (strname == "techps" && k > 1)
                                                        {
                                                            break;
                                                        }
                                                        // Keys are checked with the Xh suffix, so items with
                                                        // different Xh values each get their own entries. A
                                                        // repeated Xh adds nothing new.
                                                        if (dictemp.ContainsKey(strSgpsys2[k] + strdj) == false
                                                            && node2.Attributes.GetNamedItem(strSgpsys1[k]) != null)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            // For k > 1 (MaxDF and MinDF), the values are score
                                                            // bounds and get "分" appended.
                                                            if (k > 1)
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strSgpsys1[k]).Value + "分";
                                                            }
                                                            else
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strSgpsys1[k]).Value;
                                                            }
                                                            vtemp.shuoming = strSgpsys3[k];
                                                            dictemp.Add(strSgpsys2[k] + strdj, vtemp);
                                                        }
                                                    }

                                                    // Grade-score entries are collected only when PBBF
                                                    // is "1".
                                                    if (strpbbf == "1")
                                                    {
                                                        //增加施工组织设计评审因素评审等级与分值的添加进与参比对 20100626
                                                        strname = "";

                                                        if (node2.HasChildNodes)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            strname = "";
                                                            strpf = "";
                                                            strfz = "";
                                                            // Each child's DJ is matched to a grade name. The
                                                            // quick path assumes child k holds grade k;
                                                            // otherwise all five grade names are searched.
                                                            // Children with no FZ are left out. Lists are joined
                                                            // with a full-width comma.
                                                            for (int k = 0; k < node2.ChildNodes.Count; k++)
                                                            {
                                                                node4 = node2.ChildNodes[k];
                                                                // Children without a DJ attribute are skipped and
                                                                // add nothing to any of the three lists.
                                                                if (node4.Attributes.GetNamedItem("DJ") != null)
                                                                {
                                                                    if (node4.Attributes.GetNamedItem("DJ").Value == strSgpsys5[k])
                                                                    {
                                                                        if (node4.Attributes.GetNamedItem("FZ") != null)
                                                                        {
                                                                            // Example: child 0 has DJ 优 and FZ 10, child 1 has
                                                                            // DJ 良 and FZ 8. This gives str "10分，8分", shuoming
                                                                            // "优，良", and name codes "you，lan".
                                                                            strfz = strfz == "" ? node4.Attributes.GetNamedItem("FZ").Value + "分" : strfz + "，" + node4.Attributes.GetNamedItem("FZ").Value + "分";
                                                                            strpf = strpf == "" ? strSgpsys5[k] : strpf + "，" + strSgpsys5[k];
                                                                            strname = strname == "" ? strSgpsys4[k] : strname + "，" + strSgpsys4[k];
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // The fallback compares DJ with each grade name in
                                                                        // order and stops at the first match. If that child
                                                                        // has no FZ, the match still ends the search and the
                                                                        // child adds nothing.
                                                                        for (int kk = 0; kk < strSgpsys5.GetLength(0); kk++)
                                                                        {
                                                                            if (node4.Attributes.GetNamedItem("DJ").Value == strSgpsys5[kk])
                                                                            {
                                                                                if (node4.Attributes.GetNamedItem("FZ") != null)
                                                                                {
                                                                                    strfz = strfz == "" ? node4.Attributes.GetNamedItem("FZ").Value + "分" : strfz + "，" + node4.Attributes.GetNamedItem("FZ").Value + "分";
                                                                                    strpf = strpf == "" ? strSgpsys5[kk] : strpf + "，" + strSgpsys5[kk];
                                                                                    strname = strname == "" ? strSgpsys4[kk] : strname + "，" + strSgpsys4[kk];
                                                                                }
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // The key is Xh followed by the grade codes, for
                                                            // example "3you，lan" for Xh "3". It is added only if
                                                            // it is not already present.
                                                            if (dictemp.ContainsKey(strdj + strname)==false)
                                                            {
                                                                // If no child contributed, strname, strfz and strpf
                                                                // are all empty and the entry is keyed by Xh alone.
                                                                // For Xh "3" that is the key "3" with an empty str
                                                                // and an empty shuoming.
                                                                vtemp.str = strfz;
                                                                vtemp.shuoming = strpf;
                                                                dictemp.Add(strdj + strname, vtemp);
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (strname == "xmgljgps")
                                                {
                                                    //添加比较标书的评审标准 20100314
                                                    if (node2.Attributes.GetNamedItem("Xh") != null)
                                                    {
                                                        strdj = node2.Attributes.GetNamedItem("Xh").Value;
                                                    }
                                                    if (node2.Attributes.GetNamedItem("Xh") == null || strdj.Trim() == "")
                                                    {
                                                        MessageBox.Show(strfilepath + "文件中的xmgljgps节点在在序号为空的情况!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                                                    }

                                                    for (int k = 0; k < strxmgljgps1.GetLength(0); k++)
                                                    {
                                                        if (dictemp.ContainsKey(strxmgljgps2[k] + strdj) == false
                                                            && node2.Attributes.GetNamedItem(strxmgljgps1[k]) != null)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            if (k > 1)
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strxmgljgps1[k]).Value + "分";
                                                            }
                                                            else
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strxmgljgps1[k]).Value;
                                                            }
                                                            vtemp.shuoming = strxmgljgps3[k];
                                                            dictemp.Add(strxmgljgps2[k]+strdj, vtemp);
                                                        }
                                                    }
                                                }
                                                else if (strname == "qtps")
                                                {
                                                    //添加比较标书的评审标准 20100314
                                                    if (node2.Attributes.GetNamedItem("Xh") != null)
                                                    {
                                                        strdj = node2.Attributes.GetNamedItem("Xh").Value;
                                                    }
                                                    if (node2.Attributes.GetNamedItem("Xh") == null || strdj.Trim() == "")
                                                    {
                                                        MessageBox.Show(strfilepath + "文件中的qtps节点在在序号为空的情况!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                                                    }

                                                    for (int k = 0; k < strqtps1.GetLength(0); k++)
                                                    {
                                                        if (dictemp.ContainsKey(strqtps2[k] + strdj) == false
                                                            && node2.Attributes.GetNamedItem(strqtps1[k]) != null)
                                                        {
                                                            Value vtemp;
                                                            vtemp = new Value();
                                                            if (k > 1)
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strqtps1[k]).Value + "分";
                                                            }
                                                            else
                                                            {
                                                                vtemp.str = node2.Attributes.GetNamedItem(strqtps1[k]).Value;
                                                            }

                                                            vtemp.shuoming = strqtps3[k];
                                                            dictemp.Add(strqtps2[k]+strdj, vtemp);
                                                        }
                                                    }
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (strname == "xmgljg")
                            {
                                if (node1.HasChildNodes)
                                {
                                    for (int k = 0; k < node1.ChildNodes.Count; k++)
                                    {
                                        node2 = node1.ChildNodes[k];
                                        strname = node2.LocalName.ToLower();
                                        if (strname == "xmgljgzc")
                                        {
                                             
                                            for (int kk = 0; kk < strxmgljgzc1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strxmgljgzc2[kk]) == false
                                                    && node2.Attributes.GetNamedItem(strxmgljgzc1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    if (kk == 2)
                                                    {
                                                        // Only TBRKCL in this group is turned from a numeric
                                                        // code into a document name. The other attributes
                                                        // are stored as written.
                                                        vtemp.str = ConvertNumToWord("jg" + strxmgljgzc1[kk], node2.Attributes.GetNamedItem(strxmgljgzc1[kk]).Value); 
                                                        
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node2.Attributes.GetNamedItem(strxmgljgzc1[kk]).Value;
                                                    }
                                                   
                                                    vtemp.shuoming = strxmgljgzc3[kk];
                                                    dictemp.Add(strxmgljgzc2[kk], vtemp);
                                                }
                                            }
                                             
                                        }
                                        else if (strname == "xmjlzg")
                                        {
                                            for (int kk = 0; kk < strxmgljgjl1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strxmgljgjl2[kk]) == false
                                                    && node2.Attributes.GetNamedItem(strxmgljgjl1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    // ZXKCL and TBRKCL of the project-manager group are
                                                    // both converted. The key is formed from "jl" plus
                                                    // the attribute name.
                                                    if (kk == 1 || kk == 2)
                                                    {
                                                        // For example, TBRKCL "2" maps through jlTBRKCL to
                                                        // 身份证, while the same code under xmgljgzc would map
                                                        // through jgTBRKCL to a different name.
                                                        vtemp.str = ConvertNumToWord("jl" + strxmgljgjl1[kk], node2.Attributes.GetNamedItem(strxmgljgjl1[kk]).Value); 
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node2.Attributes.GetNamedItem(strxmgljgjl1[kk]).Value;
                                                    }
                                                    vtemp.shuoming = strxmgljgjl3[kk];
                                                    dictemp.Add(strxmgljgjl2[kk], vtemp);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            else if (strname == "zghsps")
                            {
                                if (node1.HasChildNodes)
                                {
                                    for (int k = 0; k < node1.ChildNodes.Count; k++)
                                    {
                                        node2 = node1.ChildNodes[k];
                                        strname = node2.LocalName.ToLower();
                                        if (strname == "zizhi")
                                        {
                                            for (int kk = 0; kk < strzzhsps1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strzzhsps2[kk]) == false 
                                                    && node2.Attributes.GetNamedItem(strzzhsps1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    if (kk == 1)
                                                    {
                                                        // zzZXKCL selects the qualification table, so "2"
                                                        // becomes 资质证书.
                                                        vtemp.str = ConvertNumToWord("zz" + strzzhsps1[kk], node2.Attributes.GetNamedItem(strzzhsps1[kk]).Value);
                                                        
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node2.Attributes.GetNamedItem(strzzhsps1[kk]).Value;
                                                    }
                                                    vtemp.shuoming = strzzhsps3[kk];
                                                    dictemp.Add(strzzhsps2[kk], vtemp);
                                                }
                                            }
                                        }
                                        else if (strname == "yeji")
                                        {
                                            for (int kk = 0; kk < strzzhspsjn1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strzzhspsjn2[kk]) == false 
                                                    && node2.Attributes.GetNamedItem(strzzhspsjn1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    if (kk == 2)
                                                    {
                                                        // jnZXKCL selects the contract-evidence table, so
                                                        // "3" becomes 工程接收证书（工程竣工验收证书）.
                                                        vtemp.str = ConvertNumToWord("jn" + strzzhspsjn1[kk], node2.Attributes.GetNamedItem(strzzhspsjn1[kk]).Value);
                                                        
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node2.Attributes.GetNamedItem(strzzhspsjn1[kk]).Value;
                                                    }
                                                    vtemp.shuoming = strzzhspsjn3[kk];
                                                    dictemp.Add(strzzhspsjn2[kk], vtemp);
                                                }
                                            }
                                        }
                                        else if (strname == "caiwu")
                                        {
                                            for (int kk = 0; kk < strzzhspscw1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strzzhspscw2[kk]) == false 
                                                    && node2.Attributes.GetNamedItem(strzzhspscw1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    if (kk == 2)
                                                    {
                                                        // cwTBRKCL has only codes 0 and 1. "1" gives the
                                                        // audited-report name, and any larger code comes
                                                        // back unchanged.
                                                        vtemp.str = ConvertNumToWord("cw" + strzzhspscw1[kk], node2.Attributes.GetNamedItem(strzzhspscw1[kk]).Value); 
                                                        
                                                    }
                                                    else
                                                    {
                                                        vtemp.str = node2.Attributes.GetNamedItem(strzzhspscw1[kk]).Value;
                                                    }
                                                    vtemp.shuoming = strzzhspscw3[kk];
                                                    dictemp.Add(strzzhspscw2[kk], vtemp);
                                                }
                                            }
                                        }
                                        else if (strname == "xinyu")
                                        {
                                            for (int kk = 0; kk < strzzhspsxy1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strzzhspsxy2[kk]) == false 
                                                    && node2.Attributes.GetNamedItem(strzzhspsxy1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    // xinyu values are stored exactly as read, with no
                                                    // conversion and no unit.
                                                    vtemp.str = node2.Attributes.GetNamedItem(strzzhspsxy1[kk]).Value;
                                                    vtemp.shuoming = strzzhspsxy3[kk];
                                                    dictemp.Add(strzzhspsxy2[kk], vtemp);
                                                }
                                            }
                                        }
                                        else if (strname == "qtyq")
                                        {
                                            for (int kk = 0; kk < strzzhpsqt1.GetLength(0); kk++)
                                            {
                                                if (dictemp.ContainsKey(strzzhpsqt2[kk]) == false 
                                                    && node2.Attributes.GetNamedItem(strzzhpsqt1[kk]) != null)
                                                {
                                                    Value vtemp;
                                                    vtemp = new Value();
                                                    vtemp.str = node2.Attributes.GetNamedItem(strzzhpsqt1[kk]).Value;
                                                    vtemp.shuoming = strzzhpsqt3[kk];
                                                    dictemp.Add(strzzhpsqt2[kk], vtemp);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    // This branch runs when the search ended without reaching biaoshu. Nothing has
                    // been added to dictemp at this point.
                    MessageBox.Show("读取标书信息发生错误!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                    return false;
                }
                // true means biaoshu was found and walked, even if every key was already present
                // and nothing new was added.
                return true;
            }
            catch (Exception)
            {
                // Any exception ends the walk where it happened. Entries added before the failure
                // stay in dictemp even though false is returned.
                MessageBox.Show("读取标书信息发生错误!!", "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
               
            }

        }

        /// <summary>
        /// Maps a numeric code to a document name, but only for the six keys in str1. Other keys
        /// and blank values come back unchanged. A non-numeric value parses as 0 and maps to the
        /// first entry, "不需要". A negative or too-large code raises an exception, which is caught,
        /// and the raw value is returned.
        /// </summary>
        private string ConvertNumToWord(string strname, string strval)
        {
            // A blank or whitespace-only value returns before parsing, so it is kept as is instead
            // of turning into 不需要.
            if (strval.Trim() == "")
                return strval;
           
            // A key's position in str1 picks the table: index 0 uses str2, index 1 uses str3, and
            // so on up to index 5, which uses str7.
            string[] str1 = new string[] { "jgTBRKCL", "jlZXKCL", "jlTBRKCL", "zzZXKCL", "jnZXKCL", "cwTBRKCL" };
            string[] str2 = new string[] { "不需要", "养老保险证明", "职称证（执业证或上岗证书）" };
            string[] str3 = new string[] { "不需要", "建造师证书" };
            string[] str4 = new string[] { "不需要", "养老保险证明", "身份证" };
            string[] str5 = new string[] { "不需要", "营业执照及其年检合格的证明材料", "资质证书", "安全生产许可证" };
            string[] str6 = new string[] { "不需要", "中标通知书（或进场交易证明书）", "合同协议书", "工程接收证书（工程竣工验收证书）" };
            string[] str7 = new string[] { "不需要", "经会计师事务所或审计机构审计的财务会计报表" };
            int nindex = 0,nv2;
            // Example: strname "jlZXKCL" with strval "1" finds index 1 in str1 and returns
            // str3[1], "建造师证书".
            int.TryParse(strval, out nv2);
            try
            {
                for (nindex = 0; nindex < str1.GetLength(0); nindex++)
                {
                    if (strname == str1[nindex])
                    {
                        break;
                    }
                }
                // The loop ran past the end, so the key is not one that has codes.
                if (nindex == str1.GetLength(0))
                {
                    return strval;
                }
                switch (nindex)
                {
                    // For jgTBRKCL the valid codes are 0 to 2. "3" throws an
                    // IndexOutOfRangeException and the catch returns "3" unchanged; "-1" ends the
                    // same way.
                    case 0: return str2[nv2];
                    case 1: return str3[nv2];
                    case 2: return str4[nv2];
                    case 3: return str5[nv2];
                    case 4: return str6[nv2];
                    case 5: return str7[nv2];
                    default:break;
                }
                return strval;
            }
            catch (Exception)
            {
                // The caller gets back the original string, untrimmed and unparsed.
                return strval;
            }
          
        }
        //保存XML数据到字典中
        private bool SaveXMLtoDic(string strfilepath, Dictionary<string, Value> dictemp)
        {
            // Reads the stored variables that follow the first Variable node. Each element with
            // attributes becomes an entry keyed by its element name. Unlike SaveBstoDic, a later
            // element overwrites an existing key. The method returns true only when the closing
            // Variable tag is reached. The reader is closed on every path.
            if (System.IO.File.Exists(strfilepath) == false)
            {
                // A missing file returns false without a message and without touching dictemp.
                return false;
            }
            XmlTextReader reader = new XmlTextReader(strfilepath);
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // it is read.
            reader.XmlResolver = null;
            try
            {
            // Skips everything up to the first node named Variable.
            while (reader.Read())
            {
                // The match is on local name alone, for any node type at any depth. If no node is
                // named Variable, this loop reads to the end, the next loop finds nothing, and the
                // method returns false.
                if (reader.LocalName == "Variable")
                {
                    break;
                }
            }
            // Reading resumes just after the Variable start tag. Every element up to the first end
            // tag named Variable is a candidate, however deeply nested.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Elements with no attributes are skipped and add no entry.
                        if (reader.HasAttributes)
                        {
                            // The element name is taken before the attribute loop because
                            // MoveToAttribute repositions the reader, after which LocalName
                            // returns the attribute's name instead.
                            string strname = reader.LocalName;
                            string strtype = "",strstr="",strshuoming="";

                            Value vtemp;
                            // Attributes other than type, str and shuoming are ignored. Any of the
                            // three that is missing stays as an empty string.
                            for (int i = 0; i < reader.AttributeCount; i++)
                            {
                                // The reader is left on the last attribute, and the next Read call
                                // still moves on to the node after this element.
                                reader.MoveToAttribute(i);
                                // Attribute names are compared case-sensitively, so an attribute
                                // named Type or STR is ignored.
                                if (reader.LocalName == "type")
                                {
                                    strtype = reader.Value;
                                }
                                else if (reader.LocalName == "str")
                                {
                                    strstr = reader.Value;
                                }
                                else if (reader.LocalName == "shuoming")
                                {
                                    strshuoming = reader.Value;
                                }
                            }

                            vtemp = new Value();
                            vtemp.type = strtype;
                            vtemp.str = strstr;
                            vtemp.shuoming = strshuoming;

                            // Either branch stores vtemp under strname. When two elements share a
                            // local name, even at different depths, the one later in the file
                            // wins.
                            if (dictemp.ContainsKey(strname) == false)
                            {
                                
                                dictemp.Add(strname, vtemp);
                            }
                            else
                            {
                                dictemp[strname] = vtemp;
                            }
                        }

                        break;
                    case XmlNodeType.EndElement:
                        // Only an end tag named Variable stops the reading. Any other end tag
                        // falls through to the break.
                        if (reader.LocalName == "Variable")
                        {
                            reader.Close();
                            return true;
                        }
                        break;
                }
            }
            // If the file ends before that end tag, false is returned, but every element read so
            // far is already in dictemp.
            return false;
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Hides the page breaks and the sheet, side and top labels, then sets fixed widths for
        /// columns 0 to 4 on sheet 0. A width of 0 for column 0 hides that column. Returns false
        /// after showing the message if the control throws.
        /// </summary>
        private bool SetCellFormat(AxCELL50Lib.AxCell axcell)
        {
            try
            {
                // The settings are applied one call at a time. If one call throws, the calls
                // before it stay applied.
                axcell.ShowPageBreak(0);
                axcell.ShowSheetLabel(0, 0);
                axcell.ShowSideLabel(0, 0);
                axcell.ShowTopLabel(0, 0);
                axcell.SetColWidth(1, 0, 0, 0);
                // Columns 1 to 4 get widths 60, 300, 240 and 240, which makes the second visible
                // column the widest.
                axcell.SetColWidth(1, 60, 1, 0);
                axcell.SetColWidth(1, 300, 2, 0);
                axcell.SetColWidth(1, 240, 3, 0);
                axcell.SetColWidth(1, 240, 4, 0);
                // true means all nine calls returned without throwing.
                return true;
            }
            catch (Exception ex)
            {
                // The caller gets false, and the user sees the control's exception text under the
                // same title as the other messages in this class.
                MessageBox.Show(ex.Message, "变量库信息检查", System.Windows.Forms.MessageBoxButtons.OK);
                return false;
            }
        }
    }
}
