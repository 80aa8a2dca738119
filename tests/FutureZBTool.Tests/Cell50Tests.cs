using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using AxCELL50Lib;
using iTextSharp.text.pdf;
using OfficeOpenXml;
using Xunit;

namespace FutureZBTool.Tests
{
    // The Cell50 grid stand-in (stubs/AxCELL50Lib). It is a WinForms control: run under xvfb-run.
    public class Cell50Tests
    {
        private static string Temp(string ext)
        {
            return Path.Combine(Path.GetTempPath(), "cell50_" + System.Guid.NewGuid().ToString("N") + ext);
        }

        private static AxCell Grid(int rows, int cols)
        {
            AxCell c = new AxCell();
            c.SetRows(rows, 0);
            c.SetCols(cols, 0);
            for (int r = 1; r < rows; r++)
            {
                c.S(1, r, 0, "r" + r);
            }
            return c;
        }

        private static int[] Merge(AxCell c, int col, int row)
        {
            int a = 0, b = 0, e = 0, h = 0;
            int merged = c.GetMergeRange(col, row, ref a, ref b, ref e, ref h);
            return new[] { merged, a, b, e, h };
        }

        [Fact]
        public void InsertAndDeleteRowsKeepTheCellsAndMergesBelow()
        {
            AxCell c = Grid(6, 4);
            c.MergeCells(1, 4, 2, 5);
            c.InsertRow(2, 2, 0);
            Assert.Equal(8, c.GetRows(0));
            Assert.Equal(new[] { "r1", "", "", "r2", "r3", "r4", "r5" }, Enumerable.Range(1, 7).Select(r => c.GetCellString(1, r, 0)));
            Assert.Equal(new[] { 1, 1, 6, 2, 7 }, Merge(c, 2, 7));

            c.DeleteRow(2, 3, 0);
            Assert.Equal(new[] { "r1", "r3", "r4", "r5" }, Enumerable.Range(1, 4).Select(r => c.GetCellString(1, r, 0)));
            Assert.Equal(new[] { 1, 1, 3, 2, 4 }, Merge(c, 1, 3));

            // A count past the end deletes every data row; the label row 0 stays.
            c.DeleteRow(1, c.GetRows(0), 0);
            Assert.Equal(1, c.GetRows(0));
        }

        [Fact]
        public void MergesReplaceOverlapsAndShrinkWithDeletedRows()
        {
            AxCell c = Grid(6, 5);
            c.MergeCells(1, 1, 3, 2);
            c.MergeCells(4, 3, 3, 2);
            Assert.Equal(0, Merge(c, 1, 1)[0]);
            Assert.Equal(new[] { 1, 3, 2, 4, 3 }, Merge(c, 4, 2));

            c.DeleteRow(2, 1, 0);
            Assert.Equal(new[] { 1, 3, 2, 4, 2 }, Merge(c, 3, 2));
            c.DeleteRow(2, 1, 0);
            Assert.Equal(0, Merge(c, 3, 2)[0]);
        }

        [Fact]
        public void CllFileOpensAgainWithTheSameContent()
        {
            AxCell c = Grid(5, 4);
            c.InsertSheet(1, 1);
            c.SetSheetLabel(1, "计算符合性检查");
            c.S(2, 3, 1, "文本\n第二行");
            c.D(3, 3, 1, 12.5);
            c.SetCellNumType(3, 3, 1, 1);
            c.MergeCells(1, 1, 3, 1);
            c.SetColWidth(1, 123, 2, 1);
            c.SetRowHidden(4, 4);
            string file = Temp(".cll");
            c.SaveFile(file, 1);

            AxCell d = new AxCell();
            Assert.Equal(1, d.OpenFile(file, null));
            Assert.Equal(2, d.GetTotalSheets());
            Assert.Equal("r4", d.GetCellString(1, 4, 0));
            Assert.Equal("计算符合性检查", d.GetSheetLabel(1));
            Assert.Equal("文本\n第二行", d.GetCellString2(2, 3, 1));
            Assert.Equal("12.5", d.GetCellString(3, 3, 1));
            Assert.Equal(1, d.GetCellNumType(3, 3, 1));
            Assert.Equal(123, d.GetColWidth(1, 2, 1));
            Assert.True(d.IsRowHidden(4, 1));
            d.SetCurSheet(1);
            Assert.Equal(new[] { 1, 1, 1, 3, 1 }, Merge(d, 2, 1));

            // A file that is not of this format is refused and the grid keeps its content.
            File.WriteAllText(file, "not a cell file");
            Assert.Equal(0, d.OpenFile(file, null));
            Assert.Equal(2, d.GetTotalSheets());
        }

        [Fact]
        public void ImportedReportLinesBecomeRowsFromRowOne()
        {
            string txt = Temp(".txt"), csv = Temp(".csv");
            File.WriteAllBytes(txt, Encoding.GetEncoding(936).GetBytes("序号|检查项|结果\r\n1|工程量清单|不通过\r\n"));
            File.WriteAllText(csv, "序号,说明\n1,\"甲,乙 \"\"丙\"\"\"\n", Encoding.UTF8);
            AxCell c = new AxCell();

            Assert.Equal(1, c.ImportTextFile(4, "|", txt, -1));
            Assert.Equal(3, c.GetRows(0));
            Assert.Equal(4, c.GetCols(0));
            Assert.Equal("工程量清单", c.GetCellString(2, 2, 0));

            c.ImportCSVFile(csv, 0);
            Assert.Equal(3, c.GetCols(0));
            Assert.Equal("甲,乙 \"丙\"", c.GetCellString(2, 2, 0));
        }

        [Fact]
        public void PdfExportWritesThePagesOfTheSheet()
        {
            AxCell c = Grid(201, 3);
            c.MergeCells(1, 1, 2, 2);
            int pages = c.PrintGetPages(0);
            Assert.True(pages > 1);
            string pdf = Temp(".pdf"), one = Temp(".pdf");
            Assert.Equal(1, c.ExportPdfFile(pdf, 0, 0, pages));
            Assert.Equal(1, c.ExportPdfFile(one, 0, 1, 1));
            Assert.Equal(pages, new PdfReader(pdf).NumberOfPages);
            Assert.Equal(1, new PdfReader(one).NumberOfPages);
            Assert.True(new PdfReader(pdf).GetPageContent(1).Length > new PdfReader(pdf).GetPageContent(pages).Length);
        }

        [Fact]
        public void ExcelExportWritesValuesMergesAndSheets()
        {
            AxCell c = Grid(4, 3);
            c.S(1, 0, 0, "序号");
            c.D(2, 1, 0, 3.5);
            c.MergeCells(1, 2, 2, 2);
            c.SetCellBackColor(1, 1, 0, c.FindColorIndex(ColorTranslator.ToWin32(Color.FromArgb(200, 200, 200)), 1));
            c.InsertSheet(1, 1);
            c.SetSheetLabel(1, "结果");
            string xlsx = Temp(".xlsx");
            Assert.Equal(1, c.ExportExcelFile(xlsx));
            using (ExcelPackage p = new ExcelPackage(new FileInfo(xlsx)))
            {
                ExcelWorksheet ws = p.Workbook.Worksheets.First();
                Assert.Equal("序号", ws.Cells["A1"].Text);
                Assert.Equal("r1", ws.Cells["A2"].Text);
                Assert.Equal(3.5, ws.Cells["B2"].Value);
                Assert.Contains("A3:B3", ws.MergedCells);
                Assert.Equal("结果", p.Workbook.Worksheets.Last().Name);
            }
        }
    }
}
