/*
 * Compares two bill-of-quantities XML files section by section and writes every difference into a
 * Cell grid control, and also shows a small dialog in which the user sets the money tolerance for
 * numeric fields. CompareZBFile formats the grid through SetCellFormat and then calls Compare2xml.
 * Compare2xml writes the title and column headers, then calls CompareQdxm once for each section.
 * CompareQdxm makes two passes. The first walks zbfile1, listing items absent from zbfile2 as 多项
 * and items whose non-key fields differ as change rows. The second walks zbfile2 and lists items
 * absent from zbfile1 as 缺项. All rows go through DisplayDuoXiang or Displaychange, which share the
 * row counter, the current unit name GcMc, the tolerance wucha and the field configuration loaded
 * from Compare.xml. CompareZbAndTb separately runs a native check and loads its text result into a
 * second grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using AxCELL50Lib;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace testfuhe
{
    /// <summary>
    /// Serves both as the tolerance dialog and as the object that runs the comparisons, so the
    /// wucha value accepted by button1_Click is the one the same instance later uses in
    /// CompareQdxm. MessageBar is public and InitializeComponent does not create it. It must be
    /// assigned before CompareZBFile runs; otherwise the first access throws, and CompareZBFile's
    /// catch shows the error.
    /// </summary>
    class CompareGclqd:System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds the tolerance text. The designer sets it to "0", and every change is parsed by
        /// wuchaTB_TextChanged to keep Message up to date.
        /// </summary>
        private System.Windows.Forms.TextBox wuchaTB;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Confirm button of the tolerance dialog; CompareZBFile also sets it enabled once a
        /// comparison ends.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Money tolerance in yuan taken from wuchaTB; 0 lists every numeric difference.
        /// </summary>
        private double wucha = 0;
       
        /// <summary>
        /// Progress bar driven by CompareZBFile and Compare2xml with a maximum of 120; this form
        /// only writes to it and never reads it back.
        /// </summary>
        public System.Windows.Forms.ProgressBar MessageBar;
       
        /// <summary>
        /// Native check over two files, passed as character arrays of their paths, plus the ixmxx
        /// value. CompareZbAndTb deletes the result text file before this call and imports it only
        /// if the file exists afterwards; a false return stops it before any import.
        /// </summary>
        [DllImport("网上招投标符合检查.dll")]
        private static extern bool initxmlcmp(char[] chZb, char[] chTb, int ixmxx);
		//定义运行目录
		private string exepath=System.IO.Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// Field configuration from Compare.xml. For each item element name it lists one child per
        /// compared attribute. The child's ismainkey of 1 or 0 marks key or value fields, its type
        /// of string or double picks the comparison, and its first child text is the caption shown
        /// in the grid.
        /// </summary>
        private XmlDocument Comparexmd;
        private XPathNavigator Comparenav;
        /// <summary>
        /// 项目行数
        /// </summary>
        private int row = 3;
        /// <summary>
        /// 工程名称
        /// </summary>
        private string GcMc = "";


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Red validation label. Its text is empty exactly when wuchaTB holds a parsable number,
        /// and button1_Click and the FormClosing handler read that emptiness as the validity flag.
        /// </summary>
        private System.Windows.Forms.Label Message;

        /// <summary>
        /// Builds the controls first, then loads the field configuration from the executable's
        /// folder once for the life of the form.
        /// </summary>
        public CompareGclqd()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Without Compare.xml, Comparexmd stays null and every section comparison that queries
            // it throws.
            if (File.Exists(exepath + "\\Compare.xml"))
            {
                Comparexmd = new System.Xml.XmlDocument();
   
                // A malformed Compare.xml makes Load throw here, so the form is not constructed at
                // all. A missing file only shows a message.
                Comparexmd.Load(exepath + "\\Compare.xml");
                Comparenav = Comparexmd.CreateNavigator();
            }
            else
            {
                MessageBox.Show("缺少" + exepath + "\\Compare.xml");
            }
        }

        /// <summary>
        /// 生成XPath字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string XPathLiteral(string value)
        {
            // Builds an XPath string literal that is valid for any text by choosing the quote
            // style. "Ab" becomes 'Ab' and "it's" becomes "it's" in double quotes. A value holding
            // both quote kinds, such as a'b"c, is split at each single quote into
            // concat('a',"'",'b"c').
            if (value.IndexOf('\'') < 0)
            {
                return "'" + value + "'";
            }
            if (value.IndexOf('"') < 0)
            {
                return "\"" + value + "\"";
            }
            // Each single quote closes the current single-quoted piece, emits a double-quoted "'"
            // and opens a new single-quoted piece, so the pieces joined by concat give back the
            // original text.
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// 设置Cell显示样式函数
        /// </summary>
        /// <param name="axcell"></param>
        /// <returns></returns>
        private bool SetCellFormat(AxCELL50Lib.AxCell axcell)
        {
            //清空单元格
            axcell.ResetContent();
            //设置行数
            axcell.SetRows(10, 0);
            //设置列数
            axcell.SetCols(6, 0);
            // Everything before the try block runs unguarded, so an exception from ResetContent,
            // SetRows, SetCols or this call reaches CompareZBFile's catch instead of the message
            // and false return below.
            axcell.SetSelectMode(0, 2);
            // Margins are read before the page settings change and written back afterwards. Top
            // and left keep their values, while the other two are set to 0.
            int left = axcell.PrintGetMargin(0);
            int rt = axcell.PrintGetMargin(2);
			int tp= axcell.PrintGetMargin(1);
            try
			{
                axcell.ShowPageBreak(0);
                axcell.ShowSheetLabel(0, 0);
                axcell.ShowSideLabel(0, 0);
                axcell.ShowTopLabel(0, 0);
                int w;
                // Splits the printable width into 18 units and keeps two units less per unit-width
                // as a margin. With paper width 2100 and margins 200 and 100, the printable width
                // is 1800, 1800 / 18 = 100, and w = 98.
                w = axcell.PrintGetPaperWidth(0);
                w = w - left - rt;
                w = (w / 18) - 2;
                // Column 0 gets width 0. Columns 1 to 5 get 2w, 3w, 3w, 4w and 4w, which is 16 of
                // the 18 units; with w = 98 that is 196, 294, 294, 392 and 392.
                axcell.SetColWidth(0, 0, 0, 0);

                axcell.SetColWidth(0, w * 2, 1, 0);
                axcell.SetColWidth(0, w * 3, 2, 0);
                axcell.SetColWidth(0, w * 3, 3, 0);
                axcell.SetColWidth(0, w * 4, 4, 0);
                axcell.SetColWidth(0, w * 4, 5, 0);
                // Written only after the layout is done, using the two margins read at the start,
                // so the width computation above still sees the original right margin.
                axcell.PrintSetMargin(tp, left, 0, 0);

                return true;
            }
            catch (System.Exception e)
            {
                // Any failure while laying out the page is shown here, and the false return makes
                // CompareZBFile show its own message and skip the comparison.
                System.Windows.Forms.MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 符合性检查调用函数
        /// </summary>
        /// <param name="zbfile">招标文件</param>
        /// <param name="tbfile">投标文件</param>
        /// <returns></returns>
        private bool CompareZbAndTb(string zbfile, string tbfile, AxCELL50Lib.AxCell cellErr, int ixmxx)
        {
            // Fixed result path under the executable's folder. The folder is created if needed and
            // any old result is deleted, so the existence test after the native call reflects only
            // this run.
            string Errfile = exepath + "\\比较结果\\符合性检查比较结果.txt";
            if (!Directory.Exists(exepath + "\\比较结果"))
            {
                Directory.CreateDirectory(exepath + "\\比较结果");
            }
            if (File.Exists(Errfile))
            {
                File.Delete(Errfile);
            }

            // Paths go to the native call as plain character arrays taken straight from the
            // strings.
            char[] chZb = zbfile.ToCharArray();
            char[] chTb = tbfile.ToCharArray();
            if (!initxmlcmp(chZb, chTb, ixmxx))
            {
                System.Windows.Forms.MessageBox.Show("符合性检查发生错误!!");
                return false;
            }

            // The native call can succeed without writing a file; in that case the method returns
            // false and the grid is left unchanged.
            if (File.Exists(Errfile))
            {
                cellErr.ResetContent();
                // The imported first row becomes the fixed header. The loops then style the rest
                // and fit each row's height to its text.
                cellErr.ImportTextFile(1, "", Errfile, 4);
                cellErr.SetFixedRow(1, 1);
                int h = 0;
                // The loops run from 1 up to one less than the counts GetRows(0) and GetCols(0)
                // return, the same bounds every grid loop in this class uses.
                for (int i = 1; i < cellErr.GetRows(0); i++)
                {
                    for (int j = 1; j < cellErr.GetCols(0); j++)
                    {
                        // These are the style and input values Compare2xml gives its header rows,
                        // applied here to every imported cell.
                        cellErr.SetCellTextStyle(j, i, 0, 2);
                        cellErr.SetCellInput(j, i, 0, 5);
                    }
                    // Each row's height is fitted after its cells are styled, because the style
                    // can change how much height the text needs.
                    h = cellErr.GetRowBestHeight(i);
                    cellErr.SetRowHeight(1, h, i, 0);
                }

                return true;

            }
            else
            {
                return false;
            }
        }

     
        /// <summary>
        /// 招标标书符合性检查
        /// </summary>
        /// <param name="zbfile1">对比文件</param>
        /// <param name="zbfile2">被对比文件</param>
        /// <param name="cell"></param>
        /// <param name="itype"></param>
        /// <returns></returns>
        public bool CompareZBFile(string zbfile1, string zbfile2,AxCELL50Lib.AxCell cell,int itype)
        {
            // One catch covers both formatting and comparison. The method returns false only when
            // SetCellFormat reports failure; after an exception it shows the message and still
            // returns true.
            try
            {
                // The grid is cleared here and again inside SetCellFormat before the row and
                // column counts are reset to 10 by 6.
                cell.ResetContent();
                if (!SetCellFormat(cell))
                {
                    System.Windows.Forms.MessageBox.Show("符合性检查设置cell格式时候发生错误!!");
                    return false;
                }
                // Compare2xml steps the bar from 10 to 110, so this maximum leaves the last 10 for
                // the line after the comparison.
                MessageBar.Maximum = 120;

                // Compare2xml's result is not checked; any failure inside it arrives as an
                // exception at the catch below.
                Compare2xml(zbfile1, zbfile2, cell,itype);
                MessageBar.Value = 120;
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            // Re-enabled whether or not the comparison succeeded.
            this.button1.Enabled = true;
            return true;
        }

        /// <summary>
        /// 显示明细函数
        /// </summary>
        /// <param name="cnode">项目节点</param>
        /// <param name="type">明细类型</param>
        /// <param name="cell">表格对象</param>
        /// <returns>成功true,失败false</returns>
        private bool DisplayDuoXiang(XmlNode cnode, string type, AxCELL50Lib.AxCell cell)
        {
            //读入显示项目配置文件
            XPathDocument mydoc = new XPathDocument(exepath + "\\Compare.xml");
            // Reads Compare.xml from disk again on every call, separately from Comparexmd, and
            // walks it with its own navigator so the caller's navigators are not moved.
            XPathNavigator nav = mydoc.CreateNavigator();
            string value;
            string key;
            string keyvalue;
            String irow;
            //定位到根
            nav.MoveToRoot();
            // The walk goes through every node of the configuration in document order. Each config
            // element that matches the item's name and has children writes one row, so duplicate
            // config elements give duplicate rows.
            nav.MoveToFirstChild();
            do
            {
                // Matches the config element whose name equals the item's element name. Its
                // children give the attribute list, captions and key flags used for this row.
                if ((nav.NodeType == XPathNodeType.Element) && (nav.LocalName == cnode.LocalName) && (nav.HasChildren))
                {
                    value = nav.GetAttribute("cn", "");
                    // Steps into the matched config element. The inner loop walks its children
                    // with MoveToNext and leaves the navigator on the last child, and
                    // MoveToFollowing then resumes after that subtree.
                    nav.MoveToFirstChild();
                    key = "";
                    keyvalue = "";
                    string allvalue = "";
                    irow = "";
                    do
                    {
                        //获得当前结点名称
                        string cName = nav.LocalName;
                        //取得当前节点内容
                        string cValue = nav.Value;
                        string tmpstr = "";
                        //取节点属性
                        XmlNode anode = cnode.Attributes.GetNamedItem(cName);
                        if (anode != null)
                        {
                            tmpstr = anode.Value;
                        }
                        //显示主键
                        if (nav.GetAttribute("ismainkey", "") == "1")
                        {
                            key += cValue;
                            // Builds the key text as caption:value; for each key field. A field
                            // captioned X with value 5 adds X:5;, and this text goes into column
                            // 4.
                            keyvalue += cValue + ":" + tmpstr + ";";
                        }
                        allvalue += cValue + ":" + tmpstr;
                        // The Xh attribute is written as the item's position in column 2.
                        if (cName == "Xh")
                        {
                            irow = tmpstr;
                        }

                    } while (nav.MoveToNext());
                    // Column 1 gets the unit name most recently set by CompareQdxm, column 2 the
                    // Xh value, column 4 the key text and column 5 the type, while column 3 stays
                    // empty for these rows.
                    cell.S(1, this.row, 0, this.GcMc);
                    cell.S(2, this.row, 0, irow);
                    cell.S(4, this.row, 0, keyvalue);
                    cell.S(5, this.row, 0, type);
                    // 多项 rows (only in zbfile1) are shaded pink; all other types are shaded green.
                    if (type == "多项")
                    {
                        for (int i = 1; i < cell.GetCols(0); i++)
                        {
                            // FindColorIndex converts the RGB colour to a grid colour index, and
                            // the loop paints columns 1 up to the last column of this row.
                            cell.SetCellBackColor(i, this.row, 0, cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(255, 200, 200)), 1));
                        }
                    }
                    else
                    {
                        for (int i = 1; i < cell.GetCols(0); i++)
                        {
                            cell.SetCellBackColor(i, this.row, 0, cell.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(200, 255, 200)), 1));
                        }
                    }
                    // Alignment 33 and text style 2 are the values every data row uses, while the
                    // column headers use alignment 36.
                    cell.SetCellAlign(1, this.row, 0, 33);
                    cell.SetCellAlign(2, this.row, 0, 33);
                    cell.SetCellAlign(3, this.row, 0, 33);
                    cell.SetCellAlign(4, this.row, 0, 33);
                    cell.SetCellAlign(5, this.row, 0, 33);
                    //设置字体样式
                    cell.SetCellTextStyle(1, this.row, 0, 2);
                    cell.SetCellTextStyle(2, this.row, 0, 2);
                    cell.SetCellTextStyle(3, this.row, 0, 2);
                    cell.SetCellTextStyle(4, this.row, 0, 2);
                    cell.SetCellTextStyle(5, this.row, 0, 2);
                    // The height is fitted after all the text is in, so multi-field key text wraps
                    // without being cut off.
                    cell.SetRowHeight(1, cell.GetRowBestHeight(this.row), this.row, 0);
                    this.row++;
                    // Keeps at least three spare rows below the write position. With 10 rows,
                    // reaching row 7 inserts 4 rows after row 8, giving 14.
                    if (this.row >= cell.GetRows(0)-3)
                    {
                        cell.InsertRow(this.row + 1, 4, 0);
                    }
                }
                
                
            } while (nav.MoveToFollowing(XPathNodeType.All));
            // Always returns true; an item with no matching config element writes nothing and
            // leaves the row counter unchanged.
            return true;
        }

        /// <summary>
        /// Writes one changed-item row. Column 2 is the position, 3 the key text, 4 the earlier
        /// values and 5 the current values. It advances this.row and grows the grid as
        /// DisplayDuoXiang does.
        /// </summary>
        private void Displaychange(AxCELL50Lib.AxCell cell,string laststr,string thisstr,string strmainkey,string weizhi)
        {

            // GcMc comes from whichever file's pass is currently running in CompareQdxm, so a
            // change row shows the unit name from zbfile1.
            cell.S(1, this.row, 0, this.GcMc);
            cell.S(2, this.row, 0, weizhi);
            cell.S(3, this.row, 0, strmainkey);
            cell.S(4, this.row, 0, laststr);
            cell.S(5, this.row, 0, thisstr);
            cell.SetCellAlign(1, this.row, 0, 33);
            cell.SetCellAlign(2, this.row, 0, 33);
            cell.SetCellAlign(3, this.row, 0, 33);
            cell.SetCellAlign(4, this.row, 0, 33);
            cell.SetCellAlign(5, this.row, 0, 33);
            //设置字体样式
            cell.SetCellTextStyle(1, this.row, 0, 2);
            cell.SetCellTextStyle(2, this.row, 0, 2);
            cell.SetCellTextStyle(3, this.row, 0, 2);
            cell.SetCellTextStyle(4, this.row, 0, 2);
            cell.SetCellTextStyle(5, this.row, 0, 2);
            // Same height fitting and row growth as DisplayDuoXiang, so both kinds of row can be
            // mixed within one section without overwriting each other.
            cell.SetRowHeight(1, cell.GetRowBestHeight(this.row), this.row, 0);
            this.row++;
            if (this.row >= cell.GetRows(0)-3)
            {
                cell.InsertRow(this.row + 1, 4, 0);
            }

	
        }

        /// <summary>
        /// 工程量清单符合性数据比较
        /// </summary>
        /// <param name="zbfile1"></param>
        /// <param name="zbfile2"></param>
        /// <returns></returns>
        private bool Compare2xml(string zbfile1, string zbfile2, AxCELL50Lib.AxCell cell,int itype)
        {
            //设置所有单元格不读技术
            for (int i = 1; i < cell.GetRows(0); i++)
            {
                for (int j = 1; j < cell.GetCols(0); j++)
                {
                    // Every cell gets input mode 0 first; the header rows are then switched to
                    // mode 5 below.
                    cell.SetCellInput(j, i, 0, 0);
                }
            }
            // Reset so a second comparison on the same form starts writing below the headers
            // again.
            this.row = 3;
            // Grid lines are drawn over the grid size as it stands at this point, before any rows
            // are inserted.
            cell.DrawGridLine(0, 0, cell.GetCols(0),cell.GetRows(0),0, 2, 3); 
            
            // Sets the background colour the grid uses for read-only cells.
            cell.RdonlyCellColor = ColorTranslator.ToWin32(Color.FromArgb(200, 200, 255));
			cell.ShowPageBreak(0);
            // Row 1 becomes the title: a single cell merged across columns 1 to 5 and set to input
            // mode 5 like the header row.
            cell.SetCellInput(1, 1, 0, 5);
            cell.MergeCells(1, 1, 5, 1);
            cell.SetCellTextStyle(1, 1, 0, 2);
            cell.SetRowHeight(1, 100, 1, 0);
            
            cell.SetSheetLabel(0, "符合性检查结果");
            cell.ShowPageBreak(0);
            cell.ShowSheetLabel(0, 0);
            cell.ShowSideLabel(0, 0);
            cell.ShowTopLabel(2, 0);

            // Alignment 36 is used only for the title and column headers; data rows use 33.
            cell.SetCellAlign(1, 1, 0, 36);
            cell.SetCellAlign(1, 2, 0, 36);
            cell.SetCellAlign(2, 2, 0, 36);
            cell.SetCellAlign(3, 2, 0, 36);
            cell.SetCellAlign(4, 2, 0, 36);
            cell.SetCellAlign(5, 2, 0, 36);
            // Row 2 holds the column captions and is set to input mode 5 like the title, unlike
            // the data cells set to 0 above.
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
			// itype 1 labels the columns as tender and bid; any other value labels them as
			// previous and current tender.
			if (itype == 1)
			{
                // Column 4 is always labelled with zbfile2 and column 5 with zbfile1, which
                // matches Displaychange writing zbfile2's values in column 4 and zbfile1's in
                // column 5.
                cell.S(4, 2, 0, "招标" + Path.GetFileName(zbfile2));
                cell.S(5, 2, 0, "投标" + Path.GetFileName(zbfile1));
			}
			else
			{
                cell.S(4, 2, 0, "上次招标" + Path.GetFileName(zbfile2));
                cell.S(5, 2, 0, "此次招标" + Path.GetFileName(zbfile1));
			}
            cell.SetCellTextStyle(5, 2, 0, 2);
            // Row 2 is only ever made taller, to fit the file names; its height is never reduced.
            if (cell.GetRowHeight(1, 2, 0) < cell.GetRowBestHeight(2))
            {
                cell.SetRowHeight(1, cell.GetRowBestHeight(2), 2, 0);
            }
            cell.SetCellFontSize(1, 1, 0, 15);
            // Keeps rows 1 and 2 fixed as headers above the section rows written from row 3
            // onwards.
            cell.SetFixedRow(1, 2);
            cell.ShowTopLabel(0, 0);
            cell.ShowSideLabel(0, 0);
            // Progress runs 10 to 110 across the sections; CompareZBFile set Maximum to 120 and
            // fills the last step.
            MessageBar.Value = 10;
            // Sections with a null FatherName compare their item elements directly inside each
            // unit. The QdBt, Csxm1Bt, Csxm2Bt and JrgBt sections first match the group element
            // and then compare its children.
            CompareQdxm(zbfile1, zbfile2, null, "FywjMx", "费用文件明细", "序号",  cell);
            MessageBar.Value = 20;
            CompareQdxm(zbfile1, zbfile2, null, "GfsjMx", "规费税金明细", "序号",  cell);
            MessageBar.Value = 30;
            CompareQdxm(zbfile1, zbfile2, "QdBt", "Qdmx", "分部分项工程量清单", "清单序号",  cell);
            MessageBar.Value = 40;
            CompareQdxm(zbfile1, zbfile2, "Csxm1Bt", "Csxm1Mx", "措施项目清单一", "措施序号",  cell);
            MessageBar.Value = 50;
            CompareQdxm(zbfile1, zbfile2, "Csxm2Bt", "Csxm2Mx", "措施项目清单二", "措施序号",  cell);
            MessageBar.Value = 60;
            // An empty mainkeyname leaves column 2 of this section's header row blank.
            CompareQdxm(zbfile1, zbfile2, null, "QtxmMx", "其他项目明细", "",  cell);
            MessageBar.Value = 70;
            CompareQdxm(zbfile1, zbfile2, null, "ZljeMx", "其他：暂列金额", "序号",  cell);
            MessageBar.Value = 80;
            CompareQdxm(zbfile1, zbfile2, null, "ClzgMx", "其他：材料暂估", "编码",  cell);
            MessageBar.Value = 90;
            CompareQdxm(zbfile1, zbfile2, null, "ZygczgMx", "其他：专业暂估", "序号",  cell);
            MessageBar.Value = 100;
            CompareQdxm(zbfile1, zbfile2, "JrgBt", "JrgMx", "其他：计日工", "序号",  cell);
            MessageBar.Value = 105;
            CompareQdxm(zbfile1, zbfile2, null, "ZcbfwfMx", "其他：总承包服务费", "序号", cell);
            MessageBar.Value = 110;
            // Sections are written in this fixed order because each one appends at this.row after
            // the rows of the one before.
            CompareQdxm(zbfile1, zbfile2, null, "FbrgyclMx", "发包人材料供应表", "序号", cell);
           
            return true;
        }

        /// <summary>
        /// Compares one section of two bill-of-quantities files. FatherName is an optional group
        /// element whose children are Name items; with null, Name items are matched directly within
        /// their unit. Rows are appended at this.row, so calls must run in sequence on the same
        /// grid.
        /// </summary>
        private bool CompareQdxm(string zbfile1, string zbfile2, string FatherName, string Name, string tablename,string mainkeyname, AxCELL50Lib.AxCell cell)
        {
            // The header row needs the same spare-row check, because sections are written back to
            // back.
            if (this.row >= cell.GetRows(0) - 3)
            {
                cell.InsertRow(this.row + 1, 4, 0);
            }
            // Section header row: column 2 names the key field and column 3 the section title.
            cell.S(2, this.row, 0, mainkeyname);
            cell.S(3, this.row, 0,tablename);
            // The section header row gets input mode 5 like the column headers, which sets it
            // apart from the data rows.
            cell.SetCellInput(1, this.row, 0, 5);
            cell.SetCellInput(2, this.row, 0, 5);
            cell.SetCellInput(3, this.row, 0, 5);
            cell.SetCellInput(4, this.row, 0, 5);
            cell.SetCellInput(5, this.row, 0, 5);
            cell.SetCellAlign(1, this.row, 0, 33);
            cell.SetCellAlign(2, this.row, 0, 33);
            cell.SetCellAlign(3, this.row, 0, 33);
            //设置字体样式
            cell.SetCellTextStyle(1, this.row, 0, 2);
            cell.SetCellTextStyle(2, this.row, 0, 2);
            cell.SetCellTextStyle(3, this.row, 0, 2);
            cell.SetCellTextStyle(4, this.row, 0, 2);
            cell.SetCellTextStyle(5, this.row, 0, 2);
            cell.SetRowHeight(1, cell.GetRowBestHeight(this.row), this.row, 0);
            // Data rows for this section start right below its header row.
            this.row++;
            // Both files are parsed again on every call, once for each of the twelve sections
            // listed by Compare2xml.
            XmlDocument myzbxmd = new XmlDocument();
            // A null resolver keeps Load from fetching external DTDs or entities named in the
            // file.
            myzbxmd.XmlResolver = null;
            // A missing or malformed file throws here. The exception leaves Compare2xml and is
            // shown by CompareZBFile, so the remaining sections are not written.
            myzbxmd.Load(zbfile1);
            XmlDocument biaoxmd = new XmlDocument();
            biaoxmd.XmlResolver = null;
            biaoxmd.Load(zbfile2);
            XPathNavigator myzbnav = myzbxmd.CreateNavigator();
            XPathNavigator biaonav = biaoxmd.CreateNavigator();

            //单位工程
            XmlNode Dwgcxx = null;
            //单位工程编码
            string Dwgcid = "";
            // cont ends the walk once the navigator can go no further. canmovenext is cleared when
            // a branch has already moved the navigator to the next node to process.
            bool cont = true;
            //遍历招标文件 去找多余的项
            //定位到根
            myzbnav.MoveToRoot();
            // From the root to its first child; the walk then visits every element in document
            // order, one per loop turn.
            myzbnav.MoveToFirstChild();
            do
            {
                cont = true;
                bool canmovenext = true;
                if (myzbnav.NodeType == XPathNodeType.Element)
                {
                    string cname = myzbnav.LocalName;
                    // Each unit element (Dwgcxx, or Gcxx in the older format) sets the unit name
                    // and code used for the rows that follow it. Items met before the first unit
                    // are ignored because Dwgcxx is still null. A unit without Dwgcmc or Dwgcbh
                    // throws here.
                    if (cname == "Dwgcxx" || cname == "Gcxx")
                    {
                        XmlDocument tmpxmd = new XmlDocument();
                        // Copies the unit element into a separate document to read its two
                        // attributes. After this Dwgcxx is only checked for null, to tell whether
                        // a unit has been seen yet.
                        tmpxmd.LoadXml(myzbnav.OuterXml);
                        Dwgcxx = tmpxmd.FirstChild;
                        GcMc = Dwgcxx.Attributes.GetNamedItem("Dwgcmc").Value;
                        Dwgcid = Dwgcxx.Attributes.GetNamedItem("Dwgcbh").Value;
                    }
                    else if (FatherName != null && cname == FatherName && Dwgcxx != null)
                    {
                        // Lets the form repaint between items, since the whole comparison runs on
                        // the UI thread.
                        Application.DoEvents();
                        //分部分项
                        string sel = "//" + FatherName + "/*[@ismainkey='1']";
                        // The key fields are every config child with ismainkey='1' under any
                        // FatherName element in Compare.xml, taken in document order.
                        XmlNodeList allxm = this.Comparexmd.SelectNodes(sel);
                        // The lookup is scoped to the unit with the same Dwgcbh and matches on
                        // every ismainkey='1' field from Compare.xml. With unit 01 and key fields
                        // A and B it reads //Gcxx[@Dwgcbh='01']//QdBt[@A='x' and @B='y'], or
                        // //Dwgcxx[...] under the 2013清单 format.
                        string xpath = "//Gcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + FatherName + "[";
                        // The global Qdgf setting decides which element name the other file's
                        // units are looked up under.
                        if (BelleTix.Globalspace.Qdgf == "2013清单")
                        {
                            xpath = "//Dwgcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + FatherName + "[";
                        }
                        string xiangmu = "";
                        for (int i = 0; i < allxm.Count; i++)
                        {
                            XmlNode ksjk = allxm.Item(i);
                            // Reads the key attribute from the current zbfile1 item, using the
                            // config child's element name as the attribute name.
                            string tmpstr = myzbnav.GetAttribute(ksjk.LocalName, "");
                            // XPathNavigator.GetAttribute returns an empty string, not null, for a
                            // missing attribute. The predicate then requires the other file to
                            // carry that attribute empty.
                            if (tmpstr != null)
                            {
                                if (i != 0)
                                {
                                    xpath += " and ";
                                }
                                xpath += "@" + ksjk.LocalName + "=" + XPathLiteral(tmpstr);
                                // Builds the project text for column 3 as caption:value lines, one
                                // line per key field.
                                xiangmu = xiangmu + ksjk.FirstChild.Value + ":" + tmpstr + "\n";
                            }
                        }
                        xpath += "]";

                        // SelectSingleNode returns the first match in document order, so when
                        // zbfile2 has two items with the same keys in a unit, only the first is
                        // compared.
                        XmlNode oldnode = biaoxmd.SelectSingleNode(xpath);
                        if (oldnode == null)
                        {
                            XmlDocument tmpxmd = new XmlDocument();
                            tmpxmd.LoadXml(myzbnav.OuterXml);
                            XmlNode cnode = tmpxmd.FirstChild;
                            // An unmatched group is listed pink as 多项, through the config element
                            // named after the group element.
                            this.DisplayDuoXiang(cnode, "多项", cell);
                            // The parent has no match, so it is listed once as a whole and its
                            // children are skipped: the navigator steps to the next sibling,
                            // climbing to ancestors when there is none, and stops the walk at the
                            // root. canmovenext is then cleared so that sibling is processed next
                            // rather than passed over by MoveToFollowing.
                            while (!myzbnav.MoveToNext())
                            {
                                if (!myzbnav.MoveToParent())
                                {
                                    cont = false;
                                    break;
                                }
                            }
                            canmovenext = false;
                        }
                        else
                        {
                            //查询主键内容
                            sel = "//" + FatherName + "/*[@ismainkey='0']";
                            // Value fields are the config children with ismainkey='0'; only these
                            // are compared once the keys have matched.
                            XmlNodeList allxm1 = this.Comparexmd.SelectNodes(sel);

                            // Xh from zbfile1 becomes the position in column 2 of any change row.
                            string zbrow = myzbnav.GetAttribute("Xh", "");
                            //非主键内容
                            string zbnozhu = "";
                            string oldnozhu = "";
                            for (int i = 0; i < allxm1.Count; i++)
                            {
                                XmlNode ksjk = allxm1.Item(i);
                                //字符的情况
                                string tmpzbstr = myzbnav.GetAttribute(ksjk.LocalName, "");

                                XmlNode tmpnode = oldnode.Attributes.GetNamedItem(ksjk.LocalName);
                                string tmpstr = "";
                                if (tmpnode != null)
                                {
                                    tmpstr = tmpnode.Value;
                                }
                                // A field with no type attribute, or with a type other than string
                                // or double, is matched but never compared.
                                XmlNode hzfl = ksjk.Attributes.GetNamedItem("type");
                                if (hzfl != null)
                                {
                                    string fl = hzfl.Value;
                                    if (fl == "string")
                                    {

                                        // Plain string equality, so case or trailing spaces alone
                                        // count as a change.
                                        if (tmpzbstr != tmpstr)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                        }
                                    }
                                    else if (fl == "double")
                                    {
                                        // Both values start at 0, so a value that fails to parse,
                                        // including an empty or missing attribute, is compared as
                                        // 0.
                                        double tmpdouble1 = 0;
                                        double tmpdouble2 = 0;

                                        try
                                        {
                                            // Double.Parse uses the current culture's number
                                            // format.
                                            tmpdouble1 = System.Double.Parse(tmpstr);
                                        }
                                        catch (Exception ee)
                                        {
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":'" + tmpstr + "'不是数值类型\n\r";
                                        }
                                        try
                                        {
                                            tmpdouble2 = System.Double.Parse(tmpzbstr);
                                        }
                                        catch (Exception ee)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":'" + tmpzbstr + "'不是数值类型\n\r";
                                        }

                                        // A field is listed only when the difference is strictly
                                        // greater than the tolerance. With wucha 0.5, 100.00
                                        // against 100.40 is not listed and 100.00 against 100.60
                                        // is. A value that fails Double.Parse is noted as
                                        // non-numeric and compared as 0.
                                        if (Math.Abs(tmpdouble1 - tmpdouble2) > wucha)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                        }

                                    }
                                }
                            }
                            // A row is written only when at least one field differed. The earlier
                            // value goes in column 4 and the zbfile1 value in column 5.
                            if (zbnozhu != "")
                            {
                                this.Displaychange(cell, oldnozhu, zbnozhu, xiangmu, zbrow);
                            }
                            //检查子节点
                            if (myzbnav.HasChildren)
                            {
                                myzbnav.MoveToFirstChild();
                                do
                                {
                                    if (myzbnav.NodeType == XPathNodeType.Element && myzbnav.LocalName == Name)
                                    {
                                        // Key and value fields for child items come from the
                                        // config element for Name, not from the group's config.
                                        sel = "//" + Name + "/*[@ismainkey='1']";
                                        allxm = this.Comparexmd.SelectNodes(sel);
                                        // The ".//" path is evaluated against oldnode, so a child
                                        // item only matches inside the parent that already
                                        // matched, not anywhere in the unit.
                                        xpath = ".//" + Name + "[";
                                        xiangmu = "";
                                        for (int i = 0; i < allxm.Count; i++)
                                        {
                                            XmlNode ksjk = allxm.Item(i);
                                            string tmpstr = myzbnav.GetAttribute(ksjk.LocalName, "");
                                            if (tmpstr != null)
                                            {
                                                if (i != 0)
                                                {
                                                    xpath += " and ";
                                                }
                                                xpath += "@" + ksjk.LocalName + "=" + XPathLiteral(tmpstr);
                                                xiangmu = xiangmu + ksjk.FirstChild.Value + ":" + tmpstr + "\n";
                                            }
                                        }
                                        xpath += "]";

                                        XmlNode tmpxmd = oldnode.SelectSingleNode(xpath);
                                        if (tmpxmd == null)
                                        {
                                            XmlDocument xmmx = new XmlDocument();
                                            xmmx.LoadXml(myzbnav.OuterXml);
                                            XmlNode tmpnode = xmmx.FirstChild;
                                            // A child item missing from zbfile2's group is listed
                                            // on its own as 多项, even though its group matched.
                                            this.DisplayDuoXiang(tmpnode, "多项", cell);

                                        }
                                        else
                                        {
                                            //查询主键内容
                                            sel = "//" + Name + "/*[@ismainkey='0']";
                                            allxm1 = this.Comparexmd.SelectNodes(sel);

                                            // From here on, the child's value fields are compared
                                            // with its match tmpxmd, using the same string and
                                            // double rules as for the group.
                                            zbrow = myzbnav.GetAttribute("Xh", "");
                                            //非主键内容
                                            zbnozhu = "";
                                            oldnozhu = "";
                                            for (int i = 0; i < allxm1.Count; i++)
                                            {
                                                XmlNode ksjk = allxm1.Item(i);
                                                //字符的情况
                                                string tmpzbstr = myzbnav.GetAttribute(ksjk.LocalName, "");

                                                XmlNode tmpnode = tmpxmd.Attributes.GetNamedItem(ksjk.LocalName);
                                                string tmpstr = "";
                                                if (tmpnode != null)
                                                {
                                                    tmpstr = tmpnode.Value;
                                                }
                                                XmlNode hzfl = ksjk.Attributes.GetNamedItem("type");
                                                if (hzfl != null)
                                                {
                                                    string fl = hzfl.Value;
                                                    if (fl == "string")
                                                    {

                                                        if (tmpzbstr != tmpstr)
                                                        {
                                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                                        }
                                                    }
                                                    else if (fl == "double")
                                                    {
                                                        double tmpdouble1 = 0;
                                                        double tmpdouble2 = 0;

                                                        try
                                                        {
                                                            tmpdouble1 = System.Double.Parse(tmpstr);
                                                        }
                                                        catch (Exception ee)
                                                        {
                                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":'" + tmpstr + "'不是数值类型\n\r";
                                                        }
                                                        try
                                                        {
                                                            tmpdouble2 = System.Double.Parse(tmpzbstr);
                                                        }
                                                        catch (Exception ee)
                                                        {
                                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":'" + tmpzbstr + "'不是数值类型\n\r";
                                                        }

                                                        if (Math.Abs(tmpdouble1 - tmpdouble2) > wucha)
                                                        {
                                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                                        }

                                                    }
                                                }
                                            }
                                            if (zbnozhu != "")
                                            {
                                                // Child change rows follow their group's change row,
                                                // if it has one, in the order the children appear in
                                                // zbfile1.
                                                this.Displaychange(cell, oldnozhu, zbnozhu, xiangmu, zbrow);
                                            }
                                        }

                                    }
                                } while (myzbnav.MoveToNext());

                            }
                        }


                    }
                    else if (cname == Name && Dwgcxx != null)
                    {
                        // Flat sections need no group: each Name element inside a unit is matched
                        // and compared directly.
                        Application.DoEvents();
                        //分部分项
                        string sel = "//" + Name + "/*[@ismainkey='1']";

                        XmlNodeList allxm = this.Comparexmd.SelectNodes(sel);
                        // Built the same way as the group lookup, scoped to the unit with the same
                        // Dwgcbh in zbfile2.
                        string xpath = "//Gcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + Name + "[";
                        if (BelleTix.Globalspace.Qdgf == "2013清单")
                        {
                            xpath = "//Dwgcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + Name + "[";
                        }
                        string xiangmu = "";
                        for (int i = 0; i < allxm.Count; i++)
                        {
                            XmlNode ksjk = allxm.Item(i);
                            string tmpstr = myzbnav.GetAttribute(ksjk.LocalName, "");
                            if (tmpstr != null)
                            {
                                if (i != 0)
                                {
                                    xpath += " and ";
                                }
                                xpath += "@" + ksjk.LocalName + "=" + XPathLiteral(tmpstr);
                                xiangmu = xiangmu + ksjk.FirstChild.Value + ":" + tmpstr + "\n";
                            }
                        }
                        xpath += "]";
                        // Again the first match in document order; later duplicates in zbfile2 are
                        // never compared.
                        XmlNode oldnode = biaoxmd.SelectSingleNode(xpath);
                        if (oldnode == null)
                        {
                            XmlDocument tmpxmd = new XmlDocument();
                            tmpxmd.LoadXml(myzbnav.OuterXml);
                            XmlNode cnode = tmpxmd.FirstChild;
                            // Unlike the group case, the navigator is not moved here, so
                            // MoveToFollowing continues into this item's descendants, which are
                            // ignored unless one is named like a section element.
                            this.DisplayDuoXiang(cnode, "多项", cell);

                        }
                        else
                        {
                            //查询主键内容
                            sel = "//" + Name + "/*[@ismainkey='0']";
                            // Same value-field comparison as for groups, with zbfile2's item in
                            // column 4 and zbfile1's in column 5.
                            XmlNodeList allxm1 = this.Comparexmd.SelectNodes(sel);

                            string zbrow = myzbnav.GetAttribute("Xh", "");
                            //非主键内容
                            string zbnozhu = "";
                            string oldnozhu = "";
                            for (int i = 0; i < allxm1.Count; i++)
                            {
                                XmlNode ksjk = allxm1.Item(i);
                                //字符的情况
                                string tmpzbstr = myzbnav.GetAttribute(ksjk.LocalName, "");

                                XmlNode tmpnode = oldnode.Attributes.GetNamedItem(ksjk.LocalName);
                                string tmpstr = "";
                                if (tmpnode != null)
                                {
                                    tmpstr = tmpnode.Value;
                                }
                                XmlNode hzfl = ksjk.Attributes.GetNamedItem("type");
                                if (hzfl != null)
                                {
                                    string fl = hzfl.Value;
                                    if (fl == "string")
                                    {

                                        if (tmpzbstr != tmpstr)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                        }
                                    }
                                    else if (fl == "double")
                                    {
                                        double tmpdouble1 = 0;
                                        double tmpdouble2 = 0;

                                        try
                                        {
                                            tmpdouble1 = System.Double.Parse(tmpstr);
                                        }
                                        catch (Exception ee)
                                        {
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":'" + tmpstr + "'不是数值类型\n\r";
                                        }
                                        try
                                        {
                                            tmpdouble2 = System.Double.Parse(tmpzbstr);
                                        }
                                        catch (Exception ee)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":'" + tmpzbstr + "'不是数值类型\n\r";
                                        }

                                        if (Math.Abs(tmpdouble1 - tmpdouble2) > wucha)
                                        {
                                            zbnozhu = zbnozhu + ksjk.FirstChild.Value + ":" + tmpzbstr + "\n\r";
                                            oldnozhu = oldnozhu + ksjk.FirstChild.Value + ":" + tmpstr + "\n\r";
                                        }

                                    }
                                }
                            }
                            if (zbnozhu != "")
                            {
                                this.Displaychange(cell, oldnozhu, zbnozhu, xiangmu, zbrow);
                            }
                        }

                    }
                }
                // After a matched parent's children are checked, the navigator sits on its last
                // child. MoveToFollowing therefore resumes after that subtree, so each child is
                // compared only once.
                if (canmovenext && !myzbnav.MoveToFollowing(XPathNodeType.Element))
                {
                    cont = false;
                }
            } while (cont);


            //遍历投标文件 去找不符合项
            //定位到根
            biaonav.MoveToRoot();
            // The second pass checks presence only. Field differences were already reported in the
            // first pass, so this pass only writes 缺项 rows for zbfile2 items with no counterpart
            // in zbfile1.
            biaonav.MoveToFirstChild();
            do
            {
                cont = true;
                bool canmovenext = true;
                if (biaonav.NodeType == XPathNodeType.Element)
                {
                    string cname = biaonav.LocalName;
                    // The unit name and code now come from zbfile2's units and are looked up in
                    // zbfile1 by the same Dwgcbh, so a unit whose code differs between files lists
                    // all its items as missing.
                    if (cname == "Dwgcxx" || cname == "Gcxx")
                    {
                        XmlDocument tmpxmd = new XmlDocument();
                        tmpxmd.LoadXml(biaonav.OuterXml);
                        Dwgcxx = tmpxmd.FirstChild;
                        GcMc = Dwgcxx.Attributes.GetNamedItem("Dwgcmc").Value;
                        Dwgcid = Dwgcxx.Attributes.GetNamedItem("Dwgcbh").Value;
                    }
                    else if (FatherName != null && cname == FatherName && Dwgcxx != null)
                    {
                        Application.DoEvents();
                        //分部分项
                        string sel = "//" + FatherName + "/*[@ismainkey='1']";
                        XmlNodeList allxm = this.Comparexmd.SelectNodes(sel);
                        string dwpath = "//Gcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + FatherName + "[";
                        if (BelleTix.Globalspace.Qdgf == "2013清单")
                        {
                            dwpath = "//Dwgcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + FatherName + "[";
                        }
                        string xiangmu = "";
                        for (int i = 0; i < allxm.Count; i++)
                        {
                            XmlNode ksjk = allxm.Item(i);
                            string tmpstr = biaonav.GetAttribute(ksjk.LocalName, "");
                            if (tmpstr != null)
                            {
                                if (i != 0)
                                {
                                    dwpath += " and ";
                                }
                                dwpath += "@" + ksjk.LocalName + "=" + XPathLiteral(tmpstr);
                                // In this pass the key text uses attribute names rather than the
                                // Compare.xml captions.
                                xiangmu = xiangmu + ksjk.LocalName + ":" + tmpstr + "\n";
                            }
                        }
                        dwpath += "]";

                        // The lookup direction is reversed: zbfile2's keys are searched for in
                        // zbfile1.
                        XmlNode oldnode = myzbxmd.SelectSingleNode(dwpath);
                        if (oldnode == null)
                        {
                            XmlDocument tmpxmd = new XmlDocument();
                            tmpxmd.LoadXml(biaonav.OuterXml);
                            XmlNode cnode = tmpxmd.FirstChild;
                            // A zbfile2 group with no zbfile1 counterpart is listed green as 缺项.
                            this.DisplayDuoXiang(cnode, "缺项", cell);
                            // Same skip as in the first pass: the unmatched parent is listed once
                            // as missing, and its children are not visited on their own.
                            while (!biaonav.MoveToNext())
                            {
                                if (!biaonav.MoveToParent())
                                {
                                    cont = false;
                                    break;
                                }
                            }
                            canmovenext = false;

                        }
                        else
                        {
                            // Children of a matched group are looked up only inside zbfile1's
                            // matching group. A missing child is listed, and no values are
                            // compared.
                            if (biaonav.HasChildren)
                            {
                                biaonav.MoveToFirstChild();
                                do
                                {
                                    if (biaonav.NodeType == XPathNodeType.Element && biaonav.LocalName == Name)
                                    {
                                        sel = "//" + Name + "/*[@ismainkey='1']";
                                        allxm = this.Comparexmd.SelectNodes(sel);
                                        dwpath = ".//" + Name + "[";
                                        for (int ds = 0; ds < allxm.Count; ds++)
                                        {
                                            XmlNode dtt = allxm.Item(ds);
                                            string dsf = biaonav.GetAttribute(dtt.LocalName, "");
                                            if (dsf != null)
                                            {
                                                if (ds != 0)
                                                {
                                                    dwpath += " and ";
                                                }
                                                dwpath += "@" + dtt.LocalName + "=" + XPathLiteral(dsf);
                                            }
                                        }
                                        dwpath += "]";
                                        // The relative path is evaluated against zbfile1's matched
                                        // group, so a child found only under another group still
                                        // counts as missing.
                                        XmlNode tmpnode = oldnode.SelectSingleNode(dwpath);
                                        if (tmpnode == null)
                                        {
                                            XmlDocument tmpxmd = new XmlDocument();
                                            tmpxmd.LoadXml(biaonav.OuterXml);
                                            XmlNode cnode = tmpxmd.FirstChild;
                                            this.DisplayDuoXiang(cnode, "缺项", cell);
                                        }
                                    }
                                } while (biaonav.MoveToNext());
                            }
                        }
                    }
                    else if (cname == Name && Dwgcxx != null)
                    {
                        Application.DoEvents();
                        //分部分项
                        string sel = "//" + Name + "/*[@ismainkey='1']";
                        XmlNodeList allxm = this.Comparexmd.SelectNodes(sel);
                        string dwpath = "//Gcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + Name + "[";
                        if (BelleTix.Globalspace.Qdgf == "2013清单")
                        {
                            dwpath = "//Dwgcxx[@Dwgcbh=" + XPathLiteral(Dwgcid) + "]//" + Name + "[";
                        }
                        string xiangmu = "";
                        for (int i = 0; i < allxm.Count; i++)
                        {
                            XmlNode ksjk = allxm.Item(i);
                            string tmpstr = biaonav.GetAttribute(ksjk.LocalName, "");
                            if (tmpstr != null)
                            {
                                if (i != 0)
                                {
                                    dwpath += " and ";
                                }
                                dwpath += "@" + ksjk.LocalName + "=" + XPathLiteral(tmpstr);
                                xiangmu = xiangmu + ksjk.LocalName + ":" + tmpstr + "\n";
                            }
                        }
                        dwpath += "]";
                        // Flat items from zbfile2 are only checked for presence in the zbfile1
                        // unit with the same code.
                        XmlNode oldnode = myzbxmd.SelectSingleNode(dwpath);
                        if (oldnode == null)
                        {
                            XmlDocument tmpxmd = new XmlDocument();
                            tmpxmd.LoadXml(biaonav.OuterXml);
                            XmlNode cnode = tmpxmd.FirstChild;
                            this.DisplayDuoXiang(cnode,"缺项", cell);
                        }
                        
                    }
                }
                // Same resumption rule as in the first pass: after a group's children the
                // navigator is on its last child, so each zbfile2 element is visited once.
                if (canmovenext && !biaonav.MoveToFollowing(XPathNodeType.Element))
                {
                    cont = false;
                }
            } while (cont);
            // Always true; any failure leaves as an exception instead.
            return true;
        }

        #region
        /// <summary>
        /// wucha changes only when the text parses. An empty Message means the text is numeric, so
        /// the form closes; otherwise the value stays as it was and the user is told.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Double.Parse follows the current culture. When parsing fails, wucha keeps its
                // earlier value and the check below decides what happens.
                this.wucha = double.Parse(this.wuchaTB.Text);
            }
            catch(Exception e1)
            {
            }
            // Message was set by wuchaTB_TextChanged on the last edit, so it already tells whether
            // the text is numeric without parsing again.
            if (this.Message.Text == "")
            {
                this.Close();
                return;
            }
            MessageBox.Show(this.wuchaTB.Text + "不是数值类型");
        }

        /// <summary>
        /// Keeps Message in step with the text box. An empty box fails to parse and shows the error
        /// too.
        /// </summary>
        private void wuchaTB_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only parses to validate; the value itself is stored only when the user confirms
                // with button1.
                double.Parse(this.wuchaTB.Text);
                this.Message.Text = "";
            }
            catch (Exception e1)
            {
                this.Message.Text = "输入的不是数值类型";
            }
        }

        /// <summary>
        /// Blocks every way of closing, including the title-bar button, while the tolerance text is
        /// not a number.
        /// </summary>
        private void CompareGclqd_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A non-empty Message cancels the close, so the dialog stays open until the text is
            // numeric again.
            if (this.Message.Text != "")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Frees the designer's component container when disposing, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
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
        #endregion
        #endregion
    }
}
