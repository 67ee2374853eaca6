// A plain stand-in for Excel's interop assembly, written for this project: no Excel runs, the
// cells are read and written by handing on to NPOI. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A worksheet as the project's code sees it.
    /// </summary>
    public interface _Worksheet
    {
        string Name { get; set; }

        Range UsedRange { get; }

        Range get_Range(object Cell1);

        object PivotTables();
    }

    /// <summary>
    /// One sheet of a workbook.
    /// </summary>
    public class Worksheet : _Worksheet
    {
        internal readonly ISheet Sheet;

        internal Worksheet(ISheet sheet)
        {
            Sheet = sheet;
        }

        public string Name
        {
            get => Sheet.SheetName;
            set => Sheet.Workbook.SetSheetName(Sheet.Workbook.GetSheetIndex(Sheet), value);
        }

        /// <summary>
        /// From the first to the last row and column that hold a cell; A1 on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                IRow[] rows = Sheet.Where(row => row.LastCellNum > 0).ToArray();
                if (rows.Length == 0)
                    return new Range(this, new CellRangeAddress(0, 0, 0, 0));
                return new Range(this, new CellRangeAddress(rows.Min(row => row.RowNum), rows.Max(row => row.RowNum),
                    rows.Min(row => row.FirstCellNum), rows.Max(row => row.LastCellNum) - 1));
            }
        }

        /// <summary>
        /// The range of an A1 address such as "A3:E11" or "B2".
        /// </summary>
        public Range get_Range(object Cell1)
        {
            return new Range(this, CellRangeAddress.ValueOf((string)Cell1));
        }

        /// <summary>
        /// All the sheet's pivot tables; an .xls sheet has none.
        /// </summary>
        public object PivotTables()
        {
            return new PivotTables(Sheet is XSSFSheet sheet ? sheet.GetPivotTables() : new List<XSSFPivotTable>());
        }
    }

    /// <summary>
    /// A rectangle of cells.
    /// </summary>
    public class Range
    {
        internal readonly Worksheet Worksheet;
        private readonly CellRangeAddress _area;

        internal Range(Worksheet worksheet, CellRangeAddress area)
        {
            Worksheet = worksheet;
            _area = area;
        }

        /// <summary>
        /// Absolute A1 address, "$A$1:$E$11", or "$A$1" for one cell.
        /// </summary>
        public string Address => _area.FormatAsString(null, true);

        /// <summary>
        /// Gets a 1-based object[rows, columns] with double, string or bool per cell and null for
        /// an empty one. Sets the cells from an array's top-left, as far as both reach.
        /// </summary>
        public object Value2
        {
            get
            {
                int rows = _area.LastRow - _area.FirstRow + 1, columns = _area.LastColumn - _area.FirstColumn + 1;
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows, columns }, new[] { 1, 1 });
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        ICell cell = Worksheet.Sheet.GetRow(_area.FirstRow + r)?.GetCell(_area.FirstColumn + c);
                        switch (cell == null ? CellType.Blank : cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                        {
                            case CellType.Numeric: values[r + 1, c + 1] = cell.NumericCellValue; break;
                            case CellType.String: values[r + 1, c + 1] = cell.StringCellValue; break;
                            case CellType.Boolean: values[r + 1, c + 1] = cell.BooleanCellValue; break;
                        }
                    }
                }
                return values;
            }
            set
            {
                object[,] values = (object[,])value;
                int rows = Math.Min(_area.LastRow - _area.FirstRow + 1, values.GetLength(0));
                int columns = Math.Min(_area.LastColumn - _area.FirstColumn + 1, values.GetLength(1));
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        ICell cell = CellUtil.GetCell(CellUtil.GetRow(_area.FirstRow + r, Worksheet.Sheet), _area.FirstColumn + c);
                        switch (values[values.GetLowerBound(0) + r, values.GetLowerBound(1) + c])
                        {
                            case null: cell.SetBlank(); break;
                            case string text: cell.SetCellValue(text); break;
                            case bool flag: cell.SetCellValue(flag); break;
                            case object number: cell.SetCellValue(Convert.ToDouble(number)); break;
                        }
                    }
                }
            }
        }

        public Font Font => new Font(this);

        public Borders Borders => new Borders(this);

        /// <summary>
        /// Every cell of the range, made where missing.
        /// </summary>
        internal IEnumerable<ICell> Cells()
        {
            for (int r = _area.FirstRow; r <= _area.LastRow; r++)
                for (int c = _area.FirstColumn; c <= _area.LastColumn; c++)
                    yield return CellUtil.GetCell(CellUtil.GetRow(r, Worksheet.Sheet), c);
        }
    }

    /// <summary>
    /// The font of a range's cells.
    /// </summary>
    public class Font
    {
        private readonly Range _range;

        internal Font(Range range)
        {
            _range = range;
        }

        /// <summary>
        /// Gives each cell its own font in bold or not, reusing a workbook font that matches.
        /// </summary>
        public object Bold
        {
            set
            {
                IWorkbook book = _range.Worksheet.Sheet.Workbook;
                foreach (ICell cell in _range.Cells())
                {
                    IFont font = cell.CellStyle.GetFont(book);
                    IFont wanted = book.FindFont((bool)value, font.Color, (short)font.FontHeight, font.FontName,
                        font.IsItalic, font.IsStrikeout, font.TypeOffset, font.Underline);
                    if (wanted == null)
                    {
                        wanted = book.CreateFont();
                        wanted.CloneStyleFrom(font);
                        wanted.IsBold = (bool)value;
                    }
                    CellUtil.SetFont(cell, wanted);
                }
            }
        }
    }

    /// <summary>
    /// The borders of a range's cells.
    /// </summary>
    public class Borders
    {
        /// <summary>
        /// Excel's XlLineStyle values and the NPOI border drawn for each.
        /// </summary>
        private static readonly Dictionary<int, BorderStyle> LineStyles = new Dictionary<int, BorderStyle>
        {
            { 1, BorderStyle.Thin },              // xlContinuous
            { -4115, BorderStyle.Dashed },        // xlDash
            { 4, BorderStyle.DashDot },           // xlDashDot
            { 5, BorderStyle.DashDotDot },        // xlDashDotDot
            { -4118, BorderStyle.Dotted },        // xlDot
            { -4119, BorderStyle.Double },        // xlDouble
            { 13, BorderStyle.SlantedDashDot },   // xlSlantDashDot
            { -4142, BorderStyle.None },          // xlLineStyleNone
        };

        private readonly Range _range;

        internal Borders(Range range)
        {
            _range = range;
        }

        /// <summary>
        /// Draws the four edges of every cell in the range in this XlLineStyle.
        /// </summary>
        public object LineStyle
        {
            set
            {
                foreach (ICell cell in _range.Cells())
                    foreach (string edge in new[] { CellUtil.BORDER_TOP, CellUtil.BORDER_BOTTOM, CellUtil.BORDER_LEFT, CellUtil.BORDER_RIGHT })
                        CellUtil.SetCellStyleProperty(cell, edge, LineStyles[(int)value]);
            }
        }
    }
}
