using System.ComponentModel;
using System.Windows.Forms;

namespace BelleTix
{
    partial class XinXiKu
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XinXiKu));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.OKBt = new System.Windows.Forms.Button();
            this.CancelBt = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.PBar = new System.Windows.Forms.ProgressBar();
            this.InputTB = new System.Windows.Forms.TextBox();
            this.Find = new System.Windows.Forms.Button();
            this.MessageLB = new System.Windows.Forms.Label();
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.XinXiTable = new System.Windows.Forms.DataGridView();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.XinXiCB = new System.Windows.Forms.ComboBox();
            this.NextStepBt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 587);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "刷新信息库";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // OKBt
            // 
            this.OKBt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBt.Location = new System.Drawing.Point(694, 587);
            this.OKBt.Name = "OKBt";
            this.OKBt.Size = new System.Drawing.Size(75, 23);
            this.OKBt.TabIndex = 2;
            this.OKBt.Text = "确定";
            this.OKBt.UseVisualStyleBackColor = true;
            this.OKBt.Click += new System.EventHandler(this.button2_Click);
            // 
            // CancelBt
            // 
            this.CancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBt.Location = new System.Drawing.Point(775, 587);
            this.CancelBt.Name = "CancelBt";
            this.CancelBt.Size = new System.Drawing.Size(75, 23);
            this.CancelBt.TabIndex = 3;
            this.CancelBt.Text = "取消";
            this.CancelBt.UseVisualStyleBackColor = true;
            this.CancelBt.Click += new System.EventHandler(this.button3_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "支点.bmp");
            this.imageList1.Images.SetKeyName(1, "总结点.bmp");
            // 
            // PBar
            // 
            this.PBar.Location = new System.Drawing.Point(112, 593);
            this.PBar.Name = "PBar";
            this.PBar.Size = new System.Drawing.Size(359, 17);
            this.PBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.PBar.TabIndex = 0;
            // 
            // InputTB
            // 
            this.InputTB.Location = new System.Drawing.Point(235, 12);
            this.InputTB.Name = "InputTB";
            this.InputTB.Size = new System.Drawing.Size(210, 21);
            this.InputTB.TabIndex = 1;
            this.InputTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XinXiTable_KeyDown);
            // 
            // Find
            // 
            this.Find.Location = new System.Drawing.Point(465, 12);
            this.Find.Name = "Find";
            this.Find.Size = new System.Drawing.Size(54, 23);
            this.Find.TabIndex = 12;
            this.Find.Text = "搜索";
            this.Find.UseVisualStyleBackColor = true;
            this.Find.Click += new System.EventHandler(this.Find_Click);
            // 
            // MessageLB
            // 
            this.MessageLB.AutoSize = true;
            this.MessageLB.Location = new System.Drawing.Point(406, 33);
            this.MessageLB.Name = "MessageLB";
            this.MessageLB.Size = new System.Drawing.Size(0, 12);
            this.MessageLB.TabIndex = 14;
            // 
            // Timer
            // 
            this.Timer.Interval = 1000;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // XinXiTable
            // 
            this.XinXiTable.AllowUserToAddRows = false;
            this.XinXiTable.AllowUserToDeleteRows = false;
            this.XinXiTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.XinXiTable.BackgroundColor = System.Drawing.Color.White;
            this.XinXiTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.XinXiTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column2,
            this.Column3});
            this.XinXiTable.EnableHeadersVisualStyles = false;
            this.XinXiTable.Location = new System.Drawing.Point(15, 48);
            this.XinXiTable.Name = "XinXiTable";
            this.XinXiTable.RowHeadersVisible = false;
            this.XinXiTable.RowTemplate.Height = 23;
            this.XinXiTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.XinXiTable.ShowEditingIcon = false;
            this.XinXiTable.Size = new System.Drawing.Size(839, 517);
            this.XinXiTable.TabIndex = 18;
            this.XinXiTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.XinXiTable_CellValueChanged);
            this.XinXiTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.XinXiTable_CellClick);
            this.XinXiTable.CurrentCellDirtyStateChanged += new System.EventHandler(this.XinXiTable_CurrentCellDirtyStateChanged);
            this.XinXiTable.Paint += new System.Windows.Forms.PaintEventHandler(this.XinXiTable_Paint);
            this.XinXiTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XinXiTable_KeyDown);
            // 
            // Column2
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            // 
            // XinXiCB
            // 
            this.XinXiCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.XinXiCB.FormattingEnabled = true;
            this.XinXiCB.Location = new System.Drawing.Point(15, 12);
            this.XinXiCB.Name = "XinXiCB";
            this.XinXiCB.Size = new System.Drawing.Size(200, 20);
            this.XinXiCB.TabIndex = 0;
            this.XinXiCB.MouseClick += new System.Windows.Forms.MouseEventHandler(this.XinXiCB_MouseClick);
            this.XinXiCB.SelectedIndexChanged += new System.EventHandler(this.XinXiCB_SelectedIndexChanged);
            // 
            // NextStepBt
            // 
            this.NextStepBt.Location = new System.Drawing.Point(525, 12);
            this.NextStepBt.Name = "NextStepBt";
            this.NextStepBt.Size = new System.Drawing.Size(54, 23);
            this.NextStepBt.TabIndex = 19;
            this.NextStepBt.Text = "下一条";
            this.NextStepBt.UseVisualStyleBackColor = true;
            this.NextStepBt.Click += new System.EventHandler(this.NextStepBt_Click);
            // 
            // XinXiKu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(248)))), ((int)(((byte)(252)))));
            this.CancelButton = this.CancelBt;
            this.ClientSize = new System.Drawing.Size(866, 622);
            this.Controls.Add(this.NextStepBt);
            this.Controls.Add(this.XinXiCB);
            this.Controls.Add(this.XinXiTable);
            this.Controls.Add(this.PBar);
            this.Controls.Add(this.MessageLB);
            this.Controls.Add(this.Find);
            this.Controls.Add(this.InputTB);
            this.Controls.Add(this.CancelBt);
            this.Controls.Add(this.OKBt);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XinXiKu";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "信息库";
            this.Load += new System.EventHandler(this.XinXiKu_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XinXiKu_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XinXiTable_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.XinXiTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button OKBt;
        private System.Windows.Forms.Button CancelBt;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox InputTB;
        private System.Windows.Forms.Button Find;
        private ProgressBar PBar;
        private Label MessageLB;
        private System.Windows.Forms.Timer Timer;
        private DataGridView XinXiTable;
        private ComboBox XinXiCB;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private Button NextStepBt;
    }
}
