namespace BelleTix
{
    //数据库日志
    public enum LogType
    {
        /// <summary>
        /// Numbers are given explicitly so that reordering the members doesn't change their values.
        /// </summary>
        Trace = 0,
        Warning = 1,
        Error = 2,
        SQL = 3
    }
}
