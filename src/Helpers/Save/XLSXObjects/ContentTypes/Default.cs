using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.ContentTypes {
    /// <summary>
    ///Default - Class.
    ///</summary>
    public class Default : IDisposable {
        
        /// <summary>
        ///extension - XmlAttribute
        ///</summary>
        private string _extension = null;
        
        /// <summary>
        ///contentType - XmlAttribute
        ///</summary>
        private string _contentType = null;
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///Default - Constructor
        ///</summary>
        public Default() {
        }
        
        /// <summary>
        ///extension - Getter / Setter
        ///</summary>
        [XmlAttribute("Extension")]
        public string Extension {
            // Maps one file Extension to a ContentType in the package's content types part. Both
            // start null, and the serializer leaves out a null attribute.
            get { return _extension; }
            set { _extension = value; }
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
                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
