/*
 * Fourteen border line styles valued 0 through 13, with None at 0, so a field that is never set
 * defaults to it.
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    public enum CellBorderStyle
    {
        None = 0,
        Hair = 1,
        Dotted = 2,
        DashDotDot = 3,
        DashDot = 4,
        Dashed = 5,
        Thin = 6,
        MediumDashDotDot = 7,
        SlantDashDot = 8,
        MediumDashDot = 9,
        MediumDashed = 10,
        Medium = 11,
        Thick = 12,
        DoubleThin = 13,
    }
}
