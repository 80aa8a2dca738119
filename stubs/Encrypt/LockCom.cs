// Stand-in for the CA lock's COM objects: CLSID E5C44C76-610A-4C1F-9083-6CE933E3DC1D (WebGetKeySn)
// and ProgID HD_GETDEVID_JH.HDGetID (HD_GetDeviceID). Both return the serial of the software
// lock (lock.ini Serial=), or "" when no lock is plugged in. Mono has no COM registry
// (Type.GetTypeFromProgID throws, and activating a Type.GetTypeFromCLSID type aborts the
// runtime), so LockCom finds these classes by their [Guid]/[ProgId] instead.
using System;
using System.Runtime.InteropServices;
using Encrypt.ClientPostManager;

namespace Encrypt.Helper
{
    [ComVisible(true)]
    [Guid("E5C44C76-610A-4C1F-9083-6CE933E3DC1D")]
    public class WebKeySn
    {
        public string WebGetKeySn()
        {
            return LockDevice.ReadSetting("Serial") ?? "";
        }
    }

    [ComVisible(true)]
    [Guid("5B0F3C0E-3E7A-4B8B-9C61-2A8F0D4C7E11")]
    [ProgId("HD_GETDEVID_JH.HDGetID")]
    public class HDGetID
    {
        public string HD_GetDeviceID()
        {
            return LockDevice.ReadSetting("Serial") ?? "";
        }
    }

    /// <summary>
    /// 按CLSID/ProgID取锁的COM类型：先找本程序集中的类，找不到时在Windows上交给COM注册表，在Mono上返回null（未注册）
    /// </summary>
    public static class LockCom
    {
        public static Type GetTypeFromCLSID(Guid clsid)
        {
            foreach (Type t in typeof(LockCom).Assembly.GetTypes())
            {
                GuidAttribute attr = (GuidAttribute)Attribute.GetCustomAttribute(t, typeof(GuidAttribute));
                if (t.IsClass && attr != null && new Guid(attr.Value) == clsid)
                {
                    return t;
                }
            }
            return IsMono ? null : Type.GetTypeFromCLSID(clsid);
        }

        public static Type GetTypeFromProgID(string progID)
        {
            foreach (Type t in typeof(LockCom).Assembly.GetTypes())
            {
                ProgIdAttribute attr = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
                if (attr != null && string.Equals(attr.Value, progID, StringComparison.OrdinalIgnoreCase))
                {
                    return t;
                }
            }
            return IsMono ? null : Type.GetTypeFromProgID(progID);
        }

        private static bool IsMono
        {
            get { return Type.GetType("Mono.Runtime") != null; }
        }
    }
}
