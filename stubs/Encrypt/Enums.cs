// Stand-in for the CA USB-lock SDK (namespace Encrypt.Enums): the enums its callers pass.
namespace Encrypt.Enums
{
    /// <summary>
    /// 签名所用的摘要算法
    /// </summary>
    public enum HashType
    {
        SHA1
    }

    /// <summary>
    /// 从证书中读取的内容
    /// </summary>
    public enum SignCertInfoType
    {
        /// <summary>
        /// 证书本身（DER编码的Base64）
        /// </summary>
        CONTENT,
        /// <summary>
        /// 证书主题中的单位名称（O=）
        /// </summary>
        UNITNAME
    }
}
