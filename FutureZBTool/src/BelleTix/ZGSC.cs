/*
 * Opens the qualification review tab on the main form, and saves the review table to ZGSC.xml in
 * the project folder and loads it back. SaveZGSCXML goes through column 1 of every row and writes
 * one Item for each cell that has a variable: list boxes as their bitwise selection id, other
 * cells as text. It also copies each value into the variable library and sets IsAllowZGYS from the
 * review method. LoadZGSC reads those Items and finds each cell by its variable name, so it does
 * not depend on row order. The two methods share only the file format: a ZGSC root holding Item
 * elements with Variable, Type ("list" or "string") and Value attributes.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using CZCtrlLib;

namespace BelleTix
{
    /// <summary>
    /// 资格审查：编辑界面，以及资格审查表（ZGPSTable）与工程目录下ZGSC.xml之间的保存和读取
    /// </summary>
    public static class ZGSC
    {
        /// <summary>
        /// 切换到资格审查编辑界面
        /// </summary>
        public static bool To_ZGSC_Edit(ZBMainForm Mform)
        {
            Mform.EnablePanel(false);
            Mform.SaveMainTabState();
            //资格审查编辑界面加载
            if (!Mform.MainTab.TabPages.Contains(Mform.ZGBT))
            {
                // The tab is added only on the first call; later calls find it already in TabPages
                // and just select it.
                Mform.MainTab.TabPages.Add(Mform.ZGBT);
            }
            Mform.MainTab.SelectedTab = Mform.ZGBT;
            Mform.SetXiTongmessage(1, "资格审查操作说明：先选择审查方式，再填写各项资格条件！");
            Mform.SetXiTongmessage(2, "");
            Mform.SetXiTongmessage(3, "");
            Mform.State_obj.CurrentState = SysState.ZGSC;
            Mform.SetStatePic();
            // Always returns true.
            return true;
        }

        /// <summary>
        /// 资格审查表中有变量的行。列表框的值是选择项的编号（按位），其它的值是单元格文本
        /// </summary>
        private static bool IsListBox(CzcTable.CzcTable ZGPSTable, int row)
        {
            // Only column 1 is checked, because that is the column the save and load paths read.
            return ZGPSTable.GetCellType(1, row) == IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox);
        }

        /// <summary>
        /// 把资格审查表的内容写入变量库和工程目录下的ZGSC.xml
        /// </summary>
        public static bool SaveZGSCXML(ProjectInfo CurrentPjInfo, DataLib datalib, ZBInfo zbinfo_obj, CzcTable.CzcTable ZGPSTable, CzcTable.CzcTable ZBinfoTable)
        {
            // Nothing is written while no project is open.
            if (CurrentPjInfo == null || string.IsNullOrEmpty(CurrentPjInfo.SavePath) || !Directory.Exists(CurrentPjInfo.SavePath))
                return false;
            // XmlTextWriter opened on a path creates the file or replaces an existing one.
            string strfile = CurrentPjInfo.SavePath + "\\ZGSC.xml";
            XmlTextWriter textWriter = new XmlTextWriter(strfile, Encoding.UTF8);
            // The finally block closes the writer even if a write throws. The exception still
            // propagates, so the IsAllowZGYS step below is skipped.
            try
            {
                textWriter.Formatting = Formatting.Indented;
                textWriter.WriteStartDocument();
                textWriter.WriteStartElement("ZGSC");
                // The project category decides which certificates are required, so it is kept
                // with the table.
                textWriter.WriteAttributeString("Xmlb", ZBinfoTable.GetCellString("Xmlb"));
                // Rows whose column-1 cell has no variable are skipped, so headings and fixed text
                // are not saved.
                for (int row = 0; row < ZGPSTable.RowCount; row++)
                {
                    string variable = ZGPSTable.GetCellVariable(1, row);
                    if (string.IsNullOrEmpty(variable))
                        continue;
                    string type;
                    string value;
                    if (IsListBox(ZGPSTable, row))
                    {
                        type = "list";
                        // The selection id is written as a decimal integer; for example, an id of
                        // 5 is written as "5".
                        value = ZGPSTable.GetListBoxSelId(1, row).ToString();
                    }
                    else
                    {
                        type = "string";
                        value = ZGPSTable.GetCellString(1, row);
                    }
                    // A null cell text is stored as "", so the attribute and the library both get
                    // an empty value.
                    if (value == null)
                        value = "";
                    textWriter.WriteStartElement("Item");
                    textWriter.WriteAttributeString("Variable", variable);
                    textWriter.WriteAttributeString("Type", type);
                    textWriter.WriteAttributeString("Value", value);
                    textWriter.WriteEndElement();
                    // Every value goes into the library with type "string", list ids included.
                    datalib.AddToDictionary(variable, value, "string");
                }
                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
            }
            finally
            {
                textWriter.Close();
            }
            //是否允许资格预审
            if (ZGPSTable.GetCellString("ShenChaFangShi") == "预审")
            {
                datalib.AddToDictionary("IsAllowZGYS", "0", "string");
                zbinfo_obj.IsAllowZGYS = 0;
            }
            else
            {
                datalib.AddToDictionary("IsAllowZGYS", "1", "string");
                zbinfo_obj.IsAllowZGYS = 1;
            }
            return true;
        }

        /// <summary>
        /// 从ZGSC.xml读取资格审查表的内容。文件不存在时表格保持原样，返回false
        /// </summary>
        public static bool LoadZGSC(CzcTable.CzcTable ZGPSTable, string strfile)
        {
            // A missing file leaves the table as it is.
            if (!File.Exists(strfile))
                return false;
            XmlDocument doc = new XmlDocument();
            // A null resolver stops Load from fetching external DTDs or entities.
            doc.XmlResolver = null;
            try
            {
                doc.Load(strfile);
            }
            catch (Exception ex)
            {
                // A malformed file is logged and skipped before any cell has been changed.
                Log.WriteLog(LogType.Error, "读取资格审查文件失败：" + strfile + " " + ex.Message);
                return false;
            }
            // Only Item children of the ZGSC root are read. The saved Xmlb attribute is not read
            // back here.
            foreach (XmlNode node in doc.SelectNodes("/ZGSC/Item"))
            {
                XmlElement item = (XmlElement)node;
                string variable = item.GetAttribute("Variable");
                string value = item.GetAttribute("Value");
                int col = 0;
                int row = 0;
                // Variables that the current table no longer has are skipped.
                if (string.IsNullOrEmpty(variable) || !ZGPSTable.GetVariablePosition(variable, ref col, ref row))
                    continue;
                // Any Type other than "list", a missing Type included, is treated as text.
                if (item.GetAttribute("Type") == "list")
                {
                    int selid;
                    // The saved selection already holds the items that were required when it was
                    // saved. The start-up required items are dropped, so that an optional item
                    // left out comes back unticked; entering the step sets them for the category.
                    ZGPSTable.SetListBoxMustSelId(col, row, 0);
                    // A non-numeric value leaves the old selection in place, although the required
                    // mask has already been cleared.
                    if (int.TryParse(value, out selid))
                        ZGPSTable.SetListBoxSelId(col, row, selid);
                }
                else
                {
                    // Text is set by variable name, not by the col and row found above.
                    ZGPSTable.SetCellString(variable, value);
                }
            }
            // Returns true even when no Item matched a cell.
            return true;
        }
    }
}
