/*
 * Holds the fixed layout tables and working state of this form, and reads bid header data out of
 * an XML file. For each report table, an array of English column keys, an array of Chinese header
 * captions and an array of column widths sit side by side and are matched by index. tableNameEn
 * and tableNameCn name the 13 tables in the same way. Other fields hold iTextSharp document,
 * writer and outline objects, page and row counters, and cell controls. GetTbzjFromXML streams the
 * XML once, copying attributes of the JingJiBiao and TouBiaoXx elements into the caller's
 * dictionary and setting strBdno, strXmmc and strZbdlf. StrToDouble and StrToDecimal turn text
 * into numbers and fall back to zero when parsing fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Money2Word;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {

#region 表格名称的英文缩写
        /// <summary>
        /// Column keys for long text columns; longColumeCn holds Chinese captions for such columns.
        /// </summary>
        private string[] longColume = new string[] { "Mc", "Mc", "Mc", "Gcnr"
            , "Jsgz", "Bz", "Dw", "Xmtz", "Jsjc", "Fwnr", "Ggxh" };
        private string[] longColumeCn = new string[] { "费用名称", "工程名称", "材料名称", "工程内容",
            "计算规则","备注","项目特征描述" ,"计算基础","服务内容","规格型号" };
        /// <summary>
        /// Table keys paired by index with tableNameCn, so both arrays hold 13 entries in the same
        /// order; for example, index 2 pairs "Qdxm" with its Chinese title.
        /// </summary>
        private string[] tableNameEn = new string[] {  "Fywj"  ,"Gfsj"  ,"Qdxm"  ,"Csxm1"  ,"Csxm2"  ,"Qtxm"  
            ,"Zlje"  ,"Clzg" ,"Zygczg"  ,"Jrg"  ,"Zcbfwf"  ,"Fbrgycl"  ,"Rcjhz"  };
        private string[] tableNameCn = new string[] {"单位工程费汇总表",  "规费、税金项目清单与计价表",  "分部分项工程量清单计价表",
            "措施项目清单与计价表（一）","措施项目清单与计价表（二）", "其他项目清单与计价汇总表", "暂列金额明细表","材料暂估价格表", 
            "专业工程暂估价格","计日工表", "总承包服务费计价表","发包人供应材料一览表", "人材机汇总表" };
#endregion

#region 费用文件
        JingJiBiaoForm.valfywj valfy;
        /// <summary>
        /// Keyed by string, with values of the nested valfywj type; dicRcj below does the same with
        /// dic_rcj values.
        /// </summary>
        Dictionary<string, JingJiBiaoForm.valfywj> dicfywj = new Dictionary<string, JingJiBiaoForm.valfywj>();
        Dictionary<string, JingJiBiaoForm.dic_rcj> dicRcj = new Dictionary<string, JingJiBiaoForm.dic_rcj>();
        /// <summary>
        /// Index i of colNameEnFywj, colNameCnFywj and icolFywj describes the same column, so the
        /// three arrays must keep the same length and order when a column is added.
        /// </summary>
        private string[] colNameEnFywj = new string[] { "Xh", "Mc", "Je", "Zgj" };
        private string[] colNameCnFywj = new string[] { "序号", "费用名称", "金额(元)", "暂估价" };
        /// <summary>
        /// The widths add up to 100+800+350+350 = 1600, the same total as most other width arrays
        /// here.
        /// </summary>
        private int[] icolFywj = new int[] { 100, 800, 350, 350 };

#endregion

#region 规费、税金项目清单与计价表
        private string[] colNameEnGfsj = new string[] { "Xh", "Mc", "Jsjc", "Fl", "Je" };
        private string[] colNameCnGfsj = new string[] { "序号", "工程名称", "计算基础", "费率%", "金额(元)" };

        /// <summary>
        /// 130+450+660+140+220 = 1600, one width per Gfsj column above.
        /// </summary>
        private int[] icolGfSj = new int[] { 130, 450, 660, 140, 220 };
#endregion

#region 分部分项工程量清单计价表
        private string[] colNameEnQdxm = new string[] { "Xh", "Qdbm", "Mc", "Xmtz"
        , "Dw", "Sl", "Zhdj", "Zhhj", "Zgj" };
        private string[] colNameCnQdxm = new string[] { "序号", "项目编码", "工程名称", "项目特征描述"
        , "计量\n单位", "工程量", "综合单价", "综合合价", "其中：暂估价" };

        /// <summary>
        /// Nine widths for the nine Qdxm columns; the widest (390) goes to the feature description
        /// text.
        /// </summary>
        int[] icolQdxm = new int[] { 90, 160, 230, 390, 90, 130, 170, 170, 170 };
#endregion

#region 措施项目清单计价表（一）
        private string[] colNameEnCsxm1 = new string[] { "Xh", "Mc", "Jsjc", "Fl", "Je" };
        private string[] colNameCnCsxm1 = new string[] { "序号", "工程名称", "计算基础", "费率%", "金额(元)" };

        /// <summary>
        /// 150+450+500+200+300 = 1600, matching the five Csxm1 columns.
        /// </summary>
        private int[] icolCsxm1 = new int[] { 150, 450, 500, 200, 300 };

#endregion

#region 措施项目清单计价表（二）
        private string[] colNameEnCsxm2 = new string[] { "Xh", "Mc", "Zhhj" };
        private string[] colNameCnCsxm2 = new string[] { "序号", "工程名称", "金额(元)" };

        /// <summary>
        /// Only three columns, so the name column takes 1050 to reach the 1600 total.
        /// </summary>
        private int[] icolCsxm2 = new int[] { 150, 1050, 400 };
#endregion

#region 其他项目清单与计价汇总表
        private string[] colNameEnQtmx = new string[] { "Xh", "Mc", "Dw", "Je", "Bz" };
        private string[] colNameCnQtmx = new string[] { "序号", "工程名称", "计量单位", "金额(元)", "备注" };

        int[] icolQtxm = new int[] { 100, 600, 200, 300, 400 };
#endregion

#region 暂列金额明细表
        private string[] colNameEnZlje = new string[] { "Xh", "Mc", "Dw", "Zdje", "Bz" };
        private string[] colNameCnZlje = new string[] { "序号", "工程名称", "计量单位", "暂定金额(元)", "备注" };

        int[] icolZlje = new int[] { 100, 600,200,300,400 };

#endregion

#region 材料暂估单价表
        private string[] colNameEnClzg = new string[] { "Xh", "Clbh","Mc","Ggxh","Dw","Sl","Dj","Hj", "Bz" };
        private string[] colNameCnClzg = new string[] { "序号", "材料编码", "材料名称","规格型号","计量单位","数量","单价", "合价", "备注" };

        /// <summary>
        /// These nine widths add up to 1550, not the 1600 that most other tables use.
        /// </summary>
        int[] icolClzg = new int[] { 100, 200, 200, 200,100,210,150,240,150 };

#endregion

#region 专业工程暂估价格表
        private string[] colNameEnZygczg = new string[] {  "Xh", "Mc", "Gcnr","Je","Bz"  };
        private string[] colNameCnZygczg = new string[] { "序号", "工程名称", "工程内容", "金额(元)", "备注" };

        int[] icolZygczg = new int[] { 100,400,500, 250 , 350};
#endregion

#region 计日工表
        private string[] colNameEnJrg = new string[] { "Xh", "Mc","Dw","Zdsl","Zhdj","Zhhj" };
        private string[] colNameCnJrg = new string[] { "序号", "工程名称", "计量单位", "暂定数量", "综合单价", "合价" };
        int[] icolJrg = new int[] { 100, 500, 200,300,200,300 };

#endregion

#region 总承包服务费计价表
        private string[] colNameEnZcbfwf = new string[] { "Xh", "Mc","Xmjz","Fwnr","Fl","Je"  };
        private string[] colNameCnZcbfwf = new string[] { "序号", "工程名称", "项目价值", "服务内容", "费率%", "金额(元)" };

        int[] icolZcbfwf = new int[] { 100, 300, 250, 500,200,250};
#endregion

#region 发包人供应材料一览表
        private string[] colNameEnFbrgycl = new string[] { "Xh", "Clbh","Mc","Ggxh","Dw","Sl","Dj","Hj", "Bz" };
        private string[] colNameCnFbrgycl = new string[] { "序号", "材料编码", "材料名称","规格型号","计量\n单位","数量"," 单价\n(元)", "合价(元)", "备注" };

        /// <summary>
        /// 100+200+200+200+150+225+150+225+150 = 1600 across the nine Fbrgycl columns.
        /// </summary>
        int[] icolFbrgycl = new int[] { 100, 200,200,200,150,225,150,225,150 };

#endregion

#region 人材机汇总表
        private string[] colNameEnRcjhz = new string[] { "Xh", "RcjBm", "Mc", "Ggxh", "Dw", "Sl", "Dj", "Hj" };
        private string[] colNameCnRcjhz = new string[] { "序号", "地方码", "材料名称", "规格型号", "计量单位", "数量", "单价\n(元)", "合价(元)" };

        /// <summary>
        /// Eight widths for the eight Rcjhz columns, again summing to 1600.
        /// </summary>
        int[] icolRcjhz = new int[] { 100, 200, 300, 200,200,225,150,225 };

#endregion

#region 招标书中首页相关
        private string strBdno = "";
        private string strXmmc = "";
        private string strDwmc = "";
        private string strDwbh = "";
        private string strZbdlf = "";
        private string jingjibiaopath = "";
        private string strxmlblk = "";
        private string PDFfilepath = "";
        /// <summary>
        /// Attribute names paired by index with ijjborder and strjjbxx; all three hold 10 entries.
        /// </summary>
        private string[] jjbAttr = new string[]{"Xmmc", "Zbr", "Zxr","ZbrDb", 
            "ZxrDb","Bzr","Fhr","BzTime","FhTime","SoftName"};
        /// <summary>
        /// Integer paired with each jjbAttr entry at the same index.
        /// </summary>
        private int[] ijjborder = new int[] {1,3,5,8,12,14,16,18,20,22};
        private string[] strjjbxx = new string[] { "", "", "", "", "", "", "", "", "", "" }; //保存本节点内的属性值
// 标段信息
        private string[] tbAttr = new string[] { "Tbzj", "Gq","Bzj", "Zlcn", "Dblx","Xmjl" };
        /// <summary>
        /// Paired by index with tbAttr and strtbxx, each of which holds six entries.
        /// </summary>
        private int[] itborder = new int[] {2,4,6,8,10,12};
        private string[] strtbxx = new string[] { "", "", "", "", "", "" }; //保存本节点内的属性值

#endregion


        /// <summary>
        /// Three XML node names.
        /// </summary>
        private string[] strndname = new string[] {                  
                   "XiangMuInfo", "JingJiBiao", "Gcxx" };

        /// <summary>
        /// Twelve caption strings, several padded with spaces so the characters spread out when
        /// shown.
        /// </summary>
        private string[] strNameCn = new string[] {  
                    "  " ,"工 程 造价  ", "招  标  人：", "咨  询  人：", 
                    "法定代表人  ", "法定代表人  ",  "或其授权人：",  "或其授权人：" , "编  制  人：", "复  核  人：",
                    "  编制时间：", "  复核时间："
                };
 #region 清单综合单价计算明细标题项目
        /// <summary>
        /// Header captions for the quota breakdown; some captions such as "人工费" appear twice
        /// because the sequence names two groups of cost columns.
        /// </summary>
        private string[] strcolQdmx = new string[] { "项目编码", "工程名称", "计量单位", "清单综合单价组成明细",
                        "定额编号", "定额名称", "定额\n单位", "数量", "单价", "人工费", "材料费", "机械费", "管理费", "利润","合价",
                        "人工费", "材料费", "机械费", "管理费", "利润","综合人工工日", "小计", "未计价材料费", "清单项目综合单价",  
                        "材料费明细", "主要材料名称，规格，型号", "单位", "数量", "单价(元)", "合价(元)","暂估单价\n(元)", "暂估合价(元)","其它材料费", "材料费小计"
        };

        /// <summary>
        /// Fourteen widths; icolCsmx below holds the same values.
        /// </summary>
        private int[] icolQdmx = new int[] { 
                        100, 240, 90, 100, 100, 100, 100, 100, 100, 
                        110, 110, 110, 110, 110
        };
        private int[] icolCsmx = new int[] { 
                        100, 240, 90, 100, 100, 100, 100, 100, 100, 
                        110, 110, 110, 110, 110
        };
#endregion

#region 生成清单计价文件时验证使用
        MessageForm msgfm = new MessageForm();
        /// <summary>
        /// Widths paired by index with the four captions in strColNameCn.
        /// </summary>
        private int[] iwidth = new int[] { 300, 800, 350, 300 };
        private string[] strColNameCn = new string[] { "位置", "检查项目", "错误内容", "正确内容" };
        /// <summary>
        /// Column keys for cost parts, quantity, unit price and total price.
        /// </summary>
        private string[] strColNameDjHj = new string[] {  "Rgf", "Clf","Jxf","Glf","Lr","Sl","Zhdj","Zhhj"   };
#endregion


        private string xmlfilepath = "";
        private string strtemp="";
        private string strDj = "";//单价
        private string strDjIs0 = "";//人工费和机械费中有金额为0的  单价改成暂估字样
        private string strHj = "";//合价

        private AxCELL50Lib.AxCell axcelljs; //专用于计算工程量的组件

        private System.ComponentModel.IContainer components;
        private AxCELL50Lib.AxCell axCell1;
        private TreeView treeView1;
        private ProgressBar progressBar1;

        private bool bisTBfile = false;//辨认文件是否为投标文件，否则为招标书
        /// <summary>
        /// Same dictionary type that GetTbzjFromXML fills, keyed by attribute name.
        /// </summary>
        Dictionary<string, JingJiBiaoForm.Value> dicOld = new Dictionary<string, Value>();
        Dictionary<string, JingJiBiaoForm.Value> dicNew = new Dictionary<string, Value>();

        private Document document;
        private PdfWriter writer;
        private PdfDestination pd;
        private PdfContentByte cb;
        //** 这两个是设置目录中层次关系用的 *//
        private PdfOutline root;
        /// <summary>
        /// Working node for the outline tree whose top level is root.
        /// </summary>
        private PdfOutline out1;

        private int ipagecount = 0;//确定工程量计算中是否另起新页
        private int iqdmx = 0; //定额明细从第几个分部分项工程量清单来的，用于页面跳转中单价分析的结束
        /// <summary>
        /// Starts at -3, unlike iqdmx which starts at 0.
        /// </summary>
        private int icsmx = -3;//专用于措施项目 定额明细从第几个措施项目来的，用于页面跳转中单价分析的结束
        private BaseFont bfSun = null;//前宋体
        private int irowNo = 0; //当前excel控件中插入新行的索引号从0开始
        private double ddif = 0;//单行数据的行间距

        private string strpbbf = ""; //ＰＢＢＦ文件路径
        private string strtechpflx = ""; //技术评标方法类型
        /// <summary>
        /// After InitializeComponent, axCell1 is logged in with a name, a serial string and a key
        /// before the form is used.
        /// </summary>
        public JingJiBiaoForm()
        {
            InitializeComponent();
            string strkey2 = "XXXX-XXXX-XXXX-XXXX";
            string strPicName2 = "示例软件";
            axCell1.Login(strPicName2, "YOUR_SERIAL", strkey2);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Hides the form and resets its window state as soon as it loads.
            this.Visible = false;
            this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// 将字符转换为double  用于读取显示建设单位编制的投标文件  其中有一些工程量带有字符将无法转化
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private double StrToDouble(string str)
        {
            // Leading and trailing blanks are removed first, so " 12.5 " parses as 12.5.
            str = str.Trim();
            // Stays 0 when parsing fails, so text such as "12m" or an empty string yields 0 and no
            // exception reaches the caller.
            double val = 0.0f;
            try
            {
                // Double.Parse uses the current culture's number format.
                val = Double.Parse(str);
            }
            catch (Exception)
            {               
            }
            return val;
        }
        private decimal StrToDecimal(string str)
        {
            str = str.Trim();
            decimal val = 0.0M;
            // TryParse sets val to 0 on failure, so "abc" returns 0M.
            Decimal.TryParse(str, out val);
            return val;
        }
        /// <summary>
        /// 从投标文件的经济标节点和投标信息节点取出各属性值（标段号、项目名称、投标造价等），
        /// 并记录在字典中
        /// </summary>
        bool GetTbzjFromXML(string strJJB, Dictionary<string, JingJiBiaoForm.Value> dictemp)
        {

            // One Value instance is filled for each attribute before it is stored in dictemp.
            JingJiBiaoForm.Value val;
            val = new JingJiBiaoForm.Value();
            //取出标段造价
            bool bsub1 = false;
            // bsub1 and bsub2 record whether the JingJiBiao and TouBiaoXx elements with attributes
            // have been seen; reading stops once both are true.
            bool bsub2 = false;
            // Forward-only reader over the file, so each attribute is read once in document order.
            XmlTextReader reader = new XmlTextReader(strJJB);
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            reader.XmlResolver = null;
            try
            {
                // Cleared first so that a file without BiaoDuanNO or Xmmc leaves them empty, not
                // holding the previous file's values.
                strBdno = "";
                strXmmc = "";

                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // Names are compared case-insensitively, so "jingjibiao" also matches.
                        if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))//项目经理工程项目属性值
                        {

                            if (reader.HasAttributes)
                            {
                                bsub1 = true;

                                int ipflsAc = reader.AttributeCount;
                                for (int j = 0; j < ipflsAc; j++)
                                {
                                    reader.MoveToAttribute(j);
                                    // BiaoDuanNO and Xmmc go to their own fields, but they are
                                    // also stored in dictemp by the block below.
                                    if (reader.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strBdno = reader.Value;
                                    }
                                    else if(reader.LocalName.Equals("Xmmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strXmmc = reader.Value;
                                    }
                                    if (!string.IsNullOrEmpty(reader.LocalName))
                                    {
                                        val.type = "";
                                        val.shuoming = "";
                                       
                                        // Bzr is stored under the fixed key "BZR". Dictionary.Add
                                        // throws if that key already exists, and the catch below
                                        // then makes the method return false.
                                        if (reader.LocalName.Equals("Bzr", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            val.str = reader.Value;
                                            dictemp.Add("BZR", val);
                                        }
                                        else
                                        {
                                            val.str = reader.Value;
                                            // Any other attribute overwrites an existing entry of
                                            // the same name. Keys keep the attribute's spelling
                                            // from the file.
                                            if (dictemp.ContainsKey(reader.LocalName))
                                            {
                                                dictemp[reader.LocalName] = val;
                                            }
                                            else
                                            {
                                                dictemp.Add(reader.LocalName, val);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (reader.HasAttributes)
                            {
                                bsub2 = true;

                                int ipflsAc = reader.AttributeCount;
                                for (int j = 0; j < ipflsAc; j++)
                                {
                                    reader.MoveToAttribute(j);
                                    if (!string.IsNullOrEmpty(reader.LocalName))
                                    {
                                        val.type = "";
                                        val.shuoming = "";
                                        // Money attributes: a zero or unparseable value is stored
                                        // as an empty string, so "0.00" or "abc" gives "", while
                                        // "125000" is kept as written.
                                        if (reader.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase)
                                            || reader.LocalName.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase)
                                            || reader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase)
                                            )
                                        {
                                            // strZbdlf keeps the raw text even when it is zero.
                                            if (reader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                            {
                                                strZbdlf = reader.Value;
                                            }
                                            double strl = StrToDouble(reader.Value);
                                            if (0.0 == strl)
                                            {
                                                val.str = "";
                                               
                                            }
                                            else
                                            {
                                                val.str = reader.Value;
                                               
                                            }
                                        }
                                        else
                                        {
                                            val.str = reader.Value;
                                            
                                        }
                                        // Existing keys are replaced, so a TouBiaoXx attribute
                                        // with the same name as a JingJiBiao attribute overwrites
                                        // it.
                                        if (dictemp.ContainsKey(reader.LocalName))
                                        {
                                            dictemp[reader.LocalName] = val;
                                        }
                                        else
                                        {
                                            dictemp.Add(reader.LocalName, val);
                                        }
                                    }
                                }
                            }
                        }
                        // Checked after every element, so the rest of the file is skipped once
                        // both sources have been read.
                        if (bsub1)
                        {
                            if (bsub2)
                            {
                                break;
                            }
                        }
                    }
                }
                reader.Close();

                // Returns true even if neither element was found; the caller sees only whatever
                // dictemp received.
                return true;
            }
            catch (System.Exception ex)
            {
                // Any XML or dictionary error is logged in full and reported as false; dictemp may
                // already hold some entries by then.
                Log.WriteLog(LogType.Error, ex.ToString());

                return false;
            }
        }

    }
}
