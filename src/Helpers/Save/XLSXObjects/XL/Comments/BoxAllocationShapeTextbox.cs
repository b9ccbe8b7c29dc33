/*
 * Models a VML textbox element for comment shapes, which XmlSerializer writes as a style attribute
 * followed by one nested div element. The constructor creates the div so a new textbox serializes
 * with it, and Dispose passes disposal down to that div once, guarded by the disposed flag.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments {
	[XmlRoot("textbox", Namespace = "urn:schemas-microsoft-com:vml", IsNullable = false)]
	public class BoxAllocationShapeTextbox: IDisposable {
        #region  Declares 
        private bool _isDisposed = false;
		private string _style = "mso-direction-alt:auto";
		private BoxAllocationShapeTextboxDiv _div=null; 

		#endregion

		#region  Constructors 
		public BoxAllocationShapeTextbox() {
			_div = new BoxAllocationShapeTextboxDiv();
		}
		#endregion

		#region  Serializable Properties

		[XmlAttribute("style")]
		public string Style {
			get {
				return _style;
			}
			set {
				_style = value;
			}
		}

		/// <summary>
		/// The empty namespace places div in no namespace instead of the VML namespace of its
		/// parent.
		/// </summary>
		[XmlElement("div", Namespace = "")]
		public BoxAllocationShapeTextboxDiv Div {
			get {
				return _div;
			}
			set {
				_div = value;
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
				if (_div != null) {
					_div.Dispose();
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
