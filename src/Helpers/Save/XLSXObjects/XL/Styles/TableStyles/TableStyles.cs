using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.TableStyles {
    /// <summary>
    ///TableStyles - Class.
    ///</summary>
    public class TableStyles : IDisposable {
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///count - XmlAttribute
        ///</summary>
        private short _count = 0;
        
        /// <summary>
        ///defaultTableStyle - XmlAttribute
        ///</summary>
        private string _defaultTableStyle = "TableStyleMedium2";
        
        /// <summary>
        ///defaultPivotStyle - XmlAttribute
        ///</summary>
        private string _defaultPivotStyle = "PivotStyleLight16";
        
        /// <summary>
        ///TableStyles - Constructor
        ///</summary>
        public TableStyles() {
        }
        
        /// <summary>
        ///count - Getter / Setter
        ///</summary>
        [XmlAttribute("count")]
        public short Count {
            // Count is written exactly as set, starting at 0. Nothing here derives it from the
            // styles, so callers must keep it in step.
            get { return _count; }
            set { _count = value; }
        }
        
        /// <summary>
        ///defaultTableStyle - Getter / Setter
        ///</summary>
        [XmlAttribute("defaultTableStyle")]
        public string DefaultTableStyle {
            // These default names are written unless a caller overrides them.
            get { return _defaultTableStyle; }
            set { _defaultTableStyle = value; }
        }
        
        /// <summary>
        ///defaultPivotStyle - Getter / Setter
        ///</summary>
        [XmlAttribute("defaultPivotStyle")]
        public string DefaultPivotStyle {
            get { return _defaultPivotStyle; }
            set { _defaultPivotStyle = value; }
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
