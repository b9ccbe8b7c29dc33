/*
 * Models the pic element of a spreadsheet drawing as an XML-serializable tree. The constructor
 * creates the three children: non-visual properties, blip fill and shape properties. A new picture
 * therefore already serializes with all three elements, and callers can set nested values such as
 * SpPr.XFRM straight away. Dispose walks the same three children before marking the picture
 * disposed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    /// <summary>
    /// The class represents the picture in a XLSX document.
    /// </summary>
    [XmlRoot("pic", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
    public class Pic : IDisposable
    {
        #region Private Constants

        #endregion // Private Constants

        #region Private Members

        /// <summary>
        /// Each child below is owned by this picture: whatever instance a property holds when
        /// Dispose runs is disposed with it.
        /// </summary>
        private bool _isDisposed = false;
        private NVPicPr _nvPicPr = null;
        private BlipFill _blipFill = null;
        private SpPr _spPr = null;
       
        #endregion // Private Members

        #region Public Members

        #endregion // Public Members

        #region Private Methods

        #endregion // Private Methods

        #region Protected Methods

        #endregion // Protected Methods

        #region Public Methods

        #endregion // Public Methods

        #region Constructor / Destructor

        /// <summary>
        /// Children are built here rather than on first access, so the property getters never
        /// return null unless a caller assigns null.
        /// </summary>
        public Pic()
        {
            this._nvPicPr = new NVPicPr();           
            this._blipFill = new BlipFill();
            this._spPr = new SpPr();            
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        /// <summary>
        /// All three child elements are written in the spreadsheetDrawing namespace, matching the
        /// root element.
        /// </summary>
        [XmlElement("nvPicPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public NVPicPr NvPicPr
        {
            get
            {
                return this._nvPicPr;
            }
            set
            {
                this._nvPicPr = value;
            }
        }

        [XmlElement("blipFill", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public BlipFill BlipFill
        {
            get
            {
                return this._blipFill;
            }
            set
            {
                this._blipFill = value;
            }
        }

        [XmlElement("spPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public SpPr SpPr
        {
            get
            {
                return this._spPr;
            }
            set
            {
                this._spPr = value;
            }
        }
        
        #endregion // Publc Properties

        #region Static Public Properties

        /// <summary>
        /// Ignored by the serializer, so the flag never appears in the drawing XML.
        /// </summary>
        [XmlIgnore]
        public bool IsDisposed
        {
            get 
            {
                return this._isDisposed;
            }
        }

        #endregion // Static Public Properties

        #region IDisposable Implementation

        /// <summary>
        /// nvPicPr, blipFill and spPr are disposed without null checks, so the NvPicPr, BlipFill
        /// and SpPr properties should not be set to null. The flag makes repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                this._nvPicPr.Dispose();
                this._blipFill.Dispose();               
                this._spPr.Dispose();
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }
}
