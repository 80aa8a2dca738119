using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace BelleTix
{
    public class Log
    {
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);

        static string logPath = string.Empty;
        /// <summary>
        /// 日志文件路径
        /// </summary>
        public static string LogPath
        {
            set { logPath = value; }
            get
            {
                if (logPath == string.Empty)
                {
                    logPath = AppDomain.CurrentDomain.BaseDirectory + "SysLog\\";
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                }
                return logPath;
            }
        }

        static string logFielPrefix = string.Empty;
        /// <summary>
        /// 日志文件前缀
        /// </summary>
        public static string LogFielPrefix
        {
            set { logFielPrefix = value; }
            get { return logFielPrefix; }
        }

        /// <summary>
        /// 写入日志信息
        /// </summary>
        /// <param name="msg">日志内容</param>
        public static void WriteLog(string logType, string msg)
        {
            StreamWriter sw = null;
            try
            {
                //为每一天建立一个日志文件
                //文件名格式：前缀_年月日.Log
                sw = File.AppendText(LogPath + LogFielPrefix + "_" + System.DateTime.Now.ToString("yyyyMMdd") + ".Log");
                //日志内容 = 日志类型 + 时间 + 内容
                sw.WriteLine(logType + "#" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss: ") + msg);
            }
            catch
            { }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// 写入日志信息
        /// </summary>
        /// <param name="msg">日志内容</param>
        public static void WriteLog(LogType logType, string msg)
        {
            WriteLog(logType.ToString(), msg);
        }

        /// <summary>
        /// 打开日志文件
        /// </summary>
        public static void OpenLog(System.IntPtr hwnd)
        {
            ShellExecute(hwnd, new StringBuilder("open"), 
                new StringBuilder(LogPath + LogFielPrefix + "_" + System.DateTime.Now.ToString("yyyyMMdd") + ".Log"),
                new StringBuilder(""), new StringBuilder(""), 1);
        }
    }
}
