// Stand-in for the MxDraw CAD viewer ActiveX control (AxMxDrawXLib.AxMxDrawX). No DWG reader is at
// hand, so the control only shows which drawing is open: its file name, folder and size (read when
// it was opened, as the viewer holds the drawing it loaded).
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxMxDrawXLib
{
    public class AxMxDrawX : Control, ISupportInitialize
    {
        private string fileName = "";
        private long fileLength;

        public AxMxDrawX()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        /// <summary>
        /// 设计器保存的控件状态（可为空，不使用）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// 打开图纸：记下文件并显示其名称；文件不存在时返回false
        /// </summary>
        public bool OpenDwgFile(string sFileName)
        {
            if (string.IsNullOrEmpty(sFileName))
            {
                return false;
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                sFileName = sFileName.Replace('\\', '/');
            }
            if (!File.Exists(sFileName))
            {
                return false;
            }
            fileName = sFileName;
            fileLength = new FileInfo(sFileName).Length;
            Invalidate();
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text;
            if (fileName == "")
            {
                text = "未打开图纸";
            }
            else
            {
                FileInfo fi = new FileInfo(fileName);
                text = "图纸：" + fi.Name + "\r\n位置：" + fi.DirectoryName + "\r\n大小：" + fileLength + " 字节";
            }
            Rectangle rc = ClientRectangle;
            rc.Inflate(-10, -10);
            using (Brush br = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(text, Font, br, rc);
            }
        }
    }
}
