/*
 * A plain record of three string fields with no behavior or checks.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 变量库中的一个值
    /// </summary>
    public class Value
    {
        public string type;
        public string str;
        public string shuoming;
    }
}
