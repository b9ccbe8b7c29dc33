/*
 * Models a DrawingML outer shadow, written as blurRad, dist, dir and rotWithShape attributes
 * around an srgbClr child. Each attribute has a default that is written unless changed, and the
 * constructor creates the color child, which Dispose disposes once, guarded by the disposed flag.
 */
using System;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
	[XmlRoot("outerShdw", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
	public class OuterShdw: IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private int _blurRad = 40000;
		private int _dist = 20000;
		private int _dir = 5400000;
		private int _rotWithShape = 0;
		private SrgbClr _srgbClr=null;	
		#endregion

        #region  Constructors 
		public OuterShdw() {
			_srgbClr = new SrgbClr();
		}
		#endregion

		#region  Serializable Properties

		[XmlAttribute("blurRad")]
		public int BlurRad {
			get {
				return _blurRad;
			}
			set {
				_blurRad = value;
			}
		}

		[XmlAttribute("dist")]
		public int Dist {
			get {
				return _dist;
			}
			set {
				_dist = value;
			}
		}

		[XmlAttribute("dir")]
		public int Dir {
			get {
				return _dir;
			}
			set {
				_dir = value;
			}
		}

		/// <summary>
		/// Stored as an int, so it is written as a number such as 0 rather than as true or false.
		/// </summary>
		[XmlAttribute("rotWithShape")]
		public int RotWithShape {
			get {
				return _rotWithShape;
			}
			set {
				_rotWithShape = value;
			}
		}

		[XmlElement("srgbClr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public SrgbClr SrgbClr {
			get {
				return _srgbClr;
			}
			set {
				_srgbClr = value;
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
				_srgbClr.Dispose();
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
