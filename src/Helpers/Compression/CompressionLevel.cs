/*
 * Ten named compression levels valued 0 through 9, running from Store at 0 to UltraCompression at
 * 9; casting a member to int gives that number.
 */
using System.IO.Compression;
using MireRex.Library.Spread.Helpers.SharpZipLib.Zip;
using MireRex.Library.Spread.Helpers.SharpZipLib.Zip.Compression;


namespace MireRex.Library.Spread.Helpers.Compression
{
    internal enum CompressionLevel
    {
        Store = 0,
        Fastest = 1,
        Fast = 2,
        Normal = 3,
        Good = 4,
        Best = 5,
        Better = 6,
        High = 7,
        HigherCompression = 8,
        UltraCompression = 9,
    }
}
