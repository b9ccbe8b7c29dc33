/*
 * Reads docProps\core.xml under the root folder passed to the constructor, and pulls the creator,
 * last-modified-by, created and modified values from it by walking every element recursively. All
 * loading happens in the constructor, so the read-only properties are fixed once the object
 * exists, and any file, XML or date-parsing exception reaches the caller. Matching uses each
 * element's lower-cased local name, so namespace prefixes make no difference. When no matching
 * element is found, both dates keep their 1985-01-31 default and the strings stay null.
 */
using System;
using System.IO;
using System.Xml.Linq;
using MireRex.Library.Spread.Spreadsheet;

namespace MireRex.Library.Spread.Helpers.Load
{
    internal class CorePropertiesHelper
    {
        #region Class Level Declarations ...
        private string _creator = null;
        private string _lastModifiedBy = null;
        /// <summary>
        /// Default returned by Created when core.xml has no element whose name contains "created".
        /// </summary>
        private DateTime _created = Convert.ToDateTime("1985-01-31");
        private DateTime _modified = Convert.ToDateTime("1985-01-31");
        private string _rootPath = null;
        private bool _isDisposed = false;
        #endregion

        #region Constructors ...
        internal CorePropertiesHelper(string RootPath)
        {
            XElement Root = null;
            try
            {
                _rootPath = RootPath;
                // The path is built from the root folder plus a fixed relative part, so the caller
                // must pass the folder that holds the unpacked docProps directory.
                Root = XElement.Load(Path.Combine(RootPath, "docProps\\core.xml"));
                ParseData(Root);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region Internal Properties ...
        internal string Creator
        {
            get { return _creator; }
        }
        internal string LastModifiedBy
        {
            get { return _lastModifiedBy; }
        }
        internal DateTime Created
        {
            get { return _created; }
        }
        internal DateTime Modified
        {
            get { return _modified; }
        }
        internal string RootPath
        {
            get { return _rootPath; }
        }
        internal bool IsDisposed
        {
            get { return (_isDisposed); }
        }
        #endregion
        #region Private Methods ...

        /// <summary>
        /// Only the first call does anything; later calls find the flag already set and skip the
        /// body.
        /// </summary>
        internal void Dispose() 
		{
			if(!_isDisposed)
			{
				GC.ReRegisterForFinalize(this);
				_isDisposed = true;
			}
		}
		/// <summary>
		/// Checks one element against all four names and then recurses into its children, so each
		/// matching element in the tree is visited; if a name occurs more than once, the last one
		/// in document order wins.
		/// </summary>
		private void ParseData(XElement Element)
        {
            try
            {
                if (Element.Name.LocalName.ToLower().Contains("creator"))
                {
                    _creator = Element.Value.Trim();
                }
                if (Element.Name.LocalName.ToLower().Contains("lastmodifiedby"))
                {
                    _lastModifiedBy = Element.Value.Trim();
                }
                // Contains is used here, so any local name that includes "created" matches. The
                // value is parsed by Convert.ToDateTime under the current culture, and text it
                // cannot parse throws a FormatException that is rethrown.
                if (Element.Name.LocalName.ToLower().Contains("created"))
                {
                    _created = Convert.ToDateTime(Element.Value.Trim());
                }
                // This test uses exact equality rather than Contains because "lastmodifiedby"
                // contains "modified". For example, a lastModifiedBy element sets only
                // _lastModifiedBy and leaves _modified alone.
                if (Element.Name.LocalName.ToLower() == "modified")
                {
                    _modified = Convert.ToDateTime(Element.Value.Trim());
                }
                if (Element.HasElements)
                {
                    foreach (XElement Item in Element.Elements())
                    {
                        ParseData(Item);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion
    }
}
