using System;
using System.Linq;
using System.Text;
using System.IO;

using MireRex.Library.Spread.Spreadsheet;
using MireRex.Library.Spread.Helpers.Compression;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects;
using CttObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.ContentTypes;
using DAppObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.App;
using DCoreObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.DocProps.Core;
using XLCmtObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments;
using XLDrawObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings;
using XLSSObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.SharedStrings;
using XLStylObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles;
using XLThemObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme;
using XLWshtObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets;
using XLWbkObjects = MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Workbook;

namespace MireRex.Library.Spread.Helpers.Save
{
    /// <summary>
    /// Writes a workbook as an .xlsx package by building each part in a unique temporary folder and
    /// then compressing that folder. A single instance holds only the temporary root, so it can be
    /// reused for several saves.
    /// </summary>
    class XLSXSaver
    {
        #region Variables

        bool _isDisposed = false;
        string _temporaryPath = null;

        #endregion

        #region Construtor

        public XLSXSaver(string TemporaryPath)
        {
            _temporaryPath = TemporaryPath;
        }

        #endregion

        #region Properties

        internal bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// EN-US: Saves the document, according to the informed file name.
        /// PT-BR: Salva o documento, de acordo com o nome de arquivo informado.
        /// </summary>
        internal bool Save(ElriRex Spread, string FullFileName)
        {
            // Returns true only when the private Save completes, since any failure rethrows.
            bool _state = false;
            try
            {
                Save(Spread, FullFileName, false);
                _state = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _state;
        }

        /// <summary>
        /// EN-US: Transforms the current document in an array of bytes.
        /// PT-BR: Transforma o documento atual em um array de bytes.
        /// </summary>
        internal byte[] ToByteArray(ElriRex Spread)
        {
            byte[] _toByteArray = null;

            try
            {
                // In byte mode the private Save returns the archive bytes.
                _toByteArray = (byte[])Save(Spread, null, true);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _toByteArray;
        }

        /// <summary>
        /// EN-US: Transforms the current document in base 64 string.
        /// PT-BR: Transforma o documento atual em string de base 64.
        /// </summary>
        internal string ToBase64String(ElriRex Spread)
        {
            string _toBase64String = null;

            try
            {
                // The bytes come from the same in-memory save as ToByteArray.
                _toBase64String = Convert.ToBase64String(ToByteArray(Spread));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _toBase64String;
        }

        /// <summary>
        /// EN-US: Performs garbage collector Release.
        /// PT-BR: Realiza a liberação pelo garbage collector.
        /// </summary>
        internal void Dispose()
        {
            // Repeated calls do nothing after the first one.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// EN-US: Sits everyting together to save the Excel spreadsheet.
        /// PT-BR: Junta tudo para salvar a planilha do excel.
        /// </summary>
        /// <param name="FullFileName">EN-US: File name to be saved.
        /// <para>PT-BR: Nome do arquivo a ser salvo.</para></param>
        /// <param name="ToBytes">EN-US: Boolean variable that instructs if should be saved to array of bytes.
        /// <para>PT-BR: Variável booleana que instrui se deve ser salvo em um array de bytes.</para></param>
        private object Save(ElriRex Spread, string FullFileName = null, bool ToBytes = false)
        {
            bool _proceed = true;
            object _toReturn = null;
            string _packingLocation = null;
            bool _sharedStrings = false;
            Compression.Compressor _compressor = null;

            try
            {
                // Without a file name only the byte output is possible. The next check can never
                // fire, because this one already covers the same condition.
                if (string.IsNullOrEmpty(FullFileName) && !ToBytes)
                {
                    _proceed = false;
                    throw new Exception(
                        "EN-US: Invalid Save Option.\r\n" +
                        "PT-BR: Opção de Gravação Inválida.");
                }

                if (string.IsNullOrEmpty(FullFileName) && _proceed != false && !ToBytes)
                {
                    _proceed = false;
                    throw new Exception(
                        "EN-US: The File name cannot be null or empty.\r\n" +
                        "PT-BR: O Nome do Arquivo não pode ser Nulo ou Vazio.");
                }

                // Only a file target is checked for the extension. The check ignores case, so
                // ".XLSX" is accepted.
                if (!string.IsNullOrEmpty(FullFileName) && _proceed != false && !ToBytes)
                {
                    if (!FullFileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase))
                    {
                        _proceed = false;
                        throw new Exception(
                            string.Format("EN-US: The \"{0}\" extenssion is not an acceptable extenssion, the only extenssion acceptable is \".xlsx\".\r\n" +
                            "PT-BR: A extenção \"{0}\" não é uma extenção aceitável, a única extenção aceitável é \".xlsx\".", FullFileName.LastIndexOf(".") >= 0 ? FullFileName.Substring(FullFileName.LastIndexOf(".")) : FullFileName));
                    }
                }

                if (_proceed)
                {
                    // The temporary folder must exist before any part is written. When it fails,
                    // the message names the system temp path, not the configured one.
                    if (!PackPath(out _packingLocation))
                    {
                        _proceed = false;
                        throw new Exception(
                            string.Format("EN-US: The creation of the temporary files in the temporary Windows worksheetPath was unsuccessfully, please varify the application permission to the temporary worksheetPath \"{0}\".\r\n" +
                            "PT-BR: A criação dos arquivos temporários na pasta temporária do Windows não foi bem sucedida, por favor verfique as pemissões da aplicação na pasta temporária \"{0}\".", Path.GetTempPath()));
                    }
                }

                // Parts with counters must run in a fixed order. Comments and drawings store file
                // names on each sheet that GenerateXLWorksheets later reads, and shared strings
                // supply the flag used by GenerateXLRels.
                if (_proceed)
                {
                    // [Content_Types].xml
                    GenerateContentTypes(Spread, _packingLocation);

                    // docProps/app.xml
                    GenerateDocPropsApp(Spread, _packingLocation);

                    // docProps/core.xml
                    GenerateDocPropsCore(Spread, _packingLocation);

                    // _rels/.rels
                    GenerateRootRels(_packingLocation);

                    // xl\workbook.xml
                    GenerateWorkbook(Spread, _packingLocation);

                    // xl/sharedStrings.xml
                    GenerateSharedStrings(Spread, _packingLocation, out _sharedStrings);

                    // xl/styles.xml
                    GenerateStyles(Spread, _packingLocation);

                    // xl/comments<x>.xml
                    // xl/drawings/vmlDrawing<x>.vml
                    GenerateComments(Spread, _packingLocation);

                    // xl/_rels/workbook.xml.rels
                    GenerateXLRels(Spread, _packingLocation, _sharedStrings);

                    // xl/drawings/drawing<x>.xml
                    // xl/media/image<x>.jpeg
                    GenerateXLDrawings(Spread, _packingLocation);

                    // xl/theme/theme1.xml
                    GenerateXLTheme(_packingLocation);

                    // xl/worksheets/sheet<x>.xml
                    GenerateXLWorksheets(Spread, _packingLocation);
                    
                    // Compact the file!
                    _compressor = new Compression.Compressor();
                    _compressor.Level = Compression.CompressionLevel.UltraCompression;
                    // The archive is written next to the temporary folder with ".xlsx" added. The
                    // file is then copied or read from that path.
                    _compressor.Compress(_packingLocation, string.Format("{0}.xlsx", _packingLocation), true, true);
                    _compressor.Dispose();

                    if (!ToBytes)
                    {
                        // An existing target file is overwritten.
                        File.Copy(string.Format("{0}.xlsx", _packingLocation), FullFileName, true);
                    }
                    else
                    {
                        _toReturn = File.ReadAllBytes(string.Format("{0}.xlsx", _packingLocation));
                    }

                    // Temporary files are removed only after the result has been copied or read. A
                    // cleanup failure is ignored so that it cannot lose the output.
                    try
                    {
                        Directory.Delete(_packingLocation, true);
                        File.Delete(string.Format("{0}.xlsx", _packingLocation));
                    }
                    catch (Exception)
                    {
                        // if any error occurs when deleting the temporary files, just move on...
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _toReturn;
        }

        /// <summary>
        /// EN-US: Generates the CONTENT_TYPES file with all needed informations.
        /// PT-BR: Gera o arquivo CONTENT_TYPES, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateContentTypes(ElriRex Spread, string PackingLocation)
        {
            CttObjects.ContentTypes _contentTypes = null;
            int _l = 0;
            int _drawingID = 1;
            int _commentID = 1;
            bool _proceed = false;

            try
            {
                _contentTypes = new CttObjects.ContentTypes();
                _contentTypes.Default.Add(new CttObjects.Default() { Extension = "rels", ContentType = "application/vnd.openxmlformats-package.relationships+xml" });
                _contentTypes.Default.Add(new CttObjects.Default() { Extension = "xml", ContentType = "application/xml" });

                if (Spread.HasComments)
                {
                    _contentTypes.Default.Add(new CttObjects.Default() { Extension = "vml", ContentType = "application/vnd.openxmlformats-officedocument.vmlDrawing" });
                }

                if (Spread.HasImages)
                {
                    _l = 0;
                    _proceed = false;
                    // Each scan stops at the first sheet holding that image type, so each
                    // extension default is added at most once. Duplicate Default entries for one
                    // extension are not allowed in a package.
                    while (_l < Spread.Spreadsheets.Count && !_proceed)
                    {
                        if (Spread.Spreadsheets[_l].Images.Exists(item => item.Imagetype == SheetImageTypes.GIF))
                        {
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "gif", ContentType = "image/gif" });
                            _proceed = true;
                        }
                        _l++;
                    }

                    _l = 0;
                    _proceed = false;
                    while (_l < Spread.Spreadsheets.Count && !_proceed)
                    {
                        if (Spread.Spreadsheets[_l].Images.Exists(item => item.Imagetype == SheetImageTypes.JPEG))
                        {
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "jpeg", ContentType = "image/jpeg" });
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "jpg", ContentType = "image/jpeg" });
                            _proceed = true;
                        }
                        _l++;
                    }

                    _l = 0;
                    _proceed = false;
                    while (_l < Spread.Spreadsheets.Count && !_proceed)
                    {
                        if (Spread.Spreadsheets[_l].Images.Exists(item => item.Imagetype == SheetImageTypes.PNG))
                        {
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "png", ContentType = "image/png" });
                            _proceed = true;
                        }
                        _l++;
                    }

                    _l = 0;
                    _proceed = false;
                    while (_l < Spread.Spreadsheets.Count && !_proceed)
                    {
                        if (Spread.Spreadsheets[_l].Images.Exists(item => item.Imagetype == SheetImageTypes.TIFF))
                        {
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "tif", ContentType = "image/tiff" });
                            _contentTypes.Default.Add(new CttObjects.Default() { Extension = "tiff", ContentType = "image/tiff" });
                            _proceed = true;
                        }
                        _l++;
                    }
                }

                _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/xl/workbook.xml", ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml" });

                foreach (Sheet _spreadSheet in Spread.Spreadsheets)
                {
                    // The part name uses SaveName, which must match the worksheet file name
                    // written by GenerateXLWorksheets.
                    _contentTypes.Override.Add(new CttObjects.Override() { PartName = string.Format("/xl/worksheets/{0}.xml", _spreadSheet.SaveName), ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml" });
                }

                _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/xl/theme/theme1.xml", ContentType = "application/vnd.openxmlformats-officedocument.theme+xml" });
                _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/xl/styles.xml", ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml" });

                // This override is added by the same rule GenerateSharedStrings writes
                // sharedStrings.xml by: some text cell holds more than white space.
                if (Spread.Spreadsheets.Exists(sheet => sheet.Rows.Exists(row => row.Cells.Exists(cell => cell.ValueType == CellValueType.Text && !string.IsNullOrEmpty(cell.Value.ToString().Trim())))))
                {
                    _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/xl/sharedStrings.xml", ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml" });
                }

                // Drawing parts are numbered by counting only the sheets with images, so the
                // numbers must match the counter order in GenerateXLDrawings.
                if (Spread.HasImages)
                {
                    foreach (Sheet _spreadSheet in Spread.Spreadsheets)
                    {
                        if (_spreadSheet.HasImages)
                        {
                            _contentTypes.Override.Add(new CttObjects.Override() { PartName = string.Format("/xl/drawings/drawing{0}.xml", _drawingID), ContentType = "application/vnd.openxmlformats-officedocument.drawing+xml" });
                            _drawingID++;
                        }
                    }
                }

                // Comment parts are numbered the same way as in GenerateComments, counting only
                // the sheets that have comments.
                if (Spread.HasComments)
                {
                    foreach (Sheet _spreadSheet in Spread.Spreadsheets)
                    {
                        if (_spreadSheet.HasComments)
                        {
                            _contentTypes.Override.Add(new CttObjects.Override() { PartName = string.Format("/xl/comments{0}.xml", _commentID), ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.comments+xml" });
                            _commentID++;
                        }
                    }
                }

                _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/docProps/core.xml", ContentType = "application/vnd.openxmlformats-package.core-properties+xml" });
                _contentTypes.Override.Add(new CttObjects.Override() { PartName = "/docProps/app.xml", ContentType = "application/vnd.openxmlformats-officedocument.extended-properties+xml" });

                File.WriteAllText(Path.Combine(PackingLocation, "[Content_Types].xml"), _contentTypes.ToString());
                _contentTypes.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_contentTypes);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the APP file with all needed informations.
        /// PT-BR: Gera o arquivo APP, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateDocPropsApp(ElriRex Spread, string PackingLocation)
        {
            DAppObjects.App _app = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "docProps/");

                _app = new DAppObjects.App();

                _app.Company = Spread.Author;
                _app.SetSpreadsheetCount(Spread.Spreadsheets.Count);

                foreach (Sheet _spreadSheet in Spread.Spreadsheets)
                {
                    _app.AddSpreadsheetName(_spreadSheet.Name);
                }

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "app.xml"), _app.ToString());
                _app.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_app);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the CORE file with all needed informations.
        /// PT-BR: Gera o arquivo CORE, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateDocPropsCore(ElriRex Spread, string PackingLocation)
        {
            DCoreObjects.Core _core = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "docProps/");

                _core = new DCoreObjects.Core();

                _core.Created.Value_DT = Spread.CreationDate;
                _core.Modified.Value_DT = Spread.ModificaitonDate;
                _core.Creator = Spread.Author;
                _core.LastModifiedBy = Spread.LastModified;

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "core.xml"), _core.ToString());
                _core.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_core);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the root rels file with all needed informations.
        /// PT-BR: Gera o rels file do root, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateRootRels(string PackingLocation)
        {
            Rels _rootRels = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "_rels/");

                _rootRels = new Rels();

                _rootRels.Relationship.Add(new Relationship() { Id = "rId3", Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties", Target = "docProps/app.xml" });
                _rootRels.Relationship.Add(new Relationship() { Id = "rId2", Type = "http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties", Target = "docProps/core.xml" });
                _rootRels.Relationship.Add(new Relationship() { Id = "rId1", Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument", Target = "xl/workbook.xml" });

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, ".rels"), _rootRels.ToString());
                _rootRels.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_rootRels);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the WORKBOOK file with all needed informations.
        /// PT-BR: Gera o arquivo WORKBOOK, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateWorkbook(ElriRex Spread, string PackingLocation)
        {
            XLWbkObjects.Workbook _workbook = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "xl/");

                _workbook = new XLWbkObjects.Workbook();

                _workbook.SetActiveSpreadsheet(Spread.ActiveSpreadsheetID);

                foreach (Sheet _spreadsheet in Spread.Spreadsheets)
                {
                    _workbook.AddSpreadsheet(_spreadsheet.Name, _spreadsheet.ID.ToString(), _spreadsheet.RID);
                }

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "workbook.xml"), _workbook.ToString());
                _workbook.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_workbook);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the shared strings file with all needed informations.
        /// <para>Doing a bug fix, the code only writes the shared strings if there's any defined strings.</para>
        /// PT-BR: Gera o arquivo shared strings, com todas as informações necessárias inclusas.
        /// <para>Fazendo uma correção de erro, o código somente escreve o arquivo shared strings se houverem strings a serem escritas.</para>
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        /// <param name="SharedStringsGenerated">EN-US: True if the shared strings file was written. False if not.
        /// <para>PT-BR: Verdadeiro caso o arquivo shared strings tenha sido escrito. Falso se não.</para></param>
        private void GenerateSharedStrings(ElriRex Spread, string PackingLocation, out bool SharedStringsGenerated)
        {
            XLSSObjects.SharedStrings _sharedStrings = null;
            string _directory = null;

            try
            {
                if (Spread.HasDefinedStrings)
                {
                    _directory = Path.Combine(PackingLocation, "xl/");

                    _sharedStrings = new XLSSObjects.SharedStrings();

                    for (int _i = 0; _i < Spread.Spreadsheets.Count; _i++)
                    {
                        for (int _j = 0; _j < Spread.Spreadsheets[_i].Rows.Count; _j++)
                        {
                            _sharedStrings.AddStrings(Spread.Spreadsheets[_i].Rows[_j].Cells);
                        }
                    }

                    // HasDefinedStrings can be true while no cell adds a string. In that case the
                    // file is skipped and the out flag stays false, so GenerateXLRels adds no
                    // relationship.
                    if (_sharedStrings.SI.Count > 0)
                    {
                        SharedStringsGenerated = true;

                        if (!Directory.Exists(_directory))
                        {
                            Directory.CreateDirectory(_directory);
                        }

                        File.WriteAllText(Path.Combine(_directory, "sharedStrings.xml"), _sharedStrings.ToString());
                    }
                    else
                    {
                        SharedStringsGenerated = false;
                    }

                    _sharedStrings.Dispose();
                }
                else
                {
                    SharedStringsGenerated = false;
                }
            }
            catch (Exception ex)
            {
                AutoDispose(_sharedStrings);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the STYLES file with all needed informations.
        /// PT-BR: Gera o arquivo STYLES, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateStyles(ElriRex Spread, string PackingLocation)
        {
            XLStylObjects.Styles _styles = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "xl/");

                _styles = new XLStylObjects.Styles();

                _styles.AddStyle(Spread);

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "styles.xml"), _styles.ToString());
                _styles.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_styles);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the COMMENTS and VMLDRAWING files with all needed informations.
        /// PT-BR: Gera os arquivos de COMMENTS e VMLDRAWING, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateComments(ElriRex Spread, string PackingLocation)
        {
            XLCmtObjects.Comments _comments = null;
            XLCmtObjects.BoxAllocation _boxAllocation = null;
            string _directory = null;
            string _vmlDirectory = null;
            int _commentModCount = 1;
            int _boxAllocationModCount = 1;

            try
            {
                if (Spread.HasComments)
                {
                    _directory = Path.Combine(PackingLocation, "xl/");
                    _vmlDirectory = Path.Combine(PackingLocation, "xl/drawings");

                    if (!Directory.Exists(_directory))
                    {
                        Directory.CreateDirectory(_directory);
                    }

                    if (!Directory.Exists(_vmlDirectory))
                    {
                        Directory.CreateDirectory(_vmlDirectory);
                    }

                    for (int i = 0; i < Spread.Spreadsheets.Count; i++)
                    {
                        if (Spread.Spreadsheets[i].HasComments)
                        {
                            _comments = new XLCmtObjects.Comments();
                            _boxAllocation = new XLCmtObjects.BoxAllocation();
                            // Comment file numbers count only the sheets that have comments, in
                            // sheet order. This matches the comment overrides in
                            // GenerateContentTypes, and the full paths are kept on the sheet for
                            // the worksheet rels.
                            Spread.Spreadsheets[i].CommentFileName = Path.Combine(_directory, string.Format("comments{0}.xml", _commentModCount));
                            Spread.Spreadsheets[i].CommentVMLFileName = Path.Combine(_vmlDirectory, string.Format("vmlDrawing{0}.vml", _commentModCount));

                            for (int j = 0; j < Spread.Spreadsheets[i].Rows.Count; j++)
                            {
                                if (Spread.Spreadsheets[i].Rows[j].HasComments)
                                {
                                    for (int k = 0; k < Spread.Spreadsheets[i].Rows[j].Cells.Count; k++)
                                    {
                                        if (Spread.Spreadsheets[i].Rows[j].Cells[k].HasComments)
                                        {
                                            _comments.AddComment(Spread.Spreadsheets[i].Rows[j].Cells[k].Comment, Spread.Spreadsheets[i].Rows[j].Cells[k].ID);
                                            // The box shape counter runs across all sheets and is
                                            // never reset, so shape ids stay unique in the
                                            // workbook. The zero-based row and column indexes
                                            // place the anchor, and 108 by 59.25 is the fixed box
                                            // size.
                                            _boxAllocation.AddBoxAllocation(_boxAllocationModCount, _commentModCount, j, k, GetCommentXCoordinate(Spread.Spreadsheets[i], k), GetCommentYCoordinate(Spread.Spreadsheets[i], j), 108, 59.25M);
                                            _boxAllocationModCount++;
                                        }
                                    }
                                }
                            }

                            File.WriteAllText(Spread.Spreadsheets[i].CommentFileName, _comments.ToString());
                            File.WriteAllText(Spread.Spreadsheets[i].CommentVMLFileName, _boxAllocation.ToString());

                            _comments.Dispose();
                            _boxAllocation.Dispose();

                            _commentModCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AutoDispose(_comments);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the XL RELS file with all needed informations.
        /// PT-BR: Gera o arquivo XL RELS, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        /// <param name="SharedStringsGenerated">EN-US: True if the shared strings was generated. False if not.
        /// <para>PT-BR: Verdadeiro caso o SharedStrings foi gerado. Falso se não.</para></param>
        private void GenerateXLRels(ElriRex Spread, string PackingLocation, bool SharedStringsGenerated)
        {
            Rels _xlRels = null;
            string _directory = null;
            int _sheetCount = 1;

            try
            {
                _directory = Path.Combine(PackingLocation, "xl/_rels/");

                _xlRels = new Rels();

                _sheetCount = Spread.Spreadsheets.Count;

                // Sheets take rId1..rIdN in reverse order, and the fixed parts take the ids just
                // after N. For example, with 3 sheets the theme gets rId4, styles rId5 and shared
                // strings rId6. Each sheet's RID passed to the workbook must match "rId" + (index
                // + 1), and the target sheet<index+1>.xml must match that sheet's SaveName.
                for (int i = (Spread.Spreadsheets.Count - 1); i >= 0; i--)
                {
                    _xlRels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", (i + 1)), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet", Target = string.Format("worksheets/sheet{0}.xml", (i + 1)) });
                }

                // The shared strings relationship is added only when the file was written.
                // Otherwise the package would point at a missing part.
                if (SharedStringsGenerated)
                {
                    _xlRels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", (_sheetCount + 3)), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings", Target = "sharedStrings.xml" });
                }
                _xlRels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", (_sheetCount + 2)), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles", Target = "styles.xml" });
                _xlRels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", (_sheetCount + 1)), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme", Target = "theme/theme1.xml" });

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "workbook.xml.rels"), _xlRels.ToString());
                _xlRels.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_xlRels);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the XL DRAWINGS file with all needed informations.
        /// PT-BR: Gera o arquivo XL DRAWINGS, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateXLDrawings(ElriRex Spread, string PackingLocation)
        {
            XLDrawObjects.WSDr _wsDr = null;
            Rels _rels = null;
            string _drawingsDirectory = null;
            string _mediaDirectory = null;
            string _relsDirectory = null;
            string _imageRelativePath = null;
            int _modCounter = 1;
            int _imageCounter = 1;

            try
            {
                if (Spread.HasImages)
                {
                    _drawingsDirectory = Path.Combine(PackingLocation, "xl/drawings/").Replace("\\", "/");
                    _mediaDirectory = Path.Combine(PackingLocation, "xl/media/").Replace("\\", "/");
                    _relsDirectory = Path.Combine(PackingLocation, "xl/drawings/_rels").Replace("\\", "/");
                    // Produces "../media/" from the drawings folder. It relies on "/media"
                    // appearing only once in the normalised media path.
                    _imageRelativePath = string.Format("..{0}", _mediaDirectory.Substring(_mediaDirectory.IndexOf(@"/media")));

                    if (!Directory.Exists(_drawingsDirectory))
                    {
                        Directory.CreateDirectory(_drawingsDirectory);
                    }

                    if (!Directory.Exists(_mediaDirectory))
                    {
                        Directory.CreateDirectory(_mediaDirectory);
                    }

                    if (!Directory.Exists(_relsDirectory))
                    {
                        Directory.CreateDirectory(_relsDirectory);
                    }
                    
                    for (int i = 0; i < Spread.Spreadsheets.Count; i++)
                    {
                        if (Spread.Spreadsheets[i].HasImages)
                        {
                            _wsDr = new XLDrawObjects.WSDr();
                            _rels = new Rels();

                            for (int j = 0; j < Spread.Spreadsheets[i].Images.Count; j++)
                            {
                                _wsDr.AddImages(Spread.Spreadsheets[i].Images[j]);
                                // Image numbers run across the whole workbook and never restart
                                // per sheet, so every name in xl/media is unique. The extension
                                // comes from the lower-cased enum name, such as "jpeg", which must
                                // have a content type default.
                                Spread.Spreadsheets[i].Images[j].SaveName = string.Format("image{0}.{1}", _imageCounter, Spread.Spreadsheets[i].Images[j].Imagetype.ToString().ToLower());
                                File.WriteAllBytes(Path.Combine(_mediaDirectory, Spread.Spreadsheets[i].Images[j].SaveName), Spread.Spreadsheets[i].Images[j].Data);
                                // The image relationship id is taken from the image's RID, which
                                // AddImages is expected to have referenced in the drawing XML.
                                _rels.Relationship.Add(new Relationship() { Id = Spread.Spreadsheets[i].Images[j].RID, Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/image", Target = string.Format("{0}{1}", _imageRelativePath, Spread.Spreadsheets[i].Images[j].SaveName) });
                                _imageCounter++;
                            }

                            // Drawing numbers count only the sheets that have images, in sheet
                            // order. This matches the drawing overrides numbered in
                            // GenerateContentTypes.
                            Spread.Spreadsheets[i].ImagesFile = Path.Combine(_drawingsDirectory, string.Format("drawing{0}.xml", _modCounter));
                            File.WriteAllText(Spread.Spreadsheets[i].ImagesFile, _wsDr.ToString());
                            File.WriteAllText(Path.Combine(_relsDirectory, string.Format("drawing{0}.xml.rels", _modCounter)), _rels.ToString());
                            _modCounter++;

                            _wsDr.Dispose();
                            _rels.Dispose();
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                AutoDispose(_wsDr);
                throw ex;
            }
        }
        
        /// <summary>
        /// EN-US: Generates the XLS THEME file with all needed informations.
        /// PT-BR: Gera o arquivo XLS THEME, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateXLTheme(string PackingLocation)
        {
            XLThemObjects.Theme _theme = null;
            string _directory = null;

            try
            {
                _directory = Path.Combine(PackingLocation, "xl/theme/");

                _theme = new XLThemObjects.Theme();

                if (!Directory.Exists(_directory))
                {
                    Directory.CreateDirectory(_directory);
                }

                File.WriteAllText(Path.Combine(_directory, "theme1.xml"), _theme.ToString());
                _theme.Dispose();
            }
            catch (Exception ex)
            {
                AutoDispose(_theme);
                throw ex;
            }
        }

        /// <summary>
        /// EN-US: Generates the XLS WORKSHEETS file with all needed informations.
        /// PT-BR: Gera o arquivo XLS WORKSHEETS, com todas as informações necessárias inclusas.
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the file will be saved.
        /// <para>PT-BR: A localização onde o arquivo será salvo.</para></param>
        private void GenerateXLWorksheets(ElriRex Spread, string PackingLocation)
        {
            XLWshtObjects.Worksheet _worksheet = null;
            Rels _rels = null;
            string _wshtDirectory = null;
            string _wshtRelsDirectory = null;
            int _modCounter = 1;

            try
            {
                _wshtDirectory = Path.Combine(PackingLocation, "xl/worksheets/");
                _wshtRelsDirectory = Path.Combine(PackingLocation, "xl/worksheets/_rels/");
                if (!Directory.Exists(_wshtDirectory))
                {
                    Directory.CreateDirectory(_wshtDirectory);
                }

                if (!Directory.Exists(_wshtRelsDirectory))
                {
                    Directory.CreateDirectory(_wshtRelsDirectory);
                }

                for (int i = 0; i < Spread.Spreadsheets.Count; i++)
                {
                    // Relationship ids restart at rId1 for every sheet because each sheet has its
                    // own rels file. The vml drawing comes first, then the image drawing, then the
                    // comments.
                    _modCounter = 1;
                    _rels = new Rels();
                    if (Spread.Spreadsheets[i].HasComments)
                    {
                        // CommentVMLFileName, ImagesFile and CommentFileName are only set by
                        // GenerateComments and GenerateXLDrawings. Those must therefore run before
                        // this method.
                        _rels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", _modCounter), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing", Target = GetRelativePath(PackingLocation, Spread.Spreadsheets[i].CommentVMLFileName, _wshtDirectory) });
                        // The chosen ids are stored on the sheet so the worksheet XML written just
                        // below can refer to them. This is why the rels have to be built before
                        // Parse.
                        Spread.Spreadsheets[i].VMLRelationshipID = string.Format("rId{0}", _modCounter);
                        _modCounter++;
                    }
                    if (Spread.Spreadsheets[i].HasImages)
                    {
                        _rels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", _modCounter), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/drawing", Target = GetRelativePath(PackingLocation, Spread.Spreadsheets[i].ImagesFile, _wshtDirectory) });
                        Spread.Spreadsheets[i].DrawingRelationshipID = string.Format("rId{0}", _modCounter);
                        _modCounter++;
                    }
                    if (Spread.Spreadsheets[i].HasComments)
                    {
                        _rels.Relationship.Add(new Relationship() { Id = string.Format("rId{0}", _modCounter), Type = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments", Target = GetRelativePath(PackingLocation, Spread.Spreadsheets[i].CommentFileName, _wshtDirectory) });
                        _modCounter++;
                    }
                    File.WriteAllText(Path.Combine(_wshtRelsDirectory, string.Format("{0}.xml.rels", Spread.Spreadsheets[i].SaveName)), _rels.ToString());
                    _rels.Dispose();
                    _worksheet = new XLWshtObjects.Worksheet();
                    // A sheet is marked active when ActiveSpreadsheetID, a zero-based position,
                    // equals its position, as the workbook's active tab is.
                    _worksheet.Parse(Spread.Spreadsheets[i], (Spread.ActiveSpreadsheetID == i));
                    File.WriteAllText(Path.Combine(_wshtDirectory, string.Format("{0}.xml", Spread.Spreadsheets[i].SaveName)), _worksheet.ToString());
                    _worksheet.Dispose();
                }
            }
            catch (Exception ex)
            {
                AutoDispose(_worksheet);
                throw ex;
            }
        }
        
        /// <summary>
        /// EN-US: Provides the bundle temporary folder with its full path.
        /// <para>Ensures that there's no other previous folder with this name, if has, delete it and creates a new one.</para>
        /// PT-BR: Provê a pasta temporária do pacote em com seu caminho completo.
        /// <para>Garante que não existam outras pastas temporárias no local antigamente, caso exista, apaga-as e cria uma nova.</para>
        /// </summary>
        /// <param name="PackingLocation">EN-US: The location where the files will be packed.
        /// <para>PT-BR: O local, onde os arquivos serão empacotados.</para></param>
        /// <returns>EN-US: Boolean variable that indicates if it was successfully or not.
        /// <para>PT-BR: Variável booleana que indica sucesso ou falha do processo.</para></returns>
        private bool PackPath(out string PackingLocation)
        {
            bool _packed = true;
            CommonFunctionalities _commonFunc = null;

            try
            {
                _commonFunc = new CommonFunctionalities();

                // Each save gets its own folder under the configured temporary path. Any leftover
                // folder with the same name is deleted first.
                PackingLocation = Path.Combine(_temporaryPath, _commonFunc.GetUniqueIdentifier());
                // Forward slashes are used so that the later string replaces in GetRelativePath
                // match this prefix.
                PackingLocation = PackingLocation.Replace("\\", "/");

                if (Directory.Exists(PackingLocation))
                {
                    Directory.Delete(PackingLocation, true);
                }
                Directory.CreateDirectory(PackingLocation);

                _commonFunc.Dispose();
            }
            catch (Exception)
            {
                PackingLocation = null;
                _packed = false;
            }

            return _packed;
        }

        /// <summary>
        /// EN-US: Disposes the object if it's not null.
        /// <para>If it causes any exception, this exception is going to be ignored.</para>
        /// PT-BR: Descarta o objeto caso ele não seja nulo.
        /// <para>Se causar alguma exceção, esta exceção será ignorada.</para>
        /// </summary>
        /// <param name="Object">EN-US: The object to be disposed.
        /// <para>PT-BR: O objeto a ser descartado.</para></param>
        private void AutoDispose(IDisposable Object)
        {
            try
            {
                if (Object != null)
                {
                    Object.Dispose();
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// EN-US: Removes the Root Folder and returns only the needed to go to the selected sheet image.
        /// PT-BR: Remove o Root Folder e retorna somente o necessário para ir para o arquivo de imagem da planilha selecionada.
        /// </summary>
        private string GetRelativePath(string PackingLocation, string DrawingFile, string SheetPath)
        {
            StringBuilder _relativePath = null;
            string _returnValue = null;
            string[] _dataPath = null;
            string[] _sheetPath = null;
            int _modCounter = 0;
            int _subModCounter = 0;

            try
            {
                PackingLocation = PackingLocation.Replace("\\", "/");
                DrawingFile = DrawingFile.Replace("\\", "/");
                SheetPath = SheetPath.Replace("\\", "/");

                // Strips the package root so both paths are relative to it. This works only when
                // PackingLocation was normalised to forward slashes the same way as the file
                // paths.
                DrawingFile = DrawingFile.Replace(PackingLocation, "");
                if (DrawingFile.StartsWith("/"))
                {
                    DrawingFile = DrawingFile.Substring(1);
                }

                SheetPath = SheetPath.Replace(PackingLocation, "");
                if (SheetPath.StartsWith("/"))
                {
                    SheetPath = SheetPath.Substring(1);
                }

                _dataPath = DrawingFile.Split('/');
                _sheetPath = SheetPath.Split('/');
                _relativePath = new StringBuilder();

                // Walks the target path's segments in step with the sheet folder's. A matching
                // segment at the same depth becomes "..", any other is copied, so
                // "xl/drawings/vmlDrawing1.vml" against "xl/worksheets/" gives
                // "../drawings/vmlDrawing1.vml".
                while (_modCounter < _dataPath.Length)
                {
                    if (_relativePath.Length > 0)
                    {
                        _relativePath.Append("/");
                    }

                    if (_sheetPath.Length > _subModCounter)
                    {
                        if (_dataPath[_modCounter] == _sheetPath[_subModCounter])
                        {
                            _relativePath.Append("..");
                        }
                        else
                        {
                            _relativePath.Append(_dataPath[_modCounter]);
                        }
                    }
                    else
                    {
                        _relativePath.Append(_dataPath[_modCounter]);
                    }

                    _subModCounter++;
                    _modCounter++;
                }

                _returnValue = _relativePath.ToString();

                // The split strings are only read locally, so
                // these calls do not change the returned path.
                GC.ReRegisterForFinalize(_dataPath);
                GC.ReRegisterForFinalize(_sheetPath);
                GC.ReRegisterForFinalize(_relativePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _returnValue;
        }

        /// <summary>
        /// EN-US: Calculates the Comment X coordinate point to properly craft the box at the right place.
        /// PT-BR: Calcula a posição X do comentário para que seja desenhada a caixa de comentário no lugar correto.
        /// </summary>
        /// <param name="Spreadsheet">EN-US: The spreadsheet to calculate.
        /// <para>PT-BR: A planilha a ser calculada.</para></param>
        /// <param name="ColumnID">EN-US: The column ID to correlate the value.
        /// <para>PT-BR: O ID da coluna a ser correlacionada.</para></param>
        private decimal GetCommentXCoordinate(Sheet Spreadsheet, int ColumnID)
        {
            decimal _xCoord = 0M;

            try
            {
                // The loop is inclusive of ColumnID, so the box starts after the commented cell's
                // own column. ColumnWidth must hold at least ColumnID + 1 entries or the indexer
                // throws.
                for (int i = 0; i <= ColumnID; i++)
                {
                    _xCoord = _xCoord + Spreadsheet.ColumnWidth[i];
                }
                // Turns summed column widths into drawing units with a fixed scale and offset. For
                // example, widths 10 and 8.43 at ColumnID 1 give 18.43 * 5.249674197 + 11.27 =
                // 108.02 after rounding to two places.
                _xCoord = _xCoord * 5.249674197M;
                _xCoord = _xCoord + 11.27M;
                _xCoord = decimal.Round(_xCoord, 2);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _xCoord;
        }

        /// <summary>
        /// EN-US: Calculates the Comment Y coordinate point to properly craft the box at the right place.
        /// PT-BR: Calcula a posição Y do comentário para que seja desenhada a caixa de comentário no lugar correto.
        /// </summary>
        /// <param name="Spreadsheet">EN-US: The spreadsheet to calculate.
        /// <para>PT-BR: A planilha a ser calculada.</para></param>
        /// <param name="RowID">EN-US: The row ID to correlate the value.
        /// <para>PT-BR: O ID da linha a ser correlacionada.</para></param>
        private decimal GetCommentYCoordinate(Sheet Spreadsheet, int RowID)
        {
            decimal _yCoord = 0M;

            try
            {
                // Sums the heights of the rows above RowID, but takes off half the height of the
                // row just above. For example, heights 15 and 20 with RowID 2 give 15 + 20 - 10 =
                // 25.
                for (int i = 0; i < RowID; i++)
                {
                    _yCoord = _yCoord + Spreadsheet.Rows[i].Height;

                    if (i + 1 == RowID)
                    {
                        _yCoord = _yCoord - (Spreadsheet.Rows[i].Height * 0.5M);
                    }
                }

                // Row 0 has no rows above it and gives 0, so a floor of 1.5 keeps the box inside
                // the sheet.
                if (_yCoord <= 0)
                {
                    _yCoord = 1.5M;
                }

                _yCoord = decimal.Round(_yCoord, 2);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _yCoord;
        }

        #endregion
    }
}
