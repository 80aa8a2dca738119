using System;

namespace BelleTix
{
    /// <summary>
    /// 全局设置
    /// </summary>
    public static class Globalspace
    {
        /// <summary>
        /// 清单规范，如"2013清单"
        /// </summary>
        public static string Qdgf = "";
        /// <summary>
        /// 计税方式："0"、"1"或"2"
        /// </summary>
        public static string jsfs = "";
        /// <summary>
        /// 营改增："1"是，"0"否
        /// </summary>
        public static string YGZ = "";
        /// <summary>
        /// 答疑方式：1为续建，2为新建
        /// </summary>
        public static string gcformindex = "";
        /// <summary>
        /// 发包范本
        /// </summary>
        public static string FabenBianhao = "";
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string TBSignAppPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
    }
}
