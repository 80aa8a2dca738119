/*
 * Converts a document to PDF and then rebuilds PDFs with iTextSharp, adding title pages, headers
 * and a bookmark tree. ConvertDocToPdf and Print run a ConvertDoc2Pdf worker on a background
 * thread, pump the UI while waiting on the shared eventX, and can pass the result to
 * EraseWaterMark, which copies every page into a new A4 file and hangs outlines on it. The
 * bookmark tree lives in a TreeView: LoadMuLuFormXml builds its nodes, ParseMulu stores page
 * numbers in each node's ToolTipText, and the page loop stores each created PdfOutline in the
 * node's Tag, so a set Tag also marks the node as used. CreatePDFFromCell and AddPDFFile append
 * spreadsheet controls and existing PDF files to a document and writer the caller has already
 * opened.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using iTextSharp.text.pdf;
namespace BelleTix
{
    /// <summary>
    /// 标共PDF格式公共方法集
    /// </summary>
    public static class PDFConverter
    {

        /// <summary>
        /// Writes the PDF next to the input file, using a progress form created and closed just for
        /// this call, and returns the PDF path that Print builds.
        /// </summary>
        public static string ConvertDocToPdf(ZBMainForm Mform,string strdoc,bool erasewater)
        {
            MessageForm MainMessagef = new MessageForm();
            string outPuttpath = Path.GetDirectoryName(strdoc);
            string tr = Print(Mform,strdoc, outPuttpath, MainMessagef, erasewater);
            MainMessagef.Close();
            return tr;
        }

        /// <summary>
        /// Returns outputfilePath plus the input name with a .pdf extension, e.g. "C:\a\b.doc" with
        /// "C:\out" gives "C:\out\b.pdf"; the wait cursor saved here is put back in the finally
        /// block on every exit, including exceptions.
        /// </summary>
        public static string Print(ZBMainForm Mform, string inPutStrfile, string outputfilePath, MessageForm MainMessageForm,bool erasewatermark)
        {
            Cursor psCursor = Cursor.Current;
            try
            {
                MainMessageForm.SetBackColor(Mform.backcolor);
                MainMessageForm.Text = ZBMainForm.strcaption;
                Cursor.Current = Cursors.WaitCursor;

                Thread.Sleep(100);

                #region 生成PDF
                // Creating the folder here lets the later Directory.Exists test pass for an output
                // path that did not exist before.
                if (!Directory.Exists(outputfilePath))
                {
                    Directory.CreateDirectory(outputfilePath);
                }
                string outPutStrfile = outputfilePath + @"\" + Path.GetFileNameWithoutExtension(inPutStrfile) + ".pdf";
                // An old PDF of the same name is removed so the converter writes a fresh file; a
                // failed delete, such as on a locked file, is swallowed and the conversion still
                // goes ahead.
                try
                {
                    if (File.Exists(outPutStrfile))
                    {
                        File.Delete(outPutStrfile);
                    }
                }
                catch
                {
                }
                // The form is shown only when hidden, so a caller reusing one form for several
                // files keeps the same window.
                if (!MainMessageForm.Visible)
                {
                    MainMessageForm.Show();
                }
                MainMessageForm.TopLevel = true;

                // Top is saved here and restored after the wait loop, so any move of the form
                // during the conversion is undone.
                int BakTop = MainMessageForm.Top;
                Application.DoEvents();
                string r1 = Path.GetFileName(inPutStrfile);
                MainMessageForm.SetMessage("正在转化" + r1 + "为PDF．．．．．．");
                MainMessageForm.SetProgressBarVisible(true);
                MainMessageForm.SetProgressBarMaxValue(100);
                // The bar starts at 1 of 100 and is advanced by a timer-like loop below, not by
                // real conversion progress.
                MainMessageForm.SetProgreeBarValue(1);

                ConvertDoc2Pdf ConvertTopdf = new ConvertDoc2Pdf();
                ConvertTopdf.from = inPutStrfile;
                ConvertTopdf.to = outPutStrfile;
                // If the input file is missing, no conversion runs and the returned path names a
                // PDF that was deleted above or never existed.
                if (File.Exists(inPutStrfile) && Directory.Exists(Path.GetDirectoryName(outPutStrfile)))
                {
                    // The wait loop below ends only when eventX, handed to the worker here,
                    // becomes signaled.
                    ConvertTopdf.eventX = eventX;
                    ConvertTopdf.strcaption = ZBMainForm.strcaption;
                    // Running Convert on another thread leaves the UI thread free to pump
                    // messages; as a background thread it does not keep the process alive on exit.
                    Thread ConvertDoc2PdfThread = new Thread(ConvertTopdf.Convert);
                    ConvertDoc2PdfThread.IsBackground = true;
                    ConvertDoc2PdfThread.Start();
                    int Progressvalue = 1;
                    // Waits in 100 ms slices, pumping messages between them; the bar goes 1, 3, 5
                    // … 99, and when the value reaches 101 it drops back to 1 without being shown,
                    // so a long conversion makes the bar cycle instead of stopping.
                    while (!ConvertTopdf.eventX.WaitOne(100, true))
                    {
                        Application.DoEvents();
                        Progressvalue = Progressvalue + 2;
                        if (Progressvalue < 100)
                        {
                            MainMessageForm.SetProgreeBarValue(Progressvalue);
                        }
                        else
                        {
                            Progressvalue = 1;
                        }
                    }
                    // eventX is a ManualResetEvent and stays signaled until reset; without this
                    // the next Print call's WaitOne would return at once and not wait for its own
                    // conversion.
                    eventX.Reset();
                    MainMessageForm.Top = BakTop;
                    Application.DoEvents();
                    // A failure while rebuilding the PDF shows a message box but Print still
                    // returns the PDF path.
                    if (erasewatermark)
                    {
                        try
                        {
                            EraseWaterMark(Mform.CurrentPjInfo,outPutStrfile, Mform.PdfTree);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    Thread.Sleep(100);
                }
                #endregion
                return outPutStrfile;
            }
            finally
            {
                Cursor.Current = psCursor;
            }
        }

        //删除PDF水印
        public static void EraseWaterMark(ProjectInfo CurrentPjInfo,string strfile, TreeView PdfTree)
        {
            // Rebuilds strfile by copying each page into a new A4 document written to temp.pdf in
            // the same folder, then copies temp.pdf over strfile; an exception before that copy is
            // shown in a message box and leaves strfile as it was.
            try
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                if (document == null)
                {
                    document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4);
                }

                // The new document is written to this file and only copied over strfile after the
                // writer and reader are closed below.
                string tempfile = Path.GetDirectoryName(strfile) + @"\" + "temp.pdf";
                if (File.Exists(tempfile))
                {
                    File.Delete(tempfile);
                }
                PdfWriter outwriter = null;
                try
                {
                    outwriter = PdfWriter.GetInstance(document, new FileStream(tempfile, FileMode.Create));
                }
                catch
                {
                    outwriter = PdfWriter.GetInstance(document, new FileStream(tempfile, FileMode.Create));
                }
                document.Open();
                PdfContentByte content = outwriter.DirectContent;

                // Outlines for nodes whose parent has no outline yet hang from this root.
                PdfOutline root = content.RootOutline;
                PdfReader inputPdfReader = new PdfReader(strfile);
                int inputPageNumber = inputPdfReader.NumberOfPages;

                // Fonts are loaded from the Fonts folder under the parent of the folder
                // FuncLib.SystemFolder returns; "SIMSUN.TTC,0" picks the first face of the
                // collection, and Identity-H with embedding off writes Unicode text such as the
                // Chinese outline titles.
                string windir = FuncLib.SystemFolder();
                DirectoryInfo di = System.IO.Directory.GetParent(windir);
                string fontdir = di.ToString();

                iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\Fonts\SimHei.TTF", "Identity-H", false);

                // Only the first page's size is read; every page is scaled by the ratio of A4
                // width to that width, e.g. a 612-point-wide first page gives 595/612 ≈ 0.97.
                iTextSharp.text.Rectangle psize = inputPdfReader.GetPageSize(1);
                iTextSharp.text.Font itextfont = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\fonts\" + "SIMSUN.TTC,0", "Identity-H", false), 12);
                float width = psize.Width;
                float height = psize.Height;
                // Clearing every Tag makes all tree nodes available again, so outlines left from
                // an earlier run are ignored and each node can receive one outline in this run.
                foreach (TreeNode node in PdfTree.Nodes)
                {
                    node.Tag = null;
                    SetNodeTagNull(node);
                }
                outwriter.PageEvent = new HeaderAndFooterEvent();
                for (int i = 1; i <= inputPageNumber; i++)
                {
                    // Pages 1 and 2 get the First block with PAGE_NUMBER cleared; from page 3 on
                    // the header paragraph is added and PAGE_NUMBER is set true, so the flag is
                    // true only from page 3 onward.
                    if (i == 1 || i == 2)
                    {
                        HeaderAndFooterEvent.PAGE_NUMBER = false;
                        First(document, outwriter);
                    }
                    else
                    {
                        PdfHeader(document, outwriter);
                        HeaderAndFooterEvent.PAGE_NUMBER = true;
                    }
                    PdfImportedPage page = outwriter.GetImportedPage(inputPdfReader, i);
                    // The scale is the output page width over the first input page's width and is
                    // applied to x and y alike, so proportions are kept; the page is placed at the
                    // bottom-left corner.
                    float widths = (float)document.PageSize.Width / (float)psize.Width;
                    content.AddTemplate(page, widths, (float)0, 0, widths, 0, 0);
                    // icurrentpage is static and only increases here, so it keeps counting across
                    // calls.
                    icurrentpage += 1;

                    TreeNode mulu = null;
                    PdfOutline fatheroutline = null;
                    // Each pass finds one unused node whose ToolTipText equals this page number;
                    // setting its Tag at the end of the pass marks it used, so the loop ends once
                    // every node for the page has an outline. If a node and its child both carry
                    // "5", page 5 creates the parent's outline first, since the search checks a
                    // node before its subtree, and then the child's under it.
                    while ((mulu = GetMuluItem(CurrentPjInfo,i.ToString(), PdfTree)) != null)
                    {
                        // A node nests under its parent's outline only if the parent already got
                        // one on this or an earlier page; otherwise it goes to the root, e.g. a
                        // child numbered page 3 under a parent numbered page 8 ends up at top
                        // level.
                        if (mulu.Parent != null)
                        {
                            if (mulu.Parent.Tag != null)
                            {
                                fatheroutline = mulu.Parent.Tag as PdfOutline;
                            }
                            else
                            {
                                fatheroutline = root;
                            }
                        }
                        else
                        {
                            fatheroutline = root;
                        }
                        iTextSharp.text.pdf.PdfDestination destination = new iTextSharp.text.pdf.PdfDestination(2);

                        iTextSharp.text.Paragraph p = new iTextSharp.text.Paragraph(mulu.Text, itextfont);
                        PdfOutline Titleoutline = new PdfOutline(fatheroutline, destination, p);
                        mulu.Tag = Titleoutline;
                    }
                    // NewPage closes the current page so the next imported page and its header
                    // start on a fresh one.
                    document.NewPage();
                }

                // The document and writer are closed before the reader and before the copy, so
                // temp.pdf is complete when it replaces strfile.
                document.Close();
                outwriter.Close();
                inputPdfReader.Close();
                // temp.pdf is copied over strfile with overwrite and then removed, so the rebuilt
                // PDF keeps the original name and path.
                if (File.Exists(tempfile))
                {
                    File.Copy(tempfile, strfile, true);
                    File.Delete(tempfile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Adds an empty title paragraph built by HeaderAndFooterEvent.InsertTitleContent at the
        /// top of the current page, first attaching a HeaderAndFooterEvent as page event when the
        /// writer has none.
        /// </summary>
        private static void PdfHeader(iTextSharp.text.Document doc, iTextSharp.text.pdf.PdfWriter writer)
        {
            string text = string.Empty;
            if (writer.PageEvent == null)
            {
                writer.PageEvent = new HeaderAndFooterEvent();
            }
            text = "";
            doc.Add(HeaderAndFooterEvent.InsertTitleContent(text));
        }
        //首页
        private static void First(iTextSharp.text.Document doc, iTextSharp.text.pdf.PdfWriter writer)
        {
            // Adds an empty paragraph and a page-count line with a blank count, then creates a
            // 100×100 template kept in the static HeaderAndFooterEvent.tpl and places it 240
            // points right of the left margin and 80 points below the top margin; whatever is
            // written into tpl, even after this page, appears at that spot. Called for both page 1
            // and page 2, so the static field ends up holding page 2's template.
            string text = "";
            doc.Add(HeaderAndFooterEvent.InsertTitleContent(text));
            text = "(正文     页,附件 0 页)";
            doc.Add(HeaderAndFooterEvent.InsertTitleContent(text));

            HeaderAndFooterEvent.tpl = writer.DirectContent.CreateTemplate(100, 100);
            writer.DirectContent.AddTemplate(HeaderAndFooterEvent.tpl, doc.Left + 240, doc.Top - 80);
        }

        //运行重载忽略PDF中已经定义的PDF书签
        private static void SetNodeTagNull(TreeNode node)
        {
            // Clears Tag on every descendant, depth first; the caller clears the top-level node
            // itself.
            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode subnode in node.Nodes)
                {
                    subnode.Tag = null;
                    SetNodeTagNull(subnode);
                }
            }
        }
        /// <summary>
        /// Searches depth first, checking each top-level node before its subtree, for the first
        /// node whose ToolTipText equals page and whose Tag is still null, and logs the match to
        /// the log under the project's SavePath; returns null when no such node is left.
        /// </summary>
        public static TreeNode GetMuluItem(ProjectInfo CurrentPjInfo,string page, TreeView PdfTree)
        {
            TreeNode node = null;
            foreach (TreeNode treenode in PdfTree.Nodes)
            {
                if (treenode.ToolTipText == page && treenode.Tag == null)
                {
                    node = treenode;
                    Log.LogPath = CurrentPjInfo.SavePath;
                    Log.WriteLog("成功匹配 ", page + ":" + page + node.Text);
                    return node;
                }
                else
                {
                    node = GetMuluItemLoop(treenode, page);
                    if (node != null)
                    {
                        Log.LogPath = CurrentPjInfo.SavePath;
                        Log.WriteLog("成功匹配 ", page + ":" + page + node.Text);
                        return node;
                    }
                }
            }
            return node;
        }
        //递归
        public static TreeNode GetMuluItemLoop(TreeNode node, string page)
        {
            // Same search as in GetMuluItem but limited to the descendants of node and without
            // logging; node itself is not tested.
            TreeNode Foundnode = null;
            foreach (TreeNode treenode in node.Nodes)
            {
                if (treenode.ToolTipText == page && treenode.Tag == null)
                {
                    Foundnode = treenode;
                    return Foundnode;
                }
                else
                {
                    Foundnode = GetMuluItemLoop(treenode, page);
                    if (Foundnode != null)
                    {
                        return Foundnode;
                    }
                }
            }
            return Foundnode;
        }

        /// <summary>
        /// Returns false without touching tv when the file is missing; otherwise clears tv,
        /// rebuilds it from the XML and always returns true.
        /// </summary>
        public static bool LoadMuLuFormXml(ref TreeView tv, string strfile)
        {
            if (!File.Exists(strfile))
            {
                return false;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver the loader does not fetch external DTDs or entities that the file
            // refers to.
            doc.XmlResolver = null;
            if (File.Exists(strfile))
            {
                doc.Load(strfile);
            }
            // The element read is the sibling after the document's first node, which fits a file
            // that begins with an XML declaration.
            XmlNode root = doc.FirstChild;
            root = root.NextSibling;
            tv.Nodes.Clear();
            // Each child with a "text" attribute becomes a node whose Text and Name are that
            // value; children without it are skipped together with everything under them.
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                XmlNode node = root.ChildNodes[i];
                XmlNode atrr = node.Attributes.GetNamedItem("text");
                if (atrr != null)
                {
                    TreeNode tnode = tv.Nodes.Add(atrr.Value);
                    tnode.Name = atrr.Value;
                    LoadMuLuFormXmlLoop(ref node, ref tnode);
                }
            }
            return true;
        }
        /// <summary>
        /// Copies the element tree below xmnode into node's children by the same "text" rule,
        /// recursing to any depth.
        /// </summary>
        public static void LoadMuLuFormXmlLoop(ref XmlNode xmnode, ref TreeNode node)
        {
            for (int i = 0; i < xmnode.ChildNodes.Count; i++)
            {
                XmlNode node1 = xmnode.ChildNodes[i];
                XmlNode atrr = node1.Attributes.GetNamedItem("text");
                if (atrr != null)
                {
                    TreeNode tnode = node.Nodes.Add(atrr.Value);
                    tnode.Name = atrr.Value;
                    LoadMuLuFormXmlLoop(ref node1, ref tnode);
                }
            }
        }

        //解析目录
        public static bool ParseMulu(TreeView PdfTree, string strmulu, string strmulufile)
        {
            // The text is split on carriage returns only, and the tree is reloaded from the XML
            // first, so page numbers stored by earlier calls are gone.
            string[] Lines = strmulu.Split('\r');
            LoadMuLuFormXml(ref PdfTree, strmulufile);

            for (int i = 0; i < Lines.Length; i++)
            {
                string line = Lines[i];
                // Lines with fewer than two tab-separated fields are logged as errors and skipped;
                // fields after the second are ignored, and the method always returns true.
                if (line != null && line != "")
                {
                    string[] strmulutemp = line.Split('\t');
                    string page = string.Empty;
                    string title = string.Empty;
                    if (strmulutemp.Length >= 2)
                    {
                        page = strmulutemp[0];
                        title = strmulutemp[1];
                        Log.WriteLog("Success", title + ":" + page);
                    }
                    else
                    {
                        Log.WriteLog("error", line + "无法进行目录分解！");
                        continue;
                    }
                    SetMuLuPageNum(PdfTree, page, title);
                }
            }
            return true;
        }
        /// <summary>
        /// Depth first, the first node whose Text occurs inside title receives page as its
        /// ToolTipText and the search stops, e.g. node text "概况" matches title "一、概况"; a node with
        /// empty Text matches any title.
        /// </summary>
        public static bool SetMuLuPageNum(TreeView PdfTree, string title, string page)
        {
            foreach (TreeNode node in PdfTree.Nodes)
            {
                if (title.IndexOf(node.Text) >= 0)
                {
                    node.ToolTipText = page.ToString();
                    return false;
                }
                else
                {
                    if (SetMuLuPageNumloop(node, title, page))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Recursive part of SetMuLuPageNum: returns true as soon as a descendant of node matches
        /// and has been updated, false when none does.
        /// </summary>
        public static bool SetMuLuPageNumloop(TreeNode node, string title, string page)
        {
            foreach (TreeNode subnode in node.Nodes)
            {
                if (title.IndexOf(subnode.Text) >= 0)
                {
                    subnode.ToolTipText = page.ToString();
                    return true;
                }
                else
                {
                    if (SetMuLuPageNumloop(subnode, title, page))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Renders each AxCell control's sheets as iTextSharp tables into the open document, adding
        /// a title with an outline under fatheroutline for the first control only. strTitle,
        /// strTitle2, Align and istartrow are indexed per control and must be at least as long as
        /// myCell, and strTitle needs one entry even when myCell is empty. istartrow[ni] is the
        /// first sheet row printed and is changed in place when a table is split across pages; any
        /// exception shows a message box and ends the rendering.
        /// </summary>
        public static void CreatePDFFromCell(string strlink, PdfOutline fatheroutline, iTextSharp.text.Document document, iTextSharp.text.pdf.PdfWriter writer, AxCELL50Lib.AxCell[] myCell, string[] strTitle, string[] strTitle2, int[] Align, int[] istartrow)
        {
            //istartrow为表格起始行号
            string windir = FuncLib.SystemFolder();
            // Fonts come from the Fonts folder under the parent of the folder FuncLib.SystemFolder
            // returns, as in EraseWaterMark.
            DirectoryInfo di = System.IO.Directory.GetParent(windir);
            string fontdir = di.ToString(); 

            iTextSharp.text.pdf.BaseFont bfTitle = iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\Fonts\SimHei.TTF", "Identity-H", false);
            iTextSharp.text.Font titleFont = new iTextSharp.text.Font(bfTitle, 16);
            iTextSharp.text.pdf.PdfDestination titleDestination = new iTextSharp.text.pdf.PdfDestination(2);
            PdfOutline root = writer.DirectContent.RootOutline;

            iTextSharp.text.Font TableFont = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\fonts\" + "SIMSUN.TTC,0", "Identity-H", false), 12);
            iTextSharp.text.pdf.BaseFont myBasefont = iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\fonts\" + "SIMSUN.TTC,0", "Identity-H", false);
            iTextSharp.text.Font CellFont = new iTextSharp.text.Font(myBasefont, 10);
            iTextSharp.text.pdf.PdfDestination titleitemDestination;
            PdfOutline titleoutline = null;
            // Orientation follows the first control's PrintGetOrient: 0 gives portrait A4,
            // anything else landscape A4; the size applies to the next page started.
            if (myCell.Length != 0)
            {
                if (myCell[0].PrintGetOrient() == 0)
                {
                    document.SetPageSize(iTextSharp.text.PageSize.A4);
                }
                else
                {
                    document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                }
            }

            // A new page is started unless the first title is empty or one of the two listed
            // titles, in which case that section continues on the current page.
            if (strTitle[0] != "（一）投标人基本情况表" && strTitle[0] != "" && strTitle[0] != "系统统计")
            {
                document.NewPage();
            }
            try
            {

                for (int ni = 0; ni < myCell.Length; ni++)
                {
                  
                    if (ni == 0 && strTitle[ni] != "")
                    {
                        iTextSharp.text.Paragraph p = new iTextSharp.text.Paragraph(strTitle[ni], TableFont);
                        p.Alignment = Align[ni];
                        titleitemDestination = new iTextSharp.text.pdf.PdfDestination(2);
                        titleoutline = new PdfOutline(fatheroutline, titleitemDestination, p);
                        try
                        {
                            document.Add(p);
                        }
                        catch
                        {
                            document.Add(p);
                        }
                        // An extra blank paragraph separates the heading from a following subtitle
                        // when one is given.
                        if (strTitle2[ni] != string.Empty)
                        {
                            p = new iTextSharp.text.Paragraph("        ", TableFont);
                            document.Add(p);
                            
                        }
                    }

                    // The subtitle "业绩：" gets one blank line in front of it.
                    if (strTitle2[ni] == "业绩：")
                    {
                        document.Add(new iTextSharp.text.Paragraph("      ", TableFont));
                    }
                    iTextSharp.text.Paragraph p1 = new iTextSharp.text.Paragraph(strTitle2[ni], CellFont);
                    p1.Alignment = 0;
                    try
                    {
                        document.Add(p1);
                    }
                    catch
                    {
                        document.Add(p1);
                    }
                    // Each sheet sets its own page size from its print orientation, and every
                    // sheet after the first starts a new page.
                    for (int n = 0; n < myCell[ni].GetTotalSheets(); n++)
                    {
                        myCell[ni].SetCurSheet(n);
                        if (myCell[ni].PrintGetOrient() == 0)
                        {
                            document.SetPageSize(iTextSharp.text.PageSize.A4);
                        }
                        else
                        {
                            document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                        }
                        if (n != 0)
                        {
                            document.NewPage();
                        }
                        // When column 1, row 1 of sheet 1 holds that text, an outline under
                        // titleoutline is added for each sheet, titled from column 2, row 6 of the
                        // current sheet.
                        if (myCell[ni].GetCellString2(1, 1, 1) == "资格审查资料")
                        {
                            iTextSharp.text.Paragraph p2 = new iTextSharp.text.Paragraph(myCell[ni].GetCellString2(2, 6, n), CellFont);
                            p1.Alignment = 0;
                            iTextSharp.text.pdf.PdfDestination ndestination = new iTextSharp.text.pdf.PdfDestination(2);
                            PdfOutline noutline = new PdfOutline(titleoutline, ndestination, p2);
                        }
                        int Rows = myCell[ni].GetRows(n);
                        int Cols = myCell[ni].GetCols(n);
                        // Column 0 is skipped, so a sheet with Cols 5 yields a 4-column table
                        // whose relative widths are columns 1 to 4 read from row 1; the table
                        // spans 100 percent of the page width.
                        int[] PdfWidths = new int[Cols - 1];
                        for (int i = 1; i < Cols; i++)
                        {
                            PdfWidths[i - 1] = myCell[ni].GetColWidth(1, i, n);
                        }
                        myCell[ni].SetCurSheet(n);
                        // The table holds rows istartrow[ni] to Rows-1, e.g. Rows 20 and start 2
                        // gives 18 rows, and sheet row i is placed at table row i - istartrow[ni].
                        iTextSharp.text.Table table = new iTextSharp.text.Table(Cols - 1, Rows - istartrow[ni]);//编辑器中多了一列行头，所以真正Cols应该-1
                        table.SetWidths(PdfWidths);
                        table.Cellpadding = 3;
                        table.Width = 100;
                        table.AutoFillEmptyCells = false;
                        table.CellsFitPage = true;
                        table.Cellspacing = 2;
                        table.BorderWidth = 0.5F;
                        for (int i = istartrow[ni]; i <= Rows - 1; i++)
                        {
                            for (int j = 1; j < Cols; j++)//和Cols的原因相同2012-8-28
                            {
                                string strcontent = myCell[ni].GetCellString2(j, i, n);
                                float fontsize = myCell[ni].GetCellFontSize(j, i, n);
                                float PicCell_size = myCell[ni].GetDefaultFontSize();
                                // A cell font size of 0 means the cell has no own size, so the
                                // control's default size is used; a new font per cell keeps each
                                // cell's size separate.
                                fontsize = fontsize == 0 ? PicCell_size : fontsize;
                                CellFont = new iTextSharp.text.Font(myBasefont, fontsize);
                                iTextSharp.text.Paragraph TableParagraph = new iTextSharp.text.Paragraph(strcontent, CellFont);
                                //文字风格
                                int fontstylebig16 = myCell[ni].GetCellFontStyle(j, i, n);
                                // The style value is read as bit flags, highest bit first: bit 1
                                // bold, bit 2 italic, bit 3 hyperlink, bit 4 strikeout, and bit 0
                                // or higher bits change nothing. For 6 the inner loop stops at
                                // k=3, k-- gives 2 (italic), 6-4 leaves 2, then k=1 (bold) leaves
                                // 0 and the loop ends. For 0, k becomes -1, the switch is skipped
                                // and (int)(0-0.5) is 0, so the loop also ends.
                                int k;
                                string hyperlink;
                                hyperlink = myCell[ni].GetCellTip(j, i, n);
                                do
                                {
                                    k = 0;
                                    for (k = 0; ; k++)
                                    {
                                        if (fontstylebig16 < System.Math.Pow(2, k)) { break; }
                                    }
                                    k--;
                                    if (k >= 0)
                                    {
                                        switch (k)
                                        {
                                            case 1:
                                                {
                                                    TableParagraph.Font.SetStyle("bold");
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    TableParagraph.Font.SetStyle("italic");
                                                    break;
                                                }
                                            case 3:
                                                {

                                                    // For a link the cell text becomes one red
                                                    // underlined chunk anchored to the cell's tip text,
                                                    // which is also passed with strlink to
                                                    // WriteLink.WriteLinkToFile; it replaces whatever
                                                    // the paragraph held.
                                                    iTextSharp.text.Chunk fu = new iTextSharp.text.Chunk(strcontent, CellFont);
                                                    fu.SetAnchor(hyperlink);
                                                    WriteLink.WriteLinkToFile(strlink, hyperlink);
                                                    fu.Font.SetColor(255, 0, 0);
                                                    fu.Font.SetStyle(iTextSharp.text.Font.UNDERLINE);//设置下划线
                                                    TableParagraph.Clear();
                                                    TableParagraph.Add(fu);
                                                    break;
                                                }
                                              
                                            case 4:
                                                {
                                                    TableParagraph.Font.SetStyle(System.Drawing.FontStyle.Strikeout.ToString());
                                                    break;
                                                }
                                        }
                                    }
                                    fontstylebig16 = (int)(fontstylebig16 - System.Math.Pow(2, k));
                                }
                                while (fontstylebig16 > 0);
                                iTextSharp.text.Cell cell = new iTextSharp.text.Cell(TableParagraph);
                                cell.BorderWidth = 0.5F;
                                cell.UseAscender = true;

                                cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                                // Cells in rows 5 high or less are not added at all, so very low
                                // rows drop out of the table.
                                if (myCell[ni].GetRowHeight(0, i, n) > 5)
                                {
                                    //对齐方式
                                    int CellAlign = myCell[ni].GetCellAlign(j, i, n);
                                    // Alignment uses the same highest-bit-first decoding: bits 0
                                    // to 2 set left, right or center, bits 3 to 5 top, bottom or
                                    // middle; with several horizontal bits the lowest is applied
                                    // last and wins, e.g. 5 sets center and then left.
                                    do
                                    {
                                        k = 0;
                                        for (k = 0; ; k++)
                                        {
                                            if (CellAlign < System.Math.Pow(2, k)) { break; }
                                        }
                                        k--;
                                        if (k >= 0)
                                        {
                                            switch (k)
                                            {
                                                case 0:
                                                    {
                                                        cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT; //水平靠左
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT; //水平靠右
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        cell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;//水平居中
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_TOP; //垂直靠上
                                                        break;
                                                    }
                                                case 4:
                                                    {
                                                        cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_BOTTOM; //垂直靠下
                                                        break;
                                                    }
                                                case 5:
                                                    {
                                                        cell.VerticalAlignment =iTextSharp.text.Element.ALIGN_MIDDLE; //垂直居中
                                                        break;
                                                    }
                                                default:
                                                    {
                                                        break;
                                                    }
                                            }
                                        }
                                        CellAlign = (int)(CellAlign - System.Math.Pow(2, k));
                                    }
                                    while (CellAlign > 0);
                                    //对齐处理
                                    cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                                    //以下为合并处理
                                    int startCol = 0;
                                    int startRow = 0;
                                    int endCol = 0;
                                    int endRow = 0;

                                    // A nonzero return means (j, i) lies in a merged range; only
                                    // its top-left cell is added, with Rowspan and Colspan taken
                                    // from the range, e.g. columns 2 to 4 on one row give Colspan
                                    // 3, and the other covered cells are skipped because the span
                                    // fills their place.
                                    if (myCell[ni].GetMergeRange(j, i, ref startCol, ref startRow, ref endCol, ref endRow) != 0)
                                    {
                                        if (i == startRow & j == startCol)
                                        {
                                            if (endRow - startRow + 1 > 1) { cell.Rowspan = endRow - startRow + 1; }
                                            if (endCol - startCol + 1 > 1) { cell.Colspan = endCol - startCol + 1; }
                                            try
                                            {
                                                table.AddCell(cell, i - istartrow[ni], j - 1);
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.Message);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            table.AddCell(cell, i - istartrow[ni], j - 1);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message);
                                        }
                                    }
                                }
                            }
                            // After each row past the first, if the table would not fit with a
                            // 50-point margin, the new row is removed, the rest is written,
                            // istartrow[ni] moves to this row and i-- rebuilds it as row 0 of the
                            // emptied table on a new page. Example: with start 2 and row 30
                            // overflowing, rows 2 to 29 are written and the next table starts at
                            // row 30.
                            if (i > istartrow[ni] && !writer.FitsPage(table, 50))
                            {
                                table.DeleteRow(i - istartrow[ni]);
                                document.Add(table);
                                istartrow[ni] = i;
                                if (myCell[ni].PrintGetOrient() == 0)
                                {
                                    document.SetPageSize(iTextSharp.text.PageSize.A4);
                                }
                                else
                                {
                                    document.SetPageSize(iTextSharp.text.PageSize.A4.Rotate());
                                }
                                document.NewPage();
                                table.DeleteAllRows();
                                i--;
                            }
                        }
                        // The rows left after the last split are written once the sheet is
                        // finished.
                        document.Add(table);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
        /// <summary>
        /// Appends every page of pdffile to the open document at that page's rotated size; a
        /// missing file returns silently and other errors show a message box. On the first page it
        /// creates fatheroutline under root with fatherTitle when the caller passed null, handing
        /// it back through ref so later files reuse it, then adds an outline titled Title under it.
        /// </summary>
        public static void AddPDFFile(string pdffile, iTextSharp.text.pdf.PdfWriter writer, iTextSharp.text.Document document, ref  PdfOutline fatheroutline, PdfOutline root, string fatherTitle, string Title)
        {
            if (!File.Exists(pdffile))
            {
                return;
            }
            try
            {
                String windir = FuncLib.SystemFolder();
                DirectoryInfo di = System.IO.Directory.GetParent(windir);
                String fontdir = di.ToString(); 
                iTextSharp.text.Font titleFont = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(fontdir + @"\fonts\" + "SIMSUN.TTC,0", "Identity-H", false), 12);
                PdfReader inputPdfReader = new PdfReader(pdffile);
                int inputPageNumber = inputPdfReader.NumberOfPages;
                iTextSharp.text.Rectangle psize = inputPdfReader.GetPageSize(1);
                float width = psize.Width;
                float height = psize.Height;
                PdfContentByte content = writer.DirectContent;
                // The page size is set before NewPage so each new page matches the incoming page,
                // e.g. a 595×842 page rotated 90 degrees yields an 842×595 page.
                for (int pp = 1; pp <= inputPageNumber; pp++)
                {
                    psize = inputPdfReader.GetPageSizeWithRotation(pp);

                    document.SetPageSize(psize);
                    document.NewPage();
                    if (pp == 1)
                    {
                        if (fatheroutline == null)
                        {
                            iTextSharp.text.Paragraph p1 = new iTextSharp.text.Paragraph(fatherTitle, titleFont);
                            iTextSharp.text.pdf.PdfDestination ndestination = new iTextSharp.text.pdf.PdfDestination(2);
                            fatheroutline = new PdfOutline(root, ndestination, p1);
                        }
                        {
                            iTextSharp.text.Paragraph p = new iTextSharp.text.Paragraph(Title, titleFont);
                            iTextSharp.text.pdf.PdfDestination titleDestination = new iTextSharp.text.pdf.PdfDestination(2);
                            //挂接书签到父节点
                            PdfOutline fuckoutline = new PdfOutline(fatheroutline, titleDestination, p);
                        }
                    }
                    PdfImportedPage processitem = writer.GetImportedPage(inputPdfReader, pp);
                    int rotation = inputPdfReader.GetPageRotation(pp);
                    // For 90 degrees the matrix maps (x, y) to (y, H − x) and for 270 to (W − y,
                    // x), using the rotated height H or width W, so the content fills the rotated
                    // page; for a 595×842 page at 90 degrees, corner (595, 0) goes to (0, 0) and
                    // (0, 842) to (842, 595). Other rotations, such as 180, are placed without any
                    // transform.
                    if (rotation == 90 || rotation == 270)
                    {
                        if (rotation == 90)
                        {
                            content.AddTemplate(processitem, 0, -1F, 1F, 0, 0, inputPdfReader.GetPageSizeWithRotation(pp).Height);
                        }
                        if (rotation == 270)
                        {
                            content.AddTemplate(processitem, 0, 1f, -1F, 0, inputPdfReader.GetPageSizeWithRotation(pp).Width, 0);
                        }
                    }
                    else
                    {
                        content.AddTemplate(processitem, 1F, 0, 0, 1F, 0, 0);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Returns the outline stored on the first node, depth first, whose ToolTipText equals page
        /// and whose Tag is set, or null if there is none; GetFatheroutlineLoop gives the same
        /// result.
        /// </summary>
        public static PdfOutline GetFatheroutline(TreeView PdfTree, string page)
        {
            return GetFatheroutlineNodes(PdfTree.Nodes, page);
        }
        public static PdfOutline GetFatheroutlineLoop(TreeView PdfTree, string page)
        {
            return GetFatheroutlineNodes(PdfTree.Nodes, page);
        }
        /// <summary>
        /// Checks each node before its children, so a matching parent wins over a matching child.
        /// </summary>
        private static PdfOutline GetFatheroutlineNodes(TreeNodeCollection nodes, string page)
        {
            foreach (TreeNode treenode in nodes)
            {
                if (treenode.ToolTipText == page && treenode.Tag != null)
                {
                    return treenode.Tag as PdfOutline;
                }
                PdfOutline found = GetFatheroutlineNodes(treenode.Nodes, page);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        /// <summary>
        /// Counts pages imported by EraseWaterMark across all calls; it starts at 1 and is not
        /// reset here.
        /// </summary>
        public static int icurrentpage = 1;
        /// <summary>
        /// Shared by every Print call and handed to each ConvertDoc2Pdf worker; it starts
        /// unsignaled and Print resets it after each wait.
        /// </summary>
        private static ManualResetEvent eventX = new ManualResetEvent(false);
    }
}
