/*
 * A one-checkbox dialog. The caller sets AutoZD before showing it and reads it afterwards. Because
 * the property reads the checkbox directly, it holds the box's state even after Cancel. The
 * caption icon is loaded only when its file exists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 配置：目录树是否自动折叠
    /// </summary>
    public partial class Form_PZ : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// 是否自动折叠
        /// </summary>
        public bool AutoZD
        {
            get { return AutoZDCB.Checked; }
            set { AutoZDCB.Checked = value; }
        }

        public Form_PZ()
        {
            InitializeComponent();
            string filename = exepath + @"\Picture\Caption.ico";
            if (File.Exists(filename))
            {
                this.Icon = new Icon(filename);
            }
        }
    }
}
