using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Gradient fill in a theme format scheme. Lin and Path are each written only when their
    /// Specified flag is set to true; both start false, so by default only gsLst is written.
    /// </summary>
    public class FmtSchemeGadFill : IDisposable
    {
        private bool _isDisposed = false;

        /// <summary>
        /// Written as rotWithShape="1" unless it is changed.
        /// </summary>
        private int _rotWithShape = 1;
        private FmtSchemeGadFillLst _gsLst = null;
        private bool _linSpecified = false;
        private FmtSchemeGadFillLstLin _lin = null;
        private bool _pathSpecified = false;
        private FmtSchemeGadFillLstPath _path = null;

        public FmtSchemeGadFill()
        {
            _gsLst = new FmtSchemeGadFillLst();
            _lin = new FmtSchemeGadFillLstLin();
            _path = new FmtSchemeGadFillLstPath();
        }

        [XmlAttribute("rotWithShape")]
        public int RotWithShape
        {
            get
            {
                return _rotWithShape;
            }
            set
            {
                _rotWithShape = value;
            }
        }
        [XmlElement("gsLst", Namespace = @"http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FmtSchemeGadFillLst GsLst
        {
            get
            {
                return _gsLst;
            }
            set
            {
                _gsLst = value;
            }
        }
        [XmlIgnore]
        public bool LinSpecified
        {
            get
            {
                return _linSpecified;
            }
            set
            {
                _linSpecified = value;
            }
        }
        [XmlElement("lin", Namespace = @"http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FmtSchemeGadFillLstLin Lin
        {
            get
            {
                return _lin;
            }
            set
            {
                _lin = value;
            }
        }
        [XmlIgnore]
        public bool PathSpecified
        {
            get
            {
                return _pathSpecified;
            }
            set
            {
                _pathSpecified = value;
            }
        }
        [XmlElement("path", Namespace = @"http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FmtSchemeGadFillLstPath Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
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
        /// Guarded so a second call does nothing; GsLst is reached through the property, so a null
        /// assigned there throws here.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GsLst.Dispose();
                _lin.Dispose();
                _path.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
