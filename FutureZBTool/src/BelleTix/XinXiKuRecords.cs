/*
 * Plain data holders, one class per kind of record, each made of public string fields with no
 * constructors or logic. Every field starts null. Dates, amounts and years stay as text, and any
 * parsing or checking is left to the code that fills or reads them. The last class declares no
 * fields at all.
 */
namespace ZTBHelper
{
    /// <summary>
    /// 信息库中的附件
    /// </summary>
    public class FileAttach
    {
        public string FileName;
        public string FileGuid;
        public string JSGC_FileType;
        public string URL;
        public string Row_ID;
        public string OperateDate;
        public string OutGuid;
    }

    /// <summary>
    /// 企业人员信息
    /// </summary>
    public class RyListInfo
    {
        public string PeopleName;
        public string PeopleGuid;
        public string Remark;
    }

    /// <summary>
    /// 项目经理信息
    /// </summary>
    public class PMListInfo
    {
        public string PMGuid;
        public string PMName;
        public string PMIDCardNo;
    }

    /// <summary>
    /// 企业业绩信息
    /// </summary>
    public class QyYejiList
    {
        public string RowGuid;
        public string PName;
        public string BiaoDuanName;
        /// <summary>
        /// Kept as text, so no numeric format or currency is enforced here.
        /// </summary>
        public string BiaoDuanMoney;
        public string JianSheDanWeiName;
        public string ZhongBiaoDate;
    }

    /// <summary>
    /// 企业在建信息
    /// </summary>
    public class QyZaiJianList
    {
        public string XMName;
        public string XMGuid;
        public string ReMark;
    }

    /// <summary>
    /// 企业财务报表
    /// </summary>
    public class QyCaiWuYearList
    {
        public string Year;
        public string YearGuid;
    }

    /// <summary>
    /// 企业信誉信息
    /// </summary>
    public class QyXinYuAttach
    {
    }
}
