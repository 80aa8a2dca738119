/*
 * Conversion kinds a converter factory can be asked for; Doc2Pdf is the only one.
 */
namespace com.gmail.belrarex.DocumentConverter
{
    public enum ConversionType
    {
        Doc2Pdf
    }
}
