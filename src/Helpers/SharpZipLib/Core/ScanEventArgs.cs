using System;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core
{
	/// <summary>
	/// Event arguments for scanning.
	/// </summary>
	internal class ScanEventArgs : EventArgs
	{
		#region Instance Fields
		string name_;
		/// <summary>
		/// Starts true; setting ContinueRunning to false signals that scanning should stop.
		/// </summary>
		bool continueRunning_ = true;
        /// <summary>
        /// This field is private, so DirectoryEventArgs keeps its own separate disposed flag.
        /// </summary>
        private bool _isDisposed = false;
		#endregion

		#region Constructors
		/// <summary>
		/// Initialise a new instance of <see cref="ScanEventArgs"/>
		/// </summary>
		/// <param name="name">The file or directory name.</param>
		public ScanEventArgs(string name)
		{
			name_ = name;
		}
		#endregion

        #region Public Functions
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Only marks the instance as disposed; nothing is released, and repeated calls do nothing.
        /// </summary>
        internal void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
        #endregion

		/// <summary>
		/// The file or directory name for this event.
		/// </summary>
		public string Name
		{
			get { return name_; }
		}
		
		/// <summary>
		/// Get set a value indicating whether scanning should continue running.
		/// </summary>
		public bool ContinueRunning
		{
			get { return continueRunning_; }
			set { continueRunning_ = value; }
		}
	}
}
