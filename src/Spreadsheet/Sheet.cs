/*
 * Holds one worksheet in memory as a grid of rows and cells, with a width and a hidden flag per
 * column, page margins, images and merged ranges. The constructor starts at one row and one
 * column, and the Columns setter and AddRows keep every row's cell list and both per-column lists
 * at the same length. Public methods take zero-based row and column IDs, or names that Cell's
 * parse methods turn into IDs, and check only upper bounds before indexing. Fill loads reader or
 * table data as text cells. ToDataTable reads the grid back out under lettered column names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
namespace MireRex.Library.Spread.Spreadsheet
{
    /// <summary>
    /// Represents a sheet from the spreadsheet.
    /// </summary>
    public class Sheet : IDisposable
    {
        #region Private

        /// <summary>
        /// Column count. The constructor and the Columns setter keep it equal to each row's cell
        /// count and to the lengths of _columnWidth and _isColumnHidden.
        /// </summary>
        private int _columns = 1;
        /// <summary>
        /// Width per column, indexed by zero-based column ID. Every column created by this class
        /// starts at 8.43.
        /// </summary>
        private List<decimal> _columnWidth = null;
        private string _commentFileName = null;
        private string _commentVMLFileName = null;
        private string _drawingRelationshipID = null;
        private string _vmlRelationshipID = null;
        /// <summary>
        /// Sheet ID, 1 until set internally. RID builds its default relationship ID from this
        /// value.
        /// </summary>
        private int _id = 1;
        /// <summary>
        /// Represents the images and picturesmanagement
        /// </summary>
        private List<SheetImage> _images = null;
        private string _imagesFile = null;
        /// <summary>
        /// Hidden flag per column, with the same indexing and length as _columnWidth.
        /// </summary>
        private List<bool> _isColumnHidden = null;
        private bool _isDisposed = false;
        /// <summary>
        /// Six margin values, indexed by casting SheetMarginLocation to int. Each Margin property
        /// reads and writes exactly one slot.
        /// </summary>
        private decimal[] _margins = null;
        /// <summary>
        /// Represents the separated merged cells
        /// </summary>
        private List<SheetMergedCell> _mergedCells;
        private string _name = null;
        private string _saveName = null;
        /// <summary>
        /// Explicit relationship ID. When it is null or empty, RID derives one from _id instead.
        /// </summary>
        private string _rID = null;
        /// <summary>
        /// Rows in order. A row's position in this list is the row ID that the public methods take.
        /// </summary>
        private List<Row> _rows = null;

        #endregion/Private

        /// <summary>
        /// Builds the smallest grid: one row holding one cell at RowID 0 and ColumnID 0, one width
        /// and one hidden flag. This matches _columns = 1, so every range check below starts from a
        /// 1 by 1 sheet.
        /// </summary>
        public Sheet()
        {
            try
            {
                this._rows = new List<Row>();
                this._rows.Add(new Row());
                // ColumnID is taken from the cell count before the add, so the first cell gets 0.
                // Columns and AddRows number new cells the same way.
                this._rows[0].Cells.Add(new Cell() { ColumnID = (this.Rows[0].Cells.Count), RowID = 0 });
                this._columnWidth = new List<decimal>();
                this._columnWidth.Add(8.43M);

                this._isColumnHidden = new List<bool>();
                this._isColumnHidden.Add(false);

                // Six slots, one for each margin location filled below. The enum values are cast
                // to int and used directly as indices.
                this._margins = new decimal[6];
                this._margins[(int)SheetMarginLocation.Left] = 0.7M;
                this._margins[(int)SheetMarginLocation.Top] = 0.75M;
                this._margins[(int)SheetMarginLocation.Right] = 0.7M;
                this._margins[(int)SheetMarginLocation.Bottom] = 0.75M;
                this._margins[(int)SheetMarginLocation.Header] = 0.3M;
                this._margins[(int)SheetMarginLocation.Footer] = 0.3M;

                this._images = new List<SheetImage>();

                this._mergedCells = new List<SheetMergedCell>();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Changing the count resizes every existing row and both per-column lists in place.
        /// Growing from 3 to 5 appends cells with ColumnID 3 and 4 to each row, plus two widths of
        /// 8.43 and two false flags. Shrinking from 5 to 2 removes indices 4, 3 and 2 from each of
        /// them.
        /// </summary>
        public int Columns
        {
            get
            {
                return this._columns;
            }
            set
            {
                Boolean _Continue = true;
                int _i = 0;
                // Only the upper limit of 16384 is checked. The throw happens before anything is
                // changed, so the sheet keeps its old size.
                if (value > 16384)
                {
                    _Continue = false;
                    throw new Exception("EN-US: The Maximum Quantity of Columns can not overcome 16384." + System.Environment.NewLine + "PT-BR: A Quantidade Máxima de Colunas não pode ultrapassar 16384.");
                }
                if (_Continue)
                {
                    // The grow branch sets _columns to value at its end. The shrink test below
                    // then compares equal values and fails, so at most one branch runs per
                    // assignment.
                    if (this._columns < value)
                    {
                        _i = (value - this._columns);
                        for (int _i2 = 0; _i2 < _i; _i2++)
                        {
                            for (int _i3 = 0; _i3 < this.Rows.Count; _i3++)
                            {
                                // Each new cell is appended at the end of its row, so it lands at
                                // the index equal to its ColumnID, and cells stay in column order.
                                this.Rows[_i3].Cells.Add(new Cell() { ColumnID = (this.Rows[_i3].Cells.Count), RowID = _i3 });
                            }
                            this._columnWidth.Add(8.43M);
                            this._isColumnHidden.Add(false);
                        }
                        this._columns = value;
                    }
                    if (this._columns > value)
                    {
                        _i = (this._columns - value);
                        // Removal runs from the highest index down, so each RemoveAt(_i2) still
                        // points at the column being dropped. Values, widths and hidden flags of
                        // removed columns are lost, and a column added back later starts empty, at
                        // 8.43 and unhidden.
                        for (int _i2 = (this._columns - 1); _i2 >= value; _i2--)
                        {
                            for (int _i3 = 0; _i3 < this.Rows.Count; _i3++)
                            {
                                this.Rows[_i3].Cells.RemoveAt(_i2);
                            }
                            this._columnWidth.RemoveAt(_i2);
                            this._isColumnHidden.RemoveAt(_i2);
                        }
                        this._columns = value;
                    }
                }
            }
        }
        /// <summary>
        /// These Has flags are computed on every read by scanning the rows or lists, with nothing
        /// cached, so they follow later edits. The row-level ones defer to each Row's own property.
        /// </summary>
        public bool HasComments
        {
            get
            {
                return this._rows.Exists(item => item.HasComments);
            }
        }
        public bool HasConditionalFormulaFormatting
        {
            get
            {
                return this._rows.Exists(item => item.HasConditionalFormulaFormatting);
            }
        }
        public bool HasHiddenColumns
        {
            get
            {
                // True as soon as any column has been hidden through SetColumnHidden and not shown
                // again.
                return this._isColumnHidden.Exists(item => item == true);
            }
        }
        public bool HasHiddenRows
        {
            get
            {
                return this._rows.Exists(item => item.IsHidden);
            }
        }
        public bool HasImages
        {
            get
            {
                return (this._images.Count > 0);
            }
        }
        public bool HasStringValues
        {
            get
            {
                return this._rows.Exists(item => item.HasStringValues);
            }
        }
        public bool HasValidationList
        {
            get
            {
                return this._rows.Exists(item => item.HasValidationList);
            }
        }
        public bool HasMergedCells
        {
            get
            {
                return (this._mergedCells.Count > 0);
            }
        }
        public int ID
        {
            get
            {
                return this._id;
            }
            internal set
            {
                this._id = value;
            }
        }
        /// <summary>
        /// With no explicit value, ID 3 yields "rId3". Setting an empty string falls back the same
        /// way as null.
        /// </summary>
        internal string RID
        {
            get
            {
                string _Out = null;
                if (String.IsNullOrEmpty(this._rID))
                {
                    _Out = String.Format("rId{0}", this._id);
                }
                else
                {
                    _Out = this._rID;
                }
                return _Out;
            }
            set
            {
                this._rID = value;
            }
        }
        /// <summary>
        /// Returns the live list. Adding or removing items on it directly skips AddImage's name
        /// check and its ID numbering.
        /// </summary>
        public List<SheetImage> Images
        {
            get
            {
                return this._images;
            }
            internal set
            {
                this._images = value;
            }
        }
        public bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }
        /// <summary>
        /// Each Margin property maps onto one _margins slot. Values are stored as given, with no
        /// range check.
        /// </summary>
        public decimal MarginBottom
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Bottom];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Bottom] = value;
            }
        }
        public decimal MarginFooter
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Footer];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Footer] = value;
            }
        }
        public decimal MarginHeader
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Header];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Header] = value;
            }
        }
        public decimal MarginLeft
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Left];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Left] = value;
            }
        }
        public decimal MarginRight
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Right];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Right] = value;
            }
        }
        public decimal MarginTop
        {
            get
            {
                return this._margins[(int)SheetMarginLocation.Top];
            }
            set
            {
                this._margins[(int)SheetMarginLocation.Top] = value;
            }
        }
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        /// <summary>
        /// The setter replaces the list without resizing it to Columns. Methods that index Cells by
        /// column ID rely on the caller supplying rows that each hold Columns cells.
        /// </summary>
        public List<Row> Rows
        {
            get
            {
                return this._rows;
            }
            set
            {
                this._rows = value;
            }
        }
        /// <summary>
        /// CommentFileName, CommentVMLFileName, DrawingRelationshipID, VMLRelationshipID,
        /// ImagesFile and SaveName are plain stored values. Nothing in this class reads them; the
        /// code that sets them decides what they mean.
        /// </summary>
        internal string CommentFileName
        {
            get
            {
                return this._commentFileName;
            }
            set
            {
                this._commentFileName = value;
            }
        }
        internal string CommentVMLFileName
        {
            get
            {
                return this._commentVMLFileName;
            }
            set
            {
                this._commentVMLFileName = value;
            }
        }
        /// <summary>
        /// Exposes the width list directly. The Columns setter and the width getters and setters
        /// index it by column ID, so a replacement must hold one entry per column.
        /// </summary>
        internal List<decimal> ColumnWidth
        {
            get
            {
                return this._columnWidth;
            }
            set
            {
                this._columnWidth = value;
            }
        }
        internal string DrawingRelationshipID
        {
            get
            {
                return this._drawingRelationshipID;
            }
            set
            {
                this._drawingRelationshipID = value;
            }
        }
        internal string VMLRelationshipID
        {
            get
            {
                return this._vmlRelationshipID;
            }
            set
            {
                this._vmlRelationshipID = value;
            }
        }
        public bool HasDefinedStrings
        {
            get
            {
                return this._rows.Exists(item => item.HasDefinedStrings);
            }
        }
        internal string ImagesFile
        {
            get
            {
                return this._imagesFile;
            }
            set
            {
                this._imagesFile = value;
            }
        }
        internal List<SheetMergedCell> MergedCells
        {
            get
            {
                return this._mergedCells;
            }
            set
            {
                this._mergedCells = value;
            }
        }

        /// <summary>
        /// The Margin properties index this array by SheetMarginLocation in the same way the
        /// constructor fills it, so a replacement must hold a slot for each location.
        /// </summary>
        internal decimal[] Margins
        {
            get
            {
                return this._margins;
            }
            set
            {
                this._margins = value;
            }
        }
        internal string SaveName
        {
            get
            {
                return this._saveName;
            }
            set
            {
                this._saveName = value;
            }
        }

        /// <summary>
        /// Checks that the file exists and that no image already uses Name, ignoring case. It then
        /// reads the whole file into memory and passes the bytes to the byte[] overload, which
        /// repeats the name check.
        /// </summary>
        public void AddImage(string FullFileName, SheetImageTypes ImageType, int StartColumnID, int StartRowID, int EndColumnID, int EndRowID, string Name = null)
        {
            Boolean _Continue = true;
            try
            {
                if (!System.IO.File.Exists(FullFileName))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: The File Name \"{0}\"" + " " + " does not exist." + Environment.NewLine + "PT-BR: O Arquivo \"{0}\"" + " " + "não existe.", FullFileName));
                }
                // When Name is null the duplicate check is skipped, and the byte[] overload
                // generates a "Picture N" name instead.
                if (Name != null && this._images.Exists(item => (item.Name.ToLower() == Name.ToLower())))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: The Image Named \"{0}\"" + " " + " already exist." + Environment.NewLine + "PT-BR: A Imagem com o Nome \"{0}\"" + " " + "já existe.", Name));
                }
                if (_Continue)
                {
                    this.AddImage(System.IO.File.ReadAllBytes(FullFileName), ImageType, StartColumnID, StartRowID, EndColumnID, EndRowID, Name);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Start and end positions are stored as given, with no check against Columns or the row
        /// count. The image type is not compared with the data either.
        /// </summary>
        public void AddImage(byte[] FileData, SheetImageTypes ImageType, int StartColumnID, int StartRowID, int EndColumnID, int EndRowID, string Name = null)
        {
            Boolean _Continue = true;
            try
            {
                // Both names are lowered before comparing, so "Logo" and "logo" count as the same
                // image.
                if (Name != null && this._images.Exists(item => (item.Name.ToLower() == Name.ToLower())))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: The Image Named \"{0}\"" + " " + " already exist." + Environment.NewLine + "PT-BR: A Imagem com o Nome \"{0}\"" + " " + "já existe.", Name));
                }
                if (_Continue)
                {
                    // ID and the default name both come from the highest ID before the add. With
                    // images 1 and 2 present, the new one gets ID 3 and, when no name is given,
                    // "Picture 3".
                    this.Images.Add(new SheetImage()
                    {
                        ID = (this.Images.Select(item => item.ID).DefaultIfEmpty(0).Max() + 1),
                        Data = FileData,
                        EndColumnPosition = EndColumnID,
                        EndRowPosition = EndRowID,
                        Imagetype = ImageType,
                        Name = (Name == null) ? String.Format("Picture {0}", (this.Images.Select(item => item.ID).DefaultIfEmpty(0).Max() + 1)) : Name,
                        StartColumnPosition = StartColumnID,
                        StartRowPosition = StartRowID
                    });
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Adds one row through AddRows, so the same row limit and cell numbering apply.
        /// </summary>
        public void AddRow()
        {
            try
            {
                this.AddRows(1);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Appends Quantity rows, each with Columns empty cells numbered from 0 and RowID equal to
        /// its list index. With 3 rows and 2 columns, AddRows(2) adds rows 3 and 4, holding cells
        /// (3,0), (3,1), (4,0) and (4,1). A Quantity of zero or less adds nothing.
        /// </summary>
        public void AddRows(int Quantity)
        {
            try
            {
                // The limit applies to the total after adding, so with 1048575 rows only one more
                // fits. The check runs before any row is added, so a rejected call leaves the
                // sheet unchanged.
                if ((Quantity + this.Rows.Count) > 1048576)
                {
                    throw new Exception("EN-US: The Maximum Quantity of Rows can not overcome 1048576." + System.Environment.NewLine + "PT-BR: A Quantidade Máxima de linhas não pode ultrapassar 1048576.");
                }
                for (int _i = 0; _i < Quantity; _i++)
                {
                    this.Rows.Add(new Row());
                    for (int _i2 = 0; _i2 < this.Columns; _i2++)
                    {
                        // Rows.Count - 1 is the row just added. Its RowID therefore matches its
                        // position, and its ColumnID counts up from the cells already in it.
                        this.Rows[this.Rows.Count - 1].Cells.Add(new Cell() { ColumnID = (this.Rows[this.Rows.Count - 1].Cells.Count), RowID = (this.Rows.Count - 1) });
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Disposes every image, merged range and row once; the _isDisposed flag makes later calls
        /// do nothing. The lists themselves are not cleared, so the properties still return them
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._images != null)
                {
                    foreach (var _Item in this._images)
                    {
                        _Item.Dispose();
                    }
                }
                if (this._mergedCells != null)
                {
                    foreach (var _Item in this._mergedCells)
                    {
                        _Item.Dispose();
                    }
                }
                if (this._rows != null)
                {
                    foreach (var _Item in this._rows)
                    {
                        _Item.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
        /// <summary>
        /// Resizes the sheet to the reader's field count and writes from row 0 downward, one sheet
        /// row per record, all as text. After each written row it appends a new one. A fresh sheet
        /// filled with titles and two records ends with four rows: titles in row 0, records in rows
        /// 1 and 2, and an empty row 3.
        /// </summary>
        public void Fill(ref SqlDataReader Data, Boolean IncludeColumnTitles = true)
        {
            int _i = 0;
            try
            {
                // Setting Columns first resizes any rows already present, so cells beyond the
                // field count are dropped before any writing starts.
                this.Columns = Data.FieldCount;
                if (IncludeColumnTitles)
                {
                    for (int _i2 = 0; _i2 < this.Columns; _i2++)
                    {
                        this.Rows[_i].Cells[_i2].Value = Data.GetName(_i2);
                        this.Rows[_i].Cells[_i2].ValueType = CellValueType.Text;
                    }
                    _i++;
                    // AddRow appends at the end rather than at _i. On a sheet that already had
                    // more rows, the data overwrites existing rows from the top, and the new empty
                    // rows collect at the bottom.
                    this.AddRow();
                }
                // With no records, a fresh sheet keeps only the title row and one empty row, or
                // its single untouched row when titles are off.
                if (Data.HasRows)
                {
                    while (Data.Read())
                    {
                        for (int _i2 = 0; _i2 < this.Columns; _i2++)
                        {
                            // DBNull and null both store a null Value, which ToDataTable later
                            // reads back as an empty string. Every other value is stored through
                            // ToString.
                            if (Data.GetValue(_i2) != DBNull.Value)
                            {
                                if (Data.GetValue(_i2) != null)
                                {
                                    this.Rows[_i].Cells[_i2].Value = Data.GetValue(_i2).ToString();
                                }
                                else
                                {
                                    this.Rows[_i].Cells[_i2].Value = null;
                                }
                            }
                            else
                            {
                                this.Rows[_i].Cells[_i2].Value = null;
                            }
                            this.Rows[_i].Cells[_i2].ValueType = CellValueType.Text;
                        }
                        _i++;
                        this.AddRow();
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Sizes the sheet up front. It adds Rows.Count - 1 rows, plus one more when titles are on,
        /// to whatever rows already exist. A fresh one-row sheet filled with three data rows and
        /// titles gets 1 + 2 + 1 = 4 rows: titles in row 0 and data in rows 1 to 3, with no
        /// trailing empty row.
        /// </summary>
        public void Fill(DataTable Data, Boolean IncludeColumnTitles = true)
        {
            int _i = 0;
            try
            {
                this.Columns = Data.Columns.Count;
                // With a single data row nothing is added here. The data goes into row 0, or into
                // row 1 once the AddRow below makes room for titles.
                if (Data.Rows.Count > 1)
                {
                    this.AddRows((Data.Rows.Count - 1));
                }
                if (IncludeColumnTitles)
                {
                    // Writing starts at row 0, so the title row takes row 0. Incrementing _i
                    // afterwards pushes every data row down by one.
                    this.AddRow();
                    for (int _i2 = 0; _i2 < Data.Columns.Count; _i2++)
                    {
                        this.Rows[_i].Cells[_i2].Value = Data.Columns[_i2].ColumnName;
                        this.Rows[_i].Cells[_i2].ValueType = CellValueType.Text;
                    }
                    _i++;
                }
                // _i2 walks the table while _i tracks the sheet row, which runs one ahead of _i2
                // when titles were written.
                for (int _i2 = 0; _i2 < Data.Rows.Count; _i2++)
                {
                    for (int _i3 = 0; _i3 < Data.Columns.Count; _i3++)
                    {
                        if (Data.Rows[_i2][_i3] != DBNull.Value)
                        {
                            if (Data.Rows[_i2][_i3] != null)
                            {
                                this.Rows[_i].Cells[_i3].Value = Data.Rows[_i2][_i3].ToString();
                            }
                            else
                            {
                                this.Rows[_i].Cells[_i3].Value = null;
                            }
                        }
                        else
                        {
                            this.Rows[_i].Cells[_i3].Value = null;
                        }
                        this.Rows[_i].Cells[_i3].ValueType = CellValueType.Text;
                    }
                    _i++;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Converts the column name with Cell.ParseColumnPosition and defers to the ID overload,
        /// including its range check.
        /// </summary>
        public bool GetColumnHidden(string ColumnName)
        {
            Boolean _Out = false;
            try
            {
                _Out = GetColumnHidden(Cell.ParseColumnPosition(ColumnName));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
        /// <summary>
        /// Only IDs above Columns - 1 are rejected here. A negative ID reaches the list indexer,
        /// which throws ArgumentOutOfRangeException.
        /// </summary>
        public bool GetColumnHidden(int ColumnID)
        {
            Boolean _Continue = true;
            Boolean _isHidden = false;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (_Continue)
                {
                    _isHidden = this._isColumnHidden[ColumnID];
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _isHidden;
        }
        public decimal GetColumnWidth(string ColumnName)
        {
            decimal _Out = 25;
            try
            {
                _Out = GetColumnWidth(Cell.ParseColumnPosition(ColumnName));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
        /// <summary>
        /// Returns the stored width. A column reads 8.43 until SetColumnWidth changes it.
        /// </summary>
        public decimal GetColumnWidth(int ColumnID)
        {
            decimal _Width = 25;
            Boolean _Continue = true;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (_Continue)
                {
                    _Width = this._columnWidth[ColumnID];
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Width;
        }
        /// <summary>
        /// Merges a span inside one row by reordering the arguments into the four-ID overload as
        /// (RowID, StartColumnID, RowID, EndColumnID).
        /// </summary>
        public void MergeCells(int StartColumnID, int EndColumnID, int RowID)
        {
            try
            {
                this.MergeCells(RowID, StartColumnID, RowID, EndColumnID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Merges a span down one column. Only the long type of ColumnID sets this overload apart
        /// from the int, int, int one above: three int arguments bind to the row span, so a long
        /// such as 2L is needed here. Convert.ToInt32 throws OverflowException outside the int
        /// range.
        /// </summary>
        public void MergeCells(int StartRowID, int EndRowID, long ColumnID)
        {
            int _ColumnID = 0;
            try
            {
                _ColumnID = Convert.ToInt32(ColumnID);
                this.MergeCells(StartRowID, _ColumnID, EndRowID, _ColumnID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Appends a merged range after checking that each ID is at most the last column or row
        /// index. Lower bounds, start-before-end order, duplicates and overlap with earlier ranges
        /// are not checked, so a range is stored exactly as passed.
        /// </summary>
        public void MergeCells(int StartRowID, int StartColumnID, int EndRowID, int EndColumnID)
        {
            Boolean _Continue = true;
            try
            {
                if (StartColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Start Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna Inicial inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (StartRowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Start Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha Inicial inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                if (EndColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid End Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna Final inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (EndRowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid End Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha Final inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                if (_Continue)
                {
                    this._mergedCells.Add(new SheetMergedCell()
                    {
                        EndColumn = EndColumnID,
                        EndRow = EndRowID,
                        OwnerSheet = this,
                        StartColumn = StartColumnID,
                        StartRow = StartRowID
                    });
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Splits RangeIDs at its first colon and merges between the two cell IDs; input "X:Y"
        /// yields "X" and "Y". Input without a colon throws before any parsing.
        /// </summary>
        internal void MergeCells(string RangeIDs)
        {
            string _1ID = null;
            string _2ID = null;
            try
            {
                if (!RangeIDs.Contains(":"))
                {
                    throw new Exception(String.Format("EN-US: Invalid Range of IDs \"{0}\"." + System.Environment.NewLine + "PT-BR: Dimensão de IDs inválido \"{0}\" .", RangeIDs));
                }
                _1ID = RangeIDs.Substring(0, RangeIDs.IndexOf(":"));
                _2ID = RangeIDs.Substring((RangeIDs.IndexOf(":") + 1));
                MergeCells(_1ID, _2ID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Parses both IDs into points and passes Y as the row and X as the column, rows first, to
        /// the four-ID overload. If parsing yields null, reading .Value throws
        /// InvalidOperationException.
        /// </summary>
        internal void MergeCells(string FirstID, string SecondID)
        {
            System.Drawing.Point? _CP1 = null;
            System.Drawing.Point? _CP2 = null;
            try
            {
                _CP1 = Cell.ParseCellPosition(FirstID);
                _CP2 = Cell.ParseCellPosition(SecondID);
                this.MergeCells(_CP1.Value.Y, _CP1.Value.X, _CP2.Value.Y, _CP2.Value.X);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Resolves the cell ID to row Y and column X, then sets one border side. The side defaults
        /// to Left when none is given.
        /// </summary>
        public void SetCellBorder(string CellID, CellBorder Border, CellBorderLocation Borderlocation = CellBorderLocation.Left)
        {
            System.Drawing.Point? _CP = null;
            try
            {
                _CP = Cell.ParseCellPosition(CellID);
                SetCellBorder(_CP.Value.Y, _CP.Value.X, Border, Borderlocation);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Borders is indexed by CellBorderLocation cast to int, so setting one side leaves the
        /// other sides unchanged. Passing a null Border stores null in that slot.
        /// </summary>
        public void SetCellBorder(int RowID, int ColumnID, CellBorder Border, CellBorderLocation Borderlocation = CellBorderLocation.Left)
        {
            Boolean _Continue = true;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (RowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                if (_Continue)
                {
                    this.Rows[RowID].Cells[ColumnID].Borders[(int)Borderlocation] = Border;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Resolves the cell ID to row Y and column X, then stores the value through the ID
        /// overload.
        /// </summary>
        public void SetCellValue(string CellID, object Value, CellValueType ValueType = CellValueType.Text)
        {
            System.Drawing.Point? _CP = null;
            try
            {
                _CP = Cell.ParseCellPosition(CellID);
                SetCellValue(_CP.Value.Y, _CP.Value.X, Value, ValueType);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Stores Value as the object given, not converted to text, together with its type, which
        /// defaults to Text. ToDataTable later calls ToString on it.
        /// </summary>
        public void SetCellValue(int RowID, int ColumnID, object Value, CellValueType ValueType = CellValueType.Text)
        {
            Boolean _Continue = true;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (RowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                if (_Continue)
                {
                    this.Rows[RowID].Cells[ColumnID].Value = Value;
                    this.Rows[RowID].Cells[ColumnID].ValueType = ValueType;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public void SetColumnHidden(string ColumnName, bool IsColumnHidden)
        {
            try
            {
                SetColumnHidden(Cell.ParseColumnPosition(ColumnName), IsColumnHidden);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Changes only this column's flag. The flag is dropped if Columns later shrinks to
        /// ColumnID or fewer.
        /// </summary>
        public void SetColumnHidden(int ColumnID, bool IsColumnHidden)
        {
            Boolean _Continue = true;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (_Continue)
                {
                    this._isColumnHidden[ColumnID] = IsColumnHidden;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        public void SetColumnWidth(string ColumnName, decimal Width)
        {
            try
            {
                SetColumnWidth(Cell.ParseColumnPosition(ColumnName), Width);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// The width is stored as given; only the column ID is range-checked.
        /// </summary>
        public void SetColumnWidth(int ColumnID, decimal Width)
        {
            Boolean _Continue = true;
            try
            {
                if (ColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (_Continue)
                {
                    this._columnWidth[ColumnID] = Width;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// ID is the image's stored ID, not its position in the list. IDs come from the highest
        /// ID at add time, so after a removal they no longer match list positions.
        /// </summary>
        public void RemoveImageAt(int ID)
        {
            Boolean _Continue = true;
            Boolean _isRemoved = false;
            int _i = 0;
            try
            {
                if (!this._images.Exists(item => (item.ID == ID)))
                {
                    _Continue = false;
                    throw new Exception("EN-US: Invalid Image ID." + Environment.NewLine + "PT-BR: O ID da Imagem é inválido.");
                }
                if(_Continue)
                {
                    // Walks the list to the first image with this ID. _i is incremented once past
                    // the match, so it is stepped back before RemoveAt. With IDs [1, 3, 4] and ID
                    // 3, the loop stops at _i = 2, and index 1 is removed.
                    while (_i < this._images.Count && !_isRemoved)
                    {
                        if (this._images[_i].ID == ID)
                        {
                            _isRemoved = true;
                        }
                        _i = (_i + 1);
                    }
                    if(_isRemoved)
                    {
                        _i = (_i - 1);
                        this._images.RemoveAt(_i);
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Matches the name exactly, including case, unlike AddImage's duplicate check. It then
        /// removes by the found image's ID, which takes out the first image carrying that ID.
        /// </summary>
        public void RemoveImageAt(string Name)
        {
            Boolean _Continue = true;
            try
            {
                if (!this._images.Exists(item => item.Name == Name))
                {
                    _Continue = false;
                    throw new Exception("EN-US: Invalid Image Name." + Environment.NewLine + "PT-BR: O Nome da Imagem é inválido.");
                }
                if(_Continue)
                {
                    RemoveImageAt(this._images.Find(item => item.Name == Name).ID);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Builds a table with one string column per sheet column and one table row per sheet row,
        /// trailing empty rows included. Columns are named by GetColumnName: A through Z, then AA
        /// and onward. Null cell values become empty strings; all others go through ToString.
        /// </summary>
        public DataTable ToDataTable()
        {
            DataTable _Out = null;
            string[] _Str = null;
            try
            {
                _Out = new DataTable();
                // One array is reused for every row. DataRowCollection.Add copies the values into
                // a new DataRow, so filling the array for a later row does not change earlier
                // ones.
                _Str = new string[this._columns];
                for (int _i = 0; _i < this._columns; _i++)
                {
                    _Out.Columns.Add(this.GetColumnName(_i), typeof(string));
                }
                for (int _i = 0; _i < this.Rows.Count; _i++)
                {
                    // Reads the first _columns cells of each row, so every row must hold at least
                    // that many cells. The Columns setter and AddRows ensure this for rows they
                    // manage.
                    for (int _j = 0; _j < this._columns; _j++)
                    {
                        if (this._rows[_i].Cells[_j].Value != null)
                        {
                            _Str[_j] = this._rows[_i].Cells[_j].Value.ToString();
                        }
                        else
                        {
                            _Str[_j] = "";
                        }
                    }
                    _Out.Rows.Add(_Str);
                }
                GC.ReRegisterForFinalize(_Str);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
        /// <summary>
        /// Row-span counterpart of MergeCells(int, int, int). The range must match a stored one
        /// exactly.
        /// </summary>
        public void UnMergeCells(int StartColumnID, int EndColumnID, int RowID)
        {
            try
            {
                UnMergeCells(RowID, StartColumnID, RowID, EndColumnID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// As with MergeCells, the long type of ColumnID selects this column-span overload over the
        /// int, int, int one.
        /// </summary>
        public void UnMergeCells(int StartRowID, int EndRowID, long ColumnID)
        {
            int _ColumnID = 0;
            try
            {
                _ColumnID = Convert.ToInt32(ColumnID);
                UnMergeCells(StartRowID, _ColumnID, EndRowID, _ColumnID);
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Removes one stored range whose four bounds all equal the arguments. A range that only
        /// overlaps or contains the requested one is not touched, and if the same range was merged
        /// twice, only the first copy goes.
        /// </summary>
        public void UnMergeCells(int StartRowID, int StartColumnID, int EndRowID, int EndColumnID)
        {
            Boolean _Continue = true;
            int _Index = -1;
            try
            {
                if (StartColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Start Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna Inicial inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (StartRowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid Start Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha Inicial inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                if (EndColumnID > (this.Columns - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid End Column ID, this spreadsheet columns goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Coluna Final inválido, as colunas des planilha vão de 0 até {0} .", (this.Columns - 1)));
                }
                if (EndRowID > (this.Rows.Count - 1))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: Invalid End Row ID, this spreadsheet roes goes from 0 to {0}." + System.Environment.NewLine + "PT-BR: ID da Linha Final inválido, as linhas des planilha vão de 0 até {0} .", (this.Rows.Count - 1)));
                }
                // This check lets a missing range raise a message naming its bounds, instead of
                // reaching RemoveAt with the -1 that FindIndex returns for no match.
                if (!this._mergedCells.Exists(item => (item.EndColumn == EndColumnID && item.EndRow == EndRowID && item.StartColumn == StartColumnID && item.StartRow == StartRowID)))
                {
                    _Continue = false;
                    throw new Exception(String.Format("EN-US: The Combination of \"StartRowID={0}, StartColumnID={1}, EndRowID={2}, EndColumnID={3}\"" + " " + "does not exist." + System.Environment.NewLine + "PT-BR: A Combinação de \"StartRowID={0}, StartColumnID={1}, EndRowID={2}, EndColumnID={3}\"" + " " + "não existe.", StartRowID, StartColumnID, EndRowID, EndColumnID));
                }
                if(_Continue)
                {
                    _Index = this._mergedCells.FindIndex(item => (item.EndColumn == EndColumnID && item.EndRow == EndRowID && item.StartColumn == StartColumnID && item.StartRow == StartRowID));
                    this._mergedCells.RemoveAt(_Index);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        /// <summary>
        /// Gathers the colors of every row and drops duplicate Color values, so each color appears
        /// once for the whole sheet.
        /// </summary>
        internal List<System.Drawing.Color> GetAllColors()
        {
            List<System.Drawing.Color> _Out = null;
            try
            {
                _Out = new List<System.Drawing.Color>();
                foreach (Row _Item in this._rows)
                {
                    _Out.AddRange(_Item.GetAllColors());
                }
                _Out = _Out.Distinct().ToList();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
        /// <summary>
        /// Turns a zero-based column ID into letters. It adds one, splits the result into base-26
        /// digits running 1 to 26, and maps each digit to a letter. Exact multiples of 26 take the
        /// else branch so they end in Z rather than a zero digit. ID 0 gives "A" and ID 25 gives
        /// "Z".
        /// </summary>
        private string GetColumnName(int ColumnID)
        {
            string _Out = null;
            decimal _I1 = 0;
            decimal _I2 = 0;
            decimal _I3 = 0;
            decimal _I4 = 0;
            try
            {
                ColumnID = (ColumnID + 1);
                _I4 = ColumnID;
                // IDs 0 to 25 give values up to 26 and take the single-letter path at the bottom.
                if (_I4 > 26)
                {
                    if ((_I4 % 26) > 0)
                    {
                        // Example: ID 26 gives _I4 = 27, remainder 1, and _I1 = 1, with _I2 and
                        // _I3 staying 0. The letters are A for 1 and A for 27 - 26 = 1, giving
                        // "AA". ID 27 gives "AB" the same way.
                        _I1 = System.Math.Truncate(_I4 / 26);
                        if (_I1 > 26)
                        {
                            // Subtracting one from _I1 keeps the middle letter between 1 and 26
                            // even when _I1 is a multiple of 26. Example: ID 702 gives _I4 = 703,
                            // _I1 = 27 and _I2 = 1, so the letters are for 1, 27 - 26 = 1 and 703
                            // - 702 = 1, giving "AAA".
                            _I2 = System.Math.Truncate((_I1 - 1) / 26);
                        }
                        if (_I2 > 26)
                        {
                            _I3 = System.Math.Truncate(_I2 / 26);
                        }
                        // Higher digits that are zero map to "" in GetLetterByPosition, so they
                        // add nothing to the name.
                        _Out = GetLetterByPosition(_I3);
                        _Out += GetLetterByPosition(_I2 - (_I3 * 26));
                        _Out += GetLetterByPosition(_I1 - (_I2 * 26));
                        _Out += GetLetterByPosition(_I4 - (_I1 * 26));
                    }
                    else
                    {
                        // Exact multiples of 26 borrow one from the higher digit so the last
                        // letter is Z. Example: ID 51 gives _I4 = 52 and _I1 = (52 - 26) / 26 = 1,
                        // so the letters are for 1 and 52 - 26 = 26, giving "AZ".
                        _I1 = System.Math.Truncate(((_I4 - 26) / 26));
                        if (_I1 > 26)
                        {
                            _I2 = System.Math.Truncate((_I1 - 1) / 26);
                        }
                        if (_I2 > 26)
                        {
                            _I3 = System.Math.Truncate(_I2 / 26);
                        }
                        _Out = GetLetterByPosition(_I3);
                        _Out += GetLetterByPosition(_I2 - (_I3 * 26));
                        _Out += GetLetterByPosition(_I1 - (_I2 * 26));
                        _Out += GetLetterByPosition(_I4 - (_I1 * 26));
                    }
                }
                else
                {
                    _Out = GetLetterByPosition(_I4);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
        /// <summary>
        /// Maps positions 1 to 26 onto A to Z and returns an empty string for any other value.
        /// Position comes from GetColumnName's digit arithmetic, where it is always a whole number,
        /// and is converted to long for the switch.
        /// </summary>
        private string GetLetterByPosition(decimal Position)
        {
            string _Out = null;
            long _Index = 0;
            try
            {
                _Index = Convert.ToInt64(Position);
                switch (_Index)
                {
                    case 1:
                        _Out = "A";
                        break;
                    case 2:
                        _Out = "B";
                        break;
                    case 3:
                        _Out = "C";
                        break;
                    case 4:
                        _Out = "D";
                        break;
                    case 5:
                        _Out = "E";
                        break;
                    case 6:
                        _Out = "F";
                        break;
                    case 7:
                        _Out = "G";
                        break;
                    case 8:
                        _Out = "H";
                        break;
                    case 9:
                        _Out = "I";
                        break;
                    case 10:
                        _Out = "J";
                        break;
                    case 11:
                        _Out = "K";
                        break;
                    case 12:
                        _Out = "L";
                        break;
                    case 13:
                        _Out = "M";
                        break;
                    case 14:
                        _Out = "N";
                        break;
                    case 15:
                        _Out = "O";
                        break;
                    case 16:
                        _Out = "P";
                        break;
                    case 17:
                        _Out = "Q";
                        break;
                    case 18:
                        _Out = "R";
                        break;
                    case 19:
                        _Out = "S";
                        break;
                    case 20:
                        _Out = "T";
                        break;
                    case 21:
                        _Out = "U";
                        break;
                    case 22:
                        _Out = "V";
                        break;
                    case 23:
                        _Out = "W";
                        break;
                    case 24:
                        _Out = "X";
                        break;
                    case 25:
                        _Out = "Y";
                        break;
                    case 26:
                        _Out = "Z";
                        break;
                    default:
                        _Out = "";
                        break;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Out;
        }
    }
}
