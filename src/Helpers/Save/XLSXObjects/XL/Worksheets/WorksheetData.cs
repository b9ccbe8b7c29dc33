using System;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
	/// <summary>
	/// The sheetData element of a worksheet; holds the "row" elements and disposes every row in the
	/// list.
	/// </summary>
	public class WorksheetData: IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private List<WorksheetDataRow>_row = null;
		#endregion

        #region  Constructors 
		public WorksheetData() {
			// Starts empty, so a sheet without rows still writes the required sheetData element.
			_row = new List<WorksheetDataRow>();
		}
		#endregion

		#region  Serializable Properties

		[XmlElement("row")]
		public List<WorksheetDataRow> Row {
			get {
				return _row;
			}
			set {
				_row = value;
			}
		}

		[XmlIgnore()]
		public bool IsDisposed {
			get {
				return _isDisposed;
			}
		}

		#endregion

		#region  Public Methods 
		/// <summary>
		/// Dispose Object
		/// </summary>
		public void Dispose() {
			if (!_isDisposed) {
				if (_row != null) {
					foreach (WorksheetDataRow lcRow in _row) {
						lcRow.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
