using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MireRex.Library.Spread.Helpers;
using System.Xml.XPath;

namespace MireRex.Library.Spread.Spreadsheet
{
    public class Row : IDisposable
    {
        #region private member
        private List<Cell> _cells = null;
        private decimal _height = 15.75M;
        private bool _isDisposed = false;
        private bool _isHidden = false;
        /// <summary>
        /// Creates an instance of the Row class, because the standard heigh af a row is (always? in doubt - this is important for the styling) 15.75m
        /// the _height member gets initialized with that default and stays that way unless ythe Height property is called to change it.
        /// </summary>
        public Row()
        {
            try
            {
                _cells = new List<Cell>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region internal properties

        internal Boolean HasDefinedStrings
        {
            get
            {
                // Starts as true, and the catch below leaves it unchanged, so true is what the
                // getter returns if the search throws.
                Boolean strRes = true;
                List<Cell> cells = null;
                try
                {
                    // Keeps only text cells with a value set, so the ToString call in the Exists
                    // check below never reaches a null value.
                    cells = _cells.FindAll(item => item.ValueType == CellValueType.Text && item.Value != null);
                    if (cells == null) { strRes = false;  }
                    else
                    {
                        // An empty row, or one with no text cell holding a value, ends up false.
                        if (cells.Count > 0)
                        { // Okay, at least one cell matching the criterion
                            // has been found, so we have to check if we have to deal
                            // with empty strings now or nto
                            if (cells.Exists(item => item.ValueType == CellValueType.Text && !string.IsNullOrEmpty(item.Value.ToString())))
                            { // Found any value != string.empty (like .NET string.IsNullorEmpty()
                                strRes = true;
                            }
                            else { strRes = false; }
                        }
                        else { strRes = false; }
                    }
                }
                catch (Exception)
                {
                    
                    
                }
                return strRes;
            }
        }

        internal bool IsCellsInOriginalState
        {
            get
            {
              // True when no cell has left its original state; a row without cells also counts as
              // original.
              return !(_cells.Exists(item => item.IsOriginalState == false));
            }
        }

        #endregion
        #region public properties
        /// <summary>
        /// The list that contains the cells of the collection
        /// </summary>
        public List<Cell> Cells
        {
            get
            {
                return _cells;
            }
            set
            {
                // The list is kept by reference, so later changes made through it show in this
                // row; with null here the Has... properties throw on Exists.
                _cells = value;
            }
        }
        /// <summary>
        /// Indicates if at least one of the cells has comments
        /// </summary>
        public Boolean HasComments
        {
            get
            {
                // False for an empty row; Exists stops at the first cell that matches.
                return _cells.Exists(item => item.HasComments);
            }
        }
        /// <summary>
        /// Indicates if anx y of the cells in the collection has a conditional subject for its format.
        /// </summary>
        public Boolean HasConditionalFormulaFormatting
        {
            get
            {
                return _cells.Exists(item => item.HasConditionalFormulaFormatting);
            }
        }
        /// <summary>
        /// Indicates if any of the containing cells has a string value.
        /// </summary>
        public Boolean HasStringValues
        {
            get
            {
                // Unlike HasDefinedStrings, a text cell whose value is null or empty counts here
                // as well.
                return _cells.Exists(item => item.ValueType == CellValueType.Text);
            }
        }
        /// <summary>
        /// Indicates if any of the mebers of the cells has a validation list
        /// </summary>
        public Boolean HasValidationList
        {
            get
            {
                return _cells.Exists(item => item.HasValidationList);
            }
        }
        /// <summary>
        /// The height in Points of the row. This should be handled by the calling code and never be changed by other code logic during the same Worksheet processing.
        /// </summary>
        public Decimal Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }
        /// <summary>
        /// Indicates if the class is disposed.
        /// </summary>
        public Boolean IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }
        /// <summary>
        /// Indicates if the row is initially hidden
        /// </summary>
        public Boolean IsHidden
        {
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
            }
        }  
        #endregion
        #region public methods
        /// <summary>
        /// IDisposable implementation
        /// tries to cleanly dispose all undelly objects and collections containing cells are cleared.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            { // If it is not aready disposed, dispose all memebers
                // The cells are disposed but remain in the list, so Cells still returns them
                // afterwards.
                if (_cells != null)
                {
                    foreach (Cell cell in _cells)
                    {
                        cell.Dispose();
                    }
                }
                GC.SuppressFinalize(this);
                // Set only after the cells are disposed, so a second call does nothing.
                _isDisposed = true;
            }
            
        }
        /// <summary>
        /// Return all the color objects of the cell's used foreground areas
        /// </summary>
        internal List<Color> GetAllColors()
        {
            List<Color> clrRes = null;
            try
            {
                clrRes = new List<Color>();
                foreach (Cell cell in _cells)
                {
                    clrRes.AddRange(cell.GetAllColors());
                }
                // Distinct relies on Color.Equals, which also compares whether a colour is named,
                // so a named colour and the same ARGB value from FromArgb both stay.
                clrRes = clrRes.Distinct().ToList();
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
            return clrRes;
        }
        #endregion


    }
}
