/*
 * Checks a unit project's list of contractor-supplied main materials and equipment against three
 * sources: its own rows, the same list in the tender document, and the bid's
 * labour-material-machine summary. ChkError walks the unit project's child elements and indexes
 * material rows by Clbh and summary rows by RcjId, flagging duplicates and non-positive Fxxs or
 * JzDj values. It then indexes the tender's first Cbrgycl block and passes all three maps to
 * CompareZb. CompareZb records rows found on only one side and field mismatches in compareMsg,
 * which ChkError finally appends to the inherited sbError. Every finding also sets the inherited
 * Err to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// 承包人提供主要材料和工程设备
    /// </summary>
    class ThirteenCbrgycl : ChkBase
    {
        private StringBuilder compareMsg;//比对结果
        /// <summary>
        /// Source of the expected rows. Its DocumentElement is read directly in ChkError, so the
        /// document must be loaded before ChkError runs.
        /// </summary>
        private XmlDocument zbXml = null;//比对招标的设计文件
        /// <summary>
        /// Scratch value reused by both Clbh loops in ChkError. It holds the code of the row being
        /// read, so the range messages name that row's code, or show an empty code when the row has
        /// none.
        /// </summary>
        private string strClbh = "";
        private decimal decFxxs;
        private decimal decJzDj;
        /// <summary>
        /// Scratch RcjId of the current summary row while the summary index is built.
        /// </summary>
        private string strRcjId = "";

        /// <summary>
        /// 承包人提供主要材料和工程设备
        /// </summary>
        /// <param name="zb">比对招标的设计文件</param>
        internal ThirteenCbrgycl(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            zbXml = zb;
        }

        /// <summary>
        /// 检测承包人提供主要材料和工程设备
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="dwgcChildNodes">单位工程子节点</param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {           
            // Uses the default ordinal, case-sensitive string keys, so codes differing only in
            // letter case count as separate rows here, although the field comparisons in CompareZb
            // ignore case.
            Dictionary<string, XmlNode> tbCbrgyclMx = new Dictionary<string, XmlNode>();//标段承包人提供主要材料和工程设备明细内容
            Dictionary<string, XmlNode> tbRcjhzMx = new Dictionary<string, XmlNode>();//标段人材机汇总明细内容

            // Only direct children are visited, and Cbrgycl and Rcjhz blocks may come in any
            // order. Several blocks of the same kind are merged into one map, and duplicates are
            // detected across blocks.
            foreach (XmlNode childNode in dwgcChildNodes)
            {
                if (XmlNodeType.Element == childNode.NodeType)
                {
                    if (childNode.LocalName.Equals("Cbrgycl", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode secNode in childNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == secNode.NodeType)
                            {
                                strClbh = FileImage.GetNodeAttriValue(secNode, "Clbh");
                                if (!string.IsNullOrEmpty(strClbh))
                                {
                                    // The first row with a code wins. A repeat is reported and not
                                    // stored, so CompareZb only checks that first row.
                                    if (tbCbrgyclMx.ContainsKey(strClbh))
                                    {
                                        Err = ErrType.HasErr;
                                        sbError.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|材料编码重复\r\n",
                                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strClbh));
                                    }
                                    else
                                    {
                                        tbCbrgyclMx.Add(strClbh, secNode);
                                    }
                                }
                                // The range checks run for every element row, including one
                                // without a Clbh that was never indexed.
                                decFxxs = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(secNode, "Fxxs"), 2);
                                decJzDj = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(secNode, "JzDj"), 4);
                                // Any value at or below 0.0005 is reported, for example 0 or -0.5,
                                // while 0.01 passes.
                                if (decFxxs <= 0.0005m)
                                {
                                    Err = ErrType.HasErr;
                                    sbError.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|风险系数小于等于0\r\n",
                                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strClbh));
                                }
                                // Same check for the base unit price, with the finer threshold
                                // 0.000005.
                                if (decJzDj <= 0.000005m)
                                {
                                    Err = ErrType.HasErr;
                                    sbError.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|基准单价小于等于0\r\n",
                                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strClbh));
                                }
                            }
                        }
                    }
                    else if (childNode.LocalName.Equals("Rcjhz", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode secNode in childNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == secNode.NodeType)
                            {
                                // Summary rows with an empty RcjId are never indexed, so a
                                // material row with an empty RcjId can never find its summary row
                                // in CompareZb.
                                strRcjId = FileImage.GetNodeAttriValue(secNode, "RcjId");
                                if (!string.IsNullOrEmpty(strRcjId))
                                {
                                    if (tbRcjhzMx.ContainsKey(strRcjId))
                                    {
                                        Err = ErrType.HasErr;
                                        sbError.Append(string.Format("{1}（{0}）|人材机ID（{2}）|人材机汇总表|人材机ID重复\r\n",
                                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId));
                                    }
                                    else
                                    {
                                        tbRcjhzMx.Add(strRcjId, secNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            //读取招标的承包人提供主要材料和工程设备明细
            Dictionary<string, XmlNode> zbCbrgyclMx = new Dictionary<string, XmlNode>();//招标的承包人提供主要材料和工程设备明细
            // Only direct children of the tender root are searched for the Cbrgycl block.
            foreach (XmlNode dwgcNode in zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element == dwgcNode.NodeType && dwgcNode.LocalName.Equals("Cbrgycl", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode childNode in dwgcNode.ChildNodes)
                    {
                        if (XmlNodeType.Element == childNode.NodeType)
                        {
                            strClbh = FileImage.GetNodeAttriValue(childNode, "Clbh");
                            if (!string.IsNullOrEmpty(strClbh))
                            {
                                // Unlike the bid side, a repeated tender code is not reported. The
                                // later row replaces the earlier one, so the last occurrence
                                // becomes the expected row.
                                if (zbCbrgyclMx.ContainsKey(strClbh))
                                {
                                    zbCbrgyclMx[strClbh] = childNode;
                                }
                                else
                                {
                                    zbCbrgyclMx.Add(strClbh, childNode);
                                }
                            }
                        }
                    }
                    // Stops after the first Cbrgycl block, so any later tender blocks are ignored.
                    break;
                }
            }           
            // Must run after both bid maps and the tender map are complete, because it checks
            // membership in both directions.
            CompareZb(dwgcInfo, tbCbrgyclMx, zbCbrgyclMx, tbRcjhzMx);          
            
            // The comparison findings follow the structural findings in the error text.
            sbError.Append(compareMsg.ToString());
        }
        /// <summary>
        /// 比较招标
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="tbCbrgyclMx">投标承包人提供主要材料和工程设备明细内容</param>
        /// <param name="zbCbrgyclMx">招标承包人提供主要材料和工程设备明细内容</param>
        /// <param name="tbRcjhzMx">投标人材机汇总明细内容</param>
        internal void CompareZb(Dwgcxx dwgcInfo, Dictionary<string, XmlNode> tbCbrgyclMx, Dictionary<string, XmlNode> zbCbrgyclMx, Dictionary<string, XmlNode> tbRcjhzMx)
        {
            //tbCbrgyclMx 存放标段文件的明细内容
            foreach (KeyValuePair<string, XmlNode> kvp in tbCbrgyclMx)           
            {                        
                // A bid code that the tender lacks is reported as an extra item. All further
                // checks, including the summary check, are skipped for that row.
                if(!zbCbrgyclMx.ContainsKey(kvp.Key))
                {                    
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|多此明细项\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                    continue;
                }
                XmlNode tbnode = kvp.Value;  
                XmlNode zbnode;
                // Always finds the node, because the guard above has already established that the
                // key exists.
                zbCbrgyclMx.TryGetValue(kvp.Key, out zbnode);

                #region 规则   
                string strMc1 = "";
                string strGgxh1 = "";
                string strDw1 = "";
                string strDj1 = "";
                string strRcjId1 = "";
                GetAttrs(tbnode, ref strMc1, ref strGgxh1, ref strDw1, "JzDj", ref strDj1, ref strRcjId1);

                //投标风险系数格式化
                string strFxxs1 = FileImage.GetNodeAttriValue(tbnode, "Fxxs");
                this.GetNumValue(ref strFxxs1);
                
                string strMc2 = "";
                string strGgxh2 = "";
                string strDw2 = "";
                string strDj2 = "";
                string strRcjId2 = "";
                // Reads the tender row the same way, so both sides are compared field by field.
                GetAttrs(zbnode, ref strMc2, ref strGgxh2, ref strDw2, "JzDj", ref strDj2, ref strRcjId2);    
                
                //招标风险系数格式化
                string strFxxs2 = FileImage.GetNodeAttriValue(zbnode, "Fxxs");
                this.GetNumValue(ref strFxxs2);

                // Every comparison ignores case, so "Steel" matches "steel" but "t" against "kg"
                // is reported. In these messages the bid value is shown as the actual value and
                // the tender value as the expected one.
                if (string.Compare(strMc1, strMc2, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|名称与招标不一致|{3}|期望值:{4}\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, strMc1, strMc2));
                }

                if (string.Compare(strGgxh1, strGgxh2, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|规格型号与招标不一致|{3}|期望值:{4}\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, strGgxh1, strGgxh2));
                }

                if (string.Compare(strDw1, strDw2, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|单位与招标不一致|{3}|期望值:{4}\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, strDw1, strDw2));
                }

                // Prices are compared as text after GetNumValue, so they match only when the
                // strings it returns are identical.
                if (string.Compare(strDj1, strDj2, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|基准单价与招标不一致|{3}|期望值:{4}\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, strDj1, strDj2));
                }
                // The risk coefficients on both sides went through the same GetNumValue step
                // before this text comparison.
                if (string.Compare(strFxxs1, strFxxs2, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|风险系数与招标不一致|{3}|期望值:{4}\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, strFxxs1, strFxxs2));
                }
                
                //检查人材机汇总
                if(tbRcjhzMx.ContainsKey(strRcjId1))
                {
                    XmlNode tbRcjHzNode;
                    tbRcjhzMx.TryGetValue(strRcjId1, out tbRcjHzNode);

                    string strMc3 = "";
                    string strGgxh3 = "";
                    string strDw3 = "";
                    string strDj3 = "";
                    string strRcjId3 = "";
                    // Reads the summary row with Dj as the price attribute, filling the same kinds
                    // of output as the material rows.
                    GetAttrs(tbRcjHzNode, ref strMc3, ref strGgxh3, ref strDw3, "Dj", ref strDj3, ref strRcjId3);

                    // This local strClbh hides the field of the same name inside this block, so
                    // the field keeps its last value from ChkError.
                    string strClbh = FileImage.GetNodeAttriValue(tbRcjHzNode, "RcjBm");               
                    // The summary row's RcjBm must equal the material code under which the bid row
                    // was indexed.
                    if (string.Compare(kvp.Key, strClbh, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|材料编码与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                           dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId3, strClbh, kvp.Key));
                    }

                    // In the summary checks, the summary value is shown as actual and the bid
                    // material row's value as expected. The code check above shows RcjBm as actual
                    // and the material code as expected.
                    if (string.Compare(strMc1, strMc3, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|名称与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId3, strMc3, strMc1));
                    }

                    if (string.Compare(strGgxh1, strGgxh3, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|规格型号与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId3, strGgxh3, strGgxh1));
                    }

                    if (string.Compare(strDw1, strDw3, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|单位与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId3, strDw3, strDw1));
                    }

                    // The summary's Dj is checked against the bid row's TbDj, not against JzDj,
                    // after the same GetNumValue step.
                    string strTbDj = FileImage.GetNodeAttriValue(tbnode, "TbDj");                  
                    this.GetNumValue(ref strTbDj);
                    if (string.Compare(strTbDj, strDj3, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|单价与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId3, strDj3, strTbDj));
                    }

                }
                else
                {                   
                    // Also covers a bid row whose RcjId is missing or empty, since empty ids are
                    // never indexed. The message then shows an empty id.
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|承包人提供主要材料和工程设备|人材机汇总表中不存在此项\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId1));
                }                
                #endregion
            }

            // The second pass reports tender codes absent from the bid as missing items. Codes
            // present on both sides were already checked in the first loop.
            foreach (KeyValuePair<string, XmlNode> kvp in zbCbrgyclMx)
            {    
                if (!tbCbrgyclMx.ContainsKey(kvp.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|承包人提供主要材料和工程设备|缺此明细项\r\n",
                         dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                    continue;
                }                            
            }
            
        }
        /// <summary>
        /// 获取材料名称、规格型号、单位、单价、人材机ID
        /// </summary>
        /// <param name="nodeItem">节点</param>
        /// <param name="strMcAttr">材料名称</param>
        /// <param name="strGgxhAttr">规格型号</param>
        /// <param name="strDwAttr">单位</param>
        /// <param name="strDjAttrName">单价属性名</param>
        /// <param name="strDjAttr">单价</param>
        /// <param name="strRcjIdAttr">人材机ID</param>
        private void GetAttrs(XmlNode nodeItem, ref string strMcAttr, ref string strGgxhAttr, ref string strDwAttr, string strDjAttrName,
            ref string strDjAttr, ref string strRcjIdAttr)
        {
            // A null node leaves every output as the caller passed it, which here is always "".
            if (nodeItem == null)
            {
                return;
            }
            // Attribute names are matched ignoring case, and unlisted attributes are skipped. The
            // price attribute's name is passed in, so the same method can read JzDj from material
            // rows and Dj from summary rows.
            foreach (XmlAttribute attribute in nodeItem.Attributes)
            {
                if (attribute.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = attribute.Value;
                    FileImage.GetXmlValue(ref strMcAttr, true);                
                }
                else if (attribute.LocalName.Equals("Ggxh", StringComparison.CurrentCultureIgnoreCase))
                {
                    strGgxhAttr = attribute.Value;
                    FileImage.GetXmlValue(ref strGgxhAttr, true);
                }
                else if (attribute.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = attribute.Value;
                    FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (attribute.LocalName.Equals(strDjAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    strDjAttr = attribute.Value;
                    // Only the price goes through GetNumValue, while the text fields go through
                    // FileImage.GetXmlValue. Numeric values are therefore compared in the form
                    // GetNumValue returns.
                    this.GetNumValue(ref strDjAttr);
                }
                else if (attribute.LocalName.Equals("RcjId", StringComparison.CurrentCultureIgnoreCase))
                {
                    strRcjIdAttr = attribute.Value;
                    FileImage.GetXmlValue(ref strRcjIdAttr, true);
                }
            }            
        }
    }
}
