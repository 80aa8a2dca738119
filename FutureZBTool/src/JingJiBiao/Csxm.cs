/*
 * Checks the measure-item section (Csxm) of one unit project in a bid XML document. It checks that
 * title amounts match their details and that the item totals match the fee-file total. It then
 * compares each detail against a second document, zb, on amounts, rates and item names. ChkError
 * is the entry point: it stores the unit project in fields, runs ChkCsxm1bt and ChkCsxm2bt (which
 * fill the two running totals), compares those totals, then runs CompareZb. Every finding is
 * appended to the inherited sbError as a record of the form "Dwgcbh-Dwgcname|field|field…", and
 * Err is set to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    /// <summary>
    /// 措施项目
    /// </summary>
    class Csxm:ChkBase
    {
        /// <summary>
        /// Holds CompareZb's records separately; ChkError appends them to sbError last, so they
        /// follow all other records of that call.
        /// </summary>
        private StringBuilder compareMsg;
        /// <summary>
        /// Copy of the unit project number, used by CompareZb to build its paths.
        /// </summary>
        private string gcbh;
        private Dwgcxx dwgc;
        private XmlDocument zb;
        /// <summary>
        /// Running total of the Je of Csxm1 titles plus the Je of top-level Csxm1 details whose
        /// Xmlb is "1" or "0"; ChkError never resets it, so repeated calls on one instance keep
        /// adding to it.
        /// </summary>
        private decimal out_Csxm1MxJeSum = 0.0M;
        /// <summary>
        /// Running total of Csxm2 title Je plus top-level Csxm2 detail Zhhj; like the Csxm1 total
        /// it is never reset between calls.
        /// </summary>
        private decimal out_Csxm2MxJeSum = 0.0M;
        public Csxm(XPathNavigator nav,XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            this.zb = zb;
        }
        /// <summary>
        /// The fields gcbh and dwgc must be set first, since every private check below reads them
        /// for paths and message prefixes.
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            string bh = degcbh.Dwgcbh;
            gcbh = bh;
            dwgc = degcbh;
            string strXpath;
            decimal csxm_sum;
            try
            {
                
                // The XPath sum yields NaN when any matched value is not a number; the converted
                // result is thrown away, so this block only turns a failed conversion into an
                // error record.
                string strXPath0 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*[@Xmlb='1']/@Je)"
                    + "+sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*[@Xmlb='0']/@Je)"
                    + "+sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*/@Zhhj)", bh);
                ConvertToDecimal(ExecXpathQuery(strXPath0));
            }
            catch (Exception e)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh,dwgc.Dwgcname)
                    + string.Format("措施项目异常|措施项目的合计非数字类型|{0}", e.Message));
            }
            csxm_sum = 0.0M;
            // Sums the Je of fee-file rows with Fyxlb 2; an empty node-set sums to 0, so a missing
            // fee row is compared as zero.
            strXpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb=2]/@Je)", bh);
            string csxm = ExecXpathQuery(strXpath);
            try
            {
                // On failure csxm_sum stays 0, so the total comparison below is still made against
                // zero.
                csxm_sum = ConvertToDecimal(csxm);
            }
            catch (Exception e)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                    + string.Format("措施项目异常|费用文件措施项目金额非数字类型|{0}\r\n", e.Message));
            }
            //2009-2-11修改
            string csxm1XPath = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/*", bh);
            // Only direct children of Csxm1/Csxm2 are returned; details nested under a title are
            // reached through the title's child loop in the check methods.
            string csxm2XPath = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/*", bh);
            XmlNodeList csxm1bt = ExecXmlNodeList(csxm1XPath);//Csxm1
            XmlNodeList csxm2bt = ExecXmlNodeList(csxm2XPath);//Csxm2
            // Both checks must run before the comparison below, because they are what fill
            // out_Csxm1MxJeSum and out_Csxm2MxJeSum.
            ChkCsxm1bt(csxm1bt);
            ChkCsxm2bt(csxm2bt);
            // Exact decimal equality with no tolerance; e.g. a Csxm1 title with Je 500 plus a
            // top-level Csxm2 detail with Zhhj 300 gives 800, which must equal the fee-file sum
            // exactly.
            if (out_Csxm1MxJeSum + out_Csxm2MxJeSum != csxm_sum)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                    + string.Format("{0}|{1}|措施项目1/2合计≠单位工程费汇总表中的措施费|{2}|期望值:{3}\r\n",
                    gcbh, dwgc.Dwgcname, csxm_sum, out_Csxm1MxJeSum + out_Csxm2MxJeSum));
                Err = ErrType.HasErr;
            }
            // CompareZb writes into compareMsg, which is emptied into sbError only here.
            CompareZb(zb);
            sbError.Append(compareMsg.ToString());
        }
        private void ChkCsxm1MxFlJe(XmlElement xe)
        {
            if (xe.Name.Equals("Csxm1Mx"))
            {
                if(xe.HasAttributes)
                {
                    string strXmlb = string.Empty;
                    string strXh = string.Empty;
                    string strFl = string.Empty;
                    string strJe = string.Empty;
                    string strJs = string.Empty;
                    decimal fl = 0.0M;
                    decimal je = 0.0M;
                    decimal js = 0.0M;
                    xe.GetAttribute("Xh");
                    xe.GetAttribute("Mc");
                    strFl = xe.GetAttribute("Fl");
                    strJe = xe.GetAttribute("Je");
                    strJs = xe.GetAttribute("Js");
                    try
                    {
                        decimal.TryParse(strFl, out fl);
                        decimal.TryParse(strJe, out je);
                        decimal.TryParse(strJs, out js);
                        decimal fl11 = Math.Round(fl * js * 0.01M,2, MidpointRounding.AwayFromZero);//根据费率系数*计算基数=金额
                    }
                    catch (Exception e)
                    {
                        BelleTix.Log.WriteLog(BelleTix.LogType.Error, e.ToString());
                    }
                }
            }

        }
        /// <summary>
        ///检查费用文件中措施项目合计和单位
        ///工程费汇总表中的措施费是否一致 
        ///注:2009-2-11修改
        ///2010-2-5修改
        /// </summary>
        private void ChkCsxm1bt(XmlNodeList csxm1bt)
        {
            // Reports a missing list when zb has any Csxm1 entries for this unit project but the
            // checked document has none.
            string str = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/*", dwgc.Dwgcbh);
            zb.CreateNavigator();
            if (ExecXmlNodeList(zb, str).Count > 0 && csxm1bt.Count == 0)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                    + string.Format("|措施项目清单一|措施项目1清单缺少明细\r\n"));
                Err = ErrType.HasErr;
            }
            // When at least one Csxm1Bt title exists, every detail placed directly under Csxm1 is
            // reported below as lacking a title.
            string csxm1MxXPath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/Csxm1Bt)", dwgc.Dwgcbh);
            int csxm1_Csxm1Bt_Count = ConvertToInt(ExecXpathQuery(csxm1MxXPath));//判断是否是按照详细表格编制
            foreach (XmlNode node in csxm1bt)
            {
                XmlElement el = (XmlElement)node;
                string strXh = string.Empty;
                string strMc = string.Empty;
                string strXmlb = string.Empty;
                decimal xmbt_hj = 0.0M;//标题的金额
                decimal xmbt_chj = 0.0M;//子项的金额合计
                if (el.HasAttributes)
                {
                    strXh = el.GetAttribute("Xh");
                    strMc = el.GetAttribute("Mc");
                    // Element names are matched case-insensitively, so "csxm1bt" is treated as a
                    // title too.
                    if (string.Compare(el.Name, "Csxm1Bt", true) == 0)
                    {
                        strXh = el.GetAttribute("Xh");
                        strMc = el.GetAttribute("Mc");
                        string strJe = el.GetAttribute("Je");
                        // An empty Je counts as 0; the title amount goes into the running total
                        // whether or not its children add up.
                        xmbt_hj = ConvertToDecimal((strJe == string.Empty) ? "0" : strJe);
                        out_Csxm1MxJeSum = out_Csxm1MxJeSum + xmbt_hj;
                    }
                    else if (string.Compare(el.Name, "Csxm1Mx", true) == 0)
                    {
                        // Only details whose Xmlb is exactly "1" or "0" add to the total, so codes
                        // such as "1.1" contribute nothing here.
                        if (el.GetAttribute("Xmlb").Equals("1") || el.GetAttribute("Xmlb").Equals("0"))
                        {
                            // A Je that fails to parse is counted as 0 rather than reported.
                            if (!decimal.TryParse(el.GetAttribute("Je"), out xmbt_hj))
                                xmbt_hj = 0.0M;
                            out_Csxm1MxJeSum += xmbt_hj;
                        }
                        if (csxm1_Csxm1Bt_Count > 0)
                        {
                            sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                            + string.Format("{0}|{1}|措施项目1清单明细:未指定标题节点\r\n", strXh, strMc));
                            Err = ErrType.HasErr;
                        }
                    }
                }

                // Second pass over the same element: a title's own Je must equal the sum of its
                // children's Je.
                if (string.Compare(el.Name, "Csxm1Bt", true) == 0)
                {
                    if (node.HasChildNodes)
                    {
                        foreach (XmlNode cnode in node.ChildNodes)
                        {
                            XmlElement cel = (XmlElement)cnode;
                            if (cel.HasAttributes)
                            {
                                string strXmlbC = cel.GetAttribute("Xmlb");
                                // Only children with Xmlb "1" or "0" are summed; e.g. children (1,
                                // 100), (1.1, 60), (0, 50) give 150, which the title must carry.
                                if (strXmlbC == "1" || strXmlbC == "0")
                                {
                                    string strJeC = cel.GetAttribute("Je");
                                    try
                                    {
                                        xmbt_chj = xmbt_chj + ConvertToDecimal((strJeC == string.Empty) ? "0" : strJeC);

                                    }
                                    catch (Exception e)
                                    {
                                        // A child whose Je fails to convert is logged and adds
                                        // nothing to the child total.
                                        BelleTix.Log.WriteLog(BelleTix.LogType.Error, e.ToString());
                                        xmbt_chj += 0.0M;
                                    }
                                }
                            }
                        }

                        // A mismatch is reported with the child sum as the expected value.
                        if (xmbt_hj != xmbt_chj)
                        {
                            sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                + string.Format("|{0}|措施项目1清单标题合计金额计算错误|期望值:{1}\r\n",
                                strMc, xmbt_chj));
                            Err = ErrType.HasErr;
                        }
                    }
                    else
                    {
                        // A title with no children may only carry a zero amount.
                        if (xmbt_hj != 0.0M)
                        {
                            sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                + string.Format("{0}|{1}|措施项目1清单标题:{1},缺少措施项目清单明细\r\n",
                                strXh, strMc));
                            Err = ErrType.HasErr;
                        }
                    }
                }
            }
            //同安全文明施工措施费一致
            string xpathCsxm1Fy= string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb=1]/@Je)", dwgc.Dwgcbh);

            // The predicate [@Xmlb=1] compares numerically, so "1" and "1.0" both match, at any
            // depth under Csxm1; text that is not a decimal makes the total 0.
            decimal csxm1Fy = 0.0M;
            if (!decimal.TryParse(ExecXpathQuery(xpathCsxm1Fy), out csxm1Fy))
                csxm1Fy = 0.0M;
            // Both predicates compare numerically, keeping Xmlb values strictly between 1 and 2
            // such as "1.1" or "1.25"; "1.1.1" is not a number and "2" is not below 2, so neither
            // is counted.
            string xpathCsxm1Xh_ = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb<2.0] [@Xmlb>1]/@Je)", dwgc.Dwgcbh);
            decimal csxm1Xh_ = 0.0M;
            if (!decimal.TryParse(ExecXpathQuery(xpathCsxm1Xh_), out csxm1Xh_))
                csxm1Xh_ = 0.0M;
            // E.g. a detail with Xmlb 1 and Je 100 passes when Xmlb 1.1 and 1.2 carry 60 and 40;
            // the record lists the sub-item sum and then the Xmlb 1 amount.
            if (csxm1Fy != csxm1Xh_)
            {

                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                    + string.Format("1|现场安全文明施工措施费|措施项目1:现场安全文明施工措施费≠分项之和|{0}|{1}\r\n",
                        csxm1Xh_,csxm1Fy));
                Err = ErrType.HasErr;
            }

        }
        /// <summary>
        /// 检查费用文件中措施项目二合计和单位
        /// 工程费汇总表中的措施费是否一致
        /// </summary>
        private void ChkCsxm2bt(XmlNodeList csxm2bt)
        {
            // Same emptiness check as for Csxm1, against zb's Csxm2 entries.
            string str = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/*",dwgc.Dwgcbh);
            zb.CreateNavigator();
            if (ExecXmlNodeList(zb, str).Count>0 && csxm2bt.Count==0)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                    + string.Format("|措施项目清单二|措施项目2清单缺少明细\r\n"));
                Err = ErrType.HasErr;
            }
            string csxm2MxXPath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/Csxm2Bt)", dwgc.Dwgcbh);
            // A positive title count makes every detail directly under Csxm2 an error below.
            int csxm2_Csxm2Bt_Count = ConvertToInt(ExecXpathQuery(csxm2MxXPath));
            foreach (XmlNode node in csxm2bt)
            {
                // Any exception while handling one element is only logged; the remaining checks
                // for that element are skipped and no error record is written.
                try
                {
                    XmlElement el = (XmlElement)node;
                    string strXh = string.Empty;
                    string strMc = string.Empty;
                    string strJe = string.Empty;
                    string strZgj = string.Empty;

                    decimal xmbt_hj = 0.0M;//标题的金额
                    decimal xmbt_chj = 0.0M;//子项的金额合计
                    decimal xmbt_zgjhj = 0.0M;//子项的暂估价合计
                    decimal xmbt_zgjHj = 0.0M;//标题的暂估价

                    if (el.HasAttributes)
                    {
                        strXh = el.GetAttribute("Xh");
                        strMc = el.GetAttribute("Mc");
                        if (string.Compare(el.Name, "Csxm2Bt", true) == 0)
                        {
                            strXh = el.GetAttribute("Xh");
                            strMc = el.GetAttribute("Mc");
                            strJe = el.GetAttribute("Je");
                            strZgj = el.GetAttribute("Zgj");

                            // Title Je feeds both the running total and the child comparison; Zgj
                            // is compared against the children's Zgj total.
                            xmbt_hj = ConvertToDecimal((strJe == string.Empty) ? "0" : strJe);
                            xmbt_zgjHj = ConvertToDecimal((strZgj == string.Empty) ? "0" : strZgj);
                            out_Csxm2MxJeSum = out_Csxm2MxJeSum + xmbt_hj;
                        }
                        else if (string.Compare(el.Name, "Csxm2Mx", true) == 0)
                        {
                            decimal xmbt_csxm = 0.0M;
                            // Top-level Csxm2 details contribute their Zhhj, not Je; a value that
                            // fails to parse counts as 0.
                            if (!decimal.TryParse(el.GetAttribute("Zhhj"), out xmbt_csxm))
                                xmbt_csxm = 0.0M;
                            out_Csxm2MxJeSum += xmbt_csxm;
                            if (csxm2_Csxm2Bt_Count > 0)
                            {
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                + string.Format("{0}|{1}|措施项目2清单明细:未指定标题节点\r\n", strXh, strMc));
                                Err = ErrType.HasErr;
                            }
                        }
                    }

                    if (string.Compare(el.Name, "Csxm2Bt", true) == 0)
                    {
                        if (node.HasChildNodes)
                        {
                            // Unlike Csxm1, every attributed child is summed with no Xmlb filter,
                            // using Zhhj for the amount and Zgj for the provisional total.
                            foreach (XmlNode cnode in node.ChildNodes)
                            {
                                XmlElement cel = (XmlElement)cnode;
                                if (cel.HasAttributes)
                                {
                                    string strZhhjC = cel.GetAttribute("Zhhj");
                                    try
                                    {
                                        xmbt_chj = xmbt_chj + ConvertToDecimal((strZhhjC == string.Empty) ? "0" : strZhhjC);
                                    }
                                    catch (Exception e)
                                    {
                                        // A failed child conversion is logged and adds nothing, so
                                        // the title comparison below may then report a mismatch.
                                        BelleTix.Log.WriteLog(BelleTix.LogType.Error, e.ToString());
                                        xmbt_chj += 0.0M;
                                    }
                                    string strZgjC = cel.GetAttribute("Zgj");

                                    try
                                    {
                                        xmbt_zgjhj = xmbt_zgjhj + ConvertToDecimal((strZgjC == string.Empty) ? "0" : strZgjC);
                                    }
                                    catch (Exception e)
                                    {
                                        BelleTix.Log.WriteLog(BelleTix.LogType.Error, e.ToString());
                                        xmbt_zgjhj += 0.0M;
                                    }
                                }
                                else
                                {
                                    // Each attribute-less child of a nonzero title produces its
                                    // own record, so one title can be reported several times.
                                    if (xmbt_hj != 0.0M)
                                    {
                                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                            + string.Format("{0}|{1}|措施项目2清单标题:{1},缺少措施项目清单明细\r\n",
                                            strXh, strMc));
                                        Err = ErrType.HasErr;
                                    }
                                }
                            }
                            // Title Je must equal the children's Zhhj sum; e.g. children 120.50
                            // and 79.50 require a title Je of 200.
                            if (xmbt_hj != xmbt_chj)
                            {
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                    + string.Format("|{0}|措施项目2清单标题合计计算错误|期望值:{1}\r\n",
                                    strMc, xmbt_chj));
                                Err = ErrType.HasErr;
                            }
                            // Title Zgj must equal the sum of the children's Zgj.
                            if (xmbt_zgjHj != xmbt_zgjhj)
                            {
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                    + string.Format("|{0}|措施项目2清单暂估价合计计算错误|期望值:{1}\r\n",
                                    strMc, xmbt_zgjhj));
                                Err = ErrType.HasErr;
                            }
                        }
                        else
                        {
                            // As in Csxm1, a title with no children may only have a zero amount.
                            if (xmbt_hj != 0.0M)
                            {
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                    + string.Format("{0}|{1}|措施项目2清单标题:{1},缺少措施项目清单明细\r\n",
                                    strXh, strMc));
                                Err = ErrType.HasErr;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, e.ToString());
                }
            }
        }
        /// <summary>
        /// 与壮标数据进行比较
        /// </summary>
        /// <param name="zbXml"></param>
        private void CompareZb(XmlDocument zbXml)
        {
            // This local nav hides the inherited one and walks zb; the single-argument
            // ExecXmlNodeList calls below still use the "/Gcxx" paths.
            XPathNavigator nav = zbXml.CreateNavigator();

            // Names (Mc) seen among the checked document's details, used at the end to find zb
            // names with no counterpart.
            List<string> csxm1 = new List<string>();
            List<string> csxm2 = new List<string>();

            string xpathCsxm1 = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx", gcbh);

            string xpathCsxm2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx", gcbh);

            // Details at any depth under Csxm1, whether top-level or under a title.
            XmlNodeList xnlCsxm1 = ExecXmlNodeList(xpathCsxm1);
            foreach (XmlNode node in xnlCsxm1)
            {
                XmlElement el = (XmlElement)node;
                if (el.HasAttributes)
                {
                    string xh = el.GetAttribute("Xh");

                    string mc = el.GetAttribute("Mc");
                    string fl = el.GetAttribute("Fl");
                    string je = el.GetAttribute("Je");
                    string js = el.GetAttribute("Js");
                    string xmlb = el.GetAttribute("Xmlb");
                    // The name is recorded before any amount check, so a later conversion failure
                    // does not cause a missing-name report.
                    if (!csxm1.Contains(mc))
                        csxm1.Add(mc);

                    try
                    {
                        // Empty Fl, Js or Je count as 0.
                        decimal dfl = ConvertToDecimal(fl == string.Empty ? "0" : fl);
                        decimal djs = ConvertToDecimal(js == string.Empty ? "0" : js);
                        decimal dje = ConvertToDecimal(je == string.Empty ? "0" : je);

                        // Fl is a percentage of the base Js; e.g. Fl 2.5 and Js 12345 give
                        // 308.625, rounded away from zero to 308.63.
                        decimal cal_je = Math.Round(dfl * djs * 0.01M, 2, MidpointRounding.AwayFromZero);
                        //金额计算（当此项序号为序号.1 的规则来考虑）
                        string rule_xmlb = xmlb + ".";//如果与上级比较：(.+\.)+\d{1}:匹配文本前面的字符(.+\.);然后匹配数字
                        string xmlb_temp = "";

                        decimal cal_je_Z = 0.0M;
                        bool has_Z = false;//判断是否有下级
                        // Scans every Csxm1 detail for Xmlb values starting with this code plus a
                        // dot; e.g. for "1" the prefix "1." matches "1.1", "1.2" and also "1.1.1",
                        // so every descendant level is summed.
                        foreach (XmlNode node1 in xnlCsxm1)
                        {
                            xmlb_temp = GetNodeAttriValue(node1, "Xmlb");
                            if (!string.IsNullOrEmpty(xmlb_temp))
                            {
                                if (xmlb_temp.StartsWith(rule_xmlb, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    has_Z = true;
                                    cal_je_Z = cal_je_Z + ConvertToDecimal(GetNodeAttriValue(node1, "Je"));
                                }
                            }
                        }

                        // With sub-items the stated Je must equal their Je sum; without sub-items
                        // it must equal the rounded rate-times-base value.
                        if (has_Z)//如果有下级，则子项金额相加
                        {
                            if (cal_je_Z != dje)
                            {
                                Err = ErrType.HasErr;
                                string csxmError = string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                    string.Format("{0}|{1}|措施项目一:金额≠子项金额之和|{4}|期望值:{5}\r\n", xh, mc, fl, js, dje, cal_je_Z);
                                compareMsg.Append(csxmError);
                            }
                        }
                        else//如果无下级，则为基数*费率
                        {
                            if (cal_je != dje)
                            {
                                Err = ErrType.HasErr;
                                string csxmError = string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                    string.Format("{0}|{1}|措施项目一:基数*费率≠金额|{4}|期望值:{5}\r\n", xh, mc, fl, js, dje, cal_je);
                                compareMsg.Append(csxmError);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any conversion failure becomes one system-error record for this detail,
                        // and the remaining amount checks are skipped.
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|系统异常|{2}\r\n", xh, mc, ex.Message));
                    }

                    // Details with Xmlb "0" are not looked up in zb.
                    if (string.Compare("0", xmlb) != 0 && zbXml != null)
                    {
                        // The detail is matched in zb by its Xmlb code, and only the first match
                        // is used.
                        string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb='{1}']", gcbh, xmlb);
                        XPathExpression expr = nav.Compile(xpath);//防止出现特殊字符@*|...出错
                        XPathResultType rt = expr.ReturnType;
                        if (rt == XPathResultType.NodeSet)
                        {
                            XPathNodeIterator iter = nav.Select(expr);
                            // When zb has no detail with this code, the rate check is skipped
                            // without a report.
                            if (iter.Count != 0)
                            {
                                iter.MoveNext();
                                XmlElement el1 = (XmlElement)((IHasXmlNode)iter.Current).GetNode();
                                // Xmlb "1" is also excluded, so only sub-item codes such as "1.1"
                                // have their Fl compared with zb.
                                if (el1.HasAttributes && !xmlb.Equals("1"))
                                {
                                    string flCsxm1Zb = el1.GetAttribute("Fl");
                                    try
                                    {
                                        // Compared as decimals, so "2.50" and "2.5" count as
                                        // equal.
                                        if (ConvertToDecimal(fl) != ConvertToDecimal(flCsxm1Zb))
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                                string.Format("{0}|{1}|措施项目1清单:{1}的基本费费率错误|{2}|期望值:{3}\r\n", xh, mc, fl, flCsxm1Zb));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                            string.Format("系统异常|{0}\r\n", ex.Message, ex.StackTrace));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Csxm2 details at any depth are checked only within this document; no zb values are
            // used for them.
            XmlNodeList xnlCsxm2 = ExecXmlNodeList(xpathCsxm2);
            foreach (XmlNode node in xnlCsxm2)
            {
                XmlElement el = (XmlElement)node;
                if (el.HasAttributes)
                {
                    string xh = el.GetAttribute("Xh");

                    string mc = el.GetAttribute("Mc");
                    string sl = el.GetAttribute("Sl");
                    string zhdj = el.GetAttribute("Zhdj");
                    string zhhj = el.GetAttribute("Zhhj");
                    if (!csxm2.Contains(mc))
                        csxm2.Add(mc);
                    string rgf = el.GetAttribute("Rgf");
                    string clf = el.GetAttribute("Clf");
                    string jxf = el.GetAttribute("Jxf");
                    string glf = el.GetAttribute("Glf");
                    string lr = el.GetAttribute("Lr");
                    try
                    {
                        // Empty quantities and prices count as 0.
                        decimal dsl = ConvertToDecimal(sl == string.Empty ? "0" : sl);
                        decimal dzhdj = ConvertToDecimal(zhdj == string.Empty ? "0" : zhdj);
                        decimal dcal_zhhj = Math.Round(dsl * dzhdj, 2, MidpointRounding.AwayFromZero);
                        decimal dzhhj = ConvertToDecimal(zhhj == string.Empty ? "0" : zhhj);
                        decimal drgf = ConvertToDecimal(rgf == string.Empty ? "0" : rgf);
                        decimal dclf = ConvertToDecimal(clf == string.Empty ? "0" : clf);
                        decimal djxf = ConvertToDecimal(jxf == string.Empty ? "0" : jxf);
                        decimal dglf = ConvertToDecimal(glf == string.Empty ? "0" : glf);
                        decimal dlr = ConvertToDecimal(lr == string.Empty ? "0" : lr);
                        decimal dcal_dj = 0.0M;
                        //进行单价和合价的验证双改
                        dcal_dj = drgf + dclf + djxf + dglf + dlr;
                        if (dzhdj != dcal_dj)
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        string.Format("{0}|{1}|措施项目2清单计算错误:人+材+机+管+利≠单价|{7}|期望值:{8}\r\n", xh, mc, drgf, dclf, djxf, dglf, dlr, dcal_dj, dzhdj));
                        }
                        // Zhdj times Sl, rounded to 2 places away from zero, must equal Zhhj; e.g.
                        // Sl 3 and Zhdj 12.345 give 37.035, so 37.04.
                        decimal dcal_hj = Math.Round(dzhdj * dsl, 2, MidpointRounding.AwayFromZero);
                        if (dcal_hj != dzhhj)
                        {
                            Err = ErrType.HasErr;
                            string csxmError = string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                    string.Format("{0}|{1}|措施项目二合价计算错误|{4}|期望值:{5}\r\n", xh, mc, sl, zhdj, dcal_hj, zhhj);
                            compareMsg.Append(csxmError);
                        }
                    }
                    catch (Exception ex)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                            string.Format("{0}|{1}|系统异常|{2}\r\n", xh, mc, ex.Message));
                    }
                }
            }
            string strCsxm1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx/@Mc", dwgc.Dwgcbh);
            string strCsxm2 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx/@Mc", dwgc.Dwgcbh);

            // Queries every detail name in zb; the returned text is split on CR, LF and
            // semicolons, and each non-empty piece is treated as one name.
            string csxm1name = ExecXpathQuery(nav, strCsxm1);
            if (csxm1name != string.Empty)
            {
                string[] csxm1Split = csxm1name.Split(new char[] { '\r', '\n', ';' });

                foreach (string ssm in csxm1Split)
                {
                    if (ssm != string.Empty)
                    {
                        // Exact, case-sensitive match; only names present in zb but absent from
                        // the checked document are reported, never the reverse.
                        if (!csxm1.Contains(ssm))
                        {
                            Err = ErrType.HasErr;
                            // The missing detail's Xh is read from zb by its name, for use in the
                            // record.
                            string strXh = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Mc='{1}']/@Xh", dwgc.Dwgcbh, ssm);
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                string.Format("{0}|{1}|措施项目1明细:缺少明细\r\n", ExecXpathQuery(nav, strXh), ssm));
                        }
                    }
                }
            }
            // Same name check for Csxm2 details.
            string csxm2name = ExecXpathQuery(nav, strCsxm2);
            if (csxm2name != string.Empty)
            {
                string[] csxm2Split = csxm2name.Split(new char[] { '\r', '\n', ';' });

                foreach (string ssm in csxm2Split)
                {
                    if (ssm != string.Empty)
                    {
                        if (!csxm2.Contains(ssm))
                        {
                            Err = ErrType.HasErr;
                            string strXh = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx[@Mc='{1}']/@Xh", dwgc.Dwgcbh, ssm);
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                                string.Format("{0}|{1}|措施项目2明细:缺少明细\r\n", ExecXpathQuery(nav, strXh), ssm));
                        }
                    }
                }
            }
        }
    }
}
