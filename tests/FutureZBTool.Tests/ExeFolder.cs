using System;
using System.IO;
using System.Windows.Forms;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The program reads its data files from the exe folder (Application.StartupPath). Under the test host that is
    /// the test platform's own folder, so the data files, Rar.exe and the configs of the test output are copied there
    /// once (never over a file of the test host).
    /// </summary>
    public static class ExeFolder
    {
        private static bool done;

        public static void Prepare()
        {
            if (done)
            {
                return;
            }
            string from = AppDomain.CurrentDomain.BaseDirectory;
            string to = Application.StartupPath;
            if (Path.GetFullPath(from).TrimEnd('/') != Path.GetFullPath(to).TrimEnd('/'))
            {
                foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    string ext = Path.GetExtension(file).ToLowerInvariant();
                    if (ext == ".dll" || ext == ".pdb" || ext == ".so" || ext == ".dylib")
                    {
                        continue;
                    }
                    string target = Path.Combine(to, file.Substring(from.Length).TrimStart('/'));
                    if (!File.Exists(target))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target);
                    }
                }
            }
            done = true;
        }
    }
}
