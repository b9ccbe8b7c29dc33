namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    ///  Defines the horizontal alignment options in a cell.
    /// </summary>
    public enum CellHorizontalAlignment
    {
        /// <summary>
        /// Justify is 4, not 3, and no member uses 3. StyleItem maps unknown values to Left.
        /// </summary>
        Left = 0,
        Center = 1,
        Right = 2,
        Justify = 4,
    }
}
