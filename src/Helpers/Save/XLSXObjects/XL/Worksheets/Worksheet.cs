/*
 * Builds the XML for one worksheet part of a spreadsheet package. The constructor registers the
 * namespace prefixes and creates every child element object. Parse then copies a Sheet's selection
 * flag, used range, column widths, merged ranges, margins, drawing relationship IDs, changed rows
 * and cells, conditional formatting and validation lists into those children. ToString serializes
 * the whole graph with XmlSerializer. Conditional-formatting ranges come from
 * GetConditionalFormulaFormattingSQREF, which groups neighbouring cells with matching rules into
 * rectangular blocks and records each one as a ConditionalFormulaFormattingMapper in a list kept
 * on the instance, so later cells inside a block reuse its range. Dispose walks the children and
 * that list.
 */
#region
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text;
using System.IO;
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// XmlRoot places the worksheet element in the SpreadsheetML main namespace, which the
    /// constructor also registers as the default namespace, so the root carries no prefix.
    /// </summary>
    [XmlRoot("worksheet", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
    public class Worksheet : IDisposable
    {
        #region Public Properties
        #region Ignorable
        /// <summary>
        /// Written as an Ignorable attribute in the markup-compatibility namespace, so with the
        /// prefixes from the constructor it appears as mc:Ignorable, and its default value names
        /// the x14ac prefix registered there.
        /// </summary>
        [XmlAttribute("Ignorable", Namespace = "http://schemas.openxmlformats.org/markup-compatibility/2006")]
        public string Ignorable
        {
            get
            {
                return _ignorable;
            }
            set
            {
                _ignorable = value;
            }
        }
        #endregion
        #region Dimension
        /// <summary>
        /// Holds the used range; Parse fills its Start and End from the first and last cell IDs of
        /// the sheet.
        /// </summary>
        [XmlElement("dimension")]
        public WorksheetDimension Dimension
        {
            get
            {
                return _dimension;
            }
            set
            {
                _dimension = value;
            }
        }
        #endregion
        #region Sheet Views
        [XmlElement("sheetViews")]
        public SheetViews SheetViews
        {
            get
            {
                return _sheetViews;
            }
            set
            {
                _sheetViews = value;
            }
        }
        #endregion
        #region SheetFormatPr
        [XmlElement("sheetFormatPr")]
        public SheetFormatPr SheetFormatPr
        {
            get
            {
                return _sheetFormatPr;
            }
            set
            {
                _sheetFormatPr = value;
            }
        }
        #endregion
        #region Cols
        /// <summary>
        /// Parse adds one col entry to this for each configured column width.
        /// </summary>
        [XmlElement("cols")]
        public WorksheetCols Cols
        {
            get
            {
                return _cols;
            }
            set
            {
                _cols = value;
            }
        }
        #endregion
        #region SheetData
        /// <summary>
        /// Receives rows from Parse only for rows that are not in their original state.
        /// </summary>
        [XmlElement("sheetData")]
        public WorksheetData SheetData
        {
            get
            {
                return _sheetData;
            }
            set
            {
                _sheetData = value;
            }
        }
        #endregion
        #region MergeCellsSpecified
        /// <summary>
        /// XmlSerializer pairs this with MergeCells by name, so the mergeCells element is written
        /// only when the collection has entries. The setter ignores its value, so the flag always
        /// follows the collection.
        /// </summary>
        [XmlIgnore]
        public bool MergeCellsSpecified
        {
            get
            {
                return _mergeCells.Count != 0;
            }
            set
            {
            }
        }
        #endregion
        #region MergeCells
        [XmlElement("mergeCells")]
        public WorksheetMergeCells MergeCells
        {
            get
            {
                return _mergeCells;
            }
            set
            {
                _mergeCells = value;
            }
        }
        #endregion
        #region ConditionalFormatting
        /// <summary>
        /// XmlElement on a list makes each item its own conditionalFormatting element directly
        /// under worksheet, with no wrapping element; Parse adds one item for each distinct range.
        /// </summary>
        [XmlElement("conditionalFormatting")]
        public List<WorksheetConditionalFormatting> ConditionalFormatting
        {
            get
            {
                return _conditionalFormatting;
            }
            set
            {
                _conditionalFormatting = value;
            }
        }
        #endregion
        #region DataValidationsSpecified
        /// <summary>
        /// Derived from the collection in the same way as MergeCellsSpecified, so dataValidations
        /// is left out when Parse added no validation lists.
        /// </summary>
        [XmlIgnore]
        public bool DataValidationsSpecified
        {
            get
            {
                return _dataValidations.Count != 0;
            }
            set
            {

            }
        }
        #endregion
        #region DataValidations
        [XmlElement("dataValidations")]
        public WorksheetDataValidations DataValidations
        {
            get
            {
                return _dataValidations;
            }
            set
            {
                _dataValidations = value;
            }
        }
        #endregion
        #region PageMargins
        [XmlElement("pageMargins")]
        public WorksheetPageMargins PageMargins
        {
            get
            {
                return _pageMargins;
            }
            set
            {
                _pageMargins = value;
            }
        }
        #endregion
        #region DrawingSpecified
        /// <summary>
        /// Reads the child's IDSpecified flag, so the drawing element is written only when that
        /// flag is true; Parse sets the child's ID when the sheet has a drawing relationship ID.
        /// </summary>
        [XmlIgnore]
        public bool DrawingSpecified
        {
            get
            {
                return Drawing.IDSpecified;
            }
            set
            {
            }
        }
        #endregion
        #region Drawing
        [XmlElement("drawing")]
        public WorksheetDrawing Drawing
        {
            get
            {
                return _drawing;
            }
            set
            {
                _drawing = value;
            }
        }
        #endregion
        #region LegacyDrawingSpecified
        /// <summary>
        /// Same rule as DrawingSpecified for the legacyDrawing element. Both children are
        /// WorksheetDrawing, but they are separate instances with their own IDs.
        /// </summary>
        [XmlIgnore]
        public bool LegacyDrawingSpecified
        {
            get
            {
                return _legacyDrawing.IDSpecified;
            }
            set
            {
            }
        }
        #endregion
        #region LegacyDrawing
        [XmlElement("legacyDrawing")]
        public WorksheetDrawing LegacyDrawing
        {
            get
            {
                return _legacyDrawing;
            }
            set
            {
                _legacyDrawing = value;
            }
        }
        #endregion
        #region IsDisposed
        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
        #endregion
        #endregion
        #region Public Functionality

        /// <summary>
        /// Converts the worksheet to xml
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Serializes the whole graph on each call, so the result shows the state after Parse
            // has filled the children.
            return ToXml();
        }

        /// <summary>
        /// Disposes of the class and it's sub classes
        /// </summary>
        public void Dispose()
        {
            // Each child is checked for null because its public setter can replace it with null;
            // the outer guard makes repeated calls do nothing.
            if (!_isDisposed)
            {
                #region Dimension
                if (_dimension != null)
                {
                    _dimension.Dispose();
                }
                #endregion

                #region SheetView
                if (_sheetViews != null)
                {
                    _sheetViews.Dispose();
                }
                #endregion

                #region SheetFormatPr
                if (_sheetFormatPr != null)
                {
                    _sheetFormatPr.Dispose();
                }
                #endregion

                #region Cols
                if (_cols != null)
                {
                    _cols.Dispose();
                }
                #endregion

                #region SheetData
                if (_sheetData != null)
                {
                    _sheetData.Dispose();
                }
                #endregion

                #region ConditionalFormatting
                // The list itself is not disposable, so each formatting block is disposed in turn.
                if (_conditionalFormatting != null)
                {
                    foreach (WorksheetConditionalFormatting item in _conditionalFormatting)
                    {
                        item.Dispose();
                    }
                }
                #endregion

                #region DataValidations
                if (_dataValidations != null)
                {
                    _dataValidations.Dispose();
                }
                #endregion

                #region PageMargins
                if (_pageMargins != null)
                {
                    _pageMargins.Dispose();
                }
                #endregion

                #region Drawing
                if (_drawing != null)
                {
                    _drawing.Dispose();
                }
                #endregion

                #region Mapped Conditional Formula Formatings
                // The block records built by GetConditionalFormulaFormattingSQREF during Parse are
                // released here too.
                if (_mappedConditionalFormulaFormatting!= null)
                {
                    foreach (ConditionalFormulaFormattingMapper item in _mappedConditionalFormulaFormatting)
                    {
                        item.Dispose();
                    }
                }
                #endregion

                // SuppressFinalize takes the object off the finalization queue.
                GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public Worksheet()
        {
            // XmlSerializer writes these as namespace declarations on the root. The empty prefix
            // makes SpreadsheetML the default namespace, and r, x14, mc, x14ac and xdr become the
            // prefixes the children and the Ignorable attribute are written with.
            _namespaces = new XmlSerializerNamespaces();
            _namespaces.Add("", @"http://schemas.openxmlformats.org/spreadsheetml/2006/main");
            _namespaces.Add("r", @"http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            _namespaces.Add("x14", @"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
            _namespaces.Add("mc", @"http://schemas.openxmlformats.org/markup-compatibility/2006");
            _namespaces.Add("x14ac", @"http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac");
            _namespaces.Add("xdr", @"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");

            // Every child exists before Parse runs. Parse writes into them through the properties
            // without null checks, and the Specified flags read Count and IDSpecified on them.
            _dimension = new WorksheetDimension();
            _sheetViews = new SheetViews();
            _sheetFormatPr = new SheetFormatPr();
            _cols = new WorksheetCols();
            _sheetData = new WorksheetData();
            _mergeCells = new WorksheetMergeCells();
            // Starts empty; Parse adds one entry for each distinct range it meets.
            _conditionalFormatting = new List<WorksheetConditionalFormatting>();
            _dataValidations = new WorksheetDataValidations();
            _pageMargins = new WorksheetPageMargins();
            _drawing = new WorksheetDrawing();
            _legacyDrawing = new WorksheetDrawing();
            // Starts empty for each worksheet, so blocks found on one sheet never affect another.
            _mappedConditionalFormulaFormatting = new List<ConditionalFormulaFormattingMapper>();
        }
        #endregion
        #region Private Members
        private bool _isDisposed = false;

        /// <summary>
        /// Read only by ToXml, where it sets the prefixes in the output.
        /// </summary>
        private XmlSerializerNamespaces _namespaces = null;
        /// <summary>
        /// Default value of the mc:Ignorable attribute, matching the x14ac prefix registered in the
        /// constructor.
        /// </summary>
        private string _ignorable = "x14ac";
        private WorksheetDimension _dimension = null;
        private SheetViews _sheetViews = null;
        private SheetFormatPr _sheetFormatPr = null;
        private WorksheetCols _cols = null;
        private WorksheetData _sheetData = null;
        private WorksheetMergeCells _mergeCells = null;
        private List<WorksheetConditionalFormatting> _conditionalFormatting = null;
        private WorksheetDataValidations _dataValidations = null;
        private WorksheetPageMargins _pageMargins = null;
        private WorksheetDrawing _drawing = null;
        private WorksheetDrawing _legacyDrawing = null;

        /// <summary>
        /// Rectangular blocks already found by GetConditionalFormulaFormattingSQREF; a cell inside
        /// one of them reuses its range instead of starting a new block.
        /// </summary>
        private List<ConditionalFormulaFormattingMapper> _mappedConditionalFormulaFormatting = null;
        #endregion
        #region Internal Functionality

        /// <summary>
        /// Appends to the child collections without clearing them, so it is meant to run once per
        /// instance. The sheet needs at least one row, and both the first and last rows need at
        /// least one cell, or the dimension lookup throws an index error; each row that gets
        /// written also needs a first cell for its span. Any exception is caught and thrown again
        /// to the caller.
        /// </summary>
        internal void Parse(MireRex.Library.Spread.Spreadsheet.Sheet Spreadsheet, bool Selected)
        {
            // Index of the last row, used for the end cell of the dimension.
            int _rows = 0;
            // Holds the range for the current cell between the lookup and its use, and is set back
            // to null after each use.
            string _currentConditionalFormattingSQREF = null;
            try
            {
                #region TabSelected
                // Written as 1 for the selected sheet and 0 for any other.
                SheetViews.SheetView.TabSelected = (Selected == true) ? 1 : 0;
                #endregion
                #region Dimentions
                _rows = Spreadsheet.Rows.Count - 1;

                Dimension.Start = Spreadsheet.Rows[0].Cells[0].ID;
                // Takes the last cell of the last row, so the end column follows that row's length
                // rather than the widest row.
                Dimension.End = Spreadsheet.Rows[_rows].Cells[Spreadsheet.Rows[_rows].Cells.Count - 1].ID;
                #endregion
                #region Cols

                // Columns in the file are numbered from 1, so index c becomes c + 1: the width at
                // index 0 describes column 1. The hidden state is looked up by the same zero-based
                // index.
                for (int c = 0; c < Spreadsheet.ColumnWidth.Count; c++)
                {
                    Cols.Col.Add(new WorksheetCol()
                    {
                        ColumnID = c + 1,
                        Width = Spreadsheet.ColumnWidth[c],
                        Hidden = Spreadsheet.GetColumnHidden(c)
                    });
                }
                #endregion
                #region Merged Cells
                // Each merged range keeps its expression text unchanged as the ref attribute.
                if (Spreadsheet.HasMergedCells)
                {
                    for (int x = 0; x < Spreadsheet.MergedCells.Count; x++)
                    {
                        MergeCells.MergeCell.Add(new MergeCell()
                        {
                            Ref = Spreadsheet.MergedCells[x].Expression
                        });
                    }
                }
                #endregion
                #region Page Margins
                // Margins are copied as they stand, with no unit conversion.
                PageMargins.Bottom = Spreadsheet.MarginBottom;
                PageMargins.Footer = Spreadsheet.MarginFooter;
                PageMargins.Header = Spreadsheet.MarginHeader;
                PageMargins.Left = Spreadsheet.MarginLeft;
                PageMargins.Right = Spreadsheet.MarginRight;
                PageMargins.Top = Spreadsheet.MarginTop;
                #endregion

                #region Drawing And Legacy Drawing
                // A null relationship ID leaves the drawing child untouched, and DrawingSpecified
                // then decides whether the element is written.
                if (Spreadsheet.DrawingRelationshipID != null)
                {
                    Drawing.ID = Spreadsheet.DrawingRelationshipID;
                }

                if (Spreadsheet.VMLRelationshipID != null)
                {
                    LegacyDrawing.ID = Spreadsheet.VMLRelationshipID;
                }
                #endregion

                // Rows flagged IsCellsInOriginalState are skipped, so sheetData holds only the
                // other rows. RowID keeps each row's position in the sheet: index 4 is written as
                // row 5 even when rows 1 to 4 are absent.
                for (int r = 0; r < Spreadsheet.Rows.Count; r++)
                {
                    if (!Spreadsheet.Rows[r].IsCellsInOriginalState)
                    {
                        // Rows are only ever appended, so the last entry is the row being filled
                        // below.
                        SheetData.Row.Add(new WorksheetDataRow());
                        SheetData.Row[SheetData.Row.Count - 1].RowID = r + 1;
                        // The span uses the zero-based ColumnID of the row's first and last cells
                        // plus 1, so cells in columns 0 to 9 give a span from 1 to 10.
                        SheetData.Row[SheetData.Row.Count - 1].StartSpan = Spreadsheet.Rows[r].Cells[0].ColumnID + 1;
                        SheetData.Row[SheetData.Row.Count - 1].EndSpan = Spreadsheet.Rows[r].Cells[Spreadsheet.Rows[r].Cells.Count - 1].ColumnID + 1;
                        // Height and hidden state are copied for each row that gets written.
                        SheetData.Row[SheetData.Row.Count - 1].Height = Spreadsheet.Rows[r].Height;
                        SheetData.Row[SheetData.Row.Count - 1].Hidden = Spreadsheet.Rows[r].IsHidden;

                        for (int c = 0; c < Spreadsheet.Rows[r].Cells.Count; c++)
                        {
                            // Only cells not in their original state are written, while the row
                            // keeps the full span of all its cells.
                            if (!Spreadsheet.Rows[r].Cells[c].IsOriginalState)
                            {
                                SheetData.Row[SheetData.Row.Count - 1].Cell.Add(new WorksheetDataCell());

                                // The written cell keeps the sheet cell's ID and style index
                                // unchanged.
                                SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].CellID = Spreadsheet.Rows[r].Cells[c].ID;
                                SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].StyleID = Spreadsheet.Rows[r].Cells[c].StyleID;

                                // Text cells get the type "s", and their value is the
                                // StringValueID index written as text; a StringValueID of -1 or
                                // less leaves Value unset.
                                if (Spreadsheet.Rows[r].Cells[c].ValueType == MireRex.Library.Spread.Spreadsheet.CellValueType.Text)
                                {
                                    SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].ValueType = "s";

                                    if (Spreadsheet.Rows[r].Cells[c].StringValueID > -1)
                                    {
                                        SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].Value = Spreadsheet.Rows[r].Cells[c].StringValueID.ToString();
                                    }
                                }
                                else
                                {
                                    // Every value type other than text is written with a single
                                    // space as its type.
                                    SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].ValueType = " ";
                                    // The format uses the en-US culture so the decimal separator
                                    // is a point whatever the machine culture. The value keeps
                                    // all its digits, e.g. 3.14159 stays "3.14159" and 0 is "0".
                                    SheetData.Row[SheetData.Row.Count - 1].Cell[SheetData.Row[SheetData.Row.Count - 1].Cell.Count - 1].Value = string.Format(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), "{0}", Spreadsheet.Rows[r].Cells[c].Value);
                                }

                                #region Conditional Formula Formatting
                                // A cell already covered by a block gets that block's range back,
                                // so the Exists check below adds each range's rules only once.
                                if (Spreadsheet.Rows[r].Cells[c].HasConditionalFormulaFormatting)
                                {
                                    // Get SQFRE
                                    _currentConditionalFormattingSQREF = GetConditionalFormulaFormattingSQREF(Spreadsheet, r, c);

                                    // Check for existing
                                    if (!ConditionalFormatting.Exists(item => item.Sqref == _currentConditionalFormattingSQREF))
                                    {
                                        // Runs for the first cell of a new block, whose rules
                                        // every other cell in the block matched, so this cell's
                                        // rule list stands for the whole range.
                                        ConditionalFormatting.Add(new WorksheetConditionalFormatting());
                                        ConditionalFormatting[ConditionalFormatting.Count - 1].Sqref = _currentConditionalFormattingSQREF;

                                        // Priority counts down from the rule count: with three
                                        // rules, index 0 gets priority 3, index 1 gets 2 and index
                                        // 2 gets 1.
                                        for (int p = 0; p < Spreadsheet.Rows[r].Cells[c].ConditionalFormulaFormating.Count; p++)
                                        {
                                            ConditionalFormatting[ConditionalFormatting.Count - 1].CfRule.Add(new WorksheetCFRule()
                                            {
                                                DXFId = Spreadsheet.Rows[r].Cells[c].ConditionalFormulaFormating[p].StyleID,
                                                Priority = Spreadsheet.Rows[r].Cells[c].ConditionalFormulaFormating.Count - p,
                                                Formula = Spreadsheet.Rows[r].Cells[c].ConditionalFormulaFormating[p].Formula
                                            });
                                        }
                                    }
                                    // reset
                                    _currentConditionalFormattingSQREF = null;
                                }
                                #endregion

                                #region Data Validation Lists
                                // Each cell with a list gets its own dataValidation entry whose
                                // sqref is that single cell ID; neighbouring cells with the same
                                // list are not merged.
                                if (Spreadsheet.Rows[r].Cells[c].HasValidationList)
                                {
                                    DataValidations.DataValidation.Add(new WorksheetDataValidation()
                                    {
                                        Type = "list",
                                        Sqref = Spreadsheet.Rows[r].Cells[c].ID,
                                        Formula = Spreadsheet.Rows[r].Cells[c].ValidationListExpression
                                    });
                                }
                                #endregion
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Converts the worksheet to its xml representation
        /// </summary>
        /// <returns></returns>
        private string ToXml()
        {
            string _return = null;
            MemoryStream _ms = null;
            XmlSerializer _xmlSerializer = null;

            // The serializer is built from the runtime type, so a derived class would be
            // serialized with its extra members.
            _xmlSerializer = new XmlSerializer(this.GetType());
            _ms = new MemoryStream();

            // Passing _namespaces makes the output use the prefixes registered in the constructor.
            _xmlSerializer.Serialize(_ms, this, _namespaces);

            // ToArray copies the bytes written to the stream, and they are decoded as UTF-8 into
            // the returned string.
            _return = System.Text.Encoding.UTF8.GetString(_ms.ToArray());

            return _return;
        }
        /// <summary>
        /// Returns the range for the block of cells that share the rules of the cell at
        /// CurrentRowID and CurrentCellID, both zero-based. A cell already inside a mapped block
        /// gets that block's range; otherwise a new block is grown right and down from this cell,
        /// stored in the list and its range returned. For example, starting at row 2, column 1:
        /// columns 1 to 3 of row 2 match and column 4 has no rules, so the width ends at 3. Row 3
        /// matches across 1 to 3 and joins, and a mismatch in row 4 at column 2 ends the block,
        /// giving a mapper of (1, 2, 3, 3) and the range "B3:D4".
        /// </summary>
        private string GetConditionalFormulaFormattingSQREF(MireRex.Library.Spread.Spreadsheet.Sheet Spreadsheet, int CurrentRowID, int CurrentCellID)
        {
            string _return = null;
            int _currentMappedItem = 0;
            bool _finished = false;
            int _currentRowID = 0;
            int _currentCellID = 0;
            bool _breakOut = false;

            // Last column and last row of the block, set from the start row and from each row that
            // joins.
            int _matchingCellID = 0;
            int _matchingRowID = 0;
            try
            {
                // Can it be found in previous set?
                if (_mappedConditionalFormulaFormatting.Count > 0)
                {
                    // IsBetween tests inclusive bounds, so any cell inside an earlier block finds
                    // it, not only the block's top-left cell.
                    _currentMappedItem = _mappedConditionalFormulaFormatting.FindIndex(item => item.IsBetween(CurrentRowID, CurrentCellID));

                    if (_currentMappedItem > -1)
                    {
                        _return = _mappedConditionalFormulaFormatting[_currentMappedItem].CellRange;
                    }
                    else
                    {
                        // Here _finished means a new block has to be mapped.
                        _finished = true;
                    }
                }
                else
                {
                    _finished = true;
                }

                // Was not found before. map it now.
                if (_finished)
                {
                    _currentRowID = CurrentRowID;
                    _currentCellID = CurrentCellID;

                    // The start row sets the block's width: from the start column to the right it
                    // stops at the first cell without matching rules or already in a block. A row
                    // below joins only when it matches across that whole width, and the first row
                    // that does not ends the block, so the range holds only cells with these rules.
                    while (_currentRowID < Spreadsheet.Rows.Count && _breakOut == false)
                    {
                        // The start row scans right until something stops it; lower rows scan only
                        // up to the width already found.
                        while (_currentCellID < Spreadsheet.Rows[_currentRowID].Cells.Count && _breakOut == false && (_currentRowID == CurrentRowID || _currentCellID <= _matchingCellID))
                        {
                            // A cell without rules, or one already inside another block, stops the
                            // scan, so blocks never overlap.
                            if (Spreadsheet.Rows[_currentRowID].Cells[_currentCellID].HasConditionalFormulaFormatting && !_mappedConditionalFormulaFormatting.Exists(item => item.IsBetween(_currentRowID, _currentCellID)))
                            {
                                if (Spreadsheet.Rows[_currentRowID].Cells[_currentCellID].ConditionalFormulaFormattingEquals(Spreadsheet.Rows[CurrentRowID].Cells[CurrentCellID].ConditionalFormulaFormating))
                                {
                                    if (_currentRowID == CurrentRowID)
                                    {
                                        // Only the start row widens the block; lower rows must
                                        // match within that width.
                                        _matchingCellID = _currentCellID;
                                    }
                                }
                                else
                                {
                                    _breakOut = true;
                                }
                            }
                            else
                            {
                                _breakOut = true;
                            }

                            _currentCellID++;
                        }
                        // The start row always joins; a row below joins when its scan passed the
                        // block's last column without a stop, and otherwise ends the block.
                        if (_currentRowID == CurrentRowID || (_breakOut == false && _currentCellID > _matchingCellID))
                        {
                            _matchingRowID = _currentRowID;
                            // Reset so the next row's scan starts free of the stop that ended this
                            // row.
                            _breakOut = false;
                        }
                        else
                        {
                            // A lower row shorter than the block ends its scan at its cell count,
                            // which is not past the last column, so it also lands here and ends
                            // the block.
                            _breakOut = true;
                        }
                        // Each new row restarts at the starting column.
                        _currentCellID = CurrentCellID;
                        _currentRowID++;
                    }

                    // The constructor takes the column before the row for each corner, so the
                    // arguments are start column, start row, last column, last row.
                    _mappedConditionalFormulaFormatting.Add(new ConditionalFormulaFormattingMapper(CurrentCellID, CurrentRowID, _matchingCellID, _matchingRowID));
                    _return = _mappedConditionalFormulaFormatting[_mappedConditionalFormulaFormatting.Count - 1].CellRange;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _return;
        }
        #endregion
    }

    /// <summary>
    /// Records one rectangular block of cells by inclusive zero-based column and row bounds. It
    /// tests whether a cell falls inside the block and renders the block as an A1-style range.
    /// </summary>
    internal class ConditionalFormulaFormattingMapper
        {
            #region Private Vars
            private bool _isDisposed = false;

            /// <summary>
            /// These start at -1, but the only constructor overwrites all four.
            /// </summary>
            private int _minApplicableCellID = -1;
            private int _minApplicableRowID = -1;
            private int _maxApplicableCellID = -1;
            private int _maxApplicableRowID = -1;
            #endregion
            #region Constructors
            /// <summary>
            /// Overloaded constructor
            /// 
            /// Sets the min and max of the Conditional Formula Formatting mapping
            /// </summary>
            /// <param name="MinApplicableCellID"></param>
            /// <param name="MinApplicableRowID"></param>
            /// <param name="MaxApplicableCellID"></param>
            /// <param name="MaxApplicableRowID"></param>
            public ConditionalFormulaFormattingMapper(int MinApplicableCellID, int MinApplicableRowID, int MaxApplicableCellID, int MaxApplicableRowID)
            {
                _minApplicableCellID = MinApplicableCellID;
                _minApplicableRowID = MinApplicableRowID;
                _maxApplicableCellID = MaxApplicableCellID;
                _maxApplicableRowID = MaxApplicableRowID;

            }
            #endregion

            #region Internal Properties
            #region IsDisposed
            public bool IsDisposed
            {
                get
                {
                    return _isDisposed;
                }
            }
            #endregion
            #region MinApplicableCellID
            internal int MinApplicableCellID
            {
                get
                {
                    return _minApplicableCellID;
                }
                set
                {
                    _minApplicableCellID = value;
                }
            }
            #endregion
            #region MinApplicableRowID
            internal int MinApplicableRowID
            {
                get
                {
                    return _minApplicableRowID;
                }
                set
                {
                    _minApplicableRowID = value;
                }
            }
            #endregion
            #region MaxApplicableCellID
            internal int MaxApplicableCellID
            {
                get
                {
                    return _maxApplicableCellID;
                }
                set
                {
                    _maxApplicableCellID = value;
                }
            }
            #endregion
            #region MaxApplicaleRowID
            internal int MaxApplicableRowID
            {
                get
                {
                    return _maxApplicableRowID;
                }
                set
                {
                    _maxApplicableRowID = value;
                }
            }
            #endregion
            #region CellRange
            internal string CellRange
            {
                get
                {
                    // A one-cell block gives a single name such as "C5"; any other block joins its
                    // two corners with a colon, so bounds from (column 1, row 2) to (column 3, row
                    // 3) give "B3:D4".
                    string _return = null;

                    if (_minApplicableCellID == _maxApplicableCellID && _minApplicableRowID == _maxApplicableRowID)
                    {
                        _return = ParseCellName(_minApplicableRowID,_minApplicableCellID);
                    }
                    else
                    {
                        _return = string.Format("{0}:{1}",ParseCellName(_minApplicableRowID, _minApplicableCellID), ParseCellName(_maxApplicableRowID,_maxApplicableCellID));

                    }
                    return _return;
                }
            }
            #endregion
            #endregion

            #region Public Functionality
            /// <summary>
            /// Disposes of the class
            /// </summary>
            public void Dispose()
            {
                // Guarded, so later calls do nothing.
                if (!_isDisposed)
                {
                    GC.ReRegisterForFinalize(this);

                    _isDisposed = true;
                }
            }
            #endregion
            #region Internal Functionality
            /// <summary>
            /// Verifies if the provided Cell and Row ID are between the mapped Cell and Row ID's.
            /// </summary>
            /// <param name="RowID"></param>
            /// <param name="CellID"></param>
            /// <returns></returns>
            internal bool IsBetween(int RowID, int CellID)
            {
                // Bounds are inclusive on both axes: a block from (row 2, column 1) to (row 3,
                // column 3) contains (3, 3) but not (4, 3).
                bool _return = false;
                try
                {
                    if (CellID >= _minApplicableCellID && CellID <= _maxApplicableCellID)
                    {
                        if (RowID >= _minApplicableRowID && RowID <= _maxApplicableRowID)
                        {
                            _return = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return _return;
            }

            #endregion
            #region private Process Helper Methods

            /// <summary>
            /// Returns the letter mapping to its position in the alphabet
            /// </summary>
            /// <param name="Position"></param>
            /// <returns></returns>
            private string GetLetterByPosition(decimal Position)
            {
                // Maps 1 to "A" through 26 to "Z"; any other value, 0 included, gives an empty
                // string, which ParseCellName relies on to drop unused leading letters.
                string _return = null;
                long _number = 0;

                try
                {
                    // Convert.ToInt64 rounds a decimal to the nearest whole number, but
                    // ParseCellName passes only whole values built from Math.Truncate and
                    // subtraction.
                    _number = Convert.ToInt64(Position);

                    switch (_number)
                    {
                        case 1:
                            {
                                _return = "A";
                                break;
                            }
                        case 2:
                            {
                                _return = "B";
                                break;
                            }
                        case 3:
                            {
                                _return = "C";
                                break;
                            }
                        case 4:
                            {
                                _return = "D";
                                break;
                            }
                        case 5:
                            {
                                _return = "E";
                                break;
                            }
                        case 6:
                            {
                                _return = "F";
                                break;
                            }
                        case 7:
                            {
                                _return = "G";
                                break;
                            }
                        case 8:
                            {
                                _return = "H";
                                break;
                            }
                        case 9:
                            {
                                _return = "I";
                                break;
                            }
                        case 10:
                            {
                                _return = "J";
                                break;
                            }
                        case 11:
                            {
                                _return = "K";
                                break;
                            }
                        case 12:
                            {
                                _return = "L";
                                break;
                            }
                        case 13:
                            {
                                _return = "M";
                                break;
                            }
                        case 14:
                            {
                                _return = "N";
                                break;
                            }
                        case 15:
                            {
                                _return = "O";
                                break;
                            }
                        case 16:
                            {
                                _return = "P";
                                break;
                            }
                        case 17:
                            {
                                _return = "Q";
                                break;
                            }
                        case 18:
                            {
                                _return = "R";
                                break;
                            }
                        case 19:
                            {
                                _return = "S";
                                break;
                            }
                        case 20:
                            {
                                _return = "T";
                                break;
                            }
                        case 21:
                            {
                                _return = "U";
                                break;
                            }
                        case 22:
                            {
                                _return = "V";
                                break;
                            }
                        case 23:
                            {
                                _return = "W";
                                break;
                            }
                        case 24:
                            {
                                _return = "X";
                                break;
                            }
                        case 25:
                            {
                                _return = "Y";
                                break;
                            }
                        case 26:
                            {
                                _return = "Z";
                                break;
                            }
                        default:
                            {
                                _return = "";
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return _return;
            }

            /// <summary>
            /// Converts a numverical Row and Cell ID to 
            /// Excel cell naming convention
            /// </summary>
            /// <param name="RowID"></param>
            /// <param name="ColumnID"></param>
            /// <returns></returns>
            private string ParseCellName(int RowID, int ColumnID)
            {
                // Converts a zero-based row and column to a name such as "AB3": both are made
                // 1-based, the column is split into up to four base-26 letters, and the row number
                // is appended.
                string _return = null;
                decimal _d1 = 0;
                decimal _d2 = 0;
                decimal _d3 = 0;
                decimal _number = 0;

                try
                {
                    // The inputs are zero-based, so (RowID 2, ColumnID 1) becomes row 3 and column
                    // 2, giving "B3".
                    RowID = RowID + 1;
                    ColumnID = ColumnID + 1;

                    _number = ColumnID;

                    // Columns 1 to 26 need a single letter; larger ones go through the
                    // multi-letter split.
                    if (_number > 26)
                    {
                        // When the column is not a multiple of 26, the last letter is the
                        // remainder. Column 28 gives _d1 = 1 and 28 - 26 = 2, which form "AB";
                        // column 703 gives _d1 = 27 and _d2 = 1, which form "AAA".
                        if ((_number % 26) > 0)
                        {
                            _d1 = Math.Truncate(_number / 26);

                            // _d2 and _d3 stay 0 for smaller columns, and GetLetterByPosition(0)
                            // then adds nothing for those places.
                            if (_d1 > 26)
                            {
                                _d2 = Math.Truncate((_d1 - 1) / 26);
                            }

                            if (_d2 > 26)
                            {
                                _d3 = Math.Truncate(_d2 / 26);
                            }

                            _return = GetLetterByPosition(_d3);
                            _return = _return + GetLetterByPosition(_d2 - (_d3 * 26));
                            _return = _return + GetLetterByPosition(_d1 - (_d2 * 26));
                            _return = _return + GetLetterByPosition(_number - (_d1 * 26));
                        }
                        else
                        {
                            // A multiple of 26 has to end in "Z", so one 26 is taken off before
                            // dividing: column 52 gives _d1 = 1 and 52 - 26 = 26, which form "AZ".
                            _d1 = Math.Truncate((_number - 26) / 26);

                            if (_d1 > 26)
                            {
                                _d2 = Math.Truncate((_d1 - 1) / 26);
                            }

                            if (_d2 > 26)
                            {
                                _d3 = Math.Truncate(_d2 / 26);
                            }

                            _return = GetLetterByPosition(_d3);
                            _return = _return + GetLetterByPosition(_d2 - (_d3 * 26));
                            _return = _return + GetLetterByPosition(_d1 - (_d2 * 26));
                            _return = _return + GetLetterByPosition(_number - (_d1 * 26));
                        }
                    }
                    else
                    {
                        _return = GetLetterByPosition(_number);
                    }
                    // The 1-based row number is appended as decimal text.
                    _return = _return + RowID;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return _return;
            }
            #endregion
        }

}
