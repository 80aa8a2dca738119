// Stand-in for the Word automation interop (Microsoft.Office.Interop.Word): the application object.
// There is no Word here; documents are opened and saved by WordDocumentFile (DocumentFormat.OpenXml,
// with LibreOffice for .doc and PDF).
using System;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Imitates the Word application object in process: ApplicationClass owns one Documents list
    /// and one Selection that all its documents share. Quit ignores its arguments and discards
    /// every open document unsaved.
    /// </summary>
    public interface _Application
    {
        string Version { get; }
        Documents Documents { get; }
        Template NormalTemplate { get; }
        Selection Selection { get; }
        Options Options { get; }
        Window ActiveWindow { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class ApplicationClass : _Application
    {
        private readonly Documents documents;
        private readonly Template normalTemplate = new Template();
        private readonly Selection selection;
        private readonly Options options = new Options();
        private readonly Window activeWindow = new Window();

        public ApplicationClass()
        {
            documents = new Documents(this);
            selection = new Selection(this);
        }

        /// <summary>
        /// Word 2007 的版本号：文档按 Word 2007 的格式（.docx）处理
        /// </summary>
        public string Version
        {
            // Always "12.0" here, whereas Word reports the installed version.
            get { return "12.0"; }
        }

        public Documents Documents
        {
            get { return documents; }
        }

        public Template NormalTemplate
        {
            get { return normalTemplate; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        public Options Options
        {
            get { return options; }
        }

        public Window ActiveWindow
        {
            get { return activeWindow; }
        }

        /// <summary>
        /// 退出：关闭所有未关闭的文档，不保存
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            documents.CloseAll();
        }
    }

    public class Documents
    {
        private readonly ApplicationClass app;
        private readonly System.Collections.Generic.List<DocumentClass> open = new System.Collections.Generic.List<DocumentClass>();

        internal Documents(ApplicationClass app)
        {
            this.app = app;
        }

        /// <summary>
        /// Only FileName is used here; ReadOnly, the passwords, Format, Visible and the other
        /// arguments are ignored, though Word honors them.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            DocumentClass doc = new DocumentClass(app, (string)FileName);
            open.Add(doc);
            app.Selection.SetDocumentStart(doc);
            return doc;
        }

        internal void Remove(DocumentClass doc)
        {
            open.Remove(doc);
        }

        internal void CloseAll()
        {
            foreach (DocumentClass doc in open.ToArray())
            {
                doc.Discard();
            }
            open.Clear();
        }
    }

    public class Template
    {
        public bool Saved { get; set; }
    }

    public class Options
    {
        public bool PrintBackground { get; set; }
        public bool PrintBackgrounds { get; set; }
    }

    public class Window
    {
        private readonly View view = new View();

        public View View
        {
            get { return view; }
        }
    }

    public class View
    {
        public bool DisplayBackgrounds { get; set; }
    }
}
