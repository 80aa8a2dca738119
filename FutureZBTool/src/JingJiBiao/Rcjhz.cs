/*
 * Checks each RcjhzMx row of one unit by recomputing Dj times Sl, rounded to two decimals, and
 * comparing the result with the stored Hj. ChkError records the unit and builds a query from a
 * template, putting the unit code in place of '001'. It evaluates that query and passes the result
 * to ChkSum. ChkSum reads the rows itself and appends one line per mismatch or failing row to
 * sbError.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;

namespace JingJiBiao
{
   class Rcjhz : ChkBase
    {
      /// <summary>
      /// Set by ChkError and read by ChkSum, so ChkSum relies on ChkError having run first.
      /// </summary>
      private string gcbh;
      private Dwgcxx dwgc;

      //构造函数
      public Rcjhz(System.Xml.XPath.XPathNavigator nav)
      {
          this.nav = nav;
      }

      public void ChkError(Dwgcxx dwgcbh)
      {
          dwgc = dwgcbh;
          gcbh = dwgcbh.Dwgcbh;
          string msg = "(/Gcxx[@Dwgcbh='001']/Rcjhz/*/@Hj) !=/Gcxx[@Dwgcbh='001']/Rcjhz/*/@Dj  *  /Gcxx[@Dwgcbh='001']/Rcjhz/*/@Sl";
          msg = msg.Replace("001", gcbh);
          ChkSum(ExecXpathQuery(msg));
      }
      public void ChkSum(string msg)
      {
          string strSql = string.Format("/Gcxx[@Dwgcbh='{0}']/Rcjhz/RcjhzMx", gcbh);
          XmlNodeList xmlListT = ExecXmlNodeList(strSql);
          foreach (XmlNode node in xmlListT)
          {
              try
              {
                  XmlElement nd = node as XmlElement;
                  if (nd.HasAttributes)
                  {
                      string RcjId = nd.GetAttribute("RcjId");
                      string rcmc = nd.GetAttribute("Mc");
                      // An empty attribute counts as 0, so a row with no Hj, Dj or Sl passes,
                      // since 0 equals 0 × 0.
                      decimal Hj = ConvertToDecimal(nd.GetAttribute("Hj") == string.Empty ? "0" : nd.GetAttribute("Hj"));
                      decimal Dj = ConvertToDecimal(nd.GetAttribute("Dj") == string.Empty ? "0" : nd.GetAttribute("Dj"));
                      decimal Sl = ConvertToDecimal(nd.GetAttribute("Sl") == string.Empty ? "0" : nd.GetAttribute("Sl"));
                      // Rounds half away from zero: Dj 0.125 with Sl 1 gives 0.13, so a stored Hj
                      // of 0.12 is reported.
                      decimal rcmehj = System.Math.Round(Dj * Sl, 2, MidpointRounding.AwayFromZero);
                      if (rcmehj != Hj)
                      {
                          Err = ErrType.HasErr;
                          sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总合价计算错误|{2}|期望值:{3}\r\n", RcjId, rcmc, Hj, rcmehj));
                      }
                  }
              }
              catch (Exception err)
              {
                  // Any exception from a row, including a node that is not an element, adds a line
                  // with the unit code, name and exception message. The loop then moves on to the
                  // next row.
                  Err = ErrType.HasErr;
                  sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|人材机汇总异常|{2}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, err.Message));
              }
          }
      }

    }
}
