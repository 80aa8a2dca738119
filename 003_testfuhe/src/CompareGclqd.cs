/*
 * Compares two bill-of-quantities XML files record by record and writes the results into an AxCell
 * grid; the form itself only collects the allowed numeric tolerance. CompareZBFile formats the
 * grid. Compare2xml then writes the title and header rows and calls CompareQdxm once per section.
 * Each call reports records of the first file that are absent from the second, attribute
 * differences on matched records, and then records of the second file that are absent from the
 * first. Which attributes form the matching key, and how the other attributes are compared (as
 * text, or as numbers within the tolerance), comes from Compare.xml beside the executable, loaded
 * in the constructor; DisplayDuoXiang and Displaychange append result rows at the shared row
 * cursor, while CompareZbAndTb instead runs a native check and imports its text output into a
 * second grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Xml.XPath;
namespace testfuhe
{
    public class CompareGclqd : Form
    {
        /// <summary>
        /// Allowed absolute difference for attributes typed double in Compare.xml. It stays 0 until
        /// button1_Click parses a value from wuchaTB, so by default any numeric difference counts;
        /// a failed parse there leaves the previous value in place.
        /// </summary>
        double wucha = 0;
        /// <summary>
        /// Public so the owner can supply the progress bar. CompareZBFile sets its Maximum to 120
        /// and Compare2xml steps it from 10 to 110; if it is never assigned, the first access
        /// throws and CompareZBFile's catch shows the message.
        /// </summary>
        public ProgressBar MessageBar;
        /// <summary>
        /// Rule set read from Compare.xml in the constructor: one element per section name, whose
        /// child elements are named after record attributes, carry ismainkey and type attributes
        /// and hold a display label as text. It stays null when the file is missing.
        /// </summary>
        XmlDocument Comparexmd;
        XPathNavigator Comparenav;
        private Label label1;
        private TextBox wuchaTB;
        private Label label2;
        private Button button1;
        private Label Message;
        private IContainer components;
        /// <summary>
        /// Directory of the running executable; Compare.xml and the 比较结果 result folder are both
        /// resolved against it.
        /// </summary>
        private string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// Clears the grid and gives it 10 rows and 6 columns, with column 0 hidden and columns 1
        /// to 5 sized in 2:3:3:4:4 shares of the printable paper width. Returns false only when a
        /// call inside the try throws, after showing the exception text; failures in the calls
        /// before the try propagate to the caller.
        /// </summary>
        private bool SetCellFormat(AxCELL50Lib.AxCell axcell)
        {
            axcell.ResetContent();
            axcell.SetRows(10, 0);
            axcell.SetCols(6, 0);
            axcell.SetSelectMode(0, 2);
            int left = axcell.PrintGetMargin(0);
            int right = axcell.PrintGetMargin(2);
            int top = axcell.PrintGetMargin(1);
            try
            {
                axcell.ShowPageBreak(0);
                axcell.ShowSheetLabel(0, 0);//隐藏sheet标签
                axcell.ShowSideLabel(0, 0);//隐藏侧边标签
                axcell.ShowTopLabel(0, 0);//隐藏顶端标签
                int width = axcell.PrintGetPaperWidth(0);
                // The printable width is split into 18 units, of which 16 are used (2+3+3+4+4),
                // each less 2 for the borders. Example: paper width 2100 with left and right
                // margins of 100 gives 1900 / 18 = 105 by integer division, minus 2 = 103, so
                // columns 1 to 5 get 206, 309, 309, 412 and 412.
                width = width - left - right;
                //去除边线2像素
                width = width / 18 - 2;
                // Column 0 gets zero width, so all output uses columns 1 to 5.
                axcell.SetColWidth(0, 0, 0, 0);
                axcell.SetColWidth(0, width * 2, 1, 0);
                //位置
                axcell.SetColWidth(0, width * 3, 2, 0);
                //项目
                axcell.SetColWidth(0, width * 3, 3, 0);
                //招标情况
                axcell.SetColWidth(0, width * 4, 4, 0);
                //投标情况
                axcell.SetColWidth(0, width * 4, 5, 0);
                axcell.PrintSetMargin(top, left, 0, 0);

                return true;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Unit-project name (Dwgcmc of the latest Gcxx element met during a traversal). It is
        /// written into column 1 of every result row, so it must be set before DisplayDuoXiang or
        /// Displaychange run.
        /// </summary>
        private string GcMc="";
        //对文件的内容进行符合性检查
        private bool CompareZbAndTb(string zbfile, string tbfile, AxCELL50Lib.AxCell cellErr,int ixmxx)
        {
            // Output file of the native initxmlcmp check; its folder is created on demand.
            string resultfile1 = exepath+"\\比较结果\\符合性检查比较结果.txt";
            if (!Directory.Exists(exepath + "\\比较结果"))
            {
                Directory.CreateDirectory(exepath + "\\比较结果");
            }
            // Deleting any earlier result first makes the File.Exists test after the native call
            // mean that this run produced the file, not that a stale one is left over.
            if (File.Exists(resultfile1))
            {
                File.Delete(resultfile1);
            }
            // The paths go to the native function as char arrays, matching the char[] parameters
            // of its DllImport declaration.
            char[] tc = zbfile.ToCharArray();
            char[] tc1 = tbfile.ToCharArray();
            //对两个文件的具体数值进行符合性检查
            if (initxmlcmp(tc, tc1,ixmxx) == false)
            {
                MessageBox.Show("符合性检查发生错误!!");
                return false;
            }
            // A true return from initxmlcmp is not enough on its own: the method returns true only
            // when the result file was written, and otherwise false with no message.
            if (File.Exists(resultfile1))
            {
                cellErr.ResetContent();
                // Replaces the grid content with the text file and freezes row 1 as a header. For
                // each row from 1 up to GetRows(0) - 1 it then sets the text style and input mode
                // on columns 1 up to GetCols(0) - 1 and fits the row height to its content.
                cellErr.ImportTextFile(1, "", resultfile1, 4);
                cellErr.SetFixedRow(1, 1);
                int wid = 0;
                for (int i = 1; i < cellErr.GetRows(0); i++)
                {
                    for (int j = 1; j < cellErr.GetCols(0); j++)
                    {
                        cellErr.SetCellTextStyle(j, i, 0, 2);
                        cellErr.SetCellInput(j, i, 0, 5);
                    }
                    wid = cellErr.GetRowBestHeight(i);
                    cellErr.SetRowHeight(1, wid, i, 0);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Entry point for the record comparison: resets and formats the grid, runs Compare2xml
        /// between the two files, and fills the progress bar to its 120 maximum. itype only changes
        /// the labels of columns 4 and 5. Any exception from the comparison, including XML load or
        /// XPath errors, is shown in a message box and the method still returns true; only a
        /// formatting failure returns false, and that path skips re-enabling button1.
        /// </summary>
        public bool CompareZBFile(string zbfile1, string zbfile2,AxCELL50Lib.AxCell cell,int itype)
        {
            try
            {
                cell.ResetContent();
                if (SetCellFormat(cell) == false)
                {
                    MessageBox.Show("符合性检查设置cell格式时候发生错误!!");
                    return false;
                }
                MessageBar.Maximum = 120;
                Compare2xml(zbfile1, zbfile2, cell,itype);
                MessageBar.Value = 120;
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
            button1.Enabled = true;
            return true;
        }
        //全是正斜杠
        //标准格式//Gcxx[@Dwgcbh='01']//FywjMx/费用文件明细编码[@Djf_fylbh='05' and @Djf_fylbh='1']
        private bool DisplayDuoXiang(XmlNode cnode, string type, AxCELL50Lib.AxCell cell)
        {
            // Writes one colour-coded row for a record that has no counterpart in the other file,
            // once for each element in Compare.xml with the record's local name that has children.
            // Type 多项 (record only in the first file) is shaded pink and anything else, such as
            // 缺项, green. Compare.xml is reopened from disk on every call.
            XPathDocument comparedoc = new XPathDocument(exepath + "\\Compare.xml");
            XPathNavigator Comparenavigator = comparedoc.CreateNavigator();
            Comparenavigator.MoveToRoot();
            Comparenavigator.MoveToFirstChild();
            // Visits every node of Compare.xml in document order, so a rule element is found
            // wherever it is nested; matching is by local name only.
            do
            {
                if (Comparenavigator.NodeType == XPathNodeType.Element && Comparenavigator.LocalName == cnode.LocalName) 
                {
                    if (Comparenavigator.HasChildren)
                    {
                        XmlNode ChildNode;
                        string cn = Comparenavigator.GetAttribute("cn", "");
                        Comparenavigator.MoveToFirstChild();
                        string keyname = "";
                        string keynum = "";
                        string keymc = "";
                        string xh = "";
                        do
                        {
                            string locname = Comparenavigator.LocalName;
                            string navval = Comparenavigator.Value;
                            string strvalue = "";
                            // Each child of the rule element names an attribute of the record; an
                            // attribute the record lacks contributes an empty value.
                            ChildNode = cnode.Attributes.GetNamedItem(locname);
                            if (ChildNode != null)
                            {
                                strvalue = ChildNode.Value ;
                            }
                            // Only attributes marked ismainkey="1" go into the key text for column
                            // 4. Example: label 序号 with value 3 and label 编码 with value A1 give
                            // "序号:3;编码:A1;".
                            if (Comparenavigator.GetAttribute("ismainkey", "") == "1")
                            {
                                keyname += navval;
                                keynum += navval + ":" + strvalue + ";";
                            }
                            keymc += navval + ":" + strvalue;
                            // The Xh attribute becomes the position in column 2 only when the rule
                            // lists Xh; otherwise that column stays empty. Column 3 is never
                            // written here.
                            if (locname == "Xh")
                            {
                                xh = strvalue;                               
                            }
                        } while (Comparenavigator.MoveToNext());
                        cell.S(1, row, 0, GcMc);
                        cell.S(2, row, 0, xh);
                        cell.S(4, row, 0, keynum);
                        cell.S(5, row, 0, type);
                        if (type == "多项")
                        {
                            for (int j = 1; j < cell.GetCols(0); j++)
                            {
                                cell.SetCellBackColor(j, row, 0, cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(255, 200, 200)), 1));
                            }
                        }
                        else
                        {
                            for (int j = 1; j < cell.GetCols(0); j++)
                            {
                                cell.SetCellBackColor(j, row, 0, cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(200, 255, 200)), 1));
                            }
                        }
                        cell.SetCellAlign(1, row, 0, 33);
                        cell.SetCellAlign(2, row, 0, 33);
                        cell.SetCellAlign(3, row, 0, 33);
                        cell.SetCellAlign(4, row, 0, 33);
                        cell.SetCellAlign(5, row, 0, 33);
                        cell.SetCellTextStyle(1, row, 0, 2);
                        cell.SetCellTextStyle(2, row, 0, 2);
                        cell.SetCellTextStyle(3, row, 0, 2);
                        cell.SetCellTextStyle(4, row, 0, 2);
                        cell.SetCellTextStyle(5, row, 0, 2);
                        cell.SetRowHeight(1, cell.GetRowBestHeight(row), row, 0);
                        row++;
                        // Keeps spare rows below the cursor: once row reaches GetRows(0) - 3, four
                        // rows are inserted at row + 1. Example: with the 10 rows from
                        // SetCellFormat, writing row 6 moves the cursor to 7, and because 7 >= 7
                        // rows are added.
                        if (row >= cell.GetRows(0) - 3)
                        {
                            cell.InsertRow(row + 1, 4, 0);
                        }
                    }
                }
            } while (Comparenavigator.MoveToFollowing(XPathNodeType.All));

            return true;
        }
        /// <summary>
        /// Writes one difference row for a matched record and advances the shared row cursor,
        /// growing the grid the same way as DisplayDuoXiang. Callers pass the second file's values
        /// as laststr (column 4) and the first file's as thisstr (column 5), matching the headers
        /// written by Compare2xml. weizhi is the record's Xh and goes to column 2; the key text
        /// goes to column 3.
        /// </summary>
        private void Displaychange(AxCELL50Lib.AxCell cell, string laststr, string thisstr, string strmainkey,string weizhi)
        {
            cell.S(1, row, 0, GcMc);
            cell.S(2, row, 0, weizhi);
            cell.S(3, row, 0, strmainkey);
            cell.S(4, row, 0, laststr);
            cell.S(5, row, 0, thisstr);
            cell.SetCellAlign(1, row, 0, 33);
            cell.SetCellAlign(2, row, 0, 33);
            cell.SetCellAlign(3, row, 0, 33);
            cell.SetCellAlign(4, row, 0, 33);
            cell.SetCellAlign(5, row, 0, 33);
            cell.SetCellTextStyle(1, row, 0, 2);
            cell.SetCellTextStyle(2, row, 0, 2);
            cell.SetCellTextStyle(3, row, 0, 2);
            cell.SetCellTextStyle(4, row, 0, 2);
            cell.SetCellTextStyle(5, row, 0, 2);
            cell.SetRowHeight(1, cell.GetRowBestHeight(row), row, 0);
            row++;
            if (row >= cell.GetRows(0) - 3)
            {
                cell.InsertRow(row + 1, 4, 0);
            }
        }
        /// <summary>
        /// Shared output cursor for DisplayDuoXiang, Displaychange and CompareQdxm. Compare2xml
        /// resets it to 3 so results start below the title row and the column-header row.
        /// </summary>
        int row = 3;
        /// <summary>
        /// Quotes a value for use inside an XPath predicate, because XPath 1.0 string literals have
        /// no escape character. It uses single quotes when the value contains none, double quotes
        /// when it has single but no double quotes, and otherwise a concat() of pieces. Examples:
        /// A1 becomes 'A1', and O'Neil becomes "O'Neil".
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            // Example with both quote kinds: a'b"c is split at each single quote into
            // concat('a',"'",'b"c'), where the single quote itself travels inside a double-quoted
            // piece.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
        /// <summary>
        /// Locks the cells, draws the grid, and writes the merged title in row 1 and the column
        /// headers in row 2. It then runs CompareQdxm for twelve sections in a fixed order, each
        /// adding its own section header row before its results. Errors surface as exceptions to
        /// CompareZBFile.
        /// </summary>
        private bool Compare2xml(string zbfile1, string zbfile2, AxCELL50Lib.AxCell cell, int itype)
        {
            for (int i = 1; i < cell.GetRows(0); i++)
            {
                for (int j = 1; j < cell.GetCols(0); j++)
                {
                    cell.SetCellInput(j, i, 0, 0);
                }
            }
            // Restarting the cursor lets one form instance run several comparisons; without it,
            // new results would start below the previous run's last row.
            row = 3;
            cell.DrawGridLine(0, 0, cell.GetCols(0), cell.GetRows(0), 0, 2, 3);
            cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(200, 200, 255));
            cell.ShowPageBreak(0);
            cell.SetCellInput(1, 1, 0, 5);
            cell.MergeCells(1, 1, 5, 1);
            cell.SetCellTextStyle(1, 1, 0, 2);
            cell.SetRowHeight(1, 100, 1, 0);
            cell.SetSheetLabel(0, "符合性检查结果");
            cell.ShowPageBreak(0);

            cell.ShowSheetLabel(0, 0);//隐藏sheet标签
            cell.ShowSideLabel(0, 0);//隐藏侧边标签
            cell.ShowTopLabel(2, 0);
            //居中输出
            cell.SetCellAlign(1, 1, 0, 36);
            cell.SetCellAlign(1, 2, 0, 36);
            cell.SetCellAlign(2, 2, 0, 36);
            cell.SetCellAlign(3, 2, 0, 36);
            cell.SetCellAlign(4, 2, 0, 36);
            cell.SetCellAlign(5, 2, 0, 36);
            cell.SetCellInput(1, 2, 0, 5);
            cell.SetCellInput(2, 2, 0, 5);
            cell.SetCellInput(3, 2, 0, 5);
            cell.SetCellInput(4, 2, 0, 5);
            cell.SetCellInput(5, 2, 0, 5);
            cell.S(1, 1, 0, "文件对比");
            cell.SetRowHeight(0, 0, 1, 0);
            cell.S(1, 2, 0, "单位工程");
            cell.S(2, 2, 0, "位置");
            cell.S(3, 2, 0, "项目");
            // itype 1 labels the columns as a tender file (the second path) against a bid file
            // (the first path); any other value labels them as the previous and the current tender
            // file. Column 4 always shows the second file and column 5 the first.
            if (itype == 1)
            {
                cell.S(4, 2, 0, "招标" + Path.GetFileName(zbfile2));
                cell.S(5, 2, 0, "投标" + Path.GetFileName(zbfile1));
            }
            else
            {
                cell.S(4, 2, 0, "上次招标" + Path.GetFileName(zbfile2));
                cell.S(5, 2, 0, "此次招标" + Path.GetFileName(zbfile1));
            }
            cell.SetCellTextStyle(5, 2, 0, 2);
            // Row 2 is only ever enlarged to fit the longer file-name headers, never shrunk.
            if (cell.GetRowHeight(1, 2, 0) < cell.GetRowBestHeight(2))
            {
                cell.SetRowHeight(1, cell.GetRowBestHeight(2), 2, 0);
            }
            cell.SetCellFontSize(1, 1, 0, 15);
            cell.SetFixedRow(1, 2);
            cell.ShowTopLabel(0, 0);
            cell.ShowSideLabel(0, 0);
            MessageBar.Value = 10;
            // Sections given a parent name (QdBt, Csxm1Bt, Csxm2Bt, JrgBt) match the parent record
            // first and its detail records within it; the other sections match detail records
            // directly. The progress value is set before each section and reaches 110 before the
            // last one.
            CompareQdxm(zbfile1, zbfile2, null, "FywjMx", "费用文件明细", "序号", cell);

            MessageBar.Value = 20;
            CompareQdxm(zbfile1, zbfile2, null, "GfsjMx", "规费税金明细", "序号", cell);
            
            MessageBar.Value = 30;
            CompareQdxm(zbfile1, zbfile2, "QdBt", "Qdmx", "分部分项工程量清单", "清单序号", cell);

            MessageBar.Value = 40;
            CompareQdxm(zbfile1, zbfile2, "Csxm1Bt", "Csxm1Mx", "措施项目清单一", "措施序号", cell);

            MessageBar.Value = 50;
            CompareQdxm(zbfile1, zbfile2, "Csxm2Bt", "Csxm2Mx", "措施项目清单二", "措施序号", cell);

            MessageBar.Value = 60;
            CompareQdxm(zbfile1, zbfile2, null, "QtxmMx", "其他项目明细", "", cell);

            MessageBar.Value = 70;
            CompareQdxm(zbfile1, zbfile2, null, "ZljeMx", "其他：暂列金额", "序号", cell);

            MessageBar.Value = 80;
            CompareQdxm(zbfile1, zbfile2, null, "ClzgMx", "其他：材料暂估", "编码", cell);

            MessageBar.Value = 90;
            CompareQdxm(zbfile1, zbfile2, null, "ZygczgMx", "其他：专业暂估", "序号", cell);

            MessageBar.Value = 100;
            CompareQdxm(zbfile1, zbfile2, "JrgBt", "JrgMx", "其他：计日工", "序号", cell);

            MessageBar.Value = 105;
            CompareQdxm(zbfile1, zbfile2, null, "ZcbfwfMx", "其他：总承包服务费", "序号", cell);

            MessageBar.Value = 110;
            CompareQdxm(zbfile1, zbfile2, null,  "FbrgyclMx", "发包人材料供应表", "序号", cell);

            return true;
        }
        /// <summary>
        /// Compares one section of the two files and appends its results under a header row naming
        /// the section and its key column. The first pass walks zbfile1 and looks up each section
        /// record in zbfile2 within the Gcxx that has the same Dwgcbh. It reports 多项 when no record
        /// has equal key attributes, and attribute differences when one does. The second pass walks
        /// zbfile2 and reports 缺项 for records with no counterpart in zbfile1, checking existence
        /// only.
        /// </summary>
        private bool CompareQdxm(string zbfile1, string zbfile2, string FatherName,string Name, string tablename, string mainkeyname, AxCELL50Lib.AxCell cell)
        {
            // Grows the grid before writing the section header, so the header row also has spare
            // rows below it.
            if (row >= cell.GetRows(0) - 3)
            {
                cell.InsertRow(row + 1, 4, 0);
            }
            cell.S(2, row, 0, mainkeyname);
            cell.S(3, row, 0, tablename);
            cell.SetCellInput(1, row, 0, 5);
            cell.SetCellInput(2, row, 0, 5);
            cell.SetCellInput(3, row, 0, 5);
            cell.SetCellInput(4, row, 0, 5);
            cell.SetCellInput(5, row, 0, 5);
            cell.SetCellAlign(1, row, 0, 33);
            cell.SetCellAlign(2, row, 0, 33);
            cell.SetCellAlign(3, row, 0, 33);
            cell.SetCellTextStyle(1, row, 0, 2);
            cell.SetCellTextStyle(2, row, 0, 2);
            cell.SetCellTextStyle(3, row, 0, 2);
            cell.SetCellTextStyle(4, row, 0, 2);
            cell.SetCellTextStyle(5, row, 0, 2);
            cell.SetRowHeight(1, cell.GetRowBestHeight(row), row, 0);
            row++;
            // XmlResolver is set to null on both documents, so external DTDs or entities
            // referenced by the files are not fetched.
            XmlDocument bzdoc = new XmlDocument();
            bzdoc.XmlResolver = null;
            bzdoc.Load(zbfile1);
            XmlDocument compairdoc = new XmlDocument();
            compairdoc.XmlResolver = null;
            compairdoc.Load(zbfile2);
            // Both files are reloaded from disk for every section, which means twelve times per
            // comparison.
            XPathNavigator Bznavigator = bzdoc.CreateNavigator();
            XPathNavigator Comparenavigator = compairdoc.CreateNavigator();
            Bznavigator.MoveToRoot();
            Bznavigator.MoveToFirstChild();
            XmlNode GCXXNode = null;
            string dwgcbh = "";
            bool isevent = true;
            bool isgoon = true;
            // Manual document-order walk: each iteration normally ends with
            // MoveToFollowing(Element). A branch that has already moved the navigator past a
            // subtree clears isevent to skip that step, and clears isgoon when no later node
            // exists.
            do
            {
                isgoon = true;
                isevent = true;
                if (Bznavigator.NodeType == XPathNodeType.Element)
                {
                    string locname = Bznavigator.LocalName;
                    {
                        // Gcxx elements set the unit-project context (GcMc and dwgcbh) used to
                        // label rows and to scope later lookups. Each Gcxx must carry Dwgcmc and
                        // Dwgcbh attributes, or .Value on the null result of GetNamedItem throws.
                        if (locname == "Gcxx")
                        {
                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.LoadXml(Bznavigator.OuterXml);
                            GCXXNode = xmldoc.FirstChild;
                            GcMc = GCXXNode.Attributes.GetNamedItem("Dwgcmc").Value;
                            dwgcbh = GCXXNode.Attributes.GetNamedItem("Dwgcbh").Value;
                        }
                        else if (FatherName != null && locname == FatherName && GCXXNode!=null)
                        {
                            // DoEvents lets the window repaint and the progress bar update while
                            // long sections are processed.
                            System.Windows.Forms.Application.DoEvents();
                            // The key attributes of the parent record are the children of the
                            // FatherName element in Compare.xml that are marked ismainkey='1'.
                            string text = "//" + FatherName + "/*[@ismainkey='1']";
                            XmlNodeList keyList = Comparexmd.SelectNodes(text);
                            // The lookup takes the form //Gcxx[@Dwgcbh=...]//Parent[...], so only
                            // the same unit project in the other file is searched. Example: keys
                            // k1 = 1 and k2 = A under Dwgcbh 01 give
                            // //Gcxx[@Dwgcbh='01']//QdBt[@k1='1' and @k2='A']. With no key rules,
                            // the predicate stays empty and SelectSingleNode throws.
                            string mainkey = "//Gcxx[@Dwgcbh=" + XPathLiteral(dwgcbh) + "]//" + FatherName + "[";
                            string strmainkey = "";
                            for (int index = 0; index < keyList.Count; index++)
                            {
                                XmlNode currentmainkeynode = keyList.Item(index);
                                // GetAttribute returns an empty string for a missing attribute,
                                // never null, so every key is always added. A missing key
                                // attribute therefore yields @k='', which matches only an
                                // attribute that exists and is empty. The rule's label text goes
                                // into strmainkey for column 3.
                                string tempvalue = Bznavigator.GetAttribute(currentmainkeynode.LocalName, "");
                                if (tempvalue != null && true)
                                {
                                    if (index != 0)
                                    {
                                        mainkey += " and ";
                                    }
                                    mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                    strmainkey += currentmainkeynode.FirstChild.Value + ":" + tempvalue + "\n";
                                }
                            }
                            mainkey += "]";
                            XmlNode compairnode = compairdoc.SelectSingleNode(mainkey);
                            if (compairnode == null)//在compairdoc中没有找到具有相同关键属性值的节点--多项
                            {
                                // No counterpart: the parent record is reported once as 多项, and
                                // its detail records are not listed separately because the
                                // navigator then jumps past the whole subtree.
                                XmlDocument zbdoc = new XmlDocument();
                                zbdoc.LoadXml(Bznavigator.OuterXml);
                                XmlNode cnode = zbdoc.FirstChild;
                                DisplayDuoXiang(cnode, "多项", cell);
                                // Moves to the next sibling, or climbs to an ancestor that has
                                // one; climbing past the top with no sibling ends the pass through
                                // isgoon. isevent is cleared so the loop does not also call
                                // MoveToFollowing, which would skip the sibling just reached.
                                while (!Bznavigator.MoveToNext())
                                {//判断Bznavigator能否移动到下个节点
                                    //否则判断能否移动到父节点
                                    if (!Bznavigator.MoveToParent())
                                    {
                                        isgoon = false;
                                        break;
                                    }
                                }
                                isevent = false;
                            }
                            else
                            {
                                // Counterpart found: every non-key attribute listed for the parent
                                // in Compare.xml is compared. Mismatches are collected as
                                // label:value lines, in strvalue for this file and in strvalue1
                                // for the other.
                                string text1 = "//" + FatherName + "/*[@ismainkey='0']";
                                XmlNodeList typelist = Comparexmd.SelectNodes(text1);

                                string Xh = Bznavigator.GetAttribute("Xh", "");
                                string strvalue = "";
                                string strvalue1 = "";
                                for (int indextype = 0; indextype < typelist.Count; indextype++)
                                {
                                    XmlNode currenttypenode = typelist.Item(indextype);
                                    string navtempvalue = Bznavigator.GetAttribute(currenttypenode.LocalName, "");
                                    XmlNode comtempnode = compairnode.Attributes.GetNamedItem(currenttypenode.LocalName);
                                    string comparetempvalue = "";
                                    if (comtempnode != null)
                                    {
                                        comparetempvalue = comtempnode.Value;
                                    }
                                    // Attributes whose rule has no type attribute, or a type other
                                    // than string or double, are not compared.
                                    XmlNode typenode = currenttypenode.Attributes.GetNamedItem("type");
                                    if (typenode != null)
                                    {
                                        string type = typenode.Value;
                                        if (type == "string")
                                        {
                                            if (navtempvalue != comparetempvalue)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                            }
                                        }
                                        else if (type == "double")
                                        {
                                            // double.Parse uses the current culture. A value that
                                            // fails to parse is reported as not numeric and
                                            // counted as 0, so the tolerance test still runs.
                                            // Example: "abc" against "0" yields only the
                                            // not-numeric note, since 0 - 0 is within any
                                            // tolerance. An attribute absent from the other record
                                            // arrives here as "" and also fails to parse.
                                            double d1 = 0;
                                            double d2 = 0;
                                            try
                                            {
                                                d1 = double.Parse(comparetempvalue);
                                            }
                                            catch (System.Exception e1)
                                            {
                                                strvalue1 += currenttypenode.FirstChild.Value + ":'" + comparetempvalue + "'不是数值类型\n\r";
                                            }
                                            try
                                            {
                                                d2 = double.Parse(navtempvalue);
                                            }
                                            catch (System.Exception e2)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":'" + navtempvalue + "'不是数值类型\n\r";
                                            }
                                            // Numbers count as different only when the absolute
                                            // gap exceeds wucha. Example with wucha 0.5: 10.2
                                            // against 10.6 (gap 0.4) is accepted, while 10 against
                                            // 11 (gap 1) is reported.
                                            if (Math.Abs(d1 - d2) > wucha)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                            }
                                        }
                                    }
                                }
                                // A row is written only when this file's side has an entry. A
                                // not-numeric note about the other file alone, with no other
                                // mismatch, therefore does not reach the grid.
                                if (strvalue != "")
                                {
                                    Displaychange(cell, strvalue1, strvalue, strmainkey, Xh);
                                }
                                // Detail records are read from the parent's direct children only.
                                // After this loop the navigator rests on the last child and the
                                // outer MoveToFollowing continues from there, so these children
                                // are not visited again by the Name branch.
                                if (Bznavigator.HasChildren)
                                {
                                    Bznavigator.MoveToFirstChild();
                                    do
                                    {
                                        if (Bznavigator.NodeType == XPathNodeType.Element)
                                        {
                                            string strlocname = Bznavigator.LocalName;
                                            if (strlocname == Name)
                                            {
                                                text = "//" + Name + "/*[@ismainkey='1']";
                                                keyList = Comparexmd.SelectNodes(text);
                                                // The relative .//Name[...] lookup runs on
                                                // compairnode, so a detail record can only match
                                                // inside the matching parent of the other file.
                                                mainkey = ".//" + Name + "[";
                                                strmainkey = "";
                                                for (int index = 0; index < keyList.Count; index++)
                                                {
                                                    XmlNode currentmainkeynode = keyList.Item(index);
                                                    string tempvalue = Bznavigator.GetAttribute(currentmainkeynode.LocalName, "");
                                                    if (tempvalue != null && true)
                                                    {
                                                        if (index != 0)
                                                        {
                                                            mainkey += " and ";
                                                        }
                                                        mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                                        strmainkey += currentmainkeynode.FirstChild.Value + ":" + tempvalue + "\n";
                                                    }
                                                }
                                                mainkey += "]";
                                                XmlNode compairnode1 = compairnode.SelectSingleNode(mainkey);
                                                if (compairnode1 == null)//在compairdoc中没有找到具有相同关键属性值的节点--多项
                                                {
                                                    XmlDocument zbdoc = new XmlDocument();
                                                    zbdoc.LoadXml(Bznavigator.OuterXml);
                                                    XmlNode cnode = zbdoc.FirstChild;
                                                    // Detail records without a match under a matched
                                                    // parent are reported one by one as 多项.
                                                    DisplayDuoXiang(cnode, "多项", cell);
                                                }
                                                else
                                                {

                                                    // Same attribute comparison as for the parent,
                                                    // driven by the detail section's own rules in
                                                    // Compare.xml.
                                                    text1 = "//" + Name + "/*[@ismainkey='0']";
                                                    typelist = Comparexmd.SelectNodes(text1);

                                                    Xh = Bznavigator.GetAttribute("Xh", "");
                                                    strvalue = "";
                                                    strvalue1 = "";
                                                    for (int indextype = 0; indextype < typelist.Count; indextype++)
                                                    {
                                                        XmlNode currenttypenode = typelist.Item(indextype);
                                                        string navtempvalue = Bznavigator.GetAttribute(currenttypenode.LocalName, "");
                                                        XmlNode comtempnode = compairnode1.Attributes.GetNamedItem(currenttypenode.LocalName);
                                                        string comparetempvalue = "";
                                                        if (comtempnode != null)
                                                        {
                                                            comparetempvalue = comtempnode.Value;
                                                        }
                                                        XmlNode typenode = currenttypenode.Attributes.GetNamedItem("type");
                                                        if (typenode != null)
                                                        {
                                                            string type = typenode.Value;
                                                            if (type == "string")
                                                            {
                                                                if (navtempvalue != comparetempvalue)
                                                                {
                                                                    strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                                    strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                                                }
                                                            }
                                                            else if (type == "double")
                                                            {
                                                                double d1 = 0;
                                                                double d2 = 0;
                                                                try
                                                                {
                                                                    d1 = double.Parse(comparetempvalue);
                                                                }
                                                                catch (System.Exception e1)
                                                                {
                                                                    strvalue1 += currenttypenode.FirstChild.Value + ":'" + comparetempvalue + "'不是数值类型\n\r";
                                                                }
                                                                try
                                                                {
                                                                    d2 = double.Parse(navtempvalue);
                                                                }
                                                                catch (System.Exception e2)
                                                                {
                                                                    strvalue += currenttypenode.FirstChild.Value + ":'" + navtempvalue + "'不是数值类型\n\r";
                                                                }
                                                                if (Math.Abs(d1 - d2) > wucha)
                                                                {
                                                                    strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                                    strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                                                }
                                                            }
                                                        }
                                                    }
                                                    if (strvalue != "")
                                                    {
                                                        Displaychange(cell, strvalue1, strvalue, strmainkey, Xh);
                                                    }
                                                }
                                            }
                                        }
                                    } while (Bznavigator.MoveToNext());
                                }
                            }
                        }
                        else if (locname == Name && GCXXNode != null)
                        {
                            // Handles records not consumed by the parent branch, which for
                            // sections without a FatherName means all of them. Each is matched
                            // directly within the same Gcxx of the other file; unmatched ones
                            // become 多项 rows without any subtree skip.
                            System.Windows.Forms.Application.DoEvents();
                            string text = "//" + Name + "/*[@ismainkey='1']";
                            XmlNodeList keyList = Comparexmd.SelectNodes(text);
                            string mainkey = "//Gcxx[@Dwgcbh=" + XPathLiteral(dwgcbh) + "]//" + Name + "[";
                            string strmainkey = "";
                            for (int index = 0; index < keyList.Count; index++)
                            {
                                XmlNode currentmainkeynode = keyList.Item(index);
                                string tempvalue = Bznavigator.GetAttribute(currentmainkeynode.LocalName, "");
                                if (tempvalue != null && true)
                                {
                                    if (index != 0)
                                    {
                                        mainkey += " and ";
                                    }
                                    mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                    strmainkey += currentmainkeynode.FirstChild.Value + ":" + tempvalue + "\n";
                                }
                            }
                            mainkey += "]";
                            XmlNode compairnode = compairdoc.SelectSingleNode(mainkey);
                            if (compairnode == null)//在compairdoc中没有找到具有相同关键属性值的节点--多项
                            {
                                XmlDocument zbdoc = new XmlDocument();
                                zbdoc.LoadXml(Bznavigator.OuterXml);
                                XmlNode cnode = zbdoc.FirstChild;
                                DisplayDuoXiang(cnode, "多项", cell);
                            }
                            else
                            {
                                string text1 = "//" + Name + "/*[@ismainkey='0']";
                                XmlNodeList typelist = Comparexmd.SelectNodes(text1);

                                string Xh = Bznavigator.GetAttribute("Xh", "");
                                string strvalue = "";
                                string strvalue1 = "";
                                for (int indextype = 0; indextype < typelist.Count; indextype++)
                                {
                                    XmlNode currenttypenode = typelist.Item(indextype);
                                    string navtempvalue = Bznavigator.GetAttribute(currenttypenode.LocalName, "");
                                    XmlNode comtempnode = compairnode.Attributes.GetNamedItem(currenttypenode.LocalName);
                                    string comparetempvalue = "";
                                    if (comtempnode != null)
                                    {
                                        comparetempvalue = comtempnode.Value;
                                    }
                                    XmlNode typenode = currenttypenode.Attributes.GetNamedItem("type");
                                    if (typenode != null)
                                    {
                                        string type = typenode.Value;
                                        if (type == "string")
                                        {
                                            if (navtempvalue != comparetempvalue)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                            }
                                        }
                                        else if (type == "double")
                                        {
                                            double d1 = 0;
                                            double d2 = 0;
                                            try
                                            {
                                                d1 = double.Parse(comparetempvalue);
                                            }
                                            catch (System.Exception e1)
                                            {
                                                strvalue1 += currenttypenode.FirstChild.Value + ":'" + comparetempvalue + "'不是数值类型\n\r";
                                            }
                                            try
                                            {
                                                d2 = double.Parse(navtempvalue);
                                            }
                                            catch (System.Exception e2)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":'" + navtempvalue + "'不是数值类型\n\r";
                                            }
                                            if (Math.Abs(d1 - d2) > wucha)
                                            {
                                                strvalue += currenttypenode.FirstChild.Value + ":" + navtempvalue + "\n\r";
                                                strvalue1 += currenttypenode.FirstChild.Value + ":" + comparetempvalue + "\n\r";
                                            }
                                        }
                                    }
                                }
                                if (strvalue != "")
                                {
                                    Displaychange(cell, strvalue1, strvalue, strmainkey, Xh);
                                }
                            }
                        }
                    }
                }
                // Skipped when a branch has already positioned the navigator; otherwise a failed
                // MoveToFollowing means the end of the document.
                if (isevent)
                {
                    if (!Bznavigator.MoveToFollowing(XPathNodeType.Element))
                    {
                        break;
                    }
                }

            } while (isgoon);
            // The second pass walks zbfile2 and reports 缺项 for records with no counterpart in
            // zbfile1, using the same key lookup in reverse. Attribute values are not compared
            // again. GcMc and dwgcbh are taken from zbfile2's Gcxx elements as they are met.
            Comparenavigator.MoveToRoot();
            Comparenavigator.MoveToFirstChild();
            //对方独有的检查
            do
            {
                isgoon = true;
                isevent = true;
                if (Comparenavigator.NodeType == XPathNodeType.Element)
                {
                    string ToC_LocName = Comparenavigator.LocalName;
                    if (ToC_LocName == "Gcxx")
                    {
                        XmlDocument xmldoc = new XmlDocument();
                        xmldoc.LoadXml(Comparenavigator.OuterXml);
                        GCXXNode = xmldoc.FirstChild;
                        GcMc = GCXXNode.Attributes.GetNamedItem("Dwgcmc").Value;
                        dwgcbh = GCXXNode.Attributes.GetNamedItem("Dwgcbh").Value;
                    }
                    else if (FatherName != null && ToC_LocName == FatherName && GCXXNode!=null)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        string text1 = "//" + FatherName + "/*[@ismainkey='1']";
                        XmlNodeList keyList = Comparexmd.SelectNodes(text1);
                        string mainkey = "//Gcxx[@Dwgcbh=" + XPathLiteral(dwgcbh) + "]//" + FatherName + "[";
                        string strmainkey = "";
                        for (int index = 0; index < keyList.Count; index++)
                        {
                            XmlNode currentmainkeynode = keyList.Item(index);
                            string tempvalue = Comparenavigator.GetAttribute(currentmainkeynode.LocalName, "");
                            if (tempvalue != null && true)
                            {
                                if (index != 0)
                                {
                                    mainkey += " and ";
                                }
                                mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                strmainkey += currentmainkeynode.LocalName + ":" + tempvalue + "\n";

                            }
                        }
                        mainkey += "]";
                        // The lookup runs against bzdoc, which holds zbfile1, within the Gcxx of
                        // the same Dwgcbh.
                        XmlNode compairnode = bzdoc.SelectSingleNode(mainkey);
                        if (compairnode == null)
                        {
                            XmlDocument zbdoc = new XmlDocument();
                            zbdoc.LoadXml(Comparenavigator.OuterXml);
                            XmlNode cnode = zbdoc.FirstChild;
                            DisplayDuoXiang(cnode, "缺项", cell);
                            // Same subtree skip as in the first pass: the missing parent is
                            // reported once and its detail records are not listed.
                            while (!Comparenavigator.MoveToNext())
                            {//判断Comparenavigator能否移动到下个节点
                                //否则判断能否移动到父节点
                                if (!Comparenavigator.MoveToParent())
                                {
                                    isgoon = false;
                                    break;
                                }
                            }
                            isevent = false;
                        }
                        else if (Comparenavigator.HasChildren)
                        {
                            // Parent present in both files: only its direct detail records are
                            // checked, each looked up under the matching parent in zbfile1 and
                            // reported as 缺项 if absent.
                            Comparenavigator.MoveToFirstChild();
                            do
                            {
                                if (Comparenavigator.NodeType == XPathNodeType.Element)
                                {
                                    string strlocname = Comparenavigator.LocalName;
                                    if (strlocname == Name)
                                    {
                                        text1 = "//" + Name + "/*[@ismainkey='1']";
                                        keyList = Comparexmd.SelectNodes(text1);
                                        mainkey = ".//" + Name + "[";
                                        for (int index = 0; index < keyList.Count; index++)
                                        {
                                            XmlNode currentmainkeynode = keyList.Item(index);
                                            string tempvalue = Comparenavigator.GetAttribute(currentmainkeynode.LocalName, "");
                                            if (tempvalue != null && true)
                                            {
                                                if (index != 0)
                                                {
                                                    mainkey += " and ";
                                                }
                                                mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                            }
                                        }
                                        mainkey += "]";
                                        // Relative lookup under the matched zbfile1 parent, so a
                                        // detail record found under a different parent does not
                                        // count as a match.
                                        XmlNode compairnode1 = compairnode.SelectSingleNode(mainkey);
                                        if (compairnode1 == null)
                                        {
                                            XmlDocument zbdoc = new XmlDocument();
                                            zbdoc.LoadXml(Comparenavigator.OuterXml);
                                            XmlNode cnode = zbdoc.FirstChild;
                                            DisplayDuoXiang(cnode, "缺项", cell);
                                        }
                                    }
                                }
                            } while (Comparenavigator.MoveToNext());
                        }
                    }
                    else if (ToC_LocName == Name && GCXXNode!=null)
                    {
                        // Detail records not consumed by the parent branch are checked only for
                        // existence in zbfile1 within the same Dwgcbh.
                        System.Windows.Forms.Application.DoEvents();
                        string text1 = "//" + Name + "/*[@ismainkey='1']";
                        XmlNodeList keyList = Comparexmd.SelectNodes(text1);
                        string mainkey = "//Gcxx[@Dwgcbh=" + XPathLiteral(dwgcbh) + "]//" + Name + "[";
                        string strmainkey = "";
                        for (int index = 0; index < keyList.Count; index++)
                        {
                            XmlNode currentmainkeynode = keyList.Item(index);
                            string tempvalue = Comparenavigator.GetAttribute(currentmainkeynode.LocalName, "");
                            if (tempvalue != null && true)
                            {
                                if (index != 0)
                                {
                                    mainkey += " and ";
                                }
                                mainkey += "@" + currentmainkeynode.LocalName + "=" + XPathLiteral(tempvalue);
                                strmainkey += currentmainkeynode.LocalName + ":" + tempvalue + "\n";
                            }
                        }
                        mainkey += "]";
                        XmlNode compairnode = bzdoc.SelectSingleNode(mainkey);
                        if (compairnode == null)
                        {
                            XmlDocument zbdoc = new XmlDocument();
                            zbdoc.LoadXml(Comparenavigator.OuterXml);
                            XmlNode cnode = zbdoc.FirstChild;
                            DisplayDuoXiang(cnode, "缺项", cell);
                        }
                    }
                }
                if (isevent)
                {
                    if (!Comparenavigator.MoveToFollowing(XPathNodeType.Element))
                    {
                        break;
                    }
                }
            } while (isgoon);

            return true;
        }
        /// <summary>
        /// Confirms the tolerance: parses wuchaTB into wucha and closes the form only when
        /// wuchaTB_TextChanged has left Message empty. A failed parse is swallowed, leaving wucha
        /// unchanged, and the message box then repeats the rejected text.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                wucha = double.Parse(wuchaTB.Text);
            }
            catch (System.Exception e1)
            {
                
            }
            if (Message.Text == "")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(wuchaTB.Text + "不是数值类型");
            }
        }

        /// <summary>
        /// Validates every edit of the tolerance box. A non-empty Message is the flag that both
        /// button1_Click and the FormClosing handler test. Example: "0.5" clears it, while "0.5a"
        /// or an empty box sets it.
        /// </summary>
        private void wuchaTB_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                double.Parse(wuchaTB.Text);
                Message.Text = "";
            }
            catch (System.Exception e1)
            {
                Message.Text = "输入的不是数值类型";            
            }
        }
        /// <summary>
        /// Builds the controls, then loads Compare.xml from the executable's directory. When the
        /// file is missing, only a message is shown and Comparexmd stays null, so the form still
        /// opens but any later comparison that reaches a rule lookup throws.
        /// </summary>
        public CompareGclqd()
        {
            InitializeComponent();
            if (File.Exists(exepath + "\\Compare.xml"))
            {
                Comparexmd = new XmlDocument();
                Comparexmd.Load(exepath + "\\Compare.xml");
                Comparenav = Comparexmd.CreateNavigator();
            }
            else
            {
                MessageBox.Show("缺少" + exepath + "\\Compare.xml");
            }
        }

        /// <summary>
        /// Blocks closing by any route, including the title-bar button, while the tolerance text is
        /// not a number.
        /// </summary>
        private void CompareGclqd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Message.Text != "")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Native check used by CompareZbAndTb. It receives the two file paths as char arrays plus
        /// an int, and CompareZbAndTb reads its result from the 比较结果 folder.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("网上招投标符合检查.dll", EntryPoint = "initxmlcmp")]
        static extern bool initxmlcmp(char[] chZb, char[] chTb, int ixmxx);

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: a tolerance box defaulting to "0" with a 元 unit label, an OK button and
        /// a red Message label. The form stays on top and wires TextChanged, Click and FormClosing
        /// to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareGclqd));
            this.label1 = new System.Windows.Forms.Label();
            this.wuchaTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "允许误差";
            // 
            // wuchaTB
            // 
            this.wuchaTB.Location = new System.Drawing.Point(108, 18);
            this.wuchaTB.Name = "wuchaTB";
            this.wuchaTB.Size = new System.Drawing.Size(135, 21);
            this.wuchaTB.TabIndex = 1;
            this.wuchaTB.Text = "0";
            this.wuchaTB.TextChanged += new System.EventHandler(this.wuchaTB_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(259, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "元";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(248, 53);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Message
            // 
            this.Message.AutoSize = true;
            this.Message.ForeColor = System.Drawing.Color.Red;
            this.Message.Location = new System.Drawing.Point(116, 82);
            this.Message.Name = "Message";
            this.Message.Size = new System.Drawing.Size(0, 12);
            this.Message.TabIndex = 4;
            // 
            // CompareGclqd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 79);
            this.Controls.Add(this.Message);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.wuchaTB);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompareGclqd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工程量清单对比误差设置";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CompareGclqd_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
