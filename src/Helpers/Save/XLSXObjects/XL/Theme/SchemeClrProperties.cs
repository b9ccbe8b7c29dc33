using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
    /// <summary>
    ///SchemeClrProperties - Class.
    ///</summary>
    public class SchemeClrProperties : IDisposable {
      
        private bool _isDisposed = false;
        
        /// <summary>
        ///value - XmlAttribute
        ///</summary>
        private string _value = "phClr";
        
        /// <summary>
        ///SchemeClrProperties - Constructor
        ///</summary>
        public SchemeClrProperties() {
            
        }
        
        /// <summary>
        ///value - Getter / Setter
        ///</summary>
        [XmlAttribute("val")]
        public string Value {
            // Defaults to "phClr" and is written as the val attribute.
            get { return _value; }
            set { _value = value; }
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
