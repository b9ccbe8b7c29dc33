/*
 * Models a style color whose only serialized data is the rgb attribute taken from Value, plus a
 * disposal flag that is not written.
 */
#region NameSpaces

using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Colors
{
    public class Color : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        /// <summary>
        /// Left null by default; XmlSerializer omits an attribute whose string value is null, so a
        /// new Color writes no rgb attribute.
        /// </summary>
        private string _value = null;

        #endregion

        #region Construction

        public Color()
        {

        }

        #endregion

        #region Public Properties

        [XmlAttribute("rgb")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }// Value

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion

        #region Helper Methods

        public void Dispose()
        {
            // Guards the flag so repeated Dispose calls change nothing after the first.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }

        #endregion
    }// Color
}
