/*
 * Checks one unit project's employer-supplied materials list (Fbrgycl) against the bid's own Rcjhz
 * summary and, when one is given, against a tender document (zb). ChkError stores the project and
 * runs CompareZb, which writes every finding into compareMsg; ChkError then copies all of it into
 * sbError at once. CompareZb first checks that the expected sections exist. It then checks each
 * bid row's total, finds its Rcjhz row by RcjId and its tender row by Clbh. Two closing passes
 * then use the code lists filled during the row loop, so they must run after it. Every finding
 * sets Err to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Money2Word;
using BelleTix;
using ZTBCommonLib;
using CzcTable;

namespace JingJiBiao
{
    /// <summary>
    /// 发包人提供材料表
    /// </summary>
    class Fbrgycl : ChkBase
    {
        /// <summary>
        /// Each message has the form "code-name|key|name|text" and ends in CRLF; nothing reaches
        /// sbError until CompareZb has finished.
        /// </summary>
        private StringBuilder compareMsg;
        private string gcbh;
        private Dwgcxx dwgc;
        /// <summary>
        /// May be null; every tender comparison, including the last closing pass, is then skipped.
        /// </summary>
        private XmlDocument zb;
        /// <summary>
        /// Holds the Clbh of every bid row in Fbrgycl. The tender closing check looks up its codes in
        /// this list.
        /// </summary>
        List<string> tbRcjIdList;
        /// <summary>
        /// Holds the RcjId of every bid row in Fbrgycl, used by the Rcjhz closing check.
        /// </summary>
        private List<string> tbRowRcjIdList;

        /// <summary>
        /// The two lists and compareMsg are created only here and never cleared, so their contents
        /// build up across ChkError calls on the same instance.
        /// </summary>
        public Fbrgycl(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            this.zb = zb;
            tbRcjIdList = new List<string>();
            tbRowRcjIdList = new List<string>();
        }

        /// <summary>
        /// dwgc and gcbh must be set before CompareZb, which builds every XPath from gcbh and every
        /// message prefix from dwgc.
        /// </summary>
        public void ChkError(Dwgcxx dwgcbh)
        {
            dwgc = dwgcbh;
            gcbh = dwgcbh.Dwgcbh;
            // 获取工程节点
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", gcbh);
            XmlNodeList xmlNodeList = ExecXmlNodeList(xpath);
            CompareZb(zb);
            
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 发包人、中标人校验
        /// </summary>
        /// <param name="fbr"></param>
        public void ChkFbr(XmlNodeList fbr)
        {           
        }

        private void CompareZb(XmlDocument zbXml)
        {
            // 获取工程节点
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", gcbh);
            XmlNodeList xmlNodeList = ExecXmlNodeList(xpath);
            // With no bid rows, an error is raised only if the tender has rows for the same
            // Dwgcbh; the row loop below then does nothing.
            if (xmlNodeList.Count == 0)
            {
                //检查投标文件是否有发包人材料
                if (zbXml != null)
                {
                    XPathNavigator xnZb = zbXml.CreateNavigator();
                    string zbxpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", gcbh);
                    XPathExpression zbxp = xnZb.Compile(zbxpath);
                    XPathResultType zbrt = zbxp.ReturnType;
                    if (zbrt == XPathResultType.NodeSet)
                    {
                        XPathNodeIterator xpni = xnZb.Select(zbxp);
                        if (xpni.Count != 0)
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                string.Format("{0}|{1}|缺少发包人供应材料明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                        }
                    }
                }
            }
            else 
            {
                // When the bid has rows, at least one Rcjhz row must carry Jgbz='true'; count()
                // comes back as text, so it is compared with "0".
                string countxpath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true'])", gcbh);
                string countJgbz = ExecXpathQuery(countxpath);
                if ("0" == countJgbz)
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("{0}|{1}|缺少承包人供应材料明细\r\n", gcbh, dwgc.Dwgcname));
                }
            }

            // Only elements with attributes are checked; a row without attributes adds nothing to
            // either list.
            foreach (XmlElement element in xmlNodeList)
            {
                if (element.HasAttributes)
                {
                    //序号
                    string Xh = element.GetAttribute("Xh");
                    //名称
                    string Mc = element.GetAttribute("Mc");
                    //人材机ID
                    string RcjId = element.GetAttribute("RcjId");
                    //材料编号
                    string Clbh = element.GetAttribute("Clbh");
                    //规格型号
                    string Ggxh = element.GetAttribute("Ggxh");
                    //单位
                    string Dw = element.GetAttribute("Dw");
                    //单价
                    string Dj = element.GetAttribute("Dj");
                    //数量
                    string Sl = element.GetAttribute("Sl");
                    //合计
                    string Hj = element.GetAttribute("Hj");
                    // Codes are recorded before any check, so the closing passes see this row even
                    // if its price check throws.
                    tbRcjIdList.Add(Clbh);
                    tbRowRcjIdList.Add(RcjId);
                    try
                    {
                        decimal le_Dj = ConvertToDecimal(Dj);
                        decimal le_Sl = ConvertToDecimal(Sl);
                        decimal le_hj = ConvertToDecimal(Hj);
                        // The product is rounded to cents, half away from zero, and Hj must match
                        // it exactly; e.g. Dj 12.345 × Sl 3 = 37.035 → 37.04, so Hj 37.04 passes
                        // and 37.03 fails.
                        decimal mulPrice = Math.Round(le_Dj * le_Sl, 2, MidpointRounding.AwayFromZero);
                        if (mulPrice != le_hj)
                        {
                            Err = ErrType.HasErr;
                            string msg = string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|发包人供应材料明细合价计算错误|{4}|期望值:{5}\r\n", Clbh, Mc, Dj, Sl, le_hj, mulPrice);
                            compareMsg.Append(msg);
                        }                            
                    }
                    catch (Exception ex)
                    {
                        // A conversion failure adds only the exception text, with no project
                        // prefix, and does not set Err.
                        compareMsg.Append(ex.Message);
                    }
                    //人材机汇总
                    string xpathRcjhz = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/*[@RcjId='{1}']", gcbh, RcjId);
                    XPathExpression xpe = nav.Compile(xpathRcjhz);
                    XPathResultType xprt = xpe.ReturnType;
                    if (xprt == XPathResultType.NodeSet)
                    {
                        XPathNodeIterator xpni = nav.Select(xpe);
                        if (xpni.Count == 0)
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|人材机汇总:未响应发包人供应材料\r\n", Clbh, Mc));
                        }
                        else
                        {
                            // Only the first matching Rcjhz row is compared.
                            xpni.MoveNext();
                            XmlElement nodeRcjhz = xpni.Current.UnderlyingObject as XmlElement;
                            if (nodeRcjhz.HasAttributes)
                            {
                                string rcjhzDw = nodeRcjhz.GetAttribute("Dw");
                                string rcjhzDj = nodeRcjhz.GetAttribute("Dj");
                                // A blank price counts as 0 on both sides, so blank and "0" are
                                // equal; Dj is reassigned, so the tender price check below also
                                // treats a blank bid price as 0.
                                rcjhzDj = rcjhzDj == string.Empty ? "0" : rcjhzDj;
                                Dj = Dj == string.Empty ? "0" : Dj;
                                // The unit is compared case-sensitively here, while the tender
                                // unit check below ignores case.
                                if (rcjhzDw != Dw)
                                {
                                    Err = ErrType.HasErr;
                                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                    string.Format("{0}|{1}|人材机汇总:发包人供应材料单位不一致\r\n", Clbh, Mc));
                                }
                                if (ConvertToDecimal(rcjhzDj) != ConvertToDecimal(Dj))
                                {
                                    Err = ErrType.HasErr;
                                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                    string.Format("{0}|{1}|人材机汇总:发包人供应材料单价不一致\r\n", Clbh, Mc));
                                }
                            }
                        }
                    }

                    //检查投标文件是否有发包人材料
                    if (zbXml != null)
                    {
                        XPathNavigator xnZb = zbXml.CreateNavigator();
                        // The tender row is found by Clbh, not RcjId, and only the first match is
                        // compared.
                        string zbxpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*[@Clbh='{1}']", gcbh, Clbh);
                        XPathExpression zbxp = xnZb.Compile(zbxpath);
                        XPathResultType zbrt = zbxp.ReturnType;

                        if (zbrt == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator xpni = xnZb.Select(zbxp);
                            // A bid row with no tender row of the same Clbh is reported as extra.
                            if (xpni.Count == 0)
                            {
                                Err = ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                string.Format("{0}|{1}|发包人材料:多余发包人供应材料明细\r\n", Clbh, Mc));
                            }
                            else
                            {
                                xpni.MoveNext();
                                XmlElement nodeZb = xpni.Current.UnderlyingObject as XmlElement;
                                if (nodeZb.HasAttributes)
                                {
                                    string Ggxh_zb = nodeZb.GetAttribute("Ggxh");
                                    string Mc_zb = nodeZb.GetAttribute("Mc");
                                    string Dw_zb = nodeZb.GetAttribute("Dw");
                                    string Dj_zb = nodeZb.GetAttribute("Dj");

                                    // The name, spec and unit checks ignore case; two empty values
                                    // count as equal.
                                    if (string.Compare(Mc, Mc_zb, true) != 0)
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                        string.Format("{0}|{1}|发包人供应材料明细:材料名称不一致|{1}|正确项:{2}\r\n", Clbh, Mc, Mc_zb));
                                    }
                                    if (string.Compare(Ggxh, Ggxh_zb, true) != 0)
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                        string.Format("{0}|{1}|发包人供应材料明细:规格、型号不一致|{2}|正确项:\"{3}\"\r\n", Clbh, Mc, Ggxh, Ggxh_zb));
                                    }
                                    if (string.Compare(Dw, Dw_zb, true) != 0)
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                        string.Format("{0}|{1}|发包人供应材料明细:单位不一致|{2}|正确项:{3}\r\n", Clbh, Mc, Dw, Dw_zb));
                                    }
                                    // The price is compared as a number, so "12.50" equals "12.5".
                                    if (ConvertToDecimal(Dj) != ConvertToDecimal(Dj_zb))
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                        string.Format("{0}|{1}|发包人供应材料明细:单价不一致|{2}|正确项:{3}\r\n", Clbh, Mc, Dj, Dj_zb));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // 校验投标文件材料编号是否与工程量清单一至
            string countRcjhz = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true'])", gcbh);
            // Closing pass: every Rcjhz row flagged Jgbz='true' must have its RcjId among the bid
            // rows collected above.
            if (ExecXpathQuery(countRcjhz) != "0")
            {
                string xpathRcjId = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true']/@RcjId", gcbh);
                // The query returns several attribute values in one string. Split on CR, LF and
                // ';' to get one RcjId per item; empty pieces are skipped.
                foreach (string RcjId in ExecXpathQuery(xpathRcjId).Split(new char[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Flags each flagged Rcjhz code not found among the RcjId values collected from
                    // the bid rows.
                    if (!tbRowRcjIdList.Contains(RcjId))
                    {
                        Err = ErrType.HasErr;
                        // Looks up the name only for the message; the query's text result goes
                        // into the message as it is.
                        string xpathRcjMc = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@RcjId='{1}']/@Mc", gcbh,RcjId);
                        string RcjMc = ExecXpathQuery(xpathRcjMc);
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                           string.Format("{0}|{1}|人材机汇总:多发包人供应材料\r\n", RcjId, RcjMc));
                    }
                }
            }
            // Closing pass: every Clbh in the tender must occur in tbRcjIdList, so a bid with
            // fewer rows is reported here.
            if (zbXml != null)
            {
                XPathNavigator xnZb = zbXml.CreateNavigator();
                string countzbxpath = string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*)", gcbh);
                // This overload of ExecXpathQuery runs against the tender navigator, not the bid's
                // nav.
                if (ExecXpathQuery(xnZb, countzbxpath) != "0")
                {
                    string xpathClbh = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*/@Clbh", gcbh);
                    foreach (string Clbh in ExecXpathQuery(xnZb,xpathClbh).Split('\r', '\n', ';'))
                    {
                        if (!tbRcjIdList.Contains(Clbh))
                        {
                            Err = ErrType.HasErr;
                            // The name lookup matches only FbrgyclMx elements, whereas the Clbh
                            // list above takes any child of Fbrgycl.
                            string xpathMc = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/FbrgyclMx[@Clbh='{1}']/@Mc", gcbh,Clbh);
                            string mc = ExecXpathQuery(xnZb, xpathMc);
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                               string.Format("{0}|{1}|投标文件缺少发包人供应材料\r\n", Clbh, mc));
                        }
                    }
                }
            }
        }
    }
}
