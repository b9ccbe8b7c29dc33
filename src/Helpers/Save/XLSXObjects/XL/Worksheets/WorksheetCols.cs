/*
 * Holds the column definitions of a worksheet as a list that XmlSerializer writes as repeated col
 * elements in list order, without a wrapper. The list starts empty, and Dispose disposes each
 * column once, skipping the loop when the list was set to null.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
	public class WorksheetCols: IDisposable {
		public WorksheetCols() {
			_col = new List<WorksheetCol>();
		}

		#region  Declares 
        private bool _isDisposed = false;
		private List<WorksheetCol>_col = null;
		#endregion

		#region  Serializable Properties

		[XmlElement("col")]
		public List<WorksheetCol> Col {
			get {
				return _col;
			}
			set {
				_col = value;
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
				if (_col != null) {
					foreach (WorksheetCol lcCol in _col) {
						lcCol.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
