/*
 * Turns one bid or control-price XML file into pages of the form's shared PDF document, using the
 * document, writer, cb, outline and page-count fields that the rest of JingJiBiaoForm also holds.
 * WriteSubTable reads the file twice: the first pass gathers one TBDwGcXx record per unit into a
 * dictionary keyed 1..n, which WriteHzToPDF sums into the project summary and WriteDwHzToPDF also
 * receives; the second pass loads each Gcxx element into an XmlDocument and passes its children to
 * the Write*ToPDF methods in a fixed table order. The summaries are written only when bisTBfile is
 * set and itype is not 0, and they always come before any unit detail pages. strDwmc, strDwbh,
 * dicfywj and dicRcj are form state that the method resets or clears as it goes. Most failing
 * steps show a message box or write a log entry and make WriteSubTable return false, but an error
 * in the first pass is only logged.
 */
using BelleTix;
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JingJiBiao
{
    internal partial class JingJiBiaoForm : Form
    {
        #region 结构体类
        /// <summary>
        /// One unit's figures, gathered during the first pass of WriteSubTable and consumed by the
        /// summary writers. Because this is a struct, each dictionary entry holds its own copy of
        /// the fields.
        /// </summary>
        struct TBDwGcXx
        {
            /// <summary>
            /// Set from the running counter when the unit is read, so it always equals the unit's
            /// dictionary key.
            /// </summary>
            public int dwXh;    //单位工程序号
            public string Dwgcmc;
            public string Dwgcbh;
            public string Gcmc;     //项目名称
            public string Zylb;
            /// <summary>
            /// Number of FywjMx rows under the unit, counted whatever their Fyxlb value.
            /// </summary>
            public int FywjMxCount;
            /// <summary>
            /// Taken from the unit's Fyxlb "6" or "10" FywjMx row. It stays 0 when the unit has
            /// neither.
            /// </summary>
            public decimal Je;
            /// <summary>
            /// Filled from the same FywjMx row as Je and follows the same "6"/"10" rule.
            /// </summary>
            public decimal Zgj;
            public decimal AqwmFee;     //安全文明措施费 Xmlb=1时为安全文明措施费
            public decimal GuiFee;      //规费 Fycsd=4时为规费
        }
        #endregion

        #region XML生成PDF
        /// <summary>
        /// 通过Xml文件生成Pdf
        /// </summary>
        /// <param name="strJJB"></param>
        /// <param name="itype"></param>
        private bool WriteSubTable(string strJJB, int itype)
        {

            // SimSun is loaded from the Windows Fonts folder (the parent of the System folder),
            // taking face 0 of the TTC collection. "Identity-H" encoding lets the Chinese text in
            // every table render.
            BaseFont bfChinese = BaseFont.CreateFont(Directory.GetParent(BelleTix.FuncLib.SystemFolder()) + @"\fonts\SIMSUN.TTC,0", "Identity-H", false);
            // 20-point face used for the table title paragraphs.
            iTextSharp.text.Font font = new iTextSharp.text.Font(bfChinese, 20);
            // 10-point face passed to the writers for header and label cells.
            iTextSharp.text.Font subFont = new iTextSharp.text.Font(bfChinese, 10);
            // 10-point face passed to the writers for data cells. It has the same size as subFont
            // but is a separate object.
            iTextSharp.text.Font fontCell = new iTextSharp.text.Font(bfChinese, 10);

            
            // Reused by every table loop in the second pass to hold the child currently being
            // matched.
            XmlNode childNode;
            int iGcs = 0;           //记录工程量
            // strDwbh and strDwmc are form fields. The second pass sets them for each unit and
            // uses them in the progress text and the unit bookmark title.
            strDwbh = "";
            strDwmc = "";

            // Catches anything thrown outside the two inner try blocks and returns false without
            // logging it.
            try
            {
                // 读取当前节点的所有属性对应的值
                int attCount = 0;
                //在第一遍面循环里获取单位工程清单及取单位工程规费总额等信息，在第二遍循环里加载单位工程的概预算文件
                // 第一遍循环
                XmlTextReader reader1 = new XmlTextReader(strJJB);
                reader1 = new XmlTextReader(strJJB);
                // A null resolver stops the reader from fetching external DTDs or entities named
                // in the input file.
                reader1.XmlResolver = null;
                // Reassigned for every unit. Dictionary.Add stores a copy of the struct, so
                // replacing this variable later leaves entries that are already stored unchanged.
                TBDwGcXx dwgcXx = new TBDwGcXx();
                // Keys start at 1 and rise by one per unit. WriteHzToPDF reads entries 1..Count by
                // key, so the keys must stay consecutive.
                Dictionary<int, TBDwGcXx> DictDwGcXx = new Dictionary<int, TBDwGcXx>(100);
                // Next key to use. It starts at 1 because WriteHzToPDF looks up keys 1 to Count.
                int iDwgcXh = 1;
                // This flag is declared outside the unit loop and reset at the start of each unit.
                // After a unit supplies an Fyxlb "10" row, later Fyxlb "6" rows of that unit no
                // longer set Je/Zgj.
                bool bIsReadJsquantity = false;
                // A failure in the first pass is logged and swallowed. Generation then goes on
                // with whatever units were collected before the exception.
                try
                {
                    // Stays empty when the root has no Qdgf attribute, which selects the Gcxx unit
                    // level below.
                    string strGcqdgf = "";//工程清单规范
                    // This scan only looks for the Qdgf attribute on the JingJiBiao element. It
                    // stops at the first JingJiBiao element that has attributes.
                    while (reader1.Read())
                    {
                        if (XmlNodeType.Element == reader1.NodeType)
                        {
                            // Element and attribute names are compared with
                            // CurrentCultureIgnoreCase, so "jingjibiao" and "JINGJIBIAO" also
                            // match.
                            if (reader1.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase) && reader1.HasAttributes)
                            {
                                attCount = reader1.AttributeCount;
                                for (int index = 0; index < attCount; index++)
                                {
                                    reader1.MoveToAttribute(index);
                                    if (reader1.LocalName.Equals("Qdgf", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        strGcqdgf = reader1.Value;
                                        break;
                                    }
                                }
                                // The scan ends after the first JingJiBiao element with
                                // attributes, whether or not Qdgf was among them, so a later
                                // JingJiBiao element is never checked.
                                break;
                            }
                        }
                    }
                    // Releases the file before it is opened again for the unit scan.
                    reader1.Close();
                    // The file layout depends on whether Qdgf is present. Without it, units are
                    // Gcxx elements. With any non-empty value, units are Dwgcxx elements.
                    string strGcLevel = "Gcxx";
                    if (!string.IsNullOrEmpty(strGcqdgf))
                    {
                        strGcLevel = "Dwgcxx";
                    }

                    // The file is reopened because the first reader has already moved past the
                    // root element.
                    reader1 = new XmlTextReader(strJJB);
                    reader1.XmlResolver = null;
                    while (reader1.Read())
                    {
                        if (XmlNodeType.Element == reader1.NodeType)
                        {
                            // A unit element without attributes is skipped and gets no dictionary
                            // entry or key.
                            if (reader1.LocalName.Equals(strGcLevel, StringComparison.CurrentCultureIgnoreCase) && reader1.HasAttributes)
                            {
                                // Every field is reset for each unit, so nothing carries over from
                                // the previous unit's struct.
                                dwgcXx = new TBDwGcXx();
                                // The key is stored in the struct now. The counter itself only
                                // moves on after the Add below.
                                dwgcXx.dwXh = iDwgcXh;
                                dwgcXx.Je = 0.00M;
                                dwgcXx.Zgj = 0.00M;
                                dwgcXx.AqwmFee = 0.00M;
                                dwgcXx.GuiFee = 0.00M;
                                dwgcXx.FywjMxCount = 0;
                                bIsReadJsquantity = false;
                                // Attributes other than the four names below are ignored. A
                                // missing one leaves its string field null, its default in a new
                                // struct.
                                attCount = reader1.AttributeCount;
                                for (int index = 0; index < attCount; index++)
                                {
                                    reader1.MoveToAttribute(index);
                                    if (reader1.LocalName.Equals("Dwgcbh", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcXx.Dwgcbh = reader1.Value;
                                    }
                                    else if (reader1.LocalName.Equals("Dwgcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcXx.Dwgcmc = reader1.Value;
                                    }
                                    else if (reader1.LocalName.Equals("Gcmc", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcXx.Gcmc = reader1.Value;
                                    }
                                    else if (reader1.LocalName.Equals("Zylb", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        dwgcXx.Zylb = reader1.Value;
                                    }
                                }

                                // These strings are shared by all FywjMx and Csxm1Mx rows of the
                                // unit. A row that lacks one of the attributes reuses the value
                                // from the row read before it.
                                string Fyxlb = "";
                                // Kept as raw attribute text and converted with StrToDecimal only
                                // when a row's category selects it.
                                string Je = "";
                                string Zgj = "";
                                // Reads the unit's descendants until the unit's closing tag. Nested
                                // elements are visited in document order.
                                while (reader1.Read())
                                {
                                    if (XmlNodeType.Element == reader1.NodeType)
                                    {
                                        // FywjMx and Csxm1Mx rows are found at any depth under the
                                        // unit, because every descendant element is visited.
                                        if (reader1.LocalName.Equals("FywjMx", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            attCount = reader1.AttributeCount;
                                            for (int index = 0; index < attCount; index++)
                                            {
                                                reader1.MoveToAttribute(index);
                                                if (reader1.LocalName.Equals("Fyxlb", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    Fyxlb = reader1.Value;
                                                }
                                                else if (reader1.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    Je = reader1.Value;
                                                }
                                                else if (reader1.LocalName.Equals("Zgj", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    Zgj = reader1.Value;
                                                }
                                            }
                                            // Every FywjMx row is counted, whatever its Fyxlb.
                                            dwgcXx.FywjMxCount++;
                                            // Fyxlb "6" sets the unit amount and provisional sum
                                            // only until a "10" row has been seen. A "10" row
                                            // always overwrites them.
                                            if (Fyxlb == "6" && !bIsReadJsquantity)
                                            {
                                                // Worked order: rows "6" with Je 100, then "10" with
                                                // Je 120, then "6" with Je 90. The first "6" sets
                                                // 100, the "10" sets 120 and raises the flag, and
                                                // the last "6" is skipped, so Je ends at 120.
                                                dwgcXx.Je = StrToDecimal(Je);
                                                dwgcXx.Zgj = StrToDecimal(Zgj);
                                            }
                                            else if (Fyxlb == "10")
                                            {
                                                dwgcXx.Je = StrToDecimal(Je);
                                                dwgcXx.Zgj = StrToDecimal(Zgj);
                                                bIsReadJsquantity = true;
                                            }
                                            else if (Fyxlb == "4")
                                            {
                                                // Fyxlb "4" is the fees row. A later "4" row
                                                // replaces the earlier value rather than adding to
                                                // it.
                                                dwgcXx.GuiFee = StrToDecimal(Je);
                                            }
                                        }
                                        else if (reader1.LocalName.Equals("Csxm1Mx", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Xmlb is read into the same Fyxlb string that FywjMx
                                            // rows use. A following FywjMx row without its own
                                            // Fyxlb therefore sees this Xmlb value.
                                            attCount = reader1.AttributeCount;
                                            for (int index = 0; index < attCount; index++)
                                            {
                                                reader1.MoveToAttribute(index);
                                                if (reader1.LocalName.Equals("Xmlb", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    Fyxlb = reader1.Value;
                                                }
                                                else if (reader1.LocalName.Equals("Je", StringComparison.CurrentCultureIgnoreCase))
                                                {
                                                    Je = reader1.Value;
                                                }
                                            }
                                            // Measure rows with Xmlb "1" are the safety and
                                            // civilised construction charge. Their Je values are
                                            // summed across all such rows in the unit.
                                            if (Fyxlb == "1")
                                            {
                                                // Example: two Xmlb "1" rows with Je 300 and 200
                                                // give AqwmFee 500, starting from the 0 set when the
                                                // unit began.
                                                dwgcXx.AqwmFee = dwgcXx.AqwmFee + StrToDecimal(Je);
                                            }
                                        }
                                    }
                                    else if (XmlNodeType.EndElement == reader1.NodeType
                                        && reader1.LocalName.Equals(strGcLevel, StringComparison.CurrentCultureIgnoreCase))
                                        break;
                                }
                                // The key was just taken from iDwgcXh, so it is always new here.
                                // The counter advances only after an add.
                                if (!DictDwGcXx.ContainsKey(iDwgcXh))
                                {
                                    // The dictionary receives the completed struct only after the
                                    // unit's closing tag has been reached, so every figure for the
                                    // unit is already in it.
                                    DictDwGcXx.Add(iDwgcXh, dwgcXx);
                                    iDwgcXh++;
                                }
                            }
                        }
                    }
                    // Closing here releases the file before any PDF work starts. The catch block
                    // below closes the reader on the error path.
                    reader1.Close();
                }
                catch (System.Exception e1)
                {
                    // Any units added before the exception stay in the dictionary and are still
                    // summarised below.
                    reader1.Close();
                    Log.WriteLog(LogType.Error, e1.ToString());
                }


                //生成工程项目汇总表
                if (bisTBfile && (itype != 0))
                {
                    // SetPageSize affects the next page iTextSharp opens, so it must be called
                    // before NewPage to give the summary an A4 portrait page.
                    document.SetPageSize(PageSize.A4);
                    document.NewPage();
                    // The message text depends on itype. Only 1 and 2 have a message, but any
                    // failure returns false.
                    if (!WriteHzToPDF(DictDwGcXx, itype, font, subFont, fontCell))
                    {
                        if (itype == 1)
                        {
                            MessageBox.Show("生成工程项目投标报价汇总表失败！");
                        }
                        else if (itype == 2)
                        {
                            MessageBox.Show("生成工程项目招标控制价汇总表失败！");
                        }
                        return false;
                    }
                    //生成单位工程汇总表

                    document.SetPageSize(PageSize.A4);
                    document.NewPage();
                    // Receives the same dictionary as the project summary, so both summaries read
                    // the same first-pass figures.
                    if (!WriteDwHzToPDF(DictDwGcXx, itype, font, subFont, fontCell))
                    {
                        MessageBox.Show("生成单位工程汇总表失败！");
                        return false;
                    }
                }

                // The per-unit totals are only needed for the summaries above. Clearing them frees
                // the memory before the second pass.
                DictDwGcXx.Clear();
                // Lets the progress window repaint before the long second pass.
                Application.DoEvents();

                //第二遍循环
                XmlTextReader reader2 = new XmlTextReader(strJJB);
                reader2.XmlResolver = null;
                // One XmlDocument is reused for every unit. Each Load replaces the previous unit's
                // content, so only one unit is held in memory at a time.
                XmlDocument dom = new XmlDocument();
                dom.XmlResolver = null;
                try
                {
                    #region

                    // This pass always looks for Gcxx elements, whatever unit level the Qdgf check
                    // chose for the first pass.
                    while (reader2.Read())
                    {
                        if (System.Xml.XmlNodeType.Element == reader2.NodeType
                            && reader2.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // ReadSubtree confines the load to the current Gcxx element. Closing
                            // it leaves reader2 after that element's end tag, so the outer loop
                            // continues with the next sibling.
                            System.Xml.XmlReader xmlReader = reader2.ReadSubtree();
                            // Only this unit's subtree is parsed into the DOM, while the rest of
                            // the file is streamed.
                            dom.Load(xmlReader);
                            xmlReader.Close();
                            // The loaded root is the Gcxx element itself, so its attributes are
                            // the unit's name and number.
                            XmlNode sectionNode = dom.DocumentElement;
                            if (sectionNode.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Missing Dwgcmc or Dwgcbh attributes leave the form fields empty
                                // rather than carrying over the previous unit's value.
                                strDwmc = "";
                                if (sectionNode.Attributes.GetNamedItem("Dwgcmc") != null)
                                {
                                    strDwmc = sectionNode.Attributes.GetNamedItem("Dwgcmc").Value;
                                }
                                strDwbh = "";
                                if (sectionNode.Attributes.GetNamedItem("Dwgcbh") != null)
                                {
                                    strDwbh = sectionNode.Attributes.GetNamedItem("Dwgcbh").Value;
                                }
                                // The progress bar moves by one for each Gcxx element, including
                                // units that later produce no pages.
                                msgfm.SetProgressBarIncrement(1, "正在生成单位工程“" + strDwmc + "(" + strDwbh + ") ”相关的明细表...");
                                //生成Pdf时先获取该单位工程的取费费率等数据
                                if (bisTBfile)
                                {
                                    // Fee-file data is per unit, so it is cleared before each unit
                                    // is read.
                                    dicfywj.Clear();
                                    // This must run before any table of the unit is written, so
                                    // the writers see the fee data for the current unit rather
                                    // than the previous one.
                                    if (!ReadInfoForFywj(sectionNode))
                                    {
                                        MessageBox.Show("读取文件发生错误！");
                                        return false;
                                    }
                                }
                                // iGcs counts every unit processed, even one with no children.
                                iGcs++;
                                // A unit with no child nodes adds no page, bookmark or table.
                                if (sectionNode.HasChildNodes)
                                {
                                    if (itype == 0)
                                    {
                                        // For itype 0 the whole unit goes landscape. For 1 and 2,
                                        // each table sets its own page size below.
                                        document.SetPageSize(PageSize.A4.Rotate());
                                    }
                                    //插入新的单位工程
                                    document.NewPage();
                                    //初始化页码
                                    pd = new PdfDestination(PdfDestination.FIT);
                                    //在Pdf页码第一页的位置定义一个一个50px*50px的位置页码用于输出页码
                                    cb.CreateTemplate(50, 50);
                                    // cb is refreshed from the writer before the unit's outline
                                    // entry is created.
                                    cb = writer.DirectContent;
                                    // Every unit bookmark is attached to the same root outline
                                    // taken from the refreshed direct content.
                                    root = cb.RootOutline;
                                    // Each unit gets a bookmark under the document root, labelled
                                    // "name(number)".
                                    out1 = new PdfOutline(root, pd, strDwmc + "(" + strDwbh + ")");
                                    //生成单位工程汇总表
                                    if (itype != 0)
                                    {
                                        // For any itype other than 1 or 2, strType stays null and
                                        // the message text below would have no type word.
                                        string strType = null;
                                        if (itype == 1)
                                        {
                                            strType = "投标报价";
                                        }
                                        else if (itype == 2)
                                        {
                                            strType = "招标控制价";
                                        }
                                        // Each of the following loops handles only the first child
                                        // with a matching name and then breaks. Tables are
                                        // therefore written in this fixed order, whatever order
                                        // the children appear in the file.
                                        for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                        {
                                            // The summary child is written only when it has
                                            // children. Unlike the list and measure tables, it has
                                            // no empty-table fallback.
                                            childNode = sectionNode.ChildNodes[i];
                                            if (childNode.LocalName == tableNameEn[0])
                                            {
                                                if (childNode.HasChildNodes)
                                                {
                                                    if (!WriteFywjToPDF(childNode, strType, font, subFont, fontCell))
                                                    {
                                                        MessageBox.Show("生成单位工程" + strType + "汇总表失败！");
                                                        return false;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }

                                    //分部分项工程量清单与计价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // The list table is written on a landscape page for every
                                        // itype. For itype 0 the page is already landscape from
                                        // the unit start.
                                        if (childNode.LocalName == tableNameEn[2])
                                        {
                                            if (childNode.HasChildNodes)
                                            {
                                                // The extra NewPage is needed for itype 1 and 2
                                                // because the unit's first page may still hold the
                                                // portrait summary table.
                                                if (itype != 0)
                                                {
                                                    document.SetPageSize(PageSize.A4.Rotate());
                                                    document.NewPage();
                                                }
                                                // The list node is also passed to the detail writer
                                                // below, so that writer sees the same rows as this
                                                // table.
                                                if (!WriteQdxmToPDF(childNode, font, subFont, fontCell))
                                                {
                                                    MessageBox.Show("生成分部分项工程量清单计价表失败！");
                                                    return false;
                                                }
                                                //分部分项工程量清单与计价表综合单价分析表
                                                if (itype == 1)
                                                {
                                                    //写入清单明细表
                                                    if (bisTBfile)
                                                    {
                                                        // Only bid files with itype 1 get the detail table,
                                                        // and only when bisTBfile is set.
                                                        if (!WriteQdmxToPdf(childNode))
                                                        {
                                                            MessageBox.Show("生成分部分项工程量清单综合单价分析表失败！");
                                                            return false;
                                                        }
                                                    }
                                                    // When iqdmx is 1 or less, a blank analysis table is
                                                    // added. A failure here is reported but does not
                                                    // stop generation.
                                                    if (iqdmx <= 1 && !WriteQdCsNullPdf("项目编码", "分部分项工程量清单综合单价分析表"))
                                                    {
                                                        MessageBox.Show("生成“分部分项工程量清单综合单价分析表”空表失败！");
                                                    }
                                                }
                                                else if (itype == 2)
                                                {
                                                    // Control-price files skip the unit price analysis
                                                    // table.
                                                    Log.WriteLog(LogType.Warning, "当前处理的文件类型是招标控制价文件!跳过生成分部分项工程量清单综合单价分析表。");
                                                }
                                            }
                                            else
                                            {
                                                // An empty list node still produces a page so that
                                                // the table appears in the output with no rows.
                                                if (itype != 0)
                                                {
                                                    document.SetPageSize(PageSize.A4.Rotate());
                                                    document.NewPage();
                                                }
                                                // The last argument matches the tableNameCn index,
                                                // 2, which identifies the table to draw empty.
                                                if (!DisplayEmptyTable(tableNameCn[2], font, fontCell, 2))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[2] + "空表失败！");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }

                                    //措施项目清单与计价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // Only this table name is compared after ToLower, so any
                                        // case of "csxm" matches, while the other tables need an
                                        // exact match with tableNameEn.
                                        if (childNode.LocalName.ToLower() == "csxm")
                                        {
                                            // Stays null when the measure node has no table (two)
                                            // child, and then the measure analysis table is not
                                            // written.
                                            XmlNode csxm2Node = null;
                                            if (childNode.HasChildNodes)
                                            {
                                                // Set after measure table (one) is written and
                                                // cleared once table (two) has content. It is not
                                                // read anywhere else in this method.
                                                bool bnullTable = false;
                                                // This inner loop has no break, so every table (one)
                                                // or table (two) child is written, each on its own
                                                // new portrait page.
                                                for (int t = 0; t < childNode.ChildNodes.Count; t++)
                                                {
                                                    if (childNode.ChildNodes[t].LocalName == tableNameEn[3])
                                                    {
                                                        // The measure tables switch back to portrait A4
                                                        // after the landscape list table.
                                                        document.SetPageSize(PageSize.A4);
                                                        document.NewPage();
                                                        if (childNode.HasChildNodes)
                                                        {
                                                            if (!WriteCsxm1ToPDF(childNode.ChildNodes[t], font, subFont, fontCell))
                                                            {
                                                                MessageBox.Show("生成措施项目清单与计价表（一）失败！");
                                                                return false;
                                                            }
                                                            else
                                                            {
                                                                bnullTable = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!DisplayEmptyTable(tableNameCn[3], font, fontCell, 3))
                                                            {
                                                                MessageBox.Show("生成" + tableNameCn[3] + "空表失败！");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                    else if (childNode.ChildNodes[t].LocalName == tableNameEn[4])
                                                    {
                                                        document.SetPageSize(PageSize.A4);
                                                        document.NewPage();
                                                        if (childNode.HasChildNodes)
                                                        {
                                                            // The measure table (two) node is kept so that its
                                                            // analysis table can be written after both measure
                                                            // tables.
                                                            csxm2Node = childNode.ChildNodes[t];
                                                            // This tests the table (two) node itself. When that
                                                            // node is empty, an empty table is drawn instead of
                                                            // calling WriteCsxm2ToPDF.
                                                            if (csxm2Node.HasChildNodes)
                                                            {
                                                                if (bnullTable)
                                                                {
                                                                    bnullTable = false;
                                                                }
                                                                if (!WriteCsxm2ToPDF(childNode.ChildNodes[t], font, subFont, fontCell))
                                                                {
                                                                    MessageBox.Show("生成措施项目清单与计价表（二）失败");
                                                                    return false;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (!DisplayEmptyTable(tableNameCn[4], font, fontCell, 4))
                                                                {
                                                                    MessageBox.Show("生成" + tableNameCn[4] + "空表失败");
                                                                    return false;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!DisplayEmptyTable(tableNameCn[4], font, fontCell, 4))
                                                            {
                                                                MessageBox.Show("生成" + tableNameCn[4] + "空表失败");
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            //措施项目清单与计价表综合单价分析表
                                            if (itype == 1)
                                            {
                                                // Runs even when the measure node had no children,
                                                // so a blank analysis table can still be added when
                                                // icsmx is 1 or less.
                                                if (bisTBfile)
                                                {
                                                    //写入措施项目明细表
                                                    if (csxm2Node != null)
                                                    {
                                                        // Uses the table (two) node kept above, so the
                                                        // analysis follows both measure tables rather than
                                                        // sitting between them.
                                                        if (!WriteCsxmMxToPDF(csxm2Node))
                                                        {
                                                            MessageBox.Show("生成措施项目清单分析表失败");
                                                            return false;
                                                        }
                                                    }
                                                    // When icsmx is 1 or less, a blank measure analysis
                                                    // table is added. A failure is reported but not
                                                    // fatal.
                                                    if (icsmx <= 1 && !WriteQdCsNullPdf("序号", "措施项目清单综合单价分析表"))
                                                    {
                                                        MessageBox.Show("生成“措施项目清单综合单价分析表”空表失败！");
                                                    }
                                                }
                                            }
                                            else if (itype == 2)
                                            {
                                                Log.WriteLog(LogType.Error, "当前处理的文件类型是招标控制价文件!跳过生成措施项目清单综合单价分析表。");
                                            }
                                            break;
                                        }
                                    }

                                    //其他项目清单与计价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // The other-items table gets an empty-table fallback just
                                        // like the list and day-work tables.
                                        if (childNode.LocalName == tableNameEn[5])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            // The table goes on its own new portrait page whether
                                            // it has rows or not.
                                            if (childNode.HasChildNodes)
                                            {
                                                if (!WriteQtxmToPDF(childNode, font, subFont, fontCell))
                                                {
                                                    MessageBox.Show("生成其它项目清单与计价汇总表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!DisplayEmptyTable(tableNameCn[5], font, fontCell, 5))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[5] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }

                                    //暂列金额明细表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // Each of these single-match loops adds a new portrait A4
                                        // page before calling its writer.
                                        if (childNode.LocalName == tableNameEn[6])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            // Provisional-sum, material, specialist-work,
                                            // contractor-fee, fee/tax and employer-material tables
                                            // are written even when the node has no children. Only
                                            // some other tables fall back to DisplayEmptyTable.
                                            if (!WriteZljeToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成暂列金额明细表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //材料暂估价格表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // The material table writer is called even for an empty
                                        // node, so that writer decides what an empty node looks
                                        // like.
                                        if (childNode.LocalName == tableNameEn[7])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            // On failure the unit's remaining tables, and every
                                            // later unit, are not written because the method
                                            // returns at once.
                                            if (!WriteClzgToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成材料暂估价格表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //专业工程暂估价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // Only the first child named tableNameEn[8] is written,
                                        // and then the loop ends.
                                        if (childNode.LocalName == tableNameEn[8])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (!WriteZygczgToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成专业工程暂估价表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //计日工表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // When the node has no rows, the day-work table falls back
                                        // to DisplayEmptyTable with index 9.
                                        if (childNode.LocalName == tableNameEn[9])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (childNode.HasChildNodes)
                                            {
                                                if (!WriteJrgToPDF(childNode, font, subFont, fontCell))
                                                {
                                                    MessageBox.Show("生成计日工表失败");
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (!DisplayEmptyTable(tableNameCn[9], font, fontCell, 9))
                                                {
                                                    MessageBox.Show("生成" + tableNameCn[9] + "空表失败");
                                                    return false;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    //总承包服务费计价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // The contractor service-fee table is written whether or
                                        // not the node has children.
                                        if (childNode.LocalName == tableNameEn[10])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (!WriteZcbfwfToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成总承包服务费计价表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //规费、税金项目清单与计价表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // Index 1 of tableNameEn is handled near the end of the
                                        // unit, so the fee/tax table follows all the other-item
                                        // tables in the PDF.
                                        if (childNode.LocalName == tableNameEn[1])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (!WriteGfsjToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成规费、税金项目清单与计价表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //发包人供应材料一览表
                                    for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                    {
                                        childNode = sectionNode.ChildNodes[i];
                                        // The employer-supplied material table is written for
                                        // every itype.
                                        if (childNode.LocalName == tableNameEn[11])
                                        {
                                            document.SetPageSize(PageSize.A4);
                                            document.NewPage();
                                            if (!WriteFbrgyclToPDF(childNode, font, subFont, fontCell))
                                            {
                                                MessageBox.Show("生成发包人供应材料一览表失败");
                                                return false;
                                            }
                                            break;
                                        }
                                    }
                                    //承包人供应材料一览表
                                    if (bisTBfile && itype == 1)
                                    {
                                        // The contractor-supplied material table is written only
                                        // for bid files with itype 1, matching the analysis tables
                                        // above.
                                        for (int i = 0; i < sectionNode.ChildNodes.Count; i++)
                                        {
                                            childNode = sectionNode.ChildNodes[i];
                                            if (childNode.LocalName == tableNameEn[12])
                                            {
                                                document.SetPageSize(PageSize.A4);
                                                document.NewPage();
                                                if (!WriteCbrgyclToPDF(childNode, font, subFont, fontCell))
                                                {
                                                    MessageBox.Show("生成承包人供应材料一览表失败");
                                                    return false;
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }//3
                            }//2
                        }//1

                    }
                    // Reached after the last unit. The reader is then closed before the form state
                    // is cleared.
                    reader2.Close();
                    #endregion

                }
                catch (System.Exception e2)
                {
                    // A second-pass failure is logged with its full exception text and, unlike a
                    // first-pass failure, ends the method with false.
                    reader2.Close();
                    Log.WriteLog(LogType.Error, e2.ToString());
                    return false;
                }
                #region 清理内存

                // Unit name and number are reset so that no stale value reaches later output.
                dicRcj.Clear();
                // dicRcj is cleared just above, so later calls start with empty data, in the same
                // way as dicfywj is cleared for each unit.
                strDwmc = "";
                strDwbh = "";
                #endregion
                // True is returned even if the first pass threw, because that exception was only
                // logged.
                return true;
            }
            catch (System.Exception)
            {
                // Only exceptions outside the two inner try blocks reach here, for example a
                // failure loading the font.
                return false;
            }
        }

        /// <summary>
        /// 工程项目汇总表
        /// </summary>
        /// <param name="dicDWGC"></param>
        /// <param name="itype"></param>
        private bool WriteHzToPDF(Dictionary<int, TBDwGcXx> dicDWGC, int itype, iTextSharp.text.Font font, iTextSharp.text.Font subFont, iTextSharp.text.Font fontCell)
        {
            /**创建表格***/
            string[] Types = new string[] { "工程项目招标控制价汇总表", "工程项目投标报价汇总表" };
            // Seven titles fill six columns. "其中" is a group heading above provisional sum, safety
            // charge and fees, so it takes no column of its own.
            string[] titles = new string[] { "序号", "单项工程名称", "金额(元)", "其中", "暂估价(元)", "安全文明施工费(元)", "规费(元)" };
            // Relative widths for the six columns.
            int[] csszw = new int[] { 100, 400, 300, 250, 250, 250 };
            // Holds each cell's display text: the amount's ToString result, or two spaces when the
            // amount is near zero.
            string strje = "";
            string strType = "";
            // Page number shown in the "第n页" header cell. It rises when the table spills onto a
            // new page.
            int ipage = 1;
            decimal decJe;
            // The four decGZJS values are the project row's sums over all units: amount,
            // provisional sum, safety charge and fees.
            decimal decGZJS = 0.00M;
            decimal decGZJSzgj = 0.00M;
            decimal decGZJSscfzxmf = 0.00M;
            decimal decGZJSgfje = 0.00M;
            // Grand totals for the totals row. decGZJStot holds the fees total, and decGZJStotje
            // holds the amount total, which also gets the agency fee.
            decimal decGZJStot = 0.00M;
            decimal decGZJStotje = 0.00M;
            decimal decGZJStotzgj = 0.00M;
            decimal decGZJStotscfzxmf = 0.00M;
            // Tells whether the page header still has to be written for the current page.
            bool bfstPage = true;

            try
            {
                // Types is listed control-price first. itype 1 therefore picks index 1 and itype 2
                // picks index 0.
                if (itype == 1)
                {
                    strType = Types[1];
                }
                else if (itype == 2)
                {
                    strType = Types[0];
                }

                // For itype 0 strType stays empty, so the progress text carries no table name.
                msgfm.SetProgressBarIncrement(1, "正在生成" + strType + "...");

                // Nothing is written for itype 0, and the method then returns true.
                if (itype != 0)
                {
                    //插入表头
                    Paragraph title = new Paragraph(strType, font);
                    title.Alignment = Element.ALIGN_CENTER;
                    // The title is added as a separate paragraph before the table, so it sits
                    // above the table on the page.
                    document.Add(title);

                    /**创建分页符并给分页符写上数字***/
                    pd = new PdfDestination(PdfDestination.FIT);
                    // cb is taken from the writer again here so the template and outline use the
                    // current direct content.
                    cb = writer.DirectContent;
                    // A 50x50 template is placed in the header now and filled at the end with the
                    // page total, once that total is known.
                    PdfTemplate template = cb.CreateTemplate(50, 50);
                    root = cb.RootOutline;
                    // The bookmark uses the title paragraph as its label and sits at the top level
                    // of the outline.
                    out1 = new PdfOutline(root, pd, title);

                    //创建表格                            
                    Table table = new Table(titles.GetLength(0) - 1);
                    // Widths are relative: the total is 1550, so the name column takes 400/1550,
                    // about 26% of the page width.
                    table.SetWidths(csszw);
                    table.BorderWidth = 0;
                    table.WidthPercentage = 100;
                    // Padding and spacing of 2 points apply to every cell of this table.
                    table.Cellpadding = 2f;
                    table.Cellspacing = 2f;
                    //插入列名
                    CreateNewCell("工程名称：" + strXmmc, subFont, 4, 0, true, 0, 5, 0, -1f, table);
                    // The template sits in the page-number area beside the "第n页" cell.
                    cb.AddTemplate(template, 532f, 733f);
                    // The page cell and the project-name cell have 2 and 4 as their third
                    // arguments, which together make the six columns.
                    CreateNewCell("第" + ipage.ToString() + "页      ", subFont, 2, 0, true, 2, 5, 0, -1f, table);
                    bfstPage = false;
                    // Trace: indexes 0 to 2 add cells with 2 in the fourth argument. At index 3
                    // the "其中" cell is added and index moves to 4, which adds the "暂估价" cell.
                    // Indexes 5 and 6 then add their cells, making seven header cells in all.
                    for (int index = 0; index < titles.GetLength(0); index++)
                    {
                        if (index == 3)
                        {
                            CreateNewCell(titles[index], subFont, 3, 0, true, 1, 5, -1, -1, table);
                            // Skips the next title so the "其中" group heading is followed by its
                            // first sub-column.
                            index++;
                        }
                        int CHSZW = 0;
                        // The first three titles sit outside the group heading and receive 2 in
                        // the fourth argument. The others receive 0.
                        if (index < 3)
                        {
                            CHSZW = 2;
                        }
                        CreateNewCell(titles[index], subFont, 0, CHSZW, true, 1, 5, -1, -1, table);
                    }
                    //插入具体工程项目
                    int iGCXMs = dicDWGC.Count;
                    // Entries are read by keys 1..Count. All units are summed into a single
                    // project row.
                    for (int i = 0; i < iGCXMs; i++)
                    {
                        // The indexer throws if a key from 1 to Count is missing. The catch below
                        // then makes the method return false.
                        decGZJS = decGZJS + dicDWGC[i + 1].Je;
                        decGZJSzgj = decGZJSzgj + dicDWGC[i + 1].Zgj;
                        decGZJSscfzxmf = decGZJSscfzxmf + dicDWGC[i + 1].AqwmFee;
                        decGZJSgfje = decGZJSgfje + dicDWGC[i + 1].GuiFee;
                    }
                    // bfstPage was set to false just above, so this block does not run here.
                    if (bfstPage)
                    {
                        document.Add(title);
                        table = new Table(titles.GetLength(0) - 1);
                        table.BorderWidth = 0;
                        table.WidthPercentage = 100;
                        table.Cellpadding = 2f;
                        table.Cellspacing = 2f;
                        //插入列名
                        CreateNewCell("工程名称：" + strXmmc, subFont, 4, 0, true, 0, 5, 0, -1f, table);
                        cb.AddTemplate(template, 532f, 733f);
                        CreateNewCell("第" + ipage.ToString() + "页      ", subFont, 2, 0, true, 2, 5, 0, -1f, table);
                        bfstPage = false;
                    }

                    // With no units, the project row is skipped, but the agency and totals rows
                    // are still written.
                    if (iGCXMs != 0)
                    {
                        CreateNewCell("1", fontCell, 0, 0, true, 1, 5, -1, -1, table);
                        // One row stands for the whole project, named from strXmmc followed by
                        // strBdno.
                        CreateNewCell(strXmmc + strBdno, fontCell, 0, 0, true, 0, 5, -1, -1, table);
                        // Amounts whose absolute value is 0.001 or less show as blank, e.g. 0.0004
                        // prints "  " while 0.01 prints "0.01".
                        if (Math.Abs(decGZJS) > 0.001M)
                        {
                            // Decimal ToString keeps the stored scale, so a sum of 12.50 prints as
                            // "12.50".
                            strje = decGZJS.ToString();
                        }
                        else
                        {
                            strje = "  ";
                        }
                        CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        if (Math.Abs(decGZJSzgj) > 0.001M)
                        {
                            strje = decGZJSzgj.ToString();
                        }
                        else
                        {
                            strje = "  ";
                        }
                        CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        if (Math.Abs(decGZJSscfzxmf) > 0.001M)
                        {
                            strje = decGZJSscfzxmf.ToString();
                        }
                        else
                        {
                            strje = "  ";
                        }
                        CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        if (Math.Abs(decGZJSgfje) > 0.001M)
                        {
                            strje = decGZJSgfje.ToString();
                        }
                        else
                        {
                            strje = "  ";
                        }
                        CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                    }
                    //解决不够排一行时页脚排在前面的问题
                    if (!writer.FitsPage(table, 60))
                    {
                        // On overflow, the project row is removed from the table before the table
                        // is added, and the rows that remain go on the current page.
                        table.DeleteLastRow();
                        document.Add(table);
                        document.NewPage();
                        table.DeleteAllRows();

                        // The next header, written after the agency row, shows this page number.
                        ipage++;
                        bfstPage = true;
                    }
                    else
                    {
                        // Grand totals take the project row only on the branch where it still
                        // fits. On the overflow branch that row's values are not added.
                        decGZJStot = decGZJStot + decGZJSgfje;
                        decGZJStotje = decGZJStotje + decGZJS;
                        decGZJStotzgj = decGZJStotzgj + decGZJSzgj;
                        decGZJStotscfzxmf = decGZJStotscfzxmf + decGZJSscfzxmf;
                    }
                    //招标代理费用
                    strZbdlf = strZbdlf.Trim();
                    // strZbdlf is a form field, and it is trimmed in place, so the trimmed text
                    // stays in the field after this method.
                    decJe = StrToDecimal(strZbdlf);
                    // The agency fee row is added only when the trimmed fee parses to a non-zero
                    // value.
                    if (decJe != 0.00M)
                    {
                        // The agency fee row is always numbered "2", following the single project
                        // row.
                        CreateNewCell("2", fontCell, 0, 0, true, 1, 5, -1, -1, table);
                        CreateNewCell("招标代理费", fontCell, 0, 0, true, 0, 5, -1, -1, table);
                        // The fee is parsed again from the same trimmed string, which gives the
                        // same value as the check above.
                        decJe = StrToDecimal(strZbdlf);
                        if (Math.Abs(decJe) > 0.001M)
                        {
                            // strZbdlf is replaced by its formatted value, or by "  " when it is
                            // near zero. The total below parses this replaced string.
                            strZbdlf = decJe.ToString();
                        }
                        else
                        {
                            strZbdlf = "  ";
                        }
                        CreateNewCell(strZbdlf, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        // The three blank cells fill the provisional-sum, safety and fee columns,
                        // which do not apply to the agency fee.
                        CreateNewCell("  ", fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        CreateNewCell("  ", fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        CreateNewCell("  ", fontCell, 0, 0, true, 2, 5, -1, -1, table);
                        //解决不够排一行时页脚排在前面的问题
                        if (!writer.FitsPage(table, 60))
                        {
                            // The full table, including the agency row, is written on this page.
                            // The totals row then starts a fresh table with the title and header
                            // on the next page.
                            document.Add(table);
                            document.NewPage();
                            table.DeleteAllRows();

                            ipage++;
                            document.Add(title);
                            // This continuation table is not given the csszw widths, unlike the
                            // first table.
                            table = new Table(titles.GetLength(0) - 1);
                            table.BorderWidth = 0;
                            table.WidthPercentage = 100;
                            table.Cellpadding = 2f;
                            table.Cellspacing = 2f;
                            //插入列名
                            CreateNewCell("工程名称：" + strXmmc, subFont, 4, 0, true, 0, 5, -1, -1, table);
                            // On continuation pages the template is placed 2 points lower than on
                            // the first page.
                            cb.AddTemplate(template, 532f, 731f);
                            CreateNewCell("第" + ipage.ToString() + "页      ", subFont, 2, 0, true, 2, 5, 0, -1f, table);
                        }
                    }
                    // The agency fee goes into the amount total only, not into the
                    // provisional-sum, safety or fee totals.
                    if (strZbdlf != "")
                    {
                        // A fee that parsed to zero above leaves strZbdlf as its trimmed text, and
                        // parsing it again adds nothing to the amount total.
                        decGZJStotje = decGZJStotje + StrToDecimal(strZbdlf);
                    }
                    // The amount total is rounded to 2 decimals, e.g. 1234.565 becomes 1234.56
                    // under the default banker's rounding. The other totals are not rounded.
                    decGZJStotje = Math.Round(decGZJStotje, 2);
                    //工程合计
                    CreateNewCell("合计", fontCell, 2, 0, true, 1, 5, -1, -1, table);
                    if (Math.Abs(decGZJStotje) > 0.001M)
                    {
                        strje = decGZJStotje.ToString();
                    }
                    else
                    {
                        strje = "  ";
                    }
                    // A rounded amount total of 0 prints as two spaces, in the same way as the row
                    // cells.
                    CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                    if (Math.Abs(decGZJStotzgj) > 0.001M)
                    {
                        strje = decGZJStotzgj.ToString();
                    }
                    else
                    {
                        strje = "  ";
                    }
                    CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                    if (Math.Abs(decGZJStotscfzxmf) > 0.001M)
                    {
                        strje = decGZJStotscfzxmf.ToString();
                    }
                    else
                    {
                        strje = "  ";
                    }
                    CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                    if (Math.Abs(decGZJStot) > 0.001M)
                    {
                        strje = decGZJStot.ToString();
                    }
                    else
                    {
                        strje = "  ";
                    }
                    CreateNewCell(strje, fontCell, 0, 0, true, 2, 5, -1, -1, table);
                    // The table is added before the page-count text is written, so
                    // writer.PageNumber below reflects the page the totals ended on.
                    document.Add(table);
                    /**页脚写上当前页数***/
                    template.BeginText();
                    // baseSunFont is a form field. The template text is drawn with it at 10
                    // points.
                    template.SetFontAndSize(baseSunFont, 10);
                    // The page total for this section is the current page number minus ipagecount,
                    // the page number recorded when the previous section ended. For example, 7 − 4
                    // gives "共3页".
                    template.ShowText("共" + (writer.PageNumber - ipagecount).ToString() + "页");
                    template.EndText();
                    // The current page becomes the start point for the next section's count.
                    ipagecount = writer.PageNumber;
                    // The next section always starts on a new page after the summary.
                    document.NewPage();
                }
                // Also reached for itype 0, with nothing written to the document.
                return true;
            }
            catch (System.Exception)
            {
                // Any exception, including a missing dictionary key, returns false without
                // logging, and the caller then shows its failure message.
                return false;
            }
        }

        #endregion
    }
}
