namespace ZTBCommonLib
{
    /// <summary>
    /// 预览树节点信息：节点对应的文件及其类型
    /// </summary>
    public class NodeInfo
    {
        /// <summary>名称</summary>
        public string name;
        /// <summary>文件序号</summary>
        public string FileXh;
        /// <summary>显示的文件名</summary>
        public string FileName;
        /// <summary>包内存储的文件名</summary>
        public string TenderName;
        /// <summary>文件全路径</summary>
        public string FilePathName;
        /// <summary>文件类型：-1-信息表格，1、2-PDF文件，其他-目录</summary>
        public int FileLx;
        /// <summary>包内文件类型</summary>
        public int TenderLx;
    }
}
