using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
    /// <summary>
    ///WorksheetCFRule - Class. One "expression" conditional formatting rule whose format is the
    ///differential format DXFId and whose condition is Formula.
    ///</summary>
    public class WorksheetCFRule : IDisposable {
        
        /// <summary>
        ///Default - Constructor
        ///</summary>
        public WorksheetCFRule() {
        }
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///type - XmlAttribute
        ///</summary>
        private string _type = "expression";
        
        /// <summary>
        ///dxfId - XmlAttribute
        ///</summary>
        private int _dxfId = 0;
        
        /// <summary>
        ///priority - XmlAttribute
        ///</summary>
        private int _priority = 0;
        
        /// <summary>
        ///formula - XmlElement
        ///</summary>
        private string _formula = null;
        
        /// <summary>
        ///type - Getter / Setter
        ///</summary>
        [XmlAttribute("type")]
        public string Type {
            // Always "expression"; the setter discards input.
            get { return _type; }
            set { }
        }
        
        /// <summary>
        ///dxfId - Getter / Setter
        ///</summary>
        [XmlAttribute("dxfId")]
        public int DXFId {
            get { return _dxfId; }
            set { _dxfId = value; }
        }
        
        /// <summary>
        ///priority - Getter / Setter
        ///</summary>
        [XmlAttribute("priority")]
        public int Priority {
            get { return _priority; }
            set { _priority = value; }
        }
        
        /// <summary>
        ///formula - Getter / Setter
        ///</summary>
        [XmlElement("formula")]
        public string Formula {
            get { return _formula; }
            set { _formula = value; }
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
