/*
 * Choices of the opening decimal-places list box, numbered from 1, not 0.
 */
namespace BelleTix
{
    /// <summary>
    /// 开标小数位数列表框的选择值
    /// </summary>
    public enum ListIndexColumn
    {
        开标两位小数点 = 1,
        高淳开标四位小数点 = 2
    }
}
