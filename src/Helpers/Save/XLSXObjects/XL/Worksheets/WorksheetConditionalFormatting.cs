using System.Collections.Generic;
using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets {
    /// <summary>
    ///WorksheetConditionalFormatting - Class.
    ///</summary>
    public class WorksheetConditionalFormatting : IDisposable {
        
        /// <summary>
        ///Default - Constructor
        ///</summary>
        public WorksheetConditionalFormatting() {
            // The list starts empty so rules can be added directly. Each item is written as its
            // own cfRule element.
            _cfRule = new List<WorksheetCFRule>();
        }
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///sqref - XmlAttribute
        ///</summary>
        private string _sqref = null;
        
        /// <summary>
        ///cfRule - XmlElement
        ///</summary>
        private List<WorksheetCFRule> _cfRule = null;
        
        /// <summary>
        ///sqref - Getter / Setter
        ///</summary>
        [XmlAttribute("sqref")]
        public string Sqref {
            get { return _sqref; }
            set { _sqref = value; }
        }
        
        /// <summary>
        ///cfRule - Getter / Setter
        ///</summary>
        [XmlElement("cfRule")]
        public List<WorksheetCFRule> CfRule {
            get { return _cfRule; }
            set { _cfRule = value; }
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
                
                // CfRule can be set to null through its setter, so the list is checked before it
                // is walked.
                if (_cfRule != null) {
                    foreach(WorksheetCFRule Rule in _cfRule){
                        Rule.Dispose();
                    }
                }

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
    }
}
