/*
 * Checks an exported bid XML file against the tender's XML file and its list of sub-project
 * numbers, collecting errors, warnings and header data for display. TbGcxxXml.ChkDwgc sets the
 * order of the steps. First, the control-price marker found by CheckKZJMark must agree with the
 * mode chosen at construction. Then CheckGcxx reads header attributes into tbJJBXx and gathers
 * sub-project numbers and fee totals, CompareZb matches those numbers with the tender list, and
 * each matched Gcxx subtree is loaded on its own and passed to a chain of checkers. Results build
 * up in sb, compareMsg and the inherited sbError, SbWaring and Err. Zcbfwf, one of those checkers,
 * recomputes each Zcbfwf line's amount from its value and rate.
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
    /// The dictionaries made in the constructor are filled during ChkDwgc and never emptied. Only
    /// sb and compareMsg are made new at the start of each ChkDwgc, so only those two start clean
    /// on a repeated run.
    /// </summary>
    internal class TbGcxxXml : ChkBase
    {
        /// <summary>
        /// Numbers found in both the bid and the tender, each mapped to the tender's name.
        /// CompareZb fills it, and ChkDwgc uses its keys to pick which Gcxx elements get the
        /// detailed checks and its count to share out the progress bar.
        /// </summary>
        protected Dictionary<string, string> ChkAbleDwgcList;
        /// <summary>
        /// Bid sub-project numbers that were non-empty and not yet seen, each mapped to the bid's
        /// Dwgcmc, which is null when that attribute is absent. CheckGcxx fills it and CompareZb
        /// reads it. It uses the default ordinal comparer, so numbers that differ only in case or
        /// spacing are distinct keys.
        /// </summary>
        protected Dictionary<string, string> ValidDwgcLis;
        /// <summary>
        /// The tender's number-to-name list as passed in. A null or empty list makes CompareZb
        /// record an error and skip the matching.
        /// </summary>
        protected Dictionary<string, string> zbValidDwgcLis;
        /// <summary>
        /// Path of the bid file. It is opened with a fresh forward-only reader for each pass, up to
        /// five times in one ChkDwgc run.
        /// </summary>
        protected String xmlFile;
        /// <summary>
        /// Path of the tender file. ChkDwgc loads it whole into one XmlDocument that all checkers
        /// taking a tender document share.
        /// </summary>
        protected String xmlZBFile;
        /// <summary>
        /// Header and bid data read by CheckGcxx. Its BiaoDuanNO and Xmmc label the messages of
        /// CheckGcxx and CompareZb, and its Tbzj and Zbdlf feed the cap and total checks.
        /// </summary>
        public JingJiBiaoAndTouBiaoXx tbJJBXx;
        /// <summary>
        /// Detailed error lines from the cap check and from every per-sub-project checker. ChkDwgc
        /// creates it anew, so SbMsg can be read only once ChkDwgc has started.
        /// </summary>
        protected StringBuilder sb;
        /// <summary>
        /// Lines about sub-project lists and names that differ between bid and tender, written by
        /// CompareZb and by the name check in ChkDwgc.
        /// </summary>
        protected StringBuilder compareMsg;
        /// <summary>
        /// True for a control-price check. It decides which marker CheckKZJMark expects and whether
        /// CheckGcxx sums the Fyxlb 10 or the Fyxlb 6 fee lines.
        /// </summary>
        private bool bControlFile;

        public string SbMsg
        {
            get
            {
                return sb.ToString();
            }
        }
        /// <summary>
        /// Like SbMsg, this reads a builder that ChkDwgc creates at the start of each run.
        /// </summary>
        public string CompareMsg
        {
            get
            {
                return compareMsg.ToString();
            }
        }
        /// <summary>
        /// Defaults to a bid check, not a control-price check.
        /// </summary>
        public TbGcxxXml(string tbXmlFile, string zbXmlFile, Dictionary<string, string> ZBValidDwgcList)
            : this(tbXmlFile, zbXmlFile, false, ZBValidDwgcList)
        {

        }
        public bool bDogNum = true;
        /// <summary>
        /// Only stores the paths, the mode and the tender list, and resets state. No file is opened
        /// until ChkDwgc runs.
        /// </summary>
        public TbGcxxXml(string tbXmlFile, string zbXmlFile, bool bkzj, Dictionary<string, string> ZBValidDwgcList)
        {
            xmlFile = tbXmlFile;
            xmlZBFile = zbXmlFile;
            // The list is created only when it is still null, so one already assigned is kept.
            if (null == dwgcbh)
            {
                dwgcbh = new List<string>();
                dwgcbh.Clear();
            }
            bControlFile = bkzj;
            ChkAbleDwgcList = new Dictionary<string, string>();
            ValidDwgcLis = new Dictionary<string, string>();
            // An empty cap makes CheckGcxx skip both the cap check and the total check unless a
            // caller sets ZbXianJia before ChkDwgc.
            ZbXianJia = String.Empty;
            // Kept by reference, so changes the caller makes to this dictionary before ChkDwgc are
            // seen by CompareZb.
            zbValidDwgcLis = ZBValidDwgcList;
            // Gives the header fields empty strings before any file is read.
            InitJJBXx();
        }
        private void InitJJBXx()
        {
            // CheckGcxx never assigns Dxgcmc, Zxr, Tbr, ZxrDb, TbrDb, Fhr, BzTime or FhTime, so
            // they keep the empty value set here. The other fields are overwritten only when the
            // matching attribute is present in the file.
            tbJJBXx = new JingJiBiaoAndTouBiaoXx();
            tbJJBXx.BiaoDuanNO = "";
            tbJJBXx.Xmmc = "";
            tbJJBXx.Dxgcmc = "";
            tbJJBXx.Zbr = "";
            tbJJBXx.Zxr = "";
            tbJJBXx.Tbr = "";
            tbJJBXx.ZbrDb = "";
            tbJJBXx.ZxrDb = "";
            tbJJBXx.TbrDb = "";
            tbJJBXx.Bzr = "";
            tbJJBXx.Fhr = "";
            tbJJBXx.BzTime = "";
            tbJJBXx.FhTime = "";
            tbJJBXx.Tbzj = "";
            tbJJBXx.Bzj = "";
            tbJJBXx.Zlcn ="";
            tbJJBXx.Dblx = "";
            tbJJBXx.Xmjl  = "";
            tbJJBXx.Zbdlf ="";
        }
        /// <summary>
        /// Gets or replaces the inherited dwgcbh list itself, not a copy.
        /// </summary>
        public List<string> Dwgcbh
        {
            get
            {
                return dwgcbh;
            }
            set
            {
                dwgcbh = value;
            }
        }
        /// <summary>
        /// The cap is written from outside before ChkDwgc and read only by CheckGcxx.
        /// </summary>
        public string ZbXianJia { private get; set; }
        
        /// <summary>
        /// 是否存在控制价标志
        /// </summary>
        /// <returns></returns>
        private bool CheckKZJMark()
        {
            // The first pass reads only as far as the first JingJiBiao element that has
            // attributes, to learn the format from its Qdgf attribute.
            XmlTextReader tr = new XmlTextReader(xmlFile);
            tr.XmlResolver = null;
            try
            {
                bool kzjMark = false;
                //检查控制版前的文件格式
                string qdgf = "";
                //检查选择的文件格式
                while (tr.Read())
                {
                    // Only the first JingJiBiao element is examined; the loop ends after it
                    // whether or not Qdgf was found.
                    if (XmlNodeType.Element == tr.NodeType
                        && tr.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase)
                        && tr.HasAttributes)
                    {
                        int cntAttr = tr.AttributeCount;
                        for (int k = 0; k < cntAttr; k++)
                        {
                            tr.MoveToAttribute(k);
                            // Attribute names are compared ignoring case, so QDGF is accepted too.
                            // A Qdgf attribute with an empty value counts the same as no
                            // attribute.
                            if (tr.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                            {
                                qdgf = tr.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
                tr.Close();
                // A JingJiBiao element carrying a Qdgf attribute marks the newer format, where the
                // control-price marker is a ZhaoBiaoKzXx element; without Qdgf the older format is
                // assumed and the marker is an FywjMx with Fyxlb 9 or 10.
                if (!String.IsNullOrEmpty(qdgf))
                {
                    //16版检查控制价版
                    tr = new XmlTextReader(xmlFile);
                    tr.XmlResolver = null;
                    while (tr.Read())
                    {
                        if (XmlNodeType.Element == tr.NodeType
                            && tr.LocalName.Equals("ZhaoBiaoKzXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Any ZhaoBiaoKzXx element sets the marker, with or without attributes
                            // or content.
                            kzjMark = true;
                            break;
                        }
                    }
                    tr.Close();
                }
                else
                {//12版检查。12版中只有九种费用，为普通的肯定没有相应的费用
                    // Every FywjMx in the file is scanned. A value such as " 9 " is trimmed and
                    // matches, while "09" or "9.0" do not, because the test is a string
                    // comparison.
                    XmlTextReader qdTr = new XmlTextReader(xmlFile);
                    qdTr.XmlResolver = null;
                    while (qdTr.Read())
                    {
                        if (XmlNodeType.Element == qdTr.NodeType
                            && qdTr.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase)
                            && qdTr.HasAttributes)
                        {
                            int cntAttr = qdTr.AttributeCount;
                            for (int k = 0; k < cntAttr; k++)
                            {
                                qdTr.MoveToAttribute(k);
                                if (qdTr.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    string qdFylb = qdTr.Value;
                                    if (!String.IsNullOrEmpty(qdFylb))
                                    {
                                        qdFylb = qdFylb.Trim();
                                        if (qdFylb.Equals("9") || qdFylb.Equals("10"))
                                        {
                                            kzjMark = true;
                                        }
                                    }
                                }
                                // This stops only the attribute loop. The outer loop keeps reading
                                // to the end of the file even after the marker is found.
                                if (kzjMark)
                                {
                                    break;
                                }
                            }

                        }
                    }
                    qdTr.Close();
                }
                // The marker must agree with the mode chosen at construction: present only for a
                // control-price check, absent only for a bid check. A mismatch shows an error box
                // and stops ChkDwgc.
                if (kzjMark)
                {
                    if (!bControlFile)
                    {
                        System.Windows.Forms.MessageBox.Show("检查到控制价节点标志，请在计价软件中选择导出投标文件格式！", "控制价标志检查", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        this.Err = ErrType.HasErr;
                    }
                }
                else
                {
                    if (bControlFile)
                    {
                        System.Windows.Forms.MessageBox.Show( "未检查到控制价节点标志，请在计价软件中选择导出控制价文件格式！", "控制价标志检查", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        this.Err = ErrType.HasErr;
                    }
                }
                // Err is inherited state, so this also returns false when Err was already HasErr
                // before the method ran, for example from an earlier run on the same instance,
                // even if the marker matched the mode.
                if (ErrType.HasErr == Err)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // A read failure, such as a file that is not well-formed XML, sets HasErr and
                // returns false, so ChkDwgc stops before CheckGcxx.
                Err = ErrType.HasErr;
                BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                sbError.Append(String.Format("|控制价标志检查出错:{0}\r\n", ex.Message));
                return false;
            }
        }
        /// <summary>
        /// Returns false only when an exception is caught; failed checks set Err and add messages
        /// but still return true. The second pass acts on four element names and ignores all other
        /// elements.
        /// </summary>
        protected bool CheckGcxx()
        {
            XmlTextReader tr = new XmlTextReader(xmlFile);
            tr.XmlResolver = null;
            // These locals are shared by every element in the loop. The per-element ones are reset
            // to null before each element's attributes are read, so a value cannot carry over from
            // an earlier element.
            String strDwgcbh = null;
            String stringDwgcname = null;
            String dogNum = null;
            int attrCount = 0;
            decimal zje = new decimal(0.0);
            String fyxlb = null;
            String je = null;
            try
            {
                //检查控制版前的文件格式
                string qdgf = "";
                //检查选择的文件格式
                while (tr.Read())
                {
                    if (XmlNodeType.Element == tr.NodeType
                        && tr.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase)
                        && tr.HasAttributes)
                    {
                        attrCount = tr.AttributeCount;
                        for (int k = 0; k < attrCount; k++)
                        {
                            tr.MoveToAttribute(k);
                            if (tr.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                            {
                                qdgf = tr.Value;
                                break;
                            }
                        }
                        break;
                    }
                }
                tr.Close();
                // The sub-project element name depends on the format: Gcxx in the older one,
                // Dwgcxx when Qdgf is present. The file is read twice because XmlTextReader is
                // forward-only and the format must be known before the second pass.
                string nodelName = "Gcxx";
                if (!String.IsNullOrEmpty(qdgf))
                {
                    nodelName = "Dwgcxx";
                }
                //重新打开文件从新读取
                tr = new XmlTextReader(xmlFile);
                tr.XmlResolver = null;
                while (tr.Read())
                {
                    if (XmlNodeType.Element == tr.NodeType)
                    {
                        // If the file holds several JingJiBiao elements, later values overwrite
                        // earlier ones. An absent attribute leaves the value set by InitJJBXx.
                        if (tr.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (tr.HasAttributes)
                            {
                                attrCount = tr.AttributeCount;
                                for (int i = 0; i < attrCount; i++)
                                {
                                    tr.MoveToAttribute(i);
                                    if (tr.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.BiaoDuanNO = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Xmmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Xmmc = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Zbr", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zbr = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Bzr", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Bzr = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("ZbrDb", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.ZbrDb = tr.Value;
                                    }
                                }
                            }
                        }
                        else if (tr.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The Tbzj read here is the bid total that the cap and total checks
                            // below compare against.
                            if (tr.HasAttributes)
                            {
                                attrCount = tr.AttributeCount;
                                for (int i = 0; i < attrCount; i++)
                                {
                                    tr.MoveToAttribute(i);
                                    if (tr.LocalName.Equals("Xmjl", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Xmjl = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Tbzj = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Gq", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Gq = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Bzj = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Dblx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Dblx = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zbdlf = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Zlcn", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zlcn = tr.Value;
                                    }
                                }
                            }
                        }
                        else if (tr.LocalName.Equals(nodelName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // An element of this name with no attributes is skipped entirely: no
                            // number is registered and no warning is written.
                            if (tr.HasAttributes)
                            {
                                attrCount = tr.AttributeCount;
                                strDwgcbh = null;
                                stringDwgcname = null;
                                dogNum = null;
                                for (int i = 0; i < attrCount; i++)
                                {
                                    tr.MoveToAttribute(i);
                                    if (tr.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strDwgcbh = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        stringDwgcname = tr.Value;
                                    }
                                    else if (tr.LocalName.Equals("DogNum", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dogNum = tr.Value;
                                    }
                                }
                                // Each sub-project number must be non-empty and unique; only
                                // numbers that pass are kept in ValidDwgcLis, which CompareZb then
                                // matches against the tender list.
                                if (String.IsNullOrEmpty(strDwgcbh))
                                {
                                    Err = ErrType.HasErr;
                                    sbError.Append(String.Format("|{0}|{1}|单位工程编号为空\r\n", strDwgcbh, stringDwgcname));
                                }
                                else if (ValidDwgcLis.ContainsKey(strDwgcbh))
                                {
                                    Err = ErrType.HasErr;
                                    sbError.Append(String.Format("|{0}|{1}|单位工程编号重复\r\n", strDwgcbh, stringDwgcname));
                                }
                                else
                                {
                                    // The first occurrence wins, so a repeated number keeps the
                                    // name from its first element.
                                    ValidDwgcLis.Add(strDwgcbh, stringDwgcname);
                                }
                                // A missing or blank DogNum is only a warning and never sets Err.
                                if (dogNum == null)
                                {
                                    SbWaring.Append(String.Format("|单位工程编号[{0}]名称[{1}]未检测到加密锁号\r\n", strDwgcbh, stringDwgcname));
                                }
                                else
                                {
                                    dogNum = dogNum.Trim();
                                    if (dogNum.Length == 0)
                                    {
                                        SbWaring.Append(String.Format("|单位工程编号[{0}]名称[{1}]未检测到加密锁号\r\n", strDwgcbh, stringDwgcname));
                                    }
                                }
                            }
                        }
                        else if (tr.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase) && tr.HasAttributes)
                        {
                            attrCount = tr.AttributeCount;
                            fyxlb = null;
                            je = null;
                            for (int i = 0; i < attrCount; i++)
                            {
                                tr.MoveToAttribute(i);
                                if (tr.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    fyxlb = tr.Value;
                                }
                                else if (tr.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    je = tr.Value;
                                }
                            }
                            // In a control-price file the per-sub-project total is the fee line
                            // with Fyxlb 10, otherwise Fyxlb 6; only those amounts are added into
                            // zje. An FywjMx without an Fyxlb attribute is not counted.
                            if (bControlFile && "10".Equals(fyxlb))
                            {
                                decimal dje = ConvertToDecimal(je);
                                zje += dje;
                            }
                            else if (!bControlFile && "6".Equals(fyxlb))
                            {
                                decimal dje = ConvertToDecimal(je);
                                zje += dje;
                            }
                        }
                    }
                }
                tr.Close();
                // Math.Round to two places uses round-half-to-even, so a sum of 1234.565 becomes
                // 1234.56 and 1234.575 becomes 1234.58.
                zje=Math.Round(zje,2);
                // The cap checks run only when a cap has been set and is not the literal text "0";
                // a cap such as "0.00" still passes this test and is compared as zero.
                if (!String.IsNullOrEmpty(ZbXianJia) && ZbXianJia != "0")
                {
                    try
                    {
                        // If ConvertToDecimal throws for the cap or any amount, the catch below
                        // ends the method and the remaining comparisons in this block are skipped.
                        decimal zbxianjia = ConvertToDecimal(ZbXianJia);
                        zbxianjia=Math.Round(zbxianjia, 2);  
                        // Tbzj comes from TouBiaoXx. When that attribute was absent, it is still
                        // the empty string set by InitJJBXx.
                        decimal gcxianjia = ConvertToDecimal(tbJJBXx.Tbzj);
                        gcxianjia = Math.Round(gcxianjia, 2);
                        // Both values are rounded to two places first so that extra decimal digits
                        // in either file cannot decide the comparison.
                        if (gcxianjia > zbxianjia)
                        {
                            Err = ErrType.HasErr;
                            // The #0.00 format prints the cap with exactly two decimals, while the
                            // bid total is printed as the rounded decimal.
                            sb.Append(String.Format("|{0}|{1}|工程投标总价超过招标最高限价!|{2}|限价:{3:#0.00}\r\n", tbJJBXx.BiaoDuanNO, tbJJBXx.Xmmc, gcxianjia, zbxianjia));
                        }
                        // Zbdlf is read from TouBiaoXx in the same way as Tbzj and rounded alike
                        // before being added to zje.
                        decimal zbdlf = ConvertToDecimal(tbJJBXx.Zbdlf);
                        zbdlf = Math.Round(zbdlf, 2);
                        // Exact decimal comparison after both sides are rounded to two places: the
                        // bid total must equal the summed sub-project fees plus the agency fee,
                        // e.g. 1000000.00 + 5000.00 must be 1005000.00, not 1004999.99.
                        if (gcxianjia  != zje + zbdlf)
                        {
                            Err = ErrType.HasErr;
                            sb.Append(String.Format("|{0}|{1}|单位工程价之和+招标代理费≠工程投标总价|{2}|期望值:{3}\r\n", 
                                tbJJBXx.BiaoDuanNO, tbJJBXx.Xmmc, gcxianjia, zje + zbdlf));
                        }
                    }
                    catch (Exception xianjia)
                    {
                        System.Windows.Forms.MessageBox.Show(String.Format("招标限制节点异常：{0}", xianjia.ToString()));
                        BelleTix.Log.WriteLog(BelleTix.LogType.Error, xianjia.ToString());
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                sbError.Append(String.Format("|投标文件符合性检查出错:{0}\r\n", ex.Message));
                tr.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drives the whole check and the progress bar of the given form. It must run on the thread
        /// that owns the form, because it sets progressBar1.Value and calls Application.DoEvents.
        /// </summary>
        public void ChkDwgc(FormChking form)
        {
            // Only these two builders are renewed per run. The inherited sbError and SbWaring keep
            // whatever they already held.
            sb = new StringBuilder();
            compareMsg = new StringBuilder();
            if (System.IO.File.Exists(xmlFile))
            {
                // A marker mismatch stops the run before any sub-project check. If the bid file is
                // missing, the marker and header checks are skipped, ValidDwgcLis stays empty and
                // CompareZb reports every tender sub-project as missing.
                if (!CheckKZJMark())
                {
                    return;
                }
                CheckGcxx();
            }
            // Runs even when the bid file is missing or CheckGcxx caught an exception, using
            // whatever ValidDwgcLis holds at that point.
            CompareZb();
            form.progressBar1.Value = 20;
            // Only sub-projects found in both the bid and the tender file get the detailed checks;
            // with none, the method returns with the progress bar at 20.
            int chkAbleDwGcCnt = ChkAbleDwgcList.Count;
            if (0 >= chkAbleDwGcCnt)
            {
                return;
            }
            int iProgress = 0;
            int i = 0;
            decimal fTicksPerCount = (decimal)0.0;
            // The remaining 80 progress points are shared among the checkable sub-projects; e.g. 3
            // of them give 26.6667 points each, so the bar reads 46, 73 and 100.
            fTicksPerCount = (decimal)80.0 / (decimal)chkAbleDwGcCnt;
            fTicksPerCount = Math.Round(fTicksPerCount, 4);
            XmlTextReader tr = new XmlTextReader(xmlFile);
            tr.XmlResolver = null;
            // The tender document is loaded once per run, and the same instance is handed to every
            // checker that takes one.
            XmlDocument zbDoc = new XmlDocument();
            zbDoc.XmlResolver = null;
            string dwgcbh="";
            string dwgcname="";
            Dwgcxx dwgcxx = new Dwgcxx("", "");
            try
            {
                zbDoc.Load(xmlZBFile);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                while (tr.Read())
                {
                    // Here the element name is always Gcxx, whatever the format found in
                    // CheckGcxx. Each matching element's subtree is loaded into one reused
                    // XmlDocument, so the sub-checkers see a document whose root is that Gcxx;
                    // that is why their XPaths begin with /Gcxx.
                    if (XmlNodeType.Element == tr.NodeType
                        && tr.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase)
                        && tr.HasAttributes)
                    {
                        // Closing the subtree reader leaves tr on the element's end tag, so the
                        // next Read moves past the whole Gcxx. A Gcxx nested inside another one is
                        // therefore not visited on its own. Each Load replaces the previous
                        // sub-project's content.
                        XmlReader subTr = tr.ReadSubtree();
                        xmlDoc.Load(subTr);
                        subTr.Close();
                        XmlNode gcxxNode = xmlDoc.DocumentElement;
                        // A Gcxx without Dwgcbh gives null here. ContainsKey(null) then throws
                        // ArgumentNullException, which the catch below records, and the remaining
                        // sub-projects are skipped.
                        dwgcbh = GetNodeAttriValue(gcxxNode, "Dwgcbh");
                        dwgcname = GetNodeAttriValue(gcxxNode, "Dwgcmc");
                        // Gcxx elements whose numbers were extra, empty or not in the tender are
                        // skipped. A number that appears on two Gcxx elements is checked twice and
                        // advances i twice.
                        if (ChkAbleDwgcList.ContainsKey(dwgcbh))
                        {
                            i++;
                            // The cast drops the fraction, so the four-place step can leave the
                            // last value short of 100. For example, 6 sub-projects give a step of
                            // 13.3333 and a last value of 20 + (int)79.9998 = 99.
                            iProgress = 20 + (int)(i * fTicksPerCount);
                            // The bar and message pump refresh only when the progress value ends
                            // in 2 or 7, which limits how often DoEvents runs during a long check.
                            if (2 == iProgress % 5)
                            {
                                form.progressBar1.Value = iProgress;
                                System.Windows.Forms.Application.DoEvents();
                            }
                            String tempName = String.Empty;
                            ChkAbleDwgcList.TryGetValue(dwgcbh, out tempName);
                            if (!String.IsNullOrEmpty(dwgcname))
                            {
                                dwgcname = dwgcname.Replace("\r\n", "");
                                dwgcname = dwgcname.Replace("\n", "");
                            }
                            if (!String.IsNullOrEmpty(tempName))
                            {
                                tempName = tempName.Replace("\r\n", "");
                                tempName = tempName.Replace("\n", "");
                                tempName = tempName.Trim();
                            }
                            // Line breaks are removed from both names and the tender name is also
                            // trimmed before a case-insensitive comparison; the bid name keeps its
                            // surrounding spaces.
                            if (String.Compare(dwgcname, tempName, true) != 0)
                            {
                                Err = ErrType.HasErr;
                                compareMsg.Append(String.Format("{0}-{1}|{0}|{1}|单位工程名称与招标文件不一致|期望值:{2}\r\n", dwgcbh, dwgcname, tempName));
                            }
                            // A fresh Dwgcxx for each sub-project carries the bid's number and
                            // name into every checker's messages.
                            dwgcxx = new Dwgcxx(dwgcbh, dwgcname);
                            // nav is the inherited navigator field. It is replaced for each
                            // sub-project, and the same navigator is shared by all checkers for
                            // that sub-project.
                            nav = xmlDoc.CreateNavigator();
                            // Fywj and Rcjhz are built without the tender document; every other
                            // checker here also receives zbDoc.
                            Fywj fywj = new Fywj(nav);
                            fywj.XmlDoc = xmlDoc;
                            fywj.ChkError(dwgcxx);  //检查费用文件
                            sb.Append(fywj.SbError);
                            // Err keeps the first error found: a later checker cannot reset
                            // HasErr, but while no error is set each checker's result takes its
                            // place.
                            if (Err != ErrType.HasErr)
                            {
                                Err = fywj.Err;
                            }
                            // When the fee detail is empty, one summary line and one line for each
                            // of the six numbered fee categories are added, on top of whatever
                            // Fywj itself reported.
                            if (fywj.FywjMxIsEmpty)
                            {
                                sb.Append(String.Format("{0}-{1}|{0}|{1}|缺少单位工程费明细\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|1|分部分项工程量清单费用|费用文件明细:缺少分部分项工程量清单费用\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|2|措施项目清单费用|费用文件明细:缺少措施项目清单费用\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|3|其他项目费用|费用文件明细:缺少其他项目费用\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|4|规费|费用文件明细:缺少规费\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|5|税金|费用文件明细:缺少税金\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                                sb.Append(String.Format("{0}-{1}|6|工程造价|费用文件明细:缺少工程造价\r\n", dwgcxx.Dwgcbh, dwgcxx.Dwgcname));
                            }
                            Qdxm qdxm = new Qdxm(nav, zbDoc);
                            qdxm.XmlDoc = xmlDoc;
                            qdxm.ChkError(dwgcxx);
                            sb.Append(qdxm.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = qdxm.Err;
                            }
                            // Warnings from each checker after Fywj are copied into this
                            // instance's SbWaring, in the order the checkers run.
                            SbWaring.Append(qdxm.SbWaring.ToString());
                            Gfsj gfsj = new Gfsj(nav, zbDoc);
                            gfsj.XmlDoc = xmlDoc;
                            gfsj.ChkError(dwgcxx);
                            sb.Append(gfsj.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = gfsj.Err;
                            }
                            SbWaring.Append(gfsj.SbWaring.ToString());
                            Csxm csxm = new Csxm(nav, zbDoc);
                            csxm.XmlDoc = xmlDoc;
                            csxm.ChkError(dwgcxx);
                            sb.Append(csxm.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = csxm.Err;
                            }
                            SbWaring.Append(csxm.SbWaring.ToString());
                            Qtxm qtxm = new Qtxm(nav, zbDoc);
                            qtxm.XmlDoc = xmlDoc;
                            qtxm.ChkError(dwgcxx);
                            sb.Append(qtxm.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = qtxm.Err;
                            }
                            SbWaring.Append(qtxm.SbWaring.ToString());
                            Clzg clzg = new Clzg(nav, zbDoc);
                            clzg.XmlDoc = xmlDoc;
                            clzg.ChkError(dwgcxx);
                            sb.Append(clzg.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = clzg.Err;
                            }
                            SbWaring.Append(clzg.SbWaring.ToString());
                            Zygczg zygczg = new Zygczg(nav, zbDoc);
                            zygczg.XmlDoc = xmlDoc;
                            zygczg.ChkError(dwgcxx);
                            sb.Append(zygczg.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = zygczg.Err;
                            }
                            SbWaring.Append(zygczg.SbWaring.ToString());
                            Jrg jrg = new Jrg(nav, zbDoc);
                            jrg.XmlDoc = xmlDoc;
                            jrg.ChkError(dwgcxx);
                            sb.Append(jrg.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = jrg.Err;
                            }
                            SbWaring.Append(jrg.SbWaring.ToString());
                            Zlje zlje = new Zlje(nav, zbDoc);
                            zlje.XmlDoc = xmlDoc;
                            zlje.ChkError(dwgcxx);
                            sb.Append(zlje.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = zlje.Err;
                            }
                            SbWaring.Append(zlje.SbWaring.ToString());
                            Fbrgycl fbrgycl=new Fbrgycl(nav,zbDoc);
                            fbrgycl.XmlDoc = xmlDoc;
                            fbrgycl.ChkError(dwgcxx);
                            sb.Append(fbrgycl.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = fbrgycl.Err;
                            }
                            SbWaring.Append(fbrgycl.SbWaring.ToString());
                            Rcjhz rcjhz = new Rcjhz(nav);
                            rcjhz.XmlDoc = xmlDoc;
                            rcjhz.ChkError(dwgcxx);
                            sb.Append(rcjhz.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = rcjhz.Err;
                            }
                            SbWaring.Append(rcjhz.SbWaring.ToString());
                            Zcbfwf zcbfwf = new Zcbfwf(nav, zbDoc);
                            zcbfwf.XmlDoc = xmlDoc;
                            zcbfwf.ChkError(dwgcxx);
                            sb.Append(zcbfwf.sbError);
                            if (Err != ErrType.HasErr)
                            {
                                Err = zcbfwf.Err;
                            }
                            SbWaring.Append(zcbfwf.SbWaring.ToString());
                        }
                    }
                }

            }
            catch(Exception ex)
            {
                // Any exception, whether from reading either file or from a checker, ends the
                // loop, so later sub-projects are not checked. The finally block closes the bid
                // reader on every path.
                Err = ErrType.HasErr;
                BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                sbError.Append(String.Format("|单位工程检查出错:{0}\r\n", ex.Message));
            }
            finally
            {
                tr.Close();
            }
        }
        /// <summary>
        /// 获取节点属性
        /// </summary>
        /// <param name="desNode">节点</param>
        /// <param name="strAttrName">属性名</param>
        /// <returns></returns>
        public String GetNodeAttriValue(XmlNode desNode, String strAttrName)
        {
            if (null == desNode)
            {
                return null;
            }
            String val = null;
            foreach (XmlAttribute attr in desNode.Attributes)
            {
                if (attr.LocalName.Equals(strAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    val = attr.Value;
                    break;
                }
            }
            return val;
        }
        /// <summary>
        /// Must run after CheckGcxx has filled ValidDwgcLis. It fills ChkAbleDwgcList, which
        /// ChkDwgc reads next.
        /// </summary>
        protected void CompareZb()
        {
            // An empty or null tender list counts as an error and skips the matching, so
            // ChkAbleDwgcList stays empty and no detailed check runs.
            if (null == zbValidDwgcLis || 0 >= zbValidDwgcLis.Count)
            {
                Err = ErrType.HasErr;
                // BiaoDuanNO and Xmmc label the line. They are empty if CheckGcxx did not read
                // them.
                compareMsg.Append(String.Format("{0}-{1}|{0}|{1}|多单位工程，招标文件单位工程数量为0\r\n", tbJJBXx.BiaoDuanNO, tbJJBXx.Xmmc));
                return;
            }
            // Checked in both directions: bid sub-projects absent from the tender are extra,
            // tender sub-projects absent from the bid are missing. Matches are stored under the
            // tender's name, which ChkDwgc then compares against.
            foreach (KeyValuePair<string, string> item in ValidDwgcLis)
            {
                if (!zbValidDwgcLis.ContainsKey(item.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(String.Format("{0}-{1}|{0}|{1}|多余单位工程\r\n", item.Key, item.Value));
                }
                else
                {
                    string zbDwgcName = "";
                    zbValidDwgcLis.TryGetValue(item.Key, out zbDwgcName);
                    // Add throws on a repeated key, so a second call in the same instance would
                    // fail for the same entries.
                    ChkAbleDwgcList.Add(item.Key, zbDwgcName);
                }
            }
            foreach (KeyValuePair<string, string> item in zbValidDwgcLis)
            {
                // ValidDwgcLis uses the default ordinal comparer, so a tender number that differs
                // from a bid number only in case or surrounding spaces is reported as missing
                // here.
                if (!ValidDwgcLis.ContainsKey(item.Key))
                {
                    Err = ErrType.HasErr;
                    compareMsg.Append(String.Format("{0}-{1}|{0}|{1}|缺少单位工程\r\n", item.Key, item.Value));
                }
            }
        }
    }
    /// <summary>
    /// 总承包服务费明细检查：金额公式=项目价值*费率
    /// </summary>
    class Zcbfwf : ChkBase
    {
        private StringBuilder compareMsg;
        /// <summary>
        /// The tender document. When it is null, the check for a missing Zcbfwf section is skipped.
        /// </summary>
        private XmlDocument zb;
        /// <summary>
        /// The sub-project number that is placed into every XPath expression of ChkError.
        /// </summary>
        private string gcbh;
        private Dwgcxx dwgc;
        //构造函数
        public Zcbfwf(XPathNavigator nav, XmlDocument zb)
        {
            this.nav = nav;
            compareMsg = new StringBuilder();
            this.zb = zb;
        }
        /// <summary>
        /// Runs three steps against the one-Gcxx document behind nav. It first tests that the Xmlb
        /// 4 sum converts, then checks that the section exists when the tender has one, and finally
        /// checks the amount on each line.
        /// </summary>
        public void ChkError(Dwgcxx dwgcbh)
        {
            dwgc = dwgcbh;
            gcbh = dwgcbh.Dwgcbh;
            // Selects every child element of the Zcbfwf section under the root Gcxx with this
            // number.
            string xpath = String.Format("/Gcxx[@Dwgcbh='{0}']/Zcbfwf/*", gcbh);
            // Sums Je over the other-items lines with Xmlb 4; the result is only converted, so a
            // value that cannot be parsed becomes a message, while the result itself is not used
            // further.
            string xpathZcbjje = String.Format("sum(/Gcxx[@Dwgcbh='{0}']/Qtxm/QtxmMx[@Xmlb='4']/@Je)", gcbh);
            try
            {
                ConvertToDecimal(ExecXpathQuery(xpathZcbjje));
            }
            catch (Exception ex)
            {
                sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                    String.Format("{0}|{1}|总承包服务费异常:{2}\r\n", dwgc.Dwgcbh, dwgc.Dwgcname, ex.Message));
            }

            // An empty section is an error only when the tender's Gcxx with the same number has at
            // least one Zcbfwf child.
            XmlNodeList xmlList = ExecXmlNodeList(xpath);
            if (0 == xmlList.Count && null != zb)
            {
                XPathNavigator navi = zb.CreateNavigator();
                string zbXpath = String.Format("count(/*/Gcxx[@Dwgcbh='{0}']/Zcbfwf/*)", gcbh);
                // The count comes back as text, and only a result other than "0" counts as lines
                // present in the tender.
                if ("0" != ExecXpathQuery(navi, zbXpath))
                {
                    Err = ErrType.HasErr;
                    sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        String.Format("{0}|{1}|缺少总承包服务费明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                }
            }
            // Each line is checked on its own, and every mismatch adds its own message line.
            foreach (object nd in xmlList)
            {//判断节点
                if (null == (nd as XmlElement))
                {
                    //写日志
                    BelleTix.Log.WriteLog(BelleTix.LogType.Trace, String.Format("投标文件总承包服务费明细节点无效"));
                }
                XmlElement node = nd as XmlElement;
                // Lines without attributes are skipped; missing Xmjz, Fl or Je become whatever
                // ConvertToDecimal gives for an empty string.
                if (!node.HasAttributes)
                {
                    continue;
                }
                // GetAttribute returns an empty string for an absent attribute, so Xh and Mc print
                // as empty in messages.
                string xuhao = node.GetAttribute("Xh");
                string name = node.GetAttribute("Mc");
                decimal decXmjz = ConvertToDecimal(node.GetAttribute("Xmjz"));
                decimal decFl = ConvertToDecimal(node.GetAttribute("Fl"));
                decimal decJe = ConvertToDecimal(node.GetAttribute("Je"));
                // Fl is a percentage, hence the 0.01 factor; e.g. Xmjz 200000 at Fl 1.5 gives
                // 200000*1.5*0.01 = 3000.00, rounded to two places away from zero so a half cent
                // rounds up in magnitude. The stored Je must match exactly.
                decimal decJe2 = Math.Round(decXmjz * decFl * 0.01m, 2, MidpointRounding.AwayFromZero);
                // Decimal equality ignores trailing zeros, so a stored Je of 3000 matches a
                // computed 3000.00.
                if (decJe2 != decJe)
                {
                    Err = ErrType.HasErr;
                    sbError.Append(String.Format("{0}-{1}|", dwgc.Dwgcbh, dwgc.Dwgcname) +
                        String.Format("{0}|{1}|总承包服务费金额计算错误|{2}|期望值:{3}\r\n", xuhao, name, decJe, decJe2));
                }
            }

        }
    }
}
