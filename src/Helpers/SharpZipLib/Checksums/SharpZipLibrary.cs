using System.Linq;
using MireRex.Library.Spread.Helpers.SharpZipLib.Checksums;
using System.IO;
using MireRex.Library.Spread.Helpers.SharpZipLib.Zip.Compression;
using MireRex.Library.Spread.Helpers.SharpZipLib.Core;
using ProgressEventArgs = ICSharpCode.SharpZipLib.Core.ProgressEventArgs;
using ScanFailureEventArgs = ICSharpCode.SharpZipLib.Core.ScanFailureEventArgs;
using TestStatus = ICSharpCode.SharpZipLib.Zip.TestStatus;
using ZipEntry = ICSharpCode.SharpZipLib.Zip.ZipEntry;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Checksums
{
    /// <summary>
    /// A running checksum. Value covers every byte fed since creation or since the last Reset.
    /// </summary>
    interface IChecksum
    {
        #region Properties
        /// <summary>
        /// Returns the data checksum computed so far.
        /// </summary>
        long Value
        {
            get;
        }
        #endregion

        /// <summary>
        /// Resets the data checksum as if no update was ever called.
        /// </summary>
        void Reset();

        #region Update
        /// <summary>
        /// Adds one byte to the data checksum.
        /// </summary>
        /// <param name="value">
        /// the data value to add. The high byte of the int is ignored.
        /// </param>
        void Update(int value);

        /// <summary>
        /// Updates the data checksum with the bytes taken from the array.
        /// </summary>
        /// <param name="buffer">
        /// buffer an array of bytes
        /// </param>
        void Update(byte[] buffer);

        /// <summary>
        /// Adds the byte array to the data checksum.
        /// </summary>
        /// <param name="buffer">
        /// the buffer which contains the data
        /// </param>
        /// <param name="offset">
        /// the offset in the buffer where the data starts
        /// </param>
        /// <param name="count">
        /// the length of the data
        /// </param>
        void Update(byte[] buffer, int offset, int count);
        #endregion
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip.Compression
{
    /// <summary>
    /// Values follow zlib's strategy numbers (0, 1, 2), so they must not be renumbered.
    /// </summary>
    public enum DeflateStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Off never writes Zip64 extensions, On always writes them, and Dynamic decides per entry.
    /// </summary>
    public enum UseZip64
    {
        Off,
        On,
        Dynamic,
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Supplies an entry's content on demand, given the entry and its name.
    /// </summary>
    interface IDynamicDataSource
    {
        Stream GetSource(ZipEntry entry, string name);
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Builds entries for files and directories. NameTransform is applied to the names, and the
    /// useFileSystem overloads choose whether the disk is consulted.
    /// </summary>
    interface IEntryFactory
    {
        INameTransform NameTransform { get; set; }
        ZipEntry MakeFileEntry(string fileName);
        ZipEntry MakeFileEntry(string fileName, bool useFileSystem);
        ZipEntry MakeDirectoryEntry(string directoryName);
        ZipEntry MakeDirectoryEntry(string directoryName, bool useFileSystem);
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// An extra-data block identified by TagID. SetData takes count bytes starting at offset.
    /// </summary>
    interface ITaggedData
    {
        short TagID { get; }
        void SetData(byte[] data, int offset, int count);
        byte[] GetData();
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Supplies one stream of content with no per-entry arguments.
    /// </summary>
    interface IStaticDataSource
    {
        Stream GetSource();
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Members carry explicit, non-contiguous codes. Casts from stored numbers rely on these codes
    /// staying fixed.
    /// </summary>
    public enum CompressionMethod
    {
        Stored = 0,
        Deflated = 8,
        Deflate64 = 9,
        BZip2 = 11,
        WinZipAES = 99,
    }

}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Chooses whether an archive test stops at the first error or continues and reports all of
    /// them.
    /// </summary>
    public enum TestStrategy
    {
        FindFirstError,
        FindAllErrors,
    }

}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Phases reported during an archive test, listed in the order they occur.
    /// </summary>
    public enum TestOperation
    {
        Initialising,
        EntryHeader,
        EntryData,
        EntryComplete,
        MiscellaneousTests,
        Complete,
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Safe works through a temporary copy that is converted to the final output, while Direct
    /// updates the stream in place. This matches the two paths in IArchiveStorage.
    /// </summary>
    public enum FileUpdateMode
    {
        Safe,
        Direct,
    }

}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Returns the streams for both update modes. ConvertTemporaryToFinal completes the Safe path.
    /// </summary>
    interface IArchiveStorage
    {
        FileUpdateMode UpdateMode { get; }
        Stream GetTemporaryOutput();
        Stream ConvertTemporaryToFinal();
        Stream MakeTemporaryCopy(Stream stream);
        Stream OpenForDirectUpdate(Stream stream);
        void Dispose();
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    delegate void ZipTestResultHandler(TestStatus status, string message);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    /// <summary>
    /// Raised to report progress during zip processing.
    /// </summary>
    delegate void ProgressHandler(object sender, ProgressEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    /// <summary>
    /// Decides whether a name is included in a scan.
    /// </summary>
    interface IScanFilter
    {
        bool IsMatch(string name);
    }
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
    /// <summary>
    /// Rewrites file and directory names separately, for example to change them before they are
    /// stored.
    /// </summary>
    interface INameTransform
    {
        string TransformFile(string name);
        string TransformDirectory(string name);
    }
}
