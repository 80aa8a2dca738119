/*
 * Renders one A4 page holding a blank form and returns whether it succeeded. It starts a new page,
 * adds an outline entry under the caller's parent outline, builds the header through
 * CbrgyclPageHeader, then adds four blank rows and four note rows. The footer template goes to the
 * header first and is only filled once the table is added, so the page-count text appears wherever
 * the header placed that template.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ZTBCommonLib;
using LCFileBrowser;
namespace JingJiBiao
{
    partial class ThirteenJingJiBiao
    {
        /// <summary>
        /// 数据填写类表空表PDF
        /// </summary>
        /// <param name="strTableTitle">表格标题</param>
        /// <returns>bool</returns>
        private bool WriteCbrgyclEmptyTableToPDF(string strTableTitle,iTextSharp.text.pdf.PdfOutline parentOutline)
        {
            try
            {
                Font _font = new Font(this.baseSunFont, 10f, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE);
                docJJB.SetPageSize(PageSize.A4);
                docJJB.NewPage();
                // The outline entry points to this new page, fitted to the window.
                this.pdTemp = new PdfDestination(PdfDestination.FIT);
                this.cbTemp = this.writerJJB.DirectContent;
                iTextSharp.text.pdf.PdfTemplate tempFootPage = cbTemp.CreateTemplate(50, 50);
                iTextSharp.text.pdf.PdfOutline utline = new PdfOutline(parentOutline, pdTemp, strTableTitle);

                
                // The length of the width array sets the column count used for the table, the
                // header and each row.
                int cols = icolCbrgyclZjxx.GetLength(0);
                iTextSharp.text.Table tableJJC = new Table(cols);
                tableJJC.SetWidths(icolCbrgyclZjxx);
                tableJJC.Cellspacing = 1;
                tableJJC.Cellpadding = 2;
                tableJJC.BorderWidth = 0.5f;
                tableJJC.WidthPercentage = 100;
                tableJJC.BorderWidth = 0f; 
                //表头
                CbrgyclPageHeader(1, icolCbrgyclZjxx.GetLength(0), colNameCnCbrgyclZjxx, 4, 3, 2, tableJJC, strTableTitle, "（适用于造价信息差额调整法）", tempFootPage);
                //内容
                for (int r = 0; r < 4; r++)
                {
                    // Cells after the first hold a single space.
                    for (int j = 0; j < cols; j++)
                    {
                        
                            if (j == 0)
                            {
                                // The row index (0 to 3) is drawn in a white font.
                                CreateNewCell(r.ToString(), _font, 0,0,false, 1, 5, -1, -1, tableJJC);
                                
                            }
                            else
                            {
                                CreateNewCell(" ", fontSun10, 0, 0, false, 1, 5, -1, -1, tableJJC);
                            }
                        
                    }
                }
                
                // Each note line spans all columns.
                CreateNewCell(CbrgyclZjxxComments[0], fontSun10, cols, 0, true, 0, 5, 0, -1, tableJJC);
                CreateNewCell(CbrgyclZjxxComments[1], fontSun10, cols, 0, true, 0, 5, 0, -1, tableJJC);
                CreateNewCell(CbrgyclZjxxComments[2], fontSun10, cols, 0, true, 0, 5, 0, -1, tableJJC);
                CreateNewCell(CbrgyclZjxxComments[3], fontSun10, cols, 0, true, 2, 5, 0, -1, tableJJC);
                docJJB.Add(tableJJC);
                #region 写页脚部分
                // The form is always one page, so the total is fixed text rather than a computed
                // count.
                tempFootPage.BeginText();
                tempFootPage.SetFontAndSize(baseSunFont, 12);
                tempFootPage.ShowText("共1页");
                tempFootPage.EndText();
                // Stores the writer's page number after this page.
                iPageCount = writerJJB.PageNumber;
               
                
                #endregion
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false rather than thrown.
                LogClass.ExceptionLog(ex);
                return false;
            }
        }
    }
}
