/*
 * Exports the tender document to PDF, converts other files to PDF on a background thread, and
 * keeps the option groups for the evaluation benchmark price consistent. BiaoShu.CreateBiaoShuPDF
 * reports any required field left blank through a ref string, and the PBBF evaluation code picks
 * the model name shown in the success message. Print gives the form's shared eventX handle to a
 * ConvertDoc2Pdf worker, pumps UI messages while it waits, and resets the handle afterwards. The
 * method checkboxes and radio buttons enable, disable or clear the four Pbrwffsltxt boxes. Their
 * KeyPress and Leave handlers then restrict and check what is typed into them.
 */
using System;
using System.IO;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Management;
using LCFileBrowser;

using ZTBCommonLib;
using System.Runtime.InteropServices.ComTypes;

namespace BelleTix
{
    public partial class ZBMainForm : System.Windows.Forms.RibbonForm
    {

        #region Event Handlers
        /// <summary>
        /// 将招标文件导出成pdf
        /// </summary>
        private void previewPDFBtn_Click(object sender, EventArgs e)
        {
            string notNullStr = "";
            // On failure, notNullStr holds the text of the missing item and the method stops
            // without showing a path or opening a folder.
            if (!BiaoShu.CreateBiaoShuPDF(this, this.CurrentPjInfo, this.datalib, this.zbinfo_obj, this.exepath, this.backcolor, this.PdfTree, this.NBiaoShuTV, ref notNullStr))
            {

                if (!string.IsNullOrEmpty(notNullStr))
                {
                    // The evaluation-method section (评标办法) gets its own message. For any other
                    // item, notNullStr plus "不能为空！" is passed as the second argument to
                    // MessageBox.Show, so it appears as the caption and the fixed text appears as
                    // the body.
                    if (notNullStr.Contains("评标办法"))
                    {
                        MessageBox.Show("招标文件编制,评标办法,未编写");
                    }
                    else
                    {
                        MessageBox.Show("招标文件编制,投标人须知前附表", notNullStr + "不能为空！");
                    }

                }
                notNullStr = "";
                return;
            }
            string filemodel = null;
            // Codes 0 and 1 share the generic model key, and codes 2 to 7 each map to their own
            // key. For any other code filemodel stays null, and string concatenation treats null
            // as empty, so the message ends with just the folder path and a backslash.
            if (zbinfo_obj.PBBF == 0 || zbinfo_obj.PBBF == 1)
            {
                filemodel = datalib.GetStringFromKey("招标文件标书MODEL");

            }
            else if (zbinfo_obj.PBBF == 2)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格后审合理低价法MODEL");

            }
            else if (zbinfo_obj.PBBF == 3)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格后审经评审的最低投标价法MODEL");
            }
            else if (zbinfo_obj.PBBF == 4)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格后审综合评估法MODEL");
            }
            else if (zbinfo_obj.PBBF == 5)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格预审合理低价法MODEL");
            }
            else if (zbinfo_obj.PBBF == 6)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格预审经评审的最低投标价法MODEL");
            }
            else if (zbinfo_obj.PBBF == 7)
            {
                filemodel = datalib.GetStringFromKey("公开招标资格预审综合评估法MODEL");
            }
            // This runs only after CreateBiaoShuPDF returned true. The path shown is SavePath
            // joined to the model name chosen above.
            MessageBox.Show("文件导出成功，路径：" + CurrentPjInfo.SavePath + "\\" + filemodel);
            // Opens the project save folder (the shell shows a folder in Explorer) after a successful export.
            ShellExecute(this.Handle, new StringBuilder("open"), new StringBuilder(CurrentPjInfo.SavePath), new StringBuilder(""), new StringBuilder(""), 1);

        }


        //招标文件制作文件菜单
        private void ribbon1_Click(object sender, EventArgs e)
        {
            // All three orb handlers have the same body, so a click, an orb click or the drop-down
            // opening all show the recent-files menu while the orb is pressed.
            if (ribbon1.OrbPressed)
            {
                ribbon1.OrbVisible = true;
                ReccentrbMenuItem.ShowDropDown();
            }
        }

        private void ribbon1_OrbDropDown_Click(object sender, EventArgs e)
        {
            if (ribbon1.OrbPressed)
            {
                ribbon1.OrbVisible = true;
                ReccentrbMenuItem.ShowDropDown();
            }
        }

        private void ribbon1_OrbDropDown_Opening(object sender, CancelEventArgs e)
        {
            if (ribbon1.OrbPressed)
            {
                ribbon1.OrbVisible = true;
                ReccentrbMenuItem.ShowDropDown();
            }
        }

        /// <summary>
        /// Returns the PDF path for strfile. Because outputfile is a plain value parameter,
        /// assigning to it changes only what is returned. strPre is put before the file name in the
        /// progress text, and strcaption and backcolor come from form fields.
        /// </summary>
        private string Print(string strfile, MessageForm MainMessageForm, string outputfile = null, string strPre = "")
        {
            Cursor OldCursor = Cursor.Current;
            try
            {
                // The comparison ignores case, so ".PDF" also returns the input path at once, with
                // no conversion and no progress form shown.
                if (Path.GetExtension(strfile).Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    outputfile = strfile;
                    return outputfile;
                }
                MainMessageForm.SetBackColor(backcolor);
                MainMessageForm.Text = strcaption;
                Cursor.Current = Cursors.WaitCursor;
                Thread.Sleep(100);
                if (string.IsNullOrEmpty(outputfile))
                {
                    // The default output path is the source folder and base name with .pdf added,
                    // for example C:\a\plan.docx becomes C:\a\plan.pdf.
                    outputfile = Path.GetDirectoryName(strfile) + "\\" + Path.GetFileNameWithoutExtension(strfile) + ".pdf";
                }
                ZTBCommonLib.FileImage.DelFileOrFolder(true, outputfile, null, strcaption, false);
                if (!MainMessageForm.Visible)
                    MainMessageForm.Show();
                MainMessageForm.TopLevel = true;
                // The form's top position is saved here and put back after the wait loop.
                int iTop = MainMessageForm.Top;
                System.Windows.Forms.Application.DoEvents();
                String strname = Path.GetFileName(strfile);
                MainMessageForm.SetMessage("正在转化" + strPre + strname + "为PDF．．．．．．");
                MainMessageForm.SetProgressBarVisible(true);
                MainMessageForm.SetProgressBarMaxValue(100);
                MainMessageForm.SetProgreeBarValue(1);

                ConvertDoc2Pdf convert = new ConvertDoc2Pdf();

                convert.from = strfile;
                convert.to = outputfile;
                // If the source file or the output folder does not exist, no conversion runs, but
                // the computed output path is still returned.
                if (File.Exists(strfile) && Directory.Exists(Path.GetDirectoryName(outputfile)))
                {
                    // The worker gets the form's own eventX, which is the same handle the loop
                    // below waits on.
                    convert.eventX = eventX;
                    convert.strcaption = strcaption;
                    // Convert runs on a separate thread so the UI thread stays free to pump
                    // messages. IsBackground means this thread will not keep the process alive on
                    // exit.
                    Thread pthread = new Thread(new ThreadStart(convert.Convert));
                    pthread.IsBackground = true;
                    pthread.Start();

                    int i = 1;
                    // Each wait lasts up to 100 ms. Every timeout pumps messages and moves the bar
                    // forward by 2 (3, 5, … 99). When i reaches 101, it goes back to 1 without
                    // updating the bar, so the bar cycles until the event is signaled.
                    while (!convert.eventX.WaitOne(100, true))
                    {
                        System.Windows.Forms.Application.DoEvents();
                        i = i + 2;
                        if (i < 100)
                            MainMessageForm.SetProgreeBarValue(i);
                        else
                            i = 1;
                    }
                    // Resetting the handle returns it to unsignaled, so the next Print call waits
                    // for its own conversion.
                    eventX.Reset();
                    MainMessageForm.Top = iTop;
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(100);
                }

                return outputfile;
            }
            finally
            {
                // The cursor is restored on every exit: the early .pdf return, the normal return,
                // or an exception.
                Cursor.Current = OldCursor;
            }
        }

        //招标计算---评标基准价计算方式: 计算方法
        private void radio_fs1_CheckedChanged(object sender, EventArgs e)
        {
            // Exclusivity is applied before saveJZJJSFS runs, so the saved choice is made after
            // the other radios have been cleared.
            radio_fs1_Checked();
            saveJZJJSFS();
        }

        /// <summary>
        /// The radios are checked in the order fs1, fs2, fs3. The first one that is checked wins
        /// and the other two are cleared. If none is checked, nothing changes.
        /// </summary>
        public void radio_fs1_Checked()
        {
            if (radio_fs1.Checked)
            {
                radio_fs2.Checked = false;
                radio_fs3.Checked = false;
                return;
            }
            else if (radio_fs2.Checked)
            {
                radio_fs1.Checked = false;
                radio_fs3.Checked = false;
                return;

            }
            else if (radio_fs3.Checked)
            {
                radio_fs2.Checked = false;
                radio_fs1.Checked = false;
                return;
            }
        }

        //随机采取--方法三
        private void Pbrwffsltxt1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digit characters 48–57 and backspace (8) are let through. A decimal point
            // and a minus sign are rejected.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void Pbrwffsltxt2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void Pbrwffsltxt3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void Pbrwffsltxt4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        //随机采取--方法一
        private void Pbrwffslcbx1_CheckedChanged(object sender, EventArgs e)
        {
            // Method one turns on the three sub-method radios and selects the first. It also
            // clears the ff1–ff3 boxes. Unchecking Pbrwffslcbx2 here does not loop back, because
            // its handler acts only when that box becomes checked.
            if (Pbrwffslcbx1.Checked)
            {
                Pbrwffslcbx2.Checked = false;
                pbrwradiobtn1.Enabled = true;
                pbrwradiobtn2.Enabled = true;
                pbrwradiobtn3.Enabled = true;
                // Selecting radio 1 raises its CheckedChanged event. pbrwradiobtn1_CheckedChanged
                // below then clears and disables all four text boxes.
                this.pbrwradiobtn1.Checked = true;
                #region [随机采取--方法三(低于 评标基准价) 重置]
                Pbrwffslcbx_ff1.Checked = false;
                Pbrwffslcbx_ff2.Checked = false;
                Pbrwffslcbx_ff3.Checked = false;
                #endregion
            }
        }

        //随机采取--方法二
        private void Pbrwffslcbx2_CheckedChanged(object sender, EventArgs e)
        {
            // Method two is the reverse of method one. It disables and unchecks all three radios,
            // checks ff1–ff3, and clears and enables all four text boxes so they can be filled in
            // directly.
            if (Pbrwffslcbx2.Checked)
            {
                Pbrwffslcbx1.Checked = false;
                pbrwradiobtn1.Enabled = false;
                pbrwradiobtn2.Enabled = false;
                pbrwradiobtn3.Enabled = false;
                this.pbrwradiobtn1.Checked = false;
                this.pbrwradiobtn2.Checked = false;
                this.pbrwradiobtn3.Checked = false;
                #region [随机采取--方法三(低于 评标基准价) 重置]
                Pbrwffslcbx_ff1.Checked = true;
                Pbrwffslcbx_ff2.Checked = true;
                Pbrwffslcbx_ff3.Checked = true;
                Pbrwffsltxt1.Text = string.Empty;
                Pbrwffsltxt1.Enabled = true;
                Pbrwffsltxt2.Text = string.Empty;
                Pbrwffsltxt2.Enabled = true;
                Pbrwffsltxt3.Text = string.Empty;
                Pbrwffsltxt3.Enabled = true;
                Pbrwffsltxt4.Text = string.Empty;
                Pbrwffsltxt4.Enabled = true;
                #endregion
            }
        }

        //保留R值小数点后的家数
        private void justInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        //判别不合格函数处理方式
        private void pbjzjtzfs_Click(object sender, EventArgs e)
        {
            // cbx1 excludes cbx2–cbx4, but cbx2–cbx4 can be combined with each other. Checking any
            // of cbx2–cbx4 clears cbx1. Unchecking cbx1 leaves the others unchanged.
            if (sender == pbjzjtzfs_cbx1)
            {
                if (pbjzjtzfs_cbx1.Checked)
                {
                    pbjzjtzfs_cbx2.Checked = false;
                    pbjzjtzfs_cbx3.Checked = false;
                    pbjzjtzfs_cbx4.Checked = false;
                }
            }
            else
            {
                if (pbjzjtzfs_cbx2.Checked || pbjzjtzfs_cbx3.Checked || pbjzjtzfs_cbx4.Checked)
                {
                    pbjzjtzfs_cbx1.Checked = false;
                }
            }
        }

        private void Pbrwffsltxt1_Leave(object sender, EventArgs e)
        {
            double rValue;
            // R must be at least 15. For example, "12" shows the warning and puts focus back on
            // the box, while "15" passes. A blank or non-numeric value passes without any message.
            if (Pbrwffsltxt1.Text != "" && double.TryParse(Pbrwffsltxt1.Text, out rValue) && rValue < 15)
            {
                MessageBox.Show("R值不能小于15");
                Pbrwffsltxt1.Focus();
            }
        }

        private void Pbrwffsltxt2_Leave(object sender, EventArgs e)
        {
            double rValue;
            if (Pbrwffsltxt2.Text != "" && double.TryParse(Pbrwffsltxt2.Text, out rValue) && rValue < 15)
            {
                MessageBox.Show("R值不能小于15");
                Pbrwffsltxt2.Focus();
            }
        }

        /// <summary>
        /// When both counts are whole numbers and the first is not smaller, the second is corrected
        /// automatically. For example, 5 and 3 turn the second box into 6. A blank box or a
        /// non-integer skips the check.
        /// </summary>
        private void Pbrwffsltxt3_Leave(object sender, EventArgs e)
        {
            if (Pbrwffsltxt3.Text != "" && Pbrwffsltxt4.Text != "")
            {
                int value;
                int value1;
                if (!int.TryParse(Pbrwffsltxt3.Text, out value) || !int.TryParse(Pbrwffsltxt4.Text, out value1))
                    return;
                if (value >= value1)
                {
                    Pbrwffsltxt4.Text = (value + 1).ToString();
                }
            }
        }

        /// <summary>
        /// Leaving the second count box does not correct anything. It warns and returns focus
        /// instead, so the user must edit the value.
        /// </summary>
        private void Pbrwffsltxt4_Leave(object sender, EventArgs e)
        {
            if (Pbrwffsltxt3.Text != "" && Pbrwffsltxt4.Text != "")
            {
                int value;
                int value1;
                if (!int.TryParse(Pbrwffsltxt3.Text, out value) || !int.TryParse(Pbrwffsltxt4.Text, out value1))
                    return;
                if (value >= value1)
                {
                    MessageBox.Show("平均值以下家数必须大于平均值以上家数");
                    Pbrwffsltxt4.Focus();
                }
            }
        }

        /// <summary>
        /// Controls.Add reparents each label or panel, taking it out of its previous container and
        /// putting it into the matching panel_ff1–panel_ff5.
        /// </summary>
        private void initSWB()
        {
            this.panel_ff1.Controls.Add(label76);
            this.panel_ff2.Controls.Add(label65);
            this.panel_ff2.Controls.Add(panel23);
            this.panel_ff3.Controls.Add(label58);
            this.panel_ff4.Controls.Add(label7);
            this.panel_ff4.Controls.Add(panel22);
            this.panel_ff5.Controls.Add(label9);
            this.panel_ff5.Controls.Add(panel24);
        }

        /// <summary>
        /// 不允许鼠标滚动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ForbidenMouseWheel(Object sender, MouseEventArgs e)
        {
            // The wheel is blocked only when the event arrives as HandledMouseEventArgs, by
            // setting Handled to stop the control's default scrolling. A plain MouseEventArgs is
            // left alone.
            HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
            if (handledArgs != null)
                handledArgs.Handled = true;
        }

        /// <summary>
        /// 随机采取方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pbrwffslcbx_Click(object sender, EventArgs e)
        {
            // This uses the same pattern as pbjzjtzfs_Click. Pbrwffslcbx3 excludes Pbrwffslcbx4–6,
            // and any of Pbrwffslcbx4–6 clears Pbrwffslcbx3.
            if (sender == Pbrwffslcbx3)
            { //方法一
                if (Pbrwffslcbx3.Checked)
                {
                    Pbrwffslcbx4.Checked = false;
                    Pbrwffslcbx5.Checked = false;
                    Pbrwffslcbx6.Checked = false;
                }
            }
            else
            {
                if (Pbrwffslcbx4.Checked || Pbrwffslcbx5.Checked || Pbrwffslcbx6.Checked)
                {//方法二
                    Pbrwffslcbx3.Checked = false;
                }
            }
        }

        /// <summary>
        /// Shows eight values read from datalib by key, one labelled line each. The direct-choice
        /// and random groups each use three method keys, with the random group's keys ending in 1.
        /// </summary>
        public void ShowBenchmarkValues()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("直接确定:" + datalib.GetStringFromKey("zjqd") + "\r\n");
            sb.Append("方法一:" + datalib.GetStringFromKey("ffy") + "\r\n");
            sb.Append("方法二:" + datalib.GetStringFromKey("ffe") + "\r\n");
            sb.Append("方法三:" + datalib.GetStringFromKey("ffs") + "\r\n");
            sb.Append("随机采取:" + datalib.GetStringFromKey("sjcq") + "\r\n");
            sb.Append("方法一:" + datalib.GetStringFromKey("ffy1") + "\r\n");
            sb.Append("方法二:" + datalib.GetStringFromKey("ffe1") + "\r\n");
            sb.Append("方法三:" + datalib.GetStringFromKey("ffs1") + "\r\n");

            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// 方法一
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbrwradiobtn1_CheckedChanged(object sender, EventArgs e)
        {
            // Method one needs no typed values, so all four boxes are emptied and disabled.
            if (pbrwradiobtn1.Checked)
            {//第一次有效投标人的投标报价平均值-1
                Pbrwffsltxt1.Text = string.Empty;
                Pbrwffsltxt1.Enabled = false;
                Pbrwffsltxt2.Text = string.Empty;
                Pbrwffsltxt2.Enabled = false;
                Pbrwffsltxt3.Text = string.Empty;
                Pbrwffsltxt3.Enabled = false;
                Pbrwffsltxt4.Text = string.Empty;
                Pbrwffsltxt4.Enabled = false;
            }

        }

        /// <summary>
        /// 方法二
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbrwradiobtn2_CheckedChanged(object sender, EventArgs e)
        {
            // Only box 1, the R value, is enabled, and its text is kept, while boxes 2–4 are
            // cleared and disabled.
            if (pbrwradiobtn2.Checked)
            {//有效投标报价平均加R值
                Pbrwffsltxt1.Enabled = true;
                Pbrwffsltxt2.Text = string.Empty;
                Pbrwffsltxt2.Enabled = false;
                Pbrwffsltxt3.Text = string.Empty;
                Pbrwffsltxt3.Enabled = false;
                Pbrwffsltxt4.Text = string.Empty;
                Pbrwffsltxt4.Enabled = false;
            }
        }

        /// <summary>
        /// 方法三
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbrwradiobtn3_CheckedChanged(object sender, EventArgs e)
        {
            // Box 1 is cleared and disabled, and boxes 2–4 are cleared and enabled for method
            // three's inputs.
            if (pbrwradiobtn3.Checked)
            {
                Pbrwffsltxt1.Text = string.Empty;
                Pbrwffsltxt1.Enabled = false;
                Pbrwffsltxt2.Text = string.Empty;
                Pbrwffsltxt2.Enabled = true;
                Pbrwffsltxt3.Text = string.Empty;
                Pbrwffsltxt3.Enabled = true;
                Pbrwffsltxt4.Text = string.Empty;
                Pbrwffsltxt4.Enabled = true;
            }
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// 破坏性:最好 这边的东西销毁
        /// </summary>
        /// <param name="disposing"></param>
        /// 
        protected override void Dispose(bool disposing)
        {
            // Any exception thrown while disposing is logged with its message only and not
            // rethrown, so closing the form does not raise it.
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Log.WriteLog("Error", ex.Message);
            }
        }
        #endregion

    }
}
