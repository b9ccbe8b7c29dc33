namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    ///  Defines the vertical alignment options in a cell.
    /// </summary>
    public enum CellVerticalAlignment
    {
        /// <summary>
        /// Top is 0 and is the enum default, while StyleItem explicitly starts with Bottom.
        /// </summary>
        Top = 0,
        Middle = 1,
        Bottom = 2,
        Justify = 4,
    }
}
