// Stand-in for the CA USB-lock SDK (Encrypt.Helper.CA_Helper): reads the certificates of the
// software lock (see LockDevice) and signs/verifies files with PKCS#1 v1.5 over SHA-1.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Encrypt.ClientPostManager;
using Encrypt.Enums;
using Encrypt.Messages;

namespace Encrypt.Helper
{
    public static class CA_Helper
    {
        private static string lastError = "";
        private static X509Certificate2 signCert;
        private static X509Certificate2 encryptCert;

        /// <summary>
        /// 读取锁中的签名证书。三个筛选参数为null时取锁中唯一的签名证书；owner是对话框的父窗口
        /// </summary>
        public static bool GetSignCert(string issuer, string subject, string serial, IntPtr owner)
        {
            signCert = null;
            if (!LockDevice.IsPresent)
            {
                lastError = LockMessages.NoLock;
                return false;
            }
            signCert = LockDevice.LoadSignCert();
            if (signCert == null)
            {
                lastError = LockMessages.NoSignCert;
                return false;
            }
            return true;
        }

        public static string GetSignCertInfo(SignCertInfoType type)
        {
            return GetCertInfo(signCert, type);
        }

        /// <summary>
        /// 读取锁中的加密证书，参数同GetSignCert
        /// </summary>
        public static bool SelectEncryptCert(string issuer, string subject, string serial, IntPtr owner)
        {
            encryptCert = null;
            if (!LockDevice.IsPresent)
            {
                lastError = LockMessages.NoLock;
                return false;
            }
            encryptCert = LockDevice.LoadEncryptCert();
            if (encryptCert == null)
            {
                lastError = LockMessages.NoEncryptCert;
                return false;
            }
            return true;
        }

        public static string GetEncryptCertInfo(SignCertInfoType type)
        {
            return GetCertInfo(encryptCert, type);
        }

        /// <summary>
        /// 用锁中的签名私钥对文件签名，返回Base64签名值
        /// </summary>
        public static string SignFilePKCS1(string file, HashType hash)
        {
            if (!LockDevice.IsPresent)
            {
                throw Fail(LockMessages.NoLock);
            }
            if (!File.Exists(file))
            {
                throw Fail(LockMessages.FileNotFound + file);
            }
            X509Certificate2 cert = LockDevice.LoadSignCert();
            if (cert == null || !cert.HasPrivateKey)
            {
                throw Fail(LockMessages.NoSignCert);
            }
            using (RSA rsa = cert.GetRSAPrivateKey())
            {
                byte[] sig = rsa.SignData(File.ReadAllBytes(file), HashName(hash), RSASignaturePadding.Pkcs1);
                return Convert.ToBase64String(sig);
            }
        }

        /// <summary>
        /// 用证书（Base64）中的公钥验证文件的签名值（Base64）
        /// </summary>
        public static bool VerifyFileSignaturePKCS1(string signature, string file, HashType hash, string certBase64)
        {
            if (!File.Exists(file))
            {
                throw Fail(LockMessages.FileNotFound + file);
            }
            byte[] sig;
            X509Certificate2 cert;
            try
            {
                sig = Convert.FromBase64String(signature);
            }
            catch (Exception)
            {
                throw Fail(LockMessages.BadSignature);
            }
            try
            {
                cert = new X509Certificate2(Convert.FromBase64String(certBase64));
            }
            catch (Exception)
            {
                throw Fail(LockMessages.BadCert);
            }
            using (RSA rsa = cert.GetRSAPublicKey())
            {
                if (rsa.VerifyData(File.ReadAllBytes(file), sig, HashName(hash), RSASignaturePadding.Pkcs1))
                {
                    return true;
                }
            }
            lastError = LockMessages.VerifyFailed;
            return false;
        }

        public static string GetLastError()
        {
            return lastError;
        }

        private static string GetCertInfo(X509Certificate2 cert, SignCertInfoType type)
        {
            if (cert == null)
            {
                throw Fail(LockMessages.CertNotRead);
            }
            if (type == SignCertInfoType.CONTENT)
            {
                return Convert.ToBase64String(cert.RawData);
            }
            // One attribute per line, so a comma inside the unit name does no harm.
            foreach (string line in cert.SubjectName.Format(true).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string part = line.Trim();
                if (part.StartsWith("O="))
                {
                    return part.Substring(2);
                }
            }
            return "";
        }

        private static HashAlgorithmName HashName(HashType hash)
        {
            return HashAlgorithmName.SHA1;
        }

        private static Exception Fail(string message)
        {
            lastError = message;
            return new CryptographicException(message);
        }
    }
}
