using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook
{
    /// <summary>
    /// One sheet entry of the workbook: its name, its sheet ID and the relationship ID of its
    /// worksheet part.
    /// </summary>
    public class Sheet : IDisposable
    {
        private bool _isDisposed = false;

        private string _name = null;
        private string _sheetID = null;
        private string _rID = null;

        #region -- Properties --
        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        [XmlAttribute("sheetId")]
        public string SheetID
        {
            get { return _sheetID; }
            set { _sheetID = value; }
        }
        /// <summary>
        /// The attribute goes in the relationships namespace, so it is written as r:id.
        /// </summary>
        [XmlAttribute("id", Namespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships")]
        public string RID
        {
            get { return _rID; }
            set { _rID = value; }
        }
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }
        #endregion -- Properties --

        #region -- Dispose() --
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion -- Dispose() --
    }
}
