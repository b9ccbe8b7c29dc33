/*
 * Eleven fill kinds valued 0 through 10, with None at 0. The four FromConner members follow
 * FromCenter and cover each corner in turn.
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    ///  This defines the fill types available.
    /// </summary>
    public enum CellFillType
    {
        None = 0,
        Solid = 1,
        Horizontal = 2,
        Vertical = 3,
        DiagonalUp = 4,
        DiagonalDown = 5,
        FromCenter = 6,
        FromConnerTopLeft = 7,
        FromConnerTopRight = 8,
        FromConnerBottomLeft = 9,
        FromConnerBottomRight = 10,
    }
}
