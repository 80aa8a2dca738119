/*
 * Handles the main tab's UI events for a tender-document editing form. It saves the chosen
 * background colour to an XML file, starts helper programs and batch files through ShellExecute,
 * and clips a toggle picture box to the non-mask pixels of its image. It shows or hides the
 * evaluation-method tab pages according to the method text in the JingJiHLCell grid, and switches
 * the control-price review panels while keeping the datalib dictionary, zbinfo_obj and PBBFTable
 * in step. It also builds PDF output by dispatching on State_obj.CurrentState. Most handlers share
 * the form-level state CurrentPjInfo, datalib, zbinfo_obj, exepath and backcolor.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web.Services.Protocols;

namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {
        //--------------------------------------------------
       

        private void BackColorBt_Click(object sender, EventArgs e)
        {
            // The colour is applied to the form through InitBackColor before any saving, so if the
            // XML file is missing the new colour stays on screen for this session but is not
            // saved.
            ColorDialog colorDlg = new ColorDialog();
            if (colorDlg.ShowDialog() == DialogResult.OK)
            {
                this.backcolor = colorDlg.Color;
                this.InitBackColor();

                string fPath = exepath + "\\标题.xml";
                if (!File.Exists(fPath))
                {
                    return;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(fPath);
                // The XPath "//BackColr" matches the first element with exactly this spelling
                // anywhere in the document, so the element name in the file must use the same
                // spelling or nothing is written.
                XmlNode node = xmldoc.SelectSingleNode("//BackColr");
                if (node != null)
                {
                    XmlNode nBackColor = node.Attributes.GetNamedItem("Message");
                    if (nBackColor != null)
                    {
                        // The colour is stored as decimal "R,G,B" with no alpha; for example,
                        // orange (255,128,0) is written as "255,128,0".
                        nBackColor.Value = this.backcolor.R.ToString() + "," + this.backcolor.G.ToString() + "," + this.backcolor.B.ToString();
                        // The writer overwrites the whole file in UTF-8, and Close releases the
                        // file handle so later loads of the same path can open it.
                        XmlTextWriter xmlwriter = new XmlTextWriter(fPath, Encoding.UTF8);
                        xmldoc.Save(xmlwriter);
                        xmlwriter.Flush();
                        xmlwriter.Close();
                    }
                }
            }
        }
        private void ReInstallPrinter_Click(object sender, EventArgs e)
        {
            // The batch file is looked for only under the ProgramFiles special folder; if it is
            // not there, the user gets a message and nothing is run.
            string piPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\SmartPrinter\ReInstallPrinter.bat";
            if (!File.Exists(piPath))
            {
                MessageBox.Show("在电脑上没有检测到虚拟打印机！", strcaption);
                return;
            }
            // The working directory is set to the batch file's own folder, so relative paths
            // inside the script resolve there; the final 1 is the Win32 show-normal window
            // command.
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(piPath), new StringBuilder(""), new StringBuilder(Path.GetDirectoryName(piPath)), 1);

        }
        //---------------------------------------------------------
        public ProjectInfo GetPjInfo()
        {
            return this.CurrentPjInfo;
        }
         public void SetDyNode(string dynode)
        {
            this.CurrentPjInfo.DyNodeName = dynode;
        }
        
        private void MainToolBox_Paint(object sender, PaintEventArgs e)
        {
           
        }

        private void NBiaoShuToolBox_Paint(object sender, PaintEventArgs e)
        {
          
        }
        public void PaitMessageBar()
        {
           
        }
        public void SetMessageBar(int iva)
        {
            PaitMessageBar();
        }
        #region 处理向上向下的三角剪头
        /// <summary>
        /// Builds a clipping path from 1-pixel-high rectangles that cover each horizontal run of
        /// pixels differing from the mask colour. A null box returns null. The background image
        /// must be a Bitmap at least 6 pixels wide, or the cast or the GetPixel call throws.
        /// </summary>
        public GraphicsPath GetGraphicpathFromImage(PictureBox pbox)
        {
            if (pbox == null)
                return null;
            GraphicsPath gp = new GraphicsPath();

            Bitmap bitmap = ((Bitmap)(pbox.BackgroundImage));
            // The pixel at (5,0) defines the mask colour; every pixel equal to it is left out of
            // the path.
            Color mask = bitmap.GetPixel(5, 0);
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    // Scans right from x to the first mask pixel. In a row [M,A,A,M], x=0 gives a
                    // zero-width rectangle, then x=1 runs to xx=3 and adds (1,y,2,1). Setting x=xx
                    // lets the loop's x++ step over that mask pixel.
                    int xx = x;
                    while (xx < bitmap.Width)
                    {
                        if (bitmap.GetPixel(xx, y) == mask)
                            break;
                        xx++;
                    }
                    //画一个矩形区域 
                    gp.AddRectangle(new Rectangle(x, y, xx - x, 1));
                    x = xx;
                }
            }

            return gp;
        }

        private void NHideLeftPB_Paint(object sender, PaintEventArgs e)
        {
            // The region is rebuilt from the image on every paint, so the clickable area always
            // follows the current background image.
            System.Drawing.Region _Region = new Region(GetGraphicpathFromImage(NHideLeftPB));
            NHideLeftPB.Region = _Region;
        }

        private void NHideLeftPB_Click(object sender, EventArgs e)
        {
            string picpath = "";
            // A splitter distance above 1 counts as open and is collapsed to 1. Otherwise the left
            // pane is restored to a fifth of the width, for example 1000 pixels gives 200.
            if (ContentTab.SplitterDistance > 1)
            {
                ContentTab.SplitterDistance = 1;
                picpath = exepath + @"\Picture\showzt.png";

            }
            else
            {
                ContentTab.SplitterDistance = (ContentTab.Width) / 5;
                picpath = exepath + @"\Picture\hidezt.png";
            }
            if (File.Exists(picpath))
            {
                Image image = Image.FromFile(FuncLib.LocalPath(picpath));
            }
        }
        private void ContentTab_Panel2_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the 9×57 box centred vertically on Panel2's left edge: for a panel height of
            // 400, y = 200 - 28 - 1 = 171, using integer division 57/2 = 28.
            this.NHideLeftPB.Size = new System.Drawing.Size(9, 57);
            this.NHideLeftPB.Location = new System.Drawing.Point(0, ContentTab.Panel2.Height / 2 - this.NHideLeftPB.Height / 2 - 1);
        }
        
        #endregion
        public void BiaoShuCell_Resize(object sender, EventArgs e)
        {
			CellLib.OnResizeCell(this, sender, e);
		}
        
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // The count is read once before the loop. Every other open form is raised whenever the
            // main form is activated, so secondary windows stay above it.
            int count = System.Windows.Forms.Application.OpenForms.Count;
            for (int i = 0; i < count; i++)
            {
                Form aForm = System.Windows.Forms.Application.OpenForms[i];
                if (aForm.Equals(this) == false)
                    aForm.BringToFront();
            }
        }

        private void MainTab_ControlAdded(object sender, ControlEventArgs e)
        {
            MainTab.Visible = true;
        }

        private void MainTab_ControlRemoved(object sender, ControlEventArgs e)
        {
            // The tab control is hidden whenever at most one page is counted when the event fires,
            // and shown again otherwise.
            if (MainTab.TabPages.Count <= 1)
            {
                MainTab.Visible = false;
                return;
            }
            else
            {
                MainTab.Visible = true;
            }
        }

        
        //--------------------------------------------------------
        // 构造投标文件的经评审的最低投标价法tab窗口
        public void updateHLXPBBFTabPages()
        {
            // These five texts are the fixed descriptions written into column 2 of any row whose
            // column 6 names the matching method.
            string yes1 = "评标办法一：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的按条数扣分。\r\n";
            string yes2 = "评标办法二：对评审范围清单（选定、所有）清单逐条评审，每条清单与其基准值的偏差率的绝对值超过偏差率的，计算其合价总合占投标报价的百分比，按百分比扣分。\r\n";
            string yes3 = "评标办法三： 每条清单去掉最高，去掉最低后计算基准值，与基准值相比超过偏差并且超过合价值的按条数扣分。 \r\n";
            string yes4 = "评标办法四：与其基准值的偏差率超过15%并且超过5000元的清单（结合基准方式），计算合价差，除以投标报价计算偏差，每1%扣0.5分-去掉最高去掉最低后计算基准值，与基准值相比超过偏差并且超过合价的，计算合价总合占基准报价的百分，按百分比扣分。\r\n";
            string yes5 = "评标办法五：分别计算出工程量清单各子目的报价合理性分析评标基准值：合理性分析评标基准值=各有效投标文件的相应子目综合单价金额的算术平均值（有效投标≥5 个时，取去掉其中最高和最低综合单价金额后的算术平均值）；将工程量清单各子目的综合单价金额与合理性分析基准值相比较，其偏差率的绝对值＞10%且合价偏差金额在该投标文件的评标价一定幅度（一般为评标价的0.5%-1%）以上的，有一项扣0.1分，最多扣2分。";
            string nut = "";
            // MethodNum[k] becomes 1 when any row names method k+1. It decides below which of the
            // five method tab pages exist.
            int[] MethodNum = new int[5];
            // Rows start at 1, so row 0 of sheet 0 is never examined or rewritten.
            for (int i = 1; i < this.JingJiHLCell.GetRows(0); i++)
            {
                nut = this.JingJiHLCell.GetCellString2(1, i, 0);
                string iStr = this.JingJiHLCell.GetCellString2(6, i, 0);
                // The else-if order decides ties: text containing several numerals matches the
                // first one checked. A "非模板" row has its description cleared and input type set to
                // 1, and rows matching nothing keep their current cell contents.
                if (iStr.IndexOf("一") >= 0)
                {
                    MethodNum[0] = 1;
                    this.JingJiHLCell.SetCellString(2, i,0, yes1);
                    // Method rows get cell input type 5, as the cell library defines it, in
                    // contrast to type 1 for non-template rows.
                    this.JingJiHLCell.SetCellInput(2, i, 0, 5);
                }
                else if (iStr.IndexOf("二") >= 0)
                {
                    MethodNum[1] = 1;
                    this.JingJiHLCell.SetCellString(2, i, 0, yes2);
                    this.JingJiHLCell.SetCellInput(2, i, 0, 5);

                }
                else if (iStr.IndexOf("三") >= 0)
                {
                    MethodNum[2] = 1;
                    this.JingJiHLCell.SetCellString(2, i,0, yes3);
                    this.JingJiHLCell.SetCellInput(2, i, 0, 5);
                }
                else if (iStr.IndexOf("四") >= 0)
                {
                    MethodNum[3] = 1;
                    this.JingJiHLCell.SetCellString(2, i, 0, yes4);
                    this.JingJiHLCell.SetCellInput(2, i, 0, 5);
                }
                else if (iStr.IndexOf("五") >= 0)
                {
                    MethodNum[4] = 1;
                    this.JingJiHLCell.SetCellString(2, i, 0, yes5);
                    this.JingJiHLCell.SetCellInput(2, i, 0, 5);
                }
                else if (iStr.IndexOf("非模板") >= 0)
                {
                    this.JingJiHLCell.SetCellString(2, i, 0, "");
                    this.JingJiHLCell.SetCellInput(2, i, 0, 1);
                }
            }
            // Each tab page is added only when missing and removed only when present, so calling
            // this method repeatedly is harmless. Pages that are re-added go to the end of the tab
            // strip.
            if (MethodNum[0] == 1)
            {
                if (!this.HLXMainTab.TabPages.Contains(this.Method1Tab))
                    this.HLXMainTab.TabPages.Add(this.Method1Tab);
            }
            else
            {
                if (this.HLXMainTab.TabPages.Contains(this.Method1Tab))
                    this.HLXMainTab.TabPages.Remove(this.Method1Tab);
            }
            if (MethodNum[1] == 1)
            {
                if (!this.HLXMainTab.TabPages.Contains(this.Method2Tab))
                    this.HLXMainTab.TabPages.Add(this.Method2Tab);
            }
            else
            {
                if (this.HLXMainTab.TabPages.Contains(this.Method2Tab))
                    this.HLXMainTab.TabPages.Remove(this.Method2Tab);                
            }
            if (MethodNum[2] == 1)
            {
                if (!this.HLXMainTab.TabPages.Contains(this.Method3Tab))
                    this.HLXMainTab.TabPages.Add(this.Method3Tab);
            }
            else
            {
                if (this.HLXMainTab.TabPages.Contains(this.Method3Tab))
                    this.HLXMainTab.TabPages.Remove(this.Method3Tab);                
            }

            if (MethodNum[3] == 1)
            {
                if (!this.HLXMainTab.TabPages.Contains(this.Method4Tab))
                    this.HLXMainTab.TabPages.Add(this.Method4Tab);
            }
            else
            {
                if (this.HLXMainTab.TabPages.Contains(this.Method4Tab))
                    this.HLXMainTab.TabPages.Remove(this.Method4Tab);
            }

            if (MethodNum[4] == 1)
            {
                if (!this.HLXMainTab.TabPages.Contains(this.Method5Tab))
                    this.HLXMainTab.TabPages.Add(this.Method5Tab);
            }
            else
            {
                if (this.HLXMainTab.TabPages.Contains(this.Method5Tab))
                    this.HLXMainTab.TabPages.Remove(this.Method5Tab);
            }


            // Selected-list mode is on only when method one or two is active and that method's
            // table reads "选定清单" at (1,1). The flag and the enabled state of cell (2,1) in both
            // tables are always set together.
            if ((MethodNum[0] == 1 && this.HLXTable1.GetCellString(1, 1) == "选定清单") 
                || (MethodNum[1] == 1 && this.HLXTable2.GetCellString(1, 1) == "选定清单"))
            {
                zbinfo_obj.bselQd = true;
                this.HLXTable1.SetCellEnable(2, 1, true);
                this.HLXTable2.SetCellEnable(2, 1, true);
            }
            else
            {
                zbinfo_obj.bselQd = false;
                this.HLXTable1.SetCellEnable(2, 1, false);
                this.HLXTable2.SetCellEnable(2, 1, false);
            }

            // Row 1 height is recomputed after its text may have been replaced by a long method
            // description.
            this.JingJiHLCell.SetRowHeight(1, this.JingJiHLCell.GetRowBestHeight(1), 1, 0);
        }

        private void JingJiHLCell_DropCellSelected(object sender, AxCELL50Lib._DCell2000Events_DropCellSelectedEvent e)
        {
            // Choosing any dropdown value in the grid re-runs the full tab and flag rebuild.
            updateHLXPBBFTabPages();
        }
        //------------------------------------
        
        
        public void SelHLXPFQd()
        {
            // A null value means no economic bid has been imported for this project, so the user
            // is told and no dialog opens.
            string zbjingjibiaopath = datalib.GetStringFromKey("ZBJingjibiaopath");
            if (zbjingjibiaopath == null)
            {
                MessageBox.Show("您还没有导入经济标，您可以在导入经济标时进行清单的选择！","网上招标文件制作工具");
                return;
            }
            string fPath = this.CurrentPjInfo.SavePath + @"\" + zbjingjibiaopath;
            string fSelPath = this.CurrentPjInfo.SavePath + @"\selectedQd.xml";
            // The dialog reads the imported file and writes the selection to selectedQd.xml in the
            // project's save folder.
            SelQd dlgSelQD = new SelQd(fPath, fSelPath);
            dlgSelQD.SetImageList(this.imageList1);
            dlgSelQD.TopLevel = true;
            // Showing the dialog modelessly first creates its controls so ShowQdToCzcTable can
            // fill them. Visible must then be false, because WinForms refuses ShowDialog on a form
            // that is already visible.
            dlgSelQD.Show();
            dlgSelQD.ShowQdToCzcTable();
            dlgSelQD.Visible = false;
            dlgSelQD.ShowDialog();
            dlgSelQD.Dispose();
        }

        private void HLXTable1_ONCzcTableButtonClick(int col, int row)
        {
            this.SelHLXPFQd();
        }

        private void HLXTable2_ONCzcTableButtonClick(int col, int row)
        {
            this.SelHLXPFQd();
        }

        private void HLXTable1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits in row 1, which holds the range choice read at (1,1), trigger the
            // rebuild.
            if (e.RowIndex == 1)
                this.updateHLXPBBFTabPages();
        }

        private void HLXTable2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == 1)
                this.updateHLXPBBFTabPages();
        }

        private void SGGLCell_EditFinish(object sender, AxCELL50Lib._DCell2000Events_EditFinishEvent e)
        {
            // After an edit finishes, the current row is resized to its best height so wrapped
            // text stays readable.
            this.SGGLCell.SetRowHeight(1, this.SGGLCell.GetRowBestHeight(this.SGGLCell.GetCurrentRow()), this.SGGLCell.GetCurrentRow(), 0);
        }

        private void HLXtab_Paint(object sender, PaintEventArgs e)
        {
            // Cell widths are recalculated on every repaint of the hosting layout, so the grids
            // follow container resizing.
            SetCellWidth(this.JingJiHLCell);
        }

        private void SGLOTable_Paint(object sender, PaintEventArgs e)
        {
            SetCellWidth(this.SGCell);
            SetCellWidth(this.SGGLCell);

        }

        private void ZHLayouttable_Paint(object sender, PaintEventArgs e)
        {
            SetCellWidth(this.ZHCell);
        }

        private void QTTableLayout_Paint(object sender, PaintEventArgs e)
        {
            SetCellWidth(this.QtCell);
        }

        private void HLXAddRowBt_Click(object sender, EventArgs e)
        {
            InsertRow(this.JingJiHLCell);
        }

        private void HLXremoveRowBt_Click(object sender, EventArgs e)
        {
            DeleteRow(this.JingJiHLCell);
        }

        private void HLXRestoreBt_Click(object sender, EventArgs e)
        {
            // Restore first clears every row and then reloads the "EconomicPBBF" template. Any
            // PBBF value other than the exact 经评审的最低投标价法 string loads the 综合评估法 folder instead.
            DeleteAllRow(this.JingJiHLCell);
            string strtbode = "";
            if (this.PBBFTable.GetCellString("PBBF") == "经评审的最低投标价法")
            {
                strtbode = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\经评审的最低投标价法";
                PBBF.LoadPBBFXml(this, strtbode + @"\ZBContent.xml", "EconomicPBBF");

            }
            else
            {
                strtbode = Path.GetDirectoryName(Application.ExecutablePath) + "\\Model\\ZB\\综合评估法";
                PBBF.LoadPBBFXml(this, strtbode + @"\ZBContent.xml", "EconomicPBBF");
            }
            return;
        }

        private void HLXMainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Adding and removing rows is offered only on the first tab page; the method pages
            // hide both buttons.
            if (this.HLXMainTab.SelectedIndex == 0)
            {
                this.HLXAddRowBt.Visible = true;
                this.HLXremoveRowBt.Visible = true;
            }
            else
            {
                this.HLXAddRowBt.Visible = false;
                this.HLXremoveRowBt.Visible = false;
            }

        }
        private void Cell_AllowDelCell(object sender, AxCELL50Lib._DCell2000Events_AllowDelCellEvent e)
		{
			// Setting approve to 0 refuses every cell-deletion request from the grids this handler
			// is attached to.
			e.approve = 0;
		}
        private void CADPanel_Resize(object sender, EventArgs e)
        {
        }
        //-------------------------------------
       
        private void TuZhiBrowser_OnCzcContentChanged()
        {
        }
        //-----------------------------------
        private void NewWord_Click(object sender, EventArgs e)
        {
          
        }

        private void TuZhiBrowser_OnFileSelected(string strpath)
        {
            OpenClFile(strpath,false);
        }


        private void TuZhiBrowser_OnCzcItemDoubleClicked(string strpath)
        {
            OpenClFile(strpath,false);
        }
        private void NBiaoShuCell_KeyDownEvent(object sender, AxCELL50Lib._DCell2000Events_KeyDownEvent e)
        {
            {
                // Paste is routed through CellLib only while no cell is being edited, so pasting
                // inside an active editor is left to the control.
                if (e.shift == 2 && e.keyCode == 86 && !CellLib.bediting)	//Ctrl_V
                {
                    AxCELL50Lib.AxCell curCell = sender as AxCELL50Lib.AxCell;
                    CellLib.OnCellKeyDown(this, curCell);

                }
            }
        }
        //-----------------------------------
        private int ZBinfoTable_ONCzcAllowEdit(int col, int row)
        {
            // Returning 1 allows editing of every cell in the table, whatever its column and row.
            return 1;
        }
        //---------------websit-------------------
        private void LanbeLorWeb_Click(object sender, EventArgs e)
        {
            // Path.GetDirectoryName of exepath plus "\工程文件" is exepath itself, so the site is
            // opened with the program folder as working directory.
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder("www.vendor-site.example"), new StringBuilder(""), new StringBuilder(Path.GetDirectoryName(exepath + @"\工程文件")), 1);
        }
        private void JYzxWebSite_Click(object sender, EventArgs e)
        {
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(@"tender-portal.example/portal/"), new StringBuilder(""), new StringBuilder(Path.GetDirectoryName(exepath + @"\工程文件")), 1);
        }
        //--------------------------------------------------
        private void DeleteGclBt_Click(object sender, EventArgs e)
        {
            // The buttons are disabled only when the deletion reports success, so a cancelled or
            // failed delete leaves them usable.
            if (JingJiBiaoMS.DeleteGcl(this))
            {
                this.DeleteGclBt.Enabled = false;
                this.PreviewJingjiBiaoBt.Enabled = false;
            }
        }
        
        private void DeleteKzjBt_Click(object sender, EventArgs e)
        {
            if (KZJ.DeleteKzj(this, ""))
            {
                this.PreviewKzjBt.Enabled = false;
                this.DeleteKzjBt.Enabled = false;
            }
        }
     
        //----------------preview------------------
        private bool To_ZB_Edit()
        {
            return true;
        }
        private bool To_ZB_Finish()
        {
            return true;
        }
        private bool SaveToPDF_Click()        //输出报表
        {
            // Before generating, the PDF tree is cleared, the page counter is reset to 1 and open
            // document, PDF and CAD views are closed. bMakeBiaoShu stays true only while
            // generation runs.
            this.PdfTree.Nodes.Clear();
			PDFConverter.icurrentpage = 1;
			bMakeBiaoShu = true;
			CloseDoc();
			ClosePDF();
			CloseCAD();

			// The generator is chosen by the current system state. Any other state only shows a
			// message, and the method returns true in every branch.
			if (State_obj.CurrentState == SysState.BIAOSHU)
            {
                string ibr = "";
                BiaoShu.CreateBiaoShuPDF(this, CurrentPjInfo, datalib, zbinfo_obj, exepath, backcolor, PdfTree, NBiaoShuTV, ref ibr);
            }
            else if (State_obj.CurrentState == SysState.JJB)
            {
                JingJiBiaoMS.CreateBZSMPDF(this);
            }
            else if (State_obj.CurrentState == SysState.WTS)
            {
                string errormsg = "";
                WTS.CreateWTSPDF(this, CurrentPjInfo, datalib, ref errormsg);
            }
            else
            {
                MessageBox.Show("未识别状态！", strcaption);
            }
            bMakeBiaoShu = false;
			return true;
        }
       
        public void SetStatePic()
        {
           
        }

        
        private void KZJBFCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 hides all panels and records "无"; indexes 1 to 3 show the matching BFPanel
            // and record the matching method label. Index 2 is the only branch that leaves the
            // "k2" entry untouched; every other branch clears it.
            if (KZJBFCB.SelectedIndex == 0)
            {
                this.panel_TbrType.Visible = false;
                BFPanel1.Visible = false;
                BFPanel2.Visible = false;
                BFPanel3.Visible = false;
                datalib.AddToDictionary("KZJPSType", "无", "string");
                this.zbinfo_obj.KZJPSType = 0;
                // PBBFTable's combo box is set to the same index so both selectors show one
                // choice.
                PBBFTable.SetComBoxSelIndex("KZJPSType", 0);
                datalib.AddToDictionary("k2", "", "string");
            }
            else if (KZJBFCB.SelectedIndex == 1)
            {
                DisplayKzjpsPanel();
                BFPanel1.Visible = true;
                panel11.Dock = DockStyle.Fill;
                BFPanel1.Dock = DockStyle.Fill;
                BFPanel2.Visible = false;
                BFPanel3.Visible = false;
                datalib.AddToDictionary("KZJPSType", "评审方法一", "string");
                this.zbinfo_obj.KZJPSType = 1;
                PBBFTable.SetComBoxSelIndex("KZJPSType", 1);
                datalib.AddToDictionary("k2", "", "string");
            }
            else if (KZJBFCB.SelectedIndex == 2)
            {
                DisplayKzjpsPanel();
                BFPanel1.Visible = false;
                BFPanel2.Visible = true;
                BFPanel2.Dock = DockStyle.Fill;
                BFPanel3.Visible = false;
                datalib.AddToDictionary("KZJPSType", "评审方法二", "string");
                this.zbinfo_obj.KZJPSType = 2;
                PBBFTable.SetComBoxSelIndex("KZJPSType", 2);
            }
            else if (KZJBFCB.SelectedIndex == 3)
            {
                BFPanel1.Visible = false;
                BFPanel2.Visible = false;
                BFPanel3.Visible = true;
                BFPanel3.Dock = DockStyle.Fill;
                datalib.AddToDictionary("KZJPSType", "评审方法三", "string");
                this.zbinfo_obj.KZJPSType = 3;
                PBBFTable.SetComBoxSelIndex("KZJPSType", 3);
                datalib.AddToDictionary("k2", "", "string");
            }
            // These final writes run for every index. If nothing is selected, index -1 matches no
            // branch, so "KZJBFCB" is stored as "-1" and KZJPSType becomes -1.
            datalib.AddToDictionary("KZJBFCB", this.KZJBFCB.SelectedIndex.ToString(), "string");
            this.zbinfo_obj.KZJPSType = this.KZJBFCB.SelectedIndex;
        }
        /// <summary>
        ///根据相应的子项目显示panel
        /// </summary>
         private void DisplayKzjpsPanel()
        {
            // Children are removed from the last index downward so removals do not shift the
            // positions still to be visited. K2TB is then refilled from the stored "k2" value,
            // which may have just been cleared by the caller.
            this.panel_TbrType.Visible = true;
            for (int i = this.panel_Content.Controls.Count - 1; i >= 0; i--)
            {
                this.panel_Content.Controls.RemoveAt(i);
            }
            panel_Content.Controls.Add(panel_zbkzjps);
            panel_zbkzjps.Dock = DockStyle.Fill;
            K2TB.Text = datalib.GetStringFromKey("k2");
        }

        private void KZJBackBt_Click(object sender, EventArgs e)
        {
            // Going back swaps the review page for the evaluation-method page, selects it, and
            // clears message slots 0 and 1.
            if (MainTab.TabPages.Contains(ZBKZJPSTB))
                MainTab.TabPages.Remove(ZBKZJPSTB);
            if (!MainTab.TabPages.Contains(PBBFTB))
                MainTab.TabPages.Add(PBBFTB);
            MainTab.SelectedTab = PBBFTB;
            this.SetXiTongmessage(0, "");
            this.SetXiTongmessage(1, "");
        }

        private void NBiaoShuCell_AllowEditCell(object sender, AxCELL50Lib._DCell2000Events_AllowEditCellEvent e)
        {
            CellLib.AllowEditCell();
        }
        
        private void SaveDysm_Click(object sender, EventArgs e)
        {
            
        }

        private void WordForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.X:
                        break;
                    default:
                        break;
                }
            }
        }

        private void TBt_PZ_Click(object sender, EventArgs e)
        {
            Form_PZ pz = new Form_PZ();
            // The dialog starts with the current auto-collapse setting, and the new value is
            // written back only when the user confirms with OK.
            pz.AutoZD = zbinfo_obj.AutoCollapse;
            if (pz.ShowDialog() == DialogResult.OK)
            {
                zbinfo_obj.AutoCollapse = pz.AutoZD;
            }
        }

        private void OnlineService_Click(object sender, EventArgs e)
        {
            // ConnectHelp.exe is started from the program folder with an empty working directory.
            string onlinePath = exepath + "\\ConnectHelp.exe";
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(onlinePath), new StringBuilder(""), new StringBuilder(""), 1);
        }

        private void Mbt_Preview_Click(object sender, EventArgs e)
        {
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(exepath + "\\ViewnNTF.exe"), new StringBuilder(""), new StringBuilder(""), 1);
        }
	}
}
