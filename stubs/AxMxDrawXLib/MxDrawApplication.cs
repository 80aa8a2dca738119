// Stand-in for the MxDraw CAD viewer's COM application object (MxDrawXLib.MxDrawApplication).
// InitMxDrawOcx registers the viewer's licence in the original; here it changes nothing.
namespace MxDrawXLib
{
    public interface MxDrawApplication
    {
        bool InitMxDrawOcx(string sRegUserName, string sRegUserCompany, string sAppName, string sSN, string sKey);
    }

    public class MxDrawApplicationClass : MxDrawApplication
    {
        /// <summary>
        /// 初始化控件授权：不做任何事，不授予任何权限
        /// </summary>
        public bool InitMxDrawOcx(string sRegUserName, string sRegUserCompany, string sAppName, string sSN, string sKey)
        {
            return false;
        }
    }
}
