/*
 * Checks one unit project, chosen by Dwgcbh, in an XML document read through the inherited nav. It
 * covers three sets of rows: fee and tax rows (Gfsj), daywork rows (Jrg) and fee-summary rows
 * (Fywj). It re-adds amounts and recomputes base × rate or quantity × unit price, rounded to two
 * decimals. Gfsj and Jrg also compare their rows with a second XmlDocument passed in as zb,
 * matching by Fyxlb or Xh and reporting missing or extra rows. Findings are appended as
 * pipe-separated lines to the inherited sbError, or to SbWaring for daywork differences, and most
 * error cases also set Err to HasErr. ChkError is the entry point of each checker: it sets the
 * unit-project fields that CompareZb later reads. ZbClass only holds a zb document and a set of
 * string lists.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace JingJiBiao
{
    /// <summary>
    ///  规费税金
    /// </summary>
    class Gfsj : JingJiBiao.ChkBase
    {
        /// <summary>
        /// Unit-project number copied from the Dwgcxx in ChkError. CompareZb builds all its XPath
        /// filters from it, so CompareZb gives meaningful results only after ChkError has set it.
        /// </summary>
        string gcbh;
        /// <summary>
        /// Collects CompareZb's findings apart from sbError, so they land after the sum-check
        /// messages when ChkError appends them at the end.
        /// </summary>
        StringBuilder compareMsg;
        System.Xml.XmlDocument zb;
        Dwgcxx dwgc;
        /// <summary>
        /// Fyxlb values of the nav document's rows, filled by CompareZb's row loop. Its final pass
        /// reports any zb Fyxlb missing from this list.
        /// </summary>
        List<string> gfsjLbList;
        public Gfsj(System.Xml.XPath.XPathNavigator nav, System.Xml.XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            this.zb = zb;
            gfsjLbList = new List<string>();
        }

        /// <summary>
        /// Runs three sum checks on the fee and tax rows of one unit project, then the row-by-row
        /// comparison with zb.
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            dwgc = degcbh;
            try
            {
                string dwgcbh = dwgc.Dwgcbh;
                gcbh = dwgcbh;
                //投标文件“规费合计”=规费子项合计
                string xpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb<2.0] [@Fyxlb>1]/@Je)"
                    , dwgcbh);
                // The previous query compares Fyxlb numerically, so it sums sub-rows such as 1.1
                // and 1.2 but not 1 or 2. This query takes the fee total row. Example: sub-rows of
                // 500 and 300 must match a Fyxlb 1 Je of 800.
                string xpath2 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Je)"
                                              , dwgcbh);

                string gfss = ExecXpathQuery(xpath);
                string ss = ExecXpathQuery(xpath2);
                // An empty query result is read as zero before conversion. Decimal equality
                // ignores scale, so 800.0 equals 800.00.
                decimal gfssxj = ConvertToDecimal((gfss == string.Empty) ? "0" : gfss);
                decimal ssxj = ConvertToDecimal((ss == string.Empty) ? "0" : ss);
                if (gfssxj != ssxj)
                {
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("||规费税金:规费!=子项合计|{0}|期望值:{1}\r\n", ssxj, gfssxj));
                    Err = ErrType.HasErr;
                }
                //投标文件“合计”=“规费合计”+“税金合计”
                string xpath3 = "sum(/Gcxx[@Dwgcbh='001']/Gfsj/GfsjMx[@Fyxlb='1']/@Je" 
                 + " | /Gcxx[@Dwgcbh='001']/Gfsj/GfsjMx[@Fyxlb='2']/@Je)";
                // The query text uses 001 as a placeholder, and Replace swaps every occurrence for
                // the unit-project number. The union sums the fee row (1) and the tax row (2);
                // that sum must equal the Fyxlb 3 total taken next.
                xpath3=xpath3.Replace("001", dwgcbh);
                decimal gfssj2 = ConvertToDecimal(ExecXpathQuery(xpath3));
                string xpath4 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='3']/@Je)"
                    , dwgcbh);
                decimal gfssj3 = ConvertToDecimal(ExecXpathQuery(xpath4));
                if (gfssj2 != gfssj3)
                {
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("|规费税金|规费+税金≠合计|{0}|期望值:{1}\r\n", gfssj3, gfssj2));
                    Err = ErrType.HasErr;
                }
                ///投标文件“规费合计”“税金合计”=规费取费基数*规费费率+税金取费基数*税金税率
                string xpath5=string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Qfjs * /Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='1']/@Fl *0.01"
                            , dwgcbh);
                // In XPath arithmetic each node-set becomes the number of its first node, so only
                // the first Fyxlb 1 row's Qfjs and Fl are used. Fl is a percentage, hence × 0.01.
                // Example: Qfjs 200000 with Fl 2.5 gives 5000.
                decimal fyje = (decimal)0.0;
                try
                {

                    fyje= ConvertToDecimal(ExecXpathQuery(xpath5));
                    // Rounds to cents with halves away from zero, as CompareZb does per row, so
                    // 1234.565 becomes 1234.57.
                    fyje = decimal.Round(fyje, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception e)
                {
                    // A failing query or conversion counts the fee part as zero and is logged, so
                    // the combined check below still runs with the tax part alone.
                    fyje = 0.0m;
                    Log.WriteLog(LogType.ERROR, e.ToString());
                }
                ///税金
                string xpath6 = string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='2']/@Qfjs * /Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='2']/@Fl *0.01"
                                              , dwgcbh);
                decimal fyje2 = 0.0m;
                try
                {
                    // Same recomputation for the tax row, Fyxlb 2, with the same rounding.
                    fyje2=ConvertToDecimal(ExecXpathQuery(xpath6));
                    fyje2 = decimal.Round(fyje2, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception e)
                {
                    fyje2 = 0.0m;
                    Log.WriteLog(LogType.ERROR, e.ToString());
                }
                // The recomputed fee plus tax must equal the Fyxlb 3 total read earlier.
                if (fyje + fyje2 != gfssj3)
                {
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("|规费税金|规费+税金≠合计|{0}|期望值:{1}\r\n", gfssj3, fyje + fyje2));

                }
                //规费税金节点比较
                CompareZb(zb);
            }
            catch (Exception e)
            {
                // An exception anywhere above, including inside CompareZb, skips the remaining
                // checks and records only its message.
                sbError.Append(string.Format("规费税金异常|{0}", e.Message));
            }
            // Appended even after an exception, so rows CompareZb reported before failing still
            // show up.
            sbError.Append(compareMsg.ToString());
        }
        /// <summary>
        /// 比较
        /// </summary>
        public void CompareZb(System.Xml.XmlDocument zbXml)
        {
            // Checks every child element of the nav document's Gfsj: Je against Qfjs × Fl% and Fl
            // against the zb row with the same Fyxlb. It then reports zb Fyxlb values that no row
            // matched.
            string zbXpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Gfsj/*",gcbh);
            // Navigator over the zb document, used for the per-row rate lookup and for the final
            // missing-row pass.
            System.Xml.XPath.XPathNavigator nav2 = zbXml.CreateNavigator();
            System.Xml.XmlNodeList tbNodelist = ExecXmlNodeList(zbXpath);
            // With no rows, the missing-list error is recorded and the loop does nothing. The
            // final pass then reports each zb Fyxlb not already listed in gfsjLbList.
            if (tbNodelist.Count == 0)
            {
                Err = ErrType.HasErr;
                compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|缺少规费、税金项目清单\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
            }
            foreach (System.Xml.XmlNode node in tbNodelist)
            {
                // The cast holds because the XPath step * selects element nodes only.
                System.Xml.XmlElement element = (System.Xml.XmlElement)node;
                if (element.HasAttributes)
                {
                    string xh = element.GetAttribute("Xh");
                    string mc = element.GetAttribute("Mc");
                    string jsjc = element.GetAttribute("Jsjc");
                    string fyxlb = element.GetAttribute("Fyxlb");
                    string fl = element.GetAttribute("Fl");
                    string je = element.GetAttribute("Je");
                    string qfjs = element.GetAttribute("Qfjs");
                    // Recorded before any check, so the final pass counts this Fyxlb as present
                    // even if the row fails a check.
                    gfsjLbList.Add(fyxlb);
                    try
                    {
                        // Example: Qfjs 100000 with Fl 3.41 gives 0.0341 × 100000 = 3410.00 after
                        // rounding, and Je must equal it. A conversion failure appends only the
                        // exception message.
                        decimal fldec = ConvertToDecimal(fl) / 100M;
                        decimal jedec = ConvertToDecimal(je);
                        decimal qfjsdec = ConvertToDecimal(qfjs);
                        decimal cjje = decimal.Round(qfjsdec * fldec, 2, MidpointRounding.AwayFromZero);
                        if (jedec != cjje)
                        {
                            Err = ErrType.HasErr;
                            // The message shows the row's stated Je and, as the expected value,
                            // the recomputed amount.
                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|规费税金计算错误:取费基数*费率≠金额|{4}|期望值:{5}\r\n", xh, mc, qfjs, fl, jedec, cjje));
                        }
                    }
                    catch (Exception e)
                    {
                        compareMsg.Append(e.Message);
                    }
                    if (zbXml != null)
                    {
                        string zbMcXpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='{1}']", gcbh, fyxlb);
                        System.Xml.XPath.XPathExpression expr = nav2.Compile(zbMcXpath);
                        // Only a node-set expression can be passed to Select; other result types
                        // skip the rate check.
                        if (expr.ReturnType == System.Xml.XPath.XPathResultType.NodeSet)
                        {
                            System.Xml.XPath.XPathNodeIterator nodeIterator2 = nav2.Select(expr);
                            int count3 = nodeIterator2.Count;
                            if (count3 != 0)
                            {
                                // Only the first zb row with this Fyxlb is compared; any further
                                // matches are ignored.
                                nodeIterator2.MoveNext();
                                // IHasXmlNode turns the navigator position back into its XmlNode,
                                // which works because nav2 was created from an XmlDocument.
                                System.Xml.XmlNode nod = ((System.Xml.IHasXmlNode)nodeIterator2.Current).GetNode();
                                System.Xml.XmlElement e2 = nod as System.Xml.XmlElement;
                                if (e2.HasAttributes)
                                {
                                    string zb_fl = e2.GetAttribute("Fl");
                                    try
                                    {
                                        // A numeric comparison, so 3.41 and 3.410 match.
                                        // Conversion failures are only logged.
                                        if (ConvertToDecimal(fl) != ConvertToDecimal(zb_fl))
                                        {
                                            Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|规费、税金项目清单:费率错误|{2}|正确项:{3}\r\n", xh, mc, fl, zb_fl));
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Log.WriteLog(LogType.ERROR, e.ToString());
                                    }
                                }
                            }

                        }


                    }

                }

            }
            string zbXpath2 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx/@Fyxlb", gcbh);
            string zbCheckPath = ExecXpathQuery(nav2, zbXpath2);
            // The zb Fyxlb values come back as one string. It is split on CR, LF and semicolon,
            // and each non-empty piece is treated as one value.
            string[] xhAry = zbCheckPath.Split('\r', '\n', ';');
            foreach (string xh in xhAry)
            {
                // A zb Fyxlb with no matching nav row is reported missing, with its Mc looked up
                // in zb for the message.
                if (xh != string.Empty && !gfsjLbList.Contains(xh))
                {
                    string check2Path = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Gfsj/GfsjMx[@Fyxlb='{1}']/@Mc", gcbh, xh);
                    string mc = ExecXpathQuery(nav2, check2Path);
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|缺少规费、税金项目清单\r\n", xh, mc));
                }
            }

        }
        
    }

              
    /// <summary>
    /// 其他项目
    /// </summary>
    public class Jrg : JingJiBiao.ChkBase
    {
        /// <summary>
        /// Collects CompareZb's warnings, appended to sbError after ChkJrgSum's findings.
        /// </summary>
        StringBuilder compareMsg;
        System.Xml.XmlDocument zbXml;
        /// <summary>
        /// Navigator over zb, built once in the constructor. CompareZb reads through it.
        /// </summary>
        System.Xml.XPath.XPathNavigator zbNav;
        /// <summary>
        /// Distinct Xh values of daywork detail rows seen in the nav document. ChkJrgSum fills it
        /// and CompareZb reads it, so ChkJrgSum must run first.
        /// </summary>
        List<string> jrgXhList;
        string gcbh;
        Dwgcxx dwgc;
        public Jrg(System.Xml.XPath.XPathNavigator nav, System.Xml.XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            zbXml = zb;
            zbNav = zbXml.CreateNavigator();
            jrgXhList = new List<string>();
        }

        public void ChkError(Dwgcxx degcbh)
        {
            // These fields are read by both ChkJrgSum and CompareZb, so they are set before either
            // runs.
            gcbh = degcbh.Dwgcbh;
            dwgc = degcbh;

            ////计日工
            ChkJrgSum(gcbh);
            // Relies on jrgXhList having been filled by ChkJrgSum just before. With the calls
            // reversed, every zb detail would be reported missing.
            CompareZb(zbXml);

            sbError.Append(compareMsg.ToString());
        }
        /// <summary>
        /// Checks each daywork title's Je against its details' Zhhj sum and each detail's Zhhj
        /// against Zdsl × Zhdj. It also compares each detail with the zb detail that has the same
        /// Xh.
        /// </summary>
        public void ChkJrgSum(string xpath)
        {
            string srtXpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt",gcbh);
            System.Xml.XmlNodeList thRt = ExecXmlNodeList(srtXpath);
            // With no title rows, daywork counts as missing when no Xmlb 3 other-item row has a
            // Je. Otherwise it is an error only if those Je sum to non-zero. Example: one Xmlb 3
            // row with Je 0 passes; Je 1500 reports an empty daywork node and returns.
            if (thRt.Count == 0)
            {
                string invailJrgXpth = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='3']/@Je)", gcbh);
                if ("0" == ExecXpathQuery(invailJrgXpth))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单:缺少计日工明细\r\n", gcbh, dwgc.Dwgcname));
                }
                else
                {
                    string invailJrgXpth2 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='3']/@Je)", gcbh);
                    decimal sum2 = ConvertToDecimal(ExecXpathQuery(invailJrgXpth2));
                    if (0M != sum2)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单:计日工节点为空\r\n", gcbh, dwgc.Dwgcname));
                        return;
                    }
                }
            }

            // If there were no titles and no error above, this list is empty and nothing below
            // runs.
            foreach (System.Xml.XmlNode node2 in thRt)
            {
                System.Xml.XmlElement eh = node2 as System.Xml.XmlElement;
                // Non-element nodes are logged and skipped rather than failing the whole check.
                if (eh == null)
                {
                    Log.WriteLog(LogType.INFO, "投标文件计日工节点无效");
                    continue;
                }

                if (eh.HasAttributes)
                {
                    try
                    {
                        string xh = eh.GetAttribute("Xh");
                        string lb = eh.GetAttribute("Lb");
                        string mc = eh.GetAttribute("Mc");
                        decimal je = 0M;
                        // TryParse leaves je at 0 when Je is missing or not numeric, so such a
                        // title matches only details that sum to 0.
                        decimal.TryParse(eh.GetAttribute("Je"), out je);
                        // Sums Zhhj of every child of every title with this Xh, so titles sharing
                        // an Xh are pooled. Example: details of 1004.00 and 496.00 require a title
                        // Je of 1500.00.
                        string zhjXpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt[@Xh='{1}']/*/@Zhhj)", gcbh, xh);
                        decimal zhj = 0M;
                        decimal.TryParse(ExecXpathQuery(zhjXpath), out zhj);
                        if (je != zhj)
                        {
                            Err = ErrType.HasErr;
                            sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工标题合计不等于明细合计|{2}|期望值:{3}\r\n"
                                                        , xh, mc, je, zhj));
                        }
                        string xpath2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt[@Xh='{1}']/*"
                            , gcbh, xh);
                        System.Xml.XmlNodeList xmlNodeList = ExecXmlNodeList(xpath2);
                        int count = xmlNodeList.Count;
                        foreach (System.Xml.XmlNode n in xmlNodeList)
                        {
                            System.Xml.XmlElement xmlElement = n as System.Xml.XmlElement;
                            if (n == null)
                            {
                                Log.WriteLog(LogType.INFO, "投标文件计日工节点明细数据无效");
                                continue;
                            }
                            if (xmlElement.HasAttributes)
                            {
                                string theXh = xmlElement.GetAttribute("Xh");
                                string theDw = xmlElement.GetAttribute("Dw");
                                string theMc = xmlElement.GetAttribute("Mc");
                                // Each Xh is kept once, for CompareZb's missing-detail pass.
                                if (!jrgXhList.Contains(theXh))
                                {
                                    jrgXhList.Add(theXh);
                                }
                                // An empty Zdsl, Zhdj or Zhhj is read as 0.
                                decimal theSl = ConvertToDecimal((xmlElement.GetAttribute("Zdsl") == string.Empty) ? "0" : xmlElement.GetAttribute("Zdsl"));
                                decimal theDj = ConvertToDecimal((xmlElement.GetAttribute("Zhdj") == string.Empty) ? "0" : xmlElement.GetAttribute("Zhdj"));
                                decimal theZhj = ConvertToDecimal((xmlElement.GetAttribute("Zhhj") == string.Empty) ? "0" : xmlElement.GetAttribute("Zhhj"));
                                // Example: Zdsl 8 × Zhdj 125.50 = 1004.00, which Zhhj must equal.
                                // Rounding is to cents, with halves away from zero.
                                decimal rht = decimal.Round(theSl * theDj, 2, MidpointRounding.AwayFromZero);
                                if (rht != theZhj)
                                {
                                    Err = ErrType.HasErr;
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细合价计算错误|{2}|期望值:{3}\r\n", theXh, theMc, rht, theZhj));
                                }
                                // Looks up the zb detail by Xh alone, under any title (//), so the
                                // first zb detail with that Xh is the one compared.
                                string checkXpath2 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx[@Xh='{1}']", dwgc.Dwgcbh, theXh);
                                System.Xml.XmlNodeList xmlNodes2 = ExecXmlNodeList(zbXml, checkXpath2);
                                if (xmlNodes2.Count == 0)
                                {
                                    // Differences from zb go to SbWaring as warnings and do not
                                    // set Err.
                                    SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细:多余明细\r\n", theXh, theMc));
                                }
                                else
                                {
                                    System.Xml.XmlElement el_tb = xmlNodes2[0] as System.Xml.XmlElement;
                                    string el_tb_mc = el_tb.GetAttribute("Mc");
                                    string el_tb_sl = el_tb.GetAttribute("Zdsl");
                                    string el_tb_dw = el_tb.GetAttribute("Dw");
                                    // An empty zb Zdsl is read as 0, the same way theSl was read,
                                    // so two empty quantities compare equal.
                                    el_tb_sl = ((el_tb_sl == string.Empty) ? "0" : (el_tb_sl));
                                    decimal el_tb_sldec = ConvertToDecimal(el_tb_sl);
                                    
                                    // Name and unit are compared ordinally ignoring case; quantity
                                    // is compared numerically.
                                    if (!theMc.Equals(el_tb_mc, StringComparison.OrdinalIgnoreCase))
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细:名称不一致|{2}|期望值:{3}\r\n", theXh, theMc, theMc, el_tb_mc));
                                    }
                                    if (el_tb_sldec != theSl)
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细:数量不一致|{2}|期望值:{3}\r\n", theXh, theMc, theSl, el_tb_sldec));
                                    }
                                    if (!theDw.Equals(el_tb_dw, StringComparison.OrdinalIgnoreCase))
                                    {
                                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细:单位不一致|{2}|期望值:{3}\r\n", theXh, theMc, theDw, el_tb_dw));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception skips the rest of this title's details and is reported and
                        // logged. The loop then continues with the next title.
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("计日工异常|{0}\r\n", e.Message));
                        Log.WriteLog(LogType.ERROR, e.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Warns about each zb detail Xh that ChkJrgSum never saw in the nav document, looking up
        /// its Mc in zb for the message.
        /// </summary>
        public void CompareZb(System.Xml.XmlDocument zbXml)
        {
            string chkPath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx/@Xh",dwgc.Dwgcbh);
            string chkRt = ExecXpathQuery(zbNav, chkPath);
            // An empty result means zb lists no daywork details for this unit project, so there is
            // nothing to report.
            if (chkRt != string.Empty)
            {
                // Each non-empty piece between CR, LF or semicolon is treated as one Xh.
                string[] xhAry = chkRt.Split('\r', '\n', ';');

                foreach (string el_xh in xhAry)
                {
                    if (el_xh != string.Empty && !jrgXhList.Contains(el_xh))
                    {
                        string mcPath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt//JrgMx[@Xh='{1}']/@Mc",dwgc.Dwgcbh,el_xh);
                        string mc = ExecXpathQuery(zbNav, mcPath);
                        SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|计日工明细:缺少明细\r\n", el_xh, mc));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds a zb XmlDocument and eleven string lists. Each list is created empty in the
    /// constructor and exposed as a read/write property; nothing in this class fills them.
    /// </summary>
    public class ZbClass
    {
        System.Collections.Generic.List<string> dwgcbhList;
        System.Collections.Generic.List<string> fyxlbList;
        System.Collections.Generic.List<string> gfsjList;
        System.Collections.Generic.List<string> qdbmList;
        System.Collections.Generic.List<string> csxm1xhList;
        System.Collections.Generic.List<string> csxm2xhList;
        System.Collections.Generic.List<string> qtxmList;
        System.Collections.Generic.List<string> jrgList;
        System.Collections.Generic.List<string> zcbfwfList;
        System.Collections.Generic.List<string> fbrgyclList;
        System.Collections.Generic.List<string> rcjhzList;
        System.Xml.XmlDocument zbXmlDocument;
        public ZbClass(System.Xml.XmlDocument xml)
        {
            dwgcbhList = new List<string>();
            fyxlbList = new List<string>();
            gfsjList = new List<string>();
            qdbmList = new List<string>();
            csxm1xhList = new List<string>();
            csxm2xhList = new List<string>();
            qtxmList = new List<string>();
            jrgList = new List<string>();
            zcbfwfList = new List<string>();
            fbrgyclList = new List<string>();
            rcjhzList = new List<string>();
            zbXmlDocument = xml;
            
        }

        public System.Xml.XmlDocument ZbXmlDocument
        {
            get { return zbXmlDocument; }
            set { zbXmlDocument = value; }
        }

        /// <summary>
        /// The setters replace a list outright, so code holding the old reference keeps the old
        /// list.
        /// </summary>
        public System.Collections.Generic.List<string> DwgcbhList
        {
            get { return dwgcbhList; }
            set { dwgcbhList = value; }
        }

        public System.Collections.Generic.List<string> FyxlbList
        {
            get { return fyxlbList; }
            set { fyxlbList = value; }
        }

        public System.Collections.Generic.List<string> GfsjList
        {
            get { return gfsjList; }
            set { gfsjList = value; }
        }

        public System.Collections.Generic.List<string> QdbmList
        {
            get { return qdbmList; }
            set { qdbmList = value; }
        }

        public System.Collections.Generic.List<string> Csxm1xhList
        {
            get { return csxm1xhList; }
            set { csxm1xhList = value; }
        }

        public System.Collections.Generic.List<string> Csxm2xhList
        {
            get { return csxm2xhList; }
            set { csxm2xhList = value; }
        }

        public System.Collections.Generic.List<string> QtxmList
        {
            get { return qtxmList; }
            set { qtxmList = value; }
        }

        public System.Collections.Generic.List<string> JrgList
        {
            get { return jrgList; }
            set { jrgList = value; }
        }

        public System.Collections.Generic.List<string> ZcbfwfList
        {
            get { return zcbfwfList; }
            set { zcbfwfList = value; }
        }

        public System.Collections.Generic.List<string> FbrgyclList
        {
            get { return fbrgyclList; }
            set { fbrgyclList = value; }
        }

        public System.Collections.Generic.List<string> RcjhzList
        {
            get { return rcjhzList; }
            set { rcjhzList = value; }
        }
    }

    /// <summary>
    /// 费用文件
    /// </summary>
    public class Fywj : JingJiBiao.ChkBase
    {
        /// <summary>
        /// Current unit project, set by ChkError and used in every query and message.
        /// </summary>
        Dwgcxx gcbh;
        /// <summary>
        /// ChkError sets this to true when the unit project has no FywjMx rows. Only the
        /// constructor sets it to false, so once true it stays true for this instance.
        /// </summary>
        public bool FywjMxIsEmpty { get; set; }
        public Fywj(System.Xml.XPath.XPathNavigator nav)
        {
            this.nav = nav;
            FywjMxIsEmpty = false;
        }

        public void ChkError(Dwgcxx dwgcbh)
        {
            gcbh = dwgcbh;
            string fywjXpath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx)",gcbh.Dwgcbh);
            // The count() query result is converted to int; 0 marks an empty fee summary.
            int noFywj = ConvertToInt(ExecXpathQuery(fywjXpath));
            if (noFywj == 0)
            {
                FywjMxIsEmpty = true;
            }
            try
            {
                string xpath2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Fywj/*"
                                           , gcbh.Dwgcbh);
                // ExecXpath sets Err when Fywj has no child elements, but records no message.
                ExecXpath(xpath2);
                // Sums Je of summary rows with Fyxlb 1–5 and 7. Once Replace swaps the 001
                // placeholder for the unit-project number, that total must equal the Fyxlb 6 row.
                // Example: rows totalling 980000 need a row 6 Je of 980000.
                System.Text.StringBuilder str = new System.Text.StringBuilder("sum(/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='1']/@Je"
                + "|/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='2']/@Je"
                + "|/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='3']/@Je"
                + "|/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='4']/@Je"
                + "|/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='5']/@Je"
                + "|/Gcxx[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='7']/@Je)");
                str = str.Replace("001", gcbh.Dwgcbh);
                decimal fywjhj = ConvertToDecimal(ExecXpathQuery(str.ToString()));
                string xpath4 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='6']/@Je)"
                                           , gcbh.Dwgcbh);
                decimal fywjhj2 = ConvertToDecimal(ExecXpathQuery(xpath4));
                if (fywjhj != fywjhj2)
                {
                    Err = ErrType.HasErr;
                    // The message gives the Fyxlb 6 amount and, as the expected value, the
                    // recomputed sum.
                    sbError.Append(String.Format("{0}-{1}|{0}|{1}|单位工程费汇总表单位工程价格合计计算错误|{2}|期望值:{3}\r\n", gcbh.Dwgcbh , gcbh.Dwgcname, fywjhj2, fywjhj));
                }
            }
            catch (Exception e)
            {
                // Any query or conversion failure is marked as an error, with a message that
                // carries no unit-project prefix.
                Err = ErrType.HasErr;
                sbError.Append(string.Format("费用文件异常|{0}\r\n", e.Message));
            }
        }

        /// <summary>
        /// Counts nodes only when Evaluate returns an object whose runtime type name is exactly
        /// this selection-iterator type. Number, string or boolean results leave Err unchanged.
        /// Evaluate runs twice: once for the type test and once for the count.
        /// </summary>
        public void ExecXpath(string xpath)
        {
            if (nav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")
            {
                System.Xml.XPath.XPathNodeIterator ni = (System.Xml.XPath.XPathNodeIterator)nav.Evaluate(xpath);
                // An empty node-set marks the error.
                if (ni.Count == 0)
                {
                    Err = ErrType.HasErr;
                }
            }
        }
    }
}
