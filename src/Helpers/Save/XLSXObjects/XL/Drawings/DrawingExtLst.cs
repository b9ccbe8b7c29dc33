/*
 * Holds one drawing extension element for XML serialization. The constructor creates a DrawingExt,
 * so Ext starts non-null, and the serializer writes it as an ext child in the DrawingML main
 * namespace.
 */
#region NameSpaces

using System;
using System.Xml;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    public class DrawingExtLst : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        private DrawingExt _ext = null;

        #endregion

        #region Construction

        public DrawingExtLst()
        {
            _ext = new DrawingExt();
        }

        #endregion

        #region Public Properties

        [XmlElement("ext", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public DrawingExt Ext
        {
            get { return _ext; }
            set { _ext = value; }
        }

        /// <summary>
        /// Marked XmlIgnore so the disposal flag never appears in the serialized XML.
        /// </summary>
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            // The flag makes a second Dispose call do nothing.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(_ext);

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }// Dispose

        #endregion
    }// DrawingExtLst
}
