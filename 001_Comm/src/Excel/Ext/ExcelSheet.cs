namespace Comm.Excel.Ext
{
    using Microsoft.Office.Interop.Excel;


    /// <summary>
    /// One worksheet of an ExcelFile
    /// </summary>
    public class ExcelSheet
    {
        private readonly Worksheet _xlSheet;

        internal ExcelSheet(Worksheet xlSheet)
        {
            _xlSheet = xlSheet;
        }

        /// <summary>
        /// The sheet's tab name
        /// </summary>
        public string Name => _xlSheet.Name;

        /// <summary>
        /// Excel's UsedRange: from the first to the last row and column in use
        /// </summary>
        public RangeAddress GetUsedRangeAddress()
        {
            // Address is "$A$1:$E$11", or "$A$1" when one cell is used.
            string[] corners = _xlSheet.UsedRange.Address.Split(':');
            return new RangeAddress(new CellAddress(corners[0]), new CellAddress(corners[corners.Length - 1]));
        }

        /// <summary>
        /// The range's cells as Excel's Value2 gives them: a 1-based object[rows, columns],
        /// null for an empty cell
        /// </summary>
        /// <param name="address"></param>
        public object[,] GetValue(RangeAddress address)
        {
            return (object[,])_xlSheet.get_Range(address.AddressLong).Value2;
        }

        /// <summary>
        /// Writes values into the range's cells from the array's top-left, cells the range does
        /// not cover left out, and draws borders around each cell
        /// </summary>
        /// <param name="bold">bold text (a header row)</param>
        /// <param name="lineStyle">Excel XlLineStyle of the borders, 1 = xlContinuous</param>
        /// <param name="address"></param>
        /// <param name="values"></param>
        public void SetValue(bool bold, int lineStyle, RangeAddress address, object[,] values)
        {
            Range xlRange = _xlSheet.get_Range(address.AddressLong);
            xlRange.Value2 = values;
            xlRange.Font.Bold = bold;
            xlRange.Borders.LineStyle = lineStyle;
        }
    }
}
