/*
 * Builds the comments part of a worksheet, a shared list of author names and a list of cell
 * comments, and serializes it to XML through ToString. Each AddComment call turns the text runs
 * gathered for one cell into a single comment. That comment's author index points into the authors
 * list, so an author is stored once and shared by every comment added to the same instance.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
	[XmlRootAttribute("comments", Namespace="http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
	public class Comments : IDisposable 
	{
		private bool _isDisposed = false;
	
		private XmlSerializerNamespaces _namespaces = null;

		public Comments()
		{
			_namespaces = new XmlSerializerNamespaces();
			_namespaces.Add(String.Empty, "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			_authors = new Authors();
			_commentList = new CommentList();
		}

		private Authors _authors = null;
		[XmlElement(ElementName="authors")]
		public Authors Authors
		{
			get { return _authors; }
			set { _authors = value; }
		}

		private CommentList _commentList = null;
		[XmlElement(ElementName="commentList")]
		public CommentList CommentList
		{
			get { return _commentList; }
			set { _commentList = value; }
		}

		[XmlIgnore]
		public bool IsDisposed
		{
			get
			{
				return _isDisposed;
			}
		}

		internal void AddComment(List<CellComment> Cmts, string CellID)
		{
			int authorIndex = -1;
			string sColor = null;
			Comment NewCmt = null;
			
			try
			{
				NewCmt = new Comment();

				// Only the first item sets the author and cell reference; the authors of later
				// items are ignored. An empty list still adds a comment with no runs.
				foreach (CellComment Cmt in Cmts)
				{
					if (authorIndex == -1)
					{
						// A comment without an author is listed under an empty name, since a null
						// entry would not be written and would shift the indices after it.
						authorIndex = _authors.Author.FindIndex(item => item == (Cmt.Author ?? ""));

						if (authorIndex == -1)
						{
							_authors.Author.Add(Cmt.Author ?? "");
							authorIndex = _authors.Author.Count - 1;
						}

						NewCmt.AuthorId = authorIndex;
						NewCmt.Ref = CellID;
					}

					// Builds an ARGB hex string with full alpha, e.g. red 255, green 128, blue 0
					// gives "FFFF8000".
					sColor = "FF" + Cmt.Color.R.ToString("X2") +
						            Cmt.Color.G.ToString("X2") +
						            Cmt.Color.B.ToString("X2");
							  
					// Each item becomes one formatted run appended to the comment text in input
					// order; the new run is reached through Count - 1 right after it is added.
					NewCmt.Text.R.Add(new R());
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.BoldSpecified       = Cmt.Bold;
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.ItalicSpecified     = Cmt.Italic;
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.UnderlineSpecified  = Cmt.Underline;
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.FontName.Value      = Cmt.FontName;
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.Size.Value          = Cmt.Size.ToString();
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].RPr.Color.Color          = sColor;
					NewCmt.Text.R[NewCmt.Text.R.Count - 1].Text.Value              = Cmt.Text;
				}

				CommentList.Comment.Add(NewCmt);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void Dispose()
		{
			if (!_isDisposed)
			{
				if (_authors != null) { _authors.Dispose(); }
				if (_commentList != null) { _commentList.Dispose(); }
					
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}

		public override string ToString()
		{
			return ToXml();
		}

		private string ToXml()
		{
			string result = null;
			MemoryStream mem = null;
			XmlSerializer ser = null;

			ser = new XmlSerializer(this.GetType());
			mem = new MemoryStream();

			// The main spreadsheet namespace is bound as the default, so the elements are written
			// without a prefix.
			ser.Serialize(mem, this, _namespaces);
			result = Encoding.UTF8.GetString(mem.ToArray());

			return result;
		}
	}
}
