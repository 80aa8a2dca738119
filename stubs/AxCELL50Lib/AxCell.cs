// Stand-in for AxCELL50Lib.AxCell, the commercial Cell50 spreadsheet ActiveX control, which cannot be had here.
// Written from this program's calls: a WinForms grid with several sheets of text/number cells, formats, merges,
// row and column sizes, insert/delete, editing and the events the program handles. Its files (.cll) use this
// stand-in's own XML format (see AxCell.Files.cs); PDF export uses iTextSharp.LGPLv2.Core, Excel export EPPlus.
// Conventions taken from the callers: row 0 is the top label row and column 0 the side label column, data starts
// at row 1 and column 1; a "mode" argument of 0 means 0.1 mm, 1 means pixels; colours and fonts are indexes into
// the control's palette and font table (FindColorIndex, FindFontIndex). Login grants and checks nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace AxCELL50Lib
{
    internal class CellData
    {
        public string T;
        public double? N;
        public int Align, NumType, Input, Style, Font = -1, Size, FStyle, Back = -1, Fore = -1, Border, BColor;
        public string Tip, Drop;
        public int DropStyle;
    }

    internal class RowInfo
    {
        public int H = -1;
        public bool Hidden;
        public Dictionary<int, CellData> C = new Dictionary<int, CellData>();
    }

    internal class ColInfo
    {
        public int W = -1;
        public bool Hidden;
    }

    internal class SheetData
    {
        public string Label;
        public List<RowInfo> Rows = new List<RowInfo>();
        public List<ColInfo> Cols = new List<ColInfo>();
        public List<int[]> Merges = new List<int[]>();      // col1, row1, col2, row2
        public int DefRowH = 20, DefColW = 80, Fix1 = -1, Fix2 = -1, SelMode, Orient, PaperW = 2100, PaperH = 2970, TopRow = 1, LeftCol = 1;
        public int[] Margin = { 100, 100, 100, 100 };       // left, top, right, bottom in 0.1 mm
        public bool ShowTop = true, ShowSide = true, ShowLabel = true, ShowHScroll = true, PageBreak = true;

        public SheetData(string label, int rows, int cols)
        {
            Label = label;
            Resize(rows, cols);
        }

        public void Resize(int rows, int cols)
        {
            rows = Math.Max(1, rows);
            cols = Math.Max(1, cols);
            while (Rows.Count < rows) Rows.Add(new RowInfo());
            if (Rows.Count > rows) Rows.RemoveRange(rows, Rows.Count - rows);
            while (Cols.Count < cols) Cols.Add(new ColInfo());
            if (Cols.Count > cols)
            {
                Cols.RemoveRange(cols, Cols.Count - cols);
                foreach (RowInfo r in Rows)
                {
                    foreach (int c in r.C.Keys.Where(k => k >= cols).ToList()) r.C.Remove(c);
                }
            }
            foreach (int[] m in Merges)
            {
                m[2] = Math.Min(m[2], cols - 1);
                m[3] = Math.Min(m[3], rows - 1);
            }
            Merges.RemoveAll(m => m[0] > m[2] || m[1] > m[3] || (m[0] == m[2] && m[1] == m[3]));
        }

        public int RowH(int r) { return r < 0 || r >= Rows.Count || Rows[r].Hidden ? 0 : Rows[r].H >= 0 ? Rows[r].H : (r == 0 ? 20 : DefRowH); }
        public int ColW(int c) { return c < 0 || c >= Cols.Count || Cols[c].Hidden ? 0 : Cols[c].W >= 0 ? Cols[c].W : (c == 0 ? 40 : DefColW); }
        public int[] MergeAt(int c, int r) { return Merges.Find(m => c >= m[0] && c <= m[2] && r >= m[1] && r <= m[3]); }

        public CellData Get(int c, int r, bool create)
        {
            if (r < 0 || r >= Rows.Count || c < 0 || c >= Cols.Count) return null;
            CellData d;
            if (!Rows[r].C.TryGetValue(c, out d) && create) Rows[r].C[c] = d = new CellData();
            return d;
        }
    }

    [ToolboxItem(true)]
    public partial class AxCell : Control, ISupportInitialize
    {
        private List<SheetData> sheets = new List<SheetData>();
        private List<int> palette = new List<int> { 0x000000, 0xFFFFFF, 0x0000FF, 0x00FF00, 0xFF0000, 0x00FFFF, 0xFF00FF, 0xFFFF00, 0xC0C0C0, 0x808080 };
        private List<string> fonts = new List<string> { "宋体" };
        private List<Tuple<int, string, int>> popItems = new List<Tuple<int, string, int>>();
        private int cur, curCol = 1, curRow = 1, defFont, defSize = 9, lcid = 2052, sizingCol = -1;
        private bool dirty, editing, initializing, filling;
        private VScrollBar vs = new VScrollBar();
        private HScrollBar hs = new HScrollBar();
        private TextBox tb = new TextBox();
        private ComboBox cb = new ComboBox();
        private List<Rectangle> tabRects = new List<Rectangle>();

        public AxCell()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            BackColor = Color.White;
            sheets.Add(NewSheet(0));
            tb.Visible = false;
            tb.BorderStyle = BorderStyle.None;
            tb.KeyDown += EditorKeyDown;
            tb.LostFocus += (s, e) => EndEdit(true);
            cb.Visible = false;
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.SelectedIndexChanged += (s, e) => DropChosen();
            cb.DropDownClosed += (s, e) => { if (cb.Visible) BeginInvoke((MethodInvoker)delegate { cb.Visible = false; editing = false; }); };
            vs.Scroll += (s, e) => { Sc.TopRow = Math.Max(1, vs.Value); Changed(); };
            hs.Scroll += (s, e) => { Sc.LeftCol = Math.Max(1, hs.Value); Changed(); };
            Controls.AddRange(new Control[] { tb, cb, vs, hs });
        }

        #region designer
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { initializing = true; }

        public void EndInit() { initializing = false; LayoutBars(); }
        #endregion

        #region events
        public event _DCell2000Events_EditFinishEventHandler EditFinish;
        public event _DCell2000Events_SelChangedEventHandler SelChanged;
        public event _DCell2000Events_KeyDownEventHandler KeyDownEvent;
        public event _DCell2000Events_AllowDelCellEventHandler AllowDelCell;
        public event _DCell2000Events_AllowSizeColEventHandler AllowSizeCol;
        public event _DCell2000Events_AllowEditCellEventHandler AllowEditCell;
        public event _DCell2000Events_MenuStartEventHandler MenuStart;
        public event _DCell2000Events_MenuCommandEventHandler MenuCommand;
        public event _DCell2000Events_ButtonCellClickedEventHandler ButtonCellClicked;
        public event _DCell2000Events_CheckCellChangedEventHandler CheckCellChanged;
        public event _DCell2000Events_DropCellSelectedEventHandler DropCellSelected;
        #endregion

        #region properties
        public int WndBkColor { get { return ColorTranslator.ToWin32(BackColor); } set { BackColor = ColorTranslator.FromWin32(value); } }
        public int RdonlyCellColor { get; set; } = 0xF0F0F0;
        public bool AllowDbClickSideLabel { get; set; } = true;
        public bool AllowDbClickTopLabel { get; set; } = true;
        public bool AllowDragdrop { get; set; } = true;
        public bool AllowExtend { get; set; } = true;
        /// <summary>Where Enter moves the current cell: 0 stays, 1 down, 2 right.</summary>
        public int CurCellMoveDir { get; set; } = 1;
        public int ExtendPaste { get; set; }
        #endregion

        private SheetData Sc { get { return sheets[cur]; } }

        private SheetData Sh(int sheet) { return sheet >= 0 && sheet < sheets.Count ? sheets[sheet] : null; }

        private SheetData NewSheet(int n) { return new SheetData("Sheet" + (n + 1), 21, 11); }

        private CellData Cell(int col, int row, int sheet, bool create)
        {
            SheetData sh = Sh(sheet);
            return sh == null ? null : sh.Get(col, row, create);
        }

        private void Changed()
        {
            if (!dirty)
            {
                dirty = true;
                Invalidate();
            }
        }

        internal static string Text(CellData d)
        {
            return d == null ? "" : d.N.HasValue ? Math.Round(d.N.Value, 10).ToString("0.##########", CultureInfo.InvariantCulture) : d.T ?? "";
        }

        private static int ToPx(int mode, int v) { return mode == 0 ? (int)Math.Round(v * 96.0 / 254) : v; }

        private static int FromPx(int mode, int v) { return mode == 0 ? (int)Math.Round(v * 254.0 / 96) : v; }

        #region licence, language
        /// <summary>Registration call of the original control: grants and checks nothing here.</summary>
        public void Login(string company, string user, string serial)
        {
        }

        /// <summary>Language of the control's own menu items: 2052 simplified Chinese, 1028 traditional, 1033 English.</summary>
        public void LocalizeControl(int lcid)
        {
            this.lcid = lcid;
        }
        #endregion

        #region sheets
        public int GetTotalSheets() { return sheets.Count; }

        public int GetCurSheet() { return cur; }

        public void SetCurSheet(int sheet)
        {
            if (Sh(sheet) == null || sheet == cur) return;
            EndEdit(true);
            cur = sheet;
            curCol = Math.Min(curCol, Math.Max(1, Sc.Cols.Count - 1));
            curRow = Math.Min(curRow, Math.Max(1, Sc.Rows.Count - 1));
            Changed();
        }

        /// <summary>Inserts count blank sheets before index; the first new sheet becomes current.</summary>
        public void InsertSheet(int index, int count)
        {
            EndEdit(true);
            index = Math.Max(0, Math.Min(index, sheets.Count));
            for (int i = 0; i < count; i++) sheets.Insert(index + i, NewSheet(sheets.Count));
            cur = index;
            curCol = curRow = 1;
            Changed();
        }

        public void DeleteSheet(int index, int count)
        {
            if (Sh(index) == null) return;
            EndEdit(false);
            sheets.RemoveRange(index, Math.Min(count, sheets.Count - index));
            if (sheets.Count == 0) sheets.Add(NewSheet(0));
            cur = Math.Min(cur, sheets.Count - 1);
            Changed();
        }

        public string GetSheetLabel(int sheet) { SheetData sh = Sh(sheet); return sh == null ? "" : sh.Label; }

        public void SetSheetLabel(int sheet, string label) { SheetData sh = Sh(sheet); if (sh != null) { sh.Label = label; Changed(); } }

        /// <summary>Clears every sheet: one blank sheet remains.</summary>
        public void ResetContent()
        {
            EndEdit(false);
            sheets.Clear();
            sheets.Add(NewSheet(0));
            cur = 0;
            curCol = curRow = 1;
            Changed();
        }

        /// <summary>Closes the open file. OpenFile reads the whole file, so the grid keeps what it shows.</summary>
        public void closefile() { }
        #endregion

        #region rows and columns
        public int GetRows(int sheet) { SheetData sh = Sh(sheet); return sh == null ? 0 : sh.Rows.Count; }

        public int GetCols(int sheet) { SheetData sh = Sh(sheet); return sh == null ? 0 : sh.Cols.Count; }

        /// <summary>Row count including the top label row 0.</summary>
        public void SetRows(int rows, int sheet) { SheetData sh = Sh(sheet); if (sh != null) { sh.Resize(rows, sh.Cols.Count); ClampCurrent(); Changed(); } }

        /// <summary>Column count including the side label column 0.</summary>
        public void SetCols(int cols, int sheet) { SheetData sh = Sh(sheet); if (sh != null) { sh.Resize(sh.Rows.Count, cols); ClampCurrent(); Changed(); } }

        /// <summary>Inserts count rows before row (row may equal the row count: append); cells below move down.</summary>
        public void InsertRow(int row, int count, int sheet)
        {
            SheetData sh = Sh(sheet);
            if (sh == null || count <= 0) return;
            row = Math.Max(1, Math.Min(row, sh.Rows.Count));
            for (int i = 0; i < count; i++) sh.Rows.Insert(row, new RowInfo());
            foreach (int[] m in sh.Merges)
            {
                if (m[1] >= row) m[1] += count;
                if (m[3] >= row) m[3] += count;
            }
            Changed();
        }

        /// <summary>Deletes count rows from row on (row 0 stays); cells below move up, merges shrink or go.</summary>
        public void DeleteRow(int row, int count, int sheet)
        {
            SheetData sh = Sh(sheet);
            if (sh == null || row < 1 || row >= sh.Rows.Count) return;
            count = Math.Min(count, sh.Rows.Count - row);
            if (count <= 0) return;
            EndEdit(false);
            sh.Rows.RemoveRange(row, count);
            int end = row + count;
            foreach (int[] m in sh.Merges)
            {
                m[1] = m[1] < row ? m[1] : m[1] >= end ? m[1] - count : row;
                m[3] = m[3] < row ? m[3] : m[3] >= end ? m[3] - count : row - 1;
            }
            sh.Merges.RemoveAll(m => m[1] > m[3] || (m[0] == m[2] && m[1] == m[3]));
            ClampCurrent();
            Changed();
        }

        public void SetColWidth(int mode, int width, int col, int sheet)
        {
            SheetData sh = Sh(sheet);
            if (sh == null || col < 0 || col >= sh.Cols.Count) return;
            sh.Cols[col].W = Math.Max(0, ToPx(mode, width));
            Changed();
        }

        public int GetColWidth(int mode, int col, int sheet) { SheetData sh = Sh(sheet); return sh == null ? 0 : FromPx(mode, sh.ColW(col)); }

        public void SetRowHeight(int mode, int height, int row, int sheet)
        {
            SheetData sh = Sh(sheet);
            if (sh == null || row < 0 || row >= sh.Rows.Count) return;
            sh.Rows[row].H = Math.Max(0, ToPx(mode, height));
            Changed();
        }

        public int GetRowHeight(int mode, int row, int sheet) { SheetData sh = Sh(sheet); return sh == null ? 0 : FromPx(mode, sh.RowH(row)); }

        /// <summary>Height that row default-sized rows get from now on.</summary>
        public void SetDefaultRowHeight(int sheet, int mode, int height) { SheetData sh = Sh(sheet); if (sh != null) { sh.DefRowH = Math.Max(1, ToPx(mode, height)); Changed(); } }

        /// <summary>Pixel height that shows every cell of the row on the current sheet.</summary>
        public int GetRowBestHeight(int row)
        {
            SheetData sh = Sc;
            if (row < 0 || row >= sh.Rows.Count) return 0;
            int best = 0;
            foreach (KeyValuePair<int, CellData> kv in sh.Rows[row].C)
            {
                string text = Text(kv.Value);
                if (text == "" || kv.Key >= sh.Cols.Count) continue;
                int[] m = sh.MergeAt(kv.Key, row);
                if (m != null && m[1] != m[3]) continue;
                int w = m == null ? sh.ColW(kv.Key) : Enumerable.Range(m[0], m[2] - m[0] + 1).Sum(c => sh.ColW(c));
                SizeF sz = Wraps(kv.Value) ? Measure.MeasureString(text, FontOf(kv.Value), Math.Max(1, w - 4)) : Measure.MeasureString(text, FontOf(kv.Value));
                best = Math.Max(best, (int)Math.Ceiling(sz.Height) + 6);
            }
            return best == 0 ? sh.DefRowH : best;
        }

        /// <summary>Pixel width that shows the text of every cell of the column on the current sheet in one line.</summary>
        public int GetColBestWidth(int col)
        {
            SheetData sh = Sc;
            int best = 0;
            for (int r = 0; r < sh.Rows.Count; r++)
            {
                CellData d = sh.Get(col, r, false);
                string text = Text(d);
                if (text == "" || sh.MergeAt(col, r) != null) continue;
                best = Math.Max(best, (int)Math.Ceiling(Measure.MeasureString(text, FontOf(d)).Width) + 8);
            }
            return best == 0 ? sh.ColW(col) : best;
        }

        public void SetRowHidden(int row1, int row2) { HideRows(row1, row2, true); }

        public void SetRowUnhidden(int row1, int row2) { HideRows(row1, row2, false); }

        private void HideRows(int row1, int row2, bool hide)
        {
            for (int r = Math.Max(0, row1); r <= row2 && r < Sc.Rows.Count; r++) Sc.Rows[r].Hidden = hide;
            Changed();
        }

        public bool IsRowHidden(int row, int sheet) { SheetData sh = Sh(sheet); return sh != null && row >= 0 && row < sh.Rows.Count && sh.Rows[row].Hidden; }

        public void SetColHidden(int col1, int col2) { HideCols(col1, col2, true); }

        public void SetColUnhidden(int col1, int col2) { HideCols(col1, col2, false); }

        private void HideCols(int col1, int col2, bool hide)
        {
            for (int c = Math.Max(0, col1); c <= col2 && c < Sc.Cols.Count; c++) Sc.Cols[c].Hidden = hide;
            Changed();
        }

        public bool IsColHidden(int col, int sheet) { SheetData sh = Sh(sheet); return sh != null && col >= 0 && col < sh.Cols.Count && sh.Cols[col].Hidden; }

        /// <summary>Rows row1..row2 (row 0 is always the label row) stay at the top while scrolling.</summary>
        public void SetFixedRow(int row1, int row2) { Sc.Fix1 = row1; Sc.Fix2 = row2; Changed(); }
        #endregion

        #region merges
        public void MergeCells(int col1, int row1, int col2, int row2)
        {
            SheetData sh = Sc;
            int[] m = { Math.Max(0, Math.Min(col1, col2)), Math.Max(0, Math.Min(row1, row2)), Math.Min(sh.Cols.Count - 1, Math.Max(col1, col2)), Math.Min(sh.Rows.Count - 1, Math.Max(row1, row2)) };
            if (m[0] > m[2] || m[1] > m[3]) return;
            sh.Merges.RemoveAll(o => o[0] <= m[2] && o[2] >= m[0] && o[1] <= m[3] && o[3] >= m[1]);
            if (m[0] != m[2] || m[1] != m[3]) sh.Merges.Add(m);
            Changed();
        }

        /// <summary>Returns 1 and the merged range that holds the cell (current sheet), or 0 and the cell itself.</summary>
        public int GetMergeRange(int col, int row, ref int col1, ref int row1, ref int col2, ref int row2)
        {
            int[] m = Sc.MergeAt(col, row);
            col1 = m == null ? col : m[0];
            row1 = m == null ? row : m[1];
            col2 = m == null ? col : m[2];
            row2 = m == null ? row : m[3];
            return m == null ? 0 : 1;
        }
        #endregion

        #region cell content
        public void SetCellString(int col, int row, int sheet, string text)
        {
            CellData d = Cell(col, row, sheet, true);
            if (d == null) return;
            d.T = text ?? "";
            d.N = null;
            Changed();
        }

        public void S(int col, int row, int sheet, string text) { SetCellString(col, row, sheet, text); }

        public void SetCellDouble(int col, int row, int sheet, double value)
        {
            CellData d = Cell(col, row, sheet, true);
            if (d == null) return;
            d.N = value;
            d.T = null;
            Changed();
        }

        public void D(int col, int row, int sheet, double value) { SetCellDouble(col, row, sheet, value); }

        /// <summary>The cell's content as text (a number in plain notation).</summary>
        public string GetCellString(int col, int row, int sheet) { return Text(Cell(col, row, sheet, false)); }

        /// <summary>The cell's content as the grid shows it.</summary>
        public string GetCellString2(int col, int row, int sheet) { return Text(Cell(col, row, sheet, false)); }

        public string GetCellTip(int col, int row, int sheet) { CellData d = Cell(col, row, sheet, false); return d == null ? "" : d.Tip ?? ""; }
        #endregion

        #region cell formats
        private void Fmt(int col, int row, int sheet, Action<CellData> set)
        {
            CellData d = Cell(col, row, sheet, true);
            if (d == null) return;
            set(d);
            Changed();
        }

        /// <summary>Alignment bits, see CellAlignValue: 1 left, 2 right, 4 centre, 8 top, 16 bottom, 32 middle, 64 word break.</summary>
        public void SetCellAlign(int col, int row, int sheet, int align) { Fmt(col, row, sheet, d => d.Align = align); }

        public int GetCellAlign(int col, int row, int sheet) { CellData d = Cell(col, row, sheet, false); return d == null ? 0 : d.Align; }

        /// <summary>Number type: 0 general, 1 number (typed text that parses is kept as a number), 7 text.</summary>
        public void SetCellNumType(int col, int row, int sheet, int type) { Fmt(col, row, sheet, d => d.NumType = type); }

        public int GetCellNumType(int col, int row, int sheet) { CellData d = Cell(col, row, sheet, false); return d == null ? 0 : d.NumType; }

        /// <summary>Input type, see InputTypes: 0 normal, 1 text, 2 number only, 3 check box, 4 button, 5 read-only.</summary>
        public void SetCellInput(int col, int row, int sheet, int type) { Fmt(col, row, sheet, d => d.Input = type); }

        /// <summary>Text style, see psTextStyle: 0 one line, 2 wrapped, 3 wrapped over a bottom rule.</summary>
        public void SetCellTextStyle(int col, int row, int sheet, int style) { Fmt(col, row, sheet, d => d.Style = style); }

        public void SetCellBackColor(int col, int row, int sheet, int colorIndex) { Fmt(col, row, sheet, d => d.Back = colorIndex); }

        public void SetCellTextColor(int col, int row, int sheet, int colorIndex) { Fmt(col, row, sheet, d => d.Fore = colorIndex); }

        public void SetCellFont(int col, int row, int sheet, int fontIndex) { Fmt(col, row, sheet, d => d.Font = fontIndex); }

        public void SetCellFontSize(int col, int row, int sheet, int size) { Fmt(col, row, sheet, d => d.Size = size); }

        /// <summary>0 when the cell uses the default size.</summary>
        public int GetCellFontSize(int col, int row, int sheet) { CellData d = Cell(col, row, sheet, false); return d == null ? 0 : d.Size; }

        /// <summary>Style bits: 2 bold, 4 italic, 8 underline, 16 strike-out.</summary>
        public int GetCellFontStyle(int col, int row, int sheet) { CellData d = Cell(col, row, sheet, false); return d == null ? 0 : d.FStyle; }

        /// <summary>Makes the cell a drop-down list; items are separated by '\n'.</summary>
        public void SetDroplistCell(int col, int row, int sheet, string items, int style) { Fmt(col, row, sheet, d => { d.Drop = items ?? ""; d.DropStyle = style; }); }

        /// <summary>Gives every cell of the range a border of the given line style and palette colour.</summary>
        public void DrawGridLine(int col1, int row1, int col2, int row2, int type, int style, int colorIndex)
        {
            for (int r = Math.Max(0, row1); r <= row2 && r < Sc.Rows.Count; r++)
            {
                for (int c = Math.Max(0, col1); c <= col2 && c < Sc.Cols.Count; c++)
                {
                    CellData d = Sc.Get(c, r, true);
                    d.Border = Math.Max(1, style);
                    d.BColor = colorIndex;
                }
            }
            Changed();
        }

        /// <summary>Palette index of a Win32 colour; with add != 0 a missing colour is added, else -1.</summary>
        public int FindColorIndex(int color, int add)
        {
            int i = palette.IndexOf(color & 0xFFFFFF);
            if (i < 0 && add != 0)
            {
                palette.Add(color & 0xFFFFFF);
                i = palette.Count - 1;
            }
            return i;
        }

        /// <summary>Font-table index of a font name; with add != 0 a missing name is added, else -1.</summary>
        public int FindFontIndex(string name, int add)
        {
            int i = fonts.IndexOf(name);
            if (i < 0 && add != 0)
            {
                fonts.Add(name);
                i = fonts.Count - 1;
            }
            return i;
        }

        public void SetDefaultFont(int fontIndex, int size)
        {
            if (fontIndex >= 0 && fontIndex < fonts.Count) defFont = fontIndex;
            if (size > 0) defSize = size;
            Changed();
        }

        public int GetDefaultFontSize() { return defSize; }
        #endregion

        #region view settings
        public void ShowSheetLabel(int show, int sheet) { View(sheet, sh => sh.ShowLabel = show != 0); }

        public void ShowTopLabel(int show, int sheet) { View(sheet, sh => sh.ShowTop = show != 0); }

        public void ShowSideLabel(int show, int sheet) { View(sheet, sh => sh.ShowSide = show != 0); }

        public void ShowHScroll(int show, int sheet) { View(sheet, sh => sh.ShowHScroll = show != 0); }

        /// <summary>Page-break lines are not drawn by this stand-in; the setting is kept and saved.</summary>
        public void ShowPageBreak(int show) { Sc.PageBreak = show != 0; }

        /// <summary>Mode 2 marks the whole row of the current cell.</summary>
        public void SetSelectMode(int sheet, int mode) { View(sheet, sh => sh.SelMode = mode); }

        private void View(int sheet, Action<SheetData> set)
        {
            SheetData sh = Sh(sheet);
            if (sh == null) return;
            set(sh);
            LayoutBars();
            Changed();
        }

        public int GetCurrentRow() { return curRow; }

        public int GetCurrentCol() { return curCol; }

        /// <summary>Adds an item to the pop-up menu being built; call it from MenuStart. flag != 0 greys the item.</summary>
        public void AddPopMenu(int id, string text, int flag) { popItems.Add(Tuple.Create(id, text, flag)); }
        #endregion

        #region print settings (0.1 mm)
        /// <summary>0 portrait, 1 landscape (current sheet).</summary>
        public int PrintGetOrient() { return Sc.Orient; }

        /// <summary>Margin of the current sheet: 0 left, 1 top, 2 right, 3 bottom.</summary>
        public int PrintGetMargin(int index) { return index >= 0 && index < 4 ? Sc.Margin[index] : 0; }

        public void PrintSetMargin(int top, int left, int right, int bottom)
        {
            Sc.Margin = new[] { left, top, right, bottom };
        }

        public int PrintGetPaperWidth(int sheet) { SheetData sh = Sh(sheet) ?? Sc; return sh.Orient == 1 ? sh.PaperH : sh.PaperW; }
        #endregion
    }
}
