/*
 * Part of the main form that moves the bid-evaluation grids to and from XML and handles the
 * navigation and editing around them. WriteXmlFromCell walks a grid's visible rows, checks each
 * one and writes it as an element with its choice columns turned into codes; ReadXmlToCell does
 * the reverse for one record at a time and turns the same codes back into display text.
 * Edit-finish handlers on the SGCell, ZHCell, QtCell and JingJiHLCell grids reset non-numeric
 * input in numeric cells and rerun the matching PBBF check. That check's message in MessageList[0]
 * also decides whether the back buttons may leave a detail tab for PBBFTB. The rest handles
 * closing the form, opening DWG drawings in CADPanel, rebuilding a tree branch from a saved XML
 * tree, and the status-message helpers.
 */
#region using

using Encrypt;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Runtime;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;



#endregion

namespace BelleTix
{
    public partial class ZBMainForm : RibbonForm
    {
       
        #region 保存

        /// <summary>
        /// Writes one element named elementname per visible, non-blank row of Cell, with one
        /// attribute per column from attrname. Checks as it goes and returns false if any check
        /// failed, but failing rows are still written. icol must be at least 3, because columns 1
        /// and 2 are always read, and attrname needs icol entries.
        /// </summary>
        public bool WriteXmlFromCell(AxCELL50Lib.AxCell Cell, XmlTextWriter xmlw, string elementname, string[] attrname, int icol)
        {
            // Cleared by any failed length or empty check; nothing resets it to true, so one bad
            // row makes the whole result false.
            bool bRight = true;
            // Running sequence number, written in place of column 0. It only advances for rows
            // that are written, so hidden or blank rows leave no gaps. For example, if row 1 is
            // blank, row 2 is filled, row 3 is hidden and row 4 is filled, they get 1 and 2.
            int iid = 1;
            //遍历所有行数

            for (int row = 1; row < Cell.GetRows(0); row++)
            {
                // Hidden rows are skipped entirely and are never numbered or written.
                if (!Cell.IsRowHidden(row, 0))
                {
                    // Index 0 is left empty here and filled from iid below, so reading starts at
                    // column 1.
                    string[] attrval = new string[icol];
                    bool bempty = false;
                    for (int i = 1; i < icol; i++)
                    {
                        attrval[i] = Cell.GetCellString2(i, row, 0);
                    }
                    // A row counts only if column 1 or column 2 has text; a row with both empty is
                    // treated as blank and ignored, whatever the later columns hold.
                    if (attrval[1] != "" || attrval[2] != "")
                    {
                        bempty = true;
                    }
                    if (bempty)
                    {
                        attrval[0] = iid.ToString();

                        // The sequence comes from iid, so this can only trip once there are more
                        // than 9,999,999,999 rows.
                        if (attrval[0].Length > 10)
                        {
                            Log.WriteLog("Error", "序号" + attrval[0] + "长度超过10。");
                            bRight = false;
                        }
                        // Column 1 is accepted at 1 to 254 characters; 255 or more, or an empty
                        // value, is logged as an error.
                        if (attrval[1].Length > 254)
                        {
                            Log.WriteLog("Error", "评审因素:" + attrval[1] + "长度超过255。");
                            bRight = false;
                        }
                        else if (attrval[1].Length == 0)
                        {
                            Log.WriteLog("Error", "评审因素:" + attrval[1] + "为空!");
                            bRight = false;
                        }
                        // Column 2 is accepted at 1 to 999 characters; the same pattern as column
                        // 1 with a larger limit.
                        if (attrval[2].Length > 999)
                        {
                            Log.WriteLog("Error", "评审标准：" + attrval[2] + "长度超过1000。");
                            bRight = false;
                        }
                        else if (attrval[2].Length == 0)
                        {
                            Log.WriteLog("Error", "评审标准:" + attrval[2] + "为空!");
                            bRight = false;
                        }
                        iid++;

                        xmlw.WriteStartElement(elementname);

                        for (int i = 0; i < icol; i++)
                        {
           
                            // Empty numeric columns from 3 up are written as "0", except columns 5
                            // and 6, which have their own encoding below; columns 0 to 2 are
                            // written as read.
                            if (i >= 3 && attrval[i] == "" && i != 5 && i != 6)
                            {
                                attrval[i] = "0";
                            }
                            else if(i == 5)
                            {
                                // For grids other than SGCell, column 5 holds the scoring method.
                                // "Drop one highest and one lowest, then average" becomes 1,
                                // "plain average" becomes 2, and any other text, including empty,
                                // becomes 3. ReadXmlToCell maps these codes back.
                                if (!Cell.Equals(SGCell))
                                {

                                    if (attrval[i] == "去一个最高一个最低后取平均值")
                                    {
                                        attrval[i] = "1";
                                    }
                                    else if (attrval[i] == "直接取平均值")
                                    {
                                        attrval[i] = "2";
                                    }
                                    else 
                                    {
                                        attrval[i] = "3";
                                    }
                                }
                                else
                                {
                                    // On SGCell, column 5 is an ordinary score column, so only an
                                    // empty value is replaced by "0".
                                    if (attrval[i] == "")
                                    {
                                        attrval[i] = "0";
                                    }
                                }
                            }
                            else if(i == 6)
                            {
                                // For grids other than SGCell, column 6 is coded by the first
                                // Chinese numeral one to five found in it, checked in that order.
                                // "评标办法三" therefore becomes 3, and text with no such numeral
                                // becomes 0. ReadXmlToCell decodes this column only for
                                // JingJiHLCell.
                                if (!Cell.Equals(SGCell))
                                {
                                    if (attrval[i].IndexOf("一") >= 0)
                                    {
                                        attrval[i] = "1";
                                    }
                                    else if (attrval[i].IndexOf("二") >= 0)
                                    {
                                        attrval[i] = "2";
                                    }
                                    else if (attrval[i].IndexOf("三") >= 0)
                                    {
                                        attrval[i] = "3";
                                    }
                                    else if (attrval[i].IndexOf("四") >= 0)
                                    {
                                        attrval[i] = "4";
                                    }
                                    else if (attrval[i].IndexOf("五") >= 0)
                                    {
                                        attrval[i] = "5";
                                    }
                                    else
                                    {
                                        attrval[i] = "0";
                                    }
                                }
                                else
                                {
                                    if (attrval[i] == "")
                                    {
                                        attrval[i] = "0";
                                    }
                                }
                            }

                            // For OtherEconomic elements, two attributes are not taken from the
                            // grid: Psys gets a fixed "reasonableness score" title, and Psbz gets
                            // the description of the active economic-reasonableness method.
                            if (elementname == "OtherEconomic")
                            {
                                //                               1评标办法一：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的按条数扣分。
                                //2评标办法二：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的，计算其合价总合占投标报价的百分比，按百分比扣分。
                                //3评标办法三： 每条清单去掉最高，去掉最低后计算基准值，与基准值相比超过偏差并且超过合价值的按条数扣分。 
                                //4评标办法四：与其基准值的偏差率超过15%并且超过5000元的清单（结合基准方式），计算合价差，除以投标报价计算偏差，每1%扣0.5分-去掉最高去掉最低后计算基准值，与基准值相比超过偏差并且超过合价的  ，计算合价总合占基准报价的百分，按百分比扣分。

                                string sbfms = "评标办法一：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的按条数扣分。\r\n";
                                string sbfms2 = "评标办法二：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的，计算其合价总合占投标报价的百分比，按百分比扣分。\r\n";
                                string sbfms3 = "评标办法三： 每条清单去掉最高，去掉最低后计算基准值，与基准值相比超过偏差并且超过合价值的按条数扣分。 \r\n";
                                string sbfms4 = "评标办法四：与其基准值的偏差率超过15%并且超过5000元的清单（结合基准方式），计算合价差，除以投标报价计算偏差，每1%扣0.5分-去掉最高去掉最低后计算基准值，与基准值相比超过偏差并且超过合价的，计算合价总合占基准报价的百分，按百分比扣分。\r\n";
                                string sbfms5 = "评标办法五：分别计算出工程量清单各子目的报价合理性分析评标基准值：合理性分析评标基准值=各有效投标文件的相应子目综合单价金额的算术平均值（有效投标≥5个时，取去掉其中最高和最低综合单价金额后的算术平均值）；将工程量清单各子目的综合单价金额与合理性分析基准值相比较，其偏差率的绝对值＞10%且合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的0.5%-1%）以上的，有一项扣0.1分，最多扣2 分。 \r\n";

                                string sweimss = "";
                                // The method is chosen by which MethodNTab is currently in
                                // HLXMainTab, checked from 1 to 5. If more than one is present the
                                // lowest number wins; if none is present, Psbz is written empty.
                                if (HLXMainTab.TabPages.Contains(this.Method1Tab))
                                    sweimss = sbfms;
                                else if (HLXMainTab.TabPages.Contains(this.Method2Tab))
                                    sweimss = sbfms2;
                                else if (HLXMainTab.TabPages.Contains(this.Method3Tab))
                                    sweimss = sbfms3;
                                else if (HLXMainTab.TabPages.Contains(this.Method4Tab))
                                    sweimss = sbfms4;
                                else if (HLXMainTab.TabPages.Contains(this.Method5Tab))
                                    sweimss = sbfms5;

                                if (attrname[i] == "Psys")
                                {
                                    xmlw.WriteAttributeString(attrname[i], "合理性评分");
                                }
                                else if (attrname[i] == "Psbz")
                                {
                                    //计算评标方式

                                    xmlw.WriteAttributeString(attrname[i], sweimss);
                                }
                                else
                                {
                                    xmlw.WriteAttributeString(attrname[i], attrval[i]);
                                }
                            }
                            else
                            {
                                // For every other element name, each attribute is the possibly
                                // encoded grid value, in column order.
                                xmlw.WriteAttributeString(attrname[i], attrval[i]);
                            }
                        }
                        // SGCell rows also get nested SgzzsjpsDJSZ grade children. These are
                        // written before the row's closing tag, so they sit inside the row
                        // element.
                        if (Cell.Equals(SGCell))
                        {
                            // When column 5 is hidden, grading is off and one placeholder child
                            // with an empty grade and score 0 is written.
                            if (SGCell.IsColHidden(5, 0))
                            {
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "");
                                xmlw.WriteAttributeString("DJ", "");
                                xmlw.WriteAttributeString("FZ", "0");
                                xmlw.WriteEndElement();
                            }
                            else
                            {
                                // Otherwise five children are written, graded excellent, good,
                                // average, poor and none, numbered 1 to 5. Their scores are the
                                // raw text of columns 5 to 9 of the same row, not the encoded
                                // attrval values.
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "1");
                                xmlw.WriteAttributeString("DJ", "优");
                                xmlw.WriteAttributeString("FZ", Cell.GetCellString2(5, row, 0));
                                xmlw.WriteEndElement();
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "2");
                                xmlw.WriteAttributeString("DJ", "良");
                                xmlw.WriteAttributeString("FZ", Cell.GetCellString2(6, row, 0));
                                xmlw.WriteEndElement();
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "3");
                                xmlw.WriteAttributeString("DJ", "一般");
                                xmlw.WriteAttributeString("FZ", Cell.GetCellString2(7, row, 0));
                                xmlw.WriteEndElement();
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "4");
                                xmlw.WriteAttributeString("DJ", "差");
                                xmlw.WriteAttributeString("FZ", Cell.GetCellString2(8, row, 0));
                                xmlw.WriteEndElement();
                                xmlw.WriteStartElement("SgzzsjpsDJSZ");
                                xmlw.WriteAttributeString("Xh", "5");
                                xmlw.WriteAttributeString("DJ", "无");
                                xmlw.WriteAttributeString("FZ", Cell.GetCellString2(9, row, 0));
                                xmlw.WriteEndElement();
                            }
                        }
                        xmlw.WriteEndElement();
                    }
                }
            }
            return bRight;
        }
        #endregion

        #region 打开
        /// <summary>
        /// Writes one saved record into Cell. attrival[0] is the target row number and must parse
        /// as an integer, or Convert throws. The grid grows when needed, columns 1 to icol-1 are
        /// filled with the codes turned back into text, and then the whole sheet's row heights and
        /// colours are refreshed.
        /// </summary>
        public void ReadXmlToCell(AxCELL50Lib.AxCell Cell, string[] attrival, int icol)
        {
            int ID = Convert.ToInt32(attrival[0]);
            // The last usable row index, since row 0 is not a data row here.
            int iRowc = Cell.GetRows(0) - 1;
            if (ID > iRowc)
            {
                // Adds just enough rows at the end. With GetRows = 5 (iRowc = 4) and ID = 6, two
                // rows are inserted, giving rows up to 6.
                Cell.InsertRow(Cell.GetRows(0), ID - iRowc, 0);
            }
            for (int i = 1; i < icol; i++)
            {
                // This reverses the column-5 encoding of WriteXmlFromCell. Code 3 becomes "group
                // discussion, uniform scoring", and any other value is written unchanged. This
                // branch comes first, so JingJiHLCell's column 5 is decoded here as well.
                if (!Cell.Equals(this.SGCell) && i == 5)
                {
                    if (attrival[i] == "1")
                    {
                        attrival[i] = "去一个最高一个最低后取平均值";
                    }
                    else if (attrival[i] == "2")
                    {
                        attrival[i] = "直接取平均值";
                    }
                    else if (attrival[i] == "3")
                    {
                        attrival[i] = "集体讨论，打分统一";
                    }
                    Cell.SetCellString(i, ID, 0, attrival[i]);
                }
                else if (Cell.Equals(this.JingJiHLCell) && i == 6) 
                {
                    if (attrival[i] == "1")
                    {
                        attrival[i] = "评标办法一";
                    }
                    else if (attrival[i] == "2")
                    {
                        attrival[i] = "评标办法二";
                    }
                    else if (attrival[i] == "3")
                    {
                        attrival[i] = "评标办法三";
                    }
                    else if (attrival[i] == "4")
                    {
                        attrival[i] = "评标办法四";
                    }
                    else if (attrival[i] == "5")
                    {
                        attrival[i] = "评标办法五";
                    }
                    else if (attrival[i] == "0")
                    {
                        attrival[i] = "非模板，需要人工计算";
                    }
                    Cell.SetCellString(i, ID, 0, attrival[i]);
                }
                else if (Cell.GetCellNumType(i, ID, 0) == 1)
                {
                    Cell.D(i, ID, 0, FuncLib.GetDouble(attrival[i]));
                }

                else
                {
                    Cell.SetCellString(i, ID, 0, attrival[i]);
                }

            }

            // This refits every row of the sheet, not only row ID, so a file with n records refits
            // the full sheet n times.
            for (int i = 0; i < Cell.GetRows(0); i++)
            {
                Cell.SetRowHeight(1, Cell.GetRowBestHeight(i), i, 0);
            }

            SetCellBackColor(Cell);

        }
        #endregion

        private void CellKeyDown(object sender, AxCELL50Lib._DCell2000Events_KeyDownEvent e)
        {
        }

        /// <summary>
        /// Depth-first search of the registry under ckey for the first subkey with the name used in
        /// the comparison below. It opens each key read-only and returns null when nothing matches.
        /// </summary>
        public RegistryKey SearchRegeDit(RegistryKey ckey)
        {
            RegistryKey Skey = null;

            string[] names = ckey.GetSubKeyNames();
            RegistryKey Okey = ckey;
            foreach (string keyname in names)
            {
                // ckey is set back to the starting key on every pass, so each sibling is opened
                // from the same parent.
                ckey = Okey;

                try
                {
                    //打开指定子健

                    RegistryKey ChildKey = ckey.OpenSubKey(keyname, false);

                    if (keyname == "Softland")
                    {
     
                        // The matching key is returned still open, so the caller takes ownership
                        // of it.
                        return ChildKey;
                    }
                    else
                    {
                        // Recursion descends into the child before the next sibling is tried, so a
                        // match deep in an earlier branch wins over one in a later sibling.
                        RegistryKey fKey = SearchRegeDit(ChildKey);
                        if (fKey != null)
                            return fKey;
                    }
                }
                catch (Exception e)
                {
                    // A failure opening or walking one branch, such as a key that cannot be read,
                    // is shown to the user and the search moves on to the next sibling instead of
                    // stopping.
                    MessageBox.Show(e.ToString());
                }
            }
            return Skey;
        }

        private void button29_Click(object sender, EventArgs e)
        {
            return;

        }


        /// <summary>
        /// Rebuilds the children of the "其他需要说明的文件" tree node from the chapter-seven "other
        /// materials" section of the project's saved document tree XML. The method quietly does
        /// nothing if the file, the section or the tree node is missing.
        /// </summary>
        public void LoadZBQita()
        {
            // The file is found under the project save path, in a folder named after BiaoShuType.
            string xmlpath = CurrentPjInfo.SavePath+ "\\" + BiaoShuType + "\\招标文件树.xml";


            if (!System.IO.File.Exists(xmlpath))
                return;

         

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(xmlpath);

            // The match is exact, including the tab character, against the text attribute of any
            // element.
            string strnode = "//*[@text='第七章\t 其他材料']";
            XmlNode Oneodenode = xmldoc.SelectSingleNode(strnode);
            if (Oneodenode == null)
                return;

            XmlNodeList nodelist = Oneodenode.ChildNodes;

      
            


            // Searches the whole tree and uses the first match.
            TreeNode[] mTreeNodes = MainTreeView.Nodes.Find("其他需要说明的文件", true);

            if (mTreeNodes.Length == 0)
                return;


            TreeNode BackApply = mTreeNodes[0];
            // Existing children are dropped first, so each call reflects only the current XML.
            BackApply.Nodes.Clear();

            // Each child must be an element with both text and tiptext attributes; the label comes
            // from text, while tiptext is used as both tooltip and node name.
            foreach (XmlNode node in nodelist)
            {
                string strname = node.Attributes.GetNamedItem("text").Value;
                string strpath = node.Attributes.GetNamedItem("tiptext").Value;

                // Entries whose tiptext is already a node name under this branch are skipped, so
                // repeated paths appear once.
                if (BackApply.Nodes.Find(strpath, true).Length == 0)
                {
                    TreeNode node3 = BackApply.Nodes.Add(strname);
                    node3.ToolTipText = strpath;
                    node3.Name = strpath;
                }

            }
        }
    
        private void 保存ToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        public void Usemodel(string modelpath)
        {

        }

        /// <summary>
        /// Decides whether the form may close. An open bid-file settings page is closed first and
        /// this close is cancelled. With no project open, the user just confirms the exit.
        /// Otherwise the user chooses to save, discard or cancel.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
       
            if (this.bseted)
            {
                // The user has to ask to close again once the settings page is shut.
                CloseCLFileBt_Click(null, null);   //检查是否已经打开招标文件设置
                e.Cancel = true;
                return;				// cancel the close
            }
         
           if (State_obj.CurrentState == SysState.CLOSED)   //系统
            {
       
                if (MessageBox.Show("要退出系统吗？", strcaption, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;				// cancel the close
                }
                e.Cancel = false;
                return;
            }

            // Yes saves, No closes without saving, and Cancel keeps the form open.
            DialogResult dlgret = MessageBox.Show("是否保存当前工程？", strcaption, MessageBoxButtons.YesNoCancel);
            bool bsave = false;
            if (dlgret == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;				// cancel the close
            }
            else if (dlgret == DialogResult.No)
            {
                bsave = false;

            }
            else
            {
                bsave = true;
            }

            // ProExist runs only when a project type is set; otherwise the form closes without it.
            if (!string.IsNullOrEmpty(CurrentPjInfo.PjType))
                ProjectManagement.ProExist(this, bsave);
             
            e.Cancel = false;

        }



        /// <summary>
        /// Kills every running process on the machine whose name matches the literal below, whether
        /// or not this program started it.
        /// </summary>
        public void KillPDF()
        {
            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcesses();
            for (int i = 0; i < myProcesses.Length; i++)
            {

                if (myProcesses[i].ProcessName == "AcroRd32")
                {
                    myProcesses[i].Kill();
                }
            }
        }



        /// <summary>
        /// Shows or hides the scoring group boxes for the three choices in CB1. Choice 0 shows the
        /// formula text, choice 1 shows JSGZGB and moves PFSZGB down to row 3, and choice 2 shows
        /// only PFSZGB. Any other index, such as -1, leaves the layout as it is.
        /// </summary>
        private void CB1_SelectedIndexChanged(object sender, EventArgs e)
        {
       
            if (CB1.SelectedIndex == 0)
            {
                JSGZGB.Visible = false;
                PFSZGB.Visible = true;
                GSSMLB.Visible = true;
                TB43.Visible = true;  
                 
                TableLB1.SetRow(PFSZGB, 2);

            
            }
            else if (CB1.SelectedIndex == 1)
            {
                JSGZGB.Visible = true;
                GSSMLB.Visible = false;
                TB43.Visible = false; 
                PFSZGB.Visible = true;
                TableLB1.SetRow(PFSZGB, 3);


            }
            else if (CB1.SelectedIndex == 2)
            {
                JSGZGB.Visible = false;
                GSSMLB.Visible = false;
                TB43.Visible = false; 
                PFSZGB.Visible = true;
                TableLB1.SetRow(PFSZGB, 2);


            }
       
        }
        /// <summary>
        /// 检查施工组织设计与技术标评审因素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cell9_EditFinish(object sender, AxCELL50Lib._DCell2000Events_EditFinishEvent e)
        {
            // Handles the end of an edit on SGCell: the current cell is the one just edited.
            int irow = SGCell.GetCurrentRow();
            int icol = SGCell.GetCurrentCol();

            // Only cells of number type 1 are checked for a number; text cells skip straight to
            // the sheet check.
            if (SGCell.GetCellNumType(icol, irow, 0) == 1)
            {
                string strdata = SGCell.GetCellString2(icol, irow, 0);
                try
                {
                    // The parse uses the current culture and only tests the text; the value is not
                    // used.
                    double dvalue = Double.Parse(strdata);
                }
                catch
                {
                    if (e != null)
                    {
                        // e is null when this handler is called directly rather than by the grid;
                        // with an event, the edited text is replaced by "0".
                        e.text = "0";
                    }

                    SetXiTongmessage(0, strdata + "不是数值类型");
                }
            }

            // This reruns the full check of the construction-organisation sheet after every edit,
            // so MessageList[0] always holds its latest result.
            PBBF.CheckShiGong(this);
            // Refits only the edited row to its new content.
            SGCell.SetRowHeight(1, SGCell.GetRowBestHeight(irow), irow, 0);
        }

     

        /// <summary>
        /// Same flow as Cell9_EditFinish, applied to ZHCell and ending with the composite-factor
        /// check.
        /// </summary>
        private void Cell11_EditFinish(object sender, AxCELL50Lib._DCell2000Events_EditFinishEvent e)
        {
            int irow = ZHCell.GetCurrentRow();
            int icol = ZHCell.GetCurrentCol();

            if (ZHCell.GetCellNumType(icol, irow, 0) == 1)
            {
                string strdata = ZHCell.GetCellString2(icol, irow, 0);
                try
                {
                    double dvalue = Double.Parse(strdata);
                }
                catch
                {
                    if (e != null)
                    {
                        e.text = "0";
                    }
                    SetXiTongmessage(0, strdata + "不是数值类型");
                }
            }

            PBBF.CheckZH(this);
            ZHCell.SetRowHeight(1, ZHCell.GetRowBestHeight(irow), irow, 0);

        }

        /// <summary>
        /// Same flow as Cell9_EditFinish, applied to QtCell and ending with the other-factors
        /// check.
        /// </summary>
        private void Cell12_EditFinish(object sender, AxCELL50Lib._DCell2000Events_EditFinishEvent e)
        {
            int irow = QtCell.GetCurrentRow();
            int icol = QtCell.GetCurrentCol();

            if (QtCell.GetCellNumType(icol, irow, 0) == 1)
            {
                string strdata = QtCell.GetCellString2(icol, irow, 0);
                try
                {
                    double dvalue = Double.Parse(strdata);
                }
                catch
                {
                    if (e != null)
                    {
                        e.text = "0";
                    }

                    SetXiTongmessage(0, strdata + "不是数值类型");
                }

            }

            PBBF.CheckQiTa(this);
            QtCell.SetRowHeight(1, QtCell.GetRowBestHeight(irow), irow, 0);

        }

        /// <summary>
        /// 设置评标办法工具提示
        /// </summary>
        private void ShowPBBFToolTip()
        {
            // "PBBF" is the key passed to ChangeToolHelperInfo for the evaluation-method page
            // help.
            string strid = "PBBF";
            ChangeToolHelperInfo(strid);
        }
        private void BackBT_Click(object sender, EventArgs e)
        {
            // Leaving is refused while the economic-reasonableness check fails. The message
            // replaces the sheet's prefix in MessageList[0] with "the reason is:". With only an OK
            // button, the return always runs.
            if (!PBBF.CheckTBBJ(this))
            {
                if (MessageBox.Show("未完成，" + MessageList[0].Replace("经济标合理性评分：", "原因是：") ,strcaption, MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }

            // The detail page goes first, as in the other back buttons: removing a page in front
            // of the selected one leaves Mono's tab control with no page shown.
            if (MainTab.TabPages.Contains(this.JingJiTB))
                MainTab.TabPages.Remove(this.JingJiTB);
            // The add is guarded so that PBBFTB never appears twice.
            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

            MainTab.SelectedTab = this.PBBFTB;

            SetXiTongmessage(0, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }

        #region 评审因素函数

        /// <summary>
        /// Same pattern as BackBT_Click, for the construction-organisation page SGTB. It also
        /// clears status message slot 1.
        /// </summary>
        private void BackBT1_Click(object sender, EventArgs e)
        {
            if (!PBBF.CheckShiGong(this))
            {
                if (MessageBox.Show("未完成，" + MessageList[0].Replace("施工组织设计评审因素：", "原因是："), strcaption,
                    MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }

            if (MainTab.TabPages.Contains(this.SGTB))
                MainTab.TabPages.Remove(this.SGTB);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);
            MainTab.SelectedTab = this.PBBFTB;
            SetXiTongmessage(0, "");
            SetXiTongmessage(1, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }

        private void BackBT2_Click(object sender, EventArgs e)
        {
            // When ZHFTB holds exactly "0", both the composite check and the performance-type
            // requirement are skipped, so the page can always be left.
            if (ZHFTB.Text != "0")
            {
                if (!PBBF.CheckZH(this))
                {
                    if (MessageBox.Show("未完成，" + MessageList[0].Replace("综合评审因素：", "原因是："), strcaption, MessageBoxButtons.OK) == DialogResult.OK)
                    {
                        return;
                    }
                }
            }
         
            // With a non-zero ZHFTB, a performance type must also be chosen in cdlsgcSelect before
            // leaving.
            if (ZHFTB.Text != "0" && string.IsNullOrEmpty(cdlsgcSelect.Text))
            {
                if (MessageBox.Show("业绩类型选择为空","提示", MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }

            if (MainTab.TabPages.Contains(this.ZHTB))
                MainTab.TabPages.Remove(this.ZHTB);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

            MainTab.SelectedTab = this.PBBFTB;
            SetXiTongmessage(0, "");
            SetXiTongmessage(1, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }

        private void BackBT3_Click(object sender, EventArgs e)
        {

            // Same pattern as BackBT1_Click, for the other-factors page QTTB.
            if (!PBBF.CheckQiTa(this))
            {
                if (MessageBox.Show("未完成，" + MessageList[0].Replace("其他评审因素：", "原因是："), strcaption, MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }

            if (MainTab.TabPages.Contains(this.QTTB))
                MainTab.TabPages.Remove(this.QTTB);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

            MainTab.SelectedTab = this.PBBFTB;
            SetXiTongmessage(0, "");
            SetXiTongmessage(1, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }

        /// <summary>
        /// Returns from PBRWTJTB without any check.
        /// </summary>
        private void BackBT7_Click(object sender, EventArgs e)
        {
            if (MainTab.TabPages.Contains(this.PBRWTJTB)) 
                MainTab.TabPages.Remove(this.PBRWTJTB);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

            MainTab.SelectedTab = this.PBBFTB;
            SetXiTongmessage(0, "");
            SetXiTongmessage(1, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }

        private void BackBT12_Click(object sender, EventArgs e)
        {
            // Same gate as the other back buttons, but the message from MessageList[0] is shown
            // without any prefix replacement.
            if (!PBBF.CheckPBRWFFSL(this))
            {
                if (MessageBox.Show("未完成，" + MessageList[0], strcaption, MessageBoxButtons.OK) == DialogResult.OK)
                {
                    return;
                }
            }


            if (MainTab.TabPages.Contains(this.PBRWFFSLTB)) 
                MainTab.TabPages.Remove(this.PBRWFFSLTB);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

            MainTab.SelectedTab = this.PBBFTB;
            SetXiTongmessage(0, "");
            SetXiTongmessage(1, "");
            ShowStepBt(true);
            this.ShowPBBFToolTip();
        }


        /// <summary>
        /// Swaps the evaluation-method page for ZGBT. button3_Click_1 swaps them back.
        /// </summary>
        private void HSSZBT_Click(object sender, EventArgs e)
        {
            MainTab.TabPages.Remove(this.PBBFTB);

            if (!MainTab.TabPages.Contains(this.ZGBT))
                MainTab.TabPages.Add(this.ZGBT);
                      
            MainTab.SelectedTab = this.ZGBT;

        }


        /// <summary>
        /// 输入对话框输入
        ///  维护经济排名加价区间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void XiaJiaTB_TextChanged(object sender, EventArgs e)
        {

            // Shared by several text boxes; it only handles those it is attached to, and sender
            // must be a TextBox.
            TextBox Txt = sender as TextBox;

            string strtext = Txt.Text;

            // An empty box is accepted without a message, which also stops the nested call caused
            // by clearing the text below.
            if (strtext == "")
                return;

            try
            {
                double dv = double.Parse(strtext);
                // Values are kept within 0 to 100. A negative value is cleared, and a value above
                // 100 is set to "100"; each change raises TextChanged again before this call goes
                // on.
                if (dv < 0)
                {
                    MessageBox.Show(strtext + "不能输入负数");
                    Txt.Text = "";
                }
                else if (dv > 100)
                    Txt.Text = "100";

        
                // Only K2TB's text is stored, under "k2", after any clamping. For example, typing
                // 150 stores "100", while a cleared negative value stores "".
                if (Txt.Name == "K2TB")
                    datalib.AddToDictionary("k2", Txt.Text, "string");

            }
            catch
            {

                // Text that does not parse, such as "1a", stays in the box and is not stored.
                MessageBox.Show(strtext + "不是数字类型");
            }
        }
        #endregion


        
        /// <summary>
        /// Same flow as Cell9_EditFinish for JingJiHLCell. In addition, a valid number in column 4
        /// is copied into HLXzfTB, and approve is set to 1 on the event.
        /// </summary>
        private void Cell13_EditFinish(object sender, AxCELL50Lib._DCell2000Events_EditFinishEvent e)
        {
            int irow = JingJiHLCell.GetCurrentRow();
            int icol = JingJiHLCell.GetCurrentCol();

            if (JingJiHLCell.GetCellNumType(icol, irow, 0) == 1)
            {
                string strdata = JingJiHLCell.GetCellString2(icol, irow, 0);
                try
                {
                    double dvalue = Double.Parse(strdata);
                    if (icol == 4)
                        HLXzfTB.Text = strdata;
                }
                catch
                {
                    if (e != null)
                    {
                        e.text = "0";
                    }
                    SetXiTongmessage(0, strdata + "不是数值类型");
                }

            }

            // The result is not used here; this runs for the message it leaves in MessageList[0],
            // which BackBT_Click reads.
            PBBF.CheckTBBJ(this);

            if (e != null)
            {
                e.approve = 1;
            }
            JingJiHLCell.SetRowHeight(1, JingJiHLCell.GetRowBestHeight(irow), irow, 0);
            
        }

        private void button3_Click_1(object sender, EventArgs e)
        {

            if (MainTab.TabPages.Contains(this.ZGBT))
                MainTab.TabPages.Remove(this.ZGBT);
            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);
            MainTab.SelectedTab = this.PBBFTB;
        }

        private void XMJLZGCLQQYLB_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.Index == 4)
            {
                bool bla = (e.NewValue == CheckState.Checked);
            }
        }

        
        #region 定义说明函数
        private void ChangeDYSMBT_Click(object sender, EventArgs e)
        {
            InitMakeDy();
        }
        #endregion
        
        private void AddDYSM_Click(object sender, EventArgs e)
        {

        }

      
        private void toolStripButton9_Click(object sender, EventArgs e)
        {


            XinXiKu dlg = new XinXiKu(CurrentPjInfo.SavePath);
            dlg.ShowDialog();
        }
        /// <summary>
        /// Opens a DWG drawing in CADPanel, which is placed according to the current tab. A missing
        /// file is reported and a file of any other extension is ignored without a message.
        /// </summary>
        public void OpenCAD(string strfile)
        {
            if (!File.Exists(strfile))
            {
                MessageBox.Show(strfile + "不存在");
                return;
            }
            // The extension check ignores case, so ".DWG" is accepted.
            if (Path.GetExtension(strfile).ToLower().ToLower() != ".dwg")
                return;
            ShowCl();
            // From the bid-document tab, the drawing opens in the NBiaoShuCAD sub-tab of that tab.
            if (MainTab.SelectedTab == this.NBiaoShuTab)
            {



                if (!this.NBiaoShuMainTab.TabPages.Contains(this.NBiaoShuCAD))
                    this.NBiaoShuMainTab.TabPages.Add(this.NBiaoShuCAD);
                this.NBiaoShuMainTab.SelectedTab = this.NBiaoShuCAD;


                this.NBiaoShuCAD.Controls.Add(CADPanel);
                CADPanel.Location = new Point(0, 0);
                CADPanel.Size = new Size(500, 500);
                // Dock Fill overrides the location and size set just before it.
                CADPanel.Dock = DockStyle.Fill;
            }
            else if (MainTab.SelectedTab == this.TuZhiMuluTB)
            {
                // From the drawing-list tab, the panel is given to TuZhiBrowser instead of being
                // added to a tab.
                TuZhiBrowser.OpenFile(this.CADPanel);
                CADPanel.Location = new Point(0, 0);
                CADPanel.Size = new Size(500, 500);
                CADPanel.Dock = DockStyle.Fill;

            }
            else
            {



                // From any other tab, the drawing opens in the main CADTB tab, which is added once
                // and then selected.
                if (!this.MainTab.Contains(this.CADTB))
                    this.MainTab.TabPages.Add(this.CADTB);
                this.MainTab.SelectedTab = this.CADTB;


                this.CADTB.Controls.Add(CADPanel);
                CADPanel.Location = new Point(0, 0);
                CADPanel.Size = new Size(500, 500);
                CADPanel.Dock = DockStyle.Fill;
            }
            CADPanel.Visible = true;
            Cursor _prevCurosr = Cursor.Current;





            try
            {
                Cursor.Current = Cursors.WaitCursor;;
                SetXiTongmessage(0, "正在打开文件，请稍候......");
                // Lets the form repaint so that the wait cursor and status message show before the
                // possibly slow load.
                Application.DoEvents();
                try
                {
                    // Load errors are shown here, and the outer catch handles anything else. In
                    // both cases the finally block restores the cursor and clears the status
                    // message.
                    MXCADViewer.OpenDwgFile(strfile);

                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message);

                }

                return;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return;
            }
            finally
            {
                Cursor.Current = _prevCurosr;
                SetXiTongmessage(0, "");
            }

        }

        public void CloseCAD()
        {

        }

        /// <summary>
        /// Replaces the evaluation-method page with BiaoDuanInFoTB. It does not change the selected
        /// tab.
        /// </summary>
        private void LastStep_Click(object sender, EventArgs e)
        {
			if (MainTab.TabPages.Contains(this.PBBFTB))
				MainTab.TabPages.Remove(this.PBBFTB);
			if (!MainTab.TabPages.Contains(this.BiaoDuanInFoTB))
				MainTab.TabPages.Add(this.BiaoDuanInFoTB);

        }

        private void LastStep2_Click(object sender, EventArgs e)
        {

            this.MainTab.TabPages.Remove(this.ZGBT);

            if (!MainTab.TabPages.Contains(this.PBBFTB))
                MainTab.TabPages.Add(this.PBBFTB);

        }

        /// <summary>
        /// Adds one iTextSharp cell with the given text, font, border width, row span and column
        /// span to table. The final horizontal alignment is align.
        /// </summary>
        public void AddCell2Table(iTextSharp.text.Table table, string text, int align, int rowspan, int colspan, iTextSharp.text.Font font, float borderwidth)
        {
            iTextSharp.text.Cell cell = new iTextSharp.text.Cell(new iTextSharp.text.Paragraph(text, font));

            cell.BorderWidth = borderwidth;

            cell.HorizontalAlignment = 0;

            cell.Rowspan = rowspan;
            cell.Colspan = colspan;

            cell.HorizontalAlignment = align;


            table.AddCell(cell);

        }

        private void DeleteZH_Click(object sender, EventArgs e)
        {
            DeleteRow(ZHCell);
        }

        /// <summary>
        /// After the user confirms, clears ZHCell and reloads the default ZBContent.xml for the
        /// current evaluation method from the program's Model\ZB folder.
        /// </summary>
        private void RestoreZH_Click(object sender, EventArgs e)
        {
     
                if (MessageBox.Show("你确定恢复成原始数值吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                DeleteAllRow(ZHCell);

                string strpath;
                // For zbinfo_obj.PBBF values other than 0 and 1, the folder name is "公开招标" (open
                // tender) joined straight onto the method name, with no separator.
                if (zbinfo_obj.PBBF == 0 || zbinfo_obj.PBBF == 1)
                    strpath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\" + PBBFTable.GetCellString("PBBF");
                else
                    strpath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\公开招标" + PBBFTable.GetCellString("PBBF");
                PBBF.LoadPBBFXml(this, strpath + "\\ZBContent.xml", "");

            
        }

        private void AddZH_Click(object sender, EventArgs e)
        {
            InsertRow(ZHCell);
        }

        private void QtAddBt_Click(object sender, EventArgs e)
        {
            InsertRow(QtCell);

        }

        private void QtDeleteBt_Click(object sender, EventArgs e)
        {
            // Row 1 of QtCell cannot be deleted through this button.
            if (QtCell.GetCurrentRow() == 1)
                return;
            DeleteRow(QtCell);

            // Refreshes the reasonableness method tabs, since deleting a row can change which ones
            // apply.
            updateHLXPBBFTabPages();
        }

        /// <summary>
        /// Same reset as RestoreZH_Click but for QtCell, and the method tabs are refreshed
        /// afterwards.
        /// </summary>
        private void QtRestoreBt_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("你确定恢复成原始数值吗？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                return;
            DeleteAllRow(QtCell);

            string strpath;
            if (zbinfo_obj.PBBF == 0 || zbinfo_obj.PBBF == 1)
                strpath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\" + PBBFTable.GetCellString("PBBF");
            else
                strpath = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\公开招标" + PBBFTable.GetCellString("PBBF");
            PBBF.LoadPBBFXml(this, strpath + "\\ZBContent.xml", "");
            updateHLXPBBFTabPages();
        }

        /// <summary>
        /// Stores a status message in slot id; id must be within MessageList. A null message leaves
        /// the slot unchanged, and newlines become spaces so the text stays on one line.
        /// </summary>
        public void SetXiTongmessage(int id, string strmessage)
        {
            if (strmessage != null)
                this.MessageList[id] = strmessage.Replace('\n', ' ');
        }
        /// <summary>
        /// Same rule as SetXiTongmessage, for the tool-helper message list.
        /// </summary>
        public void SetToolBoxmessage(int id, string strmessage)
        {
            if (strmessage != null)
                this.ToolHelperMessageList[id] = strmessage.Replace('\n', ' ');
        }
        public void RemoveMessage(int id)
        {
            this.MessageList[id] = "";
        }
        public void ClearAllMessage()
        {
            for (int id = 0; id < MessageList.Length; id++)
                MessageList[id] = "";
        }

        /// <summary>
        /// Adds a row to the grid that belongs to the evaluation method named in PBBFTable. Method
        /// names matching none of the branches do nothing.
        /// </summary>
        private void Addsgbt_Click(object sender, EventArgs e)
        {
            // For the four low-price methods with pre- or post-qualification, rows above 11 of
            // SGGLCell are fixed, so a row is only inserted when the current row is 11 or later.
            if (PBBFTable.GetCellString("PBBF") == "资格后审合理低价法" || PBBFTable.GetCellString("PBBF") == "资格后审经评审的最低投标价法" ||
                PBBFTable.GetCellString("PBBF") == "资格预审合理低价法" || PBBFTable.GetCellString("PBBF") == "资格预审经评审的最低投标价法")
            {
                if (SGGLCell.GetCurrentRow() < 11)
                    return;
                InsertRow(SGGLCell);
            }
            else if (PBBFTable.GetCellString("PBBF") == "资格后审综合评估法" || PBBFTable.GetCellString("PBBF") == "资格预审综合评估法")
            {
                // The row index is taken before the insert, and this index is the one passed to
                // SetCellInput afterwards.
                int icurrow = SGCell.GetCurrentRow();
                // For comprehensive evaluation with pre- or post-qualification, rows above 12 of
                // SGCell are fixed.
                if (icurrow < 12)
                    return;
                InsertRow(SGCell);
                SGCell.SetCellInput(9, icurrow, 0, 5);
            }
            else if (PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法")
            {
                // The plain lowest-evaluated-price method has no fixed rows, so a row is always
                // inserted.
                InsertRow(SGGLCell);
            }
            else if (PBBFTable.GetCellString("PBBF") == "综合评估法")
            {
                // The plain comprehensive method has no fixed rows either, but it still sets
                // column 9's input on the captured row index.
                int icurrow = SGCell.GetCurrentRow();
                InsertRow(SGCell);
                SGCell.SetCellInput(9, icurrow, 0, 5);
            }
        }
    }
}
