/*
 * Carries the relationship id that XmlSerializer writes as an id attribute, in the relationships
 * namespace, on the element this object is serialized as.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    public class WorksheetDrawing : IDisposable
    {
        private bool _isDisposed = false;

        private string _id = null;

        #region -- Properties --
        [XmlIgnore]
        public bool IDSpecified
        {
            // Only null suppresses the attribute. Unlike the cell's checks, an empty string is
            // still written as an empty id.
            get { return ID != null; }
            set { }
        }
        [XmlAttribute("id", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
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
