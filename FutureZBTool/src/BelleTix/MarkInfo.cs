/*
 * Holds plain fields with no logic. Strings start as null and bools as false until something fills
 * them.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 配置表（PZ.cell）中的一行：Word书签、cell单元格与变量的对应关系
    /// </summary>
    public class MarkInfo
    {
        public string cllname;
        public int cellindex;
        public int col;
        public int row;
        public string wordname;
        public string markname;
        public string variablename;
        public string nodename;
        public string valuetype;
        public string tooltip;
        public string groupname;
        public string bindvariable;
        public bool badjustheight;
        public bool nullable;
    }
}
