/*
 * Gives the off and ext children of a shape's xfrm element to XmlSerializer, which finds the
 * XSpecified, YSpecified, CxSpecified and CySpecified properties by naming convention and writes
 * an attribute only when its flag is true. Clearing a flag by hand drops that attribute while its
 * value stays in the field.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    /// <summary>
    /// Used for both children of xfrm: as off it writes x and y, as ext it writes cx and cy, in
    /// EMUs. Setting a value turns on its Specified flag, so each element writes only the
    /// attributes that were set.
    /// </summary>
    public class XfrmProperties : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// All coordinates start at 0 with their flags false, so a fresh instance serializes as an
        /// element with no attributes.
        /// </summary>
        private long _x = 0;
        private bool _xSpecified = false;
        private long _y = 0;
        private bool _ySpecified = false;
        private long _cx = 0;
        private bool _cxSpecified = false;
        private long _cy = 0;
        private bool _cySpecified = false;

        /// <summary>
        /// Assigning X = 0 still writes x="0", because the flag, not the value, controls output.
        /// </summary>
        [XmlAttribute("x")]
        public long X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
                _xSpecified = true;
            }
        }

        /// <summary>
        /// Setting this to true without assigning X writes the default x="0".
        /// </summary>
        [XmlIgnore]
        public bool XSpecified
        {
            get
            {
                return _xSpecified;
            }
            set
            {
                _xSpecified = value;
            }
        }

        [XmlAttribute("y")]
        public long Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
                _ySpecified = true;
            }
        }

        [XmlIgnore]
        public bool YSpecified
        {
            get
            {
                return _ySpecified;
            }
            set
            {
                _ySpecified = value;
            }
        }

        [XmlAttribute("cx")]
        public long Cx
        {
            get
            {
                return _cx;
            }
            set
            {
                _cx = value;
                _cxSpecified = true;
            }
        }

        [XmlIgnore]
        public bool CxSpecified
        {
            get
            {
                return _cxSpecified;
            }
            set
            {
                _cxSpecified = value;
            }
        }

        [XmlAttribute("cy")]
        public long Cy
        {
            get
            {
                return _cy;
            }
            set
            {
                _cy = value;
                _cySpecified = true;
            }
        }

        [XmlIgnore]
        public bool CySpecified
        {
            get
            {
                return _cySpecified;
            }
            set
            {
                _cySpecified = value;
            }
        }

        /// <summary>
        /// Only records whether Dispose has run; XmlIgnore keeps it out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// The object holds no other disposable objects, so Dispose only sets the flag, and
        /// repeated calls change nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
