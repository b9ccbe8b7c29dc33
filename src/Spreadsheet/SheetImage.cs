/*
 * Describes an image placed on a sheet: its bytes, format and name, plus an anchor that runs from
 * a start row and column to an end row and column, each with an offset. Callers set the public
 * members. ID can be read by anyone but set only within the assembly, and the offsets, SaveName
 * and RID are assembly-internal. Dispose releases the byte array and the name and marks the image
 * disposed.
 */
using System;
namespace MireRex.Library.Spread.Spreadsheet
{
	public class SheetImage : IDisposable
	{
		#region Properties
		private byte[] _data = null;
		private int _endColumnPosition = 0;
		private long _endColumnOff = 0;
		private int _endRowPosition = 0;
		private long _endRowOff = 0;
		private int _id = 0;
		/// <summary>
		/// New images default to JPEG, so Imagetype must be set for any other format.
		/// </summary>
		private SheetImageTypes _imagetype = SheetImageTypes.JPEG;
		private bool _isDisposed = false;
		private string _name = null;
		private string _saveName = null;
		private int _startColumnPosition = 0;
		private long _startColumnOff = 0;
		private int _startRowPosition = 0;
		private long _startRowOff = 0;
		#endregion // Properties
		#region Constructor
		public SheetImage()
		{
			try
			{
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		#endregion // Constructor
		#region Public Properties
		public byte[] Data 
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
		public int EndColumnPosition 
		{
			get
			{
				return _endColumnPosition;
			}
			set
			{
				_endColumnPosition = value;
			}
		}
		public int EndRowPosition 
		{
			get
			{
				return _endRowPosition;
			}
			set
			{
				_endRowPosition = value;
			}
		}
		/// <summary>
		/// Assigned only within the assembly; RID is derived from it.
		/// </summary>
		public int ID 
		{
			get
			{
				return _id;
			}
			internal set
			{
				_id = value;
			}
		}
		public bool IsDisposed 
		{
			get
			{
				return _isDisposed;
			}
		}
		public SheetImageTypes Imagetype 
		{
			get
			{
				return _imagetype;
			}
			set
			{
				_imagetype = value;
			}
		}
		public string Name 
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		public int StartColumnPosition
		{
			get
			{
				return _startColumnPosition;
			}
			set
			{
				_startColumnPosition = value;
			}
		}
		public int StartRowPosition 
		{
			get
			{
				return _startRowPosition;
			}
			set
			{
				_startRowPosition = value;
			}
		}
		#endregion // Public Properties
		#region Internal Properties
		internal long EndColumnOff 
		{
			get
			{
				return _endColumnOff;
			}
			set
			{
				_endColumnOff = value;
			}
		}
		internal long EndRowOff 
		{
			get
			{
				return _endRowOff;
			}
			set
			{
				_endRowOff = value;
			}
		}
		internal long StartColumnOff 
		{
			get
			{
				return _startColumnOff;
			}
			set
			{
				_startColumnOff = value;
			}
		}
		internal long StartRowOff 
		{
			get
			{
				return _startRowOff;
			}
			set
			{
				_startRowOff = value;
			}
		}
		/// <summary>
		/// Built on each read from the current ID: ID 3 gives "rId3", and an image whose ID was
		/// never set gives "rId0".
		/// </summary>
		internal string RID
		{
			get
			{
				return string.Format("rId{0}", _id);
			}
		}
		internal string SaveName 
		{
			get
			{
				return _saveName;
			}
			set
			{
				_saveName = value;
			}
		}
		#endregion // Internal Properties
		#region Destructors
		/// <summary>
		/// Drops the references to the image bytes and name so they can be collected; the other
		/// fields keep their values, and later calls do nothing.
		/// </summary>
		public void Dispose()
		{
			if(!_isDisposed)
			{
				_data = null;
				_name = null;
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Destructors
	} // SheetImage
} // MireRex.Library.Spread.Spreadsheet
