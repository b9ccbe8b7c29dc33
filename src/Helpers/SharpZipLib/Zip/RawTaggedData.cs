using System;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
	/// <summary>
	/// RawTaggedData is a catch-all for any formats not defined in the SharpZipLib library
	/// </summary>
	internal class RawTaggedData : ITaggedData
	{
		/// <summary>
		/// Initialise a new instance.
		/// </summary>
		/// <param name="tag">The tag ID to use.</param>
		public RawTaggedData(short tag)
		{
			tag_ = tag;
		}

		/// <summary>
		/// Set the data from the specified value.
		/// </summary>
		/// <param name="data">The source data.</param>
		/// <param name="offset">The index to begin fetching data from.</param>
		/// <param name="count">The number of bytes to set.</param>
		public void SetData(byte[] data, int offset, int count)
		{
			if ( data == null )
			{
				throw new ArgumentNullException("data");
			}

			// A negative count fails at this allocation; offset plus count beyond the end of data
			// makes Array.Copy throw.
			data_ = new byte[count];
			// Copying means later changes to the caller's array do not reach this entry.
			Array.Copy(data, offset, data_, 0, count);
		}

		/// <summary>
		/// Get the binary data representing this instance.
		/// </summary>
		/// <returns>The raw binary data representing this instance.</returns>
		public byte[] GetData()
		{
			// Hands out the stored array itself, not a copy; it is null before any data is set and
			// after Dispose.
			return data_;
		}

        /// <summary>
        /// IDisposable Implementation
        /// </summary>
        internal void Dispose()
        {
            if(!_isDisposed) 
            { // If it is not aready disposed, dispose all memebers
                data_ = null;
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Indicates if the object was already disposed
        /// </summary>
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }
        private bool _isDisposed = false;

        #region Properties
		/// <summary>
		/// Gets or sets the ID for this instance.
		/// </summary>
		public short TagID
		{
			get { return tag_; }
			set { tag_ = value; }
		}

		/// <summary>
		/// Gets or set the binary data for this instance.
		/// </summary>
		public byte[] Data
		{
			get
			{
				return data_;
			}

			set
			{
				// Unlike SetData, the given array is stored by reference without copying, and null
				// is accepted.
				data_ = value;
			}
		}
		#endregion

		

		/// <summary>
		/// The ID used for this instance.
		/// </summary>
		protected short tag_;

		byte[] data_;
	}
}
