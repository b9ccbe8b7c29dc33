using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// RGB colour written as srgbClr: val holds six hex digits (RRGGBB) and the alpha child the
    /// opacity in thousandths of a percent.
    /// </summary>
    public class SrgbClr : IDisposable
    {
        private bool _isDisposed = false;
        private string _value = "000000";
        private SchemeClrProperties _alpha = null;

        public SrgbClr()
        {
            // The alpha reuses SchemeClrProperties for its Value, which starts fully opaque here
            // instead of its "phClr" default. Dispose calls it, so do not set Alpha to null.
            _alpha = new SchemeClrProperties();
            _alpha.Value = "100000";
        }

        [XmlAttribute("val")]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        [XmlElement("alpha", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClrProperties Alpha
        {
            get
            {
                return _alpha;
            }
            set
            {
                _alpha = value;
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

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _alpha.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
