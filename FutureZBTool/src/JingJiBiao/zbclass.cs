/*
 * Holds a tender XML document together with eleven string lists, one per kind of tender item that
 * the comments name, such as unit codes, fee items, list codes, measure items and summary rows.
 * The constructor stores the document and starts every list empty. After that, each list and the
 * document are reached only through a matching get/set property. Nothing in this class reads the
 * document or fills the lists, so their contents depend wholly on the code that uses the
 * properties.
 */
using System.Xml;

namespace JingJiBiao
{
    /// <summary>
    /// A plain holder with no checking logic: every member is either a field or a property that
    /// passes straight through to that field.
    /// </summary>
    class ZbClass
    {
        /// <summary>
        /// 存储招标工程项目编号
        /// </summary>
        private System.Collections.Generic.List<string> dwgcbhList;
        /// <summary>
        /// 存储招标文件费用项xh
        /// </summary>
        private System.Collections.Generic.List<string> fyxlbList;
        /// <summary>
        /// 规费设置
        /// </summary>
        private System.Collections.Generic.List<string> gfsjList;
        /// <summary>
        /// 清单编码
        /// </summary>
        private System.Collections.Generic.List<string> qdbmList;
        /// <summary>
        /// 存储措施项目的序列号
        /// </summary>
        private System.Collections.Generic.List<string> csxm1xhList;
        /// <summary>
        /// 存储措施项目的序列号
        /// </summary>
        private System.Collections.Generic.List<string> csxm2xhList;
        /// <summary>
        /// 存储天其它项目序列号
        /// </summary>
        private System.Collections.Generic.List<string> qtxmList;
        /// <summary>
        /// ///存储人工临时单价序号
        /// </summary>
        private System.Collections.Generic.List<string> jrgList;
        /// <summary>
        /// 存储暂列金额
        /// </summary>
        private System.Collections.Generic.List<string> zcbfwfList;
        /// <summary>
        /// 发包人供应材料
        /// </summary>
        private System.Collections.Generic.List<string> fbrgyclList;
        /// <summary>
        /// 人材机汇总检查
        /// </summary>
        private System.Collections.Generic.List<string> rcjhzList;
        /// <summary>
        /// The document given to the constructor; it can be swapped later through ZbXmlDocument,
        /// and the lists are not rebuilt or cleared when that happens.
        /// </summary>
        private XmlDocument zbXmlDocument;

        /// <summary>
        /// Accepts the document as given, including null, and neither parses nor validates it.
        /// </summary>
        public ZbClass(XmlDocument xml)
        {
            // Every list starts non-null and empty, so callers can Add to it or test Count right
            // after construction without a null check, as long as no setter has since replaced a
            // list with null.
            this.dwgcbhList = new System.Collections.Generic.List<string>();
            this.fyxlbList = new System.Collections.Generic.List<string>();
            this.gfsjList = new System.Collections.Generic.List<string>();
            this.qdbmList = new System.Collections.Generic.List<string>();
            this.csxm1xhList = new System.Collections.Generic.List<string>();
            this.csxm2xhList = new System.Collections.Generic.List<string>();
            this.qtxmList = new System.Collections.Generic.List<string>();
            this.jrgList = new System.Collections.Generic.List<string>();
            this.zcbfwfList = new System.Collections.Generic.List<string>();
            this.fbrgyclList = new System.Collections.Generic.List<string>();
            this.rcjhzList = new System.Collections.Generic.List<string>();
            this.zbXmlDocument = xml;
        }
        /// <summary>
        /// Returns the same document instance the field holds, so changes made through the result
        /// are seen by everything else holding that reference.
        /// </summary>
        public System.Xml.XmlDocument ZbXmlDocument
        {
            get { return this.zbXmlDocument; }
            set { this.zbXmlDocument = value; }
        }
        /// <summary>
        /// 存储招标工程项目编号
        /// </summary>
        public System.Collections.Generic.List<string> DwgcbhList
        {
            get { return this.dwgcbhList; }
            // The setter replaces the whole list reference; a list taken earlier from the getter
            // keeps its own items and is no longer the one this object holds.
            set { this.dwgcbhList = value; }
        }
        /// <summary>
        /// 存储招标文件费用项xh
        /// </summary>
        public System.Collections.Generic.List<string> FyxlbList
        {
            get { return this.fyxlbList; }
            set { this.fyxlbList = value; }
        }
        /// <summary>
        /// 规费设置
        /// </summary>
        public System.Collections.Generic.List<string> GfsjList
        {
            get { return this.gfsjList; }
            set { this.gfsjList = value; }
        }
        /// <summary>
        /// 清单编码
        /// </summary>
        public System.Collections.Generic.List<string> QdbmList
        {
            get { return this.qdbmList; }
            set { this.qdbmList = value; }
        }
        /// <summary>
        /// 存储措施项目的序列号
        /// </summary>
        public System.Collections.Generic.List<string> Csxm1xhList
        {
            get { return this.csxm1xhList; }
            set { this.csxm1xhList = value; }
        }
        /// <summary>
        /// 存储措施项目的序列号
        /// </summary>
        public System.Collections.Generic.List<string> Csxm2xhList
        {
            get { return this.csxm2xhList; }
            set { this.csxm2xhList = value; }
        }
        /// <summary>
        /// 存储天其它项目序列号
        /// </summary>
        public System.Collections.Generic.List<string> QtxmList
        {
            get { return this.qtxmList; }
            set { this.qtxmList = value; }
        }
        /// <summary>
        /// 存储人工临时单价序号
        /// </summary>
        public System.Collections.Generic.List<string> JrgList
        {
            get { return this.jrgList; }
            set { this.jrgList = value; }
        }
        /// <summary>
        /// 存储暂列金额
        /// </summary>
        public System.Collections.Generic.List<string> ZcbfwfList
        {
            get { return this.zcbfwfList; }
            set { this.zcbfwfList = value; }
        }
        /// <summary>
        /// 发包人供应材料
        /// </summary>
        public System.Collections.Generic.List<string> FbrgyclList
        {
            get { return this.fbrgyclList; }
            set { this.fbrgyclList = value; }
        }
        /// <summary>
        /// 人材机汇总
        /// </summary>
        public System.Collections.Generic.List<string> RcjhzList
        {
            get { return this.rcjhzList; }
            set { this.rcjhzList = value; }
        }
    }
}
