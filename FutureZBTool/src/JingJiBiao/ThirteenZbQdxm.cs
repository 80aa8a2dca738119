/*
 * Checks one unit's XML bill data and records each problem by setting Err to HasErr and appending
 * a pipe-separated line to sbError. ChkError walks the unit node's child elements by local name
 * and hands each section to a checker method. Duplicate detection relies on lists kept in fields,
 * and no method here clears most of them, so a check also catches repeats from earlier ChkError
 * calls on the same instance. The Qtxm totals are stored in fields and read later by the Zlje and
 * Zygczg comparisons, so a Qtxm section must come before those sections in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using ZTBCommonLib;

namespace JingJiBiao
{
    class ThirteenZbQdxm: ChkBase
    {
        /// <summary>
        /// Item codes seen by ChkQdMx. Nothing in this class clears it, so a code repeated in a
        /// later unit on the same instance is also reported as a duplicate code.
        /// </summary>
        private List<string> zbQdbms;
        private List<string> zbZjcsbms;
        private List<string> zbDjcsbms;
        /// <summary>
        /// Sequence numbers shared by ChkMxXh and ChkJrg. It is cleared at the start of each Zlje
        /// or Zygczg section and in each ChkJrg call, so numbers only need to be unique within one
        /// such list.
        /// </summary>
        private List<string> zbQtxmXhs;
        private List<string> zbGfsjMxFyxlbs;
        private List<string> zbAqwmfMxXmlbs;
        /// <summary>
        /// Scratch strings shared by all the check methods. Each method overwrites the ones it uses
        /// before reading them.
        /// </summary>
        private string strXh;
        private string strDw;
        private string strBm;
        private string strFl;
        private string strMc;
        private string strLb;
        /// <summary>
        /// decTemp holds the current item quantity, and decTempHj holds the running sum of a detail
        /// list.
        /// </summary>
        private decimal decTemp;
        private decimal decTempHj;
        /// <summary>
        /// Totals gathered from the Qtxm section, which the Zlje and Zygczg sections are later
        /// compared against.
        /// </summary>
        private decimal decZljeJe;
        private decimal decZygczgJe;
        internal ThirteenZbQdxm()
        {
            zbQdbms = new List<string>();
            zbZjcsbms = new List<string>();
            zbDjcsbms = new List<string>();
            zbQtxmXhs = new List<string>();
            zbGfsjMxFyxlbs = new List<string>();
            zbAqwmfMxXmlbs = new List<string>();
            decTemp = 0;
            decZljeJe = 0;
            decTempHj = 0;
            decZygczgJe = 0;
        }
        /// <summary>
        /// Dispatches on the local name of each child element, compared case-insensitively under
        /// the current culture. Names that match none of the branches are ignored.
        /// </summary>
        internal void ChkError(string dwgcbh, string dwgcmc, XmlNode nodeDwgc)
        {
            foreach (XmlNode node in nodeDwgc.ChildNodes)
            {
                // Text, comment and whitespace nodes are skipped, so only elements are checked.
                if (node.NodeType != XmlNodeType.Element) continue;
                if (node.LocalName.Equals("Qdxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode mxnode in node.ChildNodes)
                    {
                        if (mxnode.NodeType != XmlNodeType.Element) continue;
                        // Bill items may sit grouped under QdBt elements or appear directly as
                        // Qdmx elements, and both forms get the same check.
                        if (mxnode.LocalName.Equals("QdBt", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (XmlNode btnode in mxnode.ChildNodes)
                            {
                                if (btnode.NodeType != XmlNodeType.Element) continue;
                                ChkQdMx(dwgcbh, dwgcmc, btnode);
                            }
                        }
                        else if (mxnode.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            ChkQdMx(dwgcbh, dwgcmc, mxnode);
                        }
                    }
                }
                else if (node.LocalName.Equals("Gfsj", StringComparison.CurrentCultureIgnoreCase))
                {
                    ChkGfsj(dwgcbh, dwgcmc, node);
                }
                else if (node.LocalName.Equals("Csxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (XmlNode cxnode in node.ChildNodes)
                    {
                        if (cxnode.NodeType != XmlNodeType.Element) continue;

                        if (cxnode.LocalName.Equals("ZjCs", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (XmlNode mxnode in cxnode.ChildNodes)
                            {
                                if (mxnode.NodeType != XmlNodeType.Element) continue;
                                ChkZjCsMx(dwgcbh, dwgcmc, mxnode);
                            }
                        }
                        else if (cxnode.LocalName.Equals("DjCs", StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (XmlNode mxnode in cxnode.ChildNodes)
                            {
                                if (mxnode.NodeType != XmlNodeType.Element) continue;
                                ChkDjCsMx(dwgcbh, dwgcmc, mxnode);
                            }
                        }
                    }
                }
                else if (node.LocalName.Equals("Qtxm", StringComparison.CurrentCultureIgnoreCase))
                {
                    XmlNodeList nodes = node.ChildNodes;
                    // Both totals are reset here, so a second Qtxm section replaces the first
                    // one's totals instead of adding to them.
                    decZygczgJe = 0;
                    decZljeJe = 0;
                    foreach (XmlNode mxnode in nodes)
                    {
                        if (mxnode.NodeType != XmlNodeType.Element) continue;
                        // Only Xmlb values "1" and "2.2" feed the totals, and every other category
                        // is ignored. Each Je is converted with a precision argument of 2.
                        strLb = FileImage.GetNodeAttriValue(mxnode, "Xmlb");
                        if (string.IsNullOrEmpty(strLb)) continue;
                        if (strLb.Equals("1"))
                        {
                            decZljeJe += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(mxnode, "Je"), 2);
                        }
                        else if (strLb.Equals("2.2"))
                        {
                            decZygczgJe += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(mxnode, "Je"), 2);
                        }
                    }
                }
                else if (node.LocalName.Equals("Zlje", StringComparison.CurrentCultureIgnoreCase))
                {
                    XmlNodeList nodes = node.ChildNodes;
                    // The sequence-number list is cleared so that numbers are only compared within
                    // this detail list.
                    zbQtxmXhs.Clear();
                    decTempHj = 0;
                    foreach (XmlNode mxnode in nodes)
                    {
                        if (mxnode.NodeType != XmlNodeType.Element) continue;
                        //暂列金额明细
                        ChkMxXh(dwgcbh, dwgcmc, "暂列金额明细", "Zdje", mxnode, ref decTempHj);
                    }
                    // This is an exact decimal comparison. For example, a Qtxm Xmlb 1 Je of 100.00
                    // with details of 60 and 30 sums to 90, so an error is written showing 100.00
                    // and the expected value 90. If no Qtxm section came earlier, the comparison
                    // uses whatever decZljeJe held before.
                    if (decTempHj != decZljeJe)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{1}（{0}）||暂列金额|其他项目清单暂列金额≠暂列金额明细项金额之和|{2}|期望值:{3}\r\n", dwgcbh, dwgcmc, decZljeJe, decTempHj));
                    }
                }
                else if (node.LocalName.Equals("Zygczg", StringComparison.CurrentCultureIgnoreCase))
                {
                    XmlNodeList nodes = node.ChildNodes;
                    zbQtxmXhs.Clear();
                    decTempHj = 0;
                    foreach (XmlNode mxnode in nodes)
                    {
                        if (mxnode.NodeType != XmlNodeType.Element) continue;
                        //专业工程暂估价明细
                        ChkMxXh(dwgcbh, dwgcmc, "专业工程暂估价明细", "Je", mxnode, ref decTempHj);
                    }
                    if (decTempHj != decZygczgJe)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{1}（{0}）||专业工程暂估价|其他项目清单专业工程暂估价≠专业工程暂估价明细子项金额之和|{2}|期望值:{3}\r\n", dwgcbh, dwgcmc, decZygczgJe, decTempHj));
                    }
                }
                else if (node.LocalName.Equals("Jrg", StringComparison.CurrentCultureIgnoreCase))
                {
                    // This list is local, so a category counts as a duplicate only within this Jrg
                    // section.
                    List<string> fylbns = new List<string>();

                    XmlNodeList nodes = node.ChildNodes;
                    decTempHj = 0;
                    foreach (XmlNode mxnode in nodes)
                    {
                        if (mxnode.NodeType != XmlNodeType.Element) continue;
                        //计日工
                        strLb = FileImage.GetNodeAttriValue(mxnode, "Lb");
                        if (!string.IsNullOrEmpty(strLb))
                        {
                            if (fylbns.Contains(strLb))
                            {
                                Err = ErrType.HasErr;
                                sbError.Append(string.Format("{1}（{0}）|费用类别（{2}）|计日工|费用类别重复\r\n", dwgcbh, dwgcmc, strLb));
                            }
                            else fylbns.Add(strLb);
                            // Category "4" must have no children at all. HasChildNodes counts any
                            // child node, not only elements.
                            if (strLb.Equals("4") && mxnode.HasChildNodes)
                            {
                                Err = ErrType.HasErr;
                                sbError.Append(string.Format("{1}（{0}）||计日工管理费利润|存在明细项\r\n", dwgcbh, dwgcmc));
                            }
                            // Details of every non-empty category other than "4" are checked by
                            // ChkJrg for duplicate sequence numbers.
                            if (!strLb.Equals("4"))
                                ChkJrg(mxnode, dwgcbh, dwgcmc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads Xh, Qdbm, Dw and Sl from the attributes. Qdbm and Dw are passed through
        /// FileImage.GetXmlValue(ref, true) before checking, and Sl is converted with a precision
        /// argument of 6.
        /// </summary>
        internal void ChkQdMx(string gcbh, string dwgcmc, XmlNode nodeMx)
        {
            // Resetting these values makes a missing attribute count as empty or zero instead of
            // keeping the previous item's value.
            strXh = "";
            strBm = "";
            strDw = "";
            decTemp = 0;
            foreach (XmlAttribute att in nodeMx.Attributes)
            {
                if (att.LocalName.Equals("Xh", StringComparison.CurrentCultureIgnoreCase))
                {
                    strXh = att.Value;
                }
                else if (att.LocalName.Equals("Qdbm", StringComparison.CurrentCultureIgnoreCase))
                {
                    strBm = att.Value;
                    FileImage.GetXmlValue(ref strBm, true);
                }
                else if (att.LocalName.Equals("Dw", StringComparison.CurrentCultureIgnoreCase))
                {
                    strDw = att.Value;
                    FileImage.GetXmlValue(ref strDw, true);
                }
                else if (att.LocalName.Equals("Sl", StringComparison.CurrentCultureIgnoreCase))
                {
                    decTemp = DataTypeConvert.ConvertToDecimal(att.Value, 6);
                }
            }
            if (string.IsNullOrEmpty(strBm))
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）|清单序号（{2}）|分部分项清单|清单编码为空\r\n", gcbh, dwgcmc, strXh));
            }
            else
            {
                // The first occurrence of a code is remembered, and each later occurrence is
                // reported, including occurrences in later ChkError calls on this instance.
                if (zbQdbms.Contains(strBm))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）|清单编码{2}|分部分项清单|清单编码重码\r\n", gcbh, dwgcmc, strBm));
                }
                else
                {
                    zbQdbms.Add(strBm);
                }
	        }
            if (string.IsNullOrEmpty(strDw))
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）|清单序号（{2}）|分部分项清单|计量单位为空\r\n", gcbh, dwgcmc, strXh));
            }
            // Quantities whose absolute value is below 1e-8 count as zero. A missing Sl also fails
            // this check because decTemp was reset to 0, and so does "0.000000".
            if (Math.Abs(decTemp) < (decimal)0.00000001)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）|清单序号（{2}）|分部分项清单|工程量为零\r\n", gcbh, dwgcmc, strXh));
            }
        }

        /// <summary>
        /// 规费、税金合法性判断
        /// </summary>
        internal void ChkGfsj(string gcbh, string dwgcmc, XmlNode nodeGfsj)
        {
            // Each element must have an Fl value. Non-empty Fyxlb values must be unique, and they
            // are tracked in zbGfsjMxFyxlbs across every unit checked by this instance.
            foreach (XmlNode node in nodeGfsj.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;
                strXh = FileImage.GetNodeAttriValue(node, "Xh");
                strFl = FileImage.GetNodeAttriValue(node, "Fl");
                if (string.IsNullOrEmpty(strFl))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）|序号（{2}）|规费、税金|费率为空\r\n", gcbh, dwgcmc, strXh));
                }
                strLb = FileImage.GetNodeAttriValue(node, "Fyxlb");
                if (!string.IsNullOrEmpty(strLb))
                {
                    if (zbGfsjMxFyxlbs.Contains(strLb))
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{1}（{0}）|序号（{2}）|规费、税金|规费税金类别{3}重复\r\n", gcbh, dwgcmc, strXh, strLb));
                    }
                    else zbGfsjMxFyxlbs.Add(strLb);
                }
            }
        }

        //总价措施表
        internal void ChkZjCsMx(string gcbh, string dwgcmc, XmlNode nodeMx)
        {
            // An empty Bm is not reported, only a repeated one, while an empty Fl always is. Xmlb
            // values "1", "1.1" and "1.2" may each appear once, and other categories are not
            // tracked.
            strBm = "";
            strFl = "";
            strLb = "";
            strMc = "";
            foreach (XmlAttribute att in nodeMx.Attributes)
            {
                if (att.LocalName.Equals("Bm", StringComparison.CurrentCultureIgnoreCase))
                {
                    strBm = att.Value;
                    FileImage.GetXmlValue(ref strBm, true);
                }
                else if (att.LocalName.Equals("Fl", StringComparison.CurrentCultureIgnoreCase))
                {
                    strFl = att.Value;
                }
                else if (att.LocalName.Equals("Xmlb", StringComparison.CurrentCultureIgnoreCase))
                {
                    strLb = att.Value;
                    FileImage.GetXmlValue(ref strLb, true);
                }
                else if (att.LocalName.Equals("Mc", StringComparison.CurrentCultureIgnoreCase))
                {
                    strMc = att.Value;
                    FileImage.GetXmlValue(ref strMc, true);
                }
            }
            if (!string.IsNullOrEmpty(strBm))
            {
                if (zbZjcsbms.Contains(strBm))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）|措施编码（{2}）|总价措施表|措施编码重码\r\n", gcbh, dwgcmc, strBm));
                }
                else zbZjcsbms.Add(strBm);
            }
            if (string.IsNullOrEmpty(strFl))
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）|措施编码（{2}）|总价措施表|措施项的费率为空\r\n", gcbh, dwgcmc, strBm));
            }
            if (!string.IsNullOrEmpty(strLb))
            {
                if (strLb.Equals("1") || strLb.Equals("1.1") || strLb.Equals("1.2"))
                {
                    if (zbAqwmfMxXmlbs.Contains(strLb))
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{1}（{0}）|类别（{2}）|总价措施表|明细项（{3}）类别重复\r\n", gcbh, dwgcmc, strLb, strMc));
                        // A duplicate category is reported and not added again, so the list keeps
                        // one entry per category.
                        return;
                    }
                    zbAqwmfMxXmlbs.Add(strLb);
                }
            }
        }

        //单价措施项目清单
        internal void ChkDjCsMx(string gcbh, string dwgcmc, XmlNode nodeMx)
        {
            // Only the Bm attribute matters here, and the loop stops at the first match.
            strBm = "";
            foreach (XmlAttribute att in nodeMx.Attributes)
            {
                if (att.LocalName.Equals("Bm", StringComparison.CurrentCultureIgnoreCase))
                {
                    strBm = att.Value;
                    FileImage.GetXmlValue(ref strBm, true);
                    break;
                }
            }
            if (!string.IsNullOrEmpty(strBm))
            {
                if (zbDjcsbms.Contains(strBm))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）|编码（{2}）|单价措施项目清单|清单编码重码\r\n", gcbh, dwgcmc, strBm));
                    return;
                }
                zbDjcsbms.Add(strBm);
            }
        }

        /// <summary>
        /// Adds the amount held in the attribute named strJeAttrName to decHj by reference. The
        /// amount is added while the attributes are read, before the sequence-number check, so a
        /// detail with a duplicate Xh still counts toward the sum.
        /// </summary>
        internal void ChkMxXh(string gcbh, string dwgcmc, string strMxName, string strJeAttrName, XmlNode nodeMx, ref decimal decHj)
        {
            strXh = "";
            foreach (XmlAttribute att in nodeMx.Attributes)
            {
                if (att.LocalName.Equals("Xh", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Xh is trimmed, so " 1" and "1" count as the same sequence number.
                    strXh = att.Value.Trim();
                }
                else if (att.LocalName.Equals(strJeAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    decHj += DataTypeConvert.ConvertToDecimal(att.Value, 2);
                }
            }
            if (!string.IsNullOrEmpty(strXh))
            {
                if (zbQtxmXhs.Contains(strXh))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）|序号（{2}）|{3}|序号重复\r\n", gcbh, dwgcmc, strXh, strMxName));
                    return;
                }
                zbQtxmXhs.Add(strXh);
            }
        }

        /// <summary>
        /// Clears the shared list so that sequence numbers are compared only among the details of
        /// this one category. The category's Mc value names it in the error text.
        /// </summary>
        internal void ChkJrg(XmlNode mxnode, string dwgcbh, string dwgcmc)
        {
            zbQtxmXhs.Clear();
            if (mxnode.HasChildNodes)
            {
                XmlNodeList nodes = mxnode.ChildNodes;
                strMc = FileImage.GetNodeAttriValue(mxnode, "Mc");
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType != XmlNodeType.Element) continue;
                    strXh = FileImage.GetNodeAttriValue(node, "Xh");
                    if (!string.IsNullOrEmpty(strXh))
                    {
                        if (zbQtxmXhs.Contains(strXh))
                        {
                            Err = ErrType.HasErr;
                            sbError.Append(string.Format("{1}（{0}）|序号({2})|计日工（{3}）明细|序号重复\r\n", dwgcbh, dwgcmc, strXh, strMc));
                        }
                        else zbQtxmXhs.Add(strXh);
                    }
                }
            }
        }
    }
}
