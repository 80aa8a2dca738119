/*
 * iTextSharp page event that draws a centred page number under each page while the static
 * PAGE_NUMBER flag is on. When the document closes, it writes the page count into the shared
 * template tpl. Both fields are static and persist across documents, so whoever sets them must do
 * so before the pages or the close they affect. The title paragraph, the footer and the count all
 * use one cached BaseFont.
 */
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace BelleTix
{
    /// <summary>
    /// 生成PDF时的页眉页脚：正文页的页码，以及首页上"正文 页"中的总页数
    /// </summary>
    public class HeaderAndFooterEvent : PdfPageEventHelper
    {
        /// <summary>
        /// 当前页是否打印页码（首页和第二页不打印）
        /// </summary>
        public static bool PAGE_NUMBER = false;

        /// <summary>
        /// 首页上留给总页数的位置，文档关闭时填入
        /// </summary>
        public static PdfTemplate tpl = null;

        private static BaseFont basefont = null;

        /// <summary>
        /// 宋体（Windows目录\Fonts\SIMSUN.TTC，同PDFConverter），找不到时用Helvetica
        /// </summary>
        private static BaseFont GetBaseFont()
        {
            if (basefont == null)
            {
                try
                {
                    // Takes the parent of the system folder and appends Fonts; the ",0" suffix
                    // selects the first face in the TrueType collection.
                    string fontfile = Directory.GetParent(FuncLib.SystemFolder()) + "\\Fonts\\SIMSUN.TTC";
                    if (!File.Exists(fontfile))
                        basefont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                    else
                        basefont = BaseFont.CreateFont(fontfile + ",0", BaseFont.IDENTITY_H, BaseFont.NOT_EMBEDDED);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(LogType.Error, "加载字体失败：" + ex.Message);
                    // Any load failure falls back to Helvetica.
                    basefont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                }
            }
            return basefont;
        }

        /// <summary>
        /// 居中的标题段落
        /// </summary>
        public static Paragraph InsertTitleContent(string text)
        {
            Paragraph p = new Paragraph(text, new Font(GetBaseFont(), 12));
            p.Alignment = Element.ALIGN_CENTER;
            return p;
        }

        /// <summary>
        /// 页尾居中打印"第 n 页"
        /// </summary>
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            if (!PAGE_NUMBER)
                return;
            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(GetBaseFont(), 10);
            // Centred between the margins, 20 points below the bottom margin.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "第 " + writer.PageNumber + " 页", (document.Left + document.Right) / 2, document.Bottom - 20, 0);
            cb.EndText();
        }

        /// <summary>
        /// 文档关闭时把总页数写入首页留下的位置
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            if (tpl == null)
                return;
            tpl.BeginText();
            tpl.SetFontAndSize(GetBaseFont(), 12);
            tpl.SetTextMatrix(0, 0);
            // At close the writer's page number is one past the last page, so a 12-page document
            // writes 12.
            tpl.ShowText((writer.PageNumber - 1).ToString());
            tpl.EndText();
            // Cleared so that a later document does not write into this one's template.
            tpl = null;
        }
    }
}
