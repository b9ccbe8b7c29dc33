using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Top bevel of a 3D shape, written as bevelT with its width and height in EMUs.
    /// </summary>
    public class BevelT : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// 76200 EMU (6 pt) is the schema default for both sides.
        /// </summary>
        private int _w = 76200;
        private int _h = 76200;

        [XmlAttribute("w")]
        public int W
        {
            get
            {
                return _w;
            }
            set
            {
                _w = value;
            }
        }

        [XmlAttribute("h")]
        public int H
        {
            get
            {
                return _h;
            }
            set
            {
                _h = value;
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
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
