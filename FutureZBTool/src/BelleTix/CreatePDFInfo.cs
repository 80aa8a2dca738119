/*
 * Holds four independent public flags, each set to true when an instance is created.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 记录各个PDF文件是否需要重新生成
    /// </summary>
    public class CreatePDFInfo
    {
        public bool JingjiBiaoPDF = true;
        public bool KZJPDF = true;
        public bool BiaoShuPDF = true;
        public bool WTSPDF = true;
    }
}
