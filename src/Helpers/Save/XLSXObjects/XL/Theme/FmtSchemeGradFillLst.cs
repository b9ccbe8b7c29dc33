using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Gradient stop list (gsLst). Each Gs item is written as its own gs element, with no wrapper,
    /// because XmlElement is placed on a list.
    /// </summary>
    public class FmtSchemeGradFillLst : IDisposable
    {
        private bool _isDisposed = false;
        private List<FmtSchemeGradFillGs> _gs = null;

        public FmtSchemeGradFillLst()
        {
            _gs = new List<FmtSchemeGradFillGs>();
        }

        [XmlElement("gs", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<FmtSchemeGradFillGs> Gs
        {
            get
            {
                return _gs;
            }
            set
            {
                _gs = value;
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

        /// <summary>
        /// Children are disposed first. Gs must not be null at that point, or the loop throws.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                foreach (FmtSchemeGradFillGs gs in _gs)
                {
                    gs.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
