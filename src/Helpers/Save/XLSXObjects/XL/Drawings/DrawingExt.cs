using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    /// <summary>
    /// The blip's ext element: the uri of the useLocalDpi extension and the a14:useLocalDpi
    /// element itself.
    /// </summary>
    public class DrawingExt
    {
        private string _uri = "{28A0092B-C50C-407E-A947-70E740481C1C}";
        private UseLocalDpi _useLocalDpi = null;

        public DrawingExt()
        {
            _useLocalDpi = new UseLocalDpi();
        }

        [XmlAttribute("uri")]
        public string Uri
        {
            get
            {
                return _uri;
            }
            set
            {
                _uri = value;
            }
        }

        /// <summary>
        /// Written as an a:useLocalDpi wrapper around the a14:useLocalDpi node. WSDr's
        /// SpecialTreatment then replaces the ext's content with that node, so the wrapper is not
        /// left in the drawing part. Assigned values are ignored.
        /// </summary>
        [XmlElement("useLocalDpi", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public XmlNode RealUseLocalDpi
        {
            get
            {
                return _useLocalDpi.ToNode();
            }
            set
            {
            }
        }
    }
}
