/*
 * Serializable comment text that holds its runs as repeated r elements; Equals tests run
 * containment, and Dispose disposes each run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	public class Text : IDisposable
	{
		private bool _isDisposed = false;
		private List<R> _r = null;
		public Text()
		{
			_r = new List<R>();
		}
		[XmlElement("r")]
		public List<R> R
		{
			get
			{
				return _r;
			}
			set
			{
				_r = value;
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
		/// This is a containment test, not sequence equality: it returns true when every run of
		/// OtherText has some equal run here, ignoring order and count. If OtherText has runs A, B
		/// and this text has B, A, C, the result is true. An OtherText with no runs always gives
		/// true.
		/// </summary>
		internal bool Equals(Text OtherText)
		{
			bool b = true;
			try
			{
				for(int iPosition = 0; iPosition < OtherText.R.Count && b; iPosition++)
				{
					if(!_r.Exists(item => item.Equals(OtherText.R[iPosition])))
					{
						b = false;
					}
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
				if(_r != null)
				{
					if(_r.Count > 0)
					{
						foreach(R r in _r)
						{
							r.Dispose();
						}
					}
				}
				GC.SuppressFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
	} // Text
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
