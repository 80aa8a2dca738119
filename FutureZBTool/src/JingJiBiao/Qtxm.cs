/*
 * Validates the Qtxm section of one unit, chosen by its Dwgcbh, in the document behind the
 * inherited navigator. It checks that section against a reference XmlDocument and against other
 * totals in the same document. ChkError drives the whole flow. It gathers the Xmlb codes present,
 * loads the reference entries through CompareZb and reports reference codes that are absent. It
 * then checks the Xmlb '1' amount against the Zlje detail total and compares several XPath sums
 * with their matching sections. Each mismatch appends a pipe-separated line, prefixed with the
 * unit's code and name, to sbError and sets Err to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Schema;

namespace JingJiBiao
{
    /// <summary>
    /// Its lists are only ever appended to, so a second ChkError call on the same instance also
    /// sees the codes and entries gathered by the first call.
    /// </summary>
    class Qtxm : ChkBase
    {
        /// <summary>
        /// Unit under check, assigned at the start of ChkError. CompareZb and every Chk method read
        /// it for queries or message prefixes, so they need ChkError to have set it first.
        /// </summary>
        Dwgcxx dwgc;
        /// <summary>
        /// Reference document whose Qtxm entries are the expected ones; its Gcxx elements sit one
        /// level below the root element.
        /// </summary>
        XmlDocument zbxml;
        /// <summary>
        /// Sum of Zdje over the Zlje detail rows, used as the expected value in ChkZlje; it is 0
        /// when the result cannot be converted.
        /// </summary>
        private decimal sumZlje = 0.0M;
        List<QtxmMx> zbQtxmMx;
        /// <summary>
        /// Xmlb codes found in the checked document, one per split piece of the query result.
        /// </summary>
        List<string> tbQtxmMxList;
        /// <summary>
        /// Holds the Je of the Xmlb '1' entry; it is 0 when the query returns nothing or conversion
        /// throws.
        /// </summary>
        private decimal QtxmZlje = 0.0M; //其他项目清单中暂列金额
        
        //构造函数
        public Qtxm(System.Xml.XPath.XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            this.zbQtxmMx = new List<QtxmMx>();
            this.tbQtxmMxList = new List<string>();
            this.zbxml = zb;
        }

        public void ChkError(Dwgcxx degcbh)
        {
            string Dwgcbh = degcbh.Dwgcbh;
            dwgc = degcbh;
            string SqlStr = string.Format("/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx/@Xmlb", Dwgcbh);
            // The result text is split on CR, LF and ';', and every piece, empty ones included,
            // becomes one code.
            string[] items = ExecXpathQuery(SqlStr).Split(new char[3]{'\r', '\n', ';'});
            foreach (string item in items)
            {
                tbQtxmMxList.Add(item);
            }
            // Must come after dwgc is assigned, because CompareZb builds its query from
            // dwgc.Dwgcbh.
            CompareZb(zbxml);
            if (tbQtxmMxList.Count == 0) //没有其他项目明细
            {
                if (this.zbQtxmMx.Count != 0)
                {
                    // Writes one summary line for the unit, then one line per reference entry
                    // whose Xmlb is one of the six listed codes; entries with any other code
                    // produce no line.
                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                    Err = ErrType.HasErr;
                    foreach (QtxmMx qtxmMx in this.zbQtxmMx)
                    {
                        switch (qtxmMx.Xmlb)
                        {
                            case "1":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                            case "2":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                            case "2.1":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                            case "2.2":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                            case "3":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                            case "4":
                                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", qtxmMx.Xmlb, qtxmMx.Mc));
                                Err = ErrType.HasErr;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Reports each reference entry whose code is not among the checked document's
                // codes, again only for the six listed codes; Contains matches the strings
                // exactly, case included.
                bool flag_2 = this.zbQtxmMx.Count != 0;
                if (flag_2)
                {
                    foreach (QtxmMx temp in this.zbQtxmMx)
                    {
                        if (!tbQtxmMxList.Contains(temp.Xmlb))
                        {
                            switch (temp.Xmlb)
                            {
                                case "1":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                                case "2":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                                case "2.1":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                                case "2.2":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                                case "3":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                                case "4":
                                    sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|缺少其他项目清单明细\r\n", temp.Xmlb, temp.Mc));
                                    Err = ErrType.HasErr;
                                    break;
                            }
                        }
                    }
                }

                // An empty result means there is no Xmlb '1' entry and is read as 0. If conversion
                // throws, the exception is logged and 0 is used, so the checks below still run.
                try
                {
                    string temp = ExecXpathQuery(string.Format("/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='1']/@Je", Dwgcbh));
                    if (temp.Length == 0) temp = "0";
                    QtxmZlje = ConvertToDecimal(temp);
                }
                catch (Exception ex)
                {
                    QtxmZlje = 0.0M;
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                }


                try
                {
                    // XPath sum() over no nodes gives 0, so a unit without Zlje rows makes ChkZlje
                    // flag any nonzero Xmlb '1' amount.
                    sumZlje = ConvertToDecimal(ExecXpathQuery(string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Zlje/ZljeMx/@Zdje)", Dwgcbh)));
                }
                catch (Exception ex)
                {
                    sumZlje = 0.0M;
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                }
                ChkZlje(QtxmZlje, sumZlje);

                // Codes 2.1 and 2.2 are left out of the total, and so is an entry with no Xmlb
                // attribute, because != against a missing attribute is false. For example, Je
                // values 100 (1), 50 (2), 30 (2.1), 20 (2.2), 10 (3) and 5 (4) sum to 165. That
                // sum must match the Fyxlb '3' total under Fywj.
                string strsql = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[ @Xmlb!='2.1'][ @Xmlb!='2.2']/@Je)", Dwgcbh);
                string qtxmheji = ExecXpathQuery(strsql);
                strsql = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='3']/@Je)", Dwgcbh);
                string Fywjheji = ExecXpathQuery(strsql);
                ChkQtxmSum(qtxmheji, Fywjheji);//校验其它项目清单合计是否正确

                // These are passed as query text, not as results. ChkZygczg, ChkJrg and ChkZcbfwf
                // evaluate their arguments themselves, whereas ChkQtxmSum receives results already
                // evaluated.
                string Qtxmzygczgj = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='2.2']/@Je)", Dwgcbh);
                string Zygczg = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Zygczg/ZygczgMx/@Je)", Dwgcbh);
                ChkZygczg(Qtxmzygczgj, Zygczg);

                string Qtxmjrg = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='3']/@Je)", Dwgcbh);
                string Jrg = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Jrg/JrgBt/@Je)", Dwgcbh);
                ChkJrg(Qtxmjrg, Jrg);

                string Qtxmzcbfwf = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='4']/@Je)", Dwgcbh);
                // '*' takes Je from every child of Zcbfwf, whatever its element name.
                string Zcbfwf = string.Format("sum(/Gcxx[@Dwgcbh='{0}']/Zcbfwf/*/@Je)", Dwgcbh);
                ChkZcbfwf(Qtxmzcbfwf, Zcbfwf);
            }
        }

        //暂列金额
        public void ChkZlje(decimal sum, decimal mx)
        {
            // Compares the two decimals exactly; the message shows sum as the found value and mx
            // as the expected one, under the fixed Xmlb '1' code.
            if (sum != mx)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单明细合价(暂列金额)计算错误|{2}|期望值:{3}\r\n", "1", "暂列金额", sum, mx));
                Err = ErrType.HasErr;
            }
        }

        //其他项目清单合价
        public void ChkQtxmSum(string var1, string var2)
        {
            // Both arguments are already-evaluated sum strings, compared as text with case
            // ignored.
            if (string.Compare(var1, var2, true) != 0)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单合计计算错误|{2}|期望值:{3}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, var1, var2));
                Err = ErrType.HasErr;
            }
        }

        //专业工程暂估价
        public void ChkZygczg(string var1, string var2)
        {
            // Evaluates the two XPath expressions and compares the resulting strings, ignoring
            // case; the first is reported as found and the second as expected.
            string str1 = ExecXpathQuery(var1);
            string str2 = ExecXpathQuery(var2);
            if (string.Compare(str1, str2, true) != 0)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单明细:(专业工程暂估价)计算错误|{2}|期望值:{3}\r\n", "2.2", "专业工程暂估价", str1, str2));
                Err = ErrType.HasErr;
            }
        }

        //计日工
        public void ChkJrg(string var1, string var2)
        {
            // Same evaluate-and-compare steps as ChkZygczg, here for the Xmlb '3' total against
            // the Jrg/JrgBt total.
            string str1 = ExecXpathQuery(var1);
            string str2 = ExecXpathQuery(var2);
            if (string.Compare(str1, str2, true) != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单:(计日工合计)计算错误|{2}|期望值:{3}\r\n", "3", "计日工", str1, str2));
            }
        }

        //总包服务费
        public void ChkZcbfwf(string var1, string var2)
        {
            // Same evaluate-and-compare steps, here for the Xmlb '4' total against all Je values
            // under Zcbfwf.
            string str1 = ExecXpathQuery(var1);
            string str2 = ExecXpathQuery(var2);
            if (string.Compare(str1, str2, true) != 0)
            {
                sbError.Append(string.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) + string.Format("{0}|{1}|其他项目清单明细合价(总承包服务费)计算错误|{2}|期望值:{3}\r\n", "4", "总承包服务费", str1, str2));
                Err = ErrType.HasErr;
            }
        }
        //比较招标其他项目清单明细
        public void CompareZb(XmlDocument zbXml)
        {
            string zbsql = string.Format("/*/Gcxx[@Dwgcbh='{0}']/Qtxm/*", dwgc.Dwgcbh);
            XmlNodeList zbNodeList = ExecXmlNodeList(zbXml, zbsql);
            foreach (XmlNode xmlnode in zbNodeList)
            {
                XmlElement nd = xmlnode as XmlElement;
                // Non-element nodes and elements without attributes are skipped; a missing Mc,
                // Xmlb or Je becomes an empty string through GetAttribute.
                if (nd != null && nd.HasAttributes)
                {
                    this.zbQtxmMx.Add(new QtxmMx(nd.GetAttribute("Mc"), nd.GetAttribute("Xmlb"), nd.GetAttribute("Je")));
                }
            }
        }
    }
    /// <summary>
    /// Holds one reference entry's Mc, Xmlb and Je attribute values as raw strings.
    /// </summary>
    public class QtxmMx
    {
        public string Mc
        {
            get;
            set;
        }
        public string Xmlb
        {
            get;
            set;
        }
        public string Je
        {
            get;
            set;
        }
        public QtxmMx(string mc,string xmlb,string je) 
        {
            this.Mc = mc;
            this.Xmlb = xmlb;
            this.Je = je;
        }
    }
}
