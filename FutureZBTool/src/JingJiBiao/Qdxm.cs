/*
 * Checks the bill-of-quantities items (Qdmx) of one unit project in the bidder's XML and compares
 * them with the tender document. ChkError first sets the unit. It then checks item codes for
 * duplicates and for tender codes the bidder lacks, and checks the unit totals and each top-level
 * title's totals against their items. Finally it selects the bidder's items and calls CompareZb,
 * which recomputes each item's prices and compares its name, unit, quantity, features and work
 * content with the tender item of the same code. Summary errors go straight to sbError; item-level
 * messages collect in compareMsg and are appended to sbError at the end of ChkError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using BelleTix;

namespace JingJiBiao
{
    class Qdxm:ChkBase
    {
        /// <summary>
        /// Bidder items of the current unit. ChkError selects them just before CompareZb, which
        /// iterates this list instead of running its own query; calling CompareZb earlier finds it
        /// null.
        /// </summary>
        XmlNodeList tbQdxmNodList;
        /// <summary>
        /// Collects item-level messages from ChkQdbm and CompareZb; ChkError appends it to sbError
        /// after all checks, so these messages follow the summary errors.
        /// </summary>
        StringBuilder compareMsg;
        /// <summary>
        /// Tender document; may be null, in which case ChkQdbm and CompareZb skip their tender
        /// comparisons and keep only the bidder-side checks.
        /// </summary>
        XmlDocument zbXml;
        string gcbh;
        /// <summary>
        /// Item codes already seen, used to spot repeated codes and to tell which tender codes the
        /// bidder has; ChkError does not clear it between units.
        /// </summary>
        List<string> tbGcbh;
        Dwgcxx dwgc;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="nav"></param>
        /// <param name="zb"></param>
        public Qdxm(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            zbXml = zb;
            tbGcbh = new List<string>();
        }
        /// <summary>
        /// 对清单进行检测
        /// </summary>
        public void ChkError(Dwgcxx degcbh)
        {
            // dwgc and gcbh must be set first, since every check builds its queries and message
            // prefixes from them.
            dwgc = degcbh;
            string gcbh = dwgc.Dwgcbh;
            this.gcbh = gcbh;
            //允许有空的标题
            string xpath1 = "/Gcxx[@Dwgcbh='001']/Qdxm//QdBt[@Mc='']/@Mc";
            // Replace substitutes the unit number for the 001 placeholder in the template.
            xpath1 = xpath1.Replace("001", gcbh);
            string xpath = "/Gcxx[@Dwgcbh='001']/Qdxm//Qdmx/@Qdbm";
            xpath = xpath.Replace("001", gcbh);
            // ChkQdbm runs before CompareZb and also writes its missing-code findings to
            // compareMsg.
            ChkQdbm(ExecXpathQuery(xpath));
            ChkGcxxQdJe_Zgj(gcbh);
            ChkQdBtJe_Zgj(gcbh);
            string xp = "/Gcxx[@Dwgcbh='001']/Qdxm//Qdmx";
            xp = xp.Replace("001", gcbh);
            // Must be selected before CompareZb, which reads this list rather than querying
            // itself.
            tbQdxmNodList = ExecXmlNodeList(xp);
            CompareZb(zbXml);
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 检测招标文件标题的属性，是否按国家规范标题的属性为0，9，10
        /// 招标文件有不符合此规范的，有些不符合规范应为时序节点
        /// </summary>
        public void ChkQdbtAttrib()
        {

        }
        /// <summary>
        /// 1.58 清单形式投标文件标题名称检测
        /// </summary>
        /// <param name="msg">空标题名称</param>
        public void ChkQdbtMc(string msg)
        {
            // msg is the text found by an empty-title query. Any non-empty text is reported as one
            // error carrying it whole, and a null msg throws on Length.
            if (msg.Length != 0)
            {
                this.Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|分部分项清单|标题为空:{1}\r\n",gcbh,  msg));
            }
        }
        /// <summary>
        /// "10.2.26 分部分项工程量清单检查"
        /// "10.2.27 分部分项工程量清单空项检查"
        /// "10.2.28 分部分项工程量清单内容项目数量一致检查（多余项、缺漏项）"
        /// </summary>
        /// <param name="msg">清单编码</param>
        public void ChkQdbm(string msg)
        {
            // The code text is split on CR, LF and semicolons; a CRLF pair produces an empty piece
            // between its two characters.
            string[] arycode = msg.Split(new char[]{'\r', '\n', ';'});
            string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Qdbm", gcbh);
            foreach (string code in arycode)
            {
                // The first occurrence of a code is stored and a later one is a duplicate. For
                // example, 010101001 appearing twice gives one error for its second copy.
                if (!tbGcbh.Contains(code))
                {
                    tbGcbh.Add(code);
                }
                else
                {
                    // Empty pieces from the split are never reported as duplicates.
                    if (code.CompareTo("") != 0)
                    {
                        //投标人分部分项可能有空项,标题下的清单可以为空,要加以判定
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}||清单编码重码:{1}\r\n",gcbh, code));
                        Err = ErrType.HasErr;
                    }
                }
            }
            // With a tender document, each tender code missing from tbGcbh is reported as a
            // missing item, with its name read from the tender.
            if (zbXml != null)
            {
                // This local navigator shadows the inherited nav, so the queries in this block
                // read the tender document.
                XPathNavigator nav = zbXml.CreateNavigator();
                string[] zbAryCode = ExecXpathQuery(nav, xpath).Split(new char[]{'\r', '\n', ';'});
                foreach (string code in zbAryCode)
                {
                    if (!tbGcbh.Contains(code))
                    {
                        Err = ErrType.HasErr;
                        string xpath1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']/@Mc", gcbh, code);
                        string mingcheng = ExecXpathQuery(nav, xpath1);
                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|分部分项缺清单\r\n", code, mingcheng));
                    }
                }
            }
        }


        /// <summary>
        /// 合计：由于合计由明显的定义，所以在函数内部完成比较错误消息，直接返回消息字符串
        /// 投标文件  时序节点工程量清单计价表值="投标文件"各分部分项清单中金额之和 
        /// "10.2.34 总金额检测（综合单价合价之和）"
        /// </summary>
        /// <param name="gcbh"></param>
        public void ChkGcxxQdJe_Zgj(string gcbh)
        {
            //10.2.34 总金额检测（综合总价之和）Start
            string xpath = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='1']/@Je)", gcbh);
            // Compares the sum of Je on fee-summary rows with Fyxlb='1' against the sum of Zhhj
            // over every item of the unit. For example, a row with Je 1000.00 passes when the
            // items total 400.00 and 600.00. The comparison is exact, with no tolerance.
            decimal jegczjhj = ConvertToDecimal(ExecXpathQuery(xpath));//工程造价合计
            string xpath2 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='1']/@Zgj)",gcbh);
            decimal qdsummount = ConvertToDecimal(ExecXpathQuery(xpath2));//暂估价合计
            string xpath3 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Zhhj)",gcbh);
            decimal jeqd = ConvertToDecimal(ExecXpathQuery(xpath3));//"分部分项工程量清单计价合价"
            
            if (jeqd != jegczjhj)
            {
                this.Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}| 分部分项工程量清单计价合价计算错误|{2}|期望:{3}\r\n",dwgc.Dwgcbh,dwgc.Dwgcname, jegczjhj, jeqd));
            }
            // The same check for provisional amounts: Zgj summed over all items must equal the Zgj
            // summed over the Fyxlb='1' rows.
            string xpath4 = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Zgj)", gcbh);
            decimal qkqdzg = ConvertToDecimal(ExecXpathQuery(xpath4));
            
            if (qkqdzg != qdsummount)
            {
                this.Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}| 分部分项清单暂估价合计计算错误|{2}|期望:{3}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, qdsummount, qkqdzg));
            }
//10.2.34 总金额检测（综合单价之和）End
        }
        /// <summary>
        /// 分部分项工程标题之下的工程量清单之合计检测
        /// </summary>
        /// <param name="gcbh"></param>
        public void ChkQdBtJe_Zgj(string gcbh)
        {
            // Only titles directly under Qdxm are checked; nested titles are not checked
            // themselves, but their items count toward their top-level title.
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Qdxm/QdBt", gcbh);
            XPathNodeIterator navs = ExecXPathNodeIterator(xpath);
            while (navs.MoveNext())
            {
                // The cast through IHasXmlNode needs the inherited navigator to be built over an
                // XmlDocument; any other navigator throws here.
                XmlElement node = ((XmlNode)((IHasXmlNode)navs.Current).GetNode()) as XmlElement;
                if (node == null)
                {
                    BelleTix.Log.WriteLog(LogType.Trace, "投标文件清单标题返回的结点无效");
                    continue;
                }
                if (node.HasAttributes)
                {
                    string qdbtXh = node.GetAttribute("Xh");
                    string qdbtMc = node.GetAttribute("Mc");
                    if (!string.IsNullOrEmpty(qdbtMc))
                    {
                        // Line breaks are removed from the title only for use in the messages.
                        qdbtMc=qdbtMc.Replace("\r\n", "");
                        qdbtMc=qdbtMc.Replace("\n", "");
                    }
                    
                    decimal sumjeqd = ConvertToDecimal(node.GetAttribute("Je"));
                    decimal qkzgqd = ConvertToDecimal(node.GetAttribute("Zgj"));//暂估价
                    decimal sumQdJe = 0.0M;//工程量清单总金额
                    decimal sumQkQdzg = 0.0M;//清单中暂估单价总额

                    //取得 标题的子节点清单
                    foreach (XmlNode node2 in node.SelectNodes(".//*"))
                    {
                        if ((XmlNodeType.Element == node2.NodeType) && node2.LocalName.Equals("Qdmx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            sumQdJe += ConvertToDecimal(GetNodeAttriValue(node2, "Zhhj"));
                            sumQkQdzg += ConvertToDecimal(GetNodeAttriValue(node2, "Zgj"));
                        }
                    }
                    // Both title checks compare exactly, so any difference even in the last
                    // decimal is an error.
                    if (sumQdJe != sumjeqd)
                    {
                        this.Err = ErrType.HasErr;
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|分部分项标题工程量清单计价合价计算错误|{2}|期望:{3}\r\n", qdbtXh, qdbtMc, sumjeqd, sumQdJe));
                    }
                    if (sumQkQdzg != qkzgqd)
                    {
                        this.Err = ErrType.HasErr;
                        sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|分部分项标题清单暂估价合计计算错误|{2}|期望:{3}\r\n", qdbtXh, qdbtMc.Replace(",", "、").Replace("，", "、"), qkzgqd, sumQkQdzg));
                    }
                }
            }
        }

        /// <summary>
        /// 比较投标人分部分项的工程量清单与招标文件的清单，比较清单名称、清单编码、工程量
        /// 缺漏项、多余项检测
        /// </summary>
        /// <param name="zbXml"></param>
        /// <returns>错误信息返回</returns>
        public string CompareZb(XmlDocument zbXml)
        {
            // A null tender leaves zbXmlnav null, so each item then gets only the arithmetic
            // checks.
            XPathNavigator zbXmlnav = zbXml == null ? null : zbXml.CreateNavigator();
            foreach (XmlNode node in tbQdxmNodList)
            {
                // The direct cast holds because the //Qdmx query selects only elements.
                XmlElement tbqdxm2 = (XmlElement)node;
                if (tbqdxm2.HasAttributes)
                {
                    string tbXh = tbqdxm2.GetAttribute("Xh");
                    string tbQdbm = tbqdxm2.GetAttribute("Qdbm");
                    string tbQdmc = tbqdxm2.GetAttribute("Mc");
                    string tbXmtz = tbqdxm2.GetAttribute("Xmtz");
                    string tbGcnr = tbqdxm2.GetAttribute("Gcnr");
                    string tbDw = tbqdxm2.GetAttribute("Dw");
                    string tbSl = tbqdxm2.GetAttribute("Sl");
                    string tbZhdj = tbqdxm2.GetAttribute("Zhdj");
                    string tbZhhj = tbqdxm2.GetAttribute("Zhhj");
                    string tbRgf = tbqdxm2.GetAttribute("Rgf");
                    string tbClf = tbqdxm2.GetAttribute("Clf");
                    string tbJxf = tbqdxm2.GetAttribute("Jxf");
                    string tbGlf = tbqdxm2.GetAttribute("Glf");
                    string tbLr = tbqdxm2.GetAttribute("Lr");

                    try
                    {//检测综合合价与综合单价是否一致，综合单价是否与各费用之和一致
                        decimal sl = ConvertToDecimal(tbSl);
                        decimal zhdj = ConvertToDecimal(tbZhdj);
                        // The expected total is quantity times unit price, rounded half away from
                        // zero to two places. For example, Sl 12.5 and Zhdj 40.33 give 504.125,
                        // which becomes 504.13 and must equal Zhhj exactly.
                        decimal expZhhj = System.Math.Round(sl * zhdj,2,MidpointRounding.AwayFromZero);
                        decimal qdZhdj = ConvertToDecimal(tbZhhj);
                        decimal rgf = ConvertToDecimal(tbRgf);
                        decimal clf = ConvertToDecimal(tbClf);
                        decimal jxf = ConvertToDecimal(tbJxf);
                        decimal qdglf = ConvertToDecimal(tbGlf);
                        decimal lr = ConvertToDecimal(tbLr);
                        // The unit price must equal the exact sum of Rgf, Clf, Jxf, Glf and Lr;
                        // for example, 10, 20, 5, 3 and 2 require a Zhdj of 40.
                        decimal zhfy = rgf + clf + jxf + qdglf+lr;
                        if (zhdj != zhfy)
                        {
                            this.Err = ErrType.HasErr;
                            compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh ,dwgc.Dwgcname)+string.Format("{0}|{1}|分部分项:清单综合单价计算错误|{7}|期望值:{8}\r\n", tbQdbm, tbQdmc, rgf, clf, jxf, qdglf,lr, zhdj, zhfy));
                        }
                        if (expZhhj != qdZhdj)
                        {
                            this.Err = ErrType.HasErr;
                            string msg=string.Format(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname)+"{0}|{1}|分部分项:清单综合合价计算错误|{4}|期望值:{5}\r\n", tbQdbm, tbQdmc.Replace(",","、"), tbSl, tbZhdj, qdZhdj, expZhhj);
                            compareMsg.Append(msg);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any exception from the conversions above adds its bare message, without
                        // the unit prefix, and the item still goes on to the tender comparison.
                        compareMsg.Append(exp.Message);
                    }
                    // Without a tender document, the rest of the comparison for this item is
                    // skipped.
                    if (zbXmlnav == null)
                    {
                        continue;
                    }
                    // Finds the tender item with the same code in the same unit; the path expects
                    // Gcxx one level below the tender's document element.
                    string xp1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']",gcbh,tbQdbm);
                    XPathExpression xpe = zbXmlnav.Compile(xp1);
                    XPathResultType zbResultType = xpe.ReturnType;
                    // A location path compiles to a node set, so the NodeSet case is the one taken
                    // for this query.
                    switch (zbResultType)
                    {
                        case XPathResultType.NodeSet:
                            XPathNodeIterator nodelist = zbXmlnav.Select(xpe);
                            // A bidder code absent from the tender is an extra item. Here it is an
                            // error that sets Err, unlike in the day-work check, where an extra
                            // detail is only a warning.
                            if (nodelist.Count == 0)
                            {
                                this.Err = ErrType.HasErr;
                                compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh ,dwgc.Dwgcname)+string.Format("{0}|{1}|分部分项多清单\r\n", tbQdbm, tbQdmc));
                            }
                            else
                            {
                                // Only the first tender item with this code is compared.
                                nodelist.MoveNext();
                                XmlElement zbqdxm2 = (XmlElement)((IHasXmlNode)nodelist.Current).GetNode();
                                if (zbqdxm2.HasAttributes)
                                {
                                    string zbQdbm = zbqdxm2.GetAttribute("Qdbm");
                                    string zbMc = zbqdxm2.GetAttribute("Mc");
                                    string zbXmtz = zbqdxm2.GetAttribute("Xmtz");
                                    string zbGcnr = zbqdxm2.GetAttribute("Gcnr");
                                    string zbDw = zbqdxm2.GetAttribute("Dw");
                                    string zbsl = zbqdxm2.GetAttribute("Sl");
                                    // Replacing CRLF and then LF removes both line-break forms
                                    // before comparison, but a lone CR is kept.
                                    if (!string.IsNullOrEmpty(tbQdmc))
                                    {
                                        tbQdmc=tbQdmc.Replace("\r\n", "");
                                        tbQdmc=tbQdmc.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(zbMc))
                                    {
                                        zbMc=zbMc.Replace("\r\n", "");
                                        zbMc=zbMc.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(tbDw))
                                    {
                                        tbDw=tbDw.Replace("\r\n", "");
                                        tbDw=tbDw.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(zbDw))
                                    {
                                        zbDw=zbDw.Replace("\r\n", "");
                                        zbDw=zbDw.Replace("\n", "");
                                    }
                                    
                                    
                                    // Name and unit compare ignoring case; features and work
                                    // content below compare case-sensitively.
                                    if (string.Compare(tbQdmc, zbMc,true) != 0)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh ,dwgc.Dwgcname)+string.Format("{0}|{1}|分部分项:清单名称不正确|{2}|期望值:{3}\r\n", tbQdbm, tbQdmc, tbQdmc, zbMc));
                                    }
                                    if (string.Compare(tbDw, zbDw,true) != 0)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|分部分项:清单单位不正确|{2}|期望值:{3}\r\n", tbQdbm, tbQdmc, tbDw, zbDw));
                                    }

                                    try
                                    {
                                        // Quantity compares as decimals, so 10 and 10.00 match. A
                                        // conversion failure is logged and noted in compareMsg
                                        // without stopping the remaining checks for this item.
                                        if (ConvertToDecimal(tbSl) != ConvertToDecimal(zbsl))
                                        {
                                            this.Err = ErrType.HasErr;
                                            compareMsg.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|分部分项:清单工程量不正确|{2}|期望值:{3}\r\n", tbQdbm, tbQdmc, tbSl, zbsl));
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        compareMsg.Append(string.Format("错误|{0}", exp.Message));
                                       BelleTix.Log.WriteLog(LogType.Error, exp.ToString());
                                    }

                                    if (!string.IsNullOrEmpty(tbXmtz))
                                    {
                                        tbXmtz=tbXmtz.Replace("\r\n", "");
                                        tbXmtz=tbXmtz.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(zbXmtz))
                                    {
                                        zbXmtz=zbXmtz.Replace("\r\n", "");
                                        zbXmtz=zbXmtz.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(tbGcnr))
                                    {
                                        tbGcnr=tbGcnr.Replace("\r\n", "");
                                        tbGcnr=tbGcnr.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(zbGcnr))
                                    {
                                        zbGcnr=zbGcnr.Replace("\r\n", "");
                                        zbGcnr=zbGcnr.Replace("\n", "");
                                    }
                                    
                                    
                                    // Case-sensitive, so any difference in the text other than the
                                    // removed line breaks is reported.
                                    if (string.Compare(tbXmtz, zbXmtz,false) != 0)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh ,dwgc.Dwgcname)+string.Format("{0}|{1}|分部分项:清单的项目特征不正确|{2}|期望值:{3}\r\n", tbQdbm, tbQdmc, tbXmtz, zbXmtz));
                                    }
                                    if (string.Compare(tbGcnr, zbGcnr,false) != 0)
                                    {
                                        this.Err = ErrType.HasErr;
                                        compareMsg.Append(string.Format("{0}-{1}|",dwgc.Dwgcbh ,dwgc.Dwgcname)+string.Format("{0}|{1}|分部分项:清单的工作内容不正确|{2}|期望值:{3}\r\n", tbQdbm, tbQdmc, tbGcnr, zbGcnr));
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // Always returns an empty string; the results exist only in compareMsg and Err.
            return "";
        }
    }
}
