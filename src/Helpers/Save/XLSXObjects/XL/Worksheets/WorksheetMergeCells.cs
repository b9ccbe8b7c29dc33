using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// Merged Cells.  This element represents a collection of cell ranges within the current worksheet that are merged together.  This collection of cells will be treated as if they are a single cell with the extents of the total ranged specified.
    /// </summary>
    public class WorksheetMergeCells : IDisposable
    {
        private bool _isDisposed = false;
        private List<MergeCell> _mergeCell = null;

        public WorksheetMergeCells()
        {
            // Starts empty so that Count and serialization never see a null list.
            _mergeCell = new List<MergeCell>();
        }

        //attributes
        [XmlAttribute("count")]
        public int Count
        {
            // Always equals the number of ranges in the list, so the written count matches the
            // mergeCell elements.
            get { return _mergeCell.Count; }
            // The setter is empty so XmlSerializer treats Count as read/write and writes it. A
            // count read back from XML is discarded.
            set
            {
            }
        }

        [XmlElement("mergeCell")]
        public List<MergeCell> MergeCell
        {
            // Assign a non-null list. Count and Dispose read it without a check.
            get { return _mergeCell; }
            set { _mergeCell = value; }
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
            // Each range is disposed once, and only on the first call.
            if (!_isDisposed)
            {
                // Clean up any inner objects, here
                if (_mergeCell != null)
                {
                    foreach (MergeCell mergeCell in _mergeCell)
                    {
                        mergeCell.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
