/*
 * Holds one extension entry as a raw XmlNode so that arbitrary extension XML can be serialized
 * through XmlAnyElement. The constructor produces a default node from an Ext object, and every
 * read or write of EXT first strips a plain xmlns attribute from that node.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.ExtLst
{
    public class ExtLst : IDisposable
    {
        #region Private Members

        private bool _isDisposed = false;
        private XmlNode _ext = null;

        #endregion // Private Members

        #region Constructor / Destructor

        /// <summary>
        /// Only the node produced by ToNode is kept; the Ext object is disposed right after.
        /// </summary>
        public ExtLst()
        {
            Ext ext = new Ext();
            this._ext = ext.ToNode();
            ext.Dispose();
        }

        #endregion // Constructor / Destructor

        #region Publc Properties

        /// <summary>
        /// Both accessors read the node's attributes, so the value must be a non-null element node.
        /// </summary>
        [XmlAnyElement("ext", Namespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main")]
        public XmlNode EXT
        {
            get
            {
                RemoveDefaultNamespace();
                return this._ext;
            }
            set
            {
                this._ext = value;
                RemoveDefaultNamespace();
            }
        }

        #endregion // Publc Properties

        #region Static Public Properties

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return this._isDisposed;
            }
        }

        #endregion // Static Public Properties

        #region IDisposable Implementation

        public void Dispose()
        {
            if (!this._isDisposed)
            {
                if (this._ext != null)
                {
                    GC.ReRegisterForFinalize(this._ext);
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation

        #region Private

        /// <summary>
        /// Scans every attribute and keeps the index of the last one named exactly xmlns, then
        /// removes that one; prefixed declarations such as xmlns:x do not match. For an ext node
        /// with xmlns and uri attributes, only uri is left.
        /// </summary>
        private void RemoveDefaultNamespace()
        {
            int index = -1;
            for (int i = 0; i < this._ext.Attributes.Count; i++)
            {
                if (this._ext.Attributes[i].Name == "xmlns")
                {
                    index = i;
                }
            }
            if (index > -1)
            {
                this._ext.Attributes.RemoveAt(index);
            }
        }

        #endregion // Private
    }
}
