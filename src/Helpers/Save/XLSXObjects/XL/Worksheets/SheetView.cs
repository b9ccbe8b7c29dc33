using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// Sheet View.  A single sheet view of the worksheet, bound to the workbook's first (and only)
    /// workbook view; TabSelected marks the sheet's tab as selected.
    /// </summary>
    public class SheetView : IDisposable
    {
        private bool _isDisposed = false;
        private int _tabSelected = 0;
        private int _workbookViewId = 0;

        public SheetView()
        {
        }

        //attributes
        [XmlAttribute("tabSelected")]
        public int TabSelected
        {
            get { return _tabSelected; }
            set { _tabSelected = value; }
        }

        [XmlAttribute("workbookViewId")]
        public int WorkbookViewId
        {
            // Always 0, the index of the workbook's only view. The setter is empty so XmlSerializer
            // still writes this required attribute.
            get { return _workbookViewId; }
            set
            {
            }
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
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
