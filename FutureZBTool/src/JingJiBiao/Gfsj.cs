/*
 * Checks the fee-and-tax (Gfsj) rows of one unit in the bid XML, both against their own arithmetic
 * and against the tender document. ChkError first compares category totals with XPath sums, then
 * calls CompareZb. CompareZb checks each row's Qfjs*Fl against its Je and compares each rate with
 * the first tender row of the same Fyxlb. It ends by reporting tender categories that the bid
 * lacks. Totals messages go straight into the inherited sbError, and CompareZb's messages are
 * added after them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using BelleTix;

namespace JingJiBiao
{
    class Gfsj : ChkBase
    {
        /// <summary>
        /// Unit number copied from dwgc in ChkError. CompareZb builds every path from it, so
        /// ChkError must set it and dwgc before CompareZb runs.
        /// </summary>
        private string gcbh;
        /// <summary>
        /// CompareZb's messages, added to sbError after the try block. They are added even when an
        /// exception ends that block early, though CompareZb is then skipped for the call.
        /// </summary>
        private StringBuilder compareMsg;
        private XmlDocument zb;
        private Dwgcxx dwgc;
        /// <summary>
        /// Fyxlb values of every bid row. It is never cleared, so it keeps the categories of every
        /// unit this instance has checked.
        /// </summary>
        List<string> gfsjLbList;

        public Gfsj(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            this.zb = zb;
            gfsjLbList = new List<string>();
        }

        public void ChkError(Dwgcxx degcbh)
        {
            dwgc = degcbh;
            try
            {
                gcbh = dwgc.Dwgcbh;
                //汇总费用和子项合计不一致
                string total_xpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb<2.0] [@Fyxlb>1]/@Je)", gcbh);
                string SubTotal_xpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Je)", gcbh);

                string _total = ExecXpathQuery(total_xpath);
                string _subTotal = ExecXpathQuery(SubTotal_xpath);
                // An empty query result is read as 0 instead of being passed to the conversion.
                decimal sum1 = ConvertToDecimal(_total == string.Empty ? "0" : _total);
                decimal sum2 = ConvertToDecimal(_subTotal == string.Empty ? "0" : _subTotal);
                if (sum1 != sum2)
                {
                    // The message shows the category 1 sum as the found value and the sub-item sum
                    // as the expected one.
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("||规费税金:规费!=子项合计|{0}|期望值:{1}\r\n", sum2, sum1));
                    Err = ErrType.HasErr;
                }

                //规费 + 税金 = 合计；
                string total_xpath2 = "sum(/Gcxx[@Dwgcbh='001']/Gfsj/GfsjMx[@Fyxlb='1']/@Je | /Gcxx[@Dwgcbh='001']/Gfsj/GfsjMx[@Fyxlb='2']/@Je)";
                // Both "001" occurrences in the template are replaced, one in each path of the
                // union.
                total_xpath2 = total_xpath2.Replace("001", gcbh);
                decimal total1 = ConvertToDecimal(ExecXpathQuery(total_xpath2));

                string total_xpath3 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='3']/@Je)", gcbh);
                decimal total2 = ConvertToDecimal(ExecXpathQuery(total_xpath3));
                // The Je of category 1 (fees) plus category 2 (tax) must equal the Je of category
                // 3.
                if (total1 != total2)
                {
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("|规费税金|规费+税金≠合计|{0}|期望值:{1}\r\n", total2, total1));
                    Err = ErrType.HasErr;
                }

                // XPath arithmetic on node sets uses the first matching node of each. Fl is a
                // percentage: Qfjs 10000 * Fl 3.41 * 0.01 = 341.00 after rounding.
                string xpath1 = string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Qfjs * /Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Fl *0.01", gcbh);
                decimal sum3 = 0.0M;
                try
                {
                    sum3 = ConvertToDecimal(ExecXpathQuery(xpath1));
                    sum3 = Math.Round(sum3, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception ee)
                {
                    // A failed evaluation counts as 0 and is logged instead of reported.
                    sum3 = 0.0M;
                    Log.WriteLog(LogType.Error, ee.ToString());
                }

                string xpath2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='2']/@Qfjs * /Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='2']/@Fl *0.01",gcbh);
                decimal sum4 = 0.0M;
                try
                {
                    sum4 = ConvertToDecimal(ExecXpathQuery(xpath2));
                    sum4 = Math.Round(sum4, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception ee)
                {
                    sum4 = 0.0M;
                    Log.WriteLog(LogType.Error, ee.ToString());
                }

                // Cross-checks the total against base*rate computed separately for fees and tax.
                // Each is rounded to 2 places before adding.
                if (sum3 + sum4 != total2)
                {
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("|规费税金|规费+税金≠合计|{0}|期望值:{1}\r\n", total2, (sum3 + sum4)));
                }

                // This runs only if none of the totals steps threw. The catch below appends only
                // the exception text.
                CompareZb(zb);
            }
            catch (Exception ex)
            {
                sbError.Append(string.Format("规费税金异常|{0}", ex.Message));
            }
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 与招标文件对比
        /// 缺少规费、税金项目清单
        /// </summary>
        public void CompareZb(XmlDocument zbXml)
        {           
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/*", gcbh);
            // Null when there is no tender. Every tender comparison below is skipped in that case.
            XPathNavigator xnZb = zbXml == null ? null : zbXml.CreateNavigator();
            XmlNodeList xmlNodes = ExecXmlNodeList(xpath);
            // An empty bid list is reported here, but the closing tender check still runs, so each
            // tender category is then reported as missing as well.
            if (xmlNodes.Count == 0)
            {
                Err = ErrType.HasErr;
                compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                string.Format("{0}|{1}|缺少规费、税金项目清单\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
            }

            foreach (XmlElement element in xmlNodes)
            {
                if (element.HasAttributes)
                {
                    //序号
                    string Xh = element.GetAttribute("Xh");
                    //名称
                    string Mc = element.GetAttribute("Mc");
                    //计算基础
                    string Jsjc = element.GetAttribute("Jsjc");
                    //费用系列表 1-规费 2-税金
                    string Fyxlb = element.GetAttribute("Fyxlb");
                    //费率
                    string Fl = element.GetAttribute("Fl");
                    //金额
                    string Je = element.GetAttribute("Je");
                    //取费基数
                    string Qfjs = element.GetAttribute("Qfjs");
                    // Categories seen in the bid, used at the end to find tender categories the
                    // bid lacks.
                    gfsjLbList.Add(Fyxlb);

                    //核对金额
                    try
                    {
                        // Fl is a percentage. Example: Qfjs 20000, Fl 3.5 gives 20000 * 0.035 =
                        // 700.00.
                        decimal decFl = ConvertToDecimal(Fl) / 100;
                        decimal decJe = ConvertToDecimal(Je);
                        decimal mulPrice = Math.Round(ConvertToDecimal(Qfjs) * decFl, 2, MidpointRounding.AwayFromZero);
                        if (decJe != mulPrice)
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|规费税金计算错误:取费基数*费率≠金额|{4}|期望值:{5}\r\n", Xh, Mc, Qfjs, Fl, decJe, mulPrice));
                        }
                    }
                    catch (Exception ex)
                    {
                        compareMsg.Append(ex.Message);
                    }

                    if (zbXml != null)
                    {
                        // Tender rows are matched by category. Only the first row with this Fyxlb
                        // is compared.
                        string xpathFl = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='{1}']", gcbh, Fyxlb);
                        XPathExpression xp = xnZb.Compile(xpathFl);
                        XPathResultType xt = xp.ReturnType;
                        if (xt == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator xpni = xnZb.Select(xp);
                            if (xpni.Count != 0)
                            {
                                xpni.MoveNext();
                                XmlElement nodeZb = xpni.Current.UnderlyingObject as XmlElement;
                                if (nodeZb.HasAttributes)
                                {
                                    // Jsjc_zb holds the tender row's Fl, not its Jsjc. If either
                                    // rate fails to convert, the failure is only logged and no
                                    // mismatch is reported.
                                    string Jsjc_zb = nodeZb.GetAttribute("Fl");
                                    try
                                    {
                                        if (ConvertToDecimal(Fl) != ConvertToDecimal(Jsjc_zb))
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                            string.Format("{0}|{1}|规费、税金项目清单:费率错误|{2}|正确项:{3}\r\n", Xh, Mc, Fl, Jsjc_zb));
                                        }                                        
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog(LogType.Error, ex.ToString());
                                    }    
                                }
                            }
                        }
                    }
                }
            }

            if (xnZb != null)
            {
                string xpathFyxlb = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx/@Fyxlb", gcbh);
                // Every Fyxlb listed in the tender must appear in the bid. Any category not found
                // is reported together with its tender name. Empty pieces are skipped.
                foreach (string item in ExecXpathQuery(xnZb, xpathFyxlb).Split('\r', '\n', ';'))
                {
                    if (item != string.Empty && !gfsjLbList.Contains(item))
                    {
                        // Looks up the tender name for the missing category so the message can
                        // show it next to the Fyxlb value.
                        string xpathMc = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='{1}']/@Mc", gcbh,item);
                        string resultMc = ExecXpathQuery(xnZb, xpathMc);
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("{0}|{1}|缺少规费、税金项目清单\r\n", item,resultMc));
                    }
                }
            }
        }
    }
}
