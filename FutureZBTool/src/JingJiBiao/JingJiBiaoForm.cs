/*
 * Windows form part that holds the fixed table layouts for the bid report and reads bid data from
 * an XML file. Most report tables are described by three arrays with matching positions: English
 * field keys, Chinese column captions and column widths. GetTbzjFromXML streams the XML once and
 * copies the attributes of the JingJiBiao and TouBiaoXx elements into a caller's dictionary. While
 * doing so it sets strBdno, strXmmc, strDxgcmc, strZbdlf and strPDFGCmc, which the rest of the
 * form reads. The constructor logs the axCell1 control in before the form is used.
 */
using AxCELL50Lib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

using BelleTix;
using ZTBCommonLib;


namespace JingJiBiao
{
    partial class JingJiBiaoForm : Form
    {
        private string[] longColume = new string[]
        {
            "Mc", "Mc", "Mc", "Gcnr", "Jsgz", "Bz", "Dw", "Xmtz", "Jsjc", "Fwnr", "Ggxh"
        };
        private string[] longColumeCn = new string[]
        {
            "费用名称", "工程名称", "材料名称", "工程内容", "计算规则", "备注", "项目特征描述", "计算基础", "服务内容", "规格型号"
        };
        /// <summary>
        /// Position i here matches position i in tableNameCn, so index 0 pairs Fywj with its
        /// Chinese table title; both arrays hold 13 entries.
        /// </summary>
        private string[] tableNameEn = new string[]
        {
            "Fywj", "Gfsj", "Qdxm", "Csxm1", "Csxm2", "Qtxm", "Zlje", "Clzg", "Zygczg", "Jrg", "Zcbfwf", "Fbrgycl", "Rcjhz"
        };
        private string[] tableNameCn = new string[]
        {
            "单位工程费汇总表", "规费、税金项目清单与计价表", "分部分项工程量清单计价表", "措施项目清单与计价表（一）", "措施项目清单与计价表（二）", "其他项目清单与计价汇总表", "暂列金额明细表", "材料暂估价格表", "专业工程暂估价表", "计日工表","总承包服务费计价表","发包人供应材料一览表","承包人供应材料一览表"
        };
        /// <summary>
        /// Each report table has three arrays that must stay the same length and order: colNameEnX
        /// gives the data key, colNameCnX the caption and icolX the width. Adding a column means
        /// adding it to all three at the same position.
        /// </summary>
        private string[] colNameEnFywj = new string[]
        {
            "Xh", "Mc", "Je","Zgj"
        };
        private string[] colNameCnFywj = new string[]
        {
            "序号","费用名称", "金额(元)","暂估价"
        };
        /// <summary>
        /// In most of these tables the widths add up to 1600, for example 100+800+350+350 here and
        /// 130+450+660+140+220 in icolGfSj.
        /// </summary>
        private int[] icolFywj = new int[]
        {
            100, 800, 350,350
        };
        private string[] colNameEnGfsj = new string[]
        {
            "Xh", "Mc", "Jsjc","Fl","Je"
        };
        private string[] colNameCnGfsj = new string[]
        {
            "序号","工程名称", "计算基础","费率%","金额(元)"
        };
        private int[] icolGfSj = new int[]
        {
             130,450,660,140,220
        };
        private string[] colNameEnQdxm = new string[]
        {
            "Xh", "Qdbm", "Mc","Xmtz","Dw","Sl","Zhdj","Zhhj","Zgj"
        };
        /// <summary>
        /// A "\n" inside a caption puts a line break into the header text, as in the unit column
        /// here.
        /// </summary>
        private string[] colNameCnQdxm = new string[]
        {
            "序号","项目编码", "工程名称","项目特征描述","计量\n单位","工程量","综合单价","综合合价","其中：暂估价"
        };
        private int[] icolQdxm = new int[]
        {
             90,160,230,390,90,130,170,170,170
        };
        private string[] colNameEnCsxm1 = new string[]
        {
            "Xh", "Mc", "Jsjc","Fl","Je"
        };
        private string[] colNameCnCsxm1 = new string[]
        {   
            "序号", "工程名称","计算基础","费率%","金额(元)"
        };
        private int[] icolCsxm1 = new int[]
        {   
            150,450,500,200,300
        };
        private string[] colNameEnCsxm2 = new string[]
        {
            "Xh", "Mc", "Zhhj"
        };
        private string[] colNameCnCsxm2 = new string[]
        {   
            "序号", "工程名称","金额(元)"
        };
        private int[] icolCsxm2 = new int[]
        {   
            150,1050,400
        };
        private string[] colNameEnQtmx = new string[]
        {
            "Xh", "Mc", "Dw","Je","Bz"
        };
        private string[] colNameCnQtmx = new string[]
        {   
            "序号", "工程名称","计量单位","金额(元)","备注"
        };
        private int[] icolQtxm = new int[]
        {   
            100,600,200,300,400
        };
        private string[] colNameEnZlje = new string[]
        {
            "Xh", "Mc", "Dw","Zdje","Bz"
        };
        private string[] colNameCnZlje = new string[]
        {   
            "序号", "工程名称","计量单位","暂定金额(元)","备注"
        };
        private int[] icolZlje = new int[]
        {   
           100,600,200,300,400
        };
        private string[] colNameEnClzg = new string[]
        {
            "Xh", "Clbh", "Mc","Ggxh","Dw","Sl","Dj","Hj","Bz"
        };
        private string[] colNameCnClzg = new string[]
        {   
            "序号", "材料编码","材料名称","规格型号","计量单位","数量","单价","合价","备注"
        };
        private int[] icolClzg = new int[]
        {   
            100,200,200,200,100,210,150,240,150
        };
        private string[] colNameEnZygczg = new string[]
        {
            "Xh", "Mc","Gcnr","Je","Bz"
        };
        private string[] colNameCnZygczg = new string[]
        {   
            "序号", "工程名称","工程内容","金额(元)","备注"
        };
        private int[] icolZygczg = new int[]
        {   
            100,400,500,250,350
        };
        private string[] colNameEnJrg = new string[]
        {
            "Xh", "Mc","Dw","Zdsl","Zhdj","Zhhj"
        };
        private string[] colNameCnJrg = new string[]
        {   
            "序号", "工程名称","计量单位","暂定数量","综合单价","合价"
        };
        private int[] icolJrg = new int[]
        {   
            100,500,200,300,200,300
        };
        private string[] colNameEnZcbfwf = new string[]
        {
            "Xh", "Mc","Xmjz","Fwnr","Fl","Je"
        };
        private string[] colNameCnZcbfwf = new string[]
        {   
            "序号", "工程名称","项目价值","服务内容","费率%","金额(元)"
        };
        private int[] icolZcbfwf = new int[]
        {   
            100,300,250,500,200,250
        };
        private string[] colNameEnFbrgycl = new string[]
        {
            "Xh", "Clbh","Mc","Ggxh","Dw","Sl","Dj","Hj","Bz"
        };
        private string[] colNameCnFbrgycl = new string[]
        {   
            "序号", "材料编码","材料名称","规格型号","计量\n单位","数量","单价\n(元)","合价(元)","备注"
        };
        private int[] icolFbrgycl = new int[]
        {   
            100,200,200,200,150,225,150,225,150
        };
        private string[] colNameEnRcjhz = new string[]
        {
            "Xh", "RcjBm", "Mc", "Ggxh", "Dw","Sl","Dj","Hj"
        };
        private string[] colNameCnRcjhz = new string[]
        {   
            "序号", "地方码","材料名称","规格型号","计量单位","数量","单价\n(元)","合价(元)"
        };
        private int[] icolRcjhz = new int[]
        {   
            100,200,300,200,200,225,150,225
        };
        private string[] colNameEnCbrgycl = new string[]
        {
            "Xh", "RcjBm", "Mc", "Ggxh", "Gycs", "Cd","Dw","Sl","Dj","Hj","Remark"
        };
        private string[] colNameCnCbrgycl = new string[]
        {   
            "序号", "材料编码","材料名称","规格、型号等要求","供应厂商","产地","单位","数量","单价(元)","合价(元)","备注"
        };
        /// <summary>
        /// Eleven widths, one for each of the eleven keys and captions above, adding up to 1600.
        /// </summary>
        private int[] icolCbrgycl = new int[]
        {   
            80,160,220,160,160,90,100,120,200,220,90
        };
        private string strcell = "";
        private string strBdno = "";
        private string strXmmc = "";
        private string strDxgcmc="";
        private string strPDFGCmc = "";
        private string strDwmc = "";
        private string strDwbh = "";
        private double dtemp;
        private string strZbdlf = "";
        private bool bisTBfile = false;
        private string jingjibiaopath = "";
        private string strxmlblk = "";
        private string PDFfilepath = "";
        /// <summary>
        /// iTextSharp objects for the PDF being written: the document, its writer, a destination,
        /// the direct content layer and PdfOutline nodes for the bookmark tree.
        /// </summary>
        private Document document;
        private PdfWriter writer;
        private PdfDestination pd;
        private PdfContentByte cb;
        private PdfOutline root;
        private PdfOutline out1;
        private iTextSharp.text.pdf.BaseFont baseSunFont;
        int ipagecount = 0;
        int iqdmx = 0;
        int icsmx = 0;
        public int iPDFPages = 0;

        // 项目信息
        private string[] jjbAttr = new string[]{"Xmmc", "Zbr", "Zxr", "ZbrDb", "ZxrDb", "Bzr", "Fhr", "BzTime", "FhTime", "SoftName"};
        private int[] ijjborder = new int[]{1, 3, 5, 8, 12, 14, 16, 18, 20, 22};
        private string[] strjjbxx = new string[]{"","","","","","","","","",""};

        // 投标信息
        private string[] tbAttr = new string[]{"Tbzj", "Gq", "Bzj", "Zlcn", "Dblx", "Xmjl" };
        private int[] itborder = new int[]{ 2 , 4 , 6 , 8 , 10 , 12};
        private string[] strtbxx = new string[]{"","","","","",""};

        private string[] strndname = new string[] { "XiangMuInfo", "JingJiBiao", "Gcxx" };

        // 页眉内容
        private string[] strNameCn = new string[]{
            //第1页
            "  ",//页眉
            "工 程 造价  ",//报表名称
            "招  标  人：",
            "咨  询  人：",
            "法定代表人  ",
            "法定代表人  ",
            "或其授权人：",
            "或其授权人：",
            "编  制  人：",
            "复  核  人：",
            "  编制时间：",//时间
            "  复核时间："//时间
            };


        // EXCEL列标题
        private string[] strcolQdmx = new string[]{
            "项目编码","工程名称","计量单位",
            "清单综合单价组成明细",
            "定额编号","定额名称","定额\n单位","数量",
            "单价","人工费","材料费","机械费","管理费","利润",
            "合价",
            "人工费","材料费","机械费","管理费","利润",
            "综合人工工日",
            "小计",
            "未计价材料费",
            "清单项目综合单价",
            "材料费明细",
            "主要材料名称，规格，型号","单位","数量","单价(元)","合价(元)","暂估单价\n(元)","暂估合价(元)",
            "其它材料费",
            "材料费小计"};
        private int[] icolQdmx = new int[] {
            100,240,90,
            100,100, 100, 100,100,
            100, 110, 110, 110, 110,110} ;

        private int[] icolCsmx = new int[] {
           100,240,90,
           100,100, 100, 100,100,
           100, 110, 110, 110, 110,110} ;

        private JingJiBiaoForm.valfywj valfy = default(JingJiBiaoForm.valfywj);
        private int irowNo;
        private double ddif;
        /// <summary>
        /// Chinese numerals one to ten, so index 0 gives "一" and index 9 gives "十".
        /// </summary>
        private string[] numUpper = new string[]{"一", "二", "三", "四", "五", "六", "七", "八", "九", "十"};
        // 消息框
        private MessageForm msgfm = new MessageForm();

        private Dictionary<string, JingJiBiaoForm.valfywj> dicfywj = new Dictionary<string, JingJiBiaoForm.valfywj>();
        private Dictionary<string, JingJiBiaoForm.dic_rcj> dicRcj = new Dictionary<string, JingJiBiaoForm.dic_rcj>();
        private int[] iwidth = new int[]
        {
            300,800,350,300
        };
        /// <summary>
        /// Four captions for a check-result grid (location, checked item, wrong content, correct
        /// content), paired by index with the four widths in iwidth.
        /// </summary>
        private string[] strColNameCn = new string[]
        {
            "位置", "检查项目", "错误内容","正确内容"
        };
        AxCell axCell1;
        private string[] strColNameDjHj = new string[]
        {
            "Rgf","Clf","Jxf","Glf","Lr","Sl","Zhdj","Zhhj"
        };
        private string xmlfilepath = "";
        private string strtemp = "";
        private string strDj = "";
        private string strDjIs0 = "";
        private string strHj = "";
        private Dictionary<string, Value> dicOld = new Dictionary<string,Value>();
        private Dictionary<string, Value> dicNew = new Dictionary<string, Value>();
        private string strpbbf = "";
        private string strtechpflx = "";
        private AxCELL50Lib.AxCell axcelljs;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ProgressBar progressBar1;

        /// <summary>
        /// Login is called on axCell1, which has no initializer in this class, so it relies on
        /// InitializeComponent having created the control first; the call passes a company name, a
        /// user id and a serial string.
        /// </summary>
        internal JingJiBiaoForm()
        {
            InitializeComponent();
            string strSerial = "XXXX-XXXX-XXXX-XXXX";
            string strUserId = "00000000";
            string strCompany = "示例软件有限公司";
            axCell1.Login(strCompany, strUserId, strSerial);
        }

        /// <summary>
        /// The form is kept hidden when it loads.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.Visible = false;
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Trims, then parses with the current culture; blank or unparsable text yields 0 instead
        /// of throwing, so " 12.5 " gives 12.5 and "abc" gives 0. A null argument throws on Trim.
        /// </summary>
        private double StrToDouble(string str)
        {
            str = str.Trim();
            double dResult = 0;
            double.TryParse(str, out dResult);
            return dResult;
        }

        /// <summary>
        /// Same rule as StrToDouble but for decimal: failed parses return 0m.
        /// </summary>
        private decimal StrToDecimal(string str)
        {
            str = str.Trim();
            decimal dResult = 0.0m;
            decimal.TryParse(str, out dResult);
            return dResult;
        }

        /// <summary>
        /// Returns true whenever the file is read to the end or to the early stop, even when
        /// neither element is present; it returns false only when reading throws, after logging the
        /// exception. Attributes land in dictemp under their local names, overwriting any existing
        /// entry with the same key, so dictemp must not be null.
        /// </summary>
        private bool GetTbzjFromXML(string strJJB, Dictionary<string, Value> dictemp)
        {
            Value val = default(Value);
            bool bFoundJjb = false;
            bool bFoundTbxx = false;
            XmlTextReader reader = new XmlTextReader(strJJB);
            // With no resolver, the reader does not fetch external resources such as DTDs or
            // entities referenced by the file.
            reader.XmlResolver = null;
            try
            {
                // Cleared first so a file that lacks these attributes does not keep values from an
                // earlier call.
                strBdno = "";
                strXmmc = "";
                strDxgcmc = "";
                while (reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        // Element names are matched ignoring case under the current culture, so
                        // "jingjibiao" also matches.
                        if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // A JingJiBiao element without attributes does not count as found, so
                            // scanning goes on past it.
                            if (reader.HasAttributes)
                            {
                                bFoundJjb = true;
                                int iCount = reader.AttributeCount;
                                for (int i = 0; i < iCount; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    if (reader.LocalName.Equals("BiaoDuanNO", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strBdno = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Xmmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strXmmc = reader.Value;
                                    }
                                    else if (reader.LocalName.Equals("Dxgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strDxgcmc = reader.Value;
                                    }
                                    // Every attribute is stored, including the three also copied
                                    // to fields above, with empty type and shuoming and the raw
                                    // text as str.
                                    if (!string.IsNullOrEmpty(reader.LocalName))
                                    {
                                        val.type = "";
                                        val.shuoming = "";
                                        val.str = reader.Value;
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
                        else if (reader.LocalName.Equals("TouBiaoXx", StringComparison.CurrentCultureIgnoreCase) && reader.HasAttributes)
                        {
                            bFoundTbxx = true;
                            int iCount = reader.AttributeCount;
                            for (int i = 0; i < iCount; i++)
                            {
                                reader.MoveToAttribute(i);
                                if (!string.IsNullOrEmpty(reader.LocalName))
                                {
                                    val.type = "";
                                    val.shuoming = "";
                                    // For Tbzj, Bzj and Zbdlf a zero amount is stored as empty
                                    // text: "0.00", "" and any unparsable text all parse to 0 and
                                    // become "", while "1500" is kept as "1500".
                                    if (reader.LocalName.Equals("Tbzj", StringComparison.CurrentCultureIgnoreCase)
                                        || reader.LocalName.Equals("Bzj", StringComparison.CurrentCultureIgnoreCase)
                                        || reader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (reader.LocalName.Equals("Zbdlf", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // strZbdlf keeps the raw text before the zero check,
                                            // so it still holds "0" when the dictionary entry is
                                            // blanked.
                                            strZbdlf = reader.Value;
                                        }
                                        double dValue = StrToDouble(reader.Value);
                                        if (0 == dValue)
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
                        // Checked after each element; once both elements have been read the rest
                        // of the file is skipped. If either is missing, the whole file is read.
                        if (bFoundJjb & bFoundTbxx)
                        {
                            break;
                        }
                    }
                }
                reader.Close();
                // The PDF project name prefers Dxgcmc and falls back to Xmmc when Dxgcmc is
                // missing or empty.
                strPDFGCmc = strDxgcmc;
                if (string.IsNullOrEmpty(strPDFGCmc))
                {
                    strPDFGCmc = strXmmc;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The reader is closed on this path too; fields and dictionary entries set before
                // the failure stay as they were, and strPDFGCmc is not updated.
                reader.Close();
                BelleTix.Log.WriteLog(BelleTix.LogType.Error, ex.ToString());
                return false;
            }
        }
    }
}
