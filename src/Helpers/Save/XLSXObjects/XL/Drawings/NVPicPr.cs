/*
 * Models the non-visual properties of a picture in a spreadsheet drawing, with a cNvPr and a
 * cNvPicPr child element in the spreadsheetDrawing namespace. The constructor creates both
 * children so a fresh instance serializes with both. Dispose disposes each of them once, guarded
 * by the disposed flag.
 */
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings {
	using System;
	using System.Xml.Serialization;

	[XmlRoot("nvPicPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
	public class NVPicPr:IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private CNvPr _cNvPr=null;
		private CNvPicPr _cNvPicPr=null;
		#endregion

        #region  Constructors 
		public NVPicPr(){
			_cNvPr = new CNvPr();
			_cNvPicPr = new CNvPicPr();
		}
		#endregion

		#region  Serializable Properties

		[XmlElement("cNvPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public CNvPr CNvPr {
			get {
				return _cNvPr;
			}
			set {
				_cNvPr = value;
			}
		}

		[XmlElement("cNvPicPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
		public CNvPicPr CNvPicPr {
			get {
				return _cNvPicPr;
			}
			set {
				_cNvPicPr = value;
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
				_cNvPr.Dispose();
				_cNvPicPr.Dispose();
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion
	}
}
