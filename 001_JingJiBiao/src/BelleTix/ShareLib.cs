using System.Windows.Forms;
using System.Data.OleDb;
using BigInt;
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
