/*
 * Reports the operating system's bitness from Environment.Is64BitOperatingSystem, which describes
 * the OS rather than this process.
 */
using System;

namespace BelleTix
{
    /// <summary>
    /// 操作系统信息
    /// </summary>
    public static class OSVersionInfo
    {
        /// <summary>
        /// OSBits never returns Unknown; it yields only Bit64 or Bit32.
        /// </summary>
        public enum SoftwareArchitecture
        {
            Unknown = 0,
            Bit32 = 1,
            Bit64 = 2
        }

        /// <summary>
        /// 操作系统的位数
        /// </summary>
        public static SoftwareArchitecture OSBits
        {
            get
            {
                if (Environment.Is64BitOperatingSystem)
                    return SoftwareArchitecture.Bit64;
                return SoftwareArchitecture.Bit32;
            }
        }
    }
}
