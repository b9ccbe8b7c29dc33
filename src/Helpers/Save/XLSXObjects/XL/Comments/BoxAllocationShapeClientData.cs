using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    /// <summary>
    /// The x:ClientData of a comment box: a Note object tied to the zero-based Row and Column of
    /// its cell. Children are written in the order Excel expects: MoveWithCells, SizeWithCells,
    /// Anchor, AutoFill, Row, Column.
    /// </summary>
    public class BoxAllocationShapeClientData : IDisposable
    {
        private bool _isDisposed = false;
        private string _objectType = "Note";
        private string _moveWithCells = "";
        private string _sizeWithCells = "";
        private string _autoFill = "False";
        private int _row = 0;
        private int _column = 0;

        [XmlAttribute("ObjectType")]
        public string ObjectType
        {
            get
            {
                return _objectType;
            }
            set
            {
                _objectType = value;
            }
        }

        /// <summary>
        /// Empty strings are written as empty elements, whose presence is the setting.
        /// </summary>
        [XmlElement("MoveWithCells", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public string MoveWithCells
        {
            get
            {
                return _moveWithCells;
            }
            set
            {
                _moveWithCells = value;
            }
        }

        [XmlElement("SizeWithCells", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public string SizeWithCells
        {
            get
            {
                return _sizeWithCells;
            }
            set
            {
                _sizeWithCells = value;
            }
        }

        /// <summary>
        /// Built from Row and Column on every read: left column, left offset, top row, top offset,
        /// right column, right offset, bottom row, bottom offset (offsets in pixels). The box starts
        /// one column right of the cell and one row above it, like a box Excel draws. Assigned
        /// values are ignored.
        /// </summary>
        [XmlElement("Anchor", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public string Anchor
        {
            get
            {
                int top = (_row > 0) ? _row - 1 : 0;

                return string.Format("{0}, 15, {1}, 10, {2}, 15, {3}, 4", _column + 1, top, _column + 3, top + 4);
            }
            set
            {
            }
        }

        [XmlElement("AutoFill", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public string AutoFill
        {
            get
            {
                return _autoFill;
            }
            set
            {
                _autoFill = value;
            }
        }

        [XmlElement("Row", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public int Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
            }
        }

        [XmlElement("Column", Namespace = "urn:schemas-microsoft-com:office:excel")]
        public int Column
        {
            get
            {
                return _column;
            }
            set
            {
                _column = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
