/*
 * Maps the slicerStyles element of the 2009 spreadsheet extension namespace, whose one serialized
 * value is the defaultSlicerStyle attribute.
 */
#region NameSpaces

using System;
using System.Xml;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.ExtLst
{
    [XmlRoot("slicerStyles", Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main", IsNullable = false)]
    public class SlicerStyles : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        /// <summary>
        /// A new instance writes SlicerStyleLight1 as the default. Setting it to null makes
        /// XmlSerializer leave the attribute out.
        /// </summary>
        private string _defaultSlicerStyle = "SlicerStyleLight1";

        #endregion

        #region Construction

        public SlicerStyles()
        {

        }

        #endregion

        #region Public Properties

        [XmlAttribute("defaultSlicerStyle")]
        public string DefaultSlicerStyle
        {
            get { return _defaultSlicerStyle; }
            set { _defaultSlicerStyle = value; }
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
            // The flag keeps repeated Dispose calls from doing anything after the first.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }

        #endregion
    }
}
