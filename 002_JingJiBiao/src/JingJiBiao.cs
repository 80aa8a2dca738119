/*
 * Loads an old and a new pair of input files into the dictionaries dicOld and dicNew and then
 * passes a cell-file path to CheckVariable. It also turns coded option values into readable text:
 * ReChangeDict rewrites two keys in both dictionaries, and ProcessJiaoNa expands a bit-flag number
 * into payment-method names. MessageForm is a topmost dialog that the caller drives through its
 * progress and message methods. Those methods pump the message queue so the dialog repaints during
 * long work on the UI thread. ShowErrorMessage reuses the same dialog as a modal box with a single
 * button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using AxCELL50Lib;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Threading;
using System.Security.Cryptography;

namespace JingJiBiao
{
    public partial class JingJiBiaoForm : Form
    {
        //每个说明书分项信息结构
        public struct Value
        {
            public string type;
            public string str;
            public string shuoming;
        }

        /// <summary>
        /// Rewrites the ShiGongHZ and TechPFLX entries of both dictionaries from numeric codes to
        /// display text. A missing key is skipped, and a code with no matching case keeps its
        /// original string.
        /// </summary>
        void ReChangeDict()
        {            
            Value tmpvalue;
            if (dicOld.ContainsKey("ShiGongHZ"))
            {
                // Value is a struct, so tmpvalue is a copy. Changing its str does not touch the
                // dictionary until the copy is written back by the Remove/Add pair below.
                tmpvalue = dicOld["ShiGongHZ"];
                if (dicOld["ShiGongHZ"].str == "0")
                {
                    tmpvalue.str = "直接取平均分";
                }
                if (dicOld["ShiGongHZ"].str == "1")
                {
                    tmpvalue.str = "去掉评委最高分最低分以后取平均分";
                }
                dicOld.Remove("ShiGongHZ");
                dicOld.Add("ShiGongHZ", tmpvalue);
            }
            if (dicNew.ContainsKey("ShiGongHZ"))
            {
                tmpvalue = dicNew["ShiGongHZ"];
                if (dicNew["ShiGongHZ"].str == "0")
                {
                    tmpvalue.str = "直接取平均分";
                }
                if (dicNew["ShiGongHZ"].str == "1")
                {
                    tmpvalue.str = "去掉评委最高分最低分以后取平均分";
                }
                dicNew.Remove("ShiGongHZ");
                dicNew.Add("ShiGongHZ", tmpvalue);
            }                        
            //0:分项符合性评审 2:直接打分 3:标书符合性评审 6:分档打分
            if (dicOld.ContainsKey("TechPFLX"))
            {
                tmpvalue = dicOld["TechPFLX"];
                switch (tmpvalue.str)
                { 
                    case "0":
                        tmpvalue.str = "分项符合性评审";
                        break;
                    case "2":
                        tmpvalue.str = "直接打分";
                        break;
                    case "3":
                        tmpvalue.str = "标书符合性评审";
                        break;
                    case "6":
                        tmpvalue.str = "分档打分";
                        break;
                    default:
                        break;
                }
                dicOld.Remove("TechPFLX");
                dicOld.Add("TechPFLX", tmpvalue);
            }
            if (dicNew.ContainsKey("TechPFLX"))
            {
                tmpvalue = dicNew["TechPFLX"];
                switch (tmpvalue.str)
                {
                    case "0":
                        tmpvalue.str = "分项符合性评审";
                        break;
                    case "2":
                        tmpvalue.str = "直接打分";
                        break;
                    case "3":
                        tmpvalue.str = "标书符合性评审";
                        break;
                    case "6":
                        tmpvalue.str = "分档打分";
                        break;
                    default:
                        break;
                }
                dicNew.Remove("TechPFLX");
                dicNew.Add("TechPFLX", tmpvalue);
            }            
        }

        //缴纳方式解码 ProcessJiaoNa
        private string ProcessJiaoNa(string strnum)
        {
            string str = "";
            // Both the empty string and "0" mean no method selected and give an empty result.
            if (strnum == "" || strnum == "0")
            {
                return str;
            }

            int ti = 0;
            // If strnum is not an integer, TryParse leaves ti at 0 and every check below fails, so
            // the result is empty.
            Int32.TryParse(strnum, out ti);

            //表示现金、银行本票、银行汇票、转帐支票、电汇、保函、其他
            string[] strJiaoNaFSValue = { "现金", "银行本票", "银行汇票", "转帐支票", "电汇", "保函", "其他" };

            // Each bit from 64 down to 1 selects one name, and the name is prepended. The result
            // therefore reads from lowest bit to highest, with no separator. Example: strnum "5"
            // matches bit 4, giving "银行汇票" with ti at 1. Bit 1 then prepends "现金", giving
            // "现金银行汇票".
            if (ti >= 64) { str = strJiaoNaFSValue[6] + str; ti -= 64; }
            if (ti >= 32) { str = strJiaoNaFSValue[5] + str; ti -= 32; }
            if (ti >= 16) { str = strJiaoNaFSValue[4] + str; ti -= 16; }
            if (ti >= 8) { str = strJiaoNaFSValue[3] + str; ti -= 8; }
            if (ti >= 4) { str = strJiaoNaFSValue[2] + str; ti -= 4; }
            if (ti >= 2) { str = strJiaoNaFSValue[1] + str; ti -= 2; }
            if (ti >= 1) { str = strJiaoNaFSValue[0] + str; ti -= 1; }
            return str;
        }

        

        public void CompareXmlFile(string stroldblkfilepath, string strnewblkfilepath, string stroldjjbfilepath, string strnewjjbfilepath, string strcellfilepath)
        {
            // Each of the four input paths is checked in turn. The first missing one is reported
            // and ends the method. strcellfilepath is not checked here.
            if (!File.Exists(stroldblkfilepath))
            {
                MessageBox.Show(stroldblkfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }
            if (!File.Exists(strnewblkfilepath))
            {
                MessageBox.Show(strnewblkfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }
            if (!File.Exists(stroldjjbfilepath))
            {
                MessageBox.Show(stroldjjbfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }
            if (!File.Exists(strnewjjbfilepath))
            {
                MessageBox.Show(strnewjjbfilepath + " 文件不存在，请确认!!", "变量库信息检查", MessageBoxButtons.OK);
                return;
            }
            // The && operators short-circuit, so the loads run in this order: old XML, new XML,
            // old bid file, new bid file. Loading stops at the first one that returns false, and
            // CheckVariable runs only when all four succeed.
            if (SaveXMLtoDic(stroldblkfilepath, dicOld) && SaveXMLtoDic(strnewblkfilepath, dicNew) && SaveBstoDic(stroldjjbfilepath, dicOld) && SaveBstoDic(strnewjjbfilepath, dicNew))
            {
                CheckVariable(strcellfilepath);
            }
        }

        ///// <summary>
        ///// 清理所有正在使用的资源。
        ///// </summary>
        ///// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer created a container, so it is disposed only
            // when present and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        ///// <summary>
        ///// 设计器支持所需的方法 - 不要
        ///// 使用代码编辑器修改此方法的内容。
        ///// </summary>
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

        #endregion

        private struct dic_rcj
        {
            public string strmcggxh;
            public string strdw;
            public string strdj;
        }

        private struct valfywj
        {
            public string strmc;
            public string strje;
            public string strzgj;
        }

    }

    public class MessageForm : Form
    {
        public MessageForm()
        {
            InitializeComponent();
            // exepath is set by its field initializer, which runs before this constructor body.
            // That is why it already holds the executable's folder here. Both images are optional
            // and are used only if the file exists.
            String filename1 = exepath + "\\Picture\\file1.ico";
            if (File.Exists(filename1))
            {
                System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(filename1);
                this.Icon = icon;
            }
            filename1 = exepath + "\\Picture\\MessageForm.bmp";
            if (File.Exists(filename1))
            {
                System.Drawing.Image picture = System.Drawing.Image.FromFile(filename1);
                this.pictureBox1.Image = picture;
            }
            TopMost = true;
            isxiangxi = false;
        }
        /// <summary>
        /// The folder of the running executable. Every image path in this form is built from it
        /// plus a Picture subfolder.
        /// </summary>
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// True when the dialog is in its tall, detailed layout. UpDownBt_Click flips it.
        /// </summary>
        public bool isxiangxi = false;

        /// <summary>
        /// True only between ShowErrorMessage and the next progress or message call.
        /// MessageForm_Load reads it to decide whether to reset the button to "取消".
        /// </summary>
        private bool isokbt = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button UpDownBt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar MessageBar;
        private System.Windows.Forms.Button CaneclBt;
        private System.Windows.Forms.Timer MessageTimer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblsm;
        private System.Windows.Forms.Label label2;

        private void MessageForm_Load(object sender, EventArgs e)
        {
            String filename1 = exepath + "\\Picture\\down.png";
            if (File.Exists(filename1))
            {
                System.Drawing.Image picture = System.Drawing.Image.FromFile(filename1);
                this.UpDownBt.Image = picture;
            }
            filename1 = exepath + "\\Picture\\face.png";
            if (File.Exists(filename1))
            {
                System.Drawing.Image picture = System.Drawing.Image.FromFile(filename1);
                this.BackgroundImage = picture;
                this.BackgroundImageLayout = ImageLayout.Stretch;
            }
            // Load runs on first display. If that display comes from ShowErrorMessage, isokbt is
            // already true, and the "确定" text it set is kept.
            if (!isokbt)
            {
                this.CancelButton = this.CaneclBt;
                this.CaneclBt.Text = "取消";
            }

        }
        private void UpDownBt_Click(object sender, EventArgs e)
        {
            String filename1 = "";
            // The flag is toggled first, so the branch describes the new state. Collapsing sets
            // the height to 200 with the up arrow, and expanding sets it to 350 with the down
            // arrow.
            isxiangxi = !isxiangxi;
            if (!isxiangxi)
            {
                filename1 = exepath + "\\Picture\\up.png";
                this.Height = 200;
            }
            else
            {
                filename1 = exepath + "\\Picture\\down.png";
                this.Height = 350;
            }
            if (File.Exists(filename1))
            {
                System.Drawing.Image picture = System.Drawing.Image.FromFile(filename1);
                this.UpDownBt.Image = picture;
            }
        }


        public bool SetProgressBarMaxValue(int imax)
        {
            MessageBar.Maximum = imax;

            return true;
        }

        /// <summary>
        /// Values above Maximum are ignored. Callers must keep the value at or above the bar's
        /// Minimum, because ProgressBar.Value rejects a lower one with ArgumentOutOfRangeException.
        /// </summary>
        public void SetProgreeBarValue(int icurrentva)
        {
            if (icurrentva <= MessageBar.Maximum)
            {
                MessageBar.Value = icurrentva;
            }
        }

        public void SetProgressBarIncrement(int iincrement, string strmessage)
        {
            // The step is applied only if the new value stays strictly below Maximum, and a
            // skipped step also leaves the message text unchanged. Example: with Value 90 and
            // Maximum 100, an increment of 10 is skipped. SetProgressbarMax then fills the bar.
            if (MessageBar.Value + iincrement < MessageBar.Maximum)
            {
                isokbt = false;
                label2.Text = strmessage;
                MessageBar.Value = MessageBar.Value + iincrement;
                // DoEvents processes pending messages so the label and bar repaint while the
                // caller keeps the UI thread busy.
                Application.DoEvents();
            }
        }

        public void SetProgressbarMax()
        {
            MessageBar.Value = MessageBar.Maximum;
            Application.DoEvents();
        }

        public void SetMessage(string strmessage)
        {
            isokbt = false;
            label2.Text = strmessage;
            MessageBar.Focus();
            Application.DoEvents();
        }

        public void ShowErrorMessage(string strmessage)
        {
            // Switches the dialog into error mode. The message goes into lblsm, the bar is
            // cleared, and the button is relabelled "确定", shown, and made the AcceptButton.
            isokbt = true;
            lblsm.Text = strmessage;
            this.SetProgreeBarValue(0);
            // ShowDialog throws InvalidOperationException on a form that is already visible, so
            // the form is hidden before it is reopened modally.
            this.Visible = false;
            this.CaneclBt.Text = "确定";
            this.CaneclBt.Visible = true;
            this.AcceptButton = this.CaneclBt;
            // CaneclBt's DialogResult is Cancel, so pressing the button, Enter or Escape closes
            // this modal call.
            this.ShowDialog();
        }

        private void RichText_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Forces a repaint and processes pending messages on each timer tick.
        /// </summary>
        private void MessageTimer_Tick(object sender, EventArgs e)
        {
            this.Refresh();
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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

    //数据库日志
    public enum LogType
    {
        /// <summary>
        /// Each member has an explicit integer, so stored or compared numeric values stay fixed if
        /// members are reordered.
        /// </summary>
        Trace = 0,
        Warning = 1,
        Error = 2,
        SQL = 3
    }

    //tb_Dwgc_xxb结构
    public struct TBDwGcXx
    {
        public int dwXh;
        public string Dwgcbh;
        public string Dwgcmc;
        public string Gcmc;
        public string Zylb;
        public string SoftName;
        public string DogNum;
        /// <summary>
        /// The money fields use decimal, which keeps decimal amounts exact where float or double
        /// would round them.
        /// </summary>
        public decimal Je;
        public decimal Zgj;
        public decimal AqwmFee;
        public decimal GuiFee;
        public int FywjMxCount;
    }

}
