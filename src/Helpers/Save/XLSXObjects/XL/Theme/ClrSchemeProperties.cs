using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// One colour of a colour scheme slot, used for both sysClr and srgbClr. lastClr is written
    /// only while LastClrSpecified is true, which is what sysClr needs and srgbClr must not have.
    /// </summary>
    public class ClrSchemeProperties : IDisposable
    {
        private bool _isDisposed = false;
        private string _value = null;
        private bool _lastClrSpecified = false;
        private string _lastClr = null;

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

        /// <summary>
        /// XmlSerializer finds this flag by its name. While it is false, LastClr is left out of the
        /// output.
        /// </summary>
        [XmlIgnore]
        public bool LastClrSpecified
        {
            get
            {
                return _lastClrSpecified;
            }
            set
            {
                _lastClrSpecified = value;
            }
        }

        [XmlAttribute("lastClr")]
        public string LastClr
        {
            get
            {
                return _lastClr;
            }
            set
            {
                _lastClr = value;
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
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
