/*
 * Event handlers and helpers that keep the form's tender tables consistent. They delete and
 * restore rows of the quotation grids, show or hide qualification-review rows, and validate the
 * ceiling price and the scoring weights. When a bid-information cell changes, they rebuild the
 * template and evaluation-method choices, load the matching ZBContent.xml, and fill in
 * entrustment, drawing and decimal-place settings. State is shared through zbinfo_obj, which holds
 * the numeric PBBF method and the template name, and through datalib, which records values under
 * string keys. LoadPBBFxml reads both zbinfo_obj.PBBF and the PBBF cell text, so callers set those
 * two first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Windows.Forms;
using System.Xml;
using CzcTable;

namespace BelleTix
{
    /// <summary>
    /// 此类实现了保存必要信息的ZBMainForm类
    /// </summary>
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// 删除报价表已选中的行
        /// </summary>
        private void Deletesgbt_Click(object sender, EventArgs e)
        {
            // The evaluation method picks the grid: the three comprehensive-assessment methods
            // edit SGCell, and every other method edits SGGLCell.
            if ((zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.综合评估法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.资格预审综合评估法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.资格后审综合评估法))//如果是评估法，则将项目处理到报价表中删除
            {
                // GetCurrentRow below 6 covers rows 0 to 5. Those header rows are kept, so
                // clicking delete while one of them is selected does nothing.
                if (SGCell.GetCurrentRow() < 6)
                {//不允许删除前五行
                    return;
                }
                DeleteRow(SGCell);
            }
            else//如果不是评估法，则不将项目处理到报价表中删除
            {
                if (SGGLCell.GetCurrentRow() < 6)
                {//不允许删除前五行
                    return;
                }
                DeleteRow(SGGLCell);
            }
        }

        /// <summary>
        /// 报价表清单恢复到原始状态
        /// </summary>
        private void Restoresgbt_Click(object sender, EventArgs e)
        {
            // Answering No leaves both grids untouched. Only Yes continues to the clear-and-reload
            // below.
            if (MessageBox.Show("你确定恢复成原始数值吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            string str = "";
            int pbbf = 0;
            int i = 0;
            // The template folder is built from the executable's folder plus Model\ZB plus the
            // PBBF cell text. Only the two plain methods use that folder name directly. Every
            // other method gets the "公开招标" prefix and sets pbbf to 1, which triggers the input
            // setup at the end. Example: PBBF = 资格后审综合评估法 gives Model\ZB\公开招标 followed by the cell
            // text.
            if ((zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.经评审的最低投标价法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.综合评估法))
            {
                str = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\" + PBBFTable.GetCellString("PBBF");
            }
            else
            {
                pbbf = 1;
                str = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\公开招标" + PBBFTable.GetCellString("PBBF");
            }
            // This branch is independent of the path choice above. 综合评估法 takes the plain path here
            // but still counts as comprehensive, so it clears SGCell and reloads the "Sgzzsjps"
            // section.
            if ((zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.综合评估法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.资格预审综合评估法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.资格后审综合评估法))
            {
                // The grid is emptied before LoadPBBFXml refills it, so restored rows replace the
                // current ones instead of being appended to them.
                DeleteAllRow(SGCell);
                PBBF.LoadPBBFXml(this, str + "\\ZBContent.xml", "Sgzzsjps");
            }
            else
            {
                DeleteAllRow(SGGLCell);
                PBBF.LoadPBBFXml(this, str + "\\ZBContent.xml", "Techps");
            }
            // For prefixed templates, SetCellInput(1, i, 0, 5) is applied to column 1 of rows 1 to
            // 12 in both grids after the reload. Running it after the load means the freshly
            // loaded cells get that setting too.
            if (pbbf == 1)
            {
                for (i = 1; i < 13; i++)
                {
                    SGGLCell.SetCellInput(1, i, 0, 5);
                }
                for (i = 1; i < 13; i++)
                {
                    SGCell.SetCellInput(1, i, 0, 5);
                }
            }
        }

        //退出报价表图像阅读
        private void Comebackbt_Click(object sender, EventArgs e)
        {
            ClosePDF();
        }

        private void PDFReader_Validated(object sender, EventArgs e)
        {
            ;
        }

        private void CaiWuCB_CheckedChanged_1(object sender, EventArgs e)
        {
            ZGSCKXChecked();
        }

        /// <summary>
        /// 设置资格预审相关指标
        /// </summary>
        public void ZGSCKXChecked()
        {
            // When cell (1,1) of ZGPSTable reads "预审", no rows are changed and nothing is written
            // to datalib, whatever the checkbox states are.
            if (ZGPSTable.GetCellString(1, 1) == "预审")
                return;
            // Each checkbox controls one block of ZGPSTable rows. The block runs from one
            // ZGPSIndexRow value to another, both ends included, so it relies on those enum values
            // being consecutive row indexes. The checkbox state is also stored in datalib as the
            // text "true" or "false" with type "bool".
            if (CaiWuCB.Checked)//审查财务状况要求
            {
                for (int i = ((int)ZGPSIndexRow.财务状况最近一个会计年度审计报告的审计结论是无保留意见的审计报告); i <= ((int)ZGPSIndexRow.财务状况近三年年均每股净资产); i++)
                    ZGPSTable.Rows[i].Visible = true;
                datalib.AddToDictionary("CaiWuCB", "true", "bool");
            }
            else
            {
                for (int i = ((int)ZGPSIndexRow.财务状况最近一个会计年度审计报告的审计结论是无保留意见的审计报告); i <= ((int)ZGPSIndexRow.财务状况近三年年均每股净资产); i++)
                    ZGPSTable.Rows[i].Visible = false;
                datalib.AddToDictionary("CaiWuCB", "false", "bool");
            }

            // The credit-status block follows the same show/hide and record pattern, keyed
            // "XinYuCB".
            if (XinYuCB.Checked)//信用状况要求
            {
                for (int i = ((int)ZGPSIndexRow.资信状况是否按期缴纳社会保险费); i <= ((int)ZGPSIndexRow.资信状况未被司法机关和行政监察机关列入失信被执行人重大税收违法案件当事人名单和政府采购严重违法失信行为信息记录名单); i++)
                    ZGPSTable.Rows[i].Visible = true;
                datalib.AddToDictionary("XinYuCB", "true", "bool");
            }
            else
            {
                for (int i = ((int)ZGPSIndexRow.资信状况是否按期缴纳社会保险费); i <= ((int)ZGPSIndexRow.资信状况未被司法机关和行政监察机关列入失信被执行人重大税收违法案件当事人名单和政府采购严重违法失信行为信息记录名单); i++)
                    ZGPSTable.Rows[i].Visible = false;
                datalib.AddToDictionary("XinYuCB", "false", "bool");
            }

            // The other-requirements block follows the same pattern, keyed "QTYQCB". All three
            // blocks are recomputed on every call, not only the one whose checkbox changed.
            if (QTYQCB.Checked)//其他业绩要求
            {
                for (int i = ((int)ZGPSIndexRow.其他要求是否按期缴纳税收); i <= ((int)ZGPSIndexRow.其他要求是否为联合体投标); i++)
                {
                    ZGPSTable.Rows[i].Visible = true;
                }
                datalib.AddToDictionary("QTYQCB", "true", "bool");
            }
            else
            {
                for (int i = ((int)ZGPSIndexRow.其他要求是否按期缴纳税收); i <= ((int)ZGPSIndexRow.其他要求是否为联合体投标); i++)
                    ZGPSTable.Rows[i].Visible = false;
                datalib.AddToDictionary("QTYQCB", "false", "bool");
            }
        }

        /// <summary>
        /// All three checkbox handlers call the same routine. When CellValueChanged sets a checkbox
        /// to false, this also runs, but only if the checked state actually changes.
        /// </summary>
        private void XinYuCB_CheckedChanged(object sender, EventArgs e)
        {
            ZGSCKXChecked();
        }

        private void QTYQCB_CheckedChanged(object sender, EventArgs e)
        {
            ZGSCKXChecked();
        }

        private void ZGPSYQTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// 校验本标段最高限价不小于0元
        /// </summary>
        private void ZBinfoTable_Validating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Only column 1 holds values. The check runs only when the edited row is the row
            // GetVariablePosition reports for "XianJia" (its pos output compared with e.RowIndex).
            if (e.ColumnIndex == 1)
            {
                int rowIndex = 0;
                int pos = 0;
                if (ZBinfoTable.GetVariablePosition("XianJia", ref rowIndex, ref pos) && pos == e.RowIndex)
                {
                    try
                    {
                        if (Convert.ToDouble(e.FormattedValue) < 0)
                        {
                            MessageBox.Show("本标段最高限价不小于0元", "提示");
                            e.Cancel = true;
                            ZBinfoTable.CancelEdit();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        //电子标书的核心函数
        /// <summary>
        /// 招标信息修改触发，根据用户选择的标书格式，对文件夹中标书进行重新初始化
        /// </summary>
        private void ZBinfoTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //程序初始化不进入该函数
            if (State_obj.CurrentState == SysState.CLOSED)
                return;
            // Every block below reacts only to column 1 and only when the edited row matches a
            // named variable's position. One edit can therefore trigger at most the blocks whose
            // variable sits on that row.
            try
            {
                int rowIndex = 0;
                int pos = 0;
                if (e.ColumnIndex == 1)
                {
                    if (ZBinfoTable.GetVariablePosition("zhaobiaoType", ref rowIndex, ref pos))
                    {
                        // Switching to open tender does several things. It limits the template
                        // combo to the open comprehensive template and selects index 0. It removes
                        // the two invitation-only methods from the PBBF combo. It detaches ZGPanel
                        // and clears the three qualification checkboxes. It sets isNeedPbrw to
                        // index 0 and makes the subcontracting rows visible, with the first one
                        // editable.
                        if ((pos == e.RowIndex) && (ZBinfoTable.GetComBoxSelItem("zhaobiaoType") == "公开招标"))
                        {
                            // rowIndex and pos are reused. From here on they refer to the
                            // FabenBianhao cell, not the zhaobiaoType cell.
                            ZBinfoTable.GetVariablePosition("FabenBianhao", ref rowIndex, ref pos);
                            PBBFTable.SetCellEnable(1, pos, true);
                            ZBinfoTable.RemoveComBoxItem(rowIndex, pos, "邀请招标最低价范本");
                            ZBinfoTable.RemoveComBoxItem(rowIndex, pos, "邀请招标综合范本");
                            if (!ZBinfoTable.ComBoxContainsItem(rowIndex, pos, "公开招标综合范本"))
                            {
                                ZBinfoTable.AddComBoxItem(1, pos, "公开招标综合范本");
                            }
                            ZBinfoTable.SetComBoxSelIndex(rowIndex, pos, 0);

                            PBBFTable.GetVariablePosition("PBBF", ref rowIndex, ref pos);
                            // Removal is guarded by ComBoxContainsItem, so switching to open
                            // tender again after items are already gone makes no further change.
                            if (PBBFTable.ComBoxContainsItem(rowIndex, pos, "经评审的最低投标价法"))
                            {
                                PBBFTable.RemoveComBoxItem(rowIndex, pos, "经评审的最低投标价法");
                            }
                            if (PBBFTable.ComBoxContainsItem(rowIndex, pos, "综合评估法"))
                            {
                                PBBFTable.RemoveComBoxItem(rowIndex, pos, "综合评估法");
                            }
                            // For a project of type "答疑文件" the PBBF cell keeps its current enabled
                            // state instead of being enabled.
                            if (CurrentPjInfo.PjType != "答疑文件")
                            {
                                PBBFTable.SetCellEnable("PBBF", true);
                            }
                            ZGBT.Controls.Remove(ZGPanel);

                            CaiWuCB.Checked = false;
                            XinYuCB.Checked = false;
                            QTYQCB.Checked = false;

                            PBBFTable.SetComBoxSelIndex("isNeedPbrw", 0);
                            PBBFTable.Rows[(int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容].Visible = true;
                            PBBFTable.SetCellEnable(1, (int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容, true);
                            PBBFTable.SetCellReadOnly(1, (int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容,false);
                            PBBFTable.Rows[(int)ZGPSIndexRow.本工程投标人若在开标时不能提供拟分包情况说明承诺书而存在误差或开标时才提供全部分包承诺的为无效投标].Visible = true;
                            PBBFTable.Rows[(int)ZGPSIndexRow.存在分包是否需要提交法人承诺的内容].Visible = true;
                        }
                        else if ((pos == e.RowIndex) && (ZBinfoTable.GetComBoxSelItem("zhaobiaoType") == "邀请招标"))
                        {

                            // Switching to invitation tender reattaches ZGPanel and puts both
                            // invitation methods back into the PBBF combo. Each missing one is
                            // inserted at index 0. When both are missing, 综合评估法 goes in first and
                            // is then pushed down, so 经评审的最低投标价法 ends up at index 0.
                            this.ZGBT.Controls.Add(this.ZGPanel);

                            PBBFTable.GetVariablePosition("PBBF", ref rowIndex, ref pos);
                            if (!PBBFTable.ComBoxContainsItem(rowIndex, pos, "综合评估法"))
                            {
                                PBBFTable.InsertComBoxItem(rowIndex, pos, "综合评估法", 0);
                            }
                            if (!PBBFTable.ComBoxContainsItem(rowIndex, pos, "经评审的最低投标价法"))
                            {
                                PBBFTable.InsertComBoxItem(rowIndex, pos, "经评审的最低投标价法", 0);
                            }


                            ZBinfoTable.GetVariablePosition("FabenBianhao", ref rowIndex, ref pos);
                            // After the open template is removed, the two invitation templates are
                            // appended if missing. The index-based selection below assumes the
                            // low-price template is at 0 and the comprehensive one at 1.
                            ZBinfoTable.RemoveComBoxItem(1, pos, "公开招标综合范本");
                            if (!ZBinfoTable.ComBoxContainsItem(rowIndex, pos, "邀请招标最低价范本"))
                            {
                                ZBinfoTable.AddComBoxItem(1, pos, "邀请招标最低价范本");
                            }
                            if (!ZBinfoTable.ComBoxContainsItem(rowIndex, pos, "邀请招标综合范本"))
                            {
                                ZBinfoTable.AddComBoxItem(1, pos, "邀请招标综合范本");
                            }
                            // Globalspace.FabenBianhao chooses which invitation template is
                            // preselected. Any value other than the low-price template selects
                            // index 1.
                            if (Globalspace.FabenBianhao == "邀请招标最低价范本")
                            {
                                ZBinfoTable.SetComBoxSelIndex(rowIndex, pos, 0);
                            }
                            else
                            {
                                ZBinfoTable.SetComBoxSelIndex(rowIndex, pos, 1);
                            }


                            // Under invitation tender, isNeedPbrw is set to index 1. The first
                            // subcontracting row stays visible but is locked, and the other two
                            // are hidden. The review mode is forced to "后审" and locked, and the
                            // PBBF cell is disabled so the method follows the template.
                            PBBFTable.SetComBoxSelIndex("isNeedPbrw", 1);
                            PBBFTable.SetCellReadOnly(1, (int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容, true);
                            PBBFTable.SetCellEnable(1, (int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容, false);
                            PBBFTable.Rows[(int)ZGPSIndexRow.存在分包是否需要提交拟分包的内容].Visible = true;
                            PBBFTable.Rows[(int)ZGPSIndexRow.本工程投标人若在开标时不能提供拟分包情况说明承诺书而存在误差或开标时才提供全部分包承诺的为无效投标].Visible = false;
                            PBBFTable.Rows[(int)ZGPSIndexRow.存在分包是否需要提交法人承诺的内容].Visible = false;
                            ZGPSTable.SetCellString("ShenChaFangShi", "后审");
                            ZGPSTable.SetCellEnable("ShenChaFangShi", false);
                            PBBFTable.SetCellEnable("PBBF", false);
                        }
                    }

                    // The template choice decides the evaluation method. Both the PBBF cell text
                    // and zbinfo_obj.PBBF are updated before LoadPBBFxml runs, because that method
                    // builds its path from both.
                    if (ZBinfoTable.GetVariablePosition("FabenBianhao", ref rowIndex, ref pos))
                    {
                        if ((e.RowIndex == pos) && (ZBinfoTable.GetCellString("FabenBianhao") == "邀请招标综合范本"))
                        {
                            PBBFTable.SetCellString("PBBF", "综合评估法");
                            zbinfo_obj.PBBF = (int)PBoderShenCaFangShi.综合评估法;
                            // The template XML is reloaded only when the PBBF cell text differs
                            // from the stored FabenBianhao. The stored name is updated only after
                            // this comparison.
                            if (PBBFTable.GetCellString("PBBF") != zbinfo_obj.FabenBianhao)
                            {
                                LoadPBBFxml();
                            }
                            zbinfo_obj.FabenBianhao = "邀请招标综合范本";
                            ZGPSTable.SetCellString("ShenChaFangShi", "后审");
                            ZGPSTable.SetCellEnable("ShenChaFangShi", false);
                            PBBFTable.SetCellEnable("PBBF", false);
                        }
                        else if ((e.RowIndex == pos) && (ZBinfoTable.GetCellString("FabenBianhao") == "公开招标综合范本"))
                        {
                            // With the open comprehensive template, the method is replaced only
                            // when the current PBBF enum value is below 资格预审合理低价法. In that case it
                            // becomes 资格后审合理低价法. Methods at or above that value are kept, so this
                            // relies on the enum's ordering.
                            if (zbinfo_obj.PBBF < (int)PBoderShenCaFangShi.资格预审合理低价法)
                            {
                                PBBFTable.SetCellString("PBBF", "资格后审合理低价法");
                                zbinfo_obj.PBBF = (int)PBoderShenCaFangShi.资格后审合理低价法;
                                if (PBBFTable.GetCellString("PBBF") != zbinfo_obj.FabenBianhao)
                                {
                                    LoadPBBFxml();
                                }
                            }
                            zbinfo_obj.FabenBianhao = "公开招标综合范本";
                            if (CurrentPjInfo.PjType != "答疑文件")
                            {
                                PBBFTable.SetCellEnable("PBBF", true);
                            }
                        }
                        else if (e.RowIndex == pos)
                        {
                            PBBFTable.SetCellString("PBBF", "经评审的最低投标价法");
                            zbinfo_obj.PBBF = (int)PBoderShenCaFangShi.经评审的最低投标价法;
                            if (PBBFTable.GetCellString("PBBF") != zbinfo_obj.FabenBianhao)
                            {
                                LoadPBBFxml();
                            }
                            zbinfo_obj.FabenBianhao = "邀请招标最低价范本";
                            ZGPSTable.SetCellString("ShenChaFangShi", "后审");
                            ZGPSTable.SetCellEnable("ShenChaFangShi", false);
                            PBBFTable.SetCellEnable("PBBF", false);
                        }
                    }
                }
                if (e.ColumnIndex == 1)
                {
                    // DaYiDate and DYEndDate are written back with their own cell text, read by
                    // position, through the by-name setter. TbjzTime, by contrast, is copied into
                    // KaiBiaoDate.
                    if (ZBinfoTable.GetVariablePosition("DaYiDate", ref rowIndex, ref pos))
                    {
                        if (pos == e.RowIndex)
                            ZBinfoTable.SetCellString("DaYiDate", ZBinfoTable.GetCellString(rowIndex, pos));
                    }
                    if (ZBinfoTable.GetVariablePosition("DYEndDate", ref rowIndex, ref pos))
                    {
                        if (pos == e.RowIndex)
                            ZBinfoTable.SetCellString("DYEndDate", ZBinfoTable.GetCellString(rowIndex, pos));
                    }
                    if (ZBinfoTable.GetVariablePosition("TbjzTime", ref rowIndex, ref pos))
                    {
                        if (pos == e.RowIndex)
                            ZBinfoTable.SetCellString("KaiBiaoDate", ZBinfoTable.GetCellString(rowIndex, pos));
                    }

                    //委托书
                    if (ZBinfoTable.GetVariablePosition("IsWeiTuo", ref rowIndex, ref pos))
                    {
                        if (e.RowIndex == pos)
                        {
                            // A value starting with "是" turns entrustment on. Anything else,
                            // including an empty cell, takes the else branch, which turns it off.
                            if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("是") == 0)
                            {
                                wtsPanel.Enabled = true;

                                //设置委托人信息  
                                string path = exepath + "\\标题.xml";//存储标题的xml文件路径
                                // If 标题.xml is missing, this return leaves the whole handler. The
                                // later decimal, TUZHI and XianJia blocks and the XMGKOP call and
                                // image update at the end are all skipped.
                                if (!System.IO.File.Exists(path))
                                {
                                    return;
                                }
                                XmlDocument doc = new XmlDocument();
                                doc.Load(path);
                                string zhanghao = "";
                                string hanghao = "";
                                string banghao = "";
                                string address = "";
                                string sminfor = "";
                                string time = "";


                                // The NJWT* nodes and WeiTuoSelId "1" are the defaults. Each
                                // keyword check below uses IndexOf > 0, so the keyword must appear
                                // after the first character. Example: "是…浦口…" switches to the
                                // PKWT* nodes and id "2". A value with none of the keywords keeps
                                // the defaults.
                                XmlNode zhanghaoNode = doc.SelectSingleNode("//NJWThm");
                                XmlNode hanghaoNode = doc.SelectSingleNode("//NJWTzh");
                                XmlNode bhNode = doc.SelectSingleNode("//NJWTBank");
                                XmlNode addressNode = doc.SelectSingleNode("//NJWTAddress");
                                XmlNode sm = doc.SelectSingleNode("//NJWTSM");
                                XmlNode tim = doc.SelectSingleNode("//NJWTtime");
                                datalib.AddToDictionary("WeiTuoSelId", "1", "string");

                                if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("浦口") > 0)
                                {
                                    zhanghaoNode = doc.SelectSingleNode("//PKWThm");
                                    hanghaoNode = doc.SelectSingleNode("//PKWTzh");
                                    bhNode = doc.SelectSingleNode("//PKWTBank");
                                    addressNode = doc.SelectSingleNode("//PKWTAddress");
                                    sm = doc.SelectSingleNode("//PKWTSM");
                                    tim = doc.SelectSingleNode("//PKWTtime");
                                    datalib.AddToDictionary("WeiTuoSelId", "2", "string");
                                }
                                else if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("江宁") > 0)
                                {
                                    zhanghaoNode = doc.SelectSingleNode("//JNWThm");
                                    hanghaoNode = doc.SelectSingleNode("//JNWTzh");
                                    bhNode = doc.SelectSingleNode("//JNWTBank");
                                    addressNode = doc.SelectSingleNode("//JNWTAddress");
                                    sm = doc.SelectSingleNode("//JNWTSM");
                                    tim = doc.SelectSingleNode("//JNWTtime");
                                    datalib.AddToDictionary("WeiTuoSelId", "3", "string");
                                }
                                else if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("六合") > 0)
                                {
                                    zhanghaoNode = doc.SelectSingleNode("//LHWThm");
                                    hanghaoNode = doc.SelectSingleNode("//LHWTzh");
                                    bhNode = doc.SelectSingleNode("//LHWTBank");
                                    addressNode = doc.SelectSingleNode("//LHWTAddress");
                                    sm = doc.SelectSingleNode("//LHWTSM");
                                    tim = doc.SelectSingleNode("//LHWTtime");
                                    datalib.AddToDictionary("WeiTuoSelId", "4", "string");
                                }
                                else if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("高淳") > 0)
                                {
                                    zhanghaoNode = doc.SelectSingleNode("//GCWThm");
                                    hanghaoNode = doc.SelectSingleNode("//GCWTzh");
                                    bhNode = doc.SelectSingleNode("//GCWTBank");
                                    addressNode = doc.SelectSingleNode("//GCWTAddress");
                                    sm = doc.SelectSingleNode("//GCWTSM");
                                    tim = doc.SelectSingleNode("//GCWTtime");
                                    datalib.AddToDictionary("WeiTuoSelId", "5", "string");
                                }
                                else if (ZBinfoTable.GetCellString("IsWeiTuo").IndexOf("溧水") > 0)
                                {
                                    zhanghaoNode = doc.SelectSingleNode("//LSWThm");
                                    hanghaoNode = doc.SelectSingleNode("//LSWTzh");
                                    bhNode = doc.SelectSingleNode("//LSWTBank");
                                    addressNode = doc.SelectSingleNode("//LSWTAddress");
                                    sm = doc.SelectSingleNode("//LSWTSM");
                                    tim = doc.SelectSingleNode("//LSWTtime");
                                    datalib.AddToDictionary("WeiTuoSelId", "6", "string");
                                }

                                // The six values come from each node's "Message" attribute. A
                                // missing node throws inside GetMessageValue, and the outer catch
                                // reports it in a message box.
                                zhanghao = GetMessageValue(zhanghaoNode);
                                hanghao = GetMessageValue(hanghaoNode);
                                banghao = GetMessageValue(bhNode);
                                address = GetMessageValue(addressNode);
                                sminfor = GetMessageValue(sm);
                                time = GetMessageValue(tim);



                                datalib.AddToDictionary("WThm", zhanghao, "string");
                                datalib.AddToDictionary("WTzh", hanghao, "string");
                                datalib.AddToDictionary("WTAddress", address, "string");
                                datalib.AddToDictionary("WTBank", banghao, "string");
                                datalib.AddToDictionary("WTSM", sminfor, "string");
                                datalib.AddToDictionary("WTtime", time, "string");

                                zbinfo_obj.IsWeiTuo = 1;
                                // An odd selection id is lowered by one and written back to both
                                // the grid and zbinfo_obj. Example: 3 becomes 2, while 2 is left
                                // as is.
                                int SelBZJ = ZBinfoTable.GetListBoxSelId(1, (int)ZBXXIndexRow.BZJAllowJiaoNa);
                                if (SelBZJ % 2 == 1)
                                {
                                    SelBZJ--;
                                    ZBinfoTable.SetListBoxSelId("BZJAllowJiaoNa", SelBZJ);
                                    zbinfo_obj.BZJAllowJiaoNa = SelBZJ;
                                }
                                zbinfo_obj.Bwtjyzx = "true";//此处是现在要处理的功能，标段本身是不能交纳保证金的，所以默认如果有委托人存在，则该标段不存在交纳保证金。
                                zbinfo_obj.Bwtjyzx1 = "true";
                                zbinfo_obj.Bwtjyzx2 = "true";
                                datalib.AddToDictionary("bwtjyzx", zbinfo_obj.Bwtjyzx, "string");
                                datalib.AddToDictionary("bwtjyzx1", zbinfo_obj.Bwtjyzx1, "string");
                                datalib.AddToDictionary("bwtjyzx2", zbinfo_obj.Bwtjyzx2, "string");
                            }
                            else
                            {
                                wtsPanel.Enabled = false;
                                try
                                {
                                    // Turning entrustment off deletes any saved 招标委托书.pdf under
                                    // the project's 签章文件 folder. If deletion fails, only a message
                                    // is shown and the rest of the reset still runs.
                                    if (System.IO.File.Exists(CurrentPjInfo.SavePath + "\\签章文件\\招标委托书.pdf"))
                                    {
                                        System.IO.File.Delete(CurrentPjInfo.SavePath + "\\签章文件\\招标委托书.pdf");

                                    }
                                }
                                catch
                                {
                                    MessageBox.Show("“招标委托书.pdf”文件正在被使用。");
                                }
                               
                                datalib.AddToDictionary("WeiTuoSelId", "0", "string");
                                zbinfo_obj.IsWeiTuo = 0;
                                // These values differ from the entrusted case: bwtjyzx and
                                // bwtjyzx1 become empty and bwtjyzx2 becomes "2". They are
                                // mirrored into datalib under the same keys.
                                zbinfo_obj.Bwtjyzx = "";//不勾选委托，则要求交纳保证金的标段，不能恢复为不能交纳保证金
                                zbinfo_obj.Bwtjyzx1 = "";
                                zbinfo_obj.Bwtjyzx2 = "2";
                                datalib.AddToDictionary("bwtjyzx", zbinfo_obj.Bwtjyzx, "string");
                                datalib.AddToDictionary("bwtjyzx1", zbinfo_obj.Bwtjyzx1, "string");
                                datalib.AddToDictionary("bwtjyzx2", zbinfo_obj.Bwtjyzx2, "string");
                            }
                        }
                    }
                }
                //变更TUZHI 
                if (e.ColumnIndex == 1)
                {
                    if (ZBinfoTable.GetVariablePosition("TUZHI", ref rowIndex, ref pos))
                    {
                        if (e.RowIndex == pos)
                        {
                            // Only the exact text "是" enables drawing supply and its panel. Any
                            // other value disables both.
                            if (ZBinfoTable.GetCellString(rowIndex, pos) == "是")
                            {
                                zbinfo_obj.bsupplyTuZhi = true;
                                tuzhiPanel.Enabled = true;
                            }
                            else
                            {
                                zbinfo_obj.bsupplyTuZhi = false;
                                tuzhiPanel.Enabled = false;
                            }

                        }
                    }
                }

                //当限价为0元时，改为0
                if (e.ColumnIndex == 1)
                {
                    if (ZBinfoTable.GetVariablePosition("XianJia", ref rowIndex, ref pos))
                    {
                        // A ceiling price that GetCellDouble reads as zero is rewritten as the
                        // plain text "0". Example: "0.00" is stored back as "0".
                        if ((e.RowIndex == pos) && (ZBinfoTable.GetCellDouble(rowIndex, pos) == 0))
                        {
                            ZBinfoTable.SetCellString(rowIndex, pos, "0");
                        }
                    }
                }
                //当开标地点收到高淳相关的性质改变时，对应改动开标的小数点个数
                if (e.ColumnIndex == 1)
                {
                    if (ZBinfoTable.GetVariablePosition("KaiBiaoPlace", ref rowIndex, ref pos))
                    {
                        if (e.RowIndex == pos)
                        {
                            // A place starting with "高淳" selects the four-decimal list entry in
                            // the AllowNumDecBetwUsed row. Every other place resets it to the
                            // two-decimal entry.
                            if (ZBinfoTable.GetCellString(rowIndex, pos).IndexOf("高淳") == 0)
                            {
                                ZBinfoTable.SetListBoxSelId(1, (int)ZBXXIndexRow.AllowNumDecBetwUsed, (int)ListIndexColumn.高淳开标四位小数点);
                            }
                            else
                            {
                                ZBinfoTable.SetListBoxSelId(1, (int)ZBXXIndexRow.AllowNumDecBetwUsed, (int)ListIndexColumn.开标两位小数点);
                            }

                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception in the blocks above stops the remaining blocks and shows its
                // message. Execution then continues to the code below, so the overview refresh
                // still runs.
                MessageBox.Show(ex.Message, strcaption);
            }

            // This runs after every handled change that did not return early, including changes to
            // columns other than 1.
            XMGKOP.IsCanOutFromXMGK(this, ZBinfoTable, false);//概况，某些情况下设置成可以修改项目概况,每次标书信息切换格式，每次修改资格预审信息
            string s9 = exepath + "\\Picture\\项目概况.png";
            // The button image is reloaded from disk on each call and is left unchanged when the
            // file does not exist.
            if (System.IO.File.Exists(s9))
            {
                Image myimage;
                myimage = Image.FromFile(FuncLib.LocalPath(s9));
                this.xmgkButton.Image = myimage;
            }
        }
        /// <summary>
        /// Reloads the evaluation template after a method change. Unlike Restoresgbt_Click it
        /// neither clears the grids first nor restricts loading to one section; the section
        /// argument passed is "".
        /// </summary>
        private void LoadPBBFxml()
        {
            int pbbf = 0;
            string str = "";
            if ((zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.经评审的最低投标价法)
                || (zbinfo_obj.PBBF == (int)PBoderShenCaFangShi.综合评估法))
            {
                str = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\" + PBBFTable.GetCellString("PBBF");
            }
            else
            {
                str = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Model\\ZB\\公开招标" +
                    PBBFTable.GetCellString("PBBF");
                pbbf = 1;
            }
            PBBF.LoadPBBFXml(this, str + "\\ZBContent.xml", "");
            // For prefixed templates, SetCellInput is applied to rows 1 to 11 of SGGLCell and rows
            // 1 to 12 of SGCell.
            if (pbbf == 1)
            {
                for (int i = 1; i < 12; i++)
                {
                    SGGLCell.SetCellInput(1, i, 0, 5);
                }
                for (int i = 1; i < 13; i++)
                {
                    SGCell.SetCellInput(1, i, 0, 5);
                }
            }
        }
        /// <summary>
        /// 将绑定到节点上的值取到
        /// </summary>
        private String GetMessageValue(System.Xml.XmlNode node1)
        {
            // Returns the "Message" attribute of the node. A null node or a node without that
            // attribute makes this line throw, so callers must supply nodes that exist in 标题.xml.
            return node1.Attributes.GetNamedItem("Message").Value;
        }

        //检验报价评审类型及百分比，原有总分必须达到100分
        private void PBBFTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int rowIndex = 0;
            int pos = 0;
            try
            {
                // Each branch validates one score row. It reads the proposed value from
                // e.FormattedValue and the other three totals from the grid, so the sums always
                // combine the new value with the stored ones. The per-row limits apply only when
                // zbinfo_obj.PBBF is not 综合评估法.
                if (e.ColumnIndex == 1)
                {
                    double sgzz = 0;
                    double jingyan = 0;//经验总分
                    double sgglprice = 0;
                    double sumother = 0;//其他因素之和
                    bool bChanged = false;//是否修改了评审分项
                    string curItem = "";
                    if (PBBFTable.GetVariablePosition("TechTotal", ref rowIndex, ref pos))
                    {
                        if (pos == e.RowIndex)
                        {
                            //判断是否大于10分
                            sgzz = Convert.ToDouble(e.FormattedValue);
                            // The technical score may not exceed 10, and the remaining price share
                            // must stay at least 80. Example: tech 10, manage 1, other 10 leaves
                            // 100 - 10 - 10 - 1 = 79, which is rejected.
                            if (sgzz > 10 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("施工组织设计分必须小于等于10分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            sgglprice = PBBFTable.GetCellDouble("PriceTotal");
                            jingyan = PBBFTable.GetCellDouble("ManageTotal");
                            sumother = PBBFTable.GetCellDouble("OtherTotal");
                            if (100 - sumother - sgzz - jingyan < 80 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("投标报价分必须大于等于80分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            bChanged = true;
                        }

                    }
                    if (PBBFTable.GetVariablePosition("ManageTotal", ref rowIndex, ref pos))
                    {
                        //判断是否大于1分
                        if (pos == e.RowIndex)
                        {
                            
                            // If TryParse fails, it leaves jingyan at 0. Non-numeric text in this
                            // row is then checked as zero instead of reaching the catch below.
                            if (double.TryParse(e.FormattedValue.ToString(), out jingyan))
                            {
                                jingyan = Convert.ToDouble(e.FormattedValue);
                            }
                            if (jingyan > 1 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("投标人业绩评分必须小于等于1分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            sgglprice = PBBFTable.GetCellDouble("PriceTotal");
                            sgzz = PBBFTable.GetCellDouble("TechTotal");
                            sumother = PBBFTable.GetCellDouble("OtherTotal");
                            // The experience score may not exceed 1, and the price share left
                            // after other, tech and manage must be at least 70. Example: other 25,
                            // tech 10, manage 1 leaves 64, which is rejected.
                            if (100 - sumother - sgzz - jingyan < 70 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("投标报价分必须大于等于70分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            bChanged = true;
                        }
                    }
                    if (PBBFTable.GetVariablePosition("PriceTotal", ref rowIndex, ref pos))
                    {
                        //判断是否小于70分
                        if (pos == e.RowIndex)
                        {
                            // The price score itself must be at least 70. curItem records that
                            // this row was edited, so the four-item total check below runs only
                            // for price edits.
                            sgglprice = Convert.ToDouble(e.FormattedValue);
                            if (sgglprice < 70 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("投标报价分必须大于等于70分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            sgzz = PBBFTable.GetCellDouble("TechTotal");
                            jingyan = PBBFTable.GetCellDouble("ManageTotal");
                            sumother = PBBFTable.GetCellDouble("OtherTotal");
                            bChanged = true;
                            curItem = "PriceTotal";
                        }
                    }
                    if (PBBFTable.GetVariablePosition("OtherTotal", ref rowIndex, ref pos))
                    {
                        //判断其他因素的大小，加上施工组织设计与经验评审只和不能大于100-70
                        if (pos == e.RowIndex)
                        {
                            // Other factors may not push the remaining price share below 70.
                            // Example: other 25 with tech 8 and manage 1 leaves 66, which is
                            // rejected.
                            sumother = Convert.ToDouble(e.FormattedValue);
                            sgglprice = PBBFTable.GetCellDouble("PriceTotal");
                            sgzz = PBBFTable.GetCellDouble("TechTotal");
                            jingyan = PBBFTable.GetCellDouble("ManageTotal");
                            if (100 - sumother - sgzz - jingyan < 70 && zbinfo_obj.PBBF != (int)PBoderShenCaFangShi.综合评估法)
                            {
                                System.Windows.Forms.MessageBox.Show("投标报价分必须大于等于70分！");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                                return;
                            }
                            bChanged = true;
                        }
                    }
                    // The final total check uses the PBBF cell text rather than zbinfo_obj.PBBF.
                    // It treats all three comprehensive method names alike.
                    if (bChanged)
                    {
                        //综合评估法
                        //最终判断评审项之和不能大于100
                        if (PBBFTable.GetCellString("PBBF") == "综合评估法" || PBBFTable.GetCellString("PBBF") == "资格后审综合评估法"
                            || PBBFTable.GetCellString("PBBF") == "资格预审综合评估法")
                        {
                            // For comprehensive methods, tech, other and experience together may
                            // not exceed 100. Example: 60 + 30 + 15 gives -5, which cancels the
                            // edit.
                            double sumprice = 100-sgzz-sumother-jingyan;
                            if (sumprice<0)
                            {
                                System.Windows.Forms.MessageBox.Show("施工组织设计分 + 投标人业绩评分 + 其他因素评审分三项之和已经大于100，请重新输入。", "提示");
                                e.Cancel = true;
                                PBBFTable.CancelEdit();
                            }                        
                        }
                        else
                        {
                            // For other methods, the four-item total is checked only when the
                            // edited row is PriceTotal. Example: price 80 + tech 10 + manage 1 +
                            // other 10 = 101, which is rejected.
                            if (PBBFTable.GetVariablePosition("PriceTotal", ref rowIndex, ref pos) && curItem == "PriceTotal" && pos == e.RowIndex)
                            {
                                if ( 100 - sgglprice - sgzz - sumother - jingyan < 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("施工组织设计分 + 投标人业绩评分 + 其他因素评审分 + 投标报价总得分四项之和已经大于100，请重新输入。", "提示");
                                    e.Cancel = true;
                                    PBBFTable.CancelEdit();
                                    return;
                                }
                                else
                                {
                                    e.Cancel = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("输入不正确，请填写整数！");
                e.Cancel = true;
                (this.PBBFTable).CancelEdit();
                return;
            }
        }
    }
}
