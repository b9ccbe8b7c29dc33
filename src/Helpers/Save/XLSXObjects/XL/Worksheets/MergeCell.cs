/*
 * Holds one merged cell range for a worksheet, serialized as the ref attribute of its element.
 */
#region NameSpaces

using System;
using System.Xml;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    public class MergeCell : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        /// <summary>
        /// Null by default; XmlSerializer omits an attribute whose string value is null, so a new
        /// MergeCell writes no ref attribute.
        /// </summary>
        private string _ref = null;

        #endregion

        #region Construction

        public MergeCell()
        {

        }

        #endregion

        #region Public Properties

        [XmlAttribute("ref")]
        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion

        #region Helper Methods

        public void Dispose()
        {
            // Only the first Dispose call sets the flag; later calls do nothing.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }

        #endregion
    }
}
