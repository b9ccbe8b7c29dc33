/*
 * Six margin positions valued 0 through 5: four sides, then Header and Footer.
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    public enum SheetMarginLocation
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3,
        Header = 4,
        Footer = 5,
    }
}
