/*
 * Appends timestamped lines to a per-day log file and can open that file with the shell. LogPath
 * lazily builds a folder under the application base directory and creates it on first read.
 * WriteLog and OpenLog build the same file name from LogPath, LogFielPrefix and today's date, so
 * on any given day they point at the same file.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace JingJiBiao
{
    /// <summary>
    /// 写日志工具。
    /// </summary>
    public class Log
    {
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile,
            StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);
        
        /// <summary>
        /// Empty means not yet resolved; the LogPath getter fills it on first read.
        /// </summary>
        private static string logPath = string.Empty;

        //日志路径
        public static string LogPath
        {
            get
            {
                if (logPath == string.Empty)
                {
                    // The default folder is Syslog\Log beneath the application base directory, and
                    // it is created only when this default is built.
                    logPath = string.Format(@"{0}\{1}\", AppDomain.CurrentDomain.BaseDirectory + @"\Syslog\", "Log");

                    if (!Directory.Exists(logPath))
                    { //创建日志目录
                        Directory.CreateDirectory(logPath);
                    }
                }
                return logPath;
            }
            set
            {
                // The setter neither checks nor creates the directory; assigning an empty string
                // makes the next read rebuild the default.
                logPath = value;
            }
        }

        private static string logFielPrefix = string.Empty;

        //日志文件名前缀
        public static string LogFielPrefix
        {
            get
            {
                return logFielPrefix;
            }
            set
            {
                logFielPrefix = value;
            }
        }

        /// <summary>
        /// 记录日志。
        /// </summary>
        /// <param name="logType">级别</param>
        /// <param name="msg">消息内容</param>
        public static void WriteLog(string logType, string msg)
        {
            StreamWriter sr = null;
            // File.AppendText creates the file if missing; the name is the prefix, an underscore,
            // the eight-digit day and .Log, so a new file starts each day.
            try
            {
                //log，扩展名以实际为准
                sr = File.AppendText(LogPath + LogFielPrefix + "_" + System.DateTime.Now.ToString("yyyyMMdd") + ".Log");
                // Each line reads level, '#', the local time to the second followed by ": ", then
                // the message.
                sr.WriteLine(logType + "#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss: ") + msg);
            }
            catch (Exception )
            {

            }
            finally
            {
                // Any failure, including a failure to create the directory inside LogPath, is
                // caught and ignored, so logging never throws to the caller; the writer is still
                // closed here.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// 记录日志。
        /// </summary>
        /// <param name="logType">级别</param>
        /// <param name="msg">消息内容</param>
        public static void WriteLog(LogType logType, string msg)
        {
            // The level text is the enum member's name.
            WriteLog(logType.ToString(), msg);
        }

        /// <summary>
        /// Opens today's file with the "open" verb and show command 1; if nothing has been written
        /// today the file may not exist yet.
        /// </summary>
        public static void OpenLog(IntPtr hwnd)
        {
            //OPEN命令，shell32.dll的API打开本文件
            ShellExecute(hwnd, new StringBuilder("open"), new StringBuilder(LogPath + LogFielPrefix+"_"+System.DateTime.Now.ToString("yyyyMMdd") + ".Log"), new StringBuilder(""), new StringBuilder(""), 1);
        }
        
    }
}
