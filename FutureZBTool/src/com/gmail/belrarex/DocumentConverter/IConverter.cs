namespace com.gmail.belrarex.DocumentConverter
{
    public interface IConverter
    {
        //returns 0 on success, non zero value on failure
        short convert(string inputFile, string outputFile, ContentType contentType);
    }
}
