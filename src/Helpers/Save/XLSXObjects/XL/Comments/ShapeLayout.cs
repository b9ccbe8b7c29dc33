/*
 * Defines three serializable pieces of the VML drawing that goes with cell comments. ShapeLayout
 * owns a ShapeLayoutIDMap, written as its idmap child, and both carry an ext attribute that starts
 * as edit; BoxAllocationShapePath carries a connecttype attribute that starts as none. Every class
 * keeps an IsDisposed flag that the serializer skips, and only ShapeLayout has a child to dispose.
 */
using System;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Comments
{
    /// <summary>
    /// ShapeLayoutIDMap
    /// </summary>
    public class ShapeLayoutIDMap : IDisposable
    {
        bool _isDisposed = false;
        String _ext = "edit";
        /// <summary>
        /// As a value type, Data is always written; it stays 0 until a caller sets it.
        /// </summary>
        int _data = 0;

        #region Public Properties

        [XmlAttribute("ext", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXVMLSchema)]
        public String Ext
        {
            get {
                return this._ext;
            }
            set {
                this._ext = value;
            }

        }

        [XmlAttribute("data")]
        public int Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }

        }
        #endregion // Public Properties

        #region Static Public Properties

        /// <summary>
        /// XmlIgnore keeps the dispose flag out of the serialized element; the same holds for the
        /// other IsDisposed properties in this file.
        /// </summary>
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

        /// <summary>
        /// Only sets the flag; this class owns no child objects, and repeat calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }

    /// <summary>
    /// The root element name is rootPath in the VML schema namespace, but its connecttype attribute
    /// uses the OfficeVml namespace constant, so the two are qualified differently.
    /// </summary>
    [XmlRoot("rootPath", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXVMLSchema, IsNullable = false)]
    public class BoxAllocationShapePath : IDisposable
    {
        bool _isDisposed = false;
        /// <summary>
        /// Starts as none; if it is set to null the serializer leaves the attribute out.
        /// </summary>
        String _connecttype = "none";
       #region Public Properties
         [XmlAttribute("connecttype", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.OfficeVml)]
        public String Connecttype
        {
            get
            {
                return this._connecttype;
            }
            set
            {
                this._connecttype = value;
            }

        }
        #endregion // Public Properties

        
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
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }

    /// <summary>
    /// The o:shapelayout element of a VML drawing: v:ext="edit" and the o:idmap that names the
    /// block of shape ids the drawing uses.
    /// </summary>
    public class ShapeLayout : IDisposable
    {
        bool _isDisposed = false;
        String _ext = "edit";
        /// <summary>
        /// Whatever instance this holds when Dispose runs is disposed with the layout, so assigning
        /// Idmap passes ownership of the new object to this layout.
        /// </summary>
        ShapeLayoutIDMap _idmap = null;

        /// <summary>
        /// The idmap is created here so callers can set Idmap.Data directly, and Dispose calls it
        /// without a null check.
        /// </summary>
        public ShapeLayout()
        {
            this._idmap = new ShapeLayoutIDMap();
        }

        #region Public Properties

        [XmlAttribute("ext", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.XLSXVMLSchema)]
        public String Ext
        {
            get
            {
                return this._ext;
            }
            set
            {
                this._ext = value;
            }
        }

        /// <summary>
        /// Written as a child element in the OfficeVml namespace, not as an attribute.
        /// </summary>
        [XmlElement("idmap", Namespace = elroTix.MireRex.Spread.XLSXObjects.XLSXSchemas.OfficeVml)]
        public ShapeLayoutIDMap Idmap
        {
            get
            {
                return this._idmap;
            }
            set
            {
                this._idmap = value;
            }
        }

        #endregion // Public Properties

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

        /// <summary>
        /// The child is disposed before the flag is set; the flag stops a second call from
        /// disposing the idmap twice.
        /// </summary>
        public void Dispose()
        {
            if (!this._isDisposed)
            {
                this._idmap.Dispose();
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }

        #endregion // IDisposable Implementation
    }
}
