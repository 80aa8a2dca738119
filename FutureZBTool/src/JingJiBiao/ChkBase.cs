/*
 * Base class shared by the checkers. It holds the error and warning text (sbError, sbWaring), the
 * Err status, the navigator nav and the document XmlDoc, plus XPath and parsing helpers.
 * Subclasses set nav, and XmlDoc where node lists are needed. They run XPath through
 * ExecXpathQuery, ExecXPathNodeIterator or ExecXmlNodeList and append pipe-separated lines to the
 * builders. Callers read SbError, SbWaring and Err afterwards, and a parent checker can copy a
 * child's text into its own builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace JingJiBiao
{

    /// <summary>
    /// 检查类的基类
    /// </summary>
    public class ChkBase
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        public StringBuilder sbError;


        /// <summary>
        /// 警告信息
        /// </summary>
        public StringBuilder sbWaring;

        /// <summary>
        /// 单位工程项目表单位工程编号记录
        /// </summary>
        public List<string> listDwgcbh;

        /// <summary>
        /// 单位工程编号
        /// </summary>
        protected List<string> dwgcbh;

        /// <summary>
        /// 检查的xml文件
        /// </summary>
        public XPathNavigator nav;

        /// <summary>
        /// 错误类型
        /// </summary>
        public enum ErrType
        {
            /// <summary>
            /// 无错误
            /// </summary>
            NoErr,
            /// <summary>
            /// 有错误
            /// </summary>
            HasErr,
            /// <summary>
            /// 有警告
            /// </summary>
            Waring
        }

        /// <summary>
        /// 错误类型
        /// </summary>
        protected ErrType _err;
        /// <summary>
        /// Plain get/set over _err; it starts as NoErr, the first enum member, and checkers set
        /// HasErr when they find a problem.
        /// </summary>
        public ErrType Err
        {
            get { return _err; }
            set { _err = value; }
        }

        /// <summary>
        /// 错误消息类型
        /// </summary>
        public enum MsgType
        {
            zbGroup,
            zbBody
        }

        /// <summary>
        /// 错误消息类型的声明
        /// </summary>
        /// <param name="t">消息类型</param>
        /// <param name="msg">消息数组</param>
        public delegate void _ShowChkMsg(MsgType t,string[] msg);
        public _ShowChkMsg showChkMsg;

        /// <summary>
        /// 错误消息类型
        /// </summary>
        public _ShowChkMsg ShowChkMsg
        {
            get { return showChkMsg; }
            set { showChkMsg = value; }
        }

        /// <summary>
        /// 检查投标xml文档
        /// </summary>
        protected XmlDocument xmlDoc;

        /// <summary>
        /// 查询所用的导航器
        /// </summary>
        protected XPathNavigator xmlDocNav;

        /// <summary>
        /// xml文档
        /// </summary>
        public XmlDocument XmlDoc
        {
            get { return xmlDoc; }
            set { xmlDoc = value; }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ChkBase()
        {
            // Both builders exist before any subclass constructor body runs, so subclasses can
            // append without null checks.
            if (sbError == null)
            {
                sbError = new StringBuilder();
            }
            if (sbWaring == null)
            {
                sbWaring = new StringBuilder();
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public StringBuilder SbError
        {
            get
            {
                return sbError;
            }
            set
            {
                sbError = value;
            }
        }

        /// <summary>
        /// 警告信息
        /// </summary>
        public StringBuilder SbWaring
        {
            get
            {
                return sbWaring;
            }
            set
            {
                sbWaring = value;
            }
        }

        /// <summary>
        /// 执行xpath查询
        /// </summary>
        /// <param name="xpath">xpath语句</param>
        /// <returns>查询结果</returns>
        public string ExecXpathQuery(string xpath)
        {
            StringBuilder sb = new StringBuilder();

            // A node-set result is recognised by the runtime type name of Evaluate's result; any
            // other result, such as a number or a boolean, is formatted as text.
            if (nav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")
            {
                XPathNodeIterator nodeIterator = (XPathNodeIterator)nav.Evaluate(xpath);
                //xpath表达式返回XPathSelectionIterator时   
                for (int i = 0, count = nodeIterator.Count - 1; i < count; i++)
                {
                    // Values are joined with '\r' and no trailing separator: nodes A, B, C give
                    // "A\rB\rC", and an empty node-set gives an empty string.
                    nodeIterator.MoveNext();
                    sb.Append(string.Format("{0}\r", nodeIterator.Current.Value));
                }
                if (nodeIterator.MoveNext())
                    sb.Append(string.Format("{0}", nodeIterator.Current.Value));
            }
            else
            {
                //xpath表达式返回布尔类型或数字类型时
                sb.Append(string.Format("{0}", nav.Evaluate(xpath)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 执行xpath查询
        /// </summary>
        /// <param name="xnav">xml导航器</param>
        /// <param name="xpath">xpath语句</param>
        /// <returns></returns>
        public string ExecXpathQuery(XPathNavigator xnav, string xpath)
        {
            StringBuilder sb = new StringBuilder();

            // Same as the overload above, but evaluated on the given navigator, so a second
            // document such as the tender can be queried.
            if (xnav.Evaluate(xpath).GetType().ToString() == "MS.Internal.Xml.XPath.XPathSelectionIterator")
            {
                XPathNodeIterator nodeIterator = (XPathNodeIterator)xnav.Evaluate(xpath);
                //xpath表达式返回XPathSelectionIterator时   
                for (int i = 0, count = nodeIterator.Count - 1; i < count; i++)
                {
                    nodeIterator.MoveNext();
                    sb.Append(string.Format("{0}\r", nodeIterator.Current.Value));
                }
                if (nodeIterator.MoveNext())
                    sb.Append(string.Format("{0}", nodeIterator.Current.Value));
            }
            else
            {
                //xpath表达式返回布尔类型或数字类型时
                sb.Append(string.Format("{0}", xnav.Evaluate(xpath)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 返回xpath表达式查询的节点迭代
        /// </summary>
        /// <param name="xpath">xpath表达式</param>
        /// <returns>查询到的节点迭代器</returns>
        public System.Xml.XPath.XPathNodeIterator ExecXPathNodeIterator(string xpath)
        {
            // Stores nav in xmlDocNav, so nav must be set first; returns null when the expression
            // is not a node-set, e.g. a count() expression.
            xmlDocNav = nav;
            XPathNodeIterator returnIterator = null;
            XPathExpression exp = xmlDocNav.Compile(xpath.Trim());
            XPathResultType _type = exp.ReturnType;
            if (_type == XPathResultType.NodeSet)
            {
                returnIterator = xmlDocNav.Select(exp);
            }
            return returnIterator;
        }

        /// <summary>
        /// 返回xpath表达式查询的节点
        /// </summary>
        /// <param name="xpath">xpath表达式</param>
        /// <returns>查询到的节点列表</returns>
        public System.Xml.XmlNodeList ExecXmlNodeList(string xpath)
        {
            // The return type is checked on nav but the nodes come from XmlDoc's root element, so
            // both must be set; absolute paths still resolve from the document root.
            xmlDocNav = nav;
            XmlNodeList returnNodeList = null;
            XPathExpression exp = xmlDocNav.Compile(xpath.Trim());
            XPathResultType _type = exp.ReturnType;
            if (_type == XPathResultType.NodeSet)
            {
                returnNodeList = xmlDoc.DocumentElement.SelectNodes(xpath);
            }
            return returnNodeList;
        }

        /// <summary>
        /// 返回xpath表达式查询的节点
        /// </summary>
        /// <param name="xdoc">xml文档</param>
        /// <param name="xpath">xpath表达式</param>
        /// <returns>查询到的节点列表</returns>
        public System.Xml.XmlNodeList ExecXmlNodeList(System.Xml.XmlDocument xdoc, string xpath)
        {
            // Depends only on the given document, not on nav or XmlDoc; returns null for an
            // expression that is not a node-set.
            XPathNavigator xmlDocNav = xdoc.CreateNavigator();
            XmlNodeList returnNodeList = null;
            XPathExpression exp = xmlDocNav.Compile(xpath.Trim());
            XPathResultType _type = exp.ReturnType;
            if (_type == XPathResultType.NodeSet)
            {
                returnNodeList = xdoc.DocumentElement.SelectNodes(xpath);
            }
            return returnNodeList;
        }

        /// <summary>
        /// 将字符串转换为int类型
        /// </summary>
        /// <param name="strSrc">原始字符串</param>
        /// <returns>转换后的int型值</returns>
        public int ConvertToInt(string strSrc)
        {
            // TryParse sets result to 0 on failure, so null, empty or non-numeric text gives 0;
            // parsing follows the current culture.
            int result = 0;
            int.TryParse(strSrc, out result);
            return result;
        }

        /// <summary>
        /// 将字符串转换为decimal类型
        /// </summary>
        /// <param name="strSrc"></param>
        /// <returns></returns>
        public decimal ConvertToDecimal(string strSrc)
        {
            // As with ConvertToInt, a failed parse gives 0, and parsing uses the current culture.
            decimal result = 0M;
            decimal.TryParse(strSrc, out result);
            return result;
        }

        /// <summary>
        /// 把数字文本化为统一的写法（如"1.50"、"01.5"都成为"1.5"），以便按文本比较。
        /// 不是数字的文本只去掉首尾空白，null保持不变
        /// </summary>
        /// <param name="strValue">要格式化的文本</param>
        protected void GetNumValue(ref string strValue)
        {
            if (strValue == null)
                return;
            strValue = strValue.Trim();
            decimal result;
            if (decimal.TryParse(strValue, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
            {
                // The pattern allows up to 28 decimals, decimal's largest scale, and drops
                // trailing zeros.
                strValue = result.ToString("0.############################", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 获取节点的属性
        /// </summary>
        /// <param name="desNode">目标节点</param>
        /// <param name="strAttrName">属性名称</param>
        /// <returns>属性值</returns>
        public string GetNodeAttriValue(XmlNode desNode, string strAttrName)
        {
            if (desNode == null)
                return null;
            string strResult = null;
            XmlAttributeCollection xmlAttCol = desNode.Attributes;
            // Attribute local names are matched case-insensitively; the first match wins.
            foreach (XmlAttribute xmlAtts in xmlAttCol)
            {
                if (xmlAtts.LocalName.Equals(strAttrName,StringComparison.CurrentCultureIgnoreCase))
                {
                    strResult = xmlAtts.Value;
                    break;
                }
            }
            // Non-empty values are trimmed; the result is null when no attribute matches.
            if (!string.IsNullOrEmpty(strResult))
            {
                strResult = strResult.Trim();
            }
            return strResult;
        }
    }
}
