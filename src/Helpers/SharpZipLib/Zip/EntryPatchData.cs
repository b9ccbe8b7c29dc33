using System;
using System.Security.Cryptography;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    /// <summary>
    /// Holds two positions in the zip output that are patched with an entry's sizes and Crc32. Both
    /// stay zero until set.
    /// </summary>
    internal class EntryPatchData
    {

        private long sizePatchOffset_;

        /// <summary>
        /// Gets/sets the patch offset for compressed, uncompressed size and Crc32.
        /// </summary>
        public long SizePatchOffset
        {
            get { return sizePatchOffset_; }
            set { sizePatchOffset_ = value; }
        }

        #region IDisposable Members

        bool _isDisposed = false;

        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Dispose only sets the flag. Any later call does nothing.
        /// </summary>
        internal void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Gets/sets the patch offset for the Crc32.
        /// </summary>
        public long CrcPatchOffset
        {
            get { return crcPatchOffset_; }
            set { crcPatchOffset_ = value; }
        }
        private long crcPatchOffset_;
    }
}
