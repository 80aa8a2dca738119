/*
 * Recomputes each general-contracting service fee line of one unit from its Xmjz and Fl
 * attributes. Lines whose Je differs are appended to the inherited sbError, and Err is raised.
 */
using System;
using System.Linq;
using System.Xml;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// 总承包服务费文件检查
    /// </summary>
    class ThirteenZcbfwf : ChkBase
    {
        // 变量初始化
        private XmlDocument zb = null;
        /// <summary>
        /// Reused for every line, so after a run they hold the last line's values.
        /// </summary>
        decimal decXmjz = new decimal(0.0), decFl = new decimal(0.0), decJe = new decimal(0.0), decRight = new decimal(0.0);

        internal ThirteenZcbfwf(XmlDocument zb)
        {
            this.zb = zb;
        }

        /// <summary>
        /// Only the first Zcbfwf child element is checked, since the method returns after it. A
        /// unit without one adds nothing.
        /// </summary>
        internal void ChkError(Dwgcxx dwgcInfo, XmlNodeList dwgcChildNodes)
        {
            foreach (XmlNode node in dwgcChildNodes)
            {
                if ((XmlNodeType.Element == node.NodeType) && (node.LocalName.Equals("Zcbfwf", StringComparison.CurrentCultureIgnoreCase)))
                {
                    // “总承包服务费”节点
                    ZcbfwfMx(dwgcInfo, node);
                    return;
                }
            }
        }

        /// <summary>
        /// 总承包服务费标准检查
        /// </summary>
        private void ZcbfwfMx(Dwgcxx dwgcInfo, XmlNode nodeItem)
        {
            if (nodeItem.HasChildNodes)
            {
                foreach (XmlNode item in nodeItem.ChildNodes)
                {
                    if (XmlNodeType.Element == item.NodeType)
                    {
                        decXmjz = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Xmjz"), 2);
                        decFl = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Fl"), 2);
                        decJe = DataTypeConvert.ConvertToDecimal(FileImage.GetNodeAttriValue(item, "Je"), 2);

                        // Fl is a percentage. For example, Xmjz 12345.67 at Fl 1.5 gives
                        // 185.18505, which rounds away from zero to 185.19.
                        decRight = decXmjz * decFl / 100;
                        decRight = Math.Round(decRight, 2, MidpointRounding.AwayFromZero);

                        // A Je within 0.0005 of zero skips the line, so only filled-in amounts are
                        // compared.
                        if ((Math.Abs(decJe) > 0.0005m) && (Math.Abs(decRight - decJe) > 0.0005m))
                        {
                            this.Err = ErrType.HasErr;
                            sbError.Append(string.Format("{1}（{0}）|序号（{2}）|总承包服务费|项目价值*费率≠金额|{3}|期望值:{4}\r\n",
                                dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname, FileImage.GetNodeAttriValue(item, "Xh"), decJe, decRight));
                        }
                    }
                }
            }
        }
    }
}
