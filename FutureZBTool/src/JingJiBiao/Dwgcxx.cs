using System;

namespace JingJiBiao
{
    /// <summary>
    /// Number and name of the unit work being checked, passed to every checker.
    /// </summary>
    public class Dwgcxx
    {
        /// <summary>
        /// 单位编号
        /// </summary>
        public string Dwgcbh { get; set; }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string Dwgcname { get; set; }
        public Dwgcxx(string gcbh, string gcmc)
        {
            this.Dwgcbh = gcbh;
            this.Dwgcname = gcmc;
        }
    }
}
