using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.ContentTypes {
    /// <summary>
    ///ContentTypes - Class. Root of the package's [Content_Types].xml part: the Default entries map
    ///extensions and the Override entries map part names to content types.
    ///</summary>
    [XmlRoot("Types", Namespace = "http://schemas.openxmlformats.org/package/2006/content-types", IsNullable = false)]
    public class ContentTypes : IDisposable {
        
        private bool _isDisposed = false;
        
        private XmlSerializerNamespaces _namespaces = null;
        
        /// <summary>
        ///Default - XmlElement
        ///</summary>
        private List<Default> _default = null;
        
        /// <summary>
        ///Override - XmlElement
        ///</summary>
        private List<Override> _override = null;
        
        /// <summary>
        ///ContentTypes - Constructor
        ///</summary>
        public ContentTypes() {
            // The content types namespace is the default, so elements are written unprefixed.
            _namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, "http://schemas.openxmlformats.org/package/2006/content-types") });
            _default = new List<Default>();
            _override = new List<Override>();
        }
        
        /// <summary>
        ///Default - Getter / Setter
        ///</summary>
        [XmlElement("Default")]
        public List<Default> Default {
            get { return _default; }
            set { _default = value; }
        }
        
        /// <summary>
        ///Override - Getter / Setter
        ///</summary>
        [XmlElement("Override")]
        public List<Override> Override {
            get { return _override; }
            set { _override = value; }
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
                if (_default != null) {
                    foreach(Default Item in _default) {
                        Item.Dispose();
                    }
                }

                if (_override != null) {
                    foreach(Override Item in _override) {
                        Item.Dispose();
                    }
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        /// <summary>
        ///ToString - Method. Returns the serialized XML.
        ///</summary>
        public override string ToString() {
            return ToXml();
        }

        private string ToXml() {
            string result = null;
            MemoryStream ms = null;
            XmlSerializer xs = null;

            try {
                xs = new XmlSerializer(this.GetType());
                ms = new MemoryStream();

                xs.Serialize(ms, this, _namespaces);

                result = Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex) {
                throw ex;
            }

            return result;
        }
    }
}
