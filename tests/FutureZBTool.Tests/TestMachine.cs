using System;
using System.Diagnostics;
using System.IO;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// What the start command (tools/start.sh) sets up on this machine for the program: the software CA lock
    /// (stubs/Encrypt/setup-lock.sh, made once in a temporary folder and plugged in through CALOCK_DIR) and the
    /// lock's driver files (stubs/Encrypt/install-driver.sh).
    /// </summary>
    public static class TestMachine
    {
        public const string Unit = "测试工程单位";
        private static readonly string LockDir = Path.Combine(Path.GetTempPath(), "fzb-lock-2000000010");

        /// <summary>A file of the source tree, found upwards from the test output.</summary>
        public static string Source(string relative)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "FutureZBTool.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return Path.Combine(dir, relative);
        }

        private static void Sh(string script, string arguments)
        {
            ProcessStartInfo si = new ProcessStartInfo("sh", "\"" + Source(script) + "\" " + arguments);
            si.UseShellExecute = false;
            si.EnvironmentVariables["CALOCK_DIR"] = LockDir;
            Process.Start(si).WaitForExit();
        }

        public static void PlugLock()
        {
            if (!File.Exists(Path.Combine(LockDir, "lock.ini")))
            {
                Sh("stubs/Encrypt/setup-lock.sh", Unit + " 2000000010");
            }
            Environment.SetEnvironmentVariable("CALOCK_DIR", LockDir);
        }

        /// <summary>Under Mono the program looks for the driver files in the root folder (see install-driver.sh).</summary>
        public static void InstallDriver()
        {
            if (!File.Exists("/NjEptFileVersion.ini"))
            {
                Sh("stubs/Encrypt/install-driver.sh", "");
            }
        }
    }
}
