using System.Reflection;
using System.Windows.Forms;
using BelleTix;
using CZCtrlLib;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The CzcTable grid (lib/CzcTable): the project overview filled by ZBMainForm.InitCell and read back by
    /// XMGKOP.SaveFromGUI2DB, then the rules those jobs rest on. WinForms: run under xvfb-run.
    /// </summary>
    public class CzcTableTests
    {
        [Fact]
        public void InitCell_ThenSaveFromGUI2DB_ReadsTheUsersInputByVariableName()
        {
            ExeFolder.Prepare();
            using (ZBMainForm form = new ZBMainForm(new string[0], new Start()))
            {
                CzcTable.CzcTable table = form.ZBinfoTable;
                Assert.Equal("资格后审合理低价法", form.PBBFTable.GetComBoxSelItem("PBBF"));
                table.SetCellString("BiaoDuanMC", "一标段");
                table.SetComBoxSelIndex("Xmlb", 2);
                table.SetCellString("XianJia", "123.5");
                table.SetCellString("Jhgq", "180");
                table.SetListBoxSelId("BZJAllowJiaoNa", 5);

                XMGKOP.SaveFromGUI2DB(table, form.zbinfo_obj, form.datalib);

                Assert.Equal("一标段", form.zbinfo_obj.BiaoDuanMC);
                Assert.Equal("其他项目", form.zbinfo_obj.Xmlb);
                Assert.Equal(123.5, form.zbinfo_obj.XianJia);
                Assert.Equal(180, form.zbinfo_obj.Jhgq);
                Assert.Equal(300, form.zbinfo_obj.ZBFile_fee);
                Assert.Equal(5, form.zbinfo_obj.BZJAllowJiaoNa);
                Assert.Equal("true", form.datalib.GetStringFromKey("Yhhp"));
            }
        }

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
            table.InsertComBoxItem(1, 0, "经评审的最低投标价法", 0);
            table.SetComBoxSelIndex("PBBF", 2);

            Assert.Equal("综合评估法", table.GetComBoxSelItem("PBBF"));
            table.SetComBoxSelIndex("PBBF", 7);
            Assert.Equal(2, table.GetComBoxSelIndex("PBBF"));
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

            table.SetListBoxSelId(1, 0, 4);

            Assert.Equal(5, table.GetListBoxSelId("ZSCL"));
            Assert.Equal("营业执照、安全生产许可证", table.GetCellString("ZSCL"));
        }

        [Fact]
        public void Clicks_ReachTheHandlers_UnlessTheCellIsDisabledOrEditingIsRefused()
        {
            CzcTable.CzcTable table = NewTable(2);
            table.SetCellType(2, 0, IntEx.ToInt32(CellTypeSetting.CellTypeEnum.typeButton));
            table.SetCellVariable(2, 0, "PriceTotalBt");
            table.SetCellType(1, 1, 3);
            string clicks = "";
            int allow = 1;
            table.ONCzcTableButtonClick += delegate (int col, int row) { clicks += "button" + col + row + ";"; };
            table.ONCzcCheckBoxClick += delegate (int col, int row) { clicks += "check" + table.GetCellChecked(col, row) + ";"; };
            table.ONCzcAllowEdit += delegate (int col, int row) { return allow; };

            Click(table, 2, 0);
            Click(table, 1, 1);
            table.SetCellEnable("PriceTotalBt", false);
            Click(table, 2, 0);
            allow = 0;
            Click(table, 1, 1);

            Assert.Equal("button20;checkTrue;", clicks);
            Assert.True(table.GetCellChecked(1, 1));
        }

        [Fact]
        public void CaptionRow_CollapsesItsGroup_AndExpandingKeepsRowsTheCallerHid()
        {
            CzcTable.CzcTable table = NewTable(5);
            table.SetCaptionRow(0, "项目基本情况");
            table.SetCaptionRow(3, "招标与开标");
            table.Rows[2].Visible = false;

            table.ExpandCellRow(true, 1, true);
            Assert.False(table.Rows[1].Visible);
            Assert.True(table.Rows[4].Visible);
            table.ExpandCellRow(false, 1, true);

            Assert.True(table.Rows[1].Visible);
            Assert.False(table.Rows[2].Visible);
            Assert.True(table.IsCaptionRow(1, 3));
        }
    }
}
