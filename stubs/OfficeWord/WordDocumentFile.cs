// Stand-in for the Word automation interop (Microsoft.Office.Interop.Word): the content of one open
// document, read and written with DocumentFormat.OpenXml. A .doc file is turned into .docx by
// LibreOffice when it is loaded and back into .doc when it is saved.
// Positions count characters as Word does: each text character, tab and line break is one, and so is
// the mark at the end of each paragraph.
using System;
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Holds one document's content for the Word imitation. The file is read into an in-memory
    /// OpenXML package only when Body is first used; a file that is not a zip is first converted to
    /// .docx through LibreOffice. Scan walks the body, recording a Piece with Word-style positions
    /// for each text, tab, break and paragraph mark, plus bookmark starts and ends; every public
    /// reader or editor rescans first. Edits split text and runs so a range's ends fall between
    /// runs. Saving copies the untouched source or serializes the package, converting through
    /// LibreOffice when the target is not .docx-like.
    /// </summary>
    internal class WordDocumentFile : IDisposable
    {
        private class Piece
        {
            public OpenXmlElement Element;
            public int Start;
            public int Length;
        }

        private readonly string sourcePath;
        private MemoryStream stream;
        private WordprocessingDocument package;
        private List<Piece> pieces;
        private readonly List<string> bookmarkOrder = new List<string>();
        private readonly Dictionary<string, int> bookmarkStart = new Dictionary<string, int>();
        private readonly Dictionary<string, int> bookmarkEnd = new Dictionary<string, int>();
        private readonly Dictionary<string, W.BookmarkStart> bookmarkElement = new Dictionary<string, W.BookmarkStart>();
        private int position;

        private WordDocumentFile(string path)
        {
            sourcePath = path;
        }

        public static WordDocumentFile Open(string path)
        {
            path = LibreOffice.LocalPath(path);
            if (!System.IO.File.Exists(path))
            {
                throw new FileNotFoundException("文件不存在", path);
            }
            return new WordDocumentFile(path);
        }

        private static bool IsZip(string path)
        {
            using (FileStream fs = System.IO.File.OpenRead(path))
            {
                return fs.ReadByte() == 'P' && fs.ReadByte() == 'K';
            }
        }

        private W.Body Body
        {
            get
            {
                if (package == null)
                {
                    byte[] data;
                    if (IsZip(sourcePath))
                    {
                        data = System.IO.File.ReadAllBytes(sourcePath);
                    }
                    else
                    {
                        string tmp = TempFile(".docx");
                        if (!LibreOffice.Convert(sourcePath, tmp, "docx", 120000))
                        {
                            throw new IOException("无法打开文档：" + sourcePath);
                        }
                        data = System.IO.File.ReadAllBytes(tmp);
                        System.IO.File.Delete(tmp);
                    }
                    stream = new MemoryStream();
                    stream.Write(data, 0, data.Length);
                    stream.Position = 0;
                    package = WordprocessingDocument.Open(stream, true);
                }
                return package.MainDocumentPart.Document.Body;
            }
        }

        #region 位置

        private void Scan()
        {
            pieces = new List<Piece>();
            bookmarkOrder.Clear();
            bookmarkStart.Clear();
            bookmarkEnd.Clear();
            bookmarkElement.Clear();
            position = 0;
            Dictionary<string, string> ids = new Dictionary<string, string>();
            Walk(Body, ids);
        }

        private void Walk(OpenXmlElement parent, Dictionary<string, string> ids)
        {
            foreach (OpenXmlElement c in parent.ChildElements)
            {
                if (c is W.Text)
                {
                    AddPiece(c, ((W.Text)c).Text.Length);
                }
                else if (c is W.TabChar || c is W.Break)
                {
                    AddPiece(c, 1);
                }
                else if (c is W.BookmarkStart)
                {
                    W.BookmarkStart bs = (W.BookmarkStart)c;
                    string name = bs.Name;
                    if (name != null && !bookmarkStart.ContainsKey(name))
                    {
                        bookmarkOrder.Add(name);
                        bookmarkStart[name] = position;
                        bookmarkElement[name] = bs;
                        ids[(string)bs.Id ?? ""] = name;
                    }
                }
                else if (c is W.BookmarkEnd)
                {
                    string name;
                    if (ids.TryGetValue((string)((W.BookmarkEnd)c).Id ?? "", out name))
                    {
                        bookmarkEnd[name] = position;
                    }
                }
                else if (c is AlternateContentFallback)
                {
                    // 同一内容的备用写法，不重复计数
                }
                else
                {
                    // Elements not matched above add no piece of their own, so an inline picture
                    // takes no position here, although Word counts it as one character.
                    Walk(c, ids);
                    if (c is W.Paragraph)
                    {
                        AddPiece(c, 1);
                    }
                }
            }
        }

        private void AddPiece(OpenXmlElement e, int length)
        {
            Piece p = new Piece();
            p.Element = e;
            p.Start = position;
            p.Length = length;
            pieces.Add(p);
            position += length;
        }

        private static string PieceText(Piece p)
        {
            if (p.Element is W.Text)
            {
                return ((W.Text)p.Element).Text;
            }
            if (p.Element is W.TabChar)
            {
                return "\t";
            }
            if (p.Element is W.Break)
            {
                // Every break reads as "\v" here, page breaks included, whereas Word's Range.Text
                // gives a page break as "\f".
                return "\v";
            }
            return "\r";
        }

        /// <summary>
        /// 在 offset 处把文字和文字块（w:r）切开，使 offset 落在两个文字块之间
        /// </summary>
        private void SplitAt(int offset)
        {
            Scan();
            foreach (Piece p in pieces)
            {
                W.Text t = p.Element as W.Text;
                if (t != null && p.Start < offset && offset < p.Start + p.Length)
                {
                    int k = offset - p.Start;
                    W.Text rest = new W.Text(t.Text.Substring(k));
                    rest.Space = SpaceProcessingModeValues.Preserve;
                    t.Text = t.Text.Substring(0, k);
                    t.Space = SpaceProcessingModeValues.Preserve;
                    t.InsertAfterSelf(rest);
                    Scan();
                    break;
                }
            }
            foreach (Piece p in pieces)
            {
                W.Run run = p.Element.Parent as W.Run;
                if (run != null && p.Start == offset && p.Length > 0)
                {
                    SplitRunBefore(run, p.Element);
                    Scan();
                    break;
                }
            }
        }

        private static void SplitRunBefore(W.Run run, OpenXmlElement child)
        {
            List<OpenXmlElement> children = new List<OpenXmlElement>(run.ChildElements);
            int index = children.IndexOf(child);
            bool contentBefore = false;
            for (int i = 0; i < index; i++)
            {
                if (!(children[i] is W.RunProperties))
                {
                    contentBefore = true;
                }
            }
            if (!contentBefore)
            {
                return;
            }
            W.Run second = new W.Run();
            if (run.RunProperties != null)
            {
                second.AppendChild(run.RunProperties.CloneNode(true));
            }
            for (int i = index; i < children.Count; i++)
            {
                children[i].Remove();
                second.AppendChild(children[i]);
            }
            run.InsertAfterSelf(second);
        }

        /// <summary>
        /// 范围 [start, end) 内的文字块，范围两端先切开
        /// </summary>
        private List<W.Run> RunsIn(int start, int end)
        {
            List<W.Run> runs = new List<W.Run>();
            if (start >= end)
            {
                return runs;
            }
            SplitAt(start);
            SplitAt(end);
            foreach (Piece p in pieces)
            {
                W.Run run = p.Element.Parent as W.Run;
                if (run != null && p.Start >= start && p.Start + p.Length <= end && !runs.Contains(run))
                {
                    runs.Add(run);
                }
            }
            return runs;
        }

        /// <summary>
        /// 位置 offset 处（或其前）的文字块，用来读取或沿用格式
        /// </summary>
        private W.Run RunAt(int offset)
        {
            Scan();
            W.Run before = null;
            foreach (Piece p in pieces)
            {
                W.Run run = p.Element.Parent as W.Run;
                if (run == null)
                {
                    continue;
                }
                if (p.Start >= offset)
                {
                    return run;
                }
                before = run;
            }
            return before;
        }

        /// <summary>
        /// 把新的文字块放在 offset 处；书签为空时放在书签开始处
        /// </summary>
        /// <summary>
        /// 用 newRun 代替范围内的文字块；范围内没有文字块时插在 offset 处
        /// </summary>
        private void ReplaceRuns(List<W.Run> runs, W.Run newRun, int offset, string bookmark)
        {
            if (runs.Count > 0)
            {
                runs[0].InsertBeforeSelf(newRun);
                foreach (W.Run r in runs)
                {
                    r.Remove();
                }
            }
            else
            {
                InsertAt(offset, newRun, bookmark);
            }
        }

        private void InsertAt(int offset, W.Run newRun, string bookmark)
        {
            Scan();
            W.BookmarkStart bs;
            if (bookmark != null && bookmarkElement.TryGetValue(bookmark, out bs) && !(bs.Parent is W.Body))
            {
                bs.InsertAfterSelf(newRun);
                return;
            }
            SplitAt(offset);
            foreach (Piece p in pieces)
            {
                if (p.Start == offset && p.Element.Parent is W.Run)
                {
                    p.Element.Parent.InsertBeforeSelf(newRun);
                    return;
                }
                if (p.Start == offset && p.Element is W.Paragraph)
                {
                    p.Element.AppendChild(newRun);
                    return;
                }
            }
            for (int i = pieces.Count - 1; i >= 0; i--)
            {
                if (pieces[i].Start + pieces[i].Length == offset && pieces[i].Element.Parent is W.Run)
                {
                    pieces[i].Element.Parent.InsertAfterSelf(newRun);
                    return;
                }
            }
            W.Paragraph para = null;
            foreach (W.Paragraph pa in Body.Descendants<W.Paragraph>())
            {
                para = pa;
                break;
            }
            if (para == null)
            {
                para = Body.PrependChild(new W.Paragraph());
            }
            if (para.ParagraphProperties != null)
            {
                para.ParagraphProperties.InsertAfterSelf(newRun);
            }
            else
            {
                para.PrependChild(newRun);
            }
        }

        private static W.Run NewRunLike(W.Run template)
        {
            W.Run run = new W.Run();
            if (template != null && template.RunProperties != null)
            {
                run.AppendChild(template.RunProperties.CloneNode(true));
            }
            return run;
        }

        #endregion

        #region 书签与文字

        public List<string> BookmarkNames()
        {
            Scan();
            List<string> names = new List<string>();
            foreach (string name in bookmarkOrder)
            {
                // Word 的书签集合不含隐藏书签（名称以下划线开头）
                if (!name.StartsWith("_") && bookmarkEnd.ContainsKey(name))
                {
                    names.Add(name);
                }
            }
            return names;
        }

        public void BookmarkSpan(string name, out int start, out int end)
        {
            Scan();
            if (!bookmarkStart.ContainsKey(name) || !bookmarkEnd.ContainsKey(name))
            {
                throw new ArgumentException("书签不存在：" + name);
            }
            start = bookmarkStart[name];
            end = Math.Max(start, bookmarkEnd[name]);
        }

        public string GetText(int start, int end)
        {
            Scan();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (Piece p in pieces)
            {
                int s = Math.Max(start, p.Start);
                int e = Math.Min(end, p.Start + p.Length);
                if (s < e)
                {
                    sb.Append(PieceText(p).Substring(s - p.Start, e - s));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 用 text 替换范围内的文字（沿用第一个文字块的格式），返回新文字的长度
        /// </summary>
        public int SetText(int start, int end, string text, string bookmark)
        {
            List<W.Run> runs = RunsIn(start, end);
            W.Run newRun = NewRunLike(runs.Count > 0 ? runs[0] : RunAt(start));
            // Paragraph marks in the new text also become line breaks inside one run, so no new
            // paragraph is made as Word makes for "\r".
            string[] lines = text.Split(new string[] { "\r\n", "\n", "\r", "\v" }, StringSplitOptions.None);
            int length = lines.Length - 1;
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0)
                {
                    newRun.AppendChild(new W.Break());
                }
                W.Text t = new W.Text(lines[i]);
                t.Space = SpaceProcessingModeValues.Preserve;
                newRun.AppendChild(t);
                length += lines[i].Length;
            }
            ReplaceRuns(runs, newRun, start, bookmark);
            return length;
        }

        public string GetFontName(int start, int end)
        {
            W.Run run = RunAt(start);
            if (run == null || run.RunProperties == null || run.RunProperties.RunFonts == null)
            {
                return "";
            }
            W.RunFonts f = run.RunProperties.RunFonts;
            return (string)f.EastAsia ?? (string)f.Ascii ?? (string)f.HighAnsi ?? "";
        }

        public int GetColor(int start, int end)
        {
            W.Run run = RunAt(start);
            if (run == null || run.RunProperties == null || run.RunProperties.Color == null
                || run.RunProperties.Color.Val == null || run.RunProperties.Color.Val.Value == "auto")
            {
                return (int)WdColor.wdColorAutomatic;
            }
            int rgb = Convert.ToInt32(run.RunProperties.Color.Val.Value, 16);
            return ((rgb >> 16) & 0xff) | (rgb & 0xff00) | ((rgb & 0xff) << 16);
        }

        /// <summary>
        /// 设置文字颜色：WdColor 的值按 BGR 排列（255 为红色）
        /// </summary>
        public void SetColor(int start, int end, int bgr)
        {
            string val = bgr == (int)WdColor.wdColorAutomatic ? "auto"
                : string.Format("{0:X2}{1:X2}{2:X2}", bgr & 0xff, (bgr >> 8) & 0xff, (bgr >> 16) & 0xff);
            foreach (W.Run run in RunsIn(start, end))
            {
                if (run.RunProperties == null)
                {
                    run.PrependChild(new W.RunProperties());
                }
                run.RunProperties.Color = new W.Color() { Val = val };
            }
        }

        #endregion

        #region 图片

        /// <summary>
        /// 在 start 处插入图片；范围不为空时图片替换其中的文字
        /// </summary>
        public void AddPicture(int start, int end, string bookmark, string picture)
        {
            picture = LibreOffice.LocalPath(picture);
            W.Body body = Body;
            MainDocumentPart main = package.MainDocumentPart;
            string ext = Path.GetExtension(picture).ToLowerInvariant();
            PartTypeInfo type = ext == ".png" ? ImagePartType.Png
                : ext == ".gif" ? ImagePartType.Gif
                : ext == ".bmp" ? ImagePartType.Bmp
                : ImagePartType.Jpeg;
            ImagePart part = main.AddImagePart(type);
            using (FileStream fs = System.IO.File.OpenRead(picture))
            {
                part.FeedData(fs);
            }
            long cx, cy;
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(picture))
            {
                float dx = img.HorizontalResolution > 0 ? img.HorizontalResolution : 96;
                float dy = img.VerticalResolution > 0 ? img.VerticalResolution : 96;
                cx = (long)(img.Width * 914400L / dx);
                cy = (long)(img.Height * 914400L / dy);
            }
            uint id = 1;
            foreach (OpenXmlElement e in main.Document.Descendants())
            {
                if (e.LocalName == "docPr")
                {
                    id++;
                }
            }
            string xml = string.Format(
                "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\">" +
                "<wp:inline distT=\"0\" distB=\"0\" distL=\"0\" distR=\"0\" xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\">" +
                "<wp:extent cx=\"{0}\" cy=\"{1}\"/><wp:docPr id=\"{2}\" name=\"Picture {2}\"/>" +
                "<a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">" +
                "<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
                "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">" +
                "<pic:nvPicPr><pic:cNvPr id=\"{2}\" name=\"{4}\"/><pic:cNvPicPr/></pic:nvPicPr>" +
                "<pic:blipFill><a:blip r:embed=\"{3}\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>" +
                "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{0}\" cy=\"{1}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>" +
                "</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>",
                cx, cy, id, main.GetIdOfPart(part), System.Security.SecurityElement.Escape(Path.GetFileName(picture)));
            List<W.Run> runs = RunsIn(start, end);
            W.Run picRun = NewRunLike(runs.Count > 0 ? runs[0] : RunAt(start));
            picRun.AppendChild(new W.Drawing(xml));
            ReplaceRuns(runs, picRun, start, bookmark);
        }

        #endregion

        #region 保存

        private byte[] CurrentBytes()
        {
            MemoryStream ms = new MemoryStream();
            using (OpenXmlPackage copy = package.Clone(ms, true))
            {
            }
            return ms.ToArray();
        }

        private static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "word_" + Guid.NewGuid().ToString("N") + ext);
        }

        /// <summary>
        /// 保存到 path：.docx 直接写入，其他格式（.doc 等）经 LibreOffice 转换
        /// </summary>
        public void SaveTo(string path)
        {
            path = LibreOffice.LocalPath(path);
            string ext = Path.GetExtension(path).ToLowerInvariant();
            bool ooxml = ext == ".docx" || ext == ".docm" || ext == ".dotx";
            if (package == null)
            {
                if (path == sourcePath)
                {
                    return;
                }
                if (ooxml == IsZip(sourcePath))
                {
                    System.IO.File.Copy(sourcePath, path, true);
                    return;
                }
            }
            string tmp = TempFile(".docx");
            try
            {
                if (package == null)
                {
                    System.IO.File.Copy(sourcePath, tmp, true);
                }
                else
                {
                    System.IO.File.WriteAllBytes(tmp, CurrentBytes());
                }
                if (ooxml)
                {
                    System.IO.File.Copy(tmp, path, true);
                }
                else if (!LibreOffice.Convert(tmp, path, ext.TrimStart('.'), 120000))
                {
                    throw new IOException("无法保存文档：" + path);
                }
            }
            finally
            {
                System.IO.File.Delete(tmp);
            }
        }

        /// <summary>
        /// 另存为 PDF（LibreOffice 转换）
        /// </summary>
        public void SaveAsPdf(string path)
        {
            string source = sourcePath;
            string tmp = null;
            if (package != null)
            {
                tmp = TempFile(".docx");
                System.IO.File.WriteAllBytes(tmp, CurrentBytes());
                source = tmp;
            }
            try
            {
                if (!LibreOffice.Convert(source, path, "pdf", 120000))
                {
                    throw new IOException("无法转换为PDF：" + path);
                }
            }
            finally
            {
                if (tmp != null)
                {
                    System.IO.File.Delete(tmp);
                }
            }
        }

        public void Dispose()
        {
            if (package != null)
            {
                package.Dispose();
                package = null;
            }
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        #endregion
    }
}
