using System;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
	/// <summary>
	/// Event arguments for directories.
	/// </summary>
	internal class DirectoryEventArgs : ScanEventArgs
	{
		#region Constructors
		/// <summary>
		/// Initialise a new instnace of <see cref="DirectoryEventArgs"></see>
		/// </summary>
		/// <param name="name">The name for this directory.</param>
		/// <param name="hasMatchingFiles">Flag value indicating if any matching files are contained in this directory.</param>
		public DirectoryEventArgs(string name, bool hasMatchingFiles)
			 : base(name)
		{
			// Fixed at construction; no member changes it afterwards.
			hasMatchingFiles_ = hasMatchingFiles;
		}
        #endregion

        #region Public Functions
        /// <summary>
        /// These members hide the base IsDisposed and Dispose instead of overriding them. A call
        /// made through a ScanEventArgs reference uses the base flag, which is separate from this
        /// one.
        /// </summary>
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }

        internal void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.SuppressFinalize(this);
                this._isDisposed = true;
            }
        }
        #endregion

		/// <summary>
		/// Get a value indicating if the directory contains any matching files or not.
		/// </summary>
		public bool HasMatchingFiles
		{
			get { return hasMatchingFiles_; }
		}
		
		#region Instance Fields
		bool hasMatchingFiles_;
        /// <summary>
        /// Separate from the private base flag, so disposing through one type leaves the other flag
        /// unset.
        /// </summary>
        private bool _isDisposed = false;
		#endregion
	}
}
