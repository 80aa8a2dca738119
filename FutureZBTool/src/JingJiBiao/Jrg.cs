/*
 * Checks the day-work (Jrg) section of one unit project in the bidder's XML and compares its
 * details with the tender document. ChkError is the entry point. It stores the unit, then
 * ChkJrgSum checks each title total and each detail's price arithmetic, recording every detail Xh
 * in jrgXhList. CompareZb then reports tender details whose Xh never appeared. Arithmetic and
 * missing-section findings set Err and go to sbError, while differences from the tender go only to
 * SbWaring. The call order matters because CompareZb reads the list that ChkJrgSum fills.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using BelleTix;

namespace JingJiBiao
{
    class Jrg:ChkBase
    {
        StringBuilder compareMsg;
        /// <summary>
        /// Tender document; the constructor builds zbNav from it, so it must not be null when a Jrg
        /// is created.
        /// </summary>
        System.Xml.XmlDocument zbXml;
        /// <summary>
        /// Navigator over the tender document, created once in the constructor and reused by every
        /// tender query in this class.
        /// </summary>
        System.Xml.XPath.XPathNavigator zbNav;
        /// <summary>
        /// Xh of each bidder detail seen by ChkJrgSum, without duplicates; CompareZb treats a
        /// tender Xh as present if it is in this list. ChkError does not reset it, so values from a
        /// unit checked earlier on the same instance still count as present.
        /// </summary>
        List<string> jrgXhList;
        /// <summary>
        /// Unit number taken from the Dwgcxx passed to ChkError; each bidder query in ChkJrgSum is
        /// built from it.
        /// </summary>
        string gcbh;
        Dwgcxx dwgc;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="nav"></param>
        /// <param name="zb"></param>
        public Jrg(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            zbXml = zb;
            // CreateNavigator is called on zb directly, so a null tender document fails here
            // rather than later.
            zbNav = zbXml.CreateNavigator();
            jrgXhList = new List<string>();
        }

        /// <summary>
        /// Must run once per unit before the other methods, because it sets gcbh and dwgc, which
        /// every query and message prefix below reads.
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            gcbh=degcbh.Dwgcbh;
            dwgc = degcbh;
            //先做一个计日工检测
            ChkJrgSum(gcbh);
            // Runs after ChkJrgSum so jrgXhList already holds the bidder's Xh values; run first,
            // every tender detail would be reported missing.
            CompareZb(zbXml);
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 计日工总量检测
        /// </summary>
        /// <param name="xpath"></param>
        public void ChkJrgSum(string xpath)
        {
            // The query is built from the gcbh field set by ChkError.
            string xpath1 = string.Format("/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt",gcbh);
            XmlNodeList nodeList = ExecXmlNodeList(xpath1);
            // With no JrgBt titles, the other-items list decides: no Xmlb='3' amount at all means
            // day-work is missing entirely, while a nonzero sum of those amounts means day-work
            // was priced but has no detail nodes. For example, one Xmlb='3' row with Je 1500 gives
            // count 1 and sum 1500, so the second error is reported.
            if (nodeList.Count == 0)
            {
                string xpath2 = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='3']/@Je)", gcbh);
                if (ExecXpathQuery(xpath2) == "0")
                {
                    this.Err = ErrType.HasErr;
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|其他项目清单:缺少计日工明细\r\n", gcbh, dwgc.Dwgcname));
                }
                else
                {
                    string xpath4 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='3']/@Je)", gcbh);
                    decimal decjrgsumQtxm = ConvertToDecimal(ExecXpathQuery(xpath4));
                    // A zero total is accepted, so day-work listed but priced at nothing needs no
                    // detail nodes.
                    if(decimal.Zero!=decjrgsumQtxm)
                    {
                        this.Err = ErrType.HasErr;
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单:计日工节点为空\r\n", this.gcbh, dwgc.Dwgcname));
                        return;
                    }
                }
                return;
            }//等于0 finished
            // Each title is checked inside its own try, so an exception reports on that title and
            // the loop goes on with the next.
            foreach (var node2 in nodeList)
            {
                //'<Xh>01</Xh>
                //'<Lb>劳务</Lb>
                //'<Je>1.1</Je>
                //'<Mc>人1</Mc>
                //'<JrgMx Hsl="" Je="" Zhhj="" Dw="工日" Zhdj="" Zdsl="0.000" Mc="1" Xh="01" />
                XmlElement node = node2 as XmlElement;
                if (node == null)
                {
                    BelleTix.Log.WriteLog(LogType.Trace, "投标文件计日工节点无效");
                    continue;
                }
                if (node.HasAttributes)
                {
                    try
                    {
                        string xh = node.GetAttribute("Xh");
                        string lb = node.GetAttribute("Lb");
                        string mc = node.GetAttribute("Mc");
                        decimal je = 0.0M;
                        // TryParse leaves je at 0 when Je is missing or not a number, so such a
                        // title passes only if its details also sum to 0.
                        decimal.TryParse(node.GetAttribute("Je"), out je);
                        // Sums Zhhj over every child element of each title with this Xh. For
                        // example, children with 0.5 and 0.6 give 1.1, which must equal the
                        // title's Je exactly. Titles that share an Xh are summed together.
                        string xpath5 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt[@Xh='{1}']/*/@Zhhj)", gcbh, xh);
                        decimal v = 0.0M;
                        decimal.TryParse(ExecXpathQuery(xpath5), out v);
                        if (je != v)
                        {
                            this.Err = ErrType.HasErr;
                            sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工标题合计不等于明细合计|{2}|期望值:{3}\r\n", xh, mc, je, v));
                        }
//==计日工明细
                        string xpath6 = string.Format("/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt[@Xh='{1}']/*", this.gcbh, xh);
                        XmlNodeList ndlist = ExecXmlNodeList(xpath6);
                        
                        int cnt=ndlist.Count;//计日工子节点('Jrgmx'=？)数
                        foreach (System.Xml.XmlNode node1 in ndlist) 
                        {
                            XmlElement node3 = node1 as XmlElement;
                            //'<JrgMx Hsl="" Je="" Zhhj="" Dw="工日" Zhdj="" Zdsl="0.000" Mc="1" Xh="01" />
                            if (node1 == null)
                            {
                                BelleTix.Log.WriteLog(LogType.Trace, "投标文件计日工节点明细数据无效");
                                continue;
                            }
                            if (node3.HasAttributes)
                            {
                                string xh3 = node3.GetAttribute("Xh");
                                string dw3 = node3.GetAttribute("Dw");
                                string mc3 = node3.GetAttribute("Mc");
                                // Recorded before the price checks, so CompareZb sees this Xh even
                                // when the detail itself has errors.
                                if (!jrgXhList.Contains(xh3))
                                {
                                    jrgXhList.Add(xh3);
                                }
                                // An empty attribute counts as 0, so a detail with no quantity or
                                // price expects a total of 0.
                                decimal zdsl = ConvertToDecimal(node3.GetAttribute("Zdsl") == string.Empty ? "0" : node3.GetAttribute("Zdsl"));
                                decimal zhdj = ConvertToDecimal(node3.GetAttribute("Zhdj") == string.Empty ? "0" : node3.GetAttribute("Zhdj"));
                                decimal zhhj = ConvertToDecimal(node3.GetAttribute("Zhhj") == string.Empty ? "0" : node3.GetAttribute("Zhhj"));
                                decimal expZhhj = 0.0M;//期望的值
                                // The expected total is quantity times unit price, rounded half
                                // away from zero to two places. For example, Zdsl 3.000 and Zhdj
                                // 120.555 give 361.665, which becomes 361.67. The stored Zhhj must
                                // match exactly.
                                expZhhj = System.Math.Round(zdsl * zhdj, 2, MidpointRounding.AwayFromZero);
                                if (expZhhj != zhhj)
                                {
                                    this.Err = ErrType.HasErr;
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)  + string.Format("{0}|{1}|计日工明细合价计算错误|{2}|期望值:{3}\r\n", xh3, mc3, expZhhj, zhhj));
                                }
                                // Finds the tender detail by Xh under any title of the same unit;
                                // the tender path expects Gcxx one level below the document
                                // element.
                                string xpath7 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx[@Xh='{1}']", dwgc.Dwgcbh, xh3);
                                XmlNodeList TbJrgMx = ExecXmlNodeList(zbXml, xpath7);
                                // Differences from the tender are warnings only and do not set
                                // Err.
                                if (TbJrgMx.Count == 0)
                                {
                                    SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工明细:多余明细\r\n", xh3, mc3));
                                }
                                else 
                                {
                                    // When several tender details share this Xh, only the first
                                    // match is compared.
                                    XmlElement zbNode = TbJrgMx[0] as XmlElement;
                                    string mc3b = zbNode.GetAttribute("Mc");
                                    string zdsl3= zbNode.GetAttribute("Zdsl");
                                    string dw3b = zbNode.GetAttribute("Dw");
                                    zdsl3 = zdsl3 == string.Empty ? "0" : zdsl3;
                                    decimal intzbsl = ConvertToDecimal(zdsl3);
                                    // Name and unit compare without regard to case; quantity
                                    // compares as a decimal, so 2 and 2.000 are equal.
                                    if (!mc3.Equals(mc3b,StringComparison.OrdinalIgnoreCase))
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工明细:名称不一致|{2}|期望值:{3}\r\n", xh3, mc3, mc3, mc3b));
                                    }
                                    if (intzbsl != zdsl)
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工明细:数量不一致|{2}|期望值:{3}\r\n", xh3, mc3, zdsl, intzbsl));
                                    }
                                    if (!dw3b.Equals(dw3, StringComparison.OrdinalIgnoreCase))
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工明细:单位不一致|{2}|期望值:{3}\r\n", xh3, mc3, dw3, dw3b));
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception exp)
                    {
                        // The exception message goes to sbError without setting Err, and the full
                        // exception text goes to the log.
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("计日工异常|{0}\r\n", exp.Message));
                        BelleTix.Log.WriteLog(LogType.Error, exp.ToString());
                    }
                }
                
            }

        }
        /// <summary>
        /// 比较投标人计日工与招标文件中是否有缺明细
        /// 按坐标比较
        /// </summary>
        public void CompareZb(XmlDocument zbXml)
        {
            string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx/@Xh",dwgc.Dwgcbh);
            // The query result is split on CR, LF and semicolons, and each non-empty piece is
            // taken as one tender Xh.
            string zbXh = ExecXpathQuery(zbNav, xpath);
            if (zbXh != string.Empty)
            {
                string[] zbXhAry = zbXh.Split(new char[]{'\r', '\n', ';'});
                foreach (string zbXhN in zbXhAry)
                {
                    // Matching is by Xh alone across all titles, so a tender detail counts as
                    // present whenever any bidder detail of this unit had the same Xh.
                    if (zbXhN != string.Empty)
                        if (!jrgXhList.Contains(zbXhN))
                        {
                            // Looks up the detail's name in the tender so the warning can show it.
                            string xpath2 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx[@Xh='{1}']/@Mc", dwgc.Dwgcbh, zbXhN);
                            SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|计日工明细:缺少明细\r\n", zbXhN, ExecXpathQuery(zbNav, xpath2)));
                        }
                }
            }
        }
    }
}
