/*
 * Checks the cost summary (Fywj) of one unit project against its detail sections Qdxm, Csxm and
 * Qtxm and against the summary's own subtotals. ChkError hands each matching child element to
 * FywjMx, QdxmMx, CsxmMx or QtxmMx. These add amounts into instance fields, with summary totals on
 * one side and detail sums on the other. Only after all children are read does ChkError compare
 * the field pairs through CompareJeZgj, so the order of the sections in the XML does not affect
 * those checks. FywjMx also checks the summary's grand totals itself, reading the sibling Fbrgycl
 * section for that. Any exception becomes a single error line.
 */
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// All totals are instance fields that start at zero in a new instance and are only added to,
    /// so the pairs compared in ChkError reflect everything read so far by this instance.
    /// </summary>
    internal class ThirteenFywj : ChkBase
    {
        /// <summary>
        /// 单项工程填写的金额
        /// </summary>
        private decimal decDwgcJe;

        /// <summary>
        /// 单位工程费明细的金额和
        /// </summary>
        private decimal decMxJeHj;

        /// <summary>
        /// 单项工程填写的暂估价
        /// </summary>
        private decimal decDwgcZgj;

        /// <summary>
        /// 单位工程费明细的暂估价和
        /// </summary>
        private decimal decMxZgjHj;

        /// <summary>
        /// decJeTemp and decZgjTemp hold the current row's amount (Je, or Zhhj for DjCs rows) and
        /// Zgj. They are scratch values shared by FywjMx, CsxmMx and QtxmMx.
        /// </summary>
        private decimal decJeTemp;

        private decimal decZgjTemp;

        /// <summary>
        /// Running sum of Hj over all Fbrgycl items, read in FywjMx.
        /// </summary>
        private decimal decHjTemp;

        /// <summary>
        /// decHjTemp divided by 1.01 and rounded to two places; it enters the grand-total check in
        /// FywjMx.
        /// </summary>
        private decimal decZHjTemp;

        /// <summary>
        /// 分部分项费用
        /// </summary>
        private decimal decQdxmJe;

        /// <summary>
        /// 分部分项明细
        /// </summary>
        private decimal decQdxmMxJeHj;

        /// <summary>
        /// 分部分项暂估费
        /// </summary>
        private decimal decQdxmZgj;

        /// <summary>
        /// 分部分项暂估费明细
        /// </summary>
        private decimal decQdxmMxZgjHj;

        /// <summary>
        /// 安全文明施工费
        /// </summary>
        private decimal decDwgcAqwmf;

        /// <summary>
        /// 安全文明施工费明细
        /// </summary>
        private decimal decAqwmfMxHj;

        /// <summary>
        /// 其他项目
        /// </summary>
        private decimal decDwgcQtxm;

        /// <summary>
        /// 其他项目明细
        /// </summary>
        private decimal decQtxmMxHj;

        /// <summary>
        /// 暂列金额
        /// </summary>
        private decimal decDwgcZlje;

        /// <summary>
        /// 暂列金额明细
        /// </summary>
        private decimal decZljeMxHj;

        /// <summary>
        /// 专业工程暂估
        /// </summary>
        private decimal decDwgcZygczg;

        /// <summary>
        /// 专业工程暂估明细
        /// </summary>
        private decimal decZygczgMxHj;

        /// <summary>
        /// 计日工
        /// </summary>
        private decimal decDwgcJrg;

        /// <summary>
        /// 计日工明细
        /// </summary>
        private decimal decJrgMxHj;

        /// <summary>
        /// 总承包服务费
        /// </summary>
        private decimal decDwgcZcbfwf;

        /// <summary>
        /// 总承包服务费明细
        /// </summary>
        private decimal decZcbfwfMxHj;

        /// <summary>
        /// 措施项目
        /// </summary>
        private decimal decDwgcCsxm;

        /// <summary>
        /// 措施项目明细
        /// </summary>
        private decimal decCsxmMxHj;

        /// <summary>
        /// 措施项目暂估价
        /// </summary>
        private decimal decCsxmDjCsZgj;

        /// <summary>
        /// 措施项目暂估明细
        /// </summary>
        private decimal decDjCsMxZgjHj;

        /// <summary>
        /// 总价措施
        /// </summary>
        private decimal decDwgcZjCs;

        /// <summary>
        /// 总价措施明细
        /// </summary>
        private decimal decZjCsMxHj;

        /// <summary>
        /// 单价措施
        /// </summary>
        private decimal decDwgcDjCs;

        /// <summary>
        /// 单价措施明细
        /// </summary>
        private decimal decDjCsMxHj;

        /// <summary>
        /// 措施项目暂估价
        /// </summary>
        private decimal decCsxmZgj;

        /// <summary>
        /// 其他项目暂估明细和
        /// </summary>
        private decimal decQtxmZgj;

        /// <summary>
        /// 专业工程暂估价
        /// </summary>
        private decimal decZygczgZgj;

        /// <summary>
        /// 单位工程费明细为空
        /// </summary>
        public bool FywjMxIsEmpty { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        private string strLb = "";

        /// <summary>
        /// 初始化
        /// </summary>
        internal ThirteenFywj()
        {
            // Stays false unless FywjMx meets an Fywj element without child nodes.
            FywjMxIsEmpty = false;
        }

        /// <summary>
        /// dwgcInfo supplies the number and name that start each message line, and dwgcChildNodes
        /// are the unit project's child nodes. Child elements with other names are ignored.
        /// </summary>
        internal void ChkError(Dwgcxx dwgcInfo, System.Xml.XmlNodeList dwgcChildNodes)
        {
            try
            {
                // Element names are matched ignoring case. If a section appears more than once,
                // each occurrence adds to the same totals.
                foreach (System.Xml.XmlNode nodeItem in dwgcChildNodes)
                {
                    if (System.Xml.XmlNodeType.Element == nodeItem.NodeType)
                    {
                        if (nodeItem.LocalName.Equals("Fywj", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            FywjMx(dwgcInfo, nodeItem); //单位工程费
                        }
                        else if (nodeItem.LocalName.Equals("Qdxm", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            QdxmMx(nodeItem); //分部分项工程费明细
                        }
                        else if (nodeItem.LocalName.Equals("Csxm", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            CsxmMx(nodeItem); //措施项目明细
                        }
                        else if (nodeItem.LocalName.Equals("Qtxm", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            QtxmMx(nodeItem); //其他项目明细
                        }
                    }
                }

                //列入单位工程费汇总表中的金额应等于列入其他项目清单明细表中的合计金额
                CompareJeZgj(dwgcInfo, decDwgcAqwmf, decAqwmfMxHj, "单位工程费汇总表安全文明施工费≠总价措施安全文明施工费");
                // In each check the first amount is reported as found and the second as expected.
                // The checks run even when a section is absent, in which case its totals are zero,
                // so a nonzero summary amount without its detail section is reported.
                CompareJeZgj(dwgcInfo, decDwgcZlje, decZljeMxHj, "单位工程费汇总表暂列金额≠其他项目暂列金额");
                CompareJeZgj(dwgcInfo, decDwgcZygczg, decZygczgMxHj, "单位工程费汇总表专业工程暂估≠其他项目专业工程暂估");
                CompareJeZgj(dwgcInfo, decDwgcJrg, decJrgMxHj, "单位工程费汇总表计日工≠其他项目计日工");
                CompareJeZgj(dwgcInfo, decDwgcZcbfwf, decZcbfwfMxHj, "单位工程费汇总表总承包服务费≠其他项目总承包服务费");

                //列入分部分项工程费和单价措施项目费的金额应等于分部分项工程和单价措施项目清单中的金额
                CompareJeZgj(dwgcInfo, decQdxmJe, decQdxmMxJeHj, "单位工程费汇总表分部分项费用≠分部分项清单明细综合合价之和");
                // decCsxmMxHj is the sum of the summary's own 2.1 and 2.2 rows, so this compares
                // the row 2 amount with those two rows rather than with the Csxm details.
                CompareJeZgj(dwgcInfo, decDwgcCsxm, decCsxmMxHj, "单位工程费汇总表措施项目费用≠单位工程总价措施合价+单位工程单价措施合价");
                // decDjCsMxHj sums the Zhhj of DjCs rows, and decZjCsMxHj sums ZjCs rows except
                // those with Xmlb 1.1 and 1.2.
                CompareJeZgj(dwgcInfo, decDwgcDjCs, decDjCsMxHj, "单位工程费汇总表单价措施项目费用≠单价措施清单明细综合合价之和");
                CompareJeZgj(dwgcInfo, decDwgcZjCs, decZjCsMxHj, "单位工程费汇总表总价措施项目费用≠总价措施明细措施费之和");

                //列入单位（专业）工程费汇总表中的分部分项工程费中的暂估费和措施项目中的单价中暂估价，应当等于分部分项工程和措施项目清单中综合单价中的暂估价
                CompareJeZgj(dwgcInfo, decQdxmZgj, decQdxmMxZgjHj, "单位工程费汇总表中分部分项暂估费≠分部分项清单暂估价之和");
                CompareJeZgj(dwgcInfo, decCsxmDjCsZgj, decDjCsMxZgjHj, "单位工程费汇总表中措施项目暂估价≠单价措施项目暂估价之和");

                //单位工程费汇总表中的其他项目清单费，应等于列入其他项目清单费各块明细表中的合计之和
                CompareJeZgj(dwgcInfo, decDwgcQtxm, decQtxmMxHj, "单位工程费汇总表中其他项目清单费≠其他项目清单中各明细项金额之和");

                //单位（专业）工程费汇总表中措施项目和其他项目清单暂估价金额，应分别等于同一单位工程费汇总表中单价措施项目和专业工程暂估价的合计金额
                CompareJeZgj(dwgcInfo, decCsxmZgj, decCsxmDjCsZgj, "单位工程费汇总表中措施项目暂估价≠单位工程费汇总表单价措施暂估价");
                // Both sides here come from the summary: the previous check compares row 2 Zgj
                // with row 2.1 Zgj, and this one compares row 3 Zgj with the sum of the 3.2 rows'
                // Zgj.
                CompareJeZgj(dwgcInfo, decQtxmZgj, decZygczgZgj, "单位工程费汇总表中其他项目清单暂估价≠单位工程费汇总表专业工程暂估价");
            }
            catch (System.Exception ex)
            {
                // The exception ends the remaining checks. Lines already written stay in sbError,
                // and the exception message is appended as one line.
                Err = ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）||单位工程费汇总表|符合性检查出现异常：{2}\r\n", dwgcInfo.Dwgcbh,
                    dwgcInfo.Dwgcname, ex.Message));
            }
        }

        /// <summary>
        /// 单位工程费明细
        /// </summary>
        /// <param name="nodeItem"></param>
        private void FywjMx(Dwgcxx dwgcInfo, System.Xml.XmlNode nodeItem)
        {
            // An Fywj element with no child nodes only sets FywjMxIsEmpty and skips the
            // grand-total checks. A node holding only whitespace or comments counts as having
            // children and is checked with zero totals.
            if (nodeItem.HasChildNodes)
            {
                foreach (System.Xml.XmlNode item in nodeItem.ChildNodes)
                {
                    if (System.Xml.XmlNodeType.Element == item.NodeType)
                    {
                        // Reset for each row so that a row lacking Fyxlb, Je or Zgj does not
                        // inherit values from the previous row.
                        strLb = "";
                        decJeTemp = 0;
                        decZgjTemp = 0;
                        foreach (System.Xml.XmlAttribute xa in item.Attributes)
                        {
                            if (xa.LocalName.Equals("Fyxlb", System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                strLb = xa.Value;
                                FileImage.GetXmlValue(ref strLb, true);
                            }
                            else if (xa.LocalName.Equals("Je", System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                decJeTemp = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                            }
                            else if (xa.LocalName.Equals("Zgj", System.StringComparison.CurrentCultureIgnoreCase))
                            {
                                decZgjTemp = DataTypeConvert.ConvertToDecimal(xa.Value, 2);
                            }
                        }

                        // Fyxlb values are matched exactly as strings after GetXmlValue, so only
                        // the listed labels count; any other label, or an empty one, is skipped.
                        if (!string.IsNullOrEmpty(strLb))
                        {
                            // Only rows 1, 2, 3, 4, 5 and 7 feed decMxJeHj, and only rows 1, 2 and
                            // 3 feed decMxZgjHj. The dotted sub-rows feed only their own totals
                            // for the cross checks in ChkError. Example: rows 1=1000, 2=300,
                            // 2.1=200 and 3=50 give decMxJeHj 1350, and the 2.1 row counts only in
                            // decDwgcDjCs and decCsxmMxHj.
                            if (strLb.Equals("1"))
                            {
                                //分部分项工程费
                                decQdxmJe += decJeTemp;
                                decQdxmZgj += decZgjTemp;

                                decMxJeHj += decJeTemp;
                                decMxZgjHj += decZgjTemp;
                            }
                            else if (strLb.Equals("2"))
                            {
                                //措施项目费
                                decDwgcCsxm += decJeTemp;
                                decMxJeHj += decJeTemp;
                                decMxZgjHj += decZgjTemp;

                                decCsxmZgj += decZgjTemp;
                            }
                            else if (strLb.Equals("2.1"))
                            {
                                //其中：单价措施项目工程费
                                decDwgcDjCs += decJeTemp;
                                decCsxmMxHj += decJeTemp;
                                decCsxmDjCsZgj += decZgjTemp;
                            }
                            else if (strLb.Equals("2.2"))
                            {
                                //总价措施项目费
                                decDwgcZjCs += decJeTemp;
                                decCsxmMxHj += decJeTemp;
                            }
                            else if (strLb.Equals("2.2.1"))
                            {
                                //安全文明施工费
                                decDwgcAqwmf += decJeTemp;
                            }
                            else if (strLb.Equals("3"))
                            {
                                //其他项目费
                                decDwgcQtxm += decJeTemp;
                                decMxJeHj += decJeTemp;
                                decMxZgjHj += decZgjTemp;
                                decQtxmZgj += decZgjTemp;
                            }
                            else if (strLb.Equals("3.1"))
                            {
                                //暂列金额
                                decDwgcZlje += decJeTemp;
                            }
                            else if (strLb.Equals("3.2"))
                            {
                                //专业工程暂估
                                decDwgcZygczg += decJeTemp;
                                // Within each 3.2 row, Zgj must equal Je; Zgj is reported as found
                                // and Je as expected.
                                CompareJeZgj(dwgcInfo, decZgjTemp, decJeTemp, "单位工程费汇总表专业工程金额≠单位工程费汇总表专业工程暂估价");

                                decZygczgZgj += decZgjTemp;
                            }
                            else if (strLb.Equals("3.3"))
                            {
                                //计日工
                                decDwgcJrg += decJeTemp;
                            }
                            else if (strLb.Equals("3.4"))
                            {
                                //总承包服务费
                                decDwgcZcbfwf += decJeTemp;
                            }
                            else if (strLb.Equals("4") || strLb.Equals("5") || strLb.Equals("7"))
                            {
                                decMxJeHj += decJeTemp;
                            }
                            else if (strLb.Equals("6"))
                            {
                                // Row 6 holds the declared totals. It is assigned, not added, so
                                // when there are several such rows the last one is used.
                                decDwgcJe = decJeTemp;
                                decDwgcZgj = decZgjTemp;
                            }
                        }
                    }
                }

                //取得发包人提供材料的和
                foreach (System.Xml.XmlNode item in nodeItem.ParentNode.ChildNodes)
                {
                    // Searches the siblings of Fywj, so Fbrgycl must be a child of the same unit
                    // project node; all Fbrgycl elements found there are summed.
                    if (System.Xml.XmlNodeType.Element == item.NodeType &&
                        item.LocalName.Equals("Fbrgycl", System.StringComparison.CurrentCultureIgnoreCase) &&
                        item.HasChildNodes)
                    {
                        foreach (System.Xml.XmlNode childItem in item.ChildNodes)
                        {
                            if (System.Xml.XmlNodeType.Element == childItem.NodeType)
                            {
                                foreach (System.Xml.XmlAttribute childItemXA in childItem.Attributes)
                                {
                                    if (childItemXA.LocalName.Equals("Hj",
                                        System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // decHjTemp is a field and is added to, not reset, on each
                                        // FywjMx call.
                                        decHjTemp +=
                                            DataTypeConvert.ConvertToDecimal(childItemXA.Value, 2);
                                    }
                                }
                            }
                        }
                    }
                }

                // Math.Round without a mode rounds half to even. Example: Hj values summing to
                // 101.00 give 100.00.
                decZHjTemp = System.Math.Round(decHjTemp / 1.01M, 2);
                // The check passes when decDwgcJe plus decZHjTemp is within 0.0005 of decMxJeHj.
                // Example: row 6 Je 900, rows 1 to 7 summing to 1000 and decZHjTemp 100 give 900 -
                // 1000 + 100 = 0, so there is no error. The message shows decDwgcJe as found and
                // decMxJeHj as expected, without decZHjTemp.
                if (System.Math.Abs(decDwgcJe - decMxJeHj + decZHjTemp) > new decimal(5, 0, 0, false, 4))
                {
                    Err = ChkBase.ErrType.HasErr;
                    sbError.Append(
                        string.Format("{1}（{0}）||单位工程费汇总表|单位工程金额合计计算错误|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, decDwgcJe, decMxJeHj));
                }

                // Zgj totals are compared directly, row 6 Zgj against the sum of Zgj on rows 1, 2
                // and 3.
                if (System.Math.Abs(decDwgcZgj - decMxZgjHj) > new decimal(5, 0, 0, false, 4))
                {
                    Err = ChkBase.ErrType.HasErr;
                    sbError.Append(string.Format("{1}（{0}）||单位工程费汇总表|单位工程暂估价合计计算错误|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, decDwgcZgj, decMxZgjHj));
                }
            }
            else
            {
                FywjMxIsEmpty = true;
            }
        }

        /// <summary>
        /// 分部分项工程费明细
        /// </summary>
        /// <param name="nodeItem"></param>
        private void QdxmMx(System.Xml.XmlNode nodeItem)
        {
            // Sums Zhhj and Zgj of Qdmx elements directly under Qdxm and of every element child of
            // each QdBt group. The children of a QdBt are summed without checking their names.
            if (nodeItem.HasChildNodes)
            {
                foreach (System.Xml.XmlNode item in nodeItem.ChildNodes)
                {
                    if (System.Xml.XmlNodeType.Element == item.NodeType)
                    {
                        if (item.LocalName.Equals("QdBt", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            foreach (System.Xml.XmlNode itemChild in item.ChildNodes)
                            {
                                if (System.Xml.XmlNodeType.Element == itemChild.NodeType)
                                {
                                    decQdxmMxJeHj += DataTypeConvert.ConvertToDecimal(
                                        FileImage.GetNodeAttriValue(itemChild, "Zhhj"), 2);
                                    decQdxmMxZgjHj += DataTypeConvert.ConvertToDecimal(
                                        FileImage.GetNodeAttriValue(itemChild, "Zgj"), 2);
                                }
                            }

                            // A QdBt element is not tested again as Qdmx.
                            continue;
                        }

                        if (item.LocalName.Equals("Qdmx", System.StringComparison.CurrentCultureIgnoreCase))
                        {
                            decQdxmMxJeHj += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Zhhj"),
                                2);
                            decQdxmMxZgjHj += DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Zgj"),
                                2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 措施项目明细
        /// </summary>
        /// <param name="nodeItem"></param>
        private void CsxmMx(System.Xml.XmlNode nodeItem)
        {
            // There is no HasChildNodes test here, and an empty ChildNodes list simply ends the
            // loop with nothing added.
            foreach (System.Xml.XmlNode item in nodeItem.ChildNodes)
            {
                if (System.Xml.XmlNodeType.Element == item.NodeType)
                {
                    if (item.LocalName.Equals("ZjCs", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (System.Xml.XmlNode itemChild in item.ChildNodes)
                        {
                            if (System.Xml.XmlNodeType.Element == itemChild.NodeType)
                            {
                                // strLb holds the row's Xmlb here, overwriting any Fyxlb value
                                // left by FywjMx.
                                strLb = ZTBCommonLib.FileImage.GetNodeAttriValue(itemChild, "Xmlb");
                                decJeTemp =
                                    ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                        ZTBCommonLib.FileImage.GetNodeAttriValue(itemChild, "Je"), 2);
                                // ZjCs rows with Xmlb 1.1 or 1.2, or without Xmlb, are left out of
                                // decZjCsMxHj, and a row with Xmlb 1 counts both there and in
                                // decAqwmfMxHj. Example: rows 1=80, 1.1=50, 1.2=30 and 2=20 give
                                // decZjCsMxHj 100 and decAqwmfMxHj 80.
                                if (!string.IsNullOrEmpty(strLb) && !strLb.Equals("1.1") && !strLb.Equals("1.2"))
                                {
                                    decZjCsMxHj += decJeTemp;
                                }

                                if (!string.IsNullOrEmpty(strLb) && strLb.Equals("1"))
                                {
                                    decAqwmfMxHj += decJeTemp;
                                }
                            }
                        }

                        continue;
                    }

                    if (item.LocalName.Equals("DjCs", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (System.Xml.XmlNode itemChild in item.ChildNodes)
                        {
                            if (System.Xml.XmlNodeType.Element == itemChild.NodeType)
                            {
                                // DjCs rows take their amount from Zhhj, not Je, and every element
                                // child counts whatever its Xmlb.
                                decJeTemp =
                                    ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                        ZTBCommonLib.FileImage.GetNodeAttriValue(itemChild, "Zhhj"), 2);
                                decDjCsMxHj += decJeTemp;

                                decZgjTemp =
                                    ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                        ZTBCommonLib.FileImage.GetNodeAttriValue(itemChild, "Zgj"), 2);
                                decDjCsMxZgjHj += decZgjTemp;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 其他项目清单明细
        /// </summary>
        /// <param name="nodeItem"></param>
        private void QtxmMx(System.Xml.XmlNode nodeItem)
        {
            foreach (System.Xml.XmlNode item in nodeItem.ChildNodes)
            {
                if (System.Xml.XmlNodeType.Element == item.NodeType)
                {
                    strLb = ZTBCommonLib.FileImage.GetNodeAttriValue(item, "Xmlb");
                    decJeTemp =
                        ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                            ZTBCommonLib.FileImage.GetNodeAttriValue(item, "Je"), 2);
                    // Rows without Xmlb and rows 2 and 2.1 are left out. All other rows add to
                    // decQtxmMxHj, and labels 1, 2.2, 3 and 4 also feed their own totals. Example:
                    // rows 1=100, 2=500, 2.1=300, 2.2=200 and 3=50 give decQtxmMxHj 350,
                    // decZljeMxHj 100, decZygczgMxHj 200 and decJrgMxHj 50.
                    if (!string.IsNullOrEmpty(strLb) && !strLb.Equals("2") && !strLb.Equals("2.1"))
                    {
                        decQtxmMxHj += decJeTemp;

                        if (strLb.Equals("1"))
                        {
                            //暂列金额
                            decZljeMxHj += decJeTemp;
                        }
                        else if (strLb.Equals("2.2"))
                        {
                            //专业工程暂估价
                            decZygczgMxHj += decJeTemp;
                        }
                        else if (strLb.Equals("3"))
                        {
                            //计日工
                            decJrgMxHj += decJeTemp;
                        }
                        else if (strLb.Equals("4"))
                        {
                            //总承包服务费
                            decZcbfwfMxHj += decJeTemp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 比较金额暂估价
        /// </summary>
        /// <param name="decErrJe">异常的金额</param>
        /// <param name="decMxHj">明细合计</param>
        /// <param name="strErr">失效描述</param>
        private void CompareJeZgj(Dwgcxx dwgcInfo, decimal decErrJe, decimal decMxHj, string strErr)
        {
            // Amounts that differ by more than 0.0005 produce one line giving decErrJe as found,
            // decMxHj as expected and strErr as the description. Example: 100.00 against 100.01
            // differs by 0.01 and is reported, while equal amounts are not.
            if (System.Math.Abs(decErrJe - decMxHj) > new decimal(5, 0, 0, false, 4))
            {
                Err = ChkBase.ErrType.HasErr;
                sbError.Append(string.Format("{1}（{0}）||单位工程费汇总表|{4}|{2}|期望值:{3}\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decErrJe, decMxHj, strErr));
            }
        }
    }
}
