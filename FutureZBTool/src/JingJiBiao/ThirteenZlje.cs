/*
 * Compares a bid unit's provisional-sum detail lines, the children of its Zlje element, with those
 * in a tender document, matching lines by their Xh attribute. ChkError gathers both sides into
 * dictionaries and reports repeated bid Xh values. CompareZb then writes extra lines, missing
 * lines and differing Mc, Dw and Zdje values into compareMsg, which ChkError adds to the inherited
 * sbError. Every reported problem sets Err to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace JingJiBiao
{
    class ThirteenZlje: ChkBase
    {
        /// <summary>
        /// Never cleared: ChkError copies all of it into sbError, so a second call on one instance
        /// would copy the earlier comparison lines as well.
        /// </summary>
        StringBuilder compareMsg;
        /// <summary>
        /// Zlje is looked for only among the direct children of this document's root element.
        /// </summary>
        XmlDocument zbXml = null;
        /// <summary>
        /// Holds the Xh value being read; both passes reuse it.
        /// </summary>
        string strXh = "";

        internal ThirteenZlje(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            zbXml = zb;
        }

        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            //序号项重复，按序号检测一次包括序号重复
            Dictionary<string, XmlNode> tbZljeMx = new Dictionary<string, XmlNode>();
            // Only the first Zlje element among the unit's children is read; the break ends the
            // search after it.
            foreach (XmlNode dwgcNode in dwgcChildNodes)
            {
                if (XmlNodeType.Element == dwgcNode.NodeType)
                {
                    if (dwgcNode.LocalName.Equals("Zlje", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode childNode in dwgcNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == childNode.NodeType)
                            {
                                strXh = ZTBCommonLib.FileImage.GetNodeAttriValue(childNode, "Xh");
                                // Lines with no Xh value are skipped on both sides and take part
                                // in no comparison.
                                if (!string.IsNullOrEmpty(strXh))
                                {
                                    // A repeated bid Xh is an error; the first line with that Xh
                                    // is the one compared.
                                    if (tbZljeMx.ContainsKey(strXh))
                                    {
                                        Err = ErrType.HasErr;
                                        sbError.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|序号重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXh));
                                    }
                                    else
                                    {
                                        tbZljeMx.Add(strXh, childNode);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            Dictionary<string, XmlNode> zbZljeMx = new Dictionary<string, XmlNode>();
            // Every Zlje element under the tender root is read, and a later line with an Xh
            // already seen replaces the earlier one, so the last occurrence is compared.
            foreach (XmlNode dwgcNode in zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element == dwgcNode.NodeType)
                {
                    if (dwgcNode.LocalName.Equals("Zlje", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode childNode in dwgcNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == childNode.NodeType)
                            {
                                strXh = ZTBCommonLib.FileImage.GetNodeAttriValue(childNode, "Xh");
                                if (!string.IsNullOrEmpty(strXh))
                                {
                                    if (zbZljeMx.ContainsKey(strXh))
                                    {
                                        zbZljeMx[strXh] = childNode;
                                    }
                                    else
                                    {
                                        zbZljeMx.Add(strXh, childNode);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            CompareZb(dwgcInfo, tbZljeMx, zbZljeMx);
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// Example: bid Xh {1, 2} and tender Xh {2, 3} give an extra-line error for 1, attribute
        /// comparisons for 2 and a missing-line error for 3.
        /// </summary>
        internal void CompareZb(Dwgcxx dwgcInfo, Dictionary<string, XmlNode> tbZljeMx, Dictionary<string, XmlNode> zbZljeMx)
        {
            //投标文件项目错
            foreach(KeyValuePair<string, XmlNode> kvp in tbZljeMx)
            {
                if(!zbZljeMx.ContainsKey(kvp.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|多此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                    continue;
                }

                XmlNode tbZljeNode = kvp.Value;
                XmlNode zbZljeNode = null;
                // The key is known to exist here, so zbZljeNode is always set.
                zbZljeMx.TryGetValue(kvp.Key, out zbZljeNode);

                string tbNodeMcAttr = "";
                string tbNodeDwAttr = "";
                string tbNodeZdjeAttr = "";
                GetAttrs(tbZljeNode, ref tbNodeMcAttr, ref tbNodeDwAttr, ref tbNodeZdjeAttr);

                string zbNodeMcAttr = "";
                string zbNodeDwAttr = "";
                string zbNodeZdjeAttr = "";
                GetAttrs(zbZljeNode, ref zbNodeMcAttr, ref zbNodeDwAttr, ref zbNodeZdjeAttr);
                // Comparisons ignore case; an attribute missing on both sides compares equal as
                // two empty strings, while one missing on only one side is a mismatch.
                if (string.Compare(tbNodeMcAttr, zbNodeMcAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|名称与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeMcAttr, zbNodeMcAttr));
                }
                if (string.Compare(tbNodeDwAttr, zbNodeDwAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|单位与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeDwAttr, zbNodeDwAttr));
                }
                if (string.Compare(tbNodeZdjeAttr, zbNodeZdjeAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|暂定金额与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeZdjeAttr, zbNodeZdjeAttr));
                }
            }

            //投标文件项目漏
            foreach (KeyValuePair<string, XmlNode> kvp in zbZljeMx)
            {
                // This second pass finds tender lines that have no bid line.
                if (!tbZljeMx.ContainsKey(kvp.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|暂列金额明细|缺此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                }
            }
        }

        /// <summary>
        /// 获取节点属性
        /// </summary>
        /// <param name="nodeItem"></param>
        /// <param name="strMcAttr"></param>
        /// <param name="strDwAttr"></param>
        /// <param name="strZdjeAttr"></param>
        private void GetAttrs(XmlNode nodeItem,ref string strMcAttr, ref string strDwAttr, ref string strZdjeAttr)
        {
            // A null node leaves the caller's values as the empty strings they started as.
            if (nodeItem == null)
            {
                return;
            }
            foreach (XmlAttribute attrItem in nodeItem.Attributes)
            {
                if (attrItem.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = attrItem.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strMcAttr, true);
                }
                else if (attrItem.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = attrItem.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (attrItem.LocalName.Equals("Zdje", StringComparison.CurrentCultureIgnoreCase))
                {
                    strZdjeAttr = attrItem.Value;
                    // Zdje goes through GetNumValue instead of GetXmlValue, and the two amounts
                    // are then compared as strings.
                    GetNumValue(ref strZdjeAttr);
                }
            }

        }
    }
}
