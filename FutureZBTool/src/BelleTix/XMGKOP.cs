/*
 * Runs the project-overview step of the main form. To_XMGK_Edit shows and selects the overview tab
 * and records the XMGK state. IsCanOutFromXMGK checks the required cells of the CzcTable grid and
 * reports what is missing. SaveFromGUI2DB copies the grid's values into a ZBInfo object and into
 * DataLib under fixed keys. The methods keep no state of their own; they work only through the
 * form's errorCount and status message, the grid's row images and the objects passed in. None
 * calls another, and the validator checks the date cells only for emptiness, while the save step
 * splits DaYiDate and TbjzTime by position and throws on text of another shape.
 */
using CzcTable;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BelleTix
{
    /// <summary>
    /// Static helpers with no fields; every effect lands on the form, grid, ZBInfo or DataLib
    /// object passed in.
    /// </summary>
    public static class XMGKOP
    {
        /// <summary>
        /// Puts the main form into overview editing: locks the panel, saves the tab layout, makes
        /// sure the overview tab is present and selected, posts the required-field hint and records
        /// the XMGK state. Always returns true.
        /// </summary>
        public static bool To_XMGK_Edit(BelleTix.ZBMainForm Mform)
        {
             Mform.EnablePanel(false);
            // Runs before the overview tab is added below, so it sees the tab set as it was on
            // entry.
            Mform.SaveMainTabState();
            // Adding only when absent keeps the tab from being added a second time when this
            // method runs again.
            if (!Mform.MainTab.TabPages.Contains(Mform.BiaoDuanInFoTB))
            {
                Mform.MainTab.TabPages.Add(Mform.BiaoDuanInFoTB);
            }
            Mform.MainTab.SelectedTab = Mform.BiaoDuanInFoTB;
            // The hint is posted at level 2; the validator below posts its result at level 0.
            Mform.SetXiTongmessage(2, "项目概况操作说明：右侧有*号标志的为必填项！");
            Mform.State_obj.CurrentState = SysState.XMGK;
            Mform.SetStatePic();

            return true;
        }


        /// <summary>
        /// Checks each required cell of ZBinfoTable and marks each row it can locate with image 0
        /// when the cell fails and image 1 when it passes. It counts failures in Mform.errorCount
        /// and posts one message that names the missing fields. Returns true only when no check
        /// failed. When flag is true, the ZhaoBiaoDL cell is neither checked nor re-marked.
        /// </summary>
        public static bool IsCanOutFromXMGK(BelleTix.ZBMainForm Mform, CzcTable.CzcTable ZBinfoTable,bool flag = false)
        {
            // Collects a field label followed by a comma and a newline for each failed text check;
            // the tail is trimmed at the end.
            string messageBoxCS = "";
            bool flags = true;
            // Output slots for GetVariablePosition, shared by every check below; their values are
            // used only right after a lookup returns true.
            int row = 0;
            int column = 0;
            // Reset here so the count covers only this pass; each failed check adds exactly one.
            Mform.errorCount = 0;
            // Each block below follows one pattern. An empty cell counts an error, clears flags,
            // appends its label and sets the row image to 0. A filled cell sets the image to 1, so
            // a row corrected since the last pass loses its error mark. If GetVariablePosition
            // cannot find the name, the error still counts but no row is marked.
            if (ZBinfoTable.GetCellString("BiaoDuanBM") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "标段编号,\n";
                if (ZBinfoTable.GetVariablePosition("BiaoDuanBM", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {

                if (ZBinfoTable.GetVariablePosition("BiaoDuanBM", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }

            }
            if (ZBinfoTable.GetCellString("BiaoDuanMC") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "标段名称,\n";
                if (ZBinfoTable.GetVariablePosition("BiaoDuanMC", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("BiaoDuanMC", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }

            // Only this check also treats a null cell as missing; the other text checks compare
            // with the empty string alone.
            if (ZBinfoTable.GetCellString("Xmlb") == null || ZBinfoTable.GetCellString("Xmlb") == "" )
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "项目类别,\n";
                if (ZBinfoTable.GetVariablePosition("Xmlb", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("Xmlb", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("JianSheDW") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "建设单位,\n";
                if (ZBinfoTable.GetVariablePosition("JianSheDW", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("JianSheDW", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);
                }
            }
            // With flag set, this branch is skipped and the else branch does nothing either. The
            // ZhaoBiaoDL row then keeps whatever image it already had and adds no error.
            if (ZBinfoTable.GetCellString("ZhaoBiaoDL") == "" && !flag)
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "招标代理,\n";
                if (ZBinfoTable.GetVariablePosition("ZhaoBiaoDL", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                // Testing flag first means GetVariablePosition is not even called for ZhaoBiaoDL
                // when the agent check is switched off.
                if (!flag && ZBinfoTable.GetVariablePosition("ZhaoBiaoDL", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("Zlyq") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "质量要求,\n";
                if (ZBinfoTable.GetVariablePosition("Zlyq", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("Zlyq", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            // Numeric cells are checked by value: a limit price of zero or below fails.
            if (ZBinfoTable.GetCellDouble("XianJia") <= 0)
            {
                Mform.errorCount++;
                flags = false;

                if (ZBinfoTable.GetVariablePosition("XianJia", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("XianJia", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }


            // The planned duration is read as an integer; zero or a negative number of days fails.
            if (ZBinfoTable.GetCellInt("Jhgq") <= 0)
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "计划工期,\n";
                if (ZBinfoTable.GetVariablePosition("Jhgq", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("Jhgq", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            // A document fee of zero fails as well, so the cell must hold a positive amount.
            if (ZBinfoTable.GetCellDouble("ZBFile_fee") <= 0)
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "招标文件费用,\n";
                if (ZBinfoTable.GetVariablePosition("ZBFile_fee", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("ZBFile_fee", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);
                }
            }
            // Date cells are only tested for emptiness here, not for the space-separated layout
            // that SaveFromGUI2DB later splits.
            if (ZBinfoTable.GetCellString("ZBFileDate") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "招标文件发售时间,\n";
                if (ZBinfoTable.GetVariablePosition("ZBFileDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("ZBFileDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("DaYiDate") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "答疑时间,\n";
                if (ZBinfoTable.GetVariablePosition("DaYiDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("DaYiDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("DYEndDate") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "答疑结束时间,\n";
                if (ZBinfoTable.GetVariablePosition("DYEndDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("DYEndDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("TbjzTime") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "投标结束时间,\n";
                if (ZBinfoTable.GetVariablePosition("TbjzTime", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("TbjzTime", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }

            //开标地点

            if (ZBinfoTable.GetCellString("KaiBiaoPlace") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "开标地点,\n";
                if (ZBinfoTable.GetVariablePosition("KaiBiaoPlace", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("KaiBiaoPlace", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            //开标时间
            if (ZBinfoTable.GetCellString("KaiBiaoDate") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "开标时间,\n";
                if (ZBinfoTable.GetVariablePosition("KaiBiaoDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("KaiBiaoDate", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            //保证金交纳方式	
            if (ZBinfoTable.GetCellString("BZJAllowJiaoNa") == "")
            {
                // This control is checked by its cell text here, while SaveFromGUI2DB reads its
                // list selection id as a bit mask.
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "保证金交纳方式,\n";
                if (ZBinfoTable.GetVariablePosition("BZJAllowJiaoNa", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("BZJAllowJiaoNa", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }


            //编制人
            if (ZBinfoTable.GetCellString("BZR") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "编制人,\n";
                if (ZBinfoTable.GetVariablePosition("BZR", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("BZR", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            if (ZBinfoTable.GetCellString("BZR_ShangGangZheng") == "")
            {
                Mform.errorCount++;
                flags = false;
                messageBoxCS = messageBoxCS + "编制人上岗证号,\n";
                if (ZBinfoTable.GetVariablePosition("BZR_ShangGangZheng", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 0);

                }
            }
            else
            {
                if (ZBinfoTable.GetVariablePosition("BZR_ShangGangZheng", ref column, ref row))
                {
                    ZBinfoTable.SetRowImage(row, 1);

                }
            }
            // Length - 2 drops the comma and newline after the last label, which every non-empty
            // text ends with. For example, with BiaoDuanBM and BZR missing, "标段编号,\n编制人,\n"
            // becomes "标段编号,\n编制人" before the prefix is added.
            if (messageBoxCS != "")
            {
                messageBoxCS = "您还没有填写：" + messageBoxCS.Substring(0, messageBoxCS.Length - 2);
            }
           
            // Posted even when nothing is missing, in which case an empty string is sent at level
            // 0.
            Mform.SetXiTongmessage(0, messageBoxCS);
            return flags;
        }

        /// <summary>
        /// 把招标信息表中的数据保存到ZBInfo 实例中，并保存到DataLib中
        /// </summary>
        /// <param name="ZBinfoTable">招标信息表</param>
        /// <param name="zbinfo_obj">Zbinfo</param>
        /// <param name="datalib">DataLib</param>
        /// <returns>总是返回true</returns>
        public static bool SaveFromGUI2DB(CzcTable.CzcTable ZBinfoTable, BelleTix.ZBInfo zbinfo_obj,  BelleTix.DataLib datalib)
        {
            //将基本信息存储到zbinfo_obj
            zbinfo_obj.BiaoDuanMC = ZBinfoTable.GetCellString("BiaoDuanMC");
            // Each field goes to two places: a ZBInfo property and a DataLib entry keyed by name
            // with a type tag of "string", "bool" or "int". Numbers are stored in DataLib as their
            // ToString text.
            datalib.AddToDictionary("BiaoDuanMC", zbinfo_obj.BiaoDuanMC, "string");

            zbinfo_obj.BiaoDuanBM = ZBinfoTable.GetCellString("BiaoDuanBM");
            datalib.AddToDictionary("BiaoDuanBM", zbinfo_obj.BiaoDuanBM, "string");

            zbinfo_obj.Xmlb = ZBinfoTable.GetCellString("Xmlb");
            datalib.AddToDictionary("Xmlb", zbinfo_obj.Xmlb.ToString(), "string");

            zbinfo_obj.JianSheDW = ZBinfoTable.GetCellString("JianSheDW");
            datalib.AddToDictionary("JianSheDW", zbinfo_obj.JianSheDW, "string");
            // The construction-unit value is written a second time under the key Zbr.
            datalib.AddToDictionary("Zbr", zbinfo_obj.JianSheDW, "string");

            zbinfo_obj.ZhaoBiaoDL = ZBinfoTable.GetCellString("ZhaoBiaoDL");
            datalib.AddToDictionary("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL, "string");

            zbinfo_obj.XianJia = ZBinfoTable.GetCellDouble("XianJia");
            double nPrice=zbinfo_obj.XianJia;
            datalib.AddToDictionary("XianJia", zbinfo_obj.XianJia.ToString(), "string");
            // nPrice holds the same value as XianJia, so the XianJia and price entries get
            // identical text.
            datalib.AddToDictionary("price", nPrice.ToString(), "string");

            zbinfo_obj.Jhgq = ZBinfoTable.GetCellInt("Jhgq");
            datalib.AddToDictionary("Jhgq", zbinfo_obj.Jhgq.ToString(), "string");//工期

            zbinfo_obj.Zlyq = ZBinfoTable.GetCellString("Zlyq");
            datalib.AddToDictionary("Zlyq", zbinfo_obj.Zlyq, "string");//质量要求

            zbinfo_obj.HeTongWenBen = ZBinfoTable.GetCellString("HeTongWenBen");
            datalib.AddToDictionary("HeTongWenBen", zbinfo_obj.HeTongWenBen, "string");//合同文本
            zbinfo_obj.zhaobiaoType= ZBinfoTable.GetCellString("zhaobiaoType");
            datalib.AddToDictionary("zhaobiaoType", zbinfo_obj.zhaobiaoType, "string");

            zbinfo_obj.FabenBianhao = ZBinfoTable.GetCellString("FabenBianhao");
            datalib.AddToDictionary("FabenBianhao", zbinfo_obj.FabenBianhao, "string");//发包编号

            // TUZHI is read from the combo box's selected item rather than the cell text; only the
            // exact text 是 gives true.
            string pstrT = ZBinfoTable.GetComBoxSelItem("TUZHI");
            if (pstrT == "是")
            {
                datalib.AddToDictionary("TUZHI", "true", "bool");
                zbinfo_obj.bsupplyTuZhi = true;
            }
            else
            {
                datalib.AddToDictionary("TUZHI", "false", "bool");
                zbinfo_obj.bsupplyTuZhi = false;

            }
           

            // These yes/no cells map 是 to 1 on ZBInfo and "true" in DataLib. Any other text,
            // including empty, maps to 0 and "false".
            if (ZBinfoTable.GetCellString("IsZhengFuTouZi") == "是") { datalib.AddToDictionary("IsZhengFuTouZi", "true", "bool"); zbinfo_obj.IsZhengFuTouZi = 1; } else { datalib.AddToDictionary("IsZhengFuTouZi", "false", "bool"); zbinfo_obj.IsZhengFuTouZi = 0; }
            if (ZBinfoTable.GetCellString("IsAllZhengFuTouzi") == "是") { datalib.AddToDictionary("IsAllZhengFuTouzi", "true", "bool"); zbinfo_obj.IsAllZhengFuTouzi = 1; } else { datalib.AddToDictionary("IsAllZhengFuTouzi", "false", "bool"); zbinfo_obj.IsAllZhengFuTouzi = 0; }

            zbinfo_obj.BZR = ZBinfoTable.GetCellString("BZR");
            datalib.AddToDictionary("BZR", zbinfo_obj.BZR, "string");//编制人
            // Only the length of this list, 20, is used below, as the upper bound for the selected
            // index.
            string[] strBZR_ZhiCheng = { "101", "102", "103", "104", "201", "202", "203", "301", "302", "401", "402", "501", "502", "601", "602", "701", "702", "703", "801", "901" };
            int nSelIndex = ZBinfoTable.GetComBoxSelIndex("BZR_ZhiCheng");
            // The index is stored on every call, even when the text below is not.
            datalib.AddToDictionary("BZR_ZhiCheng_Index", nSelIndex.ToString(), "string");
            // An index under 20 stores the displayed text on ZBInfo and in DataLib. An index of 20
            // or more sets neither.
            if (nSelIndex < strBZR_ZhiCheng.Length)
            {
                zbinfo_obj.BZR_ZhhiCheng = ZBinfoTable.GetCellString("BZR_ZhiCheng");
                datalib.AddToDictionary("BZR_ZhiCheng", ZBinfoTable.GetCellString("BZR_ZhiCheng"), "string");//编制人
            }
            zbinfo_obj.BZR_ZhuCeZiGe = ZBinfoTable.GetCellString("BZR_ZhuCeZiGe");
            datalib.AddToDictionary("BZR_ZhuCeZiGe", zbinfo_obj.BZR_ZhuCeZiGe , "string");//编制人

            zbinfo_obj.BZR_ShangGangZheng = ZBinfoTable.GetCellString("BZR_ShangGangZheng");
            datalib.AddToDictionary("BZR_ShangGangZheng", zbinfo_obj.BZR_ShangGangZheng, "string");//编制人

            string pstr1 = ZBinfoTable.GetCellString("DaYiDate");
            // The text is split on single spaces. Token 1 must be a date in year-month-day form
            // and token 3 a time in hour:minute:second form, and token 2 is ignored. Text with
            // fewer than four tokens, or a part with fewer pieces, throws
            // IndexOutOfRangeException. Each piece is stored as the raw text that Split returns.
            if (!string.IsNullOrEmpty(pstr1))//答疑时间
            {
                string[] strTempArry = pstr1.Split(' ');
                string[] spstr = strTempArry[1].Split('-');
                string[] timeArry = strTempArry[3].Split(':');
                // The year piece is stored under the key Tbryqjzsj, while the other five pieces
                // use the Dayijz prefix.
                datalib.AddToDictionary("Tbryqjzsj", spstr[0], "string");//答疑截至Year
                datalib.AddToDictionary("DayijzMonth", spstr[1], "string");//答疑截至Moth
                datalib.AddToDictionary("DayijzDay", spstr[2], "string");//答疑截至Day
                datalib.AddToDictionary("Dayijzhour", timeArry[0], "string");//答疑截至hour
                datalib.AddToDictionary("DayijzMinute", timeArry[1], "string");//答疑截至Minute
                datalib.AddToDictionary("Dayijzsecond", timeArry[2], "string");//答疑截至second
            }
            // The whole text is stored even when it is empty and the split step was skipped.
            zbinfo_obj.DaYiDate = pstr1;
            datalib.AddToDictionary("DaYiDate", zbinfo_obj.DaYiDate, "string");

            zbinfo_obj.DYEndDate = ZBinfoTable.GetCellString("DYEndDate");
            datalib.AddToDictionary("DYEndDate", zbinfo_obj.DYEndDate, "string");

            zbinfo_obj.ZBFileDate = ZBinfoTable.GetCellString("ZBFileDate");
            datalib.AddToDictionary("ZBFileDate", zbinfo_obj.ZBFileDate, "string");

            string pstr = ZBinfoTable.GetCellString("TbjzTime");
            // Same layout rule and the same exception on short text as the DaYiDate split above,
            // writing the Tbjz keys.
            if (!string.IsNullOrEmpty(pstr))//投标截至
            {
                string[] strTempArry = pstr.Split(' ');
                string[] spstr = strTempArry[1].Split('-');
                string[] timeArry = strTempArry[3].Split(':');
                datalib.AddToDictionary("TbjzYear", spstr[0], "string");//投标截至Year
                datalib.AddToDictionary("TbjzMonth", spstr[1], "string");//投标截至Moth
                datalib.AddToDictionary("TbjzDay", spstr[2], "string");//投标截至Day
                datalib.AddToDictionary("Tbjzhour", timeArry[0], "string");//投标截至hour
                datalib.AddToDictionary("TbjzMinute", timeArry[1], "string");//投标截至Minute
                datalib.AddToDictionary("Tbjzsecond", timeArry[2], "string");//投标截至second
            }
            zbinfo_obj.TbjzTime = pstr;
            datalib.AddToDictionary("TbjzTime", zbinfo_obj.TbjzTime, "string");

            zbinfo_obj.KaiBiaoDate = ZBinfoTable.GetCellString("KaiBiaoDate");
            datalib.AddToDictionary("KaiBiaoDate", zbinfo_obj.KaiBiaoDate, "string");

            zbinfo_obj.KaiBiaoPlace = ZBinfoTable.GetCellString("KaiBiaoPlace");
            datalib.AddToDictionary("KaiBiaoPlace", zbinfo_obj.KaiBiaoPlace, "string");


            // Besides the place text, the combo's selected index is kept so the selection can be
            // matched by position.
            datalib.AddToDictionary("KaiBiaoPlaceIndex", ZBinfoTable.GetComBoxSelIndex("KaiBiaoPlace").ToString(), "string");

            



            zbinfo_obj.ZBFile_fee = ZBinfoTable.GetCellDouble("ZBFile_fee");
            datalib.AddToDictionary("ZBFile_fee", zbinfo_obj.ZBFile_fee.ToString(), "string");

            if (ZBinfoTable.GetCellString("IsNeedPMDB") == "是") { zbinfo_obj.IsNeedPMDB = 1; datalib.AddToDictionary("IsNeedPMDB", "true", "bool"); } else { zbinfo_obj.IsNeedPMDB = 0; datalib.AddToDictionary("IsNeedPMDB", "false", "bool"); }

            // The DataLib key is JieMiEnd_Minute, while the ZBInfo property is JeMiEnd_Minute.
            zbinfo_obj.JeMiEnd_Minute = ZBinfoTable.GetCellInt("JieMiEnd_Minute");
            datalib.AddToDictionary("JieMiEnd_Minute", zbinfo_obj.JeMiEnd_Minute.ToString(), "string");

            if (ZBinfoTable.GetCellString("IsUseYCPingBiao") == "是") { zbinfo_obj.IsUseYCPingBiao = 1; datalib.AddToDictionary("IsUseYCPingBiao", "true", "bool"); }
            else { datalib.AddToDictionary("IsUseYCPingBiao", "false", "bool"); zbinfo_obj.IsUseYCPingBiao = 0; }


            // Any text that starts with 是 counts as entrusted. Bzjwt and Bzjbwt are always written
            // as opposites.
            if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("是") == 0)//需要委托
            {
                zbinfo_obj.IsWeiTuo = 1;
                datalib.AddToDictionary("Bzjwt", "true", "bool");
                datalib.AddToDictionary("Bzjbwt", "false", "bool");
            }
            else
            {
                zbinfo_obj.IsWeiTuo = 0;
                datalib.AddToDictionary("Bzjwt", "false", "bool");
                datalib.AddToDictionary("Bzjbwt", "true", "bool");
            }

            // Only the exact value "否" gets the fixed receiving unit. Every other value, including
            // an empty one, goes to Remove(0, 4), which drops the first four characters and keeps
            // the rest as the unit name. A value shorter than four characters stores an empty
            // unit name.
            if (ZBinfoTable.GetCellString("IsWeiTuo") == "否")
            {
                datalib.AddToDictionary("WeiTuoDW", "南京市建设工程交易中心代收代退", "string");
            }
            else
            {
                string strWeiTuo = ZBinfoTable.GetCellString("IsWeiTuo");
                datalib.AddToDictionary("WeiTuoDW", strWeiTuo.Length < 4 ? "" : strWeiTuo.Remove(0, 4), "string");
            }


            // The deposit amount is stored on ZBInfo as a double and in DataLib as its text.
            zbinfo_obj.BZJMoney = ZBinfoTable.GetCellDouble("BZJMoney");
            datalib.AddToDictionary("BZJMoney", zbinfo_obj.BZJMoney.ToString(), "string");


            // All six payment-method flags are written as false first; the loop below then writes
            // true for each bit set in the selection id.
            datalib.AddToDictionary("Xj", "false", "bool");
            datalib.AddToDictionary("Yhbp", "false", "bool");
            datalib.AddToDictionary("Yhhp", "false", "bool");
            datalib.AddToDictionary("Zp", "false", "bool");
            datalib.AddToDictionary("Dh", "false", "bool");
            datalib.AddToDictionary("Yhbh", "false", "bool");
            // The selection id is a bit mask: bit 0 is Xj, 1 Yhbp, 2 Yhhp, 3 Zp, 4 Dh and 5 Yhbh.
            // It is also stored undecoded under BZJAllowJiaoNa with the int tag.
            int nSel = ZBinfoTable.GetListBoxSelId("BZJAllowJiaoNa");
            zbinfo_obj.BZJAllowJiaoNa = nSel;
            datalib.AddToDictionary("BZJAllowJiaoNa", zbinfo_obj.BZJAllowJiaoNa.ToString(), "int");
            // Each pass finds the highest set bit, writes its flag and subtracts that power of
            // two. For nSel = 5, the for loop stops at i = 3 because 8 > 5, so i becomes 2, Yhhp
            // is set and nSel drops to 1. The next pass stops at i = 1, so i becomes 0, Xj is set
            // and nSel drops to 0, which ends the loop.
            do
            {
                int i = 0;
                // The body is empty; the header only advances i until 2^i exceeds nSel.
                for (i =0; nSel >= Math.Pow(2, i); i++)
                {

                }
                i--;
                // For nSel of 0 or less, i ends at -1 and no flag is set. The subtraction below
                // then takes (int)Math.Pow(2, -1) = (int)0.5 = 0, so nSel is unchanged and the
                // while test ends the loop after one pass.
                if (i >= 0)
                {
                    // Bits above 5 match no case. They are still subtracted, so the loop goes on
                    // to the lower bits.
                    switch (i)
                    {
                        case 0:
                            datalib.AddToDictionary("Xj", "true", "bool");
                            ; break;
                        case 1:
                            datalib.AddToDictionary("Yhbp", "true", "bool");
                            ; break;
                        case 2:
                            datalib.AddToDictionary("Yhhp", "true", "bool");
                            ; break;
                        case 3:
                            datalib.AddToDictionary("Zp", "true", "bool");
                            ; break;
                        case 4:
                            datalib.AddToDictionary("Dh", "true", "bool");
                            ; break;
                        case 5:
                            datalib.AddToDictionary("Yhbh", "true", "bool");
                            ; break;
                    }
                }
                nSel = nSel - (int)Math.Pow(2, i);

            } while (nSel > 0);

            // No step reports failure. Bad date text throws an exception instead.
            return true;

        }
    }

    }
