/*
 * Turns an amount of money in yuan into its Chinese uppercase wording. GetCnString cleans and
 * parses the text, rounds it to fen, and splits it into whole yuan, jiao and fen. The whole yuan
 * go to IntegerToCn, which splits them into 亿 and 万 groups recursively. Each group below 10000
 * goes to SectionToCn. The read-only digit and unit tables are shared by all of these methods.
 */
using System;
using System.Globalization;
using System.Text;

namespace Money2Word
{
    /// <summary>
    /// 金额转换为中文大写
    /// </summary>
    public class Class1
    {
        /// <summary>
        /// Indexed by digit value 0 to 9, so strDigits[5] is 伍.
        /// </summary>
        private static readonly string[] strDigits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        /// <summary>
        /// Indexed by power of ten within a four-digit section: 0 is units, 3 is thousands.
        /// </summary>
        private static readonly string[] strUnits = { "", "拾", "佰", "仟" };

        /// <summary>
        /// 把金额（元）转换为中文大写，精确到分（四舍五入）。
        /// 例如：1001.5 → 壹仟零壹元伍角整；100010000 → 壹亿零壹万元整；0.05 → 伍分；0 → 零元整。
        /// </summary>
        /// <param name="strMoney">金额文本，可带千分位逗号</param>
        /// <exception cref="FormatException">金额文本不是数字</exception>
        public static string GetCnString(string strMoney)
        {
            if (strMoney == null)
            {
                throw new ArgumentNullException("strMoney");
            }
            // Thousands separators (ASCII and full-width) and a leading yuan sign are stripped,
            // because NumberStyles.Float accepts no group separators or currency symbols. For
            // example "￥1,001.50" becomes "1001.50".
            string strSrc = strMoney.Trim().Replace(",", "").Replace("，", "").TrimStart('¥', '￥');
            // Invariant culture makes '.' the only decimal point whatever the machine locale.
            // Non-numeric text throws FormatException from here.
            decimal decMoney = decimal.Parse(strSrc, NumberStyles.Float, CultureInfo.InvariantCulture);
            // Rounding to two places first means the fraction times 100 is always a whole number
            // of fen. For example 12.345 becomes 12.35.
            decMoney = Math.Round(decMoney, 2, MidpointRounding.AwayFromZero);

            StringBuilder sb = new StringBuilder();
            if (decMoney < 0)
            {
                sb.Append("负");
                decMoney = -decMoney;
            }
            decimal decYuan = decimal.Truncate(decMoney);
            // For 12.35, decYuan is 12, the fraction 0.35 times 100 gives 35 fen, so iJiao is 3
            // and iFen is 5.
            int iFen = (int)((decMoney - decYuan) * 100);
            int iJiao = iFen / 10;
            iFen = iFen % 10;

            if (decYuan > 0)
            {
                sb.Append(IntegerToCn(decYuan)).Append("元");
            }
            // With no jiao and no fen, the text ends in 整. An amount of zero gets 零元整, because no
            // 元 was written above.
            if (iJiao == 0 && iFen == 0)
            {
                if (decYuan == 0)
                {
                    sb.Append("零元");
                }
                sb.Append("整");
                return sb.ToString();
            }
            if (iJiao > 0)
            {
                sb.Append(strDigits[iJiao]).Append("角");
            }
            else if (decYuan > 0)
            {
                // 角位为零而分位不为零时，元后写“零”
                sb.Append("零");
            }
            // A non-zero fen ends the text without 整. Otherwise the amount stopped at jiao, as in
            // 1.50 → 壹元伍角整. For 0.05 there is no 元 and no 零, which gives 伍分.
            if (iFen > 0)
            {
                sb.Append(strDigits[iFen]).Append("分");
            }
            else
            {
                sb.Append("整");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 正整数转换为大写：每四位一节，节单位为万、亿；节内或节间的连续零只读一个“零”，末尾的零不读
        /// </summary>
        private static string IntegerToCn(decimal decNum)
        {
            // Values under 10000 fit one section. Larger values are split into a high part with
            // its unit (万 or 亿) and a low remainder, and both parts recurse.
            if (decNum < 10000m)
            {
                return SectionToCn((int)decNum);
            }
            decimal decUnit;
            decimal decLowLimit;
            string strUnit;
            if (decNum < 100000000m)
            {
                decUnit = 10000m;
                // The low part has one digit position fewer than decUnit. When it is below this
                // limit, its leading digit is zero, so 零 is needed between the groups. For
                // example, in 10050 the low part 50 < 1000 gives 壹万零伍拾.
                decLowLimit = 1000m;
                strUnit = "万";
            }
            else
            {
                decUnit = 100000000m;
                decLowLimit = 10000000m;
                strUnit = "亿";
            }
            // For 100010000 the high part is 1 and the low part is 10000. Since 10000 < 10000000,
            // the text reads 壹亿零壹万.
            decimal decHigh = decimal.Truncate(decNum / decUnit);
            decimal decLow = decNum - decHigh * decUnit;
            string strResult = IntegerToCn(decHigh) + strUnit;
            if (decLow > 0)
            {
                if (decLow < decLowLimit)
                {
                    strResult += "零";
                }
                strResult += IntegerToCn(decLow);
            }
            return strResult;
        }

        /// <summary>
        /// 1～9999转换为大写，不带前导零
        /// </summary>
        private static string SectionToCn(int iNum)
        {
            StringBuilder sb = new StringBuilder();
            bool bZero = false;
            // Walks the digits from thousands down to units. 1010 gives 壹仟零壹拾.
            for (int i = 3; i >= 0; i--)
            {
                int iPow = (int)Math.Pow(10, i);
                int iDigit = iNum / iPow % 10;
                if (iDigit == 0)
                {
                    // Zeros before the first non-zero digit are leading and skipped. A later zero
                    // only sets the flag, so a run of zeros emits one 零, and trailing zeros emit
                    // nothing.
                    if (sb.Length > 0)
                    {
                        bZero = true;
                    }
                    continue;
                }
                if (bZero)
                {
                    sb.Append("零");
                    bZero = false;
                }
                sb.Append(strDigits[iDigit]).Append(strUnits[i]);
            }
            return sb.ToString();
        }
    }
}
