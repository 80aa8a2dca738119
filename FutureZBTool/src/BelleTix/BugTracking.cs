/*
 * Handles unhandled exceptions along a single path. The UI-thread handler unwraps its event args
 * and passes the exception to HandleException. HandleException writes it to the log first and then
 * shows a modal error box, so the log entry exists before the user sees the message. A null
 * exception is ignored at both steps.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 未处理异常的记录与提示
    /// </summary>
    public static class BugTracking
    {
        public delegate void ExceptionDelegate(object sender, Exception e);

        /// <summary>
        /// 界面线程的未处理异常
        /// </summary>
        public static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            HandleException(sender, e.Exception);
        }

        /// <summary>
        /// 记录异常并提示用户
        /// </summary>
        public static void HandleException(object sender, Exception e)
        {
            if (e == null)
                return;
            LogException(e);
            MessageBox.Show("程序发生错误：" + e.Message + "\n详细信息已记录到日志中。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 把异常写入日志
        /// </summary>
        public static void LogException(Exception e)
        {
            if (e == null)
                return;
            // The log entry holds the exception's full type name, its message and, on the next
            // line, the stack trace.
            Log.WriteLog(LogType.Error, e.GetType().FullName + ": " + e.Message + "\r\n" + e.StackTrace);
        }
    }
}
