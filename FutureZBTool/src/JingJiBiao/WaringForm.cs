/*
 * A read-only warning list dialog: callers fill the public dataGridView1, then show it.
 */
using System;
using System.Windows.Forms;

namespace JingJiBiao
{
    /// <summary>
    /// 符合性检查的警告信息列表
    /// </summary>
    public partial class WaringForm : Form
    {
        public WaringForm()
        {
            InitializeComponent();
        }
    }
}
