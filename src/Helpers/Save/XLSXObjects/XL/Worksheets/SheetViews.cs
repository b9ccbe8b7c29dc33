using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// Sheet Views.  This element is a container for the sheet views.  This is unbounded because the sheet views should correspond to the individual window instances that are maintained for this window.
    /// </summary>
    public class SheetViews : IDisposable
    {
        private bool _isDisposed = false;
        private SheetView _sheetView = null;

        public SheetViews()
        {
            // Exactly one view is created, so a sheetView element is always written.
            _sheetView = new SheetView();
        }

        [XmlElement("sheetView")]
        public SheetView SheetView
        {
            get { return _sheetView; }
            set { _sheetView = value; }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        public void Dispose()
        {
            // SheetView must not be null by now, because it is disposed without a check. A second
            // call does nothing.
            if (!_isDisposed)
            {
                // Clean up any inner objects, here
                _sheetView.Dispose();
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
