/*
 * Compares a bid unit's professional-work estimate lines, the children of its Zygczg element, with
 * the tender document's, matching lines by their Xh attribute. ChkError builds a dictionary for
 * each side, flagging repeated bid Xh values. CompareZb reports lines found only in the bid, lines
 * found only in the tender, and Mc, Gcnr or Je values that differ. These comparison lines collect
 * in compareMsg and are then appended to the inherited sbError, and each reported problem sets Err
 * to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace JingJiBiao
{
    class ThirteenZygczg : ChkBase
    {
        /// <summary>
        /// Zygczg is looked for only among the direct children of this document's root element.
        /// </summary>
        XmlDocument zbXml = null;
        /// <summary>
        /// Holds the Xh value while either dictionary is built.
        /// </summary>
        string strXh = "";
        /// <summary>
        /// Never cleared; ChkError appends all of it to sbError, so one instance fits one ChkError
        /// call.
        /// </summary>
        StringBuilder compareMsg;

        internal ThirteenZygczg(XmlDocument zb)
        {
            zbXml = zb;
            compareMsg = new StringBuilder();
        }

        /// <summary>
        /// 检查投标文件错误
        /// </summary>
        /// <param name="dwgcInfo"></param>
        /// <param name="dwgcChildNodes"></param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            //序号项重复，按序号检测一次包括序号重复
            Dictionary<string, XmlNode> tbZygczgMx = new Dictionary<string, XmlNode>();
            // Both the bid pass and the tender pass stop at the first Zygczg element found.
            foreach (XmlNode dwgcNode in dwgcChildNodes)
            {
                if (XmlNodeType.Element == dwgcNode.NodeType)
                {
                    if (dwgcNode.LocalName.Equals("Zygczg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode childNode in dwgcNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == childNode.NodeType)
                            {
                                strXh = ZTBCommonLib.FileImage.GetNodeAttriValue(childNode, "Xh");
                                // Children with no Xh value are skipped and never compared.
                                if (!string.IsNullOrEmpty(strXh))
                                {
                                    // The first bid line for an Xh is kept for comparison; each
                                    // later one is reported as a repeated Xh and sets HasErr.
                                    if (tbZygczgMx.ContainsKey(strXh))
                                    {
                                        Err = ErrType.HasErr;
                                        sbError.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|序号重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strXh));
                                    }
                                    else
                                    {
                                        tbZygczgMx.Add(strXh, childNode);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            Dictionary<string, XmlNode> zbZygczgMx = new Dictionary<string, XmlNode>();
            foreach (XmlNode dwgcNode in zbXml.DocumentElement.ChildNodes)
            {
                if (XmlNodeType.Element == dwgcNode.NodeType)
                {
                    if (dwgcNode.LocalName.Equals("Zygczg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (XmlNode childNode in dwgcNode.ChildNodes)
                        {
                            if (XmlNodeType.Element == childNode.NodeType)
                            {
                                strXh = ZTBCommonLib.FileImage.GetNodeAttriValue(childNode, "Xh");
                                if (!string.IsNullOrEmpty(strXh))
                                {
                                    // A repeated tender Xh is not reported; the later line
                                    // replaces the earlier one.
                                    if (zbZygczgMx.ContainsKey(strXh))
                                    {
                                        zbZygczgMx[strXh] = childNode;
                                    }
                                    else
                                    {
                                        zbZygczgMx.Add(strXh, childNode);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
            }
            CompareZb(dwgcInfo, tbZygczgMx, zbZygczgMx);
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// Example: bid Xh {A, B} and tender Xh {B}: A is reported as extra and skipped by
        /// continue, B has its three values compared, and nothing is missing.
        /// </summary>
        internal void CompareZb(Dwgcxx dwgcInfo, Dictionary<string, XmlNode> tbZygczgMx, Dictionary<string, XmlNode> zbZygczgMx)
        {
            //投标文件项目错
            foreach (KeyValuePair<string, XmlNode> kvp in tbZygczgMx)
            {
                if (!zbZygczgMx.ContainsKey(kvp.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|多此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                    continue;
                }

                XmlNode tbZygczgNode = kvp.Value;
                XmlNode zbZygczgNode = null;
                // The ContainsKey check above guarantees a match, so zbZygczgNode is non-null
                // here.
                zbZygczgMx.TryGetValue(kvp.Key, out zbZygczgNode);

                string tbNodeMcAttr = "";
                string tbNodeGcnrAttr = "";
                string tbNodeJeAttr = "";
                GetAttrs(tbZygczgNode, ref tbNodeMcAttr, ref tbNodeGcnrAttr, ref tbNodeJeAttr);

                string zbNodeMcAttr = "";
                string zbNodeGcnrAttr = "";
                string zbNodeJeAttr = "";
                GetAttrs(zbZygczgNode, ref zbNodeMcAttr, ref zbNodeGcnrAttr, ref zbNodeJeAttr);
                // Values are compared ignoring case after being read; an attribute absent on both
                // sides counts as two equal empty strings.
                if (string.Compare(tbNodeMcAttr, zbNodeMcAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|名称与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeMcAttr, zbNodeMcAttr));
                }
                if (string.Compare(tbNodeGcnrAttr, zbNodeGcnrAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|工程内容与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeGcnrAttr, zbNodeGcnrAttr));
                }
                if (string.Compare(tbNodeJeAttr, zbNodeJeAttr, true) != 0)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|金额与招标不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key, tbNodeJeAttr, zbNodeJeAttr));
                }
            }

            //投标文件项目漏
            foreach (KeyValuePair<string, XmlNode> kvp in zbZygczgMx)
            {
                // A tender line with no bid line of the same Xh is reported as missing.
                if (!tbZygczgMx.ContainsKey(kvp.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|序号（{2}）|专业工程暂估明细|缺此明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, kvp.Key));
                }
            }
        }

        /// <summary>
        /// 获取节点属性
        /// </summary>
        /// <param name="nodeItem"></param>
        /// <param name="strMcAttr"></param>
        /// <param name="strGcnrAttr"></param>
        /// <param name="strJeAttr"></param>
        private void GetAttrs(XmlNode nodeItem, ref string strMcAttr, ref string strGcnrAttr, ref string strJeAttr)
        {
            // A null node keeps the caller's empty defaults.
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
                else if (attrItem.LocalName.Equals("Gcnr", StringComparison.CurrentCultureIgnoreCase))
                {
                    strGcnrAttr = attrItem.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strGcnrAttr, true);
                }
                else if (attrItem.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                {
                    strJeAttr = attrItem.Value;
                    // Je is normalized with GetNumValue while Mc and Gcnr go through GetXmlValue;
                    // the amounts are still compared as text.
                    GetNumValue(ref strJeAttr);
                }
            }

        }
    }
}
