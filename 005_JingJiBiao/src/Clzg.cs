/*
 * Checks one unit's Clzg entries in the document reached through the inherited nav navigator
 * against two references: the Rcjhz entry in that same document, and, when zb is given, the Clzg
 * entries under the same Dwgcbh in the zb document. ChkError stores the unit, runs CompareZb, then
 * copies the collected text into sbError. CompareZb first flags a Clzg section that is empty in
 * nav but not in zb. It then walks each nav element, checking its total, its Rcjhz unit and price,
 * and its zb counterpart, and finally lists zb Clbh values the walk never met. Each finding sets
 * Err to HasErr and appends one pipe-separated, CRLF-terminated line to compareMsg.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    /// <summary>
    /// 材料暂估价表
    /// </summary>
    class Clzg: ChkBase
    {
        /// <summary>
        /// Dwgcbh of the unit under check; ChkError sets it and every XPath in CompareZb embeds it.
        /// </summary>
        string gcbh;
        /// <summary>
        /// Unit passed to ChkError; its Dwgcbh and Dwgcname form the prefix of most message lines.
        /// </summary>
        Dwgcxx dwgc;
        /// <summary>
        /// Reference document from the constructor; when it is null every zb comparison is skipped
        /// and only the nav-side checks run.
        /// </summary>
        XmlDocument zb;

        /// <summary>
        /// Clbh values met while walking the nav elements; the last step of CompareZb reports zb
        /// Clbh values missing from it. It is created only in the constructor, so values from
        /// earlier ChkError calls on the same instance remain.
        /// </summary>
        List<string> tbRcjIdList;

        /// <summary>
        /// Filled by CompareZb; ChkError appends its whole content to sbError, and nothing empties
        /// it between calls.
        /// </summary>
        private StringBuilder compareMsg;

        public Clzg(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.compareMsg = new StringBuilder();
            this.zb = zb;
            tbRcjIdList = new List<string>();

        }

        /// <summary>
        /// Sets dwgc and gcbh before calling CompareZb because CompareZb reads both.
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            this.dwgc = degcbh;
            string gcbh = degcbh.Dwgcbh;
            this.gcbh = gcbh;

            this.CompareZb(zb);

            sbError.Append(this.compareMsg.ToString());
        }

        private void CompareZb(XmlDocument zbXml)
        {
            string zbpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Clzg/*", gcbh);
            XmlNodeList xnlRcj = this.ExecXmlNodeList(zbpath);

            // Only when nav has no Clzg children for this unit: if zb has some, one line is
            // written with gcbh in the slot where other lines hold Clbh. The loop then has nothing
            // to walk, but the final check still lists each zb Clbh.
            if (xnlRcj.Count == 0 && zbXml != null)
            {
                zbpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*", gcbh);
                XPathNavigator zbNav = zbXml.CreateNavigator();
                XPathExpression zbExpr = zbNav.Compile(zbpath);
                XPathResultType rt = zbExpr.ReturnType;
                if (rt == XPathResultType.NodeSet)
                {
                    XPathNodeIterator it = zbNav.Select(zbExpr);
                    if (it.Count != 0)
                    {
                        this.Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少材料暂估明细\r\n", gcbh, dwgc.Dwgcname));
                    }
                }
            }

            foreach (XmlNode xnode in xnlRcj)
            {
                XmlElement ele = xnode as XmlElement;
                // An exception for one element is caught below, so the rest of the elements are
                // still checked.
                try
                {
                    if (ele.HasAttributes)
                    {
                        string id = ele.GetAttribute("Xh");

                        string rcjId = ele.GetAttribute("RcjId");
                        string clbh = ele.GetAttribute("Clbh");
                        string ggxh = ele.GetAttribute("Ggxh");
                        string mc = ele.GetAttribute("Mc");
                        string dw = ele.GetAttribute("Dw");

                        decimal dj = this.ConvertToDecimal(ele.GetAttribute("Dj"));
                        decimal sl = this.ConvertToDecimal(ele.GetAttribute("Sl"));
                        decimal hj = this.ConvertToDecimal(ele.GetAttribute("Hj"));

                        // Recorded before any comparison, so this Clbh counts as present for the
                        // final zb check even if a later step throws.
                        tbRcjIdList.Add(clbh);

                        // Example: Dj 2.5 and Sl 0.01 give 0.025, which AwayFromZero rounds to
                        // 0.03, so an Hj of 0.02 is reported with 0.03 as the expected value; the
                        // default ToEven mode would give 0.02.
                        decimal expect = Math.Round(dj * sl, 2, MidpointRounding.AwayFromZero);
                        if (expect != hj)
                        {
                            this.Err = ErrType.HasErr;
                            string tmpmsg = string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估明细合价计算错误|{2}|期望值:{3}\r\n", clbh, mc, hj, expect);
                            compareMsg.Append(tmpmsg);
                        }

                        // Rcjhz is matched on RcjId, while zb is matched further down on Clbh.
                        string nodepath = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/*[@RcjId='{1}']", this.gcbh, rcjId);
                        XPathExpression xpath = this.nav.Compile(nodepath);
                        XPathResultType xrt = xpath.ReturnType;

                        if (xrt == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator xpni = this.nav.Select(xpath);
                            // With no Rcjhz entry for this RcjId, a 未响应 line is written and the
                            // unit and price checks are skipped.
                            if (xpni.Count == 0)
                            {
                                this.Err = ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|投标人未响应暂估价材料\r\n", clbh, mc));
                            }
                            else
                            {
                                // Only the first matching Rcjhz entry is compared; any later entry
                                // with the same RcjId is ignored.
                                xpni.MoveNext();
                                XmlElement elez = (XmlElement)((IHasXmlNode)xpni.Current).GetNode();
                                if (elez.HasAttributes)
                                {
                                    string zdw = elez.GetAttribute("Dw");

                                    string tmpdj = elez.GetAttribute("Dj");
                                    // An empty Rcjhz Dj counts as 0, so any nonzero Dj here is
                                    // then reported as a price mismatch.
                                    tmpdj = tmpdj == string.Empty ? "0" : tmpdj;
                                    decimal zdj = this.ConvertToDecimal(tmpdj);

                                    // Case is ignored; GetAttribute returns an empty string for a
                                    // missing attribute, so an attribute absent on both sides
                                    // matches.
                                    if (string.Compare(dw, zdw, true) != 0)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:暂估材单位不一致|{2}|期望值:{3}\r\n", clbh, mc, dw, zdw));
                                    }

                                    if (dj != zdj)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:暂估材单价不一致|{2}|期望值:{3}\r\n", clbh, mc, dj, zdj));
                                    }
                                }
                            }
                        }

                        // Looks up this Clbh in zb: no match gives a 多余 line, otherwise the first
                        // match is compared on Mc, Ggxh and Dw ignoring case, and on Dj exactly.
                        if (zbXml != null)
                        {
                            XPathNavigator zbNav = zbXml.CreateNavigator();
                            string zbpath1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*[@Clbh='{1}']", gcbh, clbh);
                            XPathExpression zbExpr = zbNav.Compile(zbpath1);
                            XPathResultType rt = zbExpr.ReturnType;
                            if (rt == XPathResultType.NodeSet)
                            {
                                XPathNodeIterator it = zbNav.Select(zbExpr);
                                if (it.Count == 0)
                                {
                                    this.Err = ErrType.HasErr;
                                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|多余暂估材料明细\r\n", clbh, mc));
                                }
                                else
                                {
                                    it.MoveNext();
                                    XmlElement zbE = (XmlElement)((IHasXmlNode)it.Current).GetNode();
                                    if (zbE.HasAttributes)
                                    {
                                        string zbGgxh = zbE.GetAttribute("Ggxh");
                                        string zbMc = zbE.GetAttribute("Mc");
                                        string zbDw = zbE.GetAttribute("Dw");
                                        decimal zbDj = this.ConvertToDecimal(zbE.GetAttribute("Dj"));

                                        if (string.Compare(mc, zbMc, true) != 0)
                                        {
                                            this.Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估明细名称不一致|{1}|期望值:{2}\r\n", clbh, mc, zbMc));
                                        }

                                        if (string.Compare(ggxh, zbGgxh, true) != 0)
                                        {
                                            this.Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估规格、型号不一致|{2}|期望值:{3}\r\n", clbh, mc, ggxh, zbGgxh));
                                        }

                                        if (string.Compare(dw, zbDw, true) != 0)
                                        {
                                            this.Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估单位不一致|{2}|期望值:{3}\r\n", clbh, mc, dw, zbDw));
                                        }

                                        if (dj != zbDj)
                                        {
                                            this.Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估单价不一致|{2}|期望值:{3}\r\n", clbh, mc, dj, zbDj));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the exception message is written, with no unit prefix, and Err is left
                    // as it was.
                    compareMsg.Append(string.Format("材料暂估价异常|{0}\r\n", e.Message));
                }
            }

            // Runs after the loop because it depends on tbRcjIdList being filled. The Clbh values
            // returned for this unit are split on CR, LF and semicolon, and each one not met in
            // the walk is reported together with its Mc, read from ClzgMx.
            if (zbXml != null)
            {
                XPathNavigator zbNav = zbXml.CreateNavigator();
                string zb = string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Clzg/*)", gcbh);
                // ExecXpathQuery returns a string, so the count is compared with the text "0".
                if (this.ExecXpathQuery(zbNav, zb) != "0")
                {
                    string subPath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*/@Clbh", gcbh);
                    string zbRcjIds = this.ExecXpathQuery(zbNav, subPath);
                    string[] arr = zbRcjIds.Split(new char[] { '\r', '\n', ';' });

                    foreach (string str in arr)
                    {
                        if (!tbRcjIdList.Contains(str))
                        {
                            string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/ClzgMx[@Clbh='{1}']/@Mc", dwgc.Dwgcbh, str);
                            string zbmc = this.ExecXpathQuery(zbNav, xpath);
                            this.Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|{2}|{3}|投标文件缺少材料暂估明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, str, zbmc));
                        }
                    }

                }
            }
        }
    }
}
