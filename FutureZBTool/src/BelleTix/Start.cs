/*
 * Shows a borderless, centred splash form with a startup picture, a progress bar and a status
 * line. Callers drive it through setvalue (a percentage from 0 to 100) and setmessage. The real
 * ProgressBar and Label are never shown: they only hold the value, size, font and position, while
 * images and text are painted directly onto the panel and the picture box. PaitMessageBar draws
 * the bar from two pictures in the Picture folder next to the executable, and runs from setvalue,
 * the form's Paint handler and the panel's Paint handler. The file also declares SysState and
 * StateOfSys, which holds a single current state value.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelleTix
{
	/// <summary>
	/// Start 的摘要说明。
	/// </summary>
	public class Start : System.Windows.Forms.Form
	{
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// 系统启动进度条
        /// </summary>
        private System.Windows.Forms.ProgressBar MessageBar;
        /// <summary>
        /// 提示信息标签
        /// </summary>
        private System.Windows.Forms.Label message;
        /// <summary>
        /// 系统启动界面控件
        /// </summary>
        private System.Windows.Forms.PictureBox FlashBox;
        /// <summary>
        /// Surface for the image progress bar, placed one pixel right of MessageBar and one pixel
        /// narrower (x 54 and width 416, against 53 and 417).
        /// </summary>
        private System.Windows.Forms.Panel PBarPanel;
        /// <summary>
        /// 程序所在目录
        /// </summary>
        public string exepath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);

		//-----------------------------------------------------------------------------------
		// 功能：启动界面构造函数
		//-----------------------------------------------------------------------------------
		public Start()
		{
			// Must run first, because the controls it creates are used in the lines below.
			InitializeComponent();
			
			// Clears the designer text so Start_Paint draws nothing until setmessage is called.
			message.Text = "";
            string strPicFile = exepath + "\\Picture\\splash.png";
            // If the splash picture is absent, FlashBox keeps its white background with no image.
            if (System.IO.File.Exists(strPicFile))
            {
                // Image.FromFile keeps the file open while the image is in use.
                System.Drawing.Image pic = System.Drawing.Image.FromFile(FuncLib.LocalPath(strPicFile));
                FlashBox.Image = pic;
            }

            // The real bar and label stay hidden; progress and text are painted directly instead.
            MessageBar.Visible = false;
            // Makes Value a percentage, and gives PaitMessageBar its divisor.
            MessageBar.Maximum = 100;
            message.Visible = false;
            // Shown again only by PaitMessageBar, once both bar pictures are found.
            PBarPanel.Visible = false;
		}

		//---------------------------------------------------------------------------------------
		// 功能：设置进度条的当前进度
		// 参数：ivalue－当前进度百分比
		//---------------------------------------------------------------------------------------
		public void setvalue(int ivalue)
		{
            // Value must be between 0 and Maximum (100, set in the constructor), or ProgressBar
            // throws ArgumentOutOfRangeException.
            MessageBar.Value = ivalue;
            // Redraws the image bar at the new value at once, without waiting for a Paint event.
            PaitMessageBar();
        }

		//---------------------------------------------------------------------------------------
		// 功能：设置标签当前文本信息
		// 参数：ivalue－当前文本
		//---------------------------------------------------------------------------------------
		public void setmessage(string ivalue)
		{
			message.Text=ivalue;
            // Repaint first, then draw the text straight onto FlashBox, so the repaint does not
            // wipe the new text.
            this.Refresh();
            // FlashBox is docked to fill the form at 0,0, so the label's form coordinates also
            // place the text correctly on the picture box.
            Graphics g = Graphics.FromHwnd(FlashBox.Handle);
            g.DrawString(ivalue, message.Font, new SolidBrush(Color.Black), new PointF(message.Left, message.Top));
        }

		//-----------------------------------------------------------------------------------
		// 功能：刷新进度条
		// 参数：sender－
		//		 e－
		//-----------------------------------------------------------------------------------
		private void Start_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{	
            // Draws on FlashBox rather than through e.Graphics, because the docked picture box
            // covers the whole form surface.
            Graphics g = Graphics.FromHwnd(FlashBox.Handle);
            PaitMessageBar();
            // Before setmessage is first called, the text is the empty string set in the
            // constructor, so nothing visible is drawn.
            g.DrawString(message.Text, message.Font, new SolidBrush(Color.Black), new PointF(message.Left, message.Top));
        }

        public void PaitMessageBar()
        {
            string strBackPicFile = exepath + "\\Picture\\ProgressBack.png";
            string strFrontPicFile = exepath + "\\Picture\\ProgreeFront.png"; 

            // The image bar is drawn only when both pictures exist; otherwise nothing is drawn and
            // MessageBar stays hidden.
            if (System.IO.File.Exists(strBackPicFile))
            {
                if (System.IO.File.Exists(strFrontPicFile))
                {
                    MessageBar.Visible = false;
                    PBarPanel.Visible = true;

                    //得到绘图对象
                    Graphics gpanel = Graphics.FromHwnd(PBarPanel.Handle);

                    // The length comes from the hidden MessageBar, which follows its anchors when
                    // the form is resized.
                    int iwidth = MessageBar.Width;    //进度条的长度
                    // Width of the filled part, using integer division. With Value 50, width 417
                    // and Maximum 100: 50*417/100 = 208 pixels.
                    int ifinish = (MessageBar.Value * iwidth) / MessageBar.Maximum; //进度条的当前进度
                    // Both pictures are loaded again from disk on every call.
                    System.Drawing.Image pic1 = System.Drawing.Image.FromFile(FuncLib.LocalPath(strBackPicFile)); //进度条的背景图
                    System.Drawing.Image pic2 = System.Drawing.Image.FromFile(FuncLib.LocalPath(strFrontPicFile)); //进度条的前景图

                    // The background is drawn at full width first, then the foreground over it up
                    // to the finished width.
                    gpanel.DrawImage(pic1, 0, 0, iwidth, MessageBar.Height);
                    // At Value 0, ifinish is 0 and only the background shows; at 100, the
                    // foreground covers the full width.
                    gpanel.DrawImage(pic2, 0, 0, ifinish, MessageBar.Height);
                }
            }
            // Processes any pending paint of the picture box before returning.
            FlashBox.Update();
        }

        private void FlashBox_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Invalidating the panel also runs this, so the bar is drawn again after it has been
        /// covered or exposed.
        /// </summary>
        private void PBarPanel_Paint(object sender, PaintEventArgs e)
        {
            // Redraws the image bar whenever the panel is invalidated, so it is not lost.
            PaitMessageBar();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components is only set if the designer adds components that need it; otherwise
                // it stays null.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // Base disposal releases the child controls and the form's window handle.
            base.Dispose( disposing );
        }

    	#region Windows 窗体设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Start));
            this.MessageBar = new System.Windows.Forms.ProgressBar();
            this.message = new System.Windows.Forms.Label();
            this.FlashBox = new System.Windows.Forms.PictureBox();
            this.PBarPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.FlashBox)).BeginInit();
            this.SuspendLayout();
            // 
            // MessageBar
            // 
            this.MessageBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MessageBar.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MessageBar.ForeColor = System.Drawing.SystemColors.Menu;
            this.MessageBar.Location = new System.Drawing.Point(53, 202);
            this.MessageBar.Name = "MessageBar";
            this.MessageBar.Size = new System.Drawing.Size(417, 15);
            this.MessageBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.MessageBar.TabIndex = 0;
            this.MessageBar.UseWaitCursor = true;
            // 
            // message
            // 
            this.message.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.message.AutoSize = true;
            this.message.BackColor = System.Drawing.Color.Transparent;
            this.message.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.message.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.message.Location = new System.Drawing.Point(63, 226);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(35, 16);
            this.message.TabIndex = 1;
            this.message.Text = "mss";
            this.message.UseWaitCursor = true;
            // 
            // FlashBox
            // 
            this.FlashBox.BackColor = System.Drawing.Color.White;
            this.FlashBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlashBox.Location = new System.Drawing.Point(0, 0);
            this.FlashBox.Name = "FlashBox";
            this.FlashBox.Size = new System.Drawing.Size(528, 325);
            this.FlashBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FlashBox.TabIndex = 2;
            this.FlashBox.TabStop = false;
            this.FlashBox.UseWaitCursor = true;
            this.FlashBox.Paint += new System.Windows.Forms.PaintEventHandler(this.FlashBox_Paint);
            // 
            // PBarPanel
            // 
            this.PBarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.PBarPanel.Location = new System.Drawing.Point(54, 202);
            this.PBarPanel.Name = "PBarPanel";
            this.PBarPanel.Size = new System.Drawing.Size(416, 15);
            this.PBarPanel.TabIndex = 3;
            this.PBarPanel.UseWaitCursor = true;
            this.PBarPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PBarPanel_Paint);
            // 
            // Start
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(528, 325);
            this.Controls.Add(this.PBarPanel);
            this.Controls.Add(this.message);
            this.Controls.Add(this.MessageBar);
            this.Controls.Add(this.FlashBox);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Start";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.UseWaitCursor = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Start_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.FlashBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

    }


    //状态枚举
    public enum SysState { XMGK, SCXM, HTGL, KCGL, CMGL, ZTBDL, HTLC, TDHTLC, JSGCHTLC, LFXMXJHTLC, GCJLHTLC, LDKCGLHTLC, PIFGCHTLC, CLOSED, CHECK, CNS, SIGN, BIAOSHU, DY, JJB, MAKE, OPENING, PBBF, WTS, ZBFL, KZJ, TUZHI, UPLOADZBFILE, ZGSC, Normal };
    /// <summary>
    /// 记录调用栈，用于在工程管理平台中记录区分当前状态，供能调用到本不相关的功能
    /// </summary>
    public class StateOfSys
    {
        /// <summary>
        /// A public field that other code can set freely; this class keeps no history of earlier
        /// values.
        /// </summary>
        public SysState CurrentState;

        public StateOfSys()
        {
            // A new instance always starts in XMGK.
            CurrentState = SysState.XMGK;
        }
    }
}
