namespace Comm.Excel.Ext
{
    using System;
    using Microsoft.Office.Interop.Excel;


    /// <summary>
    /// One workbook in its own Excel; Dispose closes both
    /// </summary>
    public class ExcelFile : IDisposable
    {
        private readonly Application _xlApp;
        private readonly Workbook _xlBook;

        private ExcelFile(Application xlApp, Workbook xlBook)
        {
            _xlApp = xlApp;
            _xlBook = xlBook;
            Sheets = new ExcelSheets(xlBook);
        }

        /// <summary>
        /// Opens an .xls or .xlsx workbook
        /// </summary>
        /// <param name="path"></param>
        public static ExcelFile Open(string path)
        {
            Application xlApp = new Application();
            return new ExcelFile(xlApp, xlApp.Workbooks.Open(path));
        }

        /// <summary>
        /// A new workbook as Excel makes it, with one sheet
        /// </summary>
        public static ExcelFile CreateNew()
        {
            Application xlApp = new Application();
            return new ExcelFile(xlApp, xlApp.Workbooks.Add());
        }

        /// <summary>
        /// The workbook's sheets
        /// </summary>
        public ExcelSheets Sheets { get; }

        /// <summary>
        /// Saves the workbook under this path
        /// </summary>
        /// <param name="path"></param>
        public void SaveAs(string path)
        {
            _xlBook.SaveAs(path);
        }

        /// <summary>
        /// Closes the workbook without saving it again and ends Excel
        /// </summary>
        public void Dispose()
        {
            _xlBook.Close(false);
            _xlApp.Quit();
        }
    }
}
