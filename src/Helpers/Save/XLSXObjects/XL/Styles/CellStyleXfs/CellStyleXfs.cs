using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyleXfs
{
    /// <summary>
    /// The list of cell style formats. It holds the single default entry (every id 0) that the
    /// cell formats' xfId 0 and the "Normal" cell style refer to.
    /// </summary>
    public class CellStyleXfs : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;
        private List<StyleXF> _xf = null;
        #endregion

        public CellStyleXfs()
        {
            _xf = new List<StyleXF>();
            _xf.Add(new StyleXF());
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
                return _xf.Count;
            }
            set
            {
            }
        }

        [XmlElement("xf")]
        public List<StyleXF> XF
        {
            get
            {
                return _xf;
            }
            set
            {
                _xf = value;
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
                if (_xf != null)
                {
                    foreach (StyleXF item in _xf)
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
