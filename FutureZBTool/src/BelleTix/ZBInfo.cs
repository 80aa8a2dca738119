/*
 * ZBInfo holds a tender's settings in private fields behind public properties. Many setters also
 * pass a key, a text value and a type tag to whatever handlers are attached to OnAddToDictionary;
 * the other properties only store their value. A few setters derive extra entries: TbjzTime and
 * ZBFileDate split a date string into parts, and BZJMoney adds a converted text form of the
 * amount. Handlers must be attached before the properties are set, because a push made while
 * nothing is subscribed is dropped and never replayed. Every push in this class passes "string" as
 * the type tag, even for numeric values, which are sent through ToString.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

namespace BelleTix
{
    public class ZBInfo : BaseObject 
    {
               

        private string p_Qdgf = "";
        /// <summary>
        /// Only stores the value; no dictionary entry is pushed, unlike most of the string
        /// properties around it.
        /// </summary>
        public string Qdgf
        {
            get { return p_Qdgf; }
            set { p_Qdgf = value; }
        }
     
        /// <summary>
        /// Each of these five fields backs a setter that stores the value and then pushes it under
        /// the property's own name as the key.
        /// </summary>
        private string p_BiaoDuanBM = "";
        private string p_BiaoDuanMC = "";
        private string p_ZhaoBiaoDL = "";
        private string p_JianSheDW = "";
        private string p_Version = "";

        public String BiaoDuanBM
        {
            get { return p_BiaoDuanBM; }
            set { p_BiaoDuanBM = value;
                  AddToDictionary("BiaoDuanBM", value, "string"); }
        }

        public String BiaoDuanMC
        {
            get { return p_BiaoDuanMC; }
            set { p_BiaoDuanMC = value;
                  AddToDictionary("BiaoDuanMC", value, "string"); }
        }

        public String ZhaoBiaoDL
        {
            get { return p_ZhaoBiaoDL; }
            set { p_ZhaoBiaoDL = value;
                  AddToDictionary("ZhaoBiaoDL", value, "string"); }
        }
        
        public String JianSheDW
        {
            get { return p_JianSheDW; }
            set { p_JianSheDW = value;
                  AddToDictionary("JianSheDW", value, "string"); }
        }

        public String Version
        {
            get { return p_Version; }
            set { p_Version = value;
                  AddToDictionary("Version", value, "string"); }
        }

        private int p_Jhgq = 0;//计划工期
        public int Jhgq
        {
            get { return p_Jhgq; }
            // The int is pushed as its decimal text, so 180 is sent as "180".
            set { p_Jhgq = value; AddToDictionary("Jhgq", p_Jhgq.ToString(), "string"); }
        }

        private string p_Zlyq = "";//质量要求
        public string Zlyq
        {
            get { return p_Zlyq; }
            set { p_Zlyq = value; AddToDictionary("Zlyq", value, "string"); }
        }


        private int p_IsAllowLHT = 0;//是否是允许联合体0--不允许,1--允许
        public int IsAllowLHT
        {
            get { return p_IsAllowLHT; }
            set { p_IsAllowLHT = value; }
        }

        private double p_XianJia = 0;//限价
        public double XianJia
        {
            get { return p_XianJia; }
            set { p_XianJia = value;
                  // double.ToString follows the current culture, so the pushed text may use a
                  // comma as the decimal separator on some systems.
                  AddToDictionary("XianJia", p_XianJia.ToString(), "string");
            }
        }

        private string p_ZBFileDate = "";
        public string ZBFileDate
        {
            get { return p_ZBFileDate; }
            set
            {
                // The raw text is pushed first, so the ZBFileDate entry is sent even when the
                // parse below fails.
                p_ZBFileDate = value;
                AddToDictionary("ZBFileDate", value, "string");
                try
                {
                    // The string must match the pattern exactly, including the literal characters
                    // between the fields. A null or differently shaped string throws, and the
                    // empty catch skips the three derived keys.
                    DateTime t = DateTime.ParseExact(p_ZBFileDate, "yyyy年MM月dd日HH:mm:ss", null);
                    // The parts come from int.ToString, so they carry no leading zeros: a month
                    // written 05 is pushed as "5". If a handler throws on one of these pushes, the
                    // remaining parts are skipped without notice.
                    AddToDictionary("zbwjyear", t.Year.ToString(), "string");
                    AddToDictionary("zbwjmonth", t.Month.ToString(), "string");
                    AddToDictionary("zbwjday", t.Day.ToString(), "string");
                }
                catch
                {
                }
            }
        }

        private int p_IsWeiTuo = 0;//是否允许委托代理:0--不允许.1--允许 
        public int IsWeiTuo
        {
            get { return p_IsWeiTuo; }
            set { p_IsWeiTuo = value; }
        }

        private double p_BZJMoney = 0;//保证金
        public double BZJMoney
        {
            get { return p_BZJMoney; }
            set
            {
                // The numeric text is pushed before the conversion is tried, so BZJMoney is sent
                // even if the conversion fails.
                p_BZJMoney = value;
                AddToDictionary("BZJMoney", p_BZJMoney.ToString(), "string"); 
                try
                {
                    // The amount is passed as text produced by the current culture's double
                    // formatting. If GetCnString throws, BZJMoneyDx is not pushed and the message
                    // goes to the log instead.
                    AddToDictionary("BZJMoneyDx", Money2Word.Class1.GetCnString(p_BZJMoney.ToString()), "string");
                }
                catch (Exception exx)
                {
                    Log.WriteLog("Error:", "Money2Word.Class1.GetCnString:" + exx.Message);
                }
            }
        }
        private int p_BZJAllowJiaoNa = 0;
        /// <summary>
        /// 投标保证金是否允许交纳现金0--不允许,1--允许
        /// </summary>
        public int BZJAllowJiaoNa
        {
            get { return p_BZJAllowJiaoNa; }
            set { p_BZJAllowJiaoNa = value; }
        }

        private double p_ZBFile_fee = 0;//标书费用
        public double ZBFile_fee
        {
            get { return p_ZBFile_fee; }
            // Same culture-dependent double formatting as XianJia; the value is pushed unrounded.
            set { p_ZBFile_fee = value; AddToDictionary("ZBFile_fee", p_ZBFile_fee.ToString(), "string"); }
        }

        private int p_JeMiEnd_Minute = 0;//解密时长
        public int JeMiEnd_Minute
        {
            get { return p_JeMiEnd_Minute; }
            set
            {
                p_JeMiEnd_Minute = value;
                // The key is spelled "JieMiEnd_Minute", not the property name JeMiEnd_Minute, so
                // handlers must match this key spelling.
                AddToDictionary("JieMiEnd_Minute", p_JeMiEnd_Minute.ToString(), "string");
                
            }
        }

        /// <summary>
        /// These int flags are stored only. Nothing here checks that the value is 0 or 1.
        /// </summary>
        private int p_IsZhengFuTouZi = 0;//是否允许政府投资   0--不允许.1--允许
        public int IsZhengFuTouZi
        {
            get { return p_IsZhengFuTouZi; }
            set { p_IsZhengFuTouZi = value; }
        }

        private int p_IsAllZhengFuTouzi = 0;//是否全部为政府投资   0--否.1--是
        public int IsAllZhengFuTouzi
        {
            get { return p_IsAllZhengFuTouzi; }
            set { p_IsAllZhengFuTouzi = value; }
        }

        private int p_IsUseYCPingBiao = 0;//是否使用远程评标   0--否.1--是
        public int IsUseYCPingBiao
        {
            get { return p_IsUseYCPingBiao; }
            set { p_IsUseYCPingBiao = value; }
        }
        /// <summary>
        /// Stored only, with no dictionary push and no range check.
        /// </summary>
        private int p_TouBiaoYouXiao = 0;
        public int TouBiaoYouXiao
        {
            get { return p_TouBiaoYouXiao; }
            set { p_TouBiaoYouXiao = value; }
        }
        private int p_PBBF = 0;
        public int PBBF
        {
            get { return p_PBBF; }
            set { p_PBBF = value; }
        }

        private int p_JPZQtyqCount = 0;//关联清单的唯一属性数量
        public int JPZQtyqCount
        {
            get { return p_JPZQtyqCount; }
            set { p_JPZQtyqCount = value; }
        }

        private int p_IsAllowZGYS = 0;//是否允许招股样式0--不允许，1--允许
       
        public int IsAllowZGYS
        {
            get { return p_IsAllowZGYS; }
            set { p_IsAllowZGYS = value; }
        }

        /// <summary>
        /// The technical scoring settings and score totals that follow are stored only. Nothing
        /// here checks that they are consistent with each other.
        /// </summary>
        private int p_TechAB = 0;//技术分值AB
        public int TechAB
        {
            get { return p_TechAB; }
            set { p_TechAB = value; }
        }

        private int p_TechPFLX = 0;//技术评分类型
        public int TechPFLX
        {
            get { return p_TechPFLX; }
            set { p_TechPFLX = value; }
        }

        private int p_TechPWLimit = 0;//技术评委委员分数限制
        public int TechPWLimit
        {
            get { return p_TechPWLimit; }
            set { p_TechPWLimit = value; }
        }

        private double p_TechTotal = 0;//技术标总分
        public double TechTotal
        {
            get { return p_TechTotal; }
            set { p_TechTotal = value; }
        }
        /// <summary>
        /// 财务指标总分
        /// </summary>
        private double p_ManageTotal = 0;
        public double ManageTotal
        {
            get { return p_ManageTotal; }
            set { p_ManageTotal = value; }
        }

        private double p_PriceTotal = 0;//价格打分总分
        public double PriceTotal
        {
            get { return p_PriceTotal; }
            set { p_PriceTotal = value; }
        }

        private double p_Othertotal = 0;//其他分打分总分
        public double OtherTotal
        {
            get { return p_Othertotal; }
            set { p_Othertotal = value; }
        }

        private int p_ShiGongHZ = 0;
        /// <summary>
        /// 施工图合作 0 不允许 1 允许
        /// </summary>
        public int ShiGongHZ
        {
            get { return p_ShiGongHZ; }
            set { p_ShiGongHZ = value; }
        }


        private string p_KaiBiaoDate = "";
        public string KaiBiaoDate
        {
            get { return p_KaiBiaoDate; }
            // Pushed as given, with no parsing into parts, unlike TbjzTime and ZBFileDate.
            set { p_KaiBiaoDate = value; AddToDictionary("KaiBiaoDate", p_KaiBiaoDate, "string"); }
        }
        private string p_DaYiDate = "";
        public string DaYiDate
        {
            get { return p_DaYiDate ; }
            set { p_DaYiDate = value; }
        }
        private string p_HeTongWenBen = "";
        public string HeTongWenBen
        {
            get { return p_HeTongWenBen; }
            set { p_HeTongWenBen = value; }
        }
        private string p_ZhaobiaoType = "";
        public string zhaobiaoType
        {
            get { return p_ZhaobiaoType; }
            set { p_ZhaobiaoType = value; }
        }
        private string p_FabenBianhao = "";
        public string FabenBianhao
        {
            get { return p_FabenBianhao; }
            set { p_FabenBianhao = value; }
        }
        private string p_BZR = "";
        public string BZR
        {
            get { return p_BZR; }
            // Of the BZR fields, only BZR and BZR_ShangGangZheng push an entry; the title and
            // registration fields are stored only.
            set { p_BZR = value; AddToDictionary("BZR",p_BZR,"string");}
        }
        private string p_BZR_ZhiCheng = "";
        /// <summary>
        /// The property name differs in spelling from its backing field; callers must use
        /// BZR_ZhhiCheng.
        /// </summary>
        public string BZR_ZhhiCheng
        {
            get { return p_BZR_ZhiCheng;}
            set { p_BZR_ZhiCheng = value;}
        }
        private string p_BZR_ZhuCeZiGe = "";
        public string BZR_ZhuCeZiGe
        {
            get { return p_BZR_ZhuCeZiGe; }
            set { p_BZR_ZhuCeZiGe = value; }
        }
        private string p_BZR_ShangGangZheng = "";
        public string BZR_ShangGangZheng
        {
            get { return p_BZR_ShangGangZheng; }
            set { p_BZR_ShangGangZheng = value; AddToDictionary("BZR_ShangGangZheng", p_BZR_ShangGangZheng, "string"); }
        }
        private string p_TbjzTime = "";
        public string TbjzTime
        {
            get { return p_TbjzTime; }
            set 
            {
                // Unlike ZBFileDate, the parsed parts are pushed before the raw string, and the
                // raw string is pushed last in all cases.
                p_TbjzTime = value;
                try
                {
                    // Uses the same exact pattern as ZBFileDate. On a parse failure, the empty
                    // catch skips all six part keys but still reaches the TbjzTime push below.
                    DateTime t=DateTime.ParseExact(p_TbjzTime,"yyyy年MM月dd日HH:mm:ss",null);
                    AddToDictionary("TbjzYear",t.Year.ToString(),"string");
                    AddToDictionary("TbjzMonth",t.Month.ToString(),"string");
                    AddToDictionary("TbjzDay",t.Day.ToString(),"string");
					// Hour, minute and second get a unit character appended after the number
					// without padding, so hour 9 becomes "9时"; year, month and day carry no
					// suffix.
					AddToDictionary("Tbjzhour",t.Hour.ToString()+"时","string");
                    AddToDictionary("TbjzMinute",t.Minute.ToString()+"分","string");
                    AddToDictionary("Tbjzsecond",t.Second.ToString()+"秒","string");
                
                }
                catch
                {
                }
                // Outside the try block, so this push happens even when the parse failed. A
                // handler that throws here propagates to the caller of the setter.
                AddToDictionary("TbjzTime", p_TbjzTime, "string");
            }
        }
        private string p_strlhtdoc = "";
        public string strlhtdoc
        {
            get { return p_strlhtdoc; }
            set { p_strlhtdoc = value; }
        }
        private string p_Xmlb = "";
        /// <summary>
        /// 项目类别“房屋建筑工程” “市政公用工程” 等等
        /// </summary>
        public string Xmlb
        { 
            get { return p_Xmlb;}
            // The category text is pushed unchanged under the key "Xmlb".
            set { p_Xmlb = value;
                  AddToDictionary("Xmlb", p_Xmlb, "string");
            }
        }
        private string p_strTbrYq = "";
        /// <summary>
        /// 投标人是否要求
        /// </summary>
        public string strTbrYq
        {
            get { return p_strTbrYq; }
            set { p_strTbrYq = value; }
        }
        private string p_strTbrTimeYq = "";
        /// <summary>
        /// 投标人业绩年限要求
        /// </summary>
        public string strTbrTimeYq
        {
            get { return p_strTbrTimeYq; }
            set { p_strTbrTimeYq = value; }
        }
        /// <summary>
        /// 通过此事件把数据放到数据字典 （输出到.sign 文件）特殊处理的数据
        /// </summary>
        public void AddToDictionary(string key, string str, string type)
        {
            // With no handler attached this is a no-op, so values set earlier are never re-sent to
            // handlers added later. Attached handlers run in the order they were added.
            if (m_AddToDictionary != null)
            {
                // A handler's exception reaches the property setter's caller. The exceptions are
                // the date-part pushes, which the empty catches swallow, and the BZJMoneyDx push,
                // whose errors are logged.
                m_AddToDictionary(key, str, type);
            }
        }

        /// <summary>
        /// Backing multicast delegate for the custom event accessors below; it is null until the
        /// first handler is added.
        /// </summary>
        private AddToDictionaryT m_AddToDictionary;
        /// <summary>
        /// Signature handlers must match: the key name, the value already converted to text, and a
        /// type tag.
        /// </summary>
        public delegate void AddToDictionaryT(string key, string str, string type);

        /// <summary>
        /// Category and Browsable come from System.ComponentModel; they make the event appear under
        /// "EVENT" in a property grid or designer.
        /// </summary>
        [Category("EVENT"),
        Browsable(true)
        ]
        public event AddToDictionaryT OnAddToDictionary
        {
            // Adding to a null delegate yields the single handler. Removing the last handler sets
            // the delegate back to null, which turns AddToDictionary into a no-op again.
            add { m_AddToDictionary += value; }
            remove { m_AddToDictionary -= value; }
        }

        /// <summary>
        /// Public field, true by default; nothing in this class reads it.
        /// </summary>
        public bool bDisplayAskMakeForm=true; 

        private string p_KaiBiaoPlace = "";
        public string KaiBiaoPlace
        {
            get { return p_KaiBiaoPlace; }
            set { p_KaiBiaoPlace = value;
                  // Pushed under the property's own name, like the other place and date strings
                  // that have push setters.
                  AddToDictionary("KaiBiaoPlace", value, "string"); }
        }
        private string p_DYEndDate = "";
        /// <summary>
        /// 大样截止时间
        /// </summary>
        public string DYEndDate
        {
            get { return p_DYEndDate; }
            set { p_DYEndDate = value; }
        }

        private string p_GongGaoGuid = "";
        public string GongGaoGuid
        {
            get { return p_GongGaoGuid; }
            set { p_GongGaoGuid = value; }
        }
        private string p_Zbfw = "";
        /// <summary>
        /// 投标单位要求,建设单位邀请
        /// </summary>
        public string Zbfw
        {
            get { return p_Zbfw;}
            set { p_Zbfw = value; }
        }
        /// <summary>
        /// Held as a bool defaulting to false, so callers set true or false rather than a number.
        /// </summary>
        private bool p_bselQd = false;
        /// <summary>
        /// 是否选择清单0--否，1--选择
        /// </summary>
        public bool bselQd
        {
            get { return p_bselQd; }
            set { p_bselQd = value; }
        }
        /// <summary>
        /// Defaults to true, unlike most flags here, which start at 0 or false.
        /// </summary>
        private bool p_bsupplyTuZhi = true;
        /// <summary>
        /// 上传图纸字段
        /// </summary>
        public bool bsupplyTuZhi
        {
            get { return p_bsupplyTuZhi; }
            set { p_bsupplyTuZhi = value; }
        }
        /// <summary>
        /// Also defaults to true.
        /// </summary>
        private bool p_AutoCollapse = true;
        /// <summary>
        /// 是否子目自动折叠0--不折叠,1--折叠
        /// </summary>
        public bool AutoCollapse
        {
            get { return p_AutoCollapse; }
            set { p_AutoCollapse = value; }
        }
        /// <summary>
        /// Defaults to 1; the other int flags in this class start at 0.
        /// </summary>
        private int p_IsNeedPMDB = 1;
        /// <summary>
        /// 是否需要评标定标0--不需要,1--需要
        /// </summary>
        public int IsNeedPMDB
        {
            get { return p_IsNeedPMDB;} 
            set { p_IsNeedPMDB = value; }
        }

        /// <summary>
        /// Any int is accepted; nothing here limits it to the four values listed in the comment.
        /// </summary>
        private int p_KZJPSType = 0; 
        public int KZJPSType 
        { 
            //控制价评审类型 0--自动评审，1--缓评，2--停评， 3--降造价评审
            get { return p_KZJPSType; } 
            set { p_KZJPSType = value; }
        }
        private string p_BBegainDY = "";
        public string BBegainDY
        {
            get { return p_BBegainDY; }
            set { p_BBegainDY = value; } 
        }
        /// <summary>
        /// The mode is kept as text, so callers compare it against "0", "1" or "2" rather than
        /// ints.
        /// </summary>
        private string p_bwtjyzx = "";//0 不校验 1 大于等于  2 等于
        public string Bwtjyzx
        {
            get { return p_bwtjyzx; }
            set { p_bwtjyzx = value; }  
        }
        
        /// <summary>
        /// Threshold text for the greater-or-equal mode; it is stored without parsing or
        /// validation.
        /// </summary>
        private string p_bwtjyzx1 = ""; //大于等于  设置值
        public string Bwtjyzx1
        {
            get { return p_bwtjyzx1; }
            set { p_bwtjyzx1 = value; }
        }
        private string p_bwtjyzx2 = ""; //等于值
        public string Bwtjyzx2
        {
            get { return p_bwtjyzx2; }
            set { p_bwtjyzx2 = value; }
        }
        private int p_xhfzzm = 0;
        public int xhfzzm
        {
            get { return p_xhfzzm; }
            set { p_xhfzzm = value; }
        }
        /// <summary>
        /// The settings from here to the end are stored only: no dictionary push and no range or
        /// consistency check between related values.
        /// </summary>
        private bool p_pbrw = false;
        public bool Pbrw
        {
            get { return p_pbrw; }
            set { p_pbrw = value; }
        }
        private int p_brwtjbl = 0;
        public int Pbrwtjbl
        {
            get { return p_brwtjbl; }
            set { p_brwtjbl = value; }
        }
        private int p_brwffsl = 0;
        public int Pbrwffsl
        {
            get { return p_brwffsl; }
            set { p_brwffsl = value; }
        }
        private int p_brwffsl_1 = 0;
        public int Pbrwffsl_1
        {
            get { return p_brwffsl_1; }
            set { p_brwffsl_1 = value; }
        }
        private string p_brwffsl_2 = "";
        public string Pbrwffsl_2
        {
            get { return p_brwffsl_2; }
            set { p_brwffsl_2 = value; }
        }

        /// <summary>
        /// The float ratios are kept as whole ints, so fractional percentages cannot be held.
        /// </summary>
        private int p_brwffsl_ff2_R = 0;//人工费法 2 浮动比例
        public int Pbrwffsl_ff2_R
        {
            get { return p_brwffsl_ff2_R; }
            set { p_brwffsl_ff2_R = value; }
        }
        private int p_brwffsl_ff3_R = 0;//人工费法 3 浮动比例
        public int Pbrwffsl_ff3_R
        {
            get { return p_brwffsl_ff3_R; }
            set { p_brwffsl_ff3_R = value; }
        }
        /// <summary>
        /// Nothing here ensures that the above rate and the below rate form a valid range.
        /// </summary>
        private int p_brwffsl_ff3_Above = 0; //人工费法 3 大于等于率
        public int Pbrwffsl_ff3_Above
        {
            get { return p_brwffsl_ff3_Above; }
            set { p_brwffsl_ff3_Above = value; }
        }
        private int p_brwffsl_ff3_Below = 0; //人工费法 3 小于等于率
        public int Pbrwffsl_ff3_Below
        {
            get { return p_brwffsl_ff3_Below; }
            set { p_brwffsl_ff3_Below = value; }
        }
        private string p_brwffsl_3 = "";
        public string Pbrwffsl_3 
        {
            get { return p_brwffsl_3; }
            set { p_brwffsl_3 = value; }
        }
        /// <summary>
        /// Private by default, without the p_ prefix the other backing fields use; stored only.
        /// </summary>
        int pbbjsz=0;
        public int Pbbjsz
        {
            get { return pbbjsz; }
            set { pbbjsz = value; }
        }
        /// <summary>
        /// Private by default like pbbjsz; starts at 0 and is stored only.
        /// </summary>
        int xyfqzxs=0;
        public int Xyfqzxs
        {
            get { return xyfqzxs;}
            set { xyfqzxs = value; }
        }
        
    }
}
