/*
 * Loads a drawing file into the form's viewer control and returns the panel that hosts the viewer,
 * with the file path shown as the form title.
 */
using System;
using System.Windows.Forms;
using ZTBCommonLib;

namespace ViewnNTF
{
    public partial class CAD : Form
    {
        public CAD()
        {
            this.InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public Panel OpenCad(string strfile)
        {
            try
            {
                this.MXCADViewer.OpenDwgFile(strfile); //打开文件
            }
            catch (Exception localException)
            {
                // Open errors are only logged, not rethrown, so the panel is still returned and
                // titled with the path.
                LogClass.ExceptionLog(localException);
            }
            this.PN_CAD.Dock = DockStyle.Fill;
            this.PN_CAD.Update();
            this.Text = strfile;
            return this.PN_CAD;
        }
    }
}
