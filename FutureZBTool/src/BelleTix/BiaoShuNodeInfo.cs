/*
 * A plain value type of string fields stored as a tree node's Tag. Reading it out of Tag gives a
 * copy, so changes must be assigned back to take effect.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 招标文件目录树节点的信息（TreeNode.Tag）
    /// </summary>
    public struct BiaoShuNodeInfo
    {
        public string id;
        public string text;
        public string nodetype;
        public string cellfile;
        public string wordmarkname;
        public string wordfile;
        public string deleteable;
        public string isautocreated;
        public string strcreatestarttime;
        public string strcreateendtime;
    }
}
