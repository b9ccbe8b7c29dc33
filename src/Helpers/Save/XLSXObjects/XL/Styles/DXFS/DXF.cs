/*
 * Describes one differential format for the styles part, with optional font, number format, fill
 * and border children. XmlSerializer writes each child only when its matching Specified property
 * is true. The constructor creates all four children, so they are non-null unless replaced, and
 * the flags alone decide what is serialized. Internal sheet, row and cell IDs are never
 * serialized; they only narrow the Equals comparison.
 */
#region NameSpaces

using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fonts;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Borders;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.NumFmts;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.CellXfs;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS
{
    public class DXF : IDisposable
    {
        #region Members

        private bool _isDisposed = false;

        /// <summary>
        /// Defaults to false, so a new DXF writes no numFmt element until NumFmtSpecified is set;
        /// the fill and border flags below work the same way.
        /// </summary>
        private bool _numFmtSpecified = false;

        private DXFFont _font = null;

        private NumFmt _numFmt = null;

        private bool _fillSpecified = false;

        private Fill _fill = null;

        private bool _borderSpecified = false;

        private Border _border = null;

        /// <summary>
        /// XmlSerializer ignores these internal IDs. A value of -1 leaves an ID out of Equals, and
        /// it also skips the IDs below it in the order sheet, row, cell.
        /// </summary>
        private int _spreadSheetID = -1;

        private int _rowID = -1;

        private int _cellID = -1;

        #endregion

        #region Construction

        public DXF()
        {
            _numFmt = new NumFmt();
            _fill = new Fill();
            _border = new Border();
            _font = new DXFFont();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// XmlSerializer treats a bool named after a member plus Specified as the switch for
        /// writing that member. Here the value comes from the font's own ShouldAppear, so the
        /// DXFFont decides whether the font element is written.
        /// </summary>
        [XmlIgnore]
        public bool FontSpecified
        {
            get
            {
                return _font.ShouldAppear;
            }// get
            set
            {

            }// set
        }// FontSpecified

        [XmlElement("font")]
        public DXFFont Font
        {
            get
            {
                return _font;
            }// get
            set
            {
                _font = value;
            }// set
        }// Font

        [XmlIgnore]
        public bool NumFmtSpecified
        {
            get
            {
                return _numFmtSpecified;
            }// get
            set
            {
                _numFmtSpecified = value;
            }// set
        }// NumFmtSpecified

        [XmlElement("numFmt")]
        public NumFmt NumFmt
        {
            get
            {
                return _numFmt;
            }// get
            set
            {
                _numFmt = value;
            }// set
        }// NumFmt

        [XmlIgnore]
        public bool FillSpecified
        {
            get
            {
                return _fillSpecified;
            }// get
            set
            {
                _fillSpecified = value;
            }// set
        }// FillSpecified

        [XmlElement("fill")]
        public Fill Fill
        {
            get
            {
                return _fill;
            }// get
            set
            {
                _fill = value;
            }// set
        }// Fill

        [XmlIgnore]
        public bool BorderSpecified
        {
            get
            {
                return _borderSpecified;
            }// get
            set
            {
                _borderSpecified = value;
            }// set
        }// BorderSpecified

        [XmlElement("border")]
        public Border Border
        {
            get
            {
                return _border;
            }// get
            set
            {
                _border = value;
            }// set
        }// Border

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }// get
        }// IsDisposed

        internal int SpreadSheetID
        {
            get { return _spreadSheetID; }
            set { _spreadSheetID = value; }
        }

        internal int RowID
        {
            get { return _rowID; }
            set { _rowID = value; }
        }

        internal int CellID
        {
            get { return _cellID; }
            set { _cellID = value; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Compares this format with OtherDXF, first by location IDs and then by each of the four
        /// parts. A part matches when both sides leave it unspecified, or when both specify it and
        /// its Equals holds. The location checks read only this instance's IDs, so the result
        /// depends on which side makes the call. For example, with this at sheet 2, row -1 and the
        /// other at sheet 2, row 5, rows are never compared. The reverse call compares 5 with -1
        /// and returns false.
        /// </summary>
        internal bool Equals(DXF OtherDXF)
        {
            bool Result = true;

            try
            {
                // Each nested check runs only if the one above it passed: a sheet mismatch stops
                // the chain, and a -1 at any level skips the levels below it. A null OtherDXF
                // raises an exception either here or at the first part check.
                if (SpreadSheetID > -1 && Result)
                {
                    if (SpreadSheetID != OtherDXF.SpreadSheetID && Result)
                    {
                        Result = false;
                    }// if
                    else
                    {
                        if (RowID > -1 && Result)
                        {
                            if (RowID != OtherDXF.RowID && Result)
                            {
                                Result = false;
                            }// if
                            else
                            {
                                if (CellID > -1 && Result)
                                {
                                    if (CellID != OtherDXF.CellID && Result)
                                    {
                                        Result = false;
                                    }// if
                                }// if (CellID > -1)
                            }// else
                        }// if (RowID > -1)
                    }// else
                }// if (SpreadSheetID > -1 && Result)

                // The Specified flags must agree. Only when this side specifies the font are the
                // DXFFont values compared, so two formats with no font match whatever their font
                // objects hold.
                if (FontSpecified && Result)
                {
                    if (FontSpecified != OtherDXF.FontSpecified && Result)
                    {
                        Result = false;
                    }// if
                    if (!_font.Equals(OtherDXF.Font) && Result)
                    {
                        Result = false;
                    }// if
                }// if (FontSpecified && Result)
                else
                {
                    if (FontSpecified != OtherDXF.FontSpecified && Result)
                    {
                        Result = false;
                    }// if
                }// else

                // Number format, border and fill follow the same pattern as the font, with the
                // Specified flags read from the fields.
                if (_numFmtSpecified && Result)
                {
                    if (_numFmtSpecified != OtherDXF.NumFmtSpecified && Result)
                    {
                        Result = false;
                    }// if
                    if (!_numFmt.Equals(OtherDXF.NumFmt) && Result)
                    {
                        Result = false;
                    }// if
                }// if (_numFmtSpecified && Result)
                else
                {
                    if (_numFmtSpecified != OtherDXF.NumFmtSpecified && Result)
                    {
                        Result = false;
                    }// if
                }// else

                if (_borderSpecified && Result)
                {
                    if (_borderSpecified != OtherDXF.BorderSpecified && Result)
                    {
                        Result = false;
                    }// if
                    if (!_border.Equals(OtherDXF.Border) && Result)
                    {
                        Result = false;
                    }// if
                }// if (_borderSpecified && Result)
                else
                {
                    if (_borderSpecified != OtherDXF.BorderSpecified && Result)
                    {
                        Result = false;
                    }// if
                }// else

                if (_fillSpecified && Result)
                {
                    if (_fillSpecified != OtherDXF.FillSpecified && Result)
                    {
                        Result = false;
                    }// if
                    if (!_fill.Equals(OtherDXF.Fill) && Result)
                    {
                        Result = false;
                    }// if
                }// if (_fillSpecified && Result)
                else
                {
                    if (_fillSpecified != OtherDXF.FillSpecified && Result)
                    {
                        Result = false;
                    }// if
                }// else
            }// try
            catch (Exception e)
            {
                Result = false;

                throw e;
            }// catch

            // Reached only when no exception was thrown; true means every check above passed.
            return Result;
        }//Equals

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Only the flag changes; the font, number format, fill and border children are not
                // disposed here.
                GC.SuppressFinalize(this);

                _isDisposed = true;
            }// if
        }// Dispose

        #endregion
    }// DXF
}// MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS
