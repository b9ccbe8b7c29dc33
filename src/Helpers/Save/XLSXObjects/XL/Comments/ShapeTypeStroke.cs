using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments {
    /// <summary>
    ///ShapeTypeStroke - Class.
    ///</summary>
    [XmlRoot("stroke", Namespace="urn:schemas-microsoft-com:vml", IsNullable=false)]
    public class ShapeTypeStroke : IDisposable {
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///joinstyle - XmlAttribute
        ///</summary>
        private string _joinstyle = "miter";
        
        /// <summary>
        ///ShapeTypeStroke - Constructor
        ///</summary>
        public ShapeTypeStroke() {
        }
        
        /// <summary>
        ///joinstyle - Getter / Setter
        ///</summary>
        [XmlAttribute("joinstyle")]
        public string Joinstyle {
            // Defaults to "miter" and is written as the joinstyle attribute of the VML stroke
            // unless it is changed.
            get { return _joinstyle; }
            set { _joinstyle = value; }
        }
        
        /// <summary>
        ///IsDisposed - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool IsDisposed {
            get { return _isDisposed; }
        }

        /// <summary>
        ///Dispose - Method
        ///</summary>
        public void Dispose() {
            if(!_isDisposed) {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
