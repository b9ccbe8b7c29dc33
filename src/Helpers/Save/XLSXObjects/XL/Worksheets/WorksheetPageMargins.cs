/*
 * Holds a worksheet's six page margin values, which XmlSerializer writes as the left, right, top,
 * bottom, header and footer attributes of the element that contains this object. Left and right
 * start at 0.7, top and bottom at 0.75, and header and footer at 0.3, so a new instance writes
 * those numbers unless a setter changes them. Dispose has no child objects to release and only
 * sets the disposed flag.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// Page Margins
    /// This element specifies the page margins for the current worksheet.
    /// </summary>
    public class WorksheetPageMargins : IDisposable
    {
        private bool _isDisposed = false;

        //default
        private decimal _left = 0.7M, _right = 0.7M, _top = 0.75M, _bottom = 0.75M, _header = 0.3M, _footer = 0.3M;

        //attributes
        [XmlAttribute("left")]
        public decimal Left
        {
            get { return _left; }
            set { _left = value; }
        }

        [XmlAttribute("right")]
        public decimal Right
        {
            get { return _right; }
            set { _right = value; }
        }

        [XmlAttribute("top")]
        public decimal Top
        {
            get { return _top; }
            set { _top = value; }
        }

        [XmlAttribute("bottom")]
        public decimal Bottom
        {
            get { return _bottom; }
            set { _bottom = value; }
        }

        [XmlAttribute("header")]
        public decimal Header
        {
            get { return _header; }
            set { _header = value; }
        }

        [XmlAttribute("footer")]
        public decimal Footer
        {
            get { return _footer; }
            set { _footer = value; }
        }

        /// <summary>
        /// Ignored by the serializer, so only the six margins appear as attributes.
        /// </summary>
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
            // A second call returns without changing anything.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
