// Stand-in for the CA USB lock itself (namespace Encrypt.ClientPostManager): the software lock is
// a folder made once by setup-lock.sh. It holds lock.ini (Serial=, UnitName=), sign.pfx (the key
// pair with the signing certificate) and enc.cer (the encryption certificate). The folder is
// $CALOCK_DIR, or ~/.calock when that is not set; no folder means no lock is plugged in.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

// the PDF reader stand-in signs with the lock
[assembly: InternalsVisibleTo("AxiWebPDF")]

namespace Encrypt.ClientPostManager
{
    internal static class LockDevice
    {
        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("CALOCK_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".calock");
                }
                return dir;
            }
        }

        public static bool IsPresent
        {
            get { return File.Exists(Path.Combine(Folder, "lock.ini")); }
        }

        /// <summary>
        /// 读取lock.ini中的一项，锁不存在或没有该项时返回null
        /// </summary>
        public static string ReadSetting(string key)
        {
            string ini = Path.Combine(Folder, "lock.ini");
            if (!File.Exists(ini))
            {
                return null;
            }
            foreach (string line in File.ReadAllLines(ini))
            {
                int pos = line.IndexOf('=');
                if (pos > 0 && line.Substring(0, pos).Trim() == key)
                {
                    return line.Substring(pos + 1).Trim();
                }
            }
            return null;
        }

        public static X509Certificate2 LoadSignCert()
        {
            string pfx = Path.Combine(Folder, "sign.pfx");
            if (!File.Exists(pfx))
            {
                return null;
            }
            return new X509Certificate2(File.ReadAllBytes(pfx), "", X509KeyStorageFlags.Exportable);
        }

        public static X509Certificate2 LoadEncryptCert()
        {
            string cer = Path.Combine(Folder, "enc.cer");
            if (!File.Exists(cer))
            {
                return null;
            }
            return new X509Certificate2(File.ReadAllBytes(cer));
        }
    }
}
