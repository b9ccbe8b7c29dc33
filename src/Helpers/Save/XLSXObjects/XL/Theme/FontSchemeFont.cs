/*
 * Models a theme font set with latin, ea and cs font elements plus any number of extra font
 * elements. The constructor creates the three named fonts and an empty list, so a new instance
 * writes the three named elements and no font elements. Dispose disposes the three named fonts and
 * then each list entry, once, guarded by the disposed flag.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
	public class FontSchemeFont: IDisposable {
        #region  Declares 
		private bool _isDisposed = false;
		private FontSchemeProperties _latin=null;
		private FontSchemeProperties _ea = null;
		private FontSchemeProperties _cs = null;
		private List<FontSchemeProperties>_font = null;
		#endregion

        #region  Constructor 
		public FontSchemeFont() {
			_latin = new FontSchemeProperties();
			_ea = new FontSchemeProperties();
			_cs = new FontSchemeProperties();
			_font = new List<FontSchemeProperties>();
		}
		#endregion

		#region  Serializable Properties

		[XmlElement("latin", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public FontSchemeProperties Latin {
			get {
				return _latin;
			}
			set {
				_latin = value;
			}
		}

		[XmlElement("ea", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public FontSchemeProperties Ea {
			get {
				return _ea;
			}
			set {
				_ea = value;
			}
		}

		[XmlElement("cs", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public FontSchemeProperties Cs {
			get {
				return _cs;
			}
			set {
				_cs = value;
			}
		}


		/// <summary>
		/// XmlElement on a list writes each entry as its own font element directly inside the
		/// parent, in list order, with no wrapper element.
		/// </summary>
		[XmlElement("font", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public List<FontSchemeProperties> Font {
			get {
				return _font;
			}
			set {
				_font = value;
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
				_latin.Dispose();
				_ea.Dispose();
				_cs.Dispose();
				foreach (FontSchemeProperties lcFont in _font) {
					lcFont.Dispose();
				}

				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}

		#endregion
	}
}
