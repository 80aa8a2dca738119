namespace com.gmail.belrarex.DocumentConverter
{
    /// <summary>
    /// Kind of document, found from the file extension.
    /// </summary>
    public enum ContentType
    {
        UNKNOWN,
        DOC,
        DOCX,
        RTF,
        TXT,
        HTML
    }
}
