/*
 * Models one fill of the style sheet and tests two fills for equality. XmlSerializer writes the
 * patternFill and gradientFill children only when their Specified flags are true, so a caller must
 * set the flag of the child it filled; with both flags true, both children are written. Equals
 * first compares the flags, then only the child they select.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills
{
    /// <summary>
    /// One fill entry, written as the fill element holding either a patternFill or a gradientFill
    /// child; the Specified flags choose which one is written.
    /// </summary>
    [Serializable()]
    public class Fill : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        private bool _patternFillSpecified = false;
        private PatternFill _patternFill = null;
        private bool _gradientFillSpecified = false;
        private GradientFill _gradientFill = null;

        #endregion

        #region . Construct - Destruct .

        /// <summary>
        /// Both children are created up front so callers can fill either one without null checks.
        /// </summary>
        public Fill()
        {
            _patternFill = new PatternFill();
            _gradientFill = new GradientFill();
        }

        #endregion

        #region . Xml Functions .

        [XmlIgnore]
        public bool PatternFillSpecified
        {
            get
            {
                return _patternFillSpecified;
            }
            set
            {
                _patternFillSpecified = value;
            }
        }

        [XmlElement("patternFill")]
        public PatternFill PatternFill
        {
            get
            {
                return _patternFill;
            }
            set
            {
                _patternFill = value;
            }
        }

        [XmlIgnore]
        public bool GradientFillSpecified
        {
            get
            {
                return _gradientFillSpecified;
            }
            set
            {
                _gradientFillSpecified = value;
            }
        }

        [XmlElement("gradientFill")]
        public GradientFill GradientFill
        {
            get
            {
                return _gradientFill;
            }
            set
            {
                _gradientFill = value;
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
        /// Both sides must agree on which child is specified; a specified child must then hold the
        /// same values. The gradient is compared on its type, degree, edges and stops.
        /// </summary>
        internal bool Equals(Fill OtherFill)
        {
            bool returnValue = true;

            try
            {
                // A mismatch on either flag makes returnValue false, which skips the child checks
                // below; for example, a pattern fill compared with a gradient fill is unequal
                // without any values being read. A null OtherFill throws NullReferenceException
                // here.
                if (_patternFillSpecified != OtherFill.PatternFillSpecified ||
                    _gradientFillSpecified != OtherFill.GradientFillSpecified)
                {
                    returnValue = false;
                }

                // The pattern comparison is delegated to PatternFill.Equals.
                if (_patternFillSpecified && returnValue)
                {
                    returnValue = _patternFill.Equals(OtherFill.PatternFill);
                }

                if (_gradientFillSpecified && returnValue)
                {
                    GradientFill other = OtherFill.GradientFill;

                    // Type and Degree are compared even when their flags are false, while the four
                    // edges are compared only when both sides specify them. Two fills with Left
                    // 0.2 and 0.5 but LeftSpecified false on both therefore still match.
                    if (_gradientFill.TypeSpecified != other.TypeSpecified ||
                        _gradientFill.Type != other.Type ||
                        _gradientFill.DegreeSpecified != other.DegreeSpecified ||
                        _gradientFill.Degree != other.Degree ||
                        _gradientFill.LeftSpecified != other.LeftSpecified ||
                        (_gradientFill.LeftSpecified && _gradientFill.Left != other.Left) ||
                        _gradientFill.RightSpecified != other.RightSpecified ||
                        (_gradientFill.RightSpecified && _gradientFill.Right != other.Right) ||
                        _gradientFill.TopSpecified != other.TopSpecified ||
                        (_gradientFill.TopSpecified && _gradientFill.Top != other.Top) ||
                        _gradientFill.BottomSpecified != other.BottomSpecified ||
                        (_gradientFill.BottomSpecified && _gradientFill.Bottom != other.Bottom) ||
                        _gradientFill.Stop.Count != other.Stop.Count)
                    {
                        returnValue = false;
                    }

                    // The stop counts are known to match here, because a count difference already
                    // set returnValue false. Stops are compared pairwise in list order, so the
                    // same stops in a different order count as different, and the loop ends at the
                    // first mismatch.
                    for (int i = 0; i < _gradientFill.Stop.Count && returnValue; i++)
                    {
                        // Each stop's colour is compared only on its Color and Indexed values.
                        if (_gradientFill.Stop[i].Position != other.Stop[i].Position ||
                            _gradientFill.Stop[i].Color.Color != other.Stop[i].Color.Color ||
                            _gradientFill.Stop[i].Color.Indexed != other.Stop[i].Color.Indexed)
                        {
                            returnValue = false;
                        }
                    }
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
        /// Each child is disposed only if it is non-null, since either may have been replaced with
        /// null through its setter.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_patternFill != null)
                {
                    _patternFill.Dispose();
                }

                if (_gradientFill != null)
                {
                    _gradientFill.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
