/*
 * Maps a file name's extension to a ContentType, ignoring case, and reports the match through the
 * out parameter and a short status code.
 */
using System;
using System.IO;

namespace com.gmail.belrarex.DocumentConverter
{
    public static class Util
    {
        //finds the content type from the extension of the file
        //returns 0 when the extension is known, -1 otherwise (ct is then UNKNOWN)
        public static short getFileExtension(string file, out ContentType ct)
        {
            ct = ContentType.UNKNOWN;
            if (string.IsNullOrEmpty(file))
            {
                return -1;
            }
            // GetExtension keeps the leading dot and ToLowerInvariant folds case, so Report.DOCX
            // gives .docx and then DOCX; a name with no extension gives an empty string and falls
            // to the default branch.
            string ext = Path.GetExtension(file).ToLowerInvariant();
            switch (ext)
            {
                case ".doc":
                    ct = ContentType.DOC;
                    break;
                case ".docx":
                    ct = ContentType.DOCX;
                    break;
                case ".rtf":
                    ct = ContentType.RTF;
                    break;
                case ".txt":
                    ct = ContentType.TXT;
                    break;
                case ".htm":
                case ".html":
                    ct = ContentType.HTML;
                    break;
                default:
                    return -1;
            }
            return 0;
        }
    }
}
