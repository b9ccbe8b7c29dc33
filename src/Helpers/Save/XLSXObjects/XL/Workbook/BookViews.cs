/*
 * Holds the single workbookView child that XmlSerializer writes inside a bookViews element, and
 * releases that child when disposed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook
{
    public class BookViews : IDisposable
    {
        private bool _isDisposed = false;

        private WorkbookView _workbookView = null;

        #region -- Constructors --
        /// <summary>
        /// Creating the child here means a new instance serializes with a workbookView element
        /// without further setup.
        /// </summary>
        public BookViews()
        {
            _workbookView = new WorkbookView();
        }
        #endregion -- Constructors --

        #region -- Properties --
        [XmlElement("workbookView")]
        public WorkbookView WorkbookView
        {
            get { return _workbookView; }
            set { _workbookView = value; }
        }
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }
        #endregion -- Properties --

        #region -- Dispose() --
        /// <summary>
        /// The flag makes repeated calls dispose the child only once, and a null child, as after
        /// assigning null to the property, is skipped.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_workbookView != null)
                {
                    _workbookView.Dispose();
                }
                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion -- Dispose() --
    }
}
