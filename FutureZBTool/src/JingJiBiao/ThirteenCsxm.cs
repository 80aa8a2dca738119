/*
 * Checks the measure-item (Csxm) section of one unit project in a bid XML against the same section
 * of the tender XML held in zb, and also checks the bid's own arithmetic. ChkError finds the bid's
 * Csxm element, and CsxmMx sends each ZjCs child to ChkZjcsMx and each DjCs child to ChkDjcsMx.
 * Both checks index items by their Bm attribute through GetZbMx, compare matched items field by
 * field, recompute amounts and report tender codes the bid lacks. Arithmetic errors go through
 * CompareJeZgj, which writes to sbError at once, while mismatches against the tender gather in
 * compareMsg and reach sbError only at the end of ChkError. Per-item values pass between methods
 * through instance fields, so each item's fields are reset and read before its checks run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// 措施项目
    /// </summary>
    class ThirteenCsxm : ChkBase
    {
        /// <summary>
        /// 错误消息信息对比存放
        /// </summary>
        StringBuilder compareMsg;
        /// <summary>
        /// 招标书xml文档
        /// </summary>
        XmlDocument zb;
        /// <summary>
        /// 安全文明费明细项类别存放
        /// </summary>
        List<string> tbAqwmfMxXmlbs;
        /// <summary>
        /// Scratch fields written by GetZbMx for each child it visits; they hold only the last item
        /// read.
        /// </summary>
        string strBm = "";
        string strLb = "";
        /// <summary>
        /// Je, Fl and Js of the lump-sum bid item being checked, reset to zero before each item's
        /// attributes are read so that a missing attribute counts as zero.
        /// </summary>
        decimal decJeTemp = 0;
        decimal decFlTemp = 0;
        decimal decQfjsTemp = 0;
        /// <summary>
        /// 安全文明费
        /// </summary>
        decimal decAqwmf = 0;
        /// <summary>
        /// Sum of Je over bid ZjCs items whose Xmlb is 1.1 or 1.2, added by GetZbMx in check mode
        /// and compared with decAqwmf at the end of ChkZjcsMx; nothing here resets it, so it covers
        /// every checked group this instance processes.
        /// </summary>
        decimal decAqwmfMxHj = 0;

        //清单
        decimal decDjcsmxZhdj = 0;//综合单价
        /// <summary>
        /// Quantity of the bid unit-price item; GetAttrs fills it from Sl only when bTb is true,
        /// together with the cost fields below.
        /// </summary>
        decimal decDjcsmxSl = 0;
        decimal decDjcsmxZhhj = 0;//综合合价
        /// <summary>
        /// The components that ChkDjcsMx checks against each other: Rgf+Clf+Jxf+Glf+Lr must equal
        /// Zhdj, and Zcf+Fcf+Sbf must equal Clf.
        /// </summary>
        decimal decDjcsmxRgf = 0;//人工费
        decimal decDjcsmxClf = 0;//材料费
        decimal decDjcsmxJxf = 0;//机械费
        decimal decDjcsmxGlf = 0;//管理费
        decimal decDjcsmxLr = 0;//利润
        decimal decDjcsmxZcf = 0;//主材费
        decimal decDjcsmxFcf = 0;//辅材费
        decimal decDjcsmxSbf = 0;//设备费
        
        /// <summary>
        /// Keeps a reference to the tender document; each check later walks the children of its
        /// root element to find the Csxm section.
        /// </summary>
        internal ThirteenCsxm(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            this.zb = zb;
            tbAqwmfMxXmlbs = new List<string>();
        }

        /// <summary>
        /// 查错
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="dwgcChildNodes"></param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            // Only the first Csxm element among the unit project's children is checked, because
            // the break stops the scan there; if there is none, only the gathered comparison text
            // is appended.
            foreach (XmlNode node in dwgcChildNodes)
            {
                if (XmlNodeType.Element == node.NodeType)
                {
                    if (node.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        CsxmMx(dwgcInfo, node);
                        break;
                    }
                }
            }
            // Comparison messages are appended after any errors already written straight to
            // sbError, so in the output they follow the duplicate-code and arithmetic errors.
            this.sbError.Append(this.compareMsg.ToString());
        }
        /// <summary>
        /// 措施项目明细集合
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="nodeItem"></param>
        void CsxmMx(Dwgcxx dwgcInfo, XmlNode nodeItem)
        {
            // The tender's Csxm is looked up among the direct children of its root element, while
            // the bid's Csxm is taken from the unit project node passed in.
            XmlNodeList zbdwgcChildNodes = zb.DocumentElement.ChildNodes;
            foreach (XmlNode node in nodeItem.ChildNodes)
            {
                if (XmlNodeType.Element == node.NodeType)
                {
                    // Each ZjCs or DjCs group in the bid is checked on its own against the tender,
                    // and the safety fee category list and sum on the instance carry over from one
                    // group to the next.
                    if (node.LocalName.Equals("ZjCs", StringComparison.CurrentCultureIgnoreCase))
                    {//总价措施
                        ChkZjcsMx(dwgcInfo, node, zbdwgcChildNodes);
                    }
                    else if (node.LocalName.Equals("DjCs", StringComparison.CurrentCultureIgnoreCase))
                    {//单价措施
                        ChkDjcsMx(dwgcInfo, node, zbdwgcChildNodes);
                    }
                }
            }
        }
        /// <summary>
        /// 获取各估算数据中某个部分的集合
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="nodeParent"></param>
        /// <param name="dicMxs"></param>
        /// <param name="bZjcs"></param>
        /// <param name="bCheck"></param>
        void GetZbMx(Dwgcxx dwgcInfo, XmlNode nodeParent, Dictionary<string, XmlNode> dicMxs
            , bool bZjcs = false, bool bCheck = false,string strName="")
        {
            // Indexes the element children of nodeParent by their Bm attribute; children with an
            // empty Bm are left out. In check mode (bid side) a repeated Bm is reported as a
            // duplicate code and the first node is kept. Otherwise (tender side) the later node
            // replaces the earlier one. With both bZjcs and bCheck set, Je of each child whose
            // Xmlb is 1.1 or 1.2 is added to decAqwmfMxHj, whether or not that child has a Bm.
            foreach (XmlNode nodeItem in nodeParent.ChildNodes)
            {
                if (XmlNodeType.Element == nodeItem.NodeType)
                {
                    strBm = FileImage.GetNodeAttriValue(nodeItem, "Bm");
                    if (bZjcs)
                    {
                        strLb = FileImage.GetNodeAttriValue(nodeItem, "Xmlb");
                        if (!string.IsNullOrEmpty(strLb))
                        {
                            // 1.1 and 1.2 are the sub-item categories whose amounts must add up to
                            // the category 1 amount, which is checked at the end of ChkZjcsMx.
                            if (strLb.Equals("1.1") || strLb.Equals("1.2"))
                            {
                                if (bCheck)
                                {
                                    this.decAqwmfMxHj += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(nodeItem, "Je"), 2);
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(strBm))
                    {
                        if (dicMxs.ContainsKey(strBm))
                        {
                            if (bCheck)
                            {
                                this.Err = ErrType.HasErr;
                                // Duplicate codes go straight to sbError, with strName naming the
                                // table the code belongs to.
                                this.sbError.Append(string.Format("{1}（{0}）|编码（{2}）|{3}|编码重码\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, this.strBm,strName));
                            }
                            else
                            {
                                dicMxs[this.strBm] = nodeItem;
                            }
                        }
                        else
                        {
                            dicMxs.Add(strBm, nodeItem);
                        }
                    }
                }
            }
        }

        #region 措施项目明细集合查错

        /// <summary>
        /// 总价措施项目明细集合查错
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="nodeZjcsParent">总价措施</param>
        /// <param name="zbdwgcChildNodes">招标xml单位工程下所有节点</param>
        void ChkZjcsMx(Dwgcxx dwgcInfo, XmlNode nodeZjcsParent, XmlNodeList zbdwgcChildNodes)
        {
            //存放 明细
            Dictionary<string, XmlNode> dicZjcsMxs = new Dictionary<string, XmlNode>();
            // Builds the tender's lump-sum index from the ZjCs children of its first Csxm element
            // with checking off, so a duplicate tender code resolves to the last node.
            foreach (XmlNode nodeItem in zbdwgcChildNodes)
            {
                if (XmlNodeType.Element == nodeItem.NodeType && nodeItem.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode nodeItemChild in nodeItem.ChildNodes)
                    {
                        if (XmlNodeType.Element == nodeItemChild.NodeType && nodeItemChild.LocalName.Equals("ZjCs", StringComparison.CurrentCultureIgnoreCase))
                        {
                            GetZbMx(dwgcInfo, nodeItemChild, dicZjcsMxs, true);
                        }
                    }
                    break;
                }
            }
            //存放 明细
            Dictionary<string, XmlNode> dicZjcsMxsNow = new Dictionary<string, XmlNode>();
            // Indexes the bid's lump-sum items with checking on, so duplicate codes are reported
            // and the 1.1/1.2 amounts are summed before any item is compared.
            GetZbMx(dwgcInfo, nodeZjcsParent, dicZjcsMxsNow, true, true, "总价措施项");

            string strXmmcNow = "";
            string strXmlbNow = "";
            string strXmflNow = "";
            string strXmmc = "";
            string strXmlb = "";
            string strXmfl = "";
            string strAqwmfcksXmbm = "";
           
            // Only bid items whose code also exists in the tender are compared; bid-only codes get
            // no report here, while tender codes missing from the bid are reported after the loop.
            foreach (KeyValuePair<string, XmlNode> item in dicZjcsMxsNow)
            {
                if (dicZjcsMxs.ContainsKey(item.Key))
                {
                    XmlNode nodekeyField = item.Value;
                    XmlNode node;
                    dicZjcsMxs.TryGetValue(item.Key, out node);
                    
                    // Per-item values are cleared before reading, so an absent attribute yields an
                    // empty name or category and a zero amount, rate or base.
                    strXmmcNow = "";
                    strXmlbNow = "";
                    decJeTemp = 0;
                    decFlTemp = 0;
                    decQfjsTemp = 0;
                    // Attribute names match case-insensitively; Fl is kept both as trimmed text
                    // for the rate comparison with the tender and as a number for the amount
                    // check.
                    foreach (XmlAttribute xa in nodekeyField.Attributes)
                    {
                        if (xa.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strXmmcNow = xa.Value;
                            FileImage.GetXmlValue(ref strXmmcNow, true);
                        }
                        else if (xa.LocalName.Equals("Xmlb", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strXmlbNow = xa.Value;
                            FileImage.GetXmlValue(ref strXmlbNow, true);
                        }
                        else if (xa.LocalName.Equals("Js", StringComparison.CurrentCultureIgnoreCase))
                        {
                            decQfjsTemp = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                        }
                        else if (xa.LocalName.Equals("Fl", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strXmflNow = xa.Value.Trim();
                            decFlTemp = DataTypeConvert.ConvertToDecimal(xa.Value, 4);
                        }
                        else if (xa.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                        {
                            decJeTemp = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                        }
                    }
                    // Tender name, category and rate are read by attribute name and passed through
                    // GetXmlValue with true, in the same way as the bid's name and category.
                    strXmmc = FileImage.GetNodeAttriValue(node, "Mc");
                    FileImage.GetXmlValue(ref strXmmc, true);
                    strXmlb = FileImage.GetNodeAttriValue(node, "Xmlb");
                    FileImage.GetXmlValue(ref strXmlb, true);
                    strXmfl = FileImage.GetNodeAttriValue(node, "Fl");
                    FileImage.GetXmlValue(ref strXmfl, true);
                    // The names are compared case-insensitively, and a mismatch is queued in
                    // compareMsg with the bid value first and the tender value as the expected
                    // one.
                    if (string.Compare(strXmmcNow, strXmmc, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|总价措施项|名称与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strXmmcNow, strXmmc));
                    }
                    {
                        // Fl is a percentage: a base of 12345.67 at a rate of 1.5 gives 185.18505,
                        // which rounds away from zero to 185.19.
                        decimal decZgj = decQfjsTemp *  decFlTemp/100;
                        decZgj = Math.Round(decZgj, 2, MidpointRounding.AwayFromZero);

                        //按实计算
                        if (Math.Abs(decJeTemp) > 0.0005M)
                        {
                            // The amount check runs only when Je is nonzero. For category 1 it
                            // runs only when both rate and base are also nonzero, so a directly
                            // entered fee is not checked; every other category is checked whenever
                            // Je is nonzero.
                            if (!string.IsNullOrEmpty(strXmlbNow) && strXmlbNow.Equals("1"))
                            {
                                //安全文明费按比例计算时，右上打对号，不查错
                                if (Math.Abs(decFlTemp) > 0.0005M && Math.Abs(decQfjsTemp) > 0.0005M)
                                {
                                    CompareJeZgj(dwgcInfo, decJeTemp, decZgj, item.Key, "总价措施项", "计算基数*费率≠金额");
                                }
                            }
                            else//非固化安全文明，直接查错
                            {
                                CompareJeZgj(dwgcInfo, decJeTemp, decZgj, item.Key, "总价措施项", "计算基数*费率≠金额");
                            }
                        }

                        if (!string.IsNullOrEmpty(strXmlbNow))
                        {
                            if (strXmlbNow.Equals("1"))
                            {
                                // Category 1 records the head amount and its code for the sum
                                // check after the loop; if several category 1 items exist, the
                                // last one's amount is used and each repeat is reported.
                                this.decAqwmf = decJeTemp;
                                strAqwmfcksXmbm = item.Key;
                                if (tbAqwmfMxXmlbs.Contains(strXmlbNow))
                                {
                                    if (strXmlbNow.Equals("1"))
                                    {
                                        this.Err = ErrType.HasErr;
                                        this.sbError.Append(string.Format("{1}（{0}）|类别（{2}）|总价措施表|明细项（{3}）类别重复\r\n",
                                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXmlbNow, strXmmcNow));
                                    }
                                }
                                else
                                {
                                    this.tbAqwmfMxXmlbs.Add(strXmlbNow);
                                }
                            }
                            else if (strXmlbNow.Equals("1.1") || strXmlbNow.Equals("1.2"))
                            {
                                // 1.1 and 1.2 may each appear once; because tbAqwmfMxXmlbs lives
                                // on the instance, a category already seen in an earlier group
                                // also counts as a repeat.
                                if (tbAqwmfMxXmlbs.Contains(strXmlbNow))
                                {
                                    this.Err = ErrType.HasErr;
                                    this.sbError.Append(string.Format("{1}（{0}）|类别（{2}）|总价措施表|明细项（{3}）类别重复\r\n",
                                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXmlbNow, strXmmcNow));
                                }
                                else
                                {
                                    this.tbAqwmfMxXmlbs.Add(strXmlbNow);
                                }
                                // Both rate texts pass through GetNumValue and are then compared
                                // as strings, case-insensitively, rather than as decimals.
                                this.GetNumValue(ref strXmflNow);
                                this.GetNumValue(ref strXmfl);
                                if (string.Compare(strXmflNow, strXmfl, true) != 0)
                                {
                                    this.Err = ErrType.HasErr;
                                    this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|总价措施项安全文明明细|费率与招标不一致|{3}|期望值:{4}\r\n",
                                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, strXmflNow, strXmfl));
                                }
                            }

                        }
                    }
                }
            }
            // Checks that the category 1 amount equals the summed 1.1 and 1.2 amounts. With no
            // category 1 item, decAqwmf keeps its earlier value (zero on a fresh instance), the
            // printed code is empty, and 0 against 0 reports nothing.
            CompareJeZgj(dwgcInfo, decAqwmf, decAqwmfMxHj, strAqwmfcksXmbm, "安全文明费明细", "金额≠子项费用之和");
            // Every tender code that is missing from the bid is reported as a missing item.
            foreach (KeyValuePair<string, XmlNode> item in dicZjcsMxs)
            {
                if (!dicZjcsMxsNow.ContainsKey(item.Key))
                {
                    this.Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|总价措施项|缺此编码明细项\r\n", dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key));
                }
            }
        }



        /// <summary>
        /// 单价措施项目集合查错
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="nodeDjcsParent">单价措施</param>
        /// <param name="zbdwgcChildNodes">招标xml单位工程下所有节点</param>
        void ChkDjcsMx(Dwgcxx dwgcInfo, XmlNode nodeDjcsParent, XmlNodeList zbdwgcChildNodes)
        {
            //存放 明细
            Dictionary<string, XmlNode> dicDjcsMxs = new Dictionary<string, XmlNode>();
            // Indexes the tender the same way as for lump-sum items, but over DjCs, and with no
            // safety fee summing because bZjcs stays false.
            foreach (XmlNode nodeItem in zbdwgcChildNodes)
            {
                if (XmlNodeType.Element == nodeItem.NodeType && nodeItem.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode nodeItemChild in nodeItem.ChildNodes)
                    {
                        if (XmlNodeType.Element == nodeItemChild.NodeType && nodeItemChild.LocalName.Equals("DjCs", StringComparison.CurrentCultureIgnoreCase))
                        {
                            GetZbMx(dwgcInfo, nodeItemChild, dicDjcsMxs);
                        }
                    }
                    break;
                }
            }
            //存放 明细
            Dictionary<string, XmlNode> dicDjcsMxsNow = new Dictionary<string, XmlNode>();
            // Bid unit-price items are indexed with duplicate checking, under the table name
            // 单价措施项.
            GetZbMx(dwgcInfo, nodeDjcsParent, dicDjcsMxsNow, false, true, "单价措施项");

            string strXmmcNow = "";
            string strDWNow = "";
            string strSlNow = "";
            string strXmtzNow = "";
            string strGcnrNow = "";
            string strJsgzNow = "";
            string strXmmc = "";
            string strDW = "";
            string strSl = "";
            string strXmtz = "";
            string strGcnr = "";
            string strJsgz = "";
            // Only matched items are checked. The decimal fields are reset before each read, so
            // values from an earlier item never reach this item's arithmetic checks.
            foreach (KeyValuePair<string, XmlNode> item in dicDjcsMxsNow)
            {
                if (dicDjcsMxs.ContainsKey(item.Key))
                {
                    XmlNode nodekeyField = item.Value;
                    XmlNode node;
                    dicDjcsMxs.TryGetValue(item.Key, out node);

                    strXmmcNow = "";
                    strXmtzNow = "";
                    strGcnrNow = "";
                    strJsgzNow = "";
                    strDWNow = "";
                    strSlNow = "";
                    decDjcsmxZhdj = 0;//综合单价
                    decDjcsmxSl = 0;
                    decDjcsmxZhhj = 0;//综合合价
                    decDjcsmxRgf = 0;//人工费
                    decDjcsmxClf = 0;//材料费
                    decDjcsmxJxf = 0;//机械费
                    decDjcsmxGlf = 0;//管理费
                    decDjcsmxLr = 0;//利润
                    decDjcsmxZcf = 0;//主材费
                    decDjcsmxFcf = 0;//辅材费
                    decDjcsmxSbf = 0;//设备费
                    // The bid side is read with bTb true, which also fills decDjcsmxSl and the
                    // cost fields; the tender side below reads only the text attributes.
                    GetAttrs(nodekeyField, ref strXmmcNow,ref strDWNow,ref strSlNow, ref strXmtzNow, ref strGcnrNow, ref strJsgzNow, true);
                    
                    strXmmc = "";
                    strXmtz = "";
                    strGcnr = "";
                    strJsgz = "";
                    strDW = "";
                    strSl = "";
                    // If the tender node lacks an attribute, its string stays empty and any
                    // nonempty bid value for it is reported as a mismatch.
                    GetAttrs(node, ref strXmmc, ref strDW, ref strSl, ref strXmtz,ref strGcnr, ref strJsgz);
                    
                    //清单名称
                    if (string.Compare(strXmmcNow, strXmmc, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|清单名称与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strXmmcNow, strXmmc));
                    }
                    //清单单位
                    if (string.Compare(strDWNow, strDW, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|清单单位与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strDWNow, strDW));
                    }
                    //清单工程量
                    if (string.Compare(strSlNow, strSl, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|清单工程量与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strSlNow, strSl));
                    }
                    //清单项目特征
                    if (string.Compare(strXmtzNow, strXmtz, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|清单的项目特征与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strXmtzNow, strXmtz));
                    }
                    //清单的工作内容
                    if (string.Compare(strGcnrNow, strGcnr, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|清单的工作内容与招标不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key, strGcnrNow, strGcnr));
                    }
                    {
                        // Zhdj times Sl, rounded away from zero, must equal Zhhj; for example
                        // 12.35 × 3.5 = 43.225 becomes 43.23.
                        decimal decZgj = decDjcsmxZhdj * decDjcsmxSl;
                        decZgj = Math.Round(decZgj, 2, MidpointRounding.AwayFromZero);
                        CompareJeZgj(dwgcInfo, decDjcsmxZhhj, decZgj, item.Key, "单价措施项", "单价措施清单综合单价*数量≠综合合价");

                        // Zcf+Fcf+Sbf is passed as the found value and Clf as the expected one, so
                        // the message shows the sum first and Clf after 期望值.
                        decimal decZcffcfsbf = decDjcsmxZcf + decDjcsmxFcf + decDjcsmxSbf;
                        decZcffcfsbf = Math.Round(decZcffcfsbf, 2, MidpointRounding.AwayFromZero);
                        CompareJeZgj(dwgcInfo, decZcffcfsbf, decDjcsmxClf, item.Key, "单价措施项", "单价措施清单材料费≠主材费+辅材费+设备费");

                        // The five components must sum to Zhdj; for example
                        // 5.00+3.20+1.10+0.80+0.40 = 10.50 must match a Zhdj of 10.50.
                        decimal dec4f = decDjcsmxRgf + decDjcsmxClf + decDjcsmxJxf + decDjcsmxGlf + decDjcsmxLr;
                        dec4f = Math.Round(dec4f, 2, MidpointRounding.AwayFromZero);
                        CompareJeZgj(dwgcInfo, decDjcsmxZhdj, dec4f, item.Key, "单价措施项", "单价措施清单综合单价≠人工费+材料费+机械费+管理费+利润");
                    }
                }
            }
            // Tender unit-price codes that are absent from the bid are reported as missing items.
            foreach (KeyValuePair<string, XmlNode> item in dicDjcsMxs)
            {
                if (!dicDjcsMxsNow.ContainsKey(item.Key))
                {
                    this.Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项|缺此编码明细项\r\n", dwgcInfo.Dwgcbh,dwgcInfo.Dwgcname, item.Key));
                }
            }
        }

        /// <summary>
        /// Reads an item's text attributes into the ref strings and, when bTb is true, the bid's
        /// quantity and cost attributes into the decDjcsmx fields. Strings for absent attributes
        /// keep whatever the caller passed in, which is why the callers clear them first.
        /// </summary>
        void GetAttrs(XmlNode nodeItem
            , ref string strMcAttr, ref string strDwAttr, ref string strSlAttr
            , ref string strXmtzAttr, ref string strGcnrAttr, ref string strJsgzAttr, bool bTb = false)
        {
            // A null node leaves every ref argument and every field unchanged.
            if (nodeItem == null)
            {
                return;
            }
            foreach (XmlAttribute xa in nodeItem.Attributes)
            {
                if (xa.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = xa.Value;
                    FileImage.GetXmlValue(ref strMcAttr, true);
                }
                else if (xa.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = xa.Value;
                    FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (xa.LocalName.Equals("Sl", StringComparison.CurrentCultureIgnoreCase))
                {
                    strSlAttr = xa.Value;
                    // Sl text goes through GetNumValue for the comparison, while the decimal
                    // quantity is taken from the raw attribute value with 6 as ConvertToDecimal's
                    // second argument, compared with 2 for the costs.
                    GetNumValue(ref strSlAttr);
                    if (bTb)
                    {
                        this.decDjcsmxSl = DataTypeConvert.ConvertToDecimal(xa.Value, 6);
                    }
                }
                else if (xa.LocalName.Equals("Xmtz", StringComparison.CurrentCultureIgnoreCase))
                {
                    strXmtzAttr = xa.Value;
                    // Xmtz, Gcnr and Jsgz are passed to GetXmlValue with false, unlike Mc and Dw,
                    // which pass true.
                    FileImage.GetXmlValue(ref strXmtzAttr, false);
                }
                else if (xa.LocalName.Equals("Gcnr", StringComparison.CurrentCultureIgnoreCase))
                {
                    strGcnrAttr = xa.Value;
                    FileImage.GetXmlValue(ref strGcnrAttr, false);
                }
                else if (xa.LocalName.Equals("Jsgz", StringComparison.CurrentCultureIgnoreCase))
                {
                    strJsgzAttr = xa.Value;
                    FileImage.GetXmlValue(ref strJsgzAttr, false);
                }
                // This block is a separate if rather than part of the chain above, so the cost
                // attributes are tested for every attribute whatever the chain matched.
                if (bTb)
                {
                    if (xa.LocalName.Equals("Zhdj", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxZhdj = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Zhhj", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxZhhj = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Rgf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxRgf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Clf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxClf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Jxf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxJxf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Glf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxGlf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Lr", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxLr = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Zcf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxZcf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Fcf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxFcf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                    else if (xa.LocalName.Equals("Sbf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.decDjcsmxSbf = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Reports when the found amount decErrJe and the expected amount decRightJe differ by more
        /// than 0.0005; with two-decimal values, any difference of 0.01 or more is reported, such
        /// as 185.18 against 185.19. The error goes straight to sbError rather than compareMsg, and
        /// the message gives the code or category, table name, rule, found value and expected value
        /// in that order.
        /// </summary>
        void CompareJeZgj(Dwgcxx dwgcInfo,decimal decErrJe,decimal decRightJe,string strItemBm,string strName,string strErr)
        {
            if (Math.Abs(decErrJe - decRightJe) > 0.0005M)
            {
                this.Err = ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）|编码或类别（{6}）|{5}|{4}|{2}|期望值:{3}\r\n",
                    dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decErrJe, decRightJe, strErr, strName, strItemBm));
            }
        }
        #endregion
    }
}
