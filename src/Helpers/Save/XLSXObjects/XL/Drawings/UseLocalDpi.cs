/*
 * Models the a14:useLocalDpi element of the 2010 drawing namespace, with an integer val attribute,
 * and turns it into XML through XmlSerializer. ToString and ToNode both go through ToXml, which
 * serializes with the prefix table built in the constructor so the element is written with the a14
 * prefix.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings
{
    [XmlRoot("useLocalDpi", Namespace = "http://schemas.microsoft.com/office/drawing/2010/main",
    IsNullable = false)]
    public class UseLocalDpi : IDisposable
    {
        private bool _isDisposed = false;
        /// <summary>
        /// Maps the a14 prefix to the drawing namespace; without it the serializer would invent its
        /// own prefix.
        /// </summary>
        private XmlSerializerNamespaces _namespaces = null;
        private int _val = 0;

        public UseLocalDpi()
        {
            _namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] {
				new XmlQualifiedName("a14", "http://schemas.microsoft.com/office/drawing/2010/main")});
        }

        [XmlAttribute("val")]
        public int Val
        {
            get
            {
                return _val;
            }
            set
            {
                _val = value;
            }
        }

        #region IDisposable Members

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Calling Dispose again does nothing, because the flag is already set.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion

        /// <summary>
        /// The returned element belongs to a new XmlDocument, so it must be imported before being
        /// added to another document.
        /// </summary>
        public XmlNode ToNode()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ToString());

            return doc.DocumentElement;
        }

        public override string ToString()
        {
            return ToXml();
        }
        /// <summary>
        /// A new serializer and stream are made on each call, so every call rebuilds the text from
        /// the current Val.
        /// </summary>
        private string ToXml()
        {
            string returnValue = null;
            MemoryStream stream = null;
            XmlSerializer serializer = null;

            serializer = new XmlSerializer(this.GetType());
            stream = new MemoryStream();
            serializer.Serialize(stream, this, this._namespaces);
            returnValue = Encoding.UTF8.GetString(stream.ToArray());

            return returnValue;
        }
    }
}
