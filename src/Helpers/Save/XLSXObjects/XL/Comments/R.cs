/*
 * A serializable rich-text run that pairs run properties (rPr) with its text (t). The constructor
 * creates both, so a new run serializes both elements. Dispose disposes each part that is present
 * and marks the run disposed once.
 */
using System;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	public class R : IDisposable
	{
		private bool _isDisposed = false;
		private RPr _rpr = null;
		private T _text = null;
		public R()
		{
			_rpr = new RPr();
			_text = new T();
		}
		[XmlElement("rPr")]
		public RPr RPr
		{
			get
			{
				return _rpr;
			}
			set
			{
				_rpr = value;
			}
		}
		[XmlElement("t")]
		public T Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}
		#region Custom Properties
		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}
		#endregion // Custom Properties
		#region Custom Methods
		/// <summary>
		/// Equal when RPr.Equals and T.Equals, as those types define them, both report a match; the
		/// first mismatch fixes the result at false.
		/// </summary>
		internal bool Equals(R OtherR)
		{
			bool b = true;
			try
			{
				if(!_rpr.Equals(OtherR.RPr) && b)
				{
					b = false;
				}
				if(!_text.Equals(OtherR.Text) && b)
				{
					b = false;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return b;
		}
		#endregion // Custom Methods
		#region Dispose
		public void Dispose()
		{
			if(!_isDisposed)
			{
				if(_rpr != null)
				{
					_rpr.Dispose();
				}
				if(_text != null)
				{
					_text.Dispose();
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
	} // R
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
