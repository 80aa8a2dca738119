/*
 * Dialog that holds an auto-save interval in minutes in the MinutesUD numeric control, and uses
 * Picture\Caption.ico beside the executable as its icon when that file exists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 设置工程自动保存的时间间隔
    /// </summary>
    public partial class FrmAutoSaveRarProject : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// 自动保存的间隔（分钟）
        /// </summary>
        public int AutoSaveMinutes
        {
            get { return (int)MinutesUD.Value; }
            // Clamps into the control's range, because assigning an out-of-range Value to a
            // NumericUpDown throws; a value above Maximum is stored as Maximum.
            set { MinutesUD.Value = Math.Max(MinutesUD.Minimum, Math.Min(MinutesUD.Maximum, value)); }
        }

        public FrmAutoSaveRarProject()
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
