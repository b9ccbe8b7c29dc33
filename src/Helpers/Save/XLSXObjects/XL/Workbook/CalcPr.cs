/*
 * Models the workbook calculation properties, written as a single calcId attribute.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook {
	using System;
	using System.Xml.Serialization;

	public class CalcPr:IDisposable {

		#region  Declares 
        private bool _isDisposed = false;
		private int _calcId = 144525;		
		#endregion

        #region  Serializable Properties
		[XmlAttribute("calcId")]
		public int CalcId {
			get {
				return _calcId;
			}
			// The setter discards its value, so calcId is written as 144525 even after an
			// assignment or deserialization.
			set {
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
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
