using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme {
    /// <summary>
    ///FmtSchemeSolidFill - Class.
    ///</summary>
    public class FmtSchemeSolidFill : IDisposable {
        
        /// <summary>
        ///FmtSchemeSolidFill - Constructor
        ///</summary>
        public FmtSchemeSolidFill() {
            _schemeClr = new SchemeClr();
        }
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///schemeClr - XmlElement
        ///</summary>
        private SchemeClr _schemeClr = null;
        
        /// <summary>
        ///schemeClr - Getter / Setter
        ///</summary>
        [XmlElement("schemeClr", Namespace="http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClr SchemeClr {
            get { return _schemeClr; }
            set { _schemeClr = value; }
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
                // SchemeClr is disposed with no null check, so setting it to null makes Dispose
                // throw.
                _schemeClr.Dispose();

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
    }
}
