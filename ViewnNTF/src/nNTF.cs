/*
 * Shows an opened tender file in a window with two tabs: a fixed two-column table of key bid
 * values, and a tree of the files the document contains with a viewer area beside it. Open_nNTF
 * drives the flow. ParserNtf extracts the file's contents into a per-file folder under Preview and
 * builds the tree, then DisplayJbxx reads the same file as XML and writes values into table cells
 * by the variable names InitCell bound at construction. Selecting a tree leaf shows it in a reused
 * PDF panel, a new CAD panel or the shell's default handler. The CellPainting and DrawNode
 * handlers give the table headers and the selected tree node their look.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

using ZTBCommonLib;
using ViewBH;

namespace ViewnNTF
{
    /// <summary>
    /// The form holds one information table (TBxxTable) and one file tree (treeTBFile). Open_nNTF
    /// fills both, while LoadFiles fills only the tree and removes the table tab from view.
    /// </summary>
    public class nNTF : System.Windows.Forms.Form
    {
        /// <summary>
        /// Cell type codes passed to TBxxTable.SetCellType. InitCell uses ITYPE_MONEY for the total
        /// and fee rows, ITYPE_INT for the duration row and ITYPE_DOUBLE for the deposit row; the
        /// other codes are not used in this form.
        /// </summary>
        public const int ITYPE_INT = 0;
        public const int ITYPE_DOUBLE = 1;
        public const int ITYPE_STRING = 2;
        public const int ITYPE_BOOL = 3;
        public const int ITYPE_COMBOX = 4;
        public const int ITYPE_IMAGE = 5;
        public const int ITYPE_DATE = 6;
        public const int ITYPE_MONEY = 7;
        public const int ITYPE_UPDOWN = 8;
        public const int ITYPE_CAPTION = 9;
        public const int ITYPE_LISTBOX = 10;
        public const int ITYPE_BUTTON = 11;
        public const int ITYPE_PERCENT = 12;

        /// <summary>
        /// Created on the first PDF selection and kept for the form's lifetime, so every PDF node
        /// goes through the same instance. Each .dwg selection, by contrast, gets a new CAD object.
        /// </summary>
        PDF pdfpform = null;

        /// <summary>
        /// Owns components such as the image list; Dispose(bool) releases it together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private CzcTable.CzcTable TBxxTable;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ImageList imageListXinXi;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.SplitContainer splitTBContainer;
        private System.Windows.Forms.TreeView treeTBFile;

        /// <summary>
        /// InitCell must run after InitializeComponent, because it configures TBxxTable, which
        /// exists only once the controls are built.
        /// </summary>
        public nNTF()
        {
            InitializeComponent();

            InitCell();
        }

        //打开电子标书文件
        public bool Open_nNTF(string strfile)
        {
            //预览目录
            string tbpath = System.Windows.Forms.Application.StartupPath + "\\Preview\\" + System.IO.Path.GetFileNameWithoutExtension(strfile);//使用文件夹名解压文件
            // Only the base name is used; for a file named bid.ntf the folder is
            // StartupPath\Preview\bid, so two same-named files from different folders meet at this
            // check.
            if (System.IO.Directory.Exists(tbpath))//判断是否有相同文件名的目录
            {
                // The 14-digit yyyyMMddHHmmss stamp is appended with no separator, so bid becomes
                // bid followed by the digits.
                tbpath += System.DateTime.Now.ToString("yyyyMMddHHmmss");//使用时间区分
            }

            //在预览下按照招标书文件名创建一个文件夹   
            string strPreview = tbpath;
            // Collapses doubled backslashes. A StartupPath at a drive root already ends in a
            // backslash, so the concatenation puts two in a row before Preview, and this turns
            // them into one.
            strPreview = strPreview.Replace(@"\\", @"\");
            // Clearing first makes a second Open_nNTF replace the previous file's tree instead of
            // adding a second root.
            treeTBFile.Nodes.Clear();
            TreeNode tn = treeTBFile.Nodes.Add(System.IO.Path.GetFileNameWithoutExtension(strfile));
            // The root is passed by ref so ParserNtf can add child nodes while extracting into
            // strPreview. treeTBFile_AfterSelect treats a node's ToolTipText as the path to open,
            // so only nodes with it set can be viewed.
            ParserNtf.Parser_nNTF(strfile, strPreview, ref tn);

            // Reads the original file a second time, separately from the extraction, to fill the
            // information table. Errors there are logged inside DisplayJbxx and do not reach this
            // method.
            DisplayJbxx(strfile);

            treeTBFile.ExpandAll();
            tn.Expand();
            // Selecting the first child raises AfterSelect, so the first extracted file is shown
            // at once. If the root has no children, FirstNode is null and nothing is selected.
            treeTBFile.SelectedNode = tn.FirstNode;

            this.Text = strfile;
            // Returns true whenever it completes; an exception from ParserNtf is not caught here
            // and reaches the caller.
            return true;
        }
        //表格库初始化
        private void InitCell()
        {
            //设置主	
            System.Drawing.Color first_green = System.Drawing.Color.FromArgb(248, 248, 248);

            //设置选定行、列的颜色
            System.Drawing.Color select_color = System.Drawing.Color.FromArgb(77, 174, 251);

            //设置背景色
            TBxxTable.DefaultCellStyle.SelectionBackColor = select_color;
            TBxxTable.BackgroundColor = first_green;
            //设置表格线的颜色
            TBxxTable.GridColor = System.Drawing.Color.FromArgb(212, 217, 223);

            // row_index is advanced before each entry, giving a fixed layout: caption at 0,
            // project rows 1-4, second caption at 5, bid rows 6-15. That makes 16 rows, matching
            // SetRows(16).
            int row_index = 0;
            TBxxTable.SetAddandMinusPicture(0, 1);
            // Rows are emptied both through the table's SetRows(0) and through the grid's
            // Rows.Clear before 16 are allocated, so nothing from an earlier layout survives.
            TBxxTable.SetRows(0);//清空所有行
            TBxxTable.Rows.Clear();
            TBxxTable.SetRows(16);

            //标段信息
            TBxxTable.SetCaptionRow(row_index, "招标信息");
            // Both columns are read-only in every row, making the table display-only; values
            // arrive afterwards only through SetCellString calls in DisplayJbxx.
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);

            row_index++;
            TBxxTable.SetCellString(0, row_index, "标段名称");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            // Binds the value cell to the name BiaoDuanMC. DisplayJbxx writes by that same name,
            // so renaming one side without the other leaves the cell empty.
            TBxxTable.SetCellVariable(1, row_index, "BiaoDuanMC");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "标段编号");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            TBxxTable.SetCellVariable(1, row_index, "BiaoDuanBM");
           
            row_index++;    
            TBxxTable.SetCellString(0, row_index, "招标代理");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            TBxxTable.SetCellVariable(1, row_index, "ZhaoBiaoDL");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "建设单位");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            TBxxTable.SetCellVariable(1, row_index, "JianSheDW");

            //投标信息
            row_index++;
            TBxxTable.SetCaptionRow(row_index, "投标信息");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index, true);

            row_index++;
            TBxxTable.SetCellString(0, row_index, "投标单位");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            TBxxTable.SetCellVariable(1, row_index, "TouBiaoDW");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "投标总价");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            // Row 7 (Tbzj) is typed ITYPE_MONEY, unlike the plain text rows; row 13 (Zbdlf) below
            // gets the same type.
            TBxxTable.SetCellType(1, row_index, ITYPE_MONEY);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            TBxxTable.SetCellVariable(1, row_index, "Tbzj");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "工期（天）");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            // Row 8 (Gq) is typed ITYPE_INT and row 9 (Bzj) ITYPE_DOUBLE; every other value cell
            // keeps the table's default type.
            TBxxTable.SetCellType(1, row_index, ITYPE_INT);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            TBxxTable.SetCellVariable(1, row_index, "Gq");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "投标保证金（元）");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellType(1, row_index, ITYPE_DOUBLE);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            TBxxTable.SetCellVariable(1, row_index, "Bzj");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "质量承诺");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            TBxxTable.SetCellVariable(1, row_index, "Zlcn");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "担保类型");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            // Dblx receives a text label that DisplayJbxx picks from a numeric code, not the code
            // itself.
            TBxxTable.SetCellVariable(1, row_index, "Dblx");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "项目负责人");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index,true);
            // In the 2013 layout this cell is filled from a TBInfo entry whose KeyType is xmgl; in
            // the other layout it comes from an Xmjl attribute.
            TBxxTable.SetCellVariable(1, row_index, "Xmjl");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "招标代理费");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellType(1, row_index, ITYPE_MONEY);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            TBxxTable.SetCellVariable(1, row_index, "Zbdlf");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "法定代表人或其授权委托人");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            TBxxTable.SetCellVariable(1, row_index, "ShouQuWeiTuoRen");

            row_index++;
            TBxxTable.SetCellString(0, row_index, "技术负责人");
            TBxxTable.SetCellReadOnly(0, row_index, true);
            TBxxTable.SetCellReadOnly(1, row_index, true);
            // Index 15 is the last of the 16 rows allocated by SetRows, so any added row needs
            // that count raised too.
            TBxxTable.SetCellVariable(1, row_index, "JiShuFuZeRen");
        }

        /// <summary>
        /// Makes two passes over the XML. The first finds the list standard in the Qdgf attribute
        /// of the first JingJiBiao element. The second fills the cells, and the attribute layout it
        /// expects depends on that standard.
        /// </summary>
        private void DisplayJbxx(string strinput)
        {
            XmlTextReader reader = new XmlTextReader(strinput);
            // With no resolver, external DTDs or entities referenced by the file are not fetched
            // while reading.
            reader.XmlResolver = null;
            try
            {
                string strValue = "";
                int attrCount = 0;
                // Stays "2008清单" when there is no JingJiBiao element or it lacks Qdgf. Any value
                // other than exactly "2013清单" takes the second branch below.
                string qdgf = "2008清单";
                while (reader.Read())
                {
                    // Element and attribute names are matched ignoring case throughout, so
                    // jingjibiao also matches.
                    if (XmlNodeType.Element == reader.NodeType
                        && reader.LocalName.Equals("JingJiBiao",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (reader.HasAttributes)
                        {
                            attrCount = reader.AttributeCount;
                            for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                            {
                                // MoveToAttribute puts the reader on the attribute itself, so
                                // LocalName and Value then refer to the attribute rather than the
                                // element.
                                reader.MoveToAttribute(attrInd);
                                if (reader.LocalName.Equals("Qdgf",
                            StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Trimmed so surrounding spaces do not stop the exact
                                    // comparison with "2013清单" later.
                                    qdgf = reader.Value.Trim();
                                    break;
                                }
                            }
                        }
                        // Stops at the first JingJiBiao element whether or not it carried Qdgf, so
                        // later JingJiBiao elements are never consulted.
                        break;
                    }
                }
                reader.Close();
                // XmlTextReader only moves forward and the first pass stopped partway, so a new
                // reader is needed to scan from the start.
                reader = new XmlTextReader(strinput);
                reader.XmlResolver = null;
                strValue = "";
                if ("2013清单" == qdgf)
                {
                    // Declared outside the loop, so each TBInfo element that lacks KeyType or
                    // Value keeps the one read from the previous TBInfo element.
                    string Keytype = "";
                    string value = "";
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType)
                        {
                            if (reader.LocalName.Equals("XiangMuInfo",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (reader.HasAttributes)
                                {
                                    attrCount = reader.AttributeCount;
                                    for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                                    {
                                        reader.MoveToAttribute(attrInd);
                                        strValue = reader.Value;
                                        // Every attribute value passes through
                                        // FileImage.GetXmlValue before its name is tested,
                                        // including attributes that match no cell.
                                        FileImage.GetXmlValue(ref strValue, false);
                                        if (reader.LocalName.Equals("BiaoDuanBM",
                            StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Writes by the variable name bound in InitCell, not
                                            // by row index, so the row order in InitCell can
                                            // change without touching this code.
                                            TBxxTable.SetCellString("BiaoDuanBM", strValue);
                                        }
                                        else if (reader.LocalName.Equals("BiaoDuanMC",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("BiaoDuanMC", strValue);
                                        }
                                        else if (reader.LocalName.Equals("ZhaoBiaoDL",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("ZhaoBiaoDL", strValue);
                                        }
                                        else if (reader.LocalName.Equals("JianSheDW",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("JianSheDW", strValue);
                                        }
                                        else if (reader.LocalName.Equals("TouBiaoDW",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("TouBiaoDW", strValue);
                                        }
                                        else if (reader.LocalName.Equals("ShouQuWeiTuoRen",
                        StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("ShouQuWeiTuoRen", strValue);
                                        }
                                        else if (reader.LocalName.Equals("JiShuFuZeRen",
                        StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("JiShuFuZeRen", strValue);
                                        }
                                    }

                                }
                            }
                            else if (reader.LocalName.Equals("TouBiaoXx",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                // In the 2013 layout, TouBiaoXx supplies only Tbzj and Zbdlf;
                                // duration, deposit, quality, guarantee type and manager come from
                                // TBInfo elements instead.
                                if (reader.HasAttributes)
                                {
                                    attrCount = reader.AttributeCount;
                                    for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                                    {
                                        reader.MoveToAttribute(attrInd);
                                        strValue = reader.Value;
                                        FileImage.GetXmlValue(ref strValue, false);
                                        if (reader.LocalName.Equals("Tbzj",
                            StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Tbzj", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Zbdlf",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Zbdlf", strValue);
                                        }
                                    }

                                }
                            }
                            else if (reader.LocalName.Equals("TBInfo",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Each TBInfo element is a key/value pair held in KeyType and
                                // Value attributes. Both are read first, then the key picks the
                                // cell; for example, KeyType="Gq" Value="180" puts 180 in the
                                // duration row.
                                if (reader.HasAttributes)
                                {
                                    attrCount = reader.AttributeCount;
                                    for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                                    {
                                        reader.MoveToAttribute(attrInd);
                                        if (reader.LocalName.Equals("KeyType",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            Keytype = reader.Value;
                                            FileImage.GetXmlValue(ref Keytype, false);
                                        }
                                        else if (reader.LocalName.Equals("Value",
                                 StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            value = reader.Value;
                                            FileImage.GetXmlValue(ref value, false);
                                        }
                                    }
                                    // The key is tested only after all attributes are read, so
                                    // attribute order within TBInfo does not matter. Unknown keys
                                    // are ignored.
                                    if (Keytype.Equals("Gq",
                                StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        TBxxTable.SetCellString("Gq", value);
                                    }
                                    else if (Keytype.Equals("Bzj",
                                        StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        TBxxTable.SetCellString("Bzj", value);
                                    }
                                    else if (Keytype.Equals("Zlcn",
                                      StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        TBxxTable.SetCellString("Zlcn", value);
                                    }
                                    else if (Keytype.Equals("Dblx",
                                  StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // Codes "1" to "5" each map to one guarantee-type label.
                                        // Any other code, including one with extra spaces, leaves
                                        // the cell as it was.
                                        if ("1" == value)
                                        {
                                            TBxxTable.SetCellString("Dblx", "支票");
                                        }
                                        else if ("2" == value)
                                        {
                                            TBxxTable.SetCellString("Dblx", "电汇");
                                        }
                                        else if ("3" == value)
                                        {
                                            TBxxTable.SetCellString("Dblx", "汇票");
                                        }
                                        else if ("4" == value)
                                        {
                                            TBxxTable.SetCellString("Dblx", "现金");
                                        }
                                        else if ("5" == value)
                                        {
                                            TBxxTable.SetCellString("Dblx", "保函");
                                        }
                                    }
                                    else if (Keytype.Equals("xmgl",
                              StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        // The key xmgl fills the cell bound as Xmjl, so the key
                                        // name and the cell name differ here.
                                        TBxxTable.SetCellString("Xmjl", value);
                                    }
                                }
                            }
                            else if (reader.LocalName.Equals("BiaoShu",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Skip moves past the whole BiaoShu subtree, so none of its
                                // descendants are examined for the element names above.
                                reader.Skip();
                            }
                        }
                    }
                }
                else
                {
                    // Other layout: every bid value, including Gq, Bzj, Zlcn, Dblx and Xmjl, is an
                    // attribute of TouBiaoXx, and there are no TBInfo elements.
                    while (reader.Read())
                    {
                        if (XmlNodeType.Element == reader.NodeType)
                        {
                            if (reader.LocalName.Equals("XiangMuInfo",
                        StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (reader.HasAttributes)
                                {
                                    attrCount = reader.AttributeCount;
                                    for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                                    {
                                        reader.MoveToAttribute(attrInd);
                                        strValue = reader.Value;
                                        FileImage.GetXmlValue(ref strValue, false);
                                        if (reader.LocalName.Equals("BiaoDuanBM",
                            StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("BiaoDuanBM", strValue);
                                        }
                                        else if (reader.LocalName.Equals("BiaoDuanMC",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("BiaoDuanMC", strValue);
                                        }
                                        else if (reader.LocalName.Equals("ZhaoBiaoDL",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("ZhaoBiaoDL", strValue);
                                        }
                                        else if (reader.LocalName.Equals("JianSheDW",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("JianSheDW", strValue);
                                        }
                                        else if (reader.LocalName.Equals("TouBiaoDW",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("TouBiaoDW", strValue);
                                        }
                                        else if (reader.LocalName.Equals("ShouQuWeiTuoRen",
                        StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("ShouQuWeiTuoRen", strValue);
                                        }
                                        else if (reader.LocalName.Equals("JiShuFuZeRen",
                        StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("JiShuFuZeRen", strValue);
                                        }
                                    }

                                }
                            }
                            else if (reader.LocalName.Equals("TouBiaoXx",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                if (reader.HasAttributes)
                                {
                                    attrCount = reader.AttributeCount;
                                    for (int attrInd = 0; attrInd < attrCount; ++attrInd)
                                    {
                                        reader.MoveToAttribute(attrInd);
                                        strValue = reader.Value;
                                        FileImage.GetXmlValue(ref strValue, false);
                                        if (reader.LocalName.Equals("Tbzj",
                            StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Tbzj", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Gq",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Gq", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Bzj",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Bzj", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Zlcn",
                                  StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Zlcn", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Dblx",
                              StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // Same code-to-label mapping as the 2013 branch;
                                            // unmatched codes leave the cell unchanged.
                                            if ("1" == strValue)
                                            {
                                                TBxxTable.SetCellString("Dblx", "支票");
                                            }
                                            else if ("2" == strValue)
                                            {
                                                TBxxTable.SetCellString("Dblx", "电汇");
                                            }
                                            else if ("3" == strValue)
                                            {
                                                TBxxTable.SetCellString("Dblx", "汇票");
                                            }
                                            else if ("4" == strValue)
                                            {
                                                TBxxTable.SetCellString("Dblx", "现金");
                                            }
                                            else if ("5" == strValue)
                                            {
                                                TBxxTable.SetCellString("Dblx", "保函");
                                            }
                                        }
                                        else if (reader.LocalName.Equals("Xmjl",
                              StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Xmjl", strValue);
                                        }
                                        else if (reader.LocalName.Equals("Zbdlf",
                                StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            TBxxTable.SetCellString("Zbdlf", strValue);
                                        }
                                    }

                                }
                            }
                            else if (reader.LocalName.Equals("BiaoShu",
                            StringComparison.CurrentCultureIgnoreCase))
                            {
                                reader.Skip();
                            }
                        }
                    }
                }
                // Closing releases the file handle once both passes are done.
                reader.Close();
            }
            catch (Exception ex)
            {
                // On any read or parse error the reader is closed and the error logged. Cells
                // already written keep their values, so the table can be left partly filled.
                reader.Close();
                LogClass.ExceptionLog(ex);
            }
        }

        /// <summary>
        /// Disposing when the form closes releases its controls, so this instance cannot be shown
        /// again.
        /// </summary>
        private void nNTF_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Paints only row-header cells and the column-header row itself; every other cell keeps
        /// default painting.
        /// </summary>
        private void TBxxTable_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //行表头 列表头背景
            if (-1 == e.ColumnIndex && 0 <= e.RowIndex)
            {
                Color whiteColor = Color.White;
                //文字1的颜色
                Color tcolor_line1 = Color.FromArgb(229, 242, 248);
                Color rowcolor = e.CellStyle.BackColor;

                // Header colour alternates by row parity: row 0 gets the light tint, row 1 white,
                // row 2 the tint again.
                if (0 == e.RowIndex % 2)
                {
                    rowcolor = tcolor_line1;
                }
                else
                {
                    rowcolor = whiteColor;
                }

                using (Brush gridBrush = new SolidBrush(TBxxTable.GridColor),
                    backColorBrush = new SolidBrush(rowcolor))
                {
                    using (Pen gridLinePen = new Pen(gridBrush,2.0f))
                    {
                        // Fills the background, then draws only the right and bottom edges; the
                        // top and left edges come from the neighbouring cells' own bottom and
                        // right edges.
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                        Point p2 = new Point(e.CellBounds.Left + e.CellBounds.Width,
                            e.CellBounds.Top);
                        Point p3 = new Point(e.CellBounds.Left + e.CellBounds.Width,
                            e.CellBounds.Top + e.CellBounds.Height);
                        Point p4 = new Point(e.CellBounds.Left,
                            e.CellBounds.Top + e.CellBounds.Height);
                        Point[] point = { p2, p3, p4 };
                        // A 2-pixel line runs from the top-right corner to the bottom-right and on
                        // to the bottom-left.
                        e.Graphics.DrawLines(gridLinePen, point);

                        // Handled stops the grid's default painting for this cell, so no default
                        // header glyph is drawn over the custom background.
                        e.Handled = true;
                    }
                }
            }

            // RowIndex -1 covers the column headers and also the top-left corner cell, since the
            // first branch requires RowIndex of at least 0.
            if (-1 == e.RowIndex)
            {
                using (Brush gridBrush = new SolidBrush(TBxxTable.GridColor))
                {
                    using (Pen gridLinePen = new Pen(gridBrush, 2.0f))
                    {
                        //设置背景图片直接平铺显示在单元格中
                        System.Drawing.Imaging.ImageAttributes wmSetting = new System.Drawing.Imaging.ImageAttributes();
                        // TileFlipXY tiles the image, mirroring alternate copies, wherever it does
                        // not cover the destination rectangle.
                        wmSetting.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                        Image wmbgImage;
                        // The background image is loaded from the Picture folder under the
                        // application folder on every header paint.
                        wmbgImage = ZTBCommonLib.FileImage.GetImage(System.Windows.Forms.Application.StartupPath + "\\Picture\\gridcol.jpg");
                        e.Graphics.DrawImage(wmbgImage, e.CellBounds, 0, 0, wmbgImage.Width, wmbgImage.Height, System.Drawing.GraphicsUnit.Pixel, wmSetting);

                        // The corner cell can have a null value, and then gets only the background
                        // and border.
                        if (e.Value != null)
                        {
                            //使文字在单元格内竖向和横向排列
                            System.Drawing.Font stringFont = new System.Drawing.Font("宋体", 10, System.Drawing.FontStyle.Bold);
                            StringFormat mygridheaderformat = new
                                StringFormat();
                            mygridheaderformat.Alignment = StringAlignment.Center;
                            mygridheaderformat.LineAlignment = StringAlignment.Center;
                            // The header text is centred both ways in bold 10-point type.
                            e.Graphics.DrawString(e.Value.ToString(), stringFont, new SolidBrush(System.Drawing.Color.FromArgb(5, 90, 120)), e.CellBounds, mygridheaderformat);
                        }

                        Point p2 = new Point(e.CellBounds.Left + e.CellBounds.Width,
                            e.CellBounds.Top);
                        Point p3 = new Point(e.CellBounds.Left + e.CellBounds.Width,
                            e.CellBounds.Top + e.CellBounds.Height);
                        Point p4 = new Point(e.CellBounds.Left,
                            e.CellBounds.Top + e.CellBounds.Height);
                        Point[] point = { p2, p3, p4 };
                        e.Graphics.DrawLines(gridLinePen, point);

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a viewer by the extension of the path stored in the node's ToolTipText.
        /// </summary>
        private void treeTBFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode tn = e.Node;
            if (null == tn)
            {
                return;
            }
            // A node without ToolTipText has no file behind it and is only expanded.
            if (string.IsNullOrEmpty(tn.ToolTipText))
            {
                tn.Expand();
                return;
            }

            string strEndInput = tn.ToolTipText;
            
            //获取文件类型
            string strExtenion = Path.GetExtension(strEndInput);
            // Lowercased so that .PDF and .DWG match the comparisons below.
            strExtenion = strExtenion.ToLower();
            //如果是pdf
            if (strExtenion == ".pdf")
            {
                if(null == pdfpform)
                {
                    pdfpform = new PDF();
                }
                Panel pl = pdfpform.OpenPdf(strEndInput);
                pl.Dock = DockStyle.Fill;
                // The Contains check keeps a panel from being added twice when OpenPdf returns one
                // already hosted in Panel2.
                if (!splitTBContainer.Panel2.Controls.Contains(pl))
                {
                    splitTBContainer.Panel2.Controls.Add(pl);
                }
                // Only the panel just opened stays visible; earlier panels remain in Panel2 but
                // hidden.
                foreach (Control ctr in splitTBContainer.Panel2.Controls)
                {
                    if (ctr.Equals(pl))
                    {
                        ctr.Visible = true;
                    }
                    else
                    {
                        ctr.Visible = false;
                    }
                }
                splitTBContainer.Panel2.Update();
            }
            else if (strExtenion == ".dwg")
            {
                // A new CAD object is made on every selection, and its panel is added to Panel2
                // unless already present.
                CAD mycad = new CAD();
                Panel pl = mycad.OpenCad(strEndInput);
                pl.Dock = DockStyle.Fill;
                if (!splitTBContainer.Panel2.Controls.Contains(pl))
                {
                    splitTBContainer.Panel2.Controls.Add(pl);
                }
                foreach (Control ctr in splitTBContainer.Panel2.Controls)
                {
                    if (ctr.Equals(pl))
                    {
                        ctr.Visible = true;
                    }
                    else
                    {
                        ctr.Visible = false;
                    }
                }
                splitTBContainer.Panel2.Update();
            }
            else
            {
                // Any other file that is a leaf is handed to the shell's "open" verb; a node with
                // children is expanded instead.
                if (0 == tn.Nodes.Count)
                {
                    CheckDogAndNet.ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(strEndInput), new StringBuilder(""), new StringBuilder(""), 3);
                }
                else
                {
                    tn.Expand();
                }
            }
        }

        #region
        /// <summary>
        ///  重写treeview DrawNode 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {

            // A selected node gets a blue fill over its bounds and white text, drawn in a
            // rectangle widened by 2 pixels on each side.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                //Draw a background for the selected node.
                SolidBrush backBrush = new SolidBrush(Color.FromArgb(175, 202, 235));
                e.Graphics.FillRectangle(backBrush, e.Node.Bounds);

                //Use a custom font if the node has one assigned,
                //or use the control's font otherwise.
                Font nodeFont = e.Node.NodeFont;
                // Falls back to the tree's font when the node has none of its own.
                if(null == nodeFont)
                {
                    nodeFont = ((TreeView)sender).Font;
                }
                //Draw the node text.
                e.Graphics.DrawString(e.Node.Text, nodeFont, Brushes.White,
                    Rectangle.Inflate(e.Bounds, 2, 0));
            }
            else
            {
                // Unselected nodes are drawn by the control itself.
                e.DrawDefault = true;
            }

            // The focus rectangle is drawn whether or not the node is selected. Its size is
            // reduced by 1 so the right and bottom edges fall inside the node bounds.
            if ((e.State & TreeNodeStates.Focused) != 0)
            {
                using (Pen focusPen = new Pen(Color.Black))
                {
                    focusPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    Rectangle focusBounds = e.Node.Bounds;
                    focusBounds.Size = new Size(focusBounds.Width - 1,
                        focusBounds.Height - 1);
                    e.Graphics.DrawRectangle(focusPen, focusBounds);
                }
            }
        }
        #endregion

        /// <summary>
        /// 加载文件目录，预览
        /// </summary>
        /// <param name="strDir"></param>
        public void LoadFiles(string strDir)
        {
            // Shows only the file tab. The tree root is named after the folder, and
            // PDF.LoadTBPDFFiles adds the child nodes. Any error is logged and the form stays as
            // far as it got.
            try
            {
                // Clearing removes both tabs, and only tabPage2 is added back, so the information
                // table is no longer reachable on this form.
                tabControl1.TabPages.Clear();
                tabControl1.TabPages.Add(tabPage2);
                treeTBFile.Nodes.Clear();
                TreeNode tn = treeTBFile.Nodes.Add(Path.GetFileNameWithoutExtension(strDir));
                PDF.LoadTBPDFFiles(strDir, false, ref tn);

                treeTBFile.ExpandAll();
                // Selecting the first child raises AfterSelect, so its file opens at once.
                treeTBFile.SelectedNode = tn.FirstNode;
            }
            catch (Exception ex)
            {
                LogClass.ExceptionLog(ex);
            }
        }

        /// <summary>
        /// components includes the image list, so disposing it frees the imagery the table uses.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: toolStripContainer1 holds panel2, which holds tabControl1 with the
        /// "基本信息" table tab and the "投标文件" file tab. That tab splits into the tree, 200 pixels
        /// wide, and the viewer area. It also wires the CellPainting, AfterSelect, DrawNode and
        /// FormClosed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(nNTF));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.TBxxTable = new CzcTable.CzcTable();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageListXinXi = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitTBContainer = new System.Windows.Forms.SplitContainer();
            this.treeTBFile = new System.Windows.Forms.TreeView();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TBxxTable)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.splitTBContainer.Panel1.SuspendLayout();
            this.splitTBContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel2);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(777, 560);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(777, 585);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(777, 560);
            this.panel2.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(777, 560);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.TBxxTable);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(769, 534);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // TBxxTable
            // 
            this.TBxxTable.AllowUserToDeleteRows = false;
            this.TBxxTable.AllowUserToResizeRows = false;
            this.TBxxTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.TBxxTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TBxxTable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(85, 161, 213);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TBxxTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.TBxxTable.ColumnHeadersHeight = 25;
            this.TBxxTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.TBxxTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TBxxTable.DefaultCellStyle = dataGridViewCellStyle2;
            this.TBxxTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TBxxTable.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TBxxTable.imagelist = this.imageListXinXi;
            this.TBxxTable.Location = new System.Drawing.Point(3, 3);
            this.TBxxTable.mFont = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TBxxTable.Name = "TBxxTable";
            this.TBxxTable.p_Name = null;
            this.TBxxTable.p_width = 0;
            this.TBxxTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(240, 246, 251);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.TBxxTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.TBxxTable.RowHeadersWidth = 30;
            this.TBxxTable.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TBxxTable.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.TBxxTable.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(114, 197, 255);
            this.TBxxTable.RowTemplate.MinimumHeight = 30;
            this.TBxxTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TBxxTable.Size = new System.Drawing.Size(763, 528);
            this.TBxxTable.TabIndex = 0;
            this.TBxxTable.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.TBxxTable_CellPainting);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "项目";
            this.Column1.MinimumWidth = 50;
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "内容";
            this.Column2.MinimumWidth = 50;
            this.Column2.Name = "Column2";
            // 
            // imageListXinXi
            // 
            this.imageListXinXi.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListXinXi.ImageStream")));
            this.imageListXinXi.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListXinXi.Images.SetKeyName(0, "加1.png");
            this.imageListXinXi.Images.SetKeyName(1, "减1.png");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitTBContainer);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(769, 534);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "投标文件";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitTBContainer
            // 
            this.splitTBContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTBContainer.Location = new System.Drawing.Point(3, 3);
            this.splitTBContainer.Name = "splitTBContainer";
            this.splitTBContainer.Panel1.Controls.Add(this.treeTBFile);
            this.splitTBContainer.Size = new System.Drawing.Size(763, 528);
            this.splitTBContainer.SplitterDistance = 200;
            this.splitTBContainer.TabIndex = 0;
            // 
            // treeTBFile
            // 
            this.treeTBFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeTBFile.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeTBFile.HideSelection = false;
            this.treeTBFile.Location = new System.Drawing.Point(0, 0);
            this.treeTBFile.Name = "treeTBFile";
            this.treeTBFile.Size = new System.Drawing.Size(200, 528);
            this.treeTBFile.TabIndex = 0;
            this.treeTBFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeTBFile_AfterSelect);
            this.treeTBFile.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tree_DrawNode);
            // 
            // nNTF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 585);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "nNTF";
            this.Text = "nNTF";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.nNTF_FormClosed);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TBxxTable)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.splitTBContainer.Panel1.ResumeLayout(false);
            this.splitTBContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
