/*
 * Holds the corners of a merged block of cells on a sheet and turns them into a range reference in
 * A1 notation. The four coordinates are zero-based integers set freely through the properties, and
 * nothing checks their order or sign. Expression calls ParseCellName for the start and end corners
 * and joins the two names with a colon. ParseCellName splits each column into places of base 26
 * and asks GetLetterByPosition for one letter per place. Dispose only raises the IsDisposed flag.
 */
using System;

namespace MireRex.Library.Spread.Spreadsheet
{
    public class SheetMergedCell :IDisposable
    {
        #region ' private properties
        /// <summary>
        /// All corners default to zero, so a new instance reads as A1:A1 until its coordinates are
        /// set.
        /// </summary>
        private int _endColumn = 0;
        private int _endRow = 0;
        private bool _isDisposed = false;
        /// <summary>
        /// The sheet this merge belongs to; null until assigned, and only code inside this assembly
        /// can set it through OwnerSheet.
        /// </summary>
        private Sheet _parent = null;
        private int _startColumn = 0;
        private int _startRow = 0;
        #endregion

        #region " public properties "
        /// <summary>
        /// The end column is not compared with StartColumn, so a smaller value is written into the
        /// reference as given.
        /// </summary>
        public int EndColumn
        {
            get { return _endColumn; }
            set { _endColumn = value; }
        }

        public int EndRow
        {
            get { return _endRow; }
            set { _endRow = value; }
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        public int StartColumn
        {
            get { return _startColumn; }
            set { _startColumn = value; }
        }

        public int StartRow
        {
            get { return _startRow; }
            set { _startRow = value; }
        }

        internal Sheet OwnerSheet
        {
            get { return _parent; }
            set { _parent = value; }
        }

        #endregion

        #region ' IDisposable interface implemntaion 

        /// <summary>
        /// Nothing is released here: the first call suppresses finalization and sets the flag,
        /// later calls do nothing, and the coordinates stay readable afterwards.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }
        #endregion

        #region ' Private Methods

        /// <summary>
        /// Turns a zero-based row and column into a cell name, e.g. (0,0) gives "A1" and (0,27)
        /// gives "AB1". Up to four column letters are built. A leading place worth zero adds
        /// nothing because GetLetterByPosition returns an empty string for zero.
        /// </summary>
        private string ParseCellName(int RowID, int ColumnID)
        {
            string parsedCellName = null;
            decimal remindWholeNumber = 0;
            decimal remindWholeNumberAccumulated = 0;
            decimal remindWholeNumberAccumulated2 = 0;
            decimal remaindColumnID = 0;

            try
            {
                // Both indexes become one-based, so column 0 maps to A and row 0 prints as 1.
                RowID++;
                ColumnID++;
                remaindColumnID = ColumnID;

                // Columns 1 to 26 need a single letter; wider ones are split into places of base
                // 26 below.
                if (remaindColumnID > 26)
                {
                    // A column that is not a multiple of 26 ends in a letter from A to Y, so its
                    // last place is the plain remainder.
                    if (remaindColumnID % 26 > 0)
                    {
                        // The count of whole 26s gives the next place up: for column 28, 28/26
                        // gives 1, so the letters are A and then 28-26=2, which makes AB.
                        remindWholeNumber = Math.Truncate(remaindColumnID / 26);
                        if (remindWholeNumber > 26)
                        {
                            // The higher places are only filled past 26 at the place below. For
                            // 703: 703/26 gives 27, then (27-1)/26 gives 1, so the letters are 1,
                            // 27-26 and 703-702, which makes "AAA".
                            remindWholeNumberAccumulated = Math.Truncate((remindWholeNumber - 1) / 26);
                        }
                        // A fourth place is only taken once the place below it passes 26.
                        if (remindWholeNumberAccumulated > 26)
                        {
                            remindWholeNumberAccumulated2 = Math.Truncate(remindWholeNumberAccumulated / 26);
                        }

                        // Places worth zero add nothing, so for column 28 the first two calls
                        // return empty strings and no leading letters appear.
                        parsedCellName = GetLetterByPosition(remindWholeNumberAccumulated2);
                        parsedCellName = parsedCellName + GetLetterByPosition(remindWholeNumberAccumulated - (remindWholeNumberAccumulated2 * 26));
                        parsedCellName = parsedCellName + GetLetterByPosition(remindWholeNumber - (remindWholeNumberAccumulated * 26));
                        parsedCellName = parsedCellName + GetLetterByPosition(remaindColumnID - (remindWholeNumber * 26));

                    }
                    else
                    {
                        // For a multiple of 26 the last letter must be Z rather than a zero place,
                        // so one 26 is held back: for 52, (52-26)/26 gives 1, the last letter is
                        // 52-26=26, and the result is AZ.
                        remindWholeNumber = Math.Truncate((remaindColumnID - 26) / 26);

                        if (remindWholeNumber > 26)
                        {
                            remindWholeNumberAccumulated = Math.Truncate((remindWholeNumber - 1) / 26);
                        }
                        if (remindWholeNumberAccumulated > 26)
                        {
                            remindWholeNumberAccumulated2 = Math.Truncate(remindWholeNumberAccumulated / 26);
                        }

                        parsedCellName = GetLetterByPosition(remindWholeNumberAccumulated2);
                        parsedCellName = parsedCellName + GetLetterByPosition(remindWholeNumberAccumulated - (remindWholeNumberAccumulated2 * 26));
                        parsedCellName = parsedCellName + GetLetterByPosition(remindWholeNumber - (remindWholeNumberAccumulated * 26));
                        parsedCellName = parsedCellName + GetLetterByPosition(remaindColumnID - (remindWholeNumber * 26));
                    }
                }
                else
                {
                    // A value of 0 or below, as from a column index under 0, gives no letters,
                    // leaving only the row number.
                    parsedCellName = GetLetterByPosition(remaindColumnID);
                }

                // The one-based row number follows the letters, giving names such as A1.
                parsedCellName = parsedCellName + RowID;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return parsedCellName;
        }

        private string GetLetterByPosition(decimal Position)
        {
            string returnValue = null;
            long value = 0;
            try
            {
                // Every place reaching here is a whole number, because it comes from truncation or
                // from differences of whole numbers, so the conversion loses nothing.
                value = Convert.ToInt64(Position);
                switch (value)
                {
                    case 1:
                        returnValue = "A";
                        break;
                    case 2:
                        returnValue = "B";
                        break;
                    case 3:
                        returnValue = "C";
                        break;
                    case 4:
                        returnValue = "D";
                        break;
                    case 5:
                        returnValue = "E";
                        break;
                    case 6:
                        returnValue = "F";
                        break;
                    case 7:
                        returnValue = "G";
                        break;
                    case 8:
                        returnValue = "H";
                        break;
                    case 9:
                        returnValue = "I";
                        break;
                    case 10:
                        returnValue = "J";
                        break;
                    case 11:
                        returnValue = "K";
                        break;
                    case 12:
                        returnValue = "L";
                        break;
                    case 13:
                        returnValue = "M";
                        break;
                    case 14:
                        returnValue = "N";
                        break;
                    case 15:
                        returnValue = "O";
                        break;
                    case 16:
                        returnValue = "P";
                        break;
                    case 17:
                        returnValue = "Q";
                        break;
                    case 18:
                        returnValue = "R";
                        break;
                    case 19:
                        returnValue = "S";
                        break;
                    case 20:
                        returnValue = "T";
                        break;
                    case 21:
                        returnValue = "U";
                        break;
                    case 22:
                        returnValue = "V";
                        break;
                    case 23:
                        returnValue = "W";
                        break;
                    case 24:
                        returnValue = "X";
                        break;
                    case 25:
                        returnValue = "Y";
                        break;
                    case 26:
                        returnValue = "Z";
                        break;
                    // Anything outside 1 to 26, including zero and negatives, yields an empty
                    // string, which ParseCellName relies on to drop unused leading places.
                    default:
                        returnValue = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnValue;
        }

        internal string Expression
        {
            get
            {
                // Start and end are joined as start:end, so start (0,0) and end (1,2) give A1:C2;
                // both names are written even when equal, so a single cell reads A1:A1.
                return string.Format("{0}:{1}", ParseCellName(_startRow, _startColumn), ParseCellName(_endRow, _endColumn));
            }
        }
        #endregion
    }
}
