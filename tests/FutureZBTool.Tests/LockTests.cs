using System;
using System.Diagnostics;
using System.IO;
using BelleTix;
using Xunit;

namespace FutureZBTool.Tests
{
    /// <summary>
    /// The software CA lock through the program's own Encryp calls; Rar.exe and the UnRarDll stand-in
    /// through the program's UnRarFile P/Invoke. The lock is made by stubs/Encrypt/setup-lock.sh
    /// (openssl) in a temporary folder.
    /// </summary>
    public class LockTests
    {
        private const string Serial = "2000000002";
        private const string Unit = "测试锁单位";
        private static readonly string LockDir = Path.Combine(Path.GetTempPath(), "fzb-lock-" + Serial);
        private readonly string work = Path.Combine(Path.GetTempPath(), "fzb-locktest-" + Guid.NewGuid().ToString("N"));

        public LockTests()
        {
            if (!File.Exists(Path.Combine(LockDir, "lock.ini")))
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "Encrypt", "setup-lock.sh")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                }
                ProcessStartInfo si = new ProcessStartInfo("sh", "\"" + Path.Combine(dir, "stubs", "Encrypt", "setup-lock.sh") + "\" " + Unit + " " + Serial);
                si.UseShellExecute = false;
                si.EnvironmentVariables["CALOCK_DIR"] = LockDir;
                Process.Start(si).WaitForExit();
            }
            Environment.SetEnvironmentVariable("CALOCK_DIR", LockDir);
            Directory.CreateDirectory(work);
        }

        [Fact]
        public void SignedFileVerifiesUntilItChanges()
        {
            string file = Path.Combine(work, "ZB.rar");
            File.WriteAllText(file, "招标文件内容");

            string signature = Encryp.SignFile(file, null);

            Assert.False(string.IsNullOrEmpty(signature));
            Assert.True(Encryp.VerifyFileSignPKCS1(signature, file, Encryp.GetSignCer()));
            File.AppendAllText(file, "改");
            Assert.False(Encryp.VerifyFileSignPKCS1(signature, file, Encryp.GetSignCer()));
        }

        [Fact]
        public void LockGivesItsSerialAndUnitName()
        {
            Assert.Equal(Serial, Encryp.GetDeviceID());
            Assert.Equal(Unit, Encryp.GetUnitName());
        }

        /// <summary>
        /// Encryp.RARsave and RARFile run exe folder\Rar.exe with these command lines; under the test
        /// host the exe folder is the SDK's, so the test runs the same commands on the Rar.exe it built.
        /// </summary>
        private static void Rar(string folder, string arguments)
        {
            ProcessStartInfo si = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Rar.exe"), arguments);
            si.WorkingDirectory = folder;
            si.WindowStyle = ProcessWindowStyle.Hidden;
            Process p = Process.Start(si);
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        [Fact]
        public void PackedFolderUnpacksTheSame()
        {
            string src = Path.Combine(work, "temp");
            Directory.CreateDirectory(Path.Combine(src, "图纸"));
            File.WriteAllText(Path.Combine(src, "ZBContent.xml"), "<ZB>内容</ZB>");
            File.WriteAllBytes(Path.Combine(src, "图纸", "图1.dwg"), new byte[] { 0, 1, 2, 255 });

            Rar(src, " a    \"ZB.rar\"  *.*  -r");
            Rar(src, " a    \"one.rar\"  \"ZBContent.xml\"");
            ZBMainForm.UnRarFile(src + "\\ZB.rar", work + "\\out");
            ZBMainForm.UnRarFile(src + "\\one.rar", work + "\\one");

            Assert.Equal("<ZB>内容</ZB>", File.ReadAllText(Path.Combine(work, "out", "ZBContent.xml")));
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, File.ReadAllBytes(Path.Combine(work, "out", "图纸", "图1.dwg")));
            Assert.False(File.Exists(Path.Combine(work, "out", "ZB.rar")));
            Assert.Equal(new[] { Path.Combine(work, "one", "ZBContent.xml") }, Directory.GetFiles(Path.Combine(work, "one")));
        }
    }
}
