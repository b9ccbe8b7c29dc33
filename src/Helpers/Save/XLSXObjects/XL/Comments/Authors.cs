/*
 * Holds the comment authors, serialized as one author element per list entry, and lets the save
 * code test whether a name is already present. The list is created empty in the constructor, so
 * Equals can be called right after construction.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    public class Authors : IDisposable
    {
        #region Private Variables
        private bool _isDisposed = false;
        private List<string> _author = null;
        #endregion
        #region Public Properties
        [XmlElement("author")]
        public List<string> Author
        {
            get
            {
                return _author;
            }
            set
            {
                _author = value;
            }
        }
        #endregion
        #region Public Functions
        [XmlIgnore()]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// A membership test despite its name: it returns true when any entry equals OtherAuthor by
        /// ordinal, case-sensitive comparison, so a list holding "Editor" gives false for "editor",
        /// and an empty list gives false. If Author was set to null, Exists throws and the
        /// exception propagates.
        /// </summary>
        internal bool Equals(string OtherAuthor)
        {
            bool bRtn = true;
            try
            {
                bRtn = _author.Exists(item => item == OtherAuthor);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return bRtn;
        }

        /// <summary>
        /// Sets the disposed flag once; repeated calls do nothing, and the list is left as it is.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion

        #region Constructor
        public Authors()
        {
            //Constructor
            _author = new List<string>();
        }
        #endregion
    }
}
