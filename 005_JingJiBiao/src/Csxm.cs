namespace JingJiBiao
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using System.Xml.XPath;

    internal class Csxm : ChkBase
    {
        /// <summary>
        /// Collects CompareZb findings separately; ChkError appends the whole buffer to sbError as
        /// its last step, so these messages always follow the list and total messages.
        /// </summary>
        private StringBuilder compareMsg;
        /// <summary>
        /// Dwgcbh of the unit being checked, set at the start of ChkError and used by CompareZb to
        /// build its paths.
        /// </summary>
        private string gcbh;
        private Dwgcxx dwgc;
        /// <summary>
        /// Running totals filled by ChkCsxm1bt and ChkCsxm2bt and compared in ChkError. They are
        /// zeroed only by these initializers, so a second ChkError call on the same instance adds
        /// to the first call's totals.
        /// </summary>
        private decimal out_Csxm1MxJeSum = 0.0M;
        private decimal out_Csxm2MxJeSum = 0.0M;
        private XmlDocument zb;

        public Csxm(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.compareMsg = new StringBuilder();
            this.zb = zb;
        }

        /// <summary>
        /// Order matters: the two list checks must run before the total comparison because they
        /// build out_Csxm1MxJeSum and out_Csxm2MxJeSum, and compareMsg is appended only after
        /// CompareZb has filled it.
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            string dwgcbh = degcbh.Dwgcbh;
            this.gcbh = dwgcbh;
            this.dwgc = degcbh;
            try
            {
                // Sums Je of Xmlb 1 and 0 items two levels under Csxm, plus every Zhhj at that
                // depth. Only whether the result converts matters here; a failed conversion is
                // reported as a non-numeric measure total.
                string xpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*[@Xmlb='1']/@Je)+sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*[@Xmlb='0']/@Je)+sum(/Gcxx[@Dwgcbh='{0}']/Csxm/*/*/@Zhhj)", dwgcbh);
                string str2 = this.ExecXpathQuery(xpath);
                decimal num = this.ConvertToDecimal(str2);
            }
            catch (Exception exception)
            {
                base.Err = ChkBase.ErrType.HasErr;
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("措施项目异常|措施项目的合计非数字类型|{0}", exception.Message));
            }
            decimal num2 = 0.0M;
            // Cost-file rows with Fyxlb=2 give the measure fee that both lists together must
            // match.
            string str3 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb=2]/@Je)", dwgcbh);
            string s = this.ExecXpathQuery(str3);
            try
            {
                // If this conversion throws, num2 stays 0 and the later comparison is made against
                // zero.
                num2 = this.ConvertToDecimal(s);
            }
            catch (Exception exception2)
            {
                base.Err = ChkBase.ErrType.HasErr;
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("措施项目异常|费用文件措施项目金额非数字类型|{0}\r\n", exception2.Message));
            }
            // Direct children of Csxm1 and Csxm2, which are titles or details, are handed to the
            // list checks.
            string str5 = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/*", dwgcbh);
            string str6 = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/*", dwgcbh);
            this.ChkCsxm1bt(this.ExecXmlNodeList(str5));
            this.ChkCsxm2bt(this.ExecXmlNodeList(str6));
            // Exact decimal equality with no tolerance. For example, Csxm1 totals of 1200.00 and
            // Csxm2 totals of 800.00 must match a cost-file sum of exactly 2000.00, and 1999.99 is
            // reported with 2000.00 as the expected value.
            if (this.out_Csxm1MxJeSum + this.out_Csxm2MxJeSum != num2)
            {
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目1/2合计≠单位工程费汇总表中的措施费|{2}|期望值:{3}\r\n", new object[] { this.gcbh, this.dwgc.Dwgcname, num2, this.out_Csxm1MxJeSum + this.out_Csxm2MxJeSum }));
                base.Err = ChkBase.ErrType.HasErr;
            }
            this.CompareZb(this.zb);
            this.sbError.Append(this.compareMsg.ToString());
        }

        /// <summary>
        /// Reads Fl, Je and Js from a Csxm1Mx element and computes Fl times Js divided by 100,
        /// rounded to two places.
        /// </summary>
        private void ChkCsxm1MxFlJe(XmlElement xe)
        {
            if (xe.Name.Equals("Csxm1Mx") && xe.HasAttributes)
            {
                string attribute = xe.GetAttribute("Xh");
                string str2 = xe.GetAttribute("Mc");
                string s = xe.GetAttribute("Fl");
                string str4 = xe.GetAttribute("Je");
                string str5 = xe.GetAttribute("Js");
                decimal num = 0.0M;
                decimal num2 = 0.0M;
                decimal num3 = 0.0M;
                try
                {
                    // TryParse writes zero on failure, so a missing or non-numeric attribute
                    // counts as 0 instead of throwing.
                    decimal.TryParse(s, out num);
                    decimal.TryParse(str4, out num2);
                    decimal.TryParse(str5, out num3);
                    // For example, Fl 3 and Js 12345.67 give 370.3701, which rounds to 370.37.
                    decimal num4 = Math.Round((num * num3) * 0.01M, 2, MidpointRounding.AwayFromZero);
                }
                catch (Exception exception)
                {
                    Log.WriteLog(LogType.Error, exception.ToString());
                }
            }
        }

        /// <summary>
        /// Validates Csxm1 titles and their details, adds title amounts and top-level detail
        /// amounts to out_Csxm1MxJeSum, and then checks the Xmlb=1 item against its sub-items.
        /// </summary>
        private void ChkCsxm1bt(XmlNodeList csxm1bt)
        {
            string path = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/*", this.dwgc.Dwgcbh);
            this.zb.CreateNavigator();
            XmlNodeList list = base.ExecXmlNodeList(this.zb, path);
            // Reported when zb has Csxm1 entries for this unit but the nav source has none.
            if ((list.Count > 0) && (csxm1bt.Count == 0))
            {
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("|措施项目清单一|措施项目1清单缺少明细\r\n", new object[0]));
                base.Err = ChkBase.ErrType.HasErr;
            }
            // When at least one Csxm1Bt title exists, every detail placed directly beside the
            // titles is reported as not belonging to a title.
            string xpath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1/Csxm1Bt)", this.dwgc.Dwgcbh);
            int num = this.ConvertToInt(this.ExecXpathQuery(xpath));
            IEnumerator enumerator = csxm1bt.GetEnumerator();
            try
            {
                XmlElement element;
                while (enumerator.MoveNext())
                {
                    XmlNode node = (XmlNode) enumerator.Current;
                    XmlElement element2 = (XmlElement) node;
                    string s = string.Empty;
                    string str3 = string.Empty;
                    string str4 = string.Empty;
                    decimal num2 = 0.0M;
                    decimal num3 = 0.0M;
                    if (element2.HasAttributes)
                    {
                        s = element2.GetAttribute("Xh");
                        str3 = element2.GetAttribute("Mc");
                        // Names are matched case-insensitively. A title adds its whole Je to the
                        // running total, with an empty Je treated as 0.
                        if (string.Compare(element2.Name, "Csxm1Bt", true) == 0)
                        {
                            s = element2.GetAttribute("Xh");
                            str3 = element2.GetAttribute("Mc");
                            str4 = element2.GetAttribute("Je");
                            num2 = this.ConvertToDecimal((str4 == string.Empty) ? "0" : str4);
                            this.out_Csxm1MxJeSum += num2;
                        }
                        else if (string.Compare(element2.Name, "Csxm1Mx", true) == 0)
                        {
                            // Only top-level details with Xmlb exactly "1" or "0" add to the
                            // total; a non-numeric Je counts as 0.
                            if (element2.GetAttribute("Xmlb").Equals("1") || element2.GetAttribute("Xmlb").Equals("0"))
                            {
                                if (!decimal.TryParse(element2.GetAttribute("Je"), out num2))
                                {
                                    num2 = 0.0M;
                                }
                                this.out_Csxm1MxJeSum += num2;
                            }
                            if (num > 0)
                            {
                                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目1清单明细:未指定标题节点\r\n", s, str3));
                                base.Err = ChkBase.ErrType.HasErr;
                            }
                        }
                    }
                    // A title's Je must equal the sum of its children's Je, counting only children
                    // with Xmlb "1" or "0". For example, a title of 500 with children of 300 and
                    // 200 passes, while children of 300 and 150 give an error with 450 as the
                    // expected value.
                    if (string.Compare(element2.Name, "Csxm1Bt", true) == 0)
                    {
                        if (node.HasChildNodes)
                        {
                            decimal num5 = 0.0M;
                            foreach (XmlNode node2 in node.ChildNodes)
                            {
                                element = (XmlElement) node2;
                                // Children with other Xmlb values, such as "1.1", are left out of
                                // the title sum.
                                if (element.HasAttributes && ((element.GetAttribute("Xmlb") == "1") || (element.GetAttribute("Xmlb") == "0")))
                                {
                                    string str5 = element.GetAttribute("Je");
                                    try
                                    {
                                        decimal num6 = this.ConvertToDecimal((str5 == string.Empty) ? "0" : str5);
                                        num5 += num6;
                                    }
                                    catch (Exception exception)
                                    {
                                        Log.WriteLog(LogType.Error, exception.ToString());
                                    }
                                }
                            }
                            if (num2 != num5)
                            {
                                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("|{0}|措施项目1清单标题合计金额计算错误|期望值:{1}\r\n", str3, num5));
                                base.Err = ChkBase.ErrType.HasErr;
                            }
                        }
                        else if (num2 != 0.0M)
                        {
                            this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目1清单标题:{1},缺少措施项目清单明细\r\n", s, str3));
                            base.Err = ChkBase.ErrType.HasErr;
                        }
                    }
                }
            }
            finally
            {
                // Disposes the enumerator the same way a foreach loop would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // The Xmlb=1 item's Je must equal the summed Je of items whose numeric Xmlb is greater
            // than 1 and less than 2, such as 1.1 and 1.2, at any depth under Csxm1. For example,
            // 100 against 60 plus 40 passes.
            string str6 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb=1]/@Je)", this.dwgc.Dwgcbh);
            decimal num7 = 0.0M;
            // A query result that does not parse as a decimal counts as zero.
            if (!decimal.TryParse(this.ExecXpathQuery(str6), out num7))
            {
                num7 = 0.0M;
            }
            string str7 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb<2.0] [@Xmlb>1]/@Je)", this.dwgc.Dwgcbh);
            decimal num8 = 0.0M;
            if (!decimal.TryParse(this.ExecXpathQuery(str7), out num8))
            {
                num8 = 0.0M;
            }
            if (num7 != num8)
            {
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("1|现场安全文明施工措施费|措施项目1:现场安全文明施工措施费≠分项之和|{0}|{1}\r\n", num8, num7));
                base.Err = ChkBase.ErrType.HasErr;
            }
        }

        /// <summary>
        /// Like the Csxm1 check, but it sums Zhhj for details and also checks Zgj on titles. Each
        /// node is handled inside its own try block, so a failure on one node is logged and the
        /// loop moves on.
        /// </summary>
        private void ChkCsxm2bt(XmlNodeList csxm2bt)
        {
            string path = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/*", this.dwgc.Dwgcbh);
            this.zb.CreateNavigator();
            XmlNodeList list = base.ExecXmlNodeList(this.zb, path);
            if ((list.Count > 0) && (csxm2bt.Count == 0))
            {
                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("|措施项目清单二|措施项目2清单缺少明细\r\n", new object[0]));
                base.Err = ChkBase.ErrType.HasErr;
            }
            string xpath = string.Format("count(/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2/Csxm2Bt)", this.dwgc.Dwgcbh);
            int num = this.ConvertToInt(this.ExecXpathQuery(xpath));
            IEnumerator enumerator = csxm2bt.GetEnumerator();
            try
            {
                XmlElement element;
                while (enumerator.MoveNext())
                {
                    XmlNode node = (XmlNode) enumerator.Current;
                    try
                    {
                        XmlElement element2 = (XmlElement) node;
                        string s = string.Empty;
                        string str3 = string.Empty;
                        string str4 = string.Empty;
                        string str5 = string.Empty;
                        decimal num2 = 0.0M;
                        decimal num3 = 0.0M;
                        decimal num4 = 0.0M;
                        decimal num5 = 0.0M;
                        if (element2.HasAttributes)
                        {
                            s = element2.GetAttribute("Xh");
                            str3 = element2.GetAttribute("Mc");
                            if (string.Compare(element2.Name, "Csxm2Bt", true) == 0)
                            {
                                s = element2.GetAttribute("Xh");
                                str3 = element2.GetAttribute("Mc");
                                str4 = element2.GetAttribute("Je");
                                // Zgj is the title's second total and is checked against the
                                // children's Zgj sum below.
                                str5 = element2.GetAttribute("Zgj");
                                num2 = this.ConvertToDecimal((str4 == string.Empty) ? "0" : str4);
                                num3 = this.ConvertToDecimal((str5 == string.Empty) ? "0" : str5);
                                this.out_Csxm2MxJeSum += num2;
                            }
                            else if (string.Compare(element2.Name, "Csxm2Mx", true) == 0)
                            {
                                decimal num6 = 0.0M;
                                // If Zhhj does not parse, TryParse leaves num6 at 0, so the detail
                                // adds nothing to the total.
                                if (!decimal.TryParse(element2.GetAttribute("Zhhj"), out num6))
                                {
                                    num2 = 0.0M;
                                }
                                this.out_Csxm2MxJeSum += num6;
                                if (num > 0)
                                {
                                    this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目2清单明细:未指定标题节点\r\n", s, str3));
                                    base.Err = ChkBase.ErrType.HasErr;
                                }
                            }
                        }
                        // For a title with children, sums every attributed child's Zhhj into num4
                        // and Zgj into num5, with empty values treated as 0.
                        if ((string.Compare(element2.Name, "Csxm2Bt", true) == 0) && node.HasChildNodes)
                        {
                            foreach (XmlNode node2 in node.ChildNodes)
                            {
                                element = (XmlElement) node2;
                                if (element.HasAttributes)
                                {
                                    string str6 = element.GetAttribute("Zhhj");
                                    try
                                    {
                                        decimal num7 = this.ConvertToDecimal((str6 == string.Empty) ? "0" : str6);
                                        num4 += num7;
                                    }
                                    catch (Exception exception)
                                    {
                                        Log.WriteLog(LogType.Error, exception.ToString());
                                    }
                                    string str7 = element.GetAttribute("Zgj");
                                    try
                                    {
                                        decimal num8 = this.ConvertToDecimal((str7 == string.Empty) ? "0" : str7);
                                        num5 += num8;
                                    }
                                    catch (Exception exception2)
                                    {
                                        Log.WriteLog(LogType.Error, exception2.ToString());
                                    }
                                }
                                else if (num2 != 0.0M)
                                {
                                    this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目2清单标题:{1},缺少措施项目清单明细\r\n", s, str3));
                                    base.Err = ChkBase.ErrType.HasErr;
                                }
                            }
                            // The title's Je must equal the children's Zhhj sum. For example, a
                            // title of 900 with children Zhhj 400 and 500 passes.
                            if (num2 != num4)
                            {
                                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("|{0}|措施项目2清单标题合计计算错误|期望值:{1}\r\n", str3, num2));
                                base.Err = ChkBase.ErrType.HasErr;
                            }
                            if (num3 != num5)
                            {
                                this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("|{0}|措施项目2清单暂估价合计计算错误|期望值:{1}\r\n", str3, num5));
                                base.Err = ChkBase.ErrType.HasErr;
                            }
                        }
                        else if ((string.Compare(element2.Name, "Csxm2Bt", true) == 0) && (num2 != 0.0M))
                        {
                            this.sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目2清单标题:{1},缺少措施项目清单明细\r\n", s, str3));
                            base.Err = ChkBase.ErrType.HasErr;
                        }
                    }
                    catch (Exception exception3)
                    {
                        Log.WriteLog(LogType.Error, exception3.ToString());
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// Recomputes each Csxm1Mx and Csxm2Mx amount in the nav source, compares Csxm1 rates with
        /// zb, and then reports names present in zb but absent from the nav source.
        /// </summary>
        private void CompareZb(XmlDocument zbXml)
        {
            XPathNavigator navigator = zbXml.CreateNavigator();
            // Names seen in the nav Csxm1 and Csxm2 details; the name check at the end depends on
            // them.
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            string path = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx", this.gcbh);
            string str2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx", this.gcbh);
            {
                foreach (XmlNode node in this.ExecXmlNodeList(path))
                {
                    XmlElement element = (XmlElement) node;
                    if (element.HasAttributes)
                    {
                        string attribute = element.GetAttribute("Xh");
                        string str4 = element.GetAttribute("Mc");
                        string str5 = element.GetAttribute("Fl");
                        string str6 = element.GetAttribute("Je");
                        string str7 = element.GetAttribute("Js");
                        string str8 = element.GetAttribute("Xmlb");
                        if (!list.Contains(str4))
                        {
                            list.Add(str4);
                        }
                        try
                        {
                            decimal num = this.ConvertToDecimal((str5 == string.Empty) ? "0" : str5);
                            decimal num2 = this.ConvertToDecimal((str7 == string.Empty) ? "0" : str7);
                            decimal num3 = this.ConvertToDecimal((str6 == string.Empty) ? "0" : str6);
                            decimal num4 = Math.Round((num * num2) * 0.01M, 2, MidpointRounding.AwayFromZero);
                            // Sub-items are found by Xmlb prefix. For Xmlb "1" the prefix "1."
                            // matches "1.1" and "1.2", while "1.1" matches only deeper values such
                            // as "1.1.1".
                            string str9 = str8 + ".";
                            string str10 = "";
                            decimal num5 = 0.0M;
                            bool flag = false;
                            // Rescans the whole detail list for every item, so the work grows with
                            // the square of the item count.
                            foreach (XmlNode node2 in this.ExecXmlNodeList(path))
                            {
                                str10 = this.GetNodeAttriValue(node2, "Xmlb");
                                if (!string.IsNullOrEmpty(str10) && str10.StartsWith(str9, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    flag = true;
                                    num5 += this.ConvertToDecimal(this.GetNodeAttriValue(node2, "Je"));
                                }
                            }
                            // An item with sub-items must equal their Je sum; an item without them
                            // must equal Fl times Js divided by 100. For example, Fl 2 and Js 5000
                            // require Je 100.00.
                            if (flag)
                            {
                                if (num5 != num3)
                                {
                                    base.Err = ChkBase.ErrType.HasErr;
                                    this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目一:金额≠子项金额之和|{4}|期望值:{5}\r\n", new object[] { attribute, str4, str5, str7, num3, num5 }));
                                }
                            }
                            else if (num4 != num3)
                            {
                                base.Err = ChkBase.ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目一:基数*费率≠金额|{4}|期望值:{5}\r\n", new object[] { attribute, str4, str5, str7, num3, num4 }));
                            }
                        }
                        catch (Exception exception)
                        {
                            base.Err = ChkBase.ErrType.HasErr;
                            this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|系统异常|{2}\r\n", attribute, str4, exception.Message));
                        }
                        // For Xmlb values other than "0" and "1", the Fl rate must equal the rate
                        // of the zb item with the same Xmlb.
                        if ((string.Compare("0", str8) != 0) && (zbXml != null))
                        {
                            string str13 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Xmlb='{1}']", this.gcbh, str8);
                            XPathExpression expression = navigator.Compile(str13);
                            if (expression.ReturnType == XPathResultType.NodeSet)
                            {
                                XPathNodeIterator iterator = navigator.Select(expression);
                                if (iterator.Count != 0)
                                {
                                    // Only the first zb item with that Xmlb is compared.
                                    iterator.MoveNext();
                                    XmlNode node3 = ((IHasXmlNode) iterator.Current).GetNode();
                                    XmlElement element2 = (XmlElement) node3;
                                    if (element2.HasAttributes && !str8.Equals("1"))
                                    {
                                        string s = element2.GetAttribute("Fl");
                                        try
                                        {
                                            if (this.ConvertToDecimal(str5) != this.ConvertToDecimal(s))
                                            {
                                                base.Err = ChkBase.ErrType.HasErr;
                                                StringBuilder builder1 = this.compareMsg;
                                                builder1.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目1清单:{1}的基本费费率错误|{2}|期望值:{3}\r\n", new object[] { attribute, str4, str5, s }));
                                            }
                                        }
                                        catch (Exception exception2)
                                        {
                                            base.Err = ChkBase.ErrType.HasErr;
                                            this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("系统异常|{0}\r\n", exception2.Message, exception2.StackTrace));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                foreach (XmlNode node4 in this.ExecXmlNodeList(str2))
                {
                    XmlElement element3 = (XmlElement) node4;
                    if (element3.HasAttributes)
                    {
                        string str15 = element3.GetAttribute("Xh");
                        string str16 = element3.GetAttribute("Mc");
                        string text1 = element3.GetAttribute("Sl");
                        string str18 = element3.GetAttribute("Zhdj");
                        string str19 = element3.GetAttribute("Zhhj");
                        if (!list2.Contains(str16))
                        {
                            list2.Add(str16);
                        }
                        string str20 = element3.GetAttribute("Rgf");
                        string str21 = element3.GetAttribute("Clf");
                        string str22 = element3.GetAttribute("Jxf");
                        string str23 = element3.GetAttribute("Glf");
                        string str24 = element3.GetAttribute("Lr");
                        try
                        {
                            decimal num7 = this.ConvertToDecimal((text1 == string.Empty) ? "0" : text1);
                            decimal num8 = this.ConvertToDecimal((str18 == string.Empty) ? "0" : str18);
                            // Sl times Zhdj is rounded to two places away from zero. For example,
                            // 2.5 times 13.33 gives 33.325, which becomes 33.33, and Zhhj must
                            // equal that value exactly.
                            decimal num9 = Math.Round(num7 * num8, 2, MidpointRounding.AwayFromZero);
                            decimal num10 = this.ConvertToDecimal((str19 == string.Empty) ? "0" : str19);
                            decimal num11 = this.ConvertToDecimal((str20 == string.Empty) ? "0" : str20);
                            decimal num12 = this.ConvertToDecimal((str21 == string.Empty) ? "0" : str21);
                            decimal num13 = this.ConvertToDecimal((str22 == string.Empty) ? "0" : str22);
                            decimal num14 = this.ConvertToDecimal((str23 == string.Empty) ? "0" : str23);
                            decimal num15 = this.ConvertToDecimal((str24 == string.Empty) ? "0" : str24);
                            // The five cost parts must add up exactly to Zhdj with no rounding.
                            // For example, 5 + 6 + 1 + 0.83 + 0.5 matches a Zhdj of 13.33.
                            decimal d = ((((num11 + num12) + num13) + num14) + num15);
                            if (num8 != d)
                            {
                                base.Err = ChkBase.ErrType.HasErr;
                                StringBuilder builder3 = this.compareMsg;
                                builder3.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目2清单计算错误:人+材+机+管+利≠单价|{7}|期望值:{8}\r\n", new object[] { str15, str16, num11, num12, num13, num14, num15, d, num8 }));
                            }
                            if (num9 != num10)
                            {
                                base.Err = ChkBase.ErrType.HasErr;
                                this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目二合价计算错误|{4}|期望值:{5}\r\n", new object[] { str15, str16, text1, str18, num9, str19 }));
                            }
                        }
                        catch (Exception exception3)
                        {
                            base.Err = ChkBase.ErrType.HasErr;
                            this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|系统异常|{2}\r\n", str15, str16, exception3.Message));
                        }
                    }
                }
                // The name check runs from zb towards the nav source: names in zb must also appear
                // in the nav lists, while extra names in the nav source are not reported here.
                string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx/@Mc", this.dwgc.Dwgcbh);
                string str27 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx/@Mc", this.dwgc.Dwgcbh);
                string str28 = this.ExecXpathQuery(navigator, xpath);
                if (str28 != string.Empty)
                {
                    // The query result is split on CR, LF and semicolons, and each non-empty piece
                    // is taken as one name.
                    foreach (string str29 in str28.Split(new char[] { '\r', '\n', ';' }))
                    {
                        if ((str29 != string.Empty) && !list.Contains(str29))
                        {
                            base.Err = ChkBase.ErrType.HasErr;
                            // The Xh for the message is looked up in zb by the missing name.
                            string str30 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm1//Csxm1Mx[@Mc='{1}']/@Xh", this.dwgc.Dwgcbh, str29);
                            this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目1明细:缺少明细\r\n", this.ExecXpathQuery(navigator, str30), str29));
                        }
                    }
                }
                // The same name check applied to the Csxm2 details.
                string str31 = this.ExecXpathQuery(navigator, str27);
                if (str31 != string.Empty)
                {
                    foreach (string str32 in str31.Split(new char[] { '\r', '\n', ';' }))
                    {
                        if ((str32 != string.Empty) && !list2.Contains(str32))
                        {
                            base.Err = ChkBase.ErrType.HasErr;
                            string str33 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Csxm/Csxm2//Csxm2Mx[@Mc='{1}']/@Xh", this.dwgc.Dwgcbh, str32);
                            this.compareMsg.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|措施项目2明细:缺少明细\r\n", this.ExecXpathQuery(navigator, str33), str32));
                        }
                    }
                }
            }
        }
    }
}
