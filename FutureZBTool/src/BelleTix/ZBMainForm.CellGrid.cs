/*
 * Fills fixed cells of five HLX tables from string-array records, switches tab pages by caption,
 * stores a chosen file path under a named top-level tree node, and builds and edits the AxCell
 * grids that hold review factors and standards. Each SetCellStyle variant fixes the column count,
 * splits the width right of column 0 into proportional shares, writes header row 0, trims the
 * sheet to one data row, hooks grid events and finishes with SetCellBackColor. Insert and delete
 * requests from the grid's menu command event pass through CellMenuCommand to InsertRow and
 * DeleteRow. Those two tell the grids apart by identity, re-apply that grid's per-row settings,
 * call its EditFinish handler and re-band the rows. SetCellWidth recomputes the same shares for
 * each known grid from its current width, and because banding follows row position,
 * SetCellBackColor has to run again after every change to the row set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.Management;
using System.Security.Permissions;

using AxCELL50Lib;
using CzcTable;
using System.Drawing.Imaging;

namespace BelleTix
{
    /// <summary>
    /// ZBMainForm 的摘要说明。
    /// </summary>
    public partial class ZBMainForm
    {
        #region 新增方法

        //格式如"1, 基本指标", accessSort为1, attrital[4]为"基本指标"，attrival[5]为1，对应SP_InitHLXData
        public void AddValueToHLX(string[] attrival)
        {
            int mineAccessSort;
            // The record needs at least six elements: element 5 is read first as the sort number
            // through FuncLib.GetInt, element 0 picks the table and element 4 is the text written,
            // so a shorter array fails here before any table is touched.
            mineAccessSort = FuncLib.GetInt(attrival[5]);
            // Element 0 is compared as an exact string from "1" to "5"; any other value, or a sort
            // number missing from the chosen switch, leaves every table unchanged. Example:
            // element 0 "2", element 5 "6" and element 4 "预算表" put that text into cell (1, 5) of
            // HLXTable2.
            if (attrival[0] == "1")
            {
                // Sort numbers do not map to ascending positions: sort 9 lands in position 1 and
                // sort 4 in position 3, so the table layout, not the sort order, fixes each
                // target.
                switch (mineAccessSort)
                {
                    case 1:  //专项方案
                        HLXTable1.SetCellString(1, 2, attrival[4]);
                        break;
                    case 2: //设计方案
                        HLXTable1.SetCellString(1, 4, attrival[4]);
                        break;
                    case 3: //备用方案
                        HLXTable1.SetCellString(1, 5, attrival[4]);
                        break;
                    case 4: //备选方案
                        HLXTable1.SetCellString(1, 3, attrival[4]);
                        break;
                    case 9: //施工组织设计
                        HLXTable1.SetCellString(1, 1, attrival[4]);
                        break;
                }

            }
            else if (attrival[0] == "2")
            {
                switch (mineAccessSort)
                {
                    case 1: //工程量计算式
                        HLXTable2.SetCellString(1, 2, attrival[4]);
                        break;
                    case 3: //工料分析表
                        HLXTable2.SetCellString(1, 8, attrival[4]);
                        break;
                    case 4: //工程量计算表
                        HLXTable2.SetCellString(1, 3, attrival[4]);
                        break;
                    case 5: //工料单价表
                        HLXTable2.SetCellString(1, 4, attrival[4]);
                        break;
                    case 6: //预算表
                        HLXTable2.SetCellString(1, 5, attrival[4]);
                        break;
                    case 7: //计价材料表
                        HLXTable2.SetCellString(1, 6, attrival[4]);
                        break;
                    case 8: //调差调价表
                        HLXTable2.SetCellString(1, 7, attrival[4]);
                        break;
                    case 9: //报价表
                        HLXTable2.SetCellString(1, 1, attrival[4]);
                        break;
                }
            }
            else if (attrival[0] == "3")
            {
                switch (mineAccessSort)
                {
                    case 1: //主要人员保证措施
                        HLXTable3.SetCellString(1, 3, attrival[4]);
                        break;
                    case 2: //质量保证措施
                        HLXTable3.SetCellString(1, 4, attrival[4]);
                        break;
                    case 3: //创优计划
                        HLXTable3.SetCellString(1, 6, attrival[4]);
                        break;
                    case 10: //交货及安装计划保证措施
                        HLXTable3.SetCellString(1, 5, attrival[4]);
                        break;
                    case 11: //总体方案说明
                        HLXTable3.SetCellString(1, 1, attrival[4]);
                        break;
                    case 12: //关键问题及解决措施
                        HLXTable3.SetCellString(1, 2, attrival[4]);
                        break;
                }
            }
            else if (attrival[0] == "4")
            {
                switch (mineAccessSort)
                {
                    case 1: //专业人员保证措施
                        HLXTable4.SetCellString(1, 3, attrival[4]);
                        break;
                    case 2: //质量保证措施
                        HLXTable4.SetCellString(1, 4, attrival[4]);
                        break;
                    case 3: //进度保证措施
                        HLXTable4.SetCellString(1, 7, attrival[4]);
                        break;
                    case 8: //创优计划
                        HLXTable4.SetCellString(1, 6, attrival[4]);
                        break;
                    case 10: //审核表
                        HLXTable4.SetCellString(1, 5, attrival[4]);
                        break;
                    case 11: //总进度计划横道图
                        HLXTable4.SetCellString(1, 1, attrival[4]);
                        break;
                    case 12: //总进度计划网络图
                        HLXTable4.SetCellString(1, 2, attrival[4]);
                        break;
                }
            }
            else if (attrival[0] == "5")
            {
                // Table 5 takes only sort number 8; every other sort for this table is dropped.
                if (mineAccessSort == 8)
                {
                    HLXTable5.SetCellString(1, 5, attrival[4]);
                }
            }

            // Nothing is returned, so a caller cannot tell whether the record was placed or
            // ignored.
            return;
        }

        /// <summary>
        /// Scans pages in order and selects the first whose caption equals pagename exactly, as an
        /// ordinal, case-sensitive match; when none matches, the current selection stays as it is.
        /// </summary>
        public void SelectPage(TabControl Tab, string pagename)
        {
            int i;
            for (i = 0; i < Tab.TabPages.Count; i++)
            {
                if (Tab.TabPages[i].Text == pagename)
                {
                    Tab.SelectedTab = ((TabPage)Tab.TabPages[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Searches only the top-level nodes of MainTreeView for the first whose text equals
        /// fathernodename and keeps the path in that node's first child: the file name as its text,
        /// the full path as Name and tooltip. Returns true when the path was stored, false when the
        /// user declined a reset or no top-level node matched. Only child 0 is ever written, so a
        /// node holds one path at a time.
        /// </summary>
        public bool SetTreeViewNodeText(string fathernodename, string nodetext)
        {
            int k;

            TreeNode TNode;


            for (k = 0; k < this.MainTreeView.Nodes.Count; k++)
            {
                TNode = this.MainTreeView.Nodes[k];

                if (TNode.Text == fathernodename)
                {
                    if (TNode.Nodes.Count > 0)
                    {
                        // The dialog blocks until answered; choosing No leaves the existing child
                        // untouched and reports false.
                        if (MessageBox.Show(fathernodename + "已经设置过，要重设吗？", "鼎新工具", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Example: nodetext "plans\tender.doc" gives the text "tender.doc",
                            // while Name and ToolTipText keep the full path.
                            TNode.Nodes[0].Text = Path.GetFileName(nodetext);
                            TNode.Nodes[0].Name = nodetext;
                            TNode.Nodes[0].ToolTipText = nodetext;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // On first use the path is stored on the new child, the same node that
                        // carries it after a reset.
                        TNode.Nodes.Add(Path.GetFileName(nodetext));
                        TNode.Nodes[0].Name = nodetext;
                        TNode.Nodes[0].ToolTipText = nodetext;
                        return true;
                    }

                }
            }
            // Reached only when no top-level node has the given text; child nodes are never
            // searched.
            return false;
        }
        #endregion
        #region 文件菜单事件处理（Text）
        //-----------------------------------------------------------------------------
        private void button9_Click(object sender, EventArgs e)
        {
            // Leaves the current page showing if MainTab has no page with exactly this caption.
            SelectPage(MainTab, "招标办法");
        }

        private void button20_Click(object sender, EventArgs e)
        {
            SelectPage(MainTab, "制作说明");
        }
        /// <summary>
        /// Lays a grid out as factor and standard columns: three columns counting column 0, headers
        /// in row 0 and one data row, with menu, column-sizing and delete events hooked. Handlers
        /// are added with +=, so the method should run once per grid; each further call adds
        /// another subscription and every event then reaches the same handler again.
        /// </summary>
        public void SetCellStyle(AxCell Cell)
        {
            if (Cell == null)
            {
                return; //Cell已经不存在
            }
            Cell.SetCols(3, 0);
            // Columns 1 and 2 halve the grid width left after column 0, read through
            // GetColWidth(1, 0, 0), with integer division. Example: Width 601 and column 0 at 41
            // leave 560, so each column gets 280. Only columns from 1 up change, so the second
            // call sees the same free width.
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 2, 1, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 2, 2, 0);

            Cell.ShowSheetLabel(0, 0);
            Cell.ShowPageBreak(0);
            Cell.ShowHScroll(1, 0);
            Cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.WndBkColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));

            // Headers go into row 0 before SetRows(2, 0) trims the sheet, which leaves header row
            // 0 and a single data row 1.
            Cell.SetCellString(1, 0, 0, "评审因素");
            Cell.SetCellString(2, 0, 0, "评审标准");
            Cell.SetRows(2, 0);

            // Both loops start at 1, so header row 0 and column 0 keep their own format; with 2
            // rows and 3 columns only cells (1,1) and (2,1) get alignment 33 and number type 7.
            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                for (int j = 1; j < Cell.GetCols(0); j++)
                {
                    Cell.SetCellAlign(j, i, 0, 33);
                    Cell.SetCellNumType(j, i, 0, 7);
                }
            }
            // CellMenuCommand is the route by which this grid's insert and delete menu items reach
            // InsertRow and DeleteRow.
            Cell.MenuStart += new AxCELL50Lib._DCell2000Events_MenuStartEventHandler(CellMenuStart);
            Cell.MenuCommand += new AxCELL50Lib._DCell2000Events_MenuCommandEventHandler(CellMenuCommand);
            //20090611
            Cell.AllowSizeCol += new AxCELL50Lib._DCell2000Events_AllowSizeColEventHandler(m_AllowSizeCol);
            Cell.AllowDelCell += new AxCELL50Lib._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);

            Cell.CurCellMoveDir = 2;//修改光标移动方向
            Cell.AllowDbClickSideLabel = false;//不允许双击侧标
            Cell.AllowDbClickTopLabel = false;//不允许双击顶表标
            Cell.AllowExtend = false;
            Cell.ExtendPaste = 2; //仅数据
            //背景设置//20080920
            SetCellBackColor(Cell);
        }

        /// <summary>
        /// Lays out ten data columns headed factor, standard, lower and upper bound, four grades,
        /// none and page requirement; like SetCellStyle it hooks the menu events, and it also hooks
        /// CellKeyDown and turns off drag and drop.
        /// </summary>
        public void SetCellStyle2(AxCell Cell)
        {
            if (Cell == null)
            {
                return; //Cell已经不存在
            }
            Cell.SetCols(11, 0);
            int cell_Width;
            cell_Width = Cell.GetColWidth(1, 0, 0);
            // Columns 1 and 2 each take a sixth of the free width and columns 3 to 10 each take
            // two twenty-firsts, so the shares add up to 23/21. Example: 1050 free gives 175 + 175
            // + 8 × 100 = 1150, more than the free space, with the horizontal scroll bar shown
            // below.
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 6, 1, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 6, 2, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 3, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 4, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 5, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 6, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 7, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 8, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 9, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 21, 10, 0);
            Cell.ShowSheetLabel(0, 0);
            Cell.ShowPageBreak(0);
            Cell.ShowHScroll(1, 0);

            Cell.SetCellString(1, 0, 0, "评审因素");
            Cell.SetCellString(2, 0, 0, "评审标准");
            Cell.SetCellString(3, 0, 0, "下区间");
            Cell.SetCellString(4, 0, 0, "上区间");
            Cell.SetCellString(5, 0, 0, "优");
            Cell.SetCellString(6, 0, 0, "良");
            Cell.SetCellString(7, 0, 0, "一般");
            Cell.SetCellString(8, 0, 0, "差");
            Cell.SetCellString(9, 0, 0, "无");
            Cell.SetCellString(10, 0, 0, "页数要求");

            Cell.SetRows(2, 0);


            Cell.MenuStart += new AxCELL50Lib._DCell2000Events_MenuStartEventHandler(CellMenuStart);
            Cell.MenuCommand += new AxCELL50Lib._DCell2000Events_MenuCommandEventHandler(CellMenuCommand);
            Cell.AllowSizeCol += new AxCELL50Lib._DCell2000Events_AllowSizeColEventHandler(m_AllowSizeCol);
            Cell.AllowDelCell += new AxCELL50Lib._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
            Cell.KeyDownEvent += new _DCell2000Events_KeyDownEventHandler(CellKeyDown);
            Cell.CurCellMoveDir = 2;//修改光标移动方向
            Cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.WndBkColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.AllowDragdrop = false;
            Cell.ExtendPaste = 2; //仅数据
            Cell.AllowDbClickSideLabel = false;//不允许双击侧标
            Cell.AllowDbClickTopLabel = false;//不允许双击顶表标
            Cell.AllowExtend = false;
            // After SetRows(2, 0) this loop covers only row 1. Columns 3 to 10 get number type 1
            // and column 9 also gets input setting 5; InsertRow's SGCell branch repeats these
            // settings for columns 3 to 9 on each new row.
            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                Cell.D(3, i, 0, 0);
                Cell.D(4, i, 0, 0);
                Cell.D(5, i, 0, 0);
                Cell.D(6, i, 0, 0);
                Cell.D(7, i, 0, 0);
                Cell.D(8, i, 0, 0);
                Cell.D(9, i, 0, 0);
                Cell.D(10, i, 0, 0);

                Cell.SetCellNumType(3, i, 0, 1);
                Cell.SetCellNumType(4, i, 0, 1);
                Cell.SetCellNumType(5, i, 0, 1);
                Cell.SetCellNumType(6, i, 0, 1);
                Cell.SetCellNumType(7, i, 0, 1);
                Cell.SetCellNumType(8, i, 0, 1);

                Cell.SetCellNumType(9, i, 0, 1);
                Cell.SetCellInput(9, i, 0, 5);


                Cell.SetCellNumType(10, i, 0, 1);

            }
            // Data cells here use alignment 1, unlike the 33 used by SetCellStyle and by
            // InsertRow.
            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                for (int j = 1; j < Cell.GetCols(0); j++)
                {
                    Cell.SetCellAlign(j, i, 0, 1);
                }
            }
            //背景设置//20080920
            SetCellBackColor(Cell);
        }

        /// <summary>
        /// Lays out factor, standard, lower and upper bound and a summary-method drop list in
        /// column 5, hooking column-sizing, delete and key events but not MenuStart or MenuCommand,
        /// so this method wires no menu route to InsertRow or DeleteRow.
        /// </summary>
        public void SetCellStyle3(AxCell Cell)
        {
            if (Cell == null)
            {
                return; //Cell已经不存在
            }
            Cell.SetCols(6, 0);

            // The five shares are 2, 3, 1, 1 and 3 tenths of the free width and sum to exactly
            // one. Example: 500 free gives 100, 150, 50, 50 and 150. SetCellWidth reapplies the
            // same tenths for ZHCell and QtCell.
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 10, 1, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 2, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 3, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 4, 0);
            Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 5, 0);
            Cell.ShowSheetLabel(0, 0);
            Cell.ShowPageBreak(0);
            Cell.ShowHScroll(1, 0);
            Cell.SetCellString(1, 0, 0, "评审因素");
            Cell.SetCellString(2, 0, 0, "评审标准");
            Cell.SetCellString(3, 0, 0, "下区间");
            Cell.SetCellString(4, 0, 0, "上区间");
            Cell.SetCellString(5, 0, 0, "汇总得分方式");

            Cell.SetRows(2, 0);

            Cell.AllowSizeCol += new AxCELL50Lib._DCell2000Events_AllowSizeColEventHandler(m_AllowSizeCol);
            Cell.AllowDelCell += new AxCELL50Lib._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
            Cell.KeyDownEvent += new _DCell2000Events_KeyDownEventHandler(CellKeyDown);
            Cell.CurCellMoveDir = 2;//修改光标移动方向
            Cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.WndBkColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.AllowDragdrop = false;
            Cell.ExtendPaste = 2; //仅数据
            Cell.AllowDbClickSideLabel = false;//不允许双击侧标
            Cell.AllowDbClickTopLabel = false;//不允许双击顶表标
            Cell.AllowExtend = false;
            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                Cell.D(3, i, 0, 0);
                Cell.D(4, i, 0, 0);
                // The default text is written before the drop list is attached and equals the
                // list's first option; options are separated by line feeds, and InsertRow's
                // ZHCell, QtCell and JingJiHLCell branches repeat this same list and default.
                Cell.SetCellString(5, i, 0, "去一个最高一个最低后取平均值");
                Cell.SetCellNumType(3, i, 0, 1);
                Cell.SetCellNumType(4, i, 0, 1);
                Cell.SetDroplistCell(5, i, 0, "去一个最高一个最低后取平均值\n直接取平均值\n集体讨论，打分统一\n", 4);
            }

            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                for (int j = 1; j < Cell.GetCols(0); j++)
                {
                    Cell.SetCellAlign(j, i, 0, 1);
                }
            }
            //背景设置//20080920
            SetCellBackColor(Cell);
        }

        /// <summary>
        /// Builds the reasonableness layout: six data columns with a summary-method list in column
        /// 5 and a scoring-template list in column 6, the free width stored once in cell_Width and
        /// split into elevenths.
        /// </summary>
        public void SetCellStyle4(AxCell Cell)
        {
            if (Cell == null)
            {
                return; //Cell已经不存在
            }
            Cell.SetCols(7, 0);
            int cell_Width;
            cell_Width = Cell.Width - Cell.GetColWidth(1, 0, 0);
            // Shares are 1, 2, 1, 1, 3 and 3 elevenths, summing to one. Example: 1100 free gives
            // 100, 200, 100, 100, 300 and 300; integer division drops remainders, so 1105 free
            // still gives 100 for column 1. SetCellWidth later splits JingJiHLCell into
            // thirteenths of HLXTopPanel's width instead.
            Cell.SetColWidth(1, cell_Width / 11, 1, 0);
            Cell.SetColWidth(1, cell_Width * 2 / 11, 2, 0);
            Cell.SetColWidth(1, cell_Width / 11, 3, 0);
            Cell.SetColWidth(1, cell_Width / 11, 4, 0);
            Cell.SetColWidth(1, cell_Width * 3 / 11, 5, 0);
            Cell.SetColWidth(1, cell_Width * 3 / 11, 6, 0);
            Cell.ShowSheetLabel(0, 0);
            Cell.ShowPageBreak(0);
            Cell.ShowHScroll(1, 0);
            Cell.SetCellString(1, 0, 0, "评审因素");
            Cell.SetCellString(2, 0, 0, "评审标准");
            Cell.SetCellString(3, 0, 0, "下区间");
            Cell.SetCellString(4, 0, 0, "上区间");
            Cell.SetCellString(5, 0, 0, "汇总得分方式");
            Cell.SetCellString(6, 0, 0, "评标标准模板");

            Cell.SetRows(2, 0);
            Cell.AllowSizeCol += new AxCELL50Lib._DCell2000Events_AllowSizeColEventHandler(m_AllowSizeCol);
            Cell.AllowDelCell += new AxCELL50Lib._DCell2000Events_AllowDelCellEventHandler(Cell_AllowDelCell);
            Cell.KeyDownEvent += new _DCell2000Events_KeyDownEventHandler(CellKeyDown);
            Cell.CurCellMoveDir = 2;//修改光标移动方向
            Cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.WndBkColor = ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255));
            Cell.AllowDragdrop = false;
            Cell.ExtendPaste = 2; //仅数据
            Cell.AllowDbClickSideLabel = false;//不允许双击侧标
            Cell.AllowDbClickTopLabel = false;//不允许双击顶表标
            Cell.AllowExtend = false;
            //合理性
            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                // Row 1 is prefilled: columns 1 and 2 get fixed text with input setting 5, column
                // 5 the first summary option and column 6 the first template option. InsertRow's
                // JingJiHLCell branch gives new rows the column 5 and 6 defaults but writes
                // nothing to columns 1 and 2.
                Cell.SetCellString(1, i, 0, "合理性评分");
                Cell.SetCellInput(1, i, 0, 5);

                Cell.SetCellString(2, i, 0, "评标办法一：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的按条数扣分。");
                Cell.SetCellInput(2, i, 0, 5);
                Cell.D(3, i, 0, 0);
                Cell.D(4, i, 0, 0);
                Cell.SetCellString(5, i, 0, "去一个最高一个最低后取平均值");
                Cell.SetCellNumType(3, i, 0, 1);
                Cell.SetCellNumType(3, i, 0, 1);
                Cell.SetCellNumType(4, i, 0, 1);
                Cell.SetDroplistCell(5, i, 0, "去一个最高一个最低后取平均值\n直接取平均值\n集体讨论，打分统一\n", 4);
                Cell.SetCellString(6, i, 0, "评标办法一");
                Cell.SetDroplistCell(6, i, 0, "评标办法一\n评标办法二\n评标办法三\n评标办法四\n评标办法五\n非模板，需要人工计算的\n", 4);
            }


            for (int i = 1; i < Cell.GetRows(0); i++)
            {
                for (int j = 1; j < Cell.GetCols(0); j++)
                {
                    Cell.SetCellAlign(j, i, 0, 1);
                }
            }
            //背景设置//20080920
            SetCellBackColor(Cell);
        }

        void CellMenuCommand(object sender, AxCELL50Lib._DCell2000Events_MenuCommandEvent e)
        {
            AxCELL50Lib.AxCell Cell = sender as AxCELL50Lib.AxCell;
            // The sender is cast with as; only item ids 1019 and 1020 are acted on and every other
            // item passes with no effect. The bool results of InsertRow and DeleteRow are
            // discarded, so a refused delete only shows its message box.
            switch (e.itemid)
            {
                case 1019://插入行
                    InsertRow(Cell);
                    break;
                case 1020://删除选区
                    DeleteRow(Cell);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Subscribed by SetCellStyle and SetCellStyle2; the body is empty, so nothing is adjusted
        /// when the menu opens.
        /// </summary>
        void CellMenuStart(object sender, AxCELL50Lib._DCell2000Events_MenuStartEvent e)
        {

        }
        //20090525
        public void SetCellBackColor(AxCell Cell)
        {
            // Paints row bands in two passes: first every data cell, rows and columns from 1, is
            // set white, then even rows 2, 4 and on are repainted grey (200, 200, 200). Each color
            // goes through FindColorIndex and the returned index is what SetCellBackColor takes.
            // Example: 6 rows leave rows 1, 3 and 5 white and rows 2 and 4 grey.
            int i, j;
            int Cols, Rows;
            // Row and column counts are read once, from sheet 0, whatever sheet InsertRow or
            // DeleteRow worked on.
            Cols = Cell.GetCols(0);
            Rows = Cell.GetRows(0);

            for (i = 1; i < Rows; ++i)
            {
                for (j = 1; j < Cols; ++j)
                {
                    Cell.SetCellBackColor(j, i, 0, Cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(255, 255, 255)), 1));
                }
            }
            for (i = 2; i < Rows; i += 2)
            {
                for (j = 1; j < Cols; ++j)
                {
                    Cell.SetCellBackColor(j, i, 0, Cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(200, 200, 200)), 1));
                }
            }
        }

        /// <summary>
        /// The handler body is empty, so double-clicks passed to it cause no action.
        /// </summary>
        private void Cell1_MouseDClick(object sender, AxCELL50Lib._DCell2000Events_MouseDClickEvent e)
        {

        }
        public void SetCellWidth(AxCell Cell)
        {
            // Picks the grid by identity through Equals against the form's known grids and
            // recomputes its column widths; a grid matching none is left as it is.
            if (Cell.Equals(SGCell))
            {
                // SGCell widths are left to TechPFLXCB_SelectedIndexChanged, called with null for
                // both sender and event arguments.
                TechPFLXCB_SelectedIndexChanged(null, null);
            }
            else if (Cell.Equals(SGGLCell))
            {
                // SGGLCell is sized from SGContainer.Panel2's width rather than its own, halved
                // between columns 1 and 2.
                Cell.SetColWidth(1, (SGContainer.Panel2.Width - Cell.GetColWidth(1, 0, 0)) * 5 / 10, 1, 0);
                Cell.SetColWidth(1, (SGContainer.Panel2.Width - Cell.GetColWidth(1, 0, 0)) * 5 / 10, 2, 0);
            }
            else if (Cell.Equals(ZHCell))
            {
                // Same 2, 3, 1, 1 and 3 tenths as SetCellStyle3; ZHCell and QtCell share this
                // split.
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 10, 1, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 2, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 3, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 4, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 5, 0);
            }
            else if (Cell.Equals(QtCell))
            {
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 2 / 10, 1, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 2, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 3, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) / 10, 4, 0);
                Cell.SetColWidth(1, (Cell.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 10, 5, 0);
            }
            else if(Cell.Equals(JingJiHLCell))
            {
                // JingJiHLCell takes HLXTopPanel's width in thirteenths, 2, 3, 1, 1, 3 and 3,
                // summing to one. Example: panel 1340 with column 0 at 40 leaves 1300, giving 200,
                // 300, 100, 100, 300 and 300.
                Cell.SetColWidth(1, (HLXTopPanel.Width-Cell.GetColWidth(1,0,0)) * 2 / 13, 1, 0);
                Cell.SetColWidth(1, (HLXTopPanel.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 13, 2, 0);
                Cell.SetColWidth(1, (HLXTopPanel.Width - Cell.GetColWidth(1, 0, 0)) / 13, 3, 0);
                Cell.SetColWidth(1, (HLXTopPanel.Width - Cell.GetColWidth(1, 0, 0)) / 13, 4, 0);
                Cell.SetColWidth(1, (HLXTopPanel.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 13, 5, 0);
                Cell.SetColWidth(1, (HLXTopPanel.Width - Cell.GetColWidth(1, 0, 0)) * 3 / 13, 6, 0);
            }
        }
        /// <summary>
        /// Inserts one row under the current row on the current sheet, gives it the settings of its
        /// grid, calls that grid's EditFinish handler with null event arguments, restyles columns 0
        /// to 2 of every data row and re-bands the colors. It always returns true.
        /// </summary>
        public bool InsertRow(AxCell Cell)
        {
            int Row, Sheet;
            int i,j;
            int Rows;
            Row = Cell.GetCurrentRow();
            Sheet = Cell.GetCurSheet();
            Rows = Cell.GetRows(Sheet);

            // A sheet holding only header row 0 gets row 1; a current row from 0 to Rows−1 gets
            // the row below it, so a header selection inserts at 1; anything else appends at Rows.
            // Example: Rows 4 and current row 2 insert at 3; current row −1 or 7 insert at 4.
            if (Cell.GetRows(Sheet) == 1)
            {
                Row = 1;
            }
            else
            {
                if (Row >= 0 && Row < Rows)
                {
                    Row += 1;
                }
                else
                {
                    Row = Rows;
                }
            }
            Cell.InsertRow(Row, 1, Sheet);
            // Each branch re-applies per-column settings to the new row only and then calls that
            // grid's EditFinish handler, which therefore runs on a row already configured.
            if (Cell.Equals(SGCell))
            {
                //设置附加因素评审设置的表格的格式
                //设置文本位置返回
                for (i = 3; i < Cell.GetCols(Sheet); i++)
                {
                    Cell.D(i, Row, Sheet, 0);
                    Cell.SetCellAlign(i, Row, Sheet, 33);
                }
                //数值不能为空
                Cell.D(3, Row, Sheet, 0);
                Cell.D(4, Row, Sheet, 0);
                Cell.D(5, Row, Sheet, 0);
                Cell.D(6, Row, Sheet, 0);
                Cell.D(7, Row, Sheet, 0);
                Cell.D(8, Row, Sheet, 0);
                Cell.D(9, Row, Sheet, 0);
                Cell.SetCellNumType(3, Row, Sheet, 1);
                Cell.SetCellNumType(4, Row, Sheet, 1);
                Cell.SetCellNumType(5, Row, Sheet, 1);
                Cell.SetCellNumType(6, Row, Sheet, 1);
                Cell.SetCellNumType(7, Row, Sheet, 1);
                Cell.SetCellNumType(8, Row, Sheet, 1);
                Cell.SetCellNumType(9, Row, Sheet, 1);
                // Column 9 alone gets input setting 5, as in SetCellStyle2.
                Cell.SetCellInput(9, Row, Sheet, 5);
                Cell9_EditFinish(SGCell, null);
            }
            else if (Cell.Equals(ZHCell))
            {
                for (i = 3; i < Cell.GetCols(Sheet); i++)
                {
                    Cell.D(i, Row, Sheet, 0);
                    Cell.SetCellAlign(i, Row, Sheet, 33);
                }
                Cell.SetCellString(5, Row, Sheet, "去一个最高一个最低后取平均值");
                Cell.SetCellNumType(3, Row, Sheet, 1);
                Cell.SetCellNumType(4, Row, Sheet, 1);
                Cell.SetDroplistCell(5, Row, Sheet, "去一个最高一个最低后取平均值\n直接取平均值\n集体讨论，打分统一\n", 4);
                Cell11_EditFinish(ZHCell, null);
            }
            else if (Cell.Equals(QtCell))
            {
                for (i = 3; i < Cell.GetCols(Sheet); i++)
                {
                    Cell.D(i, Row, Sheet, 0);
                    Cell.SetCellAlign(i, Row, Sheet, 33);
                }
                // Columns 1 to 5 of the new row get input setting 1, addressed on sheet 0.
                Cell.SetCellInput(1, Row, 0, 1);
                Cell.SetCellInput(2, Row, 0, 1);
                Cell.SetCellInput(3, Row, 0, 1);
                Cell.SetCellInput(4, Row, 0, 1);
                Cell.SetCellInput(5, Row, 0, 1);
                Cell.SetCellString(5, Row, Sheet, "去一个最高一个最低后取平均值");
                Cell.SetCellNumType(3, Row, Sheet, 1);
                Cell.SetCellNumType(4, Row, Sheet, 1);
                Cell.SetDroplistCell(5, Row, Sheet, "去一个最高一个最低后取平均值\n直接取平均值\n集体讨论，打分统一\n", 4);
                Cell12_EditFinish(QtCell, null);
            }
            else if(Cell.Equals(JingJiHLCell))
            {
                // Only columns 3 and 4 go through this loop, leaving columns 5 and 6 to the drop
                // lists set just after.
                for (i = 3; i < 5; i++)
                {
                    Cell.D(i, Row, Sheet, 0);
                    Cell.SetCellAlign(i, Row, Sheet, 33);
                }
                //数值不能为空
                Cell.SetCellString(5, Row, Sheet, "去一个最高一个最低后取平均值");
                Cell.SetCellNumType(3, Row, Sheet, 1);
                Cell.SetCellNumType(4, Row, Sheet, 1);
                Cell.SetDroplistCell(5, Row, Sheet, "去一个最高一个最低后取平均值\n直接取平均值\n集体讨论，打分统一\n", 4);
                Cell.SetCellString(6, Row, Sheet, "评标办法一");
                Cell.SetDroplistCell(6, Row, Sheet, "评标办法一\n评标办法二\n评标办法三\n评标办法四\n评标办法五\n非模板，需要人工计算的\n"
                    , 4);
                Cell13_EditFinish(JingJiHLCell, null);
            }
            else
            {
                // Any other grid gets only the generic loop over columns 3 onward and no
                // EditFinish call.
                for (i = 3; i < Cell.GetCols(Sheet); i++)
                {
                    Cell.D(i, Row, Sheet, 0);
                    Cell.SetCellAlign(i, Row, Sheet, 33);
                }
            }

            // Restyles columns 0 to 2 of every data row, not just the new one, with text style 2
            // and alignment 33.
            for (i = 1; i < Cell.GetRows(Sheet); i++)
            {
                for (j = 0; j < 3; j++)
                {
                    Cell.SetCellTextStyle(j, i, Sheet, 2);
                    Cell.SetCellAlign(j, i, Sheet, 33);
                }
            }
            // Re-banding is needed because every row below the insert moved down by one and
            // changed parity.
            SetCellBackColor(Cell);
            return true;
        }
        /// <summary>
        /// Deletes the current row after checking it is a data row of the current sheet; returns
        /// false with a message box titled strcaption when no data row is selected, otherwise true.
        /// </summary>
        public bool DeleteRow(AxCell Cell)
        {
            int Row;
            Row = Cell.GetCurrentRow();
            // Example: Rows 3, a header plus two data rows, accept current row 1 or 2 and refuse
            // 0, 3 or −1.
            if (Row <= 0 || Row >= Cell.GetRows(Cell.GetCurSheet()))
            {
                MessageBox.Show("请先选择要删除的行!",strcaption);
                return false;
            }
            // The current row is read again for the delete, which is addressed to sheet 0.
            Cell.DeleteRow(Cell.GetCurrentRow(), 1, 0);
            // After the delete the matching grid's EditFinish handler runs; for JingJiHLCell,
            // updateHLXPBBFTabPages runs first.
            if (Cell.Equals(SGCell))
            {
                Cell9_EditFinish(SGCell, null);
            }
            if (Cell.Equals(ZHCell))
            {
                Cell11_EditFinish(ZHCell, null);
            }
            if (Cell.Equals(QtCell))
            {
                Cell12_EditFinish(QtCell, null);
            }
            if (Cell.Equals(JingJiHLCell))
            {
                updateHLXPBBFTabPages();
                Cell13_EditFinish(JingJiHLCell, null);
            }
            // Rows below the deleted one moved up and changed parity, so the bands are repainted.
            SetCellBackColor(Cell);
            return true;
        }
        /// <summary>
        /// Deletes every data row of sheet 0 by removing row 1 repeatedly, and always returns true.
        /// </summary>
        public bool DeleteAllRow(AxCell Cell)
        {
            int Rows;
            int Row;
            Rows = Cell.GetRows(0);
            Row = Cell.GetCurrentRow();
            // A count of 0 or less returns before any delete; with exactly 1 row the loop below
            // runs zero times.
            if (Rows <= 0)
            {
                return true;
            }
            // The first data row is deleted once for each data row, so the header row stays.
            for (int i = 1; i < Rows; i++)
            {
                // Rows was read before the loop, so the count does not shrink as rows go. Example:
                // 5 rows give 4 deletions of row 1, leaving only header row 0. Unlike DeleteRow,
                // no EditFinish handler or SetCellBackColor runs here.
                Cell.DeleteRow(1, 1, 0);
            }
            return true;
        }

        #endregion
    }
}
