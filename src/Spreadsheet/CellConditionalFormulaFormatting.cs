/*
 * Describes the formatting applied to a cell when a conditional formula matches: font flags, four
 * borders, a fill, a number format and the formula text. Bold, Italic and Strikethrough each
 * record in a Specified flag that they were set, so an untouched false can be told apart from an
 * assigned false. The four borders live in one array indexed by CellBorderLocation and are also
 * exposed one by one. Equals compares these values field by field, and Dispose disposes the
 * borders and fill.
 */
using System;

namespace MireRex.Library.Spread.Spreadsheet {
	public class CellConditionalFormulaFormatting:IDisposable {
#region  Declares 
    		private bool _bold = false;
		private bool _boldSpecified = false;
		private CellBorder[] _borders ;
		private string _formula = null;
		private CellFill _interior;
		private bool _isDisposed=false;
		private bool _italic = false;
		private bool _italicSpecified = false;
		private string _numberFormat = null;
		private bool _strikethrough = false;
		private bool _strikethroughSpecified = false;
		/// <summary>
		/// Starts at -1 until set, and it is not part of Equals.
		/// </summary>
		private int _styleID = -1	;
#endregion

    #region  Constructors 
    public CellConditionalFormulaFormatting() {
			_interior = new CellFill();
			// The constructor fills all four slots, so the border getters return objects on a new
			// instance.
			_borders = new CellBorder[4];
			_borders[(int)CellBorderLocation.Left] = new CellBorder();
			_borders[(int)CellBorderLocation.Top] = new CellBorder();
			_borders[(int)CellBorderLocation.Right] = new CellBorder();
			_borders[(int)CellBorderLocation.Bottom] = new CellBorder();
		}
    #endregion

    #region  Serializable Properties
		public bool Bold {
			get {
				return _bold;
			}
			// Any assignment, even false, marks the value as specified, and the flag stays set
			// until changed through BoldSpecified.
			set {
				_bold = value;
				_boldSpecified = true;
			}
		}

		public CellBorder BorderBottom {
			get {
				return _borders[(int)CellBorderLocation.Bottom];
			}
			set {
				_borders[(int)CellBorderLocation.Bottom] = value;
			}
		}

		public CellBorder BorderLeft {
			get {
				return _borders[(int)CellBorderLocation.Left];
			}
			set {
				_borders[(int)CellBorderLocation.Left] = value;
			}
		}

		public CellBorder BorderRight {
			get {
				return _borders[(int)CellBorderLocation.Right];
			}
			set {
				_borders[(int)CellBorderLocation.Right] = value;
			}
		}

		public CellBorder BorderTop {
			get {
				return _borders[(int)CellBorderLocation.Top];
			}
			set {
				_borders[(int)CellBorderLocation.Top] = value;
			}
		}

		public string Formula {
			get {
				return _formula;
			}
			set {
				_formula = value;
			}
		}

		public CellFill Interior {
			get {
				return _interior;
			}
			set {
				_interior = value;
			}
		}
		public bool IsDisposed {
			get {
				return _isDisposed;
			}
		}
		public bool Italic {
			get {
				return _italic;
			}
			set {
				_italic = value;
				_italicSpecified = true;
			}
		}

		public string NumberFormat {
			get {
				return _numberFormat;
			}
			set {
				_numberFormat = value;
			}
		}

		public bool Strikethrough {
			get {
				return _strikethrough;
			}
			set {
				_strikethrough = value;
				_strikethroughSpecified = true;
			}
		}

        /// <summary>
        /// Exposes the same array the four border properties index into, so replacing it changes
        /// what they return.
        /// </summary>
        internal CellBorder[] Borders {
            get {
                return _borders;
            }
            set {
                _borders = value;
            }
        }
        internal int StyleID {
            get {
                return _styleID;
            }
            set {
                _styleID = value;
            }
        }
        internal bool BoldSpecified {
			get {
				return _boldSpecified;
			}
			set {
				_boldSpecified = value;
			}
		}
		internal bool ItalicSpecified {
			get {
				return _italicSpecified;
			}
			set {
				_italicSpecified = value;
			}
		}
		internal bool StrikethroughSpecified {
			get {
				return _strikethroughSpecified;
			}
			set {
				_strikethroughSpecified = value;
			}
		}
		#endregion

    #region  Public Methods 
    	/// <summary>
		/// Dispose Object
		/// </summary>
		public void Dispose() {
			if (!_isDisposed) {
				// Each border slot is disposed, then the fill; each step is skipped when its field
				// is null.
				if(_borders != null) {
						foreach(CellBorder lcBorder in _borders) {
							lcBorder.Dispose();
						}
				}
				if (_interior!= null) {
					_interior.Dispose();
					}
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}

		public override bool Equals(object obj) {
			return this.Equals((CellConditionalFormulaFormatting) obj);
		}

		  
		
		/// <summary>
		/// Checks each value in turn and keeps the first mismatch; the specified flags count, so a
		/// default object differs from one where Bold was assigned false. Formula and NumberFormat
		/// use string inequality, so null and empty differ, while borders and fill use their own
		/// Equals.
		/// </summary>
		public bool Equals(CellConditionalFormulaFormatting obj) {
			bool lcRet=true;
			try {
				if(!(this._bold == obj.Bold) && lcRet) {
					lcRet = false;
				}
				if(!(this._boldSpecified == obj.BoldSpecified) && lcRet) {
					lcRet = false;
				}
				// Borders are compared through their properties, so the comparison follows
				// whatever objects the setters placed in the array.
				if(!(this.BorderBottom.Equals(obj.BorderBottom)) && lcRet) {
					lcRet = false;
				}
				if(!(this.BorderLeft.Equals(obj.BorderLeft)) && lcRet) {
					lcRet = false;
				}
				if(!(this.BorderRight.Equals(obj.BorderRight)) && lcRet) {
					lcRet = false;
				}
				if(!(this.BorderTop.Equals(obj.BorderTop)) && lcRet) {
					lcRet = false;
				}
				if((this._formula != obj.Formula) && lcRet) {
					lcRet = false;
				}
				if(!(this._interior.Equals(obj.Interior)) && lcRet) {
					lcRet = false;
				}
				if(!(this._italic == obj.Italic) && lcRet) {
					lcRet = false;
				}
				if(!(this._italicSpecified == obj.ItalicSpecified) && lcRet) {
					lcRet = false;
				}
				if((this._numberFormat != obj.NumberFormat) && lcRet) {
					lcRet = false;
				}
				if(!(this._strikethrough == obj.Strikethrough) && lcRet) {
					lcRet = false;
				}
				if(!(this._strikethroughSpecified == obj.StrikethroughSpecified) && lcRet) {
					lcRet = false;
				}
			}catch(Exception ex) {
				throw ex;
			}
			return lcRet;
		}
		#endregion
	}
}
