/*
 * Reads a tender-list XML file with a forward-only reader to check its unit structure. ChkDxDwgc
 * scans the Dxgcxx and Dwgcxx elements, records distinct single-project names in dxgcmcList and
 * accepted unit numbers with their names in ValidDwgcLis, counts units in ZBDwgcCount and writes
 * problems to the inherited sbError and Err. ChkDwgcMx then reads the file again, loads each
 * accepted unit element into a small document and passes it to ThirteenZbQdxm, merging that result
 * into its own. ChkDxDwgc must therefore run first, and callers pass both public lists on to the
 * bid and control-price checker.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace JingJiBiao
{
    class ThirteenZbGcxxXml : ChkBase
    {
        /// <summary>
        /// When no file exists at this path, both checks do nothing, leaving the count, the lists
        /// and Err untouched.
        /// </summary>
        string xmlFile = "";
        /// <summary>
        /// Maps each non-empty, first-seen unit number to its unit name; a repeated number keeps
        /// the first name.
        /// </summary>
        public Dictionary<string,string> ValidDwgcLis;
        public int ZBDwgcCount;
        /// <summary>
        /// Distinct non-empty single-project names, in document order.
        /// </summary>
        public List<string> dxgcmcList;
        /// <summary>
        /// Used only to spot repeated unit names within this file.
        /// </summary>
        private List<string> gcmcList;

        internal ThirteenZbGcxxXml(string originalXmlFile)
        {
            xmlFile = originalXmlFile;
            ValidDwgcLis = new Dictionary<string,string>();
            dxgcmcList = new List<string>();
            gcmcList = new List<string>();
        }

        internal void ChkDxDwgc()
        {
            if (System.IO.File.Exists(xmlFile))
            {
                XmlTextReader xtr = new XmlTextReader(xmlFile);
                // A null XmlResolver stops the reader from resolving external resources such as a
                // referenced DTD.
                xtr.XmlResolver = null;
                try
                {
                    // Every Dwgcxx element is counted, including one without attributes, so the
                    // count can exceed the number of entries in ValidDwgcLis.
                    ZBDwgcCount = 0;
                    string strDxgcmcAttr = "";
                    string strDwgcBhAttr = "";
                    string strDwgcMcAttr = "";

                    while (xtr.Read())
                    {
                        if (XmlNodeType.Element == xtr.NodeType)
                        {
                            if (xtr.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))//单项工程节点
                            {
                                if (xtr.HasAttributes)
                                {
                                    int xsyListCount = xtr.AttributeCount;
                                    // Cleared for each element so that a missing Dxgcmc attribute
                                    // does not carry the previous project's name forward.
                                    strDxgcmcAttr = "";
                                    for (int i = 0; i < xsyListCount; i++)
                                    {
                                        xtr.MoveToAttribute(i);
                                        if (xtr.LocalName.Equals("Dxgcmc", StringComparison.CurrentCultureIgnoreCase))//招标工程名称
                                        {
                                            strDxgcmcAttr = xtr.Value;
                                            ZTBCommonLib.FileImage.GetXmlValue(ref strDxgcmcAttr, false);
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(strDxgcmcAttr))
                                    {
                                        // A repeated single-project name is reported but does not
                                        // set Err, so on its own it does not fail the check.
                                        if (dxgcmcList.Contains(strDxgcmcAttr))
                                        {
                                            sbError.Append(string.Format("{0} |||单项工程名称重复\r\n",
                                            strDxgcmcAttr));
                                        }
                                        else
                                        {
                                            dxgcmcList.Add(strDxgcmcAttr);
                                        }
                                    }
                                }
                            }
                            else if (xtr.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))//单位工程节点
                            {
                                ZBDwgcCount++;
                                if (xtr.HasAttributes)
                                {
                                    int xsyListCount = xtr.AttributeCount;
                                    // Both values are reset for each unit so that absent
                                    // attributes read as empty.
                                    strDwgcBhAttr = "";
                                    strDwgcMcAttr = "";
                                    for (int i = 0; i < xsyListCount; i++)
                                    {
                                        xtr.MoveToAttribute(i);
                                        if (xtr.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))//编号
                                        {
                                            strDwgcBhAttr = xtr.Value;
                                            ZTBCommonLib.FileImage.GetXmlValue(ref strDwgcBhAttr, false);
                                        }
                                        else if (xtr.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))//名称
                                        {
                                            strDwgcMcAttr = xtr.Value;
                                            ZTBCommonLib.FileImage.GetXmlValue(ref strDwgcMcAttr, false);
                                        }
                                    }
                                    // Example: units numbered "01", "" and "01" add one entry; the
                                    // second gets the empty-number message and the third the
                                    // repeated-number message, both setting Err to HasErr.
                                    if (string.IsNullOrEmpty(strDwgcBhAttr))
                                    {
                                        sbError.Append(string.Format("{1}（{0}）|||单位工程编号为空\r\n",
                                            strDwgcBhAttr,strDwgcMcAttr));
                                        Err = ErrType.HasErr;
                                    }
                                    else if (ValidDwgcLis.ContainsKey(strDwgcBhAttr))
                                    {
                                        sbError.Append(string.Format("{1}（{0}）|||单位工程编号重复\r\n",
                                            strDwgcBhAttr, strDwgcMcAttr));
                                        Err = ErrType.HasErr;
                                    }
                                    else
                                    {
                                        ValidDwgcLis.Add(strDwgcBhAttr,strDwgcMcAttr);
                                    }
                                    if (!string.IsNullOrEmpty(strDwgcMcAttr))
                                    {
                                        // A repeated unit name is only reported; unlike a repeated
                                        // number it leaves Err unchanged.
                                        if (gcmcList.Contains(strDwgcMcAttr))
                                        {
                                            sbError.Append(string.Format("{1}（{0}）|||单位工程名称重复\r\n",
                                                strDwgcBhAttr, strDwgcMcAttr));                                            
                                        }
                                        else
                                        {
                                            gcmcList.Add(strDwgcMcAttr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The count line is appended only after a complete read. On an exception the
                    // error text is appended instead and Err is set to HasErr.
                    xtr.Close();
                    sbError.Append(string.Format("|招标文件工程项目数量:{0}\r\n", ZBDwgcCount));
                }
                catch (Exception ex)
                {
                    xtr.Close();
                    ZTBCommonLib.LogClass.ExceptionLog(ex);
                    sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", ex.Message));
                    Err = ErrType.HasErr;
                }
            }
        }

        internal void ChkDwgcMx()
        {
            if (System.IO.File.Exists(xmlFile))
            {
                XmlTextReader xtr = new XmlTextReader(xmlFile);
                xtr.XmlResolver = null;
                try
                {
                    // One XmlDocument is reused, and each Load replaces its content, so rootNode
                    // is always the current unit element.
                    XmlDocument zbXml = new XmlDocument();
                    string strDwgcBhAttr = "";
                    string strDwgcMcAttr = "";

                    while (xtr.Read())
                    {
                        if (XmlNodeType.Element == xtr.NodeType && xtr.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase) && xtr.HasAttributes)//单位工程节点
                        {
                            // ReadSubtree covers only this unit element; once that reader is
                            // closed the outer reader sits on the unit's end tag, so the next Read
                            // continues after the unit.
                            XmlReader xmlReader = xtr.ReadSubtree();
                            zbXml.Load(xmlReader);
                            xmlReader.Close();
                            XmlNode rootNode = zbXml.DocumentElement;
                            strDwgcBhAttr = ZTBCommonLib.FileImage.GetNodeAttriValue(rootNode, "Dwgcbh");
                            strDwgcMcAttr = ZTBCommonLib.FileImage.GetNodeAttriValue(rootNode, "Dwgcmc");
                            // Units with an empty number never match, while two units sharing an
                            // accepted number both match and are both checked.
                            if (ValidDwgcLis.ContainsKey(strDwgcBhAttr))
                            {
                                ThirteenZbQdxm chkItem = new ThirteenZbQdxm();
                                chkItem.ChkError(strDwgcBhAttr, strDwgcMcAttr, rootNode);
                                // Err only moves toward HasErr: once the scan or any unit has set
                                // it, a later unit's result cannot clear it; unit A with HasErr
                                // followed by unit B with NoErr leaves HasErr.
                                if (Err!=ErrType.HasErr)
                                {
                                    Err = chkItem.Err;
                                }
                                sbError.Append(chkItem.sbError);
                            }
                        }
                    }
                    xtr.Close();
                }
                catch (Exception ex)
                {
                    xtr.Close();
                    // An exception here is logged, reported in sbError and sets Err to HasErr;
                    // the units already checked keep their results.
                    ZTBCommonLib.LogClass.ExceptionLog(ex);
                    sbError.Append(string.Format("|招标文件符合性检查出错:{0}\r\n", ex.Message));
                    Err = ErrType.HasErr;
                }
            }
        }
    }
}
