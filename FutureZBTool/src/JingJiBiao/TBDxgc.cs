/*
 * Holds one tender-side record, created with Xh set to 1 and its other text fields set to empty
 * strings, plus an initially empty dictionary of unit records keyed by an int order number.
 */
using System.Collections.Generic;
using JuPerDataTypeClassLib;
using ZTBCommonLib;

namespace JingJiBiao
{
    //投标方保存为XML的类
    public class TBDxgc
    {
        public TBDxDwGc tbDxgc;
        public Dictionary<int, TBDxDwGc> dicDwgc;       //key-单位工程顺序号，value-JuPerDataTypeClassLib.TBDxDwGc
        public TBDxgc()
        {
            tbDxgc = new TBDxDwGc();
            tbDxgc.Xh = 1;
            tbDxgc.Mc = "";
            tbDxgc.Je = "";
            tbDxgc.Zgj = "";
            tbDxgc.Aqwmf = "";
            tbDxgc.Gf = "";
            dicDwgc = new Dictionary<int, TBDxDwGc>();
        }
    }
}
