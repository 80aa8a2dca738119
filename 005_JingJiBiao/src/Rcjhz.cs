/*
 * Verifies that each RcjhzMx entry in a unit's resource summary has an Hj equal to Dj times Sl,
 * rounded to two places away from zero. ChkError records the unit, evaluates an XPath comparison
 * for that unit's code and calls ChkSum. ChkSum walks the entries and recomputes each total. Every
 * mismatch or exception sets Err and appends a pipe-separated line, prefixed with the unit code
 * and name, to sbError.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace JingJiBiao
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    class Rcjhz : ChkBase
    {

        string gcbh;
        Dwgcxx dwgc;
        public Rcjhz(XPathNavigator nav)
        {
            this.nav = nav;
        }

        public void ChkError(Dwgcxx dwgcbh)
        {
            this.dwgc = dwgcbh;
            gcbh = dwgcbh.Dwgcbh;
            // The template uses 001 as a placeholder, and Replace swaps every occurrence for the
            // unit code.
            string xpath = @"(/Gcxx[@Dwgcbh='001']/Rcjhz/*/@Hj) !=/Gcxx[@Dwgcbh='001']/Rcjhz/*/@Dj  *  /Gcxx[@Dwgcbh='001']/Rcjhz/*/@Sl";
            xpath = xpath.Replace("001", gcbh);
            ChkSum(this.ExecXpathQuery(xpath));
        }

        /// <summary>
        /// 检查人材机汇总明细的合价是否等于单价乘以数量
        /// </summary>
        /// <param name="msg"></param>
        public void ChkSum(string msg)
        {
            string xpath = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx", gcbh);
            XmlNodeList rcjMxs = ExecXmlNodeList(xpath);
            foreach (XmlNode xn in rcjMxs)
            {
                try
                {
                    XmlElement xe = xn as XmlElement;
                    if (xe.HasAttributes)
                    {
                        string rcjid = xe.GetAttribute("RcjId");
                        string mc = xe.GetAttribute("Mc");
                        // Empty attributes become "0", so an entry lacking all three values
                        // passes. Example: Dj 2.5 and Sl 4 give 10.00, which equals an Hj of 10
                        // under decimal equality.
                        decimal hj = ConvertToDecimal(xe.GetAttribute("Hj") == string.Empty ? "0" : xe.GetAttribute("Hj"));
                        decimal dj = ConvertToDecimal(xe.GetAttribute("Dj") == string.Empty ? "0" : xe.GetAttribute("Dj"));
                        decimal sl = ConvertToDecimal(xe.GetAttribute("Sl") == string.Empty ? "0" : xe.GetAttribute("Sl"));
                        decimal dj_sl_serial = Math.Round(dj * sl, 2, MidpointRounding.AwayFromZero);
                        if (dj_sl_serial != hj)
                        {
                            Err = ErrType.HasErr;
                            sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总合价计算错误|{2}|期望值:{3}\r\n", rcjid, mc, hj, dj_sl_serial));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception on one entry is reported with the unit's code and name, and the
                    // loop goes on to the next entry.
                    Err = ErrType.HasErr;
                    sbError.Append(string.Format("{0}-{1}|", this.dwgc.Dwgcbh, this.dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总异常|{2}\r\n", this.dwgc.Dwgcbh, this.dwgc.Dwgcname, ex.Message));
                }
            }

        }
    }
}
