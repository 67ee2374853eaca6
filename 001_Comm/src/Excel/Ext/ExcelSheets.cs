namespace Comm.Excel.Ext
{
    using Microsoft.Office.Interop.Excel;


    /// <summary>
    /// The sheets of an ExcelFile
    /// </summary>
    public class ExcelSheets
    {
        private readonly Workbook _xlBook;

        internal ExcelSheets(Workbook xlBook)
        {
            _xlBook = xlBook;
        }

        /// <summary>
        /// The sheet Excel shows
        /// </summary>
        public ExcelSheet ActiveSheet => new ExcelSheet((Worksheet)_xlBook.ActiveSheet);

        /// <summary>
        /// A sheet by its name
        /// </summary>
        /// <param name="name"></param>
        public ExcelSheet this[string name] => new ExcelSheet((Worksheet)_xlBook.Sheets[name]);

        /// <summary>
        /// Inserts a sheet with this name; as in Excel it becomes the active sheet
        /// </summary>
        /// <param name="name"></param>
        public ExcelSheet Add(string name)
        {
            Worksheet xlSheet = (Worksheet)_xlBook.Sheets.Add();
            xlSheet.Name = name;
            return new ExcelSheet(xlSheet);
        }
    }
}
