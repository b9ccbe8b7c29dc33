/*
 * Models the spPr shape-properties element of a picture: it owns a transform and a preset
 * geometry, both built in the constructor and disposed together. The element itself sits in the
 * spreadsheetDrawing namespace, while its xfrm and prstGeom children are written in the DrawingML
 * main namespace.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    /// <summary>
    /// The class represents the shape properties in a XLSX document.
    /// </summary>
    [XmlRoot("spPr", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable = false)]
    public class SpPr : IDisposable
    {
        #region Private Constants

        #endregion // Private Constants

        #region Private Members

        private bool _isDisposed = false;
        private Xfrm _xfrm = null;        
        private PRSTGeom _prstGeom = null;
       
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
        /// Both children exist from construction, so callers can fill XFRM and PrstGeom without
        /// creating them first.
        /// </summary>
        public SpPr()
        {
            this._xfrm = new Xfrm();            
            this._prstGeom = new PRSTGeom();            
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        [XmlElement("xfrm", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public Xfrm XFRM
        {
            get
            {
                return this._xfrm;
            }
            set
            {
                this._xfrm = value;
            }
        }        

        [XmlElement("prstGeom", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public PRSTGeom PrstGeom
        {
            get
            {
                return this._prstGeom;
            }
            set
            {
                this._prstGeom = value;
            }
        }
        
        #endregion // Publc Properties

        #region Static Public Properties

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
        /// Children are disposed without null checks, so XFRM and PrstGeom must not be set to null
        /// before this runs; the flag makes repeat calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                this._xfrm.Dispose();               
                this._prstGeom.Dispose();               
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }
}
