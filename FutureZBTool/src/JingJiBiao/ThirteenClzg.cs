/*
 * Checks the Clzg material entries of one unit project in a bid against the tender document in
 * zbXml and against the bid's own Rcjhz resource summary. ChkError gathers the bid's Clzg items
 * keyed by Clbh and its Rcjhz items keyed by RcjId, reporting duplicate keys and quantity times
 * price mismatches as it goes. It then gathers the tender's Clzg items keyed by Clbh and hands all
 * three maps to CompareZb. CompareZb writes its findings to compareMsg, which ChkError copies into
 * sbError once CompareZb returns. Every finding also sets Err to HasErr, and GetAttrs supplies the
 * attribute strings that all field comparisons use.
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
    /// Err and sbError come from ChkBase; each error is one pipe-separated line holding project
    /// name, project number, key, table and problem, plus the found and expected values where
    /// relevant.
    /// </summary>
    class ThirteenClzg : ChkBase
    {
        /// <summary>
        /// Tender document; only the direct children of its root element are searched for a Clzg
        /// element.
        /// </summary>
        private XmlDocument zbXml;
        /// <summary>
        /// Holds CompareZb output; ChkError appends its entire contents to sbError after CompareZb
        /// runs.
        /// </summary>
        private StringBuilder compareMsg;

        /// <summary>
        /// Per-row parse results, overwritten for each Clzg item and used only inside ChkError's
        /// loop.
        /// </summary>
        private decimal decSl;
        private decimal decDj;
        private decimal decHj;

        /// <summary>
        /// Reused by the bid loops and the tender loop; each item overwrites the value, so it only
        /// means something inside the current iteration.
        /// </summary>
        private string strClbh = "";
        private string strRcjId = "";

        internal ThirteenClzg(XmlDocument zb)
        {
            this.compareMsg = new StringBuilder();
            this.zbXml = zb;
        }

        /// <summary>
        /// dwgcChildNodes are the bid-side children of the unit project described by dwgcInfo; its
        /// number and name head every message.
        /// </summary>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            #region 投标文件
            // Keyed by Clbh; when a code repeats, the first node is kept and later ones are only
            // reported.
            Dictionary<string, XmlNode> tbClzgMx = new Dictionary<string, XmlNode>();
            Dictionary<string, XmlNode> tbRcjhzMx = new Dictionary<string, XmlNode>();
            foreach (XmlNode dwgcChildNode in dwgcChildNodes)
            {
                if (XmlNodeType.Element == dwgcChildNode.NodeType)
                {
                    // Every Clzg element among the children is scanned, not just the first, so
                    // items from several Clzg blocks share one map.
                    if (dwgcChildNode.LocalName.Equals("Clzg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //循环查找并检验材料暂估明细
                        foreach (XmlNode xnItemInfo in dwgcChildNode.ChildNodes)
                        {
                            if (XmlNodeType.Element != xnItemInfo.NodeType)
                            { continue; }

                            strClbh = FileImage.GetNodeAttriValue(xnItemInfo, "Clbh");
                            // Items with an empty Clbh are never keyed, so CompareZb never sees
                            // them, but they still get the arithmetic check below.
                            if (!string.IsNullOrEmpty(strClbh))
                            {
                                if (tbClzgMx.ContainsKey(strClbh))
                                {
                                    Err = ErrType.HasErr;
                                    this.sbError.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|材料编码重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strClbh));
                                }
                                else
                                {
                                    tbClzgMx.Add(strClbh, xnItemInfo);
                                }
                            }

                            //检测数量*单价=合价
                            decSl = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(xnItemInfo, "Sl"), 6);
                            decDj = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(xnItemInfo, "Dj"), 4);
                            decHj = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(xnItemInfo, "Hj"), 2);
                            // Example: Sl 1.5 and Dj 3.33 give 4.995, which rounds away from zero
                            // to 5.00; a stored Hj of 4.99 differs by 0.01 and is reported.
                            decimal expectedHj = decDj * decSl;
                            expectedHj = Math.Round(expectedHj, 2, MidpointRounding.AwayFromZero);

                            // The tolerance is far below one cent, so for two-decimal totals only
                            // an exact match passes.
                            if (Math.Abs(decHj - expectedHj) > 0.0005M)
                            {
                                Err = ErrType.HasErr;
                                this.sbError.Append(string.Format("{1}（{0}）|材料编码（{4}）|材料暂估明细|数量*单价≠合价|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decHj, expectedHj, strClbh));
                            }
                        }
                        continue;
                    }
                    if (dwgcChildNode.LocalName.Equals("Rcjhz", StringComparison.CurrentCultureIgnoreCase))
                    {
                        //循环查找并检验人材机汇总明细
                        foreach (XmlNode xnItemInfo in dwgcChildNode.ChildNodes)
                        {
                            if (XmlNodeType.Element != xnItemInfo.NodeType)
                            { continue; }

                            strRcjId = FileImage.GetNodeAttriValue(xnItemInfo, "RcjId");

                            // Empty RcjId values are not keyed, so a Clzg item whose RcjId is
                            // empty is later reported as absent from the summary.
                            if (!string.IsNullOrEmpty(strRcjId))
                            {
                                if (tbRcjhzMx.ContainsKey(strRcjId))
                                {
                                    Err = ErrType.HasErr;
                                    this.sbError.Append(string.Format("{1}（{0}）|人材机ID（{2}）|人材机汇总表|人材机ID重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId));
                                }
                                else
                                {
                                    tbRcjhzMx.Add(strRcjId, xnItemInfo);
                                }
                            }
                        }
                        continue;
                    }
                }
            }
            #endregion 投标文件

            #region 招标文件
            Dictionary<string, XmlNode> zbClzgMx = new Dictionary<string, XmlNode>();
            foreach (XmlNode digc in this.zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element != digc.NodeType)
                { continue; }

                // Only the first Clzg element of the tender is read; the break below skips any
                // later one.
                if (digc.LocalName.Equals("Clzg", StringComparison.CurrentCultureIgnoreCase))
                {
                    //循环查找材料暂估明细
                    foreach (XmlNode xnItemInfo in digc.ChildNodes)
                    {
                        if (XmlNodeType.Element != xnItemInfo.NodeType)
                        { continue; }

                        strClbh = FileImage.GetNodeAttriValue(xnItemInfo, "Clbh");
                        if (!string.IsNullOrEmpty(strClbh))
                        {
                            // Unlike the bid side, a repeated tender code is not reported and the
                            // last node wins.
                            if (zbClzgMx.ContainsKey(strClbh))
                            {
                                zbClzgMx[strClbh] = xnItemInfo;
                            }
                            else
                            {
                                zbClzgMx.Add(strClbh, xnItemInfo);
                            }
                        }
                    }
                    break;
                }
            }
            #endregion 招标文件

            // CompareZb must run after both bid maps and the tender map are complete, because it
            // looks items up in all three.
            this.CompareZb(dwgcInfo, tbClzgMx, zbClzgMx, tbRcjhzMx);
            this.sbError.Append(this.compareMsg.ToString());
        }

        internal void CompareZb(Dwgcxx dwgcInfo, Dictionary<string, XmlNode> tbClzgMx, Dictionary<string, XmlNode> zbClzgMx, Dictionary<string, XmlNode> tbRcjhzMx)
        {
            #region 检测投标文件
            foreach (KeyValuePair<string, XmlNode> tbClzgMxItem in tbClzgMx)
            {
                // A bid code with no tender entry is reported as an extra item and skips every
                // field check.
                if (!zbClzgMx.ContainsKey(tbClzgMxItem.Key))
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|多此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbClzgMxItem.Key));
                    continue;
                }

                XmlNode tbXmlNode = tbClzgMxItem.Value;
                XmlNode zbXmlNode;
                // The ContainsKey test above guarantees this lookup finds a node.
                zbClzgMx.TryGetValue(tbClzgMxItem.Key, out zbXmlNode);

                //取值
                string cxmcAttr = "";
                string cxggxhAttr = "";
                string cxdwAttr = "";
                string cxdjAttr = "";
                string cxRcjIdAttr = "";
                // Attributes missing from a node stay as empty strings, so an attribute missing on
                // both sides compares as equal.
                GetAttrs(tbXmlNode, ref cxmcAttr, ref cxggxhAttr, ref cxdwAttr, ref cxdjAttr, ref cxRcjIdAttr);

                string rcxmcAttr = "";
                string rcxggxhAttr = "";
                string rcxdwAttr = "";
                string rcxdjAttr = "";
                string rcxRcjIdAttr = "";
                GetAttrs(zbXmlNode, ref rcxmcAttr, ref rcxggxhAttr, ref rcxdwAttr, ref rcxdjAttr, ref rcxRcjIdAttr);

                // string.Compare with true ignores case; the price is compared as the text
                // produced by GetNumValue, not as a number.
                if (string.Compare(cxmcAttr, rcxmcAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|名称与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbClzgMxItem.Key, cxmcAttr, rcxmcAttr));
                }

                if (string.Compare(cxggxhAttr, rcxggxhAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|规格型号与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbClzgMxItem.Key, cxggxhAttr, rcxggxhAttr));
                }

                if (string.Compare(cxdwAttr, rcxdwAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|单位与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbClzgMxItem.Key, cxdwAttr, rcxdwAttr));
                }

                if (string.Compare(cxdjAttr, rcxdjAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|单价与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbClzgMxItem.Key,  cxdjAttr, rcxdjAttr));
                }
              
                //人材机ID
                if (tbRcjhzMx.ContainsKey(cxRcjIdAttr))
                {
                    XmlNode rcjhzXmlNode;
                    tbRcjhzMx.TryGetValue(cxRcjIdAttr, out rcjhzXmlNode);

                    string nrcxmcAttr = "";
                    string nrcxggxhAttr = "";
                    string nrcxdwAttr = "";
                    string nrcxdjAttr = "";
                    string nrcxRcjIdAttr = "";
                    GetAttrs(rcjhzXmlNode, ref nrcxmcAttr, ref nrcxggxhAttr, ref nrcxdwAttr, ref nrcxdjAttr, ref nrcxRcjIdAttr);

                    string nrcxRCJbm = FileImage.GetNodeAttriValue(rcjhzXmlNode, "RcjBm");
                    string nrcxzgjbz = FileImage.GetNodeAttriValue(rcjhzXmlNode, "Zgjbz");
                    string nrcxzyclbz = FileImage.GetNodeAttriValue(rcjhzXmlNode, "Zyclbz");
                   
                    // In these summary checks the Rcjhz value is shown as found and the Clzg value
                    // as expected.
                    if (string.Compare(tbClzgMxItem.Key, nrcxRCJbm, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|材料编码与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr, nrcxRCJbm, tbClzgMxItem.Key));
                    }

                    if (string.Compare(cxmcAttr, nrcxmcAttr, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|名称与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr, nrcxmcAttr, cxmcAttr));
                    }

                    if (string.Compare(cxggxhAttr, nrcxggxhAttr, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|规格型号与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr, nrcxggxhAttr, cxggxhAttr));
                    }

                    if (string.Compare(cxdwAttr, nrcxdwAttr, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|单位与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr, nrcxdwAttr, cxdwAttr));
                    }

                    if (string.Compare(cxdjAttr, nrcxdjAttr, true) != 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|单价与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr, nrcxdjAttr, cxdjAttr));
                    }

                    // Only the literal false, in any case, is reported; a missing Zgjbz or any
                    // other value passes.
                    if (string.Compare(nrcxzgjbz, "false", true) == 0)
                    {
                        Err = ErrType.HasErr;
                        this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|人材机汇总表中对应材料标志错误|false|期望值:true\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, nrcxRcjIdAttr));
                    } 
                }
                else
                {
                    // Also reached when RcjId is empty, because empty IDs were never added to
                    // tbRcjhzMx.
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|材料暂估明细|人材机汇总表中不存在此项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, cxRcjIdAttr));
                }
            }
            #endregion 检测投标文件

            #region 反向检测是否存在标书中有此项，投标书中缺少的情况
            // Reverse pass: tender codes with no bid entry are reported as missing items.
            foreach (KeyValuePair<string, XmlNode> zbClzgMxItem in zbClzgMx)
            {
                if (!tbClzgMx.ContainsKey(zbClzgMxItem.Key))
                {
                    Err = ErrType.HasErr;
                    this.compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|材料暂估明细|缺此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, zbClzgMxItem.Key));
                }
            }
            #endregion
        }

        /// <summary>
        /// Fills the five strings from the node's attributes, matching local names
        /// case-insensitively, so namespace prefixes are ignored.
        /// </summary>
        private void GetAttrs(XmlNode nodeItem, ref string strMcAttr, ref string strGgxhAttr, ref string strDwAttr, ref string strDjAttr, ref string strRcjIdAttr)
        {
            // A null node leaves every ref argument at the value the caller passed in.
            if (nodeItem == null)
            { return; }

            // If two attributes share a local name, the later one overwrites the earlier.
            foreach (XmlAttribute item in nodeItem.Attributes)
            {
                if (item.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = item.Value;
                    FileImage.GetXmlValue(ref strMcAttr);
                }
                else if (item.LocalName.Equals("Ggxh", StringComparison.CurrentCultureIgnoreCase))
                {
                    strGgxhAttr = item.Value;
                    FileImage.GetXmlValue(ref strGgxhAttr);
                }
                else if (item.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = item.Value;
                    FileImage.GetXmlValue(ref strDwAttr);
                }
                else if (item.LocalName.Equals("Dj", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The price goes through GetNumValue instead of FileImage.GetXmlValue, so both
                    // sides of a price comparison take the same numeric text form.
                    strDjAttr = item.Value;
                    GetNumValue(ref strDjAttr);
                }
                else if (item.LocalName.Equals("RcjId", StringComparison.CurrentCultureIgnoreCase))
                {
                    strRcjIdAttr = item.Value;
                    FileImage.GetXmlValue(ref strRcjIdAttr);
                }
            }
        }
    }
}
