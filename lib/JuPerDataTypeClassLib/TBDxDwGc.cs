namespace JuPerDataTypeClassLib
{
    /// <summary>
    /// 单项工程或单位工程的汇总金额（金额均为文本）
    /// </summary>
    public class TBDxDwGc
    {
        /// <summary>顺序号</summary>
        public int Xh;
        /// <summary>名称</summary>
        public string Mc;
        /// <summary>金额</summary>
        public string Je;
        /// <summary>暂估价</summary>
        public string Zgj;
        /// <summary>安全文明施工费</summary>
        public string Aqwmf;
        /// <summary>规费</summary>
        public string Gf;
    }
}
