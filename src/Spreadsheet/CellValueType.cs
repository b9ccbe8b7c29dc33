namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    ///  Defines the valid cell value types.
    /// </summary>
    public enum CellValueType
    {
        /// <summary>
        /// Text is 0, so an uninitialized value reads as Text.
        /// </summary>
        Text = 0,
        Numeric = 1,
    }
}
