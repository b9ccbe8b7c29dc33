/*
 * Models a theme effect style holding an effect list and optional scene3d and sp3d elements. The
 * constructor creates all three children, but assigning a scene or shape object alone does not put
 * it in the output. Dispose disposes the effect list, scene and shape objects once, guarded by the
 * disposed flag.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
	[XmlRoot("effectStyle", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
	public class EffectStyle:IDisposable {
		#region  Declares 
        private bool _isDisposed = false;
		private EffectLst _effectLst=null;
		/// <summary>
		/// XmlSerializer reads these flags by name, so scene3d and sp3d are written only while
		/// their flag is true.
		/// </summary>
		private bool _scene3dSpecified = false;
		private Scene3d _scene3d=null;
		private bool _sp3dSpecified = false;
		private Sp3d _sp3d=null;
		#endregion

        #region  Constructors 
		public EffectStyle() {
			_effectLst = new EffectLst();
			_scene3d = new Scene3d();
			_sp3d = new Sp3d();
		}
		#endregion

		#region  Serializable Properties

		/// <summary>
		/// effectLst has no Specified flag, so it is written whenever this property is not null.
		/// </summary>
		[XmlElement("effectLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public EffectLst EffectLst {
			get {
				return _effectLst;
			}
			set {
				_effectLst = value;
			}
		}

		[XmlIgnore()]
		public bool Scene3dSpecified {
			get {
				return _scene3dSpecified;
			}
			set {
				_scene3dSpecified = value;
			}
		}

		/// <summary>
		/// This object exists from construction on; set Scene3dSpecified to true to have it
		/// written.
		/// </summary>
		[XmlElement("scene3d", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public Scene3d Scene3d {
			get {
				return _scene3d;
			}
			set {
				_scene3d = value;
			}
		}

		[XmlIgnore()]
		public bool Sp3dSpecified {
			get {
				return _sp3dSpecified;
			}
			set {
				_sp3dSpecified = value;
			}
		}

		/// <summary>
		/// Like Scene3d, this is written only after Sp3dSpecified is set to true.
		/// </summary>
		[XmlElement("sp3d", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
		public Sp3d Sp3d {
			get {
				return _sp3d;
			}
			set {
				_sp3d = value;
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
				_effectLst.Dispose();
				_scene3d.Dispose();
				_sp3d.Dispose();
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
