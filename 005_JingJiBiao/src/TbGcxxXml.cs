/*
 * Checks a tender XML file against its bidding document. A first pass compares the control-price
 * marker with the expected file kind. A second pass reads the project header, the unit codes and
 * the fee amounts, and tests the bid total against the price limit. The unit codes are then
 * matched with the bidding list, and each matched Gcxx unit is loaded into its own XmlDocument and
 * run through a fixed series of checker classes, most of which also get the loaded bidding
 * document. ChkDwgc runs these steps in order; findings collect in sb, compareMsg, sbError and
 * SbWaring, and Err switches to HasErr on the first failure and stays there.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace JingJiBiao
{
    /// <summary>
    /// Derives from ChkBase, which supplies Err, sbError, SbWaring, nav, listDwgcbh and
    /// ConvertToDecimal, none of which are declared here. One instance holds the state of one check
    /// run: the unit dictionaries are filled during ChkDwgc, and nothing in this class clears them.
    /// </summary>
    public class TbGcxxXml : ChkBase
    {
        /// <summary>
        /// True when the tender file is expected to be a control-price file. CheckKZJMark then
        /// requires the marker, and CheckGcxx sums the Fyxlb 10 amounts instead of the Fyxlb 6
        /// amounts. The three-argument constructor passes false.
        /// </summary>
        private bool bControlFile = false;
        /// <summary>
        /// 检查可用的单位工程字典key为单位工程编号，value为单位工程名称
        /// </summary>
        protected Dictionary<string, string> ChkAbleDwgcList;

        /// <summary>
        /// 投标文件中单位工程列表，key为单位工程编号，value为单位工程名称
        /// </summary>
        protected Dictionary<string, string> ValidDwgcLis;

        /// <summary>
        /// 招标文件中单位工程列表，key为单位工程编号，value为单位工程名称
        /// </summary>
        protected Dictionary<string, string> zbValidDwgcLis;
        /// <summary>
        /// Path of the bidding document. ChkDwgc loads it whole into an XmlDocument and hands it to
        /// most unit checkers.
        /// </summary>
        protected string xmlZBFile;
        /// <summary>
        /// 检查xml错误信息
        /// </summary>
        protected StringBuilder sb;

        /// <summary>
        /// 比较投标文件与招标文件不符，错误信息
        /// </summary>
        protected StringBuilder compareMsg;

        /// <summary>
        /// 检查Xml错误信息，外部访问接口
        /// </summary>
        public string SbMsg { get { return sb.ToString(); } }

        /// <summary>
        /// 投标文件与招标文件比较，错误信息，外部访问接口
        /// </summary>
        public string CompareMsg { get { return compareMsg.ToString(); } }
        /// <summary>
        /// Path of the tender file. CheckKZJMark, CheckGcxx and ChkDwgc each stream it from the
        /// start with their own XmlTextReader.
        /// </summary>
        protected string xmlFile;
        /// <summary>
        /// 投标文件标段信息
        /// </summary>
        public JingJiBiaoAndTouBiaoXx tbJJBXx;
        /// <summary>
        /// 比较投标文件和招标文件时，用于填充单位工程列表
        /// </summary>
        /// <param name="tbXmlFile"></param>
        /// <param name="zbXmlFile"></param>
        /// <param name="ZBValidDwgcList"></param>
        public TbGcxxXml(String tbXmlFile, String zbXmlFile, Dictionary<string, string> ZBValidDwgcList) : 
            this(tbXmlFile, zbXmlFile,false,ZBValidDwgcList)
        {

        }
        public bool bDogNum = true;
        /// <summary>
        /// Stores both paths and the expected unit list, creates the tender-side dictionaries and
        /// resets ZbXianJia to empty. A price limit therefore has to be set through the property
        /// after construction and before ChkDwgc. listDwgcbh is only created while it is still
        /// null, so a list already present is kept. zbValidDwgcLis keeps the caller's dictionary
        /// reference, and CompareZb treats null or empty as an error.
        /// </summary>
        public TbGcxxXml(String tbXmlFile, String zbXmlFile, bool bkzj, Dictionary<string, string> ZBValidDwgcList)
        {
            this.xmlFile = tbXmlFile;
            this.xmlZBFile = zbXmlFile;

            if (listDwgcbh == null)
            {
                listDwgcbh = new List<string>();
                listDwgcbh.Clear();
            }

            this.bControlFile = bkzj;
            ChkAbleDwgcList = new Dictionary<string, string>();
            ValidDwgcLis = new Dictionary<string, string>();
            this.ZbXianJia = string.Empty;
            this.zbValidDwgcLis = ZBValidDwgcList;
            InitJJBXx();
        }
        /// <summary>
        /// Starts every header field of tbJJBXx as an empty string, so a field the tender file
        /// lacks stays empty rather than null when messages and ConvertToDecimal read it. Gq is not
        /// set here; it only gets a value from a TouBiaoXx attribute.
        /// </summary>
        private void InitJJBXx()
        {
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
            tbJJBXx.Zlcn = "";
            tbJJBXx.Dblx = "";
            tbJJBXx.Xmjl = "";
            tbJJBXx.Zbdlf = "";
        }
        /// <summary>
        /// 招标文件单位工程编号的列表
        /// </summary>
        public List<string> Dwgcbh
        {
            get { return this.listDwgcbh; }
            set { this.listDwgcbh = value; }
        }

        /// <summary>
        /// 招投标限价
        /// </summary>
        public String ZbXianJia { private get; set; }

        /// <summary>
        /// 检查控制价标志，投标文件有控制价标志，控制价文件没有给出提示
        /// </summary>
        /// <returns></returns>
        private bool CheckKZJMark()
        {
            // Streams the whole tender file looking for any FywjMx element whose trimmed Fyxlb is
            // 9 or 10, which counts as the control-price marker. The result must match
            // bControlFile: a marker in a tender-format run, or no marker in a control-price run,
            // shows an error box and sets Err. The method returns false whenever Err holds HasErr
            // afterwards, even if it was set before this call, and ChkDwgc then stops before any
            // other check.
            XmlTextReader reader = new XmlTextReader(xmlFile);
            // With no resolver, the reader does not fetch external DTDs or entities that the file
            // references.
            reader.XmlResolver = null;
            try
            {
                bool hasKzj = false;
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // Element and attribute names are matched case-insensitively under the
                        // current culture, here and in every other pass over the file.
                        if (reader.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                // i holds the attribute count and j walks the indexes. Once the
                                // marker is found the attribute loop stops, but the outer Read
                                // loop keeps going to the end of the file with hasKzj left true.
                                for (int i = reader.AttributeCount, j = 0; j < i; j++)
                                {
                                    reader.MoveToAttribute(j);
                                    if (reader.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string value = reader.Value;
                                        if (!string.IsNullOrEmpty(value))
                                        {
                                            value = value.Trim();
                                            // Matched after trimming, so " 10 " counts, but "09"
                                            // or "10.0" does not.
                                            if (value.Equals("9") || value.Equals("10"))
                                            {
                                                hasKzj = true;
                                            }
                                        }
                                    }
                                    if (hasKzj) break;
                                }
                            }
                        }
                    }
                }
                if (hasKzj)
                {
                    if (!bControlFile)
                    {
                        MessageBox.Show(@"检查到控制价节点标志，请在计价软件中选择导出投标文件格式！", @"控制价标志检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Err = ChkBase.ErrType.HasErr;
                    }
                }
                else
                {
                    if (bControlFile)
                    {
                        MessageBox.Show(@"未检查到控制价节点标志，请在计价软件中选择导出控制价文件格式！", @"控制价标志检查", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Err = ChkBase.ErrType.HasErr;
                    }
                }
                // This closes the reader on the normal path; the catch below closes it itself on
                // failure.
                reader.Close();
                if (ChkBase.ErrType.HasErr == this.Err)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                // Any read or parse failure is reported in sbError without a message box and
                // treated as a failed check, so ChkDwgc stops.
                reader.Close();
                this.Err = ChkBase.ErrType.HasErr;
                Log.WriteLog(LogType.LogTypeError, ex.ToString());
                this.sbError.Append(string.Format("|控制价标志检查出错:{0}\r\n", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// 检查xml文件标段信息单位工程信息
        /// </summary>
        protected bool CheckGcxx()
        {
            // Makes a single streaming pass that acts on four element kinds. JingJiBiao and
            // TouBiaoXx fill tbJJBXx, each Gcxx registers its unit code in ValidDwgcLis, and each
            // FywjMx adds its Je to a running total when its Fyxlb fits the file kind. The price
            // checks after the pass need ZbXianJia and write to sb, so sb must already exist, as
            // ChkDwgc arranges. The method returns false only when an exception stops it; findings
            // are reported through Err, sbError, SbWaring and sb while it still returns true.
            XmlTextReader reader = new XmlTextReader(this.xmlFile);
            reader.XmlResolver = null;

            string strGcbh = null;
            string strGcmc = null;
            string strSoftName = null;
            string strDogNum = null;
			
            int attrSum = 0;
            // sum accumulates the fee amounts over every unit in the file, not per unit.
            decimal sum = 0.0m;
            string string_Fyxlb = null;
            string string_je = null;
            try
            {
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // When several JingJiBiao or TouBiaoXx elements occur, the attribute
                        // values read last overwrite the earlier ones in tbJJBXx.
                        if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                attrSum = reader.AttributeCount;
                                for (int i = 0; i < attrSum; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.BiaoDuanNO = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Xmmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Xmmc = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Zbr", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zbr = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Bzr", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Bzr = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("ZbrDb", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.ZbrDb = reader.Value;
                                    }

                                }
                            }
                        }
                        else if (reader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                attrSum = reader.AttributeCount;
                                for (int i = 0; i < attrSum; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("Xmjl", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Xmjl = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Tbzj = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Gq", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Gq = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Bzj = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Dblx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Dblx = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zbdlf = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Zlcn", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        tbJJBXx.Zlcn = reader.Value;
                                    }
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                attrSum = reader.AttributeCount;
                                // These are reset for each Gcxx, so a unit that lacks an attribute
                                // does not inherit the previous unit's value.
                                strGcbh = null;
                                strGcmc = null;
                                strDogNum = null;
                                for (int i = 0; i < attrSum; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strGcbh = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strGcmc = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("SoftName", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strSoftName = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("DogNum", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strDogNum = reader.Value;
                                    }
                                }
                                // An empty or missing code is reported and the unit is not
                                // registered, so CompareZb and the unit checks never see it. A
                                // repeated code keeps the first name and reports the later one:
                                // two units coded 01 named 土建 and 安装 leave 01→土建 and report 01|安装
                                // as a duplicate.
                                if (string.IsNullOrEmpty(strGcbh))
                                {
                                    this.Err = ChkBase.ErrType.HasErr;
                                    this.sbError.Append(string.Format("|{0}|{1}|单位工程编号为空\r\n", strGcbh, strGcmc));
                                }
                                else
                                {
                                    if (this.ValidDwgcLis.ContainsKey(strGcbh))
                                    {
                                        this.Err = ChkBase.ErrType.HasErr;
                                        this.sbError.Append(string.Format("|{0}|{1}|单位工程编号重复\r\n", strGcbh, strGcmc));
                                    }
                                    else
                                    {
                                        this.ValidDwgcLis.Add(strGcbh, strGcmc);
                                    }
                                }
                                // A DogNum that is absent or only whitespace gives the same
                                // warning. Warnings go to SbWaring and do not set Err.
                                if (strDogNum == null)
                                {
                                    SbWaring.Append(string.Format("|单位工程编号[{0}]名称[{1}]未检测到加密锁号\r\n", strGcbh, strGcmc));
                                }
                                else
                                {
                                    strDogNum = strDogNum.Trim();
                                    if (strDogNum.Length == 0)
                                    {
                                        SbWaring.Append(string.Format("|单位工程编号[{0}]名称[{1}]未检测到加密锁号\r\n", strGcbh, strGcmc));
                                    }
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                attrSum = reader.AttributeCount;
                                // These are reset for each FywjMx, so Fyxlb and Je never carry
                                // over from an earlier element.
                                string_Fyxlb = null;
                                string_je = null;
                                for (int i = 0; i < attrSum; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string_Fyxlb = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        string_je = reader.Value;
                                    }
                                }

                                // Fyxlb is compared exactly here, without the trimming
                                // CheckKZJMark applies. A control-price file sums the Fyxlb 10
                                // amounts and a tender file the Fyxlb 6 amounts; all other kinds
                                // are ignored.
                                if (bControlFile && "10".Equals(string_Fyxlb))
                                {
                                    decimal money = ConvertToDecimal(string_je);
                                    sum += money;
                                }
                                else if (!bControlFile && "6".Equals(string_Fyxlb))
                                {
                                    decimal money = ConvertToDecimal(string_je);
                                    sum += money;
                                }

                            }
                        }
                    }
                }
                reader.Close();

                // Rounded once, after summing: 1200.456 + 800.30 = 2000.756 becomes 2000.76.
                sum = decimal.Round(sum, 2);

                // The price checks run only for a limit that is non-empty and not the literal "0";
                // "0.00" still counts as a limit. Without a limit, the bid total is not compared
                // with the fee sum either.
                if (!string.IsNullOrEmpty(this.ZbXianJia))
                {
                    if (this.ZbXianJia != "0")
                    {
                        try
                        {
                            decimal zbXianjia_n = ConvertToDecimal(this.ZbXianJia);
                            zbXianjia_n = decimal.Round(zbXianjia_n, 2);
                            decimal tbzj_n = ConvertToDecimal(this.tbJJBXx.Tbzj);
                            tbzj_n = decimal.Round(tbzj_n, 2);
                            // Both sides are rounded to two places before the comparison, so a bid
                            // of 1000.004 against a limit of 1000.00 passes.
                            if (tbzj_n > zbXianjia_n)
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("|{0}|{1}|工程投标总价超过招标最高限价!|{2}|限价:{3:#0.00}\r\n", tbJJBXx.BiaoDuanNO, tbJJBXx.Xmmc, tbzj_n,zbXianjia_n));
                            }
                            decimal zbf_n = ConvertToDecimal(this.tbJJBXx.Zbdlf);
                            zbf_n = decimal.Round(zbf_n, 2);
                            // This requires exact equality after rounding. With a fee sum of
                            // 2000.76 and a Zbdlf of 50.00 the expected total is 2050.76, so a
                            // Tbzj of 2050.75 is reported with 2050.76 as the expected value.
                            if (tbzj_n != (sum+zbf_n))
                            {
                                Err = ErrType.HasErr;
                                sb.Append(string.Format("|{0}|{1}|单位工程价之和+招标代理费≠工程投标总价|{2}|期望值:{3}\r\n", tbJJBXx.BiaoDuanNO, tbJJBXx.Xmmc, tbzj_n, (sum + zbf_n)));
                            }
                        }
                        catch (System.Exception exc)
                        {
                            // Any exception from the conversions or comparisons above shows a
                            // message box, is logged and makes the method return false. Unlike the
                            // outer catch, it sets neither Err nor sbError.
                            MessageBox.Show(string.Format("招标限制节点异常：{0}",exc.ToString()));
                            Log.WriteLog(LogType.LogTypeError, exc.ToString());
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the failure through sbError and closes the reader, but does not set Err.
                // ChkDwgc ignores the false result and goes on to CompareZb with whatever units
                // were gathered before the failure.
                Log.WriteLog(LogType.LogTypeError, ex.ToString());
                sbError.Append(string.Format("|投标文件符合性检查出错:{0}\r\n", ex.Message));
                reader.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 比较投标文件和招标文件中的单位工程，并对单位工程进行检查
        /// </summary>
        /// <param name="form"></param>
        public void ChkDwgc(FormChking form)
        {
            // sb and compareMsg are created only here, so SbMsg, CompareMsg and the sb writes in
            // CheckGcxx depend on this method having started. The steps run in a fixed order:
            // marker check, then the header and unit pass, then the comparison with the bidding
            // list, then the per-unit checks.
            sb = new StringBuilder();
            compareMsg = new StringBuilder();
            // When the tender file does not exist, both passes are skipped and ValidDwgcLis stays
            // empty. CompareZb then reports every bidding unit as missing, and the run ends with
            // no checkable unit.
            if (File.Exists(xmlFile))
            {
                // A failed marker check ends the run before the comparison, so compareMsg stays
                // empty.
                if (!CheckKZJMark())
                    return;
                // Its return value is not used; whatever it finds is already in Err, sbError,
                // SbWaring or sb.
                this.CheckGcxx();
            }
            // Fills ChkAbleDwgcList. Only units found in both files get the detailed checks below.
            this.CompareZb();
            form.progressBar1.Value = 20;
            int dwgcCount = ChkAbleDwgcList.Count;

            // With no checkable unit, the progress bar stays at 20 and the bidding document is
            // never loaded.
            if (0 >= dwgcCount) return;

            int progessValue = 0;
            int count = 0;
            // Shares the remaining 80 progress points between the checkable units, rounded to four
            // places. With 7 units, val is 11.4286.
            decimal val = ((Decimal)80) / ((Decimal)dwgcCount);
            val = Math.Round(val, 4);
            XmlTextReader reader = new XmlTextReader(this.xmlFile);
            reader.XmlResolver = null;
            XmlDocument doczb = new XmlDocument();
            doczb.XmlResolver = null;
            string strGcbh = "";
            string strGcmc = "";

            Dwgcxx dwgc = new Dwgcxx("", "");
            try
            {
                doczb.Load(xmlZBFile);
                XmlDocument doc = new XmlDocument();
                // Rereads the tender file and visits each Gcxx element that has attributes. Units
                // whose code is not in ChkAbleDwgcList, such as extra units, are skipped without
                // checks.
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        if (reader.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                // ReadSubtree copies only this Gcxx element into doc, replacing
                                // the previous unit's content. After node.Close the outer reader
                                // sits on the unit's end tag, so the next Read continues after the
                                // unit.
                                XmlReader node = reader.ReadSubtree();
                                doc.Load(node);
                                node.Close();
                                XmlNode gcNode = doc.DocumentElement;
                                // GetNodeAttriValue returns null for a Gcxx without Dwgcbh, and
                                // ContainsKey throws on a null key, which ends the scan through
                                // the catch below.
                                strGcbh = this.GetNodeAttriValue(gcNode, "Dwgcbh");
                                strGcmc = this.GetNodeAttriValue(gcNode, "Dwgcmc");

                                if (ChkAbleDwgcList.ContainsKey(strGcbh))
                                {
                                    count++;
                                    // The bar is moved, and pending UI messages processed, only
                                    // when the value leaves remainder 2 when divided by 5. With 7
                                    // units, the first unit gives 31 and is skipped, and the
                                    // second gives 42 and updates the bar.
                                    progessValue = 20 + (int)(count * val);
                                    if (2 == progessValue % 5)
                                    {
                                        form.progressBar1.Value = progessValue;
                                        Application.DoEvents();
                                    }
                                    string gcmc1 = "";
                                    // The expected name is the one from the bidding file, since
                                    // CompareZb stored the bidding name under each shared code.
                                    ChkAbleDwgcList.TryGetValue(strGcbh, out gcmc1);
                                    if (!string.IsNullOrEmpty(strGcmc))
                                    {
                                        strGcmc = strGcmc.Replace("\r\n", "");
                                        strGcmc = strGcmc.Replace("\n", "");
                                    }
                                    if (!string.IsNullOrEmpty(gcmc1))
                                    {
                                        gcmc1 = gcmc1.Replace("\r\n", "");
                                        gcmc1 = gcmc1.Replace("\n", "");
                                    }
                                    // Line breaks are removed from both names and case is ignored,
                                    // so "Unit\r\nA" in the tender file matches "unita" in the
                                    // bidding file.
                                    if (string.Compare(strGcmc, gcmc1, true) != 0)
                                    {
                                        this.Err = ChkBase.ErrType.HasErr;
                                        // Records are pipe-separated: a code-name key, the code,
                                        // the name, the message, then the expected value.
                                        compareMsg.Append(string.Format("{0}-{1}|{0}|{1}|单位工程名称与招标文件不一致|期望值:{2}\r\n", strGcbh, strGcmc, gcmc1));
                                    }
                                    dwgc = new Dwgcxx(strGcbh, strGcmc);
                                    // nav is pointed at this unit's document and passed to every
                                    // checker, which also gets doc through XmlDoc. Most checkers
                                    // also get doczb, the whole bidding document; Fywj and Rcjhz
                                    // get only the unit navigator.
                                    nav = doc.CreateNavigator();

                                    //检测费用文件 .
                                    Fywj fywj = new Fywj(nav);
                                    fywj.XmlDoc = doc;
                                    fywj.ChkError(dwgc);
                                    this.sb.Append(fywj.SbError);
                                    // Err only takes a checker's value while no HasErr is
                                    // recorded, so once an error is set, later checkers cannot
                                    // reset it.
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = fywj.Err;
                                    }
                                    // When the unit has no fee details, one general line and six
                                    // lines for categories 1 to 6 are added to sb, after whatever
                                    // Fywj itself wrote.
                                    if (fywj.FywjMxIsEmpty)
                                    {
                                        this.sb.Append(string.Format("{0}-{1}|{0}|{1}|缺少单位工程费明细\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));

                                        this.sb.Append(string.Format("{0}-{1}|1|分部分项工程量清单费用|费用文件明细:缺少分部分项工程量清单费用\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                        this.sb.Append(string.Format("{0}-{1}|2|措施项目清单费用|费用文件明细:缺少措施项目清单费用\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                        this.sb.Append(string.Format("{0}-{1}|3|其他项目费用|费用文件明细:缺少其他项目费用\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                        this.sb.Append(string.Format("{0}-{1}|4|规费|费用文件明细:缺少规费\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                        this.sb.Append(string.Format("{0}-{1}|5|税金|费用文件明细:缺少税金\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                        this.sb.Append(string.Format("{0}-{1}|6|工程造价|费用文件明细:缺少工程造价\r\n", dwgc.Dwgcbh, dwgc.Dwgcname));
                                    }
                                    //检测清单项目
                                    Qdxm qdxm = new Qdxm(nav, doczb);
                                    qdxm.XmlDoc = doc;
                                    qdxm.ChkError(dwgc);
                                    this.sb.Append(qdxm.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = qdxm.Err;
                                    }
                                    SbWaring.Append(qdxm.SbWaring.ToString());
                                    //检测规费缺失
                                    Gfsj gfsj = new Gfsj(nav, doczb);
                                    gfsj.XmlDoc = doc;
                                    gfsj.ChkError(dwgc);
                                    this.sb.Append(gfsj.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = gfsj.Err;
                                    }
                                    SbWaring.Append(gfsj.SbWaring.ToString());
                                    //检测措施项目
                                    Csxm csxm = new Csxm(nav, doczb);
                                    csxm.XmlDoc = doc;
                                    csxm.ChkError(dwgc);
                                    this.sb.Append(csxm.sbError);
                                    SbWaring.Append(csxm.SbWaring.ToString());
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = csxm.Err;
                                    }
                                    //检测其他项目
                                    Qtxm qtxm = new Qtxm(nav, doczb);
                                    qtxm.XmlDoc = doc;
                                    qtxm.ChkError(dwgc);
                                    this.sb.Append(qtxm.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = qtxm.Err;
                                    }
                                    SbWaring.Append(qtxm.SbWaring.ToString());

                                    //临时暂估材料表
                                    Clzg clzg = new Clzg(nav, doczb);
                                    clzg.XmlDoc = doc;
                                    clzg.ChkError(dwgc);
                                    this.sb.Append(clzg.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = clzg.Err;
                                    }

                                    SbWaring.Append(clzg.SbWaring.ToString());

                                    // Follows the same pattern as the checkers above: ChkError on
                                    // the unit, errors into sb, warnings into SbWaring, and Err
                                    // merged only while it is still clear.
                                    Zygczg zygczg = new Zygczg(nav, doczb);
                                    zygczg.XmlDoc = doc;
                                    zygczg.ChkError(dwgc);

                                    this.sb.Append(zygczg.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = zygczg.Err;
                                    }


                                    SbWaring.Append(zygczg.SbWaring.ToString());

                                    //检测建人工
                                    Jrg jrg = new Jrg(nav, doczb);
                                    jrg.XmlDoc = doc;
                                    jrg.ChkError(dwgc);
                                    this.sb.Append(jrg.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = jrg.Err;
                                    }
                                    SbWaring.Append(jrg.SbWaring.ToString());

                                    //检查总量单价项目
                                    Zlje zlje = new Zlje(nav, doczb);
                                    zlje.XmlDoc = doc;
                                    zlje.ChkError(dwgc);
                                    this.sb.Append(zlje.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = zlje.Err;
                                    }
                                    SbWaring.Append(zlje.SbWaring.ToString());

                                    //分部分项所占百分比
                                    Fbrgycl fbfx = new Fbrgycl(nav, doczb);
                                    fbfx.XmlDoc = doc;
                                    fbfx.ChkError(dwgc);
                                    this.sb.Append(fbfx.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = fbfx.Err;
                                    }
                                    SbWaring.Append(fbfx.SbWaring.ToString());

                                    // Like Fywj, Rcjhz is built from the unit navigator alone,
                                    // without the bidding document.
                                    Rcjhz rcjhz = new Rcjhz(nav); rcjhz.XmlDoc = doc;
                                    rcjhz.ChkError(dwgc);
                                    this.sb.Append(rcjhz.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = rcjhz.Err;
                                    }
                                    SbWaring.Append(rcjhz.SbWaring.ToString());

                                    Zcbfwf zcbfwfnef = new Zcbfwf(nav, doczb); zcbfwfnef.XmlDoc = doc;
                                    zcbfwfnef.ChkError(dwgc);
                                    this.sb.Append(zcbfwfnef.sbError);
                                    if (Err != ErrType.HasErr)
                                    {
                                        Err = zcbfwfnef.Err;
                                    }
                                    SbWaring.Append(zcbfwfnef.SbWaring.ToString());
                                }
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop for all remaining units. It is logged, reported
                // through sbError and sets Err.
                Log.WriteLog(LogType.LogTypeError, ex.ToString());
                this.Err = ChkBase.ErrType.HasErr;
                // strGcbh and strGcmc name the last unit read, or are empty when the bidding
                // document fails to load before any unit.
                this.sbError.Append(string.Format("|{0}|{1}|单位工程检查出错:{2}\r\n", strGcbh, strGcmc, ex.Message));
            }
            finally
            {
                // Only the streaming reader keeps the tender file open; XmlDocument.Load reads the
                // bidding file completely and releases it.
                reader.Close();
            }
        }

        /// <summary>
        /// 获取节点指定属性的值
        /// </summary>
        /// <param name="desNode"></param>
        /// <param name="strAttrName"></param>
        /// <returns></returns>
        public string GetNodeAttriValue(XmlNode desNode, string strAttrName)
        {
            // Returns the value of the first attribute whose local name matches, ignoring case and
            // any prefix, or null when the node is null or has no such attribute. For example,
            // asking for "dwgcbh" on a node with Dwgcbh="01" returns "01".
            if (desNode == null)
                return null;
            string attrVal = null;
            XmlAttributeCollection attrs = desNode.Attributes;
            foreach (XmlAttribute attr in attrs)
            {
                if (attr.LocalName.Equals(strAttrName, StringComparison.CurrentCultureIgnoreCase))
                {
                    attrVal = attr.Value;
                    break;
                }
            }
            return attrVal;
        }

        /// <summary>
        /// 比较投标文件和招标文件中的单位工程
        /// </summary>
        protected void CompareZb()
        {
            // Without a bidding unit list, the whole comparison is skipped after one error keyed
            // by BiaoDuanNO and Xmmc. ChkAbleDwgcList then stays empty, and ChkDwgc runs no unit
            // checks.
            if (zbValidDwgcLis == null || 0>= zbValidDwgcLis.Count)
            {
                Err = ErrType.HasErr;
                compareMsg.Append(string.Format("{0}-{1}|{0}|{1}|多单位工程，招标文件单位工程数量为0\r\n", this.tbJJBXx.BiaoDuanNO, this.tbJJBXx.Xmmc));
                return;
            }
            // Tender units missing from the bidding list are extra; shared ones go into
            // ChkAbleDwgcList with the bidding name. For tender {A,B} and bidding {B,C}, A is
            // reported as extra, B becomes checkable and C is reported as missing below.
            foreach (KeyValuePair<string, string> kv in this.ValidDwgcLis)
            {
                if (!zbValidDwgcLis.ContainsKey(kv.Key))
                {
                    this.Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{0}-{1}|{0}|{1}|多余单位工程\r\n", kv.Key, kv.Value));
                }
                else
                {
                    string zbdwgcmc = "";
                    this.zbValidDwgcLis.TryGetValue(kv.Key, out zbdwgcmc);
                    this.ChkAbleDwgcList.Add(kv.Key, zbdwgcmc);
                }
            }

            // The second pass finds bidding units absent from the tender file; codes are matched
            // by dictionary key only, names play no part.
            foreach (KeyValuePair<string, string> kv in this.zbValidDwgcLis)
            {
                if (!this.ValidDwgcLis.ContainsKey(kv.Key))
                {
                    this.Err = ChkBase.ErrType.HasErr;
                    compareMsg.Append(string.Format("{0}-{1}|{0}|{1}|缺少单位工程\r\n", kv.Key, kv.Value));
                }
            }
        }
    }

    /// <summary>
    /// Code and name pair for one unit, passed to each checker's ChkError and used in the
    /// missing-fee-detail messages.
    /// </summary>
    public class Dwgcxx
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public string Dwgcbh { get; set; }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string Dwgcname { get; set; }
        public Dwgcxx(string gcbh, string gcmc)
        {
            this.Dwgcbh = gcbh;
            this.Dwgcname = gcmc;
        }
    }

}
