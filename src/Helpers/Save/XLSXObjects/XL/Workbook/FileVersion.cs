/*
 * Supplies the attribute values that XmlSerializer writes on a fileVersion element, each starting
 * from a fixed default; Dispose only marks the object as disposed.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook
{
    public class FileVersion : IDisposable
    {
        private bool _isDisposed = false;

        private string _appName = "xl";
        private short _lastEdited = 5;
        private short _lowestEdited = 5;
        private short _rupBuild = 9302;

        #region -- Properties --
        [XmlAttribute("appName")]
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
        [XmlAttribute("lastEdited")]
        public short LastEdited
        {
            get { return _lastEdited; }
            set { _lastEdited = value; }
        }
        [XmlAttribute("lowestEdited")]
        public short LowestEdited
        {
            get { return _lowestEdited; }
            // The empty setter keeps the property read/write so XmlSerializer still writes it, but
            // any assigned value, including one read during deserialization, is discarded and the
            // initial value stays.
            set { }
        }
        [XmlAttribute("rupBuild")]
        public short RupBuild
        {
            get { return _rupBuild; }
            // As with LowestEdited, output always carries the initial value.
            set { }
        }
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }
        #endregion -- Properties --

        #region -- Dispose() --
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion -- Dispose() --
    }
}
