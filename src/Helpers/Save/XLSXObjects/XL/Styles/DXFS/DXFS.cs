/*
 * Turns a cell's conditional-formatting description into differential format entries for the
 * styles part of a saved XLSX workbook, and keeps those entries in a list that is serialized as a
 * "dxfs" element with a "count" attribute. AddDXF is the single entry point: it builds a DXF from
 * the font, number-format, fill and border settings through the private Parse helpers, then reuses
 * a matching list entry or appends a new one. The index it returns identifies the entry within the
 * list. The caller's number-format counter is passed by reference and advanced whenever a custom
 * format code is present. Fill and border colours are written as eight-digit ARGB hex strings with
 * an opaque alpha byte.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using MireRex.Library.Spread.Spreadsheet;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Borders;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.NumFmts;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.DXFS
{
    /// <summary>
    /// Owns the list of differential formats and disposes every entry in it; a conditional rule can
    /// point at an entry by its position in the list, so entries must never be reordered or removed
    /// once their index has been handed out.
    /// </summary>
    public class DXFS : IDisposable
    {
        #region Local
        #region Global Variables
        /// <summary>
        /// Set by the first Dispose call so a repeated call does nothing.
        /// </summary>
        private bool _isDisposed = false;

        /// <summary>
        /// Created empty by the constructor; it can only become null if a caller assigns null
        /// through Dxf, and Count would then throw.
        /// </summary>
        private List<DXF> _dxf = null;

        #endregion
        #endregion

        /// <summary>
        /// The count attribute is computed from the list at serialization time, so it cannot drift
        /// from the number of dxf child elements.
        /// </summary>
        [XmlAttribute("count")]
        public int Count
        {
            get{ return _dxf.Count; }
            // The setter exists only because XmlSerializer needs a public setter on serialized
            // properties; any value assigned to it is discarded.
            set{}
        }

        /// <summary>
        /// Each DXF is written as a repeated "dxf" element directly under this object, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("dxf")]
        public List<DXF> Dxf
        { 
            get{ return _dxf; }
            // Replaces the whole list, including any indices already returned by AddDXF; assigning
            // null breaks Count and AddDXF.
            set{ _dxf = value; }
        }

            /// <summary>
            /// Kept out of the XML so the disposal flag never appears in the styles part.
            /// </summary>
            [XmlIgnore]
        public bool IsDisposed
        {
            get{
                    return _isDisposed;
               }
        }

        public DXFS()
        { _dxf = new List<DXF>(); }

        /// <summary>
        /// Returns the zero-based position of the resulting DXF in the list. For example, with
        /// three entries and no match, the new entry is appended and 3 is returned; if entry 1
        /// matches, 1 is returned and the list is unchanged. ConditionalFormatting must be non-null
        /// and must have a non-null Interior and Borders, since all of them are read without
        /// checks. MaxNumberFormatID is incremented only when NumberFormat is non-null.
        /// </summary>
        internal int AddDXF(int SpreadSheetID,
                             int RowID,
                             int CellID,
                             CellConditionalFormulaFormatting ConditionalFormatting,
                             ref int MaxNumberFormatID)
        {
            int retVal = -1;
            DXF currentDXF = null;

            try
            {
                // create dxf...
                currentDXF = new DXF();

                // set up font
                currentDXF.Font = ParseFont(ConditionalFormatting.Bold,
                                            ConditionalFormatting.BoldSpecified,
                                            ConditionalFormatting.Italic,
                                            ConditionalFormatting.ItalicSpecified,
                                            ConditionalFormatting.Strikethrough,
                                            ConditionalFormatting.StrikethroughSpecified); 

                // set up number format...
                currentDXF.NumFmt = ParseFormat(ConditionalFormatting.NumberFormat,
                                                ref MaxNumberFormatID);
                // NumFmt is null exactly when the rule has no number format, so the flag mirrors
                // that null check and no empty numFmt element is written.
                if (currentDXF.NumFmt != null)
                { currentDXF.NumFmtSpecified = true; }
                else
                { currentDXF.NumFmtSpecified = false; }


                // set up fill
                currentDXF.Fill = ParseFill(ConditionalFormatting.Interior);
                // ParseFill still returns a "none" pattern fill in this case, but the flag
                // suppresses it so the differential format leaves the cell's own fill untouched.
                if (ConditionalFormatting.Interior.FillingType == CellFillType.None &&
                    ConditionalFormatting.Interior.DecorationType == CellFillDecorationType.None)
                { currentDXF.FillSpecified = false; }
                else
                { currentDXF.FillSpecified = true; }


                // set up border
                currentDXF.Border = ParseBorder(ConditionalFormatting.Borders);
                // ParseBorder builds a Border whenever it finishes, so in practice the decision
                // comes from the per-side flags below.
                if (currentDXF.Border == null)
                { currentDXF.BorderSpecified = false; }
                else
                {
                    // Each side's ColorSpecified and StyleSpecified are both set from that side's
                    // "used" flag in ParseBorder, so this is true only when all four sides have
                    // style None, and the border element is then omitted.
                    if (currentDXF.Border.Bottom.ColorSpecified == false &&
                        currentDXF.Border.Bottom.StyleSpecified == false &&
                        currentDXF.Border.Left.ColorSpecified == false &&
                        currentDXF.Border.Left.StyleSpecified == false &&
                        currentDXF.Border.Right.ColorSpecified == false &&
                        currentDXF.Border.Right.StyleSpecified == false &&
                        currentDXF.Border.Top.ColorSpecified == false &&
                        currentDXF.Border.Top.StyleSpecified == false)
                    { currentDXF.BorderSpecified = false; }
                    else
                    { currentDXF.BorderSpecified = true; }
                }

                // add to dxf list...
                currentDXF.SpreadSheetID = SpreadSheetID;
                // The owning sheet, row and cell are stored before the duplicate search, so they
                // are part of whatever DXF.Equals compares.
                currentDXF.RowID = RowID;
                currentDXF.CellID = CellID;
                // FindIndex returns -1 when nothing matches, so a non-negative value is the index
                // of an equal entry that can be reused instead of growing the list.
                retVal = _dxf.FindIndex(item => item.Equals(currentDXF));
                if (retVal > -1)
                { GC.ReRegisterForFinalize(currentDXF); }
                else
                {
                    // Appending puts the new entry at the end, so its index is Count - 1 right
                    // after the Add.
                    _dxf.Add(currentDXF);
                    retVal = _dxf.Count - 1;
                }
            }
            catch (Exception e)
            { throw e; }
            
            return retVal;
        }

        /// <summary>
        /// Disposes every contained DXF once; the list itself is kept and not cleared, and a second
        /// call is skipped by the flag.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_dxf != null)
                { 
                    foreach(DXF dxf in _dxf)
                    { dxf.Dispose(); }
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        /// <summary>
        /// Copies the three Specified flags through unchanged and builds the value for each
        /// attribute separately; the Bold value follows a different rule from Italic and Strike.
        /// </summary>
        private DXFFont ParseFont(bool Bold,
                                  bool BoldSpecified,
                                  bool Italic,
                                  bool ItalicSpecified,
                                  bool Strikethrough,
                                  bool StrikethroughSpecified)
        {
            DXFFont retVal = null;

            try
            {
                retVal = new DXFFont();

                retVal.BoldSpecified = BoldSpecified;
                retVal.ItalicSpecified = ItalicSpecified;
                retVal.StrikeSpecified = StrikethroughSpecified;

                // Bold true gives a null value, which skips the block below and leaves
                // Bold.ValueSpecified at its initial state; Bold false gives "0" and sets
                // ValueSpecified to true.
                retVal.Bold.Value = (Bold == true ? null : "0");
                if (String.IsNullOrEmpty(retVal.Bold.Value) == false)
                {
                    if (retVal.Bold.Value == "1")
                    { retVal.Bold.ValueSpecified = false; }
                    else
                    { retVal.Bold.ValueSpecified = true; }
                }

                // True maps to "1" and false to "0". The value attribute is then marked as
                // specified only for "0", so for example Italic = true leaves ValueSpecified false
                // and Italic = false sets it to true.
                retVal.Italic.Value = (Italic == true ? "1" : "0");
                if (String.IsNullOrEmpty(retVal.Italic.Value) == false)
                {
                    if (retVal.Italic.Value == "1")
                    { retVal.Italic.ValueSpecified = false; }
                    else
                    { retVal.Italic.ValueSpecified = true; }
                }

                // Follows the same "1"/"0" rule as Italic: a true Strikethrough leaves
                // ValueSpecified false, and a false one sets it to true.
                retVal.Strike.Value = (Strikethrough == true ? "1" : "0");
                if (String.IsNullOrEmpty(retVal.Strike.Value) == false)
                {
                    if (retVal.Strike.Value == "1")
                    { retVal.Strike.ValueSpecified = false; }
                    else
                    { retVal.Strike.ValueSpecified = true; }
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// A null Format produces no NumFmt and leaves the counter as it was. A non-null Format,
        /// even an empty one, takes the next id, so MaxNumberFormatID = 163 becomes 164 and the
        /// NumFmt gets NumFmtId 164 with Format as its code.
        /// </summary>
        private NumFmt ParseFormat(String Format,
                                   ref int MaxNumberFormatID)
        {
            NumFmt retVal = null;

            try
            {
                if (Format != null)
                {
                    // The id is advanced before it is used, so the caller's value always equals
                    // the highest id handed out so far.
                    MaxNumberFormatID = MaxNumberFormatID + 1;
                    retVal = new NumFmt();
                    retVal.NumFmtId = MaxNumberFormatID;
                    retVal.FormatCode = Format;
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Chooses a builder from FillingType. None falls back to a pattern fill, Solid builds a
        /// solid or patterned fill, and every other listed type builds a gradient. A FillingType
        /// value that is not listed leaves the result null.
        /// </summary>
        private Fill ParseFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            try
            {
                switch (Fill.FillingType)
                {
                    case CellFillType.None:
						// With no filling and no decoration the result is an explicit "none"
						// pattern; a decoration on its own is still drawn as a pattern over the
						// decoration colour.
						if (Fill.DecorationType == CellFillDecorationType.None)
						{
							retVal = new Fills.Fill();
							retVal.PatternFillSpecified = true;
							retVal.PatternFill.PatternTypeSpecified = true;
							// The enum name lower-cased gives "none", which is the pattern type
							// string written to the XML.
							retVal.PatternFill.PatternType = CellFillType.None.ToString().ToLower();
						}
						else
						{ retVal = ParseFillDecoration(Fill, Fill.DecorationType); }
						break;
                    // The decoration type is passed through so that a solid fill can also carry a
                    // pattern on top of it.
                    case CellFillType.Solid:
                        retVal = ParseFillSolidFill(Fill, Fill.DecorationType);
                        break;
                    case CellFillType.DiagonalDown:
                        retVal = ParseFillGradientDiagonalDownFill(Fill);
                        break;
                    case CellFillType.DiagonalUp:
                        retVal = ParseFillGradientDiagonalUpFill(Fill);
                        break;
                    case CellFillType.FromCenter:
                        retVal = ParseFillGradientFromCenterFill(Fill);
                        break;
                    case CellFillType.FromConnerBottomLeft:
                        retVal = ParseFillGradientFromCornerBottomLeftFill(Fill);
                        break;
                    case CellFillType.FromConnerBottomRight:
                        retVal = ParseFillGradientFromCornerBottomRightFill(Fill);
                        break;
                    case CellFillType.FromConnerTopLeft:
                        retVal = ParseFillGradientFromCornerTopLeftFill(Fill);
                        break;
                    case CellFillType.FromConnerTopRight:
                        retVal = ParseFillGradientFromCornerTopRightFill(Fill);
                        break;
                    case CellFillType.Horizontal:
                        retVal = ParseFillGradientHorizontalFill(Fill);
                        break;
                    case CellFillType.Vertical:
                        retVal = ParseFillGradientVerticalFill(Fill);
                        break;
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Builds a pattern-only fill whose foreground is OverColorDecoration; the background uses
        /// indexed colour 65 rather than an RGB value.
        /// </summary>
        private Fill ParseFillDecoration(CellFill Fill,
                                         CellFillDecorationType DecorationType)
        {
            Fills.Fill retVal = null;

            String OverColor = null;

            try
            {
                retVal = new Fills.Fill();
                // Alpha is fixed to "FF" and each channel is formatted as two upper-case hex
                // digits, so R = 255, G = 0, B = 128 gives "FFFF0080".
                OverColor = ("FF" + Fill.OverColorDecoration.R.ToString("X2") +
                            Fill.OverColorDecoration.G.ToString("X2") +
                            Fill.OverColorDecoration.B.ToString("X2"));

                // pattern...
                retVal.PatternFill.FgColorSpecified = true;
                retVal.PatternFill.FgColor.Color = OverColor;
                retVal.PatternFill.BgColorSpecified = true;
                retVal.PatternFill.BgColor.Indexed = 65;
                // Called only when DecorationType is not None, so a pattern name is found here.
                retVal.PatternFill.PatternType = ParseDecorationType(DecorationType);
                retVal.PatternFill.PatternTypeSpecified = true;
                retVal.PatternFillSpecified = true;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Without decoration, the single colour BackColorOne goes into bgColor and the pattern is
        /// "solid". With decoration, OverColorDecoration becomes the pattern foreground and
        /// BackColorOne its background.
        /// </summary>
        private Fill ParseFillSolidFill(CellFill Fill,
                                        CellFillDecorationType DecorationType)
        {
            Fills.Fill retVal = null;

            String BackgroundColor = null;
            String ForegroundColor = null;

            try
            {
                retVal = new Fills.Fill();
                BackgroundColor = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                                  Fill.BackColorOne.G.ToString("X2") +
                                  Fill.BackColorOne.B.ToString("X2"));
                ForegroundColor = ("FF" + Fill.OverColorDecoration.R.ToString("X2") +
                                  Fill.OverColorDecoration.G.ToString("X2") +
                                  Fill.OverColorDecoration.B.ToString("X2"));
                if (DecorationType == CellFillDecorationType.None)
                {
                    // The foreground colour is still computed for this case but is left out of the
                    // XML.
                    retVal.PatternFill.FgColorSpecified = false;
                    retVal.PatternFill.BgColorSpecified = true;
                    retVal.PatternFill.BgColor.Color = BackgroundColor;
                    retVal.PatternFill.PatternType = "solid";
                    retVal.PatternFill.PatternTypeSpecified = true;
                }
                else
                {
                    // Here the pattern name from ParseDecorationType replaces "solid", so the cell
                    // shows the decoration drawn over the background colour.
                    retVal.PatternFill.FgColorSpecified = true;
                    retVal.PatternFill.FgColor.Color = ForegroundColor;
                    retVal.PatternFill.BgColorSpecified = true;
                    retVal.PatternFill.BgColor.Color = BackgroundColor;
                    retVal.PatternFill.PatternType = ParseDecorationType(DecorationType);
                    retVal.PatternFill.PatternTypeSpecified = true;
                }
                retVal.PatternFillSpecified = true;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// The diagonal, horizontal and vertical builders differ only in the angle they hand to
        /// ParseFillGradientFillByDegree: 135 here, 45 for DiagonalUp, 90 for Horizontal and 0 for
        /// Vertical.
        /// </summary>
        private Fill ParseFillGradientDiagonalDownFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            Int32 Degree = 135;
            try
            { retVal = ParseFillGradientFillByDegree(Fill, Degree); }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        private Fill ParseFillGradientDiagonalUpFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            Int32 Degree = 45;
            try
            { retVal = ParseFillGradientFillByDegree(Fill, Degree); }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Builds a two-stop "path" gradient running from BackColorOne at position 0 to
        /// BackColorTwo at position 1; BackColorThree is not used by any of the path builders.
        /// </summary>
        private Fill ParseFillGradientFromCenterFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                retVal.GradientFill.TypeSpecified = true;
                // A path gradient is shaped by its left, right, top and bottom attributes rather
                // than an angle, so DegreeSpecified is cleared in every path builder.
                retVal.GradientFill.Type = "path";
                retVal.GradientFill.LeftSpecified = true;
                // Setting all four edges to 0.5 collapses the path's inner rectangle to the centre
                // point of the cell.
                retVal.GradientFill.Left = 0.50;
                retVal.GradientFill.RightSpecified = true;
                retVal.GradientFill.Right = 0.50;
                retVal.GradientFill.TopSpecified = true;
                retVal.GradientFill.Top = 0.50;
                retVal.GradientFill.BottomSpecified = true;
                retVal.GradientFill.Bottom = 0.50;
                retVal.GradientFill.DegreeSpecified = false;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Uses the same two stops as the centre fill, but sets only top and bottom (both 1.0) and
        /// leaves left and right out.
        /// </summary>
        private Fill ParseFillGradientFromCornerBottomLeftFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                retVal.GradientFill.TypeSpecified = true;
                retVal.GradientFill.Type = "path";
                retVal.GradientFill.TopSpecified = true;
                retVal.GradientFill.Top = 1.0;
                retVal.GradientFill.BottomSpecified = true;
                retVal.GradientFill.Bottom = 1.0;
                retVal.GradientFill.LeftSpecified = false;
                retVal.GradientFill.RightSpecified = false;
                retVal.GradientFill.DegreeSpecified = false;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Sets all four edges to 1.0 and uses the same two stops as the other path builders.
        /// </summary>
        private Fill ParseFillGradientFromCornerBottomRightFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                retVal.GradientFill.TypeSpecified = true;
                retVal.GradientFill.Type = "path";
                retVal.GradientFill.LeftSpecified = true;
                retVal.GradientFill.Left = 1.0;
                retVal.GradientFill.RightSpecified = true;
                retVal.GradientFill.Right = 1.0;
                retVal.GradientFill.TopSpecified = true;
                retVal.GradientFill.Top = 1.0;
                retVal.GradientFill.BottomSpecified = true;
                retVal.GradientFill.Bottom = 1.0;
                retVal.GradientFill.DegreeSpecified = false;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Writes no edge attributes at all, so the path gradient relies on the format's default
        /// edge values.
        /// </summary>
        private Fill ParseFillGradientFromCornerTopLeftFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                retVal.GradientFill.TypeSpecified = true;
                retVal.GradientFill.Type = "path";
                retVal.GradientFill.DegreeSpecified = false;
                retVal.GradientFill.TopSpecified = false;
                retVal.GradientFill.BottomSpecified = false;
                retVal.GradientFill.LeftSpecified = false;
                retVal.GradientFill.RightSpecified = false;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Sets left and right to 1.0 and leaves top and bottom out; this mirrors the bottom-left
        /// builder, which does the opposite.
        /// </summary>
        private Fill ParseFillGradientFromCornerTopRightFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                retVal.GradientFill.TypeSpecified = true;
                retVal.GradientFill.Type = "path";
                retVal.GradientFill.LeftSpecified = true;
                retVal.GradientFill.Left = 1.0;
                retVal.GradientFill.RightSpecified = true;
                retVal.GradientFill.Right = 1.0;
                retVal.GradientFill.DegreeSpecified = false;
                retVal.GradientFill.TopSpecified = false;
                retVal.GradientFill.BottomSpecified = false;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        private Fill ParseFillGradientHorizontalFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            Int32 Degree = 90;
            try
            { retVal = ParseFillGradientFillByDegree(Fill, Degree); }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Degree 0 fails the Degree &gt; 0 test in the shared builder, so no degree attribute is
        /// set and the gradient keeps the default angle of a new GradientFill.
        /// </summary>
        private Fill ParseFillGradientVerticalFill(CellFill Fill)
        {
            Fills.Fill retVal = null;

            Int32 Degree = 0;
            try
            { retVal = ParseFillGradientFillByDegree(Fill, Degree); }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Builds a linear gradient. Two stops run from BackColorOne at 0 to BackColorTwo at 1, and
        /// an angle is added only when Degree is positive. All path-only attributes are switched
        /// off. All three colours are formatted up front, even when the third one is not used.
        /// </summary>
        private Fill ParseFillGradientFillByDegree(CellFill Fill,
                                                   Int32 Degree)
        {
            Fills.Fill retVal = null;

            String Color1 = null;
            String Color2 = null;
            String Color3 = null;
            try
            {
                retVal = new Fills.Fill();
                Color1 = ("FF" + Fill.BackColorOne.R.ToString("X2") +
                        Fill.BackColorOne.G.ToString("X2") +
                        Fill.BackColorOne.B.ToString("X2"));
                Color2 = ("FF" + Fill.BackColorTwo.R.ToString("X2") +
                         Fill.BackColorTwo.G.ToString("X2") +
                        Fill.BackColorTwo.B.ToString("X2"));
                Color3 = ("FF" + Fill.BackColorThree.R.ToString("X2") +
                         Fill.BackColorThree.G.ToString("X2") +
                         Fill.BackColorThree.B.ToString("X2"));
                retVal.GradientFillSpecified = true;
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop.Add(new Stop());
                retVal.GradientFill.Stop[0].Color.Color = Color1;
                retVal.GradientFill.Stop[0].Position = 0.0;
                retVal.GradientFill.Stop[1].Color.Color = Color2;
                retVal.GradientFill.Stop[1].Position = 1.0;
                // The degree is set only when it is positive; at 0 both DegreeSpecified and Degree
                // keep the values of the new GradientFill.
                if (Degree > 0)
                {
                    retVal.GradientFill.DegreeSpecified = true;
                    retVal.GradientFill.Degree = Degree;
                }
                retVal.GradientFill.TypeSpecified = false;
                retVal.GradientFill.TopSpecified = false;
                retVal.GradientFill.BottomSpecified = false;
                retVal.GradientFill.LeftSpecified = false;
                retVal.GradientFill.RightSpecified = false;
                // With a third colour the stops become 0, 0.5 and 1.0. For example, colours A, B
                // and C run A to B over the first half and B to C over the second, because the
                // middle stop is moved from 1.0 to 0.5 after the third is appended.
                if (Fill.BackColorThreeUsed == true)
                {
                    retVal.GradientFill.Stop.Add(new Stop());
                    retVal.GradientFill.Stop[2].Color.Color = Color3;
                    retVal.GradientFill.Stop[2].Position = 1.0;
                    retVal.GradientFill.Stop[1].Position = 0.50;
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Maps each decoration enum value to the pattern-type string used in the XML. None, and
        /// any value not listed, gives null.
        /// </summary>
        private String ParseDecorationType(CellFillDecorationType DecorationType)
        {
            String retVal = null;

            try
            {
                switch (DecorationType)
                {
                    case CellFillDecorationType.DarkDown:
                        retVal = "darkDown";
                        break;
                    case CellFillDecorationType.DarkGray:
                        retVal = "darkGray";
                        break;
                    case CellFillDecorationType.DarkGrid:
                        retVal = "darkGrid";
                        break;
                    case CellFillDecorationType.DarkHorizontal:
                        retVal = "darkHorizontal";
                        break;
                    case CellFillDecorationType.DarkTrellis:
                        retVal = "darkTrellis";
                        break;
                    case CellFillDecorationType.DarkUp:
                        retVal = "darkUp";
                        break;
                    case CellFillDecorationType.DarkVertical:
                        retVal = "darkVertical";
                        break;
                    case CellFillDecorationType.Gray0625:
                        retVal = "gray0625";
                        break;
                    case CellFillDecorationType.Gray125:
                        retVal = "gray125";
                        break;
                    case CellFillDecorationType.LightDown:
                        retVal = "lightDown";
                        break;
                    case CellFillDecorationType.LightGray:
                        retVal = "lightGray";
                        break;
                    case CellFillDecorationType.LightGrid:
                        retVal = "lightGrid";
                        break;
                    case CellFillDecorationType.LightHorizontal:
                        retVal = "lightHorizontal";
                        break;
                    case CellFillDecorationType.LightTrellis:
                        retVal = "lightTrellis";
                        break;
                    case CellFillDecorationType.LightUp:
                        retVal = "lightUp";
                        break;
                    case CellFillDecorationType.LightVertical:
                        retVal = "lightVertical";
                        break;
                    case CellFillDecorationType.MediumGray:
                        retVal = "mediumGray";
                        break;
                    case CellFillDecorationType.None:
                        retVal = null;
                        break;
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Expects an array indexed by CellBorderLocation, so it must hold entries at the Top,
        /// Bottom, Left and Right positions; a shorter array throws while it is being read. A side
        /// counts as used when its style is not None, and only used sides get their colour and
        /// style marked as specified.
        /// </summary>
        private Border ParseBorder(CellBorder[] border)
        {
            Border retVal = null;

            bool TopUsed = false;
            bool BottomUsed = false;
            bool LeftUsed = false;
            bool RightUsed = false;

            String BorderTopStyle = null;
            String BorderBottomStyle = null;
            String BorderLeftStyle = null;
            String BorderRightStyle = null;

            String BorderTopColor = null;
            String BorderBottomColor = null;
            String BorderLeftColor = null;
            String BorderRightColor = null;

            try
            {
                // A used side gets its own colour in ARGB form; an unused side gets a white
                // placeholder that is never written, because its ColorSpecified stays false.
                if (border[(int)CellBorderLocation.Top].Style != CellBorderStyle.None)
                {
                    TopUsed = true;
                    BorderTopColor = ("FF" + border[(int)CellBorderLocation.Top].Color.R.ToString("X2") +
                                      border[(int)CellBorderLocation.Top].Color.G.ToString("X2") +
                                      border[(int)CellBorderLocation.Top].Color.B.ToString("X2"));
                }
                else
                {
                    TopUsed = false;
                    BorderTopColor = "FFFFFFFF";
                }

                if (border[(int)CellBorderLocation.Bottom].Style != CellBorderStyle.None)
                {
                    BottomUsed = true;
                    BorderBottomColor = ("FF" + border[(int)CellBorderLocation.Bottom].Color.R.ToString("X2") +
                                         border[(int)CellBorderLocation.Bottom].Color.G.ToString("X2") +
                                         border[(int)CellBorderLocation.Bottom].Color.B.ToString("X2"));
                }
                else
                {
                    BottomUsed = false;
                    BorderBottomColor = "FFFFFFFF";
                }

                if (border[(int)CellBorderLocation.Left].Style != CellBorderStyle.None)
                {
                    LeftUsed = true;
                    BorderLeftColor = ("FF" + border[(int)CellBorderLocation.Left].Color.R.ToString("X2") +
                                       border[(int)CellBorderLocation.Left].Color.G.ToString("X2") +
                                       border[(int)CellBorderLocation.Left].Color.B.ToString("X2"));
                }
                else
                {
                    LeftUsed = false;
                    BorderLeftColor = "FFFFFFFF";
                }

                if (border[(int)CellBorderLocation.Right].Style != CellBorderStyle.None)
                {
                    RightUsed = true;
                    BorderRightColor = ("FF" + border[(int)CellBorderLocation.Right].Color.R.ToString("X2") +
                                        border[(int)CellBorderLocation.Right].Color.G.ToString("X2") +
                                        border[(int)CellBorderLocation.Right].Color.B.ToString("X2"));
                }
                else
                {
                    RightUsed = false;
                    BorderRightColor = "FFFFFFFF";
                }

                // Styles are translated for every side whether it is used or not; for an unused
                // side the result is null and StyleSpecified is false, so nothing is written for
                // it.
                BorderTopStyle = ParseBorderStyle(border[(int)CellBorderLocation.Top].Style);
                BorderBottomStyle = ParseBorderStyle(border[(int)CellBorderLocation.Bottom].Style);
                BorderLeftStyle = ParseBorderStyle(border[(int)CellBorderLocation.Left].Style);
                BorderRightStyle = ParseBorderStyle(border[(int)CellBorderLocation.Right].Style);

                // For each side, the two Specified flags are set from that side's "used" flag,
                // which is the pairing AddDXF relies on when it decides whether to write a border
                // at all.
                retVal = new Border();
                retVal.Top.ColorSpecified = TopUsed;
                retVal.Top.Color.BorderColor = BorderTopColor;
                retVal.Top.StyleSpecified = TopUsed;
                retVal.Top.Style = BorderTopStyle;

                retVal.Bottom.ColorSpecified = BottomUsed;
                retVal.Bottom.Color.BorderColor = BorderBottomColor;
                retVal.Bottom.StyleSpecified = BottomUsed;
                retVal.Bottom.Style = BorderBottomStyle;

                retVal.Left.ColorSpecified = LeftUsed;
                retVal.Left.Color.BorderColor = BorderLeftColor;
                retVal.Left.StyleSpecified = LeftUsed;
                retVal.Left.Style = BorderLeftStyle;

                retVal.Right.ColorSpecified = RightUsed;
                retVal.Right.Color.BorderColor = BorderRightColor;
                retVal.Right.StyleSpecified = RightUsed;
                retVal.Right.Style = BorderRightStyle;
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }

        /// <summary>
        /// Translates a border style enum value into its XML name. None, and any value not listed,
        /// returns null.
        /// </summary>
        private String ParseBorderStyle(CellBorderStyle Style)
        {
            String retVal = null;

            try
            {
                switch (Style)
                {
                    case CellBorderStyle.Hair:
                        retVal = "hair";
                        break;
                    case CellBorderStyle.Dotted:
                        retVal = "dotted";
                        break;
                    case CellBorderStyle.DashDotDot:
                        retVal = "dashDotDot";
                        break;
                    case CellBorderStyle.DashDot:
                        retVal = "dashDot";
                        break;
                    case CellBorderStyle.Dashed:
                        retVal = "dashed";
                        break;
                    case CellBorderStyle.Thin:
                        retVal = "thin";
                        break;
                    case CellBorderStyle.MediumDashDotDot:
                        retVal = "mediumDashDotDot";
                        break;
                    case CellBorderStyle.SlantDashDot:
                        retVal = "slantDashDot";
                        break;
                    case CellBorderStyle.MediumDashDot:
                        retVal = "mediumDashDot";
                        break;
                    case CellBorderStyle.MediumDashed:
                        retVal = "mediumDashed";
                        break;
                    case CellBorderStyle.Medium:
                        retVal = "medium";
                        break;
                    case CellBorderStyle.Thick:
                        retVal = "thick";
                        break;
                    // The enum's DoubleThin value is written as the XML style "double".
                    case CellBorderStyle.DoubleThin:
                        retVal = "double";
                        break;
                }
            }
            catch (Exception e)
            { throw e; }

            return retVal;
        }
    }
}
