/*
 * Exports a bid XML file to PDF with iTextSharp and checks the file's declared amounts against the
 * sums of their detail nodes. CreateXmlToPDF checks the input files and uses GetRecorCount to size
 * the progress dialog. It then opens the shared document and writer fields and hands off to
 * WriteCellToPDF; DisplayEmptyTable and WriteToPDF add one titled page holding a table with a
 * single placeholder row. The Check methods write to the worksheet control axcelljs: each appends
 * a blue heading row, appends one row per mismatch, and deletes the heading again when nothing was
 * found. They share the row counter irowNo, the tolerance ddif and the report strings strDj,
 * strDjIs0 and strHj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing.Printing;
using AxCELL50Lib;
using Font = iTextSharp.text.Font;
using Color = System.Drawing.Color;

// * 经济标导出到pdf格式*//
namespace JingJiBiao
{
    public partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Maps a tab index from 0 to 12 to that table's column widths and column titles, and
        /// writes an empty placeholder page for it through WriteToPDF. An index outside 0–12 writes
        /// nothing and still returns true. For the other indexes, a false from WriteToPDF is passed
        /// up as false.
        /// </summary>
        private bool DisplayEmptyTable(string tablenamecn, Font font1, Font fontCell, int itabIndex)
        {

            int index = itabIndex;
            switch (index)
            {
                case 0:
                    if (!WriteToPDF(tablenamecn, icolFywj, font1, fontCell, colNameCnFywj))
                        return false;
                    break;
                case 1:
                    if (!WriteToPDF(tablenamecn, icolGfSj, font1, fontCell, colNameCnGfsj))
                        return false;
                    break;
                case 2:
                    if (!WriteToPDF(tablenamecn, icolQdxm, font1, fontCell, colNameCnQdxm))
                        return false;
                    break;
                case 3:
                    if (!WriteToPDF(tablenamecn, icolCsxm1, font1, fontCell, colNameCnCsxm1))
                        return false;
                    break;
                case 4:
                    if (!WriteToPDF(tablenamecn, icolCsxm2, font1, fontCell, colNameCnCsxm2))
                        return false;
                    break;
                case 5:
                    if (!WriteToPDF(tablenamecn, icolQtxm, font1, fontCell, colNameCnQtmx))
                        return false;
                    break;
                case 6:
                    if (!WriteToPDF(tablenamecn, icolZlje, font1, fontCell, colNameCnZlje))
                        return false;
                    break;
                case 7:
                    WriteToPDF(tablenamecn, icolClzg, font1, fontCell, colNameCnClzg);
                    break;
                case 8:
                    if (!WriteToPDF(tablenamecn, icolZygczg, font1, fontCell, colNameCnZygczg))
                        return false;
                    break;
                case 9:
                    if (!WriteToPDF(tablenamecn, icolJrg, font1, fontCell, colNameCnJrg))
                        return false;
                    break;
                case 10:
                    if (!WriteToPDF(tablenamecn, icolZcbfwf, font1, fontCell, colNameCnZcbfwf))
                        return false;
                    break;
                case 11:
                    if (!WriteToPDF(tablenamecn, icolFbrgycl, font1, fontCell, colNameCnFbrgycl))
                        return false;
                    break;
                case 12:
                    if (!WriteToPDF(tablenamecn, icolRcjhz, font1, fontCell, colNameCnRcjhz))
                        return false;
                    break;
            }
            return true;
        }


        /// <summary>
        /// Adds one page for a table that has no data: a centered title, an outline entry under the
        /// out1 field, a borderless line with the project and section, and a bordered table with a
        /// row of column titles and a row of "-" cells. It relies on document and writer having
        /// been opened by CreateXmlToPDF. Returns false, after showing the exception text, when an
        /// iTextSharp call fails inside the try.
        /// </summary>
        private bool WriteToPDF(string tablenamecn, int[] iwidth, Font font1, Font fontCell, string[] colNameCn)
        {
            // Takes the parent of the System folder, normally the Windows folder, so the path can
            // reach its Fonts subfolder. Font loading runs before the try, so a missing font file
            // throws to the caller instead of reaching this method's message box.
            string winPath = System.Environment.GetFolderPath(Environment.SpecialFolder.System);
            winPath = System.IO.Directory.GetParent(winPath).ToString();
            string strFont = winPath + "\\Fonts\\" + "SimHei.TTF";
            // IDENTITY_H encoding with embedding turned off lets the TrueType font render Chinese
            // text without being copied into the PDF.
            BaseFont bf = BaseFont.CreateFont(strFont, BaseFont.IDENTITY_H, false);

            string strFont1 = winPath + "\\Fonts\\" + "SIMSUN.TTC,0";
            BaseFont bf1 = BaseFont.CreateFont(strFont1, BaseFont.IDENTITY_H, false);
            Font font2 = new Font(bf1, 2);
            //生成目录用到
            PdfDestination pd;
            PdfContentByte cb1;
            //生成目录用到			
            try
            {
                // Each table starts on a fresh page, so the outline entry created below points at
                // this page.
                document.NewPage();
                Paragraph p;
                //生成目录用到
                p = new Paragraph(tablenamecn, font1);
                p.Alignment = Element.ALIGN_CENTER;
                // FIT makes the outline entry show the whole page when a reader clicks it.
                pd = new PdfDestination(PdfDestination.FIT);
                cb1 = writer.DirectContent;
                // Places a 50×50 template at x=300, y=800, near the top of an A4 page (842 points
                // high).
                PdfTemplate tp = cb1.CreateTemplate(50, 50);
                cb1.AddTemplate(tp, 300, 800);
                PdfOutline root = cb.RootOutline;
                // Hangs a bookmark titled with the table name under the parent outline node stored
                // in the out1 field, so every table becomes a child entry of one node.
                PdfOutline out1 = new PdfOutline(this.out1, pd, tablenamecn);
                //生成目录用到
                document.Add(p);
                int i, j;
                //添加表格上面建设单位名称
                Table aTable = new Table(6);
                // This six-column table sits above the data table as a borderless caption line;
                // its cell spans below must add up to 6 to fill exactly one row.
                aTable.Cellspacing = 1;
                aTable.Cellpadding = 2;
                aTable.BorderWidth = 0.5f;
                aTable.WidthPercentage = 100;
                aTable.BorderWidth = 0;
                Cell cell;
                // Spans 2 columns, then the section cell spans 3 and the page cell 1: 2+3+1 = 6,
                // so the three cells fill the row with no empty slot.
                cell = new Cell(new Paragraph("工程名称：" + strXmmc + "-" + strDwbh + strDwmc, fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_TOP;
                cell.BorderWidth = 0;
                cell.Colspan = 2;
                aTable.AddCell(cell);

                cell = new Cell(new Paragraph("标段：" + strBdno, fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                cell.VerticalAlignment = Element.ALIGN_TOP;
                cell.BorderWidth = 0;
                cell.Colspan = 3;
                aTable.AddCell(cell);

                // The page label is always "page 1 of 1", because an empty table never runs past
                // one page.
                cell = new Cell(new Paragraph("第" + 1 + "页" + " 共" + 1 + "页", fontCell));
                cell.UseAscender = true;
                cell.HorizontalAlignment = Element.ALIGN_RIGHT;
                cell.VerticalAlignment = Element.ALIGN_TOP;
                cell.BorderWidth = 0;

                aTable.AddCell(cell);
                document.Add(aTable);

                //表格列名
                Table aTable2 = new Table(colNameCn.GetLength(0));
                // iwidth holds one relative width per column, so its length has to match
                // colNameCn; for example, four titles need four widths.
                aTable2.SetWidths(iwidth);
                aTable2.BorderWidth = 0.5f;
                aTable2.Cellpadding = 2;
                aTable2.Cellspacing = 2;
                aTable2.WidthPercentage = 100;
                for (j = 0; j < colNameCn.GetLength(0); j++)
                {
                    //单元格风格
                    cell = new Cell(new Paragraph(colNameCn[j], fontCell));

                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    aTable2.AddCell(cell);
                }
                // Adds exactly one data row of "-" cells, one per column, so the empty table still
                // shows its full layout.
                for (i = 0; i < colNameCn.GetLength(0); i++)
                {
                    //单元格风格
                    cell = new Cell(new Paragraph("-", fontCell));
                    cell.UseAscender = true;
                    cell.HorizontalAlignment = Element.ALIGN_CENTER;
                    cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    aTable2.AddCell(cell);
                }
                document.Add(aTable2);

                // Records the writer's current page number once this page is done.
                ipagecount = writer.PageNumber;
                return true;

            }
            catch (System.Exception e)
            {
                // Shows the full exception text, not only the message, and tells the caller to
                // stop by returning false.
                MessageBox.Show(e.ToString());
                return false;
            }

        }

        //转换开始
        public bool CreateXmlToPDF(string xmlpathjjb, string output, string smfilepath, string strblkpath, int itype)
        {//itype=0,默认为经济标，=1，发包人提供材料暂定单价表

            // Entry point of the export; itype 0 selects the normal bid output and any other value
            // sets bisTBfile, which switches GetRecorCount and later steps to the owner-supplied
            // materials list.
            this.Visible = false;
            bisTBfile = false;

            // Only the bid XML and the variable library file are required; a missing description
            // file is only logged and the export goes on.
            if (!System.IO.File.Exists(xmlpathjjb))
            {
                MessageBox.Show("经济标文件不存在，请检查!!");
                return false;
            }
            if (!System.IO.File.Exists(smfilepath))
            {
                Log.WriteLog(LogType.Error, "总说明文件不存在");
            }
            if (!System.IO.File.Exists(strblkpath))
            {
                MessageBox.Show("变量库文件不存在，请检查!!");
                return false;
            }
            // bisTBfile has to be set before GetRecorCount runs, because that method counts Gcxx
            // elements only when the flag is true.
            if (itype == 0)
                bisTBfile = false;
            else
                bisTBfile = true;
            // Application.DoEvents lets the dialog paint before the long conversion starts on the
            // UI thread.
            msgfm.SetProgreeBarValue(0);
            msgfm.Show();
            msgfm.SetMessage("正在转换PDF，请等待．．．．．．");
            Application.DoEvents();
            // Fails early when the XML cannot be read or has no JingJiBiao element, before any
            // output file is created.
            if (!GetRecorCount(xmlpathjjb))
            {
                msgfm.Close();
                MessageBox.Show("读取数据失败!!", "经济标转换PDF文件", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Stored in a field for later steps of the conversion to use.
            strxmlblk = strblkpath;



            this.Text = "正在转化为pdf文件，不要关闭.....";


            // document and writer are form fields shared with WriteToPDF and WriteCellToPDF, so
            // they must be set and opened before WriteCellToPDF runs.
            jingjibiaopath = xmlpathjjb;
            PDFfilepath = output;
            document = new Document();
            try
            {
                document.SetPageSize(PageSize.A4);

                // FileMode.Create overwrites an existing file; if another program holds the file
                // open, the stream constructor throws and the catch below shows the "close the PDF
                // file" message.
                writer = PdfWriter.GetInstance(document,
                   new FileStream(PDFfilepath, FileMode.Create));
                writer.ViewerPreferences = 98306;
                // The document must be open before any page or element is added.
                document.Open();

                // Every exit path closes the dialog and the document, restores the window title
                // and clears bisTBfile, so the next call starts in normal mode.
                if (!WriteCellToPDF(xmlpathjjb, smfilepath, PDFfilepath, itype))
                {
                    msgfm.Close();
                    document.Close();
                    this.Text = "经济标";
                    bisTBfile = false;
                    return false;
                }

                // Fills the progress bar to its maximum before closing the dialog.
                msgfm.SetProgressbarMax();
                msgfm.Close();
                document.Close();

                this.Text = "经济标";
                bisTBfile = false;
                return true;
            }
            catch (Exception )
            {
                // Closing the document here ends the writer's output when a failure interrupts the
                // export.
                msgfm.Close();
                document.Close();
                this.Text = "经济标";
                bisTBfile = false;
                MessageBox.Show("创建PDF文件失败，请确认已经关闭了PDF文件!!");
                return false;
            }
        }



        /// <summary>
        /// Streams the XML without building a DOM: it confirms that a JingJiBiao element exists and
        /// sets the progress maximum to 3 plus, in materials-list mode only, the number of Gcxx
        /// elements that carry attributes. With two such Gcxx elements the maximum is 5; in normal
        /// mode it is 3. Returns false when the root is missing or reading throws; the exception is
        /// logged.
        /// </summary>
        private bool GetRecorCount(string strJJB)
        {
            int icallCount = 0;
            bool bfind = false;
            XmlTextReader xmlReader = new XmlTextReader(strJJB);
            // A null resolver keeps the reader from fetching external DTDs or entities while it
            // scans the file.
            xmlReader.XmlResolver = null;
            try
            {
                while (xmlReader.Read())
                {
                    if (XmlNodeType.Element == xmlReader.NodeType)
                    {
                        if (!bfind)
                        {
                            // The name is matched ignoring case; after the first match, bfind
                            // stays true for the rest of the scan.
                            if (xmlReader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                            {
                                bfind = true;
                            }
                        }

                        // Gcxx elements count only after JingJiBiao has been seen, and a Gcxx
                        // element with no attributes is skipped.
                        if (bfind && bisTBfile)
                        {//当为发包人提供材料清单时，标段数添加
                            if (xmlReader.LocalName.Equals("Gcxx", StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (xmlReader.HasAttributes)
                                    icallCount++;
                            }
                        }
                    }
                }
                xmlReader.Close();
                if (!bfind)
                    return false;

                // The extra 3 are fixed steps on top of one per counted Gcxx.
                int icount = icallCount + 3;
                msgfm.SetProgressBarMaxValue(icount);
                return true;
            }
            catch (Exception err)
            {
                // The reader is closed on both the success path and the failure path so the file
                // is not left locked.
                xmlReader.Close();
                Log.WriteLog(LogType.Error, err.ToString());

                return false;
            }

        }


        /// <summary>
        /// Walks an XmlNode tree depth-first, first child then next sibling, adding to icount; the
        /// caller must start icount at 0. On reaching the first child of a parent whose name
        /// contains "mx" or "bt" after its first character, it adds the parent's child count.
        /// </summary>
        private void GetMxCount(XmlNode ndmx, ref int icount)
        {
            string strtmp = "";
            strtmp = ndmx.LocalName;
            // IndexOf > 0 means the substring must follow at least one character, so "QdBt" and
            // "Qdmx" match, but a name starting with "mx" or "bt" does not.
            if (strtmp.ToLower().IndexOf("mx") > 0 || strtmp.ToLower().IndexOf("bt") > 0)
            {
                // Only the first sibling adds to the count, so a group of n siblings adds n once
                // instead of n times.
                if (ndmx.PreviousSibling == null)
                {//说明为子节点的第一个节点

                    XmlNodeList xmlchilds = ndmx.ParentNode.ChildNodes;
                    icount = icount + xmlchilds.Count;
                    // A QdBt group counts double: with 4 QdBt siblings, the first one adds 4 + 4 =
                    // 8.
                    if (ndmx.LocalName == "QdBt")
                        icount = icount + xmlchilds.Count;
                    // A QtxmMx group adds its count plus count − 2: with 5 siblings that is 5 + 3
                    // = 8.
                    if (ndmx.LocalName == "QtxmMx")
                        icount = icount + (xmlchilds.Count - 2);
                }
            }

            // The walk goes into the first child before moving to siblings, so nested groups are
            // counted too.
            if (ndmx.HasChildNodes)
            {
                GetMxCount(ndmx.ChildNodes.Item(0), ref icount);
            }

            strtmp = ndmx.LocalName;
            strtmp = strtmp.ToLower();
            // For these fifteen detail-row names, compared in lower case, the walk does not move
            // on to the next sibling, because the first one has already added the whole group's
            // count.
            if (strtmp != "fywjmx" && strtmp != "gfsjmx" && strtmp != "qdxdezjmx" && strtmp != "qdxrcjhlmx"
                 && strtmp != "csxm1mx" && strtmp != "csxdezjmx" && strtmp != "csxrcjhlmx" && strtmp != "qtxmmx"
                 && strtmp != "zljemx" && strtmp != "clzgmx" && strtmp != "zygczgmx" && strtmp != "jrgmx"
                 && strtmp != "zcbfwfmx" && strtmp != "fbrgyclmx" && strtmp != "rcjhzmx")
            {
                if (ndmx.NextSibling != null)
                {
                    GetMxCount(ndmx.NextSibling, ref icount);
                }
            }
        }

        /// <summary>
        /// Checks the day-work table: for each JrgBt header that has children, it compares the
        /// header's Je attribute with the sum of its children's Zhhj attributes. It writes a row
        /// for each mismatch larger than ddif. Je, Zhhj and Lb are read without null checks, so
        /// each header and child must carry them.
        /// </summary>
        private void CheckJrg(XmlNode xmlndgcxx, string strtablename, int isheet)
        {
            XmlNode xmlnd;
            XmlNodeList xmlchilds, xmlcchild;
            XmlNode xmlchild, xmllchild;
            double dtotal = 0, dvalue = 0, dtemp = 0;
            string strValue = "";
            bool bneedask = true;
            bool bhavamx = false;
            // Appends a row at the end of the sheet: InsertRow at position GetRows(isheet) adds
            // one row, so GetRows − 1 is the new last row; the same pattern is used for every row
            // written below.
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S( 1, axcelljs.GetRows(isheet) - 1, isheet, "计日工表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1));
            irowNo = irowNo + 1;
            // Keeps the heading row's index so the heading can be deleted at the end if no
            // mismatch was found.
            int idtemp = axcelljs.GetRows(isheet) - 1;

            xmlchilds = xmlndgcxx.ChildNodes;
            xmlnd = xmlchilds[0];
            for (int i = 0; i < xmlchilds.Count; i++)
            {
                xmlnd = xmlchilds[i];
                if (xmlnd.LocalName == strtablename)
                    break;
            }

            // After the search loop, xmlnd is either the match or the last child, so this test
            // tells whether the table was found.
            if (xmlnd.LocalName == strtablename)
            {
                if (xmlnd.HasChildNodes)
                {
                    xmlchilds = xmlnd.ChildNodes;
                    xmlnd = xmlchilds[0];
                    for (int i = 0; i < xmlchilds.Count; i++)
                    {
                        xmlnd = xmlchilds[i];
                        if (xmlnd.LocalName == "JrgBt")
                        {
                            if (xmlnd.HasChildNodes)
                            {
                                dtotal = 0;
                                // Example: Je = 100 and children with Zhhj 40 and 55 give a total
                                // of 95; the gap of 5 exceeds ddif, so a row "100 | 95" is
                                // written.
                                strValue = xmlnd.Attributes.GetNamedItem("Je").Value;
                                dvalue = StrToDouble(strValue);
                                xmlcchild = xmlnd.ChildNodes;
                                xmlchild = xmlcchild[0];
                                for (int j = 0; j < xmlcchild.Count; j++)
                                {
                                    xmlchild = xmlcchild[j];
                                    strValue = xmlchild.Attributes.GetNamedItem("Zhhj").Value;
                                    dtemp = StrToDouble(strValue);
                                    dtotal += dtemp;

                                }
                                if (Math.Abs(dvalue - dtotal) > ddif)
                                {
                                    // Lb 1, 2 and 3 select the labels for labour, material and
                                    // machinery subtotals.
                                    if (xmlnd.Attributes.GetNamedItem("Lb").Value == "1")
                                        strValue = "人工项小计";
                                    if (xmlnd.Attributes.GetNamedItem("Lb").Value == "2")
                                        strValue = "材料项小计";
                                    if (xmlnd.Attributes.GetNamedItem("Lb").Value == "3")
                                        strValue = "机械项小计";
                                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                                    // Only the first mismatch row gets a label in column 2; later
                                    // rows carry only the declared and summed amounts in columns 3
                                    // and 4.
                                    if (bneedask)
                                    {
                                        axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, strValue);
                                        bneedask = false;
                                    }
                                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dvalue.ToString());
                                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dtotal.ToString());
                                    irowNo = irowNo + 1;
                                    bhavamx = true;
                                }
                            }
                        }
                    }
                }
            }
            // Removes the heading when no header had a mismatch, so clean tables leave no trace on
            // the sheet.
            if (!bhavamx)
            {
                axcelljs.DeleteRow(idtemp,1, isheet);
            }
        }

        /// <summary>
        /// 检查清单五项费用
        /// </summary>
        private void CheckAllDjHj(XmlNode xmltablend)
        {
            // Checks each Qdmx or Csxm2Mx item under one Qdxm or Csxm2 table node, either grouped
            // under QdBt or Csxm2Bt headers or directly as children. Failing item codes are
            // appended, space-separated, to the strDjIs0, strDj and strHj fields. The three checks
            // run in a fixed order and each failure ends that item's checks, so an item lands in
            // at most one list.
            XmlNode xmlnd;
            XmlNodeList xmlchilds, xmlcchilds;
            XmlNode xmlcchild, xmllchild;
            double dzhhj = 0;
            string strnum = "";
            // Values are read by position from the attribute names in strColNameDjHj: indexes 0–4
            // are the five cost parts, 5 the quantity factor, 6 the composite unit price and 7 the
            // total.
            double[] darrytemp = new double[8];
            xmlchilds = xmltablend.ChildNodes;
            xmlnd = xmlchilds[0];
            try
            {
                for (int i = 0; i < xmlchilds.Count; i++)
                {
                    xmlnd = xmlchilds[i];
                    // Grouped case: a header node whose children are the items to check.
                    if (xmlnd.LocalName == "QdBt" || xmlnd.LocalName == "Csxm2Bt")
                    {
                        if (xmlnd.HasChildNodes)
                        {
                            dzhhj = 0;
                            xmlcchilds = xmlnd.ChildNodes;
                            xmlcchild = xmlcchilds[0];
                            for (int j = 0; j < xmlcchilds.Count; j++)
                            {
                                xmlcchild = xmlcchilds[j];
                                // Skips any other child of a header, such as nested nodes with
                                // different names.
                                if (xmlcchild.LocalName != "Qdmx" && xmlcchild.LocalName != "Csxm2Mx")
                                    continue;
                                //得到五项费用
                                for (int k = 0; k < strColNameDjHj.GetLength(0); k++)
                                {
                                    if (xmlcchild.LocalName == "Qdmx")
                                    {
                                        // The code gets a suffix naming its table, so one report
                                        // line can mix list items and measure items; if the
                                        // attribute is missing, strnum keeps the previous item's
                                        // code.
                                        if (xmlcchild.Attributes.GetNamedItem("Qdbm") != null)
                                        {
                                            strnum = xmlcchild.Attributes.GetNamedItem("Qdbm").Value + "(Qdxm)";
                                        }
                                    }
                                    else if (xmlcchild.LocalName == "Csxm2Mx")
                                    {
                                        if (xmlcchild.Attributes.GetNamedItem("Xh") != null)
                                        {
                                            strnum = xmlcchild.Attributes.GetNamedItem("Xh").Value + "(Csxm2)";
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }

                                    // Each index is reset to 0 first, so a missing or blank
                                    // attribute counts as 0 rather than keeping the previous
                                    // item's value.
                                    darrytemp[k] = 0;
                                    if (xmlcchild.Attributes.GetNamedItem(strColNameDjHj[k]) != null)
                                    {
                                        // strtemp is a form field, not a local, so it carries the
                                        // last value read after this method returns.
                                        strtemp = xmlcchild.Attributes.GetNamedItem(strColNameDjHj[k]).Value;
                                        if (strtemp.Trim() != "")
                                            darrytemp[k] = StrToDouble(strtemp);
                                    }
                                }

                            // The checks run for each child under this header once its values
                            // are read into darrytemp.
                            dzhhj = 0;
                            // A zero unit price skips the other two checks; measure items
                            // (Csxm2Mx) with zero price are not reported here, only list items
                            // are.
                            if (Math.Abs(darrytemp[6] - 0) < ddif)
                            {
                                if (xmlcchild.LocalName != "Csxm2Mx")
                                    strDjIs0 = strDjIs0 + " " + strnum;
                                continue;
                            }

                            // Example: parts 10, 20, 5, 3, 2 sum to 40, which must match
                            // darrytemp[6] = 40 within ddif.
                            for (int k = 0; k < 5; k++)
                            {
                                dzhhj += darrytemp[k];
                            }

                            if (Math.Abs(darrytemp[6] - dzhhj) > ddif)
                            {
                                strDj = strDj + " " + strnum;
                                continue;
                            }

                            // Continuing the example, a factor of 3 at index 5 and price 40 expect
                            // a total of 120; a stored 121 puts the code into strHj.
                            dzhhj = darrytemp[5] * darrytemp[6];
                            if (Math.Abs(darrytemp[7] - dzhhj) > ddif)
                            {
                                strHj = strHj + " " + strnum;
                                continue;
                            }
                            }
                        }
                    }

                    // Ungrouped case: the item sits directly under the table node, and the same
                    // three checks run on it alone.
                    if (xmlnd.LocalName == "Qdmx" || xmlnd.LocalName == "Csxm2Mx")//没有分项小节，下面直接为清单明细
                    {
                        dzhhj = 0;
                        // SelectNodes(".") returns a list holding just this node, so the inner
                        // loop runs once.
                        xmlcchilds = xmlnd.SelectNodes(".");
                        for (int j = 0; j < xmlcchilds.Count; j++)
                        {
                            xmlcchild = xmlcchilds[j];
                            //得到五项费用
                            for (int k = 0; k < strColNameDjHj.GetLength(0); k++)
                            {
                                if (xmlcchild.LocalName == "Qdmx")
                                {
                                    // Here codes get no table suffix, and Qdbm is read without a
                                    // null check.
                                    strnum = xmlcchild.Attributes.GetNamedItem("Qdbm").Value;
                                }
                                else if (xmlcchild.LocalName == "Csxm2Mx" && xmlcchild.Attributes.GetNamedItem("Xh") != null)
                                {
                                    strnum = xmlcchild.Attributes.GetNamedItem("Xh").Value;
                                }

                                darrytemp[k] = 0;
                                if (xmlcchild.Attributes.GetNamedItem(strColNameDjHj[k]) != null)
                                {
                                    strtemp = xmlcchild.Attributes.GetNamedItem(strColNameDjHj[k]).Value;
                                    if (strtemp.Trim() != "")
                                        darrytemp[k] = StrToDouble(strtemp);
                                }
                            }
                        }

                        // Unlike the grouped branch, a zero price is reported here for both item
                        // types.
                        if (Math.Abs(darrytemp[6] - 0) < ddif)
                        {
                            strDjIs0 = strDjIs0 + " " + strnum;
                            continue;
                        }
                        for (int k = 0; k < 5; k++)
                        {
                            dzhhj += darrytemp[k];
                        }

                        if (Math.Abs(darrytemp[6] - dzhhj) > ddif)
                        {
                            strDj = strDj + " " + strnum;
                            continue;
                        }

                        dzhhj = darrytemp[5] * darrytemp[6];
                        if (Math.Abs(darrytemp[7] - dzhhj) > ddif)
                        {
                            strHj = strHj + " " + strnum;
                            continue;
                        }
                    }

                }
            }
            catch (System.Exception err)
            {
                // Any exception stops the walk for this table; codes already collected stay in the
                // fields and are still reported by CheckDjHj.
                MessageBox.Show(err.Message);
            }

        }

        /// <summary>
        /// Runs the cost checks for one project node: it clears the three report strings and
        /// appends a blue heading. It calls CheckAllDjHj on the Qdxm node and on each Csxm2 node
        /// under Csxm, then writes one row for each non-empty list.
        /// </summary>
        private void CheckDjHj(XmlNode xmlndgcxx, int isheet)
        {
            // These fields collect results across every CheckAllDjHj call made from here, so they
            // must start empty.
            strDj = "";
            strDjIs0 = "";
            strHj = "";
            //QdDj,Rgf,Clf,Jxf,Glf,Lrf,Zhdj,Zhhj
            XmlNode xmlnd;
            XmlNodeList xmlchilds, xmlcchilds;
            XmlNode xmlcchild;
            bool bhaveinformation = false;
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S(1, axcelljs.GetRows(isheet) - 1, isheet, "五项费用检查");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1));
            irowNo = irowNo + 1;
            // Heading row index, kept for deletion when no list has entries.
            int idtemp =axcelljs.GetRows(isheet) - 1;

            try
            {


                xmlchilds = xmlndgcxx.ChildNodes;
                xmlnd = xmlchilds[0];
                for (int i = 0; i < xmlchilds.Count; i++)
                {
                    xmlnd = xmlchilds[i];
                    // Qdxm is checked only when it has children; an empty list table adds nothing.
                    if (xmlnd.LocalName == "Qdxm" && xmlnd.HasChildNodes)
                    {
                        CheckAllDjHj(xmlnd);
                    }
                    else if (xmlnd.LocalName == "Csxm")
                    {
                        // Measure tables sit one level deeper: only Csxm2 children of Csxm carry
                        // the itemised prices.
                        xmlcchilds = xmlnd.ChildNodes;
                        xmlcchild = xmlcchilds[0];
                        for (int j = 0; j < xmlcchilds.Count; j++)
                        {
                            xmlcchild = xmlcchilds[j];
                            if (xmlcchild.LocalName == "Csxm2" && xmlcchild.HasChildNodes)
                            {
                                CheckAllDjHj(xmlcchild);
                            }
                        }
                    }
                }



                // Rows appear in the order quantity×price≠total, sum of parts≠unit price, unit
                // price is 0; each row puts the label in column 2 and the item codes in column 3.
                if (strHj.Trim() != "")
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S( 2, axcelljs.GetRows(isheet) - 1, isheet, "清单数量*单价≠合价");
                    axcelljs.S( 3, axcelljs.GetRows(isheet) - 1, isheet, strHj + " ");
                    // The row height is set from GetRowBestHeight because column 3 can hold a long
                    // list of codes.
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    bhaveinformation = true;
                    irowNo = irowNo + 1;
                }
                if (strDj.Trim() != "")
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "清单五项费用之和≠综合单价");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, strDj + " ");
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    bhaveinformation = true;
                    irowNo = irowNo + 1;
                }
                if (strDjIs0.Trim() != "")
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S( 2, axcelljs.GetRows(isheet) - 1, isheet, "清单综合单价为0");
                    axcelljs.S( 3, axcelljs.GetRows(isheet) - 1, isheet, strDjIs0 + " ");
                    axcelljs.SetRowHeight(1, axcelljs.GetRowBestHeight(axcelljs.GetRows(isheet) - 1), axcelljs.GetRows(isheet) - 1, isheet);
                    bhaveinformation = true;
                    irowNo = irowNo + 1;
                }

                // The fields are cleared again so no codes carry over into the next project's
                // checks.
                strDj = "";
                strDjIs0 = "";
                strHj = "";

                // Without any finding, the heading is removed and irowNo is wound back to match.
                if (!bhaveinformation)
                {
                    axcelljs.DeleteRow(idtemp,1, isheet);
                    irowNo = irowNo - 1;
                }
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Checks the other-items table named strtablename: it sums the Je of the rows whose Xmlb
        /// is 0, 1, 2, 3 or 4 and compares that sum with dje from the caller. For types 1, 3, 4 and
        /// 2.2 it also checks the row's Je against its detail table through CheckQtxmHj. Example:
        /// rows of type 0 with Je 1000, type 1 with 500 and type 2.2 with 300 give a total of 1500,
        /// because 2.2 is not added; a dje of 1800 writes "1800 | 1500".
        /// </summary>
        private void CheckQtxm(XmlNode xmlndgcxx, string strtablename, double dje, int isheet)
        {
            XmlNode xmlnd;
            XmlNodeList xmlchilds;
            string strvalue = "";
            double dvalue = 0;
            double dtotal = 0;
            bool bhavemx = false;
            // Heading row for this check; deleted at the end if bhavemx is still false.
            axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
            axcelljs.MergeCells(1, axcelljs.GetRows(isheet) - 1, 4, axcelljs.GetRows(isheet) - 1);
            axcelljs.S( 1, axcelljs.GetRows(isheet) - 1, isheet, "其它项目清单与计价表");
            axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Blue),1));
            irowNo = irowNo + 1;
            int idtemp = axcelljs.GetRows(isheet) - 1;

            xmlchilds = xmlndgcxx.ChildNodes;
            xmlnd = xmlchilds[0];
            for (int i = 0; i < xmlchilds.Count; i++)
            {
                xmlnd = xmlchilds[i];
                if (xmlnd.LocalName == strtablename)
                    break;
            }

            // The totals are compared only when the named table is found and has rows.
            if (xmlnd.LocalName == strtablename && xmlnd.HasChildNodes)
            {
                xmlchilds = xmlnd.ChildNodes;
                for (int i = 0; i < xmlchilds.Count; i++)
                {
                    xmlnd = xmlchilds[i];
                    // Xmlb is read without a null check, so every row must carry it; a value
                    // outside the listed types is neither summed nor checked.
                    strvalue = xmlnd.Attributes.GetNamedItem("Xmlb").Value.Trim();
                    if (strvalue == "0")
                    {
                        // Type 0 only adds to the total; it has no detail table to check against.
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = StrToDouble(strvalue);
                            dtotal = dtotal + dvalue;
                        }
                    }
                    else if (strvalue == "1")
                    {
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = 0;
                            dvalue = StrToDouble(strvalue);
                            dtotal = dtotal + dvalue;

                            strvalue = "";
                            if (xmlnd.Attributes.GetNamedItem("Xh") != null)
                            {
                                strvalue = xmlnd.Attributes.GetNamedItem("Xh").Value;
                            }
                            // Type 1 is checked against the Zdje attributes in the Zlje table;
                            // bhavemx takes the result of the latest CheckQtxmHj call.
                            bhavemx = CheckQtxmHj(xmlndgcxx, strvalue, "暂列金额清单合计", "Zlje", "Zdje", dvalue, isheet);
                        }
                    }
                    else if (strvalue == "2")//不输出材料暂估价
                    {
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = StrToDouble(strvalue);
                            dtotal = dtotal + dvalue;
                        }
                    }
                    else if (strvalue == "3")
                    {
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = StrToDouble(strvalue);
                            dtotal = dtotal + dvalue;

                            strvalue = "";
                            if (xmlnd.Attributes.GetNamedItem("Xh") != null)
                            {
                                strvalue = xmlnd.Attributes.GetNamedItem("Xh").Value;
                            }
                            bhavemx = CheckQtxmHj(xmlndgcxx, strvalue, "计日工合计", "Jrg", "Zhhj", dvalue, isheet);
                        }
                    }
                    else if (strvalue == "4")
                    {
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = StrToDouble(strvalue);
                            dtotal = dtotal + dvalue;

                            strvalue = "";
                            if (xmlnd.Attributes.GetNamedItem("Xh") != null)
                            {
                                strvalue = xmlnd.Attributes.GetNamedItem("Xh").Value;
                            }
                            bhavemx = CheckQtxmHj(xmlndgcxx, strvalue, "总承包服务费合计", "Zcbfwf", "Je", dvalue, isheet);
                        }
                    }
                    else if (strvalue == "2.2")
                    {
                        if (xmlnd.Attributes.GetNamedItem("Je") != null)
                        {
                            strvalue = xmlnd.Attributes.GetNamedItem("Je").Value.Trim();
                            dvalue = StrToDouble(strvalue);
                            // Type 2.2 is checked against the Zygczg table but is not added to
                            // dtotal.
                            strvalue = "";
                            if (xmlnd.Attributes.GetNamedItem("Xh") != null)
                            {
                                strvalue = xmlnd.Attributes.GetNamedItem("Xh").Value;
                            }
                            bhavemx = CheckQtxmHj(xmlndgcxx, strvalue, "专业工程暂估价合计", "Zygczg", "Je", dvalue, isheet);
                        }
                    }


                }
                // dtotal is compared with dje using the shared ddif tolerance.
                if (Math.Abs(dje - dtotal) > ddif)
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S(2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总表(其它项目清单金额)");
                    axcelljs.S(3, axcelljs.GetRows(isheet) - 1, isheet, dje.ToString());
                    axcelljs.S(4, axcelljs.GetRows(isheet) - 1, isheet, dtotal.ToString());
                    irowNo = irowNo + 1;
                    bhavemx = true;

                }
            }
            else if (!xmlnd.HasChildNodes)
            {
                // Reached when xmlnd, the matched node or the last child scanned if none matched,
                // has no children; any amount above 0.001 is then reported against a sum of 0.
                if (Math.Abs(dje) > 0.001)
                {
                    axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                    axcelljs.S( 2, axcelljs.GetRows(isheet) - 1, isheet, "单位工程费汇总表(其它项目清单金额)");
                    axcelljs.S( 3, axcelljs.GetRows(isheet) - 1, isheet, dje.ToString());
                    axcelljs.S( 4, axcelljs.GetRows(isheet) - 1, isheet, "0");
                    irowNo = irowNo + 1;
                    bhavemx = true;
                }
            }
            // No mismatch rows means the heading is deleted and irowNo is wound back by one.
            if (!bhavemx)
            {
                axcelljs.DeleteRow(idtemp, 1, isheet);
                irowNo = irowNo - 1;
            }
        }

        /// <summary>
        /// Sums the stritem attribute across the detail table named strtableen under the project
        /// node and compares the sum with dval within 0.001. If they differ, it appends a row with
        /// strNo, the label strtablecn, dval and the sum, and returns true. Returns false when they
        /// match, so the caller knows whether a row was written.
        /// </summary>
        private bool CheckQtxmHj(XmlNode xmlndgcxx, string strNo, string strtablecn, string strtableen, string stritem, double dval, int isheet)
        {
            string strvalue = "";
            double dhj = 0;
            double dtmp = 0;
            bool bcheckok = false;
            XmlNodeList xmlnoes = xmlndgcxx.ChildNodes;
            XmlNodeList xmlnos;
            XmlNode xmlnd = xmlnoes[0];
            XmlNode xmlno;

            // After this loop, xmlnd is the match or the last child; if no name matches, dhj stays
            // 0 and any dval above 0.001 is reported.
            for (int i = 0; i < xmlnoes.Count; i++)
            {
                xmlnd = xmlnoes[i];
                if (xmlnd.LocalName == strtableen)
                    break;
            }
            if (xmlnd.LocalName == strtableen)
            {
                if (xmlnd.HasChildNodes)
                {
                    xmlnoes = xmlnd.ChildNodes;
                    xmlnd = xmlnoes[0];
                    strvalue = xmlnd.LocalName.Trim().ToLower();
                    // The first child's name picks the layout: a name with "bt" after its first
                    // character means header nodes with detail rows under them, otherwise the
                    // children are the detail rows.
                    if (strvalue.IndexOf("bt") > 0)
                    {
                        for (int i = 0; i < xmlnoes.Count; i++)
                        {
                            xmlnd = xmlnoes[i];
                            if (xmlnd.HasChildNodes)
                            {
                                xmlnos = xmlnd.ChildNodes;
                                for (int j = 0; j < xmlnos.Count; j++)
                                {
                                    xmlno = xmlnos[j];
                                    if (xmlno.Attributes.GetNamedItem(stritem) != null)
                                    {
                                        dtmp = 0;
                                        strvalue = xmlno.Attributes.GetNamedItem(stritem).Value.Trim();
                                        dtmp = StrToDouble(strvalue);
                                        dhj = dhj + dtmp;
                                    }
                                }
                            }
                        }
                    }
                    else//mx节点
                    {
                        // Flat layout: detail rows missing stritem are skipped, and values here
                        // are not trimmed before parsing.
                        for (int i = 0; i < xmlnoes.Count; i++)
                        {
                            xmlnd = xmlnoes[i];
                            if (xmlnd.Attributes.GetNamedItem(stritem) != null)
                            {
                                strvalue = xmlnd.Attributes.GetNamedItem(stritem).Value;
                                dtmp = StrToDouble(strvalue);
                                dhj = dhj + dtmp;
                            }
                        }
                    }
                }
            }
            // Example: Jrg headers whose detail rows hold Zhhj 200 and 300 give 500; with dval 500
            // no row is written and false is returned.
            if (Math.Abs(dhj - dval) > 0.001)
            {
                axcelljs.InsertRow(axcelljs.GetRows(isheet), 1, isheet);
                axcelljs.S( 1, axcelljs.GetRows(isheet) - 1, isheet, strNo);
                axcelljs.S( 2, axcelljs.GetRows(isheet) - 1, isheet, strtablecn);
                axcelljs.S( 3, axcelljs.GetRows(isheet) - 1, isheet, dval.ToString());
                axcelljs.S( 4, axcelljs.GetRows(isheet) - 1, isheet, dhj.ToString());
                axcelljs.SetCellTextColor(1, axcelljs.GetRows(isheet) - 1, isheet, axcelljs.FindColorIndex(ColorTranslator.ToWin32(Color.Black),1));
                irowNo = irowNo + 1;
                bcheckok = true;
            }
            // True only when a mismatch row was appended to the sheet.
            return bcheckok;
        }
    }
}
