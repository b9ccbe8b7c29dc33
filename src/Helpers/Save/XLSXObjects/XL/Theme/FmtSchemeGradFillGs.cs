/*
 * Models one gradient stop of a theme fill, written as a pos attribute and a schemeClr child
 * element. The position starts at 0 and the constructor creates the scheme color, which Dispose
 * disposes once, guarded by the disposed flag.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
	public class FmtSchemeGradFillGs:IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private int _pos = 0;
		private SchemeClr _schemeClr=null;	
		#endregion

        #region  Constructors 
		public FmtSchemeGradFillGs() {
			_schemeClr = new SchemeClr();
		}
		#endregion

		#region  Serializable Properties

		[XmlAttribute("pos")]
		public int Position {
			get {
				return _pos;
			}
			set {
				_pos = value;
			}
		}

		[XmlElement("schemeClr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public SchemeClr SchemeClr {
			get {
				return _schemeClr;
			}
			set {
				_schemeClr = value;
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
				_schemeClr.Dispose();
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
