/*
 * Hosts one embedded Word viewer control, WordForm, which is moved between the main window's
 * WordViewTab and panels inside the tender-document view. The wordformdoc field records which
 * source file the viewer holds, and every open follows the same order: save the current document
 * back to that path, close it, copy the new source to a fixed working copy, then open the copy.
 * CloseDoc undoes this and deletes the working copy. Selecting a node in the tender-document tree
 * loads a Cell sheet, or creates a Word file for that node and opens it, and may show a step from
 * ToolHelper.xml. Other helpers merge template Word files, look up files by mark name, copy tree
 * nodes into the main tree and insert a picture through Word automation.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;
using AxCELL50Lib;
using System.Management;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Data.OleDb;

namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        /// <summary>
        /// Opens .doc/.docx files in the shared WordForm inside the caller's panel, and .pdf files
        /// through OpenPDFinSpecificPanel. It returns false when the file is missing or the Word
        /// version check fails. For any other extension it returns true and opens nothing.
        /// </summary>
        public bool OpenClFileInSpecialPanel(string filename, bool bdeleteable, System.Windows.Forms.Panel panel)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            // Extensions are lower-cased before comparing, so "Plan.DOCX" takes the Word path;
            // ".dwg" and other types reach the else branch and fall through to return true.
            if ((Path.GetExtension(filename).ToLower() == ".doc") || (Path.GetExtension(filename).ToLower() == ".docx"))
            {
                // If this path is already loaded, the viewer is only re-parented into this panel.
                // Adding a control to another Controls collection removes it from its old parent,
                // so the one viewer never shows in two places.
                if (wordformdoc == filename)
                {
                    panel.Controls.Add(WordForm);
                    WordForm.Location = new System.Drawing.Point(0, 0);
                    WordForm.Size = new Size(500, 500);
                    WordForm.Dock = DockStyle.Fill;
                    WordForm.Visible = true;
                    return true;
                }
                MessageForm messageform = new MessageForm();
                messageform.Text = datalib.GetStringFromKey("ProgressFormCaption");
                messageform.SetBackColor(backcolor);
                messageform.Show();
                messageform.SetProgressBarVisible(true);
                messageform.SetProgressBarMaxValue(100);
                messageform.SetProgreeBarValue(10);
                messageform.SetMessage("正在打开文件，请稍候．．．．．．");
                messageform.Refresh();
                // Forcing a collection and waiting for finalizers lets COM wrappers released by
                // earlier Word work be finalized before the viewer is reused.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // A non-empty wordformdoc means a document is loaded. It is saved back to its
                // source path before Close, so edits reach the original file and not the working
                // copy.
                if (wordformdoc != "")
                {
                    WordForm.Save(wordformdoc, true);
                    wordformdoc = "";
                    WordForm.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }
                messageform.SetProgreeBarValue(20);
                // The viewer is attached and docked before any document is opened, and DoEvents
                // lets the panel lay it out first.
                panel.Controls.Add(WordForm);
                WordForm.Location = new System.Drawing.Point(0, 0);
                WordForm.Size = new Size(500, 500);
                WordForm.Dock = DockStyle.Fill;
                WordForm.Visible = true;

                WordForm.Refresh();
                Application.DoEvents();
                messageform.SetProgreeBarValue(50);
                // The Word version check runs only while btestedoffice is false.
                if (btestedoffice == false)
                {
                    if (!WordLib.CheckWordVersion(messageform))
                    {
                        return false;
                    }
                }
                //无法打开修改版本的文件，必须拷贝到当前项目下，然后打开。修改完毕再拷贝过来
                if (File.Exists(filename))
                {
                    try
                    {
                        // Every Word document is opened through the same working copy,
                        // <SavePath>\wordform.doc, which the copy overwrites each time. For
                        // example, opening D:\a\spec.doc copies it to <SavePath>\wordform.doc, and
                        // wordformdoc becomes D:\a\spec.doc so later saves target the source.
                        string filenameto = CurrentPjInfo.SavePath + "\\" + "wordform.doc";
                        System.IO.File.Copy(filename, filenameto, true);
                        messageform.SetProgreeBarValue(88);
                        messageform.Refresh();
                        Application.DoEvents();
                        WordForm.Open(filenameto, false, null, null, null);//false参数代表启动修改模式
                        Application.DoEvents();
                        messageform.SetProgreeBarValue(90);
                        // wordformdoc is set only after Open returns. If the copy or open throws,
                        // it stays empty from the close step above, and the next open won't try to
                        // save a document that never loaded.
                        wordformdoc = filename;
                    }
                    catch (Exception e)
                    {
                        // Copy or open failures are only logged; the progress dialog still
                        // finishes and the method returns true.
                        Log.WriteLog("Error:", e.Message);
                    }
                }
                else
                {
                    MessageBox.Show(filename + "不存在");
                }

                messageform.SetProgreeBarValue(95);
                messageform.SetMessage("正在打开文件，请稍候．．．");
                messageform.SetProgreeBarValue(100);
                messageform.SetMessage("正在打开文件，请稍候．．．．．．");
                messageform.Close();
                messageform.Dispose();

            }
            else
            {
                if ((Path.GetExtension(filename).ToLower() == ".pdf") && (File.Exists(filename)))
                {
                    return OpenPDFinSpecificPanel(filename,panel);
                }
            }
            return true;
        }

        /// <summary>
        /// Dispatches a file to the main-window viewer by its lower-cased extension: Word files go
        /// to OpenDoc, PDFs to OpenPDF, and .dwg to OpenCAD, which always reports true. A missing
        /// file gives false, and an unknown extension gives true with nothing opened.
        /// </summary>
        public bool OpenClFile(string filename, bool bdeleteable)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            if ((Path.GetExtension(filename).ToLower() == ".doc") || (Path.GetExtension(filename).ToLower() == ".docx"))
            {
                return OpenDoc(filename);
            }
            else if ((Path.GetExtension(filename).ToLower() == ".pdf") && (File.Exists(filename)))
            {
                return OpenPDF(filename);
            }
            else if ((Path.GetExtension(filename).ToLower() == ".dwg") && (File.Exists(filename)))
            {
                OpenCAD(filename);
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Follows the same save, close, copy and open sequence as OpenClFileInSpecialPanel, but
        /// hosts the viewer on WordViewTab through ShowDoc. There is no try/catch around the copy
        /// and open, so their exceptions reach the caller. Because wordformdoc is shared, a
        /// document open in a tender panel is saved and closed when another file is opened here.
        /// </summary>
        public bool OpenDoc(string filename)
        {
            // Choosing the file that is already loaded only brings its tab forward.
            if (wordformdoc == filename)
            {
                ShowDoc();
                return true;
            }
            MessageForm messageform = new MessageForm();
            messageform.Text = datalib.GetStringFromKey("ProgressFormCaption");
            messageform.SetBackColor(backcolor);
            messageform.Show();
            messageform.SetProgressBarVisible(true);
            messageform.SetProgressBarMaxValue(100);
            messageform.SetProgreeBarValue(10);
            messageform.SetMessage("正在打开文件，请稍候．．．．．．");
            messageform.Refresh();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (wordformdoc != "")
            {
                WordForm.Save(wordformdoc, true);
                wordformdoc = "";
                WordForm.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            messageform.SetProgreeBarValue(20);
            // The tab is shown and the viewer docked before the document is opened, as in the
            // panel variant.
            ShowDoc();

            WordForm.Refresh();
            Application.DoEvents();
            messageform.SetProgreeBarValue(50);
            if (btestedoffice == false)
            {
                if (!WordLib.CheckWordVersion(messageform))
                {
                    return false;
                }
            }
            //无法打开修改版本的文件，必须拷贝到当前项目下，然后打开。修改完毕再拷贝过来
            if (File.Exists(filename))
            {
                // The same fixed working copy is used here, so only one Word document can be open
                // across both views.
                string filenameto = CurrentPjInfo.SavePath + "\\" + "wordform.doc";
                System.IO.File.Copy(filename, filenameto, true);
                messageform.SetProgreeBarValue(88);
                messageform.Refresh();
                Application.DoEvents();
                WordForm.Open(filenameto, false, null, null, null);//false参数代表启动修改模式
                Application.DoEvents();
                messageform.SetProgreeBarValue(90);
                wordformdoc = filename;
            }
            else
            {
                MessageBox.Show(filename + "不存在");
            }

            messageform.SetProgreeBarValue(95);
            messageform.SetMessage("正在打开文件，请稍候．．．");
            messageform.SetProgreeBarValue(100);
            messageform.SetMessage("正在打开文件，请稍候．．．．．．");
            // In the CNS state, status slot 0 is cleared while a document is showing; CloseDoc
            // puts the drag-and-drop hint back.
            if (State_obj.CurrentState == SysState.CNS)
            {
                SetXiTongmessage(0, "");
            }
            messageform.Close();
            messageform.Dispose();
            return true;
        }

        /// <summary>
        /// CloseDoc removes WordViewTab from MainTab, so the page is re-added only when it is
        /// missing. It is then selected, and the viewer is re-parented and docked into it.
        /// </summary>
        public void ShowDoc()
        {
            if (!MainTab.Contains(WordViewTab))
            {
                MainTab.TabPages.Add(WordViewTab);
            }
            MainTab.SelectedTab = WordViewTab;
            WordViewTab.Controls.Add(WordForm);
            WordForm.Location = new System.Drawing.Point(0, 0);
            WordForm.Size = new Size(500, 500);
            WordForm.Dock = DockStyle.Fill;
            WordForm.Visible = true;

            ShowCl();
        }

        public void ShowCl()
        {
        }

        public void CloseCl()
        {
        }

        /// <summary>
        /// Reverses the open sequence. It saves the viewer back to the source path, clears
        /// wordformdoc, closes the viewer and deletes the working copy. It then removes both tab
        /// pages that can host the viewer. With no document open, only the tab removal and the
        /// status message run.
        /// </summary>
        public void CloseDoc()
        {
            try
            {
                if (wordformdoc != "")
                {
                    WordForm.Save(wordformdoc, true);
                    wordformdoc = "";
                    WordForm.Close();
                    //为了用fso拷贝项目时不出错    
                    string saveasfile = CurrentPjInfo.SavePath + "\\" + "wordform.doc";
                    // The working copy is deleted only after Close, because the viewer holds that
                    // file while a document is open.
                    if (File.Exists(saveasfile))
                    {
                        File.Delete(saveasfile);
                    }
                }
                // Each tab is removed only if present, so repeated calls don't fail on a missing
                // page.
                if (NBiaoShuMainTab.TabPages.Contains(WordTB))
                {
                    NBiaoShuMainTab.TabPages.Remove(WordTB);

                }
                if (MainTab.Contains(WordViewTab))
                {
                    MainTab.TabPages.Remove(WordViewTab);
                }
                if (State_obj.CurrentState == SysState.CNS)
                {
                    // In the CNS state, this restores the hint text: "1. copy and paste a PDF or
                    // Word file; 2. drag and drop it; 3. the Delete key removes the file".
                    SetXiTongmessage(0, "1.将PDF或者WORD文件直接拷贝并粘贴;2.将PDF或者WORD文件直接拖放;3.‘Delete'键删除文件");
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown and logged, and the remaining steps of the try block are
                // skipped.
                MessageBox.Show(ex.Message);
                Log.WriteLog("ERROR:", ex.Message);
            }
        }

        /// <summary>
        /// Ends every running process whose name is WINWORD; ProcessName carries no ".exe". This
        /// includes Word instances this program did not start. A failed Kill shows its message, and
        /// the loop goes on to the next process.
        /// </summary>
        public void KillDoc()
        {
            Process[] allprocess;
            allprocess = Process.GetProcesses();
            for (int i = 0; i < allprocess.Length; i++)
            {
                if (allprocess[i].ProcessName == "WINWORD")
                {
                    try
                    {
                        allprocess[i].Kill();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        #region 招标标书代码
        #region 标书中所有TreeView变动函数

        private void splitContainer10_Panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Drives the right-hand area from the selected tender tree node. Named chapter nodes are
        /// matched by their exact display text and mostly load a Cell sheet and return. Other nodes
        /// go through generic handling by nodetype. Finally, any node whose ToolTipText names a
        /// file under SavePath opens that file in BiaoShuWordPanel.
        /// </summary>
        private void NBiaoShuTV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (NBiaoShuTV.SelectedNode == null)
            {
                return;
            }
            // Status slots 1 to 3 and all tab pages are cleared, so each selection starts empty.
            // Each branch adds the pages it needs, and the fallback at the end shows DefaultTB
            // when none were added.
            SetXiTongmessage(1, "");
            SetXiTongmessage(2, "");
            SetXiTongmessage(3, "");
            NBiaoShuMainTab.TabPages.Clear();

            TreeNode curnode = NBiaoShuTV.SelectedNode;
            if (curnode.Tag != null)
            {
                BiaoShuNodeInfo info = (BiaoShuNodeInfo)curnode.Tag;
                // The cover, Chapter 1 and later chapter nodes load the node's cellfile into
                // NBiaoShuCell through CellLib and then show the matching helper step.
                if (curnode.Text == "封面")
                {
                    CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    ShowInfoInToolHelper("FengMian");
                    return;
                }
                else if (curnode.Text == "第一章  投标人须知")
                {
                    CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    BiaoShu.AdjustTBXZQFB(this, NBiaoShuCell);
                    ShowInfoInToolHelper("TouBiaoRenXuZhi");
                    return;
                }
                else if (curnode.Text == "第二章  评标办法" || curnode.Text.Contains("第二章"))
                {
                    // Chapter 2 is also matched by the substring "第二章". Its cell file is chosen by
                    // SetPBBFCellFile from zbinfo_obj and stored back into Tag before loading, so
                    // the choice stays with the node.
                    BiaoShu.SetPBBFCellFile(zbinfo_obj, ref info);

                    curnode.Tag = info;
                    CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    BiaoShu.AdjustPBBFQFB(this, NBiaoShuCell);
                    BiaoShu.AdjustZBINFO(this, NBiaoShuCell);
                    ShowInfoInToolHelper("PingBiaoBanFa");
                    return;
                }
                else if (curnode.Text == "第三章  合同条款及格式")
                {
                    // Chapter 3 shows the ZiNiHeTongTB page instead of a Cell sheet.
                    NBiaoShuMainTab.TabPages.Clear();
                    if (!NBiaoShuMainTab.TabPages.Contains(ZiNiHeTongTB))
                    {
                        NBiaoShuMainTab.TabPages.Add(ZiNiHeTongTB);
                    }
                    NBiaoShuMainTab.SelectedTab = ZiNiHeTongTB;
                    ShowInfoInToolHelper("HeTongTiaoKuan");
                    return;
                }
                else if (curnode.Text == "建设工程施工合同")
                {
                    // The first contract sheet loads only when zbinfo_obj.HeTongWenBen is "示范文本"
                    // (model text). Otherwise the method returns with no tab page at all, because
                    // the DefaultTB fallback is never reached.
                    if (zbinfo_obj.HeTongWenBen == "示范文本")
                    {
                        CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                        ShowInfoInToolHelper("JianSheGCSGHT1");
                    }
                    return;
                }
                else if (curnode.Text == "建设工程施工合同(二)")
                {
                    // The second contract node reads the same setting from datalib through
                    // GetStringFromKey, not from zbinfo_obj.
                    if (datalib.GetStringFromKey("HeTongWenBen") == "示范文本")
                    {
                        CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                        ShowInfoInToolHelper("JianSheGCSGHT2");
                    }
                    return;
                }

                else if (curnode.Text == "第四章  工程量清单")
                {
                    CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    ShowInfoInToolHelper("GongChengLiangQingDan");
                    return;
                }
                else if (curnode.Text == "第五章  图纸")
                {
                    CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    // When bsupplyTuZhi is true, rows 4 to 9 get height 0 and row 3 gets its best
                    // height; when false, the reverse happens. The two branches also write swapped
                    // 0/1 values to the same two SetCellDouble targets.
                    if (zbinfo_obj.bsupplyTuZhi == true)
                    {
                        NBiaoShuCell.SetCellDouble(9, 2, 0, 0);
                        NBiaoShuCell.SetCellDouble(7, 2, 0, 1);
                        for (int i = 4; i <= 9; i++)
                        {
                            NBiaoShuCell.SetRowHeight(1, 0, i, 0);
                        }
                        for (int i = 3; i <= 3; i++)
                        {
                            NBiaoShuCell.SetRowHeight(1, (int)NBiaoShuCell.GetRowBestHeight(i), i, 0);
                        }
                    }
                    else
                    {
                        for (int i = 3; i <= 3; i++)
                        {
                            NBiaoShuCell.SetRowHeight(1, 0, i, 0);
                        }
                        for (int i = 4; i <= 9; i++)
                        {
                            NBiaoShuCell.SetRowHeight(1, (int)NBiaoShuCell.GetRowBestHeight(i), i, 0);
                        }
                        NBiaoShuCell.SetCellDouble(9, 2, 0, 1);
                        NBiaoShuCell.SetCellDouble(7, 2, 0, 0);
                    }
                    ShowInfoInToolHelper("SelectTuZhi");
                    return;
                }
                else if (curnode.Text == "第六章  技术标准和要求")
                {
                    // Chapters 6 and 7 don't return, so after this they also pass through the
                    // generic nodetype handling and the file check below.
                    ShowInfoInToolHelper("JiShuBiaoZhun");
                }
                else if (curnode.Text == "第七章\t 其他材料")
                {
                    NBiaoShuMainTab.TabPages.Clear();
                    if (!NBiaoShuMainTab.TabPages.Contains(DefaultTB))
                    {
                        NBiaoShuMainTab.TabPages.Add(DefaultTB);
                    }
                    NBiaoShuMainTab.SelectedTab = DefaultTB;
                    // The hint reads "Right-click the 'Chapter 7 other materials' node in the tree
                    // on the left to add!". The text box width follows DefaultTB minus 10 pixels.
                    SMRT.Text = "在左面目录树‘第七章\t 其他材料’节点上右键添加！";
                    SMRT.Size = new System.Drawing.Size(DefaultTB.Width - 10, SMRT.Height);
                }
            }

            if (curnode.Tag != null)
            {
                BiaoShuNodeInfo info = (BiaoShuNodeInfo)curnode.Tag;
                // Nodetype "1" is backed by a Cell sheet. Nodetype "2" is backed by a Word
                // document that lives as its single child node.
                if (info.nodetype != null)
                {
                    if (info.nodetype == "1" && info.cellfile != "")
                    {
                        CellLib.NBiaoShuCellLoadFile(this, info.cellfile);
                    }
                    else if (info.nodetype == "2")
                    {
                        // The document is generated only on first use: the node must have no child
                        // and isautocreated must not yet be "true".
                        if (curnode.Nodes.Count == 0)
                        {
                            if (info.isautocreated != "true")
                            {
                                // The template is taken from the "文字部分" (text section) folder
                                // beside the executable and overwrites any project file with the
                                // same name. The new child's Text and ToolTipText are both the
                                // template file name.
                                string filename = CurrentPjInfo.SavePath + "\\" + info.wordfile;
                                string templatefile = exepath + "\\文字部分\\" + info.wordfile;
                                if (File.Exists(templatefile))
                                {
                                    File.Copy(templatefile, filename, true);
                                    TreeNode newnode = curnode.Nodes.Add(info.wordfile);
                                    newnode.ToolTipText = info.wordfile;
                                    cltreenode = newnode;
                                    NBiaoShuMainTab.TabPages.Add(WordTB);
                                    NBiaoShuMainTab.SelectedTab = WordTB;
                                    OpenClFileInSpecialPanel(filename, true, BiaoShuWordPanel);
                                }
                                else
                                {
                                    // With no template, a blank document named after the node
                                    // replaces any old one. For example, node "技术标准和要求" yields
                                    // <SavePath>\技术标准和要求.doc and a child node with that file name.
                                    string filename1 = CurrentPjInfo.SavePath + "\\" + curnode.Text + ".doc";
                                    if (File.Exists(filename1))
                                    {
                                        File.Delete(filename1);
                                    }
                                    FuncLib.CreateWordFile(filename1);

                                    TreeNode newnode = curnode.Nodes.Add(Path.GetFileName(filename1));
                                    newnode.ToolTipText = curnode.Text + ".doc";
                                    curnode.ExpandAll();
                                    cltreenode = newnode;
                                    NBiaoShuMainTab.TabPages.Add(WordTB);
                                    NBiaoShuMainTab.SelectedTab = WordTB;
                                    OpenClFileInSpecialPanel(filename1, true, BiaoShuWordPanel);

                                }

                                // The flag is stored back into Tag, so later selections don't
                                // regenerate the file, even after DeleteChildNode has removed the
                                // child.
                                info.isautocreated = "true";
                                curnode.Tag = info;
                                if (curnode.Text.Contains("自拟合同"))
                                {
                                    ShowInfoInToolHelper("ZiNiHeTong");
                                }
                                else if (curnode.Text.Contains("技术标准和要求"))
                                {
                                    ShowInfoInToolHelper("JiShuBiaoZhun");
                                }
                            }
                        }
                    }
                }
            }

            // Nodes created above have no Tag and skip the handling above. Their ToolTipText holds
            // the file name, so selecting such a child opens its document here.
            string strfilename = CurrentPjInfo.SavePath + "\\" + curnode.ToolTipText;
            if (File.Exists(strfilename))
            {
                cltreenode = curnode;
                NBiaoShuMainTab.TabPages.Add(WordTB);
                NBiaoShuMainTab.SelectedTab = WordTB;
                OpenClFileInSpecialPanel(strfilename, true, BiaoShuWordPanel);
            }
            // When nothing above added a page, DefaultTB is shown with an empty hint.
            if (NBiaoShuMainTab.TabPages.Count == 0)
            {
                NBiaoShuMainTab.TabPages.Add(DefaultTB);
                NBiaoShuMainTab.SelectedTab = DefaultTB;
                SMRT.Text = "";
            }
            AddWordBt.Visible = false;
        }

        /// <summary>
        /// 页面跳转xml方法
        /// </summary>
        private void ShowInfoInToolHelper(string p)
        {
            // The step name is recorded even when the helper is off, so ZGPSTable_CellValueChanged
            // can look up the last step. Display needs both _stepFlag and a non-zero GetPressBtn.
            _stepName = p;
            if (!_stepFlag||BelleTix.ZBMainForm.GetPressBtn()==0)
            {
                return;
            }
            xmlPath = Application.StartupPath + "\\ToolHelper.xml";
            // If the step is not found, node keeps its previous value, while nextNode becomes
            // null.
            node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) != null ? ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) : node;
            nextNode = ToolHelperXml.GetNextNode(this, xmlPath, _stepName) != null ? ToolHelperXml.GetNextNode(this, xmlPath, _stepName) : null;
            if (node == null)
            {
                return;
            }
            DisplayToolHelperInfo(node, xmlPath, true);
        }

        private void AddWordBt_Click(object sender, EventArgs e)
        {

        }

        private void NBiaoShuTV_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void NBiaoShuTV_Leave(object sender, EventArgs e)
        {
        }

        #endregion

        private void NBiaoShuCell_Leave(object sender, EventArgs e)
        {
            // Leaving the Cell control saves the sheet through CellLib. The handlers below forward
            // Cell control events to CellLib together with this form.
            CellLib.SaveNBiaoShuCell(this);
        }

        private void NBiaoShuCell_EditFinish(object sender, _DCell2000Events_EditFinishEvent e)
        {
            CellLib.OnCellEditFinish(this, sender, e);
        }

        #region oldcode


        /// <summary>
        /// 按照噢tv中的wordfile属性合并到wordfile所指定的word中，注意
        /// </summary>
        /// <param name="tv">目标TreeView</param>
        /// <param name="mainword">不合并的word文件,主要是生成目录时，对word文件中的域进行更新</param>
        public void ConbineWordOnTreeView(TreeView tv, string mainword)
        {
            // For each top-level node tagged with an id, nodetype "1" and a wordfile other than
            // mainword, the matching template from the executable's "文字部分" folder is merged into
            // <SavePath>\<BiaoShuType>\<wordfile> through WordLib.ComBinWords. The children are
            // then processed recursively.
            for (int i = 0; i < tv.Nodes.Count; i++)
            {
                TreeNode node = tv.Nodes[i];
                if (node.Tag != null)
                {
                    BiaoShuNodeInfo biaoshunode = (BiaoShuNodeInfo)node.Tag;
                    if (biaoshunode.id != null && biaoshunode.wordfile != mainword && biaoshunode.nodetype == "1")
                    {
                        string src = exepath + "\\文字部分\\" + biaoshunode.wordfile;
                        string dest = CurrentPjInfo.SavePath + "\\" + BiaoShuType;
                        if (File.Exists(src))
                        {
                            MessageForm msgform = new MessageForm();
                            msgform.SetBackColor(backcolor);
                            msgform.Text = strcaption;
                            string stmp = "";
                            //合并到第二个文件中。
                            if (WordLib.ComBinWords(this, src, dest + "\\" + biaoshunode.wordfile, msgform, ref stmp) == false)
                            {
                                // A failed merge at the top level abandons the whole walk,
                                // including all later nodes and their children.
                                msgform.Close();
                                return;
                            }
                            else
                            {
                                msgform.Close();
                                MessageLB.Text = "正在处理：" + dest + "\\" + biaoshunode.wordfile;
                            }
                        }
                    }
                }
                // Recursion runs for every top-level node, even those whose own merge was skipped.
                ConbineWordOnTreeViewLoop(node, mainword);
            }
        }

        /// <summary>
        /// 按照噢tv中的wordfile属性合并到wordfile所指定的word中，注意
        /// </summary>
        /// <param name="node">目标节点</param>
        /// <param name="mainword">不合并的word文件,主要是生成目录时，对word文件中的域进行更新</param>
        public void ConbineWordOnTreeViewLoop(TreeNode node, string mainword)
        {
            // Recursive step for the children. The filter here needs only a non-null wordfile
            // other than mainword, with no nodetype check. ComBinWords' result is ignored, so one
            // failure doesn't stop the walk.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode tnode = node.Nodes[i];
                if (tnode.Tag != null)
                {
                    BiaoShuNodeInfo biaoshunode = (BiaoShuNodeInfo)tnode.Tag;
                    if (biaoshunode.wordfile != null && biaoshunode.wordfile != mainword)
                    {
                        string src = exepath + "\\文字部分\\" + biaoshunode.wordfile;
                        string dest = CurrentPjInfo.SavePath + "\\" + BiaoShuType;
                        if (File.Exists(src))
                        {
                            MessageForm msgform = new MessageForm();
                            msgform.SetBackColor(backcolor);
                            msgform.Text = strcaption;
                            string stmp = "";
                            WordLib.ComBinWords(this, src, dest + "\\" + biaoshunode.wordfile, msgform, ref stmp);
                            msgform.Close();
                            MessageLB.Text = "正在处理：" + dest + "\\" + biaoshunode.wordfile;
                        }
                    }
                }
                ConbineWordOnTreeViewLoop(tnode, mainword);
            }
        }

        /// <summary>
        /// Performs a pre-order depth-first search for the first node whose wordmarkname equals
        /// markname. Nodetype "1" returns its wordfile, and nodetype "2" returns its first child's
        /// name. An empty string means no match; a match of another type, or a type-2 node with no
        /// child, keeps the search going.
        /// </summary>
        private string FindWordFileDependMarkname(TreeView tv, string markname)
        {
            for (int i = 0; i < tv.Nodes.Count; i++)
            {
                TreeNode node = tv.Nodes[i];
                if (node.Tag != null)
                {
                    BiaoShuNodeInfo biaoshunode = (BiaoShuNodeInfo)node.Tag;
                    if (biaoshunode.wordmarkname != null && biaoshunode.wordmarkname == markname)
                    {
                        if (biaoshunode.nodetype == "1")
                        {
                            return biaoshunode.wordfile;
                        }

                        else if (biaoshunode.nodetype == "2" && node.Nodes.Count > 0)
                        {
                            // The top level returns the child's ToolTipText while the recursive
                            // variant returns its Text. For children created in
                            // NBiaoShuTV_AfterSelect, both hold the same file name.
                            return node.Nodes[0].ToolTipText;
                        }
                    }
                }
                string str = FindWordFileDependMarknameLoop(node, markname);
                if (str != "")
                {
                    return str;
                }
            }
            return "";
        }

        public string FindWordFileDependMarknameLoop(TreeNode node, string markname)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                TreeNode node1 = node.Nodes[i];
                if (node1.Tag != null)
                {
                    BiaoShuNodeInfo biaoshunode = (BiaoShuNodeInfo)node1.Tag;
                    if (biaoshunode.wordmarkname != null && biaoshunode.wordmarkname == markname)
                    {
                        if (biaoshunode.nodetype == "1")
                        {
                            return biaoshunode.wordfile;
                        }

                        else if (biaoshunode.nodetype == "2" && node1.Nodes.Count > 0)
                        {
                            return node1.Nodes[0].Text;
                        }
                    }
                }
                string str = FindWordFileDependMarknameLoop(node1, markname);
                if (str != "")
                {
                    return str;
                }
            }
            return "";
        }

        #endregion

        private void NBiaoShuCell_CheckCellChanged(object sender, _DCell2000Events_CheckCellChangedEvent e)
        {
            CellLib.OnCellCheckCellChanged(this, sender, e);
        }

        #region treeView 右键菜单

        #region 其他函数

        public void ShowArrow()
        {
        }

        private void NPMAdd_Click(object sender, EventArgs e)
        {
        }

        private void NPMDelete_Click(object sender, EventArgs e)
        {
        }

        private void NPMAddDir_Click(object sender, EventArgs e)
        {
        }

        private void NPMAddHoldMulu_Click(object sender, EventArgs e)
        {
        }

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        private void ShowLeftBT_Click(object sender, EventArgs e)
        {
        }

        public void UpdateZBTreeView2MainTree()
        {
            // Runs only for the "招标文件标书" (tender document) type. It copies the tender tree's
            // drawings and Chapter 7 children into the matching main-tree nodes.
            if (BiaoShuType == "招标文件标书")
            {
                TreeNode zhaobiaotreeview = null;
                // Nodes.Find matches the node Name key, not its Text, and the true argument
                // searches all levels. When several nodes match, the first one is used.
                TreeNode[] nodes = NBiaoShuTV.Nodes.Find("图纸", true);
                if (nodes.Length > 0)
                {
                    zhaobiaotreeview = nodes[0];
                }

                TreeNode maintreeview_tuzhi = null;
                TreeNode[] nodes1 = MainTreeView.Nodes.Find("设计图纸", true);
                if (nodes1.Length > 0)
                {
                    maintreeview_tuzhi = nodes1[0];
                }

                if (zhaobiaotreeview != null && maintreeview_tuzhi != null)
                {
                    // The target's children are replaced with clones, which copy each subtree.
                    // Later edits to the main tree therefore don't move or change nodes in
                    // NBiaoShuTV.
                    maintreeview_tuzhi.Nodes.Clear();
                    for (int i = 0; i < zhaobiaotreeview.Nodes.Count; i++)
                    {
                        maintreeview_tuzhi.Nodes.Add((TreeNode)zhaobiaotreeview.Nodes[i].Clone());
                    }
                }
                //更新其他图纸需要说明
                TreeNode zhaobiaotreeview1 = null;
                // The same replacement maps the Chapter 7 node onto "其他需要说明的文件" (other files
                // needing explanation), and the same key and first-match rules apply.
                TreeNode[] nodes2 = NBiaoShuTV.Nodes.Find("第七章\t 其他材料", true);
                if (nodes2.Length > 0)
                {
                    zhaobiaotreeview1 = nodes2[0];
                }

                TreeNode maintreeview_othercl = null;
                TreeNode[] nodes3 = MainTreeView.Nodes.Find("其他需要说明的文件", true);
                if (nodes3.Length > 0)
                {
                    maintreeview_othercl = nodes3[0];
                }
                if (zhaobiaotreeview1 != null && maintreeview_othercl != null)
                {
                    maintreeview_othercl.Nodes.Clear();
                    for (int i = 0; i < zhaobiaotreeview1.Nodes.Count; i++)
                    {
                        maintreeview_othercl.Nodes.Add((TreeNode)zhaobiaotreeview1.Nodes[i].Clone());
                    }
                }
            }
        }
        #endregion
        #endregion

        #region 工程量清单

        private void GCLQDEditBt_Click(object sender, EventArgs e)
        {
        }

        private void GCLQDViewBt_Click(object sender, EventArgs e)
        {
        }

        private void HideLeftBt_Click(object sender, EventArgs e)
        {
            // Toggles the left pane between collapsed (distance 1) and one fifth of the width; a
            // width of 1000 opens it to 200.
            if (ContentTab.SplitterDistance > 1)
            {
                ContentTab.SplitterDistance = 1;
                string pngfile = exepath + "\\Picture\\导入.png";
                if (File.Exists(pngfile))
                {
                    Image png = Image.FromFile(FuncLib.LocalPath(pngfile));
                }
            }
            else
            {
                ContentTab.SplitterDistance = ContentTab.Width / 5;
                string pngfile = exepath + "\\Picture\\导出.png";
                if (File.Exists(pngfile))
                {
                    Image png = Image.FromFile(FuncLib.LocalPath(pngfile));
                }
            }
        }

        private void ZGPSTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // In the Normal state, edits are ignored. Otherwise only cell (1,1), which holds the
            // review mode, changes the layout and the helper step.
            if (State_obj.CurrentState == SysState.Normal)
            {
                return;
            }

            if (e.RowIndex == 1 && e.ColumnIndex == 1)
            {
                xmlPath = Application.StartupPath + "\\ToolHelper.xml";
                node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) != null ? ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) : node;
                // For "预审" (prequalification), every row from index 2 down and ZGPanel are hidden.
                // Any other value shows them all again.
                if (ZGPSTable.GetCellString(1, 1) == "预审")
                {
                    for (int i = 2; i < ZGPSTable.RowCount; i++)
                    {
                        ZGPSTable.Rows[i].Visible = false;
                    }
                    ZGPanel.Visible = false;
                    // Each helper lookup falls back to the current nextNode when ToolHelper.xml
                    // has no entry for that step.
                    node = ToolHelperXml.GetCurrentNode(this, xmlPath, "ShenChaFangShi") != null ? ToolHelperXml.GetCurrentNode(this, xmlPath, "ShenChaFangShi") : nextNode;
                    nextNode = ToolHelperXml.GetNextNode(this, xmlPath, "ShenChaFangShi") != null ? ToolHelperXml.GetNextNode(this, xmlPath, "ShenChaFangShi") : nextNode;
                }
                else
                {
                    for (int i = 2; i < ZGPSTable.RowCount; i++)
                    {
                        ZGPSTable.Rows[i].Visible = true;
                    }
                    ZGPanel.Visible = true;
                    node = ToolHelperXml.GetCurrentNode(this, xmlPath, "HouShen") != null ? ToolHelperXml.GetCurrentNode(this, xmlPath, "HouShen") : nextNode;
                    nextNode = ToolHelperXml.GetNextNode(this, xmlPath, "HouShen") != null ? ToolHelperXml.GetNextNode(this, xmlPath, "HouShen") : nextNode;
                }
                ZGSCKXChecked();
                // The display call passes false here, whereas ShowInfoInToolHelper passes true.
                DisplayToolHelperInfo(node, xmlPath, false);
            }
        }

        #endregion

        #region  删除子节点

        /// <summary>
        /// Removes every child of node but deletes the file of the first child only, found as
        /// SavePath plus its ToolTipText. With no children, filetodel stays empty and no file is
        /// deleted.
        /// </summary>
        public void DeleteChildNode(TreeNode node)
        {
            string filetodel = "";
            if (node.Nodes.Count > 0)
            {
                filetodel = CurrentPjInfo.SavePath + "\\" + node.Nodes[0].ToolTipText;
            }
            node.Nodes.Clear();
            try
            {
                if (File.Exists(filetodel))
                {
                    File.Delete(filetodel);
                }
            }
            catch (Exception e)
            {
                BugTracking.LogException(e);
                MessageBox.Show(e.Message);
            }
        }

        #endregion

        #region CELL事件程序

        private void NBiaoShuCell_ButtonCellClicked(object sender, _DCell2000Events_ButtonCellClickedEvent e)
        {
            CellLib.OnButtonCellClicked(this, sender, e);
        }

        private void NBiaoShuCell_DropCellSelected(object sender, _DCell2000Events_DropCellSelectedEvent e)
        {
            CellLib.OnDropCellSelected(this, sender, e);
        }
        private void m_AllowSizeCol(object sender, _DCell2000Events_AllowSizeColEvent e)
        {
            // Every column-resize query from the Cell control is answered with approve set to 0.
            e.approve = 0;
        }
        #endregion

        private void ContentTab_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging the splitter below one twentieth of the width snaps it to 1. With a width
            // of 1000, a drop at 40 (below 50) collapses the pane.
            if (ContentTab.SplitterDistance < ContentTab.Width / 20)
            {
                ContentTab.SplitterDistance = 1;
            }
        }

        private void CloseCLFileBt_Click(object sender, EventArgs e)
        {
            // Closes any PDF, then saves and closes the Word document, so edits reach the source
            // file before the tabs go.
            ClosePDF();
            CloseDoc();
            CloseCl();
        }

        private void JieTuBt_Click(object sender, EventArgs e)
        {
            string jietuexe = exepath + "\\FMJieTu.exe";
            if (File.Exists(jietuexe))
            {
                // Launches FMJieTu.exe from the executable folder, with that folder as its working
                // directory, only when the file exists.
                ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(jietuexe), new StringBuilder(""), new StringBuilder(Path.GetDirectoryName(jietuexe)), 1);
            }
        }

        #region 插入图片到模板
        public bool InsertPicture(string wordfile, string strPicture)
        {
            // Creates the Word file through FuncLib, starts a separate Word instance and checks
            // its version. It then opens the file, inserts the picture at the selection, saves,
            // quits Word and reopens the file in the embedded viewer. It returns false only when
            // Word can't start or is older than 11.0.
            FuncLib.CreateWordFile(wordfile);
            object missing = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Word._Application wordApp = null;
            try
            {
                wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
                if (wordApp == null)
                {
                    MessageBox.Show("初始化office对象失败，确保安装2003以上版本！", strcaption);
                    return false;
                }
                // The parsed version is kept in _dversion; below 11.0, the new Word instance is
                // quit before returning.
                if ((_dversion = FuncLib.GetDouble(wordApp.Version)) < 11.0)
                {
                    MessageBox.Show("您安装的office版本过低，确保安装2003以上版本！", strcaption);
                    wordApp.Quit(ref missing, ref missing, ref missing);
                    return false;
                }
            }
            catch
            {
                // Any exception while creating Word is reported with the same message, and a
                // partly started instance is quit.
                MessageBox.Show("初始化office对象失败，确保安装2003以上版本！", strcaption);
                if (wordApp != null)
                    wordApp.Quit(ref missing, ref missing, ref missing);
                return false;
            }

            Microsoft.Office.Interop.Word._Document doc = new Microsoft.Office.Interop.Word.DocumentClass();
            // Documents.Open takes its arguments by position. The third is ReadOnly and the
            // twelfth is Visible, so isVisible (false) opens the file writable and readOnly (true)
            // makes it visible; the Save below relies on the writable state.
            object isVisible = false;
            object readOnly = true;


            object filename = wordfile;
            //从文件创建一个word文档实例

            Microsoft.Office.Interop.Word._Document doc1 = wordApp.Documents.Open(ref filename,
                ref missing, ref isVisible, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing,
                ref readOnly, ref missing, ref missing, ref missing, ref missing);

            object LinkToFile = false;
            // LinkToFile false and SaveWithDocument true embed the picture into the document, not
            // a link to strPicture. A missing picture file skips the insert, but the document is
            // still saved.
            object SaveWithDocument = true;
            doc1.Select();
            if (File.Exists(strPicture))
            {
                wordApp.Selection.InlineShapes.AddPicture(strPicture, ref LinkToFile, ref SaveWithDocument, ref missing);
            }
            wordApp.ActiveWindow.View.DisplayBackgrounds = true;
            // Marking the Normal template as saved keeps Quit from prompting to save it.
            wordApp.NormalTemplate.Saved = true;
            doc1.Save();
            doc1.Close(ref missing, ref missing, ref missing);
            wordApp.Quit(ref missing, ref missing, ref missing);
            // After a short pause following Quit, the file is shown through OpenClFile. That
            // call's result is ignored, and the method returns true.
            System.Threading.Thread.Sleep(100);
            OpenClFile(wordfile, false);
            return true;
        }
        #endregion
        #endregion
    }
}
