using System;

namespace CZCtrlLib
{
    /// <summary>
    /// 单元格类型。数值与 CzcTable.SetCellType 的类型码一致（调用处也直接传 0..12 的整数）。
    /// </summary>
    public class CellTypeSetting
    {
        public enum CellTypeEnum
        {
            typeAccount = 0,        // 整数
            typeText = 2,           // 文本
            typeComboBox = 4,       // 下拉框
            typeDate = 6,           // 日期
            typeMoney = 7,          // 金额
            typeUpDown = 8,         // 微调
            typeListBox = 10,       // 多选列表
            typeButton = 11,        // 按钮
            typePercentNumber = 12, // 百分数
            typeDateTime = 13       // 日期时间
        }
    }

    public static class IntEx
    {
        public static int ToInt32(CellTypeSetting.CellTypeEnum value)
        {
            return (int)value;
        }
    }
}
