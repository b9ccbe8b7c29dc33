/*
 * A serializable cell comment: a cell reference and an author index as attributes, plus a Text
 * element made of runs. Equals compares author, reference and text, and Dispose passes disposal on
 * to the text.
 */
using System;
using System.Xml.Serialization;
using MireRex.Library.Spread.Spreadsheet;
using MireRex.Library.Spread.Helpers.Save.XLSXObjects;
namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	public class Comment : IDisposable
	{
		private bool _isDisposed = false;
		private string _ref = null;
		private int _authorId = 0;
		private Text _text = null;
		public Comment()
		{
			_text = new Text();
		}
		[XmlAttribute("ref")]
		public string Ref 
		{
			get
			{
				return _ref;
			}
			set
			{
				_ref = value;
			}
		}
		[XmlAttribute("authorId")]
		public int AuthorId 
		{
			get
			{
				return _authorId;
			}
			set
			{
				_authorId = value;
			}
		}
		[XmlElement("text")]
		public Text Text 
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
		#region Custom Methods
		/// <summary>
		/// Returns true only when AuthorId matches, both Ref values are non-empty and identical,
		/// and Text.Equals accepts OtherComment's text. Two comments that both lack a Ref never
		/// compare equal. A null OtherComment makes the first check throw, and the exception is
		/// rethrown.
		/// </summary>
		internal bool Equals(Comment OtherComment)
		{
			bool b = true;
			try
			{
				if(_authorId != OtherComment.AuthorId && b)
				{
					b = false;
				}
				if(!string.IsNullOrEmpty(_ref) && b)
				{
					if (_ref != OtherComment.Ref && b)
					{
						b = false;
					}
				}
				else
				{
					if(!string.IsNullOrEmpty(OtherComment.Ref) && b)
					{
						if (_ref != OtherComment.Ref && b)
						{
							b = false;
						}
					}
					else
					{
						b = false;
					}
				}
				if(!_text.Equals(OtherComment.Text) && b)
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
		#region Dispose
		public void Dispose()
		{
			if(!_isDisposed)
			{
				if(_text != null)
				{
					_text.Dispose();
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion // Dispose
	} // Comment
} // MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
