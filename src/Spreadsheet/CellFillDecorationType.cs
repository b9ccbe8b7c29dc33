/*
 * Eighteen fill decoration values, 0 through 17, with None at 0. The six light variants (12–17)
 * repeat the order of the six dark ones (6–11).
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    public enum CellFillDecorationType
    {
        None = 0,
        Gray125 = 1,
        DarkGray = 2,
        MediumGray = 3,
        LightGray = 4,
        Gray0625 = 5,
        DarkHorizontal = 6,
        DarkVertical = 7,
        DarkDown = 8,
        DarkUp = 9,
        DarkGrid = 10,
        DarkTrellis = 11,
        LightHorizontal = 12,
        LightVertical = 13,
        LightDown = 14,
        LightUp = 15,
        LightGrid = 16,
        LightTrellis = 17,
    }
}
