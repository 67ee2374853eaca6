namespace Comm.Excel.Ext
{
    using System;
    using Microsoft.Office.Interop.Excel;


    /// <summary>
    /// Specific exception type for trapping CellAddress errors
    /// </summary>
    public class CellAddressException : System.Exception
    {
        /// <summary>
        /// Constructs a CellAddressException without a message
        /// </summary>
        public CellAddressException() { }

        /// <summary>
        /// Constructs a CellAddressException with an explanation message
        /// </summary>
        /// <param name="message"></param>
        public CellAddressException(string message) : base(message) { }
    }

    /// <summary>
    /// Represents a group of PivotTable objects.
    /// </summary>
    public class PivotTables
    {
        /// <summary>
        /// Every call enumerates the sheet's pivot tables afresh, so tables added after
        /// construction are included.
        /// </summary>
        private _Worksheet _xlSheet;
        /// <summary>
        /// Initialize the PivotTables object and store reference to the worksheet for use during the 
        /// lifetime of the object
        /// </summary>
        /// <param name="xlSheet"></param>
        public PivotTables(Microsoft.Office.Interop.Excel._Worksheet xlSheet)
        {
            _xlSheet = xlSheet;
        }

        /// <summary>
        /// Refreshes all requested pivot tables
        /// </summary>
        public void Refresh()
        {
            // PivotTables() with no argument returns the whole collection, so every pivot table on
            // the sheet is refreshed.
            foreach (PivotTable pvTable in (Microsoft.Office.Interop.Excel.PivotTables)_xlSheet.PivotTables())
                pvTable.RefreshTable();
        }

        /// <summary>
        /// Changes the SourceData range for all requested pivot tables
        /// </summary>
        /// <param name="sourceAddress">Address of the range containing the source data</param>
        public void ChangeDataSource(RangeAddress sourceAddress)
        {
            // Every table on the sheet gets the same AddressLong, one at a time, so an exception
            // midway leaves earlier tables already changed.
            foreach (PivotTable pvTable in (Microsoft.Office.Interop.Excel.PivotTables)_xlSheet.PivotTables())
                pvTable.SourceData = sourceAddress.AddressLong;
        }
    }
}
