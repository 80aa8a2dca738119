/*
 * Applies saved key/value pairs to the tender-info grid (ZBinfoTable), the qualification grid
 * (ZGPSTable), several form controls and the zbinfo_obj model, then drives the form's
 * economic-bid, signature-page, fee-rate and signing-panel events. NewValueLoaded handles one key
 * per call, and InitialPBBF rebuilds the layout of PBBFTable from the method text that grid holds.
 * The handlers build every path from CurrentPjInfo.SavePath plus names kept in datalib, so both
 * must be set before any button is used. The import and preview handlers share _stepFlag and
 * _closeAssistantFlag to close the helper window for the length of the operation and reopen it
 * afterwards.
 */
using CzcTable;
using LCFileBrowser;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection.Emit;
using System.Resources;
using System.Windows.Forms;
using testfuhe;
using ZTBCommonLib;

namespace BelleTix
{
    public partial class ZBMainForm : RibbonForm
    {
        #region NEW100 事件处理接收

        /// <summary>
        /// Handles a single key per call through an if/else chain on exact key text; keys that
        /// match no branch are ignored. Boolean-style keys compare against the exact string "true",
        /// so "True", "1" or null all take the false branch. For combo cells, true maps to index 0
        /// and false to index 1. Any exception is logged and swallowed, so a bad value affects only
        /// the current key and the caller is never told.
        /// </summary>
        public void NewValueLoaded(String key, String value, string type, string shuoming)
        {
            try
            {
                if (key == "BiaoDuanMC")
                {
                    // Grid cell first, then model; most text keys follow this same two-step
                    // pattern.
                    this.ZBinfoTable.SetCellString("BiaoDuanMC", value);
                    this.zbinfo_obj.BiaoDuanMC = value;
                }
                else if (key == "BiaoDuanBM")
                {
                    this.ZBinfoTable.SetCellString("BiaoDuanBM", value);
                    this.zbinfo_obj.BiaoDuanBM = value;
                }
                else if (key == "Xmlb")
                {
                    // Only the grid's combo index is set here; zbinfo_obj is left untouched for
                    // this key. Any value other than "建设项目" selects index 1.
                    if (value == "建设项目")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("Xmlb", 0);
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("Xmlb", 1);
                    }
                }
                else if (key == "JianSheDW")
                {
                    this.ZBinfoTable.SetCellString("JianSheDW", value);
                    this.zbinfo_obj.JianSheDW = value;
                }
                else if (key == "ZhaoBiaoDL")
                {
                    this.ZBinfoTable.SetCellString("ZhaoBiaoDL", value);
                    this.zbinfo_obj.ZhaoBiaoDL = value;
                }
                else if (key == "XianJia")
                {
                    // The cell is written before the parse. A non-numeric value such as "abc"
                    // therefore still shows in the grid, while Double.Parse throws and
                    // zbinfo_obj.XianJia keeps its old value. Double.Parse uses the current
                    // culture's number format.
                    this.ZBinfoTable.SetCellString("XianJia", value);
                    this.zbinfo_obj.XianJia = Double.Parse(value);
                }
                else if (key == "Jhgq")
                {
                    // Int32.Parse rejects decimals and empty text. On failure the cell has already
                    // been updated, but Jhgq has not.
                    this.ZBinfoTable.SetCellString("Jhgq", value);
                    this.zbinfo_obj.Jhgq = Int32.Parse(value);
                }
                else if (key == "Zlyq")
                {
                    this.ZBinfoTable.SetCellString("Zlyq", value);
                    this.zbinfo_obj.Zlyq = value;
                }
                else if (key == "HeTongWenBen")
                {
                    // Only the exact text "示范文本" selects index 0. The raw value is still stored in
                    // the model whatever index was chosen.
                    if (value == "示范文本")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("HeTongWenBen", 0);
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("HeTongWenBen", 1);
                    }
                    this.zbinfo_obj.HeTongWenBen = value;
                }
                else if (key == "zhaobiaoType")
                {
                    // GetVariablePosition fills the row and column of the cell named "PBBF"
                    // through the ref arguments. The combo edits below address that cell by these
                    // coordinates.
                    int _beginRow = 0;
                    int _beginCol = 0;
                    PBBFTable.GetVariablePosition("PBBF", ref _beginRow, ref _beginCol);
                    // For "公开招标" both method items are removed if present. For any other value
                    // they are added back. The Contains checks make repeated calls harmless: no
                    // item is duplicated, and no removal is attempted on a missing item.
                    if (value == "公开招标")
                    {
                        if (PBBFTable.ComBoxContainsItem(_beginRow, _beginCol, "经评审的最低投标价法"))
                        {
                            PBBFTable.RemoveComBoxItem(_beginRow, _beginCol, "经评审的最低投标价法");
                        }
                        if (PBBFTable.ComBoxContainsItem(_beginRow, _beginCol, "综合评估法"))
                        {
                            PBBFTable.RemoveComBoxItem(_beginRow, _beginCol, "综合评估法");
                        }
                        this.ZBinfoTable.SetComBoxSelIndex("zhaobiaoType", 0);
                    }
                    else
                    {
                        if (PBBFTable.ComBoxContainsItem(_beginRow, _beginCol, "综合评估法") == false)
                        {
                            // Both items are inserted at index 0, so the second insert pushes the
                            // first down. When both were missing, the list ends up starting with
                            // "经评审的最低投标价法", then "综合评估法".
                            PBBFTable.InsertComBoxItem(_beginRow, _beginCol, "综合评估法", 0);
                        }
                        if (PBBFTable.ComBoxContainsItem(_beginRow, _beginCol, "经评审的最低投标价法") == false)
                        {

                            PBBFTable.InsertComBoxItem(_beginRow, _beginCol, "经评审的最低投标价法", 0);
                        }
                        this.ZBinfoTable.SetComBoxSelIndex("zhaobiaoType", 1);
                    }
                    this.zbinfo_obj.zhaobiaoType = value;
                    // The raw value is written into the same cell after its combo index has been
                    // set, so the cell ends up holding the value text itself.
                    this.ZBinfoTable.SetCellString("zhaobiaoType", value);
                }
                else if (key == "Jslh")
                {
                    // IsAllowLHT is stored as 1 or 0 rather than as a bool. The grid is not
                    // updated for this key.
                    if (value == "true")
                    {
                        this.zbinfo_obj.IsAllowLHT = 1;
                    }
                    else
                    {
                        this.zbinfo_obj.IsAllowLHT = 0;
                    }
                }
                else if (key == "xhfzzm")
                {
                    if (value == "true")
                    {
                        this.zbinfo_obj.xhfzzm = 1;
                    }
                    else
                    {
                        this.zbinfo_obj.xhfzzm = 0;
                    }
                }
                else if (key == "FabenBianhao")
                {
                    // Each listed template name writes itself to the cell, and any other value
                    // writes "邀请招标综合范本". The assignment at the end of this branch then writes the
                    // raw value over it, so the cell finally holds value whichever branch ran.
                    if (value == "公开招标综合范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "公开招标综合范本");
                    }
                    else if (value == "公开招标资格预审范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "公开招标资格预审范本");
                    }
                    else if (value == "公开招标商务能力预审范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "公开招标商务能力预审范本");
                    }
                    else if (value == "邀请招标最低价范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "邀请招标最低价范本");
                    }
                    else if (value == "邀请招标资格预审范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "邀请招标资格预审范本");
                    }
                    else if (value == "邀请招标商务能力预审范本")
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "邀请招标商务能力预审范本");
                    }
                    else
                    {
                        this.ZBinfoTable.SetCellString("FabenBianhao", "邀请招标综合范本");
                    }
                    this.zbinfo_obj.FabenBianhao = value;
                    // Globalspace.FabenBianhao is a shared static, so the chosen template also
                    // becomes visible to code outside this form.
                    Globalspace.FabenBianhao = value;
                    this.ZBinfoTable.SetCellString("FabenBianhao", value);
                }
                else if (key == "TUZHI")
                {
                    // Besides the combo and the model flag, this key enables or disables
                    // tuzhiPanel so the panel follows the saved choice.
                    if (value == "true")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("TUZHI", 0);
                        this.zbinfo_obj.bsupplyTuZhi = true;
                        this.tuzhiPanel.Enabled = true;
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("TUZHI", 1);
                        this.zbinfo_obj.bsupplyTuZhi = false;
                        this.tuzhiPanel.Enabled = false;
                    }
                }
                else if (key == "IsZhengFuTouZi")
                {
                    if (value == "true")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsZhengFuTouZi", 0);
                        this.zbinfo_obj.IsZhengFuTouZi = 1;
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsZhengFuTouZi", 1);
                        this.zbinfo_obj.IsZhengFuTouZi = 0;
                    }
                }
                else if (key == "IsAllZhengFuTouzi")
                {
                    if (value == "true")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsAllZhengFuTouzi", 0);
                        this.zbinfo_obj.IsAllZhengFuTouzi = 1;
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsAllZhengFuTouzi", 1);
                        this.zbinfo_obj.IsAllZhengFuTouzi = 0;
                    }
                }
                else if (key == "BZR")
                {
                    this.ZBinfoTable.SetCellString("BZR", value);
                    this.zbinfo_obj.BZR = value;
                }
                else if (key == "BZR_ZhiCheng_Index")
                {
                    // The value is used directly as a combo index on the cell "BZR_ZhiCheng". A
                    // non-integer value throws and is logged.
                    this.ZBinfoTable.SetComBoxSelIndex("BZR_ZhiCheng", Int32.Parse(value));
                }
                else if (key == "BZR_ZhuCeZiGe")
                {
                    // Three-way mapping: "无职称" selects 0, "注册造价师" selects 1, and anything else
                    // selects 2. The model always keeps the raw text.
                    if (value == "无职称")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("BZR_ZhuCeZiGe", 0);
                    }
                    else if (value == "注册造价师")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("BZR_ZhuCeZiGe", 1);
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("BZR_ZhuCeZiGe", 2);
                    }
                    this.zbinfo_obj.BZR_ZhuCeZiGe = value;

                }
                else if (key == "BZR_ShangGangZheng")
                {
                    this.ZBinfoTable.SetCellString("BZR_ShangGangZheng", value);
                    this.zbinfo_obj.BZR_ShangGangZheng = value;
                }
                else if (key == "DaYiDate")
                {
                    this.ZBinfoTable.SetCellString("DaYiDate", value);
                    this.zbinfo_obj.DaYiDate = value;
                }
                else if (key == "DYEndDate")
                {
                    this.ZBinfoTable.SetCellString("DYEndDate", value);
                    this.zbinfo_obj.DYEndDate = value;
                }
                else if (key == "ZBFileDate")
                {
                    this.ZBinfoTable.SetCellString("ZBFileDate", value);
                    this.zbinfo_obj.ZBFileDate = value;
                }
                else if (key == "TbjzTime")
                {
                    this.ZBinfoTable.SetCellString("TbjzTime", value);
                    this.zbinfo_obj.TbjzTime = value;
                }
                else if (key == "KaiBiaoDate")
                {
                    this.ZBinfoTable.SetCellString("KaiBiaoDate", value);
                    this.zbinfo_obj.KaiBiaoDate = value;
                }
                else if (key == "KaiBiaoPlaceIndex")
                {
                    // The stored value is an index applied to the cell "KaiBiaoPlace". Nothing is
                    // written to zbinfo_obj for this key.
                    this.ZBinfoTable.SetComBoxSelIndex("KaiBiaoPlace", Int32.Parse(value));
                }
                else if (key == "ZBFile_fee")
                {
                    this.ZBinfoTable.SetCellString("ZBFile_fee", value);
                    this.zbinfo_obj.ZBFile_fee = double.Parse(value);
                }
                else if (key == "IsNeedPMDB")
                {
                    // Only the combo index is restored for this key; the model is not changed.
                    if (value == "true")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsNeedPMDB", 0);
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsNeedPMDB", 1);
                    }

                }
                else if (key == "JieMiEnd_Minute")
                {
                    this.ZBinfoTable.SetCellString("JieMiEnd_Minute", value);
                    // The grid cell key "JieMiEnd_Minute" feeds the model property JeMiEnd_Minute
                    // exactly as spelled.
                    this.zbinfo_obj.JeMiEnd_Minute = Int32.Parse(value);
                }
                else if (key == "IsUseYCPingBiao")
                {
                    if (value == "true")
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsUseYCPingBiao", 0);
                        this.zbinfo_obj.IsUseYCPingBiao = 1;
                    }
                    else
                    {
                        this.ZBinfoTable.SetComBoxSelIndex("IsUseYCPingBiao", 1);
                        this.zbinfo_obj.IsUseYCPingBiao = 0;
                    }
                }
                else if (key == "WeiTuoSelId")
                {
                    // Convert.ToInt16 throws for text outside the Int16 range as well as for
                    // non-numeric text. Any positive index counts as delegated: for example "2"
                    // selects index 2 and sets IsWeiTuo to 1, while "0" sets it to 0.
                    int tempwtid = Convert.ToInt16(value);
                    this.ZBinfoTable.SetComBoxSelIndex("IsWeiTuo", tempwtid);
                    if (tempwtid > 0)
                    {
                        this.zbinfo_obj.IsWeiTuo = 1;
                    }
                    else
                    {
                        this.zbinfo_obj.IsWeiTuo = 0;
                    }
                }
                else if (key == "BZJMoney")
                {
                    this.ZBinfoTable.SetCellString("BZJMoney", value);
                    this.zbinfo_obj.BZJMoney = double.Parse(value);
                }
                else if (key == "BZJAllowJiaoNa")
                {
                    // The value is parsed twice, once for the list box selection and once for the
                    // model. If it is not an integer, the first parse throws and neither is set.
                    this.ZBinfoTable.SetListBoxSelId("BZJAllowJiaoNa", Int32.Parse(value));
                    this.zbinfo_obj.BZJAllowJiaoNa = Int32.Parse(value);
                }
                else if (key == "CaiWuCB")
                {
                    // ZGSCKXChecked runs after each of the three checkbox keys, so whatever
                    // depends on the checkbox combination is refreshed even when only one of those
                    // keys is loaded.
                    if (value == "true")
                        CaiWuCB.Checked = true;
                    else
                        CaiWuCB.Checked = false;
                    ZGSCKXChecked();
                }
                else if (key == "XinYuCB")
                {
                    if (value == "true")
                        XinYuCB.Checked = true;
                    else
                        XinYuCB.Checked = false;
                    ZGSCKXChecked();
                }
                else if (key == "QTYQCB")
                {
                    if (value == "true")
                        QTYQCB.Checked = true;
                    else
                        QTYQCB.Checked = false;
                    ZGSCKXChecked();
                }
                else if (key == "DYRT2")
                {
                    this.DYRT2.Text = value;
                }
                else if (key == "strlhtdoc")
                {
                    this.zbinfo_obj.strlhtdoc = value;
                }
                else if (key == "bDisplayAskMakeForm")
                {
                    if (value == "true")
                    {
                        this.zbinfo_obj.bDisplayAskMakeForm = true;
                    }
                    else
                    {
                        this.zbinfo_obj.bDisplayAskMakeForm = false;
                    }
                }
                else if (key == "valueTbrYq")
                {
                    this.zbinfo_obj.strTbrYq = value;
                    this.ZBinfoTable.SetCellString("valueTbrYq", value);
                }
                else if (key == "valueTbrTimeYqIndex")
                {
                    // FuncLib.GetInt converts the text to the index used on the cell
                    // "valueTbrTimeYq". The cell name drops the "Index" suffix of the key.
                    this.ZBinfoTable.SetComBoxSelIndex("valueTbrTimeYq", FuncLib.GetInt(value));
                }
                else if (key == "Zh")
                {
                    this.ZBinfoTable.SetCellString("Zh", value);
                }
                else if (key == "Hm")
                {
                    this.ZBinfoTable.SetCellString("Hm", value);
                }
                else if (key == "Skdw")
                {
                    this.ZBinfoTable.SetCellString("Skdw", value);
                }
                else if (key == "Khyh")
                {
                    this.ZBinfoTable.SetCellString("Khyh", value);
                }
                else if (key == "XuyqQyk")
                {
                    // ZGPSTable is addressed by fixed coordinates here: row 1, column 30 for this
                    // key, and row 1, column 34 for "QtyqQyk".
                    this.ZGPSTable.SetCellString(1, 30, value);
                }
                else if (key == "QtyqQyk")
                {
                    this.ZGPSTable.SetCellString(1, 34, value);
                }
                else if (key == "XinYuZXKCL")
                {
                    // Any non-empty value, null included, selects item 1 of the list in cell (1,
                    // 28). An empty string leaves the current selection as it is.
                    if (value != "")
                    {
                        this.ZGPSTable.SetListBoxSelId(1, 28, 1);
                    }
                }
                else if (key == "QTYQKCL4")
                {
                    // Same rule as above, applied to cell (1, 33).
                    if (value != "")
                    {
                        this.ZGPSTable.SetListBoxSelId(1, 33, 1);
                    }
                }
                else if (key == "Cwyq")
                {
                    // Unlike the keys above, this one goes to ZGPSTable by cell name rather than
                    // by coordinates.
                    this.ZGPSTable.SetCellString("CWYQ-ZYYQ", value);
                }
                else if (key == "ZBFileTB")
                {
                }
                else if (key == "ZBFW")
                {
                    zbinfo_obj.Zbfw = value;
                    this.ZBinfoTable.SetCellString("ZBFW", value);
                }
                else if (key == "PSYQ9")
                {
                    this.ZBinfoTable.SetCellString("PSYQ9", value);
                }
                else if (key == "KZJBFCB")
                {
                    // The index comes from FuncLib.GetInt and is set straight onto the combo box
                    // control, not onto a grid cell.
                    KZJBFCB.SelectedIndex = FuncLib.GetInt(value);
                }
                else if (key == "k2")
                {
                    K2TB.Text = value;
                }
                else if (key == "CurrentState")
                {
                }

            }
            catch (Exception e)
            {
                // Only the exception message is logged, so which key and which value failed is not
                // recorded.
                Log.WriteLog("ERROR:", e.Message);
            }
        }

        /// <summary>
        /// Picks one of three layouts from the text of the "PBBF" cell. Text containing "最低" is
        /// tested first, so text holding both "最低" and "综合" takes the first branch. Each branch
        /// shows or hides PBBFTable rows 3 to 18, locks or unlocks total cells, and swaps the ZDGB
        /// and ZHGB group boxes. It also builds pbbfname, the .cll template name, which is finally
        /// copied into the project folder if it is missing there.
        /// </summary>
        private void InitialPBBF()
        {
            string pbbfname = "";
            string filename_common = "";

            string pbbftext = this.PBBFTable.GetCellString("PBBF");
            if (pbbftext.Contains("最低"))
            {
                // An exact match uses the text as the file name; any other text in this branch
                // gets the "公开招标" prefix. For example, "经评审的最低投标价法" gives "经评审的最低投标价法.cll".
                if (pbbftext == "经评审的最低投标价法")
                {
                    pbbfname = pbbftext + ".cll";
                    this.PBBFTable.Rows[3].Visible = false;
                    this.PBBFTable.Rows[4].Visible = false;
                    this.PBBFTable.Rows[5].Visible = false;
                }
                else
                {
                    pbbfname = "公开招标" + pbbftext + ".cll";
                    // The flag is read from datalib under "tigong". In this branch, the shared
                    // steps further down set row 10 visible afterwards, so row 10 ends up visible
                    // whatever the flag holds.
                    if (datalib.GetStringFromKey("tigong") == "true")
                    {
                        this.PBBFTable.Rows[10].Visible = true;
                    }
                    else
                        this.PBBFTable.Rows[10].Visible = false;
                    this.PBBFTable.Rows[3].Visible = false;
                    this.PBBFTable.Rows[4].Visible = true;
                    // Sets the combo at row 1, column 4 to index 0 and enables "xysgzzsj". The
                    // two-stage branch sets index 1 there and disables the cell.
                    this.PBBFTable.SetComBoxSelIndex(1, 4, 0);
                    PBBFTable.SetCellEnable("xysgzzsj", true);
                    this.PBBFTable.Rows[5].Visible = false;
                }

                this.PBBFTable.SetComBoxSelIndex("TechAB", 0);
                PBBFTable.SetCellEnable("TechAB", false);
                PBBFTable.SetCellEnable("PriceTotalBt", false);
                PBBFTable.SetCellEnable("OtherTotalBt", false);

                // In the lowest-price layout all totals are read-only and their buttons disabled,
                // and TechAB is fixed at index 0.
                PBBFTable.SetCellReadOnly("TechTotal", true);
                PBBFTable.SetCellReadOnly("PriceTotal", true);
                PBBFTable.SetCellReadOnly("OtherTotal", true);
                PBBFTable.SetCellReadOnly("DesignAndReview", true);

                this.PBBFTable.Rows[6].Visible = false;
                this.PBBFTable.Rows[7].Visible = false;
                this.PBBFTable.Rows[8].Visible = false;
                this.PBBFTable.Rows[9].Visible = false;
                this.PBBFTable.Rows[10].Visible = true;
                this.PBBFTable.Rows[11].Visible = false;
                this.PBBFTable.Rows[12].Visible = false;
                this.PBBFTable.Rows[13].Visible = false;

                // The lowest-price controls (TechPFLXZDCB, ZDGB) are shown and the composite ones
                // (TechPFLXCB, ZHGB) hidden. ZDGB is docked to fill the space ZHGB leaves.
                TechPFLXZDCB.Visible = true;
                TechPFLXCB.Visible = false;
                ZHGB.Visible = false;
                ZDGB.Visible = true;
                ZDGB.Dock = DockStyle.Fill;

                ShiGongHZCB.Visible = false;
                LB1.Visible = true;
                LB3.Visible = false;
                LB4.Visible = false;
                SGZJTB.Visible = false;

                LB1.Text = "技术标评审类型";
                LB2.Text = "";
                this.PBBFTable.Rows[17].Visible = true;
                this.PBBFTable.Rows[18].Visible = false;
            }
            else if (pbbftext.Contains("综合"))
            {
                if (pbbftext == "综合评估法")
                {
                    pbbfname = pbbftext + ".cll";
                    this.PBBFTable.Rows[3].Visible = false;
                    this.PBBFTable.Rows[6].Visible = false;
                    this.PBBFTable.Rows[5].Visible = false;// 两阶段选项删除
                    PBBFTable.SetCellEnable("ManageTotalBt", true);
                }
                else
                {
                    this.PBBFTable.Rows[3].Visible = false;
                    this.PBBFTable.Rows[6].Visible = true;
                    this.PBBFTable.Rows[5].Visible = false;
                    // Rows 7 and 8 are nested: row 7 shows only when "CaiyongSecondSection" is
                    // "是", and row 8 only when that holds and "sgzzsjpsff" is also "评分制".
                    if (PBBFTable.GetCellString("CaiyongSecondSection") == "是")
                    {
                        PBBFTable.Rows[7].Visible = true;
                        if (PBBFTable.GetCellString("sgzzsjpsff") == "评分制")
                        {
                            PBBFTable.Rows[8].Visible = true;
                        }
                        else
                        {
                            PBBFTable.Rows[8].Visible = false;
                        }
                    }
                    else
                    {
                        PBBFTable.Rows[7].Visible = false;
                        PBBFTable.Rows[8].Visible = false;
                    }
                    // Any composite text other than exactly "综合评估法" gets the "公开招标" prefix. For
                    // example, "X综合" gives "公开招标X综合.cll".
                    pbbfname = "公开招标" + pbbftext + ".cll";
                    PBBFTable.SetCellEnable("ManageTotalBt", true);
                }

                ZHGB.Visible = true;
                // A splitter distance of 1 collapses the first panel of SGContainer almost
                // completely.
                SGContainer.SplitterDistance = 1;

                TechPFLXZDCB.Visible = false;
                TechPFLXCB.Visible = true;
                // The composite layout fixes TechAB at index 1 and disables it, the opposite of
                // the other two layouts. It also unlocks TechTotal and PriceTotal for editing.
                this.PBBFTable.SetComBoxSelIndex("TechAB", 1);
                PBBFTable.SetCellEnable("TechAB", false);

                this.PBBFTable.Rows[4].Visible = false;
                this.PBBFTable.Rows[9].Visible = true;
                this.PBBFTable.Rows[10].Visible = false;
                this.PBBFTable.Rows[11].Visible = true;
                this.PBBFTable.Rows[12].Visible = true;
                this.PBBFTable.Rows[13].Visible = true;

                PBBFTable.SetCellReadOnly("TechTotal", false);
                PBBFTable.SetCellReadOnly("PriceTotal", false);
                // Both outcomes of this test keep OtherTotal read-only, so the project type does
                // not change it here.
                if (ZBinfoTable.GetCellString("Xmlb") == "电力居配")
                {
                    PBBFTable.SetCellReadOnly("OtherTotal", true);
                }
                else
                {
                    PBBFTable.SetCellReadOnly("OtherTotal", true);
                }

                PBBFTable.SetCellEnable("PriceTotalBt", true);
                PBBFTable.SetCellEnable("ManageTotalBt", true);
                PBBFTable.SetCellEnable("OtherTotalBt", true);
                PBBFTable.SetCellEnable("TechTotalBt", true);

                ZDGB.Visible = false;
                ZHGB.Visible = true;
                ZHGB.Dock = DockStyle.Fill;

                ShiGongHZCB.Visible = true;
                LB1.Visible = true;
                LB3.Visible = true;
                LB4.Visible = true;
                SGZJTB.Visible = true;

                LB1.Text = "施工组织设计得分汇总方式";
                LB2.Text = "技术标评审类型";
                this.PBBFTable.Rows[17].Visible = false;
                this.PBBFTable.Rows[18].Visible = false;
            }
            else
            {
                // Any text containing neither keyword lands here and always gets the "公开招标"
                // prefix.
                pbbfname = "公开招标" + pbbftext + ".cll";
                //下面为直接带入“公开招标两阶段（最低）”范本
                
                ZHGB.Visible = true;
                SGContainer.SplitterDistance = 1;
                TechPFLXZDCB.Visible = false;
                TechPFLXCB.Visible = true;
                this.PBBFTable.SetCellEnable("TechAB", true);
                this.PBBFTable.Rows[3].Visible = false;
                this.PBBFTable.Rows[4].Visible = true;
                //两阶段法施工组织评审类型固定为评分制
                this.PBBFTable.SetComBoxSelIndex(1, 4, 1);
                PBBFTable.SetCellEnable("xysgzzsj", false);
                this.PBBFTable.Rows[5].Visible = false;
                this.PBBFTable.Rows[6].Visible = false;
                this.PBBFTable.Rows[7].Visible = false;
                this.PBBFTable.Rows[8].Visible = false;
                this.PBBFTable.Rows[9].Visible = false;
                // Unlike the lowest-price branch, nothing later overrides row 10 here, so the
                // "tigong" flag decides its visibility.
                if (datalib.GetStringFromKey("tigong") == "true")
                {
                    this.PBBFTable.Rows[10].Visible = true;
                }
                else
                {
                    this.PBBFTable.Rows[10].Visible = false;
                }
                this.PBBFTable.Rows[11].Visible = false;
                this.PBBFTable.Rows[12].Visible = true;
                this.PBBFTable.Rows[13].Visible = true;

                this.PBBFTable.SetComBoxSelIndex("TechAB", 0);
                PBBFTable.SetCellEnable("TechAB", false);
                PBBFTable.SetCellEnable("PriceTotalBt", true);
                //两阶段评估不用参合综合评估部分
                PBBFTable.SetCellEnable("OtherTotalBt", false);

                PBBFTable.SetCellReadOnly("TechTotal", true);
                PBBFTable.SetCellReadOnly("PriceTotal", true);
                PBBFTable.SetCellReadOnly("OtherTotal", true);
                PBBFTable.SetCellReadOnly("DesignAndReview", true);

                TechPFLXZDCB.Visible = true;
                TechPFLXCB.Visible = false;
                ZHGB.Visible = false;
                ZDGB.Visible = true;
                ZDGB.Dock = DockStyle.Fill;

                ShiGongHZCB.Visible = false;
                LB1.Visible = true;
                LB3.Visible = false;
                LB4.Visible = false;
                SGZJTB.Visible = false;
                //两阶段先进行最低评估法
                LB1.Text = "技术标评审类型";

                LB2.Text = "";
                // Rows 17 and 18 tell the layouts apart: the lowest-price layout shows 17, this
                // layout shows 18, and the composite layout hides both.
                this.PBBFTable.Rows[17].Visible = false;
                this.PBBFTable.Rows[18].Visible = true;
            }

            // groupBox3 is only ever shown by this method, never hidden. Once one of these PBBF
            // values has been seen, it stays visible.
            if ((this.zbinfo_obj.PBBF == 2) || (this.zbinfo_obj.PBBF == 4) || (this.zbinfo_obj.PBBF == 5) || (this.zbinfo_obj.PBBF == 7))
            {
                this.groupBox3.Visible = true;
            }

            // The template lives under the program folder in "文字部分", and the working copy sits in
            // the project's save path with the same name.
            filename_common = CurrentPjInfo.SavePath + "\\" + pbbfname;
            string t_path = exepath + "\\文字部分\\" + pbbfname;
            // An existing project copy is never overwritten, so edits already saved in it are
            // kept. File.Copy is called without overwrite, which is fine because the target was
            // just checked to be absent. The message appears only when both the project copy and
            // the template are missing.
            if (File.Exists(filename_common) == false)
            {
                if (File.Exists(t_path))
                {
                    File.Copy(t_path, filename_common);
                    return;
                }
                MessageBox.Show(t_path + "不存在");
            }
        }

        #endregion

        /// <summary>
        /// If the step helper is open, it is closed for the import and reopened afterwards;
        /// _closeAssistantFlag remembers that it was closed.
        /// </summary>
        private void ImportJingjibiaoBt_Click(object sender, EventArgs e)
        {
            if (_stepFlag)
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }

            if (JingJiBiaoMS.ImportJingJiBiao(this))
            {
                // A successful import marks the bill PDF as not generated and enables the delete
                // and preview buttons that act on the imported bill.
                this.pdfInfo.JingjiBiaoPDF = false;
                DeleteGclBt.Enabled = true;
                PreviewJingjiBiaoBt.Enabled = true;
            }

            if (_closeAssistantFlag)
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }
        }

        /// <summary>
        /// Every accepted file becomes signatureAttachment.pdf in the project folder, replacing any
        /// earlier import. Images are rendered into a PDF, PDFs are copied, and the remaining
        /// allowed types (.doc, .docx) go through Print.
        /// </summary>
        private void btn_importSignature_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "导入编制人及复核人加盖执业印章页";
            dialog.Filter = "文件类型(*.doc;*.docx;*.pdf;*.jpg;*.jpeg;*.bmp;*.png;*.gif;)" +
                "|*.doc;*.docx;*.pdf;*.jpg;*.jpeg;*.bmp;*.png;*.gif;";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            try
            {
                // pdf文件拷贝一份pdf扩展名的文件，word文件转成pdf
                string strEx = Path.GetExtension(dialog.FileName).ToLowerInvariant();
                // 原文档
                string strSignatureFile = dialog.FileName;
                // 目标文档
                string strDestFile = CurrentPjInfo.SavePath + "\\signatureAttachment.pdf";
                // The extension is lower-cased first, so ".JPG" or ".PNG" also go to the
                // image branch.
                if (".jpeg" == strEx || ".jpg" == strEx || ".bmp" == strEx || ".png" == strEx || ".gif" == strEx)
                {
                    // The OtherTemp folder under the project path is prepared before the image
                    // conversion runs.
                    ZTBCommonLib.FileImage.GetDir(this.CurrentPjInfo.SavePath + "\\OtherTemp", true);
                    if (!CreateImgPDF(strSignatureFile, strDestFile))
                    {
                        LogClass.WriteException("直接将图片：" + strSignatureFile + "，转换成PDF文件失败！");
                        MessageBox.Show("添加附件失败，请重新导入！");
                        return;
                    }
                }
                else if (strEx.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    File.Copy(strSignatureFile, strDestFile, true);
                }
                else
                {
                    // Print receives the MessageForm and returns the destination path, which
                    // replaces strDestFile. The form is closed once Print returns.
                    MessageForm messageForm = new MessageForm();
                    // 将附件文件转成PDF文件处理
                    strDestFile = Print(strSignatureFile, messageForm, strDestFile);
                    messageForm.Close();
                }
                MessageBox.Show("成功导入，点击预览查看！");
            }
            catch
            {
                // Any exception in the conversion or copy ends here with a generic message, and
                // nothing is logged.
                MessageBox.Show("添加失败，请重新导入！");
            }
        }

        /// <summary>
        /// 从图片生成PDF文件
        /// </summary>
        /// <param name="strImgFile">要转换的图片文件</param>
        /// <param name="strPDF">要生成的PDF文件</param>
        /// <param name="strTitle">生成的PDF名称</param>
        /// <returns></returns>
        public static bool CreateImgPDF(string strImgFile, string strPDF, string strTitle = null)
        {
            try
            {
                if (!System.IO.File.Exists(strImgFile))
                {
                    return false;
                }

                // An A4 page is 595 by 842 points. With 60-point side margins and 50-point top and
                // bottom margins, the usable area is 475 by 742 points, matching the 120 and 100
                // subtracted below.
                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 60f, 60f, 50.0f, 50.0f);
                iTextSharp.text.pdf.PdfWriter writer = null;
                try
                {
                    // Any existing output is deleted first; the FileStream is then opened with
                    // FileMode.Create.
                    if (System.IO.File.Exists(strPDF))
                    {
                        ZTBCommonLib.FileImage.DelFileOrFolder(true, strPDF);
                    }

                    writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, new System.IO.FileStream(strPDF, System.IO.FileMode.Create));
                    document.Open();
                }
                catch (Exception exp)
                {
                    document.Close();
                    LogClass.ExceptionLog(exp);
                    return false;
                }

                try
                {
                    // The System.Drawing image is loaded only to read its pixel size. iTextSharp
                    // reads the file again for the content it places. If GetImage returns null, no
                    // image is added before the document is closed.
                    System.Drawing.Image img1 = ZTBCommonLib.FileImage.GetImage(strImgFile);
                    if (img1 != null)
                    {
                        iTextSharp.text.Image img2 = iTextSharp.text.Image.GetInstance(strImgFile);
                        // ScaleToFit below resets the scale, so the final size comes from the fit
                        // box, not from this 24 percent.
                        img2.ScalePercent(24f);
                        float pageHeigth = document.PageSize.Height - 100f;
                        // The box shrinks to the image's pixel size when that is smaller, so small
                        // images are not enlarged. For example, a 300x200 image gets a 300x200
                        // box, while a 2000x1000 image gets the 475x742 box and, keeping its
                        // aspect ratio, is placed at 475x237.5 points.
                        if (img1.Height < pageHeigth)
                        {
                            pageHeigth = img1.Height;
                        }
                        float pageWidth = document.PageSize.Width - 120f;
                        if (img1.Width < pageWidth)
                        {
                            pageWidth = img1.Width;
                        }

                        img2.ScaleToFit(pageWidth, pageHeigth);
                        img2.Alignment = iTextSharp.text.Image.ALIGN_CENTER;

                        document.Add(img2);
                    }
                    // The document is closed before the writer, finishing the PDF content first.
                    document.Close();
                    writer.Close();
                    return true;
                }
                catch (Exception exp2)
                {
                    document.Close();
                    writer.Close();
                    LogClass.ExceptionLog(exp2);
                    return false;
                }
            }
            catch (Exception exp3)
            {
                LogClass.ExceptionLog(exp3);
                return false;
            }
        }

        private void DeleteGclBt_Click_1(object sender, EventArgs e)
        {
            // The buttons are disabled only when the delete reports success, so a failed delete
            // leaves them enabled.
            if (JingJiBiaoMS.DeleteGcl(this))
            {
                DeleteGclBt.Enabled = false;
                PreviewJingjiBiaoBt.Enabled = false;
            }
        }

        private void Bt_ChangeFl_Click(object sender, EventArgs e)
        {
            // The bill file name comes from datalib under "ZBJingjibiaopath" and is resolved
            // against the project save path. If the file is missing, the handler does nothing.
            string strzb = datalib.GetStringFromKey("ZBJingjibiaopath");
            string fullpath_zb = CurrentPjInfo.SavePath + "\\" + strzb;
            if (!File.Exists(fullpath_zb))
            {
                return;
            }
            else
            {
                bool flag = JingJiBiaoMS.ChangeFeiLv(CurrentPjInfo, datalib, fullpath_zb);
                // The comparison step runs only after a successful rate change, and only for
                // projects whose PjType is "答疑文件".
                if (flag && CurrentPjInfo.PjType == "答疑文件")
                {
                    string dypath = datalib.GetStringFromKey("DYJingjibiaopath");
                    // The snapshot is taken only when the "上次经济标" folder does not exist yet. The
                    // copy is made after ChangeFeiLv has already written to the file, and
                    // DYJingjibiaopath is set to that same name. Once the folder exists, the name
                    // saved earlier under "DYJingjibiaopath" is used instead.
                    if (!Directory.Exists(CurrentPjInfo.SavePath + "\\上次经济标"))
                    {
                        Directory.CreateDirectory(CurrentPjInfo.SavePath + "\\上次经济标");
                        string dstpath = CurrentPjInfo.SavePath + "\\上次经济标\\" + strzb;
                        File.Copy(CurrentPjInfo.SavePath + "\\" + strzb, dstpath, true);
                        dypath = strzb;
                        datalib.AddToDictionary("DYJingjibiaopath", dypath, "string");
                    }
                    frmCheck f = new frmCheck();
                    f.Visible = true;
                    // frmCheck compares the current bill with the snapshot and writes the result
                    // to "工程量清单答疑.pdf" in the project folder. The form is disposed straight after
                    // CheckZb returns.
                    f.CheckZb(fullpath_zb, CurrentPjInfo.SavePath + "\\上次经济标\\" + dypath, CurrentPjInfo.SavePath + "\\工程量清单答疑.pdf");
                    f.Dispose();
                }
            }
        }

        private void PreviewJingjiBiaoBt_Click(object sender, EventArgs e)
        {
            if (_stepFlag)
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }

            // Regeneration is needed when the signed bill PDF is missing or the user answers Yes.
            // Answering No opens the existing file and skips generation.
            bool createGCLQDPDF = false;
            //已生成签章PDF时，不删除PDF，只要没有方法（导入 、系数变更） 去动每个经济标，则提示是否重新生成PDF文件
            string dest = CurrentPjInfo.SavePath + "\\签章文件\\" + this.datalib.GetStringFromKey("工程量清单PDF");
            if (File.Exists(dest))
            {
                if (System.Windows.Forms.MessageBox.Show("工程量清单的PDF文件已存在，是否重新生成？\r\n" +
                            "提示：如果未修改导入的工程量清单可点击“否”以节约您的时间！", strcaption, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    FuncLib.OpenClFileInOuter(this, dest);
                }
                else
                    createGCLQDPDF = true;
            }
            else
                createGCLQDPDF = true;

            // Because of short-circuit evaluation, CreateGCLQDPDF runs only when regeneration was
            // chosen. On success the dictionary is saved before the tab is refreshed.
            if (createGCLQDPDF && JingJiBiaoMS.CreateGCLQDPDF(this, true))
            {
                datalib.SaveValueDictionary();
                JingJiBiaoMS.ViewJingjiBiaoTab(this);
                // 经济标预览时，显示签章文件中pdf格式经济标文件
                dest = CurrentPjInfo.SavePath + "\\签章文件\\" + this.datalib.GetStringFromKey("工程量清单PDF");
                FuncLib.OpenClFileInOuter(this, dest);
            }

            if (_closeAssistantFlag)
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }
        }

        /// <summary>
        /// Each selection loads the rates for the selected node into FeiLvCell, reading them from
        /// the bill file named under "ZBJingjibiaopath".
        /// </summary>
        private void GcxxTV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode gcxx = GcxxTV.SelectedNode;
            if (gcxx == null)
                return;
            string strzb = datalib.GetStringFromKey("ZBJingjibiaopath");
            string fullpath_zb = CurrentPjInfo.SavePath + "\\" + strzb;
            ChangeFL.DisplayDWGC(gcxx, fullpath_zb, FeiLvCell);
        }

        private void FeiLvCell_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Every single cell edit writes the whole grid back to the bill file straight away;
            // there is no separate save step.
            TreeNode gcxx = GcxxTV.SelectedNode;
            if (gcxx == null)
                return;
            string strzb = datalib.GetStringFromKey("ZBJingjibiaopath");
            string fullpath_zb = CurrentPjInfo.SavePath + "\\" + strzb;
            // The "规费税金" node saves to the fees-and-taxes rates. Any other node saves to the
            // safety rates. Both use the parent node's ToolTipText as the identifier. A unit
            // project node has no parent: DisplayDWGC shows its fees-and-taxes rates, so they are
            // saved under its own ToolTipText.
            if (gcxx.Parent == null)
            {
                ChangeFL.SaveGfsj(fullpath_zb, gcxx.ToolTipText, FeiLvCell);
                return;
            }
            if (gcxx.Text == "规费税金")
            {
                ChangeFL.SaveGfsj(fullpath_zb, gcxx.Parent.ToolTipText, FeiLvCell);
                return;
            }
            ChangeFL.SaveAqsg(fullpath_zb, gcxx.Parent.ToolTipText, FeiLvCell);
        }

        private void GFModel_OnFileSelected(string strpath)
        {
            // File picks are ignored unless the system is in the SIGN state, and directory paths
            // are ignored.
            if (State_obj.CurrentState != SysState.SIGN)
                return;
            if (Directory.Exists(strpath))
            {
                return;
            }
            // The open-file panel is shown before the file is opened into it.
            GFModel.ShowOpenFilePanel();
            OpenClFileInSpecialPanel(strpath, false, GFModel.pOpenFilePanel);
        }
    }
}
