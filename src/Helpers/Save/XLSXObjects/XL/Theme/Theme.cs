/*
 * Serializes the workbook theme as a DrawingML theme element and returns the XML through ToString.
 * The constructor creates the ThemeElements child and binds the prefix a to the DrawingML main
 * namespace, so the root and its children come out as a:theme, a:themeElements and so on.
 * ObjectDefaults and ExtraClrSchemeLst are plain strings, so they are written as text elements
 * rather than as structured XML.
 */
#region NameSpaces

using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    [XmlRoot("theme", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
    public class Theme : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        private XmlSerializerNamespaces _namespaces = null;

        private ThemeElements _themeElements = null;

        private string _name = "Office Theme";

        /// <summary>
        /// Unlike null, string.Empty still makes XmlSerializer write the element, so a new theme
        /// emits empty objectDefaults and extraClrSchemeLst elements.
        /// </summary>
        private string _objectDefaults = string.Empty;

        private string _extraClrSchemeLst = string.Empty;

        #endregion

        #region Construction

        public Theme()
        {
            _namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[]
				{
					new XmlQualifiedName("a", "http://schemas.openxmlformats.org/drawingml/2006/main")
				});

            _themeElements = new ThemeElements();
        }

        #endregion

        #region Public Properties

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlElement("themeElements", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public ThemeElements ThemeElements
        {
            get { return _themeElements; }
            set { _themeElements = value; }
        }

        [XmlElement("objectDefaults", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public string ObjectDefaults
        {
            get { return _objectDefaults; }
            set { _objectDefaults = value; }
        }

        [XmlElement("extraClrSchemeLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public string ExtraClrSchemeLst
        {
            get { return _extraClrSchemeLst; }
            set { _extraClrSchemeLst = value; }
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
            if (!_isDisposed)
            {
                // Dispose passes on to ThemeElements only when one is set, since the property can
                // replace or clear the child.
                if (_themeElements != null)
                {
                    _themeElements.Dispose();
                }

                GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }

        public override string ToString()
        {
            return ToXml();
        }

        /// <summary>
        /// Builds a new XmlSerializer for the runtime type on each call, serializes into memory
        /// with the a prefix mapping, and decodes the bytes as UTF-8.
        /// </summary>
        private string ToXml()
        {
            string content = null;
            MemoryStream stream = null;
            XmlSerializer serialiser = null;

            serialiser = new XmlSerializer(GetType());
            stream = new MemoryStream();

            // Passing _namespaces here is what applies the a prefix; without it the serializer
            // would choose its own namespace declarations.
            serialiser.Serialize(stream, this, _namespaces);

            content = Encoding.UTF8.GetString(stream.ToArray());

            return content;
        }

        #endregion
    }
}
