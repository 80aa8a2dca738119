/*
 * Modal dialog for entering a name. OK accepts the trimmed text only if it is non-empty and has no
 * invalid file-name character, stores it in shuoming and closes with DialogResult.OK. Cancel
 * closes with DialogResult.Cancel and leaves shuoming unchanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 输入一个名称（如模板名称）
    /// </summary>
    public partial class InputFileName : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// 输入的名称
        /// </summary>
        public string shuoming = "";

        public InputFileName()
        {
            InitializeComponent();
            string filename = exepath + @"\Picture\Caption.ico";
            if (File.Exists(filename))
            {
                this.Icon = new Icon(filename);
            }
        }

        /// <summary>
        /// 设置窗口标题和提示文字
        /// </summary>
        public void SetTitleAndLabel(string strtitle, string strlabel)
        {
            this.Text = strtitle;
            NameLabel.Text = strlabel;
        }

        private void OKBt_Click(object sender, EventArgs e)
        {
            string strname = NameTB.Text.Trim();
            if (strname == "")
            {
                MessageBox.Show("名称不能为空！", this.Text);
                return;
            }
            // Rejects any character that is invalid in a file name, e.g. "a/b". The message lists
            // the common ones, but the check covers every character GetInvalidFileNameChars
            // returns.
            if (strname.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("名称中不能含有\\ / : * ? \" < > |等字符！", this.Text);
                return;
            }
            shuoming = strname;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
