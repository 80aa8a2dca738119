/*
 * Starts the Windows Forms application only after checking that no other copy is running and that
 * the machine is ready for it. Main hooks the exception handlers, shows the splash form and calls
 * CheckZuJian, opening ZBMainForm only if that returns true. CheckZuJian checks HTTP access and
 * the installed lock driver's version, then copies and registers ActiveX controls and initializes
 * the CAD control. Only the HTTP and driver checks can stop startup; failures in the later steps
 * are logged or ignored. Unhandled AppDomain exceptions are passed to BugTracking on the main
 * form's thread.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace BelleTix
{
    internal static class Program
    {
        /// <summary>
        /// Used to open the driver download link with its default handler; the last argument 1
        /// shows the window normally.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(IntPtr hwnd, StringBuilder lpszOp, StringBuilder lpszFile, StringBuilder lpszParams, StringBuilder lpszDir, int FsShowCmd);
        /// <summary>
        /// Null until CheckZuJian succeeds; PublishOnMainThread needs it to reach the UI thread.
        /// </summary>
        private static ZBMainForm mainform = null;
        public static string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] arg)
        {
            // GetProcessesByName skips a listed process that ends before its name is read.
            Process[] allProcesses = Process.GetProcessesByName("FutureZBTool");
            // The count includes this process, so two processes give count 2 and startup stops.
            int count = 0;
            for (int i = 0; i < allProcesses.Length; i++)
            {

                if (allProcesses[i].ProcessName == "FutureZBTool")
                {
                    count++;
                }
            }
            if (count > 1)
            {
                MessageBox.Show("程序已经运行"); return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {

                // SetUnhandledExceptionMode must run before any window is created, so this comes
                // before the splash form. UI-thread exceptions go to BugTracking, and exceptions
                // on other threads go to AppDomain_UnhandledException.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(BugTracking.OnThreadException);
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppDomain_UnhandledException);
                // The same splash form shows startup progress and is then passed to ZBMainForm.
                Start start = new Start();
                if (CheckZuJian(start))
                {
                    mainform = new ZBMainForm(arg, start);
                    Application.Run(mainform);
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions thrown by the startup checks, such as a failed XML load, and
                // exits after the message.
                MessageBox.Show(ex.Message,"未来网上招标制作工具");
               
            }
       
        }

        public static bool CheckZuJian(Start startpage)
        {
            startpage.Show();
            startpage.setvalue(10);
            startpage.setmessage("正在启动,请稍候．．．．．．");
            FrmRefresh f=new FrmRefresh();
            // If the HTTP check fails, FrmRefresh is shown modally and startup stops.
            if (!f.GetHttpInfo())
            {
                f.ShowDialog();
                return false;
            }
            startpage.setvalue(20);
            bool flag_qudong = false;
            string sysType = "";
            string strdir = "";
            // If the WMI query fails it returns an empty string, which takes the else branch and
            // uses SysWOW64.
            sysType = Distinguish64or32System();
            if (sysType == "32")
            {
                strdir = Environment.GetFolderPath(Environment.SpecialFolder.System);
                 
            }
            else
            {
                // On 64-bit Windows, 32-bit system files live in SysWOW64, so the system path is
                // redirected there.
                strdir = Environment.GetFolderPath(Environment.SpecialFolder.System).Replace("system32", "SysWOW64");
                 
            }
          
            string strqudong = strdir + "\\NjEptFileVersion.ini";
            string xmlpath = exepath + "\\标题.xml";
            if (!File.Exists(xmlpath))
            {
             
                return false;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlpath);
            // The required driver version is the Message attribute of the first QuDongVersion
            // element anywhere in the XML.
            XmlNode node = doc.SelectSingleNode("//QuDongVersion");
            string qudongstring = "";
            
            if (node != null)
            {
                qudongstring = node.Attributes["Message"].Value;
            }
            if (File.Exists(strqudong))
            {
                // The file is decoded with the system ANSI code page. The check is a substring
                // match, so the file only has to contain the required text somewhere.
                byte[] qudongbyte = File.ReadAllBytes(strqudong);
                string str = System.Text.Encoding.Default.GetString(qudongbyte);
                if (str.IndexOf(qudongstring) >= 0)
                {
                    flag_qudong = true;
                }
            }
            FileInfo fi = new FileInfo(strdir + "\\EnCrypt.dll");
            if (!flag_qudong )
            {
                MessageBox.Show("驱动程序版本过低，必须到交易中心网站下载最新的CA锁驱动！", "南京市网上招标文件制作工具");
                // Opens the download page and then ends startup, so the user must install the
                // driver and restart.
                ShellExecute(startpage.Handle, new StringBuilder("open"), new StringBuilder("http://downloads.example/driver/CA锁驱动包2.2.rar"), new StringBuilder(""), new StringBuilder(""), 1);
                return false;
            }
            try
            {

                // Existing files are overwritten, and any copy failure is swallowed so startup
                // goes on.
                File.Copy(strdir + "\\FutureCellCtrl\\a\\iSignatureManage.ocx", strdir + "\\iSignatureManage.ocx",true);
                File.Copy(strdir + "\\FutureCellCtrl\\a\\iWebPDF.ocx", strdir + "\\iWebPDF.ocx",true);
            }
            catch (Exception) { }
            try
            {
                
                Log.WriteLog(LogType.Warning, strdir);
                RegOcx(strdir);
            }
            catch (Exception ex)
            {
               
                Log.WriteLog("Warning：", "RegOcx()" + ex.Message);
            }
            try
            {
                //创建该接口是为了初始化CAD控件
                MxDrawXLib.MxDrawApplication app = new MxDrawXLib.MxDrawApplicationClass();
                app.InitMxDrawOcx("", "示例科技有限公司", "SampleSoft",
                    "000-00000000", "MXDRAW_LICENSE_KEY_PLACEHOLDER");
            }
            catch (Exception)
            {
                Log.WriteLog("Warning：", "注册CAD" + "失败");
            }
            // Returns true even when copying, registration or CAD initialization failed.
            return true;
        }
        /// <summary>
        /// Runs regocx.bat from the given folder in a hidden window and blocks until it exits. If
        /// the batch file is missing, it shows a message and returns without throwing, so
        /// CheckZuJian still continues.
        /// </summary>
        public static void RegOcx(string strdir)
        {
            if (!File.Exists(strdir + "\\regocx.bat"))
            {
                System.Windows.Forms.MessageBox.Show(strdir + "\\regocx.bat不存在");
                return;
            }
            ProcessStartInfo start = new ProcessStartInfo();
            start.FileName = strdir + "\\regocx.bat";
            start.Arguments = "";
            start.WindowStyle=ProcessWindowStyle.Hidden;
            Process p = new Process();
            p.StartInfo = start;
            p.Start();
            p.WaitForExit();
            p.Close();
        }
        #region  //捕获应用程序未处理的异常
        /// <summary>
        /// //捕获应用程序未处理的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void AppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show("");
            Exception ex = e.ExceptionObject as Exception;
            // If the thrown object is not an Exception, the as-cast gives null and that null is
            // passed on.
            PublishOnMainThread(sender, ex);
        }

        /// <summary>
        /// 统一错误提示框
        /// </summary>
        private static void PublishOnMainThread(object sender, Exception exception)
        {
            // From another thread, HandleException runs synchronously on the form's UI thread
            // through Invoke.
            if (mainform.InvokeRequired)
            {
                mainform.Invoke(new BugTracking.ExceptionDelegate(BugTracking.HandleException), sender, exception);

            }
            else
            {
                BugTracking.HandleException(sender, exception);
            }
        }
        #endregion
        /// <summary>
        /// 判断当前系统是（64位）还是（32位）
        /// </summary>
        /// <returns></returns>
        public static string Distinguish64or32System()
        {
            try
            {
                string addrWidth = string.Empty;
                ConnectionOptions oConn = new ConnectionOptions();
                ManagementScope theScope = new ManagementScope(@"\\localhost", oConn);
                // Returns the AddressWidth as text, such as "32" or "64". With several processors
                // the last one read wins, and no rows or an error give an empty string.
                ObjectQuery theQuery = new ObjectQuery(@"select AddressWidth from Win32_Processor");
                ManagementObjectSearcher theSearcher = new ManagementObjectSearcher(theScope, theQuery);
                foreach (ManagementObject mo in theSearcher.Get())
                {
                    addrWidth = mo["AddressWidth"].ToString();
                }
                return addrWidth;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
