/*
 * Maps a conversion type to a freshly created converter: Doc2Pdf yields a new
 * ConvDoc2PdfWithMsOffice, and every other type falls to the default branch and returns null.
 */
namespace com.gmail.belrarex.DocumentConverter
{
    public class DocumentConverterFactory : IDocumentConverterFactory
    {
        public IConverter getConverter
        (ConversionType convType)
        {
            IConverter iconv = null;
            switch (convType)
            {
                case ConversionType.Doc2Pdf:
                    {
                        iconv = new ConvDoc2PdfWithMsOffice();
                    }break;
                default:
                    {
                    }break;
            }
            return iconv;
        }
    }
}
