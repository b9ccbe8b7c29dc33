/*
 * Reads a spreadsheet style XML file into in-memory lists of fonts, fills, borders, number
 * formats, cell formats and differential formats. The constructor builds a temporary table of
 * theme colours, loads the XML and walks it recursively through ParseData. ParseData appends one
 * entry for each element it recognises, in document order, and descends only into elements it does
 * not recognise. Each colour met on the way is resolved by ParseColorAttributes against the theme
 * table, which is dropped once parsing ends, so colour lookup works only during construction.
 * ParseGradientFillType and ParseBorderStyle turn gradient and border attributes into library
 * enums, and callers read the results through the internal properties and release them with
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Drawing;
using MireRex.Library.Spread.Spreadsheet;
using System.Linq;
using System.Xml.XPath;
using System.Globalization;
using Font = MireRex.Library.Spread.Spreadsheet.Font;

namespace MireRex.Library.Spread.Helpers.Load.Style
{
    /// <summary>
    /// All parsing happens inside the constructor; afterwards the helper only hands out the lists
    /// it built and disposes their items on request.
    /// </summary>
    internal class StyleHelper
    {
        #region Private Fields

        /// <summary>
        /// Holds one four-element array per border element, indexed by the int value of
        /// CellBorderLocation; a side the XML omits keeps a default CellBorder.
        /// </summary>
        private List<CellBorder[]> _borders = null;
        /// <summary>
        /// Theme-colour lookup rows keyed by ThemeColorID and TINT; the list exists only while the
        /// constructor runs and is null afterwards.
        /// </summary>
        private List<StyleColorConstants> _colorConstants = null;
        private List<StyleConditionalFormatting> _conditionalFormats = null;
        private List<CellFill> _fills = null;
        private List<Font> _fonts = null;
        /// <summary>
        /// Set at the end of Dispose so a second call does nothing.
        /// </summary>
        private Boolean _isDisposed = false;
        /// <summary>
        /// Kept only to be handed back through RootPath; parsing does not read it.
        /// </summary>
        private string _rootPath = null;
        private List<StyleNumberFormat> _numberFormats = null;
        /// <summary>
        /// One StyleItem per child of cellXfs, in document order.
        /// </summary>
        private List<StyleItem> _styleItems = null;

        #endregion

        #region Public Constructors

        /// <summary>
        /// The order of steps matters: the lists must exist before ParseData appends to them, and
        /// the colour table must be filled before ParseData because every colour attribute is
        /// resolved through it. FileLocation goes straight to XElement.Load, so a missing or
        /// malformed file surfaces as an exception from the load, which the catch rethrows.
        /// </summary>
        public StyleHelper(string RootPath, string FileLocation)
        {
            XElement root = null;
            try
            {
                _rootPath = RootPath;
                _fonts = new List<Font>();
                _fills = new List<CellFill>();
                _borders = new List<CellBorder[]>();
                _numberFormats = new List<StyleNumberFormat>();
                _styleItems = new List<StyleItem>();
                _conditionalFormats = new List<StyleConditionalFormatting>();

                FillColorConstants();

                root = XElement.Load(FileLocation);

                ParseData(root);

                // After this line ParseColorAttributes would meet a null list, but it is private
                // and reached only from ParseData, so parsing is the last point the table is
                // needed.
                _colorConstants = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// These properties return the live lists, not copies, so a caller that changes them
        /// changes this helper's state; Dispose does not null them, so they are still returned
        /// afterwards.
        /// </summary>
        internal List<CellBorder[]> Borders
        {
            get
            {
                return _borders;
            }
        }

        internal List<StyleConditionalFormatting> ConditionalFormats
        {
            get
            {
                return _conditionalFormats;
            }
        }

        internal List<CellFill> Fills
        {
            get
            {
                return _fills;
            }
        }

        internal List<Font> Fonts
        {
            get
            {
                return _fonts;
            }
        }

        internal bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        internal List<StyleNumberFormat> NumberFormats
        {
            get
            {
                return _numberFormats;
            }
        }

        internal string RootPath
        {
            get
            {
                return _rootPath;
            }
        }

        internal List<StyleItem> StyleItems
        {
            get
            {
                return _styleItems;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Disposes every item in each collection but leaves the lists themselves in place. Only
        /// the border arrays are checked for null; every other list entry has Dispose called on it
        /// directly, so each entry must be non-null.
        /// </summary>
        internal void Dispose()
        {
            if (!_isDisposed)
            {
                if (_borders != null)
                {
                    // Each border slot holds four CellBorder objects created together in
                    // ParseData, so the inner loop disposes all four sides.
                    foreach (CellBorder[] brdr in _borders)
                    {
                        if (brdr != null)
                        {
                            foreach (CellBorder brd in brdr)
                            {
                                brd.Dispose();
                            }
                        }
                    }
                }

                if (_colorConstants != null)
                {
                    foreach (StyleColorConstants sscc in _colorConstants)
                    {
                        sscc.Dispose();
                    }
                }

                if (_conditionalFormats != null)
                {
                    foreach (StyleConditionalFormatting sscf in _conditionalFormats)
                    {
                        sscf.Dispose();
                    }
                }

                if (_fills != null)
                {
                    foreach (CellFill fl in _fills)
                    {
                        fl.Dispose();
                    }
                }

                if (_fonts != null)
                {
                    foreach (Font fn in _fonts)
                    {
                        fn.Dispose();
                    }
                }

                if (_numberFormats != null)
                {
                    foreach (StyleNumberFormat snf in _numberFormats)
                    {
                        snf.Dispose();
                    }
                }

                if (_styleItems != null)
                {
                    foreach (StyleItem si in _styleItems)
                    {
                        si.Dispose();
                    }
                }

                GC.SuppressFinalize(this);

                // The flag is set only after every loop finishes, so if an item's Dispose throws,
                // the flag stays false and a later call runs all the loops again from the start.
                _isDisposed = true;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the table in one fixed order, which matters because lookups use Find and
        /// FindIndex and so take the first matching row. The first eleven rows have a null TINT,
        /// one for each theme ID from 0 to 10. The rest pair a theme ID with a tint that is parsed
        /// from text as a decimal, so that it can be compared exactly with the decimal parsed from
        /// the file's attribute.
        /// </summary>
        private void FillColorConstants()
        {
            try
            {
                _colorConstants = new List<StyleColorConstants>();
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 0, Color = Color.FromArgb(255, 255, 255) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 1, Color = Color.FromArgb(0, 0, 0) });
                // Theme IDs 1 and 10 both give black here; ID 10 has no tinted rows, so a tinted
                // ID 10 colour falls through to this row.
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 10, Color = Color.FromArgb(0, 0, 0) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 2, Color = Color.FromArgb(238, 236, 225) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 3, Color = Color.FromArgb(31, 73, 125) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 4, Color = Color.FromArgb(79, 129, 189) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 5, Color = Color.FromArgb(192, 80, 77) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 6, Color = Color.FromArgb(155, 187, 89) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 7, Color = Color.FromArgb(128, 100, 162) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 8, Color = Color.FromArgb(75, 172, 198) });
                _colorConstants.Add(new StyleColorConstants() { TINT = null, ThemeColorID = 9, Color = Color.FromArgb(247, 150, 70) });
                // A tinted row is matched first by exact decimal equality with the file's tint
                // attribute, and otherwise by the nearest tint of the same theme.
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-4.9989318521683403E-2", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(242, 242, 242) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.14999847407452621", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(217, 217, 217) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(191, 191, 191) });
                // Theme 9 has two negative tints that differ only slightly; an exact match tells
                // them apart, and the nearest-tint search picks whichever is closer to the file's
                // value.
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.25098422193060094", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(255, 113, 0) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.34998626667073579", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(166, 166, 166) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 0, Color = Color.FromArgb(128, 128, 128) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.34998626667073579", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(89, 89, 89) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.249977111117893", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(64, 64, 64) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.14999847407452621", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(38, 38, 38) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("4.9989318521683403E-2", NumberStyles.Any), ThemeColorID = 1, Color = Color.FromArgb(13, 13, 13) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-9.9978637043366805E-2", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(221, 217, 196) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(196, 189, 151) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(148, 138, 84) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.749992370372631", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(73, 69, 41) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.89999084444715716", NumberStyles.Any), ThemeColorID = 2, Color = Color.FromArgb(29, 27, 16) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(197, 217, 241) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(141, 180, 226) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(83, 141, 213) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(22, 54, 92) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 3, Color = Color.FromArgb(15, 36, 62) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(220, 230, 241) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(184, 204, 228) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(149, 179, 215) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(54, 96, 146) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 4, Color = Color.FromArgb(36, 64, 98) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(235, 241, 222) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(216, 228, 188) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(196, 215, 155) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(118, 147, 60) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 6, Color = Color.FromArgb(79, 98, 40) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(218, 238, 243) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(183, 222, 232) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(146, 205, 220) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(49, 134, 155) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 8, Color = Color.FromArgb(33, 89, 103) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(253, 233, 217) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(252, 213, 180) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(250, 191, 143) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(226, 107, 10) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 9, Color = Color.FromArgb(151, 71, 6) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(228, 223, 236) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(204, 192, 218) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(177, 160, 199) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(96, 73, 122) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 7, Color = Color.FromArgb(64, 49, 81) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.79998168889431442", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(242, 220, 219) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.59999389629810485", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(230, 184, 183) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("0.39997558519241921", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(218, 150, 148) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.249977111117893", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(150, 54, 52) });
                _colorConstants.Add(new StyleColorConstants() { TINT = decimal.Parse("-0.499984740745262", NumberStyles.Any), ThemeColorID = 5, Color = Color.FromArgb(99, 37, 35) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Maps the style attribute to CellBorderStyle case-insensitively by lower-casing it first.
        /// A missing attribute becomes the empty string so that ToLower has a value to work on. The
        /// empty string, "none" and any unrecognised name all give None, while "double" maps to
        /// DoubleThin.
        /// </summary>
        private CellBorderStyle ParseBorderStyle(XAttribute Style)
        {
            CellBorderStyle ReturnValue = CellBorderStyle.None;
            string StyleValue = null;

            try
            {
                if(Style == null){
                    StyleValue = "";
                }else{
                StyleValue = Style.Value;
                }
                switch (StyleValue.ToLower())
                {
                    case "": break;
                    case "none": break;
                    case "hair": ReturnValue = CellBorderStyle.Hair; break;
                    case "dotted": ReturnValue = CellBorderStyle.Dotted; break;
                    case "dashdotdot": ReturnValue = CellBorderStyle.DashDotDot; break;
                    case "dashdot": ReturnValue = CellBorderStyle.DashDot; break;
                    case "dashed": ReturnValue = CellBorderStyle.Dashed; break;
                    case "thin": ReturnValue = CellBorderStyle.Thin; break;
                    case "mediumdashdotdot": ReturnValue = CellBorderStyle.MediumDashDotDot; break;
                    case "slantdashdot": ReturnValue = CellBorderStyle.SlantDashDot; break;
                    case "mediumdashdot": ReturnValue = CellBorderStyle.MediumDashDot; break;
                    case "mediumdashed": ReturnValue = CellBorderStyle.MediumDashed; break;
                    case "medium": ReturnValue = CellBorderStyle.Medium; break;
                    case "thick": ReturnValue = CellBorderStyle.Thick; break;
                    case "double": ReturnValue = CellBorderStyle.DoubleThin; break;                    
                    default: ReturnValue = CellBorderStyle.None; break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ReturnValue;
        }


        /// <summary>
        /// Resolves a colour from the three attributes with a fixed priority: rgb wins over
        /// everything, then tint together with theme, then theme alone, and black when none is
        /// present. Callers pass null for each attribute the element lacks.
        /// </summary>
        private Color ParseColorAttributes(XAttribute theme, XAttribute tint, XAttribute rgb)
        {
            Color ReturnValue = Color.FromArgb(0, 0, 0);
            decimal? ColorTINT = null;
            int ColorIndex = -1;
            StyleColorConstants assocColor;
            try
            {
                if (rgb != null)
                {
                    // A value longer than six characters keeps only its last six, so "FFAABBCC"
                    // becomes "AABBCC" and its leading pair is dropped. The trimmed value is
                    // written back into the attribute, which changes the loaded XML tree. A value
                    // of six characters or fewer goes to FromHtml untrimmed.
                    if (rgb.Value.Trim().Length > 6)
                    {
                        rgb.Value = rgb.Value.Trim();
                        rgb.Value = rgb.Value.Substring(rgb.Value.Length - 6);
                    }
                   
                    ReturnValue = ColorTranslator.FromHtml("#" + rgb.Value);
                }
                else if (tint != null)
                {
                    // The tint branch needs the theme attribute as well, because every search
                    // below converts theme.Value; a tint without a theme raises an exception,
                    // which the catch rethrows.
                    ColorTINT = decimal.Parse(tint.Value, NumberStyles.Any);
                    ColorIndex = _colorConstants.FindIndex(delegate(StyleColorConstants item) { return item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT == ColorTINT; });
                    if (ColorIndex < 0)
                    {
                        // The second attempt takes the theme's tinted row whose tint is nearest.
                        ColorIndex = _colorConstants.FindIndex(delegate(StyleColorConstants item)
                        {
                            // Worked example: theme 0 with tint -0.2 has no exact row. Its tinted
                            // rows lie at distances of about 0.150, 0.050002, 0.049977, 0.150 and
                            // 0.300, so the -0.249977 row with colour (191,191,191) is taken. On
                            // equal distances FindIndex keeps the earlier row. The inner Min runs
                            // only for rows that already pass the theme and non-null tint tests,
                            // so a theme with no tinted rows never reaches it.
                            return item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT != null && Math.Abs(item.TINT.Value - ColorTINT.Value) == _colorConstants.Where(delegate(StyleColorConstants other) { return other.ThemeColorID == item.ThemeColorID && other.TINT != null; }).Min(delegate(StyleColorConstants other) { return Math.Abs(other.TINT.Value - ColorTINT.Value); });
                        });
                    }
                    // This last fallback takes the theme's first row, which is its untinted one
                    // because those come first in the table; it serves theme 10, which has no
                    // tinted rows.
                    if (ColorIndex < 0)
                    {
                        ColorIndex = _colorConstants.FindIndex(delegate(StyleColorConstants item)
                        {
                            return item.ThemeColorID == Convert.ToInt32(theme.Value);
                        });
                    }
                    // If the theme ID has no row at all, ColorIndex is still -1 here and the list
                    // indexer throws ArgumentOutOfRangeException.
                    ReturnValue = _colorConstants[ColorIndex].Color;
                }
                else if (theme != null)
                {
                    // Only the untinted row counts here. Unlike the tint branch, an unknown theme
                    // ID gives black rather than an exception, although a non-numeric theme still
                    // makes Convert.ToInt32 throw.
                    assocColor = _colorConstants.Find(delegate(StyleColorConstants item)
                            {
                                return item.ThemeColorID == Convert.ToInt32(theme.Value) && item.TINT == null;
                            });
                    if (assocColor != null)
                    {
                        ReturnValue = assocColor.Color;
                    }
                    else
                    {
                        ReturnValue = Color.FromArgb(0, 0, 0);
                    }
                }
                else
                {
                    ReturnValue = Color.FromArgb(0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ReturnValue;
        }

        /// <summary>
        /// Visits the tree depth first. Each recognised element is parsed in place and sets
        /// ProcessMembers, which stops recursion into that element's children; any other element is
        /// treated as a container whose children are visited in order. Because entries are appended
        /// as elements are met, the n-th font, fill or border in the document ends up at index n of
        /// its list. Name checks differ in case handling: numFmt and cellXfs must match exactly,
        /// while the others are lower-cased first.
        /// </summary>
        private void ParseData(XElement Element)
        {
            Boolean ProcessMembers = false;
            // Lower-case pattern names that are treated as decorated fills rather than as plain
            // none or solid fills; the list is rebuilt on every recursive call.
            List<string> GradientFillPatternTypes = new List<string>() { "gray125", "darkgray", "mediumgray", "lightgray", "gray0625", "darkhorizontal", "darkvertical", "darkdown", "darkup", "darkgrid", "darktrellis", "lighthorizontal", "lightvertical", "lightdown", "lightup", "lightgrid", "lighttrellis" };
            try
            {
                // Both attributes are required: reading Value on a missing one throws, and a
                // non-numeric numFmtId makes Convert.ToInt32 throw.
                if (Element.Name.LocalName == "numFmt")
                {
                    ProcessMembers = true;
                    _numberFormats.Add(new StyleNumberFormat() { ID = Convert.ToInt32(Element.Attribute("numFmtId").Value), FormatCode = Element.Attribute("formatCode").Value });
                }

                // Because the dxfs branch sets ProcessMembers, font, fill and border elements
                // nested inside it are never added to these lists.
                if (Element.Name.LocalName.ToLower() == "font")
                {
                    ProcessMembers = true;

                    // The new font is appended before its children are read, and every child
                    // writes to the last list entry, so the font exists by the time any property
                    // is set.
                    _fonts.Add(new Font());

                    foreach (XElement FontElement in Element.Elements())
                    {
                        if (FontElement.Name.LocalName.ToLower() == "sz")
                        {
                            // The size is rounded to a whole number, so a fractional size such as
                            // "10.5" becomes 10 (halves go to the even number).
                            _fonts[_fonts.Count - 1].Size = Convert.ToInt32(Convert.ToDecimal(FontElement.Attribute("val").Value, new CultureInfo("en-US")));
                        }

                        if (FontElement.Name.LocalName.ToLower() == "color")
                        {
                            // A font without a color child keeps whatever colour Font starts with.
                            XAttribute ThemeAttribute = FontElement.Attribute("theme");
                            XAttribute TintAttribute = FontElement.Attribute("tint");
                            XAttribute RGBAttribute = FontElement.Attribute("rgb");

                            _fonts[_fonts.Count - 1].Color = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                        }

                        if (FontElement.Name.LocalName.ToLower() == "name")
                        {
                            _fonts[_fonts.Count - 1].Name = FontElement.Attribute("val").Value;
                        }

                        // These flags are set by the presence of the child alone, because no val
                        // attribute on b, i, u or strike is read; for example, a b element with
                        // val "0" still marks the font bold.
                        if (FontElement.Name.LocalName.ToLower() == "b")
                        {
                            _fonts[_fonts.Count - 1].Bold = true;
                        }

                        if (FontElement.Name.LocalName.ToLower() == "i")
                        {
                            _fonts[_fonts.Count - 1].Italic = true;
                        }

                        if (FontElement.Name.LocalName.ToLower() == "u")
                        {
                            _fonts[_fonts.Count - 1].Underline = true;
                        }

                        if (FontElement.Name.LocalName.ToLower() == "strike")
                        {
                            _fonts[_fonts.Count - 1].Strikethrough = true;
                        }

                        // vertAlign is matched twice, once for each value; baseline or any other
                        // value leaves both flags unset.
                        if (FontElement.Name.LocalName.ToLower() == "vertalign")
                        {
                            if (FontElement.Attribute("val").Value.ToLower() == "subscript")
                            {
                                _fonts[_fonts.Count - 1].Subscript = true;
                            }
                        }

                        if (FontElement.Name.LocalName.ToLower() == "vertalign")
                        {
                            if (FontElement.Attribute("val").Value.ToLower() == "superscript")
                            {
                                _fonts[_fonts.Count - 1].Superscript = true;
                            }
                        }
                    }
                }

                if (Element.Name.LocalName.ToLower() == "fill")
                {
                    ProcessMembers = true;
                    _fills.Add(new CellFill());

                    XElement PatternFill = null;
                    // Only the first child of the fill decides its kind: patternFill and
                    // gradientFill are handled below, and anything else leaves the new CellFill at
                    // its initial values. A fill with no children makes the [0] index throw.
                    PatternFill = Element.Elements().ToArray()[0];

                    if (PatternFill != null)
                    {
                        if (PatternFill.Name.LocalName.ToLower() == "patternfill")
                        {
                            string PatternType = null;
                            XAttribute PatternTypeAttribute = PatternFill.Attribute("patternType");
                            PatternType = PatternTypeAttribute == null ? null : PatternTypeAttribute.Value;

                            //If the Pattern Type is null Then as part of the documented specification for Excel the default type is "none", unless the PatternFill has child elements then it is "solid".
                            if (PatternTypeAttribute == null)
                            {
                                if (PatternFill.HasElements)
                                {
                                    PatternType = "solid";
                                }
                                else
                                {
                                    PatternType = "none";
                                }
                            }

                            // A patternType other than none, solid or one of the listed decoration
                            // names leaves FillingType as CellFill set it.
                            if (PatternType.ToLower() == "none")
                            {
                                _fills[_fills.Count - 1].FillingType = CellFillType.None;
                            }

                            if (PatternType.ToLower() == "solid")
                            {
                                _fills[_fills.Count - 1].FillingType = CellFillType.Solid;

                                foreach (XElement element in PatternFill.Elements())
                                {
                                    // fgColor and bgColor both write BackColorOne, so whichever
                                    // comes later in the element wins; a colour given by an
                                    // indexed attribute is skipped and leaves the earlier value in
                                    // place.
                                    if (element.Name.LocalName.ToLower() == "fgcolor" || element.Name.LocalName.ToLower() == "bgcolor")
                                    {
                                        if (element.Attribute("indexed") == null)
                                        {
                                            XAttribute ThemeAttribute = element.Attribute("theme");
                                            XAttribute TintAttribute = element.Attribute("tint");
                                            XAttribute RGBAttribute = element.Attribute("rgb");

                                            _fills[_fills.Count - 1].BackColorOne = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                        }
                                    }
                                }
                            }

                            //We also get into the pattern fill section for actual Gradient fills only meant to reflect the Gradient fills look.. not to be calculated.
                            Boolean GradientReflectionFill = false;
                            // Worked example: patternType "darkGrid" lower-cases to "darkgrid",
                            // which is in the list, so DecorationType becomes DarkGrid and the
                            // colours are then read below.
                            if (GradientFillPatternTypes.Exists(delegate(string item) { return item == PatternType.ToLower(); }))
                            {
                                GradientReflectionFill = true;
                            }

                            if (GradientReflectionFill)
                            {
                                switch (PatternType.ToLower())
                                {
                                    case "gray125": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.Gray125; break;
                                    case "darkgray": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkGray; break;
                                    case "mediumgray": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.MediumGray; break;
                                    case "lightgray": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightGray; break;
                                    case "gray0625": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.Gray0625; break;
                                    case "darkhorizontal": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkHorizontal; break;
                                    case "darkvertical": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkVertical; break;
                                    case "darkdown": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkDown; break;
                                    case "darkup": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkUp; break;
                                    case "darkgrid": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkGrid; break;
                                    case "darktrellis": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.DarkTrellis; break;
                                    case "lighthorizontal": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightHorizontal; break;
                                    case "lightvertical": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightVertical; break;
                                    case "lightdown": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightDown; break;
                                    case "lightup": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightUp; break;
                                    case "lightgrid": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightGrid; break;
                                    case "lighttrellis": _fills[_fills.Count - 1].DecorationType = CellFillDecorationType.LightTrellis; break;
                                }
                                XAttribute ThemeAttribute = null;
                                XAttribute TintAttribute = null;
                                XAttribute RGBAttribute = null;
                                foreach (XElement element in PatternFill.Elements())
                                {
                                    // For a decorated fill, bgColor is the base colour: an indexed
                                    // one turns the fill off and sets it to white, and any other
                                    // makes the fill solid with the parsed colour.
                                    if (element.Name.LocalName.ToLower() == "bgcolor")
                                    {
                                        if (element.Attribute("indexed") != null)
                                        {
                                            _fills[_fills.Count - 1].FillingType = CellFillType.None;
                                            _fills[_fills.Count - 1].BackColorOne = Color.FromArgb(255, 255, 255);
                                        }
                                        else
                                        {
                                            ThemeAttribute = element.Attribute("theme");
                                            TintAttribute = element.Attribute("tint");
                                            RGBAttribute = element.Attribute("rgb");
                                            _fills[_fills.Count - 1].FillingType = CellFillType.Solid;
                                            _fills[_fills.Count - 1].BackColorOne = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                        }
                                    }
                                    // fgColor becomes the pattern colour. Unlike bgColor, it is
                                    // not checked for an indexed attribute, so an fgColor with no
                                    // theme, tint or rgb resolves to black.
                                    if (element.Name.LocalName.ToLower() == "fgcolor")
                                    {
                                        ThemeAttribute = element.Attribute("theme");
                                        TintAttribute = element.Attribute("tint");
                                        RGBAttribute = element.Attribute("rgb");
                                        _fills[_fills.Count - 1].OverColorDecoration = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                    }
                                }

                            }
                        }
                    }

                    if (PatternFill != null)
                    {
                        if (PatternFill.Name.LocalName.ToLower() == "gradientfill")
                        {
                            Boolean ColorReverse = false;

                            XAttribute DegreeAttribute = PatternFill.Attribute("degree");
                            XAttribute GradientTypeAttribute = PatternFill.Attribute("type");
                            XAttribute GradientLeftAttribute = PatternFill.Attribute("left");
                            XAttribute GradientRightAttribute = PatternFill.Attribute("right");
                            XAttribute GradientTopAttribute = PatternFill.Attribute("top");
                            XAttribute GradientBottomAttribute = PatternFill.Attribute("bottom");
                            // ParseGradientFillType also reports through ColorReverse whether the
                            // gradient runs the opposite way; that is applied only after all the
                            // stops are read.
                            _fills[_fills.Count - 1].FillingType = ParseGradientFillType(DegreeAttribute, GradientTypeAttribute, GradientLeftAttribute, GradientRightAttribute, GradientTopAttribute, GradientBottomAttribute, out ColorReverse);

                            Boolean MiddleColorRecorded = false;
                            foreach (XElement element in PatternFill.Elements())
                            {
                                // Each child of the gradientFill is expected to be a stop whose
                                // first child is its colour; a stop with no children makes the [0]
                                // index throw.
                                XElement GradientElement = element.Elements().ToArray()[0];

                                if (GradientElement != null)
                                {
                                    if (GradientElement.Name.LocalName.ToLower() == "color")
                                    {


                                        XAttribute ThemeAttribute = GradientElement.Attribute("theme");
                                        XAttribute TintAttribute = GradientElement.Attribute("tint");
                                        XAttribute RGBAttribute = GradientElement.Attribute("rgb");

                                        double ColorPosition = 0;

                                        // TryParse allows only a decimal point, so a value it
                                        // cannot read leaves ColorPosition at 0 and the stop is
                                        // treated as the start colour. A missing position
                                        // attribute throws on .Value.
                                        double.TryParse(element.Attribute("position").Value, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out ColorPosition);

                                        // Only positions of exactly 0, 0.5 and 1 are used, so a
                                        // stop at 0.3 is ignored. Stops at 0, 0.5 and 1 fill
                                        // BackColorOne, BackColorTwo and BackColorThree and set
                                        // BackColorThreeUsed; stops at 0 and 1 fill BackColorOne
                                        // and BackColorTwo and clear it.
                                        if (element.Name.LocalName.ToLower() == "stop")
                                        {
                                            if (ColorPosition == 0)
                                            {
                                                _fills[_fills.Count - 1].BackColorOne = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                            }

                                            ///For * gradient Fills that provide a specific middle color or 3 * item gradient fill.. 
                                            if (ColorPosition == 0.5)
                                            {
                                                _fills[_fills.Count - 1].BackColorTwo = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                                MiddleColorRecorded = true;
                                            }

                                            //Prevent the 'end color' from recording in place of the middle color.
                                            if (ColorPosition == 1 && !MiddleColorRecorded)
                                            {
                                                // This depends on stop order. If the stop at 1 comes
                                                // before the stop at 0.5, the end colour lands in
                                                // BackColorTwo first and is then overwritten by the
                                                // middle colour, leaving BackColorThreeUsed false.
                                                _fills[_fills.Count - 1].BackColorTwo = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                                _fills[_fills.Count - 1].BackColorThreeUsed = false;
                                            }
                                            else
                                            {
                                                if (ColorPosition == 1)
                                                {
                                                    _fills[_fills.Count - 1].BackColorThree = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                                    _fills[_fills.Count - 1].BackColorThreeUsed = true;
                                                }
                                            }

                                        }
                                    }
                                }
                            }

                            // Reversing swaps the first colour with the last colour in use, which
                            // is BackColorThree when it holds the end colour and BackColorTwo
                            // otherwise; a middle colour stays where it is.
                            if (ColorReverse)
                            {
                                Color? t = null;
                                if (_fills[_fills.Count - 1].BackColorThreeUsed)
                                {
                                    t = _fills[_fills.Count - 1].BackColorThree;
                                    _fills[_fills.Count - 1].BackColorThree = _fills[_fills.Count - 1].BackColorOne;
                                    _fills[_fills.Count - 1].BackColorOne = t.Value;
                                }
                                else
                                {
                                    t = _fills[_fills.Count - 1].BackColorTwo;
                                    _fills[_fills.Count - 1].BackColorTwo = _fills[_fills.Count - 1].BackColorOne;
                                    _fills[_fills.Count - 1].BackColorOne = t.Value;
                                }
                            }
                        }
                    }
                }

                if (Element.Name.LocalName.ToLower() == "border")
                {

                    ProcessMembers = true;
                    // Four sides are always allocated, so a border element with only some children
                    // still yields a full array. The switch below compares names case-sensitively,
                    // and it ignores diagonal and any other children.
                    _borders.Add(new CellBorder[] { new CellBorder(), new CellBorder(), new CellBorder(), new CellBorder() });

                    foreach (XElement element in Element.Elements())
                    {
                        XAttribute ThemeAttribute = null;
                        XAttribute TintAttribute = null;
                        XAttribute RGBAttribute = null;
                        int BorderIndex = -1;
                        switch (element.Name.LocalName)
                        {
                            case "left": BorderIndex = (int)CellBorderLocation.Left; break;
                            case "top": BorderIndex = (int)CellBorderLocation.Top; break;
                            case "right": BorderIndex = (int)CellBorderLocation.Right; break;
                            case "bottom": BorderIndex = (int)CellBorderLocation.Bottom; break;
                        }
                        // A side without a style attribute keeps its default CellBorder, and a
                        // side whose style resolves to None skips its colour.
                        if (BorderIndex > -1)
                        {
                            if (element.Attribute("style") != null)
                            {
                                _borders[_borders.Count - 1][BorderIndex].Style = ParseBorderStyle(element.Attribute("style"));

                                if (_borders[_borders.Count - 1][BorderIndex].Style != CellBorderStyle.None)
                                {
                                    foreach (XElement ColorElement in element.Elements())
                                    {
                                        if (ColorElement.Name.LocalName == "color")
                                        {
                                            // Indexed and auto colours are not resolved and become
                                            // black; if a side has several color children, the
                                            // last one wins.
                                            if (ColorElement.Attribute("indexed") != null || ColorElement.Attribute("auto") != null)
                                            {
                                                _borders[_borders.Count - 1][BorderIndex].Color = Color.FromArgb(0, 0, 0);
                                            }
                                            else
                                            {
                                                ThemeAttribute = ColorElement.Attribute("theme");
                                                TintAttribute = ColorElement.Attribute("tint");
                                                RGBAttribute = ColorElement.Attribute("rgb");
                                                _borders[_borders.Count - 1][BorderIndex].Color = ParseColorAttributes(ThemeAttribute, TintAttribute, RGBAttribute);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (Element.Name.LocalName == "cellXfs")
                {
                    ProcessMembers = true;

                    foreach (XElement el in Element.Elements())
                    {
                        // Each xf child becomes a StyleItem built from that element.
                        _styleItems.Add(new StyleItem(el));

                        if (_styleItems[_styleItems.Count - 1].ApplyNumberFormat)
                        {
                            // A number format ID that a cell format uses but that is not in the
                            // list yet is added as a bare entry. The entry stays only if its
                            // FormatCode is non-empty right after it is built with just the ID
                            // set; otherwise it is removed at once. Declared formats are
                            // recognised here only if the numFmt elements were met earlier in the
                            // document, because they must already be in the list.
                            if (!_numberFormats.Exists(delegate(StyleNumberFormat item) { return item.ID == _styleItems[_styleItems.Count - 1].NumberFormatID; }))
                            {
                                _numberFormats.Add(new StyleNumberFormat() { ID = _styleItems[_styleItems.Count - 1].NumberFormatID });
                                if (string.IsNullOrEmpty(_numberFormats[_numberFormats.Count - 1].FormatCode))
                                {
                                    _numberFormats.RemoveAt(_numberFormats.Count - 1);
                                }
                            }
                        }
                    }
                }
                // Each dxf child gets a fresh StyleConditionalFormatting, which is appended first
                // and then parses itself. An empty dxfs still sets ProcessMembers, so nothing
                // below it is visited.
                if (Element.Name.LocalName.ToLower() == "dxfs")
                {
                    ProcessMembers = true;
                    if (Element.HasElements)
                    {
                        foreach (XElement el in Element.Elements())
                        {

                            _conditionalFormats.Add(new StyleConditionalFormatting());

                            _conditionalFormats[_conditionalFormats.Count - 1].Parse(el);
                        }
                    }
                }
                // Recursion happens only for elements that matched none of the branches above, so
                // the root and wrapper elements are walked while matched elements are not.
                if (Element.HasElements && !ProcessMembers)
                {
                    foreach (XElement el in Element.Elements())
                    {
                        ParseData(el);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Turns gradientFill attributes into a CellFillType. When the type is "path", the four
        /// edge values decide the result; for any other type the degree decides it. Missing numeric
        /// attributes count as 0, and ColorReverse stays false unless a degree case sets it.
        /// </summary>
        private CellFillType ParseGradientFillType(XAttribute degree, XAttribute gradientType, XAttribute gradientLeft, XAttribute gradientRight, XAttribute gradientTop, XAttribute gradientBottom, out bool ColorReverse)
        {
            CellFillType ReturnValue = CellFillType.Horizontal;
            int FillAngle = 0;
            String GradientTypeAttributeValue = null;
            double GradientLeftAttributeValue = 0;
            double GradientRightAttributeValue = 0;
            double GradientTopAttributeValue = 0;
            double GradientBottomAttributeValue = 0;
            try
            {
                ColorReverse = false;
                if (degree != null)
                {
                    // Convert.ToInt32 on a string accepts only whole numbers, so a degree such as
                    // "22.5" throws FormatException.
                    FillAngle = Convert.ToInt32(degree.Value);
                }
                if (gradientType != null)
                {
                    GradientTypeAttributeValue = gradientType.Value.Trim().ToLower();
                }
                else
                {
                    GradientTypeAttributeValue = "";

                }

                if (gradientLeft != null)
                {
                    GradientLeftAttributeValue = Convert.ToDouble(gradientLeft.Value.Trim(), new CultureInfo("en-US"));
                }
                if (gradientRight != null)
                {
                    GradientRightAttributeValue = Convert.ToDouble(gradientRight.Value.Trim(), new CultureInfo("en-US"));
                }
                if (gradientTop != null)
                {
                    GradientTopAttributeValue = Convert.ToDouble(gradientTop.Value.Trim(), new CultureInfo("en-US"));
                }
                if (gradientBottom != null)
                {
                    GradientBottomAttributeValue = Convert.ToDouble(gradientBottom.Value.Trim(), new CultureInfo("en-US"));
                }
                if (GradientTypeAttributeValue == "path")
                {
                    // The five patterns are mutually exclusive, so at most one assignment runs,
                    // and any other mix of edges keeps Horizontal. For example, a path gradient
                    // with no edge attributes has all four at 0 and gives FromConnerTopLeft.
                    if (GradientLeftAttributeValue == 0.5 && GradientRightAttributeValue == 0.5 && GradientTopAttributeValue == 0.5 && GradientBottomAttributeValue == 0.5)
                    {
                        ReturnValue = CellFillType.FromCenter;
                    }
                    if (GradientLeftAttributeValue == 1 && GradientRightAttributeValue == 1 && GradientTopAttributeValue == 1 && GradientBottomAttributeValue == 1)
                    {
                        ReturnValue = CellFillType.FromConnerBottomRight;
                    }
                    if (GradientLeftAttributeValue == 0 && GradientRightAttributeValue == 0 && GradientTopAttributeValue == 1 && GradientBottomAttributeValue == 1)
                    {
                        ReturnValue = CellFillType.FromConnerBottomLeft;
                    }
                    if (GradientLeftAttributeValue == 1 && GradientRightAttributeValue == 1 && GradientTopAttributeValue == 0 && GradientBottomAttributeValue == 0)
                    {
                        ReturnValue = CellFillType.FromConnerTopRight;
                    }
                    if (GradientLeftAttributeValue == 0 && GradientRightAttributeValue == 0 && GradientTopAttributeValue == 0 && GradientBottomAttributeValue == 0)
                    {
                        ReturnValue = CellFillType.FromConnerTopLeft;
                    }

                }
                else
                {
                    // Each direction comes as a pair of angles 180 degrees apart that share a fill
                    // type and differ in ColorReverse; for example, 45 gives DiagonalUp and 225
                    // gives DiagonalUp reversed. A missing degree counts as 0 and so gives
                    // Vertical. Any angle not listed, such as 30, falls to default and gives
                    // Horizontal reversed, the same as 270.
                    switch (FillAngle)
                    {
                        case 0:
                            ColorReverse = false;
                            ReturnValue = CellFillType.Vertical;
                            break;
                        case 180:
                            ColorReverse = true;
                            ReturnValue = CellFillType.Vertical;
                            break;
                        case 45:
                            ColorReverse = false;
                            ReturnValue = CellFillType.DiagonalUp;
                            break;
                        case 225:
                            ColorReverse = true;
                            ReturnValue = CellFillType.DiagonalUp;
                            break;
                        case 135:
                            ColorReverse = false;
                            ReturnValue = CellFillType.DiagonalDown;
                            break;
                        case 315:
                            ColorReverse = true;
                            ReturnValue = CellFillType.DiagonalDown;
                            break;
                        case 90:
                            ColorReverse = false;
                            ReturnValue = CellFillType.Horizontal;
                            break;
                        case 270:
                        default:
                            ColorReverse = true;
                            ReturnValue = CellFillType.Horizontal;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ReturnValue;
        }

        #endregion
    }
}
