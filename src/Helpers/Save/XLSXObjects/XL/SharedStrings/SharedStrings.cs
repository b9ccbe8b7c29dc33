/*
 * Builds a workbook's shared string table. AddStrings walks a list of cells, stores each distinct
 * non-blank text value once in the si list and writes the entry's index back to the cell. Count
 * and UniqueCount track total and distinct text references and are emitted as attributes of the
 * sst root. ToString serializes the table to an XML string, so strings must be added before it is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.SharedStrings
{
    [System.Xml.Serialization.XmlRoot("sst", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
    public class SharedStrings : IDisposable
    {
        private bool _isDisposed = false;
        private XmlSerializerNamespaces _namespaces = null;
        private long _count = 0;
        private long _uniqueCount = 0;
        private List<SI> _si = null;

        #region Constructors

        public SharedStrings()
        {
            _namespaces = new XmlSerializerNamespaces();
            _namespaces.Add(string.Empty, "http://schemas.openxmlformats.org/spreadsheetml/2006/main");

            _si = new List<SI>();
        }

        #endregion

        #region Properties

        [XmlAttribute("count")]
        public long Count
        {
            get { return _count; }
            set { _count = value; }
        }

        [XmlAttribute("uniqueCount")]
        public long UniqueCount
        {
            get { return _uniqueCount; }
            set { _uniqueCount = value; }
        }

        [XmlElement("si")]
        public List<SI> SI
        {
            get { return _si; }
            set { _si = value; }
        }

        [XmlIgnore]
        public bool IsDisposed { get { return _isDisposed; } }

        #endregion

        #region Methods

        /// <summary>
        /// The list and counters are not reset between calls, so cells passed in several calls
        /// share one table and their indexes stay valid. Example: texts a, b, a give entries [a,
        /// b], UniqueCount 2, Count 3 and IDs 0, 1, 0.
        /// </summary>
        public void AddStrings(List<Cell> Cells)
        {
            long lngStringValueID = -1;

            try
            {
                for (int i = 0; i <= Cells.Count - 1; i++)
                {
                    if (Cells[i].ValueType == CellValueType.Text)
                    {
                        if (Cells[i].Value == null)
                            Cells[i].StringValueID = -1;

                        else
                        {
                            // Only this blank check trims; a non-blank value is stored and
                            // compared untrimmed, so "a" and " a" get separate entries.
                            if (string.IsNullOrEmpty(Cells[i].Value.ToString().Trim()))
                                Cells[i].StringValueID = -1;

                            else
                            {
                                // A linear search using case-sensitive ordinal equality over the
                                // whole list; a found index is reused, so one entry serves all
                                // equal texts.
                                lngStringValueID = _si.FindIndex(item => item.T == Cells[i].Value.ToString());
                                if (lngStringValueID == -1)
                                {
                                    this.SI.Add(new SI()
                                    {
                                        T = Cells[i].Value.ToString()
                                    });

                                    _uniqueCount++;
                                    // The new entry is appended at the end, so its position in the
                                    // list is its ID.
                                    lngStringValueID = this.SI.Count - 1;
                                }

                                // Counts every non-blank text cell, repeats included; null and
                                // blank cells are counted nowhere.
                                _count++;

                                Cells[i].StringValueID = lngStringValueID;
                            }

                        }

                    }
                    // else: do nothing   
                }
            }
            catch (Exception ex)
            { throw ex; }
        }

        #endregion

        #region IDisposable Methods

        public void Dispose()
        {
            if (_isDisposed == false)
            {
                // Each entry is disposed in turn; the list itself is kept.
                if (_si != null)
                {
                    foreach (var item in _si)
                    {
                        item.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        #region Serialization Methods

        public override string ToString()
        {
            return this.ToXml();
        }

        private string ToXml()
        {
            string strXML = null;
            System.IO.MemoryStream xmlMemoryStream = null;
            System.Xml.Serialization.XmlSerializer serializer = null;

            // Serializes this object's runtime type with the namespaces set in the constructor,
            // which write the main namespace without a prefix.
            serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());
            xmlMemoryStream = new System.IO.MemoryStream();
            serializer.Serialize(xmlMemoryStream, this, _namespaces);
            strXML = Encoding.UTF8.GetString(xmlMemoryStream.ToArray());

            return strXML;
        }

        #endregion
    }
}
