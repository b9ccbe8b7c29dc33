/*
 * Holds the color settings of a style being loaded: an RGB color that starts as opaque white, a
 * theme color ID that starts at -1, and an optional tint that stays null until set. The object
 * carries no behavior beyond these values and a disposed flag.
 */
using System;
using System.Drawing;

namespace MireRex.Library.Spread.Helpers.Load.Style {

    internal class StyleColorConstants {

        #region  Declares 
            /// <summary>
            /// Color.FromArgb with three arguments sets alpha to 255, so the default color is fully
            /// opaque.
            /// </summary>
            private Color _color=Color.FromArgb(255,255,255);
            private bool _isDisposed=false;
            private int _themeColorID=-1;
            private decimal? _tint=null;
        #endregion
        #region  Serializable Properties
            public Color Color {
                get {
                    return _color;
                }
                set {
                    _color = value;
                }
            }
            internal bool IsDisposed {
                get {
                    return _isDisposed;
                }
            }

            public int ThemeColorID {
                get {
                    return _themeColorID;
                }
                set {
                    _themeColorID = value;
                }
            }

            public decimal? TINT {
                get {
                    return _tint;
                }
                set {
                    _tint = value;
                }
            }
        #endregion
        #region  Public Methods 
            internal void Dispose() {
                if (!_isDisposed) {
                    GC.SuppressFinalize(this);
                    _isDisposed = true;
                }
            }
        #endregion
    }
}
