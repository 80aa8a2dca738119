/*
 * Checks the provisional-sum rows (ZljeMx under Zlje) of one unit in a bid against the tender. The
 * bid is read through the inherited nav with paths rooted at Gcxx, while the tender document is
 * queried with paths that pass through its root element down to Gcxx. ChkError collects the bid's
 * Xh codes into zljeList, reporting repeats and a missing detail block, then calls CompareZb.
 * CompareZb uses that list to find tender rows the bid lacks, then matches each bid row to the
 * tender row with the same Xh by name, unit and amount. Its messages are gathered in compareMsg
 * and appended to sbError at the end of ChkError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    class Zlje : ChkBase
    {
        /// <summary>
        /// Keeps comparison messages apart so that they follow the duplicate and missing-detail
        /// messages in sbError.
        /// </summary>
        private StringBuilder compareMsg;
        private XmlDocument zbXml;
        /// <summary>
        /// Xh codes seen in the bid for this unit; it is only added to, and CompareZb reads it to
        /// tell which tender rows the bid lacks.
        /// </summary>
        private List<string> zljeList;
        private string gcbh;
        private Dwgcxx dwgc;
        /// <summary>
        /// zb may be null, in which case only the bid's own duplicate check runs.
        /// </summary>
        public Zlje(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();            
            zbXml = zb;
            zljeList = new List<string>();
        }
        public void ChkError(Dwgcxx dwgcbh)
        {
            // dwgc and gcbh must be set before CompareZb runs, because both its queries and its
            // messages use them.
            dwgc = dwgcbh;
            gcbh = dwgcbh.Dwgcbh;
            string sSql = string.Format("/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx/@Xh", this.gcbh);
            // The query result is split on CR and LF. Empty entries from "\r\n" separators are
            // dropped, so only real Xh values are added or reported as duplicates.
            string[] nodeNameList = this.ExecXpathQuery(sSql).Split(new char[]{'\r','\n'}, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sNodeName in nodeNameList)
            {
                // Contains keeps the first occurrence; for bid codes 1, 2, 2, 2 the list holds 1
                // and 2, and two repeat messages are written.
                if (!this.zljeList.Contains(sNodeName))
                {
                    this.zljeList.Add(sNodeName);
                }
                else
                {
                    this.Err = ErrType.HasErr;
                    this.sbError.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}||暂列金额编号重码\r\n", sNodeName));
                }
            }
            // Empty split entries are not added, so the list stays empty when the bid has no
            // ZljeMx rows. That is an error only where the tender lists ZljeMx for this unit.
            if (this.zljeList.Count==0 && this.zbXml!=null
                && this.ExecXpathQuery(this.zbXml.CreateNavigator(), string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx)", this.gcbh)) != "0")
            {
                this.Err = ErrType.HasErr;
                this.sbError.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}||缺少暂列金额明细\r\n",gcbh));
            }
            if (this.zbXml!=null)
            {
                // CompareZb relies on zljeList being filled above; called on its own, it would
                // report every tender row as missing from the bid.
                this.CompareZb(this.zbXml);
            }
            this.sbError.Append(this.compareMsg.ToString());
        }
        /// <summary>
        /// 检查暂列金额和招标文件暂列金额对比        
        /// </summary>        
        public void CompareZb(XmlDocument zbXml)
        {
            // Without a tender document both the missing-row scan and the per-row tender lookup
            // are skipped, and CompareZb adds nothing.
            XPathNavigator zbNav = null;
            if (zbXml != null)
            {
                zbNav = zbXml.CreateNavigator();
            }
            ////投标文件没有的暂列金额
            if (zbNav != null)
            {
                string sSql = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx/@Xh", this.gcbh);
                // Unlike the bid split in ChkError, empty entries are kept here and are passed
                // over by the length test below.
                string[] nodeNameList = this.ExecXpathQuery(zbNav, sSql).Split(new char[] { '\r', '\n', ';' });
                foreach (string sNodeName in nodeNameList)
                {
                    if ((sNodeName.Length > 0) && (!this.zljeList.Contains(sNodeName)))
                    {
                        this.Err = ErrType.HasErr;
                        string sSql1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx[@Xh='{1}']/@Mc", this.gcbh, sNodeName);
                        // The tender row's name is looked up only to make the message readable.
                        string mc = this.ExecXpathQuery(zbNav, sSql1);
                        this.compareMsg.Append(string.Format("{0}-{1}|{2}|{3}|投标文件缺少暂列金额\r\n",new object[]{dwgc.Dwgcbh, dwgc.Dwgcname, sNodeName, mc }));
                    }
                }
            }
            ////对比暂列金额明细       
            string zlSql = string.Format("/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx", this.gcbh);
            // Walks the bid rows in document order, including repeated codes, so a repeated Xh is
            // compared against the tender again.
            XPathNodeIterator zlelexnxIt = this.ExecXPathNodeIterator(zlSql);
            while (zlelexnxIt.MoveNext())
            {
                XmlElement tbzljeNav = ((IHasXmlNode)zlelexnxIt.Current).GetNode() as XmlElement;
                if (tbzljeNav == null)
                {
                    BelleTix.Log.WriteLog(BelleTix.LogType.Trace, "投标文件暂列金额返回的结点无效");
                    continue;
                }
                if (!tbzljeNav.HasAttributes) continue;
                string xh = tbzljeNav.GetAttribute("Xh");
                string mc = tbzljeNav.GetAttribute("Mc");
                string dw = tbzljeNav.GetAttribute("Dw");
                decimal zdje = 0.0M;
                try
                {
                    // If the conversion throws, the bid amount is logged and taken as 0; it is
                    // still compared, so a tender amount other than 0 then gives a wrong-amount
                    // message.
                    zdje = this.ConvertToDecimal(tbzljeNav.GetAttribute("Zdje"));
                }
                catch (Exception ex)
                {
                    zdje = 0.0M;
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                }
                if (zbNav != null)
                {
                    string zljeSql = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx[@Xh='{1}']", this.gcbh, xh);
                    // This path compiles to a node set, so the block below runs for every bid row
                    // whenever a tender is present.
                    XPathExpression expr = zbNav.Compile(zljeSql);
                    XPathResultType resultType = expr.ReturnType;
                    if (resultType == XPathResultType.NodeSet)
                    {
                        XPathNodeIterator iterator = zbNav.Select(expr);
                        // No tender row with this Xh means the bid has an extra row; the bid
                        // amount is shown in the message.
                        if (iterator.Count == 0)
                        {
                            this.Err = ErrType.HasErr;
                            this.compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|多暂列金额明细|{2}\r\n",new object[]{xh,mc,zdje}));
                            continue;
                        }
                        // Only the first tender row with this Xh is compared.
                        iterator.MoveNext();
                        XmlElement zbZl = ((IHasXmlNode)iterator.Current).GetNode() as XmlElement;
                        if (zbZl == null)
                        {
                            BelleTix.Log.WriteLog(BelleTix.LogType.Trace, "招标文件清单标题返回的结点无效");
                            continue;
                        }
                        else if (tbzljeNav.HasAttributes)
                        {
                            string zbmc = zbZl.GetAttribute("Mc");
                            string zbdw = zbZl.GetAttribute("Dw");
                            // This conversion is not wrapped like the bid's, so an exception from
                            // it leaves CompareZb and ChkError before compareMsg is appended.
                            decimal zbje = this.ConvertToDecimal(zbZl.GetAttribute("Zdje"));
                            if (!string.IsNullOrEmpty(mc))
                            {
                                // Line breaks are dropped before comparing, so a name wrapped
                                // across lines still matches: "Soil\r\nwork" becomes "Soilwork". A
                                // lone CR is left in place.
                                mc = mc.Replace("\r\n", "");
                                mc = mc.Replace("\n", "");
                            }
                            if (!string.IsNullOrEmpty(zbmc))
                            {
                                zbmc = zbmc.Replace("\r\n", "");
                                zbmc = zbmc.Replace("\n", "");
                            }
                            if (!string.IsNullOrEmpty(dw))
                            {
                                dw = dw.Replace("\r\n", "");
                                dw = dw.Replace("\n", "");
                            }
                            if (!string.IsNullOrEmpty(zbdw))
                            {
                                zbdw = zbdw.Replace("\r\n", "");
                                zbdw = zbdw.Replace("\n", "");
                            }
                            // Names and units compare case-insensitively; GetAttribute returns an
                            // empty string for a missing attribute, so a value missing on both
                            // sides matches.
                            if (String.Compare(mc, zbmc, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|暂列金额明细:名称不正确|{1}|期望值:{2}\r\n",xh, mc, zbmc));
                            }
                            if (String.Compare(dw, zbdw, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|暂列金额明细:单位不正确|{2}|期望值:{3}\r\n",new object[]{ xh, mc, dw, zbdw}));
                            }
                            // Amounts compare as decimals, so 1000 and 1000.00 are equal.
                            if (zdje != zbje)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|暂列金额明细:暂定金额不正确|{2}|期望值:{3}\r\n", new object[] { xh, mc, zdje, zbje }));
                            } 
                        }
                    }
                }
            }
        }
    }
}
