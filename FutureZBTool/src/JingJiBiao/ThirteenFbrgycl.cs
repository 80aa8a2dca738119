/*
 * Checks the Fbrgycl and Rcjhz sections of one unit project's XML against each other and against
 * the Fbrgycl section of a reference XML document given to the constructor. Each finding becomes
 * one pipe-separated line and sets Err to HasErr. ChkError first indexes the project's Fbrgycl
 * items by Clbh and its Rcjhz rows by RcjId, checking each Fbrgycl item's Sl times Dj against Hj
 * as it goes, and then indexes the reference Fbrgycl items by Clbh. CompareZb matches the two
 * Fbrgycl indexes in both directions and looks up each matched item's Rcjhz row, using GetAttrs
 * for the attribute values. CompareZb writes into compareMsg, which ChkError appends to sbError
 * after all its direct findings.
 */
namespace JingJiBiao
{
    internal class ThirteenFbrgycl : ChkBase
    {
        /// <summary>
        /// 存储比较信息
        /// </summary>
        private System.Text.StringBuilder compareMsg;

        /// <summary>
        /// 最高限价XML
        /// </summary>
        private System.Xml.XmlDocument zbXml;

        /// <summary>
        /// decSl, decDj and decHj hold the current Fbrgycl item's Sl, Dj and Hj during ChkError's
        /// per-item total check and carry no meaning between items.
        /// </summary>
        private decimal decSl;

        private decimal decDj;

        private decimal decHj;

        /// <summary>
        /// 材料编码
        /// </summary>
        private string strClbh = "";

        /// <summary>
        /// 人材机ID
        /// </summary>
        private string strRcjId = "";

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="zb">最高限价经济标XML</param>
        internal ThirteenFbrgycl(System.Xml.XmlDocument zb)
        {
            compareMsg = new System.Text.StringBuilder();
            zbXml = zb;
        }

        /// <summary>
        /// Runs every check for one unit project: dwgcChildNodes are its child nodes, and dwgcInfo
        /// supplies the Dwgcname and Dwgcbh that start each message line. Nothing is returned;
        /// findings go to sbError and Err. The reference document is read again on each call.
        /// </summary>
        internal void ChkError(Dwgcxx dwgcInfo, System.Xml.XmlNodeList dwgcChildNodes)
        {
            // Project Fbrgycl items keyed by Clbh; on a duplicate Clbh the first item is kept and
            // the later one only produces an error line.
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> tbFbrgyclMx =
                new System.Collections.Generic.Dictionary<string, System.Xml.XmlNode>();
            // Project Rcjhz rows keyed by RcjId and filled the same way, so CompareZb can find the
            // row that an Fbrgycl item's RcjId points to.
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> tbRcjhzMx =
                new System.Collections.Generic.Dictionary<string, System.Xml.XmlNode>();
            foreach (System.Xml.XmlNode item in dwgcChildNodes)
            {
                if (System.Xml.XmlNodeType.Element == item.NodeType)
                {
                    // Element names are matched ignoring case, and every Fbrgycl or Rcjhz element
                    // among the children is read, so items from several such elements are merged
                    // into the same index.
                    if (item.LocalName.Equals("Fbrgycl", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (System.Xml.XmlNode childItem in item.ChildNodes)
                        {
                            if (System.Xml.XmlNodeType.Element == childItem.NodeType)
                            {
                                strClbh = ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "Clbh");
                                // Items with an empty or absent Clbh stay out of the index and so
                                // out of CompareZb, but they still get the Sl times Dj check
                                // below.
                                if (!string.IsNullOrEmpty(strClbh))
                                {
                                    if (tbFbrgyclMx.ContainsKey(strClbh))
                                    {
                                        Err = ChkBase.ErrType.HasErr;
                                        // The line gives the unit project name with its number in
                                        // full-width parentheses, then the Clbh, the section and
                                        // the description, separated by '|'.
                                        sbError.Append(string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|材料编码重复\r\n",
                                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strClbh));
                                    }
                                    else
                                    {
                                        tbFbrgyclMx.Add(strClbh, childItem);
                                    }
                                }

                                // This total check runs for every element child, whatever its
                                // Clbh. The second argument to ConvertToDecimal differs per
                                // attribute: 6 for Sl, 4 for Dj and 2 for Hj.
                                decSl = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                    ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "Sl"), 6);
                                decDj = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                    ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "Dj"), 4);
                                decHj = ZTBCommonLib.DataTypeConvert.ConvertToDecimal(
                                    ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "Hj"), 2);
                                // Example: Dj 12.3456 and Sl 2 give 24.6912, which rounds half
                                // away from zero to 24.69. Hj 24.69 passes, while Hj 24.70 is 0.01
                                // away and is reported with 24.69 as the expected value.
                                decimal dtemp = decDj * decSl;
                                dtemp = System.Math.Round(dtemp, 2, System.MidpointRounding.AwayFromZero);
                                // new decimal(5, 0, 0, false, 4) is 5 with scale 4, that is
                                // 0.0005; the same tolerance is used throughout these checks.
                                if (System.Math.Abs(decHj - dtemp) > new decimal(5, 0, 0, false, 4))
                                {
                                    Err = ChkBase.ErrType.HasErr;
                                    sbError.Append(
                                        string.Format("{1}（{0}）|材料编码（{4}）|发包人提供材料和工程设备|数量*单价≠合价|{2}|期望值:{3}\r\n",
                                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, decHj, dtemp, strClbh));
                                }
                            }
                        }

                        // Skips the Rcjhz test, which an element already matched as Fbrgycl cannot
                        // pass.
                        continue;
                    }

                    if (item.LocalName.Equals("Rcjhz", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        foreach (System.Xml.XmlNode childItem in item.ChildNodes)
                        {
                            if (System.Xml.XmlNodeType.Element == childItem.NodeType)
                            {
                                strRcjId = ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "RcjId");
                                // Rows with an empty RcjId are not indexed, so an Fbrgycl item
                                // whose RcjId is empty always lands in CompareZb's branch for a
                                // missing Rcjhz row.
                                if (!string.IsNullOrEmpty(strRcjId))
                                {
                                    if (tbRcjhzMx.ContainsKey(strRcjId))
                                    {
                                        Err = ChkBase.ErrType.HasErr;
                                        sbError.Append(string.Format(
                                            "{1}（{0}）|人材机ID（{2}）|人材机汇总表|人材机ID重复\r\n", dwgcInfo.Dwgcbh,
                                            dwgcInfo.Dwgcname, strRcjId));
                                    }
                                    else
                                    {
                                        tbRcjhzMx.Add(strRcjId, childItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reference Fbrgycl items keyed by Clbh. Unlike the project index, a repeated Clbh
            // here replaces the earlier item without any message, so the last one wins.
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> zbFbrgyclMx =
                new System.Collections.Generic.Dictionary<string, System.Xml.XmlNode>();
            // Only direct children of the root element are searched; zbXml.DocumentElement must be
            // present.
            foreach (System.Xml.XmlNode item in zbXml.DocumentElement.ChildNodes)
            {
                if (System.Xml.XmlNodeType.Element == item.NodeType &&
                    item.LocalName.Equals("Fbrgycl", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    foreach (System.Xml.XmlNode childItem in item.ChildNodes)
                    {
                        if (System.Xml.XmlNodeType.Element == childItem.NodeType)
                        {
                            strClbh = ZTBCommonLib.FileImage.GetNodeAttriValue(childItem, "Clbh");
                            if (!string.IsNullOrEmpty(strClbh))
                            {
                                if (zbFbrgyclMx.ContainsKey(strClbh))
                                {
                                    zbFbrgyclMx[strClbh] = childItem;
                                }
                                else
                                {
                                    zbFbrgyclMx.Add(strClbh, childItem);
                                }
                            }
                        }
                    }

                    // Stops after the first reference Fbrgycl element; later ones are not read.
                    break;
                }
            }

            // Runs after both loops because the comparison needs the complete project and
            // reference indexes.
            CompareZb(dwgcInfo, tbFbrgyclMx, zbFbrgyclMx, tbRcjhzMx);
            sbError.Append(compareMsg.ToString());
        }

        /// <summary>
        /// 比较数据
        /// </summary>
        /// <param name="tbFbrgyclMx">发包人提供材料明细</param>
        /// <param name="zbFbrgyclMx">招标文件中发包人提供材料明细</param>
        /// <param name="tbRcjhzMx">人材机汇总表明细</param>
        internal void CompareZb(Dwgcxx dwgcInfo,
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> tbFbrgyclMx,
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> zbFbrgyclMx,
            System.Collections.Generic.Dictionary<string, System.Xml.XmlNode> tbRcjhzMx)
        {
            // First pass: each project item must exist in the reference index. An item missing
            // there is reported as extra and skips all field and Rcjhz checks.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Xml.XmlNode> item in tbFbrgyclMx)
            {
                if (!zbFbrgyclMx.ContainsKey(item.Key))
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|多此明细项\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key));
                    continue;
                }

                System.Xml.XmlNode nodeItemTemp = item.Value;
                System.Xml.XmlNode zbNodeItemTemp;
                // zbNodeItemTemp is never null here because the key was checked above, so GetAttrs
                // fills values from it.
                zbFbrgyclMx.TryGetValue(item.Key, out zbNodeItemTemp);
                string strMcTempXm = "";
                string strGgxhTempXm = "";
                string strDwTempXm = "";
                string strDjTempXm = "";
                string strRcjIdTempXm = "";
                // Attributes missing from a node leave the empty-string defaults. An attribute
                // absent on both sides therefore compares equal, while one absent on only one side
                // is reported.
                GetAttrs(nodeItemTemp, ref strMcTempXm, ref strGgxhTempXm, ref strDwTempXm, ref strDjTempXm,
                    ref strRcjIdTempXm);
                string strJhTempXm = ZTBCommonLib.FileImage.GetNodeAttriValue(nodeItemTemp, "Jhfs");
                string strSdTempXm = ZTBCommonLib.FileImage.GetNodeAttriValue(nodeItemTemp, "Sddd");

                string strMcTemp = "";
                string strGgxhTemp = "";
                string strDwTemp = "";
                string strDjTemp = "";
                string strRcjIdTemp = "";
                GetAttrs(zbNodeItemTemp, ref strMcTemp, ref strGgxhTemp, ref strDwTemp, ref strDjTemp, ref strRcjIdTemp);
                string strJhTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(zbNodeItemTemp, "Jhfs");
                string strSdTemp = ZTBCommonLib.FileImage.GetNodeAttriValue(zbNodeItemTemp, "Sddd");
                // Each of the six fields Mc, Ggxh, Dw, Dj, Jhfs and Sddd is compared with
                // string.Compare ignoring case. Every mismatch yields its own line giving the
                // project value and then the reference value as expected.
                if (string.Compare(strMcTempXm, strMcTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(
                        string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|名称与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, item.Key, strMcTempXm, strMcTemp));
                }

                if (string.Compare(strGgxhTempXm, strGgxhTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format(
                        "{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|规格型号与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, item.Key, strGgxhTempXm, strGgxhTemp));
                }

                if (string.Compare(strDwTempXm, strDwTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|单位与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, item.Key, strDwTempXm, strDwTemp));
                }

                // Dj is compared as text after GetNumValue, not as a number.
                if (string.Compare(strDjTempXm, strDjTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|单价与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, item.Key, strDjTempXm, strDjTemp));
                }

                if (string.Compare(strJhTempXm, strJhTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format(
                        "{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|交货方式与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, item.Key, strJhTempXm, strJhTemp));
                }

                if (string.Compare(strSdTempXm, strSdTemp, true) != 0)
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(
                        string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|送达地点与招标不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, item.Key, strSdTempXm, strSdTemp));
                }

                // Second stage: the item's RcjId must name a row in the project's Rcjhz index.
                // That row must carry the item's Clbh in RcjBm and the same Mc, Ggxh, Dw and Dj.
                if (tbRcjhzMx.ContainsKey(strRcjIdTempXm))
                {
                    System.Xml.XmlNode nodeRcjTempXm;
                    tbRcjhzMx.TryGetValue(strRcjIdTempXm, out nodeRcjTempXm);
                    string strMcRcjTempXm = "";
                    string strGgxhRcjTempXm = "";
                    string strDwRcjTempXm = "";
                    string strDjRcjTempXm = "";
                    string strRcjIdRcjTempXm = "";
                    GetAttrs(nodeRcjTempXm, ref strMcRcjTempXm, ref strGgxhRcjTempXm, ref strDwRcjTempXm,
                        ref strDjRcjTempXm, ref strRcjIdRcjTempXm);
                    string strRcjBmTempXm = ZTBCommonLib.FileImage.GetNodeAttriValue(nodeRcjTempXm, "RcjBm");
                    string strJgbzTempXm = ZTBCommonLib.FileImage.GetNodeAttriValue(nodeRcjTempXm, "Jgbz");
                    ZTBCommonLib.FileImage.GetNodeAttriValue(nodeRcjTempXm, "Zyclbz");
                    // In these Rcjhz lines the Rcjhz value is shown as found and the Fbrgycl value
                    // as expected. The ID shown is the row's own RcjId as read by GetAttrs.
                    if (string.Compare(item.Key, strRcjBmTempXm, true) != 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format(
                            "{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|材料编码与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjIdRcjTempXm, strRcjBmTempXm, item.Key));
                    }

                    if (string.Compare(strMcTempXm, strMcRcjTempXm, true) != 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(
                            string.Format("{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|名称与人材机汇总表不一致|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjIdRcjTempXm, strMcRcjTempXm, strMcTempXm));
                    }

                    if (string.Compare(strGgxhTempXm, strGgxhRcjTempXm, true) != 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format(
                            "{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|规格型号与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, strRcjIdRcjTempXm, strGgxhRcjTempXm, strGgxhTempXm));
                    }

                    if (string.Compare(strDwTempXm, strDwRcjTempXm, true) != 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format(
                            "{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|单位与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, strRcjIdRcjTempXm, strDwRcjTempXm, strDwTempXm));
                    }

                    if (string.Compare(strDjTempXm, strDjRcjTempXm, true) != 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format(
                            "{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|单价与人材机汇总表不一致|{3}|期望值:{4}\r\n", dwgcInfo.Dwgcbh,
                            dwgcInfo.Dwgcname, strRcjIdRcjTempXm, strDjRcjTempXm, strDjTempXm));
                    }

                    // Only a Jgbz equal to "false", in any case, is reported; an absent or empty
                    // Jgbz passes.
                    if (string.Compare(strJgbzTempXm, "false", true) == 0)
                    {
                        Err = ChkBase.ErrType.HasErr;
                        compareMsg.Append(string.Format(
                            "{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|人材机汇总表中对应材料标志错误|false|期望值:true\r\n",
                            dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, strRcjIdRcjTempXm));
                    }
                }
                else
                {
                    // Also reached when the item's RcjId is empty or absent, because no empty key
                    // is ever indexed.
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|人材机ID（{2}）|发包人提供材料和工程设备|人材机汇总表中不存在此项\r\n", dwgcInfo.Dwgcbh,
                        dwgcInfo.Dwgcname, strRcjIdTempXm));
                }
            }

            // Second pass: each reference item missing from the project index is reported as
            // missing. Items present in both were already compared in the first pass.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Xml.XmlNode> item in zbFbrgyclMx)
            {
                if (!tbFbrgyclMx.ContainsKey(item.Key))
                {
                    Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|材料编码（{2}）|发包人提供材料和工程设备|缺此明细项\r\n",
                        dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, item.Key));
                }
            }
        }

        /// <summary>
        /// 获取指定节点属性
        /// </summary>
        /// <param name="nodeItem"></param>
        /// <param name="strMcAttr">名称</param>
        /// <param name="strGgxhAttr">规格型号</param>
        /// <param name="strDwAttr">单位</param>
        /// <param name="strDjAttr">单价</param>
        /// <param name="strRcjIdAttr">人材机ID</param>
        private void GetAttrs(System.Xml.XmlNode nodeItem, ref string strMcAttr, ref string strGgxhAttr,
            ref string strDwAttr, ref string strDjAttr, ref string strRcjIdAttr)
        {
            // For a null node the caller's values are left unchanged.
            if (null == nodeItem)
            {
                return;
            }

            // Attributes are matched by local name ignoring case, and other attributes are
            // ignored. Text attributes pass through FileImage.GetXmlValue and Dj through
            // GetNumValue, so CompareZb always compares these processed forms.
            foreach (System.Xml.XmlAttribute item in nodeItem.Attributes)
            {
                if (item.LocalName.Equals("Mc", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    strMcAttr = item.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strMcAttr, true);
                }
                else if (item.LocalName.Equals("Ggxh", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    strGgxhAttr = item.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strGgxhAttr, true);
                }
                else if (item.LocalName.Equals("Dw", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    strDwAttr = item.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strDwAttr, true);
                }
                else if (item.LocalName.Equals("Dj", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    strDjAttr = item.Value;
                    GetNumValue(ref strDjAttr);
                }
                else if (item.LocalName.Equals("RcjId", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    strRcjIdAttr = item.Value;
                    ZTBCommonLib.FileImage.GetXmlValue(ref strRcjIdAttr, true);
                }
            }
        }
    }
}
