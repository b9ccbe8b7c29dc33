/*
 * Holds a cell's fill settings: fill type, decoration type, three background colors,
 * OverColorDecoration, and a flag that records whether the third background color was assigned.
 * Equals compares all seven values, and Dispose only marks the instance disposed.
 */
using System;
using System.Drawing;
namespace MireRex.Library.Spread.Spreadsheet
{
	public class CellFill
	{
		#region Generated Properties
		public CellFillDecorationType DecorationType
		{
			get
			{
				return _decorationType;
			}
			set
			{
				_decorationType = value;
			}
		}
		public Color BackColorOne
		{
			get
			{
				return _backColorOne;
			}
			set
			{
				_backColorOne = value;
			}
		}
		public Color BackColorThree
		{
			get
			{
				return _backColorThree;
			}
			set
			{
				// Assigning any color, even the default white, marks the third color as used, and
				// Equals compares that flag too.
				_backColorThree = value;
				_backColorThreeUsed = true;
			}
		}
		public Color BackColorTwo
		{
			get
			{
				return _backColorTwo;
			}
			set
			{
				_backColorTwo = value;
			}
		}
		public CellFillType FillingType
		{
			get
			{
				return _fillingType;
			}
			set
			{
				_fillingType = value;
			}
		}
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}
		public Color OverColorDecoration
		{
			get
			{
				return _overColorDecoration;
			}
			set
			{
				_overColorDecoration = value;
			}
		}
		internal bool BackColorThreeUsed
		{
			get
			{
				return _backColorThreeUsed;
			}
			set
			{
				_backColorThreeUsed = value;
			}
		}
		/// <summary>
		/// Casts before comparing, so an argument of another type throws InvalidCastException; null
		/// reaches Equals(CellFill) and throws there.
		/// </summary>
		public override bool Equals(object obj)
		{
			return this.Equals((CellFill)obj);
		}
		/// <summary>
		/// Compares field by field. Color.Equals also compares whether a color is named, so a fill
		/// with BackColorOne = Color.White is not equal to a default fill whose white comes from
		/// FromArgb(255, 255, 255). Likewise, two fills with the same colors differ if only one had
		/// BackColorThree assigned.
		/// </summary>
		public bool Equals (CellFill obj)
		{
			bool isEqual = true;
			try
			{
				if(!_backColorOne.Equals(obj.BackColorOne) && isEqual)
				{
					isEqual = false;
				}
				if(!_backColorThree.Equals(obj.BackColorThree) && isEqual)
				{
					isEqual = false;
				}
				if(!_backColorTwo.Equals(obj.BackColorTwo) && isEqual)
				{
					isEqual = false;
				}
				if(_backColorThreeUsed != obj.BackColorThreeUsed && isEqual)
				{
					isEqual = false;
				}
				if(_decorationType != obj.DecorationType && isEqual)
				{
					isEqual = false;
				}
				if(_fillingType != obj.FillingType && isEqual)
				{
					isEqual = false;
				}
				if(!_overColorDecoration.Equals(obj.OverColorDecoration) && isEqual)
				{
					isEqual = false;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return isEqual;
		}
		#endregion // Generated Properties
		#region Actual Properties
		private CellFillDecorationType _decorationType = CellFillDecorationType.None;
		private CellFillType _fillingType = CellFillType.None;
		/// <summary>
		/// FromArgb with three components gives opaque white, which is the default for every color
		/// field.
		/// </summary>
		private Color _backColorOne = Color.FromArgb(255, 255, 255);
		private Color _backColorTwo = Color.FromArgb(255, 255, 255);
		private Color _backColorThree = Color.FromArgb(255, 255, 255);
		private bool _backColorThreeUsed = false;
		private bool _isDisposed = false;
		private Color _overColorDecoration = Color.FromArgb(255, 255, 255);
		#endregion // Actual Properties
		#region Dispose
		public void Dispose()
		{
			if(!_isDisposed)
			{
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
	} // CellFill
} // MireRex.Library.Spread.Spreadsheet
