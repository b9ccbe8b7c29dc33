using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills {
    /// <summary>
    ///GradientFill - Class.
    ///</summary>
    [Serializable()]
    public class GradientFill : IDisposable {
        
        /// <summary>
        ///Default - Constructor
        ///</summary>
        public GradientFill() {
            _stop = new List<Stop>();
        }
        
        private bool _isDisposed = false;

        /// <summary>
        ///degree - XmlAttribute
        ///</summary>
        private int _degree = -1;
        
        /// <summary>
        ///type - XmlAttribute
        ///</summary>
        private string _type = null;
        
        /// <summary>
        ///left - XmlAttribute
        ///</summary>
        private bool _leftSpecified = false;
        
        /// <summary>
        ///left - XmlAttribute
        ///</summary>
        private double _left = -1;
        
        /// <summary>
        ///right - XmlAttribute
        ///</summary>
        private bool _rightSpecified = false;
        
        /// <summary>
        ///right - XmlAttribute
        ///</summary>
        private double _right = -1;
        
        /// <summary>
        ///top - XmlAttribute
        ///</summary>
        private bool _topSpecified = false;
        
        /// <summary>
        ///top - XmlAttribute
        ///</summary>
        private double _top = -1;
        
        /// <summary>
        ///bottom - XmlAttribute
        ///</summary>
        private bool _bottomSpecified = false;
        
        /// <summary>
        ///bottom - XmlAttribute
        ///</summary>
        private double _bottom = -1;
        
        /// <summary>
        ///stop - XmlElement
        ///</summary>
        private List<Stop> _stop = null;
        
        /// <summary>
        ///degreeSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool DegreeSpecified {
            // A Degree of -1 means unset. DegreeSpecified is derived from it and its setter is
            // ignored, and XmlSerializer leaves out the degree attribute while it is false.
            get { return _degree != -1; }
            set { }
        }
        
        /// <summary>
        ///degree - Getter / Setter
        ///</summary>
        [XmlAttribute("degree")]
        public int Degree {
            get { return _degree; }
            set { _degree = value; }
        }
        
        /// <summary>
        ///typeSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool TypeSpecified {
            // Type is left out of the output while it is null.
            get { return _type != null; }
            set { }
        }
        
        /// <summary>
        ///type - Getter / Setter
        ///</summary>
        [XmlAttribute("type")]
        public string Type {
            get { return _type; }
            set { _type = value; }
        }
        
        /// <summary>
        ///leftSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool LeftSpecified {
            // Unlike Degree, these flags are not tied to their values. The flag must be set true
            // or the attribute is left out, so setting Left to 0.5 alone writes nothing.
            get { return _leftSpecified; }
            set { _leftSpecified = value; }
        }
        
        /// <summary>
        ///left - Getter / Setter
        ///</summary>
        [XmlAttribute("left")]
        public double Left {
            get { return _left; }
            set { _left = value; }
        }
        
        /// <summary>
        ///rightSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool RightSpecified {
            get { return _rightSpecified; }
            set { _rightSpecified = value; }
        }
        
        /// <summary>
        ///right - Getter / Setter
        ///</summary>
        [XmlAttribute("right")]
        public double Right {
            get { return _right; }
            set { _right = value; }
        }
        
        /// <summary>
        ///topSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool TopSpecified {
            get { return _topSpecified; }
            set { _topSpecified = value; }
        }
        
        /// <summary>
        ///top - Getter / Setter
        ///</summary>
        [XmlAttribute("top")]
        public double Top {
            get { return _top; }
            set { _top = value; }
        }
        
        /// <summary>
        ///bottomSpecified - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool BottomSpecified {
            get { return _bottomSpecified; }
            set { _bottomSpecified = value; }
        }
        
        /// <summary>
        ///bottom - Getter / Setter
        ///</summary>
        [XmlAttribute("bottom")]
        public double Bottom {
            get { return _bottom; }
            set { _bottom = value; }
        }
        
        /// <summary>
        ///stop - Getter / Setter
        ///</summary>
        [XmlElement("stop")]
        public List<Stop> Stop {
            get { return _stop; }
            set { _stop = value; }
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
                // Stop can be set to null through its setter, so the list is checked before it is
                // walked.
                if (_stop != null) {
                    foreach(Stop item in _stop){
                        item.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
    }
}
