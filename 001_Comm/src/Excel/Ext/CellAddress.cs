namespace Comm.Excel.Ext
{
    using System.Text.RegularExpressions;


    /// <summary>
    /// One cell's address, column and row counted from 1 as in Excel (E3 is column 5, row 3)
    /// </summary>
    public class CellAddress
    {
        /// <summary>
        /// Column number, A = 1
        /// </summary>
        public int Column { get; }

        /// <summary>
        /// Row number, 1 for the first row
        /// </summary>
        public int Row { get; }

        /// <summary>
        /// Reads an A1 address ("A11"); the $ of an absolute address ("$A$11") is allowed
        /// </summary>
        /// <param name="address"></param>
        public CellAddress(string address)
        {
            Match match = Regex.Match(address ?? string.Empty, @"^\$?([A-Za-z]+)\$?([1-9][0-9]*)$");
            if (!match.Success)
                throw new CellAddressException($"'{address}' is not a cell address");

            foreach (char letter in match.Groups[1].Value.ToUpperInvariant())
                Column = Column * 26 + letter - 'A' + 1;
            Row = int.Parse(match.Groups[2].Value);
        }

        /// <summary>
        /// Address from numbers: new CellAddress(5, 3) is E3
        /// </summary>
        /// <param name="column">column number, A = 1</param>
        /// <param name="row">row number from 1</param>
        public CellAddress(int column, int row)
        {
            Column = column;
            Row = row;
        }

        /// <summary>
        /// The A1 text of the address ("E3")
        /// </summary>
        public override string ToString()
        {
            string letters = string.Empty;
            for (int column = Column; column > 0; column = (column - 1) / 26)
                letters = (char)('A' + (column - 1) % 26) + letters;
            return letters + Row;
        }
    }
}
