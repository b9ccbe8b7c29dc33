/*
 * Describes one font property of a differential format as an element with optional val and rgb
 * attributes. XmlSerializer pairs Value with ValueSpecified and Color with ColorSpecified by name,
 * and writes each attribute only while its flag is true. Both flags start false, so a caller must
 * set the string and its flag together for the attribute to appear. The flags and IsDisposed are
 * kept out of the XML by XmlIgnore. Dispose marks the instance disposed once.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS
{
    public class DXFFontProperties : IDisposable
    {
        #region Private Vars
        private bool _isDisposed = false;

        private string _value = null;
        /// <summary>
        /// False by default, so the val attribute is left out until a caller sets this to true;
        /// setting Value alone does not emit it.
        /// </summary>
        private bool _valueSpecified = false;
        private string _color = null;
        /// <summary>
        /// Same pairing for the rgb attribute: Color stays out of the XML until this is true.
        /// </summary>
        private bool _colorSpecified = false;
        #endregion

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
        #region ValueSpecified
        [XmlIgnore]
        public bool ValueSpecified
        {
            get
            {
                return _valueSpecified;
            }
            set
            {
                _valueSpecified = value;
            }
        }
        #endregion
        #region Value
        [XmlAttribute("val")]
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        #endregion
        #region ColorSpecified
        [XmlIgnore]
        public bool ColorSpecified
        {
            get
            {
                return _colorSpecified;
            }
            set
            {
                _colorSpecified = value;
            }
        }
        #endregion
        #region Color
        [XmlAttribute("rgb")]
        public string Color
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
        #endregion

        #region Public Functionality
        /// <summary>
        /// Disposes of the class
        /// </summary>
        public void Dispose()
        {
            // Guarded, so repeated Dispose calls change nothing after the first.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
        #endregion
    }
}
