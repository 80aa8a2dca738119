/*
 * Checks the unit projects in a tender XML file in two stages. ChkDwgc first scans the file with
 * forward-only readers to choose the element that marks a unit: Dwgcxx when the JingJiBiao element
 * has a non-empty Qdgf attribute, Gcxx otherwise. It counts those elements and records in
 * ValidDwgcLis each unit code that is present and not repeated. When a progress form is given, it
 * reads the file again, loads each unit element whose code was recorded into its own document and
 * passes a navigator over it to ZbQdxm for the list check. That check's messages and error state
 * are merged into the inherited sbError and Err while the form's progress bar moves up from 20.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;

namespace JingJiBiao
{
    /// <summary>
    /// Results go into the inherited sbError and Err; callers read them after ChkDwgc returns.
    /// </summary>
    class ZbGcxxXml : ChkBase
    {
        private string xmlFile;
        /// <summary>
        /// Maps each accepted unit code to its name; a code is added once, so the first element
        /// carrying it is kept and later repeats are reported instead.
        /// </summary>
        public Dictionary<string, string> ValidDwgcLis;
        /// <summary>
        /// Counts every unit element met in the second scan, including ones with no attributes, an
        /// empty code or a repeated code.
        /// </summary>
        public int ZBDwgcCount;//招标工程项目数量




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
            ///检查单位工程存在工程编号重复
            if (System.IO.File.Exists(xmlFile))
            {
                // When the file does not exist the method returns without touching sbError, Err or
                // the count.
                XmlTextReader reader = new XmlTextReader(xmlFile);
                // A null XmlResolver stops the reader from fetching external DTDs or entities that
                // the file refers to.
                reader.XmlResolver = null;
                try
                {
                    ZBDwgcCount = 0;
                    string dwgcbh = null;
                    string dwgcmc = null;
                    string rootName = "";
                    #region 获取清单规范
                    // Stops at the first JingJiBiao element whether or not it has Qdgf; if there
                    // is none, the whole file is read and rootName stays empty.
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType && reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase) && reader.HasAttributes)
                        {
                            int count = reader.AttributeCount;
                            for (int i = 0; i < count; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    rootName = reader.Value;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    reader.Close();
                    #region 默认为08规范
                    string nodeName = "Gcxx";
                    if (!string.IsNullOrEmpty(rootName))
                    {
                        nodeName = "Dwgcxx";
                    }
                    #endregion
                    #endregion
                    // A fresh reader is needed because XmlTextReader only moves forward and the
                    // first one has been closed.
                    reader = new XmlTextReader(xmlFile);
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType && reader.LocalName.Equals(nodeName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            //循环各个节点
                            this.ZBDwgcCount++;
                            // Elements without attributes are counted but never reach the code
                            // checks, so they are neither reported nor added.
                            if (reader.HasAttributes)
                            {
                                int count = reader.AttributeCount;
                                // Reset for each element so a value from the previous unit cannot
                                // carry over when this one lacks the attribute.
                                dwgcbh = null;
                                dwgcmc = null;
                                for (int i = 0; i < count; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcbh = reader.Value;
                                        continue;
                                    }
                                    if (reader.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcmc = reader.Value;
                                    }
                                }
                                // The empty test runs before the duplicate test, so several units
                                // with empty codes each get the empty-code message and none of
                                // them enters the dictionary.
                                if (string.IsNullOrEmpty(dwgcbh))
                                {
                                    this.sbError.Append(string.Format("{0}|{1}|{2}|单位工程编号为空\r\n",dwgcmc,dwgcbh, dwgcmc));
                                    this.Err = ErrType.HasErr;
                                    continue;
                                }
                                if (ValidDwgcLis.ContainsKey(dwgcbh))
                                {
                                    this.sbError.Append(string.Format("{0}|{1}|{2}|单位工程编号重复\r\n", dwgcmc, dwgcbh, dwgcmc));
                                    this.Err = ErrType.HasErr;
                                    continue;
                                }
                                this.ValidDwgcLis.Add(dwgcbh, dwgcmc);
                            }
                        }
                    }
                    reader.Close();
                    // The count line is appended even when errors were found, but not when an
                    // exception ends the scan.
                    this.sbError.Append(string.Format("|招标文件工程项目数量:{0}\r\n", this.ZBDwgcCount));
                }
                catch (Exception ex)
                {
                    reader.Close();
                    // A failure in this scan is logged with the full exception text, but the
                    // per-unit stage below still runs with whatever codes were accepted before it.
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                    this.sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", ex.Message));
                    this.Err = ErrType.HasErr;
                }
                ///单项工程文件检查
                if (form == null)
                {
                    // Without a form the per-unit list checks are skipped, so only the code checks
                    // above run.
                    return;
                }
                form.progressBar1.Value = 20;
                int valCount = this.ValidDwgcLis.Count;
                // With no accepted units there is nothing to check, and the bar stays at 20.
                if (valCount <= 0) return;
                int ProgressValue = 0;
                int tempProgressValue = 0;
                decimal splitxs = 0.000M;
                // Spreads the remaining 80 progress units across the valid projects, starting at
                // 20. For example, with 3 projects the step is 26.6667, giving 46, 73 and 100.
                splitxs = 80.0M / valCount;
                splitxs = Math.Round(splitxs, 4);
                XmlTextReader reader1 = new XmlTextReader(xmlFile);
                reader1.XmlResolver = null;
                try
                {
                    XmlDocument doc1 = new XmlDocument();
                    //循环单位工程
                    reader = new XmlTextReader(xmlFile);
                    reader.XmlResolver = null;
                    string curDwgcbh = "";
                    string curDwgcmc = "";
                    string mark = "";
                    string levelname;
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType && reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase) && reader.HasAttributes)
                        {
                            int count = reader.AttributeCount;
                            for (int i = 0; i < count; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (reader.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    mark = reader.Value;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    reader.Close();
                    levelname = "Gcxx";
                    if (!string.IsNullOrEmpty(mark))
                    {
                        levelname = "Dwgcxx";
                    }
                    while (reader1.Read())
                    {
                        if (!((XmlNodeType.Element == reader1.NodeType) && reader1.LocalName.Equals(levelname, StringComparison.CurrentCultureIgnoreCase) && reader1.HasAttributes))
                            continue;
                        // ReadSubtree copies just this unit's element into doc1, replacing the
                        // previous unit. Closing it leaves reader1 on that element's end, so the
                        // outer loop goes on to the next unit.
                        XmlReader xmlsub = reader1.ReadSubtree();
                        doc1.Load(xmlsub);
                        xmlsub.Close();
                        XmlNode gcxxnode = doc1.DocumentElement;
                        curDwgcbh = GetNodeAttriValue(gcxxnode, "Dwgcbh");
                        curDwgcmc = GetNodeAttriValue(gcxxnode, "Dwgcmc");
                        // Only elements whose code was accepted are checked; since the dictionary
                        // holds a repeated code once, each element that shares that code passes
                        // this test.
                        if (!this.ValidDwgcLis.ContainsKey(curDwgcbh))
                        {
                            continue;
                        }
                        tempProgressValue++;
                        ProgressValue = 20 + (int)(tempProgressValue * splitxs);
                        // The bar and the message pump are updated only when the value leaves
                        // remainder 2 on division by 5, such as 22, 27 or 47; other values change
                        // no UI.
                        if (2 == ProgressValue % 5)
                        {
                            form.progressBar1.Value = ProgressValue;
                            Application.DoEvents();
                        }
                        // nav is the inherited navigator field; it now points at this unit's copy,
                        // with the unit element as the document root.
                        nav = doc1.CreateNavigator();
                        ZbQdxm listChk = new ZbQdxm(nav);
                        listChk.ChkError(curDwgcbh, curDwgcmc, levelname);
                        // Once Err is HasErr it stays so; otherwise it takes the list check's
                        // state.
                        if (this.Err != ErrType.HasErr)
                        {
                            this.Err = listChk.Err;
                        }
                        this.sbError.Append(listChk.sbError);
                    }
                    reader1.Close();
                }
                catch (Exception ex)
                {
                    // A failure mid-scan is logged, reported in sbError and sets Err; the projects
                    // already checked keep their results.
                    BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.Message);
                    this.sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", ex.Message));
                    this.Err = ErrType.HasErr;
                    reader1.Close();
                }
                finally
                {
                    // reader1 is closed again in finally; closing an XmlTextReader that is already
                    // closed has no further effect.
                    reader1.Close();
                }
            }
        }
    }
}
