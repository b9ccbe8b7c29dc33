/*
 * Holds the four index attributes of one cell-style format record for XmlSerializer, which writes
 * NumFmtId, FontId, FillId and BorderId as the numFmtId, fontId, fillId and borderId attributes.
 * Each getter returns its backing field. The setters store nothing, so every attribute is written
 * from the field's starting value. Dispose only flips the disposed flag, and IsDisposed is kept
 * out of the XML by XmlIgnore.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellStyleXfs
{
    public  class StyleXF : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;

        /// <summary>
        /// These start at 0 and no code here changes them, so each serialized index attribute is
        /// written as 0.
        /// </summary>
        private int _numFmtId = 0;
        private int _fontId = 0;
        private int _fillId = 0;
        private int _borderId = 0;
        #endregion

        #region Public Functionality
        #region NumFmtId
        [XmlAttribute("numFmtId")]
        public int NumFmtId 
        {
            get
            {
                return _numFmtId;
            }
            set
            {
            }
        }
        #endregion
        #region FontId
        [XmlAttribute("fontId")]
        public int FontId 
        {
            get
            {
                return _fontId;
            }
            set
            {
            }
        }
        #endregion
        #region FillId
        [XmlAttribute("fillId")]
        public int FillId 
        {
            get
            {
                return _fillId;
            }
            set
            {
            }
        }
        #endregion
        #region BorderId
        [XmlAttribute("borderId")]
        public int BorderId 
        {
            get
            {
                return _borderId;
            }
            set
            {
            }
        }
        #endregion
        #region IsDisposed
        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
        #endregion
        #endregion

        #region Public Functionality
        public void Dispose()
        {
            // The flag guard turns a second Dispose call into a no-op.
            if (!_isDisposed)
            {

                GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }
        #endregion
    }
}
