// Stand-in for the DSOFramer ActiveX control that hosts Word inside a form (AxDSOFramer.AxFramerControl).
// Word is not here: the control keeps which document file is open, shows its name, saves a copy of
// it and closes it. ActiveDocument is the open file as a document of the Word stand-in.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxDSOFramer
{
    /// <summary>
    /// Derives from Control instead of AxHost, so OcxState below is a plain stored property that
    /// nothing reads, whereas on AxHost setting OcxState loads the designer-saved state into the
    /// ActiveX control.
    /// </summary>
    public class AxFramerControl : Control, ISupportInitialize
    {
        private string documentPath;
        private object activeDocument;

        public AxFramerControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        /// <summary>
        /// 设计器保存的控件状态（可为空，不使用）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        /// <summary>
        /// Menubar and Titlebar are plain stored values that nothing reads here, so setting them
        /// changes nothing on screen, whereas on the DSOFramer control they show or hide its menu
        /// bar and title bar.
        /// </summary>
        public bool Menubar { get; set; }

        public bool Titlebar { get; set; }

        /// <summary>
        /// 打开的文档（Word 文档对象），没有打开时为 null
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object ActiveDocument
        {
            get
            {
                if (activeDocument == null && documentPath != null)
                {
                    activeDocument = new Microsoft.Office.Interop.Word.DocumentClass(documentPath);
                }
                return activeDocument;
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike AxHost, whose EndInit completes
        /// the initialization it began and creates the hosted ActiveX control when it can.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// 打开文档文件；文件不存在时抛出异常
        /// </summary>
        public void Open(object document, object readOnly, object progId, object webUsername, object webPassword)
        {
            // Here readOnly, progId, webUsername and webPassword are ignored and only an existing
            // local file opens, while the DSOFramer control passes the document, which may be a
            // URL, to its Office server to open.
            string path = LocalPath(Convert.ToString(document));
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("文件不存在", path);
            }
            Close();
            documentPath = path;
            Invalidate();
        }

        /// <summary>
        /// 把打开的文档保存到 saveAsDocument（同一文件时不需复制）
        /// </summary>
        public void Save(object saveAsDocument, object overwriteExisting)
        {
            if (documentPath == null)
            {
                throw new InvalidOperationException("没有打开的文档");
            }
            // Saving to the path that is already open writes nothing in this stub, since no editor
            // holds changes, whereas DSOFramer has the hosted application save the document with
            // its edits.
            string target = saveAsDocument == null ? documentPath : LocalPath(Convert.ToString(saveAsDocument));
            if (Path.GetFullPath(target) == Path.GetFullPath(documentPath))
            {
                return;
            }
            File.Copy(documentPath, target, overwriteExisting is bool && (bool)overwriteExisting);
        }

        public void Close()
        {
            documentPath = null;
            activeDocument = null;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = documentPath == null ? "没有打开的文档" : "文档：" + Path.GetFileName(documentPath) + "\r\n位置：" + Path.GetDirectoryName(documentPath);
            Rectangle rc = ClientRectangle;
            rc.Inflate(-10, -10);
            using (Brush br = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(text, Font, br, rc);
            }
        }

        private static string LocalPath(string path)
        {
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            return path;
        }
    }
}
