/*
 * Builds the workbook part of an XLSX package as an object tree for XmlSerializer. The constructor
 * creates the namespace map and all four child elements, so callers can set the active tab and
 * append sheet entries at once. ToString then serializes the whole tree, with those namespaces,
 * into a new XML string on every call. Dispose passes disposal down to each child that is not null
 * before marking the workbook itself.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook
{
    /// <summary>
    /// Serializable root of the workbook part; ToString yields its XML. Child element order
    /// follows property declaration order, which is the order the spreadsheetml schema expects
    /// (fileVersion, bookViews, sheets, calcPr).
    /// </summary>
    [XmlRoot("workbook", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
    public class Workbook : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// Passing this map to Serialize declares the default and "r" prefixes in place of the xsi
        /// and xsd declarations XmlSerializer adds when no map is given.
        /// </summary>
        private XmlSerializerNamespaces _namespaces = null;

        private FileVersion _fileVersion = null;
        private BookViews _bookViews = null;
        private Sheets _sheets = null;
        private CalcPr _calcPr = null;

        #region -- Constructors --
        public Workbook()
        {
            // spreadsheetml is the default namespace; "r" is used by the sheets' relationship IDs.
            _namespaces = new XmlSerializerNamespaces();
            _namespaces.Add("", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            _namespaces.Add("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            // Every child starts non-null, which SetActiveSpreadsheet and AddSpreadsheet depend
            // on, since they dereference _bookViews and _sheets without checks; a child later set
            // to null through its property is skipped by Dispose and left out of the XML.
            _fileVersion = new FileVersion();
            _bookViews = new BookViews();
            _sheets = new Sheets();
            _calcPr = new CalcPr();
        }
        #endregion -- Constructors --

        #region -- Properties --
        [XmlElement("fileVersion")]
        public FileVersion FileVersion
        {
            get { return _fileVersion; }
            set { _fileVersion = value; }
        }
        [XmlElement("bookViews")]
        public BookViews BookViews
        {
            get { return _bookViews; }
            set { _bookViews = value; }
        }
        [XmlElement("sheets")]
        public Sheets Sheets
        {
            get { return _sheets; }
            set { _sheets = value; }
        }
        [XmlElement("calcPr")]
        public CalcPr CalcPr
        {
            get { return _calcPr; }
            set { _calcPr = value; }
        }
        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }
        #endregion -- Properties --

        #region -- Public Methods --
        /// <summary>
        /// Sets the zero-based index of the sheet whose tab is active when the workbook opens.
        /// </summary>
        public void SetActiveSpreadsheet(int ActiveSpreadsheetID)
        {
            try
            {
                // The index is stored without a range check; with three sheets, 2 selects the
                // third tab.
                _bookViews.WorkbookView.ActiveTab = ActiveSpreadsheetID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds one sheet entry; entries are written in the order they are added.
        /// </summary>
        public void AddSpreadsheet(string Name, string SheetID, string RID)
        {
            try
            {
                // Sheets are appended with no check for repeated names or IDs, and the XML lists
                // them in this order.
                _sheets.Sheet.Add(new Sheet() { Name = Name, SheetID = SheetID, RID = RID });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts the workbook to xml
        /// </summary>
        public override string ToString()
        {
            return ToXml();
        }
        #endregion -- Public Methods --

        #region -- Dispose() --
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_fileVersion != null)
                {
                    _fileVersion.Dispose();
                }
                if (_bookViews != null)
                {
                    _bookViews.Dispose();
                }
                if (_sheets != null)
                {
                    _sheets.Dispose();
                }
                if (_calcPr != null)
                {
                    _calcPr.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion -- Dispose() --

        #region -- Private Methods --
        private string ToXml()
        {
            string _return = null;
            MemoryStream _ms = null;
            XmlSerializer _xmlSerializer = null;

            try
            {
                _xmlSerializer = new XmlSerializer(this.GetType());
                _ms = new MemoryStream();

                _xmlSerializer.Serialize(_ms, this, _namespaces);

                // ToArray copies the whole written buffer whatever the stream position, and the
                // bytes are read back as UTF-8 text.
                _return = Encoding.UTF8.GetString(_ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // On success the result is the complete XML document, never null.
            return _return;
        }
        #endregion -- Private Methods --
    }
}
