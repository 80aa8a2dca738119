// The program's BelleTix code uses the same progress window; this alias points it here.
global using MessageForm = JingJiBiao.MessageForm;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace JingJiBiao
{
    /// <summary>
    /// 进度窗口的总进度条与背景色
    /// </summary>
    public partial class MessageForm
    {
        /// <summary>
        /// 总进度条，第一次使用时放在进度条下方
        /// </summary>
        private System.Windows.Forms.ProgressBar TotalBar;

        /// <summary>
        /// Creates the bar on first use and reuses it after that, so every total-bar method goes
        /// through here. The bar takes MessageBar's left edge and size, sits 4 pixels below it and
        /// stays hidden until SetTotalProgressBarVisible(true).
        /// </summary>
        private System.Windows.Forms.ProgressBar GetTotalBar()
        {
            if (TotalBar == null)
            {
                TotalBar = new System.Windows.Forms.ProgressBar();
                // Anchored only to the bottom, the bar keeps its distance from the form's bottom
                // edge when the window is resized.
                TotalBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
                TotalBar.Location = new System.Drawing.Point(MessageBar.Left, MessageBar.Bottom + 4);
                TotalBar.Name = "TotalBar";
                TotalBar.Size = MessageBar.Size;
                TotalBar.Visible = false;
                this.Controls.Add(TotalBar);
            }
            return TotalBar;
        }

        /// <summary>
        /// 设置窗口背景色
        /// </summary>
        public void SetBackColor(Color backcolor)
        {
            this.BackColor = backcolor;
        }

        /// <summary>
        /// 显示或隐藏进度条
        /// </summary>
        public void SetProgressBarVisible(bool bvisible)
        {
            MessageBar.Visible = bvisible;
            // DoEvents lets pending paint messages run, so the change shows while a long job keeps
            // the UI thread busy.
            Application.DoEvents();
        }

        /// <summary>
        /// 显示或隐藏总进度条
        /// </summary>
        public void SetTotalProgressBarVisible(bool bvisible)
        {
            GetTotalBar().Visible = bvisible;
            Application.DoEvents();
        }

        /// <summary>
        /// 设置总进度条最大值
        /// </summary>
        public void SetTotalProgressBarMaxValue(int imax)
        {
            GetTotalBar().Maximum = imax;
        }

        /// <summary>
        /// 设置总进度条值，超过最大值时不变
        /// </summary>
        public void SetTotalProgreeBarValue(int icurrentva)
        {
            System.Windows.Forms.ProgressBar bar = GetTotalBar();
            // Values outside Minimum..Maximum are dropped without error instead of reaching the
            // Value setter, which would throw; with Maximum 10, a call with 11 leaves the bar
            // where it was.
            if (icurrentva >= bar.Minimum && icurrentva <= bar.Maximum)
                bar.Value = icurrentva;
            Application.DoEvents();
        }
    }
}
