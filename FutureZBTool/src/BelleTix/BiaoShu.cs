/*
 * These static helpers back the tender-document editing screen of ZBMainForm. They show the
 * document tree, build that tree from an XML directory file, and adjust AxCell sheets from project
 * settings and from the PBBFSet.xml and ZBINFO.xml files in the project folder. The settings on
 * Mform (zbinfo_obj, datalib, PBBFTable, ZBinfoTable, ZGPSTable) and those files decide which
 * sheet rows are shown, collapsed, filled or locked. To_BIAOSHU_Edit relies on LoadBiaoShuTree,
 * the Adjust methods act on a sheet the caller has already loaded, and CreateBiaoShuPDF copies a
 * model file and passes it to CreateZBFile. Results that other code reads are written back into
 * the datalib dictionary under the keys "FenXiPSContent" and "招标文件标书PDF".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml;
using AxCELL50Lib;




namespace BelleTix
{
    public static partial class BiaoShu
    {
        /// <summary>
        /// Switches the main form to the document-editing state. It returns false if the tree file
        /// cannot be found; in that case the panel has already been disabled and the NBiaoShuTab
        /// page selected, but CurrentState and the state picture are left unchanged.
        /// </summary>
        public static bool To_BIAOSHU_Edit(ZBMainForm Mform)
        {
            Mform.EnablePanel(false);
            Mform.SaveMainTabState();
            // The page is added only when it is missing, so entering this state repeatedly never
            // adds a second copy of the tab.
            if (!Mform.MainTab.Contains(Mform.NBiaoShuTab))
            {
                Mform.MainTab.TabPages.Add(Mform.NBiaoShuTab);
            }
            Mform.MainTab.SelectedTab = Mform.NBiaoShuTab;
            // The tree pane gets a fifth of the content width; for example, a 1000-pixel-wide
            // ContentTab puts the splitter at 200.
            Mform.ContentTab.SplitterDistance = Mform.ContentTab.Width / 5;
            // This returns before CurrentState is set, so a failed load leaves the form reporting
            // its previous state.
            if (!LoadBiaoShuTree(Mform, Mform.NBiaoShuTV))
                return false;
            // The top node is selected only after the tree has been refilled. Nodes from an
            // earlier load no longer exist at that point.
            Mform.NBiaoShuTV.SelectedNode = Mform.NBiaoShuTV.TopNode;
            Mform.NBiaoShuTV.Focus();
            Mform.NBiaoShuTV.ExpandAll();
            // CurrentState has to be set before SetStatePic, so that the status picture reflects
            // BIAOSHU.
            Mform.State_obj.CurrentState = SysState.BIAOSHU;
            Mform.SetStatePic();
            return true;
        }

        /// <summary>
        /// 把工程的招标文件目录加载到tv（工程中没有时从程序目录复制），并按评标办法和合同文本调整
        /// 第一章和第三章的节点。程序目录中也没有目录文件时返回false
        /// </summary>
        internal static bool LoadBiaoShuTree(ZBMainForm Mform, TreeView tv)
        {
            //-----------------------------初始化目录----------------------------------
            //标书目录
            string targetpath = Mform.CurrentPjInfo.SavePath + "\\" + Mform.datalib.GetStringFromKey("招标文件目录XML");
            // The template has the same file name, taken from the same datalib key, but sits in
            // the "文字部分" folder beside the executable.
            string temppath = Mform.exepath + @"\文字部分\" + Mform.datalib.GetStringFromKey("招标文件目录XML");
            // The project's own copy wins. The template is copied in only when the project has
            // none, so nodes already saved in the project file survive later loads.
            if (!File.Exists(targetpath))
            {
                if (File.Exists(temppath))
                    File.Copy(temppath, targetpath, true);
                else
                {
                    // The message names the missing template path. The tree is left as it was, and
                    // the caller stops entering the edit state.
                    MessageBox.Show(temppath + "不存在,请卸载后重新安装！", ZBMainForm.strcaption);
                    return false;
                }
            }

            // The tree is always read from the project copy, never from the template, so any
            // template changes reach an existing project only through the copy step above.
            FuncLib.LoadTreeViewFormXml(ref tv, targetpath);


            //加载主表目录
            //检查是否有投标人须知
            string CellFileName;
            // For PBBF 0 or 1 the chapter-one node points at the fixed file "投标人须知.cll". Any other
            // value builds the name from the PBBFTable "PBBF" cell; for example, a cell value X
            // gives "公开招标X投标人须知.cll".
            if (Mform.zbinfo_obj.PBBF == 0 || Mform.zbinfo_obj.PBBF == 1)
            {
                CellFileName = "投标人须知.cll";
            }
            else
            {
                CellFileName = "公开招标" + Mform.PBBFTable.GetCellString("PBBF") + "投标人须知.cll";
            }
            // Find with searchAllChildren true matches on node Name at any depth, and only the
            // first match is updated. If no node has this Name, the cell file is not changed.
            TreeNode[] tns = tv.Nodes.Find("第一章  投标人须知", true);
            if (tns.Length != 0)
            {
                TreeNode tn = tns[0];
                // The Tag is cast to BiaoShuNodeInfo, which throws if the node's Tag holds some
                // other type. Assigning the value back afterwards keeps the change whether
                // BiaoShuNodeInfo is a class or a struct.
                BiaoShuNodeInfo tvinfo = (BiaoShuNodeInfo)tn.Tag;
                tvinfo.cellfile = CellFileName;
                tn.Tag = tvinfo;
            }
            // The two branches make chapter three match the contract-text setting, whatever the
            // XML file held. "自拟文本" keeps only the "自拟合同(附加)" node. Any other value keeps only the
            // two "建设工程施工合同" nodes.
            if (Mform.zbinfo_obj.HeTongWenBen == "自拟文本")
            {
                TreeNode[] zititext = tv.Nodes.Find("第三章  合同条款及格式", true);
                if (zititext.Length != 0)
                {
                    TreeNode trTree = zititext[0];
                    // The existence check stops a second "自拟合同(附加)" node from being inserted when
                    // the tree is reloaded.
                    if (trTree.Nodes.Find("自拟合同(附加)", true).Length == 0)
                    {
                        TreeNode tn = trTree.Nodes.Insert(0, "自拟合同(附加)");
                        tn.Name = "自拟合同(附加)";
                        // This node gets an empty cellfile, so unlike the contract nodes it is not
                        // linked to any .cll sheet.
                        BiaoShuNodeInfo tvinfo = new BiaoShuNodeInfo() { cellfile = "", nodetype = "2", id = "5" };
                        tn.Tag = tvinfo;
                    }
                }
                // Each removal searches the whole tree and removes only the first node with that
                // Name.
                TreeNode[] tn_htsg = tv.Nodes.Find("建设工程施工合同", true);
                if (tn_htsg.Length != 0)
                {
                    tn_htsg[0].Remove();
                }
                tn_htsg = tv.Nodes.Find("建设工程施工合同(二)", true);
                if (tn_htsg.Length != 0)
                {
                    tn_htsg[0].Remove();
                }
            }
            else
            {
                TreeNode[] zititext = tv.Nodes.Find("第三章  合同条款及格式", true);
                if (zititext.Length != 0)
                {
                    TreeNode trTree = zititext[0];

                    // The first contract node is inserted at index 0 and the second at index 1, so
                    // both lead the chapter in that order when both are missing. If only the
                    // second is missing, it still goes to index 1.
                    if (trTree.Nodes.Find("建设工程施工合同", true).Length == 0)
                    {
                        TreeNode t2 = trTree.Nodes.Insert(0, "建设工程施工合同");
                        t2.Name = "建设工程施工合同";
                        BiaoShuNodeInfo tvinfo = new BiaoShuNodeInfo() { cellfile = "建设工程施工合同.cll", nodetype = "1", id = "11" };

                        t2.Tag = tvinfo;
                    }
                    if (trTree.Nodes.Find("建设工程施工合同(二)", true).Length == 0)
                    {
                        TreeNode t2 = trTree.Nodes.Insert(1, "建设工程施工合同(二)");
                        t2.Name = "建设工程施工合同(二)";
                        BiaoShuNodeInfo tvinfo = new BiaoShuNodeInfo() { cellfile = "建设工程施工合同二.cll", nodetype = "1", id = "12" };
                        t2.Tag = tvinfo;
                    }
                }
                // This removes the appended-contract node that an earlier "自拟文本" load may have
                // saved into the project tree.
                zititext = tv.Nodes.Find("自拟合同(附加)", true);
                if (zititext.Length != 0)
                {
                    zititext[0].Remove();
                }
            }
            return true;
        }


        /// <summary>
        /// Adjusts the currently loaded sheet from project flags. Each row block is either
        /// collapsed to height 0 or sized to its best height, and a few cells are switched between
        /// numeric input and no input.
        /// </summary>
        public static void AdjustTBXZQFB(ZBMainForm Mform, AxCell m_Cell)
        {
            // Exactly one of the two blocks stays visible. When IsWeiTuo is 0, rows 65–73 collapse
            // and rows 74–81 are sized to content; any other value reverses this.
            if (Mform.zbinfo_obj.IsWeiTuo == 0)
            {
                for (int i = 65; i <= 73; i++)
                {
                    m_Cell.SetRowHeight(1, 0, i, 0);
                }
                for (int i = 74; i <= 81; i++)
                {
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
                }
            }
            else
            {
                for (int i = 65; i <= 73; i++)
                {
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
                }
                for (int i = 74; i <= 81; i++)
                {
                    m_Cell.SetRowHeight(1, 0, i, 0);
                }
            }
            // When IsAllowZGYS is 0, rows 26–40 and 82–103 collapse. Any other value restores only
            // rows 26–40, 82–86 and 91–94, so rows 87–90 and 95–103 keep whatever height they
            // already had.
            if (Mform.zbinfo_obj.IsAllowZGYS == 0)//允许最高否
            {
                for (int i = 26; i <= 40; i++)
                {
                    m_Cell.SetRowHeight(1, 0, i, 0);
                }
                for (int i = 82; i <= 103; i++)
                {
                    m_Cell.SetRowHeight(1, 0, i, 0);
                }
            }
            else
            {
                for (int i = 26; i <= 40; i++)
                {
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
                }
                for (int i = 82; i <= 86; i++)
                {
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
                }
                for (int i = 91; i <= 94; i++)
                {
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
                }
            }
            // The datalib flags are compared with the exact string "true". Any other value,
            // including null, takes the branch that sets the input type to NULL.
            if (Mform.datalib.GetStringFromKey("Tgdb") == "true")
            {
                m_Cell.SetCellInput(7, 135, 0, (int)InputTypes.CELL_INPUTTYPE_DOUBLE);
                m_Cell.SetCellInput(7, 136, 0, (int)InputTypes.CELL_INPUTTYPE_DOUBLE);
            }
            else
            {
                m_Cell.SetCellInput(7, 135, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                m_Cell.SetCellInput(7, 136, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
            }
            if (Mform.datalib.GetStringFromKey("tgzfdb") == "true")
            {
                m_Cell.SetCellInput(6, 140, 0, (int)InputTypes.CELL_INPUTTYPE_DOUBLE);
                m_Cell.SetCellInput(6, 141, 0, (int)InputTypes.CELL_INPUTTYPE_DOUBLE);
            }
            else
            {
                m_Cell.SetCellInput(6, 140, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                m_Cell.SetCellInput(6, 141, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
            }
            // When QTxs is off, cell (8,17) is cleared before its input is set to NULL, so no
            // earlier number stays in a cell that can no longer be edited.
            if (Mform.datalib.GetStringFromKey("QTxs") == "true")
            {
                m_Cell.SetCellInput(8, 17, 0, (int)InputTypes.CELL_INPUTTYPE_DOUBLE);
            }
            else
            {
                m_Cell.SetCellString(8, 17, 0, "");
                m_Cell.SetCellInput(8, 17, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
            }
        }

        /// <summary>
        /// Fills the evaluation-method part of the loaded sheet from PBBFSet.xml in the project
        /// folder. The first reader finds the PBBFSet element and its PBBF attribute, then keeps
        /// reading to count child elements. A second reader, opened from the start of the file,
        /// writes the rows. Finally every visible row from 82 to the end is sized to its content.
        /// </summary>
        public static void AdjustPBBFQFB(ZBMainForm Mform, AxCell m_Cell)
        {
            string filename = Mform.CurrentPjInfo.SavePath + "\\PBBFSet.xml";
            // If the file is missing, the method shows a message and returns before the sheet is
            // touched.
            if (!File.Exists(filename))
            {
                MessageBox.Show("招标文件缺少评标办法设定，请先设定评标办法，再制作招标文件！");
                return;
            }
            m_Cell.ShowPageBreak(0);
            XmlTextReader tempReader = new XmlTextReader(filename);
            tempReader.XmlResolver = null;
            // The reader stops on the first PBBFSet element. If there is none, it reaches the end
            // of the file, HasAttributes is false, and PBBF stays 0.
            while (tempReader.Read())
            {
                if (tempReader.NodeType == XmlNodeType.Element && tempReader.LocalName == "PBBFSet")
                    break;
            }
            int PBBF = 0, iRow1, iRow2;
            // Rows 4–25 are unhidden only when the PBBFSet element has attributes. A PBBF
            // attribute that is not numeric makes Convert.ToInt32 throw.
            if (tempReader.HasAttributes)
            {
                m_Cell.SetRowUnhidden(4, 25);
                for (iRow1 = 0; iRow1 < tempReader.AttributeCount; iRow1++)
                {
                    tempReader.MoveToAttribute(iRow1);
                    if (tempReader.LocalName == "PBBF")
                        PBBF = Convert.ToInt32(tempReader.Value);
                }
            }

            //------------------------------------给定资格后审合理低价法合格条件表--------start
            String ShenCha;
            // PBBF 0 and 1 skip this block. Other values fill up to six rows from datalib keys
            // JPZQtyq1 to JPZQtyq6.
            if (PBBF == 0 || PBBF == 1)
            {
            }
            else
            {
                iRow1 = 75;
                for (iRow2 = 1; iRow2 < 7; iRow2++)
                {
                    ShenCha = Mform.datalib.GetStringFromKey("JPZQtyq" + iRow2.ToString());
                    if (!string.IsNullOrEmpty(ShenCha))
                    {
                        // Key n goes to row 75+n−1; for example, JPZQtyq3 fills row 77. The unhide
                        // range always starts at 75, so a non-empty later key also reveals earlier
                        // rows whose keys were empty.
                        m_Cell.SetRowUnhidden(iRow1, iRow1 + iRow2 - 1);
                        m_Cell.SetCellString(4, iRow1 + iRow2 - 1, 0, ShenCha);
                    }
                }
            }

            // PBBF 1, 4 and 7 share the layout built from Sgzzsjps and OtherSetDetail elements.
            // PBBF 0, 2, 3, 5 and 6 share the layout built from Techps and Xxps elements. Any
            // other value skips to the final row sizing.
            switch (PBBF)
            {
                case 1:
                case 4:
                case 7:
                    {
                        int iCols;
                        String KFZ = "";
                        String Shunshu = Mform.datalib.GetStringFromKey("Sfkf");
                        String NiXhu = Mform.datalib.GetStringFromKey("Xfkf");
                        if (Shunshu != null && NiXhu != null)
                        {
                            KFZ += "每高于基准价1%扣" + Shunshu + "分，每低于基准价1%扣" + NiXhu + "分";
                        }
                        iCols = 42;
                        if (PBBF == 1)
                            iCols = 48;

                        if (PBBF == 4)
                            iCols = 122;
                        else if (PBBF == 7)
                            iCols = 122;

                        int iTbUnusal,
                         iNodeType,
                         minFen = 0;
                        string minDF, maxDF, cannomin, mindiff, maxdiff;
                        Boolean hasYearContent;

                        //综合法额外的处理--------------------------------
                        if (PBBF == 1)
                        {
                            // For PBBF 1, rows 9–17 are hidden when IsAllowZGYS is 0. Otherwise
                            // they are shown, and row 10 is hidden again only when Xmlb is not
                            // "其他项目" and the ZGPSTable list box at (1,15) has a selection id below
                            // 4.
                            if (Mform.zbinfo_obj.IsAllowZGYS == 0)//允许最高=否
                            {
                                m_Cell.SetRowHidden(9, 17);
                            }
                            else
                            {
                                m_Cell.SetRowUnhidden(9, 17);
                                if (Mform.ZBinfoTable.GetCellString("Xmlb") == "其他项目")
                                {
                                    m_Cell.SetRowUnhidden(10, 10);//高于控制价废除否决
                                }
                                else
                                {
                                    if (Mform.ZGPSTable.GetListBoxSelId(1, 15) < 4)//京津冀
                                    {
                                        m_Cell.SetRowHidden(10, 10);
                                    }
                                    else
                                    {
                                        m_Cell.SetRowUnhidden(10, 10);//高于控制价废除否决
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For PBBF 4 and 7, the five rows 103–107 are shown only when
                            // PBBFTable's CaiyongSecondSection cell is exactly "是".
                            int consoldidate = 103;
                            if (Mform.PBBFTable.GetCellString("CaiyongSecondSection") == "是")
                            {
                                m_Cell.SetRowUnhidden(consoldidate, consoldidate + 4);
                            }
                            else
                            {
                                m_Cell.SetRowHidden(consoldidate, consoldidate + 4);
                            }
                        }


                        //计算需要的行数
                        iTbUnusal = 0;//施工组织设计
                        int iJhhl = 0;
                        int iOtherEconomic = 0;//OtherEconomic
                        int iOtherTechUnusual = 0;//特殊情况

                        hasYearContent = false;//年份可修改内容行数初始化
                        minFen = 0;
                        // This counting pass continues from just after the PBBFSet element. It
                        // counts Sgzzsjps, Xmgljgps and Qtps elements to size the reserved row
                        // blocks.
                        while (tempReader.Read())
                        {
                            iNodeType = (int)tempReader.NodeType;
                            if (iNodeType == (int)XmlNodeType.Element)
                            {
                                if (tempReader.LocalName == "Sgzzsjps")
                                    iTbUnusal = iTbUnusal + 1;
                                else if (tempReader.LocalName == "Xmgljgps")
                                    iJhhl = iJhhl + 1;
                                else if (tempReader.LocalName == "OtherEconomic")
                                {
                                }
                                else if (tempReader.LocalName == "EconomicCS")
                                {
                                    //--------------------------报价评审偏差设定------开始--
                                    if (PBBF == 4 || PBBF == 7)
                                    {
                                        // For PBBF 4 and 7, GSParams is read as a bracketed pair.
                                        // For example, "[0.5,1]" becomes " 0.5,1 " once the
                                        // brackets are replaced with spaces, and splitting and
                                        // trimming give mindiff "0.5" and maxdiff "1".
                                        cannomin = tempReader.GetAttribute("GSParams");
                                        maxDF = tempReader.GetAttribute("MaxDF");
                                        var strlist = cannomin.Replace('[', ' ').Replace(']', ' ').Split(',');
                                        mindiff = strlist[0].Trim();
                                        maxdiff = strlist[1].Trim();
                                        KFZ = "报价评审偏差总分:" + maxDF + "分\r\n偏离评标基准价的的每增加1%扣" + maxdiff + "分,每降低1%扣" + mindiff + "分,不足1%的按内插法计入偏离不足1%的，按照插入法计算得分。";
                                    }
                                    continue;
                                    //--------------------------报价评审偏差设定------结束
                                }
                                else if (tempReader.LocalName == "OtherSetDetail")
                                {
                                    if (hasYearContent == false)
                                        hasYearContent = true;
                                }
                                else if (tempReader.LocalName == "Qtps")
                                    iOtherTechUnusual = iOtherTechUnusual + 1;
                            }
                        }

                        // Each counted block reserves at least one row even when it has no
                        // elements. iOtherEconomic always ends as 1, because OtherEconomic
                        // elements are not counted.
                        if (iTbUnusal == 0) { iTbUnusal = 1; }
                        if (iJhhl == 0) { iJhhl = 1; }
                        iOtherEconomic = iOtherEconomic + 1;
                        if (iOtherTechUnusual == 0) { iOtherTechUnusual = 1; }

                        iRow1 = 0;

                        int Rows = m_Cell.GetCols(0);
                        // The start row for the Sgzzsjps block is set again here: 48 for PBBF 1
                        // and 122 for PBBF 4 and 7.
                        iCols = 42;
                        if (PBBF == 1)
                            iCols = 48;
                        if (PBBF == 4)
                            iCols = 122;
                        else if (PBBF == 7)
                            iCols = 122;

                        // minFen is the row just after the reserved blocks, and it receives the
                        // combined analysis text. For example, PBBF 1 with three Sgzzsjps and none
                        // of the others gives 48+3+1+1+1 = 54.
                        minFen = iCols + iTbUnusal + iJhhl + iOtherEconomic + iOtherTechUnusual;
                        // PBBF 4 fixes the rows at 125 and 141. PBBF 7 moves the Sgzzsjps block to
                        // 125 but keeps the minFen computed from start row 122.
                        if (PBBF == 4)
                        {
                            iCols = 125;
                            minFen = 141;
                        }
                        else if (PBBF == 7)
                        {
                            iCols = 125;

                        }

                        // The reader is reopened because the counting pass consumed it. The
                        // writing pass therefore scans the whole file from the beginning.
                        tempReader.Close();
                        tempReader = new XmlTextReader(filename);
                        tempReader.XmlResolver = null;
                        Boolean hasSj = false, hasSd = false,hasXy=false;
                        Boolean hasYear = false;
                        String PinGuJu1 = "",PinGuJu2 = "",PinGuJu3 = "",PinGuJu4="";
                        string addnumber = "", gongshibianshi = "", gongshiguifan = "", gongshibili = "";
                        while (tempReader.Read())
                        {
                            iNodeType = (int)tempReader.NodeType;
                            if (iNodeType == (int)XmlNodeType.Element)
                            {
                                if (tempReader.LocalName == "Sgzzsjps")
                                {
                                    string cannoname = tempReader.GetAttribute("Psys");
                                    string mark = tempReader.GetAttribute("Psbz");
                                    // The nth Sgzzsjps element (counting from 0) takes its detail
                                    // text from SGCell column 10, row n+1; for example, the third
                                    // element reads row 3.
                                    string markdetail = Mform.SGCell.GetCellString2(10, iRow1+1, 0);
                                    minDF = tempReader.GetAttribute("MinDF");
                                    maxDF = tempReader.GetAttribute("MaxDF");
                                    // When TechPFLX is 6 and either Cypfz is "true" or
                                    // zbinfo_obj.PBBF is 1, the nested SgzzsjpsDJSZ children are
                                    // read up to the closing Sgzzsjps. Each one appends a line
                                    // "DJ:FZ分" to the remark. The outer loop then resumes after
                                    // that end element.
                                    if (Mform.zbinfo_obj.TechPFLX == 6)
                                    {
                                        if (Mform.datalib.GetStringFromKey("Cypfz") == "true" || Mform.zbinfo_obj.PBBF == 1)
                                        {
                                            while (tempReader.Read())
                                            {
                                                iNodeType = (int)tempReader.NodeType;
                                                if (iNodeType == (int)XmlNodeType.Element)
                                                {
                                                    if (tempReader.LocalName == "SgzzsjpsDJSZ")
                                                    {
                                                        string djstr = tempReader.GetAttribute("DJ");
                                                        string fzstr = tempReader.GetAttribute("FZ");
                                                        mark = mark + "\n" + djstr + ":" + fzstr + "分";
                                                    }
                                                }
                                                else if (tempReader.NodeType == XmlNodeType.EndElement)
                                                {
                                                    if (tempReader.LocalName == "Sgzzsjps")
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When TechPFLX is not 6, the remark instead gets one line
                                        // with the MaxDF and MinDF attributes as the upper and
                                        // lower bounds.
                                        if (Mform.zbinfo_obj.PBBF == 1 || Mform.datalib.GetStringFromKey("Cypfz") == "true")
                                        {

                                            mark = mark + "\n上区间：" + maxDF.ToString() + "分；下区间：" + minDF.ToString() + "分。";
                                        }
                                    }
                                    if (PBBF == 1)
                                    {
                                        // Each element fills one row: the name in column 4, MaxDF
                                        // in column 6, the SGCell detail in column 7 and the
                                        // remark in column 8. All four cells are then set to no
                                        // input, and the row is sized to its text.
                                        m_Cell.SetCellString(4, iCols + iRow1, 0, cannoname);
                                        m_Cell.SetCellString(6, iCols + iRow1, 0, maxDF);
                                        m_Cell.SetCellString(7, iCols + iRow1, 0, markdetail);
                                        m_Cell.SetCellString(8, iCols + iRow1, 0, mark);
                                        m_Cell.SetCellInput(4, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(6, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(7, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(8, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(iCols + iRow1), iCols + iRow1, 0);
                                    }
                                    else
                                    {
                                        m_Cell.SetCellString(4, iCols + iRow1, 0, cannoname);
                                        m_Cell.SetCellString(6, iCols + iRow1, 0, maxDF);
                                        m_Cell.SetCellString(7, iCols + iRow1, 0, markdetail);
                                        m_Cell.SetCellString(8, iCols + iRow1, 0, mark);
                                        m_Cell.SetCellInput(4, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(6, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(7, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetCellInput(8, iCols + iRow1, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                        m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(iCols + iRow1), iCols + iRow1, 0);
                                    }

                                    iRow1 = iRow1 + 1;
                                }
                                else if (tempReader.LocalName == "OtherSetDetail")
                                {

                                    // OtherSetDetail elements are grouped by PsMoBan "1", "2", "3"
                                    // and "5" into PinGuJu1 to PinGuJu4, with one line
                                    // "name：value" each. CanShuType 2, 4, 6 and 8 get a "%"
                                    // appended. Other PsMoBan values are ignored.
                                    if (tempReader.GetAttribute("PsMoBan") == "1")
                                    {
                                        string cannoname = tempReader.GetAttribute("CanShuMc");
                                        string psbz = tempReader.GetAttribute("CanShuZhi");
                                        string psbz12 = tempReader.GetAttribute("CanShuType");
                                        if (psbz12 == "2" || psbz12 == "4" || psbz12 == "6" || psbz12 == "8")
                                            psbz = psbz + "%";
                                        PinGuJu1 = PinGuJu1 + cannoname + "：" + psbz + "\r\n";
                                        hasSd = true;
                                    }
                                    else if (tempReader.GetAttribute("PsMoBan") == "2")
                                    {
                                        string cannoname = tempReader.GetAttribute("CanShuMc");
                                        string psbz = tempReader.GetAttribute("CanShuZhi");
                                        string psbz12 = tempReader.GetAttribute("CanShuType");
                                        if (psbz12 == "2" || psbz12 == "4" || psbz12 == "6" || psbz12 == "8")
                                            psbz = psbz + "%";
                                        PinGuJu2 = PinGuJu2 + cannoname + "：" + psbz + "\r\n";
                                        hasSj = true;
                                    } 
                                    else if (tempReader.GetAttribute("PsMoBan") == "3")
                                    {
                                        string cannoname = tempReader.GetAttribute("CanShuMc");
                                        string psbz = tempReader.GetAttribute("CanShuZhi");
                                        string psbz12 = tempReader.GetAttribute("CanShuType");
                                        if (psbz12 == "2" || psbz12 == "4" || psbz12 == "6" || psbz12 == "8")
                                            psbz = psbz + "%";
                                        PinGuJu3 = PinGuJu3 + cannoname + "：" + psbz + "\r\n";
                                        hasXy = true;
                                    }
                                    else if (tempReader.GetAttribute("PsMoBan") == "5")
                                    {
                                        string cannoname = tempReader.GetAttribute("CanShuMc");
                                        string psbz = tempReader.GetAttribute("CanShuZhi");
                                        string psbz12 = tempReader.GetAttribute("CanShuType");
                                        // For template 5, values are captured by CanShuType (13,
                                        // 2, 8, 3) to fill the placeholders in the fifth
                                        // paragraph. They are captured before "%" is appended,
                                        // because that paragraph already writes its own "%" after
                                        // two of them.
                                        if (psbz12 == "13")
                                            addnumber = psbz;
                                        else if (psbz12 == "2")
                                            gongshibianshi = psbz;
                                        else if (psbz12 == "8")
                                            gongshiguifan = psbz;
                                        else if (psbz12 == "3")
                                            gongshibili = psbz;
                                        if (psbz12 == "2" || psbz12 == "4" || psbz12 == "6" || psbz12 == "8")
                                            psbz = psbz + "%";
                                        PinGuJu4 = PinGuJu4 + cannoname + "：" + psbz + "\r\n";
                                        hasYear = true;
                                    }
                                }
                            }
                        }
                        // The combined text is built only when at least one group was found. The
                        // paragraphs always appear in the order 1, 2, 3, 5, with a blank line only
                        // between groups that are present.
                        if(hasXy|| hasSd || hasSj||hasYear)
                        {
                            String totalpf = "评标办法一：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的按条数扣分。\r\n";
                            String totalpf2 = "评标办法二：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的，计算其合价总合占投标报价的百分比，按百分比扣分。\r\n";
                            String totalpf3 = "评标办法三： 每条清单去掉最高，去掉最低后计算基准值，与基准值相比超过偏差并且超过合价值的按条数扣分。 \r\n";
                            // Any placeholder whose CanShuType element was absent stays an empty
                            // string in this paragraph.
                            string totalpf4 = "评标办法五：分别计算出工程量清单各子目的报价合理性分析评标基准值：合理性分析评标基准值=各有效投标文件的相应子目综合单价金额的算术平均值（有效投标≥"+addnumber+" 个时，取去掉其中最高和最低综合单价金额后的算术平均值）；将工程量清单各子目的综合单价金额与合理性分析基准值相比较，其偏差率的绝对值＞"+gongshibianshi+"%且合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的"+gongshiguifan+"%）以上的，有一项扣"+gongshibili+"分，最多扣2 分。";
                            String totalpfcontent = "";
                            if (hasSd)
                            {
                                totalpfcontent = totalpf+PinGuJu1;
                            }
                            if (hasSj)
                            {
                                totalpfcontent += hasSd ? ("\r\n" + totalpf2 + PinGuJu2) : totalpf2 + PinGuJu2;
                            }
                            if (hasXy)
                            {
                                totalpfcontent += (hasSd || hasSj) ? ("\r\n" + totalpf3 + PinGuJu3) : totalpf3 + PinGuJu3;
                            }
                            if (hasYear)
                            {
                                totalpfcontent += (hasSd || hasSj || hasXy) ? ("\r\n" + totalpf4 + PinGuJu4) : totalpf4 + PinGuJu4;
                            }
                            // The text goes into the sheet at (4, minFen) only when PBBF is not 1.
                            // It is stored in datalib under "FenXiPSContent" in every case, for
                            // other code to read.
                            if (PBBF != 1)
                            {
                                m_Cell.SetCellTextStyle(4, minFen, 0, (int)psTextStyle.PS_TEXTSTYLE_BORDER_BOTTOM);
                                m_Cell.SetCellString(4, minFen, 0, totalpfcontent);
                                m_Cell.SetCellInput(4, minFen, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                            }
                            Mform.datalib.AddToDictionary("FenXiPSContent", totalpfcontent, "string");
                        }
                    }
                    break;
                case 0:
                case 3:
                case 6:
                case 2:
                case 5:
                    {
                        int iKFZ;
                        // The Techps block starts at row 34 for PBBF 0 and at row 82 for the other
                        // values that reach this case.
                        iKFZ = 34;
                        if (PBBF != 0)
                            iKFZ = 82;
                        if (PBBF == 0)
                        {
                            if (Mform.zbinfo_obj.IsAllowZGYS == 0)
                            {
                                m_Cell.SetRowHidden(9, 17);
                            }
                            else
                            {
                                m_Cell.SetRowUnhidden(9, 17);
                                if (Mform.ZBinfoTable.GetCellString("Xmlb") == "其他项目")
                                {
                                    m_Cell.SetRowUnhidden(10, 10);//高于控制价废除否决
                                }
                                else
                                {
                                    if (Mform.ZGPSTable.GetListBoxSelId(1, 15) < 4)//京津冀
                                    {
                                        m_Cell.SetRowHidden(10, 10);
                                    }
                                    else
                                    {
                                        m_Cell.SetRowUnhidden(10, 10);//高于控制价废除否决
                                    }
                                }
                            }
                        }

                        //合理低价增加信用分，设置信用分系数行
                        if (PBBF == 0)
                        {
                            // For PBBF 0, row 27 is hidden exactly when KZJPSType is "不使用最低控制价评审".
                            if (Mform.PBBFTable.GetCellString("KZJPSType") == "不使用最低控制价评审")
                            {
                                m_Cell.SetRowHidden(27, 27);
                            }
                            else
                            {
                                m_Cell.SetRowUnhidden(27, 27);
                            }
                        }

                        //计算需要的行数
                        int iTechCnt = 0;//技术评分标准数量
                        int iSwqk = 0;//商务评分标准数量
                        int iNodeType;

                        // Techps and Xxps elements are counted from the reader's current position,
                        // which is just after the PBBFSet element.
                        while (tempReader.Read())
                        {
                            iNodeType = (int)tempReader.NodeType;
                            if (iNodeType == (int)XmlNodeType.Element)
                            {
                                if (tempReader.LocalName == "Techps")
                                    iTechCnt = iTechCnt + 1;
                                else if (tempReader.LocalName == "Xxps")
                                    iSwqk = iSwqk + 1;
                            }
                        }
                        // iCols2 is the last column index, so the merges below span from column 4
                        // to the right edge of the sheet.
                        int iTechRow = 0,
                            iSwRow = 0,
                            iCols2 = m_Cell.GetCols(0) - 1;

                        iRow1 = iKFZ;
                        iRow2 = 69;
                        for (int i = 0; i < iSwqk; i++)
                        {
                            // When 70+i reaches the last row index, a row is appended at the end
                            // so the block has room. Only PBBF 0 then unhides, sizes and merges
                            // row 70+i.
                            if (i + 70 == m_Cell.GetRows(0) - 1)
                            {
                                m_Cell.InsertRow(m_Cell.GetRows(0), 1, 0);
                            }
                            if (PBBF == 0)
                            {
                                m_Cell.SetRowUnhidden(70 + i, 70 + i); //可能不可见了
                                m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(70 + i), 70 + i, 0);

                                m_Cell.MergeCells(4, 70 + i, iCols2, 70 + i);
                            }
                        }//-----insert row
                        for (int i = 0; i < iTechCnt; i++)
                        {
                            // Once the Techps block reaches row 67, a single row is inserted
                            // there. For example, with start row 34 this happens at the 34th item
                            // (i = 33); it happens at most once per call.
                            if (i + iKFZ == 67)
                            {
                                m_Cell.InsertRow(67, 1, 0);
                            }
                            if (PBBF == 0)
                            {
                                m_Cell.SetRowUnhidden(iKFZ + i, iKFZ + i);
                                m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(iKFZ + i), iKFZ + i, 0);
                                m_Cell.MergeCells(4, iKFZ + i, iCols2, iKFZ + i);//合并内容区

                            }
                        }
                        int iKfz1, iKfz2;
                        iKfz1 = iKFZ;
                        iKfz2 = 69;
                        // Columns 1 and 2 are merged down the whole Techps block. For example,
                        // start row 34 with five items merges rows 34–38.
                        if (iTechCnt > 0)
                        {
                            m_Cell.MergeCells(1, iKfz1, 1, iTechCnt + iKfz1 - 1);
                            m_Cell.MergeCells(2, iKfz1, 2, iTechCnt + iKfz1 - 1);
                        }
                        // The Xxps block's columns 1 and 2 are merged only for PBBF 0, starting at
                        // row 69.
                        if (iSwqk > 0 && PBBF == 0)
                        {
                            m_Cell.MergeCells(1, iKfz2, 1, iSwqk + iKfz2 - 1);
                            m_Cell.MergeCells(2, iKfz2, 2, iSwqk + iKfz2 - 1);
                        }

                        // The reader is reopened because counting consumed it. This pass writes
                        // the nth Techps to row iKFZ+n and the nth Xxps to row 69+n, with the name
                        // in column 3 and the remark in column 4. Both cells are set to no input,
                        // and the row is sized.
                        tempReader.Close();
                        tempReader = new XmlTextReader(filename);
                        tempReader.XmlResolver = null;
                        while (tempReader.Read())
                        {
                            iNodeType = (int)tempReader.NodeType;
                            if (iNodeType == (int)XmlNodeType.Element)
                            {
                                if (tempReader.LocalName == "Techps")
                                {
                                    string cannoname = tempReader.GetAttribute("Psys");
                                    string mark = tempReader.GetAttribute("Psbz");
                                    m_Cell.SetCellString(3, iKFZ + iTechRow, 0, cannoname);
                                    m_Cell.SetCellString(4, iKFZ + iTechRow, 0, mark);
                                    m_Cell.SetCellInput(3, iKFZ + iTechRow, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                    m_Cell.SetCellInput(4, iKFZ + iTechRow, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(iKFZ + iTechRow), iKFZ + iTechRow, 0);
                                    iTechRow = iTechRow + 1;
                                }
                                else if (tempReader.LocalName == "Xxps")
                                {
                                    string cannoname = tempReader.GetAttribute("Psys");
                                    string mark = tempReader.GetAttribute("Psbz");
                                    m_Cell.SetCellString(3, iRow2 + iSwRow, 0, cannoname);
                                    m_Cell.SetCellString(4, iRow2 + iSwRow, 0, mark);
                                    m_Cell.SetCellInput(3, iRow2 + iSwRow, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                    m_Cell.SetCellInput(4, iRow2 + iSwRow, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);
                                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(iRow2 + iSwRow), iRow2 + iSwRow, 0);
                                    iSwRow = iSwRow + 1;
                                }
                            }
                        }
                    }
                    break;
            }
            // Closing after the switch covers the branches that do not reopen their own reader.
            tempReader.Close();

            // GetRows is re-read on each pass, so rows inserted above are included. Hidden rows
            // are skipped and stay hidden.
            for (int i = 82; i < m_Cell.GetRows(0); i++)
            {
                if (m_Cell.IsRowHidden(i, 0) == false)
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
            }
            m_Cell.ShowTopLabel(0,0);
            // This check uses zbinfo_obj.PBBF, not the value read from the file. It runs after the
            // row sizing, so rows 82–93 end up hidden when "tigong" is "false".
            if (Mform.zbinfo_obj.PBBF == 2 || Mform.zbinfo_obj.PBBF == 3 || Mform.zbinfo_obj.PBBF == 5 || Mform.zbinfo_obj.PBBF == 6)
            {
                if (Mform.datalib.GetStringFromKey("tigong") == "false")
                    m_Cell.SetRowHidden(82, 82 + 11);
            }
        }

        /// <summary>
        /// Fills the entry-selection part of the loaded sheet from the ZBInfoMx elements of
        /// ZBINFO.xml. For PBBF 0 and 1, nothing is filled and only the final row sizing runs.
        /// </summary>
        public static void AdjustZBINFO(ZBMainForm Mform, AxCell m_Cell)
        {
            string filename = Mform.CurrentPjInfo.SavePath + "\\ZBINFO.xml";
            XmlTextReader tempReader = new XmlTextReader(filename);
            tempReader.XmlResolver = null;
            Boolean hasYifa = false;//是否采用入围评审变量
            int Rows = m_Cell.GetRows(0);
            
            // Only the first ZBInfoMx element is checked. hasYifa is true only when that element's
            // BookMarkName is "是否采用评标入围评审" and its MarkValue is "1".
            while (tempReader.Read())
            {
                if (tempReader.NodeType == XmlNodeType.Element && tempReader.LocalName == "ZBInfoMx")
                    break;
            }
            if (tempReader.HasAttributes && tempReader.GetAttribute("BookMarkName") == "是否采用评标入围评审")
            {
                hasYifa = tempReader.GetAttribute("MarkValue") == "1" ? true : false;
            }
            if (Mform.zbinfo_obj.PBBF != 1 && Mform.zbinfo_obj.PBBF != 0)
            {
                if (hasYifa)
                {
                    string frzhi = "", pbrwffsl_3 = "";
                    int jprztjxs = 0, pbrwff = 0, pbrwzjrzff = 0, fffanwei = 0, ffffenzhi = 0, ggffyishang = 0, ggffyixia = 0, xyffffenzhi = 0;
                    // The remaining ZBInfoMx elements are mapped by BookMarkName to integer
                    // settings. Convert.ToInt32 gives 0 for a missing attribute and throws on text
                    // that is not numeric. "最低价法分值" and "合理低价法分值" both write xyffffenzhi, so
                    // whichever comes later in the file wins.
                    while (tempReader.Read())
                    {
                        if (tempReader.LocalName == "ZBInfoMx")
                        {
                            if (tempReader.GetAttribute("BookMarkName") == "招标控制价系数")
                            {
                                jprztjxs = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "评标入围方法")
                            {
                                pbrwff = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "评标直接入围方法")
                            {
                                pbrwzjrzff = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "方法二R值")
                            {
                                fffanwei = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "方法三R值")
                            {
                                ffffenzhi = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "R值平均值以上")
                            {
                                ggffyishang = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "R值平均值以下")
                            {
                                ggffyixia = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "最低价法分值")
                            {
                                xyffffenzhi = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "合理低价法分值")
                            {
                                xyffffenzhi = Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                            else if (tempReader.GetAttribute("BookMarkName") == "信用分权重系数")
                            {
                                Convert.ToInt32(tempReader.GetAttribute("MarkValue"));
                            }
                        }
                    }
                    tempReader.Close();
                    Rows = m_Cell.GetRows(0);
                    // frzhi is set only when pbrwff is 2. For any other value it stays empty, and
                    // every Contains check below writes 0.
                    if (pbrwff == 2)
                        frzhi = Mform.zbinfo_obj.Pbrwffsl_2;
                    pbrwffsl_3 = Mform.zbinfo_obj.Pbrwffsl_3;
                    // The coefficient is written as text into (7,10), and the cell is locked
                    // against input.
                    m_Cell.SetCellString(7, 10, 0, jprztjxs.ToString());
                    m_Cell.SetCellInput(7, 10, 0, (int)InputTypes.CELL_INPUTTYPE_NULL);

                    //评标入围方法
                    if (pbrwff == 1)
                    {
                        m_Cell.SetCellDouble(4, 13, 0, 1.0);
                        m_Cell.SetCellDouble(4, 15, 0, 0.0);
                        if (pbrwzjrzff == 1)
                        {
                            m_Cell.SetCellDouble(4, 14, 0, 1.0);
                            m_Cell.SetCellDouble(6, 14, 0, 0.0);
                            m_Cell.SetCellDouble(8, 14, 0, 0.0);
                            // Because pbrwff is 1 here, these offsets are fixed rows. Option 1
                            // hides rows 15–20, option 2 hides 15–16 and 19–20, and option 3 hides
                            // 15–16 and 18.
                            m_Cell.SetRowHidden(pbrwff + 14, pbrwff + 19);
                        }
                        else if (pbrwzjrzff == 2)
                        {
                            m_Cell.SetCellDouble(4, 14, 0, 0.0);
                            m_Cell.SetCellDouble(6, 14, 0, 1.0);
                            m_Cell.SetCellDouble(8, 14, 0, 0.0);
                            m_Cell.SetRowHidden(pbrwff + 14, pbrwff + 15);
                            m_Cell.SetRowHidden(pbrwff + 18, pbrwff + 19);
                        }
                        else if (pbrwzjrzff == 3)
                        {
                            m_Cell.SetCellDouble(4, 14, 0, 0.0);
                            m_Cell.SetCellDouble(6, 14, 0, 0.0);
                            m_Cell.SetCellDouble(8, 14, 0, 1.0);
                            m_Cell.SetRowHidden(pbrwff + 14, pbrwff + 15);
                            m_Cell.SetRowHidden(pbrwff + 17, pbrwff + 17);
                        }
                    }
                    else
                    {
                        m_Cell.SetCellDouble(4, 13, 0, 0.0);
                        m_Cell.SetCellDouble(4, 15, 0, 1.0);
                        // Each digit found in frzhi marks one column of row 16. For example, "1,3"
                        // writes 1.0 into column 4, 0.0 into column 6 and 1.0 into column 8.
                        if (frzhi.Contains("1"))
                        {
                            m_Cell.SetCellDouble(4, 16, 0, 1.0);
                        }
                        else
                        {
                            m_Cell.SetCellDouble(4, 16, 0, 0.0);
                        }

                        if (frzhi.Contains("2"))
                        {
                            m_Cell.SetCellDouble(6, 16, 0, 1.0);
                        }
                        else
                        {
                            m_Cell.SetCellDouble(6, 16, 0, 0.0);
                        }

                        if (frzhi.Contains("3"))
                        {
                            m_Cell.SetCellDouble(8, 16, 0, 1.0);
                        }
                        else
                        {
                            m_Cell.SetCellDouble(8, 16, 0, 0.0);
                        }
                    }

                    // The R-value settings are written as integer text into rows 18–20.
                    m_Cell.SetCellString(7, 18, 0, fffanwei.ToString());
                    m_Cell.SetCellString(7, 19, 0, ffffenzhi.ToString());
                    m_Cell.SetCellString(5, 20, 0, ggffyishang.ToString());
                    m_Cell.SetCellString(8, 20, 0, ggffyixia.ToString());

                    //方法四进入评标范围
                    if (pbrwffsl_3.Contains("1"))
                    {
                        m_Cell.SetCellDouble(4, 22, 0, 1.0);
                    }
                    else
                    {
                        m_Cell.SetCellDouble(4, 22, 0, 0.0);
                    }
                    if (pbrwffsl_3.Contains("2"))
                    {
                        m_Cell.SetCellDouble(4, 23, 0, 1.0);
                    }
                    else
                    {
                        m_Cell.SetCellDouble(4, 23, 0, 0.0);
                    }
                    if (pbrwffsl_3.Contains("3"))
                    {
                        m_Cell.SetCellDouble(4, 24, 0, 1.0);
                    }
                    else
                    {
                        m_Cell.SetCellDouble(4, 24, 0, 0.0);
                    }
                    if (pbrwffsl_3.Contains("4"))
                    {
                        m_Cell.SetCellDouble(4, 25, 0, 1.0);
                    }
                    else
                    {
                        m_Cell.SetCellDouble(4, 25, 0, 0.0);
                    }

                    //经评审的最低投标价法
                    if (Mform.zbinfo_obj.PBBF == 3 || Mform.zbinfo_obj.PBBF == 6)
                    {
                        if (xyffffenzhi == 1)
                        {
                            m_Cell.SetCellDouble(4, 96, 0, 1.0);
                            m_Cell.SetCellDouble(4, 97, 0, 0.0);
                        }
                        else
                        {
                            m_Cell.SetCellDouble(4, 96, 0, 0.0);
                            m_Cell.SetCellDouble(4, 97, 0, 1.0);
                        }
                    }

                    if (Mform.zbinfo_obj.PBBF == 2 || Mform.zbinfo_obj.PBBF == 5)
                    {
                        if (xyffffenzhi == 1)
                        {
                            m_Cell.SetCellDouble(4, 96, 0, 1.0);
                            m_Cell.SetCellDouble(4, 98, 0, 0.0);
                        }
                        else
                        {
                            m_Cell.SetCellDouble(4, 96, 0, 0.0);
                            m_Cell.SetCellDouble(4, 98, 0, 1.0);
                        }
                    }
                }
                else
                {
                    // When entry selection is off, rows 4–25 are hidden as a whole.
                    m_Cell.SetRowHidden(4, 25);
                }
                
            }
            tempReader.Close();
            // The sizing loop starts at row 1. Rows is the row count read before the changes
            // above, which insert no rows.
            for (int i = 1; i < Rows; i++)
            {
                if (m_Cell.IsRowHidden(i, 0) == false)
                    m_Cell.SetRowHeight(1, m_Cell.GetRowBestHeight(i), i, 0);
            }
        }

        /// <summary>
        /// 创建标书pdf
        /// </summary>
        public static bool CreateBiaoShuPDF(ZBMainForm Mform, ProjectInfo CurrentPjInfo, DataLib datalib, ZBInfo zbinfo_obj, string exepath, Color backcolor, TreeView PdfTree, TreeView NBiaoShuTV, ref string msg)
        {
            // A PBBF outside 0–7 leaves modelname null. temppath then names the folder itself,
            // File.Exists is false, and the method returns false.
            string modelname = null;
            if (zbinfo_obj.PBBF == 0 || zbinfo_obj.PBBF == 1)
                modelname = datalib.GetStringFromKey("招标文件标书MODEL");
            else if (zbinfo_obj.PBBF == 2)
                modelname = datalib.GetStringFromKey("公开招标资格后审合理低价法MODEL");
            else if (zbinfo_obj.PBBF == 3)
                modelname = datalib.GetStringFromKey("公开招标资格后审经评审的最低投标价法MODEL");
            else if (zbinfo_obj.PBBF == 4)
                modelname = datalib.GetStringFromKey("公开招标资格后审综合评估法MODEL");
            else if (zbinfo_obj.PBBF == 5)
                modelname = datalib.GetStringFromKey("公开招标资格预审合理低价法MODEL");
            else if (zbinfo_obj.PBBF == 6)
                modelname = datalib.GetStringFromKey("公开招标资格预审经评审的最低投标价法MODEL");
            else if (zbinfo_obj.PBBF == 7)
                modelname = datalib.GetStringFromKey("公开招标资格预审综合评估法MODEL");

            string temppath = exepath + @"\文字部分\" + modelname;
            // The template overwrites the project copy, so each run starts from a fresh model.
            string targetpath = CurrentPjInfo.SavePath + "\\" + modelname;
            if (File.Exists(temppath))
                File.Copy(temppath, targetpath, true);
            else
                return false;

            // The PDF takes the template's file name with a .pdf extension and is created in the
            // project folder.
            string pdfpath = CurrentPjInfo.SavePath + "\\" + Path.GetFileNameWithoutExtension(temppath) + ".pdf";
            // CreateZBFile gets Mform.TempCell as its working sheet. Its outcome is judged only by
            // whether the PDF exists afterwards, and msg is passed through for it to fill.
            CreateZBFile(Mform, CurrentPjInfo, datalib, zbinfo_obj, PdfTree, NBiaoShuTV, targetpath, pdfpath, exepath, Mform.TempCell, backcolor, ref msg);
            if (!File.Exists(pdfpath))
                return false;

            //移到签章文件目录
            string signpath = CurrentPjInfo.SavePath + "\\签章文件\\" + Path.GetFileName(pdfpath);
            // Copying with overwrite and then deleting moves the PDF into the "签章文件" subfolder,
            // replacing any earlier file of the same name.
            if (pdfpath != signpath)
            {
                File.Copy(pdfpath, signpath, true);
                File.Delete(pdfpath);
            }
            // Only the file name is stored under "招标文件标书PDF", not the folder path.
            datalib.AddToDictionary("招标文件标书PDF", Path.GetFileName(signpath), "string");
            return true;
        }

    }
}
