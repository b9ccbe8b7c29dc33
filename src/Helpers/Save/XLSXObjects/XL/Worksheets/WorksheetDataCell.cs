/*
 * Describes one cell for XmlSerializer: the cell reference, style index and value type become
 * attributes, and the value becomes a v child element. Each XxxSpecified property tells the
 * serializer whether to emit its partner, so unset members are left out of the output.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    public class WorksheetDataCell : IDisposable
    {
        private bool _isDisposed = false;

        private string _cellID = null;
        /// <summary>
        /// -1 means no style; any value from 0 up makes StyleIDSpecified true, so a StyleID of 0 is
        /// still written as s.
        /// </summary>
        private int _styleID = -1;
        /// <summary>
        /// A space marks an unset type and suppresses the t attribute.
        /// </summary>
        private char _valueType = ' ';
        private string _value = null;

        #region -- Properties --
        [XmlIgnore]
        public bool CellIDSpecified
        {
            get { return !string.IsNullOrEmpty(_cellID); }
            set { }
        }
        [XmlAttribute("r")]
        public string CellID
        {
            get { return _cellID; }
            set { _cellID = value; }
        }
        [XmlIgnore]
        public bool StyleIDSpecified
        {
            get { return _styleID > -1; }
            set { }
        }
        [XmlAttribute("s")]
        public int StyleID
        {
            get { return _styleID; }
            set { _styleID = value; }
        }
        [XmlIgnore]
        public bool ValueTypeSpecified
        {
            get { return _valueType != ' '; }
            set { }
        }
        [XmlAttribute("t")]
        public string ValueType
        {
            get { return _valueType.ToString(); }
            // Only the first character is kept, so "str" is stored as 's' and written back as "s".
            // A null or empty value throws.
            set { _valueType = value.ToArray()[0]; }
        }
        [XmlIgnore]
        public bool ValueSpecified
        {
            get { return !string.IsNullOrEmpty(_value); }
            set { }
        }
        [XmlElement("v")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }
        #endregion -- Properties --

        #region -- Dispose() --
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion -- Dispose() --
    }
}
