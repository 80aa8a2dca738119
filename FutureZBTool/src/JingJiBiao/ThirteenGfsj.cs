/*
 * Checks the regulatory-fee and tax table of one unit project in a bid XML, first against its own
 * arithmetic and then against the tender XML. ChkError walks the first Gfsj element among the unit
 * project's children. For each row it checks base times rate against the amount and adds the
 * amount to category totals held in instance fields, then compares those totals. It then calls
 * CompareZb, which reads the tender's Gfsj rows and compares fee types and rates with the ones
 * collected from the bid. Arithmetic errors go straight into sbError, while tender mismatches
 * collect in compareMsg and are appended last.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using ZTBCommonLib;
namespace JingJiBiao
{
    /// <summary>
    /// 单位工程的规费税金表的符合性检查
    /// </summary>
    class ThirteenGfsj : ChkBase
    {
        /// <summary>
        /// 保存和招标文件清单比较的不符合项
        /// </summary>
        StringBuilder compareMsg = null;
        /// <summary>
        /// 招标文件XML对象
        /// </summary>
        XmlDocument zb;
        /// <summary>
        /// 保存投标文件中规费税金表的费用类型
        /// </summary>
        Dictionary<string, string> tbgfsjFyxlb;
        /// <summary>
        /// 费用类型
        /// </summary>
        string strLb;
        /// <summary>
        /// 费率
        /// </summary>
        string strFl;
        /// <summary>
        /// 金额
        /// </summary>
        decimal decJeTemp;
        /// <summary>
        /// 费率
        /// </summary>
        decimal decFlTemp;
        /// <summary>
        /// 取费基数
        /// </summary>
        decimal decQfjsTemp;
        /// <summary>
        /// 规费
        /// </summary>
        decimal decGf;
        /// <summary>
        /// 规费明细合计
        /// </summary>
        decimal decGfMxHj;
        /// <summary>
        /// 规费税金合计
        /// </summary>
        decimal decGfsj;
        /// <summary>
        /// 规费税金明细合计
        /// </summary>
        decimal decGfsjMxHj;

        /// <summary>
        /// The fee-type map and the running totals decGf, decGfMxHj, decGfsj and decGfsjMxHj are
        /// filled by ChkError and nothing in this class clears them, so they start from zero only
        /// on a new instance; zb is the tender document that CompareZb reads.
        /// </summary>
        internal ThirteenGfsj(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            this.zb = zb;   
            tbgfsjFyxlb = new Dictionary<string, string>();
        }

        /// <summary>
        /// 对套表节点开始检查
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="dwgcChildNodes">单位工程子节点</param>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            // Reading the bid rows, the total checks and the tender comparison all run inside this
            // try, so an exception anywhere in that chain, including in CompareZb, becomes one
            // error line carrying the exception message instead of reaching the caller.
            try
            {
                foreach (XmlNode nodeGfsj in dwgcChildNodes)
                {
                    //只处理单位工程的规费税金
                    if (XmlNodeType.Element == nodeGfsj.NodeType && nodeGfsj.LocalName.Equals("Gfsj", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // An empty Gfsj element ends the outer loop at once, so the row and total
                        // checks are skipped but CompareZb still runs and, with an empty fee-type
                        // map, reports each tender fee type as missing.
                        if (!nodeGfsj.HasChildNodes)
                        {
                            break;
                        }
                        foreach (XmlNode nodeGfItem in nodeGfsj.ChildNodes)
                        {
                            //处理单位工程的序号节点
                            if (XmlNodeType.Element == nodeGfItem.NodeType)
                            {
                                //清空费用类型
                                strLb = "";
                                //清空费率
                                strFl = "";
                                // The per-row values are reset here so that an attribute absent
                                // from this row counts as zero instead of keeping the previous
                                // row's value; a missing Je therefore also skips the
                                // base-times-rate check below.
                                decJeTemp = 0m;
                                decFlTemp = 0m;
                                decQfjsTemp = 0m;
                                foreach (XmlAttribute gfAttr in nodeGfItem.Attributes)
                                {
                                    if (gfAttr.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase)) //费用类别
                                    {
                                        strLb = gfAttr.Value;
                                        FileImage.GetXmlValue(ref strLb, true);
                                    }
                                    else if (gfAttr.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase)) //金额
                                    {
                                        decJeTemp = DataTypeConvert.ConvertToDecimal(gfAttr.Value, 2);
                                    }
                                    else if (gfAttr.LocalName.Equals("Fl", StringComparison.CurrentCultureIgnoreCase)) //费率
                                    {
                                        // The trimmed rate text is kept besides its decimal value
                                        // because CompareZb compares the bid and tender rates as
                                        // strings.
                                        strFl = gfAttr.Value.Trim();
                                        decFlTemp = DataTypeConvert.ConvertToDecimal(strFl, 4);
                                    }
                                    else if (gfAttr.LocalName.Equals("Qfjs", StringComparison.CurrentCultureIgnoreCase)) //取费基数
                                    {
                                        decQfjsTemp = DataTypeConvert.ConvertToDecimal(gfAttr.Value, 4);
                                    }
                                }
                                // Rows without a fee type are neither recorded nor totalled, but
                                // the base-times-rate check below still applies to them.
                                if (!string.IsNullOrEmpty(strLb))
                                {
                                    //保存规费税金项
                                    if (tbgfsjFyxlb.ContainsKey(strLb))
                                    {
                                        // A repeated fee type keeps the rate of its first
                                        // occurrence in the map, yet its amount is still added to
                                        // the totals below once per occurrence.
                                        Err = ErrType.HasErr;
                                        this.sbError.Append(string.Format("{1}（{0}）|费用类型（{2}）|单位工程规费税金表|规费税金费用类型重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strLb));
                                    }
                                    else
                                    {
                                        tbgfsjFyxlb.Add(strLb, strFl);
                                    }

                                    // Types 1.1 to 1.3 must add up to type 1, and types 1 and 2
                                    // must add up to type 3. For example 1.1 = 100, 1.2 = 150 and
                                    // 1.3 = 50 against 1 = 300 passes the fee check, and 1 = 300
                                    // plus 2 = 33.30 against 3 = 333.30 passes the table check;
                                    // any other code is recorded but not totalled.
                                    if (strLb.Equals("1"))
                                    {//规费
                                        decGfsjMxHj += decJeTemp;
                                        decGf += decJeTemp;
                                    }
                                    else if (strLb.Equals("1.1"))
                                    {//工程排污
                                        decGfMxHj += decJeTemp;
                                    }
                                    else if (strLb.Equals("1.2"))
                                    {//安全防护
                                        decGfMxHj += decJeTemp;
                                    }
                                    else if (strLb.Equals("1.3"))
                                    {//文明施工
                                        decGfMxHj += decJeTemp;
                                    }
                                    else if (strLb.Equals("2"))
                                    {//税金
                                        decGfsjMxHj += decJeTemp;
                                    }
                                    else if (strLb.Equals("3"))
                                    {//规费税金
                                        decGfsj += decJeTemp;
                                    }
                                }
                                //计算取费基数*费率
                                decimal decTemp = decQfjsTemp * decFlTemp / (decimal)100.0;
                                // The expected amount is base × rate / 100 rounded half away from
                                // zero to cents, e.g. base 12345.67 at rate 3.41 gives 420.987347,
                                // which rounds to 420.99.
                                decTemp = decimal.Round(decTemp, 2, MidpointRounding.AwayFromZero);
                                // Rows whose amount is zero, within 0.0005, are not checked, so a
                                // zero amount passes even when base and rate are set.
                                if (Math.Abs(decJeTemp - 0) > (decimal)0.0005)
                                {
                                    CompareJe(dwgcInfo, decJeTemp, decTemp, "费用类型（" + strLb + "）", "规费税金明细项的计算基数*费率≠合价");
                                }

                            }
                        }
                        //规费金额比较
                        CompareJe(dwgcInfo, decGf, decGfMxHj, "规费、税金", "规费的子项金额合计≠规费合计");
                        //规费税金金额比较
                        CompareJe(dwgcInfo, decGfsj, decGfsjMxHj, "规费、税金", "规费税金表中合计≠规费税金表中的规费+规费税金表中的税金");
                        // Only the first Gfsj element is processed, and the two total checks above
                        // run only when that element has children.
                        break;
                    }
                }
                CompareZb(dwgcInfo, zb);
            }
            catch (Exception ex)
            {
                this.Err = ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）||单位工程规费税金表|符合性检查出现异常：{2}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, ex.Message));
            }
            // compareMsg is appended outside the try, so tender mismatches found before an
            // exception are still reported, after the exception line.
            this.sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        ///判断比较两个金额
        /// </summary>
        /// <param name="dwgcInfo">单位工程与单位工程</param>
        /// <param name="decErrJe">错误的金额</param>
        /// <param name="decRightJe">期望的金额</param>
        /// <param name="strName">名称</param>
        /// <param name="strErr">错误</param>
        private void CompareJe(Dwgcxx dwgcInfo, decimal decErrJe, decimal decRightJe, string strName, string strErr)
        {
            // Amounts are compared with a tolerance of 0.0005, so between two-decimal values any
            // difference of one cent or more is reported; the message puts the value found in the
            // file before the expected one.
            if (Math.Abs(decErrJe - decRightJe) > (decimal)0.0005)
            {
                Err = ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）|{5}|规费、税金|{4}|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decErrJe, decRightJe, strErr, strName));
            }
        }

        /// <summary>
        /// 和招标文件比较是否有不一致项
        /// </summary>
        /// <param name="dwgcInfo">单位工程信息</param>
        /// <param name="zbXml">招标文件xml</param>
        internal void CompareZb(Dwgcxx dwgcInfo, XmlDocument zbXml)
        {
            //保存规费税金中取费基数不为空的费用类型
            Dictionary<string, string> zbgfsjFyxlb = new Dictionary<string, string>();

            // The tender map is built from the first Gfsj element directly under the tender root,
            // in the same way as the bid rows, and reuses the strLb and strFl fields as scratch;
            // when ChkError calls this, the bid rows have already been read.
            foreach (XmlNode nodeGfsj in zbXml.DocumentElement.ChildNodes)
            {
                //只处理单位工程的规费税金
                if (XmlNodeType.Element == nodeGfsj.NodeType && nodeGfsj.LocalName.Equals("Gfsj", StringComparison.CurrentCultureIgnoreCase))
                {
                    // An empty tender Gfsj element leaves the map empty, so every bid fee type is
                    // then reported as an extra item.
                    if (!nodeGfsj.HasChildNodes)
                    {
                        break;
                    }
                    foreach (XmlNode nodeGfItem in nodeGfsj.ChildNodes)
                    {
                        //处理单位工程的序号节点
                        if (XmlNodeType.Element == nodeGfItem.NodeType)
                        {
                            //清空费用类型
                            strLb = "";
                            //清空费率
                            strFl = "";
                            foreach (XmlAttribute gfAttr in nodeGfItem.Attributes)
                            {
                                if (gfAttr.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase)) //费用类别
                                {
                                    strLb = gfAttr.Value;
                                    FileImage.GetXmlValue(ref strLb, true);
                                }
                                else if (gfAttr.LocalName.Equals("Fl", StringComparison.CurrentCultureIgnoreCase)) //费率
                                {
                                    strFl = gfAttr.Value.Trim();
                                }
                            }
                            if (!string.IsNullOrEmpty(strLb))
                            {
                                //保存规费税金项
                                if (zbgfsjFyxlb.ContainsKey(strLb))
                                {
                                    //重复，覆盖就行
                                    zbgfsjFyxlb[strLb] = strFl;
                                    // A repeated tender fee type is only logged, not reported in
                                    // the check result, and the rate of its last occurrence is the
                                    // one kept.
                                    LogClass.WriteException(string.Format("{1}（{0}）|费用类型（{2}）|单位工程规费税金表|招标文件规费税金费用类型重复\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strLb));
                                }
                                else
                                {
                                    zbgfsjFyxlb.Add(strLb, strFl);
                                }
                            }
                        }
                    }
                    break;
                }
            }
            //比较两个
            string strTbFl = "";
            string strZbFl = "";
            // The comparison runs both ways: bid fee types absent from the tender are reported as
            // extra items, shared ones have their rates compared, and the second loop reports
            // tender fee types absent from the bid as missing.
            foreach (KeyValuePair<string, string> tbKvPair in tbgfsjFyxlb)
            {
                if (!zbgfsjFyxlb.ContainsKey(tbKvPair.Key))
                {
                    this.Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|费用类型（{2}）|规费、税金|多明细项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbKvPair.Key));
                }
                else
                {
                    strTbFl = tbKvPair.Value;
                    // Both rates pass through GetNumValue and are then compared case-insensitively
                    // as text, so the outcome rests on the strings GetNumValue leaves rather than
                    // on the decimal values.
                    GetNumValue(ref strTbFl);
                    strZbFl = "";
                    zbgfsjFyxlb.TryGetValue(tbKvPair.Key, out strZbFl);
                    GetNumValue(ref strZbFl);
                    if (string.Compare(strTbFl, strZbFl, true) != 0)
                    {
                        this.Err = ErrType.HasErr;
                        compareMsg.Append(string.Format("{1}（{0}）|费用类型（{2}）|规费、税金|费率与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbKvPair.Key, strTbFl, strZbFl));
                    }
                }
            }
            foreach (KeyValuePair<string, string> tbKvPair in zbgfsjFyxlb)
            {
                if (!tbgfsjFyxlb.ContainsKey(tbKvPair.Key))
                {
                    this.Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|费用类型（{2}）|规费、税金|缺此费用类型费用项\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, tbKvPair.Key));
                }
            }
        }
    }
}
