/*
 * Supplies zip entry data from disk by opening the named file read-only, and keeps a flag that
 * Dispose sets on its first call only.
 */
using System;
using System.IO;
using ZipEntry = ICSharpCode.SharpZipLib.Zip.ZipEntry;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    class DynamicDiskDataSource : IDynamicDataSource
    {
        Boolean _isDisposed = false;

        internal Boolean IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        internal void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #region IDynamicDataSource Members

        /// <summary>
        /// The entry is ignored; a null name yields null, and the caller must close the returned
        /// stream.
        /// </summary>
        public Stream GetSource(ZipEntry entry, String name)
        {
            Stream result = null;

            if (name != null)
            {
                result = File.OpenRead(name);
            }

            return result;
        }

        #endregion
    }
}
