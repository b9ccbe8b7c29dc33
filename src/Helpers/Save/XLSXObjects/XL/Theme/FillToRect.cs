/*
 * Holds the four edges of a path-gradient focus rectangle as plain integers that XmlSerializer
 * writes as the attributes l, t, r and b, each zero until set. The setters store any int
 * unchanged, including negatives, and Dispose only flips a flag that is kept out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Focus rectangle of a path gradient, written as fillToRect with l, t, r and b in thousandths
    /// of a percent of the shape's box.
    /// </summary>
    public class FillToRect : IDisposable
    {
        private bool _isDisposed = false;
        private int _l = 0;
        private int _t = 0;
        private int _r = 0;
        private int _b = 0;

        [XmlAttribute("l")]
        public int L
        {
            get
            {
                return _l;
            }
            set
            {
                _l = value;
            }
        }

        [XmlAttribute("t")]
        public int T
        {
            get
            {
                return _t;
            }
            set
            {
                _t = value;
            }
        }

        [XmlAttribute("r")]
        public int R
        {
            get
            {
                return _r;
            }
            set
            {
                _r = value;
            }
        }

        [XmlAttribute("b")]
        public int B
        {
            get
            {
                return _b;
            }
            set
            {
                _b = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the disposed flag out of the serialized element.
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
        /// Only the first call changes state; later calls skip the block, so calling Dispose again
        /// has no further effect.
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
