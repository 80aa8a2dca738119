/*
 * CA-lock check dialog. On Load it shows the optional message and calls ReadLock, which asks
 * Encryp.GetUnitName for the unit name and shows it. ReadLock sets btest when nothing was read and
 * enables OK only when a name was read. The user can retry with Refresh. OK closes with
 * DialogResult.OK only after a successful read, and the caller then takes the name from
 * GetUnitName. Set message before showing the form, since Load reads it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 检测CA锁：从CA锁读出单位名称，读到后才能确定
    /// </summary>
    public partial class OpenProject : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// 提示框的标题
        /// </summary>
        public string strcaption = "";
        /// <summary>
        /// 窗口上显示的说明
        /// </summary>
        public string message = "";
        /// <summary>
        /// 是否为试用状态：没有从CA锁读到单位名称时为true
        /// </summary>
        public bool btest = true;
        private string strUnitName = "";

        public OpenProject()
        {
            InitializeComponent();
            string filename = exepath + @"\Picture\Caption.ico";
            if (File.Exists(filename))
            {
                this.Icon = new Icon(filename);
            }
        }

        public void SetBackColor(Color backcolor)
        {
            this.BackColor = backcolor;
        }

        /// <summary>
        /// 设置单位类别的名称，如"招标代理"
        /// </summary>
        public void SetDwLB(string strdwlb)
        {
            // E.g. "招标代理" becomes "招标代理单位：".
            DwLBLabel.Text = strdwlb + "单位：";
        }

        /// <summary>
        /// 从CA锁读到的单位名称
        /// </summary>
        public string GetUnitName()
        {
            return strUnitName;
        }

        private void OpenProject_Load(object sender, EventArgs e)
        {
            // An empty message keeps the designer's default prompt.
            if (!string.IsNullOrEmpty(message))
                MessageLabel.Text = message;
            ReadLock();
        }

        /// <summary>
        /// 读CA锁。读到单位名称才允许确定
        /// </summary>
        private void ReadLock()
        {
            Cursor = Cursors.WaitCursor;
            string strunit = Encryp.GetUnitName();
            Cursor = Cursors.Default;
            // A null result is treated like an empty name, i.e. no lock found.
            strUnitName = strunit ?? "";
            btest = string.IsNullOrEmpty(strUnitName);
            UnitNameTB.Text = strUnitName;
            OKBt.Enabled = !btest;
            StateLabel.Text = btest ? "没有检测到CA锁，请插入CA锁后点击“重新检测”。" : "已检测到CA锁。";
        }

        private void RefreshBt_Click(object sender, EventArgs e)
        {
            ReadLock();
        }

        private void OKBt_Click(object sender, EventArgs e)
        {
            // Repeats the check already made by disabling OK, covering any path that clicks it
            // while btest is true.
            if (btest)
            {
                MessageBox.Show("没有检测到CA锁！", strcaption);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelBt_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
