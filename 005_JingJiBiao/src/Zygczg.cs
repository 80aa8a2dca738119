/*
 * Compares the Zygczg/ZygczgMx details of one unit project between a tender and a checked
 * document. Differences are recorded as warnings in SbWaring, and Err is left unchanged. CompareZb
 * walks the tender's items and pairs each with the checked item of the same Xh, reporting a
 * missing item or a different Je amount. It then lists checked Xh values the tender lacks. Tender
 * paths expect Gcxx below the root element and checked paths expect Gcxx as the root; checked
 * lookups use both nav and the inherited XmlDoc, which must be set before ChkError.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    /// <summary>
    /// 暂估列表检查
    /// </summary>
    class Zygczg:ChkBase
    {

        /// <summary>
        /// Unit being checked; set by ChkError and used by CompareZb for the Dwgcbh in every path
        /// and for the message prefix.
        /// </summary>
        Dwgcxx dwgc;
        XmlDocument zbxml;
        StringBuilder compareMsg;

        /// <summary>
        /// 招标文档暂估数组
        /// </summary>
        List<string> ZBZygczgMx;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="nav">当前单位工程明细Xml</param>
        /// <param name="zb">用于比较的招标Xml</param>
        public Zygczg(XPathNavigator nav,XmlDocument zb)
        {
            this.nav = nav;
            this.zbxml = zb;
            this.ZBZygczgMx = new List<string>();
            this.compareMsg = new StringBuilder();
        }

        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="degcbh">单位工程编号</param>
        public void ChkError(Dwgcxx degcbh)
        {
            this.dwgc = degcbh;

            // zbxml is passed on without a null check, so ChkError needs a tender document.
            CompareZb(this.zbxml);
            this.sbError.Append(this.compareMsg.ToString());
        }

        /// <summary>
        /// 与招标比较
        /// </summary>
        /// <param name="zbXml">招标xml</param>
        public void CompareZb(XmlDocument zbXml)
        {
            string xpath = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx", this.dwgc.Dwgcbh);
            // Each tender ZygczgMx element that has attributes is looked up in the checked
            // document by its Xh.
            XmlNodeList xNodeList = this.ExecXmlNodeList(zbXml, xpath);

            foreach (XmlNode node in xNodeList)
            {
                XmlElement aNode = node as XmlElement;
                if (aNode != null && aNode.HasAttributes)
                {
                    string xh = aNode.GetAttribute("Xh");
                    // Each distinct Xh is stored once; the list later shows which checked items
                    // the tender does not have.
                    if (!ZBZygczgMx.Contains(xh))
                    {
                        ZBZygczgMx.Add(xh);
                    }

                    string mc = aNode.GetAttribute("Mc");
                    string je = aNode.GetAttribute("Je");
                    // An empty Je counts as 0, as any unparsable text would through
                    // ConvertToDecimal.
                    je = je == string.Empty ? "0" : je;
                    decimal jeV = ConvertToDecimal(je);
                    string xpathMs = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx[@Xh='{1}']", this.dwgc.Dwgcbh, xh);

                    // This lookup goes through ExecXmlNodeList, so it runs on XmlDoc, not on the
                    // tender.
                    XmlNodeList aNodeMs = this.ExecXmlNodeList(xpathMs);

                    if (aNodeMs.Count == 0)
                    {
                        SbWaring.Append(String.Format("{0}-{1}|", this.dwgc.Dwgcbh,this.dwgc.Dwgcname)
                               + string.Format("{0}|{1}|专业工程暂估:缺少明细\r\n",xh, mc));
                    }
                    else
                    {
                        // Only the first checked item with this Xh is compared.
                        XmlNode aDNode = aNodeMs[0];
                        XmlElement aDENode = aDNode as XmlElement;
                        if (aDENode != null && aDENode.HasAttributes)
                        {
                            string djeStr = aDENode.GetAttribute("Je");
                            djeStr = djeStr == string.Empty ? "0" : djeStr;
                            decimal djeV = ConvertToDecimal(djeStr);
                            if (jeV != djeV)
                            {
                                // The checked amount comes first and the tender amount is the
                                // expected value; e.g. checked 500 and tender 480 give
                                // "|500|期望值:480".
                                SbWaring.Append(String.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname)
                               + string.Format("{0}|{1}|专业工程暂估:明细金额与招标不相等|{2}|期望值:{3}\r\n",xh, mc, djeV,jeV));
                            }
                        }
                    }
                }
            }

            //检查是否有多余的暂估明细
            string xpaths = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx/@Xh", this.dwgc.Dwgcbh);
            // Values arrive joined by '\r'; empty pieces from splitting are skipped.
            string jg = this.ExecXpathQuery(xpaths);
            if (jg != string.Empty)
            {
                string[] jgv = jg.Split('\r', '\n',';');
                foreach (string v in jgv)
                {
                    if (v != string.Empty && !ZBZygczgMx.Contains(v))
                    {
                        string xpathMs = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx[@Xh='{1}']/@Mc", this.dwgc.Dwgcbh,v);
                        string mc = this.ExecXpathQuery(xpathMs);
                        SbWaring.Append(String.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname)
                               + string.Format("{0}|{1}|专业工程暂估:多余明细\r\n", v, mc));
                    }
                }
            }
        }
    }
}
