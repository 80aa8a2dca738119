/*
 * Checks a bid or control-price pricing XML file against the tender (bill) file and collects error
 * text for display. ChkDwgc runs every step in order. CheckJJBMark confirms the file carries the
 * right marker element. CheckXmDxDw then streams the file once to total each single-project and
 * unit and to fill ValidDwgcLis. CompareZb matches those units against the tender's unit
 * dictionary and fills ChkAbleDwgcList. Only units in that list are then reloaded one at a time,
 * paired with the tender unit that GetZbDwgc finds, and passed to a fixed series of section
 * checkers. Errors go to sb, comparison notes to compareMsg and warnings to the inherited
 * SbWaring, and this class only ever raises Err to HasErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using ZTBCommonLib;

namespace JingJiBiao
{
    /// <summary>
    /// The collections and message builders are created in the constructor and are only appended to
    /// afterwards; this class never clears them.
    /// </summary>
    class ThirteenTbGcxxXml : ChkBase
    {
        protected Dictionary<string, string> ChkAbleDwgcList;    // 可检查的单位工程号列表
        /// <summary>
        /// Maps unit code to unit name for every Dwgcxx in the checked file whose code is non-empty
        /// and not seen before. CheckXmDxDw fills it and CompareZb reads it.
        /// </summary>
        protected Dictionary<string, string> ValidDwgcLis;
        protected Dictionary<string, string> zbValidDwgcs;       // 招标控制价中，有效的单位工程信息
        protected List<string> zbDxgcmcList;                     // 招标文件中单项工程名称集合

        /// <summary>
        /// 错误信息StringBuilder
        /// </summary>
        public string SbMsg
        {
            // Error lines from CheckJJBMark's catch, CheckXmDxDw and the unit checkers. Each line
            // is a set of pipe-separated fields (unit, location, item, message, value, expected)
            // ending in \r\n.
            get { return sb.ToString(); }
        }
        /// <summary>
        /// Holds only the lines written by CompareZb, kept apart from SbMsg.
        /// </summary>
        public string CompareMsg { get { return compareMsg.ToString(); } }
        /// <summary>
        /// Ceiling price as text, set by the caller before ChkDwgc. An empty string, or a value
        /// that converts to within 0.0005 of zero, skips the ceiling check in CheckXmDxDw.
        /// </summary>
        public string ZbXianJia { private get; set; }
        // 单项工程名称、编号、单位工程名称集合
        private List<string> dxgcmcList, dxgcbhList, gcmcList;
        protected string xmlZBFile;             // 招标文件
        /// <summary>
        /// strTemp is a scratch string that both GetZbDwgc and CheckXmDxDw overwrite. BiaoDuanNO
        /// and Xmmc are read from the JingJiBiao root attributes and used in the ceiling-price and
        /// CompareZb messages.
        /// </summary>
        private string strTemp, BiaoDuanNO, Xmmc;
        protected StringBuilder sb, compareMsg;
        protected string xmlFile;               // 当前被检项目的文件
        /// <summary>
        /// ChkDwgc sets these from bKzj. CheckXmDxDw reads the project node and its total attribute
        /// by these names, so they must be set before it runs.
        /// </summary>
        private string strXxName = "", strZjName = "";

        /// <summary>
        /// Only stores the file paths and prepares empty collections; no file is opened until
        /// ChkDwgc. The two tender collections are kept as references to the caller's objects, not
        /// copies, so later changes the caller makes to them are seen here.
        /// </summary>
        internal ThirteenTbGcxxXml(string tbXmlFile, string zbXmlFile, List<string> ZBDxgcmcList, Dictionary<string, string> ZBValidDwgcList)
        {
            xmlFile = tbXmlFile;
            xmlZBFile = zbXmlFile;

            // dwgcbh is an inherited field; it is created here only while it is still null.
            if (dwgcbh == null)
            {
                dwgcbh = new List<string>();
                dwgcbh.Clear();
            }

            ChkAbleDwgcList = new Dictionary<string, string>();
            ValidDwgcLis = new Dictionary<string, string>();
            zbDxgcmcList = new List<string>();
            dxgcmcList = new List<string>();
            gcmcList = new List<string>();

            zbValidDwgcs = ZBValidDwgcList;
            zbDxgcmcList = ZBDxgcmcList;

            dxgcbhList = new List<string>();
            ZbXianJia = "";
            strTemp = "";
            BiaoDuanNO = "";
            Xmmc = "";
            compareMsg = new StringBuilder();
            sb = new StringBuilder();
        }

        /// <summary>
        /// bKzj true checks a control-price file, false a bid file. The three whole-file steps must
        /// run in this order: CompareZb reads ValidDwgcLis, which only CheckXmDxDw fills, and the
        /// unit loop reads ChkAbleDwgcList, which only CompareZb fills.
        /// </summary>
        internal void ChkDwgc(FormChking form, bool bKzj)
        {
            if (bKzj)
            {
                strXxName = "ZhaoBiaoKzXx";
                strZjName = "Zbkzj";
            }
            else
            {
                strXxName = "TouBiaoXx";
                strZjName = "Tbzj";
            }


            // 1、检查是否符合要求的控制价/投标文件标志
            if (!CheckJJBMark(bKzj))
            {
                // A missing or wrong marker ends the run here, so no totals, comparison or unit
                // checks are done.
                Err = ErrType.HasErr;
                return;
            }

            // 2、检查项目节点下单项/单位工程编号名称合计等是否符合规定
            CheckXmDxDw();

            // 3、投标文件与清单特征的单位工程对比
            CompareZb();

            // Progress 20 marks the end of the whole-file steps. CheckXmDxDw's return value is not
            // consulted, so after a read error the run continues with whatever units it had
            // gathered.
            form.progressBar1.Value = 20;

            int intDwgcCount = ChkAbleDwgcList.Count;
            // When CompareZb found no unit present in both files, nothing more is checked and the
            // bar stays at 20.
            if (intDwgcCount <= 0)
                return;

            int intTemp = 0;
            int intDwgcNum = 0;
            decimal decDivide = new decimal(0.0);

            // The remaining 80 percent is split evenly over the checkable units and rounded to
            // four places, so the last unit brings the bar to about 100.
            decDivide = new decimal(80.0) / intDwgcCount;
            decDivide = Math.Round(decDivide, 4);

            // The checked file is streamed again from its start. Each attributed Dwgcxx is loaded
            // into its own XmlDocument, so the checkers get a complete node list without the whole
            // file being held in memory.
            XmlTextReader textReader = new XmlTextReader(xmlFile);
            textReader.XmlResolver = null;
            try
            {
                while (textReader.Read())
                {
                    // The match on Dwgcxx ignores case, as do all the element and attribute name
                    // tests in this class.
                    if ((XmlNodeType.Element == textReader.NodeType) && (textReader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // 单位工程节点
                        if (textReader.HasAttributes)
                        {
                            // 获取单位工程节点的XML数据
                            Dwgcxx dwgcInfo = new Dwgcxx("", "");

                            // Calling ReadSubtree and then closing it leaves textReader on the
                            // unit's end tag, so the next Read continues after this unit.
                            XmlReader xmlReader = textReader.ReadSubtree();
                            XmlDocument docTbDwgcxx = new XmlDocument();
                            docTbDwgcxx.Load(xmlReader);
                            xmlReader.Close();

                            XmlNode nodeDwgc = docTbDwgcxx.DocumentElement;

                            dwgcInfo.Dwgcbh = FileImage.GetNodeAttriValue(nodeDwgc, "Dwgcbh");
                            dwgcInfo.Dwgcname = FileImage.GetNodeAttriValue(nodeDwgc, "Dwgcmc");

                            XmlDocument docZbDwgcxx = new XmlDocument();

                            // The conditions run left to right. GetZbDwgc therefore rescans the
                            // tender file for every unit that has a code and a name, including
                            // units the ChkAbleDwgcList test then skips. GetZbDwgc returns false
                            // only when reading the tender file throws.
                            if ((!string.IsNullOrEmpty(dwgcInfo.Dwgcbh)) &&
                                (!string.IsNullOrEmpty(dwgcInfo.Dwgcname)) &&
                                GetZbDwgc(docZbDwgcxx, dwgcInfo.Dwgcbh) &&
                                ChkAbleDwgcList.ContainsKey(dwgcInfo.Dwgcbh))
                            {
                                intDwgcNum++;
                                intTemp = 20 + (int)(intDwgcNum * decDivide);
                                // The % 5 == 2 test limits how often the bar is redrawn and
                                // DoEvents is called. With 40 units the step is 2.0000, so intTemp
                                // runs 22, 24, 26 and only 22, 32, 42 and so on update the bar.
                                // With 3 units the step is 26.6667, giving 46, 73 and 100, which
                                // never match.
                                if (intTemp % 5 == 2)
                                {
                                    form.progressBar1.Value = intTemp;
                                    Application.DoEvents();
                                }

                                {
                                    // 投标/控制价单位工程子节点集
                                    XmlNodeList nodeListDwgcChild = nodeDwgc.ChildNodes;

                                    // 检查单位工程-费用信息
                                    ThirteenFywj sbError_DwgcCxxFywj = new ThirteenFywj();
                                    // Each checker's errors are appended to sb. Err takes the
                                    // checker's value only while it is not already HasErr, so an
                                    // earlier error is never lowered by a later clean section.
                                    sbError_DwgcCxxFywj.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcCxxFywj.SbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcCxxFywj.Err;

                                    // When the fee detail is empty, one summary line is added,
                                    // plus one line for each of the six fee categories numbered 1
                                    // to 6. These come on top of whatever the checker itself
                                    // reported.
                                    if (sbError_DwgcCxxFywj.FywjMxIsEmpty)
                                    {
                                        sb.Append(string.Format("{1}（{0}）|||缺少单位工程费明细\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));

                                        sb.Append(string.Format("{1}（{0}）|1|分部分项工程量清单费用|费用文件明细:缺少分部分项工程量清单费用\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                        sb.Append(string.Format("{1}（{0}）|2|措施项目清单费用|费用文件明细:缺少措施项目清单费用\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                        sb.Append(string.Format("{1}（{0}）|3|其他项目费用|费用文件明细:缺少其他项目费用\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                        sb.Append(string.Format("{1}（{0}）|4|规费|费用文件明细:缺少规费\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                        sb.Append(string.Format("{1}（{0}）|5|税金|费用文件明细:缺少税金\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                        sb.Append(string.Format("{1}（{0}）|6|工程造价|费用文件明细:缺少工程造价\r\n", dwgcInfo.Dwgcbh, dwgcInfo.Dwgcname));
                                    }

                                    // 检查单位工程-清单项
                                    ThirteenQdxm sbError_DwgcQdxm = new ThirteenQdxm(docZbDwgcxx);
                                    // This checker and the ones after it, apart from the last,
                                    // receive the tender unit loaded by GetZbDwgc. Each is created
                                    // fresh per unit, so none carries state over from the previous
                                    // unit.
                                    sbError_DwgcQdxm.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcQdxm.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcQdxm.Err;
                                    // Warnings from each checker go to the inherited SbWaring
                                    // rather than sb.
                                    SbWaring.Append(sbError_DwgcQdxm.SbWaring.ToString());

                                    // 检查单位工程-规费明细
                                    ThirteenGfsj sbError_DwgcGfsj = new ThirteenGfsj(docZbDwgcxx);
                                    sbError_DwgcGfsj.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcGfsj.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcGfsj.Err;
                                    SbWaring.Append(sbError_DwgcGfsj.SbWaring.ToString());

                                    // 检查单位工程-措施项目
                                    ThirteenCsxm sbError_DwgcCsxm = new ThirteenCsxm(docZbDwgcxx);
                                    sbError_DwgcCsxm.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcCsxm.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcCsxm.Err;
                                    SbWaring.Append(sbError_DwgcCsxm.SbWaring.ToString());

                                    // 检查单位工程-其他项
                                    ThirteenQtxm sbError_DwgcQtxm = new ThirteenQtxm(docZbDwgcxx);
                                    sbError_DwgcQtxm.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcQtxm.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcQtxm.Err;
                                    SbWaring.Append(sbError_DwgcQtxm.SbWaring.ToString());

                                    // 检查单位工程-暂列金额
                                    ThirteenZlje sbError_DwgcZlje = new ThirteenZlje(docZbDwgcxx);
                                    sbError_DwgcZlje.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcZlje.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcZlje.Err;
                                    SbWaring.Append(sbError_DwgcZlje.SbWaring.ToString());

                                    // 检查单位工程-材料暂估
                                    ThirteenClzg sbError_DwgcClzg = new ThirteenClzg(docZbDwgcxx);
                                    sbError_DwgcClzg.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcClzg.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcClzg.Err;
                                    SbWaring.Append(sbError_DwgcClzg.SbWaring.ToString());

                                    // 检查单位工程-专业工程暂估
                                    ThirteenZygczg sbError_DwgcZygczg = new ThirteenZygczg(docZbDwgcxx);
                                    sbError_DwgcZygczg.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcZygczg.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcZygczg.Err;
                                    SbWaring.Append(sbError_DwgcZygczg.SbWaring.ToString());

                                    // 检查单位工程-计日工
                                    ThirteenJrg sbError_DwgcJrg = new ThirteenJrg(docZbDwgcxx);
                                    sbError_DwgcJrg.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcJrg.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcJrg.Err;
                                    SbWaring.Append(sbError_DwgcJrg.SbWaring.ToString());

                                    // 检查单位工程-总承包服务费
                                    ThirteenZcbfwf sbError_DwgcZcbfwf = new ThirteenZcbfwf(docZbDwgcxx);
                                    sbError_DwgcZcbfwf.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcZcbfwf.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcZcbfwf.Err;
                                    SbWaring.Append(sbError_DwgcZcbfwf.SbWaring.ToString());

                                    // 检查单位工程-发包人甲供材料
                                    ThirteenFbrgycl sbError_DwgcFbrgycl = new ThirteenFbrgycl(docZbDwgcxx);
                                    sbError_DwgcFbrgycl.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcFbrgycl.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcFbrgycl.Err;
                                    SbWaring.Append(sbError_DwgcFbrgycl.SbWaring.ToString());

                                    // 检查单位工程-承包人供应材料
                                    ThirteenCbrgycl sbError_DwgcCbrgycl = new ThirteenCbrgycl(docZbDwgcxx);
                                    sbError_DwgcCbrgycl.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcCbrgycl.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcCbrgycl.Err;
                                    SbWaring.Append(sbError_DwgcCbrgycl.SbWaring.ToString());

                                    // 检查单位工程-人材机汇总
                                    ThirteenRcjhz sbError_DwgcRcjhz = new ThirteenRcjhz();
                                    // The last checker is built without the tender document, like
                                    // the fee-file checker.
                                    sbError_DwgcRcjhz.ChkError(dwgcInfo, nodeListDwgcChild);
                                    sb.Append(sbError_DwgcRcjhz.sbError);
                                    if (Err != ErrType.HasErr)
                                        Err = sbError_DwgcRcjhz.Err;
                                    SbWaring.Append(sbError_DwgcRcjhz.SbWaring.ToString());
                                }
                            }
                        }
                    }
                }

                textReader.Close();
            }
            catch (Exception ex)
            {
                // A read or parse error stops the unit loop for the rest of the file. It is only
                // logged: nothing is added to SbMsg and Err stays as it was.
                textReader.Close();
                LogClass.ExceptionLog(ex);
            }
        }

        /// <summary>
        /// 增加对清单项目文件的检查，找到与参数中的单位工程编号符合的那一个单位工程节点
        /// </summary>
        private bool GetZbDwgc(XmlDocument docZbDwgcxx, string strTbDwgcbh)
        {
            // Scans the tender file from its start on every call. It loads each attributed Dwgcxx
            // into the caller's docZbDwgcxx and stops at the first one whose Dwgcbh equals
            // strTbDwgcbh by a case-sensitive ordinal comparison.
            XmlTextReader textReader = new XmlTextReader(xmlZBFile);
            textReader.XmlResolver = null;
            try
            {
                while (textReader.Read())
                {
                    if ((XmlNodeType.Element == textReader.NodeType) && (textReader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase)))
                    {
                        // 单位工程节点
                        if (textReader.HasAttributes)
                        {
                            // 获取单位工程节点的XML数据
                            XmlReader xmlReader = textReader.ReadSubtree();
                            docZbDwgcxx.Load(xmlReader);
                            xmlReader.Close();
                            XmlNode nodeDwgc = docZbDwgcxx.DocumentElement;

                            // The tender unit code is held in the shared strTemp field, which
                            // CheckXmDxDw also uses.
                            strTemp = FileImage.GetNodeAttriValue(nodeDwgc, "Dwgcbh");

                            if (!string.IsNullOrEmpty(strTemp) && strTemp.Equals(strTbDwgcbh))
                            {
                                break;
                            }
                        }
                    }
                }
                textReader.Close();
                return true;
            }
            catch (Exception ex)
            {
                textReader.Close();
                LogClass.ExceptionLog(ex);
                // This is the only path that returns false, after logging, so ChkDwgc skips the
                // unit.
                return false;
            }
        }
        /// <summary>
        /// Scans the whole checked file for ZhaoBiaoKzXx and TouBiaoXx, counting an element only if
        /// it has attributes. A control-price run needs ZhaoBiaoKzXx. A bid run needs TouBiaoXx and
        /// must not contain ZhaoBiaoKzXx. Each failure shows a message box and raises Err.
        /// </summary>
        private bool CheckJJBMark(bool bKzj)
        {
            XmlTextReader textReader = new XmlTextReader(xmlFile);
            textReader.XmlResolver = null;
            try
            {
                bool bZbKzXx = false;
                bool bTbXx = false;
                while (textReader.Read())
                {
                    // The scan does not stop at the first marker, because a bid run must also rule
                    // out a ZhaoBiaoKzXx found later in the file.
                    if (XmlNodeType.Element == textReader.NodeType)
                    {
                        if (textReader.LocalName.Equals("ZhaoBiaoKzXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 找到控制价节点标志
                            if (textReader.HasAttributes)
                            {
                                bZbKzXx = true;
                            }
                        }
                        else if (textReader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 找到投标价节点标志
                            if (textReader.HasAttributes)
                            {
                                bTbXx = true;
                            }
                        }
                    }

                }

                if (bKzj)
                {
                    if (!bZbKzXx)
                    {
                        // 缺少控制价文件标志
                        Err = ErrType.HasErr;
                        MessageBox.Show("未检查到控制价节点标志，请在计价软件中选择导出控制价文件格式！", "控制价文件标志检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                else
                {
                    if (!bTbXx)
                    {
                        MessageBox.Show("未检查到投标节点标志，请在计价软件中选择导出投标文件格式！", "投标文件标志检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Err = ErrType.HasErr;
                    }
                    else if (bZbKzXx)
                    {
                        MessageBox.Show("检查到控制价文件信息，请在计价软件中选择导出投标文件格式！", "投标文件标志检查", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Err = ErrType.HasErr;
                    }

                }
                textReader.Close();

                // The result follows Err, so a HasErr already set on this instance before the call
                // also gives false.
                if (ErrType.HasErr == Err)
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                textReader.Close();
                Err = ErrType.HasErr;
                LogClass.ExceptionLog(ex);
                // A read error is written to sb as a line whose first field is empty.
                sb.Append("|控制价标志检查出错:" + ex.Message + "\r\n");
                return false;
            }
        }

        /// <summary>
        /// Makes one forward pass with nested read loops. Each Dxgcxx reads its attributes, then
        /// its Dwgcxx children up to &lt;/Dxgcxx&gt;, and each Dwgcxx reads its FywjMx lines up to
        /// the first &lt;/Dwgcxx&gt;. Unit fee lines are summed per single-project and compared
        /// with that single-project's attributes, and single-project attributes are summed and
        /// compared with the project node. Each comparison tolerates a difference of at most
        /// 0.0005. Returns false when reading throws or the ceiling conversion throws.
        /// </summary>
        protected bool CheckXmDxDw()
        {
            string dxbh = "", dxmc = "", dwbh = "", dwmc = "";
            int intCount = 0;
            string strFyxlb = "";

            // Values from the project node (strXxName); decTbzj comes from the attribute named by
            // strZjName.
            decimal decTbzj = new decimal(0.0);
            decimal decZgj = new decimal(0.0);
            decimal decAqwmf = new decimal(0.0);
            decimal decGf = new decimal(0.0);
            decimal decZbdlf = new decimal(0.0);
            // 项目节点中各项汇总信息
            decimal decDxgcTotal = new decimal(0.0);
            decimal decDxgcZgjTotal = new decimal(0.0);
            decimal decDxgcAqwmfTotal = new decimal(0.0);
            decimal decDxgcGfTotal = new decimal(0.0);

            // 单项工程节点中各项汇总信息
            decimal decFywjJeTotal = new decimal(0.0);
            decimal decFywjZgjTotal = new decimal(0.0);
            decimal decFywjAqwmfTotal = new decimal(0.0);
            decimal decFywjGfTotal = new decimal(0.0);

            XmlTextReader textReader = new XmlTextReader(xmlFile);
            textReader.XmlResolver = null;
            try
            {
                while (textReader.Read())
                {
                    if (XmlNodeType.Element == textReader.NodeType)
                    {
                        // The root attributes supply the section number and project name used in
                        // the ceiling-price and CompareZb messages.
                        if (textReader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 工程名称节点
                            if (textReader.HasAttributes)
                            {
                                intCount = textReader.AttributeCount;
                                for (int i = 0; i < intCount; i++)
                                {
                                    textReader.MoveToAttribute(i);
                                    if (textReader.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        BiaoDuanNO = textReader.Value;
                                        FileImage.GetXmlValue(ref BiaoDuanNO);
                                    }
                                    else if (textReader.LocalName.Equals("Xmmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        Xmmc = textReader.Value;
                                        FileImage.GetXmlValue(ref Xmmc);
                                    }
                                }
                            }
                        }
                        else if (textReader.LocalName.Equals(strXxName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 项目节点
                            if (textReader.HasAttributes)
                            {
                                intCount = textReader.AttributeCount;
                                for (int i = 0; i < intCount; i++)
                                {
                                    textReader.MoveToAttribute(i);
                                    if (textReader.LocalName.Equals(strZjName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decTbzj = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);
                                    }
                                    else if (textReader.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decZgj = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);
                                    }
                                    else if (textReader.LocalName.Equals("Aqwmf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decAqwmf = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);
                                    }
                                    else if (textReader.LocalName.Equals("Gf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decGf = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);
                                    }
                                    else if (textReader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decZbdlf = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);
                                    }
                                }
                            }
                        }
                        else if (textReader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 单项工程节点
                            decimal decJe = new decimal(0.0), decDxZgj = new decimal(0.0), decDxAqwmf = new decimal(0.0), decDxGf = new decimal(0.0);
                            // dxbh is cleared per single-project, so one without a Dxgcbh
                            // attribute is reported as empty instead of reusing the previous code.
                            dxbh = "";
                            if (textReader.HasAttributes)
                            {
                                intCount = textReader.AttributeCount;
                                for (int i = 0; i < intCount; i++)
                                {
                                    textReader.MoveToAttribute(i);
                                    if (textReader.LocalName.Equals("Dxgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dxbh = textReader.Value;
                                        FileImage.GetXmlValue(ref dxbh);
                                    }
                                    else if (textReader.LocalName.Equals("Dxgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dxmc = textReader.Value;
                                        FileImage.GetXmlValue(ref dxmc);
                                    }
                                    else if (textReader.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decJe = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);

                                        // Each single-project amount is added to the project sums
                                        // as soon as it is read, before its units are processed.
                                        decDxgcTotal += decJe;
                                    }
                                    else if (textReader.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decDxZgj = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);

                                        decDxgcZgjTotal += decDxZgj;
                                    }
                                    else if (textReader.LocalName.Equals("Aqwmf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decDxAqwmf = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);

                                        decDxgcAqwmfTotal += decDxAqwmf;
                                    }
                                    else if (textReader.LocalName.Equals("Gf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        decDxGf = DataTypeConvert.ConvertToDecimal(textReader.Value, 2);

                                        decDxgcGfTotal += decDxGf;
                                    }
                                }
                            }

                            // The sums of unit fee lines restart here, so each Dxgcxx is compared
                            // only with its own units.
                            decFywjJeTotal = new decimal(0.0);
                            decFywjZgjTotal = new decimal(0.0);
                            decFywjAqwmfTotal = new decimal(0.0);
                            decFywjGfTotal = new decimal(0.0);
                            // This inner loop consumes the reader up to the single-project's end
                            // tag, so the outer loop resumes at the next element after it.
                            while (textReader.Read())
                            {
                                if (XmlNodeType.Element == textReader.NodeType)
                                {
                                    if (textReader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // 单位工程节点
                                        if (textReader.HasAttributes)
                                        {
                                            intCount = textReader.AttributeCount;
                                            // Code and name are cleared per unit, so a missing
                                            // attribute shows as empty in the checks below.
                                            dwbh = "";
                                            dwmc = "";
                                            for (int i = 0; i < intCount; i++)
                                            {
                                                textReader.MoveToAttribute(i);
                                                if (textReader.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    dwbh = textReader.Value;
                                                    FileImage.GetXmlValue(ref dwbh);
                                                }
                                                else if (textReader.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    dwmc = textReader.Value;
                                                    FileImage.GetXmlValue(ref dwmc);
                                                }
                                            }

                                            string je = "", zgj = "";
                                            while (textReader.Read())
                                            {
                                                if (XmlNodeType.Element == textReader.NodeType)
                                                {
                                                    if (textReader.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                                                    {
                                                        // 费用文件节点
                                                        intCount = textReader.AttributeCount;
                                                        // Fyxlb is cleared per fee line, so a line without
                                                        // it is ignored instead of reusing the previous
                                                        // category.
                                                        strFyxlb = "";
                                                        for (int i = 0; i < intCount; i++)
                                                        {
                                                            textReader.MoveToAttribute(i);
                                                            strTemp = textReader.Value;
                                                            FileImage.GetXmlValue(ref strTemp);
                                                            if (textReader.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                strFyxlb = strTemp;
                                                            }
                                                            else if (textReader.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                je = strTemp;
                                                            }
                                                            else if (textReader.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                                            {
                                                                zgj = strTemp;
                                                            }
                                                        }

                                                        // Category 2.2.1 adds its Je to the Aqwmf sum, 4 to
                                                        // the Gf sum and 6 to the Je sum, while 1, 2 and 3
                                                        // add their Zgj to the Zgj sum. Any other category
                                                        // is ignored.
                                                        if (!string.IsNullOrEmpty(strFyxlb))
                                                        {
                                                            if (strFyxlb.Equals("2.2.1"))
                                                            {
                                                                decFywjAqwmfTotal += DataTypeConvert.ConvertToDecimal(je, 2);
                                                            }
                                                            else if (strFyxlb.Equals("4"))
                                                            {
                                                                decFywjGfTotal += DataTypeConvert.ConvertToDecimal(je, 2);
                                                            }
                                                            else if (strFyxlb.Equals("6"))
                                                            {
                                                                decFywjJeTotal += DataTypeConvert.ConvertToDecimal(je, 2);
                                                            }
                                                            else if (strFyxlb.Equals("1") || strFyxlb.Equals("2"))
                                                            {
                                                                decFywjZgjTotal += DataTypeConvert.ConvertToDecimal(zgj, 2);
                                                            }
                                                            else if (strFyxlb.Equals("3"))
                                                            {
                                                                decFywjZgjTotal += DataTypeConvert.ConvertToDecimal(zgj, 2);
                                                            }

                                                        }
                                                    }
                                                }
                                                else if ((XmlNodeType.EndElement == textReader.NodeType)
                                                    && textReader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    // 第一个结束“</Dwgcxx>”节点
                                                    break;
                                                }
                                            }

                                            // A unit with an empty code is reported and is not
                                            // added to ValidDwgcLis. A repeated code is reported
                                            // for each repeat, and the first name is kept.
                                            if (string.IsNullOrEmpty(dwbh))
                                            {
                                                this.Err = ErrType.HasErr;
                                                sb.Append(string.Format("{1}（{0}）|单位工程编号（{0}）||单位工程编号为空\r\n", dwbh, dwmc));
                                            }
                                            else if (ValidDwgcLis.ContainsKey(dwbh))
                                            {
                                                this.Err = ErrType.HasErr;
                                                sb.Append(string.Format("{1}（{0}）|单位工程编号（{0}）||单位工程编号重复\r\n", dwbh, dwmc));
                                            }
                                            else
                                            {
                                                ValidDwgcLis.Add(dwbh, dwmc);
                                            }

                                            // Names are tracked separately from codes, so one unit
                                            // can produce both a code message and a name message.
                                            if (gcmcList.Contains(dwmc))
                                            {
                                                this.Err = ErrType.HasErr;
                                                sb.Append(string.Format("{1}（{0}）||单位工程名称（{1}）|单位工程名称重复\r\n", dwbh, dwmc));
                                            }
                                            else
                                            {
                                                gcmcList.Add(dwmc);
                                            }
                                        }
                                    }
                                }
                                else if ((XmlNodeType.EndElement == textReader.NodeType)
                                    && textReader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // “</Dxgcxx>”节点
                                    break;
                                }
                            }

                            // Single-project codes and names follow the same rules as unit codes
                            // and names, but across single-projects.
                            if (string.IsNullOrEmpty(dxbh))
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("{1}（{0}）|单项工程名称（{0}）||单项工程编号为空\r\n", dxbh, dxmc));
                            }
                            else if (dxgcbhList.Contains(dxbh))
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("||单项工程编号（{0}）|单项工程编号重复\r\n", dxbh));
                            }
                            else
                            {
                                dxgcbhList.Add(dxbh);
                            }

                            if (dxgcmcList.Contains(dxmc))
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("||单项工程名称（{0}）|单项工程名称重复\r\n", dxmc));
                            }
                            else
                            {
                                dxgcmcList.Add(dxmc);
                            }

                            // For example, Fyxlb 6 lines of 600.00 and 400.00 in two units sum to
                            // 1000.00 and match a Dxgcxx Je of 1000.00. A Je of 1000.01 would be
                            // reported with an expected value of 1000.00.
                            if (Math.Abs(decJe - decFywjJeTotal) > 0.0005m)
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("单项工程名称（{0}）||金额|单项工程金额≠子项单位工程金额之和|{1}|期望值:{2}\r\n",
                                    dxmc, decJe, decFywjJeTotal));
                            }

                            if (Math.Abs(decDxZgj - decFywjZgjTotal) > 0.0005m)
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("单项工程名称（{0}）||暂估价|单项工程暂估价≠子项单位工程暂估价之和|{1}|期望值:{2}\r\n",
                                    dxmc, decDxZgj, decFywjZgjTotal));
                            }

                            if (Math.Abs(decDxAqwmf - decFywjAqwmfTotal) > 0.0005m)
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("单项工程名称（{0}）||安全文明施工费|单项工程安全文明施工费≠子项单位工程安全文明施工费之和|{1}|期望值:{2}\r\n",
                                    dxmc, decDxAqwmf, decFywjAqwmfTotal));
                            }

                            if (Math.Abs(decDxGf - decFywjGfTotal) > 0.0005m)
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("单项工程名称（{0}）||规费|单项工程规费≠子项单位工程规费之和|{1}|期望值:{2}\r\n",
                                    dxmc, decDxGf, decFywjGfTotal));
                            }
                        }
                    }
                }

                textReader.Close();

                // The project total must equal the sum of single-project Je plus the Zbdlf
                // attribute. Single-projects of 1000.00 and 500.00 with Zbdlf 20.00 expect
                // 1520.00.
                if (Math.Abs(decTbzj - (decDxgcTotal + decZbdlf)) > 0.0005m)
                {
                    Err = ErrType.HasErr;
                    sb.Append(string.Format("项目名称（{0}）||金额|整个项目总价≠子项单项工程金额之和 + 招标代理费|{1}|期望值:{2}={3} + {4}\r\n",
                        dxmc, decTbzj, decDxgcTotal + decZbdlf, decDxgcTotal, decZbdlf));
                }

                // The remaining project checks compare each project attribute directly with the
                // sum of the same attribute over all single-projects.
                if (Math.Abs(decZgj - decDxgcZgjTotal) > 0.0005m)
                {
                    Err = ErrType.HasErr;
                    sb.Append(string.Format("项目名称（{0}）||暂估价|整个项目暂估价≠子项单项工程暂估价之和|{1}|期望值:{2}\r\n",
                        dxmc, decZgj, decDxgcZgjTotal));
                }

                if (Math.Abs(decAqwmf - decDxgcAqwmfTotal) > 0.0005m)
                {
                    Err = ErrType.HasErr;
                    sb.Append(string.Format("项目名称（{0}）||安全文明施工费|整个项目安全文明施工费≠子项单项工程安全文明施工费之和|{1}|期望值:{2}\r\n",
                                       dxmc, decAqwmf, decDxgcAqwmfTotal));
                }

                if (Math.Abs(decGf - decDxgcGfTotal) > 0.0005m)
                {
                    Err = ErrType.HasErr;
                    sb.Append(string.Format("项目名称（{0}）||规费|整个项目工程规费≠子项单项工程规费之和|{1}|期望值:{2}\r\n",
                                        dxmc, decGf, decDxgcGfTotal));
                }

                // A total equal to the ceiling passes, and one 0.01 above it fails. If the
                // conversion throws, it is logged and the method returns false.
                if (!string.IsNullOrEmpty(ZbXianJia))
                {
                    try
                    {
                        decimal decXianjia = DataTypeConvert.ConvertToDecimal(ZbXianJia, 2);
                        if ((Math.Abs(decXianjia) > 0.0005m) && (decTbzj > decXianjia))
                        {
                            Err = ErrType.HasErr;
                            sb.Append(string.Format("{1}（{0}）|||工程投标总价超过最高投标限价（招标控制价）!|{2}|最高投标限价（招标控制价）:{3}\r\n",
                                        BiaoDuanNO, Xmmc, decTbzj, decXianjia));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogClass.ExceptionLog(ex);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                textReader.Close();
                LogClass.ExceptionLog(ex);

                // The catch message names the file kind, using strXxName to tell a bid run from a
                // control-price run.
                if (strXxName.Equals("TouBiaoXx"))
                {
                    sbError.Append("|投标文件符合性检查出错:" + ex.Message + "\r\n");
                }
                else
                {
                    sbError.Append("|招标控制价文件符合性检查出错:" + ex.Message + "\r\n");
                }

                return false;
            }
            return true;
        }
        /// <summary>
        /// With no tender units, it reports once and returns, leaving ChkAbleDwgcList empty so
        /// ChkDwgc checks no unit.
        /// </summary>
        protected void CompareZb()
        {
            if ((null == zbValidDwgcs) || (zbValidDwgcs.Count <= 0))
            {
                Err = ErrType.HasErr;
                compareMsg.Append(string.Format("{1}（{0}）|||多单位工程，招标文件单位工程数量为0\r\n", BiaoDuanNO, Xmmc));
                return;
            }

            // Each unit of the checked file that is missing from the tender is an error. A
            // matching unit is queued for the detailed checks.
            foreach (KeyValuePair<string, string> item in ValidDwgcLis)
            {
                if (!zbValidDwgcs.ContainsKey(item.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|||多余单位工程，招标文件中不包含此单位工程\r\n", item.Key, item.Value));
                }
                else
                {
                    string strTemp = "";
                    zbValidDwgcs.TryGetValue(item.Key, out strTemp);

                    // A name that differs for the same code only adds a note; Err is not raised
                    // and the unit is still queued in the next line.
                    if (strTemp != item.Value)
                    {
                        compareMsg.Append(string.Format("{1}（{0}）||单位工程名称（{1}）|与招标文件中相同单位工程编号的单位工程名称（{2}）不一致\r\n", item.Key, item.Value, strTemp));
                    }
                    ChkAbleDwgcList.Add(item.Key, item.Value);
                }
            }

            // Tender units that are absent from the checked file are reported as missing.
            foreach (KeyValuePair<string, string> item in zbValidDwgcs)
            {
                if (!ValidDwgcLis.ContainsKey(item.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(string.Format("{1}（{0}）|||缺少此单位工程\r\n", item.Key, item.Value));
                }
            }
        }
    }
}
