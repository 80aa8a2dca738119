/*
 * A settings dialog for the step-box option, the theme and the background transparency. The
 * constructor fills its controls from the caller's current values, and the read-only properties
 * read those controls back after the dialog closes. The properties read the controls whether the
 * user pressed OK or Cancel, so the caller has to check the DialogResult itself. Whether the theme
 * list and the slider are enabled always follows the checkbox.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BelleTix
{
    /// <summary>
    /// 小助手设置：是否弹出步骤框、皮肤和背景透明度
    /// </summary>
    public partial class AssistantSetting : Form
    {
        public string exepath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// 是否弹出步骤框
        /// </summary>
        public bool ShowAssistant
        {
            get { return ShowAssistantCB.Checked; }
        }

        /// <summary>
        /// 选择的皮肤编号，从1开始
        /// </summary>
        public int ThemeIdx
        {
            // Turns the zero-based list position into the 1-based folder number: the second entry
            // becomes 2.
            get { return ThemeCB.SelectedIndex + 1; }
        }

        /// <summary>
        /// 选择的皮肤所在的目录（Picture\theme编号）
        /// </summary>
        public string ThemeDir
        {
            // With ThemeIdx 2 this gives the program folder followed by \Picture\theme2.
            get { return exepath + "\\Picture\\theme" + ThemeIdx; }
        }

        /// <summary>
        /// 背景透明度
        /// </summary>
        public int BakBakTransparent
        {
            get { return TransparentTrack.Value; }
        }

        public AssistantSetting(bool bShowAssistant, int iTheme, int iBakTransparent)
        {
            InitializeComponent();
            string filename = exepath + @"\Picture\Caption.ico";
            if (File.Exists(filename))
            {
                this.Icon = new Icon(filename);
            }
            ShowAssistantCB.Checked = bShowAssistant;
            // One entry per Picture\themeN folder; at least theme 1 is always offered.
            int icount = 1;
            // The scan stops at the first gap. With theme2 and theme3 present and theme4 missing,
            // icount is 3. If theme2 is missing, only theme 1 is offered even when theme3 exists.
            while (Directory.Exists(exepath + "\\Picture\\theme" + (icount + 1)))
                icount++;
            for (int i = 1; i <= icount; i++)
                ThemeCB.Items.Add("皮肤" + i);
            // An out-of-range theme number selects the first entry. For example, iTheme 5 with
            // three themes gives index 0.
            ThemeCB.SelectedIndex = (iTheme >= 1 && iTheme <= icount) ? iTheme - 1 : 0;
            // The value is clamped to the slider's range, so 300 becomes 255 and -5 becomes 0.
            TransparentTrack.Value = Math.Max(TransparentTrack.Minimum, Math.Min(TransparentTrack.Maximum, iBakTransparent));
            // Called directly because setting Checked to its current value raises no
            // CheckedChanged event. Without this call, the enabled state would not match an
            // initial false.
            ShowAssistantCB_CheckedChanged(null, null);
        }

        private void ShowAssistantCB_CheckedChanged(object sender, EventArgs e)
        {
            ThemeCB.Enabled = ShowAssistantCB.Checked;
            TransparentTrack.Enabled = ShowAssistantCB.Checked;
        }
    }
}
