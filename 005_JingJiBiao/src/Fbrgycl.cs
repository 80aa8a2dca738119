/*
 * Checks the employer-supplied materials (Fbrgycl) of one unit project in a bid XML against the
 * bid's own resource summary (Rcjhz) and, when one is given, against the tender XML. ChkError
 * records the unit and calls CompareZb, which walks each supplied row in turn. For each row it
 * recomputes the total from price times quantity, compares unit and price with the summary entry
 * that has the same RcjId, and compares name, spec, unit and price with the tender row that has
 * the same Clbh. The codes of the walked rows are collected in two lists, which two closing passes
 * use to find flagged summary entries with no bid row and tender rows absent from the bid. Every
 * finding sets Err and is buffered in compareMsg, which ChkError appends to sbError at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace JingJiBiao
{
    /// <summary>
    /// 发包人供应材料
    /// </summary>
    class Fbrgycl : ChkBase
    {
        /// <summary>
        /// Buffers CompareZb's findings; ChkError appends the whole buffer to sbError after the
        /// comparison.
        /// </summary>
        StringBuilder compareMsg;
        string gcbh;
        Dwgcxx dwgc;
        /// <summary>
        /// Tender document. It may be null, in which case every tender comparison in CompareZb is
        /// skipped and only the bid-internal checks run.
        /// </summary>
        XmlDocument zb;
        private List<string> tbRcjIdList;
        /// <summary>
        /// Holds the RcjId of every bid row in Fbrgycl, used by the surplus check.
        /// </summary>
        private List<string> tbRowRcjIdList;
        /// <summary>
        /// The inherited nav field is used directly for the summary lookups in CompareZb; zb is
        /// kept for the tender comparisons.
        /// </summary>
        public Fbrgycl(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.compareMsg = new StringBuilder();
            this.zb = zb;
            tbRcjIdList = new List<string>();
            tbRowRcjIdList = new List<string>();
        }

        /// <summary>
        /// Runs the per-unit check. The order matters: CompareZb fills tbRcjIdList and
        /// tbRowRcjIdList while it walks the supplied materials, and the missing and surplus
        /// checks later in the same call read those lists.
        /// </summary>
        public void ChkError(Dwgcxx dwgcbh)
        {
            this.dwgc = dwgcbh;
            this.gcbh = dwgcbh.Dwgcbh;
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", this.gcbh);
            ExecXmlNodeList(xpath);
            CompareZb(zb);
            this.sbError.Append(this.compareMsg.ToString());
        }

        public void ChkFbr(XmlNodeList fbr)
        {

        }

        /// <summary>
        /// 将投标人的供应材料和招标文件对比
        /// </summary>
        /// <param name="zbXml"></param>
        private void CompareZb(XmlDocument zbXml)
        {
            {
                /// 缺少发包人供应材料
                string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", gcbh);
                // The same rows drive both the presence checks just below and the per-row loop.
                XmlNodeList fbrgycl_nl = ExecXmlNodeList(xpath);
                // With no bid rows, an error is raised only if the tender lists rows for this
                // unit. With bid rows present, an error is raised if the summary has no entry with
                // Jgbz='true'.
                if (fbrgycl_nl.Count == 0)
                {
                    if (zbXml != null)
                    {
                        XPathNavigator nav = zbXml.CreateNavigator();
                        string xpathFbr = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*", gcbh);
                        XPathExpression exprFbr = nav.Compile(xpathFbr);
                        // A location path compiles to a node-set, so this test passes and Select
                        // runs.
                        if (exprFbr.ReturnType == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator iteFbr = nav.Select(exprFbr);
                            if (iteFbr.Count != 0)
                            {
                                Err = ErrType.HasErr;
                                // Every message line has the form "unitcode-unitname|", then
                                // pipe-separated fields, then CRLF.
                                compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|缺少发包人供应材料明细\r\n", this.dwgc.Dwgcbh, this.dwgc.Dwgcname));
                            }
                        }

                    }
                }
                else
                {
                    /// 缺少承包人供应材料
                    string xpathRcjhzHc = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true'])", gcbh);
                    // The count comes back as text, so it is compared with the string "0".
                    if ("0" == ExecXpathQuery(xpathRcjhzHc))
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|缺少承包人供应材料明细\r\n", this.gcbh, this.dwgc.Dwgcname));
                    }
                }


                // An empty list skips the loop, so both lists stay empty for the closing passes.
                foreach (XmlNode xn in fbrgycl_nl)
                {
                    XmlElement xe = xn as XmlElement;
                    // Rows without attributes add nothing to either list, so they can neither
                    // satisfy the surplus check nor the missing check.
                    if (xe.HasAttributes)
                    {
                        string xh = xe.GetAttribute("Xh");
                        string mc = xe.GetAttribute("Mc");
                        string rcjid = xe.GetAttribute("RcjId");
                        string clbh = xe.GetAttribute("Clbh");
                        string ggxh = xe.GetAttribute("Ggxh");
                        string dw = xe.GetAttribute("Dw");
                        string dj = xe.GetAttribute("Dj");
                        string sl = xe.GetAttribute("Sl");
                        string hj = xe.GetAttribute("Hj");

                        // Records Clbh for the later missing check and RcjId for the surplus
                        // check.
                        tbRcjIdList.Add(clbh);
                        tbRowRcjIdList.Add(rcjid);
                        try
                        {
                            decimal _dj = ConvertToDecimal(dj);
                            decimal _sl = ConvertToDecimal(sl);
                            decimal _hj = ConvertToDecimal(hj);
                            // Example: Dj 12.345 and Sl 3 give 37.035, which rounds away from zero
                            // to 37.04, so a declared Hj of 37.03 is reported. Decimal equality
                            // ignores trailing zeros, so an Hj of 37.040 matches.
                            decimal dj_sl_serial = Math.Round(_dj * _sl, 2, MidpointRounding.AwayFromZero);
                            if (dj_sl_serial != _hj)
                            {
                                Err = ErrType.HasErr;
                                // The format uses only indexes 0, 1, 4 and 5, so the message
                                // carries the code, the name, the declared total and the
                                // recomputed value.
                                string msg = string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|发包人供应材料明细合价计算错误|{4}|期望值:{5}\r\n", clbh, mc, dj, sl, _hj, dj_sl_serial);
                                compareMsg.Append(msg);
                            }
                        }
                        catch (Exception ex)
                        {
                            compareMsg.Append(ex.Message);
                        }

                        // 检查人材机汇总中的 单位,单价
                        string xpathRcjhzMx = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/*[@RcjId='{1}']", gcbh, rcjid);
                        // This uses the inherited bid navigator; the local nav created over the
                        // tender is declared only inside the later inner blocks.
                        XPathExpression exprRcjhzMx = nav.Compile(xpathRcjhzMx);
                        if (exprRcjhzMx.ReturnType == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator iteExprRcjhzMx = nav.Select(exprRcjhzMx);
                            // If no summary entry has this RcjId, the row is reported as
                            // unanswered and the unit and price checks are skipped.
                            if (iteExprRcjhzMx.Count == 0)
                            {
                                Err = ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:未响应发包人供应材料\r\n", clbh, mc));
                            }
                            else
                            {
                                // Only the first matching summary entry is compared.
                                iteExprRcjhzMx.MoveNext();
                                XmlNode rcjMxNode = ((IHasXmlNode)iteExprRcjhzMx.Current).GetNode();
                                XmlElement rcjMxElem = rcjMxNode as XmlElement;
                                if (rcjMxElem.HasAttributes)
                                {
                                    string srtRcjMxDw = rcjMxElem.GetAttribute("Dw");
                                    string strRcjMxDj = rcjMxElem.GetAttribute("Dj");
                                    // Empty prices count as 0 on both sides. Because dj is
                                    // reassigned, the "0" also carries into the tender price
                                    // comparison further down.
                                    strRcjMxDj = strRcjMxDj == string.Empty ? "0" : strRcjMxDj;
                                    dj = dj == string.Empty ? "0" : dj;
                                    // The unit is compared case-sensitively here, while the tender
                                    // comparison below ignores case.
                                    if (srtRcjMxDw != dw)
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:发包人供应材料单位不一致\r\n", clbh, mc));
                                    }

                                    if (ConvertToDecimal(strRcjMxDj) != ConvertToDecimal(dj))
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:发包人供应材料单价不一致\r\n", clbh, mc));
                                    }
                                }
                            }
                        }
                        if (zbXml != null)
                        {
                            XPathNavigator nav = zbXml.CreateNavigator();
                            // The tender row is matched by Clbh, not by RcjId as in the summary
                            // lookup.
                            string xpathZbMx = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*[@Clbh='{1}']", this.gcbh, clbh);
                            XPathExpression expr = nav.Compile(xpathZbMx);
                            if (expr.ReturnType == XPathResultType.NodeSet)
                            {
                                XPathNodeIterator ite = nav.Select(expr);
                                int count = ite.Count;
                                if (count == 0)
                                {
                                    // A bid row whose Clbh the tender lacks is reported as
                                    // surplus, and its field comparisons are skipped.
                                    Err = ErrType.HasErr;
                                    compareMsg.Append(String.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + String.Format("{0}|{1}|发包人材料:多余发包人供应材料明细\r\n", clbh, mc));
                                }
                                else
                                {
                                    ite.MoveNext();
                                    XmlNode node = ((IHasXmlNode)ite.Current).GetNode();
                                    XmlElement elem = (XmlElement)node;
                                    if (elem.HasAttributes)
                                    {
                                        string _ggxh = elem.GetAttribute("Ggxh");
                                        string _mc = elem.GetAttribute("Mc");
                                        string _dw = elem.GetAttribute("Dw");
                                        string _dj = elem.GetAttribute("Dj");

                                        // Name, spec and unit are compared ignoring case. The
                                        // price is compared numerically, so "10" and "10.00"
                                        // agree.
                                        if (String.Compare(mc,_mc,true)!=0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|发包人供应材料明细:材料名称不一致|{1}|正确项:{2}\r\n", clbh, mc,_mc));
                                        }
                                        if (String.Compare(ggxh, _ggxh, true) != 0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|发包人供应材料明细:规格、型号不一致|{2}|正确项:\"{3}\"\r\n", clbh, mc, ggxh, _ggxh));
                                        }
                                        if (String.Compare(dw, _dw, true) != 0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|发包人供应材料明细:单位不一致|{2}|正确项:{3}\r\n", clbh, mc, dw, _dw));
                                        }
                                        if (ConvertToDecimal(dj) != ConvertToDecimal(_dj))
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|发包人供应材料明细:单价不一致|{2}|正确项:{3}\r\n", clbh, mc, dj, _dj));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            {
                /// 分析出多余的发包人供应材料,人材机汇总中有,清单中没有
                string xpathRcjhzHc = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true'])", gcbh);
                // This counts the flagged summary entries themselves. Any flagged entry, with or
                // without children, triggers the surplus check.
                if (ExecXpathQuery(xpathRcjhzHc) != "0")
                {
                    // This attribute path yields the RcjId of every flagged summary entry as one
                    // string.
                    string xpathRcjid = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@Jgbz='true']/@RcjId", gcbh);
                    string clbhs = ExecXpathQuery(xpathRcjid);
                    // Splits the concatenated result on CR, LF and ';'. Empty pieces between
                    // separators are skipped.
                    string[] clbh = clbhs.Split(new char[] { '\r', '\n', ';' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string item in clbh)
                    {
                        // Summary RcjIds are compared with the RcjIds of the bid's supplied
                        // materials.
                        if (!tbRowRcjIdList.Contains(item))
                        {
                            Err = ErrType.HasErr;
                            string xpathMc = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx[@RcjId='{1}']/@Mc", gcbh, item);
                            string mc = ExecXpathQuery(xpathMc);
                            compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总:多发包人供应材料\r\n", item, mc));
                        }
                    }
                }

                {
                    /// 分析出投标文件缺少的发包人供应材料,招标文件中有,投标文件中没有
                    if (zbXml != null)
                    {
                        XPathNavigator nav = zbXml.CreateNavigator();
                        string xpathCount = string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*)", gcbh);
                        // The count is evaluated on the tender navigator; if the tender has no
                        // rows, no missing material is reported.
                        if (ExecXpathQuery(nav, xpathCount) != "0")
                        {
                            string xpathClbh = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/*/@Clbh", gcbh);
                            string clbhs = ExecXpathQuery(nav, xpathClbh);
                            string[] clbh = clbhs.Split('\r', '\n', ';');
                            foreach (string item in clbh)
                            {
                                // Tender codes are compared with the Clbh values collected from
                                // bid rows that have attributes.
                                if (!tbRcjIdList.Contains(item))
                                {
                                    Err = ErrType.HasErr;
                                    // The name lookup matches only FbrgyclMx elements, whereas the
                                    // count and code queries accept any child of Fbrgycl.
                                    string xpathMc = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Fbrgycl/FbrgyclMx[@Clbh='{1}']/@Mc", gcbh, item);
                                    string mc = ExecXpathQuery(nav, xpathMc);
                                    compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|投标文件缺少发包人供应材料\r\n", item, mc));
                                }
                            }
                        }
                    }
                }

            }

        }
    }
}
