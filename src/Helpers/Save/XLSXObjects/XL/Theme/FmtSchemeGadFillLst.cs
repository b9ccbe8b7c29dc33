using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Gradient stop list (gsLst). Each Gs item is written as its own gs element, with no wrapper,
    /// because XmlElement is placed on a list.
    /// </summary>
    public class FmtSchemeGadFillLst : IDisposable
    {
        private bool _isDisposed = false;
        private List<FmtSchemeGadFillGs> _gs = null;

        public FmtSchemeGadFillLst()
        {
            _gs = new List<FmtSchemeGadFillGs>();
        }

        [XmlElement("gs", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public List<FmtSchemeGadFillGs> Gs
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
                foreach (FmtSchemeGadFillGs gs in _gs)
                {
                    gs.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
