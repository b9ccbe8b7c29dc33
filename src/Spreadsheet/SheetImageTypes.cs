/*
 * Four image formats with implicit values 0 through 3, starting with GIF.
 */
namespace MireRex.Library.Spread.Spreadsheet
{
    public enum SheetImageTypes
    {
        GIF,
        JPEG,
        PNG,
        TIFF,
    }
}
