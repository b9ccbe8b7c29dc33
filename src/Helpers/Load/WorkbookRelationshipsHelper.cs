/*
 * Parses the workbook relationship part so that loading knows where the worksheets, styles and
 * shared strings sit in the unpacked package. All the work happens in the constructor; the three
 * properties only return what it found, and Dispose releases every Relationship. Parts are told
 * apart by the ending of their Type attribute, never by Id or Target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace MireRex.Library.Spread.Helpers.Load
{
    /// <summary>
    /// Reads xl\_rels\workbook.xml.rels from the unpacked folder. Styles and SharedStrings hold the
    /// full paths of their parts; a missing part leaves an empty location. Spreadsheets holds one
    /// relationship per worksheet, its location relative to the xl folder, in document order.
    /// </summary>
    internal class WorkbookRelationshipsHelper
    {
        #region PRIVATE Variables
        private bool _isDisposed = false;
        private Relationship _sharedStrings = null;
        private List<Relationship> _spreadsheets = null;
        private Relationship _styles = null;
        #endregion PRIVATE Variables

        #region CONSTRUCTOR
        internal WorkbookRelationshipsHelper(string RootPath)
        {
            XElement xEle = null;
            string target = null;
            string type = null;
            try
            {
                // All three holders exist before the file is read, so a workbook without styles or
                // shared strings still yields non-null objects whose fields stay unset.
                _sharedStrings = new Relationship();
                _spreadsheets = new List<Relationship>();
                _styles = new Relationship();
                xEle = XElement.Load(Path.Combine(RootPath, "xl", "_rels", "workbook.xml.rels"));
                foreach (XElement rel in xEle.Elements())
                {
                    // Target and Type are read from every element, so an element missing either
                    // attribute throws NullReferenceException and aborts the constructor.
                    target = rel.Attribute("Target").Value;
                    type = rel.Attribute("Type").Value;
                    // The checks are separate ifs rather than else-ifs. Worksheet targets are kept
                    // exactly as written, for example "worksheets/sheet1.xml", while styles and
                    // shared strings are combined with the root, so "styles.xml" becomes
                    // RootPath\xl\styles.xml; callers must combine worksheet locations themselves.
                    if (type.EndsWith("/worksheet"))
                    {
                        _spreadsheets.Add(new Relationship() { ID = rel.Attribute("Id").Value, Location = target });
                    }
                    // When several matching relationships appear, the last one wins, because each
                    // match overwrites the same object.
                    if (type.EndsWith("/styles"))
                    {
                        _styles.ID = rel.Attribute("Id").Value;
                        _styles.Location = Path.Combine(RootPath, "xl", target);
                    }
                    if (type.EndsWith("/sharedStrings"))
                    {
                        _sharedStrings.ID = rel.Attribute("Id").Value;
                        _sharedStrings.Location = Path.Combine(RootPath, "xl", target);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion CONSTRUCTOR

        #region INTERNAL Properties
        internal Relationship SharedStrings
        {
            get { return _sharedStrings; }
        }
        internal List<Relationship> Spreadsheets
        {
            get { return _spreadsheets; }
        }
        internal Relationship Styles
        {
            get { return _styles; }
        }
        #endregion INTERNAL Properties

        #region INTERNAL > DISPOSE Method
        /// <summary>
        /// Disposes the styles and shared-strings holders and each worksheet entry; once the flag
        /// is set, later calls do nothing.
        /// </summary>
        internal void Dispose()
        {
            if (!_isDisposed)
            {
                _sharedStrings.Dispose();
                _styles.Dispose();
                foreach (Relationship rel in _spreadsheets)
                {
                    rel.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion INTERNAL > DISPOSE Method
    }
}
