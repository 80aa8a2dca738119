/*
 * A factory contract: getConverter returns an IConverter for the requested ConversionType.
 */
namespace com.gmail.belrarex.DocumentConverter
{
    public interface IDocumentConverterFactory
    {
        IConverter getConverter(ConversionType convType);
    }
}
