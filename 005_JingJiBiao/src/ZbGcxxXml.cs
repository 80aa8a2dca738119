/*
 * Checks the unit projects (Gcxx elements) of an XML file in two streaming passes and collects the
 * results in the inherited sbError and Err. The first pass counts every Gcxx element and reads its
 * Dwgcbh and Dwgcmc attributes. It reports an empty or repeated number and keeps the first
 * occurrence of each number in ValidDwgcLis. When a FormChking is supplied, the second pass
 * reopens the file and loads each Gcxx subtree into an XmlDocument of its own. Every unit whose
 * number is in ValidDwgcLis is handed to a ZbQdxm check, whose Err and messages are merged while
 * the form's progress bar moves from 20 toward 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace JingJiBiao
{
    /// <summary>
    /// 招标xml文件工程项目处理类
    /// </summary>
    public class ZbGcxxXml:ChkBase
    {
        /// <summary>
        /// Path read by both passes; ChkDwgc does nothing, and adds no message, when no file exists
        /// here.
        /// </summary>
        string xmlFile;

        /// <summary>
        /// 有效的工程项目列表
        /// </summary>
        public Dictionary<string, string> ValidDwgcLis;

        /// <summary>
        /// 单位工程个数
        /// </summary>
        public int ZBDwgcCount;

        /// <summary>
        /// Only stores the path and creates an empty ValidDwgcLis; nothing is read until ChkDwgc
        /// runs.
        /// </summary>
        public ZbGcxxXml(string originalXmlFile)
        {
            this.xmlFile = originalXmlFile;
            this.ValidDwgcLis = new Dictionary<string, string>();
        }

        /// <summary>
        /// 检查单位工程
        /// </summary>
        public void ChkDwgc(FormChking form)
        {
            if (System.IO.File.Exists(xmlFile))
            {
                XmlTextReader xmlTxtRdr = new XmlTextReader(xmlFile);
                try
                {
                    //达到相关节点收集有效部分
                    this.ZBDwgcCount = 0;
                    // These hold the attributes of the current Gcxx and are reset to null for each
                    // element that has attributes, so a missing Dwgcbh attribute is treated as
                    // empty.
                    string objDwgcbh = null;
                    string objDwgcmc = null;
                    while (xmlTxtRdr.Read())
                    {
                        if (XmlNodeType.Element == xmlTxtRdr.NodeType
                            && xmlTxtRdr.LocalName.Equals("Gcxx",StringComparison.CurrentCultureIgnoreCase))
                        {
                            // Counted before the attribute check, so Gcxx elements without
                            // attributes still raise ZBDwgcCount even though they never enter
                            // ValidDwgcLis.
                            this.ZBDwgcCount++;
                            if (xmlTxtRdr.HasAttributes)
                            {
                                int lenAtt = xmlTxtRdr.AttributeCount;
                                objDwgcbh = null;
                                objDwgcmc = null;
                                for (int i = 0; i < lenAtt; i++)
                                {
                                    // Attribute names are matched case-insensitively; if one name
                                    // appears in several casings, the last one read wins.
                                    xmlTxtRdr.MoveToAttribute(i);
                                    if (xmlTxtRdr.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        objDwgcbh = xmlTxtRdr.Value;
                                    }
                                    else if (xmlTxtRdr.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        objDwgcmc = xmlTxtRdr.Value;
                                    }
                                }

                                if (string.IsNullOrEmpty(objDwgcbh))
                                {
                                    // Error lines are pipe-separated fields ending in CRLF; here
                                    // the fields are name, number, name and the message.
                                    this.sbError.Append(string.Format("{0}|{1}|{2}|单位工程编号为空\r\n",objDwgcmc, objDwgcbh, objDwgcmc));
                                    this.Err = ErrType.HasErr;
                                }
                                else
                                {
                                    // The dictionary uses the default case-sensitive comparer, so
                                    // "A1" and "a1" are different numbers; for a repeated number
                                    // the first element's name is kept and each later occurrence
                                    // is reported.
                                    if (this.ValidDwgcLis.ContainsKey(objDwgcbh))
                                    {
                                        this.sbError.Append(string.Format("{0}|{1}|{2}|单位工程编号重复\r\n", objDwgcmc, objDwgcbh, objDwgcmc));
                                        this.Err = ErrType.HasErr;
                                    }
                                    else
                                    {
                                        //添加到有效工程项目清单
                                        this.ValidDwgcLis.Add(objDwgcbh, objDwgcmc);
                                    }
                                }
                            }
                        }
                    }
                    xmlTxtRdr.Close();
                    // Summary line with the total Gcxx count, which includes elements that were
                    // reported or had no attributes.
                    this.sbError.Append(string.Format("|招标文件工程项目数量:{0}\r\n", this.ZBDwgcCount));
                }
                catch (Exception eMain)
                {
                    xmlTxtRdr.Close();
                    // Any read or XML error ends the first pass, but entries already in
                    // ValidDwgcLis remain and the second pass still runs.
                    Log.WriteLog(LogType.Error, eMain.ToString());
                    this.sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", eMain.Message));
                    this.Err = ErrType.HasErr;
                }


                //招标文档与投标文档逐个对比
                if (form == null)
                    return;

                // 20 marks the end of the first pass; the remaining 80 points are spread over the
                // valid units.
                form.progressBar1.Value = 20;
                int wcdwgc = this.ValidDwgcLis.Count;
                // Returning here also keeps the 80/wcdwgc division below from dividing by zero.
                if (0 >= wcdwgc)
                    return;
                int fddValue = 0;
                int n = 0;//计数
                decimal vg = 0.0M;
                // Example: with 10 valid units vg is 8, so the n-th checked unit gives fddValue =
                // 20 + 8n.
                vg = (80.0M / wcdwgc);
                vg = System.Math.Round(vg, 4);

                #region 对比处理

                XmlTextReader xmlTxtRdrTmp = new XmlTextReader(xmlFile);
                try
                {
                    XmlDocument xdoc = new XmlDocument();
                    string dwgcbh = "";
                    string dwgcmc = "";
                    while (xmlTxtRdrTmp.Read())
                    {
                        if (XmlNodeType.Element == xmlTxtRdrTmp.NodeType
                            && xmlTxtRdrTmp.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (xmlTxtRdrTmp.HasAttributes)
                            {
                                // ReadSubtree limits the load to the current Gcxx element, so
                                // xdoc's root is that element; closing the subtree reader leaves
                                // the outer reader on the element's end tag, so reading resumes
                                // after it.
                                XmlReader tmp = xmlTxtRdrTmp.ReadSubtree();
                                xdoc.Load(tmp);
                                tmp.Close();

                                // The number is read again through GetNodeAttriValue, which trims
                                // it, and only units whose number is found in ValidDwgcLis are
                                // checked.
                                XmlNode gcJDCNode = xdoc.DocumentElement;

                                //获取单位工程编号
                                dwgcbh = GetNodeAttriValue(gcJDCNode, "Dwgcbh");
                                //获取单位工程名称
                                dwgcmc = GetNodeAttriValue(gcJDCNode, "Dwgcmc");

                                //清单检查
                                if (this.ValidDwgcLis.ContainsKey(dwgcbh))
                                {
                                    n++;
                                    //进度条控制开始
                                    fddValue = 20 + (int)(n * vg);
                                    // Only values ending in 2 or 7 reach the bar: with 10 units
                                    // that happens at n = 4 (52) and n = 9 (92); with 4 units (vg
                                    // 20) it never happens, so the bar stays at 20.
                                    if (2 == fddValue % 5)
                                    {
                                        form.progressBar1.Value = fddValue;
                                        Application.DoEvents(); 
                                    }
                                    //进度条控制结束
                                    this.nav = xdoc.CreateNavigator();
                                    // The inherited nav is replaced for each unit by a navigator
                                    // over that unit's subtree, which ZbQdxm receives; after the
                                    // loop nav points at the last unit checked.
                                    ZbQdxm zbqdxm = new ZbQdxm(this.nav);
                                    zbqdxm.ChkError(dwgcbh, dwgcmc);
                                    // Once HasErr is set it is never lowered; otherwise Err takes
                                    // whatever value ZbQdxm ended with.
                                    if (this.Err != ErrType.HasErr)
                                    {
                                        this.Err = zbqdxm.Err;
                                    }
                                    // The child's messages follow this object's own, so the output
                                    // keeps document order.
                                    this.sbError.Append(zbqdxm.sbError);
                                }
                            }
                        }
                    }
                    xmlTxtRdrTmp.Close();

                }
                catch (Exception e)
                {
                    // Only the message is logged here, whereas the first pass logs the full
                    // exception text.
                    Log.WriteLog(LogType.Error, e.Message);
                    this.sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", e.Message));
                    this.Err = ErrType.HasErr;
                    xmlTxtRdrTmp.Close();
                }
                finally
                {
                    xmlTxtRdrTmp.Close(); 
                }

                #endregion
            }
        }
    }
}
