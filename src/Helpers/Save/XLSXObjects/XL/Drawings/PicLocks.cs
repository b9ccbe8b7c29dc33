using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    /// <summary>
    /// Picture locks (a:picLocks). noChangeAspect="1" keeps the picture's aspect ratio when it is
    /// resized in the spreadsheet program.
    /// </summary>
    public class PicLocks : IDisposable
    {
        private bool _isDisposed = false;
        private int _noChangeAspect = 1;

        [XmlAttribute("noChangeAspect")]
        public int NoChangeAspect
        {
            get
            {
                return _noChangeAspect;
            }
            set
            {
                _noChangeAspect = value;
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
