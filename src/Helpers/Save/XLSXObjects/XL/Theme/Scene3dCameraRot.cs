using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// Rotation written as rot with lat, lon and rev in 60000ths of a degree. All three are
    /// required by the schema, so they are always written, 0 unless set.
    /// </summary>
    public class Scene3dCameraRot : IDisposable
    {
        private bool _isDisposed = false;
        private int _lat = 0;
        private int _lon = 0;
        private int _rev = 0;

        [XmlAttribute("lat")]
        public int Lat
        {
            get
            {
                return _lat;
            }
            set
            {
                _lat = value;
            }
        }

        [XmlAttribute("lon")]
        public int Lon
        {
            get
            {
                return _lon;
            }
            set
            {
                _lon = value;
            }
        }

        [XmlAttribute("rev")]
        public int Rev
        {
            get
            {
                return _rev;
            }
            set
            {
                _rev = value;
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
