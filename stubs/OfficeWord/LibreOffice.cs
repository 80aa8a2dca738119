// Stand-in for the Word automation interop (Microsoft.Office.Interop.Word): LibreOffice (headless)
// converts .doc files to and from .docx and writes PDF files.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// 调用 LibreOffice（无界面）转换文档格式
    /// </summary>
    internal static class LibreOffice
    {
        /// <summary>
        /// Runs a headless LibreOffice found on PATH to convert one file into the given format.
        /// Each call gets a throwaway profile and output folder under the temp directory, deleted
        /// afterward. Convert returns false rather than throwing when the program, input or output
        /// is missing or the run times out.
        /// </summary>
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
