/*
 * Models a cell format record (xf) and its alignment for the styles part, written by
 * XmlSerializer. XF stores indexes into the number-format, font, fill, border and cell-style lists
 * and derives each apply attribute from them instead of storing it. The derived properties have
 * empty setters, which keeps them read/write for the serializer while discarding assigned values.
 * Alignment writes horizontal and vertical only when they differ from left and bottom, and XF's
 * AlignmentSpecified and ApplyAlignment follow from that. Equals compares two records field by
 * field, alignment included.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellXfs
{
    public class XF : IDisposable
    {
        #region Private Variables
        private bool _isDisposed = false;
        /// <summary>
        /// The indexes start at 0. A zero numFmtId, fillId or borderId gives an apply value of 0,
        /// so that apply attribute is left out.
        /// </summary>
        private int _numFmtId = 0;
        private int _fontId = 0;
        private int _fillId = 0;
        private int _borderId = 0;
        private int _xfId = 0;
        /// <summary>
        /// Created in the constructor. AlignmentSpecified and Equals dereference it without a null
        /// check, so it must not be set to null.
        /// </summary>
        private Alignment _alignment = null;
        #endregion
      
        #region Public Properties
        [XmlAttribute("numFmtId")]
        public int NumFmtId
        {
            get
            {
                return _numFmtId;
            }
            set
            {
                _numFmtId = value;
            }
        }
        [XmlAttribute("fontId")]
        public int FontId
        {
            get
            {
                return _fontId;
            }
            set
            {
                _fontId = value;
            }
        }
        [XmlAttribute("fillId")]
        public int FillId
        {
            get
            {
                return _fillId;
            }
            set
            {
                _fillId = value;
            }
        }
        [XmlAttribute("borderId")]
        public int BorderId
        {
            get
            {
                return _borderId;
            }
            set
            {
                _borderId = value;
            }
        }
        [XmlAttribute("xfId")]
        public int XfId
        {
            get
            {
                return _xfId;
            }
            set
            {
                _xfId = value;
            }
        }

        /// <summary>
        /// True when either alignment axis differs from its default. This decides whether the
        /// alignment element is written and also sets the applyAlignment value; assigned values are
        /// ignored.
        /// </summary>
        [XmlIgnore()]
        public bool AlignmentSpecified
        {
            get
            {
                bool bRtn = false;
                if (this._alignment.HorizontalSpecified || this._alignment.VerticalSpecified)
                    bRtn = true;
                return bRtn;
            }
            set
            {
            }
        }
        [XmlElement("alignment")]
        public Alignment Alignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                _alignment = value;
            }
        }
        #region Apply Elements
        /// <summary>
        /// Paired with ApplyNumberFormat, so that attribute is written only when its value would be
        /// 1.
        /// </summary>
        [XmlIgnore()]
        public bool ApplyNumberFormatSpecified
        {
            get
            {
                return (this.ApplyNumberFormat > 0);
            }
            set
            {
            }
        }
        /// <summary>
        /// Derived from NumFmtId. For example, NumFmtId 14 gives 1 and the attribute appears, while
        /// NumFmtId 0 gives 0 and ApplyNumberFormatSpecified drops the attribute.
        /// </summary>
        [XmlAttribute("applyNumberFormat")]
        public short ApplyNumberFormat
        {
            get
            {
                short sRtn = 0;
                if (_numFmtId > 0)
                    sRtn = 1;
                return sRtn;
            }
            set
            {
            }
        }
        /// <summary>
        /// Constant 1 with no Specified companion, so applyFont="1" is written on every record
        /// whatever FontId holds.
        /// </summary>
        [XmlAttribute("applyFont")]
        public short ApplyFont
        {
            get
            {
                return 1;
            }
            set
            {
            }
        }
        [XmlIgnore()]
        public bool ApplyFillSpecified
        {
            get
            {
                return (this.ApplyFill > 0);
            }
            set
            {
            }
        }
        /// <summary>
        /// Same rule as ApplyNumberFormat, keyed on FillId &gt; 0; a negative id also yields 0.
        /// </summary>
        [XmlAttribute("applyFill")]
        public short ApplyFill
        {
            get
            {
                short sRtn = 0;
                if (_fillId > 0)
                    sRtn = 1;
                return sRtn;
            }
            set
            {
            }
        }
        [XmlIgnore()]
        public bool ApplyBorderSpecified
        {
            get
            {
                return (this.ApplyBorder > 0);
            }
            set
            {
            }
        }
        /// <summary>
        /// Keyed on BorderId &gt; 0, in the same way as ApplyFill.
        /// </summary>
        [XmlAttribute("applyBorder")]
        public short ApplyBorder
        {
            get
            {
                short sRtn = 0;
                if (_borderId  > 0)
                    sRtn = 1;
                return sRtn;
            }
            set
            {
            }
        }
        [XmlIgnore()]
        public bool ApplyAlignmentSpecified
        {
            get
            {
                return (this.ApplyAlignment > 0);
            }
            set
            {
            }
        }
        /// <summary>
        /// 1 exactly when AlignmentSpecified. For example, Horizontal "center" with the default
        /// vertical gives 1, while both defaults give 0 and the attribute is omitted.
        /// </summary>
        [XmlAttribute("applyAlignment")]
        public short ApplyAlignment
        {
            get
            {
                short sRtn = 0;
                if (this.AlignmentSpecified)
                    sRtn = 1;
                return sRtn;
            }
            set
            {
            }
        }
        #endregion
        #endregion

        #region Public Functions
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Returns true only when all five indexes match and both alignment axes match. An axis is
        /// equal if both sides are at its default; otherwise the strings must be identical. Once
        /// bRtn is false, no later check sets it back. The apply values are not compared because
        /// they follow from the fields already compared. A null OtherXF or a null Alignment on
        /// either side throws, and the exception is rethrown.
        /// </summary>
        internal bool Equals(XF OtherXF)
        {
            bool bRtn = true;
            try
            {
                if (_borderId != OtherXF.BorderId && bRtn) bRtn = false;
                if (_fillId != OtherXF.FillId && bRtn) bRtn = false;
                if (_fontId != OtherXF.FontId && bRtn) bRtn = false;
                if (_numFmtId != OtherXF.NumFmtId && bRtn) bRtn = false;
                if (_xfId != OtherXF.XfId && bRtn) bRtn = false;
                if (this._alignment.HorizontalSpecified != OtherXF.Alignment.HorizontalSpecified && bRtn)
                {
                    bRtn = false;
                }
                else
                {
                    // Example: this side "center", other side "left". The Specified flags differ
                    // (true against false), so the first branch makes the records unequal before
                    // any string comparison.
                    if (this._alignment.HorizontalSpecified && bRtn)
                        if (this._alignment.Horizontal != OtherXF.Alignment.Horizontal)
                            bRtn = false;
                }
                if (this._alignment.VerticalSpecified != OtherXF.Alignment.VerticalSpecified && bRtn)
                {
                    bRtn = false;
                }
                else
                {
                    if (this._alignment.VerticalSpecified && bRtn)
                        if (this._alignment.Vertical != OtherXF.Alignment.Vertical)
                            bRtn = false;
                }
            }
            catch (Exception exc)
            {
                bRtn = false;
                throw exc;
            }
            return bRtn;
        }

        /// <summary>
        /// Disposes the owned Alignment first, then marks this record disposed; a second call does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._alignment != null)
                {
                    this._alignment.Dispose();
                }
                _isDisposed = true;

                GC.ReRegisterForFinalize(this);
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Starts with a default Alignment (left, bottom), so a fresh record writes no alignment
        /// element and no applyAlignment attribute.
        /// </summary>
        public XF()
        {
            //Constructor
            _alignment = new Alignment();
        }
        #endregion
    }

    public class Alignment : IDisposable
    {
        #region Private Variables
        private bool _isDisposed = false;
        /// <summary>
        /// The Specified flags compare against these defaults by ordinal string equality, so "Left"
        /// counts as specified.
        /// </summary>
        private string _horizontal = "left";
        private string _vertical = "bottom";
        #endregion

        #region Public Properties
        [XmlIgnore()]
        public bool HorizontalSpecified
        {
            get
            {
                // A null value also counts as specified, because null differs from "left".
                return (_horizontal != "left");
            }
            set
            {
            }
        }
        [XmlAttribute("horizontal")]
        public string Horizontal
        {
            get
            {
                return _horizontal;
            }
            set
            {
                _horizontal = value;
            }
        }
        [XmlIgnore()]
        public bool VerticalSpecified
        {
            get
            {
                return (_vertical != "bottom");
            }
            set
            {
            }
        }
        [XmlAttribute("vertical")]
        public string Vertical
        {
            get
            {
                return _vertical;
            }
            set
            {
                _vertical = value;
            }
        }
        #endregion
        #region Public Functions
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Only sets the flag, and only once; Alignment holds nothing else to release.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                _isDisposed = true;

                GC.ReRegisterForFinalize(this);
            }
        }
        #endregion
    }
}
