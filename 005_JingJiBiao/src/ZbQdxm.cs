/*
 * Runs completeness checks for one unit, given its number and name, on the document under nav. The
 * base gets null as its second document, so no cross-document comparison takes place. ChkError
 * runs the item checks only when the unit's Qdxm has child elements, and always runs the Gfsj and
 * Csxm rate checks. Each check receives a query result, as text or an iterator, and when it finds
 * anything it sets Err and appends a "name--number|…" line to sbError. GetExecXpathStrings turns
 * node-set results into lists, so an empty string means no finding.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml;

namespace JingJiBiao
{
    class ZbQdxm:Qdxm
    {
        /// <summary>
        /// Codes seen by this class's ChkQdbm overload; like tbGcbh, it is not reset between calls.
        /// </summary>
        List<string> zbGcbh;
        public ZbQdxm(XPathNavigator nav):base(nav,null)
        {
            zbGcbh = new List<string>();
        }
        public void ChkError(string dwgcbh, string dwgcmc)
        {
            string xpath5 = String.Format(@"count(/Gcxx[@Dwgcbh='{0}']/Qdxm/*)", dwgcbh);
            string qdcount = ExecXpathQuery(xpath5);
            // The item checks run unless the count comes back as the text "0".
            if (qdcount != "0")
            {
                string msg1 = String.Format(@"count(/Gcxx[@Dwgcbh='{0}']/Qdxm/QdBt)", dwgcbh);
                // Because this runs only when Qdxm has children, it flags a Qdxm holding items but
                // no direct QdBt heading.
                ChkQdbtCount(dwgcbh, dwgcmc, ExecXpathQuery(msg1));

                string xpath6 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//QdBt[@Mc='']/@Mc", dwgcbh);
                ChkQdbtMc(dwgcbh, dwgcmc, ExecXpathQuery(xpath6));

                // Only non-empty codes go to the duplicate check; items with empty codes are
                // reported by Xh through ChkQdbmEmpty.
                string xpath = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm!='']/@Qdbm", dwgcbh);
                ChkQdbm(dwgcbh, dwgcmc, ExecXpathQuery(xpath));//检查清单编码是否存在

                string xpath1 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='']/@Xh", dwgcbh);
                ChkQdbmEmpty(dwgcbh, dwgcmc, GetExecXpathStrings(xpath1)); 
                string xpath2 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Dw='']/@Xh", dwgcbh);
                ChkDw(dwgcbh, dwgcmc, GetExecXpathStrings(xpath2));
                // In XPath 1.0, > compares numbers, so Sl "12" passes, while Sl "0", a negative
                // value, a non-numeric text or a missing Sl selects the item.
                string xpath3 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[not(@Sl>'0')]/@Xh", dwgcbh);
                xpath3 = xpath3.Replace("='001'", "='" + dwgcbh + "'");
                ChkSl(dwgcbh, dwgcmc, GetExecXpathStrings(xpath3));
            }

            // This check and the Csxm check run whatever the item count; the Csxm query matches
            // rate-less elements at any depth.
            string xpath7 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Gfsj/*[(@Fl='')]/@Xh", dwgcbh);
            ChkGfsj(dwgcbh, dwgcmc, GetExecXpathStrings(xpath7));

            string xpath8 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Csxm//*[(@Fl='')]", dwgcbh);
            ChkCsxm(dwgcbh,dwgcmc,ExecXPathNodeIterator(xpath8));
        }
        /// <summary>
        /// 检查投标文件一个单位工程中分部分项工程量清单计价表的所有清单编码是否存在，不存在就追加到错误信息中
        /// </summary>
        /// <param name="msg"></param>
        public void ChkQdbm(string gcbh, string gcmc, string msg)
        {
            // The first occurrence of a code is stored; each later one of a non-empty code reports
            // a line for every token of the name query. A code appearing three times is therefore
            // reported twice.
            String[] bmall = msg.Split('\r', '\n', ';');
            string xpath1 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx/@Qdbm", gcbh);
            foreach (string bm in bmall)
            {
                if (!zbGcbh.Contains(bm))
                {
                    zbGcbh.Add(bm); //清单重排与否，用来检查xml不严格符合表达file格式时用的。
                    continue;
                }
                else
                {
                    if (bm.CompareTo("") != 0)
                    {
                        string xpath2 = String.Format(@"/Gcxx[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']/@Mc",gcbh, bm);
                        string mc =ExecXpathQuery(xpath2);
                        String[] bmall1 =  mc.Split('\r', ';','\n');
                        foreach (string bm1 in bmall1)
                        {
                            sbError.Append(String.Format("{0}--{1}|{2}|{3}|清单编码重码\r\n", gcmc, gcbh, bm, bm1));
                            Err = ErrType.HasErr;
                        }
                    }
                }
            }
        }
        /// <summary>
        ///检查清单标题是否是空的 清单项目标题是否为空 
        /// </summary>
        /// <param name="msg"></param>
        public void ChkQdbtMc(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|分部分项清单|标题为空:{0}\r\n", gcmc, gcbh, msg)); 
            }
        }

        public void ChkQdbtCount(string gcbh, string gcmc, string msg)
        {
            // Flags only the exact text "0".
            if (msg =="0")
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|分部分项清单|清单项目标题是为空\r\n", gcmc, gcbh, msg));
            }
        }
        
        public void ChkQdbmEmpty(string gcbh, string gcmc, string msg) //清单编号是否为空
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|分部分项清单|清单编号为空,\r\n", gcmc, gcbh, msg));
            }
        }
        public void ChkDw(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|分部分项清单|计量单位为空\r\n", gcmc, gcbh, msg));
            }
        }
        public void ChkSl(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|分部分项清单|工程量为空(或为零)\r\n", gcmc, gcbh, msg));
            }
        }
        public void ChkGfsj(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(String.Format("{0}--{1}|{2}|规费、税金|费率为空\r\n", gcmc, gcbh, msg));
            }
        }

        public void ChkCsxm(string gcbh, string gcmc, XPathNodeIterator msg)
        {
            // Count does not move the iterator, so the loop still starts at the first node. The
            // header line is appended once whenever any node matched.
            if (msg.Count > 0)
            {
                sbError.Append("招标文件措施项目|\r\n");
                while (msg.MoveNext())
                {
                    XmlNode nd = ((IHasXmlNode)msg.Current).GetNode();
                    XmlElement el = nd as XmlElement;
                    if (el == null)
                    {
                        Log.WriteLog(LogType.TipError, "招标文件措施项目费率返回的结点无效");
                        continue;
                    }

                    // Matched elements carry an Fl attribute, so an element that reaches this
                    // point has attributes.
                    if (el.HasAttributes)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(String.Format("{0}--{1}|序号：{2}|{3}|费率为空\r\n", gcmc, gcbh, el.GetAttribute("Xh"), el.GetAttribute("Mc")));
                    }
                }
            }
        }
        /// <summary>
        /// Evaluates the query twice. When the result's runtime type is that node-set iterator,
        /// each node value is joined with a fullwidth '；' after it, so Xh values 1 and 3 give
        /// "1；3；" and an empty node set gives "". Any other result is formatted as text.
        /// </summary>
        public string GetExecXpathStrings(string xpath)
        {
            string xpathstr="";
            if (nav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")
            {
              XPathNodeIterator xmllist =  (XPathNodeIterator)nav.Evaluate(xpath);
              while (xmllist.MoveNext())
              {
                  xpathstr += String.Format("{0}；", xmllist.Current.Value);
              }
            }
            else
            {
                xpathstr = String.Format("{0}", nav.Evaluate(xpath));
            }
            return xpathstr;
        }
    }
}
