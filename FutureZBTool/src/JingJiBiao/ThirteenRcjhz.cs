/*
 * Checks each row of the first Rcjhz element of a unit project. A row's total must equal unit
 * price times quantity, and the Zcbz and Sbbz flags may not both be true. A row with any of its
 * five flags set to true must also have Rcjlb "2". ChkError finds the element and RcjhzMx runs all
 * row checks, reading each row into fields that are reset per row. Every failure sets Err and is
 * appended to sbError.
 */
using System;
using System.Linq;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    class ThirteenRcjhz : ChkBase
    {
        private decimal decDj;
        private decimal decSl;
        private decimal decHj;
        private decimal decRight;

        /// <summary>
        /// Flags hold the raw attribute text; only "true", ignoring case, counts as set.
        /// </summary>
        private string strRcjId = "";
        private string strRcjlb = "";
        private string strJgbz = "";
        private string strZyclbz = "";
        private string strZgjbz = "";
        private string strZcbz = "";
        private string strSbbz = "";

        internal ThirteenRcjhz()
        {
        }

        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            foreach (XmlNode item in dwgcChildNodes)
            {
                // Only the first Rcjhz element is checked. If there is none, nothing is checked
                // and no error is raised.
                if (XmlNodeType.Element == item.NodeType && item.LocalName.Equals("Rcjhz", StringComparison.CurrentCultureIgnoreCase))
                {
                    RcjhzMx(dwgcInfo, item);
                    break;
                }
            }
        }

        private void RcjhzMx(Dwgcxx dwgcInfo, XmlNode nodeItem)
        {
            foreach (XmlNode item in nodeItem.ChildNodes)//明细
            {
                if (XmlNodeType.Element == item.NodeType)
                {
                    // Ids default to empty and flags to "false", so a missing attribute counts as
                    // unset and nothing carries over from the previous row.
                    strRcjId = "";
                    strRcjlb = "";
                    strJgbz = "false";
                    strZyclbz = "false";
                    strZgjbz = "false";
                    strZcbz = "false";
                    strSbbz = "false";
                    decDj = 0;
                    decSl = 0;
                    decHj = 0;
                    decRight = 0;
                    foreach (XmlAttribute subItem in item.Attributes)
                    {
                        if (subItem.LocalName.Equals("RcjId", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strRcjId = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Rcjlb", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strRcjlb = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Jgbz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strJgbz = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Zyclbz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strZyclbz = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Zgjbz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strZgjbz = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Zcbz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strZcbz = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Sbbz", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strSbbz = subItem.Value;
                        }
                        else if (subItem.LocalName.Equals("Dj", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Unit price is converted with 4 as the second argument, quantity with
                            // 6 and total with 2.
                            decDj = DataTypeConvert.ConvertToDecimal(subItem.Value, 4);
                        }
                        else if (subItem.LocalName.Equals("Sl", StringComparison.CurrentCultureIgnoreCase))
                        {
                            decSl = DataTypeConvert.ConvertToDecimal(subItem.Value, 6);
                        }
                        else if (subItem.LocalName.Equals("Hj", StringComparison.CurrentCultureIgnoreCase))
                        {
                            decHj = DataTypeConvert.ConvertToDecimal(subItem.Value, 2);
                        }
                    }

                    decRight = decDj * decSl;
                    // Example: Dj 2.3456 and Sl 10.5 give 24.6288, which rounds away from zero to
                    // 24.63. An Hj of 24.62 is then reported, with 24.63 as the expected value.
                    decRight = Math.Round(decRight, 2, MidpointRounding.AwayFromZero);
                    if (Math.Abs(decRight - decHj) > 0.0005M)
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        this.sbError.Append(string.Format("{1}（{0}）|人材机ID（{2}）|人材机汇总明细|单价*数量≠合计|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId, decHj, decRight));
                    }
                    // A row flagged as both Zcbz and Sbbz is reported here. It can also fail the
                    // category check below.
                    if (!string.IsNullOrEmpty(strZcbz) && strZcbz.Equals("true", StringComparison.CurrentCultureIgnoreCase)
                        && !string.IsNullOrEmpty(strSbbz) && strSbbz.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Err = ChkBase.ErrType.HasErr;
                        this.sbError.Append(string.Format("{1}（{0}）|人材机ID（{2}）|人材机汇总明细|“主材”和“设备”标志不唯一\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId));
                    }
                    if ((!string.IsNullOrEmpty(strZcbz) && strZcbz.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                     || (!string.IsNullOrEmpty(strJgbz) && strJgbz.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                     || (!string.IsNullOrEmpty(strZgjbz) && strZgjbz.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                     || (!string.IsNullOrEmpty(strZyclbz) && strZyclbz.Equals("true", StringComparison.CurrentCultureIgnoreCase))
                     || (!string.IsNullOrEmpty(strSbbz) && strSbbz.Equals("true", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // Rcjlb is compared with "2" as exact text, so a missing attribute or one
                        // written differently, such as " 2", is reported.
                        if (!strRcjlb.Equals("2"))
                        {
                            this.Err = ChkBase.ErrType.HasErr;
                            this.sbError.Append(string.Format("{1}（{0}）|人材机ID（{2}）|人材机汇总明细|主要材料人材机类别≠材料（2）\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjId));
                        }
                    }
                }
            }

            return;
        }
    }
}
