/*
 * Drives Comm.Excel.Ext's ExcelFile, RangeAddress, CellAddress and PivotTables on real workbook
 * files, building the inputs and checking the outputs directly with NPOI. Each test repeats one
 * way Form1 uses the wrapper: reading column E from row 3, writing the phone sheet with a bold
 * header and borders, and moving a pivot table's source. xUnit makes a new instance for every
 * test, so the constructor and Dispose give each test its own temporary folder and then delete it
 * with everything written there.
 */
using System;
using System.IO;
using System.Linq;
using Comm.Excel.Ext;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Tests
{
    /// <summary>
    /// Comm.Excel.Ext on workbook files made and checked with NPOI.
    /// </summary>
    public class ExcelTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps tests that run at the same time from sharing a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "excel_" + Guid.NewGuid().ToString("N"));

        public ExcelTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete also removes the workbooks the test wrote.
            Directory.Delete(dir, true);
        }

        static void Write(IWorkbook book, string path)
        {
            using (FileStream stream = File.Create(path))
                book.Write(stream);
        }

        /// <summary>
        /// Read always parses the file as .xlsx, so it is only used on files this class saved as
        /// .xlsx.
        /// </summary>
        static XSSFWorkbook Read(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return new XSSFWorkbook(stream);
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void ReadsColumnEFromRow3AsForm1Does(string extension)
        {
            // Both formats get the same sheet, so ExcelFile.Open has to handle .xls and .xlsx
            // alike.
            IWorkbook book = extension == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("명단");
            // The used rows are 1 to 5: a title in A1, a heading in E2 and three values in E3 to
            // E5, the last one a number.
            sheet.CreateRow(0).CreateCell(0).SetCellValue("고객 명단");
            sheet.CreateRow(1).CreateCell(4).SetCellValue("전화");
            sheet.CreateRow(2).CreateCell(4).SetCellValue("010-1111-2222");
            sheet.CreateRow(3).CreateCell(4).SetCellValue("02-333-4444");
            sheet.CreateRow(4).CreateCell(4).SetCellValue(1234);
            string path = Path.Combine(dir, "list" + extension);
            Write(book, path);

            // Form1.ReadXLS: from A(used rows + 1) up to E3.
            using (ExcelFile excel = ExcelFile.Open(path))
            {
                // RowSpan is 5 here, so 열번호 is 6 and the range runs from A6 up to column 5, row 3.
                // The values come back as rows 3 to 6, four rows, one past the data.
                int 열번호 = excel.Sheets.ActiveSheet.GetUsedRangeAddress().RowSpan + 1;
                RangeAddress ra = new RangeAddress(new CellAddress("A" + 열번호), new CellAddress(5, 3));
                object[,] data = excel.Sheets.ActiveSheet.GetValue(ra);

                // As with Excel's Value2, the array is 1-based in both dimensions.
                Assert.Equal(new[] { 1, 1 }, new[] { data.GetLowerBound(0), data.GetLowerBound(1) });
                Assert.Equal(5, data.GetLength(1));
                // Column 5 is E. The stored number comes back as the double 1234.0, and the empty
                // sixth row as null.
                Assert.Equal(new object[] { "010-1111-2222", "02-333-4444", 1234.0, null },
                    Enumerable.Range(1, data.GetLength(0)).Select(row => data[row, 5]));
            }
        }

        [Fact]
        public void SavesThePhoneSheetAsForm1WritesIt()
        {
            string path = Path.Combine(dir, "out.xlsx");

            // Form1.SmsXlsSave: arrays wider than their ranges, the header in bold.
            using (ExcelFile excel = ExcelFile.CreateNew())
            {
                // The test relies on Add making the new sheet the active one, since the writes
                // below look it up through ActiveSheet.Name.
                excel.Sheets.Add("폰번호");
                // The header array is three wide but is written into a range two cells wide, so
                // its third entry, left null, must not reach the sheet.
                object[,] header = new object[1, 3];
                header[0, 0] = "NO";
                header[0, 1] = "폰번호";
                // The true flag makes the header bold; the header and the data row both get thin
                // bottom borders, as checked below.
                excel.Sheets[excel.Sheets.ActiveSheet.Name].SetValue(true, 1, new RangeAddress(new CellAddress("A1"), new CellAddress(2, 1)), header);
                object[,] row = new object[1, 5];
                row[0, 0] = "1";
                row[0, 1] = "01012345678";
                // The data row is written without bold, and its five-wide array is cut to the two
                // cells of the range.
                excel.Sheets[excel.Sheets.ActiveSheet.Name].SetValue(false, 1, new RangeAddress(new CellAddress("A2"), new CellAddress(2, 2)), row);
                excel.SaveAs(path);
            }

            XSSFWorkbook book = Read(path);
            ISheet sheet = book.GetSheet("폰번호");
            ICell[] cells = { sheet.GetRow(0).GetCell(0), sheet.GetRow(0).GetCell(1), sheet.GetRow(1).GetCell(0), sheet.GetRow(1).GetCell(1) };
            Assert.Equal(new[] { "NO", "폰번호", "1", "01012345678" }, cells.Select(cell => cell.StringCellValue));
            Assert.Equal(new[] { true, true, false, false }, cells.Select(cell => cell.CellStyle.GetFont(book).IsBold));
            Assert.All(cells, cell => Assert.Equal(BorderStyle.Thin, cell.CellStyle.BorderBottom));
            // LastCellNum of 2 means row 1 has no cell past B, so the extra null header entry
            // created no cell.
            Assert.Equal(2, sheet.GetRow(0).LastCellNum);
        }

        [Fact]
        public void MalformedCellAddressThrows()
        {
            // A row number before the column letters is not a valid A1 address.
            Assert.Throws<CellAddressException>(() => new CellAddress("1A"));
        }

        [Fact]
        public void PivotTablesChangeSourceAndRefreshInTheSavedFile()
        {
            XSSFWorkbook made = new XSSFWorkbook();
            XSSFSheet data = (XSSFSheet)made.CreateSheet("데이터");
            for (int r = 0; r < 5; r++)
            {
                IRow row = data.CreateRow(r);
                row.CreateCell(0).SetCellValue(r == 0 ? "이름" : "n" + r);
                row.CreateCell(1).SetCellValue(r == 0 ? "값" : r.ToString());
            }
            // The pivot table is built over A1:B3 and placed at D1.
            XSSFPivotTable pivot = data.CreatePivotTable(new NPOI.SS.Util.AreaReference("A1:B3", made.SpreadsheetVersion), new NPOI.SS.Util.CellReference("D1"));
            pivot.AddRowLabel(0);
            // refreshOnLoad is cleared here, so the true value seen later can only come from
            // Refresh.
            pivot.GetPivotCacheDefinition().GetCTPivotCacheDefinition().refreshOnLoad = false;
            string source = Path.Combine(dir, "pivot.xlsx"), saved = Path.Combine(dir, "pivot2.xlsx");
            Write(made, source);

            Excel.Application xlApp = new Excel.Application();
            Excel.Workbook xlBook = xlApp.Workbooks.Open(source);
            // The active sheet is the data sheet, which is the only sheet and holds the pivot
            // table.
            PivotTables pivots = new PivotTables((Excel.Worksheet)xlBook.ActiveSheet);
            // Given B5 with a size of one by one, the saved source goes from A1:B3 to A1:B5.
            pivots.ChangeDataSource(new RangeAddress(new CellAddress("B5"), new CellAddress(1, 1)));
            pivots.Refresh();
            // The workbook is saved to a second file before Close(false), so the changes reach
            // pivot2.xlsx.
            xlBook.SaveAs(saved);
            xlBook.Close(false);
            xlApp.Quit();

            // The saved file is reopened on its own, and its single pivot table's cache definition
            // is checked.
            XSSFWorkbook book = Read(saved);
            var cache = ((XSSFSheet)book.GetSheetAt(0)).GetPivotTables().Single()
                .GetRelations().OfType<XSSFPivotCacheDefinition>().Single().GetCTPivotCacheDefinition();
            Assert.Equal("A1:B5", cache.cacheSource.worksheetSource.@ref);
            Assert.True(cache.refreshOnLoad);
        }
    }
}
