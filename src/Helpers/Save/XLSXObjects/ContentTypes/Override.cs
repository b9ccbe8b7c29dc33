using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.ContentTypes {
    /// <summary>
    ///Override - Class. Maps one part name of the package to its content type.
    ///</summary>
    public class Override : IDisposable {
        
        /// <summary>
        ///partName - XmlAttribute
        ///</summary>
        private string _partName = null;
        
        /// <summary>
        ///contentType - XmlAttribute
        ///</summary>
        private string _contentType = null;
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///Override - Constructor
        ///</summary>
        public Override() {
        }
        
        /// <summary>
        ///partName - Getter / Setter
        ///</summary>
        [XmlAttribute("PartName")]
        public string PartName {
            // An absolute part name such as "/xl/workbook.xml".
            get { return _partName; }
            set { _partName = value; }
        }
        
        /// <summary>
        ///contentType - Getter / Setter
        ///</summary>
        [XmlAttribute("ContentType")]
        public string ContentType {
            get { return _contentType; }
            set { _contentType = value; }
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
