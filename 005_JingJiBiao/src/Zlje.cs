/*
 * Checks the Zlje/ZljeMx details of one unit project in a checked document against a tender
 * document. nav must be over a document whose root element is the unit's Gcxx, while zbXml is the
 * whole tender, where Gcxx sits one level below the root. ChkError collects the checked Xh values
 * and reports repeats and a missing list. CompareZb then reports tender items that are absent,
 * extra items and differences in name, unit or amount. Each problem sets Err to HasErr; comparison
 * messages gather in compareMsg and are copied into sbError at the end of ChkError.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    public class Zlje : ChkBase
    {
        /// <summary>
        /// Holds CompareZb's messages so they land in sbError after the repeat and missing-list
        /// messages.
        /// </summary>
        StringBuilder compareMsg;

        /// <summary>
        /// 比较的招标文件xml
        /// </summary>
        XmlDocument zbXml;

        /// <summary>
        /// zb may be null; then only the checked document's own Xh values are examined and no
        /// tender comparison is made.
        /// </summary>
        public Zlje(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.compareMsg = new StringBuilder();
            this.zbXml = zb;
            this.zljeList = new List<string>();
        }

        /// <summary>
        /// 暂列金额数组
        /// </summary>
        List<string> zljeList;
        /// <summary>
        /// Set by ChkError; CompareZb reads gcbh and dwgc, so it needs ChkError to have set them
        /// first.
        /// </summary>
        string gcbh;
        Dwgcxx dwgc;

        /// <summary>
        /// 检查
        /// </summary>
        public void ChkError(Dwgcxx dwgcbh)
        {
            this.dwgc = dwgcbh;
            this.gcbh = dwgcbh.Dwgcbh;
            // The path starts at /Gcxx, so it matches only when the navigator's root element is
            // the unit itself.
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx/@Xh", this.gcbh);
            string result = this.ExecXpathQuery(xpath);
            // ExecXpathQuery joins node values with '\r', so splitting recovers the Xh values;
            // empty pieces, including an empty result, are skipped.
            foreach (string v in result.Split('\r', '\n'))
            {
                if (v.Length == 0)
                {
                    continue;
                }
                // Matching is exact and case-sensitive; each extra occurrence of a value produces
                // its own message.
                if (!zljeList.Contains(v))
                {
                    zljeList.Add(v);
                }
                else
                {
                    this.Err = ErrType.HasErr;
                    // Fields: unit number-name, the repeated Xh, an empty field, then the message.
                    this.sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}||暂列金额编号重码\r\n", v));
                }
            }

            // An empty list is an error only where the tender lists ZljeMx for this unit.
            if (zljeList.Count == 0 && this.zbXml != null
                && this.ExecXpathQuery(this.zbXml.CreateNavigator(), string.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx)", this.gcbh)) != "0")
            {
                // count() comes back as text, so a tender without matching items yields "0" and no
                // message is added.
                this.Err = ErrType.HasErr;
                this.sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}||缺少暂列金额明细\r\n", gcbh));
            }
            if (this.zbXml != null)
            {
                CompareZb(this.zbXml);
            }
            this.sbError.Append(this.compareMsg.ToString());
        }

        /// <summary>
        /// 与招标文件进行比较
        /// </summary>
        /// <param name="zbXml">用于比较的招标文件</param>
        public void CompareZb(XmlDocument zbXml)
        {
            // With a null tender only the loop over the checked items runs, and it reports
            // nothing, because every comparison sits inside the zbXmlNav check.
            XPathNavigator zbXmlNav = null;
            if (zbXml != null)
            {
                zbXmlNav = zbXml.CreateNavigator();
            }
            //招标文件存在时
            if (zbXmlNav != null)
            {
                //在根节点处查询出指定单位工程的暂列金额编号属性
                string xpathStr3 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx/@Xh", this.gcbh);
                string queryResult2 = this.ExecXpathQuery(zbXmlNav, xpathStr3);
                // Each tender Xh not collected in ChkError is reported as missing, with the
                // tender's Mc for it in the name field.
                foreach (string dv in queryResult2.Split('\r', '\n',';'))
                {
                    if (dv.Length != 0 && !zljeList.Contains(dv))
                    {
                        this.Err = ErrType.HasErr;
                        string xpathStrArray = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx[@Xh='{1}']/@Mc", this.gcbh, dv);
                        // If the tender repeats an Xh, the matching Mc values come back joined by
                        // '\r'.
                        string mc = this.ExecXpathQuery(zbXmlNav, xpathStrArray);
                        this.compareMsg.Append(string.Format("{0}-{1}|{2}|{3}|投标文件缺少暂列金额\r\n",this.dwgc.Dwgcbh,this.dwgc.Dwgcname,dv,mc));
                    }
                }
            }

            //xpath表达式,投标文件明细节点    
            string xpathStr2 = string.Format("/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx", this.gcbh);
            // The cast through IHasXmlNode works only when nav was created over an XmlDocument;
            // the underlying element is needed for GetAttribute.
            XPathNodeIterator tbNodeIterator = this.ExecXPathNodeIterator(xpathStr2);
            while (tbNodeIterator.MoveNext())
            {
                //投标文件暂列金额明细节点  
                XmlNode aNode = ((IHasXmlNode)tbNodeIterator.Current).GetNode();
                XmlElement aNodeElement = aNode as XmlElement;
                if (aNodeElement == null)
                {
                    Log.WriteLog(LogType.Info, "投标文件暂列金额返回的结点无效");
                    continue;
                }

                if (!aNodeElement.HasAttributes)
                {
                    continue;
                }
                //编号
                string dwgcBH = aNodeElement.GetAttribute("Xh");
                //暂列明细名称
                string aNodeNameAtt = aNodeElement.GetAttribute("Mc");
                //暂列明细单位
                string aNodeDwAtt = aNodeElement.GetAttribute("Dw");
                //暂定金额
                decimal aNodeZddePrice = 0.0M;
                // GetAttribute returns an empty string for an absent attribute, and
                // ConvertToDecimal turns that, or any unparsable text, into 0.
                try
                {
                    aNodeZddePrice = ConvertToDecimal(aNodeElement.GetAttribute("Zdje"));
                }
                catch (Exception e)
                {
                    aNodeZddePrice = 0.0M;
                    Log.WriteLog(LogType.Error, e.ToString());
                }

                //创建一个XPath表达式用以查看当前投标文件节点是否可在招标文件中查询到

                if (zbXmlNav != null)
                {
                    //xpath表达式
                    string xpathStr1 = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx[@Xh='{1}']", this.gcbh, dwgcBH);

                    // Items are matched by Xh alone; name, unit and amount are compared
                    // afterwards.
                    System.Xml.XPath.XPathExpression zbExpr = zbXmlNav.Compile(xpathStr1);
                    XPathResultType exprResultType = zbExpr.ReturnType;
                    if (exprResultType == XPathResultType.NodeSet)
                    {
                        //使用已经编译好的xpath表达式查询招标文件节点
                        XPathNodeIterator NodeIterator = zbXmlNav.Select(zbExpr);
                        int NodeIteratorCount = NodeIterator.Count;
                        // No tender item has this Xh, so it is reported as an extra item together
                        // with its amount.
                        if (NodeIteratorCount == 0)
                        {
                            //找不到的情况下{即招标文件不存在一样的编号},报错增列金额明细
                            this.Err = ErrType.HasErr;
                            this.compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                +string.Format("{0}|{1}|多暂列金额明细|{2}\r\n",
                                dwgcBH, aNodeNameAtt, aNodeZddePrice));
                        }
                        else
                        {
                            //取出第一个结点,按照约定招标文件中的结点应当是唯一的
                            NodeIterator.MoveNext();
                            // If the tender repeats the Xh, only the first match is compared.
                            XmlNode zbTbNode = ((IHasXmlNode)NodeIterator.Current).GetNode();
                            XmlElement zbTbNodeElement = zbTbNode as XmlElement;
                            if (zbTbNodeElement == null)
                            {
                                Log.WriteLog(LogType.Info, "招标文件清单标题返回的结点无效");
                                continue;
                            }
                            if (!zbTbNodeElement.HasAttributes)
                            {
                                continue;
                            }

                            //招标文件暂列金额明细属性  
                            //暂列项目名称
                            string zbDwgcmc = zbTbNodeElement.GetAttribute("Mc");
                            //单位
                            string zbDwgcdw = zbTbNodeElement.GetAttribute("Dw");
                            //暂定金额
                            decimal zbDwgcZddje = ConvertToDecimal(zbTbNodeElement.GetAttribute("Zdje"));
                            //删除特殊字符
                            if (!string.IsNullOrEmpty(aNodeNameAtt)) { aNodeNameAtt = aNodeNameAtt.Replace("\r\n", ""); aNodeNameAtt = aNodeNameAtt.Replace("\n", ""); }
                            // Line breaks are removed from both names and both units before
                            // comparing, so "A\r\nB" matches "AB".
                            if (!string.IsNullOrEmpty(zbDwgcmc)) { zbDwgcmc = zbDwgcmc.Replace("\r\n", ""); zbDwgcmc = zbDwgcmc.Replace("\n", ""); }
                            if (!string.IsNullOrEmpty(aNodeDwAtt)) { aNodeDwAtt = aNodeDwAtt.Replace("\r\n", ""); aNodeDwAtt = aNodeDwAtt.Replace("\n", ""); }
                            if (!string.IsNullOrEmpty(zbDwgcdw)) { zbDwgcdw = zbDwgcdw.Replace("\r\n", ""); zbDwgcdw = zbDwgcdw.Replace("\n", ""); }
                            // The comparison ignores case, so names that differ only in letter
                            // case are accepted.
                            if (string.Compare(aNodeNameAtt, zbDwgcmc, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)
                                    +string.Format("{0}|{1}|暂列金额明细:名称不正确|{1}|期望值:{2}\r\n",
                                    dwgcBH, aNodeNameAtt, zbDwgcmc));
                            }
                            if (string.Compare(aNodeDwAtt, zbDwgcdw, true) != 0)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+
                                    string.Format("{0}|{1}|暂列金额明细:单位不正确|{2}|期望值:{3}\r\n",
                                    dwgcBH, aNodeNameAtt, aNodeDwAtt, zbDwgcdw));
                            }

                            // Amounts are compared as decimals, so "100" equals "100.00", and a
                            // missing or unparsable amount counts as 0.
                            if (aNodeZddePrice != zbDwgcZddje)
                            {
                                this.Err = ErrType.HasErr;
                                this.compareMsg.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+
                                                       string.Format("{0}|{1}|暂列金额明细:暂定金额不正确|{2}|期望值:{3}\r\n",
                                dwgcBH, aNodeNameAtt, aNodeZddePrice, zbDwgcZddje));
                            }
                        }
                    }
                }
            }
        }

    }
}
