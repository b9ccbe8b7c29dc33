/*
 * Models one variant value for the document-properties part, serialized by XmlSerializer as an
 * lpstr element, an i4 element, or both, in the docPropsVTypes namespace. Each element is written
 * only while its backing string is non-null, so a fresh instance emits neither.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.App
{
    public class Variant : IDisposable
    {
        #region Private Variables
        private bool _isDisposed = false;
        private string _lpstr = null;
        private string _i4 = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// XmlSerializer's Specified convention: the lpstr element is emitted only while the
        /// backing string is not null.
        /// </summary>
        [XmlIgnore()]
        public bool lpstrSpecified
        {
            get { return (_lpstr != null); }
        }

        [XmlElement("lpstr", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")]
        public string lpstr
        {
            get
            {
                return _lpstr;
            }
            set
            {
                _lpstr = value;
            }
        }
        [XmlIgnore()]
        public bool i4Specified
        {
            get { return (_i4 != null); }
        }

        /// <summary>
        /// The integer value is held as text, so no parsing, formatting or range check happens
        /// here; whatever string is stored is written as it is.
        /// </summary>
        [XmlElement("i4", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")]
        public string i4
        {
            get
            {
                return _i4;
            }
            set
            {
                _i4 = value;
            }
        }
        #endregion
        #region Public Functions
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Only the first call changes anything by setting the flag; later calls do nothing. Both
        /// values are plain strings, so nothing else is released.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
    }
}
