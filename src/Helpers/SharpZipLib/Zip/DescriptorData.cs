using System;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Sizes and Crc32 for the data of one zip entry.
    /// </summary>
    internal class DescriptorData
    {

        /// <summary>
        /// Get /set the compressed size of data.
        /// </summary>
        public long CompressedSize
        {
            get { return compressedSize; }
            set { compressedSize = value; }
        }

        /// <summary>
        /// Get / set the uncompressed size of data
        /// </summary>
        public long Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Get /set the crc value.
        /// </summary>
        public long Crc
        {
            get { return crc; }
            // A Crc32 is 32 bits, so only the low 32 bits are kept and Crc is never negative. For
            // example, -1 is stored as 0xFFFFFFFF (4294967295).
            set { crc = (value & 0xffffffff); }
        }

        private long size;
        private long compressedSize;
        private long crc;

        #region IDisposable Members

        bool _isDisposed = false;

        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }

        internal void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
