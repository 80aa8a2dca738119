/*
 * Compares old and new bid data and shows progress while it works. CompareXmlFile checks that four
 * files exist, loads two variable-library files into dicOld and dicNew and then two bid files into
 * the same pair, and only then calls CheckVariable with the cell file path. ReChangeDict turns
 * numeric codes under two keys into display text in both dictionaries, and ProcessJiaoNa turns a
 * flag sum into payment names. MessageForm is a topmost progress dialog: callers set a maximum and
 * then advance the bar with messages, each call pumping the message loop. ShowErrorMessage turns
 * the same form into a modal one-button error box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JingJiBiao
{
    internal partial class JingJiBiaoForm : System.Windows.Forms.Form
    {
        private struct valfywj { public string strmc; public string strje; public string strzgj; };
        /// <summary>
        /// Being a struct, a copy read out of a dictionary is independent, so edits to it must be
        /// written back to the entry.
        /// </summary>
        public struct Value { public string type; public string str; public string shuoming; };
        public struct dic_rcj { public string strmcggxh; public string strdw; public string strdj; };

        /// <summary>
        /// Rewrites ShiGongHZ first and then TechPFLX, each in dicOld and then in dicNew, and skips
        /// any key that is absent. Example: a ShiGongHZ entry holding "1" ends up holding the text
        /// about dropping the highest and lowest judge scores, and its other fields keep their
        /// values.
        /// </summary>
        private void ReChangeDict()
        {
            // One variable serves all four blocks, and each block reads it fresh from its own
            // dictionary before editing it.
            Value value;
            //投标人评标方式
            if (dicOld.ContainsKey("ShiGongHZ")) //开标设置
            {
                // value is a copy; changing value.str alone would leave the stored entry
                // unchanged.
                value = dicOld["ShiGongHZ"];
                // Tests read the stored entry, not value, so the second test still sees the
                // original code after the first rewrite.
                if (dicOld["ShiGongHZ"].str == "0") value.str = "直接取平均分";
                if (dicOld["ShiGongHZ"].str == "1") value.str = "去掉评委最高分最低分以后取平均分";
                // The edited copy replaces the old entry under the same key.
                dicOld.Remove("ShiGongHZ");
                dicOld.Add("ShiGongHZ", value);
            }
            // Mirrors the dicOld block, so any new code must be added to both blocks to keep the
            // two dictionaries comparable.
            if (dicNew.ContainsKey("ShiGongHZ")) //开标设置
            {
                value = dicNew["ShiGongHZ"];
                if (dicNew["ShiGongHZ"].str == "0") value.str = "直接取平均分";
                if (dicNew["ShiGongHZ"].str == "1") value.str = "去掉评委最高分最低分以后取平均分";
                dicNew.Remove("ShiGongHZ");
                dicNew.Add("ShiGongHZ", value);
            }

            // Only the codes 0, 2, 3 and 6 are mapped. For example "2" becomes 直接打分, while "1",
            // "4" or "5" stay as digits.
            if (dicOld.ContainsKey("TechPFLX")) //技术评分
            {
                value = dicOld["TechPFLX"];
                switch (value.str)
                {
                    case "0":
                        value.str = "分项符合性评审";
                        break;
                    case "2":
                        value.str = "直接打分";
                        break;
                    case "3":
                        value.str = "标书符合性评审";
                        break;
                    case "6":
                        value.str = "分档打分";
                        break;
                    // Unknown codes are written back unchanged. Already converted text matches no
                    // case, so a second call changes nothing.
                    default:
                        break;
                }
                dicOld.Remove("TechPFLX");
                dicOld.Add("TechPFLX", value);
            }
            // Same mapping as the dicOld switch, applied to dicNew.
            if (dicNew.ContainsKey("TechPFLX")) //技术评分
            {
                value = dicNew["TechPFLX"];
                switch (value.str)
                {
                    case "0":
                        value.str = "分项符合性评审";
                        break;
                    case "2":
                        value.str = "直接打分";
                        break;
                    case "3":
                        value.str = "标书符合性评审";
                        break;
                    case "6":
                        value.str = "分档打分";
                        break;
                    default:
                        break;
                }
                dicNew.Remove("TechPFLX");
                dicNew.Add("TechPFLX", value);
            }
        }
        
        /// <summary>
        /// Reads strnum as a sum of flags, 1 = 现金 up to 64 = 其他, and joins the selected names in
        /// ascending flag order with no separator. Example: "5" = 4 + 1 gives "现金银行汇票".
        /// </summary>
        private string ProcessJiaoNa(string strnum)
        {
            string str = "";
            // Empty or "0" means no payment type was chosen, so the result is an empty string.
            if (strnum == "" || strnum == "0") return str;
            int inum = 0;
            // A string that fails to parse leaves inum at 0, which also gives an empty string.
            Int32.TryParse(strnum, out inum);
            // Index i names the flag 2 to the power i, so 64 is index 6 and 1 is index 0.
            string[] strjiaona = new string[7] { "现金", "银行本票", "银行汇票", "转帐支票", "电汇", "保函", "其他" };
            // Flags are tested from highest to lowest and prepended, so the lowest flag ends up
            // first in the text.
            if ((inum / 64) >= 1)
            {
                str = strjiaona[6] + str;
                inum = inum - 64;
            }

            if ((inum / 32) >= 1)
            {
                str = strjiaona[5] + str;
                inum = inum - 32;
            }

            if ((inum / 16) >= 1)
            {
                str = strjiaona[4] + str;
                inum = inum - 16;
            }

            if ((inum / 8) >= 1)
            {
                str = strjiaona[3] + str;
                inum = inum - 8;
            }

            if ((inum / 4) >= 1)
            {
                str = strjiaona[2] + str;
                inum = inum - 4;
            }

            if ((inum / 2) >= 1)
            {
                str = strjiaona[1] + str;
                inum = inum - 2;
            }

            // Each flag is taken at most once, so any value from 127 up lists all seven names. For
            // example 200 subtracts 64, 32, 16, 8, 4, 2 and 1 and leaves 73 unused. A negative
            // number fails every test, because C# integer division truncates toward zero, and
            // gives an empty string.
            if ((inum / 1) >= 1)
            {
                str = strjiaona[0] + str;
                inum = inum - 1;
            }

            return str;
        }

        #region CompareXmlFile
        /// <summary>
        /// Old and new files must both exist before anything is loaded. strcellfilepath is not
        /// checked here.
        /// </summary>
        public void CompareXmlFile(string stroldblkfilepath, string strnewblkfilepath, string stroldjjbfilepath, string strnewjjbfilepath, string strcellfilepath)
        {
            // Each missing file shows its own path in a message and returns before anything is
            // loaded, so dicOld and dicNew are left as they were.
            if (!System.IO.File.Exists(stroldblkfilepath))
            {
                MessageBox.Show(stroldblkfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }

            if (!System.IO.File.Exists(strnewblkfilepath))
            {
                MessageBox.Show(strnewblkfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }

            if (!System.IO.File.Exists(stroldjjbfilepath))
            {
                MessageBox.Show(stroldjjbfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }

            if (!System.IO.File.Exists(strnewjjbfilepath))
            {
                MessageBox.Show(strnewjjbfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }

            // && stops at the first load that returns false, so CheckVariable runs only when all
            // four loads succeed. Old files load before new ones, and variable libraries load
            // before bid files.
            if (SaveXMLtoDic(stroldblkfilepath, dicOld)
                && SaveXMLtoDic(strnewblkfilepath, dicNew)
                && SaveBstoDic(stroldjjbfilepath, dicOld)
                && SaveBstoDic(strnewjjbfilepath, dicNew))
            {
                // Reached only after both dictionaries hold variable-library and bid data.
                CheckVariable(strcellfilepath);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, and then lets the base form
        /// release its handle.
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
        /// Opacity 0 and ShowInTaskbar false keep this form invisible even while shown. The cell
        /// control sits to the right of the tree, and the progress bar spans the bottom. Load runs
        /// Form1_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JingJiBiaoForm));
            this.axCell1 = new AxCELL50Lib.AxCell();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.axCell1)).BeginInit();
            this.SuspendLayout();
            // 
            // axCell1
            // 
            this.axCell1.Enabled = true;
            this.axCell1.Location = new System.Drawing.Point(125, 12);
            this.axCell1.Name = "axCell1";
            this.axCell1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axCell1.OcxState")));
            this.axCell1.Size = new System.Drawing.Size(849, 490);
            this.axCell1.TabIndex = 1;
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(107, 490);
            this.treeView1.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 511);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(863, 22);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 4;
            // 
            // JingJiBiaoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(987, 541);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.axCell1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "JingJiBiaoForm";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "投标项目信息显示";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axCell1)).EndInit();
            this.ResumeLayout(false);

        }
    }

    public partial class MessageForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// True when the detailed 350-high layout is active. UpDownBt_Click flips it, and the
        /// constructor starts it as false.
        /// </summary>
        public bool isxiangxi;
        /// <summary>
        /// Folder of the running executable. Every picture path is built as this folder plus
        /// \Picture\ plus a file name.
        /// </summary>
        public string exepath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        /// <summary>
        /// True after ShowErrorMessage. SetMessage and a successful SetProgressBarIncrement set it
        /// back to false.
        /// </summary>
        bool isokbt = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button UpDownBt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar MessageBar;
        private System.Windows.Forms.Button CaneclBt;
        private System.Windows.Forms.Timer MessageTimer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblsm;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Loads the window icon and the banner picture only when their files exist. Each path goes
        /// through BelleTix.FuncLib.LocalPath before Image.FromFile.
        /// </summary>
        public MessageForm()
        {
            InitializeComponent();
            // Missing picture files are skipped and the designer defaults stay.
            string icopath = exepath + "\\Picture\\file1.ico";
            if (System.IO.File.Exists(icopath))
            {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(icopath);
                this.Icon = icon;
            }
            icopath = exepath + "\\Picture\\MessageForm.bmp";
            if (System.IO.File.Exists(icopath))
            {
                System.Drawing.Image tuxiang = System.Drawing.Image.FromFile(BelleTix.FuncLib.LocalPath(icopath));
                this.pictureBox1.Image = tuxiang;
            }
            this.TopMost = true;
            isxiangxi = false;
        }

        private void MessageForm_Load(object sender, System.EventArgs e)
        {
            string picpath = exepath + "\\Picture\\down.png";
            if (System.IO.File.Exists(picpath))
            {
                System.Drawing.Image tuxiang = System.Drawing.Image.FromFile(BelleTix.FuncLib.LocalPath(picpath));
                this.UpDownBt.Image = tuxiang;
            }

            // Rebuilds the same executable folder that exepath holds.
            picpath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\Picture\\face.png";
            if (System.IO.File.Exists(picpath))
            {
                System.Drawing.Image tuxiang = System.Drawing.Image.FromFile(BelleTix.FuncLib.LocalPath(picpath));
                this.BackgroundImage = tuxiang;
                this.BackgroundImageLayout = ImageLayout.Stretch;
            }

            // Only a progress dialog (isokbt false) gets the 取消 caption. An error dialog keeps 确定.
            if (!isokbt)
            {
                this.CancelButton = CaneclBt;
                this.CaneclBt.Text = "取消";
            }
        }

        /// <summary>
        /// UpDownBt starts hidden in the designer, so this runs only if something shows the button.
        /// The heights set here are outer form heights, and the bottom-anchored controls move with
        /// them.
        /// </summary>
        private void UpDownBt_Click(object sender, System.EventArgs e)
        {
            string picpath = "";
            //将窗口变成详细或简洁 
            isxiangxi = !isxiangxi;
            // The compact view is 200 high and shows up.png. The detailed view is 350 high and
            // shows down.png.
            if (isxiangxi == false)
            {
                picpath = exepath + "\\Picture\\up.png";
                this.Height = 200;
            }
            else
            {
                picpath = exepath + "\\Picture\\down.png";
                this.Height = 350;
            }
            if (System.IO.File.Exists(picpath))
            {
                System.Drawing.Image tuxiang = System.Drawing.Image.FromFile(BelleTix.FuncLib.LocalPath(picpath));
                this.UpDownBt.Image = tuxiang;
            }

        }
        #region public function
        /// <summary>
        /// 设置进度条最大值
        /// </summary>
        /// <param name="imax"></param>
        public bool SetProgressBarMaxValue(int imax)
        {
            MessageBar.Maximum = imax;
            return true;
        }
        /// <summary>
        /// 设置进度条值
        /// </summary>
        /// <param name="icurrentva"></param>
        public void SetProgreeBarValue(int icurrentva)
        {
            // Values above Maximum are ignored. A value below Minimum makes ProgressBar throw.
            if (icurrentva <= this.MessageBar.Maximum)
                MessageBar.Value = icurrentva;
        }

        /// <summary>
        /// 显示当前正在进行操作的信息
        /// </summary>
        /// <param name="iincrement"></param>
        /// <param name="strmessage"></param>
        public void SetProgressBarIncrement(int iincrement, string strmessage)
        {
            // An increment that would reach or pass Maximum is dropped along with its message.
            // Call SetProgressbarMax to fill the bar.
            if ((MessageBar.Value + iincrement) < MessageBar.Maximum)
            {
                // Example: with Maximum 100 and Value 90, an increment of 10 is dropped because
                // 100 is not below 100, while 9 moves the bar to 99.
                isokbt = false;
                this.label2.Text = strmessage;
                MessageBar.Value = MessageBar.Value + iincrement;
                // Lets the dialog repaint while the caller's long work blocks the UI thread.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        //设置进度条100%
        public void SetProgressbarMax()
        {
            MessageBar.Value = MessageBar.Maximum;
            Application.DoEvents();
        }

        /// <summary>
        /// Changes only the status text and focus and leaves the bar where it is. It also clears
        /// isokbt, as an increment does.
        /// </summary>
        public void SetMessage(string strmessage)
        {
            isokbt = false;
            this.label2.Text = strmessage;
            this.MessageBar.Focus();
            System.Windows.Forms.Application.DoEvents();
        }

        public void ShowErrorMessage(string strmessage)
        {
            // Set so that MessageForm_Load, if it runs, keeps the 确定 text instead of resetting it
            // to 取消.
            isokbt = true;
            this.lblsm.Text = strmessage;
            // Empties the bar so that the error box does not show stale progress.
            this.SetProgreeBarValue(0);
            // ShowDialog throws on a form that is already visible, so the form is hidden first.
            this.Visible = false;
            this.CaneclBt.Text = "确定";
            this.CaneclBt.Visible = true;
            // CaneclBt has DialogResult.Cancel, so pressing it or Enter closes the modal dialog.
            this.AcceptButton = this.CaneclBt;
            this.ShowDialog();
        }
        #endregion

        private void RichText_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only repaints and pumps messages. The designer sets no interval and does not enable the
        /// timer.
        /// </summary>
        private void MessageTimer_Tick(object sender, System.EventArgs e)
        {
            this.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// components owns MessageTimer, so disposing it also stops and releases the timer.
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
        /// ControlBox is false, so the window has no close box. CaneclBt, which starts hidden, is
        /// also the CancelButton, so Esc closes a modal instance. UpDownBt, label1, MessageBar and
        /// CaneclBt are anchored to the bottom so they follow height changes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UpDownBt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.MessageBar = new System.Windows.Forms.ProgressBar();
            this.CaneclBt = new System.Windows.Forms.Button();
            this.MessageTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblsm = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // UpDownBt
            // 
            this.UpDownBt.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.UpDownBt.AutoEllipsis = true;
            this.UpDownBt.FlatAppearance.BorderSize = 0;
            this.UpDownBt.ForeColor = System.Drawing.SystemColors.Control;
            this.UpDownBt.Location = new System.Drawing.Point(38, 179);
            this.UpDownBt.Name = "UpDownBt";
            this.UpDownBt.Size = new System.Drawing.Size(40, 18);
            this.UpDownBt.TabIndex = 5;
            this.UpDownBt.UseVisualStyleBackColor = true;
            this.UpDownBt.Visible = false;
            this.UpDownBt.Click += new System.EventHandler(this.UpDownBt_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 182);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "详细信息";
            this.label1.Visible = false;
            // 
            // MessageBar
            // 
            this.MessageBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.MessageBar.Location = new System.Drawing.Point(38, 155);
            this.MessageBar.Name = "MessageBar";
            this.MessageBar.Size = new System.Drawing.Size(381, 15);
            this.MessageBar.TabIndex = 4;
            // 
            // CaneclBt
            // 
            this.CaneclBt.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.CaneclBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CaneclBt.Location = new System.Drawing.Point(344, 179);
            this.CaneclBt.Name = "CaneclBt";
            this.CaneclBt.Size = new System.Drawing.Size(75, 23);
            this.CaneclBt.TabIndex = 7;
            this.CaneclBt.Text = "取消";
            this.CaneclBt.UseVisualStyleBackColor = true;
            this.CaneclBt.Visible = false;
            // 
            // MessageTimer
            // 
            this.MessageTimer.Tick += new System.EventHandler(this.MessageTimer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(461, 82);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblsm
            // 
            this.lblsm.AutoSize = true;
            this.lblsm.Location = new System.Drawing.Point(36, 97);
            this.lblsm.Name = "lblsm";
            this.lblsm.Size = new System.Drawing.Size(167, 12);
            this.lblsm.TabIndex = 1;
            this.lblsm.Text = "正在将经济标转换为PDF文档，";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 130);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 2;
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CaneclBt;
            this.ClientSize = new System.Drawing.Size(459, 210);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblsm);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.CaneclBt);
            this.Controls.Add(this.MessageBar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.UpDownBt);
            this.ForeColor = System.Drawing.SystemColors.WindowText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "未来招投标制作工具";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MessageForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
