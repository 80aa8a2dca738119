/*
 * Checks the other-items section of one unit project: the category totals listed in Qtxm must
 * equal the sums of the detail tables Zlje, Zygczg, Jrg and Zcbfwf. ChkError visits every child
 * element. QtxmMx adds Qtxm rows into category totals, and QtxmMxMx sums each detail table into
 * its own field. The five pairs are compared only after all children are seen, so element order
 * does not matter. Every failed comparison sets Err and is written to sbError.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// 其他项目
    /// </summary>
    class ThirteenQtxm : ChkBase
    {
        //存放比较错误及核算规则
        private StringBuilder compareMsg;

        private XmlDocument zbxml;

        private decimal decJeTemp = 0;
        /// <summary>
        /// Category totals taken from Qtxm rows. They are never reset, so they accumulate across
        /// every Qtxm element and every call on this instance.
        /// </summary>
        private decimal decQtxmZgj = 0;
        /// <summary>
        /// Sum of the 2.1 and 2.2 rows, which the category 2 total must equal.
        /// </summary>
        private decimal decQtxmmxZgjHj = 0;
        private decimal decQtxmZlje = 0;
        /// <summary>
        /// Detail table sums, each zeroed just before its table is summed.
        /// </summary>
        private decimal decZljeMxHj = 0;
        private decimal decQtxmZygczg = 0;
        private decimal decZygczgMxHj = 0;
        private decimal decQtxmJrg = 0;
        private decimal decJrgMxHj = 0;
        private decimal decQtxmZcbfwf = 0;
        private decimal decZcbfwfMxHj = 0;

        private string strLb = "";

        internal ThirteenQtxm(XmlDocument zb)
        {
            compareMsg = new StringBuilder();
            zbxml = zb;
        }

        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            foreach (XmlNode item in dwgcChildNodes)
            {
                if (XmlNodeType.Element == item.NodeType)
                {
                    if (item.LocalName.Equals("Qtxm", StringComparison.CurrentCultureIgnoreCase))
                    {
                        QtxmMx(dwgcInfo, item);
                    }
                    else if (item.LocalName.Equals("Zlje", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Zeroed before summing, so if a table appears twice only the last one
                        // counts. A missing table leaves 0, so any nonzero matching total in Qtxm
                        // is reported. This table reads Zdje where the others read Je.
                        decZljeMxHj = 0;
                        QtxmMxMx(item, "Zdje", ref decZljeMxHj);
                    }
                    else if (item.LocalName.Equals("Zygczg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        decZygczgMxHj = 0;
                        QtxmMxMx(item, "Je", ref decZygczgMxHj);
                    }
                    else if (item.LocalName.Equals("Jrg", StringComparison.CurrentCultureIgnoreCase))
                    {
                        decJrgMxHj = 0;
                        QtxmMxMx(item, "Je", ref decJrgMxHj);
                    }
                    else if (item.LocalName.Equals("Zcbfwf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        decZcbfwfMxHj = 0;
                        QtxmMxMx(item, "Je", ref decZcbfwfMxHj);
                    }
                }
            }

            this.CompareJeZgj(dwgcInfo, decQtxmZgj, decQtxmmxZgjHj, "其他项目清单中暂估价金额≠材料暂估价+专业工程暂估价");
            this.CompareJeZgj(dwgcInfo, decQtxmZlje, decZljeMxHj, "其他项目清单中暂列金额≠暂列金额中明细金额之和");
            this.CompareJeZgj(dwgcInfo, decQtxmZygczg, decZygczgMxHj, "其他项目清单中专业工程暂估价≠专业工程暂估表中明细金额之和");
            this.CompareJeZgj(dwgcInfo, decQtxmJrg, decJrgMxHj, "其他项目清单中的计日工金额≠计日工标题明细金额之和");
            this.CompareJeZgj(dwgcInfo, decQtxmZcbfwf, decZcbfwfMxHj, "其他项目清单中总承包服务费≠总承包服务费表中明细金额之和");

            this.sbError.Append(this.compareMsg.ToString());
        }

        private void QtxmMx(Dwgcxx dwgcInfo, XmlNode nodeItem)
        {
            XmlNodeList qtxmChild = nodeItem.ChildNodes;
            // Only a Qtxm with no child nodes at all is reported. The method then adds nothing,
            // and the five comparisons still run afterwards.
            if (qtxmChild.Count == 0)
            {
                this.Err = ChkBase.ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）||其他项目清单|缺少其他项目清单明细\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                return;
            }
            foreach (XmlNode item in qtxmChild)
            {
                if (XmlNodeType.Element == item.NodeType)
                {
                    strLb = FileImage.GetNodeAttriValue(item, "Xmlb");
                    decJeTemp = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Je"), 2);
                    // Example: rows 2 = 500, 2.1 = 300 and 2.2 = 200 give decQtxmZgj 500,
                    // decQtxmmxZgjHj 500 and decQtxmZygczg 200, so the Zygczg table must also sum
                    // to 200. Rows with an empty or other Xmlb value are skipped.
                    if (!string.IsNullOrEmpty(strLb))
                    {
                        if (strLb.Equals("1"))
                        {
                            decQtxmZlje += decJeTemp;
                        }
                        else if (strLb.Equals("2"))
                        {
                            decQtxmZgj += decJeTemp;
                        }
                        else if (strLb.Equals("2.1"))
                        {
                            decQtxmmxZgjHj += decJeTemp;
                        }
                        else if (strLb.Equals("2.2"))
                        {
                            decQtxmmxZgjHj += decJeTemp;
                            decQtxmZygczg += decJeTemp;
                        }
                        else if (strLb.Equals("3"))
                        {
                            decQtxmJrg += decJeTemp;
                        }
                        else if (strLb.Equals("4"))
                        {
                            decQtxmZcbfwf += decJeTemp;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds the named amount attribute of each element child to decMxHj. The caller zeroes
        /// decMxHj first.
        /// </summary>
        private void QtxmMxMx(XmlNode nodeItem, string strJeAttrName, ref decimal decMxHj)
        {
            foreach (XmlNode item in nodeItem.ChildNodes)//明细
            {
                if (XmlNodeType.Element == item.NodeType)
                {
                    decJeTemp = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, strJeAttrName), 2);
                    decMxHj += decJeTemp;
                }
            }
            return;
        }

        private void CompareJeZgj(Dwgcxx dwgcInfo, decimal decErrJe, decimal decRightJe, string strErr)
        {
            // The tolerance requires two-decimal values to be equal. The item column of the
            // message is left empty.
            if (Math.Abs(decErrJe - decRightJe) > 0.0005M)
            {
                this.Err = ChkBase.ErrType.HasErr;
                this.sbError.Append(string.Format("{1}（{0}）||其他项目清单|{4}|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decErrJe, decRightJe, strErr));
            }
        }
    }
}
