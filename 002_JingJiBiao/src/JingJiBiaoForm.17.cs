/*
 * Reads tender settings from an XML file into a caller-supplied dictionary of Value entries, where
 * each entry holds a display string and a description. SaveBstoDic finds the biaoshu element and
 * walks its scoring, project-management and qualification sections. It uses parallel string arrays
 * to map attribute names to dictionary keys and descriptions. It calls ConvertNumToWord to turn
 * numeric choices into text, and it stores the PBBF and TechPFLX values in the form fields strpbbf
 * and strtechpflx as a side effect. SaveXMLtoDic loads a flat list of variables from another file
 * format, and SetCellFormat prepares the cell grid control's layout. When both loaders fill the
 * same dictionary, the order of the calls matters: SaveBstoDic never replaces a key that already
 * exists, while SaveXMLtoDic overwrites it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using AxCELL50Lib;
using Money2Word;

namespace JingJiBiao
{
    /// <summary>
    /// 该窗体功能招标文件变量库信息检查。
    /// </summary>
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        #region 将XMLS保存的标书信息加载到字典中

        /// <summary>
        /// Returns false when the file is missing, when no biaoshu element is found, or when
        /// anything throws; otherwise it returns true. An entry is added only when its key is
        /// absent, so values already in the dictionary take priority over the file. If an exception
        /// stops the load partway, the entries added before it stay in the dictionary.
        /// </summary>
        private bool SaveBstoDic(string strfilepath, Dictionary<string, Value> dictemp)
        {

            // pfVaris and pfVarisShuoming are parallel: the same index k gives an attribute name
            // of the pbbfset element and its description. Index k also decides formatting further
            // down, so reordering either array changes which values get the score suffix.
            string[] pfVaris = { "PBBF", "TechAB","TechPFLX", "TechPWLimit", "PriceTotal", "TechTotal", "ManageTotal", "OtherTotal", "ShiGongHZ" };
            string[] pfVarisShuoming = { "", "", "技术标评审类型", "技术标评委分界点", "投标报价总分", "施工组织设计总分", "项目管理机构总分", "其他评分因素总分","施工组织设计得分汇总方式" };
            // GSVaris holds the attribute names read from an economicpbbf element, and
            // GSVarisShuoming holds the descriptions at the same index. Indexes 6, 7 and 8 (Sfkf,
            // Xfkf, Zf) get the score suffix.
            string[] GSVaris = { "IsGSJZZ", "RemoveMax", "RemoveMin", "Pjjxs", "RemoveMaxMin", "RemoveMinMin", "Sfkf", "Xfkf", "Zf","GSShuoMing"};
            string[] GSVarisShuoming = { "基准价计算方法", "去掉最高报价的个数", "去掉最低报价的个数", "平均值系数", "若小于去掉最高报价的个数", "若小于去掉最低报价的个数", "偏离基准值上浮1%扣的分值", "偏离基准值下浮1%扣的分值", "偏差总分","公式说明" };
            // For othereconomic elements, the attribute is read by its name in sgzzVaris, but the
            // key is built from othersVaris at the same index plus the element's Xh. For example,
            // MaxDF with Xh "3" is stored as "otMaxDF3". sgzzVarisShuoming gives the description
            // for both cases.
            string[] sgzzVaris = { "Psys", "Psbz", "MaxDF", "MinDF", "HuiZongType" };
            string[] othersVaris = { "otPsys", "otPsbz", "otMaxDF", "otMinDF", "HuiZongType" };
            string[] sgzzVarisShuoming = { "评审因素", "评审标准", "上区间", "下区间", "汇总得分方式" };
            // The same three-array pattern is used for sgzzsjps/techps, xmgljgps and qtps
            // elements. The first array names the attribute, the "ds" array gives the key prefix
            // to which Xh is appended, and the Shuoming array gives the description.
            string[] techVaris = { "Psys", "Psbz", "MaxDF", "MinDF" };
            string[] techVarisds = { "sgPsys", "sgPsbz", "sgMaxDF", "sgMinDF" };
            string[] techVarisShuoming = { "施工组织设计评审因素", "施工组织设计评审标准", "施工组织设计上区间", "施工组织设计下区间" };
            // sgzzYd and sgzzJgYd are parallel. A DJ attribute matched against the five grade
            // labels in sgzzJgYd contributes the code at the same index in sgzzYd to a key.
            string[] sgzzYd = { "you", "lan", "yib", "cha", "wuo" };
            string[] sgzzJgYd = { "优", "良", "一般", "差", "无" };
            string[] xmglVaris = { "Psys", "Psbz", "MaxDF", "MinDF" };
            string[] xmglVarisds = { "xmPsys", "xmPsbz", "xmMaxDF", "xmMinDF" };
            string[] xmglVarisShuoming = { "项目管理机构评审因素", "项目管理机构评审标准", "项目管理机构上区间", "项目管理机构下区间" };
            string[] qtVaris = { "Psys", "Psbz", "MaxDF", "MinDF" };
            string[] qtVarisds = { "qtPsys", "qtPsbz", "qtMaxDF", "qtMinDF" };
            string[] qtVarisShuoming = { "其他评分因素评审因素", "其他评分因素评审标准", "其他评分因素评审上区间", "其他评分因素评审下区间" };
            // In this group and the ones below it, the roles are different from the scoring
            // arrays. The first array names the attribute, the array ending in Shuoming is the
            // fixed dictionary key, and the array ending in McTime is the description. These keys
            // carry no Xh suffix.
            string[] jgZC = { "CLYQ", "ZXKCL", "TBRKCL", "QTCLMC" };
            string[] jgZCShuoming = { "jgCLYQ", "jgZXKCL", "jgTBRKCL", "jgQTCLMC" };
            string[] jgZCMcTime = { "主要要求", "企业资料库材料", "企业资料库材料", "其它材料" };
            string[] jlZC = { "CLYQ", "ZXKCL", "TBRKCL", "QTCLMC" };
            string[] jlZCShuoming = { "jlCLYQ", "jlZXKCL", "jlTBRKCL", "jlQTCLMC" };
            string[] jlZCMcTime = { "主要材料", "中心库材料", "企业资料库材料", "其它材料" };
            string[] zzVaris = { "CLYQ", "ZXKCL" };
            string[] zzVarisShuoming = { "zzCLYQ", "zzZXKCL" };
            string[] zzMcTime = { "主要要求", "中心库材料" };
            string[] ywVaris = { "LSXMYQ", "NFYQ", "ZXKCL", "QTCLMC" };
            string[] ywVarisShuoming = { "jnLSXMYQ", "jnNFYQ", "jnZXKCL", "jnQTCLMC" };
            string[] ywMcTime = { "主要要求", "年份要求", "中心库材料", "其它材料" };
            string[] cwVaris = { "Cwyq", "NFYQ", "TBRKCL" };
            string[] cwVarisShuoming = { "Cwyq", "cwNFYQ", "cwTBRKCL" };
            string[] cwVarisMcTime = { "主要要求", "年份要求", "中心库材料" };
            string[] xyVaris = { "CLYQ", "YQNR", "TBRKCL" };
            string[] xyVarisShuoming = { "xyCLYQ", "xyYQNR", "xyTBRKCL" };
            string[] xyMcTime = { "主要要求", "诉讼要求内容", "诉讼及要求情况" };
            string[] qtClVaris = { "CLYQ", "YQNR", "TBRLCL" };
            string[] qtClVarisShuoming = { "qtCLYQ", "qtYQNR", "qtTBRLCL" };
            string[] qtClVarisMcTime = { "主要要求", "正在施工项目和新承接项目情况", "其它要求" };
            // strxh holds the Xh of the current scoring child. strstr and strcql collect grade
            // labels and scores in the qualitative-grading branch.
            string strxh = "";
            string strstr = "";
            string strcql = "";
            // Both fields are cleared first, so a file that lacks PBBF or TechPFLX does not keep
            // the values from a previous load.
            strpbbf = "";
            strtechpflx = "";
            try
            {
                if (!File.Exists(strfilepath))
                {
                    return false;
                }

                //使用XmlDocument
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(strfilepath);
                // The search starts at the node after the document's first child, which in a file
                // that begins with an XML declaration is normally the root element. A document
                // with a single child gives null here, and the dereference on the next line throws
                // into the catch below.
                XmlNode xdroot = xd.FirstChild.NextSibling;
                XmlNode xdnexds;
                string sTemp = xdroot.LocalName.ToLower();
                /////////////寻找biaoshu节点
                while (xdroot != null && sTemp != "biaoshu")
                {
                    if (xdroot.HasChildNodes)
                    {
                        for (int i = 0; i < xdroot.ChildNodes.Count; i++)
                        {
                            xdnexds = xdroot.ChildNodes[i];
                            sTemp = xdnexds.LocalName.ToLower();
                            if (sTemp == "biaoshu")
                            {
                                xdroot = xdnexds;
                                break;
                            }
                        }
                        // If the child scan did not switch xdroot to a biaoshu node, xdroot is
                        // still the parent, so the search moves on to its sibling.
                        if (xdroot.LocalName.ToLower() != "biaoshu")
                        {
                            xdroot = xdroot.NextSibling;
                        }
                    }
                    else
                    {
                        xdroot = xdroot.NextSibling;
                    }
                    // The name is read again so the loop condition sees the new node. If the
                    // siblings run out, xdroot is null, this throws, and the method reports a read
                    // error and returns false.
                    sTemp = xdroot.LocalName.ToLower();
                }
                // sTemp equals "biaoshu" here only when the search succeeded.
                if (sTemp == "biaoshu")
                {
                    // The two attributes on biaoshu itself become entries under their own names,
                    // with fixed descriptions.
                    if (xdroot.Attributes.GetNamedItem("DaYiDate") != null && !dictemp.ContainsKey("DaYiDate"))
                    {
                        Value vl = new Value();
                        vl.str = xdroot.Attributes.GetNamedItem("DaYiDate").Value;
                        vl.shuoming = "答疑时间";
                        dictemp.Add("DaYiDate", vl);
                    }
                    if (xdroot.Attributes.GetNamedItem("IsUseYCPingBiao") != null && !dictemp.ContainsKey("IsUseYCPingBiao"))
                    {
                        Value vl = new Value();
                        vl.str = xdroot.Attributes.GetNamedItem("IsUseYCPingBiao").Value;
                        vl.shuoming = "是否采用远程抨标";
                        dictemp.Add("IsUseYCPingBiao", vl);
                    }
                    // Only the children named pfmethod, xmgljg and zghsps are processed. Any other
                    // child of biaoshu is ignored.
                    if (xdroot.HasChildNodes)
                    {
                        for (int i = 0; i < xdroot.ChildNodes.Count; i++)
                        {
                            XmlNode xdpfmethod = xdroot.ChildNodes[i];
                            sTemp = xdpfmethod.LocalName.ToLower();
                            if (sTemp == "pfmethod")
                            {
                                if (xdpfmethod.HasChildNodes)
                                {
                                    for (int j = 0; j < xdpfmethod.ChildNodes.Count; j++)
                                    {
                                        XmlNode xdn = xdpfmethod.ChildNodes[j];
                                        sTemp = xdn.LocalName.ToLower();
                                        // Only the first pbbfset child of pfmethod is processed,
                                        // because the break after its block stops the scan.
                                        if (sTemp == "pbbfset")
                                        {
                                            for (int k = 0; k < pfVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(pfVaris[k]) && xdn.Attributes.GetNamedItem(pfVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    // Indexes 4 to 7 are the four section totals, shown
                                                    // with the score unit. For example, PriceTotal="60"
                                                    // is stored as "60分".
                                                    if (k == 4 || k == 5 || k == 6 || k == 7)
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(pfVaris[k]).Value + "分";
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(pfVaris[k]).Value;
                                                    }
                                                    //进行技术标分析时使用
                                                    if (k == 0)
                                                    {
                                                        // The fields are set only inside the guard, so if
                                                        // the dictionary already held PBBF or TechPFLX, the
                                                        // corresponding field stays empty for this load.
                                                        strpbbf = xdn.Attributes.GetNamedItem(pfVaris[k]).Value;
                                                    }
                                                    else if (k == 2)//技术标评审类型
                                                    {
                                                        strtechpflx = xdn.Attributes.GetNamedItem(pfVaris[k]).Value;
                                                    }
                                                    vl.shuoming = pfVarisShuoming[k];
                                                    dictemp.Add(pfVaris[k], vl);
                                                }
                                            }
                                            // The children of pbbfset are read after pbbfset's own
                                            // attributes. This order means strpbbf is already
                                            // known when sgzzsjps children are graded below.
                                            if (xdn.HasChildNodes)
                                            {
                                                for (int it = 0; it < xdn.ChildNodes.Count; it++)
                                                {
                                                    XmlNode xdn2 = xdn.ChildNodes[it];
                                                    // strxh is reset for each child, so the Xh of one
                                                    // element never carries over as the key suffix of
                                                    // the next.
                                                    strxh = "";
                                                    sTemp = xdn2.LocalName.ToLower();
                                                    if (sTemp == "economicpbbf")
                                                    {
                                                        // Keys here have no Xh suffix, so when several
                                                        // economicpbbf elements exist, the first value of
                                                        // each attribute is kept.
                                                        for (int k = 0; k < GSVaris.GetLength(0); k++)
                                                        {
                                                            if (!dictemp.ContainsKey(GSVaris[k]) && xdn2.Attributes.GetNamedItem(GSVaris[k]) != null)
                                                            {
                                                                Value vl = new Value();
                                                                if (k == 6 || k == 7 || k == 8)
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(GSVaris[k]).Value + "分";
                                                                }
                                                                else
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(GSVaris[k]).Value;
                                                                }
                                                                vl.shuoming = GSVarisShuoming[k];
                                                                dictemp.Add(GSVaris[k], vl);
                                                            }
                                                        }
                                                    }
                                                    else if (sTemp == "othereconomic")
                                                    {
                                                        // Xh is the suffix that keeps repeated elements
                                                        // apart. When it is missing or blank, a message is
                                                        // shown but loading continues with an empty or blank
                                                        // suffix, so a second such element maps to the same
                                                        // keys and its values are dropped.
                                                        if (xdn2.Attributes.GetNamedItem("Xh") != null)
                                                        {
                                                            strxh = xdn2.Attributes.GetNamedItem("Xh").Value;
                                                        }

                                                        if (xdn2.Attributes.GetNamedItem("Xh") == null || strxh.Trim() == "")
                                                        {
                                                            MessageBox.Show(strfilepath + "文件中的othereconomic节点在在序号为空的情况!!", "变量库信息检查", MessageBoxButtons.OK);
                                                        }
                                                        for (int k = 0; k < othersVaris.GetLength(0); k++)
                                                        {
                                                            // The attribute is looked up by its sgzzVaris name,
                                                            // for example Psys, while the key uses the
                                                            // othersVaris prefix, for example otPsys, plus Xh.
                                                            // Index 4 has the same name, HuiZongType, in both
                                                            // arrays.
                                                            if (!dictemp.ContainsKey(othersVaris[k] + strxh) && xdn2.Attributes.GetNamedItem(sgzzVaris[k]) != null)
                                                            {
                                                                Value vl = new Value();
                                                                // Indexes 2 and 3 are the upper and lower bounds of
                                                                // the score range, so they get the score suffix.
                                                                if (k == 2 || k == 3)
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(sgzzVaris[k]).Value + "分";
                                                                }
                                                                else
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(sgzzVaris[k]).Value;
                                                                }
                                                                vl.shuoming = sgzzVarisShuoming[k];
                                                                dictemp.Add(othersVaris[k] + strxh, vl);
                                                            }
                                                        }

                                                    }
                                                    else if (sTemp == "sgzzsjps" || sTemp == "techps")
                                                    {

                                                        if (xdn2.Attributes.GetNamedItem("Xh") != null)
                                                        {
                                                            strxh = xdn2.Attributes.GetNamedItem("Xh").Value;
                                                        }
                                                        if (xdn2.Attributes.GetNamedItem("Xh") == null || strxh.Trim() == "")
                                                        {
                                                            MessageBox.Show(strfilepath + "文件中的sgzzsjps节点在在序号为空的情况!!", "变量库信息检查", MessageBoxButtons.OK);
                                                        }
                                                        for (int k = 0; k < techVaris.GetLength(0); k++)
                                                        {
                                                            if (sTemp == "techps" && k > 1)
                                                            {
                                                                break;
                                                            }
                                                            if (!dictemp.ContainsKey(techVarisds[k] + strxh) && xdn2.Attributes.GetNamedItem(techVaris[k]) != null)
                                                            {
                                                                Value vl = new Value();
                                                                // Indexes above 1 are the score bounds, so they get
                                                                // the score suffix. Only sgzzsjps elements reach
                                                                // them.
                                                                if (k > 1)
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(techVaris[k]).Value + "分";
                                                                }
                                                                else
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(techVaris[k]).Value;
                                                                }
                                                                vl.shuoming = techVarisShuoming[k];
                                                                dictemp.Add(techVarisds[k] + strxh, vl);
                                                            }
                                                        }

                                                        // When the scoring method read from PBBF is "1", the
                                                        // grade children of the element are also gathered
                                                        // into one extra entry.
                                                        if (strpbbf == "1")//定性评分法
                                                        {
                                                            sTemp = "";
                                                            if (xdn2.HasChildNodes)
                                                            {
                                                                Value vl = new Value();
                                                                sTemp = "";
                                                                strstr = "";
                                                                strcql = "";
                                                                // Each child that has both DJ and FZ contributes
                                                                // three things, each joined with a full-width comma:
                                                                // FZ plus the score unit to strcql, the grade label
                                                                // to strstr, and the grade code to sTemp. For
                                                                // example, children (优, 10) and (良, 8) give strcql
                                                                // "10分，8分", strstr "优，良", and the key Xh +
                                                                // "you，lan".
                                                                for (int k = 0; k < xdn2.ChildNodes.Count; k++)
                                                                {
                                                                    XmlNode xdn3 = xdn2.ChildNodes[k];
                                                                    if (xdn3.Attributes.GetNamedItem("DJ") != null)
                                                                    {
                                                                        // The fast path assumes the k-th child carries the
                                                                        // k-th grade in list order. A child whose DJ
                                                                        // attribute does not match that grade is looked up
                                                                        // among all five labels instead.
                                                                        if (xdn3.Attributes.GetNamedItem("DJ").Value == sgzzJgYd[k])
                                                                        {
                                                                            if (xdn3.Attributes.GetNamedItem("FZ") != null)
                                                                            {
                                                                                strcql = strcql == "" ? xdn3.Attributes.GetNamedItem("FZ").Value + "分" : strcql + "，" + xdn3.Attributes.GetNamedItem("FZ").Value + "分";
                                                                                strstr = strstr == "" ? sgzzJgYd[k] : strstr + "，" + sgzzJgYd[k];
                                                                                sTemp = sTemp == "" ? sgzzYd[k] : sTemp + "，" + sgzzYd[k];
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The fallback takes the first label equal to DJ.
                                                                            // This handles children that appear out of list
                                                                            // order or with grades skipped, and a DJ that
                                                                            // matches no label adds nothing.
                                                                            for (int kkm = 0; kkm < sgzzJgYd.GetLength(0); kkm++)
                                                                            {
                                                                                if (xdn3.Attributes.GetNamedItem("DJ").Value == sgzzJgYd[kkm])
                                                                                {
                                                                                    if (xdn3.Attributes.GetNamedItem("FZ") != null)
                                                                                    {
                                                                                        strcql = strcql == "" ? xdn3.Attributes.GetNamedItem("FZ").Value + "分" : strcql + "，" + xdn3.Attributes.GetNamedItem("FZ").Value + "分";
                                                                                        strstr = strstr == "" ? sgzzJgYd[kkm] : strstr + "，" + sgzzJgYd[kkm];
                                                                                        sTemp = sTemp == "" ? sgzzYd[kkm] : sTemp + "，" + sgzzYd[kkm];
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                // The key joins Xh with the collected grade codes.
                                                                // If no child had a recognised grade with a score,
                                                                // the key is Xh alone and the value is an empty
                                                                // string.
                                                                if (!dictemp.ContainsKey(strxh + sTemp))
                                                                {
                                                                    vl.str = strcql;
                                                                    vl.shuoming = strstr;
                                                                    dictemp.Add(strxh + sTemp, vl);
                                                                }

                                                            }
                                                        }

                                                    }
                                                    else if (sTemp == "xmgljgps")//项目管理机构评审因素
                                                    {

                                                        // The same Xh handling used for the sgzzsjps
                                                        // elements applies here, with "xm" key prefixes and
                                                        // project-management descriptions.
                                                        if (xdn2.Attributes.GetNamedItem("Xh") != null)
                                                        {
                                                            strxh = xdn2.Attributes.GetNamedItem("Xh").Value;
                                                        }
                                                        if (xdn2.Attributes.GetNamedItem("Xh") == null || strxh.Trim() == "")
                                                        {
                                                            MessageBox.Show(strfilepath + "文件中的xmgljgps节点在在序号为空的情况!!", "变量库信息检查", MessageBoxButtons.OK);
                                                        }
                                                        for (int k = 0; k < xmglVaris.GetLength(0); k++)
                                                        {
                                                            if (!dictemp.ContainsKey(xmglVarisds[k] + strxh) && xdn2.Attributes.GetNamedItem(xmglVaris[k]) != null)
                                                            {
                                                                Value vl = new Value();
                                                                if (k > 1)
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(xmglVaris[k]).Value + "分";
                                                                }
                                                                else
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(xmglVaris[k]).Value;
                                                                }
                                                                vl.shuoming = xmglVarisShuoming[k];
                                                                dictemp.Add(xmglVarisds[k] + strxh, vl);
                                                            }
                                                        }

                                                    }
                                                    else if (sTemp == "qtps")//其他评审因素
                                                    {

                                                        // The same Xh handling applies here too, with "qt"
                                                        // key prefixes. Note that these qt keys differ from
                                                        // the qtCLYQ-style keys written by the qtyq branch.
                                                        if (xdn2.Attributes.GetNamedItem("Xh") != null)
                                                        {
                                                            strxh = xdn2.Attributes.GetNamedItem("Xh").Value;
                                                        }
                                                        if (xdn2.Attributes.GetNamedItem("Xh") == null || strxh.Trim() == "")
                                                        {
                                                            MessageBox.Show(strfilepath + "文件中的qtps节点在在序号为空的情况!!", "变量库信息检查", MessageBoxButtons.OK);
                                                        }
                                                        for (int k = 0; k < qtVaris.GetLength(0); k++)
                                                        {
                                                            if (!dictemp.ContainsKey(qtVarisds[k] + strxh) && xdn2.Attributes.GetNamedItem(qtVaris[k]) != null)
                                                            {
                                                                Value vl = new Value();
                                                                if (k > 1)
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(qtVaris[k]).Value + "分";
                                                                }
                                                                else
                                                                {
                                                                    vl.str = xdn2.Attributes.GetNamedItem(qtVaris[k]).Value;
                                                                }
                                                                vl.shuoming = qtVarisShuoming[k];
                                                                dictemp.Add(qtVarisds[k] + strxh, vl);
                                                            }
                                                        }
                                                    }

                                                }

                                            }
                                            // This break ends the scan of pfmethod's children
                                            // after the first pbbfset element, so any later
                                            // pbbfset siblings are not read.
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (sTemp == "xmgljg")
                            {
                                // The xmgljg branch writes fixed "jg" and "jl" keys. Because of
                                // the guard, repeated xmgljgzc or xmjlzg elements keep only the
                                // first value of each key.
                                if (xdpfmethod.HasChildNodes)
                                {
                                    for (int j = 0; j < xdpfmethod.ChildNodes.Count; j++)
                                    {
                                        XmlNode xdn = xdpfmethod.ChildNodes[j];
                                        sTemp = xdn.LocalName.ToLower();
                                        if (sTemp == "xmgljgzc")
                                        {
                                            for (int k = 0; k < jgZC.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(jgZCShuoming[k]) && xdn.Attributes.GetNamedItem(jgZC[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    // Only TBRKCL (index 2) is stored as text.
                                                    // ConvertNumToWord receives "jgTBRKCL", so for a
                                                    // value of "1" it returns the second entry of its
                                                    // first word list.
                                                    if (k == 2)
                                                    {
                                                        vl.str = ConvertNumToWord("jg" + jgZC[k], xdn.Attributes.GetNamedItem(jgZC[k]).Value);
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(jgZC[k]).Value;
                                                    }
                                                    vl.shuoming = jgZCMcTime[k];
                                                    dictemp.Add(jgZCShuoming[k], vl);
                                                }
                                            }
                                        }
                                        else if (sTemp == "xmjlzg")
                                        {
                                            for (int k = 0; k < jlZC.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(jlZCShuoming[k]) && xdn.Attributes.GetNamedItem(jlZC[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    // ZXKCL and TBRKCL become "jlZXKCL" and "jlTBRKCL",
                                                    // which select the second and third word lists in
                                                    // ConvertNumToWord.
                                                    if (k == 1 || k == 2)
                                                    {
                                                        vl.str = ConvertNumToWord("jl" + jlZC[k], xdn.Attributes.GetNamedItem(jlZC[k]).Value);
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(jlZC[k]).Value;
                                                    }
                                                    vl.shuoming = jlZCMcTime[k];
                                                    dictemp.Add(jlZCShuoming[k], vl);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (sTemp == "zghsps")
                            {
                                // The zghsps branch handles five child kinds: zizhi, yeji, caiwu,
                                // xinyu and qtyq. Only the first three contain a field that is
                                // converted from a number to text.
                                if (xdpfmethod.HasChildNodes)
                                {
                                    for (int j = 0; j < xdpfmethod.ChildNodes.Count; j++)
                                    {
                                        XmlNode xdn = xdpfmethod.ChildNodes[j];
                                        sTemp = xdn.LocalName.ToLower();
                                        if (sTemp == "zizhi")
                                        {
                                            for (int k = 0; k < zzVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(zzVarisShuoming[k]) && xdn.Attributes.GetNamedItem(zzVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    if (k == 1)
                                                    {
                                                        // The name "zzZXKCL" selects the fourth word list in
                                                        // ConvertNumToWord.
                                                        vl.str = ConvertNumToWord("zz" + zzVaris[k], xdn.Attributes.GetNamedItem(zzVaris[k]).Value);
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(zzVaris[k]).Value;
                                                    }
                                                    vl.shuoming = zzMcTime[k];
                                                    dictemp.Add(zzVarisShuoming[k], vl);
                                                }
                                            }
                                        }
                                        else if (sTemp == "yeji")
                                        {
                                            for (int k = 0; k < ywVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(ywVarisShuoming[k]) && xdn.Attributes.GetNamedItem(ywVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    if (k == 2)
                                                    {
                                                        // The name "jnZXKCL" selects the fifth word list,
                                                        // and the other yeji attributes are stored as they
                                                        // are.
                                                        vl.str = ConvertNumToWord("jn" + ywVaris[k], xdn.Attributes.GetNamedItem(ywVaris[k]).Value);
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(ywVaris[k]).Value;
                                                    }
                                                    vl.shuoming = ywMcTime[k];
                                                    dictemp.Add(ywVarisShuoming[k], vl);
                                                }
                                            }
                                        }
                                        else if (sTemp == "caiwu")
                                        {
                                            for (int k = 0; k < cwVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(cwVarisShuoming[k]) && xdn.Attributes.GetNamedItem(cwVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    if (k == 2)
                                                    {
                                                        // The name "cwTBRKCL" selects the sixth word list.
                                                        // The Cwyq key is the same as its attribute name.
                                                        vl.str = ConvertNumToWord("cw" + cwVaris[k], xdn.Attributes.GetNamedItem(cwVaris[k]).Value);
                                                    }
                                                    else
                                                    {
                                                        vl.str = xdn.Attributes.GetNamedItem(cwVaris[k]).Value;
                                                    }
                                                    vl.shuoming = cwVarisMcTime[k];
                                                    dictemp.Add(cwVarisShuoming[k], vl);
                                                }
                                            }
                                        }
                                        else if (sTemp == "xinyu")
                                        {
                                            for (int k = 0; k < xyVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(xyVarisShuoming[k]) && xdn.Attributes.GetNamedItem(xyVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    // The xinyu and qtyq attributes are copied without
                                                    // conversion, and each gets the description at its
                                                    // own index.
                                                    vl.str = xdn.Attributes.GetNamedItem(xyVaris[k]).Value;
                                                    vl.shuoming = xyMcTime[k];
                                                    dictemp.Add(xyVarisShuoming[k], vl);
                                                }
                                            }
                                        }
                                        else if (sTemp == "qtyq")
                                        {
                                            for (int k = 0; k < qtClVaris.GetLength(0); k++)
                                            {
                                                if (!dictemp.ContainsKey(qtClVarisShuoming[k]) && xdn.Attributes.GetNamedItem(qtClVaris[k]) != null)
                                                {
                                                    Value vl = new Value();
                                                    vl.str = xdn.Attributes.GetNamedItem(qtClVaris[k]).Value;
                                                    vl.shuoming = qtClVarisMcTime[k];
                                                    dictemp.Add(qtClVarisShuoming[k], vl);
                                                }
                                            }
                                        }

                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // This branch runs when the search ends on a node that is not biaoshu. The
                    // user sees the same message as for an exception.
                    MessageBox.Show("读取标书信息发生错误!!", "变量库信息检查", MessageBoxButtons.OK);
                    return false;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Malformed XML and any null node hit during the walk end up here. The method
                // returns false, but entries added before the failure stay in the dictionary.
                MessageBox.Show("读取标书信息发生错误!!", "变量库信息检查", MessageBoxButtons.OK);
                return false;
            }
        }
        /// <summary>
        /// 将数字转换为汉字
        /// </summary>
        /// <param name="strname"></param>
        /// <param name="strval"></param>
        /// <returns></returns>
        private string ConvertNumToWord(string strname, string strval)
        {
            // Without this early return, a blank value would fail to parse, leave xm at 0, and
            // come back as the first entry of a list.
            if (strval.Trim() == "")
            {
                return strval;
            }
            // The position of a name in numVaris is the case number in the switch below. Adding or
            // reordering names means changing the switch to match.
            string[] numVaris = {"jgTBRKCL","jlZXKCL","jlTBRKCL","zzZXKCL","jnZXKCL","cwTBRKCL"};
            string[] wordVaris = {"不需要","养老保险证明","职称证（执业证或上岗证书）"};
            string[] wordVaris2 = { "不需要", "建造师证书" };
            string[] wordVaris3 = { "不需要", "养老保险证明", "身份证" };
            string[] wordVaris4 = { "不需要", "营业执照及其年检合格的证明材料", "资质证书","安全生产许可证" };
            string[] wordVaris5 = { "不需要", "中标通知书（或进场交易证明书）", "合同协议书", "工程接收证书（工程竣工验收证书）" };
            string[] wordVaris6 = { "不需要", "经会计师事务所或审计机构审计的财务会计报表" };

            int ik = 0;
            int xm = 0;
            // The result of TryParse is ignored. A value that is not numeric leaves xm at 0 and
            // therefore maps to the first entry of the chosen list.
            Int32.TryParse(strval, out xm);
            string strRetu;
            try
            {
                for (ik = 0; ik < numVaris.GetLength(0); ik++)
                {
                    if (strname == numVaris[ik])
                    {
                        break;
                    }
                }
                // ik reaches the array length only when the loop found no matching name.
                if (ik == numVaris.GetLength(0))
                {
                    return strval;
                }
                switch (ik)
                {
                    case 0:
                        strRetu = wordVaris[xm];
                        break;
                    case 1:
                        strRetu = wordVaris2[xm];
                        break;
                    case 2:
                        strRetu = wordVaris3[xm];
                        break;
                    case 3:
                        strRetu = wordVaris4[xm];
                        break;
                    case 4:
                        strRetu = wordVaris5[xm];
                        break;
                    case 5:
                        strRetu = wordVaris6[xm];
                        break;
                    default:
                        strRetu = strval;
                        break;
                }
                return strRetu;
            }
            catch (System.Exception ex)
            {
                return strval;
            }
        }
        #endregion

        #region XMLstodic
        /// <summary>
        /// Reads one entry per attribute-bearing element found after the first node named Variable.
        /// It returns true only when the closing Variable tag is reached. It returns false when the
        /// file is missing, and also when the document ends first, for example when no Variable
        /// node exists or it is written as a self-closing &lt;Variable/&gt;.
        /// </summary>
        private bool SaveXMLtoDic(string strfilepath, Dictionary<string, Value> dictemp)
        {
            if (!File.Exists(strfilepath))
            {
                return false;
            }

            // With no resolver set, external resources named in the file are not fetched. The
            // reader is closed on every path.
            XmlTextReader reader = new XmlTextReader(strfilepath);
            reader.XmlResolver = null;
            try
            {
            // Everything before the first Variable node is skipped. If the file has none, this
            // loop consumes the whole file and the next loop reads nothing.
            while (reader.Read())
            {
                if (reader.LocalName == "Variable")
                {
                    break;
                }
            }
            // Any element node counts, including elements nested inside another variable element.
            // Each one is keyed by its own local name.
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // An element with no attributes produces no entry.
                        if (reader.HasAttributes)
                        {
                            string name = reader.LocalName;
                            string type = "";
                            string varisstr = "";
                            string varisshuoming = "";
                            // Attributes other than type, str and shuoming are ignored. A missing
                            // one leaves its field as an empty string.
                            for (int ik = 0; ik < reader.AttributeCount; ik++)
                            {
                                // Leaving the reader positioned on an attribute is harmless,
                                // because the next Read moves on to the node after the element.
                                reader.MoveToAttribute(ik);
                                if (reader.LocalName == "type")
                                {
                                    type = reader.Value;
                                }
                                else if (reader.LocalName == "str")
                                {
                                    varisstr = reader.Value;
                                }
                                else if (reader.LocalName == "shuoming")
                                {
                                    varisshuoming = reader.Value;

                                }
                            }
                            Value vl = new Value();
                            vl.type =type;
                            vl.str= varisstr ;
                            vl.shuoming = varisshuoming;
                            // An existing key is overwritten, so the last element with a given
                            // name wins. This also replaces values loaded earlier by SaveBstoDic,
                            // the reverse of that method's first-value-wins rule.
                            if (!dictemp.ContainsKey(name))
                            {
                                dictemp.Add(name, vl);
                            }
                            else
                            {
                                dictemp[name] = vl;
                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // The closing tag of Variable ends the read successfully. Close in the
                        // finally block then runs a second time on the already closed reader.
                        if (reader.LocalName == "Variable")
                        {
                            reader.Close();
                            return true;
                        }
                        break;
                }
            }

            // This point is reached only when the document ran out before the Variable end tag.
            return false;
            }
            finally
            {
                reader.Close();
            }
        }
        #endregion

        #region 将数据写到工作表SHEET中
        /// <summary>
        /// Applies a fixed layout to the grid control: the four Show calls each get 0, and
        /// SetColWidth sets the widths 0, 60, 300, 240 and 240 for the values 0 to 4 in its third
        /// argument. Returns true when every call succeeds. If any call throws, the exception text
        /// is shown and false is returned so the caller can stop.
        /// </summary>
        private bool SetCellFormat(AxCELL50Lib.AxCell axcell)
        {
            try
            {
                axcell.ShowPageBreak(0);
                axcell.ShowSheetLabel(0, 0);
                axcell.ShowSideLabel(0, 0);
                axcell.ShowTopLabel(0, 0);
                axcell.SetColWidth(1, 0, 0, 0);
                axcell.SetColWidth(1, 60, 1, 0);
                axcell.SetColWidth(1, 300, 2, 0);
                axcell.SetColWidth(1, 240, 3, 0);
                axcell.SetColWidth(1, 240, 4, 0);
                return true;
            }
            catch (System.Exception ex)
            {
                // The control's own exception message is shown here, instead of the fixed text
                // used by the loaders.
                MessageBox.Show(ex.Message,"变量库信息检查",MessageBoxButtons.OK);
                return false;
            }
        }

        #endregion

    }
}
