/*
 * Models one row of worksheet data, written as r, spans, ht, hidden and dyDescent attributes
 * followed by its cells as repeated c elements. The span bounds are kept as two ignored integers
 * and combined into the spans text only when serializing. A new row has height 15.75, descent
 * 0.25, is not hidden and has no cells. Dispose disposes each cell once, guarded by the disposed
 * flag.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
	public class WorksheetDataRow: IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private int _rowID = 0;
		private int _startSpan = 0;
		private int _endSpan = 0;
		private decimal _dyDescent = 0.25m;
		private decimal _height = 15.75m;
		private bool _hidden = false;
		private List<WorksheetDataCell>_cell = null;
		#endregion

        #region  Constructors 
		public WorksheetDataRow() {
			_cell = new List<WorksheetDataCell>();
		}
		#endregion

		#region  Serializable Properties

		[XmlAttribute("r")]
		public int RowID {
			get {
				return _rowID;
			}
			set {
				_rowID = value;
			}
		}

		[XmlIgnore]
		public int StartSpan {
			get {
				return _startSpan;
			}
			set {
				_startSpan = value;
			}
		}

		[XmlIgnore]
		public int EndSpan {
			get {
				return _endSpan;
			}
			set {
				_endSpan = value;
			}
		}

		/// <summary>
		/// Built from StartSpan and EndSpan on every read, so bounds 1 and 5 give "1:5"; the setter
		/// ignores its value, so deserializing a spans attribute leaves both bounds unchanged.
		/// </summary>
		[XmlAttribute("spans")]
		public string Spans {
			get {
				string strSpans = null;
				strSpans = string.Format("{0}:{1}", this._startSpan, this._endSpan);

				return strSpans;
			}
			set
			{
			}
		}

		[XmlAttribute("ht")]
		public decimal Height {
			get {
				return _height;
			}
			set {
				_height = value;
			}
		}

		/// <summary>
		/// Written only when true.
		/// </summary>
		[XmlAttribute("hidden")]
		public bool Hidden {
			get {
				return _hidden;
			}
			set {
				_hidden = value;
			}
		}

		/// <summary>
		/// XmlSerializer checks this flag by name; it mirrors Hidden, and its setter does nothing.
		/// </summary>
		[XmlIgnore]
		public bool HiddenSpecified {
			get {
				return _hidden;
			}
			set {
			}
		}

		[XmlAttribute("dyDescent", Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac")]
		public decimal DyDescent {
			get {
				return _dyDescent;
			}
			set {
				_dyDescent = value;
			}
		}

		[XmlElement("c")]
		public List<WorksheetDataCell> Cell {
			get {
				return _cell;
			}
			set {
				_cell = value;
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
				if (_cell != null) {
					foreach (WorksheetDataCell lcCell in _cell) {
						lcCell.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
