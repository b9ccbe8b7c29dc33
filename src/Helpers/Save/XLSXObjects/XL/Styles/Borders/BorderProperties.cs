using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Borders
{
    /// <summary>
    /// One side of a border (left, right, top, bottom or diagonal): a style attribute and a color
    /// child, each written only while its Specified flag is true. Both flags start false, so a new
    /// side is written as an empty element.
    /// </summary>
    public class BorderProperties : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        private bool _styleSpecified = false;
        private string _style = null;
        private bool _colorSpecified = false;
        private BorderPropertiesColor _color = null;

        #endregion

        #region . Construct - Destruct .

        /// <summary>
        /// The colour is created up front so callers can set Color.BorderColor without null checks.
        /// </summary>
        public BorderProperties()
        {
            _color = new BorderPropertiesColor();
        }

        #endregion

        #region . Xml Functions .

        [XmlIgnore]
        public bool StyleSpecified
        {
            get
            {
                return _styleSpecified;
            }
            set
            {
                _styleSpecified = value;
            }
        }

        [XmlAttribute("style")]
        public string Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        [XmlIgnore]
        public bool ColorSpecified
        {
            get
            {
                return _colorSpecified;
            }
            set
            {
                _colorSpecified = value;
            }
        }

        [XmlElement("color")]
        public BorderPropertiesColor Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_color != null)
                {
                    _color.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }

    /// <summary>
    /// The color child of a border side, written as its "rgb" attribute (ARGB hex, e.g.
    /// "FF000000"); a null value leaves the attribute out.
    /// </summary>
    public class BorderPropertiesColor : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        private string _borderColor = null;

        #endregion

        #region . Xml Functions .

        [XmlAttribute("rgb")]
        public string BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                _borderColor = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
