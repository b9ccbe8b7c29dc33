/*
 * Uses SharpZipLib's FastZip to turn a folder into a zip archive and a zip archive back into a
 * folder. The level held in Level is applied only by Compress, so it must be set before that call;
 * Decompress never reads it. Failures from FastZip, and from the overwrite check, reach the caller
 * as exceptions.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;

namespace MireRex.Library.Spread.Helpers.Compression
{
    /// <summary>
    /// Packs a folder into a zip file and unpacks a zip file into a folder. Entries are named
    /// relative to the folder with forward slashes, as an .xlsx package needs.
    /// </summary>
    internal class Compressor : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// Compress converts this value with a plain cast to Deflater.CompressionLevel, so the
        /// numeric values of the two enums must line up.
        /// </summary>
        private CompressionLevel _level = CompressionLevel.Normal;

        internal CompressionLevel Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        internal void Compress(string SourceFolder, string TargetFile, bool Recursive, bool Overwrite)
        {
            FastZip fastZip = null;
            try
            {
                // When Overwrite is false, an existing target raises an exception before FastZip
                // runs, so nothing is written; when it is true the check is skipped and CreateZip
                // writes to the path.
                if (!Overwrite && File.Exists(TargetFile))
                {
                    throw new Exception(string.Format("EN-US: The file \"{0}\" already exists.\r\n" +
                        "PT-BR: O arquivo \"{0}\" já existe.", TargetFile));
                }
                fastZip = new FastZip();
                fastZip.CompressionLevel = (Deflater.CompressionLevel)_level;
                // The null file filter takes every file, and Recursive decides whether subfolders
                // are included.
                fastZip.CreateZip(TargetFile, SourceFolder, Recursive, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Decompress(string SourceFile, string TargetFolder, bool Overwrite)
        {
            try
            {
                // The three nulls leave out the confirmation callback, the file filter and the
                // directory filter, and the final false is the restore-date-time flag.
                new FastZip().ExtractZip(SourceFile, TargetFolder, Overwrite ? FastZip.Overwrite.Always : FastZip.Overwrite.Never, null, null, null, false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
