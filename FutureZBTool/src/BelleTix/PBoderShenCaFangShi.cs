/*
 * Values are fixed codes with gaps at 3 and 6, not sequential positions.
 */
namespace BelleTix
{
    /// <summary>
    /// 评标办法，值与PBBFSet.xml中的PBBF代码一致
    /// </summary>
    public enum PBoderShenCaFangShi
    {
        经评审的最低投标价法 = 0,
        综合评估法 = 1,
        资格后审合理低价法 = 2,
        资格后审综合评估法 = 4,
        资格预审合理低价法 = 5,
        资格预审综合评估法 = 7
    }
}
