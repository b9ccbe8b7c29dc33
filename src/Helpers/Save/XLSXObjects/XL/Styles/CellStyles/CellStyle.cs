/*
 * Maps one cellStyle entry of the style sheet to the attributes name, xfId and builtinId through
 * XmlSerializer. No Specified flags exist, so all three attributes are always written and each
 * entry carries its defaults unless they are changed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyles
{
    /// <summary>
    /// One named cell style; the defaults give the built-in "Normal" style (builtinId 0) on cell
    /// style format 0.
    /// </summary>
    public class CellStyle : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;
        private string _name = "Normal";
        /// <summary>
        /// A zero-based index into the cell style formats, so 0 refers to the first entry there.
        /// </summary>
        private int _xfId = 0;
        private int _builtinId = 0;
        #endregion

        #region Public Functionality
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [XmlAttribute("xfId")]
        public int XfId
        {
            get
            {
                return _xfId;
            }
            set
            {
                _xfId = value;
            }
        }

        [XmlAttribute("builtinId")]
        public int BuiltinId
        {
            get
            {
                return _builtinId;
            }
            set
            {
                _builtinId = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the disposal flag out of the serialized element.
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
        /// The object holds only value fields, so disposing just sets the flag, and a second call
        /// has no effect.
        /// </summary>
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
