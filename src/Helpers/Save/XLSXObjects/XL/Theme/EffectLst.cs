/*
 * Models the DrawingML effectLst element, written as zero or more outerShdw children taken from a
 * list that starts empty. Dispose disposes each shadow in the list, and later calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    [XmlRoot("effectLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main",
    IsNullable = false)]
    public class EffectLst : IDisposable
    {
        private bool _isDisposed = false;
        private List<OuterShdw> _outerShdw = null;

        public EffectLst()
        {
            _outerShdw = new List<OuterShdw>();
        }

        /// <summary>
        /// Each item is written as its own outerShdw element; an empty list writes none.
        /// </summary>
        [XmlElement("outerShdw", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<OuterShdw> OuterShdw
        {
            get
            {
                return _outerShdw;
            }
            set
            {
                _outerShdw = value;
            }
        }

        #region IDisposable Members

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// The loop needs a list, so OuterShdw must not be set to null before Dispose.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                foreach (OuterShdw outerShdw in _outerShdw)
                {
                    outerShdw.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
