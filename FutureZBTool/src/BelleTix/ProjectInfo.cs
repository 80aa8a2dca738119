/*
 * Mutable holder for the open project's paths and identifiers. Every string starts empty rather
 * than null, so an empty SavePath, as the NZS import tests after NewProject, means no project was
 * set up.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 当前工程的信息：工程所在的临时目录、工程文件、类型等
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// 工程解压后所在的目录
        /// </summary>
        public string SavePath = "";
        /// <summary>
        /// 工程类型："招标文件"或"答疑文件"
        /// </summary>
        public string PjType = "";
        /// <summary>
        /// 保存的工程文件（压缩包）
        /// </summary>
        public string RarProjectFile = "";
        public string ProjectName = "";
        public string strcreatetime = "";
        public string Guid = "";
        public string DyNodeName = "";
        public string OpNo = "";
        public string TreeViewXml = "";
        public string MoBanXmlFile = "";
    }
}
