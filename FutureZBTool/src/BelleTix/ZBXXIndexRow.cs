/*
 * Gives names to two row numbers of the project overview table, 33 and 34.
 */
namespace BelleTix
{
    /// <summary>
    /// 项目概况表（ZBinfoTable）中的行号
    /// </summary>
    public enum ZBXXIndexRow
    {
        BZJAllowJiaoNa = 33,
        AllowNumDecBetwUsed = 34
    }
}
