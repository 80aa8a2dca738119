/*
 * Imports a tender notice into a new project. The file is parsed, NewProject creates the project,
 * and every attribute and text-only element is passed to SetNZSValue. The filled table is then
 * saved to the database and to the value dictionary. A parse failure stops before any project is
 * created; once the project exists, it is saved even when nothing matched.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace BelleTix
{
    public static partial class ProjectManagement
    {
        /// <summary>
        /// 从招标公告(*.NZS)新建工程。公告是XML文件：与项目概况表中变量同名的属性，以及只含文本
        /// 的同名元素，其值填入项目概况；GongGaoGuid记为公告的标识。返回是否读到了公告中的项目
        /// </summary>
        public static bool LoadFromNZSFile(ZBMainForm Mform, string strnzsfile)
        {
            if (!File.Exists(strnzsfile))
            {
                MessageBox.Show("招标公告文件：" + strnzsfile + "不存在！", ZBMainForm.strcaption);
                return false;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs or external entities named in the file are not fetched.
            doc.XmlResolver = null;
            try
            {
                doc.Load(strnzsfile);
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogType.Error, "读取招标公告失败：" + ex.Message);
                MessageBox.Show("招标公告文件格式不正确：" + ex.Message, ZBMainForm.strcaption);
                return false;
            }

            NewProject(Mform, ref Mform.CurrentPjInfo, ref Mform.datalib, ref Mform.zbinfo_obj, ref Mform.State_obj, Mform.exepath);
            // NewProject leaves SavePath empty when the user cancels closing the open project.
            if (string.IsNullOrEmpty(Mform.CurrentPjInfo.SavePath))
                return false;

            int icount = 0;
            // "*" returns every element, root included, in document order. Names are matched by
            // LocalName, so namespace prefixes are ignored.
            foreach (XmlElement element in doc.GetElementsByTagName("*"))
            {
                foreach (XmlAttribute attr in element.Attributes)
                {
                    icount += SetNZSValue(Mform, attr.LocalName, attr.Value);
                }
                // Only an element whose sole child is text counts; e.g. <XMMC>x</XMMC> yields
                // XMMC, while a parent holding child elements is skipped.
                if (element.HasChildNodes && element.ChildNodes.Count == 1 && element.FirstChild.NodeType == XmlNodeType.Text)
                {
                    // Runs after the element's own attributes, so for a duplicate name the later
                    // value overwrites the cell, while each occurrence still adds to icount.
                    icount += SetNZSValue(Mform, element.LocalName, element.InnerText);
                }
            }
            XMGKOP.SaveFromGUI2DB(Mform.ZBinfoTable, Mform.zbinfo_obj, Mform.datalib);
            Mform.datalib.SaveValueDictionary();
            Log.WriteLog("INFO:", "导入招标公告" + strnzsfile + "，读到" + icount + "项");
            return icount > 0;
        }

        /// <summary>
        /// 把公告中的一项填入项目概况表，返回填入的项数（0或1）
        /// </summary>
        private static int SetNZSValue(ZBMainForm Mform, string strname, string strvalue)
        {
            strvalue = strvalue.Trim();
            if (strname == "GongGaoGuid")
            {
                Mform.zbinfo_obj.GongGaoGuid = strvalue;
                Mform.datalib.AddToDictionary("GongGaoGuid", strvalue, "string");
                return 1;
            }
            int col = 0;
            int row = 0;
            if (!Mform.ZBinfoTable.GetVariablePosition(strname, ref col, ref row))
                return 0;
            Mform.ZBinfoTable.SetCellString(strname, strvalue);
            return 1;
        }
    }
}
