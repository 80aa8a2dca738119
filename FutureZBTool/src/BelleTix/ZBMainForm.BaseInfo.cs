/*
 * Builds the starting state of the form's spreadsheet cells and property tables in one pass
 * through InitCell. It first localizes and sets fonts on the cell controls, puts five of them into
 * fixed CellArray slots, then clears, unhooks, styles and text-styles those slots by position.
 * After that it rebuilds eight property tables from empty, using one shared row counter r:
 * ZBinfoTable, PBBFTable, ZGPSTable and HLXTable1 to HLXTable5. Column 0 holds a read-only label,
 * column 1 the value and column 2 a button or hint. Only the first three tables bind cells to
 * variable names, and any call that addresses a cell by name works only after that row's
 * SetCellVariable has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CZCtrlLib;

namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Takes no arguments and returns nothing; every effect lands on form fields. The phase
        /// order matters. Cells must be placed in CellArray before the reset and style loops read
        /// it. Each table must be sized with SetRows before any row index is used, because every
        /// later call addresses rows by number. Each table is first cut to zero rows and cleared,
        /// so a second call rebuilds it from scratch rather than appending to it.
        /// </summary>
        public void InitCell()
        {
            // Handles queued window messages before the long setup starts. Any handler that runs
            // here still sees the form as it was before InitCell changed anything.
            Application.DoEvents();
            Log.WriteLog("message", "初始化CellArray");
            // The culture string is read once, outside the try block, and reused for the two cells
            // below and for every slot in the CellArray loop, so all localized controls get the
            // same choice. Only "CHT" and "ENU" pick their own codes. Any other value, including
            // null (an == comparison with null is simply false), falls to the final else and gets
            // 2052.
            string culture = FuncLib.GetCultureInfo();
            // Only the two LocalizeControl pairs are guarded here. If NBiaoShuCell.LocalizeControl
            // throws, PZCell.LocalizeControl in the same branch is skipped, the failure is written
            // to the log, and setup carries on with the fonts.
            try
            {
                if (culture == "CHT")
                {
                    NBiaoShuCell.LocalizeControl(1028);
                    PZCell.LocalizeControl(1028);
                }
                else if (culture == "ENU")
                {
                    NBiaoShuCell.LocalizeControl(1033);
                    PZCell.LocalizeControl(1033);
                }
                else
                {
                    NBiaoShuCell.LocalizeControl(2052);
                    PZCell.LocalizeControl(2052);
                }

            }
            catch (Exception)
            {
                Log.WriteLog("message", "未能正常初始化语言环境");
            }

            // Each of the five cells looks up the 宋体 font index through its own FindFontIndex,
            // then passes that index with 11 to SetDefaultFont. The lookup is done per control, so
            // each one uses the index its own font list reports. These calls sit outside the try
            // block, so an exception here leaves InitCell before any table is built.
            JingJiHLCell.SetDefaultFont(JingJiHLCell.FindFontIndex("宋体", 1), 11);
            SGGLCell.SetDefaultFont(SGGLCell.FindFontIndex("宋体", 1), 11);
            SGCell.SetDefaultFont(SGCell.FindFontIndex("宋体", 1), 11);
            QtCell.SetDefaultFont(QtCell.FindFontIndex("宋体", 1), 11);
            ZHCell.SetDefaultFont(ZHCell.FindFontIndex("宋体", 1), 11);


            // The slot numbers are positions the rest of this method relies on. Slot 9 is passed
            // to SetCellStyle2, slots 11 and 12 to SetCellStyle3, slot 13 to SetCellStyle4, and
            // slot 11 is the one the reset loop skips. Slots not assigned here keep whatever
            // CellArray already holds, which is why the loops below check for null.
            CellArray[4] = SGGLCell; // 施工管理
            CellArray[9] = SGCell; // 施工
            CellArray[11] = ZHCell; // 工程量清单
            // Slots 12 and 13 take QtCell and JingJiHLCell. Moving either to another index would
            // change which style routine they get further down.
            CellArray[12] = QtCell;
            CellArray[13] = JingJiHLCell;


            // Walks slots 1 through 13; slot 0 is never touched by this method. For each non-null
            // slot it may clear content, detaches four event handlers, and applies the same
            // three-way culture choice used above.
            for (int i = 1; i < 14; i++)
            {
                if (CellArray[i] != null)
                {
                    // Slot 11 (ZHCell) keeps its content. Every other non-null slot in the range
                    // is emptied by ResetContent before it is styled.
                    if (i != 11)
                    {
                        CellArray[i].ResetContent();
                    }
                    // Removing the MenuCommand, AllowSizeCol, AllowDelCell and KeyDownEvent
                    // delegates with -= detaches these four handlers from each non-null slot.
                    // Removing a delegate that was never attached changes nothing, so a first call
                    // is unaffected. Nothing in this method attaches them again.
                    CellArray[i].MenuCommand -= new AxCELL50Lib._DCell2000Events_MenuCommandEventHandler(CellMenuCommand);
                    CellArray[i].AllowSizeCol -= new AxCELL50Lib._DCell2000Events_AllowSizeColEventHandler(m_AllowSizeCol);
                    CellArray[i].AllowDelCell -= new AxCELL50Lib._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
                    CellArray[i].KeyDownEvent -= new AxCELL50Lib._DCell2000Events_KeyDownEventHandler(CellKeyDown);
                    // Same culture branch as the try block, repeated per slot. Here an exception
                    // from LocalizeControl is not caught and ends InitCell.
                    if (culture == "CHT")
                    {
                        CellArray[i].LocalizeControl(1028);
                    }
                    else if (culture == "ENU")
                    {
                        CellArray[i].LocalizeControl(1033);
                    }
                    else
                    {
                        CellArray[i].LocalizeControl(2052);
                    }
                }
            }
            // Slots 1 to 8 get the generic SetCellStyle when filled. Of the slots assigned above,
            // only slot 4 (SGGLCell) falls in this range. Slot 10 gets no style call in this
            // method.
            for (int i = 1; i <= 8; i++)
            {
                if (CellArray[i] != null)
                    SetCellStyle(CellArray[i]);
            }
            // Slots 9, 11, 12 and 13 are styled without a null check. They rely on the cell fields
            // that were just stored into them.
            SetCellStyle2(CellArray[9]);

            SetCellStyle3(CellArray[11]);
            SetCellStyle3(CellArray[12]);
            SetCellStyle4(CellArray[13]);

            // Runs after all resets and style calls, so it reaches every cell of sheet 0 in each
            // non-null slot, using the row and column counts that sheet has at that moment.
            // GetRows(0) and GetCols(0) are re-read on every loop test. A slot with 40 rows and 10
            // columns costs 400 SetCellTextStyle calls.
            for (int i = 1; i < 14; i++)
            {
                if (CellArray[i] != null)
                {
                    for (int j = 0; j < CellArray[i].GetRows(0); j++)
                    {
                        for (int i2 = 0; i2 < CellArray[i].GetCols(0); i2++)
                        {
                            // The argument order is column, then row. The inner variable i2 is the
                            // column, so within each row the columns are visited left to right.
                            CellArray[i].SetCellTextStyle(i2, j, 0, 2);
                        }
                    }
                }
            }
            int r = 0;
            // 检查结果表
            CheckResultTable.SetRows(0);
            r = 0;
            // 项目基本信息栏目
            Log.WriteLog("message", "项目基本信息");
            // Every table is rebuilt the same way: SetAddandMinusPicture(2, 3), then SetRows(0)
            // and Rows.Clear() to drop all existing rows, then SetRows with the exact count the
            // code below fills. Here 36 rows become indices 0 to 35. Index 0 is a caption, 1–14
            // hold project data, 15 is a caption, 16–19 describe the preparer, 20 is a caption,
            // 21–33 cover bidding and opening, and 34–35 are hidden. Adding a row means raising
            // this count.
            ZBinfoTable.SetAddandMinusPicture(2, 3);
            ZBinfoTable.SetRows(0);
            ZBinfoTable.Rows.Clear();
            ZBinfoTable.SetRows(36);
            // Row 0 is a caption. SetCellEnable is called on it with column indices -1, 0 and 1,
            // each set to false; no other caption in this table gets these calls.
            ZBinfoTable.SetCaptionRow(r, "项目基本情况");
            ZBinfoTable.SetCellEnable(-1, r, false);
            ZBinfoTable.SetCellEnable(0, r, false);
            ZBinfoTable.SetCellEnable(1, r, false);
            // From here each data row follows one pattern. The label goes in column 0 and is made
            // read-only. The value in column 1 gets a type where needed and is bound by
            // SetCellVariable. SetRowImage(r, 0) and a blue value colour are optional. r++ ends
            // the row; without it, the next row's calls would overwrite this one.
            r++;
            ZBinfoTable.SetCellString(0, r, "标段名称");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "BiaoDuanMC");
            ZBinfoTable.SetRowImage(r, 0);
            // Row 1 is the only row in this table whose column 2 is locked with SetCellReadOnly.
            ZBinfoTable.SetCellReadOnly(2, r, true);
            // ForeColor is set straight on the DataGridView cell style of column 1. It changes
            // text colour only, not editability.
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "标段编号");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.SetCellVariable(1, r, "BiaoDuanBM");
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "项目类别");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // For combo cells the type is set first, then items are added in display order.
            // SetComBoxSelIndex(1, r, 0) then picks the first item added, here 建设项目.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "建设项目");
            ZBinfoTable.AddComBoxItem(1, r, "电力居配");
            ZBinfoTable.AddComBoxItem(1, r, "其他项目");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "Xmlb");
            r++;
            ZBinfoTable.SetCellString(0, r, "建设单位");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "JianSheDW");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "招标代理");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "ZhaoBiaoDL");
            ZBinfoTable.SetRowImage(r, 0);
            r++;
            // The label states the amount in 万元. The money cell starts at "0" before it is bound
            // to XianJia.
            ZBinfoTable.SetCellString(0, r, "本标段最高限价（万元）");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeMoney));
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.SetCellString(1, r, "0");
            ZBinfoTable.SetCellVariable(1, r, "XianJia");
            r++;
            ZBinfoTable.SetCellString(0, r, "计划工期（天）");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // typeAccount is used for the day count of the planned duration. No default value is
            // written.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            ZBinfoTable.SetCellVariable(1, r, "Jhgq");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "质量要求");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "Zlyq");
            ZBinfoTable.SetRowImage(r, 0);
            // 质量要求 is one of the few free-text values given a preset; the user can overwrite it.
            ZBinfoTable.SetCellString(1, r, "符合国家标准要求");
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "采用的合同范本形式");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "示范文本");
            ZBinfoTable.AddComBoxItem(1, r, "自拟文本");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "HeTongWenBen");
            r++;
            ZBinfoTable.SetCellString(0, r, "招标方式");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "公开招标");
            ZBinfoTable.AddComBoxItem(1, r, "邀请招标");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "zhaobiaoType");
            r++;
            ZBinfoTable.SetCellString(0, r, "采用范本编号");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // Only one item is added, so index 0 is the only choice this combo offers.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "公开招标综合范本");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "FabenBianhao");
            r++;
            ZBinfoTable.SetCellString(0, r, "是否提供图纸");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "是");
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "TUZHI");
            r++;
            ZBinfoTable.SetCellString(0, r, "是否市和区（县）财政全额投资项目");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            // The yes/no combos in this block all add 是 first, so index 0 makes 是 their default.
            ZBinfoTable.AddComBoxItem(1, r, "是");
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "IsAllZhengFuTouzi");
            r++;
            ZBinfoTable.SetCellString(0, r, "是否本市各级政府投资工程建设项目");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "是");
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "IsZhengFuTouZi");
            r++;

            // Row 15 is the second caption. Unlike row 0, it gets no SetCellEnable calls.
            ZBinfoTable.SetCaptionRow(r, "招标文件编制人");
            r++;
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellString(0, r, "招标文件的编制人姓名");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "BZR");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "招标文件的编制人注册资格");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "无职称");
            ZBinfoTable.AddComBoxItem(1, r, "注册造价师");
            ZBinfoTable.AddComBoxItem(1, r, "造价员");
            // Index 1 selects the second item added, 注册造价师, rather than the first.
            ZBinfoTable.SetComBoxSelIndex(1, r, 1);
            ZBinfoTable.SetCellVariable(1, r, "BZR_ZhuCeZiGe");
            r++;
            ZBinfoTable.SetCellString(0, r, "招标文件的编制人职称");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            // Twenty titles are added in order. SetComBoxSelIndex(1, r, 0) further down makes
            // 高级工程师 the default, and it runs after the variable is bound.
            ZBinfoTable.AddComBoxItem(1, r, "高级工程师");
            ZBinfoTable.AddComBoxItem(1, r, "工程师");
            ZBinfoTable.AddComBoxItem(1, r, "助理工程师");
            ZBinfoTable.AddComBoxItem(1, r, "技术员");
            ZBinfoTable.AddComBoxItem(1, r, "高级经济师");
            ZBinfoTable.AddComBoxItem(1, r, "经济师");
            ZBinfoTable.AddComBoxItem(1, r, "助理经济师");
            ZBinfoTable.AddComBoxItem(1, r, "总工程师");
            ZBinfoTable.AddComBoxItem(1, r, "副总工程师");
            ZBinfoTable.AddComBoxItem(1, r, "教授");
            ZBinfoTable.AddComBoxItem(1, r, "副教授");
            ZBinfoTable.AddComBoxItem(1, r, "高级建筑师");
            ZBinfoTable.AddComBoxItem(1, r, "建筑师");
            ZBinfoTable.AddComBoxItem(1, r, "高级讲师");
            ZBinfoTable.AddComBoxItem(1, r, "讲师");
            ZBinfoTable.AddComBoxItem(1, r, "高级会计师");
            ZBinfoTable.AddComBoxItem(1, r, "会计师");
            ZBinfoTable.AddComBoxItem(1, r, "助理会计师");
            ZBinfoTable.AddComBoxItem(1, r, "高级工艺美术师");
            ZBinfoTable.AddComBoxItem(1, r, "高级审计师");
            ZBinfoTable.SetCellVariable(1, r, "BZR_ZhiCheng");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            r++;
            ZBinfoTable.SetCellString(0, r, "编制人的上岗证号");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "BZR_ShangGangZheng");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCaptionRow(r, "招标与开标");
            r++;
            ZBinfoTable.SetCellString(0, r, "招标文件发售时间");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // The four dates and times use typeDateTime with no preset value, so they start empty
            // until the user or other code fills them.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDateTime));
            ZBinfoTable.SetCellVariable(1, r, "ZBFileDate");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "答疑时间");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDateTime));
            ZBinfoTable.SetCellVariable(1, r, "DaYiDate");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "答疑结束时间");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDateTime));
            ZBinfoTable.SetCellVariable(1, r, "DYEndDate");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;


            ZBinfoTable.SetCellString(0, r, "投标结束时间");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDateTime));
            ZBinfoTable.SetCellVariable(1, r, "TbjzTime");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;

            ZBinfoTable.SetCellString(0, r, "开标时间");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDateTime));
            // Unlike the dates above it, 开标时间 has its value cell disabled with SetCellEnable(1, r,
            // false), so it cannot be edited from this table.
            ZBinfoTable.SetCellEnable(1, r, false);
            ZBinfoTable.SetCellVariable(1, r, "KaiBiaoDate");
            ZBinfoTable.SetRowImage(r, 0);
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "开标地点");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // The opening place is picked from seven fixed combo entries and bound to
            // KaiBiaoPlace.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心（江东中路265号一楼）");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心浦口分中心（浦口区江浦街道象山路4号 浦口市民中心B幢5楼）");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心江宁分中心（江宁区东山街道杨家圩路2号B区4楼）");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心六合分中心");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心高淳分中心（南京市高淳区淳溪镇康乐路195号高淳区政务服务中心二楼218) ");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心高淳分中心（南京市高淳区淳溪镇康乐路195号高淳区政务服务中心三楼316）");
            ZBinfoTable.AddComBoxItem(1, r, "南京市公共资源交易中心溧水分中心");
            ZBinfoTable.SetCellVariable(1, r, "KaiBiaoPlace");
            ZBinfoTable.SetRowImage(r, 0);
            r++;
            // The label text is long, so its cell gets WrapMode True. The table is cast to
            // DataGridView to reach Rows[r].Cells[0].Style.
            ZBinfoTable.SetCellString(0, r, "招标文件下载费用100元，工具使用费最高100元，平台使用费最高100元)");
            ((DataGridView)ZBinfoTable).Rows[r].Cells[0].Style.WrapMode = DataGridViewTriState.True;
            ZBinfoTable.SetCellTypeSetCellTextStyle(0, r, 0, 0);
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeMoney));
            ZBinfoTable.SetCellVariable(1, r, "ZBFile_fee");
            // The fee value is typeMoney but read-only in column 1, so the user cannot edit it
            // from here.
            ZBinfoTable.SetCellReadOnly(1, r, true);
            ZBinfoTable.SetRowImage(r, 0);
            // This call addresses the cell by variable name, so it only finds the cell because
            // ZBFile_fee was bound two calls earlier. The preset 300 equals the three charges of
            // at most 100 each named in the label: 100 + 100 + 100.
            ZBinfoTable.SetCellString("ZBFile_fee", "300");
            r++;
            ZBinfoTable.SetCellString(0, r, "是否需要项目经理答辩");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "是");
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "IsNeedPMDB");
            r++;
            ZBinfoTable.SetCellString(0, r, "投标人解密截止时间（分钟）");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeUpDown));
            // The up-down value is limited to 60 through 10000 minutes. No start value is written
            // here.
            ZBinfoTable.SetUpDownRange(1, r, 60, 10000);
            ZBinfoTable.SetCellVariable(1, r, "JieMiEnd_Minute");
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "是否采用远程评标");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "是");
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.SetComBoxSelIndex(1, r, 0);
            ZBinfoTable.SetCellVariable(1, r, "IsUseYCPingBiao");
            r++;


            // Another long label, so column 0 wraps in the same way as the fee row.
            ZBinfoTable.SetCellString(0, r, "是否委托市公共资源交易中心代收代退");
            ((DataGridView)ZBinfoTable).Rows[r].Cells[0].Style.WrapMode = DataGridViewTriState.True;
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZBinfoTable.AddComBoxItem(1, r, "否");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市公共资源交易中心代收代退");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市建设工程交易中心浦口分中心代收代退");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市公共资源交易中心江宁分中心代收代退");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市公共资源交易中心六合分中心代收代退");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市公共资源交易中心高淳分中心代收代退");
            ZBinfoTable.AddComBoxItem(1, r, "是，委托南京市公共资源交易中心溧水分中心代收代退");
            ZBinfoTable.SetCellVariable(1, r, "IsWeiTuo");
            // Index 1 selects the first 是 option, the second item added. The combo therefore
            // starts on an entrusting choice rather than 否, and the index is set after the
            // variable is bound.
            ZBinfoTable.SetComBoxSelIndex(1, r, 1);
            r++;
            ZBinfoTable.SetCellString(0, r, "需要缴纳的投标保证金（万元）");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeMoney));
            ZBinfoTable.SetCellVariable(1, r, "BZJMoney");
            ZBinfoTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZBinfoTable.SetCellString(0, r, "保证金允许交纳的方式");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            // A list box takes its items through the same AddComBoxItem call as a combo. Its
            // starting selection is then given by SetListBoxSelId with the number 28, which the
            // table control interprets.
            ZBinfoTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZBinfoTable.AddComBoxItem(1, r, "现金");
            ZBinfoTable.AddComBoxItem(1, r, "银行本票");
            ZBinfoTable.AddComBoxItem(1, r, "银行汇票");
            ZBinfoTable.AddComBoxItem(1, r, "转账支票");
            ZBinfoTable.AddComBoxItem(1, r, "电汇");
            ZBinfoTable.AddComBoxItem(1, r, "保函");
            ZBinfoTable.AddComBoxItem(1, r, "其他");
            ZBinfoTable.SetListBoxSelId(1, r, 28);
            ZBinfoTable.SetCellVariable(1, r, "BZJAllowJiaoNa");
            ZBinfoTable.SetRowImage(r, 0);
            r++;
            // Rows 34 and 35 get read-only labels and column 1 variable bindings but are hidden,
            // so they fill out the 36-row count without showing. No r++ follows the last one,
            // because r is reset to 0 for the next table.
            ZBinfoTable.SetCellString(0, r, "");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "");
            ZBinfoTable.Rows[r].Visible = false;
            r++;
            ZBinfoTable.SetCellString(0, r, "");
            ZBinfoTable.SetCellReadOnly(0, r, true);
            ZBinfoTable.SetCellVariable(1, r, "");
            ZBinfoTable.Rows[r].Visible = false;


            // 评标办法栏目
            Log.WriteLog("message", "评标办法");

            // Same rebuild pattern. PBBFTable gets 19 rows at indices 0 to 18. It has no caption
            // rows, and each row reads as one setting of the evaluation method.
            PBBFTable.SetAddandMinusPicture(2, 3);
            PBBFTable.SetRows(0);
            PBBFTable.Rows.Clear();




            PBBFTable.SetRows(19);
            // 评标办法
            r = 0;
            // Rows without a button still lock column 2 with SetCellReadOnly(2, r, true), so the
            // third column is read-only on every row of this table.
            PBBFTable.SetCellString(0, r, "评标方法类型");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "资格后审合理低价法");
            PBBFTable.AddComBoxItem(1, r, "资格后审经评审的最低投标价法");
            PBBFTable.AddComBoxItem(1, r, "资格后审综合评估法");
            PBBFTable.AddComBoxItem(1, r, "资格预审合理低价法");
            PBBFTable.AddComBoxItem(1, r, "资格预审经评审的最低投标价法");
            PBBFTable.AddComBoxItem(1, r, "资格预审综合评估法");
            // Index 0 makes 资格后审合理低价法, the first of six methods, the default. Each method name is
            // a combination of pre- or post-qualification with a scoring rule.
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "PBBF");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "技术标评标模式");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "明标");
            PBBFTable.AddComBoxItem(1, r, "暗标");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "TechAB");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "暗标编制要求");
            PBBFTable.SetCellReadOnly(0, r, true);
            // typeText gives a plain text value for the anonymous-bid requirements, bound to
            // AnBiaoBZYQ.
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(1, r, "AnBiaoBZYQ");
            r++;

            PBBFTable.SetCellString(0, r, "招标最低控制价评审");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "不使用最低控制价评审");
            PBBFTable.AddComBoxItem(1, r, "评审方法一");
            PBBFTable.AddComBoxItem(1, r, "评审方法二");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "KZJPSType");
            PBBFTable.SetCellReadOnly(2, r, true);
            // The "Bt" variable is bound in column 2, so column 1 keeps its own "KZJPSType" name.
            PBBFTable.SetCellVariable(2, r, "KZJPSTypeBt");
            r++;

            PBBFTable.SetCellString(0, r, "需要提供施工组织设计");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "需要");
            PBBFTable.AddComBoxItem(1, r, "不需要");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "xysgzzsj");
            PBBFTable.SetCellReadOnly(2, r, true);

            r++;
            PBBFTable.SetCellString(0, r, "是否去掉最高分和最低分评委数");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "去掉");
            PBBFTable.AddComBoxItem(1, r, "不去掉");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "TechPWLimit");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "是否采用两阶段评标");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "是");
            PBBFTable.AddComBoxItem(1, r, "否");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "CaiyongSecondSection");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "施工组织设计评审办法");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "合格制");
            PBBFTable.AddComBoxItem(1, r, "评分制");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "sgzzsjpsff");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "技术标评分是否带入第二阶段");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.AddComBoxItem(1, r, "是");
            PBBFTable.AddComBoxItem(1, r, "否");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "drerjieduan");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            // Score rows pair a text value in column 1 with a 详细设置 button in column 2. The button
            // cell is bound to a name ending in Bt (Btn on the next row), so it can be addressed
            // by name apart from the score value.
            PBBFTable.SetCellString(0, r, "施工组织设计分");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            PBBFTable.SetCellVariable(1, r, "TechTotal");
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "TechTotalBt");
            r++;
            PBBFTable.SetCellString(0, r, "施工组织设计和项目管理机构评审");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            PBBFTable.SetCellVariable(1, r, "DesignAndReview");
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "DesignAndReviewBtn");
            r++;
            PBBFTable.SetCellString(0, r, "投标人业绩评分");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            // ManageTotal is both disabled and read-only. The score shows but cannot be typed
            // into, and this row has no detail button.
            PBBFTable.SetCellVariable(1, r, "ManageTotal");
            PBBFTable.SetCellEnable(1, r, false);
            PBBFTable.SetCellReadOnly(1, r, true);
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;

            PBBFTable.SetCellString(0, r, "投标报价总得分");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            // PriceTotal is read-only in column 1, but the row still carries a detail button bound
            // to PriceTotalBt.
            PBBFTable.SetCellVariable(1, r, "PriceTotal");
            PBBFTable.SetCellReadOnly(1, r, true);
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "PriceTotalBt");
            r++;
            PBBFTable.SetCellString(0, r, "其它因素评审分");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            PBBFTable.SetCellVariable(1, r, "OtherTotal");
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "OtherTotalBt");
            r++;
            PBBFTable.SetCellString(0, r, "评标入围（本标段）");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "isNeedPbrw");
            PBBFTable.AddComBoxItem(1, r, "采用");
            PBBFTable.AddComBoxItem(1, r, "不采用");
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            // The two 入围 detail rows have no value of their own. Column 1 is read-only with no
            // variable, and the only bound cell is the column 2 button.
            PBBFTable.SetCellString(0, r, "评标入围条件");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellReadOnly(1, r, true);
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "PbrwtjBt");
            r++;
            PBBFTable.SetCellString(0, r, "评标入围方法和数量");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellReadOnly(1, r, true);
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            PBBFTable.SetCellString(2, r, "详细设置");
            PBBFTable.SetCellReadOnly(2, r, true);
            PBBFTable.SetCellVariable(2, r, "PbrwffslBt");
            r++;
            PBBFTable.SetCellString(0, r, "评标价设置");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1,r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "pbjszSelect");
            // The first item is the default. Its text writes the plain rule as 评标价 = 投标报价, and the
            // second item adds a credit rating as a further factor.
            PBBFTable.AddComBoxItem(1, r, "以投标报价为评审因素        评标价 = 投标报价");
            PBBFTable.AddComBoxItem(1, r, "以投标报价和信用评价       （使用南京市住建委信用评定分值）为评审因素");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellReadOnly(2, r, true);
            r++;
            PBBFTable.SetCellString(0, r, "分值构成");
            PBBFTable.SetCellReadOnly(0, r, true);
            PBBFTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellVariable(1, r, "fzgcSelect");
            // The score-composition choices mirror the 评标价设置 row above: price only, or price plus
            // credit rating.
            PBBFTable.AddComBoxItem(1, r, "以投标报价为评审因素");
            PBBFTable.AddComBoxItem(1, r, "以投标报价和信用评价为评审因素");
            PBBFTable.SetComBoxSelIndex(1, r, 0);
            PBBFTable.SetCellReadOnly(2, r, true);
            // 资格审查栏目
            Log.WriteLog("message", "资格审查");
            // ZGPSTable gets 35 rows at indices 0 to 34. Eight caption rows sit at 0, 2, 6, 13,
            // 16, 21, 25 and 31, and the other 27 rows are data: 35 − 8 = 27.
            ZGPSTable.SetAddandMinusPicture(2, 3);
            ZGPSTable.SetRows(0);
            ZGPSTable.Rows.Clear();

            ZGPSTable.SetRows(35);
            r = 0;
            ZGPSTable.SetCaptionRow(r, "方式选择");
            r++;
            ZGPSTable.SetCellString(0, r, "审查方式");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            ZGPSTable.AddComBoxItem(1, r, "预审");
            ZGPSTable.AddComBoxItem(1, r, "后审");
            // Index 1 selects 后审. The next call then disables the cell by variable name, so the
            // review mode stays fixed on post-qualification. That call only works because the name
            // was bound just before it.
            ZGPSTable.SetComBoxSelIndex(1, r, 1);
            ZGPSTable.SetCellVariable(1, r, "ShenChaFangShi");

            ZGPSTable.SetCellEnable("ShenChaFangShi", false);
            r++;
            ZGPSTable.SetCaptionRow(r, "项目管理机构条件");
            r++;

            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            // The 主要要求 rows in this table get no SetCellType, so their values keep the table's
            // default cell type as free text.
            ZGPSTable.SetCellVariable(1, r, "XMGLJG-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "证书材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XMGLJG-ZSCL");
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.AddComBoxItem(1, r, "养老保险证明");
            ZGPSTable.AddComBoxItem(1, r, "职称证书");
            r++;
            ZGPSTable.SetCellString(0, r, "其他材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XMGLJG-QTCL");
            r++;
            ZGPSTable.SetCaptionRow(r, "项目负责人条件");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-ZYCL");
            r++;
            ZGPSTable.SetCellString(0, r, "中心库材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-ZXKCL");
            ZGPSTable.AddComBoxItem(1, r, "建造师证书");
            ZGPSTable.AddComBoxItem(1, r, "安全生产考核合格证");
            // Some material lists also get SetListBoxMustSelId. Its numeric argument, like the one
            // given to SetListBoxSelId, is interpreted inside the table control.
            ZGPSTable.SetListBoxMustSelId(1, r, 1);
            r++;
            ZGPSTable.SetCellString(0, r, "证书材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-ZSCL");
            ZGPSTable.AddComBoxItem(1, r, "养老保险证明");
            ZGPSTable.AddComBoxItem(1, r, "身份证");
            ZGPSTable.AddComBoxItem(1, r, "职称证书");
            ZGPSTable.AddComBoxItem(1, r, "学历证书");
            r++;
            ZGPSTable.SetCellString(0, r, "养老保险开始时间");
            ZGPSTable.SetCellReadOnly(0, r, true);
            // The two pension dates use typeDate, not the typeDateTime used for the bidding times,
            // and both values are shown in blue.
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDate));
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-YLStartDate");
            ZGPSTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZGPSTable.SetCellString(0, r, "养老保险结束时间");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeDate));
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-YLEndDate");
            ZGPSTable.Rows[r].Cells[1].Style.ForeColor = Color.Blue;
            r++;
            ZGPSTable.SetCellString(0, r, "其他材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XMJLTJ-QTCL");
            r++;
            ZGPSTable.SetCaptionRow(r, "企业资质条件");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "QYZZTJ-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "证书材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "QYZZTJ-ZSCL");
            ZGPSTable.AddComBoxItem(1, r, "营业执照");
            ZGPSTable.AddComBoxItem(1, r, "资质证书");
            ZGPSTable.AddComBoxItem(1, r, "安全生产许可证");
            ZGPSTable.AddComBoxItem(1, r, "信用手册");
            // This list gets both calls, with the required-selection value given before the
            // starting selection.
            ZGPSTable.SetListBoxMustSelId(1, r, 11);
            ZGPSTable.SetListBoxSelId(1, r, 15);
            r++;
            ZGPSTable.SetCaptionRow(r, "近年完成的类似项目");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "JNLSXM-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "年份要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "JNLSXM-NFYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "证书材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "JNLSXM-ZSCL");
            ZGPSTable.AddComBoxItem(1, r, "中标通知书（或进场交易证明书）");
            ZGPSTable.AddComBoxItem(1, r, "合同协议书");
            ZGPSTable.AddComBoxItem(1, r, "工程接收证书（工程竣工验收证书）");
            ZGPSTable.SetListBoxSelId(1, r, 7);
            r++;
            ZGPSTable.SetCellString(0, r, "其他材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "JNLSXM-QTCL");
            r++;
            ZGPSTable.SetCaptionRow(r, "财务要求");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "CWYQ-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "年份要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "CWYQ-NFYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "会计报表材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "CWYQ-KJBBCL");
            ZGPSTable.AddComBoxItem(1, r, "经会计师事务所或审计机构审计的财务会计报表");
            r++;
            ZGPSTable.SetCaptionRow(r, "信誉要求");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XYYQ-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "年份要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XYYQ-NFYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "诉讼及仲裁情况");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "XYYQ-SSJZCQK");
            ZGPSTable.AddComBoxItem(1, r, "法院或仲裁机构作出的判决、仲裁等有关法律文书");
            r++;
            ZGPSTable.SetCellString(0, r, "中心库材料");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "XYYQ-ZXKCL");
            ZGPSTable.AddComBoxItem(1, r, "工程获奖证书");
            r++;
            ZGPSTable.SetCellString(0, r, "其他（可增加）");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "XYYQ-QTYQ");
            // The two 其他（可增加） rows are preset with example certificate text that the user can
            // replace.
            ZGPSTable.SetCellString(1, r, "重合同守信用企业、银行资信等级等信誉证书");
            r++;
            ZGPSTable.SetCaptionRow(r, "其他要求");
            r++;
            ZGPSTable.SetCellString(0, r, "主要要求");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "QTYQ-ZYYQ");
            r++;
            ZGPSTable.SetCellString(0, r, "在建项目和新接项目情况");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            ZGPSTable.SetCellVariable(1, r, "QTYQ-ZJXM");
            ZGPSTable.AddComBoxItem(1, r, "中标通知书（或进场交易证明书）和合同协议书（如未开工不需提供）");
            r++;
            ZGPSTable.SetCellString(0, r, "其他（可增加）");
            ZGPSTable.SetCellReadOnly(0, r, true);
            ZGPSTable.SetCellVariable(1, r, "QTYQ-QTYQ");
            ZGPSTable.SetCellString(1, r, "安全、质量、环保等管理体系认证证书");
            r++;

            // The five HLX tables set up alternative reasonableness scoring methods. None of them
            // calls SetCellVariable, so no cell in them can be addressed by variable name, and the
            // shared counter r restarts at 0 for each one.
            Log.WriteLog("message", "合理性评标办法");
            r = 0;
            // HLXTable1 has 6 rows: description, review scope, base-value method, discount,
            // deviation threshold and points per item.
            HLXTable1.SetAddandMinusPicture(2, 3);
            HLXTable1.SetRows(0);
            HLXTable1.Rows.Clear();
            HLXTable1.SetRows(6);
            HLXTable1.SetCellString(0, r, "评标办法描述");
            HLXTable1.SetCellReadOnly(0, r, true);
            // The description spans columns 1 and 2 as read-only text, so the first row shows the
            // rule and takes no input.
            HLXTable1.SetCellString(1, r, "对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值大于百分之多少的每条扣多少分");
            HLXTable1.SetCellReadOnly(1, r, true);
            HLXTable1.SetCellReadOnly(2, r, true);
            r++;
            HLXTable1.SetCellString(0, r, "评审范围");
            HLXTable1.SetCellReadOnly(0, r, true);
            HLXTable1.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable1.AddComBoxItem(1, r, "所有清单");
            HLXTable1.AddComBoxItem(1, r, "选定清单");
            HLXTable1.SetComBoxSelIndex(1, r, 0);
            // The scope row puts a 选择清单 button in column 2. Unlike the PBBFTable buttons, it is
            // not set read-only here.
            HLXTable1.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            HLXTable1.SetCellString(2, r, "选择清单");
            r++;
            HLXTable1.SetCellString(0, r, "计算基准值的方法");
            HLXTable1.SetCellReadOnly(0, r, true);
            HLXTable1.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            // Four ways to compute the base value, with 平均值 as the default. In HLXTable1 column 1
            // stays editable, while HLXTable2 to HLXTable4 lock the same combo to its default.
            HLXTable1.AddComBoxItem(1, r, "平均值");
            HLXTable1.AddComBoxItem(1, r, "标底值");
            HLXTable1.AddComBoxItem(1, r, "最低值");
            HLXTable1.AddComBoxItem(1, r, "次低值");
            HLXTable1.SetComBoxSelIndex(1, r, 0);
            HLXTable1.SetCellReadOnly(2, r, true);
            r++;
            HLXTable1.SetCellString(0, r, "基准值的下浮百分比");
            HLXTable1.SetCellReadOnly(0, r, true);
            HLXTable1.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable1.SetCellReadOnly(2, r, true);
            // Column 2 of the parameter rows holds read-only hint text that explains the value
            // entered beside it.
            HLXTable1.SetCellString(2, r, "在采用平均值/标底值/最低值/次低值计算出基准值之后，再乘以一个下浮率得到最终的基准值");
            r++;
            HLXTable1.SetCellString(0, r, "偏离基准值的百分比");
            HLXTable1.SetCellReadOnly(0, r, true);
            HLXTable1.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable1.SetCellReadOnly(2, r, true);
            r++;
            HLXTable1.SetCellString(0, r, "每出现一条扣多少分(分)");
            HLXTable1.SetCellReadOnly(0, r, true);
            HLXTable1.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable1.SetCellReadOnly(2, r, true);
            HLXTable1.SetCellString(2, r, "每出现一条清单与基准值偏差率绝对值大于‘偏离基准值的百分比’时扣除该项设置的分数");

            // HLXTable2 has 9 rows. It scores by the share that the total price of the deviating
            // items takes of a chosen base price, rather than counting items.
            HLXTable2.SetAddandMinusPicture(2, 3);
            HLXTable2.SetRows(0);
            HLXTable2.Rows.Clear();
            HLXTable2.SetRows(9);
            r = 0;
            HLXTable2.SetCellString(0, r, "评标办法描述");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellReadOnly(1, r, true);
            HLXTable2.SetCellReadOnly(2, r, true);
            HLXTable2.SetCellString(1, r, "对评审范围清单（选定、所有）清单逐条评审,计算所有与其基准值的偏差率的绝对值超过偏差率的清单的合价总合占投标报价的百分比，按百分比扣分。");
            r++;
            HLXTable2.SetCellString(0, r, "评审范围");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable2.AddComBoxItem(1, r, "所有清单");
            HLXTable2.AddComBoxItem(1, r, "选定清单");
            HLXTable2.SetComBoxSelIndex(1, r, 0);
            HLXTable2.SetCellType(2, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            HLXTable2.SetCellString(2, r, "选择清单");
            r++;
            HLXTable2.SetCellString(0, r, "计算基准值的方法");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable2.AddComBoxItem(1, r, "平均值");
            HLXTable2.AddComBoxItem(1, r, "标底值");
            HLXTable2.AddComBoxItem(1, r, "最低值");
            HLXTable2.AddComBoxItem(1, r, "次低值");
            HLXTable2.SetComBoxSelIndex(1, r, 0);
            // Here the base-value method is read-only, so 平均值 set just before is the only value.
            HLXTable2.SetCellReadOnly(1, r, true);
            HLXTable2.SetCellReadOnly(2, r, true);
            r++;
            HLXTable2.SetCellString(0, r, "基准值的下浮率");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable2.SetCellReadOnly(2, r, true);
            HLXTable2.SetCellString(2, r, "在采用平均值/标底值/最低值/次低值计算出基准值之后，再乘以一个下浮率得到最终的基准值");
            r++;
            HLXTable2.SetCellString(0, r, "基准方式");
            HLXTable2.SetCellReadOnly(0, r, true);
            // Three directions are offered, 高于, 低于 and 高于或低于; index 0 makes 高于 the default.
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable2.AddComBoxItem(1, r, "高于");
            HLXTable2.AddComBoxItem(1, r, "低于");
            HLXTable2.AddComBoxItem(1, r, "高于或低于");
            HLXTable2.SetComBoxSelIndex(1, r, 0);
            HLXTable2.SetCellReadOnly(2, r, true);
            r++;
            HLXTable2.SetCellString(0, r, "偏差率");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable2.SetCellReadOnly(2, r, true);
            HLXTable2.SetCellString(2, r, "当清单与基准值的偏差率超过该项设置的值时，将该条清单列入计算合价差的清单范围");
            r++;
            HLXTable2.SetCellString(0, r, "偏差值");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable2.SetCellReadOnly(2, r, true);
            HLXTable2.SetCellString(2, r, "当清单与基准值的偏差值超过该项设置的值时，将该条清单列入计算合价差的清单范围");
            r++;
            HLXTable2.SetCellString(0, r, "基准报价");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            // 投标报价 or 标底 is the denominator that the total of the deviating items is compared
            // against; the default is 投标报价.
            HLXTable2.AddComBoxItem(1, r, "投标报价");
            HLXTable2.AddComBoxItem(1, r, "标底");
            HLXTable2.SetComBoxSelIndex(1, r, 0);
            HLXTable2.SetCellReadOnly(2, r, true);
            HLXTable2.SetCellString(2, r, "将所有列入计算合价差范围的清单合价总和与该项设置的（投标报价/标底）计算偏差率");
            r++;
            HLXTable2.SetCellString(0, r, "每1%扣分");
            HLXTable2.SetCellReadOnly(0, r, true);
            HLXTable2.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable2.SetCellReadOnly(2, r, true);

            // HLXTable3 has 7 rows. The two drop counts are typeAccount cells with no preset, so
            // they start empty.
            HLXTable3.SetAddandMinusPicture(2, 3);
            HLXTable3.SetRows(0);
            HLXTable3.Rows.Clear();
            HLXTable3.SetRows(7);
            r = 0;
            HLXTable3.SetCellString(0, r, "评标办法描述");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellReadOnly(1, r, true);
            HLXTable3.SetCellReadOnly(2, r, true);
            HLXTable3.SetCellString(1, r, "每条清单去掉最高，去掉最低后计算基准值，与基准值相比超过偏差并且超过合价值的按条数扣分。");
            r++;
            HLXTable3.SetCellString(0, r, "去掉几家最高");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable3.SetCellReadOnly(2, r, true);
            r++;
            HLXTable3.SetCellString(0, r, "去掉几家最低");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable3.SetCellReadOnly(2, r, true);
            r++;
            HLXTable3.SetCellString(0, r, "计算基准值的方法");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable3.AddComBoxItem(1, r, "平均值");
            HLXTable3.AddComBoxItem(1, r, "标底值");
            HLXTable3.AddComBoxItem(1, r, "最低值");
            HLXTable3.AddComBoxItem(1, r, "次低值");
            HLXTable3.SetComBoxSelIndex(1, r, 0);
            // As in HLXTable2, the method combo is locked to 平均值.
            HLXTable3.SetCellReadOnly(1, r, true);
            HLXTable3.SetCellReadOnly(2, r, true);
            r++;
            HLXTable3.SetCellString(0, r, "偏离基准值的百分比");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable3.SetCellReadOnly(2, r, true);
            HLXTable3.SetCellString(2, r, "清单合价与基准值偏离的百分比超过该项设置的值");
            r++;
            HLXTable3.SetCellString(0, r, "大于综合合价的值");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable3.SetCellReadOnly(2, r, true);
            HLXTable3.SetCellString(2, r, "并且清单合价大于该项设置的值时");
            r++;
            HLXTable3.SetCellString(0, r, "每条扣的分数");
            HLXTable3.SetCellReadOnly(0, r, true);
            HLXTable3.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable3.SetCellReadOnly(2, r, true);
            HLXTable3.SetCellString(2, r, "每出现一条扣除该项设置的分值");

            // HLXTable4 has 8 rows and combines HLXTable3's drop counts with HLXTable2's
            // percentage-of-base-price scoring.
            HLXTable4.SetAddandMinusPicture(2, 3);
            HLXTable4.SetRows(0);
            HLXTable4.Rows.Clear();
            HLXTable4.SetRows(8);
            r = 0;
            HLXTable4.SetCellString(0, r, "评标办法描述");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellReadOnly(1, r, true);
            HLXTable4.SetCellReadOnly(2, r, true);
            HLXTable4.SetCellString(1, r, "去掉最高去掉最低后计算基准值，与基准值相比超过偏差并且超过合价的，计算合价总合占基准报价的百分，按百分比扣分。");
            r++;
            HLXTable4.SetCellString(0, r, "去掉几家最高");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable4.SetCellReadOnly(2, r, true);
            r++;
            HLXTable4.SetCellString(0, r, "去掉几家最低");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable4.SetCellReadOnly(2, r, true);
            r++;
            HLXTable4.SetCellString(0, r, "计算基准值的方法");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable4.AddComBoxItem(1, r, "平均值");
            HLXTable4.AddComBoxItem(1, r, "标底值");
            HLXTable4.AddComBoxItem(1, r, "最低值");
            HLXTable4.AddComBoxItem(1, r, "次低值");
            HLXTable4.SetComBoxSelIndex(1, r, 0);
            HLXTable4.SetCellReadOnly(1, r, true);
            HLXTable4.SetCellReadOnly(2, r, true);
            r++;
            HLXTable4.SetCellString(0, r, "极限偏差百分比");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            HLXTable4.SetCellReadOnly(2, r, true);
            HLXTable4.SetCellString(2, r, "如果该条清单的合价与基准值的偏差百分比大于该项设置的值");
            r++;
            HLXTable4.SetCellString(0, r, "大于综合合价的值");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable4.SetCellReadOnly(2, r, true);
            HLXTable4.SetCellString(2, r, "并且该条清单的合价大于该项设置的综合合价值时，将该条清单列入计算合价差清单的范围");
            r++;
            HLXTable4.SetCellString(0, r, "基准报价");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            // Two base-price choices are added, and the hint next to them explains what the sum of
            // the items is compared with.
            HLXTable4.AddComBoxItem(1, r, "投标报价");
            HLXTable4.AddComBoxItem(1, r, "标底");
            HLXTable4.SetCellReadOnly(2, r, true);
            HLXTable4.SetCellString(2, r, "将所有属于计算合价差范围的清单的合价之和与该项设置的基准报价计算偏差率");
            r++;
            HLXTable4.SetCellString(0, r, "每1%扣的分数");
            HLXTable4.SetCellReadOnly(0, r, true);
            HLXTable4.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable4.SetCellReadOnly(2, r, true);
            HLXTable4.SetCellString(2, r, "每1%扣除该项设置的值");

            // HLXTable5 is almost entirely preset. Every value in column 1 is written and locked
            // read-only except 合价偏差金额幅度. The defaults are 5 valid bidders, 1 highest and 1 lowest
            // dropped, 10 percent deviation, 0.5 and 0.1 points per 1%.
            HLXTable5.SetAddandMinusPicture(2, 3);
            HLXTable5.SetRows(0);
            HLXTable5.Rows.Clear();
            HLXTable5.SetRows(7);
            r = 0;
            HLXTable5.SetCellString(0, r, "计算基准值的方法");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            HLXTable5.AddComBoxItem(1, r, "平均值");
            // Only one method item exists. The same text is written straight into the cell as
            // well, so the display reads 平均值 without any index call.
            HLXTable5.SetCellString(1, r, "平均值");
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellReadOnly(2, r, true);
            r++;
            HLXTable5.SetCellString(0, r, "有效投标人个数");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable5.SetCellString(1, r, "5");
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellReadOnly(2, r, true);
            // As the hint reads: with five valid bids and one highest and one lowest dropped,
            // three unit prices are averaged. For example, 90, 95, 100, 105 and 120 leave 95, 100
            // and 105, whose mean is 100.
            HLXTable5.SetCellString(2, r, "有效投标≥几个时，取去掉其中最高和最低综合单价金额后的算术平均值");
            r++;
            HLXTable5.SetCellString(0, r, "去掉几家最高");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable5.SetCellString(1, r, "1");
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellReadOnly(2, r, true);
            r++;
            HLXTable5.SetCellString(0, r, "去掉几家最低");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeAccount));
            HLXTable5.SetCellString(1, r, "1");
            HLXTable5.SetCellReadOnly(2, r, true);
            r++;
            HLXTable5.SetCellString(0, r, "偏差百分比");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            // The hint refers to the absolute deviation rate. With a base of 100 and the default
            // of 10, prices above 110 or below 90 go past the threshold.
            HLXTable5.SetCellString(1, r, "10");
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellReadOnly(2, r, true);
            HLXTable5.SetCellString(2, r, "其偏差率的绝对值大于百分之多少");
            r++;
            HLXTable5.SetCellString(0, r, "合价偏差金额幅度");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typePercentNumber));
            // This is the one value in HLXTable5 left editable. The hint gives a range of 0.5% to
            // 1% of the evaluation price, so at 0.5 a price of 2,000,000 gives 10,000.
            HLXTable5.SetCellString(1, r, "0.5");
            HLXTable5.SetCellReadOnly(2, r, true);
            HLXTable5.SetCellString(2, r, "合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的0.5%-1%）");
            r++;
            HLXTable5.SetCellString(0, r, "每1%扣的分数");
            HLXTable5.SetCellReadOnly(0, r, true);
            HLXTable5.SetCellType(1, r, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeText));
            HLXTable5.SetCellString(1, r, "0.1");
            HLXTable5.SetCellReadOnly(1, r, true);
            HLXTable5.SetCellReadOnly(2, r, true);
            HLXTable5.SetCellString(2, r, "每1%扣除该项设置的值");
            // Runs once all rows exist, so each of the three main tables is recoloured with its
            // final row set. The five HLX tables are not passed and keep their colours as far as
            // this method is concerned.
            ChangeRowsBackColor(ZBinfoTable);
            ChangeRowsBackColor(PBBFTable);
            ChangeRowsBackColor(ZGPSTable);
            // Marks the end of InitCell in the log. It is reached only when no exception left the
            // method early.
            Log.WriteLog("message", "leave InitCell()");
        }
    }
}
