/*
 * Holds the comments of a sheet as a list that XmlSerializer writes as repeated comment elements
 * in list order, with no wrapper around them. Equals compares it with another list by content, and
 * Dispose disposes each comment in turn.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments {
	public class CommentList: IDisposable {

        #region  Declares 
		private bool _isDisposed = false;
		private List<Comment> _comment=null;	
		#endregion
		
		#region  Constructors 
		public CommentList(){
			_comment = new List<Comment>();
		}
		#endregion

		#region  Public Methods 
		/// <summary>
		/// Returns true when each comment of the other list has an equal one somewhere in this
		/// list; counts and extra comments here are not checked, so this list {A, B} against other
		/// {A} gives true.
		/// </summary>
		internal bool Equals(CommentList OtherCommentList) {
			bool lcRet=true;
			int iPosition=0;
			try{
				while(iPosition < OtherCommentList.Comment.Count && lcRet)  {
					if(!_comment.Exists(item=>item.Equals(OtherCommentList.Comment[iPosition]))) {
						lcRet = false;
					}
					iPosition += 1;
				}
			}catch(Exception ex) {
				throw ex;
			}
			return lcRet;
		}
		#endregion
		#region  Serializable Properties

		[XmlElement("comment")]
		public List<Comment> Comment {
			get {
				return _comment;
			}
			set {
				_comment = value;
			}
		}

		[XmlIgnore()]
		public bool IsDisposed {
			get {
				return _isDisposed;
			}
		}
		#endregion
      
		#region  Public Methods 

		/// <summary>
		/// Dispose Object
		/// </summary>
		public void Dispose() {
			if (!_isDisposed) {
				if (_comment != null) {
					foreach (Comment lcComment in _comment) {
						lcComment.Dispose();
					}
				}
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		#endregion MyRegion
	}
}
