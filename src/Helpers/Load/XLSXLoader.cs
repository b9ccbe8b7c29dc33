/*
 * Loads an .xlsx file into an ElriRex object. Load checks the file name, then Unpack copies the
 * file into a fresh folder under the temporary path and decompresses it there. The unpacked parts
 * are read in a fixed order: content types, core properties, workbook relationships, styles, sheet
 * list, shared strings, and finally sheet contents through SpreadsheetHelper. The unpack folder is
 * deleted after a successful load and after a failure, with delete errors ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using MireRex.Library.Spread.Helpers.Compression;
using MireRex.Library.Spread.Helpers.Load.Style;

namespace MireRex.Library.Spread.Helpers.Load
{
    internal class XLSXLoader
    {
        #region PRIVATE Variables
        /// <summary>
        /// Set by GetContentTypeProperties during Load; stays false until a load reaches that step.
        /// </summary>
        private bool _hasImages = false;
        private bool _hasComments = false;
        private bool _isDisposed = false;
        /// <summary>
        /// Parent directory for the unpack folders; each call to Unpack makes its own subfolder
        /// here.
        /// </summary>
        private string _temporaryPath = null;
        #endregion PRIVATE Variables

        #region CONSTRUCTOR
        public XLSXLoader( string TemporaryPath )
        {
            _temporaryPath = TemporaryPath;
        }
        #endregion CONSTRUCTOR

        #region INTERNAL Properties
        internal bool HasImages
        {
            get { return _hasImages; }
            private set { _hasImages = value; }
        }

        internal bool HasComments
        {
            get { return _hasComments; }
            private set { _hasComments = value; }
        }

        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }
        #endregion INTERNAL Properties

        #region INTERNAL > DISPOSE Method
        internal void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion INTERNAL > DISPOSE Method

        #region INTERNAL > LOAD Method
        /// <summary>
        /// Spread is changed in place: its first spreadsheet is filled and further ones are added.
        /// Any failure is rethrown after cleanup, so Spread can be left partly filled.
        /// </summary>
        internal void Load( ElriRex Spread, string FullFileName)
        {
            bool currentStatus = true;
            string location = null;
            WorkbookRelationshipsHelper    workbookRels = null;
            StyleHelper                 styles = null;
            List<string>                sharedStrings = null;

            try
            {
                // A null name is stopped here, before EndsWith below is called on it.
                if( string.IsNullOrEmpty( FullFileName ) && currentStatus )
                {
                    currentStatus = false;
                    throw new Exception(
                    "EN-US: The File name cannot be null or empty." +
                    "\r\nPT-BR: O Nome do Arquivo não pode ser Nulo ou Vazio."
                                           );
                }
                // The comparison ignores case, as the saver's does, so ".XLSX" is accepted. The
                // message shows the text from the last dot onward, or nothing if there is no dot.
                if( !( FullFileName.EndsWith( ".xlsx", StringComparison.OrdinalIgnoreCase ) ) && currentStatus )
                {
                    currentStatus = false;
                    throw new Exception(
                    string.Format("EN-US: The \"{0}\" extenssion is not an acceptable extenssion, the only extenssion acceptable is \".xlsx\"." +
                                           "\r\nPT-BR: A extenção \"{0}\" não é uma extenção aceitável, a única extenção aceitável é \".xlsx\"."
                                       , FullFileName.LastIndexOf(".") >= 0 ? FullFileName.Substring(FullFileName.LastIndexOf(".")) : string.Empty
                                        ));
                }
                if(currentStatus)
                {
                    // Unpack reports any copy or decompress failure only as false, so this message
                    // names just the extension; for example, a file "book.xlsx" that fails to
                    // unpack is reported as ".xlsx".
                    if (!Unpack(FullFileName, out location))
                    {
                        currentStatus = false;
                        throw new Exception(
                        string.Format( "EN-US: The \"{0}\" file is not an acceptable file." +
                                               "\r\nPT-BR: O arquivo \"{0}\" não é um arquivo aceitável."
                                           , FullFileName.Substring( FullFileName.LastIndexOf( "." ) )
                                            ));
                    }
                }
                if(currentStatus)
                {
                    GetContentTypeProperties( location );
                    GetCoreProperties( ref Spread, location );
                    // Relationships are read before styles and shared strings because both locate
                    // their files through it.
                    workbookRels = new WorkbookRelationshipsHelper( location );
                    styles = new StyleHelper( location, workbookRels.Styles.Location );
                    // Sheet ids, relationship ids and names are set on Spread before
                    // SpreadsheetHelper runs with the relationship entries, styles and shared
                    // strings.
                    GetWorkbookProperties( ref Spread, location );
                    sharedStrings = GetSharedStrings( workbookRels.SharedStrings.Location );
                    new SpreadsheetHelper( ref Spread, location, workbookRels.Spreadsheets, ref styles, ref sharedStrings );

                    // These helpers are disposed only on this successful path; an exception skips
                    // both calls.
                    workbookRels.Dispose();
                    styles.Dispose();
                    try
                    {
                        // Deleting the unpack folder is best effort; a failure here does not fail
                        // the load.
                        DirectoryInfo toDelete = new DirectoryInfo( location );
                        toDelete.Delete(true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed load removes its unpack folder too, ignoring a failure to delete it.
                try { if( location != null ) { new DirectoryInfo( location ).Delete(true); } } catch (Exception) { }
                throw ex;
            }
        }
        /// <summary>
        /// Copies the two content-type flags into HasImages and HasComments; the helper is disposed
        /// only if reading them succeeds.
        /// </summary>
        private void GetContentTypeProperties(string UnpackedLocation)
        {
            ContentTypesHelper cThelper = null;
            try
            {
                cThelper = new ContentTypesHelper(UnpackedLocation);
                _hasImages = cThelper.HasImages;
                _hasComments = cThelper.HasComments;
                cThelper.Dispose();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies creator, last-modified-by, created and modified values from the core properties
        /// onto Spread.
        /// </summary>
        private void GetCoreProperties(ref ElriRex Spread, string UnpackedLocation)
        {
            CorePropertiesHelper cPHelper = null;
            try
            {
                cPHelper = new CorePropertiesHelper( UnpackedLocation );
                Spread.Author           = cPHelper.Creator;
                Spread.LastModified     = cPHelper.LastModifiedBy;
                Spread.CreationDate     = cPHelper.Created;
                Spread.ModificaitonDate = cPHelper.Modified;
                cPHelper.Dispose();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Each child of the shared-strings root adds its text, joined from its plain text or all
        /// its rich-text runs (phonetic runs left out), so list position matches the order in the
        /// file. For example, the third entry is at index 2. An empty path gives an empty list
        /// rather than null.
        /// </summary>
        private List<string>GetSharedStrings(string FileLocation)
        {
            List<string>lisOut = null;
            XElement xEle = null;
            try
            {
                lisOut = new List<string>();
                if(!string.IsNullOrEmpty(FileLocation))
                {
                    xEle = XElement.Load( FileLocation );
                    if( xEle.HasElements ) {
                        foreach( XElement x in xEle.Elements() )
                        {
                            lisOut.Add( string.Concat( x.Elements().Where( item => item.Name.LocalName != "rPh" ).Select( item => item.Value ) ) );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lisOut = null;
                throw ex;
            }
            return lisOut;
        }
        /// <summary>
        /// Expects Spread to already hold one spreadsheet at index 0, which is filled rather than
        /// added. Each further sheet, from index 1, is added and then filled, so Spread ends with
        /// as many sheets as the workbook lists. A workbook with no sheet entries makes index 0
        /// throw ArgumentOutOfRangeException, and lists of unequal length throw the same way part
        /// way through.
        /// </summary>
        private void GetWorkbookProperties(ref ElriRex Spread, string UnpackedLocation)
        {
            WorkbookHelper wBhelper = null;
            try
            {
                wBhelper = new WorkbookHelper( UnpackedLocation );
                Spread.Spreadsheets[0].ID = wBhelper.SheetsIDs[0];
                Spread.Spreadsheets[0].RID = wBhelper.SheetsRIDs[0];
                Spread.Spreadsheets[0].Name = wBhelper.SheetsNames[0];
                
                for (int i = 1; i < wBhelper.SpreadsheetCount; i++)
                {
                    Spread.AddSpreadsheet();
                    Spread.Spreadsheets[i].ID = wBhelper.SheetsIDs[i];
                    Spread.Spreadsheets[i].RID = wBhelper.SheetsRIDs[i];
                    Spread.Spreadsheets[i].Name = wBhelper.SheetsNames[i];

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns true with the unpack folder path, or false with null after trying to remove the
        /// folder it made.
        /// </summary>
        private bool Unpack( string FullFileName, out string UnpackedLocation)
        {
            bool wasUncompressed = true;
            CommonFunctionalities cHelper = null;
            Compressor zip = null;
            string newPath = null;
            try
            {
                cHelper = new CommonFunctionalities();
                // A new identifier per call gives each load its own folder; any existing folder
                // with that name is wiped first.
                UnpackedLocation = System.IO.Path.Combine( _temporaryPath, cHelper.GetUniqueIdentifier() );
                if(Directory.Exists(UnpackedLocation))
                {
                    Directory.Delete(UnpackedLocation, true);
                }
                Directory.CreateDirectory(UnpackedLocation);
                // The copied archive keeps its file name and sits beside the unpacked parts, so it
                // is removed when the whole folder is deleted.
                newPath = Path.Combine(UnpackedLocation, new FileInfo(FullFileName).Name);
                File.Copy( FullFileName, newPath, true);
                zip = new Compressor();
                zip.Decompress(newPath, UnpackedLocation, true);
                zip.Dispose();
                cHelper.Dispose();
            }
            catch (Exception)
            {
                // The folder made for a copy that fails to copy or unpack is removed.
                try { if( newPath != null ) { Directory.Delete( Path.GetDirectoryName( newPath ), true ); } } catch (Exception) { }
                // With location null, Load's catch has nothing left to delete for this failure.
                UnpackedLocation = null;
                wasUncompressed = false;
            }
            return wasUncompressed;
        }
        #endregion INTERNAL > LOAD Method
    }
}
