/*
 * Holds one cell format record read from an element that carries numFmtId, fillId, fontId and
 * borderId attributes, plus the horizontal and vertical alignment. Parse fills the ids from those
 * attributes and reads the alignment from the first child node when one exists. An id missing from
 * the element stays at -1, and the Apply* properties read -1 as "not applied". Alignment counts as
 * applied only when it differs from the Left/Bottom defaults. The parameterless constructor keeps
 * every default, so callers build an item through the setters instead.
 */
using System;
using System.Xml.Linq;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Load.Style
{
    internal class StyleItem
    {
        #region Class Level Declaration ...
        /// <summary>
        /// -1 is the "absent" sentinel for all four ids. Zero is a real id, so a value of 0 means
        /// applied.
        /// </summary>
        private int _borderID = -1;
        private int _fillID = -1;
        private int _fontID = -1;
        private int _numberFormatID = -1;
        /// <summary>
        /// Left and Bottom are the baseline that ApplyAlignment compares against, so these initial
        /// values must match the defaults used in Parse.
        /// </summary>
        private CellHorizontalAlignment _horizontalAlignment = CellHorizontalAlignment.Left;
        private bool _isDisposed = false;
        private CellVerticalAlignment _verticalAlignment = CellVerticalAlignment.Bottom;
        #endregion
        #region Constructors ...
        internal StyleItem()
        {
        }
        internal StyleItem(XElement Element)
        {
            Parse(Element);
        }
        #endregion
        #region Public Properties ...
        internal bool ApplyBorder
        {
            get
            {
                // True for any id other than -1, including 0. Assigning -1 through BorderID turns
                // the border off again.
                return (_borderID == -1 ? false : true);
            }
        }

        internal bool ApplyFill
        {
            get
            {
                return (_fillID == -1 ? false : true);
            }
        }
        internal bool ApplyFont
        {
            get
            {
                return (_fontID == -1 ? false : true);
            }
        }
        internal bool ApplyAlignment
        {
            get
            {
                bool doesApply = false;
                // Either axis is enough. For example, Left with Top gives true because Top differs
                // from Bottom, while Left with Bottom gives false.
                if ((_horizontalAlignment != CellHorizontalAlignment.Left) || (_verticalAlignment != CellVerticalAlignment.Bottom))
                {
                    doesApply = true;
                }
                return (doesApply);
            }
        }
        internal bool ApplyNumberFormat
        {
            get
            {
                return (_numberFormatID == -1 ? false : true);
            }
        }
        internal int BorderID
        {
            get { return _borderID; }
            set { _borderID = value; }
        }
        internal int FillID
        {
            get { return _fillID; }
            set { _fillID = value; }
        }
        internal int FontID
        {
            get { return _fontID; }
            set { _fontID = value; }
        }
        public CellHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { _horizontalAlignment = value; }
        }
        internal bool IsDisposed
        {
            get { return (_isDisposed); }
        }
        internal int NumberFormatID
        {
            get { return _numberFormatID; }
            set { _numberFormatID = value; }
        }
        public CellVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { _verticalAlignment = value; }
        }
        #endregion

        #region Internal Methods ...
        internal void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Fields are only overwritten when their attribute is present. Calling Parse a second time
        /// on an element that lacks an attribute keeps the value from the first call.
        /// </summary>
        internal void Parse(XElement Element)
        {
            XAttribute borderIDAttribute = null;
            XAttribute fillIDAttribute = null;
            XAttribute fontIDAttribute = null;
            XAttribute numFormatIDAttribute = null;
            XAttribute horAttribute = null;
            XAttribute verAttribute = null;
            try
            {
                // NumFormatId ...
                numFormatIDAttribute = Element.Attribute("numFmtId");
                // FillId ...
                fillIDAttribute = Element.Attribute("fillId");
                // FontId ...
                fontIDAttribute = Element.Attribute("fontId");
                // borderId ...
                borderIDAttribute = Element.Attribute("borderId");

                // The first child node is serialized and parsed again as an element so its
                // attributes can be read. Only that one node is consulted, so a first child
                // without horizontal or vertical attributes leaves both alignments at their
                // current values.
                if (Element.HasElements)
                {
                    horAttribute = XElement.Parse(Element.FirstNode.ToString()).Attribute("horizontal");
                    verAttribute = XElement.Parse(Element.FirstNode.ToString()).Attribute("vertical");
                    
                }

                if (borderIDAttribute != null)
                {
                    // Convert.ToInt32 throws FormatException on non-numeric text, and the catch
                    // below rethrows it to the caller.
                    _borderID = Convert.ToInt32(borderIDAttribute.Value);
                }
                if (numFormatIDAttribute != null)
                {
                    _numberFormatID = Convert.ToInt32(numFormatIDAttribute.Value);
                }
                if (fillIDAttribute != null)
                {
                    _fillID = Convert.ToInt32(fillIDAttribute.Value);
                }
                if (fontIDAttribute != null)
                {
                    _fontID = Convert.ToInt32(fontIDAttribute.Value);
                }
                if (horAttribute != null)
                {
                    // Matching ignores case because the value is lower-cased first. Any value not
                    // listed, such as "general", falls back to Left.
                    switch (horAttribute.Value.ToLower())
                    {
                        case "left":
                            _horizontalAlignment = CellHorizontalAlignment.Left;
                            break;
                        case "center":
                            _horizontalAlignment = CellHorizontalAlignment.Center;
                            break;
                        case "justify":
                            _horizontalAlignment = CellHorizontalAlignment.Justify;
                            break;
                        case "right":
                            _horizontalAlignment = CellHorizontalAlignment.Right;
                            break;
                        default:
                            _horizontalAlignment = CellHorizontalAlignment.Left;
                            break;
                    }

                }
                if (verAttribute != null)
                {
                    switch (verAttribute.Value.ToLower())
                    {
                        case "bottom":
                            _verticalAlignment = CellVerticalAlignment.Bottom;
                            break;
                        case "center":
                            // The file's "center" maps to Middle, since the vertical enum names
                            // its midpoint differently from the horizontal one.
                            _verticalAlignment = CellVerticalAlignment.Middle;
                            break;
                        case "justify":
                            _verticalAlignment = CellVerticalAlignment.Justify;
                            break;
                        case "top":
                            _verticalAlignment = CellVerticalAlignment.Top;
                            break;
                        // Unlisted values, for example "distributed", fall back to Bottom, the
                        // same as the field's initial value.
                        default:
                            _verticalAlignment = CellVerticalAlignment.Bottom;
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
