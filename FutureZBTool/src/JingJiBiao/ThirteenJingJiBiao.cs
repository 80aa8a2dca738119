/*
 * Holds the fixed layout data for rendering an XML bid-pricing file to an A4 PDF with iTextSharp,
 * and the first steps of that rendering. For each report table the class keeps parallel arrays:
 * element keys, Chinese column headers, column widths and footnote lines ending in a form label.
 * The constructor loads the Hei and Song fonts once. CreateXmlToPDF checks the input files and
 * counts the project units to size a progress window. It then opens the output document and hands
 * the actual drawing to WriteCellToPDF. SaveXMLtoDic separately loads a variable-library XML into
 * a dictionary keyed by element name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using ZTBCommonLib;

namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        private decimal decDwgcTbzj = 0m;
        /// <summary>
        /// Created anew on each CreateXmlToPDF call; the writer is bound to this document and the
        /// output FileStream, so closing the document is what finishes and releases the file.
        /// </summary>
        private Document docJJB;
        private PdfWriter writerJJB;
        //目录
        private PdfDestination pdTemp;
        private PdfContentByte cbTemp;
        private PdfOutline rootOutline;
        private int iPageCount = 0;
        /// <summary>
        /// The four Font fields are all built from baseSunFont in the constructor, in bold 18,
        /// plain 12, bold 10 and plain 10; bfHei is kept as a raw BaseFont only.
        /// </summary>
        private BaseFont bfHei;
        private BaseFont baseSunFont;
        private Font fontSun18;
        private Font fontBoldSun10;
        private Font fontSun12;
        private Font fontSun10;
        #region 经济标

        /// <summary>
        /// Cover and title-page labels, padded with full and half-width spaces so the colons line
        /// up; the indented "（大写）" entries sit under the preceding "（小写）" label. This array has 17
        /// entries and arrayZKTFmEn has 19, so the same index does not pick matching items in the
        /// two.
        /// </summary>
        string[] arrayZKTFmCn ={
            "招  标  人：",
            "造价咨询人：",
            "法定代表人  ", 
            "或其授权人：",
            "编  制  人：",
            "复  核  人：",
                "编 制 时 间：",
                "复 核 时 间：",
            "招标控制价（小写）：",
                "          （大写）：",
            "工 程 名 称：",
            "投标总价（小写）：",
                "        （大写）：",
                "投  标  人：",
            "标段编号","标段名称",
            "时       间："
        };
        /// <summary>
        /// Nineteen key strings, used as they stand; their order differs from the label order in
        /// arrayZKTFmCn.
        /// </summary>
        string[] arrayZKTFmEn ={
            "Xmmc",
            "Zbr",
            "Zxr",
            "ZbrDb", 
            "ZxrDb",
            "Bzr",
            "Fhr",
            "BzTime" ,
            "FhTime",
            "Tbr",
            "TbrDb",
            "Zbkzj",
            "Tbzj",
			"Zgj",
			"Aqwmf",
			"Gf",
            "BiaoDuanBM",
            "BiaoDuanMC" ,
            "Zbdlf"
        };
        //扉页
        string[] arrayFmBookmark = {
            "招标工程量清单封面", "招标控制价封面", "投标总价封面",
            "招标工程量清单扉页", "招标控制价扉页", "投标总价扉页",
            "招标工程量清单", "招标控制价", "投 标 总 价"
        };
        //招标控制价  投标总价 汇总表
        string[] longColumeCn = {
              "费用名称",                 //第1行第0列
              "工程名称",                 //第3行第0列
              "汇 总 内 容" ,          //第5行第0列
             "材料名称",                  //第5行第1列
              "工程内容",                  //第5行第2列
              "计算规则",                  //第5行第3列
              "备注",                      //第5行第3列
              "项目特征描述",              //清单项目
              "计算基础",                  //措施项目
              "服务内容",                  //其它项目
              "规格型号"                   //材料暂估价表
         };
        //目录
        string[] tableNameCn = {
            "单位工程费汇总表",
             "分部分项工程和单价措施项目清单与计价表" ,
             "综合单价分析表" ,
             "总价措施项目清单与计价表" ,
             "其他项目清单与计价汇总表" ,
             "暂列金额明细表", 
             "材料（工程设备）暂估单价表" ,
             "专业工程暂估价表" ,
             "计 日 工 表", 
             "总承包服务费计价表" ,
             "规费、税金项目计价表" ,
             "发包人提供材料和工程设备一览表" ,
             "承包人提供主要材料和工程设备一览表" ,
             "总价项目进度款支付分解表"
        };
        //单项工程费汇总表
        string[] colNameEnDxgc ={
							   "Xh",
                               "Dxgcmc",
							   "Je",
							   "Zgj" ,
							   "Aqwmf",
							   "Gf" 
							   };
        /// <summary>
        /// Seven headers against six keys and six widths, because "其中：（元）" is a group heading over
        /// the last three headers rather than a column of its own.
        /// </summary>
        string[] colNameCnDxgc ={
                              "序号",
                              "单项工程名称",
                              "金额（元）", 
                             "其中：（元）",
                             "暂估价",
                             "安全文明\n施工费",
                             "规费" 
         };
     

        /// <summary>
        /// One width per leaf column, matching the six keys. Like every width array in this class
        /// it sums to 1600: 100+600+260+200+240+200. Widening one column means narrowing another to
        /// keep that total.
        /// </summary>
        int[] icolDxgc ={ 
                               100, 600, 260, 200,240,200 };
        /// <summary>
        /// Each footnote array holds note lines first and ends with the form label, here "表-02";
        /// the label is always the last element.
        /// </summary>
        string[] XmgcComments ={
            "注：本表适用于建设项目招标控制价或投标报价的汇总。","表-02"
        };
        //单项工程费汇总表
        string[] DxgcComments ={
            "注：本表适用于单项工程招标控制价或投标报价的汇总。暂估价包括分部分项工程中的暂估价和专业工程暂估价。","表-03"
        };
        //单位工程费汇总表
        string[] colNameEnDwgcFywj ={
							    "Xh",
                               "Mc",
							   "Je",
							   "Zgj",
							   "Fyxlb"                   
        };
        /// <summary>
        /// Four headers, but five keys and five widths: the extra key "Fyxlb" has no header text of
        /// its own.
        /// </summary>
        string[] colNameCnDwgcFywj ={
                              "序号",
                              "汇 总 内 容" ,  
                              "金额（元）", 
                             "其中：暂估价（元）",                   
         };
        /// <summary>
        /// Totals 1600 (120+600+230+350+300), with five entries against four header strings.
        /// </summary>
        int[] icolDwgcFywj ={ 
                               120,600,230,350,300};
        string[] FywjComments ={
            "注：本表适用于单位工程招标控制价或投标报价的汇总，如无单位工程划分，单项工程也使用本表汇总。",
            "表-04"
        };
        //分部分项工程和单价措施项目清单与计价表
        string[] colNameEnQdxmDjCs ={
							   "Xh",
                               "Qdbm",
                               "Mc",                             
                               "Xmtz",
                                "Dw",								
                                "Sl",
								"Je",
								"Zhdj",
								"Zhhj",
								"Zgj",    
                                "Bm"
							   };
        /// <summary>
        /// Eleven strings include the group headings "金额（元）" and "其中", which sit above the amount
        /// columns. The array is therefore longer than the ten-entry width array.
        /// </summary>
        string[] colNameCnQdxmDjCs ={
                              "序号", 
                              "项目编码",
                              "项目名称",                 
                              "项目特征描述",
                              "计量单位",
                              "工程量",
                              "金额（元）",
                              "综合单价",
                              "合价",
                              "其中",
                              "暂估价"};   
        /// <summary>
        /// Ten widths summing to 1600 (90+210+210+150+200+90+130+160+190+170).
        /// </summary>
        int[] icolQdxmDjCs ={ 
                              90,210,210,150,200,90,130,160,190,170};
        /// <summary>
        /// One note line followed by the form label "表-08".
        /// </summary>
        string[] QdxmDjCsComments ={
            "注：为计取规费等的使用，可在表中增设其中：“定额人工费”。","表-08"
        };
        //综合单价分析表
        string[] colNameQdmxDjCsmx ={
                              "项目编码",//yellow
                              "项目名称",//yellow
                              "计量单位",//yellow
                              "工程量",//yellow
                              "清单综合单价组成明细",//yellow
                              "定额\n编号",//green
                              "定额项目\n名称",//green
                              "定额\n单位",//green
                              "数量",//green
                              "单    价",//yellow代表综合单价
                              "人工费",//green
                              "材料费",//green
                              "机械费",//green
                              "管理费",//green
                              "利润",//green
                              "合    价",//yellow
                              "人工费",//green
                              "材料费",//green
                              "机械费",//green
                              "管理费",//green
                              "利润",//green
                              "综合人工工日",//green
                              "小    计",//yellow
                              "未计价材料费",//yellow
                              "清单项目综合单价",//yellow
                              "材料费明细",//后面三个只是文字划定范围
                              "主要材料名称、规格、型号",
                              "单位",
                              "数量",
                              "单价\n（元）",
                              "合价\n（元）",
                              "暂估单价\n（元）",
                              "暂估合价（元）",
                              "其他材料费",
                              "材料费小计"};
        /// <summary>
        /// Fifteen widths for the unit-price analysis grid; 100+100+160+90, then six 100s and five
        /// 110s, again make 1600.
        /// </summary>
        int[] icolQdmxDjCsmx = { 100, 100, 160, 90, 100,100,100,100, 100, 100,110,110,110,110,110};  
        /// <summary>
        /// Two numbered note lines; the second is indented with four spaces so it aligns under the
        /// text after "注：". The form label "表-09" comes last.
        /// </summary>
        string[] QdmxDjCsmxComments ={
            "注：1.如不使用省级或行业建设主管部门发布的计价依据，可不填定额编号、名称等。",
            "    2.招标文件提供了暂估单价的材料，按暂估的单价填入表内“暂估单价”栏及“暂估合价”栏。",
            "表-09"
        };
        //总价措施项目清单与计价表
        string[] colNameEnZjCs ={
                                    "Xh",//序号
                                    "Bm",//项目编码
                                    "Mc",//项目名称
                                    "Jsjc",//计算基础
                                    "Fl",//费率
                                    "Je",//金额
                                    "Bz",//备注
                                    "Xmlb"//项目类别
                              };
        /// <summary>
        /// Seven headers for eight keys; the trailing "Xmlb" key has no header.
        /// </summary>
        string[] colNameCnZjCs ={
                                    "序号",
                                    "项目编码" ,
                                    "项目名称",
                                    "计算基础",
                                    "费率\n（%）",
                                    "金额\n（元）", 
                                    "备注" 
                              };    
        /// <summary>
        /// Seven widths, one per header, totalling 1600.
        /// </summary>
        int[] icolZjCs ={ 
                               120, 220, 340, 300, 240, 220,160 };

        /// <summary>
        /// The note is two literals joined with "+", so the array still has exactly two elements:
        /// the note and "表-11".
        /// </summary>
        string[] ZjCsComments ={"注：按施工方案计算的措施费，若无“计算基础”和“费率”的数值，也可只填“金额”数值，"+
                                "但应在备注栏说明施工方案出处或计算方法。",
                                "表-11"};
        //其他项目清单与计价表
        string[] colNameEnQtmx ={
									"Xh",
									"Mc",
									"Dw",
									"Je" ,
									"Bz",
                                    "Xmlb"
							   };
        /// <summary>
        /// Four headers against six keys; "Dw" and "Xmlb" have no header text.
        /// </summary>
        string[] colNameCnQtmx ={
                                  "序号",
                                  "项 目 名 称",
                                  "金额\n（元）",
                                  "备注"
         };
       
        /// <summary>
        /// Four widths, one per header, summing to 1600 (160+560+560+320).
        /// </summary>
        int[] icolQtxm ={ 
                               160, 560, 560, 320 };
        string[] QtxmComments ={"注：材料（工程设备）暂估单价进入清单项目综合单价，此处不汇总。",
        "表-12"};
        //暂列金额明细表
        string[] colNameEnZlje ={
                                    "Xh",
                                    "Mc", 
                                    "Dw", 
                                    "Zdje",//暂定金额 
                                    "Bz" 
							   };
        /// <summary>
        /// Headers, keys and widths all have five entries here, so index i lines up across the
        /// three arrays.
        /// </summary>
        string[] colNameCnZlje ={
                                  "序号",
                                  "项 目 名 称",
                                  "计量单位", 
                                  "暂定金额\n（元）", 
                                  "备注"
         };
        /// <summary>
        /// Sums to 1600 (100+600+300+300+300).
        /// </summary>
        int[] icolZlje ={ 
                               100, 600, 300, 300, 300 };
        /// <summary>
        /// Two literals joined with "+" form one note element, followed by the label "表-12-1".
        /// </summary>
        string[] ZljeComments ={"注：此表由招标人填写，如不能详列，也可只列暂定金额总额，"+"投标人应将上述暂列金额计入投标总价中。","表-12-1"};
        // 材料暂估表
        string[] colNameEnClzg = { 
                                     "Xh",
                                     "Clbh",
                                     "Mc", 
                                     "Ggxh", 
                                     "Dw", 
                                     "Sl", 
                                     "Dj",
                                     "Hj", 
                                     "Bz","RcjId"
                                 };
        /// <summary>
        /// Nine header strings, including the group heading "暂估（元）" above "单价" and "合价". There are
        /// ten keys: "Mc" and "Ggxh" both fall under the single name/spec header, and "RcjId" has
        /// no header.
        /// </summary>
        string[] colNameCnClzg ={
                                  "序号",
                                  "材料编码",
                                  "材料（工程设备）\n名称、规格、型号", 
                                  "计量\n单位",
                                  "数量", 
                                  "暂估（元）", 
                                  "单价",
                                  "合价", 
                                  "备注" 
         };
        /// <summary>
        /// Eight widths, one per leaf column (the group heading excluded), totalling 1600.
        /// </summary>
        int[] icolClzg ={ 
                               120, 200, 400, 100, 210, 210,210, 150 };
        /// <summary>
        /// Three elements: a note built from two joined literals, a second note indented to align,
        /// then "表-12-2".
        /// </summary>
        string[] ClzgComments ={
         "注：1.此表由招标人填写“材料编码”、“材料（工程设备）名称、规格、型号”、“计量单位”、“暂估单价”，并在备注栏说明暂估价的材料、工程设备拟用在那些清单项目上，"
            +"投标人应将上述材料、工程设备暂估单价计入工程量清单综合单价报价中，并填写“数量”和“暂估合价” 列。",
         "    2.此表中所列暂估材料（工程设备）为暂时不能确定价格的材料（工程设备），不包含发包人供应材料（工程设备）。",
        "表-12-2"
        };
        //专业工程暂估价表
        string[] colNameEnZygczg ={
							   "Xh",
                               "Mc", 
                               "Gcnr",
                               "Je",
							   "Bz"
							   };
        /// <summary>
        /// Five headers, five keys and five widths correspond one to one.
        /// </summary>
        string[] colNameCnZygczg ={
                                    "序号",
                                    "工程名称",  
                                    "工程内容", 
                                    "暂估金额\n（元）",
                                    "备注" 
                                   };
        /// <summary>
        /// Sums to 1600 (120+500+420+260+300).
        /// </summary>
        int[] icolZygczg ={ 
                               120, 500, 420, 260, 300 };
        string[] ZygczgComments = { 
           "注：此表“暂估金额”由招标人填写，投标人应将“暂估金额”计入投标总价中。结算时按合同约定结算金额填写。",
           "表-12-3"
        };
        //计日工表
        string[] colNameEnJrg ={
							   "Xh",
                               "Mc", 
                               "Dw",
                               "Zdsl", 
                               "Zhdj", 
							   "Zhhj",                         
                               "Je",
                               "Lb"
					 		   };
        /// <summary>
        /// Six headers and six widths, but eight keys; "Je" and "Lb" have no header.
        /// </summary>
        string[] colNameCnJrg ={
                                    "编号",
                                    "项目名称", 
                                    "单位",
                                    "暂定\n数量",
                                    "综合单价\n（元）",
                                    "合价（元）"
							   };
        /// <summary>
        /// Six widths totalling 1600 (120+500+160+260+260+300).
        /// </summary>
        int[] icolJrg ={ 
                               120,500,160,260, 260, 300 };
        string[] JrgComments ={
           "注：此表项目名称、暂定数量由招标人填写，编制招标控制价时，单价由招标人按有关计价规定确定；投标时，单价由投标人自主报价，按暂定数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算合价。",
           "表-12-4"
         };
        //总承包服务费计价表
        string[] colNameEnZcbfwf ={
							   "Xh",
                               "Mc", 
                               "Xmjz",
                               "Fwnr",
                               "Jsjc", 
                               "Fl", 
                               "Je"
							   };
        /// <summary>
        /// Seven headers, seven keys and seven widths line up one to one.
        /// </summary>
        string[] colNameCnZcbfwf ={
                                   "序号",
                                   "项目名称",
                                   "项目价值（元）", 
                                   "服务内容",
                                   "计算基础", 
                                   "费率（%）", 
                                   "金额（元）"
							   };
        /// <summary>
        /// Totals 1600 (100+280+280+220+220+240+260).
        /// </summary>
        int[] icolZcbfwf ={ 
                               100, 280, 280, 220, 220, 240, 260};
        string[] ZcbfwfComments ={
            "注：此表项目名称、服务内容由招标人填写，编制招标控制价时，费率及金额由招标人按有关计价规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。",
            "表-12-5"
         };
        //规费、税金项目计价表
        string[] colNameEnGfsj ={
							  "Xh",
                              "Mc",
                              "Jsjc",
                              "Qfjs", 
                              "Fl", 
							  "Je",
							  "Fyxlb"                         
							   };
        /// <summary>
        /// Six headers for seven keys; the trailing "Fyxlb" has no header.
        /// </summary>
        string[] colNameCnGfsj ={
                                  "序号",
                                  "项目名称",
                                  "计算基础",
                                  "计算基数\n（元）", 
                                  "计算费率\n（%）",
                                  "金额（元）" 
         };
        /// <summary>
        /// Six widths summing to 1600 (120+320+300+300+260+300).
        /// </summary>
        int[] icolGfSj ={ 
                               120, 320, 300, 300, 260, 300 };
        string[] GfSjComments ={
            "注：工程排污费费率在招标时暂按0.1%计入，结算时按工程所在地环境保护部门收取标准，按实计入。",
            "表-13"
         };
        //发包人提供材料和工程设备一览表
        string[] colNameEnFbrgycl = {
            "Xh",
            "Clbh",
            "Mc",
            "Ggxh",
            "Dw",
            "Sl",
            "Dj",
            "Hj",
            "Jhfs",
            "Sddd",
            "Bz"
        };
        /// <summary>
        /// Ten headers against eleven keys, because "Mc" and "Ggxh" share the single header
        /// "材料（工程设备）\n名称、规格、型号".
        /// </summary>
        string[] colNameCnFbrgycl = {
            "序号",
            "材料编码",
            "材料（工程设备）\n名称、规格、型号",
            "单位",
            "数量",
            "单价\n（元）",
            "合价\n（元）",
            "交货\n方式",
            "送达\n地点",
            "备注"
        };
        /// <summary>
        /// Ten widths, one per header, summing to 1600 (90+180+270+100+150+150+150+200+200+110).
        /// </summary>
        int[] icolFbrgycl = {
            90,
            180,
            270,
            100,
            150,
            150,
            150,
            200,
            200,
            110
            };
        string[] FbrgyclComments ={
           "注：1.此表由招标人填写除“数量”、“合价”栏之外的内容，“数量”、“合价”由投标人填写。",
           "    2.结算时，“单价”栏按招标人实际采购价(包含采保费)列入。",
           "表-20"
         };
        //承包人提供材料和工程设备一览表
        string[] colNameEnCbrgycl = {
            "Xh",
            "Clbh",
            "Mc",
            "Ggxh",
            "Dw",
            "Sl",
            "Fxxs",
            "JzDj",
            "TbDj",
            "Bz",
            "RcjId"
        };
        /// <summary>
        /// Nine headers against eleven keys: "Mc" and "Ggxh" share one header, and "RcjId" has
        /// none.
        /// </summary>
        string[] colNameCnCbrgyclZjxx = {
            "序号",
            "材料编码",
            "名称、规格、型号",
            "单位",
            "数量",
            "风险系数\n（%）",
            "基准单价\n（元）",
            "投标单价\n（元）",
            "备注"
        };
        /// <summary>
        /// Nine widths totalling 1600 (90+190+270+100+200+220+220+220+90).
        /// </summary>
        int[] icolCbrgyclZjxx = {
            90,
            190,
            270,
            100,
            200,
            220,
            220, 
            220,
            90
            };
        string[] CbrgyclZjxxComments = {
           "注：1.此表应由招标人填写除“数量”、“投标单价”栏之外的内容，投标人在投标时自主确定投标数量和单价。",
           "    2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。",
            "    3.此表中不包含暂估单价的材料（工程设备）。",
            "表-21"
        };
        //总价项目进度款支付分解表
        string[] colNameEnZjxmjdkzffj = {
            "Xh",
            "Mc",
            "Zjje",
            "Sjzf",
            "Ejzf",
            "Sanczf",
            "Siczf",
            "Wczf",
            "Lczf",
            "Qczf",
            "Bczf",
            "Jczf",
            "Shiczf"
        };
        /// <summary>
        /// Thirteen headers matching thirteen keys: number, name, total amount, then ten payment
        /// columns.
        /// </summary>
        string[] colNameCnZjxmjdkzffj ={
            "序号",
            "项目名称", 
            "总价金额",
            "首次支付",
            "二次支付",
            "三次支付",
            "四次支付",
            "五次支付",
            "六次支付",
            "七次支付",
            "八次支付",
            "九次支付",
            "十次支付"
         };
        /// <summary>
        /// 80+260+160 plus ten 110s gives 1600; the ten payment columns share equal widths.
        /// </summary>
        int[] icolZjxmjdkzffj = { 
                           80, 260, 160, 110, 110, 110, 110, 110, 110, 110, 110, 110,110
        };
        string[] ZjxmjdkzffjComments = { 
        "注：1.本表应由承包人在投标报价时根据发包人在招标文件明确的进度款支付周期与报价填写，签订合同时，发承包双方可就支付分解协商调整后作为合同附件。",
             "    2.单价合同使用本表，“支付”栏时间应与单价项目进度款支付周期相同。",
             "    3.总价合同使用本表，“支付”栏时间应与约定的工程计量周期相同。",
        "表-16"
        };
        /// <summary>
        /// Chinese numerals one to ten, so index 0 gives "一" and index 9 gives "十"; an index of 10
        /// or more is out of range.
        /// </summary>
        string[] numUpper ={ "一", "二", "三", "四", "五", "六", "七", "八", "九","十" };
        #endregion
        /// <summary>
        /// Copied from the iType argument at the start of CreateXmlToPDF; the value 0 is what makes
        /// the signature PDF mandatory.
        /// </summary>
        private int iJJBType;//0、招标控制价 或投标总价，1、结果标

        /// <summary>
        /// Shared scratch string. SaveXMLtoDic overwrites it for every attribute it reads, so any
        /// value left here changes after that call.
        /// </summary>
        string strTemp = " ";
        decimal decTemp = 0.0m;
        private string strXmmc = "";
        private string strBiaoDuanMC = "";
        private string strBiaoDuanNO = "";
        private string strDxgcmc = "";
        private string strDwgcmc = "";
        private string strDwgcbh = "";
        private int iDwgcChildNodesCount;
        private XmlNodeList dwgcChildNodes;
        private XmlNode xnodeDwgcxx;

        private string strGcmc = "";

        private int iPrePageNum;

        private int iBackPageNum;
        private decimal decJeTemp = 0;
        private decimal decZgjTemp = 0m;
        private string strBzr = "    ";
        private string strFhr = "    ";
        private string strZbdlf = "";
        /// <summary>
        /// Created once per instance and never reset in this code, so entries persist across calls
        /// on the same object.
        /// </summary>
        private Dictionary<string, JingJiBiaoForm.dic_rcj> dicRcjhz = new Dictionary<string, JingJiBiaoForm.dic_rcj>();//用于人材机汇总表构建
        private string strFontRoot = "";
        private MessageForm msgfm = new MessageForm();
        private XmlNode xccnodeQdxm;
        private int iPage = 1;
        private bool bNullTable = true;//清单项目是否为空，暂估表是否为空
        private string strGgxh = "";
        private int iPreRow = -1;
        private string strRcjId = "";
        private bool bQdxmBegin = false;
        private string strAqwmfMxParentXh = "";
        private bool bDjcsBegin = false;
        /// <summary>
        /// Resolves the font folder as the parent of BelleTix.FuncLib.SystemFolder() plus "\Fonts".
        /// If SystemFolder returned C:\Windows\System32, the fonts would load from
        /// C:\Windows\Fonts. The ",0" suffix selects the first face in the SimSun TTC collection.
        /// NOT_EMBEDDED leaves the glyphs out of the PDF, so the viewer must have these fonts.
        /// There is no try block here, so a missing font file surfaces as an exception to whoever
        /// constructs the object.
        /// </summary>
        internal ThirteenJingJiBiao()
        {
            strFontRoot = BelleTix.FuncLib.SystemFolder();
            strFontRoot = Directory.GetParent(strFontRoot).ToString();
            bfHei = BaseFont.CreateFont(strFontRoot + "\\Fonts\\SimHei.TTF", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            baseSunFont = BaseFont.CreateFont(strFontRoot + "\\Fonts\\SIMSUN.TTC,0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
            fontSun18 = new Font(baseSunFont, 18, Font.BOLD, Color.BLACK);
            fontSun12 = new Font(baseSunFont, 12, Font.NORMAL, Color.BLACK);
            fontBoldSun10 = new Font(baseSunFont, 10, Font.BOLD, Color.BLACK);
            fontSun10 = new Font(baseSunFont, 10, Font.NORMAL, Color.BLACK);
        }
        /// <summary>
        /// 创建PDF文件
        /// </summary>
        /// <param name="strJJB">结果标文件路径</param>
        /// <param name="strOutPDF">输出PDF文件路径</param>
        /// <param name="strZsmFile">造价证书明PDF文件</param>
        /// <param name="signatureAttachmentPdf">编制人及复核人盖章PDF文件路径</param>
        /// <param name="strBlk">变量库文件路径</param>
        /// <param name="iType">是招标控制价 或投标总价 还是结果标 创标转换参照表</param>
        /// <param name="previewFlag">预览标志（是否可以不传PDF）</param>
        /// <returns></returns>
        internal bool CreateXmlToPDF(string strJJB, string strOutPDF,string strZsmFile,string signatureAttachmentPdf, string strBlk, int iType, bool previewFlag)
        {
            try
            {
                // The three existence checks run before the progress window is shown, so a missing
                // input returns false without any window to close.
                if (!File.Exists(strJJB))
                {
                    MessageBox.Show("经济标文件不存在，请检查！");
                    return false;
                }
                iJJBType = iType;
                // The signature scan is required only for type 0, and only when this is not a
                // preview run; types other than 0, or preview runs, skip this check.
                if (0 == iType && !File.Exists(signatureAttachmentPdf) && !previewFlag)
                {
                    MessageBox.Show("编制人及复核人盖章PDF文件不存在，请导入编制人及复核人加盖执业印章页的扫描件！");
                    LogClass.WriteLog("编制人及复核人盖章PDF文件不存在，请导入编制人及复核人加盖执业印章页的扫描件！");
                    return false;
                }
                if (!File.Exists(strBlk))
                {
                    MessageBox.Show("变量库文件不存在，请检查！");
                    return false;
                }
                msgfm.SetProgreeBarValue(0);
                msgfm.Show();
                msgfm.SetMessage("正在转换PDF，请等待．．．．．．");
                // Pumps pending window messages so the progress window paints before the long,
                // blocking conversion starts.
                Application.DoEvents();
                // Counts the unit nodes and sets the progress bar maximum from that count; a false
                // result means the root element was absent or the read failed.
                if (!GetDwgcxxCount(strJJB))
                {
                    msgfm.Close();
                    MessageBox.Show("读取数据失败！", "经济标转换PDF文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Everything that touches the output file sits in this inner try, so its catch can
                // close the progress window and document before reporting.
                docJJB = new Document();
                try
                {
                    docJJB.SetPageSize(PageSize.A4);
                    // FileMode.Create truncates an existing file, and it throws if another program
                    // holds the file open. That case lands in the catch below, whose message asks
                    // the user to close the PDF.
                    writerJJB = PdfWriter.GetInstance(docJJB, new FileStream(strOutPDF, FileMode.Create));
                    writerJJB.ViewerPreferences = 98306;
                    docJJB.Open();
                    // All page content (covers, tables, bookmarks) is produced by WriteCellToPDF.
                    // Its failure still closes the document so the file handle is released.
                    if (!WriteCellToPDF(strJJB, strZsmFile, signatureAttachmentPdf,strOutPDF, strBlk))
                    {
                        msgfm.Close();
                        docJJB.Close();
                        return false;
                    }
                    // Jumps the bar to its maximum before closing, so the window ends at full
                    // progress whatever the per-node step count was.
                    msgfm.SetProgressbarMax();
                    msgfm.Close();
                    docJJB.Close();
                    return true;
                }
                catch (Exception e)
                {
                    msgfm.Close();
                    docJJB.Close();
                    MessageBox.Show("创建PDF文件失败，请确认已经关闭了PDF文件！");
                    LogClass.ExceptionLog(e);
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取单位工程信息
        /// </summary>
        /// <param name="strJJB">经济指真存储文件路径</param>
        /// <returns></returns>
        private bool GetDwgcxxCount(string strJJB)
        {
            int iCount = 0;
            bool bFlag = false;
            XmlTextReader xmlReader = new XmlTextReader(strJJB);
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlReader.XmlResolver = null;
            try
            {
                while (xmlReader.Read())
                {
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        // Once set, bFlag stays true, so every later element is considered,
                        // including ones outside the JingJiBiao subtree.
                        if (!bFlag && xmlReader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            bFlag = true;
                        }
                        if (bFlag)
                        {
                            if (xmlReader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase) || xmlReader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Elements with no attributes are not counted, so empty wrappers
                                // with these names do not inflate the bar.
                                if (xmlReader.HasAttributes)
                                {
                                    iCount++;
                                }
                            }
                        }
                    }
                }
                xmlReader.Close();
                if (!bFlag)
                {
                    return false;
                }
                msgfm.SetProgressBarMaxValue(iCount + 3);
                return true;
            }
            catch (Exception e)
            {
                // The reader is closed on both the success and exception paths, so the file is not
                // left locked after a malformed read.
                xmlReader.Close();
                LogClass.ExceptionLog(e);
                return false;
            }
        }
        /// <summary>
        /// 获取变量库
        /// </summary>
        /// <param name="strBlk">变量库文件</param>
        /// <param name="dicBlk">变量库Dictionary</param>
        /// <returns></returns>
        private bool SaveXMLtoDic(string strBlk, Dictionary<string, JingJiBiaoForm.Value> dicBlk)
        {
            //给新建表单的 DIC赋值
            XmlTextReader dicTreeView = new XmlTextReader(strBlk);//获得变量库XML对象
            // Stops the reader from resolving external DTDs or entities named in the library file.
            dicTreeView.XmlResolver = null;
            try
            {
                while (dicTreeView.Read())
                {
                    // This test does not check NodeType, so it stops on the first node of any kind
                    // whose local name is "Variable", normally its start tag.
                    if (dicTreeView.LocalName.Equals("Variable", StringComparison.CurrentCultureIgnoreCase))
                    {
                        break;
                    }
                }
                bool bEnd = false;
                while (dicTreeView.Read())
                {
                    switch (dicTreeView.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (dicTreeView.HasAttributes == true)
                            {
                                string strKeyName = dicTreeView.LocalName;
                                JingJiBiaoForm.Value value = new JingJiBiaoForm.Value();
                                // MoveToAttribute moves the reader onto each attribute in turn, so
                                // LocalName and Value below refer to the attribute, not the
                                // element. The following Read() still advances past the whole
                                // element.
                                for (int j = 0; j < dicTreeView.AttributeCount; j++)
                                {
                                    dicTreeView.MoveToAttribute(j);
                                    strTemp = dicTreeView.Value;
                                    // Each raw attribute value is passed through
                                    // FileImage.GetXmlValue, by reference in the shared strTemp,
                                    // before it is stored.
                                    FileImage.GetXmlValue(ref strTemp,false);
                                    if (dicTreeView.LocalName.Equals("type", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        value.type = strTemp;
                                    }
                                    else if (dicTreeView.LocalName.Equals("str", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        value.str = strTemp;
                                    }
                                    else if (dicTreeView.LocalName.Equals("shuoming", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        value.shuoming = strTemp;
                                    }
                                }
                                // Duplicate element names overwrite rather than throw, so the last
                                // definition in the file wins.
                                if (dicBlk.ContainsKey(strKeyName))
                                {
                                    dicBlk[strKeyName] = value;
                                }
                                else
                                {
                                    dicBlk.Add(strKeyName, value);
                                }
                            }
                            break;
                        case XmlNodeType.EndElement://如果为XML文件最后</Variable>关闭时跳出循环
                            {
                                // Only the closing tag of Variable ends the loop; closing tags of
                                // nested elements fall through and reading continues.
                                if (dicTreeView.LocalName.Equals("Variable", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    bEnd = true;
                                }
                            }
                            break;
                    }
                    if (bEnd)
                    {
                        break;
                    }
                }
                dicTreeView.Close();
                return true;
            }
            catch (Exception e)
            {
                dicTreeView.Close();
                LogClass.ExceptionLog(e);
            }
            // Reached only after the catch block has closed the reader and logged the exception;
            // on success the method returned true inside the try.
            return false;

        }
    }
}
