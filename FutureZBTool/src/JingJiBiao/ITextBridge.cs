using iTextSharp.text;

namespace iTextSharp.text
{
    /// <summary>
    /// The iTextSharp port calls the colour class BaseColor; the code was written against the
    /// older name Color with the constants BLACK and WHITE.
    /// </summary>
    internal static class Color
    {
        public static readonly BaseColor BLACK = BaseColor.Black;
        public static readonly BaseColor WHITE = BaseColor.White;
    }
}

namespace JingJiBiao
{
    /// <summary>
    /// The iTextSharp port calls Table.WidthPercentage Width.
    /// </summary>
    internal static class TableWidthPercentage
    {
        extension(Table table)
        {
            public float WidthPercentage
            {
                get { return table.Width; }
                set { table.Width = value; }
            }
        }
    }
}
