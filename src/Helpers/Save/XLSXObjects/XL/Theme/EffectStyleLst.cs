/*
 * Models the DrawingML effectStyleLst element, written as one effectStyle child per item in a list
 * that starts empty. Dispose disposes every style in the list the first time only.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    [XmlRoot("effectStyleLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main",
    IsNullable = false)]
    public class EffectStyleLst : IDisposable
    {
        private bool _isDisposed = false;
        private List<EffectStyle> _effectStyle = null;

        public EffectStyleLst()
        {
            _effectStyle = new List<EffectStyle>();
        }

        /// <summary>
        /// The list is written in order, one effectStyle element per item.
        /// </summary>
        [XmlElement("effectStyle", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<EffectStyle> EffectStyle
        {
            get
            {
                return _effectStyle;
            }
            set
            {
                _effectStyle = value;
            }
        }

        #region IDisposable Members

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// The list is read directly, so EffectStyle must still be a list here.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                foreach (EffectStyle effectStyle in _effectStyle)
                {
                    effectStyle.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
