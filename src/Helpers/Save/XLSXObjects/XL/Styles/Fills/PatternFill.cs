/*
 * Describes a pattern fill and its two colours for XmlSerializer and compares two pattern fills.
 * PatternTypeSpecified is derived from the value, while the colour flags are set by callers. A
 * colour is written only when its flag is true, even if its values were filled in. Equals weighs
 * the colour values only under the same flags that control output.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills
{
    /// <summary>
    /// The patternFill element: a patternType attribute with optional fgColor and bgColor
    /// children, written in that order.
    /// </summary>
    [Serializable()]
    public class PatternFill : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        /// <summary>
        /// Null means no patternType attribute is written; any non-null string is written as given.
        /// </summary>
        private string _patternType = null;
        private bool _fgColorSpecified = false;
        private FillProperties _fgColor = null;
        private bool _bgColorSpecified = false;
        private FillProperties _bgColor = null;

        #endregion

        #region . Construct - Destruct .

        /// <summary>
        /// Both colours are created up front so callers can set them without null checks.
        /// </summary>
        public PatternFill()
        {
            _fgColor = new FillProperties();
            _bgColor = new FillProperties();
        }

        #endregion

        #region . Xml Functions .

        /// <summary>
        /// patternType is left out while it is null. The flag follows the value, and the empty
        /// setter ignores input.
        /// </summary>
        [XmlIgnore]
        public bool PatternTypeSpecified
        {
            get
            {
                return (_patternType != null);
            }
            // XmlSerializer may assign Specified properties while reading, and the empty body
            // keeps the flag tied to PatternType.
            set
            {

            }
        }

        [XmlAttribute("patternType")]
        public string PatternType
        {
            get
            {
                return _patternType;
            }
            set
            {
                _patternType = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a new PatternFill writes no fgColor even though the object exists.
        /// </summary>
        [XmlIgnore]
        public bool FgColorSpecified
        {
            get
            {
                return _fgColorSpecified;
            }
            set
            {
                _fgColorSpecified = value;
            }
        }

        [XmlElement("fgColor")]
        public FillProperties FgColor
        {
            get
            {
                return _fgColor;
            }
            set
            {
                _fgColor = value;
            }
        }

        [XmlIgnore]
        public bool BgColorSpecified
        {
            get
            {
                return _bgColorSpecified;
            }
            set
            {
                _bgColorSpecified = value;
            }
        }

        [XmlElement("bgColor")]
        public FillProperties BgColor
        {
            get
            {
                return _bgColor;
            }
            set
            {
                _bgColor = value;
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
        /// Compares the pattern type and, for each colour, its flag and, when set, its rgb and
        /// indexed values.
        /// </summary>
        internal bool Equals(PatternFill OtherPatternFill)
        {
            bool returnValue = true;

            try
            {
                // Pattern types compare with string equality, so two unset (null) types match; any
                // mismatch in the type or either flag ends the comparison.
                if (_patternType != OtherPatternFill.PatternType ||
                    _fgColorSpecified != OtherPatternFill.FgColorSpecified ||
                    _bgColorSpecified != OtherPatternFill.BgColorSpecified)
                {
                    returnValue = false;
                }

                // For example, two fills of type "solid" with FgColorSpecified false on both still
                // compare equal when their fgColor rgb strings differ.
                if (_fgColorSpecified && returnValue &&
                    (_fgColor.Color != OtherPatternFill.FgColor.Color ||
                     _fgColor.Indexed != OtherPatternFill.FgColor.Indexed))
                {
                    returnValue = false;
                }

                if (_bgColorSpecified && returnValue &&
                    (_bgColor.Color != OtherPatternFill.BgColor.Color ||
                     _bgColor.Indexed != OtherPatternFill.BgColor.Indexed))
                {
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        #region . IDisposable .

        /// <summary>
        /// Each colour is disposed only if it is non-null, since either may have been replaced with
        /// null through its setter.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_fgColor != null)
                {
                    _fgColor.Dispose();
                }

                if (_bgColor != null)
                {
                    _bgColor.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
