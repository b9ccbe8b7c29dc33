/*
 * Holds the cell format records written as repeated xf elements with a count attribute, and hands
 * out indexes into that list. The constructor seeds a record with every id set to zero, so index 0
 * starts as that default. AddCellXfs builds a record from border, fill, font and number format ids
 * plus alignment, returns the index of an equal record already in the list, and otherwise appends
 * the new one. Dispose disposes each record.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellXfs
{
    public class CellXfs : IDisposable
    {
        private bool _isDisposed = false;
        private List<XF> _xf = null;
        public CellXfs()
        {
            _xf = new List<XF>();
            _xf.Add(new XF() { NumFmtId = 0, FontId = 0, FillId = 0, BorderId = 0, XfId = 0 });
        }

        /// <summary>
        /// Count is always read from the list length; values assigned to it are dropped.
        /// </summary>
        [XmlAttribute("count")]
        public int Count
        {
            get
            {
                return _xf.Count;
            }
            set
            {
            }
        }

        [XmlElement("xf")]
        public List<XF> XF
        {
            get
            {
                return _xf;
            }
            set
            {
                _xf = value;
            }
        }

        #region IDisposable Members
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Returns the list index of a record matching the arguments. On a fresh list, a record
        /// that matches nothing is appended after the default and 1 is returned.
        /// </summary>
        internal int AddCellXfs(int BorderID, int FillID, int FontID, int NumberFormatID, Spreadsheet.CellHorizontalAlignment HorizontalAlignment, Spreadsheet.CellVerticalAlignment VerticalAlignment)
        {
            int index = -1;
            XF newItem = null;
            try
            {
                newItem = new XF();
                // An id of -1 is mapped to 0, the default entry, for each of the four ids.
                newItem.BorderId = BorderID == -1 ? 0 : BorderID;
                newItem.FillId = FillID == -1 ? 0 : FillID;
                newItem.FontId = FontID == -1 ? 0 : FontID;
                newItem.NumFmtId = NumberFormatID == -1 ? 0 : NumberFormatID;
                // The horizontal value is the enum name in lower case.
                newItem.Alignment.Horizontal = HorizontalAlignment.ToString().ToLower();
                // Top, Bottom and Justify are written as their lowercased names and Middle as
                // "center"; any other value leaves Vertical as the new record had it.
                switch (VerticalAlignment)
                {
                    case Spreadsheet.CellVerticalAlignment.Top:
                    case Spreadsheet.CellVerticalAlignment.Bottom:
                    case Spreadsheet.CellVerticalAlignment.Justify:
                        newItem.Alignment.Vertical = VerticalAlignment.ToString().ToLower();
                        break;
                    case Spreadsheet.CellVerticalAlignment.Middle:
                        newItem.Alignment.Vertical = "center";
                        break;
                }

                // The match relies on XF.Equals, so it finds whatever that method treats as equal.
                index = XF.FindIndex(item => item.Equals(newItem));
                if (index == -1)
                {
                    XF.Add(newItem);
                    index = XF.Count - 1;
                }
                else
                {
                    // On a match the new record is not stored and the existing index is returned.
                    GC.ReRegisterForFinalize(newItem);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return index;
        }
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_xf != null)
                {
                    foreach (XF item in _xf)
                    {
                        item.Dispose();
                    }
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
