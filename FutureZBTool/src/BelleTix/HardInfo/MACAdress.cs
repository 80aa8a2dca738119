/*
 * Returns the hardware address of the first network interface, in the order the system lists them,
 * that is up, is not loopback and has a non-empty address. Throws InvalidOperationException when
 * no interface qualifies.
 */
using System;
using System.Net.NetworkInformation;

namespace BelleTix.HardInfo
{
    /// <summary>
    /// 读取网卡地址
    /// </summary>
    public static class MACAdress
    {
        /// <summary>
        /// 第一块已启用的非回环网卡的地址，格式如"00-1a-2b-3c-4d-5e"
        /// </summary>
        public static string GetMacAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback || ni.OperationalStatus != OperationalStatus.Up)
                    continue;
                byte[] bytes = ni.GetPhysicalAddress().GetAddressBytes();
                if (bytes.Length == 0)
                    continue;
                // Lower-casing turns BitConverter's 00-1A-2B-… into 00-1a-2b-….
                return BitConverter.ToString(bytes).ToLower();
            }
            throw new InvalidOperationException("没有找到可用的网卡");
        }
    }
}
