/*
 * Builds the border table of a workbook style sheet for XML serialization and hands out indexes
 * into it. The list starts with one border whose four sides have style "none" and both flags
 * cleared, so index 0 holds the empty border unless the whole list is replaced. AddBorder turns a
 * four-entry CellBorder array into a Border and converts each side's style through
 * ParseBorderStyle. Before appending, it looks for an equal entry with Border.Equals and returns
 * that entry's index if it finds one. The count attribute is read from the list, and Dispose
 * passes disposal down to each Border in it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Borders
{
    /// <summary>
    /// Callers receive list positions from AddBorder, so entries must not be removed or reordered
    /// after indexes have been handed out, or those indexes would point at different borders.
    /// </summary>
    public class Borders : IDisposable
    {
        #region . Privates .

        /// <summary>
        /// Set by Dispose so that a second call does nothing.
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// Backing list for the border elements; Count and Border both read it, and the Border
        /// setter can replace it.
        /// </summary>
        private System.Collections.Generic.List<Border> _border = null;

        #endregion

        #region . Construct - Destruct .

        public Borders()
        {
            // Seed entry. Index 0 holds the empty border, so a later AddBorder with all four sides
            // None finds it through Equals and returns 0 instead of appending.
            _border = new System.Collections.Generic.List<Border>();
            _border.Add(new Border());
            // The style text "none" is stored, but the flags are cleared below, so Equals never
            // compares this text.
            _border[_border.Count - 1].Left.Style = "none";
            _border[_border.Count - 1].Right.Style = "none";
            _border[_border.Count - 1].Top.Style = "none";
            _border[_border.Count - 1].Bottom.Style = "none";
            _border[_border.Count - 1].Left.ColorSpecified = false;
            _border[_border.Count - 1].Right.ColorSpecified = false;
            _border[_border.Count - 1].Top.ColorSpecified = false;
            _border[_border.Count - 1].Bottom.ColorSpecified = false;
            _border[_border.Count - 1].Left.StyleSpecified = false;
            _border[_border.Count - 1].Right.StyleSpecified = false;
            _border[_border.Count - 1].Top.StyleSpecified = false;
            _border[_border.Count - 1].Bottom.StyleSpecified = false;
        }

        #endregion

        #region . Xml Functions .

        /// <summary>
        /// The setter discards its value, so count always equals the number of entries in the list
        /// and stays in step with the border elements written.
        /// </summary>
        [XmlAttribute("count")]
        public int Count
        {
            get
            {
                return _border.Count;
            }
            set
            {

            }
        }

        /// <summary>
        /// Each entry becomes one repeated border element, and an entry's position is the index
        /// AddBorder returns for it.
        /// </summary>
        [XmlElement("border")]
        public System.Collections.Generic.List<Border> Border
        {
            get
            {
                return _border;
            }
            set
            {
                // A replacement list does not get the seeded empty border, so index 0 means the
                // empty border only if the new list puts one there.
                _border = value;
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

        /// <summary>
        /// Returns the index of a border equal to the requested one, appending it first if none
        /// exists. The array is indexed by casting CellBorderLocation values to int, so it must
        /// have entries at the Top, Bottom, Left and Right positions. A missing position or a null
        /// array throws, and the catch rethrows. Example: a first call with only Top set to Thin
        /// matches nothing, since index 0 has every flag clear, and returns 1; the same request
        /// again returns 1 without growing the list.
        /// </summary>
        internal int AddBorder(CellBorder[] border)
        {
            int returnValue = -1;

            try
            {
                bool TopSpecified = false;
                bool BottomSpecified = false;
                bool LeftSpecified = false;
                bool RightSpecified = false;

                string TopStyle = null;
                string BottomStyle = null;
                string LeftStyle = null;
                string RightStyle = null;

                string TopColor = null;
                string BottomColor = null;
                string LeftColor = null;
                string RightColor = null;

                Border newBorder = null;

                // A None side is marked unspecified: both flags stay false, and the white
                // placeholder color is stored but never compared by Equals because its flag is
                // false.
                if (border[(int)CellBorderLocation.Top].Style == CellBorderStyle.None)
                {
                    TopSpecified = false;
                    TopColor = "FFFFFFFF";
                }
                else
                {
                    TopSpecified = true;
                    // Eight hex digits: a fixed leading FF, then two uppercase digits per channel
                    // from X2. For example, R=255, G=0, B=128 gives "FFFF0080".
                    TopColor = "FF" +
                        border[(int)CellBorderLocation.Top].Color.R.ToString("X2") +
                        border[(int)CellBorderLocation.Top].Color.G.ToString("X2") +
                        border[(int)CellBorderLocation.Top].Color.B.ToString("X2");
                }

                // Bottom, left and right follow the same rule as the top, each reading its own
                // array entry.
                if (border[(int)CellBorderLocation.Bottom].Style == CellBorderStyle.None)
                {
                    BottomSpecified = false;
                    BottomColor = "FFFFFFFF";
                }
                else
                {
                    BottomSpecified = true;
                    BottomColor = "FF" +
                        border[(int)CellBorderLocation.Bottom].Color.R.ToString("X2") +
                        border[(int)CellBorderLocation.Bottom].Color.G.ToString("X2") +
                        border[(int)CellBorderLocation.Bottom].Color.B.ToString("X2");
                }

                if (border[(int)CellBorderLocation.Left].Style == CellBorderStyle.None)
                {
                    LeftSpecified = false;
                    LeftColor = "FFFFFFFF";
                }
                else
                {
                    LeftSpecified = true;
                    LeftColor = "FF" +
                        border[(int)CellBorderLocation.Left].Color.R.ToString("X2") +
                        border[(int)CellBorderLocation.Left].Color.G.ToString("X2") +
                        border[(int)CellBorderLocation.Left].Color.B.ToString("X2");
                }

                if (border[(int)CellBorderLocation.Right].Style == CellBorderStyle.None)
                {
                    RightSpecified = false;
                    RightColor = "FFFFFFFF";
                }
                else
                {
                    RightSpecified = true;
                    RightColor = "FF" +
                        border[(int)CellBorderLocation.Right].Color.R.ToString("X2") +
                        border[(int)CellBorderLocation.Right].Color.G.ToString("X2") +
                        border[(int)CellBorderLocation.Right].Color.B.ToString("X2");
                }

                // A None side gets null here because ParseBorderStyle has no case for None; Equals
                // skips the style text of a side whose StyleSpecified is false.
                TopStyle = ParseBorderStyle(border[(int)CellBorderLocation.Top].Style);
                BottomStyle = ParseBorderStyle(border[(int)CellBorderLocation.Bottom].Style);
                LeftStyle = ParseBorderStyle(border[(int)CellBorderLocation.Left].Style);
                RightStyle = ParseBorderStyle(border[(int)CellBorderLocation.Right].Style);

                // The diagonal keeps the defaults from the Border constructor, so it matches an
                // existing entry only if that entry's diagonal flags hold the same defaults.
                newBorder = new Border();
                newBorder.Top.ColorSpecified = TopSpecified;
                newBorder.Top.Color.BorderColor = TopColor;
                newBorder.Top.StyleSpecified = TopSpecified;
                newBorder.Top.Style = TopStyle;
                newBorder.Bottom.ColorSpecified = BottomSpecified;
                newBorder.Bottom.Color.BorderColor = BottomColor;
                newBorder.Bottom.StyleSpecified = BottomSpecified;
                newBorder.Bottom.Style = BottomStyle;
                newBorder.Left.ColorSpecified = LeftSpecified;
                newBorder.Left.Color.BorderColor = LeftColor;
                newBorder.Left.StyleSpecified = LeftSpecified;
                newBorder.Left.Style = LeftStyle;
                newBorder.Right.ColorSpecified = RightSpecified;
                newBorder.Right.Color.BorderColor = RightColor;
                newBorder.Right.StyleSpecified = RightSpecified;
                newBorder.Right.Style = RightStyle;

                // Linear search that stops at the first entry Equals accepts, so each call costs
                // time in proportion to the number of distinct borders stored.
                returnValue = _border.FindIndex(item => item.Equals(newBorder));

                if (returnValue < 0)
                {
                    // New entries go at the end, so earlier indexes keep pointing at the same
                    // borders.
                    _border.Add(newBorder);

                    returnValue = _border.Count - 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        #endregion

        #region . IDisposable .

        /// <summary>
        /// Disposes each Border but leaves it in the list; the flag turns repeated calls into
        /// no-ops.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_border != null)
                {
                    foreach (Border item in _border)
                    {
                        item.Dispose();
                    }
                }

                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        #region . Private Functions .

        /// <summary>
        /// Maps a CellBorderStyle to its XML style name. None, and any value without a case, leaves
        /// the result null. DoubleThin maps to "double".
        /// </summary>
        private string ParseBorderStyle(CellBorderStyle Style)
        {
            string returnValue = null;

            try
            {
                switch (Style)
                {
                    case CellBorderStyle.Hair:
                        returnValue = "hair";
                        break;
                    case CellBorderStyle.Dotted:
                        returnValue = "dotted";
                        break;
                    case CellBorderStyle.DashDotDot:
                        returnValue = "dashDotDot";
                        break;
                    case CellBorderStyle.DashDot:
                        returnValue = "dashDot";
                        break;
                    case CellBorderStyle.Dashed:
                        returnValue = "dashed";
                        break;
                    case CellBorderStyle.Thin:
                        returnValue = "thin";
                        break;
                    case CellBorderStyle.MediumDashDotDot:
                        returnValue = "mediumDashDotDot";
                        break;
                    case CellBorderStyle.SlantDashDot:
                        returnValue = "slantDashDot";
                        break;
                    case CellBorderStyle.MediumDashDot:
                        returnValue = "mediumDashDot";
                        break;
                    case CellBorderStyle.MediumDashed:
                        returnValue = "mediumDashed";
                        break;
                    case CellBorderStyle.Medium:
                        returnValue = "medium";
                        break;
                    case CellBorderStyle.Thick:
                        returnValue = "thick";
                        break;
                    case CellBorderStyle.DoubleThin:
                        returnValue = "double";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        #endregion
    }

    /// <summary>
    /// One border element with five sides, each a BorderProperties written as a child element named
    /// left, right, top, bottom or diagonal.
    /// </summary>
    public class Border : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        private BorderProperties _left = null;
        private BorderProperties _right = null;
        private BorderProperties _top = null;
        private BorderProperties _bottom = null;
        private BorderProperties _diagonal = null;

        #endregion

        #region . Construct - Destruct .

        /// <summary>
        /// Every side is created up front, so AddBorder and Equals can use them without null
        /// checks. Only the diagonal has its color flag cleared here; the other sides keep whatever
        /// BorderProperties sets by default.
        /// </summary>
        public Border()
        {
            _left = new BorderProperties();
            _right = new BorderProperties();
            _top = new BorderProperties();
            _bottom = new BorderProperties();
            _diagonal = new BorderProperties();
            _diagonal.ColorSpecified = false;
        }

        #endregion

        #region . Xml Functions .

        [XmlElement("left")]
        public BorderProperties Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
            }
        }

        [XmlElement("right")]
        public BorderProperties Right
        {
            get
            {
                return _right;
            }
            set
            {
                _right = value;
            }
        }

        [XmlElement("top")]
        public BorderProperties Top
        {
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }
        }

        [XmlElement("bottom")]
        public BorderProperties Bottom
        {
            get
            {
                return _bottom;
            }
            set
            {
                _bottom = value;
            }
        }

        [XmlElement("diagonal")]
        public BorderProperties Diagonal
        {
            get
            {
                return _diagonal;
            }
            set
            {
                _diagonal = value;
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

        #endregion

        /// <summary>
        /// Compares the sides in the order top, bottom, left, right, diagonal, checking color and
        /// then style for each. The two specified flags must agree. When this side's flag is set,
        /// the other side's value must also be non-empty and equal; when it is clear, the values
        /// are not compared. Once returnValue turns false, the trailing guards skip all later
        /// checks. Example: two tops, both unspecified, holding FFFFFFFF and FF000000 still compare
        /// equal. A null OtherBorder throws, and the catch rethrows.
        /// </summary>
        internal bool Equals(Border OtherBorder)
        {
            bool returnValue = true;

            try
            {
                if (_top.ColorSpecified &&
                    returnValue)
                {
                    if (_top.ColorSpecified != OtherBorder.Top.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Top.Color.BorderColor) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _top.Color.BorderColor != OtherBorder.Top.Color.BorderColor &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_top.ColorSpecified != OtherBorder.Top.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_top.StyleSpecified &&
                    returnValue)
                {
                    if (_top.StyleSpecified != OtherBorder.Top.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Top.Style) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _top.Style != OtherBorder.Top.Style &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_top.StyleSpecified != OtherBorder.Top.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_bottom.ColorSpecified &&
                    returnValue)
                {
                    if (_bottom.ColorSpecified != OtherBorder.Bottom.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Bottom.Color.BorderColor) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _bottom.Color.BorderColor != OtherBorder.Bottom.Color.BorderColor &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_bottom.ColorSpecified != OtherBorder.Bottom.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_bottom.StyleSpecified &&
                    returnValue)
                {
                    if (_bottom.StyleSpecified != OtherBorder.Bottom.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Bottom.Style) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _bottom.Style != OtherBorder.Bottom.Style &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_bottom.StyleSpecified != OtherBorder.Bottom.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }


                if (_left.ColorSpecified &&
                    returnValue)
                {
                    if (_left.ColorSpecified != OtherBorder.Left.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Left.Color.BorderColor) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _left.Color.BorderColor != OtherBorder.Left.Color.BorderColor &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_left.ColorSpecified != OtherBorder.Left.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_left.StyleSpecified &&
                    returnValue)
                {
                    if (_left.StyleSpecified != OtherBorder.Left.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Left.Style) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _left.Style != OtherBorder.Left.Style &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_left.StyleSpecified != OtherBorder.Left.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }


                if (_right.ColorSpecified &&
                    returnValue)
                {
                    if (_right.ColorSpecified != OtherBorder.Right.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Right.Color.BorderColor) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _right.Color.BorderColor != OtherBorder.Right.Color.BorderColor &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_right.ColorSpecified != OtherBorder.Right.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_right.StyleSpecified &&
                    returnValue)
                {
                    if (_right.StyleSpecified != OtherBorder.Right.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Right.Style) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _right.Style != OtherBorder.Right.Style &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_right.StyleSpecified != OtherBorder.Right.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                // The diagonal is compared too. AddBorder never changes it, so for borders built
                // there these checks only compare constructor defaults.
                if (_diagonal.ColorSpecified &&
                    returnValue)
                {
                    if (_diagonal.ColorSpecified != OtherBorder.Diagonal.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Diagonal.Color.BorderColor) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _diagonal.Color.BorderColor != OtherBorder.Diagonal.Color.BorderColor &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_diagonal.ColorSpecified != OtherBorder.Diagonal.ColorSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }

                if (_diagonal.StyleSpecified &&
                    returnValue)
                {
                    if (_diagonal.StyleSpecified != OtherBorder.Diagonal.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        string.IsNullOrEmpty(OtherBorder.Diagonal.Style) &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                    else if (
                        _diagonal.Style != OtherBorder.Diagonal.Style &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
                else
                {
                    if (_diagonal.StyleSpecified != OtherBorder.Diagonal.StyleSpecified &&
                        returnValue)
                    {
                        returnValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                returnValue = false;

                throw ex;
            }

            return returnValue;
        }

        #region . IDisposable .

        /// <summary>
        /// Disposes each non-null side, then sets the flag so later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_left != null)
                {
                    _left.Dispose();
                }

                if (_right != null)
                {
                    _right.Dispose();
                }

                if (_top != null)
                {
                    _top.Dispose();
                }

                if (_bottom != null)
                {
                    _bottom.Dispose();
                }

                if (_diagonal != null)
                {
                    _diagonal.Dispose();
                }

                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
