namespace Comm.Excel.Ext
{
    using System;


    /// <summary>
    /// A rectangle of cells between two corner cells
    /// </summary>
    public class RangeAddress
    {
        private readonly CellAddress _topLeft;
        private readonly CellAddress _bottomRight;

        /// <summary>
        /// Takes the corners in either order: A12 and E3 give A3:E12
        /// </summary>
        /// <param name="corner1"></param>
        /// <param name="corner2"></param>
        public RangeAddress(CellAddress corner1, CellAddress corner2)
        {
            _topLeft = new CellAddress(Math.Min(corner1.Column, corner2.Column), Math.Min(corner1.Row, corner2.Row));
            _bottomRight = new CellAddress(Math.Max(corner1.Column, corner2.Column), Math.Max(corner1.Row, corner2.Row));
        }

        /// <summary>
        /// Number of rows in the range
        /// </summary>
        public int RowSpan => _bottomRight.Row - _topLeft.Row + 1;

        /// <summary>
        /// The A1 text of the range ("A3:E12"), as handed to Excel
        /// </summary>
        public string AddressLong => _topLeft + ":" + _bottomRight;
    }
}
