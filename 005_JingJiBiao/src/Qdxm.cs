/*
 * Checks the bill items (Qdmx) and item headings (QdBt) of one unit, picked by its Dwgcbh, in the
 * document under nav, and records findings in sbError and Err. ChkError is the entry point. It
 * stores the unit in dwgc and gcbh, which later queries and every message read. It then runs the
 * duplicate and missing code check, the fee-window total check, the per-heading total check and
 * finally CompareZb over the collected Qdmx list. Per-item lines go first into compareMsg, which
 * ChkError copies into sbError last, so they follow the total errors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    class Qdxm : ChkBase
    {
        /// <summary>
        /// Filled by ChkError with every Qdmx element of the unit at any depth; CompareZb iterates
        /// it, so it must be set before CompareZb runs.
        /// </summary>
        XmlNodeList tbQdxmNodList;
        /// <summary>
        /// Gathers ChkQdbm's missing-item lines and CompareZb's per-item lines; ChkError appends it
        /// to sbError only once, after CompareZb.
        /// </summary>
        StringBuilder compareMsg;
        /// <summary>
        /// May be null; each comparison against it is then skipped.
        /// </summary>
        XmlDocument zbXml;
        String gcbh;
        /// <summary>
        /// Codes already seen in nav's document; ChkError does not reset it, so codes stay in it
        /// across calls on the same instance.
        /// </summary>
        List<string> tbGcbh;
        /// <summary>
        /// Set by ChkError; its number and name prefix every message, so the check methods need it
        /// set before they run.
        /// </summary>
        Dwgcxx dwgc;
        /// <summary>
        /// 分部分项工程量清单类
        /// </summary>
        /// <param name="nav"></param>
        public Qdxm(XPathNavigator nav,XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            zbXml=zb;
            tbGcbh = new List<string>(); //投标书的清单列表，避免投标书里附带清单重排
        }

        /// <summary>
        /// 进行投标文件分部分项工程量清单计价协议项目的审核
        /// </summary>
        /// <param name="degcbh"></param>
        public void ChkError(Dwgcxx degcbh)
        {
            // dwgc and gcbh must be stored before any check below, since the messages and the
            // queries in ChkQdbm and CompareZb read them.
            dwgc = degcbh;
            string dwgcbh = dwgc.Dwgcbh;
            gcbh = dwgcbh;
            string xpath = @"/Gcxx[@Dwgcbh='001']/Qdxm//QdBt[@Mc='']/@Mc";
            xpath = xpath.Replace("001", dwgcbh);
            // Returns every Qdbm of every Qdmx at any depth under the unit's Qdxm; the '001'
            // placeholder is swapped for the unit number on the next line.
            string xpath1 = @"/Gcxx[@Dwgcbh='001']/Qdxm//Qdmx/@Qdbm";
            xpath1 = xpath1.Replace("001", dwgcbh);

            ChkQdbm( ExecXpathQuery(xpath1));  //检查清单编码是否存在

            // Both total checks write straight to sbError, so their lines come before the
            // compareMsg lines appended at the end.
            ChkGcxxQdJe_Zgj(dwgcbh);
            ChkQdBtJe_Zgj( dwgcbh );
            string xpath2 = @"/Gcxx[@Dwgcbh='001']/Qdxm//Qdmx";
            xpath2 = xpath2.Replace("001", dwgcbh);

            tbQdxmNodList = ExecXmlNodeList(xpath2); //投标书的清单列表

            // With no tender document, CompareZb runs only the price checks on tbQdxmNodList.
            // ChkQdbm tolerates null.
            CompareZb(zbXml); //比较投标书的分部分项工程量清单计价表和招标书的相关数据是否相同，不相同就出错
            // Copied only here, so no line from ChkQdbm's tender check or from CompareZb reaches
            // sbError before this point.
            sbError.Append(compareMsg.ToString());
        }


        public void ChkQdbtAttrib()
        {
        }

        /// <summary>
        /// 检查清单标题中，名称不应为空的
        /// </summary>
        /// <param name="msg"></param>
        public void ChkQdbtMc(string msg)
        {
            // Any non-empty msg counts as a finding; its text is not parsed.
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname) + String.Format("{0}|分部分项清单|标题为空:{0}\r\n", gcbh, msg));
            }
        }

        /// <summary>
        /// 检查投标文件一个单位工程中分部分项工程量清单计价表的所有清单编码是否存在，不存在就追加到错误信息中
        /// </summary>
        /// <param name="msg"></param>
        public void ChkQdbm(string msg)
        {
            // Splitting on CR, LF and ';' gives empty tokens where two separators meet; the first
            // empty token is stored and later ones fail the empty test below, so they never count
            // as duplicates. Example: "A;B;A" stores A and B and reports A once.
            String[] bmall = msg.Split('\r', '\n',';');
            // Run on zbXml, where Gcxx is sought one level below the root element, unlike the nav
            // queries that start at /Gcxx.
            string xpath1 = String.Format(@"/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Qdbm", gcbh);
            foreach (string bm in bmall)
            {
                if (!tbGcbh.Contains(bm))
                {
                    tbGcbh.Add(bm);
                }
                else
                {
                    if (bm.CompareTo("") != 0)
                    {
                        sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}||清单编码重码:{1}\r\n", gcbh, bm));
                        Err = ErrType.HasErr;
                    }
                }
            }



            // Every code of the same unit in zbXml that is not in tbGcbh is reported as a missing
            // item, with its name read from zbXml.
            if (zbXml != null)
            {
                XPathNavigator zbNav = zbXml.CreateNavigator();
                string zb = ExecXpathQuery(zbNav, xpath1);
                String[] tbbm = zb.Split('\r', '\n', ';');
                foreach (string bm in tbbm)
                {
                    if (!tbGcbh.Contains(bm))
                    {
                        Err = ErrType.HasErr;
                        string xpath2 = String.Format(@"/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']/@Mc", gcbh, bm);
                        string mc =  ExecXpathQuery(zbNav, xpath2);

                        compareMsg.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+ String.Format("{0}|{1}|分部分项缺清单\r\n", bm, mc));
                    }
                }
            }
        }
        /// <summary>
        /// Compares the unit's item totals with the fee-window rows whose Fyxlb is '1': the sum of
        /// Qdmx Zhhj against the sum of their Je, and the sum of Qdmx Zgj against the sum of their
        /// Zgj. The parameter shadows the gcbh field and drives the queries, while messages read
        /// dwgc. Equality is exact. Example: Zhhj 100.50 and 200 give 300.50, and a Je total of 300
        /// yields an error showing 300 with 300.50 expected.
        /// </summary>
        public void ChkGcxxQdJe_Zgj(string gcbh) //检查dwgc下的，清单与费用窗口上的，计算是否正确
        {
            string fywjqdjehj = String.Format(@"sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='1']/@Je)", gcbh);
            Decimal fywjqdjehjNum = ConvertToDecimal(ExecXpathQuery(fywjqdjehj));
            string fywjqdzgj = String.Format(@"sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='1']/@Zgj)", gcbh);
            Decimal fywjqdzgjNum = ConvertToDecimal(ExecXpathQuery(fywjqdzgj));
            string qdzbsl = String.Format(@"sum(/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Zhhj)", gcbh);
            Decimal qdzbslNum = ConvertToDecimal(ExecXpathQuery(qdzbsl));
            if (qdzbslNum != fywjqdjehjNum)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}| 分部分项工程量清单计价合价计算错误|{2}|期望:{3}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, fywjqdjehjNum, qdzbslNum)); 
            }

            string qdzgj = String.Format(@"sum(/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Zgj)", gcbh);
            Decimal qdzgjNum = ConvertToDecimal(ExecXpathQuery(qdzgj));
            if (qdzgjNum != fywjqdzgjNum)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}| 分部分项清单暂估价合计计算错误|{2}|期望:{3}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, fywjqdzgjNum, qdzgjNum));
            }
        }
        /// <summary>
        /// For each top-level heading, the Je and Zgj it states must equal the sum over all the
        /// Qdmx items under it, nested ones included.
        /// </summary>
        public void ChkQdBtJe_Zgj(string gcbh) //检查清单下的，清单与单个清单上的，计算是否正确
        {
            // Only QdBt elements directly under Qdxm are checked; deeper headings count only
            // through their Qdmx descendants.
            string xpath = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm/QdBt", gcbh);
            XPathNodeIterator ndlst = ExecXPathNodeIterator(xpath);
            while (ndlst.MoveNext())
            {
                // The cast requires a navigator backed by XmlNode objects, as
                // XmlDocument.CreateNavigator gives; any other navigator makes it throw
                // InvalidCastException.
                XmlNode nd = ((IHasXmlNode)ndlst.Current).GetNode();
                XmlElement el = nd as XmlElement;
                if (el == null)
                {
                    Log.WriteLog(LogType.ERROR, "投标文件清单标题返回的结点无效");
                    continue;
                }

                // A heading with no attributes is skipped without any message.
                if (el.HasAttributes == false)
                    continue;
                {
                    String Xh, mc;
                    Xh = el.GetAttribute("Xh");
                    mc = el.GetAttribute("Mc");
                    if (!string.IsNullOrEmpty(mc))
                    {
                        // Newlines are removed from the name only for the messages below.
                        mc = mc.Replace("\r\n", "");
                        mc = mc.Replace("\n", "");
                    }

                    decimal je = ConvertToDecimal(el.GetAttribute("Je"));
                    decimal zgj = ConvertToDecimal(el.GetAttribute("Zgj"));

                    decimal jesum = 0.0M;
                    decimal zgjsum = 0.0M;
                    // Example: a heading with Je 500 and Qdmx descendants with Zhhj 200 and 250
                    // gives jesum 450, so an error reports 500 with 450 expected.
                    XmlNodeList childs=el.SelectNodes(".//*");
                    foreach (XmlNode child in childs)
                    {
                        // Only elements named Qdmx are summed, in any letter case.
                        if(XmlNodeType.Element==child.NodeType && child.LocalName.Equals("Qdmx",StringComparison.CurrentCultureIgnoreCase))
                        {
                            jesum+=ConvertToDecimal(GetNodeAttriValue(child,"Zhhj"));
                            zgjsum += ConvertToDecimal(GetNodeAttriValue(child, "Zgj"));
                        }
                    }
                    if (jesum != je)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+String.Format("{0}|{1}|分部分项标题工程量清单计价合价计算错误|{2}|期望:{3}\r\n",Xh, mc, je, jesum));
                    }
                    if (zgjsum != zgj)
                    {
                        Err = ErrType.HasErr;
                        // Only this message turns ASCII and fullwidth commas in the name into '、';
                        // the Je message keeps them.
                        sbError.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+String.Format("{0}|{1}|分部分项标题清单暂估价合计计算错误|{2}|期望:{3}\r\n",Xh, mc.Replace(",", "、").Replace("，", "、"), zgj, zgjsum));
                    }
                }
            }
        }

        /// <summary>
        /// 将清单名称不为空的项目与招标文件进行比对，如果有，当工程量、清单名称等有变动就会形成错误
        /// </summary>
        /// <param name="zbXml"></param>
        public string CompareZb(XmlDocument zbXml)
        {
            // The parameter shadows the zbXml field; ChkError passes the field, so a null field
            // means only the price checks run.
            XPathNavigator zbNav = zbXml == null ? null : zbXml.CreateNavigator();
            foreach (XmlNode nd in tbQdxmNodList)
            {
                XmlElement el = (XmlElement)nd;
                if (!el.HasAttributes)
                    continue;
                
                String Xh, qdbm, mc, xmtz, gcnr, dw;
                decimal sl, zhdj, zhhj, rgf, clf, jxf, glf, lr;
                Xh = el.GetAttribute("Xh");
                qdbm = el.GetAttribute("Qdbm");
                mc = el.GetAttribute("Mc");
                xmtz = el.GetAttribute("Xmtz");
                gcnr = el.GetAttribute("Gcnr");
                dw = el.GetAttribute("Dw");
                string sls = el.GetAttribute("Sl");
                string zhdjs = el.GetAttribute("Zhdj");
                string zhjjs = el.GetAttribute("Zhhj");
                string rgfs = el.GetAttribute("Rgf");
                string clfs = el.GetAttribute("Clf");
                string jxfs = el.GetAttribute("Jxf");
                string glfs = el.GetAttribute("Glf");
                string lrs = el.GetAttribute("Lr");

                try
                {
                    sl = ConvertToDecimal(sls);
                    zhdj = ConvertToDecimal(zhdjs);
                    // Rounds half away from zero to two places. Example: Sl 0.5 and Zhdj 0.25 give
                    // 0.125, which becomes 0.13, where banker's rounding would give 0.12.
                    decimal zhhjv = Math.Round((sl * zhdj), 2, MidpointRounding.AwayFromZero); //清单单价，应为活算的。

                    zhhj = ConvertToDecimal(zhjjs); //清单面的总价与活算的不同时，显示该条目应修改。

                    rgf = ConvertToDecimal(rgfs);
                    clf = ConvertToDecimal(clfs);
                    jxf = ConvertToDecimal(jxfs);
                    glf = ConvertToDecimal(glfs);
                    lr = ConvertToDecimal(lrs);

                    // The unit price must equal the exact sum of the five parts, with no rounding.
                    // Example: 10 + 5 + 3 + 1.2 + 0.8 = 20 matches a Zhdj of 20.00.
                    decimal zhJs = rgf + clf + jxf + glf + lr;
                    if (zhdj != zhJs)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+String.Format("{0}|{1}|分部分项:清单综合单价计算错误|{7}|期望值:{8}\r\n", qdbm, mc, rgf, clf, jxf, glf, lr, zhdj, zhJs));
                    }
                    if (zhhjv != zhhj)
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+String.Format("{0}|{1}|分部分项:清单综合合价计算错误|{4}|期望值:{5}\r\n", qdbm, mc.Replace(",", "、"), sl, zhdj, zhhj, zhhjv));
                    }
                }
                catch (Exception err3)
                {
                    // A parse failure appends only the exception text and then falls through to
                    // the tender comparison below.
                    compareMsg.Append(err3.Message);
                }

                if (zbNav == null)
                    continue;
                // Looks up the item by its code within the same unit of zbXml.
                string xpath2 = String.Format(@"/*/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']", gcbh, qdbm);
                XPathExpression xe = zbNav.Compile(xpath2);
                XPathResultType pathType = xe.ReturnType;
                // A location path always compiles to a NodeSet, so this branch is the one taken.
                if (pathType == XPathResultType.NodeSet)
                {
                    XPathNodeIterator it = zbNav.Select(xe);
                    int xpathNodeItCount = it.Count;
                    // A code absent from zbXml is an extra item, and its remaining comparisons are
                    // skipped.
                    if (xpathNodeItCount == 0)   //招标文件中无该编码
                    {
                        Err = ErrType.HasErr;
                        compareMsg.Append(String.Format("{0}-{1}|",dwgc.Dwgcbh,dwgc.Dwgcname)+String.Format("{0}|{1}|分部分项多清单\r\n", qdbm, mc));
                        continue;
                    }
                    //招标文件中存在该编码
                    it.MoveNext();
                    // Only the first match in document order is compared; later tender items with
                    // the same code are ignored.
                    XmlNode xndzb = ((IHasXmlNode)it.Current).GetNode();
                    XmlElement elzb = (XmlElement)xndzb;
                    // A matched element without attributes is skipped silently.
                    if (elzb.HasAttributes == false) //兼容
                    {
                        continue;
                    }
                    {
                        String mczb, xmtzzb, gcnrzb, dwzb, xslzb;
                        String qdbmzb = elzb.GetAttribute("Qdbm");
                        mczb = elzb.GetAttribute("Mc");
                        xmtzzb = elzb.GetAttribute("Xmtz");
                        gcnrzb = elzb.GetAttribute("Gcnr");
                        dwzb = elzb.GetAttribute("Dw");
                        xslzb = elzb.GetAttribute("Sl");
                        // Stripping "\r\n" and then "\n" turns "a\r\nb" into "ab"; a lone CR
                        // stays.
                        if (!string.IsNullOrEmpty(mc))
                        {
                            mc = mc.Replace("\r\n", "");
                            mc = mc.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(mczb))
                        {
                            mczb = mczb.Replace("\r\n", "");
                            mczb = mczb.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(dw))
                        {
                            dw = dw.Replace("\r\n", "");
                            dw = dw.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(dwzb))
                        {
                            dwzb = dwzb.Replace("\r\n", "");
                            dwzb = dwzb.Replace("\n", "");
                        }

                        // Name and unit compare ignoring case. GetAttribute returns an empty
                        // string for a missing attribute, so a missing attribute matches an empty
                        // one.
                        if(0!= String.Compare(mc, mczb, true))
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}|分部分项:清单名称不正确|{2}|期望值:{3}\r\n", qdbm, mc, mc, mczb));
                        }

                        if (0 != String.Compare(dw, dwzb, true))
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}|分部分项:清单单位不正确|{2}|期望值:{3}\r\n", qdbm, mc,dw, dwzb));
                        }
                        try
                        {
                            // Quantities compare as numbers, so "10" and "10.00" match; a parse
                            // failure is logged and reported but does not stop the text checks
                            // below.
                            if (ConvertToDecimal(sls)!= ConvertToDecimal(xslzb))
                            {
                                Err = ErrType.HasErr;
                                compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}|分部分项:清单工程量不正确|{2}|期望值:{3}\r\n", qdbm, mc,sls, xslzb));
                            }
                        }
                        catch (Exception e)
                        {
                            compareMsg.Append(String.Format("错误|{0}", e.Message));
                            Log.WriteLog(LogType.Exception, e.ToString());
                        }

                        if (!string.IsNullOrEmpty(xmtz))
                        {
                            xmtz = xmtz.Replace("\r\n", "");
                            xmtz = xmtz.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(xmtzzb))
                        {
                            xmtzzb = xmtzzb.Replace("\r\n", "");
                            xmtzzb = xmtzzb.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(gcnr))
                        {
                            gcnr = gcnr.Replace("\r\n", "");
                            gcnr = gcnr.Replace("\n", "");
                        }
                        if (!string.IsNullOrEmpty(gcnrzb))
                        {
                            gcnrzb = gcnrzb.Replace("\r\n", "");
                            gcnrzb = gcnrzb.Replace("\n", "");
                        } 
                        // Feature and work-content texts compare case-sensitively, after the same
                        // newline stripping.
                        if (0 != String.Compare(xmtz, xmtzzb, false))
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}|分部分项:清单的项目特征不正确|{2}|期望值:{3}\r\n", qdbm, mc,xmtz, xmtzzb));
                        }
                        if (0 != String.Compare(gcnr, gcnrzb, false))
                        {
                            Err = ErrType.HasErr;
                            compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + String.Format("{0}|{1}|分部分项:清单的工作内容不正确|{2}|期望值:{3}\r\n", qdbm, mc,gcnr, gcnrzb));
                        }
                    }
                }
            }
            // Always returns an empty string; results reach the caller through compareMsg and Err.
            return "";
        }
    }

}
