/*
 * Declares the Win32 ShellExecute entry point from shell32.dll, so callers can open a file with
 * its associated program.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZTBCommonLib
{
    public class CheckDogAndNet
    {
        /// <summary>
        /// 用系统外壳打开文件（nShowCmd：1-正常显示，3-最大化）
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);
    }
}
