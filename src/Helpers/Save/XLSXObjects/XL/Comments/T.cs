using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments {
    /// <summary>
    ///T - Class.
    ///</summary>
    public class T : IDisposable {
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///space - XmlAttribute
        ///</summary>
        private string _space = "preserve";
        
        /// <summary>
        ///value - XmlElement
        ///</summary>
        private string _value = null;
        
        /// <summary>
        ///T - Constructor
        ///</summary>
        public T() {
        }
        
        /// <summary>
        ///space - Getter / Setter
        ///</summary>
        [XmlAttribute("xml:space")]
        public string Space {
            get { return _space; }
            // The setter ignores its input, so xml:space is always written as "preserve" and the
            // comment text keeps its leading and trailing spaces.
            set { }
        }
        
        /// <summary>
        ///value - Getter / Setter
        ///</summary>
        [XmlText()]
        public string Value {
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
        ///Equals - Method
        ///</summary>
        internal bool Equals(T OtherT) {
            // Value is compared with string.Equals, so a Value never set is equal only to another
            // Value never set.
            bool isEqual = true;
            try {
                if (_space.Equals(OtherT.Space) != true && isEqual){
                    isEqual = false;
                }
                if (string.Equals(_value, OtherT.Value) != true && isEqual){
                    isEqual = false;
                }
            } catch(Exception e) {
                throw e;
            }
            
            return isEqual;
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
