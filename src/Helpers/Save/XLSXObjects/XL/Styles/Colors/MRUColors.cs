/*
 * Holds the colour list behind mruColors; XmlSerializer writes each Color item as a color element,
 * and an empty list gives an mruColors element with no children.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Colors
{
    /// <summary>
    /// The mruColors element: the list of most-recently-used colours, one color element each.
    /// </summary>
    public class MRUColors : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        private List<Color> _color = null;

        #endregion

        #region Construction

        public MRUColors()
        {
            // The list exists from construction, so Colors.AddColors can call Exists and Add on it
            // directly.
            _color = new List<Color>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Items are written directly as color children, without an extra wrapper element.
        /// </summary>
        [XmlElement("color")]
        public List<Color> Color
        {
            get { return _color; }
            set { _color = value; }
        }// Color

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Disposes each Color in the list but keeps the list itself, so the items stay reachable
        /// after they are disposed.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_color != null)
                {
                    foreach (Color item in _color)
                    {
                        item.Dispose();
                    }
                }

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }

        #endregion
    }// MRUColors
}
