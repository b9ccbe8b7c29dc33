/*
 * Four cell border sides, from Left at 0 clockwise to Bottom at 3.
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    public enum CellBorderLocation
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
    }
}
