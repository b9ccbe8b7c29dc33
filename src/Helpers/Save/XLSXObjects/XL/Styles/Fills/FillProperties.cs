/*
 * Holds a fill color written as an indexed attribute, an rgb attribute or both, with -1 and null
 * marking each as absent. The two Specified properties are computed from those values, and their
 * setters discard any input.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills
{
    [Serializable()]
    public class FillProperties : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        /// <summary>
        /// -1 means not set. Any other value, including 0 and other negative numbers, makes
        /// IndexedSpecified true.
        /// </summary>
        private int _indexed = -1;
        private string _color = null;

        #endregion

        #region . Xml Attributes .

        [XmlIgnore]
        public bool IndexedSpecified
        {
            get
            {
                return (_indexed != -1);
            }
            set
            {
                
            }
        }

        [XmlAttribute("indexed")]
        public int Indexed
        {
            get
            {
                return _indexed;
            }
            set
            {
                _indexed = value;
            }
        }

        [XmlIgnore]
        public bool ColorSpecified
        {
            get
            {
                // Only null counts as absent; an empty string is still reported as specified.
                return (_color != null);
            }
            set
            {

            }
        }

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

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
