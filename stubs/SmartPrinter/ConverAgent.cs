// Stand-in for the virtual PDF printer's conversion agent (CONVERTAGENTLib.ConverAgent). The printer
// driver is not here: ConvertDoc hands the document on to LibreOffice (headless), which writes the PDF.
// InitAgent's licence key changes nothing: it is neither checked nor stored.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace CONVERTAGENTLib
{
    public interface ConverAgent
    {
        int InitAgent(string printerName, int timeout, string company, string key, int flag);
        int ConvertDoc(string from, string to);
        void CleanAgent();
    }

    public class ConverAgentClass : ConverAgent
    {
        private int timeout = 30000;
        private bool ready;

        /// <summary>
        /// 准备转换：0 表示可以转换（找到了 LibreOffice），-1 表示不能
        /// </summary>
        public int InitAgent(string printerName, int timeout, string company, string key, int flag)
        {
            if (timeout > 0)
            {
                this.timeout = timeout;
            }
            ready = LibreOffice.Program() != null;
            return ready ? 0 : -1;
        }

        /// <summary>
        /// 把文档 from 转换成 PDF 文件 to：0 表示成功
        /// </summary>
        public int ConvertDoc(string from, string to)
        {
            if (!ready)
            {
                return -1;
            }
            return LibreOffice.Convert(from, to, "pdf", Math.Max(timeout, 120000)) ? 0 : -2;
        }

        public void CleanAgent()
        {
            ready = false;
        }
    }
}
