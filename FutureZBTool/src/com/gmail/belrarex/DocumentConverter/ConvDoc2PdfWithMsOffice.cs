using System;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace com.gmail.belrarex.DocumentConverter
{
    /// <summary>
    /// Converts a document to PDF through Word automation: opens it and saves it in PDF format.
    /// </summary>
    public class ConvDoc2PdfWithMsOffice : IConverter
    {
        //returns 0 on success, -1 when the input is missing or of an unknown type, -2 when Word fails
        public short convert(string inputFile, string outputFile, ContentType contentType)
        {
            if (contentType == ContentType.UNKNOWN || !File.Exists(inputFile))
            {
                return -1;
            }
            object mt = System.Reflection.Missing.Value;
            object file = inputFile;
            object readOnly = true;
            object visible = false;
            object output = outputFile;
            object format = WdSaveFormat.wdFormatPDF;
            object saveChanges = false;
            _Application app = null;
            _Document doc = null;
            try
            {
                app = new ApplicationClass();
                doc = app.Documents.Open(ref file, ref mt, ref readOnly, ref mt, ref mt, ref mt, ref mt, ref mt, ref mt,
                    ref mt, ref mt, ref visible, ref mt, ref mt, ref mt, ref mt);
                doc.SaveAs(ref output, ref format);
                return (short)(File.Exists(outputFile) ? 0 : -2);
            }
            catch (Exception)
            {
                return -2;
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close(ref saveChanges, ref mt, ref mt);
                }
                if (app != null)
                {
                    app.Quit(ref saveChanges, ref mt, ref mt);
                }
            }
        }
    }
}
