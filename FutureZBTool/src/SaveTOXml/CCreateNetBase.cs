using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SaveTOXml
{
	/// <summary>
	/// Builds the qualification data file. It collects linked codes per section from a text file,
	/// resolves them against an XML export, and writes one or more elements per section under
	/// NetBaseZiLiao.
	/// </summary>
	internal class CCreateNetBase
	{
        /// <summary>
        /// strlink is the line prefix that marks hyperlink lines, matched without regard to case.
        /// strWebserviceFile is the XML export that is searched, and strResultFile is the output
        /// file, which is overwritten.
        /// </summary>
        public static void CreateNetBase(string strLinkTXTFile, string strlink, string strWebserviceFile,string strResultFile)
        {
            // These names become the output element names, and sections are written in this order.
            // Each name must be a valid XML name and appear only once, because it is also used as
            // a dictionary key.
            string[] strndname = new string[10]
            {
                    "XMGLJGZC",
                    "XMJLZL",
                    "TBRJBQK",
                    "YJQK",
                    "SGCJQK",
                    "CWZQ",
                    "ZCQK",
                    "QTQK",
                    "YJZL",
                    "TBRInfor"
            };
            // Entries pair by index with strndname. Each non-empty entry is a run of two-character
            // codes, and its length must be even. The last two entries are empty, so YJZL and
            // TBRInfor are never read from the link file and always come out as placeholders.
            string[] strcode = new string[10] { "B8", "A1B1", "A0", "A3A4A5", "B3B4", "B9", "B7", "B0", "", "" };
            Dictionary<string, string> dic_code = new Dictionary<string, string>();

            // This must run before the XML is written, because it alone fills dic_code.
            GetAllCode(strLinkTXTFile, strlink, ref dic_code, strndname, strcode);//获得source文件夹下标签文件中的所有指定得到的指定code串，写入dic_code字典中
            WriteToXMLLast(strWebserviceFile, strResultFile, strndname, ref dic_code);//合并字典中重复的属性值，保存至最终文件
        }

        /// <summary>
        /// Merges the collected items per section, looks each item up in the export and saves the
        /// result. Despite its name, the strcode parameter receives the section names.
        /// </summary>
        private static void WriteToXMLLast(string strWebserviceFile, string strResultFile, string[] strcode, ref Dictionary<string, string> dic_code)
        {
            XmlDocument xmlresult = new XmlDocument();

            //构建新的字典，清除重复属性名
            Dictionary<string, string> dicTag = new Dictionary<string, string>();
            foreach (string key in dic_code.Keys)
            {
                // Worked example: "B801=3,4,B801=3" gives "B801=3,B801=4". The repeated "B801=3"
                // is dropped and the trailing comma is trimmed.
                string[] keyValues = dic_code[key].Split(',');
                string newValue = string.Empty;
                // newKey resets for each section, so a leading item without '=' in a section gets
                // the empty key and becomes "=value".
                string newKey = string.Empty;
                for (int i = 0; i < keyValues.Length; i++)
                {
                    // An item with '=' sets the current key. An item without '=' is taken as
                    // another value of the most recent key, so "B801=3,4" becomes "B801=3,B801=4".
                    // The result is that every stored item has the key=value form, which the
                    // Split('=')[1] lookup later depends on.
                    if (keyValues[i].Contains("="))//包含等号，说明是树桩结构
                    {
                        newKey = keyValues[i].Split('=')[0];
                        // The value and the candidate are both wrapped in commas so whole items
                        // are compared. Without this, "B801=3" would be treated as already present
                        // inside "B801=33".
                        if (!("," + newValue + ",").Contains("," + keyValues[i] + ","))//排除重复内容
                            newValue += keyValues[i] + ",";
                    }
                    else if (!("," + newValue + ",").Contains("," + newKey + "=" + keyValues[i] + ","))//排除重复内容
                        newValue += newKey + "=" + keyValues[i] + ",";
                }
                dicTag.Add(key, newValue.Trim(','));
            }
            //定义新的二维数组，用以存储code与code对应的值
            ArrayList arrtag = new ArrayList();
            for (int i = 0; i < strcode.Length; i++)
            {
                // Sections with no entry in the merged dictionary get an empty value here. That
                // includes YJZL and TBRInfor, which have no code.
                if (dicTag.ContainsKey(strcode[i]))
                {
                    string[] str = new string[2] { strcode[i], dicTag[strcode[i]] };
                    arrtag.Add(str);
                }
                else
                {
                    string[] str = new string[2] { strcode[i], string.Empty };
                    arrtag.Add(str);
                }
            }
            // codetag[i] lines up with strcode[i] because both are built in the same order. The
            // loop below depends on this alignment to look values up by index.
            string[][] codetag = (string[][])arrtag.ToArray(typeof(string[]));

            dicTag.Clear();
            dicTag = null;

            // The root is built while detached from the document and attached only just before
            // saving.
            XmlElement xmlRoot = xmlresult.CreateElement("NetBaseZiLiao");
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the export are not
            // fetched during Load.
            xmlDoc.XmlResolver = null;
            // A missing or malformed export throws here, before any output file is written.
            xmlDoc.Load(strWebserviceFile);

            for (int i = 0; i < strcode.Length; i++)
            {
                string strNodeCode = strcode[i];//当前节点的code
                // A section whose entry is empty skips all lookups in the export and gets only the
                // placeholder.
                if (string.IsNullOrEmpty(codetag[i][1]))//无有数据下的处理
                {
                    XmlNode newxmlNode = xmlresult.CreateElement(strNodeCode);
                    XmlNode xmlAttr = null;//属性
                    XmlNode xmlNodeSub = null;//子节点

                    #region//无有数据下的处理
                    // The placeholder must keep the same element and attribute shape as the filled
                    // element for the same section. Attributes created without a value are saved
                    // as empty, for example XM="".
                    switch (strNodeCode)
                    {
                        case "XMGLJGZC":
                            xmlAttr = xmlresult.CreateAttribute("XM");//姓名
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("PeopleGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("ZC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("ZW");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlNodeSub = xmlresult.CreateElement("ZGZM");
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            XmlNode xmlSubNode = xmlresult.CreateElement("Guid");
                            XmlNode xmlSubAtr = xmlresult.CreateAttribute("Guid");
                            xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                            xmlNodeSub.AppendChild(xmlSubNode);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "XMJLZL":
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                            xmlNodeSub = xmlresult.CreateElement("Guid");
                            xmlAttr = xmlresult.CreateAttribute("Guid");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "TBRJBQK":
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlNodeSub = xmlresult.CreateElement("Guid");
                            xmlAttr = xmlresult.CreateAttribute("Guid");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "YJQK":
                            xmlAttr = xmlresult.CreateAttribute("XMMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("PMName");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlNodeSub = xmlresult.CreateElement("XMZL");
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlSubNode = xmlresult.CreateElement("Guid");
                            xmlSubAtr = xmlresult.CreateAttribute("Guid");
                            xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                            xmlNodeSub.AppendChild(xmlSubNode);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "SGCJQK":
                            xmlAttr = xmlresult.CreateAttribute("XMMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("XMGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlNodeSub = xmlresult.CreateElement("XMZL");
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlSubNode = xmlresult.CreateElement("Guid");
                            xmlSubAtr = xmlresult.CreateAttribute("Guid");
                            xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                            xmlNodeSub.AppendChild(xmlSubNode);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "CWZQ":
                            xmlAttr = xmlresult.CreateAttribute("Year");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                            xmlNodeSub = xmlresult.CreateElement("Guid");
                            xmlAttr = xmlresult.CreateAttribute("Guid");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "ZCQK":
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                            xmlNodeSub = xmlresult.CreateElement("Guid");
                            xmlAttr = xmlresult.CreateAttribute("Guid");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "QTQK":
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                            xmlNodeSub = xmlresult.CreateElement("Guid");
                            xmlAttr = xmlresult.CreateAttribute("Guid");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "YJZL":
                            xmlAttr = xmlresult.CreateAttribute("XMMC");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("PMName");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlNodeSub = xmlresult.CreateElement("XMZL");
                            xmlAttr = xmlresult.CreateAttribute("ZLMC");
                            xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlSubNode = xmlresult.CreateElement("Guid");
                            xmlSubAtr = xmlresult.CreateAttribute("Guid");
                            xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                            xmlNodeSub.AppendChild(xmlSubNode);
                            newxmlNode.AppendChild(xmlNodeSub);
                            break;
                        case "TBRInfor":
                            xmlAttr = xmlresult.CreateAttribute("PMGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            xmlAttr = xmlresult.CreateAttribute("DanWeiGuid");
                            newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                            break;
                    }
                    xmlRoot.AppendChild(newxmlNode);
                    #endregion
                }
                else
                {
                    string[] strnodetag = codetag[i][1].Split(',');
                    for (int j = 0; j < strnodetag.Length; j++)
                    {
                        // starts-with matches by prefix, and the search covers the whole export. A
                        // key that is a prefix of another file type code also matches records of
                        // that longer type.
                        string strxpath = "//JSGC_FileType[starts-with(text(),'" + strnodetag[j].Split('=')[0] + "')]";
                        XmlNodeList xmlList = xmlDoc.SelectNodes(strxpath);
                        if (xmlList.Count == 0)//没找到节点
                            continue;
                        // Only the part before the first '=' selects the file type. Only the part
                        // between the first and second '=' must equal the Row_ID text exactly.
                        string strxpath1 = "Row_ID[text()='" + strnodetag[j].Split('=')[1] + "']";
                        for (int k = 0; k < xmlList.Count; k++)
                        {
                            // Row_ID is read from the parent of the matched JSGC_FileType, which
                            // is the file record. A type match without the matching Row_ID
                            // produces no element.
                            XmlNodeList xmlListrow = xmlList[k].ParentNode.SelectNodes(strxpath1);//找属性ID，对应CODE类型
                            if (xmlListrow.Count <= 0)
                                continue;
                            // One element is written per matching record. A record reached through
                            // two different items therefore appears twice.
                            XmlNode newxmlNode = xmlresult.CreateElement(strNodeCode);
                            XmlNode xmlAttr = null;//属性
                            XmlNode xmlNodeSub = null;//子节点
                            #region//不同CODE相应的数据。。。
                            switch (strNodeCode)
                            {
                                case "XMGLJGZC":
                                    xmlAttr = xmlresult.CreateAttribute("XM");//姓名
                                    // The grandparent of JSGC_FileType holds the person or project
                                    // fields (PeopleName, PeopleGuid, BiaoDuanName, PName, XMGuid,
                                    // Year, RowGuid). The parent holds the file fields (FileName,
                                    // FileGuid). When a field is absent, its attribute is still
                                    // written, but empty.
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("PeopleName");
                                    if (xmlListrow.Count > 0)
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("PeopleGuid");//人员GUID
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("PeopleGuid");
                                    if (xmlListrow.Count > 0)
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    // ZC and ZW are never given a value, so they are always
                                    // written empty.
                                    xmlAttr = xmlresult.CreateAttribute("ZC");//职称
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("ZW");//职位
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("ZGZM");
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    XmlNode xmlSubNode = xmlresult.CreateElement("Guid");
                                    XmlNode xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlSubAtr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                    xmlNodeSub.AppendChild(xmlSubNode);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "XMJLZL":
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("Guid");
                                    xmlAttr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "TBRJBQK":
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("Guid");
                                    xmlAttr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "YJQK":
                                    xmlAttr = xmlresult.CreateAttribute("XMMC");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("BiaoDuanName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    // On this path YeJiGuid is never set, unlike YJZL, which takes
                                    // it from RowGuid.
                                    xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("PMName");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("PName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("XMZL");
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlSubNode = xmlresult.CreateElement("Guid");
                                    xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlSubAtr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                    xmlNodeSub.AppendChild(xmlSubNode);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "SGCJQK":
                                    xmlAttr = xmlresult.CreateAttribute("XMMC");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("BiaoDuanName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("XMGuid");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("XMGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("XMZL");
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlSubNode = xmlresult.CreateElement("Guid");
                                    xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlSubAtr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                    xmlNodeSub.AppendChild(xmlSubNode);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "CWZQ":
                                    xmlAttr = xmlresult.CreateAttribute("Year");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("Year");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("Guid");
                                    xmlAttr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "ZCQK":
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("Guid");
                                    xmlAttr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "QTQK":
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("Guid");
                                    xmlAttr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "YJZL":
                                    xmlAttr = xmlresult.CreateAttribute("XMMC");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("BiaoDuanName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("RowGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("PMName");
                                    xmlListrow = xmlList[k].ParentNode.ParentNode.SelectNodes("PName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                    xmlNodeSub = xmlresult.CreateElement("XMZL");
                                    xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileName");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlAttr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlSubNode = xmlresult.CreateElement("Guid");
                                    xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                    xmlListrow = xmlList[k].ParentNode.SelectNodes("FileGuid");
                                    if (xmlListrow.Count > 0)
                                    {
                                        xmlSubAtr.Value = xmlListrow[0].InnerText;
                                    }
                                    xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                    xmlNodeSub.AppendChild(xmlSubNode);
                                    newxmlNode.AppendChild(xmlNodeSub);
                                    break;
                                case "TBRInfor":
                                    xmlAttr = xmlresult.CreateAttribute("PMGuid");
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    xmlAttr = xmlresult.CreateAttribute("DanWeiGuid");
                                    newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                    break;
                            }
                            #endregion
                            xmlRoot.AppendChild(newxmlNode);
                        }
                    }
                    #region//有数据情况下，tree为空的处理
                    // After all items are tried, a section that produced no element still gets one
                    // placeholder. This keeps every section name present at least once in the
                    // output.
                    if (xmlRoot.SelectNodes(strNodeCode).Count == 0)
                    {
                        XmlNode newxmlNode = xmlresult.CreateElement(strNodeCode);
                        XmlNode xmlAttr = null;//属性
                        XmlNode xmlNodeSub = null;//子节点
                        switch (strNodeCode)
                        {
                            case "XMGLJGZC":
                                xmlAttr = xmlresult.CreateAttribute("XM");//姓名
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("PeopleGuid");//人员GUID
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("ZC");//职称
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("ZW");//职位
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                xmlNodeSub = xmlresult.CreateElement("ZGZM");
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                XmlNode xmlSubNode = xmlresult.CreateElement("Guid");
                                XmlNode xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                xmlNodeSub.AppendChild(xmlSubNode);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "XMJLZL":
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                xmlNodeSub = xmlresult.CreateElement("Guid");
                                xmlAttr = xmlresult.CreateAttribute("Guid");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "TBRJBQK":
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlNodeSub = xmlresult.CreateElement("Guid");
                                xmlAttr = xmlresult.CreateAttribute("Guid");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "YJQK":
                                xmlAttr = xmlresult.CreateAttribute("XMMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("PMName");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlNodeSub = xmlresult.CreateElement("XMZL");
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlSubNode = xmlresult.CreateElement("Guid");
                                xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                xmlNodeSub.AppendChild(xmlSubNode);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "SGCJQK":
                                xmlAttr = xmlresult.CreateAttribute("XMMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("XMGuid");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlNodeSub = xmlresult.CreateElement("XMZL");
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlSubNode = xmlresult.CreateElement("Guid");
                                xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                xmlNodeSub.AppendChild(xmlSubNode);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "CWZQ":
                                xmlAttr = xmlresult.CreateAttribute("Year");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                xmlNodeSub = xmlresult.CreateElement("Guid");
                                xmlAttr = xmlresult.CreateAttribute("Guid");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "ZCQK":
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                xmlNodeSub = xmlresult.CreateElement("Guid");
                                xmlAttr = xmlresult.CreateAttribute("Guid");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "QTQK":
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);

                                xmlNodeSub = xmlresult.CreateElement("Guid");
                                xmlAttr = xmlresult.CreateAttribute("Guid");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "YJZL":
                                xmlAttr = xmlresult.CreateAttribute("XMMC");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("YeJiGuid");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("PMName");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlNodeSub = xmlresult.CreateElement("XMZL");
                                xmlAttr = xmlresult.CreateAttribute("ZLMC");
                                xmlNodeSub.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlSubNode = xmlresult.CreateElement("Guid");
                                xmlSubAtr = xmlresult.CreateAttribute("Guid");
                                xmlSubNode.Attributes.Append((XmlAttribute)xmlSubAtr);
                                xmlNodeSub.AppendChild(xmlSubNode);
                                newxmlNode.AppendChild(xmlNodeSub);
                                break;
                            case "TBRInfor":
                                xmlAttr = xmlresult.CreateAttribute("PMGuid");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                xmlAttr = xmlresult.CreateAttribute("DanWeiGuid");
                                newxmlNode.Attributes.Append((XmlAttribute)xmlAttr);
                                break;
                        }
                        xmlRoot.AppendChild(newxmlNode);
                    }
                    #endregion
                }
            }

            xmlresult.AppendChild(xmlRoot);
            // Save overwrites strResultFile. If any earlier step throws, no new file is written.
            xmlresult.Save(strResultFile);
        }
        /// <summary>
        /// The parameter names are reversed against the caller. Here strcode receives the section
        /// names and strndname receives the code groups. ReadOneLine then gets the code group first
        /// and the section name second, so each dictionary key ends up as a section name.
        /// </summary>
        private static void GetAllCode(string strLinkTXTFile, string strlink, ref Dictionary<string, string> dic_code, string[] strcode, string[] strndname)
        {
            // The whole run stops if the link file is missing.
            if (!File.Exists(strLinkTXTFile))
                throw new Exception(strLinkTXTFile + "文件不存在!!");
            for (int i = 0; i < strndname.GetLength(0); i++)
            {
                if (strndname[i] != "")
                {
                    // The file is reopened for each section because ReadOneLine reads to the end
                    // of the stream. The default StreamReader expects UTF-8 unless a byte order
                    // mark says otherwise.
                    StreamReader FileRead = new StreamReader(strLinkTXTFile);//打开超链文件
                    ReadOneLine(FileRead, ref dic_code, strlink, strndname[i], strcode[i]);
                    FileRead.Close();
                }
            }
        }

        /// <summary>
        /// Scans every line that starts with strlink and collects the items whose first two
        /// characters match one of the section's codes. It adds at most one dictionary entry, keyed
        /// by the section name.
        /// </summary>
        private static void ReadOneLine(StreamReader sr, ref Dictionary<string, string> dic_code, string strlink, string strcodesum, string strndname)
        {
            string sz;
            string sz1 = "";//返回string
            bool sign1 = false;
            int count3 = 0;
            bool ndsign = false;
            // Only the prefix is lowered. Each line is lowered just for the StartsWith test, so
            // the collected items keep their original case.
            strlink = strlink.ToLower();//改精华改为小写，在判断标签时候统一转小写
            int nlength = strlink.Length;

            for (string sLine = sr.ReadLine(); sLine != null; sLine = sr.ReadLine())
            {
                // Lines that are no longer than the prefix, or that do not start with it, carry no
                // items and are skipped.
                if (sLine.Trim().Length <= strlink.Length || !sLine.ToLower().StartsWith(strlink))
                    continue;

                sign1 = false;
                // '&' separates the linked items on a line, and the loop below splits on '@'. A
                // literal '@' already in the line therefore also acts as a separator.
                sLine = sLine.Replace('&', '@');
                // Removes the prefix. nlength is the prefix length after lowering, which is used
                // as the cut point.
                sz = sLine.Substring(nlength, sLine.Length - nlength);//sz字符以后字符串，除去标签部分
                do
                {
                    // A group longer than two characters is compared in two-character steps. For
                    // example, "A3A4A5" matches a segment that starts with "A3", "A4" or "A5". An
                    // odd-length group makes the final Substring(j, 2) throw.
                    if (strcodesum.Length > 2)
                    {
                        for (int j = 0; j < strcodesum.Length; j = j + 2)
                        {
                            // A segment shorter than two characters, such as the empty one left
                            // by a trailing '&', matches no code.
                            if (sz.Length >= 2 && sz.Substring(0, 2) == strcodesum.Substring(j, 2))//记录需要code &&串
                                sign1 = true;
                        }
                    }
                    else if (sz.Length >= 2 && sz.Substring(0, 2) == strcodesum)
                    {
                        sign1 = true;
                    }
                    if (sign1)
                    {
                        // Matches are collected across every qualifying line in the file and
                        // joined with ','. For example, with code "B8", the line remainder
                        // "B801=3&B802=5" gives "B801=3,B802=5".
                        if (sz1 == "")
                        {
                            if (sz.IndexOf('@') != -1)
                                sz1 = sz.Substring(count3, sz.IndexOf('@'));
                            else
                                sz1 = sz.Substring(count3, sz.Length);
                        }
                        else
                        {
                            if (sz.IndexOf('@') != -1)//后续有连接的情况情况
                                sz1 = sz1 + "," + sz.Substring(count3, sz.IndexOf('@'));
                            else
                                sz1 = sz1 + "," + sz.Substring(count3, sz.Length);
                        }
                    }
                    // The text after the separator becomes the next segment. The loop ends once a
                    // segment has no '@' left.
                    if (sz.IndexOf('@') != -1)
                    {
                        sz = sz.Substring(sz.IndexOf('@') + 1);
                        ndsign = true;
                        count3 = 0;
                    }
                    else
                        ndsign = false;
                    sign1 = false;
                } while (ndsign);
            }
            if (sz1 != "")
            {
                // Add throws ArgumentException if the section name is already a key. That cannot
                // happen here because each name occurs once in strndname and the dictionary starts
                // empty. When nothing matched, no key is added and the section gets a placeholder.
                dic_code.Add(strndname, sz1);
                sz1 = "";
            }
        }
    }
}
