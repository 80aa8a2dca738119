// Stand-in for the Word automation interop (Microsoft.Office.Interop.Word): documents, bookmarks,
// ranges, fonts, the selection and inline pictures. The content lives in a WordDocumentFile.
using System;
using System.Collections;
using System.Collections.Generic;

// 嵌入式文档窗口（AxDSOFramer 的替身）按路径建立文档对象
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AxDSOFramer")]

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Imitates Word's document model on top of a WordDocumentFile. Bookmarks, Bookmark, Range,
    /// Font and InlineShapes all reach the content through it by character position. The
    /// application's single Selection records where InlineShapes.AddPicture inserts.
    /// </summary>
    public enum WdColor
    {
        wdColorAutomatic = -16777216,
        wdColorBlack = 0,
        wdColorRed = 255,
        wdColorBlue = 16711680
    }

    public enum WdSaveFormat
    {
        wdFormatDocument = 0,
        wdFormatXMLDocument = 12,
        wdFormatPDF = 17
    }

    public interface _Document
    {
        _Application Application { get; }
        Bookmarks Bookmarks { get; }
        void Select();
        void Save();
        void SaveAs(ref object FileName, ref object FileFormat);
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Document : _Document
    {
    }

    public class DocumentClass : Document
    {
        private readonly ApplicationClass app;
        private readonly string path;
        private WordDocumentFile file;

        /// <summary>
        /// 空文档（调用方随即用 Documents.Open 的结果替换它）
        /// </summary>
        public DocumentClass()
        {
        }

        internal DocumentClass(ApplicationClass app, string path)
        {
            this.app = app;
            this.path = path;
            // 文件不存在时在打开时就报错；内容用到时才读取
            file = WordDocumentFile.Open(path);
        }

        /// <summary>
        /// 只按路径记下文档，用到内容时才打开（嵌入式文档窗口 AxDSOFramer 使用）
        /// </summary>
        internal DocumentClass(string path)
        {
            this.app = new ApplicationClass();
            this.path = path;
        }

        public _Application Application
        {
            get { return app; }
        }

        internal WordDocumentFile File
        {
            get
            {
                if (file == null)
                {
                    if (path == null)
                    {
                        throw new InvalidOperationException("文档未打开");
                    }
                    file = WordDocumentFile.Open(path);
                }
                return file;
            }
        }

        public Bookmarks Bookmarks
        {
            get { return new Bookmarks(this); }
        }

        /// <summary>
        /// 选定文档：选定位置为文档开头
        /// </summary>
        public void Select()
        {
            app.Selection.SetDocumentStart(this);
        }

        public void Save()
        {
            File.SaveTo(path);
        }

        public void SaveAs(ref object FileName, ref object FileFormat)
        {
            string target = (string)FileName;
            // Here the argument or the .pdf extension picks PDF, and SaveTo then chooses .docx or
            // a conversion by the target's extension, whereas Word saves in the FileFormat it is
            // given.
            bool pdf = (FileFormat is int && (int)FileFormat == (int)WdSaveFormat.wdFormatPDF)
                || (FileFormat is WdSaveFormat && (WdSaveFormat)FileFormat == WdSaveFormat.wdFormatPDF)
                || target.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
            if (pdf)
            {
                File.SaveAsPdf(target);
            }
            else
            {
                File.SaveTo(target);
            }
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // Only a bool true saves here; Word also accepts WdSaveOptions values such as
            // wdSaveChanges, which leave the file unsaved here.
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
            Discard();
            if (app != null)
            {
                app.Documents.Remove(this);
            }
        }

        internal void Discard()
        {
            if (file != null)
            {
                file.Dispose();
                file = null;
            }
        }
    }

    public class Bookmarks : IEnumerable
    {
        private readonly DocumentClass doc;
        private readonly List<string> names;

        internal Bookmarks(DocumentClass doc)
        {
            this.doc = doc;
            // The names are read once, so unlike Word's live collection this one does not follow
            // later edits.
            names = doc.File.BookmarkNames();
        }

        public int Count
        {
            get { return names.Count; }
        }

        public Bookmark Item(ref object Index)
        {
            if (Index is string)
            {
                if (!names.Contains((string)Index))
                {
                    // Word raises a COM error here rather than an ArgumentException.
                    throw new ArgumentException("书签不存在：" + Index);
                }
                return new Bookmark(doc, (string)Index);
            }
            return new Bookmark(doc, names[Convert.ToInt32(Index) - 1]);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (string name in names)
            {
                yield return new Bookmark(doc, name);
            }
        }
    }

    public class Bookmark
    {
        private readonly DocumentClass doc;
        private readonly string name;

        internal Bookmark(DocumentClass doc, string name)
        {
            this.doc = doc;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public Range Range
        {
            get
            {
                int start, end;
                doc.File.BookmarkSpan(name, out start, out end);
                return new Range(doc, start, end, name);
            }
        }
    }

    public class Range
    {
        private readonly DocumentClass doc;
        private int start;
        private int end;
        private string bookmark;

        internal Range(DocumentClass doc, int start, int end, string bookmark)
        {
            this.doc = doc;
            this.start = start;
            this.end = end;
            this.bookmark = bookmark;
        }

        internal DocumentClass Document
        {
            get { return doc; }
        }

        internal string BookmarkName
        {
            get { return bookmark; }
        }

        public int Start
        {
            get { return start; }
        }

        public int End
        {
            get { return end; }
        }

        public string Text
        {
            get { return doc.File.GetText(start, end); }
            set
            {
                end = start + doc.File.SetText(start, end, value ?? "", bookmark);
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public void SetRange(int Start, int End)
        {
            start = Start;
            end = End;
            // 改变后的范围不再只是书签本身
            bookmark = null;
        }

        public void Select()
        {
            ((ApplicationClass)doc.Application).Selection.SetRange(this);
        }
    }

    /// <summary>
    /// Name and Color read only the direct formatting of the run at Start. Word reports the
    /// formatting in effect, styles included, across the whole range.
    /// </summary>
    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public string Name
        {
            get { return range.Document.File.GetFontName(range.Start, range.End); }
        }

        public WdColor Color
        {
            get { return (WdColor)range.Document.File.GetColor(range.Start, range.End); }
            set { range.Document.File.SetColor(range.Start, range.End, (int)value); }
        }
    }

    public class Selection
    {
        private readonly ApplicationClass app;
        private Range range;

        internal Selection(ApplicationClass app)
        {
            this.app = app;
        }

        internal void SetRange(Range r)
        {
            range = r;
        }

        internal void SetDocumentStart(DocumentClass doc)
        {
            range = new Range(doc, 0, 0, null);
        }

        public InlineShapes InlineShapes
        {
            get { return new InlineShapes(this); }
        }

        internal Range Range
        {
            get { return range; }
        }
    }

    public class InlineShapes
    {
        private readonly Selection selection;

        internal InlineShapes(Selection selection)
        {
            this.selection = selection;
        }

        /// <summary>
        /// 在选定位置插入图片；选定了文字时，图片替换这些文字
        /// </summary>
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
        {
            Range r = selection.Range;
            if (r == null)
            {
                throw new InvalidOperationException("没有选定位置");
            }
            // LinkToFile, SaveWithDocument and Range are ignored here, so the picture is always
            // embedded at the selection.
            r.Document.File.AddPicture(r.Start, r.End, r.BookmarkName, FileName);
            return new InlineShape();
        }
    }

    public class InlineShape
    {
    }
}
