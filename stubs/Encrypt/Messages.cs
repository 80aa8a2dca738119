// Stand-in for the CA USB-lock SDK (namespace Encrypt.Messages): the error texts that
// CA_Helper.GetLastError returns.
namespace Encrypt.Messages
{
    internal static class LockMessages
    {
        public const string NoLock = "没有检测到CA锁";
        public const string NoSignCert = "锁中没有签名证书";
        public const string NoEncryptCert = "锁中没有加密证书";
        public const string CertNotRead = "尚未读取证书";
        public const string FileNotFound = "文件不存在：";
        public const string BadSignature = "签名值格式错误";
        public const string BadCert = "证书格式错误";
        public const string VerifyFailed = "签名验证失败";
    }
}
