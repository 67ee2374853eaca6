// A plain stand-in for Excel's interop assembly, written for this project: no Excel runs, the
// workbook files are read and written by handing on to NPOI (.xls through HSSF, .xlsx through
// XSSF). Only the members the project calls.
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application; its workbooks live in this process.
    /// </summary>
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Ends Excel. There is no Excel process behind the stand-in, so nothing is left to end.
        /// </summary>
        public void Quit()
        {
        }
    }

    /// <summary>
    /// Opens and creates workbooks.
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// Reads an .xls or .xlsx file whole; the file is not held open.
        /// </summary>
        public Workbook Open(string Filename)
        {
            using (FileStream stream = File.OpenRead(Filename))
                return new Workbook(WorkbookFactory.Create(stream));
        }

        /// <summary>
        /// A new .xlsx workbook holding one sheet, Sheet1, as Excel makes it.
        /// </summary>
        public Workbook Add()
        {
            XSSFWorkbook book = new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            return new Workbook(book);
        }
    }

    /// <summary>
    /// One open workbook.
    /// </summary>
    public class Workbook
    {
        private readonly IWorkbook _book;

        internal Workbook(IWorkbook book)
        {
            _book = book;
            Sheets = new Sheets(book);
        }

        public Sheets Sheets { get; }

        public object ActiveSheet => new Worksheet(_book.GetSheetAt(_book.ActiveSheetIndex));

        /// <summary>
        /// Writes the workbook in its own format (a new workbook is .xlsx), replacing the file.
        /// </summary>
        public void SaveAs(string Filename)
        {
            using (FileStream stream = File.Create(Filename))
                _book.Write(stream);
        }

        /// <summary>
        /// Closes the workbook and drops unsaved changes: the project always passes false.
        /// </summary>
        public void Close(object SaveChanges)
        {
            _book.Close();
        }
    }

    /// <summary>
    /// The workbook's sheets, 1-based as in Excel.
    /// </summary>
    public class Sheets
    {
        private readonly IWorkbook _book;

        internal Sheets(IWorkbook book)
        {
            _book = book;
        }

        /// <summary>
        /// A sheet by its 1-based number or by its name.
        /// </summary>
        public object this[object Index] =>
            new Worksheet(_book.GetSheetAt(Index is string name ? _book.GetSheetIndex(name) : (int)Index - 1));

        /// <summary>
        /// Inserts a new sheet before the active one and makes it the active sheet.
        /// </summary>
        public object Add()
        {
            int active = _book.ActiveSheetIndex;
            ISheet sheet = _book.CreateSheet("Sheet" + (_book.NumberOfSheets + 1));
            _book.SetSheetOrder(sheet.SheetName, active);
            _book.SetActiveSheet(active);
            _book.SetSelectedTab(active);
            return new Worksheet(sheet);
        }
    }
}
