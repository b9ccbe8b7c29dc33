namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.NumFmts {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;

	/// <summary>
	/// The list of custom number formats, written as the numFmts element. It starts empty.
	/// </summary>
	public class NumFmts:IDisposable {
		#region  Declares 
		private bool _isDisposed=false;
		private List<NumFmt> _numFmt=null;
		#endregion

		public NumFmts() {
			_numFmt = new List<NumFmt>();
		}

		#region  Serializable Properties

		/// <summary>
		/// Count mirrors the list length; the empty setter only lets XmlSerializer write it.
		/// </summary>
		[XmlAttribute("count")]
		public int Count {
			get {
				return _numFmt.Count;
			}
			set {
			}
		}

		[XmlElement("numFmt")]
		public List<NumFmt> NumFmt {
			get {
				return _numFmt;
			}
			set {
				_numFmt = value;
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
		/// Returns the id of a stored format with the same code; otherwise adds the format with an
		/// id one above both NewNumFmtID and every stored id (e.g. 180 gives 181), and returns it.
		/// </summary>
		internal int AddNumFmt(string FormatCode, int NewNumFmtID) {
			int lcRet=-1;
			int index=-1;
			NumFmt newItem=null;

			try {
				newItem = new NumFmt();
				newItem.FormatCode = FormatCode;

				index = _numFmt.FindIndex(item => item.Equals(newItem));
				if(index > -1) {
					lcRet = _numFmt[index].NumFmtId;
					newItem.Dispose();
					} else {
					newItem.NumFmtId = Math.Max(NewNumFmtID, (_numFmt.Count > 0 ? _numFmt.Max(item => item.NumFmtId) : 0)) + 1;
					_numFmt.Add(newItem);
					lcRet = newItem.NumFmtId;
				}
				} catch(Exception ex) {
				throw ex;
			}
			return lcRet;
		}

		/// <summary>
		/// Dispose Object
		/// </summary>
		public void Dispose() {
			if (!_isDisposed) {
				if (_numFmt != null) {
					foreach (NumFmt item in _numFmt) {
						item.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion
	}
}
