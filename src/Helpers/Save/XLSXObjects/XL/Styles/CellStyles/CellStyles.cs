using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyles
{
    /// <summary>
    /// The list of named cell styles. It holds the single built-in "Normal" style on cell style
    /// format 0, since the element must not be empty.
    /// </summary>
    public class CellStyles : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;
        private List<CellStyle> _cellStyle = null;
        #endregion

        public CellStyles()
        {
            _cellStyle = new List<CellStyle>();
            _cellStyle.Add(new CellStyle());
        }

        #region Public Functionality
        /// <summary>
        /// Count mirrors the list length; the empty setter only lets XmlSerializer write it.
        /// </summary>
        [XmlAttribute("count")]
        public int Count
        {
            get
            {
                return _cellStyle.Count;
            }
            set
            {
            }
        }

        [XmlElement("cellStyle")]
        public List<CellStyle> CellStyle
        {
            get
            {
                return _cellStyle;
            }
            set
            {
                _cellStyle = value;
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
                if (_cellStyle != null)
                {
                    foreach (CellStyle item in _cellStyle)
                    {
                        item.Dispose();
                    }
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
    }
}
