/*
 * Models a gradient fill from a theme's format scheme for XmlSerializer. It has a rotWithShape
 * attribute and three child elements in the DrawingML namespace: gsLst, which is always written,
 * and lin and path, which are written only while LinSpecified or PathSpecified is true. The
 * constructor creates all three children up front, so Lin and Path are not null after construction
 * but stay out of the XML until their flags are set. Dispose passes on to the three children
 * before it marks the instance disposed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    public class FmtSchemeGradFill : IDisposable
    {
        private bool _isDisposed = false;

        /// <summary>
        /// Starts at 1, so rotWithShape="1" is written unless a caller changes it.
        /// </summary>
        private int _rotWithShape = 1;
        private FmtSchemeGradFillLst _gsLst = null;
        private bool _linSpecified = false;
        private FmtSchemeGradFillLstLin _lin = null;
        private bool _pathSpecified = false;
        private FmtSchemeGradFillLstPath _path = null;

        /// <summary>
        /// Creating the children here lets callers fill GsLst, Lin and Path without null checks and
        /// gives Dispose all three to reach.
        /// </summary>
        public FmtSchemeGradFill()
        {
            _gsLst = new FmtSchemeGradFillLst();
            _lin = new FmtSchemeGradFillLstLin();
            _path = new FmtSchemeGradFillLstPath();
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
        /// <summary>
        /// No GsLstSpecified member exists, so the gsLst element is serialized every time, even
        /// when it holds no stops.
        /// </summary>
        [XmlElement("gsLst", Namespace = @"http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FmtSchemeGradFillLst GsLst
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
        /// <summary>
        /// Paired with Lin by name: XmlSerializer writes the lin element only while this is true,
        /// and it starts false.
        /// </summary>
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
        public FmtSchemeGradFillLstLin Lin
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
        /// <summary>
        /// Controls the path element the same way LinSpecified controls lin.
        /// </summary>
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
        public FmtSchemeGradFillLstPath Path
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
        public void Dispose()
        {
            // The guard stops the children from being disposed twice. GsLst is reached through its
            // property and the other two through their fields, so a child replaced through a
            // setter is the one that gets disposed.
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
