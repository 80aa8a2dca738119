// Stand-in for the Cell50 spreadsheet ActiveX (AxCELL50Lib.AxCell): files, text import, PDF and Excel export.
//
// .cll file format of this stand-in (UTF-8 XML; absent attributes take the defaults):
//   <Cell50File version="1" defaultFont="宋体" defaultFontSize="9" current="0">
//     <Sheet label="Sheet1" rows="21" cols="11" defRowHeight="20" defColWidth="80" fixed="-1,-1" selectMode="0"
//            orient="0" paper="2100,2970" margins="100,100,100,100" show="11111">  (show: top, side, sheet label, h-scroll, page break)
//       <Col i="1" w="120" hidden="1"/>                      sizes in pixels
//       <Row i="3" h="30" hidden="1"/>
//       <Merge range="1,1,3,1"/>                             col1,row1,col2,row2
//       <C c="1" r="1" t="text" n="1.5" align="33" num="1" input="5" style="2" font="宋体" size="10" fstyle="2"
//          back="#RRGGBB" fore="#RRGGBB" border="1" bcolor="#RRGGBB" tip="..." drop="a&#10;b" dropStyle="4"/>   t or n
//     </Sheet>
//   </Cell50File>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace AxCELL50Lib
{
    public partial class AxCell
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        #region .cll files
        /// <summary>Writes all sheets to a .cll file of this stand-in's XML format; returns 1.</summary>
        public int SaveFile(string path, int type)
        {
            EndEdit(true);
            XElement root = new XElement("Cell50File", new XAttribute("version", 1), new XAttribute("defaultFont", fonts[defFont]),
                new XAttribute("defaultFontSize", defSize), new XAttribute("current", cur));
            foreach (SheetData sh in sheets)
            {
                XElement xs = new XElement("Sheet", new XAttribute("label", sh.Label), new XAttribute("rows", sh.Rows.Count), new XAttribute("cols", sh.Cols.Count),
                    new XAttribute("defRowHeight", sh.DefRowH), new XAttribute("defColWidth", sh.DefColW), new XAttribute("fixed", sh.Fix1 + "," + sh.Fix2),
                    new XAttribute("selectMode", sh.SelMode), new XAttribute("orient", sh.Orient), new XAttribute("paper", sh.PaperW + "," + sh.PaperH),
                    new XAttribute("margins", string.Join(",", sh.Margin)),
                    new XAttribute("show", string.Concat(new[] { sh.ShowTop, sh.ShowSide, sh.ShowLabel, sh.ShowHScroll, sh.PageBreak }.Select(b => b ? "1" : "0"))));
                for (int c = 0; c < sh.Cols.Count; c++)
                {
                    if (sh.Cols[c].W >= 0 || sh.Cols[c].Hidden) xs.Add(new XElement("Col", new XAttribute("i", c), new XAttribute("w", sh.Cols[c].W), new XAttribute("hidden", sh.Cols[c].Hidden ? 1 : 0)));
                }
                for (int r = 0; r < sh.Rows.Count; r++)
                {
                    if (sh.Rows[r].H >= 0 || sh.Rows[r].Hidden) xs.Add(new XElement("Row", new XAttribute("i", r), new XAttribute("h", sh.Rows[r].H), new XAttribute("hidden", sh.Rows[r].Hidden ? 1 : 0)));
                }
                foreach (int[] m in sh.Merges) xs.Add(new XElement("Merge", new XAttribute("range", string.Join(",", m))));
                for (int r = 0; r < sh.Rows.Count; r++)
                {
                    foreach (KeyValuePair<int, CellData> kv in sh.Rows[r].C.OrderBy(k => k.Key)) xs.Add(CellXml(kv.Key, r, kv.Value));
                }
                root.Add(xs);
            }
            new XDocument(root).Save(path);
            return 1;
        }

        private XElement CellXml(int c, int r, CellData d)
        {
            XElement x = new XElement("C", new XAttribute("c", c), new XAttribute("r", r));
            Action<string, object, bool> add = (name, value, when) => { if (when) x.Add(new XAttribute(name, value)); };
            add("t", d.T ?? "", d.T != null);
            add("n", d.N.HasValue ? d.N.Value.ToString("R", Inv) : "", d.N.HasValue);
            add("align", d.Align, d.Align != 0);
            add("num", d.NumType, d.NumType != 0);
            add("input", d.Input, d.Input != 0);
            add("style", d.Style, d.Style != 0);
            add("font", d.Font >= 0 && d.Font < fonts.Count ? fonts[d.Font] : "", d.Font >= 0 && d.Font < fonts.Count);
            add("size", d.Size, d.Size != 0);
            add("fstyle", d.FStyle, d.FStyle != 0);
            add("back", Hex(d.Back), d.Back >= 0 && d.Back < palette.Count);
            add("fore", Hex(d.Fore), d.Fore >= 0 && d.Fore < palette.Count);
            add("border", d.Border, d.Border != 0);
            add("bcolor", Hex(d.BColor), d.Border != 0 && d.BColor >= 0 && d.BColor < palette.Count);
            add("tip", d.Tip ?? "", d.Tip != null);
            add("drop", d.Drop ?? "", d.Drop != null);
            add("dropStyle", d.DropStyle, d.Drop != null);
            return x;
        }

        private string Hex(int index)
        {
            if (index < 0 || index >= palette.Count) return "";
            Color c = ColorTranslator.FromWin32(palette[index]);
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }

        /// <summary>Reads a .cll file written by SaveFile (password unused); returns 1, or 0 when the file is missing or not of this format.</summary>
        public int OpenFile(string path, string password)
        {
            XElement root;
            try
            {
                root = XDocument.Load(path).Root;
            }
            catch (Exception)
            {
                return 0;
            }
            if (root == null || root.Name != "Cell50File") return 0;
            EndEdit(false);
            Func<XElement, string, int, int> num = (x, n, d) => x.Attribute(n) == null ? d : int.Parse(x.Attribute(n).Value, Inv);
            Func<XElement, string, int[]> ints = (x, n) => x.Attribute(n).Value.Split(',').Select(s => int.Parse(s, Inv)).ToArray();
            sheets.Clear();
            foreach (XElement xs in root.Elements("Sheet"))
            {
                SheetData sh = new SheetData((string)xs.Attribute("label") ?? "", num(xs, "rows", 21), num(xs, "cols", 11));
                sh.DefRowH = num(xs, "defRowHeight", 20);
                sh.DefColW = num(xs, "defColWidth", 80);
                sh.SelMode = num(xs, "selectMode", 0);
                sh.Orient = num(xs, "orient", 0);
                if (xs.Attribute("fixed") != null) { int[] f = ints(xs, "fixed"); sh.Fix1 = f[0]; sh.Fix2 = f[1]; }
                if (xs.Attribute("paper") != null) { int[] p = ints(xs, "paper"); sh.PaperW = p[0]; sh.PaperH = p[1]; }
                if (xs.Attribute("margins") != null) sh.Margin = ints(xs, "margins");
                string show = (string)xs.Attribute("show") ?? "11111";
                sh.ShowTop = show[0] == '1';
                sh.ShowSide = show[1] == '1';
                sh.ShowLabel = show[2] == '1';
                sh.ShowHScroll = show[3] == '1';
                sh.PageBreak = show[4] == '1';
                foreach (XElement x in xs.Elements("Col").Where(e => num(e, "i", -1) >= 0 && num(e, "i", -1) < sh.Cols.Count))
                {
                    sh.Cols[num(x, "i", 0)].W = num(x, "w", -1);
                    sh.Cols[num(x, "i", 0)].Hidden = num(x, "hidden", 0) != 0;
                }
                foreach (XElement x in xs.Elements("Row").Where(e => num(e, "i", -1) >= 0 && num(e, "i", -1) < sh.Rows.Count))
                {
                    sh.Rows[num(x, "i", 0)].H = num(x, "h", -1);
                    sh.Rows[num(x, "i", 0)].Hidden = num(x, "hidden", 0) != 0;
                }
                foreach (XElement x in xs.Elements("Merge")) sh.Merges.Add(ints(x, "range"));
                foreach (XElement x in xs.Elements("C"))
                {
                    CellData d = sh.Get(num(x, "c", -1), num(x, "r", -1), true);
                    if (d == null) continue;
                    d.T = (string)x.Attribute("t");
                    if (x.Attribute("n") != null) d.N = double.Parse(x.Attribute("n").Value, Inv);
                    d.Align = num(x, "align", 0);
                    d.NumType = num(x, "num", 0);
                    d.Input = num(x, "input", 0);
                    d.Style = num(x, "style", 0);
                    d.Font = x.Attribute("font") == null ? -1 : FindFontIndex(x.Attribute("font").Value, 1);
                    d.Size = num(x, "size", 0);
                    d.FStyle = num(x, "fstyle", 0);
                    d.Back = ColorIndex(x, "back");
                    d.Fore = ColorIndex(x, "fore");
                    d.Border = num(x, "border", 0);
                    d.BColor = ColorIndex(x, "bcolor");
                    d.Tip = (string)x.Attribute("tip");
                    d.Drop = (string)x.Attribute("drop");
                    d.DropStyle = num(x, "dropStyle", 0);
                }
                sheets.Add(sh);
            }
            if (sheets.Count == 0) sheets.Add(NewSheet(0));
            defFont = FindFontIndex((string)root.Attribute("defaultFont") ?? fonts[0], 1);
            defSize = num(root, "defaultFontSize", defSize);
            cur = Math.Max(0, Math.Min(num(root, "current", 0), sheets.Count - 1));
            curCol = curRow = 1;
            LayoutBars();
            Changed();
            return 1;
        }

        private int ColorIndex(XElement x, string name)
        {
            return x.Attribute(name) == null ? -1 : FindColorIndex(ColorTranslator.ToWin32(ColorTranslator.FromHtml(x.Attribute(name).Value)), 1);
        }
        #endregion

        #region text import
        /// <summary>
        /// Reads a text file into a sheet (sheet -1 or a sheet that does not exist: the current one): line i goes to row i,
        /// field j to column j. kind: 1 tab, 2 comma, 3 space, 4 the separator string (empty: tab). Returns 1, or 0 if the file is missing.
        /// </summary>
        public int ImportTextFile(int kind, string separator, string file, int sheet)
        {
            if (!File.Exists(file)) return 0;
            string sep = kind == 2 ? "," : kind == 3 ? " " : kind == 4 && !string.IsNullOrEmpty(separator) ? separator : "\t";
            Import(Sh(sheet) ?? Sc, ReadLines(file).Select(l => l.Split(new[] { sep }, StringSplitOptions.None)).ToList());
            return 1;
        }

        /// <summary>Reads a CSV file (quoted fields, "" for a quote) into a sheet like ImportTextFile.</summary>
        public int ImportCSVFile(string file, int sheet)
        {
            if (!File.Exists(file)) return 0;
            Import(Sh(sheet) ?? Sc, ReadLines(file).Select(SplitCsv).ToList());
            return 1;
        }

        private static string[] SplitCsv(string line)
        {
            List<string> fields = new List<string>();
            StringBuilder sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char ch = line[i];
                if (quoted && ch == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                else if (ch == '"') quoted = !quoted;
                else if (ch == ',' && !quoted) { fields.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(ch);
            }
            fields.Add(sb.ToString());
            return fields.ToArray();
        }

        /// <summary>UTF-8 when the bytes are valid UTF-8, else GB18030 (the files come from Chinese Windows tools).</summary>
        private static string[] ReadLines(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            string text;
            try
            {
                text = new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                text = Encoding.GetEncoding(936).GetString(bytes);
            }
            return text.TrimStart('\uFEFF').Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
        }

        private void Import(SheetData sh, List<string[]> lines)
        {
            EndEdit(false);
            sh.Merges.Clear();
            for (int r = 1; r < sh.Rows.Count; r++) sh.Rows[r].C.Clear();
            sh.Resize(lines.Count + 1, lines.Count == 0 ? sh.Cols.Count : lines.Max(l => l.Length) + 1);
            for (int i = 0; i < lines.Count; i++)
            {
                for (int j = 0; j < lines[i].Length; j++) sh.Get(j + 1, i + 1, true).T = lines[i][j];
            }
            ClampCurrent();
            Changed();
        }
        #endregion

        #region PDF
        // Rows of each printed page: rows 1.. (row 0 too when it holds text), cut where the page height is used up;
        // the sheet is scaled down when it is wider than the paper.
        private List<List<int>> Pages(SheetData sh, out float scale)
        {
            float pw = sh.Orient == 1 ? sh.PaperH : sh.PaperW, ph = sh.Orient == 1 ? sh.PaperW : sh.PaperH;
            float width = Math.Max(100, pw - sh.Margin[0] - sh.Margin[2]), height = Math.Max(100, ph - sh.Margin[1] - sh.Margin[3]);
            float total = Enumerable.Range(1, sh.Cols.Count - 1).Sum(c => sh.ColW(c)) * 254f / 96;
            scale = total > width ? width / total : 1;
            List<List<int>> pages = new List<List<int>>();
            List<int> page = new List<int>();
            float used = 0;
            bool top = sh.Rows[0].C.Any(kv => kv.Key > 0 && Text(kv.Value) != "");
            for (int r = top ? 0 : 1; r < sh.Rows.Count; r++)
            {
                float h = sh.RowH(r) * 254f / 96 * scale;
                if (h <= 0) continue;
                if (page.Count > 0 && used + h > height)
                {
                    pages.Add(page);
                    page = new List<int>();
                    used = 0;
                }
                page.Add(r);
                used += h;
            }
            if (page.Count > 0) pages.Add(page);
            return pages;
        }

        /// <summary>Number of printed pages of a sheet.</summary>
        public int PrintGetPages(int sheet)
        {
            float scale;
            return Pages(Sh(sheet) ?? Sc, out scale).Count;
        }

        private static string CjkFontFile()
        {
            List<string> files = new List<string>();
            string win = Environment.GetEnvironmentVariable("WINDIR");
            if (!string.IsNullOrEmpty(win))
            {
                foreach (string dir in new[] { "Fonts", "fonts" })
                {
                    foreach (string name in new[] { "SIMSUN.TTC", "simsun.ttc", "SimSun.ttc" }) files.Add(Path.Combine(win, dir, name));
                }
            }
            files.Add("/usr/share/fonts/truetype/wqy/wqy-zenhei.ttc");
            files.Add("/usr/share/fonts/truetype/wqy/wqy-microhei.ttc");
            files.Add("/usr/share/fonts/opentype/noto/NotoSansCJK-Regular.ttc");
            return files.FirstOrDefault(File.Exists);
        }

        /// <summary>Writes pages first .. first+count-1 of a sheet to a PDF file, drawn as the sheet shows them; returns 1.</summary>
        public int ExportPdfFile(string file, int sheet, int first, int count)
        {
            EndEdit(true);
            SheetData sh = Sh(sheet) ?? Sc;
            float scale;
            List<List<int>> pages = Pages(sh, out scale);
            float k = 72f / 254;                                   // points per 0.1 mm
            float pw = (sh.Orient == 1 ? sh.PaperH : sh.PaperW) * k, ph = (sh.Orient == 1 ? sh.PaperW : sh.PaperH) * k, px = 72f / 96 * scale;
            string fontFile = CjkFontFile();
            BaseFont bf = fontFile == null ? BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false)
                : BaseFont.CreateFont(fontFile.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase) ? fontFile + ",0" : fontFile, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                Document doc = new Document(new iTextSharp.text.Rectangle(pw, ph), 0, 0, 0, 0);
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                bool firstPage = true;
                for (int p = Math.Max(0, first); p < Math.Min(pages.Count, first + Math.Max(0, count)); p++)
                {
                    if (!firstPage) doc.NewPage();
                    firstPage = false;
                    PdfPage(writer.DirectContent, sh, pages[p], bf, sh.Margin[0] * k, ph - sh.Margin[1] * k, px);
                }
                writer.PageEmpty = false;
                doc.Close();
            }
            return 1;
        }

        private void PdfPage(PdfContentByte cb, SheetData sh, List<int> rows, BaseFont bf, float left, float top, float px)
        {
            Dictionary<int, float> ys = new Dictionary<int, float>(), xs = new Dictionary<int, float>();
            float y = top, x = left;
            foreach (int r in rows) { ys[r] = y; y -= sh.RowH(r) * px; }
            for (int c = 1; c < sh.Cols.Count; c++) { xs[c] = x; x += sh.ColW(c) * px; }
            foreach (int r in rows)
            {
                for (int c = 1; c < sh.Cols.Count; c++)
                {
                    int[] m = sh.MergeAt(c, r);
                    if (sh.ColW(c) == 0 || (m != null && (m[0] != c || m[1] != r))) continue;
                    float w = m == null ? sh.ColW(c) * px : Enumerable.Range(m[0], m[2] - m[0] + 1).Sum(i => sh.ColW(i)) * px;
                    float h = m == null ? sh.RowH(r) * px : rows.Where(i => i >= m[1] && i <= m[3]).Sum(i => sh.RowH(i)) * px;
                    PdfCell(cb, sh.Get(c, r, false), bf, xs[c], ys[r] - h, w, h, px);
                }
            }
        }

        private void PdfCell(PdfContentByte cb, CellData d, BaseFont bf, float x, float y, float w, float h, float px)
        {
            if (d != null && d.Back >= 0 && d.Back < palette.Count)
            {
                Color bc = ColorTranslator.FromWin32(palette[d.Back]);
                cb.SetColorFill(new BaseColor(bc.R, bc.G, bc.B));
                cb.Rectangle(x, y, w, h);
                cb.Fill();
            }
            Color lc = d != null && d.Border > 0 ? PaletteColor(d.BColor, Color.Black) : Color.Black;
            cb.SetColorStroke(new BaseColor(lc.R, lc.G, lc.B));
            cb.SetLineWidth(d != null && d.Border > 2 ? 1f : 0.5f);
            cb.Rectangle(x, y, w, h);
            cb.Stroke();
            string text = d == null ? "" : d.Input == 3 ? (Text(d) == "1" ? "√" : "") : Text(d);
            if (text == "") return;
            int fs = d.FStyle, style = ((fs & 2) != 0 ? iTextSharp.text.Font.BOLD : 0) | ((fs & 4) != 0 ? iTextSharp.text.Font.ITALIC : 0)
                | ((fs & 8) != 0 ? iTextSharp.text.Font.UNDERLINE : 0) | ((fs & 16) != 0 ? iTextSharp.text.Font.STRIKETHRU : 0);
            Color fc = PaletteColor(d.Fore, Color.Black);
            float size = (d.Size > 0 ? d.Size : defSize) * px * 96f / 72;
            iTextSharp.text.Font font = new iTextSharp.text.Font(bf, size, style, new BaseColor(fc.R, fc.G, fc.B));
            int a = d.Align, align = (a & 4) != 0 ? Element.ALIGN_CENTER : (a & 2) != 0 ? Element.ALIGN_RIGHT : (a & 1) != 0 ? Element.ALIGN_LEFT : d.N.HasValue ? Element.ALIGN_RIGHT : Element.ALIGN_LEFT;
            Func<float, ColumnText> column = top =>
            {
                ColumnText ct = new ColumnText(cb);
                ct.SetSimpleColumn(new Phrase(text, font), x + 2, y + 1, x + w - 2, top, size * 1.2f, align);
                return ct;
            };
            float shift = 0;
            if ((a & 8) == 0)
            {
                ColumnText sim = column(y + h - 1);
                sim.Go(true);
                float used = y + h - 1 - sim.YLine;
                shift = Math.Max(0, (a & 16) != 0 ? h - 2 - used : (h - 2 - used) / 2);
            }
            column(y + h - 1 - shift).Go();
        }
        #endregion

        #region Excel
        /// <summary>Writes every sheet to an Excel workbook (Office Open XML) with values, merges, sizes and formats; returns 1.</summary>
        public int ExportExcelFile(string file)
        {
            EndEdit(true);
            using (ExcelPackage pkg = new ExcelPackage())
            {
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (int s = 0; s < sheets.Count; s++)
                {
                    SheetData sh = sheets[s];
                    string name = new string((sh.Label ?? "").Where(ch => "[]:*?/\\".IndexOf(ch) < 0).Take(31).ToArray());
                    if (name == "" || !names.Add(name)) names.Add(name = "Sheet" + (s + 1));
                    ExcelWorksheet ws = pkg.Workbook.Worksheets.Add(name);
                    int off = sh.Rows[0].C.Any(kv => kv.Key > 0 && Text(kv.Value) != "") ? 1 : 0;
                    ExcelStyle all = ws.Cells[1, 1, Math.Max(1, sh.Rows.Count - 1 + off), Math.Max(1, sh.Cols.Count - 1)].Style;
                    all.Font.Name = fonts[defFont];
                    all.Font.Size = defSize;
                    all.VerticalAlignment = ExcelVerticalAlignment.Center;
                    for (int c = 1; c < sh.Cols.Count; c++)
                    {
                        ws.Column(c).Width = sh.ColW(c) / 7.0;
                        ws.Column(c).Hidden = sh.Cols[c].Hidden;
                    }
                    for (int r = 1 - off; r < sh.Rows.Count; r++)
                    {
                        ws.Row(r + off).Height = Math.Max(1, sh.RowH(r)) * 0.75;
                        ws.Row(r + off).Hidden = sh.Rows[r].Hidden;
                        foreach (KeyValuePair<int, CellData> kv in sh.Rows[r].C.Where(kv => kv.Key > 0)) ExcelCell(ws.Cells[r + off, kv.Key], kv.Value);
                    }
                    foreach (int[] m in sh.Merges.Where(m => m[0] > 0 && m[1] + off > 0)) ws.Cells[m[1] + off, m[0], m[3] + off, m[2]].Merge = true;
                }
                pkg.SaveAs(new FileInfo(file));
            }
            return 1;
        }

        // Only what differs from the sheet-wide defaults set in ExportExcelFile is written per cell.
        private void ExcelCell(ExcelRange x, CellData d)
        {
            if (d.N.HasValue) x.Value = d.N.Value;
            else if (d.T != null) x.Value = d.T;
            ExcelStyle st = x.Style;
            if (d.Font >= 0 && d.Font < fonts.Count && d.Font != defFont) st.Font.Name = fonts[d.Font];
            if (d.Size > 0 && d.Size != defSize) st.Font.Size = d.Size;
            if ((d.FStyle & 2) != 0) st.Font.Bold = true;
            if ((d.FStyle & 4) != 0) st.Font.Italic = true;
            if ((d.FStyle & 8) != 0) st.Font.UnderLine = true;
            if ((d.FStyle & 16) != 0) st.Font.Strike = true;
            if (d.Fore >= 0 && d.Fore < palette.Count) st.Font.Color.SetColor(ColorTranslator.FromWin32(palette[d.Fore]));
            if (d.Back >= 0 && d.Back < palette.Count)
            {
                st.Fill.PatternType = ExcelFillStyle.Solid;
                st.Fill.BackgroundColor.SetColor(ColorTranslator.FromWin32(palette[d.Back]));
            }
            int a = d.Align;
            if ((a & 7) != 0) st.HorizontalAlignment = (a & 4) != 0 ? ExcelHorizontalAlignment.Center : (a & 2) != 0 ? ExcelHorizontalAlignment.Right : ExcelHorizontalAlignment.Left;
            if ((a & 24) != 0) st.VerticalAlignment = (a & 8) != 0 ? ExcelVerticalAlignment.Top : ExcelVerticalAlignment.Bottom;
            if (Wraps(d)) st.WrapText = true;
            if (d.Border > 0) st.Border.BorderAround(d.Border > 2 ? ExcelBorderStyle.Medium : ExcelBorderStyle.Thin);
            if (d.Style == 3) st.Border.Bottom.Style = ExcelBorderStyle.Thin;
        }
        #endregion
    }
}
