using System.Xml.Serialization;
using System.Xml.Schema;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects {
    /// <summary>
    ///Relationship - Class.
    ///</summary>
    public class Relationship : IDisposable {

        private bool _isDisposed = false;

        /// <summary>
        ///xmlserializernamespaces - XmlNamespaceDeclarations
        ///</summary>
        private XmlSerializerNamespaces _namespaces = null;
        
        /// <summary>
        ///id - XmlAttribute
        ///</summary>
        private string _id = null;
        
        /// <summary>
        ///type - XmlAttribute
        ///</summary>
        private string _type = null;
        
        /// <summary>
        ///target - XmlAttribute
        ///</summary>
        private string _target = null;
        
        /// <summary>
        ///Relationship - Constructor
        ///</summary>
        public Relationship() {

        }
        
        /// <summary>
        ///id - Getter / Setter
        ///</summary>
        [XmlAttribute("Id")]
        public string Id {
            // Id, Type and Target start null, and the serializer leaves out any that are still
            // null.
            get { return _id; }
            set { _id = value; }
        }
        
        /// <summary>
        ///type - Getter / Setter
        ///</summary>
        [XmlAttribute("Type")]
        public string Type {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        ///target - Getter / Setter
        ///</summary>
        [XmlAttribute("Target")]
        public string Target {
            get { return _target; }
            set { _target = value; }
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
