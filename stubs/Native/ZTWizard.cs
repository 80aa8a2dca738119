using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZTWizard
{
    /// <summary>
    /// Stand-in for the window of ZTWizard.dll, the floating assistant (小助手): its text, its background (the first
    /// image of the theme folder, else a plain colour, drawn the less the higher the transparency) and its buttons
    /// 下一步 and 关闭. libZTWizard.so (ztwizard.c) calls the static members on the program's UI thread; the
    /// pressed button and the transparency stay in that library.
    /// </summary>
    internal class Assistant : Form
    {
        // one window per UI thread: a form belongs to the thread that made it
        [ThreadStatic]
        private static Assistant dlg;
        private string info = "";
        private Image back;

        [DllImport("ZTWizard")]
        private static extern int SetPressBtn(int iPressBtn);

        [DllImport("ZTWizard")]
        private static extern int GetBakTransparent();

        private Assistant()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            Text = "小助手";
            ClientSize = new Size(330, 160);
            BackColor = Color.White;
            Font = new Font("宋体", 9f);
            AddButton("下一步", 2, 160);
            AddButton("关闭", 0, 245);
        }

        private static Assistant Dlg
        {
            get
            {
                if (dlg == null || dlg.IsDisposed)
                {
                    dlg = new Assistant();
                }
                return dlg;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void AddButton(string text, int pressBtn, int x)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 125, 75, 25);
            button.BackColor = SystemColors.Control;
            button.Click += (s, e) => SetPressBtn(pressBtn);
            Controls.Add(button);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle all = ClientRectangle;
            if (back == null)
            {
                e.Graphics.FillRectangle(Brushes.Moccasin, all);
            }
            else
            {
                e.Graphics.DrawImage(back, all);
            }
            // the background fades into white as far as the transparency goes (0 none, 255 all)
            using (Brush fade = new SolidBrush(Color.FromArgb(GetBakTransparent(), BackColor)))
            {
                e.Graphics.FillRectangle(fade, all);
            }
            e.Graphics.DrawString(info, Font, Brushes.Black, new RectangleF(10, 10, all.Width - 20, all.Height - 50));
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, all.Width - 1, all.Height - 1);
        }

        private static void OpenAssistant(string imageDir, string info, int x, int y)
        {
            ChangedTheme(imageDir);
            ChangedInfo(info);
            SetDlgPosition(x, y);
            Dlg.Show();
        }

        private static void CloseAssistant()
        {
            Dlg.Hide();
        }

        private static void ChangedTheme(string imageDir)
        {
            string dir = imageDir.Replace('\\', '/');
            string[] images = { ".bmp", ".png", ".jpg", ".jpeg", ".gif" };
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f).FirstOrDefault(f => images.Contains(Path.GetExtension(f).ToLower())) : null;
            Dlg.back = file == null ? null : Image.FromFile(file);
            Repaint();
        }

        private static void ChangedInfo(string info)
        {
            Dlg.info = info;
            Repaint();
        }

        private static void SetDlgPosition(int x, int y)
        {
            Dlg.Location = new Point(x, y);
        }

        private static void Repaint()
        {
            Dlg.Invalidate();
        }
    }
}
