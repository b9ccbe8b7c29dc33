using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using MireRex.Library.Spread.Helpers.Load;
using MireRex.Library.Spread.Helpers.Save;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread
{
    public class ElriRex : IDisposable
    {
        #region Fields

        /// <summary>
        /// Index into Spreadsheets, not a sheet ID. It is read by ActiveSpreadsheet on every
        /// access.
        /// </summary>
        private int _activeSpreadsheetID = 0;
        private string _author = "Sample Author";
        private DateTime _creationDate = DateTime.Now;
        private bool _isDisposed = false;
        private string _lastModified = "Sample Author";
        private DateTime _modificationDate = DateTime.Now;
        private List<Sheet> _spreadsheets = null;
        private string _temporaryPath = null;

        #endregion Fields

        #region Properties

        #region Encapsuled

        /// <summary>
        /// Returns if the entire ElriRexsheet has DefinedStrings.
        /// </summary>
        public bool HasDefinedStrings
        {
            get
            {
                // Returns false when there are no sheets, since Exists finds no match in an empty
                // list.
                return _spreadsheets.Exists(item => item.HasDefinedStrings);
            }
        }

        /// <summary>
        /// Gets of sets the Collection of Spreadsheet on this ElriRex.
        /// </summary>
        public List<Sheet> Spreadsheets
        {
            get
            {
                return _spreadsheets;
            }
            set
            {
                _spreadsheets = value;
            }
        }

        /// <summary>
        /// Spreadsheet on this ElriRex positioned on this._spreadsheets[_activeSpreadsheetID].
        /// </summary>
        public Sheet ActiveSpreadsheet
        {
            get
            {
                // This throws when the stored index is outside the current collection, for example
                // after sheets are replaced with a shorter list.
                return Spreadsheets[_activeSpreadsheetID];
            }
        }

        /// <summary>
        /// Sets or gets the current active spreadsheet based on Spreadsheets collection index.
        /// </summary>
        public int ActiveSpreadsheetID
        {
            get
            {
                return _activeSpreadsheetID;
            }
            set
            {
                _activeSpreadsheetID = value;
            }
        }

        /// <summary>
        /// Author name.
        /// </summary>
        public string Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }

        /// <summary>
        /// Creation date of the entire ElriRex.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                return _creationDate;
            }
            internal set
            {
                _creationDate = value;
            }
        }

        /// <summary>
        /// Returns if the entire ElriRexsheet has Comments.
        /// </summary>
        public bool HasComments
        {
            get
            {
                return _spreadsheets.Exists(item => item.HasComments);
            }
        }

        /// <summary>
        /// Returns if the entire ElriRexsheet has Images.
        /// </summary>
        public bool HasImages
        {
            get
            {
                return _spreadsheets.Exists(item => item.HasImages);
            }
        }

        /// <summary>
        /// Returns if the entire ElriRexsheet has StringValues in it's Spreadsheets cells.
        /// </summary>
        public bool HasStringValues
        {
            get
            {
                return Spreadsheets.Exists(item => item.HasStringValues);
            }
        }

        /// <summary>
        /// Returns if the ElriRex object was disposed or no.
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        /// <summary>
        /// Last modification by.
        /// </summary>
        public string LastModified
        {
            get
            {
                return _lastModified;
            }
            set
            {
                _lastModified = value;
            }
        }

        /// <summary>
        /// Last modificationdate of the entire ElriRex object.
        /// </summary>
        public DateTime ModificaitonDate
        {
            get
            {
                return _modificationDate;
            }
            set
            {
                _modificationDate = value;
            }
        }

        /// <summary>
        /// Gets of sets a valid folder path where the application has write and read permissions.
        /// </summary>
        public string TemporaryPath
        {
            get
            {
                return _temporaryPath;
            }
            set
            {
                _temporaryPath = value;
            }
        }

        #endregion Encapsuled

        #endregion Properties

        #region Methods

        #region Constructors & Destructors

        /// <summary>
        /// Default constructor with Default sheet added to it.
        /// </summary>
        public ElriRex()
        {
            try
            {
                // A new instance always starts with exactly one sheet, "Sheet1", at index 0. This
                // keeps ActiveSpreadsheet valid with the default active index of 0.
                _spreadsheets = new List<Sheet>();
                _spreadsheets.Add(new Sheet());
                _spreadsheets[0].Name = "Sheet1";
                _spreadsheets[0].SaveName = "sheet1";
                // The temporary folder defaults to the system temp path. It can be replaced
                // through TemporaryPath before loading or saving.
                _temporaryPath = Path.GetTempPath();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Constructors & Destructors

        #region General

        /// <summary>
        /// Converts the ElriRex to a DataSet.
        /// </summary>
        /// <returns></returns>
        public DataSet ToDataSet()
        {
            DataSet __result = null;
            try
            {
                __result = new DataSet();
                for (int __index = 0;
                    __index < _spreadsheets.Count;
                    __index++)
                {
                    // One table is produced per sheet, in collection order, so table indexes match
                    // sheet indexes.
                    __result.Tables.Add(_spreadsheets[__index].ToDataTable());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        #endregion General

        #region Spreadsheet

        /// <summary>
        /// Adds a new spreadsheet to this._spreadsheets collection.
        /// </summary>
        public void AddSpreadsheet()
        {
            try
            {
                AddSpreadsheets(1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds multple Spreadsheets to this._spreadsheets collection.
        /// </summary>
        /// <param name="Quantity">Quantity of spreadsheets to add</param>
        public void AddSpreadsheets(int Quantity)
        {
            try
            {
                // The limit counts the sheets already present plus the ones requested. With 3
                // sheets, asking for 99998 gives 100001 and throws before any sheet is added, so
                // the collection is never left half filled.
                if (Quantity + Spreadsheets.Count > 100000)
                {
                    throw new Exception(@"EN-US: The Maximum Quantity of Rows can not overcome 100000.
PT-BR: A Quantidade Máxima de linhas não pode ultrapassar 100000.");
                }
                for (int __index = 0; __index < Quantity; __index++)
                {
                    // Name, SaveName and ID are all taken from Count before this sheet is added.
                    // With one sheet present, the new one becomes "Sheet2", "sheet2" and ID 2, and
                    // the next in the same loop becomes "Sheet3". The names therefore follow the
                    // collection size, not the loop index.
                    Spreadsheets.Add(new Sheet
                    {
                        Name = string.Format("Sheet{0}",
                                             Spreadsheets.Count + 1),
                        SaveName = string.Format("sheet{0}",
                                                 Spreadsheets.Count + 1),
                        ID = Spreadsheets.Count + 1
                    });
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes the position of to spreadsheets in the Spreadheet collection.
        /// </summary>
        /// <param name="FirstSpreadsheetID">First spreadheet ID.</param>
        /// <param name="SecondSpreadsheetID">Second spreadsheet ID.</param>
        public void ChangeSpreadhsheetPosisiton(int FirstSpreadsheetID,
                                                int SecondSpreadsheetID)
        {
            Sheet __temporary = null;
            Sheet __temporaryTwo = null;
            bool __execute = true;
            try
            {
                // Equal IDs are rejected first, so a swap of a sheet with itself never reaches the
                // range checks.
                if (FirstSpreadsheetID == SecondSpreadsheetID)
                {
                    __execute = false;
                    throw new Exception(@"EN-US: The spreadsheets IDs are the same.
PT-BR: Os IDs das planilhas são os mesmos.");
                }
                if (FirstSpreadsheetID < 0 ||
                    SecondSpreadsheetID < 0)
                {
                    __execute = false;
                    throw new Exception(@"EN-US: The spreadsheets IDs must be equal or greater than 0.
PT-BR: Os IDs das planilhas devem ser igual ou maior que 0.");
                }
                // Valid IDs run from 0 to Count - 1. With 3 sheets, an ID of 3 is refused and the
                // message reports 2 as the highest.
                if (FirstSpreadsheetID >= Spreadsheets.Count ||
                    SecondSpreadsheetID >= Spreadsheets.Count)
                {
                    __execute = false;
                    throw new Exception(string.Format(@"EN-US: The spreadsheets IDs must be equal or minor than {0}.
PT-BR: Os IDs das planilhas devem ser igual ou menor que {0}.",
                                                      Spreadsheets.Count - 1));
                }
                if (__execute == true)
                {
                    // Both references are read before either slot is written, so neither sheet is
                    // lost in the swap.
                    __temporary = Spreadsheets[FirstSpreadsheetID];
                    __temporaryTwo = Spreadsheets[SecondSpreadsheetID];
                    Spreadsheets[FirstSpreadsheetID] = __temporaryTwo;
                    Spreadsheets[SecondSpreadsheetID] = __temporary;
                    // Each sheet keeps its ID, as it does when sorted: the saved package pairs
                    // the ID with the sheet's own part names, so renumbering would mix them up.
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes the position of to spreadsheets in the Spreadheet collection.
        /// </summary>
        /// <param name="FirstSpreadsheetName">First spreadheet Name.</param>
        /// <param name="SecondSpreadsheetName">Second spreadsheet Name.</param>
        public void ChangeSpreadhsheetPosisiton(string FirstSpreadsheetName,
                                                string SecondSpreadsheetName)
        {
            bool __execute = true;
            try
            {
                if (FirstSpreadsheetName == SecondSpreadsheetName)
                {
                    __execute = false;
                    throw new Exception(@"EN-US: The spreadsheets names are the same.
PT-BR: Os nomes das planilhas são os mesmos.");
                }
                if (Spreadsheets.Find(item => item.Name == FirstSpreadsheetName) ==
                    null)
                {
                    __execute = false;
                    throw new Exception(@"EN-US: The firt spreadsheet name does not exist.
PT-BR: O primeiro nome da planilha não existe.");
                }
                if (Spreadsheets.Find(item => item.Name == SecondSpreadsheetName) ==
                    null)
                {
                    __execute = false;
                    throw new Exception(@"EN-US: The second spreadsheet name does not exist.
PT-BR: O segundo nome da planilha não existe.");
                }
                if (__execute == true)
                {
                    // The position of each found sheet is passed on as a collection index.
                    ChangeSpreadhsheetPosisiton(Spreadsheets.FindIndex(item => item.Name == FirstSpreadsheetName),
                                                Spreadsheets.FindIndex(item => item.Name == SecondSpreadsheetName));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Spreadsheet

        #region IDisposable

        /// <summary>
        /// Dispose the instance.
        /// </summary>
        public void Dispose()
        {
            // A second call to Dispose does nothing, so sheets are never disposed twice through
            // this instance.
            if (_isDisposed == false)
            {
                // A null collection is skipped, so disposing after Spreadsheets was set to null
                // does not throw here.
                if (_spreadsheets != null)
                {
                    foreach (Sheet item in _spreadsheets)
                    {
                        item.Dispose();
                    }
                }
                GC.SuppressFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion IDisposable

        #region Load

        /// <summary>
        /// Fills this instance with the values from a SqlDataReader.
        /// </summary>
        /// <param name="Data">SqlDataReader</param>
        /// <param name="IncludeColumnTitles">Include the column titles.</param>
        public void Fill(ref SqlDataReader Data,
                         bool IncludeColumnTitles = true)
        {
            int __spreadsheetIndex = 0;
            try
            {
                // Filling starts at index 0, which the constructor guarantees exists unless
                // Spreadsheets was replaced.
                _spreadsheets[__spreadsheetIndex].Fill(ref Data,
                                                       IncludeColumnTitles);
                // Each further result set from the reader gets a new sheet appended after the
                // previous one. The first result set always goes into sheet 0, so the existing
                // first sheet is overwritten rather than added to.
                while (Data.NextResult())
                {
                    AddSpreadsheet();
                    __spreadsheetIndex++;
                    _spreadsheets[__spreadsheetIndex].Fill(ref Data,
                                                           IncludeColumnTitles);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills this instance with the values from a DataSet.
        /// </summary>
        /// <param name="Data">DataSet</param>
        /// <param name="IncludeColumnTitles">Include the column titles.</param>
        public void Fill(DataSet Data,
                         bool IncludeColumnTitles = true)
        {
            try
            {
                if (Data.Tables.Count > _spreadsheets.Count)
                {
                    // When the DataSet has more tables than there are sheets, the sheet count is
                    // raised before filling, so the indexed fill below finds a sheet for each
                    // table.
                    AddSpreadsheets(Data.Tables.Count - _spreadsheets.Count);
                }
                // Tables are mapped to sheets by position: table N fills sheet N.
                for (int __index = 0; __index < Data.Tables.Count; __index++)
                {
                    _spreadsheets[__index].Fill(Data.Tables[__index],
                                                IncludeColumnTitles);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the instance's ActiveSpreadsheet based on passed index.
        /// </summary>
        /// <param name="ID">Index of the wished Spreadsheet.</param>
        public void SetActiveSpreadsheet(int ID)
        {
            try
            {
                // Only the upper bound is checked here. With 3 sheets, any ID above 2 is refused
                // and the message names 0 to 2.
                if (ID > Spreadsheets.Count - 1)
                {
                    throw new Exception(string.Format(@"EN-US: The spreadsheets in this file goes from 0 to {0}.
PT-BR: As planilhas neste arquivo vão de 0 até {0}.",
                                                      Spreadsheets.Count - 1));
                }
                else
                {
                    // Only the index is stored. The sheet itself is looked up again on each
                    // ActiveSpreadsheet access.
                    _activeSpreadsheetID = ID;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the instance's ActiveSpreadsheet based on passed spreadsheet name.
        /// </summary>
        /// <param name="Name">Name of the wished Spreadsheet.</param>
        public void SetActiveSpreadsheet(string Name)
        {
            int __element = 0;
            bool __found = false;
            try
            {
                // The search stops at the first sheet with the name, so if names repeat, the
                // lowest index wins.
                while (__element < Spreadsheets.Count && __found == false)
                {
                    if (Spreadsheets[__element].Name == Name)
                    {
                        __found = true;
                    }
                    // The index is advanced even on the pass that finds the match, because the
                    // loop only stops at the next condition check.
                    __element++;
                }
                if (__found == true)
                {
                    // This step undoes that last increment. A match at index 0 leaves __element at
                    // 1, and this brings it back to 0.
                    __element--;
                    _activeSpreadsheetID = __element;
                }
                else
                {
                    throw new Exception(string.Format(@"EN-US: There is no spreadsheet with the name {0}.
PT-BR: Não existe planilha com o nome {0}.",
                                                      Name));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sorts de ElriRex.Spreadsheets by the Name property, ascending by default.
        /// </summary>
        public void SortSpreadsheetsByName(bool Ascending = true)
        {
            List<Sheet> __descending = null;
            try
            {
                // Sorting an empty or single-sheet collection would change nothing, so it is
                // skipped.
                if (Spreadsheets.Count > 1)
                {
                    // OrderBy is stable and uses the default string comparer for the current
                    // culture. Sheets with equal names keep their previous relative order when
                    // sorting ascending.
                    Spreadsheets = Spreadsheets.OrderBy(item => item.Name).ToList();
                    // Descending order is built by reversing the ascending list, so sheets with
                    // equal names end up in reversed relative order. Sheet IDs and the active
                    // index are not changed by the sort.
                    if (Ascending == false)
                    {
                        __descending = new List<Sheet>();
                        for (int __index = Spreadsheets.Count - 1;
                            __index >= 0;
                            __index--)
                        {
                            __descending.Add(Spreadsheets[__index]);
                        }
                        Spreadsheets = __descending;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Load

        #region Save

        #region XLSX

        /// <summary>
        /// Load a XLSX file in ElriRex instance.
        /// </summary>
        /// <param name="FileName">XLSX file to load.</param>
        public void Load(string FileName)
        {
            XLSXLoader __loader = null;
            try
            {
                // The loader receives the temporary folder so it can unpack the file there. That
                // folder must allow reading and writing.
                __loader = new XLSXLoader(_temporaryPath);
                __loader.Load(this,
                              FileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The loader is disposed whether loading succeeds or fails.
                if (__loader != null)
                {
                    __loader.Dispose();
                }
            }
        }

        /// <summary>
        /// Save this instance with a XLSX format with the given file name.
        /// </summary>
        /// <param name="FileName"></param>
        public void Save(string FileName)
        {
            XLSXSaver __saver = null;
            try
            {
                // The saver also works through the temporary folder before writing the final file.
                __saver = new XLSXSaver(_temporaryPath);
                __saver.Save(this,
                             FileName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (__saver != null)
                {
                    __saver.Dispose();
                }
            }
        }

        /// <summary>
        /// Saves this instance with a XLSX format on the return byte[].
        /// </summary>
        /// <returns>this instance with a XLSX format.</returns>
        public byte[] Save()
        {
            XLSXSaver __saver = null;
            byte[] __result = null;
            try
            {
                __saver = new XLSXSaver(_temporaryPath);
                __result = __saver.ToByteArray(this);
                // The saver is disposed only after the bytes have been produced.
                __saver.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        /// <summary>
        /// Save this instance with a XLSX format on a Base64 string.
        /// </summary>
        /// <returns>this instance with a XLSX format in a string with Base64.</returns>
        public string SaveToBase64String()
        {
            XLSXSaver __saver = null;
            string __result = null;
            try
            {
                __saver = new XLSXSaver(_temporaryPath);
                __result = __saver.ToBase64String(this);
                __saver.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        /// <summary>
        /// Save this instance with a XLSX format on a Base64 string and return a
        /// HTML A tag string for a link to download the spreadsheet on a browser.
        /// </summary>
        /// <param name="OutPutFileName">Output name for the XLSX file when downloaded.</param>
        /// <param name="LinkText">Text to be shown in the link tag.</param>
        /// <param name="LinkTitle">Text to be shown in the link title property. By default 
        /// is the same as LinkText.</param>
        /// <returns>this instance with a XLSX format in a string with Base64 and a HTML a 
        /// tag on the return string.</returns>
        public string SaveToHTMLLink(string OutPutFileName,
                                     string LinkText,
                                     string LinkTitle = "")
        {
            string __result = null;
            try
            {
                // An empty or null file name falls back to "Download.xlsx". An empty link text
                // falls back to "Download", and the title then copies the final link text.
                if (string.IsNullOrEmpty(OutPutFileName) == true)
                {
                    OutPutFileName = "Download.xlsx";
                }
                if (string.IsNullOrEmpty(LinkText) == true)
                {
                    LinkText = "Download";
                }
                if (string.IsNullOrEmpty(LinkTitle) == true)
                {
                    LinkTitle = LinkText;
                }
                // The workbook bytes go into a data URI as Base64 text. Base64 uses only letters,
                // digits, "+", "/" and "=", so it can sit inside the quoted attribute without
                // encoding. The title, file name and link text are HTML-encoded so that quotes or
                // angle brackets cannot break out of the tag.
                __result = string.Format("<a href=\"data:application/xlsx;base64,{0}\" title=\"{1}\" download=\"{2}\">{3}</a>",
                                         SaveToBase64String(),
                                         WebUtility.HtmlEncode(LinkTitle),
                                         WebUtility.HtmlEncode(OutPutFileName),
                                         WebUtility.HtmlEncode(LinkText));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        #endregion XLSX

        #endregion Save

        #region Colors

        /// <summary>
        /// Gets all colors in the instance.
        /// </summary>
        /// <returns>List<Color> object.</returns>
        internal List<Color> GetAllColors()
        {
            List<Color> __result = null;
            try
            {
                __result = new List<Color>();
                // Sheets are read in collection order, so colors from earlier sheets come first.
                foreach (Sheet __item in _spreadsheets)
                {
                    __result.AddRange(__item.GetAllColors());
                }
                // Distinct removes colors repeated across sheets and keeps the order in which each
                // color first appears.
                __result = __result.Distinct().ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        /// <summary>
        /// Gets all colors in the object and converts to a RGB string.
        /// </summary>
        /// <returns>List<string> object.</returns>
        internal List<string> GetAllColorsInRGB()
        {
            List<string> __result = null;
            try
            {
                __result = (from item in GetAllColors()
                            select "FF" + item.R.ToString("X2") +
                                   item.G.ToString("X2") + item.B.ToString("X2")).
                           ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return __result;
        }

        #endregion Colors

        #endregion Methods
    }
}
