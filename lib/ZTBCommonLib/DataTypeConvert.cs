/*
 * Converts strings to decimal, int or double. Null or unparsable input gives 0 instead of an
 * exception.
 */
using System;

namespace ZTBCommonLib
{
    /// <summary>
    /// 字符串与数值类型的转换，空值或错误数据转换为0
    /// </summary>
    public class DataTypeConvert
    {
        /// <summary>
        /// 字符串转decimal型，当为null或错误数据时，返回0.0m
        /// </summary>
        /// <param name="strSrc">源字符串</param>
        /// <param name="iReserve">保留几位小数位，0表示不取舍，缺省保留两位小数</param>
        public static decimal ConvertToDecimal(string strSrc, int iReserve = 2)
        {
            decimal decimalResult = 0.0m;
            // A failed parse leaves the out value at 0. Parsing uses the current culture.
            decimal.TryParse(strSrc, out decimalResult);
            // Zero and iReserve 0 skip rounding. Otherwise, for example, "1.005" with the default
            // of 2 becomes 1.01, since midpoints round away from zero.
            if (0 != iReserve && decimal.Zero != decimalResult)
            {
                decimalResult = Math.Round(decimalResult, iReserve, MidpointRounding.AwayFromZero);
            }
            return decimalResult;
        }

        /// <summary>
        /// 字符串转int型，当为null或错误数据时，返回0
        /// </summary>
        public static int ConvertToInt(string strSrc)
        {
            int result = 0;
            int.TryParse(strSrc, out result);
            return result;
        }

        /// <summary>
        /// 字符串转double型，当为null或错误数据时，返回0
        /// </summary>
        public static double ConvertToDouble(string strSrc)
        {
            double result = 0;
            double.TryParse(strSrc, out result);
            return result;
        }
    }
}
