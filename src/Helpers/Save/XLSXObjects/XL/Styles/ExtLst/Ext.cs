/*
 * Produces the ext entry for slicer styles in the styles part, letting XmlSerializer write the uri
 * attribute and the x14 child. ToNode serializes the object into a standalone XmlDocument and
 * returns its root. That node belongs to another owner document, so a caller must import it before
 * appending it elsewhere. SlicerStyles is created empty in the constructor, and the uri starts at
 * a fixed value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.ExtLst
{
    /// <summary>
    /// The styles extension entry that carries the x14 slicerStyles element, under the uri that
    /// names that extension.
    /// </summary>
    [XmlRoot("ext", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main", IsNullable = false)]
    public class Ext : IDisposable
    {
        #region Private Members

        private bool _isDisposed = false;
        /// <summary>
        /// Written verbatim as the uri attribute unless a caller replaces it.
        /// </summary>
        private string _uri = "{EB79DEF2-80B8-43e5-95BD-54CBDDAC3CE3}";
        private SlicerStyles _slicerStyles = null;

        #endregion // Private Members

        #region Constructor / Destructor

        public Ext()
        {
            this._slicerStyles = new SlicerStyles();
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        [XmlAttribute("uri")]
        public string Uri
        {
            get
            {
                return this._uri;
            }
            set
            {
                this._uri = value;
            }
        }

        /// <summary>
        /// slicerStyles is placed in a namespace different from the one ext uses, so it needs the
        /// prefix that ToNode declares.
        /// </summary>
        [XmlElement("slicerStyles", Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")]
        public SlicerStyles SlicerStyles
        {
            get
            {
                return this._slicerStyles;
            }
            set
            {
                this._slicerStyles = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        #endregion // Publc Properties

        #region Internal Methods

        /// <summary>
        /// Serializes this entry into a new document and returns its root element: the ext element
        /// in the spreadsheetml main namespace, declaring the x14 prefix for slicerStyles.
        /// </summary>
        internal XmlNode ToNode()
        {
            XmlDocument document = null;
            XmlSerializer serializer = null;
            XmlSerializerNamespaces namespaces = null;

            try
            {
                document = new XmlDocument();
                serializer = new XmlSerializer(typeof(Ext));
                // The empty prefix makes the main namespace the default on ext, and x14 is
                // declared for the child. Without this list the serializer would choose its own
                // prefixes and add xsi and xsd declarations.
                namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, "http://schemas.openxmlformats.org/spreadsheetml/2006/main"), new XmlQualifiedName("x14", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main") });

                // Writing through the navigator's AppendChild puts the output straight into the
                // document. The writer must be closed, which the using block does, before
                // DocumentElement holds the content.
                using (XmlWriter writer = document.CreateNavigator().AppendChild())
                {
                    serializer.Serialize(writer, this, namespaces);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The returned element is still owned by the temporary document created above.
            return document.DocumentElement;
        }

        #endregion // Internal Methods

        #region IDisposable Implementation

        public void Dispose()
        {
            if (!this._isDisposed)
            {
                // Skips a SlicerStyles that has been set to null.
                if (this._slicerStyles != null)
                {
                    this._slicerStyles.Dispose();
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }
}
