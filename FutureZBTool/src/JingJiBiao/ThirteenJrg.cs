/*
 * Checks the day-work table of one unit project in a bid XML and compares it with the tender XML.
 * ChkError reads the first Jrg element of the bid. For each category whose type is not 4, it
 * checks every detail row for quantity times unit price and checks the subtotal against the sum of
 * its rows. It stores the rows in a two-level map keyed by category type and then by serial
 * number. It builds the same map from the tender's first Jrg element and passes both maps to
 * CompareZb. CompareZb reports extra and missing categories and rows, and mismatched name, unit
 * and provisional quantity. Arithmetic errors go to sbError at once; tender mismatches collect in
 * compareMsg and are appended at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// 计日工符合性检查
    /// </summary>
    class ThirteenJrg:ChkBase
    {
        /// <summary>
        /// 保存和招标文件清单比较的不符合项
        /// </summary>
        StringBuilder compareMsg=null;
        /// <summary>
        /// 招标文件XML对象
        /// </summary>
        XmlDocument zbXml;
        /// <summary>
        /// 序号
        /// </summary>
        string strXh = "";
        /// <summary>
        /// 费用类别
        /// </summary>
        string strLb = "";
        /// <summary>
        /// 名称
        /// </summary>
        string strMc = "";
        /// <summary>
        /// 暂定金额
        /// </summary>
        decimal decBt;
        /// <summary>
        /// 暂定金额小计（各子项）
        /// </summary>
        decimal decBtMxHj;
        /// <summary>
        /// 暂定数量
        /// </summary>
        decimal decZdsl;
        /// <summary>
        /// 综合单价
        /// </summary>
        decimal decZhdj;
        /// <summary>
        /// 综合合价
        /// </summary>
        decimal decZhhj;
        /// <summary>
        /// compareMsg gathers the tender mismatches that ChkError appends after its own checks;
        /// zbXml is the tender document that ChkError reads on each call.
        /// </summary>
        internal ThirteenJrg(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            zbXml = zb;
        }
        /// <summary>
        /// 符合性检查
        /// </summary>
        /// <param name="dwgcInfo">单位工程</param>
        /// <param name="dwgcChildNodes">套表xml解析到单位工程下子节点</param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            //保存计日工[费用类别,费用名称,明细子项]
            Dictionary<string, Dictionary<string, XmlNode>> tbJrg = new Dictionary<string, Dictionary<string, XmlNode>>();
            // The scalar fields of this class serve as scratch values that are reset for each
            // category or row; only the first Jrg element is read, because the loop breaks after
            // it.
            foreach (XmlNode nodeJrg in dwgcChildNodes)
            {
                if (XmlNodeType.Element == nodeJrg.NodeType && nodeJrg.LocalName.Equals("Jrg", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode nodeJrgItem in nodeJrg.ChildNodes)
                    {
                        if (XmlNodeType.Element == nodeJrgItem.NodeType)
                        {
                            //清空类别
                            strLb = "";
                            // Resetting here makes a missing attribute count as empty text or
                            // zero, so a category without Je is checked against a subtotal of
                            // zero.
                            strMc = "";
                            decBt = 0m;
                            decBtMxHj = 0m;
                            foreach (XmlAttribute singleAttr in nodeJrgItem.Attributes)
                            {
                                if (singleAttr.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                                {//名称
                                    strMc = singleAttr.Value;
                                    FileImage.GetXmlValue(ref strMc, true);
                                }
                                else if (singleAttr.LocalName.Equals("Lb", StringComparison.CurrentCultureIgnoreCase))
                                {//类别
                                    strLb = singleAttr.Value;
                                    FileImage.GetXmlValue(ref strLb, true);
                                }
                                else if (singleAttr.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                {//单位暂定金额
                                    decBt = DataTypeConvert.ConvertToDecimal(singleAttr.Value, 2);
                                }
                            }

                            // Categories without a type are skipped entirely, including their
                            // rows, so they are neither checked nor compared with the tender.
                            if (!string.IsNullOrEmpty(strLb))
                            {
                                //保存计日工类别
                                if (strLb.Equals("4") && nodeJrgItem.HasChildNodes)
                                {
                                    // Category 4 is reported when it has any child node, since
                                    // HasChildNodes counts every kind of node, not only elements.
                                    Err = ErrType.HasErr;
                                    this.sbError.Append(string.Format("{1}（{0}）||计日工管理费利润|存在明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                }
                                // Category 4 is never stored, so it takes no part in the tender
                                // comparison.
                                if (!strLb.Equals("4"))
                                {
                                    Dictionary<string, XmlNode> dictJrg = new Dictionary<string, XmlNode>();
                                    // The rows of one category are keyed by their serial number
                                    // Xh.
                                    foreach (XmlNode nodeJrgChildItem in nodeJrgItem.ChildNodes)
                                    {
                                        if (XmlNodeType.Element == nodeJrgChildItem.NodeType)
                                        {
                                            strXh = "";
                                            decZdsl = 0m;
                                            decZhdj = 0m;
                                            decZhhj = 0m;

                                            foreach (XmlAttribute itemAttr in nodeJrgChildItem.Attributes)
                                            {
                                                if (itemAttr.LocalName.Equals("Xh", StringComparison.CurrentCultureIgnoreCase)) //序号
                                                {
                                                    strXh = itemAttr.Value;
                                                    FileImage.GetXmlValue(ref strXh, true);
                                                }
                                                else if (itemAttr.LocalName.Equals("Zdsl", StringComparison.CurrentCultureIgnoreCase)) //暂定数量
                                                {
                                                    decZdsl = DataTypeConvert.ConvertToDecimal(itemAttr.Value, 6);
                                                }
                                                else if (itemAttr.LocalName.Equals("Zhdj", StringComparison.CurrentCultureIgnoreCase)) //综合单价
                                                {
                                                    decZhdj = DataTypeConvert.ConvertToDecimal(itemAttr.Value, 2);
                                                }
                                                else if (itemAttr.LocalName.Equals("Zhhj", StringComparison.CurrentCultureIgnoreCase)) //综合合价
                                                {
                                                    decZhhj = DataTypeConvert.ConvertToDecimal(itemAttr.Value, 2);
                                                    // Each row's Zhhj is added to the subtotal as soon
                                                    // as the attribute is read, so rows without a serial
                                                    // number and rows with a repeated serial still count
                                                    // towards the category sum.
                                                    decBtMxHj += decZhhj;
                                                }
                                            }
                                            // Rows without a serial number are not stored and skip
                                            // the unit-price check.
                                            if (!string.IsNullOrEmpty(strXh))
                                            {
                                                //保存计日工子项序号
                                                if (dictJrg.ContainsKey(strXh))
                                                {
                                                    // A repeated serial keeps the first row in the map,
                                                    // but the repeated row is still checked for its
                                                    // price below.
                                                    Err = ErrType.HasErr;
                                                    sbError.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|{3}子项存在重复序号\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXh, strMc));
                                                }
                                                else
                                                {
                                                    dictJrg.Add(strXh, nodeJrgChildItem);
                                                }
                                                //判断子项  暂定合价=单价*数量
                                                decimal decZhhjTemp = decZdsl * decZhdj;
                                                // The expected row total is quantity × unit price
                                                // rounded half away from zero to cents, e.g. 2.5 ×
                                                // 120.35 = 300.875, which becomes 300.88; a Zhhj
                                                // more than 0.0005 away from that is reported,
                                                // including a missing Zhhj, which reads as zero.
                                                decZhhjTemp = decimal.Round(decZhhjTemp, 2, MidpointRounding.AwayFromZero);
                                                if (Math.Abs(decZhhjTemp - decZhhj) > (decimal)0.0005)
                                                {
                                                    Err = ErrType.HasErr;
                                                    sbError.Append(string.Format("{1}（{0}）|序号（{2}）|计日工{3}子项|单价*数量≠合价|{4}|期望值:{5}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXh, strMc, decZhhj, decZhhjTemp));
                                                }
                                            }
                                        }
                                    }
                                    //判断大类合计=各子项合计
                                    if (Math.Abs(decBtMxHj - decBt) > (decimal)0.0005)
                                    {
                                        // The category's Je must equal the sum of its rows within
                                        // 0.0005, e.g. rows of 300.88 and 199.12 need a Je of
                                        // 500.00; the message shows Je first and the row sum as
                                        // the expected value.
                                        Err = ErrType.HasErr;
                                        sbError.Append(string.Format("{1}（{0}）||计日工|{2}小计≠{2}各分项之和|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strMc, decBt, decBtMxHj));
                                    }
                                    //记录计日工类别
                                    if (tbJrg.ContainsKey(strLb))
                                    {
                                        // A repeated category type is reported and its rows are
                                        // dropped, because the map keeps the rows of the first
                                        // category with that type.
                                        Err = ErrType.HasErr;
                                        this.sbError.Append(string.Format("{1}（{0}）|费用类别（{2}）|计日工|费用类别重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strLb));
                                    }
                                    else
                                    {
                                        tbJrg.Add(strLb, dictJrg);
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            }
            // The tender map is built the same way, but it reads attributes through
            // FileImage.GetNodeAttriValue, runs no arithmetic checks and reports no duplicates. A
            // repeated category or serial replaces the earlier entry, so the last one wins, and
            // category 4 is left out here as well.
            Dictionary<string, Dictionary<string, XmlNode>> zbJrg = new Dictionary<string, Dictionary<string, XmlNode>>();
            // Nothing in this method catches exceptions, so a failure while reading the tender
            // reaches the caller before compareMsg is appended.
            foreach (XmlNode nodeJrg in zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element == nodeJrg.NodeType && nodeJrg.LocalName.Equals("Jrg", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode nodeJrgItem in nodeJrg.ChildNodes)
                    {
                        if (XmlNodeType.Element == nodeJrgItem.NodeType)
                        {
                            //取类别
                            strLb = FileImage.GetNodeAttriValue(nodeJrgItem, "Lb");
                            if (!string.IsNullOrEmpty(strLb) && !strLb.Equals("4"))
                            {
                                Dictionary<string, XmlNode> dictJrg = new Dictionary<string, XmlNode>();
                                foreach (XmlNode nodeJrgChildItem in nodeJrgItem.ChildNodes)
                                {
                                    if (XmlNodeType.Element == nodeJrgChildItem.NodeType)
                                    {
                                        strXh = FileImage.GetNodeAttriValue(nodeJrgChildItem, "Xh");
                                        if (!string.IsNullOrEmpty(strXh))
                                        {
                                            if (dictJrg.ContainsKey(strXh))
                                            {
                                                dictJrg[strXh] = nodeJrgChildItem;
                                            }
                                            else
                                            {
                                                dictJrg.Add(strXh, nodeJrgChildItem);
                                            }
                                        }
                                    }
                                }
                                if (zbJrg.ContainsKey(strLb))
                                {
                                    zbJrg[strLb] = dictJrg;
                                }
                                else
                                {
                                    zbJrg.Add(strLb, dictJrg);
                                }
                            }
                        }
                    }
                    break;
                }
            }
            // Bid keys come through FileImage.GetXmlValue and tender keys through
            // FileImage.GetNodeAttriValue, so categories and rows match only when both helpers
            // yield the same text for the same attribute.
            CompareZb(dwgcInfo, tbJrg, zbJrg);
            this.sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 比较和招标文件（"业主评审招标文件"）的差别
        /// </summary>
        /// <param name="dwgcInfo">单位工程</param>
        /// <param name="tbJrgMx">计日工</param>
        /// <param name="zbJrgMx">招标文件计日工</param>

        internal void CompareZb(Dwgcxx dwgcInfo, Dictionary<string, Dictionary<string, XmlNode>> tbJrgMx, Dictionary<string, Dictionary<string, XmlNode>> zbJrgMx)
        {
            // The comparison runs from bid to tender and back at two levels. Bid categories or
            // rows with no tender counterpart are reported as extra, and tender ones with no bid
            // counterpart as missing. For rows in both files, the name, unit and provisional
            // quantity are compared case-insensitively as text; amounts and unit prices are not
            // compared with the tender.
            string strTbMc = "", strTbDw = "", strTbZdsl = "";
            string strZbMc = "", strZbDw = "", strZbZdsl = "";
            foreach (KeyValuePair<string, Dictionary<string, XmlNode>> tbKvp in tbJrgMx)
            {
                if (!zbJrgMx.ContainsKey(tbKvp.Key))
                {
                    this.Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|费用类别（{2}）|计日工|多此标题项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbKvp.Key));
                }
                else
                {
                    Dictionary<string, XmlNode> dictTbMxJrg = tbKvp.Value;
                    Dictionary<string, XmlNode> dictZbMxJrg = null;
                    // dictZbMxJrg is filled here because ContainsKey was checked just above.
                    zbJrgMx.TryGetValue(tbKvp.Key, out dictZbMxJrg);
                    foreach (KeyValuePair<string, XmlNode> tbMxKvp in dictTbMxJrg)
                    {
                        if (!dictZbMxJrg.ContainsKey(tbMxKvp.Key))
                        {
                            this.Err = ErrType.HasErr;
                            this.compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|费用类别（{3}）多此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbMxKvp.Key, tbKvp.Key));
                        }
                        else
                        {
                            //取出对应序号返回值
                            XmlNode nodeTb = tbMxKvp.Value;
                            XmlNode nodeZb = null;
                            dictZbMxJrg.TryGetValue(tbMxKvp.Key, out nodeZb);
                            // The six strings are reset before each GetAttrs call because GetAttrs
                            // only assigns attributes that are present, so an attribute missing on
                            // one side compares as empty text against the other side's value.
                            strTbMc = "";
                            strTbDw = "";
                            strTbZdsl = "";
                            GetAttrs(nodeTb, ref strTbMc, ref strTbDw, ref strTbZdsl);
                            strZbMc = "";
                            strZbDw = "";
                            strZbZdsl = "";
                            GetAttrs(nodeZb, ref strZbMc, ref strZbDw, ref strZbZdsl);
                            if (string.Compare(strTbMc, strZbMc, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|费用类别（{5}）明细名称与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbMxKvp.Key, strTbMc, strZbMc, tbKvp.Key));
                            }
                            if (string.Compare(strTbDw, strZbDw, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|费用类别（{5}）明细单位与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbMxKvp.Key, strTbDw, strZbDw, tbKvp.Key));
                            }
                            if (string.Compare(strTbZdsl, strZbZdsl, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|费用类别（{5}）明细暂定数量与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbMxKvp.Key, strTbZdsl, strZbZdsl, tbKvp.Key));
                            }
                        }
                    }
                    // Only categories present in both files reach this loop, so the rows of a
                    // category missing from the bid are not listed one by one; the final loop
                    // reports the whole category as missing instead.
                    foreach (KeyValuePair<string, XmlNode> tbMxKvp in dictZbMxJrg)
                    {
                        if (!dictTbMxJrg.ContainsKey(tbMxKvp.Key))
                        {
                            this.Err = ErrType.HasErr;
                            this.compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|计日工|费用类别（{3}）缺此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbMxKvp.Key, tbKvp.Key));
                        }
                    }
                }
            }
            //检查投标文件计日工缺标题
            foreach (KeyValuePair<string, Dictionary<string, XmlNode>> tbKvp in zbJrgMx)
            {
                if (!tbJrgMx.ContainsKey(tbKvp.Key))
                {
                    this.Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|费用类别（{2}）|计日工|缺此标题项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbKvp.Key));
                }
            }
        }

        /// <summary>
        /// 取计日工的明细属性
        /// </summary>
        /// <param name="nodeItem">节点项</param>
        /// <param name="strMcAttr">名称</param>
        /// <param name="strDwAttr">单位</param>
        /// <param name="strZdslAttr">暂定数量</param>
        private void GetAttrs(XmlNode nodeItem, ref string strMcAttr, ref string strDwAttr, ref string strZdslAttr)
        {
            // With a null node the ref strings keep whatever the caller put in them. Mc and Dw
            // pass through FileImage.GetXmlValue and Zdsl through GetNumValue, so quantities are
            // compared as the text GetNumValue produces; any other attribute is ignored.
            if (nodeItem == null)
            {
                return;
            }
            foreach (XmlAttribute attr in nodeItem.Attributes)
            {
                if (attr.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase)) //名称
                {
                    strMcAttr = attr.Value;
                    FileImage.GetXmlValue(ref strMcAttr, true);
                }
                else if (attr.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase)) //单位
                {
                    strDwAttr = attr.Value;
                    FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (attr.LocalName.Equals("Zdsl", StringComparison.CurrentCultureIgnoreCase))
                {
                    strZdslAttr = attr.Value;
                    GetNumValue(ref strZdslAttr);
                }
            }
        }
    }
}
