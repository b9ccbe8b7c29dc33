/*
 * Holds one color scheme entry that may be written as a sysClr element, an srgbClr element, or
 * both, in the DrawingML namespace. Both children are created empty in the constructor. The
 * Specified flags start false, so the serializer leaves each child out until its flag is set.
 * Dispose disposes both children once.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    public class ClrSchemeContent : IDisposable
    {
        private bool _isDisposed = false;
        private bool _sysClrSpecified = false;
        private ClrSchemeProperties _sysClr = null;
        private bool _srgbClrSpecified = false;
        private ClrSchemeProperties _srgbClr = null;

        public ClrSchemeContent()
        {
            _sysClr = new ClrSchemeProperties();
            _srgbClr = new ClrSchemeProperties();
        }

        /// <summary>
        /// XmlSerializer reads this flag to decide whether to write SysClr, and it is never written
        /// out itself.
        /// </summary>
        [XmlIgnore]
        public bool SysClrSpecified
        {
            get
            {
                return _sysClrSpecified;
            }
            set
            {
                _sysClrSpecified = value;
            }
        }

        [XmlElement("sysClr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeProperties SysClr
        {
            get
            {
                return _sysClr;
            }
            set
            {
                _sysClr = value;
            }
        }

        /// <summary>
        /// Works like SysClrSpecified but for SrgbClr; both flags can be true at once.
        /// </summary>
        [XmlIgnore]
        public bool SrgbClrSpecified
        {
            get
            {
                return _srgbClrSpecified;
            }
            set
            {
                _srgbClrSpecified = value;
            }
        }

        [XmlElement("srgbClr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ClrSchemeProperties SrgbClr
        {
            get
            {
                return _srgbClr;
            }
            set
            {
                _srgbClr = value;
            }
        }

        #region IDisposable Members

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Both children are disposed directly, so SysClr and SrgbClr must not be null when Dispose
        /// runs.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                _sysClr.Dispose();
                _srgbClr.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
