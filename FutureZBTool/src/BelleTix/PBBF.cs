/*
 * Saves the bid evaluation settings from the main form, loads them back into the controls, and
 * checks that they are consistent. CreatePBBFxml turns the method table, the score grids and the
 * method tabs into a PFMethod XML file, and CreateZBINFOxml writes a numbered list of ZBInfoMx
 * bookmark values. Both also copy many values into datalib and zbinfo_obj, which LoadPBBFXml,
 * LoadZBINFOXml and LoadTxtBoxVale later read to restore the page. The method code held in
 * zbinfo_obj.PBBF decides which sections are written and read. Each Check method comes in two
 * forms: one stops at the first problem, the other collects every problem into a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using CzcTable;
using System.IO;
namespace BelleTix
{
    /// <summary>
    /// Static helpers for the bid evaluation page. They switch the editor to the page, write the
    /// PBBF and ZBInfo XML files, reload those files into the controls, and check that the partial
    /// scores add up to their totals.
    /// </summary>
    public static class PBBF
    {
        /// <summary>
        /// Brings the evaluation page forward. The tab is added only when it is missing, so calling
        /// this again never adds a duplicate page. It always returns true.
        /// </summary>
        public static bool To_PBBF_Edit(ZBMainForm Mform)
        {
            // The panel is disabled and the current tab state is saved before the switch, so the
            // previous page can be restored later.
            Mform.EnablePanel(false);
            // Both calls run before MainTab is changed in any way, so the saved tab state is the
            // one from before this page was brought forward.
            Mform.SaveMainTabState();
           //评标办法编辑界面加载
            if (!Mform.MainTab.TabPages.Contains(Mform.PBBFTB))
            {
                // TabPages.Contains compares page objects, so the single PBBFTB page owned by the
                // form is reused on every call. Its controls keep the values they held when the
                // page was last removed, and nothing here resets them.
                Mform.MainTab.TabPages.Add(Mform.PBBFTB);
            }
            // The tab is selected whether it was just added or was already present, so a call made
            // while another tab is showing still switches to this page.
            Mform.MainTab.SelectedTab = Mform.PBBFTB;
            // Message slot 1 gets the usage hint for this page, which tells the user to open each
            // section's detailed settings with the button beside it.
            Mform.SetXiTongmessage(1, "评标办法操作说明：各个评标部分的详细设置可以点击后面的‘详细设置’按钮！");
          
            // Slots 2 and 3 are set to empty strings, so text left there by the previous page does
            // not stay next to the new hint.
            Mform.SetXiTongmessage(2, "");
            Mform.SetXiTongmessage(3, "");
            // The state is set only after the tab is selected, because SetStatePic reads this
            // state to choose its picture.
            Mform.State_obj.CurrentState = SysState.PBBF;
            Mform.SetStatePic();
            return true;
        }
        /// <summary>
        /// 评标办法信息写入xml文件
        /// </summary>
        /// <param name="MForm"></param>
        /// <param name="PBBFTable"></param>
        /// <param name="datalib"></param>
        /// <param name="zbinfo_obj"></param>
        /// <param name="stroutput"></param>
        /// <returns></returns>
        public static bool CreatePBBFxml(ZBMainForm MForm,CzcTable.CzcTable PBBFTable,DataLib datalib,ZBInfo zbinfo_obj,string stroutput)
        {
            // The text box and radio values are copied into datalib first. The EconomicType branch
            // below reads radio_fs1..3 back from datalib, so without this step it would see stale
            // values.
            SaveTextBoxValue(MForm);
            // CanOut is the value returned at the end. It is assigned from the WriteXmlFromCell
            // results and is set to false by each length check that finds more than 254
            // characters.
            bool CanOut = true;
            try
            {
                // This XmlTextWriter constructor creates the file at stroutput, or overwrites it,
                // and writes UTF-8. Nothing is indented, so the whole document is written on one
                // line.
                XmlTextWriter textWriter = new XmlTextWriter(stroutput, System.Text.Encoding.UTF8);
                
                // WriteStartDocument writes the XML declaration. The document has one root,
                // PFMethod, which holds one PBBFSet element, and every later attribute and child
                // element goes inside PBBFSet.
                textWriter.WriteStartDocument();

                // All attributes of PBBFSet, from PBBF down to ShiGongHZ, must be written before
                // its first child element. XmlTextWriter accepts attributes only while the start
                // tag is still open, so a new PBBFSet attribute has to go before the section that
                // writes the Techps or Sgzzsjps rows.
                textWriter.WriteStartElement("PFMethod");
                //输出评标办法类别
                textWriter.WriteStartElement("PBBFSet");
                // Each method name maps to a code from 0 to 7. The code is written to the XML
                // attribute, to datalib and to zbinfo_obj. If no name matches, no PBBF attribute
                // is written and zbinfo_obj.PBBF keeps its earlier value, which every later branch
                // on zbinfo_obj.PBBF then uses.
                if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法")//0
                {
                    // The cell text is read again for each comparison and must match a name
                    // exactly, with no trimming. A name with an extra space matches none of the
                    // eight branches, so no PBBF attribute is written.
                    textWriter.WriteAttributeString("PBBF", "0");
                    datalib.AddToDictionary("PBBF", "0", "string");
                    zbinfo_obj.PBBF = 0;
                }
                else if (PBBFTable.GetCellString("PBBF") == "综合评估法")//1
                {
                    textWriter.WriteAttributeString("PBBF", "1");
                    datalib.AddToDictionary("PBBF", "1", "string");
                    // Later parts use both this number and the name. The technical factor section
                    // tests the name 综合评估法 again, while the response review part and the reference
                    // price part test zbinfo_obj.PBBF.
                    zbinfo_obj.PBBF = 1;

                }
                else if (PBBFTable.GetCellString("PBBF") == "资格后审合理低价法")//2
                {
                    textWriter.WriteAttributeString("PBBF", "2");
                    datalib.AddToDictionary("PBBF", "2", "string");
                    zbinfo_obj.PBBF = 2;
                }
                else if (PBBFTable.GetCellString("PBBF") == "资格后审经评审的最低投标价法")
                {
                    // The names for codes 3 and 6 both contain 最低, so they share the Techps branch
                    // of code 0 below. They are also the only codes for which CreateZBINFOxml
                    // writes the 最低价法分值 entry.
                    textWriter.WriteAttributeString("PBBF", "3");
                    datalib.AddToDictionary("PBBF", "3", "string");
                    zbinfo_obj.PBBF = 3;
                }
                else if (PBBFTable.GetCellString("PBBF") == "资格后审综合评估法")
                {
                    // The names for codes 4 and 7 contain 综合评估法 but are not equal to it. The
                    // technical section therefore sends them to its second composite branch, which
                    // writes no EconomicPBBF element.
                    textWriter.WriteAttributeString("PBBF", "4");
                    datalib.AddToDictionary("PBBF", "4", "string");
                    zbinfo_obj.PBBF = 4;
                }
                else if (PBBFTable.GetCellString("PBBF") == "资格预审合理低价法")
                {
                    // Codes 2 and 5 are the names that contain 合理. They reach the last Techps
                    // branch of the technical section, and CreateZBINFOxml writes its 合理低价法分值
                    // entry only for them.
                    textWriter.WriteAttributeString("PBBF", "5");
                    datalib.AddToDictionary("PBBF", "5", "string");
                    zbinfo_obj.PBBF = 5;
                }
                else if (PBBFTable.GetCellString("PBBF") == "资格预审经评审的最低投标价法")
                {
                    textWriter.WriteAttributeString("PBBF", "6");
                    datalib.AddToDictionary("PBBF", "6", "string");
                    zbinfo_obj.PBBF = 6;
                }
                else if (PBBFTable.GetCellString("PBBF") == "资格预审综合评估法")
                {
                    textWriter.WriteAttributeString("PBBF", "7");
                    datalib.AddToDictionary("PBBF", "7", "string");
                    zbinfo_obj.PBBF = 7;
                }
                //是否允许资格预审
                if (MForm.ZGPSTable.GetCellString(1, 1) == "预审")
                {
                    // Only the exact text 预审 in ZGPSTable cell (1,1) gives 0. Any other text,
                    // including an empty cell, gives 1. The value 0 is what later keeps the type 2
                    // rows of the form review template.
                    textWriter.WriteAttributeString("IsAllowZGYS", "0");
                    datalib.AddToDictionary("IsAllowZGYS", "0","string");
                    zbinfo_obj.IsAllowZGYS = 0;
                }
                else
                {
                    datalib.AddToDictionary("IsAllowZGYS", "1", "string");
                    textWriter.WriteAttributeString("IsAllowZGYS", "1");
                    zbinfo_obj.IsAllowZGYS = 1;
                }
                //输出是否采用暗标
                if (PBBFTable.GetCellString("TechAB") == "明标")
                {
                    // Any TechAB text other than 明标 is treated as a sealed technical bid, so an
                    // empty cell also writes TechAB 1. The bucaiyong and caiyong entries are
                    // always stored as opposite bool strings.
                    textWriter.WriteAttributeString("TechAB", "0");
                    zbinfo_obj.TechAB = 0;
                    //采用暗标的选项放在datalib里，写bucaiyong或者caiyong的时候根据这些来操作
                    datalib.AddToDictionary("bucaiyong", "true", "bool");
                    datalib.AddToDictionary("caiyong", "false", "bool");
                    // For open bids the stored AnBiaoBZYQ requirement is set to an empty string.
                    // LoadPBBFXml copies that key back into the AnBiaoBZYQ cell, so the cell comes
                    // back empty after a reload.
                    datalib.AddToDictionary("AnBiaoBZYQ", "", "string");
                }
                else
                {
                    textWriter.WriteAttributeString("TechAB", "1");
                    datalib.AddToDictionary("bucaiyong", "false", "bool");
                    datalib.AddToDictionary("caiyong", "true", "bool");
                    zbinfo_obj.TechAB = 1;
                    // Only the sealed-bid branch copies the AnBiaoBZYQ cell text into datalib, and
                    // it copies the text as it is, without trimming.
                    string strAnBiaoBZYQ = PBBFTable.GetCellString("AnBiaoBZYQ");
                    datalib.AddToDictionary("AnBiaoBZYQ", strAnBiaoBZYQ, "string");

                }
                //输出是否提供施工组织设计数据段
                if (PBBFTable.GetCellString("xysgzzsj") == "需要")
                {
                    //选择需要施工组织设计数据段的选项放在datalib里，写tigong或者butigong时使用
                    datalib.AddToDictionary("tigong", "true", "bool");
                    // Any xysgzzsj text other than 需要 sets the not-needed pair. Sgzzsjwz is the
                    // key that LoadPBBFXml tests when it puts 需要 or 不需要 back into the cell.
                    datalib.AddToDictionary("butigong", "false", "bool");
                    datalib.AddToDictionary("Sgzzsjwz", "true", "bool");
                }
                else
                {
                    datalib.AddToDictionary("tigong", "false", "bool");
                    datalib.AddToDictionary("butigong", "true", "bool");
                    datalib.AddToDictionary("Sgzzsjwz", "false", "bool");
                }

                //2012-04-05 如果采用“施工组织设计”情况二中的“需要”，则增加以下：技术标得分计入总得分
                if (datalib.GetStringFromKey("Dr") =="true") //需要
                {
                    // Dr and Bdr are read from datalib, not from a control, and are written back
                    // as bool entries. Dr takes priority: if both hold "true", Bdr is reset to
                    // false and TechInTotal becomes 1.
                    datalib.AddToDictionary("Dr", "true", "bool");
                    datalib.AddToDictionary("Bdr", "false", "bool");
                    textWriter.WriteAttributeString("TechInTotal", "1");
                }
                else if (datalib.GetStringFromKey("Bdr") == "true")//不需要
                {
                    datalib.AddToDictionary("Dr", "false", "bool");
                    datalib.AddToDictionary("Bdr", "true", "bool");
                    textWriter.WriteAttributeString("TechInTotal", "0");
                
                }
                else
                {
                    // When neither key holds "true", both are stored as "false" and PBBFSet gets
                    // no TechInTotal attribute at all.
                    datalib.AddToDictionary("Dr", "false", "bool");
                    datalib.AddToDictionary("Bdr", "false", "bool");

                }
                

                //输出经济标评审方式
                if (datalib.GetStringFromKey("radio_fs1").Equals("true",StringComparison.CurrentCultureIgnoreCase))
                {
                    textWriter.WriteAttributeString("EconomicType", "0");
                }
                else if (datalib.GetStringFromKey("radio_fs2").Equals("true", StringComparison.CurrentCultureIgnoreCase))
                {
                    textWriter.WriteAttributeString("EconomicType", "0");
                }
                else if (datalib.GetStringFromKey("radio_fs3").Equals("true", StringComparison.CurrentCultureIgnoreCase))
                {
                    textWriter.WriteAttributeString("EconomicType", "0");
                }
                //输出选择投标人类型
                textWriter.WriteAttributeString("SelectType", "0");
                // SelectType is written as 0 on every save, and both bidder selection flags,
                // Alltbr and Validtbr, are stored as false whatever the form shows.
                datalib.AddToDictionary("Alltbr", "false", "bool");
                datalib.AddToDictionary("Validtbr", "false", "bool");

                //输出施工组织设计类型
                if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法" || zbinfo_obj.PBBF == 2 ||
                    zbinfo_obj.PBBF == 3 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 6)
                {
                    // Codes 0, 2, 3, 5 and 6 force TechPFLX 3. Code 0 is recognised by its name
                    // and the others by zbinfo_obj.PBBF, which was set just above. For other codes
                    // the combo text picks 2 for direct scoring or 6 for graded scoring, with 3 as
                    // the fallback. LoadPBBFXml maps 2 and 6 back to TechPFLXCB indexes 0 and 1.
                    textWriter.WriteAttributeString("TechPFLX", "3");
                    zbinfo_obj.TechPFLX = 3;
                }
                else if(MForm.TechPFLXCB.Text == "直接打分")
                {
                    textWriter.WriteAttributeString("TechPFLX", "2");
                    zbinfo_obj.TechPFLX = 2;
                }
                else if (MForm.TechPFLXCB.Text == "分档打分")
                {
                    textWriter.WriteAttributeString("TechPFLX", "6");
                    zbinfo_obj.TechPFLX = 6;
                }
                else
                {
                    textWriter.WriteAttributeString("TechPFLX", "3");
                    zbinfo_obj.TechPFLX = 3;
                }
                //输出权重限制:0不限制，-1限制
                textWriter.WriteAttributeString("TechPWLimit", "0");
                // The weight limit is fixed at 0 in the file and in zbinfo_obj. LoadPBBFXml turns
                // this value into TechPWLimit index 0.
                zbinfo_obj.TechPWLimit = 0;
                // The price total goes under the datalib key ZF, not under PriceTotal.
                datalib.AddToDictionary("ZF", PBBFTable.GetCellString("PriceTotal"), "string");
                textWriter.WriteAttributeString("PriceTotal", PBBFTable.GetCellString("PriceTotal"));
                // The file and datalib get the raw cell text while zbinfo_obj gets the parsed
                // number, so the XML keeps the total exactly as it was typed.
                zbinfo_obj.PriceTotal = PBBFTable.GetCellDouble("PriceTotal");
                //输出技术标满分值
                datalib.AddToDictionary("SGFenShu", PBBFTable.GetCellString("TechTotal"), "string");
                // The technical total goes to datalib under SGFenShu. CheckShiGong compares the
                // sum of the construction design scores with this same TechTotal cell.
                textWriter.WriteAttributeString("TechTotal", PBBFTable.GetCellString("TechTotal"));
                zbinfo_obj.TechTotal = PBBFTable.GetCellDouble("TechTotal");
                //输出商务标总分值
                textWriter.WriteAttributeString("ManageTotal", "0");
                // The management total is written as 0 in the file, in datalib and in zbinfo_obj,
                // whatever the ManageTotal cell holds. CheckZH and the 100-point checks still read
                // that cell from PBBFTable.
                datalib.AddToDictionary("ZHPsBaoJia", "0", "string");
                zbinfo_obj.ManageTotal = 0d;

                // The other-factor total goes to datalib under QTBaoJia. CheckQiTa compares the
                // sum of the other-factor upper bounds with the same OtherTotal cell.
                textWriter.WriteAttributeString("OtherTotal", PBBFTable.GetCellString("OtherTotal"));
                datalib.AddToDictionary("QTBaoJia", PBBFTable.GetCellString("OtherTotal"), "string");
                zbinfo_obj.OtherTotal = PBBFTable.GetCellDouble("OtherTotal");
                // 输出施工组织设计由谁编制
                textWriter.WriteAttributeString("ShiGongHZ", "1");
                // ShiGongHZ is written as 1 on every save. LoadPBBFXml reacts to the attribute by
                // selecting ShiGongHZCB index 0, whatever value it carries.
                datalib.AddToDictionary("ShiGongHZ", "1", "string");
                zbinfo_obj.ShiGongHZ = 1;
                
               
                //输出 技术部分评审因素
                if (PBBFTable.GetCellString("PBBF").Contains("最低"))
                {
                    // Names containing 最低 are codes 0, 3 and 6. Only the three text columns of
                    // SGGLCell are written as Techps rows. The strTitile array gives both the
                    // attribute names and the column count passed to WriteXmlFromCell.
                    string[] strTitile ={ "Xh", "Psys", "Psbz" };
                    CanOut = MForm.WriteXmlFromCell(MForm.SGGLCell, textWriter, "Techps", strTitile, strTitile.Length);
                }
                else if (PBBFTable.GetCellString("PBBF") == "综合评估法")
                {
                    // Only the exact name 综合评估法, code 1, reaches this branch: the 最低 test comes
                    // first, and no composite name contains 最低. Sgzzsjps rows add the score range
                    // columns MinDF and MaxDF to the three text columns.
                    string[] strTitile2 ={ "Xh", "Psys", "Psbz","MinDF","MaxDF" };
                    CanOut = MForm.WriteXmlFromCell(MForm.SGCell, textWriter, "Sgzzsjps", strTitile2, strTitile2.Length);
                    string ysyqArr = string.Empty;
                    // Column 10 of SGCell rows 1..n-1 is joined with '|'. Row 0 is the header. For
                    // example, three data rows "a", "b", "c" give "a|b|c". LoadPBBFXml splits on
                    // the same character, so the separator must not change on only one side.
                    int MForm_SGCell_Rows = MForm.SGCell.GetRows(0);
                    for (int i = 1; i < MForm_SGCell_Rows; i++)
                    {
                        ysyqArr += MForm.SGCell.GetCellString(10, i, 0);
                        // No separator follows the last row. A grid with a single data row
                        // therefore stores its value alone, and a grid with only the header row
                        // stores an empty string.
                        if (i != MForm_SGCell_Rows - 1)
                        {
                            ysyqArr += "|";
                        }
                    }
                    // This entry goes through MForm.datalib, not through the datalib parameter.
                    // The value reaches the same store only when the caller passes MForm.datalib
                    // as that parameter.
                    MForm.datalib.AddToDictionary("ysyqArr", ysyqArr, "string");
                    string[] strTitile3 = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType" };
                    string[] strTitile4 = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType", "PsMoBan" };
                    // The management rows (Xmgljgps) and the other-factor rows (Qtps) add the
                    // HuiZongType column. strTitile4 also has PsMoBan and is used further down for
                    // the OtherEconomic rows.
                    CanOut = MForm.WriteXmlFromCell(MForm.ZHCell, textWriter, "Xmgljgps", strTitile3, strTitile3.Length);
                    CanOut = MForm.WriteXmlFromCell(MForm.QtCell, textWriter, "Qtps", strTitile3, strTitile3.Length);
                    // The EconomicPBBF element is written only for code 1.
                    textWriter.WriteStartElement("EconomicPBBF");
                    // The combo index maps directly to IsGSJZZ: 0 is the arithmetic mean, 1 the
                    // published reference value, and 2 other.
                    if (MForm.CB1.SelectedIndex == 0) //算数平均值
                    {
                        textWriter.WriteAttributeString("IsGSJZZ", "0");
                    }
                    else if (MForm.CB1.SelectedIndex == 1)//公示基准值
                    {
                        textWriter.WriteAttributeString("IsGSJZZ", "1");
                    }
                    else if (MForm.CB1.SelectedIndex == 2)//其他
                    {
                        textWriter.WriteAttributeString("IsGSJZZ", "2");
                    }
                    // Only choice 1 takes the limit and coefficient fields from the form. The
                    // other choices write "0" for them, but Sfkf and Xfkf are always taken from
                    // the form.
                    if (MForm.CB1.SelectedIndex == 1)//公示基准值
                    {
                        // The up-down values are written with decimal ToString. LoadPBBFXml reads
                        // TBRLimit and the other counts back with Convert.ToInt32, which accepts
                        // whole numbers only.
                        textWriter.WriteAttributeString("TBRLimit", MForm.UD1.Value.ToString());
                        datalib.AddToDictionary("TBRLimit", MForm.UD1.Value.ToString(), "string");

                        textWriter.WriteAttributeString("RemoveMax", MForm.Up2.Value.ToString());
                        datalib.AddToDictionary("RemoveMax", MForm.Up2.Value.ToString(), "string");

                        textWriter.WriteAttributeString("RemoveMin", MForm.Up3.Value.ToString());
                        datalib.AddToDictionary("RemoveMin", MForm.Up3.Value.ToString(), "string");

                        // Pjjxs and PjjxsMin come from text boxes, not from up-down controls, so
                        // they can hold any text. LoadPBBFXml copies them back as text without
                        // parsing them.
                        textWriter.WriteAttributeString("Pjjxs", MForm.TB44.Text.Trim());
                        datalib.AddToDictionary("Pjjxs", MForm.TB44.Text.Trim(), "string");

                        textWriter.WriteAttributeString("TBRLimitMin", MForm.MinLimitUd.Value.ToString());
                        datalib.AddToDictionary("TBRLimitMin", MForm.MinLimitUd.Value.ToString(), "string");

                        textWriter.WriteAttributeString("RemoveMaxMin", MForm.Upmax.Value.ToString());
                        datalib.AddToDictionary("RemoveMaxMin", MForm.Upmax.Value.ToString(), "string");

                        textWriter.WriteAttributeString("RemoveMinMin", MForm.Upmin.Value.ToString());
                        datalib.AddToDictionary("RemoveMinMin", MForm.Upmin.Value.ToString(), "string");

                        textWriter.WriteAttributeString("PjjxsMin", MForm.MinrateTB.Text.Trim());
                        datalib.AddToDictionary("PjjxsMin", MForm.MinrateTB.Text.Trim(), "string");

                        textWriter.WriteAttributeString("Sfkf", MForm.TB45.Text.Trim());
                        datalib.AddToDictionary("Sfkf", MForm.TB45.Text.Trim(), "string");

                        textWriter.WriteAttributeString("Xfkf", MForm.TB46.Text.Trim());
                        datalib.AddToDictionary("Xfkf", MForm.TB46.Text.Trim(), "string");

                        // For choice 1, TB43 is cleared before the length check and the write
                        // below, so GSShuoming is stored empty.
                        MForm.TB43.Text = "";

                    }
                    else if (MForm.CB1.SelectedIndex == 2)//其他
                    {
                        // Choice 2 writes every count and coefficient as 0, both to the file and
                        // to datalib. After a reload the matching up-down controls and text boxes
                        // therefore show 0.
                        textWriter.WriteAttributeString("TBRLimit", "0");
                        datalib.AddToDictionary("TBRLimit", "0", "string");

                        textWriter.WriteAttributeString("RemoveMax", "0");
                        datalib.AddToDictionary("RemoveMax", "0", "string");

                        textWriter.WriteAttributeString("RemoveMin", "0");
                        datalib.AddToDictionary("RemoveMin", "0", "string");

                        textWriter.WriteAttributeString("Pjjxs", "0");
                        datalib.AddToDictionary("Pjjxs", "0", "string");

                        textWriter.WriteAttributeString("TBRLimitMin", "0");
                        datalib.AddToDictionary("TBRLimitMin", "0", "string");

                        textWriter.WriteAttributeString("RemoveMaxMin", "0");
                        datalib.AddToDictionary("RemoveMaxMin", "0", "string");

                        textWriter.WriteAttributeString("RemoveMinMin", "0");
                        datalib.AddToDictionary("RemoveMinMin", "0", "string");

                        textWriter.WriteAttributeString("PjjxsMin", "0");
                        datalib.AddToDictionary("PjjxsMin", "0", "string");

                        textWriter.WriteAttributeString("Sfkf", MForm.TB45.Text.Trim());
                        datalib.AddToDictionary("Sfkf", MForm.TB45.Text.Trim(), "string");

                        textWriter.WriteAttributeString("Xfkf", MForm.TB46.Text.Trim());
                        datalib.AddToDictionary("Xfkf", MForm.TB46.Text.Trim(), "string");
                    }
                    else
                    {
                        // This branch also runs when CB1 has no selection (SelectedIndex -1). It
                        // writes the same zeros as choice 2, but the element then has no IsGSJZZ
                        // attribute, because none of the three index tests above matched.
                        textWriter.WriteAttributeString("TBRLimit", "0");
                        datalib.AddToDictionary("TBRLimit", "0", "string");

                        textWriter.WriteAttributeString("RemoveMax", "0");
                        datalib.AddToDictionary("RemoveMax", "0", "string");

                        textWriter.WriteAttributeString("RemoveMin", "0");
                        datalib.AddToDictionary("RemoveMin", "0", "string");

                        textWriter.WriteAttributeString("Pjjxs", "0");
                        datalib.AddToDictionary("Pjjxs", "0", "string");

                        textWriter.WriteAttributeString("TBRLimitMin", "0");
                        datalib.AddToDictionary("TBRLimitMin", "0", "string");

                        textWriter.WriteAttributeString("RemoveMaxMin", "0");
                        datalib.AddToDictionary("RemoveMaxMin", "0", "string");

                        textWriter.WriteAttributeString("RemoveMinMin", "0");
                        datalib.AddToDictionary("RemoveMinMin", "0", "string");

                        textWriter.WriteAttributeString("PjjxsMin", "0");
                        datalib.AddToDictionary("PjjxsMin", "0", "string");

                        textWriter.WriteAttributeString("Sfkf", MForm.TB45.Text.Trim());
                        datalib.AddToDictionary("Sfkf", MForm.TB45.Text.Trim(), "string");

                        textWriter.WriteAttributeString("Xfkf", MForm.TB46.Text.Trim());
                        datalib.AddToDictionary("Xfkf", MForm.TB46.Text.Trim(), "string");

                    }
                    // Text longer than 254 characters is logged and makes the method return false.
                    // The value is still written, so the file exists either way.
                    if (MForm.TB43.Text.Length > 254)
                    {
                        // The length is measured before Trim, so spaces around the text count
                        // toward the 254-character limit even though the trimmed text is what gets
                        // written.
                        Log.WriteLog("Error", "公式说明长度超过255。");
                        CanOut = false;
                    }
                    textWriter.WriteAttributeString("GSShuoming", MForm.TB43.Text.Trim());
                    datalib.AddToDictionary("GSShuoming", MForm.TB43.Text.Trim(), "string");

                    // Zf is the remaining price score that CheckTBBJ puts into TB42.
                    textWriter.WriteAttributeString("Zf", MForm.TB42.Text.Trim());
                    // This closes EconomicPBBF. The OtherEconomic and OtherSetDetail elements that
                    // follow are its siblings inside PBBFSet.
                    textWriter.WriteEndElement();
                    if (Convert.ToDouble(MForm.HLXzfTB.Text) > 0d)
                    {
                        CanOut = MForm.WriteXmlFromCell(MForm.JingJiHLCell, textWriter, "OtherEconomic", strTitile4, strTitile4.Length);
                    }
                    // One group of OtherSetDetail rows is written for each method tab present on
                    // HLXMainTab. PsMoBan names the method, and CanShuType names the kind of
                    // parameter. LoadPBBFXml maps these back by attribute name, so those names
                    // must stay the same.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method1Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        // Method 1 writes five rows from row 1 of HLXTable1, and the columns are
                        // not read in Xh order. Column 1 is the review range (type 9), column 2
                        // the reference value (type 1), column 4 the deviation (type 2), column 5
                        // the deduction (type 3) and column 3 the down rate (type 4).
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "评审范围");
                        textWriter.WriteAttributeString("CanShu", "是所有清单还是选定清单");
                        // Each length check runs before its CanShuZhi write. A failure logs an
                        // error and sets CanOut to false, but the full value is still written to
                        // the attribute.
                        if (MForm.HLXTable1.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "9");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable1.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable1.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每出现一条扣多少分");
                        if (MForm.HLXTable1.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "下浮率");
                        textWriter.WriteAttributeString("CanShu", "基准价的下浮百分比");
                        if (MForm.HLXTable1.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:下浮率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "4");
                        textWriter.WriteEndElement();
                    }
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method2Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        // Method 2 writes eight OtherSetDetail elements from row 1 of HLXTable2.
                        // Columns 1, 2, 4, 5, 6, 7, 8 and 3 are written in that order, with
                        // CanShuType 9, 1, 5, 6, 7, 8, 3 and 4.
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "评审范围");
                        textWriter.WriteAttributeString("CanShu", "是所有清单还是选定清单");
                        if (MForm.HLXTable2.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:评审范围,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "9");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable2.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "基准方式");
                        // The CanShu text lists the three allowed directions: higher, lower, or
                        // either. The chosen direction is the text of column 4.
                        textWriter.WriteAttributeString("CanShu", "高于,低于,高于或低于");
                        if (MForm.HLXTable2.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准方式,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "5");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "偏差率");
                        textWriter.WriteAttributeString("CanShu", "超过偏差率计算合价差");
                        if (MForm.HLXTable2.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:偏差率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "6");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差值");
                        textWriter.WriteAttributeString("CanShu", "超过偏差值计算合价差");
                        if (MForm.HLXTable2.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:偏差值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "7");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "基准报价");
                        textWriter.WriteAttributeString("CanShu", "投标报价,标底");
                        if (MForm.HLXTable2.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准报价,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 7));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        //扣分
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每1%扣分");
                        if (MForm.HLXTable2.GetCellString(1, 8).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 8));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "下浮率");
                        textWriter.WriteAttributeString("CanShu", "基准值的下浮率");
                        if (MForm.HLXTable2.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:下浮率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "4");
                        textWriter.WriteEndElement();
                    }
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method3Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        // Method 3 has no review range row. Its six rows take columns 3, 5, 1, 2,
                        // 4 and 6 of HLXTable3 as CanShuType 1, 10, 11, 12, 2 and 3.
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable3.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "合价值");
                        textWriter.WriteAttributeString("CanShu", "大于综合合价的值");
                        if (MForm.HLXTable3.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:合价值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "10");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        // Types 11 and 12 hold how many of the highest and the lowest bids are
                        // dropped. For methods 3 and 4 they come from columns 1 and 2.
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable3.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable3.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable3.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable3.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                    }
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method4Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        // Method 4 writes the same first five rows as method 3, from the same
                        // column positions of HLXTable4. It then adds the reference bid from
                        // column 6 (type 8) before the deduction from column 7.
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable4.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "合价值");
                        textWriter.WriteAttributeString("CanShu", "大于综合合价的值");
                        if (MForm.HLXTable4.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:合价值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "10");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable4.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable4.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable4.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "基准报价");
                        textWriter.WriteAttributeString("CanShu", "投标报价,标底");
                        if (MForm.HLXTable4.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:基准报价,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable4.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法四:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 7));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();
                    }
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method5Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        // Method 5 begins at column 0 of HLXTable5. The reference value is column
                        // 0 and has no length check. Columns 1 to 6 then give CanShuType 13, 11,
                        // 12, 2, 8 and 3.
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "选择基准值");
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 0));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "有效投标人个数");
                        textWriter.WriteAttributeString("CanShu", "有效投标≥几个时，取去掉其中最高和最低综合单价金额后的算术平均值");
                        if (MForm.HLXTable5.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:有效投标人个数,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "13");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable5.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable5.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "其偏差率的绝对值大于百分之多少");
                        if (MForm.HLXTable5.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "合价偏差金额幅度");
                        textWriter.WriteAttributeString("CanShu", "合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的0.5%-1%）");
                        if (MForm.HLXTable5.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:合价偏差金额幅度,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable5.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                    }

                    //输出经济标附加评审方法一中的清单选择
                    string strJingJiSelQFilePath = MForm.CurrentPjInfo.SavePath + "\\selectedQd.xml";
                    // The selection file is looked for in the project's SavePath folder. When it
                    // is missing, no OtherQDDetail rows are added and no error is raised.
                    if (File.Exists(strJingJiSelQFilePath))
                    {
                        // XmlDocument.Load throws on a file that is not well-formed XML, and that
                        // exception leaves the method through the catch below.
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(strJingJiSelQFilePath);
                        // The // path matches OtherQDDetail elements at any depth of
                        // selectedQd.xml. XPath ignores whitespace at the end of the expression,
                        // so the trailing space makes no difference.
                        System.Xml.XPath.XPathNodeIterator iter = xmlDoc.CreateNavigator().Select("//OtherQDDetail ");
                        while (iter.MoveNext())
                        {
                            System.Xml.XPath.XPathNavigator nav = iter.Current;
                            // WriteNode copies the element, with its attributes and children, into
                            // the current position inside PBBFSet. The false argument means that
                            // no default attributes from a DTD are added.
                            textWriter.WriteNode(nav, false);
                        }
                    }

                }
                else if (PBBFTable.GetCellString("PBBF").Contains("综合评估法"))
                {
                    // Codes 4 and 7 reach this branch. It writes the same sections as the code 1
                    // branch, except that no EconomicPBBF element is written, so their files carry
                    // no Zf, IsGSJZZ or count attributes.
                    string[] strTitile2 ={ "Xh", "Psys", "Psbz", "MinDF", "MaxDF" };
                    CanOut = MForm.WriteXmlFromCell(MForm.SGCell, textWriter, "Sgzzsjps", strTitile2, strTitile2.Length);

                    // The same '|'-joined list of column 10 is built here, so LoadPBBFXml can
                    // restore that column for codes 4 and 7 as well.
                    string ysyqArr = string.Empty;
                    int MForm_SGCell_Rows = MForm.SGCell.GetRows(0);
                    for (int i = 1; i < MForm_SGCell_Rows; i++)
                    {
                        ysyqArr += MForm.SGCell.GetCellString(10, i, 0);
                        if (i != MForm_SGCell_Rows - 1)
                        {
                            ysyqArr += "|";
                        }
                    }
                    MForm.datalib.AddToDictionary("ysyqArr", ysyqArr, "string");

                    string[] strTitile3 = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType" };
                    string[] strTitile4 = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType", "PsMoBan" };
                    CanOut = MForm.WriteXmlFromCell(MForm.ZHCell, textWriter, "Xmgljgps", strTitile3, strTitile3.Length);
                    CanOut = MForm.WriteXmlFromCell(MForm.QtCell, textWriter, "Qtps", strTitile3, strTitile3.Length);
                    // The HLXzfTB total again decides whether OtherEconomic rows are written. Here
                    // they follow Qtps directly, because no EconomicPBBF element comes between
                    // them.
                    if (Convert.ToDouble(MForm.HLXzfTB.Text) > 0d)
                    {
                        CanOut = MForm.WriteXmlFromCell(MForm.JingJiHLCell, textWriter, "OtherEconomic", strTitile4, strTitile4.Length);
                    }

                    // From here on, the OtherSetDetail rows match the code 1 branch element for
                    // element, with the same HLXTable columns and CanShuType values. A change to
                    // one parameter has to be made in both branches for the two kinds of file to
                    // stay alike.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method1Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "评审范围");
                        textWriter.WriteAttributeString("CanShu", "是所有清单还是选定清单");
                        if (MForm.HLXTable1.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "9");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable1.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable1.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每出现一条扣多少分");
                        if (MForm.HLXTable1.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "1");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "下浮率");
                        textWriter.WriteAttributeString("CanShu", "基准价的下浮百分比");
                        if (MForm.HLXTable1.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法一:下浮率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable1.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "4");
                        textWriter.WriteEndElement();
                    }
                    // Method 2 writes the same eight elements as in the code 1 branch, from
                    // HLXTable2 columns 1, 2, 4, 5, 6, 7, 8 and 3.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method2Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "评审范围");
                        textWriter.WriteAttributeString("CanShu", "是所有清单还是选定清单");
                        if (MForm.HLXTable2.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:评审范围,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "9");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable2.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "基准方式");
                        textWriter.WriteAttributeString("CanShu", "高于,低于,高于或低于");
                        if (MForm.HLXTable2.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准方式,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "5");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "偏差率");
                        textWriter.WriteAttributeString("CanShu", "超过偏差率计算合价差");
                        if (MForm.HLXTable2.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:偏差率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "6");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差值");
                        textWriter.WriteAttributeString("CanShu", "超过偏差值计算合价差");
                        if (MForm.HLXTable2.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:偏差值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "7");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "基准报价");
                        textWriter.WriteAttributeString("CanShu", "投标报价,标底");
                        if (MForm.HLXTable2.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:基准报价,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 7));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        //扣分
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每1%扣分");
                        if (MForm.HLXTable2.GetCellString(1, 8).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 8));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "2");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "下浮率");
                        textWriter.WriteAttributeString("CanShu", "基准值的下浮率");
                        if (MForm.HLXTable2.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法二:下浮率,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable2.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "4");
                        textWriter.WriteEndElement();
                    }
                    // Method 3 writes six rows. The first is the reference value from column 3 of
                    // HLXTable3, and the last is the deduction from column 6.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method3Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable3.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "合价值");
                        textWriter.WriteAttributeString("CanShu", "大于综合合价的值");
                        if (MForm.HLXTable3.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:合价值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "10");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable3.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable3.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable3.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "3");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable3.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable3.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                    }
                    // Method 4 writes seven rows from HLXTable4. After the five shared rows come
                    // the reference bid (type 8) from column 6 and the deduction (type 3) from
                    // column 7.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method4Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "用于计算基准值的方法");
                        if (MForm.HLXTable4.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:基准值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "合价值");
                        textWriter.WriteAttributeString("CanShu", "大于综合合价的值");
                        if (MForm.HLXTable4.GetCellString(1, 5).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:合价值,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "10");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable4.GetCellString(1, 1).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable4.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "偏离基准值的百分比");
                        if (MForm.HLXTable4.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "基准报价");
                        textWriter.WriteAttributeString("CanShu", "投标报价,标底");
                        if (MForm.HLXTable4.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:基准报价,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "4");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable4.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable4.GetCellString(1, 7));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                    }
                    // Method 5 starts at column 0 of HLXTable5 and writes seven rows. Their
                    // CanShuType values run 1, 13, 11, 12, 2, 8 and 3.
                    if (MForm.HLXMainTab.TabPages.Contains(MForm.Method5Tab))
                    {
                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "1");
                        textWriter.WriteAttributeString("CanShuMc", "基准值");
                        textWriter.WriteAttributeString("CanShu", "选择基准值");
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 0));
                        textWriter.WriteAttributeString("CanShuType", "1");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "2");
                        textWriter.WriteAttributeString("CanShuMc", "有效投标人个数");
                        textWriter.WriteAttributeString("CanShu", "有效投标≥几个时，取去掉其中最高和最低综合单价金额后的算术平均值");
                        if (MForm.HLXTable5.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:有效投标人个数,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 1));
                        textWriter.WriteAttributeString("CanShuType", "13");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "3");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最高");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最高");
                        if (MForm.HLXTable5.GetCellString(1, 3).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:去掉最高,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 2));
                        textWriter.WriteAttributeString("CanShuType", "11");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "4");
                        textWriter.WriteAttributeString("CanShuMc", "去掉最低");
                        textWriter.WriteAttributeString("CanShu", "去掉几家最低");
                        if (MForm.HLXTable5.GetCellString(1, 2).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:去掉最低,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 3));
                        textWriter.WriteAttributeString("CanShuType", "12");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "5");
                        textWriter.WriteAttributeString("CanShuMc", "偏差");
                        textWriter.WriteAttributeString("CanShu", "其偏差率的绝对值大于百分之多少");
                        if (MForm.HLXTable5.GetCellString(1, 4).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:偏差,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 4));
                        textWriter.WriteAttributeString("CanShuType", "2");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "6");
                        textWriter.WriteAttributeString("CanShuMc", "合价偏差金额幅度");
                        textWriter.WriteAttributeString("CanShu", "合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的0.5%-1%）");
                        if (MForm.HLXTable5.GetCellString(1, 6).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法五:合价偏差金额幅度,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 5));
                        textWriter.WriteAttributeString("CanShuType", "8");
                        textWriter.WriteEndElement();

                        textWriter.WriteStartElement("OtherSetDetail");
                        textWriter.WriteAttributeString("PsMoBan", "5");
                        textWriter.WriteAttributeString("Xh", "7");
                        textWriter.WriteAttributeString("CanShuMc", "扣分");
                        textWriter.WriteAttributeString("CanShu", "每条扣的分数");
                        if (MForm.HLXTable5.GetCellString(1, 7).Length > 254)
                        {
                            Log.WriteLog("Error", "OtherSetDetail办法三:扣分,长度超过255。");
                            CanOut = false;
                        }
                        textWriter.WriteAttributeString("CanShuZhi", MForm.HLXTable5.GetCellString(1, 6));
                        textWriter.WriteAttributeString("CanShuType", "3");
                        textWriter.WriteEndElement();

                    }

                    //输出经济标附加评审方法一中的清单选择
                    string strJingJiSelQFilePath = MForm.CurrentPjInfo.SavePath + "\\selectedQd.xml";
                    // The selected bill items are copied in from the same selectedQd.xml in the
                    // project folder, just as in the code 1 branch.
                    if (File.Exists(strJingJiSelQFilePath))
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(strJingJiSelQFilePath);
                        System.Xml.XPath.XPathNodeIterator iter = xmlDoc.CreateNavigator().Select("//OtherQDDetail ");
                        while (iter.MoveNext())
                        {
                            System.Xml.XPath.XPathNavigator nav = iter.Current;
                            textWriter.WriteNode(nav, false);
                        }
                    }



                }
                else if (PBBFTable.GetCellString("PBBF").Contains("合理"))
                {
                    // The names containing 合理, codes 2 and 5, write the same three-column Techps
                    // rows as the lowest-price names. A name that matches none of the four
                    // branches writes no technical rows at all.
                    string[] strTitile ={ "Xh", "Psys", "Psbz" };
                    CanOut = MForm.WriteXmlFromCell(MForm.SGGLCell, textWriter, "Techps", strTitile, strTitile.Length);
                }

                //输出适用于综合评分法的响应性评审表格内容
                if (zbinfo_obj.PBBF != 0 && zbinfo_obj.PBBF != 1)
                {
                    //输出先做初始化
                    string tempStr = Path.GetDirectoryName(Application.ExecutablePath)+"\\Model\\ZB";
                    // The response review template is read from Model\ZB\响应性评审.xml in the
                    // executable's folder. The condition holds for codes 2 to 7, and also for any
                    // other value zbinfo_obj.PBBF kept from earlier. A missing template makes the
                    // read throw, and the catch rethrows it.
                    tempStr += "\\响应性评审.xml";
                    XmlTextReader textReader = new XmlTextReader(tempStr);
                    // Xckxh counts the template rows so that added rows continue the numbering.
                    // For example, with 5 template rows the extra rows become 6, 7 and so on.
                    int Xckxh = 0;
                    while (textReader.Read())
                    {
                        // Only XyxPS elements with attributes are copied. Xh, Psys and Psbz are
                        // picked out by name, and any other attribute of the template row is
                        // dropped.
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "XyxPS")
                        {
                            if (textReader.HasAttributes)
                            {
                                string[] tempArrStr = { "Xh", "Psys", "Psbz" };
                                string[] tempArrStr1 = new string[3];
                                int attributeCount = textReader.AttributeCount;
                                for (int i = 0; i < attributeCount; i++)
                                {
                                    textReader.MoveToAttribute(i);

                                    if (textReader.LocalName == tempArrStr[0])
                                    {
                                        tempArrStr1[0] = textReader.Value;
                                    }
                                    else if (textReader.LocalName == tempArrStr[1])
                                    {
                                        tempArrStr1[1] = textReader.Value;
                                    }
                                    else if (textReader.LocalName == tempArrStr[2])
                                    {
                                        tempArrStr1[2] = textReader.Value;
                                    }

                                }
                                // The template's own Xh text is copied unchanged. Xckxh only
                                // counts the copied rows, so that the rows added after them
                                // continue the numbering.
                                textWriter.WriteStartElement("XyxPS");
                                string[] tempArrStr2 ={ "Xh", "Psys", "Psbz" };
                                for (int i = 0; i < tempArrStr2.Length; i++)
                                {
                                    textWriter.WriteAttributeString(tempArrStr2[i], tempArrStr1[i]);
                                }
                                Xckxh++;

                                textWriter.WriteEndElement();
                            }

                        }

                    }
                    // The reader is closed here, and a new reader opens the same template further
                    // down. The form review rows are found by a second pass that starts again from
                    // the top of the file.
                    textReader.Close();
                    //----gedit专用
                    MForm.zbinfo_obj.JPZQtyqCount = 0;
                    // JPZQtyqCount belongs to MForm.zbinfo_obj, not to the zbinfo_obj parameter.
                    // It is reset to 0 above and counts the extra requirement rows added by the
                    // loop. B1 records whether at least one such row was written.
                    bool B1 = false;
                    //----
                    for (int i = 0; i < 12; i++)
                    {
                        // Keys JPZQtyq0 to JPZQtyq11 are checked in order, and empty or missing
                        // entries are skipped without leaving gaps. For example, with 5 template
                        // rows and values only under keys 2 and 7, the added rows get Xh 6 and 7,
                        // and JPZQtyqCount ends at 2.
                        if (!String.IsNullOrEmpty(datalib.GetStringFromKey("JPZQtyq" + i.ToString())))
                        {
                            string tempStr1 = datalib.GetStringFromKey("JPZQtyq" + i.ToString());

                            textWriter.WriteStartElement("XyxPS");

                            string[] tempArrStr1 = new string[3];
                            // Incrementing first gives the number after the last template row.
                            // Psys is the fixed label 经批准的其他要求, and Psbz is the stored requirement
                            // text.
                            tempArrStr1[0] = (++Xckxh).ToString();
                            tempArrStr1[1] = "经批准的其他要求";
                            tempArrStr1[2] = tempStr1;
                            string[] tempArrStr2 ={ "Xh", "Psys", "Psbz" };
                            for (int j = 0; j < tempArrStr2.Length; j++)
                            {
                                textWriter.WriteAttributeString(tempArrStr2[j], tempArrStr1[j]);
                            }
                            textWriter.WriteEndElement();
                            //gedit专用
                            MForm.zbinfo_obj.JPZQtyqCount++;
                            //---
                            B1 = true;
                        }
                    }
                    // When no extra requirement exists, a single "无" row is written so the section
                    // is never left without that item.
                    if (!B1)
                    {
                        textWriter.WriteStartElement("XyxPS");
                        // The 无 row takes the next number as well, so with 5 template rows it
                        // becomes Xh 6.
                        textWriter.WriteAttributeString("Xh", (++Xckxh).ToString());
                        textWriter.WriteAttributeString("Psys", "经批准的其他要求");
                        textWriter.WriteAttributeString("Psbz", "无");
                        textWriter.WriteEndElement();
                    }

                    //输出形式评审因素值
                    textReader = new XmlTextReader(tempStr);
                    // The second reader starts at the top of the same template and looks only for
                    // XingShiPS rows. xingschxh numbers only the rows that pass the type filter
                    // below.
                    int xingschxh = 0;
                    while (textReader.Read())
                    {
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "XingShiPS")
                        {
                            if (textReader.HasAttributes)
                            {
                                int attributeCount = textReader.AttributeCount;
                                string[] tempArrStr1 = new string[2];
                                string tempStr1 = "0";
                                for (int i = 0; i < attributeCount; i++)
                                {
                                    textReader.MoveToAttribute(i);

                                    // Only Psys, Psbz and type are taken from each row. Any Xh in
                                    // the template is ignored, because the kept rows are numbered
                                    // again.
                                    if (textReader.LocalName == "Psys")
                                    {
                                        tempArrStr1[0] = textReader.Value;
                                    }
                                    else if (textReader.LocalName == "Psbz")
                                    {
                                        tempArrStr1[1] = textReader.Value;
                                    }
                                    else if (textReader.LocalName == "type")
                                    {
                                        tempStr1 = textReader.Value;
                                    }
                                }
                                // Rows of type 0 are always kept. Type 3 is kept when a consortium
                                // is allowed. Type 2 is kept under prequalification (IsAllowZGYS
                                // 0). Type 1 is kept only for codes 4 and 7 with TechAB 1. A row
                                // with no type attribute counts as type 0. Xh is renumbered from 1
                                // over the kept rows only.
                                if ((tempStr1 == "3" && zbinfo_obj.IsAllowLHT == 1) || //说明是双方均默认投标人，此时允许添加联合体
                                    (tempStr1 == "2" && zbinfo_obj.IsAllowZGYS == 0) ||//资格预审时添加的形式评审
                                    (tempStr1 == "1" && (zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 7) && zbinfo_obj.TechAB == 1) ||//资格后审综合评估法时添加的形式评审
                                     tempStr1 =="0"
                                    )
                                {
                                    // IsAllowLHT is not set in this method; it keeps whatever
                                    // value zbinfo_obj already had. For example, template types 0,
                                    // 2, 3 and 1, with IsAllowZGYS 1, IsAllowLHT 0, code 7 and
                                    // TechAB 1, keep the first and fourth rows as Xh 1 and 2.
                                    textWriter.WriteStartElement("XingShiPS");
                                    string[] tempArrStr2 ={ "Psys", "Psbz" };
                                    //算是初始化xh
                                    xingschxh++;
                                    textWriter.WriteAttributeString("Xh", xingschxh.ToString());
                                    for (int i = 0; i < tempArrStr2.Length; i++)
                                    {
                                        textWriter.WriteAttributeString(tempArrStr2[i], tempArrStr1[i]);
                                    }

                                    textWriter.WriteEndElement();
                                }
                            }
                        }
                    }

                    textReader.Close();
                }
                //输出不同评标方法的联系
                if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 7)
                {
                    // For codes 2 and 5, the fourth checkbox is removed, so the list holds three
                    // entries.
                    List<CheckBox> allCheckBox = new List<CheckBox>{ MForm.checkBox_ff1, MForm.checkBox_ff2,
		                                  MForm.checkBox_ff3, MForm.checkBox_ff4 };
                    if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 5) //废止
                    {
                        allCheckBox.Remove(allCheckBox[3]);
                    }
                    // Backup4Value becomes 3 for the combo text 方法四 with code 2 or 5, and 4 for
                    // 方法五 with code 4 or 7; otherwise it stays 0. The DJ strings get the
                    // random-draw text only in those same two cases and are empty in all others.
                    int Backup4Value = 0;
                    // GSStr is the same formula text, if([A1],[A2]), on every EconomicCS row
                    // written below. The empty arrays and the empty DJ strings are the values used
                    // when no case above fills them.
                    string GSStr = "if([A1],[A2])";
                    string[] tempStrArray = new string[0];
                    string[] tempStrArray1 = new string[0];
                    string DJtxt = "";
                    string DJgscs = "";
                    string DJType = "";
                    if (MForm.cbb_jzjSelect.Text == "方法四")
                    {
                        if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 5)
                        {
                            DJtxt = "在投标文件开启(解密)前由投标人代表随机抽取确定上述方法之一作为投标报价的评审标准";
                            DJgscs = "";
                            DJType = "Method4";
                            Backup4Value = 3;
                        }

                    }
                    if (MForm.cbb_jzjSelect.Text == "方法五")
                    {
                        if (zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 7)
                        {
                            
                            DJtxt = "在投标文件开启(解密)前由投标人代表随机抽取确定上述方法之一作为投标报价的评审标准";
                            DJgscs = "";
                            DJType = "Method5";
                            Backup4Value = 4;

                        }

                    }
                    // Psystr1 and Psystr2 are empty. tempPsbzArray holds the four Psys texts,
                    // indexed 0 to 3 by method.
                    string Psystr1 = "";//得分计算方法一
                    string Psystr2 = "";
                    string Psystr3 = "方法三:以有效投标文件的次低评标价为评标基准价。";//"得分计算方法三";
                    string Psystr4 = "方法四:以有效投标文件的最低评标价为评标基准价。";//"得分计算方法四";
                    string[] tempPsbzArray ={ Psystr1, Psystr2, Psystr3, Psystr4 };
                    string tempPsbz1 = "";
                    int index = 0;
                    // An empty total is written as "0", so MaxDF is never empty.
                    string MaxDFstr = MForm.TB42.Text.Trim();
                    if (string.IsNullOrEmpty(MaxDFstr))
                    {
                        MaxDFstr = "0";
                    }
                    // The formula parameters are pcl3 followed by pcl2, separated by a comma.
                    string GSparams1 = MForm.txt_pcl3.Text + "," + MForm.txt_pcl2.Text;
                    int Xh = 1;
                    // Psbz1 to Psbz5 are the full rule texts written as the Psbz attribute. The
                    // &#xA; sequences are plain characters in the C# string. XmlTextWriter escapes
                    // the ampersand, so they reach the file as &amp;#xA; rather than as line
                    // feeds.
                    string Psbz1 = "方法一：以有效投标文件（有效投标文件是指初步评审合格的投标文件，下同）的评标价（评标价是指经澄清、补正和修正算术计算错误的投标报价，下同）算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕。&#xA;评标基准价 =A×K，K 值在开标时由投标人推选的代表随机抽取确定，K 值的取值范围为 95%-98%。";

                    string Psbz2 = "方法二：以有效投标文件的评标价算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕，招标控制价为B，则：&#xA;评标基准价 =A×K1×Q1+B×K2×Q2：&#xA;Q2=1-Q1, Q1取值范围为65%～85%；K1 的取值范围为 95%～98%；Q1、K1 值在开标时由投标人推选的代表随机抽取确定。：K2 的取值范围，建筑工程为90%～100%，装饰、安装为88%～100%，市政工程为86%～100%，园林绿化工程为84%～100%，其他工程 88%～100%。K2由招标人在招标文件中明确。";

                    string Psbz3 = "方法三：以有效投标文件的次低评标价为评标基准价。";

                    string Psbz4 = "方法四：以合理最低价作为评标基准价。对有效投标文件工程量清单中的分部分项工程项目清单综合单价子目（指单价）、单价措施项目清单综合单价子目（指单价）、总价措施项目清单费用（指总费用）、其他项目清单费用（指总费用）等所有报价由低到高分别依次排序。当有效投标文件≥7家时，先剔除各报价中最高的20 % 项（四舍五入取整）和最低的20 % 项（四舍五入取整）后进行算术平均；当有效投标文件4 - 6家时，剔除各报价中最高值后进行算术平均；当有效投标文件＜4时，取各报价中的次低值。由此计算出分部分项工程项目清单综合单价、单价措施项目清单综合单价、总价措施项目清单费用和其他项目清单费用，再按招标清单所列费率计算规费、税金，得出一个投标平均总价A。评标基准价（合理最低价）= A×KK值建筑工程为97 %～93 %，装修、安装工程下浮范围为95 %～90 %，市政工程下浮范围为93 %～88 %，园林绿化工程下浮范围为92 %～85 %，其他工程下浮范围为95 %～90 %，各地可根据情况适时对下浮范围进行调整。招标人需在招标文件中明确具体下浮区间。项目具体下浮率根据招标文件规定的下浮区间在开标时抽取，或者在招标文件中明确确定固定下浮率（下浮率取整），开标时随机抽取确定；";


                    string Psbz5 = "方法五：ABC合成法。评标基准价 = (A×50 %＋B×30 %＋C×20 %)×KA = 招标控制价×(100 %－下浮率Δ)；B = 在规定范围内的评标价除C值外的任意一个评标价，在开标时随机抽取确定；抽取方式：若评标价在A值的95 % (及以上)范围内，则该类评标价不纳入B值抽取范围；若在A值的95 % -92 %（含）、92 % -89 % (含)范围内，则在两个区间内各抽取一个评标价，与在A值的89 % 以下至规定范围内的其他评标价合并后作为B值抽取范围。若按上述办法未能抽取B值，则在规定范围内的任意一个评标价（除C值外）中随机抽取B值；C = 在规定范围内的最低评标价；规定范围内: 评标价算术平均值×70 % 与招标控制价×30 % 之和下浮25 % 以内的所有评标价；下浮系数K、下浮率Δ，在开标时按下表取值范围内随机抽取。下浮系数、下浮率各地可根据实际调整。";


                    // Index 0 writes one EconomicCS per checked method, Method9 to Method12, with
                    // Xh counting up from 1. Any other index writes the single Method13 row.
                    if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 7)
                    {
                        //值抽取
                        if (MForm.cbb_jzjSelect.SelectedIndex == 0)
                        {
                            // For example, with only boxes 1 and 3 checked, Method9 gets Xh 1 and
                            // Method11 gets Xh 2. With no box checked, index 0 writes no
                            // EconomicCS row at all.
                            if (MForm.checkBox_ff1.Checked)
                            {
                                textWriter.WriteStartElement("EconomicCS");
                                textWriter.WriteAttributeString("Xh", Xh.ToString());
                                textWriter.WriteAttributeString("Psys", "评标基准值计算");
                                textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                                // JZZGS names the averaging function for the method, avg9() here.
                                // JZZGSParams is left empty, and MaxDF is the remaining price
                                // score from TB42.
                                textWriter.WriteAttributeString("JZZGS", "avg9()");
                                textWriter.WriteAttributeString("JZZGSParams", "");
                                textWriter.WriteAttributeString("GS", GSStr);
                                textWriter.WriteAttributeString("GSParams", GSparams1);
                                textWriter.WriteAttributeString("Psbz", Psbz1);
                                textWriter.WriteAttributeString("EconomicCSType", "Method9");
                                textWriter.WriteEndElement();
                                ++Xh;
                            }
                            if (MForm.checkBox_ff2.Checked)
                            {
                                textWriter.WriteStartElement("EconomicCS");
                                textWriter.WriteAttributeString("Xh", Xh.ToString());
                                textWriter.WriteAttributeString("Psys", "评标基准值计算");
                                textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                                textWriter.WriteAttributeString("JZZGS", "avg10()");
                                textWriter.WriteAttributeString("JZZGSParams", "");
                                textWriter.WriteAttributeString("GS", GSStr);
                                textWriter.WriteAttributeString("GSParams", GSparams1);
                                textWriter.WriteAttributeString("Psbz", Psbz2);
                                textWriter.WriteAttributeString("EconomicCSType", "Method10");
                                textWriter.WriteEndElement();
                                ++Xh;
                            }
                            if (MForm.checkBox_ff3.Checked)
                            {
                                textWriter.WriteStartElement("EconomicCS");
                                textWriter.WriteAttributeString("Xh", Xh.ToString());
                                textWriter.WriteAttributeString("Psys", "评标基准值计算");
                                textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                                textWriter.WriteAttributeString("JZZGS", "avg11()");
                                textWriter.WriteAttributeString("JZZGSParams", "");
                                textWriter.WriteAttributeString("GS", GSStr);
                                textWriter.WriteAttributeString("GSParams", GSparams1);
                                textWriter.WriteAttributeString("Psbz", Psbz3);
                                textWriter.WriteAttributeString("EconomicCSType", "Method11");
                                textWriter.WriteEndElement();
                                ++Xh;
                            }
                            if (MForm.checkBox_ff4.Checked)
                            {
                                textWriter.WriteStartElement("EconomicCS");
                                textWriter.WriteAttributeString("Xh", Xh.ToString());
                                textWriter.WriteAttributeString("Psys", "评标基准值计算");
                                textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                                textWriter.WriteAttributeString("JZZGS", "avg12()");
                                textWriter.WriteAttributeString("JZZGSParams", "");
                                textWriter.WriteAttributeString("GS", GSStr);
                                textWriter.WriteAttributeString("GSParams", GSparams1);
                                textWriter.WriteAttributeString("Psbz", Psbz4);
                                textWriter.WriteAttributeString("EconomicCSType", "Method12");
                                textWriter.WriteEndElement();
                                ++Xh;
                            }
                        }
                        else
                        {
                            // Any other index writes method five: the rule text Psbz5 and the
                            // function avg13(). Xh is 1 here because no row has been counted
                            // before it.
                            textWriter.WriteStartElement("EconomicCS");
                            textWriter.WriteAttributeString("Xh", Xh.ToString());
                            textWriter.WriteAttributeString("Psys", "评标基准值计算");
                            textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                            textWriter.WriteAttributeString("JZZGS", "avg13()");
                            textWriter.WriteAttributeString("JZZGSParams", "");
                            textWriter.WriteAttributeString("GS", GSStr);
                            textWriter.WriteAttributeString("GSParams", GSparams1);
                            textWriter.WriteAttributeString("Psbz", Psbz5);
                            textWriter.WriteAttributeString("EconomicCSType", "Method13");
                            textWriter.WriteEndElement();
                            ++Xh;


                        }



                    }
                    if (zbinfo_obj.PBBF == 3 || zbinfo_obj.PBBF == 6)//废止方法
                    {
                        if (Backup4Value != 0)
                        {
                            int XhValue = 0;
                            for (int i = 0; i < Backup4Value; i++)
                            {

                                if (allCheckBox[i].Checked)
                                {
                                    textWriter.WriteStartElement("EconomicCS");
                                    textWriter.WriteAttributeString("Xh", (++XhValue).ToString());
                                    textWriter.WriteAttributeString("Psys", "评标基准值计算");
                                    textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                                    textWriter.WriteAttributeString("JZZGS", tempStrArray1[i]);
                                    textWriter.WriteAttributeString("JZZGSParams", tempStrArray[i]);
                                    textWriter.WriteAttributeString("GS", GSStr);
                                    textWriter.WriteAttributeString("GSParams", GSparams1);
                                    tempPsbz1 = tempPsbzArray[i];
                                    textWriter.WriteAttributeString("Psbz", tempPsbz1);
                                    if (MForm.radio_fs1.Checked && i < 2)
                                    {
                                        switch (i)
                                        {
                                            case 0: textWriter.WriteAttributeString("EconomicCSType", "Method7"); break;
                                            case 1: textWriter.WriteAttributeString("EconomicCSType", "Method8"); break;
                                        }
                                    }

                                    else
                                        textWriter.WriteAttributeString("EconomicCSType", "Method" + (i + 1));
                                    textWriter.WriteEndElement();
                                }
                            }
                            textWriter.WriteStartElement("EconomicCS");
                            textWriter.WriteAttributeString("Xh", (++XhValue).ToString());
                            textWriter.WriteAttributeString("Psys", "评标基准值计算");
                            textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                            textWriter.WriteAttributeString("JZZGS", DJtxt);
                            textWriter.WriteAttributeString("JZZGSParams", DJgscs);
                            textWriter.WriteAttributeString("GS", GSStr);
                            textWriter.WriteAttributeString("GSParams", GSparams1);
                            textWriter.WriteAttributeString("Psbz", DJtxt);
                            textWriter.WriteAttributeString("EconomicCSType", DJType);
                            textWriter.WriteEndElement();
                            index = XhValue;
                        }
                        else
                        {
                            //如果没有方法存储数据 xh 默认为1
                            textWriter.WriteStartElement("EconomicCS");
                            textWriter.WriteAttributeString("Xh", "1" );
                            textWriter.WriteAttributeString("Psys", "评标基准值计算");
                            textWriter.WriteAttributeString("MaxDF", MaxDFstr);
                            textWriter.WriteAttributeString("JZZGS", DJtxt);
                            textWriter.WriteAttributeString("JZZGSParams", DJgscs);
                            textWriter.WriteAttributeString("GS", GSStr);
                            textWriter.WriteAttributeString("GSParams", GSparams1);
                            textWriter.WriteAttributeString("Psbz", tempPsbz1);
                            textWriter.WriteAttributeString("EconomicCSType", DJType);
                            textWriter.WriteEndElement();
                            index = 1;
                        
                        }
                    }
                    // Backup4 holds the last Xh that was numbered, or 0 when none was.
                    datalib.AddToDictionary("Backup4", index.ToString(), "string");
                }

                //投标报价总得分及计算方法
                //Psbz 评审标准
                //方法一评标基准价计算方法
                string Psbz11 = "方法一：以有效投标文件（有效投标文件是指初步评审合格的投标文件，下同）的评标价（评标价是指经澄清、补正和修正算术计算错误的投标报价，下同）算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕。&#xA;评标基准价 =A×K，K 值在开标时由投标人推选的代表随机抽取确定，K 值的取值范围为 95%-98%。";
                //方法二评标基准价计算方法
                string Psbz22 = "方法二：以有效投标文件的评标价算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕，招标控制价为B，则：&#xA;评标基准价 =A×K1×Q1+B×K2×Q2：&#xA;Q2=1-Q1, Q1取值范围为65%～85%；K1 的取值范围为 95%～98%；Q1、K1 值在开标时由投标人推选的代表随机抽取确定。：K2 的取值范围，建筑工程为90%～100%，装饰、安装为88%～100%，市政工程为86%～100%，园林绿化工程为84%～100%，其他工程 88%～100%。K2由招标人在招标文件中明确。";
                //方法三评标基准价计算方法
                string Psbz33 = "方法三：以有效投标文件的次低评标价为评标基准价。";
                //方法四评标基准价计算方法
                string Psbz44 = "方法四：以合理最低价作为评标基准价。对有效投标文件工程量清单中的分部分项工程项目清单综合单价子目（指单价）、单价措施项目清单综合单价子目（指单价）、总价措施项目清单费用（指总费用）、其他项目清单费用（指总费用）等所有报价由低到高分别依次排序。当有效投标文件≥7家时，先剔除各报价中最高的20 % 项（四舍五入取整）和最低的20 % 项（四舍五入取整）后进行算术平均；当有效投标文件4 - 6家时，剔除各报价中最高值后进行算术平均；当有效投标文件＜4时，取各报价中的次低值。由此计算出分部分项工程项目清单综合单价、单价措施项目清单综合单价、总价措施项目清单费用和其他项目清单费用，再按招标清单所列费率计算规费、税金，得出一个投标平均总价A。评标基准价（合理最低价）= A×KK值建筑工程为97 %～93 %，装修、安装工程下浮范围为95 %～90 %，市政工程下浮范围为93 %～88 %，园林绿化工程下浮范围为92 %～85 %，其他工程下浮范围为95 %～90 %，各地可根据情况适时对下浮范围进行调整。招标人需在招标文件中明确具体下浮区间。项目具体下浮率根据招标文件规定的下浮区间在开标时抽取，或者在招标文件中明确确定固定下浮率（下浮率取整），开标时随机抽取确定；";
                //方法五评标基准价计算方法
                string Psbz55 = "方法五：ABC合成法。评标基准价 = (A×50 %＋B×30 %＋C×20 %)×KA = 招标控制价×(100 %－下浮率Δ)；B = 在规定范围内的评标价除C值外的任意一个评标价，在开标时随机抽取确定；抽取方式：若评标价在A值的95 % (及以上)范围内，则该类评标价不纳入B值抽取范围；若在A值的95 % -92 %（含）、92 % -89 % (含)范围内，则在两个区间内各抽取一个评标价，与在A值的89 % 以下至规定范围内的其他评标价合并后作为B值抽取范围。若按上述办法未能抽取B值，则在规定范围内的任意一个评标价（除C值外）中随机抽取B值；C = 在规定范围内的最低评标价；规定范围内: 评标价算术平均值×70 % 与招标控制价×30 % 之和下浮25 % 以内的所有评标价；下浮系数K、下浮率Δ，在开标时按下表取值范围内随机抽取。下浮系数、下浮率各地可根据实际调整。";

                // This builds a text description of the reference price method and stores it under
                // JZJJSFS. Index 0 lists each checked method, with K2 or K where that method uses
                // it. Any other index describes method five with its K value.
                string Psbz = "";
                // This text is built for every code, not only for the codes that get EconomicCS
                // rows. For example, index 0 with boxes 2 and 3 checked gives the header line,
                // then Psbz22, then a K2 line with numericff2K2.Value, then Psbz33, each line
                // ended by \r\n.
                if(MForm.cbb_jzjSelect.SelectedIndex ==0)
                {
                    Psbz = "抽取方式：开标时从以下方法中随机抽取确定\r\n";
                    if (MForm.checkBox_ff1.Checked)
                    {
                        Psbz += Psbz11 + "\r\n";
                    }
                    if (MForm.checkBox_ff2.Checked)
                    {
                        Psbz += Psbz22 + "\r\n";
                        Psbz += "K2的取值为：" + MForm.numericff2K2.Value + "\r\n";
                    }
                    if (MForm.checkBox_ff3.Checked)
                    {
                        Psbz += Psbz33 + "\r\n";
                    }
                    if (MForm.checkBox_ff4.Checked)
                    {
                        Psbz += Psbz44 + "\r\n";
                        Psbz += "K值为：" + MForm.ff4txt1.Text.ToString() + "\r\n";
                        Psbz += "方法四工程类型为：" + MForm.ff4gcszCbx.Text + "\r\n";
                    }
                }
                else//方法五
                {
                    // Any index other than 0, including -1 when nothing is selected, takes this
                    // direct-selection text together with ff5txt1 and the ff5gcszCbx project type.
                    Psbz = "抽取方式：直接确定\r\n";
                    Psbz += Psbz55;
                    Psbz += "K值为：" + MForm.ff5txt1.Text.ToString() + "\r\n";
                    Psbz += "方法5️⃣工程类型为：" + MForm.ff5gcszCbx.Text + "\r\n";
                }
                // The checked adjustment options are added as their checkbox captions, each
                // followed by a semicolon, in the order cbx1 to cbx4.
                Psbz += "评标后评标基准价调整方式为: ";
                if (MForm.pbjzjtzfs_cbx1.Checked)
                {
                    Psbz += MForm.pbjzjtzfs_cbx1.Text + ";";
                }
                if (MForm.pbjzjtzfs_cbx2.Checked)
                {
                    Psbz += MForm.pbjzjtzfs_cbx2.Text + ";";
                }
                if (MForm.pbjzjtzfs_cbx3.Checked)
                {
                    Psbz += MForm.pbjzjtzfs_cbx3.Text + ";";
                }
                if (MForm.pbjzjtzfs_cbx4.Checked)
                {
                    Psbz += MForm.pbjzjtzfs_cbx4.Text + ";";
                }
                // "未选择" is added when none of the four adjustment options is checked.
                if ((!MForm.pbjzjtzfs_cbx1.Checked) && (!MForm.pbjzjtzfs_cbx2.Checked) && (!MForm.pbjzjtzfs_cbx3.Checked) && (!MForm.pbjzjtzfs_cbx4.Checked))
                {
                    Psbz += "未选择";
                }



                // JZJJSFS exists only in datalib. The description is not written into the XML
                // file.
                datalib.AddToDictionary("JZJJSFS", Psbz, "string");

                // This closes PBBFSet. The next call closes the PFMethod root.
                textWriter.WriteEndElement();//PBBFSet

                // This closes the root and ends the document. Close then flushes the output and
                // releases the file, so it can be read as soon as this method returns.
                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
                textWriter.Close();
                //--------gedit专用数据-----------

                if (MForm.cdlsgcSelect.Text == "投标人承担过类似工程")
                {
                    // When cdlsgcSelect holds neither of the two texts, tbrls and xmfzrls keep the
                    // values datalib already had. The text itself is always stored under tbryjls,
                    // and LoadTxtBoxVale puts it back into the combo.
                    datalib.AddToDictionary("tbrls", "true", "bool");
                    datalib.AddToDictionary("xmfzrls", "false", "bool");
                }
                else if (MForm.cdlsgcSelect.Text == "项目负责人承担过类似工程")
                {
                    datalib.AddToDictionary("tbrls", "false", "bool");
                    datalib.AddToDictionary("xmfzrls", "true", "bool");
                }
                datalib.AddToDictionary("tbryjls", MForm.cdlsgcSelect.Text, "string");

                // The cell in column 2, row 1 of ZHCell is stored as lsbz.
                string tempStrx = MForm.ZHCell.GetCellString(2, 1, 0);
                datalib.AddToDictionary("lsbz", tempStrx, "string");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The result is false when a length check failed or when the last WriteXmlFromCell
            // call reported false. The XML file has been written in either case.
            return CanOut;


        }

        /// <summary>
        /// 将常用数据输出到StandContionInfo
        /// </summary>
        /// <param name="MForm"></param>
        /// <param name="PBBFTable"></param>
        /// <param name="datalib"></param>
        /// <param name="zbinfo_obj"></param>
        /// <param name="stroutput"></param>
        public static void CreateZBINFOxml(ZBMainForm MForm, CzcTable.CzcTable PBBFTable, DataLib datalib, ZBInfo zbinfo_obj, string stroutput)
        {
            // The writer is created before the try so that the finally block can close it on both
            // the normal and the error path. Xh goes up after every ZBInfoMx element, so the
            // numbers stay consecutive from 1 whichever optional entries are written.
            XmlTextWriter textWriter = new XmlTextWriter(stroutput, System.Text.Encoding.UTF8);
            try
            {

                // tempXh is the next free number. For example, with the shortlist not used, code 1
                // and index 0 with only box 2 checked, the entries are 1 for the shortlist flag, 2
                // for the control price, 3 for the reference value mode and 4 for K2. A Bsq entry
                // would then take 5.
                int tempXh = 1;
                textWriter.WriteStartDocument();
                // ZBInfo is the root, and every entry is a ZBInfoMx element with exactly Xh,
                // BookMarkName and MarkValue. LoadZBINFOXml reads only elements with exactly three
                // attributes.
                textWriter.WriteStartElement("ZBInfo");
                textWriter.WriteStartElement("ZBInfoMx");
                textWriter.WriteAttributeString("Xh", tempXh.ToString());
                textWriter.WriteAttributeString("BookMarkName", "是否采用评标入围评审");
                // "采用" turns the shortlist review on. Any other text turns it off. Pbrw and Pbbrw
                // are always written as opposite flags.
                if (PBBFTable.GetCellString("isNeedPbrw") == "采用")
                {
                    textWriter.WriteAttributeString("MarkValue", "1");
                    zbinfo_obj.Pbrw = true;
                    // Pbrw is also the key that LoadZBINFOXml tests to decide whether to restore
                    // the shortlist controls from datalib.
                    datalib.AddToDictionary("Pbrw", "true", "bool");
                    datalib.AddToDictionary("Pbbrw", "false", "bool");

                }
                else
                {
                    textWriter.WriteAttributeString("MarkValue", "0");
                    zbinfo_obj.Pbrw = false;
                    datalib.AddToDictionary("Pbrw", "false", "bool");
                    datalib.AddToDictionary("Pbbrw", "true", "bool");
                }
                textWriter.WriteEndElement();
                tempXh++;
                // The same cell text is tested a second time, so the shortlist details below are
                // written only when the flag just written is 1.
                if (PBBFTable.GetCellString("isNeedPbrw") == "采用")
                {
                    //控制价系数
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "招标控制价系数");
                    textWriter.WriteAttributeString("MarkValue", MForm.numericpbrwtj1.Value.ToString());
                    textWriter.WriteEndElement();
                    tempXh++;
                    // The cast drops any fractional part of the control value.
                    zbinfo_obj.Pbrwtjbl = (int)MForm.numericpbrwtj1.Value;
                    // The control price factor is also stored as qwz. LoadZBINFOXml reads qwz back
                    // with Convert.ToInt32, so that path expects a whole number.
                    datalib.AddToDictionary("qwz", MForm.numericpbrwtj1.Value.ToString(), "string");
                    //方法的选择
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "评标入围方法");
                    // MarkValue is 1 for direct selection and 2 otherwise.
                    textWriter.WriteAttributeString("MarkValue", MForm.Pbrwffslcbx1.Checked ? "1" : "2");
                    textWriter.WriteEndElement();
                    tempXh++;
                    // zjqd and sjcq mirror the two method checkboxes independently, so both can be
                    // true at once. zbinfo_obj.Pbrwffsl holds a single value, which is 1 whenever
                    // direct selection is checked.
                    datalib.AddToDictionary("zjqd", MForm.Pbrwffslcbx1.Checked ? "true" : "false", "bool");
                    datalib.AddToDictionary("sjcq", MForm.Pbrwffslcbx2.Checked ? "true" : "false", "bool");
                    zbinfo_obj.Pbrwffsl = MForm.Pbrwffslcbx1.Checked ? 1 : 2;
                    // Under direct selection, the random-draw flags ffy1, ffe1 and ffs1 are
                    // cleared. At most one of ffy, ffe and ffs is set.
                    if (MForm.Pbrwffslcbx1.Checked)
                    {
                        datalib.AddToDictionary("ffy1", "false", "bool");
                        datalib.AddToDictionary("ffe1", "false", "bool");
                        datalib.AddToDictionary("ffs1", "false", "bool");
                        // temnpValue starts at 1. When none of the three radio buttons is checked,
                        // the file still says method 1 while ffy, ffe and ffs are all stored as
                        // false.
                        int temnpValue = 1;
                        if (MForm.pbrwradiobtn1.Checked)
                        {
                            datalib.AddToDictionary("ffy", "true", "bool");
                            datalib.AddToDictionary("ffe", "false", "bool");
                            datalib.AddToDictionary("ffs", "false", "bool");

                        }
                        else if (MForm.pbrwradiobtn2.Checked)
                        {
                            temnpValue = 2;
                            datalib.AddToDictionary("ffy", "false", "bool");
                            datalib.AddToDictionary("ffe", "true", "bool");
                            datalib.AddToDictionary("ffs", "false", "bool");

                        }
                        else if (MForm.pbrwradiobtn3.Checked)
                        {
                            temnpValue = 3;
                            datalib.AddToDictionary("ffy", "false", "bool");
                            datalib.AddToDictionary("ffe", "false", "bool");
                            datalib.AddToDictionary("ffs", "true", "bool");
                        }
                        else
                        {
                            datalib.AddToDictionary("ffy", "false", "bool");
                            datalib.AddToDictionary("ffe", "false", "bool");
                            datalib.AddToDictionary("ffs", "false", "bool");
                        }

                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "评标直接入围方法");
                        textWriter.WriteAttributeString("MarkValue", temnpValue.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                        zbinfo_obj.Pbrwffsl_1 = temnpValue;

                    }
                    // When both options are checked, this block runs after the one above and
                    // clears ffy, ffe and ffs again.
                    if (MForm.Pbrwffslcbx2.Checked)
                    {
                        datalib.AddToDictionary("ffy", "false", "bool");
                        datalib.AddToDictionary("ffe", "false", "bool");
                        datalib.AddToDictionary("ffs", "false", "bool");
                        string tempStr1 = string.Empty;
                        if (MForm.Pbrwffslcbx_ff1.Checked)
                        {
                            tempStr1 += "1,";
                            datalib.AddToDictionary("ffy1", "true", "bool");
                        }
                        else
                        {
                            datalib.AddToDictionary("ffy1", "false", "bool");
                        }
                        if (MForm.Pbrwffslcbx_ff2.Checked)
                        {
                            tempStr1 += "2,";
                            datalib.AddToDictionary("ffe1", "true", "bool");
                        }
                        else
                        {
                            datalib.AddToDictionary("ffe1", "false", "bool");
                        }
                        if (MForm.Pbrwffslcbx_ff3.Checked)
                        {
                            // The list is built from the checked options. For example, ff1 and ff3
                            // give "1,3", while ff1 and ff2 give "1,2,".
                            tempStr1 += "3";
                            datalib.AddToDictionary("ffs1", "true", "bool");

                        }
                        else
                        {
                            datalib.AddToDictionary("ffs1", "false", "bool");
                        }
                        // Pbrwffsl_2 is set only in this branch. When random draw is not checked,
                        // zbinfo_obj keeps the list from an earlier save.
                        zbinfo_obj.Pbrwffsl_2 = tempStr1;
                    }
                    //方法二、三
                    if (MForm.pbrwradiobtn2.Checked || MForm.Pbrwffslcbx_ff2.Checked)
                    {
                        // Empty text counts as 0. Non-numeric text makes Convert.ToInt32 throw,
                        // and the catch rethrows it.
                        zbinfo_obj.Pbrwffsl_ff2_R = Convert.ToInt32((MForm.Pbrwffsltxt1.Text != "") ? MForm.Pbrwffsltxt1.Text : "0");
                        // The MarkValue is taken from the parsed number, not from the text box.
                        // For example, "015" is written as "15", and an empty box as "0".
                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "方法二R值");
                        textWriter.WriteAttributeString("MarkValue", zbinfo_obj.Pbrwffsl_ff2_R.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                        datalib.AddToDictionary("ffer", zbinfo_obj.Pbrwffsl_ff2_R.ToString(), "integer");
                    }
                    if (MForm.pbrwradiobtn3.Checked || MForm.Pbrwffslcbx_ff3.Checked)
                    {
                        // Method 3 writes three entries in a row, each with its own Xh: the R
                        // value, the count above the mean and the count below it. The rule that
                        // the count above must be smaller is enforced by CheckPBRWFFSL, not here.
                        zbinfo_obj.Pbrwffsl_ff3_R = Convert.ToInt32((MForm.Pbrwffsltxt2.Text != "") ? MForm.Pbrwffsltxt2.Text : "0");
                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "方法三R值");
                        textWriter.WriteAttributeString("MarkValue", zbinfo_obj.Pbrwffsl_ff3_R.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                        datalib.AddToDictionary("ffsr", zbinfo_obj.Pbrwffsl_ff3_R.ToString(), "integer");

                        zbinfo_obj.Pbrwffsl_ff3_Above = Convert.ToInt32((MForm.Pbrwffsltxt3.Text != "") ? MForm.Pbrwffsltxt3.Text : "0");
                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "R值平均值以上");
                        textWriter.WriteAttributeString("MarkValue", zbinfo_obj.Pbrwffsl_ff3_Above.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                        datalib.AddToDictionary("pjzys", zbinfo_obj.Pbrwffsl_ff3_Above.ToString(), "integer");


                        zbinfo_obj.Pbrwffsl_ff3_Below = Convert.ToInt32((MForm.Pbrwffsltxt4.Text != "") ? MForm.Pbrwffsltxt4.Text : "0");
                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "R值平均值以下");
                        textWriter.WriteAttributeString("MarkValue", zbinfo_obj.Pbrwffsl_ff3_Below.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                        datalib.AddToDictionary("pjzyx", zbinfo_obj.Pbrwffsl_ff3_Below.ToString(), "integer");
                    }

                    // The four result-list checkboxes are joined like the random-draw methods. For
                    // example, boxes 3 and 6 give "1,4", while boxes 3 and 4 give "1,2,".
                    string tempStr = string.Empty;
                    if (MForm.Pbrwffslcbx3.Checked)
                    {
                        tempStr += "1,";
                        datalib.AddToDictionary("jgqd1", "true", "bool");
                    }
                    else
                    {
                        datalib.AddToDictionary("jgqd1", "false", "bool");
                    }
                    if (MForm.Pbrwffslcbx4.Checked)
                    {
                        tempStr += "2,";
                        datalib.AddToDictionary("jgqd2", "true", "bool");
                    }
                    else
                    {
                        datalib.AddToDictionary("jgqd2", "false", "bool");
                    }
                    if (MForm.Pbrwffslcbx5.Checked)
                    {
                        tempStr += "3,";
                        datalib.AddToDictionary("jgqd3", "true", "bool");
                    }
                    else
                    {
                        datalib.AddToDictionary("jgqd3", "false", "bool");
                    }
                    if (MForm.Pbrwffslcbx6.Checked)
                    {
                        tempStr += "4";
                        datalib.AddToDictionary("jgqd4", "true", "bool");
                    }
                    else
                    {
                        datalib.AddToDictionary("jgqd4", "false", "bool");
                    }
                    // Pbrwffsl_3 and the jgqd flags go only to zbinfo_obj and datalib. No ZBInfoMx
                    // entry is written for them.
                    zbinfo_obj.Pbrwffsl_3 = tempStr;
                }
                //输出最低价法分值
                if (MForm.zbinfo_obj.PBBF == 3 || MForm.zbinfo_obj.PBBF == 6)
                {
                    // This part reads MForm.zbinfo_obj rather than the zbinfo_obj parameter.
                    // pbjszSelect index 0 writes 1 and sets the price flag pbbj; any other index
                    // writes 2 and sets the credit flag pbbjxy.
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "最低价法分值");
                    if (PBBFTable.GetComBoxSelIndex("pbjszSelect") == 0)
                    {
                        textWriter.WriteAttributeString("MarkValue", "1");
                        datalib.AddToDictionary("pbbj", "true", "bool");
                        datalib.AddToDictionary("pbbjxy", "false", "bool");
                        MForm.zbinfo_obj.Pbbjsz = 1;
                    }
                    else
                    {
                        textWriter.WriteAttributeString("MarkValue", "2");
                        datalib.AddToDictionary("pbbj", "false", "bool");
                        datalib.AddToDictionary("pbbjxy", "true", "bool");
                        MForm.zbinfo_obj.Pbbjsz = 2;
                    }
                    textWriter.WriteEndElement();
                    tempXh++;
                    // The credit weight entry is added only for value 2, so it moves the number of
                    // every later entry up by one.
                    if (MForm.zbinfo_obj.Pbbjsz == 2)
                    {
                        textWriter.WriteStartElement("ZBInfoMx");
                        textWriter.WriteAttributeString("Xh", tempXh.ToString());
                        textWriter.WriteAttributeString("BookMarkName", "信用分权重系数");
                        // The credit score weight is always written as 6.
                        textWriter.WriteAttributeString("MarkValue", 6.ToString());
                        textWriter.WriteEndElement();
                        tempXh++;
                    }
                }
                //输出招标控制价
                textWriter.WriteStartElement("ZBInfoMx");
                textWriter.WriteAttributeString("Xh", tempXh.ToString());
                textWriter.WriteAttributeString("BookMarkName", "招标控制价");
                // The control price is copied from the XianJia cell of ZBinfoTable as it stands,
                // and this entry is written for every code.
                textWriter.WriteAttributeString("MarkValue", MForm.ZBinfoTable.GetCellString("XianJia"));
                textWriter.WriteEndElement();
                /*<ZBInfoMx Xh="6" BookMarkName="招标控制价" MarkValue="3000000" />*/
                tempXh++;

                //2012标准版增加：评标基准值方式
                if (zbinfo_obj.PBBF == 1 || zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 7)
                {
                    // Codes 0, 3 and 6 are not in this list, so their files carry neither the
                    // reference mode nor any K value.
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "评标基准值方式");
                    // Index 0 is written as "2" and any other index as "1".
                    textWriter.WriteAttributeString("MarkValue", MForm.cbb_jzjSelect.SelectedIndex == 0 ? "2" : "1");
                    textWriter.WriteEndElement();
                    tempXh++;
                    if (MForm.cbb_jzjSelect.SelectedIndex == 0)
                    {
                        // With random selection (index 0), K2 is written only when box 2 is
                        // checked, and K with its project type only when box 4 is checked. With
                        // neither box checked, only the mode entry appears.
                        if (MForm.checkBox_ff2.Checked)
                        {
                            textWriter.WriteStartElement("ZBInfoMx");
                            textWriter.WriteAttributeString("Xh", tempXh.ToString());
                            textWriter.WriteAttributeString("BookMarkName", "K2");
                            textWriter.WriteAttributeString("MarkValue", MForm.numericff2K2.Value.ToString());
                            textWriter.WriteEndElement();
                            tempXh++;
                        }
                        if (MForm.checkBox_ff4.Checked)
                        {
                            textWriter.WriteStartElement("ZBInfoMx");
                            textWriter.WriteAttributeString("Xh", tempXh.ToString());
                            textWriter.WriteAttributeString("BookMarkName", "K");
                            textWriter.WriteAttributeString("MarkValue", MForm.ff4txt1.Text.ToString());
                            textWriter.WriteEndElement();
                            tempXh++;
                            textWriter.WriteStartElement("ZBInfoMx");
                            textWriter.WriteAttributeString("Xh", tempXh.ToString());
                            textWriter.WriteAttributeString("BookMarkName", "方法四工程类型");
                            // The project type is stored 1-based. LoadZBINFOXml subtracts 1 when
                            // it reads it back.
                            textWriter.WriteAttributeString("MarkValue", (MForm.ff4gcszCbx.SelectedIndex+1).ToString());
                            textWriter.WriteEndElement();
                            tempXh++;
                        }
                    }
                    else
                    {
                            // Any other index writes method five's K from ff5txt1 and its project
                            // type, also stored 1-based. An unselected project type combo (index
                            // -1) is written as MarkValue 0.
                            textWriter.WriteStartElement("ZBInfoMx");
                            textWriter.WriteAttributeString("Xh", tempXh.ToString());
                            textWriter.WriteAttributeString("BookMarkName", "K");
                            textWriter.WriteAttributeString("MarkValue", MForm.ff5txt1.Text.ToString());
                            textWriter.WriteEndElement();
                            tempXh++;
                            textWriter.WriteStartElement("ZBInfoMx");
                            textWriter.WriteAttributeString("Xh", tempXh.ToString());
                            textWriter.WriteAttributeString("BookMarkName", "方法五工程类型");
                            textWriter.WriteAttributeString("MarkValue", (MForm.ff5gcszCbx.SelectedIndex+1).ToString());
                            textWriter.WriteEndElement();
                            tempXh++;
                    }
                }
                //输出合理低价法的评审因素。
                if (MForm.zbinfo_obj.PBBF == 2 || MForm.zbinfo_obj.PBBF == 5)
                {
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "合理低价法分值");
                    // MarkValue is 1 when the price itself is the review factor, and 2 otherwise.
                    textWriter.WriteAttributeString("MarkValue", PBBFTable.GetCellString("fzgcSelect") == "以投标报价为评审因素" ? "1" : "2");
                    // The MarkValue above compares the cell text, while these flags use the combo
                    // index. The two agree when index 0 holds the text 以投标报价为评审因素.
                    if (PBBFTable.GetComBoxSelIndex("fzgcSelect") == 0)
                    {
                        datalib.AddToDictionary("pbbj", "true", "bool");
                        datalib.AddToDictionary("pbbjxy", "false", "bool");
                        MForm.zbinfo_obj.Pbbjsz = 1;
                    }
                    else
                    {
                        datalib.AddToDictionary("pbbj", "false", "bool");
                        datalib.AddToDictionary("pbbjxy", "true", "bool");
                        MForm.zbinfo_obj.Pbbjsz = 2;
                    }
                    textWriter.WriteEndElement();
                    /*<ZBInfoMx Xh="7" BookMarkName="合理低价法分值" MarkValue="1" />*/
                    tempXh++;
                }
                //输出是否授权评标委员会确定中标人
                string Bsqtemp = datalib.GetStringFromKey("Bsq");
                // The element is written only when Bsq exists in datalib. "true" maps to 0, and
                // any other value maps to 1.
                if (Bsqtemp != null)
                {
                    textWriter.WriteStartElement("ZBInfoMx");
                    textWriter.WriteAttributeString("Xh", tempXh.ToString());
                    textWriter.WriteAttributeString("BookMarkName", "是否授权评标委员会确定中标人");
                    if (Bsqtemp == "true")
                    {
                        textWriter.WriteAttributeString("MarkValue", "0");
                    }
                    else
                    {
                        textWriter.WriteAttributeString("MarkValue", "1");
                    }

                    textWriter.WriteEndElement();
                }


                // This closes the ZBInfo root. The finally block below closes the writer even when
                // a conversion above throws, and in that case the partly written file is left on
                // disk.
                textWriter.WriteEndElement();
                textWriter.WriteEndDocument();
            }
            catch (Exception)
            {
                throw;

            }
            finally
            {
                textWriter.Close();
            }

        }


        //保存当前窗口的数据信息
        private static void SaveTextBoxValue(ZBMainForm MForm)
        {
            // Every key written here is read back by LoadTxtBoxVale. The checkbox and radio values
            // are stored as "True" or "False", which Convert.ToBoolean reads back.
            MForm.datalib.AddToDictionary("PCL2",MForm.txt_pcl2.Text,"string");
            MForm.datalib.AddToDictionary("PCL3", MForm.txt_pcl3.Text, "string");
            // TB42 is saved under PCL1. It holds the remaining price score that CheckTBBJ
            // computes, and LoadTxtBoxVale puts it back into TB42.
            MForm.datalib.AddToDictionary("PCL1", MForm.TB42.Text, "string");
            MForm.datalib.AddToDictionary("gssm", MForm.txt_gssm.Text, "string");
            // The combo index is stored as text, so "-1" is saved when nothing is selected.
            // LoadTxtBoxVale assigns the value straight back to SelectedIndex.
            MForm.datalib.AddToDictionary("ff_selcetIndex", MForm.cbb_jzjSelect.SelectedIndex.ToString(), "string");
            MForm.datalib.AddToDictionary("hlxpf", MForm.HLXzfTB.Text,"string");
            MForm.datalib.AddToDictionary("checkBox_ff1", MForm.checkBox_ff1.Checked.ToString(), "string");
            MForm.datalib.AddToDictionary("checkBox_ff2", MForm.checkBox_ff2.Checked.ToString(), "string");
            MForm.datalib.AddToDictionary("checkBox_ff3", MForm.checkBox_ff3.Checked.ToString(), "string");
            MForm.datalib.AddToDictionary("checkBox_ff4", MForm.checkBox_ff4.Checked.ToString(), "string");
            MForm.datalib.AddToDictionary("radio_fs1", MForm.radio_fs1.Checked.ToString(),"string");
            MForm.datalib.AddToDictionary("radio_fs2", MForm.radio_fs2.Checked.ToString(), "string");
            MForm.datalib.AddToDictionary("radio_fs3", MForm.radio_fs3.Checked.ToString(), "string");
        }

        /// <summary>
        /// 加载存储的响应性评审数据
        /// </summary>
        public static void LoadXyyPSXml(ZBMainForm MForm,string input)
        {
            // A missing file is skipped without error. The reader first moves to the PBBFSet
            // element, so only the XyxPS rows after it are visited.
            if (!File.Exists(input)) return;
            XmlTextReader textReader = new XmlTextReader(input);
            // The first loop only moves the reader forward. If the file has no PBBFSet element,
            // the reader reaches the end and the second loop reads nothing.
            while (textReader.Read())
            {
                if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "PBBFSet")
                {
                    break;
                }
            }
            while (textReader.Read())
            {
                if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "XyxPS")
                {
                    if (textReader.HasAttributes)
                    {

                        string[] tempArrStr = { "Xh", "Psys", "Psbz" };
                        string[] tempArrStr1 = new string[3];
                        int attributeCount = textReader.AttributeCount;
                        for (int i = 0; i < attributeCount; i++)
                        {
                            textReader.MoveToAttribute(i);

                            if (textReader.LocalName == tempArrStr[0])
                            {
                                tempArrStr1[0] = textReader.Value;
                            }
                            else if (textReader.LocalName == tempArrStr[1])
                            {
                                tempArrStr1[1] = textReader.Value;
                            }
                            else if (textReader.LocalName == tempArrStr[2])
                            {
                                tempArrStr1[2] = textReader.Value;
                            }
                        }


                    }
                }
            }
            textReader.Close();
        }


        /// <summary>
        /// 加载评标办法xml文件
        /// </summary>
        /// <param name="MForm">主窗口对象</param>
        /// <param name="input">需要加载的AnLiFolder下的php.xml绝对路径</param>
        /// <param name="typeStr">有典型范本章节数据加载时使用</param>
        public static void LoadPBBFXml(ZBMainForm MForm, string input,string typeStr="")
        {
            // A missing Sgzzsjwz key counts as 需要. This runs before the file check, so it applies
            // even when the file does not exist.
            if (MForm.datalib.GetStringFromKey("Sgzzsjwz") == "true" || string.IsNullOrEmpty(MForm.datalib.GetStringFromKey("Sgzzsjwz")))
            {
                MForm.PBBFTable.SetCellString("xysgzzsj", "需要");
            }
            else
            {
                MForm.PBBFTable.SetCellString("xysgzzsj", "不需要");
            }

            if (!File.Exists(input)) return;
            // SgglXh counts rows loaded into SGGLCell or SGCell, and ZhXh counts rows loaded into
            // ZHCell. Each stays 0 until the first row of its section, which is when the default
            // rows of that grid are deleted.
            XmlTextReader textReader = new XmlTextReader(input);
            int SgglXh = 0;//施工管理表格行计数
            int ZhXh = 0;//综合

            //加载评标办法信息
            while (textReader.Read())
            {
                // This loop stops with the reader on PBBFSet, so the attribute pass below reads
                // that element. Without a PBBFSet element the reader is at the end of the file and
                // HasAttributes is false.
                if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "PBBFSet")
                {
                    break;
                }
            }
            // PBBFIndex stays 0 when PBBFSet has no PBBF attribute, which sends the switch below
            // to the lowest-price reading.
            int PBBFIndex = 0;
            // CaiyongSecondSection follows the cylbd flag, and this also runs before any file data
            // is read.
            if (MForm.datalib.GetStringFromKey("cylbd") == "true")
            {
                MForm.PBBFTable.SetCellString("CaiyongSecondSection", "是");
            }
            else
            {
                MForm.PBBFTable.SetCellString("CaiyongSecondSection", "否");
            }
            // Section library files (non-empty typeStr) skip the PBBFSet attributes and take the
            // method code from zbinfo_obj instead.
            if (textReader.HasAttributes && string.IsNullOrEmpty(typeStr))//章节文件除外
            {
                // Each PBBFSet attribute is visited once, in file order, and matched by its local
                // name.
                int attributeCount = textReader.AttributeCount;
                for (int i = 0; i < attributeCount; i++)
                {
                    textReader.MoveToAttribute(i);

                    if (textReader.LocalName == "PBBF")
                    {
                        // The code is converted to a combo index. Codes 0 and 1 map to themselves,
                        // and other codes map to code minus 2, so 4 becomes 2 and 7 becomes 5.
                        // Codes 1, 4 and 7 show the composite scoring controls, and the other
                        // codes hide them.
                        if (textReader.Value == "1" || textReader.Value == "4" || textReader.Value == "7")
                        {
                            // Convert.ToInt16 turns the attribute text into the code. A
                            // non-numeric value throws, and this method has no catch for it.
                            PBBFIndex = Convert.ToInt16(textReader.Value);
                            if (textReader.Value == "1")
                            {
                                MForm.PBBFTable.SetComBoxSelIndex("PBBF", PBBFIndex);
                            }
                            else
                            {
                                MForm.PBBFTable.SetComBoxSelIndex("PBBF", PBBFIndex - 2);
                            }
                            MForm.ZHGB.Visible = true;
                            // For the composite codes the ZHGB group is shown, the SGContainer
                            // splitter is moved to 1, and TechPFLXCB is shown in place of
                            // TechPFLXZDCB.
                            MForm.SGContainer.SplitterDistance = 1;
                            MForm.TechPFLXCB.Visible = true;
                            MForm.TechPFLXZDCB.Visible = false;
                        }
                        else
                        {
                            PBBFIndex = Convert.ToInt16(textReader.Value);
                            if (textReader.Value == "0")
                            {
                                MForm.PBBFTable.SetComBoxSelIndex("PBBF", PBBFIndex);
                            }
                            else
                            {
                                MForm.PBBFTable.SetComBoxSelIndex("PBBF", PBBFIndex - 2);
                            }
                            MForm.TechPFLXCB.Visible = false;
                            MForm.TechPFLXZDCB.Visible = true;
                        }
                        // MForm.zbinfo_obj.PBBF receives the code itself, not the combo index, so
                        // later calls such as LoadZBINFOXml and the Check methods see the saved
                        // code.
                        MForm.zbinfo_obj.PBBF = PBBFIndex;
                      
                    }
                    //是否允许资格预审
                    else if (textReader.LocalName == "IsAllowZGYS")
                    {
                        if (textReader.Value == "0")
                        {
                            // The prequalification combo in ZGPSTable cell (1,1) gets index 0 for
                            // the value 0 and index 1 for any other value, and datalib gets the
                            // same code.
                            MForm.ZGPSTable.SetComBoxSelIndex(1, 1, 0);
                            MForm.datalib.AddToDictionary("IsAllowZGYS", "0", "string");
                        }
                        else
                        {
                            MForm.ZGPSTable.SetComBoxSelIndex(1, 1,1);
                            MForm.datalib.AddToDictionary("IsAllowZGYS", "1", "string");
                        }
                    }
                    else if(textReader.LocalName == "TechAB")
                    {
                        // The value 0 selects TechAB index 0, and any other value selects index 1.
                        // This matches the writer, where only 明标 produces 0.
                        if (textReader.Value == "0")
                        {
                            MForm.PBBFTable.SetComBoxSelIndex("TechAB", 0);
                        }
                        else
                        {
                            MForm.PBBFTable.SetComBoxSelIndex("TechAB", 1);
                        }
                    }
                    else if (textReader.LocalName == "TechPFLX")
                    {
                        if (textReader.Value  == "2")
                        {
                            // The value 2 selects TechPFLXCB index 0 and 6 selects index 1. The
                            // value 3 sets TechPFLXZDCB instead, and 0 selects TechPFLXCB index 2.
                            // Any other value leaves both combos as they were.
                            MForm.TechPFLXCB.SelectedIndex = 0;
                            
                        }
                        else if (textReader.Value == "3")
                        {
                            MForm.TechPFLXZDCB.SelectedIndex = 0;
                        }
                        else if (textReader.Value == "6")
                        {
                            MForm.TechPFLXCB.SelectedIndex = 1;
                        }
                        else if (textReader.Value == "0")
                        {
                            MForm.TechPFLXCB.SelectedIndex =2;
                        }

                        // The change handler is called directly with null arguments so the
                        // dependent controls follow the new index.
                        MForm.TechPFLXCB_SelectedIndexChanged(null, null);

                    }
                    else if (textReader.LocalName == "TechPWLimit")
                    {
                        // The value -1 selects index 1 and 0 selects index 0. CreatePBBFxml only
                        // ever writes 0.
                        if (textReader.Value == "-1")
                        {
                            MForm.PBBFTable.SetComBoxSelIndex("TechPWLimit", 1);
                        }
                        else if (textReader.Value == "0")
                        {
                            MForm.PBBFTable.SetComBoxSelIndex("TechPWLimit", 0);
                        }
                    }
                    else if (textReader.LocalName == "PriceTotal")
                    {
                        // For 电力居配 projects, the price total is always set to 100 and the other
                        // total to 0, whatever the file holds.
                        if (MForm.ZBinfoTable.GetCellString("Xmlb") == "电力居配")
                        {
                            MForm.PBBFTable.SetCellString("PriceTotal", "100");
                        }
                        else
                        {
                            MForm.PBBFTable.SetCellString("PriceTotal", textReader.Value);
                        }

                    }
                    else if (textReader.LocalName == "TechTotal")
                    {
                        // The technical total is copied back as text, with no check that it is a
                        // number.
                        MForm.PBBFTable.SetCellString("TechTotal", textReader.Value);

                    }
                    else if (textReader.LocalName == "OtherTotal")
                    {
                        if (MForm.ZBinfoTable.GetCellString("Xmlb") == "电力居配")
                        {
                            MForm.PBBFTable.SetCellString("OtherTotal", "0");
                        }
                        else
                        {
                            MForm.PBBFTable.SetCellString("OtherTotal", textReader.Value);
                        }

                    }
                    else if (textReader.LocalName == "ShiGongHZ")
                    {
                        // The attribute's value is not examined; its presence alone selects
                        // ShiGongHZCB index 0.
                        MForm.ShiGongHZCB.SelectedIndex = 0;
                    }                  
                    // These two lookups run once for every attribute of PBBFSet, and they give the
                    // same result each time.
                    string tempAnBiaoBZYQ = MForm.datalib.GetStringFromKey("AnBiaoBZYQ");
                    MForm.PBBFTable.SetCellString("AnBiaoBZYQ", tempAnBiaoBZYQ);
                    
                    string tempKZJPSType = MForm.datalib.GetStringFromKey("KZJPSType");
                    // KZJPSType comes from datalib, not from the file. The texts 无 and 评审方法一 to
                    // 评审方法三 select combo indexes 0 to 3, and any other text leaves the combo
                    // unchanged.
                    if (tempKZJPSType == "无")
                    {
                        MForm.PBBFTable.SetComBoxSelIndex("KZJPSType", 0);
                    }
                    else if (tempKZJPSType == "评审方法一")
                    {
                        MForm.PBBFTable.SetComBoxSelIndex("KZJPSType", 1);
                    }
                    else if (tempKZJPSType == "评审方法二")
                    {
                        MForm.PBBFTable.SetComBoxSelIndex("KZJPSType", 2);
                    }
                    else if (tempKZJPSType == "评审方法三")
                    {
                        MForm.PBBFTable.SetComBoxSelIndex("KZJPSType", 3);
                    }

                }
            }
            else
            {
                // Section library files take the code already in MForm.zbinfo_obj, so that code
                // must be set before such a file is loaded.
                PBBFIndex = MForm.zbinfo_obj.PBBF;
            }

            // Codes 0, 2, 3, 5 and 6 read only Techps rows into SGGLCell. The other codes read the
            // composite sections.
            switch (PBBFIndex)
            {
                case 0:
                case 2:
                case 3:
                case 5:
                case 6:
                    while (textReader.Read())
                    {

                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "Techps")
                        {
                            // With typeStr set, only the section it names is loaded. An empty
                            // typeStr loads every section that is present.
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "Techps")
                            {
                                if (textReader.HasAttributes)
                                {
                                    string[] tempArrStr = { "Xh", "Psys", "Psbz" };
                                    string[] tempArrStr1 = new string[3];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                    }
                                    // The rows are cleared only before the first loaded row, so
                                    // the file rows replace the default rows instead of being
                                    // appended to them.
                                    if (SgglXh == 0)
                                    {
                                        MForm.SGGLCell.DeleteRow(1, MForm.SGGLCell.GetRows(0), 0);
                                    }

                                    // ReadXmlToCell receives the values in Xh, Psys, Psbz order. A
                                    // missing attribute leaves null in its slot.
                                    MForm.ReadXmlToCell(MForm.SGGLCell, tempArrStr1, tempArrStr.Length);
                                    SgglXh++;
                                }


                            }
                        }

                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "XyxPS" && textReader.HasAttributes)
                        {
                            string[] tempArrStr = { "Xh", "Psys", "Psbz" };
                            string[] tempArrStr1 = new string[3];
                            int attributeCount = textReader.AttributeCount;
                            for (int i = 0; i < attributeCount; i++)
                            {
                                textReader.MoveToAttribute(i);

                                if (textReader.LocalName == tempArrStr[0])
                                {
                                    tempArrStr1[0] = textReader.Value;
                                }
                                else if (textReader.LocalName == tempArrStr[1])
                                {
                                    tempArrStr1[1] = textReader.Value;
                                }
                                else if (textReader.LocalName == tempArrStr[2])
                                {
                                    tempArrStr1[2] = textReader.Value;
                                }
                            }
                        }

                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "Xxps" && textReader.HasAttributes)
                        {
                            string[] tempArrStr = { "Xh", "Psys", "Psbz" };
                            string[] tempArrStr1 = new string[3];
                            int attributeCount = textReader.AttributeCount;
                            for (int i = 0; i < attributeCount; i++)
                            {
                                textReader.MoveToAttribute(i);

                                if (textReader.LocalName == tempArrStr[0])
                                {
                                    tempArrStr1[0] = textReader.Value;
                                }
                                else if (textReader.LocalName == tempArrStr[1])
                                {
                                    tempArrStr1[1] = textReader.Value;
                                }
                                else if (textReader.LocalName == tempArrStr[2])
                                {
                                    tempArrStr1[2] = textReader.Value;
                                }
                            }
                        }
                        // Reading stops at the PBBFSet end tag, so anything after it in the file
                        // is not read.
                        if (textReader.NodeType == XmlNodeType.EndElement && textReader.LocalName == "PBBFSet")
                        {

                            break;

                        }
                    }
                    break;
                default:

                    if (PBBFIndex == 4 || PBBFIndex == 7)
                    {
                        // For codes 4 and 7 the second-section cells are set again from datalib.
                        // Cyhgz "true" gives 合格制. Otherwise the cell gets 评分制, and drerjieduan is
                        // set from Dr.
                        if (MForm.datalib.GetStringFromKey("cylbd") == "true")
                        {
                            MForm.PBBFTable.SetCellString("CaiyongSecondSection", "是");
                            if (MForm.datalib.GetStringFromKey("Cyhgz") == "true")
                            {
                                MForm.PBBFTable.SetCellString("sgzzsjpsff", "合格制");
                            }
                            else//采用评分制
                            {
                                MForm.PBBFTable.SetCellString("sgzzsjpsff", "评分制");

                                if (MForm.datalib.GetStringFromKey("Dr") == "true")//是
                                {
                                    MForm.PBBFTable.SetCellString("drerjieduan", "是");
                                }
                                else
                                {
                                    MForm.PBBFTable.SetCellString("drerjieduan", "否");
                                }
                            }

                        }
                        else
                        {
                            MForm.PBBFTable.SetCellString("CaiyongSecondSection", "否");
                        }
                    }
                    while (textReader.Read())
                    {

                        // Each Sgzzsjps row is read together with its SgzzsjpsDJSZ children. For
                        // that reason, the inner loop below keeps reading until the end tag of
                        // this element.
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "Sgzzsjps")
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "Sgzzsjps")
                            {
                                int rowNumber = 0;//待赋值数据所在的行号
                                if (textReader.HasAttributes)
                                {
                                    string[] tempArrStr = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF" };
                                    string[] tempArrStr1 = new string[5];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[3])
                                        {
                                            tempArrStr1[3] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[4])
                                        {
                                            tempArrStr1[4] = textReader.Value;
                                        }
                                    }

                                    // A non-numeric Xh leaves rowNumber at 0, so the grade scores
                                    // for that row go to row 0.
                                    try
                                    {
                                        // The row's Xh is parsed as the target row for the grade
                                        // scores that the inner loop reads next.
                                        rowNumber = Convert.ToInt32(tempArrStr1[0]);
                                    }
                                    catch
                                    {
                                    }

                                    // SgglXh is shared with the Techps branch, but only one of the
                                    // two branches runs for a given code, so here it counts only
                                    // Sgzzsjps rows.
                                    if (SgglXh == 0)
                                    {
                                        MForm.SGCell.DeleteRow(1, MForm.SGCell.GetRows(0), 0);
                                    }

                                    MForm.ReadXmlToCell(MForm.SGCell, tempArrStr1, tempArrStr.Length);
                                    SgglXh++;
                                }

                                // This inner loop reads the SgzzsjpsDJSZ children until the
                                // Sgzzsjps end tag. The grade text selects the column: 优 is 5, 良
                                // is 6, 一般 is 7, 差 is 8 and 无 is 9.
                                while (textReader.Read())
                                {
                                    //SgzzsjpsDJSZ标签只展示加分制的数据
                                    //解析赋值
                                    if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "SgzzsjpsDJSZ")
                                    {
                                        if (textReader.HasAttributes)
                                        {
                                            string[] tempArrStr = { "Xh", "DJ", "FZ" };
                                            string[] tempArrStr1 = new string[3];
                                            int attributeCount = textReader.AttributeCount;
                                            for (int i = 0; i < attributeCount; i++)
                                            {
                                                textReader.MoveToAttribute(i);

                                                if (textReader.LocalName == tempArrStr[0])
                                                {
                                                    tempArrStr1[0] = textReader.Value;
                                                }
                                                else if (textReader.LocalName == tempArrStr[1])
                                                {
                                                    tempArrStr1[1] = textReader.Value;
                                                }
                                                else if (textReader.LocalName == tempArrStr[2])
                                                {
                                                    tempArrStr1[2] = textReader.Value;
                                                }
                                            }

                                            // The grade text is matched with Contains, in the
                                            // order 优, 良, 一般, 差, 无, and the first match wins. For
                                            // example, DJ 良好 with FZ 4 writes 4 into column 6 of
                                            // the row given by Xh.
                                            if (tempArrStr1[1].Contains("优"))
                                            {
                                                //分数
                                                MForm.SGCell.SetCellString(5, rowNumber, 0, tempArrStr1[2]);
                                            }
                                            else if (tempArrStr1[1].Contains("良"))
                                            {
                                                MForm.SGCell.SetCellString(6, rowNumber, 0, tempArrStr1[2]);
                                            }
                                            else if (tempArrStr1[1].Contains("一般"))
                                            {
                                                MForm.SGCell.SetCellString(7, rowNumber, 0, tempArrStr1[2]);
                                            }
                                            else if (tempArrStr1[1].Contains("差"))
                                            {
                                                MForm.SGCell.SetCellString(8, rowNumber, 0, tempArrStr1[2]);
                                            }
                                            else if (tempArrStr1[1].Contains("无"))
                                            {
                                                MForm.SGCell.SetCellString(9, rowNumber, 0, tempArrStr1[2]);
                                            }

                                        }


                                    }
                                    if (textReader.NodeType == XmlNodeType.EndElement && textReader.LocalName == "Sgzzsjps")
                                    {

                                        break;

                                    }
                                }
                            }


                        }

                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "Xmgljgps")//项目管理机构评审标准
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "Xmgljgps")
                            {
                                if (textReader.HasAttributes)
                                {
                                    string[] tempArrStr = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType" };
                                    string[] tempArrStr1 = new string[6];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[3])
                                        {
                                            tempArrStr1[3] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[4])
                                        {
                                            tempArrStr1[4] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[5])
                                        {
                                            tempArrStr1[5] = textReader.Value;
                                        }
                                    }
                                    // ZhXh is counted over the whole file, so the management grid
                                    // is cleared only once per load, before its first row.
                                    if (ZhXh == 0)
                                    {
                                        MForm.ZHCell.DeleteRow(1, MForm.ZHCell.GetRows(0), 0);
                                    }
                                    MForm.ReadXmlToCell(MForm.ZHCell, tempArrStr1, tempArrStr.Length);
                                    ZhXh++;
                                }
                                else//table中无行时，只有时读取时才有此况，置为0；使得最后1行无法读取
                                {
                                    // An Xmgljgps element without attributes deletes the
                                    // management grid's data rows and adds none.
                                    MForm.ZHCell.DeleteRow(1, MForm.ZHCell.GetRows(0), 0);
                                }



                            }

                        }
                        //其它因素评审标准
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "Qtps")
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "Qtps")
                            {
                                if (textReader.HasAttributes)//有数据时再赋值
                                {
                                    string[] tempArrStr = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType" };
                                    string[] tempArrStr1 = new string[6];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[3])
                                        {
                                            tempArrStr1[3] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[4])
                                        {
                                            // For 电力居配 projects, the MaxDF of every other-factor
                                            // row is set to 0.
                                            if (MForm.ZBinfoTable.GetCellString("Xmlb") == "电力居配")
                                            {
                                                tempArrStr1[4] = "0";
                                            }
                                            else
                                            {
                                                tempArrStr1[4] = textReader.Value;
                                            }

                                        }
                                        else if (textReader.LocalName == tempArrStr[5])
                                        {
                                            tempArrStr1[5] = textReader.Value;
                                        }
                                    }
                                    // Other-factor rows are added without QtCell being cleared
                                    // first. SetCellReadOnly runs on the grid after each row.
                                    MForm.ReadXmlToCell(MForm.QtCell, tempArrStr1, tempArrStr.Length);
                                    MForm.SetCellReadOnly(MForm.QtCell);
                                }

                            }
                        }
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "EconomicPBBF")//经济标评审办法
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "EconomicPBBF")
                            {
                                if (textReader.HasAttributes)//有数据时再赋值
                                {
                                    for (int i = 0; i < textReader.AttributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);
                                        //根据xml中的标签名判断，是哪块的内容再加以赋值
                                        if (textReader.LocalName == "Zf")
                                        {
                                            // Zf goes back into TB42, the remaining price score
                                            // that CheckTBBJ fills and that CreatePBBFxml uses as
                                            // MaxDF.
                                            MForm.TB42.Text = textReader.Value;
                                        }
                                        else if (textReader.LocalName == "IsGSJZZ")
                                        {
                                            if (textReader.Value == "0") //算数平均值
                                            {
                                                MForm.CB1.SelectedIndex = 0;
                                            }
                                            else if (textReader.Value == "1")//公示基准值
                                            {
                                                MForm.CB1.SelectedIndex = 1;
                                            }
                                            else //"2"//其他
                                            {
                                                // Any IsGSJZZ value other than 0 or 1 selects 其他,
                                                // index 2.
                                                MForm.CB1.SelectedIndex = 2;
                                            }
                                        }
                                        else if (textReader.LocalName == "GSShuoming")
                                        {
                                            MForm.TB43.Text = textReader.Value;
                                        }
                                        else if (textReader.LocalName == "TBRLimitMin")
                                        {
                                            // The count attributes are parsed with
                                            // Convert.ToInt32, so a decimal text such as "1.5"
                                            // throws here and is not caught.
                                            MForm.MinLimitUd.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "RemoveMaxMin")
                                        {
                                            MForm.Upmax.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "RemoveMinMin")
                                        {
                                            MForm.Upmin.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "PjjxsMin")
                                        {
                                            MForm.MinrateTB.Text = textReader.Value;
                                        }
                                        else if (textReader.LocalName == "TBRLimit")
                                        {
                                            MForm.UD1.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "RemoveMax")
                                        {
                                            MForm.Up2.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "RemoveMin")
                                        {
                                            MForm.Up3.Value = Convert.ToInt32(textReader.Value);
                                        }
                                        else if (textReader.LocalName == "Pjjxs")
                                        {
                                            MForm.TB44.Text = textReader.Value;
                                        }
                                        else if (textReader.LocalName == "Sfkf")
                                        {
                                            MForm.TB45.Text = textReader.Value;
                                        }
                                        else if (textReader.LocalName == "Xfkf")
                                        {
                                            MForm.TB46.Text = textReader.Value;
                                        }
                                    }

                                }
                            }
                        }
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "OtherEconomic")//经济标合理性评审
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "OtherEconomic")
                            {
                                if (textReader.HasAttributes)//有数据时再赋值
                                {
                                    string[] tempArrStr = { "Xh", "Psys", "Psbz", "MinDF", "MaxDF", "HuiZongType", "PsMoBan" };
                                    string[] tempArrStr1 = new string[7];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        //根据xml中的标签名判断，是哪块的内容再加以赋值
                                        if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[3])
                                        {
                                            tempArrStr1[3] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[4])
                                        {
                                            tempArrStr1[4] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[5])
                                        {
                                            tempArrStr1[5] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[6])
                                        {
                                            tempArrStr1[6] = textReader.Value;
                                            // The PsMoBan value keeps only the matching method tab
                                            // and removes the others. With several OtherEconomic
                                            // rows, the last row read decides which tab is shown.
                                            if (tempArrStr1[6] == "1")
                                            {
                                                if (!MForm.HLXMainTab.TabPages.Contains(MForm.Method1Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Add(MForm.Method1Tab);
                                                }

                                            }
                                            else
                                            {
                                                if (MForm.HLXMainTab.TabPages.Contains(MForm.Method1Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Remove(MForm.Method1Tab);
                                                }

                                            }
                                            if (tempArrStr1[6] == "2")
                                            {
                                                if (!MForm.HLXMainTab.TabPages.Contains(MForm.Method2Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Add(MForm.Method2Tab);
                                                }

                                            }
                                            else
                                            {
                                                if (MForm.HLXMainTab.TabPages.Contains(MForm.Method2Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Remove(MForm.Method2Tab);
                                                }

                                            }
                                            if (tempArrStr1[6] == "3")
                                            {
                                                if (!MForm.HLXMainTab.TabPages.Contains(MForm.Method3Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Add(MForm.Method3Tab);
                                                }

                                            }
                                            else
                                            {
                                                if (MForm.HLXMainTab.TabPages.Contains(MForm.Method3Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Remove(MForm.Method3Tab);
                                                }

                                            }
                                            if (tempArrStr1[6] == "4")
                                            {
                                                if (!MForm.HLXMainTab.TabPages.Contains(MForm.Method4Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Add(MForm.Method4Tab);
                                                }

                                            }
                                            else
                                            {
                                                if (MForm.HLXMainTab.TabPages.Contains(MForm.Method4Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Remove(MForm.Method4Tab);
                                                }

                                            }
                                            if (tempArrStr1[6] == "5")
                                            {
                                                if (!MForm.HLXMainTab.TabPages.Contains(MForm.Method5Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Add(MForm.Method5Tab);
                                                }

                                            }
                                            else
                                            {
                                                if (MForm.HLXMainTab.TabPages.Contains(MForm.Method5Tab))
                                                {
                                                    MForm.HLXMainTab.TabPages.Remove(MForm.Method5Tab);
                                                }

                                            }

                                        }
                                    }

                                    // The row is passed to JingJiHLCell with its values in
                                    // attribute order, Xh through PsMoBan.
                                    MForm.ReadXmlToCell(MForm.JingJiHLCell, tempArrStr1, tempArrStr.Length);
                                }
                            }
                        }
                        if (textReader.NodeType == XmlNodeType.Element && textReader.LocalName == "OtherSetDetail")//合理性评审参数
                        {
                            if (string.IsNullOrEmpty(typeStr) || typeStr == "OtherSetDetail")
                            {
                                if (textReader.HasAttributes)//有数据时再赋值
                                {
                                    string[] tempArrStr = { "Xh", "CanShuMc", "CanShu", "CanShuZhi", "CanShuType", "PsMoBan" };
                                    string[] tempArrStr1 = new string[6];
                                    int attributeCount = textReader.AttributeCount;
                                    for (int i = 0; i < attributeCount; i++)
                                    {
                                        textReader.MoveToAttribute(i);

                                        // The values are reordered as PsMoBan, Xh, name,
                                        // description, value and type before they reach
                                        // AddValueToHLX.
                                        if (textReader.LocalName == tempArrStr[5])
                                        {
                                            tempArrStr1[0] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[0])
                                        {
                                            tempArrStr1[1] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[1])
                                        {
                                            tempArrStr1[2] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[2])
                                        {
                                            tempArrStr1[3] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[3])
                                        {
                                            tempArrStr1[4] = textReader.Value;
                                        }
                                        else if (textReader.LocalName == tempArrStr[4])
                                        {
                                            tempArrStr1[5] = textReader.Value;
                                        }
                                    }
                                    // For example, PsMoBan 2, Xh 3, CanShuMc 基准方式, CanShuZhi 高于
                                    // and type 5 arrive as the array {"2", "3", "基准方式", the CanShu
                                    // text, "高于", "5"}.
                                    MForm.AddValueToHLX(tempArrStr1);
                                }
                            }
                        }
                        if (textReader.NodeType == XmlNodeType.EndElement && textReader.LocalName == "PBBFSet")
                        {

                            break;

                        }
                    }
                    break;
            }
            // The reader is closed after the switch, on every path that gets past the file check.
            textReader.Close();


            //最后将撇去的（已选中的清单数据）填进对应表格
            string ysyqArr = MForm.datalib.GetStringFromKey("ysyqArr");
            // Column 10 is refilled from the stored '|' list. Rows beyond the number of parts keep
            // their current text.
            if (ysyqArr != null)
            {
                // For example, a stored list "a|b" with a grid of four rows, header included,
                // fills rows 1 and 2 with a and b and leaves row 3 as it was.
                string[] ysyqArrSub = ysyqArr.Split('|');
                int MForm_SGCell_Rows = MForm.SGCell.GetRows(0);
                for (int i = 1; i < MForm_SGCell_Rows; i++)
                {
                    if (ysyqArrSub.Length >= i)
                    {
                        MForm.SGCell.SetCellString(10, i, 0, ysyqArrSub[i - 1]);
                    }
                }
            }
            // updateHLXPBBFTabPages runs last, after the OtherEconomic rows have added or removed
            // the method tabs.
            MForm.updateHLXPBBFTabPages();
        }

        /// <summary>
        /// 加载ZBINFO数据
        /// </summary>
        /// <param name="MForm"></param>
        /// <param name="input">xml文件路径</param>
        /// <param name="typeStr">加载章节库文件时的数据类型</param>
        public static void LoadZBINFOXml(ZBMainForm MForm, string input,string typeStr="")
        {
            // The shortlist controls are restored from the datalib keys that CreateZBINFOxml
            // stored, before the file is opened. The file itself is read only for the reference
            // price and score entries.
            bool B1 = false;
            if (MForm.datalib.GetStringFromKey("Pbrw") == "true")
            {
                MForm.PBBFTable.SetCellString("isNeedPbrw", "采用");
                B1 = true;
            }
            else
            {
                MForm.PBBFTable.SetCellString("isNeedPbrw", "不采用");
                B1 = false;
            }
            if (B1)
            {
                //遵循一般的加载流程:数据存储，数据加载，状态改变
                MForm.numericpbrwtj1.Value = Convert.ToInt32(MForm.datalib.GetStringFromKey("qwz"));
                // zjqd "true" restores direct selection. The first of ffy, ffe and ffs that holds
                // "true" picks the radio button; if none does, the radio buttons keep their
                // current state.
                if (MForm.datalib.GetStringFromKey("zjqd") == "true")
                {
                    MForm.Pbrwffslcbx1.Checked = true;

                    if (MForm.datalib.GetStringFromKey("ffy") == "true")
                    {
                        MForm.pbrwradiobtn1.Checked = true;
                        MForm.pbrwradiobtn2.Checked = false;
                        MForm.pbrwradiobtn3.Checked = false;
                    }
                    else if (MForm.datalib.GetStringFromKey("ffe") == "true")
                    {
                        MForm.pbrwradiobtn1.Checked = false;
                        MForm.pbrwradiobtn2.Checked = true;
                        MForm.pbrwradiobtn3.Checked = false;
                    }
                    else if (MForm.datalib.GetStringFromKey("ffs") == "true")
                    {
                        MForm.pbrwradiobtn1.Checked = false;
                        MForm.pbrwradiobtn2.Checked = false;
                        MForm.pbrwradiobtn3.Checked = true;
                    }
                }
                else
                {
                    // When direct selection is off, all three random-draw methods are checked,
                    // whatever the ffy1, ffe1 and ffs1 flags say.
                    MForm.Pbrwffslcbx2.Checked = true;
                    MForm.Pbrwffslcbx_ff1.Checked = true;
                    MForm.Pbrwffslcbx_ff2.Checked = true;
                    MForm.Pbrwffslcbx_ff3.Checked = true;
                }
                // The R and count boxes receive the stored text as it is. Values saved as "0" from
                // empty boxes therefore come back as "0".
                MForm.Pbrwffsltxt1.Text = MForm.datalib.GetStringFromKey("ffer");
                MForm.Pbrwffsltxt2.Text = MForm.datalib.GetStringFromKey("ffsr");
                MForm.Pbrwffsltxt3.Text = MForm.datalib.GetStringFromKey("pjzys");
                MForm.Pbrwffsltxt4.Text = MForm.datalib.GetStringFromKey("pjzyx");
                // Each jgqd flag sets its checkbox, and any value other than "true" clears it.
                if (MForm.datalib.GetStringFromKey("jgqd1") == "true")
                {
                    MForm.Pbrwffslcbx3.Checked = true;
                }
                else
                {
                    MForm.Pbrwffslcbx3.Checked = false;
                }
                if (MForm.datalib.GetStringFromKey("jgqd2") == "true")
                {
                    MForm.Pbrwffslcbx4.Checked = true;
                }
                else
                {
                    MForm.Pbrwffslcbx4.Checked = false;
                }
                if (MForm.datalib.GetStringFromKey("jgqd3") == "true")
                {
                    MForm.Pbrwffslcbx5.Checked = true;
                }
                else
                {
                    MForm.Pbrwffslcbx5.Checked = false;
                }
                if (MForm.datalib.GetStringFromKey("jgqd4") == "true")
                {
                    MForm.Pbrwffslcbx6.Checked = true;
                }
                else
                {
                    MForm.Pbrwffslcbx6.Checked = false;
                }

            }

           

            // The file is read only for codes 2 to 7. For codes 0 and 1 the reader is opened and
            // closed without reading anything.
            XmlTextReader textReader = new XmlTextReader(input);
            if (MForm.zbinfo_obj.PBBF == 2 || MForm.zbinfo_obj.PBBF == 4 || MForm.zbinfo_obj.PBBF == 5 || MForm.zbinfo_obj.PBBF == 7)
            {
                while (textReader.Read())
                {
                    // The node type is not tested, but only start and empty elements carry
                    // attributes, so end tags never match.
                    if (textReader.LocalName == "ZBInfoMx" && textReader.HasAttributes)
                    {
                        int ub = textReader.AttributeCount;
                        // Only ZBInfoMx elements with exactly three attributes (Xh, BookMarkName,
                        // MarkValue) are read.
                        if (ub == 3)
                        {
                            if (textReader.GetAttribute("BookMarkName") == "评标基准值方式")
                            {
                                // For example, MarkValue 2 selects index 1 and MarkValue 1 selects
                                // index 0. A value larger than the item count leaves the selection
                                // unchanged.
                                int pp = Convert.ToInt32(textReader.GetAttribute("MarkValue"));
                                if (MForm.cbb_jzjSelect.Items.Count >= pp)
                                {
                                    MForm.cbb_jzjSelect.SelectedIndex = pp - 1;
                                }
                            }
                            else if (textReader.GetAttribute("BookMarkName") == "K2")
                            {
                                // K2 is parsed as an integer before it is assigned to the up-down
                                // control.
                                MForm.numericff2K2.Value = Convert.ToInt32(textReader.GetAttribute("MarkValue"));
                            }
                            else if (textReader.GetAttribute("BookMarkName") == "K")
                            {
                                // A K value goes to the method-four box when index 1 is selected,
                                // and to the method-five box otherwise.
                                if (MForm.cbb_jzjSelect.SelectedIndex == 1)
                                {
                                    MForm.ff4txt1.Text = textReader.GetAttribute("MarkValue");
                                }
                                else
                                {
                                    MForm.ff5txt1.Text = textReader.GetAttribute("MarkValue");
                                }
                            }
                            else if (textReader.GetAttribute("BookMarkName") == "方法四工程类型")
                            {
                                // The 1-based project type becomes a 0-based index. A stored 0
                                // gives -1, which clears the selection.
                                MForm.ff4gcszCbx.SelectedIndex = 
                                    Convert.ToInt32(textReader.GetAttribute("MarkValue"))-1;
                            }
                            else if (textReader.GetAttribute("BookMarkName") == "方法五工程类型")
                            {
                                MForm.ff5gcszCbx.SelectedIndex =
                                    Convert.ToInt32(textReader.GetAttribute("MarkValue")) - 1;
                            }
                            else if (textReader.GetAttribute("BookMarkName") == "合理低价法分值")
                            {
                                //1：以投标报价为评审因素，2：以估计合理评审价为评审因素
                                if (MForm.zbinfo_obj.PBBF == 2 || MForm.zbinfo_obj.PBBF == 5)
                                {
                                    // The score basis is restored only for codes 2 and 5:
                                    // MarkValue 1 or 2 becomes fzgcSelect index 0 or 1.
                                    MForm.PBBFTable.SetComBoxSelIndex("fzgcSelect", Convert.ToInt32(textReader.GetAttribute("MarkValue"))-1);
                                }
                            }

                        }
                    }
                }
            }
            else if (MForm.zbinfo_obj.PBBF == 3 ||
                MForm.zbinfo_obj.PBBF == 6)//最低价法
            {
                while (textReader.Read())
                {
                    if (textReader.LocalName == "ZBInfoMx" && textReader.HasAttributes)
                    {
                        int ub = textReader.AttributeCount;
                        if (ub == 3)
                        {
                            // For codes 3 and 6 only the 最低价法分值 entry is used. MarkValue 1 or 2
                            // becomes pbjszSelect index 0 or 1.
                            if (textReader.GetAttribute("BookMarkName") == "最低价法分值")
                            {
                                //1：以投标报价为评审因素，2：以估计合理评审价为评审因素
                                    MForm.PBBFTable.SetComBoxSelIndex("pbjszSelect", Convert.ToInt32(textReader.GetAttribute("MarkValue"))-1);
                             
                            }
                        }
                    }
                }
            }
            
            textReader.Close();
        }

        /// <summary>
        /// 加载暗标页面的TextBox的值
        /// </summary>
        /// <param name="MForm"></param>
        public static void LoadTxtBoxVale(ZBMainForm MForm)
        {
            // Each line reverses one entry written by SaveTextBoxValue, with the same key, so the
            // two lists have to change together.
            MForm.txt_pcl2.Text = MForm.datalib.GetStringFromKey("PCL2");
            MForm.txt_pcl3.Text = MForm.datalib.GetStringFromKey("PCL3");
            MForm.TB42.Text = MForm.datalib.GetStringFromKey("PCL1");
            MForm.txt_gssm.Text = MForm.datalib.GetStringFromKey("gssm");
            // Convert.ToInt16 gives 0 for a missing key, and Convert.ToBoolean gives false for
            // one.
            MForm.cbb_jzjSelect.SelectedIndex =Convert.ToInt16(MForm.datalib.GetStringFromKey("ff_selcetIndex"));
            MForm.HLXzfTB.Text = MForm.datalib.GetStringFromKey("hlxpf");
            MForm.checkBox_ff1.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("checkBox_ff1"));
            MForm.checkBox_ff2.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("checkBox_ff2"));
            MForm.checkBox_ff3.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("checkBox_ff3"));
            MForm.checkBox_ff4.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("checkBox_ff4"));
            // CheckboxVisable(0) runs after the four method boxes are restored and before the
            // three radio buttons are set.
            MForm.CheckboxVisable(0);
            MForm.radio_fs1.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("radio_fs1"));
            MForm.radio_fs2.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("radio_fs2"));
            MForm.radio_fs3.Checked = Convert.ToBoolean(MForm.datalib.GetStringFromKey("radio_fs3"));
            // cdlsgcSelect gets back the text that CreatePBBFxml stored under tbryjls.
            MForm.cdlsgcSelect.Text = MForm.datalib.GetStringFromKey("tbryjls");
            //设置那个铅笔图标
            MForm.radio_fs1_Checked();
        }
        /// <summary>
        /// 对施工组织计分因素评审项进行检测
        /// </summary>
        /// <param name="MForm"></param>
        /// <returns></returns>
        public static bool CheckShiGong(ZBMainForm MForm)
        {
            double CountDF = 0.0;
            string errString = "施工组织设计评审因素：";

            // Codes 1, 4 and 7 are checked for the sum of the construction design scores. The
            // other codes get the length checks only. Rows with both text cells blank are skipped.
            // The first failure sets the message and returns false.
            if (MForm.PBBFTable.GetCellString("PBBF") == "综合评估法" || MForm.zbinfo_obj.PBBF == 4 || MForm.zbinfo_obj.PBBF == 7)
            {
                if (MForm.TechPFLXCB.Text == "直接打分")
                {
                    // Row 0 of SGCell is the header, so the scan starts at row 1.
                    for (int i = 1; i < MForm.SGCell.GetRows(0); i++)
                    {
                        string StrMaxDF = MForm.SGCell.GetCellString2(4, i, 0);
                        string StrCurTemp1 = MForm.SGCell.GetCellString2(1, i, 0);
                        string StrCurTemp2 = MForm.SGCell.GetCellString2(2, i, 0);
                        if (StrCurTemp1 == "" && StrCurTemp2 == "")
                        {
                            continue;
                        }
                        // The tests run in a fixed order: factor length, empty standard, standard
                        // length, score range, then the caps for named factors. The first failing
                        // test sets the message.
                        if (StrCurTemp1.Length > 254)
                        {
                            MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                            return false;
                        }
                        if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                        {
                            MForm.SetXiTongmessage(0, "评审标准为空！");
                            return false;
                        }
                        if (StrCurTemp2.Length > 999)
                        {
                            MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                            return false;
                        }
                        double MaxDF = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(4, i, 0));
                        double MinDF = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(3, i, 0));
                        if (MaxDF < MinDF)
                        {
                            MForm.SetXiTongmessage(0, "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                            for (int k = 1; k < MForm.SGCell.GetCols(0); k++)
                            {
                                // Every column of the failing row from column 1 on is coloured red
                                // before the method returns. The colour index comes from
                                // FindColorIndex with the Win32 value of pure red.
                                MForm.SGCell.SetCellBackColor(k, i, 0,
                                                              MForm.SGCell.FindColorIndex(
                                                              ColorTranslator.ToWin32(
                                                              System.Drawing.Color.FromArgb(255, 0, 0)), 1));
                            }
                            return false;
                        }
                        // Direct scoring sums each row's upper bound. For example, upper bounds
                        // 10, 20 and 30 pass only when TechTotal is 60.
                        CountDF += MaxDF;
                        // The caps apply only to exact factor names: 材料样品 may score at most 1, and
                        // 投标项目负责人陈述及答辩 at most 2.
                        if (StrCurTemp1 == "材料样品" && MaxDF > 1)
                        {
                            MForm.SetXiTongmessage(0, "材料样品：上区间值: (" + MaxDF + ") 应该小于等于1");
                            return false;
                        }
                        if (StrCurTemp1 == "投标项目负责人陈述及答辩" && MaxDF > 2)
                        {
                            MForm.SetXiTongmessage(0, "投标项目负责人陈述及答辩：上区间值: (" + MaxDF + ") 应该小于等于2");
                            return false;
                        }
                        // errString grows by one "因素i：score分+" item for each row that passes. The
                        // last character is removed later when the sum message is built.
                        object tempOb = errString + "因素" + i + "：" + MaxDF + "分" + "+";
                        errString = String.Concat(tempOb.ToString());
                    }
                }
                else if (MForm.TechPFLXCB.Text == "分档打分")
                {
                    // Graded scoring reads the five grade columns of SGCell, 5 to 9, from 优 down
                    // to 无.
                    for (int i = 1; i < MForm.SGCell.GetRows(0); ++i)
                    {                        
                        string StrOnce = MForm.SGCell.GetCellString2(5, i, 0);
                        string StrCurTemp1 = MForm.SGCell.GetCellString2(1, i, 0);
                        string StrCurTemp2 = MForm.SGCell.GetCellString2(2, i, 0);
                        if (StrCurTemp1 == "" && StrCurTemp2 == "")
                        {
                            continue;
                        }
                        if (StrCurTemp1.Length > 254)
                        {
                            MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                            return false;
                        }
                        if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                        {
                            MForm.SetXiTongmessage(0, "评审标准为空！");                            
                            return false;
                        }
                        if (StrCurTemp2.Length > 999)
                        {
                            MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                            return false;
                        }
                        double Once = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(5, i, 0));
                        double Twice = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(6, i, 0));
                        double Third = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(7, i, 0));
                        double Fourth = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(8, i, 0));
                        double Last = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(9, i, 0));
                        // The grade scores must not rise from 优 down to 无, and 无 must be 0. For
                        // example, 5, 4, 3, 1, 0 passes, but 5, 4, 3, 1, 0.5 fails.
                        if (!(Once >= Twice && Twice >= Third && Third >= Fourth && Fourth >= Last && Last == 0.0))
                        {
                            for (int k = 1; k < MForm.SGCell.GetCols(0); k++)
                            {
                                MForm.SGCell.SetCellBackColor(k,
                                                              i,
                                                              0,
                                                              MForm.SGCell.FindColorIndex(
                                                                        ColorTranslator.ToWin32(
                                                                        System.Drawing.Color.FromArgb(255, 0, 0)), 1));
                            }
                            MForm.SetXiTongmessage(0, "优良中差无，分数必须依次递减。且无的分数只能是0");
                            return false;
                        }
                        if (StrCurTemp1 == "材料样品" && Once > 1)
                        {
                            MForm.SetXiTongmessage(0, "材料样品：打优分值: (" + Once + ") 应该小于等于1");
                            return false;
                        }
                        if (StrCurTemp1 == "投标项目负责人陈述及答辩" && Once > 2)
                        {
                            MForm.SetXiTongmessage(0, "投标项目负责人陈述及答辩：打优分值: (" + Once + ") 应该小于等于2");
                            return false;
                        }
                        // Graded scoring adds only the 优 score of each row to the total.
                        CountDF += Once;
                        // The last data row is added without the trailing plus sign.
                        if (i != MForm.SGCell.GetRows(0) - 1)
                        {
                            errString = errString + "因素" + i + "：" + Once + "分" + "+";
                        }
                        else
                        {
                            errString = errString + "因素" + i + "：" + Once + "分";
                        }

                    }
                }
                
                //最后检测评审因素之和是否等于总分
                MForm.SetCellBackColor(MForm.SGCell);
                // A TechTotal that does not parse makes double.Parse throw, and the catch returns
                // false.
                string TotalDF = MForm.PBBFTable.GetCellString("TechTotal");
                try
                {
                    // For example, direct scoring rows of 10 and 20 against a TechTotal of 30 pass
                    // and clear slot 0. Against 40 the message reads "...因素1：10分+因素2：20分之和 ≠
                    // 总分40分".
                    if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                    {
                        if (errString != "")
                        {
                            MForm.SetXiTongmessage(0, errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                        }
                        return false;
                    }
                    MForm.SetXiTongmessage(0, "");
                }
                catch { return false; }
            }
            else//最低价法
            {
                // For the lowest-price and reasonable-low-price names only the text lengths of
                // SGGLCell are checked.
                for (int i = 1; i < MForm.SGGLCell.GetRows(0); i++)
                {
                    string StrCurTemp1 = MForm.SGGLCell.GetCellString2(1, i, 0);
                    string StrCurTemp2 = MForm.SGGLCell.GetCellString2(2, i, 0);
                    if (StrCurTemp1 == "" && StrCurTemp2 == "")
                    {
                        continue;
                    }
                    if (StrCurTemp1.Length > 254)
                    {
                        MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                        return false;
                    }
                    if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                    {
                        MForm.SetXiTongmessage(0, "评审标准为空！");
                        return false;
                    }
                    if (StrCurTemp2.Length > 999)
                    {
                        MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                        return false;
                    }
                }
                // The lowest-price methods check only text lengths and never the total.
                return true;//最低价法不检测总分
            }
            return true;
        }
        /// <summary>
        /// 对项目管理机构评审项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckZH(ZBMainForm MForm)
        {
            double CountDF = 0.0;
            string errString = "综合评审因素：";

            // The management section applies the same rules. Its sum of upper bounds must equal
            // ManageTotal.
            for (int i = 1; i < MForm.ZHCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.ZHCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.ZHCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.ZHCell.GetCellString2(2, i, 0);
                if (StrCurTemp1 == "" && StrCurTemp2 == "")
                {
                    continue;
                }
                if (StrCurTemp1.Length > 254)
                {
                    MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                    return false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    MForm.SetXiTongmessage(0, "评审标准为空！");
                    return false;
                }
                if (StrCurTemp2.Length > 999)
                {
                    MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                    return false;
                }
                // Management rows are summed by their upper bound only, and no factor here has a
                // named cap.
                double MaxDF = FuncLib.StrToDouble(MForm.ZHCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.ZHCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    MForm.SetXiTongmessage(0, "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    for (int k = 1; k < MForm.ZHCell.GetCols(0); k++)
                    {
                        MForm.ZHCell.SetCellBackColor(k,
                                                      i,
                                                      0,
                                                      MForm.ZHCell.FindColorIndex(
                                                                ColorTranslator.ToWin32(
                                                                System.Drawing.Color.FromArgb(255, 0, 0)), 1));
                    }
                    return false;
                }
                CountDF += MaxDF;
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            // SetCellBackColor runs on the whole grid only when every row has passed, because a
            // failing row returns earlier.
            MForm.SetCellBackColor(MForm.ZHCell);
                //最后检测评审因素之和是否等于总分
                string TotalDF = MForm.PBBFTable.GetCellString("ManageTotal");
                try
                {
                    // For example, upper bounds of 5 and 5 with a ManageTotal of 10 pass, while a
                    // total of 12 fails and shows the list of factors.
                    if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                    {
                        if (errString != "")
                        {
                            MForm.SetXiTongmessage(0, errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                        }
                        return false;
                    }
                    MForm.SetXiTongmessage(0, "");
                }
                catch { return false; }
            return true;
        }
        /// <summary>
        /// 对其他评审项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckQiTa(ZBMainForm MForm)
        {
            double CountDF = 0.0;
            string errString = "其他评审因素：";

            // The other-factor section applies the same rules. Its sum must equal OtherTotal.
            for (int i = 1; i < MForm.QtCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.QtCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.QtCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.QtCell.GetCellString2(2, i, 0);
                if (StrCurTemp1 == "" && StrCurTemp2 == "")
                {
                    continue;
                }
                if (StrCurTemp1.Length > 254)
                {
                    MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                    return false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    MForm.SetXiTongmessage(0, "评审标准为空！");
                    return false;
                }
                if (StrCurTemp2.Length > 999)
                {
                    MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                    return false;
                }
                // Other-factor rows are checked like the management rows, and their upper bounds
                // are summed.
                double MaxDF = FuncLib.StrToDouble(MForm.QtCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.QtCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    MForm.SetXiTongmessage(0, "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    for (int k = 1; k < MForm.QtCell.GetCols(0); k++)
                    {
                        MForm.QtCell.SetCellBackColor(k,
                                                      i,
                                                      0,
                                                      MForm.QtCell.FindColorIndex(
                                                                ColorTranslator.ToWin32(
                                                                System.Drawing.Color.FromArgb(255, 0, 0)), 1));
                    }
                    return false;
                }
                CountDF += MaxDF;
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            // The grid colours are reset only after every row has passed.
            MForm.SetCellBackColor(MForm.QtCell);
            //最后检测评审因素之和是否等于总分
            string TotalDF = MForm.PBBFTable.GetCellString("OtherTotal");
            try
            {
                // For example, upper bounds of 3 and 2 against an OtherTotal of 5 pass and clear
                // message slot 0.
                if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                {
                    if (errString != "")
                    {
                        MForm.SetXiTongmessage(0, errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                    }
                    return false;
                }
                MForm.SetXiTongmessage(0, "");
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// 对经济标合理性评分项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckTBBJ(ZBMainForm MForm)
        {
            double CountDF = 0.0;
            string errString = "经济标合理性评分：";

            for (int i = 1; i < MForm.JingJiHLCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.JingJiHLCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.JingJiHLCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.JingJiHLCell.GetCellString2(2, i, 0);
                if (StrCurTemp1 == "" && StrCurTemp2 == "")
                {
                    continue;
                }
                if (StrCurTemp1.Length > 254)
                {
                    MForm.SetXiTongmessage(0, "评审因素长度超过255！");
                    return false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    MForm.SetXiTongmessage(0, "评审标准为空！");
                    return false;
                }
                if (StrCurTemp2.Length > 999)
                {
                    MForm.SetXiTongmessage(0, "评审标准长度超过1000！");
                    return false;
                }
                double MaxDF = FuncLib.StrToDouble(MForm.JingJiHLCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.JingJiHLCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    MForm.SetXiTongmessage(0, "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    for (int k = 1; k < MForm.JingJiHLCell.GetCols(0); k++)
                    {
                        MForm.JingJiHLCell.SetCellBackColor(k,
                                                      i,
                                                      0,
                                                      MForm.JingJiHLCell.FindColorIndex(
                                                                ColorTranslator.ToWin32(
                                                                System.Drawing.Color.FromArgb(255, 0, 0)), 1));
                    }
                    return false;
                }
                // Each reasonableness item may be worth at most 1 point, and all items together
                // must stay strictly below PriceTotal.
                if (MaxDF > 1)
                {
                    MForm.SetXiTongmessage(0, "合理性评分上区间应小于等于1分！");
                    return false;
                }
                CountDF += MaxDF;
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            MForm.SetCellBackColor(MForm.JingJiHLCell);
            //再检测是否大于总分
            try
            {
                // Any exception while the total is read or the boxes are updated shows a message
                // box and returns false.
                double TotalDF = MForm.PBBFTable.GetCellDouble("PriceTotal");
                if (CountDF >= TotalDF)
                {
                    // For example, three items of 1 point against a PriceTotal of 3 fail, because
                    // the sum must stay strictly below the total.
                    MForm.SetXiTongmessage(0, errString.Substring(0, errString.Length - 1) + ",高于经济标报价分" + TotalDF + "分");
                    return false;
                }
                // The remainder goes to TB42. For example, PriceTotal 60 with items of 1 and 0.5
                // gives TB42 58.5 and HLXzfTB 1.5.
                MForm.TB42.Text = FuncLib.FloatToStr((TotalDF - CountDF));//将剩余评标分值填进去，以便计算时使用
                MForm.HLXzfTB.Text = FuncLib.FloatToStr(CountDF);
                MForm.SwbZfTB.Text = FuncLib.FloatToStr(TotalDF);
                MForm.SetXiTongmessage(0, "");
            }
            catch { MessageBox.Show("总经济标报价分填写不正确"); return false; }



            return true;
        }
        //对评标入围方法检测
        public static bool CheckPBRWFFSL(ZBMainForm MForm)
        {
            //方法二、三
            if (MForm.pbrwradiobtn2.Checked || MForm.Pbrwffslcbx_ff2.Checked)
            {
                // Method 2's R box is required when either its radio button or its random-draw box
                // is checked.
                if (MForm.Pbrwffsltxt1.Text == "")
                {
                    MForm.SetXiTongmessage(0, "方法二R值未设置！");
                    return false;
                }
                // Each R value must be a whole number of at least 15.
                int rValue;
                if (!int.TryParse(MForm.Pbrwffsltxt1.Text, out rValue) || rValue < 15)
                {
                    MForm.SetXiTongmessage(0, "方法二R值必须大于等于15！");
                    return false;
                }
            }
            if (MForm.pbrwradiobtn3.Checked || MForm.Pbrwffslcbx_ff3.Checked)
            {
                if (MForm.Pbrwffsltxt2.Text == "")
                {
                    MForm.SetXiTongmessage(0, "方法三R值未设置！");
                    return false;
                }
                int rValue;
                if (!int.TryParse(MForm.Pbrwffsltxt2.Text, out rValue) || rValue < 15)
                {
                    MForm.SetXiTongmessage(0, "方法三R值必须大于等于15！");
                    return false;
                }
                // Both counts must be filled in before they are compared below.
                if (MForm.Pbrwffsltxt3.Text == "")
                {
                    MForm.SetXiTongmessage(0, "平均值以上家数未设置！");
                    return false;
                }
                if (MForm.Pbrwffsltxt4.Text == "")
                {
                    MForm.SetXiTongmessage(0, "平均值以下家数未设置！");
                    return false;
                }
                // The count above the mean must be strictly smaller than the count below it. For
                // example, 2 and 3 pass, but 3 and 3 fail.
                int above;
                int below;
                if (!int.TryParse(MForm.Pbrwffsltxt3.Text, out above) || !int.TryParse(MForm.Pbrwffsltxt4.Text, out below) || above >= below)
                {
                    MForm.SetXiTongmessage(0, "平均值以下家数必须大于平均值以上家数");
                    return false;
                }

            }
            return true;
        }
        /// <summary>
        /// 评标办法的设置是否可以跳出页面
        /// </summary>
        /// <param name="MForm"></param>
        /// <param name="PBBFTable"></param>
        /// <returns>true-》可以没有错误跳出，false-》有错误不可跳出</returns>
        public static bool IsCanOutFromPBBF(ZBMainForm MForm, CzcTable.CzcTable PBBFTable)
        {
            // The lowest-price and reasonable-low-price methods leave the page without checks.
            bool isCanOut = true;
            //如果是最低价法，直接跳出（最低价法不会检查）
            if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法" || PBBFTable.GetCellString("PBBF") == "资格后审合理低价法" ||
                PBBFTable.GetCellString("PBBF") == "资格后审经评审的最低投标价法" || PBBFTable.GetCellString("PBBF") == "资格预审合理低价法" ||
                PBBFTable.GetCellString("PBBF") == "资格预审经评审的最低投标价法")
            {
                return isCanOut;
            }

            // Only four totals are filled, so the fifth slot stays 0. The sum must be exactly 100,
            // for example 60+30+0+10.
            double[] tempDoubleArr = new double[5];
            tempDoubleArr[0] = PBBFTable.GetCellDouble("PriceTotal");
            tempDoubleArr[1] = PBBFTable.GetCellDouble("TechTotal");
            tempDoubleArr[2] = PBBFTable.GetCellDouble("ManageTotal");
            tempDoubleArr[3] = PBBFTable.GetCellDouble("OtherTotal");
            double tempCount = 0;
            for (int i = 0; i < 5; i++)
            {
                tempCount += tempDoubleArr[i];
            }

            if (tempCount != 100)
            {
                string curShowStr = "投标报价总分:" + tempDoubleArr[0] + "分+施工组织设计分:" + tempDoubleArr[1] + "分+项目管理分:" + tempDoubleArr[2] + "分+其它因素分:" + tempDoubleArr[3] + "分之和不等于100分！";
                isCanOut = false;

                // ShowResult is called with key PBBFTotal and false for a wrong sum, or true for a
                // right one, so the result table gets a total line either way.
                CheckZB.ShowResult(CheckZB.CheckResultTable, "评标办法", "评标办法总分不符合要求！", curShowStr, "PBBFTotal",false);
            }
            else
            {
                string curShowStr = "投标报价总分:" + tempDoubleArr[0] + "分+施工组织设计分:" + tempDoubleArr[1] + "分+项目管理分:" + tempDoubleArr[2] + "分+其它因素分:" + tempDoubleArr[3] + "分之和等于100分！";
                CheckZB.ShowResult(CheckZB.CheckResultTable, "评标办法", "评标办法总分符合要求！", curShowStr,"PBBFTotal",true);


            }


            // Every check runs and reports all its rows. ErrorStrs[0] is the section title, and
            // the rows after it are the messages.
            List<string> ErrorStrs = new List<string>();
            //判断投标报价分
            if (!CheckTBBJ(MForm, ErrorStrs))
            {
                string ErrorType = ErrorStrs[0];
                for (int i = 1; i < ErrorStrs.Count; i++)
                {
                    CheckZB.ShowResult(CheckZB.CheckResultTable, "评标办法", ErrorType, ErrorStrs[i], "", false);
                }
                isCanOut = false;
            }
            // A new list is used for each check, so titles and rows from different sections do not
            // mix.
            ErrorStrs = new List<string>();
            //判断施工组织设计分
            if (!CheckShiGong(MForm, ErrorStrs))
            {
                string ErrorType = ErrorStrs[0];
                for (int i = 1; i < ErrorStrs.Count; i++)
                {
                    CheckZB.ShowResult(CheckZB.CheckResultTable, "评标办法", ErrorType, ErrorStrs[i], "", false);
                }
                isCanOut = false;
            }
            ErrorStrs = new List<string>();
            //判断其他因素评审分
            if (!CheckQiTa(MForm, ErrorStrs))
            {
                string ErrorType = ErrorStrs[0];
                for (int i = 1; i < ErrorStrs.Count; i++)
                {
                    CheckZB.ShowResult(CheckZB.CheckResultTable, "评标办法", ErrorType, ErrorStrs[i], "", false);
                }
                isCanOut = false;
            }

            // isCanOut is false if the total or any of the three list checks failed. Those three
            // are the price, construction design and other-factor checks.
            return isCanOut;
        }

        /// <summary>
        /// 对评标办法的配置信息进行检測
        /// </summary>
        /// <returns></returns>
        public static bool CheckPBBF(ZBMainForm MForm, CzcTable.CzcTable PBBFTable)
        {
            // Unlike IsCanOutFromPBBF, this stops at the first failing check and shows a single
            // message.
            bool retValue = true;

            // Slot 0 is cleared first, so a run that passes every check leaves no old message
            // behind.
            MForm.SetXiTongmessage(0, "");

            //如果是最低价法，直接跳出
            if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法" || PBBFTable.GetCellString("PBBF") == "资格后审合理低价法" ||
                PBBFTable.GetCellString("PBBF") == "资格后审经评审的最低投标价法" || PBBFTable.GetCellString("PBBF") == "资格预审合理低价法" ||
                PBBFTable.GetCellString("PBBF") == "资格预审经评审的最低投标价法")
            {
                return retValue;
            }


            double[] tempDoubleArr = new double[5];
            tempDoubleArr[0] = PBBFTable.GetCellDouble("PriceTotal");
            tempDoubleArr[1] = PBBFTable.GetCellDouble("TechTotal");
            tempDoubleArr[2] = PBBFTable.GetCellDouble("ManageTotal");
            tempDoubleArr[3] = PBBFTable.GetCellDouble("OtherTotal");
            double tempCount = 0;
            for (int i = 0; i < 5; i++)
            {
                tempCount += tempDoubleArr[i];
            }
            // A sum such as 99.5 or 100.5 stops here, before any grid is checked.
            if (tempCount != 100)
            {
                MForm.SetXiTongmessage(0, "施工组织设计分 + 项目管理机构分 + 其他因素评审分 + 投标报价总得分，四项总分必须等于100");
                return false;
            }

            //判断投标报价分
            if (!CheckTBBJ(MForm))
            {
                // CheckTBBJ runs first and, when it passes, updates TB42, HLXzfTB and SwbZfTB.
                // Those boxes stay updated even if a later check fails.
                return false;
            }
            //判断施工组织设计分
            if (!CheckShiGong(MForm))
            {
                return false;
            }
            //判断项目管理机构得分
            if (!CheckZH(MForm))
            {
                return false;
            }
            //判断其他因素评审分
            if (!CheckQiTa(MForm))
            {
                return false;
            }


            return retValue;
        }
        /// <summary>
        /// This list version reports every row as "第i行" instead of stopping. Rows with blank text
        /// are not skipped here.
        /// </summary>
        public static bool CheckShiGong(ZBMainForm MForm, List<string> strs)
        {
            bool returnStr = true;
            double CountDF = 0.0;
            string errString = "";
            strs.Add("施工组织设计分");
            if (MForm.PBBFTable.GetCellString("PBBF") == "综合评估法" || MForm.zbinfo_obj.PBBF == 4 || MForm.zbinfo_obj.PBBF == 7)
            {
                if (MForm.TechPFLXCB.Text == "直接打分")
                {
                    for (int i = 1; i < MForm.SGCell.GetRows(0); i++)
                    {
                        string StrMaxDF = MForm.SGCell.GetCellString2(4, i, 0);
                        string StrCurTemp1 = MForm.SGCell.GetCellString2(1, i, 0);
                        string StrCurTemp2 = MForm.SGCell.GetCellString2(2, i, 0);
                        // curRow is put in front of each message. For example, a missing standard
                        // in row 3 adds "第3行的评审标准为空！".
                        string curRow = "第" + i + "行的";
                        if (StrCurTemp1.Length > 254)
                        {
                            strs.Add(curRow + "评审因素长度超过255！");
                            returnStr = false;
                        }
                        // The empty-standard and long-standard tests are joined by else-if here,
                        // so one row reports at most one of the two.
                        if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                        {
                            strs.Add(curRow + "评审标准为空！");
                            returnStr = false;
                        }
                        else if (StrCurTemp2.Length > 999)
                        {
                            strs.Add(curRow + "评审标准长度超过1000！");
                            returnStr = false;
                        }
                        // A row whose range test failed still adds its upper bound to the sum.
                        double MaxDF = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(4, i, 0));
                        double MinDF = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(3, i, 0));
                        if (MaxDF < MinDF)
                        {
                            strs.Add(curRow + "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                            returnStr = false;
                        }
                        CountDF += MaxDF;
                        if (StrCurTemp1 == "材料样品" && MaxDF > 1)
                        {
                            strs.Add(curRow + "材料样品：上区间值: (" + MaxDF + ") 应该小于等于1");
                            returnStr = false;
                        }
                        if (StrCurTemp1 == "投标项目负责人陈述及答辩" && MaxDF > 2)
                        {
                            strs.Add(curRow + "投标项目负责人陈述及答辩：上区间值: (" + MaxDF + ") 应该小于等于2");
                            returnStr = false;
                        }
                        errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
                    }
                }
                else if (MForm.TechPFLXCB.Text == "分档打分")
                {
                    for (int i = 1; i < MForm.SGCell.GetRows(0); ++i)
                    {
                        string StrOnce = MForm.SGCell.GetCellString2(5, i, 0);
                        string StrCurTemp1 = MForm.SGCell.GetCellString2(1, i, 0);
                        string StrCurTemp2 = MForm.SGCell.GetCellString2(2, i, 0);
                        string curRow = "第" + i + "行的";
                        if (StrCurTemp1.Length > 254)
                        {
                            strs.Add(curRow + "评审因素长度超过255！");
                            returnStr = false;
                        }
                        if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                        {
                            strs.Add(curRow + "评审标准为空！");
                            returnStr = false;
                        }
                        else if (StrCurTemp2.Length > 999)
                        {
                            strs.Add(curRow + "评审标准长度超过1000！");
                            returnStr = false;
                        }
                        double Once = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(5, i, 0));
                        double Twice = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(6, i, 0));
                        double Third = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(7, i, 0));
                        double Fourth = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(8, i, 0));
                        double Last = FuncLib.StrToDouble(MForm.SGCell.GetCellString2(9, i, 0));
                        if (!(Once >= Twice && Twice >= Third && Third >= Fourth && Fourth >= Last && Last == 0))
                        {
                            strs.Add(curRow + "优良中差无，分数必须依次递减。且无的分数只能是0");
                            returnStr = false;
                        }                       
                        if (StrCurTemp1 == "材料样品" && Once > 1)
                        {
                            strs.Add(curRow + "材料样品：优值: (" + Once + ") 应该小于等于1");
                            returnStr = false;
                        }
                        if (StrCurTemp1 == "投标项目负责人陈述及答辩" && Once > 2)
                        {
                            strs.Add(curRow + "投标项目负责人陈述及答辩：优值: (" + Once + ") 应该小于等于2");
                            returnStr = false;
                        }
                        CountDF += Once;
                        if (i != MForm.SGCell.GetRows(0) - 1)
                        {
                            errString = errString + "因素" + i + "：" + Once + "分" + "+";
                        }
                        else
                        {
                            errString = errString + "因素" + i + "：" + Once + "分";
                        }
                    }
                }
                else//其他打分，先不增加
                { return true; }


                //最后检测评审因素之和是否等于总分
                MForm.SetCellBackColor(MForm.SGCell);
                // A TechTotal that cannot be parsed returns false without adding a line to strs,
                // so IsCanOutFromPBBF shows no row for that case.
                string TotalDF = MForm.PBBFTable.GetCellString("TechTotal");
                try
                {
                    if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                    {
                        // errString starts empty here, so the sum message begins with 因素1 and has
                        // no section label.
                        strs.Add(errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                        returnStr = false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            else//最低价法
            {
                // Each SGGLCell row may add up to two lines: one for the factor length and one for
                // the standard.
                for (int i = 1; i < MForm.SGGLCell.GetRows(0); i++)
                {
                    string StrCurTemp1 = MForm.SGGLCell.GetCellString2(1, i, 0);
                    string StrCurTemp2 = MForm.SGGLCell.GetCellString2(2, i, 0);
                    string curRow = "第" + i + "行的";
                    if (StrCurTemp1.Length > 254)
                    {
                        strs.Add(curRow + "评审因素长度超过255！");
                        returnStr = false;
                    }
                    if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                    {
                        strs.Add(curRow + "评审标准为空！");
                        returnStr = false;
                    }
                    else if (StrCurTemp2.Length > 999)
                    {
                        strs.Add(curRow + "评审标准长度超过1000！");
                        returnStr = false;
                    }
                }
            }
            
            return returnStr;
        }
        /// <summary>
        /// 对项目管理机构评审项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckZH(ZBMainForm MForm,List<string> strs)
        {
            bool returnStr = true;
            double CountDF = 0.0;
            string errString = "";
            // The title 项目管理机构分 is added first and becomes strs[0].
            strs.Add("项目管理机构分");
            for (int i = 1; i < MForm.ZHCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.ZHCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.ZHCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.ZHCell.GetCellString2(2, i, 0);
                string curRow = "第" + i + "行的";
                if (StrCurTemp1.Length > 254)
                {
                    strs.Add(curRow + "评审因素长度超过255！");
                    returnStr = false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    strs.Add(curRow + "评审标准为空！");
                    returnStr = false;
                }
                else if (StrCurTemp2.Length > 999)
                {
                    strs.Add(curRow + "评审标准长度超过1000！");
                    returnStr = false;
                }
                double MaxDF = FuncLib.StrToDouble(MForm.ZHCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.ZHCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    strs.Add(curRow + "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    returnStr = false;                   
                }
                CountDF += MaxDF;
                // Every row, including blank ones, adds its upper bound and an item to the sum
                // text.
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            MForm.SetCellBackColor(MForm.ZHCell);
            //最后检测评审因素之和是否等于总分
            string TotalDF = MForm.PBBFTable.GetCellString("ManageTotal");
            try
            {
                if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                {
                    if (errString != "")
                    {
                        strs.Add(errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                    }
                    returnStr = false;
                }
            }
            catch
            {
                return false;
            }
            return returnStr;
        }
        /// <summary>
        /// 对其他评审项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckQiTa(ZBMainForm MForm, List<string> strs)
        {
            bool returnStr = true;
            double CountDF = 0.0;
            string errString = "";
            // The title 其他因素评审分 becomes strs[0], and the rows follow it.
            strs.Add("其他因素评审分");
            for (int i = 1; i < MForm.QtCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.QtCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.QtCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.QtCell.GetCellString2(2, i, 0);
                string curRow = "第" + i + "行的";
                if (StrCurTemp1.Length > 254)
                {
                    strs.Add(curRow + "评审因素长度超过255！");
                    returnStr = false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    strs.Add(curRow + "评审标准为空！");
                    returnStr = false;
                }
                else if (StrCurTemp2.Length > 999)
                {
                    strs.Add(curRow + "评审标准长度超过1000！");
                    returnStr = false;
                }
                double MaxDF = FuncLib.StrToDouble(MForm.QtCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.QtCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    strs.Add(curRow + "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    returnStr = false;
                }
                CountDF += MaxDF;
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            MForm.SetCellBackColor(MForm.QtCell);
            //最后检测评审因素之和是否等于总分
            string TotalDF = MForm.PBBFTable.GetCellString("OtherTotal");
            try
            {
                // For example, upper bounds of 2 and 3 against an OtherTotal of 6 add
                // "因素1：2分+因素2：3分之和 ≠ 总分6分".
                if (!FuncLib.CompareDouble(double.Parse(TotalDF), CountDF))
                {
                    if (errString != "")
                    {
                        strs.Add(errString.Remove(errString.Length - 1, 1) + "之和 ≠ 总分" + TotalDF + "分");
                    }
                    returnStr = false;
                }
            }
            catch
            {
                return false;
            }
            return returnStr;
        }
        /// <summary>
        /// 对经济标合理性评分项进行检测
        /// </summary>
        /// <returns></returns>
        public static bool CheckTBBJ(ZBMainForm MForm,List<string> strs)
        {
            // This list version does not update TB42 or the other score boxes.
            bool returnStr = true;
            double CountDF = 0.0;
            string errString = "";
            strs.Add("投标报价总得分（经济标合理性评分）");
            for (int i = 1; i < MForm.JingJiHLCell.GetRows(0); i++)
            {
                string StrMaxDF = MForm.JingJiHLCell.GetCellString2(4, i, 0);
                string StrCurTemp1 = MForm.JingJiHLCell.GetCellString2(1, i, 0);
                string StrCurTemp2 = MForm.JingJiHLCell.GetCellString2(2, i, 0);
                string curRow = "第" + i + "行的";
                if (StrCurTemp1.Length > 254)
                {
                    strs.Add(curRow + "评审因素长度超过255！");
                    returnStr = false;
                }
                if (StrCurTemp1.Length != 0 && StrCurTemp2.Length == 0)
                {
                    strs.Add(curRow + "评审标准为空！");
                    returnStr = false;
                }
                else if (StrCurTemp2.Length > 999)
                {
                    strs.Add(curRow + "评审标准长度超过1000！");
                    returnStr = false;
                }
                double MaxDF = FuncLib.StrToDouble(MForm.JingJiHLCell.GetCellString2(4, i, 0));
                double MinDF = FuncLib.StrToDouble(MForm.JingJiHLCell.GetCellString2(3, i, 0));
                if (MaxDF < MinDF)
                {
                    strs.Add(curRow + "上区间值: (" + MaxDF + ") 小于下区间值:(" + MinDF + ")");
                    returnStr = false;

                }
                // The 1-point cap is tested even when the range test has already failed for the
                // same row.
                if (MaxDF > 1)
                {
                    strs.Add(curRow + "合理性评分上区间值应小于等于1分！");
                    returnStr = false;

                }
                CountDF += MaxDF;
                errString = errString + "因素" + i + "：" + MaxDF + "分" + "+";
            }
            MForm.SetCellBackColor(MForm.JingJiHLCell);
            //再检测是否大于总分
            try
            {
                double TotalDF = MForm.PBBFTable.GetCellDouble("PriceTotal");
                // The sum is compared to PriceTotal with >=, so a sum equal to the price total
                // fails.
                if (CountDF >= TotalDF)
                {
                    // For example, items of 1 and 1 against a PriceTotal of 2 add
                    // "因素1：1分+因素2：1分,高于经济标报价分2分".
                    strs.Add(errString.Substring(0, errString.Length - 1) + ",高于经济标报价分" + TotalDF + "分");
                    returnStr = false;
                }
            }
            catch { MessageBox.Show("总经济标报价分填写不正确"); return false;  }
            return returnStr;
        }
        
        
    }
}
