/*
 * Passes two file paths as char arrays to a native comparison routine and returns its integer
 * result, or 0 on any managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace testfuhe
{
    class CheckFile
    {
        [DllImport("网上招投标符合检查(工具).dll", EntryPoint = "initxmlcmp")]
        static extern int initxmlcmp(IntPtr hd, char[] chZb, char[] chTb);
        public int CheckZbTbFile(IntPtr hd,string strZbfile, string strTbfile )
        {
            char[] cZb = strZbfile.ToCharArray();
            char[] cTb = strTbfile.ToCharArray();
            int nRet = 0;
            try
            {
                // An empty second path sends null rather than an empty array; a null path throws
                // at ToCharArray, outside the try.
                if (strTbfile != "" )
                {
                    nRet = initxmlcmp(hd, cZb, cTb);
                    
                }
                else
                {
                    nRet = initxmlcmp(hd, cZb, null);
                }
         
                return nRet;
            }
            catch(Exception)
            {
                // A missing DLL also lands here.
                return 0;
            }
        }
    }
}
