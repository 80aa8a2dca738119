/*
 * Runs a step-by-step assistant over the bid-document workflow, plus the project, check, help and
 * settings menu handlers of the main form. A timer callback reads which assistant button was
 * pressed. On "next" it either moves the editing cell within the current grid (project overview,
 * evaluation method, qualification review) or opens the next workflow panel, chosen by
 * State_obj.CurrentState. The grids' CurrentCellChanged handlers keep the shared fields _stepName,
 * node, nextNode and xmlPath in step with the selected row, so the timer's next move follows
 * whatever row the user last chose. The toolbar's previous/next buttons map icurrentstep to the
 * same panel handlers. Assistant visibility and theme persist in StepInfo.txt through ReadTxt and
 * WriteTxt.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using iTextSharp.text.pdf;
using Microsoft.Office.Interop.Word;

namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Timer callback for the assistant. Interlocked.Exchange stores 1 in inTimer and returns
        /// the old value, so the body runs only when no other call holds the flag. The timer is
        /// stopped while the step is handled. Both are undone at the end, so a dialog shown here
        /// does not let a second tick repeat the move.
        /// </summary>
        public void StartThreadTimer(object sender, EventArgs e)
        {
            if (Interlocked.Exchange(ref inTimer, 1) == 0)
            {
                threadTimer.Stop();
                // Only the pressed indexes 2 ("next"), 3 and 0 are acted on. Index 0 also closes
                // the assistant, and any other value leaves the pressed index as it is.
                int btnindex = GetPressBtn();
                if (btnindex == 2)
                {
                    if (node != null)
                    {
                        string parentId = ((XmlElement)node).GetAttribute("parentname");
                        string btnname = ((XmlElement)node).GetAttribute("name");

                        int i = 0;
                        int j = 0;
                        // GetVariablePosition fills i with the column and j with the row, as the
                        // Rows[j].Cells[i] use shows. Writing the cell's EditedFormattedValue back
                        // through SetCellString stores a value still being edited before the cell
                        // moves.
                        if (ZBinfoTable.GetVariablePosition(btnname, ref i, ref j))
                        {
                            ZBinfoTable.SetCellString(i, j, ZBinfoTable.Rows[j].Cells[i].EditedFormattedValue.ToString()); // 显示小助手保存数据
                        }
                        // IsCanOutFromXMGK is evaluated again by the else-if, so if it passes and
                        // the user cancels the prompt, nothing else happens on this press.
                        if (State_obj.CurrentState == SysState.XMGK && XMGKOP.IsCanOutFromXMGK(this, ZBinfoTable))
                        {
                            if (DialogResult.OK == MessageBox.Show("“项目概况”已编写完成，点击确定进入“评标办法”", "提示", MessageBoxButtons.OKCancel))
                                panel_pbbf_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.XMGK && !XMGKOP.IsCanOutFromXMGK(this, ZBinfoTable))
                        {
                            // With the overview incomplete, the cell named by nextNode becomes the
                            // editing cell. node and nextNode are reloaded for that name first. A
                            // collapsed row is expanded before CurrentCell is set, because a
                            // DataGridView rejects an invisible cell as current.
                            if (nextNode != null)
                            {
                                string btnname2 = ((XmlElement)nextNode).GetAttribute("name");
                                if (ZBinfoTable.GetVariablePosition(btnname2, ref i, ref j))
                                {
                                    node = ToolHelperXml.GetCurrentNode(this, xmlPath, btnname2);
                                    nextNode = ToolHelperXml.GetNextNode(this, xmlPath, btnname2);
                                    if (!ZBinfoTable.Rows[j].Visible)
                                    {
                                        ZBinfoTable.ExpandCellRow(false, j, true);
                                    }
                                    ZBinfoTable.CurrentCell = ZBinfoTable.Rows[j].Cells[i];
                                    ZBinfoTable.CurrentCell.Selected = true;
                                    ZBinfoTable.BeginEdit(true);
                                }
                            }
                        }
                        else if (State_obj.CurrentState == SysState.PBBF && PBBF.CheckPBBF(this, PBBFTable))
                        {
                            if (DialogResult.OK == MessageBox.Show("“评标办法”已编写完成，点击确定进入“资格审查”", "提示", MessageBoxButtons.OKCancel))
                                StartByZGSC(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.PBBF && !PBBF.CheckPBBF(this, PBBFTable))
                        {
                            if (nextNode != null)
                            {
                                string btnname2 = ((XmlElement)nextNode).GetAttribute("name");
                                // ShenChaFangShi as the next step marks the end of the
                                // evaluation-method rows. If MessageList[0] holds a reason, the
                                // user may still jump to qualification review. If they cancel, the
                                // code falls through to the in-table move below.
                                if (btnname2 == "ShenChaFangShi" && !string.IsNullOrEmpty(MessageList[0]) && DialogResult.OK == MessageBox.Show("“评标办法”未编写完成，" + MessageList[0] + "，仍继续点击确定进入“资格审查”", "提示", MessageBoxButtons.OKCancel))
                                    StartByZGSC(sender, e);
                                if (PBBFTable.GetVariablePosition(btnname2, ref i, ref j)) // 跳到下一步
                                {
                                    // When the next rule's cell is hidden, the move goes to the
                                    // TechTotal cell instead, and node and nextNode are then
                                    // looked up for "TechTotal".
                                    if (!PBBFTable.Rows[j].Cells[i].Visible) // 第二步规则不可见，不涉及最高投标限价
                                    {
                                        btnname2 = "TechTotal";
                                        PBBFTable.GetVariablePosition(btnname2, ref i, ref j);
                                    }
                                    node = ToolHelperXml.GetCurrentNode(this, xmlPath, btnname2);
                                    nextNode = ToolHelperXml.GetNextNode(this, xmlPath, btnname2);
                                    if (!PBBFTable.Rows[j].Visible)
                                    {
                                        PBBFTable.ExpandCellRow(false, j, true);
                                    }
                                    PBBFTable.CurrentCell = PBBFTable.Rows[j].Cells[i];
                                    PBBFTable.CurrentCell.Selected = true;
                                    PBBFTable.BeginEdit(true);
                                }
                            }
                        }
                        else if (State_obj.CurrentState == SysState.ZGSC)
                        {
                            // In the "预审" review mode, the qualification steps are skipped and the
                            // compile panel opens at once. Otherwise rows are walked until the
                            // next step is FengMian, which also opens that panel.
                            if (ZGPSTable.GetCellString("ShenChaFangShi") == "预审")
                                panel_zbwjbz_Click(sender, e);
                            else if (nextNode != null)
                            {
                                string btnname2 = ((XmlElement)nextNode).GetAttribute("name");
                                if (btnname2 == "FengMian")
                                    panel_zbwjbz_Click(sender, e);
                                else if (ZGPSTable.GetVariablePosition(btnname2, ref i, ref j))
                                {
                                    node = ToolHelperXml.GetCurrentNode(this, xmlPath, btnname2);
                                    nextNode = ToolHelperXml.GetNextNode(this, xmlPath, btnname2);
                                    if (!ZGPSTable.Rows[j].Visible)
                                    {
                                        ZGPSTable.ExpandCellRow(false, j, true);
                                    }
                                    ZGPSTable.CurrentCell = ZGPSTable.Rows[j].Cells[i];
                                    ZGPSTable.CurrentCell.Selected = true;
                                    ZGPSTable.BeginEdit(true);
                                }
                            }
                        }
                        else if (State_obj.CurrentState == SysState.BIAOSHU)
                        {
                            // In the document-compile tree, "next" moves to the next sibling, or
                            // to the parent's next sibling at the end of a group. When neither
                            // exists, the else branch below takes over.
                            TreeNode curnode = NBiaoShuTV.SelectedNode;
                            if (curnode != null)
                            {
                                if (curnode.NextNode != null || (curnode.Parent != null && curnode.Parent.NextNode != null))
                                {
                                    // Chapters matched by these texts are entered at their first
                                    // child, not selected as a whole chapter node. The outer test
                                    // also allows a null NextNode when the parent has a next
                                    // sibling; that sibling is then selected.
                                    if (curnode.NextNode != null && curnode.NextNode.Text.Contains("第三章"))
                                        NBiaoShuTV.SelectedNode = curnode.NextNode.Nodes[0];
                                    else if (curnode.Text.Contains("自拟合同"))
                                        NBiaoShuTV.SelectedNode = curnode.Parent.NextNode;
                                    else if (curnode.NextNode != null && curnode.NextNode.Text.Contains("自拟合同") && curnode.NextNode.Nodes.Count > 0)
                                        NBiaoShuTV.SelectedNode = curnode.NextNode.Nodes[0];
                                    else if (curnode.NextNode != null && curnode.NextNode.Text.Contains("第六章") && curnode.NextNode.Nodes.Count > 0)
                                        NBiaoShuTV.SelectedNode = curnode.NextNode.Nodes[0];
                                    else
                                        NBiaoShuTV.SelectedNode = curnode.NextNode ?? curnode.Parent.NextNode;
                                    NBiaoShuTV.Focus();
                                }
                                else
                                {
                                    // At the last node of the last chapter, the "技术标准和要求" node
                                    // leads to the drawing import when tuzhiPanel is enabled, and
                                    // to the commitment import when it is not. Any other node
                                    // moves up two levels and selects the grandparent's next
                                    // sibling.
                                    if (curnode != null && curnode.Text.Contains("技术标准和要求"))
                                    {
                                        if (tuzhiPanel.Enabled)
                                            panel_drtz_Click(sender, e);
                                        else
                                            panel_drtbcns_Click(sender, e);
                                    }
                                    else
                                    {
                                        NBiaoShuTV.SelectedNode = curnode.Parent.Parent.NextNode;
                                    }
                                }
                            }
                        }
                        else if (State_obj.CurrentState == SysState.TUZHI)
                        {
                            // The remaining states form a fixed chain of panels. Drawings go to
                            // commitments. Commitments go to the letter of attorney if wtsPanel is
                            // enabled, else to the bill of quantities. The letter goes to the bill
                            // of quantities, the bill to the price limit, and the price limit to
                            // fee settings. Fees go to the check for "招标文件" projects and to the
                            // Q&A file otherwise, and the Q&A file goes to the check. The check
                            // goes to signing if zbwjqzPanel is enabled, else to generation.
                            // Signing goes to the signed output, and generation goes to generation
                            // again.
                            panel_drtbcns_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.CNS)
                        {
                            if (wtsPanel.Enabled)
                                panel_bzjwts_Click(sender, e);
                            else
                                panel_gclqd_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.WTS)
                        {
                            panel_gclqd_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.JJB)
                        {
                            panel_zbkzj_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.KZJ)
                        {
                            panel_zbflsz_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.ZBFL)
                        {
                            if (CurrentPjInfo.PjType == "招标文件")
                                panel_zbwjjc_Click(sender, e);
                            else
                                panel_dysmwj_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.DY)
                        {
                            panel_zbwjjc_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.CHECK)
                        {
                            if (zbwjqzPanel.Enabled)
                                panel_zbwjqz_Click();
                            else
                                panel_zbwjsc_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.SIGN)
                        {
                            panel_sczbwj_Click(sender, e);
                        }
                        else if (State_obj.CurrentState == SysState.MAKE)
                        {
                            panel_zbwjsc_Click(sender, e);
                        }
                    }
                    // The pressed index is reset even when node is null, so this press is dropped
                    // either way.
                    SetPressBtn(-1); // 将小助手点击按钮置为-1
                }
                else if (btnindex == 3)
                {
                    SetPressBtn(-1);
                }
                else if (btnindex == 0)
                {
                    SetPressBtn(-1);
                    CloseToolHelper();
                }
                // The flag is released before the timer restarts, so the next tick can enter the
                // body.
                Interlocked.Exchange(ref inTimer, 0);
                threadTimer.Start(); // 重新启动线程
            }
        }

        // 启动资格审查
        private void StartByZGSC(Object sender, EventArgs e)
        {
            // Opens the qualification-review panel and reloads the assistant from ToolHelper.xml
            // next to the executable. nextNode is cleared and the text is shown with flag false,
            // so the dialog keeps its position.
            panel_zgsc_Click(sender, e);

            xmlPath = System.Windows.Forms.Application.StartupPath + "\\ToolHelper.xml";
            node = ToolHelperXml.LoadToolHelperXml(xmlPath, "0", "", "44");
            nextNode = null;
            DisplayToolHelperInfo(node, xmlPath, false);
        }

        // 关闭线程
        public void CloseThreadTimer()
        {
            // Polling stops before the assistant closes, so no tick acts on a closed assistant.
            threadTimer.Stop();
            CloseToolHelper();
        }

        /// <summary>
        /// 根据当前节点显示内容
        /// </summary>
        /// <param name="node"></param>
        /// <param name="xmlPath"></param>
        /// <param name="flag">是否重新绘制位置，初始化可重新绘制，点击下一步由于先初始化，不用重新绘制</param>
        private void DisplayToolHelperInfo(XmlNode node, string xmlPath, bool flag = true)
        {
            // Builds the assistant text from node's "text" attribute. Literal
            // backslash-r-backslash-n pairs stored in the XML become real line breaks, so "A\r\nB"
            // written that way shows as two lines. A blank line and "下一步:" with nextNode's
            // stepname follow when nextNode exists. A null node shows an empty text.
            string strInfo = "";
            if (node != null)
            {
                string parentId = ((XmlElement)node).GetAttribute("parentname").Split(',')[0];

                strInfo = ((XmlElement)node).GetAttribute("text").Replace("\\r\\n", "\r\n") + "\r\n\r\n";
                if (nextNode != null)
                {
                    strInfo += "下一步:" + ((XmlElement)nextNode).GetAttribute("stepname");
                }
            }
            ChangedInfo(strInfo);
            // The dialog is placed 380 pixels left of the form's right edge and 350 below its top.
            // A form at (100, 50) with width 1200 gives (920, 400).
            if (flag)
                SetDlgPosition(this.Location.X + this.Width - 380, this.Location.Y + 350);
        }

        /// <summary>
        /// Takes the step name from column 1 of the current row, whatever column is selected. An
        /// empty name keeps the previous _stepName. With _stepFlag false, only _stepName is
        /// updated.
        /// </summary>
        private void ZBinfoTable_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ZBinfoTable.CurrentCell == null)
                return;
            int columnindex = ZBinfoTable.CurrentCell.ColumnIndex;
            int rowindex = ZBinfoTable.CurrentCell.RowIndex;
            //使用 _stepName 获取小助手当前位置信息
            string sname = ZBinfoTable.GetCellVariable(1, rowindex);
            if (string.IsNullOrEmpty(sname)) // 非小助手的当前位置	
                return;
            else
                _stepName = sname;

            if (!_stepFlag) // 打开工程时不执行小助手显示
                return;
            xmlPath = System.Windows.Forms.Application.StartupPath + "\\ToolHelper.xml";
            // Each lookup that finds a node runs twice. A lookup that finds nothing keeps the
            // previous node or nextNode rather than clearing it.
            node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName);
            nextNode = ToolHelperXml.GetNextNode(this, xmlPath, _stepName) == null ? nextNode : ToolHelperXml.GetNextNode(this, xmlPath, _stepName);

            // While opFlag is set, the current and next nodes are still refreshed, but the
            // assistant is not repositioned.
            if (opFlag) // 点击下一步后，更改当前步骤
                return;
            if (node == null)
                return;

            SetToolHelperPosition(sender);
        }

        /// <summary>
        /// Unlike the overview grid, _stepName is overwritten here even when the row has no name,
        /// and nextNode becomes null when the XML has no next step for the name.
        /// </summary>
        private void PBBFTable_CurrentCellChanged(object sender, EventArgs e)
        {
            if (PBBFTable.CurrentCell == null)
                return;
            int columnindex = PBBFTable.CurrentCell.ColumnIndex;
            int rowindex = PBBFTable.CurrentCell.RowIndex;
            //使用 _stepName 获取小助手当前位置信息
            _stepName = PBBFTable.GetCellVariable(1, rowindex);
            if (string.IsNullOrEmpty(_stepName)) // 非小助手的当前位置	
                return;
            if (!_stepFlag) // 打开工程时不执行小助手显示
                return;
            xmlPath = System.Windows.Forms.Application.StartupPath + "\\ToolHelper.xml";
            if (_stepName != "PBBF")
            {
                // For evaluation methods 2 to 7, the method number is appended so the method's own
                // XML step is found. For example, "TechTotal" under method 3 looks up
                // "TechTotal3". Other values, and the row named "PBBF", use the plain name.
                if (zbinfo_obj.PBBF == 2 || zbinfo_obj.PBBF == 3
                    || zbinfo_obj.PBBF == 5 || zbinfo_obj.PBBF == 6
                    || zbinfo_obj.PBBF == 4 || zbinfo_obj.PBBF == 7)
                {
                    _stepName += zbinfo_obj.PBBF.ToString();
                }
            }

            node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName);
            nextNode = ToolHelperXml.GetNextNode(this, xmlPath, _stepName) == null ? null : ToolHelperXml.GetNextNode(this, xmlPath, _stepName);
            if (node == null)
                return;

            SetToolHelperPosition(sender);
        }

        /// <summary>
        /// Rows without a step name, or a cleared _stepFlag, leave node and nextNode untouched. The
        /// three rows tested below end a review section, so their next step depends on which later
        /// sections are ticked.
        /// </summary>
        private void ZGPSTable_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ZGPSTable.CurrentCell == null)
                return;
            int columnindex = ZGPSTable.CurrentCell.ColumnIndex;
            int rowindex = ZGPSTable.CurrentCell.RowIndex;
            //使用 _stepName 获取小助手当前位置信息
            _stepName = ZGPSTable.GetCellVariable(1, rowindex);
            if (string.IsNullOrEmpty(_stepName)) // 非小助手的当前位置	
                return;
            if (!_stepFlag) // 打开工程时不执行小助手显示
                return;
            xmlPath = System.Windows.Forms.Application.StartupPath + "\\ToolHelper.xml";
            node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName);
            if (_stepName == "JNLSXM-QTCL") // 响应资格审查方式，决定下一步步骤为风采展示
                ThreeCheck(3);
            else if (_stepName == "CWYQ-KJBBCL") // 选中财务要求
                ThreeCheck(2);
            else if (_stepName == "XYYQ-QTYQ") // 选中信誉要求
                ThreeCheck(1);
            else // 资格审查
                nextNode = ToolHelperXml.GetNextNode(this, xmlPath, _stepName) == null ? nextNode : ToolHelperXml.GetNextNode(this, xmlPath, _stepName);

            if (node == null)
                return;

            SetToolHelperPosition(sender);
        }

        /// <summary>
        /// flag counts the sections that may still follow: 3 after the performance rows, 2 after
        /// finance, 1 after credit. The checks run finance, credit, other, then FengMian, each
        /// allowed only while flag is high enough. With flag 2, XinYuCB unticked and QTYQCB ticked,
        /// the next step is QTYQ-ZYYQ. A name missing from the XML makes nextNode equal the current
        /// node.
        /// </summary>
        private void ThreeCheck(int flag)
        {
            if (flag > 2 && CaiWuCB.Checked) // 选中了财务要求
                nextNode = ToolHelperXml.GetCurrentNode(this, xmlPath, "CWYQ-ZYYQ") == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, "CWYQ-ZYYQ");
            else if (flag > 1 && XinYuCB.Checked) // 选中了信誉要求
                nextNode = ToolHelperXml.GetCurrentNode(this, xmlPath, "XYYQ-ZYYQ") == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, "XYYQ-ZYYQ");
            else if (flag > 0 && QTYQCB.Checked) // 选中了其它要求
                nextNode = ToolHelperXml.GetCurrentNode(this, xmlPath, "QTYQ-ZYYQ") == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, "QTYQ-ZYYQ");
            else
                nextNode = ToolHelperXml.GetCurrentNode(this, xmlPath, "FengMian") == null ? node : ToolHelperXml.GetCurrentNode(this, xmlPath, "FengMian");
        }

        /// <summary>
        /// Row heights are reset on every paint. The ZBFile_fee row is 35 high when column 0 is
        /// narrower than 390, and the IsWeiTuo row when column 0 is narrower than 228. All other
        /// rows are 25.
        /// </summary>
        private void ZBinfoTable_Paint(object sender, PaintEventArgs e)
        {
            int columnindex;
            int rowindex;
            for (int i = 0; i < ZBinfoTable.Rows.Count; i++)
            {
                if ((ZBinfoTable.Columns[0].Width < 390 && ZBinfoTable.GetCellVariable(1, i) == "ZBFile_fee") ||
                    (ZBinfoTable.Columns[0].Width < 228 && ZBinfoTable.GetCellVariable(1, i) == "IsWeiTuo"))
                {
                    ZBinfoTable.Rows[i].Height = 35;
                }
                else
                {
                    ZBinfoTable.Rows[i].Height = 25;
                }
            }
            if (ZBinfoTable.CurrentCell == null)
                return;
            columnindex = ZBinfoTable.CurrentCell.ColumnIndex;
            rowindex = ZBinfoTable.CurrentCell.RowIndex;
            // Here _stepName is read from the selected column, not from column 1 as in the
            // CurrentCellChanged handler.
            _stepName = ZBinfoTable.GetCellVariable(columnindex, rowindex);
        }

        private void gclqdNewWordButton_Click(object sender, EventArgs e)
        {
            JingJiBiaoMS.OpenGclqdSMWord(this);
        }

        private void MenuItem_NewProject_Click(object sender, EventArgs e)
        {
            if (this.pictureBox1.Visible)
                this.pictureBox1.Visible = false;
            // The project info, data library, bid info and state are passed by reference so
            // NewProject can replace the form's own objects.
            ProjectManagement.NewProject(this, ref CurrentPjInfo, ref datalib, ref zbinfo_obj, ref State_obj, exepath);
        }

        private void MenuItem_OpenProject_Click(object sender, EventArgs e)
        {
            ProjectManagement.Open(this);
        }

        public void HidePictureBox()
        {
            if (this.pictureBox1.Visible)
                this.pictureBox1.Visible = false;
        }

        private void QQ1Button_Click(object sender, EventArgs e)
        {
            // ShellExecute with the "open" verb hands the chat link to its default handler. Show
            // command 1 shows the window normally.
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder("http://wpa.qq.com/msgrd?v=3&uin=10000001&site=qq&menu=yes"), new StringBuilder(""), new StringBuilder(""), 1);
        }

        private void QQ2Button_Click(object sender, EventArgs e)
        {
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder("http://wpa.qq.com/msgrd?v=3&uin=10000002&site=qq&menu=yes"), new StringBuilder(""), new StringBuilder(""), 1);
        }

        private void EditKZJSMbutton_Click(object sender, EventArgs e)
        {
            KZJ.OpenKZJSMWord(this);
        }

        private void ToolHelperButton_Click(object sender, System.EventArgs e)
        {
            OpenToolHelper();
        }

        private void CloseProjrbMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel aborts the close, and so does a save that did not happen. Yes and No both
            // close the project and show the start picture, differing only in saving.
            DialogResult res = MessageBox.Show("是否保存当前工程？", strcaption,
      MessageBoxButtons.YesNoCancel);
            bool isSave = false;
            if (res == DialogResult.Cancel)
                return;
            else if (res == DialogResult.No)
                isSave = false;
            else
                isSave = true;


            ProjectManagement.ProExist(this, isSave);
            // The start picture returns only when the project actually ended in the CLOSED state.
            if (State_obj.CurrentState == SysState.CLOSED && !this.pictureBox1.Visible)
                this.pictureBox1.Visible = true;
        }

        private void MenuItem_SaveProject_Click(object sender, EventArgs e)
        {
            CurrentTimeSave();
            ProjectManagement.SaveRarProject(this, false);

        }

        private void SaveAsrbMenuItem_Click(object sender, EventArgs e)
        {
            ProjectManagement.SaveProjectAs(this, false);
        }

        /// <summary>
        /// 错误检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ErrorButton_Click(object sender, EventArgs e)
        {
            CurrentTimeSave();
            // The pressed ribbon button gets the selected background. The result grid is hidden
            // while TestZbFile runs. When the test returns true, the grid is cleared and holds a
            // single "no errors" row.
            RibbonButton selectbutton = sender as RibbonButton;
            BackImageChanged(selectbutton);
            this.CheckResultTable.Visible = false;
            if (CheckZB.TestZbFile(this, true, true, true))
            {
                CheckResultTable.Rows.Clear();
                CheckZB.ShowResult(this.CheckResultTable, "未发现错误信息！", "", "", "", true);
            }
            this.CheckResultTable.Visible = true;
            // The check tab is added once. It is selected only when it is added here, so a tab
            // already open is not brought to the front.
            if (!MainTab.TabPages.Contains(CheckTab))
            {
                MainTab.TabPages.Add(CheckTab);
                MainTab.SelectedTab = CheckTab;

            }
        }

        private void DisplayErrorList()
        {
            for (int i = 1; i < CheckResultTable.Rows.Count; i++)
            {
            }
        }

        /// <summary>
        /// 显示分类结果
        /// </summary>
        private void ClassifyDisplayErrorList(string strName)
        {
            // Row 0 is never hidden. A row stays visible when its column-1 text occurs anywhere in
            // strName, and an empty text always does. Rows hidden by an earlier call are never
            // shown again.
            for (int i = 1; i < CheckResultTable.Rows.Count; i++)
            {
                if (!strName.Contains(CheckResultTable.GetCellString(1, i)))
                {
                    CheckResultTable.Rows[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// 文件->更改Dog->设置操作者DropKey序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckDogButton_Click(object sender, EventArgs e)
        {
            // The dialog reads captions from the data library. An open project ending in .fzb sets
            // the unit label to "招标代理". Cancel disposes the dialog and changes nothing.
            OpenProject USerDLG = new OpenProject();
            USerDLG.SetBackColor(backcolor);
            USerDLG.strcaption = strcaption;
            USerDLG.Text = datalib.GetStringFromKey("OpenProjectCaption");
            USerDLG.message = datalib.GetStringFromKey("OpenProjectMessage");
            if (Path.GetExtension(CurrentPjInfo.RarProjectFile).ToLower() == ".fzb")
                USerDLG.SetDwLB("招标代理");
            if (USerDLG.ShowDialog() != DialogResult.OK)
            {
                USerDLG.Dispose();
                return;
            }
            btest = USerDLG.btest;
            // btest appends strshiyong to the caption.
            if (btest)
                strcaption = datalib.GetStringFromKey("MainCaption") + strshiyong;
            else
                strcaption = datalib.GetStringFromKey("MainCaption");
            // The chosen unit name is written to the bid info, the grid cell and the dictionary
            // only when a project is open, that is, when SavePath is non-empty.
            if (CurrentPjInfo.SavePath != "")
            {
                zbinfo_obj.ZhaoBiaoDL = USerDLG.GetUnitName();
                ZBinfoTable.SetCellString("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL);
                datalib.AddToDictionary("ZhaoBiaoDL", zbinfo_obj.ZhaoBiaoDL, "string");
            }
        }

        private void HelpChmButton_Click(object sender, EventArgs e)
        {
            // The help file is opened from the program folder, with that folder as the working
            // directory.
            string str = exepath + @"\未来网上招标文件制作工具使用说明.chm";
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(str),
                                        new StringBuilder(""),
                                        new StringBuilder(Path.GetDirectoryName(str)),
                                        1);
        }

        /// <summary>
        /// 填表工具栏双击触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZBinfoTable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on a cell is routed to the table's row-header click handler, so both
            // act the same.
            ZBinfoTable.CzcTable_RowHeaderMouseClick(sender, e);
        }

        private void ZGPSTable_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ZGPSTable.CzcTable_RowHeaderMouseClick(sender, e);
        }

        /// <summary>
        /// 上一步、下一步按钮的事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NBiaoShuToolBox_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Steps are matched by the exact item text. icurrentstep numbers the workflow panels.
            // "Previous" from step 1 and "next" from step 15 do nothing.
            if (e.ClickedItem.Text == "上一步")
            {
                switch (icurrentstep)
                {
                    case 2:
                        panel_xmgk_Click(sender, e);
                        break;
                    case 3:
                        panel_pbbf_Click(sender, e);
                        break;
                    case 4:
                        panel_zgsc_Click(sender, e);
                        break;
                    case 5:
                        panel_zbwjbz_Click(sender, e);
                        break;
                    case 6:
                        // The previous step of 6 depends on whether the drawings panel is enabled,
                        // mirroring "next" from step 4.
                        if (tuzhiPanel.Enabled)
                            panel_drtz_Click(sender, e);
                        else
                            panel_zbwjbz_Click(sender, e);
                        break;
                    case 7:
                        panel_drtbcns_Click(sender, e);
                        break;
                    case 8:
                        if (wtsPanel.Enabled)
                            panel_bzjwts_Click(sender, e);
                        else
                            panel_drtbcns_Click(sender, e);
                        break;
                    case 9:
                        panel_gclqd_Click(sender, e);
                        break;
                    case 10:
                        panel_zbkzj_Click(sender, e);
                        break;
                    case 11:
                        panel_zbflsz_Click(sender, e);
                        break;
                    case 12:
                        // Only Q&A projects step back through the Q&A panel. Other projects return
                        // to fee settings.
                        if (CurrentPjInfo.PjType == "答疑文件")
                            panel_dysmwj_Click(sender, e);
                        else
                            panel_zbflsz_Click(sender, e);
                        break;
                    case 13:
                        panel_zbwjjc_Click(sender, e);
                        break;
                    case 14:
                        // Steps 14 and 15 step back only into enabled panels. A disabled panel
                        // shows the unfinished-check message instead.
                        if (zbwjqzPanel.Enabled)
                            panel_zbwjqz_Click();
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请先完成招标文件检查的错误项。", "系统提示");
                        }
                        break;
                    case 15:
                        if (sczbwjPanel.Enabled)
                            panel_sczbwj_Click(sender, e);
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请先完成招标文件检查的错误项。", "系统提示");
                        }
                        break;
                }
            }
            else if (e.ClickedItem.Text == "下一步")
            {
                switch (icurrentstep)
                {
                    case 1:
                        panel_pbbf_Click(sender, e);
                        break;
                    case 2:
                        panel_zgsc_Click(sender, e);
                        break;
                    case 3:
                        panel_zbwjbz_Click(sender, e);
                        break;
                    case 4:
                        if (tuzhiPanel.Enabled)
                            panel_drtz_Click(sender, e);
                        else
                            panel_drtbcns_Click(sender, e);
                        break;
                    case 5:
                        panel_drtbcns_Click(sender, e);
                        break;
                    case 6:
                        if (wtsPanel.Enabled)
                            panel_bzjwts_Click(sender, e);
                        else
                            panel_gclqd_Click(sender, e);
                        break;
                    case 7:
                        panel_gclqd_Click(sender, e);
                        break;
                    case 8:
                        panel_zbkzj_Click(sender, e);
                        break;
                    case 9:
                        panel_zbflsz_Click(sender, e);
                        break;
                    case 10:
                        // "Next" from step 10 opens the Q&A panel for Q&A projects. Other projects
                        // skip straight to the check panel.
                        if (CurrentPjInfo.PjType == "答疑文件")
                            panel_dysmwj_Click(sender, e);
                        else
                            panel_zbwjjc_Click(sender, e);
                        break;
                    case 11:
                        panel_zbwjjc_Click(sender, e);
                        break;
                    case 12:
                        if (zbwjqzPanel.Enabled)
                            panel_zbwjqz_Click();
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请先完成招标文件检查的错误项。", "系统提示");
                        }
                        break;
                    case 13:
                        if (sczbwjPanel.Enabled)
                            panel_sczbwj_Click(sender, e);
                        else
                        {
                            System.Windows.Forms.MessageBox.Show("请先完成招标文件检查的错误项。", "系统提示");
                        }
                        break;
                    case 14:
                        panel_zbwjsc_Click(sender, e);
                        break;
                }
            }
        }

        private void NBiaoShuToolBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void NBiaoShuToolBox_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Evaluation-method rows are held at a fixed height of 25 on every paint.
        /// </summary>
        private void PBBFTable_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < PBBFTable.Rows.Count; i++)
            {
                PBBFTable.Rows[i].Height = 25;
            }
        }

        /// <summary>
        /// Qualification-review rows are likewise held at a height of 25.
        /// </summary>
        private void ZGPSTable_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < ZGPSTable.Rows.Count; i++)
            {
                ZGPSTable.Rows[i].Height = 25;
            }
        }



        private void PriviewrbMenuItem_Click(object sender, EventArgs e)
        {
            // The settings dialog starts from the current visibility, theme and transparency. When
            // the assistant stays on, the theme is taken over and the assistant is opened only if
            // it was off, before transparency and the theme are applied. Turning it off stops the
            // timer and closes the assistant.
            var view = new AssistantSetting(this.bShowAssistant, iTheme, GetBakTransparent());
            if (DialogResult.OK == view.ShowDialog())
            {
                if (view.ShowAssistant) // 弹出步骤框
                {
                    iTheme = view.ThemeIdx;
                    strThemeDir = view.ThemeDir;
                    if (bShowAssistant == false)
                    {
                        this.Focus();
                        OpenToolHelper();
                    }
                    SetBakTransparent(view.BakBakTransparent);
                    ChangedTheme(strThemeDir);
                }
                else
                {
                    CloseThreadTimer(); // 不弹出步骤框
                }
                bShowAssistant = view.ShowAssistant;
                // Only the visibility flag and the theme index are saved. Transparency is applied
                // but is not written to StepInfo.txt.
                SaveStepInfo();
            }
        }

        private void ReadStepInfo()
        {
            string[] strArray = ReadTxt(exepath + "\\StepInfo.txt");
            if (strArray != null && strArray.Length != 0)
            {
                for (int i = 0; i < strArray.Length; i++)
                {
                    if (i == 0)
                        bShowAssistant = (strArray[i] == "1" ? true : false);
                    else if (i == 1)
                    {
                        if (string.IsNullOrEmpty(strArray[i]))
                            iTheme = 1;
                        else
                            int.TryParse(strArray[i], out iTheme);
                    }
                }
            }
            else
            {
                bShowAssistant = true;
                iTheme = 1;
            }
            strThemeDir = exepath + "\\Picture\\theme" + iTheme;
        }

        private void SaveStepInfo()
        {
            string showFlag = bShowAssistant ? "1" : "0";
            // Writes two lines, for example "1" and "3" for a shown assistant with theme 3, in the
            // order ReadStepInfo reads them.
            string[] strArray = { showFlag, iTheme.ToString() };
            WriteTxt(exepath + "\\StepInfo.txt", strArray);
        }

        private void LoadAssit()
        {
            // Reads the saved settings and opens the assistant if it is enabled. Any exception is
            // logged with its message only and not rethrown.
            try
            {
                ReadStepInfo();
                if (bShowAssistant)
                {
                    this.Focus();
                    OpenToolHelper();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error:", ex.Message);
            }
        }

        /// <summary>
        /// 写一个Txt文件的函数
        /// </summary>
        /// <param name="strFileName">文件路径</param>
        /// <param name="arrayContents">编辑内容</param>
        public static void WriteTxt(string strFileName, string[] arrayContents)
        {
            // An empty path writes nothing. File.WriteAllLines replaces any existing file, and
            // failures are logged, not thrown.
            try
            {
                if (string.IsNullOrEmpty(strFileName))
                    return;
                File.WriteAllLines(strFileName, arrayContents);
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error:", ex.Message);
            }
        }

        /// <summary>
        /// 读取txt文件数据
        /// </summary>
        /// <param name="strFileName">绝对路径文件</param>
        /// <returns></returns>
        public static string[] ReadTxt(string strFileName)
        {
            // Returns null for an empty path, a missing file or any read error, which is swallowed
            // without logging. An existing empty file yields an empty array, which ReadStepInfo
            // treats the same as null.
            try
            {
                if (!string.IsNullOrEmpty(strFileName) && File.Exists(strFileName))
                {
                    return File.ReadAllLines(strFileName);
                }
            }
            catch (Exception)
            {
            }

            return null;

        }
        private void RestoreProjrbMenuItem_Click(object sender, EventArgs e)
        {
            string strFileName = CurrentPjInfo.SavePath;
            // OpenFileDlg returns the folder of the chosen .FU file, or "" on cancel, and that
            // folder is what gets opened.
            string FilePath = OpenFileDlg("选择恢复文件(*.FU)", "恢复文件(*.FU)|*.FU", strFileName);
            if (!string.IsNullOrEmpty(FilePath))
            {
                this.CheckLock();
                // The title names the restore folder before the checks below, so it changes even
                // when the restore is refused.
                this.Text = strcaption + "【" + FilePath + "(恢复文件)】";
                // OpenFileDlg returns the folder of the chosen file, so the test compares the end of
                // the open project's path (with this system's separators) with that folder itself.
                if (!string.IsNullOrEmpty(CurrentPjInfo.SavePath) && FuncLib.LocalPath(CurrentPjInfo.SavePath).EndsWith(FilePath)) // 恢复已打开工程文件
                {
                    MessageBox.Show("工程文件已打开！", strcaption);
                    return;
                }
                // A false from CloseOpenedPrj leaves the current project open and stops the
                // restore.
                if (!ProjectManagement.CloseOpenedPrj(this, CurrentPjInfo, datalib))
                    return;
                ShowZB(true);
                ProjectManagement.OpenProject(this, FilePath,true);
            }
        }

        /// <summary>
        /// 招标文件—>全部信息—>打开显示文件信息窗口
        /// </summary>
        /// <param name="dlgTitle">打开窗口名(用户自定义)</param>
        /// <param name="dlgFilter">选择文件类型
        /// eg:兄弟信息文件(*.ZDX)|*.ZDX|招标白卡文件(*.ZBK)|*.ZBK
        /// "所有文件|*.*|工程文件|*.ZDX|错误输出|ERR.TXT
        /// </param>
        /// <param name="filePath">默认选中的文件的路径</param>
        /// <returns>打开的文件所在的文件夹路径</returns>
        public string OpenFileDlg(string dlgTitle, string dlgFilter, string filePath)
        {
            // FileName is cleared so an earlier choice is not preselected. For a chosen file
            // "D:\a\b.FU" the result is "D:\a".
            OpenDialog.FileName = "";
            OpenDialog.Title = dlgTitle;
            OpenDialog.Filter = dlgFilter;
            OpenDialog.InitialDirectory = filePath;
            if (OpenDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                return Path.GetDirectoryName(OpenDialog.FileName);
            else
                return "";
        }

    }
}
