/*
 * Compares the professional-works estimate rows (ZygczgMx under Zygczg) of one unit between the
 * tender document and the bid read through the inherited nav. Every finding goes to the inherited
 * SbWaring, and Err is never set here. ChkError stores the unit and runs CompareZb. CompareZb
 * first walks the tender rows, recording their Xh codes, reporting rows the bid lacks and
 * comparing amounts. It then walks the bid's codes to report those the tender never listed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using System.Xml;

namespace JingJiBiao
{
    class Zygczg : ChkBase
    {
        private Dwgcxx dwgc;
        private XmlDocument zbxml;
        private StringBuilder compareMsg;
        /// <summary>
        /// 招投标文件共同的明细XH
        /// </summary>
        private List<string> ZBZygczgMx;

        public Zygczg(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            zbxml = zb;
            ZBZygczgMx = new List<string>();
            compareMsg = new StringBuilder();
        }
        public void ChkError(Dwgcxx degcbh)
        {
            dwgc = degcbh;
            // The tender given to the constructor is used as is; CompareZb reads dwgc, so it has
            // to be set first.
            CompareZb(this.zbxml);
            sbError.Append(compareMsg.ToString());
        }        
        /// <summary>
        /// 专业工程暂估
        /// </summary>
        public void CompareZb(XmlDocument zbXml)
        {
            string selZbSql = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx", dwgc.Dwgcbh);
            foreach (XmlNode marknode in this.ExecXmlNodeList(zbXml, selZbSql))
            {
                XmlElement marktbzlNav = marknode as XmlElement;
                if (marktbzlNav == null)
                {
                    continue;
                }
                if (!marktbzlNav.HasAttributes)
                {
                    continue;
                }
                string Xh = marktbzlNav.GetAttribute("Xh");
                // Codes are recorded even when the bid lacks the row, so the later extra-row scan
                // flags only codes absent from the tender.
                if (!this.ZBZygczgMx.Contains(Xh))
                {
                    this.ZBZygczgMx.Add(Xh);
                }
                string Mc = marktbzlNav.GetAttribute("Mc");
                String strje = marktbzlNav.GetAttribute("Je");
                // An empty Je counts as 0, so an empty tender amount and a bid Je of 0.00 are
                // equal and give no warning.
                strje = strje == string.Empty ? "0" : strje;
                Decimal zbdj = this.ConvertToDecimal(strje);
                string Sql = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx[@Xh='{1}']", dwgc.Dwgcbh, Xh);
                XmlNodeList nodelst = this.ExecXmlNodeList(Sql);
                // A missing bid row is only a warning, and the loop moves on to the next tender
                // row.
                if (nodelst.Count == 0)
                {
                    this.SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|专业工程暂估:缺少明细\r\n", Xh, Mc));
                    continue;
                }
                // When the bid repeats an Xh, only the first match is compared.
                XmlElement tbzygczgNav = nodelst[0] as XmlElement;
                if (tbzygczgNav != null)
                {
                    if (tbzygczgNav.HasAttributes)
                    {
                        string chjeStr = tbzygczgNav.GetAttribute("Je");
                        chjeStr = chjeStr == string.Empty ? "0" : chjeStr;
                        decimal tbje = this.ConvertToDecimal(chjeStr);
                        if (zbdj != tbje)
                        {
                            this.SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|专业工程暂估:明细金额与招标不相等|{2}|期望值:{3}\r\n", new object[]{Xh, Mc, tbje, zbdj}));
                        }
                    }
                }
            }
            string sSql = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx/@Xh", dwgc.Dwgcbh);
            string nodeValue = this.ExecXpathQuery(sSql);
            // An empty query result means the bid has no rows for this unit, so the extra-row scan
            // is skipped.
            if (nodeValue != string.Empty)
            {
                string[] nodeValuearr = nodeValue.Split(new char[]{ '\r', '\n', ';'});
                foreach (string sNodeValue in nodeValuearr)
                {
                    // The non-short-circuit & evaluates both sides but gives the same result as &&
                    // here; empty split entries are passed over.
                    if( (sNodeValue != string.Empty) &! this.ZBZygczgMx.Contains(sNodeValue))
                    {
                        string sql1 = string.Format("/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx[@Xh='{1}']/@Mc", dwgc.Dwgcbh, sNodeValue);
                        // The bid's own Mc is shown because the tender has no row to name it.
                        string Sl = this.ExecXpathQuery(sql1);
                        this.SbWaring.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname)+string.Format("{0}|{1}|专业工程暂估:多余明细\r\n", sNodeValue, Sl));
                    }
                }
            }
        }
    }
}
