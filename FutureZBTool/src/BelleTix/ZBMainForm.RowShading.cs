namespace BelleTix
{
    public partial class ZBMainForm
    {
        /// <summary>
        /// 表格隔行着色时已画过的可见行数
        /// </summary>
        private int shadedRowCount = 0;
    }
}
