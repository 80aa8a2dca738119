/*
 * Checks the sub-item bill section of one unit project in a bid file, using only the first Qdxm
 * element. It checks each list item's own arithmetic, each title's totals against its items, and
 * the set of items against the tender document given to the constructor. ChkError walks the
 * section and calls ChkQdMx for each item. ChkQdMx reads the item's attributes into shared fields,
 * records it by code in tbQdmxs and runs three price rules through CompareJeZgj. CompareZb runs
 * last because it matches tbQdmxs against the tender codes; its messages are buffered in
 * compareMsg and appended after the arithmetic errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    class ThirteenQdxm : ChkBase
    {
        //存放比较错误及核算规则
        private StringBuilder compareMsg;

        /// <summary>
        /// Tender document, read only by CompareZb at the end of ChkError.
        /// </summary>
        private XmlDocument zbXml;
        /// <summary>
        /// Bid list items keyed by their normalized Qdbm code. The first node for a code is kept
        /// and later ones are reported as duplicates. An item with no code is never added, so it is
        /// never compared with the tender file.
        /// </summary>
        private Dictionary<string, XmlNode> tbQdmxs;

        /// <summary>
        /// Scratch field overwritten for each item. CompareZb also reuses it while scanning the
        /// tender file, so it holds a tender code once ChkError returns.
        /// </summary>
        private string strBm = "";
        private string strMc = "";
        /// <summary>
        /// Amount and provisional price read from the current title, compared with its items' sums
        /// after the title's children are checked.
        /// </summary>
        private decimal decQdBtJe = 0;
        private decimal decQdBtZgj = 0;
        /// <summary>
        /// Running sums for the current title. ChkError zeroes them before the title's children are
        /// visited, and ChkQdMx adds to them only when bPQdbt is true.
        /// </summary>
        private decimal decQdmxJeHj = 0;
        private decimal decQdmxZgjHj = 0;
        private decimal decJeTemp = 0;
        private decimal decQdmxZhdj = 0;
        private decimal decQdmxSl = 0;
        private decimal decQdmxZhhj = 0;
        private decimal decQdmxRgf = 0;
        private decimal decQdmxClf = 0;
        private decimal decQdmxJxf = 0;
        private decimal decQdmxGlf = 0;
        private decimal decQdmxLr = 0;
        private decimal decQdmxZcf = 0;
        private decimal decQdmxFcf = 0;
        private decimal decQdmxSbf = 0;

        internal ThirteenQdxm(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            zbXml = zb;
            tbQdmxs = new Dictionary<string, XmlNode>(100); //投标清单明细
        }

        /// <summary>
        /// 判定错误（分部分项）
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="dwgcChildNodes">单位工程</param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            foreach (XmlNode item in dwgcChildNodes)
            {
                // Element names are matched ignoring case, so "qdxm" is also accepted.
                if (XmlNodeType.Element == item.NodeType && item.LocalName.Equals("Qdxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A Qdxm with no child nodes ends the scan and nothing is checked. The tender
                    // comparison still runs with an empty tbQdmxs, so every tender code is
                    // reported as missing.
                    if (!item.HasChildNodes)
                    {
                        break;
                    }

                    foreach (XmlNode qdItem in item.ChildNodes)
                    {
                        if (XmlNodeType.Element == qdItem.NodeType)
                        {
                            // A title's amounts are read before its children are checked, and
                            // compared after them.
                            if (qdItem.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))		//清单标题
                            {
                                decQdBtJe = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(qdItem, "Je"), 2);
                                decQdBtZgj = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(qdItem, "Zgj"), 2);

                                // Zeroed before the children are visited, so each title is
                                // compared only with its own items. Any element child counts as an
                                // item, whatever its name.
                                decQdmxJeHj = 0;
                                decQdmxZgjHj = 0;
                                foreach (XmlNode qdbtMxItem in qdItem.ChildNodes)
                                {
                                    if (XmlNodeType.Element == qdbtMxItem.NodeType)
                                    {
                                        ChkQdMx(dwgcInfo, qdbtMxItem, true);
                                    }
                                }
                                strMc = FileImage.GetNodeAttriValue(qdItem, "Mc");
                                // Example: a title with Je 100.00 whose two items have Zhhj 60.00
                                // and 40.01 sums to 100.01. The 0.01 gap exceeds the tolerance, so
                                // the title's 100.00 is reported with 100.01 as the expected
                                // value.
                                this.CompareJeZgj(dwgcInfo, decQdBtJe, decQdmxJeHj, "分部分项标题名称（" + strMc + "）", "分部分项标题的金额≠该标题下清单的综合合价之和");
                                this.CompareJeZgj(dwgcInfo, decQdBtZgj, decQdmxZgjHj, "分部分项标题名称（" + strMc + "）", "分部分项标题的暂估价≠该标题下清单的暂估价之和");
                            }
                            else if (qdItem.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))	//清单明细
                            {
                                // An item directly under Qdxm gets the same three rules and the
                                // same duplicate check, but it adds to no title sum.
                                ChkQdMx(dwgcInfo, qdItem);
                            }
                        }
                    }

                    // Only the first Qdxm element is processed; later ones are ignored.
                    break;
                }
            }

            //和招标比较
            this.CompareZb(dwgcInfo, this.zbXml);

            // Comparison messages are appended only here, so they appear after every message
            // written directly during the walk.
            if (!string.IsNullOrEmpty(this.compareMsg.ToString()))
            {
                this.sbError.Append(this.compareMsg.ToString());
            }
        }

        
        /// <summary>
        /// 分部分项清单规则核算
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="nodeMx">清单节点</param>
        /// <param name="bPQdbt">是否从清单标题进入</param>
        internal void ChkQdMx(Dwgcxx dwgcInfo, XmlNode nodeMx, bool bPQdbt = false)
        {
            // Every per-item field is cleared first, so an attribute missing from this node reads
            // as zero or empty rather than as the previous item's value.
            strBm = "";
            decQdmxZhdj = 0;
            decQdmxSl = 0;
            decQdmxZhhj = 0;
            decQdmxRgf = 0;
            decQdmxClf = 0;
            decQdmxJxf = 0;
            decQdmxGlf = 0;
            decQdmxLr = 0;
            decQdmxZcf = 0;
            decQdmxFcf = 0;
            decQdmxSbf = 0;

            // Attributes are matched by name ignoring case, and any unlisted attribute is skipped.
            foreach (XmlAttribute item in nodeMx.Attributes)
            {
                if (item.LocalName.Equals("Qdbm", StringComparison.CurrentCultureIgnoreCase))
                {
                    strBm = item.Value;
                    // The code is normalized through FileImage.GetXmlValue before it is used as
                    // the dictionary key and in messages.
                    FileImage.GetXmlValue(ref strBm, true);
                }
                else if (item.LocalName.Equals("Zhdj", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxZhdj = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Sl", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Quantity is converted with 6 as the second argument; the money fields use 2.
                    decQdmxSl = DataTypeConvert.ConvertToDecimal(item.Value, 6);
                }
                else if (item.LocalName.Equals("Zhhj", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxZhhj = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                    // Only an item under a title adds its Zhhj to that title's amount sum.
                    if (bPQdbt)
                    {
                        decQdmxJeHj += decQdmxZhhj;
                    }
                }
                else if (bPQdbt && item.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxZgjHj += DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Rgf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxRgf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Clf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxClf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Jxf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxJxf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Glf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxGlf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Lr", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxLr = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Zcf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxZcf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Fcf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxFcf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
                else if (item.LocalName.Equals("Sbf", StringComparison.CurrentCultureIgnoreCase))
                {
                    decQdmxSbf = DataTypeConvert.ConvertToDecimal(item.Value, 2);
                }
            }

            if (!string.IsNullOrEmpty(strBm))
            {
                // A repeated code is reported once per repeat, and the node already stored stays
                // in the map.
                if (tbQdmxs.ContainsKey(strBm))
                {
                    this.Err = ChkBase.ErrType.HasErr;
                    this.sbError.Append(string.Format("{1}（{0}）|清单编码{2}|分部分项清单|清单编码重码\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strBm));
                }
                else
                {
                    tbQdmxs.Add(strBm, nodeMx);
                }
            }

            //规则计算
            //1.清单综合合价	＝清单工程量×清单综合单价
            decJeTemp = decQdmxZhdj * decQdmxSl;
            // Example: Zhdj 12.35 and Sl 3.5 give 43.225, which rounds away from zero to 43.23,
            // the value Zhhj must match.
            decJeTemp = Math.Round(decJeTemp, 2, MidpointRounding.AwayFromZero);
            this.CompareJeZgj(dwgcInfo, decQdmxZhhj, decJeTemp, "清单编码（" + strBm + "）", "分部分项清单综合单价*数量≠综合合价");

            //2.材料费	＝主材费+辅材费+设备费
            decJeTemp = decQdmxZcf + decQdmxFcf + decQdmxSbf;
            decJeTemp = Math.Round(decJeTemp, 2, MidpointRounding.AwayFromZero);
            // The argument order is reversed from the other two rules, so a mismatch reports the
            // summed fees as the found value and Clf as the expected one.
            this.CompareJeZgj(dwgcInfo, decJeTemp, decQdmxClf, "清单编码（" + strBm + "）", "分部分项清单材料费≠主材费+辅材费+设备费");

            //3.综合单价	＝人工费+材料费+机械费+管理费+利润
            decJeTemp = decQdmxRgf + decQdmxClf + decQdmxJxf + decQdmxGlf + decQdmxLr;
            // Example: Rgf 10.00, Clf 20.50, Jxf 3.00, Glf 1.25 and Lr 0.75 sum to 35.50, which
            // must equal Zhdj. Clf is used as read, so this rule does not depend on whether rule 2
            // passed.
            decJeTemp = Math.Round(decJeTemp, 2, MidpointRounding.AwayFromZero);
            this.CompareJeZgj(dwgcInfo, decQdmxZhdj, decJeTemp, "清单编码（" + strBm + "）", "分部分项清单综合单价≠人工费+材料费+机械费+管理费+利润");
        }

        /// <summary>
        /// 比较错误
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="decErrJe">错误的金额</param>
        /// <param name="decRightJe">期望的金额</param>
        /// <param name="strName">校验的级别名</param>
        /// <param name="strErr">错误数据</param>
        private void CompareJeZgj(Dwgcxx dwgcInfo, decimal decErrJe, decimal decRightJe, string strName, string strErr)
        {
            // Values carry two decimals, so the 0.0005 tolerance requires them to be equal and any
            // gap of 0.01 is reported. The message fields are separated by pipes: unit project
            // name with its number, item label, section, rule text, found value and expected
            // value. It writes straight to sbError, not to compareMsg.
            if (Math.Abs(decErrJe - decRightJe) > 0.0005M)
            {
                this.Err = ChkBase.ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）|{5}|分部分项清单|{4}|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decErrJe, decRightJe, strErr, strName));
            }
        }

        /// <summary>
        /// 和招标比较，比较清单数量、清单编码、工程量及项目名称。
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="zbXml"></param>
        internal void CompareZb(Dwgcxx dwgcInfo, XmlDocument zbXml)
        {
            // Tender items keyed by the raw Qdbm attribute value, filled with the same title and
            // item layout used for the bid.
            Dictionary<string, XmlNode> zbQdmxs = new Dictionary<string, XmlNode>(500);

            // Only the first Qdxm element under the tender document's root is read.
            foreach (XmlNode item in zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element == item.NodeType && item.LocalName.Equals("Qdxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!item.HasChildNodes)
                    {
                        // A tender Qdxm with no children leaves the map empty, so every bid code
                        // is then reported as an extra item.
                        break;
                    }

                    foreach (XmlNode qdItem in item.ChildNodes)
                    {
                        if (XmlNodeType.Element == qdItem.NodeType)
                        {
                            if (qdItem.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))		//清单标题
                            {
                                foreach (XmlNode item2 in qdItem.ChildNodes)
                                {
                                    if (XmlNodeType.Element == item2.NodeType)
                                    {
                                        strBm = FileImage.GetNodeAttriValue(item2, "Qdbm");
                                        if (!string.IsNullOrEmpty(strBm))
                                        {
                                            // A repeated tender code is not reported, unlike on
                                            // the bid side; the last node with that code replaces
                                            // earlier ones.
                                            if (zbQdmxs.ContainsKey(strBm))
                                            {
                                                zbQdmxs[strBm] = item2;
                                            }
                                            else
                                            {
                                                zbQdmxs.Add(strBm, item2);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (qdItem.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))	//清单明细
                            {
                                strBm = FileImage.GetNodeAttriValue(qdItem, "Qdbm");
                                if (!string.IsNullOrEmpty(strBm))
                                {
                                    if (zbQdmxs.ContainsKey(strBm))
                                    {
                                        zbQdmxs[strBm] = qdItem;
                                    }
                                    else
                                    {
                                        zbQdmxs.Add(strBm, qdItem);
                                    }
                                }
                            }
                        }
                    }
                    break;
                }
            }

            //执行比较
            foreach (KeyValuePair<string, XmlNode> item in this.tbQdmxs)
            {
                // A bid code that is absent from the tender is reported as an extra item, and its
                // fields are not compared.
                if (!zbQdmxs.ContainsKey(item.Key))
                {
                    this.Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|多清单项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key));
                }
                else
                {
                    //格式检测
                    XmlNode tbItem = item.Value;
                    XmlNode zbItem = null;
                    // The lookup always succeeds here because the ContainsKey test above has
                    // already passed.
                    zbQdmxs.TryGetValue(item.Key, out zbItem);
                    // These empty defaults remain when the node lacks the attribute, so an
                    // attribute missing on both sides compares equal.
                    string tbMcAttr = "";
                    string tbXmtzAttr = "";
                    string tbGcnrAttr = "";
                    string tbDwAttr = "";
                    string tbSlAttr = "";
                    string tbJsgzAttr = "";
                    GetAttrs(tbItem, ref tbMcAttr, ref tbDwAttr, ref tbSlAttr, ref tbXmtzAttr, ref tbGcnrAttr, ref tbJsgzAttr);

                    string zbMcAttr = "";
                    string zbXmtzAttr = "";
                    string zbGcnrAttr = "";
                    string zbDwAttr = "";
                    string zbSlAttr = "";
                    string zbJsgzAttr = "";
                    GetAttrs(zbItem, ref zbMcAttr, ref zbDwAttr, ref zbSlAttr, ref zbXmtzAttr, ref zbGcnrAttr, ref zbJsgzAttr);

                    // Each field is compared as text ignoring case and produces its own message,
                    // with the tender value given as the expected one.
                    if (string.Compare(tbMcAttr, zbMcAttr, true) != 0)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|清单名称与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, tbMcAttr, zbMcAttr));
                    }
                    if (string.Compare(tbDwAttr, zbDwAttr, true) != 0)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|清单单位与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, tbDwAttr, zbDwAttr));
                    }
                    if (string.Compare(tbSlAttr, zbSlAttr, true) != 0)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|清单工程量与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, tbSlAttr, zbSlAttr));
                    }
                    if (string.Compare(tbXmtzAttr, zbXmtzAttr, true) != 0)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|清单的项目特征与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, tbXmtzAttr, zbXmtzAttr));
                    }
                    if (string.Compare(tbGcnrAttr, zbGcnrAttr, true) != 0)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|清单的工作内容与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key, tbGcnrAttr, zbGcnrAttr));
                    }
                }
            }

            // A second pass reports tender codes that the bid lacks, so a code present on both
            // sides is never reported twice.
            foreach (KeyValuePair<string, XmlNode> item in zbQdmxs)
            {
                if (!this.tbQdmxs.ContainsKey(item.Key))
                {
                    this.Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|清单编码（{2}）|分部分项|缺清单项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key));
                }
            }
        }

        /// <summary>
        /// Sets only the outputs whose attribute is present and leaves the caller's values
        /// otherwise; a null node leaves all of them unchanged. Mc and Dw are normalized with
        /// GetXmlValue(…, true) and the longer text fields with false. Sl passes through
        /// GetNumValue, so quantities are compared as that normalized text.
        /// </summary>
        private void GetAttrs(XmlNode nodeItem, ref string strMcAttr, ref string strDwAttr, ref string strSlAttr, ref string strXmtzAttr, ref string strGcnrAttr, ref string strJsgzAttr)
        {
            if (nodeItem == null)
            {
                return;
            }
            foreach (XmlAttribute sItem in nodeItem.Attributes)
            {
                if (sItem.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = sItem.Value;
                    FileImage.GetXmlValue(ref strMcAttr, true);
                }
                else if (sItem.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = sItem.Value;
                    FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (sItem.LocalName.Equals("Sl", StringComparison.CurrentCultureIgnoreCase))
                {
                    strSlAttr = sItem.Value;
                    GetNumValue(ref strSlAttr);
                }
                else if (sItem.LocalName.Equals("Xmtz", StringComparison.CurrentCultureIgnoreCase))
                {
                    strXmtzAttr = sItem.Value;
                    FileImage.GetXmlValue(ref strXmtzAttr, false);
                }
                else if (sItem.LocalName.Equals("Gcnr", StringComparison.CurrentCultureIgnoreCase))
                {
                    strGcnrAttr = sItem.Value;
                    FileImage.GetXmlValue(ref strGcnrAttr, false);
                }
                else if (sItem.LocalName.Equals("Jsgz", StringComparison.CurrentCultureIgnoreCase))
                {
                    strJsgzAttr = sItem.Value;
                    FileImage.GetXmlValue(ref strJsgzAttr, false);
                }
            }
        }
    }
}
