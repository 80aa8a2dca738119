/*
 * Checks one unit project's fee file (Fywj): it records whether the file has any FywjMx rows and
 * checks that the Je values of categories 1–5 and 7 add up to the Je of category 6. The root
 * element is Dwgcxx when Globalspace.Qdgf is "2013清单", otherwise Gcxx. A mismatch or an exception
 * sets Err and adds a line to sbError.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{
    class Fywj : ChkBase
    {
        /// <summary>
        /// Holds the whole project record; Dwgcbh and Dwgcname are read from it.
        /// </summary>
        private Dwgcxx gcbh;
        /// <summary>
        /// 费用文件明细列表文件是否为空
        /// </summary>
        public bool FywjMxIsEmpty { get; set; }

        public Fywj(XPathNavigator nav)
        {
            this.nav = nav;
            FywjMxIsEmpty = false;
        }

        public void ChkError(Dwgcxx dwgcbh)
        {
            string xpath = "Gcxx";
            if (BelleTix.Globalspace.Qdgf == "2013清单")
            {
                xpath = "Dwgcxx";
            }
            gcbh = dwgcbh;
            // count() comes back as text; zero rows only sets the flag and adds no message.
            string countspath = string.Format("count(/" + xpath + "[@Dwgcbh='{0}']/Fywj/FywjMx)", gcbh.Dwgcbh);
            string coun= ExecXpathQuery(countspath);
            if (ConvertToInt(coun) == 0)
            {
                FywjMxIsEmpty = true;
            }

            //费用文件各费率检查
            try
            {
                string path = string.Format("/" + xpath + "[@Dwgcbh='{0}']/Fywj/*", gcbh.Dwgcbh);
                // Sets Err without a message when the path selects no nodes.
                ExecXpath(path);
                // The '001' placeholders are replaced with the real Dwgcbh, and the union is then
                // summed; e.g. Je 100, 20 and 5 in categories 1, 3 and 7 give total1 125, so
                // category 6 must also sum to 125.
                StringBuilder xpath2 = new StringBuilder("sum(/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='1']/@Je|/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='2']/@Je|/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='3']/@Je|/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='4']/@Je|/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='5']/@Je|/" + xpath + "[@Dwgcbh='001']/Fywj/FywjMx[@Fyxlb='7']/@Je)");
                xpath2 = xpath2.Replace("001", gcbh.Dwgcbh);
                decimal total1 = ConvertToDecimal(ExecXpathQuery(xpath2.ToString()));

                string xpath3 = string.Format("sum(/" + xpath + "[@Dwgcbh='{0}']/Fywj/FywjMx[@Fyxlb='6']/@Je)", gcbh.Dwgcbh);
                decimal total2 = ConvertToDecimal(ExecXpathQuery(xpath3));
                if (total1 != total2)
                {
                    Err = ErrType.HasErr;
                    // Shows the category 6 sum as the found value and the other categories' sum as
                    // the expected value.
                    sbError.Append(string.Format("{0}-{1}|{0}|{1}|单位工程费汇总表单位工程价格合计计算错误|{2}|期望值:{3}\r\n", gcbh.Dwgcbh, gcbh.Dwgcname, total2, total1));
                }
            }
            catch (Exception ex)
            {                
                Err = ErrType.HasErr;
                sbError.Append(string.Format("费用文件异常|{0}\r\n", ex.Message));
            }        
        }

        /// <summary>
        /// Evaluates the path twice; number, string or boolean results leave Err unchanged.
        /// </summary>
        public void ExecXpath(string xpath)
        {
            if (nav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")//获取的是节点且只有一个节点内存在时
            {
                if (((XPathNodeIterator)nav.Evaluate(xpath)).Count == 0)
                {
                    Err = ErrType.HasErr;
                }
            }

        }
    }
}
