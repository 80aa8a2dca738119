/*
 * Shows a fixed dialog with two radio choices. When OK is clicked, it records the pick in index
 * and closes with DialogResult.OK. Callers call InitDY or InitZB to set the labels before showing
 * it, then read index afterwards. Closing by any other route leaves index untouched, so it stays 2
 * unless set earlier.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 打开工程时选择：开始新的答疑，或继续编辑当前文件
    /// </summary>
    public partial class SelectGcType : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);
        /// <summary>
        /// 选择结果：1为开始新的答疑（续建），2为继续编辑当前文件
        /// </summary>
        public int index = 2;

        public SelectGcType()
        {
            InitializeComponent();
            // The icon is optional: if Picture\Caption.ico is absent beside the executable, the
            // form keeps its default icon.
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
        /// 打开答疑文件时的选项
        /// </summary>
        public void InitDY()
        {
            NewRB.Text = "开始新一次答疑";
            ContinueRB.Text = "继续编辑本次答疑";
            ContinueRB.Checked = true;
        }

        /// <summary>
        /// 打开可以开始答疑的招标文件时的选项
        /// </summary>
        public void InitZB()
        {
            NewRB.Text = "开始答疑";
            ContinueRB.Text = "继续编辑招标文件";
            ContinueRB.Checked = true;
        }

        private void OKBt_Click(object sender, EventArgs e)
        {
            // With only two buttons in the group, anything other than NewRB being checked maps to
            // 2.
            index = NewRB.Checked ? 1 : 2;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
