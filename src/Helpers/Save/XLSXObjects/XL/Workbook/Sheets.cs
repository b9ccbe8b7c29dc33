/*
 * Holds the sheet entries of a workbook as a list that XmlSerializer writes as repeated sheet
 * elements in list order, without a wrapper. The constructor starts the list empty, and Dispose
 * disposes each sheet once, skipping the loop when the list was set to null.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook {
	public class Sheets: IDisposable {
		public Sheets() {
			_sheet = new List<Sheet>();
		}

		#region  Declares 
        private bool _isDisposed = false;
		private List<Sheet>_sheet = null;
		#endregion

        #region  Serializable Properties
		[XmlElement("sheet")]
		public List<Sheet> Sheet {
			get {
				return _sheet;
			}
			set {
				_sheet = value;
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
				if (_sheet != null) {
					foreach (Sheet lcSheet in _sheet) {
						lcSheet.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
