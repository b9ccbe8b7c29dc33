/*
 * Holds the font part of a differential format as three DXFFontProperties children for bold,
 * italic and strike, each paired with a bool flag. XmlSerializer's convention of a public bool
 * property named after a member plus "Specified" decides whether that child is written at all.
 * ShouldAppear reports whether the font has anything to write. Equals compares two fonts through
 * the same flags before looking at any values, and Dispose releases the three children.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS
{
    /// <summary>
    /// Font part of a differential format: the b, i and strike elements, in that order, each
    /// written only while its Specified flag is true.
    /// </summary>
    public class DXFFont : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;

        /// <summary>
        /// All three flags start false, so a new font writes an empty font element until a caller
        /// raises a flag.
        /// </summary>
        private bool _boldSpecified = false;
        private DXFFontProperties _bold = null;
        private bool _italicSpecified = false;
        private DXFFontProperties _italic = null;
        private bool _strikeSpecified = false;
        private DXFFontProperties _strike = null;
        #endregion

        /// <summary>
        /// The three properties are created up front so callers can set them without null checks.
        /// </summary>
        public DXFFont()
        {
            // The children exist whether or not their flags are set, so a value can be filled in
            // before or after the flag is raised.
            _bold = new DXFFontProperties();
            _italic = new DXFFontProperties();
            _strike = new DXFFontProperties();
        }

        #region Public Properties
        #region IsDisposed
        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
        #endregion
        #region ShouldAppear
        /// <summary>
        /// True when at least one of b, i or strike is to be written, i.e. when the font element
        /// has any content.
        /// </summary>
        [XmlIgnore]
        public bool ShouldAppear
        {
            get
            {
                return (_boldSpecified || _italicSpecified || _strikeSpecified);
            }
        }
        #endregion
        #region Bold
        [XmlIgnore]
        public bool BoldSpecified
        {
            get
            {
                return _boldSpecified;
            }
            set
            {
                // Raising or lowering the flag leaves _bold as it is, so a value set earlier is
                // kept while the flag is off.
                _boldSpecified = value;
            }
        }

        [XmlElement("b")]
        public DXFFontProperties Bold
        {
            get
            {
                return _bold;
            }
            set
            {
                // A null assigned here is skipped by Dispose, which checks each child for null
                // first.
                _bold = value;
            }
        }
        #endregion
        #region Italic
        [XmlIgnore]
        public bool ItalicSpecified
        {
            get
            {
                return _italicSpecified;
            }
            set
            {
                _italicSpecified = value;
            }
        }

        [XmlElement("i")]
        public DXFFontProperties Italic
        {
            get
            {
                return _italic;
            }
            set
            {
                _italic = value;
            }
        }
        #endregion
        #region Strike
        [XmlIgnore]
        public bool StrikeSpecified
        {
            get
            {
                return _strikeSpecified;
            }
            set
            {
                _strikeSpecified = value;
            }
        }

        [XmlElement("strike")]
        public DXFFontProperties Strike
        {
            get
            {
                return _strike;
            }
            set
            {
                _strike = value;
            }
        }
        #endregion
        #endregion

        #region Public Functionality
        /// <summary>
        /// Both fonts must agree on each flag; for a set flag the written value must match too.
        /// </summary>
        internal bool Equals(DXFFont OtherFont)
        {
            // Starts true, and each check below can only clear it; once it is false, the later
            // checks are skipped because each begins with Result.
            bool Result = true;

            try
            {
                // For example, with bold set on this font and bold plus italic set on OtherFont,
                // the flags differ, so the result is false before any value is looked at. A null
                // OtherFont throws NullReferenceException here.
                if (_boldSpecified != OtherFont.BoldSpecified ||
                    _italicSpecified != OtherFont.ItalicSpecified ||
                    _strikeSpecified != OtherFont.StrikeSpecified)
                {
                    Result = false;
                }

                // Values are compared only for a set flag, since only then is the child written.
                // Two fonts with italic off but different italic values still count as equal.
                // Within a set child, differing ValueSpecified flags make the fonts unequal, and
                // Value is compared only when both have it specified.
                if (Result && _boldSpecified &&
                    (_bold.ValueSpecified != OtherFont.Bold.ValueSpecified ||
                     (_bold.ValueSpecified && _bold.Value != OtherFont.Bold.Value)))
                {
                    Result = false;
                }

                if (Result && _italicSpecified &&
                    (_italic.ValueSpecified != OtherFont.Italic.ValueSpecified ||
                     (_italic.ValueSpecified && _italic.Value != OtherFont.Italic.Value)))
                {
                    Result = false;
                }

                if (Result && _strikeSpecified &&
                    (_strike.ValueSpecified != OtherFont.Strike.ValueSpecified ||
                     (_strike.ValueSpecified && _strike.Value != OtherFont.Strike.Value)))
                {
                    Result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Result;
        }

        /// <summary>
        /// Disposes the three properties once. Repeat calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_bold != null) { _bold.Dispose(); }
                if (_italic != null) { _italic.Dispose(); }
                if (_strike != null) { _strike.Dispose(); }

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
        #endregion
    }
}
