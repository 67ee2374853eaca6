// A plain stand-in for Excel's interop assembly, written for this project: no Excel runs, the
// pivot caches of an .xlsx file are changed by handing on to NPOI. Only the members the project
// calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NPOI.OpenXmlFormats.Spreadsheet;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A sheet's pivot tables.
    /// </summary>
    public class PivotTables : IEnumerable
    {
        private readonly IEnumerable<XSSFPivotTable> _tables;

        internal PivotTables(IEnumerable<XSSFPivotTable> tables)
        {
            _tables = tables;
        }

        public IEnumerator GetEnumerator()
        {
            return _tables.Select(table => new PivotTable(table)).GetEnumerator();
        }
    }

    /// <summary>
    /// One pivot table, through the cache it is built from.
    /// </summary>
    public class PivotTable
    {
        private readonly CT_PivotCacheDefinition _cache;

        internal PivotTable(XSSFPivotTable table)
        {
            _cache = table.GetRelations().OfType<XSSFPivotCacheDefinition>().First().GetCTPivotCacheDefinition();
        }

        /// <summary>
        /// The A1 reference of the cache's source cells, "A3:E11", on the sheet the cache names.
        /// </summary>
        public object SourceData
        {
            get => _cache.cacheSource.worksheetSource.@ref;
            set => _cache.cacheSource.worksheetSource.@ref = (string)value;
        }

        /// <summary>
        /// A file holds no Excel to recalculate the table: the cache is marked to be refreshed
        /// when the workbook is next opened.
        /// </summary>
        public bool RefreshTable()
        {
            _cache.refreshOnLoad = true;
            return true;
        }
    }
}
