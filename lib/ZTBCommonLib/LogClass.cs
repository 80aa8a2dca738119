/*
 * Appends timestamped lines, each tagged with a type, to one UTF-8 text file per day under
 * logAppDir. Every public method ends up in Write, which makes all writers take turns on one lock
 * and swallows any I/O error, so logging itself never throws. The file name is worked out from the
 * current date on every write, so a run that passes midnight moves to the new day's file without a
 * restart. Callers may change logAppDir at any time; a null or empty value falls back to the Log
 * folder under the program directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ZTBCommonLib
{
    /// <summary>
    /// 运行日志：信息、错误和异常按时间追加到日志目录下当天的日志文件中
    /// </summary>
    public class LogClass
    {
        /// <summary>
        /// 日志目录，缺省为程序目录下的Log
        /// </summary>
        public static string logAppDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        /// <summary>
        /// One lock shared by every write in this process keeps lines from interleaving; it does
        /// nothing across separate processes.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// 建立日志目录，并开始当天的日志文件
        /// </summary>
        public static bool Create()
        {
            // The return value shows whether the first line could be written, which in effect
            // tests that the log folder is writable.
            return Write("信息", "======== 程序启动 ========");
        }

        /// <summary>
        /// 写入一条信息
        /// </summary>
        public static void WriteLog(string strMsg)
        {
            Write("信息", strMsg);
        }

        /// <summary>
        /// 写入一条错误
        /// </summary>
        public static void WriteException(string strMsg)
        {
            Write("错误", strMsg);
        }

        /// <summary>
        /// 写入一个异常：类型、信息和调用堆栈
        /// </summary>
        public static void ExceptionLog(Exception ex)
        {
            if (null == ex)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            // For example, an outer IOException wrapping an UnauthorizedAccessException gives the
            // outer "type：message", then each inner exception on its own indented line, then only
            // the outer exception's stack trace.
            sb.Append(ex.GetType().FullName).Append("：").Append(ex.Message);
            Exception inner = ex.InnerException;
            while (inner != null)
            {
                sb.Append("\r\n  内部异常 ").Append(inner.GetType().FullName).Append("：").Append(inner.Message);
                inner = inner.InnerException;
            }
            if (!string.IsNullOrEmpty(ex.StackTrace))
            {
                sb.Append("\r\n").Append(ex.StackTrace);
            }
            Write("异常", sb.ToString());
        }

        /// <summary>
        /// 开始计时，并写入开始信息
        /// </summary>
        public static void PerformanceLogStart(string strMsg, Stopwatch watch)
        {
            Write("性能", strMsg);
            if (watch != null)
            {
                // Reset followed by Start lets one Stopwatch be reused across measurements; the
                // start line is written before timing begins, so its cost is not counted.
                watch.Reset();
                watch.Start();
            }
        }

        /// <summary>
        /// 停止计时，并写入结束信息和用时
        /// </summary>
        public static void PerformanceLogEnd(string strMsg, Stopwatch watch)
        {
            if (watch == null)
            {
                Write("性能", strMsg);
                return;
            }
            watch.Stop();
            // A watch that was never started reports 0 milliseconds here.
            Write("性能", strMsg + "，用时：" + watch.ElapsedMilliseconds + "毫秒");
        }

        /// <summary>
        /// 当前日志文件的全路径
        /// </summary>
        internal static string LogFile
        {
            get
            {
                string strDir = string.IsNullOrEmpty(logAppDir) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log") : logAppDir;
                // The date stamp is eight digits (year, month, day), giving one file per calendar
                // day in local time.
                return Path.Combine(strDir, "Log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            }
        }

        private static bool Write(string strType, string strMsg)
        {
            lock (lockObj)
            {
                try
                {
                    string strLogFile = LogFile;
                    string strDir = Path.GetDirectoryName(strLogFile);
                    if (!Directory.Exists(strDir))
                    {
                        // The folder is checked on every write, so pointing logAppDir at a new
                        // folder takes effect immediately.
                        Directory.CreateDirectory(strDir);
                    }
                    // The file is opened and closed on each call, so no handle stays open between
                    // writes.
                    File.AppendAllText(strLogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + strType + "] " + strMsg + "\r\n", Encoding.UTF8);
                    return true;
                }
                catch
                {
                    // 日志写不进去时不影响程序运行
                    return false;
                }
            }
        }
    }
}
