/*
 * Models one number format entry of the styles part, written as numFmtId and formatCode
 * attributes. The ID starts at 170 and the format code at null until set. Equals compares two
 * entries by format code only.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.NumFmts {
	using System;
	using System.Xml.Serialization;

	public class NumFmt:IDisposable {
		#region  Declares 
		private bool _isDisposed=false;
		private int _numFmtId=170;
		private string _formatCode=null;
		#endregion

		#region  Serializable Properties

		[XmlAttribute("numFmtId")]
		public int NumFmtId {
			get {
				return _numFmtId;
			}
			set {
				_numFmtId = value;
			}
		}

		[XmlAttribute("formatCode")]
		public string FormatCode {
			get {
				return _formatCode;
			}
			set {
				_formatCode = value;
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
		/// Null and empty format codes count as the same, and two non-empty codes must match
		/// exactly, case included; NumFmtId is not compared, so entries with IDs 170 and 171 and
		/// code "0.00" are equal.
		/// </summary>
		internal bool Equals(NumFmt OtherNumFmt) {
			bool lcRet=true;

			try {
				if(!(string.IsNullOrEmpty(this._formatCode)) && lcRet) {
					if(string.IsNullOrEmpty(OtherNumFmt.FormatCode) && lcRet) {
						lcRet = false;
						} else {
						if((this._formatCode != OtherNumFmt.FormatCode) && lcRet) {
							lcRet = false;
						}
					}
					} else {
					if(!(string.IsNullOrEmpty(OtherNumFmt.FormatCode)) && lcRet) {
						lcRet = false;
						} else {
						if(((this._formatCode ?? string.Empty) != (OtherNumFmt.FormatCode ?? string.Empty)) && lcRet) {
							lcRet = false;
						}
					}
				}
				} catch(Exception ex) {
				lcRet = false;
				throw ex;
			}
			return lcRet;
		}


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
