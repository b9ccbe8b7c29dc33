/*
 * Reads an XML style element with border, fill, font and numFmt children into four border slots,
 * one fill object, three font flag pairs and an optional number format. The constructor creates
 * the border slots and, when given an element, passes it to Parse. Parse builds a theme color
 * table, picks the last child of each section name, then fills each section in turn. Every color
 * attribute goes through ParseColorAttributes, which reads that table, so the table is built at
 * the start of Parse and dropped at its end. Gradient fills ask ParseGradientFillType for a fill
 * type and whether the stop colors must be swapped; Dispose later releases the owned objects once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MireRex.Library.Spread.Spreadsheet;
using System.Drawing;
using System.Xml.Linq;
using System.Globalization;

namespace MireRex.Library.Spread.Helpers.Load.Style
{
    /// <summary>
    /// Holds the parsed result. Any section missing from the element leaves its properties at the
    /// values they already had, which are the field defaults for a new instance.
    /// </summary>
    class StyleConditionalFormatting
    {
        #region Private Objects
        /// <summary>
        /// Bold holds the flag's value, and BoldSpecified records whether a b element was seen at
        /// all. A caller can use the pair to tell an explicit false from a missing setting; the
        /// Italic and Strikethrough pairs work the same way.
        /// </summary>
        private bool _bold = false;
        private bool _boldSpecified = false;
        /// <summary>
        /// Four slots indexed by CellBorderLocation, created in the constructor. Parse sets Style
        /// and Color on these existing objects and never creates new ones, so the array must exist
        /// before Parse runs.
        /// </summary>
        private CellBorder[] _borders = null; 
        /// <summary>
        /// Theme id and tint lookup read by ParseColorAttributes. It is built at the start of Parse
        /// and set back to null at its end, so it is non-null only while Parse runs or after Parse
        /// has thrown part way.
        /// </summary>
        private List<StyleColorConstants> _colorConstants = null;
        /// <summary>
        /// Created with the instance so Parse can set fill values on it without first checking for
        /// null.
        /// </summary>
        private CellFill _interior = new CellFill();
        /// <summary>
        /// Set by Dispose so that a second Dispose call does nothing.
        /// </summary>
        private bool _isDisposed = false;
        private bool _italic = false;
        private bool _italicSpecified = false; 
        /// <summary>
        /// Stays null unless the parsed element had a numFmt child.
        /// </summary>
        private StyleNumberFormat _numberFormat = null; 
        private bool _strikethrough = false;
        private bool _strikethroughSpecified = false;
        #endregion

        #region Properties
        internal bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        internal bool BoldSpecified
        {
            get { return _boldSpecified; }
            set { _boldSpecified = value; }
        }

        /// <summary>
        /// Returns the same array that the four side properties index, so assigning a new array
        /// replaces all four sides at once.
        /// </summary>
        internal CellBorder[] Borders
        {
            get { return _borders; }
            set { _borders = value; }
        }

        /// <summary>
        /// Each side property casts its location to int and indexes the shared array. It depends on
        /// the four-slot array built by the constructor; a shorter or null array assigned through
        /// Borders makes these accessors throw.
        /// </summary>
        internal CellBorder BorderBottom
        {
            get { return _borders[(int)CellBorderLocation.Bottom]; }
            set { _borders[(int)CellBorderLocation.Bottom] = value; }
        }

        internal CellBorder BorderLeft
        {
            get { return _borders[(int)CellBorderLocation.Left]; }
            set { _borders[(int)CellBorderLocation.Left] = value; }
        }

        internal CellBorder BorderRight
        {
            get { return _borders[(int)CellBorderLocation.Right]; }
            set { _borders[(int)CellBorderLocation.Right] = value; }
        }

        internal CellBorder BorderTop
        {
            get { return _borders[(int)CellBorderLocation.Top]; }
            set { _borders[(int)CellBorderLocation.Top] = value; }
        }

        /// <summary>
        /// Returns the live fill object, so changes made through it change this style directly.
        /// </summary>
        internal CellFill Interior
        {
            get { return _interior; }
            set { _interior = value; }
        }

        /// <summary>
        /// Read-only; only Dispose sets the underlying flag.
        /// </summary>
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }

        internal bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }

        internal bool ItalicSpecified
        {
            get { return _italicSpecified; }
            set { _italicSpecified = value; }
        }

        internal StyleNumberFormat NumberFormat
        {
            get { return _numberFormat; }
            set { _numberFormat = value; }
        }  

        internal bool Strikethrough
        {
            get { return _strikethrough; }
            set { _strikethrough = value; }
        }

        internal bool StrikethroughSpecified
        {
            get { return _strikethroughSpecified; }
            set { _strikethroughSpecified = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates the same four empty border slots as the element constructor but parses nothing,
        /// so every property keeps its default.
        /// </summary>
        internal StyleConditionalFormatting()
            : this(null)
        { }

        internal StyleConditionalFormatting(XElement Element)
        {
            // The slots are created before Parse is called because the border section writes into
            // them in place.
            _borders = new CellBorder[4];
            _borders[0] = new CellBorder();
            _borders[1] = new CellBorder(); 
            _borders[2] = new CellBorder();
            _borders[3] = new CellBorder();

            if (Element != null) {
                Parse(Element);
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Can also run again on an existing instance. Sections present in the new element
        /// overwrite the matching values, while sections it lacks keep the values from earlier
        /// parsing.
        /// </summary>
        internal void Parse(XElement Element)
        {
            try
            {
                // Reset to -1 for each border child, so a child whose name is not a side is
                // skipped instead of reusing the previous side's slot.
                int borderValue = -1;
                XAttribute colorTheme;
                XAttribute colorTint;
                XAttribute colorRGB;

                // Each holds the last child found with its section name, or null when that section
                // is absent, in which case the whole section is skipped.
                XElement borderElement = null;
                XElement fillingElement = null;
                XElement fontElement = null;
                XElement numberElement = null;

                // Lower-case pattern names that have a decoration type. A name in this list sends
                // the fill through the decorated branch below.
                List<string> decoratedPatternTypes = new List<string>(new string[] { "gray125",
                                                                     "darkgray",
                                                                     "mediumgray",
                                                                     "lightgray", 
                                                                     "gray0625",
                                                                     "darkhorizontal",
                                                                     "darkvertical",
                                                                     "darkdown",
                                                                     "darkup",
                                                                     "darkgrid",
                                                                     "darktrellis",
                                                                     "lighthorizontal",
                                                                     "lightvertical",
                                                                     "lightdown",
                                                                     "lightup",
                                                                     "lightgrid",
                                                                     "lighttrellis"});

                // The table must exist before any color is parsed, because ParseColorAttributes
                // searches it for theme and tint matches.
                FillColorConstants();
                // Only direct children are scanned, and names are compared in lower case. If a
                // section name repeats, the last such child wins because each match overwrites the
                // variable.
                foreach (XElement el in Element.Elements()) { 
                    if (el.Name.LocalName.ToLower() == "border") { borderElement = el; }
                    if (el.Name.LocalName.ToLower() == "fill") { fillingElement = el; }
                    if (el.Name.LocalName.ToLower() == "font") { fontElement = el; }
                    if (el.Name.LocalName.ToLower() == "numfmt") { numberElement = el; }
                }

                //Borders
                if (borderElement != null)                
                {
                    // Side names are matched case-sensitively, unlike the section names above, so
                    // a child named Left is ignored.
                    foreach (XElement ChildElement in borderElement.Elements())
                    {                        
                        borderValue = -1;
                        // Children with any other name match no case and keep -1.
                        switch (ChildElement.Name.LocalName)
                        {
                            case "left" : borderValue = (int)CellBorderLocation.Left;
                                break;
                            case "top" : borderValue = (int)CellBorderLocation.Top;
                                break;
                            case "right" : borderValue = (int)CellBorderLocation.Right;
                                break;
                            case "bottom" : borderValue = (int)CellBorderLocation.Bottom;
                                break;
                        }

                        if (borderValue > -1)
                        {                            
                            // A side without a style attribute is left untouched. A style that
                            // maps to None reads no color child, so the side keeps whatever color
                            // it already had.
                            if (ChildElement.Attribute("style") != null)
                            {
                                _borders[borderValue].Style = ParseBorderStyle(ChildElement.Attribute("style"));
                                if (_borders[borderValue].Style != CellBorderStyle.None)
                                {
                                    // Every color child is applied in turn, so the last one in
                                    // document order sets the side's color.
                                    foreach (XElement borderColorElement in ChildElement.Elements())
                                    {
                                        if (borderColorElement.Name.LocalName == "color") 
                                        {
                                            // Indexed and auto colors are not looked up in the
                                            // table; both simply become black.
                                            if (borderColorElement.Attribute("indexed") != null || borderColorElement.Attribute("auto") != null)
                                            {
                                                _borders[borderValue].Color = Color.FromArgb(0, 0, 0);
                                            }
                                            else
                                            {
                                                colorTheme = borderColorElement.Attribute("theme");
                                                colorTint = borderColorElement.Attribute("tint");
                                                colorRGB = borderColorElement.Attribute("rgb");

                                                // Example: a color child with rgb FF4F81BD yields
                                                // (79, 129, 189); one with only theme 4 yields the
                                                // same color from the table's base row.
                                                _borders[borderValue].Color = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                            }
                                        }                                                                               
                                    }
                                }
                            }
                        }
                    }
                }

                //Fill
                if (fillingElement != null)
                {                    
                    XElement _fill = null;
                    // Only the first child of the fill element is examined; any further children
                    // are ignored.
                    _fill = fillingElement.Elements().ToArray()[0];

                    if (_fill != null)
                    {
                        // The child name is compared in lower case, so patternFill is matched by
                        // this test.
                        if (_fill.Name.LocalName.ToLower() == "patternfill")
                        {
                            // The null-conditional read gives null when patternType is missing.
                            // The check below replaces that null with a default so the lower-case
                            // comparisons that follow always have a string.
                            var typePattern = _fill.Attribute("patternType")?.Value;
                            if (_fill.Attribute("patternType") == null)
                            {
                                // Without a patternType, a pattern fill that has child elements
                                // counts as solid and an empty one counts as none.
                                if (_fill.HasElements)
                                {
                                    typePattern = "solid";
                                }
                                else
                                {
                                    typePattern = "none";
                                }
                            }

                            // Any other name, including the decorated ones, leaves FillingType
                            // unchanged here; decorated names may set it later from their bgColor
                            // child.
                            if (typePattern.ToLower() == "none")
                            {
                                Interior.FillingType = CellFillType.None;
                            }

                            // Solid is not in the decorated list, so a solid fill takes its color
                            // only from the children read below.
                            if (typePattern.ToLower() == "solid")
                            {
                                Interior.FillingType = CellFillType.Solid;

                                // Both fgColor and bgColor write BackColorOne, so whichever of
                                // them comes last in the element decides the color. A child
                                // carrying an indexed attribute is skipped and leaves the earlier
                                // value in place.
                                foreach (XElement ChildElement in _fill.Elements())
                                {

                                    if (ChildElement.Name.LocalName.ToLower() == "fgcolor" || ChildElement.Name.LocalName.ToLower() == "bgcolor")
                                    {
                                        if (ChildElement.Attribute("indexed") == null)
                                        {
                                            colorTheme = ChildElement.Attribute("theme");
                                            colorTint = ChildElement.Attribute("tint");
                                            colorRGB = ChildElement.Attribute("rgb");

                                            Interior.BackColorOne = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                        }
                                    }
                                }
                            }

                            //Pattern filling with two colors can not be represented by the API so they will not be taken in count
                            bool isDecoratedPattern = false;
                            // Only the named patterns in decoratedPatternTypes get a decoration type. A pattern
                            // name outside the list leaves DecorationType unchanged.
                            if (decoratedPatternTypes.Exists(item => item == typePattern.ToLower()))
                                isDecoratedPattern = true;

                            // The switch repeats the names in decoratedPatternTypes. A name added
                            // to the list must also get a case here, or it passes the list check
                            // and leaves DecorationType unchanged.
                            if (isDecoratedPattern == true)
                            { 
                                switch (typePattern.ToLower())
                                {
                                    case "gray125":
                                        Interior.DecorationType = CellFillDecorationType.Gray125;
                                        break;
                                    case "darkgray":
                                        Interior.DecorationType = CellFillDecorationType.DarkGray;
                                        break;
                                    case "mediumgray":
                                        Interior.DecorationType = CellFillDecorationType.MediumGray;
                                        break;
                                    case "lightgray":
                                        Interior.DecorationType = CellFillDecorationType.LightGray;
                                        break;
                                    case "gray0625":
                                        Interior.DecorationType = CellFillDecorationType.Gray0625;
                                        break;

                                    case "darkhorizontal":
                                        Interior.DecorationType = CellFillDecorationType.DarkHorizontal;
                                        break;

                                    case "darkvertical":
                                        Interior.DecorationType = CellFillDecorationType.DarkVertical;
                                        break;

                                    case "darkdown":
                                        Interior.DecorationType = CellFillDecorationType.DarkDown;
                                        break;

                                    case "darkup":
                                        Interior.DecorationType = CellFillDecorationType.DarkUp;
                                        break;

                                    case "darkgrid":
                                        Interior.DecorationType = CellFillDecorationType.DarkGrid;
                                        break;

                                    case "darktrellis":
                                        Interior.DecorationType = CellFillDecorationType.DarkTrellis;
                                        break;

                                    case "lighthorizontal":
                                        Interior.DecorationType = CellFillDecorationType.LightHorizontal;
                                        break;

                                    case "lightvertical":
                                        Interior.DecorationType = CellFillDecorationType.LightVertical;
                                        break;

                                    case "lightdown":
                                        Interior.DecorationType = CellFillDecorationType.LightDown;
                                        break;

                                    case "lightup":
                                        Interior.DecorationType = CellFillDecorationType.LightUp;
                                        break;

                                    case "lightgrid":
                                        Interior.DecorationType = CellFillDecorationType.LightGrid;
                                        break;

                                    case "lighttrellis":
                                        Interior.DecorationType = CellFillDecorationType.LightTrellis;
                                        break;
                                }

                                colorTheme = null;
                                colorTint = null;
                                colorRGB = null;

                                foreach (XElement ChildElement in _fill.Elements())
                                {
                                    // For decorated patterns the bgColor is the base fill. An
                                    // indexed value turns the fill off and sets a white base
                                    // color; any other value makes the fill solid in the parsed
                                    // color.
                                    if (ChildElement.Name.LocalName.ToLower() == "bgcolor")
                                    {
                                        if (ChildElement.Attribute("indexed") != null)
                                        {
                                            Interior.FillingType = CellFillType.None;
                                            Interior.BackColorOne = Color.FromArgb(255, 255, 255);
                                        }
                                        else
                                        {
                                            colorTheme = ChildElement.Attribute("theme");
                                            colorTint = ChildElement.Attribute("tint");
                                            colorRGB = ChildElement.Attribute("rgb");

                                            Interior.FillingType = CellFillType.Solid;
                                            Interior.BackColorOne = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                        }
                                    }

                                    // fgColor gives the pattern's own color. Unlike bgColor, an
                                    // indexed attribute is not checked, so an fgColor holding only
                                    // indexed reaches ParseColorAttributes with all three
                                    // attributes null and yields black.
                                    if (ChildElement.Name.LocalName.ToLower() == "fgcolor")
                                    {
                                        colorTheme = ChildElement.Attribute("theme");
                                        colorTint = ChildElement.Attribute("tint");
                                        colorRGB = ChildElement.Attribute("rgb");

                                        Interior.OverColorDecoration = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                    }
                                }
                            }
                        }
                    }

                    // Tested separately from the pattern branch. A first child that is neither a
                    // pattern fill nor a gradient fill leaves Interior unchanged.
                    if (_fill != null)
                    {
                        if (_fill.Name.LocalName.ToLower() == "gradientfill")
                        {
                            bool ColorReverse = false;
                            var degree = _fill.Attribute("degree");
                            var gradientType = _fill.Attribute("type");
                            var gradientLeft = _fill.Attribute("left");
                            var gradientRight = _fill.Attribute("right");
                            var gradientTop = _fill.Attribute("top");
                            var gradientBottom = _fill.Attribute("bottom");

                            // ColorReverse comes back true for the angles whose stop colors must
                            // be swapped after all the stops have been read.
                            Interior.FillingType = ParseGradientFillType(degree, gradientType, gradientLeft, gradientRight, gradientTop, gradientBottom, out ColorReverse);

                            // Becomes true once a stop at 0.5 is seen, which decides whether a
                            // later stop at 1 supplies the second or the third color.
                            bool ThreePoint = false;
                            foreach (XElement ChildElement in _fill.Elements())
                            {
                                // The first child of each stop is taken as its color; the stop's
                                // own position attribute is read below.
                                var _gradient = ChildElement.Elements().ToArray()[0];
                                if (_gradient != null)
                                {
                                    if (_gradient.Name.LocalName.ToLower() == "color")
                                    {
                                        colorTheme = _gradient.Attribute("theme");
                                        colorTint = _gradient.Attribute("tint");
                                        colorRGB = _gradient.Attribute("rgb");

                                        Double gradientPosition = 0;
                                        // Parsed with en-US number rules and only a decimal point
                                        // allowed. When TryParse fails it sets the out value to 0,
                                        // so such a stop is taken as the first color.
                                        Double.TryParse(ChildElement.Attribute("position").Value, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out gradientPosition);
                                        if (ChildElement.Name.LocalName.ToLower() == "stop")
                                        {
                                            // Only positions of exactly 0, 0.5 and 1 are used. A
                                            // stop at any other position, such as 0.25, is read
                                            // but changes nothing.
                                            if (gradientPosition == 0)
                                            {
                                                Interior.BackColorOne = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                            }

                                            if (gradientPosition == 0.5)
                                            {
                                                Interior.BackColorTwo = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                                ThreePoint = true;
                                            }

                                            // Stops are read in document order. Stops at 0, 0.5
                                            // and 1 fill BackColorOne, BackColorTwo and
                                            // BackColorThree with BackColorThreeUsed true, while
                                            // stops at 0 and 1 fill only the first two with it
                                            // false. A stop at 1 that comes before the 0.5 stop
                                            // lands in BackColorTwo and is then overwritten.
                                            if (gradientPosition == 1 && ThreePoint == false)
                                            {
                                                Interior.BackColorTwo = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                                Interior.BackColorThreeUsed = false;
                                            }
                                            else if (gradientPosition == 1)
                                            {
                                                Interior.BackColorThree = ParseColorAttributes(colorTheme, colorTint, colorRGB);
                                                Interior.BackColorThreeUsed = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // Swaps the first color with the last one in use. Example: degree 180
                            // gives Vertical with ColorReverse true, so stops red at 0 and blue at
                            // 1 end with BackColorOne blue and BackColorTwo red. With three stops,
                            // the middle color stays where it is.
                            if (ColorReverse == true)
                            {
                                System.Drawing.Color colorHold = new Color();
                                // BackColorThreeUsed tells which slot holds the last color:
                                // BackColorThree for three stops, otherwise BackColorTwo.
                                if (Interior.BackColorThreeUsed == true)
                                {
                                    colorHold = Interior.BackColorThree;
                                    Interior.BackColorThree = Interior.BackColorOne;
                                    Interior.BackColorOne = colorHold;
                                }
                                else
                                {
                                    colorHold = Interior.BackColorTwo;
                                    Interior.BackColorTwo = Interior.BackColorOne;
                                    Interior.BackColorOne = colorHold;
                                }
                            }
                        }
                    }                    
                }

                //Font
                if (fontElement != null)
                {
                    // Only b, i and strike children are read; any other font child is ignored. A
                    // repeated flag element overrides the earlier one.
                    foreach (XElement ChildElement in fontElement.Elements())
                    {
                        if (ChildElement.Name.LocalName.ToLower() == "b")
                        {
                            // A val attribute gives the flag's value, and a bare element marks it
                            // on. In both cases the flag counts as specified.
                            if (ChildElement.Attribute("val") != null) {
                                // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws
                                // FormatException on any other text, which Parse rethrows.
                                Bold = System.Xml.XmlConvert.ToBoolean(ChildElement.Attribute("val").Value);
                                BoldSpecified = true;
                            }
                            else {
                                Bold = true;
                                BoldSpecified = true;
                            }
                        }
                        
                        // Italic follows the same rule as bold: a val attribute sets the value,
                        // and a bare element means true.
                        if (ChildElement.Name.LocalName.ToLower() == "i")
                        {
                            if (ChildElement.Attribute("val") != null) {
                                Italic = System.Xml.XmlConvert.ToBoolean(ChildElement.Attribute("val").Value);
                                ItalicSpecified = true;
                            }
                            else {
                                Italic = true;
                                ItalicSpecified = true;
                            }
                        }

                        // Strikethrough uses the same rule, and it marks the flag as specified in
                        // both cases.
                        if (ChildElement.Name.LocalName.ToLower() == "strike")
                        {
                            if (ChildElement.Attribute("val") != null) {
                                Strikethrough = System.Xml.XmlConvert.ToBoolean(ChildElement.Attribute("val").Value);
                                StrikethroughSpecified = true;
                            }
                            else {
                                Strikethrough = true;
                                StrikethroughSpecified = true;
                            }
                        }                        
                    }
                }

                //Number
                if (numberElement != null)
                {
                    // A new format object replaces any earlier one. Both numFmtId and formatCode
                    // must be present, and numFmtId must be an integer string for Convert.ToInt32.
                    NumberFormat = new StyleNumberFormat();
                    NumberFormat.ID = Convert.ToInt32(numberElement.Attribute("numFmtId").Value);
                    NumberFormat.FormatCode = numberElement.Attribute("formatCode").Value;
                }

                // Dropped once every section has been read, so a later Parse call builds a fresh
                // table and Dispose normally finds null here.
                _colorConstants = null;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Disposes the owned objects once. The border, fill and number format fields keep their
        /// references afterwards, so the properties still return the disposed objects.
        /// </summary>
        internal void Dispose()
        {
            if (_isDisposed != true)
            {
                if (_borders != null)
                {
                    foreach (CellBorder border in _borders)
                    {
                        border.Dispose();
                    }
                }
                
                if (_colorConstants != null)
                {
                    foreach (StyleColorConstants constant in _colorConstants)
                    {
                        constant.Dispose();
                    }
                }

                if (_interior != null)
                {
                    _interior.Dispose();
                }

                if (_numberFormat != null)
                {
                    _numberFormat.Dispose();
                }
               
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Builds a new table on every call. It holds ten base rows with a null tint for theme ids
        /// 0 to 9, then tinted rows for those ids. ParseColorAttributes relies on the base rows
        /// coming first, because its last fallback takes the first row whose theme id matches.
        /// </summary>
        private void FillColorConstants()
        {
            try
            {
                _colorConstants = new List<StyleColorConstants>();
                // Base rows, one for each theme id in ascending order. These are the only rows
                // with a null tint, and the tint-free lookup accepts only these.
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 0, Color = Color.FromArgb(255, 255, 255) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 1, Color = Color.FromArgb(000, 000, 000) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 2, Color = Color.FromArgb(238, 236, 225) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 3, Color = Color.FromArgb(031, 073, 125) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 4, Color = Color.FromArgb(079, 129, 189) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 5, Color = Color.FromArgb(192, 080, 077) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 6, Color = Color.FromArgb(155, 187, 089) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 7, Color = Color.FromArgb(128, 100, 162) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 8, Color = Color.FromArgb(075, 172, 198) });
                _colorConstants.Add(new StyleColorConstants { TINT = null, ThemeColorID = 9, Color = Color.FromArgb(247, 150, 070) });

                // Some tint strings use exponent notation, which NumberStyles.Any lets
                // Decimal.Parse read. The tinted rows are grouped by theme id but the groups are
                // not in id order, which the lookups do not depend on; within a group, the earlier
                // row wins a tie in the nearest-tint search.
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-4.9989318521683403E-2",System.Globalization.NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(242, 242, 242) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.14999847407452621",System.Globalization.NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(217, 217, 217) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893",System.Globalization.NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(191, 191, 191) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.34998626667073579",System.Globalization.NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(166, 166, 166) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262",System.Globalization.NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(128, 128, 128) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.34998626667073579",System.Globalization.NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(89, 89, 89) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.249977111117893",System.Globalization.NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(64, 64, 64) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.14999847407452621",System.Globalization.NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(38, 38, 38) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("4.9989318521683403E-2",System.Globalization.NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(13, 13, 13) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-9.9978637043366805E-2", System.Globalization.NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(221, 217, 196) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(196, 189, 151) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(148, 138, 084) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.749992370372631", System.Globalization.NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(073, 069, 041) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.89999084444715716", System.Globalization.NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(029, 027, 016) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(197, 217, 241) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(141, 180, 226) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(083, 141, 213) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(022, 054, 092) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(015, 036, 062) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(220, 230, 241) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(184, 204, 228) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(149, 179, 215) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(054, 096, 146) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(036, 064, 098) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(235, 241, 222) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(216, 228, 188) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(196, 215, 155) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(118, 147, 060) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(079, 098, 040) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(218, 238, 243) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(183, 222, 232) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(146, 205, 220) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(049, 134, 155) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(033, 089, 103) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(253, 233, 217) });
                // Theme 9 has two tinted rows with nearly equal negative tints. Exact matching
                // tells them apart, and the nearest-tint search picks whichever one is closer to
                // the given tint.
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.25098422193060094", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(255, 113, 0) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(252, 213, 180) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(250, 191, 143) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(226, 107, 010) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(151, 071, 006) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(228, 223, 236) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(204, 192, 218) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(177, 160, 199) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(096, 073, 122) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(064, 049, 081) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.79998168889431442", System.Globalization.NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(242, 220, 219) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.59999389629810485", System.Globalization.NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(230, 184, 183) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("0.39997558519241921", System.Globalization.NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(218, 150, 148) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.249977111117893", System.Globalization.NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(150, 054, 052) });
                _colorConstants.Add(new StyleColorConstants { TINT = Decimal.Parse("-0.499984740745262", System.Globalization.NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(099, 037, 035) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps a border style name to CellBorderStyle, ignoring case. A missing attribute becomes
        /// an empty string and, like any name not listed, yields None.
        /// </summary>
        private CellBorderStyle ParseBorderStyle(XAttribute Style)
        {
            CellBorderStyle border = CellBorderStyle.None;
            string _style = null;

            try
            {
                if (Style == null) { _style = ""; } else { _style = Style.Value; }
                switch (_style.ToLower())
                {
                    case "hair":
                        border = CellBorderStyle.Hair;
                        break;
                    case "dotted" :
                        border = CellBorderStyle.Dotted;
                        break;
                    case "dashdotdot" :
                        border = CellBorderStyle.DashDotDot;
                        break;
                    case "dashdot" :
                        border = CellBorderStyle.DashDot;
                        break;
                    case "dashed" :
                        border = CellBorderStyle.Dashed;
                        break;
                    case "thin" :
                        border = CellBorderStyle.Thin;
                        break;
                    case "mediumdashdot" :
                        border = CellBorderStyle.MediumDashDot;
                        break;
                    case "mediumdashed" :
                        border = CellBorderStyle.MediumDashed;
                        break;
                    case "medium":
                        border = CellBorderStyle.Medium;
                        break;
                    case "thick":
                        border = CellBorderStyle.Thick;
                        break;
                    case "doublethin":
                        border = CellBorderStyle.DoubleThin;
                        break;
                    default:
                        border = CellBorderStyle.None;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return border;
        }

        /// <summary>
        /// Resolves a color in a fixed order. An rgb attribute wins over theme and tint; otherwise
        /// a tint selects a tinted row of the theme; otherwise a theme alone selects its base row;
        /// and with nothing usable the result is black.
        /// </summary>
        private Color ParseColorAttributes(XAttribute theme, XAttribute tint, XAttribute rgb)
        {
            // Black is the starting result, so input with no rgb, no tint and no matching theme
            // returns it unchanged.
            Color _return = Color.FromArgb(0, 0, 0);
            Decimal? ColorTINT = null;
            int posicionEnConstantes = -1;

            try
            {
                if (rgb != null)
                {
                    // Longer values keep only their last six hex digits, which drops a leading
                    // alpha pair: FF4F81BD becomes 4F81BD and reads as (79, 129, 189). The
                    // shortened value is written back to the attribute, so the source XML element
                    // is changed in place.
                    if (rgb.Value.Trim().Length > 6)
                    {
                        rgb.Value = rgb.Value.Trim();
                        rgb.Value = rgb.Value.Substring(rgb.Value.Length - 6);
                    }
                    // ColorTranslator.FromHtml reads the #RRGGBB form. A value of six or fewer
                    // characters is passed as given, without trimming.
                    _return = System.Drawing.ColorTranslator.FromHtml("#" + rgb.Value);
                }
                else
                {
                    if (tint != null)
                    {
                        ColorTINT = Decimal.Parse(tint.Value, System.Globalization.NumberStyles.Any);
                        // Looks for an exact match first, comparing the decimal tint for equality.
                        // When a tint is present, the theme attribute must be present too, because
                        // its value is read here.
                        posicionEnConstantes = _colorConstants.FindIndex(item => (item.ThemeColorID == Convert.ToInt32(theme.Value)) && (item.TINT == ColorTINT));

                        // Example: theme 2 with tint -0.3 has no exact row. Its tinted rows lie
                        // about 0.20, 0.05, 0.20, 0.45 and 0.60 away, so the -0.249977111117893
                        // row and its color (196, 189, 151) are chosen.
                        if (posicionEnConstantes < 0)
                        {
                            // Otherwise the theme's tinted row with the nearest tint is taken.
                            posicionEnConstantes = _colorConstants.FindIndex(item => (item.ThemeColorID == Convert.ToInt32(theme.Value)) && (item.TINT != null) && (Math.Abs(item.TINT.Value - ColorTINT.Value) == _colorConstants.Where(other => (other.ThemeColorID == item.ThemeColorID) && (other.TINT != null)).Min(other => Math.Abs(other.TINT.Value - ColorTINT.Value))));
                        }

                        if (posicionEnConstantes < 0)
                        {
                            posicionEnConstantes = _colorConstants.FindIndex(item => (item.ThemeColorID == Convert.ToInt32(theme.Value)));
                        }

                        _return = _colorConstants[posicionEnConstantes].Color;
                    }
                    else
                    {
                        // Example: theme 4 with no tint and no rgb finds its base row and returns
                        // (79, 129, 189).
                        if (theme != null && _colorConstants.Exists(item => (item.ThemeColorID == Convert.ToInt32(theme.Value)) && (item.TINT == null)))
                        {
                            // Without a tint, only the base row (null tint) for the theme is
                            // accepted. A theme id with no base row here, such as 10 or 11, gives
                            // black.
                            _return = _colorConstants.Find(item => (item.ThemeColorID == Convert.ToInt32(theme.Value)) && (item.TINT == null)).Color;
                        }
                        else
                        {
                            _return = Color.FromArgb(0, 0, 0);
                        }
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
        /// Turns gradient attributes into a CellFillType and reports through ColorReverse whether
        /// the stop colors must be swapped. A path gradient is classified by its left, right, top
        /// and bottom values; any other gradient is classified by its degree.
        /// </summary>
        private CellFillType ParseGradientFillType(XAttribute degree, XAttribute gradientType, XAttribute gradientLeft,
                                                                        XAttribute gradientRight, XAttribute gradientTop, XAttribute gradientBottom, out bool ColorReverse)
        {
            // Horizontal is returned, with ColorReverse false, when a path gradient's values match
            // none of the five cases below.
            CellFillType _return = CellFillType.Horizontal;
            int _degree = 0;

            String _type = null;
            Double _left = 0;
            Double _right = 0;
            Double _top = 0;
            Double _bottom = 0;

            try
            {
                ColorReverse = false;
                if (degree != null)
                {
                    // A missing degree leaves 0, which the switch reads as Vertical without
                    // reversal. Convert.ToInt32 needs an integer string, so a fractional degree
                    // throws.
                    _degree = Convert.ToInt32(degree.Value);
                }

                if (gradientType != null)
                {
                    // The type is trimmed and lower-cased, so Path also counts as a path gradient.
                    _type = gradientType.Value.Trim().ToLower();
                }
                else
                {
                    _type = "";
                }

                if (gradientLeft != null)
                {
                    // A missing edge counts as 0, so a path gradient with no edge attributes at
                    // all matches the top-left case.
                    _left = Convert.ToDouble(gradientLeft.Value.Trim());
                }

                if (gradientRight != null)
                {
                    _right = Convert.ToDouble(gradientRight.Value.Trim());
                }

                if (gradientTop != null)
                {
                    _top = Convert.ToDouble(gradientTop.Value.Trim());
                }

                if (gradientBottom != null)
                {
                    _bottom = Convert.ToDouble(gradientBottom.Value.Trim());
                }

                if (_type == "path")
                {
                    // Each case needs all four edges to match its pattern. The five patterns
                    // exclude one another, so at most one applies. Example: left 0, right 0, top 1
                    // and bottom 1 gives FromConnerBottomLeft.
                    if (_left == 0.5 && _right == 0.5 && _top == 0.5 && _bottom == 0.5) { _return = CellFillType.FromCenter; }
                    if (_left == 1 && _right == 1 && _top == 1 && _bottom == 1) { _return = CellFillType.FromConnerBottomRight; }
                    if (_left == 0 && _right == 0 && _top == 1 && _bottom == 1) { _return = CellFillType.FromConnerBottomLeft; }
                    if (_left == 1 && _right == 1 && _top == 0 && _bottom == 0) { _return = CellFillType.FromConnerTopRight; }
                    if (_left == 0 && _right == 0 && _top == 0 && _bottom == 0) { _return = CellFillType.FromConnerTopLeft; }
                }
                else
                {
                    // Each listed angle pairs with its opposite: 0 and 180 give Vertical, 45 and
                    // 225 DiagonalUp, 135 and 315 DiagonalDown, and 90 and 270 Horizontal, with
                    // the larger angle of each pair setting ColorReverse. Any other angle, such as
                    // 30, falls to the default and is read as 270.
                    switch (_degree)
                    {
                        case 0:
                            ColorReverse = false;
                            _return = CellFillType.Vertical;
                            break;
                        case 180:
                            ColorReverse = true;
                            _return = CellFillType.Vertical;
                            break;
                        case 45:
                            ColorReverse = false;
                            _return = CellFillType.DiagonalUp;
                            break;
                        case 225:
                            ColorReverse = true;
                            _return = CellFillType.DiagonalUp;
                            break;                            
                        case 135:
                            ColorReverse = false;
                            _return = CellFillType.DiagonalDown;
                            break;
                        case 315:
                            ColorReverse = true;
                            _return = CellFillType.DiagonalDown;
                            break;
                        case 90:
                            ColorReverse = false;
                            _return = CellFillType.Horizontal;
                            break;
                        case 270:
                        default:
                            ColorReverse = true;
                            _return = CellFillType.Horizontal;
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
        #endregion
    }
}
