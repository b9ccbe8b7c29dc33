/*
 * Supplies the attributes of a workbook view: window position and size, and the active tab. The
 * position and size are fixed at their defaults because their setters ignore any value given, so
 * only ActiveTab can be changed.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook
{
    public class WorkbookView : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// Defaults written out: xWindow 480, yWindow 120, width 6675, height 2895.
        /// </summary>
        private short _xWindow = 480;
        private short _yWindow = 120;
        private short _windowWidth = 6675;
        private short _windowHeight = 2895;
        private int _activeTab = 1;

        /// <summary>
        /// The setter is empty, so serialization always writes the field value.
        /// </summary>
        [XmlAttribute("xWindow")]
        public short XWindow
        {
            get
            {
                return _xWindow;
            }
            set
            {
            }
        }

        [XmlAttribute("yWindow")]
        public short YWindow
        {
            get
            {
                return _yWindow;
            }
            set
            {
            }
        }

        [XmlAttribute("windowWidth")]
        public short WindowWidth
        {
            get
            {
                return _windowWidth;
            }
            set
            {
            }
        }

        [XmlAttribute("windowHeight")]
        public short WindowHeight
        {
            get
            {
                return _windowHeight;
            }
            set
            {
            }
        }

        /// <summary>
        /// Defaults to 1 and is the only attribute whose value can be changed.
        /// </summary>
        [XmlAttribute("activeTab")]
        public int ActiveTab
        {
            get
            {
                return _activeTab;
            }
            set
            {
                _activeTab = value;
            }
        }

        #region IDisposable Members

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// A second call finds the flag set and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
