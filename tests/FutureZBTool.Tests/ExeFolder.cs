using System;
using System.IO;
using System.Windows.Forms;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The program reads its data files from the exe folder (Application.StartupPath). Under the test host that is
    /// the test platform's own folder, so at the start of each run the data files and Rar.exe of the test output are
    /// copied there wherever their time differs, which also puts back a file written there by an earlier run
    /// (assemblies and native libraries stay where the test host loads them from).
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
                    string name = Path.GetFileName(file);
                    if (ext == ".dll" || ext == ".pdb" || ext == ".so" || ext == ".dylib" || ext == ".json"
                        || (ext == ".exe" || ext == ".config") && !name.StartsWith("Rar.exe"))
                    {
                        continue;
                    }
                    string target = Path.Combine(to, file.Substring(from.Length).TrimStart('/'));
                    if (!File.Exists(target) || File.GetLastWriteTimeUtc(target) != File.GetLastWriteTimeUtc(file))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(file, target, true);
                    }
                }
            }
            done = true;
        }
    }
}
