/*
 * Builds and holds the list of cell fills that is written as the fills element of a spreadsheet
 * styles part through XmlSerializer. The constructor seeds two fixed pattern entries. AddFill then
 * turns a CellFill into a pattern or gradient Fill, using a private builder chosen by FillingType.
 * It reuses an entry already in the list that compares equal, or appends a new one, and returns
 * the entry's index. Count is read from the list on every get, so it tracks each addition, and
 * Dispose disposes every held Fill once.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Fills
{
    /// <summary>
    /// Serializable, together with the Xml attributes on the members, shapes what XmlSerializer
    /// writes; members marked XmlIgnore stay out of the output.
    /// </summary>
    [Serializable()]
    public class Fills : IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that a repeated call skips disposing the fills again;
        /// exposed read-only through IsDisposed.
        /// </summary>
        private bool _isDisposed = false;
        /// <summary>
        /// Backing list for both the fill elements and the count attribute; an entry's position in
        /// this list is the value AddFill returns for it.
        /// </summary>
        private List<Fill> _fill = null;

        public Fills()
        {
            _fill = new List<Fill>();

            // These two entries always take indexes 0 and 1, so the first fill AddFill appends
            // lands at index 2, unless it compares equal to one of them and gets 0 or 1 back.
            _fill.Add(new Fill
            {
                PatternFillSpecified = true,
                PatternFill = new PatternFill
                {
                    BgColorSpecified = false,
                    FgColorSpecified = false,
                    PatternType = "none"
                }
            });

            // The second fixed entry is a gray125 pattern with neither color written; like the
            // first, it takes part in AddFill's equality lookup.
            _fill.Add(new Fill
            {
                PatternFillSpecified = true,
                PatternFill = new PatternFill
                {
                    BgColorSpecified = false,
                    FgColorSpecified = false,
                    PatternType = "gray125"
                }
            });
        }

        /// <summary>
        /// Written as the count attribute; the getter always mirrors the list size, for example 2
        /// straight after construction and 3 after one new fill is appended.
        /// </summary>
        [XmlAttribute("count")]
        public int Count
        {
            get { return _fill.Count; }
            // The setter is empty because XmlSerializer only writes public properties that have
            // both accessors; any value assigned is discarded, so the count stays tied to the
            // list.
            set { }
        }

        /// <summary>
        /// Each Fill is written as its own fill element directly at this level rather than inside a
        /// wrapper element. The setter replaces the whole list, and Count, AddFill and Dispose then
        /// work on the new one.
        /// </summary>
        [XmlElement("fill")]
        public List<Fill> Fill
        {
            get { return _fill; }
            set { _fill = value; }
        }

        /// <summary>
        /// Kept out of the XML so that disposal state is never serialized with the styles.
        /// </summary>
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Converts a CellFill into a Fill and returns its index in the list. Two calls whose
        /// CellFills build Fills that are equal by Fill.Equals return the same index, so the list
        /// gains one entry for both. An exception from a builder is rethrown to the caller and
        /// nothing is added to the list.
        /// </summary>
        internal int AddFill(CellFill fill)
        {
            int returnValue;

            Fill currentFill;

            returnValue = -1;
            currentFill = null;

            try
            {
                // This default object survives only for the None case without a decoration and for
                // a FillingType not listed in the switch; every other case replaces it with the
                // builder's result.
                currentFill = new Fill();

                switch (fill.FillingType)
                {
                    case CellFillType.None:
                        // No fill type but a decoration: the cell gets a pattern drawn in the
                        // decoration color over a fixed indexed background, built by
                        // AddDecoration.
                        if (fill.DecorationType != CellFillDecorationType.None)
                            currentFill = AddDecoration(fill, fill.DecorationType);
                        else
                        {
                            currentFill.PatternFillSpecified = true;
                            currentFill.PatternFill.PatternTypeSpecified = true;
                            // Lower-casing the enum name None gives the pattern type text none.
                            currentFill.PatternFill.PatternType = CellFillType.None.ToString().ToLower();
                        }
                        break;

                    case CellFillType.Solid:
                        // Solid also receives the decoration type, since a decoration turns the
                        // solid fill into a two-color pattern.
                        currentFill = AddSolidFill(fill, fill.DecorationType);
                        break;

                    // The four straight directions share AddGradientFillByDegree with different
                    // angles, while the center and corner cases build path gradients with their
                    // own edge values.
                    case CellFillType.DiagonalDown:
                        currentFill = AddGradientDiagonalDownFill(fill);
                        break;

                    case CellFillType.DiagonalUp:
                        currentFill = AddGradientDiagonalUpFill(fill);
                        break;

                    case CellFillType.FromCenter:
                        currentFill = AddGradientFromCenterFill(fill);
                        break;

                    case CellFillType.FromConnerBottomLeft:
                        currentFill = AddGradientFromCornerBottomLeftFill(fill);
                        break;

                    case CellFillType.FromConnerBottomRight:
                        currentFill = AddGradientFromCornerBottomRightFill(fill);
                        break;

                    case CellFillType.FromConnerTopLeft:
                        currentFill = AddGradientFromCornerTopLeftFill(fill);
                        break;

                    case CellFillType.FromConnerTopRight:
                        currentFill = AddGradientFromCornerTopRightFill(fill);
                        break;

                    case CellFillType.Horizontal:
                        currentFill = AddGradientHorizontalFill(fill);
                        break;

                    case CellFillType.Vertical:
                        currentFill = AddGradientVerticalFill(fill);
                        break;
                }

                // The search also covers the two seeded entries, so a plain none fill can resolve
                // to index 0 when Fill.Equals treats it as equal to the first entry.
                returnValue = _fill.FindIndex(item => item.Equals(currentFill));

                // Not found: the new fill is appended and its index is Count - 1, for example 2
                // for the first new fill after the two seeded ones. Found: the freshly built
                // duplicate is disposed and the existing entry's index is returned.
                if (returnValue == -1)
                {
                    _fill.Add(currentFill);
                    returnValue = _fill.Count - 1;
                }
                else
                    currentFill.Dispose();
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes each held Fill and flags the object so later calls return at once; the list
        /// itself stays assigned, so Fill and Count still answer after disposal.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Guards against a null list, which the public Fill setter allows.
                if (_fill != null)
                {
                    foreach (Fill fill in _fill)
                        fill.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Builds a pattern fill for a decoration when no cell fill type is set. The foreground is
        /// OverColorDecoration as an opaque ARGB hex string, the background is indexed color 65,
        /// and the pattern name comes from ParseDecorationType. BackColorOne is not read here.
        /// </summary>
        private Fill AddDecoration(CellFill Fill, CellFillDecorationType DecorationType)
        {
            Fill returnValue;

            string color;

            returnValue = null;
            color = null;

            try
            {
                returnValue = new Fill();

                // ARGB text is the fixed FF alpha prefix followed by two upper-case hex digits per
                // channel; for example R=255, G=0, B=128 gives FFFF0080.
                color = "FF" + Fill.OverColorDecoration.R.ToString("X2") + Fill.OverColorDecoration.G.ToString("X2") + Fill.OverColorDecoration.B.ToString("X2");

                returnValue.PatternFill.FgColorSpecified = true;
                returnValue.PatternFill.FgColor.Color = color;

                returnValue.PatternFill.BgColorSpecified = true;
                returnValue.PatternFill.BgColor.Indexed = 65;

                // AddFill calls this method only when DecorationType isn't None, so every listed
                // decoration maps to a named pattern here.
                returnValue.PatternFill.PatternType = ParseDecorationType(DecorationType);
                returnValue.PatternFill.PatternTypeSpecified = true;

                returnValue.PatternFillSpecified = true;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds either a plain solid fill or, when a decoration is set, a two-color pattern fill
        /// in which the decoration is drawn over BackColorOne.
        /// </summary>
        private Fill AddSolidFill(CellFill Fill, CellFillDecorationType DecorationType)
        {
            Fill returnValue;

            string backColorOne;
            string overColor;

            returnValue = null;

            backColorOne = null;
            overColor = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                // Computed on both paths but used only when a decoration is set.
                overColor = "FF" + Fill.OverColorDecoration.R.ToString("X2") + Fill.OverColorDecoration.G.ToString("X2") + Fill.OverColorDecoration.B.ToString("X2");

                // Plain solid: BackColorOne goes into the foreground because a solid pattern
                // paints with its foreground color; the background is the fixed indexed value 64.
                if (DecorationType == CellFillDecorationType.None)
                {
                    returnValue.PatternFill.FgColorSpecified = true;
                    returnValue.PatternFill.FgColor.Color = backColorOne;

                    returnValue.PatternFill.BgColorSpecified = true;
                    returnValue.PatternFill.BgColor.Indexed = 64;

                    returnValue.PatternFill.PatternType = "solid";
                    returnValue.PatternFill.PatternTypeSpecified = true;
                }
                else
                {
                    // Decorated: the decoration color draws the pattern over BackColorOne, both
                    // written as explicit ARGB; a LightGrid decoration, for example, yields the
                    // pattern type lightGrid.
                    returnValue.PatternFill.FgColorSpecified = true;
                    returnValue.PatternFill.FgColor.Color = overColor;

                    returnValue.PatternFill.BgColorSpecified = true;
                    returnValue.PatternFill.BgColor.Color = backColorOne;

                    returnValue.PatternFill.PatternType = ParseDecorationType(DecorationType);
                    returnValue.PatternFill.PatternTypeSpecified = true;
                }

                returnValue.PatternFillSpecified = true;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Linear gradient at 135 degrees, built by AddGradientFillByDegree with the two or three
        /// background colors.
        /// </summary>
        private Fill AddGradientDiagonalDownFill(CellFill Fill)
        {
            Fill returnValue;

            int degree;

            returnValue = null;

            degree = 135;

            try
            {
                returnValue = AddGradientFillByDegree(Fill, degree);
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Linear gradient at 45 degrees, built by AddGradientFillByDegree.
        /// </summary>
        private Fill AddGradientDiagonalUpFill(CellFill Fill)
        {
            Fill returnValue;

            int degree;

            returnValue = null;

            degree = 45;

            try
            {
                returnValue = AddGradientFillByDegree(Fill, degree);
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Path gradient from BackColorOne at position 0 to BackColorTwo at position 1. Left,
        /// right, top and bottom are all 0.5, which centers the path in the cell, and no degree is
        /// written because a path gradient takes no angle. BackColorThree is ignored.
        /// </summary>
        private Fill AddGradientFromCenterFill(CellFill Fill)
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                returnValue.GradientFill.TypeSpecified = true;
                returnValue.GradientFill.Type = "path";

                returnValue.GradientFill.LeftSpecified = true;
                returnValue.GradientFill.Left = 0.5;
                returnValue.GradientFill.RightSpecified = true;
                returnValue.GradientFill.Right = 0.5;
                returnValue.GradientFill.TopSpecified = true;
                returnValue.GradientFill.Top = 0.5;
                returnValue.GradientFill.BottomSpecified = true;
                returnValue.GradientFill.Bottom = 0.5;
                returnValue.GradientFill.DegreeSpecified = false;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Same two-stop path gradient, with top and bottom set to 1 while left, right and degree
        /// are left out of the XML.
        /// </summary>
        private Fill AddGradientFromCornerBottomLeftFill(CellFill Fill)
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                returnValue.GradientFill.TypeSpecified = true;
                returnValue.GradientFill.Type = "path";

                returnValue.GradientFill.TopSpecified = true;
                returnValue.GradientFill.Top = 1;
                returnValue.GradientFill.BottomSpecified = true;
                returnValue.GradientFill.Bottom = 1;
                returnValue.GradientFill.LeftSpecified = false;
                returnValue.GradientFill.RightSpecified = false;
                returnValue.GradientFill.DegreeSpecified = false;


            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Same two-stop path gradient, with all four edges set to 1 and no degree written.
        /// </summary>
        private Fill AddGradientFromCornerBottomRightFill(CellFill Fill)
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                returnValue.GradientFill.TypeSpecified = true;
                returnValue.GradientFill.Type = "path";

                returnValue.GradientFill.LeftSpecified = true;
                returnValue.GradientFill.Left = 1;
                returnValue.GradientFill.RightSpecified = true;
                returnValue.GradientFill.Right = 1;
                returnValue.GradientFill.TopSpecified = true;
                returnValue.GradientFill.Top = 1;
                returnValue.GradientFill.BottomSpecified = true;
                returnValue.GradientFill.Bottom = 1;
                returnValue.GradientFill.DegreeSpecified = false;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Same two-stop path gradient, but every edge value and the degree are left out, so only
        /// the path type and the two stops are written.
        /// </summary>
        private Fill AddGradientFromCornerTopLeftFill(CellFill Fill)
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                returnValue.GradientFill.TypeSpecified = true;
                returnValue.GradientFill.Type = "path";

                returnValue.GradientFill.DegreeSpecified = false;
                returnValue.GradientFill.TopSpecified = false;
                returnValue.GradientFill.BottomSpecified = false;
                returnValue.GradientFill.LeftSpecified = false;
                returnValue.GradientFill.RightSpecified = false;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Same two-stop path gradient, with left and right set to 1 while top, bottom and degree
        /// are left out.
        /// </summary>
        private Fill AddGradientFromCornerTopRightFill(CellFill Fill)
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                returnValue.GradientFill.TypeSpecified = true;
                returnValue.GradientFill.Type = "path";

                returnValue.GradientFill.LeftSpecified = true;
                returnValue.GradientFill.Left = 1;
                returnValue.GradientFill.RightSpecified = true;
                returnValue.GradientFill.Right = 1;
                returnValue.GradientFill.DegreeSpecified = false;
                returnValue.GradientFill.TopSpecified = false;
                returnValue.GradientFill.BottomSpecified = false;
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Linear gradient at 90 degrees, built by AddGradientFillByDegree.
        /// </summary>
        private Fill AddGradientHorizontalFill(CellFill Fill)
        {
            Fill returnValue;

            int degree;

            returnValue = null;

            degree = 90;

            try
            {
                returnValue = AddGradientFillByDegree(Fill, degree);
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Passes 0, which fails the Degree &gt; 0 test in AddGradientFillByDegree, so this
        /// gradient is written without any degree value.
        /// </summary>
        private Fill AddGradientVerticalFill(CellFill Fill)
        {
            Fill returnValue;

            int degree;

            returnValue = null;

            degree = 0;

            try
            {
                returnValue = AddGradientFillByDegree(Fill, degree);
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a linear gradient: BackColorOne at stop 0, BackColorTwo at stop 1, an angle when
        /// it is positive, and an optional third color. Type and edge values are left unspecified,
        /// so no path type is written.
        /// </summary>
        private Fill AddGradientFillByDegree(CellFill Fill, int Degree )
        {
            Fill returnValue;

            string backColorOne;
            string backColorTwo;
            string backColorThree;

            returnValue = null;

            backColorOne = null;
            backColorTwo = null;
            backColorThree = null;

            try
            {
                returnValue = new Fill();

                backColorOne = "FF" + Fill.BackColorOne.R.ToString("X2") + Fill.BackColorOne.G.ToString("X2") + Fill.BackColorOne.B.ToString("X2");
                backColorTwo = "FF" + Fill.BackColorTwo.R.ToString("X2") + Fill.BackColorTwo.G.ToString("X2") + Fill.BackColorTwo.B.ToString("X2");
                // Converted even when BackColorThreeUsed is false; in that case it is simply never
                // added as a stop.
                backColorThree = "FF" + Fill.BackColorThree.R.ToString("X2") + Fill.BackColorThree.G.ToString("X2") + Fill.BackColorThree.B.ToString("X2");

                returnValue.GradientFillSpecified = true;

                returnValue.GradientFill.Stop.Add(new Stop());
                returnValue.GradientFill.Stop.Add(new Stop());

                returnValue.GradientFill.Stop[0].Color.Color = backColorOne;
                returnValue.GradientFill.Stop[0].Position = 0;

                returnValue.GradientFill.Stop[1].Color.Color = backColorTwo;
                returnValue.GradientFill.Stop[1].Position = 1;

                // Only a positive angle is written; the 0 passed by AddGradientVerticalFill skips
                // this block and leaves the degree unset.
                if (Degree > 0)
                {
                    returnValue.GradientFill.DegreeSpecified = true;
                    returnValue.GradientFill.Degree = Degree;
                }

                returnValue.GradientFill.TypeSpecified = false;
                returnValue.GradientFill.TopSpecified = false;
                returnValue.GradientFill.BottomSpecified = false;
                returnValue.GradientFill.LeftSpecified = false;
                returnValue.GradientFill.RightSpecified = false;

                // With a third color the stops become 0, 0.5 and 1, for BackColorOne, BackColorTwo
                // and BackColorThree. The new stop takes position 1 and the middle stop moves to
                // 0.5. Stop[2] depends on the two stops added above, so this block has to stay
                // after them.
                if (Fill.BackColorThreeUsed)
                {
                    returnValue.GradientFill.Stop.Add(new Stop());
                    returnValue.GradientFill.Stop[2].Color.Color = backColorThree;
                    returnValue.GradientFill.Stop[2].Position = 1;
                    returnValue.GradientFill.Stop[1].Position = 0.5;
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }

        /// <summary>
        /// Maps each listed decoration to its pattern type name in lower camel case, for example
        /// DarkTrellis to darkTrellis. None, and any value not listed, leaves the starting null as
        /// the result.
        /// </summary>
        private string ParseDecorationType(CellFillDecorationType DecorationType)
        {
            string returnValue;

            returnValue = null;

            try
            {
                switch (DecorationType)
                {
                    case CellFillDecorationType.DarkDown:
                        returnValue = "darkDown";
                        break;
                    case CellFillDecorationType.DarkGray:
                        returnValue = "darkGray";
                        break;
                    case CellFillDecorationType.DarkGrid:
                        returnValue = "darkGrid";
                        break;
                    case CellFillDecorationType.DarkHorizontal:
                        returnValue = "darkHorizontal";
                        break;
                    case CellFillDecorationType.DarkTrellis:
                        returnValue = "darkTrellis";
                        break;
                    case CellFillDecorationType.DarkUp:
                        returnValue = "darkUp";
                        break;
                    case CellFillDecorationType.DarkVertical:
                        returnValue = "darkVertical";
                        break;
                    case CellFillDecorationType.Gray0625:
                        returnValue = "gray0625";
                        break;
                    case CellFillDecorationType.Gray125:
                        returnValue = "gray125";
                        break;
                    case CellFillDecorationType.LightDown:
                        returnValue = "lightDown";
                        break;
                    case CellFillDecorationType.LightGray:
                        returnValue = "lightGray";
                        break;
                    case CellFillDecorationType.LightGrid:
                        returnValue = "lightGrid";
                        break;
                    case CellFillDecorationType.LightHorizontal:
                        returnValue = "lightHorizontal";
                        break;
                    case CellFillDecorationType.LightTrellis:
                        returnValue = "lightTrellis";
                        break;
                    case CellFillDecorationType.LightUp:
                        returnValue = "lightUp";
                        break;
                    case CellFillDecorationType.LightVertical:
                        returnValue = "lightVertical";
                        break;
                    case CellFillDecorationType.MediumGray:
                        returnValue = "mediumGray";
                        break;
                    case CellFillDecorationType.None:
                        returnValue = null;
                        break;
                }
            }
            catch (Exception Err)
            {
                throw Err;
            }

            return returnValue;
        }
    }
}
