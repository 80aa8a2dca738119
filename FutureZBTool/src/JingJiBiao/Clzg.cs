/*
 * Compares one unit's Clzg elements, read through the inherited nav navigator, with the matching
 * Rcjhz entries in the same document and, when a zb document exists, with the Clzg entries under
 * the same Dwgcbh there. ChkError records the unit, calls CompareZb, and moves the gathered text
 * into sbError. CompareZb runs three stages in order: a check that the section is not empty when
 * zb has entries, a per-element walk checking total, Rcjhz agreement and zb agreement, and a final
 * pass reporting zb Clbh values absent from the walk. Every finding sets Err to HasErr and adds
 * one pipe-separated, CRLF-ended line to compareMsg. JingJiBiaoAndTouBiaoXx is a plain struct of
 * string fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    /// <summary>
    /// Holds per-instance state (gcbh, dwgc, tbRcjIdList, compareMsg) that ChkError and CompareZb
    /// share, so CompareZb must only run after ChkError has set dwgc and gcbh.
    /// </summary>
    public class Clzg : ChkBase
    {
        /// <summary>
        /// 单位工程编号
        /// </summary>
        string gcbh;
        /// <summary>
        /// 单位工程对象
        /// </summary>
        Dwgcxx dwgc;
        /// <summary>
        /// 招标相应文件XML对象
        /// </summary>
        XmlDocument zb;
        //报价文件中出现的材料编号
        List<string> tbRcjIdList;
        /// <summary>
        /// Collects every message line; ChkError appends its full content to sbError and nothing
        /// clears it, so a second call on the same instance re-appends earlier lines.
        /// </summary>
        StringBuilder compareMsg;

        /// <summary>
        /// zb may be null; CompareZb checks for null before every use and then skips all zb
        /// comparisons.
        /// </summary>
        public Clzg(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.compareMsg = new StringBuilder();
            this.zb = zb;
            this.tbRcjIdList = new List<string>();
        }

        /// <summary>
        /// 检查暂估价
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            this.dwgc = degcbh;
            this.gcbh = degcbh.Dwgcbh;
            CompareZb(zb);
            
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 比较暂估价相应
        /// </summary>
        private void CompareZb(XmlDocument zbXml)
        {
            //投标
            string path = string.Format("/Gcxx[@Dwgcbh='{0}']/Clzg/*", gcbh);
            XmlNodeList list = ExecXmlNodeList(path);
            //招标文件里有而投标里没有
            if (list.Count == 0 && zbXml != null)
            {
                // Reached only when nav has no Clzg children for this unit. If zb has some, one
                // line is written with gcbh where other lines place Clbh, and the final pass still
                // lists each zb Clbh.
                path = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*", gcbh);

                XPathNavigator zbNav = zbXml.CreateNavigator();

                XPathExpression zbexpr = zbNav.Compile(path);
                if (zbexpr.ReturnType == XPathResultType.NodeSet)
                {
                    XPathNodeIterator clIterator = zbNav.Select(zbexpr);
                    if (clIterator.Count != 0)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|缺少材料暂估明细\r\n", gcbh, dwgc.Dwgcname));
                    }
                }
            }
            foreach (XmlNode node in list)
            {

                // The try below covers a single element, so one failing element does not stop the
                // walk.
                XmlElement element = node as XmlElement;
                try
                {
                    if (element.HasAttributes)
                    {
                        //序号
                        string xh = element.GetAttribute("Xh");
                        string rcjid = element.GetAttribute("RcjId");
                        //材料编号
                        string clbh = element.GetAttribute("Clbh");
                        //规格
                        string ggxh = element.GetAttribute("Ggxh");
                        //名称
                        string mc = element.GetAttribute("Mc");
                        //单位
                        string dw = element.GetAttribute("Dw");
                        //单价
                        decimal dj = ConvertToDecimal(element.GetAttribute("Dj"));
                        //数量
                        decimal sl = ConvertToDecimal(element.GetAttribute("Sl"));
                        //合价
                        decimal hj = ConvertToDecimal(element.GetAttribute("Hj"));
                        //记录报价文件中材料编号，以便后面比较多余的目录暂估价
                        tbRcjIdList.Add(clbh);
                        //算出合价应为
                        decimal hjvalue = decimal.Round(dj * sl, 2, MidpointRounding.AwayFromZero);
                        // Example: Dj 2.5 times Sl 0.01 is 0.025; AwayFromZero rounds it to 0.03,
                        // so Hj 0.02 is reported with 0.03 as the expected value, while ToEven
                        // would have yielded 0.02 and no error.
                        if (hjvalue != hj)
                        {
                            Err = ChkBase.ErrType.HasErr;
                            string err = string.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname) + string.Format("{0}|{1}|材料暂估明细合价计算错误|{2}|期望值:{3}\r\n",
                                clbh, mc, hj, hjvalue);
                            compareMsg.Append(err);
                        }
                        //查找人材机，与之比较
                        string rcj = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/*[@RcjId='{1}']", gcbh, rcjid);
                        // Matched on RcjId here, whereas the zb lookup further down matches on
                        // Clbh.
                        XPathExpression expr = nav.Compile(rcj);
                        if (expr.ReturnType == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator iter = nav.Select(expr);
                            // No Rcjhz entry for this RcjId produces a 未响应 line, and the unit and
                            // price checks against Rcjhz do not run.
                            if (iter.Count == 0)
                            {
                                Err = ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                    string.Format("{0}|{1}|投标人未响应暂估价材料\r\n", clbh, mc));
                            }
                            else
                            {
                                // Only the first Rcjhz entry with this RcjId is compared; further
                                // duplicates are ignored.
                                iter.MoveNext();
                                XmlNode hzclNode = ((IHasXmlNode)iter.Current).GetNode();
                                XmlElement hzclElement = hzclNode as XmlElement;
                                if (hzclElement.HasAttributes)
                                {
                                    //单位                                    
                                    string hzdw = hzclElement.GetAttribute("Dw");
                                    //单价
                                    string hzsdj = hzclElement.GetAttribute("Dj");
                                    // An empty Rcjhz Dj is treated as "0" before conversion, so a
                                    // nonzero Dj on the Clzg element is reported as a price
                                    // mismatch.
                                    hzsdj = hzsdj == string.Empty ? "0" : hzsdj;
                                    decimal hzdj = ConvertToDecimal(hzsdj);
                                    //1.比较单位
                                    if (string.Compare(dw, hzdw, true) != 0)
                                    {
                                        Err = ChkBase.ErrType.HasErr;
                                        // Line layout: unit code-name, Clbh, Mc, message, the
                                        // value found, then the expected value from Rcjhz.
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname) +
                                    string.Format("{0}|{1}|人材机汇总:暂估材单位不一致|{2}|期望值:{3}\r\n", clbh, mc,dw,hzdw));                                    
                                    }
                                    //2.比较单价
                                    if (dj != hzdj)
                                    {
                                        Err = ChkBase.ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname) +
                                    string.Format("{0}|{1}|人材机汇总:暂估材单价不一致|{2}|期望值:{3}\r\n", clbh, mc,dj,hzdj));  
                                    }
                                }
                            }  
                        }

                        //没有招标文件则不比较
                        if (zbXml != null)
                        {
                            XPathNavigator zbNav = zbXml.CreateNavigator();

                            // Matched on Clbh; when several zb entries share it, only the first is
                            // compared.
                            string zbpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*[@Clbh='{1}']", gcbh, clbh);
                            XPathExpression zbexpr = zbNav.Compile(zbpath);
                            if (zbexpr.ReturnType == XPathResultType.NodeSet)
                            {
                                XPathNodeIterator clIterator = zbNav.Select(zbexpr);
                                int count = clIterator.Count;
                                // A Clbh missing from zb yields a 多余 line, and the name, spec,
                                // unit and price checks are skipped.
                                if (count == 0)
                                {
                                    Err = ErrType.HasErr;
                                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                        string.Format("{0}|{1}|多余暂估材料明细\r\n", clbh, mc));
                                }
                                else
                                {
                                    clIterator.MoveNext();
                                    XmlNode clNode = ((IHasXmlNode)clIterator.Current).GetNode();
                                    XmlElement clElement = clNode as XmlElement;
                                    if (clElement.HasAttributes)
                                    {
                                        //规格
                                        string zbggxh = clElement.GetAttribute("Ggxh");
                                        //名称
                                        string zbmc = clElement.GetAttribute("Mc");
                                        //单位
                                        string zbdw = clElement.GetAttribute("Dw");
                                        //单价
                                        decimal zbdj = ConvertToDecimal(clElement.GetAttribute("Dj"));
                                        // Mc, Ggxh and Dw are compared ignoring case; GetAttribute
                                        // gives an empty string for a missing attribute, so an
                                        // attribute absent on both sides counts as equal.
                                        if (string.Compare(mc, zbmc, true) != 0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname) +
                                                string.Format("{0}|{1}|材料暂估明细名称不一致|{1}|期望值:{2}\r\n", clbh, mc, zbmc));
                                        }
                                        if (string.Compare(ggxh, zbggxh, true) != 0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                                string.Format("{0}|{1}|材料暂估规格、型号不一致|{2}|期望值:{3}\r\n", clbh, mc, ggxh, zbggxh));
                                        }
                                        if (string.Compare(dw, zbdw, true) != 0)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname) +
                                                string.Format("{0}|{1}|材料暂估单位不一致|{2}|期望值:{3}\r\n", clbh, mc,dw,zbdw));
                                        }
                                        // Dj is compared exactly, with no rounding or tolerance.
                                        if (dj != zbdj)
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname) +
                                                string.Format("{0}|{1}|材料暂估单价不一致|{2}|期望值:{3}\r\n", clbh, mc, dj, zbdj));
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Writes only the exception message with no unit prefix; Err is not set by
                    // this branch.
                    compareMsg.Append(string.Format("材料暂估价异常|{0}\r\n", ex.Message));
                }
            }
            //比较报价文件与招标文件中多余的目录暂估价
            {
                // Must follow the loop, since it reads tbRcjIdList that the loop fills.
                if (zbXml != null)
                {
                    XPathNavigator zbNav = zbXml.CreateNavigator();

                    string countpath = string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Clzg/*)", gcbh);
                    // ExecXpathQuery returns text, so the count is compared with the string "0";
                    // the Clbh lookup only runs when zb has Clzg children for this unit.
                    if (ExecXpathQuery(zbNav, countpath) != "0")
                    {
                        //如果是0则没有子节点
                        string zbpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/*/@Clbh", gcbh);

                        string rcjIdStr = ExecXpathQuery(zbNav, zbpath);
                        // The returned text is split on CR, LF and semicolon, giving one candidate
                        // Clbh per piece.
                        string[] rcjIds = rcjIdStr.Split(new char[] { '\r', '\n', ';' });
                        foreach (string id in rcjIds)
                        {
                            // Any zb Clbh not met in the walk is reported, with its Mc read from
                            // the ClzgMx element carrying that Clbh.
                            if (!this.tbRcjIdList.Contains(id))
                            {
                                string mpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Clzg/ClzgMx[@Clbh='{1}']/@Mc", dwgc.Dwgcbh, id);
                                string name = ExecXpathQuery(zbNav, mpath);
                                Err = ChkBase.ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|{2}|{3}|投标文件缺少材料暂估明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, id, name));
                            }
                        }

                    }
                }
            }
        }

    }
    /// <summary>
    /// 经济表和投标书相关信息
    /// </summary>
    public struct JingJiBiaoAndTouBiaoXx
    {
        /// <summary>
        /// 承包人标段编号
        /// </summary>
        public string BiaoDuanNO;
        /// <summary>
        /// 项目名称
        /// </summary>
        public string Xmmc;
        /// <summary>
        /// 单项工程名称
        /// </summary>
        public string Dxgcmc;

        /// <summary>
        /// 招标人
        /// </summary>
        public string Zbr;
        /// <summary>
        /// 招标代理
        /// </summary>
        public string Zxr;
        /// <summary>
        /// 投标人
        /// </summary>
        public string Tbr;

        /// <summary>
        /// 招标人的电话
        /// </summary>
        public string ZbrDb;
        /// <summary>
        /// 招标代理的电话
        /// </summary>
        public string ZxrDb;
        /// <summary>
        /// 投标人的电话
        /// </summary>
        public string TbrDb;
        /// <summary>
        /// 编制人
        /// </summary>
        public string Bzr;
        /// <summary>
        /// 复核人
        /// </summary>
        public string Fhr;
        /// <summary>
        /// 编制时间
        /// </summary>
        public string BzTime;
        /// <summary>
        /// 复核时间
        /// </summary>
        public string FhTime;

        /// <summary>
        /// 投标总价
        /// </summary>
        public string Tbzj;

        /// <summary>
        /// 工期
        /// </summary>
        public string Gq;

        /// <summary>
        /// 保证金
        /// </summary>
        public string Bzj;
        /// <summary>
        /// 质量承诺
        /// </summary>
        public string Zlcn;
        /// <summary>
        /// 担保类型
        /// </summary>
        public string Dblx;

        /// <summary>
        /// 项目经理
        /// </summary>
        public string Xmjl;
        public string Zbdlf;
    }
}
