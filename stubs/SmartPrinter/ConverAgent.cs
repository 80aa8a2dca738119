// Stand-in for the virtual PDF printer's conversion agent (CONVERTAGENTLib.ConverAgent). The printer
// driver is not here: ConvertDoc hands the document on to LibreOffice (headless), which writes the PDF.
// InitAgent's licence key changes nothing: it is neither checked nor stored.
using System;
using System.Diagnostics;
using System.IO;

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

    /// <summary>
    /// 调用 LibreOffice（无界面）转换文档格式
    /// </summary>
    internal static class LibreOffice
    {
        public static string Program()
        {
            string path = Environment.GetEnvironmentVariable("PATH") ?? "";
            foreach (string name in new string[] { "libreoffice", "soffice" })
            {
                foreach (string dir in path.Split(Path.PathSeparator))
                {
                    if (dir != "" && File.Exists(Path.Combine(dir, name)))
                    {
                        return Path.Combine(dir, name);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 本机路径：Windows 式的反斜杠换成本机的分隔符
        /// </summary>
        public static string LocalPath(string path)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            return Path.GetFullPath(path);
        }

        public static bool Convert(string from, string to, string format, int timeout)
        {
            string exe = Program();
            if (exe == null || string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                return false;
            }
            from = LocalPath(from);
            to = LocalPath(to);
            if (!File.Exists(from))
            {
                return false;
            }
            string work = Path.Combine(Path.GetTempPath(), "lo_" + Guid.NewGuid().ToString("N"));
            string outdir = Path.Combine(work, "out");
            Directory.CreateDirectory(outdir);
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.FileName = exe;
                psi.Arguments = string.Format("-env:UserInstallation=\"file://{0}\" --headless --convert-to {1} --outdir \"{2}\" \"{3}\"",
                    Path.Combine(work, "profile"), format, outdir, from);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                using (Process p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEndAsync();
                    p.StandardError.ReadToEndAsync();
                    if (!p.WaitForExit(timeout))
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch
                        {
                        }
                        return false;
                    }
                }
                string ext = format.Split(':')[0];
                string result = Path.Combine(outdir, Path.GetFileNameWithoutExtension(from) + "." + ext);
                if (!File.Exists(result))
                {
                    return false;
                }
                string dir = Path.GetDirectoryName(to);
                if (dir != "" && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                if (File.Exists(to))
                {
                    File.Delete(to);
                }
                File.Move(result, to);
                return true;
            }
            finally
            {
                try
                {
                    Directory.Delete(work, true);
                }
                catch
                {
                }
            }
        }
    }
}
