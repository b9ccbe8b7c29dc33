/*
 * XML-serializable model of a vector element with size and baseType attributes and child elements
 * named variant or lpstr in the docPropsVTypes namespace. The size attribute is computed from the
 * two list counts each time it is read, so it always matches the children written. The
 * VariantSpecified and LpstrSpecified flags follow XmlSerializer's propertyNameSpecified
 * convention: when a list is empty, its element is left out. Dispose disposes each Variant; the
 * strings need no cleanup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.App
{
    public class Vector : IDisposable
    {
        #region Class Level Declarations ...
        private bool _isDisposed = false;
        private int _size = 2;
        private List<Variant> _variant = null;
        private List<string> _lpstr = null;
        private string _baseType = null;
        #endregion

        #region Constructors
        public Vector()
        {
            _variant = new List<Variant>();
            _lpstr = new List<string>();
        }
        #endregion
        #region Public Properties ...
        /// <summary>
        /// Example: two Variant items and no strings serialize as size="2". The empty setter lets
        /// XmlSerializer treat the property as read-write, but any size read back from XML is
        /// discarded.
        /// </summary>
        [XmlAttribute("size")]
        public int size
        {
            get { return (_variant.Count + _lpstr.Count); }
            set { }
        }
        [XmlAttribute("baseType")]
        public string baseType
        {
            get { return _baseType; }
            set { _baseType = value; }
        }
        [XmlIgnore]
        public bool VariantSpecified
        {
            // Derived from the list itself, so adding an item switches the variant elements on
            // without touching a flag. Assigned values are ignored.
            get { return (_variant.Count > 0); }
            set { }
        }
        [XmlElement("variant", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")]
        public List<Variant> Variant
        {
            get { return _variant; }
            // The setter accepts any list. A null list would make size and VariantSpecified throw
            // when read, because both dereference it.
            set { _variant = value; }
        }
        [XmlIgnore]
        public bool LpstrSpecified
        {
            get { return (_lpstr.Count > 0); }
            set { }
        }
        [XmlElement("lpstr", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes")]
        public List<string> Lpstr
        {
            get { return _lpstr; }
            set { _lpstr = value; }
        }
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        #endregion
        #region Public Methods ...
        /// <summary>
        /// Only the Variant items are disposed; the lpstr strings need nothing. The flag makes a
        /// second call a no-op.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_variant != null)
                {
                    foreach (Variant Variant in _variant)
                    {
                        Variant.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }

        }
        #endregion
    }
}
