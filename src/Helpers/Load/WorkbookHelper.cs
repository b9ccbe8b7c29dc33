/*
 * Reads the sheet list of an unpacked workbook package. The constructor loads xl/workbook.xml
 * under the given root. GetAllElements gathers leaf elements from the whole tree, and ParseData
 * reads each element named sheet into three lists (names, numeric ids and relationship ids),
 * appending in document order. Callers read these lists by index, so entry i in each list
 * describes the same sheet only when every sheet element carries all three attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using System.IO;

namespace MireRex.Library.Spread.Helpers.Load
{
    internal class WorkbookHelper
    {
        #region PRIVATE Variables
        private bool _isDisposed = false;
 
        /// <summary>
        /// Filled only by ParseData during construction; SpreadsheetCount is this list's length,
        /// and the other two lists are read with the same indices.
        /// </summary>
        private List<int> _sheetsIDs        = null;
        private List<string> _sheetsRIDs    = null;
        private List<string> _sheetsNames   = null;

        private string _rootPath            = null;
        #endregion PRIVATE Variables

        #region CONSTRUCTOR
        /// <summary>
        /// All three lists are created before parsing, so the properties give empty lists rather
        /// than null when no sheet is found. A missing or malformed workbook.xml throws out of the
        /// constructor.
        /// </summary>
        internal WorkbookHelper(string RootPath)
        {
            XElement xEle = null;
            try
            {
                _rootPath = RootPath;
                _sheetsIDs      = new List<int>();
                _sheetsRIDs       = new List<string>();
                _sheetsNames    = new List<string>();
                xEle = XElement.Load(Path.Combine(RootPath, "xl" + "\\" + "workbook.xml" ));
                ParseData( xEle );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion CONSTRUCTOR

        #region INTERNAL Properties
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }
        internal int SpreadsheetCount
        {
            get { return _sheetsIDs.Count; }
        }
        internal List<int> SheetsIDs
        {
            get { return _sheetsIDs; }
        }
        internal List<string> SheetsRIDs
        {
            get { return _sheetsRIDs; }
        }
        internal List<string> SheetsNames
        {
            get { return _sheetsNames; }
        }
        internal string RootPath
        {
            get { return _rootPath; }
        }

        #endregion INTERNAL Properties

        #region INTERNAL > DISPOSE Method
        internal void Dispose()
        {
            // A second call finds the flag already set and does nothing.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion INTERNAL > DISPOSE Method

        #region PRIVATE > PARSE DATA Method
        private void ParseData(XElement Element)
        {
            List<XElement> sheetElements = null;
            try
            {
                sheetElements = GetAllElements(Element);
                foreach (XElement xEle in sheetElements)
                {
                    // GetAllElements tests the full name, namespace included, so the local name is
                    // checked again here.
                    if (xEle.Name.LocalName.ToLower() == "sheet")
                    {
                        foreach (XAttribute xAtt in xEle.Attributes())
                        {
                            if (xAtt.Name.LocalName.ToLower().Contains("name"))
                            {
                                _sheetsNames.Add(xAtt.Value);
                            }
                            // A sheetId value that is not an integer makes Convert.ToInt32 throw,
                            // which ends construction.
                            if (xAtt.Name.LocalName.ToLower().Contains("sheetid"))
                            {
                                _sheetsIDs.Add(Convert.ToInt32(xAtt.Value));
                            }
                            // The sheetId attribute also contains "id", but its value has just
                            // parsed as an integer, so it cannot contain "rid"; only the
                            // relationship id, such as rId2, lands here.
                            if (xAtt.Name.LocalName.ToLower().Contains("id") && xAtt.Value.ToLower().Contains("rid"))
                            {
                                _sheetsRIDs.Add(xAtt.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Recurses depth-first and returns only leaves. An element with children is never added
        /// itself, so a sheet element that has child elements is not collected.
        /// </summary>
        private List<XElement> GetAllElements(XElement Element)
        {
            List<XElement> retList = null;
            try
            {
                retList = new List<XElement>();
                if (Element.HasElements)
                {
                    foreach (XElement xEle in Element.Elements())
                    {
                        retList.AddRange(GetAllElements(xEle));
                    }
                }
                else
                {
                    // Name.ToString() gives the expanded name with its namespace in braces, so
                    // this match can succeed on the namespace text and not only on the local name.
                    if (Element.Name.ToString().ToLower().Contains("sheet"))
                    {
                        retList.Add(Element);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retList;
        }
        #endregion PRIVATE > PARSE DATA Method

    }
}
