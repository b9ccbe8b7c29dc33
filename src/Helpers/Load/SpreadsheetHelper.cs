/*
 * Loads each worksheet part of an unpacked workbook folder into the in-memory spread passed to the
 * constructor, which does all the work; no other member is meant to be called from outside except
 * Dispose and IsDisposed. For every sheet relationship it loads the sheet XML once and hands that
 * same element to a fixed chain of private steps: selection, size, column widths, margins, merges,
 * conditional formats, validations and cell data. It then reads the sheet's own relationships file
 * to find comment and drawing parts. Comment colours go through a theme colour table that is
 * rebuilt for every sheet before those parts are read. Every file path taken from a relationship
 * is resolved against the part's folder and dropped if it falls outside the root folder given to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Drawing;
using MireRex.Library.Spread.Spreadsheet;
using MireRex.Library.Spread.Helpers.Load.Style;

namespace MireRex.Library.Spread.Helpers.Load {
    /// <summary>
    /// This helper reads all spread and set configuration to it
    /// </summary>
    internal class SpreadsheetHelper {
        /// <summary>
        /// This variable holds all different predefines colors
        /// </summary>
        private List<StyleColorConstants> _colorConstants = null;

        /// <summary>
        /// This variable holds the root path of the unpacked workbook files
        /// </summary>
        private String _rootPath = null;

        /// <summary>
        /// This variable holds the dispose state of the object
        /// <para>If true the object was disposed (or is currently disposing)</para>
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// This constructor loads all spreadsheets in a workbook
        /// </summary>
        /// <param name="Spread">The spread to set the data to it</param>
        /// <param name="RootPath">The Root path to the file location (for files inside of it).</param>
        /// <param name="Spreadsheets">All spreadsheets in the workbook</param>
        /// <param name="Styles">All styles in the spread</param>
        /// <param name="SharedStrings">All preformated shared strings</param>
        internal SpreadsheetHelper(ref ElriRex Spread, string RootPath, List<Relationship> Spreadsheets, ref StyleHelper Styles, ref List<String> SharedStrings) {
            // Walks the sheet relationships in the order given. A sheet is loaded only when Spread
            // already holds a sheet with the same RID and the part path resolves under RootPath;
            // other relationships are skipped without an error. Every step for one sheet reads the
            // one XElement loaded below, and the steps write straight into
            // Spread.Spreadsheets[cSheet]. Any exception thrown by a step is rethrown, which stops
            // the whole load. Sheets loaded before the failing one keep the data already written
            // to them.
            XElement currentXSpread = null;
            Int32 cSheet = 0;

            List<Relationship> sRelationship = null;

            try {
                // This is set before any relationships file is read, because
                // GetSpreadsheetRelationships and GetDrawingsRelationships use _rootPath to drop
                // targets that lie outside the workbook folder.
                _rootPath = RootPath;
                foreach (Relationship currentSpreadsheet in Spreadsheets) {
                    // FindIndex returns -1 when no sheet in Spread carries this relationship ID,
                    // and such a relationship is then skipped. cSheet is a position in
                    // Spread.Spreadsheets. The same number becomes ActiveSpreadsheetID when the
                    // sheet is marked as selected.
                    cSheet = Spread.Spreadsheets.FindIndex(item => item.RID == currentSpreadsheet.ID);
                    // The part path is RootPath, then "xl", then the relationship Location, so a
                    // Location of "worksheets/sheet1.xml" gives RootPath/xl/worksheets/sheet1.xml.
                    // A Location containing ".." segments that climb out of RootPath fails
                    // IsInsideFolder, and the sheet is skipped.
                    if (cSheet > -1 && IsInsideFolder(RootPath, Path.Combine(RootPath, "xl", currentSpreadsheet.Location))) { //The upper check should always be true - Just for security reason					
                        // The sheet XML is read from disk only here. Every Define step and
                        // LoadSpreadsheetData below works on this same element, so none of them
                        // opens the file again.
                        currentXSpread = XElement.Load(Path.Combine(RootPath, "xl", currentSpreadsheet.Location));

                        // Selection is recorded first. The dimension step that follows grows the
                        // sheet's Rows and Columns, and it must come before merges, conditional
                        // formats, validations and cell data, because those index Rows[y].Cells[x]
                        // directly and rely on the sheet already covering the used range.
                        DefineSelectedSpreadsheet(ref Spread, cSheet, ref currentXSpread);//Define if spreadsheet is selected
                                                                                          //-----------------------------------------------------------------------------
                        DefineSpreadsheetDimension(Spread.Spreadsheets[cSheet], ref currentXSpread);//Set the spreadsheet size
                                                                                                    //-----------------------------------------------------------------------------
                        DefineSpreadsheetColumnWidth(Spread.Spreadsheets[cSheet], ref currentXSpread);//Define the column widths of the spreadsheet
                                                                                                      //-----------------------------------------------------------------------------
                        DefineSpreadsheetMargins(Spread.Spreadsheets[cSheet], ref currentXSpread);//Define spreadsheet margins
                                                                                                  //-----------------------------------------------------------------------------
                        DefineSpreadsheetMergedCells(Spread.Spreadsheets[cSheet], ref currentXSpread);//Define the mergeCells of the spreadsheet							
                                                                                                      //-----------------------------------------------------------------------------
                        DefineSpreadsheetConditionalFormulaFormatting(Spread.Spreadsheets[cSheet], ref currentXSpread, ref Styles);//Define spreadsheet Conditional Formatings	
                                                                                                                                  //-----------------------------------------------------------------------------
                        DefineSpreadsheetCellValidations(Spread.Spreadsheets[cSheet], ref currentXSpread);//Define spreadsheet Cell validations	           
                                                                                                          //-----------------------------------------------------------------------------
                        LoadSpreadsheetData(Spread.Spreadsheets[cSheet], ref currentXSpread, ref Styles, ref SharedStrings);
                        /*
                         *                    
                         a	    Attenuation	                        Deprecated
                         b	    Boolean variable	                Deprecated
                         d	    Date-time variable	                Deprecated
                         e	    Error	                            Error
                         inlineStr	An (inline) string that is not stored in the shared string table	Formula string
                         n	    Number	                            Number
                         s	    Shared string	                    Shared string
                         str	String (on formula cells)	        Formula string
                         */

                        sRelationship = GetSpreadsheetRelationships(Path.Combine(RootPath, "xl", currentSpreadsheet.Location));
                        // The colour table is rebuilt here for each sheet. It has to exist before
                        // DefineSpreadsheetComments runs, because each run colour in a comment is
                        // resolved through ParseColorAttributes, which reads _colorConstants.
                        FillColorConstants();

                        // sRelationship holds only comments and drawing relationships. Their
                        // Locations are already absolute paths with forward slashes, and each one
                        // is known to lie under RootPath.
                        if (sRelationship.Count > 0) {
                            foreach (Relationship sRel in sRelationship) {
                                // The kind of part is told apart by the text of its path, not by
                                // the relationship type. For example, a Target of
                                // "../comments1.xml" becomes ".../worksheets/../comments1.xml",
                                // which contains "/comments".
                                if (sRel.Location.Contains("/comments")) {
                                    DefineSpreadsheetComments(Spread.Spreadsheets[cSheet], sRel.Location);
                                }
                                if (sRel.Location.Contains("/drawing")) {
                                    // Only the first drawing element of the sheet is looked at.
                                    // Its id attribute is matched by local name, so its namespace
                                    // prefix does not matter. A drawing part is loaded only when
                                    // that id equals the relationship ID, so drawing relationships
                                    // the sheet does not point to are never read.
                                    XElement dh = currentXSpread.Elements().ToList().Find(item => item.Name.LocalName == "drawing");
                                    if (dh != null) {
                                        var atr = dh.Attributes().ToList().Find(item => item.Name.LocalName == "id");
                                        if (atr != null) {
                                            if (atr.Value == sRel.ID) {
                                                DefineSpreadsheetDrawings(Spread.Spreadsheets[cSheet], sRel.Location);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        GC.ReRegisterForFinalize(_colorConstants);
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the IsDisposed state
        /// <returns>True if the object currently disposing or is disposed, overwise False</returns>
        /// </summary>
        internal bool IsDisposed {
            get { return this._isDisposed; }
        }

        /// <summary>
        /// Dispose all allocated resources of this object and his sub-objects
        /// <para>Set the IsDisposed to True</para>
        /// </summary>
        internal void Dispose() {
            // The flag makes Dispose run its body once; second and later calls do nothing. Dispose
            // is not called from anywhere in this class, so the flag changes only when the owner
            // calls it.
            if (!this._isDisposed) {
                GC.ReRegisterForFinalize(_colorConstants);                
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        /// <summary>
        /// Reads and returns the drawings relationships from drawings rels file
        /// </summary>
        /// <param name="FullPath">The full drawings file path</param>
        /// <returns>Drawings relationships</returns>
        private List<Relationship> GetDrawingsRelationships(String FullPath) {
            // Builds the relationships file path from the drawing part, so
            // ".../xl/drawings/drawing1.xml" gives ".../xl/drawings/_rels/drawing1.xml.rels". When
            // that file does not exist, the method returns an empty list and every picture of the
            // drawing is skipped. Only relationships whose type ends in "/image" are kept.
            // DefineSpreadsheetDrawings later finds a picture's file by matching the blip embed id
            // against the ID of these entries.
            List<Relationship> DrawingsRelationship = null;
            String relFile = null;
            XElement xEle = null;
            String relType = null;

            try {
                DrawingsRelationship = new List<Relationship>();
                relFile = new FileInfo(FullPath).Directory.FullName;
                relFile = Path.Combine(relFile, "_rels", new FileInfo(FullPath).Name + ".rels");

                if (File.Exists(relFile)) {
                    xEle = XElement.Load(relFile);

                    foreach(XElement xE in xEle.Elements()) {
                        // The suffix is cut at the last "/" and keeps the slash, so a Type ending
                        // in ".../image" yields "/image"; that is why the switch cases start with
                        // a slash.
                        relType = xE.Attribute("Type").Value;

                        if (relType != null) {
                            relType = relType.Substring(relType.LastIndexOf("/"));
                            switch (relType) {
                                case "/image":
                                    DrawingsRelationship.Add(new Relationship() { ID = xE.Attribute("Id").Value, Location = xE.Attribute("Target").Value });
                                    break;
                            }
                        }
                    }
                }

                // Targets are relative to the drawing part's own folder. Combining them gives a
                // path such as ".../xl/drawings/../media/image1.png", with backslashes turned into
                // forward slashes. The ".." segment stays in the stored Location; it is collapsed
                // only inside IsInsideFolder for the check.
                relFile = new FileInfo(FullPath).Directory.FullName;
                for(Int32 y = 0; y < DrawingsRelationship.Count; y++) {
                    DrawingsRelationship[y].Location = Path.Combine(relFile, DrawingsRelationship[y].Location).Replace("\\", "/");
                }
                // Entries whose resolved path leaves _rootPath are removed.
                // DefineSpreadsheetDrawings reads image bytes only from Locations in this list, so
                // a picture pointing outside the workbook folder is skipped.
                DrawingsRelationship.RemoveAll(item => !IsInsideFolder(_rootPath, item.Location));
            } catch (Exception ex) {
                throw ex;
            }

            return DrawingsRelationship;
        }

        /// <summary>
        /// Reads and returns the spreadsheets relationships from drawings rels file
        /// </summary>
        /// <param name="FullPath">The full drawings file path</param>
        /// <returns>Spreadsheets relationships</returns>
        private List<Relationship> GetSpreadsheetRelationships(String FullPath) {
            // Reads the relationships file that sits next to the sheet part, so
            // ".../xl/worksheets/sheet1.xml" gives ".../xl/worksheets/_rels/sheet1.xml.rels". When
            // that file is missing, the result is an empty list, and the constructor then loads no
            // comments or drawings for the sheet. Only types whose suffix is exactly "/comments"
            // or "/drawing" are kept; any other suffix falls through the switch.
            List<Relationship> SSRelationship = null;
            String relFile = null;
            XElement xEle = null;
            String relType = null;

            try {
                SSRelationship = new List<Relationship>();
                relFile = new FileInfo(FullPath).Directory.FullName;
                relFile = Path.Combine(relFile, "_rels", new FileInfo(FullPath).Name + ".rels");

                if (File.Exists(relFile)) {
                    xEle = XElement.Load(relFile);

                    foreach (XElement xE in xEle.Elements()) {
                        relType = xE.Attribute("Type").Value;

                        if (relType != null) {
                            relType = relType.Substring(relType.LastIndexOf("/"));
                            switch (relType) {
                                case "/comments":
                                    SSRelationship.Add(new Relationship() { ID = xE.Attribute("Id").Value, Location = xE.Attribute("Target").Value });
                                    break;
                                // Both kinds are stored the same way. The constructor tells them
                                // apart later by the text of Location, not by the relationship
                                // type.
                                case "/drawing":
                                    SSRelationship.Add(new Relationship() { ID = xE.Attribute("Id").Value, Location = xE.Attribute("Target").Value });
                                    break;
                            }
                        }
                    }
                }

                // Targets are made absolute against the sheet part's folder, with forward slashes,
                // before the root check. This is why the "/comments" and "/drawing" tests in the
                // constructor see full paths.
                relFile = new FileInfo(FullPath).Directory.FullName;
                for (Int32 y = 0; y < SSRelationship.Count; y++) {
                    SSRelationship[y].Location = Path.Combine(relFile, SSRelationship[y].Location).Replace("\\", "/");
                }
                // Drops any comments or drawing target that resolves outside the unpacked workbook
                // folder, so the constructor never loads such a part.
                SSRelationship.RemoveAll(item => !IsInsideFolder(_rootPath, item.Location));
            } catch (Exception ex) {
                throw ex;
            }

            return SSRelationship;
        }

        /// <summary>
        /// Checks whether a file path lies inside the given base folder
        /// </summary>
        /// <param name="BasePath">The base folder (empty means the current folder)</param>
        /// <param name="CandidatePath">The file path to check</param>
        /// <returns>True if the file path lies inside the base folder, overwise False</returns>
        private static bool IsInsideFolder(String BasePath, String CandidatePath) {
            // Both paths are normalised with Path.GetFullPath, which collapses ".." segments. For
            // example, a base of "C:\wb" becomes "C:\wb\", and "C:\wb\xl\..\..\x.xml" becomes
            // "C:\x.xml", which does not start with it. An empty or null base means the current
            // working folder.
            String baseFull = Path.GetFullPath(String.IsNullOrEmpty(BasePath) ? "." : BasePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            String candidateFull = Path.GetFullPath(CandidatePath);
            // The trailing separator added to the base keeps a sibling folder such as
            // "C:\wb2\a.xml" from matching "C:\wb". The comparison ignores case, so "C:\WB\a.xml"
            // counts as inside "C:\wb".
            return candidateFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        #region " Load spreadsheet data methods "

        /// <summary>
        /// This method reads and set the spreadsheets content (will convert the Excel TINT to an normal RGB color)
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet object</param>
        /// <param name="XSpreadsheet">The xml spreadsheet of this spreadsheet</param>
        /// <param name="Styles">The styles object (spreadsheet)</param>
        private void LoadSpreadsheetData(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet, ref StyleHelper Styles, ref List<String> SharedStrings) {
            // Walks the row elements of sheetData in order. For each c element it sets the cell's
            // value type, its value and the parts of its style whose Apply flag is set. Positions
            // from Cell.ParseCellPosition are used directly as Rows and Cells indexes, so
            // DefineSpreadsheetDimension must already have grown the sheet. Failures while parsing
            // a single value are swallowed; any other exception ends the load.
            XElement xele = null;
            XAttribute atr = null;
            Point? currentPos = null;
            Int32 styleID = -1;
            CellValueType currentValueType = CellValueType.Numeric;
            CultureInfo ci = null;
            try {
                xele = XSpreadsheet.Elements().ToList().Find(item => item.Name.LocalName == "sheetData");
                if (xele != null) {
                    if (xele.HasElements) {
                        // A fixed en-US culture makes "12.5" parse as twelve and a half on every
                        // machine, since the sheet XML always writes a period as the decimal
                        // separator.
                        ci = new CultureInfo("en-US");
                        foreach (XElement dataItem in xele.Elements()) {
                            if (dataItem.Name.LocalName == "row") {
                                // The row height is held until the first cell of the row, applied
                                // to that cell's row and then cleared, so it is written once per
                                // row. A row element with no c children does not set a height.
                                var rowHeight = dataItem.Attribute("ht");
                                if (dataItem.Attribute("hidden") != null) {
                                    // The row's r attribute counts from one, so r="5" marks
                                    // Rows[4]. XmlConvert accepts "1" or "true" as hidden and "0"
                                    // or "false" as visible.
                                    Spreadsheet.Rows[Convert.ToInt32(dataItem.Attribute("r").Value) - 1].IsHidden = XmlConvert.ToBoolean(dataItem.Attribute("hidden").Value);
                                }
                                foreach (XElement iEle in dataItem.Elements()) {
                                    if (iEle.Name.LocalName == "c") {                                       
                                        currentPos = Cell.ParseCellPosition(iEle.Attribute("r").Value);
                                        if (rowHeight != null) {
                                            Spreadsheet.Rows[currentPos.Value.Y].Height = Convert.ToDecimal(rowHeight.Value, ci);
                                            rowHeight = null;
                                        }
                                        // A styleID of -1 stands for "no s attribute" and makes
                                        // the style block below skip the cell.
                                        atr = iEle.Attribute("s");
                                        if (atr != null) {
                                            styleID = Convert.ToInt32(atr.Value);
                                        } else {
                                            styleID = -1;
                                        }
                                        // The types s, str and inlineStr become Text, and every
                                        // other t value, such as b, e or n, becomes Numeric. A
                                        // cell without a t attribute keeps the Numeric value left
                                        // by the reset at the end of the previous cell. atr stays
                                        // pointing at the t attribute, because the text branch
                                        // below reads it again.
                                        atr = iEle.Attribute("t");
                                        if (atr != null) {
                                            if (atr.Value == "s" || atr.Value == "str" || atr.Value == "inlineStr") {
                                                currentValueType = CellValueType.Text;
                                            } else {
                                                currentValueType = CellValueType.Numeric;
                                            }
                                        }
                                        // The value type is set even when the c element has no
                                        // children, so an empty styled cell still gets its type
                                        // and, further down, its style.
                                        Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].ValueType = currentValueType;
                                        if (iEle.HasElements) {
                                            if (currentValueType == CellValueType.Numeric) {
                                                try {
                                                    // Numeric cells take the decimal value of their
                                                    // first v child; for example, a b cell with <v>1</v>
                                                    // gets 1. An unparsable value, or a c element
                                                    // without a v child, throws inside this try, and the
                                                    // cell keeps whatever Value it had before.
                                                    Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Value = Convert.ToDecimal(iEle.Elements().ToList().Find(item => item.Name.LocalName == "v").Value, ci);
                                                } catch (Exception) { }
                                            } else {
                                                try {
                                                    if (atr.Value == "s") {
                                                        // For a shared string, the first child's text is an
                                                        // index into SharedStrings, so <v>3</v> takes
                                                        // SharedStrings[3]. An index outside the list or a
                                                        // non-numeric text is swallowed, and the cell gets
                                                        // no value.
                                                        Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Value = SharedStrings[Convert.ToInt32(iEle.Elements().ToArray()[0].Value)];
                                                    } else {
                                                        // A str cell reads its v child. An inlineStr cell
                                                        // reads its is child, whose Value joins the text of
                                                        // all descendants, so <is><t>Hi</t></is> gives "Hi".
                                                        Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Value = iEle.Elements().ToList().Find(item => item.Name.LocalName == (atr.Value == "str" ? "v" : "is")).Value;
                                                    }
                                                } catch (Exception) { }
                                            }
                                        }

                                        // styleID is the s attribute used as a position in
                                        // StyleItems. Each style part is copied only when its
                                        // Apply flag is set. The border, fill and font IDs are
                                        // checked against their list sizes, and an ID past the end
                                        // leaves that part unset.
                                        if (styleID > -1) {
                                            if (Styles.StyleItems[styleID].ApplyAlignment) {
                                                Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].HorizontalAlignment = Styles.StyleItems[styleID].HorizontalAlignment;
                                                Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].VerticalAlignment = Styles.StyleItems[styleID].VerticalAlignment;
                                            }

                                            if (Styles.StyleItems[styleID].ApplyBorder) {
                                                if (Styles.Borders.Count > Styles.StyleItems[styleID].BorderID) {
                                                    Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Borders = Styles.Borders[Styles.StyleItems[styleID].BorderID];
                                                }
                                            }

                                            if (Styles.StyleItems[styleID].ApplyFill) {
                                                if (Styles.Fills.Count > Styles.StyleItems[styleID].FillID) {
                                                    Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Interior = Styles.Fills[Styles.StyleItems[styleID].FillID];
                                                }
                                            }

                                            if (Styles.StyleItems[styleID].ApplyFont) {
                                                if (Styles.Fonts.Count > Styles.StyleItems[styleID].FontID) {
                                                    Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].Font = Styles.Fonts[Styles.StyleItems[styleID].FontID];
                                                }
                                            }

                                            if (Styles.StyleItems[styleID].ApplyNumberFormat) {
                                                if (Styles.NumberFormats.Count > 0) {
                                                    // Number formats are found by ID, not by position. A
                                                    // style with NumberFormatID 164 looks for the entry
                                                    // whose ID is 164. If no custom formats exist, or
                                                    // none has that ID, NumberFormat is left untouched.
                                                    Int32 nfID = Styles.StyleItems[styleID].NumberFormatID;
                                                    Int32 nfIdx = Styles.NumberFormats.FindIndex(item => item.ID == nfID);
                                                    if (nfIdx > -1) {                                                                                                               
                                                        Spreadsheet.Rows[currentPos.Value.Y].Cells[currentPos.Value.X].NumberFormat = Styles.NumberFormats[nfIdx].FormatCode;
                                                    }
                                                }
                                            }
                                        }

                                        //Done :) Lets reload some variables...
                                        atr = null;
                                        // Resetting to Numeric makes the next cell without a t
                                        // attribute default to a number rather than inherit this
                                        // cell's type.
                                        currentValueType = CellValueType.Numeric;
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets cell validation list
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSpreadsheetCellValidations(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet) {
            // For every dataValidation element, each cell of its sqref range gets every cell
            // position of the range named in the element's first child added to its validation
            // list. For example, sqref "B2:B3" with a first child of "$A$1:$A$3" gives both B2 and
            // B3 three entries. When Cell.OutputRange does not report a range for that child, no
            // entries are added for that validation.
            Point? cPos1 = null;
            Point? cPos2 = null;
            Point? sPos = null;
            Point? ePos = null;
            XElement dv = null;
            String range = null;

            try {
                dv = XSpreadsheet.Elements().ToList().Find(item => item.Name.LocalName == "dataValidations");
                if (dv != null) {
                    foreach (XElement iEle in dv.Elements()) {
                        // A sqref without a colon is one cell, so the start and end positions are
                        // the same. With a colon, the range is split by Cell.OutputRange, and its
                        // boolean result is not checked here.
                        range = iEle.Attribute("sqref").Value;
                        if (!range.Contains(":")) {
                            sPos = Cell.ParseCellPosition(range);
                            ePos = sPos;
                        } else {
                            Cell.OutputRange(range, out sPos, out ePos);
                        }
                        for (int y = sPos.Value.Y; y <= ePos.Value.Y; y++) {
                            for (int x = sPos.Value.X; x <= ePos.Value.X; x++) {
                                // Only the first child of the validation is read. The check runs
                                // again for every target cell, so an element with no children adds
                                // nothing to any cell of its range.
                                if (iEle.Elements().Count() > 0) {
                                    if (Cell.OutputRange(iEle.Elements().First().Value, out cPos1, out cPos2)) {
                                        for (int y2 = cPos1.Value.Y; y2 <= cPos2.Value.Y; y2++) {
                                            for (int x2 = cPos1.Value.X; x2 <= cPos2.Value.X; x2++) {
                                                Spreadsheet.Rows[y].Cells[x].AddToValidationList(y2, x2);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the column widtsh
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSpreadsheetColumnWidth(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet) {
            // Every exception in this method is swallowed. A sheet without a cols element throws
            // on the null Find result, which is caught and leaves Cols null, so no widths are set.
            // A col element missing min, max or width stops the loop there, and the columns after
            // it keep their widths.
            List<XElement> Cols = null;
            CultureInfo ci = null;
            try {
                try {
                    Cols = XSpreadsheet.Elements().ToList().Find(item => item.Name.LocalName == "cols").Elements().ToList();
                } catch (Exception) { }
                if (Cols != null) {
                    ci = new CultureInfo("en-US");
                    foreach (XElement Col in Cols) {
                        // min and max count from one and are inclusive, so min="2" max="4" sets
                        // the zero-based columns 1, 2 and 3. The width is parsed again for each
                        // column of the span.
                        for (Int32 colID = Convert.ToInt32(Col.Attribute("min").Value) - 1; colID < Convert.ToInt32(Col.Attribute("max").Value); colID++) { //A col element spans the columns min to max
                            Spreadsheet.SetColumnWidth(colID, Convert.ToDecimal(Col.Attribute("width").Value, ci));
                            if (Col.Attribute("hidden") != null) {
                                Spreadsheet.SetColumnHidden(colID, XmlConvert.ToBoolean(Col.Attribute("hidden").Value));
                            }
                        }
                    }
                }
            } catch (Exception) { }
        }

        /// <summary>
        /// Set the spreadsheets comments
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="CommentsFileLocation">The spreadsheet comment file path</param>
        private void DefineSpreadsheetComments(Spreadsheet.Sheet Spreadsheet, String CommentsFileLocation) {
            // Loads the comments part and adds one CellComment per formatted run to the cell named
            // by each comment's ref. Runs without a property element get the defaults declared
            // here: size 9, the given font name, black and no bold, italic or underline. Only r
            // runs inside a text element are read, so text placed directly under text adds
            // nothing. Colours go through ParseColorAttributes, so FillColorConstants must have
            // run first.
            XElement commentsRoot = null;
            XAttribute atr = null;
            Point? currPos = null;
            List<XElement> rs = null;
            Boolean fb = false;
            Boolean fi = false;
            Boolean fu = false;
            Int32 fs = 9;
            String ff = "Tahoma";
            List<String> authors = null;
            String curAuthor = "Sample Author";
            XElement authorsElement = null;
            String CmText = null;
            Color cColor = Color.FromArgb(0, 0, 0);

            try {
                commentsRoot = XElement.Load(CommentsFileLocation);
                authors = new List<String>();
                // The first child of the root is taken as the author list, in document order. A
                // comment's authorId is a position in that list, so authorId="1" picks the second
                // author.
                authorsElement = commentsRoot.Elements().ToArray()[0];
                if (authorsElement != null) {
                    foreach (XElement authorElement in authorsElement.Elements()) {
                        authors.Add(authorElement.Value);
                    }
                }

                foreach (XElement commentsChild in commentsRoot.Elements()) {
                    if (commentsChild.Name.LocalName.ToLower() == "commentlist") {
                        foreach (XElement commentElement in commentsChild.Elements()) {
                            if (commentElement.Name.LocalName.ToLower() == "comment") {
                                atr = commentElement.Attribute("ref");
                                // The author is looked up before the ref check, so an authorId
                                // outside the list throws and ends the load, even for a comment
                                // that has no ref.
                                curAuthor = authors[Convert.ToInt32(commentElement.Attribute("authorId").Value)];
                                if (atr != null) {
                                    currPos = Cell.ParseCellPosition(atr.Value);
                                    foreach (XElement textElement in commentElement.Elements()) {
                                        if (textElement.Name.LocalName == "text") {
                                            foreach (XElement run in textElement.Elements()) {
                                                // Each r run becomes its own CellComment with its
                                                // own formatting, so a comment made of three runs
                                                // adds three entries, in order, to that cell's
                                                // Comment list.
                                                if (run.Name.LocalName == "r") {
                                                    try {
                                                        // A run without an rPr element makes Find return
                                                        // null, and the Elements call then throws; the catch
                                                        // leaves rs null, so that run keeps the defaults.
                                                        rs = run.Elements().ToList().Find(item => item.Name.LocalName == "rPr").Elements().ToList();
                                                    } catch (Exception) { }
                                                    if (rs != null) {
                                                        if (rs.Exists(item => item.Name.LocalName == "b")) {
                                                            fb = true;
                                                        }
                                                        if (rs.Exists(item => item.Name.LocalName == "i")) {
                                                            fi = true;
                                                        }
                                                        if (rs.Exists(item => item.Name.LocalName == "u")) {
                                                            fu = true;
                                                        }
                                                        if (rs.Exists(item => item.Name.LocalName == "sz")) {
                                                            // Convert.ToInt32 rounds a decimal to the nearest
                                                            // even whole number, so a sz of 10.5 becomes 10 and
                                                            // 11.5 becomes 12.
                                                            fs = Convert.ToInt32(Convert.ToDecimal(rs.Find(item => item.Name.LocalName == "sz").Attribute("val").Value, new CultureInfo("en-US"))); //A fractional size such as 10.5 is rounded
                                                        }
                                                        if (rs.Exists(item => item.Name.LocalName == "rFont")) {
                                                            ff = rs.Find(item => item.Name.LocalName == "rFont").Attribute("val").Value;
                                                        }
                                                        if (rs.Exists(item => item.Name.LocalName == "color")) {
                                                            XElement colorElement = rs.Find(item => item.Name.LocalName == "color");
                                                            XAttribute colorTheme = colorElement.Attribute("theme");
                                                            XAttribute colorTint = colorElement.Attribute("tint");
                                                            XAttribute colorRGB = colorElement.Attribute("rgb");
                                                            // Any of the three attributes may be null.
                                                            // ParseColorAttributes gives rgb precedence over
                                                            // theme and tint, and returns black when neither rgb
                                                            // nor a known theme is present.
                                                            cColor = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                                        }
                                                    }

                                                    try {
                                                        // The run's text comes from its t child. A run
                                                        // without one throws inside this try, and CmText
                                                        // keeps its previous value.
                                                        CmText = run.Elements().ToList().Find(item => item.Name.LocalName == "t").Value;
                                                    } catch (Exception) { }

                                                    Spreadsheet.Rows[currPos.Value.Y].Cells[currPos.Value.X].Comment.Add(new CellComment() { Bold = fb, FontName = ff, Italic = fi, Size = fs, Underline = fu, Author = curAuthor, Text = CmText, Color = cColor });

                                                    //Lets reload some variables...
                                                    rs = null;                                                    
                                                    // Formatting is reset after every run so that bold,
                                                    // size, font or colour of one run never carries into
                                                    // the next run or the next comment.
                                                    fb = false;
                                                    fi = false;
                                                    fu = false;
                                                    fs = 9;
                                                    ff = "Tahoma";                                                    
                                                    cColor = Color.FromArgb(0, 0, 0);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets conditional formating formula
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        /// <param name="Styles">Styles (spreadsheet level)</param>
        private void DefineSpreadsheetConditionalFormulaFormatting(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet, ref StyleHelper Styles) {
            // For every conditionalFormatting element directly under the sheet root, each cell of
            // its sqref range gets one CellConditionalFormulaFormatting per cfRule whose first
            // child is a formula element. For example, a range "A1:B2" with two such rules gives
            // each of its four cells two entries. Rules whose first child is anything else add
            // nothing.
            Point? cellPos1 = null;
            Point? cellPos2 = null;
            Int32 dxfID = 0;
            String range = null;
            List<XElement> cfs = null;

            try {
                cfs = XSpreadsheet.Elements().ToList().FindAll(item => item.Name.LocalName == "conditionalFormatting");
                if (cfs != null) {
                    foreach (XElement cf in cfs) {
                        range = cf.Attribute("sqref").Value;
                        if (range.Contains(":")) {
                            Cell.OutputRange(range, out cellPos1, out cellPos2);
                        } else {
                            cellPos1 = Cell.ParseCellPosition(cf.Attribute("sqref").Value);
                            cellPos2 = cellPos1;
                        }
                        for (Int32 y = cellPos1.Value.Y; y <= cellPos2.Value.Y; y++) {
                            for (Int32 x = cellPos1.Value.X; x <= cellPos2.Value.X; x++) {
                                foreach (XElement cfR in cf.Elements()) {
                                    if (cfR.Name.LocalName == "cfRule") {
                                        if (cfR.HasElements) {
                                            XElement cfRs = cfR.Elements().ToArray()[0];
                                            if (cfRs != null) {
                                                if (cfRs.Name.LocalName == "formula") {
                                                    // dxfId is used as a position in
                                                    // Styles.ConditionalFormats, so dxfId="0" takes the
                                                    // first differential format. Each cell gets a new
                                                    // entry that takes its font flags, borders, interior
                                                    // and number format code from that format, and its
                                                    // formula text from the rule. A format without a
                                                    // NumberFormat gives a null format code.
                                                    dxfID = Convert.ToInt32(cfR.Attribute("dxfId").Value);
                                                    Spreadsheet.Rows[y].Cells[x].ConditionalFormulaFormating.Add(new CellConditionalFormulaFormatting() { Bold = Styles.ConditionalFormats[dxfID].Bold, BoldSpecified = Styles.ConditionalFormats[dxfID].BoldSpecified, Borders = Styles.ConditionalFormats[dxfID].Borders, Interior = Styles.ConditionalFormats[dxfID].Interior, Italic = Styles.ConditionalFormats[dxfID].Italic, ItalicSpecified = Styles.ConditionalFormats[dxfID].ItalicSpecified, NumberFormat = Styles.ConditionalFormats[dxfID].NumberFormat != null ? Styles.ConditionalFormats[dxfID].NumberFormat.FormatCode : null, Strikethrough = Styles.ConditionalFormats[dxfID].Strikethrough, StrikethroughSpecified = Styles.ConditionalFormats[dxfID].StrikethroughSpecified, Formula = cfRs.Value });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the spreadsheet as the active one if it is selected in its sheet view
        /// </summary>
        /// <param name="Spread">The spread data object</param>
        /// <param name="SpreadsheetID">The spreadsheet ID (full spread)</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSelectedSpreadsheet(ref ElriRex Spread, Int32 SpreadsheetID, ref XElement XSpreadsheet) {
            // Looks only at the first sheetView of sheetViews. When tabSelected reads true ("1" or
            // "true"), this sheet's position becomes ActiveSpreadsheetID. If several sheets are
            // flagged, the one processed last wins; if none is, ActiveSpreadsheetID keeps its
            // earlier value.
            XElement SSview = null;
            XAttribute AttSelect = null;
            try {
                foreach (XElement ix in XSpreadsheet.Elements()) {
                    if (ix.Name.LocalName.ToLower() == "sheetviews") {
                        SSview = ix.Elements().ToArray()[0]; //There is always only one sheetView  
                        if (SSview != null) {
                            AttSelect = SSview.Attribute("tabSelected");
                            if (AttSelect != null) {
                                if (XmlConvert.ToBoolean(AttSelect.Value)) {
                                    Spread.ActiveSpreadsheetID = SpreadsheetID;
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets size
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSpreadsheetDimension(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet) {
            // Works out the largest row and column the sheet uses and grows the sheet's Rows and
            // Columns to cover them; it never shrinks them. Later steps index cells by position,
            // so this has to run before them.
            String dimensionRef = null;
            Point? firstPos = null;
            Point? secondPos = null;
            Int32 y = 0;
            Int32 x = 0;
            try {
                // The loop stops at the first dimension element, so a later one is ignored.
                foreach (XElement dimensionEle in XSpreadsheet.Elements()) {
                    if (dimensionEle.Name.LocalName.ToLower() == "dimension") {
                        dimensionRef = dimensionEle.Attribute("ref").Value; //This is always max size and not actual size!
                    }
                    if (dimensionRef != null) {
                        break;
                    }
                }
                if (dimensionRef == null) { //The dimension element is optional; without it the widest cell and the last cell give the size
                    // Without a dimension element, the size comes from every c element in the
                    // sheet. The reference with the largest column and the last reference in
                    // document order form a range. For cells A1, C1 and B5 this gives "C1:B5". A
                    // sheet with no cells falls back to "A1".
                    List<String> cellRefs = XSpreadsheet.Descendants().Where(item => item.Name.LocalName == "c").Select(item => item.Attribute("r").Value).ToList();
                    dimensionRef = cellRefs.Count == 0 ? "A1" : cellRefs.OrderBy(item => Cell.ParseCellPosition(item).Value.X).Last() + ":" + cellRefs.Last();
                }
                if (dimensionRef.Contains(":")) {
                    firstPos = Cell.ParseCellPosition(dimensionRef.Substring(0, dimensionRef.IndexOf(":")));
                    secondPos = Cell.ParseCellPosition(dimensionRef.Substring(dimensionRef.IndexOf(":") + 1));
                } else {
                    firstPos = Cell.ParseCellPosition(dimensionRef);
                    secondPos = firstPos;
                }
                // Both branches end with the larger row and the larger column of the two
                // positions. For "C1:B5" that is row 4 from B5 and column 2 from C1, so the order
                // of the two references does not matter.
                if (firstPos.Value == secondPos.Value) {
                    y = firstPos.Value.Y;
                    x = firstPos.Value.X;
                } else {
                    y = firstPos.Value.Y;
                    x = firstPos.Value.X;
                    if (secondPos.Value.Y > y) {
                        y = secondPos.Value.Y;
                    }
                    if (secondPos.Value.X > x) {
                        x = secondPos.Value.X;
                    }
                }
                // Positions are treated as zero-based, so a dimension of "A1:D10" gives y = 9 and
                // x = 3. Rows then grows to 10 and Columns to 4, unless they are already larger.
                if (Spreadsheet.Rows.Count < y + 1) {
                    Spreadsheet.AddRows((y + 1) - Spreadsheet.Rows.Count);
                }
                if (Spreadsheet.Columns < x + 1) {
                    Spreadsheet.Columns = x + 1;
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets drawing area
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet data object</param>
        /// <param name="DrawingsFileLocation">The spreadsheet drawings file path</param>
        private void DefineSpreadsheetDrawings(Spreadsheet.Sheet Spreadsheet, String DrawingsFileLocation) {
            // Reads the image relationships of the drawing part, then every twoCellAnchor in the
            // drawing XML. Each anchor that has a pic with a blip embed id, a readable from/to
            // position and a matching image relationship becomes one SheetImage. The image's bytes
            // are read from disk and its anchor columns, rows and offsets are copied. Anchors that
            // fail any of these are skipped without an error.
            List<Relationship> drRel = null;
            XElement drXEle = null;
            XElement nXCurrent = null;
            List<XElement> xds = null;
            XElement FromEle = null;
            XElement ToEle = null;
            // cCounter starts at 1 and goes up for every anchor, including skipped ones, so the
            // fallback names follow the anchor's place in the drawing.
            Int32 cCounter = 1;
            String pName = null;
            String picID = null;
            Int32 eCol = 0;
            Int32 eRow = 0;
            Int32 sCol = 0;
            Int32 sRow = 0;
            Int64 e_colOff = 0;
            Int64 s_colOff = 0;
            Int64 e_rowOff = 0;
            Int64 s_rowOff = 0;
            Int32 pictureRelIndex = -1;
            String ploc = null;
            SheetImageTypes? imgT = null;

            try {
                drRel = GetDrawingsRelationships(DrawingsFileLocation);
                drXEle = XElement.Load(DrawingsFileLocation);
                // Only twoCellAnchor elements are read; other anchor kinds in the drawing add no
                // image.
                xds = drXEle.Elements().ToList().FindAll(item => item.Name.LocalName == "twoCellAnchor");
                if (xds != null) {
                    foreach (XElement xdi in xds) {
                        nXCurrent = xdi.Elements().ToList().Find(item => item.Name.LocalName == "pic");
                        try {
                            // The name comes from the cNvPr element of the picture. Anything
                            // missing along that path, including an anchor without a pic, throws,
                            // and the fallback name is built from cCounter; the third anchor, for
                            // example, gets "MM_Picture00003".
                            pName = nXCurrent.Elements().ToList().Find(item => item.Name.LocalName == "nvPicPr").Elements().ToList().Find(item => item.Name.LocalName == "cNvPr").Attribute("name").Value;
                        } catch (Exception) {
                            pName = String.Format("MM_Picture{0:00000}", cCounter);
                        }
                        try {
                            // The embed id is the relationship ID that names the image file in the
                            // drawing's relationships. When it cannot be found, picID is null and
                            // the anchor is skipped.
                            picID = nXCurrent.Elements().ToList().Find(item => item.Name.LocalName == "blipFill").Elements().ToList().Find(item => item.Name.LocalName == "blip").Attributes().ToList().Find(item => item.Name.LocalName == "embed").Value;
                        } catch (Exception) {
                            picID = null;
                        }
                        try {
                            FromEle = xdi.Elements().ToList().Find(item => item.Name.LocalName == "from");
                            // The from and to col and row values are required. If any one of them
                            // is missing or not a number, the outer catch clears picID, and the
                            // anchor is skipped even though its picture was found.
                            sCol = Convert.ToInt32(FromEle.Elements().ToList().Find(item => item.Name.LocalName == "col").Value);
                            sRow = Convert.ToInt32(FromEle.Elements().ToList().Find(item => item.Name.LocalName == "row").Value);
                            try {
                                // Offsets are optional. A missing colOff or rowOff, or a value
                                // beyond the Int32 range, sets both offsets of that end to 0, even
                                // if the other offset was read.
                                s_colOff = Convert.ToInt32(FromEle.Elements().ToList().Find(item => item.Name.LocalName == "colOff").Value);
                                s_rowOff = Convert.ToInt32(FromEle.Elements().ToList().Find(item => item.Name.LocalName == "rowOff").Value);
                            } catch (Exception) {
                                s_colOff = 0;
                                s_rowOff = 0;
                            }
                            ToEle = xdi.Elements().ToList().Find(item => item.Name.LocalName == "to");
                            eCol = Convert.ToInt32(ToEle.Elements().ToList().Find(item => item.Name.LocalName == "col").Value);
                            eRow = Convert.ToInt32(ToEle.Elements().ToList().Find(item => item.Name.LocalName == "row").Value);
                            try {
                                e_colOff = Convert.ToInt32(ToEle.Elements().ToList().Find(item => item.Name.LocalName == "colOff").Value);
                                e_rowOff = Convert.ToInt32(ToEle.Elements().ToList().Find(item => item.Name.LocalName == "rowOff").Value);
                            } catch (Exception) {
                                e_colOff = 0;
                                e_rowOff = 0;
                            }
                        } catch (Exception) {
                            picID = null;
                        }

                        if (picID != null) {
                            // The embed id is looked up among the image relationships only. An id
                            // whose target is not an image, or whose target was dropped for lying
                            // outside the root folder, is not found, and the anchor adds nothing.
                            pictureRelIndex = drRel.FindIndex(item => item.ID == picID);
                            if (pictureRelIndex > -1) {
                                ploc = drRel[pictureRelIndex].Location;
                                try {
                                    // The type comes from the text after the last dot, compared
                                    // without case, so "image1.JPG" gives JPEG. Every other
                                    // extension, and a path with no dot at all, gives PNG.
                                    switch (ploc.Substring(ploc.LastIndexOf(".") + 1).ToLower()) {
                                        case "gif":
                                            imgT = SheetImageTypes.GIF;
                                            break;
                                        case "jpeg":
                                        case "jpg":
                                            imgT = SheetImageTypes.JPEG;
                                            break;
                                        case "tif":
                                        case "tiff":
                                            imgT = SheetImageTypes.TIFF;
                                            break;                                        
                                        default:
                                            imgT = SheetImageTypes.PNG;
                                            break;
                                    }
                                } catch (Exception) {
                                    imgT = SheetImageTypes.PNG;
                                }
                                // The file is read in full from the resolved path. Right after it
                                // is added, its ID is set to the new image count, so images get
                                // IDs 1, 2, 3 and so on, in the order they are added to this
                                // sheet.
                                Spreadsheet.Images.Add(new SheetImage() { Data = File.ReadAllBytes(ploc), Name = pName, EndColumnPosition = eCol, EndRowPosition = eRow, EndColumnOff = e_colOff, EndRowOff = e_rowOff, StartColumnPosition = sCol, StartRowPosition = sRow, StartColumnOff = s_colOff, StartRowOff = s_rowOff, Imagetype = imgT.Value });
                                Spreadsheet.Images[Spreadsheet.Images.Count - 1].ID = Spreadsheet.Images.Count;
                            }
                        }

                        // Every per-anchor value is reset, so a skipped or partly read anchor
                        // cannot pass its name, positions or type on to the next one.
                        nXCurrent = null;
                        pName = null;
                        picID = null;
                        eCol = 0;
                        eRow = 0;
                        sCol = 0;
                        sRow = 0;
                        e_colOff = 0;
                        s_colOff = 0;
                        e_rowOff = 0;
                        s_rowOff = 0;
                        ploc = null;
                        imgT = null;
                        FromEle = null;
                        ToEle = null;

                        cCounter++;                        
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets merged cells
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSpreadsheetMergedCells(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet) {
            // Passes the ref text of each element in mergeCells, such as "A1:C2", to the sheet's
            // MergeCells. Elements without a ref attribute are skipped.
            XAttribute xAtr = null;
            XElement mergedCells = null;
            try {
                mergedCells = XSpreadsheet.Elements().ToList().Find(item => item.Name.LocalName == "mergeCells");
                if (mergedCells != null) {
                    foreach (XElement item in mergedCells.Elements()) {
                        xAtr = item.Attribute("ref");
                        if (xAtr != null) {
                            Spreadsheet.MergeCells(xAtr.Value);
                        }
                        xAtr = null;
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Set the spreadsheets margins
        /// </summary>
        /// <param name="Spreadsheet">The spreadsheet</param>
        /// <param name="XSpreadsheet">The spreadsheetXML file</param>
        private void DefineSpreadsheetMargins(Spreadsheet.Sheet Spreadsheet, ref XElement XSpreadsheet) {
            // When pageMargins is present, all six attributes must be there. A missing one throws,
            // is rethrown and ends the load, and only the margins set before it are kept.
            XElement pMargins = null;
            CultureInfo ci = null;
            try {
                pMargins = XSpreadsheet.Elements().ToList().Find(item => item.Name.LocalName == "pageMargins");
                if (pMargins != null) {
                    ci = new CultureInfo("en-US");
                    Spreadsheet.MarginTop = Convert.ToDecimal(pMargins.Attribute("top").Value, ci);
                    Spreadsheet.MarginRight = Convert.ToDecimal(pMargins.Attribute("right").Value, ci);
                    Spreadsheet.MarginBottom = Convert.ToDecimal(pMargins.Attribute("bottom").Value, ci);
                    Spreadsheet.MarginLeft = Convert.ToDecimal(pMargins.Attribute("left").Value, ci);
                    Spreadsheet.MarginHeader = Convert.ToDecimal(pMargins.Attribute("header").Value, ci);
                    Spreadsheet.MarginFooter = Convert.ToDecimal(pMargins.Attribute("footer").Value, ci);
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Prepare the color attributes
        /// </summary>
        /// <param name="theme">The theme color XAttribute</param>
        /// <param name="tint">The TINT XAttribute</param>
        /// <param name="rgb">The rgb color XAttribute</param>
        /// <returns>The real true color value (RGB)</returns>
        private Color ParseColorAttributes(XAttribute theme, XAttribute tint, XAttribute rgb) {
            // Resolves a colour in a fixed order: rgb first, then theme with tint, then theme
            // alone, and black otherwise. An rgb attribute makes the theme and tint attributes
            // irrelevant. A tint without an rgb needs a theme attribute, because the theme number
            // picks the rows of _colorConstants that are compared.
            Color rColor = Color.FromArgb(0, 0, 0);
            Int32 colorIndex;

            try {
                if (rgb != null) {
                    // Longer values keep only their last six characters. For example, "FF1F497D"
                    // becomes "1F497D" and is read as "#1F497D", which gives red 31, green 73 and
                    // blue 125. The trimmed value is written back into the attribute, so the
                    // loaded comments XML changes as well. A value of exactly six characters is
                    // used as it is.
                    if (rgb.Value.Trim().Length > 6) {
                        rgb.Value = rgb.Value.Trim();
                        rgb.Value = rgb.Value.Substring(rgb.Value.Length - 6);
                    }

                    rColor = ColorTranslator.FromHtml("#" + rgb.Value);
                } else if (tint != null) {
                    // An exact theme and tint match wins. Otherwise the row of the same theme
                    // whose tint is closest is taken. For theme 5 with tint 0.1, the distances to
                    // the rows 0.79998…, 0.59999…, 0.39997…, -0.24997… and -0.49998… are about
                    // 0.7, 0.5, 0.3, 0.35 and 0.6, so the 0.39997… row is chosen.
                    Decimal? ColorTINT = Decimal.Parse(tint.Value, NumberStyles.Any);
                    colorIndex = _colorConstants.FindIndex(item => item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT == ColorTINT);
                    if (colorIndex < 0) {
                        colorIndex = _colorConstants.FindIndex(item => item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT != null && Math.Abs(item.TINT.Value - ColorTINT.Value) == _colorConstants.Where(other => other.ThemeColorID == item.ThemeColorID && other.TINT != null).Min(other => Math.Abs(other.TINT.Value - ColorTINT.Value))); //The nearest tint of the theme
                    }
                    if (colorIndex < 0) {
                        // This last fallback takes the first row of the theme. The base rows
                        // without a tint are added before any tinted row, so it gives the plain
                        // theme colour.
                        colorIndex = _colorConstants.FindIndex(item => item.ThemeColorID == Convert.ToInt32(theme.Value));
                    }
                    rColor = this._colorConstants[colorIndex].Color;
                } else if (theme != null && this._colorConstants.Exists(item => item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT == null)) { //A theme without a row here (such as 10 or 11) gives black
                    rColor = this._colorConstants.Find(item => item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT == null).Color;
                } else {
                    rColor = Color.FromArgb(0, 0, 0);
                }
            } catch (Exception ex) {
                throw ex;
            }
            
            return rColor;
        }

        /// <summary>
        /// Fills the colored constants (with TINT variations)
        /// </summary>
        private void FillColorConstants() {
            try {
                // The table is rebuilt from scratch on every call. It opens with one row without a
                // tint for each theme number from 0 to 9, followed by tinted rows grouped roughly
                // by theme. ParseColorAttributes relies on the base rows coming first, and on
                // tints being parsed with NumberStyles.Any, which accepts exponent forms such as
                // "-4.9989318521683403E-2".
                _colorConstants = new List<StyleColorConstants>();
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 0, Color = Color.FromArgb(255, 255, 255) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 1, Color = Color.FromArgb(0, 0, 0) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 2, Color = Color.FromArgb(238, 236, 225) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 3, Color = Color.FromArgb(31, 73, 125) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 4, Color = Color.FromArgb(79, 129, 189) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 5, Color = Color.FromArgb(192, 80, 77) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 6, Color = Color.FromArgb(155, 187, 89) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 7, Color = Color.FromArgb(128, 100, 162) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 8, Color = Color.FromArgb(75, 172, 198) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 9, Color = Color.FromArgb(247, 150, 70) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-4.9989318521683403E-2", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(242, 242, 242) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.14999847407452621", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(217, 217, 217) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(191, 191, 191) });
                // Theme 9 has two close negative tints. For an input tint of -0.25, the distance
                // to -0.249977111117893 is about 0.000023 and the distance to -0.25098422193060094
                // is about 0.000984, so the nearest-tint search picks the row added further down.
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.25098422193060094", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(255, 113, 0) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.34998626667073579", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(166, 166, 166) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(128, 128, 128) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.34998626667073579", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(89, 89, 89) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.249977111117893", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(64, 64, 64) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.14999847407452621", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(38, 38, 38) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("4.9989318521683403E-2", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(13, 13, 13) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-9.9978637043366805E-2", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(221, 217, 196) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(196, 189, 151) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(148, 138, 84) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.749992370372631", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(73, 69, 41) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.89999084444715716", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(29, 27, 16) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(197, 217, 241) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(141, 180, 226) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(83, 141, 213) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(22, 54, 92) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(15, 36, 62) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(220, 230, 241) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(184, 204, 228) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(149, 179, 215) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(54, 96, 146) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(36, 64, 98) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(235, 241, 222) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(216, 228, 188) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(196, 215, 155) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(118, 147, 60) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(79, 98, 40) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(218, 238, 243) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(183, 222, 232) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(146, 205, 220) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(49, 134, 155) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(33, 89, 103) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(253, 233, 217) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(252, 213, 180) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(250, 191, 143) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(226, 107, 10) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(151, 71, 6) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(228, 223, 236) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(204, 192, 218) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(177, 160, 199) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(96, 73, 122) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(64, 49, 81) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(242, 220, 219) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(230, 184, 183) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(218, 150, 148) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(150, 54, 52) });
                _colorConstants.Add(new StyleColorConstants() { TINT = Decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(99, 37, 35) });
            } catch (Exception ex) {
                throw ex;
            }
        }


        #endregion
    }
}
