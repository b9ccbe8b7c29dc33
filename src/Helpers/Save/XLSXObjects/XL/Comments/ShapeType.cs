/*
 * XML model of a VML shapetype root element with id, coordsize, o:spt and path attributes, each
 * given a fixed default at field initialization. The constructor creates the stroke and path child
 * objects, so a new instance serializes complete without any setup. Spt is placed in the office
 * namespace while the other attributes and children use VML. Dispose disposes both child objects
 * once.
 */
using System;
using System.Xml.Serialization;


namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    [XmlRootAttribute("shapetype", Namespace = "urn:schemas-microsoft-com:vml", IsNullable = false)]
    public class ShapeType : IDisposable
    {
        #region Declarations ...
        private bool _isDisposed = false;
        private string _id = "_x0000_t202";
        private string _coordsize = "21600,21600";
        private string _spt = "202";
        private string _pathAttribute = "m,l,21600r21600,l21600,xe";
        private ShapeTypeStroke _stroke = null;
        private ShapeTypePath _path = null;
        #endregion

        #region Constructors ...
        public ShapeType() 
		{
			_stroke = new ShapeTypeStroke();
			_path = new ShapeTypePath();
		}
        #endregion

        #region Public Properties ...
        [XmlAttribute("id")]
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [XmlAttribute("coordsize")]
        public string Coordsize
        {
            get { return _coordsize; }
            set { _coordsize = value; }
        }
        [XmlAttribute("spt", Namespace = "urn:schemas-microsoft-com:office:office")]
        public string Spt
        {
            get { return _spt; }
            set { _spt = value; }
        }
        /// <summary>
        /// The attribute and the child element are both named path in XML but are kept apart here
        /// as PathAttribute and Path. Renaming either property does not change the output, because
        /// the XML names come from the attributes.
        /// </summary>
        [XmlAttribute("path")]
        public string PathAttribute
        {
            get { return _pathAttribute; }
            set { _pathAttribute = value; }
        }
        [XmlElement("stroke", Namespace = "urn:schemas-microsoft-com:vml")]
        public ShapeTypeStroke Stroke
        {
            get { return _stroke; }
            set { _stroke = value; }
        }
        /// <summary>
        /// Replacing this through the setter hands the new object's disposal to this instance's
        /// Dispose.
        /// </summary>
        [XmlElement("path", Namespace = "urn:schemas-microsoft-com:vml")]
        public ShapeTypePath Path
        {
            get { return _path; }
            set { _path = value; }
        }
        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }
        #endregion

        #region Public Methods ...
        /// <summary>
        /// Null checks cover children that a caller may have cleared through the setters. The flag
        /// makes repeated calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                if (_stroke != null) { _stroke.Dispose(); }
                if (_path != null) { _path.Dispose(); }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
        #endregion
    }
}
