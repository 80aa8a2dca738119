namespace System.Windows.Forms
{
    /// <summary>
    /// 信息表格：预览窗口的招标文件基本信息表用它，除 DataGridView 本身外不需要别的成员。
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
    }
}
