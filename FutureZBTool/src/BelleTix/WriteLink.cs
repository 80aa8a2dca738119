/*
 * Appends one line to a file, creating the file when absent, and returns true once written.
 */
using System.IO;

namespace BelleTix
{
    class WriteLink
    {
        public static bool WriteLinkToFile(string strlinkfile, string strlink)
        {
            FileInfo finfo = new FileInfo(strlinkfile);
            StreamWriter sw = finfo.AppendText();
            sw.WriteLine(strlink);
            sw.Close();
            return true;
        }
    }
}
