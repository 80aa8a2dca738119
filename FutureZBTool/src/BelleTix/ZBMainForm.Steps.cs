/*
 * Drives the ribbon's step workflow for building a tender document on the main form, plus the
 * fee-rate template, control-price, file and helper-panel handlers. Most step clicks follow one
 * path: activate a ribbon tab, check that step's button through BackImageChanged, set
 * icurrentstep, persist the current project data with CurrentTimeSave, point the helper at the
 * step through ChangeToolHelperInfo, and hand the view to a step module such as PBBF, ZGSC or KZJ.
 * Steps that open the bill console or run checks close the helper first, record that in
 * _closeAssistantFlag, and reopen it only when they were the ones that closed it.
 * State_obj.CurrentState decides what a template double-click does, and node, nextNode and xmlPath
 * carry the helper's current position between the handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Security.Cryptography;
using MxDrawXLib;
using System.Resources;
 

using System.Windows;
using ZTBCommonLib;
using CzcTable;



namespace BelleTix
{
    public partial class ZBMainForm : RibbonForm
    {
        #region common fun
        /// <summary>
        /// Handles a template double-click according to State_obj.CurrentState: in ZBFL it replaces
        /// the fee rates of the unit project selected in GcxxTV after confirmation; in DY it opens
        /// the file in the main viewer; in SIGN it shows the open-file panel and loads the file
        /// there. Any other state does nothing, and in all three an existing directory path is
        /// ignored.
        /// </summary>
        private void GFModel_OnCzcItemDoubleClicked(string strpath)
        {
            if (State_obj.CurrentState == SysState.ZBFL)
            {
                if (GFModel.SelectedItems.Count != 0)
                {
                    // If the first selected item's tooltip names an existing directory, no
                    // template is applied.
                    if (Directory.Exists(GFModel.SelectedItems[0].ToolTipText)) return;
                }

                TreeNode dwgcnode = GcxxTV.SelectedNode;
                if (dwgcnode == null)
                {
                    MessageBox.Show("请先选中单位工程，再双击模板！", strcaption);
                    return;
                }
                if (MessageBox.Show("用模板替换该单位工程的费率吗？", strcaption, MessageBoxButtons.YesNo) != DialogResult.Yes) return;

                // The project name is the parent's tooltip when a child node is selected,
                // otherwise the node's own tooltip; e.g. a unit project under a project node whose
                // tooltip is "P1" gives pjnm "P1".
                string pjnm = string.Empty;
                if (dwgcnode != null && dwgcnode.Parent != null)
                {
                    pjnm = dwgcnode.Parent.ToolTipText;
                }
                else
                {
                    pjnm = dwgcnode.ToolTipText;
                }
                // The bill workbook lives in the project save folder, under the file name stored
                // for key ZBJingjibiaopath in datalib.
                string path = CurrentPjInfo.SavePath + "\\" + datalib.GetStringFromKey("ZBJingjibiaopath");

                // Usemodel runs before DisplayDWGC reloads FeiLvCell for the node from the same
                // workbook path, so the grid shows the rates after replacement.
                ChangeFL.Usemodel(pjnm, path, strpath);
                ChangeFL.DisplayDWGC(dwgcnode, path, FeiLvCell);
            }
            else if (State_obj.CurrentState == SysState.DY)
            {
                if (Directory.Exists(strpath)) return;
                OpenClFile(strpath, false);
            }
            else if (State_obj.CurrentState == SysState.SIGN)
            {
                if (Directory.Exists(strpath)) return;
                // The open-file panel is shown first so that OpenClFileInSpecialPanel has a
                // visible target.
                GFModel.ShowOpenFilePanel();
                OpenClFileInSpecialPanel(strpath, false, GFModel.pOpenFilePanel);
            }

        }

        /// <summary>
        /// Button form of the template replacement: same steps as the ZBFL double-click, but the
        /// template path comes from the first selected GFModel item's tooltip. The confirmation is
        /// asked before the template selection is checked.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            TreeNode DwgcTN = GcxxTV.SelectedNode;

            if (DwgcTN == null)
            {
                MessageBox.Show("请先选中单位工程，再双击模板！", strcaption);
                return;
            }
            if (MessageBox.Show("用模板替换该单位工程的费率吗？", strcaption, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
            if (GFModel.SelectedItems.Count == 0)
            {
                MessageBox.Show("请先选中费率模板！", strcaption);
                return;
            }
            string strModel = GFModel.SelectedItems[0].ToolTipText;
            string pjnm = string.Empty;
            if (DwgcTN.Parent != null)
            {
                pjnm = DwgcTN.Parent.ToolTipText;
            }
            else
            {
                pjnm = DwgcTN.ToolTipText;
            }
            string path = CurrentPjInfo.SavePath + "\\" + datalib.GetStringFromKey("ZBJingjibiaopath");

            ChangeFL.Usemodel(pjnm, path, strModel);
            ChangeFL.DisplayDWGC(DwgcTN, path, FeiLvCell);


        }

        /// <summary>
        /// Saves the fee rates of the selected unit project's project as a new template XML under
        /// the program's Model folder, named by the user, then refreshes GFModel so the new
        /// template is listed. The input dialog is disposed on both the cancel and the save path.
        /// </summary>
        private void button9_Click_1(object sender, EventArgs e)
        {
            TreeNode DwgcTN = GcxxTV.SelectedNode;

            if (DwgcTN == null)
            {
                MessageBox.Show("请先选中单位工程，再双击模板！", strcaption);
                return;
            }
            string pjnm = string.Empty;
            if (DwgcTN.Parent != null)
            {
                pjnm = DwgcTN.Parent.ToolTipText;
            }
            else
            {
                pjnm = DwgcTN.ToolTipText;
            }
            string path = CurrentPjInfo.SavePath + "\\" + datalib.GetStringFromKey("ZBJingjibiaopath");
            InputFileName svfilenm = new InputFileName();
            svfilenm.SetTitleAndLabel(strcaption, "请输入模板名称：");
            if (svfilenm.ShowDialog() != DialogResult.OK)
            {
                svfilenm.Dispose();
                return;
            }
            // Example: exepath "D:\\App" and input "A" give "D:\\App\\Model\\规费税金模板\\A.xml".
            string savebookpath = exepath + "\\Model\\规费税金模板\\" + svfilenm.shuoming + ".xml";

            ChangeFL.SaveToModel(pjnm, path, savebookpath);
            GFModel.UpdateItem();
            svfilenm.Dispose();
        }
        /// <summary>
        /// Forwards text changes to the DY module together with this form.
        /// </summary>
        private void DYRT2_TextChanged(object sender, EventArgs e)
        {
            DY.OnUserAddChanged(this, sender, e);
        }
        #endregion common fun
        #region 招标控制价
        /// <summary>
        /// Imports the control price. On success the KZJPDF flag is cleared and the preview and
        /// delete buttons are enabled. _closeAssistantFlag is set only when this handler closed the
        /// helper, so the reopen at the end happens only in that case.
        /// </summary>
        private void ImportZBKZJBt_Click(object sender, EventArgs e)
        {
            if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰清单的控制台
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }
            if (KZJ.ImportZBKzj(this))
            {
                pdfInfo.KZJPDF = false;
                PreviewKzjBt.Enabled = true;
                DeleteKzjBt.Enabled = true;
            }
            if (_closeAssistantFlag) //如果小助手已关闭，启动之
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }

        }

        /// <summary>
        /// Shows the control-price PDF whose path comes from the datalib key. If the file is absent
        /// it is generated; if present, "No" opens the existing file externally and "Yes"
        /// regenerates it. After a successful CreateKZJPDF the control-price tab is refreshed and
        /// the file opened; if generation fails, nothing is opened.
        /// </summary>
        private void PreviewKzjBt_Click(object sender, EventArgs e)
        {
            if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰清单的控制台
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }
            string kzjxlsm = CurrentPjInfo.SavePath + "\\" + datalib.GetStringFromKey("招标控制价PDF");
            bool shengcheng = false;
            if (!File.Exists(kzjxlsm))
            {
                shengcheng = true;
            }
            else
            {
                if (MessageBox.Show("招标控制价的PDF文件已存在，是否重新生成？\r\n提示：如果未修改导入的工程量清单可点击“否”以节约您的时间！",
                                                strcaption, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    FuncLib.OpenClFileInOuter(this,kzjxlsm);
                }
                else
                {
                    shengcheng = true;
                }
            }
            if (shengcheng)
            {
                if (KZJ.CreateKZJPDF(this))
                {
                    KZJ.ViewZBkzjTab(this);
                    // The path is read again from datalib after generation before the file is
                    // opened.
                    kzjxlsm = CurrentPjInfo.SavePath + "\\" + datalib.GetStringFromKey("招标控制价PDF");

                    FuncLib.OpenClFileInOuter(this,kzjxlsm);
                }

            }
            if (_closeAssistantFlag) //如果小助手已关闭，启动之
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }

        }
        #endregion 招标控制价

        #region 用户点击操作
        /// <summary>
        /// Step 1, project overview. opFlag is cleared before To_XMGK_Edit. Afterwards the current
        /// cell of PBBFTable is moved to the first cell when it lies outside column 0, and that of
        /// ZGPSTable when it sits on row 1; other selections stay as they are.
        /// </summary>
        public void panel_xmgk_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = projectInfoTab;


            BackImageChanged(xmgkButton);
            icurrentstep = 1;
            ShowArrow();
            CurrentTimeSave();
            ChangeToolHelperInfo("BiaoDuanMC");

            opFlag = false;
            XMGKOP.To_XMGK_Edit(this);
            if (PBBFTable.CurrentCell != null && PBBFTable.CurrentCell.ColumnIndex != 0)
            {
                PBBFTable.CurrentCell = PBBFTable.Rows[0].Cells[0];
                PBBFTable.CurrentCell.Selected = true;
            }
            if (ZGPSTable.CurrentCell != null && ZGPSTable.CurrentCell.RowIndex == 1)
            {
                ZGPSTable.CurrentCell = ZGPSTable.Rows[0].Cells[0];
                ZGPSTable.CurrentCell.Selected = true;
            }



        }
        /// <summary>
        /// Persists the current project state in a fixed order: grid values into zbinfo_obj and
        /// datalib, then PBBFSet.xml and ZBINFO.xml in the save folder, the qualification XML, the
        /// value dictionary, and the project management file. An exception stops the remaining
        /// saves and is only logged, so switching steps continues even when a save fails.
        /// </summary>
        private void CurrentTimeSave()
        {
            try
            {
                XMGKOP.SaveFromGUI2DB(ZBinfoTable, zbinfo_obj, datalib);
                PBBF.CreatePBBFxml(this, PBBFTable, datalib, zbinfo_obj, CurrentPjInfo.SavePath + "\\PBBFSet.xml");
                PBBF.CreateZBINFOxml(this, PBBFTable, datalib, zbinfo_obj, CurrentPjInfo.SavePath + "\\ZBINFO.xml");
                ZGSC.SaveZGSCXML(CurrentPjInfo, datalib, zbinfo_obj, ZGPSTable, ZBinfoTable);
                datalib.SaveValueDictionary();
                ProjectManagement.NewFuFile();//保存项目"项目管理/"的信息
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogType.Error, ex.Message);
            }

        }
        /// <summary>
        /// Makes the step buttons behave like a radio group: only the passed button among the
        /// fifteen is Checked. A sender that is not a RibbonButton, or not in the array, leaves all
        /// of them unchecked.
        /// </summary>
        private void BackImageChanged(object sender)
        {
            RibbonButton btn = sender as RibbonButton;
            RibbonButton[] btnArr = new RibbonButton[] 
            {xmgkButton, pbbfButton,zgscButton,zbwjbzButton,tuzhiButton,cnsButton,
            wtsButton,gclqdButton, kzjButton, flszButton, dysmwjButton,zbwjjcButton,
            zbwjqzButton, sczbwjButton,shangchuanZbFileButton};
            for (int i = 0; i < btnArr.Length; i++)
            {
                if (btnArr[i] == btn)
                {
                    btnArr[i].Checked = true;

                }
                else
                {
                    btnArr[i].Checked = false;
                }
            }
        }
        /// <summary>
        /// Step 2, evaluation method. A ZGPSTable selection on row 1 is first moved to the first
        /// cell, and InitialPBBF runs after To_PBBF_Edit.
        /// </summary>
        private void panel_pbbf_Click(object sender, EventArgs e)
        {
            if (ZGPSTable.CurrentCell != null && ZGPSTable.CurrentCell.RowIndex == 1)
            {
                ZGPSTable.CurrentCell = ZGPSTable.Rows[0].Cells[0];
                ZGPSTable.CurrentCell.Selected = true;
            }

            ribbon1.ActiveTab = projectInfoTab;
            BackImageChanged(pbbfButton);
            icurrentstep = 2;
            ShowArrow();
            CurrentTimeSave();

            PBBF.To_PBBF_Edit(this);
            InitialPBBF();
            //小助手的内容
            ChangeToolHelperInfo("PBBF");
            // The row-header text is written after InitialPBBF, so it is in place once
            // initialisation has run.
            PBBFTable.SetCellString(0, 0, "评标方法类型");//设置行首
        }

        /// <summary>
        /// Step 3, qualification review. The must-select ids of the two list boxes depend on
        /// whether the project category in ZBinfoTable is "建设项目" (17 and 1) or anything else (13
        /// and 0), and they are set before the data is saved and the editor opens.
        /// </summary>
        private void panel_zgsc_Click(object sender, EventArgs e)
        {
            if (ZBinfoTable.GetCellString("Xmlb") == "建设项目")
            {
                ZGPSTable.SetListBoxMustSelId("QYZZTJ-ZSCL", 17);
                ZGPSTable.SetListBoxMustSelId("XMJLTJ-ZXKCL", 1);
            }
            else
            {
                ZGPSTable.SetListBoxMustSelId("QYZZTJ-ZSCL", 13);
                ZGPSTable.SetListBoxMustSelId("XMJLTJ-ZXKCL", 0);

            }
            ribbon1.ActiveTab = projectInfoTab;
            BackImageChanged(zgscButton);
            icurrentstep = 3;
            ShowArrow();
            CurrentTimeSave();
            ZGSC.To_ZGSC_Edit(this);
            //小助手内容
            ChangeToolHelperInfo("ShenChaFangShi");
        }

        private void panel_zbwjbz_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = projectInfoTab;
            BackImageChanged(zbwjbzButton);
            //小助手的内容
            ChangeToolHelperInfo("FengMian");
            icurrentstep = 4;
            ShowArrow();
            CurrentTimeSave();
            BiaoShu.To_BIAOSHU_Edit(this);
        }

        /// <summary>
        /// Step 5, drawings. The tab, button check and helper text change even when tuzhiPanel is
        /// disabled; in that case the method returns before setting the step, saving or opening the
        /// editor.
        /// </summary>
        private void panel_drtz_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(tuzhiButton);
            //小助手的内容
            ChangeToolHelperInfo("Gcsjtz");
            if (tuzhiPanel.Enabled == false) return;
            icurrentstep = 5;
            ShowArrow();
            CurrentTimeSave();
            TuZhi.To_TUZHI_Edit(this);
            TuZhiBrowser.Focus();
        }

        private void panel_drtbcns_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(cnsButton);
            //小助手的内容
            ChangeToolHelperInfo("Tbcns");
            icurrentstep = 6;
            ShowArrow();
            CurrentTimeSave();
            CNS.To_CNS_Finish(this);
            TuZhiBrowser.Focus();
        }

        #region 小助手

        /// <summary>
        /// Loads the helper entry named p from ToolHelper.xml in the startup folder. When the entry
        /// has a nextcode, nextNode is resolved, and for BiaoDuanMC, PBBF and ShenChaFangShi the
        /// matching grid cell is found, its collapsed row expanded, and the cell made current and
        /// selected; other names display the entry text instead. Without a nextcode, nextNode is
        /// cleared and the text is shown.
        /// </summary>
        private void ChangeToolHelperInfo(string p)
        {
            xmlPath = Application.StartupPath + "\\ToolHelper.xml";
            node = ToolHelperXml.LoadToolHelperXml(xmlPath, "0", p);
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so an entry
            // without nextcode takes the else branch.
            if (!string.IsNullOrEmpty(((System.Xml.XmlElement)node).GetAttribute("nextcode")))
            {
                string curName = ((System.Xml.XmlElement)node).GetAttribute("name");
                nextNode = ToolHelperXml.GetNextNode(this, xmlPath, curName);
                if (curName == "BiaoDuanMC")
                {
                    int width = 0, height = 0;
                    if (ZBinfoTable.GetVariablePosition(curName, ref width, ref height))
                    {
                        if (!ZBinfoTable.Rows[height].Visible)//折叠行情况
                        {
                            ZBinfoTable.ExpandCellRow(false, height, true);
                        }
                        // When the target cell is already current, the helper is positioned
                        // against this grid directly, before the cell is assigned again.
                        if (ZBinfoTable.CurrentCell == ZBinfoTable.Rows[height].Cells[width])
                        {
                            SetToolHelperPosition(ZBinfoTable);
                        }
                        ZBinfoTable.CurrentCell = ZBinfoTable.Rows[height].Cells[width];//选中内容位置
                        ZBinfoTable.CurrentCell.Selected = true;
                    }
                }
                else if (curName == "PBBF")
                {
                    int width = 0, height = 0;
                    if (PBBFTable.GetVariablePosition(curName, ref width, ref height))
                    {
                        if (!PBBFTable.Rows[height].Visible)//折叠行情况
                        {
                            PBBFTable.ExpandCellRow(false, height, true);
                        }
                        if (PBBFTable.CurrentCell == PBBFTable.Rows[height].Cells[width])
                        {
                            SetToolHelperPosition(PBBFTable);
                        }
                        // The grid is scrolled so row 1 is the first one displayed before the
                        // target cell is selected.
                        PBBFTable.FirstDisplayedScrollingRowIndex = 1;
                        PBBFTable.CurrentCell = PBBFTable.Rows[height].Cells[width];//选中内容位置
                        PBBFTable.CurrentCell.Selected = true;

                    }
                }
                else if (curName == "ShenChaFangShi")
                {
                    int width = 0, height = 0;
                    if (ZGPSTable.GetVariablePosition(curName, ref width, ref height))
                    {
                        if (!ZGPSTable.Rows[height].Visible)//折叠行情况
                        {
                            ZGPSTable.ExpandCellRow(false, height, true);
                        }
                        if (ZGPSTable.CurrentCell == ZGPSTable.Rows[height].Cells[width])
                        {
                            SetToolHelperPosition(ZGPSTable);
                        }
                        // Focus moves to ZGPSTable before it is scrolled and the target cell
                        // selected.
                        ZGPSTable.Focus();
                        ZGPSTable.FirstDisplayedScrollingRowIndex = 1;
                        ZGPSTable.CurrentCell = ZGPSTable.Rows[height].Cells[width];//选中内容位置
                        ZGPSTable.CurrentCell.Selected = true;
                    }
                }
                else
                    DisplayToolHelperInfo(node, xmlPath, true);
            }
            else
            {
                nextNode = null;
                DisplayToolHelperInfo(node, xmlPath, true);
            }
        }

        #endregion


        /// <summary>
        /// Step 7, deposit authorization. As in the drawings step, a disabled wtsPanel stops the
        /// handler after the tab, button and helper text have changed.
        /// </summary>
        private void panel_bzjwts_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(wtsButton);
            //小助手的内容
            ChangeToolHelperInfo("Bzjwts");

            if (wtsPanel.Enabled == false) return;
            icurrentstep = 7;
            ShowArrow();
            CurrentTimeSave();
            WTS.To_WTS_Edit(this);
        }

        /// <summary>
        /// Step 8, bill of quantities. The helper is closed around ViewJingjiBiaoTab and reopened
        /// only if this handler closed it.
        /// </summary>
        private void panel_gclqd_Click(object sender, EventArgs e)
        {
            if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰清单的控制台
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }

            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(gclqdButton);
            //小助手的内容
            ChangeToolHelperInfo("Gclqd");
            icurrentstep = 8;
            ShowArrow();
            CurrentTimeSave();
            JingJiBiaoMS.ViewJingjiBiaoTab(this);

            if (_closeAssistantFlag) //如果小助手已关闭，启动之
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }
        }

        /// <summary>
        /// Step 9, control price. It sets the step, saves and shows the control-price tab; it does
        /// not call ShowArrow.
        /// </summary>
        private void panel_zbkzj_Click(object sender, EventArgs e)
        {
            if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰清单的控制台
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }
            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(kzjButton);
            //小助手的内容
            ChangeToolHelperInfo("Zbkzj");
            icurrentstep = 9;
            CurrentTimeSave();

            KZJ.ViewZBkzjTab(this);
            if (_closeAssistantFlag) //如果小助手已关闭，启动之
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }

        }
        /// <summary>
        /// Returns false when the file does not exist. Otherwise it tries an exclusive read open
        /// with FileShare.None: success means free (false), and any exception, whether a sharing
        /// violation or a denied access, is reported as in use (true). The stream is closed in
        /// finally when it was opened.
        /// </summary>
        public bool IsFileInUse(string fileName)
        {
            bool inUse = true;

            if (File.Exists(fileName))
            {
                FileStream fs = null;
                try
                {

                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read,
                    FileShare.None);

                    inUse = false;
                }
                catch { }
                finally
                {
                    if (fs != null)

                        fs.Close();
                }

                return inUse;//true represent file is locked, false represent free
            }

            else
            {
                return false;

            }
        }

        /// <summary>
        /// Step 10, fee-rate setup. The helper entry is Zbflsz2 for a project of type "答疑文件" and
        /// Zbflsz1 otherwise.
        /// </summary>
        private void panel_zbflsz_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = ZbInfoTab;
            BackImageChanged(flszButton);
            //小助手的内容
            if (CurrentPjInfo.PjType == "答疑文件")
                ChangeToolHelperInfo("Zbflsz2");
            else ChangeToolHelperInfo("Zbflsz1");
            icurrentstep = 10;
            ShowArrow();
            CurrentTimeSave();
            ChangeFL.ViewFeiLvTab(this);
        }

        /// <summary>
        /// Step 11, clarification document, handled by the DY module.
        /// </summary>
        private void panel_dysmwj_Click(object sender, EventArgs e)  /*打印设置部分*/
        {
            ribbon1.ActiveTab = DaYiTab;
            BackImageChanged(dysmwjButton);
            //小助手的内容
            ChangeToolHelperInfo("Dysmwj");
            icurrentstep = 11;
            ShowArrow();
            CurrentTimeSave();
            DY.To_DY_Edit(this);
        }

        /// <summary>
        /// Step 12, document check. The error tab is shown and the state set to CHECK before the
        /// user is asked, so declining still leaves the CHECK state. It does not call
        /// CurrentTimeSave. When TestZbFile passes, the sign and generate panels are enabled and
        /// control moves straight to the signing step.
        /// </summary>
        private void panel_zbwjjc_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = MakeZbFileTab;

            BackImageChanged(zbwjjcButton);
            //小助手的内容
            ChangeToolHelperInfo("Zbwjjc");
            PreviewErrorInfo();//弹出报错tab页
            icurrentstep = 12;
            ShowArrow();
            State_obj.CurrentState = SysState.CHECK;
            SetStatePic();
            if (MessageBox.Show("是否进行招标文件检查?", "招标文件工具", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰检查结果
                {
                    CloseToolHelper();
                    _closeAssistantFlag = true;
                }
                if (CheckZB.TestZbFile(this, true, false, false))
                {
                    EnablePanel(true);
                    MessageBox.Show("检查完成，请完成“招标文件签章”后生成招标文件", "招标文件工具", MessageBoxButtons.OK);
                    panel_zbwjqz_Click();
                }
                if (_closeAssistantFlag) //如果小助手已关闭，启动之
                {
                    OpenToolHelper();
                    _closeAssistantFlag = false;
                }
            }
        }

        /// <summary>
        /// The check tab is added only when missing, so repeated calls never duplicate it; it is
        /// then selected.
        /// </summary>
        private void PreviewErrorInfo()
        {
            if (!MainTab.TabPages.Contains(CheckTab))
            {
                MainTab.TabPages.Add(CheckTab);
            }
            MainTab.SelectedTab = CheckTab;
        }

        /// <summary>
        /// Event wrapper. The parameterless overload is also called after a passed check and from
        /// the check-result grid.
        /// </summary>
        private void panel_zbwjqz_Click(object sender, EventArgs e)
        {
            panel_zbwjqz_Click();
        }

        private void panel_zbwjqz_Click()
        {
            // Signing is available only after EnablePanel or a successful generation has enabled
            // zbwjqzPanel; otherwise nothing changes, not even the ribbon tab.
            if (!zbwjqzPanel.Enabled) return;
            ribbon1.ActiveTab = MakeZbFileTab;
            BackImageChanged(zbwjqzButton);
            //小助手的内容
            ChangeToolHelperInfo("Zbwjqz");
            icurrentstep = 13;
            ShowArrow();
            SignPDF.To_SignPDF(this);
        }

        /// <summary>
        /// Step 14, generation. The state is set to MAKE and the error tab shown before MakeTotal
        /// runs. On success BBegainDY is set to "是" in both datalib and zbinfo_obj, the Qdgf value
        /// is stored, both panels are enabled, and the result grid is cleared to a single success
        /// row. On failure only a message is shown.
        /// </summary>
        private void panel_sczbwj_Click(object sender, EventArgs e)
        {
            if (_stepFlag)//如果小助手开启则先关闭,小助手会干扰检查结果
            {
                CloseToolHelper();
                _closeAssistantFlag = true;
            }
            if (!sczbwjPanel.Enabled) return;

            ribbon1.ActiveTab = MakeZbFileTab;

            BackImageChanged(sczbwjButton);
            //小助手的内容
            ChangeToolHelperInfo("Sczbwj");
            PreviewErrorInfo();//弹出报错tab页

            icurrentstep = 14;
            ShowArrow();
            State_obj.CurrentState = SysState.MAKE;
            SetStatePic();
            if (FinalMake.MakeTotal(this))
            {
                datalib.AddToDictionary("BBegainDY", "是", "string");
                zbinfo_obj.BBegainDY = "是";
                datalib.AddToDictionary("QdgfBiaoShi", zbinfo_obj.Qdgf, "string");
                sczbwjPanel.Enabled = true; zbwjqzPanel.Enabled = true;
                CheckResultTable.SetRows(0);
                CheckZB.ShowResult(CheckResultTable, "生成招标文件", "", "成功生成！", "", true);
                MessageBox.Show("生成招标文件成功！", "招标文件工具", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("生成招标文件失败，请修正错误内容！", "招标文件工具", MessageBoxButtons.OK);
            }
            if (_closeAssistantFlag) //如果小助手已关闭，启动之
            {
                OpenToolHelper();
                _closeAssistantFlag = false;
            }

        }
        /// <summary>
        /// Enables the generate and sign panels that panel_sczbwj_Click and panel_zbwjqz_Click
        /// check before doing anything.
        /// </summary>
        public void EnablePanel(bool flag)
        {
            sczbwjPanel.Enabled = true; zbwjqzPanel.Enabled = true;
        }



        /// <summary>
        ///tab页“招标文件风险签章”和“生成招标文件”的面板显隐
        /// </summary>
        /// <param name="bFlag">true：显示 false：隐藏</param>
        public void ErrorPanelVisiable(bool bFlag)
        {
            // The tabs and error panels are paired by index: projectInfoTab with Error1Panel,
            // ZbInfoTab with Error2Panel, MakeZbFileTab with Error4Panel.
            _panleVisiableFlag = bFlag;

            if (bFlag)
            {
                RibbonTab[] tabArr = new RibbonTab[] { projectInfoTab, ZbInfoTab, MakeZbFileTab };
                RibbonPanel[] panelArr = new RibbonPanel[] { Error1Panel, Error2Panel, Error4Panel };
                for (int i = 0; i < tabArr.Length; i++)
                {
                    TabAddPanel(tabArr[i], panelArr[i]);
                }
            }
            else
            {
                RibbonTab[] tabArr = new RibbonTab[] { projectInfoTab, ZbInfoTab, MakeZbFileTab };
                RibbonPanel[] panelArr = new RibbonPanel[] { Error1Panel, Error2Panel, Error4Panel };
                for (int i = 0; i < tabArr.Length; i++)
                {
                    TabRemovePanel(tabArr[i], panelArr[i]);
                }
            }
        }
        /// <summary>
        /// The Contains check keeps this idempotent: removing an absent panel does nothing.
        /// </summary>
        private void TabRemovePanel(RibbonTab tab, RibbonPanel panel)
        {
            if (tab.Panels.Contains(panel))
            {
                tab.Panels.Remove(panel);
            }
        }
        /// <summary>
        /// The Contains check prevents the same panel from being added to a tab twice.
        /// </summary>
        private void TabAddPanel(RibbonTab tab, RibbonPanel panel)
        {
            if (!tab.Panels.Contains(panel))
            {
                tab.Panels.Add(panel);
            }
        }

        /// <summary>
        /// Step 15, upload. The main tab state is saved before the upload tab is added once and
        /// selected, then the browser navigates to the UploadUrl entry from the application's
        /// appSettings.
        /// </summary>
        private void panel_zbwjsc_Click(object sender, EventArgs e)
        {
            ribbon1.ActiveTab = MakeZbFileTab;
            BackImageChanged(shangchuanZbFileButton);
            //小助手的内容
            ChangeToolHelperInfo("Zbwjsc");

            icurrentstep = 15;
            ShowArrow();
            State_obj.CurrentState = SysState.UPLOADZBFILE;
            SetStatePic();
            SaveMainTabState();
            if (!MainTab.TabPages.Contains(UploadZBFileTB))
            {
                MainTab.TabPages.Add(UploadZBFileTB);
            }
            MainTab.SelectedTab = UploadZBFileTB;
            webBrowser_uploadZBFile.Navigate(System.Configuration.ConfigurationManager.AppSettings["UploadUrl"]);
        }
        #endregion 用户点击操作

        private void CheckResultTable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Jumps from a check-result row to the step it names. It reads the Item and CmgPOSITION
        /// texts and the Item cell's variable from the current row. "项目概况" also opens the named
        /// field for editing; "招标文件编制" selects tree node 2 or 1 for the positions "评标办法" and
        /// "投标人须知"; the three PDF items go to signing. Unknown names are ignored.
        /// </summary>
        private void CheckResultTable_DoubleClick(object sender, EventArgs e)
        {
            if (CheckResultTable.CurrentRow == null)
            {
                return;
            }
            string tabName = CheckResultTable.GetCellString(CheckResultTable.Cols.IndexOf("Item"), CheckResultTable.CurrentRow.Index);
            string position = CheckResultTable.GetCellString(CheckResultTable.Cols.IndexOf("CmgPOSITION"), CheckResultTable.CurrentRow.Index);
            string variable = CheckResultTable.GetCellVariable(CheckResultTable.Cols.IndexOf("Item"), CheckResultTable.CurrentRow.Index);
            int width = 0, height = 0;
            if (!string.IsNullOrEmpty(tabName))
            {
                if (tabName == "项目概况")
                {
                    panel_xmgk_Click(sender, e);
                    // panel_xmgk_Click runs first, so the field lookup happens on the overview
                    // grid after the step switch has moved its selection.
                    if (ZBinfoTable.GetVariablePosition(variable, ref width, ref height))
                    {
                        if (!ZBinfoTable.Rows[height].Visible)//折叠行情况
                        {
                            ZBinfoTable.ExpandCellRow(false, height, true);
                        }
                        ZBinfoTable.CurrentCell = ZBinfoTable.Rows[height].Cells[width];//选中内容位置
                        ZBinfoTable.CurrentCell.Selected = true;
                        ZBinfoTable.BeginEdit(true);
                    }
                }
                else if (tabName == "评标办法")
                {
                    panel_pbbf_Click(sender, e);
                }
                else if (tabName == "招标文件编制")
                {
                    panel_zbwjbz_Click(sender, e);
                    if (position == "评标办法")
                    {
                        NBiaoShuTV.SelectedNode = (TreeNode)NBiaoShuTV.Nodes[2];
                    }
                    else if (position == "投标人须知")
                    {
                        NBiaoShuTV.SelectedNode = (TreeNode)NBiaoShuTV.Nodes[1];
                    }
                }
                else if (tabName == "保证金委托书")
                {
                    panel_bzjwts_Click(sender, e);
                }
                else if (tabName == "工程量清单")
                {
                    panel_gclqd_Click(sender, e);
                }
                else if (tabName == "招标文件标书PDF" || tabName == "保证金委托书PDF" || tabName == "工程量清单PDF")
                {
                    panel_zbwjqz_Click();
                }
            }
        }


        /// <summary>
        /// Imports a Word file only when wordformdoc already exists. The chosen file overwrites the
        /// template path unless it is that same file. The template is then copied to wordform.doc
        /// in the save folder and opened from there; WordForm is closed before that copy overwrites
        /// the working file.
        /// </summary>
        private void ImportWordFileBtn_Click(object sender, EventArgs e)
        {
            if (!File.Exists(wordformdoc))
                return;
            OpenDialog.FileName = "";
            OpenDialog.Title = "Office Word文件";
            OpenDialog.Filter = "Office Word (*.doc;*.docx)|*.doc;*.docx";
            if (OpenDialog.ShowDialog(this) == DialogResult.OK)
            {
                string path2 = OpenDialog.FileName;
                string path = wordformdoc;
                if (path2 != path)
                {
                    //复制到word模板目录
                    File.Copy(path2, path, true);
                }
                if (File.Exists(path))
                {
                    WordForm.Close();
                    string bak = CurrentPjInfo.SavePath + "\\wordform.doc";
                    //复制到工作目录
                    File.Copy(path, bak, true);
                    //打开工作目录下的目标文件
                    WordForm.Open(bak, false, null, null, null);

                    wordformdoc = path;//否则在导出窗口替换时，还是使用上个工程中的路径wordformdoc
                }
                else
                {
                    MessageBox.Show(path + "不存在");
                }
            }
        }

        /// <summary>
        /// 删除单位工程下的文件
        /// </summary>
        private void btn_DeleteWordFile_Click(object sender, EventArgs e)
        {
            // Deletes the file under cltreenode only when it is the file currently shown: the PDF
            // reader's file if the reader is visible and has a name, otherwise wordformdoc if the
            // Word form is visible. After confirmation the node is removed with the selection
            // cleared before and after, all viewers are closed before File.Delete, and a delete
            // error is shown to the user.
            if (cltreenode == null) return;
            string currentFile = "";
            if (PDFReader.Visible && PDFReader.FileName != null && PDFReader.FileName != "")
            {
                currentFile = PDFReader.FileName;
            }
            else if (WordForm.Visible)
            {
                currentFile = wordformdoc;
            }
            // The file path is the save folder joined with the node's tooltip text.
            string fileName = CurrentPjInfo.SavePath + "\\" + cltreenode.ToolTipText;

            if (File.Exists(fileName))
            {
                if (currentFile == fileName)
                {
                    if (MessageBox.Show("是否删除'" + fileName + "'?", strcaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        TreeView tv = cltreenode.TreeView;
                        tv.SelectedNode = null;
                        cltreenode.Remove();
                        tv.SelectedNode = null;

                        CloseCAD();
                        ClosePDF();
                        CloseDoc();
                        CloseCl();
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch (Exception ee)
                        {
                            MessageBox.Show(ee.Message, strcaption);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The error handler is attached to the document window each time a page finishes loading.
        /// </summary>
        private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            ((WebBrowser)sender).Document.Window.Error += new HtmlElementErrorEventHandler(Window_Error);
        }

        /// <summary>
        /// Marking the error handled stops WebBrowser from showing its script error dialog.
        /// </summary>
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Starts an external program with the bill file path, built from the save folder and
        /// JingJiBiaoTB's text, as its argument. Any failure to start is silently ignored.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "C:\\Lanbelor\\清单软件\\RalnoNor.exe";
                string zipFileName = CurrentPjInfo.SavePath;
                string temp = JingJiBiaoTB.Text;
                zipFileName += "\\" + temp;
                if (string.IsNullOrEmpty(zipFileName)) return;
                p.StartInfo.Arguments = zipFileName;
                p.Start();
            }
            catch
            {
            }

        }
        private void btnCloseAssisx_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the helper from the menu unless it is already shown. The current node is taken
        /// from _stepName when GetCurrentNode finds one; otherwise the last node is kept and
        /// displayed.
        /// </summary>
        private void ToolStripMenuItem_ToolHelper_Click(object sender, EventArgs e)
        {
            if (_stepFlag)
                return;
            _stepFlag = true;
            this.Focus();
            OpenAssistant(themeStr + "theme1", "", this.Location.X + this.Size.Width - 355, this.Location.Y + 90);
            // A click while the helper is shown returns early above. After CloseToolHelper the
            // handler is still attached, so it is detached before it is attached again.
            xmlPath = Application.StartupPath + "\\ToolHelper.xml";
            node = ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) != null ? ToolHelperXml.GetCurrentNode(this, xmlPath, _stepName) : node;
            DisplayToolHelperInfo(node, xmlPath, true);
            threadTimer.Tick -= new EventHandler(StartThreadTimer);
            threadTimer.Tick += new EventHandler(StartThreadTimer);
            threadTimer.Interval = time;
            threadTimer.Start();

        }

        /// <summary>
        /// 获取小助手的信息
        /// </summary>
        /// <returns></returns>
        public int GetToolHelperState()
        {
            return GetPressBtn();
        }

        /// <summary>
        /// Opens the helper 355 pixels left of the form's right edge, just below the ribbon; e.g. X
        /// 100 and width 1200 put it at 945. It is repositioned for the current state only when a
        /// helper node has been loaded, then the tick timer restarts with the interval time.
        /// </summary>
        public void OpenToolHelper()
        {
            this.Focus();
            OpenAssistant(themeStr + "theme1", "你好，欢迎使用南京网上电子招标工具", this.Location.X + this.Size.Width - 355, this.Location.Y + ribbon1.Height);
            _stepFlag = true;
            if (node != null)
            {
                SetCurrentSysStateToolPosition();
            }
            bShowAssistant = true;
            // CloseToolHelper only stops the timer, so the Tick handler is detached before it is
            // attached again and StartThreadTimer runs once on every tick.
            threadTimer.Tick -= new EventHandler(StartThreadTimer);
            threadTimer.Tick += new EventHandler(StartThreadTimer);
            threadTimer.Interval = time;
            threadTimer.Start();
        }

        /// <summary>
        /// 关闭小助手
        /// </summary>
        public void CloseToolHelper()
        {
            // Clears both helper flags and stops the timer before closing the helper. Callers that
            // want it back set _closeAssistantFlag and call OpenToolHelper afterwards.
            _stepFlag = false;
            bShowAssistant = false;
            threadTimer.Stop();
            CloseAssistant();
        }
    }
}
