using System;

namespace BelleTix
{
    /// <summary>
    /// 数据对象的基类
    /// </summary>
    public class BaseObject
    {
    }
}
