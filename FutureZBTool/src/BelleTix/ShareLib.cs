/*
 * Declares an empty internal class ShareLib with only a parameterless constructor.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using iTextSharp.text.pdf;

namespace BelleTix
{
    class ShareLib
    {

        public ShareLib()
            : base()
        {

        }

    }
}
