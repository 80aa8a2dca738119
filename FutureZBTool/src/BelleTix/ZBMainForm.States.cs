/*
 * Holds static values and the two enums that describe the form's current state and the ordered
 * steps of building the bid file.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        #region 枚举
        public static double _dversion = 0;
        public static bool btestedoffice = false;
        public static string strcaption = "";
        /// <summary>
        /// Values run from 0 to 4 in declaration order, from initializing through saving.
        /// </summary>
        public enum PJSTATE
        {
            INITING = 0,/*正在初始化*/
            UNOPEN,   //未打开
            OPENING,  //正在打开
            NORMAL,   //正常
            SAVING,   //正在保存
        };//当前的状态
        /// <summary>
        /// 截标文件制作的步骤
        /// </summary>
        private enum ZBSTEP
        {
            XMGK = 0,   //工程概况表
            PBBF,       //评标办法表
            ZGSC,       //资格审查表   表2-3
            SJTZ,       //商务技术天正表
            ZBWJ,                                      //招标文件                     
            BZJWT,                                     //关于保证金的问题
            QDBZSM,                                    //清标报告（清单不平衡）
            QD,                                        //清单
            KZJ,                                       //控制价      
            CNS,                                       //报价部分      
            DYWJ,                                      //导入电子配合文件

        };//制作截标文件的步骤

        #endregion
    }
}
