/*
 * Turns the XML data file of an electronic bid into PDF pages with iTextSharp. WriteSubTable reads
 * the file twice. The first pass streams through it and totals each Gcxx unit into TBDwGcXx
 * records for the summary pages, which are printed only for bid review files when itype is not 0.
 * The second pass loads one Gcxx at a time into an XmlDocument, bookmarks it and prints its tables
 * in a fixed order. For bid files, ReadInfoForFywj and the recursive FindInfoForFywj first refill
 * the member dictionary dicfywj with fee rows keyed "1.n", "2.1" and "3.n". Members such as
 * document, writer, cb and strDwmc are shared with the rest of the form.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Win32;
using AxCELL50Lib;
using System.Runtime.InteropServices.ComTypes;

namespace JingJiBiao
{
    /// <summary>
    /// 电子标书的报价经济标转换器窗体
    /// </summary>
    public partial class JingJiBiaoForm:Form
    {
        /// <summary>
        /// 读取所有需要打印的项目信息
        /// </summary>
        /// <param name="xmlndgcxx"></param>
        /// <returns></returns>
        private Boolean ReadInfoForFywj(XmlNode xmlndgcxx)
        {
            // Any exception thrown during the walk, including one raised deep inside
            // FindInfoForFywj, is caught here. It is reported only as a false return, which
            // WriteSubTable turns into a message box and an aborted run.
            try
            {
                if (xmlndgcxx.HasChildNodes)
                {
                    XmlNodeList ndlist = xmlndgcxx.ChildNodes;
                    {
                        foreach (XmlNode nd in ndlist)
                        {
                            // A child with no children of its own cannot hold any fee rows, so it
                            // is skipped.
                            if (nd.HasChildNodes)
                            {
                                // Only the first grandchild is passed in. FindInfoForFywj reaches
                                // the rest itself, partly by following NextSibling and partly by
                                // reading the parent's whole child list when it meets the first
                                // row of a group.
                                FindInfoForFywj(nd.ChildNodes.Item(0));
                            }
                        }
                    }
                }
                // True means the walk finished without an exception, not that anything was added.
                // An empty Gcxx returns true and leaves dicfywj as it was.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 读取所有需要打印的项目信息
        /// </summary>
        /// <param name="ndmx"></param>
        private void FindInfoForFywj(XmlNode ndmx)
        {
            String strTemp = "";
            // The name is lower-cased for this test, so case in the XML does not matter here. The
            // three branches below compare names with exact case.
            strTemp = ndmx.LocalName;
            // IndexOf(...) > 0 needs the tag to appear inside the name but not at its start.
            // "qdbt" (index 2), "csxm1mx" (index 5) and "qtxmmx" (index 4) all pass, while a name
            // beginning with "mx" or "bt" does not.
            if (strTemp.ToLower().IndexOf("mx") > 0 ||
                  strTemp.ToLower().IndexOf("bt") > 0)
            {
                // A group of rows is handled once, from its first sibling. That sibling reads the
                // whole list through ParentNode, and every later sibling has a PreviousSibling, so
                // it skips this block.
                if (ndmx.PreviousSibling == null)
                {
                    // The parent's child list includes this node itself as item 0, so the loops
                    // below start with it.
                    XmlNodeList ndlist = ndmx.ParentNode.ChildNodes;
                    XmlNode nd;
                    // A node whose name differs only in case passes the lower-case test above but
                    // matches none of the three branches, so it adds nothing.
                    if (ndmx.LocalName == "QdBt")
                    {
                        String strkey = "";
                        double dbe = 0.0;
                        for (int i = 0; i < ndlist.Count; i++)
                        {
                            nd = ndlist.Item(i);
                            // Keys follow the position in the sibling list, not an attribute. The
                            // third sibling in the group gets "1.3".
                            strkey = "1." + (i + 1).ToString();
                            // An existing key is kept as it is. If the same positions are met
                            // again, the first value stored for each one stays.
                            if (!dicfywj.ContainsKey(strkey))
                            {
                                // valfy is a member, not a local. Each of its three fields is
                                // reset before every row so that values from the previous row do
                                // not carry into this one.
                                valfy.strmc = "";
                                if (nd.Attributes.GetNamedItem("Mc") != null)
                                {
                                    valfy.strmc = nd.Attributes.GetNamedItem("Mc").Value;
                                }
                                valfy.strje = "";
                                if (nd.Attributes.GetNamedItem("Je") != null)
                                {
                                    strTemp = nd.Attributes.GetNamedItem("Je").Value;
                                    // When the text does not parse, TryParse leaves dbe at 0, and
                                    // the test below treats that the same as a real zero.
                                    double.TryParse(strTemp, out dbe);
                                    // Amounts within 0.001 of zero are left blank rather than
                                    // shown as "0". For example, Je="0.0004" leaves strje empty,
                                    // while Je="1200.00" is stored as "1200" because the parsed
                                    // double is formatted again with ToString.
                                    if (Math.Abs(dbe) > 0.001)
                                    {
                                        valfy.strje = dbe.ToString();
                                    }
                                }
                                valfy.strzgj = "";
                                if (nd.Attributes.GetNamedItem("Zgj") != null)
                                {
                                    // Zgj goes through the same parse and near-zero test as Je.
                                    strTemp = nd.Attributes.GetNamedItem("Zgj").Value;
                                    double.TryParse(strTemp, out dbe);
                                    if (Math.Abs(dbe) > 0.001)
                                    {
                                        valfy.strzgj = dbe.ToString();
                                    }
                                }
                                // The ContainsKey check above keeps Add from meeting a duplicate
                                // key.
                                dicfywj.Add(strkey, valfy);
                            }
                        }

                    }
                    else if (ndmx.LocalName == "Csxm1Mx")
                    {
                        String strkey = "";
                        double dbe = 0.0;
                        // iIndex is never advanced in this branch, so the only key it can produce
                        // is "2.1".
                        int iIndex = 1;
                        for (int i = 0; i < ndlist.Count; i++)
                        {
                            nd = ndlist.Item(i);
                            strkey = "2." + iIndex.ToString();
                            // If "2.1" is already filled, the scan stops at once and nothing is
                            // replaced.
                            if (dicfywj.ContainsKey(strkey))
                            {
                                break;
                            }
                            if (nd.Attributes.GetNamedItem("Mc") != null)
                            {
                                strTemp = nd.Attributes.GetNamedItem("Mc").Value;
                                strTemp = strTemp.Trim();
                                // The trimmed Mc text is compared against the fixed fee name. Rows
                                // with any other name are passed over.
                                if (strTemp == "现场安全文明施工措施费")
                                {
                                    valfy.strmc = "";
                                    // The untrimmed Mc value is stored, so any spaces around the
                                    // name in the XML remain in the stored text.
                                    valfy.strmc = nd.Attributes.GetNamedItem("Mc").Value;
                                    valfy.strje = "";
                                    if (nd.Attributes.GetNamedItem("Je") != null)
                                    {
                                        strTemp = nd.Attributes.GetNamedItem("Je").Value;
                                        double.TryParse(strTemp, out dbe);
                                        if (Math.Abs(dbe) > 0.001)
                                        {
                                            valfy.strje = dbe.ToString();
                                        }
                                    }
                                    // This entry never carries a Zgj value. The field is blanked
                                    // so that the value left from an earlier row is not reused.
                                    valfy.strzgj = "";
                                    dicfywj.Add(strkey, valfy);
                                    // Only the first matching row is taken. A group with no
                                    // matching row adds nothing under "2.1".
                                    break;
                                }
                            }
                        }
                    }
                    else if (ndmx.LocalName == "QtxmMx")
                    {
                        String strkey = "";
                        double dbe = 0.0;
                        int iIndex = 1;
                        for (int i = 0; i < ndlist.Count; i++)
                        {
                            nd = ndlist.Item(i);
                            strTemp = nd.Attributes.GetNamedItem("Xmlb").Value;
                            // Rows whose Xmlb is "2.1" or "2.2" are left out and do not use up a
                            // key number.
                            if (strTemp == "2.1" || strTemp == "2.2")
                            {
                                continue;
                            }
                            // Keys are numbered over the rows that pass the filter. With Xmlb
                            // values "1", "2.1", "2.2", "3", the first and fourth rows become
                            // "3.1" and "3.2".
                            strkey = "3." + iIndex.ToString();
                            if (dicfywj.ContainsKey(strkey))
                            {
                                // An occupied key leaves iIndex unchanged, so the next row tests
                                // the same key again.
                                continue;
                            }
                            // iIndex moves on only after the key is found free, so it counts the
                            // rows actually added.
                            iIndex++;
                            valfy.strmc = "";
                            if (nd.Attributes.GetNamedItem("Mc") != null)
                            {
                                valfy.strmc = nd.Attributes.GetNamedItem("Mc").Value;
                            }
                            valfy.strje = "";
                            if (nd.Attributes.GetNamedItem("Je") != null)
                            {
                                strTemp = nd.Attributes.GetNamedItem("Je").Value;
                                double.TryParse(strTemp, out dbe);
                                if (Math.Abs(dbe) > 0.001)
                                {
                                    valfy.strje = dbe.ToString();
                                }
                            }
                            valfy.strzgj = "";
                            // The key was just checked, so this Add does not meet a duplicate.
                            dicfywj.Add(strkey, valfy);
                        }
                    }
                }
            }
            // The walk descends depth first into the first child. Deeper groups are then found the
            // same way as those at the top level.
            if (ndmx.HasChildNodes)
            {
                FindInfoForFywj(ndmx.ChildNodes.Item(0));
            }
            strTemp = ndmx.LocalName;
            strTemp = strTemp.ToLower();
            // Sideways traversal stops at these detail-row names, because the first row of the
            // group already handled all its siblings through ParentNode. Other nodes, including
            // QdBt, go on to their next sibling so that every section under the parent is visited.
            if (strTemp != "fywjmx" &&
                    strTemp != "gfsjmx" &&
                    strTemp != "qdxdezjmx" &&
                    strTemp != "qdxrcjhlmx" &&
                    strTemp != "csxm1mx" &&
                    strTemp != "csxdezjmx" &&
                    strTemp != "csxrcjhlmx" &&
                    strTemp != "qtxmmx" &&
                    strTemp != "zljemx" &&
                    strTemp != "clzgmx" &&
                    strTemp != "zygczgmx" &&
                    strTemp != "jrgmx" &&
                    strTemp != "zcbfwfmx" &&
                    strTemp != "fbrgyclmx" &&
                    strTemp != "rcjhzmx")
            {
                if (ndmx.NextSibling != null)
                {
                    // Each sibling is visited by a nested call, so the recursion depth grows with
                    // the number of siblings as well as with the nesting depth.
                    FindInfoForFywj(ndmx.NextSibling);
                }
            }
        }
        /// <summary>
        /// 打印生成各数据文件（JJB）对应的，单位工程费汇总表,规费、税金项目清单与计价表,分部分项工程量清单与计价表,分部分项工程量清单综合单价分析表,措施项目清单计价表(一),
        /// 措施项目清单综合单价分析表(一),措施项目清单计价表(二),措施项目清单综合单价分析表(二),其他项目清单与计价汇总表,暂列金额明细表,材料暂估单价表,专业工程暂估价表,
        /// 计日工表,总承包服务费计价表,发包人甲供材料表,现场签证表,现场签证综合单价分析表,人材机汇总表所对应的结点。
        /// </summary>
        /// <param name="strJJB"></param>
        /// <returns></returns>
        private Boolean WriteSubTable(string strJJB, int itype)
        {
            //数据文件（JJB）里面的单位工程数
            int iGcCount = 0;
            // The fonts folder is taken to be the parent of the system folder plus \fonts. For
            // example, C:\Windows\System32 leads to C:\Windows\fonts.
            string strSystem = Environment.GetFolderPath(Environment.SpecialFolder.System);
            strSystem = Directory.GetParent(strSystem).ToString();
            // This loads face 0 of the SimSun TrueType collection with Identity-H encoding so
            // Chinese text can be drawn, with the embed flag false. These font steps sit before
            // the try, so a failure to load the font leaves the method as an exception rather than
            // a false return.
            BaseFont bfChinese = BaseFont.CreateFont(strSystem + @"\fonts\SIMSUN.TTC,0", BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font ChFont10 = new iTextSharp.text.Font(bfChinese, 10);
            iTextSharp.text.Font ChFont11 = new iTextSharp.text.Font(bfChinese, 10);
            // ChFont20 is passed first to every table writer below, followed by ChFont10 and
            // ChFont11.
            iTextSharp.text.Font ChFont20 = new iTextSharp.text.Font(bfChinese, 20);
            //单位工程费汇总表：信息
            // XmlTextReader对应一个xml文件，对JJB文件的读取操作都是通过它进行的
            XmlNode ndGcxx;
            iGcCount = 0;

            // These are members, not locals. They are cleared here and again at the end so that a
            // unit's name and number never carry over from a previous call.
            strDwbh = "";
            strDwmc = "";

            // Any exception not handled by the two inner catches ends up in the outer catch, which
            // returns false without logging or showing a message.
            try
            {
                int tempcount = 0;
                //单位工程费汇总表：初始化
                XmlTextReader xmltrdhz = new XmlTextReader(strJJB);
                xmltrdhz = new XmlTextReader(strJJB);
                // With a null XmlResolver the reader does not fetch external DTDs or entities that
                // the file refers to.
                xmltrdhz.XmlResolver = null;
                // Units are keyed by their 1-based order in the file. The 100 is only the initial
                // capacity, not a limit.
                Dictionary<int, TBDwGcXx> dicdwgcxxlist = new Dictionary<int, TBDwGcXx>(100);
                int idwxh = 1;
                // This flag is declared outside the Gcxx loop and is reset for each unit, so a
                // category 10 row only suppresses the category 6 rows of its own unit.
                bool bCsxmMx = false;   //调整为是否处理安全文明施工措施费的变量，措施项目1存在时为True
                // First pass: a forward-only scan that totals each unit's amounts without building
                // a DOM. The totals feed the summary pages printed before any unit details.
                try
                {
                    //开始读取Xml文件了，该方法返回一个bool值，要是读到内容结尾返回false，要是没读到就返回true
                    while (xmltrdhz.Read())
                    {
                        //XmlNodeType与XmlNode.型，
                        //Xmltrdhz.LocalName就是获得节点的名称，这里例如一个Gcxx,DwcbhMx,AttributeCount代表的是属性数量
                        if (xmltrdhz.NodeType == XmlNodeType.Element &&
                            xmltrdhz.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase) &&
                                xmltrdhz.HasAttributes)
                        {
                            // A fresh record is built for each unit, with every amount starting at
                            // zero, so no totals carry over from the previous Gcxx.
                            TBDwGcXx dwgc = new TBDwGcXx();
                            dwgc.dwXh = idwxh;                      //单位工程的序号从1开始
                            dwgc.Je = 0.00M;   //单位工程造价赋初值
                            dwgc.Zgj = 0.00M;  //单位暂估价赋初值
                            dwgc.AqwmFee = 0.00M; //安全文明施工措施费
                            dwgc.GuiFee = 0.00M;  //规费、税金
                            dwgc.FywjMxCount = 0;
                            bCsxmMx = false;
                            // MoveToAttribute(i) leaves the reader on an attribute. The next
                            // Read() moves on to the node after the element, so the scan below
                            // continues normally.
                            tempcount = xmltrdhz.AttributeCount;
                            for (int i = 0; i < tempcount; i++)
                            {
                                xmltrdhz.MoveToAttribute(i);
                                if (xmltrdhz.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    dwgc.Dwgcbh = xmltrdhz.Value;
                                }
                                else if (xmltrdhz.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    dwgc.Dwgcmc = xmltrdhz.Value;
                                }
                                else if (xmltrdhz.LocalName.Equals("Gcmc", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    dwgc.Gcmc = xmltrdhz.Value;
                                }
                                else if (xmltrdhz.LocalName.Equals("Zylb", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    dwgc.Zylb = xmltrdhz.Value;
                                };
                            }

                            string strLb, strJJe, strZgje;
                            strLb = strJJe = strZgje = "";
                            // Reads every node inside this Gcxx and stops at its matching end tag,
                            // or at the end of the file.
                            while (xmltrdhz.Read() &&
                                 (!(xmltrdhz.NodeType == XmlNodeType.EndElement &&
                                    xmltrdhz.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase)))
                                 )
                            {
                                // Each FywjMx row carries a category (Fyxlb), an amount (Je) and a
                                // provisional amount (Zgj). The category decides which total the
                                // row fills.
                                if (xmltrdhz.NodeType == XmlNodeType.Element &&
                                        xmltrdhz.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //费用文件组成明细表
                                    tempcount = xmltrdhz.AttributeCount;
                                    for (int i = 0; i < tempcount; i++)
                                    {
                                        xmltrdhz.MoveToAttribute(i);
                                        if (xmltrdhz.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strLb = xmltrdhz.Value;
                                        }
                                        else if (xmltrdhz.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strJJe = xmltrdhz.Value;
                                        }
                                        else if (xmltrdhz.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strZgje = xmltrdhz.Value;
                                        }
                                    }
                                    dwgc.FywjMxCount++;
                                    // Category 10 wins over category 6 whatever order they come
                                    // in. If 6 comes first, 10 overwrites it; if 10 comes first,
                                    // the flag makes later 6 rows ignored. For example, rows 6 (Je
                                    // 500) then 10 (Je 520) leave Je at 520, and the reverse order
                                    // also leaves 520.
                                    if (strLb == "6" && !bCsxmMx)
                                    {//造价
                                        // Je and Zgj are replaced, not added to. With several
                                        // category 6 rows and no category 10 row, the last one
                                        // read is the one kept.
                                        dwgc.Je = StrToDecimal(strJJe);
                                        dwgc.Zgj = StrToDecimal(strZgje);
                                    }
                                    else if (strLb == "10")
                                    {//造价
                                        dwgc.Je = StrToDecimal(strJJe);
                                        dwgc.Zgj = StrToDecimal(strZgje);
                                        bCsxmMx = true;//措施项目1存在
                                    }
                                    else if (strLb == "4")
                                    {//税金
                                        // Category 4 fills GuiFee from Je alone and replaces any
                                        // earlier value.
                                        dwgc.GuiFee = StrToDecimal(strJJe);
                                    }
                                }
                                else if (xmltrdhz.NodeType == XmlNodeType.Element &&
                                        xmltrdhz.LocalName.Equals("Csxm1Mx", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    //措施项目Ⅰ
                                    tempcount = xmltrdhz.AttributeCount;
                                    for (int i = 0; i < tempcount; i++)
                                    {
                                        xmltrdhz.MoveToAttribute(i);
                                        if (xmltrdhz.LocalName.Equals("Xmlb", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strLb = xmltrdhz.Value;
                                        }
                                        else if (xmltrdhz.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            strJJe = xmltrdhz.Value;
                                        }
                                    }
                                    // Only measure rows of category 1 count, and their amounts are
                                    // summed. For example, two such rows with Je 100 and 50 give
                                    // AqwmFee 150.
                                    if (strLb == "1")
                                    {
                                        dwgc.AqwmFee = dwgc.AqwmFee + StrToDecimal(strJJe);
                                    }
                                }
                            }
                            // idwxh advances only when a unit is stored, which keeps the keys 1,
                            // 2, 3 and so on without gaps.
                            if (!dicdwgcxxlist.ContainsKey(idwxh))
                            {
                                dicdwgcxxlist.Add(idwxh, dwgc);
                                idwxh++;
                            }
                        }
                    }
                    xmltrdhz.Close();
                }
                catch (Exception ex)
                {
                    // A parse error stops the first pass but is only logged. The summary pages are
                    // still written from the units collected before the error.
                    xmltrdhz.Close();
                    Log.WriteLog(LogType.Error, ex.ToString());
                }
                //投标会审输出单位工程费汇总表
                if (bisTBfile && itype != 0)
                {
                    document.SetPageSize(PageSize.A4);
                    document.NewPage();
                    if (!WriteHzToPDF(dicdwgcxxlist, itype, ChFont20, ChFont10, ChFont11))
                    {
                        // The failure text depends on itype: 1 names the bid price summary and 2
                        // the tender control price summary. Any other value shows no message but
                        // still returns false.
                        if (itype == 1)
                        {
                            System.Windows.Forms.MessageBox.Show("生成工程项目投标报价汇总表失败！");
                        }
                        else if (itype == 2)
                        {
                            System.Windows.Forms.MessageBox.Show("生成工程项目招标控制价汇总表失败！");
                        }
                        return false;
                    }
                    document.SetPageSize(PageSize.A4);
                    document.NewPage();
                    // The per-unit summary page follows the project summary and reads the same
                    // unit records.
                    if (!WriteDwHzToPDF(dicdwgcxxlist, itype, ChFont20, ChFont10, ChFont11))
                    {
                        System.Windows.Forms.MessageBox.Show("生成单位工程汇总表失败！");
                        return false;
                    }
                }
                //各数据文件（JJB）中的单位工程信息对应一个单位工程汇总表
                dicdwgcxxlist.Clear();
                // Lets the window process pending messages, such as repaints of the progress
                // display, between the two passes.
                System.Windows.Forms.Application.DoEvents();
                //各数据文件（JJB）中的单位工程汇总表：初始个
                xmltrdhz = new XmlTextReader(strJJB);
                xmltrdhz.XmlResolver = null;
                //doc,非常重要。在Xmlsubtree类读取节点的时候要重新装载XML，在对树中的某个节点读取时，将上一个树节点的读取放到这个新的XmlDocment中
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlReader subreader;
                XmlNode tempnd;
                try
                {
                    //读取各数据文件（JJB）中的单位工程的所对应的各结点，并调用相应的写入PDF的操作
                    while (xmltrdhz.Read())
                    {
                        if (xmltrdhz.NodeType == XmlNodeType.Element &&
                           xmltrdhz.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // ReadSubtree copies only this Gcxx into doc, and Load replaces
                            // whatever unit was there before, so one unit at a time is held in
                            // memory. Closing the sub-reader leaves the outer reader on the Gcxx
                            // end tag, so the next Read continues after this unit.
                            subreader = xmltrdhz.ReadSubtree();
                            doc.Load(subreader);
                            subreader.Close();
                            ndGcxx = doc.DocumentElement;
                            //遇到单位工程费汇总表:一个单位工程打印一张单位工程费汇总表
                            if (ndGcxx.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                            {

                                // A missing name or number becomes an empty string. With both
                                // missing, the bookmark title below is just "()".
                                if (ndGcxx.Attributes.GetNamedItem("Dwgcmc") != null)
                                {
                                    strDwmc = ndGcxx.Attributes.GetNamedItem("Dwgcmc").Value;
                                }
                                else
                                {
                                    strDwmc = "";
                                }
                                if (ndGcxx.Attributes.GetNamedItem("Dwgcbh") != null)
                                {
                                    strDwbh = ndGcxx.Attributes.GetNamedItem("Dwgcbh").Value;
                                }
                                else
                                {
                                    strDwbh = "";
                                }
                                //进度条
                               msgfm.SetProgressBarIncrement(1, "正在生成单位工程“" + strDwmc +"(" + strDwbh + ") ”相关的明细表...");
                                // For bid files, dicfywj is rebuilt for each unit, so it holds
                                // only this unit's fee rows while its tables are written.
                                if (bisTBfile)
                                {
                                    dicfywj.Clear();

                                    // A false result here ends the whole run before any page is
                                    // written for this unit.
                                    if (!ReadInfoForFywj(ndGcxx))
                                    {
                                        MessageBox.Show("读取文件发生错误！");
                                        return false;
                                    }
                                }

                                iGcCount++;
                                //确定这个单位工程费汇总表下存在子节点(标明这个单位工程需要生成单位工程汇总表)
                                if (ndGcxx.HasChildNodes)
                                {
                                    //一定要写在这里，如果写在上面，具体情况①导致最后一个打印的单位工程下没有明细表，②单独打印招标控制价时，文件最后会多打印一张白纸
                                    if (itype == 0)
                                    {
                                        // Mode 0 prints only unit details, so landscape is set
                                        // before the unit's first page. In the other modes the
                                        // page stays portrait here and switches to landscape just
                                        // before the bill table.
                                        document.SetPageSize(PageSize.A4.Rotate());
                                    }
                                    document.NewPage();
                                    //插入书签
                                    pd = new PdfDestination(PdfDestination.FIT);
                                    // CreateTemplate is called on cb as it stands before the
                                    // reassignment on the next line, so cb must already be set
                                    // when this method runs.
                                    cb.CreateTemplate(50, 50);//preven some exception
                                    // cb, root and out1 are members that are refreshed from the
                                    // writer for every unit.
                                    cb = writer.DirectContent;
                                    root = cb.RootOutline;
                                    out1 = new PdfOutline(root, pd, strDwmc + "(" + strDwbh + ")");
                                    //如果是招标会审或者投标会审则打印单位工程费汇总表，并且找到对应的
                                    if (itype != 0)
                                    {
                                        // Only the first child named tableNameEn[0] is used. An
                                        // empty one is passed over quietly and no fee summary is
                                        // printed for it.
                                        for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                        {
                                            tempnd = ndGcxx.ChildNodes[j];
                                            if (tempnd.LocalName == tableNameEn[0])
                                            {
                                                //写对应的结点数据到PDF中去
                                                if (!tempnd.HasChildNodes || WriteFywjToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                {
                                                    break;
                                                }
                                                System.Windows.Forms.MessageBox.Show("生成单位工程费汇总表失败！");
                                                return false;
                                                
                                            }
                                        }
                                    }
                                    //循环遍历该单位工程信息下面的各种需要写PDF的结点，同下面的Csxm1Mx结点类似，进行每一个结点的特殊生成
                                    //分部分项工程量清单与计价表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        // The bill-of-quantities table is taken from the first
                                        // child named tableNameEn[2]. Later children with the same
                                        // name are ignored because of the break.
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[2])
                                        {
                                            //如果该结点下还有子节点
                                            if (tempnd.HasChildNodes)
                                            {
                                                // Modes 1 and 2 switch to landscape here. Mode 0 is
                                                // already landscape and reuses the page started for
                                                // the unit.
                                                if (itype != 0)
                                                {
                                                    document.SetPageSize(PageSize.A4.Rotate());
                                                    document.NewPage();
                                                }
                                                //写数据结点数据到PDF中去
                                                if (!WriteQdxmToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成分部分项工程量清单计价表失败！");
                                                    return false;
                                                }
                                                //投标：输出工程量清单综合单价分析表(招标控制价没有这个表)
                                                if (itype != 2)
                                                {
                                                    //到了这一步如果出错就停止整个过程
                                                    if (bisTBfile)
                                                    {
                                                        // The unit-price analysis follows the bill table
                                                        // only for bid files and never in mode 2. A failure
                                                        // at this point stops the whole run.
                                                        if (!WriteQdmxToPdf(tempnd))
                                                        {
                                                            System.Windows.Forms.MessageBox.Show("生成分部分项工程量清单综合单价分析表失败！");
                                                            return false;
                                                        }
                                                    }
                                                    // In modes 0 and 1 the loop ends here. In mode 2 the
                                                    // trace message is logged and the loop then ends at
                                                    // the break after the else.
                                                    break;
                                                }
                                                else if (itype == 2)
                                                {
                                                    Log.WriteLog(LogType.Trace,"当前处理的文件类型是招标控制价文件!跳过生成分部分项工程量清单综合单价分析表。");
                                                }
                                            }
                                            else
                                            {
                                                if (itype != 0)
                                                {
                                                    document.SetPageSize(PageSize.A4.Rotate());
                                                    document.NewPage();
                                                }
                                                // An element that is present but has no rows still
                                                // gets a page with an empty table. If the element is
                                                // missing entirely, nothing is printed for it.
                                                if (!(DisplayEmptyTable(tableNameCn[2], ChFont20, ChFont11, 2)))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[2] + "空表失败！");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //措施项目清单计价表：实体
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        // Measure tables sit one level deeper, inside a Csxm
                                        // container that is matched case-insensitively, unlike the
                                        // other sections, which are matched by exact name.
                                        tempnd = ndGcxx.ChildNodes[j];
                                        //类似与上面的分部分项工程量清单的特殊处理
                                        if (tempnd.LocalName.ToLower() == "csxm")
                                        {
                                            XmlNode ndCsxm2Mx = null;
                                            if (tempnd.HasChildNodes)
                                            {
                                                bool bCsxm1Mx = false;
                                                // Children are handled in document order, so the two
                                                // measure tables print in the order the file lists
                                                // them, each on its own portrait page.
                                                for (int k = 0; k < tempnd.ChildNodes.Count; k++)
                                                {
                                                    if (tempnd.ChildNodes[k].LocalName == tableNameEn[3])
                                                    {
                                                        document.SetPageSize(PageSize.A4);
                                                        document.NewPage();
                                                        if (tempnd.HasChildNodes)
                                                        {
                                                            // Writes measure table (one) from the matched child
                                                            // node. A failure stops the run.
                                                            if (!(WriteCsxm1ToPDF(tempnd.ChildNodes[k], ChFont20, ChFont10, ChFont11)))
                                                            {
                                                                MessageBox.Show("生成措施项目清单与计价表（一）失败！");
                                                                return false;
                                                            }
                                                            else
                                                            {
                                                                bCsxm1Mx = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!DisplayEmptyTable(tableNameCn[3], ChFont20, ChFont11, 3))
                                                            {
                                                                System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[3] + "空表失败！");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                    else if (tempnd.ChildNodes[k].LocalName == tableNameEn[4])
                                                    {
                                                        document.SetPageSize(PageSize.A4);
                                                        document.NewPage();
                                                        if (tempnd.HasChildNodes)
                                                        {
                                                            // This node is kept for the analysis table below,
                                                            // even when it has no rows.
                                                            ndCsxm2Mx = tempnd.ChildNodes[k];
                                                            if (ndCsxm2Mx.HasChildNodes)
                                                            {
                                                                if (bCsxm1Mx)
                                                                {
                                                                    bCsxm1Mx = false;
                                                                }
                                                                // Writes measure table (two) only when that node has
                                                                // rows. Otherwise an empty table is printed in its
                                                                // place.
                                                                if (!WriteCsxm2ToPDF(tempnd.ChildNodes[k], ChFont20, ChFont10, ChFont11))
                                                                {
                                                                    MessageBox.Show("生成措施项目清单与计价表（二）失败");
                                                                    return false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (!(DisplayEmptyTable(tableNameCn[4], ChFont20, ChFont11, 4)))
                                                                {
                                                                    System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[4] + "空表失败");
                                                                    return false;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!(DisplayEmptyTable(tableNameCn[4], ChFont20, ChFont11, 4)))
                                                            {
                                                                System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[4] + "空表失败");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The measure analysis table is written only for bid
                                            // files outside mode 2, and only when a tableNameEn[4]
                                            // child was found. It is built from that child rather
                                            // than from the whole Csxm node.
                                            if (itype != 2)
                                            {
                                                if (bisTBfile)
                                                {
                                                    if (ndCsxm2Mx != null)
                                                    {
                                                        if (!(WriteCsxmMxToPDF(ndCsxm2Mx)))
                                                        {
                                                            MessageBox.Show("生成措施项目清单分析表失败");
                                                            return false;
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                            else if (itype == 2)
                                            {
                                                Log.WriteLog(LogType.Trace,"当前处理的文件类型是招标控制价文件!跳过生成措施项目清单综合单价分析表。");
                                            }
                                            break;
                                        }
                                    }

                                    //其他项目清单与计价汇总表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[5])
                                        {
                                            // Each section from here on takes the first child with
                                            // the matching name and starts a new portrait page.
                                            // The order of these loops, not the order in the file,
                                            // decides the page order.
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                if (!(WriteQtxmToPDF(tempnd, ChFont20, ChFont10, ChFont11)))
                                                {
                                                    MessageBox.Show("生成其它项目清单与计价汇总表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[5], ChFont20, ChFont11, 5)))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[5] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //暂列金额明细表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[6])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // The provisional sum details are written from the
                                                // matched node. An element with no rows falls back
                                                // to the empty table with index 6.
                                                if (!(WriteZljeToPDF(tempnd, ChFont20, ChFont10, ChFont11)))
                                                {
                                                    MessageBox.Show("生成暂列金额明细表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[6], ChFont20, ChFont11, 6)))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[6] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //材料暂估单价表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[7])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // Materials with provisional unit prices follow the
                                                // same pattern, using index 7 for both the element
                                                // name and the empty-table title.
                                                if (!(WriteClzgToPDF(tempnd, ChFont20, ChFont10, ChFont11)))
                                                {
                                                    MessageBox.Show("生成材料暂估价格表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[7], ChFont20, ChFont11, 7)))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[7] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //专业工程暂估价格表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[8])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // The provisional prices for specialist works use
                                                // index 8 in the same way.
                                                if (!(WriteZygczgToPDF(tempnd, ChFont20, ChFont10, ChFont11)))
                                                {
                                                    MessageBox.Show("生成专业工程暂估价格失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[8], ChFont20, ChFont11, 8)))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[8] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //计日工表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[9])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // The daywork table uses index 9. Its failure
                                                // message, like the others, is shown before the
                                                // whole run returns false.
                                                if (!(WriteJrgToPDF(tempnd, ChFont20, ChFont10, ChFont11)))
                                                {
                                                    MessageBox.Show("生成计日工表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[9], ChFont20, ChFont11, 9)))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[9] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //总承包服务费计价表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[10])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // The general contracting service fee table uses
                                                // index 10 and prints before the fee and tax table.
                                                if (!WriteZcbfwfToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成总承包服务费计价表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!DisplayEmptyTable(tableNameCn[10], ChFont20, ChFont11, 10))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[10] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //规费、税金项目清单与计价表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        // The fee and tax table uses index 1 but prints after the
                                        // service fee table, because of the order of these loops.
                                        if (tempnd.LocalName == tableNameEn[1])
                                        {
                                            // Unlike most sections, an empty fee and tax element
                                            // gets no page and no placeholder table.
                                            if (tempnd.HasChildNodes)
                                            {
                                                document.SetPageSize(PageSize.A4);
                                                document.NewPage();
                                                if (!WriteGfsjToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成规费、税金项目清单与计价表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //发包人供应材料和工程设备一览表
                                    for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                    {
                                        tempnd = ndGcxx.ChildNodes[j];
                                        if (tempnd.LocalName == tableNameEn[11])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (tempnd.HasChildNodes)
                                            {
                                                // The table of employer-supplied materials uses
                                                // index 11 and gets an empty table when its element
                                                // has no rows.
                                                if (!WriteFbrgyclToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成发包人供应材料一览表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!(DisplayEmptyTable(tableNameCn[11], ChFont20, ChFont11, 11)))
                                                {
                                                    System.Windows.Forms.MessageBox.Show("生成" + tableNameCn[11] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //投标会审打印额外的表格
                                    if (bisTBfile)
                                    {
                                        //人材机汇总表
                                        for (int j = 0; j < ndGcxx.ChildNodes.Count; j++)
                                        {
                                            // The labour, material and machine summary is printed
                                            // only for bid files, as the last table of each unit,
                                            // and only when it has rows.
                                            tempnd = ndGcxx.ChildNodes[j];
                                            if (tempnd.LocalName == tableNameEn[12])
                                            {
                                                if (tempnd.HasChildNodes)
                                                {
                                                    document.SetPageSize(PageSize.A4);
                                                    document.NewPage();
                                                    if (!WriteRcjhzToPDF(tempnd, ChFont20, ChFont10, ChFont11))
                                                    {
                                                        System.Windows.Forms.MessageBox.Show("生成人材机汇总表失败");
                                                        return false;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The reader is closed once every Gcxx in the file has been handled.
                    xmltrdhz.Close();
                }
                catch (Exception ex)
                {
                    // An exception in the second pass is logged and ends the run with false. Pages
                    // already written for earlier units are not removed here.
                    xmltrdhz.Close();
                    Log.WriteLog(LogType.Error, ex.ToString());
                    return false;
                }
                // dicRcj is cleared only on this successful path, so the next call starts with it
                // empty.
                dicRcj.Clear();
                strDwmc = "";
                strDwbh = "";
                // True once every unit in the file has been written without a failed table.
                return true;
            }
            catch (Exception)
            {
                // Exceptions raised between the two passes, such as from the summary page writers,
                // end here as a silent false.
                return false;
            }
        }
    }
}
