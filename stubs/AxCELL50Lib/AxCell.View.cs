// Stand-in for the Cell50 spreadsheet ActiveX (AxCELL50Lib.AxCell): painting, mouse and keyboard, cell editor, pop-up menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        private static readonly Graphics Measure = Graphics.FromImage(new Bitmap(1, 1));
        private static readonly Dictionary<string, Font> FontCache = new Dictionary<string, Font>();
        private static HashSet<string> installed;
        private const int BarH = 18;

        #region fonts and colours
        private static string Family(string name)
        {
            if (installed == null) installed = new HashSet<string>(new InstalledFontCollection().Families.Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
            if (installed.Contains(name)) return name;
            string[] cjk = { "SimSun", "NSimSun", "WenQuanYi Zen Hei", "WenQuanYi Micro Hei", "Noto Sans CJK SC", "AR PL UMing CN" };
            return cjk.FirstOrDefault(installed.Contains) ?? FontFamily.GenericSansSerif.Name;
        }

        private Font FontOf(CellData d)
        {
            string name = d != null && d.Font >= 0 && d.Font < fonts.Count ? fonts[d.Font] : fonts[defFont];
            int size = d != null && d.Size > 0 ? d.Size : defSize;
            FontStyle st = FontStyle.Regular;
            int fs = d == null ? 0 : d.FStyle;
            if ((fs & 2) != 0) st |= FontStyle.Bold;
            if ((fs & 4) != 0) st |= FontStyle.Italic;
            if ((fs & 8) != 0) st |= FontStyle.Underline;
            if ((fs & 16) != 0) st |= FontStyle.Strikeout;
            string key = name + "|" + size + "|" + (int)st;
            Font f;
            if (!FontCache.TryGetValue(key, out f)) FontCache[key] = f = new Font(Family(name), size, st, GraphicsUnit.Point);
            return f;
        }

        private Color PaletteColor(int index, Color dflt) { return index >= 0 && index < palette.Count ? ColorTranslator.FromWin32(palette[index]) : dflt; }

        private static bool Wraps(CellData d) { return d != null && (d.Style == 2 || d.Style == 3 || (d.Align & 64) != 0); }

        private static string ColName(int c)
        {
            string s = "";
            for (; c > 0; c = (c - 1) / 26) s = (char)('A' + (c - 1) % 26) + s;
            return s;
        }
        #endregion

        #region layout
        private int TopH { get { return Sc.ShowTop ? Sc.RowH(0) : 0; } }

        private int SideW { get { return Sc.ShowSide ? Sc.ColW(0) : 0; } }

        private Rectangle Area { get { return new Rectangle(0, 0, Math.Max(0, ClientSize.Width - vs.Width), Math.Max(0, ClientSize.Height - (Sc.ShowLabel || Sc.ShowHScroll ? BarH : 0))); } }

        private int FixFirst { get { return Math.Max(1, Sc.Fix1); } }

        private int FixLast { get { return Sc.Fix2 >= 1 ? Math.Min(Sc.Fix2, Sc.Rows.Count - 1) : 0; } }

        private bool IsFixed(int r) { return r >= FixFirst && r <= FixLast; }

        private int BaseRow { get { return Math.Max(Sc.TopRow, FixLast + 1); } }

        private int Y(int r)
        {
            if (IsFixed(r)) return TopH + Enumerable.Range(FixFirst, r - FixFirst).Sum(Sc.RowH);
            int y = TopH + (FixLast >= FixFirst ? Enumerable.Range(FixFirst, FixLast - FixFirst + 1).Sum(Sc.RowH) : 0), b = BaseRow;
            return r >= b ? y + Enumerable.Range(b, r - b).Sum(Sc.RowH) : y - Enumerable.Range(r, b - r).Sum(Sc.RowH);
        }

        private int X(int c)
        {
            int b = Math.Max(1, Sc.LeftCol);
            return c >= b ? SideW + Enumerable.Range(b, c - b).Sum(Sc.ColW) : SideW - Enumerable.Range(c, b - c).Sum(Sc.ColW);
        }

        private List<int> VisRows()
        {
            List<int> rows = Enumerable.Range(FixFirst, Math.Max(0, FixLast - FixFirst + 1)).Where(r => Sc.RowH(r) > 0).ToList();
            int y = Y(BaseRow), bottom = Area.Bottom;
            for (int r = BaseRow; r < Sc.Rows.Count && y < bottom; r++)
            {
                if (Sc.RowH(r) == 0) continue;
                rows.Add(r);
                y += Sc.RowH(r);
            }
            return rows;
        }

        private List<int> VisCols()
        {
            List<int> cols = new List<int>();
            int x = SideW, right = Area.Right;
            for (int c = Math.Max(1, Sc.LeftCol); c < Sc.Cols.Count && x < right; c++)
            {
                if (Sc.ColW(c) == 0) continue;
                cols.Add(c);
                x += Sc.ColW(c);
            }
            return cols;
        }

        private Rectangle CellRect(int c, int r)
        {
            int[] m = Sc.MergeAt(c, r);
            if (m == null) return new Rectangle(X(c), Y(r), Sc.ColW(c), Sc.RowH(r));
            return new Rectangle(X(m[0]), Y(m[1]), Enumerable.Range(m[0], m[2] - m[0] + 1).Sum(Sc.ColW), Enumerable.Range(m[1], m[3] - m[1] + 1).Sum(Sc.RowH));
        }

        private void LayoutBars()
        {
            if (initializing) return;
            Rectangle a = Area;
            vs.SetBounds(ClientSize.Width - vs.Width, 0, vs.Width, a.Height);
            int tabsW = Sc.ShowLabel ? (Sc.ShowHScroll ? a.Width / 2 : a.Width) : 0;
            hs.Visible = Sc.ShowHScroll;
            hs.SetBounds(tabsW, a.Bottom, Math.Max(0, a.Width - tabsW), BarH);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutBars();
        }

        private void UpdateScroll()
        {
            int rows = Math.Max(1, VisRows().Count), cols = Math.Max(1, VisCols().Count);
            vs.Minimum = 1;
            vs.Maximum = Math.Max(1, Sc.Rows.Count - 1);
            vs.LargeChange = rows;
            vs.Value = Math.Max(1, Math.Min(Sc.TopRow, vs.Maximum));
            hs.Minimum = 1;
            hs.Maximum = Math.Max(1, Sc.Cols.Count - 1);
            hs.LargeChange = cols;
            hs.Value = Math.Max(1, Math.Min(Sc.LeftCol, hs.Maximum));
        }
        #endregion

        #region painting
        protected override void OnPaint(PaintEventArgs pe)
        {
            dirty = false;
            Graphics g = pe.Graphics;
            SheetData sh = Sc;
            sh.TopRow = Math.Max(1, Math.Min(sh.TopRow, sh.Rows.Count - 1));
            sh.LeftCol = Math.Max(1, Math.Min(sh.LeftCol, sh.Cols.Count - 1));
            UpdateScroll();
            g.Clear(BackColor);
            Rectangle area = Area;
            List<int> rows = VisRows(), cols = VisCols();
            g.SetClip(new Rectangle(SideW, TopH, Math.Max(0, area.Width - SideW), Math.Max(0, area.Height - TopH)));
            HashSet<int[]> done = new HashSet<int[]>();
            foreach (int r in rows)
            {
                foreach (int c in cols)
                {
                    int[] m = sh.MergeAt(c, r);
                    if (m != null && !done.Add(m)) continue;
                    int c0 = m == null ? c : m[0], r0 = m == null ? r : m[1];
                    PaintCell(g, sh.Get(c0, r0, false), CellRect(c, r));
                }
            }
            if (sh.SelMode == 2 && curRow < sh.Rows.Count && !sh.Rows[curRow].Hidden)
            {
                using (SolidBrush b = new SolidBrush(Color.FromArgb(40, SystemColors.Highlight)))
                    g.FillRectangle(b, SideW, Y(curRow), area.Width, sh.RowH(curRow));
            }
            if (Focused || tb.Focused)
            {
                Rectangle cr = CellRect(curCol, curRow);
                using (Pen p = new Pen(Color.Black, 2))
                    g.DrawRectangle(p, cr.X + 1, cr.Y + 1, cr.Width - 2, cr.Height - 2);
            }
            g.ResetClip();
            PaintLabels(g, rows, cols, area);
            PaintTabs(g, area);
        }

        private void PaintCell(Graphics g, CellData d, Rectangle rc)
        {
            if (rc.Width <= 0 || rc.Height <= 0) return;
            Color back = d == null ? BackColor : d.Back >= 0 ? PaletteColor(d.Back, BackColor) : d.Input == 5 ? ColorTranslator.FromWin32(RdonlyCellColor) : BackColor;
            using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, rc);
            g.DrawLine(Pens.LightGray, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            g.DrawLine(Pens.LightGray, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
            if (d == null) return;
            if (d.Border > 0)
            {
                using (Pen p = new Pen(PaletteColor(d.BColor, Color.Black), d.Border > 2 ? 2 : 1))
                    g.DrawRectangle(p, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            }
            if (d.Style == 3) g.DrawLine(Pens.Black, rc.Left + 2, rc.Bottom - 2, rc.Right - 3, rc.Bottom - 2);
            Rectangle tr = Rectangle.Inflate(rc, -2, -1);
            string text = Text(d);
            if (d.Input == 3)
            {
                ControlPaint.DrawCheckBox(g, tr.X, tr.Y + (tr.Height - 13) / 2, 13, 13, text == "1" ? ButtonState.Checked : ButtonState.Normal);
                return;
            }
            if (d.Input == 4)
            {
                ControlPaint.DrawButton(g, tr, ButtonState.Normal);
                TextRenderer.DrawText(g, text, FontOf(d), tr, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                return;
            }
            using (StringFormat sf = Format(d))
            using (SolidBrush fb = new SolidBrush(PaletteColor(d.Fore, ForeColor)))
                g.DrawString(text, FontOf(d), fb, tr, sf);
        }

        private static StringFormat Format(CellData d)
        {
            StringFormat sf = new StringFormat();
            int a = d.Align;
            sf.Alignment = (a & 4) != 0 ? StringAlignment.Center : (a & 2) != 0 ? StringAlignment.Far : (a & 1) != 0 ? StringAlignment.Near : d.N.HasValue ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = (a & 8) != 0 ? StringAlignment.Near : (a & 16) != 0 ? StringAlignment.Far : StringAlignment.Center;
            if (!Wraps(d)) sf.FormatFlags |= StringFormatFlags.NoWrap;
            sf.Trimming = StringTrimming.Character;
            return sf;
        }

        private void PaintLabels(Graphics g, List<int> rows, List<int> cols, Rectangle area)
        {
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap })
            {
                if (TopH > 0)
                {
                    g.SetClip(new Rectangle(SideW, 0, Math.Max(0, area.Width - SideW), TopH));
                    HashSet<int[]> done = new HashSet<int[]>();
                    foreach (int c in cols)
                    {
                        int[] m = Sc.MergeAt(c, 0);
                        if (m != null && !done.Add(m)) continue;
                        Rectangle rc = new Rectangle(X(m == null ? c : m[0]), 0, m == null ? Sc.ColW(c) : Enumerable.Range(m[0], m[2] - m[0] + 1).Sum(Sc.ColW), TopH);
                        CellData d = Sc.Get(m == null ? c : m[0], 0, false);
                        Label(g, rc, Text(d) == "" ? ColName(c) : Text(d), FontOf(d), sf);
                    }
                }
                if (SideW > 0)
                {
                    g.SetClip(new Rectangle(0, TopH, SideW, Math.Max(0, area.Height - TopH)));
                    foreach (int r in rows)
                    {
                        CellData d = Sc.Get(0, r, false);
                        Label(g, new Rectangle(0, Y(r), SideW, Sc.RowH(r)), Text(d) == "" ? r.ToString() : Text(d), FontOf(d), sf);
                    }
                }
                g.ResetClip();
                if (TopH > 0 && SideW > 0) Label(g, new Rectangle(0, 0, SideW, TopH), "", Font, sf);
            }
        }

        private static void Label(Graphics g, Rectangle rc, string text, Font f, StringFormat sf)
        {
            g.FillRectangle(SystemBrushes.Control, rc);
            g.DrawRectangle(SystemPens.ControlDark, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            g.DrawString(text, f, SystemBrushes.ControlText, rc, sf);
        }

        private void PaintTabs(Graphics g, Rectangle area)
        {
            tabRects.Clear();
            if (!Sc.ShowLabel) return;
            int x = 2, limit = Sc.ShowHScroll ? hs.Left : area.Width;
            g.FillRectangle(SystemBrushes.Control, 0, area.Bottom, limit, BarH);
            for (int i = 0; i < sheets.Count; i++)
            {
                int w = (int)Measure.MeasureString(sheets[i].Label, Font).Width + 12;
                Rectangle rc = new Rectangle(x, area.Bottom, w, BarH - 1);
                tabRects.Add(rc);
                if (x < limit)
                {
                    g.FillRectangle(i == cur ? Brushes.White : SystemBrushes.Control, rc);
                    g.DrawRectangle(SystemPens.ControlDark, rc);
                    TextRenderer.DrawText(g, sheets[i].Label, Font, rc, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                x += w;
            }
        }
        #endregion

        #region mouse
        // area: 0 cell, 1 sheet tab (col = sheet), 2 top label, 3 side label, -1 none
        private int HitTest(Point p, out int col, out int row)
        {
            col = row = -1;
            for (int i = 0; i < tabRects.Count; i++)
            {
                if (tabRects[i].Contains(p)) { col = i; return 1; }
            }
            if (!Area.Contains(p)) return -1;
            foreach (int c in VisCols()) if (p.X >= X(c) && p.X < X(c) + Sc.ColW(c)) col = c;
            foreach (int r in VisRows()) if (p.Y >= Y(r) && p.Y < Y(r) + Sc.RowH(r)) row = r;
            if (p.Y < TopH) return col > 0 ? 2 : -1;
            if (p.X < SideW) return row > 0 ? 3 : -1;
            return col > 0 && row > 0 ? 0 : -1;
        }

        private int ColBorderAt(Point p)
        {
            if (p.Y >= TopH) return -1;
            foreach (int c in VisCols()) if (Math.Abs(p.X - (X(c) + Sc.ColW(c))) <= 3) return c;
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            EndEdit(true);
            int col, row, hit = HitTest(e.Location, out col, out row);
            if (e.Button == MouseButtons.Left && ColBorderAt(e.Location) > 0)
            {
                _DCell2000Events_AllowSizeColEvent ev = new _DCell2000Events_AllowSizeColEvent(ColBorderAt(e.Location));
                AllowSizeCol?.Invoke(this, ev);
                if (ev.approve != 0) sizingCol = ev.col;
                return;
            }
            if (hit == 1)
            {
                SetCurSheet(col);
            }
            else if (hit == 0 || hit == 2 || hit == 3)
            {
                SelectCell(hit == 3 ? curCol : col, hit == 2 ? curRow : row);
                CellData d = Sc.Get(curCol, curRow, false);
                if (hit == 0 && e.Button == MouseButtons.Left && d != null)
                {
                    if (d.Input == 3) ToggleCheck();
                    else if (d.Input == 4) ButtonCellClicked?.Invoke(this, new _DCell2000Events_ButtonCellClickedEvent(curCol, curRow));
                    else if (d.Drop != null) BeginEdit(null);
                }
            }
            if (e.Button == MouseButtons.Right && hit >= 0) ShowMenu(hit == 1 ? 1 : hit == 0 ? 0 : hit, e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (sizingCol > 0)
            {
                Sc.Cols[sizingCol].W = Math.Max(2, e.X - X(sizingCol));
                Changed();
            }
            Cursor = sizingCol > 0 || ColBorderAt(e.Location) > 0 ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            sizingCol = -1;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int col, row, hit = HitTest(e.Location, out col, out row);
            if (hit == 0) BeginEdit(null);
            else if (hit == 2 && AllowDbClickTopLabel) SetColWidth(1, GetColBestWidth(col), col, cur);
            else if (hit == 3 && AllowDbClickSideLabel) SetRowHeight(1, GetRowBestHeight(row), row, cur);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            EndEdit(true);
            Sc.TopRow = Math.Max(1, Math.Min(Sc.Rows.Count - 1, Sc.TopRow - e.Delta / 40));
            Changed();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }

        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        #endregion

        #region keyboard
        protected override bool IsInputKey(Keys keyData)
        {
            Keys k = keyData & Keys.KeyCode;
            return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || k == Keys.Enter || k == Keys.Tab || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            KeyDownEvent?.Invoke(this, new _DCell2000Events_KeyDownEvent((int)e.KeyCode, (e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0)));
            if (editing) return;
            switch (e.KeyCode)
            {
                case Keys.Up: MoveCell(0, -1); break;
                case Keys.Down: MoveCell(0, 1); break;
                case Keys.Left: MoveCell(-1, 0); break;
                case Keys.Right: case Keys.Tab: MoveCell(1, 0); break;
                case Keys.Enter: MoveCell(CurCellMoveDir == 2 ? 1 : 0, CurCellMoveDir == 1 ? 1 : 0); break;
                case Keys.F2: BeginEdit(null); break;
                case Keys.Space: if (Sc.Get(curCol, curRow, false)?.Input == 3) { ToggleCheck(); e.SuppressKeyPress = true; } break;
                case Keys.Delete: DeleteCurrent(); break;
                case Keys.C: if (e.Control) Clipboard.SetText(GetCellString(curCol, curRow, cur) == "" ? " " : GetCellString(curCol, curRow, cur)); break;
                case Keys.V: if (e.Control) Paste(); break;
            }
            if (e.Control) e.SuppressKeyPress = true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!editing && !char.IsControl(e.KeyChar)) BeginEdit(e.KeyChar.ToString());
        }

        private void MoveCell(int dc, int dr)
        {
            int[] m = Sc.MergeAt(curCol, curRow);
            int c = m == null ? curCol : dc > 0 ? m[2] : m[0], r = m == null ? curRow : dr > 0 ? m[3] : m[1];
            do
            {
                c += dc;
                r += dr;
            }
            while (c >= 1 && r >= 1 && c < Sc.Cols.Count && r < Sc.Rows.Count && (Sc.RowH(r) == 0 || Sc.ColW(c) == 0));
            if (c < 1 || r < 1 || c >= Sc.Cols.Count || r >= Sc.Rows.Count) return;
            m = Sc.MergeAt(c, r);
            SelectCell(m == null ? c : m[0], m == null ? r : m[1]);
        }

        private void SelectCell(int col, int row)
        {
            if (col < 1 || row < 1 || col >= Sc.Cols.Count || row >= Sc.Rows.Count) return;
            int oc = curCol, or = curRow;
            curCol = col;
            curRow = row;
            if (!IsFixed(row))
            {
                if (row < BaseRow) Sc.TopRow = row;
                while (Y(row) + Sc.RowH(row) > Area.Bottom && Sc.TopRow < row) Sc.TopRow++;
            }
            if (col < Sc.LeftCol) Sc.LeftCol = col;
            while (X(col) + Sc.ColW(col) > Area.Right && Sc.LeftCol < col) Sc.LeftCol++;
            Changed();
            if (oc != col || or != row) SelChanged?.Invoke(this, new _DCell2000Events_SelChangedEvent(oc, or, col, row));
        }

        private void ClampCurrent()
        {
            curCol = Math.Max(1, Math.Min(curCol, Sc.Cols.Count - 1));
            curRow = Math.Max(1, Math.Min(curRow, Sc.Rows.Count - 1));
        }

        private void ToggleCheck()
        {
            CellData d = Sc.Get(curCol, curRow, true);
            d.T = Text(d) == "1" ? "0" : "1";
            d.N = null;
            Changed();
            CheckCellChanged?.Invoke(this, new _DCell2000Events_CheckCellChangedEvent(curCol, curRow));
        }

        private void DeleteCurrent()
        {
            CellData d = Sc.Get(curCol, curRow, false);
            if (d == null || d.Input == 5 || d.Input == 4) return;
            _DCell2000Events_AllowDelCellEvent ev = new _DCell2000Events_AllowDelCellEvent(curCol, curRow);
            AllowDelCell?.Invoke(this, ev);
            if (ev.approve == 0) return;
            d.T = "";
            d.N = null;
            Changed();
        }

        /// <summary>Pastes tab/line separated clipboard text from the current cell on; read-only cells are skipped, the sheet does not grow.</summary>
        private void Paste()
        {
            if (!Clipboard.ContainsText()) return;
            string[] lines = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('\t');
                for (int j = 0; j < parts.Length; j++)
                {
                    CellData d = Sc.Get(curCol + j, curRow + i, true);
                    if (d != null && d.Input != 5 && d.Input != 4) Store(d, parts[j]);
                }
            }
            Changed();
        }
        #endregion

        #region editing
        private static void Store(CellData d, string text)
        {
            double v;
            if ((d.NumType == 1 || d.Input == 2) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                d.N = v;
                d.T = null;
            }
            else
            {
                d.T = text;
                d.N = null;
            }
        }

        private void BeginEdit(string first)
        {
            if (editing) return;
            CellData d = Sc.Get(curCol, curRow, false);
            if (d != null && (d.Input == 3 || d.Input == 4 || d.Input == 5)) return;
            _DCell2000Events_AllowEditCellEvent ev = new _DCell2000Events_AllowEditCellEvent(curCol, curRow);
            AllowEditCell?.Invoke(this, ev);
            if (ev.approve == 0) return;
            Rectangle rc = Rectangle.Intersect(CellRect(curCol, curRow), Area);
            editing = true;
            if (d != null && d.Drop != null)
            {
                filling = true;
                cb.Items.Clear();
                cb.Items.AddRange(d.Drop.Split('\n').Where(s => s != "").ToArray());
                cb.Font = FontOf(d);
                cb.Bounds = rc;
                cb.SelectedItem = Text(d);
                filling = false;
                cb.Visible = true;
                cb.Focus();
                cb.DroppedDown = true;
                return;
            }
            tb.Font = FontOf(d);
            tb.Multiline = Wraps(d);
            tb.Bounds = Rectangle.Inflate(rc, -2, -2);
            tb.Text = first ?? Text(d);
            tb.Visible = true;
            tb.Focus();
            tb.SelectionStart = tb.Text.Length;
        }

        private void EndEdit(bool commit)
        {
            if (!editing || cb.Visible) return;
            editing = false;
            tb.Visible = false;
            if (commit) Commit(tb.Text);
            if (ContainsFocus) Focus();
            Changed();
        }

        /// <summary>Stores the typed text, then raises EditFinish: approve = 0 restores the old content, a changed text is stored instead.</summary>
        private void Commit(string text)
        {
            CellData d = Sc.Get(curCol, curRow, true);
            if (d == null) return;
            double v;
            if (d.Input == 2 && text != "" && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            string oldT = d.T;
            double? oldN = d.N;
            Store(d, text);
            _DCell2000Events_EditFinishEvent ev = new _DCell2000Events_EditFinishEvent(text);
            EditFinish?.Invoke(this, ev);
            if (ev.approve == 0)
            {
                d.T = oldT;
                d.N = oldN;
            }
            else if (ev.text != text)
            {
                Store(d, ev.text ?? "");
            }
        }

        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            KeyDownEvent?.Invoke(this, new _DCell2000Events_KeyDownEvent((int)e.KeyCode, (e.Shift ? 1 : 0) | (e.Control ? 2 : 0) | (e.Alt ? 4 : 0)));
            if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Enter && !(tb.Multiline && e.Alt)))
            {
                e.SuppressKeyPress = true;
                EndEdit(e.KeyCode == Keys.Enter);
                if (e.KeyCode == Keys.Enter) MoveCell(CurCellMoveDir == 2 ? 1 : 0, CurCellMoveDir == 1 ? 1 : 0);
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !tb.Multiline)
            {
                EndEdit(true);
                MoveCell(0, e.KeyCode == Keys.Up ? -1 : 1);
            }
        }

        private void DropChosen()
        {
            if (filling || !cb.Visible) return;
            cb.Visible = false;
            editing = false;
            CellData d = Sc.Get(curCol, curRow, true);
            if (d != null && cb.SelectedItem != null)
            {
                Store(d, cb.SelectedItem.ToString());
                DropCellSelected?.Invoke(this, new _DCell2000Events_DropCellSelectedEvent(curCol, curRow));
            }
            Focus();
            Changed();
        }
        #endregion

        #region pop-up menu
        private void ShowMenu(int section, Point p)
        {
            popItems.Clear();
            MenuStart?.Invoke(this, new _DCell2000Events_MenuStartEvent(section));
            ContextMenuStrip menu = new ContextMenuStrip();
            if (section == 0 || section == 3)
            {
                string[] t = lcid == 1033 ? new[] { "Copy", "Paste", "Insert row", "Delete row" } : lcid == 1028 ? new[] { "複製", "貼上", "插入行", "刪除行" } : new[] { "复制", "粘贴", "插入行", "删除行" };
                int[] ids = { 1018, 1021, 1019, 1020 };
                for (int i = 0; i < 4; i++) AddItem(menu, ids[i], t[i], 0);
            }
            if (menu.Items.Count > 0 && popItems.Count > 0) menu.Items.Add(new ToolStripSeparator());
            foreach (Tuple<int, string, int> it in popItems) AddItem(menu, it.Item1, it.Item2, it.Item3);
            if (menu.Items.Count > 0) menu.Show(this, p);
        }

        private void AddItem(ContextMenuStrip menu, int id, string text, int flag)
        {
            ToolStripItem item = menu.Items.Add(text);
            item.Enabled = flag == 0;
            item.Click += (s, e) => RunMenu(id);
        }

        /// <summary>Raises MenuCommand; copy and paste are done here, insert/delete row only when nobody handles MenuCommand.</summary>
        private void RunMenu(int id)
        {
            bool handled = MenuCommand != null;
            MenuCommand?.Invoke(this, new _DCell2000Events_MenuCommandEvent(id));
            if (id == 1018) Clipboard.SetText(GetCellString(curCol, curRow, cur) == "" ? " " : GetCellString(curCol, curRow, cur));
            else if (id == 1021) Paste();
            else if (id == 1019 && !handled) InsertRow(curRow, 1, cur);
            else if (id == 1020 && !handled) DeleteRow(curRow, 1, cur);
        }
        #endregion
    }
}
