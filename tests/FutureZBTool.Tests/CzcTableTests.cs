/*
 * Checks CzcTable grid rules on a bare three-column table that each test builds for itself. Cells
 * are addressed column first, then row, and a variable name bound to a cell lets the by-name
 * getters and setters reach it. Tests drive the grid through its setters or through simulated
 * clicks, then read the result back by name, by cell or through the Rows visibility flags.
 */
using System.Reflection;
using System.Windows.Forms;
using CZCtrlLib;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The rules of the CzcTable grid (lib/CzcTable) that steps rest on and no step test reaches: the evaluation
    /// method list that 招标类型 changes, the qualification review's required documents, the buttons and check
    /// boxes of the evaluation method and the bill selection, and the row groups that the assistant opens.
    /// WinForms: run under xvfb-run.
    /// </summary>
    public class CzcTableTests
    {
        /// <summary>
        /// The table is not hosted on any form; SetRows fixes the row count that the tests address.
        /// </summary>
        private static CzcTable.CzcTable NewTable(int rows)
        {
            CzcTable.CzcTable table = new CzcTable.CzcTable();
            table.Columns.Add("c0", "项目");
            table.Columns.Add("c1", "内容");
            table.Columns.Add("c2", "说明");
            table.SetRows(rows);
            return table;
        }

        private static void Click(CzcTable.CzcTable table, int col, int row)
        {
            // OnCellClick is protected on DataGridView, so reflection calls it on the table to
            // simulate a click with no window or mouse, and the table's own overrides and handlers
            // still run.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(table, new object[] { new DataGridViewCellEventArgs(col, row) });
        }

        [Fact]
        public void ComboBox_SelectsByIndex_AndRemovingTheSelectedItemClearsTheSelection()
        {
            CzcTable.CzcTable table = NewTable(1);
            table.SetCellType(1, 0, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeComboBox));
            table.SetCellVariable(1, 0, "PBBF");
            table.AddComBoxItem(1, 0, "合理低价法");
            table.AddComBoxItem(1, 0, "综合评估法");
            // Inserting at 0 pushes the others down, giving 经评审的最低投标价法, 合理低价法, 综合评估法, so index 2
            // is 综合评估法.
            table.InsertComBoxItem(1, 0, "经评审的最低投标价法", 0);
            table.SetComBoxSelIndex("PBBF", 2);

            Assert.Equal("综合评估法", table.GetComBoxSelItem("PBBF"));
            // With only three items, index 7 is out of range, and the selection stays at 2.
            table.SetComBoxSelIndex("PBBF", 7);
            Assert.Equal(2, table.GetComBoxSelIndex("PBBF"));
            // Removing the selected item leaves the index at -1 and the cell text empty.
            table.RemoveComBoxItem(1, 0, "综合评估法");
            Assert.False(table.ComBoxContainsItem(1, 0, "综合评估法"));
            Assert.Equal(-1, table.GetComBoxSelIndex("PBBF"));
            Assert.Equal("", table.GetCellString("PBBF"));
        }

        [Fact]
        public void ListBox_SelectionIsABitMask_AndMustSelectItemsStaySelected()
        {
            CzcTable.CzcTable table = NewTable(1);
            table.SetCellType(1, 0, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeListBox));
            table.SetCellVariable(1, 0, "ZSCL");
            table.AddComBoxItem(1, 0, "营业执照");
            table.AddComBoxItem(1, 0, "资质证书");
            table.AddComBoxItem(1, 0, "安全生产许可证");
            table.SetListBoxMustSelId("ZSCL", 1);

            // Mask 4 selects only the third item, but the must-select id 1 (the first item) is
            // kept, so the readback is 4|1 = 5, and the text joins the items in list order with 、.
            table.SetListBoxSelId(1, 0, 4);

            Assert.Equal(5, table.GetListBoxSelId("ZSCL"));
            Assert.Equal("营业执照、安全生产许可证", table.GetCellString("ZSCL"));
        }

        [Fact]
        public void Clicks_ReachTheHandlers_UnlessTheCellIsDisabled()
        {
            CzcTable.CzcTable table = NewTable(2);
            table.SetCellType(2, 0, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            table.SetCellVariable(2, 0, "PriceTotalBt");
            // The raw type 3 marks the cell that the check-box handler is expected to fire for.
            table.SetCellType(1, 1, 3);
            string clicks = "";
            // Both handlers append to one log, so the order and the number of calls can be
            // asserted together.
            table.ONCzcTableButtonClick += delegate (int col, int row) { clicks += "button" + col + row + ";"; };
            table.ONCzcCheckBoxClick += delegate (int col, int row) { clicks += "check" + table.GetCellChecked(col, row) + ";"; };

            Click(table, 2, 0);
            Click(table, 1, 1);
            table.SetCellEnable("PriceTotalBt", false);
            Click(table, 2, 0);

            // Column 2 and row 0 print as "20". The check box is already checked when its handler
            // reads it. The third click, made after the cell was disabled by name, adds nothing.
            Assert.Equal("button20;checkTrue;", clicks);
        }

        [Fact]
        public void CaptionRow_CollapsesItsGroup_AndExpandingKeepsRowsTheCallerHid()
        {
            CzcTable.CzcTable table = NewTable(5);
            table.SetCaptionRow(0, "项目基本情况");
            table.SetCaptionRow(3, "招标与开标");
            // The caller hides row 2, which lies inside the group between caption rows 0 and 3,
            // before the group is collapsed.
            table.Rows[2].Visible = false;

            table.ExpandCellRow(true, 1, true);
            Assert.False(table.Rows[1].Visible);
            // Collapsing hides row 1 but stops at the next caption, so row 4 after row 3 stays
            // visible.
            Assert.True(table.Rows[4].Visible);
            table.ExpandCellRow(false, 1, true);

            Assert.True(table.Rows[1].Visible);
            // Expanding shows row 1 again but leaves row 2 hidden, as the caller set it.
            Assert.False(table.Rows[2].Visible);
            Assert.True(table.IsCaptionRow(1, 3));
        }
    }
}
