/*
 * Models one gradient stop of a fill, written by XmlSerializer as an element with a position
 * attribute and a child color element. The constructor creates the color object, the stop owns it,
 * and Dispose releases it before marking the stop disposed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills
{
    [Serializable()]
    public class Stop : IDisposable
    {
        #region Private Variables
        private bool _isDisposed = false;
        /// <summary>
        /// Written as a double attribute; no range is enforced here.
        /// </summary>
        private double _position = 0;
        /// <summary>
        /// Non-null from construction, so a color element is written unless a caller assigns null;
        /// Dispose checks for null before releasing it.
        /// </summary>
        private FillProperties _color = null;
        #endregion

        #region Public Properties
        [XmlAttribute("position")]
        public double Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        [XmlElement("color")]
        public FillProperties Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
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
        /// Releases the color first, then sets the flag; repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._color != null)
                {
                    this._color.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
        #endregion

        #region Constructor
        public Stop()
        {
            //Constructor
            _color = new FillProperties();
        }
        #endregion
    }
}
