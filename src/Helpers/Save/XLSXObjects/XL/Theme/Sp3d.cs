/*
 * Defines theme parts in the DrawingML main namespace as XML-serializable classes: a 3D shape with
 * a top bevel, a light rig with a rotation child, a line style and the list that holds line
 * styles, and a font scheme with major and minor fonts. Each constructor creates its child objects
 * and fills in default attribute values, so the children are non-null unless a setter replaces
 * them. Each Dispose disposes the children and sets a flag so that later calls do nothing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    /// <summary>
    /// The root attribute names the element only when Sp3d is serialized as the top-level object;
    /// when it is nested, the parent's element attribute supplies the name.
    /// </summary>
    [XmlRootAttribute("sp3d", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
    public class Sp3d : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        private BevelT _bevelT = null;

        #endregion

        #region . Construct - Destruct .

        public Sp3d()
        {
            // BevelT is created here because Dispose calls it without a null check; if null is
            // assigned through the setter, Dispose throws.
            _bevelT = new BevelT();
        }

        #endregion

        #region . Xml Functions .

        [XmlElement(ElementName = "bevelT", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public BevelT BevelT
        {
            get
            {
                return _bevelT;
            }
            set
            {
                _bevelT = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _bevelT.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }

    [XmlRootAttribute("lightRig", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main", IsNullable = false)]
    public class Scene3dLightRig : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        /// <summary>
        /// Default values for the rig and dir attributes, written as they stand unless a caller
        /// overrides them.
        /// </summary>
        private string _rig = "threePt";
        private string _dir = "t";
        private Scene3dCameraRot _rot = null;

        #endregion

        #region . Construct - Destruct .

        public Scene3dLightRig()
        {
            // Rot must stay non-null, since Dispose calls it unchecked.
            _rot = new Scene3dCameraRot();
        }

        #endregion

        #region . Xml Functions .

        [XmlAttribute(AttributeName = "rig")]
        public string Rig
        {
            get
            {
                return _rig;
            }
            set
            {
                _rig = value;
            }
        }

        [XmlAttribute(AttributeName = "dir")]
        public string Dir
        {
            get
            {
                return _dir;
            }
            set
            {
                _dir = value;
            }
        }

        [XmlElement(ElementName = "rot", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public Scene3dCameraRot Rot
        {
            get
            {
                return _rot;
            }
            set
            {
                _rot = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _rot.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }

    public class LnStyleLstLn : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        /// <summary>
        /// Defaults for the w, cap, algn and cmpd attributes. W is an int, so it is always written,
        /// while XmlSerializer leaves out a string attribute only if it is set to null.
        /// </summary>
        private int _w = 9525;
        private string _cap = "flat";
        private string _algn = "ctr";
        private string _cmpd = "sng";

        private FmtSchemeSolidFill _solidFill = null;
        private SchemeClrProperties _prstDash = null;

        #endregion

        #region . Construct - Destruct .

        public LnStyleLstLn()
        {
            _solidFill = new FmtSchemeSolidFill();
            _prstDash = new SchemeClrProperties();
            // The dash element reuses SchemeClrProperties, so each new line starts with its Value
            // set to "solid".
            _prstDash.Value = "solid";
        }

        #endregion

        #region . Xml Functions .

        [XmlAttribute(AttributeName = "w")]
        public int W
        {
            get
            {
                return _w;
            }
            set
            {
                _w = value;
            }
        }

        [XmlAttribute(AttributeName = "cap")]
        public string Cap
        {
            get
            {
                return _cap;
            }
            set
            {
                _cap = value;
            }
        }

        [XmlAttribute(AttributeName = "cmpd")]
        public string Cmpd
        {
            get
            {
                return _cmpd;
            }
            set
            {
                _cmpd = value;
            }
        }

        [XmlAttribute(AttributeName = "algn")]
        public string Algn
        {
            get
            {
                return _algn;
            }
            set
            {
                _algn = value;
            }
        }

        [XmlElement(ElementName = "solidFill", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FmtSchemeSolidFill SolidFill
        {
            get
            {
                return _solidFill;
            }
            set
            {
                _solidFill = value;
            }
        }

        [XmlElement(ElementName = "prstDash", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public SchemeClrProperties PrstDash
        {
            get
            {
                return _prstDash;
            }
            set
            {
                _prstDash = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Both children are disposed unchecked, so a null assigned through SolidFill or
                // PrstDash makes this throw.
                _solidFill.Dispose();
                _prstDash.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }

    public class LnStyleLst : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        private System.Collections.Generic.List<LnStyleLstLn> _ln = null;

        #endregion

        #region . Construct - Destruct .

        public LnStyleLst() 
        {
            // Starts empty. Callers add LnStyleLstLn entries, and each is written as a repeated ln
            // element.
            _ln = new System.Collections.Generic.List<LnStyleLstLn>();
        }

        #endregion

        #region . Xml Functions .

        [XmlElement(ElementName = "ln", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public System.Collections.Generic.List<LnStyleLstLn> Ln
        {
            get
            {
                return _ln;
            }
            set
            {
                _ln = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Each line is disposed but stays in the list; a null list assigned through Ln
                // makes this loop throw.
                foreach (LnStyleLstLn item in _ln)
                {
                    item.Dispose();
                }

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }

    public class FontScheme : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        /// <summary>
        /// Default value of the scheme's name attribute; the setter can replace it.
        /// </summary>
        private string _name = "Office";

        private FontSchemeFont _majorFont = null;
        private FontSchemeFont _minorFont = null;

        #endregion

        #region . Construct - Destruct .

        public FontScheme()
        {
            // Both fonts are created here because Dispose calls them without null checks.
            _majorFont = new FontSchemeFont();
            _minorFont = new FontSchemeFont();
        }

        #endregion

        #region . Xml Functions .

        [XmlAttribute(AttributeName = "name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        [XmlElement(ElementName = "majorFont", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FontSchemeFont MajorFont
        {
            get
            {
                return _majorFont;
            }
            set
            {
                _majorFont = value;
            }
        }

        [XmlElement(ElementName = "minorFont", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FontSchemeFont MinorFont
        {
            get
            {
                return _minorFont;
            }
            set
            {
                _minorFont = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        #region . IDisposable .

        public void Dispose()
        {
            if (!_isDisposed)
            {
                _majorFont.Dispose();
                _minorFont.Dispose();

                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        #endregion
    }
}
