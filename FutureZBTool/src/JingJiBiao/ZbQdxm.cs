/*
 * Validates one unit project inside a loaded tender bill XML document and records each problem it
 * finds. ChkError builds XPath queries rooted at the element named by value and filtered by the
 * Dwgcbh attribute, runs them through the navigator, and hands the text results to the Chk
 * helpers. On a problem, each helper appends a pipe-separated line
 * (name--code|field|field|message) to the inherited sbError buffer and sets Err to ErrType.HasErr.
 * The bill codes seen so far live in zbGcbh for the life of the instance, so duplicate codes are
 * caught across successive ChkError calls as well as within one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace JingJiBiao
{
    class ZbQdxm : Qdxm
    {
        /// <summary>
        /// Bill codes collected by ChkQdbm; nothing clears it, so it spans every ChkError call on
        /// this instance.
        /// </summary>
        List<string> zbGcbh;
        
        public ZbQdxm(XPathNavigator nav)
            : base(nav, null)
        {
            zbGcbh = new List<string>();
        }

        /// <summary>
        /// value is the root element name used in every query. A root of Dwgcxx adds day-work,
        /// other-item and measure checks, while any other root only gets a bill-title count check.
        /// The bill checks run only when Qdxm has child elements, but the fee-rate checks at the
        /// end always run.
        /// </summary>
        public void ChkError(string dwgcbh, string dwgcmc,string value)
        {
            #region 空处理
            string xpath = string.Format("count(/" + value + "[@Dwgcbh='{0}']/Qdxm/*)", dwgcbh); ;
            // A count of "0" means the unit has no bill items, so the whole empty-handling block
            // is skipped.
            if (ExecXpathQuery(xpath) != "0")
            {
                if (value == "Dwgcxx")
                {
                    // Day-work titles with Lb 4 must have no child elements; ChkJRGChild reports
                    // any non-zero count.
                    xpath = string.Format("count(/" + value + "[@Dwgcbh='{0}']/Jrg/JrgBt[@Lb='4']/*)", dwgcbh);
                    ChkJRGChild(dwgcbh, dwgcmc, ExecXpathQuery(xpath));
                    // Each repeat check pairs a query for all serial numbers (or codes) with a
                    // template whose {1} slot ChkRepeatItem fills with a duplicate value to fetch
                    // the names of the clashing rows.
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Jrg/JrgBt[@Lb!='4']/JrgMx/@Xh", dwgcbh);
                    string ex = "/" + value + "[@Dwgcbh='{0}']/Jrg/JrgBt[@Lb!='4']/JrgMx[@Xh='{1}']/@Mc";
                    string exy = "计日工序号重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Zygczg/ZygczgMx/@Xh", dwgcbh);
                    ex = "/" + value + "[@Dwgcbh='{0}']/Zygczg/ZygczgMx[@Xh='{1}']/@Mc";
                    exy = "其他项目清单中专业工程暂估表明细项序号存在重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Zlje/ZljeMx/@Xh", dwgcbh);
                    ex = "/" + value + "[@Dwgcbh='{0}']/Zlje/ZljeMx[@Xh='{1}']/@Mc";
                    exy = "其他项目清单中暂列金额明细项序号存在重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qtxm/QtxmMx/@Xh", dwgcbh);
                    ex = "/" + value + "[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xh='{1}']/@Mc";
                    exy = "其他项目明细项的序号存在重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Csxm/ZjCs/DjCsMx/@Bm", dwgcbh);
                    ex = "/" + value + "[@Dwgcbh='{0}']/Csxm/ZjCs/DjCsMx[@Bm='{1}']/@Mc";
                    exy = "单价措施清单措施“编码Bm”存在重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Csxm/ZjCs/ZjCsMx/@Bm", dwgcbh);
                    ex = "/" + value + "[@Dwgcbh='{0}']/Csxm/ZjCs/ZjCsMx[@Bm='{1}']/@Mc";
                    exy = "总价措施表中措施“编码Bm”存在重复";
                    ChkRepeatItem(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ex, exy);

                    // Totals checks: the other-items row with Xmlb 2.2 must equal the summed
                    // specialist-work amounts, and the row with Xmlb 1 must equal the summed Zdje
                    // values of the provisional-sum details.
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='2.2']/@Je", dwgcbh);
                    ex = string.Format("/" + value + "[@Dwgcbh='{0}']/Zygczg/ZygczgMx/@Je", dwgcbh);
                    exy = "其他项目清单中专业工程暂估价≠∑专业工程暂估表中明细金额";
                    ChkAreEqual(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ExecXpathQuery(ex), value, exy);
                    xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='1']/@Je", dwgcbh);
                    ex = string.Format("/" + value + "[@Dwgcbh='{0}']/Zlje/ZljeMx/@Zdje", dwgcbh);
                    exy = "其他项目清单中暂列金额≠∑暂列金额中明细金额";
                    ChkAreEqual(dwgcbh, dwgcmc, ExecXpathQuery(xpath), ExecXpathQuery(ex), value, exy);
                }
                else
                {
                    // Roots other than Dwgcxx only need at least one QdBt title directly under
                    // Qdxm.
                    xpath = string.Format("count(/" + value + "[@Dwgcbh='{0}']/Qdxm/QdBt)", dwgcbh);
                    ChkQdbtCount(dwgcbh, dwgcmc, ExecXpathQuery(xpath));
                }
        
                xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qdxm//QdBt[@Mc='']/@Mc", dwgcbh);
                ChkQdbtMc(dwgcbh, dwgcmc, ExecXpathQuery(xpath));

                // Only non-empty codes go to ChkQdbm; rows with empty codes are listed by serial
                // number in the next check.
                xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm!='']/@Qdbm", dwgcbh);
                ChkQdbm(dwgcbh, dwgcmc, ExecXpathQuery(xpath), value);

                xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='']/@Xh", dwgcbh);
                ChkQdbmEmpty(dwgcbh, dwgcmc, GetExecXpathStrings(xpath));

                xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qdxm//Qdmx[@Dw='']/@Xh", dwgcbh);
                ChkDw(dwgcbh, dwgcmc, GetExecXpathStrings(xpath));
            }
            #endregion

            // Fee-rate checks: fee rows with an empty Fl are listed by Xh, and empty-rate measure
            // elements are passed as nodes so that ChkCsxm can read their Xh and Mc.
            xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Gfsj/*[(@Fl='')]/@Xh", dwgcbh);
            ChkGfsj(dwgcbh, dwgcmc, GetExecXpathStrings(xpath));

            xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Csxm//*[(@Fl='')]", dwgcbh);
            ChkCsxm(dwgcbh, dwgcmc, ExecXPathNodeIterator(xpath));
        }
        /// <summary>
        /// 检查列表金额和明细金额是否相等
        /// </summary>
        /// <param name="p">列表金额</param>
        /// <param name="p_2">明细金额</param>
        private void ChkAreEqual(string dwgcbh, string dwgcmc, string p, string p_2,string value,string errorInfo)
        {
            // p_2 may hold several amounts separated by CR, LF or ';'. Each piece is converted
            // through double into decimal and summed, so "60;40" gives 100, which matches a p of
            // "100" and logs nothing.
            char[] spli_0 = new char[] { '\r', '\n', ';' };
            string[] s_0 = p_2.Split(spli_0);
            decimal sum = 0;
            foreach (string s in s_0)
            {
                sum += (decimal)Convert.ToDouble(s);
            }

            // On a mismatch, both the listed amount and the computed sum are written into the
            // error line.
            if ((decimal)Convert.ToDouble(p) != sum)
            {
                sbError.Append(string.Format("{0}--{1}|{2}|{3}|{4}\r\n", dwgcmc, dwgcbh, p, sum.ToString(),errorInfo));
                Err = ErrType.HasErr;
            }
        }
        /// <summary>
        /// Reports the second and later occurrences of each piece of msg. For "1;2;1", the second
        /// "1" formats execXpathValue with dwgcbh and "1", and one error line is written per name
        /// that query returns. An empty piece is stored once and never reported.
        /// </summary>
        private void ChkRepeatItem(string dwgcbh, string dwgcmc, string msg,string execXpathValue,string errorInfo)
        {
            char[] spli_0 = new char[] { '\r', '\n', ';' };
            string[] s_0 = msg.Split(spli_0);
            List<string> _s0 = new List<string>();
            foreach (string s in s_0)
            {
                if (!_s0.Contains(s))
                {
                    _s0.Add(s);
                }
                else if (s.CompareTo("") != 0)
                {
                    string xpath = string.Format(execXpathValue, dwgcbh, s);
                    char[] spli_1 = new char[] { '\r', ';', '\n' };
                    string[] s_1 = ExecXpathQuery(xpath).Split(spli_1);
                    foreach (string s2 in s_1)
                    {
                        sbError.Append(string.Format("{0}--{1}|{2}|{3}|{4}\r\n", dwgcmc, dwgcbh, s, s2,errorInfo));
                        Err = ErrType.HasErr;
                    }
                }
            }
        }

        /// <summary>
        /// msg is a count as text; any value above zero is an error.
        /// </summary>
        private void ChkJRGChild(string dwgcbh, string dwgcmc, string msg)
        {
            if (Convert.ToDouble(msg) > 0)
            {
                sbError.Append(string.Format("{0}--{1}|  |  |管理费利润存在明细项\r\n", dwgcmc, dwgcbh));
                Err = ErrType.HasErr;
            }
        }

        /// <summary>
        /// Same duplicate logic as ChkRepeatItem, but checked against zbGcbh, so a code already
        /// seen in an earlier unit project is also reported. The names come from every Qdmx row
        /// carrying that code.
        /// </summary>
        public void ChkQdbm(string gcbh, string gcmc, string msg, string value)
        {
            char[] spli_0 = new char[] { '\r', '\n', ';' };
            string[] s_0 = msg.Split(spli_0);
            foreach (string s in s_0)
            {
                if (!zbGcbh.Contains(s))
                {
                    zbGcbh.Add(s);
                }
                else if (s.CompareTo("") != 0)
                {
                    string xpath = string.Format("/" + value + "[@Dwgcbh='{0}']/Qdxm//Qdmx[@Qdbm='{1}']/@Mc", gcbh, s);
                    char[] spli_1 = new char[] { '\r', ';', '\n' };
                    string[] s_1 = ExecXpathQuery(xpath).Split(spli_1);
                    foreach (string s2 in s_1)
                    {
                        sbError.Append(string.Format("{0}--{1}|{2}|{3}|清单编码重码\r\n", gcmc, gcbh, s, s2));
                        Err = ErrType.HasErr;
                    }
                }
            }
        }

        /// <summary>
        /// These single-string checks treat any non-empty query result as an error and copy that
        /// result into the error line.
        /// </summary>
        public void ChkQdbtMc(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|分部分项清单|标题为空:{0}\r\n", gcmc, gcbh, msg));
            }
        }
        /// <summary>
        /// msg is the QdBt count as text; only exactly "0" is reported.
        /// </summary>
        public void ChkQdbtCount(string gcbh, string gcmc, string msg)
        {
            if (msg == "0")
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|分部分项清单|清单项目标题是为空\r\n", gcmc, gcbh, msg));
            }
        }

        public void ChkQdbmEmpty(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|分部分项清单|清单编号为空,\r\n", gcmc, gcbh, msg));
            }
        }

        public void ChkDw(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|分部分项清单|计量单位为空\r\n", gcmc, gcbh, msg));
            }
        }


        public void ChkSl(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|分部分项清单|工程量为空(或为零)\r\n", gcmc, gcbh, msg));
            }
        }


        public void ChkGfsj(string gcbh, string gcmc, string msg)
        {
            if (msg.Length != 0)
            {
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{0}--{1}|{2}|规费、税金|费率为空\r\n", gcmc, gcbh, msg));
            }
        }

        /// <summary>
        /// A non-empty iterator writes a header line first. Each hit is turned back into an
        /// XmlElement through IHasXmlNode, which needs a navigator created over an XmlDocument.
        /// Nodes that are not elements are logged as warnings and skipped, and only elements with
        /// attributes produce an error carrying Xh and Mc.
        /// </summary>
        public void ChkCsxm(string gcbh, string gcmc, XPathNodeIterator msg)
        {
            if (msg.Count > 0)
            {
                sbError.Append(string.Format("招标文件措施项目|\r\n"));
                while (msg.MoveNext())
                {
                    System.Xml.XmlElement xmlEle = ((System.Xml.IHasXmlNode)msg.Current).GetNode() as System.Xml.XmlElement;
                    if (xmlEle == null)
                    {
                        BelleTix.Log.WriteLog(BelleTix.LogType.Warning, "招标文件措施项目费率返回的结点无效");
                        continue;
                    }

                    if (xmlEle.HasAttributes)
                    {
                        Err = ErrType.HasErr;
                        sbError.Append(string.Format("{0}--{1}|序号：{2}|{3}|费率为空\r\n", gcmc, gcbh, xmlEle.GetAttribute("Xh"), xmlEle.GetAttribute("Mc")));
                    }
                }
            }
        }

        /// <summary>
        /// Evaluate returns a node iterator for node-set expressions and a scalar for expressions
        /// such as count(), and the runtime type name picks the branch. The iterator branch
        /// evaluates the expression again for a fresh iterator and ends each node value with a
        /// full-width '；', so three serial numbers give "1；2；3；". A count comes back as its number
        /// text.
        /// </summary>
        public string GetExecXpathStrings(string xpath)
        {
            string msg = "";
            if (nav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")
            {
                XPathNodeIterator it = (XPathNodeIterator)nav.Evaluate(xpath);
                while (it.MoveNext())
                {
                    msg += string.Format("{0}；", it.Current.Value);
                }

            }
            else
            {
                msg = string.Format("{0}", nav.Evaluate(xpath));
            }
            return msg;
        }
    }
}
