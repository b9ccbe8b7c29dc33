using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Camera of a 3D scene: the required prst attribute and a rot child, written in that order.
    /// </summary>
    public class Scene3dCamera : IDisposable
    {
        private bool _isDisposed = false;
        private string _prst = "orthographicFront";
        private Scene3dCameraRot _rot = null;

        public Scene3dCamera()
        {
            // Created here so rot is always written and Dispose can call it. Do not set Rot to
            // null before disposing.
            _rot = new Scene3dCameraRot();
        }

        [XmlAttribute("prst")]
        public string Prst
        {
            get
            {
                return _prst;
            }
            set
            {
                _prst = value;
            }
        }

        [XmlElement("rot", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public Scene3dCameraRot Rot
        {
            get
            {
                return _rot;
            }
            set
            {
                _rot = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _rot.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
