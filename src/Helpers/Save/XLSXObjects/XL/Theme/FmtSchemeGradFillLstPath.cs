/*
 * Describes a gradient fill's path as a path attribute, which defaults to circle, and a fillToRect
 * child element that the constructor creates. Dispose disposes that FillToRect before flagging
 * this object, so FillToRect must not be null when Dispose is called.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Fill Path.
    /// </summary>
    [XmlRoot("worksheetPath", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
    public class FmtSchemeGradFillLstPath : IDisposable
    {
        private bool _isDisposed = false;

        //default
        private string _path = "circle";
        private FillToRect _fillToRect = null;

        //methods
        public FmtSchemeGradFillLstPath()
        {
            _fillToRect = new FillToRect();
        }

        /// <summary>
        /// Path
        /// </summary>
        [XmlAttribute("path")]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// Written as a child element in the DrawingML main namespace; XmlSerializer leaves the
        /// element out when this property is null.
        /// </summary>
        [XmlElement("fillToRect", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FillToRect FillToRect
        {
            get { return _fillToRect; }
            set { _fillToRect = value; }
        }

        //Clean up
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        public void Dispose()
        {
            // The flag check means the FillToRect is disposed at most once through this object,
            // however often Dispose is called.
            if (!_isDisposed)
            {
                // Clean up any inner objects, here
                _fillToRect.Dispose();
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
