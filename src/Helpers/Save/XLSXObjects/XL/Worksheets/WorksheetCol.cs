using System;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
	/// <summary>
	/// One "col" element covering a single 1-based column, written with min and max equal to
	/// ColumnID and a custom width.
	/// </summary>
	public class WorksheetCol: IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private int _columnID = 0;
		private decimal _width = 0;
		private short _customWidth = 1;
		private bool _hidden = false;
		#endregion

		#region  Serializable Properties

		[XmlIgnore]
		public int ColumnID {
			get {
				return _columnID;
			}
			set {
				_columnID = value;
			}
		}

		/// <summary>
		/// First column of the range; always ColumnID. The setter discards input.
		/// </summary>
		[XmlAttribute("min")]
		public int Min {
			get {
				return _columnID;
			}
			set {
			}
		}

		/// <summary>
		/// Last column of the range; always ColumnID. The setter discards input.
		/// </summary>
		[XmlAttribute("max")]
		public int Max {
			get {
				return _columnID;
			}
			set {
			}
		}

		[XmlAttribute("width")]
		public decimal Width {
			get {
				return _width;
			}
			set {
				_width = value;
			}
		}

		/// <summary>
		/// Always 1, since a width is only applied when it is marked custom. The setter discards
		/// input.
		/// </summary>
		[XmlAttribute("customWidth")]
		public short CustomWidth {
			get {
				return _customWidth;
			}
			set {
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

		[XmlIgnore]
		public bool HiddenSpecified {
			get {
				return _hidden;
			}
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
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
